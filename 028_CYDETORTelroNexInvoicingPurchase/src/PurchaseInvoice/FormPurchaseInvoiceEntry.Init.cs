/*
 * Sets up the purchase invoice entry form, either on first construction or when an existing form
 * is reused for another invoice. The constructor checks its arguments, starts a profiler and
 * builds the controls. It then takes the database setting and registry from the invoice's command,
 * loads settings, wires the grid, lookups, printing and help, and runs the script hooks. StartForm
 * refreshes only the per-invoice state, restores saved user preferences and hands the invoice to
 * SetPurchaseInvoice. Both paths end by logging an activity entry. User preferences go to and come
 * from the same "FormPIEntry.setting" store through SaveLocalSetting and LoadLocalSetting.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.RegistryID.Misc;
#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    public partial class FormPurchaseInvoiceEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Starts as true; nothing here changes it.
        /// </summary>
        private bool myLastValidationSuccess = true;

        //Indicate whether landed cost form is enabled.
        private bool myIsEnabledLandedCost = true;

        #region Constructor/Destructor
        /// <summary>
        /// Both arguments must be non-null; otherwise an ArgumentNullException is thrown before any
        /// profiling or control setup happens.
        /// </summary>
        public FormPurchaseInvoiceEntry(PurchaseInvoice purchaseInvoice, FormPurchaseInvoiceEditOption editOption)
        {
            if (purchaseInvoice == null) { throw new ArgumentNullException("purchaseInvoice"); }
            if (editOption == null) { throw new ArgumentNullException("editOption"); }

            // The profiler's log path comes from the invoice's general setting, so the invoice
            // must be checked for null first, as the guard above does.
            myProfiler = new CYDETOR.Misc.Profiler("Purchase Invoice", purchaseInvoice.GeneralSetting.GetProfilerLogPath());
            myProfiler.Start();

            myEditOption = editOption;

            // InitializeComponent must run before any line below that touches controls, such as
            // the buttons, grid columns and repItemLkEdt_ItemCode.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // These two fields must be set before the script object, the settings lookups and
            // SetUseLookupEditToInputItemCode, which reads myDBReg.
            myDBSetting = purchaseInvoice.Command.DBSetting;
            myDBReg = purchaseInvoice.Command.DBReg;

            // This form-level script object is used at the end of the constructor to raise
            // OnFormInitialize.
            myScriptObject = ScriptManager.CreateObject(myDBSetting, "PurchaseInvoiceEditForm");

            InitHashTables();

            // Each setting object is looked up or created per database setting, so these calls
            // need myDBSetting assigned above.
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(this.myDBSetting);

            // The registry flag is read once here, when the form is constructed.
            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new AllowDifferentGSTCurrencyRate());

            SetUseLookupEditToInputItemCode();

            myPassInPurchaseInvoice = purchaseInvoice;

            // Hands the form and the detail toolbar buttons, in the order listed, to
            // AlignLeftHelper.
            CYDETOR.TelroNex.Controls.AlignLeftHelper aAlignLeftHelper = new CYDETOR.TelroNex.Controls.AlignLeftHelper(this, 0, 2,
            sbtnAddDTL,
            sbtnInsertBefore,
            sbtnDeleteDTL,
            sbtnUp,
            sbtnDown,
            sbtnUndo,
            sbtnSelectAll,
            sbtnRangeSet,
            sbtnLeftIndent,
            sbtnRightIndent,
            sbtnFontStyle,
            sbtnGroupTotal,
            sbtnDiscount,
            sbtnItemSearch,
            sbtnItemPackage,
            sbtnLandedCost,
            sbtnSerialNo);

            // Forces the detail grid to build its views and columns now, so the remark, MRU and
            // lookup setup below find them in place.
            this.gridControlDetail.ForceInitialize();

            this.InitRemark();
            InitMRUHelper();
            SetupLookupEdit();

            this.myPurchaseInvoiceListingReport = PurchaseInvoiceListingReport.Create(this.myDBSetting);

            // Print and preview share one report type string and the same database setting.
            btnPrint.ReportType = "Purchase Invoice Document";
            btnPrint.SetDBSetting(myDBSetting);
            btnPreview.ReportType = "Purchase Invoice Document";
            btnPreview.SetDBSetting(myDBSetting);
            memoEditNote.SetDBSetting(myDBSetting);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Purchase_Invoice.htm#pur011");

            // OnFormInitialize runs twice with the same arguments (form and invoice). The
            // form-level script runs first, then the invoice's own script. Both run after every
            // control is set up, so a script sees the finished form.
            FormInitializeEventArgs args = new FormInitializeEventArgs(this, purchaseInvoice);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, args);
            purchaseInvoice.ScriptObject.RunMethod("OnFormInitialize", new Type[] { args.GetType() }, args);
            LogActivity(myDBSetting, purchaseInvoice);
        }
        #endregion

        /// <summary>
        /// Convenience overload that passes a new default edit option to the full overload.
        /// </summary>
        [CYDETOR.Application.StartThreadForm]
        private void StartForm(PurchaseInvoice purchaseInvoice)
        {
            StartForm(purchaseInvoice, new FormPurchaseInvoiceEditOption());
        }

        /// <summary>
        /// Reuses an already built form without rebuilding controls, hash tables or the script
        /// object. The database setting and registry are taken again from the new invoice before
        /// SetUseLookupEditToInputItemCode reads the registry. Unlike the constructor, this path
        /// restores saved user preferences and stops the profiler with a localized label.
        /// </summary>
        [CYDETOR.Application.StartThreadForm]
        private void StartForm(PurchaseInvoice purchaseInvoice, FormPurchaseInvoiceEditOption editOption)
        {
            myProfiler.Start();
            myEditOption = editOption;
            myDBSetting = purchaseInvoice.Command.DBSetting;
            myDBReg = purchaseInvoice.Command.DBReg;

            SetUseLookupEditToInputItemCode();

            LoadLocalSetting();
            myPurchaseInvoiceListingReport = PurchaseInvoiceListingReport.Create(myDBSetting);
            // SetPurchaseInvoice is called only after the registry, local settings and listing
            // report are refreshed for this invoice.
            SetPurchaseInvoice(purchaseInvoice);

            myProfiler.Stop(Localizer.GetString(PurchaseInvoiceStringId.Code_SubsequentOpenEditWindow));

            LogActivity(myDBSetting, purchaseInvoice);
        }

        /// <summary>
        /// Chooses the item code editor for both the item code column and the detail item code
        /// column from a registry flag. When the flag is on, the lookup columns are built only if
        /// the repository editor has none yet, so calling this again from StartForm does not add
        /// the columns twice. When it is off, ColumnEdit is cleared, so the grid falls back to its
        /// default editor.
        /// </summary>
        private void SetUseLookupEditToInputItemCode()
        {
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new UseLookupEditToInputItemCode());
            if (myUseLookupEditToInputItemCode)
            {
                if (repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemCode, myDBSetting);
                }
                this.colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
                this.colDetailItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
            {
                this.colItemCode.ColumnEdit = null;
                this.colDetailItemCode.ColumnEdit = null;
            }
        }

        /// <summary>
        /// Logs only the View and Edit actions; any other action writes nothing. Each entry uses
        /// document type "PI", the invoice's DocKey and a localized message formatted with the
        /// login user ID and document number. The message text differs between the two actions.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, PurchaseInvoice purchaseInvoice)
        {
            // myUserAuthentication must already be set before this runs; the constructor assigns
            // it before its call to LogActivity.
            if (purchaseInvoice.Action == Action.View)
            {
                Activity.Log(dbSetting, "PI",purchaseInvoice.DocKey, 0, Localizer.GetString(PurchaseInvoiceString.ViewPurchaseInvoiceInEditMode, this.myUserAuthentication.LoginUserID, purchaseInvoice.DocNo), "");
            }
            else if (purchaseInvoice.Action == Action.Edit)
            {
                Activity.Log(dbSetting, "PI", purchaseInvoice.DocKey, 0, Localizer.GetString(PurchaseInvoiceString.ViewPurchaseInvoice, this.myUserAuthentication.LoginUserID, purchaseInvoice.DocNo), "");
            }
        }

        /// <summary>
        /// Fills two Hashtables that serve only as sets of column names; every value is an empty
        /// string. Hashtable.Add throws on a duplicate key, so listing a name twice here would make
        /// the constructor throw.
        /// </summary>
        private void InitHashTables()
        {
            myDisplayColumnsHashTable = new System.Collections.Hashtable();
            myDisplayColumnsHashTable.Add("ItemCode", "");
            myDisplayColumnsHashTable.Add("UOM", "");
            myDisplayColumnsHashTable.Add("Location", "");
            myDisplayColumnsHashTable.Add("ProjNo", "");
            myDisplayColumnsHashTable.Add("DeptNo", "");
            myDisplayColumnsHashTable.Add("BatchNo", "");

            myNoCustomDrawCellColumnsHashTable = new System.Collections.Hashtable();
            myNoCustomDrawCellColumnsHashTable.Add("FurtherDescription", "");
            myNoCustomDrawCellColumnsHashTable.Add("ForConsignment", "");
            myNoCustomDrawCellColumnsHashTable.Add("Transferable", "");
            myNoCustomDrawCellColumnsHashTable.Add("AddToSubTotal", "");
            myNoCustomDrawCellColumnsHashTable.Add("PrintOut", "");
            myNoCustomDrawCellColumnsHashTable.Add("MainItem", "");
        }

        /// <summary>
        /// Does nothing until myPurchaseInvoice is set. It passes the header panel, detail grid and
        /// tab control, and calls the script with two parameter types (the form as an object, then
        /// the arguments). The constructor's call uses one argument.
        /// </summary>
        private void FormInitialize()
        {
            if (myPurchaseInvoice != null)
            {
                CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.FormInitializeEventArgs args = new CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice.FormInitializeEventArgs(myPurchaseInvoice, this.panelHeader, this.gridControlDetail, this.tabControl1);
                myPurchaseInvoice.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(System.Object), args.GetType() }, this, args);
            }
        }

        /// <summary>
        /// Detail keys stored as longs; the list starts empty.
        /// </summary>
        System.Collections.Generic.List<long> mySerialNumDtlKeyList = new System.Collections.Generic.List<long>();

        /// <summary>
        /// Held as a stack, so grid views come off in the reverse order they were pushed.
        /// </summary>
        Stack<DevExpress.XtraGrid.Views.Grid.GridView> myBeginUpdateGridViewStack = new Stack<DevExpress.XtraGrid.Views.Grid.GridView>();

        /// <summary>
        /// Returns at once when the command is null. Otherwise the UseTaxType flag shows or hides
        /// the tax type and tax rate label and editor in each of the three footers. The captions
        /// are renamed only when the flag is on and a display name is present. For example, with
        /// display name "GST" each caption becomes its localized template formatted with "GST".
        /// With no display name, the current captions stay as they are.
        /// </summary>
        private void InitTaxType()
        {
            if (myPurchaseInvoiceCommand == null)
                return;
            bool useTaxType = myPurchaseInvoiceCommand.UseTaxType;

            //TaxType
            this.labelTaxTypeFooter1.Visible = useTaxType;
            this.lookUpEdit_TaxTypeFooter1.Visible = useTaxType;

            this.labelTaxTypeFooter2.Visible = useTaxType;
            this.lookUpEdit_TaxTypeFooter2.Visible = useTaxType;

            this.labelTaxTypeFooter3.Visible = useTaxType;
            this.lookUpEdit_TaxTypeFooter3.Visible = useTaxType;

            //TaxRate
            this.labelTaxRateFooter1.Visible = useTaxType;
            this.textEditFooter1TaxRate.Visible = useTaxType;

            this.labelTaxRateFooter2.Visible = useTaxType;
            this.textEditFooter2TaxRate.Visible = useTaxType;

            this.labelTaxRateFooter3.Visible = useTaxType;
            this.textEditFooter3TaxRate.Visible = useTaxType;


            // An empty display name skips every relabelling below, including the footer labels and
            // the tax currency labels.
            if (useTaxType && myPurchaseInvoiceCommand.TaxTypeDisplayName.Length > 0)
            {
                // The tax type caption is built once and reused for the header column, the detail
                // column and all three footer labels.
                string TaxTypeString = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCodeDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);
                
                colTaxType.Caption = TaxTypeString;

                colTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                colTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                colLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                colTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                colLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                colDetailTaxType.Caption = TaxTypeString;

                colDetailTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                colDetailTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                colDetailLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                colDetailTaxPermitNo.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxPermitNoDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                colDetailTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                colDetailLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                colTaxPermitNo.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxPermitNoDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                // This label takes the raw display name; the others use localized templates.
                this.labelTax.Text = myPurchaseInvoiceCommand.TaxTypeDisplayName;

                labelTaxTypeFooter1.Text = TaxTypeString;

                labelTaxTypeFooter2.Text = TaxTypeString;

                labelTaxTypeFooter3.Text = TaxTypeString;

                labelTaxRateFooter1.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                labelTaxRateFooter2.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                labelTaxRateFooter3.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                labelToTaxCurrency.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyCode, myPurchaseInvoiceCommand.TaxTypeDisplayName);

                labelToTaxCurrencyRate.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyRate, myPurchaseInvoiceCommand.TaxTypeDisplayName);
            }

            // Runs whether or not tax types are in use. The inclusive tax checkbox is enabled only
            // if the logged-in user has the Inclusive access right.
            this.ckEdtInclusiveTax.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Inclusive.ToString());

        }

        /// <summary>
        /// Pairs each field name with a format category (Quantity, Cost, Currency, Percent, Date
        /// and others), then applies them to the form's controls in one pass. Footer parameters
        /// each have their own category rather than Currency.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formUtil = new FormControlUtil(myDBSetting);
            formUtil.AddField("Rate", "Quantity");
            formUtil.AddField("LocalCharges", "Cost");
            formUtil.AddField("ForeignCharges", "Cost");
            formUtil.AddField("Duty", "Currency");
            formUtil.AddField("Qty", "Quantity");
            formUtil.AddField("SubQty", "Quantity");
            formUtil.AddField("SmallestQty", "Quantity");
            formUtil.AddField("UnitPrice", "PurchasePrice");
            formUtil.AddField("SmallestUnitPrice", "Cost");
            formUtil.AddField("DiscountAmt", "Currency");
            formUtil.AddField("SubTotal", "Currency");
            formUtil.AddField("LocalSubTotal", "Currency");
            formUtil.AddField("SubTotalExTax", "Currency");
            formUtil.AddField("SubTotalWithTax", "Currency");
            formUtil.AddField("Tax", "Currency");
            formUtil.AddField("ExTax", "Currency");
            formUtil.AddField("LocalTax", "Currency");
            formUtil.AddField("TaxCurrencyTax", "Currency");	
            formUtil.AddField("FOCQty", "Quantity");
            formUtil.AddField("LocalNetTotal", "Currency");
            formUtil.AddField("NetTotal", "Currency");
            formUtil.AddField("Outstanding", "Currency");
            formUtil.AddField("CNAmt", "Currency");
            formUtil.AddField("Footer1Amt", "Currency");
            formUtil.AddField("Footer2Amt", "Currency");
            formUtil.AddField("Footer3Amt", "Currency");
            formUtil.AddField("Footer1Param", "PurchaseFooter1Param");
            formUtil.AddField("Footer2Param", "PurchaseFooter2Param");
            formUtil.AddField("Footer3Param", "PurchaseFooter3Param");
            formUtil.AddField("Total", "Currency");
            formUtil.AddField("TotalExTax", "Currency");
            formUtil.AddField("CurrencyRate", "CurrencyRate");
            formUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");

            formUtil.AddField("DocDate", "Date");
            formUtil.AddField("DeliveryDate", "Date");

            formUtil.AddField("TaxableAmt", "Currency");
            formUtil.AddField("LocalTaxableAmt", "Currency");
            formUtil.AddField("TaxCurrencyTaxableAmt", "Currency");
            formUtil.AddField("TaxAdjustment", "Currency");
            formUtil.AddField("LocalTaxAdjustment", "Currency");

            formUtil.AddField("RoundAdj", "Currency");
            formUtil.AddField("FinalTotal", "Currency");
            formUtil.AddField("ExtraDiscountAmt", "Currency");

            formUtil.AddField("TaxRate", "Percent");
            formUtil.AddField("Footer1TaxRate", "Percent");
            formUtil.AddField("Footer2TaxRate", "Percent");
            formUtil.AddField("Footer3TaxRate", "Percent");

            // Must come after every AddField; a field added later would not be applied by this
            // call.
            formUtil.InitControls(this);


            // Sets the localized tooltips for the detail toolbar and the save/cancel buttons.
            sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.ToolTip_AddDetail);
            sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.ToolTip_InsertBefore);
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.ToolTip_DeleteDetail);
            sbtnUp.ToolTip = Localizer.GetString(BaseStringId.ToolTip_MoveUp);
            sbtnDown.ToolTip = Localizer.GetString(BaseStringId.ToolTip_MoveDown);
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.ToolTip_Undo);
            sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.ToolTip_SelectAll);
            sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.ToolTip_RangeSet);
            sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.ToolTip_ItemSearch);
            sbtnItemPackage.ToolTip = Localizer.GetString(BaseStringId.ToolTip_ItemPackage);
            sbtnFindCreditor.ToolTip = Localizer.GetString(BaseStringId.ToolTip_FindCreditor);
            sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.ToolTip_ShowInstantInfo);
            sbtnSave.ToolTip = Localizer.GetString(BaseStringId.ToolTip_Save);
            sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.ToolTip_SavePreview);
            sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.ToolTip_SavePrint);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.ToolTip_Cancel);
            sbtnLeftIndent.ToolTip = Localizer.GetString(BaseStringId.ToolTip_LeftIndent);
            sbtnRightIndent.ToolTip = Localizer.GetString(BaseStringId.ToolTip_RightIndent);
            sbtnFontStyle.ToolTip = Localizer.GetString(BaseStringId.ToolTip_FontStyle);
            sbtnSerialNo.ToolTip = Localizer.GetString(BaseStringId.ToolTip_SerialNo);
            sbtnDiscount.ToolTip = Localizer.GetString(BaseStringId.ToolTip_Discount);
            sbtnGroupTotal.ToolTip = Localizer.GetString(BaseStringId.ToolTip_GroupTotal);
        }

        /// <summary>
        /// Saves three user preferences: whether to keep the form open after saving, the footer
        /// panel height, and whether the window is maximized. A normal or minimized window saves
        /// false.
        /// </summary>
        private void SaveLocalSetting()
        {
            PurchaseInvoiceSetting setting = new PurchaseInvoiceSetting();
            setting.CheckKeepAfterSave = this.chkedtSaveNew.Checked;
            setting.InstantInfoHeight = this.panelFooter_Parent.Height;
            setting.MaximizeWindow = (this.WindowState == FormWindowState.Maximized);

            // The file name must match the one LoadLocalSetting reads, or saved preferences are
            // never restored.
            PersistenceUtil.SaveUserSetting(setting, "FormPIEntry.setting");
        }

        /// <summary>
        /// Any exception while loading or casting the setting is swallowed and treated as no
        /// setting, and the controls keep their current values.
        /// </summary>
        private void LoadLocalSetting()
        {
            PurchaseInvoiceSetting setting;
            try
            {
                setting = (PurchaseInvoiceSetting)PersistenceUtil.LoadUserSetting("FormPIEntry.setting");
            }
            catch
            {
                setting = null;
            }

            if (setting != null)
            {
                this.chkedtSaveNew.Checked = setting.CheckKeepAfterSave;

                // The saved footer height is applied only when the toggle button's text equals the
                // localized ShowFooter string.
                if (this.sbtnShowInstantInfo.Text == Localizer.GetString(PurchaseInvoiceStringId.Code_ShowFooter))
                {
                    this.panelFooter_Parent.Height = setting.InstantInfoHeight;
                }

                // A saved false leaves the window state unchanged; it never restores a maximized
                // window to normal.
                if (setting.MaximizeWindow)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
        }
    }
}
