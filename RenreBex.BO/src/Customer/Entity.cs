/*
 * Describes a customer entity value and its type as data contracts filled from one CDataRow.
 * Entity reads its own columns and, when "entitytypeid" is present, builds an EntityType from the
 * same row. EntityType in turn builds an EntityDataType when "datatypeid" is present. All three
 * levels read one flat row, and each nested object stays null when its marker column is missing.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;

namespace RenreBex.BO.Customer
{
    [DataContract]
    public class Entity
    {
        #region Members

        /// <summary>
        /// "customerentitytypeid" is also the key Customer.Detail tests before building an Entity.
        /// The nested EntityType instead keys off the plain "entitytypeid".
        /// </summary>
        public const string ENTITYTYPEID = "customerentitytypeid";
        public const string VALUE = "entityvalue";
        public const string ISACTIVE = "entityisactive";
        public const string ISDELETE = "entityisdelete";

        /// <summary>
        /// This is the same key as Detail.NABCOFUNCTIONALITY, so a Detail and the Entity built from
        /// its row get the same flag value.
        /// </summary>
        public const string NABCOFUNCTIONALITY = "LandavexFunctinality";
		public const string FIRSTNAME = "FirstName";
		public const string LASTNAME = "LastName";

        #endregion

        #region Constructor

        public Entity()
        {
        }

        public Entity(CDataRow cdRow)
        {
            EntityTypeID = cdRow.IntValue(ENTITYTYPEID);

            if (cdRow.Contains("entitytypeid"))
            {
                EntityType = new EntityType(cdRow);
            }

            Value = cdRow.StringValue(VALUE);
            IsActive = cdRow.BoolValue(ISACTIVE);
            IsDelete = cdRow.BoolValue(ISDELETE);
            IsNabcofunctinality = cdRow.BoolValue(NABCOFUNCTIONALITY);
			FirstName = cdRow.StringValue(FIRSTNAME);
			LastName = cdRow.StringValue(LASTNAME);
        }

        #endregion

        #region Properties

        [DataMember]
        public int EntityTypeID { get; set; }

        [DataMember]
        public EntityType EntityType { get; set; }

        [DataMember]
        public string Value { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public bool IsDelete { get; set; }

        [DataMember]
        public bool IsNabcofunctinality { get; set; }

		[DataMember]
		public string FirstName { get; set; }

		[DataMember]
		public string LastName { get; set; }

        #endregion
    }

    [DataContract]
    public class EntityType
    {
        #region Members

        /// <summary>
        /// DataTypeID is read from "entitydatatypeid", but DataTypeValues is built only when the
        /// separate "datatypeid" column exists.
        /// </summary>
        public const string ENTITYTYPEID = "entitytypeid";
        public const string NAME = "entityname";
        public const string DATATYPEID = "entitydatatypeid";
        public const string ISACTIVE = "entitytypeisactive";
        #endregion

        #region Constructor

        public EntityType()
        {
        }

        public EntityType(CDataRow cdRow)
        {
            EntityTypeID = cdRow.IntValue(ENTITYTYPEID);
            Name = cdRow.StringValue(NAME);
            DataTypeID = cdRow.IntValue(DATATYPEID);
            IsActive = cdRow.BoolValue(ISACTIVE);

            if (cdRow.Contains("datatypeid"))
            {
                DataTypeValues = new EntityDataType(cdRow);
            }
        }

        #endregion

        #region Properties

        [DataMember]
        public int EntityTypeID { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public int DataTypeID { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public EntityDataType DataTypeValues { get; set; }

        #endregion
    }
}
