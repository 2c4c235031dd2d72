/*
 * Holds one product question, either copied from a row by the CDataRow constructor or built empty
 * for serialization.
 */
using System.Runtime.Serialization;

namespace RenreBex.BO
{
   [DataContract]
   public class Questions
    {
        public const string QUESPRODUCTID = "qproductid";
        public const string QUESID = "questionId";
        public const string QUESNAME = "questionName";
        public const string QUESVALUE = "questionValue";

        public Questions() { }
        public Questions(CDataRow cdrow)
        {
            // ID takes the qproductid column, not the question's id; Qid takes questionId.
            this.ID = cdrow.IntValue(QUESPRODUCTID);
            this.Qid = cdrow.IntValue(QUESID);
            this.Name = cdrow.StringValue(QUESNAME);
            this.Value = cdrow.StringValue(QUESVALUE);
        }
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public int Qid { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}
