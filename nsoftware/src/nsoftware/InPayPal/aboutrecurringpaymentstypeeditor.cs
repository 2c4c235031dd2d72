/*
 * Design-time property editor. Editing a property that uses it opens the base class's about
 * dialog, passing the number 31 along with the context, provider and current value.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;

namespace nsoftware.InPayPal
{
  [ComVisible(false)]
  public class AboutRecurringpaymentsTypeEditor : App.Certificates.TypeEditorBase
  {
    public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
    {
      return base.ShowAboutDialog(31, context, provider, value);
    }
  }
}
