namespace RenreBex.BO.Output
{
    /// <summary>
    /// Horizontal alignment options
    /// </summary>
    public enum Alignment
    {
        /// <summary>
        /// General
        /// </summary>
        General = 0,
        /// <summary>
        /// Left justify
        /// </summary>
        Left = 1,
        /// <summary>
        /// Centered
        /// </summary>
        Centered = 2,
        /// <summary>
        /// Right justify
        /// </summary>
        Right = 3,
        /// <summary>
        /// Filled
        /// </summary>
        Filled = 4,
        /// <summary>
        /// Centered, under the name the Excel export uses
        /// </summary>
        Center = Centered
    }
}
