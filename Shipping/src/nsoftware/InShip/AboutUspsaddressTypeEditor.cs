/*
 * Overrides EditValue so that editing is handed entirely to a static helper on the base type, with
 * the fixed number 40.
 */
namespace nsoftware.InShip {

  using System;

	[System.Runtime.InteropServices.ComVisible(false)]
  public class AboutUspsaddressTypeEditor : Shipping.Tracking.H {
    public override object EditValue(
        System.ComponentModel.ITypeDescriptorContext context, 
        System.IServiceProvider provider, object value) {
      // The helper's result is returned unchanged as the edited value.
      return Shipping.Tracking.H.u(40, context, provider, value);
    }
  }
}
