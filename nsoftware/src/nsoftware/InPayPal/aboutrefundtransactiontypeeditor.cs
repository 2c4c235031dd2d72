/*
 * Design-time editor attached to Refundtransaction.About. Editing that property opens the base
 * class's about dialog with the number 14 and returns what the dialog returns.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;

namespace nsoftware.InPayPal
{
  [ComVisible(false)]
  public class AboutRefundtransactionTypeEditor : App.Certificates.TypeEditorBase
  {
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      return base.ShowAboutDialog(14, context, provider, value);
    }
  }
}
