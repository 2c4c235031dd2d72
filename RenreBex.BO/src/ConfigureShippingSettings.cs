/*
 * Describes one shipping rule. It covers which categories, products and destination (country,
 * state, zip) the rule applies to, the weight, price and quantity bands, and the amount, minimum,
 * handling charge, rate and priority it uses. The row constructor maps each column-name constant
 * below to exactly one property. productsArray is the only property it leaves for callers to set.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    public class ConfigureShippingSettings
    {
        /// <summary>
        /// These are the column names the row constructor reads. Each must match a column of the
        /// row passed in for its property to be filled. The mixed casing, such as
        /// shippinglstCategory or shippingHandlngCharge, must stay exactly as written to match.
        /// </summary>
        public const string CONFIGURESHIPPINGSETTINGSID = "ConfigureShippingSettingsid";
        public const string SHIPPINGLSTCATEGORY = "shippinglstCategory";
        public const string SHIPPINGLSTCATEGORYID = "shippinglstCategoryId";
        public const string PRODUCT = "Product";
        public const string SHIPPINGCOUNTRY = "shippingCountry";
        public const string SHIPPINGSTATE = "shippingState";
        public const string SHIPPINGZIP = "shippingZip";
        public const string SHIPPINGALLOWSHIPFORZIP = "shippingAllowShipForZip";
        public const string SHIPPINGWEIGHTFROM = "shippingWeightFrom";
        public const string SHIPPINGWEIGHTTO = "shippingWeightTo";
        public const string SHIPPINGPRICEFROM = "shippingPriceFrom";
        public const string SHIPPINGPRICETO = "shippingPriceTo";
        public const string SHIPPINGQUANTITYFROM = "shippingQuantityFrom";
        public const string SHIPPINGQUANTITYTO = "shippingQuantityTo";
        public const string SHIPPINGISPERCENTAGE = "shippingIsPercentage";
        public const string SHIPPINGSHIPAMOUNT = "shippingShipAmount";
        public const string SHIPPINGMINSHIPAMOUNT = "shippingMinShipAmount";
        public const string SHIPPINGHANDLNGCHARGE = "shippingHandlngCharge";
        public const string SHIPPINGPRIORITY = "shippingPriority";
        public const string SHIPPINGALLOWSHIPMYINVENTORY = "shippingAllowShipMyInventory";
        public const string SHIPPINGCREATEDBY = "shippingCreatedBy";
        public const string SHIPPINGRATE = "shippingRate";
        public const string SHIPPINGRATETYPE = "shippingRateType";
        public const string RESULTID = "resultid";
        
        public ConfigureShippingSettings()
        {
        }
        /// <summary>
        /// Copies each column into its property by type. The ID, weight and quantity bounds,
        /// priority, rate, creator and result id are read as int. The category flag, the two allow
        /// flags and IsPercentage are read as bool. Price bounds and the three amounts are read as
        /// decimal. The category ids, products, destination fields and rate type are read as
        /// strings.
        /// </summary>
        public ConfigureShippingSettings(CDataRow cdRow)
        {
            ID = cdRow.IntValue(CONFIGURESHIPPINGSETTINGSID);
            // LsCategory is a flag, while CategoryIdS holds the category ids as one string. The
            // two come from different columns, so one can be set without the other.
            LsCategory = cdRow.BoolValue(SHIPPINGLSTCATEGORY);
            CategoryIdS = cdRow.StringValue(SHIPPINGLSTCATEGORYID);
            Products = cdRow.StringValue(PRODUCT);
            ShippingCountry = cdRow.StringValue(SHIPPINGCOUNTRY);
            ShippingState = cdRow.StringValue(SHIPPINGSTATE);
            ShippingZip = cdRow.StringValue(SHIPPINGZIP);
            AllowShipForZip = cdRow.BoolValue(SHIPPINGALLOWSHIPFORZIP);
            // Weight and quantity bounds are whole numbers here, while the price bounds just below
            // are decimal. For example, a band of 10 to 20 by weight keeps exactly those integers.
            WeightFrom = cdRow.IntValue(SHIPPINGWEIGHTFROM);
            WeightTo = cdRow.IntValue(SHIPPINGWEIGHTTO);
            PriceFrom = cdRow.DecimalValue(SHIPPINGPRICEFROM);
            PriceTo = cdRow.DecimalValue(SHIPPINGPRICETO);
            QuantityFrom = cdRow.IntValue(SHIPPINGQUANTITYFROM);
            QuantityTo = cdRow.IntValue(SHIPPINGQUANTITYTO);
            IsPercentage = cdRow.BoolValue(SHIPPINGISPERCENTAGE);
            ShipAmount = cdRow.DecimalValue(SHIPPINGSHIPAMOUNT);
            MinShipAmount = cdRow.DecimalValue(SHIPPINGMINSHIPAMOUNT);
            HandlingCharge = cdRow.DecimalValue(SHIPPINGHANDLNGCHARGE);
            Priority = cdRow.IntValue(SHIPPINGPRIORITY);
            AllowShipInventory = cdRow.BoolValue(SHIPPINGALLOWSHIPMYINVENTORY);
            CreatedBy = cdRow.IntValue(SHIPPINGCREATEDBY);
            Rate = cdRow.IntValue(SHIPPINGRATE);
            RateType = cdRow.StringValue(SHIPPINGRATETYPE);
            resultId = cdRow.IntValue(RESULTID);
        }
        [DataMember]
        public int ID { get; set; }
        
        [DataMember]
        public int CreatedBy { get; set; }

        [DataMember]
        public bool LsCategory { get; set; }

        [DataMember]
        public bool AllowShipInventory { get; set; }

        [DataMember]
        public bool IsPercentage { get; set; }

        /// <summary>
        /// Category ids arrive as a single string rather than an array. This class does not split
        /// it.
        /// </summary>
        [DataMember]
        public string CategoryIdS { get; set; }

        /// <summary>
        /// Products is the raw string from the row. The typed Product objects live separately in
        /// productsArray.
        /// </summary>
        [DataMember]
        public string Products { get; set; }

        [DataMember]
        public string ShippingCountry { get; set; }

        [DataMember]
        public string ShippingState { get; set; }

        [DataMember]
        public string ShippingZip { get; set; }

        [DataMember]
        public bool AllowShipForZip { get; set; }

        [DataMember]
        public int WeightFrom { get; set; }

        [DataMember]
        public int WeightTo { get; set; }

        [DataMember]
        public decimal PriceFrom { get; set; }

        [DataMember]
        public decimal PriceTo { get; set; }

        [DataMember]
        public int QuantityFrom { get; set; }

        [DataMember]
        public int QuantityTo { get; set; }

        [DataMember]
        public decimal ShipAmount { get; set; }

        [DataMember]
        public decimal MinShipAmount { get; set; }

        [DataMember]
        public decimal HandlingCharge { get; set; }

        [DataMember]
        public int Priority { get; set; }

        /// <summary>
        /// Not set by the row constructor, so it stays null on objects built from a row until a
        /// caller assigns it.
        /// </summary>
        [DataMember]
        public Product[] productsArray { get; set; }

        [DataMember]
        public int Rate { get; set; }

        [DataMember]
        public string RateType { get; set; }

        [DataMember]
        public int resultId { get; set; }
    }
}
