/*
 * Supplies a design-time type editor whose EditValue passes the context, provider and value to the
 * base class's EditAbout with the fixed first argument 10 and returns its result.
 */
using System;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using Shipping.Tracking;
using nsoftware.InShip;

namespace nsoftware.InShip {
    [System.Runtime.InteropServices.ComVisible(false)]
     public class AboutEzaddressTypeEditor: Shipping.Tracking.AboutEditorBase {

     public override System.Object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider, Object  value) {
         return this.EditAbout(10, context,provider,value);
     }

    }

}
