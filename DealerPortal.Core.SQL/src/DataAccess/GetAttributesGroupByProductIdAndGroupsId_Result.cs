/*
 * Carries one attribute of a product within an attribute group, with its value as string or
 * number, metadata, data type, mandatory and multiline flags, sort order and MFGNO.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetAttributesGroupByProductIdAndGroupsId_Result
    {
        /// <summary>
        /// Every int field here is nullable, so any id may be missing.
        /// </summary>
        public Nullable<int> proagtypeid { get; set; }
        public Nullable<int> pattributeId { get; set; }
        public string pattributeName { get; set; }
        public Nullable<bool> pisMandatory { get; set; }
        public string pstringValue { get; set; }
        public Nullable<decimal> pnumericValue { get; set; }
        public string pmetadata { get; set; }
        public string pdataType { get; set; }
        public Nullable<int> pattributeTypeId { get; set; }
        public Nullable<bool> pattributeismultiline { get; set; }
        public Nullable<int> psortorder { get; set; }
        public string MFGNO { get; set; }
    }
}
