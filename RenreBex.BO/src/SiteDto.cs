/*
 * Identifies a site by its id and name.
 */
namespace RenreBex.BO
{
    public class SiteDto
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
