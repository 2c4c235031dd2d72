/*
 * Result outcomes from Success (0) up to Exception (3), in order.
 */
namespace DealerPortal.Model.Avalara
{
  public enum SeverityLevel
  {
    Success,
    Warning,
    Error,
    Exception
  }
}
