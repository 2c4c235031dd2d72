namespace DealerPortal.Model.Contracts
{
    /// <summary>
    /// Facet key and value pair; the value is held as text.
    /// </summary>
    public class SearchFacetsKey
    {
        /// <summary>
        /// key
        /// </summary>
        public string Key { get; set; }

        /// <summary>
        /// value
        /// </summary>
        public string value { get; set; }
    }
}
