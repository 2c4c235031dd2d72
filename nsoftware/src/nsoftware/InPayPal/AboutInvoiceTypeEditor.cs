/*
 * Gives a designer a UI type editor for one property; EditValue adds no logic and hands the
 * context, provider, value and the constant 40 to the inherited l.
 */
namespace nsoftware.InPayPal
{
	using System;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms.Design;
	using System.Web.UI.Design;
	using System.Windows.Forms;
	using System.Runtime.InteropServices;

	// An editor for the(About) property of the(Invoice) class
	[ComVisible(false)]
	public class AboutInvoiceTypeEditor : App.Certificates.TypeEditorBase
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			return l(40, context, provider, value);
		}
	}
}
