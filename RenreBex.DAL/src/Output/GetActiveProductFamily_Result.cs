/*
 * Carries the id, name and description of one product family row.
 */
namespace RenreBex.DAL.Output
{
    public class GetActiveProductFamily_Result
    {
        public int ID { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
