/*
 * Lets the user pick one certificate or key from a system certificate store, a user certificate
 * store, a PFX file, a PEM or PPK key file, a certificate or public key file, or SSH public key
 * data, and keeps that choice in selectedEntry. The dialog passes itself to CertificateStore as
 * the handler. FillStoreList and FillCertificateList clear storeNames or entries, make their store
 * calls, and then read whatever the ICertificateHandler.b methods added during those calls. Tab
 * changes, combo changes, list clicks and Open buttons all end by setting selectedEntry and
 * turning the OK and Clear buttons on or off together. SelectEntry replays this path to restore an
 * earlier choice.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Security.Cryptography.X509Certificates;

namespace PaymentGateway {
	/// <summary>
	/// Implements ICertificateHandler so the CertificateStore it creates can report store names and
	/// certificates back into this form's storeNames and entries lists.
	/// </summary>
	internal class CertificateSelectorDialog : System.Windows.Forms.Form, ICertificateHandler {
		protected System.Windows.Forms.CheckBox ShowPasswordCheckBox;
		
		/// <summary>
		/// Hides Form.CancelButton with a button field. InitializeComponent assigns the button to
		/// base.CancelButton, so Escape still closes the dialog with DialogResult.Cancel.
		/// </summary>
		protected new System.Windows.Forms.Button CancelButton;
        protected System.Windows.Forms.Button OkButton;
        protected System.Windows.Forms.Button ClearButton;
        protected System.Windows.Forms.TabControl Tabs;
        protected System.Windows.Forms.TabPage SystemStoreTab;
        protected System.Windows.Forms.TabPage UserStoreTab;
        protected System.Windows.Forms.TabPage PfxFileTab;
        protected System.Windows.Forms.TabPage PemTab;
        protected System.Windows.Forms.TabPage PpkTab;
        protected System.Windows.Forms.TabPage PublicKeyTab;
        protected System.Windows.Forms.TabPage SshPublicKeyTab;
        protected System.Windows.Forms.GroupBox SystemStoreGroup;
        protected System.Windows.Forms.GroupBox SystemCertificatesGroup;
        protected System.Windows.Forms.ComboBox SystemStoreCombo;
        protected System.Windows.Forms.ListView SystemCertificatesList;
        protected System.Windows.Forms.ColumnHeader SystemIssuedToHeader;
        protected System.Windows.Forms.ColumnHeader SystemIssuedByHeader;
        protected System.Windows.Forms.ColumnHeader SystemExpirationHeader;
        protected System.Windows.Forms.GroupBox UserCertificatesGroup;
        protected System.Windows.Forms.ListView UserCertificatesList;
        protected System.Windows.Forms.ColumnHeader UserIssuedToHeader;
        protected System.Windows.Forms.ColumnHeader UserIssuedByHeader;
        protected System.Windows.Forms.ColumnHeader UserExpirationHeader;
        protected System.Windows.Forms.GroupBox UserStoreGroup;
        protected System.Windows.Forms.ComboBox UserStoreCombo;
        protected System.Windows.Forms.GroupBox UserAccountGroup;
        protected System.Windows.Forms.GroupBox PfxCertificatesGroup;
        protected System.Windows.Forms.ListView PfxCertificatesList;
        protected System.Windows.Forms.ColumnHeader PfxIssuedToHeader;
        protected System.Windows.Forms.ColumnHeader PfxIssuedByHeader;
        protected System.Windows.Forms.ColumnHeader PfxExpirationHeader;
        protected System.Windows.Forms.GroupBox PfxFileGroup;
        protected System.Windows.Forms.Button PfxOpenButton;
        protected System.Windows.Forms.GroupBox PemKeyGroup;
        protected System.Windows.Forms.TextBox PemKeyText;
        protected System.Windows.Forms.GroupBox PpkKeyGroup;
        protected System.Windows.Forms.TextBox PpkKeyText;
        protected System.Windows.Forms.TextBox PfxFileLocationBox;
        protected System.Windows.Forms.GroupBox PublicKeyDataGroup;
        protected System.Windows.Forms.TextBox PublicKeyDataText;
        protected System.Windows.Forms.GroupBox PublicKeyGroup;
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
        protected System.Windows.Forms.TextBox PemFileBox;
        protected System.Windows.Forms.Button PemBrowseButton;
        protected System.Windows.Forms.GroupBox PpkFileGroup;
        protected System.Windows.Forms.Label PpkPasswordLabel;
        protected System.Windows.Forms.TextBox PpkPasswordBox;
        protected System.Windows.Forms.Label PpkLocationLabel;
        protected System.Windows.Forms.Button PpkOpenButton;
        protected System.Windows.Forms.TextBox PpkFileBox;
        protected System.Windows.Forms.Button PpkBrowseButton;
        protected System.Windows.Forms.GroupBox SshKeyDataGroup;
        protected System.Windows.Forms.TextBox SshKeyDataText;
        protected System.Windows.Forms.GroupBox SshKeyGroup;
        protected System.Windows.Forms.Button SshOpenButton;
        protected System.Windows.Forms.Button SshBrowseButton;
        protected System.Windows.Forms.TextBox SshKeyPathBox;

        private System.Resources.ResourceManager resources;

		/// <summary>
		/// Returned to OnChangeUserClick, which hands it to the user-change dialog through M.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		public System.Resources.ResourceManager GetResources() {
            return resources;
        }

        /// <summary>
        /// Invariant culture makes the month-name part of the pattern parse the same way on every
        /// machine.
        /// </summary>
        private static System.IFormatProvider DateFormat = System.Globalization.CultureInfo.InvariantCulture;
        /// <summary>
        /// Takes a date string in the exact pattern "dd-MMM-yyyy HH:mm:ss" and returns it as a
        /// short date in the current culture, dropping the time. Any other shape throws
        /// FormatException, which escapes through FillCertificateList to its caller.
        /// </summary>
        private static string FormatDate(string date) {
            return System.DateTime.ParseExact(date, "dd-MMM-yyyy HH:mm:ss", DateFormat).ToShortDateString();
        }

        /// <summary>
        /// The parameterless form opens in certificate/public key mode, with all seven tabs kept.
        /// </summary>
        public CertificateSelectorDialog() : this(false) {
        }

        /// <summary>
        /// The dialog's result, read through GetSelectedEntry. Null means nothing is chosen, and
        /// the Show* methods and the Clear button reset it to null.
        /// </summary>
        private CertificateData selectedEntry = null;
        private CertificateStore store = null;
        private UserAccounts userAccounts = null;
        /// <summary>
        /// Scratch buffer that the handler callback fills during FillCertificateList's store call.
        /// It is emptied before and after each fill, so rows never carry over between stores.
        /// </summary>
        private System.Collections.ArrayList entries = new System.Collections.ArrayList();
        /// <summary>
        /// Scratch buffer for store names, filled the same way during FillStoreList and emptied on
        /// both sides of it.
        /// </summary>
        private System.Collections.ArrayList storeNames = new System.Collections.ArrayList();
        /// <summary>
        /// When true, certificates without a private key are dropped from every list and the
        /// public-key-only tabs are removed.
        /// </summary>
        private bool privateKeyMode = false;

        /// <summary>
        /// Builds the controls before creating the store, because the store gets this form as its
        /// handler and the tab logic at the end needs the controls to exist.
        /// </summary>
        public CertificateSelectorDialog(bool privateKey) {
            privateKeyMode = privateKey;

            InitializeComponent();

            store = new CertificateStore(this, this);
            userAccounts = new UserAccounts();

            if (privateKeyMode) {
                this.Name = "PrivateKeySelectorForm";
                this.Text = "Select a Private Key";

                // In private key mode these two tabs disappear, so SelectEntry cannot switch to
                // them there.
                this.Tabs.TabPages.Remove(this.PublicKeyTab);
                this.Tabs.TabPages.Remove(SshPublicKeyTab);
            }

            // The user store tab opens first, although the designer order puts the system store
            // tab at index 0.
            this.Tabs.SelectedTab = UserStoreTab;
            // Called directly so the user store combo is filled now, whether or not the assignment
            // above raised SelectedIndexChanged.
            OnTabChanged(null, null);
        }


        /// <summary>
        /// Creates and lays out the seven tabs, the OK, Cancel and Clear buttons, and one shared
        /// OpenFileDialog. It wires the events that drive the dialog: tab change, combo change,
        /// list click, Browse/Open clicks, the ModifiedChanged events of the key text boxes, and
        /// the show-password box. OK starts disabled, and the PFX Open button is wired to
        /// OnBrowseClick rather than OnOpenClick.
        /// </summary>
        private void InitializeComponent() {
            this.CancelButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.ClearButton = new System.Windows.Forms.Button();
            this.FileOpenDialog = new System.Windows.Forms.OpenFileDialog();
            this.Tabs = new System.Windows.Forms.TabControl();
            this.UserStoreTab = new System.Windows.Forms.TabPage();
            this.UserAccountGroup = new System.Windows.Forms.GroupBox();
            this.CurrentUserLabel = new System.Windows.Forms.Label();
            this.ChangeUserButton = new System.Windows.Forms.Button();
            this.UserCertificatesGroup = new System.Windows.Forms.GroupBox();
            this.UserCertificatesList = new System.Windows.Forms.ListView();
            this.UserIssuedToHeader = new System.Windows.Forms.ColumnHeader();
            this.UserIssuedByHeader = new System.Windows.Forms.ColumnHeader();
            this.UserExpirationHeader = new System.Windows.Forms.ColumnHeader();
            this.UserStoreGroup = new System.Windows.Forms.GroupBox();
            this.UserStoreCombo = new System.Windows.Forms.ComboBox();
            this.SystemStoreTab = new System.Windows.Forms.TabPage();
            this.SystemCertificatesGroup = new System.Windows.Forms.GroupBox();
            this.SystemCertificatesList = new System.Windows.Forms.ListView();
            this.SystemIssuedToHeader = new System.Windows.Forms.ColumnHeader();
            this.SystemIssuedByHeader = new System.Windows.Forms.ColumnHeader();
            this.SystemExpirationHeader = new System.Windows.Forms.ColumnHeader();
            this.SystemStoreGroup = new System.Windows.Forms.GroupBox();
            this.SystemStoreCombo = new System.Windows.Forms.ComboBox();
            this.PfxFileTab = new System.Windows.Forms.TabPage();
            this.PfxCertificatesGroup = new System.Windows.Forms.GroupBox();
            this.PfxCertificatesList = new System.Windows.Forms.ListView();
            this.PfxIssuedToHeader = new System.Windows.Forms.ColumnHeader();
            this.PfxIssuedByHeader = new System.Windows.Forms.ColumnHeader();
            this.PfxExpirationHeader = new System.Windows.Forms.ColumnHeader();
            this.PfxFileGroup = new System.Windows.Forms.GroupBox();
            this.ShowPasswordCheckBox = new System.Windows.Forms.CheckBox();
            this.PfxPasswordLabel = new System.Windows.Forms.Label();
            this.PfxFileLocationBox = new System.Windows.Forms.TextBox();
            this.PfxPasswordBox = new System.Windows.Forms.TextBox();
            this.PfxOpenButton = new System.Windows.Forms.Button();
            this.PfxLocationLabel = new System.Windows.Forms.Label();
            this.PemTab = new System.Windows.Forms.TabPage();
            this.PemFileGroup = new System.Windows.Forms.GroupBox();
            this.PemPasswordLabel = new System.Windows.Forms.Label();
            this.PemPasswordBox = new System.Windows.Forms.TextBox();
            this.PemLocationLabel = new System.Windows.Forms.Label();
            this.PemOpenButton = new System.Windows.Forms.Button();
            this.PemFileBox = new System.Windows.Forms.TextBox();
            this.PemBrowseButton = new System.Windows.Forms.Button();
            this.PemKeyGroup = new System.Windows.Forms.GroupBox();
            this.PemKeyText = new System.Windows.Forms.TextBox();
            this.PpkTab = new System.Windows.Forms.TabPage();
            this.PpkFileGroup = new System.Windows.Forms.GroupBox();
            this.PpkPasswordLabel = new System.Windows.Forms.Label();
            this.PpkPasswordBox = new System.Windows.Forms.TextBox();
            this.PpkLocationLabel = new System.Windows.Forms.Label();
            this.PpkOpenButton = new System.Windows.Forms.Button();
            this.PpkFileBox = new System.Windows.Forms.TextBox();
            this.PpkBrowseButton = new System.Windows.Forms.Button();
            this.PpkKeyGroup = new System.Windows.Forms.GroupBox();
            this.PpkKeyText = new System.Windows.Forms.TextBox();
            this.PublicKeyTab = new System.Windows.Forms.TabPage();
            this.PublicKeyDataGroup = new System.Windows.Forms.GroupBox();
            this.PublicKeyDataText = new System.Windows.Forms.TextBox();
            this.PublicKeyGroup = new System.Windows.Forms.GroupBox();
            this.PublicKeyOpenButton = new System.Windows.Forms.Button();
            this.PublicKeyPathBox = new System.Windows.Forms.TextBox();
            this.PublicKeyBrowseButton = new System.Windows.Forms.Button();
            this.SshPublicKeyTab = new System.Windows.Forms.TabPage();
            this.SshKeyDataGroup = new System.Windows.Forms.GroupBox();
            this.SshKeyDataText = new System.Windows.Forms.TextBox();
            this.SshKeyGroup = new System.Windows.Forms.GroupBox();
            this.SshOpenButton = new System.Windows.Forms.Button();
            this.SshKeyPathBox = new System.Windows.Forms.TextBox();
            this.SshBrowseButton = new System.Windows.Forms.Button();
            this.Tabs.SuspendLayout();
            this.UserStoreTab.SuspendLayout();
            this.UserAccountGroup.SuspendLayout();
            this.UserCertificatesGroup.SuspendLayout();
            this.UserStoreGroup.SuspendLayout();
            this.SystemStoreTab.SuspendLayout();
            this.SystemCertificatesGroup.SuspendLayout();
            this.SystemStoreGroup.SuspendLayout();
            this.PfxFileTab.SuspendLayout();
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
            this.PublicKeyGroup.SuspendLayout();
            this.SshPublicKeyTab.SuspendLayout();
            this.SshKeyDataGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.CancelButton.Location = new System.Drawing.Point(525, 334);
            this.CancelButton.Name = "X";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 6;
            this.CancelButton.Text = "Cancel";
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.OkButton.Location = new System.Drawing.Point(444, 334);
            this.OkButton.Name = "B";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 5;
            this.OkButton.Text = "OK";
            this.OkButton.Enabled = false;
            // 
            // ClearButton
            // 
            this.ClearButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ClearButton.Location = new System.Drawing.Point(12, 334);
            this.ClearButton.Name = "i";
            this.ClearButton.Size = new System.Drawing.Size(75, 23);
            this.ClearButton.TabIndex = 6;
            this.ClearButton.Text = "Clear";
            this.ClearButton.Click += new System.EventHandler(this.OnClearClick);
            this.ClearButton.Enabled = false;
            // 
            // Tabs
            // 
            this.Tabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Tabs.Controls.Add(this.SystemStoreTab);
            this.Tabs.Controls.Add(this.UserStoreTab);
            this.Tabs.Controls.Add(this.PfxFileTab);
            this.Tabs.Controls.Add(this.PemTab);
            this.Tabs.Controls.Add(this.PpkTab);
            this.Tabs.Controls.Add(this.PublicKeyTab);
            this.Tabs.Controls.Add(this.SshPublicKeyTab);
            this.Tabs.Location = new System.Drawing.Point(12, 12);
            this.Tabs.Name = "C";
            this.Tabs.SelectedIndex = 0;
            this.Tabs.Size = new System.Drawing.Size(588, 316);
            this.Tabs.TabIndex = 7;
            this.Tabs.SelectedIndexChanged += new System.EventHandler(this.OnTabChanged);
            // 
            // SystemStoreTab
            // 
            this.SystemStoreTab.Controls.Add(this.SystemCertificatesGroup);
            this.SystemStoreTab.Controls.Add(this.SystemStoreGroup);
            this.SystemStoreTab.Location = new System.Drawing.Point(4, 22);
            this.SystemStoreTab.Name = "y";
            this.SystemStoreTab.Size = new System.Drawing.Size(580, 290);
            this.SystemStoreTab.TabIndex = 0;
            this.SystemStoreTab.Text = "System Store";
            // 
            // SystemCertificatesGroup
            // 
            this.SystemCertificatesGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SystemCertificatesGroup.Controls.Add(this.SystemCertificatesList);
            this.SystemCertificatesGroup.Location = new System.Drawing.Point(3, 55);
            this.SystemCertificatesGroup.Name = "V";
            this.SystemCertificatesGroup.Size = new System.Drawing.Size(574, 232);
            this.SystemCertificatesGroup.TabIndex = 1;
            this.SystemCertificatesGroup.TabStop = false;
            this.SystemCertificatesGroup.Text = "Certificates";
            // 
            // SystemCertificatesList
            // 
            this.SystemCertificatesList.AllowColumnReorder = true;
            this.SystemCertificatesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SystemCertificatesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SystemIssuedToHeader,
            this.SystemIssuedByHeader,
            this.SystemExpirationHeader});
            this.SystemCertificatesList.Location = new System.Drawing.Point(6, 19);
            this.SystemCertificatesList.Name = "h";
            this.SystemCertificatesList.MultiSelect = false;
            this.SystemCertificatesList.HideSelection = false;
            this.SystemCertificatesList.FullRowSelect = true;
            this.SystemCertificatesList.Size = new System.Drawing.Size(562, 207);
            this.SystemCertificatesList.TabIndex = 0;
            this.SystemCertificatesList.View = System.Windows.Forms.View.Details;
            this.SystemCertificatesList.Click += new System.EventHandler(this.OnCertificateListClick);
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
            this.SystemStoreGroup.Name = "m";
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
            this.SystemStoreCombo.Name = "f";
            this.SystemStoreCombo.Size = new System.Drawing.Size(562, 21);
            this.SystemStoreCombo.TabIndex = 0;
            this.SystemStoreCombo.SelectedIndexChanged += new System.EventHandler(this.OnSystemStoreChanged);
            // 
            // UserStoreTab
            // 
            this.UserStoreTab.Controls.Add(this.UserAccountGroup);
            this.UserStoreTab.Controls.Add(this.UserCertificatesGroup);
            this.UserStoreTab.Controls.Add(this.UserStoreGroup);
            this.UserStoreTab.Location = new System.Drawing.Point(4, 22);
            this.UserStoreTab.Name = "R";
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
            this.UserAccountGroup.Name = "PN";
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
            this.CurrentUserLabel.Name = "DP";
            this.CurrentUserLabel.Size = new System.Drawing.Size(155, 18);
            this.CurrentUserLabel.TabIndex = 0;
            this.CurrentUserLabel.Text = "Current User";
            // 
            // ChangeUserButton
            // 
            this.ChangeUserButton.Location = new System.Drawing.Point(167, 17);
            this.ChangeUserButton.Name = "DD";
            this.ChangeUserButton.Size = new System.Drawing.Size(75, 23);
            this.ChangeUserButton.TabIndex = 1;
            this.ChangeUserButton.Text = "Change...";
            this.ChangeUserButton.Click += new System.EventHandler(this.OnChangeUserClick);
            // 
            // UserCertificatesGroup
            // 
            this.UserCertificatesGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UserCertificatesGroup.Controls.Add(this.UserCertificatesList);
            this.UserCertificatesGroup.Location = new System.Drawing.Point(3, 55);
            this.UserCertificatesGroup.Name = "Pj";
            this.UserCertificatesGroup.Size = new System.Drawing.Size(574, 232);
            this.UserCertificatesGroup.TabIndex = 2;
            this.UserCertificatesGroup.TabStop = false;
            this.UserCertificatesGroup.Text = "Certificates";
            // 
            // UserCertificatesList
            // 
            this.UserCertificatesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.UserCertificatesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.UserIssuedToHeader,
            this.UserIssuedByHeader,
            this.UserExpirationHeader});
            this.UserCertificatesList.Location = new System.Drawing.Point(6, 19);
            this.UserCertificatesList.Name = "PP";
            this.UserCertificatesList.MultiSelect = false;
            this.UserCertificatesList.HideSelection = false;
            this.UserCertificatesList.FullRowSelect = true;
            this.UserCertificatesList.Size = new System.Drawing.Size(562, 207);
            this.UserCertificatesList.TabIndex = 0;
            this.UserCertificatesList.View = System.Windows.Forms.View.Details;
            this.UserCertificatesList.Click += new System.EventHandler(this.OnCertificateListClick);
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
            this.UserStoreGroup.Name = "PK";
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
            this.UserStoreCombo.Name = "Pt";
            this.UserStoreCombo.Size = new System.Drawing.Size(308, 21);
            this.UserStoreCombo.TabIndex = 0;
            this.UserStoreCombo.SelectedIndexChanged += new System.EventHandler(this.OnUserStoreChanged);
            // 
            // PfxFileTab
            // 
            this.PfxFileTab.Controls.Add(this.PfxCertificatesGroup);
            this.PfxFileTab.Controls.Add(this.PfxFileGroup);
            this.PfxFileTab.Location = new System.Drawing.Point(4, 22);
            this.PfxFileTab.Name = "Q";
            this.PfxFileTab.Size = new System.Drawing.Size(580, 290);
            this.PfxFileTab.TabIndex = 2;
            this.PfxFileTab.Text = "PFX File";
            // 
            // PfxCertificatesGroup
            // 
            this.PfxCertificatesGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PfxCertificatesGroup.Controls.Add(this.PfxCertificatesList);
            this.PfxCertificatesGroup.Location = new System.Drawing.Point(3, 83);
            this.PfxCertificatesGroup.Name = "PX";
            this.PfxCertificatesGroup.Size = new System.Drawing.Size(574, 204);
            this.PfxCertificatesGroup.TabIndex = 1;
            this.PfxCertificatesGroup.TabStop = false;
            this.PfxCertificatesGroup.Text = "Certificates";
            // 
            // PfxCertificatesList
            // 
            this.PfxCertificatesList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PfxCertificatesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.PfxIssuedToHeader,
            this.PfxIssuedByHeader,
            this.PfxExpirationHeader});
            this.PfxCertificatesList.Location = new System.Drawing.Point(6, 19);
            this.PfxCertificatesList.Name = "PB";
            this.PfxCertificatesList.MultiSelect = false;
            this.PfxCertificatesList.HideSelection = false;
            this.PfxCertificatesList.FullRowSelect = true;
            this.PfxCertificatesList.Size = new System.Drawing.Size(562, 179);
            this.PfxCertificatesList.TabIndex = 0;
            this.PfxCertificatesList.View = System.Windows.Forms.View.Details;
            this.PfxCertificatesList.Click += new System.EventHandler(this.OnCertificateListClick);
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
            this.PfxFileGroup.Controls.Add(this.PfxFileLocationBox);
            this.PfxFileGroup.Controls.Add(this.PfxPasswordBox);
            this.PfxFileGroup.Controls.Add(this.PfxOpenButton);
            this.PfxFileGroup.Controls.Add(this.PfxLocationLabel);
            this.PfxFileGroup.Location = new System.Drawing.Point(3, 3);
            this.PfxFileGroup.Name = "PR";
            this.PfxFileGroup.Size = new System.Drawing.Size(574, 74);
            this.PfxFileGroup.TabIndex = 0;
            this.PfxFileGroup.TabStop = false;
            this.PfxFileGroup.Text = "PFX File";
            // 
            // ShowPasswordCheckBox
            // 
            this.ShowPasswordCheckBox.AutoSize = true;
            this.ShowPasswordCheckBox.Location = new System.Drawing.Point(466, 49);
            this.ShowPasswordCheckBox.Name = "P";
            this.ShowPasswordCheckBox.Size = new System.Drawing.Size(102, 17);
            this.ShowPasswordCheckBox.TabIndex = 5;
            this.ShowPasswordCheckBox.Text = "Show Password";
            this.ShowPasswordCheckBox.UseVisualStyleBackColor = true;
            this.ShowPasswordCheckBox.CheckedChanged += new System.EventHandler(this.OnShowPasswordChanged);
            // 
            // PfxPasswordLabel
            // 
            this.PfxPasswordLabel.Location = new System.Drawing.Point(6, 50);
            this.PfxPasswordLabel.Name = "De";
            this.PfxPasswordLabel.Size = new System.Drawing.Size(120, 13);
            this.PfxPasswordLabel.TabIndex = 3;
            this.PfxPasswordLabel.Text = "Password (Optional):";
            // 
            // PfxFileLocationBox
            // 
            this.PfxFileLocationBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PfxFileLocationBox.Location = new System.Drawing.Point(132, 18);
            this.PfxFileLocationBox.Name = "Pm";
            this.PfxFileLocationBox.Size = new System.Drawing.Size(328, 20);
            this.PfxFileLocationBox.TabIndex = 1;
            // 
            // PfxPasswordBox
            // 
            this.PfxPasswordBox.Location = new System.Drawing.Point(132, 47);
            this.PfxPasswordBox.Name = "Dl";
            this.PfxPasswordBox.Size = new System.Drawing.Size(328, 20);
            this.PfxPasswordBox.TabIndex = 4;
            this.PfxPasswordBox.UseSystemPasswordChar = true;
            // 
            // PfxOpenButton
            // 
            this.PfxOpenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PfxOpenButton.Location = new System.Drawing.Point(466, 16);
            this.PfxOpenButton.Name = "PQ";
            this.PfxOpenButton.Size = new System.Drawing.Size(75, 23);
            this.PfxOpenButton.TabIndex = 2;
            this.PfxOpenButton.Text = "Open";
            this.PfxOpenButton.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // PfxLocationLabel
            // 
            this.PfxLocationLabel.Location = new System.Drawing.Point(6, 21);
            this.PfxLocationLabel.Name = "DK";
            this.PfxLocationLabel.Size = new System.Drawing.Size(120, 13);
            this.PfxLocationLabel.TabIndex = 0;
            this.PfxLocationLabel.Text = "PFX File Location:";
            // 
            // PemTab
            // 
            this.PemTab.Controls.Add(this.PemFileGroup);
            this.PemTab.Controls.Add(this.PemKeyGroup);
            this.PemTab.Location = new System.Drawing.Point(4, 22);
            this.PemTab.Name = "w";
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
            this.PemFileGroup.Controls.Add(this.PemFileBox);
            this.PemFileGroup.Controls.Add(this.PemBrowseButton);
            this.PemFileGroup.Location = new System.Drawing.Point(3, 3);
            this.PemFileGroup.Name = "Dt";
            this.PemFileGroup.Size = new System.Drawing.Size(574, 74);
            this.PemFileGroup.TabIndex = 0;
            this.PemFileGroup.TabStop = false;
            this.PemFileGroup.Text = "PEM File";
            // 
            // PemPasswordLabel
            // 
            this.PemPasswordLabel.Location = new System.Drawing.Point(6, 50);
            this.PemPasswordLabel.Name = "DN";
            this.PemPasswordLabel.Size = new System.Drawing.Size(120, 13);
            this.PemPasswordLabel.TabIndex = 3;
            this.PemPasswordLabel.Text = "Password (Optional):";
            // 
            // PemPasswordBox
            // 
            this.PemPasswordBox.Location = new System.Drawing.Point(132, 47);
            this.PemPasswordBox.Name = "DX";
            this.PemPasswordBox.Size = new System.Drawing.Size(200, 20);
            this.PemPasswordBox.TabIndex = 4;
            this.PemPasswordBox.UseSystemPasswordChar = true;
            // 
            // PemLocationLabel
            // 
            this.PemLocationLabel.Location = new System.Drawing.Point(6, 21);
            this.PemLocationLabel.Name = "DB";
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
            this.PemOpenButton.Click += new System.EventHandler(this.OnOpenClick);
            // 
            // PemFileBox
            // 
            this.PemFileBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PemFileBox.Location = new System.Drawing.Point(132, 18);
            this.PemFileBox.Name = "DC";
            this.PemFileBox.Size = new System.Drawing.Size(355, 20);
            this.PemFileBox.TabIndex = 1;
            // 
            // PemBrowseButton
            // 
            this.PemBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PemBrowseButton.Location = new System.Drawing.Point(493, 16);
            this.PemBrowseButton.Name = "bPEMBrowse";
            this.PemBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.PemBrowseButton.TabIndex = 2;
            this.PemBrowseButton.Text = "Browse...";
            this.PemBrowseButton.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // PemKeyGroup
            // 
            this.PemKeyGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PemKeyGroup.Controls.Add(this.PemKeyText);
            this.PemKeyGroup.Location = new System.Drawing.Point(3, 83);
            this.PemKeyGroup.Name = "Pw";
            this.PemKeyGroup.Size = new System.Drawing.Size(574, 204);
            this.PemKeyGroup.TabIndex = 1;
            this.PemKeyGroup.TabStop = false;
            this.PemKeyGroup.Text = "PEM-Encoded Key";
            // 
            // PemKeyText
            // 
            this.PemKeyText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PemKeyText.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.PemKeyText.Location = new System.Drawing.Point(6, 19);
            this.PemKeyText.Multiline = true;
            this.PemKeyText.Name = "PA";
            this.PemKeyText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.PemKeyText.Size = new System.Drawing.Size(562, 179);
            this.PemKeyText.TabIndex = 0;
            // 
            // PpkTab
            // 
            this.PpkTab.Controls.Add(this.PpkFileGroup);
            this.PpkTab.Controls.Add(this.PpkKeyGroup);
            this.PpkTab.Location = new System.Drawing.Point(4, 22);
            this.PpkTab.Name = "A";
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
            this.PpkFileGroup.Controls.Add(this.PpkFileBox);
            this.PpkFileGroup.Controls.Add(this.PpkBrowseButton);
            this.PpkFileGroup.Location = new System.Drawing.Point(3, 3);
            this.PpkFileGroup.Name = "DR";
            this.PpkFileGroup.Size = new System.Drawing.Size(574, 74);
            this.PpkFileGroup.TabIndex = 0;
            this.PpkFileGroup.TabStop = false;
            this.PpkFileGroup.Text = "PPK File";
            // 
            // PpkPasswordLabel
            // 
            this.PpkPasswordLabel.Location = new System.Drawing.Point(6, 50);
            this.PpkPasswordLabel.Name = "DQ";
            this.PpkPasswordLabel.Size = new System.Drawing.Size(120, 13);
            this.PpkPasswordLabel.TabIndex = 3;
            this.PpkPasswordLabel.Text = "Password (Optional):";
            // 
            // PpkPasswordBox
            // 
            this.PpkPasswordBox.Location = new System.Drawing.Point(132, 47);
            this.PpkPasswordBox.Name = "Dw";
            this.PpkPasswordBox.Size = new System.Drawing.Size(200, 20);
            this.PpkPasswordBox.TabIndex = 4;
            this.PpkPasswordBox.UseSystemPasswordChar = true;
            // 
            // PpkLocationLabel
            // 
            this.PpkLocationLabel.Location = new System.Drawing.Point(6, 21);
            this.PpkLocationLabel.Name = "DA";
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
            this.PpkOpenButton.Click += new System.EventHandler(this.OnOpenClick);
            // 
            // PpkFileBox
            // 
            this.PpkFileBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PpkFileBox.Location = new System.Drawing.Point(132, 18);
            this.PpkFileBox.Name = "DS";
            this.PpkFileBox.Size = new System.Drawing.Size(355, 20);
            this.PpkFileBox.TabIndex = 1;
            // 
            // PpkBrowseButton
            // 
            this.PpkBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PpkBrowseButton.Location = new System.Drawing.Point(493, 16);
            this.PpkBrowseButton.Name = "bPPKBrowse";
            this.PpkBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.PpkBrowseButton.TabIndex = 2;
            this.PpkBrowseButton.Text = "Browse...";
            this.PpkBrowseButton.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // PpkKeyGroup
            // 
            this.PpkKeyGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PpkKeyGroup.Controls.Add(this.PpkKeyText);
            this.PpkKeyGroup.Location = new System.Drawing.Point(3, 83);
            this.PpkKeyGroup.Name = "PU";
            this.PpkKeyGroup.Size = new System.Drawing.Size(574, 204);
            this.PpkKeyGroup.TabIndex = 1;
            this.PpkKeyGroup.TabStop = false;
            this.PpkKeyGroup.Text = "PEM-Encoded Key";
            // 
            // PpkKeyText
            // 
            this.PpkKeyText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PpkKeyText.Font = new System.Drawing.Font("Courier New", 8.25F);
            this.PpkKeyText.Location = new System.Drawing.Point(6, 19);
            this.PpkKeyText.Multiline = true;
            this.PpkKeyText.Name = "PS";
            this.PpkKeyText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.PpkKeyText.Size = new System.Drawing.Size(562, 179);
            this.PpkKeyText.TabIndex = 0;
            // 
            // PublicKeyTab
            // 
            this.PublicKeyTab.Controls.Add(this.PublicKeyDataGroup);
            this.PublicKeyTab.Controls.Add(this.PublicKeyGroup);
            this.PublicKeyTab.Location = new System.Drawing.Point(4, 22);
            this.PublicKeyTab.Name = "U";
            this.PublicKeyTab.Size = new System.Drawing.Size(580, 290);
            this.PublicKeyTab.TabIndex = 4;
            this.PublicKeyTab.Text = "Public Key / Certificate";
            // 
            // PublicKeyDataGroup
            // 
            this.PublicKeyDataGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PublicKeyDataGroup.Controls.Add(this.PublicKeyDataText);
            this.PublicKeyDataGroup.Location = new System.Drawing.Point(3, 55);
            this.PublicKeyDataGroup.Name = "PV";
            this.PublicKeyDataGroup.Size = new System.Drawing.Size(574, 232);
            this.PublicKeyDataGroup.TabIndex = 1;
            this.PublicKeyDataGroup.TabStop = false;
            this.PublicKeyDataGroup.Text = "Public Key Data";
            // 
            // PublicKeyDataText
            // 
            this.PublicKeyDataText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PublicKeyDataText.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.PublicKeyDataText.Location = new System.Drawing.Point(6, 19);
            this.PublicKeyDataText.Multiline = true;
            this.PublicKeyDataText.Name = "Pf";
            this.PublicKeyDataText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.PublicKeyDataText.Size = new System.Drawing.Size(562, 207);
            this.PublicKeyDataText.TabIndex = 0;
            this.PublicKeyDataText.ModifiedChanged += new System.EventHandler(this.OnPublicKeyDataChanged);
            // 
            // PublicKeyGroup
            // 
            this.PublicKeyGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PublicKeyGroup.Controls.Add(this.PublicKeyOpenButton);
            this.PublicKeyGroup.Controls.Add(this.PublicKeyPathBox);
            this.PublicKeyGroup.Controls.Add(this.PublicKeyBrowseButton);
            this.PublicKeyGroup.Location = new System.Drawing.Point(3, 3);
            this.PublicKeyGroup.Name = "Ph";
            this.PublicKeyGroup.Size = new System.Drawing.Size(574, 46);
            this.PublicKeyGroup.TabIndex = 0;
            this.PublicKeyGroup.TabStop = false;
            this.PublicKeyGroup.Text = "Public Key";
            // 
            // PublicKeyOpenButton
            // 
            this.PublicKeyOpenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PublicKeyOpenButton.Location = new System.Drawing.Point(493, 17);
            this.PublicKeyOpenButton.Name = "Pg";
            this.PublicKeyOpenButton.Size = new System.Drawing.Size(75, 23);
            this.PublicKeyOpenButton.TabIndex = 2;
            this.PublicKeyOpenButton.Text = "Open";
            this.PublicKeyOpenButton.Click += new System.EventHandler(this.OnOpenClick);
            // 
            // PublicKeyPathBox
            // 
            this.PublicKeyPathBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.PublicKeyPathBox.Location = new System.Drawing.Point(6, 19);
            this.PublicKeyPathBox.Name = "PZ";
            this.PublicKeyPathBox.Size = new System.Drawing.Size(400, 20);
            this.PublicKeyPathBox.TabIndex = 0;
            // 
            // PublicKeyBrowseButton
            // 
            this.PublicKeyBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PublicKeyBrowseButton.Location = new System.Drawing.Point(412, 17);
            this.PublicKeyBrowseButton.Name = "PO";
            this.PublicKeyBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.PublicKeyBrowseButton.TabIndex = 1;
            this.PublicKeyBrowseButton.Text = "Browse...";
            this.PublicKeyBrowseButton.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // SshPublicKeyTab
            // 
            this.SshPublicKeyTab.Controls.Add(this.SshKeyGroup);
            this.SshPublicKeyTab.Controls.Add(this.SshKeyDataGroup);
            this.SshPublicKeyTab.Location = new System.Drawing.Point(4, 22);
            this.SshPublicKeyTab.Name = "S";
            this.SshPublicKeyTab.Size = new System.Drawing.Size(580, 290);
            this.SshPublicKeyTab.TabIndex = 5;
            this.SshPublicKeyTab.Text = "SSH Public Key";
            // 
            // SshKeyDataGroup
            // 
            this.SshKeyDataGroup.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SshKeyDataGroup.Controls.Add(this.SshKeyDataText);
            this.SshKeyDataGroup.Location = new System.Drawing.Point(3, 55);
            this.SshKeyDataGroup.Name = "DV";
            this.SshKeyDataGroup.Size = new System.Drawing.Size(574, 232);
            this.SshKeyDataGroup.TabIndex = 1;
            this.SshKeyDataGroup.TabStop = false;
            this.SshKeyDataGroup.Text = "SSH Public Key Data";
            // 
            // SshKeyDataText
            // 
            this.SshKeyDataText.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SshKeyDataText.Font = new System.Drawing.Font("Courier New", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.SshKeyDataText.Location = new System.Drawing.Point(6, 19);
            this.SshKeyDataText.Multiline = true;
            this.SshKeyDataText.Name = "Df";
            this.SshKeyDataText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.SshKeyDataText.Size = new System.Drawing.Size(562, 207);
            this.SshKeyDataText.TabIndex = 0;
            this.SshKeyDataText.ModifiedChanged += new System.EventHandler(this.OnSshKeyDataChanged);
            // 
            // SshKeyGroup
            // 
            this.SshKeyGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SshKeyGroup.Controls.Add(this.SshOpenButton);
            this.SshKeyGroup.Controls.Add(this.SshKeyPathBox);
            this.SshKeyGroup.Controls.Add(this.SshBrowseButton);
            this.SshKeyGroup.Location = new System.Drawing.Point(3, 3);
            this.SshKeyGroup.Name = "Dh";
            this.SshKeyGroup.Size = new System.Drawing.Size(574, 46);
            this.SshKeyGroup.TabIndex = 0;
            this.SshKeyGroup.TabStop = false;
            this.SshKeyGroup.Text = "SSH Public Key";
            // 
            // SshOpenButton
            // 
            this.SshOpenButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SshOpenButton.Location = new System.Drawing.Point(493, 17);
            this.SshOpenButton.Name = "Dg";
            this.SshOpenButton.Size = new System.Drawing.Size(75, 23);
            this.SshOpenButton.TabIndex = 2;
            this.SshOpenButton.Text = "Open";
            this.SshOpenButton.Click += new System.EventHandler(this.OnOpenClick);
            // 
            // SshKeyPathBox
            // 
            this.SshKeyPathBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SshKeyPathBox.Location = new System.Drawing.Point(6, 19);
            this.SshKeyPathBox.Name = "DZ";
            this.SshKeyPathBox.Size = new System.Drawing.Size(400, 20);
            this.SshKeyPathBox.TabIndex = 0;
            // 
            // SshBrowseButton
            // 
            this.SshBrowseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.SshBrowseButton.Location = new System.Drawing.Point(412, 17);
            this.SshBrowseButton.Name = "DO";
            this.SshBrowseButton.Size = new System.Drawing.Size(75, 23);
            this.SshBrowseButton.TabIndex = 1;
            this.SshBrowseButton.Text = "Browse...";
            this.SshBrowseButton.Click += new System.EventHandler(this.OnBrowseClick);
            // 
            // CertificateSelectorDialog
            // 
            this.AcceptButton = this.OkButton;
            base.CancelButton = this.CancelButton;
            this.ClientSize = new System.Drawing.Size(612, 369);
            this.Controls.Add(this.Tabs);
            this.Controls.Add(this.OkButton);
            this.Controls.Add(this.ClearButton);
            this.Controls.Add(this.CancelButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "CertificateSelectorForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Select a Public Key or Certificate";
            this.Tabs.ResumeLayout(false);
            this.UserStoreTab.ResumeLayout(false);
            this.UserAccountGroup.ResumeLayout(false);
            this.UserCertificatesGroup.ResumeLayout(false);
            this.UserStoreGroup.ResumeLayout(false);
            this.SystemStoreTab.ResumeLayout(false);
            this.SystemCertificatesGroup.ResumeLayout(false);
            this.SystemStoreGroup.ResumeLayout(false);
            this.PfxFileTab.ResumeLayout(false);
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
            this.PublicKeyGroup.ResumeLayout(false);
            this.PublicKeyGroup.PerformLayout();
            this.SshPublicKeyTab.ResumeLayout(false);
            this.SshKeyDataGroup.ResumeLayout(false);
            this.SshKeyDataGroup.PerformLayout();
            this.SshKeyGroup.ResumeLayout(false);
            this.SshKeyGroup.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Clears the selection in the three certificate lists and forgets selectedEntry. The text
        /// in the key tabs is left as it is.
        /// </summary>
        private void OnClearClick(object sender, System.EventArgs e) {
            this.SystemCertificatesList.SelectedItems.Clear();
            this.UserCertificatesList.SelectedItems.Clear();
            this.PfxCertificatesList.SelectedItems.Clear();
            this.selectedEntry = null;
            this.ClearButton.Enabled = false;
        }
        /// <summary>
        /// Each tab switch disables OK until something is picked again. Only the two store tabs
        /// reload their combos; the file and key tabs keep whatever they showed before.
        /// </summary>
        private void OnTabChanged(object sender, System.EventArgs e) {
            if (this.DesignMode) return;

            this.OkButton.Enabled = false;
            if (this.Tabs.SelectedTab == SystemStoreTab) {
                this.FillStoreList(1, this.SystemStoreCombo);
            } else if (this.Tabs.SelectedTab == UserStoreTab) {
                this.ShowUserStores();
            }
        }

        void ICertificateHandler.b(byte[] data, string subject, string issuer, string details, int first, int second) {
		}

        /// <summary>
        /// Stores one CertificateData per reported certificate, built from the store's current x, j
        /// and K values plus the subject. In private key mode a certificate whose hasPrivateKey is
        /// false is skipped; in the other mode every certificate is kept.
        /// </summary>
        void ICertificateHandler.b(byte[] data, string subject, string issuer, string details, bool hasPrivateKey) {
            if (!this.privateKeyMode || hasPrivateKey) {
                this.entries.Add(new CertificateData(store.x(), store.j(), store.K(), subject));
            }
        }

        void ICertificateHandler.b(string text, int first, string other, int second) {
		}

        void ICertificateHandler.b(int code, string text) {
		}

        /// <summary>
        /// Collects each reported store name for FillStoreList to copy into its combo.
        /// </summary>
        void ICertificateHandler.b(string storeName) {
            storeNames.Add(storeName);
        }


        [System.Runtime.CompilerServices.SpecialName]
        protected CertificateData GetSelectedEntry() { return selectedEntry; }

        /// <summary>
        /// Restores an earlier selection in two passes. The first picks the tab from entry.u(),
        /// with a null entry going to the system store tab. The second reloads the tab through
        /// OnTabChanged and then reselects or redisplays the entry. A code with no matching case
        /// leaves the tab unchanged and selects nothing. Any exception is shown in a message box
        /// instead of being thrown.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected void SelectEntry(CertificateData entry) {
            try {
                if (entry != null) {
                    switch (entry.u()) {
                    case 0:
                        this.Tabs.SelectedTab = UserStoreTab;
                        break;
                    case 1:
                        this.Tabs.SelectedTab = SystemStoreTab;
                        break;
                    case 2:  // PFXFile
                        this.Tabs.SelectedTab = PfxFileTab;
                        break;
                    case 6:  // PEMKey
                        this.Tabs.SelectedTab = PemTab;
                        break;
                    case 14:  // PPKFile
                        this.Tabs.SelectedTab = PpkTab;
                        break;
                    case 8:  // PublicKeyFile
                    case 9:
                        this.Tabs.SelectedTab = PublicKeyTab;
                        break;
                    case 10:
                    case 13:
                        this.Tabs.SelectedTab = SshPublicKeyTab;
                        break;
                    }
                }
                else {
                    this.Tabs.SelectedTab = SystemStoreTab;
                }

                // Must run after the tab is chosen. For the store tabs it refills the combo, and
                // selecting index 0 there opens and lists the first store, so the lookup below
                // only searches that first store.
                this.OnTabChanged(null, null);

                if (entry != null) {
                    switch(entry.u()) {
                    case 0:
                        this.SelectListEntry(this.UserCertificatesList, entry);
                        break;
                    case 1:
                        this.SelectListEntry(this.SystemCertificatesList, entry);
                        break;
                    case 2:  // PFXFile
                        // The PFX path and password shown in the boxes are rebuilt from the saved
                        // entry's K and x values. The file is then reopened and listed before the
                        // matching row is searched for.
                        PfxFileLocationBox.Text = ByteConverter.bO(entry.K());
                        this.PfxPasswordBox.Text = entry.x();

                        this.OpenStore(2, this.PfxFileLocationBox.Text, this.PfxPasswordBox.Text);
                        this.FillCertificateList(this.PfxCertificatesList);

                        this.SelectListEntry(this.PfxCertificatesList, entry);
                        break;
                    case 6:  // PEMKey
                        this.ShowPemKey(entry);
                        break;
                    case 14: // PPKFile
                        this.ShowPpkKey(entry);
                        break;
                    case 8:  // PublicKeyFile
                    case 9:
                        this.ShowPublicKey(entry);
                        break;
                    case 10:
                    case 13:
                        this.ShowSshKey(entry);
                        break;
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(this, ex.Message, "Error Reloading Certificate", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }


        private void ShowUserStores() {
            string domain = System.Environment.UserDomainName;
            string user = System.Environment.UserName;
            if (domain.Length > 0) {
                this.CurrentUserLabel.Text = domain + "\\" + user;
            }
            else {
                this.CurrentUserLabel.Text = user;
            }

            this.FillStoreList(0, this.UserStoreCombo);
        }

        /// <summary>
        /// storeType 0 lists user stores and 1 lists system stores, matching the two callers. Any
        /// other value only calls g. If no names come back, the combo stays empty, no store is
        /// opened, and the certificate list keeps its previous rows.
        /// </summary>
        private void FillStoreList(int storeType, System.Windows.Forms.ComboBox combo) {
            this.storeNames.Clear();
            combo.Items.Clear();

            this.store.g(storeType);

            switch(storeType) {
            case 0:
                this.store.ut();
                break;

            case 1:
                this.store.uu();
                break;
            }

            foreach (string name in this.storeNames) {
                combo.Items.Add(name);
            }

            if (combo.Items.Count > 0) {
                // Setting index 0 raises SelectedIndexChanged, which opens that store and fills
                // its certificate list.
                combo.SelectedIndex = 0;
            }

            this.storeNames.Clear();
        }

        /// <summary>
        /// Sets the type, then the password, then the name converted by ByteConverter.bu, in that
        /// order on the shared store. The store tabs pass an empty password; the PFX paths pass the
        /// password box or prompt text.
        /// </summary>
        private void OpenStore(int storeType, string storeName, string password) {
            this.store.g(storeType);
            this.store.K(password);
            this.store.y(ByteConverter.bu(storeName));
        }


        private void OnUserStoreChanged(object sender, System.EventArgs e)	{ 
            // The combo holds only strings added by FillStoreList, so the cast of SelectedItem
            // matches what was stored.
            this.OpenStore(0, (string) ((System.Windows.Forms.ComboBox) sender).SelectedItem, ""); 
            this.FillCertificateList(this.UserCertificatesList);
        }

        private void OnSystemStoreChanged(object sender, System.EventArgs e) { 
            this.OpenStore(1, (string) ((System.Windows.Forms.ComboBox) sender).SelectedItem, ""); 
            this.FillCertificateList(this.SystemCertificatesList);
        }

        /// <summary>
        /// Rebuilds a list view from a fresh store enumeration. Each entry becomes a row whose text
        /// and two sub-items fill the Issued To, Issued By and Expiration Date columns, with the
        /// third value passed through FormatDate. The entry itself goes in Tag so clicks and
        /// SelectListEntry can recover it. An empty result leaves the list empty and the OK state
        /// unchanged.
        /// </summary>
        private void FillCertificateList(System.Windows.Forms.ListView list) {
            list.Items.Clear();
            list.Focus();

            this.entries.Clear();
            this.store.ua();

            foreach (CertificateData entry in this.entries) {
                System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();

                item.Text = entry.Iq();
                item.SubItems.Add(entry.IS());
                item.SubItems.Add(FormatDate(entry.IV()));
                item.Tag = entry;

                list.Items.Add(item);
            }
            
            this.entries.Clear();

            // Auto-selects the first row, which sets selectedEntry and enables OK and Clear
            // without a click.
            if (list.Items.Count > 0) {
                this.SelectListEntry(list, (CertificateData) list.Items[0].Tag);
            }
        }

        /// <summary>
        /// Clicks that leave no row selected keep the previous choice. Otherwise the row's entry
        /// becomes the result and is passed to store.H.
        /// </summary>
        private void OnCertificateListClick(object sender, System.EventArgs e) {
            System.Windows.Forms.ListView list = sender as System.Windows.Forms.ListView;
            if (list != null && list.SelectedItems.Count > 0) {
                this.selectedEntry = (CertificateData) list.SelectedItems[0].Tag;
                this.store.H(this.selectedEntry);
                this.ClearButton.Enabled = this.OkButton.Enabled = true;
            }
        }
        /// <summary>
        /// Clears the current selection and then selects every row for which ByteConverter.i
        /// reports a match between its Iq value and the given entry's. selectedEntry becomes the
        /// list's own instance from the last match, not the argument. With no match, the list shows
        /// nothing selected, while selectedEntry and the buttons keep their earlier state.
        /// </summary>
        private void SelectListEntry(System.Windows.Forms.ListView list, CertificateData entry) {
            list.SelectedItems.Clear();
            list.Focus();

            foreach (System.Windows.Forms.ListViewItem item in list.Items) {
                CertificateData candidate = (CertificateData) item.Tag;

                if (ByteConverter.i(entry.Iq(), candidate.Iq())) {
                    item.Selected = true;
                    item.Focused = true;

                    this.selectedEntry = candidate;
                    this.ClearButton.Enabled = this.OkButton.Enabled = true;
                }
            }
        }


        /// <summary>
        /// Dispatches on the clicked button. The PFX Open button browses and then opens the file at
        /// once. The last else serves the PEM Browse button, whose filter depends on
        /// privateKeyMode. In the PFX branch, any exception from opening or listing leads to the
        /// password prompt.
        /// </summary>
        private void OnBrowseClick(object sender, System.EventArgs e) {
            if (sender == this.PfxOpenButton) {
                if (this.BrowseForFile(this.PfxFileLocationBox, "PFX Files (*.pfx;*.p12)|*.pfx;*.p12")) {
                    try {
                        this.OpenStore(2, this.PfxFileLocationBox.Text, this.PfxPasswordBox.Text);
                        this.FillCertificateList(this.PfxCertificatesList);
                    }
                    catch (System.Exception) {
                        // most likely a PfxPassword error; prompt for password and retry
    
                        this.PromptPfxPassword();
                    }
                }
            }
            else if (sender == this.PublicKeyBrowseButton) {
                this.BrowseForFile(this.PublicKeyPathBox, "Certificate Files (*.cer;*.der)|*.cer;*.der");
            }
            else if (sender == this.SshBrowseButton) {
                this.BrowseForFile(this.SshKeyPathBox, "SSH Public Key Files (*)|*");
            }
            else if (sender == this.PpkBrowseButton) {
                this.BrowseForFile(this.PpkFileBox, "PuTTY Private Key Files (*.ppk)|*.ppk");
            }
            else if (this.privateKeyMode) {
                this.BrowseForFile(this.PemFileBox, "Private Key Files (*.pem;*.priv)|*.pem;*.priv");
            }
            else {
                this.BrowseForFile(this.PemFileBox, "Public Key Files (*.pem;*.pub)|*.pem;*.pub|Private Key Files (*.priv)|*.priv");
            }
        }
        /// <summary>
        /// Retries the PFX open with each password typed into the prompt. Any exception shows the
        /// prompt again, and Cancel ends the loop with done still false. Only a successful password
        /// is copied into PfxPasswordBox, so a later SelectEntry or reopen uses it.
        /// </summary>
        private void PromptPfxPassword() {
            PasswordPromptDialog mydlg = new PasswordPromptDialog();

            // open a password dialog
            bool done = false;
            do {
                try {
                    if (DialogResult.OK == mydlg.ShowDialog(this)) {
                        this.OpenStore(2, PfxFileLocationBox.Text, mydlg.y());
                        this.FillCertificateList(this.PfxCertificatesList);

                        // retry succeeded
                        done = true;
                    }
                    else {
                        // give up
                        break;
                    }
                }
                catch {
                    // Wrong Password? Try Again:
                    done = false;
                }
            } while (!done);

            if (done) this.PfxPasswordBox.Text = mydlg.y();
            mydlg.Dispose();
        }
        /// <summary>
        /// Appends an All Files choice to every filter. For example, "PFX Files
        /// (*.pfx;*.p12)|*.pfx;*.p12" becomes a two-entry filter ending in "|All Files (*.*)|*.*".
        /// The target box changes, and true is returned, only when the user presses OK.
        /// </summary>
        private bool BrowseForFile(System.Windows.Forms.TextBox box, string filter) {
            this.FileOpenDialog.Filter = filter + "|All Files (*.*)|*.*";

            if (this.FileOpenDialog.ShowDialog() == DialogResult.OK) {
                box.Text = this.FileOpenDialog.FileName;
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Fills the PEM tab from the entry: the file box from K through ByteConverter.bO, the
        /// password from x, and the key text from Ix. Extra text from A is appended after a CRLF
        /// line break, and only when it is non-empty. Exceptions from these calls reach the
        /// caller's catch in OnOpenClick or SelectEntry.
        /// </summary>
        private void ShowPemKey(CertificateData entry) {
            PemFileBox.Text = ByteConverter.bO(entry.K());
            this.PemPasswordBox.Text = entry.x();

            PemKeyText.Text = entry.Ix();
            string extra = ByteConverter.bO(entry.A());
            if (extra.Length > 0) {
                PemKeyText.Text += "\r\n" + extra;
            }

            selectedEntry = entry;
            ClearButton.Enabled = OkButton.Enabled = true;
        }

        /// <summary>
        /// Same steps as ShowPemKey, applied to the PPK tab's controls.
        /// </summary>
        private void ShowPpkKey(CertificateData entry) {
            PpkFileBox.Text = ByteConverter.bO(entry.K());
            this.PpkPasswordBox.Text = entry.x();

            PpkKeyText.Text = entry.Ix();
            string extra = ByteConverter.bO(entry.A());
            if (extra.Length > 0) {
                PpkKeyText.Text += "\r\n" + extra;
            }

            selectedEntry = entry;
            ClearButton.Enabled = OkButton.Enabled = true;
        }

        /// <summary>
        /// Runs whenever the Modified flag flips. It acts only when the flag is true, that is after
        /// a user edit, because ShowPublicKey sets it back to false, which raises this event again.
        /// Empty text clears the choice. Other text is parsed as new public key data. A parse error
        /// is shown, and the earlier choice stays.
        /// </summary>
        private void OnPublicKeyDataChanged(object sender, System.EventArgs e) {
            if (PublicKeyDataText.Modified) {
                try {
                    string data = PublicKeyDataText.Text;

                    if (data.Length == 0) {
                        this.ShowPublicKey(null);
                    }
                    else {
                        this.ShowPublicKey(new CertificateData(ByteConverter.bu(data)));
                    }
                }
                catch (System.Exception ex) {
                    MessageBox.Show(this, ex.Message, "Error Parsing Public Key Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }
        
        /// <summary>
        /// Code 8 puts K into the path box and A into the data box. Any other code empties the path
        /// box and puts K into the data box. A null entry disables OK and Clear and clears the
        /// result.
        /// </summary>
        private void ShowPublicKey(CertificateData entry) {
            if (entry != null) {
                if (entry.u() == 8) {  // X.509 Certificate
                    this.PublicKeyPathBox.Text = ByteConverter.bO(entry.K());
                    PublicKeyDataText.Text = ByteConverter.bO(entry.A());
                }
                else {  // Public Key
                    this.PublicKeyPathBox.Text = "";
                    PublicKeyDataText.Text = ByteConverter.bO(entry.K());
                }

                this.ClearButton.Enabled = this.OkButton.Enabled = true;
            }
            else {
                this.ClearButton.Enabled = this.OkButton.Enabled = false;
            }

            // Reset here so the next user edit flips Modified to true and raises ModifiedChanged;
            // while the flag stays true, further edits raise no event.
            PublicKeyDataText.Modified = false;

            selectedEntry = entry;
        }

        private void OnSshKeyDataChanged(object sender, System.EventArgs e) {
            if (SshKeyDataText.Modified) {
                try {
                    string data = SshKeyDataText.Text;

                    if (data.Length == 0) {
                        this.ShowSshKey(null);
                    }
                    else {
                        // Pasted SSH text is wrapped with code 10, an empty third argument and
                        // "*", while the Open button in OnOpenClick uses code 13 with a path.
                        this.ShowSshKey(new CertificateData(10, ByteConverter.bu(data), "", "*"));
                    }
                }
                catch (System.Exception ex) {
                    MessageBox.Show(this, ex.Message, "Error Parsing SSH Public Key Data", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
        }

        /// <summary>
        /// Only the data box is refreshed; the path box keeps what the user typed. Modified is
        /// reset for the same reason as in ShowPublicKey.
        /// </summary>
        private void ShowSshKey(CertificateData entry) {
            if (entry != null) {
                SshKeyDataText.Text = ByteConverter.bO(entry.A());
                this.ClearButton.Enabled = this.OkButton.Enabled = true;
            }
            else {
                this.ClearButton.Enabled = this.OkButton.Enabled = false;
            }

            SshKeyDataText.Modified = false;

            selectedEntry = entry;
        }

        /// <summary>
        /// Builds an entry from the tab's boxes using code 6 for PEM, 14 for PPK and 13 for SSH, or
        /// the single-string constructor for public keys. If construction or display throws, the
        /// message box reports it and the earlier selectedEntry stays.
        /// </summary>
        private void OnOpenClick(object sender, System.EventArgs e) {			
            try {
                if (sender == this.PemOpenButton) {
                   this.ShowPemKey(new CertificateData(6, this.PemFileBox.Text, this.PemPasswordBox.Text, "*"));
                }
                else if (sender == this.PpkOpenButton) {
                    this.ShowPpkKey(new CertificateData(14, this.PpkFileBox.Text, this.PpkPasswordBox.Text, "*"));
                }
                else if (sender == this.PublicKeyOpenButton) {
                    this.ShowPublicKey(new CertificateData(this.PublicKeyPathBox.Text));
                }
                else if (sender == this.SshOpenButton) {
                    this.ShowSshKey(new CertificateData(13, this.SshKeyPathBox.Text, "", "*"));
                }
            }
            catch (System.Exception ex) {
                MessageBox.Show(this, ex.Message, "Error Opening File", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void OnChangeUserClick(object sender, System.EventArgs e) {
            try {
                UserChangeDialog dlg = new UserChangeDialog();

                dlg.M(this.GetResources());

                if (dlg.ShowDialog(this) == DialogResult.OK) {
                    // After userAccounts.y receives the two values from the dialog, the user store
                    // combo and label are reloaded for the new account.
                    userAccounts.y(dlg.g(), dlg.w());

                    this.ShowUserStores();
                }
            }
            catch (System.Exception ex) {
                // On any failure, userAccounts.j is called before the error is shown.
                userAccounts.j();
                MessageBox.Show(this, ex.Message, "Failed User Change", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Toggles masking for the PFX password box only; the PEM and PPK password boxes stay
        /// masked.
        /// </summary>
        private void OnShowPasswordChanged(object sender, System.EventArgs e) {
            if (sender == this.ShowPasswordCheckBox) {
                PfxPasswordBox.UseSystemPasswordChar = !ShowPasswordCheckBox.Checked;
            }
        }
    }
}
