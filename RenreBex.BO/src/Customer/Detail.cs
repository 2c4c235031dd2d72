/*
 * Holds a customer account as a data contract that can be filled from one CDataRow. The row
 * constructor first reads the customer's own columns. It then attaches a Company, a NameEntity,
 * Groups and a Role, each built from that same row and only when its marker column exists. Nested
 * objects therefore read columns beside the customer's, and some keys, such as "modifiedUserGroup"
 * and "LandavexFunctinality", are read by both the customer and a nested object.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace RenreBex.BO.Customer
{
	[DataContract]
	public class Detail
	{
		#region Members

		/// <summary>
		/// The audit keys here carry a "customer" prefix, such as "customermodifiedby", while
		/// Company reads "modifiedby". In one shared row, the two objects therefore take their
		/// modifier from different columns.
		/// </summary>
		public const string CUSTOMERID = "customerid";        
		public const string CUSTOMERNAME = "customername";
		public const string CUSTOMEREMAIL = "customeremailid";
		public const string CUSTOMERPASSWORD = "customerpassword";
		public const string CUSTOMERISACTIVE = "customerisactive";
		public const string CUSTOMERISAPPROVED = "customerisapproved";
		public const string CUSTOMERCOMPANYID = "customercompanyid";
		public const string CREATEDBY = "customercreatedby";
		public const string CREATEDON = "customercreatedon";
		public const string MODIFIEDBY = "customermodifiedby";
		public const string MODIFIEDON = "customermodifiedon";
		public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
		public const string RESULTID = "resultid";
		public const string ISGUEST = "isguest";
		public const string ACCOUNTNO = "accountno";
		public const string DEFAULTLOCATION = "defaultLocation";
		public const string NDTRANSFERLOCATION = "ndTransferLocation";
		public const string BACKUPLOCATION = "backupLocation";
		/// <summary>
		/// The constant is named NABCOFUNCTIONALITY but its column key is "LandavexFunctinality";
		/// keep the key as it is.
		/// </summary>
		public const string NABCOFUNCTIONALITY = "LandavexFunctinality";
		public const string CUSTOMERACCNO = "customeraccNo";
		public const string SALESMANFIRSTNAME = "SalesmanFirstName";
		public const string SALESMANLASTNAME = "SalesmanLastName";
        public const string BRANCHLOCTION = "BranchLoction";

		#endregion

		#region Constructor

		public Detail()
		{
		}

		/// <summary>
		/// Builds the customer from a row. FirstName, LastName, CompanyID, IsApproved, the arrays,
		/// Contact, Modules and the wish lists are not read here and stay null, false or 0.
		/// </summary>
		public Detail(CDataRow cdRow)
		{
			ID = cdRow.IntValue(CUSTOMERID);
			EmailID = cdRow.StringValue(CUSTOMEREMAIL);
			Password = cdRow.StringValue(CUSTOMERPASSWORD);
			IsActive = cdRow.BoolValue(CUSTOMERISACTIVE);
			CreatedBy = cdRow.IntValue(CREATEDBY);
			CreatedOn = cdRow.DateTimeValue(CREATEDON);
			ModifiedBy = cdRow.IntValue(MODIFIEDBY);
			ModifiedOn = cdRow.DateTimeValue(MODIFIEDON);
			ModifiedUserGroup = cdRow.IntValue(MODIFIEDUSERGROUP);
			ResultID = cdRow.IntValue(RESULTID);			

			// The marker "companyID" is the key Company reads its ID from, so a Company is built
			// only when that ID column is in the row. Otherwise Company stays null.
			if (cdRow.Contains("companyID"))
			{
				Company = new Company(cdRow);
			}

			// The marker equals Entity.ENTITYTYPEID. The result goes to NameEntity, while the
			// Entity array is left unset.
			if (cdRow.Contains("customerentitytypeid"))
			{
                NameEntity = new Entity(cdRow);
			}

			// Groups and Role are likewise built from the whole row only when their marker columns
			// are present; otherwise they stay null.
			if (cdRow.Contains("groupID"))
			{
				Groups = new Groups(cdRow);
			}

			if (cdRow.Contains("RoleId"))
			{
				Role = new Role(cdRow);
			}

			// These columns are read whatever the row holds. What IntValue, BoolValue and
			// StringValue return for a missing column depends on CDataRow.
			IsGuest = cdRow.BoolValue(ISGUEST);
			AccountNo = cdRow.IntValue(ACCOUNTNO);
			DefaultLocation = cdRow.IntValue(DEFAULTLOCATION);
			NDTransferLocation = cdRow.IntValue(NDTRANSFERLOCATION);
			BackupLocation = cdRow.IntValue(BACKUPLOCATION);
            IsNabcofunctinality = cdRow.BoolValue(NABCOFUNCTIONALITY);
			CustomeraccNo = cdRow.StringValue(CUSTOMERACCNO);
			SalesmanFirstName = cdRow.StringValue(SALESMANFIRSTNAME);
			SalesmanLastName =cdRow.StringValue(SALESMANLASTNAME);
			BranchLoction =cdRow.StringValue(BRANCHLOCTION);
			
		}

		#endregion

		#region Properties

		[DataMember]
		public int ID { get; set; }

		[Required(ErrorMessage = "Email is required")]
		[StringLength(50, MinimumLength = 5)]
		[DataMember]
		[DisplayName("Email Address")]
		public string EmailID { get; set; }

		[Required(ErrorMessage = "Password is required")]
		[StringLength(50, MinimumLength = 1)]
		[DataMember]
		[DisplayName("Password")]
		public string Password { get; set; }

		[DataMember]
		public string ComparePassword { get; set; }

		/// <summary>
		/// This holds an array, while NameEntity holds the single entity the row constructor
		/// builds.
		/// </summary>
		[DataMember]
		public Entity[] Entity { get; set; }

		[Required(ErrorMessage = "First Name is required")]
		[DataMember]
		[DisplayName("First Name")]
		public string FirstName { get; set; }

		[Required(ErrorMessage = "Last Name is required")]
		[DataMember]
		[DisplayName("Last Name")]
		public string LastName { get; set; }

		[DataMember]
		public int CompanyID { get; set; }

		[DataMember]
		public bool IsActive { get; set; }

		[DataMember]
		public bool IsApproved { get; set; }

		[DataMember]
		public Permission[] Permissions { get; set; }

		[DataMember]
		public WishList WishList { get; set; }

		[DataMember]
		public Company Company { get; set; }

		[DataMember]
		public string UserName { get; set; }

		[DataMember]
		public Contact[] Contacts { get; set; }

		[DataMember]
		public Contact Contact { get; set; }

		[DataMember]
		public RestrictedCategoriesAndProducts RestrictedCategoriesAndProducts { get; set; }

		[DataMember]
		public Module[] Modules { get; set; }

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
		public ResultStatus ResultStatus { get; set; }

		[DataMember]
		public int ResultID { get; set; }

		[DataMember]
		public Entity NameEntity { get; set; }

		[DataMember]
		public bool IsGuest { get; set; }

		[DataMember]
		public Groups Groups { get; set; }

		[DataMember]
		public Role Role { get; set; }

		[DataMember]
		public int AccountNo { get; set; }

		[DataMember]
		public int DefaultLocation { get; set; }

		[DataMember]
		public int NDTransferLocation { get; set; }

		[DataMember]
		public int BackupLocation { get; set; }

		[DataMember]
		public bool IsNabcofunctinality { get; set; }

		[DataMember]
		public string CustomeraccNo { get; set; }

		[DataMember]
		public string SalesmanFirstName { get; set; }

		[DataMember]
		public string SalesmanLastName { get; set; }

		[DataMember]
		public string BranchLoction { get; set; }

		/// <summary>
		/// wishlist and wishlists differ from WishList only in case. DataContractSerializer matches
		/// member names case-sensitively, so they serialize as separate members.
		/// </summary>
		[DataMember]
		public WishList wishlist { get; set; }

		[DataMember]
		public WishList[] wishlists { get; set; }

		#endregion
	}
}
