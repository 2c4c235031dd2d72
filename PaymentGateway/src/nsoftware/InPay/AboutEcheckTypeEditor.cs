/*
 * Opens a dialog when the About property is edited in a designer, passing the editing context and
 * the current value to the base type editor.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
namespace nsoftware.InPay {
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutEcheckTypeEditor : PaymentGateway.TypeEditorBase {
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) {
			return ShowAboutDialog(30, context, provider, value);
		}
	}
}
