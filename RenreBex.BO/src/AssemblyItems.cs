/*
 * Describes one line of an assembly: a product id and a quantity, plus active and audit fields. It
 * is built either empty or from a CDataRow using the column keys declared here.
 */
using System;
using System.Runtime.Serialization;
using RenreBex.Common;

namespace RenreBex.BO
{
    [DataContract]
    public class AssemblyItems
    {
        public const string PRODUCTID = "ProductId";
        public const string QUANTITY = "Quantity";
        public const string ISACTIVE = "IsActive";
        public const string CREATEDBY = "Createdby";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDON = "ModifiedOn";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
    
        public AssemblyItems()
        {

        }

        /// <summary>
        /// Copies each column into its property. The conversions are done by CDataRow.
        /// </summary>
        public AssemblyItems(CDataRow cdrow)
        {
            // Id is read from the ProductId column, so it holds the product's id rather than a
            // separate line id.
            this.Id = cdrow.IntValue(PRODUCTID);
            // Quantity is a decimal, so it can hold fractional amounts such as 2.5.
            this.Quantity = cdrow.DecimalValue(QUANTITY);
            this.IsActive = cdrow.BoolValue(ISACTIVE);
            this.Createdby = cdrow.IntValue(CREATEDBY);
            this.CreatedOn = cdrow.DateTimeValue(CREATEDON);
            this.ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            this.ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            this.ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
        }

        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public decimal Quantity { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public int Createdby { get; set; }

        /// <summary>
        /// The dates are nullable, so a row without a date leaves them null.
        /// </summary>
        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }
    }
}
