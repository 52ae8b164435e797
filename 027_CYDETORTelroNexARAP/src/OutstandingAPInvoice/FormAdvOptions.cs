/*
 * A dialog that edits advanced filter and display options for an outstanding AP invoice inquiry,
 * working on the filter objects and flags held in the helper's Criteria. The constructor binds
 * each selector control to a Criteria filter object and subscribes to the module controller. On
 * Load, InitializeSettings copies the Criteria values and the owning form's local-currency data
 * into the controls. The chosen values are exposed through the boolean properties and DialogUC.
 * Whenever the multi-currency module's enabled state is applied, the currency controls are shown
 * or hidden and the group boxes and form are resized, and Dispose removes the listener again.
 */
using System;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Drawing;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
    public class FormAdvOptions : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private OutstandingAPInvoiceHelper myHelper;
        /// <summary>
        /// Kept in a field so that Dispose can pass the same delegate instance to RemoveListener
        /// that the constructor passed to AddListener.
        /// </summary>
        private Controller.ModuleControllerListenerDelegate myModuleDelegate;
        /// <summary>
        /// Local-currency control of the owning form; InitializeSettings copies its data into
        /// ucLocalCurrency1 through ResetDataSource on each Load.
        /// </summary>
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency myFormUC;

        /// <summary>
        /// Setting this before the dialog is shown changes which control's data ResetDataSource
        /// copies on the next Load.
        /// </summary>
        public CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency FormUC { set { myFormUC = value; } }
        /// <summary>
        /// Returns the dialog's own local-currency control, not the one passed in as FormUC.
        /// </summary>
        public CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency DialogUC { get { return ucLocalCurrency1; } }

        public bool ShowGroupCompany { get { return chkedtShowGroupCompany.Checked; } }
        public bool ShowSubCompany { get { return chkedtShowSubCompany.Checked; } }
        public bool IncludePDCheque { get { return chkedtIncludePDC.Checked; } }
        /// <summary>
        /// The two multi-currency check edits share RadioGroupIndex 0 in InitializeComponent, so
        /// they act as a radio pair.
        /// </summary>
        public bool MultiCurrencyByDocument { get { return chkedtLocalCurrencyByDoc.Checked; } }
        public bool MultiCurrencyByUser { get { return chkedtLocalCurrencyByUser.Checked; } }

        public FormAdvOptions(DBSetting aDBSetting, OutstandingAPInvoiceHelper aFormHelper, CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency aUCLocalCurrency)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = TelroNex.Application.Icon;

            myDBSetting = aDBSetting;
            myHelper = aFormHelper;
            myFormUC = aUCLocalCurrency;
            // Each selector is bound to a filter object held by the helper's Criteria;
            // InitializeSettings reloads them from the same objects through ApplyFilter.
            ucPurchaseAgentSelector1.Initialize(myDBSetting, myHelper.Criteria.PurchaseAgentFilter);
            ucPurchaseAgentSelector2.Initialize(myDBSetting, myHelper.Criteria.PurchaseAgentFilter2);
            ucAreaSelector1.Initialize(myDBSetting, myHelper.Criteria.AreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myHelper.Criteria.CurrencyFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, myHelper.Criteria.CreditorTypeFilter);

            // IsSaveSetting is set to false here, which overrides the true value the designer
            // assigns.
            ucLocalCurrency1.Initialize(myDBSetting, false);
            ucLocalCurrency1.IsSaveSetting = false;

            // Runs once before the listener is added, so the layout matches the module state when
            // the dialog is built.
            SetModuleFeature();
            myModuleDelegate = new Controller.ModuleControllerListenerDelegate(this.InvokeModuleFeature);
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Copies the Criteria values into the controls; it runs on every Load, so reopening the
        /// dialog shows the current Criteria again.
        /// </summary>
        private void InitializeSettings()
        {
            ucPurchaseAgentSelector1.ApplyFilter(myHelper.Criteria.PurchaseAgentFilter);
            ucPurchaseAgentSelector2.ApplyFilter(myHelper.Criteria.PurchaseAgentFilter2);
            ucAreaSelector1.ApplyFilter(myHelper.Criteria.AreaFilter);
            ucCurrencySelector1.ApplyFilter(myHelper.Criteria.CurrencyFilter);
            ucCreditorTypeSelector1.ApplyFilter(myHelper.Criteria.CreditorTypeFilter);
            ucLocalCurrency1.ResetDataSource(myFormUC);
            chkedtShowGroupCompany.Checked = myHelper.Criteria.ShowGroupCompany;
            chkedtShowSubCompany.Checked = myHelper.Criteria.ShowSubCompany;
            chkedtIncludePDC.Checked = myHelper.Criteria.IncludePDCheque;
            // Any MultiCurrency value other than ByDocument checks the by-user box, so exactly one
            // of the two is checked.
            if (myHelper.Criteria.MultiCurrency == MultiCurrencyMethod.ByDocument)
            {
                chkedtLocalCurrencyByDoc.Checked = true;
                chkedtLocalCurrencyByUser.Checked = false;
            }
            else
            {
                chkedtLocalCurrencyByDoc.Checked = false;
                chkedtLocalCurrencyByUser.Checked = true;
            }
            ucCreditorTypeSelector1.RefreshLookupEditBuilder();
            ucPurchaseAgentSelector1.RefreshLookupEditBuilder();
            ucPurchaseAgentSelector2.RefreshLookupEditBuilder();
            ucAreaSelector1.RefreshLookupEditBuilder();
            // The currency lookup and the local-currency control are refreshed only while
            // multi-currency is enabled.
            if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
            {
                ucCurrencySelector1.RefreshLookupEditBuilder();
                ucLocalCurrency1.RefreshUC();
            }
            // Set last so that visibility follows the chosen method, overriding the value
            // SetModuleFeature set from the module state alone.
            ucLocalCurrency1.Visible = chkedtLocalCurrencyByUser.Checked;
        }

        private void FormAdvOptions_Load(object sender, EventArgs e)
        {
            // EnablingOthersGroup runs after the check boxes are loaded, so the sub-company box is
            // enabled or cleared to match the loaded group-company value.
            InitializeSettings();
            EnablingOthersGroup();
        }

        private void InvokeModuleFeature(Controller.ModuleController controller)
        {
            // Once the window exists, BeginInvoke queues the layout change on the UI thread;
            // before that, it runs at once on the calling thread.
            if (Created)
                BeginInvoke(new MethodInvoker(SetModuleFeature));
            else
                SetModuleFeature();
        }

        /// <summary>
        /// Shows or hides the multi-currency controls, then sizes each group box to end just below
        /// its last visible control. For example, the filter group ends at either the creditor type
        /// selector or the currency selector.
        /// </summary>
        private void SetModuleFeature()
        {
            Controller.ModuleController aModuleController = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            this.SuspendLayout();
            lblCurrency.Visible = aModuleController.MultiCurrency.Enable;
            ucCurrencySelector1.Visible = aModuleController.MultiCurrency.Enable;
            chkedtLocalCurrencyByDoc.Visible = aModuleController.MultiCurrency.Enable;
            chkedtLocalCurrencyByUser.Visible = aModuleController.MultiCurrency.Enable;
            ucLocalCurrency1.Visible = aModuleController.MultiCurrency.Enable;
            if (!aModuleController.MultiCurrency.Enable)
            {
                // With multi-currency off, the by-document method is forced, and the group boxes
                // end at the creditor type selector and the PDC check box.
                chkedtLocalCurrencyByDoc.Checked = true;
                gbFilter.Height = ucCreditorTypeSelector1.Top + ucCreditorTypeSelector1.Height + CalcNewY(6);
                gbOther.Height = chkedtIncludePDC.Top + chkedtIncludePDC.Height + CalcNewY(6);
            }
            else
            {
                gbFilter.Height = ucCurrencySelector1.Top + ucCurrencySelector1.Height + CalcNewY(6);
                gbOther.Height = ucLocalCurrency1.Top + ucLocalCurrency1.Height + CalcNewY(6);
            }
            // Stacks gbOther 4 scaled units below gbFilter, then sizes the form to hold both
            // groups, the bottom panel and 30 scaled units of margin.
            gbOther.Location = new Point(gbOther.Location.X, gbFilter.Top + gbFilter.Height + CalcNewY(4));
            this.Height = gbOther.Top + gbOther.Height + this.pnBottom.Height + CalcNewY(30);
            this.ResumeLayout();
        }

        /// <summary>
        /// The sub-company option is enabled only while the group-company option is checked;
        /// unchecking the group-company option also clears the sub-company option.
        /// </summary>
        private void EnablingOthersGroup()
        {
            if (chkedtShowGroupCompany.Checked)
                chkedtShowSubCompany.Enabled = true;
            else
            {
                chkedtShowSubCompany.Enabled = false;
                chkedtShowSubCompany.Checked = false;
            }
        }

        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e)
        {
            EnablingOthersGroup();
        }

        private void chkedtLocalCurrencyByUser_CheckedChanged(object sender, EventArgs e)
        {
            ucLocalCurrency1.Visible = chkedtLocalCurrencyByUser.Checked;
        }

        /// <summary>
        /// Scales a distance designed at 96 DPI by AutoScaleDimensions.Height. For example, a
        /// height of 144 with y = 6 gives 144 * 6 / 96 = 9, and a height of 120 gives 7.5, which
        /// Math.Round rounds to 8.
        /// </summary>
        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round(((float)this.AutoScaleDimensions.Height * y / 96)));
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Unsubscribes whether disposing is true or false, so the module controller no longer
            // calls back into this form after disposal.
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvOptions));
            this.gbFilter = new DevExpress.XtraEditors.GroupControl();
            this.label2 = new System.Windows.Forms.Label();
            this.ucPurchaseAgentSelector2 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.ucCreditorTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.ucPurchaseAgentSelector1 = new CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector();
            this.lblCreditorAgent = new System.Windows.Forms.Label();
            this.ucAreaSelector1 = new CYDETOR.TelroNex.FilterUI.UCAreaSelector();
            this.lblCurrency = new System.Windows.Forms.Label();
            this.ucCurrencySelector1 = new CYDETOR.TelroNex.FilterUI.UCCurrencySelector();
            this.gbOther = new DevExpress.XtraEditors.GroupControl();
            this.chkedtLocalCurrencyByDoc = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtLocalCurrencyByUser = new DevExpress.XtraEditors.CheckEdit();
            this.ucLocalCurrency1 = new CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency();
            this.chkedtIncludePDC = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowGroupCompany = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtShowSubCompany = new DevExpress.XtraEditors.CheckEdit();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.pnBottom = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).BeginInit();
            this.gbFilter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).BeginInit();
            this.gbOther.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUser.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePDC.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).BeginInit();
            this.pnBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbFilter
            // 
            this.gbFilter.Controls.Add(this.label2);
            this.gbFilter.Controls.Add(this.ucPurchaseAgentSelector2);
            this.gbFilter.Controls.Add(this.ucCreditorTypeSelector1);
            this.gbFilter.Controls.Add(this.label1);
            this.gbFilter.Controls.Add(this.label4);
            this.gbFilter.Controls.Add(this.ucPurchaseAgentSelector1);
            this.gbFilter.Controls.Add(this.lblCreditorAgent);
            this.gbFilter.Controls.Add(this.ucAreaSelector1);
            this.gbFilter.Controls.Add(this.lblCurrency);
            this.gbFilter.Controls.Add(this.ucCurrencySelector1);
            resources.ApplyResources(this.gbFilter, "gbFilter");
            this.gbFilter.Name = "gbFilter";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ucPurchaseAgentSelector2
            // 
            resources.ApplyResources(this.ucPurchaseAgentSelector2, "ucPurchaseAgentSelector2");
            this.ucPurchaseAgentSelector2.Name = "ucPurchaseAgentSelector2";
            // 
            // ucCreditorTypeSelector1
            // 
            this.ucCreditorTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCreditorTypeSelector1.Appearance.BackColor")));
            this.ucCreditorTypeSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCreditorTypeSelector1, "ucCreditorTypeSelector1");
            this.ucCreditorTypeSelector1.Name = "ucCreditorTypeSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // ucPurchaseAgentSelector1
            // 
            this.ucPurchaseAgentSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucPurchaseAgentSelector1.Appearance.BackColor")));
            this.ucPurchaseAgentSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucPurchaseAgentSelector1, "ucPurchaseAgentSelector1");
            this.ucPurchaseAgentSelector1.Name = "ucPurchaseAgentSelector1";
            // 
            // lblCreditorAgent
            // 
            resources.ApplyResources(this.lblCreditorAgent, "lblCreditorAgent");
            this.lblCreditorAgent.Name = "lblCreditorAgent";
            // 
            // ucAreaSelector1
            // 
            this.ucAreaSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucAreaSelector1.Appearance.BackColor")));
            this.ucAreaSelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucAreaSelector1, "ucAreaSelector1");
            this.ucAreaSelector1.Name = "ucAreaSelector1";
            // 
            // lblCurrency
            // 
            resources.ApplyResources(this.lblCurrency, "lblCurrency");
            this.lblCurrency.Name = "lblCurrency";
            // 
            // ucCurrencySelector1
            // 
            this.ucCurrencySelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucCurrencySelector1.Appearance.BackColor")));
            this.ucCurrencySelector1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.ucCurrencySelector1, "ucCurrencySelector1");
            this.ucCurrencySelector1.Name = "ucCurrencySelector1";
            // 
            // gbOther
            // 
            this.gbOther.Controls.Add(this.chkedtLocalCurrencyByDoc);
            this.gbOther.Controls.Add(this.chkedtLocalCurrencyByUser);
            this.gbOther.Controls.Add(this.ucLocalCurrency1);
            this.gbOther.Controls.Add(this.chkedtIncludePDC);
            this.gbOther.Controls.Add(this.chkedtShowGroupCompany);
            this.gbOther.Controls.Add(this.chkedtShowSubCompany);
            resources.ApplyResources(this.gbOther, "gbOther");
            this.gbOther.Name = "gbOther";
            // 
            // chkedtLocalCurrencyByDoc
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByDoc, "chkedtLocalCurrencyByDoc");
            this.chkedtLocalCurrencyByDoc.Name = "chkedtLocalCurrencyByDoc";
            this.chkedtLocalCurrencyByDoc.Properties.Caption = resources.GetString("chkedtLocalCurrencyByDoc.Properties.Caption");
            this.chkedtLocalCurrencyByDoc.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByDoc.TabStop = false;
            // 
            // chkedtLocalCurrencyByUser
            // 
            resources.ApplyResources(this.chkedtLocalCurrencyByUser, "chkedtLocalCurrencyByUser");
            this.chkedtLocalCurrencyByUser.Name = "chkedtLocalCurrencyByUser";
            this.chkedtLocalCurrencyByUser.Properties.Caption = resources.GetString("chkedtLocalCurrencyByUser.Properties.Caption");
            this.chkedtLocalCurrencyByUser.Properties.RadioGroupIndex = 0;
            this.chkedtLocalCurrencyByUser.TabStop = false;
            this.chkedtLocalCurrencyByUser.CheckedChanged += new System.EventHandler(this.chkedtLocalCurrencyByUser_CheckedChanged);
            // 
            // ucLocalCurrency1
            // 
            this.ucLocalCurrency1.IsSaveSetting = true;
            resources.ApplyResources(this.ucLocalCurrency1, "ucLocalCurrency1");
            this.ucLocalCurrency1.Name = "ucLocalCurrency1";
            // 
            // chkedtIncludePDC
            // 
            resources.ApplyResources(this.chkedtIncludePDC, "chkedtIncludePDC");
            this.chkedtIncludePDC.Name = "chkedtIncludePDC";
            this.chkedtIncludePDC.Properties.Caption = resources.GetString("chkedtIncludePDC.Properties.Caption");
            // 
            // chkedtShowGroupCompany
            // 
            resources.ApplyResources(this.chkedtShowGroupCompany, "chkedtShowGroupCompany");
            this.chkedtShowGroupCompany.Name = "chkedtShowGroupCompany";
            this.chkedtShowGroupCompany.Properties.Caption = resources.GetString("chkedtShowGroupCompany.Properties.Caption");
            this.chkedtShowGroupCompany.CheckedChanged += new System.EventHandler(this.chkedtShowGroupCompany_CheckedChanged);
            // 
            // chkedtShowSubCompany
            // 
            resources.ApplyResources(this.chkedtShowSubCompany, "chkedtShowSubCompany");
            this.chkedtShowSubCompany.Name = "chkedtShowSubCompany";
            this.chkedtShowSubCompany.Properties.Caption = resources.GetString("chkedtShowSubCompany.Properties.Caption");
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.gbOther);
            this.panel1.Controls.Add(this.gbFilter);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // pnBottom
            // 
            this.pnBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pnBottom.Controls.Add(this.sbtnOK);
            this.pnBottom.Controls.Add(this.sbtnClose);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnClose
            // 
            resources.ApplyResources(this.sbtnClose, "sbtnClose");
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler(this.sbtnClose_Click);
            // 
            // FormAdvOptions
            // 
            this.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "FormAdvOptions";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormAdvOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gbFilter)).EndInit();
            this.gbFilter.ResumeLayout(false);
            this.gbFilter.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gbOther)).EndInit();
            this.gbOther.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByDoc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtLocalCurrencyByUser.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludePDC.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowGroupCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtShowSubCompany.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pnBottom)).EndInit();
            this.pnBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
        #region Controls Declaration

        private CYDETOR.TelroNex.FilterUI.UCAreaSelector ucAreaSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCreditorTypeSelector ucCreditorTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCCurrencySelector ucCurrencySelector1;
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        /// <summary>
        /// The dialog's own copy of the local-currency control, shown only when the by-user method
        /// is checked and multi-currency is enabled.
        /// </summary>
        private CYDETOR.TelroNex.Inquiry.UserControls.UCLocalCurrency ucLocalCurrency1;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludePDC;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByDoc;
        private DevExpress.XtraEditors.CheckEdit chkedtLocalCurrencyByUser;
        private DevExpress.XtraEditors.CheckEdit chkedtShowGroupCompany;
        private DevExpress.XtraEditors.CheckEdit chkedtShowSubCompany;
        private DevExpress.XtraEditors.GroupControl gbFilter;
        private DevExpress.XtraEditors.GroupControl gbOther;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.PanelControl pnBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblCurrency;
        private System.Windows.Forms.Label lblCreditorAgent;
        private System.Windows.Forms.Label label2;
        /// <summary>
        /// Bound to the Criteria's PurchaseAgentFilter2, separately from ucPurchaseAgentSelector1,
        /// which uses PurchaseAgentFilter.
        /// </summary>
        private CYDETOR.TelroNex.FilterUI.UCPurchaseAgentSelector ucPurchaseAgentSelector2;
        private System.ComponentModel.IContainer components;

        #endregion
    }
}
