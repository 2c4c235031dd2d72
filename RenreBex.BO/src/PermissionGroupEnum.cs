/*
 * Declares the permission enums. PermissionGroupEnum's non-zero values 1, 2 and 4 are distinct
 * bits, so 1 | 2 gives 3, which has no name. Only PermissionGroupEnum is marked for data
 * contracts; the type, name and action enums below carry no serialization attributes.
 */
using System;
using System.Runtime.Serialization;


namespace RenreBex.BO
{
    [DataContract]
    public enum PermissionGroupEnum
    {
        [EnumMember]
        None = 0,
        [EnumMember]
        SelfAndGroup = 1,
        [EnumMember]
        AdminAndMasterAdmin = 2,
        [EnumMember]
        Others = 4
    }

    public enum PermissionGroupType
    { 
        Attribute  = 0,
        Catalog    = 1,
        Hierarchy  = 2,
        Category   = 3,
        Product    = 4
    }
    public enum PermissionName
    { 
        HomePage    = 0,
    }
    public enum PermissionType
    {
        CANVIEW     = 0,
        CANEDIT     = 1,
        CANDELETE   = 2
    }
}
