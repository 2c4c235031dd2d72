/*
 * Chooses how tax is handled. The Display names supply readable labels, while casts and stored
 * integers use the numbers.
 */
using System.ComponentModel.DataAnnotations;

namespace RenreBex.BO
{
    public enum TaxType
    {

        [Display(Name = "Tax Cloud")]
        TaxCloud = 0,
        [Display(Name = "Avalara Tax")]
        AvalaraTax = 1,
        [Display(Name = "No Tax")]
        NoTax = 2,
        [Display(Name = "Fixed Tax")]
        FixedTax = 3,
        [Display(Name = "Taxjar")]
        Taxjar = 4
    }
}
