/*
 * A design-time type editor that hands all value editing to the base class helper l, passing 15
 * along with the context, provider and current value.
 */
using System;
using System.ComponentModel;
using App.Certificates;
namespace nsoftware.InPayPal {
[System.Runtime.InteropServices.ComVisible(false)] 
public class AboutTransactiondetailsTypeEditor : TypeEditorBase {
internal static byte[] LicenseBytes;
#region Property Value Selection
public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
return l(15, context, provider, value);
}
#endregion
}
}
