using System;
using System.Runtime.Serialization;
using RenreBex.Common;
using RenreBex.BO.Customer;

namespace RenreBex.BO
{
    /// <summary>
    /// This describes the Quote object properties.
    /// </summary>
    [DataContract]
    public class Quote
    {
        /// <summary>
        /// Column names for a quote row; the same row may also carry user, customer and status
        /// columns, which become nested objects.
        /// </summary>
        public const string QUOTEID = "QuoteId";
        public const string QUOTENAME = "QuoteName";
        public const string TOTAL = "Total";
        public const string ISGUEST = "IsGuest";
        public const string STATUS = "Status";
        public const string COMMENTS = "Comments";
        public const string ISACTIVE = "IsActive";
        public const string ISDELETE = "IsDelete";
        /// <summary>
        /// The column name here is spelled "CreateOn" and must stay as the query returns it.
        /// </summary>
        public const string CREATEDON = "CreateOn";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string STATUSID = "StatusId";
        public const string RESULTID = "ResultID";
        /// <summary>
        /// The property this fills has a different name from its column name.
        /// </summary>
        public const string NABCOFUNCTIONALITY = "LandavexFunctinality";


        /// <summary>
        /// Initializes a new instance of the <see cref="Quote"/> class.
        /// </summary>
        public Quote()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Quote"/> class.
        /// </summary>
        /// <param name="CdRow">The CD row.</param>
        public Quote(CDataRow CdRow)
        {
            // Scalar quote fields come first; Products and Order are never filled here and stay
            // null on a quote built from a row.
            this.ID = CdRow.IntValue(QUOTEID);
            this.Name = CdRow.StringValue(QUOTENAME);
            this.Total = CdRow.DecimalValue(TOTAL);
            this.IsGuest = CdRow.BoolValue(ISGUEST);
            this.Comments = CdRow.StringValue(COMMENTS);
            this.IsActive = CdRow.BoolValue(ISACTIVE);
            this.IsDelete = CdRow.BoolValue(ISDELETE);
            this.ResultId = CdRow.IntValue(RESULTID);
           
            // A user is built only when the row carries "userid"; otherwise the user property
            // stays null.
            if (CdRow.Contains("userid"))
            {
                this.user = new User(CdRow);
            }

            // A customer detail is built only when the row carries "customerid"; otherwise
            // Customer stays null.
            if (CdRow.Contains("customerid"))
            {
                this.Customer = new Customer.Detail(CdRow);
            }
            // Audit fields and the creation date are read after the nested objects, and CreatedOn
            // is nullable.
            this.ModifiedBy = CdRow.IntValue(MODIFIEDBY);
            this.ModifiedUserGroup = CdRow.IntValue(MODIFIEDUSERGROUP);
            this.CreatedOn = CdRow.DateTimeValue(CREATEDON);
            // A status is built only when the row carries this column; otherwise Status stays
            // null.
            if (CdRow.Contains("StatusID"))
            {
                this.Status = new Status(CdRow);
            }
            // Read from the column named by NABCOFUNCTIONALITY.
            this.IsNabcofunctinality = CdRow.BoolValue(NABCOFUNCTIONALITY);
        }

        /// <summary>
        /// ID For Quote
        /// </summary>
        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// Specifies the Name For Quote
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Specifies the total value For Quote
        /// </summary>
        [DataMember]
        public decimal Total { get; set; }

        /// <summary>
        /// Specifies the Guest user for the Quote or not
        /// </summary>
        [DataMember]
        public bool IsGuest { get; set; }

        /// <summary>
        /// Specifies the Comments For Quote
        /// </summary>
        [DataMember]
        public string Comments { get; set; }

        /// <summary>
        /// Specifies the Quote is active
        /// </summary>
        [DataMember]
        public bool IsActive { get; set; }

        /// <summary>
        /// Specifies the Quote is Deleted
        /// </summary>
        [DataMember]
        public bool IsDelete { get; set; }

        /// <summary>
        /// Specifies product list of the Quote
        /// </summary>
        [DataMember]
        public Product[] Products { get; set; }

       
        /// <summary>
        /// Customer for Quote
        /// </summary>
        [DataMember]
        public Customer.Detail Customer { get; set; }

        /// <summary>
        /// user for Quote
        /// </summary>
        [DataMember]
        public User user { get; set; }

        /// <summary>
        /// ModifiedBy
        /// </summary>
        [DataMember]
        public int ModifiedBy { get; set; }

        /// <summary>
        /// ModifiedUserGroup
        /// </summary>
        [DataMember]
        public int ModifiedUserGroup { get; set; }

        /// <summary>
        /// CreatedOn
        /// </summary>
        [DataMember]
        public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// ResultId
        /// </summary>
        [DataMember]
        public int ResultId { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [DataMember]
        public Status Status { get; set; }
      
        /// <summary>
        /// Order
        /// </summary>
        [DataMember]
        public Order Order { get; set; }

        /// <summary>
        /// Quote IsNabcofunctinality 
        /// </summary>
        [DataMember]
        public bool IsNabcofunctinality { get; set; }
    }
}
