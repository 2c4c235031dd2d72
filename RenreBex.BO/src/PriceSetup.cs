/*
 * Holds three price-setup records built from a shared CDataRow: a value for a product or category,
 * a setup type, and a setting with a value, flags and a decimal range. Each row constructor reads
 * its own prefixed columns. It builds a nested Product, Category, ProductAttribute or
 * PriceSetupTypeSetting only when the row contains a key column for it, so one joined row can fill
 * a type together with its setting, product and category. Nested members that are not built stay
 * null. The array members are never filled by any constructor here, only through setters.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    public class PriceSetupByProductCategory
    {
        public const string PRICESETUPBYPROCATID = "pricesetupprocatid";
        public const string PRICESETUPPROCATVALUE = "pricesetupprocatvalue";
        public const string CREATEDBY = "pricesetupprocatcreatedby";
        public const string CREATEDON = "pricesetupprocatcreatedon";
        public const string MODIFIEDBY = "pricesetupprocatmodifiedby";
        public const string MODIFIEDON = "pricesetupprocatmodifiedon";

        public PriceSetupByProductCategory()
        { }
        /// <summary>
        /// Reads only the id and the value. The created and modified keys above are not read here.
        /// </summary>
        public PriceSetupByProductCategory(CDataRow cdRow)
        {
           
            ID = cdRow.IntValue(PRICESETUPBYPROCATID);

            Value = cdRow.StringValue(PRICESETUPPROCATVALUE);
            // Product and Category are each built from this same row when their key column exists.
            // A row can yield both, one, or neither.
            if (cdRow.Contains("productID"))
            {
                Product = new Product(cdRow);
            }
            if (cdRow.Contains("categoryId"))
            {
                Category = new Category(cdRow);
            }
            
        }
        

        [DataMemberAttribute]
        public int ID { get; set; }
        [DataMemberAttribute]
        public string Value { get; set; }
        [DataMemberAttribute]
        public Product Product { get; set; }
        /// <summary>
        /// Products and Categories are not filled by the constructor and stay null until set.
        /// </summary>
        [DataMemberAttribute]
        public Product[] Products { get; set; }
        [DataMemberAttribute]
        public Category Category { get; set; }
        [DataMemberAttribute]
        public Category[] Categories { get; set; }

    }
    public class PriceSetupType
    {
        public const string PRICESETUPID = "pricesetupid";
        public const string PRICESETUPNAME = "pricesetupname";
        public const string ISACTIVE = "pricesetupisactive";

        public PriceSetupType()
        { }
        /// <summary>
        /// Reads IsActive with StringValue, so the flag is kept as text here. PriceSetupTypeSetting
        /// reads its own active flag as a bool.
        /// </summary>
        public PriceSetupType(CDataRow cdRow)
        {
            ID = cdRow.IntValue(PRICESETUPID);
            Name = cdRow.StringValue(PRICESETUPNAME);
            IsActive = cdRow.StringValue(ISACTIVE);
            // "pricesettingid" is PriceSetupTypeSetting.PRICESETUPSETTINGID. A row joined with
            // setting columns therefore yields one nested setting, built from the same row.
            if (cdRow.Contains("pricesettingid"))
            {
                PriceSetupTypeSettings = new PriceSetupTypeSetting(cdRow);
            }
        }
        [DataMemberAttribute]
        public int ID { get; set; }
        [DataMemberAttribute]
        public string Name { get; set; }
        [DataMemberAttribute]
        public string IsActive { get; set; }
        [DataMemberAttribute]
        public PriceSetupTypeSetting PriceSetupTypeSettings { get; set; }
    }
    public class PriceSetupTypeSetting
    {
        public const string PRICESETUPSETTINGID = "pricesettingid";
        public const string PRICESETUPVALUE = "pricesettingvalue";
        public const string PRICESETUPISPERCENTAGE = "pricesettingispercentage";
        public const string PRICESETUPISMARKEDDOWN = "pricesettingmarkeddown";
        public const string PRICESETUPOLDVALUE = "pricesettingoldvalue";
        public const string CREATEDBY = "pricesettingcreatedby";
        public const string CREATEDON = "pricesettingcreatedon";
        public const string MODIFIEDBY = "pricesettingmodifiedby";
        public const string MODIFIEDON = "pricesettingmodifiedon";
        public const string PRICESETUPISGLOBAL = "pricesettingisglobal";
        public const string SETTINGID = "settingid";
        public const string CATEGORYLIST = "categorylist";
        public const string ISACTIVE = "pricesettingisactive";
        public const string PRODUCTID = "productid";
        public const string RESULTID = "resultId";
        public const string FROMRANGE = "pricesettingfromrange";
        public const string TORANGE = "pricesettingtorange";

        public PriceSetupTypeSetting()
        { }
        /// <summary>
        /// Reads the setting's own columns and builds nested objects from the same row, each one
        /// only when its key column is present.
        /// </summary>
        public PriceSetupTypeSetting(CDataRow cdRow)
        {
            ID = cdRow.IntValue(PRICESETUPSETTINGID);

            Value = cdRow.StringValue(PRICESETUPVALUE);
            // "pattributeId" is the same marker Options uses, so a row with attribute columns
            // fills both kinds of record the same way.
            if (cdRow.Contains("pattributeId"))
            {
                Attribute = new ProductAttribute(cdRow);
            }

                IsPercentage = cdRow.BoolValue(PRICESETUPISPERCENTAGE);
            IsMarkedDown = cdRow.BoolValue(PRICESETUPISMARKEDDOWN);
            // OldValue and Value are both kept as raw strings. No numeric conversion or comparison
            // happens in this class.
            OldValue = cdRow.StringValue(PRICESETUPOLDVALUE);
            ModifiedBy = cdRow.IntValue(MODIFIEDBY);

            // This check looks for "productID", while ProductId below reads "productid" as a
            // string. The two keys differ only in case.
            if (cdRow.Contains("productID"))
            {
                Product = new Product(cdRow);
            }
            if (cdRow.Contains("categoryId"))
            {
                Category = new Category(cdRow);
            }
            IsGlobal = cdRow.BoolValue(PRICESETUPISGLOBAL);
            SettingId = cdRow.IntValue(SETTINGID);
            categorylist = cdRow.StringValue(CATEGORYLIST);
            IsActive = cdRow.BoolValue(ISACTIVE);
            ProductId = cdRow.StringValue(PRODUCTID);
            ResultId = cdRow.IntValue(RESULTID);
            // FromRange and ToRange are read as decimals. Nothing here checks that FromRange is
            // below ToRange.
            FromRange = cdRow.DecimalValue(FROMRANGE);
            ToRange = cdRow.DecimalValue(TORANGE);

        }
        [DataMemberAttribute]
        public int ID { get; set; }
        [DataMemberAttribute]
        public string Value { get; set; }
        [DataMemberAttribute]
        public bool IsPercentage { get; set; }
        [DataMemberAttribute]
        public bool IsMarkedDown { get; set; }

        [DataMemberAttribute]
        public int ModifiedBy { get; set; }

        [DataMemberAttribute]
        public string OldValue { get; set; }

        [DataMemberAttribute]
        public ProductAttribute Attribute { get; set; }
        [DataMemberAttribute]
        public Product Product { get; set; }
        [DataMemberAttribute]
        public Product[] Products { get; set; }
        [DataMemberAttribute]
        public Category Category { get; set; }
        [DataMemberAttribute]
        public Category[] Categories { get; set; }

        [DataMemberAttribute]
        public bool IsGlobal { get; set; }

        [DataMemberAttribute]
        public int SettingId { get; set; }

        /// <summary>
        /// Read as one raw string from "categorylist". It is kept separate from the Category object
        /// and the Categories array.
        /// </summary>
        [DataMemberAttribute]
        public string categorylist { get; set; }

        [DataMemberAttribute]
        public bool IsActive { get; set; }

        [DataMemberAttribute]
        public string ProductId { get; set; }

        [DataMemberAttribute]
        public int ResultId { get; set; }

        [DataMemberAttribute]
        public decimal FromRange { get; set; }

        [DataMemberAttribute]
        public decimal ToRange { get; set; }

        /// <summary>
        /// ProductClasses and ClassType have no column key, so no constructor sets them and only
        /// callers fill them.
        /// </summary>
        [DataMemberAttribute]
        public ProductClass[] ProductClasses { get; set; }

        [DataMemberAttribute]
        public int ClassType { get; set; }
    }
}
