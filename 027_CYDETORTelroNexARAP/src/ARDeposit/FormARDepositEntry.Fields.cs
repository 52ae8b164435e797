/*
 * Builds and fills the A/R deposit entry form around one ARDeposit object. The constructor checks
 * its arguments, builds the controls, reads settings, then calls SetARDeposit, which does most of
 * the work: it hooks the deposit's events, binds the master, detail and refund data to the grids,
 * sets up undo, the RCHQ columns, UDF fields, tax-edit rights, the GST tab and the autosave timer,
 * and finally runs the script hook. StartForm reuses the same steps when an open form is given
 * another deposit. LogActivity reads myARDeposit, so it must run after SetARDeposit.
 */
using System;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controller;
using CYDETOR.Localization;
using System.Data;
using CYDETOR.Controls;
using SD = System.Drawing;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraEditors;
using MRUHelper = CYDETOR.TelroNex.XtraUtils.MRUHelper;


namespace CYDETOR.TelroNex.ARAP.ARDeposit
{
    public partial class FormARDepositEntry : DevExpress.XtraEditors.XtraForm
    {
        private CYDETOR.TelroNex.ARAP.ARDeposit.ARDeposit myARDeposit;
        private DBSetting myDBSetting;
        private ModuleControllerListenerDelegate myModuleDelegate;
        private DataSet myLastDragDataSet;
		/// <summary>
		/// Set back to false each time SetARDeposit binds a different deposit.
		/// </summary>
		private bool IsForfeitedRefundClick = false;
        private UndoManager myMasterRecordUndo;
        private UndoManager myDetailRecordUndo;
        private UndoManager myRefundRecordUndo;
        private MRUHelper myMRUHelper;
        private DocumentCarrier myDropDocCarrier;
        private bool myFromPaymentMethodPopup = false;
        private bool myFromPaymentMethod2Popup = false;
        private bool myCanDrag = false;
		private bool myHasDeactivated = false;
        private int myColToBankRateVisibleIndex;
        private int myColToBankRate1VisibleIndex;
        private CustomizeGridLayout myGridLayout;
        private int myInProcessTempDocument = 0;
		 /// <summary>
		 /// Set back to false in SetARDeposit whenever a new deposit is bound.
		 /// </summary>
		 private bool mySaveInKIV = false;


        private int myColBankChargeProjNoVisibleIndex;
        private int myColBankChargeDeptNoVisibleIndex;

        private int myColBankChargeProjNo1VisibleIndex;
        private int myColBankChargeDeptNo1VisibleIndex;

        private int myColBankChargeTaxTypeVisibleIndex;
        private int myColBankChargeTaxVisibleIndex;
        private int myColBankChargeTaxRefNoVisibleIndex;
        private int myColBankChargeTaxType1VisibleIndex;
        private int myColBankChargeTax1VisibleIndex;
        private int myColBankChargeTaxRefNo1VisibleIndex;

        protected GeneralSetting myGeneralSetting;

        private MouseDownHelper myMouseDownHelper;

        private FormARDepositEditOption myEditOption;



        /// <summary>
        /// Uses a default FormARDepositEditOption, so the proceed-new-deposit checkbox follows that
        /// object's defaults.
        /// </summary>
        public FormARDepositEntry(ARDeposit arDeposit, DBSetting dbSetting)
            : this(arDeposit, dbSetting, new FormARDepositEditOption())
        {
        }

        public FormARDepositEntry(ARDeposit arDeposit, DBSetting dbSetting, FormARDepositEditOption editOption)
        {
            // The arguments are checked before InitializeComponent, so a bad call throws before
            // any controls are created.
            if (arDeposit == null)
            {
                throw new ArgumentNullException("arDeposit");
            }
            if (dbSetting == null)
            {
                throw new ArgumentNullException("dbSetting");
            }
            if (editOption == null)
            {
                throw new ArgumentNullException("editOption");
            }

            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // Both fields must be set before GeneralSetting.GetOrCreate, InitMRUHelper and
            // SetARDeposit run, because all three read them.
            this.myDBSetting = dbSetting;
            this.myEditOption = editOption;
            this.myGeneralSetting = GeneralSetting.GetOrCreate(this.myDBSetting);
            this.InitMRUHelper();
            this.SetupLookupEdit();
            // SetARDeposit must come before LogActivity below, because LogActivity takes the login
            // user ID from myARDeposit.Command rather than from its parameter.
            this.SetARDeposit(arDeposit);

            this.btnPreview.ReportType = "A/R Deposit Document";
            this.btnPreview.SetDBSetting(this.myDBSetting);


            this.btnPrint.ReportType = "A/R Deposit Document";
            this.btnPrint.SetDBSetting(this.myDBSetting);


            this.memoEdtNote.SetDBSetting(this.myDBSetting);
            // When no saved setting exists the result is null, and the checkbox keeps its designer
            // value.
            ARDepositKeepAfterSave arDepositCondition = (ARDepositKeepAfterSave)PersistenceUtil.LoadUserSetting("ARDepositCondition.setting");
            if (arDepositCondition != null)
            {
                chkedtNextRecord.Checked = arDepositCondition.CheckKeepAfterSave;
            }

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "A_R_Deposit_Entry.htm#ar028");
            this.LogActivity(dbSetting, arDeposit);
        }

        /// <summary>
        /// Reuses an open form for another deposit. myGeneralSetting and the MRU helper are not
        /// rebuilt here, and the activity is logged even when SetARDeposit skips rebinding because
        /// the same deposit instance was passed.
        /// </summary>
        [StartThreadForm]
        public void StartForm(ARDeposit arDeposit, DBSetting dbSetting)
        {
            this.StartForm(arDeposit, dbSetting, new FormARDepositEditOption());
        }
        [StartThreadForm]
        public void StartForm(ARDeposit arDeposit, DBSetting dbSetting, FormARDepositEditOption editOption)
        {
            this.myEditOption = editOption;
            this.myDBSetting = dbSetting;
            this.SetARDeposit(arDeposit);
            this.LogActivity(dbSetting, arDeposit);
        }

        /// <summary>
        /// Writes an entry only for Edit and View. Any other action, such as New, logs nothing.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, ARDeposit arDeposit)
        {
            if (arDeposit.Action == ARDepositAction.Edit)
            {
                ActivityStream.Activity.Log(dbSetting, "RS", arDeposit.DocKey, 0, Localizer.GetString(ARDepositString.ViewARDepositInEditMode, myARDeposit.Command.UserAuthentication.LoginUserID, arDeposit.DocNo.ToString()), "");
            }
            else if (arDeposit.Action == ARDepositAction.View)
            {
                ActivityStream.Activity.Log(dbSetting, "RS", arDeposit.DocKey, 0, Localizer.GetString(ARDepositString.ViewARDeposit, myARDeposit.Command.UserAuthentication.LoginUserID, arDeposit.DocNo.ToString()), "");
            }
        }

        private void SetARDeposit(ARDeposit newARDeposit)
        {
            // Rebinding the same instance would attach the ToggleToHomeRate, ToggleToDepositRate
            // and tax-code handlers a second time, so an identical reference skips all setup.
            if (this.myARDeposit != newARDeposit)
            {
                this.myARDeposit = newARDeposit;

                this.myARDeposit.ToggleToHomeRate += new ToggleEnableEventHandler(ToggleEnableToHomeRate);
                this.myARDeposit.ToggleToDepositRate += new ToggleEnableEventHandler(ToggleEnableToDepositRate);

                // Assigning Action to itself runs the property's setter again with the value it
                // already has.
                this.myARDeposit.Action = this.myARDeposit.Action;
                
                this.BindingMasterData();

                this.myGridControl.DataSource = this.myARDeposit.DataTableDetail;
				this.gridControlRefund.DataSource = this.myARDeposit.DataTableRefund;
				
				// Rows in the payment grid are always shown in ascending Seq order.
				this.gridViewPayment.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

               // The keep-after-save checkbox is shown only for a new deposit, and only when the
               // edit option allows proceeding to a new deposit.
               chkedtNextRecord.Visible = myARDeposit.Action == ARDepositAction.New && myEditOption.ShowProceedNewDeposit;
               this.IsForfeitedRefundClick = false;
                this.SetControlState();
                this.RefreshLookupEdit();
                this.InitUndoManager();

                myARDeposit.ConfirmApplyDefaultTaxCodeEvent += ConfirmApplyDefaultTaxCode;
                // The Command may already have a handler from an earlier binding, so the confirm
                // form is added only when none exists, which keeps handlers from stacking up.
                if (!myARDeposit.Command.IsConfirmChangeTaxTransFormEventExist())
                {
                    myARDeposit.Command.ConfirmChangeTaxTransFormEvent += (CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
                }

                // The RCHQ columns are forced visible when any detail row, or failing that any
                // refund row, has IsRCHQ = 'T'. Only when neither table has such a row does the
                // registry setting decide.
                DataRow[] paymentRowList = myARDeposit.DataTableDetail.Select("IsRCHQ = 'T'");
                if (paymentRowList == null || paymentRowList.Length == 0)
                    paymentRowList = myARDeposit.DataTableRefund.Select("IsRCHQ = 'T'");

                DBRegistry registry = DBRegistry.Create(myDBSetting);

                if (paymentRowList == null || paymentRowList.Length == 0)
                {
                    RegistryID.Misc.ShowRCHQCols showRCHQCols = new CYDETOR.TelroNex.RegistryID.Misc.ShowRCHQCols();
                    barShowRCHQCols.Checked = registry.GetBoolean(showRCHQCols);
                }
                else
                    barShowRCHQCols.Checked = true;

                ShowRCHQCols(barShowRCHQCols.Checked);

                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                udfUtil.SetupGrid(gridViewPayment, "ARDepositDTL");
                udfUtil.SetupTabControl(tabControl1, "ARDeposit", myARDeposit.DataTableMaster);

                // These two access-right checks decide below which bank-charge tax columns the
                // user may edit.
                bool createTaxType = myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SL_CA_TAX_TYPE_CREATE.ToString());
                bool enableTaxRateEdit = myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SL_INV_CHG_TAX_ENTRIES.ToString());

                colBankChargeTaxRate.OptionsColumn.AllowEdit = enableTaxRateEdit;
                colBankChargeTaxRate1.OptionsColumn.AllowEdit = enableTaxRateEdit;

                // A tax-type column is editable only when the deposit allows running tax types for
                // that side and the user has the create right.
                colBankChargeTaxType.OptionsColumn.AllowEdit = myARDeposit.IsAllowRunTaxType && createTaxType;
                colBankChargeTaxType1.OptionsColumn.AllowEdit = myARDeposit.IsAllowRunRefundTaxType && createTaxType;

                //GST payment list
                bool useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
                // An empty registry value falls back to the local currency code from the general
                // setting.
                string baseCurrency = registry.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
                if (baseCurrency.Length == 0)
                    baseCurrency = myARDeposit.Command.GeneralSetting.LocalCurrencyCode;

                // The GST payment tab can appear only when tax types are in use and the base
                // currency is MYR. Otherwise it is always hidden.
                if (useTaxType && baseCurrency == "MYR")
                {
                    // && binds tighter than ||, so the tab shows when there is a GST payment with
                    // a non-DBNull journal key, or when the reverse table has any rows. For
                    // example, with no GST payment and 2 reverse rows, the tab is visible.
                    tabPageGSTPayment.PageVisible = myARDeposit.HasGSTPayment && myARDeposit.GSTJEDocKey != DBNull.Value || myARDeposit.ReverseGSTPaymentTable.Rows.Count > 0;

                    // The label and the view-source button need a real journal entry key, so they
                    // are shown only when HasGSTPayment is set and GSTJEDocKey is not DBNull.
                    if (myARDeposit.HasGSTPayment && myARDeposit.GSTJEDocKey != DBNull.Value)
                    {
                        lblGSTPayment.Visible = true;
                        sbtnViewGSTPaymentJESource.Visible = true;
                    }
                    else
                    {
                        lblGSTPayment.Visible = false;
                        sbtnViewGSTPaymentJESource.Visible = false;
                    }

                    panelReverseGSTPayment.Visible = myARDeposit.ReverseGSTPaymentTable.Rows.Count > 0;
                    gctrReverseGSTPayment.DataSource = myARDeposit.ReverseGSTPaymentTable;

                }
                else
                    tabPageGSTPayment.PageVisible = false;


                this.mySaveInKIV = false;
                // The interval is in milliseconds, so an AutoSaveSeconds value of 60 gives 60000.
                timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;

                // The save-and-preview and save-and-print buttons follow the same report rights as
                // preview and print.
                sbtnSavePreview.Enabled = myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_DOC_REPORT_PREVIEW");
                sbtnSavePrint.Enabled = myARDeposit.Command.UserAuthentication.AccessRight.IsAccessible("AR_DP_DOC_REPORT_PRINT");

                // This runs last so that a script sees the form with all data, grids and controls
                // already set up.
                this.FormInitialize();
            }
        }

        /// <summary>
        /// Attached to ConfirmApplyDefaultTaxCodeEvent. It returns the user's yes/no answer to the
        /// confirmation message.
        /// </summary>
        private bool ConfirmApplyDefaultTaxCode()
        {
            return AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ConfirmMsg_ApplyDefaultTaxLogic));
        }

        private void FormInitialize()
        {
            if (myARDeposit != null)
            {
                FormInitializeEventArgs eventArgs = new FormInitializeEventArgs(myARDeposit, panelHeader, myGridControl, tabControl1);
                // Calls the script's OnFormInitialize(object, FormInitializeEventArgs) with this
                // form as the sender, and with the deposit, header panel, grid and tab control
                // packed in the event args.
                myARDeposit.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), eventArgs.GetType() }, new object[] { this, eventArgs });
            }
        }

        /// <summary>
        /// Called through the deposit's ToggleToHomeRate event to enable or disable the
        /// to-home-rate box.
        /// </summary>
        private void ToggleEnableToHomeRate(bool enable)
        {
            this.txtedtToHomeRate.Enabled = enable;
        }

        /// <summary>
        /// Called through the deposit's ToggleToDepositRate event to enable or disable the
        /// to-deposit-rate box.
        /// </summary>
        private void ToggleEnableToDepositRate(bool enable)
        {
            this.txtedtToDepositRate.Enabled = enable;
        }

        private void InitMRUHelper()
        {
            // Ties the MRU history to the description editor's properties. myDBSetting must
            // already be set, which the constructor ensures.
            this.myMRUHelper = CYDETOR.TelroNex.XtraUtils.MRUHelper.Create(myDBSetting, 106, mruEdtDescription.Properties);
        }
    }
}
