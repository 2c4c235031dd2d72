/*
 * Builds a budget record from a data row and carries its amount, period counts, discount, credit
 * limits and payment method, so that it can be serialized and validated. The row constructor reads
 * each field under the column name held in the matching constant. It builds the nested
 * PaymentMethods from the same row, and only when that row has a paymentid column.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract()]
    public class Budget
    {
        /// <summary>
        /// Column names in the source row, one per field that the row constructor fills.
        /// </summary>
        public const string BUDGETID = "budgetID";
        public const string BUDGETAMOUNT = "budgetAmount";
        public const string WEEKLY = "weekly";
        public const string MONTHLY = "monthly";
        public const string PERIOD = "period";
        public const string QUATARLY = "quatarly";
        public const string YEARLY = "yearly";
        public const string DISCOUNTPERSENT = "discountPercent";
        public const string CERDITMAX = "creditMax";
        public const string CREDITMIN = "CreaditMin";
        public const string PAYMENTMETHODS = "PaymentMethods";

        #region IConstructor

        public Budget()
        {
        }

        /// <summary>
        /// Each value is read under the column name in its constant. The four period counts are
        /// read as strings and converted by Common.Utility.ToInt. sAmount is not set here.
        /// </summary>
        public Budget(CDataRow cDataRow)
        {
            this.ID =cDataRow.IntValue(BUDGETID);
            this.Amount = cDataRow.DecimalValue(BUDGETAMOUNT);
            this.Weekly = Common.Utility.ToInt(cDataRow.StringValue(WEEKLY));
            this.Monthly = Common.Utility.ToInt(cDataRow.StringValue(MONTHLY));
            this.Quatarly = Common.Utility.ToInt(cDataRow.StringValue(QUATARLY));
            this.Yearly = Common.Utility.ToInt(cDataRow.StringValue(YEARLY));
            this.DiscountPercent = cDataRow.DecimalValue(DISCOUNTPERSENT);
            this.CreditMin = cDataRow.DecimalValue(CREDITMIN);
            this.CreditMax = cDataRow.DecimalValue(CERDITMAX);
            this.period = cDataRow.IntValue(PERIOD);
            // When the row has no paymentid column, PaymentMethod stays null even though it is
            // marked Required. Callers that validate a row-built budget must allow for that.
            if(cDataRow.Contains("paymentid"))
            {
                this.PaymentMethod = new PaymentMethods(cDataRow);
            }

        }

        #endregion

        #region IProperty

        [DataMember()]
        public int ID { get; set; }

        /// <summary>
        /// This property has no DataMember attribute, so the data contract serializer leaves it
        /// out.
        /// </summary>
        public string sAmount { get; set; }

        [Required(ErrorMessage="Amount")]
        [DataMember()]
        public decimal Amount { get; set; }

        [DataMember()]
        public int Weekly { get; set; }

        [DataMember()]
        public int Monthly { get; set; }

        [DataMember()]
        public int Quatarly { get; set; }

        [DataMember()]
        public int Yearly { get; set; }

        [Required(ErrorMessage="Discount(%) required")]
        [DataMember()]
        public decimal DiscountPercent { get; set; }

        [DataMember()]
        [Required(ErrorMessage = "Credit Min required")]
        public decimal CreditMin { get; set; }

        [DataMember()]
        [Required(ErrorMessage="Credit Max required")]
        public decimal CreditMax { get; set; }

        [DataMember()]
        public int period { get; set; }

        [Required]
        [DataMember()]
        public PaymentMethods PaymentMethod { get; set; }

        #endregion
    }
}
