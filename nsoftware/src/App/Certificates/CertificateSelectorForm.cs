/*
 * Implements a modal picker for a certificate or key, drawn from the user store, system store, a
 * PFX file, PEM or PPK files, a public key or certificate, or an SSH public key, with one tab per
 * source. The form passes itself as both arguments when it creates its CertificateStore and
 * implements ICertificateSink. The store's string callbacks fill storeNames and its certificate
 * callbacks fill certificates; UpdateExclusionComboList and UpdateCollection clear each buffer
 * before and after reading it. Whatever handle is chosen or loaded goes into selectedEntry, and
 * the OK and Clear buttons are usually enabled or disabled together with it. In private-key mode
 * the public key and SSH tabs are removed, and certificates reported without a private key are
 * dropped.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Resources;

namespace App.Certificates {
	internal class CertificateSelectorForm : System.Windows.Forms.Form, ICertificateSink {

		protected System.Windows.Forms.CheckBox ShowPasswordCheckBox;
		protected System.Windows.Forms.Button CancelBtn;
		protected System.Windows.Forms.Button OkBtn;
		protected System.Windows.Forms.Button ClearBtn;
		protected System.Windows.Forms.TabControl MainTabs;
		protected System.Windows.Forms.TabPage SystemStoreTab;
		protected System.Windows.Forms.TabPage UserStoreTab;
		protected System.Windows.Forms.TabPage PfxTab;
		protected System.Windows.Forms.TabPage PemTab;
		protected System.Windows.Forms.TabPage PpkTab;
		protected System.Windows.Forms.TabPage PublicKeyTab;
		protected System.Windows.Forms.TabPage SshKeyTab;
		protected System.Windows.Forms.GroupBox SystemStoreGroup;
		protected System.Windows.Forms.GroupBox SystemCertificatesGroup;
		protected System.Windows.Forms.ComboBox SystemStoreCombo;
		protected System.Windows.Forms.ListView SystemCertList;
		protected System.Windows.Forms.ColumnHeader SystemIssuedToHeader;
		protected System.Windows.Forms.ColumnHeader SystemIssuedByHeader;
		protected System.Windows.Forms.ColumnHeader SystemExpirationHeader;
		protected System.Windows.Forms.GroupBox UserCertificatesGroup;
		protected System.Windows.Forms.ListView UserCertList;
		protected System.Windows.Forms.ColumnHeader UserIssuedToHeader;
		protected System.Windows.Forms.ColumnHeader UserIssuedByHeader;
		protected System.Windows.Forms.ColumnHeader UserExpirationHeader;
		protected System.Windows.Forms.GroupBox UserStoreGroup;
		protected System.Windows.Forms.ComboBox UserStoreCombo;
		protected System.Windows.Forms.GroupBox UserAccountGroup;
		protected System.Windows.Forms.GroupBox PfxCertificatesGroup;
		protected System.Windows.Forms.ListView PfxCertList;
		protected System.Windows.Forms.ColumnHeader PfxIssuedToHeader;
		protected System.Windows.Forms.ColumnHeader PfxIssuedByHeader;
		protected System.Windows.Forms.ColumnHeader PfxExpirationHeader;
		protected System.Windows.Forms.GroupBox PfxFileGroup;
		protected System.Windows.Forms.Button PfxOpenButton;
		protected System.Windows.Forms.GroupBox PemKeyGroup;
		protected System.Windows.Forms.TextBox PemKeyTextBox;
		protected System.Windows.Forms.GroupBox PpkKeyGroup;
		protected System.Windows.Forms.TextBox PpkKeyTextBox;
		protected System.Windows.Forms.TextBox PfxLocationBox;
		protected System.Windows.Forms.GroupBox PublicKeyDataGroup;
		protected System.Windows.Forms.TextBox PublicKeyDataBox;
		protected System.Windows.Forms.GroupBox PublicKeyFileGroup;
		protected System.Windows.Forms.Button PublicKeyOpenButton;
		protected System.Windows.Forms.Button PublicKeyBrowseButton;
		protected System.Windows.Forms.TextBox PublicKeyPathBox;
		protected System.Windows.Forms.OpenFileDialog FileOpenDialog;
		protected System.Windows.Forms.Label CurrentUserLabel;
		protected System.Windows.Forms.Button ChangeUserButton;
		protected System.Windows.Forms.Label PfxPasswordLabel;
		protected System.Windows.Forms.TextBox PfxPasswordBox;
		protected System.Windows.Forms.Label PfxLocationLabel;
		protected System.Windows.Forms.GroupBox PemFileGroup;
		protected System.Windows.Forms.Label PemPasswordLabel;
		protected System.Windows.Forms.TextBox PemPasswordBox;
		protected System.Windows.Forms.Label PemLocationLabel;
		protected System.Windows.Forms.Button PemOpenButton;
		protected System.Windows.Forms.TextBox PemLocationBox;
		protected System.Windows.Forms.Button PemBrowseButton;
		protected System.Windows.Forms.GroupBox PpkFileGroup;
		protected System.Windows.Forms.Label PpkPasswordLabel;
		protected System.Windows.Forms.TextBox PpkPasswordBox;
		protected System.Windows.Forms.Label PpkLocationLabel;
		protected System.Windows.Forms.Button PpkOpenButton;
		protected System.Windows.Forms.TextBox PpkLocationBox;
		protected System.Windows.Forms.Button PpkBrowseButton;
		protected System.Windows.Forms.GroupBox SshKeyDataGroup;
		protected System.Windows.Forms.TextBox SshKeyDataBox;
		protected System.Windows.Forms.GroupBox SshKeyFileGroup;
		protected System.Windows.Forms.Button SshKeyOpenButton;
		protected System.Windows.Forms.Button SshKeyBrowseButton;
		protected System.Windows.Forms.TextBox SshKeyPathBox;

		/// <summary>
		/// The parameterless form opens in public key / certificate mode and keeps all seven tabs.
		/// </summary>
		public CertificateSelectorForm() : this(false) {}

		/// <summary>
		/// Holds the chosen or loaded handle, or null; GetSelectedEntry returns it to callers after
		/// the dialog closes.
		/// </summary>
		private CertificateHandle selectedEntry = null;
		private CertificateStore certificateStore = null;
		private UserAccountManager userManager = null;
		/// <summary>
		/// Filled only by the certificate callback of the sink while certificateStore.S() runs
		/// inside UpdateCollection, and cleared on both sides of that call.
		/// </summary>
		private ArrayList certificates = new ArrayList();
		/// <summary>
		/// Filled by the single-string sink callback while UpdateExclusionComboList runs, and
		/// emptied once its names are copied into a combo box.
		/// </summary>
		private System.Collections.ArrayList storeNames = new System.Collections.ArrayList();
		/// <summary>
		/// Set once in the constructor; it decides which tabs exist, which certificates are kept
		/// and which PEM file filter is shown.
		/// </summary>
		private bool selectPrivateKey = false;
		public CertificateSelectorForm(bool isPrivateKey) {
			selectPrivateKey = isPrivateKey;

			InitializeComponent();

			// The form is passed twice, so all store callbacks come back into the ICertificateSink
			// methods below.
			certificateStore = new CertificateStore(this, this);
			this.userManager = new UserAccountManager();

			if ( selectPrivateKey ) {
				this.Name = "PrivateKeySelectorForm";
				this.Text = "Select a Private Key";

				// Private-key mode removes these two tabs, so ApplyEntry cases 8, 9, 10 and 13
				// would select tabs that are no longer shown.
				MainTabs.TabPages.Remove(this.PublicKeyTab);
                MainTabs.TabPages.Remove(this.SshKeyTab);
			}

			MainTabs.SelectedTab = this.UserStoreTab;
			// Called directly so the user tab's account label and store list are filled before the
			// dialog first appears.
			PageChanged(null, null);

		}

		/// <summary>
		/// Builds all seven tabs in the order System, User, PFX, PEM, PPK, Public Key, SSH. OK
		/// starts disabled, and OK and Cancel close the dialog through their DialogResult. The
		/// store lists allow single selection only and keep the selection visible when they lose
		/// focus. The PFX Open button is wired to BrowseOpen_Click, while the other Open buttons go
		/// to Open_Click.
		/// </summary>
		private void InitializeComponent() {
			this.CancelBtn = new System.Windows.Forms.Button();
			this.OkBtn = new System.Windows.Forms.Button();
			this.ClearBtn = new System.Windows.Forms.Button();
			this.FileOpenDialog = new System.Windows.Forms.OpenFileDialog();
			this.MainTabs = new System.Windows.Forms.TabControl();
			this.UserStoreTab = new System.Windows.Forms.TabPage();
			this.UserAccountGroup = new System.Windows.Forms.GroupBox();
			this.CurrentUserLabel = new System.Windows.Forms.Label();
			this.ChangeUserButton = new System.Windows.Forms.Button();
			this.UserCertificatesGroup = new System.Windows.Forms.GroupBox();
			this.UserCertList = new System.Windows.Forms.ListView();
			this.UserIssuedToHeader = new System.Windows.Forms.ColumnHeader();
			this.UserIssuedByHeader = new System.Windows.Forms.ColumnHeader();
			this.UserExpirationHeader = new System.Windows.Forms.ColumnHeader();
			this.UserStoreGroup = new System.Windows.Forms.GroupBox();
			this.UserStoreCombo = new System.Windows.Forms.ComboBox();
			this.SystemStoreTab = new System.Windows.Forms.TabPage();
			this.SystemCertificatesGroup = new System.Windows.Forms.GroupBox();
			this.SystemCertList = new System.Windows.Forms.ListView();
			this.SystemIssuedToHeader = new System.Windows.Forms.ColumnHeader();
			this.SystemIssuedByHeader = new System.Windows.Forms.ColumnHeader();
			this.SystemExpirationHeader = new System.Windows.Forms.ColumnHeader();
			this.SystemStoreGroup = new System.Windows.Forms.GroupBox();
			this.SystemStoreCombo = new System.Windows.Forms.ComboBox();
			this.PfxTab = new System.Windows.Forms.TabPage();
			this.PfxCertificatesGroup = new System.Windows.Forms.GroupBox();
			this.PfxCertList = new System.Windows.Forms.ListView();
			this.PfxIssuedToHeader = new System.Windows.Forms.ColumnHeader();
			this.PfxIssuedByHeader = new System.Windows.Forms.ColumnHeader();
			this.PfxExpirationHeader = new System.Windows.Forms.ColumnHeader();
			this.PfxFileGroup = new System.Windows.Forms.GroupBox();
			this.ShowPasswordCheckBox = new System.Windows.Forms.CheckBox();
			this.PfxPasswordLabel = new System.Windows.Forms.Label();
			this.PfxLocationBox = new System.Windows.Forms.TextBox();
			this.PfxPasswordBox = new System.Windows.Forms.TextBox();
			this.PfxOpenButton = new System.Windows.Forms.Button();
			this.PfxLocationLabel = new System.Windows.Forms.Label();
			this.PemTab = new System.Windows.Forms.TabPage();
			this.PemFileGroup = new System.Windows.Forms.GroupBox();
			this.PemPasswordLabel = new System.Windows.Forms.Label();
			this.PemPasswordBox = new System.Windows.Forms.TextBox();
			this.PemLocationLabel = new System.Windows.Forms.Label();
			this.PemOpenButton = new System.Windows.Forms.Button();
			this.PemLocationBox = new System.Windows.Forms.TextBox();
			this.PemBrowseButton = new System.Windows.Forms.Button();
			this.PemKeyGroup = new System.Windows.Forms.GroupBox();
			this.PemKeyTextBox = new System.Windows.Forms.TextBox();
			this.PpkTab = new System.Windows.Forms.TabPage();
			this.PpkFileGroup = new System.Windows.Forms.GroupBox();
			this.PpkPasswordLabel = new System.Windows.Forms.Label();
			this.PpkPasswordBox = new System.Windows.Forms.TextBox();
			this.PpkLocationLabel = new System.Windows.Forms.Label();
			this.PpkOpenButton = new System.Windows.Forms.Button();
			this.PpkLocationBox = new System.Windows.Forms.TextBox();
			this.PpkBrowseButton = new System.Windows.Forms.Button();
			this.PpkKeyGroup = new System.Windows.Forms.GroupBox();
			this.PpkKeyTextBox = new System.Windows.Forms.TextBox();
			this.PublicKeyTab = new System.Windows.Forms.TabPage();
			this.PublicKeyDataGroup = new System.Windows.Forms.GroupBox();
			this.PublicKeyDataBox = new System.Windows.Forms.TextBox();
			this.PublicKeyFileGroup = new System.Windows.Forms.GroupBox();
			this.PublicKeyOpenButton = new System.Windows.Forms.Button();
			this.PublicKeyPathBox = new System.Windows.Forms.TextBox();
			this.PublicKeyBrowseButton = new System.Windows.Forms.Button();
			this.SshKeyTab = new System.Windows.Forms.TabPage();
			this.SshKeyDataGroup = new System.Windows.Forms.GroupBox();
			this.SshKeyDataBox = new System.Windows.Forms.TextBox();
			this.SshKeyFileGroup = new System.Windows.Forms.GroupBox();
			this.SshKeyOpenButton = new System.Windows.Forms.Button();
			this.SshKeyPathBox = new System.Windows.Forms.TextBox();
			this.SshKeyBrowseButton = new System.Windows.Forms.Button();
			this.MainTabs.SuspendLayout();
			this.UserStoreTab.SuspendLayout();
			this.UserAccountGroup.SuspendLayout();
			this.UserCertificatesGroup.SuspendLayout();
			this.UserStoreGroup.SuspendLayout();
			this.SystemStoreTab.SuspendLayout();
			this.SystemCertificatesGroup.SuspendLayout();
			this.SystemStoreGroup.SuspendLayout();
			this.PfxTab.SuspendLayout();
			this.PfxCertificatesGroup.SuspendLayout();
			this.PfxFileGroup.SuspendLayout();
			this.PemTab.SuspendLayout();
			this.PemFileGroup.SuspendLayout();
			this.PemKeyGroup.SuspendLayout();
			this.PpkTab.SuspendLayout();
			this.PpkFileGroup.SuspendLayout();
			this.PpkKeyGroup.SuspendLayout();
			this.PublicKeyTab.SuspendLayout();
			this.PublicKeyDataGroup.SuspendLayout();
			this.PublicKeyFileGroup.SuspendLayout();
			this.SshKeyTab.SuspendLayout();
			this.SshKeyDataGroup.SuspendLayout();
			this.SuspendLayout();
			// 
			// CancelBtn
			// 
			this.CancelBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.CancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.CancelBtn.Location = new System.Drawing.Point(525, 334);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(75, 23);
			this.CancelBtn.TabIndex = 6;
			this.CancelBtn.Text = "Cancel";
			// 
			// OkBtn
			// 
			this.OkBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.OkBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OkBtn.Location = new System.Drawing.Point(444, 334);
			this.OkBtn.Name = "OkBtn";
			this.OkBtn.Size = new System.Drawing.Size(75, 23);
			this.OkBtn.TabIndex = 5;
			this.OkBtn.Text = "OK";
			this.OkBtn.Enabled = false;
			// 
			// ClearBtn
			// 
			this.ClearBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.ClearBtn.Location = new System.Drawing.Point(12, 334);
			this.ClearBtn.Name = "ClearBtn";
			this.ClearBtn.Size = new System.Drawing.Size(75, 23);
			this.ClearBtn.TabIndex = 6;
			this.ClearBtn.Text = "Clear";
			this.ClearBtn.Click += new System.EventHandler(this.Clear_Click);
			this.ClearBtn.Enabled = false;
			// 
			// MainTabs
			// 
			this.MainTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.MainTabs.Controls.Add(this.SystemStoreTab);
			this.MainTabs.Controls.Add(this.UserStoreTab);
			this.MainTabs.Controls.Add(this.PfxTab);
			this.MainTabs.Controls.Add(this.PemTab);
			this.MainTabs.Controls.Add(this.PpkTab);
			this.MainTabs.Controls.Add(this.PublicKeyTab);
			this.MainTabs.Controls.Add(this.SshKeyTab);
			this.MainTabs.Location = new System.Drawing.Point(12, 12);
			this.MainTabs.Name = "MainTabs";
			this.MainTabs.SelectedIndex = 0;
			this.MainTabs.Size = new System.Drawing.Size(588, 316);
			this.MainTabs.TabIndex = 7;
			this.MainTabs.SelectedIndexChanged += new System.EventHandler(this.PageChanged);
			// 
			// UserStoreTab
			// 
			this.UserStoreTab.Controls.Add(this.UserAccountGroup);
			this.UserStoreTab.Controls.Add(this.UserCertificatesGroup);
			this.UserStoreTab.Controls.Add(this.UserStoreGroup);
			this.UserStoreTab.Location = new System.Drawing.Point(4, 22);
			this.UserStoreTab.Name = "UserStoreTab";
			this.UserStoreTab.Size = new System.Drawing.Size(580, 290);
			this.UserStoreTab.TabIndex = 1;
			this.UserStoreTab.Text = "User Store";
			// 
			// UserAccountGroup
			// 
			this.UserAccountGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.UserAccountGroup.Controls.Add(this.CurrentUserLabel);
			this.UserAccountGroup.Controls.Add(this.ChangeUserButton);
			this.UserAccountGroup.Location = new System.Drawing.Point(329, 3);
			this.UserAccountGroup.Name = "UserAccountGroup";
			this.UserAccountGroup.Size = new System.Drawing.Size(248, 46);
			this.UserAccountGroup.TabIndex = 1;
			this.UserAccountGroup.TabStop = false;
			this.UserAccountGroup.Text = "User Account";
			// 
			// CurrentUserLabel
			// 
			this.CurrentUserLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.CurrentUserLabel.Location = new System.Drawing.Point(6, 22);
			this.CurrentUserLabel.Name = "CurrentUserLabel";
			this.CurrentUserLabel.Size = new System.Drawing.Size(155, 18);
			this.CurrentUserLabel.TabIndex = 0;
			this.CurrentUserLabel.Text = "Current User";
			// 
			// ChangeUserButton
			// 
			this.ChangeUserButton.Location = new System.Drawing.Point(167, 17);
			this.ChangeUserButton.Name = "ChangeUserButton";
			this.ChangeUserButton.Size = new System.Drawing.Size(75, 23);
			this.ChangeUserButton.TabIndex = 1;
			this.ChangeUserButton.Text = "Change...";
			this.ChangeUserButton.Click += new System.EventHandler(this.ChangeUser_Click);
			// 
			// UserCertificatesGroup
			// 
			this.UserCertificatesGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.UserCertificatesGroup.Controls.Add(this.UserCertList);
			this.UserCertificatesGroup.Location = new System.Drawing.Point(3, 55);
			this.UserCertificatesGroup.Name = "UserCertificatesGroup";
			this.UserCertificatesGroup.Size = new System.Drawing.Size(574, 232);
			this.UserCertificatesGroup.TabIndex = 2;
			this.UserCertificatesGroup.TabStop = false;
			this.UserCertificatesGroup.Text = "Certificates";
			// 
			// UserCertList
			// 
			this.UserCertList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.UserCertList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					this.UserIssuedToHeader,
																					this.UserIssuedByHeader,
																					this.UserExpirationHeader});
			this.UserCertList.Location = new System.Drawing.Point(6, 19);
			this.UserCertList.Name = "UserCertList";
			this.UserCertList.MultiSelect = false;
			this.UserCertList.HideSelection = false;
			this.UserCertList.FullRowSelect = true;
			this.UserCertList.Size = new System.Drawing.Size(562, 207);
			this.UserCertList.TabIndex = 0;
			this.UserCertList.View = System.Windows.Forms.View.Details;
			this.UserCertList.Click += new System.EventHandler(this.ListView_Click);
			// 
			// UserIssuedToHeader
			// 
			this.UserIssuedToHeader.Text = "Issued To";
			this.UserIssuedToHeader.Width = 204;
			// 
			// UserIssuedByHeader
			// 
			this.UserIssuedByHeader.Text = "Issued By";
			this.UserIssuedByHeader.Width = 204;
			// 
			// UserExpirationHeader
			// 
			this.UserExpirationHeader.Text = "Expiration Date";
			this.UserExpirationHeader.Width = 150;
			// 
			// UserStoreGroup
			// 
			this.UserStoreGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.UserStoreGroup.Controls.Add(this.UserStoreCombo);
			this.UserStoreGroup.Location = new System.Drawing.Point(3, 3);
			this.UserStoreGroup.Name = "UserStoreGroup";
			this.UserStoreGroup.Size = new System.Drawing.Size(320, 46);
			this.UserStoreGroup.TabIndex = 0;
			this.UserStoreGroup.TabStop = false;
			this.UserStoreGroup.Text = "Store";
			// 
			// UserStoreCombo
			// 
			this.UserStoreCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.UserStoreCombo.Location = new System.Drawing.Point(6, 19);
			this.UserStoreCombo.Name = "UserStoreCombo";
			this.UserStoreCombo.Size = new System.Drawing.Size(308, 21);
			this.UserStoreCombo.TabIndex = 0;
			this.UserStoreCombo.SelectedIndexChanged += new System.EventHandler(this.OnUserStoreChange);
			// 
			// SystemStoreTab
			// 
			this.SystemStoreTab.Controls.Add(this.SystemCertificatesGroup);
			this.SystemStoreTab.Controls.Add(this.SystemStoreGroup);
			this.SystemStoreTab.Location = new System.Drawing.Point(4, 22);
			this.SystemStoreTab.Name = "SystemStoreTab";
			this.SystemStoreTab.Size = new System.Drawing.Size(580, 290);
			this.SystemStoreTab.TabIndex = 0;
			this.SystemStoreTab.Text = "System Store";
			// 
			// SystemCertificatesGroup
			// 
			this.SystemCertificatesGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SystemCertificatesGroup.Controls.Add(this.SystemCertList);
			this.SystemCertificatesGroup.Location = new System.Drawing.Point(3, 55);
			this.SystemCertificatesGroup.Name = "SystemCertificatesGroup";
			this.SystemCertificatesGroup.Size = new System.Drawing.Size(574, 232);
			this.SystemCertificatesGroup.TabIndex = 1;
			this.SystemCertificatesGroup.TabStop = false;
			this.SystemCertificatesGroup.Text = "Certificates";
			// 
			// SystemCertList
			// 
			this.SystemCertList.AllowColumnReorder = true;
			this.SystemCertList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SystemCertList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				  this.SystemIssuedToHeader,
																				  this.SystemIssuedByHeader,
																				  this.SystemExpirationHeader});
			this.SystemCertList.Location = new System.Drawing.Point(6, 19);
			this.SystemCertList.Name = "SystemCertList";
			this.SystemCertList.MultiSelect = false;
			this.SystemCertList.HideSelection = false;
			this.SystemCertList.FullRowSelect = true;
			this.SystemCertList.Size = new System.Drawing.Size(562, 207);
			this.SystemCertList.TabIndex = 0;
			this.SystemCertList.View = System.Windows.Forms.View.Details;
			this.SystemCertList.Click += new System.EventHandler(this.ListView_Click);
			// 
			// SystemIssuedToHeader
			// 
			this.SystemIssuedToHeader.Text = "Issued To";
			this.SystemIssuedToHeader.Width = 204;
			// 
			// SystemIssuedByHeader
			// 
			this.SystemIssuedByHeader.Text = "Issued By";
			this.SystemIssuedByHeader.Width = 204;
			// 
			// SystemExpirationHeader
			// 
			this.SystemExpirationHeader.Text = "Expiration Date";
			this.SystemExpirationHeader.Width = 150;
			// 
			// SystemStoreGroup
			// 
			this.SystemStoreGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SystemStoreGroup.Controls.Add(this.SystemStoreCombo);
			this.SystemStoreGroup.Location = new System.Drawing.Point(3, 3);
			this.SystemStoreGroup.Name = "SystemStoreGroup";
			this.SystemStoreGroup.Size = new System.Drawing.Size(574, 46);
			this.SystemStoreGroup.TabIndex = 0;
			this.SystemStoreGroup.TabStop = false;
			this.SystemStoreGroup.Text = "Store";
			// 
			// SystemStoreCombo
			// 
			this.SystemStoreCombo.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SystemStoreCombo.Location = new System.Drawing.Point(6, 19);
			this.SystemStoreCombo.Name = "SystemStoreCombo";
			this.SystemStoreCombo.Size = new System.Drawing.Size(562, 21);
			this.SystemStoreCombo.TabIndex = 0;
			this.SystemStoreCombo.SelectedIndexChanged += new System.EventHandler(this.OnSystemStoreChange);
			// 
			// PfxTab
			// 
			this.PfxTab.Controls.Add(this.PfxCertificatesGroup);
			this.PfxTab.Controls.Add(this.PfxFileGroup);
			this.PfxTab.Location = new System.Drawing.Point(4, 22);
			this.PfxTab.Name = "PfxTab";
			this.PfxTab.Size = new System.Drawing.Size(580, 290);
			this.PfxTab.TabIndex = 2;
			this.PfxTab.Text = "PFX File";
			// 
			// PfxCertificatesGroup
			// 
			this.PfxCertificatesGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PfxCertificatesGroup.Controls.Add(this.PfxCertList);
			this.PfxCertificatesGroup.Location = new System.Drawing.Point(3, 83);
			this.PfxCertificatesGroup.Name = "PfxCertificatesGroup";
			this.PfxCertificatesGroup.Size = new System.Drawing.Size(574, 204);
			this.PfxCertificatesGroup.TabIndex = 1;
			this.PfxCertificatesGroup.TabStop = false;
			this.PfxCertificatesGroup.Text = "Certificates";
			// 
			// PfxCertList
			// 
			this.PfxCertList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PfxCertList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																				   this.PfxIssuedToHeader,
																				   this.PfxIssuedByHeader,
																				   this.PfxExpirationHeader});
			this.PfxCertList.Location = new System.Drawing.Point(6, 19);
			this.PfxCertList.Name = "PfxCertList";
			this.PfxCertList.MultiSelect = false;
			this.PfxCertList.HideSelection = false;
			this.PfxCertList.FullRowSelect = true;
			this.PfxCertList.Size = new System.Drawing.Size(562, 179);
			this.PfxCertList.TabIndex = 0;
			this.PfxCertList.View = System.Windows.Forms.View.Details;
			this.PfxCertList.Click += new System.EventHandler(this.ListView_Click);
			// 
			// PfxIssuedToHeader
			// 
			this.PfxIssuedToHeader.Text = "Issued To";
			this.PfxIssuedToHeader.Width = 204;
			// 
			// PfxIssuedByHeader
			// 
			this.PfxIssuedByHeader.Text = "Issued By";
			this.PfxIssuedByHeader.Width = 204;
			// 
			// PfxExpirationHeader
			// 
			this.PfxExpirationHeader.Text = "Expiration Date";
			this.PfxExpirationHeader.Width = 150;
			// 
			// PfxFileGroup
			// 
			this.PfxFileGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PfxFileGroup.Controls.Add(this.ShowPasswordCheckBox);
			this.PfxFileGroup.Controls.Add(this.PfxPasswordLabel);
			this.PfxFileGroup.Controls.Add(this.PfxLocationBox);
			this.PfxFileGroup.Controls.Add(this.PfxPasswordBox);
			this.PfxFileGroup.Controls.Add(this.PfxOpenButton);
			this.PfxFileGroup.Controls.Add(this.PfxLocationLabel);
			this.PfxFileGroup.Location = new System.Drawing.Point(3, 3);
			this.PfxFileGroup.Name = "PfxFileGroup";
			this.PfxFileGroup.Size = new System.Drawing.Size(574, 74);
			this.PfxFileGroup.TabIndex = 0;
			this.PfxFileGroup.TabStop = false;
			this.PfxFileGroup.Text = "PFX File";
			// 
			// ShowPasswordCheckBox
			// 
			this.ShowPasswordCheckBox.AutoSize = true;
			this.ShowPasswordCheckBox.Location = new System.Drawing.Point(466, 49);
			this.ShowPasswordCheckBox.Name = "ShowPasswordCheckBox";
			this.ShowPasswordCheckBox.Size = new System.Drawing.Size(102, 17);
			this.ShowPasswordCheckBox.TabIndex = 5;
			this.ShowPasswordCheckBox.Text = "Show Password";
			this.ShowPasswordCheckBox.UseVisualStyleBackColor = true;
			this.ShowPasswordCheckBox.CheckedChanged += new System.EventHandler(this.PasswordVisibilityChanged);
			// 
			// PfxPasswordLabel
			// 
			this.PfxPasswordLabel.Location = new System.Drawing.Point(6, 50);
			this.PfxPasswordLabel.Name = "PfxPasswordLabel";
			this.PfxPasswordLabel.Size = new System.Drawing.Size(120, 13);
			this.PfxPasswordLabel.TabIndex = 3;
			this.PfxPasswordLabel.Text = "Password (Optional):";
			// 
			// PfxLocationBox
			// 
			this.PfxLocationBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PfxLocationBox.Location = new System.Drawing.Point(132, 18);
			this.PfxLocationBox.Name = "PfxLocationBox";
			this.PfxLocationBox.Size = new System.Drawing.Size(328, 20);
			this.PfxLocationBox.TabIndex = 1;
			// 
			// PfxPasswordBox
			// 
			this.PfxPasswordBox.Location = new System.Drawing.Point(132, 47);
			this.PfxPasswordBox.Name = "PfxPasswordBox";
			this.PfxPasswordBox.Size = new System.Drawing.Size(328, 20);
			this.PfxPasswordBox.TabIndex = 4;
			this.PfxPasswordBox.UseSystemPasswordChar = true;
			// 
			// PfxOpenButton
			// 
			this.PfxOpenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PfxOpenButton.Location = new System.Drawing.Point(466, 16);
			this.PfxOpenButton.Name = "PfxOpenButton";
			this.PfxOpenButton.Size = new System.Drawing.Size(75, 23);
			this.PfxOpenButton.TabIndex = 2;
			this.PfxOpenButton.Text = "Open";
			this.PfxOpenButton.Click += new System.EventHandler(this.BrowseOpen_Click);
			// 
			// PfxLocationLabel
			// 
			this.PfxLocationLabel.Location = new System.Drawing.Point(6, 21);
			this.PfxLocationLabel.Name = "PfxLocationLabel";
			this.PfxLocationLabel.Size = new System.Drawing.Size(120, 13);
			this.PfxLocationLabel.TabIndex = 0;
			this.PfxLocationLabel.Text = "PFX File Location:";
			// 
			// PemTab
			// 
			this.PemTab.Controls.Add(this.PemFileGroup);
			this.PemTab.Controls.Add(this.PemKeyGroup);
			this.PemTab.Location = new System.Drawing.Point(4, 22);
			this.PemTab.Name = "PemTab";
			this.PemTab.Size = new System.Drawing.Size(580, 290);
			this.PemTab.TabIndex = 3;
			this.PemTab.Text = "PEM";
			// 
			// PemFileGroup
			// 
			this.PemFileGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PemFileGroup.Controls.Add(this.PemPasswordLabel);
			this.PemFileGroup.Controls.Add(this.PemPasswordBox);
			this.PemFileGroup.Controls.Add(this.PemLocationLabel);
			this.PemFileGroup.Controls.Add(this.PemOpenButton);
			this.PemFileGroup.Controls.Add(this.PemLocationBox);
			this.PemFileGroup.Controls.Add(this.PemBrowseButton);
			this.PemFileGroup.Location = new System.Drawing.Point(3, 3);
			this.PemFileGroup.Name = "PemFileGroup";
			this.PemFileGroup.Size = new System.Drawing.Size(574, 74);
			this.PemFileGroup.TabIndex = 0;
			this.PemFileGroup.TabStop = false;
			this.PemFileGroup.Text = "PEM File";
			// 
			// PemPasswordLabel
			// 
			this.PemPasswordLabel.Location = new System.Drawing.Point(6, 50);
			this.PemPasswordLabel.Name = "PemPasswordLabel";
			this.PemPasswordLabel.Size = new System.Drawing.Size(120, 13);
			this.PemPasswordLabel.TabIndex = 3;
			this.PemPasswordLabel.Text = "Password (Optional):";
			// 
			// PemPasswordBox
			// 
			this.PemPasswordBox.Location = new System.Drawing.Point(132, 47);
			this.PemPasswordBox.Name = "PemPasswordBox";
			this.PemPasswordBox.Size = new System.Drawing.Size(200, 20);
			this.PemPasswordBox.TabIndex = 4;
			this.PemPasswordBox.UseSystemPasswordChar = true;
			// 
			// PemLocationLabel
			// 
			this.PemLocationLabel.Location = new System.Drawing.Point(6, 21);
			this.PemLocationLabel.Name = "PemLocationLabel";
			this.PemLocationLabel.Size = new System.Drawing.Size(120, 13);
			this.PemLocationLabel.TabIndex = 0;
			this.PemLocationLabel.Text = "PEM File Location:";
			// 
			// PemOpenButton
			// 
			this.PemOpenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PemOpenButton.Location = new System.Drawing.Point(493, 45);
			this.PemOpenButton.Name = "bPEMOpen";
			this.PemOpenButton.Size = new System.Drawing.Size(75, 23);
			this.PemOpenButton.TabIndex = 5;
			this.PemOpenButton.Text = "Open";
			this.PemOpenButton.Click += new System.EventHandler(this.Open_Click);
			// 
			// PemLocationBox
			// 
			this.PemLocationBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PemLocationBox.Location = new System.Drawing.Point(132, 18);
			this.PemLocationBox.Name = "PemLocationBox";
			this.PemLocationBox.Size = new System.Drawing.Size(355, 20);
			this.PemLocationBox.TabIndex = 1;
			// 
			// PemBrowseButton
			// 
			this.PemBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PemBrowseButton.Location = new System.Drawing.Point(493, 16);
			this.PemBrowseButton.Name = "bPEMBrowse";
			this.PemBrowseButton.Size = new System.Drawing.Size(75, 23);
			this.PemBrowseButton.TabIndex = 2;
			this.PemBrowseButton.Text = "Browse...";
			this.PemBrowseButton.Click += new System.EventHandler(this.BrowseOpen_Click);
			// 
			// PemKeyGroup
			// 
			this.PemKeyGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PemKeyGroup.Controls.Add(this.PemKeyTextBox);
			this.PemKeyGroup.Location = new System.Drawing.Point(3, 83);
			this.PemKeyGroup.Name = "PemKeyGroup";
			this.PemKeyGroup.Size = new System.Drawing.Size(574, 204);
			this.PemKeyGroup.TabIndex = 1;
			this.PemKeyGroup.TabStop = false;
			this.PemKeyGroup.Text = "PEM-Encoded Key";
			// 
			// PemKeyTextBox
			// 
			this.PemKeyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PemKeyTextBox.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.PemKeyTextBox.Location = new System.Drawing.Point(6, 19);
			this.PemKeyTextBox.Multiline = true;
			this.PemKeyTextBox.Name = "PemKeyTextBox";
			this.PemKeyTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.PemKeyTextBox.Size = new System.Drawing.Size(562, 179);
			this.PemKeyTextBox.TabIndex = 0;
			// 
			// PpkTab
			// 
			this.PpkTab.Controls.Add(this.PpkFileGroup);
			this.PpkTab.Controls.Add(this.PpkKeyGroup);
			this.PpkTab.Location = new System.Drawing.Point(4, 22);
			this.PpkTab.Name = "PpkTab";
			this.PpkTab.Size = new System.Drawing.Size(580, 290);
			this.PpkTab.TabIndex = 3;
			this.PpkTab.Text = "PPK";
			// 
			// PpkFileGroup
			// 
			this.PpkFileGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PpkFileGroup.Controls.Add(this.PpkPasswordLabel);
			this.PpkFileGroup.Controls.Add(this.PpkPasswordBox);
			this.PpkFileGroup.Controls.Add(this.PpkLocationLabel);
			this.PpkFileGroup.Controls.Add(this.PpkOpenButton);
			this.PpkFileGroup.Controls.Add(this.PpkLocationBox);
			this.PpkFileGroup.Controls.Add(this.PpkBrowseButton);
			this.PpkFileGroup.Location = new System.Drawing.Point(3, 3);
			this.PpkFileGroup.Name = "PpkFileGroup";
			this.PpkFileGroup.Size = new System.Drawing.Size(574, 74);
			this.PpkFileGroup.TabIndex = 0;
			this.PpkFileGroup.TabStop = false;
			this.PpkFileGroup.Text = "PPK File";
			// 
			// PpkPasswordLabel
			// 
			this.PpkPasswordLabel.Location = new System.Drawing.Point(6, 50);
			this.PpkPasswordLabel.Name = "PpkPasswordLabel";
			this.PpkPasswordLabel.Size = new System.Drawing.Size(120, 13);
			this.PpkPasswordLabel.TabIndex = 3;
			this.PpkPasswordLabel.Text = "Password (Optional):";
			// 
			// PpkPasswordBox
			// 
			this.PpkPasswordBox.Location = new System.Drawing.Point(132, 47);
			this.PpkPasswordBox.Name = "PpkPasswordBox";
			this.PpkPasswordBox.Size = new System.Drawing.Size(200, 20);
			this.PpkPasswordBox.TabIndex = 4;
			this.PpkPasswordBox.UseSystemPasswordChar = true;
			// 
			// PpkLocationLabel
			// 
			this.PpkLocationLabel.Location = new System.Drawing.Point(6, 21);
			this.PpkLocationLabel.Name = "PpkLocationLabel";
			this.PpkLocationLabel.Size = new System.Drawing.Size(120, 13);
			this.PpkLocationLabel.TabIndex = 0;
			this.PpkLocationLabel.Text = "PPK File Location:";
			// 
			// PpkOpenButton
			// 
			this.PpkOpenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PpkOpenButton.Location = new System.Drawing.Point(493, 45);
			this.PpkOpenButton.Name = "bPPKOpen";
			this.PpkOpenButton.Size = new System.Drawing.Size(75, 23);
			this.PpkOpenButton.TabIndex = 5;
			this.PpkOpenButton.Text = "Open";
			this.PpkOpenButton.Click += new System.EventHandler(this.Open_Click);
			// 
			// PpkLocationBox
			// 
			this.PpkLocationBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PpkLocationBox.Location = new System.Drawing.Point(132, 18);
			this.PpkLocationBox.Name = "PpkLocationBox";
			this.PpkLocationBox.Size = new System.Drawing.Size(355, 20);
			this.PpkLocationBox.TabIndex = 1;
			// 
			// PpkBrowseButton
			// 
			this.PpkBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PpkBrowseButton.Location = new System.Drawing.Point(493, 16);
			this.PpkBrowseButton.Name = "bPPKBrowse";
			this.PpkBrowseButton.Size = new System.Drawing.Size(75, 23);
			this.PpkBrowseButton.TabIndex = 2;
			this.PpkBrowseButton.Text = "Browse...";
			this.PpkBrowseButton.Click += new System.EventHandler(this.BrowseOpen_Click);
			// 
			// PpkKeyGroup
			// 
			this.PpkKeyGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PpkKeyGroup.Controls.Add(this.PpkKeyTextBox);
			this.PpkKeyGroup.Location = new System.Drawing.Point(3, 83);
			this.PpkKeyGroup.Name = "PpkKeyGroup";
			this.PpkKeyGroup.Size = new System.Drawing.Size(574, 204);
			this.PpkKeyGroup.TabIndex = 1;
			this.PpkKeyGroup.TabStop = false;
			this.PpkKeyGroup.Text = "PEM-Encoded Key";
			// 
			// PpkKeyTextBox
			// 
			this.PpkKeyTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PpkKeyTextBox.Font = new System.Drawing.Font("Courier New", 8.25F);
			this.PpkKeyTextBox.Location = new System.Drawing.Point(6, 19);
			this.PpkKeyTextBox.Multiline = true;
			this.PpkKeyTextBox.Name = "PpkKeyTextBox";
			this.PpkKeyTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.PpkKeyTextBox.Size = new System.Drawing.Size(562, 179);
			this.PpkKeyTextBox.TabIndex = 0;
			// 
			// PublicKeyTab
			// 
			this.PublicKeyTab.Controls.Add(this.PublicKeyDataGroup);
			this.PublicKeyTab.Controls.Add(this.PublicKeyFileGroup);
			this.PublicKeyTab.Location = new System.Drawing.Point(4, 22);
			this.PublicKeyTab.Name = "PublicKeyTab";
			this.PublicKeyTab.Size = new System.Drawing.Size(580, 290);
			this.PublicKeyTab.TabIndex = 4;
			this.PublicKeyTab.Text = "Public Key / Certificate";
			// 
			// PublicKeyDataGroup
			// 
			this.PublicKeyDataGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PublicKeyDataGroup.Controls.Add(this.PublicKeyDataBox);
			this.PublicKeyDataGroup.Location = new System.Drawing.Point(3, 55);
			this.PublicKeyDataGroup.Name = "PublicKeyDataGroup";
			this.PublicKeyDataGroup.Size = new System.Drawing.Size(574, 232);
			this.PublicKeyDataGroup.TabIndex = 1;
			this.PublicKeyDataGroup.TabStop = false;
			this.PublicKeyDataGroup.Text = "Public Key Data";
			// 
			// PublicKeyDataBox
			// 
			this.PublicKeyDataBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PublicKeyDataBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.PublicKeyDataBox.Location = new System.Drawing.Point(6, 19);
			this.PublicKeyDataBox.Multiline = true;
			this.PublicKeyDataBox.Name = "PublicKeyDataBox";
			this.PublicKeyDataBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.PublicKeyDataBox.Size = new System.Drawing.Size(562, 207);
			this.PublicKeyDataBox.TabIndex = 0;
			this.PublicKeyDataBox.ModifiedChanged += new System.EventHandler(this.OnPublicKeyDataModifiedChanged);
			// 
			// PublicKeyFileGroup
			// 
			this.PublicKeyFileGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PublicKeyFileGroup.Controls.Add(this.PublicKeyOpenButton);
			this.PublicKeyFileGroup.Controls.Add(this.PublicKeyPathBox);
			this.PublicKeyFileGroup.Controls.Add(this.PublicKeyBrowseButton);
			this.PublicKeyFileGroup.Location = new System.Drawing.Point(3, 3);
			this.PublicKeyFileGroup.Name = "PublicKeyFileGroup";
			this.PublicKeyFileGroup.Size = new System.Drawing.Size(574, 46);
			this.PublicKeyFileGroup.TabIndex = 0;
			this.PublicKeyFileGroup.TabStop = false;
			this.PublicKeyFileGroup.Text = "Public Key";
			// 
			// PublicKeyOpenButton
			// 
			this.PublicKeyOpenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PublicKeyOpenButton.Location = new System.Drawing.Point(493, 17);
			this.PublicKeyOpenButton.Name = "PublicKeyOpenButton";
			this.PublicKeyOpenButton.Size = new System.Drawing.Size(75, 23);
			this.PublicKeyOpenButton.TabIndex = 2;
			this.PublicKeyOpenButton.Text = "Open";
			this.PublicKeyOpenButton.Click += new System.EventHandler(this.Open_Click);
			// 
			// PublicKeyPathBox
			// 
			this.PublicKeyPathBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.PublicKeyPathBox.Location = new System.Drawing.Point(6, 19);
			this.PublicKeyPathBox.Name = "PublicKeyPathBox";
			this.PublicKeyPathBox.Size = new System.Drawing.Size(400, 20);
			this.PublicKeyPathBox.TabIndex = 0;
			// 
			// PublicKeyBrowseButton
			// 
			this.PublicKeyBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.PublicKeyBrowseButton.Location = new System.Drawing.Point(412, 17);
			this.PublicKeyBrowseButton.Name = "PublicKeyBrowseButton";
			this.PublicKeyBrowseButton.Size = new System.Drawing.Size(75, 23);
			this.PublicKeyBrowseButton.TabIndex = 1;
			this.PublicKeyBrowseButton.Text = "Browse...";
			this.PublicKeyBrowseButton.Click += new System.EventHandler(this.BrowseOpen_Click);
			// 
			// SshKeyTab
			// 
			this.SshKeyTab.Controls.Add(this.SshKeyFileGroup);
			this.SshKeyTab.Controls.Add(this.SshKeyDataGroup);
			this.SshKeyTab.Location = new System.Drawing.Point(4, 22);
			this.SshKeyTab.Name = "SshKeyTab";
			this.SshKeyTab.Size = new System.Drawing.Size(580, 290);
			this.SshKeyTab.TabIndex = 5;
			this.SshKeyTab.Text = "SSH Public Key";
			// 
			// SshKeyDataGroup
			// 
			this.SshKeyDataGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SshKeyDataGroup.Controls.Add(this.SshKeyDataBox);
			this.SshKeyDataGroup.Location = new System.Drawing.Point(3, 55);
			this.SshKeyDataGroup.Name = "SshKeyDataGroup";
			this.SshKeyDataGroup.Size = new System.Drawing.Size(574, 232);
			this.SshKeyDataGroup.TabIndex = 1;
			this.SshKeyDataGroup.TabStop = false;
			this.SshKeyDataGroup.Text = "SSH Public Key Data";
			// 
			// SshKeyDataBox
			// 
			this.SshKeyDataBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SshKeyDataBox.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.SshKeyDataBox.Location = new System.Drawing.Point(6, 19);
			this.SshKeyDataBox.Multiline = true;
			this.SshKeyDataBox.Name = "SshKeyDataBox";
			this.SshKeyDataBox.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.SshKeyDataBox.Size = new System.Drawing.Size(562, 207);
			this.SshKeyDataBox.TabIndex = 0;
			this.SshKeyDataBox.ModifiedChanged += new System.EventHandler(this.OnPublicKey_SSH_DataModifiedChanged);
			// 
			// SshKeyFileGroup
			// 
			this.SshKeyFileGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SshKeyFileGroup.Controls.Add(this.SshKeyOpenButton);
			this.SshKeyFileGroup.Controls.Add(this.SshKeyPathBox);
			this.SshKeyFileGroup.Controls.Add(this.SshKeyBrowseButton);
			this.SshKeyFileGroup.Location = new System.Drawing.Point(3, 3);
			this.SshKeyFileGroup.Name = "SshKeyFileGroup";
			this.SshKeyFileGroup.Size = new System.Drawing.Size(574, 46);
			this.SshKeyFileGroup.TabIndex = 0;
			this.SshKeyFileGroup.TabStop = false;
			this.SshKeyFileGroup.Text = "SSH Public Key";
			// 
			// SshKeyOpenButton
			// 
			this.SshKeyOpenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SshKeyOpenButton.Location = new System.Drawing.Point(493, 17);
			this.SshKeyOpenButton.Name = "SshKeyOpenButton";
			this.SshKeyOpenButton.Size = new System.Drawing.Size(75, 23);
			this.SshKeyOpenButton.TabIndex = 2;
			this.SshKeyOpenButton.Text = "Open";
			this.SshKeyOpenButton.Click += new System.EventHandler(this.Open_Click);
			// 
			// SshKeyPathBox
			// 
			this.SshKeyPathBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.SshKeyPathBox.Location = new System.Drawing.Point(6, 19);
			this.SshKeyPathBox.Name = "SshKeyPathBox";
			this.SshKeyPathBox.Size = new System.Drawing.Size(400, 20);
			this.SshKeyPathBox.TabIndex = 0;
			// 
			// SshKeyBrowseButton
			// 
			this.SshKeyBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.SshKeyBrowseButton.Location = new System.Drawing.Point(412, 17);
			this.SshKeyBrowseButton.Name = "SshKeyBrowseButton";
			this.SshKeyBrowseButton.Size = new System.Drawing.Size(75, 23);
			this.SshKeyBrowseButton.TabIndex = 1;
			this.SshKeyBrowseButton.Text = "Browse...";
			this.SshKeyBrowseButton.Click += new System.EventHandler(this.BrowseOpen_Click);
			// 
			// CertificateSelectorForm
			// 
			this.AcceptButton = this.OkBtn;
			this.CancelButton = this.CancelBtn;
			this.ClientSize = new System.Drawing.Size(612, 369);
			this.Controls.Add(this.MainTabs);
			this.Controls.Add(this.OkBtn);
			this.Controls.Add(this.ClearBtn);
			this.Controls.Add(this.CancelBtn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CertificateSelectorForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Select a Public Key or Certificate";
			this.MainTabs.ResumeLayout(false);
			this.UserStoreTab.ResumeLayout(false);
			this.UserAccountGroup.ResumeLayout(false);
			this.UserCertificatesGroup.ResumeLayout(false);
			this.UserStoreGroup.ResumeLayout(false);
			this.SystemStoreTab.ResumeLayout(false);
			this.SystemCertificatesGroup.ResumeLayout(false);
			this.SystemStoreGroup.ResumeLayout(false);
			this.PfxTab.ResumeLayout(false);
			this.PfxCertificatesGroup.ResumeLayout(false);
			this.PfxFileGroup.ResumeLayout(false);
			this.PfxFileGroup.PerformLayout();
			this.PemTab.ResumeLayout(false);
			this.PemFileGroup.ResumeLayout(false);
			this.PemFileGroup.PerformLayout();
			this.PemKeyGroup.ResumeLayout(false);
			this.PemKeyGroup.PerformLayout();
			this.PpkTab.ResumeLayout(false);
			this.PpkFileGroup.ResumeLayout(false);
			this.PpkFileGroup.PerformLayout();
			this.PpkKeyGroup.ResumeLayout(false);
			this.PpkKeyGroup.PerformLayout();
			this.PublicKeyTab.ResumeLayout(false);
			this.PublicKeyDataGroup.ResumeLayout(false);
			this.PublicKeyDataGroup.PerformLayout();
			this.PublicKeyFileGroup.ResumeLayout(false);
			this.PublicKeyFileGroup.PerformLayout();
			this.SshKeyTab.ResumeLayout(false);
			this.SshKeyDataGroup.ResumeLayout(false);
			this.SshKeyDataGroup.PerformLayout();
			this.SshKeyFileGroup.ResumeLayout(false);
			this.SshKeyFileGroup.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Clears the list selections and selectedEntry. Only ClearBtn is disabled here; OkBtn
		/// keeps its current state.
		/// </summary>
		private void Clear_Click(object sender, System.EventArgs e) {
			SystemCertList.SelectedItems.Clear();
			UserCertList.SelectedItems.Clear();
			PfxCertList.SelectedItems.Clear();
			selectedEntry = null;
			ClearBtn.Enabled = false;
		}

		/// <summary>
		/// Runs on every tab switch and disables OK. Only the two store tabs reload a combo list
		/// here; the file and data tabs keep their fields until the user opens or edits something.
		/// </summary>
		private void PageChanged(object sender, System.EventArgs e) {
			if ( this.DesignMode ) {
				return;
			}

			this.OkBtn.Enabled = false;

			if ( MainTabs.SelectedTab == SystemStoreTab ) {
                UpdateExclusionComboList(1, SystemStoreCombo);
			}
			else if ( MainTabs.SelectedTab == UserStoreTab ) {
				UpdateUserStore();
			}
		}

		/// <summary>
		/// Accepted and discarded: the form shows nothing for this callback or the two other empty
		/// overloads below.
		/// </summary>
		void ICertificateSink.H(byte[] data, string message, string title, string primaryButtonText, int buttons,
			int parentWindow) {}

		/// <summary>
		/// A handle is built from the store's current T(), w() and I() values plus the reported
		/// name. In private-key mode an entry is added only if hasPrivateKey is true; otherwise
		/// every entry is added.
		/// </summary>
		void ICertificateSink.H(byte[] data, string name, string issuer, string detail, bool hasPrivateKey) {
			if ( !selectPrivateKey || hasPrivateKey ) {
				certificates.Add(new CertificateHandle(certificateStore.T(), certificateStore.w(), certificateStore.I(), name));
			}
		}

		void ICertificateSink.H(string message, int buttons, string title, int elapse) {}
		
		void ICertificateSink.H(int msgNum, string message) {}

		/// <summary>
		/// Collects each reported store name for UpdateExclusionComboList.
		/// </summary>
		void ICertificateSink.H(string message) {
			storeNames.Add(message);
		}

		protected CertificateHandle GetSelectedEntry() {
			return selectedEntry;
		}

		/// <summary>
		/// Restores the dialog from a saved handle in two passes. The first switch picks the tab
		/// and PageChanged refills that tab's combo list; only then can the second switch choose
		/// the combo item or reload the file and match the certificate. For example, J() == 1
		/// selects the System tab, sets SystemStoreCombo to pd(P()), and then marks the matching
		/// row. A null handle falls back to the System tab. Any exception is shown in a message
		/// box, and the tab reached so far stays selected.
		/// </summary>
		protected void ApplyEntry(CertificateHandle value) {
			try {
				if ( value != null ) {
					switch ( value.J() ) {
						case 0:
							MainTabs.SelectedTab = this.UserStoreTab;
							break;

						case 1:
							MainTabs.SelectedTab = this.SystemStoreTab;
							break;

						case 2:
							MainTabs.SelectedTab = this.PfxTab;
							break;

						case 6:
							MainTabs.SelectedTab = this.PemTab;
							break;

						case 14:
							MainTabs.SelectedTab = this.PpkTab;
							break;

						case 8:
						case 9:
							MainTabs.SelectedTab = this.PublicKeyTab;
							break;

                        case 10:
                        case 13:
                            MainTabs.SelectedTab = this.SshKeyTab;
                            break;
					}
				}
				else {
					MainTabs.SelectedTab = this.SystemStoreTab;
				}

				PageChanged(null, null);

				if ( value != null ) {
					switch ( value.J() ) {
						case 0:
							UserStoreCombo.SelectedItem = UrlEncoder.pd(value.P());
							SelectItemInCollection(this.UserCertList, value);
							break;

						case 1:
							SystemStoreCombo.SelectedItem = UrlEncoder.pd(value.P());
							SelectItemInCollection(this.SystemCertList, value);
							break;

						case 2:
                            PfxLocationBox.Text = UrlEncoder.pd(value.P());
                            PfxPasswordBox.Text = value.e();

							// On this path the PFX password comes from the handle and no prompt is
							// shown on failure; the outer catch reports the error instead.
							ChangeStore(2, PfxLocationBox.Text, this.PfxPasswordBox.Text);
							UpdateCollection(PfxCertList);
							SelectItemInCollection(PfxCertList, value);
							break;

                        case 6:
                            PemLoaded(value);
                            break;

                        case 14:
                            PpkLoaded(value);
                            break;
						
						case 8:
						case 9:
							PublicKeyDataLoaded(value);
							break;

                        case 10:
                        case 13:
                            PublicKey_SSH_DataLoaded(value);
                            break;
					}
				}
			}
			catch(System.Exception ex) {
				System.Windows.Forms.MessageBox.Show(this, ex.Message, "Error Reloading Certificate", 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		private void UpdateUserStore() {
			string domainName = System.Environment.UserDomainName;
			string userName = System.Environment.UserName;

			if ( domainName.Length > 0 ) {
				this.CurrentUserLabel.Text = domainName + "\\" + userName;
			}
			else {
				this.CurrentUserLabel.Text = userName;
			}

            UpdateExclusionComboList(0, UserStoreCombo);
		}

        /// <summary>
        /// Fills a combo with store names. F receives the kind, and then Q runs for kind 0 or x for
        /// kind 1; any other kind calls only F. Names come back through the sink's string callback
        /// during these calls.
        /// </summary>
        private void UpdateExclusionComboList(
            int exclusionKind, 
            System.Windows.Forms.ComboBox excludedComboList) {

			storeNames.Clear();
			excludedComboList.Items.Clear();

            certificateStore.F(exclusionKind);
            switch (exclusionKind) {
                case 0:
                    certificateStore.Q();
                    break;
                case 1:
                    certificateStore.x();
                    break;
            }

			foreach( string name in storeNames ) {
				excludedComboList.Items.Add(name);
			}

			if ( excludedComboList.Items.Count > 0 ) {
				// Items were just cleared, so selecting index 0 raises SelectedIndexChanged. That
				// runs the matching store-change handler, which loads the first store's
				// certificates and selects the first row, so OK can come back on immediately. An
				// empty list leaves the certificate list as it was.
				excludedComboList.SelectedIndex = 0;
			}

			storeNames.Clear();
        }

		/// <summary>
		/// The combo handlers pass a store name and an empty third argument. The PFX paths pass the
		/// file path as storeName and the password as storeLocation. The third argument goes to r
		/// and the second to T after UrlEncoder.pB.
		/// </summary>
		private void ChangeStore(int storeType, string storeName, string storeLocation) {
            certificateStore.F(storeType);
            certificateStore.r(storeLocation);

            certificateStore.T(UrlEncoder.pB(storeName));
		}

		private void OnUserStoreChange(object sender, System.EventArgs e) {
			ChangeStore(0, (string)((System.Windows.Forms.ComboBox)sender).SelectedItem, "");
			this.UpdateCollection(this.UserCertList);
		}

		private void OnSystemStoreChange(object sender, System.EventArgs e) {
			ChangeStore(1, (string)((System.Windows.Forms.ComboBox)sender).SelectedItem, "");
			this.UpdateCollection(this.SystemCertList);
		}

		/// <summary>
		/// Repopulates a list from certificateStore.S(). Each row shows ho(), hP() and the
		/// formatted hY(), and carries its handle in Tag. An exception from CertificateDateString
		/// stops the fill part way through. The first row is then selected through
		/// SelectItemInCollection, which sets selectedEntry and enables OK and Clear.
		/// </summary>
		private void UpdateCollection(System.Windows.Forms.ListView list) {
			
			list.Items.Clear();
			list.Focus();

			certificates.Clear();

			certificateStore.S();

			foreach( CertificateHandle cert in certificates ) {
				System.Windows.Forms.ListViewItem listItem = new System.Windows.Forms.ListViewItem();

				listItem.Text = cert.ho();
				listItem.SubItems.Add(cert.hP());
				listItem.SubItems.Add(CertificateDateString(cert.hY()));
				listItem.Tag = cert;

				list.Items.Add(listItem);
			}

			certificates.Clear();

			if ( list.Items.Count > 0 ) {
				SelectItemInCollection(list, (CertificateHandle)list.Items[0].Tag);
			}
		}

		private void ListView_Click(object sender, System.EventArgs e) {
			System.Windows.Forms.ListView list = (sender as System.Windows.Forms.ListView);
			if ( list != null) {

				if ( list.SelectedItems.Count > 0 ) {
					selectedEntry = (CertificateHandle)list.SelectedItems[0].Tag;
					// Only a click passes the handle to certificateStore.e; selection through
					// SelectItemInCollection does not.
					certificateStore.e(selectedEntry);
					ClearBtn.Enabled = OkBtn.Enabled = true;
				}
			}
		}

		/// <summary>
		/// Matches rows by comparing ho() of both handles through UrlEncoder.o. The loop does not
		/// stop at a match, so when several rows match, selectedEntry ends on the last one. With no
		/// match, the selection is cleared and selectedEntry and the buttons keep their previous
		/// state.
		/// </summary>
		private void SelectItemInCollection(System.Windows.Forms.ListView list, CertificateHandle cert) {
			
			list.SelectedItems.Clear();
			list.Focus();

			foreach( System.Windows.Forms.ListViewItem listItem in list.Items ) {
				
				CertificateHandle c = (CertificateHandle)listItem.Tag;
				if ( UrlEncoder.o(cert.ho(), c.ho()) ) {

					listItem.Selected = true;
					listItem.Focused = true;

					selectedEntry = c;
					ClearBtn.Enabled = OkBtn.Enabled = true;
				}
			}        
		}
	
		/// <summary>
		/// The PFX button browses and loads in one step, and any exception from loading opens the
		/// password prompt. For the other senders this only fills a path box. Any sender not tested
		/// here, in practice the PEM Browse button, gets a PEM filter that depends on
		/// selectPrivateKey.
		/// </summary>
		private void BrowseOpen_Click(object sender, System.EventArgs e) {

			if ( sender == PfxOpenButton ) {
				if ( BrowseFile(PfxLocationBox, "PFX Files (*.pfx;*.p12)|*.pfx;*.p12") ) {
					try {
						ChangeStore(2, PfxLocationBox.Text, this.PfxPasswordBox.Text);
						UpdateCollection(PfxCertList);
					}
					catch( System.Exception ) {
						this.ShowChangePfxPasswordDialog();
					}
				}
			}
			else {
				if ( sender == this.PublicKeyBrowseButton ) {
					BrowseFile(this.PublicKeyPathBox, "Certificate Files (*.cer;*.der)|*.cer;*.der");
				}
				else if ( sender == this.SshKeyBrowseButton ) {
                    BrowseFile(this.SshKeyPathBox, "SSH Public Key Files (*)|*");
                }
				else if ( sender == this.PpkBrowseButton ) {
					BrowseFile(this.PpkLocationBox, "PuTTY Private Key Files (*.ppk)|*.ppk");
				}
				else if ( selectPrivateKey ) {
					BrowseFile(this.PemLocationBox, "Private Key Files (*.pem;*.priv)|*.pem;*.priv");
				}
				else {
					BrowseFile(this.PemLocationBox, "Public Key Files (*.pem;*.pub)|*.pem;*.pub|Private Key Files (*.priv)|*.priv");
				}
			}
		}

		/// <summary>
		/// Reprompts until a load with the entered password succeeds or the user cancels. Here
		/// retry means success: an exception resets it to false and loops again. Only after a
		/// success is the working password copied back into PfxPasswordBox.
		/// </summary>
		private void ShowChangePfxPasswordDialog() {
			PasswordPromptDialog newPwdDlg = new PasswordPromptDialog();

			bool retry = false;
			do {
				try {
					if ( System.Windows.Forms.DialogResult.OK == newPwdDlg.ShowDialog(this) ) {

						ChangeStore(2, PfxLocationBox.Text, newPwdDlg.n());
						UpdateCollection(PfxCertList);
						retry = true;
					}
					else {
						break;
					}
				}
				catch { retry = false; }
			}
			while (!retry);

			if (retry)   this.PfxPasswordBox.Text = newPwdDlg.n();
			newPwdDlg.Dispose();
		}

		/// <summary>
		/// Always adds an "All Files" choice after the given filter. Returns true and writes the
		/// chosen path into the box only when the dialog ends with OK.
		/// </summary>
		private bool BrowseFile(System.Windows.Forms.TextBox box, string fileTypeFilter) {

			this.FileOpenDialog.Filter = fileTypeFilter + "|All Files (*.*)|*.*";

			if ( this.FileOpenDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK ) {
				box.Text = this.FileOpenDialog.FileName;
				return true;
			}

			return false;
		}
		
		/// <summary>
		/// The key text shows hm(), and pd(A()) is appended after a CRLF only when it is not empty.
		/// </summary>
		private void PemLoaded(CertificateHandle cert) {
			
			this.PemLocationBox.Text = UrlEncoder.pd(cert.P());
			this.PemPasswordBox.Text = cert.e();
			this.PemKeyTextBox.Text = cert.hm();

			string tmp = UrlEncoder.pd(cert.A());
			if ( tmp.Length > 0 )
				this.PemKeyTextBox.Text += "\r\n" + tmp;

			selectedEntry = cert;
			ClearBtn.Enabled = this.OkBtn.Enabled = true;
		}

		private void PpkLoaded(CertificateHandle cert) {
			
			this.PpkLocationBox.Text = UrlEncoder.pd(cert.P());
			this.PpkPasswordBox.Text = cert.e();
			this.PpkKeyTextBox.Text = cert.hm();

			string tmp = UrlEncoder.pd(cert.A());
			if ( tmp.Length > 0 )
				this.PpkKeyTextBox.Text += "\r\n" + tmp;

			selectedEntry = cert;
			ClearBtn.Enabled = this.OkBtn.Enabled = true;
		}

		/// <summary>
		/// ModifiedChanged fires when Modified flips, and PublicKeyDataLoaded resets it to false.
		/// So the first user edit after each load or failure triggers one reparse, and program-set
		/// text is not parsed. Empty text clears the selection and disables OK and Clear.
		/// </summary>
		private void OnPublicKeyDataModifiedChanged(object sender, System.EventArgs e) {

			if ( PublicKeyDataBox.Modified ) {
				try {
					string text = PublicKeyDataBox.Text;

					if ( text.Length == 0 ) {
						PublicKeyDataLoaded(null);
					}
					else {
						PublicKeyDataLoaded(new CertificateHandle(UrlEncoder.pB(text)));
					}
				}
				catch(System.Exception ex) {
					// Resetting Modified lets the next edit raise the event again and retry the
					// parse.
					PublicKeyDataBox.Modified = false;
					System.Windows.Forms.MessageBox.Show(this, ex.Message, "Error Parsing Public Key Data", 
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// For J() == 8 the path box gets P() and the data box gets A(). For any other kind the
		/// path box is cleared and the data box shows P().
		/// </summary>
		private void PublicKeyDataLoaded(CertificateHandle cert) {
	
			if ( cert != null ) {
				if ( cert.J() == 8 ) {
					this.PublicKeyPathBox.Text = UrlEncoder.pd(cert.P());

					PublicKeyDataBox.Text = UrlEncoder.pd(cert.A());
				}
				else {
					this.PublicKeyPathBox.Text = "";
					PublicKeyDataBox.Text = UrlEncoder.pd(cert.P());
				}
				
				ClearBtn.Enabled = this.OkBtn.Enabled = true;
			}
			else {
				ClearBtn.Enabled = this.OkBtn.Enabled = false;
			}

			PublicKeyDataBox.Modified = false;
			selectedEntry = cert;
		}

		private void OnPublicKey_SSH_DataModifiedChanged(object sender, System.EventArgs e) {

			if ( SshKeyDataBox.Modified ) {
				try {
					string text = SshKeyDataBox.Text;

					if ( text.Length == 0 ) {
						PublicKey_SSH_DataLoaded(null);
					}
					else {
						// Pasted SSH text is wrapped with kind 10, while a file opened from the
						// SSH tab uses kind 13; ApplyEntry sends both kinds to the SSH tab.
						PublicKey_SSH_DataLoaded(new CertificateHandle(10,
							UrlEncoder.pB(text), "", "*"));
					}
				}
				catch(System.Exception ex) {
					SshKeyDataBox.Modified = false;
					System.Windows.Forms.MessageBox.Show(this, ex.Message, "Error Parsing SSH Public Key Data", 
						System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
				}
			}
		}

		private void PublicKey_SSH_DataLoaded(CertificateHandle cert) {
	
			if ( cert != null ) {
				this.SshKeyDataBox.Text = UrlEncoder.pd(cert.A());
				ClearBtn.Enabled = this.OkBtn.Enabled = true;
			}
			else {
				ClearBtn.Enabled = this.OkBtn.Enabled = false;
			}

			SshKeyDataBox.Modified = false;
			selectedEntry = cert;
		}

		/// <summary>
		/// Each button builds a handle from its tab's fields, using the same kind numbers that
		/// ApplyEntry switches on. Any constructor or loader exception is reported, and the
		/// previous selection is left unchanged.
		/// </summary>
		private void Open_Click(object sender, System.EventArgs e) {

			try {
				if ( sender == this.PemOpenButton ) {
                    PemLoaded(new CertificateHandle(6, this.PemLocationBox.Text, this.PemPasswordBox.Text, "*"));
				}
                else if (sender == this.PpkOpenButton)
                {
                    PpkLoaded(new CertificateHandle(14, this.PpkLocationBox.Text, this.PpkPasswordBox.Text, "*"));
				}
				else if ( sender == this.PublicKeyOpenButton ) {
					PublicKeyDataLoaded(new CertificateHandle(this.PublicKeyPathBox.Text));
				}
				else if ( sender == this.SshKeyOpenButton ) {
                    PublicKey_SSH_DataLoaded(new CertificateHandle(13, this.SshKeyPathBox.Text, "", "*"));
				}
			}
			catch( System.Exception ex ) {
				System.Windows.Forms.MessageBox.Show(this, ex.Message, "Error Opening File", 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		private void ChangeUser_Click(object sender, System.EventArgs e) {
	
			try {
				UserChangeDialog dlg = new UserChangeDialog();
				dlg.e(GetResources());

				if ( dlg.ShowDialog(this) == System.Windows.Forms.DialogResult.OK ) {

					this.userManager.K(dlg.S(), dlg.x());
					UpdateUserStore();
				}
			}
			catch(System.Exception ex) {
				// On any failure, userManager.M() runs before the message is shown, including when
				// the dialog itself throws.
				this.userManager.M();
				System.Windows.Forms.MessageBox.Show(this, ex.Message, "Failed User Change", 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
			}
		}

		private void PasswordVisibilityChanged(object sender, System.EventArgs e) {
			if ( sender == ShowPasswordCheckBox ) {
				// This checkbox affects only the PFX password box; the PEM and PPK boxes stay
				// masked.
				this.PfxPasswordBox.UseSystemPasswordChar = !ShowPasswordCheckBox.Checked;
			}
		}
        #region Resource Management

        private System.Resources.ResourceManager resources;
        public System.Resources.ResourceManager GetResources()
        {
            return this.resources;
        }


        #endregion

        private static System.IFormatProvider dtFormatProvider = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// The input must match "dd-MMM-yyyy HH:mm:ss" exactly, with an English month abbreviation
        /// because of the invariant culture; anything else throws FormatException. The result is
        /// formatted as a short date in the current culture, so the time part is dropped.
        /// </summary>
        private static String CertificateDateString(String dt)
        {
            return System.DateTime.ParseExact(dt, "dd-MMM-yyyy HH:mm:ss", dtFormatProvider).ToShortDateString();
        }
    } // class
} // App.Certificates
