namespace RenreBex.BLL.P21ServiceReferences_2 {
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
        login_authenticate_v1Response ServiceSoap.login_authenticate_v1(login_authenticate_v1Request request) {
            return base.Channel.login_authenticate_v1(request);
        }

        public string login_authenticate_v1(string user_id, string pass) {
            login_authenticate_v1Request inValue = new login_authenticate_v1Request();
            inValue.Body = new login_authenticate_v1RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.pass = pass;
            login_authenticate_v1Response retVal = ((ServiceSoap)(this)).login_authenticate_v1(inValue);
            return retVal.Body.login_authenticate_v1Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<login_authenticate_v1Response> ServiceSoap.login_authenticate_v1Async(login_authenticate_v1Request request) {
            return base.Channel.login_authenticate_v1Async(request);
        }
        
        public System.Threading.Tasks.Task<login_authenticate_v1Response> login_authenticate_v1Async(string user_id, string pass) {
            login_authenticate_v1Request inValue = new login_authenticate_v1Request();
            inValue.Body = new login_authenticate_v1RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.pass = pass;
            return ((ServiceSoap)(this)).login_authenticate_v1Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        customer_listResponse ServiceSoap.customer_list(customer_listRequest request) {
            return base.Channel.customer_list(request);
        }
        
        public string customer_list(string device_info, string location_info, string app_version) {
            customer_listRequest inValue = new customer_listRequest();
            inValue.Body = new customer_listRequestBody();
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            customer_listResponse retVal = ((ServiceSoap)(this)).customer_list(inValue);
            return retVal.Body.customer_listResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<customer_listResponse> ServiceSoap.customer_listAsync(customer_listRequest request) {
            return base.Channel.customer_listAsync(request);
        }
        
        public System.Threading.Tasks.Task<customer_listResponse> customer_listAsync(string device_info, string location_info, string app_version) {
            customer_listRequest inValue = new customer_listRequest();
            inValue.Body = new customer_listRequestBody();
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            return ((ServiceSoap)(this)).customer_listAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        login_authenticate_v2Response ServiceSoap.login_authenticate_v2(login_authenticate_v2Request request) {
            return base.Channel.login_authenticate_v2(request);
        }

        public string login_authenticate_v2(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version) {
            login_authenticate_v2Request inValue = new login_authenticate_v2Request();
            inValue.Body = new login_authenticate_v2RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.pass = pass;
            inValue.Body.auto_login = auto_login;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            login_authenticate_v2Response retVal = ((ServiceSoap)(this)).login_authenticate_v2(inValue);
            return retVal.Body.login_authenticate_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<login_authenticate_v2Response> ServiceSoap.login_authenticate_v2Async(login_authenticate_v2Request request) {
            return base.Channel.login_authenticate_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<login_authenticate_v2Response> login_authenticate_v2Async(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version) {
            login_authenticate_v2Request inValue = new login_authenticate_v2Request();
            inValue.Body = new login_authenticate_v2RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.pass = pass;
            inValue.Body.auto_login = auto_login;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            return ((ServiceSoap)(this)).login_authenticate_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        login_easybuyauthenticate_v2Response ServiceSoap.login_easybuyauthenticate_v2(login_easybuyauthenticate_v2Request request) {
            return base.Channel.login_easybuyauthenticate_v2(request);
        }

        public string login_easybuyauthenticate_v2(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version) {
            login_easybuyauthenticate_v2Request inValue = new login_easybuyauthenticate_v2Request();
            inValue.Body = new login_easybuyauthenticate_v2RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.pass = pass;
            inValue.Body.auto_login = auto_login;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            login_easybuyauthenticate_v2Response retVal = ((ServiceSoap)(this)).login_easybuyauthenticate_v2(inValue);
            return retVal.Body.login_easybuyauthenticate_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<login_easybuyauthenticate_v2Response> ServiceSoap.login_easybuyauthenticate_v2Async(login_easybuyauthenticate_v2Request request) {
            return base.Channel.login_easybuyauthenticate_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<login_easybuyauthenticate_v2Response> login_easybuyauthenticate_v2Async(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version) {
            login_easybuyauthenticate_v2Request inValue = new login_easybuyauthenticate_v2Request();
            inValue.Body = new login_easybuyauthenticate_v2RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.pass = pass;
            inValue.Body.auto_login = auto_login;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            return ((ServiceSoap)(this)).login_easybuyauthenticate_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Customer_Login_v2Response ServiceSoap.Customer_Login_v2(Customer_Login_v2Request request) {
            return base.Channel.Customer_Login_v2(request);
        }

        public string Customer_Login_v2(string user_id, string auto_login, string device_info, string location_info, string app_version) {
            Customer_Login_v2Request inValue = new Customer_Login_v2Request();
            inValue.Body = new Customer_Login_v2RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.auto_login = auto_login;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            Customer_Login_v2Response retVal = ((ServiceSoap)(this)).Customer_Login_v2(inValue);
            return retVal.Body.Customer_Login_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Customer_Login_v2Response> ServiceSoap.Customer_Login_v2Async(Customer_Login_v2Request request) {
            return base.Channel.Customer_Login_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<Customer_Login_v2Response> Customer_Login_v2Async(string user_id, string auto_login, string device_info, string location_info, string app_version) {
            Customer_Login_v2Request inValue = new Customer_Login_v2Request();
            inValue.Body = new Customer_Login_v2RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.auto_login = auto_login;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            return ((ServiceSoap)(this)).Customer_Login_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_category_items_v2Response ServiceSoap.get_category_items_v2(get_category_items_v2Request request) {
            return base.Channel.get_category_items_v2(request);
        }

        public string get_category_items_v2(string category_id, string customer_code, string device_info, string location_info) {
            get_category_items_v2Request inValue = new get_category_items_v2Request();
            inValue.Body = new get_category_items_v2RequestBody();
            inValue.Body.category_id = category_id;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            get_category_items_v2Response retVal = ((ServiceSoap)(this)).get_category_items_v2(inValue);
            return retVal.Body.get_category_items_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_category_items_v2Response> ServiceSoap.get_category_items_v2Async(get_category_items_v2Request request) {
            return base.Channel.get_category_items_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<get_category_items_v2Response> get_category_items_v2Async(string category_id, string customer_code, string device_info, string location_info) {
            get_category_items_v2Request inValue = new get_category_items_v2Request();
            inValue.Body = new get_category_items_v2RequestBody();
            inValue.Body.category_id = category_id;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).get_category_items_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_Category_text_v2Response ServiceSoap.get_Category_text_v2(get_Category_text_v2Request request) {
            return base.Channel.get_Category_text_v2(request);
        }

        public string get_Category_text_v2(string category_id, string customer_code, string device_info, string location_info) {
            get_Category_text_v2Request inValue = new get_Category_text_v2Request();
            inValue.Body = new get_Category_text_v2RequestBody();
            inValue.Body.category_id = category_id;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            get_Category_text_v2Response retVal = ((ServiceSoap)(this)).get_Category_text_v2(inValue);
            return retVal.Body.get_Category_text_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_Category_text_v2Response> ServiceSoap.get_Category_text_v2Async(get_Category_text_v2Request request) {
            return base.Channel.get_Category_text_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<get_Category_text_v2Response> get_Category_text_v2Async(string category_id, string customer_code, string device_info, string location_info) {
            get_Category_text_v2Request inValue = new get_Category_text_v2Request();
            inValue.Body = new get_Category_text_v2RequestBody();
            inValue.Body.category_id = category_id;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).get_Category_text_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        product_search_v2Response ServiceSoap.product_search_v2(product_search_v2Request request) {
            return base.Channel.product_search_v2(request);
        }

        public string product_search_v2(string search_keyword, string customer_code, string device_info, string location_info) {
            product_search_v2Request inValue = new product_search_v2Request();
            inValue.Body = new product_search_v2RequestBody();
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            product_search_v2Response retVal = ((ServiceSoap)(this)).product_search_v2(inValue);
            return retVal.Body.product_search_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<product_search_v2Response> ServiceSoap.product_search_v2Async(product_search_v2Request request) {
            return base.Channel.product_search_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<product_search_v2Response> product_search_v2Async(string search_keyword, string customer_code, string device_info, string location_info) {
            product_search_v2Request inValue = new product_search_v2Request();
            inValue.Body = new product_search_v2RequestBody();
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).product_search_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        product_search_v3Response ServiceSoap.product_search_v3(product_search_v3Request request) {
            return base.Channel.product_search_v3(request);
        }

        public string product_search_v3(string search_keyword, string customer_code, string record_count, string device_info, string location_info) {
            product_search_v3Request inValue = new product_search_v3Request();
            inValue.Body = new product_search_v3RequestBody();
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.customer_code = customer_code;
            inValue.Body.record_count = record_count;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            product_search_v3Response retVal = ((ServiceSoap)(this)).product_search_v3(inValue);
            return retVal.Body.product_search_v3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<product_search_v3Response> ServiceSoap.product_search_v3Async(product_search_v3Request request) {
            return base.Channel.product_search_v3Async(request);
        }
        
        public System.Threading.Tasks.Task<product_search_v3Response> product_search_v3Async(string search_keyword, string customer_code, string record_count, string device_info, string location_info) {
            product_search_v3Request inValue = new product_search_v3Request();
            inValue.Body = new product_search_v3RequestBody();
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.customer_code = customer_code;
            inValue.Body.record_count = record_count;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).product_search_v3Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        shopping_list_detail_v2Response ServiceSoap.shopping_list_detail_v2(shopping_list_detail_v2Request request) {
            return base.Channel.shopping_list_detail_v2(request);
        }

        public string shopping_list_detail_v2(string shopping_list_id, string customer_code, string devcie_info, string location_info) {
            shopping_list_detail_v2Request inValue = new shopping_list_detail_v2Request();
            inValue.Body = new shopping_list_detail_v2RequestBody();
            inValue.Body.shopping_list_id = shopping_list_id;
            inValue.Body.customer_code = customer_code;
            inValue.Body.devcie_info = devcie_info;
            inValue.Body.location_info = location_info;
            shopping_list_detail_v2Response retVal = ((ServiceSoap)(this)).shopping_list_detail_v2(inValue);
            return retVal.Body.shopping_list_detail_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<shopping_list_detail_v2Response> ServiceSoap.shopping_list_detail_v2Async(shopping_list_detail_v2Request request) {
            return base.Channel.shopping_list_detail_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<shopping_list_detail_v2Response> shopping_list_detail_v2Async(string shopping_list_id, string customer_code, string devcie_info, string location_info) {
            shopping_list_detail_v2Request inValue = new shopping_list_detail_v2Request();
            inValue.Body = new shopping_list_detail_v2RequestBody();
            inValue.Body.shopping_list_id = shopping_list_id;
            inValue.Body.customer_code = customer_code;
            inValue.Body.devcie_info = devcie_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).shopping_list_detail_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        get_item_priceResponse ServiceSoap.get_item_price(get_item_priceRequest request) {
            return base.Channel.get_item_price(request);
        }

        public string get_item_price(string inv_mast_uid, string item_code, string unit_size, string qty_ordered, string customer_code, string device_info, string location_info) {
            get_item_priceRequest inValue = new get_item_priceRequest();
            inValue.Body = new get_item_priceRequestBody();
            inValue.Body.inv_mast_uid = inv_mast_uid;
            inValue.Body.item_code = item_code;
            inValue.Body.unit_size = unit_size;
            inValue.Body.qty_ordered = qty_ordered;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            get_item_priceResponse retVal = ((ServiceSoap)(this)).get_item_price(inValue);
            return retVal.Body.get_item_priceResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<get_item_priceResponse> ServiceSoap.get_item_priceAsync(get_item_priceRequest request) {
            return base.Channel.get_item_priceAsync(request);
        }
        
        public System.Threading.Tasks.Task<get_item_priceResponse> get_item_priceAsync(string inv_mast_uid, string item_code, string unit_size, string qty_ordered, string customer_code, string device_info, string location_info) {
            get_item_priceRequest inValue = new get_item_priceRequest();
            inValue.Body = new get_item_priceRequestBody();
            inValue.Body.inv_mast_uid = inv_mast_uid;
            inValue.Body.item_code = item_code;
            inValue.Body.unit_size = unit_size;
            inValue.Body.qty_ordered = qty_ordered;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).get_item_priceAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        add_quick_order_v2Response ServiceSoap.add_quick_order_v2(add_quick_order_v2Request request) {
            return base.Channel.add_quick_order_v2(request);
        }

        public object add_quick_order_v2(string shopper_uid, string shopping_cart_uid, string item_code01, string item_code02, string item_code03, string item_code04, string item_code05, string item_code06, string item_code07, string item_code08, string item_code09, string item_code10, string quantity01, string quantity02, string quantity03, string quantity04, string quantity05, string quantity06, string quantity07, string quantity08, string quantity09, string quantity10, string customer_code, string device_info, string location_info) {
            add_quick_order_v2Request inValue = new add_quick_order_v2Request();
            inValue.Body = new add_quick_order_v2RequestBody();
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
            add_quick_order_v2Response retVal = ((ServiceSoap)(this)).add_quick_order_v2(inValue);
            return retVal.Body.add_quick_order_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<add_quick_order_v2Response> ServiceSoap.add_quick_order_v2Async(add_quick_order_v2Request request) {
            return base.Channel.add_quick_order_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<add_quick_order_v2Response> add_quick_order_v2Async(string shopper_uid, string shopping_cart_uid, string item_code01, string item_code02, string item_code03, string item_code04, string item_code05, string item_code06, string item_code07, string item_code08, string item_code09, string item_code10, string quantity01, string quantity02, string quantity03, string quantity04, string quantity05, string quantity06, string quantity07, string quantity08, string quantity09, string quantity10, string customer_code, string device_info, string location_info) {
            add_quick_order_v2Request inValue = new add_quick_order_v2Request();
            inValue.Body = new add_quick_order_v2RequestBody();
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
            return ((ServiceSoap)(this)).add_quick_order_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        order_historyResponse ServiceSoap.order_history(order_historyRequest request) {
            return base.Channel.order_history(request);
        }

        public string order_history(string customer_code, string device_info, string location_info) {
            order_historyRequest inValue = new order_historyRequest();
            inValue.Body = new order_historyRequestBody();
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            order_historyResponse retVal = ((ServiceSoap)(this)).order_history(inValue);
            return retVal.Body.order_historyResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<order_historyResponse> ServiceSoap.order_historyAsync(order_historyRequest request) {
            return base.Channel.order_historyAsync(request);
        }
        
        public System.Threading.Tasks.Task<order_historyResponse> order_historyAsync(string customer_code, string device_info, string location_info) {
            order_historyRequest inValue = new order_historyRequest();
            inValue.Body = new order_historyRequestBody();
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).order_historyAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        order_detailResponse ServiceSoap.order_detail(order_detailRequest request) {
            return base.Channel.order_detail(request);
        }

        public string order_detail(string order_no) {
            order_detailRequest inValue = new order_detailRequest();
            inValue.Body = new order_detailRequestBody();
            inValue.Body.order_no = order_no;
            order_detailResponse retVal = ((ServiceSoap)(this)).order_detail(inValue);
            return retVal.Body.order_detailResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<order_detailResponse> ServiceSoap.order_detailAsync(order_detailRequest request) {
            return base.Channel.order_detailAsync(request);
        }
        
        public System.Threading.Tasks.Task<order_detailResponse> order_detailAsync(string order_no) {
            order_detailRequest inValue = new order_detailRequest();
            inValue.Body = new order_detailRequestBody();
            inValue.Body.order_no = order_no;
            return ((ServiceSoap)(this)).order_detailAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        order_detail_v2Response ServiceSoap.order_detail_v2(order_detail_v2Request request) {
            return base.Channel.order_detail_v2(request);
        }

        public string order_detail_v2(string order_no, string customer_code, string device_info, string location_info) {
            order_detail_v2Request inValue = new order_detail_v2Request();
            inValue.Body = new order_detail_v2RequestBody();
            inValue.Body.order_no = order_no;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            order_detail_v2Response retVal = ((ServiceSoap)(this)).order_detail_v2(inValue);
            return retVal.Body.order_detail_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<order_detail_v2Response> ServiceSoap.order_detail_v2Async(order_detail_v2Request request) {
            return base.Channel.order_detail_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<order_detail_v2Response> order_detail_v2Async(string order_no, string customer_code, string device_info, string location_info) {
            order_detail_v2Request inValue = new order_detail_v2Request();
            inValue.Body = new order_detail_v2RequestBody();
            inValue.Body.order_no = order_no;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).order_detail_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        add_shopping_cart_v2Response ServiceSoap.add_shopping_cart_v2(add_shopping_cart_v2Request request) {
            return base.Channel.add_shopping_cart_v2(request);
        }

        public string add_shopping_cart_v2(string shopper_uid, string shopping_cart_uid, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            add_shopping_cart_v2Request inValue = new add_shopping_cart_v2Request();
            inValue.Body = new add_shopping_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.item_prices = item_prices;
            inValue.Body.total_price = total_price;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            add_shopping_cart_v2Response retVal = ((ServiceSoap)(this)).add_shopping_cart_v2(inValue);
            return retVal.Body.add_shopping_cart_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<add_shopping_cart_v2Response> ServiceSoap.add_shopping_cart_v2Async(add_shopping_cart_v2Request request) {
            return base.Channel.add_shopping_cart_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<add_shopping_cart_v2Response> add_shopping_cart_v2Async(string shopper_uid, string shopping_cart_uid, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            add_shopping_cart_v2Request inValue = new add_shopping_cart_v2Request();
            inValue.Body = new add_shopping_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.item_prices = item_prices;
            inValue.Body.total_price = total_price;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).add_shopping_cart_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        add_wish_list_itemsResponse ServiceSoap.add_wish_list_items(add_wish_list_itemsRequest request) {
            return base.Channel.add_wish_list_items(request);
        }

        public string add_wish_list_items(string shopper_uid, string customer_code, string shopping_list_uid, string new_shopping_list_name, string item_codes, string quantities) {
            add_wish_list_itemsRequest inValue = new add_wish_list_itemsRequest();
            inValue.Body = new add_wish_list_itemsRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            inValue.Body.new_shopping_list_name = new_shopping_list_name;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            add_wish_list_itemsResponse retVal = ((ServiceSoap)(this)).add_wish_list_items(inValue);
            return retVal.Body.add_wish_list_itemsResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<add_wish_list_itemsResponse> ServiceSoap.add_wish_list_itemsAsync(add_wish_list_itemsRequest request) {
            return base.Channel.add_wish_list_itemsAsync(request);
        }
        
        public System.Threading.Tasks.Task<add_wish_list_itemsResponse> add_wish_list_itemsAsync(string shopper_uid, string customer_code, string shopping_list_uid, string new_shopping_list_name, string item_codes, string quantities) {
            add_wish_list_itemsRequest inValue = new add_wish_list_itemsRequest();
            inValue.Body = new add_wish_list_itemsRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            inValue.Body.new_shopping_list_name = new_shopping_list_name;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            return ((ServiceSoap)(this)).add_wish_list_itemsAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        add_wish_list_items_v2Response ServiceSoap.add_wish_list_items_v2(add_wish_list_items_v2Request request) {
            return base.Channel.add_wish_list_items_v2(request);
        }

        public string add_wish_list_items_v2(string shopper_uid, string customer_code, string shopping_list_uid, string new_shopping_list_name, string item_codes, string quantities, string device_info, string location_info) {
            add_wish_list_items_v2Request inValue = new add_wish_list_items_v2Request();
            inValue.Body = new add_wish_list_items_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            inValue.Body.new_shopping_list_name = new_shopping_list_name;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            add_wish_list_items_v2Response retVal = ((ServiceSoap)(this)).add_wish_list_items_v2(inValue);
            return retVal.Body.add_wish_list_items_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<add_wish_list_items_v2Response> ServiceSoap.add_wish_list_items_v2Async(add_wish_list_items_v2Request request) {
            return base.Channel.add_wish_list_items_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<add_wish_list_items_v2Response> add_wish_list_items_v2Async(string shopper_uid, string customer_code, string shopping_list_uid, string new_shopping_list_name, string item_codes, string quantities, string device_info, string location_info) {
            add_wish_list_items_v2Request inValue = new add_wish_list_items_v2Request();
            inValue.Body = new add_wish_list_items_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            inValue.Body.new_shopping_list_name = new_shopping_list_name;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).add_wish_list_items_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        update_personal_infoResponse ServiceSoap.update_personal_info(update_personal_infoRequest request) {
            return base.Channel.update_personal_info(request);
        }

        public string update_personal_info(string shopper_id, string first_name, string last_name) {
            update_personal_infoRequest inValue = new update_personal_infoRequest();
            inValue.Body = new update_personal_infoRequestBody();
            inValue.Body.shopper_id = shopper_id;
            inValue.Body.first_name = first_name;
            inValue.Body.last_name = last_name;
            update_personal_infoResponse retVal = ((ServiceSoap)(this)).update_personal_info(inValue);
            return retVal.Body.update_personal_infoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<update_personal_infoResponse> ServiceSoap.update_personal_infoAsync(update_personal_infoRequest request) {
            return base.Channel.update_personal_infoAsync(request);
        }
        
        public System.Threading.Tasks.Task<update_personal_infoResponse> update_personal_infoAsync(string shopper_id, string first_name, string last_name) {
            update_personal_infoRequest inValue = new update_personal_infoRequest();
            inValue.Body = new update_personal_infoRequestBody();
            inValue.Body.shopper_id = shopper_id;
            inValue.Body.first_name = first_name;
            inValue.Body.last_name = last_name;
            return ((ServiceSoap)(this)).update_personal_infoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        update_personal_info_v2Response ServiceSoap.update_personal_info_v2(update_personal_info_v2Request request) {
            return base.Channel.update_personal_info_v2(request);
        }

        public string update_personal_info_v2(string shopper_id, string first_name, string last_name, string customer_code, string device_info, string location_info) {
            update_personal_info_v2Request inValue = new update_personal_info_v2Request();
            inValue.Body = new update_personal_info_v2RequestBody();
            inValue.Body.shopper_id = shopper_id;
            inValue.Body.first_name = first_name;
            inValue.Body.last_name = last_name;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            update_personal_info_v2Response retVal = ((ServiceSoap)(this)).update_personal_info_v2(inValue);
            return retVal.Body.update_personal_info_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<update_personal_info_v2Response> ServiceSoap.update_personal_info_v2Async(update_personal_info_v2Request request) {
            return base.Channel.update_personal_info_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<update_personal_info_v2Response> update_personal_info_v2Async(string shopper_id, string first_name, string last_name, string customer_code, string device_info, string location_info) {
            update_personal_info_v2Request inValue = new update_personal_info_v2Request();
            inValue.Body = new update_personal_info_v2RequestBody();
            inValue.Body.shopper_id = shopper_id;
            inValue.Body.first_name = first_name;
            inValue.Body.last_name = last_name;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).update_personal_info_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        update_logon_infoResponse ServiceSoap.update_logon_info(update_logon_infoRequest request) {
            return base.Channel.update_logon_info(request);
        }

        public string update_logon_info(string shopper_id, string user_pass, string password_hint) {
            update_logon_infoRequest inValue = new update_logon_infoRequest();
            inValue.Body = new update_logon_infoRequestBody();
            inValue.Body.shopper_id = shopper_id;
            inValue.Body.user_pass = user_pass;
            inValue.Body.password_hint = password_hint;
            update_logon_infoResponse retVal = ((ServiceSoap)(this)).update_logon_info(inValue);
            return retVal.Body.update_logon_infoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<update_logon_infoResponse> ServiceSoap.update_logon_infoAsync(update_logon_infoRequest request) {
            return base.Channel.update_logon_infoAsync(request);
        }
        
        public System.Threading.Tasks.Task<update_logon_infoResponse> update_logon_infoAsync(string shopper_id, string user_pass, string password_hint) {
            update_logon_infoRequest inValue = new update_logon_infoRequest();
            inValue.Body = new update_logon_infoRequestBody();
            inValue.Body.shopper_id = shopper_id;
            inValue.Body.user_pass = user_pass;
            inValue.Body.password_hint = password_hint;
            return ((ServiceSoap)(this)).update_logon_infoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        update_logon_info_v2Response ServiceSoap.update_logon_info_v2(update_logon_info_v2Request request) {
            return base.Channel.update_logon_info_v2(request);
        }

        public string update_logon_info_v2(string shopper_id, string user_pass, string password_hint, string customer_code, string device_info, string location_info) {
            update_logon_info_v2Request inValue = new update_logon_info_v2Request();
            inValue.Body = new update_logon_info_v2RequestBody();
            inValue.Body.shopper_id = shopper_id;
            inValue.Body.user_pass = user_pass;
            inValue.Body.password_hint = password_hint;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            update_logon_info_v2Response retVal = ((ServiceSoap)(this)).update_logon_info_v2(inValue);
            return retVal.Body.update_logon_info_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<update_logon_info_v2Response> ServiceSoap.update_logon_info_v2Async(update_logon_info_v2Request request) {
            return base.Channel.update_logon_info_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<update_logon_info_v2Response> update_logon_info_v2Async(string shopper_id, string user_pass, string password_hint, string customer_code, string device_info, string location_info) {
            update_logon_info_v2Request inValue = new update_logon_info_v2Request();
            inValue.Body = new update_logon_info_v2RequestBody();
            inValue.Body.shopper_id = shopper_id;
            inValue.Body.user_pass = user_pass;
            inValue.Body.password_hint = password_hint;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).update_logon_info_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        update_shopping_cart_v2Response ServiceSoap.update_shopping_cart_v2(update_shopping_cart_v2Request request) {
            return base.Channel.update_shopping_cart_v2(request);
        }

        public string update_shopping_cart_v2(string shopper_uid, string shopping_cart_uid, string shopping_cart_detail_uids, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            update_shopping_cart_v2Request inValue = new update_shopping_cart_v2Request();
            inValue.Body = new update_shopping_cart_v2RequestBody();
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
            update_shopping_cart_v2Response retVal = ((ServiceSoap)(this)).update_shopping_cart_v2(inValue);
            return retVal.Body.update_shopping_cart_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<update_shopping_cart_v2Response> ServiceSoap.update_shopping_cart_v2Async(update_shopping_cart_v2Request request) {
            return base.Channel.update_shopping_cart_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<update_shopping_cart_v2Response> update_shopping_cart_v2Async(string shopper_uid, string shopping_cart_uid, string shopping_cart_detail_uids, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            update_shopping_cart_v2Request inValue = new update_shopping_cart_v2Request();
            inValue.Body = new update_shopping_cart_v2RequestBody();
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
            return ((ServiceSoap)(this)).update_shopping_cart_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        update_shopping_cart_v3Response ServiceSoap.update_shopping_cart_v3(update_shopping_cart_v3Request request) {
            return base.Channel.update_shopping_cart_v3(request);
        }

        public string update_shopping_cart_v3(string shopper_uid, string shopping_cart_uid, string shopping_cart_detail_uids, string item_codes, string quantities, string item_prices, string total_price, string item_inv_mast_uids, string item_uoms, string item_unit_sizes, string customer_code, string device_info, string location_info) {
            update_shopping_cart_v3Request inValue = new update_shopping_cart_v3Request();
            inValue.Body = new update_shopping_cart_v3RequestBody();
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
            update_shopping_cart_v3Response retVal = ((ServiceSoap)(this)).update_shopping_cart_v3(inValue);
            return retVal.Body.update_shopping_cart_v3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<update_shopping_cart_v3Response> ServiceSoap.update_shopping_cart_v3Async(update_shopping_cart_v3Request request) {
            return base.Channel.update_shopping_cart_v3Async(request);
        }
        
        public System.Threading.Tasks.Task<update_shopping_cart_v3Response> update_shopping_cart_v3Async(string shopper_uid, string shopping_cart_uid, string shopping_cart_detail_uids, string item_codes, string quantities, string item_prices, string total_price, string item_inv_mast_uids, string item_uoms, string item_unit_sizes, string customer_code, string device_info, string location_info) {
            update_shopping_cart_v3Request inValue = new update_shopping_cart_v3Request();
            inValue.Body = new update_shopping_cart_v3RequestBody();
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
            return ((ServiceSoap)(this)).update_shopping_cart_v3Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        add_wishlist_nameResponse ServiceSoap.add_wishlist_name(add_wishlist_nameRequest request) {
            return base.Channel.add_wishlist_name(request);
        }

        public string add_wishlist_name(string shopper_uid, string customer_code, string new_shopping_list_name) {
            add_wishlist_nameRequest inValue = new add_wishlist_nameRequest();
            inValue.Body = new add_wishlist_nameRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.new_shopping_list_name = new_shopping_list_name;
            add_wishlist_nameResponse retVal = ((ServiceSoap)(this)).add_wishlist_name(inValue);
            return retVal.Body.add_wishlist_nameResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<add_wishlist_nameResponse> ServiceSoap.add_wishlist_nameAsync(add_wishlist_nameRequest request) {
            return base.Channel.add_wishlist_nameAsync(request);
        }
        
        public System.Threading.Tasks.Task<add_wishlist_nameResponse> add_wishlist_nameAsync(string shopper_uid, string customer_code, string new_shopping_list_name) {
            add_wishlist_nameRequest inValue = new add_wishlist_nameRequest();
            inValue.Body = new add_wishlist_nameRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.new_shopping_list_name = new_shopping_list_name;
            return ((ServiceSoap)(this)).add_wishlist_nameAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        add_wishlist_name_v2Response ServiceSoap.add_wishlist_name_v2(add_wishlist_name_v2Request request) {
            return base.Channel.add_wishlist_name_v2(request);
        }

        public string add_wishlist_name_v2(string shopper_uid, string customer_code, string new_shopping_list_name, string device_info, string location_info) {
            add_wishlist_name_v2Request inValue = new add_wishlist_name_v2Request();
            inValue.Body = new add_wishlist_name_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.new_shopping_list_name = new_shopping_list_name;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            add_wishlist_name_v2Response retVal = ((ServiceSoap)(this)).add_wishlist_name_v2(inValue);
            return retVal.Body.add_wishlist_name_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<add_wishlist_name_v2Response> ServiceSoap.add_wishlist_name_v2Async(add_wishlist_name_v2Request request) {
            return base.Channel.add_wishlist_name_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<add_wishlist_name_v2Response> add_wishlist_name_v2Async(string shopper_uid, string customer_code, string new_shopping_list_name, string device_info, string location_info) {
            add_wishlist_name_v2Request inValue = new add_wishlist_name_v2Request();
            inValue.Body = new add_wishlist_name_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.new_shopping_list_name = new_shopping_list_name;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).add_wishlist_name_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        empty_cartResponse ServiceSoap.empty_cart(empty_cartRequest request) {
            return base.Channel.empty_cart(request);
        }

        public string empty_cart(string shopper_uid, string shopping_cart_uid) {
            empty_cartRequest inValue = new empty_cartRequest();
            inValue.Body = new empty_cartRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            empty_cartResponse retVal = ((ServiceSoap)(this)).empty_cart(inValue);
            return retVal.Body.empty_cartResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<empty_cartResponse> ServiceSoap.empty_cartAsync(empty_cartRequest request) {
            return base.Channel.empty_cartAsync(request);
        }
        
        public System.Threading.Tasks.Task<empty_cartResponse> empty_cartAsync(string shopper_uid, string shopping_cart_uid) {
            empty_cartRequest inValue = new empty_cartRequest();
            inValue.Body = new empty_cartRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            return ((ServiceSoap)(this)).empty_cartAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        empty_cart_v2Response ServiceSoap.empty_cart_v2(empty_cart_v2Request request) {
            return base.Channel.empty_cart_v2(request);
        }

        public string empty_cart_v2(string shopper_uid, string shopping_cart_uid, string customer_code, string device_info, string location_info) {
            empty_cart_v2Request inValue = new empty_cart_v2Request();
            inValue.Body = new empty_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            empty_cart_v2Response retVal = ((ServiceSoap)(this)).empty_cart_v2(inValue);
            return retVal.Body.empty_cart_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<empty_cart_v2Response> ServiceSoap.empty_cart_v2Async(empty_cart_v2Request request) {
            return base.Channel.empty_cart_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<empty_cart_v2Response> empty_cart_v2Async(string shopper_uid, string shopping_cart_uid, string customer_code, string device_info, string location_info) {
            empty_cart_v2Request inValue = new empty_cart_v2Request();
            inValue.Body = new empty_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).empty_cart_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        update_wish_list_items_v2Response ServiceSoap.update_wish_list_items_v2(update_wish_list_items_v2Request request) {
            return base.Channel.update_wish_list_items_v2(request);
        }

        public string update_wish_list_items_v2(string shopper_uid, string shopping_list_uid, string list_detail_ids, string item_codes, string quantities, string customer_code, string device_info, string location_info) {
            update_wish_list_items_v2Request inValue = new update_wish_list_items_v2Request();
            inValue.Body = new update_wish_list_items_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            inValue.Body.list_detail_ids = list_detail_ids;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            update_wish_list_items_v2Response retVal = ((ServiceSoap)(this)).update_wish_list_items_v2(inValue);
            return retVal.Body.update_wish_list_items_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<update_wish_list_items_v2Response> ServiceSoap.update_wish_list_items_v2Async(update_wish_list_items_v2Request request) {
            return base.Channel.update_wish_list_items_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<update_wish_list_items_v2Response> update_wish_list_items_v2Async(string shopper_uid, string shopping_list_uid, string list_detail_ids, string item_codes, string quantities, string customer_code, string device_info, string location_info) {
            update_wish_list_items_v2Request inValue = new update_wish_list_items_v2Request();
            inValue.Body = new update_wish_list_items_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            inValue.Body.list_detail_ids = list_detail_ids;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).update_wish_list_items_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        empty_wishlistResponse ServiceSoap.empty_wishlist(empty_wishlistRequest request) {
            return base.Channel.empty_wishlist(request);
        }

        public string empty_wishlist(string shopper_uid, string shopping_list_uid) {
            empty_wishlistRequest inValue = new empty_wishlistRequest();
            inValue.Body = new empty_wishlistRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            empty_wishlistResponse retVal = ((ServiceSoap)(this)).empty_wishlist(inValue);
            return retVal.Body.empty_wishlistResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<empty_wishlistResponse> ServiceSoap.empty_wishlistAsync(empty_wishlistRequest request) {
            return base.Channel.empty_wishlistAsync(request);
        }
        
        public System.Threading.Tasks.Task<empty_wishlistResponse> empty_wishlistAsync(string shopper_uid, string shopping_list_uid) {
            empty_wishlistRequest inValue = new empty_wishlistRequest();
            inValue.Body = new empty_wishlistRequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            return ((ServiceSoap)(this)).empty_wishlistAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        empty_wishlist_v2Response ServiceSoap.empty_wishlist_v2(empty_wishlist_v2Request request) {
            return base.Channel.empty_wishlist_v2(request);
        }

        public string empty_wishlist_v2(string shopper_uid, string shopping_list_uid, string customer_code, string device_info, string location_info) {
            empty_wishlist_v2Request inValue = new empty_wishlist_v2Request();
            inValue.Body = new empty_wishlist_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            empty_wishlist_v2Response retVal = ((ServiceSoap)(this)).empty_wishlist_v2(inValue);
            return retVal.Body.empty_wishlist_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<empty_wishlist_v2Response> ServiceSoap.empty_wishlist_v2Async(empty_wishlist_v2Request request) {
            return base.Channel.empty_wishlist_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<empty_wishlist_v2Response> empty_wishlist_v2Async(string shopper_uid, string shopping_list_uid, string customer_code, string device_info, string location_info) {
            empty_wishlist_v2Request inValue = new empty_wishlist_v2Request();
            inValue.Body = new empty_wishlist_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_list_uid = shopping_list_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).empty_wishlist_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        add_shopping_cart_single_item_v2Response ServiceSoap.add_shopping_cart_single_item_v2(add_shopping_cart_single_item_v2Request request) {
            return base.Channel.add_shopping_cart_single_item_v2(request);
        }

        public string add_shopping_cart_single_item_v2(string shopper_uid, string shopping_cart_uid, string item_code, string item_desc, string availability, string item_price, string item_uom, string item_quantity, string unit_size, string package_size, string extended_price, string customer_code, string device_info, string location_info) {
            add_shopping_cart_single_item_v2Request inValue = new add_shopping_cart_single_item_v2Request();
            inValue.Body = new add_shopping_cart_single_item_v2RequestBody();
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
            add_shopping_cart_single_item_v2Response retVal = ((ServiceSoap)(this)).add_shopping_cart_single_item_v2(inValue);
            return retVal.Body.add_shopping_cart_single_item_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<add_shopping_cart_single_item_v2Response> ServiceSoap.add_shopping_cart_single_item_v2Async(add_shopping_cart_single_item_v2Request request) {
            return base.Channel.add_shopping_cart_single_item_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<add_shopping_cart_single_item_v2Response> add_shopping_cart_single_item_v2Async(string shopper_uid, string shopping_cart_uid, string item_code, string item_desc, string availability, string item_price, string item_uom, string item_quantity, string unit_size, string package_size, string extended_price, string customer_code, string device_info, string location_info) {
            add_shopping_cart_single_item_v2Request inValue = new add_shopping_cart_single_item_v2Request();
            inValue.Body = new add_shopping_cart_single_item_v2RequestBody();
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
            return ((ServiceSoap)(this)).add_shopping_cart_single_item_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        remove_shopcart_item_v2Response ServiceSoap.remove_shopcart_item_v2(remove_shopcart_item_v2Request request) {
            return base.Channel.remove_shopcart_item_v2(request);
        }

        public string remove_shopcart_item_v2(string shopper_uid, string shopping_cart_uid, string shopping_detail_uid, string total_price, string customer_code, string device_info, string location_info) {
            remove_shopcart_item_v2Request inValue = new remove_shopcart_item_v2Request();
            inValue.Body = new remove_shopcart_item_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.shopping_detail_uid = shopping_detail_uid;
            inValue.Body.total_price = total_price;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            remove_shopcart_item_v2Response retVal = ((ServiceSoap)(this)).remove_shopcart_item_v2(inValue);
            return retVal.Body.remove_shopcart_item_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<remove_shopcart_item_v2Response> ServiceSoap.remove_shopcart_item_v2Async(remove_shopcart_item_v2Request request) {
            return base.Channel.remove_shopcart_item_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<remove_shopcart_item_v2Response> remove_shopcart_item_v2Async(string shopper_uid, string shopping_cart_uid, string shopping_detail_uid, string total_price, string customer_code, string device_info, string location_info) {
            remove_shopcart_item_v2Request inValue = new remove_shopcart_item_v2Request();
            inValue.Body = new remove_shopcart_item_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.shopping_detail_uid = shopping_detail_uid;
            inValue.Body.total_price = total_price;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).remove_shopcart_item_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        remove_wishlist_item_v2Response ServiceSoap.remove_wishlist_item_v2(remove_wishlist_item_v2Request request) {
            return base.Channel.remove_wishlist_item_v2(request);
        }

        public string remove_wishlist_item_v2(string shopper_uid, string shopping_list_id, string shopping_list_detail_uid, string customer_code, string device_info, string location_info) {
            remove_wishlist_item_v2Request inValue = new remove_wishlist_item_v2Request();
            inValue.Body = new remove_wishlist_item_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_list_id = shopping_list_id;
            inValue.Body.shopping_list_detail_uid = shopping_list_detail_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            remove_wishlist_item_v2Response retVal = ((ServiceSoap)(this)).remove_wishlist_item_v2(inValue);
            return retVal.Body.remove_wishlist_item_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<remove_wishlist_item_v2Response> ServiceSoap.remove_wishlist_item_v2Async(remove_wishlist_item_v2Request request) {
            return base.Channel.remove_wishlist_item_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<remove_wishlist_item_v2Response> remove_wishlist_item_v2Async(string shopper_uid, string shopping_list_id, string shopping_list_detail_uid, string customer_code, string device_info, string location_info) {
            remove_wishlist_item_v2Request inValue = new remove_wishlist_item_v2Request();
            inValue.Body = new remove_wishlist_item_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_list_id = shopping_list_id;
            inValue.Body.shopping_list_detail_uid = shopping_list_detail_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).remove_wishlist_item_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        checkout_new_v2Response ServiceSoap.checkout_new_v2(checkout_new_v2Request request) {
            return base.Channel.checkout_new_v2(request);
        }

        public string checkout_new_v2(string shopper_uid, string shopping_cart_uid, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string shipping_method_uid, string ship_to_first_name, string ship_to_last_name, string ship_to_company_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value) {
            checkout_new_v2Request inValue = new checkout_new_v2Request();
            inValue.Body = new checkout_new_v2RequestBody();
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
            checkout_new_v2Response retVal = ((ServiceSoap)(this)).checkout_new_v2(inValue);
            return retVal.Body.checkout_new_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<checkout_new_v2Response> ServiceSoap.checkout_new_v2Async(checkout_new_v2Request request) {
            return base.Channel.checkout_new_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<checkout_new_v2Response> checkout_new_v2Async(string shopper_uid, string shopping_cart_uid, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string shipping_method_uid, string ship_to_first_name, string ship_to_last_name, string ship_to_company_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value) {
            checkout_new_v2Request inValue = new checkout_new_v2Request();
            inValue.Body = new checkout_new_v2RequestBody();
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
            return ((ServiceSoap)(this)).checkout_new_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        checkout_new_v3Response ServiceSoap.checkout_new_v3(checkout_new_v3Request request) {
            return base.Channel.checkout_new_v3(request);
        }

        public string checkout_new_v3(string shopper_uid, string shopping_cart_uid, string shipping_method_uid, string set_shipping_method_default, string ship_to_id, string set_ship_to_default, string shipping_name, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string ship_to_first_name, string ship_to_last_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value, string app_version) {
            checkout_new_v3Request inValue = new checkout_new_v3Request();
            inValue.Body = new checkout_new_v3RequestBody();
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
            checkout_new_v3Response retVal = ((ServiceSoap)(this)).checkout_new_v3(inValue);
            return retVal.Body.checkout_new_v3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<checkout_new_v3Response> ServiceSoap.checkout_new_v3Async(checkout_new_v3Request request) {
            return base.Channel.checkout_new_v3Async(request);
        }
        
        public System.Threading.Tasks.Task<checkout_new_v3Response> checkout_new_v3Async(string shopper_uid, string shopping_cart_uid, string shipping_method_uid, string set_shipping_method_default, string ship_to_id, string set_ship_to_default, string shipping_name, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string ship_to_first_name, string ship_to_last_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value, string app_version) {
            checkout_new_v3Request inValue = new checkout_new_v3Request();
            inValue.Body = new checkout_new_v3RequestBody();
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
            return ((ServiceSoap)(this)).checkout_new_v3Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        checkout_new_v4Response ServiceSoap.checkout_new_v4(checkout_new_v4Request request) {
            return base.Channel.checkout_new_v4(request);
        }

        public string checkout_new_v4(string shopper_uid, string shopping_cart_uid, string shipping_method_uid, string set_shipping_method_default, string ship_to_id, string set_ship_to_default, string shipping_name, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string ship_to_first_name, string ship_to_last_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value, string app_version) {
            checkout_new_v4Request inValue = new checkout_new_v4Request();
            inValue.Body = new checkout_new_v4RequestBody();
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
            checkout_new_v4Response retVal = ((ServiceSoap)(this)).checkout_new_v4(inValue);
            return retVal.Body.checkout_new_v4Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<checkout_new_v4Response> ServiceSoap.checkout_new_v4Async(checkout_new_v4Request request) {
            return base.Channel.checkout_new_v4Async(request);
        }
        
        public System.Threading.Tasks.Task<checkout_new_v4Response> checkout_new_v4Async(string shopper_uid, string shopping_cart_uid, string shipping_method_uid, string set_shipping_method_default, string ship_to_id, string set_ship_to_default, string shipping_name, string ship_to_address1, string ship_to_address2, string ship_to_city, string ship_to_state, string ship_to_zip, string ship_to_country, string ship_to_email, string ship_to_order_notepad, string ship_to_first_name, string ship_to_last_name, string ship_to_phone, string customer_pono, string customer_code, string device_info, string location_info, string shipping_method_value, string app_version) {
            checkout_new_v4Request inValue = new checkout_new_v4Request();
            inValue.Body = new checkout_new_v4RequestBody();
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
            return ((ServiceSoap)(this)).checkout_new_v4Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        invoice_searchResponse ServiceSoap.invoice_search(invoice_searchRequest request) {
            return base.Channel.invoice_search(request);
        }

        public string invoice_search(string customer_code, string starting_date, string ending_date, string search_field, string search_keyword, string record_count, string device_info, string location_info) {
            invoice_searchRequest inValue = new invoice_searchRequest();
            inValue.Body = new invoice_searchRequestBody();
            inValue.Body.customer_code = customer_code;
            inValue.Body.starting_date = starting_date;
            inValue.Body.ending_date = ending_date;
            inValue.Body.search_field = search_field;
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.record_count = record_count;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            invoice_searchResponse retVal = ((ServiceSoap)(this)).invoice_search(inValue);
            return retVal.Body.invoice_searchResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<invoice_searchResponse> ServiceSoap.invoice_searchAsync(invoice_searchRequest request) {
            return base.Channel.invoice_searchAsync(request);
        }
        
        public System.Threading.Tasks.Task<invoice_searchResponse> invoice_searchAsync(string customer_code, string starting_date, string ending_date, string search_field, string search_keyword, string record_count, string device_info, string location_info) {
            invoice_searchRequest inValue = new invoice_searchRequest();
            inValue.Body = new invoice_searchRequestBody();
            inValue.Body.customer_code = customer_code;
            inValue.Body.starting_date = starting_date;
            inValue.Body.ending_date = ending_date;
            inValue.Body.search_field = search_field;
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.record_count = record_count;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).invoice_searchAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        invoice_search_v2Response ServiceSoap.invoice_search_v2(invoice_search_v2Request request) {
            return base.Channel.invoice_search_v2(request);
        }

        public string invoice_search_v2(string customer_code, string starting_date, string ending_date, string search_field, string search_keyword, string record_count, string device_info, string location_info) {
            invoice_search_v2Request inValue = new invoice_search_v2Request();
            inValue.Body = new invoice_search_v2RequestBody();
            inValue.Body.customer_code = customer_code;
            inValue.Body.starting_date = starting_date;
            inValue.Body.ending_date = ending_date;
            inValue.Body.search_field = search_field;
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.record_count = record_count;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            invoice_search_v2Response retVal = ((ServiceSoap)(this)).invoice_search_v2(inValue);
            return retVal.Body.invoice_search_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<invoice_search_v2Response> ServiceSoap.invoice_search_v2Async(invoice_search_v2Request request) {
            return base.Channel.invoice_search_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<invoice_search_v2Response> invoice_search_v2Async(string customer_code, string starting_date, string ending_date, string search_field, string search_keyword, string record_count, string device_info, string location_info) {
            invoice_search_v2Request inValue = new invoice_search_v2Request();
            inValue.Body = new invoice_search_v2RequestBody();
            inValue.Body.customer_code = customer_code;
            inValue.Body.starting_date = starting_date;
            inValue.Body.ending_date = ending_date;
            inValue.Body.search_field = search_field;
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.record_count = record_count;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).invoice_search_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        shopping_cart_v2Response ServiceSoap.shopping_cart_v2(shopping_cart_v2Request request) {
            return base.Channel.shopping_cart_v2(request);
        }

        public string shopping_cart_v2(string shopper_uid, string customer_code, string device_info, string location_info) {
            shopping_cart_v2Request inValue = new shopping_cart_v2Request();
            inValue.Body = new shopping_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            shopping_cart_v2Response retVal = ((ServiceSoap)(this)).shopping_cart_v2(inValue);
            return retVal.Body.shopping_cart_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<shopping_cart_v2Response> ServiceSoap.shopping_cart_v2Async(shopping_cart_v2Request request) {
            return base.Channel.shopping_cart_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<shopping_cart_v2Response> shopping_cart_v2Async(string shopper_uid, string customer_code, string device_info, string location_info) {
            shopping_cart_v2Request inValue = new shopping_cart_v2Request();
            inValue.Body = new shopping_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).shopping_cart_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        contact_usResponse ServiceSoap.contact_us(contact_usRequest request) {
            return base.Channel.contact_us(request);
        }

        public string contact_us(string shopper_uid, string customer_code, string first_name, string last_name, string contact_to, string contact_email, string company_name, string phone_no, string email, string question, string device_info, string location_info) {
            contact_usRequest inValue = new contact_usRequest();
            inValue.Body = new contact_usRequestBody();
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
            contact_usResponse retVal = ((ServiceSoap)(this)).contact_us(inValue);
            return retVal.Body.contact_usResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<contact_usResponse> ServiceSoap.contact_usAsync(contact_usRequest request) {
            return base.Channel.contact_usAsync(request);
        }
        
        public System.Threading.Tasks.Task<contact_usResponse> contact_usAsync(string shopper_uid, string customer_code, string first_name, string last_name, string contact_to, string contact_email, string company_name, string phone_no, string email, string question, string device_info, string location_info) {
            contact_usRequest inValue = new contact_usRequest();
            inValue.Body = new contact_usRequestBody();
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
            return ((ServiceSoap)(this)).contact_usAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        AppVersionCheckResponse ServiceSoap.AppVersionCheck(AppVersionCheckRequest request) {
            return base.Channel.AppVersionCheck(request);
        }

        public string AppVersionCheck(string app_version) {
            AppVersionCheckRequest inValue = new AppVersionCheckRequest();
            inValue.Body = new AppVersionCheckRequestBody();
            inValue.Body.app_version = app_version;
            AppVersionCheckResponse retVal = ((ServiceSoap)(this)).AppVersionCheck(inValue);
            return retVal.Body.AppVersionCheckResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<AppVersionCheckResponse> ServiceSoap.AppVersionCheckAsync(AppVersionCheckRequest request) {
            return base.Channel.AppVersionCheckAsync(request);
        }
        
        public System.Threading.Tasks.Task<AppVersionCheckResponse> AppVersionCheckAsync(string app_version) {
            AppVersionCheckRequest inValue = new AppVersionCheckRequest();
            inValue.Body = new AppVersionCheckRequestBody();
            inValue.Body.app_version = app_version;
            return ((ServiceSoap)(this)).AppVersionCheckAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetUOMbyItem_CodeResponse ServiceSoap.GetUOMbyItem_Code(GetUOMbyItem_CodeRequest request) {
            return base.Channel.GetUOMbyItem_Code(request);
        }

        public string GetUOMbyItem_Code(string item_code) {
            GetUOMbyItem_CodeRequest inValue = new GetUOMbyItem_CodeRequest();
            inValue.Body = new GetUOMbyItem_CodeRequestBody();
            inValue.Body.item_code = item_code;
            GetUOMbyItem_CodeResponse retVal = ((ServiceSoap)(this)).GetUOMbyItem_Code(inValue);
            return retVal.Body.GetUOMbyItem_CodeResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetUOMbyItem_CodeResponse> ServiceSoap.GetUOMbyItem_CodeAsync(GetUOMbyItem_CodeRequest request) {
            return base.Channel.GetUOMbyItem_CodeAsync(request);
        }
        
        public System.Threading.Tasks.Task<GetUOMbyItem_CodeResponse> GetUOMbyItem_CodeAsync(string item_code) {
            GetUOMbyItem_CodeRequest inValue = new GetUOMbyItem_CodeRequest();
            inValue.Body = new GetUOMbyItem_CodeRequestBody();
            inValue.Body.item_code = item_code;
            return ((ServiceSoap)(this)).GetUOMbyItem_CodeAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        ejNotificationUserInfoResponse ServiceSoap.ejNotificationUserInfo(ejNotificationUserInfoRequest request) {
            return base.Channel.ejNotificationUserInfo(request);
        }

        public object ejNotificationUserInfo(string customer_code, string customer_name, string device_token, string device_info, string app_version, string location_info) {
            ejNotificationUserInfoRequest inValue = new ejNotificationUserInfoRequest();
            inValue.Body = new ejNotificationUserInfoRequestBody();
            inValue.Body.customer_code = customer_code;
            inValue.Body.customer_name = customer_name;
            inValue.Body.device_token = device_token;
            inValue.Body.device_info = device_info;
            inValue.Body.app_version = app_version;
            inValue.Body.location_info = location_info;
            ejNotificationUserInfoResponse retVal = ((ServiceSoap)(this)).ejNotificationUserInfo(inValue);
            return retVal.Body.ejNotificationUserInfoResult;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<ejNotificationUserInfoResponse> ServiceSoap.ejNotificationUserInfoAsync(ejNotificationUserInfoRequest request) {
            return base.Channel.ejNotificationUserInfoAsync(request);
        }
        
        public System.Threading.Tasks.Task<ejNotificationUserInfoResponse> ejNotificationUserInfoAsync(string customer_code, string customer_name, string device_token, string device_info, string app_version, string location_info) {
            ejNotificationUserInfoRequest inValue = new ejNotificationUserInfoRequest();
            inValue.Body = new ejNotificationUserInfoRequestBody();
            inValue.Body.customer_code = customer_code;
            inValue.Body.customer_name = customer_name;
            inValue.Body.device_token = device_token;
            inValue.Body.device_info = device_info;
            inValue.Body.app_version = app_version;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).ejNotificationUserInfoAsync(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Pool_login_authenticate_v2Response ServiceSoap.Pool_login_authenticate_v2(Pool_login_authenticate_v2Request request) {
            return base.Channel.Pool_login_authenticate_v2(request);
        }

        public string Pool_login_authenticate_v2(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version) {
            Pool_login_authenticate_v2Request inValue = new Pool_login_authenticate_v2Request();
            inValue.Body = new Pool_login_authenticate_v2RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.pass = pass;
            inValue.Body.auto_login = auto_login;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            Pool_login_authenticate_v2Response retVal = ((ServiceSoap)(this)).Pool_login_authenticate_v2(inValue);
            return retVal.Body.Pool_login_authenticate_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Pool_login_authenticate_v2Response> ServiceSoap.Pool_login_authenticate_v2Async(Pool_login_authenticate_v2Request request) {
            return base.Channel.Pool_login_authenticate_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<Pool_login_authenticate_v2Response> Pool_login_authenticate_v2Async(string user_id, string pass, string auto_login, string device_info, string location_info, string app_version) {
            Pool_login_authenticate_v2Request inValue = new Pool_login_authenticate_v2Request();
            inValue.Body = new Pool_login_authenticate_v2RequestBody();
            inValue.Body.user_id = user_id;
            inValue.Body.pass = pass;
            inValue.Body.auto_login = auto_login;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            inValue.Body.app_version = app_version;
            return ((ServiceSoap)(this)).Pool_login_authenticate_v2Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Pool_product_search_v3Response ServiceSoap.Pool_product_search_v3(Pool_product_search_v3Request request) {
            return base.Channel.Pool_product_search_v3(request);
        }

        public string Pool_product_search_v3(string search_keyword, string customer_code, string record_count, string device_info, string location_info) {
            Pool_product_search_v3Request inValue = new Pool_product_search_v3Request();
            inValue.Body = new Pool_product_search_v3RequestBody();
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.customer_code = customer_code;
            inValue.Body.record_count = record_count;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            Pool_product_search_v3Response retVal = ((ServiceSoap)(this)).Pool_product_search_v3(inValue);
            return retVal.Body.Pool_product_search_v3Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Pool_product_search_v3Response> ServiceSoap.Pool_product_search_v3Async(Pool_product_search_v3Request request) {
            return base.Channel.Pool_product_search_v3Async(request);
        }
        
        public System.Threading.Tasks.Task<Pool_product_search_v3Response> Pool_product_search_v3Async(string search_keyword, string customer_code, string record_count, string device_info, string location_info) {
            Pool_product_search_v3Request inValue = new Pool_product_search_v3Request();
            inValue.Body = new Pool_product_search_v3RequestBody();
            inValue.Body.search_keyword = search_keyword;
            inValue.Body.customer_code = customer_code;
            inValue.Body.record_count = record_count;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).Pool_product_search_v3Async(inValue);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        Pool_add_shopping_cart_v2Response ServiceSoap.Pool_add_shopping_cart_v2(Pool_add_shopping_cart_v2Request request) {
            return base.Channel.Pool_add_shopping_cart_v2(request);
        }

        public string Pool_add_shopping_cart_v2(string shopper_uid, string shopping_cart_uid, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            Pool_add_shopping_cart_v2Request inValue = new Pool_add_shopping_cart_v2Request();
            inValue.Body = new Pool_add_shopping_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.item_prices = item_prices;
            inValue.Body.total_price = total_price;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            Pool_add_shopping_cart_v2Response retVal = ((ServiceSoap)(this)).Pool_add_shopping_cart_v2(inValue);
            return retVal.Body.Pool_add_shopping_cart_v2Result;
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<Pool_add_shopping_cart_v2Response> ServiceSoap.Pool_add_shopping_cart_v2Async(Pool_add_shopping_cart_v2Request request) {
            return base.Channel.Pool_add_shopping_cart_v2Async(request);
        }
        
        public System.Threading.Tasks.Task<Pool_add_shopping_cart_v2Response> Pool_add_shopping_cart_v2Async(string shopper_uid, string shopping_cart_uid, string item_codes, string quantities, string item_prices, string total_price, string customer_code, string device_info, string location_info) {
            Pool_add_shopping_cart_v2Request inValue = new Pool_add_shopping_cart_v2Request();
            inValue.Body = new Pool_add_shopping_cart_v2RequestBody();
            inValue.Body.shopper_uid = shopper_uid;
            inValue.Body.shopping_cart_uid = shopping_cart_uid;
            inValue.Body.item_codes = item_codes;
            inValue.Body.quantities = quantities;
            inValue.Body.item_prices = item_prices;
            inValue.Body.total_price = total_price;
            inValue.Body.customer_code = customer_code;
            inValue.Body.device_info = device_info;
            inValue.Body.location_info = location_info;
            return ((ServiceSoap)(this)).Pool_add_shopping_cart_v2Async(inValue);
        }
    }
}
