/*
 * A dialog that shows which licensed modules a database has and lets the user turn them on or off,
 * then saves the choice. The constructor gets a ModuleControl for the given DBSetting. Load copies
 * each module's Has flag into a check box's Enabled and its Enable flag into Checked, and shows
 * the registration status and user counts. Three CheckedChanged handlers keep the package boxes
 * consistent while the user edits. OK writes the boxes back to the module controller, notifies
 * listeners, stores the resulting ModuleMask in the database registry and closes the dialog.
 */
namespace CYDETOR.TelroNex.LicenseControl
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;

    public class FormExpressModuleSetting : XtraForm
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.CheckEdit ckEdtAccounting;
        private DevExpress.XtraEditors.CheckEdit ckEdtExportGLARAP;
        private DevExpress.XtraEditors.CheckEdit ckEdtInvoicing;
        private DevExpress.XtraEditors.CheckEdit ckEdtMultiCurrency;
        private DevExpress.XtraEditors.CheckEdit ckEdtProject;
        private DevExpress.XtraEditors.CheckEdit ckEdtStockInvoicing;
        private GroupControl gcMainPackage;
        private PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private Label label16;
        private Label label17;
        private Label lblInternetUsers;
        private Label lblNetUsers;
        private DevExpress.XtraEditors.LabelControl lblRegisteredStatus;
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Module state read on Load and written on OK, fetched once in the constructor from
        /// myDBSetting.
        /// </summary>
        private ModuleControl myModuleControl;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Only Cancel has a preset DialogResult, so OK closes the dialog only when btnOK_Click
        /// sets it, which lets failed validation keep it open.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormExpressModuleSetting));
            this.ckEdtProject = new DevExpress.XtraEditors.CheckEdit();
            this.btnOK = new DevExpress.XtraEditors.SimpleButton();
            this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ckEdtExportGLARAP = new DevExpress.XtraEditors.CheckEdit();
            this.gcMainPackage = new DevExpress.XtraEditors.GroupControl();
            this.ckEdtInvoicing = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtStockInvoicing = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAccounting = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtMultiCurrency = new DevExpress.XtraEditors.CheckEdit();
            this.lblInternetUsers = new Label();
            this.lblNetUsers = new Label();
            this.label17 = new Label();
            this.label16 = new Label();
            this.lblRegisteredStatus = new DevExpress.XtraEditors.LabelControl();
            ((ISupportInitialize)this.ckEdtProject.Properties).BeginInit();
            ((ISupportInitialize)this.panelControl1).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)this.ckEdtExportGLARAP.Properties).BeginInit();
            ((ISupportInitialize)this.gcMainPackage).BeginInit();
            this.gcMainPackage.SuspendLayout();
            ((ISupportInitialize)this.ckEdtInvoicing.Properties).BeginInit();
            ((ISupportInitialize)this.ckEdtStockInvoicing.Properties).BeginInit();
            ((ISupportInitialize)this.ckEdtAccounting.Properties).BeginInit();
            ((ISupportInitialize)this.ckEdtMultiCurrency.Properties).BeginInit();
            base.SuspendLayout();
            resources.ApplyResources(this.ckEdtProject, "ckEdtProject");
            this.ckEdtProject.Name = "ckEdtProject";
            this.ckEdtProject.Properties.Caption = resources.GetString("ckEdtProject.Properties.Caption");
            resources.ApplyResources(this.btnOK, "btnOK");
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.Name = "btnCancel";
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.ckEdtExportGLARAP);
            this.panelControl1.Controls.Add(this.gcMainPackage);
            this.panelControl1.Controls.Add(this.ckEdtMultiCurrency);
            this.panelControl1.Controls.Add(this.lblInternetUsers);
            this.panelControl1.Controls.Add(this.lblNetUsers);
            this.panelControl1.Controls.Add(this.label17);
            this.panelControl1.Controls.Add(this.label16);
            this.panelControl1.Controls.Add(this.lblRegisteredStatus);
            this.panelControl1.Controls.Add(this.ckEdtProject);
            this.panelControl1.Controls.Add(this.btnOK);
            this.panelControl1.Controls.Add(this.btnCancel);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            resources.ApplyResources(this.ckEdtExportGLARAP, "ckEdtExportGLARAP");
            this.ckEdtExportGLARAP.Name = "ckEdtExportGLARAP";
            this.ckEdtExportGLARAP.Properties.Caption = resources.GetString("ckEdtExportGLARAP.Properties.Caption");
            this.gcMainPackage.Controls.Add(this.ckEdtInvoicing);
            this.gcMainPackage.Controls.Add(this.ckEdtStockInvoicing);
            this.gcMainPackage.Controls.Add(this.ckEdtAccounting);
            resources.ApplyResources(this.gcMainPackage, "gcMainPackage");
            this.gcMainPackage.Name = "gcMainPackage";
            resources.ApplyResources(this.ckEdtInvoicing, "ckEdtInvoicing");
            this.ckEdtInvoicing.Name = "ckEdtInvoicing";
            this.ckEdtInvoicing.Properties.Caption = resources.GetString("ckEdtInvoicing.Properties.Caption");
            this.ckEdtInvoicing.CheckedChanged += new EventHandler(this.ckEdtInvoicing_CheckedChanged);
            resources.ApplyResources(this.ckEdtStockInvoicing, "ckEdtStockInvoicing");
            this.ckEdtStockInvoicing.Name = "ckEdtStockInvoicing";
            this.ckEdtStockInvoicing.Properties.Caption = resources.GetString("ckEdtStockInvoicing.Properties.Caption");
            this.ckEdtStockInvoicing.CheckedChanged += new EventHandler(this.ckEdtStockInvoicing_CheckedChanged);
            resources.ApplyResources(this.ckEdtAccounting, "ckEdtAccounting");
            this.ckEdtAccounting.Name = "ckEdtAccounting";
            this.ckEdtAccounting.Properties.Caption = resources.GetString("ckEdtAccounting.Properties.Caption");
            this.ckEdtAccounting.CheckedChanged += new EventHandler(this.ckEdtAccounting_CheckedChanged);
            resources.ApplyResources(this.ckEdtMultiCurrency, "ckEdtMultiCurrency");
            this.ckEdtMultiCurrency.Name = "ckEdtMultiCurrency";
            this.ckEdtMultiCurrency.Properties.Caption = resources.GetString("ckEdtMultiCurrency.Properties.Caption");
            resources.ApplyResources(this.lblInternetUsers, "lblInternetUsers");
            this.lblInternetUsers.ForeColor = System.Drawing.Color.Blue;
            this.lblInternetUsers.Name = "lblInternetUsers";
            resources.ApplyResources(this.lblNetUsers, "lblNetUsers");
            this.lblNetUsers.ForeColor = System.Drawing.Color.Blue;
            this.lblNetUsers.Name = "lblNetUsers";
            resources.ApplyResources(this.label17, "label17");
            this.label17.Name = "label17";
            resources.ApplyResources(this.label16, "label16");
            this.label16.Name = "label16";
            this.lblRegisteredStatus.Appearance.Font = (System.Drawing.Font) resources.GetObject("lblRegisteredStatus.Appearance.Font");
            this.lblRegisteredStatus.Appearance.ForeColor = (System.Drawing.Color) resources.GetObject("lblRegisteredStatus.Appearance.ForeColor");
            resources.ApplyResources(this.lblRegisteredStatus, "lblRegisteredStatus");
            this.lblRegisteredStatus.Name = "lblRegisteredStatus";
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.Controls.Add(this.panelControl1);
            base.Name = "FormExpressModuleSetting";
            base.Load += new EventHandler(this.FormModuleSetting_Load);
            ((ISupportInitialize)this.ckEdtProject.Properties).EndInit();
            ((ISupportInitialize)this.panelControl1).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((ISupportInitialize)this.ckEdtExportGLARAP.Properties).EndInit();
            ((ISupportInitialize)this.gcMainPackage).EndInit();
            this.gcMainPackage.ResumeLayout(false);
            ((ISupportInitialize)this.ckEdtInvoicing.Properties).EndInit();
            ((ISupportInitialize)this.ckEdtStockInvoicing.Properties).EndInit();
            ((ISupportInitialize)this.ckEdtAccounting.Properties).EndInit();
            ((ISupportInitialize)this.ckEdtMultiCurrency.Properties).EndInit();
            base.ResumeLayout(false);
        }

        public FormExpressModuleSetting(CYDETOR.Data.DBSetting dbSetting)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            base.Icon = CYDETOR.TelroNex.Application.Icon;
            this.myDBSetting = dbSetting;
            // myDBSetting must be assigned before this call, because it is both the lookup key
            // here and the registry target in btnOK_Click.
            this.myModuleControl = ModuleControl.GetOrCreate(this.myDBSetting);
        }

        private void FormModuleSetting_Load(object sender, EventArgs e)
        {
            if (this.myModuleControl.ModuleController.IsRegistered)
            {
                this.lblRegisteredStatus.Text = CYDETOR.Localization.Localizer.GetString(FormExpressModuleSettingStringId.ShowMessage_AccBookRegistered, new object[0]);
                this.lblRegisteredStatus.ForeColor = System.Drawing.Color.RoyalBlue;
            }
            else
            {
                this.lblRegisteredStatus.Text = CYDETOR.Localization.Localizer.GetString(FormExpressModuleSettingStringId.ShowMessage_AccBookNotRegistered, new object[0]);
                this.lblRegisteredStatus.ForeColor = System.Drawing.Color.Red;
            }
            // Setting Checked in this method already raises the CheckedChanged handlers wired in
            // InitializeComponent, so a checked Invoicing box also forces Accounting on.
            this.ckEdtAccounting.Enabled = this.myModuleControl.ModuleController.GL.Has;
            this.ckEdtAccounting.Checked = this.myModuleControl.ModuleController.GL.Enable;
            // With Stock licensed, the two invoicing boxes are opposites: Invoicing is checked
            // exactly when Stock is not enabled, whatever Sales.Enable says.
            if (this.myModuleControl.ModuleController.Stock.Has)
            {
                this.ckEdtInvoicing.Enabled = this.myModuleControl.ModuleController.Sales.Has;
                this.ckEdtInvoicing.Checked = !this.myModuleControl.ModuleController.Stock.Enable;
                this.ckEdtStockInvoicing.Enabled = this.myModuleControl.ModuleController.Stock.Has;
                this.ckEdtStockInvoicing.Checked = this.myModuleControl.ModuleController.Stock.Enable;
            }
            else
            {
                this.ckEdtInvoicing.Enabled = this.myModuleControl.ModuleController.Sales.Has;
                this.ckEdtInvoicing.Checked = this.myModuleControl.ModuleController.Sales.Enable;
                this.ckEdtStockInvoicing.Enabled = false;
                this.ckEdtStockInvoicing.Checked = false;
            }
            this.ckEdtProject.Enabled = this.myModuleControl.ModuleController.Project.Has;
            this.ckEdtProject.Checked = this.myModuleControl.ModuleController.Project.Enable;
            this.ckEdtMultiCurrency.Enabled = this.myModuleControl.ModuleController.MultiCurrency.Has;
            this.ckEdtMultiCurrency.Checked = this.myModuleControl.ModuleController.MultiCurrency.Enable;
            this.ckEdtExportGLARAP.Enabled = this.myModuleControl.ModuleController.ExportGLARAP.Has;
            this.ckEdtExportGLARAP.Checked = this.myModuleControl.ModuleController.ExportGLARAP.Enable;
            // The label shows one less than NetworkUsers, so a value of 5 is displayed as "4".
            int num = this.myModuleControl.ModuleController.NetworkUsers - 1;
            this.lblNetUsers.Text = num.ToString();
            this.lblInternetUsers.Text = this.myModuleControl.ModuleController.InternetUsers.ToString();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // At least Accounting or Stock invoicing must be checked; plain Invoicing does not
            // count. On failure the dialog stays open with focus on Accounting.
            if (!this.ckEdtAccounting.Checked && !this.ckEdtStockInvoicing.Checked)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(CYDETOR.Localization.Localizer.GetString(FormExpressModuleSettingStringId.ErrorMessage_ChooseOnePackage, new object[0]));
                this.ckEdtAccounting.Focus();
            }
            else
            {
                // GL, AR and AP are not shown separately; all three follow the one Accounting box.
                this.myModuleControl.ModuleController.GL.Enable = this.ckEdtAccounting.Checked;
                this.myModuleControl.ModuleController.AR.Enable = this.ckEdtAccounting.Checked;
                this.myModuleControl.ModuleController.AP.Enable = this.ckEdtAccounting.Checked;
                // Invoicing is tested first. It enables Sales and Purchase without Stock, Stock
                // invoicing enables all three, and neither disables all three.
                if (this.ckEdtInvoicing.Checked)
                {
                    this.myModuleControl.ModuleController.Sales.Enable = true;
                    this.myModuleControl.ModuleController.Purchase.Enable = true;
                    this.myModuleControl.ModuleController.Stock.Enable = false;
                }
                else if (this.ckEdtStockInvoicing.Checked)
                {
                    this.myModuleControl.ModuleController.Sales.Enable = true;
                    this.myModuleControl.ModuleController.Purchase.Enable = true;
                    this.myModuleControl.ModuleController.Stock.Enable = true;
                }
                else
                {
                    this.myModuleControl.ModuleController.Sales.Enable = false;
                    this.myModuleControl.ModuleController.Purchase.Enable = false;
                    this.myModuleControl.ModuleController.Stock.Enable = false;
                }
                this.myModuleControl.ModuleController.Project.Enable = this.ckEdtProject.Checked;
                this.myModuleControl.ModuleController.MultiCurrency.Enable = this.ckEdtMultiCurrency.Checked;
                this.myModuleControl.ModuleController.ExportGLARAP.Enable = this.ckEdtExportGLARAP.Checked;
                // Listeners are notified only after every flag is set, so they never see a partly
                // updated state. ModuleMask is then read from those flags and persisted.
                this.myModuleControl.ModuleController.NotifyListener();
                CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(this.myDBSetting);
                CYDETOR.TelroNex.RegistryID.Misc.ModuleID registryID = new CYDETOR.TelroNex.RegistryID.Misc.ModuleID();
                registryID.NewValue = this.myModuleControl.ModuleController.ModuleMask;
                registry.SetValue(registryID);
                base.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Checking Invoicing clears Stock invoicing and forces Accounting on. Unchecking it
        /// changes nothing. The nested handler calls stop at once because their own conditions no
        /// longer hold.
        /// </summary>
        private void ckEdtInvoicing_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckEdtInvoicing.Checked)
            {
                if (this.ckEdtStockInvoicing.Checked)
                {
                    this.ckEdtStockInvoicing.Checked = false;
                }
                if (!this.ckEdtAccounting.Checked)
                {
                    this.ckEdtAccounting.Checked = true;
                }
            }
        }

        /// <summary>
        /// Keeps the two invoicing choices exclusive. Unlike Invoicing, Stock invoicing does not
        /// force Accounting on.
        /// </summary>
        private void ckEdtStockInvoicing_CheckedChanged(object sender, EventArgs e)
        {
            if (this.ckEdtStockInvoicing.Checked && this.ckEdtInvoicing.Checked)
            {
                this.ckEdtInvoicing.Checked = false;
            }
        }

        /// <summary>
        /// Unchecking Accounting clears Invoicing, which keeps the rule that Invoicing needs
        /// Accounting. Stock invoicing is left as it is.
        /// </summary>
        private void ckEdtAccounting_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.ckEdtAccounting.Checked && this.ckEdtInvoicing.Checked)
            {
                this.ckEdtInvoicing.Checked = false;
            }
        }
    }
}
