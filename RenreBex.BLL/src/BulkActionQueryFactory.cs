/*
 * Exposes a bulk-action query builder on top of the bulk search query factory. The constructor
 * builds the query from the supplied details at once, and the preview builder returns the same
 * instance so calls can be chained.
 */
using RenreBex.BO;
using RenreBex.Common;
using System.Net.Mail;
using System.Security;
using RenreBex.BO.Bulk;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace RenreBex.BLL
{
    internal class BulkActionQueryFactory : BulkSearchQueryFactory
    {
        /// <summary>
        /// Hides the base property with `new` but only forwards to the base getter and setter, so
        /// both views share one stored value.
        /// </summary>
        public new Details GetData
        {
            get { return base.GetData; }
            set { base.GetData = value; } 
        }

        /// <summary>
        /// The base constructor stores the details before BuildQuery runs.
        /// </summary>
        public BulkActionQueryFactory(Details boBulk) : base(boBulk)
        {
            BuildQuery();
        }

        public BulkActionQueryFactory BuildPreiviewQuery()
        {
            Details data = GetData;

            return this;
        }
    }
}
