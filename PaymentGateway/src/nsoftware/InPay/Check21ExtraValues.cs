/*
 * Supplies licenses for Check21 through the .NET LicenseManager. At runtime, a key saved in the
 * license context becomes a ComponentLicense and is copied into the component's RuntimeLicense.
 * Otherwise a design-time key is looked up and saved into the context.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using PaymentGateway;
namespace nsoftware.InPay {
	internal sealed class Check21ExtraValues : LicenseProvider {
        public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions) {
            int licFlags = 0;
            PaymentGateway.ComponentLicense licenser = null;
            if (null == context) return null;
            if (context.UsageMode == LicenseUsageMode.Runtime) {
                // try one of the options to get runtime key
                string tgk = null;
                try {
                    tgk = context.GetSavedLicenseKey(type, null);
                } catch (System.Security.SecurityException) {}
                if (tgk != null) {
                    // The key is passed as default-encoding bytes ending in a NUL byte. The
                    // instance must be a Check21, or the cast below throws.
                    licenser = new PaymentGateway.ComponentLicense(System.Text.Encoding.Default.GetBytes(tgk + '\0'));
                    Check21 cobj = (Check21) instance;
                    cobj.RuntimeLicense = tgk; // force save it for us next time
                }
                if (licenser != null) {
                    return licenser; // found one valid
                }
            }
            
            // try to verify design time license
            if (licenser == null) {
                // proceed with key fetch etc
                string gen = null;
                try {
                    gen = PaymentGateway.LicenseHelper.GetDesignTimeKey(33, type, ref licFlags);
                } catch (Exception) {}
                if (gen != null) {
                    // Saving the key here lets a later runtime context return it from
                    // GetSavedLicenseKey.
                    context.SetSavedLicenseKey(type, gen);
                }
            }
            return new PaymentGateway.ComponentLicense(null);
        }
	}
}
