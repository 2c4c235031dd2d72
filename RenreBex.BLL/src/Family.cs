/*
 * Maps product families and their attributes between the data layer and business objects. Each
 * public method makes one call on the shared DAL.Family instance and converts the returned DataSet
 * into BO.Family, BO.ProductAttribute or CustomGrid objects. Save methods first serialize the
 * family, and in one case its attribute IDs, into XML strings with escaped text. The result for a
 * rejected DataSet differs by method: most return null, GetAttributesbyFamilyId returns a default
 * Family, and the two grid methods return an empty CustomGrid.
 */
using System;
using System.Text;
using System.Data;
using System.Security;
using RenreBex.BO;
using RenreBex.Common;

namespace RenreBex.BLL
{
   public class Family
    {
       private DAL.Family objManager = new DAL.Family();

       public BO.Family[] GetAllFamily(Int32 UserId, String filter)
       {
           BO.Family[] objFamily = null;
           DataSet dsResult = objManager.GetAllFamily(UserId, filter);
           if (Utility.ValidateDataSet(dsResult))
           {
               DataTable dtResult = dsResult.Tables[0];

               Int32 RowCount = dtResult.Rows.Count;
               objFamily = new BO.Family[RowCount];
               for (Int32 i = 0; i < RowCount; i++)
               {
                   objFamily[i] = new BO.Family(new CDataRow(dtResult.Rows[i]));

               }

           }
           return objFamily;
       }

       public BO.Family GetAttributesbyFamilyId(int _familyId )
       {
           // Starting from a default Family means callers get a non-null object even when
           // validation fails, with ProductAttributes left unset.
           BO.Family objFamily = new BO.Family();
           DataSet dsResult = objManager.GetAttributesbyFamilyId(_familyId);
               if (Utility.ValidateDataSet(dsResult))
               {
                   DataTable dtResult = dsResult.Tables[0];

                   Int32 RowCount = dtResult.Rows.Count;
                   CDataRow objRow1 = null;

                   objRow1 = new CDataRow(dtResult.Rows[0]);
                   // Row 0 supplies the family fields, and every row, row 0 included, also becomes
                   // one ProductAttribute. An n-row table therefore yields one Family with n
                   // attributes.
                   objFamily = new BO.Family(objRow1);

                   BO.ProductAttribute[] objProductAttributes = new BO.ProductAttribute[RowCount];
                   for (Int32 i = 0; i < RowCount; i++)
                   {
                       objProductAttributes[i] = new BO.ProductAttribute(new CDataRow(dtResult.Rows[i]));

                   }
                   objFamily.ProductAttributes = objProductAttributes;
               }
           

           return objFamily;
       }

       public BO.Family SaveFamily(BO.Family objfamily, int userId)
       {
           BO.Family objFamResult = null;
           String FamilyInformation = SerializeFamily(objfamily);
           // The DAL receives the XML from SerializeFamily. Only the ID in the first cell of table
           // 0 comes back, and the other fields stay at their defaults.
           DataSet dsFamily = objManager.SaveFamily(FamilyInformation, userId);
           

           if (Utility.ValidateDataSet(dsFamily))
           {
               
               objFamResult = new BO.Family()
               {
                   ID = Utility.ToInt(dsFamily.Tables[0].Rows[0][0])
               };
           }
            return objFamResult;
       }
       /// <summary>
       /// Writes &lt;Family&gt;&lt;ID&gt;&lt;/ID&gt;&lt;NAME&gt;&lt;/NAME&gt;&lt;/Family&gt;. The
       /// name element here is the upper-case NAME, unlike the Name element in
       /// SerializeProductFamliyobject.
       /// </summary>
       private String SerializeFamily(BO.Family objFamily)
       {
           StringBuilder sb = new StringBuilder();
           sb.AppendFormat("<Family>");            
           sb.AppendFormat("<ID>{0}</ID>", objFamily.ID);
           sb.AppendFormat("<NAME>{0}</NAME>", XmlText(objFamily.Name));           
           sb.AppendFormat("</Family>");
           return sb.ToString();
       }

       /// <summary>
       /// Converts the value to a string and escapes XML special characters. A null value becomes
       /// an empty element.
       /// </summary>
       private static String XmlText(Object value)
       {
           return SecurityElement.Escape(Convert.ToString(value));
       }

       public BO.Family DeleteFamily(int _familyId, int _userId)
       {

           BO.Family objResult = null;
           DataSet dsResult = objManager.DeleteFamily(_familyId, _userId);

           if (Utility.ValidateDataSet(dsResult))
           {
               objResult = new BO.Family()
               {
                   ID = Utility.ToInt(dsResult.Tables[0].Rows[0][0])
               };
           }
           return objResult;

       }

   /// <summary>
   /// Unlinks one attribute from the family. The result carries only the ID from the first cell of
   /// table 0, or is null when validation fails.
   /// </summary>
   public BO.Family DeleteAttributebyFamilyId(int _familyId, int _attributeid)
       {
           BO.Family objResult = null;
           DataSet dsResult = objManager.DeleteAttributebyFamilyId(_familyId, _attributeid);

           if (Utility.ValidateDataSet(dsResult))
           {
               objResult = new BO.Family()
               {
                   ID = Utility.ToInt(dsResult.Tables[0].Rows[0][0])
               };
           }
           return objResult ;
           
       }


   public BO.CustomGrid GetProductFamily(PageingSorting objsort, Int32 userid, String filter)
   {
       DataSet dsResult = objManager.GetProductFamily(objsort, userid, filter);
       // The grid is created before validation, so a rejected DataSet still returns an empty
       // CustomGrid rather than null, with Family unset and TotalRecordCount at its default.
       CustomGrid objProFamilyGrid = new CustomGrid();
       if (Utility.ValidateDataSet(dsResult))
       {
           DataTable dtResult = dsResult.Tables[0];

           Int32 RowCount = dtResult.Rows.Count;
           objProFamilyGrid = new CustomGrid();
           objProFamilyGrid.Family = new BO.Family[RowCount];
           for (Int32 i = 0; i < RowCount; i++)
           {
               objProFamilyGrid.Family[i] = new BO.Family(new CDataRow(dtResult.Rows[i]));
           }

           // The total comes from the first cell of table 1 and is separate from the number of
           // rows mapped from table 0.
           objProFamilyGrid.TotalRecordCount = Utility.ToInt(dsResult.Tables[1].Rows[0][0]);
       }

       return objProFamilyGrid;
   }


   public BO.Family GetFamilyInformationbyId(Int32 familyId, int userId)
   {
       BO.Family objFamily = null;
           DataSet dsResult= objManager.GetFamilyInformationbyId(familyId, userId);
           if (Utility.ValidateDataSet(dsResult))
           {
               CDataRow objRow1 = new CDataRow(dsResult.Tables[0].Rows[0]);
               objFamily = new BO.Family(objRow1);
           
           }

           return objFamily;
   }


   public BO.Family SaveAndUpdateProductFamily(BO.Family objGroup, int userId)
   {
       BO.Family objFamResult = null;
       String familyInfomation= SerializeProductFamliyobject(objGroup);
       // Attribute IDs travel to the DAL as a second XML string. SerializeAttributeIdList shows
       // what is sent when the list is null.
       String attributList= SerializeAttributeIdList(objGroup);

       DataSet dsFamily = objManager.SaveAndUpdateProductFamily(familyInfomation,attributList, userId);
       if (Utility.ValidateDataSet(dsFamily))
       {
           objFamResult = new BO.Family()
           {
               ID = Utility.ToInt(dsFamily.Tables[0].Rows[0][0])
           };
       }

       return objFamResult;
   }

   /// <summary>
   /// IsActive is written in its default string form and is not mapped to 1 or 0. Name and
   /// Description are escaped.
   /// </summary>
   private String SerializeProductFamliyobject(BO.Family objGroup)
   {
       StringBuilder sbFamilyobject = new StringBuilder();
       sbFamilyobject.AppendFormat("<ProductFamily>");
       sbFamilyobject.AppendFormat("<ID>{0}</ID>", objGroup.ID);
       sbFamilyobject.AppendFormat("<Name>{0}</Name>", XmlText(objGroup.Name));
       sbFamilyobject.AppendFormat("<Description>{0}</Description>", XmlText(objGroup.Description));
       sbFamilyobject.AppendFormat("<IsActive>{0}</IsActive>", objGroup.IsActive);
       sbFamilyobject.AppendFormat("</ProductFamily>");
       return sbFamilyobject.ToString();
   }
   /// <summary>
   /// Returns sibling &lt;Attribute&gt;&lt;ID&gt; elements with no root, so attributes 4 and 9 give
   /// &lt;Attribute&gt;&lt;ID&gt;4&lt;/ID&gt;&lt;/Attribute&gt;&lt;Attribute&gt;&lt;ID&gt;9&lt;/ID&gt;&lt;/Attribute&gt;.
   /// A null ProductAttributes produces a single entry with ID 0, while an empty array produces an
   /// empty string.
   /// </summary>
   private String SerializeAttributeIdList(BO.Family objGroup)
   {
       StringBuilder sbAttributIdList = new StringBuilder();
       if (objGroup.ProductAttributes != null)
       {
           foreach (BO.ProductAttribute attribut in objGroup.ProductAttributes)
           {
               sbAttributIdList.AppendFormat("<Attribute>");
               sbAttributIdList.AppendFormat("<ID>{0}</ID>", attribut.Id);
               sbAttributIdList.AppendFormat("</Attribute>");
           }
       }
       else
       {
           sbAttributIdList.AppendFormat("<Attribute>");
           sbAttributIdList.AppendFormat("<ID>{0}</ID>", 0);
           sbAttributIdList.AppendFormat("</Attribute>");
       }
       return sbAttributIdList.ToString();
   }


   public string UpdateProductFamilyIsActiveStatusByID(int familyId, bool IsActive, int UserID)
   {
       // Passes the call through and returns the DAL's message string as it is.
       string msg = objManager.UpdateProductFamilyIsActiveStatusByID(familyId, IsActive, UserID);
       return msg;
   }


   public BO.ProductAttribute[] GetAttributeNotAssociateFamily(int familyId)
   {
       BO.ProductAttribute[] objProductParticeAtt = null;
       // Loads the attributes not yet linked to the family, one per row of table 0. When
       // validation fails, it returns null rather than an empty array.
       DataSet dsResult = objManager.GetAttributeNotAssociateFamily(familyId);

       if(Utility.ValidateDataSet(dsResult))
       {
            DataTable dtResult = dsResult.Tables[0];

                   Int32 RowCount = dtResult.Rows.Count;                   
                   objProductParticeAtt = new BO.ProductAttribute[RowCount];
                   for (Int32 i = 0; i < RowCount; i++)
                   {
                       objProductParticeAtt[i] = new BO.ProductAttribute(new CDataRow(dtResult.Rows[i]));

                   }
           

       }
       return objProductParticeAtt;

   }


   public CustomGrid GetAttributeAssociateFamily(int familyId, PageingSorting objsort, int userid, string filter)
   {
       DataSet dsResult = objManager.GetAttributeAssociateFamily(familyId,objsort, userid, filter);
       // This follows the same pattern as GetProductFamily: a rejected DataSet returns an empty
       // grid, not null.
       CustomGrid objProAtt = new CustomGrid();

       if (Utility.ValidateDataSet(dsResult))
       {
           DataTable dtResult = dsResult.Tables[0];

           Int32 RowCount = dtResult.Rows.Count;
           objProAtt.ProductAttributes = new BO.ProductAttribute[RowCount];
           for (Int32 i = 0; i < RowCount; i++)
           {
               objProAtt.ProductAttributes[i] = new BO.ProductAttribute(new CDataRow(dtResult.Rows[i]));

           }

           objProAtt.TotalRecordCount = Utility.ToInt(dsResult.Tables[1].Rows[0][0]);

       }
        return objProAtt;
   }
    }
}
