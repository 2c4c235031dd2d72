/*
 * Maps product-type data sets from the data-access ProductType manager into BO.ProductType objects
 * and grid results. Each method makes one manager call and builds its answer only when
 * Utility.ValidateDataSet accepts the result; otherwise it returns null. Paged reads take rows
 * from the first table and the total count from the second. Save, delete and status changes return
 * a ProductType holding only the ID from the first result cell.
 */
using System.Text;
using System.Data;
using RenreBex.DAL;
using RenreBex.BO;
using RenreBex.Common;


namespace RenreBex.BLL
{
    public class ProductType
    {
        /// <summary>
        /// This is the only data-access instance, and every method in the class uses it.
        /// </summary>
        RenreBex.DAL.ProductType objManager = new RenreBex.DAL.ProductType();

        /// <summary>
        /// Builds one page of product types, plus the total count read from the first cell of the
        /// second table.
        /// </summary>
        public CustomGrid GetAllProductType(PageingSorting objpage, int userId, string filter)
        {
            DataSet objDataSet = objManager.GetAllProductType(objpage, userId, filter);
            CustomGrid objPTypeGrid = null;
            if (Utility.ValidateDataSet(objDataSet))
            {

                int rowCount = objDataSet.Tables[0].Rows.Count;
                objPTypeGrid = new CustomGrid();
                objPTypeGrid.ProductType = new RenreBex.BO.ProductType[rowCount];
                for (int i = 0; i < rowCount; i++)
                {
                    objPTypeGrid.ProductType[i] = new RenreBex.BO.ProductType(new CDataRow(objDataSet.Tables[0].Rows[i]));
                }
                objPTypeGrid.TotalRecordCount = Utility.ToInt(objDataSet.Tables[1].Rows[0][0]);
            }
            return objPTypeGrid;
        }

        /// <summary>
        /// Only the first row is mapped, and any further rows are ignored.
        /// </summary>
        public RenreBex.BO.ProductType GetAllProductTypebyId(int productTypeID, int userid)
        {
            RenreBex.BO.ProductType objProductType = null;
            DataSet objDataSet = objManager.GetAllProductTypebyId(productTypeID, userid);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objProductType = new RenreBex.BO.ProductType(new CDataRow(objDataSet.Tables[0].Rows[0]));

            }
            return objProductType;
        }

        public RenreBex.BO.ProductType SaveProductTypeInfomation(RenreBex.BO.ProductType objPtype, int userId)
        {

            // The whole object goes to the manager as it is, with no XML serialization step
            // beforehand.
            DataSet objDataSet = objManager.SaveProductTypeInfomation(objPtype, userId);
            RenreBex.BO.ProductType objProductType = null;
            if (Utility.ValidateDataSet(objDataSet))
            {

                // Only the ID from the first result cell is set, so the caller gets none of the
                // saved fields back.
                objProductType = new RenreBex.BO.ProductType()
                {
                    ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0])
                };
            }

            return objProductType;
        }


        public RenreBex.BO.ProductType DeleteProductType(int productTypeID, int userId)
        {
            RenreBex.BO.ProductType objProductType = null;
            // Like the save path, this returns a ProductType holding only the returned ID, or
            // null.
            DataSet objDataSet = objManager.DeleteProductType(productTypeID, userId);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objProductType = new RenreBex.BO.ProductType()
                {
                    ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0])
                };
            }
            return objProductType;
        }

        public RenreBex.BO.ProductType IsActiveStatusProductType(int productTypeID, int userId, bool isActive)
        {
            RenreBex.BO.ProductType objProductType = null;
            // The new active flag goes to the manager, and the result again carries only the
            // returned ID.
            DataSet objDataSet = objManager.IsActiveStatusProductType(productTypeID, userId, isActive);
            if (Utility.ValidateDataSet(objDataSet))
            {
                objProductType = new RenreBex.BO.ProductType()
                {
                    ID = Utility.ToInt(objDataSet.Tables[0].Rows[0][0])
                };
            }
            return objProductType;
        }

        private string SerializeResProducts(BO.Product[] objPro)
        {
            StringBuilder strBuilder = new StringBuilder();
            if (objPro != null)
            {
                for (int i = 0; i < objPro.Length; i++)
                {
                    strBuilder.AppendFormat("<Products>");
                    strBuilder.AppendFormat("<ID>{0}</ID>", objPro[i].ID);
                    strBuilder.AppendFormat("</Products>");
                }
            }
            return strBuilder.ToString();
        }
    }

}
