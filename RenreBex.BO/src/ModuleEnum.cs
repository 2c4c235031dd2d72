/*
 * Numbers the application modules 1 to 5; with no zero member, default(ModuleEnum) has no name.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum ModuleEnum
    {
        [EnumMember]
        B2BCENTRAL = 1,

        [EnumMember]
        OUTPUT = 2,

        [EnumMember]
        DEALERPORTAL=3,

        [EnumMember]
        BOOST = 4,

        [EnumMember]
        APP = 5
    }
}
