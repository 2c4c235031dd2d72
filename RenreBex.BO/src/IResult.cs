/*
 * Carries an operation's outcome: status, message, string items and untyped object payloads.
 */
namespace RenreBex.BO
{
    public interface IResult
    {
        object BO { get; set; }
        string[] Item { get; set; }
        string Message { get; set; }
        ResultStatus Status { get; set; }
        object Websiteid { get; set; }
    }
}
