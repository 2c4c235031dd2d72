/*
 * Holds a company record as a data contract and can fill it from one CDataRow. The row constructor
 * copies the scalar columns by the key constants. When an "addressinfo" column is present, it also
 * builds a nested Address from the same row, and it takes the creator pair from either the created
 * or the modified columns. Customer.Detail builds a Company from its own row, so both objects read
 * one shared row.
 */
#region USING DIRECTIVES

using System;
using System.Linq;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
#endregion

namespace RenreBex.BO
{
    [DataContract]
    public class Company : History
    {
        #region Members

        /// <summary>
        /// Each constant's value is the column key passed to CDataRow. COMPANYID's value
        /// "companyID" also appears as a literal in Customer.Detail, so changing it means changing
        /// both.
        /// </summary>
        public const string COMPANYID = "companyID";
        public const string COMPANYNAME = "companyName";
        public const string COMAPNYWEBSITE = "companyWebsite";
        public const string COMPANYISAPPROVED = "companyisapproved";
        public const string COMPANYISACTIVE = "companyisactive";
        public const string COMPANYCODE = "companyCode";
        public const string COMPANYCREATEDBY = "companycreatedby";
        public const string COMPANYCREATEDON = "companycreatedon";
        public const string COMPANYMODIFIEDBY = "companymodifiedby";
        public const string COMPANYMODIFIEDON = "companymodifiedon";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string RESULTID = "resultID";

        #endregion

        #region Constructor

        public Company()
        {
        }

        /// <summary>
        /// Fills the object from one row. BillingAddress, ShippingAddress, isSameBillingShipping,
        /// Status and IsCompanyUpdate are not read here and keep their defaults of null, false or
        /// 0.
        /// </summary>
        public Company(CDataRow cDataRow)
        {
            ID = cDataRow.IntValue(COMPANYID);
            Name = cDataRow.StringValue(COMPANYNAME);
            Website = cDataRow.StringValue(COMAPNYWEBSITE);
            Code = cDataRow.StringValue(COMPANYCODE);
            IsApproved = cDataRow.BoolValue(COMPANYISAPPROVED);
            IsActive = cDataRow.BoolValue(COMPANYISACTIVE);

            // Address reads the same row, so its columns must sit beside the company columns.
            // Without an "addressinfo" column, Address stays null.
            if (cDataRow.Contains("addressinfo"))
            {
                Address = new Address(cDataRow);

            }
            Code = cDataRow.StringValue(COMPANYCODE);
            // If neither "companycreatedby" nor "companymodifiedby" is in the row, CreatedBy and
            // CreatedOn are not assigned by this constructor.
            if (cDataRow.Contains(COMPANYCREATEDBY))
            {
                CreatedBy = cDataRow.IntValue(COMPANYCREATEDBY);
                CreatedOn = cDataRow.DateTimeValue(COMPANYCREATEDON);
            }
            // The modified pair fills CreatedBy and CreatedOn only when the created pair is
            // absent.
            else if (cDataRow.Contains(COMPANYMODIFIEDBY))
            {
                CreatedBy = cDataRow.IntValue(COMPANYMODIFIEDBY);
                CreatedOn = cDataRow.DateTimeValue(COMPANYMODIFIEDON);
            }

            // ModifiedBy comes from the plain "modifiedby" key, not from "companymodifiedby",
            // which only feeds the creator fallback above. For example, a row with
            // companymodifiedby=7, modifiedby=9 and no created pair ends with CreatedBy 7 and
            // ModifiedBy 9.
            ModifiedBy = cDataRow.IntValue(MODIFIEDBY);
            ModifiedUserGroup = cDataRow.IntValue(MODIFIEDUSERGROUP);
            resultId = cDataRow.IntValue(RESULTID);

        }


        #endregion
        #region Properties

        [DataMember]
        public int ID { get; set; }

        /// <summary>
        /// Required and DisplayName act only when data-annotation validation or display code reads
        /// them. The row constructor does not check them.
        /// </summary>
        [Required(ErrorMessage = "Company Name is required")]
        [DataMember]
        [DisplayName("Company Name")]
        public string Name { get; set; }

        [Required(ErrorMessage = "Company Website is required")]
        [DataMember]
        [DisplayName("Company Website")]
        public string Website { get; set; }

        [Required(ErrorMessage = "Company Code is required")]
        [DataMember]
        [DisplayName("Company Code")]
        public string Code { get; set; }

        [DataMember]
        public Address Address { get; set; }

        [DataMember]
        public Address BillingAddress { get; set; }

        [DataMember]
        public Address ShippingAddress { get; set; }

        [DataMember]
        public bool IsApproved { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool isSameBillingShipping { get; set; }

        [DataMember]
        public string Status { get; set; }

        [DataMember]
        public int IsCompanyUpdate { get; set; }

        [DataMember]
        public int ModifiedUserGroup { get; set; }

        [DataMember]
        public int resultId { get; set; }
        #endregion
    }
}
