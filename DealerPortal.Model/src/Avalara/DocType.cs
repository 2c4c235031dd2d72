/*
 * Sales, purchase and return document kinds, each as order or invoice.
 */
namespace DealerPortal.Model.Avalara
{
  public enum DocType
  {
    SalesOrder,
    SalesInvoice,
    PurchaseOrder,
    PurchaseInvoice,
    ReturnOrder,
    ReturnInvoice
  }
}
