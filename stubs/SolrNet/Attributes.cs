// Stand-in for SolrNet (not served here): the mapping attributes the BO classes carry.
using System;

namespace SolrNet.Attributes
{
    /// <summary>Maps a property to the Solr field of the given name ("*" for a dynamic field map).</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SolrFieldAttribute : Attribute
    {
        public SolrFieldAttribute() { }

        public SolrFieldAttribute(string fieldName)
        {
            FieldName = fieldName;
        }

        public string FieldName { get; set; }
    }

    /// <summary>Marks the property that holds the document's unique key.</summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
    public class SolrUniqueKeyAttribute : SolrFieldAttribute
    {
        public SolrUniqueKeyAttribute() { }

        public SolrUniqueKeyAttribute(string fieldName) : base(fieldName) { }
    }
}
