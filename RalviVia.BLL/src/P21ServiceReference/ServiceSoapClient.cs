#pragma warning disable 1591

namespace RalviVia.BLL.P21ServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class ServiceSoapClient : System.ServiceModel.ClientBase<ServiceSoap>, ServiceSoap {
        
        public ServiceSoapClient() {
        }
        
        public ServiceSoapClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ServiceSoapClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public string login_authenticate_v1(string user_id, string pass) {
            return base.Channel.login_authenticate_v1(user_id, pass);
        }
        
        public string login_authenticate_v2(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version) {
            return base.Channel.login_authenticate_v2(user_id, pass, auto_login, device_info, location_info, app_version);
        }
        
        public string Customer_Login_v2(string user_id, string auto_login, string device_info, string location_info, string app_version) {
            return base.Channel.Customer_Login_v2(user_id, auto_login, device_info, location_info, app_version);
        }
        
        public string get_category_items_v2(string category_id, string customer_code, string device_info, string location_info) {
            return base.Channel.get_category_items_v2(category_id, customer_code, device_info, location_info);
        }
        
        public string get_Category_text_v2(string category_id, string customer_code, string device_info, string location_info) {
            return base.Channel.get_Category_text_v2(category_id, customer_code, device_info, location_info);
        }
        
        public string product_search_v2(string search_keyword, string customer_code, string device_info, string location_info) {
            return base.Channel.product_search_v2(search_keyword, customer_code, device_info, location_info);
        }
        
        public string product_search_v3(string search_keyword, string customer_code, string record_count, string device_info, string location_info) {
            return base.Channel.product_search_v3(search_keyword, customer_code, record_count, device_info, location_info);
        }
        
        public string shopping_list_detail_v2(string shopping_list_id, string customer_code, string devcie_info, string location_info) {
            return base.Channel.shopping_list_detail_v2(shopping_list_id, customer_code, devcie_info, location_info);
        }
        
        public string get_item_price(string inv_mast_uid, string item_code, string unit_size, string qty_ordered, string customer_code, string device_info, string location_info) {
            return base.Channel.get_item_price(inv_mast_uid, item_code, unit_size, qty_ordered, customer_code, device_info, location_info);
        }
        
        public object add_quick_order_v2(string shopper_uid, string shopping_cart_uid, string item_code01, string item_code02, string item_code03, string item_code04, string item_code05, string item_code06, string item_code07, string item_code08, string item_code09, string item_code10, string quantity01, string quantity02, string quantity03, string quantity04, string quantity05, string quantity06, string quantity07, string quantity08, string quantity09, string quantity10, string customer_code, string device_info, string location_info) {
            return base.Channel.add_quick_order_v2(shopper_uid, shopping_cart_uid, item_code01, item_code02, item_code03, item_code04, item_code05, item_code06, item_code07, item_code08, item_code09, item_code10, quantity01, quantity02, quantity03, quantity04, quantity05, quantity06, quantity07, quantity08, quantity09, quantity10, customer_code, device_info, location_info);
        }
        
        public string order_history(string customer_code, string device_info, string location_info) {
            return base.Channel.order_history(customer_code, device_info, location_info);
        }
        
        public string order_detail(string order_no) {
            return base.Channel.order_detail(order_no);
        }
        
        public string order_detail_v2(string order_no, string customer_code, string device_info, string location_info) {
            return base.Channel.order_detail_v2(order_no, customer_code, device_info, location_info);
        }
        
        public string add_shopping_cart_v2(string shopper_uid, string shopping_cart_uid, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            return base.Channel.add_shopping_cart_v2(shopper_uid, shopping_cart_uid, item_codes, quantities, item_prices, total_price, customer_code, device_info, location_info);
        }
        
        public string add_wish_list_items(string shopper_uid, string customer_code, string shopping_list_uid, string new_shopping_list_name, string item_codes, string quantities) {
            return base.Channel.add_wish_list_items(shopper_uid, customer_code, shopping_list_uid, new_shopping_list_name, item_codes, quantities);
        }
        
        public string add_wish_list_items_v2(string shopper_uid, string customer_code, string shopping_list_uid, string new_shopping_list_name, string item_codes, string quantities, string device_info, string location_info) {
            return base.Channel.add_wish_list_items_v2(shopper_uid, customer_code, shopping_list_uid, new_shopping_list_name, item_codes, quantities, device_info, location_info);
        }
        
        public string update_personal_info(string shopper_id, string first_name, string last_name) {
            return base.Channel.update_personal_info(shopper_id, first_name, last_name);
        }
        
        public string update_personal_info_v2(string shopper_id, string first_name, string last_name, string customer_code, string device_info, string location_info) {
            return base.Channel.update_personal_info_v2(shopper_id, first_name, last_name, customer_code, device_info, location_info);
        }
        
        public string update_logon_info(string shopper_id, string user_pass, string password_hint) {
            return base.Channel.update_logon_info(shopper_id, user_pass, password_hint);
        }
        
        public string update_logon_info_v2(string shopper_id, string user_pass, string password_hint, string customer_code, string device_info, string location_info) {
            return base.Channel.update_logon_info_v2(shopper_id, user_pass, password_hint, customer_code, device_info, location_info);
        }
        
        public string update_shopping_cart_v2(string shopper_uid, string shopping_cart_uid, string shopping_cart_detail_uids, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            return base.Channel.update_shopping_cart_v2(shopper_uid, shopping_cart_uid, shopping_cart_detail_uids, item_codes, quantities, item_prices, total_price, customer_code, device_info, location_info);
        }
        
        public string update_shopping_cart_v3(string shopper_uid, string shopping_cart_uid, string shopping_cart_detail_uids, string item_codes, string quantities, string item_prices, string total_price, string item_inv_mast_uids, string item_uoms, string item_unit_sizes, string customer_code, string device_info, string location_info) {
            return base.Channel.update_shopping_cart_v3(shopper_uid, shopping_cart_uid, shopping_cart_detail_uids, item_codes, quantities, item_prices, total_price, item_inv_mast_uids, item_uoms, item_unit_sizes, customer_code, device_info, location_info);
        }
        
        public string add_wishlist_name(string shopper_uid, string customer_code, string new_shopping_list_name) {
            return base.Channel.add_wishlist_name(shopper_uid, customer_code, new_shopping_list_name);
        }
        
        public string add_wishlist_name_v2(string shopper_uid, string customer_code, string new_shopping_list_name, string device_info, string location_info) {
            return base.Channel.add_wishlist_name_v2(shopper_uid, customer_code, new_shopping_list_name, device_info, location_info);
        }
        
        public string empty_cart(string shopper_uid, string shopping_cart_uid) {
            return base.Channel.empty_cart(shopper_uid, shopping_cart_uid);
        }
        
        public string empty_cart_v2(string shopper_uid, string shopping_cart_uid, string customer_code, string device_info, string location_info) {
            return base.Channel.empty_cart_v2(shopper_uid, shopping_cart_uid, customer_code, device_info, location_info);
        }
        
        public string update_wish_list_items_v2(string shopper_uid, string shopping_list_uid, string list_detail_ids, string item_codes, string quantities, string customer_code, string device_info, string location_info) {
            return base.Channel.update_wish_list_items_v2(shopper_uid, shopping_list_uid, list_detail_ids, item_codes, quantities, customer_code, device_info, location_info);
        }
        
        public string empty_wishlist(string shopper_uid, string shopping_list_uid) {
            return base.Channel.empty_wishlist(shopper_uid, shopping_list_uid);
        }
        
        public string empty_wishlist_v2(string shopper_uid, string shopping_list_uid, string customer_code, string device_info, string location_info) {
            return base.Channel.empty_wishlist_v2(shopper_uid, shopping_list_uid, customer_code, device_info, location_info);
        }
        
        public string add_shopping_cart_single_item_v2(string shopper_uid, string shopping_cart_uid, string item_code, string item_desc, string availability, string item_price, string item_uom, string item_quantity, string unit_size, string package_size, string extended_price, string customer_code, string device_info, string location_info) {
            return base.Channel.add_shopping_cart_single_item_v2(shopper_uid, shopping_cart_uid, item_code, item_desc, availability, item_price, item_uom, item_quantity, unit_size, package_size, extended_price, customer_code, device_info, location_info);
        }
        
        public string remove_shopcart_item_v2(string shopper_uid, string shopping_cart_uid, string shopping_detail_uid, string total_price, string customer_code, string device_info, string location_info) {
            return base.Channel.remove_shopcart_item_v2(shopper_uid, shopping_cart_uid, shopping_detail_uid, total_price, customer_code, device_info, location_info);
        }
        
        public string remove_wishlist_item_v2(string shopper_uid, string shopping_list_id, string shopping_list_detail_uid, string customer_code, string device_info, string location_info) {
            return base.Channel.remove_wishlist_item_v2(shopper_uid, shopping_list_id, shopping_list_detail_uid, customer_code, device_info, location_info);
        }
        
        public string checkout_new_v2(string shopper_uid, string shopping_cart_uid, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string shipping_method_uid, string ship_to_first_name, string ship_to_last_name, string ship_to_company_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value) {
            return base.Channel.checkout_new_v2(shopper_uid, shopping_cart_uid, ship_to_address1, ship_to_address2, ship_to_city, ship_to_state, ship_to_zip, ship_to_country, ship_to_email, ship_to_order_notepad, shipping_method_uid, ship_to_first_name, ship_to_last_name, ship_to_company_name, ship_to_phone, customer_pono, customer_code, device_info, location_info, shipping_method_value);
        }
        
        public string checkout_new_v3(string shopper_uid, string shopping_cart_uid, string shipping_method_uid, string set_shipping_method_default, string ship_to_id, string set_ship_to_default, string shipping_name, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string ship_to_first_name, string ship_to_last_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value, string app_version) {
            return base.Channel.checkout_new_v3(shopper_uid, shopping_cart_uid, shipping_method_uid, set_shipping_method_default, ship_to_id, set_ship_to_default, shipping_name, ship_to_address1, ship_to_address2, ship_to_city, ship_to_state, ship_to_zip, ship_to_country, ship_to_email, ship_to_order_notepad, ship_to_first_name, ship_to_last_name, ship_to_phone, customer_pono, customer_code, device_info, location_info, shipping_method_value, app_version);
        }
        
        public string checkout_new_v4(string shopper_uid, string shopping_cart_uid, string shipping_method_uid, string set_shipping_method_default, string ship_to_id, string set_ship_to_default, string shipping_name, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string ship_to_first_name, string ship_to_last_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value, string app_version) {
            return base.Channel.checkout_new_v4(shopper_uid, shopping_cart_uid, shipping_method_uid, set_shipping_method_default, ship_to_id, set_ship_to_default, shipping_name, ship_to_address1, ship_to_address2, ship_to_city, ship_to_state, ship_to_zip, ship_to_country, ship_to_email, ship_to_order_notepad, ship_to_first_name, ship_to_last_name, ship_to_phone, customer_pono, customer_code, device_info, location_info, shipping_method_value, app_version);
        }
        
        public string invoice_search(string customer_code, string starting_date, string ending_date, string search_field, string search_keyword, string record_count, string device_info, string location_info) {
            return base.Channel.invoice_search(customer_code, starting_date, ending_date, search_field, search_keyword, record_count, device_info, location_info);
        }
        
        public string invoice_search_v2(string customer_code, string starting_date, string ending_date, string search_field, string search_keyword, string record_count, string device_info, string location_info) {
            return base.Channel.invoice_search_v2(customer_code, starting_date, ending_date, search_field, search_keyword, record_count, device_info, location_info);
        }
        
        public string shopping_cart_v2(string shopper_uid, string customer_code, string device_info, string location_info) {
            return base.Channel.shopping_cart_v2(shopper_uid, customer_code, device_info, location_info);
        }
        
        public string contact_us(string shopper_uid, string customer_code, string first_name, string last_name, string contact_to, string contact_email, string company_name, string phone_no, string email, string question, string device_info, string location_info) {
            return base.Channel.contact_us(shopper_uid, customer_code, first_name, last_name, contact_to, contact_email, company_name, phone_no, email, question, device_info, location_info);
        }
        
        public string AppVersionCheck(string app_version) {
            return base.Channel.AppVersionCheck(app_version);
        }
        
        public string GetUOMbyItem_Code(string item_code) {
            return base.Channel.GetUOMbyItem_Code(item_code);
        }
        
        public object ejNotificationUserInfo(string customer_code, string customer_name, string device_token, string device_info, string app_version, string location_info) {
            return base.Channel.ejNotificationUserInfo(customer_code, customer_name, device_token, device_info, app_version, location_info);
        }
        
        public string Pool_login_authenticate_v2(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version) {
            return base.Channel.Pool_login_authenticate_v2(user_id, pass, auto_login, device_info, location_info, app_version);
        }
        
        public string Pool_product_search_v3(string search_keyword, string customer_code, string record_count, string device_info, string location_info) {
            return base.Channel.Pool_product_search_v3(search_keyword, customer_code, record_count, device_info, location_info);
        }
        
        public string Pool_add_shopping_cart_v2(string shopper_uid, string shopping_cart_uid, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            return base.Channel.Pool_add_shopping_cart_v2(shopper_uid, shopping_cart_uid, item_codes, quantities, item_prices, total_price, customer_code, device_info, location_info);
        }
    }
}
#pragma warning restore 1591
