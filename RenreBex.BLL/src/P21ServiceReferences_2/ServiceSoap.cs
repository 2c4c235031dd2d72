namespace RenreBex.BLL.P21ServiceReferences_2
{
    using System;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="ServiceSoap")]
    public interface ServiceSoap
    {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/login_authenticate_v1", ReplyAction="*")]
        login_authenticate_v1Response login_authenticate_v1(login_authenticate_v1Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/login_authenticate_v1", ReplyAction="*")]
        System.Threading.Tasks.Task<login_authenticate_v1Response> login_authenticate_v1Async(login_authenticate_v1Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/customer_list", ReplyAction="*")]
        customer_listResponse customer_list(customer_listRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/customer_list", ReplyAction="*")]
        System.Threading.Tasks.Task<customer_listResponse> customer_listAsync(customer_listRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/login_authenticate_v2", ReplyAction="*")]
        login_authenticate_v2Response login_authenticate_v2(login_authenticate_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/login_authenticate_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<login_authenticate_v2Response> login_authenticate_v2Async(login_authenticate_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/login_easybuyauthenticate_v2", ReplyAction="*")]
        login_easybuyauthenticate_v2Response login_easybuyauthenticate_v2(login_easybuyauthenticate_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/login_easybuyauthenticate_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<login_easybuyauthenticate_v2Response> login_easybuyauthenticate_v2Async(login_easybuyauthenticate_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Customer_Login_v2", ReplyAction="*")]
        Customer_Login_v2Response Customer_Login_v2(Customer_Login_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Customer_Login_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<Customer_Login_v2Response> Customer_Login_v2Async(Customer_Login_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/get_category_items_v2", ReplyAction="*")]
        get_category_items_v2Response get_category_items_v2(get_category_items_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/get_category_items_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<get_category_items_v2Response> get_category_items_v2Async(get_category_items_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/get_Category_text_v2", ReplyAction="*")]
        get_Category_text_v2Response get_Category_text_v2(get_Category_text_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/get_Category_text_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<get_Category_text_v2Response> get_Category_text_v2Async(get_Category_text_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/product_search_v2", ReplyAction="*")]
        product_search_v2Response product_search_v2(product_search_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/product_search_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<product_search_v2Response> product_search_v2Async(product_search_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/product_search_v3", ReplyAction="*")]
        product_search_v3Response product_search_v3(product_search_v3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/product_search_v3", ReplyAction="*")]
        System.Threading.Tasks.Task<product_search_v3Response> product_search_v3Async(product_search_v3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/shopping_list_detail_v2", ReplyAction="*")]
        shopping_list_detail_v2Response shopping_list_detail_v2(shopping_list_detail_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/shopping_list_detail_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<shopping_list_detail_v2Response> shopping_list_detail_v2Async(shopping_list_detail_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/get_item_price", ReplyAction="*")]
        get_item_priceResponse get_item_price(get_item_priceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/get_item_price", ReplyAction="*")]
        System.Threading.Tasks.Task<get_item_priceResponse> get_item_priceAsync(get_item_priceRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_quick_order_v2", ReplyAction="*")]
        add_quick_order_v2Response add_quick_order_v2(add_quick_order_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_quick_order_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<add_quick_order_v2Response> add_quick_order_v2Async(add_quick_order_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/order_history", ReplyAction="*")]
        order_historyResponse order_history(order_historyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/order_history", ReplyAction="*")]
        System.Threading.Tasks.Task<order_historyResponse> order_historyAsync(order_historyRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/order_detail", ReplyAction="*")]
        order_detailResponse order_detail(order_detailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/order_detail", ReplyAction="*")]
        System.Threading.Tasks.Task<order_detailResponse> order_detailAsync(order_detailRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/order_detail_v2", ReplyAction="*")]
        order_detail_v2Response order_detail_v2(order_detail_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/order_detail_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<order_detail_v2Response> order_detail_v2Async(order_detail_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_shopping_cart_v2", ReplyAction="*")]
        add_shopping_cart_v2Response add_shopping_cart_v2(add_shopping_cart_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_shopping_cart_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<add_shopping_cart_v2Response> add_shopping_cart_v2Async(add_shopping_cart_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wish_list_items", ReplyAction="*")]
        add_wish_list_itemsResponse add_wish_list_items(add_wish_list_itemsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wish_list_items", ReplyAction="*")]
        System.Threading.Tasks.Task<add_wish_list_itemsResponse> add_wish_list_itemsAsync(add_wish_list_itemsRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wish_list_items_v2", ReplyAction="*")]
        add_wish_list_items_v2Response add_wish_list_items_v2(add_wish_list_items_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wish_list_items_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<add_wish_list_items_v2Response> add_wish_list_items_v2Async(add_wish_list_items_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_personal_info", ReplyAction="*")]
        update_personal_infoResponse update_personal_info(update_personal_infoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_personal_info", ReplyAction="*")]
        System.Threading.Tasks.Task<update_personal_infoResponse> update_personal_infoAsync(update_personal_infoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_personal_info_v2", ReplyAction="*")]
        update_personal_info_v2Response update_personal_info_v2(update_personal_info_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_personal_info_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<update_personal_info_v2Response> update_personal_info_v2Async(update_personal_info_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_logon_info", ReplyAction="*")]
        update_logon_infoResponse update_logon_info(update_logon_infoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_logon_info", ReplyAction="*")]
        System.Threading.Tasks.Task<update_logon_infoResponse> update_logon_infoAsync(update_logon_infoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_logon_info_v2", ReplyAction="*")]
        update_logon_info_v2Response update_logon_info_v2(update_logon_info_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_logon_info_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<update_logon_info_v2Response> update_logon_info_v2Async(update_logon_info_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_shopping_cart_v2", ReplyAction="*")]
        update_shopping_cart_v2Response update_shopping_cart_v2(update_shopping_cart_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_shopping_cart_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<update_shopping_cart_v2Response> update_shopping_cart_v2Async(update_shopping_cart_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_shopping_cart_v3", ReplyAction="*")]
        update_shopping_cart_v3Response update_shopping_cart_v3(update_shopping_cart_v3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_shopping_cart_v3", ReplyAction="*")]
        System.Threading.Tasks.Task<update_shopping_cart_v3Response> update_shopping_cart_v3Async(update_shopping_cart_v3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wishlist_name", ReplyAction="*")]
        add_wishlist_nameResponse add_wishlist_name(add_wishlist_nameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wishlist_name", ReplyAction="*")]
        System.Threading.Tasks.Task<add_wishlist_nameResponse> add_wishlist_nameAsync(add_wishlist_nameRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wishlist_name_v2", ReplyAction="*")]
        add_wishlist_name_v2Response add_wishlist_name_v2(add_wishlist_name_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_wishlist_name_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<add_wishlist_name_v2Response> add_wishlist_name_v2Async(add_wishlist_name_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_cart", ReplyAction="*")]
        empty_cartResponse empty_cart(empty_cartRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_cart", ReplyAction="*")]
        System.Threading.Tasks.Task<empty_cartResponse> empty_cartAsync(empty_cartRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_cart_v2", ReplyAction="*")]
        empty_cart_v2Response empty_cart_v2(empty_cart_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_cart_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<empty_cart_v2Response> empty_cart_v2Async(empty_cart_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_wish_list_items_v2", ReplyAction="*")]
        update_wish_list_items_v2Response update_wish_list_items_v2(update_wish_list_items_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/update_wish_list_items_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<update_wish_list_items_v2Response> update_wish_list_items_v2Async(update_wish_list_items_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_wishlist", ReplyAction="*")]
        empty_wishlistResponse empty_wishlist(empty_wishlistRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_wishlist", ReplyAction="*")]
        System.Threading.Tasks.Task<empty_wishlistResponse> empty_wishlistAsync(empty_wishlistRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_wishlist_v2", ReplyAction="*")]
        empty_wishlist_v2Response empty_wishlist_v2(empty_wishlist_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/empty_wishlist_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<empty_wishlist_v2Response> empty_wishlist_v2Async(empty_wishlist_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_shopping_cart_single_item_v2", ReplyAction="*")]
        add_shopping_cart_single_item_v2Response add_shopping_cart_single_item_v2(add_shopping_cart_single_item_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/add_shopping_cart_single_item_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<add_shopping_cart_single_item_v2Response> add_shopping_cart_single_item_v2Async(add_shopping_cart_single_item_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/remove_shopcart_item_v2", ReplyAction="*")]
        remove_shopcart_item_v2Response remove_shopcart_item_v2(remove_shopcart_item_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/remove_shopcart_item_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<remove_shopcart_item_v2Response> remove_shopcart_item_v2Async(remove_shopcart_item_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/remove_wishlist_item_v2", ReplyAction="*")]
        remove_wishlist_item_v2Response remove_wishlist_item_v2(remove_wishlist_item_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/remove_wishlist_item_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<remove_wishlist_item_v2Response> remove_wishlist_item_v2Async(remove_wishlist_item_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_new_v2", ReplyAction="*")]
        checkout_new_v2Response checkout_new_v2(checkout_new_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_new_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<checkout_new_v2Response> checkout_new_v2Async(checkout_new_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_new_v3", ReplyAction="*")]
        checkout_new_v3Response checkout_new_v3(checkout_new_v3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_new_v3", ReplyAction="*")]
        System.Threading.Tasks.Task<checkout_new_v3Response> checkout_new_v3Async(checkout_new_v3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_new_v4", ReplyAction="*")]
        checkout_new_v4Response checkout_new_v4(checkout_new_v4Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/checkout_new_v4", ReplyAction="*")]
        System.Threading.Tasks.Task<checkout_new_v4Response> checkout_new_v4Async(checkout_new_v4Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/invoice_search", ReplyAction="*")]
        invoice_searchResponse invoice_search(invoice_searchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/invoice_search", ReplyAction="*")]
        System.Threading.Tasks.Task<invoice_searchResponse> invoice_searchAsync(invoice_searchRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/invoice_search_v2", ReplyAction="*")]
        invoice_search_v2Response invoice_search_v2(invoice_search_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/invoice_search_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<invoice_search_v2Response> invoice_search_v2Async(invoice_search_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/shopping_cart_v2", ReplyAction="*")]
        shopping_cart_v2Response shopping_cart_v2(shopping_cart_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/shopping_cart_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<shopping_cart_v2Response> shopping_cart_v2Async(shopping_cart_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/contact_us", ReplyAction="*")]
        contact_usResponse contact_us(contact_usRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/contact_us", ReplyAction="*")]
        System.Threading.Tasks.Task<contact_usResponse> contact_usAsync(contact_usRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AppVersionCheck", ReplyAction="*")]
        AppVersionCheckResponse AppVersionCheck(AppVersionCheckRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/AppVersionCheck", ReplyAction="*")]
        System.Threading.Tasks.Task<AppVersionCheckResponse> AppVersionCheckAsync(AppVersionCheckRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUOMbyItem_Code", ReplyAction="*")]
        GetUOMbyItem_CodeResponse GetUOMbyItem_Code(GetUOMbyItem_CodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/GetUOMbyItem_Code", ReplyAction="*")]
        System.Threading.Tasks.Task<GetUOMbyItem_CodeResponse> GetUOMbyItem_CodeAsync(GetUOMbyItem_CodeRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ejNotificationUserInfo", ReplyAction="*")]
        ejNotificationUserInfoResponse ejNotificationUserInfo(ejNotificationUserInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ejNotificationUserInfo", ReplyAction="*")]
        System.Threading.Tasks.Task<ejNotificationUserInfoResponse> ejNotificationUserInfoAsync(ejNotificationUserInfoRequest request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pool_login_authenticate_v2", ReplyAction="*")]
        Pool_login_authenticate_v2Response Pool_login_authenticate_v2(Pool_login_authenticate_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pool_login_authenticate_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<Pool_login_authenticate_v2Response> Pool_login_authenticate_v2Async(Pool_login_authenticate_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pool_product_search_v3", ReplyAction="*")]
        Pool_product_search_v3Response Pool_product_search_v3(Pool_product_search_v3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pool_product_search_v3", ReplyAction="*")]
        System.Threading.Tasks.Task<Pool_product_search_v3Response> Pool_product_search_v3Async(Pool_product_search_v3Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pool_add_shopping_cart_v2", ReplyAction="*")]
        Pool_add_shopping_cart_v2Response Pool_add_shopping_cart_v2(Pool_add_shopping_cart_v2Request request);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/Pool_add_shopping_cart_v2", ReplyAction="*")]
        System.Threading.Tasks.Task<Pool_add_shopping_cart_v2Response> Pool_add_shopping_cart_v2Async(Pool_add_shopping_cart_v2Request request);
    }
}
