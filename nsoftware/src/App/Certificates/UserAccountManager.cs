using System.Runtime.InteropServices;
using System.Security.Principal;

namespace App.Certificates {
	/// <summary>
	/// Owns one logon token and its impersonation context. Revert releases both.
	/// </summary>
	sealed class UserAccountManager
	{
		/// <summary>
		/// Holds the token from LogonUser. Zero means no token is held, and Revert closes the token
		/// and sets this back to zero.
		/// </summary>
		System.IntPtr tokenHandle = System.IntPtr.Zero;
		/// <summary>
		/// Null whenever no impersonation is active, so Revert can skip the Undo call.
		/// </summary>
		WindowsImpersonationContext impersonationContext;

		[DllImport("kernel32.dll", EntryPoint = "CloseHandle", CharSet = CharSet.Auto)]
		internal static extern bool CloseHandle(System.IntPtr handle);

		/// <summary>
		/// SetLastError=true lets Marshal.GetLastWin32Error report why a logon failed.
		/// </summary>
		[DllImport("advapi32.dll", EntryPoint = "LogonUser", SetLastError=true)]
		public static extern bool LogonUser(string lpszUserName,
			string lpszDomain,
			string lpszPassword,
			int dwLogonType,
			int dwLogonProvider,
			out System.IntPtr phToken);

		/// <summary>
		/// Undoes impersonation and closes the token if the owner never called Revert.
		/// </summary>
		~UserAccountManager()
		{
			// Revert nulls and zeroes both fields after releasing them, so calling it again after
			// an explicit Revert does nothing.
			Revert();
		}

		internal void Impersonate(string fullusername, string password)
		{
			// Drops any earlier impersonation first, so tokens do not pile up and contexts do not
			// nest.
			Revert();

			string domain="";
			// Only the first backslash splits the name. "a\b\c" gives the domain "a" and the user
			// "b\c", and a name with no backslash is passed with an empty domain.
			int i=fullusername.IndexOf("\\");
			if (i>-1)
			{
				domain=fullusername.Substring(0, i);
				fullusername=fullusername.Substring(i+1);
			}

			// The Win32 constants 3 and 0 are LOGON32_LOGON_NETWORK and LOGON32_PROVIDER_DEFAULT.
			LogonUser(fullusername, domain, password, 3, 0, out tokenHandle);

			// The bool result of LogonUser is ignored. Failure is detected by a zero token.
			if (tokenHandle==System.IntPtr.Zero)
			{
				// Revert already ran at the top, so after this throw the object holds neither a
				// context nor a token.
				throw new nsoftware.Sys.Internal.Public.CSystemException();
			}

			// The calling thread runs as the logged-on user until Revert undoes this context.
			impersonationContext=WindowsIdentity.Impersonate(tokenHandle);
		}

		internal void Revert()
		{
			// The thread's identity is restored before the token handle is closed.
			if (impersonationContext!=null)
				impersonationContext.Undo();
			// Clearing the field here keeps a later Revert or the finalizer from calling Undo
			// twice.
			impersonationContext=null;
			if (tokenHandle!=System.IntPtr.Zero)
				CloseHandle(tokenHandle);
			tokenHandle=System.IntPtr.Zero;
		}
	}

	/// <summary>
	/// Multiline text editor. The constructor text seeds the box, and after the dialog closes
	/// EnteredText returns whatever the user left there.
	/// </summary>
	internal class EnterDataForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.TextBox dataBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		public EnterDataForm(string txt)
		{
			// This must run before EnteredText is set, because the setter writes straight into
			// dataBox.
			InitializeComponent();
			EnteredText=txt;
		}

		private void InitializeComponent()
		{
			this.dataBox=new System.Windows.Forms.TextBox();
			this.okButton=new System.Windows.Forms.Button();
			this.cancelButton=new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// dataBox
			// 
			this.dataBox.Anchor=(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.dataBox.Location=new System.Drawing.Point(12, 12);
			this.dataBox.Multiline=true;
			this.dataBox.Name="dataBox";
			this.dataBox.ScrollBars=System.Windows.Forms.ScrollBars.Both;
			this.dataBox.Size=new System.Drawing.Size(518, 286);
			this.dataBox.TabIndex=0;
			// 
			// okButton
			// 
			this.okButton.Anchor=(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.okButton.DialogResult=System.Windows.Forms.DialogResult.OK;
			this.okButton.Location=new System.Drawing.Point(374, 304);
			this.okButton.Name="okButton";
			this.okButton.Size=new System.Drawing.Size(75, 23);
			this.okButton.TabIndex=1;
			this.okButton.Text="Ok";
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor=(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right);
			this.cancelButton.DialogResult=System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location=new System.Drawing.Point(455, 304);
			this.cancelButton.Name="cancelButton";
			this.cancelButton.Size=new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex=2;
			this.cancelButton.Text="Cancel";
			// 
			// EnterDataForm
			// 
			this.ClientSize=new System.Drawing.Size(542, 339);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.dataBox);
			this.Name="EnterDataForm";
			this.Text="Enter Data";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		/// <summary>
		/// There is no separate field. Reads and writes go to the text box, so they reflect live
		/// edits.
		/// </summary>
		public string EnteredText
		{
			set {dataBox.Text=value;}
			get {return dataBox.Text;}
		}
	}

	/// <summary>
	/// Asks for a user name and a password. Because of AcceptButton and CancelButton, Enter and Esc
	/// close it with OK or Cancel.
	/// </summary>
	sealed class UserChangeDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label usernameLabel;
		private System.Windows.Forms.TextBox usernameBox;
		private System.Windows.Forms.TextBox passwordBox;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Label passwordLabel;

		/// <summary>
		/// Meant to be read after ShowDialog returns, while the controls still hold the typed
		/// values.
		/// </summary>
		public string Username {
			get { return usernameBox.Text; }
		}
		public string Password {
			get { return passwordBox.Text; }
		}

		/// <summary>
		/// A null manager leaves the designer texts in place.
		/// </summary>
		public void ApplyResources(System.Resources.ResourceManager resManager)
		{
			if (resManager!=null)
			{
				this.Text=resManager.GetString("Logon_Title");
				usernameLabel.Text=resManager.GetString("Username");
				passwordLabel.Text=resManager.GetString("Password");
				this.okButton.Text=resManager.GetString("OK");
				cancelButton.Text=resManager.GetString("Cancel");
			}
		}

		public UserChangeDialog()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.usernameLabel = new System.Windows.Forms.Label();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.usernameBox = new System.Windows.Forms.TextBox();
			this.passwordBox = new System.Windows.Forms.TextBox();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// usernameLabel
			// 
			this.usernameLabel.AutoSize = true;
			this.usernameLabel.Location = new System.Drawing.Point(12, 15);
			this.usernameLabel.Name = "usernameLabel";
			this.usernameLabel.Size = new System.Drawing.Size(58, 13);
			this.usernameLabel.TabIndex = 0;
			this.usernameLabel.Text = "Username:";
			// 
			// passwordLabel
			// 
			this.passwordLabel.AutoSize = true;
			this.passwordLabel.Location = new System.Drawing.Point(12, 41);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new System.Drawing.Size(56, 13);
			this.passwordLabel.TabIndex = 1;
			this.passwordLabel.Text = "Password:";
			// 
			// usernameBox
			// 
			this.usernameBox.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.usernameBox.Location = new System.Drawing.Point(76, 12);
			this.usernameBox.Name = "usernameBox";
			this.usernameBox.Size = new System.Drawing.Size(226, 20);
			this.usernameBox.TabIndex = 0;
			// 
			// passwordBox
			// 
			this.passwordBox.Anchor=((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.passwordBox.Location = new System.Drawing.Point(76, 38);
			this.passwordBox.Name = "passwordBox";
			this.passwordBox.PasswordChar = '*';
			this.passwordBox.Size = new System.Drawing.Size(226, 20);
			this.passwordBox.TabIndex = 1;
			// 
			// okButton
			// 
			this.okButton.Anchor=(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(146, 64);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor=(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(227, 64);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			// 
			// UserSelectorForm
			// 
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(314, 99);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.passwordBox);
			this.Controls.Add(this.usernameBox);
			this.Controls.Add(this.passwordLabel);
			this.Controls.Add(this.usernameLabel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "UserSelectorForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter a Username and Password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

	/// <summary>
	/// Single password prompt with a checkbox that reveals the typed characters.
	/// </summary>
	class PasswordPromptDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.TextBox passwordBox;
		private System.Windows.Forms.Label passwordLabel;
		private System.Windows.Forms.CheckBox showPasswordCheck;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public PasswordPromptDialog()
		{
			InitializeComponent();
		}

		public string Password
		{
			get { return passwordBox.Text; }
		}

		/// <summary>
		/// This handler is attached to CheckedChanged in InitializeComponent. '\0' turns masking
		/// off and '*' turns it back on.
		/// </summary>
		private void OnCheckedChanged(object sender, System.EventArgs e)
		{
			if (showPasswordCheck.Checked)
				passwordBox.PasswordChar='\0';
			else
				passwordBox.PasswordChar='*';
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows-generated Code
		private void InitializeComponent()
		{
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.passwordBox = new System.Windows.Forms.TextBox();
			this.passwordLabel = new System.Windows.Forms.Label();
			this.showPasswordCheck = new System.Windows.Forms.CheckBox();
			this.SuspendLayout();
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(260, 38);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "&OK";
			this.okButton.UseVisualStyleBackColor = true;
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(341, 38);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "&Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			// 
			// passwordBox
			// 
			this.passwordBox.Location = new System.Drawing.Point(74, 12);
			this.passwordBox.Name = "passwordBox";
			this.passwordBox.PasswordChar = '*';
			this.passwordBox.Size = new System.Drawing.Size(342, 20);
			this.passwordBox.TabIndex = 1;
			// 
			// passwordLabel
			// 
			this.passwordLabel.AutoSize = true;
			this.passwordLabel.Location = new System.Drawing.Point(12, 15);
			this.passwordLabel.Name = "passwordLabel";
			this.passwordLabel.Size = new System.Drawing.Size(56, 13);
			this.passwordLabel.TabIndex = 0;
			this.passwordLabel.Text = "&Password:";
			// 
			// showPasswordCheck
			// 
			this.showPasswordCheck.AutoSize = true;
			this.showPasswordCheck.Location = new System.Drawing.Point(15, 38);
			this.showPasswordCheck.Name = "showPasswordCheck";
			this.showPasswordCheck.Size = new System.Drawing.Size(102, 17);
			this.showPasswordCheck.TabIndex = 2;
			this.showPasswordCheck.Text = "&Show Password";
			this.showPasswordCheck.UseVisualStyleBackColor = true;
			this.showPasswordCheck.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
			// 
			// PasswordPromptDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(428, 73);
			this.Controls.Add(this.showPasswordCheck);
			this.Controls.Add(this.passwordLabel);
			this.Controls.Add(this.passwordBox);
			this.Controls.Add(this.cancelButton);
			this.Controls.Add(this.okButton);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "PasswordPromptDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter Password";
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}

	/// <summary>
	/// Sends the form variables as a url-encoded body, a multipart body, or a query string,
	/// according to postType.
	/// </summary>
	class ClientBase : HttpClient
	{
		/// <summary>
		/// These are action codes for Execute. getType holds the action in progress, and IDLE means
		/// none.
		/// </summary>
		const int IDLE=0;
		const int SUBMIT=1;
		const int RESET=2;

		/// <summary>
		/// These are body encodings chosen through SetRequestMode. postType starts as URL-encoded.
		/// </summary>
		const int MODE_URLENCODED=0;
		const int MODE_MULTIPART=1;
		const int MODE_QUERY=2;

		int getType=IDLE;
		int postType=MODE_URLENCODED;

		/// <summary>
		/// Keeps FieldEntry objects in insertion order. A slot can be null until EnsureFormVar
		/// fills it.
		/// </summary>
		ObjectList formVars=new ObjectList();

		private MultipartWriter multipart=null;
		private RequestListener listener=null;
		/// <summary>
		/// listener is set only when conn implements RequestListener. Otherwise every Notify, Fire
		/// and On override below does nothing.
		/// </summary>
		public ClientBase(object conn, object cp) : base(conn, cp) 
		{
			if (conn is RequestListener) 
				listener=(RequestListener)conn;
			multipart=new MultipartWriter(null, cp);
			multipart.C(-1);		
		}
		/// <summary>
		/// The multipart writer is disposed before the base client.
		/// </summary>
		public override void Dispose2(bool disposing) 
		{			
			if (multipart!=null)
				multipart.Dispose();
			base.Dispose2(disposing);
		}

		public void AddFormVar(string x, string v)
		{
			// Variables keep insertion order. Duplicate names are sent as separate fields.
			formVars.Add(new FieldEntry(x, v));
		}


		/// <summary>
		/// Runs the IDLE path, which calls hm directly without taking the busy flag.
		/// </summary>
		public void GetNtlmCredential()
		{
			Execute(IDLE);
		}


		public override void ResetState()
		{
			Execute(RESET);
		}

		/// <summary>
		/// Runs SUBMIT, which encodes by the current postType, so the body is multipart only if
		/// that mode was selected.
		/// </summary>
		public void SendMultipart()
		{
			Execute(SUBMIT);
		}


		/// <summary>
		/// An empty list gives "". Names and values are encoded with the same UrlEncoder.h call.
		/// </summary>
		string BuildFormData()
		{
			TextBuffer sb=new TextBuffer();

			// Builds name=value pairs joined by '&'. For example, a=1 and b=2 give "a=1&b=2".
			for(int i=0;i<RemoveExpiredCookies();i++) 
			{			
				FieldEntry fv=GetFormVar(i);
				sb.K(UrlEncoder.h(3, fv.dX()));
				sb.K('=');
				sb.K(UrlEncoder.h(3, fv.F()));
				// The separator goes only between pairs, so no '&' is left at the end.
				if (i<RemoveExpiredCookies()-1) 
				{
					sb.K('&');
				}
			}

			return sb.M();
		}

		public void Execute(int posttype)
		{
			RunRequest(posttype);
		}
		
		/// <summary>
		/// For usePlatformURLEncoder this returns "false" when x.M() is true and "" otherwise.
		/// Every other property goes to the base class.
		/// </summary>
		protected internal override string GetPropertyValue(RequestContext x)
		{
			if (x.r("usePlatformURLEncoder"))
			{
				if (x.M()) 
					return "false";
			} 
			else
				return base.GetPropertyValue(x);
			return "";
		}



		private void RunRequest(int posttype)
		{
			// The IDLE action bypasses the busy check and does not change getType.
			if (posttype==IDLE) 
			{
				hm();
				return;
			}
			
			// Only one submit or reset may run at a time. A second caller gets error 143.
			lock (nk)
			{
				// The check and the assignment share the lock, so two threads cannot both pass
				// while getType is IDLE.
				if (getType!=IDLE) throw new ApiException(143, "Busy performing other action.");

				IsKeepAlive();
				getType=posttype;
			}

			try 
			{
				// Reset clears all variables and returns to url-encoded mode.
				if (posttype==RESET) 
				{
					formVars.Clear();
					multipart.he(5);
					Perform(4);
					// Calling SetRequestMode also resets the content type to the URL-encoded one.
					SetRequestMode(MODE_URLENCODED);

					return;
				}
				switch (postType) 
				{
					case MODE_URLENCODED:						
						iR(UrlEncoder.pB(BuildFormData()));
						Perform(2);
						break;

					case MODE_MULTIPART:						
						multipart.he(5);
						ObjectList ux=multipart.ll();
						// Each variable becomes a form-data part named in its Content-Disposition
						// header.
						for (int l=0; l<RemoveExpiredCookies(); l++)
						{
							FieldEntry fr=GetFormVar(l);
							fr.jj(UrlEncoder.pB(fr.F()));
							fr.k(0);
							fr.S("Content-Disposition: form-data; name=\"" + fr.dX() + "\"\r\n");
							ux.Add(fr);
						}

						multipart.he(4);
						// The boundary is quoted in the content type.
						iv("multipart/form-data; boundary=\""+multipart.n()+ "\"");
						iR(multipart.P());
						Perform(2);

						break;

					case MODE_QUERY:
						string baseUrl=GetUrl();
						// Example: "/p" with a=1 becomes "/p?a=1". "/p?x=2" becomes "/p?x=2&a=1".
						SetUrl(baseUrl + (baseUrl.IndexOf('?')>-1 ? "&" : "?") + BuildFormData());
						// Restoring the URL in finally keeps each submit from appending its query
						// to the previous one, even when Perform throws.
						try { Perform(1); } finally { SetUrl(baseUrl); }
						break;
				}
			}
			finally
			{
				// Runs even when the request throws, so the client never stays busy.
				lock (nk) getType=IDLE;
			}
		}

		/// <summary>
		/// A value other than the three modes is stored but leaves the content type unchanged.
		/// RunRequest then matches no case and sends nothing.
		/// </summary>
		public void SetRequestMode(int posttype)
		{
			postType=posttype;
			switch (postType)
			{
				// Query mode sends no body, so the content type is cleared.
				case MODE_URLENCODED: iv("application/x-www-form-urlencoded"); break;
				case MODE_MULTIPART: iv("multipart/form-data"); break;
				case MODE_QUERY: iv(""); break;
			}
		}

		/// <summary>
		/// Validates the index and creates an empty entry in a null slot, so the result is never
		/// null.
		/// </summary>
		public FieldEntry GetFormVar(int i)
		{
			EnsureFormVar(i);

			return (FieldEntry)formVars.b(i);
		}
		internal void EnsureFormVar(int i) 
		{			
			// Valid indexes run from 0 to count minus 1, and error 202 covers both negative and
			// too-large values.
			if (i<0 || i>=formVars.q()) 
			{ 
				throw new ApiException(202, "Invalid FormVarIndex."); 
			}

			// A null slot is filled with an empty entry on first access.
			if (formVars.b(i)==null)
			{
				formVars.x(new FieldEntry(), i);
			}
		}

		public ObjectList GetFormVars() 
		{
			return formVars;
		}
		
		/// <summary>
		/// Returns the number of form-variable slots. The build loops use it as their bound.
		/// </summary>
		public int RemoveExpiredCookies() 
		{
			return formVars.q();
		}
		
		public void SetFormVarCount(int e) 
		{
			// A negative count is rejected. Zero clears the list.
			if (e<0) throw new ApiException(202, "Invalid FormVarCount.");
			formVars.h(e);
		}



		public override void NotifyConnectResult(int HDR, string value)
		{			
			if (listener!=null) 
				listener.d(HDR, value);
		}

		public override void NotifyStatus(string header, int Hdr2, string valueheader, string val) 
		{
			if (listener!=null)
				listener.s(header, Hdr2, valueheader);
		}
		public override void FireRedirectCheck(string header, bool[] parsedheaders) 
		{
			if (listener!=null)
				listener.C(header, parsedheaders);
		}
		public override void NotifyDisconnected(int HDR, string header)
		{
			// Base handling runs before the listener is told.
			base.NotifyDisconnected(HDR, header);
			if (listener!=null) 
			{
				listener.A(HDR, header);
			}
		}
		public override void FireHeader(string status, string headers)
		{
			// Header events are dropped while nj is non-null, even when a listener is present.
			if (listener==null || nj!=null) return;
			listener.H(status, headers);
		}

		public override void FireCookie(string errorname,string code, string restmsg, string servererrormessage, string location, bool instancecreated) 
		{
			if (listener==null || nj!=null) return;
			listener.r(errorname, code, restmsg, servererrormessage, location, instancecreated);
		}

		public override void OnCode(int spinevent) 
		{
			if (listener!=null)
				listener.u(spinevent);
		}

		public override void OnChunk(int i, long ln, byte[] b) 
		{
			if (listener!=null)
				listener.g(i, ln, ajc[i].L(ln), b);
		}
		public override void OnProgress(int i) 
		{
			if (listener!=null) 
				listener.S(i);
		}
		public override void NotifyError(int i, string by)
		{
			if (listener!=null) 
				listener.Q(i, by);
		}
		public override void FireLog(int i, string by, string by2) 
		{
			if (listener!=null)
			{
				listener.V(i, by, by2);
			}
		}
		public override void FireStatusLine(string HDR, int idx, string en) 
		{
			if (listener!=null) 
				listener.j(HDR, idx, en);
		}
	}
}
