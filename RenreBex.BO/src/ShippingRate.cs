/*
 * Models a shipping rate, made of an id, a price type and a decimal rate, loaded from a data row.
 * An optional Country and State are built from the same row when it carries their key columns.
 */
using System;
using System.Linq;
using System.Web;
using RenreBex.Common;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public class ShippingRate
    {
        public const string SHIPPINGRATEID = "psrID";
        public const string PRICETYPE = "psrPriceType";
        public const string RATE = "psrRate";

        public ShippingRate()
        {
        }

        public ShippingRate(CDataRow cdrow)
        {
            ID = cdrow.IntValue(SHIPPINGRATEID);
            PriceType = cdrow.IntValue(PRICETYPE);
            Rate = cdrow.DecimalValue(RATE);
            // Country and State read their own columns from this same row, so each is built only
            // when the row has the checked column; otherwise it stays null.
            if (cdrow.Contains("ContryID"))
            {
                this.Country = new Country(cdrow);
            }
            if (cdrow.Contains("StateID"))
            {
                this.State = new State(cdrow);
            }
        }

        [DataMember]
        public int ID
        {
            get;
            set;
        }

        [DataMember]
        public int PriceType
        {
            get;
            set;
        }
        [DataMember]
        public decimal Rate
        {
            get;
            set;
        }
        [DataMember]
        public Country Country
        {
            get;
            set;
        }
        [DataMember]
        public State State
        {
            get;
            set;
        }

        /// <summary>
        /// The row constructor does not set this, so it stays null unless assigned elsewhere.
        /// </summary>
        [DataMember]
        public State[] States
        {
            get;
            set;
        }
    }
}
