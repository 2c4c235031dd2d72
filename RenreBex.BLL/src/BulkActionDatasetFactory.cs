/*
 * Turns the bulk-action request in GetData.Action into an XML fragment held in XmlOn. For
 * category-GUID actions it also builds a one-column DataTable of category IDs in DataTableFinal.
 * BuildQuery branches first on Action.ForWhat (category or product) and then on Action.OnWhat, and
 * each branch calls one or two private serializers that create XmlOn when it is null and append to
 * it. The serializers share only XmlOn and read from GetData; none of them clears XmlOn, so a
 * second call appends to the text already there. The constructor runs only the base class's
 * BuildQuery, so this class's BuildQuery must be called separately to fill XmlOn and
 * DataTableFinal.
 */
using System;
using System.Data;
using System.Linq;
using System.Security;
using System.Text;
using RenreBex.BO;
using RenreBex.BO.Bulk;
using RenreBex.Common;

namespace RenreBex.BLL
{
    internal class BulkActionDatasetFactory : BulkSearchQueryFactory
    {
        public override Details GetData
        {
            get
            {
                return base.GetData;
            }
            set
            {
                base.GetData = value;
            }
        }


        /// <summary>
        /// Set only in the Categories_Guid case, from Utility.GenerateSingleColumnDataTable over
        /// Action.Categories keyed by each category's ID; in every other case it keeps its previous
        /// value, which is null on a new instance.
        /// </summary>
        public DataTable DataTableFinal
        {
            get;
            set;
        }

        /// <summary>
        /// Stays null until a serializer writes to it, and a branch can write nothing (no
        /// hierarchies, no scopes, no attribute), so readers must check for null. The content can
        /// have several top-level elements, such as repeated &lt;Scope&gt; elements, so it is not a
        /// single-rooted document.
        /// </summary>
        public StringBuilder XmlOn { get; set; }

        public BulkActionDatasetFactory(Details boBulk)
            : base(boBulk)
        {
            // Only the base class's query building runs here; XmlOn and DataTableFinal stay empty
            // until this class's BuildQuery is called.
            base.BuildQuery();
        }

        internal BulkActionDatasetFactory BuildQuery()
        {
            // A ForWhat value other than CATEGORY or PRODUCT matches no case and leaves XmlOn and
            // DataTableFinal untouched.
            switch (GetData.Action.ForWhat)
            {
                case What.CATEGORY:
                    {
                        BulkCategoryQuery();
                        break;
                    }
                case What.PRODUCT:
                    {
                        BulkProductQuery();
                        break;
                    }
            }
            return this;
        }

        private BulkActionDatasetFactory BulkCategoryQuery()
        {
            // Category actions handle CategoryAttribute but not Attribute or the product lookup
            // kinds, so those OnWhat values write nothing here.
            switch (this.GetData.Action.OnWhat)
            {
                case Using.Categories:
                    {
                        this.SerializeCategoryForHierarchy();
                        break;
                    }
                case Using.Categories_Guid:
                    {
                        // The ID table is built before the hierarchy XML here and after it in the
                        // product branch; the two steps touch different properties, so both orders
                        // end in the same state.
                        this.DataTableFinal = Utility.GenerateSingleColumnDataTable(this.GetData.Action.Categories, z => z.ID);
                        this.SerializeCategoryForHierarchy();
                        break;
                    }
                case Using.Modules:
                    {
                        this.SerializeModules();
                        break;
                    }
                case Using.CategoryAttribute:
                    {
                        this.SerializeAttribute();
                        break;
                    }
            }
            return this;
        }

        private BulkActionDatasetFactory BulkProductQuery()
        {
            // Product actions accept Attribute, not CategoryAttribute; a CategoryAttribute value
            // matches no case here and writes nothing.
            switch (this.GetData.Action.OnWhat)
            {
                case Using.Categories:
                    {
                        this.SerializeCategoryForHierarchy();
                        break;
                    }
                case Using.Modules:
                    {
                        this.SerializeModules();
                        break;
                    }
                case Using.Categories_Guid:
                    {
                        this.SerializeCategoryForHierarchy();
                        this.DataTableFinal = Utility.GenerateSingleColumnDataTable(this.GetData.Action.Categories, z => z.ID);
                        break;
                    }
                case Using.Attribute:
                    {
                        this.SerializeAttribute();
                        break;
                    }
                // All five lookup kinds share one serializer, which switches on OnWhat again to
                // choose which member of Action to read.
                case Using.ProductGroups:
                case Using.ProductDiscountGroups:
                case Using.ProductClass:
                case Using.ProductFamily:
                case Using.ProductType:
                    {
                        this.SerializeProductAll();
                        break;
                    }
            }
            return this;
        }

        private BulkSearchQueryFactory SerializeProductAll()
        {
            if (XmlOn == null)
            {
                XmlOn = new StringBuilder();
            }

            switch (this.GetData.Action.OnWhat)
            {
                case Using.ProductGroups:
                    {
                        // Each array element becomes one <Item> with its ID and Name. For example,
                        // groups with IDs 3 and 7 give
                        // <Items><Item><ID>3</ID><Name>…</Name></Item><Item><ID>7</ID><Name>…</Name></Item></Items>.
                        // The array must be non-null because its Length is read, and an empty
                        // array yields just <Items></Items>.
                        XmlOn.Append("<Items>");
                        for (int i = 0; i < this.GetData.Action.ProductGroup.Length; i++)
                        {
                            XmlOn.Append("<Item>");
                            XmlOn.AppendFormat("<ID>{0}</ID>", this.GetData.Action.ProductGroup[i].ID);
                            // SecurityElement.Escape replaces <, >, &, double quote and apostrophe
                            // with XML entities, so a name cannot break the surrounding markup.
                            XmlOn.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(this.GetData.Action.ProductGroup[i].Name));
                            XmlOn.Append("</Item>");
                        }

                        XmlOn.Append("</Items>");
                        break;
                    }

                case Using.ProductDiscountGroups:
                    {
                        XmlOn.Append("<Items>");
                        for (int i = 0; i < this.GetData.Action.ProductDiscountGroup.Length; i++)
                        {
                            XmlOn.Append("<Item>");
                            XmlOn.AppendFormat("<ID>{0}</ID>", this.GetData.Action.ProductDiscountGroup[i].ID);
                            XmlOn.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(this.GetData.Action.ProductDiscountGroup[i].Name));
                            XmlOn.Append("</Item>");
                        }

                        XmlOn.Append("</Items>");
                        break;
                    }

                case Using.ProductClass:
                    {
                        XmlOn.Append("<Items>");
                        for (int i = 0; i < this.GetData.Action.ProductClass.Length; i++)
                        {
                            XmlOn.Append("<Item>");
                            XmlOn.AppendFormat("<ID>{0}</ID>", this.GetData.Action.ProductClass[i].ID);
                            XmlOn.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(this.GetData.Action.ProductClass[i].Name));
                            XmlOn.Append("</Item>");
                        }

                        XmlOn.Append("</Items>");
                        break;
                    }

                case Using.ProductFamily:
                    {
                        XmlOn.Append("<Items>");
                        for (int i = 0; i < this.GetData.Action.ProductFamily.Length; i++)
                        {
                            XmlOn.Append("<Item>");
                            XmlOn.AppendFormat("<ID>{0}</ID>", this.GetData.Action.ProductFamily[i].ID);
                            XmlOn.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(this.GetData.Action.ProductFamily[i].Name));
                            XmlOn.Append("</Item>");
                        }

                        XmlOn.Append("</Items>");
                        break;
                    }

                // ProductType is a single object, not an array, so it always yields exactly one
                // <Item>, and it must be non-null.
                case Using.ProductType:
                    {
                        XmlOn.Append("<Items>");
                        XmlOn.Append("<Item>");
                        XmlOn.AppendFormat("<ID>{0}</ID>", this.GetData.Action.ProductType.ID);
                        XmlOn.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(this.GetData.Action.ProductType.Name));
                        XmlOn.Append("</Item>");
                        XmlOn.Append("</Items>");
                        break;
                    }
            }

            return this;
        }

        private BulkActionDatasetFactory SerializeAttribute()
        {
            // With no ProductAttribute, nothing is appended and XmlOn is not created.
            if (this.GetData.Action.ProductAttribute != null)
            {
                if (XmlOn == null)
                {
                    XmlOn = new StringBuilder();
                }

                XmlOn.Append("<Attribute>");
                XmlOn.AppendFormat("<ID>{0}</ID>", this.GetData.Action.ProductAttribute.Id);
                XmlOn.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(this.GetData.Action.ProductAttribute.Name));
                XmlOn.AppendFormat("<DisplayName>{0}</DisplayName>", SecurityElement.Escape(this.GetData.Action.ProductAttribute.Name));
                XmlOn.AppendFormat("<TypeID>{0}</TypeID>", this.GetData.Action.ProductAttribute.AttributeTypeID);
                XmlOn.AppendFormat("<IsMultiLine>{0}</IsMultiLine>", this.GetData.Action.ProductAttribute.IsMultiLine);
                XmlOn.AppendFormat("<DataType>{0}</DataType>", this.GetData.Action.ProductAttribute.DataType);
                // StringValue is encoded with Utility.WebHtmlEncode, while the names above use
                // SecurityElement.Escape.
                XmlOn.AppendFormat("<StringValue>{0}</StringValue>", Utility.WebHtmlEncode(this.GetData.Action.ProductAttribute.StringValue));
                XmlOn.AppendFormat("<NumericValue>{0}</NumericValue>", this.GetData.Action.ProductAttribute.NumericValues);
                XmlOn.Append("</Attribute>");
            }

            return this;
        }

        private BulkActionDatasetFactory SerializeModules()
        {
            // At least one scope is required; otherwise XmlOn is left as it was, possibly null.
            if (this.GetData.Action.Scopes != null && this.GetData.Action.Scopes.Length > 0)
            {
                if (XmlOn == null)
                {
                    XmlOn = new StringBuilder();
                }

                if (this.GetData != null && this.GetData.Action != null && this.GetData.Action.Scopes != null
                     && this.GetData.Action.Scopes != null && this.GetData.Action.Scopes.Length > 0)
                {
                    // Scopes are written with no wrapping element. For example, IDs 4 and 9 give
                    // <Scope><ID>4</ID></Scope><Scope><ID>9</ID></Scope>.
                    for (int i = 0; i < this.GetData.Action.Scopes.Length; i++)
                    {
                        XmlOn.Append("<Scope>");
                        XmlOn.AppendFormat("<ID>{0}</ID>", this.GetData.Action.Scopes[i].ID);
                        XmlOn.Append("</Scope>");
                    }
                }
            }

            return this;
        }

        private BulkActionDatasetFactory SerializeCategoryForHierarchy()
        {
            // All output depends on Action.Hierarchies being non-empty: with none, nothing is
            // written, even when Action.Categories or matching facets exist.
            if (this.GetData.Action.Hierarchies != null && this.GetData.Action.Hierarchies.Length > 0)
            {
                if (XmlOn == null)
                {
                    XmlOn = new StringBuilder();
                }

                XmlOn.Append("<Hierarchies>");
                if (this.GetData.Facets != null)
                {
                    // Source hierarchies come from the first facet whose Using is Categories or
                    // Hierarchy, and later matching facets are ignored. With no such facet, no
                    // <SourceHierarchy> elements are written.
                    Facet objPostFacet = this.GetData.Facets.Where(x => x.Using == Using.Categories || x.Using == Using.Hierarchy).FirstOrDefault();
                    if (objPostFacet != null && objPostFacet.Hierarchies != null && objPostFacet.Hierarchies.Length > 0)
                    {
                        for (int i = 0; i < objPostFacet.Hierarchies.Length; i++)
                        {
                            XmlOn.Append("<SourceHierarchy>");
                            XmlOn.AppendFormat("<ID>{0}</ID>", objPostFacet.Hierarchies[i].ID);
                            XmlOn.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(objPostFacet.Hierarchies[i].Name));
                            XmlOn.Append("</SourceHierarchy>");
                        }
                    }
                }

                // Destinations follow the sources inside the same <Hierarchies> element, so the
                // output order is sources, then destinations, then categories.
                for (int i = 0; i < this.GetData.Action.Hierarchies.Length; i++)
                {
                    XmlOn.Append("<DestinationHierarchy>");
                    XmlOn.AppendFormat("<ID>{0}</ID>", this.GetData.Action.Hierarchies[i].ID);
                    XmlOn.AppendFormat("<Name>{0}</Name>", SecurityElement.Escape(this.GetData.Action.Hierarchies[i].Name));
                    XmlOn.Append("</DestinationHierarchy>");
                }

                if (this.GetData.Action.Categories != null && this.GetData.Action.Categories.Length > 0)
                {
                    for (int i = 0; i < this.GetData.Action.Categories.Length; i++)
                    {
                        XmlOn.Append("<SourceCategory>");
                        // Only each category's CategoryLevel is written here; category IDs reach
                        // the output only through DataTableFinal, in the Categories_Guid case.
                        XmlOn.AppendFormat("<Level>{0}</Level>", this.GetData.Action.Categories[i].CategoryLevel);
                        XmlOn.Append("</SourceCategory>");
                    }
                }

                XmlOn.Append("</Hierarchies>");
            }

            return this;
        }
    }
}
