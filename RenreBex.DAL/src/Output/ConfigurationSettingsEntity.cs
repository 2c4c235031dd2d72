/*
 * Describes one named setting whose Value is kept as a string next to a DataType string, so
 * readers must convert Value themselves. It also has an active flag and audit fields.
 */
using System;

namespace RenreBex.DAL.Output
{
    public class ConfigurationSettingsEntity
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string DataType { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public string Value { get; set; }
        public Nullable<System.DateTime> CreatedOn { get; set; }
        public Nullable<int> CreatedBy { get; set; }
        public Nullable<System.DateTime> ModifiedOn { get; set; }
        public Nullable<int> ModifiedBy { get; set; }
    }
}
