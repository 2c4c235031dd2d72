/*
 * A plain IInformation implementation for one content block, with ids for its content and data
 * types.
 */
namespace DealerPortal.Model.Datastructure.CMS
{
    using DealerPortal.Model.Contracts.CMS;
    using System.Collections.Generic;

    /// <summary>
    /// One content block of a page, with its child content items.
    /// </summary>
    public class Information : IInformation
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public int ContentTypeId { get; set; }

        public int DataTypeId { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Url { get; set; }

        public string Value { get; set; }

        public int SortOrder { get; set; }

        public bool IsSlider { get; set; }

        /// <summary>
        /// This list is null until it is assigned, because the class has no constructor that
        /// creates it, so check for null before iterating.
        /// </summary>
        public List<Content> ContentItems { get; set; }
    }
}
