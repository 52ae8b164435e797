/*
 * Builds the cash purchase entry form and binds a cash purchase document to it. The constructor
 * checks its arguments, builds the designer controls and takes the database setting and registry
 * from the document's command. It then loads the shared settings, prepares lookups and the print
 * buttons, and runs the OnFormInitialize scripts. StartForm reloads those same sources, restores
 * per-user window settings and calls SetCashPurchase. SetCashPurchase swaps in a document and
 * rebinds grids, tax captions, user-defined fields, rounding controls and the autosave timer
 * before firing the OnDataBinding scripts. Shared fields such as myDBSetting, myDBReg and
 * myUserAuthentication must be assigned before the helpers that read them run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    public partial class FormCashPurchaseEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Support Procedure
        private bool myLastValidationSuccess = true;
        private bool myIsEnabledLandedCost = true;
        private List<long> mySerialNumDtlKeyList = new List<long>();

        private Stack<GridView> myBeginUpdateGridViewStack = new Stack<GridView>();

        private bool myHasClosed = true;
        
        /// <summary>
        /// Both arguments are checked before InitializeComponent, so a null argument throws
        /// ArgumentNullException before any control is created.
        /// </summary>
        public FormCashPurchaseEntry(CashPurchase cashPurchase, FormCashPurchaseEditOption editOption)
        {
            if (cashPurchase == null)
                throw new ArgumentNullException("cashPurchase");

            if (editOption == null)
                throw new ArgumentNullException("editOption");

            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // myDBSetting and myDBReg come from the passed document's command and must be set
            // here, ahead of the script object, the settings objects and
            // SetUseLookupEditToInputItemCode, all of which read them.
            myDBSetting = cashPurchase.Command.DBSetting;
            myDBReg = cashPurchase.Command.DBReg;
            myEditOption = editOption;

            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "CashPurchaseEditForm");
            
            InitHashTables();

            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            // myUserAuthentication is read by LogActivity at the end of the constructor, so it has
            // to be assigned before that call.
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);

			myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());

            // Placed after myDBReg and myDBSetting are set, because it reads a registry flag and
            // may build the item lookup from the database setting.
            SetUseLookupEditToInputItemCode();

            // The document is only kept in myPassInCashPurchase here; myCashPurchase is assigned
            // by SetCashPurchase, which StartForm calls.
            myPassInCashPurchase = cashPurchase;

            // Forces the detail grid to finish initializing now, so its views and columns exist
            // before lookups and columns are configured below.
            this.gridControlDetail.ForceInitialize();

            myEnableBarCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.BarCode.EnableBarCode());


            myCashPurchaseListingReport = CashPurchaseListingReport.Create(myDBSetting);

            InitRemark();

            InitMRUHelper();
            SetupLookupEdit();
            
            // AlignLeftHelper is created only for its effect on the listed detail toolbar buttons;
            // the instance is not kept in a field.
            new AlignLeftHelper(this, 0, 2, this.sbtnAddDTL, this.sbtnInsertBefore, this.sbtnDeleteDTL, this.sbtnUp,
                this.sbtnDown, this.sbtnUndo, this.sbtnSelectAll, this.sbtnRangeSet, this.sbtnLeftIndent, this.sbtnRightIndent,
                this.sbtnFontStyle, this.sbtnGroupTotal, this.sbtnDiscount, this.sbtnItemSearch, this.sbtnItemPackage,
                this.sbtnLandedCost, this.sbtnSerialNo);

            this.btnPrint.ReportType = "Cash Purchase Document";
            this.btnPrint.SetDBSetting(myDBSetting);

            this.btnPreview.ReportType = "Cash Purchase Document";
            this.btnPreview.SetDBSetting(myDBSetting);

            this.memoEditNote.SetDBSetting(myDBSetting);

            // The help provider is a local variable; the help topic is attached to this form
            // through the helper call.
            System.Windows.Forms.HelpProvider helpProvider1 = new System.Windows.Forms.HelpProvider();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(helpProvider1, this, "Cash_Purchase.htm#pur014");
            
            // The same args instance goes first to the form's own script object and then to the
            // document's script object, so the second script can see anything the first one
            // changed on it.
            FormInitializeEventArgs e = new FormInitializeEventArgs(this, cashPurchase);

            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            cashPurchase.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });

            this.LogActivity(myDBSetting, cashPurchase);
        }

        [StartThreadForm]
        private void StartForm(CashPurchase cashPurchase)
        {
            // Without an explicit edit option a default FormCashPurchaseEditOption is used, so
            // callers can start the form with just the document.
            StartForm(cashPurchase, new FormCashPurchaseEditOption());
        }

        [StartThreadForm]
        private void StartForm(CashPurchase cashPurchase, FormCashPurchaseEditOption editOption)
        {
            // These assignments replace the values set in the constructor with those of the
            // document passed here, so from now on this document's command decides the database
            // setting and the registry.
            myEditOption = editOption;
            myDBSetting = cashPurchase.Command.DBSetting;
            myDBReg = cashPurchase.Command.DBReg;

            // The lookup flag is read again because myDBReg may now differ; the column-count guard
            // inside that method stops the lookup from being built twice.
            SetUseLookupEditToInputItemCode();

            // LoadLocalSetting needs myDBSetting for the criteria data, so it follows the
            // assignments above, and it runs before SetCashPurchase so the restored options exist
            // when binding starts.
            LoadLocalSetting();
            myCashPurchaseListingReport = CashPurchaseListingReport.Create(myDBSetting);

			SetCashPurchase(cashPurchase);

            this.LogActivity(myDBSetting, cashPurchase);
        }

        /// <summary>
        /// Reads the registry flag on every call and points both item code columns either at the
        /// shared lookup repository or at no custom editor, in which case the grid uses its default
        /// editor for the column.
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());
            if (myUseLookupEditToInputItemCode)
            {
                // Columns are built only while the repository has none, so repeat calls such as
                // the one from StartForm do not add them a second time.
                if (repItemLkEdt_ItemCode.Columns.Count == 0)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);

                this.colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
                this.colDetailItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
            {
                this.colItemCode.ColumnEdit = null;
                this.colDetailItemCode.ColumnEdit = null;
            }
        }

        private void LogActivity(DBSetting dbSetting, CashPurchase cashPurchase)
        {
            // Only Edit and View are logged; any other action, such as New, writes nothing. Each
            // entry is tagged "CP" with the document key and a localized message built from the
            // login user ID and the document number.
            if (cashPurchase.Action == Action.Edit)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "CP", cashPurchase.DocKey, 0, Localizer.GetString(CashPurchaseString.ViewCashPurchaseInEditMode, myUserAuthentication.LoginUserID, cashPurchase.DocNo.ToString()), "");
            else if (cashPurchase.Action == Action.View)
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "CP", cashPurchase.DocKey, 0, Localizer.GetString(CashPurchaseString.ViewCashPurchase, myUserAuthentication.LoginUserID, cashPurchase.DocNo.ToString()), "");
        }

        /// <summary>
        /// The tables act as sets of column field names: only the keys matter and every value is an
        /// empty string. New tables are created on each call, so an earlier call cannot cause
        /// Hashtable.Add to throw on a duplicate key, though listing one name twice here would.
        /// </summary>
        private void InitHashTables()
        {
            myDisplayColumnsHashTable = new Hashtable();
            myDisplayColumnsHashTable.Add("ItemCode", "");
            myDisplayColumnsHashTable.Add("UOM", "");
            myDisplayColumnsHashTable.Add("Location", "");
            myDisplayColumnsHashTable.Add("ProjNo", "");
            myDisplayColumnsHashTable.Add("DeptNo", "");
            myDisplayColumnsHashTable.Add("BatchNo", "");

            myNoCustomDrawCellColumnsHashTable = new Hashtable();
            myNoCustomDrawCellColumnsHashTable.Add("FurtherDescription", "");
            myNoCustomDrawCellColumnsHashTable.Add("ForConsignment", "");
            myNoCustomDrawCellColumnsHashTable.Add("Transferable", "");
            myNoCustomDrawCellColumnsHashTable.Add("AddToSubTotal", "");
            myNoCustomDrawCellColumnsHashTable.Add("PrintOut", "");
            myNoCustomDrawCellColumnsHashTable.Add("MainItem", "");

        }

        /// <summary>
        /// Does nothing until SetCashPurchase has assigned myCashPurchase. Unlike the constructor's
        /// call, this one passes the form as sender plus args that carry the header panel, detail
        /// grid and tab control, and it goes only to the document's script object.
        /// </summary>
        private void FormInitialize()
        {
            if (myCashPurchase != null)
            {
                CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase.FormInitializeEventArgs e = new CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase.FormInitializeEventArgs(myCashPurchase, panelHeader, gridControlDetail, tabControl1);

                myCashPurchase.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
            }
        }
        #endregion Support Procedure

        #region Support Function
        private void InitTaxType()
        {
            // The command is only known after SetCashPurchase; before that this method changes
            // nothing, including the inclusive-tax checkbox.
            if (this.myCashPurchaseCommand == null)
                return;

            // One flag drives all three footer tax type and tax rate label/editor pairs, so they
            // are always shown or hidden together.
            bool useTaxType = this.myCashPurchaseCommand.UseTaxType;
            this.labelTaxTypeFooter1.Visible = useTaxType;
            this.lookUpEdit_TaxTypeFooter1.Visible = useTaxType;
            this.labelTaxTypeFooter2.Visible = useTaxType;
            this.lookUpEdit_TaxTypeFooter2.Visible = useTaxType;
            this.labelTaxTypeFooter3.Visible = useTaxType;
            this.lookUpEdit_TaxTypeFooter3.Visible = useTaxType;

            this.labelTaxRateFooter1.Visible = useTaxType;
            this.textEditFooter1TaxRate.Visible = useTaxType;
            this.labelTaxRateFooter2.Visible = useTaxType;
            this.textEditFooter2TaxRate.Visible = useTaxType;
            this.labelTaxRateFooter3.Visible = useTaxType;
            this.textEditFooter3TaxRate.Visible = useTaxType;

            // Captions are rewritten only when tax types are on and a display name exists;
            // otherwise the designer captions stay. Each caption is a localized template filled
            // with the display name, and the main and detail columns receive the same text.
            if (useTaxType && this.myCashPurchaseCommand.TaxTypeDisplayName.Length > 0)
            {
                string taxTypeCaption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCodeDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName);

                colTaxType.Caption = taxTypeCaption;
                colTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 
                colTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 
                colLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 
                colTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 
                colLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 

                colDetailTaxType.Caption = taxTypeCaption;
                colDetailTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 
                colDetailTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 
                colDetailLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 
                colDetailTaxPermitNo.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxPermitNoDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 
                colDetailTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 
                colDetailLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 

                colTaxPermitNo.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxPermitNoDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 

                // The plain tax label shows the display name itself rather than a filled template.
                labelTax.Text = this.myCashPurchaseCommand.TaxTypeDisplayName;

                labelTaxTypeFooter1.Text = taxTypeCaption;
                labelTaxTypeFooter2.Text = taxTypeCaption;
                labelTaxTypeFooter3.Text = taxTypeCaption;
                labelTaxRateFooter1.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 
                labelTaxRateFooter2.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 
                labelTaxRateFooter3.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, this.myCashPurchaseCommand.TaxTypeDisplayName); 

                labelToTaxCurrency.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyCode, this.myCashPurchaseCommand.TaxTypeDisplayName); 
                labelToTaxCurrencyRate.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyRate, this.myCashPurchaseCommand.TaxTypeDisplayName); 
            }
            // Runs whenever the command exists, whatever useTaxType is, so the checkbox follows
            // the user's access right even when tax types are off.
            this.ckEdtInclusiveTax.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.EnableChangeInclusiveTax.ToString());
        }

        private void InitFormControls()
        {
            // Each AddField call maps a field name to a format category such as Quantity, Cost,
            // Currency, PurchasePrice, CurrencyRate, Date or Percent; InitControls(this) is the
            // one call that hands the form to the utility, so every mapping is registered before
            // it.
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            
            formControlUtil.AddField("Rate", "Quantity");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("SubQty", "Quantity");
            formControlUtil.AddField("LocalCharges", "Cost");
            formControlUtil.AddField("ForeignCharges", "Cost");
            formControlUtil.AddField("Duty", "Currency");

            formControlUtil.AddField("SmallestQty", "Quantity");
            formControlUtil.AddField("UnitPrice", "PurchasePrice");
            formControlUtil.AddField("SmallestUnitPrice", "PurchasePrice");
            formControlUtil.AddField("DiscountAmt", "Currency");

            formControlUtil.AddField("SubTotal", "Currency");
            formControlUtil.AddField("LocalSubTotal", "Currency");
            formControlUtil.AddField("SubTotalExTax", "Currency");
            formControlUtil.AddField("SubTotalWithTax", "Currency");

			formControlUtil.AddField("Tax", "Currency");
			formControlUtil.AddField("ExTax", "Currency");
			formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("TaxCurrencyTax", "Currency");
                
            formControlUtil.AddField("FOCQty", "Quantity");

            formControlUtil.AddField("LocalNetTotal", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("Outstanding", "Currency");
            formControlUtil.AddField("CNAmt", "Currency");
            formControlUtil.AddField("Footer1Amt", "Currency");
            formControlUtil.AddField("Footer2Amt", "Currency");
            formControlUtil.AddField("Footer3Amt", "Currency");
            // Each footer parameter has its own category rather than sharing one.
            formControlUtil.AddField("Footer1Param", "PurchaseFooter1Param");
            formControlUtil.AddField("Footer2Param", "PurchaseFooter2Param");
            formControlUtil.AddField("Footer3Param", "PurchaseFooter3Param");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("TotalExTax", "Currency");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");

            formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");

            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("DeliveryDate", "Date");
            formControlUtil.AddField("TaxableAmt", "Currency");
            formControlUtil.AddField("LocalTaxableAmt", "Currency");
            formControlUtil.AddField("TaxCurrencyTaxableAmt", "Currency");

            formControlUtil.AddField("TaxAdjustment", "Currency");
            formControlUtil.AddField("LocalTaxAdjustment", "Currency");
            formControlUtil.AddField("RoundAdj", "Currency");

            formControlUtil.AddField("FinalTotal", "Currency");

            formControlUtil.AddField("ExtraDiscountAmt", "Currency");

            formControlUtil.AddField("TaxRate", "Percent");
            formControlUtil.AddField("Footer1TaxRate", "Percent");
            formControlUtil.AddField("Footer2TaxRate", "Percent");
            formControlUtil.AddField("Footer3TaxRate", "Percent");
            
            formControlUtil.InitControls(this);

            // Tooltips come from localized strings; note that sbtnCancel is given the unlock
            // tooltip text.
            sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Code_AddDTLToolTip);
            sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.Code_InsertBeforeToolTip);
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Code_DeleteDTLToolTip);
            sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Code_UpToolTip);
            sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Code_DownToolTip);
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Code_UndoToolTip);
            sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.Code_SelectAllToolTip);
            sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.Code_RangeSetToolTip);
            sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.Code_ItemSearchToolTip);
            sbtnItemPackage.ToolTip = Localizer.GetString(BaseStringId.Code_ItemPackageToolTip);
            sbtnFindCreditor.ToolTip = Localizer.GetString(BaseStringId.Code_FindCreditorToolTip);
            sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.Code_ShowInstantInfoToolTip);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Code_UnlockToolTip);
            sbtnLeftIndent.ToolTip = Localizer.GetString(BaseStringId.Code_LeftIndentToolTip);
            sbtnRightIndent.ToolTip = Localizer.GetString(BaseStringId.Code_RightIndentToolTip);
            sbtnFontStyle.ToolTip = Localizer.GetString(BaseStringId.Code_FormatStyleByRowToolTip);
            sbtnSerialNo.ToolTip = Localizer.GetString(BaseStringId.Code_SerialNoToolTip);
            sbtnDiscount.ToolTip = Localizer.GetString(BaseStringId.Code_DiscountToolTip);
            sbtnGroupTotal.ToolTip = Localizer.GetString(BaseStringId.Code_GroupTotalToolTip);
        }

        /// <summary>
        /// Stores three per-user values under "FormCPEntry.setting": the keep-after-save checkbox,
        /// the footer panel height and whether the window is maximized. LoadLocalSetting reads the
        /// same key back.
        /// </summary>
        private void SaveLocalSetting()
        {
            CashPurchaseSetting setting = new CashPurchaseSetting();
            setting.CheckKeepAfterSave = this.chkedtSaveNew.Checked;
            setting.InstantInfoHeight = this.panelFooter_Parent.Height;
            // Only the maximized state is recorded, so a normal or minimized window both save
            // false.
            setting.MaximizeWindow = this.WindowState == FormWindowState.Maximized;

            PersistenceUtil.SaveUserSetting(setting, "FormCPEntry.setting");
        }

        private void LoadLocalSetting()
        {
            CashPurchaseSetting setting;

            // Any exception while loading is treated the same as a missing setting, which leaves
            // the controls at their designer values.
            try
            {
                setting = (CashPurchaseSetting)PersistenceUtil.LoadUserSetting("FormCPEntry.setting");
            }
            catch
            {
                setting = null;
            }
            
            if (setting != null)
            {
                this.chkedtSaveNew.Checked = setting.CheckKeepAfterSave;
                // The saved height is applied only while the instant-info button shows the
                // show-footer caption.
                if (sbtnShowInstantInfo.Text == Localizer.GetString(CashPurchaseStringId.Code_ShowFooter))
                    this.panelFooter_Parent.Height = setting.InstantInfoHeight;
                // A saved false does not restore a normal window; it just leaves the current state
                // as it is.
                if (setting.MaximizeWindow)
                    this.WindowState = FormWindowState.Maximized;
            }

            try
            {
                // Unlike the user setting above, this option is loaded as criteria data through
                // myDBSetting.
                myCashPurchaseOption = (CashOption)PersistenceUtil.LoadCriteriaData(myDBSetting, "FormCPEntry.Option");
            }
            catch
            {
                myCashPurchaseOption = null;
            }

            // After this step myCashPurchaseOption is never null, whether loading threw, returned
            // null or succeeded.
            if (myCashPurchaseOption == null)
                myCashPurchaseOption = new CashOption();
        }

        /// <summary>
        /// Passing the document that is already bound does nothing. A different instance is rebound
        /// in a fixed order: bindings and grid source, visibility rules, tax captions, user-defined
        /// fields, interface and lookups, undo and delegates, then defaults, timer, filter, date
        /// labels, rounding and finally scripts.
        /// </summary>
        private void SetCashPurchase(CashPurchase cashPurchase)
        {
            if (myCashPurchase != cashPurchase)
            {
                // The doc number format lookup is cleared before the switch; SetDocNoFormatName
                // sets it again later from the new document.
                luEdtDocNoFormat.EditValue = null;
                
                myCashPurchase = cashPurchase;
                
                myCashPurchaseCommand = myCashPurchase.CashPurchaseCommand;
                
                // Auto loading of item details and auto pricing are switched on for every document
                // bound here.
                myCashPurchase.EnableAutoLoadItemDetail = true;
                myCashPurchase.EnableAutoPrice = true;

                MasterDataBinding();

                gridControlDetail.DataSource = myCashPurchase.DataViewDetail;
                // Both detail views sort by Seq ascending, so rows appear in sequence order once
                // the data source changes.
                gvDetail.Columns["Seq"].SortOrder = ColumnSortOrder.Ascending;
                gvPackageDetail.Columns["Seq"].SortOrder = ColumnSortOrder.Ascending;

                // The keep-after-save checkbox is offered only for new documents and only when the
                // edit option allows proceeding to a new cash purchase.
                chkedtSaveNew.Visible = myCashPurchase.Action == Action.New && myEditOption.ShowProceedNewCashPurchase;

                // Outstanding is hidden for new documents and whenever instant info is shown, so
                // it appears only for existing documents while instant info is hidden.
                lblOutstanding.Visible = (myCashPurchase.Action != Action.New) && !myIsInstantInfoShown;
                edtOutstanding.Visible = (myCashPurchase.Action != Action.New) && !myIsInstantInfoShown;

                // InitTaxType must follow the assignment of myCashPurchaseCommand above, otherwise
                // it returns early and leaves the tax controls untouched.
                InitTaxType();
                
                UDFUtil udfHelper = new UDFUtil(myDBSetting);
                // Both detail views use the CPDTL user-defined fields, while the tab control uses
                // CP with the master table as its data.
                udfHelper.SetupGrid(gvDetail, "CPDTL");
                udfHelper.SetupGrid(gvPackageDetail, "CPDTL");
                udfHelper.SetupTabControl(tabControl1, "CP", myCashPurchase.DataTableMaster);

                SetupFormInterface();
                RefreshLookupEdit();

                InitUndoManager();
                InitDelegate();
                SetCreditorCodeEditable();

                this.splitterControl1.Visible = sbtnShowInstantInfo.Text == Localizer.GetString(CashPurchaseStringId.Code_ShowFooter);

                // The focus handler is called directly with a null sender. With exactly one row it
                // is told row 0 is focused; otherwise the current focused handle is passed as both
                // the previous and the new handle, so focus on row 3 gives (3, 3).
                if (gvDetail.DataRowCount == 1)
                {
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(0, 0));
                }
                else
                {
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                }

                lookUpEditDisplayTerm.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.EditDisplayTerm.ToString());

                // A default creditor is applied only when the document is not in View mode, a
                // default is configured and the document has no creditor yet. A detail line is
                // then added only when barcode input is off.
                if (myCashPurchase.Action != Action.View &&
                    myCashPurchaseCommand.DefaultCreditorCodeInCashPurchase.Length > 0)
                {
                    if (myCashPurchase.CreditorCode.ToString().Length == 0)
                    {
                        myCashPurchase.CreditorCode = myCashPurchaseCommand.DefaultCreditorCodeInCashPurchase;
                        if (!myEnableBarCode)
                            myCashPurchase.AddDetail();
                    }
                }
                AdjustCreditSaleButton();

                mySaveInKIV = false;
                // The autosave seconds are turned into milliseconds, so 30 seconds gives an
                // interval of 30000. mySaveInKIV is reset just before the timer starts.
                this.timer1.Interval = Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                this.timer1.Enabled = true;

                this.myFilterOption = new MyFilterOption();
                this.myFilterOption.Document = myCashPurchase;
                this.myFilterOption.GridView = this.gvDetail;

                // The filter option, which holds the document and the detail view, is also exposed
                // through the form's Tag.
                this.Tag = this.myFilterOption;

                if (myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.DoNotTabIntoMoreHeader()))
                    myFilterOption.SetNoFilterTabPage("tabPageMoreHeader");

                // The indent and font style buttons appear only when the command enables font
                // styles in invoicing.
                this.sbtnLeftIndent.Visible = this.myCashPurchaseCommand.UseFontStyleInInvoicing;
                this.sbtnRightIndent.Visible = this.myCashPurchaseCommand.UseFontStyleInInvoicing;
                this.sbtnFontStyle.Visible = this.myCashPurchaseCommand.UseFontStyleInInvoicing;

                // The currency and branch lookups are narrowed to the document's currency code and
                // to the creditor code text currently shown.
                myPurchaseCurrencyLookupEditBuilder.FilterCurrency((string)myCashPurchase.CurrencyCode);
                myBranchAddressLookupEdit.FilterBranch(lookUpEditCreditorCode.Text);

                SetDocNoFormatName(myCashPurchase.DocNoFormatName);

                labelTaxCurrency.Text = this.myCashPurchaseCommand.TaxBaseCurrencyCode;

                lblDocDate2Display.Visible = myCashPurchase.DocDate2 != null;
                // Formatting uses the invariant culture and a fixed day/month/four-digit-year
                // pattern, so separators and order stay the same in every user locale; a null date
                // hides the label instead.
                if (myCashPurchase.DocDate2 != null)
                    lblDocDate2Display.Text = Localizer.GetString(CashPurchaseStringId.Code_DocDate2Display, ((DateTime)myCashPurchase.DocDate2).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

                lblTaxDateDisplay.Visible = myCashPurchase.TaxDate != null;
                if (myCashPurchase.TaxDate != null)
                    lblTaxDateDisplay.Text = Localizer.GetString(CashPurchaseStringId.Code_TaxDateDisplay, this.myCashPurchaseCommand.TaxTypeDisplayName, ((DateTime)myCashPurchase.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
                

                myIsAllowRunTaxType = myCashPurchase.IsAllowRunTaxType;
                // The set-tax-date bar item is shown only when the tax base currency code equals
                // "MYR" exactly; any other code, including different letter case, hides it.
                if (this.myCashPurchaseCommand.TaxBaseCurrencyCode == "MYR")
                    iSetTaxDate.Visibility = BarItemVisibility.Always;
                else
                    iSetTaxDate.Visibility = BarItemVisibility.Never;

                SetPaymentBold();
                // FormInitialize runs after all header state is set, and it is the point where the
                // document's script receives the header panel, grid and tab control.
                FormInitialize();
                ReloadInquiryUserControl();

                // The rounding option is read from the registry: 0 hides the round-adjustment
                // checkbox, 2 shows it but enables it only for users with the
                // EnableChangeIsRoundAdj right, and any other value shows it enabled.
                if (myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.CashPurchase5CentsRoundingOption()) == 0)
                {
                    this.ckEdtIsRoundAdj.Visible = false;
                }
                else
                {
                    this.ckEdtIsRoundAdj.Visible = true;
                    if (myDBReg.GetInt32(new CYDETOR.TelroNex.RegistryID.Misc.CashPurchase5CentsRoundingOption()) == 2)
                        ckEdtIsRoundAdj.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.EnableChangeIsRoundAdj.ToString());
                    else
                        ckEdtIsRoundAdj.Enabled = true;
                }
                // The final total panel follows the document's IsRoundAdj flag, regardless of
                // whether the checkbox is visible.
                panelFinalTotal.Visible = myCashPurchase.IsRoundAdj;

                // OnDataBinding runs last, after every control is bound, first on the form's
                // script object and then on the document's, with both sharing one args instance.
                FormDataBindingEventArgs e = new FormDataBindingEventArgs(this, myCashPurchase);

                myScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
                myCashPurchase.ScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new object[] { e });
            }
        }
        #endregion Support Function
    }
}
