/*
 * Steps an export reports while it runs, from IDLE (0) through hierarchy, category and product
 * fetching to creating and saving the file (5).
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContract]
    public enum ExportAction
    {
        [EnumMember]
        IDLE=0,

        [EnumMember]
        GETCATEGORYHIERARCHY=1,

        [EnumMember]
        CATEGORYPROCESSING=2,

        [EnumMember]
        GETTINGPRODUCTS=3,

        [EnumMember]
        CREATEFILE=4,
        
        [EnumMember]
        SAVEDFILE=5
    }
}
