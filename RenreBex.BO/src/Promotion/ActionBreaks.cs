/*
 * Holds one break of a promotion action: a quantity, a minimum total and a discount amount with
 * two flags. It is filled from a CDataRow or set directly.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO.Promotion
{
    /// <summary>
    /// Action break
    /// </summary>
    [DataContract]
    public class ActionBreaks
    {
        public const string ACTIONID ="ActionID";
        public const string QUANTITY = "Quantity";
        public const string DISCOUNTAMOUNT = "DiscountAmount";
        public const string TOTAL = "MinimumTotal";
        public const string ISPERCENTAGE = "IsPercentage";
        public const string ISAPPLYTOALL = "IsApplytoAll";        
        public ActionBreaks()
        {
        }

        /// <summary>
        /// Reads five columns and leaves Action null. Total comes from the MinimumTotal column.
        /// </summary>
        public ActionBreaks(CDataRow cdrow)
        {
            DiscountAmount = cdrow.DecimalValue(DISCOUNTAMOUNT);
            Quantity = cdrow.StringValue(QUANTITY);
            Total = cdrow.StringValue(TOTAL);
            IsPercentage = cdrow.BoolValue(ISPERCENTAGE);
            IsApplytoAll = cdrow.BoolValue(ISAPPLYTOALL);
        }

        [DataMember]
        public Action Action { get; set; }

        /// <summary>
        /// Quantity and Total stay strings exactly as read; DiscountAmount is the only decimal, and
        /// nothing here parses the others.
        /// </summary>
        [DataMember]
        public string Quantity { get; set; }

        [DataMember]
        public decimal DiscountAmount { get; set; }

        [DataMember]
        public string Total { get; set; }

        [DataMember]
        public bool IsPercentage { get; set; }

        [DataMember]
        public bool IsApplytoAll { get; set; }      
    }
}
