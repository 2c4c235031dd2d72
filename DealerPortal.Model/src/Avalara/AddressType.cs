/*
 * Six address kinds named by letters, numbered 0 to 5 in order.
 */
namespace DealerPortal.Model.Avalara
{
  public enum AddressType
  {
    F,
    G,
    H,
    P,
    R,
    S
  }
}
