/*
 * Runs a bulk search: a query factory builds the query from the request, the data layer executes
 * it, and each row of the first table becomes a Result. When the request targets product or
 * category attributes, the flat rows, one per attribute value, are collapsed into one Result per
 * product or category that carries its list of attributes. PreviewAction builds an action query
 * through a second factory and hands the same request back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RenreBex.BO;
using System.Data;
using RenreBex.BO.Bulk;


namespace RenreBex.BLL
{
    public class Bulk
    {
        private DAL.Bulk objManager = new DAL.Bulk();

        public Details GetBulkData(Details objBulk)
        {
            objBulk.Clone();
            BulkSearchQueryFactory BulkSearchQF = new BulkSearchQueryFactory(objBulk);
            // The factory returns the request with FinalQuery filled in; an empty query skips the
            // database call and the request comes back without results.
            objBulk = BulkSearchQF.BuildQuery();
            if(!string.IsNullOrEmpty(objBulk.FinalQuery))
            {
                DataSet dsData = objManager.GetBulkData(objBulk.FinalQuery);
                if (Common.Utility.ValidateDataSet(dsData, 0))
                {
                    DataTable dtResult = dsData.Tables[0];
                    int totalCount = dtResult.Rows.Count;
                    // ResultBefore first holds one Result per row; it is replaced below if the
                    // rows get grouped.
                    objBulk.ResultBefore = new BO.Bulk.Result[totalCount];
                    for (int i = 0; i < totalCount; i++)
                    {
                        objBulk.ResultBefore[i] = new BO.Bulk.Result(new CDataRow(dtResult.Rows[i]));
                    }
                    Facet facetProductAttribute = null;
                    // Only Attribute and CategoryAttribute requests are grouped, and only when a
                    // facet with the matching Using value exists; otherwise the flat rows are
                    // kept.
                    if(objBulk.What == What.Attribute)
                        facetProductAttribute = objBulk.Facets.Where<Facet>(x => x.Using == Using.ProductAttribute).FirstOrDefault<Facet>();
                    else if (objBulk.What == What.CategoryAttribute)
                        facetProductAttribute = objBulk.Facets.Where<Facet>(x => x.Using == Using.CategoryAttribute).FirstOrDefault<Facet>();
                    if (facetProductAttribute != null)
                    {
                        IEnumerable<IGrouping<int, Result>> groupings = null;
                        if (facetProductAttribute.Using == Using.ProductAttribute)
                            groupings = objBulk.ResultBefore.GroupBy<Result, int>(x => x.ProductID);
                        else if (facetProductAttribute.Using == Using.CategoryAttribute)
                            groupings = objBulk.ResultBefore.GroupBy<Result, int>(x => x.CategoryID);
                        // The facet was picked by its Using value, so one of the two GroupBy
                        // branches above has run. For example, rows with ProductID 5, 5 and 7 form
                        // two groups, so the array has length 2.
                        Result[] arrResult = new Result[groupings.Count<IGrouping<int, Result>>()];
                        int subCount = 0;
                        foreach (IGrouping<int, Result> product in groupings)
                        {
                            int prevProductId = 0;
                            List<ProductAttribute> productAttributes = new List<ProductAttribute>();
                            Result result = null;
                            foreach(Result attribute in product)
                            {
                                // After the loop, result is the group's last row; a group is never
                                // empty, so result is set by the time it is used below.
                                result = attribute;
                                if (facetProductAttribute.Using == Using.ProductAttribute && prevProductId != attribute.ProductID)
                                {
                                    prevProductId = attribute.ProductID;
                                }
                                else if (facetProductAttribute.Using == Using.CategoryAttribute && prevProductId != attribute.CategoryID)
                                {
                                    prevProductId = attribute.CategoryID;
                                }
                                ProductAttribute possibleValue = new ProductAttribute()
                                {
                                    Id = attribute.AttributeID,
                                    Name = attribute.AttributeName,
                                    DisplayName = attribute.AttributeDisplayName,
                                    StringValue = facetProductAttribute.Using == Using.ProductAttribute ? attribute.ProductAttributeStringValue : attribute.CategoryAttributeStringValue,
                                    NumericValues = facetProductAttribute.Using == Using.ProductAttribute ? attribute.ProductAttributeNumericValue : attribute.CategoryAttributeNumericValue,
                                    AttributeTypeID = attribute.AttributeTypeID
                                };
                                productAttributes.Add(possibleValue);
                            }
                            // In the example, product 5's Result gets two attributes and product
                            // 7's gets one. Apart from their attribute values, the other rows of a
                            // group are dropped.
                            result.ProductAttributes = productAttributes.ToArray();
                            arrResult[subCount] = result;
                            subCount++;
                        }
                        objBulk.ResultBefore = arrResult;
                    }
                }
            }
            return objBulk;
        }

        public Details PreviewAction(Details objBulk)
        {
            BulkActionQueryFactory BulkActionsQF = new BulkActionQueryFactory(objBulk);
            // The request object that was passed in is returned as is, so the caller sees whatever
            // the factory sets on it.
            BulkActionsQF.BuildPreiviewQuery();
            return objBulk;
        }
    }
}
