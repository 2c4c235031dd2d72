/*
 * Builds the lookup lists used when generating report output. Active template settings are read
 * from the entity context, filtered and sorted by name. Product groups, discount groups and
 * suppliers come from entity procedures that take a search string, and are reduced to ID and name
 * pairs. Catalogs and hierarchies go through a new DAL Catalog per call, which returns a DataSet
 * whose first table is projected into objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using RenreBex.BO.Output;
using RenreBex.DAL.Output;
using RenreBex.BO;
using RenreBex.Common;
using RenreBex.DAL;

namespace RenreBex.BLL.Output
{
    public partial class GenerateReport
    {
        public List<RenreBex.BO.Output.TemplateSetting> GetAllTemplates()
        {
            // Only rows whose IsActive is true are kept, ordered by Name, and the listed columns
            // are copied into new business-object TemplateSetting instances.
            return _entities.TemplateSettings.Where(ts => ts.IsActive == true).OrderBy(ts => ts.Name).Select(ts => new RenreBex.BO.Output.TemplateSetting()
            {
                ID = ts.ID,
                Name = ts.Name,
                Description = ts.Description,
                HTMLFile = ts.HTMLFile,
                XSLFile = ts.XSLFile,
                Layouts = ts.Layouts,
                Inserts = ts.Inserts,
                IndexeFiels = ts.IndexeFiels
            }).ToList();
        }

        public List<CompanyDetails> GetAllProductGroup(string prodgrp)
        {
            // The search text reaches the procedure unchanged, and only ID and Name survive the
            // projection.
            return _entities.GetAllProductGroup(prodgrp).Select(c => new CompanyDetails()
            {
                ID = c.ID,
                Name = c.Name
            }).ToList();
        }

        public List<CompanyDetails> GetAllDiscountGroup(string disgrp)
        {
            return _entities.GetAllProductDiscountGroup(disgrp).Select(c => new CompanyDetails()
            {
                ID = c.ID,
                Name = c.Name
            }).ToList();
        }

        public List<CompanyDetails> GetAllSupplier(string supname)
        {
            return _entities.GetAllSupplier(supname).Select(c => new CompanyDetails()
            {
                ID = c.ID,
                Name = c.Name
            }).ToList();
        }

        public List<AttributeDetails> GetAllCatalog(int userID, string filter)
        {
            // Sorts on the NAME column; Convert.ToBoolean parses "True" to true for Direction.
            PageingSorting pageingSorting = new PageingSorting();
            pageingSorting.Index = 0;
            pageingSorting.RecordPerPage = 0;
            pageingSorting.OrderBy = "NAME";
            pageingSorting.Direction = Convert.ToBoolean("True");

            List<AttributeDetails> result = null;
            DAL.Catalog ctl = new DAL.Catalog();
            DataSet ds = ctl.GetAllCatalog(pageingSorting, userID, filter);
            // A null DataSet, or one with no tables, makes the method return null rather than an
            // empty list, so callers must check for null.
            if (Utility.IsNotNullObject(ds) && ds.Tables.Count > 0)
            {
                result = (from DataRow cRow in ds.Tables[0].Rows
                          select new AttributeDetails()
                          {
                              // Field<int> throws if CatalogID is DBNull, and every item carries
                              // the same fixed AttributeType string.
                              AttributeID = cRow.Field<int>("CatalogID"),
                              AttributeName = cRow.Field<string>("CatalogName"),
                              AttributeType = "*$CATALOG$*"
                          }).ToList();
            }
            return result;
        }

        public List<CompanyDetails> LoadHierarchy(int catalogId,int userId, string filter)
        {
            List<CompanyDetails> objHierarchyList = null;
            DataSet dsH;
            DAL.Catalog cl = new DAL.Catalog();
            dsH = cl.GetHierarchybyCatalogID(catalogId, filter, userId);
            // Same contract as GetAllCatalog: no DataSet or no tables yields null.
            if (Utility.IsNotNullObject(dsH) && dsH.Tables.Count > 0)
            {
                objHierarchyList = (from DataRow cRow in dsH.Tables[0].Rows
                                        select new CompanyDetails()
                                        {
                                            ID = cRow.Field<int>("hierarchyID"),
                                            Name = cRow.Field<string>("hierarchyname")
                                        }).ToList();

            }
            return objHierarchyList;
        }

        public List<CompanyDetails> LoadProductGroupingValues(string grpby, string selCat, string txtIF, string txtIT, int iPG, int iSDG, int iSup, int iPC, int userId, string filter)
        {
            // Arguments reach the procedure in a different order from the signature: selCat
            // follows iPC, then the fixed value 2. Null or empty strings are dropped, and each
            // remaining value becomes a CompanyDetails with only Name set.
            return _entities.GetProductGroupingValues(grpby, txtIF, txtIT, iPG, iSDG, iSup, iPC, selCat, 2, userId, filter).Where(p => p != null && p.Length > 0).Select(pg => new CompanyDetails()
            {
                Name = pg
            }).Distinct().ToList();
        }
    }
}
