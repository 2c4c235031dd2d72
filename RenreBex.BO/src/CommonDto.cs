/*
 * Base class that gives DTOs such as APIDto and ProviderDto a total record count.
 */
namespace RenreBex.BO
{
    public class CommonDto
    {
        public int TotalRecordCount { get; set; }
    }
}
