/*
 * Edits the reorder advice criteria held by a form helper in a modal dialog. The constructor hands
 * the helper's own filter objects to four selector controls and loads five check boxes from the
 * criteria. It then hides the location and UOM panels when those modules are off, and keeps copies
 * of the four filters. OK writes the check boxes back and sets myIsChange. Any other close swaps
 * the copies back into the criteria, so the filters return to how they were when the dialog
 * opened. Callers read IsChange after the dialog closes.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.HomePage
{
    public class FormReorderAdviceCriteria : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Its Criteria is read while the dialog opens, written by OK, and written again on close
        /// when OK was not pressed.
        /// </summary>
        private Stock.ReorderAdvice.ReorderAdviceFormHelper myFormHelper;
        private CYDETOR.Data.DBSetting myDBSetting;

        /// <summary>
        /// Set only in sBtnOK_Click and read in OnFormClosed, where false means the filter copies
        /// are restored.
        /// </summary>
        private bool myIsChange;

        //Common filter
        private Filter myItemSearchFilter; // Item Number From - To, All Item, 
        /// <summary>
        /// These copies are taken at the end of the constructor and assigned back into Criteria by
        /// OnFormClosed unless OK was pressed.
        /// </summary>
        private Filter myItemGroupSearchFilter;
        private Filter myItemTypeSearchFilter;
        private Filter myItemLocationSearchFilter; // Item Location

        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemSelector ucItemSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private DevExpress.XtraEditors.CheckEdit chkedtByLocation;
        private DevExpress.XtraEditors.CheckEdit chkedtCalculateAllUOM;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeOutstandingPOSO;
        private DevExpress.XtraEditors.CheckEdit chkedtPrintActiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtPrintInactiveItem;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.PanelControl panFilterOptions1;
        private DevExpress.XtraEditors.PanelControl panItemActive;
        private DevExpress.XtraEditors.PanelControl panLocation;
        private DevExpress.XtraEditors.PanelControl panUOM;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;

        /// <summary>
        /// Stays false after Cancel or the window's close box, and is true only after OK.
        /// </summary>
        public bool IsChange
        {
            get { return myIsChange; }
        }

       public FormReorderAdviceCriteria(Stock.ReorderAdvice.ReorderAdviceFormHelper formHelper, CYDETOR.Data.DBSetting dbSetting)
        {
            this.Icon = Application.Icon;
            myFormHelper = formHelper;
            myDBSetting = dbSetting;
            myIsChange = false;
            
            // Must run first, because the steps after it all touch controls it creates.
            // SetModuleFeatures also writes LocationVisible and UOMVisible into the criteria.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            InitializeUserControls();
            InitializeSettings();
            InitializeFormControl();
            SetModuleFeatures();

            //Initialize common search filter
            myItemSearchFilter = myFormHelper.Criteria.ItemCodeFilter.Copy();
            // The copies are what get restored, because the selectors hold the original objects.
            // Putting back a copy taken at open undoes anything done to those originals while the
            // dialog was up.
            myItemGroupSearchFilter = myFormHelper.Criteria.ItemGroupFilter.Copy();
            myItemTypeSearchFilter = myFormHelper.Criteria.ItemTypeFilter.Copy();
            myItemLocationSearchFilter = myFormHelper.Criteria.ItemLocationFilter.Copy();
        }

        private void InitializeUserControls()
        {
            // Each selector gets the live Criteria filter, not the copy kept in the matching
            // field.
            ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemLocationFilter);
            ucItemSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemCodeFilter);
            ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
            ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
        }

        private void InitializeSettings()
        {
            chkedtByLocation.Checked = myFormHelper.Criteria.ByLocation;
            chkedtIncludeOutstandingPOSO.Checked = myFormHelper.Criteria.IncludePOSO;
            chkedtCalculateAllUOM.Checked = myFormHelper.Criteria.CalculateAllUOM;
            chkedtPrintActiveItem.Checked = myFormHelper.Criteria.PrintActiveItem;
            chkedtPrintInactiveItem.Checked = myFormHelper.Criteria.PrintInactiveItem;
        }

        private void SetModuleFeatures()
        {
            // Total height removed from the layout. For example, with panLocation 40 high and
            // panUOM 25 high, both modules off gives 65, and only UOM off gives 25.
            int locAndUomHeight = 0;
            //Multi Location Stock
            CYDETOR.TelroNex.Controller.ModuleController myModuleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController;
            if (myModuleController.MultiLocationStock.Enable == false)
            {
                panLocation.Visible = false;
                myFormHelper.Criteria.LocationVisible = false;
                // Moves the options panel up to the hidden location panel's top, so no empty gap
                // is left where it was.
                panFilterOptions1.Location = new System.Drawing.Point(panFilterOptions1.Location.X, panLocation.Location.Y);
                locAndUomHeight = panLocation.Height;
            }
            else
            {
                myFormHelper.Criteria.LocationVisible = true;
            }

            //Multi UOM
            if (myModuleController.MultiUOM.Enable == false)
            {
                panUOM.Visible = false;
                myFormHelper.Criteria.UOMVisible = false;
                // panUOM sits inside panFilterOptions1, so panItemActive moves into its slot and
                // only the options panel shrinks by the UOM height.
                panItemActive.Location = new System.Drawing.Point(panItemActive.Location.X, panUOM.Location.Y);
                panFilterOptions1.Height = panFilterOptions1.Height - panUOM.Height;
                locAndUomHeight += panUOM.Height;
            }
            else
            {
                myFormHelper.Criteria.UOMVisible = true;
            }

            // The group box and the outer panel shrink by the summed hidden height, so the form
            // has no blank band at the bottom.
            this.groupBoxFilterOptions.Size = new System.Drawing.Size(this.groupBoxFilterOptions.Size.Width, this.groupBoxFilterOptions.Size.Height - locAndUomHeight);
            this.panelCriteria.Height = this.panelCriteria.Height - locAndUomHeight;
        }

        private void InitializeFormControl()
        {
            // The six field names are all registered as "Quantity", and InitControls then applies
            // them to this form's controls. Any AddField call made after InitControls would not be
            // part of that step.
            FormControlUtil controlHelper = new FormControlUtil(myDBSetting, false);
            controlHelper.AddField("MinQty", "Quantity");
            controlHelper.AddField("MaxQty", "Quantity");
            controlHelper.AddField("NormalLevel", "Quantity");
            controlHelper.AddField("ReOLevel", "Quantity");
            controlHelper.AddField("ReOQty", "Quantity");
            controlHelper.AddField("AvailableQty", "Quantity");
            controlHelper.InitControls(this);
        }

        /// <summary>
        /// OnFormClosed puts only the filters back. The check box options are written only by
        /// OK, so Cancel leaves them untouched.
        /// </summary>
        private void sBtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sBtnOK_Click(object sender, EventArgs e)
        {
            // This is set before Close, so OnFormClosed sees true and keeps whatever the selectors
            // left in the filters.
            myIsChange = true;
            myFormHelper.Criteria.ByLocation = chkedtByLocation.Checked;
            myFormHelper.Criteria.CalculateAllUOM = chkedtCalculateAllUOM.Checked;
            myFormHelper.Criteria.IncludePOSO = chkedtIncludeOutstandingPOSO.Checked;
            myFormHelper.Criteria.PrintActiveItem = chkedtPrintActiveItem.Checked;
            myFormHelper.Criteria.PrintInactiveItem = chkedtPrintInactiveItem.Checked;

            this.Close();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Every close without OK, by Cancel or by the window itself, puts back the item
            // filters copied when the dialog opened.
            if (!myIsChange)
            {
                // These lines replace references, so afterwards Criteria holds the copy objects
                // rather than the originals the selectors were bound to.
                myFormHelper.Criteria.ItemCodeFilter = myItemSearchFilter;
                myFormHelper.Criteria.ItemGroupFilter = myItemGroupSearchFilter;
                myFormHelper.Criteria.ItemTypeFilter = myItemTypeSearchFilter;
                myFormHelper.Criteria.ItemLocationFilter = myItemLocationSearchFilter;
            }
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit Dispose, not during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from resources. The Cancel button carries DialogResult.Cancel; OK
        /// carries none, and its handler records the choice in myIsChange instead.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormReorderAdviceCriteria));
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.panFilterOptions1 = new DevExpress.XtraEditors.PanelControl();
            this.panItemActive = new DevExpress.XtraEditors.PanelControl();
            this.chkedtPrintInactiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPrintActiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.panUOM = new DevExpress.XtraEditors.PanelControl();
            this.chkedtCalculateAllUOM = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtIncludeOutstandingPOSO = new DevExpress.XtraEditors.CheckEdit();
            this.panLocation = new DevExpress.XtraEditors.PanelControl();
            this.chkedtByLocation = new DevExpress.XtraEditors.CheckEdit();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.label6 = new System.Windows.Forms.Label();
            this.ucItemSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemSelector();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFilterOptions1)).BeginInit();
            this.panFilterOptions1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panItemActive)).BeginInit();
            this.panItemActive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panUOM)).BeginInit();
            this.panUOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCalculateAllUOM.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeOutstandingPOSO.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panLocation)).BeginInit();
            this.panLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByLocation.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // groupBoxFilterOptions
            // 
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Controls.Add(this.panFilterOptions1);
            this.groupBoxFilterOptions.Controls.Add(this.panLocation);
            this.groupBoxFilterOptions.Controls.Add(this.ucItemSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucItemTypeSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucItemGroupSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label1);
            this.groupBoxFilterOptions.Controls.Add(this.label4);
            this.groupBoxFilterOptions.Controls.Add(this.label3);
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // panFilterOptions1
            // 
            resources.ApplyResources(this.panFilterOptions1, "panFilterOptions1");
            this.panFilterOptions1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panFilterOptions1.Controls.Add(this.panItemActive);
            this.panFilterOptions1.Controls.Add(this.panUOM);
            this.panFilterOptions1.Controls.Add(this.chkedtIncludeOutstandingPOSO);
            this.panFilterOptions1.Name = "panFilterOptions1";
            // 
            // panItemActive
            // 
            resources.ApplyResources(this.panItemActive, "panItemActive");
            this.panItemActive.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panItemActive.Controls.Add(this.chkedtPrintInactiveItem);
            this.panItemActive.Controls.Add(this.chkedtPrintActiveItem);
            this.panItemActive.Controls.Add(this.label5);
            this.panItemActive.Name = "panItemActive";
            // 
            // chkedtPrintInactiveItem
            // 
            resources.ApplyResources(this.chkedtPrintInactiveItem, "chkedtPrintInactiveItem");
            this.chkedtPrintInactiveItem.Name = "chkedtPrintInactiveItem";
            this.chkedtPrintInactiveItem.Properties.AccessibleDescription = resources.GetString("chkedtPrintInactiveItem.Properties.AccessibleDescription");
            this.chkedtPrintInactiveItem.Properties.AccessibleName = resources.GetString("chkedtPrintInactiveItem.Properties.AccessibleName");
            this.chkedtPrintInactiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtPrintInactiveItem.Properties.AutoHeight")));
            this.chkedtPrintInactiveItem.Properties.Caption = resources.GetString("chkedtPrintInactiveItem.Properties.Caption");
            this.chkedtPrintInactiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtPrintInactiveItem.Properties.DisplayValueChecked");
            this.chkedtPrintInactiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtPrintInactiveItem.Properties.DisplayValueGrayed");
            this.chkedtPrintInactiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtPrintInactiveItem.Properties.DisplayValueUnchecked");
            // 
            // chkedtPrintActiveItem
            // 
            resources.ApplyResources(this.chkedtPrintActiveItem, "chkedtPrintActiveItem");
            this.chkedtPrintActiveItem.Name = "chkedtPrintActiveItem";
            this.chkedtPrintActiveItem.Properties.AccessibleDescription = resources.GetString("chkedtPrintActiveItem.Properties.AccessibleDescription");
            this.chkedtPrintActiveItem.Properties.AccessibleName = resources.GetString("chkedtPrintActiveItem.Properties.AccessibleName");
            this.chkedtPrintActiveItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtPrintActiveItem.Properties.AutoHeight")));
            this.chkedtPrintActiveItem.Properties.Caption = resources.GetString("chkedtPrintActiveItem.Properties.Caption");
            this.chkedtPrintActiveItem.Properties.DisplayValueChecked = resources.GetString("chkedtPrintActiveItem.Properties.DisplayValueChecked");
            this.chkedtPrintActiveItem.Properties.DisplayValueGrayed = resources.GetString("chkedtPrintActiveItem.Properties.DisplayValueGrayed");
            this.chkedtPrintActiveItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtPrintActiveItem.Properties.DisplayValueUnchecked");
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.SystemColors.WindowText;
            this.label5.Name = "label5";
            // 
            // panUOM
            // 
            resources.ApplyResources(this.panUOM, "panUOM");
            this.panUOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panUOM.Controls.Add(this.chkedtCalculateAllUOM);
            this.panUOM.Name = "panUOM";
            // 
            // chkedtCalculateAllUOM
            // 
            resources.ApplyResources(this.chkedtCalculateAllUOM, "chkedtCalculateAllUOM");
            this.chkedtCalculateAllUOM.Name = "chkedtCalculateAllUOM";
            this.chkedtCalculateAllUOM.Properties.AccessibleDescription = resources.GetString("chkedtCalculateAllUOM.Properties.AccessibleDescription");
            this.chkedtCalculateAllUOM.Properties.AccessibleName = resources.GetString("chkedtCalculateAllUOM.Properties.AccessibleName");
            this.chkedtCalculateAllUOM.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtCalculateAllUOM.Properties.AutoHeight")));
            this.chkedtCalculateAllUOM.Properties.Caption = resources.GetString("chkedtCalculateAllUOM.Properties.Caption");
            this.chkedtCalculateAllUOM.Properties.DisplayValueChecked = resources.GetString("chkedtCalculateAllUOM.Properties.DisplayValueChecked");
            this.chkedtCalculateAllUOM.Properties.DisplayValueGrayed = resources.GetString("chkedtCalculateAllUOM.Properties.DisplayValueGrayed");
            this.chkedtCalculateAllUOM.Properties.DisplayValueUnchecked = resources.GetString("chkedtCalculateAllUOM.Properties.DisplayValueUnchecked");
            // 
            // chkedtIncludeOutstandingPOSO
            // 
            resources.ApplyResources(this.chkedtIncludeOutstandingPOSO, "chkedtIncludeOutstandingPOSO");
            this.chkedtIncludeOutstandingPOSO.Name = "chkedtIncludeOutstandingPOSO";
            this.chkedtIncludeOutstandingPOSO.Properties.AccessibleDescription = resources.GetString("chkedtIncludeOutstandingPOSO.Properties.AccessibleDescription");
            this.chkedtIncludeOutstandingPOSO.Properties.AccessibleName = resources.GetString("chkedtIncludeOutstandingPOSO.Properties.AccessibleName");
            this.chkedtIncludeOutstandingPOSO.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeOutstandingPOSO.Properties.AutoHeight")));
            this.chkedtIncludeOutstandingPOSO.Properties.Caption = resources.GetString("chkedtIncludeOutstandingPOSO.Properties.Caption");
            this.chkedtIncludeOutstandingPOSO.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeOutstandingPOSO.Properties.DisplayValueChecked");
            this.chkedtIncludeOutstandingPOSO.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeOutstandingPOSO.Properties.DisplayValueGrayed");
            this.chkedtIncludeOutstandingPOSO.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeOutstandingPOSO.Properties.DisplayValueUnchecked");
            // 
            // panLocation
            // 
            resources.ApplyResources(this.panLocation, "panLocation");
            this.panLocation.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panLocation.Controls.Add(this.chkedtByLocation);
            this.panLocation.Controls.Add(this.ucLocationSelector1);
            this.panLocation.Controls.Add(this.label6);
            this.panLocation.Name = "panLocation";
            // 
            // chkedtByLocation
            // 
            resources.ApplyResources(this.chkedtByLocation, "chkedtByLocation");
            this.chkedtByLocation.Name = "chkedtByLocation";
            this.chkedtByLocation.Properties.AccessibleDescription = resources.GetString("chkedtByLocation.Properties.AccessibleDescription");
            this.chkedtByLocation.Properties.AccessibleName = resources.GetString("chkedtByLocation.Properties.AccessibleName");
            this.chkedtByLocation.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtByLocation.Properties.AutoHeight")));
            this.chkedtByLocation.Properties.Caption = resources.GetString("chkedtByLocation.Properties.Caption");
            this.chkedtByLocation.Properties.DisplayValueChecked = resources.GetString("chkedtByLocation.Properties.DisplayValueChecked");
            this.chkedtByLocation.Properties.DisplayValueGrayed = resources.GetString("chkedtByLocation.Properties.DisplayValueGrayed");
            this.chkedtByLocation.Properties.DisplayValueUnchecked = resources.GetString("chkedtByLocation.Properties.DisplayValueUnchecked");
            // 
            // ucLocationSelector1
            // 
            resources.ApplyResources(this.ucLocationSelector1, "ucLocationSelector1");
            this.ucLocationSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucLocationSelector1.Appearance.BackColor")));
            this.ucLocationSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucLocationSelector1.Appearance.GradientMode")));
            this.ucLocationSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucLocationSelector1.Appearance.Image")));
            this.ucLocationSelector1.Appearance.Options.UseBackColor = true;
            this.ucLocationSelector1.LocationType = CYDETOR.TelroNex.FilterUI.UCLocationType.ItemLocation;
            this.ucLocationSelector1.Name = "ucLocationSelector1";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label6.Name = "label6";
            // 
            // ucItemSelector1
            // 
            resources.ApplyResources(this.ucItemSelector1, "ucItemSelector1");
            this.ucItemSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemSelector1.Appearance.BackColor")));
            this.ucItemSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemSelector1.Appearance.GradientMode")));
            this.ucItemSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemSelector1.Appearance.Image")));
            this.ucItemSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemSelector1.Name = "ucItemSelector1";
            // 
            // ucItemTypeSelector1
            // 
            resources.ApplyResources(this.ucItemTypeSelector1, "ucItemTypeSelector1");
            this.ucItemTypeSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemTypeSelector1.Appearance.BackColor")));
            this.ucItemTypeSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemTypeSelector1.Appearance.GradientMode")));
            this.ucItemTypeSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemTypeSelector1.Appearance.Image")));
            this.ucItemTypeSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemTypeSelector1.Name = "ucItemTypeSelector1";
            // 
            // ucItemGroupSelector1
            // 
            resources.ApplyResources(this.ucItemGroupSelector1, "ucItemGroupSelector1");
            this.ucItemGroupSelector1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucItemGroupSelector1.Appearance.BackColor")));
            this.ucItemGroupSelector1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucItemGroupSelector1.Appearance.GradientMode")));
            this.ucItemGroupSelector1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("ucItemGroupSelector1.Appearance.Image")));
            this.ucItemGroupSelector1.Appearance.Options.UseBackColor = true;
            this.ucItemGroupSelector1.Name = "ucItemGroupSelector1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Name = "label1";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Name = "label3";
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // FormReorderAdviceCriteria
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.sBtnCancel);
            this.Controls.Add(this.sBtnOK);
            this.Controls.Add(this.panelCriteria);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormReorderAdviceCriteria";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panFilterOptions1)).EndInit();
            this.panFilterOptions1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panItemActive)).EndInit();
            this.panItemActive.ResumeLayout(false);
            this.panItemActive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panUOM)).EndInit();
            this.panUOM.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtCalculateAllUOM.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeOutstandingPOSO.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panLocation)).EndInit();
            this.panLocation.ResumeLayout(false);
            this.panLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByLocation.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
