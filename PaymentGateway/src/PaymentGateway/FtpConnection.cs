/*
 * Drives an FTP or FTPS client session. Public setters and named settings fill private fields, and
 * each operation is an integer action code that DoAction runs under the Monitor lock on mo.
 * Actions send commands over the control channel and, for transfers and listings, set up a
 * separate DataConnection. ReadResponse reads replies line by line, folds multi-line replies,
 * keeps their continuation text in responseText and turns 4xx/5xx codes into GatewayException
 * unless the code is listed in ignorableErrors. Only one action runs at a time, and listing lines
 * become entries in dirEntries; progress, data and entry events go straight to the
 * FtpEventListener or are queued on deferredCall for the thread matching nu.
 */
using System;
using System.IO;
using System.Threading;
namespace PaymentGateway
{
	internal class FtpConnection : ConnectionBase
	{
		/// <summary>
		/// Stored by SetGracefulShutdownSsl and by the UseClearChannel/UseClearCommandChannel
		/// settings; when true, the connect action sends CCC after login and PROT.
		/// </summary>
		private bool useCcc = false;
		private bool clearDataChannel = false;
		/// <summary>
		/// Set through SetClearCommandChannel; when true, NegotiateSecurity sends AUTH SSL instead
		/// of AUTH TLS and leaves login to the connect action.
		/// </summary>
		private bool useAuthSsl = false;
		private bool useProtWhenImplicit = true;
		private bool stopSslBeforeDisconnecting = false;
		private bool disconnectDiWhenSslComplete = false;
		private bool reuseSslSessionInDi = true;
		private bool reusePiSslSessionInDi = true;
		private string customCommand = "";
		private DataConnection dataConnection = null;
		/// <summary>
		/// Code of the action DoAction is running, 0 when idle; for example 2 connects and logs in,
		/// 4 downloads, 5 uploads, 8 lists names and 9 runs a full listing.
		/// </summary>
		private int currentAction = 0;
		/// <summary>
		/// 1 makes the connect action send TYPE A and 2 sends TYPE I; any other value sends no TYPE
		/// command.
		/// </summary>
		internal int TransferType = 0;
		/// <summary>
		/// Parsed as a long at the start of each action; any value other than empty or "0" also
		/// makes transfers send REST with this exact text.
		/// </summary>
		private string startByteText = "0";
		private string[] ignoredEntries = new string[0];
		/// <summary>
		/// Three-digit reply codes that ReadResponse treats as non-fatal; DoAction empties this at
		/// the end of every action, so a list set now covers only the next action.
		/// </summary>
		private string[] ignorableErrors = new string[0];
		private bool multilineBanner = false;
		private bool passive = false;
		private string user = "";
		private string proxyUser = "";
		private string proxyPassword = "";
		private int proxyType = 0;
		private string password = "";
		private string account = "";
		private bool loggedIn = false;
		private string remoteDirectory = "";
		private string remoteFile = "";
		private string renameTarget = "";
		/// <summary>
		/// Passed as acceptPreliminary for the custom command action 17, so a 1xx reply can end the
		/// read.
		/// </summary>
		private bool singleLineCommandResponse = false;
		/// <summary>
		/// False from the moment a command is sent until ReadResponse finishes; at the end of an
		/// action, DoAction reads any reply still owed when this is false.
		/// </summary>
		private bool responseRead = false;
		private bool overwrite = true;
		private bool appendToLocalFile = false;
		private bool useEpsv = false;
		private bool useEprt = false;
		private bool connectDiFirst = false;
		private bool useRemoteHostForPassive = false;
		private bool autoSelectDataIp = true;
		private string activeModePortAddress = "";
		/// <summary>
		/// -1 keeps every listing entry in dirEntries, 0 keeps none and a positive n keeps the
		/// first n; the listener is notified either way.
		/// </summary>
		private int maxDirEntries = -1;
		private string fileTimeFormat = "M/d/yyyy hh:mm:ss tt";
		private string activeModeIp = "";
		private DirEntryParser dirEntryParser = null;
		private RegexParser dirEntryRegex = null;
		private string dirEntryPattern = "";
		/// <summary>
		/// Regex group numbers taken from a DirEntryPattern; -1 means that field is not read from
		/// the match.
		/// </summary>
		private int patternSizeGroup = -1;
		private int patternDateGroup = -1;
		private int patternNameGroup = -1;
		private int patternDirGroup = -1;
		private string patternDirValue = "";
		/// <summary>
		/// Built-in listing regexes, tried in the order Unix, DOS, TCP when no custom pattern or
		/// parser handles the line; ResetFields rebuilds them from the same patterns.
		/// </summary>
		private RegexParser unixListingRegex = new RegexParser("([dl\\-])(?:(?:[r\\-][w\\-][x\\-]){3})\\s+\\d*\\s+(?:\\S+\\s+){0,2}\\S+\\s+(\\d+)\\s+((?:(?:[ \\d]\\d\\s+[A-Z\\u00C0-\\u00ff][a-z\\u00C0-\\u00ff][a-z\\u00C0-\\u00ff])|(?:[A-Z\\u00C0-\\u00ff][a-z\\u00C0-\\u00ff][a-z\\u00C0-\\u00ff]\\s+[ \\d]\\d)|(?:\\d?\\d\\w\\s+[ \\d]\\d\\w))\\s+(?:(?:\\d\\d\\d\\d\\w?)|(?:\\d{1,2}:\\d\\d(?:\\s+(?:AM|PM))?)))\\s+(.*)", 5);
		private RegexParser dosListingRegex = new RegexParser("(\\d\\d-\\d\\d-\\d\\d(?:\\d\\d)?\\s+\\d\\d:\\d\\d(?:AM|PM)?)\\s+(<DIR>|\\d+)\\s+(.*)", 5);
		private RegexParser tcpListingRegex = new RegexParser("[I-][AC-][R-][T-][E-][M-][U-][N-][P-]-(?:TCP|FTP)\\s+[A]\\s+[^\\s]+\\s+\\d+\\s+(\\d+)\\s+([A-Z][a-z][a-z]\\s?\\d\\d\\s+\\d\\d:\\d\\d)\\s+(.*)", 5);
		private FtpEventListener listener = null;
		private DeferredCall deferredCall = null;
		private bool synchronizeDiEvents = true;
		private DirEntryList dirEntries = new DirEntryList();
		private bool calculatePercentDone = true;
		private bool preserveFileTime = false;
		private bool modeZ = false;
		private int modeZLevel = 7;
		private bool useMlsd = false;
		private bool useMlst = false;
		private bool checkTotalEntry = true;
		/// <summary>
		/// Continuation lines of the last multi-line reply, meaning those between the first and the
		/// final line, each ending in CRLF; the MLST path parses its facts from here.
		/// </summary>
		private string responseText = "";
		private string virtualHostName = "";
		private int dataLocalPort = 0;
		/// <summary>
		/// Attaches owner as the listener when it implements FtpEventListener, then sets every
		/// field to its default through Initialize.
		/// </summary>
		public FtpConnection(object owner, object syncRoot): base(owner, syncRoot)
		{
			AttachListener(owner);
			Initialize();
		}
		/// <summary>
		/// Keeps a typed reference only when owner implements FtpEventListener; any other owner
		/// leaves listener unchanged and is passed only to the base class.
		/// </summary>
		public override void AttachListener(object owner)
		{
			if (owner is FtpEventListener)
			{
				listener = (FtpEventListener)owner;
			}
			base.AttachListener(owner);
		}
		/// <summary>
		/// Creates new DeferredCall and DataConnection objects, restores connection defaults,
		/// clears session fields through ResetFields and applies an empty URL; action 24 (Connect)
		/// calls this as well, so Connect discards every earlier setting.
		/// </summary>
		private void Initialize()
		{
			deferredCall = new DeferredCall(this, mo);
			dataConnection = new DataConnection(this, mo);
			this.CN(21);
			eC(TextHelper.w);
			this.CC(true);
			currentAction = 0;
			TransferType = 0;
			passive = false;
			overwrite = true;
			useAuthSsl = false;
			useProtWhenImplicit = true;
			useEpsv = useEprt = false;
			connectDiFirst = false;
			autoSelectDataIp = true;
			useRemoteHostForPassive = false;
			loggedIn = false;
			singleLineCommandResponse = false;
			ResetFields();
			SetUrl("");
		}
		/// <summary>
		/// Disposes the data connection before the base class releases its own resources.
		/// </summary>
		public override void ReleaseResources(bool disposing)
		{
			if (dataConnection != null)
			{
				dataConnection.Dispose();
			}
			base.ReleaseResources(disposing);
		}
		private string UrlDecode(string value)
		{
			string result;
			if (ByteConverter.bW(value))
			{
				result = "";
			}
			else
			{
				TextBuilder builder = new TextBuilder();
				builder.H(value);
				builder.P();
				result = builder.G();
			}
			return result;
		}
		private bool ParseUrl(string url)
		{
			bool secure = false;
			bool ipv6Host = false;
			string urlUser = "";
			string urlPassword = "";
			string host = "";
			int port = 21;
			string directory = "";
			string file = "";
			string typeCode = "";
			int index = 0;
			int bracketIndex = 0;
			try
			{
				url = url.Trim();
				if (!url.StartsWith("ftp://"))
				{
					if (!url.StartsWith("ftps://"))
					{
						return false;
					}
					url = ByteConverter.R(url, "ftps://".Length);
					secure = true;
					port = 990;
				}
				else
				{
					url = ByteConverter.R(url, "ftp://".Length);
					port = 21;
				}
				// Everything before the first @ is credentials; unless splitting them on ':' gives
				// one or two parts, the URL is rejected.
				if (url.Contains("@"))
				{
					index = url.IndexOf("@");
					string credentials = ByteConverter.t(url, 0, index);
					url = ByteConverter.R(url, index + 1).Trim();
					string[] array = ByteConverter.w(credentials, ":");
					if (array.Length != 2 && array.Length != 1)
					{
						return false;
					}
					urlUser = array[0];
					urlPassword = ((array.Length > 1) ? array[1] : "");
				}
				if (url.Contains("/"))
				{
					index = url.IndexOf("/");
					string hostPart = ByteConverter.t(url, 0, index);
					url = ByteConverter.R(url, index);
					// A port is split off only when the last colon comes after any closing
					// bracket, so [::1]:2121 yields port 2121 while [::1] keeps all its colons in
					// the host.
					index = hostPart.LastIndexOf(":");
					bracketIndex = hostPart.LastIndexOf("]");
					if (index > 0 && index > bracketIndex)
					{
						string portText = ByteConverter.R(hostPart, index + 1);
						hostPart = ByteConverter.t(hostPart, 0, index);
						port = int.Parse(portText);
					}
					hostPart = hostPart.Trim();
					// Brackets are removed and ipv6Host is set, which is later passed to base.z.
					if (hostPart.StartsWith("[") && hostPart.EndsWith("]"))
					{
						host = ByteConverter.t(hostPart, 1, hostPart.Length - 1);
						ipv6Host = true;
					}
					else
					{
						host = hostPart;
					}
				}
				// The ;type=X suffix must read "type" and then "=", or the URL is rejected;
				// everything from a '+' on is dropped and the code is lower-cased, so ;type=I+x
				// becomes i.
				if (url.Contains(";"))
				{
					index = url.LastIndexOf(";");
					typeCode = ByteConverter.R(url, index + 1).Trim();
					url = ByteConverter.t(url, 0, index).Trim();
					if (typeCode.StartsWith("type"))
					{
						typeCode = ByteConverter.R(typeCode, 4).Trim();
					}
					else
					{
						return false;
					}
					if (typeCode.StartsWith("="))
					{
						typeCode = ByteConverter.R(typeCode, 1).Trim();
					}
					else
					{
						return false;
					}
					index = typeCode.IndexOf("+");
					if (index >= 0)
					{
						typeCode = ByteConverter.t(typeCode, 0, index);
					}
					typeCode = typeCode.ToLower();
				}
				// A slash at position 0 means the root, so /a.txt gives directory / and file
				// a.txt.
				index = url.LastIndexOf("/");
				if (index == 0)
				{
					directory = "/";
					file = ByteConverter.R(url, 1);
				}
				else
				{
					directory = ByteConverter.t(url, 0, index);
					file = ByteConverter.R(url, index + 1);
				}
			}
			catch (Exception)
			{
				return false;
			}
			// Fields are assigned only after the try succeeds, so a rejected URL leaves current
			// settings untouched; SetRemoteDirectory can itself run a CWD (action 16) when kP() is
			// true.
			base.z(ipv6Host);
			this.CI(secure);
			SetUserName(this.UrlDecode(urlUser));
			SetPassword(this.UrlDecode(urlPassword));
			CL(this.UrlDecode(host));
			this.CN(port);
			this.SetRemoteDirectory(this.UrlDecode(directory));
			SetRemoteFile(this.UrlDecode(file));
			// Only type i changes the transfer type; type a or d leaves TransferType as it was.
			if (typeCode.Equals("i"))
			{
				this.SetTransferType(2);
			}
			return true;
		}
		/// <summary>
		/// Stores the raw URL through CL, then lets ParseUrl overwrite host, port and path fields;
		/// a URL that ParseUrl rejects is ignored without any error.
		/// </summary>
		public void SetUrl(string url)
		{
			CL(url);
			ParseUrl(url);
		}
		/// <summary>
		/// Stores the flag behind the CCC step of the connect action.
		/// </summary>
		public void SetGracefulShutdownSsl(bool value)
		{
			useCcc = value;
			if (value)
			{
				((TextHelper)this).T("GracefullyShutDownSSL=true");
			}
		}
		public bool GetGracefulShutdownSsl()
		{
			return useCcc;
		}
		public void SetClearDataChannel(bool value)
		{
			clearDataChannel = value;
		}
		public bool GetClearDataChannel()
		{
			return clearDataChannel;
		}
		/// <summary>
		/// The value lands in useAuthSsl, which NegotiateSecurity reads to choose AUTH SSL over
		/// AUTH TLS.
		/// </summary>
		public void SetClearCommandChannel(bool value)
		{
			useAuthSsl = value;
		}
		public bool GetClearCommandChannel()
		{
			return useAuthSsl;
		}
		public bool GetDisconnectDiWhenSslComplete()
		{
			return disconnectDiWhenSslComplete;
		}
		public void SetDisconnectDiWhenSslComplete(bool value)
		{
			disconnectDiWhenSslComplete = value;
		}
		public bool GetReuseSslSessionInDi()
		{
			return reuseSslSessionInDi;
		}
		public void SetReuseSslSessionInDi(bool value)
		{
			reuseSslSessionInDi = value;
		}
		public bool GetReusePiSslSessionInDi()
		{
			return reusePiSslSessionInDi;
		}
		public void SetReusePiSslSessionInDi(bool value)
		{
			reusePiSslSessionInDi = value;
		}
		/// <summary>
		/// Runs action 24, which throws while an action is running or while kP() is true, and
		/// otherwise reinitializes the object without contacting the server; the server is
		/// contacted by the first action through the connect action.
		/// </summary>
		public override void Connect()
		{
			this.DoAction(24);
		}
		/// <summary>
		/// Action 0 drops any running action without sending ABOR; when nothing is running it does
		/// nothing.
		/// </summary>
		public override void StopAction()
		{
			this.ClearAction();
		}
		/// <summary>
		/// Action 8 sends NLST, or MLSD or MLST depending on useMlsd and useMlst, and fills
		/// dirEntries.
		/// </summary>
		public void ListNames()
		{
			this.DoAction(8);
		}
		/// <summary>
		/// Action 3 sends QUIT when kP() is true and closes the connection even if QUIT fails.
		/// </summary>
		public void Disconnect()
		{
			this.DoAction(3);
		}
		/// <summary>
		/// Action 2 opens the control connection, negotiates security, logs in and applies the
		/// PROT, CCC, TYPE, MODE and directory settings.
		/// </summary>
		public void EnsureConnected()
		{
			this.DoAction(2);
		}
		/// <summary>
		/// Action 5 runs STOR on remoteFile, reading from amk or from a LocalFile built from U.
		/// </summary>
		public void UploadFile()
		{
			this.DoAction(5);
		}
		/// <summary>
		/// Reads or writes one named setting. When setting.H() is true the current value is
		/// returned as text; otherwise the value is converted by the reader, stored, and the method
		/// returns an empty string. Unlisted names go to base.GetSetting. BlockConnectOnPASV and
		/// ConnectDIFirst are aliases, as are UseClearChannel and UseClearCommandChannel.
		/// </summary>
		protected internal override string GetSetting(RequestReader setting)
		{
			string result;
			if (setting.M("BlockConnectOnPASV") || setting.M("ConnectDIFirst"))
			{
				if (setting.H())
				{
					result = "" + this.GetConnectDiFirst();
					return result;
				}
				this.SetConnectDiFirst(setting.s());
			}
			else
			{
				if (setting.M("MultilineBanner"))
				{
					if (setting.H())
					{
						result = "" + this.multilineBanner;
						return result;
					}
					this.multilineBanner = setting.s();
				}
				else
				{
					if (setting.M("FTPProxyType"))
					{
						if (setting.H())
						{
							result = "" + this.proxyType;
							return result;
						}
						this.proxyType = setting.e();
					}
					else
					{
						if (setting.M("FTPProxyUser"))
						{
							if (setting.H())
							{
								result = this.proxyUser;
								return result;
							}
							this.proxyUser = setting.o();
						}
						else
						{
							if (setting.M("FTPProxyPassword"))
							{
								if (setting.H())
								{
									result = this.proxyPassword;
									return result;
								}
								this.proxyPassword = setting.o();
							}
							else
							{
								// PortRange and the DI*, RealTimeUpload and MaxTransferRate
								// settings live on dataConnection, not in this object, so
								// ResetFields leaves them alone but Initialize loses them with the
								// old DataConnection.
								if (setting.M("PortRange"))
								{
									if (setting.H())
									{
										result = "" + ((DataChannelBase)this.dataConnection).x();
										return result;
									}
									this.dataConnection.D(setting.o());
								}
								else
								{
									if (setting.M("UseRemoteHostAddressForPassive"))
									{
										if (setting.H())
										{
											result = "" + this.useRemoteHostForPassive;
											return result;
										}
										this.useRemoteHostForPassive = setting.s();
									}
									else
									{
										if (setting.M("ActiveModePORTAddress"))
										{
											if (setting.H())
											{
												result = "" + this.activeModePortAddress;
												return result;
											}
											this.activeModePortAddress = setting.u();
										}
										else
										{
											if (setting.M("MaxDirEntries"))
											{
												if (setting.H())
												{
													result = "" + this.maxDirEntries;
													return result;
												}
												this.maxDirEntries = setting.e();
											}
											else
											{
												// Both names store useCcc through
												// SetGracefulShutdownSsl, which controls the CCC
												// step after login.
												if (setting.M("UseClearChannel") || setting.M("UseClearCommandChannel"))
												{
													if (setting.H())
													{
														result = "" + this.GetGracefulShutdownSsl();
														return result;
													}
													this.SetGracefulShutdownSsl(setting.s());
												}
												else
												{
													if (setting.M("UseClearDataChannel"))
													{
														if (setting.H())
														{
															result = "" + this.GetClearDataChannel();
															return result;
														}
														this.SetClearDataChannel(setting.s());
													}
													else
													{
														// A comma-separated list such as 550,553 lets those
														// reply codes pass without an exception, for the
														// next action only.
														if (setting.M("IgnorableErrors"))
														{
															if (setting.H())
															{
																result = ByteConverter.Yu(this.ignorableErrors, ",");
																return result;
															}
															this.ignorableErrors = ByteConverter.w(setting.u(), ",");
														}
														else
														{
															if (setting.M("IgnoreDISSLHandshakeErrors"))
															{
																if (setting.H())
																{
																	result = "" + false;
																	return result;
																}
															}
															else
															{
																if (setting.M("StopSSLBeforeDisconnecting"))
																{
																	if (setting.H())
																	{
																		result = "" + this.stopSslBeforeDisconnecting;
																		return result;
																	}
																	this.stopSslBeforeDisconnecting = setting.s();
																}
																else
																{
																	if (setting.M(""))
																	{
																		if (setting.H())
																		{
																			result = "" + this.GetClearCommandChannel();
																			return result;
																		}
																		this.SetClearCommandChannel(setting.s());
																	}
																	else
																	{
																		if (setting.M("DisconnectDIWhenSSLComplete"))
																		{
																			if (setting.H())
																			{
																				result = "" + this.GetDisconnectDiWhenSslComplete();
																				return result;
																			}
																			this.SetDisconnectDiWhenSslComplete(setting.s());
																		}
																		else
																		{
																			if (setting.M("ReuseSSLSessionInDI"))
																			{
																				if (setting.H())
																				{
																					result = "" + this.GetReuseSslSessionInDi();
																					return result;
																				}
																				this.SetReuseSslSessionInDi(setting.s());
																			}
																			else
																			{
																				if (setting.M("ReusePISSLSessionInDI"))
																				{
																					if (setting.H())
																					{
																						result = "" + this.GetReusePiSslSessionInDi();
																						return result;
																					}
																					this.SetReusePiSslSessionInDi(setting.s());
																				}
																				else
																				{
																					if (setting.M("UseProtWhenImplicit"))
																					{
																						if (setting.H())
																						{
																							result = "" + this.useProtWhenImplicit;
																							return result;
																						}
																						this.useProtWhenImplicit = setting.s();
																					}
																					else
																					{
																						if (setting.M("UseEPSV"))
																						{
																							if (setting.H())
																							{
																								result = "" + this.useEpsv;
																								return result;
																							}
																							this.useEpsv = setting.s();
																						}
																						else
																						{
																							if (setting.M("UseEPRT"))
																							{
																								if (setting.H())
																								{
																									result = "" + this.useEprt;
																									return result;
																								}
																								this.useEprt = setting.s();
																							}
																							else
																							{
																								if (setting.M("SingleLineCommandResponse"))
																								{
																									if (setting.H())
																									{
																										result = "" + this.singleLineCommandResponse;
																										return result;
																									}
																									this.singleLineCommandResponse = setting.s();
																								}
																								else
																								{
																									if (setting.M("DirEntryFormat"))
																									{
																										if (setting.H())
																										{
																											result = ((this.dirEntryParser != null) ? this.dirEntryParser.L() : "");
																											return result;
																										}
																										// Each write builds a new DirEntryParser;
																										// ParseListingLine consults it only when no custom
																										// DirEntryPattern matched the line.
																										this.dirEntryParser = new DirEntryParser(setting.u());
																									}
																									else
																									{
																										if (setting.M("DirEntryPattern"))
																										{
																											if (setting.H())
																											{
																												result = this.GetDirEntryPattern();
																												return result;
																											}
																											this.SetDirEntryPattern(setting.u());
																										}
																										else
																										{
																											if (setting.M("IgnoreEntries"))
																											{
																												if (setting.H())
																												{
																													result = ByteConverter.Yu(this.ignoredEntries, ",");
																													return result;
																												}
																												// Entries are later compared, lower-cased, as
																												// prefixes of each listing line in ParseListingLine.
																												this.ignoredEntries = ByteConverter.i(setting.u(), ",", true, false);
																											}
																											else
																											{
																												if (setting.M("CheckTotalEntry"))
																												{
																													if (setting.H())
																													{
																														result = this.checkTotalEntry.ToString();
																														return result;
																													}
																													this.checkTotalEntry = setting.s();
																												}
																												else
																												{
																													if (setting.M("SynchronizeDIEvents"))
																													{
																														if (setting.H())
																														{
																															result = "" + this.synchronizeDiEvents;
																															return result;
																														}
																														this.synchronizeDiEvents = setting.s();
																													}
																													else
																													{
																														if (setting.M("CalculatePercentDone"))
																														{
																															if (setting.H())
																															{
																																result = "" + this.GetCalculatePercentDone();
																																return result;
																															}
																															this.SetCalculatePercentDone(setting.s());
																														}
																														else
																														{
																															if (setting.M("PreserveFileTime"))
																															{
																																if (setting.H())
																																{
																																	result = "" + this.GetPreserveFileTime();
																																	return result;
																																}
																																this.SetPreserveFileTime(setting.s());
																															}
																															else
																															{
																																if (setting.M("FileTimeFormat"))
																																{
																																	if (setting.H())
																																	{
																																		result = this.fileTimeFormat;
																																		return result;
																																	}
																																	this.fileTimeFormat = setting.u();
																																}
																																else
																																{
																																	if (setting.M("UseModeZ"))
																																	{
																																		if (setting.H())
																																		{
																																			result = "" + this.GetModeZ();
																																			return result;
																																		}
																																		this.SetModeZ(setting.s());
																																	}
																																	else
																																	{
																																		if (setting.M("ModeZCompressionLevel"))
																																		{
																																			if (setting.H())
																																			{
																																				result = "" + this.GetModeZLevel();
																																				return result;
																																			}
																																			this.SetModeZLevel(setting.e());
																																		}
																																		else
																																		{
																																			if (setting.M("DILinger"))
																																			{
																																				if (setting.H())
																																				{
																																					result = "" + this.dataConnection.kG();
																																					return result;
																																				}
																																				this.dataConnection.eJ(setting.s());
																																			}
																																			else
																																			{
																																				if (setting.M("DILingerTime"))
																																				{
																																					if (setting.H())
																																					{
																																						result = "" + this.dataConnection.kv();
																																						return result;
																																					}
																																					this.dataConnection.es(setting.e());
																																				}
																																				else
																																				{
																																					if (setting.M("DIMaxLineLength"))
																																					{
																																						if (setting.H())
																																						{
																																							result = "" + this.dataConnection.kC();
																																							return result;
																																						}
																																						this.dataConnection.er(setting.e());
																																					}
																																					else
																																					{
																																						if (setting.M("RealTimeUpload"))
																																						{
																																							if (setting.H())
																																							{
																																								result = "" + this.dataConnection.j();
																																								return result;
																																							}
																																							this.dataConnection.n(setting.s());
																																						}
																																						else
																																						{
																																							if (setting.M("RealTimeUploadAgeLimit"))
																																							{
																																								if (setting.H())
																																								{
																																									result = "" + this.dataConnection.K();
																																									return result;
																																								}
																																								this.dataConnection.B(setting.e());
																																							}
																																							else
																																							{
																																								if (setting.M("MaxTransferRate"))
																																								{
																																									if (setting.H())
																																									{
																																										result = "" + this.dataConnection.ks();
																																										return result;
																																									}
																																									this.dataConnection.eb(setting.M());
																																								}
																																								else
																																								{
																																									if (setting.M("AppendToLocalFile"))
																																									{
																																										if (setting.H())
																																										{
																																											result = this.appendToLocalFile.ToString();
																																											return result;
																																										}
																																										this.appendToLocalFile = setting.s();
																																									}
																																									else
																																									{
																																										if (setting.M("UseMLSD"))
																																										{
																																											if (setting.H())
																																											{
																																												result = this.useMlsd.ToString();
																																												return result;
																																											}
																																											this.useMlsd = setting.s();
																																										}
																																										else
																																										{
																																											if (setting.M("UseMLST"))
																																											{
																																												if (setting.H())
																																												{
																																													result = this.useMlst.ToString();
																																													return result;
																																												}
																																												this.useMlst = setting.s();
																																											}
																																											else
																																											{
																																												if (setting.M("ActiveModeIP"))
																																												{
																																													if (setting.H())
																																													{
																																														result = "" + this.activeModeIp;
																																														return result;
																																													}
																																													this.activeModeIp = setting.u();
																																												}
																																												else
																																												{
																																													if (setting.M("DILocalPort"))
																																													{
																																														if (setting.H())
																																														{
																																															result = "" + this.dataLocalPort;
																																															return result;
																																														}
																																														this.dataLocalPort = setting.e();
																																													}
																																													else
																																													{
																																														if (setting.M("VirtualHostName"))
																																														{
																																															if (setting.H())
																																															{
																																																result = this.virtualHostName;
																																																return result;
																																															}
																																															this.virtualHostName = setting.u();
																																														}
																																														else
																																														{
																																															if (setting.M("AutoSelectDataIP"))
																																															{
																																																if (setting.H())
																																																{
																																																	result = this.autoSelectDataIp.ToString();
																																																	return result;
																																																}
																																																this.autoSelectDataIp = setting.s();
																																															}
																																															else
																																															{
																																																result = base.GetSetting(setting);
																																																return result;
																																															}
																																														}
																																													}
																																												}
																																											}
																																										}
																																									}
																																								}
																																							}
																																						}
																																					}
																																				}
																																			}
																																		}
																																	}
																																}
																															}
																														}
																													}
																												}
																											}
																										}
																									}
																								}
																							}
																						}
																					}
																				}
																			}
																		}
																	}
																}
															}
														}
													}
												}
											}
										}
									}
								}
							}
						}
					}
				}
			}
			// Reached only after a write, so writes always return an empty string.
			result = "";
			return result;
		}
		/// <summary>
		/// After D(value), a non-empty U clears amk, so the upload branch of DoAction builds its
		/// stream from U rather than using amk.
		/// </summary>
		public void SetDirectory(string value)
		{
			D(value);
			if (this.U.Length != 0)
			{
				this.amk = null;
			}
		}
		public bool GetCalculatePercentDone()
		{
			return calculatePercentDone;
		}
		public void SetCalculatePercentDone(bool value)
		{
			calculatePercentDone = value;
		}
		public bool GetPreserveFileTime()
		{
			return preserveFileTime;
		}
		public void SetPreserveFileTime(bool value)
		{
			preserveFileTime = value;
		}
		private bool GetConnectDiFirst()
		{
			return connectDiFirst;
		}
		private void SetConnectDiFirst(bool value)
		{
			connectDiFirst = value;
		}
		/// <summary>
		/// Passes the value to dataConnection as well as to the base under the lock on mo, so both
		/// change together.
		/// </summary>
		public override void aJ(int value)
		{
			object syncRoot;
			Monitor.Enter(syncRoot = mo);
			try
			{
				if (dataConnection != null)
				{
					dataConnection.aJ(value);
				}
				base.aJ(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}
		/// <summary>
		/// Same pairing as aJ: the base class first, then dataConnection, under the same lock.
		/// </summary>
		public override void aY(int value)
		{
			object syncRoot;
			Monitor.Enter(syncRoot = mo);
			try
			{
				base.aY(value);
				dataConnection.aY(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}
		public override void aC(int value)
		{
			object syncRoot;
			Monitor.Enter(syncRoot = mo);
			try
			{
				base.aC(value);
				dataConnection.aC(value);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}
		/// <summary>
		/// Restores every per-session setting to its default; dataConnection, deferredCall and the
		/// values set directly in Initialize are not touched here.
		/// </summary>
		private void ResetFields()
		{
			this.user = this.password = this.account = this.U = this.remoteDirectory = this.remoteFile = "";
			this.calculatePercentDone = true;
			this.preserveFileTime = false;
			this.useCcc = false;
			this.clearDataChannel = false;
			this.stopSslBeforeDisconnecting = false;
			this.disconnectDiWhenSslComplete = false;
			this.reuseSslSessionInDi = true;
			this.reusePiSslSessionInDi = true;
			this.customCommand = "";
			this.startByteText = "0";
			this.ignoredEntries = new string[0];
			this.ignorableErrors = new string[0];
			this.multilineBanner = false;
			this.proxyUser = "";
			this.proxyPassword = "";
			this.proxyType = 0;
			this.renameTarget = "";
			this.responseRead = false;
			this.appendToLocalFile = false;
			this.activeModePortAddress = "";
			this.maxDirEntries = -1;
			this.fileTimeFormat = "M/d/yyyy hh:mm:ss tt";
			this.activeModeIp = "";
			this.dirEntryParser = null;
			this.dirEntryRegex = null;
			this.dirEntryPattern = "";
			this.patternSizeGroup = -1;
			this.patternDateGroup = -1;
			this.patternNameGroup = -1;
			this.patternDirGroup = -1;
			this.patternDirValue = "";
			this.unixListingRegex = new RegexParser("([dl\\-])(?:(?:[r\\-][w\\-][x\\-]){3})\\s+\\d*\\s+(?:\\S+\\s+){0,2}\\S+\\s+(\\d+)\\s+((?:(?:[ \\d]\\d\\s+[A-Z\\u00C0-\\u00ff][a-z\\u00C0-\\u00ff][a-z\\u00C0-\\u00ff])|(?:[A-Z\\u00C0-\\u00ff][a-z\\u00C0-\\u00ff][a-z\\u00C0-\\u00ff]\\s+[ \\d]\\d)|(?:\\d?\\d\\w\\s+[ \\d]\\d\\w))\\s+(?:(?:\\d\\d\\d\\d\\w?)|(?:\\d{1,2}:\\d\\d(?:\\s+(?:AM|PM))?)))\\s+(.*)", 5);
			this.dosListingRegex = new RegexParser("(\\d\\d-\\d\\d-\\d\\d(?:\\d\\d)?\\s+\\d\\d:\\d\\d(?:AM|PM)?)\\s+(<DIR>|\\d+)\\s+(.*)", 5);
			this.tcpListingRegex = new RegexParser("[I-][AC-][R-][T-][E-][M-][U-][N-][P-]-(?:TCP|FTP)\\s+[A]\\s+[^\\s]+\\s+\\d+\\s+(\\d+)\\s+([A-Z][a-z][a-z]\\s?\\d\\d\\s+\\d\\d:\\d\\d)\\s+(.*)", 5);
			this.synchronizeDiEvents = true;
			this.dirEntries = new DirEntryList();
			this.modeZ = false;
			this.modeZLevel = 7;
			this.useMlsd = false;
			this.useMlst = false;
			this.checkTotalEntry = true;
			this.responseText = "";
			this.virtualHostName = "";
			this.dataLocalPort = 0;
		}
		public string GetDirEntryPattern()
		{
			return this.dirEntryPattern;
		}
		/// <summary>
		/// Parses "name,size,date,dir[=value]|regex": the four group numbers come before the first
		/// bar and the regex follows it. For 4,2,3,1=d|regex, a line is a directory when group 1
		/// equals d. A null or empty pattern only drops the regex, and the old group numbers are
		/// then unused. A pattern whose numbers fail int.Parse throws before dirEntryPattern is
		/// updated.
		/// </summary>
		public void SetDirEntryPattern(string pattern)
		{
			if (pattern == null || pattern.Length == 0)
			{
				this.dirEntryRegex = null;
			}
			else
			{
				int separator = pattern.IndexOf("|");
				string[] groups = ByteConverter.q(ByteConverter.t(pattern, 0, separator), ",", true);
				this.patternNameGroup = int.Parse(groups[0]);
				this.patternSizeGroup = int.Parse(groups[1]);
				this.patternDateGroup = int.Parse(groups[2]);
				string[] dirGroup = ByteConverter.q(groups[3], "=", true);
				this.patternDirGroup = int.Parse(dirGroup[0]);
				this.patternDirValue = "";
				if (dirGroup.Length > 1)
				{
					this.patternDirValue = dirGroup[1];
				}
				this.dirEntryRegex = new RegexParser(ByteConverter.R(pattern, separator + 1), 5);
			}
			this.dirEntryPattern = pattern;
		}
		/// <summary>
		/// Lists remoteFile with the entry cap lifted and reports whether at least one entry
		/// arrived; any exception yields false, and the finally block calls m(null), clears
		/// dirEntries and restores the saved cap.
		/// </summary>
		public bool ListHasEntries()
		{
			if (!this.kP())
			{
				this.EnsureConnected();
			}
			int savedMaxDirEntries = this.maxDirEntries;
			// -1 makes NotifyDirEntry store every entry, so a caller's MaxDirEntries of 0 cannot
			// make the count look empty.
			this.maxDirEntries = -1;
			bool result;
			try
			{
				this.hN();
				this.ListNames();
				result = (this.dirEntries.P() > 0);
				return result;
			}
			catch (Exception)
			{
			}
			finally
			{
				this.m(null);
				this.dirEntries.Clear();
				this.maxDirEntries = savedMaxDirEntries;
			}
			result = false;
			return result;
		}
		private void SendCommand(string command)
		{
			this.SendCommand(command, null, false, true);
		}
		private void SendCommand(string command, string argument)
		{
			this.SendCommand(command, argument, false, true);
		}
		private void SendCommand(string command, string argument, bool acceptPreliminary)
		{
			this.SendCommand(command, argument, acceptPreliminary, true);
		}
		/// <summary>
		/// Builds "COMMAND argument", omitting a null or empty argument, logs it with PASS
		/// arguments masked, clears responseRead and passes the line plus CRLF to c(). With
		/// readReply false the caller must read the reply itself, as Login and the ABOR path do.
		/// </summary>
		private void SendCommand(string command, string argument, bool acceptPreliminary, bool readReply)
		{
			string text = command;
			if (argument != null && argument.Length > 0)
			{
				text = text + " " + argument;
			}
			this.NotifyMessage(0, command.Equals("PASS") ? "PASS ********" : text);
			this.responseRead = false;
			this.c(text + "\r\n");
			if (readReply)
			{
				this.ReadReply(acceptPreliminary);
			}
		}
		protected internal override string DecodeBytes(byte[] buffer, int offset, int count)
		{
			return ((TextHelper)this).i.y(buffer, offset, count);
		}
		private void ReadReply(bool acceptPreliminary)
		{
			this.ReadResponse(acceptPreliminary, true);
		}
		/// <summary>
		/// Reads lines through L() until a complete reply is in amj, then classifies it by its
		/// first digit. A first line such as 211-Features stores "211 " as the terminator and
		/// clears responseText. Following lines that do not start with it, such as " MDTM" and "
		/// SIZE", are appended to responseText, and "211 End" closes the reply as a success.
		/// </summary>
		private void ReadResponse(bool acceptPreliminary, bool throwOnError)
		{
			char[] code = new char[5];
			bool done = false;
			GatewayException error = null;
			while (!done)
			{
				// Empty lines are skipped but still reported through NotifyMessage.
				do
				{
					this.L();
					this.NotifyMessage(1, this.amj);
				}
				while (this.amj.Length == 0);
				if (code[0] == '\0')
				{
					if (this.amj.Length > 3 && this.amj[3] == '-')
					{
						code[0] = this.amj[0];
						code[1] = this.amj[1];
						code[2] = this.amj[2];
						code[3] = ' ';
						code[4] = '\0';
						this.responseText = "";
						continue;
					}
				}
				else
				{
					if (code[0] != this.amj[0] || code[1] != this.amj[1] || code[2] != this.amj[2] || (this.amj[3] != '\0' && code[3] != this.amj[3]))
					{
						this.responseText = this.responseText + this.amj + "\r\n";
						continue;
					}
					code[0] = '\0';
				}
				switch (this.amj[0])
				{
				// On 1xx, q() is called on the data connection; the read finishes only when
				// acceptPreliminary is set, and otherwise continues to the final reply.
				case '1':
					this.dataConnection.q();
					if (acceptPreliminary)
					{
						done = true;
					}
					break;
				case '2':
				case '3':
					done = true;
					break;
				// On 4xx/5xx, the data connection is wound down first: hN() runs while kW() is
				// true, then p(false,false), then F(0) when its kP() is false.
				case '4':
				case '5':
					while (this.dataConnection.kW())
					{
						this.dataConnection.hN();
					}
					this.dataConnection.p(false, false);
					if (!this.dataConnection.kP())
					{
						this.dataConnection.F(0);
					}
					string replyCode = ByteConverter.t(this.amj, 0, 3);
					// A code listed in ignorableErrors, such as 550, ends the read normally even
					// when the caller asked for an exception.
					if (ByteConverter.P(this.ignorableErrors, replyCode))
					{
						throwOnError = false;
					}
					if (throwOnError)
					{
						error = new GatewayException(141, "FTP protocol error: " + this.amj);
					}
					done = true;
					break;
				// Any first character other than 1 to 5 counts as an unexpected reply.
				default:
					if (throwOnError)
					{
						error = new GatewayException(141, "Unexpected server response: " + this.amj);
					}
					done = true;
					break;
				}
			}
			// The exception is built inside the loop but thrown only after responseRead is set, so
			// DoAction does not try to read this reply again.
			this.responseRead = true;
			if (throwOnError && error != null)
			{
				throw error;
			}
		}
		public void SetUserName(string value)
		{
			this.user = ((value != null) ? value : "");
		}
		public void SetPassword(string value)
		{
			this.password = ((value != null) ? value : "");
		}
		/// <summary>
		/// Refuses while an action is running; when kP() is true it immediately runs action 16,
		/// which sends CWD, or CDUP for "..", and clears dirEntries.
		/// </summary>
		public void SetRemoteDirectory(string value)
		{
			if (this.currentAction != 0)
			{
				throw new GatewayException(143, "Busy performing current action.");
			}
			if (value == null)
			{
				value = "";
			}
			this.remoteDirectory = value;
			if (this.kP())
			{
				this.DoAction(16);
			}
		}
		public void SetRemoteFile(string value)
		{
			this.remoteFile = ((value != null) ? value : "");
		}
		public string GetRemoteFile()
		{
			return this.remoteFile;
		}
		public virtual void SetActiveMode(bool value)
		{
			this.passive = !value;
		}
		/// <summary>
		/// When kP() is true, TYPE is sent at once through action 14 or 15; otherwise only
		/// TransferType is stored, and the connect action sends it later.
		/// </summary>
		public void SetTransferType(int value)
		{
			if (this.kP())
			{
				if (value == 1)
				{
					this.DoAction(14);
				}
				else
				{
					if (value == 2)
					{
						this.DoAction(15);
					}
				}
			}
			this.TransferType = value;
		}
		/// <summary>
		/// Sends MODE Z or MODE S at once when kP() is true; the stored flag also drives MODE Z at
		/// connect time and the mode given to the data connection.
		/// </summary>
		public void SetModeZ(bool value)
		{
			if (this.kP())
			{
				this.DoAction(value ? 20 : 21);
			}
			this.modeZ = value;
		}
		public bool GetModeZ()
		{
			return this.modeZ;
		}
		/// <summary>
		/// The level is stored before action 22 because that action sends OPTS MODE Z LEVEL with
		/// the current modeZLevel.
		/// </summary>
		public void SetModeZLevel(int value)
		{
			this.modeZLevel = value;
			if (this.kP())
			{
				this.DoAction(22);
			}
		}
		public int GetModeZLevel()
		{
			return this.modeZLevel;
		}
		/// <summary>
		/// When j() is non-empty, builds a per-connection name for dataConnection.L() by inserting
		/// _port_ and a UniqueIdGenerator value before the last dot; with j() giving a.txt and port
		/// 5001, the result is a_5001_&lt;id&gt;.txt. For active mode the port comes from the
		/// PORT/EPRT text instead: the fourth '|' field for EPRT, or fields 5 and 6 of PORT as
		/// 19*256+137 = 5001. Text that does not parse returns without calling L().
		/// </summary>
		private void ConfigureDataLog(int port, string address, bool extended)
		{
			if (this.j().Length > 0)
			{
				if (!ByteConverter.bW(address))
				{
					if (extended)
					{
						string[] parts = ByteConverter.i(address, "|", true, true);
						if (parts.Length < 4)
						{
							return;
						}
						try
						{
							port = int.Parse(parts[3]);
						}
						catch (FormatException)
						{
							return;
						}
					}
					else
					{
						string[] parts = ByteConverter.q(address, ",", true);
						if (parts.Length < 6)
						{
							return;
						}
						try
						{
							for (int i = 0; i < 2; i++)
							{
								port *= 256;
								port += int.Parse(parts[4 + i]);
							}
						}
						catch (FormatException)
						{
							return;
						}
					}
				}
				int dot = this.j().LastIndexOf(".");
				if (dot > 0)
				{
					this.dataConnection.L(this.j().Substring(0, dot) + "_" + port + "_" + UniqueIdGenerator.w() + this.j().Substring(dot));
				}
				else
				{
					this.dataConnection.L(this.j() + "_" + port + "_" + UniqueIdGenerator.w());
				}
			}
		}
		/// <summary>
		/// Prepares dataConnection for one transfer or listing and sends PASV/EPSV or PORT/EPRT.
		/// Security settings, including the SSL flags and algorithm list, are copied from this
		/// connection with CG(2); when Ov() is 3 or clearDataChannel is set, CG(3) is used and
		/// nothing is copied. Any exception sets F(0) on the data connection and is rethrown as
		/// GatewayException.
		/// </summary>
		private void OpenDataConnection()
		{
			this.dataConnection.p(false, false);
			// Loops until dataConnection.ki() is true, calling hN() and dataConnection.ak(20) on
			// each pass.
			while (!this.dataConnection.ki())
			{
				this.hN();
				this.dataConnection.ak(20);
			}
			this.dataConnection.kO();
			if (this.Ov() == 3 || this.clearDataChannel)
			{
				this.dataConnection.CG(3);
			}
			else
			{
				this.dataConnection.CG(2);
				this.dataConnection.aV(this.aJ());
				this.dataConnection.ad(this.aQ());
				this.dataConnection.aU(this.ak());
				this.dataConnection.CM(this.Os());
				this.dataConnection.af(this.aS());
				this.dataConnection.CJ(this);
				((TextHelper)this.dataConnection).T("SSLSecurityFlags=" + ((TextHelper)this).T("SSLSecurityFlags"));
				((TextHelper)this.dataConnection).T("SSLAlgorithmList=" + ((TextHelper)this).T("SSLAlgorithmList"));
				this.dataConnection.K(base.n());
				this.dataConnection.M(this.e());
				this.dataConnection.O(base.B());
				((ISyncRootWritable)this.dataConnection).D(((ISyncRootWritable)this).s());
				this.dataConnection.y(base.M());
				this.dataConnection.L(base.z());
			}
			this.dataConnection.CQ(true);
			this.dataConnection.s(this.v());
			bool extendedPassive = this.useEpsv;
			bool extendedPort = this.useEprt;
			// When OO() is true both extended commands are forced on, so EPSV and EPRT replace
			// PASV and PORT.
			if (this.OO())
			{
				extendedPassive = (extendedPort = true);
				this.dataConnection.z(true);
			}
			if (!ByteConverter.bW(this.ou))
			{
				this.dataConnection.aE(this.aW());
			}
			this.dataConnection.A(this.modeZ, this.modeZLevel);
			this.dataConnection.ai(this.dataLocalPort);
			try
			{
				if (this.passive)
				{
					if (extendedPassive)
					{
						this.SendCommand("EPSV");
					}
					else
					{
						this.SendCommand("PASV");
					}
					// Only a 22x reply is parsed; any other reply raises an error event without
					// throwing, and no data address is set.
					if (this.amj[0] == '2' && this.amj[1] == '2')
					{
						// A clone of qg is given to the data connection; if Clone throws, the
						// failure is swallowed and CD is not called.
						if (this.qg == null)
						{
							this.dataConnection.CD(null);
						}
						else
						{
							try
							{
								this.dataConnection.CD((ConnectionSettings2)this.qg.Clone());
							}
							catch (Exception)
							{
							}
						}
						int start = this.amj.IndexOf("(") + 1;
						int end = this.amj.IndexOf(")", start);
						// For PASV the span is narrowed to digits. "227 Entering Passive Mode
						// 10,0,0,5,19,137." has no parentheses, so scanning starts at index 4,
						// moves to the first digit and drops the trailing dot, leaving
						// 10,0,0,5,19,137.
						if (!extendedPassive)
						{
							if (start == 0)
							{
								start = 4;
							}
							if (end == -1)
							{
								end = this.amj.Length;
							}
							while (start < this.amj.Length && !char.IsDigit(this.amj[start]))
							{
								start++;
							}
							while (end > start && !char.IsDigit(this.amj[end - 1]))
							{
								end--;
							}
						}
						string reply = ByteConverter.t(this.amj, start, end);
						int port = 0;
						string text = "";
						// In an EPSV reply the port is the fourth '|' field; when the second field
						// is non-empty the third field becomes the host, and otherwise the control
						// host Or() is reused.
						if (extendedPassive)
						{
							string[] array = ByteConverter.i(reply, "|", true, true);
							if (array.Length < 4)
							{
								text = "FTP protocol error: invalid server response to EPSV command.";
								throw new GatewayException(141, text);
							}
							if (array[1].Length > 0)
							{
								text = array[2];
							}
							else
							{
								text = this.Or();
							}
							try
							{
								port = int.Parse(array[3]);
							}
							catch (FormatException ex)
							{
								text = "FTP protocol error: cannot parse port (" + GatewayException.y(ex) + ").";
								throw new GatewayException(141, text);
							}
						}
						else
						{
							string[] array2 = ByteConverter.q(reply, ",", true);
							if (array2.Length < 6)
							{
								text = "FTP protocol error: invalid server response to PASV command.";
								throw new GatewayException(141, text);
							}
							try
							{
								// The last two numbers form the port in base 256: 19,137 gives
								// 19*256+137 = 5001.
								for (int i = 0; i < 2; i++)
								{
									port *= 256;
									port += int.Parse(array2[4 + i]);
								}
							}
							catch (FormatException ex)
							{
								text = "FTP protocol error: cannot parse port (" + GatewayException.y(ex) + ").";
								throw new GatewayException(141, text);
							}
							// The host is chosen by SelectPassiveAddress when autoSelectDataIp is
							// set, else Or() when useRemoteHostForPassive is set, else the first
							// four reply numbers joined with dots.
							if (this.autoSelectDataIp)
							{
								text = this.SelectPassiveAddress(this.Or(), ByteConverter.G(".", array2, 0, 4));
							}
							else
							{
								if (this.useRemoteHostForPassive)
								{
									text = this.Or();
								}
								else
								{
									text = ByteConverter.G(".", array2, 0, 4);
								}
							}
						}
						this.dataConnection.CL(text);
						this.dataConnection.CN(port);
						this.ConfigureDataLog(port, null, false);
						// If u() throws, an error event is raised, aE is cleared and u() is
						// retried once; a second failure propagates.
						try
						{
							this.dataConnection.u();
						}
						catch (GatewayException ex2)
						{
							this.FireError(ex2.g(), "Could not open a connection bound to a specific interface, trying INADDR_ANY.");
							this.dataConnection.aE("");
							this.dataConnection.u();
						}
						// With connectDiFirst the method loops on hN() until dataConnection.kP()
						// is true, before the transfer command is sent.
						if (this.connectDiFirst)
						{
							while (!this.dataConnection.kP())
							{
								this.hN();
							}
						}
					}
					else
					{
						this.FireError(141, "Unexpected server reply.");
					}
				}
				else
				{
					// In active mode, a non-empty activeModePortAddress is sent as given;
					// otherwise the text is built from dataConnection.aE() as the port and from
					// activeModeIp, or dataConnection.aW() when that is empty, as the host.
					this.dataConnection.Va(true);
					string text = this.activeModePortAddress;
					if (text == null || text.Length == 0)
					{
						int localPort = this.dataConnection.aE();
						string localIP = (ByteConverter.bW(this.activeModeIp) ? this.dataConnection.aW() : this.activeModeIp);
						if (extendedPort)
						{
							int protocol = 1;
							if (this.OO())
							{
								protocol = 2;
								int zoneIndex = localIP.IndexOf("%");
								if (zoneIndex > -1)
								{
									localIP = ByteConverter.t(localIP, 0, zoneIndex);
								}
							}
							text = "|" + protocol + "|" + localIP + "|" + localPort + "|";
						}
						else
						{
							string[] octets = ByteConverter.q(localIP, ".", true);
							// PORT text splits the port into high and low parts after the address
							// octets: 5001 becomes ,19,137 because 5001/256 is 19 and 5001%256 is
							// 137.
							text = ByteConverter.O(",", octets) + "," + localPort / 256 + "," + localPort % 256;
						}
					}
					this.ConfigureDataLog(0, text, extendedPort);
					if (extendedPort)
					{
						this.SendCommand("EPRT", text);
					}
					else
					{
						this.SendCommand("PORT", text);
					}
				}
			}
			catch (Exception ex3)
			{
				this.dataConnection.F(0);
				throw new GatewayException(ex3);
			}
		}
		/// <summary>
		/// After the base queue runs, any event another thread queued on deferredCall is replayed,
		/// but only when ThreadSync.M() equals nu; the finally ensures this also happens when the
		/// base call throws.
		/// </summary>
		internal override void ProcessEventQueue(int timeout)
		{
			try
			{
				base.ProcessEventQueue(timeout);
			}
			finally
			{
				if (ThreadSync.M() == this.nu && !this.deferredCall.IsIdle())
				{
					this.deferredCall.Invoke();
				}
			}
		}
		/// <summary>
		/// Holds mo and re-checks after each ThreadSync.y(mo, 20) until deferredCall is idle, that
		/// is, until ProcessEventQueue has replayed the queued call on the thread matching nu.
		/// </summary>
		private void WaitForDeferredCall()
		{
			object syncRoot;
			Monitor.Enter(syncRoot = this.mo);
			try
			{
				ThreadSync.j(this.mo);
				while (!this.deferredCall.IsIdle())
				{
					ThreadSync.y(this.mo, 20);
				}
				ThreadSync.j(this.mo);
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
		}
		private string SelectPassiveAddress(string controlHost, string passiveHost)
		{
			string result;
			if (controlHost.Equals(passiveHost))
			{
				result = controlHost;
			}
			else
			{
				string[] array = ByteConverter.q(passiveHost, ".", true);
				int first = ByteConverter.H(array[0]);
				int second = ByteConverter.H(array[1]);
				bool isPrivate = (first == 10 || (first == 172 && second > 15 && second < 32) || (first == 192 && second == 168));
				if (isPrivate)
				{
					result = controlHost;
				}
				else
				{
					result = passiveHost;
				}
			}
			return result;
		}
		internal override void SetIdleState()
		{
			this.ug = 3;
		}
		/// <summary>
		/// Runs the security handshake and reads the greeting. Ov() 2, or Ov() 0 on port 21, takes
		/// the explicit path: read the greeting, send AUTH and then call Oh(). Ov() 1, or Ov() 0 on
		/// any other port, calls Oh() before the greeting is read. With AUTH TLS, HOST, login and
		/// PBSZ 0/PROT P happen here; with AUTH SSL, only HOST is sent here and login is left to
		/// the connect action.
		/// </summary>
		private void NegotiateSecurity()
		{
			base.y();
			bool greetingRead = false;
			bool hostSent = false;
			bool explicitSsl = false;
			switch (this.Ov())
			{
			case 0:
				if (this.kY() == 21)
				{
					explicitSsl = true;
				}
				else
				{
					this.Oh();
				}
				break;
			case 1:
				this.Oh();
				break;
			case 2:
				explicitSsl = true;
				break;
			}
			if (explicitSsl)
			{
				this.ReadReply(false);
				greetingRead = true;
				this.SendCommand("AUTH", this.useAuthSsl ? "SSL" : "TLS");
				this.Oh();
				if (!this.useAuthSsl)
				{
					if (!ByteConverter.bW(this.virtualHostName))
					{
						this.SendCommand("HOST", this.virtualHostName);
						hostSent = true;
					}
					this.Login();
					if (!this.clearDataChannel)
					{
						this.SendCommand("PBSZ 0");
						this.SendCommand("PROT P");
					}
				}
			}
			// The greeting is read here on every path that did not read it before AUTH.
			if (!greetingRead)
			{
				this.ReadReply(false);
			}
			// HOST is sent at most once, either before login on the TLS path or here.
			if (!hostSent && !ByteConverter.bW(this.virtualHostName))
			{
				this.SendCommand("HOST", this.virtualHostName);
			}
		}
		/// <summary>
		/// Sends USER without reading its reply so the first line can be examined. With
		/// multilineBanner set, lines not starting with a digit are skipped. A reply starting 220-
		/// makes Login send USER again with proxyUser, or with the part of user before '@' when
		/// proxyUser is empty, so name@host gives name.
		/// </summary>
		private void Login()
		{
			if (this.user.Length > 0)
			{
				this.SendCommand("USER", this.user, false, false);
				do
				{
					this.L();
					this.eT(false);
					this.NotifyMessage(1, this.amj);
				}
				while (this.amj.Length == 0 || (this.multilineBanner && !char.IsDigit(this.amj[0])));
				if (this.amj.StartsWith("220-"))
				{
					string text = this.proxyUser;
					if (text.Length == 0)
					{
						int index = this.user.IndexOf("@");
						if (index > -1)
						{
							text = ByteConverter.t(this.user, 0, index);
						}
						else
						{
							text = this.user;
						}
					}
					this.SendCommand("USER", text, false, true);
				}
				else if (this.amj[3] == '-')
				{
					// A multi-line reply to USER is finished through ReadReply; a single-line
					// reply is already complete, so responseRead is set directly.
					this.ReadReply(false);
				}
				else
				{
					this.responseRead = true;
				}
			}
			// PASS is sent when a password is set or the reply starts with 331, so an empty
			// password is still sent when the server asks for one. proxyType 1 adds a second
			// USER/PASS pair with the proxy credentials, and ACCT follows when account is
			// non-empty. loggedIn is set last, so the connect action skips a second Login.
			if (this.password.Length > 0 || this.amj.StartsWith("331"))
			{
				this.SendCommand("PASS", this.password);
			}
			if (this.proxyType == 1 && this.proxyUser.Length > 0)
			{
				this.SendCommand("USER", this.proxyUser, false, true);
				if (this.proxyPassword.Length > 0)
				{
					this.SendCommand("PASS", this.proxyPassword);
				}
			}
			if (this.account.Length > 0)
			{
				this.SendCommand("ACCT", this.account);
			}
			this.loggedIn = true;
		}
		/// <summary>
		/// True connects and negotiates only when kP() is false; false calls Cp(false) and
		/// p(false,false) on the data connection regardless of state.
		/// </summary>
		public void SetConnected(bool connect)
		{
			if (connect)
			{
				if (!this.kP())
				{
					this.NotifyMessage(2, "Connecting to FTP server at " + this.Or() + ":" + this.kY() + ".");
					this.eQ(true);
					this.NegotiateSecurity();
				}
			}
			else
			{
				this.Cp(connect);
				this.dataConnection.p(false, false);
			}
		}
		internal override void ClearAction()
		{
			this.DoAction(0);
		}
		/// <summary>
		/// Runs one action in three phases. Under the lock, a busy object accepts only 0 (drop the
		/// running action) or 1 (abort it with ABOR), 24 reinitializes, and other codes continue.
		/// The command sequence then runs under the lock again, with failures collected into error
		/// rather than thrown. Last, the data connection is drained, streams are closed, file times
		/// applied and any owed reply read, then the state is reset before m(error) and P() are
		/// called.
		/// </summary>
		private void DoAction(int action)
		{
			object syncRoot;
			Monitor.Enter(syncRoot = this.mo);
			try
			{
				if (this.currentAction != 0)
				{
					if (action != 1 && action != 0)
					{
						throw new GatewayException(143, "Busy performing current action.");
					}
					// Action 1 first writes a fixed byte sequence through ee() and sends ABOR
					// without reading its reply; if that fails, the request falls back to 0 and
					// the running action is simply dropped.
					bool waitForIdle = action == 1;
					bool abortSent = false;
					if (action == 1)
					{
						try
						{
							byte[] abortSequence = new byte[] { 255, 244, 255, 242 };
							this.eG(true);
							this.ee(abortSequence);
							this.SendCommand("ABOR", null, false, false);
							abortSent = true;
						}
						catch (GatewayException abortError)
						{
							this.FireError(141, "Failed to send ABOR command: " + GatewayException.y(abortError));
							action = 0;
						}
					}
					if (action == 0)
					{
						base.ClearAction();
						this.dataConnection.p(false, false);
					}
					// An abort waits for the running action to set currentAction back to 0, with a
					// deadline of nq * d when nq > 0 and 10000 otherwise; it throws code 201 on
					// timeout, and the ABOR reply is read only afterwards.
					if (waitForIdle)
					{
						ThreadSync.j(this.mo);
						Deadline deadline = new Deadline().y((this.nq > 0) ? (this.nq * ((ITimeoutProvider)this).d) : 10000);
						while (this.currentAction != 0)
						{
							if (deadline.H(Deadline.g()) < 0)
							{
								throw new GatewayException(201, "Timeout.");
							}
							ThreadSync.y(this.mo, 20);
						}
					}
					if (abortSent)
					{
						this.ReadReply(false);
					}
					return;
				}
				// On an idle object, 0 and 1 have nothing to stop.
				if (action == 0 || action == 1)
				{
					return;
				}
				if (action == 24)
				{
					if (this.kP())
					{
						throw new GatewayException(143, "Busy performing current action.");
					}
					this.Initialize();
					return;
				}
				this.g();
			}
			finally
			{
				Monitor.Exit(syncRoot);
			}
			// Every action except connect (2) and disconnect (3) first runs the connect action
			// when kP() is false; that recursive call finishes its own cycle and resets
			// currentAction before this action's code is set.
			if (!this.kP() && action != 2 && action != 3)
			{
				this.DoAction(2);
			}
			this.currentAction = action;
			TransferStream uploadStream = null;
			TransferStream downloadStream = null;
			LocalFile localFile = null;
			// A local file is used only when U is non-empty; otherwise downloads write to base.t
			// and uploads require amk.
			if (this.U.Length > 0)
			{
				localFile = new LocalFile(this.U);
			}
			// closeStreams starts from rz and is forced to true when this method opens the local
			// file itself, so a stream not opened here is closed only if rz was true.
			bool closeStreams = this.rz;
			long startPosition = 0L;
			try
			{
				// A StartByte that is not a number fails the action with code 202 before anything
				// is sent; the parsed value is given to the data connection for both directions.
				if (this.startByteText != null && this.startByteText.Length > 0)
				{
					startPosition = long.Parse(this.startByteText);
				}
			}
			catch (FormatException formatError)
			{
				throw new GatewayException(202, "Invalid StartByte: " + GatewayException.y(formatError));
			}
			this.dataConnection.e(startPosition);
			GatewayException error = null;
			try
			{
				Monitor.Enter(syncRoot = this.mo);
				try
				{
					switch (action)
					{
					case 2:
						this.loggedIn = false;
						this.SetConnected(true);
						if (!this.loggedIn)
						{
							this.Login();
						}
						// PROT C is sent when clearDataChannel is set. PROT P is sent here only
						// for Ov() 1, or Ov() 0 on a port other than 21, the cases where
						// NegotiateSecurity took the implicit path and sent no PROT itself.
						if (this.clearDataChannel)
						{
							this.SendCommand("PBSZ 0");
							this.SendCommand("PROT C");
						}
						else
						{
							if (this.useProtWhenImplicit && (this.Ov() == 1 || (this.Ov() == 0 && this.kY() != 21)))
							{
								this.SendCommand("PBSZ 0");
								this.SendCommand("PROT P");
							}
						}
						// With useCcc, CCC is sent after login and PROT and is followed by On().
						if (this.useCcc)
						{
							this.SendCommand("CCC");
							this.On();
						}
						if (this.TransferType == 1)
						{
							this.SendCommand("TYPE", "A");
						}
						else
						{
							if (this.TransferType == 2)
							{
								this.SendCommand("TYPE", "I");
							}
						}
						if (this.modeZ)
						{
							this.SendCommand("MODE", "Z");
							this.SendCommand("OPTS MODE Z LEVEL", "" + this.modeZLevel);
						}
						// ".." is sent as CDUP and anything else as CWD; dirEntries is cleared
						// because it described the previous directory.
						if (this.remoteDirectory.Length != 0)
						{
							if (this.remoteDirectory.Equals(".."))
							{
								this.SendCommand("CDUP");
							}
							else
							{
								this.SendCommand("CWD", this.remoteDirectory);
							}
							this.dirEntries.Clear();
						}
						break;
					case 16:
						if (this.remoteDirectory.Equals(".."))
						{
							this.SendCommand("CDUP");
						}
						else
						{
							this.SendCommand("CWD", this.remoteDirectory);
						}
						this.dirEntries.Clear();
						break;
					// On disconnect, a failing QUIT is passed to m(), and code 301 also logs a
					// forced disconnection. The finally always closes, first calling On() when
					// stopSslBeforeDisconnecting is set and ue equals 3.
					case 3:
						if (this.kP())
						{
							try
							{
								try
								{
									this.SendCommand("QUIT");
								}
								catch (GatewayException quitError)
								{
									if (quitError.g() == 301)
									{
										this.NotifyMessage(2, "Forcing disconnection from FTP server.");
									}
									this.m(quitError);
								}
							}
							finally
							{
								if (this.stopSslBeforeDisconnecting && this.ue == 3)
								{
									this.On();
								}
								this.SetConnected(false);
							}
						}
						break;
					case 4:
						// Download checks run in this order: an existing local file with Overwrite
						// false and no append, a missing remote name, then StartByte or append
						// against a missing local file. The local file is opened for appending
						// when resuming or appending.
						if (!this.overwrite && localFile != null && localFile.q() && !this.appendToLocalFile)
						{
							throw new GatewayException(148, "LocalFile already exists and Overwrite is False.");
						}
						if (this.remoteFile == null || this.remoteFile.Length == 0)
						{
							throw new GatewayException(146, "Please specify a remote file for download.");
						}
						if (localFile != null)
						{
							if (startPosition > 0L && !localFile.q())
							{
								throw new GatewayException(145, "Local file does not exist and StartByte > 0");
							}
							if (this.appendToLocalFile && !localFile.q())
							{
								throw new GatewayException(145, "Local file does not exist and AppendToLocalFile=True");
							}
							downloadStream = new TransferStreamWrapper(new LocalFileStream(localFile, startPosition > 0L || this.appendToLocalFile));
							closeStreams = true;
						}
						else
						{
							downloadStream = base.t;
						}
						// amo[1].w holds the expected size for percent calculation; a failing SIZE
						// is ignored and leaves it at 0.
						this.amo[1].w = 0L;
						if (this.calculatePercentDone)
						{
							try
							{
								this.SendCommand("SIZE", this.remoteFile);
								this.amo[1].w = long.Parse(ByteConverter.R(this.amj, 4));
							}
							catch (GatewayException)
							{
							}
						}
						// F(3) is used when a stream receives the data and F(1) otherwise; the
						// data connection is prepared and given the stream before REST and RETR
						// are sent, and hN() is then pumped until x() returns 0.
						this.dataConnection.F((downloadStream != null) ? 3 : 1);
						this.OpenDataConnection();
						this.dataConnection.H(downloadStream);
						if (this.startByteText.Length > 0 && !this.startByteText.Equals("0"))
						{
							this.SendCommand("REST", this.startByteText);
						}
						this.SendCommand("RETR", this.remoteFile);
						while (this.dataConnection.x() != 0)
						{
							this.hN();
						}
						break;
					case 5:
					case 12:
					case 13:
						// STOU (13) may run without a remote name, while STOR and APPE need one;
						// amk, when set, is used instead of the local file.
						if (action != 13 && (this.remoteFile == null || this.remoteFile.Length == 0))
						{
							throw new GatewayException(146, "Please specify a remote file for upload.");
						}
						if (localFile == null && this.amk == null)
						{
							throw new GatewayException(145, "Please specify a local file for upload.");
						}
						uploadStream = this.amk;
						this.amo[1].w = 0L;
						if (uploadStream == null)
						{
							uploadStream = new LocalFileWriter(new LocalFileReader(localFile));
							closeStreams = true;
							// The upload size for percent calculation comes from the file's c(),
							// or from amk.m(); an IOException from amk.m() leaves amo[0].w at its
							// previous value.
							if (this.calculatePercentDone)
							{
								this.amo[0].w = localFile.c();
							}
						}
						else
						{
							if (this.calculatePercentDone)
							{
								try
								{
									this.amo[0].w = this.amk.m();
								}
								catch (IOException)
								{
								}
							}
						}
						// Z(startPosition) is applied to the upload stream whenever StartByte is
						// non-zero, matching the REST offset sent below.
						if (startPosition != 0L)
						{
							uploadStream.Z(startPosition);
						}
						this.dataConnection.F(2);
						this.OpenDataConnection();
						this.dataConnection.j(uploadStream);
						if (this.startByteText.Length > 0 && !this.startByteText.Equals("0"))
						{
							this.SendCommand("REST", this.startByteText);
						}
						switch (action)
						{
						case 5:
							this.SendCommand("STOR", this.remoteFile);
							break;
						case 12:
							this.SendCommand("APPE", this.remoteFile);
							break;
						case 13:
							this.SendCommand("STOU", this.remoteFile);
							break;
						}
						while (this.dataConnection.x() != 0)
						{
							this.hN();
						}
						break;
					case 6:
						this.SendCommand("DELE", this.remoteFile);
						break;
					case 7:
						this.SendCommand("RNFR", this.remoteFile);
						this.SendCommand("RNTO", this.renameTarget);
						break;
					case 8:
						// MLST on its own (useMlst without useMlsd) needs no data connection: the
						// fact line arrives as the indented continuation line in responseText,
						// which is stripped of its leading space and CRLF and parsed as format 6.
						this.dirEntries.Clear();
						if (this.useMlst && !this.useMlsd)
						{
							this.SendCommand("MLST", this.remoteFile);
							if (this.responseText.Length > 3 && this.responseText[0] == ' ')
							{
								this.ParseListingLine(ByteConverter.t(this.responseText, 1, this.responseText.Length - "\r\n".Length), 6);
							}
						}
						else
						{
							// Otherwise a data connection is opened with F(6) for MLSD or F(4) for
							// NLST, the same numbers ParseListingLine takes as format; action 9
							// uses 5 for LIST.
							this.dataConnection.F(this.useMlsd ? 6 : 4);
							this.OpenDataConnection();
							this.SendCommand(this.useMlsd ? "MLSD" : "NLST", this.remoteFile);
							while (this.dataConnection.x() != 0)
							{
								this.hN();
							}
						}
						break;
					case 9:
						this.dirEntries.Clear();
						if (this.useMlst && !this.useMlsd)
						{
							this.SendCommand("MLST", this.remoteFile);
							if (this.responseText.Length > 3 && this.responseText[0] == ' ')
							{
								this.ParseListingLine(ByteConverter.t(this.responseText, 1, this.responseText.Length - "\r\n".Length), 6);
							}
						}
						else
						{
							this.dataConnection.F(this.useMlsd ? 6 : 5);
							this.OpenDataConnection();
							this.SendCommand(this.useMlsd ? "MLSD" : "LIST", this.remoteFile);
							while (this.dataConnection.x() != 0)
							{
								this.hN();
							}
						}
						break;
					case 10:
						this.SendCommand("MKD", this.remoteFile);
						break;
					case 11:
						this.SendCommand("RMD", this.remoteFile);
						break;
					case 14:
						this.SendCommand("TYPE", "A");
						this.TransferType = 1;
						break;
					case 15:
						this.SendCommand("TYPE", "I");
						this.TransferType = 2;
						break;
					case 18:
						this.SendCommand("SIZE", this.remoteFile);
						break;
					case 19:
						this.SendCommand("MDTM", this.remoteFile);
						break;
					case 20:
						this.SendCommand("MODE", "Z");
						break;
					case 21:
						this.SendCommand("MODE", "S");
						break;
					case 22:
						this.SendCommand("OPTS MODE Z LEVEL", "" + this.modeZLevel);
						break;
					case 17:
						// With no custom command text, the action only reads a reply.
						if (this.customCommand != null && this.customCommand.Length > 0)
						{
							this.SendCommand(this.customCommand, null, this.singleLineCommandResponse);
						}
						else
						{
							this.ReadReply(this.singleLineCommandResponse);
						}
						break;
					}
				}
				finally
				{
					Monitor.Exit(syncRoot);
				}
			}
			catch (IOException ioError)
			{
				// IOException becomes code 303, a GatewayException is wrapped unchanged, and any
				// other exception becomes code 0.
				error = new GatewayException(303, "Could not open LocalFile: " + GatewayException.y(ioError));
			}
			catch (GatewayException gatewayError)
			{
				error = new GatewayException((Exception)gatewayError);
			}
			catch (Exception otherError)
			{
				error = new GatewayException(otherError, 0, "Unknown error: " + GatewayException.y(otherError));
			}
			// When nothing was caught, n() is consulted for an error.
			if (error == null)
			{
				error = ((TextHelper)this).n();
			}
			this.m(null);
			// Cleanup drains the data connection under the lock; an error raised here is kept only
			// when no earlier error exists.
			try
			{
				try
				{
					Monitor.Enter(syncRoot = this.mo);
					try
					{
						while (this.dataConnection.kW())
						{
							this.hN();
						}
						this.dataConnection.p(false, false);
						((DataChannelBase)this.dataConnection).j();
						while (this.dataConnection.x() != 0)
						{
							this.hN();
						}
					}
					finally
					{
						Monitor.Exit(syncRoot);
					}
				}
				catch (Exception cleanupError)
				{
					if (error == null)
					{
						error = new GatewayException(cleanupError);
					}
				}
			}
			finally
			{
				// Streams are closed only when closeStreams is set, and close failures are
				// ignored.
				if (downloadStream != null && closeStreams)
				{
					try
					{
						downloadStream.h();
					}
					catch (IOException)
					{
					}
					downloadStream = null;
				}
				try
				{
					if (uploadStream != null && closeStreams)
					{
						uploadStream.h();
					}
					uploadStream = null;
				}
				catch (Exception)
				{
				}
				try
				{
					// With PreserveFileTime, a download reads MDTM and passes the time to
					// localFile.O. A 14-digit yyyyMMddHHmmss stamp becomes milliseconds since the
					// Unix epoch, any digits after a dot are added as that many milliseconds, and
					// stamps of other lengths are ignored. An upload instead sends localFile.L(),
					// formatted by Deadline, with MFMT. Failures only raise an error event.
					if (action == 4 && localFile != null && this.preserveFileTime)
					{
						this.SendCommand("MDTM", this.remoteFile);
						string modified = ByteConverter.R(this.amj, 4);
						int dot = modified.IndexOf(".");
						int milliseconds = 0;
						if (dot > 0)
						{
							milliseconds = int.Parse(ByteConverter.R(modified, dot + 1));
							modified = ByteConverter.t(modified, 0, dot);
						}
						if (modified.Length == 14)
						{
							DateTime dateTime = DateTime.ParseExact(modified, "yyyyMMddHHmmss", null);
							localFile.O((long)(dateTime.Subtract(new DateTime(1970, 1, 1, 0, 0, 0)).TotalMilliseconds + (double)milliseconds));
						}
					}
					if (action == 5 && localFile != null && this.preserveFileTime)
					{
						long fileTime = localFile.L();
						Deadline timestamp = new Deadline(fileTime);
						string formatted = timestamp.L("");
						this.SendCommand("MFMT", formatted + " " + this.remoteFile, true, true);
					}
				}
				catch (Exception timeError)
				{
					this.FireError(142, "Failed to preserve file time. Error: " + GatewayException.y(timeError));
				}
			}
			if (error != null)
			{
				// A failed download whose local file reports c() of 0 has H() called on it.
				if (action == 4 && localFile != null && localFile.c() == 0L)
				{
					localFile.H();
				}
				// Code 301 is reworded as "Interrupted." while kP() is still true and as
				// "Timeout." otherwise.
				if (error.g() == 301)
				{
					string message = (this.kP() ? "Interrupted." : "Timeout.");
					error = new GatewayException((Exception)error, error.g(), message);
				}
			}
			if (error == null)
			{
				error = ((TextHelper)this).n();
			}
			this.m(null);
			try
			{
				try
				{
					// Reads a final reply the action still owes, such as one after a transfer; an
					// error from it is thrown only when nothing failed earlier.
					if (!this.responseRead && this.kP())
					{
						this.ReadResponse(false, error == null);
					}
				}
				catch (Exception responseError)
				{
					if (error == null)
					{
						error = new GatewayException(responseError);
					}
				}
			}
			finally
			{
				// Always runs: ignorableErrors is emptied so IgnorableErrors covers one action,
				// the data connection returns to F(0), and currentAction returns to 0 so new
				// actions are accepted.
				this.OW();
				this.ignorableErrors = new string[0];
				this.dataConnection.F(0);
				this.currentAction = 0;
			}
			// A failed connect action closes the connection when kP() is still true.
			if (error != null && action == 2 && this.kP())
			{
				this.SetConnected(false);
			}
			// m(error) and P() run last, after the object is idle again.
			this.m(error);
			((TextHelper)this).P();
		}
		/// <summary>
		/// Turns one listing line into a directory entry. Lines that start, ignoring case, with an
		/// IgnoreEntries prefix are dropped, as are "total" lines when checkTotalEntry is set.
		/// Format 4 takes the whole line as the name and format 6 reads MLSD/MLST facts. Other
		/// lines try the custom DirEntryPattern regex, then DirEntryParser, then the Unix, DOS and
		/// TCP regexes; if none matches, the entry is still reported with an empty name.
		/// </summary>
		public void ParseListingLine(string line, int format)
		{
			for (int i = 0; i < this.ignoredEntries.Length; i++)
			{
				if (line.ToLower().StartsWith(this.ignoredEntries[i].ToLower()))
				{
					return;
				}
			}
			try
			{
				if (line.ToLower().StartsWith("total") && this.checkTotalEntry)
				{
					return;
				}
				string name = "", date = "";
				long size = 0L;
				bool isDir = false;
				RegexMatch match = null;
				if (format == 4)
				{
					name = line;
				}
				else
				{
					// Facts are name=value pairs ending in ';', followed by a space and the file
					// name: type=dir;size=0; docs sets isDir, reads size 0 and stops at " docs",
					// keeping docs. Fact names and values are lower-cased, so the date text is
					// lower-case, while the file name keeps its case; unknown facts are skipped.
					if (format == 6)
					{
						string rest = line;
						int separator;
						do
						{
							separator = rest.IndexOf(";");
							if (separator < 0 || rest[0] == ' ')
							{
								name = ByteConverter.R(rest, 1);
								break;
							}
							string fact = ByteConverter.t(rest, 0, separator);
							rest = ByteConverter.R(rest, separator + 1);
							int equals = fact.IndexOf("=");
							if (equals > 0)
							{
								string factName = ByteConverter.t(fact, 0, equals).ToLower();
								string factValue = ByteConverter.R(fact, equals + 1).ToLower();
								if (factName.Equals("type"))
								{
									isDir = factValue.Equals("dir");
								}
								else
								{
									if (factName.Equals("modify"))
									{
										date = factValue;
									}
									else
									{
										if (factName.Equals("size"))
										{
											size = long.Parse(factValue);
										}
									}
								}
							}
						}
						while (separator >= 0);
					}
					else
					{
						// A custom pattern that does not match a line falls through to
						// DirEntryParser or the built-in regexes instead of rejecting the line.
						if (this.dirEntryRegex != null && (match = this.dirEntryRegex.j(line)).T())
						{
							if (this.patternDirGroup != -1)
							{
								isDir = match.T(this.patternDirGroup).Equals(this.patternDirValue);
							}
							if (this.patternSizeGroup != -1)
							{
								string sizeText = match.T(this.patternSizeGroup);
								if (sizeText != null && sizeText.Length > 0)
								{
									size = long.Parse(RegexParser.M(sizeText, ",", ""));
								}
							}
							if (this.patternDateGroup != -1)
							{
								date = match.T(this.patternDateGroup);
							}
							if (this.patternNameGroup != -1)
							{
								name = match.T(this.patternNameGroup);
							}
						}
						else
						{
							if (this.dirEntryParser != null)
							{
								this.dirEntryParser.c(line);
								isDir = this.dirEntryParser.M();
								size = this.dirEntryParser.j();
								date = this.dirEntryParser.u();
								name = this.dirEntryParser.B();
							}
							else
							{
								// Unix group 1 is the type character, compared with d for isDir;
								// group 2 is the size, group 3 the date text and group 4 the name.
								if ((match = this.unixListingRegex.j(line)).T())
								{
									isDir = ByteConverter.i(match.T(1), "d");
									size = long.Parse(match.T(2));
									date = match.T(3);
									name = match.T(4);
								}
								else
								{
									// In a DOS line, a <DIR> column marks a directory and leaves
									// size 0; otherwise the size text passes through RegexParser.M
									// with "," and "" before parsing.
									if ((match = this.dosListingRegex.j(line)).T())
									{
										date = match.T(1);
										isDir = ByteConverter.i(match.T(2), "<DIR>");
										if (!isDir)
										{
											size = long.Parse(RegexParser.M(match.T(2), ",", ""));
										}
										name = match.T(3);
									}
									else
									{
										// Lines matched by the TCP regex are always reported as
										// files.
										if ((match = this.tcpListingRegex.j(line)).T())
										{
											name = match.T(3);
											string sizeText = match.T(1);
											if (sizeText != null && sizeText.Length > 0)
											{
												size = long.Parse(RegexParser.M(sizeText, ",", ""));
											}
											date = match.T(2);
											isDir = false;
										}
									}
								}
							}
						}
					}
				}
				this.NotifyDirEntry(line, name, isDir, size, date);
			}
			catch (Exception)
			{
				// Any parse failure, such as a size too large for long, still reports the line,
				// using the whole line as the name with size 0 and an empty date.
				this.NotifyDirEntry(line, line, false, 0L, "");
			}
		}
		/// <summary>
		/// Log text goes straight to the listener, without the thread check the progress, data,
		/// count and entry events make.
		/// </summary>
		public override void NotifyLog(string text, int level, string source, string context)
		{
			if (this.listener != null)
			{
				this.listener.M(text, level, source);
			}
		}
		/// <summary>
		/// Delivered directly when synchronizeDiEvents is false, nu is null or ThreadSync.M()
		/// equals nu; otherwise the call is queued on deferredCall and the caller blocks until
		/// ProcessEventQueue replays it. NotifyData, NotifyCount and NotifyDirEntry follow the same
		/// rule.
		/// </summary>
		public override void NotifyProgress(int value)
		{
			if (!this.synchronizeDiEvents || this.nu == null || ThreadSync.M() == this.nu)
			{
				if (this.listener != null)
				{
					this.listener.S(value);
				}
			}
			else
			{
				this.deferredCall.QueueRecordCall(value);
				this.WaitForDeferredCall();
			}
		}
		public override void NotifyData(int index, long count, byte[] data)
		{
			if (!this.synchronizeDiEvents || this.nu == null || ThreadSync.M() == this.nu)
			{
				if (this.listener != null)
				{
					// The third argument is amo[index].j(count) only when calculatePercentDone is
					// set, and 0 otherwise.
					this.listener.T(index, count, this.calculatePercentDone ? this.amo[index].j(count) : 0L, data);
				}
			}
			else
			{
				this.deferredCall.QueueDataCall(index, count, data);
				this.WaitForDeferredCall();
			}
		}
		public override void NotifyCount(int value)
		{
			if (!this.synchronizeDiEvents || this.nu == null || ThreadSync.M() == this.nu)
			{
				if (this.listener != null)
				{
					this.listener.P(value);
				}
			}
			else
			{
				this.deferredCall.QueueStatusCall(value);
				this.WaitForDeferredCall();
			}
		}
		/// <summary>
		/// Error and message events skip deferredCall and run on whichever thread raises them.
		/// </summary>
		public override void FireError(int code, string description)
		{
			if (this.listener != null)
			{
				this.listener.e(code, description);
			}
		}
		public override void NotifyMessage(int direction, string message)
		{
			if (this.listener != null)
			{
				this.listener.F(direction, message);
			}
		}
		public virtual void NotifyDirEntry(string line, string name, bool isDir, long size, string date)
		{
			if (!this.synchronizeDiEvents || this.nu == null || ThreadSync.M() == this.nu)
			{
				// Storage follows maxDirEntries: with 2, a third entry is not kept in dirEntries,
				// but the listener still receives it.
				if (this.maxDirEntries == -1 || (this.maxDirEntries > 0 && this.dirEntries.P() < this.maxDirEntries))
				{
					RequestState entry = new RequestState(line, name, isDir, size, date);
					this.dirEntries.g(entry);
				}
				if (this.listener != null)
				{
					this.listener.N(line, name, isDir, size, date);
				}
			}
			else
			{
				this.deferredCall.QueueTextCall(line, name, isDir, size, date);
				this.WaitForDeferredCall();
			}
		}
	}
}
