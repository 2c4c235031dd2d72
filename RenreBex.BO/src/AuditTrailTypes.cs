/*
 * Names the kinds of record an audit trail entry refers to, serialized by their explicit integer
 * values. The numbers do not follow declaration order: USERGROUP (12) and SUPPLIER (11) sit among
 * the attribute members and 10 is unused, so a stored value depends only on these assignments.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum AuditTrailTypes
    {
        
        [EnumMember]
        CATALOG = 1,

        [EnumMember]
        HIERARCHY = 2,

        [EnumMember]
        PRODUCT = 3,

        [EnumMember]
        CATEGORY = 4,

        [EnumMember]
        PRODUCTCLASS = 5,

        [EnumMember]
        PRODUCTDISCOUNTGROUP = 6,

        [EnumMember]
        PRODUCTGROUP = 7,

        [EnumMember]
        PRODUCTFAMILY = 8,

        [EnumMember]
        PRODUCTTYPE = 9,
                
        [EnumMember]
        ATTRIBUTE = 13,

        [EnumMember]
        ADMINPRODUCTATTRIBUTE = 14,

        [EnumMember]
        USERGROUP = 12,


        [EnumMember]
        ADMINCATEGORYATTRIBUTE = 15,

        [EnumMember]
        SUPPLIER = 11
    }
}
