/*
 * Stores one named form's data as a single string, keyed to a website.
 */
namespace DealerPortal.Core.SQL.DataAccess
{
    public partial class FormData
    {
        public int WebSiteId { get; set; }
        public int Id { get; set; }
        public string FormName { get; set; }
        public string Data { get; set; }
    
        public virtual Website Website { get; set; }
    }
}
