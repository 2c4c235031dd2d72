/*
 * Carries one saved report between the service and its callers as a WCF data contract, and has no
 * behaviour of its own. Scalar settings sit beside nested contracts for the schedule, the mail
 * setting, the filters, the custom attributes and the sorting. A sender can therefore pass
 * everything about a report in one object. Each member is serialised under its property name, so
 * renaming a property changes the wire format.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// A saved report of the report module as the service sends and receives it: the stored
    /// settings, with the active schedule, mail, filters, custom attributes and sorting attached.
    /// </summary>
    [DataContract]
    public class ReportSetting
    {
        /// <summary>
        /// The report's key. The nested ScheduledReport and each CustomAttribute carry their own
        /// ReportId, and nothing in this class keeps those values equal to ID.
        /// </summary>
        [DataMember]
        public long ID { get; set; }

        [DataMember]
        public string ReportType { get; set; }

        [DataMember]
        public int? TypeId { get; set; }

        /// <summary>
        /// CustomerId, CompanyId and LocationId travel as text, unlike the group, supplier, catalog
        /// and hierarchy ids below, which are nullable ints.
        /// </summary>
        [DataMember]
        public string CustomerId { get; set; }

        [DataMember]
        public string CustomerName { get; set; }

        [DataMember]
        public string CompanyId { get; set; }

        [DataMember]
        public string CompanyName { get; set; }

        [DataMember]
        public string LocationId { get; set; }

        [DataMember]
        public string LocationName { get; set; }

        [DataMember]
        public string ShippAddr1 { get; set; }

        [DataMember]
        public string ShippAddr2 { get; set; }

        [DataMember]
        public string ItemRangeFrom { get; set; }

        [DataMember]
        public string ItemRangeTo { get; set; }

        [DataMember]
        public int? ProductGrpId { get; set; }

        [DataMember]
        public string ProductGrpName { get; set; }

        [DataMember]
        public int? DiscountGrpId { get; set; }

        [DataMember]
        public string DiscountGrpName { get; set; }

        [DataMember]
        public int? SupplierId { get; set; }

        [DataMember]
        public string SupplierName { get; set; }

        [DataMember]
        public string PurchaseDiscountGrp { get; set; }

        /// <summary>
        /// Nullable flags and ids arrive as null when the sender omits them, so a reader must tell
        /// "not set" apart from false or 0.
        /// </summary>
        [DataMember]
        public bool? IsShowInstock { get; set; }

        [DataMember]
        public int? CatalogId { get; set; }

        [DataMember]
        public int? HierarchyId { get; set; }

        [DataMember]
        public string Categories { get; set; }

        [DataMember]
        public bool? IsUseProductLayoutSetup { get; set; }

        [DataMember]
        public string Attributes { get; set; }

        [DataMember]
        public bool? HasCoverPage { get; set; }

        [DataMember]
        public bool? HasTOC { get; set; }

        [DataMember]
        public bool? HasIndex { get; set; }

        [DataMember]
        public int? FlowType { get; set; }

        [DataMember]
        public string Template { get; set; }

        /// <summary>
        /// GenerateOption is a plain int, unlike most settings here, so an omitted value arrives as
        /// 0 rather than null.
        /// </summary>
        [DataMember]
        public int GenerateOption { get; set; }

        [DataMember]
        public string OutputFileName { get; set; }

        [DataMember]
        public string ReportName { get; set; }

        [DataMember]
        public string HeaderLeft { get; set; }

        [DataMember]
        public string HeaderRight { get; set; }

        [DataMember]
        public string AttributeOrder { get; set; }

        [DataMember]
        public string ImagePath { get; set; }

        [DataMember]
        public string CPHeaderText { get; set; }

        [DataMember]
        public string CPHeaderImage { get; set; }

        [DataMember]
        public string CPFooterImage { get; set; }

        [DataMember]
        public int? ProductLayout { get; set; }

        [DataMember]
        public bool? IsShowCustomer { get; set; }

        [DataMember]
        public bool? WithoutCatalogItemNo { get; set; }

        [DataMember]
        public string ProdImagePath { get; set; }

        [DataMember]
        public string AttributesMerge { get; set; }

        /// <summary>
        /// Holds text rather than the ProductGrouping tree class of the same name.
        /// </summary>
        [DataMember]
        public string ProductGrouping { get; set; }

        [DataMember]
        public int? OutputType { get; set; }

        [DataMember]
        public int? ProductClass { get; set; }

        [DataMember]
        public bool? IsShowStockable { get; set; }

        [DataMember]
        public bool? IsEnableCartLink { get; set; }

        [DataMember]
        public string CartLink { get; set; }

        [DataMember]
        public bool? IsExcludeDuplicate { get; set; }

        /// <summary>
        /// Arrives as null when the sender omits it. The data contract serialiser runs no
        /// constructor, and no member here has a default.
        /// </summary>
        [DataMember]
        public ScheduledReport Scheduler { get; set; }

        [DataMember]
        public EmailSetting EmailSetting { get; set; }

        /// <summary>
        /// Each of these lists may arrive as null, empty or filled, so check for null before
        /// iterating.
        /// </summary>
        [DataMember]
        public List<AdvanceFilter> AdvanceFilter { get; set; }

        [DataMember]
        public List<CustomAttribute> CustomAttribute { get; set; }

        [DataMember]
        public List<AdvanceSorting> AdvanceSorting { get; set; }
    }
}
