/*
 * License provider for Transactiondetails: at runtime it turns a saved key into LicenseData and
 * copies that key into the instance's RuntimeLicense; otherwise it asks LicenseRegistry with 15,
 * saves any key it finds in the context, and returns LicenseData built from null.
 */
using System;
using System.ComponentModel;
using System.Text;
namespace nsoftware.InPayPal {
internal sealed class TransactiondetailsExtraValues : LicenseProvider {
#region LicenseProvider methods
public override License GetLicense(LicenseContext context, Type type,
    Object instance, bool allowExceptions) {
int __ibtest=0;
App.Certificates.LicenseData lic = null;
string rtk;
Transactiondetails c;
// A null context yields no license, which makes LicenseManager.Validate fail.
if (null == context) return null;
if (context.UsageMode==LicenseUsageMode.Runtime) {
rtk = null;
try {
rtk = context.GetSavedLicenseKey(type, null);
} catch (System.Security.SecurityException e) {}
if (rtk != null) {
lic = new App.Certificates.LicenseData(System.Text.Encoding.Default.GetBytes(rtk+'\0'));
c = (Transactiondetails)instance;
c.RuntimeLicense = rtk;
}
if (lic != null) return lic;
}
if (lic == null ) {
rtk = null;
try {
rtk = App.Certificates.LicenseRegistry.J(15, type, ref __ibtest);
} catch (System.Exception e) { }
if ( rtk != null ) { context.SetSavedLicenseKey(type, rtk); }
}
return new App.Certificates.LicenseData(null);
}
#endregion

}
}
