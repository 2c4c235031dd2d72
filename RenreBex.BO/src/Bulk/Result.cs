/*
 * Turns one joined data row into a single flat record covering a catalog, its hierarchy, a
 * category with one attribute value, a product with one attribute value, the product's group,
 * discount group, class, family and type, a supplier, a location and an attribute. The row
 * constructor reads each property through a typed CDataRow accessor, keyed by the constants in the
 * matching region. Only the supplier part number is derived rather than copied. The CreatedByName
 * strings, both attribute names, ModifiedUserGroup, ProductAttributes and the created-by/on
 * properties from the product group region onward get no value from the row and keep their
 * defaults unless set later.
 */
namespace RenreBex.BO.Bulk
{
    using System;
    using System.Runtime.Serialization;

    /// <summary>
    /// Each [DataMember] has no explicit Name, so its serialized member name is the property name;
    /// renaming a property changes the serialized shape.
    /// </summary>
    [DataContract]
    public class Result
    {
        /// <summary>
        /// Leaves every property at its default: zero for int IDs, null for strings, nullable ints,
        /// dates and the array, and false for the multi-line flag.
        /// </summary>
        public Result()
        {
        }

        /// <summary>
        /// Each assignment copies one column, picked by a constant from the matching region,
        /// through the accessor for its type. IntValue is used for IDs and creators, StringValue
        /// for names, codes and values, DateTimeValue for created-on stamps, and BoolValue for the
        /// multi-line flag. Changing a constant's text changes which column feeds that property.
        /// </summary>
        public Result(CDataRow cdRow)
        {
            CatalogID = cdRow.IntValue(CA_ID);
            CatalogName = cdRow.StringValue(CA_NAME);
            CatalogCreatedBy = cdRow.IntValue(CA_CREATEDBY);
            CatalogCreatedOn = cdRow.DateTimeValue(CA_CREATEDON);
            HierarchyID = cdRow.IntValue(H_ID);
            HierarchyName = cdRow.StringValue(H_NAME);
            HierarchyCreatedBy = cdRow.IntValue(H_CREATEDBY);
            HierarchyCreatedOn = cdRow.DateTimeValue(H_CREATEDON);
            CategoryID = cdRow.IntValue(C_ID);
            CategoryName = cdRow.StringValue(C_NAME);
            CategoryCreatedBy = cdRow.IntValue(C_CREATEDBY);
            CategoryCreatedOn = cdRow.DateTimeValue(C_CREATEDON);
            CategoryAttributeID = cdRow.IntValue(CAV_ATTRIBUTEID);
            CategoryAttributeType = cdRow.StringValue(CAV_DATATYPE);
            CategoryAttributeStringValue = cdRow.StringValue(CAV_STRING_VALUE);
            // The numeric attribute value is read with StringValue and stays text, exactly like
            // the string value, so no number conversion happens in this class.
            CategoryAttributeNumericValue = cdRow.StringValue(CAV_NUMERIC_VALUE);
            CategoryAttributeIsMultiLine = cdRow.BoolValue(CAV_ISMULTILINE);
            CategoryAttributeCreatedBy = cdRow.IntValue(CAV_CREATEDBY);
            CategoryAttributeCreatedOn = cdRow.DateTimeValue(CAV_CREATEDON);
            ProductID = cdRow.IntValue(P_ID);
            ProductCatalogItemNo = cdRow.StringValue(P_CATALOGITEMNO);
            ProductCreatedBy = cdRow.IntValue(P_CREATEDBY);
            ProductCreatedOn = cdRow.DateTimeValue(P_CREATEDON);
            ProductAttributeID = cdRow.IntValue(PAV_ATTRIBUTEID);
            ProductAttributeType = cdRow.StringValue(PAV_DATATYPE);
            ProductAttributeStringValue = cdRow.StringValue(PAV_STRING_VALUE);
            // As with the category attribute, the numeric product attribute value is kept as text.
            ProductAttributeNumericValue = cdRow.StringValue(PAV_NUMERIC_VALUE);
            ProductAttributeCreatedBy = cdRow.IntValue(PAV_CREATEDBY);
            ProductAttributeCreatedOn = cdRow.DateTimeValue(PAV_CREATEDON);
            ProductGroupID = cdRow.IntValue(PG_ID);
            ProductGroupName = cdRow.StringValue(PG_NAME);
            ProductDiscountGroupID = cdRow.IntValue(PDG_ID);
            ProductDiscountGroupName = cdRow.StringValue(PDG_NAME);
            ProductClassID = cdRow.IntValue(PCL_ID);
            ProductClassName = cdRow.StringValue(PCL_NAME);
            ProductFamilyID = cdRow.IntValue(FMLY_ID);
            ProductFamilyName = cdRow.StringValue(FMLY_NAME);
            ProductTypeID = cdRow.IntValue(PTYP_ID);
            ProductTypeName = cdRow.StringValue(PTYP_NAME);
            SupplierID = cdRow.IntValue(SUPP_ID);
            SupplierName = cdRow.StringValue(SUPP_NAME);
            LocationID = cdRow.IntValue(LOC_ID);
            LocationName = cdRow.StringValue(LOC_NAME);
            // All three part-number candidates are read first so that the fallback below can test
            // them in order.
            var psupp = cdRow.StringValue(PSUPP_PARTNO);
            var ploc = cdRow.StringValue(PLOC_PARTNO);
            var psupppart = cdRow.StringValue(PSUPPPARTNO_PARTNO);
            // The first non-empty value wins, in the order sup_003, loc_003, psupppartno_001. Null
            // and empty both count as missing, and if all three are missing the result is null,
            // never an empty string. Example: sup_003 "", loc_003 "A-17", psupppartno_001 "X9"
            // gives "A-17".
            SupplierPartNo = !string.IsNullOrEmpty(psupp)
                            ? psupp
                            : (!string.IsNullOrEmpty(ploc) ? ploc : (!string.IsNullOrEmpty(psupppart) ? psupppart : null));
            AttributeID = cdRow.IntValue(ATTR_ID);
            AttributeName = cdRow.StringValue(ATTR_NAME);
            AttributeDisplayName = cdRow.StringValue(ATTR_DISPLAYNAME);
            AttributeTypeID = cdRow.IntValue(ATTR_TYPEID);
        }

        /// <summary>
        /// Has no column key, so the row constructor leaves it at 0.
        /// </summary>
        [DataMember]
        public int ModifiedUserGroup { get; set; }

        #region Catalog
        /// <summary>
        /// Column keys for the catalog region; the row constructor looks columns up by these exact
        /// strings.
        /// </summary>
        const string CA_ID = "ca_001";
        const string CA_NAME = "ca_002";
        const string CA_CREATEDBY = "ca_003";
        const string CA_CREATEDON = "ca_004";

        [DataMember]
        public int CatalogID { get; set; }

        [DataMember]
        public string CatalogName { get; set; }

        [DataMember]
        public int? CatalogCreatedBy { get; set; }

        /// <summary>
        /// This and every other CreatedByName property has no column key; only the numeric creator
        /// ID comes from the row, and the name stays null after the row constructor.
        /// </summary>
        [DataMember]
        public string CatalogCreatedByName { get; set; }

        [DataMember]
        public DateTime? CatalogCreatedOn { get; set; }
        #endregion

        #region Hierarchy
        const string H_ID = "h_001";
        const string H_NAME = "h_002";
        const string H_CREATEDBY = "h_003";
        const string H_CREATEDON = "h_004";

        [DataMember]
        public int HierarchyID { get; set; }

        [DataMember]
        public string HierarchyName { get; set; }

        [DataMember]
        public int? HierarchyCreatedBy { get; set; }

        [DataMember]
        public string HierarchyCreatedByName { get; set; }

        [DataMember]
        public DateTime? HierarchyCreatedOn { get; set; }

        #endregion

        #region Category
        const string C_ID = "c_001";
        const string C_NAME = "c_002";
        const string C_CREATEDBY = "c_003";
        const string C_CREATEDON = "c_004";
        /// <summary>
        /// The cav_ keys address the category attribute value columns, which arrive in the same row
        /// as the category itself. cav_004 supplies the data type and cav_005 the multi-line flag.
        /// </summary>
        const string CAV_ATTRIBUTEID = "cav_001";
        const string CAV_STRING_VALUE = "cav_002";
        const string CAV_NUMERIC_VALUE = "cav_003";
        const string CAV_DATATYPE = "cav_004";
        const string CAV_ISMULTILINE = "cav_005";
        const string CAV_CREATEDBY = "cav_006";
        const string CAV_CREATEDON = "cav_007";

        [DataMember]
        public int CategoryID { get; set; }

        [DataMember]
        public string CategoryName { get; set; }

        [DataMember]
        public int? CategoryCreatedBy { get; set; }

        [DataMember]
        public string CategoryCreatedByName { get; set; }

        [DataMember]
        public DateTime? CategoryCreatedOn { get; set; }

        [DataMember]
        public int CategoryAttributeID { get; set; }

        /// <summary>
        /// The attribute ID, type and values are read from the row, but the attribute name is not,
        /// so it stays null after the row constructor.
        /// </summary>
        [DataMember]
        public string CategoryAttributeName { get; set; }

        [DataMember]
        public string CategoryAttributeType { get; set; }

        [DataMember]
        public string CategoryAttributeStringValue { get; set; }

        [DataMember]
        public string CategoryAttributeNumericValue { get; set; }

        /// <summary>
        /// This is the only boolean in the record, read with BoolValue from cav_005.
        /// </summary>
        [DataMember]
        public bool CategoryAttributeIsMultiLine { get; set; }

        [DataMember]
        public int? CategoryAttributeCreatedBy { get; set; }

        [DataMember]
        public string CategoryAttributeCreatedByName { get; set; }

        [DataMember]
        public DateTime? CategoryAttributeCreatedOn { get; set; }

        #endregion

        #region Product
        const string P_ID = "p_001";
        const string P_CATALOGITEMNO = "p_002";
        const string P_CREATEDBY = "p_003";
        const string P_CREATEDON = "p_004";
        /// <summary>
        /// The pav_ keys mirror the cav_ set with the same suffix meanings, applied to the
        /// product's attribute value instead of the category's.
        /// </summary>
        const string PAV_ATTRIBUTEID = "pav_001";
        const string PAV_STRING_VALUE = "pav_002";
        const string PAV_NUMERIC_VALUE = "pav_003";
        const string PAV_DATATYPE = "pav_004";
        const string PAV_ISMULTILINE = "pav_005";
        const string PAV_CREATEDBY = "pav_006";
        const string PAV_CREATEDON = "pav_007";

        [DataMember]
        public int ProductID { get; set; }

        [DataMember]
        public string ProductCatalogItemNo { get; set; }

        [DataMember]
        public int? ProductCreatedBy { get; set; }

        [DataMember]
        public string ProductCreatedByName { get; set; }

        [DataMember]
        public DateTime? ProductCreatedOn { get; set; }

        [DataMember]
        public int ProductAttributeID { get; set; }

        [DataMember]
        public string ProductAttributeName { get; set; }

        [DataMember]
        public string ProductAttributeType { get; set; }

        [DataMember]
        public string ProductAttributeStringValue { get; set; }

        [DataMember]
        public string ProductAttributeNumericValue { get; set; }

        [DataMember]
        public int? ProductAttributeCreatedBy { get; set; }

        [DataMember]
        public string ProductAttributeCreatedByName { get; set; }

        [DataMember]
        public DateTime? ProductAttributeCreatedOn { get; set; }

        /// <summary>
        /// The row constructor does not touch this array; a single row fills only the flat
        /// ProductAttribute* properties above, so this stays null.
        /// </summary>
        [DataMember]
        public ProductAttribute[] ProductAttributes { get; set; }
        #endregion

        #region Product Group
        const string PG_ID = "pg_001";
        const string PG_NAME = "pg_002";

        [DataMember]
        public int ProductGroupID { get; set; }

        [DataMember]
        public string ProductGroupName { get; set; }
        /// <summary>
        /// Here and in every region down to Location, the created-by and created-on properties have
        /// no column keys and stay null after the row constructor.
        /// </summary>
        [DataMember]
        public int? ProductGroupCreatedBy { get; set; }

        [DataMember]
        public DateTime? ProductGroupCreatedOn { get; set; }



        #endregion

        #region Product Discount Group
        const string PDG_ID = "pdg_001";
        const string PDG_NAME = "pdg_002";

        [DataMember]
        public int ProductDiscountGroupID { get; set; }

        [DataMember]
        public string ProductDiscountGroupName { get; set; }
        [DataMember]
        public int? ProductDiscountGroupCreatedBy { get; set; }

        [DataMember]
        public DateTime? ProductDiscountGroupCreatedOn { get; set; }

        #endregion

        #region Product Class
        const string PCL_ID = "pcl_001";
        const string PCL_NAME = "pcl_002";

        [DataMember]
        public int ProductClassID { get; set; }

        [DataMember]
        public string ProductClassName { get; set; }
        [DataMember]
        public int? ProductClassCreatedBy { get; set; }

        [DataMember]
        public DateTime? ProductClassCreatedOn { get; set; }

        #endregion

        #region Product Family
        const string FMLY_ID = "fmly_001";
        const string FMLY_NAME = "fmly_002";

        [DataMember]
        public int ProductFamilyID { get; set; }

        [DataMember]
        public string ProductFamilyName { get; set; }
        [DataMember]
        public int? ProductFamilyCreatedBy { get; set; }

        [DataMember]
        public DateTime? ProductFamilyCreatedOn { get; set; }
        #endregion

        #region Product Type
        const string PTYP_ID = "ptyp_001";
        const string PTYP_NAME = "ptyp_002";

        [DataMember]
        public int ProductTypeID { get; set; }

        [DataMember]
        public string ProductTypeName { get; set; }
        [DataMember]
        public int? ProductTypeCreatedBy { get; set; }

        [DataMember]
        public DateTime? ProductTypeCreatedOn { get; set; }
        #endregion

        #region Supplier

        /// <summary>
        /// sup_003 is the first part-number source the constructor tries; the supplier itself
        /// contributes only its ID and name.
        /// </summary>
        const string SUPP_ID = "sup_001";
        const string SUPP_NAME = "sup_002";
        const string PSUPP_PARTNO = "sup_003";
        [DataMember]
        public int SupplierID { get; set; }

        [DataMember]
        public string SupplierName { get; set; }

        [DataMember]
        public string SupplierPartNo { get; set; }
        [DataMember]
        public int? SupplierCreatedBy { get; set; }

        [DataMember]
        public DateTime? SupplierCreatedOn { get; set; }

        #endregion

        #region Location

        const string LOC_ID = "loc_001";
        const string LOC_NAME = "loc_002";
        /// <summary>
        /// loc_003 is the second part-number source, used only when sup_003 is null or empty.
        /// </summary>
        const string PLOC_PARTNO = "loc_003";
        [DataMember]
        public int LocationID { get; set; }

        [DataMember]
        public string LocationName { get; set; }
        [DataMember]
        public int? LocationCreatedBy { get; set; }

        [DataMember]
        public DateTime? LocationCreatedOn { get; set; }
        #endregion

        #region Attribute
        /// <summary>
        /// The third part-number source sits with the attribute keys. It is always read, but its
        /// value is used only when both sup_003 and loc_003 are null or empty.
        /// </summary>
        const string  PSUPPPARTNO_PARTNO = "psupppartno_001";
        const string  ATTR_ID ="attr_001";
        const string  ATTR_NAME="attr_002";
        const string  ATTR_DISPLAYNAME="attr_003";
        const string  ATTR_TYPEID = "attr_004";

        [DataMember]
        public int AttributeID { get; set; }

        [DataMember]
        public string AttributeName { get; set; }

        [DataMember]
        public string AttributeDisplayName { get; set; }

        /// <summary>
        /// Unlike the string data types of the category and product attribute values, the attribute
        /// type is an int, read with IntValue from attr_004.
        /// </summary>
        [DataMember]
        public int AttributeTypeID { get; set; }

        #endregion
    }
}
