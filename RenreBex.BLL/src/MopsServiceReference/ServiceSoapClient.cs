namespace RenreBex.BLL.MopsServiceReference {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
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
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.login_authenticate_v1Response RenreBex.BLL.MopsServiceReference.ServiceSoap.login_authenticate_v1(RenreBex.BLL.MopsServiceReference.login_authenticate_v1Request request) {
            return base.Channel.login_authenticate_v1(request);
        }
        
        public string login_authenticate_v1(string user_id, string pass) {
            RenreBex.BLL.MopsServiceReference.login_authenticate_v1Request inValue = new RenreBex.BLL.MopsServiceReference.login_authenticate_v1Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.login_authenticate_v1RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.pass = pass;
            RenreBex.BLL.MopsServiceReference.login_authenticate_v1Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).login_authenticate_v1(inValue);
            return retVal.Body.login_authenticate_v1Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.login_authenticate_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.login_authenticate_v2(RenreBex.BLL.MopsServiceReference.login_authenticate_v2Request request) {
            return base.Channel.login_authenticate_v2(request);
        }
        
        public string login_authenticate_v2(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version) {
            RenreBex.BLL.MopsServiceReference.login_authenticate_v2Request inValue = new RenreBex.BLL.MopsServiceReference.login_authenticate_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.login_authenticate_v2RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.pass = pass;
            inValue.Body.auto_login = auto_login;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            RenreBex.BLL.MopsServiceReference.login_authenticate_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).login_authenticate_v2(inValue);
            return retVal.Body.login_authenticate_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.login_easybuyauthenticate_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.login_easybuyauthenticate_v2(RenreBex.BLL.MopsServiceReference.login_easybuyauthenticate_v2Request request) {
            return base.Channel.login_easybuyauthenticate_v2(request);
        }
        
        public string login_easybuyauthenticate_v2(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version) {
            RenreBex.BLL.MopsServiceReference.login_easybuyauthenticate_v2Request inValue = new RenreBex.BLL.MopsServiceReference.login_easybuyauthenticate_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.login_easybuyauthenticate_v2RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.pass = pass;
            inValue.Body.auto_login = auto_login;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            RenreBex.BLL.MopsServiceReference.login_easybuyauthenticate_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).login_easybuyauthenticate_v2(inValue);
            return retVal.Body.login_easybuyauthenticate_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.Customer_Login_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.Customer_Login_v2(RenreBex.BLL.MopsServiceReference.Customer_Login_v2Request request) {
            return base.Channel.Customer_Login_v2(request);
        }
        
        public string Customer_Login_v2(string user_id, string auto_login, string device_info, string location_info, string app_version) {
            RenreBex.BLL.MopsServiceReference.Customer_Login_v2Request inValue = new RenreBex.BLL.MopsServiceReference.Customer_Login_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.Customer_Login_v2RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.auto_login = auto_login;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            RenreBex.BLL.MopsServiceReference.Customer_Login_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).Customer_Login_v2(inValue);
            return retVal.Body.Customer_Login_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.get_category_items_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.get_category_items_v2(RenreBex.BLL.MopsServiceReference.get_category_items_v2Request request) {
            return base.Channel.get_category_items_v2(request);
        }
        
        public string get_category_items_v2(string category_id, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.get_category_items_v2Request inValue = new RenreBex.BLL.MopsServiceReference.get_category_items_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.get_category_items_v2RequestBody();
            inValue.Body.category_id = category_id;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.get_category_items_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).get_category_items_v2(inValue);
            return retVal.Body.get_category_items_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.get_Category_text_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.get_Category_text_v2(RenreBex.BLL.MopsServiceReference.get_Category_text_v2Request request) {
            return base.Channel.get_Category_text_v2(request);
        }
        
        public string get_Category_text_v2(string category_id, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.get_Category_text_v2Request inValue = new RenreBex.BLL.MopsServiceReference.get_Category_text_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.get_Category_text_v2RequestBody();
            inValue.Body.category_id = category_id;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.get_Category_text_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).get_Category_text_v2(inValue);
            return retVal.Body.get_Category_text_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.product_search_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.product_search_v2(RenreBex.BLL.MopsServiceReference.product_search_v2Request request) {
            return base.Channel.product_search_v2(request);
        }
        
        public string product_search_v2(string search_keyword, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.product_search_v2Request inValue = new RenreBex.BLL.MopsServiceReference.product_search_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.product_search_v2RequestBody();
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.product_search_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).product_search_v2(inValue);
            return retVal.Body.product_search_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.product_search_v3Response RenreBex.BLL.MopsServiceReference.ServiceSoap.product_search_v3(RenreBex.BLL.MopsServiceReference.product_search_v3Request request) {
            return base.Channel.product_search_v3(request);
        }
        
        public string product_search_v3(string search_keyword, string customer_code, string record_count, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.product_search_v3Request inValue = new RenreBex.BLL.MopsServiceReference.product_search_v3Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.product_search_v3RequestBody();
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.customer_code = customer_code;
            inValue.Body.record_count = record_count;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.product_search_v3Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).product_search_v3(inValue);
            return retVal.Body.product_search_v3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.shopping_list_detail_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.shopping_list_detail_v2(RenreBex.BLL.MopsServiceReference.shopping_list_detail_v2Request request) {
            return base.Channel.shopping_list_detail_v2(request);
        }
        
        public string shopping_list_detail_v2(string shopping_list_id, string customer_code, string devcie_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.shopping_list_detail_v2Request inValue = new RenreBex.BLL.MopsServiceReference.shopping_list_detail_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.shopping_list_detail_v2RequestBody();
            inValue.Body.shopping_list_id = shopping_list_id;
            inValue.Body.customer_code = customer_code;
            inValue.Body.devcie_info = devcie_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.shopping_list_detail_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).shopping_list_detail_v2(inValue);
            return retVal.Body.shopping_list_detail_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.get_item_priceResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.get_item_price(RenreBex.BLL.MopsServiceReference.get_item_priceRequest request) {
            return base.Channel.get_item_price(request);
        }
        
        public string get_item_price(string inv_mast_uid, string item_code, string unit_size, string qty_ordered, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.get_item_priceRequest inValue = new RenreBex.BLL.MopsServiceReference.get_item_priceRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.get_item_priceRequestBody();
            inValue.Body.inv_mast_uid = inv_mast_uid;
            inValue.Body.item_code = item_code;
            inValue.Body.unit_size = unit_size;
            inValue.Body.qty_ordered = qty_ordered;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.get_item_priceResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).get_item_price(inValue);
            return retVal.Body.get_item_priceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.add_quick_order_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.add_quick_order_v2(RenreBex.BLL.MopsServiceReference.add_quick_order_v2Request request) {
            return base.Channel.add_quick_order_v2(request);
        }
        
        public object add_quick_order_v2(string shopper_uid, string shopping_cart_uid, string item_code01, string item_code02, string item_code03, string item_code04, string item_code05, string item_code06, string item_code07, string item_code08, string item_code09, string item_code10, string quantity01, string quantity02, string quantity03, string quantity04, string quantity05, string quantity06, string quantity07, string quantity08, string quantity09, string quantity10, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.add_quick_order_v2Request inValue = new RenreBex.BLL.MopsServiceReference.add_quick_order_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.add_quick_order_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.item_code01 = item_code01;
            inValue.Body.item_code02 = item_code02;
            inValue.Body.item_code03 = item_code03;
            inValue.Body.item_code04 = item_code04;
            inValue.Body.item_code05 = item_code05;
            inValue.Body.item_code06 = item_code06;
            inValue.Body.item_code07 = item_code07;
            inValue.Body.item_code08 = item_code08;
            inValue.Body.item_code09 = item_code09;
            inValue.Body.item_code10 = item_code10;
            inValue.Body.quantity01 = quantity01;
            inValue.Body.quantity02 = quantity02;
            inValue.Body.quantity03 = quantity03;
            inValue.Body.quantity04 = quantity04;
            inValue.Body.quantity05 = quantity05;
            inValue.Body.quantity06 = quantity06;
            inValue.Body.quantity07 = quantity07;
            inValue.Body.quantity08 = quantity08;
            inValue.Body.quantity09 = quantity09;
            inValue.Body.quantity10 = quantity10;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.add_quick_order_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).add_quick_order_v2(inValue);
            return retVal.Body.add_quick_order_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.order_historyResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.order_history(RenreBex.BLL.MopsServiceReference.order_historyRequest request) {
            return base.Channel.order_history(request);
        }
        
        public string order_history(string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.order_historyRequest inValue = new RenreBex.BLL.MopsServiceReference.order_historyRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.order_historyRequestBody();
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.order_historyResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).order_history(inValue);
            return retVal.Body.order_historyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.order_detailResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.order_detail(RenreBex.BLL.MopsServiceReference.order_detailRequest request) {
            return base.Channel.order_detail(request);
        }
        
        public string order_detail(string order_no) {
            RenreBex.BLL.MopsServiceReference.order_detailRequest inValue = new RenreBex.BLL.MopsServiceReference.order_detailRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.order_detailRequestBody();
            inValue.Body.order_no = order_no;
            RenreBex.BLL.MopsServiceReference.order_detailResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).order_detail(inValue);
            return retVal.Body.order_detailResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.order_detail_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.order_detail_v2(RenreBex.BLL.MopsServiceReference.order_detail_v2Request request) {
            return base.Channel.order_detail_v2(request);
        }
        
        public string order_detail_v2(string order_no, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.order_detail_v2Request inValue = new RenreBex.BLL.MopsServiceReference.order_detail_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.order_detail_v2RequestBody();
            inValue.Body.order_no = order_no;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.order_detail_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).order_detail_v2(inValue);
            return retVal.Body.order_detail_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.add_shopping_cart_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.add_shopping_cart_v2(RenreBex.BLL.MopsServiceReference.add_shopping_cart_v2Request request) {
            return base.Channel.add_shopping_cart_v2(request);
        }
        
        public string add_shopping_cart_v2(string shopper_uid, string shopping_cart_uid, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.add_shopping_cart_v2Request inValue = new RenreBex.BLL.MopsServiceReference.add_shopping_cart_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.add_shopping_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.item_prices = item_prices;
            inValue.Body.total_price = total_price;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.add_shopping_cart_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).add_shopping_cart_v2(inValue);
            return retVal.Body.add_shopping_cart_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.add_wish_list_itemsResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.add_wish_list_items(RenreBex.BLL.MopsServiceReference.add_wish_list_itemsRequest request) {
            return base.Channel.add_wish_list_items(request);
        }
        
        public string add_wish_list_items(string shopper_uid, string customer_code, string shopping_list_uid, string new_shopping_list_name, string item_codes, string quantities) {
            RenreBex.BLL.MopsServiceReference.add_wish_list_itemsRequest inValue = new RenreBex.BLL.MopsServiceReference.add_wish_list_itemsRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.add_wish_list_itemsRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            inValue.Body.new_shopping_list_name = new_shopping_list_name;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            RenreBex.BLL.MopsServiceReference.add_wish_list_itemsResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).add_wish_list_items(inValue);
            return retVal.Body.add_wish_list_itemsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.add_wish_list_items_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.add_wish_list_items_v2(RenreBex.BLL.MopsServiceReference.add_wish_list_items_v2Request request) {
            return base.Channel.add_wish_list_items_v2(request);
        }
        
        public string add_wish_list_items_v2(string shopper_uid, string customer_code, string shopping_list_uid, string new_shopping_list_name, string item_codes, string quantities, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.add_wish_list_items_v2Request inValue = new RenreBex.BLL.MopsServiceReference.add_wish_list_items_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.add_wish_list_items_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            inValue.Body.new_shopping_list_name = new_shopping_list_name;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.add_wish_list_items_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).add_wish_list_items_v2(inValue);
            return retVal.Body.add_wish_list_items_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.update_personal_infoResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.update_personal_info(RenreBex.BLL.MopsServiceReference.update_personal_infoRequest request) {
            return base.Channel.update_personal_info(request);
        }
        
        public string update_personal_info(string shopper_id, string first_name, string last_name) {
            RenreBex.BLL.MopsServiceReference.update_personal_infoRequest inValue = new RenreBex.BLL.MopsServiceReference.update_personal_infoRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.update_personal_infoRequestBody();
            inValue.Body.shopper_id = shopper_id;
            inValue.Body.first_name = first_name;
            inValue.Body.last_name = last_name;
            RenreBex.BLL.MopsServiceReference.update_personal_infoResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).update_personal_info(inValue);
            return retVal.Body.update_personal_infoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.update_personal_info_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.update_personal_info_v2(RenreBex.BLL.MopsServiceReference.update_personal_info_v2Request request) {
            return base.Channel.update_personal_info_v2(request);
        }
        
        public string update_personal_info_v2(string shopper_id, string first_name, string last_name, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.update_personal_info_v2Request inValue = new RenreBex.BLL.MopsServiceReference.update_personal_info_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.update_personal_info_v2RequestBody();
            inValue.Body.shopper_id = shopper_id;
            inValue.Body.first_name = first_name;
            inValue.Body.last_name = last_name;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.update_personal_info_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).update_personal_info_v2(inValue);
            return retVal.Body.update_personal_info_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.update_logon_infoResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.update_logon_info(RenreBex.BLL.MopsServiceReference.update_logon_infoRequest request) {
            return base.Channel.update_logon_info(request);
        }
        
        public string update_logon_info(string shopper_id, string user_pass, string password_hint) {
            RenreBex.BLL.MopsServiceReference.update_logon_infoRequest inValue = new RenreBex.BLL.MopsServiceReference.update_logon_infoRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.update_logon_infoRequestBody();
            inValue.Body.shopper_id = shopper_id;
            inValue.Body.user_pass = user_pass;
            inValue.Body.password_hint = password_hint;
            RenreBex.BLL.MopsServiceReference.update_logon_infoResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).update_logon_info(inValue);
            return retVal.Body.update_logon_infoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.update_logon_info_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.update_logon_info_v2(RenreBex.BLL.MopsServiceReference.update_logon_info_v2Request request) {
            return base.Channel.update_logon_info_v2(request);
        }
        
        public string update_logon_info_v2(string shopper_id, string user_pass, string password_hint, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.update_logon_info_v2Request inValue = new RenreBex.BLL.MopsServiceReference.update_logon_info_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.update_logon_info_v2RequestBody();
            inValue.Body.shopper_id = shopper_id;
            inValue.Body.user_pass = user_pass;
            inValue.Body.password_hint = password_hint;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.update_logon_info_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).update_logon_info_v2(inValue);
            return retVal.Body.update_logon_info_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.update_shopping_cart_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.update_shopping_cart_v2(RenreBex.BLL.MopsServiceReference.update_shopping_cart_v2Request request) {
            return base.Channel.update_shopping_cart_v2(request);
        }
        
        public string update_shopping_cart_v2(string shopper_uid, string shopping_cart_uid, string shopping_cart_detail_uids, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.update_shopping_cart_v2Request inValue = new RenreBex.BLL.MopsServiceReference.update_shopping_cart_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.update_shopping_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.shopping_cart_detail_uids = shopping_cart_detail_uids;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.item_prices = item_prices;
            inValue.Body.total_price = total_price;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.update_shopping_cart_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).update_shopping_cart_v2(inValue);
            return retVal.Body.update_shopping_cart_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.update_shopping_cart_v3Response RenreBex.BLL.MopsServiceReference.ServiceSoap.update_shopping_cart_v3(RenreBex.BLL.MopsServiceReference.update_shopping_cart_v3Request request) {
            return base.Channel.update_shopping_cart_v3(request);
        }
        
        public string update_shopping_cart_v3(string shopper_uid, string shopping_cart_uid, string shopping_cart_detail_uids, string item_codes, string quantities, string item_prices, string total_price, string item_inv_mast_uids, string item_uoms, string item_unit_sizes, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.update_shopping_cart_v3Request inValue = new RenreBex.BLL.MopsServiceReference.update_shopping_cart_v3Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.update_shopping_cart_v3RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.shopping_cart_detail_uids = shopping_cart_detail_uids;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.item_prices = item_prices;
            inValue.Body.total_price = total_price;
            inValue.Body.item_inv_mast_uids = item_inv_mast_uids;
            inValue.Body.item_uoms = item_uoms;
            inValue.Body.item_unit_sizes = item_unit_sizes;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.update_shopping_cart_v3Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).update_shopping_cart_v3(inValue);
            return retVal.Body.update_shopping_cart_v3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.add_wishlist_nameResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.add_wishlist_name(RenreBex.BLL.MopsServiceReference.add_wishlist_nameRequest request) {
            return base.Channel.add_wishlist_name(request);
        }
        
        public string add_wishlist_name(string shopper_uid, string customer_code, string new_shopping_list_name) {
            RenreBex.BLL.MopsServiceReference.add_wishlist_nameRequest inValue = new RenreBex.BLL.MopsServiceReference.add_wishlist_nameRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.add_wishlist_nameRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.new_shopping_list_name = new_shopping_list_name;
            RenreBex.BLL.MopsServiceReference.add_wishlist_nameResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).add_wishlist_name(inValue);
            return retVal.Body.add_wishlist_nameResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.add_wishlist_name_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.add_wishlist_name_v2(RenreBex.BLL.MopsServiceReference.add_wishlist_name_v2Request request) {
            return base.Channel.add_wishlist_name_v2(request);
        }
        
        public string add_wishlist_name_v2(string shopper_uid, string customer_code, string new_shopping_list_name, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.add_wishlist_name_v2Request inValue = new RenreBex.BLL.MopsServiceReference.add_wishlist_name_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.add_wishlist_name_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.new_shopping_list_name = new_shopping_list_name;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.add_wishlist_name_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).add_wishlist_name_v2(inValue);
            return retVal.Body.add_wishlist_name_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.empty_cartResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.empty_cart(RenreBex.BLL.MopsServiceReference.empty_cartRequest request) {
            return base.Channel.empty_cart(request);
        }
        
        public string empty_cart(string shopper_uid, string shopping_cart_uid) {
            RenreBex.BLL.MopsServiceReference.empty_cartRequest inValue = new RenreBex.BLL.MopsServiceReference.empty_cartRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.empty_cartRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            RenreBex.BLL.MopsServiceReference.empty_cartResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).empty_cart(inValue);
            return retVal.Body.empty_cartResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.empty_cart_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.empty_cart_v2(RenreBex.BLL.MopsServiceReference.empty_cart_v2Request request) {
            return base.Channel.empty_cart_v2(request);
        }
        
        public string empty_cart_v2(string shopper_uid, string shopping_cart_uid, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.empty_cart_v2Request inValue = new RenreBex.BLL.MopsServiceReference.empty_cart_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.empty_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.empty_cart_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).empty_cart_v2(inValue);
            return retVal.Body.empty_cart_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.update_wish_list_items_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.update_wish_list_items_v2(RenreBex.BLL.MopsServiceReference.update_wish_list_items_v2Request request) {
            return base.Channel.update_wish_list_items_v2(request);
        }
        
        public string update_wish_list_items_v2(string shopper_uid, string shopping_list_uid, string list_detail_ids, string item_codes, string quantities, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.update_wish_list_items_v2Request inValue = new RenreBex.BLL.MopsServiceReference.update_wish_list_items_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.update_wish_list_items_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            inValue.Body.list_detail_ids = list_detail_ids;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.update_wish_list_items_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).update_wish_list_items_v2(inValue);
            return retVal.Body.update_wish_list_items_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.empty_wishlistResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.empty_wishlist(RenreBex.BLL.MopsServiceReference.empty_wishlistRequest request) {
            return base.Channel.empty_wishlist(request);
        }
        
        public string empty_wishlist(string shopper_uid, string shopping_list_uid) {
            RenreBex.BLL.MopsServiceReference.empty_wishlistRequest inValue = new RenreBex.BLL.MopsServiceReference.empty_wishlistRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.empty_wishlistRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            RenreBex.BLL.MopsServiceReference.empty_wishlistResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).empty_wishlist(inValue);
            return retVal.Body.empty_wishlistResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.empty_wishlist_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.empty_wishlist_v2(RenreBex.BLL.MopsServiceReference.empty_wishlist_v2Request request) {
            return base.Channel.empty_wishlist_v2(request);
        }
        
        public string empty_wishlist_v2(string shopper_uid, string shopping_list_uid, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.empty_wishlist_v2Request inValue = new RenreBex.BLL.MopsServiceReference.empty_wishlist_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.empty_wishlist_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.empty_wishlist_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).empty_wishlist_v2(inValue);
            return retVal.Body.empty_wishlist_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.add_shopping_cart_single_item_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.add_shopping_cart_single_item_v2(RenreBex.BLL.MopsServiceReference.add_shopping_cart_single_item_v2Request request) {
            return base.Channel.add_shopping_cart_single_item_v2(request);
        }
        
        public string add_shopping_cart_single_item_v2(string shopper_uid, string shopping_cart_uid, string item_code, string item_desc, string availability, string item_price, string item_uom, string item_quantity, string unit_size, string package_size, string extended_price, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.add_shopping_cart_single_item_v2Request inValue = new RenreBex.BLL.MopsServiceReference.add_shopping_cart_single_item_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.add_shopping_cart_single_item_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.item_code = item_code;
            inValue.Body.item_desc = item_desc;
            inValue.Body.availability = availability;
            inValue.Body.item_price = item_price;
            inValue.Body.item_uom = item_uom;
            inValue.Body.item_quantity = item_quantity;
            inValue.Body.unit_size = unit_size;
            inValue.Body.package_size = package_size;
            inValue.Body.extended_price = extended_price;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.add_shopping_cart_single_item_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).add_shopping_cart_single_item_v2(inValue);
            return retVal.Body.add_shopping_cart_single_item_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.remove_shopcart_item_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.remove_shopcart_item_v2(RenreBex.BLL.MopsServiceReference.remove_shopcart_item_v2Request request) {
            return base.Channel.remove_shopcart_item_v2(request);
        }
        
        public string remove_shopcart_item_v2(string shopper_uid, string shopping_cart_uid, string shopping_detail_uid, string total_price, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.remove_shopcart_item_v2Request inValue = new RenreBex.BLL.MopsServiceReference.remove_shopcart_item_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.remove_shopcart_item_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.shopping_detail_uid = shopping_detail_uid;
            inValue.Body.total_price = total_price;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.remove_shopcart_item_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).remove_shopcart_item_v2(inValue);
            return retVal.Body.remove_shopcart_item_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.remove_wishlist_item_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.remove_wishlist_item_v2(RenreBex.BLL.MopsServiceReference.remove_wishlist_item_v2Request request) {
            return base.Channel.remove_wishlist_item_v2(request);
        }
        
        public string remove_wishlist_item_v2(string shopper_uid, string shopping_list_id, string shopping_list_detail_uid, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.remove_wishlist_item_v2Request inValue = new RenreBex.BLL.MopsServiceReference.remove_wishlist_item_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.remove_wishlist_item_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_list_id = shopping_list_id;
            inValue.Body.shopping_list_detail_uid = shopping_list_detail_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.remove_wishlist_item_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).remove_wishlist_item_v2(inValue);
            return retVal.Body.remove_wishlist_item_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.checkout_new_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.checkout_new_v2(RenreBex.BLL.MopsServiceReference.checkout_new_v2Request request) {
            return base.Channel.checkout_new_v2(request);
        }
        
        public string checkout_new_v2(string shopper_uid, string shopping_cart_uid, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string shipping_method_uid, string ship_to_first_name, string ship_to_last_name, string ship_to_company_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value) {
            RenreBex.BLL.MopsServiceReference.checkout_new_v2Request inValue = new RenreBex.BLL.MopsServiceReference.checkout_new_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.checkout_new_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.ship_to_address1 = ship_to_address1;
            inValue.Body.ship_to_address2 = ship_to_address2;
            inValue.Body.ship_to_city = ship_to_city;
            inValue.Body.ship_to_state = ship_to_state;
            inValue.Body.ship_to_zip = ship_to_zip;
            inValue.Body.ship_to_country = ship_to_country;
            inValue.Body.ship_to_email = ship_to_email;
            inValue.Body.ship_to_order_notepad = ship_to_order_notepad;
            inValue.Body.shipping_method_uid = shipping_method_uid;
            inValue.Body.ship_to_first_name = ship_to_first_name;
            inValue.Body.ship_to_last_name = ship_to_last_name;
            inValue.Body.ship_to_company_name = ship_to_company_name;
            inValue.Body.ship_to_phone = ship_to_phone;
            inValue.Body.customer_pono = customer_pono;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.shipping_method_value = shipping_method_value;
            RenreBex.BLL.MopsServiceReference.checkout_new_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).checkout_new_v2(inValue);
            return retVal.Body.checkout_new_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.checkout_new_v3Response RenreBex.BLL.MopsServiceReference.ServiceSoap.checkout_new_v3(RenreBex.BLL.MopsServiceReference.checkout_new_v3Request request) {
            return base.Channel.checkout_new_v3(request);
        }
        
        public string checkout_new_v3(string shopper_uid, string shopping_cart_uid, string shipping_method_uid, string set_shipping_method_default, string ship_to_id, string set_ship_to_default, string shipping_name, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string ship_to_first_name, string ship_to_last_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value, string app_version) {
            RenreBex.BLL.MopsServiceReference.checkout_new_v3Request inValue = new RenreBex.BLL.MopsServiceReference.checkout_new_v3Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.checkout_new_v3RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.shipping_method_uid = shipping_method_uid;
            inValue.Body.set_shipping_method_default = set_shipping_method_default;
            inValue.Body.ship_to_id = ship_to_id;
            inValue.Body.set_ship_to_default = set_ship_to_default;
            inValue.Body.shipping_name = shipping_name;
            inValue.Body.ship_to_address1 = ship_to_address1;
            inValue.Body.ship_to_address2 = ship_to_address2;
            inValue.Body.ship_to_city = ship_to_city;
            inValue.Body.ship_to_state = ship_to_state;
            inValue.Body.ship_to_zip = ship_to_zip;
            inValue.Body.ship_to_country = ship_to_country;
            inValue.Body.ship_to_email = ship_to_email;
            inValue.Body.ship_to_order_notepad = ship_to_order_notepad;
            inValue.Body.ship_to_first_name = ship_to_first_name;
            inValue.Body.ship_to_last_name = ship_to_last_name;
            inValue.Body.ship_to_phone = ship_to_phone;
            inValue.Body.customer_pono = customer_pono;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.shipping_method_value = shipping_method_value;
            inValue.Body.app_version = app_version;
            RenreBex.BLL.MopsServiceReference.checkout_new_v3Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).checkout_new_v3(inValue);
            return retVal.Body.checkout_new_v3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.checkout_new_v4Response RenreBex.BLL.MopsServiceReference.ServiceSoap.checkout_new_v4(RenreBex.BLL.MopsServiceReference.checkout_new_v4Request request) {
            return base.Channel.checkout_new_v4(request);
        }
        
        public string checkout_new_v4(string shopper_uid, string shopping_cart_uid, string shipping_method_uid, string set_shipping_method_default, string ship_to_id, string set_ship_to_default, string shipping_name, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string ship_to_first_name, string ship_to_last_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value, string app_version) {
            RenreBex.BLL.MopsServiceReference.checkout_new_v4Request inValue = new RenreBex.BLL.MopsServiceReference.checkout_new_v4Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.checkout_new_v4RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.shipping_method_uid = shipping_method_uid;
            inValue.Body.set_shipping_method_default = set_shipping_method_default;
            inValue.Body.ship_to_id = ship_to_id;
            inValue.Body.set_ship_to_default = set_ship_to_default;
            inValue.Body.shipping_name = shipping_name;
            inValue.Body.ship_to_address1 = ship_to_address1;
            inValue.Body.ship_to_address2 = ship_to_address2;
            inValue.Body.ship_to_city = ship_to_city;
            inValue.Body.ship_to_state = ship_to_state;
            inValue.Body.ship_to_zip = ship_to_zip;
            inValue.Body.ship_to_country = ship_to_country;
            inValue.Body.ship_to_email = ship_to_email;
            inValue.Body.ship_to_order_notepad = ship_to_order_notepad;
            inValue.Body.ship_to_first_name = ship_to_first_name;
            inValue.Body.ship_to_last_name = ship_to_last_name;
            inValue.Body.ship_to_phone = ship_to_phone;
            inValue.Body.customer_pono = customer_pono;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.shipping_method_value = shipping_method_value;
            inValue.Body.app_version = app_version;
            RenreBex.BLL.MopsServiceReference.checkout_new_v4Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).checkout_new_v4(inValue);
            return retVal.Body.checkout_new_v4Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.checkout_CloseOutResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.checkout_CloseOut(RenreBex.BLL.MopsServiceReference.checkout_CloseOutRequest request) {
            return base.Channel.checkout_CloseOut(request);
        }
        
        public string checkout_CloseOut(string shopper_uid, string shopping_cart_uid, string shipping_method_uid, string set_shipping_method_default, string ship_to_id, string set_ship_to_default, string shipping_name, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string ship_to_first_name, string ship_to_last_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value, string app_version) {
            RenreBex.BLL.MopsServiceReference.checkout_CloseOutRequest inValue = new RenreBex.BLL.MopsServiceReference.checkout_CloseOutRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.checkout_CloseOutRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.shipping_method_uid = shipping_method_uid;
            inValue.Body.set_shipping_method_default = set_shipping_method_default;
            inValue.Body.ship_to_id = ship_to_id;
            inValue.Body.set_ship_to_default = set_ship_to_default;
            inValue.Body.shipping_name = shipping_name;
            inValue.Body.ship_to_address1 = ship_to_address1;
            inValue.Body.ship_to_address2 = ship_to_address2;
            inValue.Body.ship_to_city = ship_to_city;
            inValue.Body.ship_to_state = ship_to_state;
            inValue.Body.ship_to_zip = ship_to_zip;
            inValue.Body.ship_to_country = ship_to_country;
            inValue.Body.ship_to_email = ship_to_email;
            inValue.Body.ship_to_order_notepad = ship_to_order_notepad;
            inValue.Body.ship_to_first_name = ship_to_first_name;
            inValue.Body.ship_to_last_name = ship_to_last_name;
            inValue.Body.ship_to_phone = ship_to_phone;
            inValue.Body.customer_pono = customer_pono;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.shipping_method_value = shipping_method_value;
            inValue.Body.app_version = app_version;
            RenreBex.BLL.MopsServiceReference.checkout_CloseOutResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).checkout_CloseOut(inValue);
            return retVal.Body.checkout_CloseOutResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.invoice_searchResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.invoice_search(RenreBex.BLL.MopsServiceReference.invoice_searchRequest request) {
            return base.Channel.invoice_search(request);
        }
        
        public string invoice_search(string customer_code, string starting_date, string ending_date, string search_field, string search_keyword, string record_count, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.invoice_searchRequest inValue = new RenreBex.BLL.MopsServiceReference.invoice_searchRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.invoice_searchRequestBody();
            inValue.Body.customer_code = customer_code;
            inValue.Body.starting_date = starting_date;
            inValue.Body.ending_date = ending_date;
            inValue.Body.search_field = search_field;
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.record_count = record_count;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.invoice_searchResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).invoice_search(inValue);
            return retVal.Body.invoice_searchResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.invoice_search_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.invoice_search_v2(RenreBex.BLL.MopsServiceReference.invoice_search_v2Request request) {
            return base.Channel.invoice_search_v2(request);
        }
        
        public string invoice_search_v2(string customer_code, string starting_date, string ending_date, string search_field, string search_keyword, string record_count, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.invoice_search_v2Request inValue = new RenreBex.BLL.MopsServiceReference.invoice_search_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.invoice_search_v2RequestBody();
            inValue.Body.customer_code = customer_code;
            inValue.Body.starting_date = starting_date;
            inValue.Body.ending_date = ending_date;
            inValue.Body.search_field = search_field;
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.record_count = record_count;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.invoice_search_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).invoice_search_v2(inValue);
            return retVal.Body.invoice_search_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.shopping_cart_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.shopping_cart_v2(RenreBex.BLL.MopsServiceReference.shopping_cart_v2Request request) {
            return base.Channel.shopping_cart_v2(request);
        }
        
        public string shopping_cart_v2(string shopper_uid, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.shopping_cart_v2Request inValue = new RenreBex.BLL.MopsServiceReference.shopping_cart_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.shopping_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.shopping_cart_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).shopping_cart_v2(inValue);
            return retVal.Body.shopping_cart_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.contact_usResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.contact_us(RenreBex.BLL.MopsServiceReference.contact_usRequest request) {
            return base.Channel.contact_us(request);
        }
        
        public string contact_us(string shopper_uid, string customer_code, string first_name, string last_name, string contact_to, string contact_email, string company_name, string phone_no, string email, string question, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.contact_usRequest inValue = new RenreBex.BLL.MopsServiceReference.contact_usRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.contact_usRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.first_name = first_name;
            inValue.Body.last_name = last_name;
            inValue.Body.contact_to = contact_to;
            inValue.Body.contact_email = contact_email;
            inValue.Body.company_name = company_name;
            inValue.Body.phone_no = phone_no;
            inValue.Body.email = email;
            inValue.Body.question = question;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.contact_usResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).contact_us(inValue);
            return retVal.Body.contact_usResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.AppVersionCheckResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.AppVersionCheck(RenreBex.BLL.MopsServiceReference.AppVersionCheckRequest request) {
            return base.Channel.AppVersionCheck(request);
        }
        
        public string AppVersionCheck(string app_version) {
            RenreBex.BLL.MopsServiceReference.AppVersionCheckRequest inValue = new RenreBex.BLL.MopsServiceReference.AppVersionCheckRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.AppVersionCheckRequestBody();
            inValue.Body.app_version = app_version;
            RenreBex.BLL.MopsServiceReference.AppVersionCheckResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).AppVersionCheck(inValue);
            return retVal.Body.AppVersionCheckResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.GetUOMbyItem_CodeResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.GetUOMbyItem_Code(RenreBex.BLL.MopsServiceReference.GetUOMbyItem_CodeRequest request) {
            return base.Channel.GetUOMbyItem_Code(request);
        }
        
        public string GetUOMbyItem_Code(string item_code)
        {
            RenreBex.BLL.MopsServiceReference.GetUOMbyItem_CodeRequest inValue = new RenreBex.BLL.MopsServiceReference.GetUOMbyItem_CodeRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.GetUOMbyItem_CodeRequestBody();
            inValue.Body.item_code = item_code;
            RenreBex.BLL.MopsServiceReference.GetUOMbyItem_CodeResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).GetUOMbyItem_Code(inValue);
            return retVal.Body.GetUOMbyItem_CodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.ejNotificationUserInfoResponse RenreBex.BLL.MopsServiceReference.ServiceSoap.ejNotificationUserInfo(RenreBex.BLL.MopsServiceReference.ejNotificationUserInfoRequest request) {
            return base.Channel.ejNotificationUserInfo(request);
        }
        
        public object ejNotificationUserInfo(string customer_code, string customer_name, string device_token, string device_info, string app_version, string location_info) {
            RenreBex.BLL.MopsServiceReference.ejNotificationUserInfoRequest inValue = new RenreBex.BLL.MopsServiceReference.ejNotificationUserInfoRequest();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.ejNotificationUserInfoRequestBody();
            inValue.Body.customer_code = customer_code;
            inValue.Body.customer_name = customer_name;
            inValue.Body.device_token = device_token;
            inValue.Body.device_info = device_info;
            inValue.Body.app_version = app_version;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.ejNotificationUserInfoResponse retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).ejNotificationUserInfo(inValue);
            return retVal.Body.ejNotificationUserInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.Pool_login_authenticate_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.Pool_login_authenticate_v2(RenreBex.BLL.MopsServiceReference.Pool_login_authenticate_v2Request request) {
            return base.Channel.Pool_login_authenticate_v2(request);
        }
        
        public string Pool_login_authenticate_v2(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version) {
            RenreBex.BLL.MopsServiceReference.Pool_login_authenticate_v2Request inValue = new RenreBex.BLL.MopsServiceReference.Pool_login_authenticate_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.Pool_login_authenticate_v2RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.pass = pass;
            inValue.Body.auto_login = auto_login;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            RenreBex.BLL.MopsServiceReference.Pool_login_authenticate_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).Pool_login_authenticate_v2(inValue);
            return retVal.Body.Pool_login_authenticate_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.Pool_product_search_v3Response RenreBex.BLL.MopsServiceReference.ServiceSoap.Pool_product_search_v3(RenreBex.BLL.MopsServiceReference.Pool_product_search_v3Request request) {
            return base.Channel.Pool_product_search_v3(request);
        }
        
        public string Pool_product_search_v3(string search_keyword, string customer_code, string record_count, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.Pool_product_search_v3Request inValue = new RenreBex.BLL.MopsServiceReference.Pool_product_search_v3Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.Pool_product_search_v3RequestBody();
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.customer_code = customer_code;
            inValue.Body.record_count = record_count;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.Pool_product_search_v3Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).Pool_product_search_v3(inValue);
            return retVal.Body.Pool_product_search_v3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        RenreBex.BLL.MopsServiceReference.Pool_add_shopping_cart_v2Response RenreBex.BLL.MopsServiceReference.ServiceSoap.Pool_add_shopping_cart_v2(RenreBex.BLL.MopsServiceReference.Pool_add_shopping_cart_v2Request request) {
            return base.Channel.Pool_add_shopping_cart_v2(request);
        }
        
        public string Pool_add_shopping_cart_v2(string shopper_uid, string shopping_cart_uid, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            RenreBex.BLL.MopsServiceReference.Pool_add_shopping_cart_v2Request inValue = new RenreBex.BLL.MopsServiceReference.Pool_add_shopping_cart_v2Request();
            inValue.Body = new RenreBex.BLL.MopsServiceReference.Pool_add_shopping_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.item_prices = item_prices;
            inValue.Body.total_price = total_price;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            RenreBex.BLL.MopsServiceReference.Pool_add_shopping_cart_v2Response retVal = ((RenreBex.BLL.MopsServiceReference.ServiceSoap)(this)).Pool_add_shopping_cart_v2(inValue);
            return retVal.Body.Pool_add_shopping_cart_v2Result;
        }
    }
}
