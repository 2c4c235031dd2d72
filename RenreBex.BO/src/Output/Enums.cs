namespace RenreBex.BO.Output
{
    /// <summary>
    /// Enumerations of the report module.
    /// </summary>
    public class Enums
    {
        /// <summary>
        /// The module whose categories a report reads.
        /// </summary>
        public enum Mode
        {
            Product = 1
        }
    }
}
