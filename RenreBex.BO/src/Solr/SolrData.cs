/*
 * Maps one product row onto a flat object, with each property tied to one column through a Map_
 * string constant. The row constructor reads the columns in a fixed sequence and picks a reader by
 * the property's type: IntValue for Id, ProductId, CategoryId, CatID_1 to CatID_5 and
 * Sort_product, DecimalValue for Price, BoolValue for IsAssembly, and StringValue for every other
 * property. Each assignment stands alone, so the order of reads carries no dependency, and the
 * object keeps no state beyond its own properties. The parameterless constructor leaves everything
 * at its default, so a caller can fill the properties by hand instead.
 */
using System;
using SolrNet.Attributes;
using RenreBex.Common;
using System.ServiceModel;


namespace RenreBex.BO.Solr
{
    /// <summary>
    /// Product record prepared for the search index. Each Map_ constant is both the row column name
    /// and the matching field name used here.
    /// </summary>
    public class SolrData
    {
        /// <summary>
        /// Each constant is a column name in the row passed to the constructor. Renaming one breaks
        /// that read.
        /// </summary>
        public const string Map_Id = "Id";
        /// <summary>
        /// Id and ProductId are read from two separate columns into non-nullable ints, so the
        /// object holds both numbers and nothing here requires them to be equal.
        /// </summary>
        public const string Map_ProductId = "ProductId";
        public const string Map_CategoryId = "CategoryId";
        public const string Map_CatalogItemNo = "CatalogItemNo";
        /// <summary>
        /// CategoryName sits alongside the numbered CatName_n levels, and the constructor reads it
        /// separately, so nothing links it to any one level.
        /// </summary>
        public const string Map_CategoryName = "CategoryName";
        public const string Map_Description = "Description";
        public const string Map_Long_description = "Long_description";
        /// <summary>
        /// The value is all lower case, matching the lower-case keywords property, so the constant
        /// and the property keep the same spelling.
        /// </summary>
        public const string Map_keywords = "keywords";
        public const string Map_Ref_no = "Ref_no";
        /// <summary>
        /// Product_link1 is declared apart from links 2 to 5 further down, and the constructor
        /// reads it early, in this same order.
        /// </summary>
        public const string Map_Product_link1 = "Product_link1";
        /// <summary>
        /// Category ids and names come in numbered levels 1 to 6, read as separate columns.
        /// </summary>
        public const string Map_CatID_1 = "CatID_1";
        public const string Map_CatID_2 = "CatID_2";
        public const string Map_CatID_3 = "CatID_3";
        public const string Map_CatID_4 = "CatID_4";
        public const string Map_CatID_5 = "CatID_5";
        public const string Map_CatName_1 = "CatName_1";
        public const string Map_CatName_2 = "CatName_2";
        public const string Map_CatName_3 = "CatName_3";
        public const string Map_CatName_4 = "CatName_4";
        public const string Map_CatName_5 = "CatName_5";
        /// <summary>
        /// The three meta columns differ in case: MetaKeywords_Product has a capital P while the
        /// other two end in a lower-case product. The constants copy that spelling as it stands, so
        /// changing the casing changes the column name that is looked up.
        /// </summary>
        public const string Map_MetaName_product = "MetaName_product";
        public const string Map_MetaDescription_product = "MetaDescription_product";
        public const string Map_MetaKeywords_Product = "MetaKeywords_Product";
        public const string Map_Sort_product = "Sort_product";
        public const string Map_Product_link2 = "Product_link2";
        public const string Map_Product_link3 = "Product_link3";
        public const string Map_Product_link4 = "Product_link4";
        public const string Map_Product_link5 = "Product_link5";
        public const string Map_Product_image = "Product_image";
        public const string Map_Shop_by_model = "Shop_by_model";
        public const string Map_Product_brand = "Product_brand";
        public const string Map_Shop_by_pool_type = "Shop_by_pool_type";
        public const string Map_Shop_by_filter_type = "Shop_by_filter_type";
        public const string Map_Refine_your_search = "Refine_your_search";
        public const string Map_Cord_type = "Cord_type";
        public const string Map_Heating_type = "Heating_type";
        public const string Map_See_only = "See_only";
        /// <summary>
        /// Price is the only column read as a decimal. Other columns such as Stock, Size or
        /// Horse_Power_HP are read as text.
        /// </summary>
        public const string Map_Price = "Price";
        public const string Map_Shop_by_cleaner_type = "Shop_by_cleaner_type";
        public const string Map_UOM = "UOM";
        public const string Map_Product_title = "Product_title";
        public const string Map_Product_details = "Product_details";
        public const string Map_Product_applications = "Product_applications";
        public const string Map_Suppliername = "Suppliername";
        public const string Map_Supplier_part_no = "Supplier_part_no";
        public const string Map_upc_code = "upc_code";
        /// <summary>
        /// Level 6 is read as a string, while levels 1 to 5 are read as integers.
        /// </summary>
        public const string Map_CatID_6 = "CatID_6";
        public const string Map_CatName_6 = "CatName_6";
        public const string Map_Shop_by_pump_type = "Shop_by_pump_type";
        public const string Map_Shop_by_HP = "Shop_by_HP";
        public const string Map_Choose_speed = "Choose_speed";
        /// <summary>
        /// Display_price is a second, text form of the price, and nothing in this class derives one
        /// from the other, so the two can disagree if the row does.
        /// </summary>
        public const string Map_Display_price = "Display_price";
        public const string Map_Type = "Type";
        public const string Map_Shape = "Shape";
        public const string Map_Size = "Size";
        public const string Map_Wall_Height = "Wall_Height";
        public const string Map_Pattern = "Pattern";
        public const string Map_Speed = "Speed";
        public const string Map_Horse_Power_HP = "Horse_Power_HP";
        public const string Map_Pump_Cord = "Pump_Cord";
        public const string Map_Discharge = "Discharge";
        public const string Map_Stock = "Stock";
        public const string Map_Sellable = "Sellable";
        public const string Map_Pool_Type = "Pool_Type";
        public const string Map_Cleaner_Type = "Cleaner_Type";
        public const string Map_Heater_Type = "Heater_Type";
        public const string Map_Input_Gas = "Input_Gas";
        public const string Map_Electronic_Millivolt = "Electronic_Millivolt";
        /// <summary>
        /// Url, CategoryData and RootCategory are all read as plain strings, and any structure
        /// inside CategoryData is left to whatever reads the property.
        /// </summary>
        public const string Map_Url = "Url";
        public const string Map_CategoryData = "CategoryData";
        public const string Map_RootCategory = "RootCategory";
        /// <summary>
        /// Search_Keywords and ProductWeight have column names but no property, and the constructor
        /// reads neither.
        /// </summary>
        public const string Map_Search_Keywords = "Search_Keywords";
        public const string Map_ProductWeight = "ProductWeight";
        /// <summary>
        /// The column is named "Isassembly" and feeds the IsAssembly property.
        /// </summary>
        public const string Map_Assembly = "Isassembly";
        /// <summary>
        /// Leaves every string and nullable property null and Id and ProductId at zero, and reads
        /// no row, so a caller using it sets whichever properties it needs.
        /// </summary>
        public SolrData()
        { }

        /// <summary>
        /// Fills every property from one product row, with no check for missing columns. The query
        /// must return each Map_ column.
        /// </summary>
        public SolrData(CDataRow cdrow)
        {
            // The assignments go through the virtual setters, so a subclass override of any
            // property runs here during base construction, before the subclass's own constructor
            // body has set its fields.
            Id = cdrow.IntValue(Map_Id);
            ProductId = cdrow.IntValue(Map_ProductId);
            // The property is int?, but the value comes from IntValue, so whatever IntValue
            // returns for an empty column is what is stored.
            CategoryId = cdrow.IntValue(Map_CategoryId);
            // From here the string columns are read with StringValue, and no default is applied
            // here, so an empty or null column yields whatever that method returns.
            CatalogItemNo = cdrow.StringValue(Map_CatalogItemNo);
            CategoryName = cdrow.StringValue(Map_CategoryName);
            Description = cdrow.StringValue(Map_Description);
            Long_description = cdrow.StringValue(Map_Long_description);
            keywords = cdrow.StringValue(Map_keywords);
            Ref_no = cdrow.StringValue(Map_Ref_no);
            Product_link1 = cdrow.StringValue(Map_Product_link1);
            // Same as CategoryId: nullable properties given the result of IntValue.
            CatID_1 = cdrow.IntValue(Map_CatID_1);
            CatID_2 = cdrow.IntValue(Map_CatID_2);
            CatID_3 = cdrow.IntValue(Map_CatID_3);
            CatID_4 = cdrow.IntValue(Map_CatID_4);
            CatID_5 = cdrow.IntValue(Map_CatID_5);
            // The names for levels 1 to 5 pair by number with CatID_1 to CatID_5. Level 6 is read
            // near the end, with its id as text.
            CatName_1 = cdrow.StringValue(Map_CatName_1);
            CatName_2 = cdrow.StringValue(Map_CatName_2);
            CatName_3 = cdrow.StringValue(Map_CatName_3);
            CatName_4 = cdrow.StringValue(Map_CatName_4);
            CatName_5 = cdrow.StringValue(Map_CatName_5);
            MetaName_product = cdrow.StringValue(Map_MetaName_product);
            MetaDescription_product = cdrow.StringValue(Map_MetaDescription_product);
            MetaKeywords_Product = cdrow.StringValue(Map_MetaKeywords_Product);
            // Sort_product is nullable but filled from IntValue like the category ids.
            Sort_product = cdrow.IntValue(Map_Sort_product);
            // Links 2 to 5 are read here, apart from Product_link1, which was read earlier with
            // the descriptive columns.
            Product_link2 = cdrow.StringValue(Map_Product_link2);
            Product_link3 = cdrow.StringValue(Map_Product_link3);
            Product_link4 = cdrow.StringValue(Map_Product_link4);
            Product_link5 = cdrow.StringValue(Map_Product_link5);
            Product_image = cdrow.StringValue(Map_Product_image);
            Shop_by_model = cdrow.StringValue(Map_Shop_by_model);
            Product_brand = cdrow.StringValue(Map_Product_brand);
            Shop_by_pool_type = cdrow.StringValue(Map_Shop_by_pool_type);
            Shop_by_filter_type = cdrow.StringValue(Map_Shop_by_filter_type);
            Refine_your_search = cdrow.StringValue(Map_Refine_your_search);
            Cord_type = cdrow.StringValue(Map_Cord_type);
            Heating_type = cdrow.StringValue(Map_Heating_type);
            See_only = cdrow.StringValue(Map_See_only);
            // Price is decimal?, but it is filled from DecimalValue. Display_price is kept
            // separately as a string.
            Price = cdrow.DecimalValue(Map_Price);
            Shop_by_cleaner_type = cdrow.StringValue(Map_Shop_by_cleaner_type);
            UOM = cdrow.StringValue(Map_UOM);
            Product_title = cdrow.StringValue(Map_Product_title);
            Product_details = cdrow.StringValue(Map_Product_details);
            Product_applications = cdrow.StringValue(Map_Product_applications);
            Suppliername = cdrow.StringValue(Map_Suppliername);
            Supplier_part_no = cdrow.StringValue(Map_Supplier_part_no);
            upc_code = cdrow.StringValue(Map_upc_code);
            // Read with StringValue, unlike CatID_1 to CatID_5.
            CatID_6 = cdrow.StringValue(Map_CatID_6);
            CatName_6 = cdrow.StringValue(Map_CatName_6);
            // Every column from here to RootCategory is read as text, including Size, Speed and
            // Horse_Power_HP, so any numeric use of them needs parsing by the caller.
            Shop_by_pump_type = cdrow.StringValue(Map_Shop_by_pump_type);
            Shop_by_HP = cdrow.StringValue(Map_Shop_by_HP);
            Choose_speed = cdrow.StringValue(Map_Choose_speed);
            // Display_price is read on its own and is not formatted from Price, so the two stay
            // exactly as the row supplies them.
            Display_price = cdrow.StringValue(Map_Display_price);
            Type = cdrow.StringValue(Map_Type);
            Shape = cdrow.StringValue(Map_Shape);
            Size = cdrow.StringValue(Map_Size);
            Wall_Height = cdrow.StringValue(Map_Wall_Height);
            Pattern = cdrow.StringValue(Map_Pattern);
            Speed = cdrow.StringValue(Map_Speed);
            Horse_Power_HP = cdrow.StringValue(Map_Horse_Power_HP);
            Pump_Cord = cdrow.StringValue(Map_Pump_Cord);
            Discharge = cdrow.StringValue(Map_Discharge);
            // Stock and Sellable are held as strings, not numbers or flags.
            Stock = cdrow.StringValue(Map_Stock);
            Sellable = cdrow.StringValue(Map_Sellable);
            Pool_Type = cdrow.StringValue(Map_Pool_Type);
            Cleaner_Type = cdrow.StringValue(Map_Cleaner_Type);
            Heater_Type = cdrow.StringValue(Map_Heater_Type);
            Input_Gas = cdrow.StringValue(Map_Input_Gas);
            Electronic_Millivolt = cdrow.StringValue(Map_Electronic_Millivolt);
            // Url is read as given, and nothing here builds it from Product_link1 to Product_link5
            // or checks its form.
            Url = cdrow.StringValue(Map_Url);
            CategoryData = cdrow.StringValue(Map_CategoryData);
            RootCategory = cdrow.StringValue(Map_RootCategory);
            // This is the only boolean field. It is nullable on the property but filled from
            // BoolValue.
            IsAssembly = cdrow.BoolValue(Map_Assembly);
        }
        /// <summary>
        /// The properties are virtual, so a subclass can override any of them.
        /// </summary>
        public virtual int Id
        {
            get;
            set;
        }

        /// <summary>
        /// Non-nullable like Id, so it always holds a number, which is zero when the parameterless
        /// constructor is used and the property is never set.
        /// </summary>
        public virtual int ProductId
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable in the object even though the constructor always assigns an int.
        /// </summary>
        public virtual int? CategoryId
        {
            get;
            set;
        }

        /// <summary>
        /// Held as a string rather than a number, so its form is whatever StringValue returns for
        /// the column.
        /// </summary>
        public virtual string CatalogItemNo
        {
            get;
            set;
        }

        public virtual string CategoryName
        {
            get;
            set;
        }
        public virtual string Description
        {
            get;
            set;
        }

        public virtual string Long_description
        {
            get;
            set;
        }

        /// <summary>
        /// Lower-case name, spelled the same as its Map_keywords value.
        /// </summary>
        public virtual string keywords
        {
            get;
            set;
        }

        public virtual string Ref_no
        {
            get;
            set;
        }

        public virtual string Product_link1
        {
            get;
            set;
        }

        /// <summary>
        /// Levels 1 to 5 share this nullable int shape, and a caller reading them should handle
        /// null, since the parameterless constructor leaves them unset.
        /// </summary>
        public virtual int? CatID_1
        {
            get;
            set;
        }

        public virtual int? CatID_2
        {
            get;
            set;
        }

        public virtual int? CatID_3
        {
            get;
            set;
        }

        public virtual int? CatID_4
        {
            get;
            set;
        }

        public virtual int? CatID_5
        {
            get;
            set;
        }

        public virtual string CatName_1
        {
            get;
            set;
        }

        public virtual string CatName_2
        {
            get;
            set;
        }

        public virtual string CatName_3
        {
            get;
            set;
        }

        public virtual string CatName_4
        {
            get;
            set;
        }

        public virtual string CatName_5
        {
            get;
            set;
        }

        public virtual string MetaName_product
        {
            get;
            set;
        }

        public virtual string MetaDescription_product
        {
            get;
            set;
        }

        public virtual string MetaKeywords_Product
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable and left null by the parameterless constructor, while the row constructor sets
        /// it from IntValue.
        /// </summary>
        public virtual int? Sort_product
        {
            get;
            set;
        }

        public virtual string Product_link2
        {
            get;
            set;
        }

        public virtual string Product_link3
        {
            get;
            set;
        }

        public virtual string Product_link4
        {
            get;
            set;
        }

        public virtual string Product_link5
        {
            get;
            set;
        }

        public virtual string Product_image
        {
            get;
            set;
        }

        public virtual string Shop_by_model
        {
            get;
            set;
        }

        public virtual string Product_brand
        {
            get;
            set;
        }
        public virtual string Shop_by_pool_type
        {
            get;
            set;
        }
        public virtual string Shop_by_filter_type
        {
            get;
            set;
        }
        public virtual string Refine_your_search
        {
            get;
            set;
        }
        public virtual string Cord_type
        {
            get;
            set;
        }
        public virtual string Heating_type
        {
            get;
            set;
        }
        public virtual string See_only
        {
            get;
            set;
        }
        /// <summary>
        /// Nullable decimal. Display_price holds the text form separately.
        /// </summary>
        public virtual decimal? Price
        {
            get;
            set;
        }
        public virtual string Shop_by_cleaner_type
        {
            get;
            set;
        }
        public virtual string UOM
        {
            get;
            set;
        }
        public virtual string Product_title
        {
            get;
            set;
        }
        public virtual string Product_details
        {
            get;
            set;
        }
        public virtual string Product_applications
        {
            get;
            set;
        }
        public virtual string Suppliername
        {
            get;
            set;
        }
        public virtual string Supplier_part_no
        {
            get;
            set;
        }
        /// <summary>
        /// Lower-case like keywords, matching its Map_upc_code value.
        /// </summary>
        public virtual string upc_code
        {
            get;
            set;
        }
        /// <summary>
        /// Declared as a string, unlike the int? category ids at levels 1 to 5.
        /// </summary>
        public virtual string CatID_6
        {
            get;
            set;
        }
        /// <summary>
        /// The name for level 6 is a string like the other CatName levels, and only its paired id
        /// differs in type.
        /// </summary>
        public virtual string CatName_6
        {
            get;
            set;
        }
        public virtual string Shop_by_pump_type
        {
            get;
            set;
        }
        public virtual string Shop_by_HP
        {
            get;
            set;
        }
        public virtual string Choose_speed
        {
            get;
            set;
        }
        /// <summary>
        /// Text form of the price, set independently of the decimal Price property.
        /// </summary>
        public virtual string Display_price
        {
            get;
            set;
        }
        public virtual string Type
        {
            get;
            set;
        }
        public virtual string Shape
        {
            get;
            set;
        }
        public virtual string Size
        {
            get;
            set;
        }
        public virtual string Wall_Height
        {
            get;
            set;
        }
        public virtual string Pattern
        {
            get;
            set;
        }
        public virtual string Speed
        {
            get;
            set;
        }
        public virtual string Horse_Power_HP
        {
            get;
            set;
        }
        public virtual string Pump_Cord
        {
            get;
            set;
        }
        public virtual string Discharge
        {
            get;
            set;
        }
        /// <summary>
        /// Stored as text, so a stock count must be parsed before any arithmetic or numeric
        /// comparison.
        /// </summary>
        public virtual string Stock
        {
            get;
            set;
        }
        /// <summary>
        /// Also text rather than a bool, so any yes or no meaning is left to the caller's own
        /// reading of the string.
        /// </summary>
        public virtual string Sellable
        {
            get;
            set;
        }
        public virtual string Pool_Type
        {
            get;
            set;
        }
        public virtual string Cleaner_Type
        {
            get;
            set;
        }
        public virtual string Heater_Type
        {
            get;
            set;
        }
        public virtual string Input_Gas
        {
            get;
            set;
        }
        public virtual string Electronic_Millivolt
        {
            get;
            set;
        }

        public virtual string Url
        {
            get;
            set;
        }

        /// <summary>
        /// Filled as one string from the CategoryData column, and it does not combine the separate
        /// CatID_n and CatName_n levels.
        /// </summary>
        public virtual string CategoryData
        {
            get;
            set;
        }

        /// <summary>
        /// Read from its own column, independent of CatID_1 and CatName_1.
        /// </summary>
        public virtual string RootCategory
        {
            get;
            set;
        }

        /// <summary>
        /// Unlike the other properties, this one is not virtual.
        /// </summary>
        public bool? IsAssembly { get; set; }

    }
}
