/*
 * Declares two enums that are exchanged through data contracts: one naming fixed numeric IDs and
 * one naming shipping carriers. DataContractSerializer writes each member by its name, not its
 * number, so renaming a member changes the serialized form. Changing a member's number changes
 * what casts and stored integers map to.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    /// <summary>
    /// The values are not contiguous and none is 0, so default(OrderTrackingEnum) has no name.
    /// Casting any other int also succeeds without error, so use Enum.IsDefined when membership
    /// matters.
    /// </summary>
    [DataContract]
    public enum OrderTrackingEnum
    {
        /// <summary>
        /// Every member needs EnumMember, because DataContractSerializer throws when it writes a
        /// value of this contract enum that lacks the attribute.
        /// </summary>
        [EnumMember]
        ORANGECOUNTY = 23000,
        [EnumMember]
        SEASONALDIRECT = 22314,
        [EnumMember]
        WESTCHESTER = 22318,
        [EnumMember]
        SWIMMINGPOOLCENTER = 22347,
        [EnumMember]
        DOVERPOOLS = 23757,
        [EnumMember]
        GORLINPOOLS = 22827,
        [EnumMember]
        RECSPEC = 22938,
        [EnumMember]
        SWIMMINGPOOLSUPPLIES = 23081,
        [EnumMember]
        POOLIT = 23593,
        [EnumMember]
        POOLCOMMANDERS = 23573,
        [EnumMember]
        SULLIVANPOOLS = 23266,
        [EnumMember]
        BERMUDAPOOLSUPPLIES = 23608,
        [EnumMember]
        MASSPOOLS = 22651,
        [EnumMember]
        ANTHONYSYLVANPOOLS = 22579,
        [EnumMember]
        CORDOVA = 114532,
        [EnumMember]
        HOOTENS = 100208,
        [EnumMember]
        VALLEYIMPLEMENTCO = 115241,
        [EnumMember]
        COITANDHEWES = 115266,
        [EnumMember]
        DISCBINEDOCTOR = 128473,
        [EnumMember]
        FLATTOWNFARMSUPPLY = 124047,
        [EnumMember]
        KADDATZ = 100371,
        [EnumMember]
        KCWELDING = 108211,
        [EnumMember]
        SCHRAMSHEEDS = 117436,
        [EnumMember]
        JOHNLEROYTOMLINSON = 115569,
        [EnumMember]
        TOSCHPARTS = 122268,
        [EnumMember]
        SANDSEQUIPMENT = 117855,
        [EnumMember]
        SCHOENFELDFARMANDTRACTOR = 128357,
        [EnumMember]
        SMALLFARMINNOVATIONS = 112510,
        [EnumMember]
        WESTEXFIRE = 100709,
        [EnumMember]
        THORNWELL = 105116,
        [EnumMember]
        WHOLESALETRACTORPARTS = 120581,
        [EnumMember]
        TRIPLEDUBYAEQUIPMENT = 130244,
        [EnumMember]
        QUALITYFARMSUPPLY = 115398,
        [EnumMember]
        AUSTINCOUNTY = 109603,
        [EnumMember]
        JONESFARMSUPPLIES = 123819,
        [EnumMember]
        BIGFOOTPARTS = 115398,
        [EnumMember]
        TITANMACHINERY = 127873,
        [EnumMember]
        CROPSTAR = 130361,
        [EnumMember]
        FARMRANCHSTORE = 114894,
        [EnumMember]
        HYDRAULICSBEARINGSUPPLY = 107576,
        [EnumMember]
        BECKSFARM = 101167,
        [EnumMember]
        FARMPARTS = 117925
    }
    

    /// <summary>
    /// Carriers are numbered from 1, so an unset ShipType field, whose value is 0, matches no
    /// carrier and is written without a member name.
    /// </summary>
    [DataContract]
    public enum ShipType
    {
        [EnumMember]
        FEDEX = 1,
        [EnumMember]
        FEDEXFREIGHT = 2,
        [EnumMember]
        UPS = 3,
        [EnumMember]
        USPS = 4,
    }
}
