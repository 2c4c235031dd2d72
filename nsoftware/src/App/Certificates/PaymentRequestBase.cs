/*
 * Holds the order-level data shared by payment requests: amounts, currency, description, invoice
 * number, line items and ship-to address, each in a FieldStore. ApplyRequestParameters turns the
 * non-empty values into keys such as AMT, ITEMAMT, indexed L_ keys and SHIPTO keys. When no item
 * total was given, it first fills ITEMAMT from the line items through ComputeItemAmount.
 * ReadResponseHeaders reads the same keys back, overwrites a field only when the response has a
 * value, and rebuilds lineItems. ResolveField gets or sets a subset of fields by name, ResetState
 * sets defaults, and each override calls the ApiCallBase version last.
 */
namespace App.Certificates {
    internal class PaymentRequestBase : ApiCallBase {
        /// <summary>
        /// When true, DirectPaymentRequest.Submit overwrites the ship-to fields with its billing
        /// address. It is set through the ShipToPayerAddress name in ResolveField and set to false
        /// by ResetState.
        /// </summary>
        protected internal bool PayerAddressFlag;
        private FieldStore currencyCode = new FieldStore();
        private FieldStore amount = new FieldStore();
        private FieldStore shippingAmount = new FieldStore();
        private FieldStore taxAmount = new FieldStore();
        private FieldStore description = new FieldStore();
        private FieldStore invoiceNumber = new FieldStore();
        private FieldStore buttonSource = new FieldStore();
        private FieldStore handlingAmount = new FieldStore();
        private FieldStore itemAmount = new FieldStore();
        private FieldStore notifyUrl = new FieldStore();
        /// <summary>
        /// The ship-to fields are protected internal so a subclass can fill them.
        /// ApplyRequestParameters sends each one only when its h() is above zero.
        /// </summary>
        protected internal FieldStore ShipToCity = new FieldStore();
        protected internal FieldStore ShipToCountryCode = new FieldStore();
        protected internal FieldStore ShipToName = new FieldStore();
        protected internal FieldStore ShipToPhoneNumber = new FieldStore();
        protected internal FieldStore ShipToState = new FieldStore();
        protected internal FieldStore ShipToStreet = new FieldStore();
        protected internal FieldStore ShipToStreet2 = new FieldStore();
        protected internal FieldStore ShipToZip = new FieldStore();
        private ObjectList lineItems = new ObjectList();
        public PaymentRequestBase(object owner, object context)
            : base(owner, context) {
        }
        public string GetCurrencyCode() {
            return this.currencyCode.R();
        }
        public string GetAmount() {
            return this.amount.R();
        }
        public string GetItemAmount() {
            return this.itemAmount.R();
        }
        public string GetShippingAmount() {
            return this.shippingAmount.R();
        }
        public string GetTaxAmount() {
            return this.taxAmount.R();
        }
        public string GetDescription() {
            return this.description.R();
        }
        /// <summary>
        /// Returns invoiceNumber, the value sent and read as INVNUM.
        /// </summary>
        public string GetSignature() {
            return this.invoiceNumber.R();
        }
        /// <summary>
        /// Each setter here writes one field under a different name. SetAuthSubject writes
        /// currencyCode, SetVersion writes amount, LookupItemAmount writes itemAmount,
        /// ExecuteMethod writes shippingAmount, SetPassword writes taxAmount, LookupDescription
        /// writes description and LookupResponse writes invoiceNumber. Each returns the int that R
        /// gives back.
        /// </summary>
        public int SetAuthSubject(string value) {
            return this.currencyCode.R(value);
        }
        public int SetVersion(string value) {
            return this.amount.R(value);
        }
        public int LookupItemAmount(string value) {
            return this.itemAmount.R(value);
        }
        /// <summary>
        /// This method shares its name with the one on ApiCallBase, so a caller that needs the base
        /// call must cast to ApiCallBase, as DirectPaymentRequest.Submit does.
        /// </summary>
        public int ExecuteMethod(string value) {
            return this.shippingAmount.R(value);
        }
        public int SetPassword(string value) {
            return this.taxAmount.R(value);
        }
        public int LookupDescription(string value) {
            return this.description.R(value);
        }
        public int LookupResponse(string value) {
            return this.invoiceNumber.R(value);
        }
        public ObjectList GetLineItems() {
            return this.lineItems;
        }
        /// <summary>
        /// Returns lineItems.q(), which every loop over line items in these files uses as its upper
        /// index bound.
        /// </summary>
        public int GetServiceName() {
            return this.lineItems.q();
        }
        /// <summary>
        /// The line item getters read LineItem members under other names. GetLineItemName gives
        /// Number(), GetLineItemAmount gives Title(), GetLineItemNumber gives Sku(),
        /// GetLineItemDescription gives UnitPrice(), GetLineItemQuantity gives Quantity() and
        /// GetLineItemTaxAmount gives TaxRate().
        /// </summary>
        public string GetLineItemName(int index) {
            return ((LineItem)this.lineItems.C(index)).Number();
        }
        public string GetLineItemAmount(int index) {
            return ((LineItem)this.lineItems.C(index)).Title();
        }
        public string GetLineItemNumber(int index) {
            return ((LineItem)this.lineItems.C(index)).Sku();
        }
        public string GetLineItemDescription(int index) {
            return ((LineItem)this.lineItems.C(index)).UnitPrice();
        }
        public int GetLineItemQuantity(int index) {
            return ((LineItem)this.lineItems.C(index)).Quantity();
        }
        public string GetLineItemTaxAmount(int index) {
            return ((LineItem)this.lineItems.C(index)).TaxRate();
        }
        /// <summary>
        /// Each scalar field is overwritten only when its response value passes y &gt; 0, so a key
        /// missing from the response leaves the request-side value in place.
        /// </summary>
        protected internal override int ReadResponseHeaders() {
            string amountValue = this.GetResponseValue("AMT");
            if (this.y(amountValue) > 0) {
                this.amount.R(amountValue);
            }
            string currency = this.GetResponseValue("CURRENCYCODE");
            if (this.y(currency) > 0) {
                this.currencyCode.R(currency);
            }
            string itemTotal = this.GetResponseValue("ITEMAMT");
            if (this.y(itemTotal) > 0) {
                this.itemAmount.R(itemTotal);
            }
            string shipping = this.GetResponseValue("SHIPPINGAMT");
            if (this.y(shipping) > 0) {
                this.shippingAmount.R(shipping);
            }
            string handling = this.GetResponseValue("HANDLINGAMT");
            if (this.y(handling) > 0) {
                this.handlingAmount.R(handling);
            }
            string tax = this.GetResponseValue("TAXAMT");
            if (this.y(tax) > 0) {
                this.taxAmount.R(tax);
            }
            string desc = this.GetResponseValue("DESC");
            if (this.y(desc) > 0) {
                this.description.R(desc);
            }
            string invoice = this.GetResponseValue("INVNUM");
            if (this.y(invoice) > 0) {
                this.invoiceNumber.R(invoice);
            }
            string source = this.GetResponseValue("BUTTONSOURCE");
            if (this.y(source) > 0) {
                this.buttonSource.R(source);
            }
            string notify = this.GetResponseValue("NOTIFYURL");
            if (this.y(notify) > 0) {
                this.notifyUrl.R(notify);
            }
            // lineItems is emptied and rebuilt in index order from keys formed by adding the index
            // to L_NAME, L_DESC, L_AMT, L_NUMBER, L_QTY and L_TAXAMT. The first index whose L_NAME
            // value is empty ends the loop, so items after a gap are not read.
            int index = 0;
            this.lineItems.Clear();
            while (true) {
                FieldStore nameKey = new FieldStore();
                nameKey.M("L_NAME");
                nameKey.o(index);
                FieldStore descriptionKey = new FieldStore();
                descriptionKey.M("L_DESC");
                descriptionKey.o(index);
                FieldStore amountKey = new FieldStore();
                amountKey.M("L_AMT");
                amountKey.o(index);
                FieldStore numberKey = new FieldStore();
                numberKey.M("L_NUMBER");
                numberKey.o(index);
                FieldStore quantityKey = new FieldStore();
                quantityKey.M("L_QTY");
                quantityKey.o(index);
                FieldStore taxKey = new FieldStore();
                taxKey.M("L_TAXAMT");
                taxKey.o(index);
                string name = this.GetResponseValue(nameKey.R());
                if (this.y(name) == 0) {
                    break;
                }
                string number = this.GetResponseValue(numberKey.R());
                string lineAmount = this.GetResponseValue(amountKey.R());
                string quantity = this.GetResponseValue(quantityKey.R());
                string lineDescription = this.GetResponseValue(descriptionKey.R());
                string lineTax = this.GetResponseValue(taxKey.R());
                // The quantity text passes through R before reaching the LineItem constructor;
                // description and tax are set on the item afterwards.
                LineItem item = new LineItem(name, number, lineAmount, this.R(quantity));
                item.SetDescription(lineDescription);
                item.SetTaxAmount(lineTax);
                this.lineItems.Add(item);
                index++;
            }
            // Ship-to values follow the same rule as the scalar fields: a value present in the
            // response overwrites, and an absent one keeps what was set before.
            string shipToName = this.GetResponseValue("SHIPTONAME");
            if (this.y(shipToName) > 0) {
                this.ShipToName.R(shipToName);
            }
            string shipToStreet = this.GetResponseValue("SHIPTOSTREET");
            if (this.y(shipToStreet) > 0) {
                this.ShipToStreet.R(shipToStreet);
            }
            string shipToStreet2 = this.GetResponseValue("SHIPTOSTREET2");
            if (this.y(shipToStreet2) > 0) {
                this.ShipToStreet2.R(shipToStreet2);
            }
            string shipToCity = this.GetResponseValue("SHIPTOCITY");
            if (this.y(shipToCity) > 0) {
                this.ShipToCity.R(shipToCity);
            }
            string shipToState = this.GetResponseValue("SHIPTOSTATE");
            if (this.y(shipToState) > 0) {
                this.ShipToState.R(shipToState);
            }
            string shipToZip = this.GetResponseValue("SHIPTOZIP");
            if (this.y(shipToZip) > 0) {
                this.ShipToZip.R(shipToZip);
            }
            string shipToCountryCode = this.GetResponseValue("SHIPTOCOUNTRYCODE");
            if (this.y(shipToCountryCode) > 0) {
                this.ShipToCountryCode.R(shipToCountryCode);
            }
            string shipToPhone = this.GetResponseValue("SHIPTOPHONENUM");
            if (this.y(shipToPhone) > 0) {
                this.ShipToPhoneNumber.R(shipToPhone);
            }
            return base.ReadResponseHeaders();
        }
        /// <summary>
        /// An empty itemAmount is filled from the line items first. An ItemTotal set through
        /// ResolveField is therefore sent as given, and the computed value is used only when no
        /// total was set.
        /// </summary>
        protected internal override int ApplyRequestParameters() {
            if (this.itemAmount.h() == 0) {
                this.ComputeItemAmount();
            }
            // AMT is the only key here written without a length check. DirectPaymentRequest.Submit
            // throws before reaching this point when the amount is empty.
            this.q("AMT", this.amount.R());
            if (this.currencyCode.h() > 0) {
                this.q("CURRENCYCODE", this.currencyCode.R());
            }
            if (this.itemAmount.h() > 0) {
                this.q("ITEMAMT", this.itemAmount.R());
            }
            if (this.shippingAmount.h() > 0) {
                this.q("SHIPPINGAMT", this.shippingAmount.R());
            }
            if (this.handlingAmount.h() > 0) {
                this.q("HANDLINGAMT", this.handlingAmount.R());
            }
            if (this.taxAmount.h() > 0) {
                this.q("TAXAMT", this.taxAmount.R());
            }
            if (this.description.h() > 0) {
                this.q("DESC", this.description.R());
            }
            if (this.invoiceNumber.h() > 0) {
                this.q("INVNUM", this.invoiceNumber.R());
            }
            if (this.buttonSource.h() > 0) {
                this.q("BUTTONSOURCE", this.buttonSource.R());
            }
            if (this.notifyUrl.h() > 0) {
                this.q("NOTIFYURL", this.notifyUrl.R());
            }
            // Keys take their values from getters with other names: L_NAME from GetLineItemNumber,
            // L_DESC from GetLineItemAmount, L_AMT from GetLineItemName, L_NUMBER from
            // GetLineItemDescription and L_TAXAMT from GetLineItemTaxAmount. L_AMT and
            // ComputeItemAmount read the same getter, so a computed ITEMAMT sums the L_AMT values
            // sent here, weighted by quantity.
            for (int index = 0; index < this.GetServiceName(); index++) {
                FieldStore nameKey = new FieldStore();
                nameKey.M("L_NAME");
                nameKey.o(index);
                FieldStore descriptionKey = new FieldStore();
                descriptionKey.M("L_DESC");
                descriptionKey.o(index);
                FieldStore amountKey = new FieldStore();
                amountKey.M("L_AMT");
                amountKey.o(index);
                FieldStore numberKey = new FieldStore();
                numberKey.M("L_NUMBER");
                numberKey.o(index);
                FieldStore quantityKey = new FieldStore();
                quantityKey.M("L_QTY");
                quantityKey.o(index);
                FieldStore taxKey = new FieldStore();
                taxKey.M("L_TAXAMT");
                taxKey.o(index);
                if (this.y(this.GetLineItemNumber(index)) > 0) {
                    this.q(nameKey.R(), this.GetLineItemNumber(index));
                }
                if (this.y(this.GetLineItemAmount(index)) > 0) {
                    this.q(descriptionKey.R(), this.GetLineItemAmount(index));
                }
                if (this.y(this.GetLineItemName(index)) > 0) {
                    this.q(amountKey.R(), this.GetLineItemName(index));
                }
                if (this.y(this.GetLineItemDescription(index)) > 0) {
                    this.q(numberKey.R(), this.GetLineItemDescription(index));
                }
                // L_QTY is sent only for a quantity above zero, turned into text through o and R
                // on a new FieldStore.
                if (this.GetLineItemQuantity(index) > 0) {
                    FieldStore quantityValue = new FieldStore();
                    quantityValue.o(this.GetLineItemQuantity(index));
                    this.q(quantityKey.R(), quantityValue.R());
                }
                if (this.y(this.GetLineItemTaxAmount(index)) > 0) {
                    this.q(taxKey.R(), this.GetLineItemTaxAmount(index));
                }
            }
            if (this.ShipToName.h() > 0) {
                this.q("SHIPTONAME", this.ShipToName.R());
            }
            if (this.ShipToStreet.h() > 0) {
                this.q("SHIPTOSTREET", this.ShipToStreet.R());
            }
            if (this.ShipToStreet2.h() > 0) {
                this.q("SHIPTOSTREET2", this.ShipToStreet2.R());
            }
            if (this.ShipToCity.h() > 0) {
                this.q("SHIPTOCITY", this.ShipToCity.R());
            }
            if (this.ShipToState.h() > 0) {
                this.q("SHIPTOSTATE", this.ShipToState.R());
            }
            if (this.ShipToZip.h() > 0) {
                this.q("SHIPTOZIP", this.ShipToZip.R());
            }
            if (this.ShipToCountryCode.h() > 0) {
                this.q("SHIPTOCOUNTRYCODE", this.ShipToCountryCode.R());
            }
            if (this.ShipToPhoneNumber.h() > 0) {
                this.q("SHIPTOPHONENUM", this.ShipToPhoneNumber.R());
            }
            return base.ApplyRequestParameters();
        }
        /// <summary>
        /// PayerAddressFlag goes to false and the currency to USD. Amount, shipping, tax,
        /// description, invoice and item total are emptied through their setters, and lineItems is
        /// emptied. buttonSource gets a fixed value, the remaining fields go through v, and the
        /// base reset runs last.
        /// </summary>
        public override void ResetState() {
            this.PayerAddressFlag = false;
            this.SetAuthSubject("USD");
            this.SetVersion("");
            this.ExecuteMethod("");
            this.SetPassword("");
            this.LookupDescription("");
            this.LookupResponse("");
            this.LookupItemAmount("");
            this.lineItems.Clear();
            this.handlingAmount.v();
            this.buttonSource.R("nsoftware");
            this.notifyUrl.v();
            this.ShipToCity.v();
            this.ShipToCountryCode.v();
            this.ShipToName.v();
            this.ShipToPhoneNumber.v();
            this.ShipToState.v();
            this.ShipToStreet.v();
            this.ShipToStreet2.v();
            this.ShipToZip.v();
            base.ResetState();
        }
        /// <summary>
        /// Sums the line item amounts from GetLineItemName, skipping items where y reports no
        /// value. Each summed value must give a non-negative D(".") and exactly two characters
        /// after that point; otherwise ApiException 2202 is thrown. A quantity above zero
        /// multiplies the value, and a quantity of zero or less counts it once. The method returns
        /// 0 on every path, and the result goes into itemAmount. With no items it returns before
        /// itemAmount is touched.
        /// </summary>
        private int ComputeItemAmount() {
            int result = 0;
            if (this.GetServiceName() == 0) {
                return result;
            }
            int total = 0;
            FieldStore source = new FieldStore();
            for (int index = 0; index < this.GetServiceName(); index++) {
                if (this.y(this.GetLineItemName(index)) <= 0) {
                    continue;
                }
                FieldStore digits = new FieldStore();
                source.R(this.GetLineItemName(index));
                digits.R(this.GetLineItemName(index));
                int point = 0;
                point = source.D(".");
                if (point < 0) {
                    throw new ApiException(2202, "Amounts must be specified with a decimal point.");
                }
                digits.U(0, point);
                digits.M(source.Q(point + 1));
                digits.I(",", "");
                // The check for two places after the point runs only after digits has been built,
                // so an item with the wrong count of decimals throws here.
                if (source.h() - point - 1 != 2) {
                    throw new ApiException(2202, "Amounts must be specified with two decimal places.");
                }
                if (this.GetLineItemQuantity(index) > 0) {
                    total += digits.G() * this.GetLineItemQuantity(index);
                } else {
                    total += digits.G();
                }
            }
            // v runs on itemAmount only after every item has passed the checks, so an exception
            // above leaves itemAmount as it was. A total of zero leaves it with only v applied.
            this.itemAmount.v();
            source.v();
            if (total > 0) {
                // For example, a total of 7 becomes "007" and a total of 2005 stays "2005". The
                // lines below then use U, M and Q to place a "." in itemAmount ahead of the final
                // two digits.
                source.R(total.ToString("000"));
                this.itemAmount.R(source.R());
                // The total is padded to at least three digits before this formatting.
                this.itemAmount.U(0, source.h() - 2);
                this.itemAmount.M(".");
                this.itemAmount.M(source.Q(source.h() - 2));
            }
            return result;
        }
        /// <summary>
        /// Returns the stored text when field.M() is false; otherwise it stores field.P() and
        /// returns an empty string. CurrencyCode and ItemTotal go through their accessor methods,
        /// and any name not listed falls through to ApiCallBase.ResolveField.
        /// </summary>
        protected internal override string ResolveField(RequestContext field) {
            if (field.r("ButtonSource")) {
                if (!field.M()) {
                    return this.buttonSource.R();
                }
                this.buttonSource.R(field.P());
            } else if (field.r("HandlingTotal")) {
                if (!field.M()) {
                    return this.handlingAmount.R();
                }
                this.handlingAmount.R(field.P());
            } else if (field.r("NotifyURL")) {
                if (!field.M()) {
                    return this.notifyUrl.R();
                }
                this.notifyUrl.R(field.P());
            } else if (field.r("CurrencyCode")) {
                if (!field.M()) {
                    return this.GetCurrencyCode();
                }
                this.SetAuthSubject(field.P());
            } else if (field.r("ItemTotal")) {
                if (!field.M()) {
                    return this.GetItemAmount();
                }
                this.LookupItemAmount(field.P());
            } else if (field.r("ShipToName")) {
                if (!field.M()) {
                    return this.ShipToName.R();
                }
                this.ShipToName.R(field.P());
            } else if (field.r("ShipToPayerAddress")) {
                if (!field.M()) {
                    return "" + this.PayerAddressFlag;
                }
                this.PayerAddressFlag = field.k();
            } else if (field.r("ShipToStreet")) {
                if (!field.M()) {
                    return this.ShipToStreet.R();
                }
                this.ShipToStreet.R(field.P());
            } else if (field.r("ShipToStreet2")) {
                if (!field.M()) {
                    return this.ShipToStreet2.R();
                }
                this.ShipToStreet2.R(field.P());
            } else if (field.r("ShipToCity")) {
                if (!field.M()) {
                    return this.ShipToCity.R();
                }
                this.ShipToCity.R(field.P());
            } else if (field.r("ShipToState")) {
                if (!field.M()) {
                    return this.ShipToState.R();
                }
                this.ShipToState.R(field.P());
            } else if (field.r("ShipToZip")) {
                if (!field.M()) {
                    return this.ShipToZip.R();
                }
                this.ShipToZip.R(field.P());
            } else if (field.r("ShipToCountryCode")) {
                if (!field.M()) {
                    return this.ShipToCountryCode.R();
                }
                this.ShipToCountryCode.R(field.P());
            } else if (field.r("ShipToPhoneNumber")) {
                if (!field.M()) {
                    return this.ShipToPhoneNumber.R();
                }
                this.ShipToPhoneNumber.R(field.P());
            } else {
                return base.ResolveField(field);
            }
            return "";
        }
    }
}
