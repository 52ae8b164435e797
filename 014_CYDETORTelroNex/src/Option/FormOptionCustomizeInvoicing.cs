/*
 * Shows invoicing settings read from a database-backed registry as check boxes plus one quantity
 * text box, and writes them back. Every editor's change event sets one shared modified flag.
 * LoadData fills the editors once, IsValid checks the quantity text, and SaveData writes every
 * setting, but only if something changed. The two buttons open separate modal dialogs whose edits
 * this form does not track. The constructor hides some editors depending on the module setup of
 * the database.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Option
{
    public partial class FormOptionCustomizeInvoicing : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// myLoaded makes LoadData run only once per form instance. myModified is set by any editor
        /// change and gates both validation and saving.
        /// </summary>
        private DBSetting myDBSetting;
        private Boolean myModified, myLoaded;

        public FormOptionCustomizeInvoicing(DBSetting dbSetting)
        {
            InitializeComponent();

            // This runs after the designer has built the controls and before the module checks
            // below change their visibility.
            this.AfterInitializeComponent();

            myDBSetting = dbSetting;

            CYDETOR.TelroNex.Controller.ModuleController moduleController = ModuleControl.GetOrCreate(dbSetting).ModuleController;

            // Hidden when the Express edition is present, or when POS stock is enabled but stock
            // invoicing is not. Hiding does not stop LoadOthers and SaveOthers from reading and
            // writing the hidden values.
            ckEdtUseFontStyleInInvoicing.Visible = !(moduleController.ExpressEdition.Has == true || (moduleController.POSStock.Enable == true && moduleController.IsStockInvoicingEnable() == false));
            // Uses the same condition as the font-style check box, so the whole over-transfer
            // group is shown or hidden with it.
            gcOverTransfer.Visible = !(moduleController.ExpressEdition.Has == true || (moduleController.POSStock.Enable == true && moduleController.IsStockInvoicingEnable() == false));

        }

        /// <summary>
        /// Validation is skipped entirely when nothing was edited. Otherwise only the quantity text
        /// is checked. Empty text passes, and text that Decimal.Parse rejects (such as "abc") shows
        /// an error, moves focus to the box, and returns false.
        /// </summary>
        public Boolean IsValid
        {
            get
            {
                if (IsModified == true)
                {
                    if (edtDefaultSalesItemQty.Text.Length > 0)
                    {
                        try
                        {
                            // The parsed value is discarded; the call only tests the format.
                            // Parsing uses the current culture.
                            Decimal.Parse(edtDefaultSalesItemQty.Text);
                        }
                        catch
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(OptionStringId.ErrorMessage_DefaultSalesItemQuantity, new object[0]));
                            edtDefaultSalesItemQty.Focus();
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        public Boolean IsModified
        {
            get { return myModified; }
        }

        /// <summary>
        /// Setting Checked and Text below fires the designer-wired Modified handler. That is why
        /// myModified is reset only after all three loads, so a freshly loaded form counts as
        /// unmodified. A second call does nothing and does not reload values changed elsewhere.
        /// </summary>
        public void LoadData()
        {
            if (myLoaded == false)
            {
                LoadDefaultSalesItemQty();
                LoadOthers();
                LoadColorIndication();

                myLoaded = true;
                myModified = false;
            }
        }

        /// <summary>
        /// Writes all settings, not just the changed ones. It does not call IsValid and does not
        /// clear myModified, so a second call writes everything again.
        /// </summary>
        public void SaveData()
        {
            if (myModified == true)
            {
                SaveDefaultSalesItemQty();
                SaveOthers();
                SaveColorIndication();
            }
        }

        /// <summary>
        /// The quantity is held as a string, so whatever text the registry returns appears
        /// unchanged in the box.
        /// </summary>
        private void LoadDefaultSalesItemQty()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new DefaultSalesItemQty();
            edtDefaultSalesItemQty.Text = registry.GetString(registryID);
        }

        private void SaveDefaultSalesItemQty()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new DefaultSalesItemQty();
            // The raw text is stored, not a parsed number. A blank box is saved as an empty
            // string.
            registryID.NewValue = edtDefaultSalesItemQty.Text;
            registry.SetValue(registryID);
        }

        /// <summary>
        /// Each setting is read with its own registry ID object, reusing one variable. The same IDs
        /// must appear in SaveOthers so that values round-trip.
        /// </summary>
        private void LoadOthers()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new SeparateDiscountAccNoPostingID();
            ckEdtSeparateDiscountPosting.Checked = registry.GetBoolean(registryID);

            registryID = new AutoConvertDiscountToPercentage();
            ckEdtAutoConvertDiscount.Checked = registry.GetBoolean(registryID);

            registryID = new AllowOverTransferOfQtyFromQT();
            ckEdtAllowOverTransferOfQTQty.Checked = registry.GetBoolean(registryID);

            registryID = new AllowOverTransferOfQtyFromSO();
            ckEdtAllowOverTransferOfSOQty.Checked = registry.GetBoolean(registryID);

            registryID = new AllowOverTransferOfQtyFromRQ();
            ckEdtAllowOverTransferOfRQQty.Checked = registry.GetBoolean(registryID);

            registryID = new AllowOverTransferOfQtyFromPO();
            ckEdtAllowOverTransferOfPOQty.Checked = registry.GetBoolean(registryID);

            registryID = new AutoShowTotalCostDialog();
            ckEdtAutoShowTotalCostDialog.Checked = registry.GetBoolean(registryID);

            registryID = new UseFontStyleInInvoicing();
            ckEdtUseFontStyleInInvoicing.Checked = registry.GetBoolean(registryID);

            // This ID lives in the Performance namespace, unlike the others here, which come from
            // the Misc namespace.
            registryID = new CYDETOR.TelroNex.RegistryID.Performance.CalculateAgingInInvoicingReport();
            ckEdtCalculateAgingInInvoicing.Checked = registry.GetBoolean(registryID);

            registryID = new CheckMinimumSalePriceBasedOnInclusivePrice();
            ckEdtCheckMinimumSalePriceBasedOnInclusivePrice.Checked = registry.GetBoolean(registryID);

            registryID = new CheckMinimumPurchasePriceBasedOnInclusivePrice();
            ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice.Checked = registry.GetBoolean(registryID);
        }

        /// <summary>
        /// Creates a fresh ID per setting, assigns NewValue from the matching check box, then calls
        /// SetValue. The list mirrors LoadOthers one for one.
        /// </summary>
        private void SaveOthers()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new SeparateDiscountAccNoPostingID();
            registryID.NewValue = ckEdtSeparateDiscountPosting.Checked;
            registry.SetValue(registryID);

            registryID = new AutoConvertDiscountToPercentage();
            registryID.NewValue = ckEdtAutoConvertDiscount.Checked;
            registry.SetValue(registryID);

            registryID = new AllowOverTransferOfQtyFromQT();
            registryID.NewValue = ckEdtAllowOverTransferOfQTQty.Checked;
            registry.SetValue(registryID);

            registryID = new AllowOverTransferOfQtyFromSO();
            registryID.NewValue = ckEdtAllowOverTransferOfSOQty.Checked;
            registry.SetValue(registryID);

            registryID = new AllowOverTransferOfQtyFromRQ();
            registryID.NewValue = ckEdtAllowOverTransferOfRQQty.Checked;
            registry.SetValue(registryID);

            registryID = new AllowOverTransferOfQtyFromPO();
            registryID.NewValue = ckEdtAllowOverTransferOfPOQty.Checked;
            registry.SetValue(registryID);

            registryID = new AutoShowTotalCostDialog();
            registryID.NewValue = ckEdtAutoShowTotalCostDialog.Checked;
            registry.SetValue(registryID);

            registryID = new UseFontStyleInInvoicing();
            registryID.NewValue = ckEdtUseFontStyleInInvoicing.Checked;
            registry.SetValue(registryID);

            registryID = new CYDETOR.TelroNex.RegistryID.Performance.CalculateAgingInInvoicingReport();
            registryID.NewValue = ckEdtCalculateAgingInInvoicing.Checked;
            registry.SetValue(registryID);

            registryID = new CheckMinimumSalePriceBasedOnInclusivePrice();
            registryID.NewValue = ckEdtCheckMinimumSalePriceBasedOnInclusivePrice.Checked;
            registry.SetValue(registryID);

            registryID = new CheckMinimumPurchasePriceBasedOnInclusivePrice();
            registryID.NewValue = ckEdtCheckMinimumPurchasePriceBasedOnInclusivePrice.Checked;
            registry.SetValue(registryID);
        }

        /// <summary>
        /// Reads the four price-range highlight flags into the check boxes inside the
        /// colour-indication group.
        /// </summary>
        private void LoadColorIndication()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new TelroNex.RegistryID.ColorIndication.ShowBelowMinimumSalePriceColorIndication();
            ckEdtShowBelowMinimumSalePriceColorIndication.Checked = registry.GetBoolean(registryID);
            registryID = new TelroNex.RegistryID.ColorIndication.ShowAboveMaximumSalePriceColorIndication();
            ckEdtShowAboveMaximumSalePriceColorIndication.Checked = registry.GetBoolean(registryID);
            registryID = new TelroNex.RegistryID.ColorIndication.ShowBelowMinimumPurchasePriceColorIndication();
            ckEdtShowBelowMinimumPurchasePriceColorIndication.Checked = registry.GetBoolean(registryID);
            registryID = new TelroNex.RegistryID.ColorIndication.ShowAboveMaximumPurchasePriceColorIndication();
            ckEdtShowAboveMaximumPurchasePriceColorIndication.Checked = registry.GetBoolean(registryID);
        }

        /// <summary>
        /// The write order differs from LoadColorIndication. Each ID is independent, so the order
        /// does not affect the stored result.
        /// </summary>
        private void SaveColorIndication()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID registryID = new TelroNex.RegistryID.ColorIndication.ShowBelowMinimumSalePriceColorIndication();
            registryID.NewValue = ckEdtShowBelowMinimumSalePriceColorIndication.Checked;
            registry.SetValue(registryID);
            registryID = new TelroNex.RegistryID.ColorIndication.ShowBelowMinimumPurchasePriceColorIndication();
            registryID.NewValue = ckEdtShowBelowMinimumPurchasePriceColorIndication.Checked;
            registry.SetValue(registryID);
            registryID = new TelroNex.RegistryID.ColorIndication.ShowAboveMaximumSalePriceColorIndication();
            registryID.NewValue = ckEdtShowAboveMaximumSalePriceColorIndication.Checked;
            registry.SetValue(registryID);
            registryID = new TelroNex.RegistryID.ColorIndication.ShowAboveMaximumPurchasePriceColorIndication();
            registryID.NewValue = ckEdtShowAboveMaximumPurchasePriceColorIndication.Checked;
            registry.SetValue(registryID);
        }

        /// <summary>
        /// Opens the dialog modally and disposes it when it closes. Nothing it changes sets
        /// myModified or goes through SaveData.
        /// </summary>
        private void sbtnEditColumnLock_Click(object sender, EventArgs e)
        {
            using (FormEditColumnLock form = new FormEditColumnLock(myDBSetting))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Like the column-lock button, this is modal and disposed on close, and it is outside this
        /// form's modified tracking.
        /// </summary>
        private void sbtnCustomizeRemark_Click(object sender, EventArgs e)
        {
            using (FormCustomizeRemarkField form = new FormCustomizeRemarkField(myDBSetting))
            {
                form.ShowDialog();
            }
        }

        /// <summary>
        /// Exposes the panel that holds every editor, so that other code can place it in its own
        /// container instead of showing this form.
        /// </summary>
        public Panel OptionPanel
        {
            get { return pnlCustomizeInvoicing; }
        }

        /// <summary>
        /// A single handler is shared by all check boxes and the quantity box. It also fires for
        /// programmatic changes, which is why LoadData resets the flag afterwards.
        /// </summary>
        private void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }
    }
}
