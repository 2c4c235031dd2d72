/*
 * Holds a flat record of string properties with public setters, no constructor logic and no
 * serialization attributes; every field, the product text and _version_ included, is a string, so
 * any conversion to other types happens wherever the values are used.
 */
namespace RenreBex.BO
{
    /// <summary>
    /// Doc
    /// </summary>
    public class Doc
    {
        public string id { get; set; }
        public string productimage { get; set; }
        public string productbrand { get; set; }
        public string productid { get; set; }
        public string description { get; set; }
        public string features { get; set; }
        public string applications { get; set; }
        public string producttitle { get; set; }
        public string longdescription { get; set; }
        public string productapplication { get; set; }
        public string productdetails { get; set; }
        public string productname { get; set; }
        public string url { get; set; }
        public string _version_ { get; set; }
    }
}
