// Stand-in for EntityFrameworkExtras.EF6 (not served here): the table-type mapping attributes the
// DealerPortal models carry.
using System;

namespace EntityFrameworkExtras.EF6
{
    /// <summary>Names the database table type that rows of the marked type are passed as.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
    public class UserDefinedTableTypeAttribute : Attribute
    {
        public UserDefinedTableTypeAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    /// <summary>Gives the position of the property's column in the table type (1 first).</summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class UserDefinedTableTypeColumnAttribute : Attribute
    {
        public UserDefinedTableTypeColumnAttribute(int order)
        {
            Order = order;
        }

        public int Order { get; set; }
    }
}
