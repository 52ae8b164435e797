/*
 * A dialog for editing the advanced filter and print options of a physical-inventory worksheet,
 * held in the Criteria object of the form helper it is given. The constructor fills the two option
 * combos and hides the panels of disabled licensed modules. Load copies Criteria into the
 * controls, initialises the selector controls and subscribes to module-license changes. OK copies
 * the controls back into Criteria and closes; Close leaves the option values untouched. The
 * location, batch and UOM visibility flags in Criteria are written whenever the layout is
 * adjusted, whichever button is used.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Stock.InventoryPhysicalWorksheet
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public class FormAdvancedOptions : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components;
        private InventoryPhysicalWorksheetFormHelper myFormHelper;
        private DBSetting myDBSetting;
        private DevExpress.XtraEditors.PanelControl panelCriteria;
        private DevExpress.XtraEditors.GroupControl groupBoxOtherOptions;
        private DevExpress.XtraEditors.GroupControl groupBoxFilterOptions;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.PanelControl panBatch;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtBatchOptions;
        private System.Windows.Forms.Label label10;
        private DevExpress.XtraEditors.PanelControl panLocation;
        private DevExpress.XtraEditors.CheckEdit chkedtByLocation;
        private CYDETOR.TelroNex.FilterUI.UCLocationSelector ucLocationSelector1;
        private System.Windows.Forms.Label label6;
        private CYDETOR.TelroNex.FilterUI.UCItemTypeSelector ucItemTypeSelector1;
        private CYDETOR.TelroNex.FilterUI.UCItemGroupSelector ucItemGroupSelector1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.PanelControl panItemActive;
        private DevExpress.XtraEditors.CheckEdit chkedtPrintInactiveItem;
        private DevExpress.XtraEditors.CheckEdit chkedtPrintActiveItem;
        private System.Windows.Forms.Label label5;
        private DevExpress.XtraEditors.PanelControl panUOM;
        private DevExpress.XtraEditors.ComboBoxEdit cboedtUOMOption;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeZeroBalance;
        private DevExpress.XtraEditors.CheckEdit chkedtIncludeNoTransactionItem;
        private System.Windows.Forms.Label label14;
        private CYDETOR.TelroNex.FilterUI.UCDistinctItemBatchSelector ucDistinctItemBatchSelector1;

        /// <summary>
        /// Passing true disables the location selector, so a location filter can no longer be
        /// edited here; false enables it again.
        /// </summary>
        public void SetFilterByLocation(bool filterByLocation)
        {
            ucLocationSelector1.Enabled = !filterByLocation;
        }

        public FormAdvancedOptions(DBSetting DBSetting, InventoryPhysicalWorksheetFormHelper formHelper)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            // The selected index is later cast straight to ShowUOMOption and PrintBatchOption, so
            // the item order must match the enum values starting at 0. Index 0 is only a default
            // until Load applies the saved Criteria.
            cboedtUOMOption.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(ShowUOMOption)));
            cboedtBatchOptions.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(PrintBatchOption)));
            cboedtBatchOptions.SelectedIndex = 0;
            cboedtUOMOption.SelectedIndex = 0;
            myFormHelper = formHelper;
            myDBSetting = DBSetting;
            // Runs before the form is shown, so hidden panels and the resized form are in place on
            // first display.
            SetModuleFeatures();
        }

        /// <summary>
        /// The controller argument is ignored. BeginInvoke queues SetModuleFeatures on the thread
        /// that owns the form's handle, so a notification from another thread does not touch
        /// controls directly.
        /// </summary>
        private void InvokeModuleFeature(ModuleController controller)
        {
            this.BeginInvoke(new MethodInvoker(this.SetModuleFeatures));
        }

        private void FormAdvancedOptions_Load(object sender, EventArgs e)
        {
            this.Icon = Application.Icon;

            ucItemGroupSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemGroupFilter);
            ucItemTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemTypeFilter);
            ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemLocationFilter);
            ucDistinctItemBatchSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ItemBatchNoFilter);
            chkedtByLocation.Checked = myFormHelper.Criteria.ByLocation;
            cboedtBatchOptions.SelectedIndex = (int)myFormHelper.Criteria.BatchOption;
            chkedtPrintActiveItem.Checked = myFormHelper.Criteria.PrintActiveItem;
            chkedtPrintInactiveItem.Checked = myFormHelper.Criteria.PrintInactiveItem;
            chkedtIncludeZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            // Setting this to true raises the handler below, which also checks zero balance. For
            // example, Criteria with IncludeZeroBalance false and IncludeNonTransactionItem true
            // shows both boxes checked.
            chkedtIncludeNoTransactionItem.Checked = myFormHelper.Criteria.IncludeNonTransactionItem;
            cboedtUOMOption.SelectedIndex = (int)myFormHelper.Criteria.UOMOption;
            // Subscribes so that a later license change re-runs the layout through
            // InvokeModuleFeature.
            LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(this.InvokeModuleFeature), this);

            // Applied directly because assigning an unchanged Checked value raises no
            // CheckedChanged, so the zero-balance handler may never have run.
            chkedtIncludeNoTransactionItem.Enabled = chkedtIncludeZeroBalance.Checked;
            if (!chkedtIncludeZeroBalance.Checked)
                chkedtIncludeNoTransactionItem.Checked = false;
        }

        private void sbtnOK_Click(object sender, EventArgs e)
        {
            myFormHelper.Criteria.ByLocation = chkedtByLocation.Checked;
            // Index to enum by position, matching the order in which the constructor filled the
            // combos.
            myFormHelper.Criteria.BatchOption = (PrintBatchOption)cboedtBatchOptions.SelectedIndex;
            myFormHelper.Criteria.PrintActiveItem = chkedtPrintActiveItem.Checked;
            myFormHelper.Criteria.PrintInactiveItem = chkedtPrintInactiveItem.Checked;
            myFormHelper.Criteria.IncludeZeroBalance = chkedtIncludeZeroBalance.Checked;
            myFormHelper.Criteria.IncludeNonTransactionItem = chkedtIncludeNoTransactionItem.Checked;
            myFormHelper.Criteria.UOMOption = (ShowUOMOption)cboedtUOMOption.SelectedIndex;
            this.Close();
        }

        private void sBtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Each disabled module hides its panel and clears the matching visibility flag in
        /// Criteria.
        /// </summary>
        private void SetModuleFeatures()
        {
            // Total height of the hidden filter panels, used to shrink the filter group and move
            // the other-options group up.
            int removedHeight = 0;
            ModuleController moduleController = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            if (!moduleController.MultiLocationStock.Enable)
            {
                panLocation.Visible = false;
                removedHeight += panLocation.Size.Height;
                myFormHelper.Criteria.LocationVisible = false;
                // The batch panel takes the hidden location panel's slot, and the item-active
                // panel sits 2 pixels below it.
                panBatch.Location = new Point(panBatch.Location.X, panLocation.Location.Y);
                panItemActive.Location = new Point(panItemActive.Location.X, panBatch.Location.Y + panBatch.Height + 2);
            }
            if (!moduleController.BatchNo.Enable)
            {
                panBatch.Visible = false;
                removedHeight += panBatch.Size.Height;
                myFormHelper.Criteria.BatchVisible = false;
                // Uses the batch panel's current Y, which already equals the old location Y if
                // both modules are off.
                panItemActive.Location = new Point(panItemActive.Location.X, panBatch.Location.Y);
            }

            if (!moduleController.MultiUOM.Enable)
            {
                panUOM.Visible = false;
                myFormHelper.Criteria.UOMVisible = false;
                // The UOM height is taken only from the other-options group, not added to
                // removedHeight, because that panel sits there.
                groupBoxOtherOptions.Height = groupBoxOtherOptions.Height - panUOM.Height;
            }
            groupBoxFilterOptions.Size = new System.Drawing.Size(groupBoxFilterOptions.Size.Width, groupBoxFilterOptions.Size.Height - removedHeight);
            groupBoxOtherOptions.Location = new System.Drawing.Point(groupBoxOtherOptions.Location.X, groupBoxOtherOptions.Location.Y - removedHeight);
            // The form height is 80 plus both group heights. For example, groups of 200 and 100
            // give 380, with both buttons at Y 315.
            this.Size = new Size(this.Width, 80 + groupBoxFilterOptions.Height + groupBoxOtherOptions.Height);
            sbtnOK.Location = new Point(sbtnOK.Location.X, groupBoxFilterOptions.Height + groupBoxOtherOptions.Height + 15);
            sBtnClose.Location = new Point(sBtnClose.Location.X, groupBoxFilterOptions.Height + groupBoxOtherOptions.Height + 15);
        }

        /// <summary>
        /// Keeps the rule that no-transaction items can only be included with zero balances:
        /// clearing this box disables and clears the other one.
        /// </summary>
        private void chkedtIncludeZeroBalance_CheckedChanged(object sender, EventArgs e)
        {
            chkedtIncludeNoTransactionItem.Enabled = chkedtIncludeZeroBalance.Checked;
            if (!chkedtIncludeZeroBalance.Checked)
                chkedtIncludeNoTransactionItem.Checked = false;
        }

        /// <summary>
        /// The reverse direction of the same rule: checking it forces zero balance on.
        /// </summary>
        private void chkedtIncludeNoTransactionItem_CheckedChanged(object sender, EventArgs e)
        {
            if (chkedtIncludeNoTransactionItem.Checked)
                chkedtIncludeZeroBalance.Checked = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout, with most positions and texts read from the form's resources. It wires
        /// the button, checkbox and Load handlers, and makes sBtnClose the CancelButton so Esc
        /// closes without saving.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAdvancedOptions));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.groupBoxOtherOptions = new DevExpress.XtraEditors.GroupControl();
            this.chkedtIncludeNoTransactionItem = new DevExpress.XtraEditors.CheckEdit();
            this.panUOM = new DevExpress.XtraEditors.PanelControl();
            this.cboedtUOMOption = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.chkedtIncludeZeroBalance = new DevExpress.XtraEditors.CheckEdit();
            this.groupBoxFilterOptions = new DevExpress.XtraEditors.GroupControl();
            this.panBatch = new DevExpress.XtraEditors.PanelControl();
            this.ucDistinctItemBatchSelector1 = new CYDETOR.TelroNex.FilterUI.UCDistinctItemBatchSelector();
            this.label14 = new System.Windows.Forms.Label();
            this.cboedtBatchOptions = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label10 = new System.Windows.Forms.Label();
            this.panLocation = new DevExpress.XtraEditors.PanelControl();
            this.chkedtByLocation = new DevExpress.XtraEditors.CheckEdit();
            this.ucLocationSelector1 = new CYDETOR.TelroNex.FilterUI.UCLocationSelector();
            this.label6 = new System.Windows.Forms.Label();
            this.ucItemTypeSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemTypeSelector();
            this.ucItemGroupSelector1 = new CYDETOR.TelroNex.FilterUI.UCItemGroupSelector();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.panItemActive = new DevExpress.XtraEditors.PanelControl();
            this.chkedtPrintInactiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtPrintActiveItem = new DevExpress.XtraEditors.CheckEdit();
            this.label5 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
            this.panelCriteria.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).BeginInit();
            this.groupBoxOtherOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeNoTransactionItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panUOM)).BeginInit();
            this.panUOM.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtUOMOption.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZeroBalance.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).BeginInit();
            this.groupBoxFilterOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panBatch)).BeginInit();
            this.panBatch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtBatchOptions.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panLocation)).BeginInit();
            this.panLocation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByLocation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panItemActive)).BeginInit();
            this.panItemActive.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // panelCriteria
            // 
            resources.ApplyResources(this.panelCriteria, "panelCriteria");
            this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelCriteria.Controls.Add(this.sbtnOK);
            this.panelCriteria.Controls.Add(this.sBtnClose);
            this.panelCriteria.Controls.Add(this.groupBoxOtherOptions);
            this.panelCriteria.Controls.Add(this.groupBoxFilterOptions);
            this.panelCriteria.Name = "panelCriteria";
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sBtnClose
            // 
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // groupBoxOtherOptions
            // 
            resources.ApplyResources(this.groupBoxOtherOptions, "groupBoxOtherOptions");
            this.groupBoxOtherOptions.Controls.Add(this.chkedtIncludeNoTransactionItem);
            this.groupBoxOtherOptions.Controls.Add(this.panUOM);
            this.groupBoxOtherOptions.Controls.Add(this.chkedtIncludeZeroBalance);
            this.groupBoxOtherOptions.Name = "groupBoxOtherOptions";
            // 
            // chkedtIncludeNoTransactionItem
            // 
            resources.ApplyResources(this.chkedtIncludeNoTransactionItem, "chkedtIncludeNoTransactionItem");
            this.chkedtIncludeNoTransactionItem.Name = "chkedtIncludeNoTransactionItem";
            this.chkedtIncludeNoTransactionItem.Properties.AccessibleDescription = resources.GetString("chkedtIncludeNoTransactionItem.Properties.AccessibleDescription");
            this.chkedtIncludeNoTransactionItem.Properties.AccessibleName = resources.GetString("chkedtIncludeNoTransactionItem.Properties.AccessibleName");
            this.chkedtIncludeNoTransactionItem.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeNoTransactionItem.Properties.AutoHeight")));
            this.chkedtIncludeNoTransactionItem.Properties.Caption = resources.GetString("chkedtIncludeNoTransactionItem.Properties.Caption");
            this.chkedtIncludeNoTransactionItem.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeNoTransactionItem.Properties.DisplayValueChecked");
            this.chkedtIncludeNoTransactionItem.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeNoTransactionItem.Properties.DisplayValueGrayed");
            this.chkedtIncludeNoTransactionItem.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeNoTransactionItem.Properties.DisplayValueUnchecked");
            this.chkedtIncludeNoTransactionItem.CheckedChanged += new System.EventHandler(this.chkedtIncludeNoTransactionItem_CheckedChanged);
            // 
            // panUOM
            // 
            resources.ApplyResources(this.panUOM, "panUOM");
            this.panUOM.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panUOM.Controls.Add(this.cboedtUOMOption);
            this.panUOM.Controls.Add(this.label8);
            this.panUOM.Name = "panUOM";
            // 
            // cboedtUOMOption
            // 
            this.cboedtUOMOption.AllowDrop = true;
            resources.ApplyResources(this.cboedtUOMOption, "cboedtUOMOption");
            this.cboedtUOMOption.Cursor = System.Windows.Forms.Cursors.Default;
            this.cboedtUOMOption.Name = "cboedtUOMOption";
            this.cboedtUOMOption.Properties.AccessibleDescription = resources.GetString("cboedtUOMOption.Properties.AccessibleDescription");
            this.cboedtUOMOption.Properties.AccessibleName = resources.GetString("cboedtUOMOption.Properties.AccessibleName");
            this.cboedtUOMOption.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtUOMOption.Properties.AutoHeight")));
            resources.ApplyResources(serializableAppearanceObject1, "serializableAppearanceObject1");
            serializableAppearanceObject1.Options.UseTextOptions = true;
            serializableAppearanceObject1.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.cboedtUOMOption.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtUOMOption.Properties.Buttons"))), resources.GetString("cboedtUOMOption.Properties.Buttons1"), ((int)(resources.GetObject("cboedtUOMOption.Properties.Buttons2"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons3"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons4"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("cboedtUOMOption.Properties.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("cboedtUOMOption.Properties.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("cboedtUOMOption.Properties.Buttons8"), resources.GetObject("cboedtUOMOption.Properties.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("cboedtUOMOption.Properties.Buttons10"))), ((bool)(resources.GetObject("cboedtUOMOption.Properties.Buttons11"))))});
            this.cboedtUOMOption.Properties.NullValuePrompt = resources.GetString("cboedtUOMOption.Properties.NullValuePrompt");
            this.cboedtUOMOption.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtUOMOption.Properties.NullValuePromptShowForEmptyValue")));
            this.cboedtUOMOption.Properties.PopupBorderStyle = DevExpress.XtraEditors.Controls.PopupBorderStyles.Simple;
            this.cboedtUOMOption.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // chkedtIncludeZeroBalance
            // 
            resources.ApplyResources(this.chkedtIncludeZeroBalance, "chkedtIncludeZeroBalance");
            this.chkedtIncludeZeroBalance.Name = "chkedtIncludeZeroBalance";
            this.chkedtIncludeZeroBalance.Properties.AccessibleDescription = resources.GetString("chkedtIncludeZeroBalance.Properties.AccessibleDescription");
            this.chkedtIncludeZeroBalance.Properties.AccessibleName = resources.GetString("chkedtIncludeZeroBalance.Properties.AccessibleName");
            this.chkedtIncludeZeroBalance.Properties.AutoHeight = ((bool)(resources.GetObject("chkedtIncludeZeroBalance.Properties.AutoHeight")));
            this.chkedtIncludeZeroBalance.Properties.Caption = resources.GetString("chkedtIncludeZeroBalance.Properties.Caption");
            this.chkedtIncludeZeroBalance.Properties.DisplayValueChecked = resources.GetString("chkedtIncludeZeroBalance.Properties.DisplayValueChecked");
            this.chkedtIncludeZeroBalance.Properties.DisplayValueGrayed = resources.GetString("chkedtIncludeZeroBalance.Properties.DisplayValueGrayed");
            this.chkedtIncludeZeroBalance.Properties.DisplayValueUnchecked = resources.GetString("chkedtIncludeZeroBalance.Properties.DisplayValueUnchecked");
            this.chkedtIncludeZeroBalance.CheckedChanged += new System.EventHandler(this.chkedtIncludeZeroBalance_CheckedChanged);
            // 
            // groupBoxFilterOptions
            // 
            resources.ApplyResources(this.groupBoxFilterOptions, "groupBoxFilterOptions");
            this.groupBoxFilterOptions.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("groupBoxFilterOptions.Appearance.BackColor")));
            this.groupBoxFilterOptions.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("groupBoxFilterOptions.Appearance.GradientMode")));
            this.groupBoxFilterOptions.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("groupBoxFilterOptions.Appearance.Image")));
            this.groupBoxFilterOptions.Appearance.Options.UseBackColor = true;
            this.groupBoxFilterOptions.Controls.Add(this.panBatch);
            this.groupBoxFilterOptions.Controls.Add(this.panLocation);
            this.groupBoxFilterOptions.Controls.Add(this.ucItemTypeSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.ucItemGroupSelector1);
            this.groupBoxFilterOptions.Controls.Add(this.label1);
            this.groupBoxFilterOptions.Controls.Add(this.label4);
            this.groupBoxFilterOptions.Controls.Add(this.panItemActive);
            this.groupBoxFilterOptions.Name = "groupBoxFilterOptions";
            // 
            // panBatch
            // 
            resources.ApplyResources(this.panBatch, "panBatch");
            this.panBatch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBatch.Controls.Add(this.ucDistinctItemBatchSelector1);
            this.panBatch.Controls.Add(this.label14);
            this.panBatch.Controls.Add(this.cboedtBatchOptions);
            this.panBatch.Controls.Add(this.label10);
            this.panBatch.Name = "panBatch";
            // 
            // ucDistinctItemBatchSelector1
            // 
            resources.ApplyResources(this.ucDistinctItemBatchSelector1, "ucDistinctItemBatchSelector1");
            this.ucDistinctItemBatchSelector1.Name = "ucDistinctItemBatchSelector1";
            // 
            // label14
            // 
            resources.ApplyResources(this.label14, "label14");
            this.label14.Name = "label14";
            // 
            // cboedtBatchOptions
            // 
            this.cboedtBatchOptions.AllowDrop = true;
            resources.ApplyResources(this.cboedtBatchOptions, "cboedtBatchOptions");
            this.cboedtBatchOptions.Name = "cboedtBatchOptions";
            this.cboedtBatchOptions.Properties.AccessibleDescription = resources.GetString("cboedtBatchOptions.Properties.AccessibleDescription");
            this.cboedtBatchOptions.Properties.AccessibleName = resources.GetString("cboedtBatchOptions.Properties.AccessibleName");
            this.cboedtBatchOptions.Properties.AutoHeight = ((bool)(resources.GetObject("cboedtBatchOptions.Properties.AutoHeight")));
            this.cboedtBatchOptions.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cboedtBatchOptions.Properties.Buttons"))))});
            this.cboedtBatchOptions.Properties.NullValuePrompt = resources.GetString("cboedtBatchOptions.Properties.NullValuePrompt");
            this.cboedtBatchOptions.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("cboedtBatchOptions.Properties.NullValuePromptShowForEmptyValue")));
            this.cboedtBatchOptions.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.Name = "label10";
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
            this.label5.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label5.Name = "label5";
            // 
            // FormAdvancedOptions
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.panelCriteria);
            this.Name = "FormAdvancedOptions";
            this.Load += new System.EventHandler(this.FormAdvancedOptions_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
            this.panelCriteria.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxOtherOptions)).EndInit();
            this.groupBoxOtherOptions.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeNoTransactionItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panUOM)).EndInit();
            this.panUOM.ResumeLayout(false);
            this.panUOM.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtUOMOption.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtIncludeZeroBalance.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBoxFilterOptions)).EndInit();
            this.groupBoxFilterOptions.ResumeLayout(false);
            this.groupBoxFilterOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panBatch)).EndInit();
            this.panBatch.ResumeLayout(false);
            this.panBatch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cboedtBatchOptions.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panLocation)).EndInit();
            this.panLocation.ResumeLayout(false);
            this.panLocation.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtByLocation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panItemActive)).EndInit();
            this.panItemActive.ResumeLayout(false);
            this.panItemActive.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintInactiveItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtPrintActiveItem.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
