namespace RenreBex.BLL
{
    using RenreBex.BO;

    /// <summary>
    /// The discount.
    /// </summary>
    [System.Obsolete]
    public class Discount
    {
    }
}
