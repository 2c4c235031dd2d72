/*
 * License provider for Invoice, called by LicenseManager. At runtime it reads a key saved in the
 * context and, if there is one, wraps it NUL-terminated as LicenseData and copies it into the
 * instance's RuntimeLicense. Otherwise it asks LicenseRegistry for a key, saves any result back
 * into the context and returns an empty LicenseData, so a License comes back unless the context is
 * null.
 */
namespace nsoftware.InPayPal {
	using System;
	using System.ComponentModel;
	using System.Security.Permissions;
	using System.Text;
	
	internal sealed class InvoiceExtraValues : LicenseProvider
	{
		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			int ret_code = 0;
			License fromCtx = null;
			string licenseKey;
			Invoice invoice;
			
			if (null == context)
				return null;

				
			if (context.UsageMode == LicenseUsageMode.Runtime)
			{
				licenseKey = null;
				try
				{
					licenseKey = context.GetSavedLicenseKey(type, null);
				}
				catch (System.Security.SecurityException)
				{
				}
				
				if (licenseKey != null)			
				{
					fromCtx = new App.Certificates.LicenseData(Encoding.Default.GetBytes(licenseKey + "\0"));
					 
					// Throws InvalidCastException if the licensed instance is not an Invoice.
					invoice = (Invoice)instance;
					invoice.RuntimeLicense = licenseKey;
				}
				
				if (fromCtx != null)
				{
					return fromCtx;
				}
			}
			
			if (fromCtx == null)
			{
				licenseKey = null;
				try
				{
						
					licenseKey = App.Certificates.LicenseRegistry.J(40, type, ref ret_code);
				}
				catch (System.Exception)
				{
				}
				
				if (licenseKey != null)			
				{
					context.SetSavedLicenseKey(type, licenseKey);
				}
			}
		
			return new App.Certificates.LicenseData(null);
		}

	}
}
