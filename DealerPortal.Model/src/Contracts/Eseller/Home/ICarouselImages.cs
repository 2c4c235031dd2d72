/*
 * Contract for one carousel image entry tied to a CMSID, with sort order, text fields, URL, image
 * string, and active and deleted flags.
 */
namespace DealerPortal.Model.Contracts.Eseller.Home
{
    public interface ICarouselImages
    {
        int ID { get; set; }

        string Name { get; set; }

        int CMSID { get; set; }

        int SortOrder { get; set; }

        string Title { get; set; }

        string Description { get; set; }

        string Value { get; set; }

        string URL { get; set; }

        string Images { get; set; }

        bool IsActive { get; set; }

        bool IsDeleted { get; set; }
    }
}
