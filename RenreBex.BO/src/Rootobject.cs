/*
 * Defines the data shapes for a response payload, its nested grouping and highlight parts, and
 * country rows. RootObject, Response and Country each have a constructor that copies named columns
 * out of a CDataRow. The nested Grouped, Productbrand, Group, Doclist, DocNew and Collection
 * classes have no such constructor and get their values only through property setters.
 * CustomException wraps a message string in a serializable object.
 */
namespace RenreBex.BO
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    public class RootObject
    {
        public RootObject()
        {
        }
        /// <summary>
        /// Only Method, ResponseCode and ResponseText come from the row. The arrays, nested
        /// objects, item and price strings and Highlighting stay null until set.
        /// </summary>
        public RootObject(CDataRow cdrow)
        {
            Method = cdrow.StringValue(METHOD);
            ResponseCode = cdrow.IntValue(RESPONSECODE);
            ResponseText = cdrow.StringValue(RESPONSETEXT);
        }


        private const string METHOD = "method";
        private const string RESPONSECODE = "responseCode";
        private const string RESPONSETEXT = "responseText";
        public string Method { get; set; }

        public int ResponseCode { get; set; }
        public string ResponseText { get; set; }
        /// <summary>
        /// Response is an array and response a single instance of the same type. Because the names
        /// differ only in case, code must pick the one that matches the shape it expects.
        /// </summary>
        public Response[] Response { get; set; }
        public ResponseHeader responseHeader { get; set; }
        public Response response { get; set; }

        public string item_code { get; set; }
        /// <summary>
        /// The unit and line prices are strings, so no numeric parsing or formatting happens here.
        /// </summary>
        public string unit_price { get; set; }
        public string line_price { get; set; }


        /// <summary>
        /// Each int key maps to a Collection of string lists.
        /// </summary>
        public Dictionary<int, Collection> Highlighting { get; set; }

        /// <summary>
        /// This is the entry point to the grouping chain. Grouped.productbrand holds a match count
        /// and a list of Group; each Group pairs a groupValue with a Doclist; each Doclist holds
        /// numFound, start and DocNew entries carrying a productbrand string.
        /// </summary>
        public Grouped grouped { get; set; }
    }

    public class Grouped
    {
        public Productbrand productbrand { get; set; }
    }

    public class Productbrand
    {
        public int matches { get; set; }
        public List<Group> groups { get; set; }
    }

    public class Group
    {
        public string groupValue { get; set; }
        public Doclist doclist { get; set; }
    }

    public class Doclist
    {
        public int numFound { get; set; }
        public int start { get; set; }
        public List<DocNew> docs { get; set; }
    }

    public class DocNew
    {
        public string productbrand { get; set; }
    }

    /// <summary>
    /// Each list holds the strings for one named field, and a list that is never set stays null
    /// rather than empty.
    /// </summary>
    public class Collection
    {
        public List<string> producttitle { get; set; }
        public List<string> productbrand { get; set; }
        public List<string> productname { get; set; }
        public List<string> collector { get; set; }
    }

    [DataContract]
    public class Response
    {
        private const string INVMASTID = "invmastid";
        private const string ITEMCODE = "itemCode";
        private const string ALTERNATIVECODE = "alternativeCode";
        private const string ITEMDESC1 = "itemDesc1";
        private const string ITEMDESC2 = "itemDesc2";
        private const string UOM = "uom";
        private const string UOMLIST = "uomList";
        private const string UOMUNITSIZE = "uomUnitSize";
        private const string PACKAGESIZE = "packageSize";
        private const string UNITSIZE = "unitSize";
        private const string STOCK = "stock";
        private const string PRICE = "price";
        private const string LINKFILENAME = "linkFileName";
        private const string REFERENCENUMBER = "referenceNumber";
        private const string NOOFUOM = "noofuom";
        private const string QUANTITY = "quantity";
        public Response()
        {
        }
        /// <summary>
        /// Copies 16 columns. inv_mast_uid, no_of_uom and quantity use IntValue and the other 13
        /// use StringValue, so sizes, stock and price stay text. numFound, start and docs are not
        /// read here and stay 0, 0 and null.
        /// </summary>
        public Response(CDataRow cdrow)
        {

            inv_mast_uid = cdrow.IntValue(INVMASTID);
            item_code = cdrow.StringValue(ITEMCODE);
            alternate_code = cdrow.StringValue(ALTERNATIVECODE);
            item_desc1 = cdrow.StringValue(ITEMDESC1);
            item_desc2 = cdrow.StringValue(ITEMDESC2);
            uom = cdrow.StringValue(Response.UOM);
            uom_list = cdrow.StringValue(UOMLIST);
            uom_unit_size = cdrow.StringValue(UOMUNITSIZE);
            package_size = cdrow.StringValue(PACKAGESIZE);
            unit_size = cdrow.StringValue(UNITSIZE);
            stock = cdrow.StringValue(STOCK);
            price = cdrow.StringValue(PRICE);
            link_filename = cdrow.StringValue(LINKFILENAME);
            reference_no = cdrow.StringValue(REFERENCENUMBER);
            no_of_uom = cdrow.IntValue(NOOFUOM);
            quantity = cdrow.IntValue(QUANTITY);
        }

        [DataMember]
        public int inv_mast_uid { get; set; }

        [DataMember]
        public string item_code { get; set; }

        [DataMember]
        public string alternate_code { get; set; }

        [DataMember]
        public string item_desc1 { get; set; }

        [DataMember]
        public string item_desc2 { get; set; }

        [DataMember]
        public string uom { get; set; }

        [DataMember]
        public string uom_list { get; set; }

        [DataMember]
        public string uom_unit_size { get; set; }

        [DataMember]
        public string package_size { get; set; }

        [DataMember]
        public string unit_size { get; set; }

        [DataMember]
        public string stock { get; set; }

        [DataMember]
        public string price { get; set; }

        [DataMember]
        public string link_filename { get; set; }

        [DataMember]
        public string reference_no { get; set; }

        [DataMember]
        public int no_of_uom { get; set; }

        [DataMember]
        public int quantity { get; set; }

        /// <summary>
        /// These three share names with Doclist's members, but nothing in this class sets them.
        /// </summary>
        [DataMember]
        public int numFound { get; set; }

        [DataMember]
        public int start { get; set; }

        [DataMember]
        public List<Doc> docs { get; set; }
    }

    [DataContract]
    public class Country
    {
        public Country()
        {
        }
        /// <summary>
        /// Reads twelve columns through the public constants below. ID comes from "ContryID" and
        /// Name from "ContryName", so the constant strings, not the property names, decide which
        /// column feeds each property.
        /// </summary>
        public Country(CDataRow cdRow)
        {
            ID = cdRow.IntValue(COUNTRYID);
            Name = cdRow.StringValue(COUNTRYNAME);
            Alais = cdRow.StringValue(ALAIS);
            IsActive = cdRow.BoolValue(ISACTIVE);
            IsDeleted = cdRow.BoolValue(ISDELETED);
            IsDefault = cdRow.BoolValue(ISDEFAULT);
            CreatedBy = cdRow.IntValue(CREATEDBY);
            CreatedOn = cdRow.DateTimeValue(CREATEDON);
            ModifiedBy = cdRow.IntValue(MODIFIEDBY);
            ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
            resultId = cdRow.IntValue(RESULTID);
        }

        /// <summary>
        /// These constants are public, unlike the private keys in RootObject and Response, so other
        /// code can refer to the same column names.
        /// </summary>
        public const string COUNTRYNAME = "ContryName";
        public const string COUNTRYID = "ContryID";
        public const string ALAIS = "Alais";
        public const string ISACTIVE = "IsActive";
        public const string ISDELETED = "IsDeleted";
        public const string ISDEFAULT = "IsDefault";
        public const string CREATEDBY = "CreatedBy";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBY = "ModifiedBy";
        public const string MODIFIEDON = "ModifiedOn";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string RESULTID = "resultId";

        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Alais { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsDeleted { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }

        [DataMember]
        public int CreatedBy { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public int resultId { get; set; }
    }

    [DataContract]
    public class CustomException
    {
        /// <summary>
        /// Does not derive from Exception, so it cannot be thrown and only travels as data. The
        /// constructor stores the message argument in StackTrace, so that property holds whatever
        /// text the caller passed rather than a captured call stack.
        /// </summary>
        public CustomException(string message)
        {
            StackTrace = message;
        }
        [DataMember]
        public string StackTrace { get; set; }
    }
}
