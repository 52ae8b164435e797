/*
 * Shows a page of miscellaneous settings, loads each value from the database-backed registry into
 * its editor, and writes the values back when asked. LoadData fills the editors once. Every value
 * editor's change event goes to Modified, which raises a shared dirty flag. IsValid checks that
 * flag, asks for confirmation and checks the port numbers, and SaveData then writes every setting
 * group and reloads the cached general and report settings. Editors for optional modules are shown
 * or hidden by licence flags, and the host places the page by taking pnlMisc through OptionPanel.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Settings;

#endregion

namespace CYDETOR.TelroNex.Option
{
	public class FormOptionMisc : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Designer component container, released in Dispose when disposing is true.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private DevExpress.XtraEditors.CheckEdit ckEdtOldVersion;
		private DevExpress.XtraEditors.CheckEdit ckEdtRemindInvalidStockLevel;
		private DevExpress.XtraEditors.CheckEdit ckEdtShowFloatDay;
		private DevExpress.XtraEditors.CheckEdit ckEdtShowPaymentBy;
		private DevExpress.XtraEditors.CheckEdit ckEdtShowRCHQCols;
		private DevExpress.XtraEditors.CheckEdit ckEdtShowReportMarginWarning;
		private DevExpress.XtraEditors.GroupControl gcCustomizePaymentGrid;
		private DevExpress.XtraEditors.GroupControl groupControl1;
		private DevExpress.XtraEditors.LookUpEdit lkEdtDefaultDepartment;
		private DevExpress.XtraEditors.LookUpEdit lkEdtDefaultLocation;
		private DevExpress.XtraEditors.LookUpEdit lkEdtDefaultProject;
		private DevExpress.XtraEditors.SpinEdit spEdtRemoteCreditControlPoolingInterval;
		private DevExpress.XtraEditors.TextEdit edtDongleServerPort;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblDefaultDepartment;
		private System.Windows.Forms.Label lblDefaultLocation;
		private System.Windows.Forms.Label lblDefaultProject;
		private System.Windows.Forms.Label lblRemoteCreditControl;
		private System.Windows.Forms.Label lblRemoteCreditControlSeconds;
		private System.Windows.Forms.Panel pnlMisc;
		private DevExpress.XtraEditors.CheckEdit ckEdtUsePluralForDollar;
		private DevExpress.XtraEditors.GroupControl groupControl2;
		private DevExpress.XtraEditors.TextEdit edtBackupServerPort;
		private System.Windows.Forms.Label label2;
		private DevExpress.XtraEditors.SimpleButton sbtnEditAccountantSetting;
		private DevExpress.XtraEditors.CheckEdit ckEdtAllowChangeDocumentRoundingMethod;
		private DevExpress.XtraEditors.LookUpEdit lkEdtDefaultDocumentRoundingMethod;
		private System.Windows.Forms.Label lblDefaultDocumentRoundingMethod;
		private DevExpress.XtraEditors.CheckEdit ckEdtCheckDebtorTaxRegisterAtStartup;
		private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Dirty flag, set by Modified on any editor change and cleared at the end of LoadData;
        /// IsValid and SaveData do nothing when it is false.
        /// </summary>
        private bool myModified = false;
        /// <summary>
        /// Guards LoadData so the editors are filled once per instance, and later calls do not
        /// overwrite the user's edits.
        /// </summary>
        private bool myLoaded = false;
        /// <summary>
        /// Old-version flag as stored when LoadData ran, so IsValid can tell that the box was newly
        /// ticked.
        /// </summary>
        private bool myOrgOldVersion;
        /// <summary>
        /// Licence and module state for this database; the constructor reads it to set which
        /// editors are visible.
        /// </summary>
        private ModuleControl myModuleControl;

        /// <summary>
        /// Standard designer disposal: the component container is released only on an explicit
        /// dispose, then the base form is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources. Every check, lookup, text and spin editor sends its
        /// change event to Modified, and the accountant button goes to its click handler. The
        /// polling interval spinner allows only whole numbers from 5 to 60.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionMisc));
            this.pnlMisc = new System.Windows.Forms.Panel();
            this.ckEdtCheckDebtorTaxRegisterAtStartup = new DevExpress.XtraEditors.CheckEdit();
            this.lkEdtDefaultDocumentRoundingMethod = new DevExpress.XtraEditors.LookUpEdit();
            this.lblDefaultDocumentRoundingMethod = new System.Windows.Forms.Label();
            this.ckEdtAllowChangeDocumentRoundingMethod = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnEditAccountantSetting = new DevExpress.XtraEditors.SimpleButton();
            this.groupControl2 = new DevExpress.XtraEditors.GroupControl();
            this.edtBackupServerPort = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.ckEdtUsePluralForDollar = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.edtDongleServerPort = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.gcCustomizePaymentGrid = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtShowFloatDay = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowPaymentBy = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowRCHQCols = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtOldVersion = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowReportMarginWarning = new DevExpress.XtraEditors.CheckEdit();
            this.lkEdtDefaultDepartment = new DevExpress.XtraEditors.LookUpEdit();
            this.lblDefaultDepartment = new System.Windows.Forms.Label();
            this.lkEdtDefaultProject = new DevExpress.XtraEditors.LookUpEdit();
            this.lblDefaultProject = new System.Windows.Forms.Label();
            this.lblRemoteCreditControlSeconds = new System.Windows.Forms.Label();
            this.spEdtRemoteCreditControlPoolingInterval = new DevExpress.XtraEditors.SpinEdit();
            this.lblRemoteCreditControl = new System.Windows.Forms.Label();
            this.lkEdtDefaultLocation = new DevExpress.XtraEditors.LookUpEdit();
            this.lblDefaultLocation = new System.Windows.Forms.Label();
            this.ckEdtRemindInvalidStockLevel = new DevExpress.XtraEditors.CheckEdit();
            this.pnlMisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCheckDebtorTaxRegisterAtStartup.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDefaultDocumentRoundingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowChangeDocumentRoundingMethod.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).BeginInit();
            this.groupControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupServerPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUsePluralForDollar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtDongleServerPort.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCustomizePaymentGrid)).BeginInit();
            this.gcCustomizePaymentGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowFloatDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowPaymentBy.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowRCHQCols.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtOldVersion.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowReportMarginWarning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDefaultDepartment.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDefaultProject.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtRemoteCreditControlPoolingInterval.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDefaultLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemindInvalidStockLevel.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMisc
            // 
            this.pnlMisc.Controls.Add(this.ckEdtCheckDebtorTaxRegisterAtStartup);
            this.pnlMisc.Controls.Add(this.lkEdtDefaultDocumentRoundingMethod);
            this.pnlMisc.Controls.Add(this.lblDefaultDocumentRoundingMethod);
            this.pnlMisc.Controls.Add(this.ckEdtAllowChangeDocumentRoundingMethod);
            this.pnlMisc.Controls.Add(this.sbtnEditAccountantSetting);
            this.pnlMisc.Controls.Add(this.groupControl2);
            this.pnlMisc.Controls.Add(this.ckEdtUsePluralForDollar);
            this.pnlMisc.Controls.Add(this.groupControl1);
            this.pnlMisc.Controls.Add(this.gcCustomizePaymentGrid);
            this.pnlMisc.Controls.Add(this.ckEdtOldVersion);
            this.pnlMisc.Controls.Add(this.ckEdtShowReportMarginWarning);
            this.pnlMisc.Controls.Add(this.lkEdtDefaultDepartment);
            this.pnlMisc.Controls.Add(this.lblDefaultDepartment);
            this.pnlMisc.Controls.Add(this.lkEdtDefaultProject);
            this.pnlMisc.Controls.Add(this.lblDefaultProject);
            this.pnlMisc.Controls.Add(this.lblRemoteCreditControlSeconds);
            this.pnlMisc.Controls.Add(this.spEdtRemoteCreditControlPoolingInterval);
            this.pnlMisc.Controls.Add(this.lblRemoteCreditControl);
            this.pnlMisc.Controls.Add(this.lkEdtDefaultLocation);
            this.pnlMisc.Controls.Add(this.lblDefaultLocation);
            this.pnlMisc.Controls.Add(this.ckEdtRemindInvalidStockLevel);
            resources.ApplyResources(this.pnlMisc, "pnlMisc");
            this.pnlMisc.Name = "pnlMisc";
            // 
            // ckEdtCheckDebtorTaxRegisterAtStartup
            // 
            resources.ApplyResources(this.ckEdtCheckDebtorTaxRegisterAtStartup, "ckEdtCheckDebtorTaxRegisterAtStartup");
            this.ckEdtCheckDebtorTaxRegisterAtStartup.Name = "ckEdtCheckDebtorTaxRegisterAtStartup";
            this.ckEdtCheckDebtorTaxRegisterAtStartup.Properties.Caption = resources.GetString("ckEdtCheckDebtorTaxRegisterAtStartup.Properties.Caption");
            this.ckEdtCheckDebtorTaxRegisterAtStartup.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // lkEdtDefaultDocumentRoundingMethod
            // 
            resources.ApplyResources(this.lkEdtDefaultDocumentRoundingMethod, "lkEdtDefaultDocumentRoundingMethod");
            this.lkEdtDefaultDocumentRoundingMethod.Name = "lkEdtDefaultDocumentRoundingMethod";
            this.lkEdtDefaultDocumentRoundingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtDefaultDocumentRoundingMethod.Properties.Buttons"))))});
            this.lkEdtDefaultDocumentRoundingMethod.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lblDefaultDocumentRoundingMethod
            // 
            resources.ApplyResources(this.lblDefaultDocumentRoundingMethod, "lblDefaultDocumentRoundingMethod");
            this.lblDefaultDocumentRoundingMethod.Name = "lblDefaultDocumentRoundingMethod";
            // 
            // ckEdtAllowChangeDocumentRoundingMethod
            // 
            resources.ApplyResources(this.ckEdtAllowChangeDocumentRoundingMethod, "ckEdtAllowChangeDocumentRoundingMethod");
            this.ckEdtAllowChangeDocumentRoundingMethod.Name = "ckEdtAllowChangeDocumentRoundingMethod";
            this.ckEdtAllowChangeDocumentRoundingMethod.Properties.Caption = resources.GetString("ckEdtAllowChangeDocumentRoundingMethod.Properties.Caption");
            this.ckEdtAllowChangeDocumentRoundingMethod.TabStop = false;
            this.ckEdtAllowChangeDocumentRoundingMethod.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // sbtnEditAccountantSetting
            // 
            resources.ApplyResources(this.sbtnEditAccountantSetting, "sbtnEditAccountantSetting");
            this.sbtnEditAccountantSetting.Name = "sbtnEditAccountantSetting";
            this.sbtnEditAccountantSetting.Click += new System.EventHandler(this.sbtnEditAccountantSetting_Click);
            // 
            // groupControl2
            // 
            this.groupControl2.Controls.Add(this.edtBackupServerPort);
            this.groupControl2.Controls.Add(this.label2);
            resources.ApplyResources(this.groupControl2, "groupControl2");
            this.groupControl2.Name = "groupControl2";
            // 
            // edtBackupServerPort
            // 
            resources.ApplyResources(this.edtBackupServerPort, "edtBackupServerPort");
            this.edtBackupServerPort.Name = "edtBackupServerPort";
            this.edtBackupServerPort.Properties.Mask.EditMask = resources.GetString("edtBackupServerPort.Properties.Mask.EditMask");
            this.edtBackupServerPort.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("edtBackupServerPort.Properties.Mask.MaskType")));
            this.edtBackupServerPort.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ckEdtUsePluralForDollar
            // 
            resources.ApplyResources(this.ckEdtUsePluralForDollar, "ckEdtUsePluralForDollar");
            this.ckEdtUsePluralForDollar.Name = "ckEdtUsePluralForDollar";
            this.ckEdtUsePluralForDollar.Properties.Caption = resources.GetString("ckEdtUsePluralForDollar.Properties.Caption");
            this.ckEdtUsePluralForDollar.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.edtDongleServerPort);
            this.groupControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // edtDongleServerPort
            // 
            resources.ApplyResources(this.edtDongleServerPort, "edtDongleServerPort");
            this.edtDongleServerPort.Name = "edtDongleServerPort";
            this.edtDongleServerPort.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // gcCustomizePaymentGrid
            // 
            this.gcCustomizePaymentGrid.Controls.Add(this.ckEdtShowFloatDay);
            this.gcCustomizePaymentGrid.Controls.Add(this.ckEdtShowPaymentBy);
            this.gcCustomizePaymentGrid.Controls.Add(this.ckEdtShowRCHQCols);
            resources.ApplyResources(this.gcCustomizePaymentGrid, "gcCustomizePaymentGrid");
            this.gcCustomizePaymentGrid.Name = "gcCustomizePaymentGrid";
            // 
            // ckEdtShowFloatDay
            // 
            resources.ApplyResources(this.ckEdtShowFloatDay, "ckEdtShowFloatDay");
            this.ckEdtShowFloatDay.Name = "ckEdtShowFloatDay";
            this.ckEdtShowFloatDay.Properties.Caption = resources.GetString("ckEdtShowFloatDay.Properties.Caption");
            this.ckEdtShowFloatDay.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtShowPaymentBy
            // 
            resources.ApplyResources(this.ckEdtShowPaymentBy, "ckEdtShowPaymentBy");
            this.ckEdtShowPaymentBy.Name = "ckEdtShowPaymentBy";
            this.ckEdtShowPaymentBy.Properties.Caption = resources.GetString("ckEdtShowPaymentBy.Properties.Caption");
            this.ckEdtShowPaymentBy.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtShowRCHQCols
            // 
            resources.ApplyResources(this.ckEdtShowRCHQCols, "ckEdtShowRCHQCols");
            this.ckEdtShowRCHQCols.Name = "ckEdtShowRCHQCols";
            this.ckEdtShowRCHQCols.Properties.Caption = resources.GetString("ckEdtShowRCHQCols.Properties.Caption");
            this.ckEdtShowRCHQCols.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtOldVersion
            // 
            resources.ApplyResources(this.ckEdtOldVersion, "ckEdtOldVersion");
            this.ckEdtOldVersion.Name = "ckEdtOldVersion";
            this.ckEdtOldVersion.Properties.Caption = resources.GetString("ckEdtOldVersion.Properties.Caption");
            this.ckEdtOldVersion.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtShowReportMarginWarning
            // 
            resources.ApplyResources(this.ckEdtShowReportMarginWarning, "ckEdtShowReportMarginWarning");
            this.ckEdtShowReportMarginWarning.Name = "ckEdtShowReportMarginWarning";
            this.ckEdtShowReportMarginWarning.Properties.Caption = resources.GetString("ckEdtShowReportMarginWarning.Properties.Caption");
            this.ckEdtShowReportMarginWarning.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // lkEdtDefaultDepartment
            // 
            resources.ApplyResources(this.lkEdtDefaultDepartment, "lkEdtDefaultDepartment");
            this.lkEdtDefaultDepartment.Name = "lkEdtDefaultDepartment";
            this.lkEdtDefaultDepartment.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtDefaultDepartment.Properties.Buttons"))))});
            this.lkEdtDefaultDepartment.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lblDefaultDepartment
            // 
            resources.ApplyResources(this.lblDefaultDepartment, "lblDefaultDepartment");
            this.lblDefaultDepartment.Name = "lblDefaultDepartment";
            // 
            // lkEdtDefaultProject
            // 
            resources.ApplyResources(this.lkEdtDefaultProject, "lkEdtDefaultProject");
            this.lkEdtDefaultProject.Name = "lkEdtDefaultProject";
            this.lkEdtDefaultProject.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtDefaultProject.Properties.Buttons"))))});
            this.lkEdtDefaultProject.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lblDefaultProject
            // 
            resources.ApplyResources(this.lblDefaultProject, "lblDefaultProject");
            this.lblDefaultProject.Name = "lblDefaultProject";
            // 
            // lblRemoteCreditControlSeconds
            // 
            resources.ApplyResources(this.lblRemoteCreditControlSeconds, "lblRemoteCreditControlSeconds");
            this.lblRemoteCreditControlSeconds.Name = "lblRemoteCreditControlSeconds";
            // 
            // spEdtRemoteCreditControlPoolingInterval
            // 
            resources.ApplyResources(this.spEdtRemoteCreditControlPoolingInterval, "spEdtRemoteCreditControlPoolingInterval");
            this.spEdtRemoteCreditControlPoolingInterval.Name = "spEdtRemoteCreditControlPoolingInterval";
            this.spEdtRemoteCreditControlPoolingInterval.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtRemoteCreditControlPoolingInterval.Properties.IsFloatValue = false;
            this.spEdtRemoteCreditControlPoolingInterval.Properties.Mask.EditMask = resources.GetString("spEdtRemoteCreditControlPoolingInterval.Properties.Mask.EditMask");
            this.spEdtRemoteCreditControlPoolingInterval.Properties.MaxValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spEdtRemoteCreditControlPoolingInterval.Properties.MinValue = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.spEdtRemoteCreditControlPoolingInterval.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lblRemoteCreditControl
            // 
            resources.ApplyResources(this.lblRemoteCreditControl, "lblRemoteCreditControl");
            this.lblRemoteCreditControl.Name = "lblRemoteCreditControl";
            // 
            // lkEdtDefaultLocation
            // 
            resources.ApplyResources(this.lkEdtDefaultLocation, "lkEdtDefaultLocation");
            this.lkEdtDefaultLocation.Name = "lkEdtDefaultLocation";
            this.lkEdtDefaultLocation.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lkEdtDefaultLocation.Properties.Buttons"))))});
            this.lkEdtDefaultLocation.EditValueChanged += new System.EventHandler(this.Modified);
            // 
            // lblDefaultLocation
            // 
            resources.ApplyResources(this.lblDefaultLocation, "lblDefaultLocation");
            this.lblDefaultLocation.Name = "lblDefaultLocation";
            // 
            // ckEdtRemindInvalidStockLevel
            // 
            resources.ApplyResources(this.ckEdtRemindInvalidStockLevel, "ckEdtRemindInvalidStockLevel");
            this.ckEdtRemindInvalidStockLevel.Name = "ckEdtRemindInvalidStockLevel";
            this.ckEdtRemindInvalidStockLevel.Properties.Caption = resources.GetString("ckEdtRemindInvalidStockLevel.Properties.Caption");
            this.ckEdtRemindInvalidStockLevel.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // FormOptionMisc
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMisc);
            this.Name = "FormOptionMisc";
            this.pnlMisc.ResumeLayout(false);
            this.pnlMisc.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCheckDebtorTaxRegisterAtStartup.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDefaultDocumentRoundingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAllowChangeDocumentRoundingMethod.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl2)).EndInit();
            this.groupControl2.ResumeLayout(false);
            this.groupControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtBackupServerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUsePluralForDollar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.edtDongleServerPort.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcCustomizePaymentGrid)).EndInit();
            this.gcCustomizePaymentGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowFloatDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowPaymentBy.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowRCHQCols.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtOldVersion.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowReportMarginWarning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDefaultDepartment.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDefaultProject.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtRemoteCreditControlPoolingInterval.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lkEdtDefaultLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtRemindInvalidStockLevel.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The DBSetting passed in is kept and used for every registry read and write, for the
        /// lookup data sources and for the licence lookup.
        /// </summary>
        public FormOptionMisc(CYDETOR.Data.DBSetting dbSetting)
            : base()
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myModuleControl = ModuleControl.GetOrCreate(myDBSetting);

            // Default document rounding method lookup
            DefaultDocumentRoundingMethodLookupEditBuilder defaultDocumentRoundingMethodBuilder = new DefaultDocumentRoundingMethodLookupEditBuilder();
            // Lookup sources are built before LoadData runs, so the stored key values assigned
            // later as EditValue can be matched to rows.
            defaultDocumentRoundingMethodBuilder.BuildLookupEdit(lkEdtDefaultDocumentRoundingMethod.Properties, myDBSetting, false);

            // Default location lookup
            LocationLookupEditBuilder locationLookupBuilder = new LocationLookupEditBuilder();
            locationLookupBuilder.BuildLookupEdit(lkEdtDefaultLocation.Properties, myDBSetting);

            // Default project lookup
            ProjectLookupEditBuilder projectLookupBuilder = new ProjectLookupEditBuilder();
            projectLookupBuilder.BuildLookupEdit(lkEdtDefaultProject.Properties, myDBSetting);

            // Default department lookup
            DepartmentLookupEditBuilder departmentLookupBuilder = new DepartmentLookupEditBuilder();
            departmentLookupBuilder.BuildLookupEdit(lkEdtDefaultDepartment.Properties, myDBSetting);

            // Each label and editor pair is hidden when its module is disabled. LoadData and
            // SaveData still read and write these settings, because they do not check visibility.
            lblDefaultLocation.Visible = myModuleControl.ModuleController.MultiLocationStock.Enable;
            lkEdtDefaultLocation.Visible = myModuleControl.ModuleController.MultiLocationStock.Enable;

            lblDefaultProject.Visible = myModuleControl.ModuleController.Project.Enable;
            lkEdtDefaultProject.Visible = myModuleControl.ModuleController.Project.Enable;

            lblDefaultDepartment.Visible = myModuleControl.ModuleController.Department.Enable;
            lkEdtDefaultDepartment.Visible = myModuleControl.ModuleController.Department.Enable;

            lblRemoteCreditControl.Visible = myModuleControl.ModuleController.RemoteCreditControl.Enable;
            spEdtRemoteCreditControlPoolingInterval.Visible = myModuleControl.ModuleController.RemoteCreditControl.Enable;
            lblRemoteCreditControlSeconds.Visible = myModuleControl.ModuleController.RemoteCreditControl.Enable;
        }

        public bool IsValid
        {
            get
            {
                // When nothing was edited, validation passes at once and no checks are run.
                if (myModified)
                {
                    // The prompt appears only when the box goes from unticked, as loaded, to
                    // ticked. Unticking the box, or leaving it ticked, never asks. A declined
                    // prompt makes the whole validation fail.
                    if (ckEdtOldVersion.Checked && !myOrgOldVersion)
                    {
                        if (!CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(OptionStringId.ConfirmMessage_MarkAsOldVersion)))
                        {
                            return false;
                        }
                    }

                    // Dongle Server
                    try
                    {
                        // The text is trimmed and parsed. For example, "8080 " passes, "70000"
                        // fails the range test below, and "", "abc" or a number too large for an
                        // int throws and falls into the catch. Every failure shows the same
                        // message and moves focus to the editor.
                        int dongleServerPort = int.Parse(edtDongleServerPort.Text.Trim());
                        if (dongleServerPort < 0 || dongleServerPort > 65535)
                        {
                            CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(OptionStringId.ErrorMessage_InvalidPortNumber));
                            edtDongleServerPort.Focus();
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(OptionStringId.ErrorMessage_InvalidPortNumber));
                        edtDongleServerPort.Focus();
                        return false;
                    }

                    // Backup Server
                    try
                    {
                        // Same parsing and 0 to 65535 range test as the dongle port, applied to
                        // the backup server port.
                        int backupServerPort = int.Parse(edtBackupServerPort.Text.Trim());
                        if (backupServerPort < 0 || backupServerPort > 65535)
                        {
                            CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(OptionStringId.ErrorMessage_InvalidPortNumber));
                            edtBackupServerPort.Focus();
                            return false;
                        }
                    }
                    catch (Exception)
                    {
                        CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(OptionStringId.ErrorMessage_InvalidPortNumber));
                        edtBackupServerPort.Focus();
                        return false;
                    }
                }
                return true;
            }
        }

        public bool IsModified
        {
            get { return myModified; }
        }

        public void LoadData()
        {
            // Load order does not matter between groups, because each loader reads its own
            // registry keys.
            if (!myLoaded)
            {
                LoadRemoteCreditControlPoolingInterval();
                LoadStockLevelSetting();
                LoadReportMarginWarning();
                LoadCustomizePaymentGrid();
                LoadOldVersion();
                LoadDongleSetting();
                LoadBackupSetting();
                LoadDocumentRoundingMethod();
                LoadCheckDebtorTaxRegisterAtStartup();
                
                // Setting Checked, Text and EditValue above fires the change handlers and so sets
                // myModified. Clearing it here stops freshly loaded values from counting as user
                // changes.
                myLoaded = true;
                myModified = false;
            }
        }

        public void SaveData()
        {
            // SaveData does not validate on its own. The caller is expected to check IsValid
            // first, because the port savers use int.Parse and throw on text that IsValid would
            // reject.
            if (myModified)
            {
                // When anything changed, every group is written, not only the groups that changed.
                SaveRemoteCreditControlPoolingInterval();
                SaveStockLevelSetting();
                SaveReportMarginWarning();
                SaveCustomizePaymentGrid();
                SaveOldVersion();
                SaveDongleSetting();
                SaveBackupSetting();
                SaveDocumentRoundingMethod();
                SaveCheckDebtorTaxRegisterAtStartup();

                // Reload global setting and report setting
                GeneralSetting.GetOrCreate(myDBSetting).Load();
                // These reloads come after all writes, so the cached settings objects read the new
                // registry values.
                ReportSetting.GetOrCreate(myDBSetting).Load();
            }
        }

        public System.Windows.Forms.Panel OptionPanel
        {
            get { return this.pnlMisc; }
        }

        private void LoadReportMarginWarning()
        {
            // Each load or save helper creates its own DBRegistry and a new registry ID object. A
            // save sets NewValue and then calls SetValue.
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID RegistryID = new ShowReportMarginWarning();
            ckEdtShowReportMarginWarning.Checked = registry.GetBoolean(RegistryID);
        }

        private void SaveReportMarginWarning()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID RegistryID = new ShowReportMarginWarning();
            RegistryID.NewValue = ckEdtShowReportMarginWarning.Checked;
            registry.SetValue(RegistryID);
        }

        private void LoadRemoteCreditControlPoolingInterval()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID RegistryID = new RemoteCreditControlPoolingIntervalID();
            spEdtRemoteCreditControlPoolingInterval.Value = registry.GetInt32(RegistryID);
        }

        private void SaveRemoteCreditControlPoolingInterval()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID RegistryID = new RemoteCreditControlPoolingIntervalID();
            // The spinner's Value is stored as it is, and LoadRemoteCreditControlPoolingInterval
            // reads it back with GetInt32.
            RegistryID.NewValue = spEdtRemoteCreditControlPoolingInterval.Value;
            registry.SetValue(RegistryID);
        }

        private void LoadStockLevelSetting()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID RegistryID = new RemindInvalidStockLevelWhenSaveStockItem();
            ckEdtRemindInvalidStockLevel.Checked = registry.GetBoolean(RegistryID);

            // Default location
            RegistryID = new CYDETOR.TelroNex.RegistryID.MainLocation();
            // The location string is assigned as it comes. Unlike project and department below, an
            // empty string is not mapped to null.
            lkEdtDefaultLocation.EditValue = registry.GetString(RegistryID);

            // Default project
            RegistryID = new CYDETOR.TelroNex.RegistryID.DefaultProject();
            string projNo = registry.GetString(RegistryID);
            // An empty stored project number becomes null, so the lookup shows no selection
            // instead of searching for an empty key.
            if (projNo.Length == 0)
            {
                lkEdtDefaultProject.EditValue = null;
            }
            else
            {
                lkEdtDefaultProject.EditValue = projNo;
            }

            // Default department
            RegistryID = new CYDETOR.TelroNex.RegistryID.DefaultDepartment();
            string deptNo = registry.GetString(RegistryID);
            if (deptNo.Length == 0)
            {
                lkEdtDefaultDepartment.EditValue = null;
            }
            else
            {
                lkEdtDefaultDepartment.EditValue = deptNo;
            }
        }

        private void SaveStockLevelSetting()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID RegistryID = new RemindInvalidStockLevelWhenSaveStockItem();
            RegistryID.NewValue = ckEdtRemindInvalidStockLevel.Checked;
            registry.SetValue(RegistryID);

            // Default location
            RegistryID = new CYDETOR.TelroNex.RegistryID.MainLocation();
            // The lookup's Text is saved, while the load side assigns the stored string to
            // EditValue.
            RegistryID.NewValue = lkEdtDefaultLocation.Text;
            registry.SetValue(RegistryID);

            // Default project
            RegistryID = new CYDETOR.TelroNex.RegistryID.DefaultProject();
            RegistryID.NewValue = lkEdtDefaultProject.Text;
            registry.SetValue(RegistryID);

            // Default department
            RegistryID = new CYDETOR.TelroNex.RegistryID.DefaultDepartment();
            RegistryID.NewValue = lkEdtDefaultDepartment.Text;
            registry.SetValue(RegistryID);
        }

        private void LoadCustomizePaymentGrid()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID RegistryID = new ShowPaymentBy();
            ckEdtShowPaymentBy.Checked = registry.GetBoolean(RegistryID);

            RegistryID = new ShowFloatDay();
            ckEdtShowFloatDay.Checked = registry.GetBoolean(RegistryID);

            RegistryID = new ShowRCHQCols();
            ckEdtShowRCHQCols.Checked = registry.GetBoolean(RegistryID);
        }

        private void SaveCustomizePaymentGrid()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID RegistryID = new ShowPaymentBy();
            RegistryID.NewValue = ckEdtShowPaymentBy.Checked;
            registry.SetValue(RegistryID);

            RegistryID = new ShowFloatDay();
            RegistryID.NewValue = ckEdtShowFloatDay.Checked;
            registry.SetValue(RegistryID);

            RegistryID = new ShowRCHQCols();
            RegistryID.NewValue = ckEdtShowRCHQCols.Checked;
            registry.SetValue(RegistryID);
        }

        private void LoadOldVersion()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new CYDETOR.TelroNex.RegistryID.OldVersion();
            ckEdtOldVersion.Checked = registry.GetBoolean(registryID);
            // Snapshot taken right after loading, and compared with the checkbox in IsValid.
            myOrgOldVersion = ckEdtOldVersion.Checked;

            registryID = new UsePluralForDollar();
            ckEdtUsePluralForDollar.Checked = registry.GetBoolean(registryID);
        }

        private void SaveOldVersion()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new CYDETOR.TelroNex.RegistryID.OldVersion();
            registryID.NewValue = ckEdtOldVersion.Checked;
            registry.SetValue(registryID);

            registryID = new UsePluralForDollar();
            registryID.NewValue = ckEdtUsePluralForDollar.Checked;
            registry.SetValue(registryID);
        }

        private void LoadDongleSetting()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new DongleServerPort();
            // The stored int is shown as text, and SaveDongleSetting parses it back, so an
            // untouched value makes the round trip unchanged.
            edtDongleServerPort.Text = registry.GetInt32(registryID).ToString();
        }

        private void SaveDongleSetting()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new DongleServerPort();
            registryID.NewValue = int.Parse(edtDongleServerPort.Text);
            registry.SetValue(registryID);
        }

        private void LoadBackupSetting()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new BackupServerPort();
            edtBackupServerPort.Text = registry.GetInt32(registryID).ToString();
        }

        private void SaveBackupSetting()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new BackupServerPort();
            registryID.NewValue = int.Parse(edtBackupServerPort.Text);
            registry.SetValue(registryID);
        }

        private void LoadDocumentRoundingMethod()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new AllowChangeDocumentRoundingMethod();
            ckEdtAllowChangeDocumentRoundingMethod.Checked = registry.GetBoolean(registryID);

            registryID = new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod();
            int method = registry.GetInt32(registryID);
            // Only 0 and 1 are shown. Any other stored value, such as 2 or -1, leaves the lookup
            // empty.
            if (method == 0 || method == 1)
            {
                lkEdtDefaultDocumentRoundingMethod.EditValue = method;
            }
            else
            {
                lkEdtDefaultDocumentRoundingMethod.EditValue = null;
            }
        }

        private void SaveDocumentRoundingMethod()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new AllowChangeDocumentRoundingMethod();
            registryID.NewValue = ckEdtAllowChangeDocumentRoundingMethod.Checked;
            registry.SetValue(registryID);

            // With no method chosen, the stored default rounding method is left as it was, not
            // cleared.
            if (lkEdtDefaultDocumentRoundingMethod.EditValue != null)
            {
                registryID = new CYDETOR.TelroNex.RegistryID.Misc.DefaultDocumentRoundingMethod();
                registryID.NewValue = lkEdtDefaultDocumentRoundingMethod.EditValue;
                registry.SetValue(registryID);
            }
        }

        private void LoadCheckDebtorTaxRegisterAtStartup()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new CheckDebtorTaxRegisterAtStartup();
            ckEdtCheckDebtorTaxRegisterAtStartup.Checked = registry.GetBoolean(registryID);
        }

        private void SaveCheckDebtorTaxRegisterAtStartup()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new CheckDebtorTaxRegisterAtStartup();
            registryID.NewValue = ckEdtCheckDebtorTaxRegisterAtStartup.Checked;
            registry.SetValue(registryID);
        }

		/// <summary>
		/// Shared handler for every value editor's change event. It only sets the dirty flag, and
		/// the page is saved later through SaveData.
		/// </summary>
		private void Modified(object sender, EventArgs e)
		{
			myModified = true;
		}

		private void sbtnEditAccountantSetting_Click(object sender, EventArgs e)
		{
            ModuleControl licenceSetting = ModuleControl.GetOrCreate(myDBSetting);
            // With an accountant licence the maintenance dialog is blocked, and an error is shown
            // instead.
            if (licenceSetting.IsAccountantLicense)
			{
                CYDETOR.Application.AppMessage.ShowErrorMessage(Localizer.GetString(OptionStringId.ErrorMsg_CannotAccessAccountantSetting));
				return;
			}

			// The dialog is modal, and finally disposes it even if ShowDialog throws.
			FormAccountantMaintenance frm = new FormAccountantMaintenance(myDBSetting);
			try
			{
				frm.ShowDialog();
			}
			finally
			{
				frm.Dispose();
			}
		}
    }
}
