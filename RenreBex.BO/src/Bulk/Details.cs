/*
 * Holds the filters, facets and paging for a bulk operation, and also the pieces of a SQL query
 * assembled from them. Separate StringBuilders collect the column, join, where, count and
 * attribute-value CTE text, and callers append to them before storing the finished text in
 * FinalQuery. Column and grouping lists per Using key are supplied through write-only setters and
 * read back through GetColumn and GetGrouping. Only members with DataMember take part in
 * data-contract serialization. The builders, the counters, FinalQuery and Action are working state
 * that the serializer leaves out.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Text;

namespace RenreBex.BO.Bulk
{
    [DataContract()]
    public class Details : ICloneable
    {
        #region Private

        private StringBuilder _queryColumns = new StringBuilder();
        private StringBuilder _queryJoins = new StringBuilder();
        /// <summary>
        /// The where text starts with the always-true condition 1 = 1. Every filter can therefore
        /// be appended as " and ...", with no check for whether it comes first.
        /// </summary>
        private StringBuilder _queryWhereClause = new StringBuilder(" where 1 = 1 ");
        private StringBuilder _queryCount = new StringBuilder();
        private StringBuilder _CteForAttributeValue = new StringBuilder();
        private IDictionary<Using, string[]> htGrouping;
        private IDictionary<Using, string[]> htColumn;
        private int _allEnum;
        private int _allWhereEnum;
        private int _allPav;

        #endregion
       
        public Details()
        {

        }

        /// <summary>
        /// Copies only Facets and What. The copy gets its own empty query builders, and every other
        /// property keeps its default. Facets is an array, so both objects refer to the same array.
        /// </summary>
        public Details(Details details)
        {
            this.Facets = details.Facets;
            this.What = details.What;
        }

        #region IProperty
        [DataMember()]
        public Facet[] Facets { get; set; }

        [DataMember()]
        public string Filter { get; set; }

        [DataMember()]
        public string Permission { get; set; }

        [DataMember()]
        public Result[] ResultAfter { get; set; }

        [DataMember()]
        public Result[] ResultBefore { get; set; }

        /// <summary>
        /// Write-only. The map must be set before GetColumn is called, or the ContainsKey call runs
        /// on a null field.
        /// </summary>
        public IDictionary<Using, string[]> SetColumn { set { htColumn = value; } }

        public IDictionary<Using, string[]> SetGrouping { set { htGrouping = value; } }

        [DataMember()]
        public int UserID { get; set; }

        /// <summary>
        /// Always returns Using.All, whatever else has been set on the object.
        /// </summary>
        public Using Usings { get { return Using.All; } }

        [DataMember()]
        public What What { get; set; }

        /// <summary>
        /// Throws KeyNotFoundException for a key missing from the map set through SetColumn. It
        /// never returns null for a missing key.
        /// </summary>
        public string[] GetColumn(Using keyColumnName)
        {
            if (!htColumn.ContainsKey(keyColumnName))
                throw new KeyNotFoundException();
            else
                return htColumn[keyColumnName];
        }

        /// <summary>
        /// Works like GetColumn, but against the map set through SetGrouping.
        /// </summary>
        public string[] GetGrouping(Using keyColumnName)
        {
            if (!htGrouping.ContainsKey(keyColumnName))
                throw new KeyNotFoundException();
            else
                return htGrouping[keyColumnName];
        }
        #endregion

        public int AddedColumn { get; set; }

        public int AddedJoin { get; set; }

        public int AllEnum { get { return _allEnum; } set { _allEnum = value; } }

        public int AllWhereEnum { get { return _allWhereEnum; } set { _allWhereEnum = value; } }

        public int PavEnum { get { return _allPav; } set { _allPav = value; } }

        /// <summary>
        /// Holds the complete query text. Nothing in this class puts it together from the builders.
        /// </summary>
        public string FinalQuery { get; set; }

        public StringBuilder QueryColumns { get { return _queryColumns; } set { _queryColumns = value; } }

        public StringBuilder QueryJoins { get { return _queryJoins; } set { _queryJoins = value; } }
        
        public StringBuilder CTEForAttributeValue { get { return _CteForAttributeValue; } set { _CteForAttributeValue = value; } }

        public StringBuilder QueryCount { get { return _queryCount; } set { _queryCount = value; } }

        public StringBuilder QueryWhere { get { return _queryWhereClause; } set { _queryWhereClause = value; } }

        [DataMember()]
        public int CatalogID { get; set; }

        [DataMember()]
        public int CategoryID { get; set; }

        [DataMember()]
        public string fltrAttribute { get; set; }

        [DataMember()]
        public string fltrCatalog { get; set; }

        [DataMember()]
        public string fltrCategory { get; set; }

        [DataMember()]
        public string fltrHierarchy { get; set; }

        [DataMember()]
        public string fltrProduct { get; set; }

        [DataMember()]
        public string fltrProductClass { get; set; }

        [DataMember()]
        public string fltrProductDiscountGroup { get; set; }

        [DataMember()]
        public string fltrProductFamily { get; set; }

        [DataMember()]
        public string fltrProductGroup { get; set; }

        [DataMember()]
        public string fltrProductType { get; set; }

        [DataMember()]
        public string fltrSupplier { get; set; }

        [DataMember()]
        public int HierarchyID { get; set; }

        [DataMember()]
        public int InputType { get; set; }

        [DataMember()]
        public PageingSorting PageingSorting { get; set; }

        [DataMember()]
        public int RecordCount { get; set; }

        [DataMember()]
        public int ParentCategoryID { get; set; }

        [DataMember()]
        public bool IsAll { get; set; }


        public Action Action { get; set; }
        
        /// <summary>
        /// Returns a shallow, partial copy built by the copy constructor, which carries over only
        /// Facets and What. The ICloneable version below returns the same result, typed as object.
        /// </summary>
        public Details Clone()
        {
            return new Details(this);
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
    
}
