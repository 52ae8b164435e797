namespace CYDETOR.TelroNex.Tools.BackupRestore {
    partial class FormRestoreWizard {
        private System.ComponentModel.IContainer components = null;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarStaticItem barstaticText;
        private DevExpress.XtraEditors.CheckEdit chkedtAdvancedOptions;
        private DevExpress.XtraEditors.CheckEdit chkedtSaveSetting;
        private DevExpress.XtraEditors.CheckEdit chkedtSystemRecommendName;
        private DevExpress.XtraEditors.CheckEdit chkedtUsePassword;
        private DevExpress.XtraEditors.CheckEdit ckEdtCreateAny;
        private DevExpress.XtraEditors.CheckEdit ckEdtCreateDefault;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseDefaultPassword;
        private DevExpress.XtraEditors.ComboBoxEdit cbedtProcessFileListTimeout;
        private DevExpress.XtraEditors.ComboBoxEdit cbRestoreTimeout;
        private DevExpress.XtraEditors.GroupControl grpctrNetworkFolder;
        private DevExpress.XtraEditors.PanelControl panelBottom;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl pnAdvancedOptions;
        private DevExpress.XtraEditors.PanelControl wzPage1;
        private DevExpress.XtraEditors.PanelControl wzPage2;
        private DevExpress.XtraEditors.SimpleButton sbtnBrowse;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton btnGetServers;
        private DevExpress.XtraEditors.SimpleButton sbtnNext;
        private DevExpress.XtraEditors.SimpleButton sbtnPrevious;
        private DevExpress.XtraEditors.SimpleButton sbtnTempFolder;
        private DevExpress.XtraEditors.SimpleButton sbtnTestConnection;
        private DevExpress.XtraEditors.TextEdit edtDatabaseFolder;
        private DevExpress.XtraEditors.TextEdit edtDatabaseName;
        private DevExpress.XtraEditors.TextEdit edtRestoreFrom;
        private DevExpress.XtraEditors.TextEdit edtSAPassword;
        private DevExpress.XtraEditors.TextEdit edtServerName;
        private DevExpress.XtraEditors.TextEdit txtClientPath;
        private DevExpress.XtraEditors.TextEdit txtPassword;
        private DevExpress.XtraEditors.TextEdit txtServerDir;
        private DevExpress.XtraEditors.TextEdit txtTempFolder;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label labelServerName;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label labelSAPassword;
        private DevExpress.XtraEditors.LabelControl labelStandaloneNote;
        private System.Windows.Forms.Label lblServerSharingPath;
        private System.Windows.Forms.LinkLabel lnkDBFolder;
        private System.Windows.Forms.LinkLabel lnkValidatePath;
        private System.Windows.Forms.LinkLabel lnkValidateServerBackupDir;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label6;
        private DevExpress.XtraEditors.GroupControl grpctrBackupAndRestoreServiceFolder;
        private DevExpress.XtraEditors.TextEdit edtBackupAndRestoreServicePort;
        private System.Windows.Forms.Label label19;

        protected override void Dispose(bool disposing) {
            if (openFileDialog1 != null) {
                openFileDialog1.Dispose();
            }
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormRestoreWizard));
            this.wzPage1 = new DevExpress.XtraEditors.PanelControl();
            this.grpctrBackupAndRestoreServiceFolder = new DevExpress.XtraEditors.GroupControl();
            this.edtBackupAndRestoreServicePort = new DevExpress.XtraEditors.TextEdit();
            this.label19 = new System.Windows.Forms.Label();
            this.chkedtSaveSetting = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnTestConnection = new DevExpress.XtraEditors.SimpleButton();
            this.grpctrNetworkFolder = new DevExpress.XtraEditors.GroupControl();
            this.lnkValidateServerBackupDir = new System.Windows.Forms.LinkLabel();
            this.label4 = new System.Windows.Forms.Label();
            this.lblServerSharingPath = new System.Windows.Forms.Label();
            this.txtServerDir = new DevExpress.XtraEditors.TextEdit();
            this.label12 = new System.Windows.Forms.Label();
            this.lnkValidatePath = new System.Windows.Forms.LinkLabel();
            this.txtClientPath = new DevExpress.XtraEditors.TextEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.label27 = new System.Windows.Forms.Label();
            this.ckEdtUseDefaultPassword = new DevExpress.XtraEditors.CheckEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.labelStandaloneNote = new DevExpress.XtraEditors.LabelControl();
            this.ckEdtCreateAny = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCreateDefault = new DevExpress.XtraEditors.CheckEdit();
            this.labelServerName = new System.Windows.Forms.Label();
            this.btnGetServers = new DevExpress.XtraEditors.SimpleButton();
            this.edtSAPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelSAPassword = new System.Windows.Forms.Label();
            this.edtServerName = new DevExpress.XtraEditors.TextEdit();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barstaticText = new DevExpress.XtraBars.BarStaticItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.wzPage2 = new DevExpress.XtraEditors.PanelControl();
            this.label6 = new System.Windows.Forms.Label();
            this.pnAdvancedOptions = new DevExpress.XtraEditors.PanelControl();
            this.cbRestoreTimeout = new DevExpress.XtraEditors.ComboBoxEdit();
            this.cbedtProcessFileListTimeout = new DevExpress.XtraEditors.ComboBoxEdit();
            this.sbtnTempFolder = new DevExpress.XtraEditors.SimpleButton();
            this.txtTempFolder = new DevExpress.XtraEditors.TextEdit();
            this.label18 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.chkedtAdvancedOptions = new DevExpress.XtraEditors.CheckEdit();
            this.label14 = new System.Windows.Forms.Label();
            this.chkedtUsePassword = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtSystemRecommendName = new DevExpress.XtraEditors.CheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.label15 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.lnkDBFolder = new System.Windows.Forms.LinkLabel();
            this.txtPassword = new DevExpress.XtraEditors.TextEdit();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.edtDatabaseFolder = new DevExpress.XtraEditors.TextEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.edtDatabaseName = new DevExpress.XtraEditors.TextEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.edtRestoreFrom = new DevExpress.XtraEditors.TextEdit();
            this.sbtnBrowse = new DevExpress.XtraEditors.SimpleButton();
            this.panelBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnNext = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.wzPage1)).BeginInit();
            this.wzPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpctrBackupAndRestoreServiceFolder)).BeginInit();
            this.grpctrBackupAndRestoreServiceFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupAndRestoreServicePort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSaveSetting.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpctrNetworkFolder)).BeginInit();
            this.grpctrNetworkFolder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtServerDir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientPath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseDefaultPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCreateAny.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCreateDefault.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSAPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtServerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.wzPage2)).BeginInit();
            this.wzPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnAdvancedOptions)).BeginInit();
            this.pnAdvancedOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbRestoreTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbedtProcessFileListTimeout.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAdvancedOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUsePassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSystemRecommendName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatabaseFolder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatabaseName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRestoreFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
            this.panelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // wzPage1
            // 
            this.wzPage1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("wzPage1.Appearance.BackColor")));
            this.wzPage1.Appearance.Options.UseBackColor = true;
            this.wzPage1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.wzPage1.Controls.Add(this.grpctrBackupAndRestoreServiceFolder);
            this.wzPage1.Controls.Add(this.chkedtSaveSetting);
            this.wzPage1.Controls.Add(this.sbtnTestConnection);
            this.wzPage1.Controls.Add(this.grpctrNetworkFolder);
            this.wzPage1.Controls.Add(this.panelControl4);
            this.wzPage1.Controls.Add(this.ckEdtUseDefaultPassword);
            this.wzPage1.Controls.Add(this.label1);
            this.wzPage1.Controls.Add(this.label8);
            this.wzPage1.Controls.Add(this.labelStandaloneNote);
            this.wzPage1.Controls.Add(this.ckEdtCreateAny);
            this.wzPage1.Controls.Add(this.ckEdtCreateDefault);
            this.wzPage1.Controls.Add(this.labelServerName);
            this.wzPage1.Controls.Add(this.btnGetServers);
            this.wzPage1.Controls.Add(this.edtSAPassword);
            this.wzPage1.Controls.Add(this.labelSAPassword);
            this.wzPage1.Controls.Add(this.edtServerName);
            resources.ApplyResources(this.wzPage1, "wzPage1");
            this.wzPage1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.wzPage1.Name = "wzPage1";
            this.wzPage1.UseDisabledStatePainter = false;
            // 
            // grpctrBackupAndRestoreServiceFolder
            // 
            this.grpctrBackupAndRestoreServiceFolder.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("grpctrBackupAndRestoreServiceFolder.AppearanceCaption.Font")));
            this.grpctrBackupAndRestoreServiceFolder.AppearanceCaption.Options.UseFont = true;
            this.grpctrBackupAndRestoreServiceFolder.Controls.Add(this.edtBackupAndRestoreServicePort);
            this.grpctrBackupAndRestoreServiceFolder.Controls.Add(this.label19);
            resources.ApplyResources(this.grpctrBackupAndRestoreServiceFolder, "grpctrBackupAndRestoreServiceFolder");
            this.grpctrBackupAndRestoreServiceFolder.Name = "grpctrBackupAndRestoreServiceFolder";
            // 
            // edtBackupAndRestoreServicePort
            // 
            resources.ApplyResources(this.edtBackupAndRestoreServicePort, "edtBackupAndRestoreServicePort");
            this.edtBackupAndRestoreServicePort.Name = "edtBackupAndRestoreServicePort";
            this.edtBackupAndRestoreServicePort.Properties.Mask.EditMask = resources.GetString("edtBackupAndRestoreServicePort.Properties.Mask.EditMask");
            this.edtBackupAndRestoreServicePort.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtBackupAndRestoreServicePort.Properties.Mask.MaskType")));
            // 
            // label19
            // 
            resources.ApplyResources(this.label19, "label19");
            this.label19.Name = "label19";
            // 
            // chkedtSaveSetting
            // 
            resources.ApplyResources(this.chkedtSaveSetting, "chkedtSaveSetting");
            this.chkedtSaveSetting.Name = "chkedtSaveSetting";
            this.chkedtSaveSetting.Properties.Caption = resources.GetString("chkedtSaveSetting.Properties.Caption");
            // 
            // sbtnTestConnection
            // 
            resources.ApplyResources(this.sbtnTestConnection, "sbtnTestConnection");
            this.sbtnTestConnection.Name = "sbtnTestConnection";
            this.sbtnTestConnection.Click += new System.EventHandler(this.sbtnTestConnection_Click);
            // 
            // grpctrNetworkFolder
            // 
            this.grpctrNetworkFolder.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("grpctrNetworkFolder.AppearanceCaption.Font")));
            this.grpctrNetworkFolder.AppearanceCaption.Options.UseFont = true;
            this.grpctrNetworkFolder.Controls.Add(this.lnkValidateServerBackupDir);
            this.grpctrNetworkFolder.Controls.Add(this.label4);
            this.grpctrNetworkFolder.Controls.Add(this.lblServerSharingPath);
            this.grpctrNetworkFolder.Controls.Add(this.txtServerDir);
            this.grpctrNetworkFolder.Controls.Add(this.label12);
            this.grpctrNetworkFolder.Controls.Add(this.lnkValidatePath);
            this.grpctrNetworkFolder.Controls.Add(this.txtClientPath);
            this.grpctrNetworkFolder.Controls.Add(this.label10);
            resources.ApplyResources(this.grpctrNetworkFolder, "grpctrNetworkFolder");
            this.grpctrNetworkFolder.Name = "grpctrNetworkFolder";
            // 
            // lnkValidateServerBackupDir
            // 
            this.lnkValidateServerBackupDir.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lnkValidateServerBackupDir, "lnkValidateServerBackupDir");
            this.lnkValidateServerBackupDir.Name = "lnkValidateServerBackupDir";
            this.lnkValidateServerBackupDir.TabStop = true;
            this.lnkValidateServerBackupDir.Click += new System.EventHandler(this.lnkValidateServerBackupDir_Click);
            // 
            // label4
            // 
            this.label4.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // lblServerSharingPath
            // 
            this.lblServerSharingPath.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
            resources.ApplyResources(this.lblServerSharingPath, "lblServerSharingPath");
            this.lblServerSharingPath.Name = "lblServerSharingPath";
            this.lblServerSharingPath.Tag = "Example: \\\\{0}\\Share";
            // 
            // txtServerDir
            // 
            resources.ApplyResources(this.txtServerDir, "txtServerDir");
            this.txtServerDir.Name = "txtServerDir";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // lnkValidatePath
            // 
            this.lnkValidatePath.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lnkValidatePath, "lnkValidatePath");
            this.lnkValidatePath.Name = "lnkValidatePath";
            this.lnkValidatePath.TabStop = true;
            this.lnkValidatePath.Click += new System.EventHandler(this.lnkValidatePath_Click);
            // 
            // txtClientPath
            // 
            resources.ApplyResources(this.txtClientPath, "txtClientPath");
            this.txtClientPath.Name = "txtClientPath";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
            // 
            // panelControl4
            // 
            this.panelControl4.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl4.Appearance.BackColor")));
            this.panelControl4.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("panelControl4.Appearance.BackColor2")));
            this.panelControl4.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelControl4.Appearance.GradientMode")));
            this.panelControl4.Appearance.Options.UseBackColor = true;
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.label27);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl4.Name = "panelControl4";
            // 
            // label27
            // 
            this.label27.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label27, "label27");
            this.label27.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
            this.label27.Name = "label27";
            // 
            // ckEdtUseDefaultPassword
            // 
            resources.ApplyResources(this.ckEdtUseDefaultPassword, "ckEdtUseDefaultPassword");
            this.ckEdtUseDefaultPassword.Name = "ckEdtUseDefaultPassword";
            this.ckEdtUseDefaultPassword.Properties.Caption = resources.GetString("ckEdtUseDefaultPassword.Properties.Caption");
            this.ckEdtUseDefaultPassword.CheckedChanged += new System.EventHandler(this.ckEdtUseDefaultPassword_CheckedChanged);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.MediumBlue;
            this.label1.Name = "label1";
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.MediumBlue;
            this.label8.Name = "label8";
            // 
            // labelStandaloneNote
            // 
            this.labelStandaloneNote.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("labelStandaloneNote.Appearance.BackColor")));
            this.labelStandaloneNote.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelStandaloneNote.Appearance.ForeColor")));
            this.labelStandaloneNote.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelStandaloneNote.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelStandaloneNote, "labelStandaloneNote");
            this.labelStandaloneNote.Name = "labelStandaloneNote";
            // 
            // ckEdtCreateAny
            // 
            resources.ApplyResources(this.ckEdtCreateAny, "ckEdtCreateAny");
            this.ckEdtCreateAny.Name = "ckEdtCreateAny";
            this.ckEdtCreateAny.Properties.Caption = resources.GetString("ckEdtCreateAny.Properties.Caption");
            this.ckEdtCreateAny.CheckedChanged += new System.EventHandler(this.ckEdtCreateAny_CheckedChanged);
            // 
            // ckEdtCreateDefault
            // 
            resources.ApplyResources(this.ckEdtCreateDefault, "ckEdtCreateDefault");
            this.ckEdtCreateDefault.Name = "ckEdtCreateDefault";
            this.ckEdtCreateDefault.Properties.Caption = resources.GetString("ckEdtCreateDefault.Properties.Caption");
            this.ckEdtCreateDefault.CheckedChanged += new System.EventHandler(this.ckEdtCreateAny_CheckedChanged);
            // 
            // labelServerName
            // 
            resources.ApplyResources(this.labelServerName, "labelServerName");
            this.labelServerName.Name = "labelServerName";
            // 
            // btnGetServers
            // 
            resources.ApplyResources(this.btnGetServers, "btnGetServers");
            this.btnGetServers.Name = "btnGetServers";
            this.btnGetServers.Click += new System.EventHandler(this.sbtnGetServers_Click);
            // 
            // edtSAPassword
            // 
            resources.ApplyResources(this.edtSAPassword, "edtSAPassword");
            this.edtSAPassword.Name = "edtSAPassword";
            this.edtSAPassword.Properties.PasswordChar = '*';
            // 
            // labelSAPassword
            // 
            resources.ApplyResources(this.labelSAPassword, "labelSAPassword");
            this.labelSAPassword.Name = "labelSAPassword";
            // 
            // edtServerName
            // 
            resources.ApplyResources(this.edtServerName, "edtServerName");
            this.edtServerName.Name = "edtServerName";
            this.edtServerName.Validated += new System.EventHandler(this.edtServerName_Validated);
            // 
            // openFileDialog1
            // 
            resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barstaticText});
            this.barManager1.MaxItemId = 1;
            this.barManager1.StatusBar = this.bar1;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.CanDockStyle = DevExpress.XtraBars.BarCanDockStyle.Bottom;
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barstaticText)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barstaticText
            // 
            this.barstaticText.Id = 0;
            this.barstaticText.Name = "barstaticText";
            this.barstaticText.TextAlignment = System.Drawing.StringAlignment.Near;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // wzPage2
            // 
            this.wzPage2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("wzPage2.Appearance.BackColor")));
            this.wzPage2.Appearance.Options.UseBackColor = true;
            this.wzPage2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.wzPage2.Controls.Add(this.label6);
            this.wzPage2.Controls.Add(this.pnAdvancedOptions);
            this.wzPage2.Controls.Add(this.chkedtAdvancedOptions);
            this.wzPage2.Controls.Add(this.label14);
            this.wzPage2.Controls.Add(this.chkedtUsePassword);
            this.wzPage2.Controls.Add(this.chkedtSystemRecommendName);
            this.wzPage2.Controls.Add(this.panelControl1);
            this.wzPage2.Controls.Add(this.label13);
            this.wzPage2.Controls.Add(this.lnkDBFolder);
            this.wzPage2.Controls.Add(this.txtPassword);
            this.wzPage2.Controls.Add(this.label11);
            this.wzPage2.Controls.Add(this.label7);
            this.wzPage2.Controls.Add(this.edtDatabaseFolder);
            this.wzPage2.Controls.Add(this.label5);
            this.wzPage2.Controls.Add(this.edtDatabaseName);
            this.wzPage2.Controls.Add(this.label3);
            this.wzPage2.Controls.Add(this.edtRestoreFrom);
            this.wzPage2.Controls.Add(this.sbtnBrowse);
            resources.ApplyResources(this.wzPage2, "wzPage2");
            this.wzPage2.LookAndFeel.UseDefaultLookAndFeel = false;
            this.wzPage2.Name = "wzPage2";
            this.wzPage2.UseDisabledStatePainter = false;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.Red;
            this.label6.Name = "label6";
            // 
            // pnAdvancedOptions
            // 
            this.pnAdvancedOptions.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnAdvancedOptions.Controls.Add(this.cbRestoreTimeout);
            this.pnAdvancedOptions.Controls.Add(this.cbedtProcessFileListTimeout);
            this.pnAdvancedOptions.Controls.Add(this.sbtnTempFolder);
            this.pnAdvancedOptions.Controls.Add(this.txtTempFolder);
            this.pnAdvancedOptions.Controls.Add(this.label18);
            this.pnAdvancedOptions.Controls.Add(this.label16);
            this.pnAdvancedOptions.Controls.Add(this.label17);
            resources.ApplyResources(this.pnAdvancedOptions, "pnAdvancedOptions");
            this.pnAdvancedOptions.Name = "pnAdvancedOptions";
            // 
            // cbRestoreTimeout
            // 
            resources.ApplyResources(this.cbRestoreTimeout, "cbRestoreTimeout");
            this.cbRestoreTimeout.Name = "cbRestoreTimeout";
            this.cbRestoreTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbRestoreTimeout.Properties.Buttons"))))});
            this.cbRestoreTimeout.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // cbedtProcessFileListTimeout
            // 
            resources.ApplyResources(this.cbedtProcessFileListTimeout, "cbedtProcessFileListTimeout");
            this.cbedtProcessFileListTimeout.Name = "cbedtProcessFileListTimeout";
            this.cbedtProcessFileListTimeout.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbedtProcessFileListTimeout.Properties.Buttons"))))});
            this.cbedtProcessFileListTimeout.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // sbtnTempFolder
            // 
            resources.ApplyResources(this.sbtnTempFolder, "sbtnTempFolder");
            this.sbtnTempFolder.Name = "sbtnTempFolder";
            this.sbtnTempFolder.Click += new System.EventHandler(this.sbtnTempFolder_Click);
            // 
            // txtTempFolder
            // 
            resources.ApplyResources(this.txtTempFolder, "txtTempFolder");
            this.txtTempFolder.Name = "txtTempFolder";
            this.txtTempFolder.Properties.ReadOnly = true;
            // 
            // label18
            // 
            this.label18.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label18, "label18");
            this.label18.Name = "label18";
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            // 
            // label17
            // 
            this.label17.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            // 
            // chkedtAdvancedOptions
            // 
            resources.ApplyResources(this.chkedtAdvancedOptions, "chkedtAdvancedOptions");
            this.chkedtAdvancedOptions.Name = "chkedtAdvancedOptions";
            this.chkedtAdvancedOptions.Properties.Caption = resources.GetString("chkedtAdvancedOptions.Properties.Caption");
            this.chkedtAdvancedOptions.CheckedChanged += new System.EventHandler(this.chkedtAdvancedOptions_CheckedChanged);
            // 
            // label14
            // 
            this.label14.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label14, "label14");
            this.label14.ForeColor = System.Drawing.Color.MediumBlue;
            this.label14.Name = "label14";
            // 
            // chkedtUsePassword
            // 
            resources.ApplyResources(this.chkedtUsePassword, "chkedtUsePassword");
            this.chkedtUsePassword.Name = "chkedtUsePassword";
            this.chkedtUsePassword.Properties.Caption = resources.GetString("chkedtUsePassword.Properties.Caption");
            this.chkedtUsePassword.CheckedChanged += new System.EventHandler(this.chkedtUsePassword_CheckedChanged);
            // 
            // chkedtSystemRecommendName
            // 
            resources.ApplyResources(this.chkedtSystemRecommendName, "chkedtSystemRecommendName");
            this.chkedtSystemRecommendName.Name = "chkedtSystemRecommendName";
            this.chkedtSystemRecommendName.Properties.Caption = resources.GetString("chkedtSystemRecommendName.Properties.Caption");
            this.chkedtSystemRecommendName.CheckedChanged += new System.EventHandler(this.chkedtSystemRecommendName_CheckedChanged);
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
            this.panelControl1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor2")));
            this.panelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelControl1.Appearance.GradientMode")));
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.label15);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.panelControl1.Name = "panelControl1";
            // 
            // label15
            // 
            this.label15.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label15, "label15");
            this.label15.ForeColor = System.Drawing.Color.FromArgb(56, 115, 250);
            this.label15.Name = "label15";
            // 
            // label13
            // 
            this.label13.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label13, "label13");
            this.label13.ForeColor = System.Drawing.Color.MediumBlue;
            this.label13.Name = "label13";
            // 
            // lnkDBFolder
            // 
            this.lnkDBFolder.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.lnkDBFolder, "lnkDBFolder");
            this.lnkDBFolder.Name = "lnkDBFolder";
            this.lnkDBFolder.TabStop = true;
            this.lnkDBFolder.Click += new System.EventHandler(this.lnkDBFolder_Click);
            // 
            // txtPassword
            // 
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Properties.PasswordChar = '*';
            // 
            // label11
            // 
            this.label11.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label11, "label11");
            this.label11.Name = "label11";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.MediumBlue;
            this.label7.Name = "label7";
            // 
            // edtDatabaseFolder
            // 
            resources.ApplyResources(this.edtDatabaseFolder, "edtDatabaseFolder");
            this.edtDatabaseFolder.Name = "edtDatabaseFolder";
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // edtDatabaseName
            // 
            resources.ApplyResources(this.edtDatabaseName, "edtDatabaseName");
            this.edtDatabaseName.Name = "edtDatabaseName";
            this.edtDatabaseName.Properties.MaxLength = 123;
            this.edtDatabaseName.Validated += new System.EventHandler(this.edtDatabaseName_Validated);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // edtRestoreFrom
            // 
            resources.ApplyResources(this.edtRestoreFrom, "edtRestoreFrom");
            this.edtRestoreFrom.Name = "edtRestoreFrom";
            this.edtRestoreFrom.Validated += new System.EventHandler(this.edtRestoreFrom_Validated);
            // 
            // sbtnBrowse
            // 
            resources.ApplyResources(this.sbtnBrowse, "sbtnBrowse");
            this.sbtnBrowse.Name = "sbtnBrowse";
            this.sbtnBrowse.Click += new System.EventHandler(this.sbtnBrowse_Click);
            // 
            // panelBottom
            // 
            this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelBottom.Controls.Add(this.sbtnNext);
            this.panelBottom.Controls.Add(this.sbtnPrevious);
            this.panelBottom.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.panelBottom, "panelBottom");
            this.panelBottom.Name = "panelBottom";
            // 
            // sbtnNext
            // 
            resources.ApplyResources(this.sbtnNext, "sbtnNext");
            this.sbtnNext.Name = "sbtnNext";
            this.sbtnNext.Click += new System.EventHandler(this.sbtnNext_Click);
            // 
            // sbtnPrevious
            // 
            resources.ApplyResources(this.sbtnPrevious, "sbtnPrevious");
            this.sbtnPrevious.Name = "sbtnPrevious";
            this.sbtnPrevious.Click += new System.EventHandler(this.sbtnPrevious_Click);
            // 
            // sbtnCancel
            // 
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Restore.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormRestoreWizard
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelBottom);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.wzPage1);
            this.Controls.Add(this.wzPage2);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormRestoreWizard";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormRestoreWizard_Closing);
            this.Closed += new System.EventHandler(this.FormRestoreWizard_Closed);
            this.Load += new System.EventHandler(this.FormRestoreWizard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.wzPage1)).EndInit();
            this.wzPage1.ResumeLayout(false);
            this.wzPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grpctrBackupAndRestoreServiceFolder)).EndInit();
            this.grpctrBackupAndRestoreServiceFolder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupAndRestoreServicePort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSaveSetting.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grpctrNetworkFolder)).EndInit();
            this.grpctrNetworkFolder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtServerDir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtClientPath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseDefaultPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCreateAny.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCreateDefault.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtSAPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtServerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.wzPage2)).EndInit();
            this.wzPage2.ResumeLayout(false);
            this.wzPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnAdvancedOptions)).EndInit();
            this.pnAdvancedOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.cbRestoreTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbedtProcessFileListTimeout.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtTempFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAdvancedOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtUsePassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtSystemRecommendName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.txtPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatabaseFolder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtDatabaseName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.edtRestoreFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
            this.panelBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
