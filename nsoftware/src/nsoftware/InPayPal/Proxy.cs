/*
 * Presents proxy connection settings (server, port, credentials, authentication scheme, SSL mode
 * and auto-detection) as designer-friendly properties over one ProxyBypassRules object, which
 * holds every value. Each accessor passes through to that object and rethrows an ApiException as
 * InPayPalException. The three public constructors differ only in what they pass to the new
 * ProxyBypassRules: nothing, a server and port, or those plus a user and password. The internal
 * constructor and Unwrap let ProxyList share an existing object, while Clone copies it and Dispose
 * releases it.
 */
using System;
using App.Certificates;

namespace nsoftware.InPayPal{
	[System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
	public class Proxy : System.ICloneable, IDisposable, IDescriptiveProps {
		/// <summary>
		/// Shared, not copied, with the caller of the internal constructor and any caller of
		/// Unwrap, so writes through this wrapper are seen by a ProxyList element that holds the
		/// same object.
		/// </summary>
		private ProxyBypassRules obj = null;

		public Proxy() {
			obj = new ProxyBypassRules();
		}

		/// <summary>
		/// The server and port go to ProxyBypassRules unchanged; no null or range check is made at
		/// this level.
		/// </summary>
		public Proxy(string server, int port) {
			obj = new ProxyBypassRules(server, port);
		}

		/// <summary>
		/// Same as the two-argument form, with the credentials also handed over unchecked.
		/// </summary>
		public Proxy(string server, int port, string user, string password) {
			obj = new ProxyBypassRules(server, port, user, password);
		}
		internal Proxy(ProxyBypassRules obj) {
			this.obj = obj;
		}

		internal ProxyBypassRules Unwrap() {
			return obj;
		}

		/// <summary>The type of authentication used when connecting to the proxy.</summary>
		[System.ComponentModel.DefaultValue(ProxyAuthSchemes.authBasic)]
		public ProxyAuthSchemes AuthScheme {
			// The scheme crosses to the wrapped object as its int value; the getter casts back
			// without validation, so an unknown number is returned as a raw ProxyAuthSchemes
			// value.
			set {
				try {
					obj.k((int) value);
				}
				catch(ApiException e) {
					throw new InPayPalException(e);
				}
			}
			get {
				try {
					return (ProxyAuthSchemes) obj.U();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		/// <summary>Whether or not system proxy settings should be automatically detected and used, if available.</summary>
		[System.ComponentModel.DefaultValue(false)]
		public bool AutoDetect {
			set {
				try {
					obj.J(value);
				}
				catch(ApiException e) {
					throw new InPayPalException(e);
				}
			}
			get {
				try {
					return obj.S();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		/// <summary>The password to authenticate when connecting through an authenticating proxy.</summary>
		[System.ComponentModel.DefaultValue("")]
		public string Password {
			set {
				try {
					obj.S(value);
				}
				catch(ApiException e) {
					throw new InPayPalException(e);
				}
			}
			get {
				try {
					return obj.I();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		/// <summary>The TCP port for the Proxy Server.</summary>
		[System.ComponentModel.DefaultValue(80)]
		public int Port {
			// A designer treats 80 as the unchanged value when deciding whether to reset or
			// serialize this property.
			set {
				try {
					obj.h(value);
				}
				catch(ApiException e) {
					throw new InPayPalException(e);
				}
			}
			get {
				try {
					return obj.J();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		/// <summary>Name or IP address of a proxy Server (optional).</summary>
		[System.ComponentModel.DefaultValue("")]
		public string Server {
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
					return obj.Q();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		/// <summary>Whether or not to use SSL.</summary>
		[System.ComponentModel.DefaultValue(ProxySSLTypes.psAutomatic)]
		public ProxySSLTypes SSL {
			// As with AuthScheme, the enum travels as an int, and the cast back does not check
			// that the number names a ProxySSLTypes member.
			set {
				try {
					obj.y((int) value);
				}
				catch(ApiException e) {
					throw new InPayPalException(e);
				}
			}
			get {
				try {
					return (ProxySSLTypes) obj.b();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		/// <summary>The username to authenticate when connecting through an authenticating proxy.</summary>
		[System.ComponentModel.DefaultValue("")]
		public string User {
			set {
				try {
					obj.D(value);
				}
				catch(ApiException e) {
					throw new InPayPalException(e);
				}
			}
			get {
				try {
					return obj.y();
				}
				catch (ApiException e) {
					throw new InPayPalException(e);
				}
			}
		}

		#region ICloneable Members

		/// <summary>
		/// The wrapped object is disposed only if it implements IDisposable, and clearing the field
		/// makes a repeated call harmless.
		/// </summary>
		public void Dispose() {
			if(obj != null && obj is IDisposable)
				((IDisposable)obj).Dispose();
			this.obj = null;
		}

		/// <summary>
		/// Wraps the wrapped object's own Clone result, so the new Proxy does not share an object
		/// with this one, unlike the internal constructor.
		/// </summary>
		public object Clone() {
			return new Proxy((ProxyBypassRules)this.obj.Clone());
		}

		#endregion

		#region IDescriptiveProps Members
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public string[] GetDescriptiveProps() {
			// When the wrapped object lacks the interface, or the field was cleared by Dispose, an
			// empty array is returned instead of throwing.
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
