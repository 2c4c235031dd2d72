/*
 * Property-grid editor that hands every edit straight to the base class's shared edit routine,
 * passing the fixed selector 17 with the design-time context, provider and current value.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace nsoftware.InPayPal {
	/// <exclude/>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutIpnTypeEditor : App.Certificates.TypeEditorBase {

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			return edit(17, context, provider, value);
		}
	}

}
