/*
 * Carries one row that sets a website's CMS entry fields (mostly prefixed Cms) beside one content
 * item's fields (mostly prefixed Content): names, type and data type ids, titles, URLs, values,
 * sort orders, image, optional product, category and slider ids, and nullable slider and HTML
 * flags.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    using System;
    
    public partial class GetCmsByWebsiteId_Result
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public Nullable<int> ProductTypeId { get; set; }
        public int CmsContentTypeId { get; set; }
        public int DatatypeID { get; set; }
        public Nullable<int> CmsSortOrder { get; set; }
        public string CmsTitle { get; set; }
        public string CmsUrl { get; set; }
        public string CmsValue { get; set; }
        public Nullable<bool> IsSlider { get; set; }
        public string ContentTitle { get; set; }
        public string ContentDescription { get; set; }
        public Nullable<int> ProductId { get; set; }
        public Nullable<int> CategoryId { get; set; }
        public Nullable<int> Sliderid { get; set; }
        public Nullable<int> ContentSortOrder { get; set; }
        public string ContentValue { get; set; }
        public string Image { get; set; }
        public string ContentUrl { get; set; }
        public string CmsContentTitle { get; set; }
        public Nullable<bool> IsHtml { get; set; }
    }
}
