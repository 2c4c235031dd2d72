/*
 * Pushes product data from the database into a Solr index through SolrNet. SolrService entry
 * points ask the DAL Solr object to update and return product rows, wrap a row in SolrData and map
 * it by reflection into a SolrItemUpdateModel with SetSolrDocutment. SolrUpdateItem then posts the
 * atomic-update JSON from CreateUpdateJson to the core's update handler and commits, optimizes and
 * rebuilds the spellcheck dictionary. Deletions of inactive-category and assembly documents go
 * through SolrNet's ISolrOperations instead. Each SolrService method is gated on the SolrEnable
 * app setting, and Solr operations and the connection are resolved from the CommonServiceLocator,
 * so both must be registered before any call.
 */
#region "Using"
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using RenreBex.BO;
using CommonServiceLocator;
using SolrNet;
using SolrNet.Impl;
using SolrNet.Utils;
using System.Net;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using RenreBex.BO.Solr;
using RenreBex.DAL;
using RenreBex.Common;
using System.Linq;
using Newtonsoft.Json;
#endregion

namespace RenreBex.BLL.Solr
{
    /// <summary>
    /// Holds one DAL Solr instance that serves the database reads and updates run before each index
    /// write.
    /// </summary>
    public class SolrService
    {
        private RenreBex.DAL.Solr ObjSolr = new DAL.Solr();

        /// <summary>
        /// Writes one document and makes it visible. PostJson sends the update, Commit makes it
        /// searchable, Optimize merges index segments and BuildSpellCheckDictionary refreshes
        /// spelling suggestions. Because all three follow every single document, a bulk run pays
        /// them once per product.
        /// </summary>
        public void SolrUpdateItem(SolrItemUpdateModel SolrItemUpdateModel)
        {
            if (ConfigurationManager.AppSettings["SolrEnable"].ToLower() == "true")
            {
                var solr = ServiceLocator.Current.GetInstance<ISolrOperations<SolrItemUpdateModel>>();
                try
                {
                    // The raw connection is needed because the update is posted as hand-built JSON
                    // through the PostJson extension, not through SolrNet's typed Add.
                    var connection = ServiceLocator.Current.GetInstance<ISolrConnection>();
                    connection.PostJson(SolrHelpers.CreateUpdateJson(SolrItemUpdateModel));

                    solr.Commit();
                    solr.Optimize();
                    solr.BuildSpellCheckDictionary();
                }
                catch (Exception)
                {
                    // Errors reach the caller unchanged and with no Rollback, unlike the two
                    // delete methods below.
                    throw;
                }
            }
        }

        /// <summary>
        /// Deletes from the index every document whose id is in the first column of the first table
        /// from GetInActiveCategory. The ids are passed as strings to SolrNet's delete by id.
        /// </summary>
        public void SolrDeleteInactiveItems()
        {
            if (ConfigurationManager.AppSettings["SolrEnable"].ToLower() == "true")
            {
                var solr = ServiceLocator.Current.GetInstance<ISolrOperations<SolrItemUpdateModel>>();
                try
                {
                    var dataSet = ObjSolr.GetInActiveCategory();
                    // When Utility.ValidateDataSet rejects the result, nothing is deleted and no
                    // commit or optimize is sent.
                    if (Utility.ValidateDataSet(dataSet))
                    {
                        DataTable dtbl = dataSet.Tables[0];
                        int rowcount = dtbl.Rows.Count;
                        List<string> li = new List<string>();
                        for (int i = 0; i < rowcount; i++)
                        {
                            // A DBNull cell becomes an empty string id here, because
                            // DBNull.ToString returns "".
                            li.Add(dtbl.Rows[i].ItemArray[0].ToString());
                        }

                        var connection = ServiceLocator.Current.GetInstance<ISolrConnection>();
                        solr.Delete(li);
                        solr.Commit();
                        solr.Optimize();
                        solr.BuildSpellCheckDictionary();
                    }
                }
                catch
                {
                    // Rollback discards uncommitted changes on the Solr side. The exception is
                    // swallowed, so callers such as UpdateProduct carry on as if the delete
                    // succeeded.
                    solr.Rollback();
                }
            }
        }

        /// <summary>
        /// Refreshes one product. UpdateSolrProduct runs first, then GetSolrData reads the row to
        /// index, and only that row's first record becomes a document. SolrDeleteInactiveItems runs
        /// afterwards even when no row came back.
        /// </summary>
        public void UpdateProduct(int AProductId)
        {
            if (Utility.ToBool(ConfigurationManager.AppSettings["SolrEnable"].ToLower()))
            {
                try
                {
                    ObjSolr.UpdateSolrProduct(AProductId);

                    DataSet dataSet = ObjSolr.GetSolrData(AProductId);
                    SolrData _SolrData = null;
                    if (Utility.ValidateDataSet(dataSet))
                    {
                        DataTable dtbl = dataSet.Tables[0];
                        int rowcount = dtbl.Rows.Count;
                        // Only row 0 is used, and any further rows for the same product are
                        // ignored.
                        _SolrData = new SolrData(new CDataRow(dtbl.Rows[0]));
                    }
                    if (_SolrData != null)
                    {
                        // The document id starts as AProductId. SetSolrDocutment replaces it with
                        // the row's Id when the row's IsAssembly is true.
                        SolrUpdateItem(_SolrData.SetSolrDocutment(AProductId));
                    }
                    // This runs on every call, so updating N products through SolrUpdateItems or
                    // UpdateSolrWithCatId repeats the inactive delete N times.
                    SolrDeleteInactiveItems();
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Follows the same flow as UpdateProduct, but starts with UpdateSolrProductCreate and does
        /// not run SolrDeleteInactiveItems afterwards.
        /// </summary>
        public void InsertSolrProduct(int AProductId)
        {
            if (ConfigurationManager.AppSettings["SolrEnable"].ToLower() == "true")
            {
                try
                {
                    ObjSolr.UpdateSolrProductCreate(AProductId);
                    DataSet dataSet = ObjSolr.GetSolrData(AProductId);
                    SolrData _SolrData = null;
                    if (Utility.ValidateDataSet(dataSet))
                    {
                        DataTable dtbl = dataSet.Tables[0];
                        int rowcount = dtbl.Rows.Count;
                        _SolrData = new SolrData(new CDataRow(dtbl.Rows[0]));
                    }
                    if (_SolrData != null)
                    {
                        SolrUpdateItem(_SolrData.SetSolrDocutment(AProductId));
                    }
                }
                catch (Exception ex)
                {
                    throw ex;
                }
            }
        }

        /// <summary>
        /// Splits a comma-separated id list and updates each product in order. For example, "12,
        /// 7,,30" splits into "12", " 7", "" and "30"; the empty entry is dropped and trimming
        /// leaves 12, 7 and 30. An entry of only spaces passes the filter, trims to "" and makes
        /// Int32.Parse throw a FormatException before any product is updated, because the whole
        /// list is parsed first.
        /// </summary>
        internal void SolrUpdateItems(string productId)
        {
            if (ConfigurationManager.AppSettings["SolrEnable"].ToLower() == "true")
            {
                List<string> items = productId.Split(',').Where(y => y != "").Select(x => x.Trim()).ToList();
                List<int> li = items.Select(x => Int32.Parse(x)).ToList();
                foreach (int AProductId in li)
                {
                    UpdateProduct(AProductId);
                }
            }
        }

        /// <summary>
        /// Reindexes every product id that GetSolrCatagory returns in its first column.
        /// SolrDeleteInactiveItems runs once more at the end, even when the category yields no
        /// products.
        /// </summary>
        public void UpdateSolrWithCatId(int CategoryId)
        {
            if (ConfigurationManager.AppSettings["SolrEnable"].ToLower() == "true")
            {
                DataSet dataSet = ObjSolr.GetSolrCatagory(CategoryId);
                List<int> li = new List<int>();
                if (Utility.ValidateDataSet(dataSet))
                {
                    for (int j = 0; j < dataSet.Tables[0].Rows.Count; j++)
                    {
                        // A DBNull id cell makes Convert.ToInt32 throw an InvalidCastException
                        // while the list is built, so no product of the category is updated.
                        li.Add(Convert.ToInt32(dataSet.Tables[0].Rows[j].ItemArray[0]));
                    }
                }
                foreach (int AProductId in li)
                {
                    UpdateProduct(AProductId);
                }
                SolrDeleteInactiveItems();
            }
        }

        /// <summary>
        /// Rebuilds the assembly documents. UpdateAndGetAllAssembly returns their rows,
        /// DeletedAllAssembly removes every document with IsAssembly true, and then each row is
        /// written again. The delete happens only when rows came back, so an empty result leaves
        /// the existing assembly documents in place.
        /// </summary>
        public void UpdateSolrAllAssembly()
        {
            if (ConfigurationManager.AppSettings["SolrEnable"].ToLower() == "true")
            {
                DataSet dataSet = ObjSolr.UpdateAndGetAllAssembly();
                SolrData _SolrData = null;
                if (Utility.ValidateDataSet(dataSet))
                {
                    DataTable dtbl = dataSet.Tables[0];
                    int rowcount = dtbl.Rows.Count;
                    // Because the delete comes before the writes, assemblies are missing from the
                    // index while the loop runs. Each SolrUpdateItem commits, so they reappear one
                    // by one.
                    DeletedAllAssembly();
                    for (int i = 0; i < rowcount; i++)
                    {
                        _SolrData = new SolrData(new CDataRow(dtbl.Rows[i]));
                        if (_SolrData != null)
                        {
                            // The row's own ProductId is passed in. SetSolrDocutment then switches
                            // the key to the row's Id when its IsAssembly is true.
                            SolrUpdateItem(_SolrData.SetSolrDocutment(_SolrData.ProductId));
                        }
                    }
                }
                SolrDeleteInactiveItems();
            }
        }

        /// <summary>
        /// Deletes by query rather than by id, matching every document whose IsAssembly field is
        /// true, and then commits. A failure is rolled back and swallowed, so UpdateSolrAllAssembly
        /// goes on to write the rows.
        /// </summary>
        private void DeletedAllAssembly()
        {
            if (ConfigurationManager.AppSettings["SolrEnable"].ToLower() == "true")
            {
                var solr = ServiceLocator.Current.GetInstance<ISolrOperations<SolrItemUpdateModel>>();
                try
                {
                    var query = new SolrQueryByField("IsAssembly", "true");
                    solr.Delete(query);
                    solr.Commit();
                    solr.Optimize();
                    solr.BuildSpellCheckDictionary();
                }
                catch
                {
                    solr.Rollback();
                }
            }
        }
    }

    /// <summary>
    /// Holds reflection-based mappers from row objects to Solr documents, the JSON builder for
    /// atomic updates and the raw HTTP post that sends it.
    /// </summary>
    public static class SolrHelpers
    {
        /// <summary>
        /// Builds one SolrProduct per input object by routing each public property of T by name. Id
        /// and ProductId become numbers, with 0 when the value is null, and CategoryId becomes a
        /// one-element list. CategoryName and CatName_1 to CatName_6 are split on '_', while Url
        /// and CategoryData are split on the literal "_next_". Electronic_Millivolt is skipped, and
        /// every other property goes into OtherFields.
        /// </summary>
        public static IEnumerable<SolrProduct> SetSolrDocument<T>(this IEnumerable<T> objects)
        {
            List<SolrProduct> solrProductCollection = new List<SolrProduct>();
            Type t = typeof(T);
            List<System.Reflection.PropertyInfo> ParentArray = t.GetProperties().ToList();
            int ParentArrayCount = ParentArray.Count;
            foreach (T Data in objects)
            {
                SolrProduct _SolrProduct = new SolrProduct();
                _SolrProduct.OtherFields = new Dictionary<string, object>();
                for (int i = 0; i < ParentArrayCount; i++)
                {
                    // GetValue returns the value's ToString text, or "" for null, so PropertyValue
                    // holds a string typed as object.
                    var PropertyValue = GetValue(Data.GetType().GetProperty(ParentArray[i].Name).GetValue(Data, null));
                    if (ParentArray[i].Name == "Id")
                    {
                        // PropertyValue is typed object, so this is a reference comparison. It
                        // matches the "" literal that GetValue returns for null, so a null Id maps
                        // to 0.
                        if (PropertyValue != "")
                            _SolrProduct.Id = Convert.ToInt64(PropertyValue);
                        else
                            _SolrProduct.Id = 0;
                    }
                    else if (ParentArray[i].Name == "ProductId")
                    {
                        if (PropertyValue != "")
                            _SolrProduct.ProductId = Convert.ToInt32(PropertyValue);
                        else
                            _SolrProduct.ProductId = 0;
                    }
                    else if (ParentArray[i].Name == "CatalogItemNo")
                    {
                        _SolrProduct.CatalogItemNo = PropertyValue.ToString();
                    }

                    else if (ParentArray[i].Name == "CategoryName")
                    {
                        // For example, "Tools_Drills " is trimmed and split into ["Tools",
                        // "Drills"]. A value without '_' becomes a one-element list.
                        _SolrProduct.CategoryName = PropertyValue.ToString().Trim().Split('_').ToList();
                    }
                    else if (ParentArray[i].Name == "CategoryId")
                    {
                        if (PropertyValue != "")
                            _SolrProduct.CategoryId = new List<int?>() { Convert.ToInt32(PropertyValue) };
                        else
                            _SolrProduct.CategoryId = new List<int?>() { 0 };
                    }
                    else if (ParentArray[i].Name == "Electronic_Millivolt")
                    {
                    }
                    else if (ParentArray[i].Name == "Url" || ParentArray[i].Name == "CategoryData")
                    {
                        // These properties pack several values joined by "_next_". For example,
                        // "a_next_b" becomes ["a", "b"], and an empty value becomes [""].
                        var split = new[] { "_next_" };
                        _SolrProduct.OtherFields.Add(ParentArray[i].Name, PropertyValue.ToString().Trim().Split(split, StringSplitOptions.None).ToList());
                    }
                    else if (ParentArray[i].Name == "CatName_1" || ParentArray[i].Name == "CatName_2" || ParentArray[i].Name == "CatName_3" || ParentArray[i].Name == "CatName_4" || ParentArray[i].Name == "CatName_5" || ParentArray[i].Name == "CatName_6")
                    {
                        _SolrProduct.OtherFields.Add(ParentArray[i].Name, PropertyValue.ToString().Trim().Split('_').ToList());
                    }
                    else
                    {
                        // Any other property is stored as its string form, so numbers and booleans
                        // reach OtherFields as text.
                        _SolrProduct.OtherFields.Add(ParentArray[i].Name, PropertyValue);
                    }
                }
                solrProductCollection.Add(_SolrProduct);
            }
            return solrProductCollection;
        }

        /// <summary>
        /// Matches one character, or the pair &amp;&amp; or ||, that carries meaning in Solr/Lucene
        /// query syntax, such as + - ! ( ) [ ] { } ^ " ~ : ; \ ? * /.
        /// </summary>
        public static readonly Regex SpecialCharactersRx = new Regex(@"(\+|\-|\&\&|\|\||\!|\{|\}|\[|\]|\^|\(|\)|\""|\~|\:|\;|\\|\?|\*|\/)",
                                                                     RegexOptions.Compiled);

        /// <summary>
        /// Normalizes a property value to text and maps null to "", so later Trim, Split and
        /// Convert calls always receive an object.
        /// </summary>
        private static object GetValue(object Value)
        {
            if (Value == null)
            {
                return "";
            }
            else
            {
                return Value.ToString();
            }
        }

        /// <summary>
        /// Create Json to Update existing item
        /// </summary>
        /// <param name="_SolrItemUpdateModel"></param>
        /// <returns></returns>
        internal static string CreateUpdateJson(SolrItemUpdateModel _SolrItemUpdateModel)
        {
            // The JSON is built by string concatenation. Every value is written as a JSON string
            // literal (JsonConvert.ToString); scalar values are HTML-encoded first.
            var sb = string.Format("{{ \"Id\":\"{0}\",", _SolrItemUpdateModel.Id);

            // Each OtherFields entry becomes "name": {"set": value}, and Solr's set modifier
            // replaces that one field on the stored document whose key is Id.
            foreach (KeyValuePair<string, object> kvp in _SolrItemUpdateModel.OtherFields)
            {
                // Only a value whose runtime type is exactly List<string> is written as a JSON
                // array. Any other type falls through to the scalar branches and is written as its
                // ToString text.
                if (kvp.Value.GetType().ToString() == "System.Collections.Generic.List`1[System.String]")
                {
                    List<string> mList = (List<string>)kvp.Value;
                    var listvalues = "[";
                    int n = 0;
                    foreach (string a in mList)
                    {
                        listvalues += JsonConvert.ToString(a);
                        // The result of Replace is discarded, so an apostrophe stays as it is, as a
                        // JSON string allows.
                        listvalues.Replace("'", "\\'");
                        // The comma is decided by position, so every element but the last gets
                        // one, a duplicate of the last included.
                        if (++n < mList.Count)
                        {
                            listvalues = listvalues + ",";
                        }
                    }
                    listvalues = listvalues + "]";
                    sb += string.Format("\"{0}\": {{\"set\":{1}}}", kvp.Key.ToString(), listvalues);
                }
                else if (kvp.Key.ToString() == "Electronic_Millivolt")
                {
                    // The Electronic_Millivolt entry is written under the Solr field name
                    // "Electronic/Millivolt", a name no C# property can carry.
                    sb += string.Format("\"{0}\": {{\"set\":{1}}}", "Electronic/Millivolt", JsonConvert.ToString(HttpUtility.HtmlEncode(kvp.Value.ToString())));
                }
                else
                {
                    sb += string.Format("\"{0}\": {{\"set\":{1}}}", kvp.Key.ToString(), JsonConvert.ToString(HttpUtility.HtmlEncode(kvp.Value.ToString())));
                }
                // The comma test compares each key with the last key in the dictionary's
                // enumeration order. Keys are unique, so only the final entry is written without a
                // trailing comma.
                if (_SolrItemUpdateModel.OtherFields.Last().Key != kvp.Key)
                {
                    sb = sb + ",";
                }
            }
            sb = sb + "}";
            // Example: Id 5 with CatalogItemNo "A&B" and CategoryName ["Tools","Drills"] gives
            // {"add":{"doc": { "Id":"5","CatalogItemNo": {"set":"A&amp;B"},"CategoryName":
            // {"set":["Tools","Drills"]}}}}.
            var result = "{\"add\":{\"doc\": " + sb + "}}";
            return result;
        }

        /// <summary>
        /// Posts the JSON to the core's update handler with a plain HttpWebRequest, bypassing
        /// SolrNet's serializer. Connection must be a SolrNet SolrConnection because its ServerURL
        /// is read through a cast; any other ISolrConnection throws an InvalidCastException.
        /// </summary>
        public static void PostJson(this ISolrConnection Connection, string Json)
        {
            try
            {
                // Appends "/update" to the base URL of the connection's core.
                String url = ((SolrConnection)Connection).ServerURL + "/update";
                HttpWebRequest req = (HttpWebRequest)WebRequest.Create(new Uri(url));
                req.Accept = "application/json";
                req.ContentType = "application/json";
                req.Method = "POST";


                // UTF-8, the encoding Solr reads JSON in, so every character is kept as it is.
                UTF8Encoding encoding = new UTF8Encoding();
                byte[] data = encoding.GetBytes(Json);
                // The whole body must be written and the request stream closed before GetResponse
                // sends the request.
                Stream newStream = req.GetRequestStream();
                newStream.Write(data, 0, data.Length);
                newStream.Close();

                // The response is read fully but not used; an HTTP error status surfaces as a
                // WebException from GetResponse. Disposing the response frees its connection.
                using (WebResponse response = req.GetResponse())
                {
                    var dataStream = response.GetResponseStream();
                    var reader = new StreamReader(dataStream);
                    var res = reader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Maps one row object into an atomic-update model keyed by AProductId, putting every
        /// public property except Id into OtherFields. CategoryName, ProductWeight and CatName_1 to
        /// CatName_6 are split on '_', Url and CategoryData are split on "_next_", and Suppliername
        /// is wrapped in a one-element list. Other properties are kept as text. The object must
        /// have an IsAssembly property, because it is read by key afterwards and a missing key
        /// throws a KeyNotFoundException.
        /// </summary>
        public static SolrItemUpdateModel SetSolrDocutment<T>(this T Data, int AProductId)
        {
            try
            {
                SolrItemUpdateModel _SolrItemUpdateModel = new SolrItemUpdateModel();
                _SolrItemUpdateModel.OtherFields = new Dictionary<string, object>();
                _SolrItemUpdateModel.Id = Convert.ToInt64(AProductId);
                Type AppObject = typeof(T);
                List<System.Reflection.PropertyInfo> FieldPoperties = AppObject.GetProperties().ToList();
                int FieldCount = FieldPoperties.Count;
                for (int i = 0; i < FieldCount; i++)
                {
                    var PropertyValue = GetValue(Data.GetType().GetProperty(FieldPoperties[i].Name).GetValue(Data, null));
                    if (FieldPoperties[i].Name == "CategoryName")
                    {
                        _SolrItemUpdateModel.OtherFields.Add(FieldPoperties[i].Name, PropertyValue.ToString().Trim().Split('_').ToList());
                    }
                    else if (FieldPoperties[i].Name == "ProductWeight")
                    {
                        // Boost takes the raw text, such as "2.5", while the field itself is
                        // stored as the list ["2.5"].
                        _SolrItemUpdateModel.Boost = PropertyValue.ToString();
                        _SolrItemUpdateModel.OtherFields.Add(FieldPoperties[i].Name, PropertyValue.ToString().Trim().Split('_').ToList());
                    }
                    else if (FieldPoperties[i].Name == "CategoryId")
                    {
                        if (PropertyValue != "")
                            _SolrItemUpdateModel.OtherFields.Add(FieldPoperties[i].Name, PropertyValue);
                        else
                            _SolrItemUpdateModel.OtherFields.Add(FieldPoperties[i].Name, PropertyValue);
                    }
                    else if (FieldPoperties[i].Name == "Url" || FieldPoperties[i].Name == "CategoryData")
                    {
                        var split = new[] { "_next_" };
                        _SolrItemUpdateModel.OtherFields.Add(FieldPoperties[i].Name, PropertyValue.ToString().Trim().Split(split, StringSplitOptions.None).ToList());
                    }
                    else if (FieldPoperties[i].Name == "CatName_1" || FieldPoperties[i].Name == "CatName_2" || FieldPoperties[i].Name == "CatName_3" || FieldPoperties[i].Name == "CatName_4" || FieldPoperties[i].Name == "CatName_5" || FieldPoperties[i].Name == "CatName_6")
                    {
                        _SolrItemUpdateModel.OtherFields.Add(FieldPoperties[i].Name, PropertyValue.ToString().Trim().Split('_').ToList());
                    }
                    else if (FieldPoperties[i].Name == "Suppliername")
                    {
                        // Suppliername is not split, so a name such as "A_B" stays the single
                        // value "A_B".
                        _SolrItemUpdateModel.OtherFields.Add(FieldPoperties[i].Name, new List<string>() { PropertyValue.ToString().Trim() });
                    }
                    else if (FieldPoperties[i].Name != "Id")
                    {
                        // Id is left out of OtherFields because CreateUpdateJson writes it
                        // separately as the document key.
                        _SolrItemUpdateModel.OtherFields.Add(FieldPoperties[i].Name, PropertyValue);
                    }
                }
                // IsAssembly arrives as text, so Convert.ToBoolean accepts only "True" or "False"
                // in any case. A value of "" or "1" throws a FormatException.
                if (Convert.ToBoolean(_SolrItemUpdateModel.OtherFields["IsAssembly"]))
                {
                    // For assemblies the key becomes the row's Id, so the object's runtime type
                    // must expose an Id property.
                    _SolrItemUpdateModel.Id = Convert.ToInt64(GetValue(Data.GetType().GetProperty("Id").GetValue(Data, null)));
                }
                return _SolrItemUpdateModel;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Builds a partial update that touches only one attribute. Id comes from AProductId, Boost
        /// from ProductWeight, and CatalogItemNo plus the named attribute go into OtherFields. The
        /// runtime type must have ProductWeight, CatalogItemNo and AAttributeName properties.
        /// Passing "CatalogItemNo" as AAttributeName adds that key twice and throws an
        /// ArgumentException.
        /// </summary>
        public static SolrItemUpdateModel SetSolrDocutment<T>(this T Data, int AProductId, string AAttributeName)
        {
            try
            {
                SolrItemUpdateModel _SolrItemUpdateModel = new SolrItemUpdateModel();
                _SolrItemUpdateModel.OtherFields = new Dictionary<string, object>();
                _SolrItemUpdateModel.Id = Convert.ToInt64(AProductId);
                Type AppObject = typeof(T);
                List<System.Reflection.PropertyInfo> FieldPoperties = AppObject.GetProperties().ToList();

                var PropertyValue = GetValue(Data.GetType().GetProperty(AAttributeName).GetValue(Data, null));
                _SolrItemUpdateModel.Boost = GetValue(Data.GetType().GetProperty("ProductWeight").GetValue(Data, null)).ToString();
                _SolrItemUpdateModel.OtherFields.Add("CatalogItemNo", GetValue(Data.GetType().GetProperty("CatalogItemNo").GetValue(Data, null)).ToString());
                if (AAttributeName == "ProductWeight")
                {
                    // The weight is parsed as a float in the current culture, so "2.5" becomes
                    // 2.5f. An empty weight makes Convert.ToSingle throw a FormatException.
                    var weight = Convert.ToSingle(PropertyValue);
                    _SolrItemUpdateModel.OtherFields.Add(AAttributeName, weight);
                }
                else
                {
                    _SolrItemUpdateModel.OtherFields.Add(AAttributeName, PropertyValue);
                }
                return _SolrItemUpdateModel;
            }
            catch
            {
                throw;
            }
        }
    }
}
