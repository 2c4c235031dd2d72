/*
 * Contract carrying five string values: make, type, model, category and subcategory.
 */
namespace DealerPortal.Model.Contracts.Common
{
    public interface IMakeModel
    {
        string MakeValue { get; set; }
        string TypeValue { get; set; }
        string ModelValue { get; set; }
        string CategoryValue { get; set; }
        string SubCategoryValue { get; set; }
    }
}
