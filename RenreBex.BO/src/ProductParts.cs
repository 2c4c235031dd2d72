/*
 * Flattens one product-part row into a data-contract object: category, hierarchy, attribute, part
 * number, customer, product, email, name and attribute value columns. The row constructor reads
 * all fifteen constants into the matching properties, using the CDataRow getter for each type.
 * Nothing is derived or checked here, so the object's content follows whatever fills the row.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class ProductParts
    {
        public const string CATEGORYID = "CategoryID";        
        public const string CATEGORYNAME = "CategoryName";
        public const string HIERARCHYID = "HierarchyID";
        public const string HIERARCHYNAME = "HierarchyName";
        public const string ATTRIBUTEID = "AttributeId";
        public const string PARTNO = "PartNO";
        public const string MODIFIEDUSERGROUP = "ModifiedUserGroup";
        public const string CUSTOMERID = "CustomerID";
        public const string PRODUCTID = "ProductID";
        public const string ID = "ID";
        public const string EMAIL = "Email";
        public const string NAME = "Name";
        /// <summary>
        /// The attribute value arrives in two columns, pstringValue as text and pnumericValue as a
        /// number; both are copied, so the object holds each form side by side.
        /// </summary>
        public const string STRING_VALUE = "pstringValue";
        public const string NUMERIC_VALUE = "pnumericValue";
        public const string ATTRIBUTENAME = "AttrName";

        public ProductParts() { }

        public ProductParts(CDataRow cDataRow)
        {
            this.CategoryID = cDataRow.IntValue(CATEGORYID);
            this.CategoryName = cDataRow.StringValue(CATEGORYNAME);
            this.HierarchyID = cDataRow.IntValue(HIERARCHYID);
            this.HierarchyName = cDataRow.StringValue(HIERARCHYNAME);
            this.AttributeID = cDataRow.IntValue(ATTRIBUTEID);
            this.PartNO = cDataRow.StringValue(PARTNO);
            this.ModifiedUserGroup = cDataRow.IntValue(MODIFIEDUSERGROUP);
            this.CustomerID = cDataRow.IntValue(CUSTOMERID);
            this.ProductID = cDataRow.IntValue(PRODUCTID);
            // Id comes from the plain ID column, kept apart from CategoryID, ProductID and
            // CustomerID.
            this.Id = cDataRow.IntValue(ID);
            this.Email = cDataRow.StringValue(EMAIL);
            this.Name = cDataRow.StringValue(NAME);
            this.string_Value = cDataRow.StringValue(STRING_VALUE);
            // pnumericValue is read with IntValue into an int, so this property holds whole
            // numbers only.
            this.Numeric_Value = cDataRow.IntValue(NUMERIC_VALUE);
            this.AttributeName = cDataRow.StringValue(ATTRIBUTENAME);
        }

        [DataMember]
        public int CategoryID { get; set; }
        [DataMember]
        public string CategoryName { get; set; }
        [DataMember]
        public int HierarchyID { get; set; }
        [DataMember]
        public string HierarchyName { get; set; }
        [DataMember]
        public int AttributeID { get; set; }
        [DataMember]
        public string PartNO { get; set; }
        [DataMember]
        public int ModifiedUserGroup { get; set; }
        [DataMember]
        public int CustomerID { get; set; }
        [DataMember]
        public int ProductID { get; set; }
        [DataMember]
        public int Id { get; set; }
        [DataMember]
        public string Email { get; set; }
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// string_Value and Numeric_Value keep their unusual casing, and since DataMember sets no
        /// Name, the serialized member names follow the property names.
        /// </summary>
        [DataMember]
        public string string_Value { get; set; }
        [DataMember]
        public int Numeric_Value { get; set; }
        [DataMember]
        public string AttributeName { get; set; }
    }
}
