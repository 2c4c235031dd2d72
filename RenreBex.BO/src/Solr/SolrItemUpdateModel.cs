/*
 * Maps a Solr document for updates: the Id unique key, plus any other fields collected by name in
 * OtherFields.
 */
using System.Collections.Generic;
using SolrNet.Attributes;

namespace RenreBex.BO.Solr
{
    public class SolrItemUpdateModel
    {
     
        [SolrUniqueKey("Id")]
        public long Id { get; set; }
        public string Boost { get; set; }

        [SolrField("*")]
        public IDictionary<string, object> OtherFields { get; set; }
    }
}
