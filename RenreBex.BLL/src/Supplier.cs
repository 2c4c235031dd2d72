/*
 * Provides the supplier business layer over the DAL Supplier object. Reads come back as DataSets
 * whose rows are wrapped in CDataRow and mapped to BO.Supplier, BO.Location or BO.Product. Writes
 * send a hand-built XML string plus ids to the DAL, with text values escaped by EscapeXml. Paged
 * reads take rows from the first table and the total count from the first cell of the second
 * table.
 */
#region "Using"
using System.Data;
using RenreBex.DAL;
using RenreBex.BO;
using RenreBex.Common;
using System;
using System.Security;
using System.Text;
using System.Linq;
#endregion
namespace RenreBex.BLL
{
    public class Supplier
    {
        private RenreBex.DAL.Supplier objSupplier = new RenreBex.DAL.Supplier();
        #region "Xml object Value Set"
        
        /// <summary>
        /// Returns an empty CustomGrid, not null, when validation fails. For example, a page of 10
        /// rows out of 57 gives 10 suppliers and a TotalRecordCount of 57.
        /// </summary>
        public BO.CustomGrid GetAllSupplierbyPageing(BO.PageingSorting objPage, int userid, string filter)
        {
            BO.CustomGrid custom = new BO.CustomGrid();
            DataSet dsSupplier = objSupplier.GetAllSupplierbyPageing(objPage, userid, filter);
            if (Utility.ValidateDataSet(dsSupplier))
            {
                DataTable dtblSupplier = dsSupplier.Tables[0];
                custom = new CustomGrid();
                int rowCount = dtblSupplier.Rows.Count;
                custom.Supplier = new BO.Supplier[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    custom.Supplier[i] = new BO.Supplier(new CDataRow(dtblSupplier.Rows[i]));
                }
                // Once validation passes, the DataSet must contain a second table with at least
                // one row.
                custom.TotalRecordCount = Utility.ToInt(dsSupplier.Tables[1].Rows[0][0]);
            }
            return custom;
        }

        /// <summary>
        /// Get the Supplier Information
        /// </summary> <param name="supplierID"></param>
        /// <returns></returns>
        public BO.Supplier GetSupplierInfo(int supplierID, int userId)
        {
            DataSet dsSupplier = objSupplier.GetSupplierInfo(supplierID, userId);
            BO.Supplier dataSupplier = null;
            // Only the first table is validated, and only its first row is mapped. The method
            // returns null when that table is rejected.
            if (Utility.ValidateDataTable(dsSupplier.Tables[0]))
            {
                DataTable dtblSupplier = dsSupplier.Tables[0];
                int rowCore = dtblSupplier.Rows.Count;
                CDataRow dataRow = null;
                 dataRow = new CDataRow(dtblSupplier.Rows[0]);
                 dataSupplier = new BO.Supplier(dataRow);
            }
            return dataSupplier;
        }

        /// <summary>
        /// Update Supplier Details information
        /// </summary> <param name="dataSupplier"></param><param name="userID"></param>
        /// <returns></returns>
        public BO.Supplier UpdateSupplierDetails(BO.Supplier dataSupplier, int userID)
        {
            Guid genereteId =new Guid();
            genereteId =System.Guid.NewGuid();
            string strSupplierDetails = "";
            if (dataSupplier != null)
            {
                strSupplierDetails = SerializeSupplierObjects(dataSupplier, genereteId);
            }
            BO.Supplier dataSupplierInfo = null;
            DataSet dsSupplierInfo = objSupplier.UpdateSupplierDetails(strSupplierDetails, dataSupplier.ID, userID);
            if (Utility.ValidateDataSet(dsSupplierInfo))
            {
                // Only the first row's first two cells are read, into ResultID and ID. Every other
                // supplier field is left at its default.
                dataSupplierInfo = new BO.Supplier 
                {
                    ResultID = Utility.ToInt(dsSupplierInfo.Tables[0].Rows[0][0]),
                    ID = Utility.ToInt(dsSupplierInfo.Tables[0].Rows[0][1])
                };
            }

            return dataSupplierInfo;
        }

        /// <summary>
        /// Used to serialize Supplier information
        /// </summary> <param name="objSupplier"></param> <returns></returns>
        public string SerializeSupplierObjects(BO.Supplier objSupplier, Guid genereteId)
        {
            StringBuilder sbSupplier = new StringBuilder();
            // Writes the supplier's ID, Name, DisplayName, IsActive and Comment. A Contact block
            // then repeats Name as SupplierName and adds the address fields.
            sbSupplier.AppendFormat("<Supplier>");
            sbSupplier.AppendFormat("<ID>{0}</ID>", objSupplier.ID);
            sbSupplier.AppendFormat("<Name>{0}</Name>", EscapeXml(objSupplier.Name));
            sbSupplier.AppendFormat("<DisplayName>{0}</DisplayName>", EscapeXml(objSupplier.DisplayName));
            // IsActive is written as 1 or 0 rather than as True or False.
            sbSupplier.AppendFormat("<IsActive>{0}</IsActive>", objSupplier.IsActive ? 1 : 0);
            sbSupplier.AppendFormat("<Comment>{0}</Comment>", EscapeXml(objSupplier.Comment));
            sbSupplier.AppendFormat("<Contact>");
            sbSupplier.AppendFormat("<SupplierName>{0}</SupplierName>", EscapeXml(objSupplier.Name));
            // Address must be non-null, and so must City below, because both are dereferenced
            // without a check.
            sbSupplier.AppendFormat("<Address>{0}</Address>", EscapeXml(objSupplier.Address.AddressInfo));
            // Country is written only when its ID is above 0, and State only inside that case when
            // its own ID is above 0. For example, Country 5 with State 0 gives
            // <Country>5</Country> and no State element.
            if (objSupplier.Address.Country != null && objSupplier.Address.Country.ID > 0)
            {
                sbSupplier.AppendFormat("<Country>{0}</Country>", objSupplier.Address.Country.ID);
                if (objSupplier.Address.State != null && objSupplier.Address.State.ID > 0)
                {
                    sbSupplier.AppendFormat("<State>{0}</State>", objSupplier.Address.State.ID);
                }
            }
            sbSupplier.AppendFormat("<City>{0}</City>", EscapeXml(objSupplier.Address.City.Name));
            sbSupplier.AppendFormat("<ZipCode>{0}</ZipCode>", EscapeXml(objSupplier.Address.ZipCode));
            sbSupplier.AppendFormat("</Contact>");
            sbSupplier.AppendFormat("</Supplier>");
            return sbSupplier.ToString();
        }

        /// <summary>
        /// Converts the value to text and escapes &amp; &lt; &gt; " ' as XML entities, so "A&amp;B"
        /// becomes "A&amp;amp;B". Null stays null, and AppendFormat writes it as empty, so a null
        /// Comment gives &lt;Comment&gt;&lt;/Comment&gt;.
        /// </summary>
        private static string EscapeXml(object value)
        {
            if (value == null)
            {
                return null;
            }
            return SecurityElement.Escape(value.ToString());
        }

        /// <summary>
        ///  Get All Location Method
        /// </summary>
        /// <returns></returns>        
        public BO.Location[] GetAllLocation()
        {
            BO.Location[] dataLocation = null;
            DataSet dsLoaction = objSupplier.GetAllLocation();
            // Returns null, not an empty array, when validation fails. Otherwise it returns one
            // Location per row of the first table.
            if (Utility.ValidateDataSet(dsLoaction))
            {
                DataTable dtblLocation = dsLoaction.Tables[0];
                int rowCount = dtblLocation.Rows.Count;
                dataLocation = new BO.Location[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    dataLocation[i] = new BO.Location(new CDataRow(dtblLocation.Rows[i]));
                }
            }
            return dataLocation;
        }

        /// <summary>
        /// Get All Supplier for bind Dropdown.
        /// </summary>
        /// <returns></returns>
        public BO.Supplier[] GetAllSuplierForDDL()
        {
            BO.Supplier[] dataSupplier = null;
            DataSet dsSupplier = objSupplier.GetAllSuplierForDDL();
            // Uses the same mapping and null rule as GetAllLocation, over the DAL's dropdown
            // supplier list.
            if (Utility.ValidateDataSet(dsSupplier))
            {
                DataTable dtblSupplier = dsSupplier.Tables[0];
                int rowCount = dtblSupplier.Rows.Count;
                dataSupplier = new BO.Supplier[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    dataSupplier[i] = new BO.Supplier(new CDataRow(dtblSupplier.Rows[i]));
                }
            }
            return dataSupplier;
        }

        /// <summary>
        /// GetSupplierForAutoComplete method
        /// </summary>
        /// <param name="_supplierName"></param>
        /// <returns></returns>
        public BO.Supplier[] GetSupplierForAutoComplete(string _supplierName)
        {
            BO.Supplier[] dataSupplier = null;
            // The name fragment goes to the DAL as given. The method returns null when nothing
            // valid comes back, and otherwise one Supplier per row.
            DataSet dsSupplier = objSupplier.GetSupplierForAutoComplete(_supplierName);
            if (Utility.ValidateDataSet(dsSupplier))
            {
                DataTable dtblSupplier = dsSupplier.Tables[0];
                int rowCount = dtblSupplier.Rows.Count;
                dataSupplier = new BO.Supplier[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    dataSupplier[i] = new BO.Supplier(new CDataRow(dtblSupplier.Rows[i]));
                }
            }
            return dataSupplier;
        }

        /// <summary>
        /// Delete the supplier of a product at a location
        /// </summary>
        /// <param name="_productId"></param>
        /// <param name="_supplierId"></param>
        /// <param name="_locationId"></param>
        /// <param name="_userId"></param>
        /// <returns></returns>
        public string DeleteSupplierProductbyId(int _productId, int _supplierId, int _locationId, int _userId)
        {
            // Returns the DAL's string result unchanged.
            string result = objSupplier.DeleteSupplierProductbyId(_productId, _supplierId, _locationId, _userId);
            return result;
        }

        /// <summary>
        /// Save Supplier Information in Product
        /// </summary>
        /// <param name="_objSupplier"></param>
        /// <param name="_productId"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public BO.Supplier SaveSupplierInfomation(BO.Supplier _objSupplier, int _productId, int userId)
        {
            BO.Supplier supplier = null;
            // The per-product supplier XML, the product id and the user id go to the DAL, and the
            // first returned row is mapped back. The method returns null when validation fails.
            string strSupplierInfo = SerializeSaveSupplierInfomation(_objSupplier);
            DataSet dsSupplier = objSupplier.SaveSupplierInfomation(strSupplierInfo, _productId, userId);
            if (Utility.ValidateDataSet(dsSupplier))
            {
                supplier = new BO.Supplier(new CDataRow(dsSupplier.Tables[0].Rows[0]));
            }
            return supplier;
        }

        /// <summary>
        /// Serilize Supplier information
        /// </summary>
        /// <param name="_objSupplier"></param>
        /// <returns></returns>
        private string SerializeSaveSupplierInfomation(BO.Supplier _objSupplier)
        {
            StringBuilder sbSupplier = new StringBuilder();
            // Writes ID, NAME, LocationId, PartNo, UpcCode and IsPrimary, using tag names that
            // differ from SerializeSupplierObjects, such as NAME. Location must be non-null.
            // IsPrimary is written in its default text form, not as 1 or 0.
            sbSupplier.AppendFormat("<Supplier>");
            sbSupplier.AppendFormat("<ID>{0}</ID>", _objSupplier.ID);
            sbSupplier.AppendFormat("<NAME>{0}</NAME>", EscapeXml(_objSupplier.Name));
            sbSupplier.AppendFormat("<LocationId>{0}</LocationId>", _objSupplier.Location.ID);
            sbSupplier.AppendFormat("<PartNo>{0}</PartNo>", EscapeXml(_objSupplier.PartNo));
            sbSupplier.AppendFormat("<UpcCode>{0}</UpcCode>", EscapeXml(_objSupplier.UpcCode));
            sbSupplier.AppendFormat("<IsPrimary>{0}</IsPrimary>", _objSupplier.IsPrimary);
            sbSupplier.AppendFormat("</Supplier>");
            return sbSupplier.ToString();
        }

        /// <summary>
        /// Get Products Supplier by Location
        /// </summary>
        /// <param name="_productId"></param>
        /// <param name="_locationId"></param>
        /// <param name="objPageSort"></param>
        /// <param name="userId"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public BO.CustomGrid GetProductSupplierbyLocation(int _productId, int _locationId, BO.PageingSorting objPageSort, int userId, string filter)
        {
            // Each row of the first table yields a Supplier. Row 0 also builds a BO.Product that
            // serves only to hold the array.
            BO.CustomGrid customSupplier = new BO.CustomGrid();
            BO.Product product = null;
            DataSet dsSupplier = objSupplier.GetProductSupplierbyLocation(_productId, _locationId, objPageSort, userId, filter);
            if (Utility.ValidateDataSet(dsSupplier))
            {
                DataTable dtblProduct = dsSupplier.Tables[0];
                int rowCount = dtblProduct.Rows.Count;
                CDataRow dataRow = null;
                dataRow = new CDataRow(dtblProduct.Rows[0]);
                product = new BO.Product(dataRow);
                product.Supplier = new BO.Supplier[rowCount];
                for (int j = 0; j < rowCount; j++)
                {
                    product.Supplier[j] = new BO.Supplier(new CDataRow(dtblProduct.Rows[j]));
                }
                customSupplier.Supplier = product.Supplier;

            }
            // TotalRecordCount is read outside the validation check, so the second table is read
            // even when the first is rejected.
            customSupplier.TotalRecordCount = Utility.ToInt(dsSupplier.Tables[1].Rows[0][0]);
            return customSupplier;
        }

        /// <summary>
        /// Get Supplier Information by Id
        /// </summary>
        /// <param name="supplierId"></param>
        /// <param name="locationId"></param>
        /// <returns></returns>
        public BO.Supplier GetSupplierInfobyId(int supplierId, int locationId, int productid)
        {
            BO.Supplier dataSupplier = null;
            DataSet dsSupplier = objSupplier.GetSupplierInfobyId(supplierId, locationId, productid);
            // Returns null when validation fails, and otherwise the supplier mapped from the first
            // row.
            if (Utility.ValidateDataSet(dsSupplier))
            {
                dataSupplier = new BO.Supplier(new CDataRow(dsSupplier.Tables[0].Rows[0]));
            }
            return dataSupplier;

        }
        /// <summary>
        /// Delete Supplier method
        /// </summary>
        /// <param name="supplierId"></param>
        /// <returns></returns>
        public BO.Supplier DeleteSupplier(int supplierId, int userId)
        {
            BO.Supplier supplier = null;
            DataSet dsSupplier = objSupplier.DeleteSupplier(supplierId, userId);
            if (Utility.ValidateDataSet(dsSupplier))
            {
                // Only the first cell of the first row is kept, as the returned supplier's ID.
                supplier = new BO.Supplier() { ID = Utility.ToInt(dsSupplier.Tables[0].Rows[0][0]) };
            }
            return supplier;
        }

        /// <summary>
        /// Update the status of IsActive field for a supplier
        /// </summary>
        /// <param name="supplierId">Id of the supplier whose status should be updated</param>
        /// <param name="isActive">Boolean value of the status</param>
        /// <param name="userId">UserId</param>
        /// <returns>Returns the supplier read from the first result row</returns>
        public BO.Supplier UpdateSupplierIsActiveStatus(int supplierId, bool isActive, int userId)
        {
            BO.Supplier supplier = null;
            DataSet dsSupplier = objSupplier.UpdateSupplierIsActiveStatus(supplierId, isActive, userId);
            if (Utility.ValidateDataSet(dsSupplier))
            {
                // The whole first result row is mapped into the returned supplier, and null is
                // returned when validation fails.
                supplier = new BO.Supplier(new CDataRow(dsSupplier.Tables[0].Rows[0]));
            }
            return supplier;
        }

        #endregion
    }
}
