/*
 * Property-grid editor for Masspay's About property; it forwards each edit to the base class's
 * shared routine with selector 13, the same number Masspay passes to its license registry calls.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace nsoftware.InPayPal {
	/// <exclude/>
	[System.Runtime.InteropServices.ComVisible(false)]
	public class AboutMasspayTypeEditor : App.Certificates.TypeEditorBase {

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value) 
		{
			return edit(13, context, provider, value);
		}
	}

}
