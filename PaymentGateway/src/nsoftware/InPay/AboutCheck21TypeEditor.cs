/*
 * Supplies the designer's editor for the About property by passing 33 to the shared EditAbout
 * helper.
 */
using System;
namespace nsoftware.InPay {
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutCheck21TypeEditor : PaymentGateway.TypeEditorBase {
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, object value) {
			return EditAbout(33, context, provider, value);
		}
	}
}
