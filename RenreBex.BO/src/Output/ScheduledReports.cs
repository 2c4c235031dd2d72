using System.Runtime.Serialization;

namespace RenreBex.BO.Output
{
    /// <summary>
    /// One entry of the scheduled report list. No caller reads a member yet; the list is built by
    /// the report module's GetScheduledReports.
    /// </summary>
    [DataContract]
    public class ScheduledReports
    {
    }
}
