/*
 * Holds a free shipping flag that may also be null.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetFreeShipProduct_Result
    {
        public Nullable<bool> FreeShip { get; set; }
    }
}
