using System;
using System.ComponentModel;
using System.Runtime.InteropServices;



namespace nsoftware.InPay {

	/// <summary>
	/// Design-time editor that lets users click 'About...' to visit the product web page.
	/// </summary>
	[ComVisibleAttribute(false)]
	public class AboutAchconverterTypeEditor : PaymentGateway.TypeEditorBase  {
	internal static char[] charBuffer;
	  
		public override object EditValue(ITypeDescriptorContext context, 
			System.IServiceProvider provider, object value) {
				// The product code is passed to the base editor, which opens the About
				// information.
				return ShowAbout(73, context, provider, value);
			}
	}
}
