/*
 * Edits the per-database decimal and rounding settings shown on an options panel. The constructor
 * builds the controls, hides the ones the licensed modules don't cover and caps the currency-rate
 * digits at the database type's scale. A host calls LoadData to fill the controls from DBRegistry,
 * checks IsValid, then calls SaveData, which writes every value back and reloads the shared
 * DecimalSetting. Every editor's change event is wired to Modified, so myModified records user
 * edits made between a load and a save.
 */
using System;
using System.Text;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Option
{
    public partial class FormOptionDecimal : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Database connection used for the registry reads and writes and for the type-scale query.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Set by Modified whenever any editor changes; SaveData writes nothing while it is false.
        /// </summary>
        private bool myModified = false;
        /// <summary>
        /// Makes LoadData run only once, so a second call cannot overwrite edits that have not been
        /// saved.
        /// </summary>
        private bool myLoaded = false;
        /// <summary>
        /// License and module state that decides which rows and groups are visible.
        /// </summary>
        private CYDETOR.TelroNex.LicenseControl.ModuleControl myModuleControl = null;

        public FormOptionDecimal(DBSetting dbSetting)
        {
            // InitializeComponent must run first, because the visibility and limit settings below
            // apply to the controls it creates.
            InitializeComponent();
            this.AfterInitializeComponent();

            myDBSetting = dbSetting;
            myModuleControl = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(dbSetting);

            // Volume and weight rows are hidden in the express edition. Otherwise they follow
            // Stock.Enable when POS is enabled, and are shown when it is not. For example, full
            // edition with POS on and Stock off gives false.
            lblVolumeDecimal.Visible = (myModuleControl.ModuleController.ExpressEdition.Has ? false : ((myModuleControl.ModuleController.POS.Enable ? myModuleControl.ModuleController.Stock.Enable : true)));
            spEdtVolumeDecimal.Visible = (myModuleControl.ModuleController.ExpressEdition.Has ? false : ((myModuleControl.ModuleController.POS.Enable ? myModuleControl.ModuleController.Stock.Enable : true)));
            lblWeightDecimal.Visible = (myModuleControl.ModuleController.ExpressEdition.Has ? false : ((myModuleControl.ModuleController.POS.Enable ? myModuleControl.ModuleController.Stock.Enable : true)));
            spEdtWeightDecimal.Visible = (myModuleControl.ModuleController.ExpressEdition.Has ? false : ((myModuleControl.ModuleController.POS.Enable ? myModuleControl.ModuleController.Stock.Enable : true)));
            // The rounding group follows the same pattern, but with POS enabled it depends on
            // IsMainModuleEnable instead of Stock.
            grpCtrl.Visible = (myModuleControl.ModuleController.ExpressEdition.Has ? false : (myModuleControl.ModuleController.POS.Enable ? myModuleControl.ModuleController.IsMainModuleEnable() : true));

            // Bonus-point controls appear outside the express edition when either the bonus-point
            // module is enabled or the POS table check passes.
            bool showBonusPoint = !myModuleControl.ModuleController.ExpressEdition.Has && (myModuleControl.ModuleController.BonusPoint.Enable || CYDETOR.TelroNex.POSHelper.IsPOSTableInstalledAndEnable(dbSetting));
            labelBonusPointDecimal.Visible = showBonusPoint;
            spEdtPointDecimal.Visible = showBonusPoint;
            ckEdtDisplayBonusPointDecimalAsFixedSize.Visible = showBonusPoint;

            try {
                // Reads the scale of the dbo user-defined type d_CurrencyRate2 from SQL Server's
                // sys.types catalog. When no row comes back, d_CurrencyRate is tried instead.
                object result = myDBSetting.ExecuteScalar("SELECT scale FROM sys.types st JOIN sys.schemas ss ON st.schema_id = ss.schema_id WHERE st.name = N'd_CurrencyRate2' AND ss.name = N'dbo'");
                if (result == null)
                    result = myDBSetting.ExecuteScalar("SELECT scale FROM sys.types st JOIN sys.schemas ss ON st.schema_id = ss.schema_id WHERE st.name = N'd_CurrencyRate' AND ss.name = N'dbo'");
                // The scale becomes the spin editor's upper limit. If neither type exists or a
                // query throws, the designer maximum of 8 is kept.
                if (result != null) {
                    int scale = Convert.ToInt32(result);
                    this.spEdtCurrencyRateDecimal.Properties.MaxValue = scale;
                }
            }
            catch {}
        }

        /// <summary>
        /// Returns false only when there are unsaved changes, banker's rounding is selected and the
        /// user declines the localized confirmation. Every other case passes without a prompt.
        /// </summary>
        public bool IsValid
        {
            get
            {
                if (this.IsModified)
                {
                    if (this.ckEdtUseBankerRounding.Checked)
                    {
                        if (!AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(OptionStringId.WarnOnBankerRounding)))
                        {
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        public bool IsModified
        {
            get { return myModified; }
        }

        /// <summary>
        /// Fills the controls from the registry on the first call only.
        /// </summary>
        public void LoadData()
        {
            if (!myLoaded)
            {
                this.LoadDecimal();
                this.LoadRoundingMethod();

                myLoaded = true;
                // Assigning control values above raises the Modified handlers, so the flag is
                // cleared here to leave the form unchanged after loading.
                myModified = false;
            }
        }

        /// <summary>
        /// Writes nothing unless an editor changed since loading.
        /// </summary>
        public void SaveData()
        {
            if (myModified)
            {
                SaveDecimal();
                SaveRoundingMethod();

                // Reloads the shared DecimalSetting after writing, so code that reads it sees the
                // new digit counts and flags.
                TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).Load();
            }
        }

        /// <summary>
        /// The panel holding every editor and label except label3, for a host to place in its own
        /// layout.
        /// </summary>
        public Panel OptionPanel
        {
            get { return pnlDecimal; }
        }

        /// <summary>
        /// The bonus-point digit count currently in the editor, whether saved or not.
        /// </summary>
        public decimal BonusPointDecimal
        {
            get { return this.spEdtPointDecimal.Value; }
        }

        /// <summary>
        /// Each stored digit count is read as an int and cast to decimal for the spin editors'
        /// Value.
        /// </summary>
        private void LoadDecimal()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID regID;

            regID = new TelroNex.RegistryID.DecimalID.QuantityDecimal();
            spEdtQtyDecimal.Value = (decimal)registry.GetInt32(regID);

            regID = new TelroNex.RegistryID.DecimalID.PriceDecimal();
            spEdtPriceDecimal.Value = (decimal)registry.GetInt32(regID);

            regID = new TelroNex.RegistryID.DecimalID.PurchasePriceDecimal();
            spEdtPurchasePriceDecimal.Value = (decimal)registry.GetInt32(regID);

            regID = new TelroNex.RegistryID.DecimalID.CostDecimal();
            spEdtCostDecimal.Value = (decimal)registry.GetInt32(regID);

            regID = new TelroNex.RegistryID.DecimalID.CurrencyDecimal();
            spEdtCurrencyDecimal.Value = (decimal)registry.GetInt32(regID);

            regID = new TelroNex.RegistryID.DecimalID.CurrencyRateDecimal();
            spEdtCurrencyRateDecimal.Value = (decimal)registry.GetInt32(regID);

            regID = new TelroNex.RegistryID.DecimalID.PercentDecimal();
            spEdtPercentageDecimal.Value = (decimal)registry.GetInt32(regID);

            regID = new TelroNex.RegistryID.DecimalID.WeightDecimal();
            spEdtWeightDecimal.Value = (decimal)registry.GetInt32(regID);

            regID = new TelroNex.RegistryID.DecimalID.VolumeDecimal();
            spEdtVolumeDecimal.Value = (decimal)registry.GetInt32(regID);

            regID = new TelroNex.RegistryID.DecimalID.MemberPointDecimal();
            spEdtPointDecimal.Value = (decimal)registry.GetInt32(regID);

            regID = new TelroNex.RegistryID.DecimalID.CurrencyNegativePattern();
            int negativePattern = registry.GetInt32(regID);
            // The combo box has five entries, indexes 0 to 4. Any stored pattern outside that
            // range falls back to index 1; a stored 7 selects the second entry.
            if (negativePattern < 0 || negativePattern > 4) negativePattern = 1;
            this.comboBoxEditNegativeFormat.SelectedIndex = negativePattern;

            // Each fixed-size display flag maps to one check box.
            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeQuantityDecimal();
            this.ckEdtDisplayQuantityDecimalAsFixedSize.Checked = registry.GetBoolean(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeSalesPriceDecimal();
            this.ckEdtDisplaySalesPriceDecimalAsFixedSize.Checked = registry.GetBoolean(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizePurchasePriceDecimal();
            this.ckEdtDisplayPurchasePriceDecimalAsFixedSize.Checked = registry.GetBoolean(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeCostDecimal();
            this.ckEdtDisplayCostDecimalAsFixedSize.Checked = registry.GetBoolean(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizePercentageDecimal();
            this.ckEdtDisplayPercentageDecimalAsFixedSize.Checked = registry.GetBoolean(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeCurrencyRateDecimal();
            this.ckEdtDisplayCurrencyRateDecimalAsFixedSize.Checked = registry.GetBoolean(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeWeightDecimal();
            this.ckEdtDisplayWeightDecimalAsFixedSize.Checked = registry.GetBoolean(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeVolumeDecimal();
            this.ckEdtDisplayVolumeDecimalAsFixedSize.Checked = registry.GetBoolean(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeMemberPointDecimal();
            this.ckEdtDisplayBonusPointDecimalAsFixedSize.Checked = registry.GetBoolean(regID);

        }

        /// <summary>
        /// Writes back every key that LoadDecimal reads. Hidden controls are saved too, with
        /// whatever value they hold.
        /// </summary>
        private void SaveDecimal()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID regID;

            regID = new TelroNex.RegistryID.DecimalID.QuantityDecimal();
            regID.NewValue = spEdtQtyDecimal.Value;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.PriceDecimal();
            regID.NewValue = spEdtPriceDecimal.Value;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.PurchasePriceDecimal();
            regID.NewValue = spEdtPurchasePriceDecimal.Value;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.CostDecimal();
            regID.NewValue = spEdtCostDecimal.Value;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.CurrencyDecimal();
            regID.NewValue = spEdtCurrencyDecimal.Value;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.CurrencyRateDecimal();
            regID.NewValue = spEdtCurrencyRateDecimal.Value;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.PercentDecimal();
            regID.NewValue = spEdtPercentageDecimal.Value;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.WeightDecimal();
            regID.NewValue = spEdtWeightDecimal.Value;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.VolumeDecimal();
            regID.NewValue = spEdtVolumeDecimal.Value;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.CurrencyNegativePattern();
            // Stored as the index, which matches the 0 to 4 range that LoadDecimal accepts.
            regID.NewValue = comboBoxEditNegativeFormat.SelectedIndex;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.MemberPointDecimal();
            regID.NewValue = spEdtPointDecimal.Value;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeQuantityDecimal();
            regID.NewValue = this.ckEdtDisplayQuantityDecimalAsFixedSize.Checked;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeSalesPriceDecimal();
            regID.NewValue = this.ckEdtDisplaySalesPriceDecimalAsFixedSize.Checked;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizePurchasePriceDecimal();
            regID.NewValue = this.ckEdtDisplayPurchasePriceDecimalAsFixedSize.Checked;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeCostDecimal();
            regID.NewValue = this.ckEdtDisplayCostDecimalAsFixedSize.Checked;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizePercentageDecimal();
            regID.NewValue = this.ckEdtDisplayPercentageDecimalAsFixedSize.Checked;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeCurrencyRateDecimal();
            regID.NewValue = this.ckEdtDisplayCurrencyRateDecimalAsFixedSize.Checked;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeWeightDecimal();
            regID.NewValue = this.ckEdtDisplayWeightDecimalAsFixedSize.Checked;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeVolumeDecimal();
            regID.NewValue = this.ckEdtDisplayVolumeDecimalAsFixedSize.Checked;
            registry.SetValue(regID);

            regID = new TelroNex.RegistryID.DecimalID.DisplayFixedSizeMemberPointDecimal();
            regID.NewValue = this.ckEdtDisplayBonusPointDecimalAsFixedSize.Checked;
            registry.SetValue(regID);
        }

        /// <summary>
        /// Both rounding check boxes share radio group 0, so checking one clears the other. A true
        /// flag selects banker's rounding and false selects standard.
        /// </summary>
        private void LoadRoundingMethod()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID regID;
            regID = new TelroNex.RegistryID.BankerRounding();
            if (registry.GetBoolean(regID))
            {
                ckEdtUseBankerRounding.Checked = true;
            }
            else
            {
                ckEdtUseStandardRounding.Checked = true;
            }
        }

        /// <summary>
        /// Only the banker flag is stored; standard rounding is recorded as false.
        /// </summary>
        private void SaveRoundingMethod()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID regID;
            regID = new TelroNex.RegistryID.BankerRounding();
            regID.NewValue = ckEdtUseBankerRounding.Checked;
            registry.SetValue(regID);
        }

        /// <summary>
        /// Shared change handler for every editor in the designer, including both rounding radios
        /// and both combo-box events.
        /// </summary>
        private void Modified(object sender, System.EventArgs e)
        {
            myModified = true;
        }
    }
}
