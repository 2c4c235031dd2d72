/*
 * Holds one tax rule read from a row: website, name, country, state, a zip range given by ZipFrom
 * and ZipTo, a decimal rate and an active flag. The file also declares two nested plain classes
 * for TIC code data, one of which lists child codes of its own type. Outside TaxSetting it
 * declares a separate record of product, price, quantity and product type.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class TaxSetting
    {
        public const string SITEID = "sitesettingID";
        public const string WEBSITEID = "websiteid";
        public const string NAME = "taxname";
        public const string COUNTRY = "country";
        public const string STATE = "state";
        public const string ZIPFROM = "zipfrom";
        public const string ZIPTO = "zipto";
        public const string TAXRATE = "taxrate";
        public const string ISACTIVE = "isactive";
        public const string RESULTID = "resultid";

        public TaxSetting() { }
        public TaxSetting(CDataRow cdrow)
        {
            // ID comes from the sitesettingID column, not from a column named id.
            this.ID = cdrow.IntValue(SITEID);
            this.WebsiteId = cdrow.IntValue(WEBSITEID);
            this.Name = cdrow.StringValue(NAME);
            this.Country = cdrow.StringValue(COUNTRY);
            this.State = cdrow.StringValue(STATE);
            // Zip bounds are kept as strings, so a value such as 02134 keeps its leading zero.
            this.ZipFrom = cdrow.StringValue(ZIPFROM);
            this.ZipTo = cdrow.StringValue(ZIPTO);
            this.TaxRate = cdrow.DecimalValue(TAXRATE);
            this.IsActive = cdrow.BoolValue(ISACTIVE);
            this.ResultID = cdrow.IntValue(RESULTID);
        }
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int WebsiteId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Country { get; set; }
        [DataMember]
        public string State { get; set; }
        [DataMember]
        public string ZipFrom { get; set; }
        [DataMember]
        public string ZipTo { get; set; }
        [DataMember]
        public decimal TaxRate { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
        [DataMember]
        public int ResultID { get; set; }

        /// <summary>
        /// Plain nested class without DataContract attributes; TICSCodeModel lets each code hold
        /// child codes of the same type, forming a tree.
        /// </summary>
        public class TICCodeModel
        {
            public int TICCode { get; set; }
            public string ParentCode { get; set; }
            public string TICTitle { get; set; }
            public bool IsSelectable { get; set; }
            public bool IsSelected { get; set; }
            public string Description { get; set; }
            public List<TICCodeModel> TICSCodeModel { get; set; }
        }

        /// <summary>
        /// Flat form of a code entry in which every field, Id included, is a string.
        /// </summary>
        public class TICCodes
        {
            public string Id { get; set; }
            public string Ssuta { get; set; }
            public string Parent { get; set; }
            public string Title { get; set; }
            public string Label { get; set; }
            public string Description { get; set; }

        }
    }
    #region TTP21ProductANDPrice

    /// <summary>
    /// Plain class outside TaxSetting, not marked for data-contract serialization, pairing a
    /// product id with price, quantity and product type id.
    /// </summary>
    public class TTP21ProductANDPrice
    {
        public int ProductId { get; set; }
        public decimal Price { get; set; }
        public int Quantity { get; set; }
        public int ProductTypeid { get; set; }
    }
    #endregion
}
