using System.ComponentModel.DataAnnotations;

namespace DealerPortal.Model.Enums
{
    /// <summary>
    /// The actions types
    /// </summary>
    public enum ActionsTypes
    {
        /// <summary>
        /// PERCENTAGEOFTHEORIGINALPRICE 0
        /// Enum "Percentage of the Original Price" Logic
        /// </summary>
        [Display(Name = "Percentage of the Original Price")]
        PERCENTAGEOFTHEORIGINALPRICE = 0,

        /// <summary>
        /// FIXEDAMOUNT 1
        /// Enum "Fixed Amount" Logic
        /// </summary>
        [Display(Name = "Fixed Amount")]
        FIXEDAMOUNT = 1,

        /// <summary>
        /// TOPERCENTAGEOFTHEORIGINALPRICE 2
        /// Enum "To Percentage of the Original Price" Logic
        /// </summary>
        [Display(Name = "To Percentage of the Original Price")]
        TOPERCENTAGEOFTHEORIGINALPRICE = 2,

        /// <summary>
        /// TOFIXEDAMOUNT 3
        /// Enum "To Fixed Amount" Logic
        /// </summary>
        [Display(Name = "To Fixed Amount")]
        TOFIXEDAMOUNT = 3,

        /// <summary>
        /// PERCENTOFWHOLECARTDISCOUNT 4
        /// Enum "Percent of whole cart discount" Logic
        /// </summary>
        [Display(Name = "Percent of whole cart discount")]
        PERCENTOFWHOLECARTDISCOUNT = 4,

        /// <summary>
        /// FIXEDAMOUNTDISCOUNT 5
        /// Enum "Fixed Amount Discount" Logic
        /// </summary>
        [Display(Name = "Fixed Amount Discount")]
        FIXEDAMOUNTDISCOUNT = 5,

        /// <summary>
        /// FIXEDAMOUNTDISCOUNTFORWHOLECART 6
        /// Enum "Fixed Amount Discount for Whole Cart" Logic
        /// </summary>
        [Display(Name = "Fixed Amount Discount for Whole Cart")]
        FIXEDAMOUNTDISCOUNTFORWHOLECART = 6,

        /// <summary>
        /// BUYXGETYFREEDISCOUNTAMOUNTISY 7
        /// Enum "Buy X Get Y Free (Discount Amount is Y)" Logic
        /// </summary>
        [Display(Name = "Buy X Get Y Free (Discount Amount is Y)")]
        BUYXGETYFREEDISCOUNTAMOUNTISY = 7,

        /// <summary>
        /// PERCENTAGEOFHIGHESTPRICEDITEM 8
        /// Enum "Percentage of Highest priced item" Logic
        /// </summary>
        [Display(Name = "Percentage of Highest priced item")]
        PERCENTAGEOFHIGHESTPRICEDITEM = 8,

        /// <summary>
        /// FREESHIPANDHANDLINGFORWHOLECART 9
        /// Enum "Free ship and handling for  whole cart" Logic
        /// </summary>
        [Display(Name = "Free ship and handling for  whole cart")]
        FREESHIPANDHANDLINGFORWHOLECART = 9,

        /// <summary>
        /// FREESHIPANDHANDLINGFORPARTICULARITEM 10
        /// Enum "Free ship and handling for  particular item" Logic
        /// </summary>
        [Display(Name = "Free ship and handling for  particular item")]
        FREESHIPANDHANDLINGFORPARTICULARITEM = 10,

        /// <summary>
        /// DISCOUNTFORPERTICULARITEM 11
        /// Enum "Discount for Perticular item" Logic
        /// </summary>
        [Display(Name = "Discount for Perticular item")]
        DISCOUNTFORPERTICULARITEM = 11
    }

    /// <summary>
    /// The payment methods
    /// </summary>
    public enum PaymentMethods
    {
        /// <summary>
        /// PayPal 0
        /// Enum "Paypal" payment method
        /// </summary>
        [Display(Name = "Paypal")]
        Paypal = 0,

        /// <summary>
        /// PayJunction 1
        /// Enum "PayJunction" payment method
        /// </summary>
        [Display(Name = "Pay Junction")]
        PayJunction = 1,

        /// <summary>
        /// AuthorizeNet 2
        /// Enum "Authorize.Net" payment method
        /// </summary>
        [Display(Name = "Authorize.Net")]
        AuthorizeNet = 2,

        /// <summary>
        /// AccountPayment 3
        /// Enum "Account Payment" payment method
        /// </summary>
        [Display(Name = "Account Payment")]
        AccountPayment = 3,

        /// <summary>
        /// PlugnPlay 4
        /// Enum "PlugnPlay" payment method
        /// </summary>
        [Display(Name = "PlugnPlay")]
        PlugnPlay = 4,

        /// <summary>
        /// CyberSource 5
        /// Enum "CyberSource" payment method
        /// </summary>
        [Display(Name = "Cyber Source")]
        CyberSource = 5,

        /// <summary>
        /// Intuit 6
        /// Enum "Intuit" payment method
        /// </summary>
        [Display(Name = "Intuit")]
        Intuit = 6,

        /// <summary>
        /// FirstData 7
        /// Enum "FirstData" payment method
        /// </summary>
        [Display(Name = "FirstData")]
        FirstData = 7,

        /// <summary>
        /// PaypalExpress 8
        /// Enum "PaypalExpress" payment method
        /// </summary>
        [Display(Name = "PaypalExpress")]
        PaypalExpress = 8,

        /// <summary>
        /// Fidelity 9
        /// Enum "Fidelity" payment method
        /// </summary>
        [Display(Name = "Fidelity")]
        Fidelity = 9,

        /// <summary>
        /// PaybyCreditCard 10
        /// Enum "Pay by Credit Card" payment method
        /// </summary>
        [Display(Name = "Pay by Credit Card")]
        PaybyCreditCard = 10,

        /// <summary>
        /// PaybyGiftCard 11
        /// Enum "Pay by Gift Card" payment method
        /// </summary>
        [Display(Name = "Pay by Gift Card")]
        PaybyGiftCard = 11,

        /// <summary>
        /// PaybyTelecheck 12
        /// Enum "Pay by Telecheck" payment method
        /// </summary>
        [Display(Name = "Pay by Telecheck")]
        PaybyTelecheck = 12,

        /// <summary>
        /// PaybyCheckACH 13
        /// Enum "Pay by Check/ ACH" payment method
        /// </summary>
        [Display(Name = "Pay by Check/ ACH")]
        PaybyCheckACH = 13,

        /// <summary>
        /// PaybyInvoice 14
        /// Enum "Pay by Invoice" payment method
        /// </summary>
        [Display(Name = "Pay by Invoice")]
        PaybyInvoice = 14
    }

    // 0 FedEx
    // 1 Fixed Rate Shipping
    // 2 Service Location Rules
    // 3 Shipping By Price
    // 4 Shipping By Quantity
    // 5 Shipping By Weight
    // 6 UPS (United Parcel Service)
    // 7 USPS (US Postal Service)
    // 8 FedEx SMA
    // 9 FedEx Freight SMA
    /// <summary>
    /// The shipping methods
    /// </summary>
    public enum ShippingMethods
    {
        /// <summary>
        /// FedEx (FedEx) 0
        /// Enum "FedEx" shipping method
        /// </summary>
        [Display(Name = "FedEx")]
        FedEx = 0,

        /// <summary>
        /// FixedRateShipping (Fixed Rate Shipping) 1
        /// Enum "Fixed Rate Shipping" shipping method
        /// </summary>
        [Display(Name = "Fixed Rate Shipping")]
        FixedRateShipping = 1,

        /// <summary>
        /// ServiceLocationRules (Service Location Rules) 2
        /// Enum "Service Location Rules" shipping method
        /// </summary>
        [Display(Name = "Service Location Rules")]
        ServiceLocationRules = 2,

        /// <summary>
        /// ShippingByPrice (Shipping By Price) 3
        /// Enum "Shipping By Price" shipping method
        /// </summary>
        [Display(Name = "Shipping By Price")]
        ShippingByPrice = 3,

        /// <summary>
        /// ShippingByQuantity (Shipping By Quantity) 4
        /// Enum "Shipping By Quantity" shipping method
        /// </summary>
        [Display(Name = "Shipping By Quantity")]
        ShippingByQuantity = 4,

        /// <summary>
        /// ShippingByWeight (Shipping By Weight) 5
        /// Enum "Shipping By Weight" shipping method
        /// </summary>
        [Display(Name = "Shipping By Weight")]
        ShippingByWeight = 5,

        /// <summary>
        /// UPS (UPS (United Parcel Service)) 6
        /// Enum "UPS (United Parcel Service)" shipping method
        /// </summary>
        [Display(Name = "UPS (United Parcel Service)")]
        UPS = 6,

        /// <summary>
        /// USPS (USPS (US Postal Service)) 7
        /// Enum "USPS (US Postal Service)" shipping method
        /// </summary>
        [Display(Name = "USPS (US Postal Service)")]
        USPS = 7,

        /// <summary>
        /// FedExSMA (FedEx SMA) 8
        /// Enum "FedEx SMA" shipping method
        /// </summary>
        [Display(Name = "FedEx SMA")]
        FedExSMA = 8,

        /// <summary>
        /// FedExFreightSMA (FedEx Freight SMA) 9
        /// Enum "FedEx Freight SMA" shipping method
        /// </summary>
        [Display(Name = "FedEx Freight SMA")]
        FedExFreightSMA = 9
    }

    /// <summary>
    /// The tax type
    /// </summary>
    public enum TaxType
    {
        /// <summary>
        /// Tax Cloud (TaxCloud) 0
        /// Enum "Tax Cloud" for tax shipping method.
        /// </summary>
        [Display(Name = "Tax Cloud")]
        TaxCloud = 0,

        /// <summary>
        /// AvalaraTax (Avalara Tax) 1
        /// Enum "Avalara Tax" for tax shipping method.
        /// </summary>
        [Display(Name = "Avalara Tax")]
        AvalaraTax = 1,

        /// <summary>
        /// NoTax (No Tax) 2
        /// Enum "No Tax" for tax shipping method.
        /// </summary>
        [Display(Name = "No Tax")]
        NoTax = 2,

        /// <summary>
        /// FixedTax (Fixed Tax) 3
        /// Enum "Fixed Tax" for tax shipping method.
        /// </summary>
        [Display(Name = "Fixed Tax")]
        FixedTax = 3
    }

    /// <summary>
    /// The category layout types
    /// </summary>
    public enum CategoryLayoutTypes
    {
        /// <summary>
        /// Product List Category Layout (Products) 1
        /// Enum Products Category Layout.
        /// </summary>
        Products = 1,

        /// <summary>
        /// Category List Category Layout (Category) 2
        /// Enum Category Category Layout.
        /// </summary>
        Category = 2,

        /// <summary>
        /// Customized category layout (Customized) 3
        /// Enum Customized Category Layout.
        /// </summary>
        Customized = 3,

        /// <summary>
        /// Parts category layout (PartsLayout) 4
        /// Enum Parts Category Layout.
        /// </summary>
        PartsLayout = 4
    }
}
