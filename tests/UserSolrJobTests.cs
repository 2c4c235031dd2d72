/*
 * Points the service's solrUrl setting at a stub Solr server and fills its ProductAttributeValue
 * core with two products. It then checks the user service's search, paging, brand filter,
 * autocomplete and URL lookup against them. StorefrontSolrFixture does this once per test class:
 * it starts the stub, rewrites the setting inside the loaded configuration, and posts both
 * documents. Every searchable value ends with a random Term, so only these two documents and this
 * run's log row match.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Net;
using System.Reflection;
using RenreBex.BO;
using RenreBex.DL;
using Xunit;

namespace RenreBex.Tests
{
    /// <summary>
    /// stubs/solr on a free port (SolrServerFixture) as the appSetting solrUrl, holding two products of the core
    /// ProductAttributeValue, loaded through its update API as the index holds them (value$$id-type-datatype).
    /// </summary>
    public class StorefrontSolrFixture : IDisposable
    {
        public readonly SolrServerFixture Solr = new SolrServerFixture();
        /// <summary>
        /// The Term is made once per fixture and shared by both tests through the constructor.
        /// </summary>
        public readonly string Term = "j18" + StorefrontRows.Suffix();

        public StorefrontSolrFixture()
        {
            // Mono reads App.config once; the setting is added to the configuration it keeps.
            ConfigurationManager.AppSettings.Get("solrUrl");
            // The private configSystem field of ConfigurationManager and its cfg field lead to the
            // Configuration object already loaded. The Get call above makes sure that load has
            // happened first.
            object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            Configuration config = (Configuration)system.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(system);
            // Remove comes before Add so that only the stub's URL is stored under solrUrl.
            config.AppSettings.Settings.Remove("solrUrl");
            config.AppSettings.Settings.Add("solrUrl", "http://127.0.0.1:" + Solr.Port + "/solr/");

            using (WebClient client = new WebClient())
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // commit=true asks Solr to commit the two documents with the update, so the
                // searches can find them at once.
                client.UploadString("http://127.0.0.1:" + Solr.Port + "/solr/ProductAttributeValue/update?commit=true", "[" + Doc(18101, "Brass hinge", "Acme") + "," + Doc(18102, "Steel hinge", "Bolt") + "]");
            }
        }

        /// <summary>
        /// For example, Doc(18101, "Brass hinge", "Acme") gives productname RB18101 and a
        /// producttitle of "Brass hinge " plus Term plus "$$3-3-Text". It also gives productbrand
        /// "Acme" plus Term plus "$$5-3-Text" and url /p/rb18101. collector joins name, title, Term
        /// and brand.
        /// </summary>
        private string Doc(int id, string title, string brand)
        {
            string empty = "\"productapplication\":\"\",\"productimage\":\"\",\"applications\":\"\",\"description\":\"\",\"features\":\"\",\"longdescription\":\"\"";
            return "{\"id\":\"" + id + "\",\"productid\":\"" + id + "\",\"productname\":\"RB" + id + "\",\"producttitle\":\"" + title + " " + Term + "$$3-3-Text\","
                + "\"productdetails\":\"Solid$$4-3-Text\",\"productbrand\":\"" + brand + Term + "$$5-3-Text\",\"url\":\"/p/rb" + id + "\"," + empty
                + ",\"collector\":\"RB" + id + " " + title + " " + Term + " " + brand + Term + "\"}";
        }

        public void Dispose()
        {
            Solr.Dispose();
        }
    }

    /// <summary>Job Storefront search (IUserSolr of UserService): products found in the index, paged, by brand, logged.</summary>
    [Collection("Service")]
    public class UserSolrJobTests : IClassFixture<StorefrontSolrFixture>
    {
        private readonly ServiceHostFixture service;
        private readonly string term;

        public UserSolrJobTests(ServiceHostFixture service, StorefrontSolrFixture index)
        {
            this.service = service;
            term = index.Term;
        }

        /// <summary>
        /// ShopperId 7 is what the search-log check looks for, and one row per page makes each page
        /// a single product.
        /// </summary>
        private CategoriesAndProducts Search(string productName, bool isPaging, int index)
        {
            return ServiceHostFixture.Read<CategoriesAndProducts>(service.User("SearchSolrProductAttributeValues", "{\"productName\":\"" + productName
                + "\",\"ShopperId\":7,\"IsPaging\":" + (isPaging ? "true" : "false") + ",\"objPageSort\":{\"Index\":" + index + ",\"RecordPerPage\":1}}"));
        }

        [Fact]
        public void ASearchFindsTheProductsPageByPageAndIsLogged()
        {
            CategoriesAndProducts found = Search(term, false, 0);
            // With IsPaging false, one product comes back and TotalProductCount still counts both
            // matches.
            Assert.Equal(2, found.TotalProductCount);
            Product first = found.Products.Single();
            Assert.Equal("RB18101", first.ItemNo);
            // Each attribute's StringValue is the indexed text before its "$$" suffix.
            Assert.Equal(new[] { "Brass hinge " + term, "Solid", "Acme" + term }, first.ProductAttributes.Take(3).Select(a => a.StringValue).ToArray());
            Assert.Equal(18102, Search(term, true, 1).Products.Single().ID);
            // The PRODUCTBRAND:: prefix narrows the search to the Bolt brand, leaving the second
            // product only.
            Assert.Equal(18102, Search("PRODUCTBRAND::Bolt" + term, true, 0).Products.Single().ID);

            // Exactly one log row has this Term, shopper 7 and an empty FilterQuery, even though
            // the plain Term was searched twice with different paging.
            using (DBManager manager = new DBManager())
                Assert.Equal(1L, Convert.ToInt64(manager.ExecuteQuery("SELECT COUNT(*) FROM solr.searchlog s WHERE s.SearchText = '" + term + "' AND s.SearchedBy = 7 AND s.FilterQuery = ''",
                    CommandType.Text).Tables[0].Rows[0][0]));
        }

        [Fact]
        public void BrandFiltersAutoCompleteAndTheUrlAnswerFromTheIndex()
        {
            // brandList names the brand in its indexed form, value plus the "$$5-3-Text" suffix,
            // followed by a colon.
            CategoriesAndProducts bolt = ServiceHostFixture.Read<CategoriesAndProducts>(service.User("BrandFilters", "{\"productName\":\"" + term
                + "\",\"ShopperId\":7,\"objPageSort\":{\"Index\":0,\"RecordPerPage\":10},\"brandList\":\"Bolt" + term + "$$5-3-Text:\"}"));
            Assert.Equal(18102, bolt.Products.Single().ID);

            Product[] suggested = ServiceHostFixture.Read<Product[]>(service.User("AutoCompleteSolrProductAttributeValues", "{\"productName\":\"" + term + "\"}"));
            // Autocomplete returns both products, 18101 first.
            Assert.Equal(new[] { 18101, 18102 }, suggested.Select(p => p.ID).ToArray());
            // The highlight wraps the matched Term in em tags inside the product title.
            Assert.Equal("Brass hinge <em>" + term + "</em>", suggested[0].SolrHighlight.Values.Single().producttitle.Single());

            // GetURL returns the document's url field unchanged.
            Assert.Equal("/p/rb18102", ServiceHostFixture.Read<string>(service.User("GetURL", "{\"productId\":18102}")));
        }
    }
}
