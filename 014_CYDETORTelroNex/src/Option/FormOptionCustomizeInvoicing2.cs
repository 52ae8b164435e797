/*
 * Lets the user view and change invoicing-related options stored in the database registry, using
 * check boxes and one text box placed on a panel that the host gets from OptionPanel. LoadData
 * copies each stored value into its control once. Any edit to a control runs Modified, which sets
 * the modified flag. SaveData writes all four groups of settings back only when that flag is set.
 * IsValid checks the GST payable description and should be read before saving, since SaveData does
 * not call it.
 */
using System;
using System.Text;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Option
{
    public partial class FormOptionCustomizeInvoicing2 : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Set by Modified whenever a control changes and cleared at the end of LoadData; both
        /// IsValid and SaveData do nothing unless it is true.
        /// </summary>
        private bool myModified = false;
        /// <summary>
        /// Makes LoadData a one-time call, so a later call cannot overwrite edits that have not
        /// been saved.
        /// </summary>
        private bool myLoaded = false;
        private ModuleControl myModuleControl;

		#region Constructor
		public FormOptionCustomizeInvoicing2(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbSetting;
            // The module state is used only to decide which controls are shown below.
            myModuleControl = ModuleControl.GetOrCreate(myDBSetting);

            // The reallocation check box is shown only when the project or department module is
            // enabled.
            ckEdtReallocatePurchaseByProject.Visible = myModuleControl.ModuleController.Project.Enable || myModuleControl.ModuleController.Department.Enable;
            // Example: an express edition always hides the group. Otherwise it is hidden only when
            // POS stock is enabled and stock invoicing is not. Hidden controls are still loaded
            // and saved.
            grpCtlNotifyOnProductReceived.Visible = !myModuleControl.ModuleController.ExpressEdition.Has && (!myModuleControl.ModuleController.POSStock.Enable || myModuleControl.ModuleController.IsStockInvoicingEnable());
		}
		#endregion

        public bool IsValid
        {
            get
            {
                // When nothing was edited, validation is skipped and the result is true.
                if (IsModified)
                {
                    // An empty description passes. A non-empty one must contain both {0} and {1};
                    // for example, "GST {0}" fails because {1} is missing.
                    if (txtGSTPayableDesc.Text.Length > 0)
                    {
                        if (!txtGSTPayableDesc.Text.Contains("{0}") || !txtGSTPayableDesc.Text.Contains("{1}"))
                        {
                            AppMessage.ShowErrorMessage(Localizer.GetString(OptionStringId.ErrorMessage_EnterGSTPayableDescription, "{0}", "{1}"));
                            txtGSTPayableDesc.Focus();
                            return false;
                        }
                    }
                }
                return true;
            }
        }

        public bool IsModified
        {
            get
            {
                return myModified;
            }
        }

        public void LoadData()
        {
            // Each helper below sets control values, which raises their change events and so calls
            // Modified.
            if (!myLoaded)
            {
                LoadReallocatePurchaseByProject();
                LoadCreditControlOption();
                LoadNotifySOOption();
                LoadGSTPayableDescriptionOption();

                myLoaded = true;
                // Clears the flag that the loading itself set through those change events, so that
                // just opening the page does not count as an edit.
                myModified = false;
            }
        }

        public void SaveData()
        {
            // The save helpers run in the same order as the load helpers, and each opens its own
            // registry.
            if (myModified)
            {
                SaveReallocatePurchaseByProject();
                SaveCreditControlOption();
                SaveNotifySOOption();
                SaveGSTPayableDescriptionOption();
            }
        }

        public System.Windows.Forms.Panel OptionPanel
        {
            get
            {
                return pnlMisc;
            }
        }

        #region Misc Option Methods

        private void LoadReallocatePurchaseByProject()
        {
            // A new DBRegistry is created in every load and save helper. No registry instance is
            // kept on the form.
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            ckEdtReallocatePurchaseByProject.Checked = dbReg.GetBoolean(new TelroNex.RegistryID.Misc.ReallocatePurchaseByProject());
            ckEdtWarnOnZeroNetTotal.Checked = dbReg.GetBoolean(new TelroNex.RegistryID.Misc.WarnZeroNetTotal());
            ckEdtAllowDuplicateSupplierDocumentNo.Checked = dbReg.GetBoolean(new TelroNex.RegistryID.Misc.AllowDuplicateSupplierDocumentNumber());
        }

        private void SaveReallocatePurchaseByProject()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID p = new TelroNex.RegistryID.Misc.ReallocatePurchaseByProject();
            // The write pattern is to create the registry ID, put the control value in NewValue,
            // and call SetValue. The variable p is reused for each key.
            p.NewValue = ckEdtReallocatePurchaseByProject.Checked;
            dbReg.SetValue(p);

            p = new TelroNex.RegistryID.Misc.WarnZeroNetTotal();
            p.NewValue = ckEdtWarnOnZeroNetTotal.Checked;
            dbReg.SetValue(p);

            p = new TelroNex.RegistryID.Misc.AllowDuplicateSupplierDocumentNumber();
            p.NewValue = ckEdtAllowDuplicateSupplierDocumentNo.Checked;
            dbReg.SetValue(p);
        }

        #endregion

        #region Credit Control Option
        private void LoadCreditControlOption()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            ckEdtIncludeOutstandingSO.Checked = dbReg.GetBoolean(new TelroNex.RegistryID.SalesCreditControl.IncludeOutstandingSO());
            ckEdtIncludeOutstandingDO.Checked = dbReg.GetBoolean(new TelroNex.RegistryID.SalesCreditControl.IncludeOutstandingDO());
            ckEdtIncludeARPDCheque.Checked = dbReg.GetBoolean(new TelroNex.RegistryID.SalesCreditControl.IncludePDCheque());
            ckEdtIncludeOutstandingPO.Checked = dbReg.GetBoolean(new TelroNex.RegistryID.PurchaseCreditControl.IncludeOutstandingPO());
            ckEdtIncludeOutstandingGR.Checked = dbReg.GetBoolean(new TelroNex.RegistryID.PurchaseCreditControl.IncludeOutstandingGR());
            ckEdtIncludeAPPDCheque.Checked = dbReg.GetBoolean(new TelroNex.RegistryID.PurchaseCreditControl.IncludePDCheque());
        }

        private void SaveCreditControlOption()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID p = new TelroNex.RegistryID.SalesCreditControl.IncludeOutstandingSO();
            p.NewValue = ckEdtIncludeOutstandingSO.Checked;
            dbReg.SetValue(p);
            p = new TelroNex.RegistryID.SalesCreditControl.IncludeOutstandingDO();
            p.NewValue = ckEdtIncludeOutstandingDO.Checked;
            dbReg.SetValue(p);
            p = new TelroNex.RegistryID.SalesCreditControl.IncludePDCheque();
            p.NewValue = ckEdtIncludeARPDCheque.Checked;
            dbReg.SetValue(p);
            p = new TelroNex.RegistryID.PurchaseCreditControl.IncludeOutstandingPO();
            p.NewValue = ckEdtIncludeOutstandingPO.Checked;
            dbReg.SetValue(p);
            p = new TelroNex.RegistryID.PurchaseCreditControl.IncludeOutstandingGR();
            p.NewValue = ckEdtIncludeOutstandingGR.Checked;
            dbReg.SetValue(p);
            p = new TelroNex.RegistryID.PurchaseCreditControl.IncludePDCheque();
            p.NewValue = ckEdtIncludeAPPDCheque.Checked;
            dbReg.SetValue(p);
        }
        #endregion Credit Control Option


        #region Notify SO Option
        private void LoadNotifySOOption()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID p = new TelroNex.RegistryID.Misc.NotifySalesOrderOption();
            int i = dbReg.GetInt32(p);
            // A stored value outside 0 to 2 is treated as 1. For example, a stored 5 selects the
            // second option.
            if (i < 0 || i > 2)
            {
                i = 1;
            }
            // Value 0 checks ckEdtNotifySO1, 1 checks ckEdtNotifySO2 and 2 checks ckEdtNotifySO3.
            // The three editors share a radio group, so checking one unchecks the others.
            if (i == 0)
            {
                ckEdtNotifySO1.Checked = true;
            }
            else if (i == 1)
            {
                ckEdtNotifySO2.Checked = true;
            }
            else
            {
                ckEdtNotifySO3.Checked = true;
            }
        }

        private void SaveNotifySOOption()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID p = new TelroNex.RegistryID.Misc.NotifySalesOrderOption();
            // The value starts at 0, so it stays 0 when ckEdtNotifySO1 is checked and also when
            // none of the three is checked.
            int i = 0;
            if (ckEdtNotifySO2.Checked)
            {
                i = 1;
            }
            else if (ckEdtNotifySO3.Checked)
            {
                i = 2;
            }
            p.NewValue = i;
            dbReg.SetValue(p);
        }
        #endregion Notify SO Option


        #region GST Payable Description Option
        private void LoadGSTPayableDescriptionOption()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID p = new TelroNex.RegistryID.Misc.GSTPayableDescription();
            // The text is loaded as stored. The {0} and {1} placeholders are checked only in
            // IsValid.
            txtGSTPayableDesc.Text = dbReg.GetString(p);
        }

        private void SaveGSTPayableDescriptionOption()
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID p = new TelroNex.RegistryID.Misc.GSTPayableDescription();
            // The text is written as it stands, and an empty value is saved as empty.
            p.NewValue = txtGSTPayableDesc.Text;
            dbReg.SetValue(p);
        }
        #endregion GST Payable Description Option


        /// <summary>
        /// This is the shared change handler for every editor on the panel, and it is the only code
        /// that sets myModified to true.
        /// </summary>
        private void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }
    }
}
