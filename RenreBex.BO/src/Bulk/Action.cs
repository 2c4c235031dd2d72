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

        /// <summary>
        /// ForWhat is the kind of item the action changes, OnWhat what it assigns to them; the
        /// arrays below hold the assigned items.
        /// </summary>
        public What ForWhat { get; set; }

        public Using OnWhat { get; set; }

        public Hierarchy[] Hierarchies { get; set; }

        public Module[] Scopes { get; set; }

        public Groups[] ProductGroup { get; set; }

        public DiscountGroup[] ProductDiscountGroup { get; set; }

        public ProductClass[] ProductClass { get; set; }

        public Family[] ProductFamily { get; set; }

        public ProductType ProductType { get; set; }
    }
}
