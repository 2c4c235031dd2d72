/*
 * Maps a product document through SolrNet attributes: Id is the unique key, four named fields get
 * typed properties, and the remaining fields collect in OtherFields.
 */
using System.Collections.Generic;
using SolrNet.Attributes;

namespace RenreBex.BO.Solr
{
    public class SolrProduct
    {
        [SolrUniqueKey("Id")]
        public long Id { get; set; }

        [SolrField("ProductId")]
        public int ProductId { get; set; }

        /// <summary>
        /// A multi-valued field whose entries may be null.
        /// </summary>
        [SolrField("CategoryId")]
        public ICollection<int?> CategoryId { get; set; }

        [SolrField("CatalogItemNo")]
        public string CatalogItemNo { get; set; }

        [SolrField("CategoryName")]
        public ICollection<string> CategoryName { get; set; }

        [SolrField("*")]
        public IDictionary<string, object> OtherFields { get; set; }
    }
}
