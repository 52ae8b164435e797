/*
 * Lets the user edit document-entry options kept in the database registry. The constructor binds
 * the two consignment number-format lookups through their builders, shows or hides editors
 * according to module flags, and replaces the combo items with localized enum names. LoadData
 * fills every editor from the registry once per instance, and SaveData writes them back only if
 * the user changed something. Every editor's change event is wired to Modified, which sets the
 * flag that SaveData checks. A host shows the editors through OptionPanel and is expected to call
 * LoadData before SaveData.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.LicenseControl;

#endregion

namespace CYDETOR.TelroNex.Option
{
    public partial class FormOptionDocumentControl : DevExpress.XtraEditors.XtraForm
    {
        public FormOptionDocumentControl(DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myModuleControl = ModuleControl.GetOrCreate(myDBSetting);

            // The cast throws InvalidCastException if the shared builder is not a
            // LookupEditBuilderEx. Both lookups are filled from the same per-setting
            // DefaultLookupEditBuilder instance.
            LookupEditBuilderEx consignmentDocNoFormatLookupEditBuilder = (LookupEditBuilderEx)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ConsignmentDocNoFormatLookupEditBuilder;
            consignmentDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtConsignmentDocNoFormat.Properties, myDBSetting);

            LookupEditBuilderEx supplierConsignmentDocNoFormatLookupEditBuilder = (LookupEditBuilderEx)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SupplierConsignmentDocNoFormatLookupEditBuilder;
            supplierConsignmentDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtSupplierConsignmentDocNoFormat.Properties, myDBSetting);

            // The cost and minimum-price editors share one rule: they are hidden in the express
            // edition, and otherwise shown unless POS is enabled while Stock is not. For example,
            // POS on and Stock off gives false, and POS on and Stock on gives true.
            lblCtlMinimumSalePriceOption.Visible = !myModuleControl.ModuleController.ExpressEdition.Has && (!myModuleControl.ModuleController.POS.Enable || myModuleControl.ModuleController.Stock.Enable);
            cbEdtMinimumSaleOption.Visible = !myModuleControl.ModuleController.ExpressEdition.Has && (!myModuleControl.ModuleController.POS.Enable || myModuleControl.ModuleController.Stock.Enable);
            ckEdtPromptIfBelowReorderLevel.Visible = !myModuleControl.ModuleController.ExpressEdition.Has && (!myModuleControl.ModuleController.POS.Enable || myModuleControl.ModuleController.Stock.Enable);
            lblCtlUpdateItemCostOption.Visible = !myModuleControl.ModuleController.ExpressEdition.Has && (!myModuleControl.ModuleController.POS.Enable || myModuleControl.ModuleController.Stock.Enable);
            cbEdtUpdateItemCost.Visible = !myModuleControl.ModuleController.ExpressEdition.Has && (!myModuleControl.ModuleController.POS.Enable || myModuleControl.ModuleController.Stock.Enable);
            cbEdtUpdateItemCostFromGRN.Visible = !myModuleControl.ModuleController.ExpressEdition.Has && (!myModuleControl.ModuleController.POS.Enable || myModuleControl.ModuleController.Stock.Enable);
            ckEdtSilentUOMConversion.Visible = myModuleControl.ModuleController.AdvancedMultiUOM.Enable;
            ckEdtShowZeroBalanceQtyBatchNo.Visible = myModuleControl.ModuleController.BatchNo.Enable;
            grpCtrlConsignmentPosting.Visible = myModuleControl.ModuleController.Consignment.Enable;

            // The three designer items are replaced here. SelectedIndex is what gets saved, so
            // each stored number is a position in this enum-string list.
            cbEdtMinimumSaleOption.Properties.Items.Clear();
            cbEdtMinimumSaleOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CheckMinimumSalesPriceOption)));

            cbEdtUpdateItemCost.Properties.Items.Clear();
            cbEdtUpdateItemCost.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UpdateItemCostFromPIOrCPOption)));

            cbEdtUpdateItemCostFromGRN.Properties.Items.Clear();
            cbEdtUpdateItemCostFromGRN.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(UpdateItemCostFromGROption)));
        }

        #region Properties
        /// <summary>
        /// Returns true unconditionally, so a host never sees this page as blocking a save.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Set by any editor change after LoadData and read by SaveData. It is never cleared again
        /// after a load.
        /// </summary>
        public bool IsModified
        {
            get { return myModified; }
        }

        #endregion

        #region Load and Save

        /// <summary>
        /// The myLoaded guard makes repeat calls do nothing, so reopening the page does not
        /// overwrite edits the user has not saved yet.
        /// </summary>
        public void LoadData()
        {
            if (!myLoaded)
            {
                LoadDocumentControl();
                LoadConsignmentPosting();
                myLoaded = true;
                // This must come after the loads: assigning Checked, SelectedIndex or EditValue
                // raises the change events wired to Modified, which would otherwise leave the page
                // marked as modified.
                myModified = false;
            }
        }

        /// <summary>
        /// Both groups are written together, and only when a user change was recorded since the
        /// load.
        /// </summary>
        public void SaveData()
        {
            if (myModified)
            {
                SaveDocumentControl();
                SaveConsignmentPosting();
            }
        }

        /// <summary>
        /// The panel holds every editor on the form, so a host can embed it instead of showing this
        /// form.
        /// </summary>
        public Panel OptionPanel
        {
            get
            {
                return pnlMisc;
            }
        }

        #endregion

        #region Load

        private void LoadDocumentControl()
        {
            // Each load and save method creates its own DBRegistry from the same setting.
            DBRegistry registry = DBRegistry.Create(myDBSetting);

            BaseRegistryID regID = new CYDETOR.TelroNex.RegistryID.Misc.CheckMinimumSalePriceOption();
            int checkMinimumSalePriceOption = registry.GetInt32(regID);

            // Any stored value outside 0..2 is replaced by 0 and written back, so the combo index
            // is always valid. For example, a stored 5 or -1 becomes 0 and the registry is
            // corrected.
            if ((checkMinimumSalePriceOption < 0) || (checkMinimumSalePriceOption > 2))
            {
                checkMinimumSalePriceOption = 0;
                regID.NewValue = 0;
                registry.SetValue(regID);
            }

            cbEdtMinimumSaleOption.SelectedIndex = checkMinimumSalePriceOption;

            regID = new CYDETOR.TelroNex.RegistryID.Misc.PromptIfBelowReorderLevel();
            ckEdtPromptIfBelowReorderLevel.Checked = registry.GetBoolean(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.ShowItemDescription2InLookupEdit();
            ckEdtShowItemDesc2.Checked = registry.GetBoolean(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.ShowQuantityInItemLookupEdit();
            ckEdtShowQuantityInItemLookupEdit.Checked = registry.GetBoolean(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.ShowZeroBalanceQtyBatchNo();
            ckEdtShowZeroBalanceQtyBatchNo.Checked = registry.GetBoolean(regID);

            regID = new CYDETOR.TelroNex.RegistryID.LastSavedID.RecallLastQTValues();
            ckEdtRecallLastQTValues.Checked = registry.GetBoolean(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.SilentPerformUOMConversion();
            ckEdtSilentUOMConversion.Checked = registry.GetBoolean(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.UpdateCostFromPurchaseDocument();
            int tempint = registry.GetInt32(regID);
            // For a stored value outside 0..2, the combo shows index 2 while 0 is written back to
            // the registry. The GRN option below follows the same pattern.
            if ((tempint < 0) || (tempint > 2))
            {
                tempint = 2;
                regID.NewValue = 0;
                registry.SetValue(regID);
            }

            cbEdtUpdateItemCost.SelectedIndex = tempint;

            regID = new CYDETOR.TelroNex.RegistryID.Misc.UpdateCostFromGoodsReceivedNote();
            tempint = registry.GetInt32(regID);
            if ((tempint < 0) || (tempint > 2))
            {
                tempint = 2;
                regID.NewValue = 0;
                registry.SetValue(regID);
            }

            cbEdtUpdateItemCostFromGRN.SelectedIndex = tempint;

            regID = new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode();
            ckEdtUseLookupEditToInputItemCode.Checked = registry.GetBoolean(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.DoNotTabIntoMoreHeader();
            ckEdtDoNotTabIntoMoreHeader.Checked = registry.GetBoolean(regID);
            
            regID = new CYDETOR.TelroNex.RegistryID.Misc.AllowDuplicateYourPONo();
            ckEdtAllowDuplicateYourPONo.Checked = registry.GetBoolean(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.CalculateUnitPriceFromSubTotal();
            ckEdtCalculateUnitPriceFromSubTotal.Checked = registry.GetBoolean(regID);
        }

        /// <summary>
        /// Reads the two number-format names and the two radio-pair choices for consignment
        /// posting.
        /// </summary>
        private void LoadConsignmentPosting()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID regID = new CYDETOR.TelroNex.RegistryID.Misc.SalesPostToConsignmentDocNoFormatName();
            string s = registry.GetString(regID);
            // An empty name leaves EditValue untouched, so the lookup keeps showing its null text.
            if (s.Length > 0)
            {
                luEdtConsignmentDocNoFormat.EditValue = s;
            }

            regID = new CYDETOR.TelroNex.RegistryID.Misc.PurchasePostToConsignmentDocNoFormatName();
            s = registry.GetString(regID);
            if (s.Length > 0)
            {
                luEdtSupplierConsignmentDocNoFormat.EditValue = s;
            }

            // The two sales check boxes share RadioGroupIndex 0, so checking either one unchecks
            // the other. The boolean only picks which one is set, and exactly one of the pair ends
            // up checked.
            regID = new CYDETOR.TelroNex.RegistryID.Misc.UseSalesDocumentNoPostToConsignment();
            if (registry.GetBoolean(regID))
            {
                ckEdtUseSalesDocumentNo.Checked = true;
            }
            else
            {
                ckEdtUseSalesConsignmentNo.Checked = true;
            }

            // This is the purchase pair, which uses RadioGroupIndex 1 and works the same way as
            // the sales pair.
            regID = new CYDETOR.TelroNex.RegistryID.Misc.UsePurchaseDocumentNoPostToConsignment();
            if (registry.GetBoolean(regID))
            {
                ckEdtUsePurchaseDocumentNo.Checked = true;
            }
            else
            {
                ckEdtUseSupplierConsignmentNo.Checked = true;
            }
        }

        #endregion

        #region Save
        /// <summary>
        /// Combo positions are stored as integers. A combo with nothing selected stores -1, which
        /// the next LoadDocumentControl treats as out of range and resets.
        /// </summary>
        private void SaveDocumentControl()
        {
            DBRegistry registry = DBRegistry.Create(myDBSetting);

            BaseRegistryID regID = new CYDETOR.TelroNex.RegistryID.Misc.CheckMinimumSalePriceOption();
            regID.NewValue = cbEdtMinimumSaleOption.SelectedIndex;
            registry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.PromptIfBelowReorderLevel();
            regID.NewValue = ckEdtPromptIfBelowReorderLevel.Checked;
            registry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.ShowItemDescription2InLookupEdit();
            regID.NewValue = ckEdtShowItemDesc2.Checked;
            registry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.ShowQuantityInItemLookupEdit();
            regID.NewValue = ckEdtShowQuantityInItemLookupEdit.Checked;
            registry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.ShowZeroBalanceQtyBatchNo();
            regID.NewValue = ckEdtShowZeroBalanceQtyBatchNo.Checked;
            registry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.LastSavedID.RecallLastQTValues();
            regID.NewValue = ckEdtRecallLastQTValues.Checked;
            registry.SetValue(regID);

            // This setting is written only while its check box is visible, which the constructor
            // ties to AdvancedMultiUOM. Otherwise the registry value is left as it was.
            if (ckEdtSilentUOMConversion.Visible)
            {
                regID = new CYDETOR.TelroNex.RegistryID.Misc.SilentPerformUOMConversion();
                regID.NewValue = ckEdtSilentUOMConversion.Checked;
                registry.SetValue(regID);
            }

            regID = new CYDETOR.TelroNex.RegistryID.Misc.UpdateCostFromPurchaseDocument();
            regID.NewValue = cbEdtUpdateItemCost.SelectedIndex;
            registry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.UpdateCostFromGoodsReceivedNote();
            regID.NewValue = cbEdtUpdateItemCostFromGRN.SelectedIndex;
            registry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode();
            regID.NewValue = ckEdtUseLookupEditToInputItemCode.Checked;
            registry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.DoNotTabIntoMoreHeader();
            regID.NewValue = ckEdtDoNotTabIntoMoreHeader.Checked;
            registry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.AllowDuplicateYourPONo();
            regID.NewValue = ckEdtAllowDuplicateYourPONo.Checked;
            registry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.CalculateUnitPriceFromSubTotal();
            regID.NewValue = ckEdtCalculateUnitPriceFromSubTotal.Checked;
            registry.SetValue(regID);
        }

        /// <summary>
        /// Writes the consignment format names and one boolean per radio pair.
        /// </summary>
        private void SaveConsignmentPosting()
        {

            DBRegistry registry = DBRegistry.Create(myDBSetting);
            BaseRegistryID regID = new CYDETOR.TelroNex.RegistryID.Misc.SalesPostToConsignmentDocNoFormatName();
            // The lookup's displayed text is stored. LoadConsignmentPosting assigns that string
            // back as EditValue, so the round trip depends on the two being the same string.
            regID.NewValue = luEdtConsignmentDocNoFormat.Text;
            registry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.PurchasePostToConsignmentDocNoFormatName();
            regID.NewValue = luEdtSupplierConsignmentDocNoFormat.Text;
            registry.SetValue(regID);

            // Only the document-number box of each pair is stored. Its partner is never saved, and
            // on load it is checked whenever this value is false.
            regID = new CYDETOR.TelroNex.RegistryID.Misc.UseSalesDocumentNoPostToConsignment();
            regID.NewValue = ckEdtUseSalesDocumentNo.Checked;
            registry.SetValue(regID);

            regID = new CYDETOR.TelroNex.RegistryID.Misc.UsePurchaseDocumentNoPostToConsignment();
            regID.NewValue = ckEdtUsePurchaseDocumentNo.Checked;
            registry.SetValue(regID);
        }
        #endregion

        #region Private
        /// <summary>
        /// Passed to the registry, the module control and the lookup builders, so every read and
        /// write targets the same database.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Becomes true on any editor change event and is reset only at the end of the first
        /// LoadData.
        /// </summary>
        private bool myModified = false;
        /// <summary>
        /// Set once by LoadData so the registry is read at most once per instance.
        /// </summary>
        private bool myLoaded = false;
        /// <summary>
        /// Read only in the constructor, to decide which editors are visible.
        /// </summary>
        private ModuleControl myModuleControl;

        /// <summary>
        /// This is the shared handler for every CheckedChanged, SelectedIndexChanged and
        /// EditValueChanged event wired in InitializeComponent.
        /// </summary>
        private void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }
        #endregion
    }
}
