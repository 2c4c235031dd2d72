using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RenreBex.BO;
using RenreBex.Common;
using System.Data;
using System.Security;

namespace RenreBex.BLL
{
    /// <summary>
    /// Description : AttributeGroup class contains business logic of AttributeGroupType and AttributeGroup
    /// </summary>
    public class AttributeGroup
    {
        private DAL.AttributeGroup objManager = new DAL.AttributeGroup();
        private CDataRow cDataRow = null;
        public AttributeGroup()
        {
        }

        /* Method       : GetAttributeGroupType
        * Description   : Method used to get AttributeGroupType
        * Argument      : PageingSorting - objPageSort, int - userId, string - filter
        * Return Value  : CustomGrid
        */
        public CustomGrid GetAttributeGroupType(RenreBex.BO.PageingSorting objPageSort, int userId,string filter)
        {
            DataSet ds = objManager.GetAttributeGroupType(objPageSort,userId, filter);
            CustomGrid result = null;
            if (Utility.ValidateDataSet(ds))
            {
                int count = ds.Tables[0].Rows.Count;
                result = new CustomGrid();
                result.AttributeGroupTypes = new AttributeGroupType[count];

                for (int i = 0; i < count; i++)
                {
                    result.AttributeGroupTypes[i] = new AttributeGroupType(new CDataRow(ds.Tables[0].Rows[i]));
                }
                // Table 1 carries a single total-count value used for paging. It is read only when
                // the data set is valid.
                result.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return result;
        }

        /* Method       : GetDisassociatedAttribute
     * Description   : Method used to get attributes not associated with the group type
     * Argument      : int - grouptypeid
     * Return Value  : ProductAttribute[]
     */
        public ProductAttribute[] GetDisassociatedAttribute(int grouptypeid)
        {
            ProductAttribute[] result = null;
            DataSet ds = objManager.GetDisassociatedAttribute(grouptypeid);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                result = new ProductAttribute[count];

                for (int i = 0; i < count; i++)
                {
                    result[i] = new ProductAttribute(new CDataRow(dt.Rows[i]));
                }
            }
            return result;
        }

         /* Method       : GetAttributeGroups
     * Description   : Method used to get AttributeGroups and attributes of a group type
     * Argument      : int - grouptypeID
     * Return Value  : CustomGrid
     */
        public CustomGrid GetAttributeGroups(int grouptypeID)
        {
            CustomGrid result = new CustomGrid();
            DataSet ds = objManager.GetAttributeGroups(grouptypeID);
           // Table 0 holds the groups and table 1 the attributes. Each part is filled only when
           // its table is valid, so either array can be left null.
           if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                RenreBex.BO.AttributeGroup[] agroups = new RenreBex.BO.AttributeGroup[count];

                for (int i = 0; i < count; i++)
                {
                    agroups[i] = new RenreBex.BO.AttributeGroup(new CDataRow(dt.Rows[i]));
                }
                result.AttributeGroups = agroups;
            }
            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                DataTable dt = ds.Tables[1];
                int totcount = dt.Rows.Count;
                ProductAttribute[] patributes = new ProductAttribute[totcount];

                for (int i = 0; i < totcount; i++)
                {
                   patributes[i] = new ProductAttribute(new CDataRow(dt.Rows[i]));
                }
                result.ProductAttributes = patributes;
            }
            return result;
        }

        /* Method       : DeleteAttributeGroupType
    * Description   : Method used to used to delete attribute group type
    * Argument      : int - grouptypeID
    * Return Value  : AttributeGroupType
    */
        public AttributeGroupType DeleteAttributeGroupType(int grouptypeID)
        {
            AttributeGroupType result = null;
            DataSet ds = objManager.DeleteAttributeGroupType(grouptypeID);
            if (Utility.ValidateDataSet(ds))
            {
                result = new AttributeGroupType();
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : DeleteAttributeGroup
   * Description   : Method used to used to delete attribute group
   * Argument      : int - groupid
   * Return Value  : AttributeGroup
   */
        public RenreBex.BO.AttributeGroup DeleteAttributeGroup(int groupid)
        {
            RenreBex.BO.AttributeGroup result = null;
            DataSet ds = objManager.DeleteAttributeGroup(groupid);
            if (Utility.ValidateDataSet(ds))
            {
                result = new RenreBex.BO.AttributeGroup();
                // The first value of the first row is read as the GroupTypeID, even though this
                // method deletes a group.
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : SaveAndUpdateAttributeGroupType
      * Description   : Method used to save & Update attribute group type in Database
      * Argument      : string, string, int
      * Return Value  : AttributeGroupType
      */
        public AttributeGroupType SaveAndUpdateAttributeGroupType(string name, string Description, int  groupTypeID)
        {
            AttributeGroupType result = null;
            DataSet ds = objManager.SaveAndUpdateAttributeGroupType(name, Description, groupTypeID);
            if (Utility.ValidateDataSet(ds))
            {
                result = new AttributeGroupType();
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : SerializeAttributeObject
     * Description   : Method used to serialize attribute ids
     * Argument      : ProductAttribute[]
     * Return Value  : string
     */
        private string SerializeAttributeObject(ProductAttribute[] objAttriibute)
        {
            StringBuilder objData = new StringBuilder();
            objData.AppendFormat("<ProductAttribute>");
            for (int i = 0; i < objAttriibute.Length; i++)
            {

                // Only ids are sent. The data layer takes this XML as the group's attribute list,
                // and a null array throws here.
                objData.AppendFormat("<AttributeGroup><AttributeID>{0}</AttributeID></AttributeGroup>", objAttriibute[i].Id);

            }
            objData.AppendFormat("</ProductAttribute>");
            return objData.ToString();
        }

        /* Method       : SaveAttributeGroup
     * Description   : Method used to save attribute group in Database
     * Argument      : AttributeGroup
     * Return Value  : AttributeGroup
     */
        public RenreBex.BO.AttributeGroup SaveAttributeGroup(RenreBex.BO.AttributeGroup objAttri)
        {
            RenreBex.BO.AttributeGroup result = null;
            string serializedActivity = SerializeAttributeObject(objAttri.ProductAttributes);
            DataSet ds = objManager.SaveAttributeGroup(serializedActivity, objAttri);
            if (Utility.ValidateDataSet(ds))
            {
                result = new RenreBex.BO.AttributeGroup();
                result.GroupID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : SerializeGroupTypeObject
    * Description   : Method used to serialize attribute group type ids
    * Argument      : AttributeGroupType[]
    * Return Value  : string
    */
        private string SerializeGroupTypeObject(AttributeGroupType[] objgrouptype)
        {
            StringBuilder objData = new StringBuilder();
            objData.AppendFormat("<GroupTypeSortOrder>");
            for (int i = 0; i < objgrouptype.Length; i++)
            {

                // The order of the elements gives the new sort order, so callers must pass the
                // group types in the order they want.
                objData.AppendFormat("<AttributeGroupType><GroupTypeID>{0}</GroupTypeID></AttributeGroupType>", objgrouptype[i].GroupTypeID);

            }
            objData.AppendFormat("</GroupTypeSortOrder>");
            return objData.ToString();
        }
        public AttributeGroupType AttributeGroupTypeSortOrder(CustomGrid objgrouptype)
        {
            AttributeGroupType result = null;
            string serializedActivity = SerializeGroupTypeObject(objgrouptype.AttributeGroupTypes);
            DataSet ds = objManager.AttributeGroupTypeSortOrder(serializedActivity);
            if (Utility.ValidateDataSet(ds))
            {
                result = new AttributeGroupType();
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : SerializeGroupObject
     * Description   : Method used to serialize attribute group ids
     * Argument      : AttributeGroup[]
     * Return Value  : string
     */
        private string SerializeGroupObject(RenreBex.BO.AttributeGroup[] objgroup)
        {
            StringBuilder objData = new StringBuilder();
            objData.AppendFormat("<GroupSortOrder>");
            for (int i = 0; i < objgroup.Length; i++)
            {

                // As with group types, the position of each element in this XML sets the group's
                // sort order.
                objData.AppendFormat("<AttributeGroup><GroupID>{0}</GroupID></AttributeGroup>", objgroup[i].GroupID);

            }
            objData.AppendFormat("</GroupSortOrder>");
            return objData.ToString();
        }

        /* Method       : AttributeGroupSortOrder
     * Description   : Method used to for making sortorder of AttributeGroup
     * Argument      : CustomGrid
     * Return Value  : AttributeGroup
     */
        public RenreBex.BO.AttributeGroup AttributeGroupSortOrder(CustomGrid objgrouptype)
        {
            RenreBex.BO.AttributeGroup result = null;
            string serializedActivity = SerializeGroupObject(objgrouptype.AttributeGroups);
            DataSet ds = objManager.AttributeGroupSortOrder(serializedActivity);
            if (Utility.ValidateDataSet(ds))
            {
                result = new RenreBex.BO.AttributeGroup();
                result.GroupID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : GetAttributeGridGroupBy
   * Description   : Method used to get attributes grouped with their scopes
   * Argument      : int, PageingSorting, int, string
   * Return Value  : CustomGrid
   */
        public CustomGrid GetAttributeGridGroupBy(int TypeId, PageingSorting objPageSort, int userId, string filter)
        {
            DataSet ds = objManager.GetAttributeGridGroupBy(TypeId, objPageSort, userId, filter);
            CustomGrid result = new CustomGrid();
            if (Utility.ValidateDataSet(ds))
            {
                // Bind Attributes with category and multiple scope.
                DataTable dt = ds.Tables[0];
                int totcount = ds.Tables[0].Rows.Count;
                result = new CustomGrid();
                result.ProductAttributes = new ProductAttribute[totcount];

                for (int i = 0; i < totcount; i++)
                {
                    result.ProductAttributes[i] = new ProductAttribute(new CDataRow(ds.Tables[0].Rows[i]));
                }

              
                 List<ProductAttribute> addedCities = new List<ProductAttribute>();
                 // The stored procedure returns one row per attribute and scope pair. Grouping by
                 // Id collapses these to one attribute that carries the list of all its scopes.
                 var ProductAttDetails = (from ps in result.ProductAttributes
                                          group ps by new { ID = ps.Id } into g
                                          select new { AttrID = g });

                 foreach (var items in ProductAttDetails)
                 {
                     var x = items.AttrID.Select(item => new ProductAttribute { Id = item.Id, Name = item.Name, DisplayName = item.DisplayName , DataType=item.DataType, IsActive=item.IsActive, ModifiedByID=item.ModifiedByID, ModifiedUserGroup=item.ModifiedUserGroup, ScopeModules=items.AttrID.Select(y=> y.Scope).ToList() }).FirstOrDefault();

                     // The first row of each group is kept as the attribute, and its ScopeModules
                     // are replaced with the scopes gathered from every row of the group.
                     var att = items.AttrID.FirstOrDefault();
                     att.ScopeModules = x.ScopeModules;
                     addedCities.Add(att);
               
                 }

                
                result.ProductAttributes = addedCities.ToArray();


                 foreach (var itm in result.ProductAttributes)
                   {

                       String Scope = "";
                       String ScopeID = "";
                       // Collects every row for this attribute, matched on the pattributeid
                       // column.
                       var arrScopes = ds.Tables[0].AsEnumerable().Where(x => Utility.ToInt(x["pattributeid"]) == itm.Id);
                       foreach (DataRow dr in arrScopes)
                       {
                           // Column positions 11 and 10 are read by index, so the column order of
                           // the result set must not change. ScopeID is built but never used.
                           Scope += dr.ItemArray[11] + ",";
                           ScopeID += dr.ItemArray[10] + ",";
                       }
                       // Yields a comma-joined scope list with no trailing comma, for example
                       // "A,B".
                       itm.ScopeArrayName = Scope.TrimEnd(',');
                       
                   }
                 

                result.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return result;
        }


        /* Method       : GetAttributeByID
    * Description   : Method used to used to get attribute and its attributypes
    * Argument      : int - id, int - userId
    * Return Value  : ProductAttribute
    */
        public ProductAttribute GetAttributeByID(int id,int userId)
        {
            ProductAttribute result = null;
            DataSet ds = objManager.GetAttributeByID(id,userId);
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int count = ds.Tables[0].Rows.Count;
                CDataRow cDataRow = null;

                cDataRow = new CDataRow(dt.Rows[0]);
                // Attribute fields come from the first row. Every row of table 0 is also read as
                // one scope Module, so a single attribute can return several rows.
                result = new ProductAttribute(cDataRow);

                result.ScopeModule = new Module[count];
                for (int i = 0; i < count; i++)
                {
                    result.ScopeModule[i] = new Module(new CDataRow(dt.Rows[i]));
                }  
            }
            if (Utility.ValidateDataTable(ds.Tables[1]))
            {
                DataTable dt = ds.Tables[1];
                int count = dt.Rows.Count;
                AttributeType[] patributtype = new AttributeType[count];

                for (int i = 0; i < count; i++)
                {
                    patributtype[i] = new AttributeType(new CDataRow(dt.Rows[i]));
                }
                // If table 0 was empty, the attribute types are still returned, on an otherwise
                // blank attribute.
                result = result ?? new ProductAttribute();
                result.AttributeTypes = patributtype;
            }
            return result;
        }

        /* Method       : SaveAndUpdateAttribute
        * Description   : Method used to save & Update attribute in Database
        * Argument      : ProductAttribute
        * Return Value  : ProductAttribute
        */
        public ProductAttribute SaveAndUpdateAttribute(ProductAttribute objpro)
        {
            ProductAttribute result = null;
            DataSet ds = objManager.SaveAndUpdateAttribute(objpro);
            if (Utility.ValidateDataSet(ds))
            {
                result = new ProductAttribute();
                result.Id = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : UpdateAttributeDetails
    * Description   : Method used to Update attribute in Database and recalculate formula values of products
    * Argument      : ProductAttribute, string, int, bool, string
    * Return Value  : ProductAttribute
    */
        public static string RegEx = string.Empty;
        public ProductAttribute UpdateAttributeDetails(ProductAttribute objpro, string HtmlExpression, int userId, bool IsDefaultChecked,string UpdRegExAttrId)
        {
            ProductAttribute result = null;
            RenreBex.BO.Product[] prodLst = null;
            List<RenreBex.BO.Product> ProdAttLst = new List<RenreBex.BO.Product>();
            string serializedActivity = SerializableInsertUpdateAttribute(objpro);
            DataSet ds = objManager.UpdateAttributeDetails(serializedActivity, HtmlExpression, userId, IsDefaultChecked, UpdRegExAttrId);
            // The recalculation runs only when IsDefaultChecked is set and table 1 has rows. Table
            // 1 holds the products to update, and table 2 holds all attribute values of those
            // products.
            if (IsDefaultChecked && Utility.ValidateDataTable(ds.Tables[1]))
            {
                int xcount;

                DataTable dts = ds.Tables[2];
                int xtotcount = dts.Rows.Count;
                RenreBex.BO.Product[] ActAttprod = new RenreBex.BO.Product[xtotcount];
                CDataRow actcDataRow = null;
                CDataRow cDataRow = null;
               for (int j = 0; j < xtotcount; j++)
                 {
                    actcDataRow = new CDataRow(dts.Rows[j]);
                    ActAttprod[j] = new RenreBex.BO.Product(actcDataRow);
                    ActAttprod[j].ProductAttribute = new ProductAttribute(actcDataRow);
                }
                // Groups the flat product-attribute rows by product ID, so each product carries a
                // list of all its attribute values.
                var ddd2 =
                        from ps in ActAttprod
                        group ps by new { ID = ps.ID } into g
                        select new { attprod = g };

                foreach (var items in ddd2)
                {
                    // Builds one Product per ID that holds only the ID and its attributes. Other
                    // fields from the row are not carried over.
                    ProdAttLst.Add(items.attprod.Select(item => new RenreBex.BO.Product { ID = item.ID, ProductAttributes = items.attprod.Select(y => y.ProductAttribute).ToList() }).FirstOrDefault());
                }

 
                DataTable dt = ds.Tables[1];
                xcount = dt.Rows.Count;
                prodLst = new RenreBex.BO.Product[xcount];

               
                // Keeps the unsubstituted formula so it can be put back after each product. The
                // static field is still set, but the restore uses a local copy for this call.
                RegEx = objpro.RegEx;
                string regExTemplate = objpro.RegEx;
                // Splitting on '[' leaves pieces like "12]*2+"; only pieces containing ']' hold an
                // attribute id, which is the text before the ']'. For "[12]*[7]" the ids are 12
                // and 7.
                String[] lstId = objpro.RegEx.Split('[');
               
                // Each product row from table 1 is evaluated independently: placeholders are
                // substituted into objpro.RegEx, the result is evaluated, and the template is
                // restored from the local copy at the end of the pass.
                for (int i = 0; i < xcount; i++)
                {
                    cDataRow = new CDataRow(dt.Rows[i]);
                    prodLst[i] = new RenreBex.BO.Product(cDataRow);
                    prodLst[i].ProductAttribute = new ProductAttribute(cDataRow);
                }
                try
                {
                    for (int i=0;i<xcount;i++)
                    { 
                        int ProdId = prodLst[i].ID;
                        foreach (String lst in lstId)
                        {
                            if (lst.Contains(']'))
                            {
                                // Convert.ToInt32 throws on a non-numeric id between the brackets.
                                // The exception ends the whole recalculation and reaches the
                                // caller through the catch below; no values are saved.
                                int AttId = Convert.ToInt32(lst.Split(']').FirstOrDefault());
                                // Looks up the product in the grouped list from table 2, which
                                // holds every attribute value of each product.
                                var prodL = ProdAttLst.Where(s => s.ID == ProdId).FirstOrDefault();
                                if (prodL != null)
                                {
                                    var prodLstt = prodL.ProductAttributes.Where(g => g.Id == AttId).Select(g => g.NumericValues);
                                    // A missing or empty attribute value becomes "0.00", so the
                                    // expression stays numeric. For example, "[12]*[7]" with 12 =
                                    // "5" and 7 empty evaluates "5*0.00" = 0.
                                    if (prodLstt.FirstOrDefault() == null)
                                    {
                                        objpro.RegEx = objpro.RegEx.Replace("[" + AttId + "]", "0.00");
                                    }
                                    else if (prodLstt.FirstOrDefault() == "" || prodLstt.FirstOrDefault() == string.Empty)
                                    {
                                        objpro.RegEx = objpro.RegEx.Replace("[" + AttId + "]", "0.00");
                                    }
                                    else
                                    {
                                        // The stored text is inserted as it stands, so it has to
                                        // be a valid DataColumn expression fragment; otherwise
                                        // Evaluate throws.
                                        objpro.RegEx = objpro.RegEx.Replace("[" + AttId + "]", prodLstt.FirstOrDefault());
                                    }
                                }
                                else
                                {
                                    // A product with no rows in table 2 gets the formula "0",
                                    // which evaluates to 0 and is stored as "0.00". The break
                                    // skips the remaining placeholders.
                                    objpro.RegEx = "0";
                                    break;
                                }
                            }
                        }
                          var reResult = Evaluate(objpro.RegEx);
                          // Only positive results are stored as computed. Zero and negative
                          // results are both stored as "0.00".
                          if (reResult > 0) 
                             prodLst[i].ProductAttribute.NumericValues = Utility.ToString(reResult);
                          else
                              prodLst[i].ProductAttribute.NumericValues = "0.00";
                        // Restores the template so the next product starts from the original
                        // placeholders instead of this product's substituted numbers.
                        objpro.RegEx = regExTemplate;
                    }

                    StringBuilder objData = new StringBuilder();
                    // The XML is sent only when there is at least one product, so an empty table 1
                    // sends nothing to the database.
                    if ((prodLst.Count() > 0))
                    {
                        objData.Append("<xml>");

                        foreach (RenreBex.BO.Product p in prodLst)
                        {
                            objData.Append("<Product>");
                            objData.Append("<ID>" + p.ID + "</ID>");
                            objData.Append("<AttributeId>" + p.ProductAttribute.Id + "</AttributeId>");
                            objData.Append("<Numeric_Value>" + p.ProductAttribute.NumericValues + "</Numeric_Value>");
                            objData.Append("</Product>");
                        }

                        objData.Append("</xml>");
                        string serializedxml = objData.ToString();
                        UpdateAttributeNumericValues(serializedxml);
                    }
                }
                catch (Exception)
                {
                    throw;
                }
            }
            // Read after the recalculation. Column 0 is the attribute id and column 1 is Resultid.
            // A failed recalculation throws to the caller before this result is built.
            if (Utility.ValidateDataSet(ds))
            {
                result = new ProductAttribute();
                result.Id = Utility.ToInt(ds.Tables[0].Rows[0][0]);
                result.Resultid = Utility.ToInt(ds.Tables[0].Rows[0][1]);
            }
            return result;

        }

        /// <summary>
        /// DataColumn expression syntax does the arithmetic here. Division by zero or a non-numeric
        /// result can throw, or cast badly, and an empty row is needed so the column has a value to
        /// compute.
        /// </summary>
        static double Evaluate(string expression)
        {
            var loDataTable = new DataTable();

            var loDataColumn = new DataColumn("Eval", typeof(double), expression);

            loDataTable.Columns.Add(loDataColumn);

            // Adds one row so the computed column can be read back.
            loDataTable.Rows.Add(0);

            return (double)loDataTable.Rows[0]["Eval"];
        }
        public string UpdateAttributeNumericValues(string AttributeDetails)
        {
            string reID = objManager.UpdateAttributeNumericValues(AttributeDetails);

            return reID;
        }


        /* Method       : SerializableInsertUpdateAttribute
      * Description   : Method used to serialized  attribute
      * Argument      : ProductAttribute - objpro
      * Return Value  : string
      */
        private string SerializableInsertUpdateAttribute(ProductAttribute objpro)
        {
            StringBuilder objData = new StringBuilder();

            objData.AppendFormat("<Attribute>");
            objData.AppendFormat("<ID>{0}</ID>", objpro.Id);
            // Free-text fields are XML-escaped through SecurityElement.Escape, so characters such
            // as '<' and '&' can't break the document. Numeric and bool fields are written without
            // escaping.
            objData.AppendFormat("<Name>{0}</Name>", EscapeXmlText(objpro.Name));
            objData.AppendFormat("<DisplayName>{0}</DisplayName>", EscapeXmlText(objpro.DisplayName));
            objData.AppendFormat("<AttrType>{0}</AttrType>", objpro.AttributeTypeID);
            objData.AppendFormat("<AttrDataType>{0}</AttrDataType>", objpro.DataType);
            objData.AppendFormat("<DefaultValue>{0}</DefaultValue>", EscapeXmlText(objpro.DefaultValue));
            objData.AppendFormat("<RegularExp>{0}</RegularExp>", EscapeXmlText(objpro.RegEx));
            objData.AppendFormat("<Unit>{0}</Unit>", EscapeXmlText(objpro.Unit));
            objData.AppendFormat("<IsDefault>{0}</IsDefault>", objpro.IsDefault);
            objData.AppendFormat("<IsActive>{0}</IsActive>", objpro.IsActive);
            objData.AppendFormat("<IsMandatory>{0}</IsMandatory>", objpro.IsMandatory);
            objData.AppendFormat("<IsSearchable>{0}</IsSearchable>", objpro.IsSearchable);
            // When ScopeModule is null, no scope elements are written.
            if (objpro.ScopeModule != null)
            {
                    for (int i = 0; i < objpro.ScopeModule.Length; i++)
                    {
                        objData.AppendFormat("<ScopeModule><ID>{0}</ID></ScopeModule>", objpro.ScopeModule[i].ID);
                    }
            }
            objData.AppendFormat("</Attribute>");

            return objData.ToString();
        }

        /// <summary>
        /// Convert.ToString turns null into an empty string, so a null field produces an empty
        /// element.
        /// </summary>
        private static string EscapeXmlText(object value)
        {
            return SecurityElement.Escape(Convert.ToString(value));
        }


        /* Method       : GetAdminAttributeGroupType
      * Description   : Method used to get AttributeGroupType
      * Argument      : PageingSorting - objPageSort, int - userId, string - filter
      * Return Value  : CustomGrid
      */
        public CustomGrid GetAdminAttributeGroupType(PageingSorting  objPageSort,int userId,string filter)
        {
            DataSet ds = objManager.GetAdminAttributeGroupType(objPageSort, userId, filter);
            CustomGrid result = null;
            if (Utility.ValidateDataSet(ds))
            {
                int count = ds.Tables[0].Rows.Count;
                result = new CustomGrid();
                result.AttributeGroupTypes = new AttributeGroupType[count];

                for (int i = 0; i < count; i++)
                {
                    result.AttributeGroupTypes[i] = new AttributeGroupType(new CDataRow(ds.Tables[0].Rows[i]));
                }
                result.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return result;
        }


        /* Method       : SaveAndUpdateAdminAttributeGroupType
     * Description   : Method used to save & Update attribute group type in Database
     * Argument      : AttributeGroupType, int
     * Return Value  : AttributeGroupType
     */
        public AttributeGroupType SaveAndUpdateAdminAttributeGroupType(AttributeGroupType objAttrGroup,int userId)
        {
            AttributeGroupType result = null;
            string serializedAttribute = SerializableAdminAttributeGroup(objAttrGroup);
            string serializedAttrobjects=SerializeAttributes(objAttrGroup.ProductAttributes);
            DataSet ds = objManager.SaveAndUpdateAdminAttributeGroupType(serializedAttribute,serializedAttrobjects,userId);
            if (Utility.ValidateDataSet(ds))
            {
                result = new AttributeGroupType();
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /*  Method       : SerializableAdminAttributeGroup
         * Description   : Method used to serialize attributegroup type
         * Argument      : AttributeGroupType
         * Return Value  : string
         */ 
        private string SerializableAdminAttributeGroup(AttributeGroupType objAttrGroup)
        {
            StringBuilder objData = new StringBuilder();

            objData.AppendFormat("<AdminAttributeGroup>");
            objData.AppendFormat("<ID>{0}</ID>", objAttrGroup.GroupTypeID);
            objData.AppendFormat("<Name>{0}</Name>", EscapeXmlText(objAttrGroup.Name));
            objData.AppendFormat("<Description>{0}</Description>", EscapeXmlText(objAttrGroup.GroupDescription));
            objData.AppendFormat("<IsActive>{0}</IsActive>", objAttrGroup.IsActive);
            
            objData.AppendFormat("</AdminAttributeGroup>");

            return objData.ToString();
        }

        /* Method       : SerializeAttributes
      * Description   : Method used to serialize attribute
      * Argument      : ProductAttribute[]
      * Return Value  : string
      */
        private string SerializeAttributes(ProductAttribute[] objattri)
        {
            StringBuilder objData = new StringBuilder();
            // Produces a series of Attribute elements with no root element. The data layer
            // receives it as a fragment alongside the group XML.
            for (int i = 0; i < objattri.Length; i++)
            {
                objData.AppendFormat("<Attribute>");
                objData.AppendFormat("<ID>{0}</ID>", objattri[i].Id);
                objData.AppendFormat("</Attribute>");
            }
            return objData.ToString();
        }

        /* Method       : DeleteAdminAttributeGroupType
      * Description   : Method used to used to delete admin attribute group type
      * Argument      : int - grouptypeID, int - userid
      * Return Value  : AttributeGroupType
      */
        public AttributeGroupType DeleteAdminAttributeGroupType(int grouptypeID,int userid)
        {
            AttributeGroupType result = null;
            DataSet ds = objManager.DeleteAdminAttributeGroupType(grouptypeID,userid);
            if (Utility.ValidateDataSet(ds))
            {
                result = new AttributeGroupType();
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }


        /* Method       : GetAdminAttributeGroup
      * Description   : Method used to used to get Admin AttributeGroups
      * Argument      : int - grouptypeID, PageingSorting - objPageSort, int - userId, string - filter
      * Return Value  : CustomGrid
      */
        public CustomGrid GetAdminAttributeGroup(int  grouptypeID, PageingSorting objPageSort, int userId, string filter)
        {
            CustomGrid result = new CustomGrid();
            DataSet ds = objManager.GetAdminAttributeGroup(grouptypeID, objPageSort, userId, filter);
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                RenreBex.BO.AttributeGroup[] agroups = new RenreBex.BO.AttributeGroup[count];

                for (int i = 0; i < count; i++)
                {
                    agroups[i] = new RenreBex.BO.AttributeGroup(new CDataRow(dt.Rows[i]));
                }
                result.AttributeGroups = agroups;
                // In these paged calls, table 1 holds the total count and table 2 holds the
                // attributes.
                result.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            if (Utility.ValidateDataTable(ds.Tables[2]))
            {
                DataTable dt = ds.Tables[2];
                int count = dt.Rows.Count;
                ProductAttribute[] pattribures = new ProductAttribute[count];

                for (int i = 0; i < count; i++)
                {
                    pattribures[i] = new ProductAttribute(new CDataRow(dt.Rows[i]));
                }
                result.ProductAttributes = pattribures;
            }
            return result;
        }

        /* Method       : DeleteAdminAttributeGroup
      * Description   : Method used to used to delete admin attribute group
      * Argument      : int - groupid, int - userId
      * Return Value  : AttributeGroup
      */
        public RenreBex.BO.AttributeGroup DeleteAdminAttributeGroup(int groupid,int userId)
        {
            RenreBex.BO.AttributeGroup result = null;
            DataSet ds = objManager.DeleteAdminAttributeGroup(groupid, userId);
            if (Utility.ValidateDataSet(ds))
            {
                result = new RenreBex.BO.AttributeGroup();
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }


        /* Method       : SaveAdminAttributeGroup
     * Description   : method used to save admin attribute group in database
     * Argument      : AttributeGroup - objAttri, int - userId
     * Return Value  : AttributeGroup
     */
        public RenreBex.BO.AttributeGroup SaveAdminAttributeGroup(RenreBex.BO.AttributeGroup objAttri,int userId)
        {
            RenreBex.BO.AttributeGroup result = null;
            string serializedAttrodata = SerializeAttributeObject(objAttri.ProductAttributes);
            DataSet ds = objManager.SaveAdminAttributeGroup(serializedAttrodata,objAttri.GroupTypeID,userId);
            if (Utility.ValidateDataSet(ds))
            {
                result = new RenreBex.BO.AttributeGroup();
                result.GroupID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : GetAdminGroupTypebyID
    * Description   : Method used to used to get GroupType by ID
    * Argument      : int - groupTypeId, int - userID
    * Return Value  : AttributeGroupType
    */
        public AttributeGroupType GetAdminGroupTypebyID(int groupTypeId,int userID)
        {
            AttributeGroupType result = null;
            DataSet ds = objManager.GetAdminGroupTypebyID(groupTypeId, userID);
            if (Utility.ValidateDataSet(ds))
            {
                result = new AttributeGroupType(new CDataRow(ds.Tables[0].Rows[0]));
            }
            return result;
        }

        /* Method       : AdminAttributeGroupTypeSortOrder
    * Description   : Method used to for making sortorder of AdminAttributeGroupType
    * Argument      : CustomGrid
    * Return Value  : AttributeGroupType
    */
        public AttributeGroupType AdminAttributeGroupTypeSortOrder(CustomGrid objgrouptype)
        {
            AttributeGroupType result = null;
            string serializedActivity = SerializeGroupTypeObject(objgrouptype.AttributeGroupTypes);
            DataSet ds = objManager.AdminAttributeGroupTypeSortOrder(serializedActivity);
            if (Utility.ValidateDataSet(ds))
            {
                result = new AttributeGroupType();
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : AdminAttributeGroupSortOrder
      * Description   : Method used to for making sortorder of AdminAttributeGroup
      * Argument      : CustomGrid
      * Return Value  : AttributeGroup
      */
        public RenreBex.BO.AttributeGroup AdminAttributeGroupSortOrder(CustomGrid objgrouptype)
        {
            RenreBex.BO.AttributeGroup result = null;
            string serializedActivity = SerializeGroupObject(objgrouptype.AttributeGroups);
            DataSet ds = objManager.AdminAttributeGroupSortOrder(serializedActivity);
            if (Utility.ValidateDataSet(ds))
            {
                result = new RenreBex.BO.AttributeGroup();
                result.GroupID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : GetCategoryAttributeGroupType
      * Description   : Method used to get Category AttributeGroupType
      * Argument      : PageingSorting - objPageSort, int - userId, string - filter
      * Return Value  : CustomGrid
      */
        public CustomGrid GetCategoryAttributeGroupType(PageingSorting objPageSort, int userId, string filter)
        {
            DataSet ds = objManager.GetCategoryAttributeGroupType(objPageSort, userId, filter);
            CustomGrid result = null;
            if (Utility.ValidateDataSet(ds))
            {
                int count = ds.Tables[0].Rows.Count;
                result = new CustomGrid();
                result.AttributeGroupTypes = new AttributeGroupType[count];

                for (int i = 0; i < count; i++)
                {
                    result.AttributeGroupTypes[i] = new AttributeGroupType(new CDataRow(ds.Tables[0].Rows[i]));
                }
                result.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            return result;
        }


        /* Method       : SaveAndUpdateCategoryAttributeGroupType
     * Description   : Method used to used to save & Update attribute group type 
     * Argument      : AttributeGroupType, int
     * Return Value  : AttributeGroupType
     */
        public AttributeGroupType SaveAndUpdateCategoryAttributeGroupType(AttributeGroupType objAttrGroup, int userId)
        {
            AttributeGroupType result = null;
            string serializedAttribute = SerializableAdminAttributeGroup(objAttrGroup);
            string serializedAttrobjects = SerializeAttributes(objAttrGroup.ProductAttributes);
            DataSet ds = objManager.SaveAndUpdateCategoryAttributeGroupType(serializedAttribute, serializedAttrobjects,userId);
            if (Utility.ValidateDataSet(ds))
            {
                result = new AttributeGroupType();
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : DeleteCategoryAttributeGroupType
        * Description   : Method used to used to delete Category attribute group type
        * Argument      : int - grouptypeID, int - userid
        * Return Value  : AttributeGroupType
        */
        public AttributeGroupType DeleteCategoryAttributeGroupType(int grouptypeID,int userid)
        {
            AttributeGroupType result = null;
            DataSet ds = objManager.DeleteCategoryAttributeGroupType(grouptypeID, userid);
            if (Utility.ValidateDataSet(ds))
            {
                result = new AttributeGroupType();
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }


        /* Method       : GetCategoryAttributeGroup
     * Description   : Method used to used to get Category AttributeGroups
     * Argument      : int - grouptypeID, PageingSorting - objPageSort, int - userId, string - filter
     * Return Value  : CustomGrid
     */
        public CustomGrid GetCategoryAttributeGroup(int grouptypeID, RenreBex.BO.PageingSorting objPageSort, int userId, string filter)
        {
            CustomGrid result = new CustomGrid();
            DataSet ds = objManager.GetCategoryAttributeGroup(grouptypeID,objPageSort,userId, filter);
            if (Utility.ValidateDataTable(ds.Tables[0]))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                RenreBex.BO.AttributeGroup[] agroups = new RenreBex.BO.AttributeGroup[count];

                for (int i = 0; i < count; i++)
                {
                    agroups[i] = new RenreBex.BO.AttributeGroup(new CDataRow(dt.Rows[i]));
                }
                result.AttributeGroups = agroups;
                result.TotalRecordCount = Utility.ToInt(ds.Tables[1].Rows[0][0]);
            }
            if (Utility.ValidateDataTable(ds.Tables[2]))
            {
                DataTable dt = ds.Tables[2];
                int count = dt.Rows.Count;
                ProductAttribute[] pattribures = new ProductAttribute[count];

                for (int i = 0; i < count; i++)
                {
                    pattribures[i] = new ProductAttribute(new CDataRow(dt.Rows[i]));
                }
                result.ProductAttributes = pattribures;
            }
            return result;
        }

        /* Method       : DeleteCategoryAttributeGroup
    * Description   : Method used to used to delete Category attribute group
    * Argument      : int - groupid, int - userId
    * Return Value  : AttributeGroup
    */
        public RenreBex.BO.AttributeGroup DeleteCategoryAttributeGroup(int groupid,int userId)
        {
            RenreBex.BO.AttributeGroup result = null;
            DataSet ds = objManager.DeleteCategoryAttributeGroup(groupid, userId);
            if (Utility.ValidateDataSet(ds))
            {
                result = new RenreBex.BO.AttributeGroup();
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }


        /* Method       : SaveCategoryAttributeGroup
    * Description   : method used to save Category attribute group in database
    * Argument      : AttributeGroup - objAttri, int - userId
    * Return Value  : AttributeGroup
    */
        public RenreBex.BO.AttributeGroup SaveCategoryAttributeGroup(RenreBex.BO.AttributeGroup objAttri,int userId)
        {
            RenreBex.BO.AttributeGroup result = null;
            string serializedAttrodata = SerializeAttributeObject(objAttri.ProductAttributes);
            DataSet ds = objManager.SaveCategoryAttributeGroup(serializedAttrodata,objAttri.GroupTypeID,userId);
            if (Utility.ValidateDataSet(ds))
            {
                result = new RenreBex.BO.AttributeGroup();
                result.GroupID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : GetCategoryGroupTypebyID
     * Description   : Method used to used to get Category GroupType by ID
     * Argument      : int - groupTypeId, int - userId
     * Return Value  : AttributeGroupType
     */
        public AttributeGroupType GetCategoryGroupTypebyID(int groupTypeId,int userId)
        {
            AttributeGroupType result = null;
            DataSet ds = objManager.GetCategoryGroupTypebyID(groupTypeId,userId);
            if (Utility.ValidateDataSet(ds))
            {
                result = new AttributeGroupType(new CDataRow(ds.Tables[0].Rows[0]));
            }
            return result;
        }

        /* Method       : CategoryAttributeGroupTypeSortOrder
    * Description   : Method used to for making sortorder of CategoryAttributeGroupType
    * Argument      : CustomGrid
    * Return Value  : AttributeGroupType
    */
        public AttributeGroupType CategoryAttributeGroupTypeSortOrder(CustomGrid objgrouptype)
        {
            AttributeGroupType result = null;
            string serializedActivity = SerializeGroupTypeObject(objgrouptype.AttributeGroupTypes);
            DataSet ds = objManager.CategoryAttributeGroupTypeSortOrder(serializedActivity);
            if (Utility.ValidateDataSet(ds))
            {
                result = new AttributeGroupType();
                result.GroupTypeID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : CategoryAttributeGroupSortOrder
     * Description   : Method used to for making sortorder of CategoryAttributeGroup
     * Argument      : CustomGrid
     * Return Value  : AttributeGroup
     */
        public RenreBex.BO.AttributeGroup CategoryAttributeGroupSortOrder(CustomGrid objgrouptype)
        {
            RenreBex.BO.AttributeGroup result = null;
            string serializedActivity = SerializeGroupObject(objgrouptype.AttributeGroups);
            DataSet ds = objManager.CategoryAttributeGroupSortOrder(serializedActivity);
            if (Utility.ValidateDataSet(ds))
            {
                result = new RenreBex.BO.AttributeGroup();
                result.GroupID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }

        /* Method       : AdminProductAttributeIsActiveStatusbyId
       * Description   : Method used to update the active status of a product attribute group type
       * Argument      : int - groupTypeID, bool - IsActive, int - userId
       * Return Value  : AttributeGroup
       */
        public RenreBex.BO.AttributeGroup AdminProductAttributeIsActiveStatusbyId(int groupTypeID, bool IsActive, int userId)
        {
            // Always returns null, so callers can't tell whether the update succeeded from this
            // value.
            RenreBex.BO.AttributeGroup result = null;
            objManager.AdminProductAttributeIsActiveStatusbyId(groupTypeID, IsActive,userId);
            return result;
        }



        /* Method       : AdminCategoryAttributeIsActiveStatusbyId
    * Description   : Method used to update the active status of a category attribute group type
    * Argument      : int - groupTypeID, bool - IsActive, int - userId
    * Return Value  : AttributeGroup
    */
        public RenreBex.BO.AttributeGroup AdminCategoryAttributeIsActiveStatusbyId(int groupTypeID, bool IsActive, int userId)
        {
            RenreBex.BO.AttributeGroup result = null;
            objManager.AdminCategoryAttributeIsActiveStatusbyId(groupTypeID, IsActive,userId);
            return result;
        }

        /* Method: UpdateAttributeIsActive
        * Description: Method used to update the active status of an attribute
        * Argument: int - Id, bool - IsActive, int - UserID
        * Return Value: string
        */
        public string UpdateAttributeIsActive(int Id, bool IsActive, int UserID)
        {
            return objManager.UpdateAttributeIsActive(Id, IsActive, UserID);
        }



        /* Method       : DeleteAttribute
     * Description   : Method used to used to Delete Attribute
     * Argument      : int - attrID, int - userId
     * Return Value  : AttributeGroup
     */
        public RenreBex.BO.AttributeGroup DeleteAttribute(int attrID, int userId)
        {
            RenreBex.BO.AttributeGroup result = null;
            DataSet ds=objManager.DeleteAttribute(attrID, userId);
            if (Utility.ValidateDataSet(ds))
            {
                result = new RenreBex.BO.AttributeGroup();
                result.GroupID = Utility.ToInt(ds.Tables[0].Rows[0][0]);
            }
            return result;
        }


        /* Method       : SearchProductAttributes
    * Description   : Method used to used to search product attributes
    * Argument      : string, int, int, int, string, int
    * Return Value  : ProductAttribute[]
    */
        public ProductAttribute[] SearchProductAttributes(string name, int attrigrouptypeid, int attrtypeid, int userId, string filter, int typeID)
        {
            ProductAttribute[] result = null;
            DataSet ds = objManager.SearchProductAttributes(name, attrigrouptypeid, attrtypeid, userId, filter, typeID);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                result = new ProductAttribute[count];

                for (int i = 0; i < count; i++)
                {
                    result[i] = new ProductAttribute(new CDataRow(dt.Rows[i]));
                }
            }
            return result;
        }

        /* Method       : SearchCategoryAttributes
    * Description   : Method used to used to search category attributes
    * Argument      : string, int, int, int, string
    * Return Value  : ProductAttribute[]
    */
        public ProductAttribute[] SearchCategoryAttributes(string name, int attrigrouptypeid, int attrtypeid, int userId, string filter)
        {
            ProductAttribute[] result = null;
            DataSet ds = objManager.SearchCategoryAttributes(name, attrigrouptypeid, attrtypeid, userId, filter);
            if (Utility.ValidateDataSet(ds))
            {
                DataTable dt = ds.Tables[0];
                int count = dt.Rows.Count;
                result = new ProductAttribute[count];

                for (int i = 0; i < count; i++)
                {
                    result[i] = new ProductAttribute(new CDataRow(dt.Rows[i]));
                }
            }
            return result;
        }
    }
}
