/*
 * Describes a shopper account: its login, name, order permissions and approval state, plus links
 * to role, shipping method, company, budget and more, with validation attributes that apply when
 * the object is validated. The row constructor reads the scalar columns unconditionally. It fills
 * the audit fields and each nested object only when the row holds a marker column for it, and each
 * nested object is then built from that same row, reading its own columns. Most collections, such
 * as Orders, Permissions and Contacts, are not touched by the constructor and stay null until
 * assigned.
 */
using System;
using System.Linq;
using System.Web;
using RenreBex.Common;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
using RenreBex.BO.DealerPortal;

namespace RenreBex.BO
{
    /// <summary>
    /// CreatedBy, CreatedOn, ModifiedBy and ModifiedOn, set by the row constructor but not declared
    /// here, come from the History base.
    /// </summary>
    [DataContract]
    public class Shopper : History
    {
        public const string SHOPPERID = "shopperid";
        public const string NAME = "shoppername";
        public const string PASSWORD = "shopperpassword";
        public const string FIRSTNAME = "shopperfirstname";
        public const string LASTNAME = "shopperlastname";
        public const string EMAILID = "shopperemailid";
        public const string ISACTIVE = "shopperisactive";
        public const string DEFAULTURL = "shopperdefaulturl";
        public const string ISALLOWORDERCANCEL = "shopperisallowordercancel";
        public const string ISALLOWORDEREDIT = "shopperisalloworderedit";
        public const string ISAPPROVED = "shopperisapproved";
        public const string TYPE = "shoppertype";
        public const string PERSISTENT = "shopperpersistent";
        public const string CREATEDBY = "shoppercreatedby";
        public const string CREATEDON = "shoppercreatedon";
        public const string MODIFIEDBY = "shoppermodifiedby";
        public const string MODIFIEDON = "shoppermodifiedon";
        public const string SHIPMETHOD = "shipmethod";
        public const string WEBSITEID = "shopperwebsiteid";


        public Shopper()
        {
        }

        public Shopper(CDataRow cdRow)
        {
            ID = cdRow.IntValue(SHOPPERID);
            Name = cdRow.StringValue(NAME);
            Password = cdRow.StringValue(PASSWORD);
            FirstName = cdRow.StringValue(FIRSTNAME);
            LastName = cdRow.StringValue(LASTNAME);
            EmailID = cdRow.StringValue(EMAILID);
            IsActive = cdRow.BoolValue(ISACTIVE);
            DefaultURL = cdRow.StringValue(DEFAULTURL);
            IsAllowOrderCancel = cdRow.BoolValue(ISALLOWORDERCANCEL);
            IsAllowOrderEdit = cdRow.BoolValue(ISALLOWORDEREDIT);
            IsApproved = cdRow.BoolValue(ISAPPROVED);
            Type = cdRow.IntValue(TYPE);
            Persistent = cdRow.IntValue(PERSISTENT);
            // Each audit pair is gated by its "by" column alone, so CREATEDON is read whenever
            // CREATEDBY is there, and MODIFIEDON whenever MODIFIEDBY is.
            if (cdRow.Contains(CREATEDBY))
            {
                CreatedBy = cdRow.IntValue(CREATEDBY);
                CreatedOn = cdRow.DateTimeValue(CREATEDON);
            }
            if (cdRow.Contains(MODIFIEDBY))
            {
                ModifiedBy = cdRow.IntValue(MODIFIEDBY);
                ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
            }
            // Each check looks for a key column of one nested type, whose constructor then reads
            // the rest of its columns from this same joined row. The shippingmethodid literal
            // equals ShippingMethod.SHIPPINGMETHODID.
            if (cdRow.Contains("RoleId"))
            {
                this.Role = new Role(cdRow);
            }
            if (cdRow.Contains("shippingmethodid"))
            {
                this.ShippingMethod = new ShippingMethod(cdRow);
            }
            if (cdRow.Contains("companyID"))
            {
                this.Company = new Company(cdRow);
            }
            if (cdRow.Contains("budgetID"))
            {
                this.budget = new Budget(cdRow);
            }
        }

        [DataMember]
        public int ID
        {
            get;
            set;
        }
        [DataMember]
        public string Name
        {
            get;
            set;
        }


        /// <summary>
        /// On validation the value is required and must be 5 to 50 characters long, and the display
        /// name labels it in messages and forms.
        /// </summary>
        [DataMember]
        [Required(ErrorMessage = "Email is required")]
        [DisplayName("Email Address")]
        [StringLength(50, MinimumLength = 5)]
        public string EmailID
        {
            get;
            set;
        }

        /// <summary>
        /// Must be 1 to 50 characters long when validated; the row constructor also loads the
        /// stored value into it.
        /// </summary>
        [DataMember]
        [Required(ErrorMessage = "Password is required")]
        [DisplayName("Password")]
        [StringLength(50, MinimumLength = 1)]
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Not loaded from the row and carries no validation attributes, so nothing in this class
        /// compares it with Password.
        /// </summary>
        [DataMember]
        public string ComparePassword
        {
            get;
            set;
        }

        [DataMember]
        [DisplayName("First Name")]
        [Required(ErrorMessage = "First Name is required")]
        public string FirstName
        {
            get;
            set;
        }

        [DataMember]
        [Required(ErrorMessage = "Last Name is required")]
        [DisplayName("Last Name")]
        public string LastName
        {
            get;
            set;
        }

        [DataMember]
        public bool IsActive
        {
            get;
            set;
        }
        /// <summary>
        /// Marked Required with no length rule, so any value that is not null, empty or whitespace
        /// passes validation.
        /// </summary>
        [DataMember]
        [Required]
        public string DefaultURL
        {
            get;
            set;
        }

        [DataMember]
        public bool IsAllowOrderCancel
        {
            get;
            set;
        }

        [DataMember]
        public bool IsAllowOrderEdit
        {
            get;
            set;
        }

        [DataMember]
        public bool IsApproved
        {
            get;
            set;
        }

        [DataMember]
        public int Persistent
        {
            get;
            set;
        }



        [DataMember]
        public int Type
        {
            get;
            set;
        }

        /// <summary>
        /// Lacks DataMember, so data contract serialization of a Shopper leaves it out, unlike
        /// Modules below.
        /// </summary>
        public Module[] Module
        {
            get;
            set;
        }

        [DataMember]
        public Permission[] Permissions
        {
            get;
            set;
        }

        /// <summary>
        /// Required on validation, but the row constructor sets it only when the row has the
        /// shipping method id column, so a shopper built from a row without that column fails this
        /// rule until it is assigned.
        /// </summary>
        [DataMember]
        [Required]
        public ShippingMethod ShippingMethod
        {
            get;
            set;
        }

        [DataMember]
        public WishList WishList
        {
            get;
            set;
        }

        [DataMember]
        public Company Company
        {
            get;
            set;
        }

        [DataMember]
        public string UserName
        {
            get;
            set;
        }

        [DataMember]
        public Budget budget
        {
            get;
            set;
        }

        [DataMember]
        public Role[] RoleNameList
        {
            get;
            set;
        }

        [DataMember]
        public Contact[] Contacts
        {
            get;
            set;
        }

        [DataMember]
        public Contact Contact
        {
            get;
            set;
        }

        [DataMember]
        public int IsUpdate
        {
            get;
            set;
        }

        [DataMember]
        public RestrictedCategoriesAndProducts RestrictedCategoriesAndProducts
        {
            get;
            set;
        }

        [DataMember]
        public Order[] Orders
        {
            get;
            set;
        }

        [DataMember]
        public Module[] Modules
        {
            get;
            set;
        }

        [DataMember]
        public Role Role
        {
            get;
            set;
        }
        [DataMember]
        public Menu[] Menu
        {
            get;
            set;
        }
        /// <summary>
        /// Not set by the constructor; a Shopper can hold an array of other Shopper objects here,
        /// serialized with it as a data member.
        /// </summary>
        [DataMember]
        public Shopper[] lstUser
        {
            get;
            set;
        }
        [DataMember]
        public int RecordPerPage { get; set; }

        [DataMember]
        public Website[] Websites { get; set; }
    }
}
