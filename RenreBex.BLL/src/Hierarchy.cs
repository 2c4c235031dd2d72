/*
 * Maps hierarchies, their linked catalogs and their audit rows, using a single DAL.Hierarchy
 * instance. Reads turn DataSet tables into BO objects, and GetAllHierarchy attaches catalogs from
 * a third table to each hierarchy by matching IDs, then flattens them into comma-separated name
 * and ID lists. Writes serialize the hierarchy and its catalogs into XML with escaped text before
 * the DAL call. They return either the mapped first row or only the ID from the first cell. The
 * status methods pass the DAL's string straight back.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Security;
using RenreBex.Common;
using RenreBex.BO;

namespace RenreBex.BLL
{
    public class Hierarchy
    {
        private DAL.Hierarchy objHierarchy = new DAL.Hierarchy();

        public CustomGrid GetAllHierarchy(PageingSorting objPage, Int32 userID, String filter)
        {
            BO.CustomGrid objGrid = null;

            // Three tables are read: table 0 holds the hierarchies, table 1 the total count cell,
            // and table 2 the catalogs linked to any of them.
            DataSet dsResult = objHierarchy.GetAllHierarchy(objPage, userID, filter);
            if (Utility.ValidateDataSet(dsResult))
            {
                DataTable dtResult = dsResult.Tables[0];
                objGrid = new BO.CustomGrid();

                Int32 RowCount = dtResult.Rows.Count;
                BO.Hierarchy[] arrHierarchy = new BO.Hierarchy[RowCount];

               
                BO.Catalog[] arrCatalog = null;
                if (Utility.ValidateDataTable(dsResult.Tables[2]))  // IF ANY CATALOG LINKED WITH ANY HIERARCHY THEN ADD CATLOG COLLECTIOn
                {
                    int catalogsCount = dsResult.Tables[2].Rows.Count;
                    // All catalogs are built once here and then filtered per hierarchy in the loop
                    // below.
                    arrCatalog = new BO.Catalog[catalogsCount];

                    for (Int32 k = 0; k < catalogsCount; k++)
                    {
                        arrCatalog[k] = new BO.Catalog(new CDataRow(dsResult.Tables[2].Rows[k]));
                    }
                }
          

                for (Int32 i = 0; i < RowCount; i++)
                {
                    arrHierarchy[i] = new BO.Hierarchy(new CDataRow(dtResult.Rows[i]));

                    if (arrCatalog != null)
                    {
                        // Catalogs are matched by comparing HierarchyID and ID as strings through
                        // Utility.ToString. ToArray runs the filter immediately, while i still
                        // points at the current hierarchy. A hierarchy with no match gets an empty
                        // array, not null.
                        arrHierarchy[i].Catalogs = arrCatalog.Where(x => Utility.ToString(x.HierarchyID) == Utility.ToString(arrHierarchy[i].ID)).ToArray();
                    }
                }

                objGrid = new BO.CustomGrid();
                objGrid.Hierarchy = arrHierarchy;

                // join catalog by "," which are linked with particular hierarchy
                foreach (BO.Hierarchy objHierarchy1 in objGrid.Hierarchy)
                {
                    if (objHierarchy1.Catalogs != null)
                    {
                        // With catalogs named North and South and IDs 3 and 7, this yields "North,
                        // South" and "3, 7". An empty array yields empty strings.
                        String catalogNames = string.Join(", ", objHierarchy1.Catalogs.Select(x => x.Name).ToArray());
                        String catalogIDs = string.Join(", ", objHierarchy1.Catalogs.Select(x => x.ID).ToArray());

                        // TrimEnd removes commas only at the very end of the joined text, so the
                        // ", " separators between entries stay.
                        objHierarchy1.CatalogNameList = catalogNames.TrimEnd(',');
                        objHierarchy1.CatalogIDList = catalogIDs.TrimEnd(',');
                    }
                }

                // The total comes from table 1 and is independent of the number of hierarchies
                // mapped from table 0.
                objGrid.TotalRecordCount = Utility.ToInt(dsResult.Tables[1].Rows[0][0]);
            }

            return objGrid;
        }


        /// <summary>
        /// Table 1 holds the linked catalogs. If table 0 fails validation, objHierarchyResult is
        /// null and the catalogs are skipped.
        /// </summary>
        public BO.Hierarchy GetHierarchyInformationbyId(Int32 id, int userId)
        {
            BO.Hierarchy objHierarchyResult = null;
            DataSet dsResult = objHierarchy.GetHierarchyInformationbyId(id, userId);

            if (Utility.ValidateDataSet(dsResult))
            {
                CDataRow objRow1 = new CDataRow(dsResult.Tables[0].Rows[0]);
                objHierarchyResult = new BO.Hierarchy(objRow1);
            }

            if(objHierarchyResult != null && Utility.ValidateDataTable(dsResult.Tables[1]))
            {
                DataTable dtCatalogs = dsResult.Tables[1];

                int RowCount = dtCatalogs.Rows.Count;
                BO.Catalog[] arrCatalogs = new BO.Catalog[RowCount];

                for (int i = 0; i < RowCount; i++)
                {
                    arrCatalogs[i] = new BO.Catalog(new CDataRow(dtCatalogs.Rows[i]));
                }

                objHierarchyResult.Catalogs = arrCatalogs;
            }
            return objHierarchyResult;
            
        }

        public BO.Hierarchy AddUpdatehierarchy(BO.Hierarchy boHierarcbhy)
        {
             BO.Hierarchy objResult = null;
             String strHierarchy = SerializeHierarchy(boHierarcbhy);
             // Catalogs must be non-null, because SerializeCatalogs loops over its Length. An
             // empty array sends an empty string.
             String strCatalogs = SerializeCatalogs(boHierarcbhy.Catalogs);

             // CreatedBy is passed both as its own argument and inside the XML as <UserID>.
             Int32 CreatedBy = boHierarcbhy.CreatedBy;
             DataSet dsResult = objHierarchy.AddUpdatehierarchy(strHierarchy, strCatalogs, CreatedBy);
             if (Utility.ValidateDataSet(dsResult))
             {
                 objResult = new BO.Hierarchy(new CDataRow(dsResult.Tables[0].Rows[0]));
             }
             return objResult;
        }

        private String SerializeHierarchy(BO.Hierarchy objcat)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat("<Hierarchy>");
            sb.AppendFormat("<ID>{0}</ID>", objcat.ID);
            sb.AppendFormat("<Name>{0}</Name>", XmlText(objcat.Name));
            sb.AppendFormat("<Description>{0}</Description>", XmlText(objcat.Description));
            sb.AppendFormat("<IsActive>{0}</IsActive>", objcat.IsActive);
            sb.AppendFormat("<UserID>{0}</UserID>", objcat.CreatedBy);
            sb.AppendFormat("<IsWorkFlow>{0}</IsWorkFlow>", objcat.IsWrokFlow);

            // AssignedTo and Status are written only when IsWrokFlow equals 1. In that case Status
            // must be non-null, because its ID is read.
            if (objcat.IsWrokFlow == 1)
            {
                sb.AppendFormat("<AssignedTo>{0}</AssignedTo>", objcat.AssignedTo);
                sb.AppendFormat("<Status>{0}</Status>", objcat.Status.ID);
            }
          
            sb.AppendFormat("</Hierarchy>");
            return sb.ToString();
        }

        private static String XmlText(Object value)
        {
            return SecurityElement.Escape(Convert.ToString(value));
        }

        /// <summary>
        /// Emits one &lt;Catalog&gt;&lt;ID&gt; element per catalog, with no enclosing root.
        /// </summary>
        private String SerializeCatalogs(BO.Catalog[] objCat)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < objCat.Length; i++)
            {
                sb.AppendFormat("<Catalog>");
                sb.AppendFormat("<ID>{0}</ID>", objCat[i].ID);                
                sb.AppendFormat("</Catalog>");
            }
            return sb.ToString();
        }


        public BO.CustomGrid GetAllHierarchyAuditorial(int hierarchyid, int userId, String filter, PageingSorting objsort)
        {
            // The grid is created before the DAL call, so a rejected DataSet returns an empty grid
            // rather than null.
            CustomGrid objResult = new CustomGrid();

            DataSet dsResult = objHierarchy.GetAllHierarchyAuditorial(hierarchyid, userId, filter, objsort);
            if (Utility.ValidateDataSet(dsResult))
            {
                DataTable dtResult = dsResult.Tables[0];
                objResult = new CustomGrid();

                Int32 RowCount = dtResult.Rows.Count;
                objResult.Auditorials = new BO.Auditorial[RowCount];

                for (Int32 i = 0; i < RowCount; i++)
                {
                    objResult.Auditorials[i] = new BO.Auditorial(new CDataRow(dtResult.Rows[i]));
                }
                objResult.TotalRecordCount = Utility.ToInt(dsResult.Tables[1].Rows[0][0]);
            }

            return objResult;
        }

        /// <summary>
        /// Unlike AddUpdatehierarchy, this passes the hierarchy object to the DAL as it is and
        /// serializes only the catalog list. The result holds just the ID from the first cell of
        /// table 0.
        /// </summary>
        public BO.Hierarchy CopyHierarchy(BO.Hierarchy objhier, BO.Catalog[] objcat)
        {
            BO.Hierarchy objResult = null;

            String catalogDetails = SerializeCatalog(objcat);

            DataSet dsResult = objHierarchy.CopyHierarchy(objhier, catalogDetails); 

            if (Utility.ValidateDataSet(dsResult))
            {
                objResult = new BO.Hierarchy()
                {
                    ID = Utility.ToInt(dsResult.Tables[0].Rows[0][0]) 
                };
            }
            return objResult;
        }


        /// <summary>
        /// Wraps all entries in one &lt;Catalog&gt; root and labels each catalog ID as
        /// &lt;Hierarchy&gt;&lt;ID&gt;. For example, catalogs 3 and 7 give
        /// &lt;Catalog&gt;&lt;Hierarchy&gt;&lt;ID&gt;3&lt;/ID&gt;&lt;/Hierarchy&gt;&lt;Hierarchy&gt;&lt;ID&gt;7&lt;/ID&gt;&lt;/Hierarchy&gt;&lt;/Catalog&gt;,
        /// and an empty array still gives &lt;Catalog&gt;&lt;/Catalog&gt;.
        /// </summary>
        private String SerializeCatalog(BO.Catalog[] objcat)
        {
            StringBuilder sb = new StringBuilder();

            sb.AppendFormat("<Catalog>");            
            for (int i = 0; i < objcat.Length; i++)
            {
                sb.AppendFormat("<Hierarchy><ID>{0}</ID></Hierarchy>", objcat[i].ID);
            }
            sb.AppendFormat("</Catalog>");
            return sb.ToString();
        }


        public BO.Hierarchy DeleteHierarchy(int hierarchyId, int userId)
        {
            BO.Hierarchy objResult = null;
            DataSet dsResult = objHierarchy.DeleteHierarchy(hierarchyId, userId);

            if (Utility.ValidateDataSet(dsResult))
            {
                objResult = new BO.Hierarchy()
                {
                    ID = Utility.ToInt(dsResult.Tables[0].Rows[0][0])
                };
            }
            return objResult;
        }

        public BO.Hierarchy UpdateHierarchyIsActiveStatus(int HierarchyId, Boolean IsActive, int UserId)
        {
            BO.Hierarchy objResult = null;

            // Nothing assigns objResult after the DAL call, so this method returns null on every
            // path. Callers receive no outcome from the update.
            objHierarchy.UpdateHierarchyIsActiveStatus(HierarchyId, IsActive, UserId);          
          
            return objResult;
        }

        public String SaveandUpdateHierarchyStatus(int _hierarchyId, int _assignedTo,int _userId)
        {
            // Passes the call through and returns the DAL's message string unchanged.
            String msg = objHierarchy.SaveandUpdateHierarchyStatus(_hierarchyId, _assignedTo, _userId);
            return msg;
        }

        public String SaveandUpdateHierarachyStatusbyID(int _hierarchyId, int _statusTo, int _userId)
        {
            // This is the same pass-through, but it sends a status value instead of an assignee.
            String msg = objHierarchy.SaveandUpdateHierarachyStatusbyID(_hierarchyId, _statusTo, _userId);
            return msg;
        }
    }
}
