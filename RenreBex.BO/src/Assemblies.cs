/*
 * Describes an assembly record as a serializable contract, built either empty or from a CDataRow.
 * The row constructor copies each column named by the constants into the matching property: text,
 * flags, a decimal price, audit user ids and nullable dates. The AssemblyItems and Categories
 * arrays are not read from the row and stay null until a caller fills them.
 */
using System;
using System.Runtime.Serialization;
using RenreBex.Common;

namespace RenreBex.BO
{
    [DataContract]
    public class Assemblies
    {
        public const string ASSEMBLYID = "AssemblyId";
        public const string ASSEMBLYNAME = "AssemblyName";
        public const string ITEMNO = "ItemNo";
        public const string SHORTDESCRIPTION = "ShortDescription";
        public const string LONGDESCRIPTION = "LongDescription";
        public const string DESCRIPTION = "Description";
        public const string ISACTIVE = "IsActive";
        public const string IMAGE1 = "image1";
        public const string IMAGE2 = "image2";
        public const string PRICE = "Price";
        public const string ISOVERWRITEPRICE = "IsOverWritePrice";
        public const string ISDELETE = "IsDelete";
        public const string CREATEDBY = "Createdby";
        public const string CREATEDON = "CreatedOn";
        /// <summary>
        /// Casing differs between these keys, as in modifiedby next to ModifiedOn. Keep each
        /// exactly as written, because the string is the lookup key.
        /// </summary>
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDON = "ModifiedOn";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string URL = "Url";    

        public Assemblies()
        {
        }

        /// <summary>
        /// Reads every scalar property from one row. The column conversions, including the result
        /// for a missing column, are done by CDataRow.
        /// </summary>
        public Assemblies(CDataRow cdrow)
        {
            this.ID = cdrow.IntValue(ASSEMBLYID);
            this.Name = cdrow.StringValue(ASSEMBLYNAME);
            this.ItemNo = cdrow.StringValue(ITEMNO);
            this.ShortDescription = cdrow.StringValue(SHORTDESCRIPTION);
            this.LongDescription = cdrow.StringValue(LONGDESCRIPTION);
            this.Description = cdrow.StringValue(DESCRIPTION);
            this.IsActive = cdrow.BoolValue(ISACTIVE);
            this.Image1 = cdrow.StringValue(IMAGE1);
            this.Image2 = cdrow.StringValue(IMAGE2);
            // Price is read as a decimal, so fractional amounts are kept exactly.
            this.Price = cdrow.DecimalValue(PRICE);
            this.IsOverWritePrice = cdrow.BoolValue(ISOVERWRITEPRICE);
            this.IsDelete = cdrow.BoolValue(ISDELETE);
            this.Createdby = cdrow.IntValue(CREATEDBY);
            // CreatedOn and ModifiedOn are nullable, so a row can leave them without a date.
            this.CreatedOn = cdrow.DateTimeValue(CREATEDON);
            this.ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            this.ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            this.ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            this.Url = cdrow.StringValue(URL);
        }
        
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ItemNo { get; set; }

        [DataMember]
        public string ShortDescription { get; set; }

        [DataMember]
        public string LongDescription { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public string Image1 { get; set; }

        [DataMember]
        public string Image2 { get; set; }

        [DataMember]
        public decimal Price { get; set; }

        /// <summary>
        /// A flag stored with the record. Nothing in this class applies it to Price.
        /// </summary>
        [DataMember]
        public bool IsOverWritePrice { get; set; }  

        [DataMember]
        public bool IsDelete { get; set; }

        [DataMember]
        public int Createdby { get; set; }

         [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        /// <summary>
        /// Holds Product objects, not AssemblyItems objects, despite the property's name.
        /// </summary>
        [DataMember]
        public Product[] AssemblyItems { get; set; }

        [DataMember]
        public Category[] Categories { get; set; }

        [DataMember]
        public string Url { get; set; }
    }
}
