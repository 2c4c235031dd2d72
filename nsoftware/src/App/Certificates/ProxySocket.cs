/*
 * Runs an outgoing TCP connection that can first pass through a firewall or proxy and can then run
 * a TLS handshake before it reports itself connected. ConnectWithReuse and ConnectCore choose the
 * first hop, set connectionState to 1 and start the transport. HandleConnectResult sends the first
 * proxy request, ProcessIncomingData routes each proxy reply to the handler for that protocol, and
 * OnTunnelEstablished passes control to StartSecureSession, which may call NegotiateSsl before
 * SetConnectionState marks the link up. Once connected, incoming bytes may complete a pending
 * SendCommand response and are always passed to the event sink. connectionState and proxyStep are
 * shared by all these paths, and most changes to them happen under a lock on nk.
 */
using System;
using System.Globalization;
using System.Net.Sockets;

namespace App.Certificates {
    /// <summary>
    /// Every option has its default written twice: in the field initializer and again in
    /// ResetState. A new field needs its default repeated there, or a reset leaves the old value in
    /// place.
    /// </summary>
    internal class ProxySocket : ApiClientBase, IConnectionState, IComponentSettings {
        /// <summary>
        /// Indexed directly by the SOCKS5 reply code. The static constructor fills nine entries, so
        /// a code above 8 throws inside HandleSocks5Response and the catch there reports it as
        /// Unassigned.
        /// </summary>
        private static string[] socks5Errors;

        /// <summary>
        /// Indexed by the SOCKS4 reply code minus 90, so code 91 maps to entry 1 and code 93 to
        /// entry 3. Any code outside 90..93 lands in the catch in HandleSocks4Response, which
        /// prints '&lt;not known&gt;'.
        /// </summary>
        private static string[] socks4Errors;

        /// <summary>
        /// Set from "*" by the static constructor. A client or trusted certificate whose thumbprint
        /// matches this value makes FireSSLServerAuthentication accept any server certificate.
        /// </summary>
        private static byte[] wildcardThumbprint;

        /// <summary>
        /// Backs the SingleLineMode setting through IsKeepAlive/SetKeepAlive. It is pushed to
        /// transport.pN only while connected, and RestoreLineSettings applies it again after proxy
        /// negotiation.
        /// </summary>
        private bool singleLineMode;

        /// <summary>
        /// 0 before a connect or after a failure, 1 while connecting, 2 once SetConnectionState
        /// succeeds, and 3 after ConnectCore was asked to close. Most setters for endpoints and
        /// proxy options accept only states 0 and 3.
        /// </summary>
        private int connectionState = 0;

        /// <summary>
        /// Current position within the active proxy handshake. Each HandleXxxResponse method gives
        /// its own meaning to the numbers, and HandleConnectResult or the Send methods set the
        /// starting value.
        /// </summary>
        private int proxyStep = 0;

        /// <summary>
        /// ConnectCore sets 1 when the call waits and 2 otherwise. When a proxy handler fails, only
        /// mode 1 forces connectionState back to 0, which lets the waiting loop in ConnectCore end.
        /// </summary>
        private int connectMode = 0;

        /// <summary>
        /// The wanted receive state. It reaches the transport only while connected;
        /// StartSecureSession applies the stored value once the connection completes, after
        /// negotiation has turned receiving off.
        /// </summary>
        private bool receiveEnabled = true;

        /// <summary>
        /// Stored through UrlEncoder.pH and handed to transport.pq. Proxy negotiation puts other
        /// values into the transport, and RestoreLineSettings restores this one afterwards.
        /// </summary>
        private byte[] handshakeKey = IEngineState.ne;

        /// <summary>
        /// Default 2048, also passed to transport.pj. The SOCKS paths call transport.pj with 2, 5
        /// or 8 while negotiating, so RestoreLineSettings has to put this value back afterwards.
        /// </summary>
        private int maxLineLength = 2048;

        /// <summary>
        /// Target port. After a SOCKS5 BIND it holds the port of the connecting peer that the proxy
        /// reported.
        /// </summary>
        private int remotePort = 0;

        /// <summary>
        /// Target host. SendSocks4Request may replace it with a resolved address, and a SOCKS5 BIND
        /// overwrites it with the peer the proxy reported.
        /// </summary>
        private string remoteHost = "";

        /// <summary>
        /// Filled from the first SOCKS5 BIND reply. GetLocalPort returns it instead of the
        /// transport's value only while connected and when it is non-zero.
        /// </summary>
        protected internal int localPort = 0;

        /// <summary>
        /// Filled from the first SOCKS5 BIND reply. ReadSocks5Address uses an empty value to tell
        /// the first BIND reply from the second.
        /// </summary>
        protected internal string localHost = "";

        /// <summary>
        /// Set by SignalPendingClose, which also raises NotifyClosing, and cleared again by
        /// ResetClosingFlag.
        /// </summary>
        protected internal bool pendingClose = false;

        /// <summary>
        /// Builds up the address from a SOCKS5 reply. null means the address is not needed (a plain
        /// CONNECT). "" means a domain name is expected, and a prefix ending in '.' or ':' means an
        /// IPv4 or IPv6 address is being assembled.
        /// </summary>
        private string socksBoundHost = "";

        /// <summary>
        /// Handles the socket itself. Most socket options here are passed straight through to it.
        /// </summary>
        protected ISocketTransport transport = null;

        protected internal string domainName = "";

        /// <summary>
        /// Created lazily by ComputeNtlmResponse on the first NTLM leg and kept for the challenge
        /// leg, so one authenticator handles the whole exchange.
        /// </summary>
        private NtlmAuthenticator ntlmAuthenticator = null;

        private bool noLmResponse = true;

        protected internal bool useSystemSspi = false;

        protected internal bool extendedProtection = false;

        protected internal int receiveLimit = 0;

        private string kerberosSpn = "";

        /// <summary>
        /// SetProxySettings(null) can make this null. Connect code checks for null before using it,
        /// and each firewall setting in GetPropertyValue creates a new instance if it is missing.
        /// </summary>
        protected internal FirewallHandle proxySettings = new FirewallHandle();

        private byte[] proxyAuthData = IEngineState.ne;

        /// <summary>
        /// Transport line mode captured by HandleConnectResult before proxy negotiation changes it.
        /// The digest path restores it once the tunnel is up.
        /// </summary>
        private bool savedLineMode = false;

        /// <summary>
        /// Transport key captured together with savedLineMode and restored alongside it by the
        /// digest path.
        /// </summary>
        private byte[] savedHandshakeKey = IEngineState.ne;

        /// <summary>
        /// Reset by HandleConnectResult before each digest CONNECT. HandleDigestProxyResponse then
        /// feeds it the proxy's digest challenge.
        /// </summary>
        private DigestAuthenticator digestAuthenticator = new DigestAuthenticator();

        /// <summary>
        /// A list checked by ConnectCore through ProxyBypassRules.I; when the target matches, the
        /// proxy type is set to 0 and the connection goes direct.
        /// </summary>
        private string proxyExceptionsList = "";

        /// <summary>
        /// Collects partial lines. It holds proxy reply lines during negotiation, and a pending
        /// SendCommand response once connected.
        /// </summary>
        private ByteBuffer inputBuffer = new ByteBuffer();

        /// <summary>
        /// Holds the HTTP status line in HandleTunnelResponse and the NTLM challenge token in
        /// HandleNtlmProxyResponse. Its text is also used for firewall error reports.
        /// </summary>
        private ByteBuffer proxyBuffer = new ByteBuffer();

        /// <summary>
        /// Body length of a 401/407 proxy reply (or of the current chunk). The authenticated
        /// CONNECT is sent only after that much has been counted in bytesRead.
        /// </summary>
        private int contentLength = 0;

        /// <summary>
        /// Body bytes counted so far against contentLength.
        /// </summary>
        private int bytesRead = 0;

        /// <summary>
        /// Set by a 'Transfer-Encoding: Chunked' header in a proxy reply. The auth handlers then
        /// read hexadecimal size lines instead of using one Content-Length.
        /// </summary>
        private bool chunked = false;

        /// <summary>
        /// Set to null when a basic CONNECT starts and filled once the first reply line is
        /// complete. HandleTunnelResponse uses that state to tell the status line from header
        /// lines.
        /// </summary>
        private byte[] proxyStatusLine = IEngineState.ne;

        /// <summary>
        /// Makes the SOCKS5 path send BIND instead of CONNECT. It can only change while idle or
        /// closing, because negotiation reads it.
        /// </summary>
        private bool firewallListener = false;

        private ThreadMarshaller marshaller = null;

        private bool fireStatusFromMainThread = false;

        /// <summary>
        /// When set, it receives a copy of data that arrives after a SendCommand response is
        /// already complete. Errors it raises are stored through w rather than thrown.
        /// </summary>
        private CsvReader contentStream = null;

        protected internal bool closeStreamAfterTransfer = true;

        private bool suspendInLineMode = true;

        /// <summary>
        /// Controls whether SendStream adds to bytesSent. SendData clears it on every call.
        /// </summary>
        private bool countBytesSent = false;

        private bool flushRequested = false;

        private int bytesSent = 0;

        /// <summary>
        /// When positive, it replaces ow for a waiting ConnectCore call and becomes the negotiation
        /// timeout in StartSecureSession.
        /// </summary>
        private int connectionTimeout = 0;

        internal int cipherStrength = 40;

        internal int securityFlags = 0;

        internal int certChainFlags = 0;

        private bool negotiatingSsl = false;

        /// <summary>
        /// The session object taken from a completed handshake. It is disposed when a different
        /// session replaces it, and in Dispose2.
        /// </summary>
        private object ownedSslSession = null;

        public string cipherSuites = "*";

        public int enabledProtocols = 4032;

        public int maxKeySize = 1024;

        private CertificateHandle lastServerCertificate = null;

        private SslSessionHandler sessionHandler = null;

        /// <summary>
        /// Handed to the next TLS session for reuse. NegotiateSsl drops it when its type does not
        /// match the session class being built.
        /// </summary>
        private object sslSession = null;

        private string tls12SignatureAlgorithms = "sha1-rsa,sha1-dsa,sha224-rsa,sha224-dsa,sha256-rsa,sha256-dsa,sha384-rsa,sha384-dsa,sha512-rsa,sha512-dsa";

        private string alpnExtension = "";

        private string negotiatedCipher = "";

        private bool allowWeakDhKeys = false;

        private string tls13SignatureAlgorithms = "rsa_pkcs1_sha256,rsa_pkcs1_sha384,rsa_pkcs1_sha512";

        private string tls13DheGroups = "ffdhe_2048,ffdhe_3072";

        public string sslProvider = "*";

        private CertificateHandle clientCertificate = null;

        protected internal CertificateHandle trustedCertificate = null;

        protected internal CertificateHandle sslCertificate = null;

        /// <summary>
        /// NegotiateSsl waits until this reaches 3, and both handshake-completion paths set 3.
        /// StartSecureSession moves 1 to 2 and negotiates at 2 when effectiveProxyType is 2. A
        /// disconnect or failed connect resets it to 0.
        /// </summary>
        protected internal int handshakeState = 0;

        /// <summary>
        /// Set through SetProxyType. IsProxyEnabled treats 3 as off, and ComputeStatus derives
        /// effectiveProxyType from this value at the start of each connect.
        /// </summary>
        private int sslStartMode = 3;

        /// <summary>
        /// StartSecureSession switches on this value: 1 negotiates at once, 2 negotiates in two
        /// stages through handshakeState, and any other value skips negotiation.
        /// </summary>
        protected internal int effectiveProxyType = 3;

        private bool sslClientMode = true;

        private bool useSslClientAuth = false;

        private bool reuseSslSession = false;

        /// <summary>
        /// Holds the include-chain option for the Tls12Session path. The U() result decides whether
        /// Get/SetIncludeCertChain and NegotiateSsl use this field or includeCertChain.
        /// </summary>
        private bool includeCertChainLegacy = false;

        private bool includeCertChain = true;

        private bool acceptAnyServerCert = false;

        private bool enableRenegotiation = true;

        /// <summary>
        /// Taken from the owner in SetEventHandlers. The SSL Fire methods forward to it only when
        /// it is not null.
        /// </summary>
        private IComponentSettings settingsSink = null;

        /// <summary>
        /// SendCommand sets this to null and waits. ProcessIncomingData fills it when a line
        /// completes or when responseLength bytes are buffered.
        /// </summary>
        protected internal string response = "";

        /// <summary>
        /// When null, the response is taken with inputBuffer.k(). Otherwise it is decoded with
        /// UrlEncoder.G using this encoding name.
        /// </summary>
        private string responseEncoding = null;

        /// <summary>
        /// Set by SetEventHandlers. Each Notify method does nothing while it is null.
        /// </summary>
        private IConnectionEventSink eventSink = null;

        protected internal bool raiseReadErrors = true;

        private bool useNtlmV2 = false;

        /// <summary>
        /// Byte count that completes a SendCommand response without a line end. At 0, only a
        /// complete line ends the response.
        /// </summary>
        private int responseLength = 0;

        /// <summary>
        /// When positive, connected data goes through DispatchInChunks and reaches the event sink
        /// in blocks of exactly this many bytes.
        /// </summary>
        private int chunkSize = 0;

        private ByteBuffer chunkBuffer = new ByteBuffer();

        private bool dispatchingChunks = false;

        /// <summary>
        /// Encoding used to decode the proxy status line in basic CONNECT firewall errors. It is
        /// exposed as the HTTPErrorEncoding setting.
        /// </summary>
        private string textEncoding = "UTF-8";

        /// <summary>
        /// Semicolon-separated list handed to the Tls13Session in NegotiateSsl. The CACertFilePaths
        /// setting replaces it as a whole.
        /// </summary>
        private string caCertFilePaths = "/etc/ssl/ca-bundle.pem;/etc/pki/tls/certs/ca-bundle.crt;/etc/ssl/certs/ca-certificates.crt;/etc/pki/tls/cacert.pem";

        private bool reservedFlag = false;

        /// <summary>
        /// An already-accepted socket gives the remote endpoint straight away. Without one,
        /// remoteHost and remotePort keep their defaults until they are set.
        /// </summary>
        public ProxySocket(object owner, Socket socket, object context) : base(context) {
            SetEventHandlers(owner);
            sslStartMode = 3;
            marshaller = new ThreadMarshaller(this);
            transport = new TcpSocketTransport(this, socket, context);
            if (socket != null) {
                remoteHost = SocketHelper.h(socket);
                remotePort = SocketHelper.T(socket);
            }
            // ExtendedProtection starts enabled only on Windows NT kernels newer than 6.0, meaning
            // a major version above 6, or 6 with a minor version above 0.
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT && (os.Version.Major > 6 || os.Version.Major == 6 && os.Version.Minor > 0)) {
                extendedProtection = true;
            }
        }

        /// <summary>
        /// Returns the options to the field initializer values but keeps transport, marshaller and
        /// both event sinks. extendedProtection goes back to false here, even on systems where the
        /// constructor turned it on.
        /// </summary>
        public virtual void ResetState() {
            connectionState = 0;
            proxyStep = 0;
            connectMode = 0;
            receiveEnabled = true;
            handshakeKey = IEngineState.ne;
            maxLineLength = 2048;
            singleLineMode = false;
            remotePort = 0;
            remoteHost = "";
            localPort = 0;
            localHost = "";
            pendingClose = false;
            socksBoundHost = "";
            domainName = "";
            ntlmAuthenticator = null;
            noLmResponse = true;
            useSystemSspi = false;
            extendedProtection = false;
            receiveLimit = 0;
            kerberosSpn = "";
            proxySettings = new FirewallHandle();
            proxyAuthData = IEngineState.ne;
            savedLineMode = false;
            savedHandshakeKey = IEngineState.ne;
            digestAuthenticator = new DigestAuthenticator();
            proxyExceptionsList = "";
            inputBuffer = new ByteBuffer();
            proxyBuffer = new ByteBuffer();
            contentLength = 0;
            bytesRead = 0;
            chunked = false;
            proxyStatusLine = IEngineState.ne;
            firewallListener = false;
            fireStatusFromMainThread = false;
            contentStream = null;
            closeStreamAfterTransfer = true;
            suspendInLineMode = true;
            countBytesSent = false;
            flushRequested = false;
            bytesSent = 0;
            connectionTimeout = 0;
            S = 0;
            oy = 0L;
            cipherStrength = 40;
            securityFlags = 0;
            certChainFlags = 0;
            negotiatingSsl = false;
            ownedSslSession = null;
            cipherSuites = "*";
            enabledProtocols = 4032;
            maxKeySize = 1024;
            lastServerCertificate = null;
            sessionHandler = null;
            sslSession = null;
            tls12SignatureAlgorithms = "sha1-rsa,sha1-dsa,sha224-rsa,sha224-dsa,sha256-rsa,sha256-dsa,sha384-rsa,sha384-dsa,sha512-rsa,sha512-dsa";
            alpnExtension = "";
            negotiatedCipher = "";
            allowWeakDhKeys = false;
            tls13SignatureAlgorithms = "rsa_pkcs1_sha256,rsa_pkcs1_sha384,rsa_pkcs1_sha512";
            tls13DheGroups = "ffdhe_2048,ffdhe_3072";
            sslProvider = "*";
            clientCertificate = null;
            trustedCertificate = null;
            sslCertificate = null;
            handshakeState = 0;
            sslStartMode = 3;
            effectiveProxyType = 3;
            sslClientMode = true;
            useSslClientAuth = false;
            reuseSslSession = false;
            includeCertChainLegacy = false;
            includeCertChain = true;
            acceptAnyServerCert = false;
            enableRenegotiation = true;
            response = "";
            responseEncoding = null;
            raiseReadErrors = true;
            useNtlmV2 = false;
            responseLength = 0;
            chunkSize = 0;
            chunkBuffer = new ByteBuffer();
            textEncoding = "UTF-8";
            caCertFilePaths = "/etc/ssl/ca-bundle.pem;/etc/pki/tls/certs/ca-bundle.crt;/etc/ssl/certs/ca-certificates.crt;/etc/pki/tls/cacert.pem";
            reservedFlag = false;
        }

        /// <summary>
        /// Passes the owner on to the transport as well when the transport implements IEngineState,
        /// so both hold the same owner.
        /// </summary>
        public void SetOwner(object owner) {
            L(owner);
            if (transport is IEngineState) ((IEngineState)transport).L(owner);
        }

        /// <summary>
        /// A handler can implement either interface or both. A handler that implements neither
        /// leaves the existing sinks as they are; ClearEventHandlers is the way to remove them.
        /// </summary>
        public virtual void SetEventHandlers(object handler) {
            if (handler is IConnectionEventSink) {
                eventSink = (IConnectionEventSink)handler;
            }
            if (handler is IComponentSettings) {
                settingsSink = (IComponentSettings)handler;
            }
        }

        public virtual void ClearEventHandlers() {
            eventSink = null;
            settingsSink = null;
        }

        /// <summary>
        /// The connection is closed first only when disposing and base.l is false. Any error from
        /// closing is swallowed so that the transport and the owned session are still disposed.
        /// </summary>
        public override void Dispose2(bool disposing) {
            if (disposing && !base.l) {
                try {
                    ConnectCore(false, false);
                } catch (Exception) {
                }
            }
            if (transport is IDisposable) {
                ((IDisposable)transport).Dispose();
            }
            if (ownedSslSession is IDisposable) {
                ((IDisposable)ownedSslSession).Dispose();
            }
            base.Dispose2(disposing);
        }

        public void SetNegotiatedCipher(string cipher) {
            negotiatedCipher = cipher;
        }

        public string GetNegotiatedCipher() {
            return negotiatedCipher;
        }

        /// <summary>
        /// Depends on an earlier NTLM leg, because ntlmAuthenticator is created only inside
        /// ComputeNtlmResponse.
        /// </summary>
        public string GetNtlmCredential() {
            return ntlmAuthenticator.x();
        }

        /// <summary>
        /// Handles one named setting as a read or a write. When setting.M() is true the current
        /// value is returned as a string; otherwise the new value is applied and "" is returned.
        /// Names not matched here go to the base class. Writes that reach state-checked setters can
        /// throw while connecting or connected.
        /// </summary>
        protected internal override string GetPropertyValue(RequestContext setting) {
            if (setting.r("Domain")) {
                if (setting.M()) return domainName;
                domainName = setting.L();
            } else if (setting.r("ShareLocalPort")) {
                if (setting.M()) return "" + transport.pq();
                transport.pR(setting.k());
            } else if (setting.r("LocalHost")) {
                if (setting.M()) return GetLocalHost();
                SetLocalHost(setting.P());
            } else if (setting.r("LocalPort")) {
                if (setting.M()) return "" + GetLocalPort();
                SetLocalPort(setting.h());
            } else if (setting.r("FirewallData")) {
                if (setting.M()) return UrlEncoder.pd(GetProxyAuthData());
                SetProxyAuthData(UrlEncoder.pB(setting.L()));
            } else if (setting.r("FirewallListener")) {
                if (setting.M()) return "" + IsFirewallListener();
                SetFirewallListener(setting.k());
            } else if (setting.r("SingleLineMode")) {
                if (setting.M()) return "" + IsKeepAlive();
                SetKeepAlive(setting.k());
            } else if (setting.r("TcpNoDelay")) {
                if (setting.M()) return "" + GetTcpNoDelay();
                SetTcpNoDelay(setting.k());
            } else if (setting.r("InBufferSize")) {
                if (setting.M()) return "" + GetInBufferSize();
                SetInBufferSize(setting.h());
            } else if (setting.r("OutBufferSize")) {
                if (setting.M()) return "" + GetOutBufferSize();
                SetOutBufferSize(setting.h());
            } else if (setting.r("MaxLineLength")) {
                if (setting.M()) return "" + GetMaxLineLength();
                SetMaxLineLength(setting.h());
            } else if (setting.r("UseHTTPPolicyFileMethod")) {
                if (setting.M()) return "" + IsHttpPolicyFileUsed();
                SetUseHttpPolicyFile(setting.k());
            } else if (setting.r("hf13FireConnectionStatusFromMainThread")) {
                if (setting.M()) return "" + fireStatusFromMainThread;
                fireStatusFromMainThread = setting.k();
            } else if (setting.r("HF12FireFromMasterThread")) {
                if (setting.M()) return "" + h();
                A(setting.k());
            } else if (setting.r("UseIPv6")) {
                if (setting.M()) return "" + GetUseIPv6();
                // UseIPv6 takes "2" as a version number for SetIPVersion. Any other text is read
                // as a boolean through SetUseIPv6.
                if (setting.P().Trim().Equals("2")) {
                    SetIPVersion(setting.h());
                } else {
                    SetUseIPv6(setting.k());
                }
            } else if (setting.r("MaxTransferRate")) {
                if (setting.M()) return "" + GetMaxTransferRate();
                SetMaxTransferRate(setting.F());
            } else if (setting.r("RaiseProxyReadErrors")) {
                if (setting.M()) return "" + raiseReadErrors;
                raiseReadErrors = setting.k();
            } else if (setting.r("RecvBufferSize")) {
                // RecvBufferSize works only with a TcpSocketTransport. With any other transport,
                // both a read and a write fall through and return "".
                if (transport is TcpSocketTransport) {
                    TcpSocketTransport tcpTransport = (TcpSocketTransport)transport;
                    if (setting.M()) return "" + tcpTransport.D();
                    tcpTransport.v(setting.h());
                }
            } else if (setting.r("IgnoreResetErrors")) {
                if (setting.M()) return "" + transport.pR();
                transport.Vp(setting.k());
            } else if (setting.r("MustUseThreadPool")) {
                if (setting.M()) return "" + transport.ps();
                transport.pz(setting.k());
            } else if (setting.r("Blocking")) {
                if (setting.M()) return "" + transport.Va();
                transport.Vi(setting.k());
            } else if (setting.r("ForceDisconnectOnSSLExpiredContext")) {
                if (setting.M()) return "" + GetNonBlocking();
                SetNonBlocking(setting.k());
            } else if (setting.r("CertChainFlags")) {
                if (setting.M()) return "" + certChainFlags;
                certChainFlags = setting.h();
            } else if (setting.r("GracefullyShutDownSSL")) {
                if (setting.M()) return "" + transport.VX();
                transport.VX(setting.k());
            } else if (setting.r("SSLAlgorithmList")) {
                if (setting.M()) return GetCipherSuites();
                SetCipherSuites(setting.L());
            } else if (setting.r("SSLSecurityFlags")) {
                if (setting.M()) return "" + GetSecurityFlags();
                SetSecurityFlags(setting.h());
            } else if (setting.r("CurrentNTLMUser") && setting.M()) {
                return ntlmAuthenticator == null ? "" : ntlmAuthenticator.I();
            } else if (setting.r("TLS12SignatureAlgorithms")) {
                if (setting.M()) return tls12SignatureAlgorithms;
                tls12SignatureAlgorithms = ValidateTls12SignatureAlgorithms(setting.P());
            } else if (setting.r("ALPNExtension")) {
                if (setting.M()) return alpnExtension;
                alpnExtension = setting.P();
            } else if (setting.r("AllowWeakDHKeys")) {
                if (setting.M()) return "" + allowWeakDhKeys;
                allowWeakDhKeys = setting.k();
            } else if (setting.r("SSLIncludeCertChain")) {
                if (setting.M()) return "" + GetIncludeCertChain();
                SetIncludeCertChain(setting.k());
            } else if (setting.r("SSLEnabledCipherSuites")) {
                if (setting.M()) return GetCipherSuites();
                SetCipherSuites(setting.L());
            } else if (setting.r("ReuseSSLSession")) {
                // The write goes through HandleError, which only stores reuseSslSession.
                if (setting.M()) return "" + GetReuseSslSession();
                HandleError(setting.k());
            } else if (setting.r("SSLProvider")) {
                if (setting.M()) return "" + GetSslProviderName();
                SetSslProvider(setting.P());
            } else if (setting.r("SSLCipherStrength")) {
                if (setting.M()) return "" + GetCipherStrength();
                SetCipherStrength(setting.h());
            } else if (setting.r("SSLEnabledProtocols")) {
                if (setting.M()) return "" + GetEnabledProtocols();
                SetEnabledProtocols(setting.h());
            } else if (setting.r("SSLClientMode")) {
                if (setting.M()) return "" + GetUseRemoteHost();
                SetUseRemoteHost(setting.k());
            } else if (setting.r("UseDefaultCredentials")) {
                if (setting.M()) return "" + GetUseSslClientAuth();
                SetUseSslClientAuth(setting.k());
            } else if (setting.r("AcceptAnyServerCert")) {
                if (setting.M()) return "" + GetAcceptAnyServerCert();
                SetAcceptAnyServerCert(setting.k());
            } else if (setting.r("SSLEnableRenegotiation")) {
                if (setting.M()) return "" + GetEnableRenegotiation();
                SetEnableRenegotiation(setting.k());
            } else if (setting.r("ExtendedProtection")) {
                if (setting.M()) return "" + extendedProtection;
                extendedProtection = setting.k();
            } else if (setting.r("FirewallAutoDetect")) {
                // Each firewall setting creates proxySettings again if SetProxySettings(null)
                // cleared it, so these reads and writes never touch null.
                if (proxySettings == null) proxySettings = new FirewallHandle();
                if (setting.M()) return "" + proxySettings.P();
                proxySettings.b(setting.k());
            } else if (setting.r("FirewallType")) {
                if (proxySettings == null) proxySettings = new FirewallHandle();
                if (setting.M()) return "" + proxySettings.U();
                proxySettings.J(setting.h());
            } else if (setting.r("FirewallHost")) {
                if (proxySettings == null) proxySettings = new FirewallHandle();
                if (setting.M()) return proxySettings.F();
                proxySettings.U(setting.P());
            } else if (setting.r("FirewallPort")) {
                if (proxySettings == null) proxySettings = new FirewallHandle();
                if (setting.M()) return "" + proxySettings.r();
                proxySettings.I(setting.h());
            } else if (setting.r("FirewallUser")) {
                if (proxySettings == null) proxySettings = new FirewallHandle();
                if (setting.M()) return proxySettings.A();
                proxySettings.Q(setting.P());
            } else if (setting.r("FirewallPassword")) {
                if (proxySettings == null) proxySettings = new FirewallHandle();
                if (setting.M()) return proxySettings.T();
                proxySettings.M(setting.P());
            } else if (setting.r("FirewallAuthorization")) {
                if (proxySettings == null) proxySettings = new FirewallHandle();
                if (setting.M()) return proxySettings.e();
                proxySettings.D(setting.P());
            } else if (setting.r("CloseStreamAfterTransfer")) {
                if (setting.M()) return "" + closeStreamAfterTransfer;
                closeStreamAfterTransfer = setting.k();
            } else if (setting.r("UseSystemSSPI")) {
                if (setting.M()) return "" + useSystemSspi;
                useSystemSspi = setting.k();
            } else if (setting.r("KerberosSPN")) {
                if (setting.M()) return kerberosSpn;
                kerberosSpn = setting.P();
            } else if (setting.r("TCPKeepAlive")) {
                if (setting.M()) return "" + GetTcpKeepAlive();
                SetTcpKeepAlive(setting.k());
            } else if (setting.r("KeepAliveTime")) {
                if (setting.M()) return "" + GetKeepAliveTime();
                SetKeepAliveTime(setting.h());
            } else if (setting.r("KeepAliveInterval")) {
                if (setting.M()) return "" + GetKeepAliveInterval();
                SetKeepAliveInterval(setting.h());
            } else if (setting.r("LingerTime")) {
                if (setting.M()) return "" + GetLingerTime();
                SetLingerTime(setting.h());
            } else if (setting.r("Linger")) {
                if (setting.M()) return "" + GetLinger();
                SetLinger(setting.k());
            } else if (setting.r("NoLMResponseNTLMv1")) {
                if (setting.M()) return "" + noLmResponse;
                noLmResponse = setting.k();
            } else if (setting.r("UseNTLMV2")) {
                if (setting.M()) return "" + GetUseNtlmV2();
                SetUseNtlmV2(setting.k());
            } else if ((setting.r("KerberosLog") || setting.r("NegotiateLog")) && setting.M()) {
                if (ntlmAuthenticator != null) return ntlmAuthenticator.x();
            } else if (setting.r("HTTPErrorEncoding")) {
                if (setting.M()) return textEncoding;
                textEncoding = setting.P();
            } else if (setting.r("ConnectionTimeout")) {
                if (setting.M()) return "" + connectionTimeout;
                connectionTimeout = setting.h();
            } else if (setting.r("CACertFilePaths")) {
                if (setting.M()) return "" + caCertFilePaths;
                caCertFilePaths = setting.L();
            } else if (setting.r("TLS13SignatureAlgorithms")) {
                if (setting.M()) return tls13SignatureAlgorithms;
                tls13SignatureAlgorithms = ValidateTls13SignatureAlgorithms(setting.P());
            } else if (setting.r("TLS13DHEGroups")) {
                if (setting.M()) return tls13DheGroups;
                tls13DheGroups = ValidateTls13DheGroups(setting.P());
            } else if (setting.r("ProxyExceptionsList")) {
                if (setting.M()) return GetProxyExceptionsList();
                SetProxyExceptionsList(setting.L());
            } else {
                return base.GetPropertyValue(setting);
            }
            return "";
        }

        internal bool GetNonBlocking() {
            return transport.Vt();
        }

        internal void SetNonBlocking(bool value) {
            transport.Vt(value);
        }

        public int GetConnectionTimeout() {
            return connectionTimeout;
        }

        public void SetUseNtlmV2(bool value) {
            useNtlmV2 = value;
        }

        public bool GetUseNtlmV2() {
            return useNtlmV2;
        }

        public void SetUseIPv6(bool value) {
            transport.Va(value);
        }

        public bool GetUseIPv6() {
            return transport.VB();
        }

        public void SetIPVersion(int version) {
            transport.VB(version);
        }

        public string GetTextEncoding() {
            return textEncoding;
        }

        /// <summary>
        /// Run by the connect and send paths after they clear base.I themselves and ph is set.
        /// marshaller.J() is called only when base.m is null.
        /// </summary>
        internal void ResumeWorker() {
            b();
            if (base.m == null) {
                marshaller.J();
            }
        }

        /// <summary>
        /// After the base check, the link is closed when S and oy are both positive, the connection
        /// is up, and oy + S * base.g is not past ArrayHelper.L(). For example, oy 10000, S 5 and
        /// base.g 1000 close the link once ArrayHelper.L() reaches 15000. The finally block runs
        /// even if the base check throws, but only on the thread equal to base.m.
        /// </summary>
        internal override void CheckTimeout(int timeout) {
            try {
                base.CheckTimeout(timeout);
                if (S > 0 && oy > 0L && IsConnected()) {
                    long remaining = oy + S * base.g - ArrayHelper.L();
                    if (remaining <= 0L) {
                        ConnectCore(false, false);
                    }
                }
            } finally {
                if ((object)SocketHelper.l() == (object)base.m) {
                    lock (nk) {
                        transport.pz();
                    }
                    marshaller.J();
                    ((IEngineState)this).G();
                }
            }
        }

        public bool GetCloseStream() {
            return closeStreamAfterTransfer;
        }

        public bool IsKeepAlive() {
            return singleLineMode;
        }

        /// <summary>
        /// Turning single-line mode on also disables receiving while suspendInLineMode is set,
        /// which is its default. The transport gets the flag only while connected; otherwise
        /// RestoreLineSettings applies it when a connection completes.
        /// </summary>
        public void SetKeepAlive(bool value) {
            lock (nk) {
                singleLineMode = value;
                if (value && suspendInLineMode) {
                    SetReceiveEnabled(false);
                }
                if (connectionState == 2) {
                    transport.pN(value);
                }
            }
        }

        /// <summary>
        /// Error 211 outside states 0 and 3, because the SOCKS5 path reads this flag during
        /// negotiation.
        /// </summary>
        public void SetFirewallListener(bool value) {
            lock (nk) {
                if (connectionState == 0 || connectionState == 3) {
                    firewallListener = value;
                } else {
                    throw new ApiException(211, "Action impossible in control's present state.");
                }
            }
        }

        public bool IsFirewallListener() {
            return firewallListener;
        }

        public void SetProxyExceptionsList(string list) {
            proxyExceptionsList = list;
        }

        public string GetProxyExceptionsList() {
            return proxyExceptionsList;
        }

        public string GetKerberosSpn() {
            return kerberosSpn;
        }

        /// <summary>
        /// The U() result chooses which of the two include-chain fields is read. The setter follows
        /// the same choice, so a value set under one result is not seen under the other.
        /// </summary>
        public bool GetIncludeCertChain() {
            return U() ? includeCertChain : includeCertChainLegacy;
        }

        public void SetIncludeCertChain(bool value) {
            if (U()) includeCertChain = value; else includeCertChainLegacy = value;
        }

        public bool GetReuseSslSession() {
            return reuseSslSession;
        }

        public void HandleError(bool value) {
            reuseSslSession = value;
        }

        /// <summary>
        /// Rejected with 212 while connecting or connected. OnProxyChanged runs only when the value
        /// actually changes.
        /// </summary>
        public void SetProxyType(int mode) {
            lock (nk) {
                if (connectionState == 1 || connectionState == 2) {
                    throw new ApiException(212, "Action impossible while connected.");
                }
                if (mode != sslStartMode) {
                    sslStartMode = mode;
                    OnProxyChanged();
                }
            }
        }

        public int GetProxyType() {
            return sslStartMode;
        }

        public bool IsProxyEnabled() {
            return sslStartMode != 3;
        }

        /// <summary>
        /// Called at the start of each connect. 0 becomes 1, so both negotiate TLS at once in
        /// StartSecureSession; 3 stays 3, which skips negotiation.
        /// </summary>
        internal virtual void ComputeStatus() {
            effectiveProxyType = sslStartMode == 0 ? 1 : sslStartMode;
        }

        public bool GetUseRemoteHost() {
            return sslClientMode;
        }

        public void SetUseRemoteHost(bool value) {
            sslClientMode = value;
        }

        public bool GetEnableRenegotiation() {
            return enableRenegotiation;
        }

        public void SetEnableRenegotiation(bool value) {
            enableRenegotiation = value;
        }

        public bool GetUseSslClientAuth() {
            return useSslClientAuth;
        }

        public void SetUseSslClientAuth(bool value) {
            useSslClientAuth = value;
        }

        public void SetClientCertificate(CertificateHandle certificate) {
            clientCertificate = certificate;
        }

        public CertificateHandle GetClientCertificate() {
            return clientCertificate;
        }

        public CertificateHandle GetSslCertificate() {
            return sslCertificate;
        }

        /// <summary>
        /// Rejects a certificate without a private key with 223. When IEngineState.h is set, it
        /// also rejects one whose bg() handle is IntPtr.Zero with 281. null is accepted and clears
        /// the certificate.
        /// </summary>
        public void SetSslCertificate(CertificateHandle certificate) {
            if (certificate != null) {
                if (!certificate.hf()) {
                    throw new ApiException(223, "SSLCert must have a private key.");
                }
                if (IEngineState.h && certificate.bg() == IntPtr.Zero) {
                    throw new ApiException(281, "SSLCert must have an X509 certificate.");
                }
            }
            sslCertificate = certificate;
        }

        /// <summary>
        /// "Internal", compared through UrlEncoder.o, clears IEngineState.h and leaves sslProvider
        /// unchanged. Any other name sets the flag and stores the name. IEngineState.h is static,
        /// so the choice applies to every instance.
        /// </summary>
        public void SetSslProvider(string provider) {
            lock (nk) {
                if (UrlEncoder.o(provider, "Internal")) {
                    IEngineState.h = false;
                    return;
                }
                IEngineState.h = true;
                sslProvider = UrlEncoder.R(provider);
            }
        }

        /// <summary>
        /// The "*" default is reported as the platform's default provider name instead of "*".
        /// </summary>
        public string GetSslProviderName() {
            if (U()) return "Internal";
            if (sslProvider.Equals("*")) {
                return "Microsoft Unified Security Protocol Provider";
            }
            return sslProvider;
        }

        public void SetAcceptAnyServerCert(bool value) {
            acceptAnyServerCert = value;
        }

        public bool GetAcceptAnyServerCert() {
            return acceptAnyServerCert;
        }

        public virtual void OnSslPolicyChanged(bool value) {
        }

        public virtual bool IsCertificateCheckEnabled() {
            return false;
        }

        public CertificateHandle GetLastServerCertificate() {
            return lastServerCertificate;
        }

        public void SetCipherStrength(int strength) {
            cipherStrength = strength;
        }

        public int GetCipherStrength() {
            return cipherStrength;
        }

        public string GetCipherSuites() {
            return cipherSuites;
        }

        public void SetCipherSuites(string suites) {
            cipherSuites = suites;
        }

        /// <summary>
        /// When both bits of 12288 are set, base.F(true) is called before the value is stored. The
        /// value is kept exactly as given.
        /// </summary>
        public void SetEnabledProtocols(int protocols) {
            if ((protocols & 12288) == 12288) {
                base.F(true);
            }
            enabledProtocols = protocols;
        }

        public int GetEnabledProtocols() {
            return enabledProtocols;
        }

        public void SetSecurityFlags(int flags) {
            securityFlags = flags;
        }

        public int GetSecurityFlags() {
            return securityFlags;
        }

        /// <summary>
        /// Allowed only in state 0, not 3 as most setters allow, so a socket cannot be attached
        /// while a close is still pending.
        /// </summary>
        public virtual void AttachSocket(Socket socket) {
            lock (nk) {
                if (connectionState != 0) {
                    throw new ApiException(211, "Action impossible in control's present state.");
                }
                transport.pa((object)socket);
            }
        }

        public void Connect() {
            ConnectWithReuse(true);
        }

        /// <summary>
        /// Blocks until ProcessIncomingData completes a response. It clears the buffer, enables
        /// receiving and calls hb() until response is no longer null. A line end completes the
        /// response, or, when length is positive, that many buffered bytes. ProcessIncomingData
        /// then disables receiving again. If the link drops first, the stored error nj is thrown,
        /// or a generic 32000 error when none is stored.
        /// </summary>
        internal string SendCommand(int length, string encoding) {
            if (connectionState != 2) {
                throw new ApiException(1117, "Action impossible while not connected.");
            }
            responseLength = length;
            responseEncoding = encoding;
            response = null;
            inputBuffer.I();
            inputBuffer.U(TimeSource.G());
            SetReceiveEnabled(true);
            while ((object)response == null) {
                if (!IsConnected()) {
                    throw nj == null ? new ApiException(32000, "Connection closed.") : nj;
                }
                this.hb();
            }
            responseLength = 0;
            responseEncoding = null;
            return response;
        }

        /// <summary>
        /// Specifies the firewall configuration.
        /// </summary>
        public virtual FirewallHandle GetProxySettings() {
            return proxySettings;
        }

        /// <summary>
        /// Specifies the firewall configuration.
        /// </summary>
        public virtual void SetProxySettings(FirewallHandle settings) {
            // Stores a clone when Clone succeeds, and the caller's instance when it throws.
            // F(false) is then applied to the stored object. Error 211 outside states 0 and 3.
            lock (nk) {
                if (connectionState != 0 && connectionState != 3) {
                    throw new ApiException(211, "Action impossible in control's present state.");
                }
                if (settings != null) {
                    try {
                        proxySettings = (FirewallHandle)settings.Clone();
                    } catch (Exception) {
                        proxySettings = settings;
                    }
                    proxySettings.F(false);
                } else {
                    proxySettings = null;
                }
            }
        }

        /// <summary>
        /// An opaque blob of data used by some firewalls.
        /// </summary>
        public byte[] GetProxyAuthData() {
            return proxyAuthData;
        }

        /// <summary>
        /// An opaque blob of data used by some firewalls.
        /// </summary>
        public void CopyProxyAuthData(byte[] data, int offset, int length) {
            // Non-null data is copied into a new array of exactly length bytes, taken from offset
            // on. null resets the field to IEngineState.ne. The data is sent after the CONNECT
            // request in the HTTP proxy paths.
            lock (nk) {
                if (connectionState != 0 && connectionState != 3) {
                    throw new ApiException(211, "Action impossible in control's present state.");
                }
                if (data == null) {
                    proxyAuthData = IEngineState.ne;
                } else {
                    proxyAuthData = new byte[length];
                    ArrayHelper.e(data, offset, proxyAuthData, 0, length);
                }
            }
        }

        /// <summary>
        /// An opaque blob of data used by some firewalls.
        /// </summary>
        public void SetProxyAuthData(byte[] data) {
            CopyProxyAuthData(data, 0, data == null ? 0 : data.Length);
        }

        /// <summary>
        /// Specifies the outgoing local host name or IP address.
        /// </summary>
        public virtual void SetLocalHost(string host) {
            // localHost keeps the text exactly as given, while the transport receives
            // UrlEncoder.R(host).
            lock (nk) {
                if (connectionState == 0 || connectionState == 3) {
                    localHost = host;
                    transport.Vf(UrlEncoder.R(host));
                } else {
                    throw new ApiException(107, "Cannot change the LocalHost at this time. A connection is in progress.");
                }
            }
        }

        /// <summary>
        /// Specifies the outgoing local host name or IP address.
        /// </summary>
        public virtual string GetLocalHost() {
            // While connected, a host learned from a SOCKS5 BIND reply takes priority. In any
            // other state the transport's configured value is returned.
            lock (nk) {
                return connectionState == 2 && localHost.Length > 0 ? localHost : transport.Vf();
            }
        }

        public virtual void SetLocalPort(int port) {
            lock (nk) {
                if (connectionState == 0 || connectionState == 3) {
                    transport.VY(port);
                } else {
                    throw new ApiException(106, "Cannot change the LocalPort at this time. A connection is in progress.");
                }
            }
        }

        public virtual int GetLocalPort() {
            lock (nk) {
                // While connected, a non-zero port learned from a SOCKS5 BIND reply wins over the
                // transport's value.
                return connectionState == 2 && localPort != 0 ? localPort : transport.VY();
            }
        }

        /// <summary>
        /// Specifies the target host's IP address or name.
        /// </summary>
        public void SetRemoteHost(string host) {
            // The stored value passes through UrlEncoder.R. Error 101 while a connection is in
            // progress.
            lock (nk) {
                if (connectionState == 0 || connectionState == 3) {
                    remoteHost = UrlEncoder.R(host);
                } else {
                    throw new ApiException(101, "Cannot change the RemoteHost at this time. A connection is in progress.");
                }
            }
        }

        /// <summary>
        /// Specifies the target host's IP address or name.
        /// </summary>
        public string GetRemoteHost() {
            return remoteHost;
        }

        /// <summary>
        /// Specifies the host's port number.
        /// </summary>
        public void SetRemotePort(int port) {
            lock (nk) {
                if (connectionState == 0 || connectionState == 3) {
                    remotePort = port;
                } else {
                    throw new ApiException(100, "Cannot change the RemotePort at this time. A connection is in progress.");
                }
            }
        }

        /// <summary>
        /// Specifies the host's port number.
        /// </summary>
        public int GetRemotePort() {
            return remotePort;
        }

        internal void ResetHandshake() {
            this.hd();
            handshakeState = 0;
        }

        /// <summary>
        /// Adds state checks and timer handling around ConnectCore. timed is true when ow is
        /// positive or a connect has a connectionTimeout. The ResetHandshake/base.I handling runs
        /// only when base.I is still 0, so an outer caller's timer is left alone. The finally
        /// clears base.I again and calls ResumeWorker when ph is set. Called with false, it skips
        /// the checks and closes.
        /// </summary>
        public void ConnectWithReuse(bool connect) {
            lock (nk) {
                bool timed = ow > 0 || connect && connectionTimeout > 0;
                bool resetTimer = timed && base.I == 0L;
                if (connect) {
                    if (connectionState == 1) {
                        throw new ApiException(1105, "Already connecting. If you want to reconnect, close the current connection first.");
                    }
                    if (connectionState == 2) {
                        throw new ApiException(104, "Already connected. If you want to reconnect, close the current connection first.");
                    }
                    if (resetTimer) {
                        ResetHandshake();
                    } else {
                        handshakeState = 0;
                    }
                }
                try {
                    ConnectCore(connect, timed);
                } finally {
                    if (resetTimer) {
                        base.I = 0L;
                        if (ph) {
                            ResumeWorker();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Starts or stops the transport. A connect picks the first hop, sets state 1 and starts
        /// the transport; a close sets state 3, or only stops the transport when already idle. With
        /// wait set, it then pumps hb() until connectionState changes and no SSL negotiation is
        /// running, and resets the state to 0 on any error. A connectionTimeout replaces ow during
        /// the call and is restored in the finally.
        /// </summary>
        internal void ConnectCore(bool connect, bool wait) {
            int savedTimeout = ow;
            long savedStart = base.I;
            bool timeoutChanged = false;
            if (connect && wait && connectionTimeout > 0) {
                ow = connectionTimeout;
                timeoutChanged = true;
                ResetHandshake();
            }
            try {
                if (connect) {
                    ComputeStatus();
                    // Auto-detection runs only when no connection exists yet. A target matched by
                    // ProxyBypassRules.K connects directly with type 0; otherwise
                    // DetectSystemProxy may fill in a SOCKS proxy.
                    if (!IsConnected() && proxySettings != null && proxySettings.P()) {
                        if (ProxyBypassRules.K(remoteHost, remotePort, null)) {
                            proxySettings.J(0);
                        } else {
                            DetectSystemProxy();
                        }
                    }
                    // proxySettings can be null after SetProxySettings(null), so it is checked
                    // before use.
                    if (proxySettings != null && ProxyBypassRules.I(GetProxyExceptionsList(), remoteHost, remotePort, (string)null)) {
                        // Proxy type 0 sends the connection straight to the target, because the
                        // endpoint choice below then uses remoteHost and remotePort.
                        proxySettings.J(0);
                    }
                    if (proxySettings != null && proxySettings.U() != 0) {
                        transport.Vc(proxySettings.F());
                        transport.Vd(proxySettings.r());
                    } else {
                        transport.Vc(remoteHost);
                        transport.Vd(remotePort);
                    }
                    // Clearing the cipher name, proxyStep and the input buffer keeps values from
                    // an earlier connection out of the new one.
                    negotiatedCipher = "";
                    connectionState = 1;
                    proxyStep = 0;
                    inputBuffer.I();
                    w(null);
                    transport.pB(true);
                } else {
                    if (connectionState == 0) {
                        transport.E(false, false);
                        return;
                    }
                    connectionState = 3;
                }
                // Proxy handlers read this to decide whether a failure must drop connectionState
                // to 0 and so release the waiting loop below.
                connectMode = wait ? 1 : 2;
                // Captured after the state change above, so the loop waits until a transport
                // callback moves the state on.
                int startState = connectionState;
                try {
                    transport.E(connect, wait);
                } catch (ApiException ex) {
                    connectionState = 0;
                    throw ex;
                }
                if (connectMode == 1) {
                    // negotiatingSsl keeps the loop running while NegotiateSsl is still waiting,
                    // even after the state has already moved.
                    while (startState == connectionState || negotiatingSsl) {
                        try {
                            this.hb();
                        } catch (ApiException ex) {
                            connectionState = 0;
                            transport.E(false, false);
                            throw ex;
                        }
                    }
                }
            } finally {
                if (timeoutChanged) {
                    ow = savedTimeout;
                    if (ox) base.I = savedStart;
                }
            }
        }

        /// <summary>
        /// Accepts a comma list of hash-signature pairs. Each entry must split on '-' into exactly
        /// two parts whose lowercase forms are known names or 'all'. For example,
        /// 'sha256-ecdsa,all-rsa' passes and 'sha256' alone fails with 202. null or blank input
        /// becomes "". Valid input is stored trimmed but in its original case.
        /// </summary>
        private string ValidateTls12SignatureAlgorithms(string value) {
            if ((object)value == null) return "";
            value = value.Trim();
            if (value.Length == 0) return "";
            string[] entries = UrlEncoder.d(value, ",", true, false);
            for (int index = 0; index < entries.Length; index++) {
                string[] parts = UrlEncoder.d(entries[index], "-", true, false);
                if (parts.Length != 2) {
                    throw new ApiException(202, "Invalid TLS12SignatureAlgorithms value '" + entries[index] + "'.");
                }
                string hash = parts[0].Trim().ToLower();
                string signature = parts[1].Trim().ToLower();
                bool hashValid = hash.Equals("none") || hash.Equals("md5") || hash.Equals("sha1") || hash.Equals("sha224") || hash.Equals("sha256") || hash.Equals("sha384") || hash.Equals("sha512") || hash.Equals("all");
                bool signatureValid = signature.Equals("anonymous") || signature.Equals("rsa") || signature.Equals("dsa") || signature.Equals("ecdsa") || signature.Equals("all");
                if (!hashValid || !signatureValid) {
                    throw new ApiException(202, "Invalid TLS12SignatureAlgorithms value '" + entries[index] + "'.");
                }
            }
            return value;
        }

        /// <summary>
        /// Each entry is checked with string.Contains against the fixed list of three names. For
        /// example, 'rsa_pkcs1_sha384' passes, while 'ecdsa_secp256r1_sha256' throws 202. null or
        /// blank input is stored as "".
        /// </summary>
        private string ValidateTls13SignatureAlgorithms(string value) {
            if ((object)value == null) return "";
            value = value.Trim();
            if (value.Length == 0) return "";
            string[] entries = UrlEncoder.d(value, ",", true, false);
            for (int index = 0; index < entries.Length; index++) {
                if (!"rsa_pkcs1_sha256,rsa_pkcs1_sha384,rsa_pkcs1_sha512".Contains(entries[index])) {
                    throw new ApiException(202, "Invalid TLS13SignatureAlgorithms value '" + entries[index] + "'.");
                }
            }
            return value;
        }

        /// <summary>
        /// The allowed list also includes the 4096, 6144 and 8192 groups, beyond the two in the
        /// default. An unknown entry throws 202.
        /// </summary>
        private string ValidateTls13DheGroups(string value) {
            if ((object)value == null) return "";
            value = value.Trim();
            if (value.Length == 0) return "";
            string[] entries = UrlEncoder.d(value, ",", true, false);
            for (int index = 0; index < entries.Length; index++) {
                if (!"ffdhe_2048,ffdhe_3072,ffdhe_4096,ffdhe_6144,ffdhe_8192".Contains(entries[index])) {
                    throw new ApiException(202, "Invalid TLS13DHEGroups value '" + entries[index] + "'.");
                }
            }
            return value;
        }

        /// <summary>
        /// Reads the system proxy text from ProxyBypassRules only when ProxyBypassRules.M allows
        /// it, then walks the ';'-separated entries for one that starts with 'socks=' and contains
        /// a ':'. The host comes from between '=' and the first ':', and the port from after it; a
        /// later match overrides an earlier one. For example, 'http=a:80;socks=b:1080' gives host
        /// b, port 1080 and type 3, which HandleConnectResult treats as SOCKS5. A non-numeric port
        /// makes int.Parse throw.
        /// </summary>
        private void DetectSystemProxy() {
            if (!ProxyBypassRules.M(raiseReadErrors)) return;
            StringTokenizer tokens = new StringTokenizer(ProxyBypassRules.C(raiseReadErrors), ";");
            string host = "";
            int port = -1;
            while (tokens.P()) {
                string entry = tokens.w();
                int equalsIndex = entry.IndexOf("=");
                int colonIndex = entry.IndexOf(":");
                if (equalsIndex > -1 && colonIndex > -1 && entry.StartsWith("socks=")) {
                    host = UrlEncoder.E(entry, equalsIndex + 1, colonIndex);
                    port = int.Parse(UrlEncoder.e(entry, colonIndex + 1).Trim());
                }
            }
            if (host.Length > 0 && port > -1) {
                proxySettings.U(host);
                proxySettings.I(port);
                proxySettings.J(3);
            }
        }

        public void SetFlushRequested(bool value) {
            flushRequested = value;
        }

        /// <summary>
        /// True if a connection is alive; otherwise false.
        /// </summary>
        public bool IsConnected() {
            return connectionState == 2;
        }

        /// <summary>
        /// The value is remembered even when not connected. StartSecureSession applies it once the
        /// connection completes.
        /// </summary>
        public void SetReceiveEnabled(bool value) {
            lock (nk) {
                receiveEnabled = value;
                if (connectionState == 2) {
                    transport.pB(value);
                }
            }
        }

        public bool IsReceiveEnabled() {
            return receiveEnabled;
        }

        /// <summary>
        /// The transport gets the new key only while connected. Otherwise RestoreLineSettings hands
        /// it over when a connection completes.
        /// </summary>
        public void SetHandshakeKey(byte[] key) {
            lock (nk) {
                handshakeKey = UrlEncoder.pH(key);
                if (connectionState == 2) {
                    transport.pq(handshakeKey);
                }
            }
        }

        public byte[] GetHandshakeKey() {
            return handshakeKey;
        }

        /// <summary>
        /// Sends the stream in blocks of OutBufferSize bytes, or 65536 when that is 0, through
        /// SendChunkedRange. The lock is held per block, not for the whole stream. Throws 702 when
        /// transport.Va() is false and base.w() is 0. An IOException while reading becomes 305.
        /// With closeStream set, the stream is closed in the outer finally whatever happened.
        /// </summary>
        [Obsolete("This method will be removed from future versions. Its use is not recommended.")]
        public virtual void SendStream(CsvReader stream, bool closeStream) {
            try {
                try {
                    if (!transport.Va() && base.w() == 0) {
                        throw new ApiException(702, "This operation cannot be performed in a non-blocking manner.");
                    }
                    bool resetTimer = ow > 0 && base.I == 0L;
                    if (resetTimer) {
                        ResetHandshake();
                    }
                    try {
                        byte[] buffer = new byte[GetOutBufferSize() == 0 ? 65536 : GetOutBufferSize()];
                        int count;
                        while ((count = stream.u(buffer, 0, buffer.Length)) > 0) {
                            lock (nk) {
                                SendChunkedRange(buffer, 0, count, 1);
                                if (countBytesSent) {
                                    bytesSent += count;
                                }
                            }
                        }
                    } finally {
                        if (resetTimer) {
                            base.I = 0L;
                            if (ph) {
                                ResumeWorker();
                            }
                        }
                    }
                } catch (System.IO.IOException ex) {
                    throw new ApiException(305, "Cannot read from stream: " + ApiException.P(ex));
                }
            } finally {
                try {
                    if (closeStream && stream != null) stream.K();
                } catch (System.IO.IOException) {
                }
            }
        }

        /// <summary>
        /// Closes the connection and ignores any ApiException, for paths that must not throw while
        /// closing.
        /// </summary>
        protected internal virtual void DisconnectSilently() {
            try {
                ConnectCore(false, false);
            } catch (ApiException) {
            }
        }

        /// <summary>
        /// Passes length bytes from offset to transport.X. null data or zero length returns before
        /// the connection check, so such a call does not throw while idle. countBytesSent is
        /// cleared first in every case.
        /// </summary>
        public virtual void SendData(byte[] data, int offset, int length) {
            countBytesSent = false;
            if (data == null || length == 0) return;
            lock (nk) {
                if (connectionState != 2) {
                    throw new ApiException(1117, "Action impossible while not connected.");
                }
                bool resetTimer = ow > 0 && base.I == 0L;
                if (resetTimer) {
                    ResetHandshake();
                }
                try {
                    transport.X(data, offset, length);
                } finally {
                    if (resetTimer) {
                        base.I = 0L;
                        if (ph) {
                            ResumeWorker();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits the range into pieces of at most chunkLimit bytes and checks the connection again
        /// before each piece. A drop partway through therefore throws 1117 after some data was
        /// already sent. For example, 150000 bytes with a limit of 65536 go out as 65536, 65536 and
        /// 18928.
        /// </summary>
        internal void SendChunked(byte[] data, int offset, int length, int flags, int chunkLimit) {
            lock (nk) {
                while (length > 0) {
                    if (connectionState != 2) {
                        throw new ApiException(1117, "Action impossible while not connected.");
                    }
                    int size = length > chunkLimit ? chunkLimit : length;
                    transport.u(data, offset, size, flags);
                    offset += size;
                    length -= size;
                }
            }
        }

        internal void SendInChunks(byte[] data, int flags) {
            SendChunked(data, 0, data.Length, flags, 65536);
        }

        internal void SendChunkedRange(byte[] data, int offset, int length, int flags) {
            SendChunked(data, offset, length, flags, 65536);
        }

        /// <summary>
        /// The transport gets the new length at once, even mid-connection. RestoreLineSettings
        /// hands this value over again after proxy negotiation.
        /// </summary>
        public void SetMaxLineLength(int length) {
            lock (nk) {
                maxLineLength = length;
                transport.pj(length);
            }
        }

        public int GetMaxLineLength() {
            return maxLineLength;
        }

        public bool IsHttpPolicyFileUsed() {
            return transport.pi();
        }

        public void SetUseHttpPolicyFile(bool value) {
            lock (nk) {
                transport.pl(value);
            }
        }

        public void SetLinger(bool value) {
            lock (nk) {
                transport.VO(value);
            }
        }

        public bool GetLinger() {
            return transport.Vl();
        }

        public void SetLingerTime(int time) {
            lock (nk) {
                transport.Vl(time);
            }
        }

        public int GetLingerTime() {
            return transport.VN();
        }

        /// <summary>
        /// Disables the Nagle algorithm for connections. Setting this to true may
        /// marginally reduce data latency but may increase congestion.
        /// </summary>
        public void SetTcpNoDelay(bool value) {
            lock (nk) {
                transport.Vq(value);
            }
        }

        /// <summary>
        /// Disables the Nagle algorithm for connections. Setting this to true may
        /// marginally reduce data latency but may increase congestion.
        /// </summary>
        public bool GetTcpNoDelay() {
            return transport.Vj();
        }

        public void SetTcpKeepAlive(bool value) {
            lock (nk) {
                transport.Vj(value);
            }
        }

        public bool GetTcpKeepAlive() {
            return transport.Vs();
        }

        public void SetKeepAliveTime(int time) {
            lock (nk) {
                transport.Vs(time);
            }
        }

        public int GetKeepAliveTime() {
            return transport.VK();
        }

        public void SetKeepAliveInterval(int interval) {
            lock (nk) {
                transport.VK(interval);
            }
        }

        public int GetKeepAliveInterval() {
            return transport.VR();
        }

        public virtual void SetInBufferSize(int size) {
            lock (nk) {
                transport.VR(size);
            }
        }

        public int GetInBufferSize() {
            return transport.Vz();
        }

        public virtual void SetOutBufferSize(int size) {
            lock (nk) {
                transport.Vz(size);
            }
        }

        public int GetOutBufferSize() {
            return transport.WH();
        }

        internal void SetMaxTransferRate(long rate) {
            lock (nk) {
                transport.VH(rate);
            }
        }

        internal long GetMaxTransferRate() {
            return transport.pK();
        }

        /// <summary>
        /// transport.Vi is set to true for any positive timeout and to false for zero or below.
        /// </summary>
        public override void ApplyBlocking(int timeout) {
            base.ApplyBlocking(timeout);
            transport.Vi(timeout > 0);
        }

        /// <summary>
        /// Returns a full header line ending in CRLF, or "" when UrlEncoder.pz(agent) is true, so
        /// callers can append the result unconditionally.
        /// </summary>
        private string BuildUserAgentHeader() {
            string agent = proxySettings.o();
            if (!UrlEncoder.pz(agent)) {
                return "User-Agent: " + agent + "\r\n";
            }
            return "";
        }

        /// <summary>
        /// Sends, in order: the request line, an optional Basic Proxy-Authorization header holding
        /// proxySettings.e() as it is, the user agent line, then proxyAuthData, and finally
        /// IEngineState.H. The request text itself ends without a blank line.
        /// </summary>
        private void SendBasicConnectRequest() {
            string request = "CONNECT " + remoteHost + ":" + remotePort + " HTTP/1.0\r\n";
            string authorization = proxySettings.e();
            if (authorization.Length > 0) {
                request = request + "Proxy-Authorization: Basic " + authorization + "\r\n";
            }
            request += BuildUserAgentHeader();
            SendRaw(UrlEncoder.pB(request));
            if (proxyAuthData.Length > 0) {
                SendRaw(proxyAuthData);
            }
            SendRaw(IEngineState.H);
        }

        /// <summary>
        /// Reads the proxy's HTTP reply to a basic CONNECT. The first complete line becomes
        /// proxyStatusLine; when its last byte is 13 (CR) that byte is cut off and the length
        /// passed on shrinks by one. Later lines are checked only to find the end of the headers.
        /// Every piece of data still reaches OnDataReceived.
        /// </summary>
        private void HandleTunnelResponse(byte[] data, bool lineComplete) {
            int length = data.Length;
            if (proxyStatusLine == null) {
                if (lineComplete) {
                    proxyBuffer.A(data, 0, data.Length);
                    int end = proxyBuffer.J();
                    if (proxyBuffer.DU(end - 1) == 13) {
                        end--;
                        length--;
                    }
                    proxyStatusLine = proxyBuffer.y(0, end);
                } else {
                    proxyBuffer.K(data);
                }
            } else if (lineComplete && (data.Length == 0 || data[0] == 13)) {
                // Only a line that is complete and either empty or starting with 13 (CR) ends the
                // header block. Header lines before it pass through without being judged.
                try {
                    // Index 9 of "HTTP/1.x NNN" is the first digit of the status code. 50 is '2'
                    // (success) and any other digit is an error. A shorter line throws
                    // IndexOutOfRange, which the catch turns into the same firewall error.
                    if (proxyStatusLine[9] == 50) {
                        OnTunnelEstablished();
                    } else {
                        throw new ApiException(118, "Firewall error. " + UrlEncoder.G(proxyStatusLine, textEncoding) + ".");
                    }
                } catch (Exception) {
                    throw new ApiException(118, "Firewall error. " + UrlEncoder.G(proxyStatusLine, textEncoding) + ".");
                }
            }
            if (length == data.Length) {
                OnDataReceived(data);
            } else {
                OnDataReceived(UrlEncoder.d(data, 0, length));
            }
        }

        /// <summary>
        /// Proxy type 4 uses the NTLM scheme; type 5, the other NTLM-path type, uses Negotiate.
        /// </summary>
        private string GetAuthScheme() {
            return proxySettings.U() == 4 ? "NTLM" : "Negotiate";
        }

        private object GetChannelBinding() {
            return transport.Vg() == null ? null : transport.Vg().Wd();
        }

        /// <summary>
        /// Builds the Proxy-Authorization token for one NTLM or Negotiate leg. The authenticator is
        /// created on first use with the current SSPI, extended-protection, NTLMv2 and
        /// last-server-certificate settings, so later changes to these do not affect it. The
        /// challenge goes through UrlEncoder.pO and pp, and the token back through pW and pi. CRLFs
        /// are removed so the token fits on one header line. A null token gives ""; any exception
        /// becomes ApiException code 0.
        /// </summary>
        internal string ComputeNtlmResponse(string scheme, string user, string password, string host, string challenge) {
            if (ntlmAuthenticator == null) {
                ntlmAuthenticator = new NtlmAuthenticator(false, useSystemSspi, extendedProtection);
                ntlmAuthenticator.J(GetUseNtlmV2());
                ntlmAuthenticator.L(GetLastServerCertificate());
            }
            try {
                ntlmAuthenticator.o(noLmResponse);
                byte[] challengeBytes = UrlEncoder.pp(UrlEncoder.pO(challenge));
                byte[] token = ntlmAuthenticator.F(scheme, user, domainName, password, host, challengeBytes, GetChannelBinding());
                if (token == null) return "";
                string encoded = UrlEncoder.pi(UrlEncoder.pW(token));
                return encoded.Replace("\r\n", "");
            } catch (Exception ex) {
                throw new ApiException(0, ApiException.P(ex));
            }
        }

        /// <summary>
        /// Virtual, so a subclass can change how negotiation bytes are written.
        /// </summary>
        protected virtual void SendRaw(byte[] data) {
            transport.VV(data);
        }

        /// <summary>
        /// First leg. An empty challenge produces the opening token, and proxyStep 1 makes
        /// HandleNtlmProxyResponse expect a status line next. The Keep-Alive header asks the proxy
        /// to keep the same socket open for the second leg.
        /// </summary>
        private void SendNtlmConnectRequest() {
            string token = ComputeNtlmResponse(GetAuthScheme(), proxySettings.A(), proxySettings.T(), GetRemoteHost(), "");
            string request = "CONNECT " + remoteHost + ":" + remotePort + " HTTP/1.0\r\nProxy-Authorization: " + GetAuthScheme() + " " + token + "\r\nProxy-Connection: Keep-Alive\r\n" + BuildUserAgentHeader() + "\r\n";
            SendRaw(UrlEncoder.pB(request));
            if (proxyAuthData.Length > 0) {
                SendRaw(proxyAuthData);
            }
            proxyStep = 1;
        }

        /// <summary>
        /// Sends an unauthenticated CONNECT to get the proxy's digest challenge. proxyStep 1 makes
        /// HandleDigestProxyResponse read the status line next.
        /// </summary>
        private void SendDigestConnectRequest() {
            string request = "CONNECT " + remoteHost + ":" + remotePort + " HTTP/1.0\r\nHost: " + remoteHost + ":" + remotePort + "\r\nContent-Length: 0\r\nProxy-Connection: Keep-Alive\r\nPragma: no-cache\r\n" + BuildUserAgentHeader() + "\r\n";
            SendRaw(UrlEncoder.pB(request));
            if (proxyAuthData.Length > 0) {
                SendRaw(proxyAuthData);
            }
            proxyStep = 1;
        }

        /// <summary>
        /// Digest state machine over proxyStep. Step 1 reads the status, 2 reads headers, 7 reads a
        /// hexadecimal chunk size, 3 counts body bytes, 4 sends the authorized CONNECT and moves to
        /// 5, and 5 checks the final status; step 6 means done. A 2xx at step 1 skips
        /// authentication entirely. inputBuffer is cleared after every call, so each call handles
        /// at most one line.
        /// </summary>
        private void HandleDigestProxyResponse(byte[] data, bool lineComplete) {
            inputBuffer.K(data);
            // An incomplete line is kept for a later call only while transport.pa() is true.
            // Otherwise each piece is processed at once.
            if (!lineComplete && transport.pa()) return;
            string line, code, reason, name, value;
            int first, second, status;
            switch (proxyStep) {
            case 1:
                line = inputBuffer.e();
                first = line.IndexOf(" ");
                second = line.IndexOf(" ", first + 1);
                code = UrlEncoder.E(line, first + 1, second);
                reason = UrlEncoder.e(line, second + 1);
                status = int.Parse(code.Trim());
                // 401 and 407 lead to the challenge round, and any 2xx means no authentication is
                // needed. Any other status closes the link, reports the line through NotifyError
                // and throws 118.
                if (status != 401 && status != 407 && code[0] != '2') {
                    ConnectCore(false, false);
                    NotifyError(118, line);
                    throw new ApiException(118, "Firewall error while attempting digest authentication. Expected 401 or 407 but got: " + status + " " + reason);
                }
                inputBuffer.I();
                if (code[0] == '2') {
                    proxyStep = 6;
                    transport.pN(savedLineMode);
                    transport.pq(savedHandshakeKey);
                    OnTunnelEstablished();
                } else {
                    proxyStep = 2;
                }
                break;
            case 2:
                line = inputBuffer.e();
                // The blank line ends the headers. With chunked encoding the next line is a chunk
                // size (step 7). Otherwise step 3 counts raw body bytes with line mode off. The
                // empty line still passes through the header checks below without matching any of
                // them.
                if (line.Length == 0) {
                    if (chunked) {
                        proxyStep = 7;
                        break;
                    }
                    proxyStep = 3;
                    transport.pN(false);
                    transport.pq(IEngineState.ne);
                }
                name = HttpHeaderParser.h(line);
                value = HttpHeaderParser.b(line);
                if (UrlEncoder.o(name, "Content-Length")) {
                    contentLength = int.Parse(value.Trim());
                    bytesRead = 0;
                    chunked = false;
                } else if (UrlEncoder.o(name, "Proxy-Authenticate")) {
                    // Only a challenge whose value starts with 'digest', in any case, reaches the
                    // authenticator. Other schemes offered in Proxy-Authenticate are ignored.
                    if (value.ToLower().Trim().StartsWith("digest")) {
                        digestAuthenticator.S(value);
                    }
                } else if (UrlEncoder.o(name, "Transfer-Encoding")) {
                    if (value.Length > 0 && UrlEncoder.o(value, "Chunked")) {
                        chunked = true;
                    }
                }
                break;
            case 7:
                try {
                    // Chunk sizes are hexadecimal, so the line '1a' means 26 bytes. Size 0 marks
                    // the last chunk: line mode goes off and the state moves straight to 4, so the
                    // next call sends the request.
                    contentLength = int.Parse(inputBuffer.e().Trim(), NumberStyles.HexNumber);
                    bytesRead = 0;
                    if (contentLength == 0) {
                        transport.pN(false);
                        transport.pq(IEngineState.ne);
                        proxyStep = 4;
                    } else {
                        proxyStep = 3;
                    }
                } catch (Exception ex) {
                    throw new ApiException(118, "Failed to parse trunked length: " + ApiException.P(ex));
                }
                break;
            case 3:
            case 4:
                // Without chunking, it keeps counting until contentLength bytes have arrived and
                // then falls through to send. For example, a 300-byte body arriving as 200 and
                // then 100 bytes sends on the second call. With chunking, a finished chunk goes
                // back to step 7 for the next size line.
                if (proxyStep == 3) {
                    bytesRead += data.Length;
                    if (!chunked && bytesRead < contentLength) break;
                    if (chunked) {
                        if (bytesRead >= contentLength) {
                            proxyStep = 7;
                        } else {
                            bytesRead += 2;
                        }
                        break;
                    }
                    proxyStep = 4;
                }
                digestAuthenticator.d(proxySettings.A(), proxySettings.T());
                digestAuthenticator.T("CONNECT", proxySettings.Q(), IEngineState.ne);
                string authorization = digestAuthenticator.S();
                string request = "CONNECT " + GetRemoteHost() + ":" + GetRemotePort() + " HTTP/1.0\r\nContent-Length: 0\r\nProxy-Connection: Keep-Alive\r\nPragma: no-cache\r\nProxy-Authorization: " + authorization + "\r\n" + BuildUserAgentHeader() + "\r\n";
                SendRaw(UrlEncoder.pB(request));
                proxyStep = 5;
                break;
            case 5:
                line = inputBuffer.e();
                first = line.IndexOf(" ");
                second = line.IndexOf(" ", first + 1);
                code = UrlEncoder.E(line, first + 1, second);
                reason = UrlEncoder.e(line, second + 1);
                // Any status other than 2xx after the credentials closes the link and throws 118.
                // The NotifyError text comes from proxyBuffer, not from the parsed line.
                if (code[0] != '2') {
                    ConnectCore(false, false);
                    NotifyError(118, proxyBuffer.e());
                    throw new ApiException(118, "Firewall error after digest authentication. Expected a status code beginning with 2 but got: " + code + " " + reason);
                }
                inputBuffer.I();
                proxyStep = 6;
                // Restores the line mode and key captured in HandleConnectResult before
                // OnTunnelEstablished passes the stream on to TLS or to the application.
                transport.pN(savedLineMode);
                transport.pq(savedHandshakeKey);
                OnTunnelEstablished();
                break;
            }
            inputBuffer.I();
        }

        /// <summary>
        /// NTLM/Negotiate state machine over proxyStep. Step 1 reads the first status line, 2 reads
        /// headers and keeps the challenge token, 3 counts body lines, 6 reads a hexadecimal chunk
        /// size, 4 checks the status of the authenticated request, and 5 waits for the blank line
        /// that ends its headers. Unlike the digest handler, it ignores incomplete lines entirely.
        /// A 2xx at step 1 jumps straight to 5.
        /// </summary>
        private void HandleNtlmProxyResponse(byte[] data, bool lineComplete) {
            inputBuffer.K(data);
            if (!lineComplete) return;
            string line, code, reason, name, value;
            int first, second, status;
            switch (proxyStep) {
            case 1:
                line = inputBuffer.e();
                first = line.IndexOf(" ");
                second = line.IndexOf(" ", first + 1);
                code = UrlEncoder.E(line, first + 1, second);
                reason = UrlEncoder.e(line, second + 1);
                status = int.Parse(code.Trim());
                if (status != 401 && status != 407 && code[0] != '2') {
                    ConnectCore(false, false);
                    NotifyError(118, line);
                    throw new ApiException(118, "Firewall error while attempting NTLM authentication. Expected 401 or 407 but got: " + status + " " + reason);
                }
                inputBuffer.I();
                proxyStep = code[0] == '2' ? 5 : 2;
                return;
            case 2:
            case 3:
                if (proxyStep == 2) {
                    line = inputBuffer.e();
                    name = HttpHeaderParser.h(line);
                    value = HttpHeaderParser.b(line);
                    if (UrlEncoder.o(name, "Content-Length")) {
                        contentLength = int.Parse(value.Trim());
                        bytesRead = 0;
                    } else if (UrlEncoder.o(name, "Proxy-Authenticate")) {
                        string scheme = GetAuthScheme();
                        // The token is taken from after the scheme name and one space, so 'NTLM
                        // abc' leaves 'abc' in proxyBuffer. A value no longer than the name plus
                        // one space is ignored.
                        if (value.Length > scheme.Length + 1) {
                            proxyBuffer.Q(UrlEncoder.e(value, scheme.Length + 1));
                        }
                    } else if (UrlEncoder.o(name, "Transfer-Encoding")) {
                        if (value.Length > 0 && UrlEncoder.o(value, "Chunked")) {
                            chunked = true;
                        }
                    }
                    // A complete empty line ends the headers. A chunked body goes to step 6 for a
                    // size line, and any other body goes to step 3.
                    if (lineComplete && data.Length == 0) {
                        proxyStep = chunked ? 6 : 3;
                    }
                    inputBuffer.I();
                    // With a non-zero Content-Length, the body still has to arrive, so the call
                    // returns here. Only a body of length zero falls through and answers the
                    // challenge at once.
                    if (proxyStep != 3 || contentLength != 0) return;
                }
                // Each body line counts as its length plus 2, for its CRLF. For example,
                // contentLength 10 with lines 'abcd' and 'efgh' counts 6 and then 12, so the
                // second line triggers the reply.
                bytesRead += inputBuffer.J() + 2;
                inputBuffer.I();
                if (bytesRead >= contentLength) {
                    // In a chunked body, a finished chunk leads back to step 6 for the next size.
                    // Only the final zero-size chunk, which leaves contentLength at 0, lets the
                    // request go out.
                    if (chunked && contentLength > 0) {
                        proxyStep = 6;
                        return;
                    }
                    string token = ComputeNtlmResponse(GetAuthScheme(), proxySettings.A(), proxySettings.T(), GetRemoteHost(), proxyBuffer.e());
                    string request = "CONNECT " + GetRemoteHost() + ":" + GetRemotePort() + " HTTP/1.0\r\nProxy-Authorization: " + GetAuthScheme() + " " + token + "\r\nProxy-Connection: Keep-Alive\r\n" + BuildUserAgentHeader() + "\r\n";
                    SendRaw(UrlEncoder.pB(request));
                    // Cleared so the body tracking starts fresh for the reply to the authenticated
                    // request.
                    chunked = false;
                    bytesRead = contentLength = 0;
                    proxyStep = 4;
                }
                return;
            case 6:
                if (inputBuffer.J() > 0) {
                    contentLength = int.Parse(inputBuffer.e().Trim(), NumberStyles.HexNumber);
                    bytesRead = 0;
                    proxyStep = 3;
                }
                inputBuffer.I();
                return;
            case 4:
                line = inputBuffer.e();
                first = line.IndexOf(" ");
                second = line.IndexOf(" ", first + 1);
                code = UrlEncoder.E(line, first + 1, second);
                reason = UrlEncoder.e(line, second + 1);
                if (code[0] != '2') {
                    ConnectCore(false, false);
                    NotifyError(118, proxyBuffer.e());
                    throw new ApiException(118, "Firewall error after NTLM authentication. Expected a status code beginning with 2 but got: " + code + " " + reason);
                }
                inputBuffer.I();
                proxyStep = 5;
                return;
            case 5:
                inputBuffer.I();
                if (lineComplete && data.Length == 0) {
                    OnTunnelEstablished();
                }
                return;
            }
        }

        /// <summary>
        /// SOCKS4 carries only an IPv4 address, so a host name is first resolved locally through
        /// SocketHelper.b; any failure becomes 118. The request is version 4, command 1, the port
        /// high byte first, four address bytes, the user id, and a closing 0. For example, port
        /// 1080 puts 4 and 56 at offsets 2 and 3.
        /// </summary>
        private void SendSocks4Request() {
            byte[] address = EncodeSocksAddress(remoteHost);
            // EncodeSocksAddress marks a dotted numeric address with type byte 1. Anything else
            // has to be resolved before it fits the four address bytes.
            if (address[0] != 1) {
                try {
                    remoteHost = SocketHelper.b(remoteHost, GetUseIPv6());
                    address = EncodeSocksAddress(remoteHost);
                } catch (Exception) {
                    throw new ApiException(118, "Firewall error. Only resolved ip addresses are accepted.");
                }
            }
            byte[] user = UrlEncoder.pB(proxySettings.A());
            byte[] request = new byte[user.Length + 9];
            request[0] = 4;
            request[1] = 1;
            request[2] = (byte)(remotePort >> 8);
            request[3] = (byte)(remotePort & 255);
            ArrayHelper.e(address, 1, request, 4, 4);
            ArrayHelper.e(user, 0, request, 8, user.Length);
            request[request.Length - 1] = 0;
            SendRaw(request);
        }

        /// <summary>
        /// Byte 1 of the reply is the status, and 90 means granted. For example, 92 throws '92:
        /// Request rejected because SOCKS server cannot connect to identd on the client.'. A code
        /// below 90 or above 93 indexes outside the table and is reported as '&lt;not known&gt;'.
        /// </summary>
        private void HandleSocks4Response(byte[] data, bool lineComplete) {
            if (data[1] == 90) {
                OnTunnelEstablished();
                return;
            }
            string detail;
            try {
                detail = data[1] + ": " + socks4Errors[data[1] - 90];
            } catch (Exception) {
                detail = data[1] + ": <not known>";
            }
            throw new ApiException(118, "Firewall error. " + detail + ".");
        }

        private void SendSocks4aRequest() {
            try {
                SendSocks4Request();
            } catch (ApiException ex) {
                if (ex.K() != 118) {
                    throw ex;
                }
                byte[] user = UrlEncoder.pB(proxySettings.A());
                byte[] host = EncodeSocksAddress(remoteHost);
                int hostLength = host.Length;
                // The size is 8 header bytes, the user id and its 0, the host name, and a final 0.
                // The host name is the EncodeSocksAddress result without its 2-byte type and
                // length prefix. For example, user 'u' and host 'example.org' (11 bytes) give 8 +
                // 1 + 1 + 11 + 1 = 22 bytes.
                byte[] request = new byte[8 + user.Length + 1 + (hostLength - 2) + 1];
                request[0] = 4;
                request[1] = 1;
                request[2] = (byte)(remotePort >> 8);
                request[3] = (byte)(remotePort & 255);
                request[4] = 0;
                request[5] = 0;
                request[6] = 0;
                request[7] = 1;
                ArrayHelper.e(user, 0, request, 8, user.Length);
                request[8 + user.Length] = 0;
                ArrayHelper.e(host, 2, request, 9 + user.Length, hostLength - 2);
                request[request.Length - 1] = 0;
                SendRaw(request);
            }
        }

        /// <summary>
        /// Offers two methods: 0, no authentication, and 2, username/password. HandleSocks5Response
        /// reads the 2-byte reply at proxyStep 1, matching the transport.pj(2) set by
        /// HandleConnectResult.
        /// </summary>
        private void SendSocks5Greeting() {
            byte[] request = new byte[4];
            request[0] = 5;
            request[1] = 2;
            request[2] = 0;
            request[3] = 2;
            SendRaw(request);
        }

        /// <summary>
        /// Username/password sub-negotiation: version 1, then a one-byte length and the user, then
        /// a one-byte length and the password. For example, user 'bob' and password 'pw' give
        /// 1,3,'b','o','b',2,'p','w', which is 3 + 3 + 2 = 8 bytes. Each length is cast to a single
        /// byte.
        /// </summary>
        private void SendSocks5Credentials() {
            byte[] user = UrlEncoder.pB(proxySettings.A());
            byte[] password = UrlEncoder.pB(proxySettings.T());
            byte[] request = new byte[3 + user.Length + password.Length];
            request[0] = 1;
            request[1] = (byte)user.Length;
            ArrayHelper.e(user, 0, request, 2, user.Length);
            request[2 + user.Length] = (byte)password.Length;
            ArrayHelper.e(password, 0, request, 3 + user.Length, password.Length);
            SendRaw(request);
        }

        private byte[] EncodeSocksAddress(string host) {
            StringTokenizer parts = new StringTokenizer(host, ".");
            byte[] address = new byte[5];
            address[0] = 1;
            int index = 1;
            while (parts.P()) {
                try {
                    if (index > 4) {
                        index = 6;
                        break;
                    }
                    address[index++] = (byte)int.Parse(parts.w().Trim());
                } catch (FormatException) {
                    index = 6;
                }
            }
            // index stays 1 when the host gives no parts at all, and 6 marks a failed numeric
            // parse. Both lead to the name form.
            if (index == 1 || index == 6) {
                byte length = (byte)host.Length;
                address = new byte[length + 2];
                address[0] = 3;
                address[1] = length;
                ArrayHelper.e(UrlEncoder.pB(host), 0, address, 2, length);
            }
            return address;
        }

        /// <summary>
        /// socksBoundHost is set to null so that a CONNECT reply's address is skipped. The 5 passed
        /// to transport.pj matches the header fields read at step 3, which ends with data[4]. In
        /// listener mode both endpoints are cleared so ReadSocks5Address can fill them from the
        /// BIND replies.
        /// </summary>
        private void SendSocks5Command() {
            socksBoundHost = null;
            transport.pj(5);
            if (firewallListener) {
                localHost = "";
                localPort = 0;
                remoteHost = "";
                remotePort = 0;
                SendSocks5Bind();
            } else {
                SendSocks5Connect();
            }
        }

        private void SendSocks5Connect() {
            byte[] address = EncodeSocksAddress(remoteHost);
            int length = address.Length;
            byte[] request = new byte[length + 5];
            request[0] = 5;
            request[1] = 1;
            request[2] = 0;
            ArrayHelper.e(address, 0, request, 3, length);
            request[3 + length] = (byte)(remotePort >> 8);
            request[4 + length] = (byte)(remotePort & 255);
            SendRaw(request);
        }

        /// <summary>
        /// Command 2 (BIND), with the address EncodeSocksAddress gives for "" and port 0, so the
        /// proxy chooses where to listen.
        /// </summary>
        private void SendSocks5Bind() {
            byte[] address = EncodeSocksAddress("");
            int length = address.Length;
            byte[] request = new byte[length + 5];
            request[0] = 5;
            request[1] = 2;
            request[2] = 0;
            ArrayHelper.e(address, 0, request, 3, length);
            request[3 + length] = 0;
            request[4 + length] = 0;
            SendRaw(request);
        }

        /// <summary>
        /// Called after a successful reply header, whose last byte is already the first byte of the
        /// bound address. It works out how many bytes remain: IPv4 (1) needs three address bytes
        /// plus a 2-byte port, 5 in all. A domain (3) uses the first byte as its length, giving
        /// length + 2. IPv6 (4) needs fifteen plus 2, giving 17. Any other type throws 118. The
        /// prefix is kept only in listener mode.
        /// </summary>
        private void PrepareSocks5Address(byte addressType, byte firstByte) {
            int readLength;
            string prefix;
            switch (addressType) {
            case 1:
                prefix = (firstByte & 255) + ".";
                readLength = 5;
                break;
            case 3:
                prefix = "";
                readLength = (byte)(firstByte + 2);
                break;
            case 4:
                prefix = UrlEncoder.pX(firstByte) + ":";
                readLength = 17;
                break;
            default:
                throw new ApiException(118, "Firewall error. " + UrlEncoder.pE(proxyStatusLine) + ".");
            }
            if (firewallListener) {
                socksBoundHost = prefix;
            }
            proxyStep = 4;
            transport.pj(readLength);
        }

        private void ReadSocks5Address(byte[] data) {
            if ((object)socksBoundHost == null) {
                OnTunnelEstablished();
                return;
            }
            int port, index;
            try {
                if (socksBoundHost.EndsWith(".")) {
                    index = 3;
                    socksBoundHost = socksBoundHost + (data[0] & 255) + "." + (data[1] & 255) + "." + (data[2] & 255);
                } else if (socksBoundHost.Length == 0) {
                    index = data.Length - 2;
                    socksBoundHost = UrlEncoder.x(data, 0, index);
                } else {
                    for (index = 0; index < 15; index++) {
                        socksBoundHost += UrlEncoder.pX(data[index]);
                        if (index < 14) {
                            socksBoundHost += ":";
                        }
                    }
                }
                port = (data[index] & 255) << 8 | data[index + 1] & 255;
            } catch (Exception) {
                throw new ApiException(118, "Firewall error. " + UrlEncoder.pE(proxyStatusLine) + ".");
            }
            if (localHost.Length == 0) {
                localHost = socksBoundHost;
                localPort = port;
                proxyStep = 3;
            } else {
                remoteHost = socksBoundHost;
                remotePort = port;
                OnTunnelEstablished();
            }
            socksBoundHost = null;
        }

        /// <summary>
        /// Step 1 handles the method reply: 2 sends credentials, 0 sends the command, and anything
        /// else fails, with 255 also resetting proxyStep to 0. Step 2 accepts credentials only on
        /// status 0. Step 3 reads the command reply header. Step 4 reads the rest of the address.
        /// </summary>
        private void HandleSocks5Response(byte[] data, bool lineComplete) {
            string detail;
            switch (proxyStep) {
            case 1:
                if (data[1] == 2) {
                    proxyStep = 2;
                    SendSocks5Credentials();
                } else if (data[1] == 0) {
                    proxyStep = 3;
                    SendSocks5Command();
                } else {
                    if (data[1] == 255) {
                        proxyStep = 0;
                    }
                    throw new ApiException(118, "Firewall error. Authentication method not accepted by server.");
                }
                break;
            case 2:
                if (data[1] == 0) {
                    proxyStep = 3;
                    SendSocks5Command();
                } else {
                    throw new ApiException(118, "Firewall error. User " + proxySettings.A() + " not accepted.");
                }
                break;
            case 3:
                if (data[1] == 0) {
                    PrepareSocks5Address(data[3], data[4]);
                } else {
                    try {
                        // Codes 1 to 8 take their text from socks5Errors. A higher code throws
                        // inside the lookup and is reported as 'Unassigned'.
                        detail = data[1] + ": " + socks5Errors[(int)data[1]];
                    } catch (Exception) {
                        detail = data[1] + ": Unassigned";
                    }
                    throw new ApiException(118, "Firewall error." + detail + ".");
                }
                break;
            case 4:
                ReadSocks5Address(data);
                break;
            }
        }

        /// <summary>
        /// Puts back the key, line length and line mode that proxy negotiation replaced with values
        /// for its own protocol.
        /// </summary>
        private void RestoreLineSettings() {
            transport.pq(handshakeKey);
            transport.pj(maxLineLength);
            transport.pN(singleLineMode);
        }

        /// <summary>
        /// Runs when the transport's connect attempt ends. A failure is reported and ends the
        /// attempt. Without a proxy, the tunnel step is skipped. Otherwise the current line mode
        /// and key are saved, the transport is set to the framing each protocol needs, and the
        /// first request is sent. Any ApiException closes the transport and, for a waiting connect,
        /// resets the state so ConnectCore's loop ends.
        /// </summary>
        internal void HandleConnectResult(ApiException error) {
            if (error != null) {
                ReportStatus("Remote host disconnected.", error);
                w(error);
                SetConnectionState(error);
                return;
            }
            this.hJ();
            hC();
            try {
                if (proxySettings == null || proxySettings.U() == 0) {
                    OnTunnelEstablished();
                } else {
                    savedLineMode = transport.pa();
                    savedHandshakeKey = transport.pB();
                    transport.pN(false);
                    // 1 is basic HTTP CONNECT, 8 digest, 4 and 5 NTLM/Negotiate in line mode, 2
                    // SOCKS4 and 6 SOCKS4a with transport.pj(8), and 3 SOCKS5, which starts at
                    // proxyStep 1 with transport.pj(2). Any other non-zero type sends nothing.
                    switch (proxySettings.U()) {
                    case 1:
                        transport.pq(IEngineState.nf);
                        proxyBuffer.I();
                        proxyStatusLine = null;
                        SendBasicConnectRequest();
                        break;
                    case 8:
                        transport.pN(true);
                        proxyBuffer.I();
                        proxyStatusLine = null;
                        digestAuthenticator.k();
                        SendDigestConnectRequest();
                        break;
                    case 4:
                    case 5:
                        transport.pN(true);
                        proxyBuffer.I();
                        proxyStatusLine = null;
                        SendNtlmConnectRequest();
                        break;
                    case 2:
                        transport.pq(IEngineState.ne);
                        transport.pj(8);
                        SendSocks4Request();
                        break;
                    case 6:
                        transport.pq(IEngineState.ne);
                        transport.pj(8);
                        SendSocks4aRequest();
                        break;
                    case 3:
                        proxyStep = 1;
                        transport.pq(IEngineState.ne);
                        transport.pj(2);
                        SendSocks5Greeting();
                        break;
                    }
                }
            } catch (ApiException ex) {
                w(ex);
                if (connectMode == 1) {
                    connectionState = 0;
                }
                try {
                    transport.E(false, false);
                } catch (ApiException) {
                }
            }
        }

        /// <summary>
        /// Entry point for received data, ignored once nj is set. When connected, the bytes first
        /// fill a pending SendCommand response and are then also passed to the event sink, whole or
        /// in chunkSize blocks. Before the connection is up, a direct connection calls
        /// SocketHelper.X(nk, 100) in a loop until the state becomes 2, then processes the data
        /// again. The loop also ends when transport.pc() changes or closing starts. A proxied
        /// connection goes to its protocol handler.
        /// </summary>
        internal void ProcessIncomingData(byte[] data, bool lineComplete) {
            if (nj != null) return;
            if (connectionState == 2) {
                if ((object)response == null) {
                    inputBuffer.K(data);
                    if (lineComplete || responseLength > 0 && inputBuffer.J() >= responseLength) {
                        if ((object)responseEncoding == null) response = inputBuffer.k(); else response = UrlEncoder.G(inputBuffer.S(), responseEncoding);
                        inputBuffer.I();
                        SetReceiveEnabled(false);
                    }
                } else {
                    try {
                        if (contentStream != null) {
                            contentStream.pH(data);
                        }
                    } catch (Exception ex) {
                        w(ex);
                    }
                }
                if (chunkSize > 0) {
                    DispatchInChunks(data, lineComplete);
                } else NotifyDataReceived(data, lineComplete);
            } else {
                try {
                    if (proxySettings == null || proxySettings.U() == 0) {
                        object marker = transport.pc();
                        while (marker == transport.pc() && connectionState != 3) {
                            SocketHelper.X(nk, 100);
                            if (connectionState == 2) {
                                ProcessIncomingData(data, lineComplete);
                                break;
                            }
                        }
                    } else {
                        // Every type except 1 passes the raw bytes to OnDataReceived here. Type 1
                        // does it inside HandleTunnelResponse, so the CR cut from the status line
                        // can be left out.
                        if (proxySettings.U() != 1) {
                            OnDataReceived(data);
                        }
                        switch (proxySettings.U()) {
                        case 1:
                            HandleTunnelResponse(data, lineComplete);
                            break;
                        case 8:
                            HandleDigestProxyResponse(data, lineComplete);
                            break;
                        case 4:
                        case 5:
                            HandleNtlmProxyResponse(data, lineComplete);
                            break;
                        case 2:
                        case 6:
                            HandleSocks4Response(data, lineComplete);
                            break;
                        case 3:
                            HandleSocks5Response(data, lineComplete);
                            break;
                        }
                    }
                } catch (ApiException ex) {
                    // A handler failure is stored through w, drops a waiting connect back to 0 and
                    // closes the transport. It is not rethrown to whoever delivered the data.
                    w(ex);
                    if (connectMode == 1) {
                        connectionState = 0;
                    }
                    try {
                        transport.E(false, false);
                    } catch (ApiException) {
                    }
                }
            }
        }

        protected virtual void OnDataReceived(byte[] data) {
        }

        /// <summary>
        /// Called when the transport ends. A failure while connecting is reported as a connect
        /// result, using nj or a generic 32000 error. Any later non-idle state is reported as a
        /// disconnect. In both cases handshakeState returns to 0 and proxySettings.F(false) is
        /// applied.
        /// </summary>
        internal void OnConnectFailed(ApiException error) {
            if (error != null) {
                w(error);
            }
            this.hs();
            handshakeState = 0;
            if (connectionState == 1) {
                SetConnectionState(nj == null ? new ApiException(32000, "Could not establish connection.") : nj);
            } else if (connectionState != 0) {
                OnDisconnected(nj);
            }
            if (proxySettings != null) {
                proxySettings.F(false);
            }
        }

        /// <summary>
        /// Passes the error to P only while connected. Errors in any other state are dropped here.
        /// </summary>
        internal void HandleTransportError(ApiException error) {
            if (connectionState == 2) {
                this.P(error);
            }
        }

        /// <summary>
        /// With sslStartMode 1, being ready means a finished handshake (state 3) rather than being
        /// connected.
        /// </summary>
        internal void FinishIfReady() {
            bool ready = connectionState == 2;
            if (sslStartMode == 1) {
                ready = handshakeState == 3;
            }
            if (ready) {
                SignalPendingClose();
            }
        }

        internal void ResetClosingFlag() {
            pendingClose = false;
        }

        /// <summary>
        /// Builds the TLS session class chosen by U(), copies every TLS option into it and hands it
        /// to the transport through VE. The cached sslSession is kept only when its type matches
        /// that class. The remote host is passed to Wd in client mode, and the local host
        /// otherwise. negotiatingSsl stays true throughout, so ConnectCore keeps waiting.
        /// </summary>
        private bool NegotiateSsl(int timeoutSeconds) {
            lock (nk) {
                bool tls13 = U();
                try {
                    negotiatingSsl = true;
                    TlsSessionBase session = null;
                    if (!tls13) {
                        session = new Tls12Session(sslClientMode, useSslClientAuth, GetCipherStrength(), GetSslProviderName(), GetSecurityFlags(), reuseSslSession, certChainFlags, includeCertChainLegacy);
                        ((Tls12Session)session).Q(alpnExtension);
                        if (!(sslSession == null || sslSession is LegacySslSession)) sslSession = null;
                    } else {
                        session = new Tls13Session(sslClientMode, GetSecurityFlags());
                        Tls13Session modernSession = (Tls13Session)session;
                        modernSession.x(tls12SignatureAlgorithms);
                        modernSession.k(tls13SignatureAlgorithms);
                        modernSession.I(tls13DheGroups);
                        modernSession.S(alpnExtension);
                        modernSession.h(allowWeakDhKeys);
                        modernSession.U(maxKeySize);
                        modernSession.y(caCertFilePaths);
                        if (!(sslSession == null || sslSession is Tls13SessionCache)) sslSession = null;
                    }
                    session.Wj(this);
                    session.Wa(sslCertificate);
                    session.Wi(IsCertificateCheckEnabled());
                    session.WB(sslSession);
                    session.Wl(sessionHandler);
                    session.WO(enabledProtocols);
                    session.Wd(sslClientMode ? GetRemoteHost() : GetLocalHost());
                    session.WN(reuseSslSession);
                    session.Wq(tls13 ? includeCertChain : includeCertChainLegacy);
                    session.Wc(cipherSuites);
                    session.Ws(enableRenegotiation);
                    transport.VE(session);
                    if (timeoutSeconds > 0) {
                        // For example, timeoutSeconds 20 puts the deadline 20000 past
                        // ArrayHelper.L(), and each CheckTimeout call receives what is left of it.
                        long deadline = ArrayHelper.L() + timeoutSeconds * 1000;
                        int startState = connectionState;
                        while (handshakeState != 3 && connectionState == startState) {
                            CheckTimeout((int)(deadline - ArrayHelper.L()));
                        }
                        // State 0 after the wait means the peer left. The session's own recorded
                        // error is thrown when there is one, and a generic 32000 error otherwise.
                        if (connectionState == 0) {
                            if (!tls13) {
                                Tls12Session legacySession = (Tls12Session)session;
                                if (((IEngineState)legacySession).x() != null) throw ((IEngineState)legacySession).x();
                            } else {
                                Tls13Session modernSession = (Tls13Session)session;
                                if (modernSession.agu != null) throw modernSession.agu;
                            }
                            throw new ApiException(32000, "Remote host disconnected during SSL negotiation.");
                        }
                        if (!tls13) {
                            negotiatedCipher = ((Tls12Session)session).M();
                        } else {
                            negotiatedCipher = ((Tls13Session)session).D();
                        }
                    }
                    return true;
                } finally {
                    negotiatingSsl = false;
                }
            }
        }

        /// <summary>
        /// The common end point of every proxy path and of direct connects. The firewall status is
        /// reported only when a proxy type is in use; then the TLS step follows.
        /// </summary>
        private void OnTunnelEstablished() {
            this.hJ();
            if (proxySettings != null && proxySettings.U() != 0) {
                ReportStatus("Firewall connection complete.", null);
            }
            ReportStatus("Remote host connection complete.", null);
            StartSecureSession();
        }

        /// <summary>
        /// Stops receiving while TLS is decided. The timeout is ow when base.I is set and 20
        /// otherwise, and a positive connectionTimeout overrides both. effectiveProxyType 1
        /// negotiates at once. With 2, handshakeState 1 moves to 2, sets IEngineState.H as the key,
        /// turns receiving back on and returns without marking the link up. State 2 negotiates.
        /// When ready, the line settings are restored, the link is marked connected and receiving
        /// follows receiveEnabled.
        /// </summary>
        private void StartSecureSession() {
            try {
                transport.pB(false);
                bool ready = true;
                int timeout = base.I != 0L ? ow : 20;
                if (GetConnectionTimeout() > 0) {
                    timeout = GetConnectionTimeout();
                }
                switch (effectiveProxyType) {
                case 1:
                    ready = NegotiateSsl(timeout);
                    break;
                case 2:
                    // With effectiveProxyType 2 and handshakeState 0 or 3, neither case matches.
                    // ready stays true and the connection completes without negotiation.
                    switch (handshakeState) {
                    case 1:
                        handshakeState = 2;
                        transport.pq(IEngineState.H);
                        transport.pB(true);
                        return;
                    case 2:
                        ready = NegotiateSsl(timeout);
                        break;
                    }
                    break;
                }
                if (ready) {
                    RestoreLineSettings();
                    SetConnectionState(null);
                    transport.pB(receiveEnabled);
                    SocketHelper.o(nk);
                }
            } catch (Exception ex) {
                // Any failure is stored, reported as a failed connect using base.x(), and the
                // transport is closed, ignoring any ApiException from the close.
                w(ex);
                SetConnectionState(base.x());
                try {
                    transport.E(false, false);
                } catch (ApiException) {
                }
            }
        }

        /// <summary>
        /// Used after every marshalled call, so the caller blocks until marshaller.h() is true or
        /// an error is stored in nj. It calls SocketHelper.X(nk, 20) between checks.
        /// </summary>
        internal void WaitUntilDone() {
            SocketHelper.o(nk);
            while (nj == null && !marshaller.h()) {
                SocketHelper.X(nk, 20);
            }
        }

        /// <summary>
        /// Adds data to chunkBuffer and passes on blocks of exactly chunkSize bytes, each marked as
        /// not line-complete, while enough bytes are buffered. For example, chunkSize 4 with 10
        /// bytes passes two blocks and keeps 2 for the next call. The else branch, for a chunkSize
        /// of 0, passes the whole buffer with the caller's lineComplete.
        /// </summary>
        private void DispatchInChunks(byte[] data, bool lineComplete) {
            dispatchingChunks = true;
            try {
                if (data != null && data.Length > 0) chunkBuffer.T(data);
                while (chunkBuffer.J() >= chunkSize && chunkBuffer.J() > 0) {
                    if (chunkSize > 0) {
                        byte[] chunk = chunkBuffer.y(0, chunkSize);
                        chunkBuffer = chunkBuffer.k(0, chunkSize);
                        NotifyDataReceived(chunk, false);
                    } else {
                        data = chunkBuffer.S();
                        chunkBuffer.I();
                        NotifyDataReceived(data, lineComplete);
                    }
                }
            } finally {
                dispatchingChunks = false;
            }
        }

        /// <summary>
        /// Closes under the lock, ignoring ApiException, and then calls hm().
        /// </summary>
        public override void Shutdown() {
            lock (nk) {
                try {
                    ConnectCore(false, false);
                } catch (ApiException) {
                }
                this.hm();
            }
        }

        internal void RaiseSslStatus(string message) {
            FireSSLStatus(message);
        }

        public virtual void OnProxyChanged() {
        }

        /// <summary>
        /// When base.m is set and differs from SocketHelper.l(), the event is queued on the
        /// marshaller and the caller waits. Otherwise the settings sink is called directly.
        /// </summary>
        public virtual void FireSSLStatus(string message) {
            if (base.m != null && (object)SocketHelper.l() != (object)base.m) {
                marshaller.M(message);
                WaitUntilDone();
            } else if (settingsSink != null) {
                settingsSink.FireSSLStatus(message);
            }
        }

        internal void RaiseServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
        }

        /// <summary>
        /// Fills accept[0] before the settings sink sees the event, so the sink gets the final say.
        /// acceptAnyServerCert accepts at once. A client certificate whose thumbprint matches
        /// wildcardThumbprint also accepts anything. Any other non-empty thumbprint accepts only a
        /// server certificate with the same thumbprint under UrlEncoder.k. trustedCertificate is
        /// then checked the same way if the certificate is still not accepted.
        /// </summary>
        public virtual void FireSSLServerAuthentication(byte[] certEncoded, string certSubject, string certIssuer, string status, bool[] accept) {
            if (base.m != null && (object)SocketHelper.l() != (object)base.m) {
                marshaller.q(certEncoded, certSubject, certIssuer, status, accept);
                WaitUntilDone();
                return;
            }
            CertificateHandle expected = GetClientCertificate();
            CertificateHandle serverCertificate = new CertificateHandle(certEncoded);
            if (acceptAnyServerCert) {
                accept[0] = true;
            } else if (expected != null) {
                byte[] expectedThumbprint = expected.Q();
                if (!accept[0] && expectedThumbprint.Length > 0) {
                    if (UrlEncoder.v(expectedThumbprint, wildcardThumbprint)) {
                        accept[0] = true;
                    } else {
                        accept[0] = UrlEncoder.k(expectedThumbprint, serverCertificate.Q());
                    }
                }
            }
            if (!accept[0] && trustedCertificate != null) {
                byte[] trustedThumbprint = trustedCertificate.Q();
                if (trustedThumbprint.Length > 0) {
                    if (UrlEncoder.v(trustedThumbprint, wildcardThumbprint)) {
                        accept[0] = true;
                    } else {
                        accept[0] = UrlEncoder.k(trustedThumbprint, serverCertificate.Q());
                    }
                }
            }
            // Kept for GetLastServerCertificate. ComputeNtlmResponse also hands it to a newly
            // created NTLM authenticator.
            lastServerCertificate = serverCertificate;
            if (settingsSink != null) {
                settingsSink.FireSSLServerAuthentication(certEncoded, certSubject, certIssuer, status, accept);
            }
        }

        /// <summary>
        /// On success, the transport's current session is recorded. A different session becomes the
        /// owned one, and the previously owned session is disposed. On failure the error is stored
        /// and the link closed. In every case handshakeState ends at 3, which ends NegotiateSsl's
        /// wait loop.
        /// </summary>
        internal void OnSslHandshakeComplete(ApiException error) {
            if (base.m != null && (object)SocketHelper.l() != (object)base.m) {
                marshaller.I(error);
                WaitUntilDone();
                return;
            }
            if (error == null) {
                ReportStatus("SSL handshake complete.", nj);
                if (transport.Vg() != null) {
                    object session = transport.Vg().Wc();
                    if (session != null && !session.Equals(sslSession)) {
                        if (ownedSslSession is IDisposable) {
                            ((IDisposable)ownedSslSession).Dispose();
                        }
                        ownedSslSession = session;
                    }
                    sslSession = session;
                }
            } else {
                w(error);
                ReportStatus("SSL connection broken.", nj);
                try {
                    ConnectCore(false, false);
                } catch (ApiException) {
                }
            }
            // SetConnectionState runs only when already connected or on error, so success during
            // the first connect leaves marking the link up to StartSecureSession.
            if (connectionState == 2 || error != null) {
                SetConnectionState(error);
            }
            handshakeState = 3;
        }

        /// <summary>
        /// Reports the outcome of the handshake first, then passes it to FinishSslHandshake.
        /// </summary>
        internal void OnSslHandshakeResult(ApiException error, object session, object context) {
            if (error != null) {
                w(error);
                ReportStatus("SSL connection broken.", nj);
            } else {
                ReportStatus("SSL handshake complete.", nj);
            }
            FinishSslHandshake(error, session, context, true);
        }

        /// <summary>
        /// While no error is stored in nj, transport.Vm(true) and VV() are called; with an error,
        /// the link is closed. It then ends with handshakeState 3, as OnSslHandshakeComplete does.
        /// </summary>
        internal void FinishSslHandshake(ApiException error, object session, object context, bool notify) {
            if (nj == null) {
                transport.Vm(true);
                transport.VV();
            } else {
                try {
                    ConnectCore(false, false);
                } catch (ApiException) {
                }
            }
            if (nj == null) {
                transport.Vm(true);
                transport.VV();
            } else {
                try {
                    ConnectCore(false, false);
                } catch (ApiException) {
                }
            }
            if (connectionState == 2 || error != null) {
                SetConnectionState(error);
            }
            handshakeState = 3;
        }

        /// <summary>
        /// Sets pendingClose before NotifyClosing, so handlers that read the flag see it set.
        /// </summary>
        private void SignalPendingClose() {
            pendingClose = true;
            NotifyClosing();
        }

        /// <summary>
        /// Marshals only when fireStatusFromMainThread is set; the other event methods marshal
        /// whenever they run off the base.m thread. A null error is reported as code 0 with 'OK'.
        /// </summary>
        public void ReportStatus(string description, ApiException error) {
            if (fireStatusFromMainThread && base.m != null && (object)SocketHelper.l() != (object)base.m) {
                marshaller.F(description, error);
                WaitUntilDone();
            } else if (error == null) {
                NotifyStatus(description, 0, "OK", "");
            } else {
                NotifyStatus(description, error.K(), error.O(), "");
            }
        }

        /// <summary>
        /// The last step of a connect attempt: a null error means connected (2), anything else idle
        /// (0). proxySettings is told whether the link is up. A successful connection through a
        /// proxy also calls SignalPendingClose.
        /// </summary>
        public void SetConnectionState(ApiException error) {
            if (base.m != null && (object)SocketHelper.l() != (object)base.m) {
                marshaller.D(error);
                WaitUntilDone();
                return;
            }
            connectionState = error == null ? 2 : 0;
            if (proxySettings != null) {
                proxySettings.F(connectionState == 2);
            }
            if (error != null) {
                NotifyConnectResult(error.K(), error.O());
            } else {
                NotifyConnectResult(0, "OK");
                if (proxySettings != null && proxySettings.U() != 0) {
                    SignalPendingClose();
                }
            }
        }

        /// <summary>
        /// Both state fields are reset before notifying, so handlers see the object as idle and a
        /// new Connect call is allowed.
        /// </summary>
        public void OnDisconnected(ApiException error) {
            if (base.m != null && (object)SocketHelper.l() != (object)base.m) {
                marshaller.U(error);
                WaitUntilDone();
                return;
            }
            handshakeState = 0;
            connectionState = 0;
            if (proxySettings != null) {
                proxySettings.F(false);
            }
            ReportStatus("Remote host disconnected.", error);
            if (error != null) {
                NotifyDisconnected(error.K(), error.O());
            } else {
                NotifyDisconnected(0, "OK");
            }
        }

        public virtual void NotifyConnectResult(int statusCode, string description) {
            if (eventSink != null) {
                eventSink.e(statusCode, description);
            }
        }

        public virtual void NotifyStatus(string connectionEvent, int statusCode, string description, string extra) {
            if (eventSink != null) {
                eventSink.P(connectionEvent, statusCode, description);
            }
        }

        public virtual void NotifyDataReceived(byte[] data, bool lineComplete) {
            if (eventSink != null) {
                eventSink.F(data, lineComplete);
            }
        }

        public virtual void NotifyTunnelData(int code, byte[] data) {
        }

        public override void NotifyError(int errorCode, string description) {
            if (eventSink != null) eventSink.d(errorCode, description);
        }

        public virtual void NotifyClosing() {
            if (eventSink != null) {
                eventSink.k();
            }
        }

        public virtual void NotifyDisconnected(int statusCode, string description) {
            if (eventSink != null) {
                eventSink.l(statusCode, description);
            }
        }

        /// <summary>
        /// Builds the two lookup tables and the wildcard value. Index 0 of each table is "",
        /// because SOCKS5 code 0 and SOCKS4 code 90 are the success codes and never reach the
        /// lookups.
        /// </summary>
        static ProxySocket() {
            string[] messages = new string[9];
            messages[0] = "";
            messages[1] = "General SOCKS server failure.";
            messages[2] = "Connection not allowed by ruleset.";
            messages[3] = "Network unreachable.";
            messages[4] = "Host unreachable.";
            messages[5] = "Connection refused.";
            messages[6] = "TTL expired.";
            messages[7] = "Command not supported.";
            messages[8] = "Address type not supported.";
            socks5Errors = messages;
            messages = new string[4];
            messages[0] = "";
            messages[1] = "Request rejected or failed.";
            messages[2] = "Request rejected because SOCKS server cannot connect to identd on the client.";
            messages[3] = "Request rejected because the client program and identd report different user-ids.";
            socks4Errors = messages;
            wildcardThumbprint = UrlEncoder.pB("*");
        }
    }
}
