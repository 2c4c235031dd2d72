/*
 * Implements an HTTP/1.0, 1.1 and 2.0 client on top of a buffered socket transport. A verb method
 * stores the URL through SetUrl and ApplyUrl, then calls Perform, whose loop resets per-attempt
 * state, builds Authorization headers, sends the request and repeats the attempt for redirects or
 * authentication challenges. SendRequest routes to SendHttp2Request (frames through Http2Session),
 * to SendHttp1Request (raw socket), or to SendPlatformRequest (HttpWebRequest). Socket bytes come
 * back through NotifyDataReceived and HTTP/2 events through HandleEvent; both move requestState
 * from status line to headers, body and completion. Along the way ProcessHeader records redirects,
 * challenges, compression, length and cookies, and body bytes are inflated when needed and then
 * kept in memory or written to outputs.
 */
using System;
namespace App.Certificates
{
	internal class HttpClient : BufferedTransport
	{
		/// <summary>
		/// Action in progress. 0 means idle. PerformAction sends 1 as GET, 2 as POST, 3 as HEAD, 5
		/// as PUT and 6 as DELETE, while 4 only resets the request. Any nonzero value makes a
		/// second PerformAction throw the "Busy" error.
		/// </summary>
		private int currentAction = 0;
		/// <summary>
		/// Response parse stage. 0 waits for the status line, 1 reads header lines, 2 reads the
		/// body and 3 means the transfer is complete. 4 is set only when the HTTP/2 session reports
		/// the response complete through HandleEvent.
		/// </summary>
		protected internal int requestState = 0;
		/// <summary>
		/// Tells how the body is delimited. 0 means not known yet, 1 means Content-Length, 2 means
		/// chunked and waiting for a size line, 3 means inside a chunk, and 4 means reading
		/// trailers after the zero-size chunk.
		/// </summary>
		private int bodyEncoding = 0;
		/// <summary>
		/// Destination of body bytes. 1 appends them to receivedData, 2 passes them to
		/// WriteToOutputs, and 0 is set after an output write fails, so the rest of the body is
		/// dropped.
		/// </summary>
		protected internal int responseMode = 0;
		/// <summary>
		/// Bytes still expected for the Content-Length body or for the current chunk. Reads
		/// decrement it and RequestNextBlock tests it for zero.
		/// </summary>
		private long remainingLength = 0L;
		/// <summary>
		/// Counts response body bytes as received, before decompression. The transferredDataLimit
		/// truncation and the BytesTransferred setting both read it.
		/// </summary>
		private long bytesTransferred = 0L;
		/// <summary>
		/// Persistent-connection flag, written by SetUseNtlmV2 and read by GetNtlmCredential.
		/// BuildHeaderBlock uses it to choose the Connection header, and PerformAction uses it to
		/// decide whether to close after each attempt.
		/// </summary>
		private bool keepAlive = false;
		/// <summary>
		/// Set when an authentication challenge is parsed, or preset when the scheme value is 4 or
		/// 5. While true, BuildHeaderBlock leaves out "Connection: close" so a handshake can
		/// continue on the same connection.
		/// </summary>
		private bool connectionAuth = false;
		private bool allowCompression = true;
		private bool useChunkedEncoding = false;
		private string url = "";
		private string urlScheme = "";
		private string urlServer = "";
		private string urlPath = "";
		private EncodingWriter pathEncoder = null;
		private bool encodeUrl = false;
		private bool encodeQueryString = true;
		private bool encodeRedirectLocation = false;
		private bool getOn302Redirect = false;
		/// <summary>
		/// Redirect policy. 0 never follows. 1 always follows. 2 follows only when the Location
		/// keeps the current scheme (see HandleRedirect). Any nonzero value also lets ProcessHeader
		/// capture Location headers.
		/// </summary>
		private int followRedirects = 0;
		/// <summary>
		/// Location taken from a 3xx response. While it is nonempty the body is only counted, not
		/// stored, and the progress and code events are skipped, because the request is about to be
		/// replayed.
		/// </summary>
		private string redirectLocation = "";
		private string user = "";
		private string password = "";
		private string authorization = "";
		private string accept = "";
		private string acceptEncoding = "gzip, deflate";
		private string from = "";
		private string ifModifiedSince = "";
		private string referer = "";
		private string pragma = "";
		private string otherHeaders = "";
		private string statusLine = "";
		private string httpVersion = "1.1";
		private string userAgent = "IPWorks HTTP Component - www.component-vendor.example";
		/// <summary>
		/// HTTP version actually used. SendRequest copies httpVersion into it; SendHttp2Request
		/// lowers it to "1.1" when ALPN does not offer h2. The request line and
		/// NotifyDataReceived's HTTP/2 routing read it.
		/// </summary>
		private string negotiatedVersion = "";
		private bool usePlatformClient = false;
		/// <summary>
		/// Set by Shutdown. Only CheckCancel reads it, and only the platform-client path calls
		/// CheckCancel, so it aborts HttpWebRequest transfers but no socket transfer.
		/// </summary>
		private bool cancelRequested = false;
		/// <summary>
		/// True when the last status code was 401 or 407. While it is set, body bytes are still
		/// stored but no data-chunk events fire for them.
		/// </summary>
		private bool authChallenge = false;
		private bool appendToFile = false;
		/// <summary>
		/// Number of authentication retries in the current Perform call. ShouldSendBody reads it
		/// for Digest, and it resets to zero after a redirect, after ApplyUrl, and when Perform
		/// returns.
		/// </summary>
		private int authAttempts = 0;
		private string wwwAuthenticate = "";
		private string proxyAuthenticate = "";
		/// <summary>
		/// Scheme token of the last NTLM or Negotiate challenge, as sent by the server. It is
		/// reused as the prefix of the next Authorization value.
		/// </summary>
		private string ntlmScheme = "NTLM";
		/// <summary>
		/// Token that followed the scheme word in the challenge. An empty value means the first
		/// handshake leg, which ShouldSendBody treats as "send no body yet".
		/// </summary>
		private string ntlmChallenge = "";
		/// <summary>
		/// When true, NTLM and Negotiate headers are built only after the server has sent a
		/// challenge. SendPlatformRequest maps it inversely to PreAuthenticate.
		/// </summary>
		private bool authenticateAfterHeader = true;
		/// <summary>
		/// When true, ShouldSendBody holds the body back on authentication legs that would be
		/// rejected, sending Content-Length: 0 instead.
		/// </summary>
		private bool postDataAfterNegotiate = true;
		private bool keepCookiesOnUrlChange = false;
		private bool proxyAuthenticateAfterHeader = true;
		private DigestAuthenticator digest = new DigestAuthenticator();
		private DigestAuthenticator proxyDigest = new DigestAuthenticator();
		private Http2Session http2 = null;
		private int urlPort = 80; // url port
		private int defaultPort = 80; // default port of the url scheme
		protected internal string defaultScheme = "http"; //URLScheme
		/// <summary>
		/// Request body bytes. An empty array means no body from memory; SourceStream or SourcePath
		/// can still supply one.
		/// </summary>
		private byte[] postData = IEngineState.ne; // PostData
		private string byteRange = ""; //byteRange
		private string contentType = ""; //contentType
		private string returnedContentType = ""; //contentTypeReturned
		private string currentProxyScheme = "";
		private string methodOverride = "";
		private string requestMethod = "";
		/// <summary>
		/// Upper bound on response bytes kept when responseMode is 1. 0 disables the limit.
		/// SetTransferLimit turns negative values into 0.
		/// </summary>
		private long transferredDataLimit = 0L; // maxTransferredData
		/// <summary>
		/// Header bytes last sent. The SentHeaders setting reports them after masking any
		/// SecureHeaderFields.
		/// </summary>
		protected internal byte[] sentHeaderBytes = null;
		/// <summary>
		/// When not null, collects the request body bytes and tunnel data for the
		/// TransferredRequest setting. A null value turns capturing off.
		/// </summary>
		protected internal ByteBuffer requestCapture = null;
		private ObjectList cookies = new ObjectList();
		/// <summary>
		/// Raw Cookie header value from the HttpCookies setting. BuildHeaderBlock sends it once in
		/// place of the stored cookies and then clears it.
		/// </summary>
		private string cookieHeader = "";
		private ByteBuffer receivedHeaders = new ByteBuffer();
		private ByteBuffer receivedData = new ByteBuffer();
		/// <summary>
		/// Proxy-server configuration (host, port, credentials, auth scheme). The inherited
		/// proxySettings field holds the firewall or tunnel settings that PrepareConnection derives
		/// from it.
		/// </summary>
		protected internal ProxyBypassRules proxySettings2 = new ProxyBypassRules();
		private IEventSink eventSink = null; // m_eventListener
		// Config settings
		private int maxCookies = -1; // max cookies
		private int maxHeaders = -1; // max headers
		/// <summary>
		/// Response headers as HeaderEntry objects. PerformAction and HandleAuthChallenge look up
		/// Connection and Proxy-Connection in it. maxHeaders caps its size, with -1 meaning
		/// unlimited.
		/// </summary>
		protected internal ObjectList headerList = new ObjectList();
		/// <summary>
		/// Decompression state. ProcessHeader creates the inflater and its buffers when
		/// Content-Encoding names gzip or deflate; ResetCompression clears them before every
		/// attempt.
		/// </summary>
		private Inflater inflater = null;
		private int compression = -1;
		private DeflateOutput inflateOutput = null;
		private byte[] inflateBuffer = IEngineState.ne;
		private bool gzipHeaderSkipped = false;
		/// <summary>
		/// Collects leading gzip bytes until the whole header has arrived, so a header split across
		/// reads can still be parsed.
		/// </summary>
		private ByteBuffer gzipHeaderBuffer = new ByteBuffer();
		private bool absoluteUri = false; // AbsoluteURI
		/// <summary>
		/// Starting value of the per-Perform redirect budget; each followed redirect uses one.
		/// </summary>
		private int maxRedirectAttempts = 20;
		private int chunkSize = 16384;
		private bool allowIdenticalRedirect = false;
		/// <summary>
		/// Set by ComputeAuthorization from the Negotiate token. ShouldSendBody then lets the body
		/// go with the final Negotiate leg.
		/// </summary>
		private bool negotiateComplete = false;
		private string secureHeaderFields = ""; //SecureHeaderFields
		private bool allowNtlmFallback = false; // allow ntlm fallback
		private bool allowHttpFallback = true; // AllowHTTPFallback
		private int logLevel = 1; // loglevel
		/// <summary>
		/// Caches the reflection lookup of ServerCertificateValidationCallback, so GetProperty runs
		/// only once per instance.
		/// </summary>
		private bool callbackTypeLoaded = false; // m_typeLoaded for ServerCertificateCallback
		private System.Reflection.PropertyInfo callbackProperty = null;
		// End of config settings

		protected internal string httpScheme = "HTTP";
		protected internal string httpsScheme = "HTTPS";

		/// <summary>
		/// Uses the owner as event sink only when it implements IEventSink; otherwise every Fire
		/// and Notify method below does nothing. Then builds full default state through
		/// ClearEventHandlers.
		/// </summary>
		public HttpClient(object owner, object handler) : base(owner, handler)
		{
			if (owner is IEventSink) {
				eventSink = (IEventSink)owner;
			}
			this.ClearEventHandlers();
		}

		/// <summary>
		/// Returns every field to its construction default. It also rebuilds the path encoder and
		/// the HTTP/2 session and resets the request. http2 is recreated before ResetRequest
		/// because ResetRequest calls http2.C().
		/// </summary>
		public void ClearEventHandlers()
		{
			currentAction = 0;
			this.requestState = 0;
			bodyEncoding = 0;
			responseMode = 0;
			remainingLength = 0L;
			bytesTransferred = 0L;
			keepAlive = false;
			connectionAuth = false;
			allowCompression = true;
			useChunkedEncoding = false;
			url = "";
			urlScheme = "";
			urlServer = "";
			urlPath = "";
			pathEncoder = null;
			this.encodeUrl = false;
			encodeQueryString = true;
			encodeRedirectLocation = false;
			getOn302Redirect = false;
			followRedirects = 0;
			redirectLocation = "";
			user = "";
			password = "";
			authorization = "";
			accept = "";
			acceptEncoding = "gzip, deflate";
			from = "";
			ifModifiedSince = "";
			referer = "";
			pragma = "";
			otherHeaders = "";
			statusLine = "";
			httpVersion = "1.1";
			userAgent = "IPWorks HTTP Component - www.component-vendor.example";
			usePlatformClient = false;
			cancelRequested = false;
			authChallenge = false;
			this.appendToFile = false;
			authAttempts = 0;
			wwwAuthenticate = "";
			proxyAuthenticate = "";
			ntlmScheme = "NTLM";
			ntlmChallenge = "";
			authenticateAfterHeader = true;
			postDataAfterNegotiate = true;
			keepCookiesOnUrlChange = false;
			proxyAuthenticateAfterHeader = true;
			digest = new DigestAuthenticator();
			proxyDigest = new DigestAuthenticator();
			http2 = null;
			urlPort = 80;
			defaultPort = 80;
			defaultScheme = "http";
			postData = IEngineState.ne;
			byteRange = "";
			contentType = "";
			returnedContentType = "";
			currentProxyScheme = "";
			methodOverride = "";
			requestMethod = "";
			transferredDataLimit = 0L;
			sentHeaderBytes = null;
			requestCapture = null;
			cookies = new ObjectList();
			cookieHeader = "";
			receivedHeaders = new ByteBuffer();
			receivedData = new ByteBuffer();
			proxySettings2 = new ProxyBypassRules();
			maxCookies = -1;
			maxHeaders = -1;
			headerList = new ObjectList();
			inflater = null;
			compression = -1;
			inflateOutput = null;
			inflateBuffer = IEngineState.ne;
			gzipHeaderSkipped = false;
			gzipHeaderBuffer = new ByteBuffer();
			absoluteUri = false;
			maxRedirectAttempts = 20;
			chunkSize = 16384;
			httpScheme = "HTTP";
			httpsScheme = "HTTPS";
			allowIdenticalRedirect = false;
			negotiateComplete = false;
			secureHeaderFields = "";
			// Only '&' is set here; EncodePath sets the '/' and '=' entries again on every call.
			pathEncoder = new EncodingWriter(null, nk);
			pathEncoder.v(3);
			pathEncoder.K('&', true);
			http2 = new Http2Session(this);
			SetReceiveEnabled(false);
			SuccessCode = 80;
			ResetRequest();
			logLevel = 1;
		}

		public override void ResetState()
		{
			this.ClearEventHandlers();
		}

		/// <summary>
		/// Disposes the path encoder before the base transport.
		/// </summary>
		public override void Dispose2(bool disposing)
		{
			if (pathEncoder != null)
			{
				pathEncoder.Dispose();
			}
			base.Dispose2(disposing);
		}

		#region "Public Methods"
		/// <summary>
		/// Stores the keep-alive flag. The negated condition holds only when value is false and a
		/// connection is open; in that case hm() is called on the current connection.
		/// </summary>
		public void SetUseNtlmV2(bool value)
		{
			keepAlive = value;
			if (!(value ? true : !IsConnected()))
			{
				this.hm(); //#this is closeconnection
			}
		}

		public bool GetNtlmCredential()
		{
			return keepAlive;
		}

		public void SetPreAuthenticate(bool value)
		{
			authenticateAfterHeader = value;
		}

		/// <summary>
		/// Sets the URL and runs action 6, which PerformAction sends as a DELETE with no body.
		/// </summary>
		public virtual void ExtractHeaderBlock(string address)
		{
			SetUrl(address);
			Perform(6);
		}
		
		public virtual void GetRequest(string address)
		{
			SetUrl(address);
			Perform(1);
		}

		public override void Shutdown()
		{
			cancelRequested = true;
			base.Shutdown();
		}
		
		/// <summary>
		/// Sets the URL and runs action 2, which PerformAction sends as POST with a body.
		/// </summary>
		public virtual void PutRequest(string address)
		{
			SetUrl(address);
			Perform(2);
		}

		/// <summary>
		/// Sets the URL and runs action 5, which PerformAction sends as PUT with a body.
		/// </summary>
		public virtual void DeleteRequest(string address)
		{
			SetUrl(address);
			Perform(5);
		}

		/// <summary>
		/// Linear search using Cookie.Equals. Returns the first matching index, or -1, which
		/// StoreCookie treats as "append".
		/// </summary>
		public int FindCookie(Cookie cookie)
		{
			for (int index = 0; index < cookies.q(); index++)
			{
				if (cookie.Equals(cookies.b(index)))
				{
					return index;
				}
			}
			return -1;
		}
		
		/// <summary>
		/// Does nothing when keepCookiesOnUrlChange is set or no cookies are stored. Otherwise it
		/// rebuilds the list with only the cookies whose M() holds. ApplyUrl calls it when host or
		/// port changes.
		/// </summary>
		public void RemoveExpiredCookies()
		{
			if (!(keepCookiesOnUrlChange == false && cookies.q() != 0))
			{
				return ;
			}
			ObjectList kept = new ObjectList();
			for (int index = 0; index < cookies.q(); index++)
			{
				Cookie cookie = (Cookie)cookies.C(index);
				if (cookie.M())
				{
					kept.J(cookie);
				}
			}
			cookies = kept;
		}
		#endregion
		#region "Setting Methods"
		/// <summary>
		/// Points the firewall settings at the proxy entry for scheme. Going from a set scheme to
		/// an empty one first resets the request through GetCloseStream. A missing host or a zero
		/// port disables the firewall (type 0); otherwise "http" maps to 7, "https" to 1, "socks"
		/// to 3 and anything else to 0.
		/// </summary>
		private void ApplyProxyScheme(string scheme)
		{
			if (currentProxyScheme.Length != 0 && scheme.Length == 0)
			{
				GetCloseStream();
			}
			currentProxyScheme = scheme;
			if (proxySettings == null)
			{
				proxySettings = new FirewallHandle();
			}
			proxySettings.U(GetProxyHostFor(scheme));
			proxySettings.I(GetProxyPortFor(scheme));
			string host = proxySettings.F();
			int port = proxySettings.r();
			if (!(host.Length != 0 && port != 0))
			{
				proxySettings.J(0);
			}
			else
			{
				//process FirewallType
				if (scheme.Equals("http"))
				{
					proxySettings.J(7);
				}
				else if (scheme.Equals("https"))
				{
					proxySettings.J(1);
				}
				else if (scheme.Equals("socks"))
				{
					proxySettings.J(3);
				}
				else
				{
					proxySettings.J(0);
				}
			}
		}

		private string GetProxyHostFor(string scheme)
		{
			if (!(ProxyBypassRules.M(raiseReadErrors)))
			{
				return "";
			}
			StringTokenizer tokens = new StringTokenizer(ProxyBypassRules.C(raiseReadErrors), ";");
			while (tokens.P())
			{
				string entry = tokens.w();
				int separator = entry.IndexOf("=");
				if (!(separator >= 0))
				{
					separator = entry.IndexOf("://");
					if (!(separator < 0))
					{
						separator += 2; // "://" == 3 characters
					}
				}
				int colon = entry.LastIndexOf(":");
				if (separator < 0 && colon > -1 && !scheme.Equals("socks"))
				{
					return UrlEncoder.E(entry, 0, colon);
				}
				if (colon > -1 && entry.StartsWith(scheme + "="))
				{
					return UrlEncoder.E(entry, separator + 1, colon);
				}
				if (colon > 0 && entry.StartsWith(scheme + "://"))
				{
					return UrlEncoder.E(entry, separator + 1, colon);
				}
			}
			return "";
		}


		/// <summary>
		/// Port counterpart of GetProxyHostFor. An entry qualifies when it has a colon and either
		/// starts with "scheme=" or, for a non-socks scheme, has no '='. For "http=proxy:8080" the
		/// text after the last colon, "8080", parses to 8080. Returns 0 when no entry qualifies.
		/// </summary>
		private int GetProxyPortFor(string scheme)
		{
			if (!(ProxyBypassRules.M(raiseReadErrors)))
			{
				return 0;
			}
			StringTokenizer tokens = new StringTokenizer(ProxyBypassRules.C(raiseReadErrors), ";");
			int port = 0;
			while (tokens.P())
			{
				string entry = tokens.w();
				int separator = entry.IndexOf("=");
				int colon = entry.LastIndexOf(":");
				if (colon > -1 && !((separator >= 0 || scheme.Equals("socks")) && !entry.StartsWith(scheme + "=")))
				{
					return int.Parse(UrlEncoder.e(entry, colon + 1).Trim());
				}
			}
			return port;
		}

		/// <summary>
		/// Applies the entry for scheme and retries with "socks" when proxySettings.U() reads 0.
		/// For "http" the proxy found is moved into proxySettings2 and the firewall is turned off,
		/// so requests go to it as an HTTP proxy and not as a tunnel.
		/// </summary>
		public void SetProxyUrl(string scheme)
		{
			ApplyProxyScheme(scheme);
			if (proxySettings.U() == 0)
			{
				ApplyProxyScheme("socks");
			}
			else if (scheme.Equals("http"))
			{
				// the proxy found for http is used as the proxy server
				proxySettings2.U(proxySettings.F());
				proxySettings2.h(proxySettings.r());
				proxySettings.J(0);
			}
		}

		/// <summary>
		/// Validates the URL, decides between direct, proxy and tunnel, sets the remote host and
		/// port, and logs the route. It runs only when no connection is open, so a reused
		/// connection keeps its earlier route.
		/// </summary>
		private void PrepareConnection(string method)
		{
			string message, via;
			if (urlServer.Length == 0)
			{
				throw new ApiException(152, "No server specified in URL."); //ErrorCode
			}
			if (!(UrlEncoder.o(urlScheme, httpScheme)))
			{
				if (!(UrlEncoder.o(urlScheme, httpsScheme)))
				{
					throw new ApiException(153, "Specified URLScheme (" + urlScheme + ") is invalid."); //ErrorCode
				}
			}
			message = "Sending Request: " + method + " (HTTP " + httpVersion + ") to " + this.GetUrl();
			via = "";
			// With proxySettings2.S() set, proxy entries are looked up per scheme unless
			// ProxyBypassRules.K matches, in which case both the firewall and the proxy server are
			// cleared.
			if (proxySettings2.S())
			{
				if (!(ProxyBypassRules.K(urlServer, urlPort, urlScheme)))
				{
					//use proxy auto config
					this.SetProxyUrl(urlScheme);
				}
				else
				{
					if (proxySettings != null)
					{
						proxySettings.J(0);
					}
					if (proxySettings2.Q().Length > 0)
					{
						proxySettings2.U("");
					}
				}
			}
			// A match in the exceptions list overrides any proxy chosen above.
			if (ProxyBypassRules.I(GetProxyExceptionsList(), urlServer, urlPort, urlScheme))
			{
				if (proxySettings != null)
				{
					proxySettings.J(0);
				}
				if (proxySettings2.Q().Length > 0)
				{
					proxySettings2.U("");
				}
			}
			// A proxy server whose x() value is not 3 is connected to directly. BuildHeaderBlock
			// then puts the absolute URL in the request line under the same condition. With 3 the
			// proxy becomes a tunnel in the switch below.
			if (!(proxySettings2.Q().Length <= 0 || proxySettings2.x(UrlEncoder.o(urlScheme, httpsScheme)) == 3))
			{
				proxySettings.J(0);
				SetRemoteHost(proxySettings2.Q()); //m_host
				SetRemotePort(proxySettings2.J()); //m_port
				via = " via proxy server '" + proxySettings2.Q() + ":" + proxySettings2.J() + "' with credentials '" + proxySettings2.y() + "\\" + MaskPassword(proxySettings2.I()) + "' (" + proxySettings2.D() + ")";
			}
			else
			{
				SetRemoteHost(urlServer); //m_host
				SetRemotePort(urlPort); //m_port
			}
			if (!(UrlEncoder.pz(userAgent)))
			{
				proxySettings.S(userAgent); //m_userAgent
			}
			// Socket proxy type follows the scheme: 3 for http and 1 for https. Any other scheme
			// was rejected at the top of the method.
			if (UrlEncoder.o(urlScheme, httpScheme))
			{
				((ProxySocket)this).SetProxyType(3);
			}
			else if (UrlEncoder.o(urlScheme, httpsScheme))
			{
				((ProxySocket)this).SetProxyType(1);
			}
			else
			{
				throw new ApiException(153, "Specified URLScheme is invalid."); //ErrorCode
			}
			if (!(proxySettings2.Q().Length <= 0))
			{
				switch (proxySettings2.x(UrlEncoder.o(urlScheme, httpsScheme)))
				{
					case 1:
						((ProxySocket)this).SetProxyType(1);
						break;
					case 2:
						((ProxySocket)this).SetProxyType(3);
						break;
					case 3:
						// proxySettings2.U() picks the firewall type for the tunnel. Value 1 also
						// passes the URL path through proxySettings.y.
						switch (proxySettings2.U())
						{
							case 0:
							case 3:
								proxySettings.J(1); //m_firewallType
								break;
							case 1:
								proxySettings.J(8); //m_firewallType
								proxySettings.y(this.GetUrlPath()); //m_authorization
								break;
							case 4:
								proxySettings.J(4); //m_firewallType
								break;
							case 5:
								proxySettings.J(5); //m_firewallType
								break;
						}
						proxySettings.U(proxySettings2.Q()); //m_host
						proxySettings.I(proxySettings2.J()); // m_port
						proxySettings.Q(proxySettings2.y()); //m_user
						proxySettings.M(proxySettings2.I()); //m_password
						break;
				}
			}
			// Once a firewall type is set, the log shows the firewall host in place of the proxy
			// server text built above.
			if (proxySettings.U() != 0)
			{
				via = " via proxy server '" + proxySettings.F() + ":" + proxySettings.r() + "'";  //m_host :m_port
			}
			LogInfo(message + via);
		}

		public virtual string BuildRequestHeaders(string method)
		{
			return BuildHeaderBlock(method, true);
		}

		/// <summary>
		/// Builds the header block, ending with a blank line. Example: GET on port 8080 of server1
		/// at /a gives "GET /a HTTP/1.1", "Host: server1:8080", then the optional headers. With
		/// withRequestLine false (HTTP/2 and the platform client) only header lines are produced.
		/// </summary>
		public string BuildHeaderBlock(string method, bool withRequestLine)
		{
			requestMethod = method;
			// The default port depends on GetProxyType(): 80 when it is 3, 443 otherwise. Only a
			// non-default port is written after the host.
			bool isDefaultPort = urlPort == 80;
			if (GetProxyType() != 3)
			{
				isDefaultPort = urlPort == 443;
			}
			TextBuffer buffer = new TextBuffer();
			if (withRequestLine)
			{
				buffer.K(method + " ");
				if (!(proxySettings2.Q().Length <= 0 || proxySettings2.x(UrlEncoder.o(urlScheme, httpsScheme)) == 3))
				{
					buffer.K(urlScheme + "://" + urlServer);
					if(!isDefaultPort)
					{
						buffer.K(":" + urlPort);
					}
				}
				if (absoluteUri)
				{
					buffer.K(url);
				}
				else
				{
					buffer.K(urlPath);
				}
				buffer.K(" HTTP/" + negotiatedVersion + "\r\n");
			}
			// When otherHeaders begins with "host:" (case as UrlEncoder.o compares it), the
			// caller's own Host line is used. With absoluteUri no Host line is added at all.
			string headerStart = otherHeaders.Length > 4 ? UrlEncoder.E(otherHeaders, 0, 5) : "";
			if (!(UrlEncoder.o(headerStart, "host:") || absoluteUri))
			{
				buffer.K("Host: " + urlServer);
				if (!(isDefaultPort))
				{
					buffer.K(":" + urlPort);
				}
				buffer.K("\r\n");
			}
			if (authorization.Length > 0)
			{
				buffer.K("Authorization: " + authorization + "\r\n");
			}
			if (proxySettings2.M().Length > 0)
			{
				buffer.K("Proxy-Authorization: " + proxySettings2.M() + "\r\n");
			}
			if (accept.Length > 0)
			{
				buffer.K("Accept: " + accept + "\r\n");
			}
			if (allowCompression && acceptEncoding.Length > 0)
			{
				buffer.K("Accept-Encoding: " + acceptEncoding + "\r\n");
			}
			if (from.Length > 0)
			{
				buffer.K("From: " + from + "\r\n");
			}
			if (userAgent.Length > 0)
			{
				buffer.K("User-Agent: " + userAgent + "\r\n");
			}
			if (ifModifiedSince.Length > 0)
			{
				buffer.K("If-Modified-Since: " + ifModifiedSince + "\r\n");
			}
			if (referer.Length > 0)
			{
				buffer.K("Referer: " + referer + "\r\n");
			}
			if (pragma.Length > 0)
			{
				buffer.K("Pragma: " + pragma + "\r\n");
			}
			if (httpVersion.Equals("1.1") || httpVersion.Equals("2.0"))
			{
				if (byteRange.Length > 0)
				{
					buffer.K("Range: bytes=" + byteRange + "\r\n");
				}
				// HTTP/1.1 and 2.0 default to persistent connections, so "close" is sent unless
				// keep-alive, connection authentication or a proxy server is in use. HTTP/1.0
				// instead needs an explicit Keep-Alive.
				if (!keepAlive && !connectionAuth && proxySettings2.Q().Length == 0)
				{
					buffer.K("Connection: close\r\n");
				}
			}
			else if (httpVersion.Equals("1.0"))
			{
				if (keepAlive) buffer.K("Connection: Keep-Alive\r\n");
			}
			// A one-shot raw cookieHeader wins over the stored cookies. Stored cookies are joined
			// with "; ", e.g. "a=1; b=2".
			if (cookieHeader.Length > 0)
			{
				buffer.K("Cookie: ").K(cookieHeader).K("\r\n");
				cookieHeader = "";
			}
			else if (cookies.q() > 0)
			{
				buffer.K("Cookie: ").K(GetCookie(0).ToString());
				int count = cookies.q();
				for (int index = 1; index < count; index++)
				{
					buffer.K("; ").K(GetCookie(index).ToString());
				}
				buffer.K("\r\n");
			}
			AddCustomHeaders(buffer);
			bool noBody;
			// No body source means no body headers, except for actions 2 and 5, which always carry
			// body headers. Actions 1, 3 and 6 never carry them.
			if ((postData == null || postData.Length <= 0) && base.SourceStream == null && (SourcePath == null || SourcePath.Length <= 0))
			{
				noBody = currentAction != 2 && currentAction != 5;
			}
			else
			{
				noBody = false;
			}
			if (!noBody)
			{
				if (currentAction != 1 && currentAction != 3 && currentAction != 6)
				{
					// On an authentication leg where ShouldSendBody is false, Content-Length: 0 is
					// announced and SendHttp1Request sends nothing.
					if (!ShouldSendBody())
					{
						buffer.K("Content-Length: 0\r\n");
					}
					else
					{
						if (contentType.Length > 0)
						{
							buffer.K("Content-Type: " + contentType + "\r\n");
						}
						if (useChunkedEncoding)
						{
							buffer.K("Transfer-Encoding: chunked\r\n");
						}
						else
						{
							// Adds GetConnectionTimeout() to the post-data length.
							// SendHttp1Request and SendHttp2Request compute uploadSize with the
							// same sum, so the announced length and the bytes sent agree.
							long length = postData.Length + GetConnectionTimeout();
							buffer.K("Content-Length: " + length + "\r\n");
						}
					}
				}
			}
			// otherHeaders goes last, verbatim, so it must already end in CRLF; the final CRLF
			// ends the block.
			if (otherHeaders.Length > 0)
			{
				buffer.K(otherHeaders);
			}
			buffer.K("\r\n");
			return buffer.M();
		}

		/// <summary>
		/// Decides whether the body goes with this request. It always does when
		/// postDataAfterNegotiate is off or the platform client is used. For scheme 1 it waits
		/// until one attempt has been made; for 4 and 5 it waits until a challenge token is held,
		/// or for 5 until negotiateComplete. Other schemes always send.
		/// </summary>
		private bool ShouldSendBody()
		{
			if (postDataAfterNegotiate == false)
			{
				return true;
			}
			if (usePlatformClient == true)
			{
				return true;
			}
			switch (Timeout)
			{
				case 1:
					return (authAttempts > 0);
				case 4:
				case 5:
					if ((Timeout == 5 ? negotiateComplete : false))
					{
						return (true);
					}
					return (ntlmChallenge != null && ntlmChallenge.Length > 0);
			}
			return true;
		}

		/// <summary>
		/// Replaces the value of each comma-listed header name with "******" for the SentHeaders
		/// view. The request line is split off when the first CRLF comes before the first colon.
		/// The text is rebuilt only if something was masked, and any exception returns the headers
		/// unchanged.
		/// </summary>
		private string MaskSecureHeaders(string headers, string fields)
		{
			if (UrlEncoder.pz(fields))
			{
				return headers;
			}
			try
			{
				string[] names = UrlEncoder.Q(fields, ",", true);
				if ((names.Length == 0))
				{
					return headers;
				}
				int lineEnd = headers.IndexOf("\r\n");
				int colon = headers.IndexOf(":");
				string requestLine = "";
				string body = headers;
				if (lineEnd < colon)
				{
					requestLine = UrlEncoder.E(headers, 0, lineEnd + "\r\n".Length);
					body = UrlEncoder.e(headers, lineEnd + "\r\n".Length);
				}
				ObjectList entries = new ObjectList();
				HttpHeaderParser.q(entries, body);
				bool masked = false;
				for (int index = 0; index < entries.q(); index++)
				{
					HeaderEntry entry = (HeaderEntry)entries.C(index);
					for (int name = 0; name < names.Length; name++)
					{
						if (entry.n(names[name]))
						{
							entry.L("******");
							masked = true;
							break;
						}
					}
				}
				if (!masked)
				{
					return headers;
				}
				TextBuffer result = new TextBuffer();
				result.K(requestLine);
				for (int index = 0; index < entries.q(); index++)
				{
					HeaderEntry entry = (HeaderEntry)entries.C(index);
					result.K(entry.Q());
					result.K(": ");
					result.K(entry.F());
					result.K("\r\n");
				}
				result.K("\r\n");
				return  result.M() ;
			}
			catch (System.Exception)
			{
				return headers;
			}
		}

		/// <summary>
		/// Produces a flat list of alternating names and values: the :method, :scheme, :path and
		/// :authority pseudo-headers, then the ordinary headers from BuildHeaderBlock minus Host
		/// and Connection. Only port 80 is left out of :authority, so port 443 appears as
		/// "server1:443".
		/// </summary>
		private ObjectList BuildHttp2Headers(string method)
		{
			ObjectList headers = new ObjectList();
			headers.Add(":method");
			headers.Add(method.ToUpper());
			headers.Add(":scheme");
			headers.Add(urlScheme);
			headers.Add(":path");
			if (absoluteUri)
			{
				headers.Add(url);
			}
			else
			{
				headers.Add(urlPath);
			}
			headers.Add(":authority");
			if (urlPort == 80)
			{
				headers.Add(urlServer);
			}
			else
			{
				headers.Add(urlServer + ":" + urlPort);
			}
			sentHeaderBytes = EncodeRequestBytes(method);
			// Splits the header text at CRLF; lines without a colon, such as the final blank line,
			// are skipped.
			string[] lines = UrlEncoder.S(BuildHeaderBlock(method, false), "\r\n");
			for (int index = 0; index < lines.Length; index++)
			{
				string line = lines[index];
				int colon = line.IndexOf(":");
				if (colon < 0)
				{
					continue;
				}
				string name = UrlEncoder.E(line, 0, colon).Trim();
				string value = UrlEncoder.e(line, colon + 1).Trim();
				if (! UrlEncoder.o(name, "Host") && ! UrlEncoder.o(name, "Connection")) {
					headers.Add(name);
					headers.Add(value);
				}
			}
			// sentHeaderBytes first holds the HTTP/1 form and is then replaced by a "name: value"
			// rendering of the exact list sent to the HTTP/2 session.
			string text = "";
			for (int index = 0; index < headers.q(); index += 2)
			{
				string previous = text;
				string[] parts = new string[]{previous, (string)headers.C(index), ": ", (string)headers.C(index + 1), "\r\n"};
				text = string.Concat(parts);
			}
			sentHeaderBytes = TimeSource.k(text);
			return headers;
		}

		/// <summary>
		/// Goes through the virtual BuildRequestHeaders, so a subclass's version is what gets sent
		/// and recorded.
		/// </summary>
		protected internal byte[] EncodeRequestBytes(string method)
		{
			return TimeSource.k(this.BuildRequestHeaders(method));
		}

		/// <summary>
		/// Extension point called after the cookies and before the body headers; the base version
		/// adds nothing.
		/// </summary>
		protected internal virtual void AddCustomHeaders(TextBuffer buffer)
		{
		}

		/// <summary>
		/// Sends the request with HttpWebRequest in place of the socket engine, mapping headers,
		/// credentials and proxies onto it, polling the async calls until they finish, and feeding
		/// the response through ProcessHeader and the same storage modes as the socket path.
		/// </summary>
		private void SendPlatformRequest(string method, bool hasBody)
		{
			// A product of 0 becomes -1 in the request timeouts below, which HttpWebRequest treats
			// as no timeout.
			int timeout = ((ApiClientBase)this).w() * ((ApiClientBase)this).g;
			int protocols = 0;
			int enabled = GetEnabledProtocols();
			{
				// A protocol bit is copied only when every bit of its value is enabled. The
				// IsDefined checks skip values the running framework does not define.
				if ((48 & enabled) == 48)
				{
					protocols |= 48;
				}
				if ((192 & enabled) == 192)
				{
					protocols |= 192;
				}
				if (System.Enum.IsDefined(typeof(System.Net.SecurityProtocolType), 768))
				{
					// TLS 1.1
					if ((768 & enabled) == 768)
					{
						protocols |= 768;
					}
				}
				if (System.Enum.IsDefined(typeof(System.Net.SecurityProtocolType), 3072))
				{
					// TLS 1.2
					if ((3072 & enabled) == 3072)
					{
						protocols |= 3072;
					}
				}
				// SecurityProtocol is a process-wide setting, so it is changed only when at least
				// one protocol matched, and the change affects other requests in the process.
				if (!(protocols == 0))
				{
					//set required Security Protocols.
					System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)protocols;
				}
			}
			// #Set-up Request and Response objects
			string address = urlScheme + "://" + urlServer + ":" + urlPort + urlPath;
			System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new System.Uri(address));
			request.Method = method;
			bool noCredentials = false;
			// Scheme 2 sends the stored Authorization value as is. Schemes 4 and 5 with no user
			// fall back to the process's default credentials.
			if (Timeout == 2)
			{
				request.Headers["Authorization"] = authorization;
			}
			if (((user == null || user.Length == 0)) && (Timeout == 4 || Timeout == 5))
			{
				request.Credentials = System.Net.CredentialCache.DefaultCredentials;
			}
			// #same as ntlm, but using implicit credentials
			else if (!(user == null || user.Length == 0))
			{
				request.Credentials = new System.Net.NetworkCredential(user, password, base.domainName); // #explicit
			}
			else if (!(Timeout == 2))
			{
				noCredentials = true;
			}

			// #Set Request options
			request.AllowAutoRedirect = (followRedirects == 0 ? false : true);
			request.SendChunked = useChunkedEncoding;
			request.KeepAlive = keepAlive;
			request.PreAuthenticate = (authenticateAfterHeader ? false : true);
			if (allowCompression)
			{
				request.AutomaticDecompression = System.Net.DecompressionMethods.GZip | System.Net.DecompressionMethods.Deflate;
			}
			request.Timeout = (timeout == 0 ? -1 : timeout);
			request.ReadWriteTimeout = (timeout == 0 ? -1 : timeout);
			this.AttachCertificateCallback(request);
			if (!(contentType == null || !(contentType.Length > 0)))
			{
				request.ContentType = contentType;
			}
			// With write buffering off, HttpWebRequest needs ContentLength or SendChunked before
			// the body is written; the Content-Length header mapped below supplies it.
			request.AllowWriteStreamBuffering = false;
			sentHeaderBytes = EncodeRequestBytes(method);
			ObjectList headers = new ObjectList();
			// #Set Headers
			HttpHeaderParser.q(headers, BuildHeaderBlock(method, false));
			foreach(HeaderEntry header in headers)
			{
				switch (header.Q())
				{
					case "Authorization":
						if (noCredentials)
						{
							request.Headers[header.Q()] = header.F();
						}
						break;
					case "Connection":
					case "Host":
					case "Proxy-Authorization":
					case "Transfer-Encoding":
						break;
					case "Accept":
						request.Accept = header.F();
						break;
					case "Content-Type":
						request.ContentType = header.F();
						break;
					case "Content-Length":
						request.ContentLength = long.Parse(header.F());
						break;
					case "If-Modified-Since":
						request.IfModifiedSince = System.DateTime.Parse(header.F());
						break;
					case "Referer":
						request.Referer = header.F();
						break;
					case "User-Agent":
						request.UserAgent = header.F();
						break;
					default:
						request.Headers[header.Q()] = header.F();
						break;
				}
			}
			bool proxyApplied = false;
			// apply firewall
			if (proxySettings.P())
			{
				request.Proxy = System.Net.WebProxy.GetDefaultProxy();
				proxyApplied = true;
			}
			else
			{
				switch (proxySettings.U()) //FirewallType
				{
					case 1: //fwTunnel
					case 4: //fwNtlm
					case 5: //fwNegotiate
						request.Proxy = new System.Net.WebProxy(proxySettings.F(), proxySettings.r());
						proxyApplied = true;
						if (!(proxySettings.A() == null || !(proxySettings.A().Length > 0)))
						{
							request.Proxy.Credentials = new System.Net.NetworkCredential(proxySettings.A(), proxySettings.T());
						} // User, Pass
						else
						{
							request.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
						}
						break;
					case 0:
						break;
					default:
						throw new ApiException(118, "Only HTTP/NTLM/NEGOTIATE firewall tunnels are support with platform client.");
				}
			}
			// apply proxy
			if (!proxyApplied)
			{
				if (proxySettings2.S())
				{
					request.Proxy = System.Net.WebProxy.GetDefaultProxy();
				}
				else if (!UrlEncoder.pz(proxySettings2.Q()))
				{
					request.Proxy = new System.Net.WebProxy(proxySettings2.Q(), proxySettings2.J());
					if (!UrlEncoder.pz(proxySettings2.y()))
					{
						request.Proxy.Credentials = new System.Net.NetworkCredential(proxySettings2.y(), proxySettings2.I()); // user, pass
					}
					else
					{
						request.Proxy.Credentials = System.Net.CredentialCache.DefaultCredentials;
					}
				}
			}
			// #Open Connection (non-blocking)
			System.IAsyncResult asyncResult = null;
			// One RequestState serves both async waits; its flag is reset before the response
			// wait.
			RequestState state = new RequestState();
			if (hasBody)
			{
				System.IO.Stream requestStream = null;
				try
				{
					// Polls until OnAsyncComplete sets state.l, calling CheckCancel and hb() on
					// each pass so cancellation can abort the request.
					asyncResult = request.BeginGetRequestStream(OnAsyncComplete, state);
					while (!state.l)
					{
						CheckCancel(request);
						this.hb();
					}
					requestStream = request.EndGetRequestStream(asyncResult);
				}
				catch (System.Net.WebException error)
				{
					throw new ApiException(error, 151, "Cannot get HTTP request stream: " + ApiException.P(error));
				}
				System.IO.Stream streamToDispose = requestStream;
				try
				{
					System.IO.Stream upload = (System.IO.Stream)base.SourceStream;
					bool closeUpload = this.closeStreamAfterTransfer;
					string uploadName = "UploadStream";
					if (upload == null && (SourcePath != null) && (SourcePath.Length > 0))
					{
						try
						{
							upload = new System.IO.FileStream(SourcePath, System.IO.FileMode.Open, System.IO.FileAccess.Read); //#Open Request File
							uploadName = "AttachedFile";
							closeUpload = true;
						}
						catch (System.IO.IOException error)
						{
							throw new ApiException(error, 151, "Cannot open AttachedFile: " + ApiException.P(error));
						}
					}
					//#Write Request
					base.BytesTotal = 0L;
					// The progress total is the post-data length plus the upload stream's Length.
					Slots[0].k = 0L;
					if (!(postData == null))
						Slots[0].k += postData.Length;
					if (!(upload == null))
						Slots[0].k += upload.Length;
					// #Send PostData (optional)
					if (!(postData == null))
					{
						try
						{
							// Writes in pieces of at most 4096 bytes, e.g. 10000 bytes go as 4096,
							// 4096 and 1808, firing a chunk event after each piece.
							int remaining = postData.Length;
							int offset = 0;
							int count = System.Math.Min(remaining, 4096);
							while (count > 0)
							{
								CheckCancel(request);
								requestStream.Write(postData, offset, count);
								if (!(requestCapture == null))
								{
									requestCapture.Q(postData, offset, count);
								}
								base.BytesTotal += count;
								this.OnChunk(0, base.BytesTotal, postData);
								remaining -= count;
								offset += count;
								count = System.Math.Min(remaining, 4096);
							}
						}
						catch (System.IO.IOException error)
						{
							throw new ApiException(error, 151, "Cannot upload data: " + ApiException.P(error));
						}
					}
					// #Send Attached File (optional)
					if (!(upload == null))
					{
						try
						{
							int read = 0;
							byte[] buffer = new byte[4096];
							while ((read = upload.Read(buffer, 0, buffer.Length)) > 0)
							{
								CheckCancel(request);
								requestStream.Write(buffer, 0, read);
								if (!(requestCapture == null))
								{
									requestCapture.Q(buffer, 0, read);
								}
								base.BytesTotal += read;
								OnBlock(0, base.BytesTotal, buffer, 0, read);
							}
						}
						catch (System.IO.IOException error)
						{
							throw new ApiException(error, 151, "Cannot upload " + uploadName + ": " + ApiException.P(error));
						}
						finally
						{
							// Only streams this method opened, or ones marked
							// closeStreamAfterTransfer, are closed.
							if (!(closeUpload == false))
								upload.Close();
						}
					}
				}
				finally
				{
					if (!(streamToDispose == null))
						((System.IDisposable)streamToDispose).Dispose();
				}
			}
			//#Get Response (may throw Exception)
			int statusCode = 0;
			string statusDescription = "";
			// Reset so the response wait below does not finish at once on the flag left by the
			// request-stream wait.
			state.l = false;
			System.Net.HttpWebResponse webResponse = null;
			try
			{
				asyncResult = request.BeginGetResponse(OnAsyncComplete, state);
				while (!state.l)
				{
					CheckCancel(request);
					this.hb();
				}
				webResponse = (System.Net.HttpWebResponse)request.EndGetResponse(asyncResult);
			}
			catch (System.Net.WebException error)
			{
				// When the exception carries no response, the failure is reported as error 151.
				if (!(error.Response == null))
				{
					// any error code (e.g. 4xx,5xx) will also throw this exception, but the response is still available
					webResponse = (System.Net.HttpWebResponse)error.Response;
				}
				else
				{
					throw new ApiException(error, 151, "Cannot retrieve HTTP response: " + ApiException.P(error));
				}
			}
			catch (ApiException error)
			{
				// Rethrown unchanged so an ApiException raised through CheckCancel keeps its own
				// code.
				throw error;
			}
			catch (System.Exception error)
			{
				throw new ApiException(error, 151, "Cannot retrieve HTTP response: " + ApiException.P(error));
			}
			System.Net.HttpWebResponse responseToDispose = webResponse;
			try
			{
				statusCode = (int)webResponse.StatusCode;
				statusDescription = webResponse.StatusDescription;
				// #Fire Transfer Headers Events
				FireStatusLine(GetHttpVersion(), statusCode, statusDescription);
				// The status line is built from the configured version, not from the version the
				// server answered with.
				statusLine = "HTTP/" + GetHttpVersion() + " " + statusCode + " " + statusDescription;
				// #Make Headers Conveniently Accessible
				headers.Clear();
				// Response headers are rebuilt from the framework's collection, one "name: value"
				// line per value, and each is passed to ProcessHeader as on the socket path.
				receivedHeaders.I();
				foreach (string name in webResponse.Headers.Keys)
				{
					string[] values = webResponse.Headers.GetValues(name);
					for (int index = 0; index < values.Length; index++)
					{
						string value = values[index];
						receivedHeaders.K(UrlEncoder.F(name + ": " + value + "\r\n", TimeSource.G()));
						ProcessHeader(name, value);
					}
				}
				try
				{
					try
					{
						System.IO.Stream responseStream = webResponse.GetResponseStream();
						try
						{
							// #Receive Response
							base.GetUseNtlmV2();
							receivedData.I();
							// The same two storage modes as the socket path: output file and
							// outputs when GetNonBlocking() is true, otherwise memory.
							if (GetNonBlocking())
							{
								responseMode = 2;
								if ((FileName != null && FileName.Length > 0))
								{
									this.OpenOutputFile(GetResumeOffset());
								}
							}
							else
							{
								responseMode = 1;
							}
							int read = 0;
							byte[] buffer = new byte[4096];
							while ((read = responseStream.Read(buffer, 0, buffer.Length)) > 0)
							{
								CheckCancel(request);
								long previouslyTransferred = bytesTransferred;
								bytesTransferred += read;
								if (responseMode == 1)
								{
									if (transferredDataLimit > 0L)
									{
										// Keeps at most the bytes left under the limit. Example:
										// limit 5000, 4096 already counted, 4096 read, so
										// min(4096, 904) stores 904; later reads store 0, while
										// bytesTransferred still counts everything.
										read = System.Math.Max(0, System.Math.Min(read, (int)(transferredDataLimit - previouslyTransferred)));
									}
									if (read > 0)
									{
										receivedData.Q(buffer, 0, read);
									}
									this.OnChunk(1, bytesTransferred, UrlEncoder.d(buffer, 0, read));
								}
								else if (responseMode == 2)
								{
									try
									{
										this.WriteToOutputs(buffer, 0, read, IEngineState.ne);
										this.OnChunk(1, bytesTransferred, IEngineState.ne);
									}
									catch (ApiException error)
									{
										// #Handle Error Processing
										responseMode = 0;
										w(error);
										this.P(error);
									}
								}
							}
						}
						finally
						{
							if (!(responseStream == null))
								((System.IDisposable)responseStream).Dispose();
						}
					}
					catch (System.Exception error)
					{
						throw new ApiException(error, 151, "HTTP protocol error. Cannot read reply: " + ApiException.P(error));
					}
				}
				finally
				{
					// The status checks run in a finally block, so they run even after a read
					// error; an exception from ValidateResponse then replaces the read error.
					ValidateResponse();
				}
			}
			finally
			{
				if (!(responseToDispose == null))
					((System.IDisposable)responseToDispose).Dispose();
			}
		}

		/// <summary>
		/// Hooks certificate validation only when HttpWebRequest exposes
		/// ServerCertificateValidationCallback, found once through reflection, and reports through
		/// FireSSLStatus whether the SSLServerAuthentication event will fire.
		/// </summary>
		private void AttachCertificateCallback(System.Net.HttpWebRequest request)
		{
			if (!(callbackTypeLoaded)) {
				callbackTypeLoaded = true;
				callbackProperty = typeof (System.Net.HttpWebRequest).GetProperty("ServerCertificateValidationCallback");
			}
			if (!(callbackProperty == null)) {
				callbackProperty.SetValue(request, new System.Net.Security.RemoteCertificateValidationCallback(ValidateServerCertificate), null);
				FireSSLStatus(".NET 4.5 or higher is present on this system. The SSLServerAuthentication event will be fired.");
			} else {
				FireSSLStatus(".NET 4.5 or higher is not present on this system. The SSLServerAuthentication event will not be fired.");
			}
		}

		private bool ValidateServerCertificate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors) {
			// Starts as accepted only when there are no policy errors; the event handler can
			// overturn this through the shared array slot. The lock on nk makes handler calls run
			// one at a time.
			bool[] accept = {(errors == System.Net.Security.SslPolicyErrors.None)};
			lock (nk)
			{
				FireSSLServerAuthentication(certificate.GetRawCertData(), certificate.Subject, certificate.Issuer, "SslPolicyErrors." + errors.ToString(), accept);
			}
			return accept[0];
		}

		private void CheckCancel(System.Net.HttpWebRequest request)
		{
			if (cancelRequested)
			{
				// Aborts the framework request before signalling cancellation, so pending async
				// calls end.
				request.Abort();
				((IEngineState)this).G(); //# "Operation was canceled."
			}
		}

		private void OnAsyncComplete(System.IAsyncResult result)
		{
			RequestState state = result.AsyncState as RequestState;
			state.l = true;
		}

		protected internal void SendRequest(string method, bool hasBody)
		{
			// The version is checked again here because the HttpVersion setting stores the value
			// before it validates it.
			ValidateHttpVersion(httpVersion); // Check valid http version
			LogDebug("HTTP Method: " + method, "Info");
			LogDebug("HTTP Version: " + httpVersion, "Info");
			this.negotiatedVersion = httpVersion;
			((ProxySocket)this).SetNegotiatedCipher(""); //m_negotiatedALPN
			this.LogVerbose("UsePlatformHTTPClient: " + usePlatformClient, "Info");
			this.LogVerbose("UseInternalSecurityAPI: " + U(), "Info");
			// Exactly one transport path runs per attempt; SendHttp2Request may itself fall back
			// to SendHttp1Request.
			if (httpVersion.Equals("2.0"))
				SendHttp2Request(method, hasBody);
			else
				this.SendHttp1Request(method, hasBody);
		}

		protected internal void SendHttp1Request(string method, bool hasBody)
		{
			// #Set flags
			Slots[1].k = 0L;
			// Per-attempt response state is cleared before connecting, so ValidateResponse never
			// sees the previous attempt's status line.
			statusLine = "";
			wwwAuthenticate = "";
			proxyAuthenticate = "";
			headerList.Clear();
			receivedHeaders.I();

			// #Open the connection
			if (!(IsConnected()))
			{
				// Only a new connection goes through PrepareConnection; an open one is reused as
				// is.
				PrepareConnection(method);
			}
			// methodOverride replaces the verb on the wire after the connection message has logged
			// the original.
			if (!(methodOverride.Length <= 0))
			{
				method = methodOverride;
			}
			if (usePlatformClient)
			{
				cancelRequested = false;
				SendPlatformRequest(method, hasBody);
			}
			else
			{
				if (!(IsConnected()))
				{
					base.GetNtlmCredential();
				}
				sentHeaderBytes = EncodeRequestBytes(method);
				this.LogVerbose("Sending Headers", "Info");
				if (logLevel >= 3)
				{
					this.LogVerbose(UrlEncoder.pd(sentHeaderBytes), "RequestHeaders");
				}
				// The send failure is held, not thrown, so ReceiveResponse still reads whatever
				// the server answered. ReceiveResponse rethrows it when no status line arrived,
				// and otherwise it is rethrown after the finally block.
				System.Exception failure = null;
				try
				{
					// #Write Http request to server
					SendInChunks(sentHeaderBytes, 1);
					// With chunked encoding a flush is requested so each chunk goes out as
					// written. The finally block turns it off again.
					if (useChunkedEncoding)
						SetFlushRequested(true);
					long uploadSize = 0L;
					if(hasBody && ShouldSendBody())
					{
						uploadSize = GetConnectionTimeout() + postData.Length;
					}
					// A body is sent when its size is known and positive, or when chunked encoding
					// is on and a stream supplies data of unknown length.
					if(!(uploadSize <= 0L && (!useChunkedEncoding || base.SourceStream == null)))
					{
						LogDebug("Upload Size: " + uploadSize, "Info");
						Slots[0].k = uploadSize;
						base.BytesTotal = 0L;
						// Skipped while replaying a redirect, so the caller sees a single transfer
						// start.
						if(redirectLocation.Length == 0)
						{
							OnCode(0);
						}
						if(!(postData.Length == 0))
						{
							LogDebug("Preparing PostData", "Info");
							// Post data goes first, then the upload stream or else the file at
							// SourcePath, all in one body.
							SendBody(new ByteArrayStream(postData), "PostData", true);
						}
						if(!(base.SourceStream == null))
						{
							SendBody(base.SourceStream, "UploadStream", this.closeStreamAfterTransfer);
							// A stream closed by SendBody is dropped, so a retry does not send a
							// closed stream again.
							if(!(this.closeStreamAfterTransfer == false))
							{
								base.SourceStream = null;
							}
						}
						else if(!(SourcePath == null || !(SourcePath.Length > 0)))
						{
								try
								{
									SendBody(new BufferedStream(new FileReader(SourcePath)), "AttachedFile", true);
								}
								catch(System.IO.IOException error)
								{
									throw new ApiException(error, 151, "Cannot open AttachedFile: " + ApiException.P(error));
								}
						}
						// The zero-size chunk ends a chunked body.
						if(useChunkedEncoding)
						{
							WriteString("0\r\n\r\n", 1);
							LogDebug("Sending Chunk: 0\r\n\r\n", "Info");
						}
						if(redirectLocation.Length == 0)
						{
							OnProgress(0);
						}
					}
					LogDebug("Request Sent", "Info");
				}
				catch(System.Exception error)
				{
					failure = error;
				}
				finally
				{
					this.ReceiveResponse(failure);
					SetFlushRequested(false);
				}
				if (!(failure == null))
				{
					throw new ApiException(failure);
				}
			}
		}

		protected internal void SendHttp2Request(string method, bool hasBody)
		{
			headerList.Clear();
			receivedHeaders.I();
			if (!(IsConnected()))
			{
				PrepareConnection(method);
			}
			if (!(methodOverride.Length <= 0))
			{
				method = methodOverride;
			}
			if (!(IsConnected()))
			{
				// Connects with engine state temporarily changed through F(true) when
				// Tls12Session.H is false. The saved nl value is restored in finally even if
				// connecting throws.
				bool saved = nl;
				if (!(Tls12Session.H))
				{
					((IEngineState)this).F(true);
				}
				try
				{
					base.GetNtlmCredential();
				}
				finally
				{
					((IEngineState)this).F(saved);
				}
			}
			bool supportsH2 = false;
			if (!(((ProxySocket)this).GetNegotiatedCipher().Length <= 0))
			{
				LogDebug("Received ALPN: " + ((ProxySocket)this).GetNegotiatedCipher(), "Info");
				// The negotiated value may list several protocols separated by commas; HTTP/2 is
				// used only if one is exactly "h2".
				string[] protocols = UrlEncoder.S(((ProxySocket)this).GetNegotiatedCipher(), ",");
				for (int index = 0; index < protocols.Length; index++)
				{
					if (protocols[index].Equals("h2"))
					{
						supportsH2 = true;
						break;
					}
				}
			}
			if (!(supportsH2))
			{
                // Without h2 the request either fails at once when AllowHTTPFallback is off, or
                // falls back to HTTP/1.1 when IsProxyEnabled() is true; otherwise it fails with
                // the plaintext error.
                if(! allowHttpFallback)
                {
                    throw new ApiException(161, "Server does not support HTTP/2 and AllowHTTPFallback is False.");
                }
                if(IsProxyEnabled())
                {
                    FireSSLStatus("Server does not support ALPN protocol h2. Falling back to HTTP/1.1");
                }
                else
                {
                    throw new ApiException(161, "Plaintext URLs are not supported over HTTP/2.");
                }
                // Recorded so NotifyDataReceived parses the reply as HTTP/1.
                this.negotiatedVersion = "1.1";
				this.SendHttp1Request(method, hasBody);
			}
			else
			{
				try
				{
					http2.S();
					if (useChunkedEncoding)
					{
						SetFlushRequested(true);
					}
					long uploadSize = 0L;
					if (hasBody && ShouldSendBody())
					{
						uploadSize = GetConnectionTimeout() + postData.Length;
					}
					ObjectList headers = this.BuildHttp2Headers(method);
					// The second argument is true exactly when no body follows, the same condition
					// as the body block below.
					http2.I(headers, uploadSize <= 0L && (!useChunkedEncoding || base.SourceStream == null));
					if (!(uploadSize <= 0L && (!useChunkedEncoding || base.SourceStream == null)))
					{
						LogDebug("Upload Size: " + uploadSize, "Info");
						Slots[0].k = uploadSize;
						base.BytesTotal = 0L;
						if (redirectLocation.Length == 0)
						{
							OnCode(0);
						}
						if (!(postData.Length == 0))
						{
							LogDebug("Preparing PostData", "Info");
							SendHttp2Body(new ByteArrayStream(postData), "PostData", true);
						}
						if (!(base.SourceStream == null))
						{
							SendHttp2Body(base.SourceStream, "UploadStream", this.closeStreamAfterTransfer);
							if (!(this.closeStreamAfterTransfer == false))
							{
								base.SourceStream = null;
							}
						}
						else if (!(SourcePath == null) && (SourcePath.Length > 0))
						{
							try
							{
								SendHttp2Body(new BufferedStream(new FileReader(SourcePath)), "AttachedFile", true);
							}
							catch (System.IO.IOException error)
							{
								throw new ApiException(error, 151, "Cannot open AttachedFile: " + ApiException.P(error));
							}
						}
						http2.k(null, 0, 0, true); //#completes body
					}
					LogDebug("Request Sent", "Info");
					// Receiving is switched on and the loop polls until HandleEvent, on the
					// completion event, sets requestState to 4, or the connection drops.
					SetReceiveEnabled(true);
					while (IsConnected() && !(this.requestState == 4))
					{
						this.hb();
					}
				}
				catch (System.Exception error)
				{
					throw new ApiException(error);
				}
				try
				{
					// OnProgress(0) fires in the finally block even when ValidateResponse throws.
					http2.e(); //#disposes active streams
					ValidateResponse();
				}
				finally
				{
					OnProgress(0);
				}
			}
		}

		/// <summary>
		/// Streams a body over the HTTP/1 socket. With chunked encoding each read becomes a size
		/// line built by pN(read), the data, and IEngineState.H. The source is closed afterwards
		/// when close is set.
		/// </summary>
		private void SendBody(CsvReader source, string name, bool close)
		{
			try {
				int read=0;
				byte[] buffer=null;
				// Chunk payloads use the configured chunkSize, for example 16384; a non-positive
				// chunkSize or plain bodies use 8 KB buffers.
				if(useChunkedEncoding && chunkSize > 0) {
					buffer = new byte[chunkSize];
				} else {
					buffer = new byte[8*1024];
				}
				LogDebug("Sending Body: ", "Info");
				while ((read = source.u(buffer, 0, buffer.Length)) > 0) {
					if(useChunkedEncoding) {
						if (logLevel >= 3)
						{
							this.LogVerbose(UrlEncoder.pN(read) + "\r\n", "RequestBody");
						}
						WriteString(UrlEncoder.pN(read) + "\r\n", 1);
					}
					if (logLevel >= 3)
					{
						this.LogVerbose(UrlEncoder.o(buffer, 0, read), "RequestBody");
					}
					SendChunkedRange(buffer, 0, read, 2);
					if(useChunkedEncoding) {
						if (logLevel >= 3)
						{
							this.LogVerbose("\r\n", "RequestBody");
						}
						SendInChunks(IEngineState.H, 1);
					}
				}
			} catch (System.Exception error) {
				string message = "Cannot upload " + name + ": " + ApiException.P(error);
				throw new ApiException(error, 151, message);
			} finally {
				// IOException on close is ignored so it cannot hide an upload error or a
				// successful send.
				if(!(close == false)) {
					try {
						source.K();
					} catch (System.IO.IOException) {
					}
				}
			}
		}

		/// <summary>
		/// HTTP/2 counterpart of SendBody. The buffer size comes from http2.U().o(), which the
		/// ChunkSize setting also updates; each read goes to http2.k with false, and the caller
		/// sends the final call with true.
		/// </summary>
		private void SendHttp2Body(CsvReader source, string name, bool close)
		{
			try
			{
				LogDebug("Sending Body: ", "Info");
				int read = 0;
				byte[] buffer = null;
				buffer = new byte[http2.U().o()];
				while ((read = source.u(buffer, 0, buffer.Length)) > 0)
				{
					if (logLevel >= 3)
					{
						this.LogVerbose(UrlEncoder.pa(UrlEncoder.U(8, buffer, 0, read, true)), "RequestBody");
					}
					http2.k(buffer, 0, read, false);
				}
			}
			catch (System.Exception error)
			{
				string message = "Cannot upload " + name + ": " + ApiException.P(error);
				throw new ApiException(error, 151, message);
			}
			finally
			{
				if (!(close == false))
				{
					try
					{
						source.K();
					}
					catch (System.IO.IOException)
					{
					}
				}
			}
		}

		/// <summary>
		/// Returns the second whitespace token, e.g. "404" from "HTTP/1.1 404 Not Found". A line
		/// with fewer tokens or a null line throws error 151.
		/// </summary>
		protected internal string GetStatusCode(string line)
		{
			try
			{
				StringTokenizer tokens = new StringTokenizer(line);
				tokens.w(); // #[HTTP/1.x]
				return tokens.w(); // #status-code
			}
			catch (System.Exception)
			{
				string message = "Http protocol error. Cannot parse status line";
				if (!(line == null))
				{
					message = message + " \"" + line + "\"";
				}
				message = message + ".";
				throw new ApiException(151, message);
			}
		}

		/// <summary>
		/// Returns the text one character past the code, e.g. "Not Found" from "HTTP/1.1 404 Not
		/// Found"; returns "" when parsing fails.
		/// </summary>
		protected internal string GetStatusDescription(string line)
		{
			try
			{
				StringTokenizer tokens = new StringTokenizer(line);
				tokens.w(); // #[HTTP/1.x]
				string code = tokens.w(); // #status-code
				return UrlEncoder.e(line, line.IndexOf(code) + code.Length + 1);
			}
			catch (System.Exception)
			{
				return "";
			}
		}

		private void ReceiveResponse(System.Exception failure)
		{
			try
			{
				// Drives the socket receive for one response. Outer loop: status lines, repeated
				// while interim 1xx responses send requestState back to 0. Inner loop: headers,
				// until NotifyDataReceived moves past state 1. Then it waits for the body.
				transport.pK(true);
				this.requestState = 0;
				FireTransferEvent(true, 0L);
				// # Wait until we've received reply
				while (IsConnected() && this.requestState == 0)
				{
					LogDebug("Response Received", "Info");
					// statusLine is taken from SendCommand for parsing and event firing, then
					// replaced by the base field response.
					statusLine = SendCommand(0, ((ProxySocket)this).GetTextEncoding());
					try
					{
						string code = GetStatusCode(statusLine);
						string description = this.GetStatusDescription(statusLine);
						FireStatusLine(GetHttpVersion(), int.Parse(code.Trim()), description);
						LogDebug("Status Line: " + statusLine, "Info");
					}
					catch (System.FormatException)
					{
						string message = "Http protocol error. Cannot parse response code in \"" + response + "\".";
						throw new ApiException(151, message);
					}
					statusLine = response;
					receivedHeaders.I();
					headerList.Clear();
					this.requestState = 1;
					SetReceiveEnabled(true);
					while (IsConnected() && this.requestState == 1)
					{
						this.hb();
					}
				}
				// A stored error nj is thrown only when sending succeeded; otherwise the send
				// failure takes priority below.
				if (failure == null && nj != null)
				{
					throw nj;
				}
				//# Wait until the transfer is complete
				while (IsConnected())
				{
					// A HEAD (action 3) stops once the headers are done and state 2 is reached,
					// because no body will follow.
					if (this.requestState == 3 || (currentAction == 3 && this.requestState == 2))
					{
						break;
					}
					this.hb();
				}
				LogDebug("Transfer Complete", "Info");
				LogInfo(string.Concat(new object[] {"Response: ", statusLine, ", ", bytesTransferred, " Bytes Transferred"}));
				// The send failure is rethrown only when no status line was read; otherwise
				// ValidateResponse judges the reply.
				if (!(failure == null || !UrlEncoder.pz(statusLine)))
				{
					throw new ApiException(failure);
				}
				ValidateResponse();
			}
			finally
			{
				SetReceiveEnabled(false);
				transport.pK(false);
			}
			// The final progress event is left out while a redirect is pending.
			if (redirectLocation.Length == 0)
			{
				OnProgress(1);
			}
		}

		/// <summary>
		/// Turns an unacceptable reply into an exception that PerformAction uses to decide on
		/// redirects or authentication retries. Besides the status code it rejects challenges that
		/// arrive when authentication is set to none.
		/// </summary>
		private void ValidateResponse()
		{
			string code = GetStatusCode(statusLine);
			string message;
			if (!(wwwAuthenticate.Length <= 0 || Timeout != 3))
			{
				throw new ApiException(160, "Server requires authentication and AuthScheme was set to authNone."); //ErrorCode
			}
			if (!(proxyAuthenticate.Length <= 0 || proxySettings2.U() != 3))
			{
				throw new ApiException(160, "Server requires proxy authentication and proxy AuthScheme was set to authNone."); //ErrorCode
			}
			// #Validate Response Codes
			if (!(byteRange.Length <= 0 || code.Equals("206")))
			{
				// A Range request must get 206, or the reply is rejected.
				message = "HTTP protocol error. "+code+" "+this.GetStatusDescription(statusLine);
				throw new ApiException(151, message);
			}
			if (!(code.StartsWith("2") || code.Equals("101")))
			{
				// 304 and 305 on GET or HEAD are final answers, so any captured Location is
				// dropped and HandleRedirect will not follow it.
				if ((currentAction == 1 || currentAction == 3) && (code.Equals("304") || code.Equals("305")))
				{
					redirectLocation = "";
				}
				// 303, or 302 with GetOn302Redirect, turns the retry into a GET without a body.
				// The upload stream is closed if it is owned and then dropped.
				if (code.Equals("303") || (code.Equals("302") && getOn302Redirect))
				{
					currentAction = 1; //#Let GetOn302Redirect Occur.
					postData = IEngineState.ne;
					if (this.closeStreamAfterTransfer && base.SourceStream != null)
					{
						try {
							base.SourceStream.K();
						} catch (System.IO.IOException) {
						}
					}
					base.SourceStream = null;
				}
				// For "HTTP/1.1 404 Not Found" the message is "HTTP protocol error. 404 Not
				// Found."; 407 gets code 157 so PerformAction can route it to proxy
				// authentication.
				message = "HTTP protocol error. " + UrlEncoder.e(statusLine, statusLine.IndexOf(' ') + 1) + ".";
				if (code.Equals("407"))
					throw new ApiException(157, "Proxy error: " + message);
				throw new ApiException(151, message);
			}
		}

		private long ParseLength(string value, int radix)
		{
			try
			{
				// Radix 16 reads chunk sizes, e.g. "1a" gives 26. Negative or unparsable values
				// throw error 151.
				long length = radix != 10 ? System.Convert.ToInt64(value, radix) : long.Parse(value);
				if (!(length < 0L))
				{
					return length;
				}
			}
			catch (System.Exception)
			{
			}
			string message = "HTTP protocol error. Value " + value + " not valid.";
			throw new ApiException(151, message); //ErrorCode
		}

		/// <summary>
		/// Any nonempty challenge sets connectionAuth. For NTLM or Negotiate the first token
		/// becomes ntlmScheme and the second, if present, ntlmChallenge: "NTLM abc" gives "NTLM"
		/// and "abc", while a bare "NTLM" gives an empty token.
		/// </summary>
		private void ParseAuthChallenge(string challenge)
		{
			if (challenge.Length == 0)
			{
				return ;
			}
			connectionAuth = true;
			string lower = challenge.ToLower();
			if (lower.StartsWith("ntlm") || lower.StartsWith("negotiate"))
			{
				StringTokenizer tokens = new StringTokenizer(challenge);
				ntlmScheme = tokens.w();
				if (tokens.P())
				{
					ntlmChallenge = tokens.w();
				}
				else
				{
					ntlmChallenge = "";
				}
			}
		}

		/// <summary>
		/// Records a response header, then acts on known names. Names are compared lowercased with
		/// StartsWith, so "content-length" also matches longer names that begin with it.
		/// </summary>
		private void ProcessHeader(string name, string value)
		{
			AddResponseHeader(name, value);
			name = name.ToLower();
			// An HTTP/2 ":status" pseudo-header stands in for the status line.
			if (name.Equals(":status"))
			{
				int code = int.Parse(value.Trim());
				string description = Http2Session.r(code);
				statusLine = "HTTP/" + GetHttpVersion() + " " + value + " " + description;
				FireStatusLine(GetHttpVersion(), code, description);
			}
			else if (name.StartsWith("location") && followRedirects != 0)
			{
				// Location is taken only from 3xx replies; status parse errors are ignored.
				try
				{
					if (GetStatusCode(statusLine).StartsWith("3"))
					{
						redirectLocation = value;
					}
				}
				catch (ApiException)
				{
				}
			}
			else if (name.StartsWith("www-authenticate"))
			{
				// Scheme 7 accepts any offered scheme; otherwise only the configured one is taken.
				// A later matching header replaces an earlier one. The NTLM fallback applies only
				// while nothing has been recorded yet.
				string lower = value.ToLower();
				if ((Timeout == 7 || Timeout == 0) && lower.IndexOf("basic") > -1)
				{
					wwwAuthenticate = value;
					ParseAuthChallenge(wwwAuthenticate);
				}
				else if ((Timeout == 7 || Timeout == 1) && lower.IndexOf("digest") > -1)
				{
					wwwAuthenticate = value;
					digest.S(wwwAuthenticate);
				}
				else if ((Timeout == 7 || Timeout == 4) && lower.IndexOf("ntlm") > -1)
				{
					wwwAuthenticate = value;
					ParseAuthChallenge(wwwAuthenticate);
				}
				else if ((Timeout == 7 || Timeout == 5) && lower.IndexOf("negotiate") > -1)
				{
					wwwAuthenticate = value;
					ParseAuthChallenge(wwwAuthenticate);
				}
				else if ((allowNtlmFallback && Timeout == 5) && UrlEncoder.pz(wwwAuthenticate) && (lower.IndexOf("ntlm") > -1))
				{
					wwwAuthenticate = value;
					ParseAuthChallenge(wwwAuthenticate);
				}
			}
			else if (name.StartsWith("proxy-authenticate"))
			{
				// The same selection for proxy challenges, where 6 accepts any scheme and 4 covers
				// both NTLM and Negotiate.
				int scheme = proxySettings2.U();
				string lower = value.ToLower();
				if ((scheme == 6 || scheme == 0) && lower.IndexOf("basic") > -1)
				{
					proxyAuthenticate = value;
					ParseAuthChallenge(proxyAuthenticate);
				}
				else if ((scheme == 6 || scheme == 1) && lower.IndexOf("digest") > -1)
				{
					proxyAuthenticate = value;
					proxyDigest.S(proxyAuthenticate);
				}
				else if ((scheme == 6 || scheme == 4) && (lower.IndexOf("ntlm") > -1 || lower.IndexOf("negotiate") > -1))
				{
					proxyAuthenticate = value;
					ParseAuthChallenge(proxyAuthenticate);
				}
			}
			// #Check for compression
			else if (allowCompression && name.StartsWith("content-encoding"))
			{
				// gzip is checked before deflate. A match creates a fresh inflater and a 64 KB
				// work buffer and re-arms gzip header parsing.
				if (value.IndexOf("gzip") > -1)
				{
					compression = CompressionType.b;
				}
				else if (value.IndexOf("deflate") > -1)
				{
					compression = CompressionType.F;
				}
				if (!(compression == -1))
				{
					inflater = new Inflater();
					inflateOutput = new DeflateOutput();
					inflateBuffer = new byte[1024 * 64];
					gzipHeaderSkipped = false;
				}
			}
			else if (name.StartsWith("content-length") && bodyEncoding == 0)
			{
				// #ContentLength Header Found
				try
				{
					// Content-Length counts only while no encoding is known. A later
					// Transfer-Encoding: chunked overrides it, while a Content-Length after
					// chunked is ignored.
					remainingLength = this.ParseLength(value.Trim(), 10);
					Slots[1].k = remainingLength;
					bodyEncoding = 1; //#Content-Length used
				}
				catch (ApiException error)
				{
					// An invalid length is recorded through P(error), the connection is handled
					// with ConnectWithReuse(false), and the error is stored through w(error).
					this.P(error);
					try
					{
						ConnectWithReuse(false);
					}
					catch (ApiException)
					{
					}
					w(error);
				}
			}
			else if (name.StartsWith("transfer-encoding"))
			{
				if (UrlEncoder.o(value.Trim(), "chunked"))
					bodyEncoding = 2; //#Transfer-Encoding: Chunked used
			}
			else if (name.StartsWith("content-type"))
			{
				// Keeps only the media type, e.g. "text/html; charset=utf-8" becomes "text/html".
				int end = value.IndexOf(";");
				if (end == -1)
				{
					end = value.Length;
				}
				returnedContentType = UrlEncoder.E(value, 0, end);
			}
			else if (name.StartsWith("set-cookie"))
			{
				// Unparsable Set-Cookie values (null from Cookie.o) are ignored.
				Cookie cookie = Cookie.o(value);
				if (!(cookie == null))
				{
					StoreCookie(cookie);
				}
			}
		}

		/// <summary>
		/// Socket data entry point. Behaviour depends on requestState and, for bodies, on
		/// bodyEncoding. When both the configured and the negotiated version are 2.0, the bytes
		/// belong to the HTTP/2 session and are handed over untouched.
		/// </summary>
		public override void NotifyDataReceived(byte[] data, bool isLine)
		{
			if (httpVersion.Equals("2.0") && this.negotiatedVersion.Equals("2.0"))
			{
				http2.F(data, isLine);
				return;
			}
			switch (this.requestState)
			{
				case 1: //#Headers
					// A nonempty line is a header: it is kept in receivedHeaders, split into name
					// and value, and processed. The empty line ends the header block.
					if (data.Length > 0)
					{
						receivedHeaders.K(data).T(IEngineState.H);
						string line = UrlEncoder.pi(data);
						string name = HttpHeaderParser.h(line);
						string value = HttpHeaderParser.b(line);
						this.LogVerbose(line, "ResponseHeaders");
						ProcessHeader(name, value);
					}
					else
					{
						try
						{
							bool isFinal;
							// Interim responses such as "100 Continue" are not final; only 101
							// among 1xx is. An interim reply sends the state back to 0 so
							// ReceiveResponse reads the next status line.
							if (statusLine.Length != 0)
							{
								isFinal = GetStatusCode(statusLine).StartsWith("1") ? GetStatusCode(statusLine).StartsWith("101") : true;
							}
							else
							{
								isFinal = false;
							}
							if (!isFinal)
							{
								bodyEncoding = 0;
								this.requestState = 0;
								SetReceiveEnabled(false);
								break;
							}
						}
						catch (ApiException error)
						{
							this.P(error);
						}
						// A Content-Length of 0, or status 204, 304 or 101, means there is no
						// body, so the transfer ends here with state 3.
						int code = int.Parse(GetStatusCode(statusLine).Trim());
						authChallenge = code == 401 || code == 407;
						bool hasBody;
						if (bodyEncoding != 1 || remainingLength != 0L)
						{
							hasBody = code != 204 && code != 304 && code != 101;
						}
						else
						{
							hasBody = false;
						}
						if (!hasBody)
						{
							this.requestState = 3;
							FireTransferEvent(true, 0L);
							break;
						}
						this.requestState = 2;
						// The destination is chosen only for a reply that will be kept. Only 200,
						// 201 and 206, or any code when a byte range was asked for, may go to the
						// file; other codes go to memory.
						if (redirectLocation.Length == 0)
						{
							bool saveToFile = GetNonBlocking();
							bool storable;
							switch (code)
							{
								case 200:
								case 201:
								case 206:
									storable = true;
									break;
								default:
									storable = byteRange.Length != 0;
									break;
							}
							if (!(storable))
							{
								saveToFile = false;
							}
							if (saveToFile)
							{
								responseMode = 2;
								if (!(FileName.Length == 0))
								{
									try
									{
										this.OpenOutputFile(GetResumeOffset());
									}
									catch (ApiException error)
									{
										w(error);
										this.P(error);
									}
								}
							}
							else
							{
								responseMode = 1;
							}
							OnCode(1);
						}
						// For non-chunked bodies the next read asks for at most GetMaxLineLength()
						// bytes, or exactly the remaining length when that is smaller. Chunked
						// bodies stay in line mode to read the size line.
						if (!(bodyEncoding == 2))
						{
							if ((bodyEncoding == 1 ? remainingLength >= GetMaxLineLength() : true))
							{
								FireTransferEvent(false, (long)GetMaxLineLength());
							}
							else
							{
								FireTransferEvent(false, remainingLength);
							}
						}
					}
					break;
				case 2: //#Body
					if (bodyEncoding == 2 && isLine == true)
					{
						if (data.Length > 0)
						{
							try
							{
								// The size line is hex with an optional extension, e.g. "1a;x=y"
								// gives 26. Size 0 moves on to trailers (state 4); anything else
								// enters the chunk (state 3).
								string size = UrlEncoder.pi(data).Trim();
								if (logLevel >= 3)
								{
									this.LogVerbose(size, "ResponseBody");
								}
								int extension = size.IndexOf(";"); //#Parse chunk size ignoring any chunk-ext.
								if (!(extension <= 0))
								{
									size = UrlEncoder.E(size, 0, extension);
								}
								remainingLength = this.ParseLength(size, 16);
								if (remainingLength == 0L)
								{
									bodyEncoding = 4;
								}
								else
								{
									bodyEncoding = 3;
									FireTransferEvent(false, remainingLength);
								}
							}
							catch (ApiException error)
							{
								// A bad size line closes the connection through ConnectCore and
								// stores the error through w.
								try
								{
									ConnectCore(false, false);
								}
								catch (ApiException)
								{
								}
								w(error);
							}
						}
					}
					else if (bodyEncoding == 4)
					{
						// #ParseTrailerHeader
						if (data.Length > 0)
						{
							// Trailer lines join receivedHeaders. They are added to the header
							// list only when no redirect is pending. The empty line ends the
							// message.
							receivedHeaders.K(data).T(IEngineState.H);
							string line = UrlEncoder.pi(data);
							string name = HttpHeaderParser.h(line);
							string value = HttpHeaderParser.b(line);
							this.LogVerbose("Header: " + line, "ResponseHeaders");
							if (redirectLocation.Length == 0)
							{
								AddResponseHeader(name, value);
							}
						}
						else
						{
							//#EOM
							this.requestState = 3;
						}
					}
					else
					{
						// Body bytes for a response that will be kept.
						if (redirectLocation.Length == 0)
						{
							//#ReadInData
							int length = data.Length;
							// For length-delimited data the count is clamped to what is still
							// expected, e.g. 512 bytes with 300 left counts 300 and leaves 0. The
							// clamp changes only the counters, not the bytes passed on.
							if ((bodyEncoding == 3 ? true : bodyEncoding == 1))
							{
								length = (int)System.Math.Min((long)length, remainingLength);
								remainingLength = remainingLength - length;
							}
							bool[] complete = {true};
							int received = length;
							// An incomplete gzip header leaves complete false. The bytes wait in
							// gzipHeaderBuffer and the next block is requested without delivering
							// anything.
							data = Decompress(data, complete);
							if (!(complete[0] == true))
							{
								RequestNextBlock();
								break;
							}
							length = data.Length;
							// The limit is applied to the inflated size, while bytesTransferred
							// below counts the raw bytes received.
							if (responseMode == 1 && transferredDataLimit > 0L)
							{
								length = System.Math.Min(length, (int)(transferredDataLimit - bytesTransferred)); //#Truncate transferred amount to maxTransferredData
							}
							bytesTransferred = bytesTransferred + received;
							if (logLevel >= 3)
							{
								this.LogVerbose(UrlEncoder.pa(data), "ResponseBody");
							}
							if (responseMode == 1)
							{
								if (length > 0)
								{
									receivedData.Q(data, 0, length);
								}
								// Bytes of a 401 or 407 reply are still stored, but no chunk event
								// fires for them.
								if (authChallenge == false)
								{
									this.OnChunk(1, bytesTransferred, data);
								}
							}
							else if (responseMode == 2)
							{
								try
								{
									WriteToOutputs(data, 0, length, IEngineState.ne);
									if (authChallenge == false)
									{
										this.OnChunk(1, bytesTransferred, IEngineState.ne);
									}
								}
								catch (ApiException error)
								{
									responseMode = 0;
									w(error);
									this.P(error);
								}
							}
						}
						else
						{
							// While a redirect is pending the body is only counted;
							// RequestNextBlock uses that count to stop reading.
							bytesTransferred = bytesTransferred + data.Length;
							if (logLevel >= 3)
							{
								this.LogVerbose(UrlEncoder.pa(data), "ResponseBody");
							}
						}
						RequestNextBlock();
					}
					break;
			}
		}

		/// <summary>
		/// Inflates a body block when compression was announced and otherwise returns it unchanged.
		/// For gzip the header is first removed from the buffered bytes. When complete is null (the
		/// HTTP/2 path) an incomplete header cannot be reported and data is returned as given.
		/// </summary>
		private byte[] Decompress(byte[] data, bool[] complete)
		{
			bool canReport = complete != null && complete.Length > 0;
			if (inflater != null)
			{
				if (!(compression != CompressionType.b || gzipHeaderSkipped))
				{
					//#Trim Gzip header from data stream
					gzipHeaderBuffer.T(data);
					// The fixed gzip header is 10 bytes: 2 magic, 1 method, 1 flags, 4 mtime, 1
					// XFL, 1 OS. Each length check returns early until enough bytes are buffered.
					int pos = 0;
					byte[] header = gzipHeaderBuffer.S();
					if ((pos + 3) > header.Length)
					{
						if (!(canReport == false))
							complete[0] = false;
						return data;
					}
					bool valid;
					if (header[pos++] == 31 && header[pos++] == 139) valid = header[pos++] == 8; else valid = false;
					if (!(valid))
					{
						throw new ApiException(102, "The GZIP header is invalid."); //ErrorCode
					}
					// After the 3 bytes read above, 7 more are needed to complete the 10 fixed
					// bytes.
					if ((pos + 7) > header.Length)
					{
						if (!(canReport == false))
							complete[0] = false;
						return data;
					}
					int flags = header[pos++];
					if (!((flags & 208) == 0))
					{
						throw new ApiException(102, "The GZIP header is invalid."); //ErrorCode
					}
					pos += 4; //#mtime
					pos++; //#XFL
					pos++; //#OS
					if (!((flags & 4) == 0))
					{
						if ((pos + 2) > header.Length)
						{
							if (!(canReport == false))
								complete[0] = false;
							return data;
						}
						int value = header[pos++];
						if (value == -1)
						{
							throw new ApiException(102, "The GZIP header is invalid."); //ErrorCode
						}
						byte low = (byte)(value & 255);
						value = header[pos++];
						if (value == -1)
						{
							throw new ApiException(102, "The GZIP header is invalid."); //ErrorCode
						}
						byte high = (byte)(value & 255);
						// XLEN is little-endian, e.g. low 16 and high 1 give 16 + 256 = 272 extra
						// bytes to skip.
						int extraLength = low + (high << 8);
						if ((pos + extraLength) > header.Length)
						{
							if (!(canReport == false))
								complete[0] = false;
							return data;
						}
						for (int index = 0; index < extraLength; index++)
						{
							pos++; //#Skip XLEN Bytes
						}
					}
					// File name and comment fields end with a zero byte. Reaching the end of the
					// buffer first means the header is not complete yet.
					if (!((flags & 8) == 0))
					{
						while (pos < header.Length && header[pos++] != 0)
						{
						}
						if (pos >= header.Length)
						{
							if (!(canReport == false))
								complete[0] = false;
							return data;
						}
					}
					if (!((flags & 16) == 0))
					{
						while (pos < header.Length && header[pos++] != 0)
						{
						}
						if (pos >= header.Length)
						{
							if (!(canReport == false))
								complete[0] = false;
							return data;
						}
					}
					// The optional header CRC is 2 bytes.
					if (!((flags & 2) == 0))
					{
						if ((pos + 2) > header.Length)
						{
							if (!(canReport == false))
								complete[0] = false;
							return data;
						}
						pos++; // #skipChar
						pos++; // #skipChar
					}
					// Whatever follows the header becomes the first inflater input; the buffer is
					// cleared so it is not parsed again.
					gzipHeaderSkipped = true;
					data = UrlEncoder.d(header, pos, header.Length - pos);
					gzipHeaderBuffer.I();
				}
				// Feeds the block, then drains the inflater through the 64 KB buffer until its w()
				// reads 0, collecting output in inflateOutput, which is read out and then reset
				// with n().
				inflater.a(data, 0, data.Length);
				int count = 0;
				do
				{
					count = inflater.Q(inflateBuffer, 0, inflateBuffer.Length);
					inflateOutput.g(inflateBuffer, 0, count);
				}
				while (inflater.w() > 0);
				data = inflateOutput.x();
				inflateOutput.n();
			}
			return data;
		}

		/// <summary>
		/// Receives HTTP/2 session events. 0 brings a header name and value, 1 means the headers
		/// are complete, 2 brings body bytes, and 3 marks the response complete. It does the same
		/// bookkeeping as NotifyDataReceived.
		/// </summary>
		public void HandleEvent(int kind, object payload)
		{
			if (kind == 0)
			{
				// #Response header
				string name = (string)((ObjectList)payload).C(0);
				// The header arrives as a two-item list, name then value, and is recorded in the
				// same form as an HTTP/1 line.
				string value = (string)((ObjectList)payload).C(1);
				byte[] line = UrlEncoder.pl(name + ":" + value);
				receivedHeaders.K(line).T(IEngineState.H);
				if (logLevel >= 3)
				{
					this.LogVerbose(UrlEncoder.pa(line), "ResponseHeaders");
				}
				ProcessHeader(name, value);
			}
			else if (kind == 1)
			{
				// #Status line received
				LogDebug("Response: " + statusLine, "Info");
				// Same body and destination decision as the HTTP/1 end of headers, except that
				// only 200 and 206 may go to the file here.
				int code = int.Parse(GetStatusCode(statusLine).Trim());
				authChallenge = code == 401 || code == 407;
				bool hasBody;
				if (bodyEncoding != 1 || remainingLength != 0L)
				{
					hasBody = code != 204 && code != 304 && code != 101;
				}
				else
				{
					hasBody = false;
				}
				if (!hasBody)
				{
					this.requestState = 3; //#Doesn't have a body.
				}
				if (redirectLocation.Length == 0)
				{
					bool saveToFile = GetNonBlocking();
					bool storable;
					switch (code)
					{
						case 200:
						case 206:
							storable = true;
							break;
						default:
							storable = byteRange.Length != 0;
							break;
					}
					if (!(storable))
					{
						saveToFile = false;
					}
					if (saveToFile)
					{
						responseMode = 2;
						if (!(FileName.Length == 0))
						{
							try
							{
								this.OpenOutputFile(GetResumeOffset());
							}
							catch (ApiException error)
							{
								w(error);
								this.P(error);
							}
						}
					}
					else
					{
						responseMode = 1;
					}
					OnCode(1);
				}
			}
			else if (kind == 2)
			{
                // #Response data
                byte[] data = (byte[])payload;
                // Body bytes are inflated, limited, counted and stored as on the HTTP/1 path;
                // during a redirect they are only counted.
                if (redirectLocation.Length == 0)
                {
                    int received = data.Length;
                    data = Decompress(data, null);
                    int length = data.Length;

                    if (responseMode == 1 && transferredDataLimit > 0L)
                    {
                        length = System.Math.Min(length, (int)(transferredDataLimit - bytesTransferred)); //#Truncate transferred amount to maxTransferredData
                    }

                    if (logLevel >= 3)
                    {
                        this.LogVerbose(UrlEncoder.pa(data), "ResponseBody");
                    }
                    bytesTransferred = bytesTransferred + received;
                    if (responseMode == 1)
                    {
                        if (length > 0)
                        {
                            receivedData.Q(data, 0, length);
                        }
                        if (authChallenge == false) this.OnChunk(1, bytesTransferred, data);
                    }
                    else if (responseMode == 2)
                    {
                        try
                        {
                            WriteToOutputs(data, 0, length, IEngineState.ne);
                            if (authChallenge == false) this.OnChunk(1, bytesTransferred, IEngineState.ne);
                        }
                        catch (ApiException error)
                        {
                            responseMode = 0;
                            w(error);
                            this.P(error);
                        }
                    }
                }
                else
                {
                    bytesTransferred += data.Length;
                }
			}
			else if (kind == 3)
			{
				// #Response complete
				this.requestState = 4;
				// requestState 4 ends the polling loop in SendHttp2Request.
				LogDebug("Response Received", "Info");
				LogInfo(string.Concat(new object[] {"Response:", statusLine, ", ", GetTransferredData().Length, " Bytes Transferred"}));
			}
		}

		/// <summary>
		/// Chooses the next read after a body block. A finished chunk goes back to size-line mode
		/// (bodyEncoding 2) with a line read; a finished Content-Length body ends the transfer. A
		/// short remainder is requested exactly.
		/// </summary>
		private void RequestNextBlock()
		{
			switch (bodyEncoding)
			{
				case 3: //#transfer-encoding
					if (remainingLength == 0L)
					{
						bodyEncoding = 2;
						FireTransferEvent(true, 0L);
					}
					else if (remainingLength < GetMaxLineLength())
					{
						FireTransferEvent(false, remainingLength);
					}
					break;
				case 1: //#content length
					if (remainingLength == 0L)
					{
						this.requestState = 3;
						FireTransferEvent(true, 0L);
					}
					else if (remainingLength < GetMaxLineLength())
					{
						FireTransferEvent(false, remainingLength);
					}
					// While redirecting, remainingLength is not decremented, so this ends the
					// transfer once bytesTransferred reaches the announced length and the
					// connection stays usable.
					if (!(redirectLocation.Length <= 0 || bytesTransferred < remainingLength))
					{
						this.requestState = 3;
					}
					break;
			}
		}
		
		/// <summary>
		/// Switches the transport between line reads and block reads of length bytes. Receiving is
		/// paused during the switch and then restored to what it was before.
		/// </summary>
		protected internal void FireTransferEvent(bool lineMode, long length)
		{
			bool receiving = IsReceiveEnabled();
			SetReceiveEnabled(false);
			this.J(lineMode);
			this.SetHandshakeKey(lineMode ? IEngineState.H : IEngineState.ne);
			transport.ps((int)length);
			SetReceiveEnabled(receiving);
		}

		/// <summary>
		/// Virtual hook; the base version resets the request. ApplyProxyScheme and action 4 call
		/// it.
		/// </summary>
		protected internal virtual void GetCloseStream()
		{
			ResetRequest();
		}

		/// <summary>
		/// With appendToFile set, returns the FileLocator's y() when its T() holds, so output
		/// continues after existing content. Returns 0 otherwise or on any error.
		/// </summary>
		private long GetResumeOffset()
		{
			if (this.appendToFile == true)
			{
				try
				{
					FileLocator file = new FileLocator(FileName);
					return file.T() ? file.y() : 0L;
				}
				catch (System.Exception)
				{
					return 0L;
				}
			}
			return 0L;
		}
		
		/// <summary>
		/// Clears every per-request setting: URL parts, body, headers, credentials, proxy
		/// credentials, cookies and compression. connectionAuth stays preset for schemes 4 and 5.
		/// </summary>
		private void ResetRequest()
		{
			urlPort = defaultPort; // #use default port
			urlScheme = defaultScheme; // http vs https
			postData = IEngineState.ne;
			requestMethod = "";
			byteRange = ""; //#byte-range
			redirectLocation = "";
			methodOverride = "";
			FileName = "";
			SourcePath = "";
			statusLine = "";  //#Return Status
			otherHeaders = "";  //#OtherHeaders
			pragma = "";  //#Pragma
			referer = "";  //#Referer
			ifModifiedSince = "";  //#Modified Since
			from = "";  //#From
			accept = "";  //#accept
			returnedContentType = "";  //#returned Content-Type
			contentType = "";  //#Content-Type
			urlPath = "";
			urlServer = "";
			url = "";
			digest.k();
			proxyDigest.k();
			connectionAuth = (Timeout == 4 || Timeout == 5);
			proxyAuthenticate = wwwAuthenticate = ntlmChallenge = "";
			authAttempts = 0;
			proxySettings2.D("");
			proxySettings2.S("");
			proxySettings2.ze = "";
			authorization = password = user = "";
			// #Cookies
			cookies.Clear();

			// #Headers
			headerList.Clear();

			http2.C();
			ResetCompression();
		}

		private void ResetCompression()
		{
			inflater = null;
			compression = -1;
			inflateOutput = null;
			inflateBuffer = IEngineState.ne;
			gzipHeaderSkipped = false;
			gzipHeaderBuffer.I();
		}

		/// <summary>
		/// Called at the start of each attempt: after base.GetNegotiatedCipher() it zeroes the body
		/// counters and modes and clears captured request bytes.
		/// </summary>
		internal void IsKeepAlive()
		{
			base.GetNegotiatedCipher();
			remainingLength = 0L;
			bytesTransferred = 0L;
			bodyEncoding = 0;
			responseMode = 0;
			if (!(requestCapture == null))
				requestCapture.I();
		}

		/// <summary>
		/// True only while no action is running.
		/// </summary>
		public bool GetUseNtlmV2()
		{
			return currentAction == 0;
		}
		
		/// <summary>
		/// Returns true when the loop should replay the request at redirectLocation. When following
		/// is on but the budget is used up, error 310 is stored. A 3xx reply without Location on
		/// GET, HEAD or POST stores error 151 instead.
		/// </summary>
		private bool HandleRedirect(int redirectsLeft)
		{
			bool follow;
			if (!(redirectLocation.Length == 0))
			{
				follow = false;
				switch (followRedirects) //FollowRedirects
				{
					case 1:
						follow = true;
						break;
					// Policy 2 parses the Location against the current parts and follows only if
					// the scheme stays the same; e.g. https redirected to http is not followed.
					case 2:
						string[] scheme = { urlScheme };
						string[] host = { urlServer };
						int[] port = { urlPort };
						string[] path = { urlPath };
						string[] redirectUser = { user };
						string[] redirectPassword = { password };
						this.ParseUrl(redirectLocation, scheme, host, path, redirectUser, redirectPassword, port, true);
						follow = UrlEncoder.o(urlScheme, scheme[0]);
						break;
					default:
						follow = false;
						break;
				}
				if (follow)
				{
					if (redirectsLeft > 0)
					{
						// The redirect event can veto by clearing the slot. Only accepted
						// redirects change the URL, through ApplyUrl with isRedirect true.
						bool[] accepted = {true};
						FireRedirectCheck(redirectLocation, accepted);
						if (!(accepted[0] == false))
						{
							w((ApiException)null);
							ApplyUrl(redirectLocation, true);
						}
						return accepted[0];
					}
					w((ApiException)null);
					w(new ApiException(310, "There were too many redirects.")); //ErrorCode
				}
			}
			else
			{
				string code = "";
				try
				{
					code = GetStatusCode(statusLine);
				}
				catch (System.Exception)
				{
				}
				if (followRedirects != 0 && (currentAction == 1 || currentAction == 3 || currentAction == 2) && (code.StartsWith("3") && !code.Equals("304")) && !code.Equals("305"))
				{
					w((ApiException)null);
					w(new ApiException(151, "HTTP protocol error. Expected header 'redirectlocation' was not found.")); //ErrorCode
				}
			}
			return false;
		}

		/// <summary>
		/// Decides whether an authentication challenge justifies another attempt. It returns true
		/// when nj is empty afterwards, i.e. when a branch below called w with null. Schemes 0, 2,
		/// 6 and 7 never do, so their challenges end the loop.
		/// </summary>
		private bool HandleAuthChallenge(bool[] closeConnection)
		{
			if (!(wwwAuthenticate.Length == 0 && proxyAuthenticate.Length == 0))
			{
				bool isProxy = (wwwAuthenticate.Length == 0);
				string challenge = isProxy ? proxyAuthenticate.ToLower() : wwwAuthenticate.ToLower();
				switch (isProxy ? proxySettings2.U() : Timeout)
				{
					case 0:
					case 2:
					case 6:
						break;
					case 1:
						// Digest is retried only after the first attempt; once credentials have
						// been tried, a second challenge means they were refused.
						if (challenge.StartsWith("digest"))
						{
							if (authAttempts == 0)
							{
								//#no previous attempts
								w((ApiException)null);
							}
						}
						break;
					case 4:
					case 5:
						if (challenge.StartsWith("ntlm") || challenge.StartsWith("negotiate"))
						{
							if (isProxy)
							{
								// A bare NTLM or Negotiate challenge to a request that already
								// carried credentials leaves the error in place and ends retries.
								// Otherwise the next handshake leg is attempted.
								if (!(proxySettings2.ze.Length != 0 && ntlmChallenge.Length == 0))
								{
									w((ApiException)null);
								}
								// For a proxy the handshake may continue only if the proxy did not
								// send Proxy-Connection: close.
								HeaderEntry connection = HttpHeaderParser.T(headerList, "Proxy-Connection");
								closeConnection[0] = (connection != null && UrlEncoder.o(connection.F(), "close"));
							}
							else
							{
								// Server handshakes keep the connection open between legs.
								if (!(authorization.Length != 0 && ntlmChallenge.Length == 0))
								{
									w((ApiException)null);
									closeConnection[0] = false;
								}
							}

						}
						break;
					case 7:
						break;
				}

			}

			return (nj == null);
		}

		/// <summary>
		/// Entry point for the verb methods; the authentication attempt count always resets
		/// afterwards, even on error.
		/// </summary>
		public void Perform(int action)
		{
			// #From one of the verbs
			try
			{
				PerformAction(action);
			}
			finally
			{
				authAttempts = 0;
			}
		}
		
		/// <summary>
		/// Runs one action to completion, looping through redirects and authentication legs. Action
		/// 0 only calls hm(). State is cleared in finally so the client is idle again after any
		/// outcome.
		/// </summary>
		public void PerformAction(int action)
		{
			if (action == 0)
			{
				this.hm();
				return ;
			}
			if (currentAction != 0)
			{
				throw new ApiException(143, "Busy performing other action."); //ErrorCode
			}
			LogDebug("URL: " + this.GetUrl(), "Info");
			currentAction = action;
			// The redirect budget is per call, e.g. 20 allows twenty followed redirects before
			// error 310.
			int redirectsLeft = maxRedirectAttempts;
			try
			{
				bool retry;
				do
				{
					// #Reset just about everything
					this.IsKeepAlive();
					// Each attempt starts with no leftover headers, status, redirect,
					// decompression or body from the previous one.
					headerList.Clear();
					ResetCompression();
					statusLine = "";
					redirectLocation = "";
					returnedContentType = "";
					this.requestState = 0;
					receivedHeaders.I();
					receivedData.I();
					try
					{
						// Authorization is rebuilt every attempt, so each NTLM or Negotiate leg
						// uses the latest challenge token.
						if (currentAction != 4)
						{
							this.ComputeAuthorization(true);
							this.ComputeProxyAuthorization();
						}
						// A challenge with no usable credentials stores error 160 without sending,
						// and the retry logic below then ends the loop.
						if (currentAction != 4 && wwwAuthenticate.Length > 0 && authorization.Length == 0)
						{
							string message = "Server requires authentication but valid authorization credentials could not be found.";
							w(new ApiException(160, message));
						}
						else if (currentAction != 4 && proxyAuthenticate.Length > 0 && proxySettings2.ze.Length == 0)
						{
							string message = "Server requires proxy authentication but valid proxy authorization credentials could not be found.";
							w(new ApiException(160, message));
						}
						else
						{
							switch (currentAction)
							{
								case 1:
									SendRequest("GET", false);
									break;
								case 2:
									SendRequest("POST", true);
									break;
								case 3:
									SendRequest("HEAD", false);
									break;
								case 4:
									GetCloseStream();
									return;
								case 5:
									SendRequest("PUT", true);
									break;
								case 6:
									SendRequest("DELETE", false);
									break;
							}
						}
					}
					catch (ApiException error)
					{
						// Errors are stored through w, not thrown, so the redirect and
						// authentication handling below can inspect nj.
						w(new ApiException((System.Exception)error));
					}
					// Keep-alive holds only if the server did not answer Connection: close.
					bool keepConnection = keepAlive;
					if (keepConnection == true)
					{
						HeaderEntry connection = HttpHeaderParser.T(headerList, "Connection");
						keepConnection = (connection == null || !UrlEncoder.o(connection.F(), "close"));
					}
					bool[] closeConnection = {!keepConnection};
					retry = false;
					bool authRetry = false;
					// Codes 151, 157 and 32000 try a redirect first and then authentication.
					// Example: a 302 with Location under policy 1 makes ValidateResponse throw
					// 151, HandleRedirect returns true, the budget drops from 20 to 19 and the
					// loop repeats.
					if (!(nj == null))
					{
						switch (nj.K())
						{
							case 151:
							case 157:
							case 32000:
								//#try redirect, then authentication
								if (this.HandleRedirect(redirectsLeft))
								{
									// A redirect starts authentication from scratch on the new
									// URL.
									redirectsLeft = redirectsLeft - 1;
									authAttempts = 0;
									retry = true;
								}
								else if (this.HandleAuthChallenge(closeConnection))
								{
									authAttempts = authAttempts + 1;
									retry = true;
									authRetry = true;
								}
								break;
							// Code 201 forces the connection closed.
							case 201:
								closeConnection[0] = true;
								break;
							default:
								break;
						}
					}
					// Without keep-alive the client waits for the server to close, unless it
					// closes the connection itself or an authentication leg needs it open. Closing
					// it also waits until the connection and any firewall link are gone.
					bool waitForClose = !keepConnection && !closeConnection[0] && !authRetry;
					if (!(closeConnection[0] == false))
					{
						ConnectCore(false, false);
						waitForClose = true;
					}
					if (!(waitForClose == false))
					{
						while (IsConnected() || (proxySettings != null && proxySettings.G()))
						{
							this.hb();
						}
					}
				}
				while (retry);
			}
			finally
			{
				// Always returns to idle and clears challenges and decompression, so a failed
				// action does not block the next one.
				currentAction = 0;
				((ProxySocket)this).ResumeWorker();
				redirectLocation = "";
				wwwAuthenticate = "";
				proxyAuthenticate = "";
				ResetCompression();
				base.GetUseNtlmV2();
			}
			((IEngineState)this).G();
		}

		public string GetUrl()
		{
			return url;
		}

		public void SetUrl(string address)
		{
			ApplyUrl(address, false);
		}

		/// <summary>
		/// Installs a new URL. For a redirect, relative locations resolve against the current parts
		/// and an identical URL aborts unless allowed. Otherwise the default port follows the
		/// scheme prefix. Changing scheme, host or port closes the connection, and a different host
		/// or port also drops cookies.
		/// </summary>
		private void ApplyUrl(string address, bool isRedirect)
		{
			int[] port = new int[1];
			string[] scheme = { "" };
			string[] host = { "" };
			string[] path = { "" };
			string[] newUser = { "" };
			string[] newPassword = { "" };
			string previousServer = urlServer;
			int previousPort = urlPort;
			// An empty address restores the defaults and clears the URL credentials.
			if (address.Length == 0)
			{
				url = "";
				this.urlScheme = defaultScheme;
				urlServer = "";
				urlPort = defaultPort;
				urlPath = "";
				user = "";
				password = "";
			}
			else
			{
				if (isRedirect)
				{
					if (!(allowIdenticalRedirect || !address.Equals(url)))
					{
						// #redirecting back to the same URL will cause infinite loop
						// #also interacts poorly with auth persistance
						ConnectCore(false, false);
						// Unless AllowIdenticalRedirectURL is set, a redirect to the same URL is
						// refused after closing the connection, so the request cannot loop on
						// itself.
						string message = "Attempting to redirect to identical URL.  Aborting connection.";
						throw new ApiException(151, message);
					}
					scheme[0] = urlScheme;
					host[0] = urlServer;
					port[0] = urlPort;
					path[0] = urlPath;
				}
				else
				{
					string upper = address.ToUpper();
					if (upper.StartsWith(httpScheme + ":"))
					{
						defaultPort = 80;
					}
					else if (upper.StartsWith(httpsScheme + ":"))
					{
						defaultPort = 443;
					}
					port[0] = defaultPort;
					scheme[0] = defaultScheme;
				}
				url = address;
				ParseUrl(address, scheme, host, path, newUser, newPassword, port, isRedirect);
				urlPath = path[0];
				// Any change of scheme, host or port closes the current connection so the next
				// attempt connects to the new target.
				if (!(UrlEncoder.o(urlScheme, scheme[0]) && UrlEncoder.o(urlServer, host[0]) && urlPort == port[0]))
				{
					ConnectCore(false, false);
				}
				if (!(scheme[0].Length <= 0))
				{
					urlScheme = scheme[0];
				}
				if (!(host[0].Length <= 0))
				{
					urlServer = host[0];
				}
				if (!(port[0] == 0))
				{
					urlPort = port[0];
				}
				digest.k();
				proxyDigest.k();
				urlScheme = scheme[0];
				urlServer = host[0];
				urlPort = port[0];
				// URL credentials replace the stored user and password when the URL carries any,
				// and always on a redirect unless FollowRedirects is 1. A plain SetUrl without
				// user info keeps earlier credentials.
				if (!((isRedirect == false || followRedirects == 1) && newUser[0].Length <= 0 && !(newPassword[0].Length > 0)))
				{
					user = newUser[0];
					password = newPassword[0];
				}
				if (!(isRedirect))
				{
					if (!(urlPort == previousPort && UrlEncoder.o(urlServer, previousServer)))
					{
						RemoveExpiredCookies();
					}
				}
				// Recomputed without logging, so GetAuthorization reflects the new URL and
				// credentials.
				this.ComputeAuthorization(false);
				authAttempts = 0;
			}
		}

		private void ParseUrl(string address, string[] scheme, string[] host, string[] path, string[] urlUser, string[] urlPassword, int[] port, bool isRedirect)
		{

			string query = "";
			string ipv6Host = null;

			// A bracketed IPv6 host is cut out first, keeping its brackets, so its colons are not
			// read as the port separator.
			int index = address.IndexOf("[");
			if (!(index <= -1))
			{
				string prefix = UrlEncoder.E(address, 0, index).Trim();
				if (prefix.EndsWith("://") || prefix.Length == 0)
				{
					int end = address.IndexOf("]", index);
					ipv6Host = UrlEncoder.E(address, index, end + 1);
					address = UrlEncoder.E(address, 0, index) + UrlEncoder.e(address, end + 1);
				}
			}
			// The query is removed before host parsing and appended to the path at the end.
			index = address.IndexOf("?");
			if (!(index <= -1))
			{
				query = UrlEncoder.e(address, (index + 1));
				address = UrlEncoder.E(address, 0, index);
			}
			index = address.IndexOf("://");
			if (!(index <= -1))
			{
				string found = scheme[0] = UrlEncoder.E(address, 0, index);
				if (UrlEncoder.o(found, httpScheme))
				{
					port[0] = 80;
				}
				else if (UrlEncoder.o(found, httpsScheme))
				{
					port[0] = 443;
				}
				address = UrlEncoder.e(address, index + 3 /*"://" length = 3*/);
				path[0] = "";
			}
			// Relative redirect. An empty location keeps the current path minus its query; an
			// absolute path replaces it; anything else, after dropping "./", replaces the last
			// path segment, e.g. current "/a/b" plus "c" gives "/a/c", and no slash gives "/c".
			if (!(index >= 0 || !isRedirect))
			{
				if (address.Length == 0)
				{
					int queryStart = path[0].IndexOf("?");
					if (queryStart >= 0)
					{
						path[0] = UrlEncoder.E(path[0], 0, queryStart);
					}
				}
				else if (address[0] == '/')
				{
					path[0] = address;
				}
				else
				{
					if (address[0] == '.' && address[1] == '/')
					{
						address = UrlEncoder.e(address, 2); // "./" length = 2
					}
					int end;
					for (end = path[0].Length; end > 0 && !(path[0][end - 1] == '/'); end--)
					{
					}
					if (end == 0)
					{
						path[0] = "/" + address;
					}
					else
					{
						path[0] = path[0].Substring(0, end) + address;
					}
				}
			}
			else
			{
				index = address.IndexOf("/");
				if (!(index <= -1))
				{
					path[0] = UrlEncoder.e(address, index);
					address = UrlEncoder.E(address, 0, index);
				}
				// When '@' follows the first colon, that colon separates user and password, so the
				// port colon is looked for after it.
				index = address.IndexOf(":");
				if (!(index <= -1))
				{
					if (!(address.IndexOf("@", index) <= -1))
					{
						index = address.IndexOf(":", (index + 1));
					}
				}
				if (!(index <= -1))
				{
					port[0] = int.Parse(UrlEncoder.e(address, index + 1).Trim());
					address = UrlEncoder.E(address, 0, index);
				}
				host[0] = address;
				index = address.IndexOf("@");
				if (!(index <= -1))
				{
					host[0] = UrlEncoder.e(address, index + 1);
					address = UrlEncoder.E(address, 0, index);
					index = address.IndexOf(":");
					if (!(index <= -1))
					{
						urlPassword[0] = UrlEncoder.e(address, index + 1);
						address = UrlEncoder.E(address, 0, index);
					}
					urlUser[0] = address;
				}
			}
			if (!(ipv6Host == null))
			{
				host[0] = ipv6Host;
				this.SetUseIPv6(true);
			}
			// Redirect locations and caller URLs have separate encoding switches; an empty path
			// becomes "/" before encoding.
			bool encode = isRedirect ? encodeRedirectLocation : this.encodeUrl;
			if (path[0].Length == 0)
			{
				path[0] = "/";
			}
			if (encode)
			{
				if (path[0].Length > 0)
				{
					path[0] = EncodePath(path[0], false);
				}
				if (query.Length > 0)
				{
					if (encodeQueryString)
					{
						query = EncodePath(query, true);
					}
				}
			}
			if (query.Length > 0)
			{
				path[0] = path[0] + "?" + query;
			}
		}

		/// <summary>
		/// The encoder is shared, so the '/' and '=' entries are set again on every call, with
		/// opposite values for a path and for a query string.
		/// </summary>
		protected internal string EncodePath(string value, bool isQuery)
		{
			pathEncoder.K('/', !isQuery);
			pathEncoder.K('=', isQuery);
			pathEncoder.r(UrlEncoder.pB(value));
			pathEncoder.G();
			return UrlEncoder.pd(pathEncoder.k());
		}

		public string GetUrlPath()
		{
			return urlPath;
		}

		public ProxyBypassRules GetProxySettings()
		{
			return proxySettings2;
		}

		public void SetProxySettings(ProxyBypassRules value)
		{
			proxySettings2 = value;
		}

		public byte[] GetPostData()
		{
			return postData;
		}

		public void SetPostData(byte[] value)
		{
			postData = UrlEncoder.pH(value);
		}

		public void SetContentType(string value)
		{
			contentType = value != null ? value : "";
		}

		public string GetReturnedContentType()
		{
			return returnedContentType;
		}

		/// <summary>
		/// Enabling capture always starts a new buffer, discarding anything captured before.
		/// </summary>
		public void SetCaptureRequest(bool value)
		{
			if (value)
			{
				requestCapture = new ByteBuffer();
			}
			else
			{
				requestCapture = null;
			}
		}

		public string GetTransferredRequest()
		{
			if (requestCapture == null)
			{
				return "";
			}
			return UrlEncoder.pd(requestCapture.S());
		}

		public bool GetAllowCompression()
		{
			return allowCompression;
		}

		public void SetAllowCompression(bool value)
		{
			allowCompression = value;
		}

		public bool GetUseChunkedEncoding()
		{
			return useChunkedEncoding;
		}

		public void SetUseChunkedEncoding(bool value)
		{
			useChunkedEncoding = value;
		}

		/// <summary>
		/// Recomputes before returning. Scheme 2 has no case in ComputeAuthorization, so a value
		/// stored by SetAuthorization comes back unchanged.
		/// </summary>
		public string GetAuthorization()
		{
			this.ComputeAuthorization(false);
			return authorization;
		}
		
		/// <summary>
		/// The result depends only on the length and on the 'x' passed in, so logs show how long a
		/// secret is but none of its characters.
		/// </summary>
		private string MaskPassword(string value)
		{
			FieldStore mask = new FieldStore();
			mask.X(value.Length, 'x');
			return mask.R();
		}
		
		/// <summary>
		/// Builds proxySettings2.ze, the Proxy-Authorization value, from the proxy credentials and
		/// scheme. Digest needs a challenge first; NTLM starts at once only when
		/// ProxyAuthenticateAfterHeader is off. Each branch clears the old value first.
		/// </summary>
		private void ComputeProxyAuthorization()
		{
			string scheme = "";
			switch (proxySettings2.U())
			{
				case 0:
					proxySettings2.ze = "";
					if (!(proxySettings2.y().Length == 0 && proxySettings2.I().Length == 0))
					{
						scheme = proxySettings2.D();
						LogDebug("Proxy AuthScheme: " + scheme, "Info");
						proxySettings2.ze = "Basic " + UrlEncoder.A(1, proxySettings2.y() + ":" + proxySettings2.I());
					}
					break;
				case 1:
					proxySettings2.ze = "";
					if (!(proxySettings2.y().Length == 0 && proxySettings2.I().Length == 0 || proxyAuthenticate.Length <= 0))
					{
						scheme = proxySettings2.D();
						LogDebug("Proxy AuthScheme: " + scheme, "Info");
						proxyDigest.d(proxySettings2.y(), proxySettings2.I());
						proxyDigest.T(requestMethod, this.GetUrlPath(), GetPostData());
						proxySettings2.ze = proxyDigest.S();
					}
					break;
				case 4:
					proxySettings2.ze = "";
					if (!proxyAuthenticateAfterHeader || proxyAuthenticate.Length > 0)
					{
						scheme = proxySettings2.D();
						LogDebug("Proxy AuthScheme: " + scheme, "Info");
						proxySettings2.ze = ntlmScheme + " " + ComputeNtlmResponse(ntlmScheme, proxySettings2.y(), proxySettings2.I(), urlServer, ntlmChallenge);
						LogDebug(((ProxySocket)this).GetNtlmCredential(), "ProxyRequest");
					}
					break;
			}
			if (!(UrlEncoder.pz(scheme)))
			{
				// Only a masked form of the header and the password reaches the log.
				LogDebug("Proxy Authorization: " + MaskPassword(proxySettings2.ze), "Info");
				string message = string.Concat(new object[] {"Authenticating to Proxy: Server '", proxySettings2.Q(), "' on port ", proxySettings2.J(), " with AuthScheme ", scheme, ". User:'", proxySettings2.y(), "', Password:'", MaskPassword(proxySettings2.I()), "'"});
				LogDebug(message, "Info");
			}
		}
		
		/// <summary>
		/// Builds the Authorization value for the configured scheme and the challenge received so
		/// far. Each case clears the previous value first; Basic needs only a user or a password,
		/// while Digest also needs a challenge.
		/// </summary>
		private void ComputeAuthorization(bool log)
		{
			negotiateComplete = false;
			int scheme = Timeout;
			// With AllowNTLMFallback, a Negotiate configuration answers an NTLM challenge with
			// NTLM.
			if (allowNtlmFallback && scheme == 5 && wwwAuthenticate.ToLower().IndexOf("ntlm", 0) > -1) {
				scheme = 4;
			}
			switch (scheme)
			{
				case 0:
					authorization = "";
					if (!(user.Length == 0 && password.Length == 0))
					{
						if (log)
							LogDebug("AuthScheme: Basic", "Info");
						authorization = "Basic " + UrlEncoder.A(1, user + ":" + password);
					}
					break;
				case 1:
					authorization = "";
					if (!(user.Length == 0 && password.Length == 0 || wwwAuthenticate.Length <= 0))
					{
						if (log)
							LogDebug("AuthScheme: Digest", "Info");
						digest.d(user, password);
						digest.T(requestMethod, this.GetUrlPath(), GetPostData());
						authorization = digest.S();
					}
					break;
				case 4:
					authorization = "";
					if (!authenticateAfterHeader || wwwAuthenticate.Length > 0)
					{
						if (log)
							LogDebug("AuthScheme: NTLM", "Info");
						authorization = ntlmScheme + " " + ComputeNtlmResponse(ntlmScheme, user, password, urlServer, ntlmChallenge);
						if (log)
							LogDebug(((ProxySocket)this).GetNtlmCredential(), "Info");
					}
					break;
				case 5:
					authorization = "";
					if (!authenticateAfterHeader || wwwAuthenticate.Length > 0)
					{
						if (log)
							LogDebug("AuthScheme: Negotiate", "Info");
						string spn = GetKerberosSpn();
						// Without a configured SPN the service name becomes "HTTP/" plus the host,
						// e.g. "HTTP/server1".
						if(spn == null || spn.Length == 0) spn = "HTTP/" + urlServer;
						authorization = ComputeNtlmResponse("Negotiate", user, password, spn, ntlmChallenge);
						if (log)
							LogDebug(((ProxySocket)this).GetNtlmCredential(), "Info");
						// Checked before the "Negotiate " prefix is added, so NtlmAuthenticator.n
						// sees the bare token.
						negotiateComplete = NtlmAuthenticator.n(authorization);
						authorization = "Negotiate" + " " + authorization;
					}
					break;
			}
			if (log)
				LogDebug("Authorization: " + MaskPassword(authorization), "Info");
		}
		
		/// <summary>
		/// An explicit header switches the scheme to 2 unless it is already 2 or 6, so
		/// ComputeAuthorization leaves the value alone.
		/// </summary>
		public void SetAuthorization(string value)
		{
			authorization = UrlEncoder.R(value);
			if (!(Timeout == 2 ? true : Timeout == 6))
			{
				Timeout = 2;
			}
		}

		/// <summary>
		/// Changing the scheme drops the stored credentials and header; setting the same scheme
		/// keeps them.
		/// </summary>
		public void SetAuthScheme(int scheme)
		{
			if (!(Timeout == scheme))
			{
				Timeout = scheme;
				authorization = user = password = "";
			}
			connectionAuth = (Timeout == 4 || Timeout == 5);
		}
		
		public string GetUserAgent()
		{
			return userAgent;
		}

		public void SetUserAgent(string value)
		{
			userAgent = value != null ? value : "";
		}

		public string GetIfModifiedSince()
		{
			return ifModifiedSince;
		}

		public void SetIfModifiedSince(string value)
		{
			ifModifiedSince = value != null ? value : "";
		}

		public string GetOtherHeaders()
		{
			return otherHeaders;
		}

		public void SetOtherHeaders(string value)
		{
			otherHeaders = BufferedTransport.ExtractHeaderBlock(value);
		}

		public string GetStatusLine()
		{
			return statusLine;
		}

		public bool GetUsePlatformClient()
		{
			return usePlatformClient;
		}

		public void SetUsePlatformClient(bool value)
		{
			usePlatformClient = value;
		}

		public string GetHttpVersion()
		{
			return httpVersion;
		}

		/// <summary>
		/// Throws 202 unless the version is exactly "1.0", "1.1" or "2.0"; it also throws when
		/// pz(version) holds.
		/// </summary>
		public void ValidateHttpVersion(string version)
		{
			if (!(UrlEncoder.pz(version) ? false : !(!"1.0".Equals(version) && !"1.1".Equals(version) && !"2.0".Equals(version))))
			{
				throw new ApiException(202, "Invalid HTTP version. Please use a supported HTTP version (1.0, 1.1, 2.0)."); //ErrorCode
			}
		}
	
		public void SetHttpVersion(string version)
		{
			// The value is stored before the check, so it stays in place even when validation
			// throws. Choosing 2.0 also configures ALPN to offer h2.
			httpVersion = version != null ? version : "";
			ValidateHttpVersion(version);
			if(httpVersion.Equals("2.0"))
			{
				((IEngineState)this).T("ALPNExtension=h2");
			}
		}
		
		public int GetFollowRedirects()
		{
			return followRedirects;
		}

		public void SetFollowRedirects(int value)
		{
			followRedirects = value;
		}

		public void SetTransferLimit(long value)
		{
			transferredDataLimit = value >= 0L ? value : 0L;
		}

		public ObjectList GetCookies()
		{
			return cookies;
		}

		public Cookie GetCookie(int index)
		{
			EnsureCookie(index);
			return (Cookie)cookies.b(index);
		}

		/// <summary>
		/// Throws 156 for an index outside the list and fills a null slot with an empty Cookie, so
		/// GetCookie never returns null.
		/// </summary>
		internal void EnsureCookie(int index)
		{
			if (!(index >= 0 && index < cookies.q()))
			{
				throw new ApiException(156, "Invalid cookie index."); //ErrorCode
			}
			if ((cookies.b(index) == null))
			{
				cookies.x(new Cookie(), index);
			}
		}

		public byte[] GetTransferredData()
		{
			return receivedData.S();
		}

		public string GetTransferredHeaders()
		{
			return receivedHeaders.k();
		}

		public int GetLogLevel()
		{
			return logLevel;
		}

		public void SetLogLevel(int value)
		{
			logLevel = value;
		}

		protected internal void ClearTransferredData()
		{
			receivedData.I();
		}

		/// <summary>
		/// Performs a two-round SOAP token exchange by POSTing to the current URL. The NTLM
		/// negotiate token is sent, the server's challenge is answered, and the proof key and token
		/// data are extracted. Returns key, token XML, identifier, expiry and response XML joined
		/// by ';'. The post data and received data are replaced along the way.
		/// </summary>
		private string GetSpnegoSecurityData()
		{
			NtlmAuthenticator ntlm = new NtlmAuthenticator(false, false, false);
			ntlm.J(((ProxySocket)this).GetUseNtlmV2());
			ntlm.x(true);
			XmlDocument document = new XmlDocument(null, nk);
			document.b(true);
			string negotiateToken = UrlEncoder.pu(ntlm.F("NTLM", user, "", password, "", IEngineState.ne, null));
			string messageId = UrlEncoder.w(); 
			string contextId = UrlEncoder.w(); 
			string request = string.Concat(new string[] {"<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\">  <s:Header>    <a:Action s:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RST/Issue</a:Action>    <a:MessageID>urn:uuid:" , messageId , "</a:MessageID>    <a:ReplyTo>      <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>    </a:ReplyTo>    <a:To s:mustUnderstand=\"1\">" , GetUrl() , "</a:To>  </s:Header>  <s:Body>    <t:RequestSecurityToken Context=\"uuid-" , contextId , "-1\" xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\">      <t:TokenType>http://schemas.xmlsoap.org/ws/2005/02/sc/sct</t:TokenType>      <t:RequestType>http://schemas.xmlsoap.org/ws/2005/02/trust/Issue</t:RequestType>      <t:KeySize>256</t:KeySize>      <t:BinaryExchange ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/trust/spnego\" EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" , negotiateToken , "</t:BinaryExchange>    </t:RequestSecurityToken>  </s:Body></s:Envelope>"});
			SetPostData(TimeSource.k(request));
			Perform(2);
			string reply = TimeSource.y(GetTransferredData());
			// The first reply's BinaryExchange value is the challenge fed into the second NTLM
			// message.
			document.G(reply);
			document.h("/Envelope/Body/RequestSecurityTokenResponse/BinaryExchange");
			byte[] challenge = UrlEncoder.pV(document.Z());
			string authenticateToken = UrlEncoder.pu(ntlm.F("NTLM", user, "", password, "", challenge, null));
			messageId = UrlEncoder.w();
			string response = string.Concat(new string[] {"<s:Envelope xmlns:s=\"http://www.w3.org/2003/05/soap-envelope\" xmlns:a=\"http://www.w3.org/2005/08/addressing\">  <s:Header>    <a:Action s:mustUnderstand=\"1\">http://schemas.xmlsoap.org/ws/2005/02/trust/RSTR/Issue</a:Action>    <a:MessageID>urn:uuid:" , messageId , "</a:MessageID>    <a:ReplyTo>      <a:Address>http://www.w3.org/2005/08/addressing/anonymous</a:Address>    </a:ReplyTo>    <a:To s:mustUnderstand=\"1\">" , GetUrl() , "</a:To>  </s:Header>  <s:Body>    <t:RequestSecurityTokenResponse Context=\"uuid-" , contextId , "-1\" xmlns:t=\"http://schemas.xmlsoap.org/ws/2005/02/trust\"  xmlns:u=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-wssecurity-utility-1.0.xsd\">      <t:BinaryExchange ValueType=\"http://schemas.xmlsoap.org/ws/2005/02/trust/spnego\" EncodingType=\"http://docs.oasis-open.org/wss/2004/01/oasis-200401-wss-soap-message-security-1.0#Base64Binary\">" , authenticateToken , "</t:BinaryExchange>    </t:RequestSecurityTokenResponse>  </s:Body></s:Envelope>"});
			SetPostData(TimeSource.k(response));
			Perform(2);
			string finalReply = TimeSource.y(GetTransferredData());
			document.o();
			document.G(finalReply);
			// The scheme decides the slot passed to ntlm.c with the encrypted proof key.
			bool[] secure = {UrlEncoder.o(urlScheme, httpsScheme)};
			document.h("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedProofToken/EncryptedKey/CipherData/CipherValue");
			byte[] encryptedKey = UrlEncoder.pV(document.Z());
			string result = UrlEncoder.pu(ntlm.c(encryptedKey, 0, secure));
			document.h("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/SecurityContextToken");
			result = result + ";" + ((XmlNode)document.F().C(0)).e();
			document.h("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/RequestedSecurityToken/SecurityContextToken/Identifier");
			result = result + ";" + document.Z();
			document.h("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse/Lifetime/Expires");
			result = result + ";" + document.Z();
			document.h("/Envelope/Body/RequestSecurityTokenResponseCollection/RequestSecurityTokenResponse");
			result = result + ";" + ((XmlNode)document.F().C(0)).e();
			return result;
		}

		#endregion

		#region "Interacting With Base"
		public void LogInfo(string message)
		{
			LogMessage(message, "Info");
		}

		public void LogMessage(string message, string category)
		{
			Log(1, message, category);
		}

		private void LogVerbose(string message, string category)
		{
			Log(3, message, category);
		}
		
		public void LogDebug(string message, string category)
		{
			Log(2, message, category);
		}
		
		/// <summary>
		/// Filters by level: 1 for LogInfo and LogMessage, 2 for LogDebug, 3 for LogVerbose. With
		/// logLevel 1 only the first group reaches FireLog.
		/// </summary>
		private void Log(int level, string message, string category)
		{
			if (level > logLevel)
			{
				return ;
			}
            FireLog(level, message, category);
		}
		
		protected override void OnDataReceived(byte[] data)
		{
			// The firewall traffic log is best effort; a formatting or handler error cannot break
			// the transfer.
			base.OnDataReceived(data);
			try
			{
				LogMessage(FormatFirewallData(data), "FirewallResponse");
			}
			catch (System.Exception)
			{
			}
		}
		
		protected override void SendRaw(byte[] data)
		{
			base.SendRaw(data);
			try
			{
				LogMessage(FormatFirewallData(data), "FirewallRequest");
			}
			catch (System.Exception)
			{
			}
		}

		/// <summary>
		/// Renders firewall traffic as text. Control bytes other than CR and LF are written as "0x"
		/// plus U(value, 1); every other byte becomes the char with the same code.
		/// </summary>
		private string FormatFirewallData(byte[] data)
		{
			System.Text.StringBuilder text = new System.Text.StringBuilder();
			for (int index = 0; index < data.Length; index++)
			{
				byte value = data[index];
				if (value < 32 && value != 13 && value != 10)
				{
					text.Append("0x" + UrlEncoder.U((long)value, 1));
				}
				else
				{
					text.Append((char)value);
				}
			}
			return text.ToString();
		}

		/// <summary>
		/// Reads or writes a named setting: M() selects read, otherwise the value is applied. Names
		/// not matched here go to the base class.
		/// </summary>
		protected internal override string GetPropertyValue(RequestContext setting)
		{
			if (setting.r("UsePlatformHTTPClient"))
			{
				if (setting.M())
				{
					return ""+ GetUsePlatformClient();
				}
				SetUsePlatformClient(setting.k());
				return "";
			}
			if (setting.r("HttpVersion"))
			{
				if (setting.M())
				{
					return GetHttpVersion();
				}
				SetHttpVersion(setting.L());
				return "";
			}
			if (setting.r("UseChunkedEncoding"))
			{
				if (setting.M())
				{
					return "" + GetUseChunkedEncoding();
				}
				this.SetUseChunkedEncoding(setting.k());
				return "";
			}
			if (setting.r("IgnoreInvalidChunkHeaders"))
			{
				return "";
			}
			if (setting.r("AllowHTTPCompression"))
			{
				if (setting.M())
				{
					return "" + GetAllowCompression();
				}
				SetAllowCompression(setting.k());
				return "";
			}
			if (setting.r("UserAgent"))
			{
				if (setting.M())
				{
					return GetUserAgent();
				}
				SetUserAgent(setting.L());
				return "";
			}
			if (setting.r("Authorization"))
			{
				if (setting.M())
				{
					return GetAuthorization();
				}
				SetAuthorization(setting.L());
				return "";
			}
			if (setting.r("TransferredDataLimit") || setting.r("MaxTransferredData"))
			{
				if (setting.M())
				{
					return "" + transferredDataLimit;
				}
				transferredDataLimit = setting.F();
				return "";
			}
			if (setting.r("TransferredData") && setting.M())
			{
				return UrlEncoder.pd(GetTransferredData());
			}
			if (setting.r("TransferredHeaders") && setting.M())
			{
				return GetTransferredHeaders();
			}

			if (setting.r("StatusLine") && setting.M())
			{
				return GetStatusLine();
			}
			if (setting.r("TransferredRequest"))
			{
				if (setting.M())
				{
					return ""+ GetTransferredRequest();
				}
				// Capture is on only for the value "On", as compared by UrlEncoder.o; anything
				// else turns it off and drops captured data.
				SetCaptureRequest(UrlEncoder.o(setting.P(), "On"));
				return "";
			}
			if (setting.r("SentHeaders") && setting.M())
			{
				return sentHeaderBytes == null ? "" : MaskSecureHeaders(UrlEncoder.pd(sentHeaderBytes), secureHeaderFields);
			}

			if (setting.r("SecureHeaderFields"))
			{
				if (setting.M())
				return secureHeaderFields;
				secureHeaderFields = setting.P();
				return "";
			}
			if (setting.r("ReturnedContentType") && setting.M())
			{
				return GetReturnedContentType();
			}
			if (setting.r("KeepAlive"))
			{
				if (setting.M())
				{
					return "" + GetNtlmCredential();
				}
				SetUseNtlmV2(setting.k());
				return "";
			}
			if (setting.r("ProxyAuthScheme"))
			{
				if (setting.M())
				{
					return "" + proxySettings2.U();
				}
				proxySettings2.k(setting.h());
				return "";
			}
			if (setting.r("ProxyAuthorization"))
			{
				if (setting.M())
				{
					return proxySettings2.M();
				}
				proxySettings2.I(setting.L());
				return "";
			}
			if (setting.r("ProxyPassword"))
			{
				if (setting.M())
				{
					return proxySettings2.I();
				}
				proxySettings2.S(setting.L());
				return "";
			}
			if (setting.r("ProxyUser"))
			{
				if (setting.M())
				{
					return proxySettings2.y();
				}
				proxySettings2.D(setting.L());
				return "";
			}
			if (setting.r("ProxyServer"))
			{
				if (setting.M())
				{
					return proxySettings2.Q();
				}
				proxySettings2.U(setting.L());
				return "";
			}
			if (setting.r("ProxyPort"))
			{
				if (setting.M())
				{
					return "" + proxySettings2.J();
				}
				proxySettings2.h(setting.h());
				return "";
			}
			if (setting.r("ProxySSL"))
			{
				if (setting.M())
				{
					return "" + proxySettings2.b();
				}
				proxySettings2.y(setting.h());
				return "";
			}
			if (setting.r("IfModifiedSince"))
			{
				if (setting.M())
				{
					return GetIfModifiedSince();
				}
				SetIfModifiedSince(setting.P());
				return "";
			}
			if (setting.r("LocalFile"))
			{
				if (setting.M())
				{
					return base.ClearEventHandlers();
				}
				SetFileName(setting.P());
				return "";
			}
			if (setting.r("MaxHTTPCookies"))
			{
				if (setting.M())
				{
					return "" + maxCookies;
				}
				maxCookies = setting.h();
				return "";
			}
			if (setting.r("MaxHeaders"))
			{
				if (setting.M())
				{
					return "" + maxHeaders;
				}
				maxHeaders = setting.h();
				return "";
			}
			if (setting.r("AcceptEncoding"))
			{
				if (setting.M())
				{
					return "" + acceptEncoding;
				}
				acceptEncoding = setting.L();
				return "";
			}
			if (setting.r("EncodeURL"))
			{
				if (setting.M())
				{
					return "" + encodeUrl;
				}
				encodeUrl = setting.k();
				return "";
			}
			if (setting.r("EncodeQueryString"))
			{
				if (setting.M())
				{
					return "" + encodeQueryString;
				}
				encodeQueryString = setting.k();
				return "";
			}
			if (setting.r("EncodeRedirectLocation"))
			{
				if (setting.M())
				{
					return "" + encodeRedirectLocation;
				}
				encodeRedirectLocation = setting.k();
				return "";
			}
			if (setting.r("GetOn302Redirect"))
			{
				if (setting.M())
				{
					return "" + getOn302Redirect;
				}
				getOn302Redirect = setting.k();
				return "";
			}
			if (setting.r("AbsoluteURI"))
			{
				if (setting.M())
				{
					return "" + absoluteUri;
				}
				absoluteUri = setting.k();
				return "";
			}
			if (setting.r("AuthenticateAfterHeader"))
			{
				if (setting.M())
				{
					return "" + authenticateAfterHeader;
				}
				authenticateAfterHeader = setting.k();
				return "";
			}
			if (setting.r("Append"))
			{
				if (setting.M())
				{
					return "" + appendToFile;
				}
				appendToFile = setting.k();
				return "";
			}
			if (setting.r("PostDataAfterNegotiate"))
			{
				if (setting.M())
				{
					return "" + postDataAfterNegotiate;
				}
				postDataAfterNegotiate = setting.k();
				return "";
			}
			if (setting.r("DontClearCookiesOnUrlChange"))
			{
				if (setting.M())
				{
					return "" + keepCookiesOnUrlChange;
				}
				keepCookiesOnUrlChange = setting.k();
				return "";
			}
			if (setting.r("FollowRedirects"))
			{
				if (setting.M())
				{
					return "" + GetFollowRedirects();
				}
				SetFollowRedirects(setting.h());
				return "";
			}
			if (setting.r("MaxRedirectAttempts"))
			{
				if (setting.M())
				{
					return "" + maxRedirectAttempts;
				}
				maxRedirectAttempts = setting.h();
				return "";
			}
			if (setting.r("HttpCookies"))
			{
				if (setting.M())
				{
					return cookieHeader;
				}
				cookieHeader = setting.L();
				return "";
			}
			if (setting.r("BytesTransferred") && setting.M())
			{
				return "" + bytesTransferred;
			}
			if (setting.r("ChunkSize"))
			{
				if (setting.M())
				{
					return "" + chunkSize;
				}
				chunkSize = setting.h();
				// The HTTP/2 session gets the chunk size too, which also sets SendHttp2Body's
				// buffer size.
				http2.U().C(chunkSize);
				return "";
			}
			if (setting.r("AllowIdenticalRedirectURL"))
			{
				if (setting.M())
				{
					return "" + allowIdenticalRedirect;
				}
				allowIdenticalRedirect = setting.k();
				return "";
			}
			if (setting.r("ProxyAuthenticateAfterHeader"))
			{
				if (setting.M())
				{
					return "" + proxyAuthenticateAfterHeader;
				}
				proxyAuthenticateAfterHeader = setting.k();
				return "";
			}
			if (setting.r("SpnegoSecurityData") && setting.M())
			{
				return GetSpnegoSecurityData();
			}
			if (setting.r("OtherHeaders"))
			{
				if (setting.M())
				{
					return "" + GetOtherHeaders();
				}
				SetOtherHeaders(setting.L());
				return "";
			}
			// #Kerberos token setter, not exposed through the API.
			if (setting.r("KerberosToken") && !setting.M())
			{
				// Sets explicit-header mode, so the token is sent as given on each request.
				SetAuthScheme(2);
				SetAuthorization("Negotiate " + setting.P());
				return "";
			}
			if (setting.r("NegotiatedHTTPVersion") && setting.M())
			{
				return this.negotiatedVersion;
			}
			if (setting.r("LogLevel"))
			{
				if (setting.M())
				{
					return "" + GetLogLevel();
				}
				SetLogLevel(setting.h());
				return "";
			}
			if (setting.r("AllowNTLMFallback"))
			{
				if (setting.M())
				{
					return "" + allowNtlmFallback;
				}
				allowNtlmFallback = setting.k();
				// Turning NTLM fallback on also sets authenticateAfterHeader, so no NTLM header is
				// sent before a challenge.
				SetPreAuthenticate(allowNtlmFallback);
				return "";
			}
			if (setting.r("AllowHTTPFallback"))
			{
				if (setting.M())
				{
					return "" + allowHttpFallback;
				}
				allowHttpFallback = setting.k();
				return "";
			}
			return base.GetPropertyValue(setting);
		}

		public override void NotifyConnectResult(int code, string description)
		{
			if (eventSink != null)
			{
				eventSink.q(code, description);
			}
		}

		public override void NotifyStatus(string host, int port, string message, string detail)
		{
			if (eventSink != null)
			{
				eventSink.m(host, port, message);
			}
		}
		
		public override void NotifyDisconnected(int code, string description)
		{
			if (eventSink != null)
			{
				eventSink.V(code, description);
			}
		}
		
		public override void OnCode(int direction)
		{
			if (eventSink != null)
			{
				eventSink.h(direction);
			}
		}
		
		public override void OnChunk(int slot, long position, byte[] data)
		{
			// Slots[slot].L(position) supplies the percent argument of FireDataChunk.
			FireDataChunk(slot, position, Slots[slot].L(position), data);
		}

		public virtual void FireDataChunk(int slot, long position, int percent, byte[] data)
		{
			if (eventSink != null)
			{
				eventSink.D(slot, position, percent, data);
			}
		}
		
		/// <summary>
		/// Tunnel traffic also goes into the request capture when capturing is on.
		/// </summary>
		public override void NotifyTunnelData(int direction, byte[] data)
		{
			if (requestCapture != null)
			{
				requestCapture.Q(data, 0, data.Length);
			}
			base.NotifyTunnelData(direction, data);
		}
		
		public override void OnProgress(int direction)
		{
			if (eventSink != null)
			{
				eventSink.r(direction);
			}
		}
		
		public override void NotifyError(int code, string description)
		{
			if (eventSink != null)
			{
				eventSink.M(code, description);
			}
		}

		/// <summary>
		/// An empty name goes to the last stored entry through G, not to a new entry. maxHeaders -1
		/// means unlimited. The header event fires even when the list is full.
		/// </summary>
		public void AddResponseHeader(string name, string value)
		{
			if (name.Length == 0 && !(maxHeaders != -1 && headerList.q() > maxHeaders))
			{
				((HeaderEntry)headerList.M()).G(value);
			}
			else if (maxHeaders == -1 || headerList.q() < maxHeaders)
			{
				headerList.J(new HeaderEntry(name, value));
			}
			FireHeader(name, value);
		}

		/// <summary>
		/// Header and cookie events are suppressed while an error is stored in nj.
		/// </summary>
		public virtual void FireHeader(string name, string value)
		{
			if (eventSink != null && nj == null)
			{
				eventSink.T(name, value);
			}
		}

		public virtual void FireStatusLine(string version, int code, string description)
		{
			if (eventSink != null)
			{
				eventSink.T(version, code, description);
			}
		}
		
		public virtual void FireLog(int level, string message, string category)
		{
			if (eventSink != null)
			{
				eventSink.F(level, message, category);
			}
		}

		/// <summary>
		/// A cookie equal to a stored one replaces it in place. A new cookie is added only below
		/// maxCookies, or always when it is -1. The cookie event fires even when a cookie is not
		/// stored.
		/// </summary>
		public void StoreCookie(Cookie cookie)
		{
			int index = FindCookie(cookie);
			if (index != -1)
			{
				cookies.x(cookie, index);
			}
			else if (maxCookies == -1 || cookies.q() < maxCookies)
			{
				cookies.J(cookie);
			}
			FireCookie(cookie.A(), cookie.C(), cookie.Q(), cookie.x(), cookie.o(), cookie.w());
		}
		
		public virtual void FireCookie(string name, string value, string expires, string domain, string path, bool secure)
		{
			if (eventSink != null && nj == null)
			{
				eventSink.d(name, value, expires, domain, path, secure);
			}
		}
		
		/// <summary>
		/// The caller pre-sets accept[0] to true, so a sink that ignores the event lets the
		/// redirect go ahead.
		/// </summary>
		public virtual void FireRedirectCheck(string location, bool[] accept)
		{
			if (eventSink != null)
			{
				eventSink.P(location, accept);
			}
		}
		#endregion
	}
}
