/*
 * Declares a content information item with title, description, link, value and sort position, plus
 * a flag marking slider items and a nested list of content entries.
 */
using System.Collections.Generic;

namespace DealerPortal.Model.Contracts.CMS
{
    public interface IInformation
    {
        int Id { get; set; }

        string Name { get; set; }

        int ContentTypeId { get; set; }

        int DataTypeId { get; set; }       

        string Title { get; set; }

        string Description { get; set; }

        string Url { get; set; }

        string Value { get; set; }

        int SortOrder { get; set; }

        bool IsSlider { get; set; }

        List<DealerPortal.Model.Datastructure.CMS.Content> ContentItems { get; set; }
    }
}
