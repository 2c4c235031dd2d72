/*
 * Holds a state's id, name and code for data-contract serialization, read from a CDataRow by the
 * three column constants; StoreFront builds one from its own row when StateID is present.
 */
using System.Runtime.Serialization;
namespace RenreBex.BO
{
    [DataContract]
    public class State
    {

        public const string STATENAME = "StateName";
        public const string STATEID = "StateID";
        public const string STATECODE = "StateCode";
        public State()
        { }
        public State(CDataRow cdRow)
        {
            ID = cdRow.IntValue(STATEID);
            Name = cdRow.StringValue(STATENAME);
            Code = cdRow.StringValue(STATECODE);
        }
        [DataMember]
        public int ID{get;set;}
        [DataMember]
        public string Name{get;set;}
        [DataMember]
        public string Code{get;set;}


    }
}
