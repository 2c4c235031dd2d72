/*
 * License provider for Recurringpayments. A null context yields null. At runtime it first looks
 * for a key saved in the context; a found key is wrapped, with a trailing null byte, into license
 * data, stored on the instance's RuntimeLicense, and returned. Otherwise it asks the registry for
 * a runtime key under the number 31, saves any key it gets into the context, and returns empty
 * license data.
 */
using System;
using System.ComponentModel;
using System.Text;
using nsoftware.InPayPal;

namespace nsoftware.InPayPal
{
  internal sealed class RecurringpaymentsExtraValues : LicenseProvider
  {
    public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
    {
      int retVal = 0;
      App.Certificates.LicenseData license = null;
      if (null == context) {
        return null;
      }
      if (context.UsageMode == LicenseUsageMode.Runtime) {
        string key = null;
        try {
          key = context.GetSavedLicenseKey(type, null);
        }
        catch (System.Security.SecurityException) {
          //NOP;
        }
        if (null != key) {
          license = new App.Certificates.LicenseData(System.Text.Encoding.Default.GetBytes(key+"\0"));
          // The cast throws if instance is not a Recurringpayments.
          Recurringpayments p = (Recurringpayments)instance;
          p.RuntimeLicense = key;
        }
        if (null != license) {
          return license;
        }
      }
      if (license == null) {
        string key = null;
        try {
          key = App.Certificates.LicenseRegistry.GetRuntimeKey(31, type, ref retVal);
        }
        catch (Exception) {}
        if (null != key) {
          context.SetSavedLicenseKey(type, key);
        }      
      }
      return new App.Certificates.LicenseData(null);
    }
  }
}
