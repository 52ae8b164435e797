/*
 * Shows the stock-costing options as an embeddable panel: it reads six costing settings from the
 * database registry into DevExpress editors, tracks whether the user changed them, and writes them
 * back. The constructor hides the location, batch and serial controls that the enabled modules do
 * not use, limits the default-location length to the Location column, and fills the costing combo
 * with localized enum names. LoadData should run before the user edits; SaveData writes only when
 * a change handler has set the modified flag. IsValid may ask the user to confirm a default
 * location other than HQ.
 */
namespace CYDETOR.TelroNex.Option
{
    using CYDETOR.Application;
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Controller;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.RegistryID.CostingOption;
    using CYDETOR.TelroNex.RegistryID.Misc;
    using CYDETOR.TelroNex.Stock;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using DevExpress.XtraEditors;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// FormOptionStockCosting form
    /// </summary>
	public class FormOptionStockCosting : XtraForm
	{
        /// <summary>
        /// Used for the module lookup, the Location schema query and every registry read and write.
        /// </summary>
        private DBSetting myDBSetting;

        /// <summary>
        /// Set by Modified and ckEdtIgnoreLocation_CheckedChanged and cleared only by the first
        /// LoadData; while false, SaveData writes nothing.
        /// </summary>
        private bool myModified;

        /// <summary>
        /// Makes LoadData read the registry once per form instance, so later calls keep the user's
        /// pending edits.
        /// </summary>
        private bool myLoaded;

        private IContainer components;
        private Panel pnlStock;
        private ComboBoxEdit cbEdtCostingMethod;
        private Label label1;
        private GroupControl grpBxMovingAverageOption;
        private CheckEdit ckEdtUsePreviousAverageCost;
        private CheckEdit ckEdtUseMostRecentlyCost;
        private Label label3;
        private Label label2;
        private GroupControl grpBxLocationBatchNoOption;
        private Label labelIgnoreLocation;
        private Label labelIgnoreBatchNo;
        private CheckEdit ckEdtIgnoreBatchNo;
        private CheckEdit ckEdtIgnoreLocation;
        private Label labelDefaultLocation;
        private TextEdit edtDefaultLocation;
        private GroupControl grpBxSerialNoOption;
        private Label label7;
        private CheckEdit ckEdtUseSerialNoCost;

        #region Constructor

        /// <summary>
        /// Initialize FormOptionStockCosting
        /// </summary>
        public FormOptionStockCosting(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;

            ModuleController moduleController = ModuleControl.GetOrCreate(myDBSetting).ModuleController;
            // The group shows if either module is on, and the lines below hide the controls one by
            // one; with batch on and multi-location off, only the batch checkbox and its label
            // show inside it.
            grpBxLocationBatchNoOption.Visible = moduleController.BatchNo.Enable || moduleController.MultiLocationStock.Enable;
            grpBxSerialNoOption.Visible = moduleController.SerialNo.Enable;
            ckEdtIgnoreLocation.Visible = moduleController.MultiLocationStock.Enable;
            labelIgnoreLocation.Visible = moduleController.MultiLocationStock.Enable;
            labelDefaultLocation.Visible = moduleController.MultiLocationStock.Enable;
            edtDefaultLocation.Visible = moduleController.MultiLocationStock.Enable;
            ckEdtIgnoreBatchNo.Visible = moduleController.BatchNo.Enable;
            labelIgnoreBatchNo.Visible = moduleController.BatchNo.Enable;

            // Reads the column length from the schema so the editor cannot take a longer location
            // than the table column holds.
            int maxLength = myDBSetting.GetSchema("SELECT Location FROM Location").Columns["Location"].MaxLength;
            edtDefaultLocation.Properties.MaxLength = maxLength;

            // Replaces the five designer resource strings; the selected index is stored in the
            // registry as an integer, so the enum string order must match the stored values.
            cbEdtCostingMethod.Properties.Items.Clear();
            cbEdtCostingMethod.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CostingMethod)));
        }
        #endregion

        #region Public Property

        /// <summary>
        /// 获取是否合法, true: 合法. false:不合法
        /// </summary>
        public bool IsValid
        {
            get
            {
                // The prompt appears only after a change, and the compare ignores case, so "hq"
                // skips it; declining the prompt returns false.
                if (this.IsModified)
                {
                    if (string.Compare(edtDefaultLocation.Text, "HQ", true) != 0)
                    {
                        if (!AppMessage.ShowConfirmMessage(Localizer.GetString(OptionStringId.ConfirmMessage_ChangeDefaultLocation)))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 获取模块UI界面数据 true: 已修改, false: 没有修改
        /// </summary>
        public bool IsModified
        {
            get
            {
                return myModified;
            }
        }
        #endregion

        #region Public Method

        /// <summary>
        /// 装入模块所需数据并更新界面
        /// </summary>
        public void LoadData()
        {
            if (!myLoaded)
            {
                LoadDefaultCostingMethod();
                myLoaded = true;
                // Loading sets editor values, which fires the change handlers and sets myModified,
                // so the flag is cleared afterwards to leave a freshly loaded page unmodified.
                myModified = false;
            }
        }

        /// <summary>
        /// 保存模块界面数据
        /// </summary>
        public void SaveData()
        {
            if (myModified)
            {
                SaveDefaultCostingMethod();
            }
        }

        /// <summary>
        /// 获取模块Panel
        /// </summary>
        public Panel OptionPanel
        {
            get
            {
                return this.pnlStock;
            }
        }
        #endregion

        #region Private Method

        private void LoadDefaultCostingMethod()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID;

            registryID = new CYDETOR.TelroNex.RegistryID.CostingMethod();
            int costingMethod = registry.GetInt32(registryID);

            // Values outside 0 to 4, the range of the five combo items, fall back to index 1; for
            // example, a stored 7 selects the second item.
            if (costingMethod < 0 || costingMethod > 4)
            {
                costingMethod = 1;
            }

            cbEdtCostingMethod.SelectedIndex = costingMethod;

            registryID = new UseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting();
            // Both checkboxes use RadioGroupIndex 0, so checking one clears the other; only the
            // most-recent flag is stored, and false selects the previous-average option.
            if (registry.GetBoolean(registryID))
            {
                ckEdtUseMostRecentlyCost.Checked = true;
            }
            else
            {
                ckEdtUsePreviousAverageCost.Checked = true;
            }

            registryID = new IgnoreLocationInCostingCalculation();
            ckEdtIgnoreLocation.Checked = registry.GetBoolean(registryID);

            registryID = new IgnoreBatchNumberInCostingCalculation();
            ckEdtIgnoreBatchNo.Checked = registry.GetBoolean(registryID);

            registryID = new DefaultLocationInCostingCalculation();
            edtDefaultLocation.Text = registry.GetString(registryID);

            registryID = new UseSerialNumberCostForStockOut();
            ckEdtUseSerialNoCost.Checked = registry.GetBoolean(registryID);


            // Setting Checked to the value it already holds raises no event, so the handler is
            // called directly to make the default-location editor's Enabled state match the loaded
            // value.
            ckEdtIgnoreLocation_CheckedChanged(ckEdtIgnoreLocation, EventArgs.Empty);
        }

        private void SaveDefaultCostingMethod()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID;

            registryID = new CYDETOR.TelroNex.RegistryID.CostingMethod();
            // The combo index itself is stored, so on reload it passes through the same 0 to 4
            // check.
            registryID.NewValue = cbEdtCostingMethod.SelectedIndex;
            registry.SetValue(registryID);

            registryID = new UseMostRecentlyCostForNegativeUTDQtyInWeightedAverageCosting();
            // The previous-average choice is saved only as false here, because it has no key of
            // its own.
            registryID.NewValue = ckEdtUseMostRecentlyCost.Checked;
            registry.SetValue(registryID);

            registryID = new IgnoreLocationInCostingCalculation();
            registryID.NewValue = ckEdtIgnoreLocation.Checked;
            registry.SetValue(registryID);

            registryID = new IgnoreBatchNumberInCostingCalculation();
            registryID.NewValue = ckEdtIgnoreBatchNo.Checked;
            registry.SetValue(registryID);

            registryID = new DefaultLocationInCostingCalculation();
            // Saved even when the editor is disabled because location is not ignored.
            registryID.NewValue = edtDefaultLocation.Text;
            registry.SetValue(registryID);

            registryID = new UseSerialNumberCostForStockOut();
            registryID.NewValue = ckEdtUseSerialNoCost.Checked;
            registry.SetValue(registryID);
        }

        #endregion

        #region Event Handlers
        private void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }

        private void ckEdtIgnoreLocation_CheckedChanged(object sender, EventArgs e)
        {
            // The default location can be edited only while location is ignored. This handler also
            // marks the page as modified.
            edtDefaultLocation.Enabled = ckEdtIgnoreLocation.Checked;
            myModified = true;
        }
        #endregion

        #region Designer

        /// <summary>
        /// Disposes the designer component container, then lets the base form dispose its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Each editor's change event is wired to Modified, except the ignore-location checkbox,
        /// which uses its own handler; the combo items added here are replaced in the constructor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FormOptionStockCosting));
            this.pnlStock = new Panel();
            this.grpBxSerialNoOption = new GroupControl();
            this.ckEdtUseSerialNoCost = new CheckEdit();
            this.label7 = new Label();
            this.grpBxLocationBatchNoOption = new GroupControl();
            this.edtDefaultLocation = new TextEdit();
            this.labelDefaultLocation = new Label();
            this.labelIgnoreLocation = new Label();
            this.labelIgnoreBatchNo = new Label();
            this.ckEdtIgnoreBatchNo = new CheckEdit();
            this.ckEdtIgnoreLocation = new CheckEdit();
            this.grpBxMovingAverageOption = new GroupControl();
            this.label3 = new Label();
            this.label2 = new Label();
            this.ckEdtUsePreviousAverageCost = new CheckEdit();
            this.ckEdtUseMostRecentlyCost = new CheckEdit();
            this.cbEdtCostingMethod = new ComboBoxEdit();
            this.label1 = new Label();
            this.pnlStock.SuspendLayout();
            ((ISupportInitialize)(this.grpBxSerialNoOption)).BeginInit();
            this.grpBxSerialNoOption.SuspendLayout();
            ((ISupportInitialize)(this.ckEdtUseSerialNoCost.Properties)).BeginInit();
            ((ISupportInitialize)(this.grpBxLocationBatchNoOption)).BeginInit();
            this.grpBxLocationBatchNoOption.SuspendLayout();
            ((ISupportInitialize)(this.edtDefaultLocation.Properties)).BeginInit();
            ((ISupportInitialize)(this.ckEdtIgnoreBatchNo.Properties)).BeginInit();
            ((ISupportInitialize)(this.ckEdtIgnoreLocation.Properties)).BeginInit();
            ((ISupportInitialize)(this.grpBxMovingAverageOption)).BeginInit();
            this.grpBxMovingAverageOption.SuspendLayout();
            ((ISupportInitialize)(this.ckEdtUsePreviousAverageCost.Properties)).BeginInit();
            ((ISupportInitialize)(this.ckEdtUseMostRecentlyCost.Properties)).BeginInit();
            ((ISupportInitialize)(this.cbEdtCostingMethod.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlStock
            // 
            this.pnlStock.Controls.Add(this.grpBxSerialNoOption);
            this.pnlStock.Controls.Add(this.grpBxLocationBatchNoOption);
            this.pnlStock.Controls.Add(this.grpBxMovingAverageOption);
            this.pnlStock.Controls.Add(this.cbEdtCostingMethod);
            this.pnlStock.Controls.Add(this.label1);
            resources.ApplyResources(this.pnlStock, "pnlStock");
            this.pnlStock.Name = "pnlStock";
            // 
            // grpBxSerialNoOption
            // 
            this.grpBxSerialNoOption.Controls.Add(this.ckEdtUseSerialNoCost);
            this.grpBxSerialNoOption.Controls.Add(this.label7);
            resources.ApplyResources(this.grpBxSerialNoOption, "grpBxSerialNoOption");
            this.grpBxSerialNoOption.Name = "grpBxSerialNoOption";
            // 
            // ckEdtUseSerialNoCost
            // 
            resources.ApplyResources(this.ckEdtUseSerialNoCost, "ckEdtUseSerialNoCost");
            this.ckEdtUseSerialNoCost.Name = "ckEdtUseSerialNoCost";
            this.ckEdtUseSerialNoCost.Properties.Caption = resources.GetString("ckEdtUseSerialNoCost.Properties.Caption");
            this.ckEdtUseSerialNoCost.TabStop = false;
            this.ckEdtUseSerialNoCost.CheckedChanged += new EventHandler(this.Modified);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = Color.MediumBlue;
            this.label7.Name = "label7";
            // 
            // grpBxLocationBatchNoOption
            // 
            this.grpBxLocationBatchNoOption.Controls.Add(this.edtDefaultLocation);
            this.grpBxLocationBatchNoOption.Controls.Add(this.labelDefaultLocation);
            this.grpBxLocationBatchNoOption.Controls.Add(this.labelIgnoreLocation);
            this.grpBxLocationBatchNoOption.Controls.Add(this.labelIgnoreBatchNo);
            this.grpBxLocationBatchNoOption.Controls.Add(this.ckEdtIgnoreBatchNo);
            this.grpBxLocationBatchNoOption.Controls.Add(this.ckEdtIgnoreLocation);
            resources.ApplyResources(this.grpBxLocationBatchNoOption, "grpBxLocationBatchNoOption");
            this.grpBxLocationBatchNoOption.Name = "grpBxLocationBatchNoOption";
            // 
            // edtDefaultLocation
            // 
            resources.ApplyResources(this.edtDefaultLocation, "edtDefaultLocation");
            this.edtDefaultLocation.Name = "edtDefaultLocation";
            this.edtDefaultLocation.EditValueChanged += new EventHandler(this.Modified);
            // 
            // labelDefaultLocation
            // 
            resources.ApplyResources(this.labelDefaultLocation, "labelDefaultLocation");
            this.labelDefaultLocation.Name = "labelDefaultLocation";
            // 
            // labelIgnoreLocation
            // 
            resources.ApplyResources(this.labelIgnoreLocation, "labelIgnoreLocation");
            this.labelIgnoreLocation.ForeColor = Color.MediumBlue;
            this.labelIgnoreLocation.Name = "labelIgnoreLocation";
            // 
            // labelIgnoreBatchNo
            // 
            resources.ApplyResources(this.labelIgnoreBatchNo, "labelIgnoreBatchNo");
            this.labelIgnoreBatchNo.ForeColor = Color.MediumBlue;
            this.labelIgnoreBatchNo.Name = "labelIgnoreBatchNo";
            // 
            // ckEdtIgnoreBatchNo
            // 
            resources.ApplyResources(this.ckEdtIgnoreBatchNo, "ckEdtIgnoreBatchNo");
            this.ckEdtIgnoreBatchNo.Name = "ckEdtIgnoreBatchNo";
            this.ckEdtIgnoreBatchNo.Properties.Caption = resources.GetString("ckEdtIgnoreBatchNo.Properties.Caption");
            this.ckEdtIgnoreBatchNo.TabStop = false;
            this.ckEdtIgnoreBatchNo.CheckedChanged += new EventHandler(this.Modified);
            // 
            // ckEdtIgnoreLocation
            // 
            resources.ApplyResources(this.ckEdtIgnoreLocation, "ckEdtIgnoreLocation");
            this.ckEdtIgnoreLocation.Name = "ckEdtIgnoreLocation";
            this.ckEdtIgnoreLocation.Properties.Caption = resources.GetString("ckEdtIgnoreLocation.Properties.Caption");
            this.ckEdtIgnoreLocation.TabStop = false;
            this.ckEdtIgnoreLocation.CheckedChanged += new EventHandler(this.ckEdtIgnoreLocation_CheckedChanged);
            // 
            // grpBxMovingAverageOption
            // 
            this.grpBxMovingAverageOption.Controls.Add(this.label3);
            this.grpBxMovingAverageOption.Controls.Add(this.label2);
            this.grpBxMovingAverageOption.Controls.Add(this.ckEdtUsePreviousAverageCost);
            this.grpBxMovingAverageOption.Controls.Add(this.ckEdtUseMostRecentlyCost);
            resources.ApplyResources(this.grpBxMovingAverageOption, "grpBxMovingAverageOption");
            this.grpBxMovingAverageOption.Name = "grpBxMovingAverageOption";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.ForeColor = Color.MediumBlue;
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = Color.MediumBlue;
            this.label2.Name = "label2";
            // 
            // ckEdtUsePreviousAverageCost
            // 
            resources.ApplyResources(this.ckEdtUsePreviousAverageCost, "ckEdtUsePreviousAverageCost");
            this.ckEdtUsePreviousAverageCost.Name = "ckEdtUsePreviousAverageCost";
            this.ckEdtUsePreviousAverageCost.Properties.Caption = resources.GetString("ckEdtUsePreviousAverageCost.Properties.Caption");
            this.ckEdtUsePreviousAverageCost.Properties.RadioGroupIndex = 0;
            this.ckEdtUsePreviousAverageCost.TabStop = false;
            this.ckEdtUsePreviousAverageCost.CheckedChanged += new EventHandler(this.Modified);
            // 
            // ckEdtUseMostRecentlyCost
            // 
            resources.ApplyResources(this.ckEdtUseMostRecentlyCost, "ckEdtUseMostRecentlyCost");
            this.ckEdtUseMostRecentlyCost.Name = "ckEdtUseMostRecentlyCost";
            this.ckEdtUseMostRecentlyCost.Properties.Caption = resources.GetString("ckEdtUseMostRecentlyCost.Properties.Caption");
            this.ckEdtUseMostRecentlyCost.Properties.RadioGroupIndex = 0;
            this.ckEdtUseMostRecentlyCost.TabStop = false;
            this.ckEdtUseMostRecentlyCost.CheckedChanged += new EventHandler(this.Modified);
            // 
            // cbEdtCostingMethod
            // 
            resources.ApplyResources(this.cbEdtCostingMethod, "cbEdtCostingMethod");
            this.cbEdtCostingMethod.Name = "cbEdtCostingMethod";
            this.cbEdtCostingMethod.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbEdtCostingMethod.Properties.Buttons"))))});
            this.cbEdtCostingMethod.Properties.Items.AddRange(new object[] {
                resources.GetString("cbEdtCostingMethod.Properties.Items"),
                resources.GetString("cbEdtCostingMethod.Properties.Items1"),
                resources.GetString("cbEdtCostingMethod.Properties.Items2"),
                resources.GetString("cbEdtCostingMethod.Properties.Items3"),
                resources.GetString("cbEdtCostingMethod.Properties.Items4")});
            this.cbEdtCostingMethod.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cbEdtCostingMethod.SelectedIndexChanged += new EventHandler(this.Modified);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // FormOptionStockCosting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlStock);
            this.Name = "FormOptionStockCosting";
            this.pnlStock.ResumeLayout(false);
            ((ISupportInitialize)(this.grpBxSerialNoOption)).EndInit();
            this.grpBxSerialNoOption.ResumeLayout(false);
            this.grpBxSerialNoOption.PerformLayout();
            ((ISupportInitialize)(this.ckEdtUseSerialNoCost.Properties)).EndInit();
            ((ISupportInitialize)(this.grpBxLocationBatchNoOption)).EndInit();
            this.grpBxLocationBatchNoOption.ResumeLayout(false);
            this.grpBxLocationBatchNoOption.PerformLayout();
            ((ISupportInitialize)(this.edtDefaultLocation.Properties)).EndInit();
            ((ISupportInitialize)(this.ckEdtIgnoreBatchNo.Properties)).EndInit();
            ((ISupportInitialize)(this.ckEdtIgnoreLocation.Properties)).EndInit();
            ((ISupportInitialize)(this.grpBxMovingAverageOption)).EndInit();
            this.grpBxMovingAverageOption.ResumeLayout(false);
            this.grpBxMovingAverageOption.PerformLayout();
            ((ISupportInitialize)(this.ckEdtUsePreviousAverageCost.Properties)).EndInit();
            ((ISupportInitialize)(this.ckEdtUseMostRecentlyCost.Properties)).EndInit();
            ((ISupportInitialize)(this.cbEdtCostingMethod.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
