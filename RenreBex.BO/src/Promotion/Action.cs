using System;
using System.Runtime.Serialization;

namespace RenreBex.BO.Promotion
{
    /// <summary>
    /// This describes the Action object properties.
    /// </summary>
    [DataContract]
    public class Action
    {
        /// <summary>
        /// Column names for the promotion action row; the row constructor reads them and the type
        /// lookup is keyed on its own column name.
        /// </summary>
        public const string ACTIONID = "ActionID";
        public const string NAME = "Name";
        public const string DISCOUNTAMOUNT = "DiscountAmount";
        public const string MAXIMUMQTY = "MaximumQty";
        public const string DISCOUNTQTY = "DiscountQty";
        public const string APPLYTOSHIPPING = "ApplytoShipping";
        public const string FREESHIP = "FreeShip";
        public const string STOPRULESPROCESSING = "StopRulesProcessing";

        /// <summary>
        /// Initializes a new instance of the <see cref="Action"/> class.
        /// </summary>
        public Action()
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="Action"/> class.
        /// </summary>
        /// <param name="cdrow">The cdrow.</param>
        public Action(CDataRow cdrow)
        {
            // The discount fields come from the same row as the rule, so one query result can fill
            // the rule, its action and the action type together.
            this.DiscountAmount = cdrow.DecimalValue(DISCOUNTAMOUNT);
            // Both quantity limits are kept as text exactly as read from the row, not as numbers.
            this.MaximumQty = cdrow.StringValue(MAXIMUMQTY);
            this.DiscountQty = cdrow.StringValue(DISCOUNTQTY);
            this.ApplytoShipping = cdrow.BoolValue(APPLYTOSHIPPING);
            this.FreeShip = cdrow.BoolValue(FREESHIP);
            this.StopRulesProcessing = cdrow.BoolValue(STOPRULESPROCESSING);

            // The action type is built only when the row carries its id column; otherwise
            // ActionType stays null, so readers must check for null. This literal must match
            // ActionType.ACTIONTYPEID.
            if(cdrow.Contains("ActionTypeID"))
            {
                this.ActionType = new ActionType(cdrow);
            }
        }

        /// <summary>
        /// Specifies the type of the action
        /// </summary>
        [DataMember]
        public ActionType ActionType { get; set; }

        /// <summary>
        /// Discount Amount
        /// </summary>
        [DataMember]
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// Maximum QTY Discount is Applied to
        /// </summary>
        [DataMember]
        public string MaximumQty { get; set; }

        /// <summary>
        /// Discount QTY 
        /// </summary>
        [DataMember]
        public string DiscountQty { get; set; }

        /// <summary>
        /// Apply to Shipping indicates the discount is applicable to shipping or not
        /// </summary>
        [DataMember]
        public bool ApplytoShipping { get; set; }

        /// <summary>
        /// Free Ship indicates the shipping is free for all the Product
        /// </summary>
        [DataMember]
        public bool FreeShip { get; set; }

        /// <summary>
        /// Stop Rule Processing indicates the rule should get stop on further processing
        /// </summary>
        [DataMember]
        public bool StopRulesProcessing { get; set; }
    }
}
