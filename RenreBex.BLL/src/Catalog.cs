/*
 * Business-layer catalog operations that call the data-layer Catalog and turn the returned
 * DataSets into business objects. Most read methods first check the set with
 * Utility.ValidateDataSet. They then wrap each row in a CDataRow and pass it to a business-object
 * constructor. They return null when the set fails the check, except for the grid methods that
 * start from an empty CustomGrid. Save and copy calls first turn the catalog and its hierarchy
 * list into XML strings, which are passed to the data layer as text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using RenreBex.BO;
using RenreBex.Common;
using System.Data;
using RenreBex.DAL;

namespace RenreBex.BLL
{
    public class Catalog
    {
        /// <summary>
        /// One data-layer instance is created per business object and reused by every method on it.
        /// </summary>
        private RenreBex.DAL.Catalog objManager = new RenreBex.DAL.Catalog();

        /// <summary>
        /// Reads table 0 as catalog rows, table 1 row 0 column 0 as the total record count, and
        /// table 2 as hierarchy rows. Hierarchy rows are attached to catalogs by matching
        /// CatalogID. Returns null when the set fails validation.
        /// </summary>
        public CustomGrid GetAllCatalog(PageingSorting objPage, int userID, string filter)
        {
            CustomGrid objCustom = null;
            DataSet objSet = objManager.GetAllCatalog(objPage, userID,filter);
            if (Utility.ValidateDataSet(objSet))
            {
                BO.Hierarchy[] objHier = null;
                DataTable objTable = objSet.Tables[0];
                objCustom = new CustomGrid();
                int size = objTable.Rows.Count;
                RenreBex.BO.Catalog[] objCatalog = new RenreBex.BO.Catalog[size];
                // When table 2 fails validation objHier stays null, and catalogs keep whatever
                // Hierarchies value their constructor gave them.
                if (Utility.ValidateDataTable(objSet.Tables[2]))
                {
                    int hierSize = objSet.Tables[2].Rows.Count;
                    objHier = new BO.Hierarchy[hierSize];
                    for (int j = 0; j < hierSize; j++)
                    {
                        objHier[j] = new BO.Hierarchy(new CDataRow(objSet.Tables[2].Rows[j]));
                    }
                }
                for (int i = 0; i < size; i++)
                {
                    objCatalog[i] = new RenreBex.BO.Catalog(new CDataRow(objTable.Rows[i]));
                    if (objHier != null)
                    {
                        // ToList runs inside the loop body, so the captured i is still the current
                        // index when the filter is evaluated.
                        objCatalog[i].Hierarchies = objHier.Where(x => x.CatalogID == objCatalog[i].ID).ToList();
                    }
                }
                objCustom.Catalog = objCatalog;

                //Concatenating Hierarchy Name For Display
                foreach (RenreBex.BO.Catalog c in objCustom.Catalog)
                {
                    if (c.Hierarchies != null)
                    {
                        // Names and IDs are joined in the same order, so positions line up. For
                        // example, hierarchies (3, "North") and (7, "South") give "North, South"
                        // and "3, 7".
                        string hierName = string.Join(", ", c.Hierarchies.Select(x => x.Name).ToArray());
                        string hierId = string.Join(", ", c.Hierarchies.Select(x => x.ID).ToArray());

                        c.HierarchyName = hierName.TrimEnd(',');
                        c.HierarchyID = hierId.TrimEnd(',');
                    }
                }

                objCustom.TotalRecordCount = Utility.ToInt(objSet.Tables[1].Rows[0][0]);
            }
            return objCustom;
        }

        /// <summary>
        /// Only the first row of table 0 is read back as the saved catalog, with CreatedBy sent as
        /// the acting user. Hierarchies must be non-null, because its Count is read during
        /// serialization.
        /// </summary>
        public RenreBex.BO.Catalog SaveNewCatalog(RenreBex.BO.Catalog boCatalog)
        {
            RenreBex.BO.Catalog obj = null;
            string hierXml = SerializeHierarchies(boCatalog.Hierarchies);
            string catXml = SerializeCatalog(boCatalog);
            int UserID = boCatalog.CreatedBy;
            DataSet objSet = objManager.SaveNewCatalog(hierXml, catXml, UserID);
            if (Utility.ValidateDataSet(objSet))
            {
                obj = new RenreBex.BO.Catalog(new CDataRow(objSet.Tables[0].Rows[0]));
            }
            return obj;
        }

        /// <summary>
        /// Builds a single Catalog element. Name, Description and Notes pass through
        /// SecurityElement.Escape so characters such as &amp; and &lt; become entities, while the
        /// other values are written with their default string form.
        /// </summary>
        private string SerializeCatalog(RenreBex.BO.Catalog objcat)
        {
            StringBuilder xml = new StringBuilder();
            xml.AppendFormat("<Catalog>");
            xml.AppendFormat("<ID>{0}</ID>", objcat.ID);
            xml.AppendFormat("<Name>{0}</Name>", System.Security.SecurityElement.Escape(objcat.Name));
            xml.AppendFormat("<Description>{0}</Description>", System.Security.SecurityElement.Escape(objcat.Description));
            xml.AppendFormat("<Version>{0}</Version>", objcat.Version);
            xml.AppendFormat("<Note>{0}</Note>", System.Security.SecurityElement.Escape(objcat.Notes));
            xml.AppendFormat("<UserID>{0}</UserID>", objcat.CreatedBy);
            xml.AppendFormat("<IsActive>{0}</IsActive>", objcat.IsActive);
            xml.AppendFormat("<IsWorkFlow>{0}</IsWorkFlow>", objcat.IsWorkFlow);

            // AssignedTo and Status are written only for workflow catalogs. In that case Status
            // must be set, because its ID is read.
            if (objcat.IsWorkFlow == 1)
            {
                xml.AppendFormat("<AssignedTo>{0}</AssignedTo>", objcat.AssignedTo);
                xml.AppendFormat("<Status>{0}</Status>", objcat.Status.ID);
            }
            xml.AppendFormat("</Catalog>");

            return xml.ToString();
        }

        /// <summary>
        /// Produces sibling Hierarchy elements with no enclosing root. For example, IDs 3 and 7
        /// give
        /// "&lt;Hierarchy&gt;&lt;ID&gt;3&lt;/ID&gt;&lt;/Hierarchy&gt;&lt;Hierarchy&gt;&lt;ID&gt;7&lt;/ID&gt;&lt;/Hierarchy&gt;",
        /// and an empty list gives an empty string.
        /// </summary>
        private string SerializeHierarchies(List<BO.Hierarchy> objCat)
        {
            StringBuilder xml = new StringBuilder();
            for (int i = 0; i < objCat.Count; i++)
            {
                xml.AppendFormat("<Hierarchy>");
                xml.AppendFormat("<ID>{0}</ID>", objCat[i].ID);
                xml.AppendFormat("</Hierarchy>");
            }
            return xml.ToString();
        }

        /// <summary>
        /// Maps every row of table 0 to a Hierarchy, giving an empty array for zero rows and null
        /// when the set fails validation.
        /// </summary>
        public BO.Hierarchy[] GetHierarchybyCatalogID(int catalogId, string filter, int UserId)
        {
            BO.Hierarchy[] hierarchies = null;
            DataSet objSet = objManager.GetHierarchybyCatalogID(catalogId, filter, UserId);
            if (Utility.ValidateDataSet(objSet))
            {
                DataTable objTable = objSet.Tables[0];
                int size = objTable.Rows.Count;
                hierarchies = new BO.Hierarchy[size];
                for (int i = 0; i < size; i++)
                {
                    hierarchies[i] = new BO.Hierarchy(new CDataRow(objTable.Rows[i]));

                }
            }
            return hierarchies;
        }

        /// <summary>
        /// Follows the same table 0 mapping pattern as the hierarchy lookup, returning Category
        /// objects for the given hierarchy and name text.
        /// </summary>
        public BO.Category[] GetCategoryForAutoComplete(int hierarchyId, string catName)
        {
            BO.Category[] categories = null;
            DataSet objSet = objManager.GetCategoryForAutoComplete(hierarchyId, catName);
            if (Utility.ValidateDataSet(objSet))
            {
                DataTable objTable = objSet.Tables[0];
                int size = objTable.Rows.Count;
                categories = new BO.Category[size];
                for (int i = 0; i < size; i++)
                {
                    categories[i] = new BO.Category(new CDataRow(objTable.Rows[i]));
                }
            }
            return categories;
        }

        /// <summary>
        /// Never returns null. An invalid set yields an empty CustomGrid, while a valid one fills
        /// Products from table 0 and TotalRecordCount from the first cell of table 1.
        /// </summary>
        public CustomGrid GetCategoryProductsbyCategoryId(int catId, PageingSorting objPage)
        {
            CustomGrid objProducts = new CustomGrid();           

            DataSet objSet = objManager.GetCategoryProductsbyCategoryId(catId, objPage);;
            if (Utility.ValidateDataSet(objSet))
            {
                DataTable objTable = objSet.Tables[0];
                objProducts = new CustomGrid();
                int size = objTable.Rows.Count;
                objProducts.Products = new BO.Product[size];
                for (int i = 0; i < size; i++)
                {
                    objProducts.Products[i] = new BO.Product(new CDataRow(objTable.Rows[i]));
                }
                objProducts.TotalRecordCount = Utility.ToInt(objSet.Tables[1].Rows[0][0]);
            }
            return objProducts;
        }

        /// <summary>
        /// Returns the first cell of table 0 as text, or an empty string when the set fails
        /// validation.
        /// </summary>
        public string SaveHierarchybyCatalogID(int catalogId, string hName, string hDesc, int userId)
        {
            DataSet objSet = objManager.SaveHierarchybyCatalogID(catalogId, hName, hDesc, userId);
            string hierID = "";
            if (Utility.ValidateDataSet(objSet))
            {
                hierID = Utility.ToString(objSet.Tables[0].Rows[0][0]);
            }
            return hierID;
        }
        /// <summary>
        /// Maps table 0 rows to Category objects for the given hierarchy, or returns null when the
        /// set fails validation.
        /// </summary>
        public BO.Category[] GetDisassociatedCategoryByHierarchyID(int hierarchyId)
        {
            BO.Category[] categories = null;
            DataSet objSet = objManager.GetDisassociatedCategoryByHierarchyID(hierarchyId);
            if (Utility.ValidateDataSet(objSet))
            {
                DataTable objTable = objSet.Tables[0];
                int size = objTable.Rows.Count;
                categories = new BO.Category[size];
                for (int i = 0; i < size; i++)
                {
                    categories[i] = new BO.Category(new CDataRow(objTable.Rows[i]));
                }
            }
            return categories;
        }

        /// <summary>
        /// Maps table 0 rows to Hierarchy objects for the given catalog, or returns null when the
        /// set fails validation.
        /// </summary>
        public BO.Hierarchy[] GetDisassociatedHierarchyByCatalogID(int catalogId)
        {
            BO.Hierarchy[] hierarchis = null;
            DataSet objSet = objManager.GetDisassociatedHierarchyByCatalogID(catalogId);
            if (Utility.ValidateDataSet(objSet))
            {
                DataTable objTable = objSet.Tables[0];
                int size = objTable.Rows.Count;
                hierarchis = new BO.Hierarchy[size];
                for (int i = 0; i < size; i++)
                {
                    hierarchis[i] = new BO.Hierarchy(new CDataRow(objTable.Rows[i]));
                }
            }
            return hierarchis;
        }

        /// <summary>
        /// The returned Hierarchy carries only the ID read from the first cell of table 0; every
        /// other property keeps its default.
        /// </summary>
        public BO.Hierarchy SaveExistingHierarchy(int catalogId, int hierarchyid, int userid)
        {
            BO.Hierarchy hier = null;
            DataSet objSet = objManager.SaveExistingHierarchy(catalogId, hierarchyid, userid);
            if (Utility.ValidateDataSet(objSet))
            {
                hier = new BO.Hierarchy();
                hier.ID = Utility.ToInt(objSet.Tables[0].Rows[0][0]);
            }
            return hier;
        }

        /// <summary>
        /// The option value is passed straight to the data layer, and each row of table 0 becomes a
        /// Status.
        /// </summary>
        public Status[] GetAllStatus(int _statusOption)
        {
            Status[] status = null;
            DataSet objSet = objManager.GetAllStatus(_statusOption);
            if (Utility.ValidateDataSet(objSet))
            {
                DataTable objTable = objSet.Tables[0];
                int size = objTable.Rows.Count;
                status = new Status[size];
                for (int i = 0; i < size; i++)
                {
                    status[i] = new Status(new CDataRow(objTable.Rows[i]));
                }
            }
            return status;
        }

        /// <summary>
        /// Row 0 of table 0 is read twice, once as the catalog and once as its Status, so that row
        /// must hold the columns of both.
        /// </summary>
        public RenreBex.BO.Catalog GetCatalogInformationbyId(int _catalogId, int userID)
        {
            RenreBex.BO.Catalog catalog = null;
            DataSet objSet = objManager.GetCatalogInformationbyId(_catalogId, userID);
            if (Utility.ValidateDataSet(objSet))            {               
                CDataRow odr = new CDataRow(objSet.Tables[0].Rows[0]);
                catalog = new RenreBex.BO.Catalog(odr);
                catalog.Status= new Status(odr);
                
            }
            // Table 1 is read only when a catalog was built from the validated set above.
            if (catalog != null && Utility.ValidateDataTable(objSet.Tables[1]))
            {
                DataTable objTable = objSet.Tables[1];
                int size = objTable.Rows.Count;
                BO.Hierarchy[] hierarchies = new BO.Hierarchy[size];
                for (int i = 0; i < size; i++)
                {
                    hierarchies[i] = new BO.Hierarchy(new CDataRow(objTable.Rows[i]));
                }
                // Hierarchies is replaced with a new list only when table 1 passes validation;
                // otherwise it keeps its constructor value.
                List<BO.Hierarchy> listHier = new List<BO.Hierarchy>(hierarchies);
                catalog.Hierarchies = listHier;
            }
            return catalog;
        }

        /// <summary>
        /// Same shape as the product grid: an empty CustomGrid on an invalid set, otherwise
        /// Auditorials from table 0 and the count from table 1.
        /// </summary>
        public CustomGrid GetAllCatalogAuditorial( int catalogid,int userId, string filter, PageingSorting objsort)
        {
            CustomGrid objProducts = new CustomGrid();

            DataSet objSet = objManager.GetAllCatalogAuditorial(catalogid, userId,filter, objsort);
            if (Utility.ValidateDataSet(objSet))
            {
                DataTable objTable = objSet.Tables[0];
                objProducts = new CustomGrid();
                int size = objTable.Rows.Count;
                objProducts.Auditorials= new Auditorial[size];
                for (int i = 0; i < size; i++)
                {
                    objProducts.Auditorials[i] = new Auditorial(new CDataRow(objTable.Rows[i]));
                }
                objProducts.TotalRecordCount = Utility.ToInt(objSet.Tables[1].Rows[0][0]);
            }
            return objProducts;
        }



        /// <summary>
        /// Uses the single-root hierarchy XML rather than the one used for new catalogs. Only the
        /// ID of the copy is read back from the first cell of table 0.
        /// </summary>
        public RenreBex.BO.Catalog CopyCatalog(RenreBex.BO.Catalog objcat)
        {
            RenreBex.BO.Catalog cat = null;
            string hierXml = SerializeHierarchy(objcat.Hierarchies);
            DataSet objSet = objManager.CopyCatalog(objcat,hierXml);
            if (Utility.ValidateDataSet(objSet))
            {
                cat = new RenreBex.BO.Catalog();
                cat.ID = Utility.ToInt(objSet.Tables[0].Rows[0][0]);
            }
            return cat;
        }
        /// <summary>
        /// Wraps all entries in one Hierarchy root, each as a Catalog element. For example, IDs 3
        /// and 7 give
        /// "&lt;Hierarchy&gt;&lt;Catalog&gt;&lt;ID&gt;3&lt;/ID&gt;&lt;/Catalog&gt;&lt;Catalog&gt;&lt;ID&gt;7&lt;/ID&gt;&lt;/Catalog&gt;&lt;/Hierarchy&gt;",
        /// and an empty list gives "&lt;Hierarchy&gt;&lt;/Hierarchy&gt;".
        /// </summary>
        private string SerializeHierarchy(List<BO.Hierarchy> objCat)
        {
            StringBuilder xml = new StringBuilder();

            xml.AppendFormat("<Hierarchy>");
            for (int i = 0; i < objCat.Count; i++)
            {
                xml.AppendFormat("<Catalog><ID>{0}</ID></Catalog>", objCat[i].ID);
            }
            xml.AppendFormat("</Hierarchy>");

            return xml.ToString();
        }

        /// <summary>
        /// Returns a Catalog holding only the ID from the first cell of table 0, or null when the
        /// set fails validation.
        /// </summary>
        public RenreBex.BO.Catalog DeleteCatalog(int catalogId, int userId)
        {
            RenreBex.BO.Catalog catalog = null;
            DataSet objSet = objManager.DeleteCatalog(catalogId, userId);
            if (Utility.ValidateDataSet(objSet))
            {
                catalog = new RenreBex.BO.Catalog();
                catalog.ID = Utility.ToInt(objSet.Tables[0].Rows[0][0]);
            }
            return catalog;
        }

        /// <summary>
        /// Returns null in every case; the change is carried out by the data-layer call alone, and
        /// its result is not read.
        /// </summary>
        public RenreBex.BO.Catalog UpdateCatalogIsActiveStatus(int CatalogId, bool IsActive, int UserId)
        {
            RenreBex.BO.Catalog catalog = null;
            objManager.UpdateCatalogIsActiveStatus(CatalogId, IsActive, UserId);
            return catalog;
        }

        /// <summary>
        /// Passes the data layer's status string through unchanged.
        /// </summary>
        public string SaveandUpdateCatalogStatus(int _catalogId, int _assignedTo, int _userId)
        {
            string status=objManager.SaveandUpdateCatalogStatus(_catalogId, _assignedTo, _userId);
            return status;
        }


        /// <summary>
        /// Like the assignment update, but passes a target status ID and returns the data layer's
        /// string as is.
        /// </summary>
        public string SaveandUpdateCatalogStatusbyID(int _catalogId, int _statusTo, int _userId)
        {
            string status = objManager.SaveandUpdateCatalogStatusbyID(_catalogId, _statusTo, _userId);
            return status;
        }


    }
}
