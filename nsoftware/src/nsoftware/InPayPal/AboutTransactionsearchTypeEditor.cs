/*
 * A design-time type editor that hands all value editing to the base class helper l, passing 16
 * with the context, provider and value.
 */
using System;
using System.ComponentModel;
using App.Certificates;
namespace nsoftware.InPayPal {
[System.Runtime.InteropServices.ComVisible(false)] 
public class AboutTransactionsearchTypeEditor : TypeEditorBase {
#region Property Value Selection
public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
return l(16, context, provider, value);
}
#endregion
}
}
