namespace RalviVia.BLL.P21ServiceReference {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="P21ServiceReference.ServiceSoap")]
    public interface ServiceSoap {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/login_authenticate_v1", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string login_authenticate_v1(string user_id, string pass);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/login_authenticate_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string login_authenticate_v2(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Customer_Login_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Customer_Login_v2(string user_id, string auto_login, string device_info, string location_info, string app_version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/get_category_items_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string get_category_items_v2(string category_id, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/get_Category_text_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string get_Category_text_v2(string category_id, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/product_search_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string product_search_v2(string search_keyword, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/product_search_v3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string product_search_v3(string search_keyword, string customer_code, string record_count, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/shopping_list_detail_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string shopping_list_detail_v2(string shopping_list_id, string customer_code, string devcie_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/get_item_price", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string get_item_price(string inv_mast_uid, string item_code, string unit_size, string qty_ordered, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_quick_order_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object add_quick_order_v2(string shopper_uid, string shopping_cart_uid, string item_code01, string item_code02, string item_code03, string item_code04, string item_code05, string item_code06, string item_code07, string item_code08, string item_code09, string item_code10, string quantity01, string quantity02, string quantity03, string quantity04, string quantity05, string quantity06, string quantity07, string quantity08, string quantity09, string quantity10, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/order_history", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string order_history(string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/order_detail", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string order_detail(string order_no);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/order_detail_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string order_detail_v2(string order_no, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_shopping_cart_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string add_shopping_cart_v2(string shopper_uid, string shopping_cart_uid, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wish_list_items", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string add_wish_list_items(string shopper_uid, string customer_code, string shopping_list_uid, string new_shopping_list_name, string item_codes, string quantities);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wish_list_items_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string add_wish_list_items_v2(string shopper_uid, string customer_code, string shopping_list_uid, string new_shopping_list_name, string item_codes, string quantities, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_personal_info", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string update_personal_info(string shopper_id, string first_name, string last_name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_personal_info_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string update_personal_info_v2(string shopper_id, string first_name, string last_name, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_logon_info", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string update_logon_info(string shopper_id, string user_pass, string password_hint);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_logon_info_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string update_logon_info_v2(string shopper_id, string user_pass, string password_hint, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_shopping_cart_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string update_shopping_cart_v2(string shopper_uid, string shopping_cart_uid, string shopping_cart_detail_uids, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_shopping_cart_v3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string update_shopping_cart_v3(string shopper_uid, string shopping_cart_uid, string shopping_cart_detail_uids, string item_codes, string quantities, string item_prices, string total_price, string item_inv_mast_uids, string item_uoms, string item_unit_sizes, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wishlist_name", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string add_wishlist_name(string shopper_uid, string customer_code, string new_shopping_list_name);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wishlist_name_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string add_wishlist_name_v2(string shopper_uid, string customer_code, string new_shopping_list_name, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_cart", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string empty_cart(string shopper_uid, string shopping_cart_uid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_cart_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string empty_cart_v2(string shopper_uid, string shopping_cart_uid, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_wish_list_items_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string update_wish_list_items_v2(string shopper_uid, string shopping_list_uid, string list_detail_ids, string item_codes, string quantities, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_wishlist", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string empty_wishlist(string shopper_uid, string shopping_list_uid);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_wishlist_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string empty_wishlist_v2(string shopper_uid, string shopping_list_uid, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_shopping_cart_single_item_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string add_shopping_cart_single_item_v2(string shopper_uid, string shopping_cart_uid, string item_code, string item_desc, string availability, string item_price, string item_uom, string item_quantity, string unit_size, string package_size, string extended_price, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/remove_shopcart_item_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string remove_shopcart_item_v2(string shopper_uid, string shopping_cart_uid, string shopping_detail_uid, string total_price, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/remove_wishlist_item_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string remove_wishlist_item_v2(string shopper_uid, string shopping_list_id, string shopping_list_detail_uid, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_new_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string checkout_new_v2(string shopper_uid, string shopping_cart_uid, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string shipping_method_uid, string ship_to_first_name, string ship_to_last_name, string ship_to_company_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_new_v3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string checkout_new_v3(string shopper_uid, string shopping_cart_uid, string shipping_method_uid, string set_shipping_method_default, string ship_to_id, string set_ship_to_default, string shipping_name, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string ship_to_first_name, string ship_to_last_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value, string app_version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_new_v4", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string checkout_new_v4(string shopper_uid, string shopping_cart_uid, string shipping_method_uid, string set_shipping_method_default, string ship_to_id, string set_ship_to_default, string shipping_name, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string ship_to_first_name, string ship_to_last_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value, string app_version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/invoice_search", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string invoice_search(string customer_code, string starting_date, string ending_date, string search_field, string search_keyword, string record_count, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/invoice_search_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string invoice_search_v2(string customer_code, string starting_date, string ending_date, string search_field, string search_keyword, string record_count, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/shopping_cart_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string shopping_cart_v2(string shopper_uid, string customer_code, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/contact_us", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string contact_us(string shopper_uid, string customer_code, string first_name, string last_name, string contact_to, string contact_email, string company_name, string phone_no, string email, string question, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AppVersionCheck", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string AppVersionCheck(string app_version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUOMbyItem_Code", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string GetUOMbyItem_Code(string item_code);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ejNotificationUserInfo", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        object ejNotificationUserInfo(string customer_code, string customer_name, string device_token, string device_info, string app_version, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pool_login_authenticate_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Pool_login_authenticate_v2(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pool_product_search_v3", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Pool_product_search_v3(string search_keyword, string customer_code, string record_count, string device_info, string location_info);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pool_add_shopping_cart_v2", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        string Pool_add_shopping_cart_v2(string shopper_uid, string shopping_cart_uid, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info);
    }
}
