/*
 * Implements a Windows Forms dialog that lets the user choose one certificate or key entry from
 * the user or system certificate stores, a PFX file, PEM or PPK key files, or public and SSH key
 * data, and keeps that choice in selectedEntry. Each tab change reloads the store names through
 * storeController. The receiver callbacks fill the storeNames and certificates buffers, which
 * LoadStoreNames and ListCertificates turn into combo box and list view items and then empty.
 * Clicking a list item, or opening or pasting key data, builds or picks a CertificateData, stores
 * it in selectedEntry and enables OK and Clear. ApplySelectedEntry restores a saved entry by
 * switching tab first and reselecting after.
 */
#pragma warning disable 1591, 1573, 219

namespace Shipping.Tracking {
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using System.Resources;
using System.Globalization;

    ///<summary>Lets the user pick a certificate or key from a certificate store, a key file or pasted key data.</summary>
	internal class CertificateSelectorForm : System.Windows.Forms.Form, ICertificateReceiver
	{
        /// <summary>
        /// Returns the current choice; it is null before anything is picked and after Clear.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected CertificateData SelectedEntry() { return this.selectedEntry; }
        /// <summary>
        /// Restores a previously chosen entry. The tab is picked first because OnTabChanged reloads
        /// the store names for the store tabs and disables OK; the second switch then selects the
        /// entry, which re-enables OK. Entries of an unlisted type only change nothing but the tab.
        /// Any failure is shown in a message box rather than thrown.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        protected void ApplySelectedEntry(CertificateData value) 
		{
			try
			{
				if(value != null)
				{
					switch(value.n())
					{
						case 0: 
							MainTabControl.SelectedTab = this.UserStoreTab;
							break;
						case 1:
							MainTabControl.SelectedTab = this.SystemStoreTab;	
							break;
						case 2: 
							MainTabControl.SelectedTab = this.PfxFileTab;	
							break;
						// Values 8 and 9 share the public key tab, and 10 and 13 share the SSH
						// tab; this switch and the one below must list the same values.
						case 6:	
							MainTabControl.SelectedTab = this.PemFileTab;	
							break;
						case 14:
							MainTabControl.SelectedTab = this.PpkFileTab;
							break;
						case 8: 
						case 9: 
							MainTabControl.SelectedTab = this.PublicKeyTab;
							break;
						case 10: 
						case 13: 
							MainTabControl.SelectedTab = this.SshPublicKeyTab;
							break;
					}
				}
				else
				{
					// With no entry the dialog opens on the system store tab.
					MainTabControl.SelectedTab = this.SystemStoreTab;
				}
				// Called directly because assigning the tab that is already selected raises no
				// SelectedIndexChanged; when the tab did change, the handler has already run once,
				// so a store tab is loaded twice.
				OnTabChanged(null, null);
				if(value != null)
				{
					switch(value.n())
					{
						case 0:
							// OnTabChanged has just opened the first store in the combo box, so
							// matching searches only the certificates listed for that store.
							SelectCertificate(UserCertificatesList, value);
							break;
						case 1:
							SelectCertificate(SystemCertificatesList, value);
							break;
						case 2:
							// The path is read from m() through EncodingHelper.ek and the password
							// from w(), so the fields show what will be used to reopen the file.
							PfxLocationTextBox.Text = EncodingHelper.ek(value.m());
							PfxPasswordTextBox.Text = value.w();
							// The PFX file must be reopened with the saved password before its
							// certificates can be listed and matched.
							OpenStore(2, PfxLocationTextBox.Text, PfxPasswordTextBox.Text);
							ListCertificates(PfxCertificatesList);
							// ListCertificates has already auto-selected the first item; if
							// nothing matches, SelectCertificate clears the visible highlight but
							// selectedEntry keeps that first item and OK stays enabled.
							SelectCertificate(PfxCertificatesList, value);
							break;
						case 6:	
							ShowPemKey(value);	
							break;
						case 14:
							ShowPpkKey(value);
							break;
						case 8:
						case 9:
							ShowPublicKey(value);
							break;
						case 10:
						case 13:
							ShowSshKey(value);
							break;
					}
				}
			}
			catch(System.Exception e)
			{
				// The tab switch made before the failure is kept; only the selection is missing.
				MessageBox.Show(this, e.Message, "Error Reloading Certificate", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
        }

		/// <summary>
		/// Set by list clicks, SelectCertificate and the Show methods; null means the dialog has
		/// nothing to return.
		/// </summary>
		private CertificateData selectedEntry = null;
		/// <summary>
		/// Created in the constructor with this form as both arguments; every store open, listing
		/// and name load below goes through it.
		/// </summary>
		private StoreController storeController = null;
		/// <summary>
		/// Fixed at construction: it removes the public and SSH tabs, narrows the PEM browse filter
		/// and filters certificates in the receiver callback.
		/// </summary>
		private bool privateKeyMode = false;
        private UserManager userManager = null;
        /// <summary>
        /// Scratch buffer filled by the five-argument receiver overload and emptied by
        /// ListCertificates before and after each listing.
        /// </summary>
        private ArrayList certificates = new System.Collections.ArrayList();
        /// <summary>
        /// Scratch buffer filled by the single-string receiver overload; only LoadStoreNames reads
        /// and empties it.
        /// </summary>
        private ArrayList storeNames = new System.Collections.ArrayList();
        
        /// <summary>
        /// The invariant culture keeps month abbreviations in expiration dates parseable whatever
        /// the user's culture is.
        /// </summary>
        private static IFormatProvider InvariantFormat = System.Globalization.CultureInfo.InvariantCulture;
        private System.Resources.ResourceManager resourceManager;

        /// <summary>
        /// Handed to UserChangeForm in OnChangeUserClick.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public System.Resources.ResourceManager GetResourceManager() { return resourceManager; }
		/// <summary>
		/// Expects text such as "05-Mar-2030 14:00:00" in the invariant culture and shows only the
		/// short date in the current culture; any other format throws FormatException.
		/// </summary>
		private static string FormatExpirationDate(string text)
		{ 
			// For example "31-Dec-2029 23:59:59" parses to that date and is shown as "12/31/2029"
			// under en-US or "31.12.2029" under de-DE; the time part is dropped.
			return System.DateTime.ParseExact(text, "dd-MMM-yyyy HH:mm:ss", InvariantFormat).ToShortDateString();
		}

		protected System.Windows.Forms.GroupBox SystemStoreGroup;
		protected System.Windows.Forms.GroupBox SystemCertificatesGroup;
		/// <summary>
		/// Hides Form.CancelButton; InitializeComponent assigns the form's own property through
		/// base.CancelButton so Escape triggers this button.
		/// </summary>
		protected new System.Windows.Forms.Button CancelButton;
		/// <summary>
		/// Starts disabled in the designer code; because its DialogResult is OK, clicking it closes
		/// the dialog with that result.
		/// </summary>
		protected System.Windows.Forms.Button OkButton;
		protected System.Windows.Forms.Button ClearButton;
		protected System.Windows.Forms.TabControl MainTabControl;
		protected System.Windows.Forms.TabPage UserStoreTab;
		protected System.Windows.Forms.TabPage PfxFileTab;
		protected System.Windows.Forms.TabPage PemFileTab;
		protected System.Windows.Forms.TabPage PpkFileTab;
        protected System.Windows.Forms.TabPage PublicKeyTab;
        protected System.Windows.Forms.TabPage SshPublicKeyTab;
        protected System.Windows.Forms.TabPage SystemStoreTab;
		protected System.Windows.Forms.ComboBox SystemStoreComboBox;
		protected System.Windows.Forms.ListView SystemCertificatesList;
		protected System.Windows.Forms.ColumnHeader SystemIssuedToHeader;
		protected System.Windows.Forms.ColumnHeader SystemIssuedByHeader;
		protected System.Windows.Forms.ColumnHeader SystemExpirationHeader;
		protected System.Windows.Forms.GroupBox UserAccountGroup;
		protected System.Windows.Forms.Label CurrentUserLabel;
		protected System.Windows.Forms.Button ChangeUserButton;
		protected System.Windows.Forms.GroupBox UserCertificatesGroup;
		protected System.Windows.Forms.ListView UserCertificatesList;
		protected System.Windows.Forms.ColumnHeader UserIssuedToHeader;
		protected System.Windows.Forms.ColumnHeader UserIssuedByHeader;
		protected System.Windows.Forms.ColumnHeader UserExpirationHeader;
		protected System.Windows.Forms.GroupBox UserStoreGroup;
		protected System.Windows.Forms.ComboBox UserStoreComboBox;
		protected System.Windows.Forms.GroupBox PfxCertificatesGroup;
		protected System.Windows.Forms.ListView PfxCertificatesList;
		protected System.Windows.Forms.ColumnHeader PfxIssuedToHeader;
		protected System.Windows.Forms.ColumnHeader PfxIssuedByHeader;
		protected System.Windows.Forms.ColumnHeader PfxExpirationHeader;
		protected System.Windows.Forms.GroupBox PfxFileGroup;
        protected System.Windows.Forms.CheckBox ShowPasswordCheckBox;
		protected System.Windows.Forms.Label PfxPasswordLabel;
		protected System.Windows.Forms.TextBox PfxLocationTextBox;
		protected System.Windows.Forms.TextBox PfxPasswordTextBox;
		protected System.Windows.Forms.Button PfxOpenButton;
		protected System.Windows.Forms.Label PfxLocationLabel;
		protected System.Windows.Forms.GroupBox PemFileGroup;
		protected System.Windows.Forms.Label PemPasswordLabel;
		protected System.Windows.Forms.TextBox PemPasswordTextBox;
		protected System.Windows.Forms.Label PemLocationLabel;
        protected System.Windows.Forms.Button PemOpenButton;
		protected System.Windows.Forms.TextBox PemLocationTextBox;
		protected System.Windows.Forms.Button PemBrowseButton;
		protected System.Windows.Forms.GroupBox PemKeyGroup;
		protected System.Windows.Forms.TextBox PemKeyTextBox;
		protected System.Windows.Forms.GroupBox PpkFileGroup;
		protected System.Windows.Forms.Label PpkPasswordLabel;
		protected System.Windows.Forms.TextBox PpkPasswordTextBox;
		protected System.Windows.Forms.Label PpkLocationLabel;
		protected System.Windows.Forms.Button PpkOpenButton;
		protected System.Windows.Forms.TextBox PpkLocationTextBox;
		protected System.Windows.Forms.Button PpkBrowseButton;
		protected System.Windows.Forms.GroupBox PpkKeyGroup;
		protected System.Windows.Forms.TextBox PpkKeyTextBox;
		protected System.Windows.Forms.GroupBox PublicKeyDataGroup;
		protected System.Windows.Forms.TextBox PublicKeyTextBox;
		protected System.Windows.Forms.GroupBox PublicKeyGroup;
		protected System.Windows.Forms.Button PublicKeyOpenButton;
		protected System.Windows.Forms.TextBox PublicKeyLocationTextBox;
		protected System.Windows.Forms.Button PublicKeyBrowseButton;
        protected System.Windows.Forms.GroupBox SshKeyDataGroup;
        protected System.Windows.Forms.TextBox SshKeyTextBox;
		protected System.Windows.Forms.GroupBox SshKeyGroup;
		protected System.Windows.Forms.Button SshOpenButton;
		protected System.Windows.Forms.TextBox SshLocationTextBox;
		protected System.Windows.Forms.Button SshBrowseButton;
        protected System.Windows.Forms.OpenFileDialog FileOpenDialog;

		/// <summary>
		/// Opens in the normal mode with all seven tabs and no private key filter.
		/// </summary>
		public CertificateSelectorForm() : this(false)
		{
		}

		/// <summary>
		/// In private key mode the public and SSH key tabs are removed and store certificates
		/// without a private key are skipped by the receiver callback.
		/// </summary>
		public CertificateSelectorForm(bool privateKeyOnly)
		{
			privateKeyMode = privateKeyOnly;
			
			InitializeComponent();
			// Must exist before the OnTabChanged call below, because loading store names calls
			// into it.
			storeController = new StoreController(this, this);
			userManager = new UserManager();
	
			if(privateKeyMode)
			{
				this.Name = "PrivateKeySelectorForm";
				this.Text = "Select a Private Key";
				// Removing the pages also takes them out of tab switching, so OnTabChanged never
				// sees them in this mode.
				MainTabControl.TabPages.Remove(this.PublicKeyTab);
				MainTabControl.TabPages.Remove(this.SshPublicKeyTab);
			}
			
			MainTabControl.SelectedTab = this.UserStoreTab;
			// Called directly so the current user label and the user store list are filled before
			// the dialog is first shown.
			OnTabChanged(null, null);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
                        CancelButton = new System.Windows.Forms.Button();
			OkButton = new System.Windows.Forms.Button();
			ClearButton = new System.Windows.Forms.Button();
			FileOpenDialog = new System.Windows.Forms.OpenFileDialog();
			MainTabControl = new System.Windows.Forms.TabControl();
			UserStoreTab = new System.Windows.Forms.TabPage();
			UserAccountGroup = new System.Windows.Forms.GroupBox();
			CurrentUserLabel = new System.Windows.Forms.Label();
			ChangeUserButton = new System.Windows.Forms.Button();
			UserCertificatesGroup = new System.Windows.Forms.GroupBox();
			UserCertificatesList = new System.Windows.Forms.ListView();
			UserIssuedToHeader = new System.Windows.Forms.ColumnHeader();
			UserIssuedByHeader = new System.Windows.Forms.ColumnHeader();
			UserExpirationHeader = new System.Windows.Forms.ColumnHeader();
			UserStoreGroup = new System.Windows.Forms.GroupBox();
			UserStoreComboBox = new System.Windows.Forms.ComboBox();
			SystemStoreTab = new System.Windows.Forms.TabPage();
			SystemCertificatesGroup = new System.Windows.Forms.GroupBox();
			SystemCertificatesList = new System.Windows.Forms.ListView();
			SystemIssuedToHeader = new System.Windows.Forms.ColumnHeader();
			SystemIssuedByHeader = new System.Windows.Forms.ColumnHeader();
			SystemExpirationHeader = new System.Windows.Forms.ColumnHeader();
			SystemStoreGroup = new System.Windows.Forms.GroupBox();
			SystemStoreComboBox = new System.Windows.Forms.ComboBox();
			PfxFileTab = new System.Windows.Forms.TabPage();
			PfxCertificatesGroup = new System.Windows.Forms.GroupBox();
			PfxCertificatesList = new System.Windows.Forms.ListView();
			PfxIssuedToHeader = new System.Windows.Forms.ColumnHeader();
			PfxIssuedByHeader = new System.Windows.Forms.ColumnHeader();
			PfxExpirationHeader = new System.Windows.Forms.ColumnHeader();
			PfxFileGroup = new System.Windows.Forms.GroupBox();
            ShowPasswordCheckBox = new System.Windows.Forms.CheckBox();
			PfxPasswordLabel = new System.Windows.Forms.Label();
			PfxLocationTextBox = new System.Windows.Forms.TextBox();
			PfxPasswordTextBox = new System.Windows.Forms.TextBox();
			PfxOpenButton = new System.Windows.Forms.Button();
			PfxLocationLabel = new System.Windows.Forms.Label();
			PemFileTab = new System.Windows.Forms.TabPage();
			PemFileGroup = new System.Windows.Forms.GroupBox();
			PemPasswordLabel = new System.Windows.Forms.Label();
			PemPasswordTextBox = new System.Windows.Forms.TextBox();
			PemLocationLabel = new System.Windows.Forms.Label();
            PemOpenButton = new System.Windows.Forms.Button();
			PemLocationTextBox = new System.Windows.Forms.TextBox();
			PemBrowseButton = new System.Windows.Forms.Button();
			PemKeyGroup = new System.Windows.Forms.GroupBox();
			PemKeyTextBox = new System.Windows.Forms.TextBox();
			PpkFileTab = new System.Windows.Forms.TabPage();
			PpkFileGroup = new System.Windows.Forms.GroupBox();
			PpkPasswordLabel = new System.Windows.Forms.Label();
			PpkPasswordTextBox = new System.Windows.Forms.TextBox();
			PpkLocationLabel = new System.Windows.Forms.Label();
			PpkOpenButton = new System.Windows.Forms.Button();
			PpkLocationTextBox = new System.Windows.Forms.TextBox();
			PpkBrowseButton = new System.Windows.Forms.Button();
			PpkKeyGroup = new System.Windows.Forms.GroupBox();
			PpkKeyTextBox = new System.Windows.Forms.TextBox();
			PublicKeyTab = new System.Windows.Forms.TabPage();
			PublicKeyDataGroup = new System.Windows.Forms.GroupBox();
			PublicKeyTextBox = new System.Windows.Forms.TextBox();
			PublicKeyGroup = new System.Windows.Forms.GroupBox();
			PublicKeyOpenButton = new System.Windows.Forms.Button();
			PublicKeyLocationTextBox = new System.Windows.Forms.TextBox();
			PublicKeyBrowseButton = new System.Windows.Forms.Button();
			SshPublicKeyTab = new System.Windows.Forms.TabPage();
			SshKeyDataGroup = new System.Windows.Forms.GroupBox();
			SshKeyTextBox = new System.Windows.Forms.TextBox();
			SshKeyGroup = new System.Windows.Forms.GroupBox();
			SshOpenButton = new System.Windows.Forms.Button();
			SshLocationTextBox = new System.Windows.Forms.TextBox();
			SshBrowseButton = new System.Windows.Forms.Button();
			MainTabControl.SuspendLayout();
			UserStoreTab.SuspendLayout();
			UserAccountGroup.SuspendLayout();
			UserCertificatesGroup.SuspendLayout();
			UserStoreGroup.SuspendLayout();
			SystemStoreTab.SuspendLayout();
			SystemCertificatesGroup.SuspendLayout();
			SystemStoreGroup.SuspendLayout();
			PfxFileTab.SuspendLayout();
			PfxCertificatesGroup.SuspendLayout();
			PfxFileGroup.SuspendLayout();
			PemFileTab.SuspendLayout();
			PemFileGroup.SuspendLayout();
			PemKeyGroup.SuspendLayout();
			PpkFileTab.SuspendLayout();
			PpkFileGroup.SuspendLayout();
			PpkKeyGroup.SuspendLayout();
			PublicKeyTab.SuspendLayout();
			PublicKeyDataGroup.SuspendLayout();
			PublicKeyGroup.SuspendLayout();
			SshPublicKeyTab.SuspendLayout();
			SshKeyDataGroup.SuspendLayout();
			SuspendLayout();
			// 
			// CancelButton
			// 
			CancelButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			CancelButton.DialogResult = DialogResult.Cancel;
			CancelButton.Location = new System.Drawing.Point(525, 334);
			CancelButton.Name = "f";
			CancelButton.Size = new System.Drawing.Size(75, 23);
			CancelButton.TabIndex = 6;
			CancelButton.Text = "Cancel";
			// 
			// OkButton
			// 
			OkButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			OkButton.DialogResult = DialogResult.OK;
			OkButton.Location = new System.Drawing.Point(444, 334);
			OkButton.Name = "s";
			OkButton.Size = new System.Drawing.Size(75, 23);
			OkButton.TabIndex = 5;
			OkButton.Text = "OK";
			OkButton.Enabled = false;
			// 
			// ClearButton
			// 
			ClearButton.Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
			ClearButton.Location = new System.Drawing.Point(12, 334);
			ClearButton.Name = "L";
			ClearButton.Size = new System.Drawing.Size(75, 23);
			ClearButton.TabIndex = 6;
			ClearButton.Text = "Clear";
			ClearButton.Click += new System.EventHandler(this.OnClearClick);
			ClearButton.Enabled = false;
			// 
			// MainTabControl
			// 
			MainTabControl.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			MainTabControl.Controls.Add(SystemStoreTab);
			MainTabControl.Controls.Add(UserStoreTab);
			MainTabControl.Controls.Add(PfxFileTab);
			MainTabControl.Controls.Add(PemFileTab);
			MainTabControl.Controls.Add(PpkFileTab);
			MainTabControl.Controls.Add(PublicKeyTab);
			MainTabControl.Controls.Add(SshPublicKeyTab);
			MainTabControl.Location = new System.Drawing.Point(12, 12);
			MainTabControl.Name = "K";
			MainTabControl.SelectedIndex = 0;
			MainTabControl.Size = new System.Drawing.Size(588, 316);
			MainTabControl.TabIndex = 7;
			MainTabControl.SelectedIndexChanged += new System.EventHandler(this.OnTabChanged);
			// 
			// UserStoreTab
			// 
			UserStoreTab.Controls.Add(UserAccountGroup);
			UserStoreTab.Controls.Add(UserCertificatesGroup);
			UserStoreTab.Controls.Add(UserStoreGroup);
			UserStoreTab.Location = new System.Drawing.Point(4, 22);
			UserStoreTab.Name = "R";
			UserStoreTab.Size = new System.Drawing.Size(580, 290);
			UserStoreTab.TabIndex = 1;
			UserStoreTab.Text = "User Store";
			// 
			// UserAccountGroup
			// 
			UserAccountGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			UserAccountGroup.Controls.Add(CurrentUserLabel);
			UserAccountGroup.Controls.Add(ChangeUserButton);
			UserAccountGroup.Location = new System.Drawing.Point(329, 3);
			UserAccountGroup.Name = "YT";
			UserAccountGroup.Size = new System.Drawing.Size(248, 46);
			UserAccountGroup.TabIndex = 1;
			UserAccountGroup.TabStop = false;
			UserAccountGroup.Text = "User Account";
			// 
			// CurrentUserLabel
			// 
			CurrentUserLabel.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			CurrentUserLabel.Location = new System.Drawing.Point(6, 22);
			CurrentUserLabel.Name = "cY";
			CurrentUserLabel.Size = new System.Drawing.Size(155, 18);
			CurrentUserLabel.TabIndex = 0;
			CurrentUserLabel.Text = "Current User";
			// 
			// ChangeUserButton
			// 
			ChangeUserButton.Location = new System.Drawing.Point(167, 17);
			ChangeUserButton.Name = "cc";
			ChangeUserButton.Size = new System.Drawing.Size(75, 23);
			ChangeUserButton.TabIndex = 1;
			ChangeUserButton.Text = "Change...";
			ChangeUserButton.Click += new System.EventHandler(this.OnChangeUserClick);
			// 
			// UserCertificatesGroup
			// 
			UserCertificatesGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			UserCertificatesGroup.Controls.Add(UserCertificatesList);
			UserCertificatesGroup.Location = new System.Drawing.Point(3, 55);
			UserCertificatesGroup.Name = "YV";
			UserCertificatesGroup.Size = new System.Drawing.Size(574, 232);
			UserCertificatesGroup.TabIndex = 2;
			UserCertificatesGroup.TabStop = false;
			UserCertificatesGroup.Text = "Certificates";
			// 
			// UserCertificatesList
			// 
			UserCertificatesList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			UserCertificatesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																			UserIssuedToHeader,
																			UserIssuedByHeader,
																			UserExpirationHeader});
			UserCertificatesList.Location = new System.Drawing.Point(6, 19);
			UserCertificatesList.Name = "YY";
			UserCertificatesList.MultiSelect = false;
			UserCertificatesList.HideSelection = false;
			UserCertificatesList.FullRowSelect = true;			
			UserCertificatesList.Size = new System.Drawing.Size(562, 207);
			UserCertificatesList.TabIndex = 0;
			UserCertificatesList.View = System.Windows.Forms.View.Details;
			UserCertificatesList.Click += new System.EventHandler(this.OnCertificateListClick);
			// 
			// UserIssuedToHeader
			// 
			UserIssuedToHeader.Text = "Issued To";
			UserIssuedToHeader.Width = 204;
			// 
			// UserIssuedByHeader
			// 
			UserIssuedByHeader.Text = "Issued By";
			UserIssuedByHeader.Width = 204;
			// 
			// UserExpirationHeader
			// 
			UserExpirationHeader.Text = "Expiration Date";
			UserExpirationHeader.Width = 150;
			// 
			// UserStoreGroup
			// 
			UserStoreGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			UserStoreGroup.Controls.Add(UserStoreComboBox);
			UserStoreGroup.Location = new System.Drawing.Point(3, 3);
			UserStoreGroup.Name = "Yo";
			UserStoreGroup.Size = new System.Drawing.Size(320, 46);
			UserStoreGroup.TabIndex = 0;
			UserStoreGroup.TabStop = false;
			UserStoreGroup.Text = "Store";
			// 
			// UserStoreComboBox
			// 
			UserStoreComboBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			UserStoreComboBox.Location = new System.Drawing.Point(6, 19);
			UserStoreComboBox.Name = "YE";
			UserStoreComboBox.Size = new System.Drawing.Size(308, 21);
			UserStoreComboBox.TabIndex = 0;
			UserStoreComboBox.SelectedIndexChanged += new System.EventHandler(this.OnUserStoreChanged);
			// 
			// SystemStoreTab
			// 
			SystemStoreTab.Controls.Add(SystemCertificatesGroup);
			SystemStoreTab.Controls.Add(SystemStoreGroup);
			SystemStoreTab.Location = new System.Drawing.Point(4, 22);
			SystemStoreTab.Name = "d";
			SystemStoreTab.Size = new System.Drawing.Size(580, 290);
			SystemStoreTab.TabIndex = 0;
			SystemStoreTab.Text = "System Store";
			// 
			// SystemCertificatesGroup
			// 
			SystemCertificatesGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			SystemCertificatesGroup.Controls.Add(SystemCertificatesList);
			SystemCertificatesGroup.Location = new System.Drawing.Point(3, 55);
			SystemCertificatesGroup.Name = "u";
			SystemCertificatesGroup.Size = new System.Drawing.Size(574, 232);
			SystemCertificatesGroup.TabIndex = 1;
			SystemCertificatesGroup.TabStop = false;
			SystemCertificatesGroup.Text = "Certificates";
			// 
			// SystemCertificatesList
			// 
			SystemCertificatesList.AllowColumnReorder = true;
			SystemCertificatesList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			SystemCertificatesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																		   SystemIssuedToHeader,
																		   SystemIssuedByHeader,
																		   SystemExpirationHeader});
			SystemCertificatesList.Location = new System.Drawing.Point(6, 19);
			SystemCertificatesList.Name = "i";
			SystemCertificatesList.MultiSelect = false;
			SystemCertificatesList.HideSelection = false;
			SystemCertificatesList.FullRowSelect = true;			
			SystemCertificatesList.Size = new System.Drawing.Size(562, 207);
			SystemCertificatesList.TabIndex = 0;
			SystemCertificatesList.View = System.Windows.Forms.View.Details;
			SystemCertificatesList.Click += new System.EventHandler(this.OnCertificateListClick);
			// 
			// SystemIssuedToHeader
			// 
			SystemIssuedToHeader.Text = "Issued To";
			SystemIssuedToHeader.Width = 204;
			// 
			// SystemIssuedByHeader
			// 
			SystemIssuedByHeader.Text = "Issued By";
			SystemIssuedByHeader.Width = 204;
			// 
			// SystemExpirationHeader
			// 
			SystemExpirationHeader.Text = "Expiration Date";
			SystemExpirationHeader.Width = 150;
			// 
			// SystemStoreGroup
			// 
			SystemStoreGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			SystemStoreGroup.Controls.Add(SystemStoreComboBox);
			SystemStoreGroup.Location = new System.Drawing.Point(3, 3);
			SystemStoreGroup.Name = "X";
			SystemStoreGroup.Size = new System.Drawing.Size(574, 46);
			SystemStoreGroup.TabIndex = 0;
			SystemStoreGroup.TabStop = false;
			SystemStoreGroup.Text = "Store";
			// 
			// SystemStoreComboBox
			// 
			SystemStoreComboBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			SystemStoreComboBox.Location = new System.Drawing.Point(6, 19);
			SystemStoreComboBox.Name = "h";
			SystemStoreComboBox.Size = new System.Drawing.Size(562, 21);
			SystemStoreComboBox.TabIndex = 0;
			SystemStoreComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSystemStoreChanged);
			// 
			// PfxFileTab
			// 
			PfxFileTab.Controls.Add(PfxCertificatesGroup);
			PfxFileTab.Controls.Add(PfxFileGroup);
			PfxFileTab.Location = new System.Drawing.Point(4, 22);
			PfxFileTab.Name = "M";
			PfxFileTab.Size = new System.Drawing.Size(580, 290);
			PfxFileTab.TabIndex = 2;
			PfxFileTab.Text = "PFX File";
			// 
			// PfxCertificatesGroup
			// 
			PfxCertificatesGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			PfxCertificatesGroup.Controls.Add(PfxCertificatesList);
			PfxCertificatesGroup.Location = new System.Drawing.Point(3, 83);
			PfxCertificatesGroup.Name = "Yf";
			PfxCertificatesGroup.Size = new System.Drawing.Size(574, 204);
			PfxCertificatesGroup.TabIndex = 1;
			PfxCertificatesGroup.TabStop = false;
			PfxCertificatesGroup.Text = "Certificates";
			// 
			// PfxCertificatesList
			// 
			PfxCertificatesList.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			PfxCertificatesList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																			PfxIssuedToHeader,
																			PfxIssuedByHeader,
																			PfxExpirationHeader});
			PfxCertificatesList.Location = new System.Drawing.Point(6, 19);
			PfxCertificatesList.Name = "Ys";
			PfxCertificatesList.MultiSelect = false;
			PfxCertificatesList.HideSelection = false;
			PfxCertificatesList.FullRowSelect = true;			
			PfxCertificatesList.Size = new System.Drawing.Size(562, 179);
			PfxCertificatesList.TabIndex = 0;
			PfxCertificatesList.View = System.Windows.Forms.View.Details;
			PfxCertificatesList.Click += new System.EventHandler(this.OnCertificateListClick);
			// 
			// PfxIssuedToHeader
			// 
			PfxIssuedToHeader.Text = "Issued To";
			PfxIssuedToHeader.Width = 204;
			// 
			// PfxIssuedByHeader
			// 
			PfxIssuedByHeader.Text = "Issued By";
			PfxIssuedByHeader.Width = 204;
			// 
			// PfxExpirationHeader
			// 
			PfxExpirationHeader.Text = "Expiration Date";
			PfxExpirationHeader.Width = 150;
			// 
			// PfxFileGroup
			// 
			PfxFileGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			PfxFileGroup.Controls.Add(ShowPasswordCheckBox);
			PfxFileGroup.Controls.Add(PfxPasswordLabel);
			PfxFileGroup.Controls.Add(PfxLocationTextBox);
			PfxFileGroup.Controls.Add(PfxPasswordTextBox);
			PfxFileGroup.Controls.Add(PfxOpenButton);
			PfxFileGroup.Controls.Add(PfxLocationLabel);
			PfxFileGroup.Location = new System.Drawing.Point(3, 3);
			PfxFileGroup.Name = "YR";
			PfxFileGroup.Size = new System.Drawing.Size(574, 74);
			PfxFileGroup.TabIndex = 0;
			PfxFileGroup.TabStop = false;
			PfxFileGroup.Text = "PFX File";
			// 
			// ShowPasswordCheckBox
			// 
			ShowPasswordCheckBox.AutoSize = true;
			ShowPasswordCheckBox.Location = new System.Drawing.Point(466, 49);
			ShowPasswordCheckBox.Name = "Y";
			ShowPasswordCheckBox.Size = new System.Drawing.Size(102, 17);
			ShowPasswordCheckBox.TabIndex = 5;
			ShowPasswordCheckBox.Text = "Show Password";
			ShowPasswordCheckBox.UseVisualStyleBackColor = true;
			ShowPasswordCheckBox.CheckedChanged += new System.EventHandler(this.OnShowPasswordChanged);
			// 
			// PfxPasswordLabel
			// 
			PfxPasswordLabel.Location = new System.Drawing.Point(6, 50);
			PfxPasswordLabel.Name = "cN";
			PfxPasswordLabel.Size = new System.Drawing.Size(120, 13);
			PfxPasswordLabel.TabIndex = 3;
			PfxPasswordLabel.Text = "Password (Optional):";
			// 
			// PfxLocationTextBox
			// 
			PfxLocationTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			PfxLocationTextBox.Location = new System.Drawing.Point(132, 18);
			PfxLocationTextBox.Name = "YX";
			PfxLocationTextBox.Size = new System.Drawing.Size(328, 20);
			PfxLocationTextBox.TabIndex = 1;
			// 
			// PfxPasswordTextBox
			// 
			PfxPasswordTextBox.Location = new System.Drawing.Point(132, 47);
			PfxPasswordTextBox.Name = "cg";
			PfxPasswordTextBox.Size = new System.Drawing.Size(328, 20);
			PfxPasswordTextBox.TabIndex = 4;
			PfxPasswordTextBox.UseSystemPasswordChar = true;
			// 
			// PfxOpenButton
			// 
			PfxOpenButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			PfxOpenButton.Location = new System.Drawing.Point(466, 16);
			PfxOpenButton.Name = "YM";
			PfxOpenButton.Size = new System.Drawing.Size(75, 23);
			PfxOpenButton.TabIndex = 2;
			PfxOpenButton.Text = "Open";
			PfxOpenButton.Click += new System.EventHandler(this.OnBrowseClick);
			// 
			// PfxLocationLabel
			// 
			PfxLocationLabel.Location = new System.Drawing.Point(6, 21);
			PfxLocationLabel.Name = "co";
			PfxLocationLabel.Size = new System.Drawing.Size(120, 13);
			PfxLocationLabel.TabIndex = 0;
			PfxLocationLabel.Text = "PFX File Location:";
			// 
			// PemFileTab
			// 
			PemFileTab.Controls.Add(PemFileGroup);
			PemFileTab.Controls.Add(PemKeyGroup);
			PemFileTab.Location = new System.Drawing.Point(4, 22);
			PemFileTab.Name = "w";
			PemFileTab.Size = new System.Drawing.Size(580, 290);
			PemFileTab.TabIndex = 3;
			PemFileTab.Text = "PEM";
			// 
			// PemFileGroup
			// 
			PemFileGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			PemFileGroup.Controls.Add(PemPasswordLabel);
			PemFileGroup.Controls.Add(PemPasswordTextBox);
			PemFileGroup.Controls.Add(PemLocationLabel);
            PemFileGroup.Controls.Add(PemOpenButton);
			PemFileGroup.Controls.Add(PemLocationTextBox);
			PemFileGroup.Controls.Add(PemBrowseButton);
			PemFileGroup.Location = new System.Drawing.Point(3, 3);
			PemFileGroup.Name = "cE";
			PemFileGroup.Size = new System.Drawing.Size(574, 74);
			PemFileGroup.TabIndex = 0;
			PemFileGroup.TabStop = false;
			PemFileGroup.Text = "PEM File";
			// 
			// PemPasswordLabel
			// 
			PemPasswordLabel.Location = new System.Drawing.Point(6, 50);
			PemPasswordLabel.Name = "cT";
			PemPasswordLabel.Size = new System.Drawing.Size(120, 13);
			PemPasswordLabel.TabIndex = 3;
			PemPasswordLabel.Text = "Password (Optional):";
			// 
			// PemPasswordTextBox
			// 
			PemPasswordTextBox.Location = new System.Drawing.Point(132, 47);
			PemPasswordTextBox.Name = "cf";
			PemPasswordTextBox.Size = new System.Drawing.Size(200, 20);
			PemPasswordTextBox.TabIndex = 4;
			PemPasswordTextBox.UseSystemPasswordChar = true;
			// 
			// PemLocationLabel
			// 
			PemLocationLabel.Location = new System.Drawing.Point(6, 21);
			PemLocationLabel.Name = "cs";
			PemLocationLabel.Size = new System.Drawing.Size(120, 13);
			PemLocationLabel.TabIndex = 0;
			PemLocationLabel.Text = "PEM File Location:";
			// 
			// PemOpenButton
			// 
			PemOpenButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            PemOpenButton.Location = new System.Drawing.Point(493, 45);
			PemOpenButton.Name = "bPEMOpen";
			PemOpenButton.Size = new System.Drawing.Size(75, 23);
			PemOpenButton.TabIndex = 5;
			PemOpenButton.Text = "Open";
			PemOpenButton.Click += new System.EventHandler(this.OnOpenClick);
			// 
			// PemLocationTextBox
			// 
			PemLocationTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			PemLocationTextBox.Location = new System.Drawing.Point(132, 18);
			PemLocationTextBox.Name = "cK";
			PemLocationTextBox.Size = new System.Drawing.Size(355, 20);
			PemLocationTextBox.TabIndex = 1;
			// 
			// PemBrowseButton
			// 
			PemBrowseButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
            PemBrowseButton.Location = new System.Drawing.Point(493, 16);
			PemBrowseButton.Name = "bPEMBrowse";
			PemBrowseButton.Size = new System.Drawing.Size(75, 23);
			PemBrowseButton.TabIndex = 2;
			PemBrowseButton.Text = "Browse...";
			PemBrowseButton.Click += new System.EventHandler(this.OnBrowseClick);
			// 
			// PemKeyGroup
			// 
			PemKeyGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			PemKeyGroup.Controls.Add(PemKeyTextBox);
			PemKeyGroup.Location = new System.Drawing.Point(3, 83);
			PemKeyGroup.Name = "Yw";
			PemKeyGroup.Size = new System.Drawing.Size(574, 204);
			PemKeyGroup.TabIndex = 1;
			PemKeyGroup.TabStop = false;
			PemKeyGroup.Text = "PEM-Encoded Key";
			// 
			// PemKeyTextBox
			// 
			PemKeyTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			PemKeyTextBox.Font = new System.Drawing.Font("Courier New", 8.25f);
			PemKeyTextBox.Location = new System.Drawing.Point(6, 19);
			PemKeyTextBox.Multiline = true;
			PemKeyTextBox.Name = "Yp";
			PemKeyTextBox.ScrollBars = ScrollBars.Both;
			PemKeyTextBox.Size = new System.Drawing.Size(562, 179);
			PemKeyTextBox.TabIndex = 0;
			// 
			// PpkFileTab
			// 
			PpkFileTab.Controls.Add(PpkFileGroup);
			PpkFileTab.Controls.Add(PpkKeyGroup);
			PpkFileTab.Location = new System.Drawing.Point(4, 22);
			PpkFileTab.Name = "p";
			PpkFileTab.Size = new System.Drawing.Size(580, 290);
			PpkFileTab.TabIndex = 3;
			PpkFileTab.Text = "PPK";
			// 
			// PpkFileGroup
			// 
			PpkFileGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			PpkFileGroup.Controls.Add(PpkPasswordLabel);
			PpkFileGroup.Controls.Add(PpkPasswordTextBox);
			PpkFileGroup.Controls.Add(PpkLocationLabel);
			PpkFileGroup.Controls.Add(PpkOpenButton);
			PpkFileGroup.Controls.Add(PpkLocationTextBox);
			PpkFileGroup.Controls.Add(PpkBrowseButton);
			PpkFileGroup.Location = new System.Drawing.Point(3, 3);
			PpkFileGroup.Name = "cR";
			PpkFileGroup.Size = new System.Drawing.Size(574, 74);
			PpkFileGroup.TabIndex = 0;
			PpkFileGroup.TabStop = false;
			PpkFileGroup.Text = "PPK File";
			// 
			// PpkPasswordLabel
			// 
			PpkPasswordLabel.Location = new System.Drawing.Point(6, 50);
			PpkPasswordLabel.Name = "cM";
			PpkPasswordLabel.Size = new System.Drawing.Size(120, 13);
			PpkPasswordLabel.TabIndex = 3;
			PpkPasswordLabel.Text = "Password (Optional):";
			// 
			// PpkPasswordTextBox
			// 
			PpkPasswordTextBox.Location = new System.Drawing.Point(132, 47);
			PpkPasswordTextBox.Name = "cw";
			PpkPasswordTextBox.Size = new System.Drawing.Size(200, 20);
			PpkPasswordTextBox.TabIndex = 4;
			PpkPasswordTextBox.UseSystemPasswordChar = true;
			// 
			// PpkLocationLabel
			// 
			PpkLocationLabel.Location = new System.Drawing.Point(6, 21);
			PpkLocationLabel.Name = "cp";
			PpkLocationLabel.Size = new System.Drawing.Size(120, 13);
			PpkLocationLabel.TabIndex = 0;
			PpkLocationLabel.Text = "PPK File Location:";
			// 
			// PpkOpenButton
			// 
			PpkOpenButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			PpkOpenButton.Location = new System.Drawing.Point(493, 45);
			PpkOpenButton.Name = "bPPKOpen";
			PpkOpenButton.Size = new System.Drawing.Size(75, 23);
			PpkOpenButton.TabIndex = 5;
			PpkOpenButton.Text = "Open";
			PpkOpenButton.Click += new System.EventHandler(this.OnOpenClick);
			// 
			// PpkLocationTextBox
			// 
			PpkLocationTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			PpkLocationTextBox.Location = new System.Drawing.Point(132, 18);
			PpkLocationTextBox.Name = "cB";
			PpkLocationTextBox.Size = new System.Drawing.Size(355, 20);
			PpkLocationTextBox.TabIndex = 1;
			// 
			// PpkBrowseButton
			// 
			PpkBrowseButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			PpkBrowseButton.Location = new System.Drawing.Point(493, 16);
			PpkBrowseButton.Name = "bPPKBrowse";
			PpkBrowseButton.Size = new System.Drawing.Size(75, 23);
			PpkBrowseButton.TabIndex = 2;
			PpkBrowseButton.Text = "Browse...";
			PpkBrowseButton.Click += new System.EventHandler(this.OnBrowseClick);
			// 
			// PpkKeyGroup
			// 
			PpkKeyGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			PpkKeyGroup.Controls.Add(PpkKeyTextBox);
			PpkKeyGroup.Location = new System.Drawing.Point(3, 83);
			PpkKeyGroup.Name = "Ya";
			PpkKeyGroup.Size = new System.Drawing.Size(574, 204);
			PpkKeyGroup.TabIndex = 1;
			PpkKeyGroup.TabStop = false;
			PpkKeyGroup.Text = "PEM-Encoded Key";
			// 
			// PpkKeyTextBox
			// 
			PpkKeyTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			PpkKeyTextBox.Font = new System.Drawing.Font("Courier New", 8.25f);
			PpkKeyTextBox.Location = new System.Drawing.Point(6, 19);
			PpkKeyTextBox.Multiline = true;
			PpkKeyTextBox.Name = "YB";
			PpkKeyTextBox.ScrollBars = ScrollBars.Both;
			PpkKeyTextBox.Size = new System.Drawing.Size(562, 179);
			PpkKeyTextBox.TabIndex = 0;
			// 
			// PublicKeyTab
			// 
			PublicKeyTab.Controls.Add(PublicKeyDataGroup);
			PublicKeyTab.Controls.Add(PublicKeyGroup);
			PublicKeyTab.Location = new System.Drawing.Point(4, 22);
			PublicKeyTab.Name = "a";
			PublicKeyTab.Size = new System.Drawing.Size(580, 290);
			PublicKeyTab.TabIndex = 4;
			PublicKeyTab.Text = "Public Key / Certificate";
			// 
			// PublicKeyDataGroup
			// 
			PublicKeyDataGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			PublicKeyDataGroup.Controls.Add(PublicKeyTextBox);
			PublicKeyDataGroup.Location = new System.Drawing.Point(3, 55);
			PublicKeyDataGroup.Name = "Yu";
			PublicKeyDataGroup.Size = new System.Drawing.Size(574, 232);
			PublicKeyDataGroup.TabIndex = 1;
			PublicKeyDataGroup.TabStop = false;
			PublicKeyDataGroup.Text = "Public Key Data";
			// 
			// PublicKeyTextBox
			// 
			PublicKeyTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			PublicKeyTextBox.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			PublicKeyTextBox.Location = new System.Drawing.Point(6, 19);
			PublicKeyTextBox.Multiline = true;
			PublicKeyTextBox.Name = "Yh";
			PublicKeyTextBox.ScrollBars = ScrollBars.Both;
			PublicKeyTextBox.Size = new System.Drawing.Size(562, 207);
			PublicKeyTextBox.TabIndex = 0;
			PublicKeyTextBox.ModifiedChanged += new System.EventHandler(this.OnPublicKeyTextChanged);
			// 
			// PublicKeyGroup
			// 
			PublicKeyGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			PublicKeyGroup.Controls.Add(PublicKeyOpenButton);
			PublicKeyGroup.Controls.Add(PublicKeyLocationTextBox);
			PublicKeyGroup.Controls.Add(PublicKeyBrowseButton);
			PublicKeyGroup.Location = new System.Drawing.Point(3, 3);
			PublicKeyGroup.Name = "Yi";
			PublicKeyGroup.Size = new System.Drawing.Size(574, 46);
			PublicKeyGroup.TabIndex = 0;
			PublicKeyGroup.TabStop = false;
			PublicKeyGroup.Text = "Public Key";
			// 
			// PublicKeyOpenButton
			// 
			PublicKeyOpenButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			PublicKeyOpenButton.Location = new System.Drawing.Point(493, 17);
			PublicKeyOpenButton.Name = "Yq";
			PublicKeyOpenButton.Size = new System.Drawing.Size(75, 23);
			PublicKeyOpenButton.TabIndex = 2;
			PublicKeyOpenButton.Text = "Open";
			PublicKeyOpenButton.Click += new System.EventHandler(this.OnOpenClick);
			// 
			// PublicKeyLocationTextBox
			// 
			PublicKeyLocationTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			PublicKeyLocationTextBox.Location = new System.Drawing.Point(6, 19);
			PublicKeyLocationTextBox.Name = "Yz";
			PublicKeyLocationTextBox.Size = new System.Drawing.Size(400, 20);
			PublicKeyLocationTextBox.TabIndex = 0;
			// 
			// PublicKeyBrowseButton
			// 
			PublicKeyBrowseButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			PublicKeyBrowseButton.Location = new System.Drawing.Point(412, 17);
			PublicKeyBrowseButton.Name = "Yj";
			PublicKeyBrowseButton.Size = new System.Drawing.Size(75, 23);
			PublicKeyBrowseButton.TabIndex = 1;
			PublicKeyBrowseButton.Text = "Browse...";
			PublicKeyBrowseButton.Click += new System.EventHandler(this.OnBrowseClick);
			// 
			// SshPublicKeyTab
			// 
			SshPublicKeyTab.Controls.Add(SshKeyGroup);
			SshPublicKeyTab.Controls.Add(SshKeyDataGroup);
			SshPublicKeyTab.Location = new System.Drawing.Point(4, 22);
			SshPublicKeyTab.Name = "B";
			SshPublicKeyTab.Size = new System.Drawing.Size(580, 290);
			SshPublicKeyTab.TabIndex = 5;
			SshPublicKeyTab.Text = "SSH Public Key";
			// 
			// SshKeyDataGroup
			// 
			SshKeyDataGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			SshKeyDataGroup.Controls.Add(SshKeyTextBox);
			SshKeyDataGroup.Location = new System.Drawing.Point(3, 55);
			SshKeyDataGroup.Name = "cu";
			SshKeyDataGroup.Size = new System.Drawing.Size(574, 232);
			SshKeyDataGroup.TabIndex = 1;
			SshKeyDataGroup.TabStop = false;
			SshKeyDataGroup.Text = "SSH Public Key Data";
			// 
			// SshKeyTextBox
			// 
			SshKeyTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
			SshKeyTextBox.Font = new System.Drawing.Font("Courier New", 8.25f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			SshKeyTextBox.Location = new System.Drawing.Point(6, 19);
			SshKeyTextBox.Multiline = true;
			SshKeyTextBox.Name = "ch";
			SshKeyTextBox.ScrollBars = ScrollBars.Both;
			SshKeyTextBox.Size = new System.Drawing.Size(562, 207);
			SshKeyTextBox.TabIndex = 0;
			SshKeyTextBox.ModifiedChanged += new System.EventHandler(this.OnSshKeyTextChanged);
			// 
			// SshKeyGroup
			// 
			SshKeyGroup.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			SshKeyGroup.Controls.Add(SshOpenButton);
			SshKeyGroup.Controls.Add(SshLocationTextBox);
			SshKeyGroup.Controls.Add(SshBrowseButton);
			SshKeyGroup.Location = new System.Drawing.Point(3, 3);
			SshKeyGroup.Name = "ci";
			SshKeyGroup.Size = new System.Drawing.Size(574, 46);
			SshKeyGroup.TabIndex = 0;
			SshKeyGroup.TabStop = false;
			SshKeyGroup.Text = "SSH Public Key";
			// 
			// SshOpenButton
			// 
			SshOpenButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			SshOpenButton.Location = new System.Drawing.Point(493, 17);
			SshOpenButton.Name = "cq";
			SshOpenButton.Size = new System.Drawing.Size(75, 23);
			SshOpenButton.TabIndex = 2;
			SshOpenButton.Text = "Open";
			SshOpenButton.Click += new System.EventHandler(this.OnOpenClick);
			// 
			// SshLocationTextBox
			// 
			SshLocationTextBox.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
			SshLocationTextBox.Location = new System.Drawing.Point(6, 19);
			SshLocationTextBox.Name = "cz";
			SshLocationTextBox.Size = new System.Drawing.Size(400, 20);
			SshLocationTextBox.TabIndex = 0;
			// 
			// SshBrowseButton
			// 
			SshBrowseButton.Anchor = (AnchorStyles.Top | AnchorStyles.Right);
			SshBrowseButton.Location = new System.Drawing.Point(412, 17);
			SshBrowseButton.Name = "cj";
			SshBrowseButton.Size = new System.Drawing.Size(75, 23);
			SshBrowseButton.TabIndex = 1;
			SshBrowseButton.Text = "Browse...";
			SshBrowseButton.Click += new System.EventHandler(this.OnBrowseClick);
			// 
			// CertificateSelectorForm
			// 
			AcceptButton = OkButton;
			base.CancelButton = CancelButton;
			ClientSize = new System.Drawing.Size(612, 369);
			Controls.Add(MainTabControl);
			Controls.Add(OkButton);
			Controls.Add(ClearButton);
			Controls.Add(CancelButton);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Name = "CertificateSelectorForm";
			StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			Text = "Select a Public Key or Certificate";
			MainTabControl.ResumeLayout(false);
			UserStoreTab.ResumeLayout(false);
			UserAccountGroup.ResumeLayout(false);
			UserCertificatesGroup.ResumeLayout(false);
			UserStoreGroup.ResumeLayout(false);
			SystemStoreTab.ResumeLayout(false);
			SystemCertificatesGroup.ResumeLayout(false);
			SystemStoreGroup.ResumeLayout(false);
			PfxFileTab.ResumeLayout(false);
			PfxCertificatesGroup.ResumeLayout(false);
			PfxFileGroup.ResumeLayout(false);
			PfxFileGroup.PerformLayout();
			PemFileTab.ResumeLayout(false);
			PemFileGroup.ResumeLayout(false);
			PemFileGroup.PerformLayout();
			PemKeyGroup.ResumeLayout(false);
			PemKeyGroup.PerformLayout();
			PpkFileTab.ResumeLayout(false);
			PpkFileGroup.ResumeLayout(false);
			PpkFileGroup.PerformLayout();
			PpkKeyGroup.ResumeLayout(false);
			PpkKeyGroup.PerformLayout();
			PublicKeyTab.ResumeLayout(false);
			PublicKeyDataGroup.ResumeLayout(false);
			PublicKeyDataGroup.PerformLayout();
			PublicKeyGroup.ResumeLayout(false);
			PublicKeyGroup.PerformLayout();
			SshPublicKeyTab.ResumeLayout(false);
			SshKeyDataGroup.ResumeLayout(false);
			SshKeyDataGroup.PerformLayout();
			SshKeyGroup.ResumeLayout(false);
			SshKeyGroup.PerformLayout();
			ResumeLayout(false);
		}

		/// <summary>
		/// Only the three store lists lose their selection; the key tabs keep their text, but
		/// selectedEntry is dropped so the dialog returns no entry.
		/// </summary>
		private void OnClearClick(object b, System.EventArgs e)
		{
			// Clearing SelectedItems raises no Click, so OnCertificateListClick does not put an
			// entry back.
			UserCertificatesList.SelectedItems.Clear();
			PfxCertificatesList.SelectedItems.Clear();
			SystemCertificatesList.SelectedItems.Clear();

			// storeController keeps whatever entry was last passed to its b() method on a click.
			this.selectedEntry = null;

			ClearButton.Enabled = false;
		}

		/// <summary>
		/// Also called directly with null arguments from the constructor and ApplySelectedEntry.
		/// Only the two store tabs reload anything; the file and key tabs keep their fields.
		/// </summary>
		private void OnTabChanged(object b, System.EventArgs e)
		{
			// Stops the designer from calling into storeController while the form is being edited.
			if(this.DesignMode)
        		return;

			// Default state. Enabled again once a certificate or key is selected.
			OkButton.Enabled = false;

			// Reloading store names selects the first store, which in turn lists and auto-selects
			// its first certificate, so OK may be enabled again straight away.
			if( MainTabControl.SelectedTab == SystemStoreTab )
			{
				// Type 1 matches the store type that OnSystemStoreChanged passes to OpenStore.
				LoadStoreNames(1, SystemStoreComboBox);
			}
			else if( MainTabControl.SelectedTab == UserStoreTab )
			{
				LoadUserStores();
			}
		}

		void ICertificateReceiver.M(byte[] pvCertBytes, string pcIssuer, string pcSubject, string pcEnhancedKeyUsageList,
			int piExtendedKeyUsage, int piFinalError)
		{
			// This method is not used
		}

		/// <summary>
		/// Certificates are collected here while storeController.d() enumerates the open store;
		/// ListCertificates clears the list before and after, so entries never leak between stores.
		/// </summary>
		void ICertificateReceiver.M(byte[]  pvCertBytes, string pcIssuer, string pcSubject, string pcEnhancedKeyUsageList,
			bool pbHasPrivateKey)
		{
			// A valid private key is required if we're using this form to retrieve a private key.
			if(privateKeyMode && !pbHasPrivateKey)
				return;

            // The entry is built from storeController state at the moment of the callback plus the
            // subject, so it must run while the store being listed is still the open one.
            certificates.Add(new CertificateData(storeController.b(), storeController.J(), storeController.S(), pcSubject));
		}

		void ICertificateReceiver.M(string pcCACertsPath, int piCertStoreType, string pcCertStorePassword,
			int piCertStore)
		{
			// This method is not used
		}
		
		void ICertificateReceiver.M(int piInfoType, string pcInfo)
		{
			// This method is not used
		}

		void ICertificateReceiver.M(string pcStore)
		{
			// Names are kept in arrival order, which becomes the combo box order, so the first
			// name reported is the one selected by default.
			this.storeNames.Add(pcStore);
		}

        void LoadUserStores()
        {
            // An empty domain name shows just the user name, without a leading backslash.
            string ns = System.Environment.UserDomainName;
            string un = System.Environment.UserName;

            if(ns.Length > 0)
            {
                CurrentUserLabel.Text = ns + "\\" + un;
            }
            else
            {
                CurrentUserLabel.Text = un;
            }

            // Type 0 matches OnUserStoreChanged; this is called again after a successful user
            // change.
            LoadStoreNames(0, UserStoreComboBox);
        }

		/// <summary>
		/// Store names arrive through the receiver callback during storeController.i() or l(), so
		/// storeNames must be empty before the call and is emptied afterwards. Store type 0 lists
		/// user stores and 1 system stores; any other type only clears the combo box.
		/// </summary>
		void LoadStoreNames(int aStoreType, System.Windows.Forms.ComboBox aList)
		{
			string lStore;

			storeNames.Clear();

			aList.Items.Clear();

			// Same ordering as OpenStore: the store type is set before the names are requested.
			storeController.v(aStoreType);

			switch(aStoreType)
			{
				case 0:
					storeController.i();
					break;
				case 1:
					storeController.l();
					break;
			}

			// The cast cannot fail, since the single-string receiver overload is the only place
			// that adds to storeNames.
			foreach(System.Object lStoreName in this.storeNames)
			{
				lStore = (string)lStoreName;
				aList.Items.Add(lStore);
			}

			if(aList.Items.Count > 0)
			{
				// Setting the index raises SelectedIndexChanged, which opens the first store and
				// lists its certificates. With no stores the list view keeps its old contents.
				aList.SelectedIndex = 0;
			}

			storeNames.Clear();
		}

		/// <summary>
		/// The type must be set before the password and store, since both apply to the current
		/// store type. Pass an empty password for the user and system stores.
		/// </summary>
		void OpenStore(int storeType, string store, string password)
		{
			storeController.v(storeType);

			storeController.S(password);
			// The store name passes through EncodingHelper.ef before A(), while the password goes
			// to S() unchanged.
			storeController.A(EncodingHelper.ef(store));
		}


		void OnUserStoreChanged(object sender, System.EventArgs e)
		{
			// SelectedItem is one of the strings added by LoadStoreNames; the empty string is the
			// password for store types 0 and 1.
			OpenStore(0, (string)((System.Windows.Forms.ComboBox)sender).SelectedItem, "");
			ListCertificates(UserCertificatesList);
		}

		void OnSystemStoreChanged(object sender, System.EventArgs e)
		{
			OpenStore(1, (string)((System.Windows.Forms.ComboBox)sender).SelectedItem, "");
			ListCertificates(SystemCertificatesList);
		}

		/// <summary>
		/// Rebuilds the list from whatever store was last opened with OpenStore; the store must be
		/// opened first or the previous store's certificates are listed. The first certificate is
		/// selected automatically, which enables OK and Clear.
		/// </summary>
		void ListCertificates(System.Windows.Forms.ListView list)
		{
			list.Items.Clear();
			list.Focus();

			// Must be cleared before enumeration because the receiver callback appends to this
			// list during storeController.d().
			certificates.Clear();

			storeController.d();

			foreach(CertificateData entry in certificates)
			{
				System.Windows.Forms.ListViewItem item = new System.Windows.Forms.ListViewItem();

				// The columns follow the designer order: tK() under Issued To, tv() under Issued
				// By and the formatted tF() under Expiration Date. A tF() value in another format
				// throws here and leaves the items added so far; the buffer is emptied again at
				// the start of the next listing.
				item.Text = entry.tK();
				item.SubItems.Add(entry.tv());
				item.SubItems.Add(FormatExpirationDate(entry.tF()));

				// The Tag carries the entry so that clicks and SelectCertificate can recover it
				// from the item.
				item.Tag = entry;

				list.Items.Add(item);
			}

			certificates.Clear();

			// An empty store adds no items and leaves selectedEntry and the buttons as they were.
			if(list.Items.Count > 0)
			{
				// Auto-selecting the first item sets selectedEntry without notifying
				// storeController, unlike a user click.
				SelectCertificate(list, (CertificateData)list.Items[0].Tag);
			}
		}

		void OnCertificateListClick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.ListView list = sender as System.Windows.Forms.ListView;

			// A click on empty space leaves no selected item, so the current choice is kept.
			if(list != null && list.SelectedItems.Count > 0)
			{
				this.selectedEntry = (CertificateData)list.SelectedItems[0].Tag;

				storeController.b(this.selectedEntry);

				ClearButton.Enabled = OkButton.Enabled = true;
			}
		}

		/// <summary>
		/// Matches by the value returned from tK(), not by reference, because the target usually
		/// comes from an earlier session. Every matching item is selected; since MultiSelect is off
		/// the last match wins for selectedEntry.
		/// </summary>
		void SelectCertificate(System.Windows.Forms.ListView list, CertificateData target)
		{
			list.SelectedItems.Clear();
			list.Focus();

			foreach(System.Windows.Forms.ListViewItem item in list.Items)
			{
				CertificateData entry = (CertificateData)item.Tag;

				if(EncodingHelper.f(target.tK(), entry.tK()))
				{
					item.Selected = true;
					item.Focused = true;

					this.selectedEntry = entry;

					ClearButton.Enabled = OkButton.Enabled = true;
				}
			}
		}

		void OnBrowseClick(object sender, System.EventArgs e)
		{
			// The PFX Open button is wired to this handler rather than OnOpenClick, so choosing a
			// file also opens and lists it in one step.
			if(sender == PfxOpenButton)
			{
				// A failed open, usually from a missing or wrong password, falls through to the
				// password prompt rather than an error message.
				if(BrowseForFile(PfxLocationTextBox, "PFX Files (*.pfx;*.p12)|*.pfx;*.p12"))
				{
					try
					{
						// The password already typed is tried first; the prompt only appears if
						// this attempt throws.
						OpenStore(2, PfxLocationTextBox.Text, PfxPasswordTextBox.Text);
						ListCertificates(PfxCertificatesList);
					}
					catch(System.Exception)
					{
						PromptForPfxPassword();
					}
				}
			}
			else if(sender == PublicKeyBrowseButton)
			{
				BrowseForFile(PublicKeyLocationTextBox, "Certificate Files (*.cer;*.der)|*.cer;*.der");
			}
			else if(sender == SshBrowseButton)
			{
				BrowseForFile(SshLocationTextBox, "SSH Public Key Files (*)|*");
			}
			else if(sender == PpkBrowseButton)
			{
				BrowseForFile(PpkLocationTextBox, "PuTTY Private Key Files (*.ppk)|*.ppk");
			}
			else if(privateKeyMode == true)
			{
				BrowseForFile(PemLocationTextBox, "Private Key Files (*.pem;*.priv)|*.pem;*.priv");
			}
			else
			{
				BrowseForFile(PemLocationTextBox, "Public Key Files (*.pem;*.pub)|*.pem;*.pub|Private Key Files (*.priv)|*.priv");
			}
		}

		/// <summary>
		/// Repeats the password prompt until the PFX opens or the user cancels; any exception from
		/// opening or listing counts as a wrong password. The password box is only updated on
		/// success.
		/// </summary>
		void PromptForPfxPassword()
		{
			bool lOpened = false;
			// One prompt form serves every attempt and is disposed once the loop ends.
			PasswordPromptForm lFrom = new PasswordPromptForm();
			
			while(!lOpened)
			{
				try
				{
					if(DialogResult.OK == lFrom.ShowDialog(this))
					{
						OpenStore(2, PfxLocationTextBox.Text, lFrom.p());

						ListCertificates(PfxCertificatesList);

						lOpened = true;
					}
					else
					{
						break;
					}
				}
				catch
				{
					// The exception is dropped and the loop shows the prompt again; Cancel is the
					// only way out without success.
					lOpened = false;
				}
			}

			// Read after the loop, so on success this is the password that opened the file; on
			// cancel the box keeps its old text.
			if(lOpened) PfxPasswordTextBox.Text = lFrom.p();

			lFrom.Dispose();
		}

		bool BrowseForFile(System.Windows.Forms.TextBox target, string filter)
		{
			// For example "PFX Files (*.pfx;*.p12)|*.pfx;*.p12" becomes two filter entries, PFX
			// files then All Files, and every call ends with the All Files entry.
			FileOpenDialog.Filter = filter + "|All Files (*.*)|*.*";

			if(FileOpenDialog.ShowDialog() == DialogResult.OK)
			{
				// The text box changes only on OK; returning false on cancel keeps the PFX branch
				// from trying to open anything.
				target.Text = FileOpenDialog.FileName;				
				return true;
			}
			else
			{
				return false;
			}
		}

		void ShowPemKey(CertificateData entry)
		{
			// The PEM fields are refilled from the entry: the location from m(), the password from
			// w() and the key text from th().
			PemLocationTextBox.Text = EncodingHelper.ek(entry.m());
			PemPasswordTextBox.Text = entry.w();
			PemKeyTextBox.Text = entry.th();

			// Appends the second key part only when present, so a key with one part shows no
			// trailing blank line.
			string c = EncodingHelper.ek(entry.i());
         	if(c.Length > 0)
				PemKeyTextBox.Text += "\r\n" + c;

			this.selectedEntry = entry;

			ClearButton.Enabled = OkButton.Enabled = true;
		}

		void ShowPpkKey(CertificateData entry)
		{
			// Same layout as ShowPemKey, written into the PPK fields.
			PpkLocationTextBox.Text = EncodingHelper.ek(entry.m());
			PpkPasswordTextBox.Text = entry.w();
			PpkKeyTextBox.Text = entry.th();
			string c = EncodingHelper.ek(entry.i());
         	if(c.Length > 0)
				PpkKeyTextBox.Text += "\r\n" + c;

			this.selectedEntry = entry;

			ClearButton.Enabled = OkButton.Enabled = true;
		}

		/// <summary>
		/// Handles ModifiedChanged, so it runs only on user edits; ShowPublicKey resets Modified to
		/// stop the rewritten text from firing this again. Empty text clears the selection and
		/// disables OK.
		/// </summary>
		void OnPublicKeyTextChanged(object sender, System.EventArgs e)
		{
			if(PublicKeyTextBox.Modified)
			{
				try
				{
					string lC = PublicKeyTextBox.Text;

					if(lC.Length == 0)
					{
						ShowPublicKey(null);
					}
					else
					{
						// The pasted text passes through EncodingHelper.ef before the
						// single-argument constructor; if construction throws, the message box
						// appears and selectedEntry keeps its previous value.
						ShowPublicKey(new CertificateData(EncodingHelper.ef(lC)));
					}
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(this, ex.Message, "Error Parsing Public Key Data", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		void ShowPublicKey(CertificateData entry)
		{
			if(entry != null)
			{
				// Type 8 carries a file location with the key data held separately; other types
				// keep the data itself in m().
				if(entry.n() == 8)
				{
					// Rewriting both boxes here changes Text, but Modified is reset below so
					// OnPublicKeyTextChanged ignores it.
					PublicKeyLocationTextBox.Text = EncodingHelper.ek(entry.m());
					PublicKeyTextBox.Text = EncodingHelper.ek(entry.i());
				}
				else
				{
					PublicKeyLocationTextBox.Text = "";
					PublicKeyTextBox.Text = EncodingHelper.ek(entry.m());
				}	

				ClearButton.Enabled = OkButton.Enabled = true;
			}
			else
			{
				ClearButton.Enabled = OkButton.Enabled = false;
			}

			PublicKeyTextBox.Modified = false;
			this.selectedEntry = entry;
		}

		/// <summary>
		/// Same pattern as the public key box: Modified is reset in ShowSshKey so programmatic text
		/// changes are ignored. Pasted data is stored as type 10, a file opened through the button
		/// as type 13.
		/// </summary>
		void OnSshKeyTextChanged(object sender, System.EventArgs e)
		{
			if(SshKeyTextBox.Modified)
			{
				try
				{
					string lC = SshKeyTextBox.Text;

					if(lC.Length == 0)
					{
						ShowSshKey(null);
					}
					else
					{
						ShowSshKey(new CertificateData(10, EncodingHelper.ef(lC), "", "*"));
					}
				}
				catch(System.Exception ex)
				{
					MessageBox.Show(this, ex.Message, "Error Parsing SSH Public Key Data", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
		}

		void ShowSshKey(CertificateData entry)
		{
			if(entry != null)
			{
				// Both pasted and opened SSH entries show the text from i(), not from m().
				SshKeyTextBox.Text = EncodingHelper.ek(entry.i());

				ClearButton.Enabled = OkButton.Enabled = true;
			}
			else
			{
				ClearButton.Enabled = OkButton.Enabled = false;
			}

			SshKeyTextBox.Modified = false;
			this.selectedEntry = entry;
		}

		void OnOpenClick(object sender, System.EventArgs e)
		{
			try
			{
				// Each Open builds a new entry from the current field text, so editing a location
				// without pressing Open leaves selectedEntry unchanged.
				if(sender == PemOpenButton)
				{
					ShowPemKey(new CertificateData(6, PemLocationTextBox.Text, PemPasswordTextBox.Text, "*"));
				}
				else if(sender == PpkOpenButton)
				{
					ShowPpkKey(new CertificateData(14, PpkLocationTextBox.Text, PpkPasswordTextBox.Text, "*"));
				}
				else if(sender == PublicKeyOpenButton)
				{
					ShowPublicKey(new CertificateData(PublicKeyLocationTextBox.Text));
				}
				else if(sender == SshOpenButton)
				{
					ShowSshKey(new CertificateData(13, SshLocationTextBox.Text, "", "*"));
				}
			}
			catch(System.Exception ex)
			{
				// When construction fails, the previous selection and button states stay as they
				// were.
				MessageBox.Show(this, ex.Message, "Error Opening File", MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
		}

        /// <summary>
        /// On any failure the user manager is reset with k() before the error is shown, so a
        /// half-applied switch does not remain.
        /// </summary>
        void OnChangeUserClick(object b, System.EventArgs e)
        {
            try
            {
                UserChangeForm lForm = new UserChangeForm();
                lForm.A(GetResourceManager());

                if(lForm.ShowDialog(this) == DialogResult.OK)
                {                
                    // The values from the dialog's b() and v() go to userManager.g, and the user
                    // stores are then reloaded for the label and list.
                    userManager.g(lForm.b(), lForm.v());

                    LoadUserStores();
                }
            }
            catch(System.Exception ex)
            {
                userManager.k();

                MessageBox.Show(this, ex.Message,
                "Failed User Change", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        void OnShowPasswordChanged(object b, System.EventArgs e)
        {
            // The sender check keeps the handler from acting on any other control it might be
            // attached to.
            if(b == ShowPasswordCheckBox)
            {
                // Only the PFX password box is affected; the PEM and PPK password boxes always
                // stay masked.
                PfxPasswordTextBox.UseSystemPasswordChar = !ShowPasswordCheckBox.Checked;
            }
        }
	}
}
