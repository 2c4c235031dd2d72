/*
 * Wraps a TrackingClient in a designer-friendly component that tracks shipments by identifier and
 * exposes the results as properties and events. The constructor gives the client default values
 * and then runs a license check. Each method in the Methods region repeats a check through
 * LicenseChecker until rtk_pass is set, forwards to the client, and rethrows a ServiceException as
 * InShipFedextrackException. The client is handed this component and syncObj at construction, and
 * the Fire* methods turn calls into event-argument objects and run the handlers either directly or
 * on the InvokeThrough control's thread. Properties are thin getters and setters over the client,
 * so per-package reads reflect whatever state the last request left in the client.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Resources;
using Shipping.Tracking;

namespace nsoftware.InShip {
	/// <summary>
	/// LicenseManager.Validate(typeof(Fedextrack), this) in the constructor looks up this attribute
	/// to find the provider, so the provider type here decides how design-time and runtime
	/// validation behave.
	/// </summary>
	[LicenseProvider(typeof(FedextrackExtraValues))]
	[DefaultEvent("OnSSLStatus")]
	public class Fedextrack : System.ComponentModel.Component, IEventSink, IConfigurable {
	    /// <summary>
	    /// Passed to both LockContext and UnlockContext, so only code holding this same object can
	    /// unlock the license context it locked; being static, every instance shares one key.
	    /// </summary>
	    private static readonly object licenseManagerLock = new object();
	    /// <summary>
	    /// Tried first by GetHttpContext; a null here makes the lookup fall through to
	    /// GetHttpContextBase.
	    /// </summary>
	    private static object httpCtx = null;
	    /// <summary>
	    /// Returns null, so with httpCtx also null GetHttpContext yields null and the constructor
	    /// takes the plain LicenseManager.Validate branch.
	    /// </summary>
	    private static object GetHttpContextBase() {
		return null;
	    }
	    /// <summary>
	    /// Any exception while resolving the context is swallowed and reported as null, which sends
	    /// the constructor down the same branch as "no context".
	    /// </summary>
	    static object GetHttpContext() {
		try {
		    return httpCtx ?? Fedextrack.GetHttpContextBase();
		} catch {
		    return null;
		}
	    }
		/// <summary>
		/// The client that holds all tracking state and does the requests; nearly every member of
		/// this class delegates to it, casting it to ValueComparer, BaseClient, TimeoutSettings or
		/// IShipSync as each call needs.
		/// </summary>
		private TrackingClient obj;
		/// <summary>
		/// Created before the client and handed to it, then locked by the Fire* methods while they
		/// wait on a marshalled handler, so the client and this component share one lock object.
		/// </summary>
		private object syncObj;
	    /// <summary>
	    /// Set from the constructor argument or the RuntimeLicense setter, filled lazily by the
	    /// RuntimeLicense getter, and passed to LicenseChecker.Validate on the first checked method
	    /// call.
	    /// </summary>
	    private string rtk;
	    /// <summary>
	    /// Holds the license returned by the plain LicenseManager.Validate branch so MyDispose can
	    /// dispose it; it stays null on the other branches.
	    /// </summary>
	    private License lob;
		/// <summary>
		/// When non-null, the Fire* methods use its InvokeRequired to decide whether handlers must
		/// be marshalled to the control's thread.
		/// </summary>
		private System.Windows.Forms.Control invoker;
	    /// <summary>
	    /// Chains to the two-argument constructor with no container and no key, so licensing goes
	    /// through LicenseManager.
	    /// </summary>
	    public Fedextrack() 
	     : this(null, null){
	    }
	    /// <summary>
	    /// Chains with a key, which makes the constructor validate it at once through
	    /// LicenseChecker.
	    /// </summary>
	    public Fedextrack(string rtk) 
	     : this(null, rtk){
	    }
	    /// <summary>
	    /// Chains with a container so the component is added to it, for example by a forms
	    /// designer.
	    /// </summary>
	    public Fedextrack(IContainer container)	
	     : this(container, null){
	    }
		/// <summary>
		/// Once true, the checked methods skip LicenseChecker.Validate; it is set when checks are
		/// disabled, after a successful keyed check, or after the first checked call succeeds.
		/// </summary>
		private bool rtk_pass = false;
	    public Fedextrack(IContainer container, string rtk) {
				// Runs before anything can throw, so the container owns the component even if
				// license validation later fails.
				if (container != null) container.Add(this);
		// A ServiceException from any setter below is caught, which skips the setters after it but
		// lets construction go on to licensing.
		try {
	    syncObj = new Object();
			obj = new TrackingClient(this, syncObj);
		// These defaults match the DefaultValue attributes on ShipDate, ShipDateEnd,
		// ShipDateStart, ShipperAccountNumber, PackageIndex and Timeout, so the designer treats a
		// fresh instance as unmodified.
		obj.SetIdentifierType(0);
		obj.SetPackageIndex(0);
    	obj.SetShipDate("");
		obj.SetShipDateEnd("");
		obj.SetShipDateBegin("");
		obj.SetAccountNumber("");
		obj.SetTimeout(60);
		} catch (ServiceException) {
		}
		// When this returns true no validation runs at all and every checked method passes
		// straight through.
		if (ValueComparer.IsLicenseCheckDisabled()) {
			rtk_pass = true;
		} else {
	        // A supplied key is kept in rtk and checked immediately; if LicenseChecker.Validate
	        // throws, the exception leaves the constructor and rtk_pass stays false.
	        if (rtk != null) {
	            this.rtk = rtk;
	            LicenseChecker.Validate(24, typeof(Fedextrack), rtk);
				rtk_pass = true;
	        } else {
	            // Taken only when an HTTP context is found and the LicenseManager is in runtime
	            // mode; otherwise the else branch validates in the current context.
	            if (GetHttpContext() != null && LicenseManager.CurrentContext.UsageMode == LicenseUsageMode.Runtime) {
	                // Locking on the LicenseManager type serializes the swap of the process-wide
	                // CurrentContext with any other code locking the same object.
	                lock (typeof(LicenseManager)) {
      	                // Saved so the finally block can put the caller's context back after
      	                // validating under a RuntimeLicenseContext.
      	                LicenseContext oldContext = LicenseManager.CurrentContext;
      	                try {
                            LicenseManager.CurrentContext = new Shipping.Tracking.RuntimeLicenseContext();
	                        // Locks the context so no other code can replace it between this point
	                        // and Validate.
	                        LicenseManager.LockContext(licenseManagerLock);
	                        // The returned license is discarded and the catch below swallows
	                        // failures, so lob stays null and rtk_pass stays false; the first
	                        // checked method call then runs LicenseChecker.Validate with the
	                        // current rtk.
	                        LicenseManager.Validate(typeof(Fedextrack), this);
	                    } catch (Exception) {
	                    } finally {
	                        // Unlocking comes before restoring because LicenseManager refuses to
	                        // change CurrentContext while it is locked; reversing these two lines
	                        // would make the restore throw.
	                        LicenseManager.UnlockContext(licenseManagerLock);
	                        LicenseManager.CurrentContext = oldContext;
	                    }
	                }
	            } else {
	                // LicenseManager.Validate throws a LicenseException when no valid license is
	                // granted, so construction fails here; on success the license is kept for
	                // disposal, and rtk_pass stays false so the first checked call still runs
	                // LicenseChecker.
	                lob = LicenseManager.Validate(typeof(Fedextrack), this);
				}
	        }
	    }
	    }
	    
	    /// <summary>
	    /// Releases the license before the client; lob is cleared so a second call does not dispose
	    /// it again.
	    /// </summary>
	    void MyDispose() {
	        if (lob != null) {
	            lob.Dispose();
	            lob = null;
	        }
			if (obj != null) obj.Dispose();
	    }
	    
	    /// <summary>
	    /// Hidden from the property grid, but its content is still serialized by the designer,
	    /// which persists the key through this property.
	    /// </summary>
	    [Browsable(false)]
	    [Category("FedExTrack")]
	    [DefaultValue("")]
	    [Description("Runtime license key (derived automatically from the development license).")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	    public string RuntimeLicense {
	        // With no key stored, asks LicenseChecker for one and caches it in rtk; an exception
	        // leaves rtk unchanged, and a null result reads back as "".
	        get {
				if (rtk == null || rtk.Length <= 0) {
					try {
				    	// Receives the ref output of GetRuntimeKey; the getter does not use it
				    	// afterwards.
				    	int _retval = 0;
						rtk = LicenseChecker.GetRuntimeKey(24, typeof(Fedextrack), ref _retval);
	            	} catch (Exception) {
			 
			   		}
				}
	            return (rtk == null ? "" : rtk);
	        }
	        // A null or empty value leaves the stored key unchanged, while "-" clears it: the
	        // first test stores "-", then the second resets rtk to null, so the next read asks
	        // LicenseChecker again.
	        set {
	            if (value != null && value.Length > 0) {
	                rtk = value;
	            }
	            if (value == "-") {
	                rtk = null;
	            }
	        }
	    }

	    /// <summary>
	    /// The try/finally makes base.Dispose run even when disposing the license or client throws.
	    /// </summary>
	    protected override void Dispose(bool disposing) {
	        try {
	            MyDispose();
	        } finally {
	            base.Dispose(disposing);
	        }
	    }

		#region Component designer methods

		/// <summary>
		/// Shown in parentheses at the top of the property grid, with a custom editor attached.
		/// </summary>
		[ParenthesizePropertyName(true)]
		[DefaultValue("Shipping Integrator 2016 - www.shipping-integrator.example")]
		[Description("Information about the component. Click to visit the product web page.")]
		[Editor(typeof(nsoftware.InShip.AboutFedextrackTypeEditor), typeof(UITypeEditor))]
		public string About {
			// Returns fixed text regardless of what was assigned.
			get {return "Shipping Integrator 2016 [Build 6486]";}
			// Discards the value, so assignments made by the designer have no effect.
			set {}
		}

		#endregion
		
		#region Events

		/// <summary>
		/// These events can be raised only inside this class, and the Fire* methods below are the
		/// only places that raise them.
		/// </summary>
		public delegate void OnErrorHandler(object sender, FedextrackErrorEventArgs e);

		[Description("Information about errors during data delivery.")]
		public event OnErrorHandler OnError;

		public delegate void OnNotificationHandler(object sender, FedextrackNotificationEventArgs e);

		[Description("Notification returned by the server upon successful request (if applicable).")]
		public event OnNotificationHandler OnNotification;

		public delegate void OnSSLServerAuthenticationHandler(object sender, FedextrackSSLServerAuthenticationEventArgs e);

		[Description("Fired after the server presents its certificate to the client.")]
		public event OnSSLServerAuthenticationHandler OnSSLServerAuthentication;

		public delegate void OnSSLStatusHandler(object sender, FedextrackSSLStatusEventArgs e);

		[Description("Shows the progress of the secure connection.")]
		public event OnSSLStatusHandler OnSSLStatus;		


		#endregion
		
		
		#region Methods

		/// <summary>
		/// Like every method in this region, runs LicenseChecker.Validate once before its first
		/// use, then forwards to the client.
		/// </summary>
		public string Config(string configurationString) {
			if (!rtk_pass) {
				LicenseChecker.Validate(24, typeof(Fedextrack), rtk);
				rtk_pass = true;
			}
			// "NodeID" is answered by ConfigDefaults without reaching the client; any other
			// string, such as "Foo=1" or "Foo", goes to the client's Config and its result is
			// returned unchanged.
			if (configurationString == "NodeID") {
				return ConfigDefaults.GetNodeId();
			}
    		try {
				// The client's ServiceException is rewrapped below, so callers only see
				// InShipFedextrackException from this method.
				return ((ValueComparer)this.obj).Config(configurationString);
        	} catch (ServiceException ex) {
        		throw new InShipFedextrackException(ex);
        	}

		}

		/// <summary>
		/// Returns the string the client's FetchFaxConfirmation produces for the given tracking
		/// number; empty or null input is handled by the client.
		/// </summary>
		public string FaxProofOfDelivery(string trackingNumber) {
			if (!rtk_pass) {
				LicenseChecker.Validate(24, typeof(Fedextrack), rtk);
				rtk_pass = true;
			}
    		try {
				return obj.FetchFaxConfirmation(trackingNumber);
        	} catch (ServiceException ex) {
        		throw new InShipFedextrackException(ex);
        	}
		}

		/// <summary>
		/// Returns the raw bytes from the client's FetchSignatureLetter, which SaveProofOfDelivery
		/// writes to a file instead.
		/// </summary>
		public byte[] GetProofOfDelivery(string trackingNumber) {
			if (!rtk_pass) {
				LicenseChecker.Validate(24, typeof(Fedextrack), rtk);
				rtk_pass = true;
			}
    		try {
				return obj.FetchSignatureLetter(trackingNumber);
        	} catch (ServiceException ex) {
        		throw new InShipFedextrackException(ex);
        	}
		}

		/// <summary>
		/// Asks the client to send a notification request for the tracking number; results arrive
		/// through client state and events rather than a return value.
		/// </summary>
		public void RequestEmailNotification(string trackingNumber) {
			if (!rtk_pass) {
				LicenseChecker.Validate(24, typeof(Fedextrack), rtk);
				rtk_pass = true;
			}
    		try {
				obj.SendNotificationRequest(trackingNumber);
        	} catch (ServiceException ex) {
        		throw new InShipFedextrackException(ex);
        	}

		}

		/// <summary>
		/// Resets the client's state; the license check still runs first, so Reset cannot be used
		/// to skip validation.
		/// </summary>
		public void Reset() {
			if (!rtk_pass) {
				LicenseChecker.Validate(24, typeof(Fedextrack), rtk);
				rtk_pass = true;
			}
    		try {
				obj.ResetState();
        	} catch (ServiceException ex) {
        		throw new InShipFedextrackException(ex);
        	}
		}

		/// <summary>
		/// Writes the letter for the tracking number to filename via the client; failures surface
		/// as InShipFedextrackException.
		/// </summary>
		public void SaveProofOfDelivery(string trackingNumber, string filename) {
			if (!rtk_pass) {
				LicenseChecker.Validate(24, typeof(Fedextrack), rtk);
				rtk_pass = true;
			}
    		try {
				obj.SaveSignatureLetter(trackingNumber, filename);
        	} catch (ServiceException ex) {
        		throw new InShipFedextrackException(ex);
        	}
		}

		/// <summary>
		/// Sends the track request; afterwards PackageCount, the Package* properties, TrackEvents
		/// and the other read-only properties return the client's results.
		/// </summary>
		public void TrackShipment(string idValue) {
			if (!rtk_pass) {
				LicenseChecker.Validate(24, typeof(Fedextrack), rtk);
				rtk_pass = true;
			}
    		try {
				obj.SendTrackRequest(idValue);
        	} catch (ServiceException ex) {
        		throw new InShipFedextrackException(ex);
        	}
		}
		
		#endregion
		
		#region Properties
		
	    /// <summary>
	    /// Used by the client to report errors; handler exceptions here go only to ReportError, not
	    /// back into OnError, so a failing error handler cannot recurse through this method.
	    /// </summary>
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    public void FireError(int errorCode, string description) {
			// With no subscribers nothing is built and nothing is reported.
			if (OnError != null) {
				FedextrackErrorEventArgs e = new FedextrackErrorEventArgs();
				// Charset is copied from the client for the argument object; the public properties
				// do not expose it.
				e.Charset = ((ValueComparer)this.obj).GetCharset();
				e._ErrorCode = errorCode;
				e._Description = description;
				try {
					bool locked;
					// Without an InvokeThrough control, or when already on its thread, the handler
					// runs directly on the calling thread.
					if (invoker != null) {
						locked = !invoker.InvokeRequired;
					}
					else {
						locked = true;
					}
					if (!locked) {
					    IAsyncResult ar;
						// Holds syncObj while the control's thread runs the handler, polling
						// through ShipThreading.Wait on syncObj until the async result completes;
						// EndInvoke then rethrows any handler exception into the catch below.
						lock (syncObj) {
							ar = invoker.BeginInvoke(OnError, new object[2] { this, e });
							while (!ar.IsCompleted) ShipThreading.Wait(syncObj, 10);
							invoker.EndInvoke(ar);
						}
					}
					else {
						OnError(this, e);
					}
				}
				catch (Exception ex) {
					// Wraps whatever the handler threw with code -1 and a prefixed message, e.g.
					// "boom" becomes "External application error: boom", then hands it to the
					// client.
					ServiceException appEx = new ServiceException(ex, -1, "External application error: " + ex.Message);
					((ValueComparer)this.obj).ReportError(appEx);
				}
    		}
	    }
	    
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    public void FireNotification(string message) {
			if (OnNotification != null) {
				FedextrackNotificationEventArgs e = new FedextrackNotificationEventArgs();
				e.Charset = ((ValueComparer)this.obj).GetCharset();
				e._Message = message;
				try {
					bool locked;
					if (invoker != null) {
						locked = !invoker.InvokeRequired;
					}
					else {
						locked = true;
					}
					if (!locked) {
					    IAsyncResult ar;
						lock (syncObj) {
							ar = invoker.BeginInvoke(OnNotification, new object[2] { this, e });
							while (!ar.IsCompleted) ShipThreading.Wait(syncObj, 10);
							invoker.EndInvoke(ar);
						}
					}
					else {
						OnNotification(this, e);
					}
				}
				catch (Exception ex) {
					// A handler exception is first raised as OnError directly on the current
					// thread, not through the invoker, and then reported to the client.
					ServiceException appEx = new ServiceException(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						FedextrackErrorEventArgs errArgs = new FedextrackErrorEventArgs();
						errArgs._ErrorCode = appEx.GetCode();
						errArgs._Description = appEx.GetDescription();
						this.OnError(this, errArgs);
					}
					((ValueComparer)this.obj).ReportError(appEx);
				}
			}
	    }
	    
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    public void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
			if (OnSSLServerAuthentication != null) {
				FedextrackSSLServerAuthenticationEventArgs e = new FedextrackSSLServerAuthenticationEventArgs();
				e.Charset = ((ValueComparer)this.obj).GetCharset();
				e._CertEncodedB = certEncoded;
				e._CertSubject = certSubject;
				e._CertIssuer = certIssuer;
				e._Status = status;
				e._Accept = accept[0];
				try {
					bool locked;
					if (invoker != null) {
						locked = !invoker.InvokeRequired;
					}
					else {
						locked = true;
					}
					if (!locked) {
					    IAsyncResult ar;
					    // Locks the same syncObj as the other Fire* methods, through a local copy.
					    object objs = syncObj;
						lock (objs) {
							ar = invoker.BeginInvoke(OnSSLServerAuthentication, new object[2] { this, e });
							while (!ar.IsCompleted) ShipThreading.Wait(syncObj, 10);
							invoker.EndInvoke(ar);
						}
					}
					else {
						OnSSLServerAuthentication(this, e);
					}
				}
				catch (Exception ex) {
					// Same wrapping as the other Fire* methods: OnError first if subscribed, then
					// ReportError.
					ServiceException appEx = new ServiceException(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						FedextrackErrorEventArgs errArgs = new FedextrackErrorEventArgs();
						errArgs._ErrorCode = appEx.GetCode();
						errArgs._Description = appEx.GetDescription();
						this.OnError(this, errArgs);
					}
					((ValueComparer)this.obj).ReportError(appEx);
				}		
				// Runs after the catch, so the write-back happens even when a handler threw; e.g.
				// accept[0] false and a handler that set Accept to true before throwing leaves
				// accept[0] true.
				accept[0] = e._Accept;
			}
	    }
	    
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    public void FireSSLStatus(string message) {
			if (OnSSLStatus != null) {
				FedextrackSSLStatusEventArgs e = new FedextrackSSLStatusEventArgs();
				e.Charset = ((ValueComparer)this.obj).GetCharset();
				e._Message = message;
				try {
					bool locked;
					if (invoker != null) {
						locked = !invoker.InvokeRequired;
					}
					else {
						locked = true;
					}
					if (!locked) {
					    IAsyncResult ar;
						lock (syncObj) {
							ar = invoker.BeginInvoke(OnSSLStatus, new object[2] { this, e });
							while (!ar.IsCompleted) ShipThreading.Wait(syncObj, 10);
							invoker.EndInvoke(ar);
						}
					}
					else {
						OnSSLStatus(this, e);
					}
				}
				catch (Exception ex) {
					// Handler failures are reported exactly as in FireNotification.
					ServiceException appEx = new ServiceException(ex, -1, "External application error: " + ex.Message);
					if (OnError != null) {
						FedextrackErrorEventArgs errArgs = new FedextrackErrorEventArgs();
						errArgs._ErrorCode = appEx.GetCode();
						errArgs._Description = appEx.GetDescription();
						this.OnError(this, errArgs);
					}
					((ValueComparer)this.obj).ReportError(appEx);
				}
			}
	    }
	    /// <summary>
	    /// Read by every Fire* method at raise time, so changing it affects events already in
	    /// progress only from the next raise.
	    /// </summary>
	    [Description("If set to a valid Control, all event calls are synchronized through it.")]
	    [DefaultValue(null)]
	    [Browsable(true)]
	    public System.Windows.Forms.Control InvokeThrough {
	        get {
				return this.invoker;
	        }

	        set {
				this.invoker = value;
	        }
	    }
	    /// <summary>
	    /// Both directions go to the client, so this component keeps no copy of the sync root.
	    /// </summary>
	    [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Description("Gets or sets an object that can be used to synchronize access to this component.")]
	    public object SyncRoot {
	        get {
				return obj.GetSyncRoot();
			}

			set {
	 			((IShipSync)obj).SetSyncRoot(value);
	        }
	    }
	    /// <summary>
	    /// Each read wraps the client's account data in a new wrapper, or returns null; the setter
	    /// unwraps the value, and null clears it in the client.
	    /// </summary>
	    [Description("Login information for FedEx.")]
	    [Browsable(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	    [Category("FedExTrack")]
	    public FedExAccount FedExAccount {
	    	get {
	    		try {
					AccountData valObj = ((BaseClient)obj).GetAccount();
					return valObj != null ? new FedExAccount(valObj) : null;
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetAccount(value != null ? value.Unwrap() : null);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    
	    /// <summary>
	    /// Found by the designer through the ShouldSerialize naming pattern; the account is
	    /// serialized only while the client holds one.
	    /// </summary>
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    private bool ShouldSerializeFedExAccount() {return (this.FedExAccount != null);}

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	    [Browsable(true)]
		[Category("FedExTrack")]
		[Description("A set of properties related to firewall access.")]
	    public Firewall Firewall {
	    	get {
	    		try {
					FirewallData valObj = obj.GetFirewall();
					return valObj != null ? new Firewall(valObj) : null;
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetFirewall(value != null ? value.Unwrap() : null);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    private bool ShouldSerializeFirewall() {return (this.Firewall != null);}

	    [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	    [Category("FedExTrack")]
		[Description("Collection of recipients to get notified.")]
	    public NotifyDetailList Notify {
	    	get {
	    		try {
					return new NotifyDetailList(obj.GetRecipients(), false);
	        	} catch (ServiceException ex) {
	        		throw new InShipException(ex);
	        	}
	    	}
	    }
	    [Description("A set of properties related to proxy access.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	    [Browsable(true)]
	    [Category("FedExTrack")]
	    public Proxy Proxy {
	    	get {
	    		try {
					ProxyData valObj = obj.GetProxy();
					return valObj != null ? new Proxy(valObj) : null;
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetProxy(value != null ? value.Unwrap() : null);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    private bool ShouldSerializeProxy() {return (this.Proxy != null);}

	    [Category("FedExTrack")]
		[Description("Identifies the recipient's address  to which the shipment is destined.")]
	    [Browsable(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	    public AddressDetail RecipientAddress {
	    	get {
	    		try {
					AddressInfo valObj = obj.GetDestinationAddress();
					return valObj != null ? new AddressDetail(valObj) : null;
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetDestinationAddress(value != null ? value.Unwrap() : null);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    private bool ShouldSerializeRecipientAddress() {return (RecipientAddress != null);}

	    [Category("FedExTrack")]
	    [Browsable(true)]
		[ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Identifies the sender's address.")]
	    public AddressDetail SenderAddress {
	    	get {
	    		try {
					AddressInfo valObj = obj.GetOriginAddress();
					return valObj != null ? new AddressDetail(valObj) : null;
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    private bool ShouldSerializeSenderAddress() {return false;}

	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	    [Category("FedExTrack")]
		[Description("Identifies the sender that requests an email notification or SPOD (via fax).")]
	    [Browsable(true)]
	    public ContactDetail SenderContact {
	    	get {
	    		try {
					ContactAddress valObj = obj.GetSender();
					return valObj != null ? new ContactDetail(valObj) : null;
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetSender(value != null ? value.Unwrap() : null);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    private bool ShouldSerializeSenderContact() {return (SenderContact != null);}

	    [Browsable(true)]
		[Category("FedExTrack")]
	    [Editor(typeof(nsoftware.InShip.CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
	    [Description("Instructs the component to unconditionally accept the server certificate that matches the supplied certificate.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	    public Certificate SSLAcceptServerCert {
	    	get {
	    		try {
					CertificateData valObj = obj.GetAcceptServerCert();
					return valObj != null ? new Certificate(valObj) : null;
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetAcceptServerCert(value != null ? value.Unwrap() : null);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    private bool ShouldSerializeSSLAcceptServerCert() {return (SSLAcceptServerCert != null);}

	    [Category("FedExTrack")]
	    [Browsable(true)]
		[Description("The certificate to be used during SSL negotiation.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	    [Editor(typeof(nsoftware.InShip.CertificateUITypeEditor), typeof(System.Drawing.Design.UITypeEditor))]
	    public Certificate SSLCert {
	    	get {
	    		try {
					CertificateData valObj = obj.GetSslCert();
					return valObj != null ? new Certificate(valObj) : null;
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetSslCert(value != null ? value.Unwrap() : null);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    private bool ShouldSerializeSSLCert() {return (SSLCert != null);}

	    [Browsable(true)]
	    [Category("FedExTrack")]
		[ReadOnly(true)]
		[Description("The server certificate for the last established connection.")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
	    public Certificate SSLServerCert {
	    	get {
	    		try {
					CertificateData valObj = obj.GetServerCert();
					return valObj != null ? new Certificate(valObj) : null;
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    
	    [EditorBrowsable(EditorBrowsableState.Never)]
	    private bool ShouldSerializeSSLServerCert() {return false;}

	    [Category("FedExTrack")]
	    [Description("Collection of tracking details for all scanning events that occur during the shipping process of the package at PackageIndex .")]
	    [Browsable(false)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
	    public TrackDetailList TrackEvents {
	    	get {
	    		try {
					return new TrackDetailList(obj.GetResults(), true);
	        	} catch (ServiceException ex) {
	        		throw new InShipException(ex);
	        	}
	    	}
	    }
	    [Browsable(true)]
	    [Description("FedEx carrier code description used for shipment.")]
	    [DefaultValue("")]
	    [Category("FedExTrack")]
	    [ReadOnly(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public string CarrierCodeDescription {
	    	get {
	    		try {
					return obj.GetCarrierName();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [ReadOnly(true)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Browsable(true)]
	    [Description("Estimated package pickup date for shipments that haven't been picked up yet.")]
	    [Category("FedExTrack")]
	    [DefaultValue("")]
	    public string EstimatedPickupDate {
	    	get {
	    		try {
					return obj.GetPickupTimestamp();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Category("FedExTrack")]
	    [Browsable(true)]
	    [Description("Type of shipment identifier by which the shipment is to be tracked.")]
	    [DefaultValue(FedextrackIdentifierTypes.fitTrackingNumberOrDoorTag)]
	    public FedextrackIdentifierTypes IdentifierType {
	    	get {
	    		try {
					return (FedextrackIdentifierTypes)obj.GetIdentifierType();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetIdentifierType((int)value);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Description("The number of packages returned for a given tracking number or any other shipment identifier.")]
	    [ReadOnly(true)]
	    [Browsable(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("FedExTrack")]
	    [DefaultValue(1)]
	    public int PackageCount {
	    	// Read from the client; only meaningful after TrackShipment has filled the results.
	    	get {
	    		try {
					return obj.GetPackageCount();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Browsable(true)]
	    [ReadOnly(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Description("Actual date when the package at PackageIndex was delivered at destination (if applicable).")]
	    [Category("FedExTrack")]
	    [DefaultValue("")]
	    public string PackageDeliveryDate {
	    	get {
	    		try {
					return obj.GetActualDeliveryTimestamp();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Description("Projected delivery date for the package at PackageIndex based on the ship date, service and destination address.")]
	    [Category("FedExTrack")]
	    [DefaultValue("")]
	    [ReadOnly(true)]
	    [Browsable(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public string PackageDeliveryEstimate {
	    	get {
	    		try {
					return obj.GetEstimatedDeliveryTimestamp();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [ReadOnly(true)]
	    [Description("Relative location at which package at PackageIndex was left (if package delivered).")]
	    [Browsable(true)]
		[Category("FedExTrack")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[DefaultValue("")]
	    public string PackageDeliveryLocation {
	    	get {
	    		try {
					return obj.GetDeliveryLocation();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [DefaultValue("")]
	    [ReadOnly(true)]
	    [Browsable(true)]
	    [Category("FedExTrack")]
		[Description("Delivery status description of the package at PackageIndex .")]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public string PackageDeliveryStatus {
	    	get {
	    		try {
					return obj.GetStatusDescription();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Description("The package index in a shipment being tracked.")]
	    [DefaultValue(0)]
	    [Category("FedExTrack")]
		[Browsable(true)]
	    public int PackageIndex {
	    	get {
	    		try {
					return obj.GetPackageIndex();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetPackageIndex(value);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Browsable(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Description("Description of packaging type of the package at PackageIndex .")]
	    [Category("FedExTrack")]
		[ReadOnly(true)]
	    [DefaultValue("")]
	    public string PackagePackagingType {
	    	get {
	    		try {
					return obj.GetPackaging();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Category("FedExTrack")]
	    [Description("References (other than tracking number) assigned to the package at PackageIndex by either shipper or customer.")]
	    [Browsable(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [ReadOnly(true)]
	    [DefaultValue("")]
	    public string PackageReferences {
	    	get {
	    		try {
					return obj.GetOtherIdentifiers();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [ReadOnly(true)]
	    [Category("FedExTrack")]
		[DefaultValue("")]
	    [Description("String describing the service type used to ship the package at PackageIndex being tracked.")]
	    [Browsable(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    public string PackageServiceTypeDescription {
	    	get {
	    		try {
					return obj.GetServiceInfo();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [ReadOnly(true)]
	    [Browsable(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("FedExTrack")]
		[DefaultValue("")]
	    [Description("Signature of person who signed for package at PackageIndex .")]
	    public string PackageSignedBy {
	    	get {
	    		try {
					return obj.GetSignatureName();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Description("Tracking number for the package at PackageIndex .")]
	    [ReadOnly(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [Category("FedExTrack")]
	    [DefaultValue("")]
	    [Browsable(true)]
	    public string PackageTrackingNumber {
	    	get {
	    		try {
					return obj.GetTrackingNumber();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Description("Weight of the package at PackageIndex .")]
	    [Browsable(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [ReadOnly(true)]
	    [Category("FedExTrack")]
		[DefaultValue("")]
	    public string PackageWeight {
	    	get {
	    		try {
					return obj.GetPackageWeight();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [DefaultValue("")]
		[Category("FedExTrack")]
		[Browsable(true)]
		[Description("The date on which the package was tendered to FedEx.")]
	    public string ShipDate {
	    	get {
	    		try {
					return ((BaseClient)obj).GetShipDate();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetShipDate(value);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Category("FedExTrack")]
	    [Browsable(true)]
		[Description("End of ship date range used to narrow search.")]
	    [DefaultValue("")]
	    public string ShipDateEnd {
	    	get {
	    		try {
					return obj.GetShipDateEnd();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetShipDateEnd(value);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Description("Start of ship date range used to narrow search.")]
	    [Browsable(true)]
	    [DefaultValue("")]
	    [Category("FedExTrack")]
	    public string ShipDateStart {
	    	get {
	    		try {
					return obj.GetShipDateBegin();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetShipDateBegin(value);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Description("Account number associated with shipment.")]
		[Category("FedExTrack")]
	    [Browsable(true)]
	    [DefaultValue("")]
	    public string ShipperAccountNumber {
	    	get {
	    		try {
					return obj.GetAccountNumber();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetAccountNumber(value);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Category("FedExTrack")]
	    [DefaultValue(60)]
	    [Description("A timeout for the component.")]
	    [Browsable(true)]
	    public int Timeout {
	    	get {
	    		try {
					return ((TimeoutSettings)this.obj).GetTimeout();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
		    set {
	    		try {
					obj.SetTimeout(value);
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
	    [Browsable(true)]
	    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
	    [DefaultValue("")]
	    [Description("Total shipment weight.")]
	    [Category("FedExTrack")]
	    [ReadOnly(true)]
	    public string TotalWeight {
	    	get {
	    		try {
					return obj.GetTotalWeight();
	        	} catch (ServiceException ex) {
	        		throw new InShipFedextrackException(ex);
	        	}
	    	}
	    }
		#endregion
    }
}
