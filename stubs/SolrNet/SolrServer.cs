// Stand-in for SolrNet (not served here): the operations of one core, as JSON over the connection.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json.Linq;
using SolrNet.Attributes;
using SolrNet.Commands.Parameters;

namespace SolrNet.Impl
{
    /// <summary>
    /// Sends adds, deletes and commands to "/update" and queries to "/select" (wt=json), mapping
    /// each property marked SolrField (or SolrUniqueKey) to the field it names; a "*" dictionary
    /// holds the fields no other property maps.
    /// </summary>
    public class SolrServer<T> : ISolrOperations<T>
    {
        /// <summary>Rows asked for when the caller gives none, so every match comes back.</summary>
        public const int DefaultRows = 100000000;

        private readonly ISolrConnection connection;
        private readonly Dictionary<PropertyInfo, string> fields;

        /// <summary>
        /// This stub builds from a connection alone and reads the SolrField and SolrUniqueKey
        /// attributes itself, unlike SolrNet, whose SolrServer takes other SolrNet services rather
        /// than a connection.
        /// </summary>
        public SolrServer(ISolrConnection connection)
        {
            this.connection = connection;
            fields = new Dictionary<PropertyInfo, string>();
            foreach (PropertyInfo property in typeof(T).GetProperties())
            {
                SolrFieldAttribute attribute = (SolrFieldAttribute)property.GetCustomAttributes(typeof(SolrFieldAttribute), true).FirstOrDefault();
                if (attribute != null)
                    fields[property] = attribute.FieldName ?? property.Name;
            }
        }

        public void AddRange(IEnumerable<T> docs)
        {
            JArray array = new JArray();
            foreach (T doc in docs)
                array.Add(ToJson(doc));
            // The added documents go out as a JSON array, unlike SolrNet, which sends an XML add
            // message.
            connection.Post("/update", array.ToString());
        }

        /// <summary>Changes the given fields of the document with that unique key ({"field": {"set": value}}).</summary>
        public void AtomicUpdate(string uniqueKey, IEnumerable<AtomicUpdateSpec> updateSpecs)
        {
            JObject doc = new JObject();
            doc[fields.First(f => f.Key.IsDefined(typeof(SolrUniqueKeyAttribute), true)).Value] = uniqueKey;
            foreach (AtomicUpdateSpec spec in updateSpecs)
                doc[spec.Field] = new JObject(new JProperty(spec.Type.ToString().ToLowerInvariant(), spec.Value));
            connection.Post("/update", new JArray(doc).ToString());
        }

        public void Commit()
        {
            Command("commit");
        }

        public void Optimize()
        {
            Command("optimize");
        }

        public void Rollback()
        {
            Command("rollback");
        }

        public void BuildSpellCheckDictionary()
        {
            connection.Get("/select", new Dictionary<string, string> { { "q", "*:*" }, { "rows", "0" }, { "spellcheck", "true" }, { "spellcheck.build", "true" }, { "wt", "json" } });
        }

        public void Delete(IEnumerable<string> ids)
        {
            connection.Post("/update", new JObject(new JProperty("delete", new JArray(ids.ToArray()))).ToString());
        }

        public void Delete(ISolrQuery q)
        {
            connection.Post("/update", new JObject(new JProperty("delete", new JObject(new JProperty("query", q.Query)))).ToString());
        }

        public SolrQueryResults<T> Query(string q)
        {
            return Query(new SolrQuery(q), (QueryOptions)null);
        }

        public SolrQueryResults<T> Query(string q, QueryOptions options)
        {
            return Query(new SolrQuery(q), options);
        }

        public SolrQueryResults<T> Query(string q, ICollection<SortOrder> orders)
        {
            return Query(new SolrQuery(q), orders);
        }

        public SolrQueryResults<T> Query(ISolrQuery q)
        {
            return Query(q, (QueryOptions)null);
        }

        public SolrQueryResults<T> Query(ISolrQuery q, ICollection<SortOrder> orders)
        {
            return Query(q, new QueryOptions { OrderBy = orders });
        }

        public SolrQueryResults<T> Query(ISolrQuery q, QueryOptions options)
        {
            List<KeyValuePair<string, string>> parameters = new List<KeyValuePair<string, string>>();
            parameters.Add(new KeyValuePair<string, string>("q", q.Query));
            if (options != null && options.Start.HasValue)
                parameters.Add(new KeyValuePair<string, string>("start", options.Start.Value.ToString(CultureInfo.InvariantCulture)));
            int rows = options != null && options.Rows.HasValue ? options.Rows.Value : DefaultRows;
            parameters.Add(new KeyValuePair<string, string>("rows", rows.ToString(CultureInfo.InvariantCulture)));
            if (options != null && options.OrderBy != null && options.OrderBy.Count > 0)
                parameters.Add(new KeyValuePair<string, string>("sort", string.Join(",", options.OrderBy.Select(o => o.ToString()))));
            if (options != null && options.FilterQueries != null)
                foreach (ISolrQuery filter in options.FilterQueries)
                    parameters.Add(new KeyValuePair<string, string>("fq", filter.Query));
            parameters.Add(new KeyValuePair<string, string>("wt", "json"));

            // This stub asks for wt=json and reads the JSON response, unlike SolrNet, which parses
            // Solr's XML response.
            JObject response = (JObject)JObject.Parse(connection.Get("/select", parameters))["response"];
            SolrQueryResults<T> results = new SolrQueryResults<T>();
            results.NumFound = (int)response["numFound"];
            foreach (JObject doc in response["docs"])
                results.Add(FromJson(doc));
            return results;
        }

        private void Command(string name)
        {
            connection.Post("/update", new JObject(new JProperty(name, new JObject())).ToString());
        }

        private JObject ToJson(T doc)
        {
            JObject json = new JObject();
            foreach (KeyValuePair<PropertyInfo, string> field in fields)
            {
                object value = field.Key.GetValue(doc, null);
                if (value == null)
                    continue;
                if (field.Value == "*" && value is IDictionary)
                {
                    foreach (DictionaryEntry entry in (IDictionary)value)
                        if (entry.Value != null)
                            json[entry.Key.ToString()] = ToToken(entry.Value);
                }
                else
                    json[field.Value] = ToToken(value);
            }
            return json;
        }

        private static JToken ToToken(object value)
        {
            if (value is DateTime)
                return ((DateTime)value).ToString("yyyy-MM-dd'T'HH:mm:ss.FFFFFFF'Z'", CultureInfo.InvariantCulture);
            return JToken.FromObject(value);
        }

        private T FromJson(JObject doc)
        {
            T result = Activator.CreateInstance<T>();
            HashSet<string> mapped = new HashSet<string>(fields.Values);
            foreach (KeyValuePair<PropertyInfo, string> field in fields)
            {
                Type type = field.Key.PropertyType;
                if (field.Value == "*")
                {
                    Dictionary<string, object> others = new Dictionary<string, object>();
                    foreach (JProperty property in doc.Properties().Where(p => !mapped.Contains(p.Name)))
                        others[property.Name] = property.Value is JArray ? property.Value.ToObject<List<object>>() : ((JValue)property.Value).Value;
                    field.Key.SetValue(result, others, null);
                    continue;
                }
                JToken token = doc[field.Value];
                if (token == null || token.Type == JTokenType.Null)
                    continue;
                bool many = type != typeof(string) && typeof(IEnumerable).IsAssignableFrom(type);
                if (token is JArray && !many)
                    token = token.First;
                else if (!(token is JArray) && many)
                    token = new JArray(token);
                if (token != null)
                    field.Key.SetValue(result, token.ToObject(type), null);
            }
            return result;
        }
    }
}
