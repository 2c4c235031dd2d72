/*
 * Orders products for sorting by their ID alone.
 */
using System.Collections.Generic;
using RenreBex.BO;

namespace RenreBex.BLL
{
    public class ProductOrderBy : IComparer<RenreBex.BO.Product>
    {
        public bool IsAttribute { get; set; }
        public string Name { get; set; }
        public int ID { get; set; }
        public int Compare(RenreBex.BO.Product x, RenreBex.BO.Product y)
        {
            // IDs compare as the text that Utility.ToString returns, ignoring case, so the texts
            // "10" and "9" put 10 first.
            return string.Compare(RenreBex.Common.Utility.ToString(x.ID), RenreBex.Common.Utility.ToString(y.ID), true);
        }

    }
}
