namespace RenreBex.BLL.MopsServiceReference {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSoap")]
    public interface ServiceSoap {
        
        // CODEGEN: Generating message contract since the wrapper name (login_authenticate_v1) of message login_authenticate_v1Request does not match the default value (login_authenticate_v1)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/login_authenticate_v1", ReplyAction="*")]
        login_authenticate_v1Response login_authenticate_v1(login_authenticate_v1Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (login_authenticate_v2) of message login_authenticate_v2Request does not match the default value (login_authenticate_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/login_authenticate_v2", ReplyAction="*")]
        login_authenticate_v2Response login_authenticate_v2(login_authenticate_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (login_easybuyauthenticate_v2) of message login_easybuyauthenticate_v2Request does not match the default value (login_easybuyauthenticate_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/login_easybuyauthenticate_v2", ReplyAction="*")]
        login_easybuyauthenticate_v2Response login_easybuyauthenticate_v2(login_easybuyauthenticate_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (Customer_Login_v2) of message Customer_Login_v2Request does not match the default value (Customer_Login_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Customer_Login_v2", ReplyAction="*")]
        Customer_Login_v2Response Customer_Login_v2(Customer_Login_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (get_category_items_v2) of message get_category_items_v2Request does not match the default value (get_category_items_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/get_category_items_v2", ReplyAction="*")]
        get_category_items_v2Response get_category_items_v2(get_category_items_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (get_Category_text_v2) of message get_Category_text_v2Request does not match the default value (get_Category_text_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/get_Category_text_v2", ReplyAction="*")]
        get_Category_text_v2Response get_Category_text_v2(get_Category_text_v2Request request);

        // CODEGEN: Generating message contract since the wrapper name (product_search_v2) of message product_search_v2Request does not match the default value (product_search_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/product_search_v2", ReplyAction="*")]
        product_search_v2Response product_search_v2(product_search_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (product_search_v3) of message product_search_v3Request does not match the default value (product_search_v3)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/product_search_v3", ReplyAction="*")]
        product_search_v3Response product_search_v3(product_search_v3Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (shopping_list_detail_v2) of message shopping_list_detail_v2Request does not match the default value (shopping_list_detail_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/shopping_list_detail_v2", ReplyAction="*")]
        shopping_list_detail_v2Response shopping_list_detail_v2(shopping_list_detail_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (get_item_price) of message get_item_priceRequest does not match the default value (get_item_price)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/get_item_price", ReplyAction="*")]
        get_item_priceResponse get_item_price(get_item_priceRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (add_quick_order_v2) of message add_quick_order_v2Request does not match the default value (add_quick_order_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_quick_order_v2", ReplyAction="*")]
        add_quick_order_v2Response add_quick_order_v2(add_quick_order_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (order_history) of message order_historyRequest does not match the default value (order_history)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/order_history", ReplyAction="*")]
        order_historyResponse order_history(order_historyRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (order_detail) of message order_detailRequest does not match the default value (order_detail)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/order_detail", ReplyAction="*")]
        order_detailResponse order_detail(order_detailRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (order_detail_v2) of message order_detail_v2Request does not match the default value (order_detail_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/order_detail_v2", ReplyAction="*")]
        order_detail_v2Response order_detail_v2(order_detail_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (add_shopping_cart_v2) of message add_shopping_cart_v2Request does not match the default value (add_shopping_cart_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_shopping_cart_v2", ReplyAction="*")]
        add_shopping_cart_v2Response add_shopping_cart_v2(add_shopping_cart_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (add_wish_list_items) of message add_wish_list_itemsRequest does not match the default value (add_wish_list_items)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wish_list_items", ReplyAction="*")]
        add_wish_list_itemsResponse add_wish_list_items(add_wish_list_itemsRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (add_wish_list_items_v2) of message add_wish_list_items_v2Request does not match the default value (add_wish_list_items_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wish_list_items_v2", ReplyAction="*")]
        add_wish_list_items_v2Response add_wish_list_items_v2(add_wish_list_items_v2Request request);

        // CODEGEN: Generating message contract since the wrapper name (update_personal_info) of message update_personal_infoRequest does not match the default value (update_personal_info)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_personal_info", ReplyAction="*")]
        update_personal_infoResponse update_personal_info(update_personal_infoRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (update_personal_info_v2) of message update_personal_info_v2Request does not match the default value (update_personal_info_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_personal_info_v2", ReplyAction="*")]
        update_personal_info_v2Response update_personal_info_v2(update_personal_info_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (update_logon_info) of message update_logon_infoRequest does not match the default value (update_logon_info)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_logon_info", ReplyAction="*")]
        update_logon_infoResponse update_logon_info(update_logon_infoRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (update_logon_info_v2) of message update_logon_info_v2Request does not match the default value (update_logon_info_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_logon_info_v2", ReplyAction="*")]
        update_logon_info_v2Response update_logon_info_v2(update_logon_info_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (update_shopping_cart_v2) of message update_shopping_cart_v2Request does not match the default value (update_shopping_cart_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_shopping_cart_v2", ReplyAction="*")]
        update_shopping_cart_v2Response update_shopping_cart_v2(update_shopping_cart_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (update_shopping_cart_v3) of message update_shopping_cart_v3Request does not match the default value (update_shopping_cart_v3)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_shopping_cart_v3", ReplyAction="*")]
        update_shopping_cart_v3Response update_shopping_cart_v3(update_shopping_cart_v3Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (add_wishlist_name) of message add_wishlist_nameRequest does not match the default value (add_wishlist_name)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wishlist_name", ReplyAction="*")]
        add_wishlist_nameResponse add_wishlist_name(add_wishlist_nameRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (add_wishlist_name_v2) of message add_wishlist_name_v2Request does not match the default value (add_wishlist_name_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wishlist_name_v2", ReplyAction="*")]
        add_wishlist_name_v2Response add_wishlist_name_v2(add_wishlist_name_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (empty_cart) of message empty_cartRequest does not match the default value (empty_cart)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_cart", ReplyAction="*")]
        empty_cartResponse empty_cart(empty_cartRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (empty_cart_v2) of message empty_cart_v2Request does not match the default value (empty_cart_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_cart_v2", ReplyAction="*")]
        empty_cart_v2Response empty_cart_v2(empty_cart_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (update_wish_list_items_v2) of message update_wish_list_items_v2Request does not match the default value (update_wish_list_items_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_wish_list_items_v2", ReplyAction="*")]
        update_wish_list_items_v2Response update_wish_list_items_v2(update_wish_list_items_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (empty_wishlist) of message empty_wishlistRequest does not match the default value (empty_wishlist)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_wishlist", ReplyAction="*")]
        empty_wishlistResponse empty_wishlist(empty_wishlistRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (empty_wishlist_v2) of message empty_wishlist_v2Request does not match the default value (empty_wishlist_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_wishlist_v2", ReplyAction="*")]
        empty_wishlist_v2Response empty_wishlist_v2(empty_wishlist_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (add_shopping_cart_single_item_v2) of message add_shopping_cart_single_item_v2Request does not match the default value (add_shopping_cart_single_item_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_shopping_cart_single_item_v2", ReplyAction="*")]
        add_shopping_cart_single_item_v2Response add_shopping_cart_single_item_v2(add_shopping_cart_single_item_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (remove_shopcart_item_v2) of message remove_shopcart_item_v2Request does not match the default value (remove_shopcart_item_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/remove_shopcart_item_v2", ReplyAction="*")]
        remove_shopcart_item_v2Response remove_shopcart_item_v2(remove_shopcart_item_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (remove_wishlist_item_v2) of message remove_wishlist_item_v2Request does not match the default value (remove_wishlist_item_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/remove_wishlist_item_v2", ReplyAction="*")]
        remove_wishlist_item_v2Response remove_wishlist_item_v2(remove_wishlist_item_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (checkout_new_v2) of message checkout_new_v2Request does not match the default value (checkout_new_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_new_v2", ReplyAction="*")]
        checkout_new_v2Response checkout_new_v2(checkout_new_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (checkout_new_v3) of message checkout_new_v3Request does not match the default value (checkout_new_v3)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_new_v3", ReplyAction="*")]
        checkout_new_v3Response checkout_new_v3(checkout_new_v3Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (checkout_new_v4) of message checkout_new_v4Request does not match the default value (checkout_new_v4)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_new_v4", ReplyAction="*")]
        checkout_new_v4Response checkout_new_v4(checkout_new_v4Request request);

        // CODEGEN: Generating message contract since the wrapper name (checkout_CloseOut) of message checkout_CloseOutRequest does not match the default value (checkout_CloseOut)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_CloseOut", ReplyAction="*")]
        checkout_CloseOutResponse checkout_CloseOut(checkout_CloseOutRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (invoice_search) of message invoice_searchRequest does not match the default value (invoice_search)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/invoice_search", ReplyAction="*")]
        invoice_searchResponse invoice_search(invoice_searchRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (invoice_search_v2) of message invoice_search_v2Request does not match the default value (invoice_search_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/invoice_search_v2", ReplyAction="*")]
        invoice_search_v2Response invoice_search_v2(invoice_search_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (shopping_cart_v2) of message shopping_cart_v2Request does not match the default value (shopping_cart_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/shopping_cart_v2", ReplyAction="*")]
        shopping_cart_v2Response shopping_cart_v2(shopping_cart_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (contact_us) of message contact_usRequest does not match the default value (contact_us)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/contact_us", ReplyAction="*")]
        contact_usResponse contact_us(contact_usRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (AppVersionCheck) of message AppVersionCheckRequest does not match the default value (AppVersionCheck)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AppVersionCheck", ReplyAction="*")]
        AppVersionCheckResponse AppVersionCheck(AppVersionCheckRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (GetUOMbyItem_Code) of message GetUOMbyItem_CodeRequest does not match the default value (GetUOMbyItem_Code)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUOMbyItem_Code", ReplyAction="*")]
        GetUOMbyItem_CodeResponse GetUOMbyItem_Code(GetUOMbyItem_CodeRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (ejNotificationUserInfo) of message ejNotificationUserInfoRequest does not match the default value (ejNotificationUserInfo)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ejNotificationUserInfo", ReplyAction="*")]
        ejNotificationUserInfoResponse ejNotificationUserInfo(ejNotificationUserInfoRequest request);
        
        // CODEGEN: Generating message contract since the wrapper name (Pool_login_authenticate_v2) of message Pool_login_authenticate_v2Request does not match the default value (Pool_login_authenticate_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pool_login_authenticate_v2", ReplyAction="*")]
        Pool_login_authenticate_v2Response Pool_login_authenticate_v2(Pool_login_authenticate_v2Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (Pool_product_search_v3) of message Pool_product_search_v3Request does not match the default value (Pool_product_search_v3)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pool_product_search_v3", ReplyAction="*")]
        Pool_product_search_v3Response Pool_product_search_v3(Pool_product_search_v3Request request);
        
        // CODEGEN: Generating message contract since the wrapper name (Pool_add_shopping_cart_v2) of message Pool_add_shopping_cart_v2Request does not match the default value (Pool_add_shopping_cart_v2)
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pool_add_shopping_cart_v2", ReplyAction="*")]
        Pool_add_shopping_cart_v2Response Pool_add_shopping_cart_v2(Pool_add_shopping_cart_v2Request request);
    }
}
