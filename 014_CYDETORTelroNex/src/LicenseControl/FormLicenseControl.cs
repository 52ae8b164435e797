/*
 * Dialog that chooses whether licensing is enforced by a license code or by a USB dongle, either
 * local or on a remote server. On load it reads the control type, dongle server name and port from
 * the database registry into the editors. On OK it tests the chosen dongle, writes the settings
 * back to the registry and then calls ModuleControl's non-public LoadModuleLicense by reflection
 * to apply them. Two pairs of check editors act as radio groups whose handlers enable only the
 * controls relevant to the current choice.
 */
namespace CYDETOR.TelroNex.LicenseControl
{
	#region Using Directives
	//----------------------------------------------------------------------------

    using System;
    using System.Text;
    using System.Windows.Forms;
    using CYDETOR.Data;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.XtraUtils;
    using CYDETOR.TelroNex.Authentication;
    using System.Reflection;
    using CYDETOR.TelroNex.DG;
    using CYDETOR.Application;
    using CYDETOR.Localization;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.TelroNex.RegistryID.AccountBookControl;
    using CYDETOR.TelroNex.Tools;
    using CYDETOR.TelroNex.Help;

	//----------------------------------------------------------------------------
	#endregion

	public class FormLicenseControl : DevExpress.XtraEditors.XtraForm
	{
		#region Private Local Variables
		//-----------------------------------------------------------------------
        private DevExpress.XtraEditors.CheckEdit ckEdtControlledByLicenseCode;
        private DevExpress.XtraEditors.CheckEdit ckEdtControlledByDongle;
        private DevExpress.XtraEditors.SimpleButton btnOpenAccountBookRegistration;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.GroupControl gcUSBKeySetting;
        private DevExpress.XtraEditors.TextEdit edtPort;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraEditors.TextEdit edtServer;
        private DevExpress.XtraEditors.CheckEdit ckEdtRemoteUSBKey;
        private DevExpress.XtraEditors.CheckEdit ckEdtLocalUSBKey;
		private System.ComponentModel.IContainer components;
        /// <summary>
        /// Database whose registry, access rights and module control all handlers work against.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Control type read from the registry on load; OK compares the new choice with it and
        /// writes the registry type only when the mode changes.
        /// </summary>
        private LicenseControlType myLicenseControlType;
        /// <summary>
        /// Passed through unchanged to the registration wizard and the license information form.
        /// </summary>
        private bool myCallFromAccounting;

		//-----------------------------------------------------------------------
		#endregion

		#region Constructor, Destructor
		//-----------------------------------------------------------------------
        public FormLicenseControl(DBSetting dbSetting, bool callFromAccounting)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);		
            this.Icon = global::CYDETOR.TelroNex.Application.Icon;
            myDBSetting = dbSetting;
            myCallFromAccounting = callFromAccounting;

            //2007-8-16 Add Help Provider to Utilities Registration
            System.Windows.Forms.HelpProvider helpProvider = new System.Windows.Forms.HelpProvider();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(helpProvider, this, @"Controlled_by_License_Code.htm");
		}
		//-----------------------------------------------------------------------
		#endregion

		#region Event Handling
		//-----------------------------------------------------------------------
        private void btnOpenAccountBookRegistration_Click(object sender, EventArgs e)
        {
            // Returns without further action when the current user lacks the registration access
            // right.
            if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(@"TOOLS_REGISTRATION_OPEN", true))
                return;

            string TicketID = DBRegistry.Create(this.myDBSetting).GetString(new OnlineTicketID());
            // An unregistered module or a non-empty online ticket ID goes straight to the wizard;
            // only a registered installation with no ticket sees the license information first.
            if (!ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.IsRegistered || TicketID.Length > 0)
            {
                using (var frmRegistrationWizard = new FormRegistrationWizard(this.myDBSetting, this.myCallFromAccounting))
                {
                    // The wizard is shown only if it has not already been disposed by the time its
                    // constructor returns.
                    if (!frmRegistrationWizard.IsDisposed)
                        frmRegistrationWizard.ShowDialog();
                }
                return;
            }

            // Otherwise the wizard opens only after the license information dialog returns OK; the
            // flag lets that dialog be disposed before the wizard appears.
            bool RegistrationComplete = false;
            using (var frmLicenseInfo = new FormLicenseInfo(this.myDBSetting, this.myCallFromAccounting))
            {
                if (frmLicenseInfo.ShowDialog() == DialogResult.OK)
                {
                    RegistrationComplete = true;
                }
            }

            if (RegistrationComplete)
            {
                using (var frmRegistrationWizard = new FormRegistrationWizard(this.myDBSetting, this.myCallFromAccounting))
                {
                    if (!frmRegistrationWizard.IsDisposed)
                        frmRegistrationWizard.ShowDialog();
                }
            }
        }
		//-----------------------------------------------------------------------
        private void FormLicenseControl_Load(object sender, EventArgs e)
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            int iLicenseControlType = registry.GetInt32(new RegistryID.AccountBookControl.LicenseControlType());
            // Only 0 and 1 are accepted; any other stored value, e.g. 5 or -1, falls back to
            // license-code control.
            if (iLicenseControlType < 0 || iLicenseControlType > 1)
                iLicenseControlType = (int)LicenseControlType.LicenseCode;
            myLicenseControlType = (LicenseControlType)iLicenseControlType;

            // Checking one editor unchecks the other through their shared radio group, and the
            // shared CheckedChanged handler then enables the matching controls.
            if (myLicenseControlType == LicenseControlType.LicenseCode)
                ckEdtControlledByLicenseCode.Checked = true;
            else
                ckEdtControlledByDongle.Checked = true;

            string serverName = registry.GetString(new DongleServerName());
            // An empty name or (local) in any letter case means a dongle on this computer, and the
            // server box is cleared.
            if (serverName.Length == 0 || string.Compare(serverName, @"(local)", true, System.Globalization.CultureInfo.InvariantCulture) == 0)
            {
                ckEdtLocalUSBKey.Checked = true;
                edtServer.Text = "";
            }
            else
            {
                ckEdtRemoteUSBKey.Checked = true;
                edtServer.Text = serverName;
            }
            // The stored port is shown even in local mode, where the USB key handler leaves its
            // editor disabled.
            edtPort.Text = registry.GetString(new DongleServerPort());
        }
		//-----------------------------------------------------------------------
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            // Server name and port stay empty and 0 unless a remote dongle is chosen; these same
            // values are later passed to LoadModuleLicense.
            LicenseControlType ctrlType;

            string sServerName = "";
            int iServerPort = 0;
            ModuleControl mc = ModuleControl.GetOrCreate(myDBSetting);
            if (ckEdtControlledByDongle.Checked)
            {
                LoadLCPModulesResult result;
                // A local dongle is checked with an empty server name and port 0.
                if (ckEdtLocalUSBKey.Checked)
                    result = mc.CheckLicenseInDongle(@"", 0);
                else
                {
                    if (edtServer.Text.Length == 0)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(FormLicenseControlStringId.ErrorMessage_EmptyServerName));
                        edtServer.Focus();
                        return;
                    }
                    sServerName = edtServer.Text;

                    try
                    {
                        // The port must parse as an integer in 0..65535; a non-numeric entry
                        // throws and gets the same invalid-port message, so both 70000 and abc
                        // stop here.
                        iServerPort = int.Parse(edtPort.Text.Trim());
                        if (iServerPort < 0 || iServerPort > 65535)
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(FormLicenseControlStringId.ErrorMessage_InvalidPortNumber));
                            edtPort.Focus();
                            return;
                        }
                    }
                    catch (Exception)
                    {
                        AppMessage.ShowErrorMessage(Localizer.GetString(FormLicenseControlStringId.ErrorMessage_InvalidPortNumber));
                        edtPort.Focus();
                        return;
                    }

                    result = mc.CheckLicenseInDongle(sServerName, iServerPort);
                }

                // Each listed failure shows its own message and leaves the form open with nothing
                // saved; any other result goes on to the remote ID check or straight to saving.
                if (result == LoadLCPModulesResult.ErrorDongleNotFoundInPc)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(FormLicenseControlStringId.ErrorMessage_USBKeyNotFoundInPc));
                    return;
                }
                else if (result == LoadLCPModulesResult.ErrorReadingDongleWannacryAttack ||
                    result == LoadLCPModulesResult.ErrorEmptyLicense)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(FormLicenseControlStringId.ErrorMessage_InvalideUSBKeyLicense, CYDETOR.Application.OEM.GetCurrentOEM().ProductName));
                    return;
                }
                else if (result == LoadLCPModulesResult.ErrorConnectDongleServer
                    || result == LoadLCPModulesResult.ErrorConnectDongle)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(FormLicenseControlStringId.ErrorMessage_USBKeyReadError));
                    return;
                }
                else if (result == LoadLCPModulesResult.ErrorInJsonConversion)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(FormLicenseControlStringId.ErrorMessage_GetServerIDError));
                    return;
                }
                else if (ckEdtRemoteUSBKey.Checked)
                {
                    // For a remote dongle, the local dongle server ID is checked against the
                    // server through DongleLicenseHelper, and a DGUsedByOthers status stops the
                    // change.
                    string localDongleServerID = ModuleControl.GetDongleServerID(this.myDBSetting);
                    if (DongleLicenseHelper.CheckID(sServerName, iServerPort, localDongleServerID) == DetectDGStatus.DGUsedByOthers)
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(DongleHelperStringId.ErrorMessage_RemoteUSBKeyIDNotSame));
                        return;
                    }
                }

                // Registry writes happen only after the dongle checks pass. Local mode writes the
                // literal (local) and leaves the stored port untouched; remote mode writes both
                // name and port.
                DBRegistry registry = DBRegistry.Create(myDBSetting);
                BaseRegistryID regID;
                regID = new DongleServerName();
                if (ckEdtLocalUSBKey.Checked)
                {
                    regID.NewValue = @"(local)";
                    registry.SetValue(regID);
                }
                else
                {
                    regID.NewValue = edtServer.Text;
                    registry.SetValue(regID);
                    regID = new DongleServerPort();
                    regID.NewValue = iServerPort;
                    registry.SetValue(regID);
                }

                // The type is written only when switching away from license-code mode as it was
                // read on load.
                if (myLicenseControlType == LicenseControlType.LicenseCode)
                {
                    regID = new RegistryID.AccountBookControl.LicenseControlType();
                    regID.NewValue = (int)LicenseControlType.Dongle;
                    registry.SetValue(regID);
                }
                ctrlType = LicenseControlType.Dongle;
            }
            else
            {
                // Switching back from dongle mode records license-code control while leaving the
                // dongle server entries in the registry as they were.
                if (myLicenseControlType == LicenseControlType.Dongle)
                {
                    DBRegistry registry = DBRegistry.Create(myDBSetting);
                    RegistryID.AccountBookControl.LicenseControlType regID = new RegistryID.AccountBookControl.LicenseControlType();
                    regID.NewValue = (int)LicenseControlType.LicenseCode;
                    registry.SetValue(regID);
                }
                ctrlType = LicenseControlType.LicenseCode;
            }
            try
            {
                // LoadModuleLicense is non-public, so it is looked up by reflection with the exact
                // parameter types (control type, string, int) and invoked on the same
                // ModuleControl used for the dongle check. The registry already holds the new
                // settings when it runs.
                MethodInfo mi = typeof(ModuleControl).GetMethod(@"LoadModuleLicense", BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[] { ctrlType.GetType(), typeof(string), typeof(int) }, null);
                mi.Invoke(mc, new Object[] { ctrlType, sServerName, iServerPort });
            }
            catch (TargetInvocationException ex)
            {
                // Exceptions thrown inside the invoked method arrive wrapped; the inner message is
                // shown when present, and the form stays open.
                if (ex.InnerException != null)
                    AppMessage.ShowErrorMessage(this, ex.InnerException.Message);
                else
                    AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            // The OK button has no DialogResult, so the form is closed explicitly after a
            // successful load.
            Close();
        }
		//-----------------------------------------------------------------------		
        private void ckEdtControlledByLicenseCode_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by both control-type editors: USB key settings are usable only in dongle
            // mode, and the registration button only in license-code mode.
            gcUSBKeySetting.Enabled = ckEdtControlledByDongle.Checked;
            btnOpenAccountBookRegistration.Enabled = ckEdtControlledByLicenseCode.Checked;
        }
        //-----------------------------------------------------------------------
        private void ckEdtLocalUSBKey_CheckedChanged(object sender, EventArgs e)
        {
            // Shared by both USB key editors: server and port are editable only when a remote
            // dongle is selected.
            edtServer.Enabled = ckEdtRemoteUSBKey.Checked;
            edtPort.Enabled = ckEdtRemoteUSBKey.Checked;
        }

		//-----------------------------------------------------------------------
		#endregion
		#region Dispose
		//-----------------------------------------------------------------------
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		//-----------------------------------------------------------------------		
		#endregion
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLicenseControl));
            this.ckEdtControlledByLicenseCode = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtControlledByDongle = new DevExpress.XtraEditors.CheckEdit();
            this.btnOpenAccountBookRegistration = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.gcUSBKeySetting = new DevExpress.XtraEditors.GroupControl();
            this.edtPort = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.edtServer = new DevExpress.XtraEditors.TextEdit();
            this.ckEdtRemoteUSBKey = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtLocalUSBKey = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtControlledByLicenseCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtControlledByDongle.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcUSBKeySetting)).BeginInit();
            this.gcUSBKeySetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemoteUSBKey.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtLocalUSBKey.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ckEdtControlledByLicenseCode
            // 
            resources.ApplyResources(this.ckEdtControlledByLicenseCode, "ckEdtControlledByLicenseCode");
            this.ckEdtControlledByLicenseCode.Name = "ckEdtControlledByLicenseCode";
            this.ckEdtControlledByLicenseCode.Properties.Caption = resources.GetString("ckEdtControlledByLicenseCode.Properties.Caption");
            this.ckEdtControlledByLicenseCode.Properties.RadioGroupIndex = 0;
            this.ckEdtControlledByLicenseCode.TabStop = false;
            this.ckEdtControlledByLicenseCode.CheckedChanged += new System.EventHandler(this.ckEdtControlledByLicenseCode_CheckedChanged);
            // 
            // ckEdtControlledByDongle
            // 
            resources.ApplyResources(this.ckEdtControlledByDongle, "ckEdtControlledByDongle");
            this.ckEdtControlledByDongle.Name = "ckEdtControlledByDongle";
            this.ckEdtControlledByDongle.Properties.Caption = resources.GetString("ckEdtControlledByDongle.Properties.Caption");
            this.ckEdtControlledByDongle.Properties.RadioGroupIndex = 0;
            this.ckEdtControlledByDongle.TabStop = false;
            this.ckEdtControlledByDongle.CheckedChanged += new System.EventHandler(this.ckEdtControlledByLicenseCode_CheckedChanged);
            // 
            // btnOpenAccountBookRegistration
            // 
            resources.ApplyResources(this.btnOpenAccountBookRegistration, "btnOpenAccountBookRegistration");
            this.btnOpenAccountBookRegistration.Name = "btnOpenAccountBookRegistration";
            this.btnOpenAccountBookRegistration.Click += new System.EventHandler(this.btnOpenAccountBookRegistration_Click);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // gcUSBKeySetting
            // 
            this.gcUSBKeySetting.Controls.Add(this.edtPort);
            this.gcUSBKeySetting.Controls.Add(this.label2);
            this.gcUSBKeySetting.Controls.Add(this.label1);
            this.gcUSBKeySetting.Controls.Add(this.edtServer);
            this.gcUSBKeySetting.Controls.Add(this.ckEdtRemoteUSBKey);
            this.gcUSBKeySetting.Controls.Add(this.ckEdtLocalUSBKey);
            resources.ApplyResources(this.gcUSBKeySetting, "gcUSBKeySetting");
            this.gcUSBKeySetting.Name = "gcUSBKeySetting";
            // 
            // edtPort
            // 
            resources.ApplyResources(this.edtPort, "edtPort");
            this.edtPort.Name = "edtPort";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // edtServer
            // 
            resources.ApplyResources(this.edtServer, "edtServer");
            this.edtServer.Name = "edtServer";
            // 
            // ckEdtRemoteUSBKey
            // 
            resources.ApplyResources(this.ckEdtRemoteUSBKey, "ckEdtRemoteUSBKey");
            this.ckEdtRemoteUSBKey.Name = "ckEdtRemoteUSBKey";
            this.ckEdtRemoteUSBKey.Properties.Caption = resources.GetString("ckEdtRemoteUSBKey.Properties.Caption");
            this.ckEdtRemoteUSBKey.Properties.RadioGroupIndex = 1;
            this.ckEdtRemoteUSBKey.TabStop = false;
            this.ckEdtRemoteUSBKey.CheckedChanged += new System.EventHandler(this.ckEdtLocalUSBKey_CheckedChanged);
            // 
            // ckEdtLocalUSBKey
            // 
            resources.ApplyResources(this.ckEdtLocalUSBKey, "ckEdtLocalUSBKey");
            this.ckEdtLocalUSBKey.Name = "ckEdtLocalUSBKey";
            this.ckEdtLocalUSBKey.Properties.Caption = resources.GetString("ckEdtLocalUSBKey.Properties.Caption");
            this.ckEdtLocalUSBKey.Properties.RadioGroupIndex = 1;
            this.ckEdtLocalUSBKey.CheckedChanged += new System.EventHandler(this.ckEdtLocalUSBKey_CheckedChanged);
            // 
            // FormLicenseControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.gcUSBKeySetting);
            this.Controls.Add(this.sbtnCancel);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.btnOpenAccountBookRegistration);
            this.Controls.Add(this.ckEdtControlledByDongle);
            this.Controls.Add(this.ckEdtControlledByLicenseCode);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLicenseControl";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Load += new System.EventHandler(this.FormLicenseControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtControlledByLicenseCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtControlledByDongle.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcUSBKeySetting)).EndInit();
            this.gcUSBKeySetting.ResumeLayout(false);
            this.gcUSBKeySetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemoteUSBKey.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtLocalUSBKey.Properties)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

	}
}
