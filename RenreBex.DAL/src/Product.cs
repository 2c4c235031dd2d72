/*
 * Gives the product screens their database access. Nearly every public method opens a DBManager in
 * a using block, puts its arguments into a new Hashtable keyed by '@'-prefixed parameter names,
 * and runs the stored procedure named by one of the constants below. It returns the DataSet, or a
 * scalar converted through Utility. GetDynamicProductGridV2 is the exception:
 * BuildSqlQueryForGetDynamicProductGridV2 turns a JSON GridFilters string into a whole T-SQL
 * batch, with values escaped by ToSqlText, ToSqlNumber and ToSqlColumn, and that batch runs as
 * text. The fields objManager, objTable and objectTable are shared by all methods and overwritten
 * on each call, so one instance must not run two methods at the same time.
 */
using RenreBex.DL;
using RenreBex.BO;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml.Linq;
using System.Text;
using System;
using RenreBex.Common;
using Newtonsoft.Json;
namespace RenreBex.DAL
{
    /// <summary>
    /// This class deals with the database Operations related to Product Information
    /// </summary>
    public class Product
    {
        #region private members

        //SPs defineation
        
        private const string GETPRESETATTRIBUTEGROUP = "core.GetPresetAttributeGroup";
        /// <summary>
        /// Each constant is a schema-qualified procedure name handed to DBManager. The methods
        /// refer to these constants rather than repeating the text, so renaming a procedure in the
        /// database means changing its constant here.
        /// </summary>
        private const string GETATTRIBUTES = "core.GetSelectedGroupAttributes";
        private const string SAVESELECTEDATTRIBUTES = "core.SaveSelectedAttributes";
        private const string SELECTATTRIBUTEBYATTRIBUTETYPEID = "core.SelectAttributebyAttributeTypeID";
        private const string GETDYNAMICPRODUCTGRID = "core.GetDynamicProductGrid";
        
        private const string GetFindReplaceProductAttributeValuesEx = "core.GetFindReplaceProductAttributeValuesEx";
        
        private const string SAVEINVENTORY = "core.SaveInventory";
        private const string GETPRODUCTINVENTORYBYID = "core.GetProductInventorybyId";
        private const string GETCOMPANYINVENTORYID = "core.GetCompanyInventorybyId";
        private const string SAVERELETEDPRODUCTS = "core.SaveRelatedProducts";
        private const string GETPRODUCTSBYCATEGORYID = "core.GetProductsbyCategoryId";
        private const string GETRELATEDPRODUCTBYPRODUCTID = "core.GetRelatedProductsbyProductid";
        private const string DELETERELATEDPRODUCTBYPRODUCTID = "core.DeleteRelatedProductsByproductid";
        private const string GETPRODUCTREVIEWBYPRODUCTID = "core.GetProductReviewByProductID";
        private const string SAVEPRODUCTREVIEWS = "core.SaveProductReviews";
        private const string SAVEPRODUCTFROMGRID = "core.SaveProductFromGrid";
        private const string SAVEPRODUCTDETAILS = "core.SaveProductDetails";
        private const string GETCLASSIFICATION = "core.ProductClassifications";
        private const string GETALLDATATYPE = "core.GetAllDataType";
        private const string GETALLADMINGROUP = "core.GetAllAdminGroupType";
        private const string GETATTRNOTASSOCIATETOPRODUCT = "core.GetAttributesNotAssociatedToProduct";
        private const string SAVESEARCHATTRTOPRODUCTATTR = "core.SaveSearchAttrToProductAttribute";
        private const string SAVEUPDATEPRODUCTATTRIBUTE = "core.SaveUpdateProductAttribute";
        private const string DELEPRODUCTATTRIBUTEBYID = "core.DeleteProductAttributebyID";
        private const string GETDYNAMICPRODUCTGRIDV2 = "";
        private const string ALOOWEDRESTRICTEDRADIOBUTTOM = "core.AloowedRestrictedRadioButtom";
        private const string SEARCHSUPPLIERRESTRICTED = "core.SearchSupplierRestricted";
        private const string DELETEALLRESTRICTEDITEMS = "core.DeleteAllRestrictedItems";
        private const string SEARCHRESTRICTEDANDALLOWDCUSTOMERANDCOMPANY = "core.SearchRestrictedandAllowdCustomerandCompany";
        /// <summary>
        /// Procedures sit in several schemas: core, eseller, masters, retail and dealer. The schema
        /// is part of the name sent to DBManager, so a procedure moved to another schema needs its
        /// constant changed as well.
        /// </summary>
        private const string GETPRODUCTSTOREFRONTDETAILSBYID = "eseller.GetProductStoreFrontDetailsById";
        private const string SAVEANDUPDATESTOREANDPRODUCTINVENTORY = "eseller.SaveandUpdateStoreandProductInventory";
        private const string GETSTOREFRONTBYPROID = "eseller.GetStoreFrontByProID";
        private const string GETALLSTOREFRONTS = "eseller.GetAllStoreFronts";
        private const string DELETEPRODUCTSTOREFRONTBYID = "eseller.DeleteProductStoreFrontbyProID";
        private const string SAVEPRODUCT = "core.SaveProduct";
        private const string GETPRODUCTBYID = "core.GetProductByID";
        private const string SAVERESTRICTEDPRODUCTSANDCATEGORIES = "core.SaveRestrictedProductsAndCategories";
        private const string DELETERESTRICTEDPRODUCTSANDCATEGORIES = "core.DeleteRestrictedProductsAndCategories";
        private const string GETALLGROUPS = "masters.Getallgroups";
        
        private const string GETRESTRICTEDPRODUCTSANDCATEGORIES = "core.Getrestrictedproductsandcategories";
        private const string GETPRODUCTFORAUTOCOMPLETE = "core.GetProductForAutoComplete";
        private const string GETALLPRODUCT = "core.GetAllProduct";
        private const string GETPRODUCTSHIPPINGRATEBYPRODUCTID = "core.GetProductShippingRateByProductID";
        private const string GETSTATESBYPRODUCTIDANDCOUNTRYID = "core.GetStatesByProductIDAndCountryID";
        private const string SAVEPRODUCTSHIPPINGRATE = "core.SaveProductShippingRate";
        private const string DELETEPRODUCTSHIPPINGRATE = "core.DeleteProductShippingRate";
        private const string SETPRODUCTREVIEWSTATUS = "core.SetProductReviewStatus";
        private const string GETALLPRODUCTCLASS = "core.GetAllProductClass";
        private const string GETPRODUCTCLASSBYID = "core.GetProductClassByID";
        private const string UPDATEPRODUCTCLASSISACTIVESTATUSBYID = "core.UpdateProductClassIsActiveStatusByID";
        private const string SAVEANDUPDATEPRODUCTCLASS = "core.SaveAndUpdateProductClass";
        private const string DELETEPRODUCTCLASS = "core.DeleteProductClass";
        private const string GETALLASSOCIATEDPRODUCTCLASSANDPRODUCT = "core.Getallassociatedproductclassandproduct";
        private const string DELETEASSOCIATEDPRODUCTCLASSANDPRODUCT = "core.DeleteAssociatedProductClassAndProduct";
        private const string GETPRODUCTSEARCHBYSETTINGSFORCLASS = "core.GetProductSearchBySettingsforClass";


        private const string GETALLPRODUCTDISCOUNTGROUP = "core.GetAllProductDiscountGroup";
        private const string GETPRODUCTDISCOUNTGROUPBYID = "core.GetProductDiscountGroupByID";
        private const string UPDATEPRODUCTDISCOUNTGROUPISACTIVESTATUSBYID = "core.UpdateProductDiscountGroupIsActiveStatusByID";
        private const string SAVEANDUPDATEPRODUCTDISCOUNTGROUP = "core.SaveAndUpdateProductDiscountGroup";
        private const string DELETEPRODUCTDISCOUNTGORUP = "core.DeleteProductDiscountGorup";
        private const string GETALLASSOCIATEDDISCOUNTGROUPANDPRODUCT = "core.GetAllAssociatedDiscountGroupAndProduct";
        private const string DELETEASSOCIATEDDISCOUNTGROUPANDPRODUCT = "core.DeleteAssociatedDiscountGroupAndProduct";
        private const string GETPRODUCTSEARCHBYSETTINGSFORDISCOUNTGROUP = "core.GetProductSearchBySettingsforDiscountGroup";

        private const string GETALLRELATEDPRODUCTTYPE = "core.GetAllRelatedProductType";
        private const string SAVEANDUPDATERELATEDPRODUCTTYPE = "core.SaveAndUpdateRelatedProductType";
        private const string GETRELATEDPRODUCTBYRELATEDPRODUCTTYPEID = "core.GetRelatedProductByRelatedProductTypeID";
        private const string SAVEANDUPDATERELATEDPRODUCT = "core.SaveAndUpdateRelatedProduct";
        private const string UPDATERELATEDPRODUCTISACTIVESTATUSBYID = "core.UpdateRelatedProductIsActiveStatusbyId";
        private const string DELETERELATEDPRODUCT = "core.DeleteRelatedProduct";
        private const string GETPRODUCTSEARCHBYSETTINGSFORRELATEDPRODUCT = "core.GetProductSearchBySettingsforRelatedProduct";
        private const string GETPRODUCTSFORADVANCEDSEARCHBYCATEGORYID = "core.GetProductsforAdvancedSearchByCategoryId";
        private const string ADDPRODUCTSTOPRODUCTCLASS = "core.AddProductsToProductClass";
        private const string ADDPRODUCTSTOPRODUCTGROUP = "core.AddProductsToProductGroup";

        private const string ADDPRODUCTSTODISCOUNTGROUP = "core.AddProductsToDiscountGroup";
        //Allowed Restricted start
        private const string GETPRODUCTSEARCHFORRESTRICTED = "core.GetProductSearchForRestricted";
        /// <summary>
        /// Unlike its neighbours this constant is public, so code outside the class can read the
        /// procedure name. Inside the class, GetAllowedAndRestrictedItems is the method that runs
        /// it.
        /// </summary>
        public const string GETALLAllOWANDRESTRICTEDPRODUCT = "core.GetAlledAndRestrictedItems";
        //Allowed Restricted end

        private const string GETPRODUCTATTRIBUTESBYPRODUCTID = "core.GetProductAttributesByProductId";
        private const string GETDISASSOCIATEDATTRIBUTESBYPRODUCTID = "core.GetDisAssociatedAttributesByProductId";
        private const string SAVEPRODUCTATTRIBUTE = "core.SaveProductAttribute";
        private const string GETALLPRICEATTRIBUTE = "core.GetAllPriceAttribute";
        private const string GETALLATTRIBUTE = "core.GetAllAttribute";

        //Advanced Product Grid - start
        private const string GETPRODUCTUOM = "core.GetProductUOM";     
        private const string GETREMAININGUOM = "core.GetRemainingUOM";
        private const string SAVEPRODUCTUOM = "core.AddProductUOM";      
        private const string GETPRODATTRIBUTEBYPRODANDATTRID = "core.GetProdAttributeByProdAndAttrID";
        private const string GETUOMPRODUCTBYPRODANDUOMID = "core.GetUOMProductByProdAndUOMID";
        //Advanced Product Grid - end

        //Bulk edit - start
        private const string UPDATEPRODUCTPRICESETUP = "retail.UpdateProductPriceSetup"; 
        //Bulk edit - end

        private const string GETALLMODULES = "core.GetAllModules"; //Product Attributes - Add New Attributes Screen

        //product attributes -start        
        private const string GETPRODUCTATTRIBUTEGROUPTYPEANDGROUPS = "core.GetProductAttributeGroupTypeAndGroups";
        private const string GETATTRIBUTEFORAUTOCOMPLETE = "core.GetAttributeForAutoComplete";
        //product  attributes - end

        private const string GETPRODUCTGROUPINFORMATIONBYID = "core.GetProductGroupInformationbyId";
        private const string SAVENEWPRODUCTGROUP = "core.SaveNewProductGroup";
        private const string INSERTANDUPDATEPRODUCTUOM = "core.InsertAndUpdateProductUOM";
        private const string REMOVEUOMFROMPRODUCT = "core.RemoveUOMfromProduct";
        private const string DELETEPRODUCT = "core.DeleteProduct";
        private const string ADDRESTRICTEDPRODUCTS = "core.AddRestrictedProducts";
        private const string ADDALLOWEDANDRESTRICTEDRULES = "core.AddAllowedAndRestrictedRules";

        //Assemblies starts        
        private const string GETMANAGEASSEMBLIES = "eseller.GetManageAssemblies";
        private const string DELETEASSEMBLIES = "eseller.DeleteAssemblies";
        private const string SAVEASSEMBLIESANDITEMS = "eseller.SaveAssembliesandItems";
        private const string ASSEMBLIESANDITEMSDETILSBYID = "eseller.AssembliesandItemsDetilsById";
        private const string GETPRODUCTSEARCHFORASSEMBLY = "eseller.GetProductSearchForAssembly";
        private const string DELETEASSEMBLYPRODUCT = "core.DeleteAssemblyProduct";
        private const string DELETECATEGORYASSEMBLYID = "eseller.DeleteCategoryAssemblyID";
        private const string GETPRODUCTADVANCEDSEARCHFORASSEMBLY = "eseller.GetProductsAdvancedSearchForAssembly";
        //Assemblies ends
        private const string DEALERASSEMBLIESANDITEMSDETILSBYID = "dealer.AssembliesandItemsDetilsById";
        #endregion

        /// <summary>
        /// Each method assigns a fresh DBManager to this field at the start of its using block, and
        /// the block disposes it on return. Between calls the field still points at a disposed
        /// manager, so nothing should use it outside a method's using block.
        /// </summary>
        private DBManager objManager;
        //Hash table for Sp parameters
        private Hashtable objTable;
        /// <summary>
        /// objTable and objectTable are both parameter tables and the methods use them
        /// interchangeably. Each method creates a new table before adding keys, so no parameters
        /// carry over from an earlier call. Hashtable.Add throws ArgumentException if the same key
        /// is added twice within one call.
        /// </summary>
        private Hashtable objectTable;
        /// <summary>
        /// Gets the  All the attribute group types
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet GetAttributeGroup()
        {
            // The manager is disposed when the return leaves the using block, after ExecuteQuery
            // has already produced the DataSet that is handed back.
            using (objManager = new DBManager())
            {
                // The new table is never passed: the next call uses the overload that takes only a
                // procedure name, so the procedure runs with no parameters.
                objTable = new Hashtable();

                return objManager.ExecuteQuery(GETPRESETATTRIBUTEGROUP);
            }
        }
        /// <summary>
        /// Gets the list of attributes related to selected group
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet GetSelectedGroupAttributes(int id)
        {
            // Same pattern with one parameter. The key text, not the C# argument name, must match
            // the procedure's parameter name, and this holds for every key in this class.
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@id", id);
                return objManager.ExecuteQuery(GETATTRIBUTES, objTable);
            }
        }
        /// <summary>
        /// Saves the selected attributes for  the preset group
        /// </summary>
        /// <param name="objxml">XML contains preset group attribute list</param>
        /// <returns>Dataset</returns>
        public DataSet SaveSelectedAttributes(string objxml, int userId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The XML string passes through unchanged. Nothing here checks its element layout,
                // so it has to match what the procedure reads.
                objTable.Add("@PresetDetails", objxml);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVESELECTEDATTRIBUTES, objTable);
            }
        }
        /// <summary>
        /// Gets the attributes by attributetype
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet SelectAttributebyAttributeTypeID(int Typeid)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The group's type id goes under the lower-case key @typeid. A key that differs
                // from the procedure's parameter name is not matched to it.
                objTable.Add("@typeid", Typeid);
                return objManager.ExecuteQuery(SELECTATTRIBUTEBYATTRIBUTETYPEID, objTable);
            }
        }

        /// <summary>
        /// Gets the details of  products specific to dynamic grid
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet GetDynamicProductGrid(string searchKeyword, int attributeTypeId, string applyPresetAttributeId, string applySearchAttributeId, PageingSorting objpage, int userId, string filter)
        {


            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The keyword, the two attribute id strings and the filter travel as parameters,
                // so their text is not spliced into SQL in this method. GetDynamicProductGridV2
                // works the other way and builds the SQL text itself.
                objTable.Add("@SearchKeyword", searchKeyword);
                objTable.Add("@AttributeTypeId", attributeTypeId);
                objTable.Add("@ApplyPresetAttributeId", applyPresetAttributeId);
                objTable.Add("@ApplySearchAttributeId", applySearchAttributeId);
                // PageingSorting supplies Index, RecordPerPage, OrderBy and Direction under
                // @PageIndex, @RecordPerPage, @OrderByCol and @IsAsc. Other methods below send the
                // same object under @index, @recordperpage, @orderby and @direction, so each key
                // set follows its own procedure's parameter names.
                objTable.Add("@PageIndex", objpage.Index);
                objTable.Add("@RecordPerPage", objpage.RecordPerPage);
                objTable.Add("@OrderByCol", objpage.OrderBy);
                objTable.Add("@IsAsc", objpage.Direction);
                // The user id and the filter string are passed last. With a Hashtable the order of
                // the Add calls carries no meaning, because values are paired with parameters by
                // key.
                objTable.Add("@UserID", userId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETDYNAMICPRODUCTGRID, objTable);

            }
        }


        /// <summary>
        /// Gets the details of  products specific to dynamic grid
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet GetDynamicProductGridV2(string applyPresetAttributeId, int categoryID, PageingSorting objpage, int userId, string filter)
        {
            // The whole batch is built before any connection is opened. A filter string that is
            // not valid JSON for GridFilters throws from JsonConvert at this point, and no
            // DBManager is created.
            string sqlQuery = BuildSqlQueryForGetDynamicProductGridV2(applyPresetAttributeId, categoryID, objpage, userId, filter);

            using (objManager = new DBManager())
            {
                // Runs the built batch as command text rather than as a procedure. The batch ends
                // with two SELECTs: the page of product and attribute-value rows, then a single
                // count of all matched products.
                return objManager.ExecuteQuery(sqlQuery, CommandType.Text);
            }

        }

        /// <summary>
        /// Escapes a text value for use inside a quoted SQL literal.
        /// </summary>
        private static string ToSqlText(string value)
        {
            // Doubling every single quote keeps the value inside its quoted literal: O'Brien
            // becomes O''Brien. Null stays null, and string.Format writes null as nothing, so a
            // null CONTAINS value produces like '%%'.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Returns the value as an invariant numeric SQL literal, or NULL when it is not a number.
        /// </summary>
        private static string ToSqlNumber(string value)
        {
            decimal number;
            // NumberStyles.Float accepts a sign, one decimal point, an exponent and surrounding
            // spaces, but no thousands separators. The invariant culture makes '.' the only
            // decimal mark. So '12.5' gives 12.5, ' -3 ' gives -3 and '1e3' gives 1000. '1,5',
            // 'abc', empty or null give the bare word NULL, and SQL treats any = or <> against
            // NULL as not matched.
            return decimal.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) ? number.ToString(CultureInfo.InvariantCulture) : "NULL";
        }

        /// <summary>
        /// Returns the column name as a delimited SQL identifier, each dotted part enclosed in brackets.
        /// </summary>
        private static string ToSqlColumn(object value)
        {
            string name = Utility.ToString(value) ?? string.Empty;
            // Each dotted part is trimmed, stripped of one outer bracket pair, has any inner ']'
            // doubled and is wrapped in brackets. 'p.CatalogItemNo' becomes '[p].[CatalogItemNo]',
            // '[dbo].[x]' stays '[dbo].[x]', and 'a]b' becomes '[a]]b]'. A null or empty name
            // gives '[]'.
            return string.Join(".", name.Split('.').Select(part => "[" + part.Trim().TrimStart('[').TrimEnd(']').Replace("]", "]]") + "]").ToArray());
        }

        private string BuildSqlQueryForGetDynamicProductGridV2(string applyPresetAttributeId, int categoryID, PageingSorting objpage, int userId, string filter)
        {
            GridFilters gridFilters = null;
            if (!string.IsNullOrEmpty(filter))
            {
                // An empty or null filter leaves gridFilters null. No subqueries are then built,
                // and the else branch lists every product the user's permission test allows.
                gridFilters = JsonConvert.DeserializeObject<GridFilters>(filter);
            }

            string sqlQuery = string.Empty;
            List<string> queryRows = new List<string>();//including only Rows and no Columns (across the firstGen tables in Row strategy)
            List<string> queryColumns = new List<string>();//including only Columns
            List<string> queryRowsAndColumns = new List<string>();//including Rows & Columns combined
            string dynamicQuery = string.Empty;


            StringBuilder sb = new StringBuilder();

            // Rows test attribute values by attribute id. Columns test the product table's own
            // columns by name. Both lists come from the same deserialized filter.
            IList<Row> lstRows = gridFilters?.Filter.Rows;
            IList<Column> lstColumns = gridFilters?.Filter.Columns;

            // Gives each row subquery its own alias, pav0, pav1 and so on. It advances for every
            // row, including rows that add no subquery, so an alias follows the row's position in
            // the list.
            int tempIndex = 0;
            //This loop is for constructing a Join query to search using Rows/Attributes
            if (gridFilters != null && gridFilters.Filter != null && gridFilters.Filter.Rows != null)
            {
                int totalRows = lstRows.Count;
                // Each row adds at most one subquery, and that subquery carries its own trailing
                // conjunction linking it to whatever subquery comes next.
                foreach (var row in lstRows)
                {
                    // AND becomes INTERSECT; OR, and any other value, becomes UNION. Both strings
                    // are eleven characters long and ten after TrimEnd. The final step depends on
                    // that, because it cuts the last conjunction with a fixed Remove of ten
                    // characters.
                    string filterRowLogicalConjection = (row.LogicalConjection == RenreBex.BO.LogicalConjection.AND ? " INTERSECT " : (row.LogicalConjection == RenreBex.BO.LogicalConjection.OR ? "     UNION " : "     UNION "));

                    if (categoryID > 0)
                    {
                        // The category test goes in front of the conjunction, so it becomes part
                        // of this subquery's own condition. For categoryID 12 and AND the tail
                        // reads ' and p.id in (select productid from core.productcategory where
                        // categoryid = 12)  INTERSECT '. categoryID is an int, so only digits are
                        // spliced.
                        filterRowLogicalConjection = $" and p.id in (select productid from core.productcategory where categoryid = {categoryID}) " + filterRowLogicalConjection;
                    }



                    // A row with a null Value list adds nothing, and so does a row whose DataType
                    // is neither numeric nor varchar. Its alias number is still used up.
                    if (row.Value != null && row.DataType == DataType.numeric)
                    {
                        switch (row.NumericCondition)
                        {
                            // NONE adds no subquery, so the row has no effect on the result.
                            case NumericCondition.NONE:
                                break;
                            case NumericCondition.EQUALS:

                                // Only the first value counts. For row ID 7, value '10' and alias
                                // 0 the result is 'SELECT p.id AS productId FROM core.product p
                                // JOIN core.productattributesvalues pav0 ON pav0.productid = p.id
                                // AND ((PAV0.attributeid = 7) and (PAV0.numeric_Value = 10))'
                                // followed by the conjunction. An empty list gives NULL, which
                                // matches no product.
                                queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id AND  ((PAV{3}.attributeid = {1}) and (PAV{3}.numeric_Value = {0})) {2} ",
                                    ToSqlNumber(row.Value.FirstOrDefault()),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex));

                                break;
                            case NumericCondition.GREATER_THAN_OR_EQUAL_TO:

                                // Inclusive lower bound taken from the first value: '50' keeps
                                // products whose value for this attribute is 50 or more. The inner
                                // join means products that have no value for the attribute never
                                // match.
                                queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id  and  ((PAV{3}.attributeid = {1}) and (PAV{3}.numeric_Value >= {0}))  {2} ",
                                     ToSqlNumber(row.Value.FirstOrDefault()),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex
                                      ));

                                break;
                            case NumericCondition.LESS_THAN_OR_EQUAL_TO:

                                // Inclusive upper bound taken from the first value, built the same
                                // way as the lower bound above.
                                queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id  and  ((PAV{3}.attributeid = {1}) and (PAV{3}.numeric_Value <= {0}))  {2} ",
                                    ToSqlNumber(row.Value.FirstOrDefault()),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex));

                                break;
                            case NumericCondition.BETWEEN:

                                // With two or more values, the first two become inclusive bounds:
                                // ['5','20'] gives numeric_Value between 5 and 20. Any further
                                // values are ignored. SQL BETWEEN matches nothing when the first
                                // bound is the larger, so ['20','5'] returns no products.
                                if (row.Value.Count > 1)
                                {

                                    queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{4} ON pav{4}.productid = p.id  and  ((PAV{4}.attributeid = {2}) and (PAV{4}.numeric_Value between {0} and {1}))  {3}  ",
                                        ToSqlNumber(row.Value[0]),
                                      ToSqlNumber(row.Value[1]),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex));

                                }
                                else if (row.Value.Count == 1)
                                {

                                    // A single value is used as a lower bound only, like
                                    // GREATER_THAN_OR_EQUAL_TO. An empty list adds no subquery at
                                    // all.
                                    queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id  and  ((PAV{3}.attributeid = {1}) and (PAV{3}.numeric_Value >= {0}))  {2}  ",
                                      ToSqlNumber(row.Value.FirstOrDefault()),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex
                                      ));
                                }
                                break;

                            case NumericCondition.IS_NOT_IN_LIST:

                                // Several values become a NOT IN list: ['1','2'] gives
                                // numeric_Value not in (1,2). If any value fails to parse, the
                                // list holds NULL, and SQL's NOT IN with a NULL in the list
                                // matches no row.
                                if (row.Value.Count > 1)
                                {
                                    queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id  and  ((PAV{3}.attributeid = {1}) and (PAV{3}.numeric_Value not in ({0})))  {2} ",
                                          string.Join(",", row.Value.Select(ToSqlNumber).ToArray()),
                                          row.ID,
                                          filterRowLogicalConjection,
                                          tempIndex));

                                }
                                else
                                {
                                    // A single value, or an empty list, uses <> with the first
                                    // value. As with every row test, products lacking the
                                    // attribute are not returned.
                                    queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id  and  ((PAV{3}.attributeid = {1}) and (PAV{3}.numeric_Value <> {0})) {2} ",
                                     ToSqlNumber(row.Value.FirstOrDefault()),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex
                                      ));

                                }
                                break;
                            default:

                                // Any condition without its own case is treated as EQUALS on the
                                // first value.
                                queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id  and  ((PAV{3}.attributeid = {1}) and (PAV{3}.numeric_Value = {0}))  {2}  ",
                                     ToSqlNumber(row.Value.FirstOrDefault()),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex));



                                break;

                        }
                    }
                    else if (row.Value != null && row.DataType == DataType.varchar)
                    {
                        // Text rows have no default case: a StringCondition other than the four
                        // handled adds no subquery.
                        switch (row.StringCondition)
                        {
                            case StringCondition.NONE:
                                break;
                            case StringCondition.CONTAINS:

                                if (row.Value != null && row.Value.Count > 1)
                                {
                                    var orContains = new List<string>();

                                    for (int i = 0; i < row.Value.Count; i++)
                                    {
                                        // Each value becomes its own LIKE test on the same alias:
                                        // ['red','blue'] for alias 3 gives ' PAV3.string_value
                                        // like '%red%' ' and ' PAV3.string_value like '%blue%' '.
                                        orContains.Add(string.Format(" PAV{1}.string_value like '%{0}%' ", ToSqlText(row.Value[i]), tempIndex));
                                    }

                                    // The LIKE tests are joined with OR inside one subquery, so a
                                    // product matches if its value contains any of the given
                                    // texts.
                                    queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id and  ((PAV{3}.attributeid = {1}) and ({0})) {2}",
                                      string.Join(" OR ", orContains),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex));

                                }
                                else if (row.Value != null && row.Value.Count == 1)
                                {
                                    // A single value gives one substring match. An empty list adds
                                    // no subquery.
                                    queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id  and  ((PAV{3}.attributeid = {1}) and ( PAV{3}.string_value like '%{0}%')) {2} ",
                                   ToSqlText(row.Value.FirstOrDefault()),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex));

                                }
                                break;
                            case StringCondition.EQUALS:

                                if (row.Value != null && row.Value.Count > 1)
                                {
                                    // The escaped values are joined with "','" inside one pair of
                                    // quotes, so ['red','blue'] becomes string_value in
                                    // ('red','blue').
                                    queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id  and  ((PAV{3}.attributeid = {1}) and ( PAV{3}.string_value in ('{0}') )) {2} ",
                                          string.Join("','", row.Value.Select(ToSqlText)),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex));

                                }
                                else if (row.Value != null && row.Value.Count == 1)
                                {

                                    // A single value gives an exact text comparison. Whether it is
                                    // case-sensitive depends on the column's collation in the
                                    // database.
                                    queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id  and  ((PAV{3}.attributeid = {1}) and (PAV{3}.string_value = ('{0}'))) {2} ",
                                   ToSqlText(row.Value.FirstOrDefault()),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex));

                                }
                                break;

                            case StringCondition.IS_NOT_IN_LIST:

                                if (row.Value != null && row.Value.Count > 1)
                                {
                                    // Built like the EQUALS list, but with not in, so
                                    // ['red','blue'] keeps values other than those two.
                                    queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id  and  ((PAV{3}.attributeid = {1}) and ( PAV{3}.string_value not in ('{0}') )) {2} ",
                                        string.Join("','", row.Value.Select(ToSqlText)),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex));

                                }
                                else if (row.Value != null && row.Value.Count == 1)
                                {
                                    // A single value gives <>. Products with no value for the
                                    // attribute are not returned, because the join needs a value
                                    // row.
                                    queryRows.Add(string.Format("SELECT p.id AS productId FROM   core.product p JOIN core.productattributesvalues pav{3} ON pav{3}.productid = p.id  and  ((PAV{3}.attributeid = {1}) and (PAV{3}.string_value <> ('{0}'))) {2} ",
                                     ToSqlText(row.Value.FirstOrDefault()),
                                      row.ID,
                                      filterRowLogicalConjection,
                                      tempIndex));

                                }
                                break;
                        }
                    }

                    // Advanced after each row, whether or not the row produced a subquery.
                    tempIndex++;
                }
            }


            // Column subqueries read core.product alone. A column's ID must therefore name a real
            // product column, otherwise the batch fails when it runs.
            if (gridFilters != null && gridFilters.Filter != null && gridFilters.Filter.Columns != null)
            {
                int totalColumns = lstColumns.Count;


                foreach (var column in lstColumns)
                {
                    // Columns use the same AND-to-INTERSECT and else-UNION mapping as rows, and
                    // the same eleven-character strings that the final trim relies on.
                    string filterColumnLogicalConjection = (column.LogicalConjection == RenreBex.BO.LogicalConjection.AND ? " INTERSECT " : (column.LogicalConjection == RenreBex.BO.LogicalConjection.OR ? "     UNION " : "     UNION "));
                    // ToSqlColumn brackets the name before it is spliced, so 'p.CatalogItemNo'
                    // becomes '[p].[CatalogItemNo]'.
                    string columnName = ToSqlColumn(column.ID);


                    // The category test is added the same way as for rows: in front of the
                    // conjunction, inside this subquery's WHERE.
                    if (categoryID > 0)
                    {
                        filterColumnLogicalConjection = $" and p.id in (select productid from core.productcategory where categoryid = {categoryID}) " + filterColumnLogicalConjection;
                    }

                    // Numeric column conditions follow the row ones. There is no default case
                    // here, so a condition other than the five handled adds nothing.
                    if (column.Value != null && column.DataType == DataType.numeric)
                    {
                        switch (column.NumericCondition)
                        {
                            case NumericCondition.NONE:
                                break;
                            case NumericCondition.EQUALS:
                                // For column 'p.CatalogItemNo' and value '5' this gives ' SELECT
                                // p.id AS productId FROM core.product p WHERE(
                                // (([p].[CatalogItemNo] = 5)) ' followed by the conjunction. An
                                // empty list gives = NULL, which matches nothing.
                                queryColumns.Add(string.Format(" SELECT p.id AS productId  FROM   core.product p   WHERE( ({1} = {0})) {2} ", ToSqlNumber(column.Value.FirstOrDefault()), columnName, filterColumnLogicalConjection));


                                break;
                            case NumericCondition.GREATER_THAN_OR_EQUAL_TO:

                                // Inclusive lower bound on the product column, taken from the
                                // first value.
                                queryColumns.Add(string.Format(" SELECT p.id AS productId  FROM   core.product p   WHERE ( ({1} >= {0})) {2} ", ToSqlNumber(column.Value.FirstOrDefault()), columnName, filterColumnLogicalConjection));



                                break;
                            case NumericCondition.LESS_THAN_OR_EQUAL_TO:

                                // Inclusive upper bound on the product column, taken from the
                                // first value.
                                queryColumns.Add(string.Format(" SELECT p.id AS productId  FROM   core.product p   WHERE ( ({1} <= {0})) {2} ", ToSqlNumber(column.Value.FirstOrDefault()), columnName, filterColumnLogicalConjection));



                                break;
                            case NumericCondition.BETWEEN:
                                if (column.Value.Count > 1)
                                {

                                    // The first two values are inclusive bounds; any further
                                    // values are ignored. An empty list adds nothing, because
                                    // neither branch runs.
                                    queryColumns.Add(string.Format(" SELECT p.id AS productId  FROM   core.product p   WHERE (({2} between {0} and {1})) {3} ", ToSqlNumber(column.Value[0]), ToSqlNumber(column.Value[1]), columnName, filterColumnLogicalConjection));



                                }
                                else if (column.Value.Count == 1)
                                {

                                    // A single value acts as a lower bound only, as it does for
                                    // rows.
                                    queryColumns.Add(string.Format(" SELECT p.id AS productId  FROM   core.product p   WHERE (({1} >= {0})) {2} ", ToSqlNumber(column.Value.FirstOrDefault()), columnName, filterColumnLogicalConjection));


                                }
                                break;
                            case NumericCondition.IS_NOT_IN_LIST:

                                // Whatever the number of values, only the first is compared with
                                // <>. A NULL column value is not returned, because <> against NULL
                                // does not match in SQL.
                                queryColumns.Add(string.Format(" SELECT p.id AS productId  FROM   core.product p   WHERE (({1} <> {0})) {2} ", ToSqlNumber(column.Value.FirstOrDefault()), columnName, filterColumnLogicalConjection));



                                break;
                        }
                    }
                    else if (column.Value != null && column.DataType == DataType.varchar)
                    {
                        // Text column conditions have no default case either.
                        switch (column.StringCondition)
                        {
                            case StringCondition.NONE:
                                break;
                            case StringCondition.CONTAINS:

                                if (column.Value != null && column.Value.Count > 1)
                                {
                                    var orContains = new List<string>();

                                    for (int i = 0; i < column.Value.Count; i++)
                                    {
                                        // Each value becomes a LIKE test on the bracketed column
                                        // name. The tests are then joined with OR into one
                                        // subquery.
                                        orContains.Add(string.Format(" {1} like '%{0}%' ", ToSqlText(column.Value[i]), columnName));

                                    }

                                    // The OR list is wrapped in double parentheses, so a following
                                    // category test is combined with AND against the whole OR
                                    // group, not just its last term.
                                    queryColumns.Add(string.Format(" SELECT p.id AS productId  FROM   core.product p   WHERE (({0})) {1} ", string.Join(" OR ", orContains), filterColumnLogicalConjection));


                                }
                                else if (column.Value != null && column.Value.Count == 1)
                                {

                                    // A single value gives one substring test on the column.
                                    queryColumns.Add(string.Format(" SELECT p.id AS productId  FROM   core.product p   WHERE {1} like '%{0}%' {2} ", ToSqlText(column.Value[0]), columnName, filterColumnLogicalConjection));



                                }
                                break;
                            case StringCondition.EQUALS:

                                if (column.Value != null && column.Value.Count > 1)
                                {

                                    // Several values give an IN list, joined with "','" in the
                                    // same way as for rows.
                                    queryColumns.Add(string.Format(" SELECT p.id AS productId  FROM   core.product p   WHERE ({1} in ('{0}')) {2} ", string.Join("','", column.Value.Select(ToSqlText)), columnName, filterColumnLogicalConjection));



                                }
                                else if (column.Value != null && column.Value.Count == 1)
                                {

                                    // A single value gives an exact comparison with the escaped
                                    // text.
                                    queryColumns.Add(string.Format(" SELECT p.id AS productId  FROM   core.product p   WHERE ({1} = '{0}') {2} ", ToSqlText(column.Value[0]), columnName, filterColumnLogicalConjection));



                                }
                                break;
                            case StringCondition.IS_NOT_IN_LIST:


                                if (column.Value != null && column.Value.Count > 1)
                                {
                                    // Several values give a NOT IN list on the column.
                                    queryColumns.Add(string.Format(" SELECT p.id AS productId  FROM   core.product p   WHERE (( {1} not in ('{0}') )) {2} ", string.Join("','", column.Value.Select(ToSqlText)), columnName, filterColumnLogicalConjection));


                                }
                                else if (column.Value != null && column.Value.Count == 1)
                                {
                                    // A single value gives <>. An empty list adds nothing.
                                    queryColumns.Add(string.Format(" SELECT p.id AS productId  FROM   core.product p   WHERE (({1} <> ('{0}'))) {2} ", ToSqlText(column.Value.FirstOrDefault()), columnName, filterColumnLogicalConjection));


                                }
                                break;

                        }

                    }

                }
            }


            // Merges both lists with columns first and rows after them. The last entry, whose
            // conjunction is cut next, is therefore the last row subquery, or the last column
            // subquery when there are no rows.
            List<string> sqlForAttributeValuesCondition = new List<string>();

            foreach (var tempR in queryColumns)
            {
                sqlForAttributeValuesCondition.Add(tempR);
            }

            // The merged order also decides grouping. SQL Server applies INTERSECT before UNION,
            // so 'A UNION B INTERSECT C' yields A plus the products found in both B and C.
            foreach (var tempC in queryRows)
            {
                sqlForAttributeValuesCondition.Add(tempC);
            }

            // Collects the permission test, and in the unfiltered branch also the category test,
            // that narrow the product list.
            StringBuilder queryFlConFilters = new StringBuilder();

            // Any subquery at all selects the filtered batch. With none, for example when every
            // row used NONE, the else branch lists all permitted products.
            if ((sqlForAttributeValuesCondition != null) && (sqlForAttributeValuesCondition.Count > 0))
            {
                // The last subquery ends with a conjunction that has nothing after it, so it is
                // cut off. TrimEnd drops the trailing space, and Remove cuts the last ten
                // characters, which are exactly ' INTERSECT' or '     UNION'. '... = 10))
                // UNION ' becomes '... = 10))'. A category test placed before the conjunction
                // survives.
                sqlForAttributeValuesCondition[sqlForAttributeValuesCondition.Count - 1] = sqlForAttributeValuesCondition[sqlForAttributeValuesCondition.Count - 1].TrimEnd().Remove(sqlForAttributeValuesCondition[sqlForAttributeValuesCondition.Count - 1].TrimEnd().Length - 10);
                // gridFilters cannot be null here, since subqueries are only made from its lists.
                // The test keeps products whose creator id is among the values returned by
                // fn_GetUserGroupByPermission for this user id and PermissionCHMOD, and both are
                // spliced into the text.
                queryFlConFilters.Append(string.Format(" and p.Createdby in (select * from fn_GetUserGroupByPermission({0}, {1})) ", userId, gridFilters.Filter.PermissionCHMOD));

                // {0} becomes 'SELECT fq.productId FROM (subqueries ...) fq WHERE fq.productId IN
                // (permitted products)', whose ids are inserted into @TempProduct and numbered 1,
                // 2, 3 by the identity column. {1} is the escaped preset list: non-empty,
                // dbo.StringtoTable splits it on commas, so '4,9' keeps values of attributes 4 and
                // 9; empty, all attribute ids are kept. {6} is the user id, or NULL for 0, used to
                // look up @GroupId.
                sb.AppendFormat(@"DECLARE @TempProduct TABLE ( tempid NUMERIC PRIMARY KEY IDENTITY(1, 1) ,ProductID INT ); DECLARE @TempSearchAttribute TABLE ( id INT ); DECLARE @TempPresetAttribute TABLE ( id INT ); DECLARE @GroupId int ;set @GroupId=(select GroupId from core.users where id={6}); IF '{1}' <> '' begin 	insert into @TempPresetAttribute select * from dbo.StringtoTable('{1}',','); end ELSE begin 	Insert into @TempPresetAttribute select ID from core.Attribute; END	 DECLARE @Max INTEGER = ( 1 + {2} ) * {3}; DECLARE @Count INTEGER; INSERT INTO @TempProduct {7} {0} ;SELECT P.id AS productId ,P.CatalogItemNo AS catalogItemNo ,A.id AS pattributeId ,A.name AS pattributeName ,A.DataType AS pdataType ,A.attributetypeid AS pattributeTypeId ,PAV.string_value AS pstringValue ,PAV.numeric_value AS pnumericValue ,PAV.IsMultiLine AS pattributeismultiline ,P.CreatedBy as 'CreatedByID' ,case when (us.GroupID=1 or us.GroupID=2) then 2 when (us.GroupID=@GroupId) then 1 else 4 end as 'modifiedUserGroup' "
                                    + " FROM core.Product p LEFT JOIN core.productattributesvalues PAV ON P.id = PAV.productid  and pav.AttributeID in (select ID from @TempPresetAttribute) LEFT JOIN core.attribute A ON A.id = PAV.attributeid LEFT JOIN core.users us on P.CreatedBy = us.id where p.ID in (select ProductID from @TempProduct WHERE tempid > ( @Max - {3}) AND tempid <= @Max) "
                                       + " select COUNT(*) from @TempProduct; ",
                                   "SELECT fq.productId FROM (" + string.Join(" ", sqlForAttributeValuesCondition.ToArray()) + @" and ((P.IsDeleted = 0 ) or (p.IsDeleted is null)) ) fq WHERE fq.productId IN (SELECT p.id FROM core.product p WHERE 1 = 1 " + queryFlConFilters.ToString() + @") ",
                                    string.IsNullOrEmpty(applyPresetAttributeId) ? "" : ToSqlText(applyPresetAttributeId), objpage.Index
                                      , objpage.RecordPerPage,
                                      Utility.ToInt(objpage.Direction), objpage.OrderBy,
                                         userId == 0 ? " NULL " : Utility.ToString(userId),
                                         string.Join(" ", queryRowsAndColumns));
            }
            else
            {
                // Without subqueries the only filters are the permission test and, when categoryID
                // is above zero, category membership. PermissionCHMOD is written as NULL when no
                // filter JSON was given.
                if (categoryID > 0)
                {
                    queryFlConFilters.Append(string.Format(" and p.Createdby in (select * from fn_GetUserGroupByPermission({0}, {1})) ", userId, gridFilters?.Filter.PermissionCHMOD ?? "NULL"));
                    // The category id goes straight into the text; being an int, it can only add
                    // digits.
                    queryFlConFilters.Append(string.Format(" and p.id in (select productid from core.productcategory where categoryid = {0}) ", categoryID));
                }
                else
                {
                    // With no category, any product that passes the deleted and permission tests
                    // is listed.
                    queryFlConFilters.Append(string.Format(" and p.Createdby in (select * from fn_GetUserGroupByPermission({0}, {1})) ", userId, gridFilters?.Filter.PermissionCHMOD ?? "NULL"));
                }

                // Paging happens in SQL: @Max = (1 + Index) * RecordPerPage, and the page keeps
                // tempids above @Max - RecordPerPage up to @Max. For Index 2 and 25 per page, @Max
                // is 75 and tempids 51 to 75 are returned, so Index counts from 0.
                // modifiedUserGroup is 2 when the creator's group is 1 or 2, 1 when it equals
                // @GroupId, and 4 otherwise. Because the cases are checked in that order, group 1
                // gives 2 even for the user's own group.
                sb.AppendFormat(@"DECLARE @TempProduct TABLE ( tempid NUMERIC PRIMARY KEY IDENTITY(1, 1) ,ProductID INT ); DECLARE @TempSearchAttribute TABLE ( id INT ); DECLARE @TempPresetAttribute TABLE ( id INT ); DECLARE @GroupId int ;set @GroupId=(select GroupId from core.users where id={6}); IF '{1}' <> '' begin 	insert into @TempPresetAttribute select * from dbo.StringtoTable('{1}',','); end ELSE begin 	Insert into @TempPresetAttribute select ID from core.Attribute; END	 DECLARE @Max INTEGER = ( 1 + {2} ) * {3}; DECLARE @Count INTEGER; INSERT INTO @TempProduct SELECT DISTINCT(P.ID) AS productId from core.product p left join core.productattributesvalues PAV0 on p.id = pav0.productid  {7} {0} ;SELECT P.id AS productId ,P.CatalogItemNo AS catalogItemNo ,A.id AS pattributeId ,A.name AS pattributeName ,A.DataType AS pdataType ,A.attributetypeid AS pattributeTypeId ,PAV.string_value AS pstringValue ,PAV.numeric_value AS pnumericValue ,PAV.IsMultiLine AS pattributeismultiline, P.CreatedBy as 'CreatedByID' ,case when (us.GroupID=1 or us.GroupID=2) then 2 when (us.GroupID=@GroupId) then 1 else 4 end as 'modifiedUserGroup'  "
                                    + " FROM core.Product p left JOIN core.productattributesvalues PAV ON P.id = PAV.productid left JOIN core.attribute A ON A.id = PAV.attributeid LEFT JOIN @TempPresetAttribute tpa on tpa.id = a.ID left join core.users us on P.CreatedBy =us.id where p.ID in (select ProductID from @TempProduct WHERE tempid > ( @Max - {3}) AND tempid <= @Max) "
                                      + "   select COUNT(*) from @TempProduct; ",
                                    @" where ((P.IsDeleted = 0 ) or (p.IsDeleted is null)) " + queryFlConFilters.ToString() + @" ",
                                    string.IsNullOrEmpty(applyPresetAttributeId) ? "" : ToSqlText(applyPresetAttributeId), objpage.Index
                                     , objpage.RecordPerPage,
                                     Utility.ToInt(objpage.Direction), objpage.OrderBy,
                                        userId == 0 ? " NULL " : Utility.ToString(userId),
                                        " ");
            }

            // The batch is returned as text without running it. GetDynamicProductGridV2 executes
            // it.
            sqlQuery = sb.ToString();

            return sqlQuery;
        }

        /// <summary>
        /// Gets the details of Find and replace grid attribute values
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet GetFindReplaceProductAttributeValues(string productId, string attributeid, string findText, string replaceText,string selectedoptions,string selectmatchcase, int isFind, int isReplace, int userId)
        {


            using (objManager = new DBManager())
            {
                // The product ids go as one string under @ProductIds, and the attribute id as a
                // string as well. The find and replace texts travel as parameters, so quotes in
                // them need no escaping here.
                objectTable = new Hashtable();
                objectTable.Add("@ProductIds", productId);
                objectTable.Add("@AttributeID", attributeid);
                objectTable.Add("@FindText", findText);
                objectTable.Add("@ReplaceText", replaceText);
                // The two option strings fill @SearchWholeWord and @SearchMatchCase. isFind and
                // isReplace are ints, and this class adds no rule about their values.
                objectTable.Add("@SearchWholeWord", selectedoptions);
                objectTable.Add("@SearchMatchCase", selectmatchcase);
                objectTable.Add("@IsFind", isFind);
                objectTable.Add("@IsReplace", isReplace);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(GetFindReplaceProductAttributeValuesEx, objectTable);

            }
        }




        /// <summary>
        /// Save Inventory Detail.
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet Saveinventory(string objxml, int userId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();

                // The inventory XML goes under @InventryDetail. The key text must stay exactly as
                // the procedure spells its parameter.
                objTable.Add("@InventryDetail", objxml);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEINVENTORY, objTable);
            }
        }

        /// <summary>
        /// Gets the details of Inventory By Id
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet GetProductInventorybyId(int ProductId)
        {

            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The product id is the only parameter and selects whose inventory comes back.
                objTable.Add("@ProductID", ProductId);
                return objManager.ExecuteQuery(GETPRODUCTINVENTORYBYID, objTable);
            }
        }

        /// <summary>
        /// Save the associated products with the product
        /// </summary>
        /// <param name="productId">Products ID</param>
        /// <param name="relatedproductId">Related Products ID</param>
        /// <param name="sortOrder">Sort order of related products</param> 
        /// <param name="isActive">Related product status</param> 
        /// <param name="createdby">Created By</param> 
        /// <param name="userId">User ID</param>       
        /// <returns>String</returns>
        public string SaveRelatedProducts(int productId, int relatedproductId, int sortOrder, bool isActive, int createdby, int userId)
        {

            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();

                // Six values go in. Since a Hashtable has no order, it does not matter that
                // sortOrder is added after isActive while the signature lists them the other way
                // round.
                objectTable.Add("@ProductId", productId);
                objectTable.Add("@RelatedProductId", relatedproductId);
                objectTable.Add("@IsActive", isActive);
                objectTable.Add("@SortOrder", sortOrder);
                objectTable.Add("@CreatedBy", createdby);
                objectTable.Add("@UserId", userId);
                // The procedure's scalar result is turned into text by Utility.ToString and handed
                // to the caller as the method's result.
                return Utility.ToString(objManager.ExecuteScalar(SAVERELETEDPRODUCTS, objectTable));
            }
        }

        /// <summary>
        /// Gets the details of  products related to the Category
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet GetProductsbyCategoryId(int CategoryId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The category id goes under the lower-case key @categoryId.
                objTable.Add("@categoryId", CategoryId);
                return objManager.ExecuteQuery(GETPRODUCTSBYCATEGORYID, objTable);
            }
        }

        /// <summary>
        /// Gets the details of  Associated products with the product
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet GetRelatedProductsbyProductId(int ProductId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // Returns whatever the procedure yields for this product's related products, as a
                // DataSet.
                objTable.Add("@productid", ProductId);
                return objManager.ExecuteQuery(GETRELATEDPRODUCTBYPRODUCTID, objTable);
            }
        }

        /// <summary>
        /// Deletes the associated products with the product
        /// </summary>
        /// <param name="productId">Products ID</param>
        /// <param name="relatedproductId">Related Products ID</param>        
        /// <returns>String</returns>
        public string DeleteRelatedProductsByproductid( int productId,int relatedproductId)
        {

            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@ProductId", productId);
                objTable.Add("@RelatedProductID", relatedproductId);
                // Both ids are needed to name the one link being removed. The scalar result comes
                // back as text.
                return Utility.ToString(objManager.ExecuteScalar(DELETERELATEDPRODUCTBYPRODUCTID, objTable));
            }
        }

        /// <summary>
        /// Get the product review by ProductID
        /// </summary>
        /// <param name="productId">ProductID</param>
        /// <param name="pageIndex">Page Index</param>
        /// <param name="recordPerPage">Records Per Page</param>
        /// <param name="orderBy">Sorted column</param>
        /// <param name="isAsc">Sorted direction</param>
        /// <returns></returns>
        public DataSet GetReviewsbyProductID(int productId, int pageIndex, int recordPerPage, string orderBy, bool isAsc, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@productid", productId);
                objTable.Add("@PageIndex", pageIndex);
                objTable.Add("@RecordPerPage", recordPerPage);
                objTable.Add("@OrderByCol", orderBy);
                // Here paging arrives as separate arguments instead of a PageingSorting, but the
                // keys are the same @PageIndex family used by GetDynamicProductGrid. isAsc is sent
                // as a bool.
                objTable.Add("@IsAsc", isAsc);
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTREVIEWBYPRODUCTID, objTable);
            }

        }

        /// <summary>
        /// Approves the product Review .
        /// </summary> 
        /// <param name="objxml">XML data for Product Review details</param>        
        /// <returns>String</returns>
        public string SaveProductReviews(string objxml, int userId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@ProductReviewDetails", objxml);
                objTable.Add("@UserId", userId);
                // The review XML and the user id go in, and the scalar result comes back as text.
                return Utility.ToString(objManager.ExecuteScalar(SAVEPRODUCTREVIEWS, objTable));
            }

        }

        public int UpdateProduct(string xmlProduct)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@xmlProduct", xmlProduct);
                // The grid's product XML is the only parameter. The scalar result is converted
                // with Utility.ToInt, so the caller gets a number, not text.
                return Utility.ToInt(objManager.ExecuteScalar(SAVEPRODUCTFROMGRID, objTable));
            }
        

        }

        /// <summary>
        /// Save the Product Details.
        /// </summary> 
        /// <param name="objpxml">XML data for Product details</param> 
        /// <param name="objCxml">XML data for Product Classificationss</param> 
        /// <param name="objMetaDataxml">XML data for Metadata</param> 
        /// <param name="userId">userId</param>        
        /// <returns>Dataset</returns>
        public DataSet SaveProductDetails(string objpxml, string objCxml, string objMetaDataxml, int userId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // Three XML strings go in one call under @ProductInfo, @Classification and
                // @MetaData, so the procedure receives the product, its classifications and its
                // metadata together.
                objTable.Add("@ProductInfo", objpxml);
                objTable.Add("@Classification", objCxml);
                objTable.Add("@MetaData", objMetaDataxml);
                objTable.Add("@userId", userId);
                return objManager.ExecuteQuery(SAVEPRODUCTDETAILS, objTable);
            }
        }

        /// <summary>
        /// Gets the product Details.
        /// </summary> 
        /// <param name="_productId">product Id</param>
        /// <returns>Dataset</returns>
        public DataSet ProductClassifications(int _productId, int userId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@ProductId", _productId);
                objTable.Add("@UserId", userId);
                // Despite the doc comment, it runs core.ProductClassifications with the product id
                // and the user id.
                return objManager.ExecuteQuery(GETCLASSIFICATION, objTable);
            }
        }

        /// <summary>
        /// Gets data type details.
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet GetAllDataType()
        {
            using (objManager = new DBManager())
            {
                // A table is created but not passed; the procedure runs without parameters.
                objTable = new Hashtable();
                return objManager.ExecuteQuery(GETALLDATATYPE);
            }
        }

        /// <summary>
        /// Gets the all the admin group type details.
        /// </summary> 
        /// <returns>Dataset</returns>
        public DataSet GetAllAdminGroupType(int UserId, string filter)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The user id and the filter string are the only inputs, and no paging is sent.
                objTable.Add("@UserId", UserId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETALLADMINGROUP, objTable);
            }
        }

        /// <summary>
        /// Gets the attributes that aren't associated to the product.
        /// </summary> 
        /// <param name="_familyId">family Id</param>
        /// <param name="_typeId">type Id</param>
        /// <param name="_productId">product Id</param>
        /// <param name="_productAttrId">product attribute Id</param>
        /// <returns>Dataset</returns>
        public DataSet GetAttributesNotAssociatedToProduct(int _familyId, int _typeId, int _productId, int _productAttrId, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@productID", _productId);
                objTable.Add("@familyID", _familyId);
                objTable.Add("@typeID", _typeId);
                // _productAttrId is sent under @productAttrGroup. Paging keys follow the
                // @PageIndex family, added after the filter.
                objTable.Add("@productAttrGroup", _productAttrId);
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                return objManager.ExecuteQuery(GETATTRNOTASSOCIATETOPRODUCT, objTable);
            }
        }

        /// <summary>
        /// Saves the search attributes from product attributes.
        /// </summary> 
        /// <param name="objxml">XML with the product attributes</param>
        /// <param name="_productId">product Id</param>
        /// <param name="_userId">user Id</param>
        /// <param name="_groupTypeId">group type Id</param>
        /// <returns>Dataset</returns>
        public DataSet SaveSearchAttrToProductAttribute(string objxml,int _productId, int _userId,int _groupTypeId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The attribute XML, the product id, the user id and the group type id go in
                // together. The DataSet is returned without change.
                objTable.Add("@ProductAttr", objxml);
                objTable.Add("@ProductId", _productId);
                objTable.Add("@UserId", _userId);
                objTable.Add("@GroupTypeId", _groupTypeId);
                return objManager.ExecuteQuery(SAVESEARCHATTRTOPRODUCTATTR, objTable);
            }
        }

        /// <summary>
        /// Saves the updated product attributes
        /// </summary> 
        /// <param name="ProductId">product Id</param>
        /// <param name="objAxml">XML with AttributeID, StringValue, NumericValue.</param>
        /// <returns>Dataset</returns>
        public DataSet SaveUpdateProductAttribute(string objAxml, int ProductId, int userId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The XML named in the doc comment goes under @ProductAttributes, with the product
                // id alongside it.
                objTable.Add("@ProductAttributes", objAxml);
                objTable.Add("@ProductId", ProductId);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(SAVEUPDATEPRODUCTATTRIBUTE, objTable);
            }
        }

        /// <summary>
        /// Deletes the product attribute by attribute id and product id
        /// </summary>
        /// <param name="_productId">product Id</param>
        /// <param name="_attributeId">attribute Id</param>
        /// <param name="_userId">user Id</param>
        /// <returns>Success/Failre as String</returns>
        public string DeleteProductAttributebyID(int _productId, int _attributeId, int _userId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@ProductId", _productId);
                objTable.Add("@AttributeId", _attributeId);
                objTable.Add("@UserId", _userId);
                // The product and attribute ids name the value to remove. The scalar result is
                // returned as text for the caller to read.
                return Utility.ToString(objManager.ExecuteScalar(DELEPRODUCTATTRIBUTEBYID, objTable));
            }
        }
        //Allowed Restricted Start

        /// <summary>
        /// Validate Restricted Allowed Radio buttom
        /// </summary>
        /// <returns>The result as string</returns>
        public string AllowedRestrictedbtmCheck(int typeId, int IsAllowed, int IsRestricted, int userId, int customerid, int custGrpId,int companyId)
        {
            using (this.objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@customerid", customerid);
                objTable.Add("@customerGroupID ", custGrpId);
                objTable.Add("@customerCompanyID ", companyId);
                objTable.Add("@typeId", typeId);
                objTable.Add("@IsAllowed", IsAllowed);
                objTable.Add("@IsRestricted", IsRestricted);
                // The scalar result is returned as text.
                return Utility.ToString(objManager.ExecuteScalar(ALOOWEDRESTRICTEDRADIOBUTTOM, objTable));
            }
        }

        /// <summary>
        /// This methods is for Searching All the the supplier/location of logged user in the data base 
        /// </summary>
        /// <param name="searchName">passing name by parameter</param>
        /// <returns>The dataset of supplier/location type</returns>
        public DataSet GetSuplierLocationSearchForRestricted(string searchName, int typeid, int _userId, int customerid, int custGrpId, int companyId, string filter)
        {
            using (this.objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@name", searchName);
                objTable.Add("@typeid", typeid);
                objTable.Add("@UserId", _userId);
                // Customer, company and customer group ids are sent under the short keys @cusid,
                // @comid and @cusGrp, which must match this procedure's parameter names.
                objTable.Add("@cusid", customerid);
                objTable.Add("@comid", companyId);
                objTable.Add("@cusGrp", custGrpId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(SEARCHSUPPLIERRESTRICTED, objTable);
            }
        }

        /// <summary>
        /// Deletes all the restricted items of the given type for the customer, group or company
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet DeleteAllRestrictedItems(int typeId,int ResId, int customerid, int custGrpId, int companyId)
        {
            using (objManager = new DBManager())
            {
                // typeId, ResId and the three customer-side ids are all sent. Which of them the
                // procedure uses is decided by the procedure.
                objectTable = new Hashtable();
                objectTable.Add("@typeId", typeId);
                objectTable.Add("@ResID", ResId);
                objectTable.Add("@customerid", customerid);
                objectTable.Add("@customerGroupID", custGrpId);
                objectTable.Add("@customerCompanyID", companyId);
                return objManager.ExecuteQuery(DELETEALLRESTRICTEDITEMS, objectTable);
            }


        }

        /// <summary>
        /// This methods is for Searching All the the Restricted and Allowd customer and Company of logged user in the data base 
        /// </summary>
        /// <param name="searchName">passing name by parameter</param>
        /// <returns>The dataset of customers and companies</returns>
        public DataSet SearchRestrictedandAllowdCustomerandCompany(string searchName, int typeid, int _userId, string filter)
        {
            using (this.objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The search name, type id, user id and filter are sent, and no paging.
                objTable.Add("@name", searchName);
                objTable.Add("@typeid", typeid);
                objTable.Add("@UserId", _userId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(SEARCHRESTRICTEDANDALLOWDCUSTOMERANDCOMPANY, objTable);
            }
        }

        //Allowed Restricted End

        /// <summary>
        /// This methods is for getting the storefronts of a product
        /// </summary>
        /// <returns>The dataset of store type</returns>
        public DataSet GetStoreFrontByProID(PageingSorting objPageSort, int userId, int ProductId, string filter)
        {
            using (this.objManager = new DBManager())
            {
                objTable = new Hashtable();
                // Paging uses the @PageIndex family of keys, with the product id, user id and
                // filter.
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@ProductId", ProductId);
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETSTOREFRONTBYPROID, objTable);
            }
        }

        /// <summary>
        /// This methods is for Get All Storefronts in the data base 
        /// </summary>
        /// <returns>The dataset of store type</returns>
        public DataSet GetAllStoreFronts()
        {
            using (this.objManager = new DBManager())
            {
               // No table is created. The procedure runs with no parameters and returns every
               // storefront it selects.
               return objManager.ExecuteQuery(GETALLSTOREFRONTS);
            }
        }

        /// <summary>
        /// Gets the  Store details by store id
        /// </summary>
        /// <param name="StoreId">passing store id by parameter</param>
        /// <returns>The dataset of store type</returns>
        public DataSet GetProductStoreFrontDetailsById(int StoreId, int ProductId, int UserId,string filter)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                objTable.Add("@StoreId", StoreId);
                objTable.Add("@productID", ProductId);
                // The filter is sent under lower-case @filter, next to the store and product ids.
                objTable.Add("@filter", filter);
                objTable.Add("@UserId", UserId);
                return objManager.ExecuteQuery(GETPRODUCTSTOREFRONTDETAILSBYID, objTable);
            }
        }

        /// <summary>
        /// This methods is for Updating Store Front
        /// </summary>
        /// <param name="StoreInventory">passing all storefront detsils as xml object by parameter</param>
        /// <returns>The dataset result of saving storeinventory</returns>
        public DataSet SaveandUpdateStoreandProductInventory(string StoreInventory,int UserId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The whole storefront inventory travels as one XML string with the user id.
                objTable.Add("@StoreInventory", StoreInventory);
                objTable.Add("@UserId", UserId);
                return objManager.ExecuteQuery(SAVEANDUPDATESTOREANDPRODUCTINVENTORY, objTable);
            }
        }

        /// <summary>
        /// This methods is for deleting product frombStorefront by storeid and productid
        /// </summary>
        /// <param name="Storeid">passing store id by parameter</param>
        /// <param name="productID">passing product id by parameter </param>
        /// <param name="userId">passing user id by parameter</param>
        /// <returns>The dataset result of Delete Product from Storefront operation</returns>
        public DataSet DeleteProductStoreFrontbyProID(int Storeid, int productID, int userId)
        {
            using (this.objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The store id and product id together name the link to delete. The user id is
                // sent as well.
                objTable.Add("@Storeid", Storeid);
                objTable.Add("@productID", productID);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(DELETEPRODUCTSTOREFRONTBYID, objTable);
            }

        }
        /// <summary>
        /// this method add the product
        /// </summary>
        /// <param name="objProduct">objProduct</param>
        /// <param name="objxml">objxml</param>
        /// <returns>dataset</returns>
        public DataSet SaveProduct(RenreBex.BO.Product objProduct, string objxml)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The BO's ItemNo, TypeID, CreatedByID and ID fill four keys, and the category XML
                // fills @categories. The key @catalogiemNO must keep the procedure's exact
                // spelling.
                objectTable.Add("@catalogiemNO", objProduct.ItemNo);
                objectTable.Add("@producttypeID", objProduct.TypeID);
                objectTable.Add("@createdBy", objProduct.CreatedByID);
                objectTable.Add("@productID", objProduct.ID);
                objectTable.Add("@categories", objxml);
                return objManager.ExecuteQuery(SAVEPRODUCT, objectTable);
            }
        }

        /// <summary>
        /// this method gets the product details by productid
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet GetProductByID(int id, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The product id goes under @id and the user id under @UserId.
                objectTable.Add("@id", id);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(GETPRODUCTBYID, objectTable);
            }
        }

        /// <summary>
        /// save restricted products by category
        /// </summary>
        /// <param name="companyID">companyID</param>
        /// <param name="groupID">groupID</param>
        /// <param name="productID">productID</param>
        /// <param name="categoryID">categoryID</param>
        /// <returns>dataset</returns>
        public DataSet SaveRestrictedProductsAndCategories(int companyID, int groupID, int productID, int categoryID)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // Company, group, product and category ids are all sent in one call.
                objectTable.Add("@companyID", companyID);
                objectTable.Add("@groupID", groupID);
                objectTable.Add("@productID", productID);
                objectTable.Add("@categoryID", categoryID);
                return objManager.ExecuteQuery(SAVERESTRICTEDPRODUCTSANDCATEGORIES, objectTable);
            }
        }

        /// <summary>
        /// delete restricted products by category by productid or categoryid
        /// </summary>
        /// <param name="companyID">companyID</param>
        /// <param name="groupID">groupID</param>
        /// <param name="productID">productID</param>
        /// <param name="categoryID">categoryID</param>
        /// <returns>dataset</returns>
        public DataSet DeleteRestrictedProductsAndCategories(int companyID, int groupID, int productID, int categoryID)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The same four keys as the save call, sent to the delete procedure.
                objectTable.Add("@companyID", companyID);
                objectTable.Add("@groupID", groupID);
                objectTable.Add("@productID", productID);
                objectTable.Add("@categoryID", categoryID);
                return objManager.ExecuteQuery(DELETERESTRICTEDPRODUCTSANDCATEGORIES, objectTable);
            }
        }

        /// <summary>
        /// this method get all the groups
        /// </summary>
        /// <returns>dataset</returns>
        public DataSet GetAllGroups()
        {
            using (objManager = new DBManager())
            {
                // No parameters. The procedure's groups are returned as a DataSet.
                return objManager.ExecuteQuery(GETALLGROUPS);
            }
        }

        /// <summary>
        /// this method gets the all the restricted products based group
        /// </summary>
        /// <param name="groupID">groupID</param>
        /// <param name="companyID">companyID</param>
        /// <returns>dataset</returns>
        public DataSet GetRestrictedCategoriesAndProducts(int groupID, int companyID)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The group id and company id are the only filters sent.
                objectTable.Add("@groupID", groupID);
                objectTable.Add("@companyID", companyID);
                return objManager.ExecuteQuery(GETRESTRICTEDPRODUCTSANDCATEGORIES, objectTable);
            }
        }

        /// <summary>
        /// gets the product by autocomplete
        /// </summary>
        /// <param name="product">product</param>
        /// <param name="groupID">groupID</param>
        /// <param name="companyID">companyID</param>
        /// <returns>dataset</returns>
        public DataSet GetProductForAutoComplete(string product, int groupID, int companyID)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The typed product text goes as a parameter next to the group and company ids.
                objectTable.Add("@product", product);
                objectTable.Add("@groupID", groupID);
                objectTable.Add("@companyID", companyID);
                return objManager.ExecuteQuery(GETPRODUCTFORAUTOCOMPLETE, objectTable);
            }
        }
        /// <summary>
        ///  this method gets the all the products
        /// </summary>
        /// <returns>dataset</returns>
        public DataSet GetAllProduct()
        {
            using (objManager = new DBManager())
            {
                // No parameters. Every product the procedure selects comes back in one DataSet,
                // with no paging.
                return objManager.ExecuteQuery(GETALLPRODUCT);
            }
        }

        /// <summary>
        /// this method gets the sipping rate list by productid
        /// </summary>
        /// <param name="productID">id</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet GetProductShippingRateByProductID(int productID, int userId ,string filter ,PageingSorting objPageSort)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@productid", productID);
                // Paging uses the @PageIndex family. The product id goes under lower-case
                // @productid.
                objectTable.Add("@PageIndex", objPageSort.Index);
                objectTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objectTable.Add("@OrderByCol", objPageSort.OrderBy);
                objectTable.Add("@IsAsc", objPageSort.Direction);
                objectTable.Add("@UserID", userId);
                objectTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTSHIPPINGRATEBYPRODUCTID,objectTable);
            }
        }

        /// <summary>
        /// this method gets the states
        /// </summary>
        /// <param name="productID">productid</param>
        /// <param name="countryID">countryid</param>
        /// <returns>dataset</returns>
        public DataSet GetStatesByProductIDAndCountryID(int productID, int countryID)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The product and country ids are sent together.
                objectTable.Add("@productid", productID);
                objectTable.Add("@countryid", countryID);
                return objManager.ExecuteQuery(GETSTATESBYPRODUCTIDANDCOUNTRYID, objectTable);
            }
        }

        /// <summary>
        /// this method save the shipping rate
        /// </summary>
        /// <param name="objProduct">objProduct</param>
        /// <param name="objxml">objxml</param>
        /// <returns>dataset</returns>
        public DataSet SaveProductShippingRate(RenreBex.BO.Product objProduct, string objxml)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // ShippingRate and its Country must both be set on the BO. A null either way
                // throws NullReferenceException before the procedure runs, and the using block
                // still disposes the manager.
                objectTable.Add("@rateID", objProduct.ShippingRate.ID);
                objectTable.Add("@productID", objProduct.ID);
                objectTable.Add("@countryID", objProduct.ShippingRate.Country.ID);
                // The state selection goes under @stateID as the XML string from objxml, not as a
                // single id.
                objectTable.Add("@stateID", objxml);
                objectTable.Add("@pricetype", objProduct.ShippingRate.PriceType);
                objectTable.Add("@rate", objProduct.ShippingRate.Rate);
                return objManager.ExecuteQuery(SAVEPRODUCTSHIPPINGRATE, objectTable);
            }
        }

        /// <summary>
        /// this method delete the product shipping rate
        /// </summary>
        /// <param name="productID">productID</param>
        /// <param name="rateID">rateID</param>
        /// <returns>dataset</returns>
        public DataSet DeleteProductShippingRate(int productID, int rateID)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The rate id and the product id together name the rate to delete.
                objectTable.Add("@rateID", rateID);
                objectTable.Add("@productID", productID);
                return objManager.ExecuteQuery(DELETEPRODUCTSHIPPINGRATE, objectTable);
            }
        }
        /// <summary>
        /// this method set the review status
        /// </summary>
        /// <param name="reviewID">reviewID</param>
        /// <param name="value">value</param>
        /// <returns>dataset</returns>
        public DataSet SetProductReviewStatus(int reviewID, bool value)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The review id goes under @id and the flag under @value, as a bool.
                objectTable.Add("@id", reviewID);
                objectTable.Add("@value", value);
                return objManager.ExecuteQuery(SETPRODUCTREVIEWSTATUS, objectTable);
            }
        }

        /// <summary>
        /// this method gets the all the productclass
        /// </summary>
        /// <param name="objPageSort"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns>dataset</returns>
        public DataSet GetAllProductClass(PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // This procedure takes paging under @index, @recordperpage, @orderby and
                // @direction, not the @PageIndex family.
                objectTable.Add("@index", objPageSort.Index);
                objectTable.Add("@recordperpage", objPageSort.RecordPerPage);
                objectTable.Add("@orderby", objPageSort.OrderBy);
                objectTable.Add("@direction", objPageSort.Direction);
                objectTable.Add("@userId", userId);
                objectTable.Add("@filter", filter);
                return objManager.ExecuteQuery(GETALLPRODUCTCLASS, objectTable);
            }

        }

        /// <summary>
        /// this method gets the productclass by class id
        /// </summary>
        /// <param name="productclassid">productclassid</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet GetProductClassByID(int productclassid, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The class id and the user id are the only inputs.
                objectTable.Add("@ProductClassID", productclassid);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(GETPRODUCTCLASSBYID, objectTable);
            }
        }

        /// <summary>
        /// this method updates the status of productclas
        /// </summary>
        /// <param name="productclassid">productclassid</param>
        /// <param name="IsActive">IsActive</param>
        /// <param name="userid">userid</param>
        /// <returns>string</returns>
        public string UpdateProductClassIsActiveStatusByID(int productclassid, Boolean IsActive, int userid)
        {
            using (this.objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@ProductClassID", productclassid);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                return Utility.ToString(objManager.ExecuteQuery(UPDATEPRODUCTCLASSISACTIVESTATUSBYID, objectTable));
            }
        }

        /// <summary>
        /// this method add and update the productclass
        /// </summary>
        /// <param name="objxml">objxml</param>
        /// <param name="objProxml">objProxml</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet SaveAndUpdateProductClass(string objxml, string objProxml, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The class XML and the product XML go in one call, so the class and its product
                // list are sent together.
                objectTable.Add("@ProductClassDetails", objxml);
                objectTable.Add("@ProductDetails", objProxml);
                objectTable.Add("@userId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATEPRODUCTCLASS, objectTable);
            }
        }

        /// <summary>
        /// this method delete the productclass using class id
        /// </summary>
        /// <param name="productClassID">productClassID</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet DeleteProductClass(int productClassID, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The class id and the user id go to the delete procedure.
                objectTable.Add("@ProductClassID", productClassID);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(DELETEPRODUCTCLASS, objectTable);
            }
        }

        /// <summary>
        /// this method gets the all the productclass and product by classid
        /// </summary>
        /// <param name="productClassID">productClassID</param>
        /// <param name="objPageSort">objPageSort</param>
        /// <param name="userId">userId</param>
        /// <param name="filter">filter</param>
        /// <returns></returns>
        public DataSet GetAllAssociatedProductClassAndProduct(int productClassID, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // Paging uses the lower-case @index family, after the class id.
                objectTable.Add("@productClassID", productClassID);
                objectTable.Add("@index", objPageSort.Index);
                objectTable.Add("@recordperpage", objPageSort.RecordPerPage);
                objectTable.Add("@orderby", objPageSort.OrderBy);
                objectTable.Add("@direction", objPageSort.Direction);
                objectTable.Add("@userId", userId);
                objectTable.Add("@filter", filter);
                return objManager.ExecuteQuery(GETALLASSOCIATEDPRODUCTCLASSANDPRODUCT, objectTable);
            }
        }

        /// <summary>
        /// this method delete the productclass and product
        /// </summary>
        /// <param name="ProductClassID">ProductClassID</param>
        /// <param name="ProductID">ProductID</param>
        /// <returns>dataset</returns>
        public DataSet DeleteAssociatedProductClassAndProduct(int ProductClassID, int ProductID)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // Both ids name the one class-product link to remove.
                objectTable.Add("@ProductClassID", ProductClassID);
                objectTable.Add("@ProductID", ProductID);
                return objManager.ExecuteQuery(DELETEASSOCIATEDPRODUCTCLASSANDPRODUCT, objectTable);
            }
        }

        /// <summary>
        /// this method gets the product search by class
        /// </summary>
        /// <param name="typename">typename</param>
        /// <param name="typeValue">typeValue</param>
        /// <param name="searchText">searchText</param>
        /// <param name="productClassID">productClassID</param>
        /// <param name="_userId">_userId</param>
        /// <param name="filter">filter</param>
        /// <returns>dataset</returns>
        public DataSet GetProductSearchBySettingsforClass(string typename, string typeValue, string searchText, int productClassID, int _userId, string filter)
        {
            using (this.objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // typename and typeValue go as text next to the search text under
                // @productsearchvalue. The same trio appears in the other search-by-settings
                // methods.
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@productClassId", productClassID);
                objectTable.Add("@userId", _userId);
                objectTable.Add("@filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTSEARCHBYSETTINGSFORCLASS, objectTable);
            }
        }

        /// <summary>
        /// this method add the products to productclass
        /// </summary>
        /// <param name="objProxml">objProxml</param>
        /// <param name="ProductClassID">ProductClassID</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet AddProductsToProductClass(string objProxml, int ProductClassID, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The product XML, the class id and the user id go to the add procedure in one
                // call.
                objectTable.Add("@ProductDetails", objProxml);
                objectTable.Add("@ProductClassID", ProductClassID);
                objectTable.Add("@userId", userId);
                return objManager.ExecuteQuery(ADDPRODUCTSTOPRODUCTCLASS, objectTable);
            }

        }

        /// <summary>
        /// this method get all the product discountgroup 
        /// </summary>
        /// <param name="objPageSort">objPageSort</param>
        /// <param name="userId">userId</param>
        /// <param name="filter">filter</param>
        /// <returns>dataset</returns>
        public DataSet GetAllProductDiscountGroup(PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // Paging uses the lower-case @index family, like the product class list.
                objectTable.Add("@index", objPageSort.Index);
                objectTable.Add("@recordperpage", objPageSort.RecordPerPage);
                objectTable.Add("@orderby", objPageSort.OrderBy);
                objectTable.Add("@direction", objPageSort.Direction);
                objectTable.Add("@userId", userId);
                objectTable.Add("@filter", filter);
                return objManager.ExecuteQuery(GETALLPRODUCTDISCOUNTGROUP, objectTable);
            }
        }

        /// <summary>
        /// this method gets the product discountgroup by id
        /// </summary>
        /// <param name="discountgroupid">discountgroupid</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet GetProductDiscountGroupByID(int discountgroupid, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The discount group id and the user id are the only inputs.
                objectTable.Add("@DiscountGroupID", discountgroupid);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(GETPRODUCTDISCOUNTGROUPBYID, objectTable);
            }
        }

        /// <summary>
        /// this method update the status of productdiscountgroup
        /// </summary>
        /// <param name="discountgroupid">discountgroupid</param>
        /// <param name="IsActive">IsActive</param>
        /// <param name="userid">userid</param>
        /// <returns>string</returns>
        public string UpdateProductDiscountGroupIsActiveStatusByID(int discountgroupid, Boolean IsActive, int userid)
        {
            using (this.objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@DiscountGroupID", discountgroupid);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                return Utility.ToString(objManager.ExecuteQuery(UPDATEPRODUCTDISCOUNTGROUPISACTIVESTATUSBYID, objectTable));
            }
        }

        ///<summary>
        /// this method add and update the product discount group
        /// </summary>
        /// <param name="objxml">objxml</param>
        /// <param name="objProxml">objProxml</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet SaveAndUpdateProductDiscountGroup(string objxml, string objProxml, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The group XML and the product XML go together, as in SaveAndUpdateProductClass.
                objectTable.Add("@DiscountGroupDetails", objxml);
                objectTable.Add("@ProductDetails", objProxml);
                objectTable.Add("@userId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATEPRODUCTDISCOUNTGROUP, objectTable);
            }
        }

        /// <summary>
        /// this method delete the product discount group using discount group id
        /// </summary>
        /// <param name="discountgroupid">discountgroupid</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet DeleteProductDiscountGorup(int discountgroupid, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The key @DiscountGorupID must keep this exact spelling to match the procedure's
                // parameter.
                objectTable.Add("@DiscountGorupID", discountgroupid);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(DELETEPRODUCTDISCOUNTGORUP, objectTable);
            }
        }

        /// <summary>
        /// this method gets the product discount grioup and product
        /// </summary>
        /// <param name="discountgroupid">discountgroupid</param>
        /// <param name="objPageSort">objPageSort</param>
        /// <param name="userId">userId</param>
        /// <param name="filter">filter</param>
        /// <returns></returns>
        public DataSet GetAllAssociatedDiscountGroupAndProduct(int discountgroupid, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // Paging uses the lower-case @index family, after the discount group id.
                objectTable.Add("@discountgroupID", discountgroupid);
                objectTable.Add("@index", objPageSort.Index);
                objectTable.Add("@recordperpage", objPageSort.RecordPerPage);
                objectTable.Add("@orderby", objPageSort.OrderBy);
                objectTable.Add("@direction", objPageSort.Direction);
                objectTable.Add("@userId", userId);
                objectTable.Add("@filter", filter);
                return objManager.ExecuteQuery(GETALLASSOCIATEDDISCOUNTGROUPANDPRODUCT, objectTable);
            }
        }

        /// <summary>
        /// this method delete the product discount group and product
        /// </summary>
        /// <param name="discountgroupid">discountgroupid</param>
        /// <param name="ProductID">ProductID</param>
        /// <returns>dataset</returns>
        public DataSet DeleteAssociatedDiscountGroupAndProduct(int discountgroupid, int ProductID)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // Both ids name the one group-product link to remove.
                objectTable.Add("@DiscountGroupID", discountgroupid);
                objectTable.Add("@ProductID", ProductID);
                return objManager.ExecuteQuery(DELETEASSOCIATEDDISCOUNTGROUPANDPRODUCT, objectTable);
            }
        }

        /// <summary>
        /// this method gets the product seacrh by discount group
        /// </summary>
        /// <param name="typename">typename</param>
        /// <param name="typeValue">typeValue</param>
        /// <param name="searchText">searchText</param>
        /// <param name="discountgroupid">discountgroupid</param>
        /// <param name="_userId">_userId</param>
        /// <param name="filter">filter</param>
        /// <returns>dataset</returns>
        public DataSet GetProductSearchBySettingsforDiscountGroup(string typename, string typeValue, string searchText, int discountgroupid, int _userId, string filter)
        {
            using (this.objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // Same search trio as the class search, scoped by @discountgroupID.
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@discountgroupID", discountgroupid);
                objectTable.Add("@userId", _userId);
                objectTable.Add("@filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTSEARCHBYSETTINGSFORDISCOUNTGROUP, objectTable);
            }
        }

        /// <summary>
        /// this method add product to discountgroup
        /// </summary>
        /// <param name="objProxml"></param>
        /// <param name="DiscountGroupID"></param>
        /// <param name="userId"></param>
        /// <returns>dataset</returns>
        public DataSet AddProductsToDiscountGroup(string objProxml, int DiscountGroupID, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The product XML, the discount group id and the user id go in one call.
                objectTable.Add("@ProductDetails", objProxml);
                objectTable.Add("@DiscountGroupID", DiscountGroupID);
                objectTable.Add("@userId", userId);
                return objManager.ExecuteQuery(ADDPRODUCTSTODISCOUNTGROUP, objectTable);
            }

        }

        /// <summary>
        /// this method get all the relatedProducttypes
        /// </summary>
        /// <returns>dataset</returns>
        public DataSet GetAllRelatedProductType()
        {
            using (objManager = new DBManager())
            {
                // No parameters. All related product types come back.
                return objManager.ExecuteQuery(GETALLRELATEDPRODUCTTYPE);
            }
        }

        /// <summary>
        /// this method add nad update the productrelatedtype
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="name">name</param>
        /// <param name="userid">userid</param>
        /// <returns>dataset</returns>
        public DataSet SaveAndUpdateRelatedProductType(int id, string name, int userid)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The id and the name go together. The procedure decides whether the row is added
                // or updated.
                objectTable.Add("@id", id);
                objectTable.Add("@name", name);
                objectTable.Add("@userId", userid);
                return objManager.ExecuteQuery(SAVEANDUPDATERELATEDPRODUCTTYPE, objectTable);
            }
        }

        /// <summary>
        ///  this method gets the related product byrelated by relatedproductid
        /// </summary>
        /// <param name="relatedProductTypeID">relatedProductTypeID</param>
        /// <param name="productID">productID</param>
        /// <param name="objPageSort">objPageSort</param>
        /// <param name="userId">userId</param>
        /// <param name="filter">filter</param>
        /// <returns>dataset</returns>
        public DataSet GetRelatedProductByRelatedProductTypeID(int relatedProductTypeID, int productID, PageingSorting objPageSort, int userId, string filter)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // Paging uses the lower-case @index family. The product id and the type id come
                // first.
                objectTable.Add("@productID", productID);
                objectTable.Add("@typeID", relatedProductTypeID);
                objectTable.Add("@index", objPageSort.Index);
                objectTable.Add("@recordperpage", objPageSort.RecordPerPage);
                objectTable.Add("@orderby", objPageSort.OrderBy);
                objectTable.Add("@direction", objPageSort.Direction);
                objectTable.Add("@userId", userId);
                objectTable.Add("@filter", filter);
                return objManager.ExecuteQuery(GETRELATEDPRODUCTBYRELATEDPRODUCTTYPEID, objectTable);
            }
        }

        /// <summary>
        /// this method save and updte the relatedproduct
        /// </summary>
        /// <param name="relatedProductTypeID">relatedProductTypeID</param>
        /// <param name="productID">productID</param>
        /// <param name="objProxml">objProxml</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet SaveAndUpdateRelatedProduct(int relatedProductTypeID, int productID, string objProxml, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The type id, the product id and the product XML go in one call.
                objectTable.Add("@RelatedProductTypeID", relatedProductTypeID);
                objectTable.Add("@ProductID", productID);
                objectTable.Add("@ProductDetails", objProxml);
                objectTable.Add("@userId", userId);
                return objManager.ExecuteQuery(SAVEANDUPDATERELATEDPRODUCT, objectTable);
            }
        }

        /// <summary>
        /// this method update the productrelation status
        /// </summary>
        /// <param name="relatedProductID">relatedProductID</param>
        /// <param name="IsActive">IsActive</param>
        /// <param name="userid">userid</param>
        /// <returns>string</returns>
        public string UpdateRelatedProductIsActiveStatusByID(int relatedProductID, Boolean IsActive, int userid)
        {
            using (this.objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@RelatedProductID", relatedProductID);
                objectTable.Add("@IsActive", IsActive);
                objectTable.Add("@UserId", userid);
                return Utility.ToString(objManager.ExecuteQuery(UPDATERELATEDPRODUCTISACTIVESTATUSBYID, objectTable));
            }
        }

        /// <summary>
        /// this method delete the related product
        /// </summary>
        /// <param name="productID">productID</param>
        /// <param name="relatedProductID">relatedProductID</param>
        /// <param name="relatedProductTypeID">relatedProductTypeID</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet DeleteRelatedProduct(int productID, int relatedProductID, int relatedProductTypeID, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // Product id, related product id and type id together name the row to delete.
                objectTable.Add("@productID", productID);
                objectTable.Add("@relatedproductID", relatedProductID);
                objectTable.Add("@relatedproducttypeID", relatedProductTypeID);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(DELETERELATEDPRODUCT, objectTable);
            }
        }

        /// <summary>
        /// this method gets the product search by settings
        /// </summary>
        /// <param name="typename">typename</param>
        /// <param name="typeValue">typeValue</param>
        /// <param name="searchText">searchText</param>
        /// <param name="productTypeid">productTypeid</param>
        /// <param name="productID">productID</param>
        /// <param name="_userId">_userId</param>
        /// <param name="filter">filter</param>
        /// <returns>dataset</returns>
        public DataSet GetProductSearchBySettingsforRelatedProduct(string typename, string typeValue, string searchText, int productTypeid, int productID, int _userId, string filter)
        {
            using (this.objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // Same search trio, with both the related product type and the product id.
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@productTypeid", productTypeid);
                objectTable.Add("@productID", productID);
                objectTable.Add("@userId", _userId);
                objectTable.Add("@filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTSEARCHBYSETTINGSFORRELATEDPRODUCT, objectTable);
            }
        }


        /// <summary>
        /// this method add the products to productgroup
        /// </summary>
        /// <param name="objProxml">objProxml</param>
        /// <param name="ProductGroupID">ProductGroupID</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet AddProductsToProductGroup(string objProxml, int ProductGroupID, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The product XML, the group id and the user id go in one call.
                objectTable.Add("@ProductDetails", objProxml);
                objectTable.Add("@ProductGroupID", ProductGroupID);
                objectTable.Add("@userId", userId);
                return objManager.ExecuteQuery(ADDPRODUCTSTOPRODUCTGROUP, objectTable);
            }

        }
        /// <summary>
        /// Gets the details of  products for Advanced Search with the catalog
        /// </summary>
        /// <returns>Dataset</returns>
        public DataSet GetProductsforAdvancedSearchByCategoryId(string CategoryId,int selectionID,int ProductID)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The category id is a string here, unlike the int in GetProductsbyCategoryId, and
                // is sent as text unchanged.
                objTable.Add("@categoryId", CategoryId);
                objTable.Add("@selectionID", selectionID);
                objTable.Add("@productID", ProductID);
                return objManager.ExecuteQuery(GETPRODUCTSFORADVANCEDSEARCHBYCATEGORYID, objTable);
            }
        }

        /// <summary>
        /// this method gets the product search by settings forRestricted
        /// </summary>
        /// <param name="typename">typename</param>
        /// <param name="typeValue">typeValue</param>
        /// <param name="searchText">searchText</param>
        /// <param name="_userId">_userId</param>
        /// <param name="filter">filter</param>
        /// <returns>dataset</returns>
        public DataSet GetProductSearchForRestricted(string typename, string typeValue, string searchText, int _userId, int customerid, int custGrpId,int companyId, string filter)
        {
            using (this.objManager = new DBManager())
            {
                objectTable = new Hashtable();
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@customerid", customerid);
                objectTable.Add("@customerCompanyID", custGrpId);
                objectTable.Add("@customerGroupID", companyId);
                objectTable.Add("@userId", _userId);
                objectTable.Add("@filter", filter);
                
                return objManager.ExecuteQuery(GETPRODUCTSEARCHFORRESTRICTED, objectTable);
            }
        }

        /// <summary>
        /// this method get All allowed and restricted products
        /// </summary>
        /// <param name="typeID">typeID</param>
        /// <param name="objPageSort">objPageSort</param>
        /// <param name="userId">userId</param>
        /// <param name="filter">filter</param>
        /// <returns>dataset</returns>
        public DataSet GetAllowedAndRestrictedItems(int typeID, PageingSorting objPageSort, int userId, int customerid, int custGrpId, int companyId, string filter)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // Paging uses the @PageIndex family. The three customer-side ids are sent with the
                // type id.
                objTable.Add("@customerid", customerid);
                objTable.Add("@customerGroupID", custGrpId);
                objTable.Add("@customerCompanyID", companyId);
                objTable.Add("@typeID", typeID);
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserID", userId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETALLAllOWANDRESTRICTEDPRODUCT, objTable);
            }
        }

        /// <summary>
        /// Associated attributes Get method
        /// </summary>
        /// <returns>Dataset.</returns>
        public DataSet GetProductAttributesByProductId(int id, PageingSorting objPageSort, int shopperId, string filter)
        {
            
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // shopperId is sent under @UserID. Paging uses the @PageIndex family.
                objTable.Add("@ProductID", id);
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserID", shopperId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTATTRIBUTESBYPRODUCTID, objTable);
            }
        }

        /// <summary>
        /// Dis-Associated attributes Get method.
        /// </summary>
        /// <param name="id">product Id</param>
        /// <returns>Dataset</returns>
        public DataSet GetDisAssociateAttributesByProductId(int id)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The product id is the only parameter.
                objTable.Add("@ProductID", id);
                return objManager.ExecuteQuery(GETDISASSOCIATEDATTRIBUTESBYPRODUCTID, objTable);
            }
        }

        /// <summary>
        ///Save Product Attribute
        /// </summary>
        /// <returns>String.</returns>
        public string SaveProductAttribute(int productId, string Type, Boolean IsMultiLine, int AttributeId, string AttributeValue, int userID)
        {

            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // AttributeValue is sent as a string alongside Type and IsMultiLine, whatever the
                // attribute's data type; no conversion happens here. The scalar result comes back
                // as text.
                objTable.Add("@ProductId", productId);
                objTable.Add("@Type", Type);
                objTable.Add("@IsMultiLine", IsMultiLine);
                objTable.Add("@AttributeId", AttributeId);
                objTable.Add("@AttributeValue", AttributeValue);
                objTable.Add("@UserID", userID);
                return Utility.ToString(objManager.ExecuteScalar(SAVEPRODUCTATTRIBUTE, objTable));
            }
        }

        //Advanced Product Grid - start
        /// <summary>
        /// Get the All Price attributes.
        /// </summary> 
        /// <returns>Dataset</returns>
        public DataSet GetAllPriceAttribute()
        {

            using (objManager = new DBManager())
            {
                 // No parameters. The price attributes come back as a DataSet.
                 return objManager.ExecuteQuery(GETALLPRICEATTRIBUTE);
                
            }
        }

        /// <summary>
        /// Get the All attributes.
        /// </summary> 
        /// <returns>Dataset</returns>
        public DataSet GetAllAttribute()
        {

            using (objManager = new DBManager())
            {
                 // No parameters. All attributes the procedure selects come back.
                 return objManager.ExecuteQuery(GETALLATTRIBUTE);
                
            }
        }

        /// <summary>
        /// Get the UOM of the Product.
        /// </summary>
        /// <param name="productId">product id</param>
        /// <param name="objPageSort">Pageing & Sorting object.</param>
        /// <returns>Dataset</returns>
        public DataSet GetProductUOM(int productId, PageingSorting objPageSort, int userId, string filter)
        {

            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The product id goes under @id. Paging uses the @PageIndex family.
                objTable.Add("@id", productId);
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETPRODUCTUOM, objTable);
            }
        }

        /// <summary>
        /// Get the Remaining UOMs that are not added in product.
        /// </summary>
        /// <param name="id">product id</param>
        /// <returns>Dataset</returns>
        public DataSet GetRemainingUOM(int id)
        {

            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The product id goes under @id, with no paging.
                objTable.Add("@id", id);
                return objManager.ExecuteQuery(GETREMAININGUOM, objTable);
            }
        }

        /// <summary>
        /// This methods is for Save and Update the product UOMs
        /// </summary>
        /// <param name="objxml">XML data for product UOM details</param>
        /// <param name="userId">userId</param>
        /// <returns>Dataset</returns>
        public DataSet InsertAndUpdateProductUOM(string objxml, int userId)
        {
            using (this.objManager = new DBManager())
            {

                objectTable = new Hashtable();
                // The UOM XML and the user id are the only inputs, so one call carries every UOM
                // change.
                objectTable.Add("@ProductUOMDetails", objxml);
                objectTable.Add("@userId", userId);
                return objManager.ExecuteQuery(INSERTANDUPDATEPRODUCTUOM, objectTable);
            }
        }

        /// <summary>
        ///Get product attribute .
        /// </summary>
        /// <param name="productid">product id</param>
        /// <param name="attributeid">attribute id</param>
        /// <returns>Dataset.</returns>
        public DataSet GetProdAttributeByProdAndAttrID(int productid, int attributeid)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The product and attribute ids together pick the one value to return.
                objTable.Add("@ProductID", productid);
                objTable.Add("@AttributeID", attributeid);
                return objManager.ExecuteQuery(GETPRODATTRIBUTEBYPRODANDATTRID, objTable);
            }
        }

        /// <summary>
        ///Get UOM Product attribute .
        /// </summary>
        /// <param name="productid">product id</param>
        /// <param name="UOMid">UOMid</param>
        /// <returns>Dataset.</returns>
        public DataSet GetUOMProductByProdAndUOMID(int productid, int UOMid)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The product and UOM ids together pick the row to return.
                objTable.Add("@ProductID", productid);
                objTable.Add("@UOMId", UOMid);
                return objManager.ExecuteQuery(GETUOMPRODUCTBYPRODANDUOMID, objTable);
            }
        }

        //Advanced Product Grid - end

        /// <summary>
        /// Update Product Price Setup
        /// </summary> 
        /// <param name="_productBO">Product BO object.</param>
        /// <returns>String.</returns>
        public string UpdateProductPriceSetup(RenreBex.BO.Product _productBO)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // Four price settings are read from the BO, along with its ID as @ProductId. The
                // scalar result is returned as text.
                objTable.Add("@PriceAttributeId", _productBO.PriceAttributeId);
                objTable.Add("@IsPercentage", _productBO.IsPercentage);
                objTable.Add("@IsMarkDown", _productBO.IsMarkDown);
                objTable.Add("@RateValue", _productBO.RateValue);
                objTable.Add("@ProductId", _productBO.ID);
                return Utility.ToString(objManager.ExecuteScalar(UPDATEPRODUCTPRICESETUP, objTable));
            }

        }

        /// <summary>
        /// Gets the all the modules data.
        /// </summary> 
        /// <returns>Dataset</returns>
        public DataSet GetAllModules()
        {
            using (objManager = new DBManager())
            {                
                // No parameters. All modules come back.
                return objManager.ExecuteQuery(GETALLMODULES);
            }
        }

        //product attribute -start
        /// <summary>
        /// Gets the attribute group type details and associated groups 
        /// </summary> 
        /// <param name="groupTypeID">group type Id</param>
        /// <param name="productID">product Id</param>
        /// <returns>Dataset</returns>
        public DataSet GetProductAttributeGroupTypeAndGroups(int groupTypeID, int productID)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The group type id and the product id are the only inputs.
                objTable.Add("@GroupTypeID", groupTypeID);
                objTable.Add("@ProductID", productID);
                return objManager.ExecuteQuery(GETPRODUCTATTRIBUTEGROUPTYPEANDGROUPS, objTable);
            }
        }

        /// <summary>
        /// this method gets the attribute autocomplete.
        /// </summary>
        /// <param name="search">search</param>
        /// <returns>dataset</returns>
        public DataSet GetAttributeForAutoComplete(string search)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The typed text goes under @AttributeName.
                objTable.Add("@AttributeName", search);
                return objManager.ExecuteQuery(GETATTRIBUTEFORAUTOCOMPLETE, objTable);
            }
        }

        /// <summary>
        /// Gets the product group details
        /// </summary> 
        /// <param name="Id">Id</param>
        /// <param name="userId">user Id</param>
        /// <returns>Dataset</returns>
        public DataSet GetProductGroupInformationbyId(int Id, int userId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The group id goes under @Id with the user id.
                objTable.Add("@Id", Id);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(GETPRODUCTGROUPINFORMATIONBYID, objTable);
            }
        }

         /// <summary>
        /// Create new Product group and update existing product group with selected product attributes
        /// </summary> 
        /// <param name="objProdGroupxml">parameter passe as objProdGroupxml</param>
        /// <param name="userId">parameter passe as userId</param>
        /// <returns>dataset</returns>
        public DataSet SaveNewProductGroup(string objProdGroupxml, int userId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // One XML string carries the group and its selected attributes, with the user id.
                objTable.Add("@ProductGroupDetails", objProdGroupxml);
                objTable.Add("@userId", userId);
                return objManager.ExecuteQuery(SAVENEWPRODUCTGROUP, objTable);
            }
        }
        //product attribute -end

        /// <summary>
        /// Deletes the product UOM at the attribute UOMs tab
        /// </summary>
        /// <param name="productid">productid</param>
        /// <param name="uomid">uomid</param>
        /// <param name="userID">userID</param>
        /// <returns>dataset</returns>
        public DataSet RemoveUOMfromProduct(int productid, int uomid, int userID)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // Product, UOM and user ids go to the procedure that removes the UOM.
                objTable.Add("@ProductID", productid);
                objTable.Add("@UOMID", uomid);
                objTable.Add("@UserID", userID);
                return objManager.ExecuteQuery(REMOVEUOMFROMPRODUCT, objTable);
            }
        }

        /// <summary>
        /// thsi method delete product
        /// </summary>
        /// <param name="productID">productID</param>
        /// <param name="userId">userId</param>
        /// <returns>dataset</returns>
        public DataSet DeleteProduct(int productID, int userId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The product id goes under @Productid with the user id.
                objTable.Add("@Productid", productID);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(DELETEPRODUCT, objTable);
            }
        }

        public DataSet AddAllowedAndRestrictedRules(string xmlObject, int userId)
        {
            using (objManager = new DBManager())
            {
                // One XML string carries the rules, with the user id.
                objTable = new Hashtable();
                objTable.Add("@xmlAllowedAndRestricted", xmlObject);
                objTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(ADDALLOWEDANDRESTRICTEDRULES, objTable);
            }
        }

        #region Assemblies


        /// <summary>
        /// Gets the assemblies of an assembly category
        /// </summary>
        /// <returns>Dataset</returns>

        public DataSet GetManageAssemblies(PageingSorting objPageSort, int userId,int AssemblyCatId,string filter)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // Paging uses the @PageIndex family. The assembly category id narrows the list.
                objTable.Add("@PageIndex", objPageSort.Index);
                objTable.Add("@RecordPerPage", objPageSort.RecordPerPage);
                objTable.Add("@OrderByCol", objPageSort.OrderBy);
                objTable.Add("@IsAsc", objPageSort.Direction);
                objTable.Add("@AssemblyCatId", AssemblyCatId);
                objTable.Add("@UserId", userId);
                objTable.Add("@Filter", filter);
                return objManager.ExecuteQuery(GETMANAGEASSEMBLIES, objTable);
            }
        }


        /// <summary>
        /// Deletes the Category Assembly .
        /// </summary> 
        /// <param name="assemblyId">Assembly Id</param>        
        /// <param name="userid">userId</param>        
        /// <returns>String</returns>
        public string DeleteAssemblies(int assemblyId, int userid)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The assembly id and the user id go in. The scalar result is returned as text.
                objTable.Add("@AssemblyId", assemblyId);
                objTable.Add("@UserId", userid);
                return Utility.ToString(objManager.ExecuteScalar(DELETEASSEMBLIES, objTable));
            }

        }

        /// <summary>
        /// Save the Assemblies and Assemblies Items.
        /// </summary> 
        /// <param name="assemblyxml">XML data for Assemblies</param> 
        /// <param name="categoryxml">XML data for Categories</param> 
        /// <param name="assemblyitemxml">XML data for Assemblie Items</param>        
        /// <returns>Dataset</returns>
        public DataSet SaveAssembliesandItems(string assemblyxml, string categoryxml, string assemblyitemxml, int userID)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // Three XML strings, for assemblies, categories and items, go in one call together
                // with the user id.
                objTable.Add("@Assemblies", assemblyxml);
                objTable.Add("@Category", categoryxml);
                objTable.Add("@AssemblyItems", assemblyitemxml);
                objTable.Add("@UserId", userID);
                return objManager.ExecuteQuery(SAVEASSEMBLIESANDITEMS, objTable);
            }

        }

        /// <summary>
        /// Gets Assemblies and Assemblies Items Details.
        /// </summary> 
        /// <param name="id">Assembly Id</param>
        /// <returns>Dataset</returns>
        public DataSet AssembliesandItemsDetilsById(int id,int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The assembly id goes under @id with the user id.
                objectTable.Add("@id", id);
                objectTable.Add("@UserId", userId);
                return objManager.ExecuteQuery(ASSEMBLIESANDITEMSDETILSBYID, objectTable);
            }
        }



        public DataSet GetProductSearchForAssembly(string typename, string typeValue, string searchText, int _userId,int AssemblyId, string filter)
        {
            using (this.objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // Same search trio as the other product searches, scoped by @AssemblyId.
                objectTable.Add("@typename", typename);
                objectTable.Add("@typeValue", typeValue);
                objectTable.Add("@productsearchvalue", searchText);
                objectTable.Add("@userId", _userId);
                objectTable.Add("@AssemblyId", AssemblyId);
                objectTable.Add("@filter", filter);

                return objManager.ExecuteQuery(GETPRODUCTSEARCHFORASSEMBLY, objectTable);
            }
        }
        /// <summary>
        /// this method deletes the product from the assembly. 
        /// </summary>
        /// <param name="assemblyId">AssemblyId</param>
        /// <param name="ProductId">Product Id</param>
        /// <param name="userid">User id</param>
        /// <returns></returns>
        public string DeleteAssemblyProduct(int assemblyId, int ProductId, int userid)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The assembly and product ids name the item to remove. The scalar result is
                // returned as text.
                objTable.Add("@AssemblyId", assemblyId);
                objTable.Add("@ProductId", ProductId);
                objTable.Add("@UserId", userid);
                return Utility.ToString(objManager.ExecuteScalar(DELETEASSEMBLYPRODUCT, objTable));
            }

        }
        public string DeleteCategoryAssemblyID(int AssemblyiD, int Categoryid, int UserId)
        {
            using (objManager = new DBManager())
            {
                objTable = new Hashtable();
                // The keys keep the procedure's spelling, @AssemblyiD and @Categoryid. The scalar
                // result is returned as text.
                objTable.Add("@AssemblyiD", AssemblyiD);
                objTable.Add("@Categoryid", Categoryid);
                objTable.Add("@UserId", UserId);
                return Utility.ToString(objManager.ExecuteScalar(DELETECATEGORYASSEMBLYID, objTable));
            }

        }

        public DataSet GetProductsAdvancedSearchForAssembly(string CategoryId,int AssembId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The category id is sent as text with the assembly id.
                objectTable.Add("@categoryId", CategoryId);
                objectTable.Add("@AssemblyId", AssembId);
                return objManager.ExecuteQuery(GETPRODUCTADVANCEDSEARCHFORASSEMBLY, objectTable);
            }
        }

        /// <summary>
        /// this method gets the dealer assembly and assembly item details by id
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="websiteId">WebsiteId</param>
        /// <param name="userId">User id</param>
        /// <returns></returns>
        public DataSet DealerAssembliesandItemsDetilsById(int id, int websiteId, int userId)
        {
            using (objManager = new DBManager())
            {
                objectTable = new Hashtable();
                // The id, user id and website id go to the dealer-schema procedure, not the
                // eseller one used by AssembliesandItemsDetilsById.
                objectTable.Add("@id", id);
                objectTable.Add("@UserId", userId);
                objectTable.Add("@WebsiteId", websiteId);
                return objManager.ExecuteQuery(DEALERASSEMBLIESANDITEMSDETILSBYID, objectTable);
            }
        }

        #endregion

    }
}
