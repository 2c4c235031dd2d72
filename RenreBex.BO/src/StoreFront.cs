/*
 * Holds a storefront's contact, address, ERP reference and audit data for data-contract
 * serialization, built from one CDataRow. The row constructor also builds nested Country, State,
 * StoreProductInventory and Product objects from that same row, each only when a marker column is
 * present, so one row can fill the store and its nested objects together.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class StoreFront
    {
        #region Constructors
        public StoreFront() { }

        /// <summary>
        /// Each nested constructor receives the same row, not a slice of it, and reads its own
        /// column names from it.
        /// </summary>
        public StoreFront(CDataRow CdRow)
        {
            this.ID = CdRow.IntValue(STOREID);
            this.Name = CdRow.StringValue(STORENAME);
            this.ContactName = CdRow.StringValue(CONTACTNAME);
            this.Email = CdRow.StringValue(STOREEMAIL);
            this.Website = CdRow.StringValue(WEBSITE);
            this.ErpReferenceSystemId = CdRow.IntValue(ERPREFERENCESYSTEMID);
            this.ErpRefID = CdRow.IntValue(ERPREFID);
            // Country stays null unless the row has a ContryID column.
            if (CdRow.Contains("ContryID"))
            {
                this.Country = new BO.Country(CdRow);
            }
            // StateID is the same name State.STATEID reads, so the nested State takes its ID, Name
            // and Code from this row.
            if (CdRow.Contains("StateID"))
            {
                this.State = new BO.State(CdRow);
            }
            this.IsActive = CdRow.BoolValue(ISACTIVE);
            this.IsDelete = CdRow.BoolValue(ISDELETE);
            this.CreatedOn = CdRow.DateTimeValue(CREATEDON);
            this.ModifiedBy = CdRow.IntValue(MODIFIEDBY);
            this.ModifiedOn = CdRow.DateTimeValue(MODIFIEDON);
            this.ModifiedUserGroup = CdRow.IntValue(MODIFIEDUSERGROUP);

            // storefrontinventoryID is also the column StoreProductInventory reads into
            // StoreFrontID.
            if (CdRow.Contains("storefrontinventoryID"))
            {
                this.Inventory = new StoreProductInventory(CdRow);
            }
            this.Address = CdRow.StringValue(ADDRESS);
            this.City = CdRow.StringValue(CITY);
            this.Phone = CdRow.StringValue(PHONE);
            this.Zipcode = CdRow.StringValue(ZIPCODE);
            this.Fax = CdRow.StringValue(FAXNO);
            this.Website = CdRow.StringValue(WEBSITE);
            // Only the single Product is filled here; this constructor leaves Products null.
            if (CdRow.Contains("CatalogItemNo"))
            {
                this.Product = new BO.Product(CdRow);
            }
        }
        #endregion Constructors

        #region Fields
        /// <summary>
        /// Lookup names for the row constructor; CreatedOn is read from the CreateOn column and
        /// ModifiedBy from modifiedby.
        /// </summary>
        public const string STOREID = "Storeid";
        public const string STORENAME = "StoreName";
        public const string CONTACTNAME = "ContactName";
        public const string STOREEMAIL = "StoreEmail";
        public const string ERPREFERENCESYSTEMID = "ErpReferenceSystemId";
        public const string ERPREFID = "ErpRefID";
        public const string ISACTIVE = "IsActive";
        public const string ISDELETE = "IsDelete";
        public const string CREATEDON = "CreateOn";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDON = "ModifiedOn";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string ADDRESS = "Address";
        public const string CITY = "City";
        public const string ZIPCODE = "Zipcode";
        public const string PHONE = "Phone";
        public const string FAXNO = "FaxNo";
        public const string WEBSITE = "Website";
        #endregion Fields

        #region Properties
        [DataMember]
        public int ID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string ContactName { get; set; }

        [DataMember]
        public string Website { get; set; }

        [DataMember]
        public string Email { get; set; }

        /// <summary>
        /// Both ERP values are ints read with IntValue.
        /// </summary>
        [DataMember]
        public int ErpReferenceSystemId { get; set; }

        [DataMember]
        public int ErpRefID { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsDelete { get; set; }

        [DataMember]
        public int ModifiedBy { get; set; }

        [DataMember]
        public DateTime? CreatedOn { get; set; }

        [DataMember]
        public DateTime? ModifiedOn { get; set; }

        /// <summary>
        /// Null unless the row carried storefrontinventoryID.
        /// </summary>
        [DataMember]
        public StoreProductInventory Inventory { get; set; }

        /// <summary>
        /// Null unless the row carried ContryID.
        /// </summary>
        [DataMember]
        public Country Country { get; set; }

        /// <summary>
        /// Null unless the row carried StateID.
        /// </summary>
        [DataMember]
        public State State { get; set; }

        [DataMember]
        public string Address { get; set; }

        [DataMember]
        public string City { get; set; }

        [DataMember]
        public string Phone { get; set; }

        [DataMember]
        public string Fax { get; set; }

        [DataMember]
        public string Zipcode { get; set; }

        /// <summary>
        /// Read from modifiedUserGroup, the same column name Supplier and User use.
        /// </summary>
        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public Product[] Products { get; set; }

        /// <summary>
        /// Null unless the row carried CatalogItemNo.
        /// </summary>
        [DataMember]
        public Product Product { get; set; }

        #endregion Properties
    }
}
