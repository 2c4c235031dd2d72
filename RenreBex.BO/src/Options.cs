/*
 * Describes a product option, with audit fields, read from one CDataRow. The row constructor
 * copies the option's own columns and builds a nested Product whenever the row contains the option
 * id key. It also builds a ProductAttribute from the same row when a "pattributeId" column is
 * present. OptionAttribute and ProductAttributes are arrays that no constructor fills, so they
 * stay null until a caller sets them.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO
{
    [DataContractAttribute]
    public class Options
    {
        /// <summary>
        /// Column keys mix casing, for example "optionId" and "IsActive". Each is passed exactly as
        /// written.
        /// </summary>
        public const string OPTIONID = "optionId";
        public const string OPTIONNAME = "optionname";
        public const string ISACTIVE = "IsActive";
        public const string ISDELETE = "IsDelete";
        public const string CREATEDBY = "Createdby";
        public const string CREATEDON = "CreatedOn";
        public const string MODIFIEDBY = "modifiedby";
        public const string MODIFIEDON = "ModifiedOn";
        public const string MODIFIEDUSERGROUP = "modifiedUserGroup";
        public const string DESCRIPTION = "Description";
        public const string IMAGE = "Image";
        public const string OPTIONINDEXID = "optionIndexId";
        public const string GROUPOPTIONNAME = "groupoptionname";
        public const string GROUPOPTIONID = "groupid";
        public const string RESULTID = "resultID";

        public Options() { }
        /// <summary>
        /// Copies the option columns first, then builds nested objects from the same row, then
        /// reads the index, group and result columns.
        /// </summary>
        public Options(CDataRow cdrow)
        {
            ID = cdrow.IntValue(OPTIONID);
            Name = cdrow.StringValue(OPTIONNAME);
            IsActive = cdrow.BoolValue(ISACTIVE);
            IsDelete = cdrow.BoolValue(ISDELETE);
            Createdby = cdrow.IntValue(CREATEDBY);
            CreatedOn = cdrow.DateTimeValue(CREATEDON);
            ModifiedBy = cdrow.IntValue(MODIFIEDBY);
            ModifiedOn = cdrow.DateTimeValue(MODIFIEDON);
            ModifiedUserGroup = cdrow.IntValue(MODIFIEDUSERGROUP);
            Description = cdrow.StringValue(DESCRIPTION);
            Image = cdrow.StringValue(IMAGE);
            // Tests the same key that ID was just read from. Any row that carries an option id
            // therefore also produces a Product from the same row, and other rows leave
            // ProductOption null.
            if (cdrow.Contains(OPTIONID))
            {
                ProductOption = new Product(cdrow);
            }
            IndexID = cdrow.IntValue(OPTIONINDEXID);
            GroupOptionName = cdrow.StringValue(GROUPOPTIONNAME);
            GroupOptionID = cdrow.IntValue(GROUPOPTIONID);
            // Only a row with the "pattributeId" column yields a ProductAttribute. Otherwise the
            // property stays null.
            if (cdrow.Contains("pattributeId"))
            {
                ProductAttribute = new ProductAttribute(cdrow);
            }
            // Read from "resultID". This is independent of the nested objects above.
            ResultID = cdrow.IntValue(RESULTID);
        }


        [DataMemberAttribute]
        public int ID { get; set; }
        [DataMemberAttribute]
        public string Name { get; set; }
        [DataMemberAttribute]
        public bool IsActive { get; set; }
        [DataMemberAttribute]
        public bool IsDelete { get; set; }
        [DataMemberAttribute]
        public int Createdby { get; set; }
        [DataMemberAttribute]
        public DateTime? CreatedOn { get; set; }
        [DataMemberAttribute]
        public int ModifiedBy { get; set; }
        [DataMemberAttribute]
        public DateTime? ModifiedOn { get; set; }
        [DataMemberAttribute]
        public int ModifiedUserGroup { get; set; }
        [DataMemberAttribute]
        public string Description { get; set; }
        [DataMemberAttribute]
        public string Image { get; set; }
        [DataMemberAttribute]
        public Product ProductOption { get; set; }
        [DataMemberAttribute]
        public int IndexID { get; set; }
        [DataMemberAttribute]
        public string GroupOptionName { get; set; }
        [DataMemberAttribute]
        public int GroupOptionID { get; set; }
        /// <summary>
        /// Not filled by the row constructor. Callers set this array themselves.
        /// </summary>
        [DataMemberAttribute]
        public ProductAttribute[] OptionAttribute { get; set; }
        [DataMemberAttribute]
        public ProductAttribute ProductAttribute { get; set; }
        /// <summary>
        /// Like OptionAttribute, set only by callers. The row constructor fills the single
        /// ProductAttribute instead.
        /// </summary>
        [DataMemberAttribute]
        public ProductAttribute[] ProductAttributes { get; set; }
        [DataMemberAttribute]
        public int ResultID { get; set; }
    }
}
