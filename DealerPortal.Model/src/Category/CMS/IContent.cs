/*
 * Contract for one CMS content item: shared identity, ordering, text and link fields, then
 * product, slider and static-content fields grouped by region, so one shape carries several kinds
 * of content.
 */
using System;

namespace DealerPortal.Model.Category.CMS
{
    public interface IContent
    {
        int Id { get; set; }
        int CmsId { get; set; }
        int SortOrder { get; set; }
         string Title { get; set; }
        string Description { get; set; }
        string Value { get; set; }
        string Url { get; set; }

        #region "Product CMS"
        /// <summary>
        /// Every implementer must expose these product members, even when the content item is not a
        /// product.
        /// </summary>
        int ProductId { get; set; }
        int CategoryId { get; set; }
        bool HazMatFlag { get; set; }
        bool ProductRule { get; set; }
        bool ProductRuleSP { get; set; }
        bool ProductRuleNP { get; set; }
        bool ProductRuleCP { get; set; }
        string ProductRuleNPtext { get; set; }
        string ProductRuleCPtext { get; set; }
        bool IsCatalogPriceRuleApplicable { get; set; }
        bool InStorePickup { get; set; }
        decimal Price { get; set; }
        decimal DiscountPrice { get; set; }
        string Images { get; set; }
        string ItemNo { get; set; }
        int ProductTypeId { get; set; }
        int Quantity { get; set; }
        /// <summary>
        /// These stock members begin with a lower-case letter, unlike the rest; renaming any of
        /// them changes the contract every implementer follows.
        /// </summary>
        string outofStockMessage { get; set; }
        bool backOrders { get; set; }
        int maxQty { get; set; }
        int minQty { get; set; }

        int stockId { get; set; }
        bool showOutofStock { get; set; }
        decimal starValue { get; set; }
         decimal starCount { get; set; }

        #endregion

        #region "slider"
        int sliderId { get; set; }
        #endregion

        #region "static content"
        /// <summary>
        /// Nullable, so an unset value stays distinct from false.
        /// </summary>
        Nullable<bool> IsHtml { get; set; }
        #endregion
    }
}
