/*
 * Holds product rule values and isHazMatFlag as plain ints, so none can be null.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    public partial class GetProductRules_Result
    {
        public int ProductRule { get; set; }
        public int ProductRuleSP { get; set; }
        public int ProductRuleNP { get; set; }
        public int ProductRuleCP { get; set; }
        public int isHazMatFlag { get; set; }
    }
}
