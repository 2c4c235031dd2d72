/*
 * Carries make, type, model, category and subcategory selections as raw strings. No hierarchy
 * between them is enforced here.
 */
using DealerPortal.Model.Contracts.Common;

namespace DealerPortal.Model.Datastructure.Common
{
    public class MakeModel : IMakeModel
    {       
        public string MakeValue { get; set; }
        public string TypeValue { get; set; }
        public string ModelValue { get; set; }
        public string CategoryValue { get; set; }
        public string SubCategoryValue { get; set; }
    }
}
