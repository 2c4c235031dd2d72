using System;
using System.Data.SqlClient;
using System.Runtime.Serialization;
using RenreBex.Common;

namespace RenreBex.BO.Bulk
{
    /// <summary>
    /// Bulk catalog action; none of its properties carry DataMember, so with DataContract none of
    /// them are serialized.
    /// </summary>
    [DataContract()]
    public class Action
    {
        public ActionType Type { get; set; }

        public What What { get; set; }

        public Category[] Categories { get; set; }

        public Product[] Products { get; set; }

        public ProductAttribute ProductAttribute { get; set; }
        
        public ProductAttribute ProductAttributeAtternate { get; set; }
    }
}
