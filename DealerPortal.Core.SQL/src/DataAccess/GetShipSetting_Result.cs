/*
 * Holds two nullable shipping flags: AllowShipforZip and AllowShipMyInventory.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetShipSetting_Result
    {
        public Nullable<bool> AllowShipforZip { get; set; }
        public Nullable<bool> AllowShipMyInventory { get; set; }
    }
}
