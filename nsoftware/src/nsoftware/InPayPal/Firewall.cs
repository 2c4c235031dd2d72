/*
 * Presents firewall connection settings (type, host, port, credentials and auto-detection) as
 * designer-friendly properties over one FirewallHandle. Each getter and setter passes straight
 * through to the handle and turns an ApiException into InPayPalException, so these accessors
 * surface only the package's own exception type. The public constructor starts from a new handle.
 * The internal constructor and Unwrap let list code share an existing handle, so edits made
 * through any Firewall over that handle change the same object.
 */
using System;
using App.Certificates;

namespace nsoftware.InPayPal{
	/// <summary>
	/// ExpandableObjectConverter lets a property grid show these properties as a nested, expandable
	/// node, and the DefaultValue attributes below tell a designer which values count as unchanged
	/// for reset and serialization.
	/// </summary>
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class Firewall : System.ICloneable, IDisposable, IDescriptiveProps {
		/// <summary>
		/// Not copied on the way in or out, so a FirewallList element and every wrapper read from
		/// it point at this same handle.
		/// </summary>
		private FirewallHandle obj = null;

		public Firewall() {
			obj = new FirewallHandle();
		}
		internal Firewall(FirewallHandle obj) {
			this.obj = obj;
		}

		internal FirewallHandle Unwrap() {
			return obj;
		}

		/// <summary>Whether or not system firewall settings should be automatically detected and used.</summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool AutoDetect {
			set {
				try {
					obj.b(value);
				}
				catch(ApiException e) {
					throw new InPayPalException(e);
				}
			}
			get {
				try {
					return obj.P();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		/// <summary>The type of firewall to connect through.</summary>
		[System.ComponentModel.DefaultValue(FirewallTypes.fwNone)]
		public FirewallTypes FirewallType {
			// The enum is passed as its int value and read back with a plain cast, which does no
			// range check, so an int with no matching FirewallTypes member comes back as that raw
			// number instead of failing.
			set {
				try {
					obj.J((int) value);
				}
				catch(ApiException e) {
					throw new InPayPalException(e);
				}
			}
			get {
				try {
					return (FirewallTypes) obj.U();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		/// <summary>Name or IP address of the firewall.</summary>
		[System.ComponentModel.DefaultValue("")]
		public string Host {
			set {
				try {
					obj.U(value);
				}
				catch(ApiException e) {
					throw new InPayPalException(e);
				}
			}
			get {
				try {
					return obj.F();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		/// <summary>The password to authenticate with the firewall.</summary>
		[System.ComponentModel.DefaultValue("")]
		public string Password {
			set {
				try {
					obj.M(value);
				}
				catch(ApiException e) {
					throw new InPayPalException(e);
				}
			}
			get {
				try {
					return obj.T();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		/// <summary>The TCP port of the firewall.</summary>
		[System.ComponentModel.DefaultValue(0)]
		public int Port {
			// No range check happens here, so any int, including zero or a negative number,
			// reaches the handle, and whatever it rejects arrives as InPayPalException.
			set {
				try {
					obj.I(value);
				}
				catch(ApiException e) {
					throw new InPayPalException(e);
				}
			}
			get {
				try {
					return obj.r();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		/// <summary>The username to authenticate with the firewall.</summary>
		[System.ComponentModel.DefaultValue("")]
		public string User {
			set {
				try {
					obj.Q(value);
				}
				catch(ApiException e) {
					throw new InPayPalException(e);
				}
			}
			get {
				try {
					return obj.A();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		#region ICloneable Members

		/// <summary>
		/// The handle is disposed only if it implements IDisposable, and the field is cleared
		/// either way, so a second Dispose call finds null and does nothing more.
		/// </summary>
		public void Dispose() {
			if(obj != null && obj is IDisposable)
				((IDisposable)obj).Dispose();
			this.obj = null;
		}

		/// <summary>
		/// Unlike the internal constructor, this wraps the handle's own Clone result instead of
		/// sharing the handle, so the copy and this wrapper hold separate handle objects.
		/// </summary>
		public object Clone() {
			return new Firewall((FirewallHandle)this.obj.Clone());
		}

		#endregion

		#region IDescriptiveProps Members
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			if(obj is IDescriptiveProps)
				return ((IDescriptiveProps)obj).GetDescriptiveProps();
			else return new string[0];
		}

		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public bool GetShouldSerialize() {
			if(obj is IDescriptiveProps)
				return ((IDescriptiveProps)obj).GetShouldSerialize();
			else return false;
		}
		#endregion
	}
}
