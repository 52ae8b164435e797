/*
 * Sets up the point-of-sale cash sale entry form and adapts it to the database's settings and
 * licensed modules. The constructor validates its arguments, builds the designer controls, reads
 * settings and registry flags, wires the item lookup editor, the print and preview buttons and the
 * help topic, runs the OnFormInitialize script hooks, and logs the view. StartForm loads another
 * cash sale into an already constructed form: it refreshes the database-dependent state and calls
 * SetCashSale, but does not rebuild the controls. SetModuleFeature shows or hides grid columns,
 * the package detail level and footer panels from the module controller and the tax-type registry
 * flag. It resets column defaults only when the module settings are newer than the saved grid
 * layout, so user layouts survive otherwise.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraPrinting;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
        bool myLastValidationSuccess = true;
        bool myEnableTaxDocumentNumber = true;
        bool myHasClosed = true;
        List<long> mySerialNumDtlKeyList = new List<long>();
        private Stack<GridView> myBeginUpdateGridViewStack = new Stack<GridView>();

        /// <summary>
        /// Both arguments are required: a null for either throws ArgumentNullException before any
        /// control or setting is touched.
        /// </summary>
        public FormPOSCashSaleEntry(CashSale cashSale, FormPOSCashSaleEditOption editOption)
        {
            if (cashSale == null) { throw new ArgumentNullException("cashSale"); }
            if (editOption == null) { throw new ArgumentNullException("editOption"); }

            // The profiler is started before InitializeComponent, so its timing includes control
            // construction; its log path comes from the cash sale's own general setting.
            myProfiler = new CYDETOR.Misc.Profiler("Cash Sale", cashSale.GeneralSetting.GetProfilerLogPath());
            myProfiler.Start();
            myEditOption = editOption;

            // InitializeComponent must come first because every later step touches
            // designer-created members such as the grid columns, repository items and buttons.
            InitializeComponent();
            this.AfterInitializeComponent();
            InitHashTables();

            // All settings and the registry are taken from the cash sale's command, so the form
            // works against the same database as the document passed in.
            myDBSetting = cashSale.Command.DBSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);
            myDBReg = cashSale.Command.DBReg;
            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());

            // Needs myDBReg and myDBSetting assigned above, since it reads a registry flag and may
            // build the lookup editor's columns.
            SetUseLookupEditToInputItemCode();

            myPassInCashSale = cashSale;
            myCaseSalesListingCommand = CashSaleListingReport.Create(myDBSetting);            

            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "POSCashSaleEditForm");

            new CYDETOR.TelroNex.Controls.AlignLeftHelper(this, 0, 2,
                    new Control[]{sbtnAddDTL,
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
                                 sbtnTotalCost,
                                 sbtnSerialNo});

            // The barcode flag is read through a registry object created here for the same
            // database setting.
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            myEnableBarCode = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.BarCode.EnableBarCode());

            // ForceInitialize makes the grid finish creating its views now, before the remark, MRU
            // and lookup setup that follow work with it.
            gridControlDetail.ForceInitialize();
            InitRemark();
            InitMRUHelper();
            SetupLookupEdit();

            // Print and preview get the same report type and database setting, so both choose from
            // the same set of report designs.
            printButton1.ReportType = "Cash Sale Document";
            printButton1.SetDBSetting(myDBSetting);
            previewButton1.ReportType = "Cash Sale Document";
            previewButton1.SetDBSetting(myDBSetting);
            memoEditNote.SetDBSetting(myDBSetting);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic((new HelpProvider()), this, "Cash_Sale.htm#sal014");

            // One event-args instance is passed first to the form's script object and then to the
            // cash sale's, so anything the first script changes on it is visible to the second.
            FormInitializeEventArgs e = new FormInitializeEventArgs(this, cashSale);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            cashSale.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });

            // Logging comes last; only Edit and View actions produce an entry (see LogActivity).
            LogActivity(myDBSetting, cashSale);
        }

        /// <summary>
        /// Overload that opens the cash sale with a default set of edit options.
        /// </summary>
        [StartThreadForm]
        private void StartForm(CashSale cashSale)
        {
            StartForm(cashSale, new FormPOSCashSaleEditOption());
        }

        /// <summary>
        /// Reopens this existing form for another cash sale without rerunning InitializeComponent,
        /// InitHashTables or the constructor's script hooks. It refreshes the database setting,
        /// registry, item-code editor mode and listing command, loads local settings, then hands
        /// the document to SetCashSale. The profiler is restarted here and stopped under the
        /// subsequent-open label, so the timing covers only the reopen.
        /// </summary>
        [StartThreadForm]
        public void StartForm(CashSale cashSale, FormPOSCashSaleEditOption editOption)
        {
            myProfiler.Start();
            myEditOption = editOption;

            myDBSetting = cashSale.Command.DBSetting;
            myDBReg = cashSale.Command.DBReg;

            // Re-evaluated because myDBReg has just been replaced and may belong to a different
            // database with a different lookup setting.
            SetUseLookupEditToInputItemCode();

            myCaseSalesListingCommand = CashSaleListingReport.Create(myDBSetting);

            LoadLocalSetting();

            SetCashSale(cashSale);

            myProfiler.Stop(Localizer.GetString(CashSaleStringId.Code_SubsequentOpenEditWindow));
            LogActivity(myDBSetting, cashSale);
        }

        /// <summary>
        /// Switches the item-code cells of both the main detail grid (colItemCode) and the package
        /// detail grid (colDetailItemCode) between one shared lookup editor and the column's
        /// default editor, depending on a registry flag.
        /// </summary>
        void SetUseLookupEditToInputItemCode()
        {
            myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());

            if (myUseLookupEditToInputItemCode)
            {
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;            
                colDetailItemCode.ColumnEdit = repItemLkEdt_ItemCode;

                // The repository item keeps its columns across reopenings, so columns are built
                // only when none exist yet: the first open builds them and a later StartForm finds
                // Count > 0 and skips the build.
                if (repItemLkEdt_ItemCode.Columns.Count == 0)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
                }
            }
            else
            {
                // A null ColumnEdit makes the grid fall back to its default editor for the
                // column's data type, so item codes are typed as plain text.
                colItemCode.ColumnEdit = null;
                colDetailItemCode.ColumnEdit = null;
            }
        }

        /// <summary>
        /// Writes an activity-stream entry under the "CS" code with the document key and a
        /// localized message holding the login user ID and document number. Only Edit and View
        /// actions are logged; any other action writes nothing.
        /// </summary>
        private void LogActivity(DBSetting dbSetting, CashSale cashSale)
        {
            if (cashSale.Action == Action.Edit)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "CS", cashSale.DocKey, 0, Localizer.GetString(CashSaleString.ViewCashSalesInEditMode, myUserAuthentication.LoginUserID, cashSale.DocNo.ToString()), "");
            }
            else if (cashSale.Action == Action.View)
            {
                CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "CS", cashSale.DocKey, 0, Localizer.GetString(CashSaleString.ViewCashSales, myUserAuthentication.LoginUserID, cashSale.DocNo.ToString()), "");
            }
        }

        /// <summary>
        /// Records that the form has lost activation at least once; nothing in this method clears
        /// the flag again.
        /// </summary>
        private void FormPOSCashSaleEntry_Deactivate(object sender, EventArgs e)
        {
            myHasDeactivated = true;
        }

        /// <summary>
        /// Applies module licensing and the tax-type flag to the UI. Grid column defaults are
        /// changed only when the module settings have been updated since the stored grid layout.
        /// The package detail level, toolbar items, footer panels and the myIs...Enable flags are
        /// refreshed on every call.
        /// </summary>
        private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            DBRegistry dbreg = DBRegistry.Create(myDBSetting);
            bool useTaxType = dbreg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

            long lastModuleUpdate = dbreg.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.ModuleLastUpdate());

            // Example: a module update stamp of 500 against a layout stamp of 400 gives true, and
            // 0 against 0 (neither ever recorded) also gives true. Stamps of 500 against 500, or 0
            // against 400, give false, which leaves the user's saved layout untouched.
            bool isGridUpdate = (lastModuleUpdate > myGridLayout.LastUpdate) || ((lastModuleUpdate == 0) && (myGridLayout.LastUpdate == 0));
            bool isPackageGridUpdate = (lastModuleUpdate > myPackageGridLayout.LastUpdate) || ((lastModuleUpdate == 0) && (myPackageGridLayout.LastUpdate == 0));

            string taxBaseCcyCode = dbreg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());

            // Bonus point columns are only offered when points are calculated (no stored method is
            // manual key-in: the first one, DoNotCalculate, is the one without calculation).
            bool isAllowBonusPoint = (CYDETOR.TelroNex.Settings.BonusPointSetting.GetOrCreate(myDBSetting).CalculationMethod != CYDETOR.TelroNex.Settings.BonusPointCalculationMethod.DoNotCalculate);

            if (isGridUpdate)
            {
                // A VisibleIndex of -1 hides a DevExpress column; an enabled module restores the
                // index kept in the matching myCol...VisibleIndex field. ShowInCustomizationForm
                // keeps a disabled module's column out of the column chooser so it cannot be added
                // back.
                colForConsignment.VisibleIndex = (controller.Consignment.Enable ? myColConsignmentVisibleIndex : -1);
                colForConsignment.OptionsColumn.ShowInCustomizationForm = controller.Consignment.Enable;

                colLocation.VisibleIndex = (controller.MultiLocationStock.Enable ? myColLocationVisibleIndex : -1);
                colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;

                colBatchNo.VisibleIndex = (controller.BatchNo.Enable ? myColBatchNoVisibleIndex : -1);
                colBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;

                colProjNo.VisibleIndex = (controller.Project.Enable ? myColProjNoVisibleIndex : -1);
                colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

                colDeptNo.VisibleIndex = (controller.Department.Enable ? myColDeptNoVisibleIndex : -1);
                colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

                // FOC, serial number and local subtotal columns are only ever hidden here when
                // their module is off; switching a module on does not force them visible, so the
                // user decides.
                if (!controller.FOC.Enable && colFOCQty.Visible) { colFOCQty.Visible = false; }
                colFOCQty.OptionsColumn.ShowInCustomizationForm = controller.FOC.Enable;

                colBonusPoint.VisibleIndex = (controller.BonusPoint.Enable && isAllowBonusPoint ? myColBonusPointVisibleIndex : -1);
                colBonusPoint.OptionsColumn.ShowInCustomizationForm = controller.BonusPoint.Enable && isAllowBonusPoint;

                colIsCalcBonusPoint.VisibleIndex = (controller.BonusPoint.Enable && isAllowBonusPoint ? myColIsCalcBonusPointVisibleIndex : -1);
                colIsCalcBonusPoint.OptionsColumn.ShowInCustomizationForm = controller.BonusPoint.Enable && isAllowBonusPoint;

                if (!controller.SerialNo.Enable && colSerialNoList.Visible) { colSerialNoList.Visible = false; }
                colSerialNoList.OptionsColumn.ShowInCustomizationForm = controller.SerialNo.Enable;

                // In the express edition the user-UOM column replaces the UOM column at position 4
                // and takes the caption "UOM".
                if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
                {
                    colUserUOM.VisibleIndex = 4;
                    colUserUOM.Caption = "UOM";
                    colUOM.VisibleIndex = -1;
                    colUOM.OptionsColumn.ShowInCustomizationForm =false ;
                }

                colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;
                if (!controller.MultiCurrency.Enable && colLocalSubTotal.Visible) { colLocalSubTotal.Visible = false; }

                // These five tax columns follow useTaxType in both directions, while the taxable
                // amount, adjustment, export country and permit columns further down are only
                // hidden when tax type is off.
                colTaxType.Visible = useTaxType;
                colTaxRate.Visible = useTaxType;
                colTax.Visible = useTaxType;
                colSubTotalExTax.Visible = useTaxType;
                colSubTotalWithTax.Visible = useTaxType;
                if (!useTaxType && colTaxableAmt.Visible) { colTaxableAmt.Visible = false; }
                if (!useTaxType && colTaxAdjustment.Visible) { colTaxAdjustment.Visible = false; }
                // Local tax columns are hidden only when both tax type and multi-currency are off,
                // but they appear in the chooser only when both are on. With tax type on and
                // multi-currency off, for example, the column keeps its current visibility yet
                // cannot be picked from the chooser.
                if (!useTaxType && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && colLocalTax.Visible) { colLocalTax.Visible = false; }
                if (!useTaxType && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && colLocalTaxAdjustment.Visible) { colLocalTaxAdjustment.Visible = false; }
                colTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colSubTotalExTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colSubTotalWithTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxableAmt.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxAdjustment.OptionsColumn.ShowInCustomizationForm = useTaxType;

                if (!useTaxType && colTaxExportCountry.Visible) { colTaxExportCountry.Visible = false; }
                if (!useTaxType && colTaxPermitNo.Visible) { colTaxPermitNo.Visible = false; }

                colLocalTax.OptionsColumn.ShowInCustomizationForm = useTaxType && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
                colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = useTaxType && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
                colTaxExportCountry.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxPermitNo.OptionsColumn.ShowInCustomizationForm = useTaxType;

                // Saving after the adjustments makes this column arrangement the new default
                // layout and captions.
                if (this.myGridLayout != null) { this.myGridLayout.SaveDefaultLayoutAndCaption(); }
            }

            // Applies the same module and tax rules to the package detail grid's columns, driven
            // by its own layout stamp.
            if (isPackageGridUpdate)
            {
                if (!controller.Project.Enable && colDetailProjNo.Visible) { colDetailProjNo.Visible = false; }
                colDetailProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

                if (!controller.Department.Enable && colDetailDeptNo.Visible) { colDetailDeptNo.Visible = false; }
                colDetailDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

                colDetailBatchNo.Visible = controller.BatchNo.Enable;
                colDetailBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;

                colDetailTaxType.Visible = useTaxType;
                colDetailTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colDetailTaxRate.Visible = useTaxType;
                colDetailTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colDetailTax.Visible = useTaxType;
                colDetailTax.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colDetailTaxableAmt.Visible = useTaxType;
                colDetailTaxableAmt.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colDetailTaxAdjustment.Visible = useTaxType;
                colDetailTaxAdjustment.OptionsColumn.ShowInCustomizationForm = useTaxType;
                if (!useTaxType && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && colDetailLocalTax.Visible) { colDetailLocalTax.Visible = false; }
                colDetailLocalTax.OptionsColumn.ShowInCustomizationForm = useTaxType && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
                if (!useTaxType && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && colDetailLocalTaxAdjustment.Visible) { colDetailLocalTaxAdjustment.Visible = false; }
                colDetailLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = useTaxType && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
                if (!useTaxType && colDetailTaxExportCountry.Visible) { colDetailTaxExportCountry.Visible = false; }
                colDetailTaxExportCountry.OptionsColumn.ShowInCustomizationForm = useTaxType;
                if (!useTaxType && colDetailTaxPermitNo.Visible) { colDetailTaxPermitNo.Visible = false; }
                colDetailTaxPermitNo.OptionsColumn.ShowInCustomizationForm = useTaxType;

                if (this.myPackageGridLayout != null) { this.myPackageGridLayout.SaveDefaultLayoutAndCaption(); }
                // Reset returns every view option to its default, which turns the DevExpress group
                // panel back on, so it is switched off again straight after.
                this.gvPackageDetail.OptionsView.Reset();
                this.gvPackageDetail.OptionsView.ShowGroupPanel = false;
            }

            // The package level is offered when the module is enabled or the loaded cash sale
            // already has package detail rows, so existing package lines stay viewable with the
            // module off. Clearing the nodes first stops repeated calls from adding the level
            // twice. The level key must match the relation name in the bound data for the grid to
            // find child rows.
            if (controller.ItemPackage.Enable || (myCashSale != null && myCashSale.DataTablePackageDetail.Rows.Count > 0))
            {
                this.gridControlDetail.LevelTree.Nodes.Clear();
                this.gridControlDetail.LevelTree.Nodes.Add("PackageDetailRelationship", this.gvPackageDetail);
                this.gvDetail.OptionsView.ShowDetailButtons = true;
            }
            else
            {
                this.gridControlDetail.LevelTree.Nodes.Clear();
                this.gvDetail.OptionsView.ShowDetailButtons = false;
            }

            lblBonusPointAccNo.Visible = controller.BonusPoint.Enable;
            lkpEdtBonusPointAccNo.Visible = controller.BonusPoint.Enable;

            // The price book rules item is shown only with the multi-dimensional price book
            // module, and reallocation only when department or project is enabled.
            this.bbiShowPriceBookRules.Visibility = controller.MultiDimensionalPriceBook.Enable ? BarItemVisibility.Always : BarItemVisibility.Never;

            this.bchkReallocateByProject.Visibility = controller.Department.Enable || controller.Project.Enable ? BarItemVisibility.Always : BarItemVisibility.Never;

            // The item package flag goes to the toolbar button, to a field for use elsewhere in
            // the form, and to the barcode scanner control, so scanning honours it too.
            this.sbtnItemPackage.Visible = controller.ItemPackage.Enable;
            this.myIsItemPackageEnable = controller.ItemPackage.Enable;
            this.scanBarcodeControl1.EnableItemPackage = controller.ItemPackage.Enable;

            lblSalesLocation.Visible = controller.MultiLocationStock.Enable;
            lookUpEdit_SalesLocation.Visible = controller.MultiLocationStock.Enable;

            myIsSerialNoEnable = controller.SerialNo.Enable;
            lkpEdtBonusPointAccNo.Visible = controller.BonusPoint.Enable;
            lblBonusPointAccNo.Visible = controller.BonusPoint.Enable;

            // myIsBonusPointEnable follows the module licence, while myIsDetailBonusPointEnable
            // follows only the calculation method, so the two can differ.
            myIsBonusPointEnable = controller.BonusPoint.Enable;
            myIsDetailBonusPointEnable = isAllowBonusPoint;

            this.panelLocalNetTotal.Visible = controller.MultiCurrency.Enable;
            this.panelFooter4_Tax.Visible = useTaxType;

            // Raising the focused-row event with the same handle as both old and new row refreshes
            // row-dependent controls under the new module flags. It is skipped when no data row is
            // focused (a negative handle).
            if (gvDetail.FocusedRowHandle >= 0)
            {
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }

            // Runs last because the footer panel visibility set above changes how much height the
            // footer needs.
            FooterHeightAdjustment();
        }

        /// <summary>
        /// Registers which numeric, date or footer-parameter format each data field uses. All
        /// AddField calls come before InitControls, which is handed the whole form in a single
        /// call, and the button tooltips are then set from localized strings.
        /// </summary>
        void InitFormControls()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting);
            util.AddField("Rate", "Quantity");
            util.AddField("Qty", "Quantity");
            util.AddField("SubQty", "Quantity");
            util.AddField("SmallestQty", "Quantity");
            util.AddField("UnitPrice", "Price");
            util.AddField("SmallestUnitPrice", "Price");
            util.AddField("DiscountAmt", "Currency");
            util.AddField("SubTotal", "Currency");
            util.AddField("LocalTotalCost", "Currency");
            util.AddField("LocalSubTotal", "Currency");
            util.AddField("Tax", "Currency");
            util.AddField("TotalExTax", "Currency");
            util.AddField("SubTotalWithTax", "Currency");
            util.AddField("ExTax", "Currency");
            util.AddField("LocalTax", "Currency");
            util.AddField("TaxCurrencyTax", "Currency");
            util.AddField("FOCQty", "Quantity");
            util.AddField("LocalNetTotal", "Currency");
            util.AddField("NetTotal", "Currency");
            util.AddField("Outstanding", "Currency");
            util.AddField("Footer1Amt", "Currency");
            util.AddField("Footer2Amt", "Currency");
            util.AddField("Footer3Amt", "Currency");
            util.AddField("Footer1Param", "SalesFooter1Param");
            util.AddField("Footer2Param", "SalesFooter2Param");
            util.AddField("Footer3Param", "SalesFooter3Param");
            util.AddField("Total", "Currency");
            util.AddField("CurrencyRate", "CurrencyRate");
            util.AddField("ToTaxCurrencyRate", "CurrencyRate");
            util.AddField("SalesExemptionExpiryDate", "Date");
            util.AddField("DocDate", "Date");
            util.AddField("TotalBonusPoint", "MemberPoint");
            util.AddField("BonusPoint", "MemberPoint");
            util.AddField("DeliveryDate", "Date");
            util.AddField("YourPODate", "Date");
            util.AddField("OurDODate", "Date");
            util.AddField("TaxableAmt", "Currency");
            util.AddField("LocalTaxableAmt", "Currency");
            util.AddField("TaxCurrencyTaxableAmt", "Currency");
            util.AddField("TaxAdjustment", "Currency");
            util.AddField("LocalTaxAdjustment", "Currency");

            util.AddField("RoundAdj", "Currency");
            util.AddField("FinalTotal", "Currency");
            util.AddField("ExtraDiscountAmt", "Currency");
            util.AddField("TaxRate", "Percent");
            util.AddField("Footer1TaxRate", "Percent");
            util.AddField("Footer2TaxRate", "Percent");
            util.AddField("Footer3TaxRate", "Percent");
            // textEditChanges is set up directly on its repository item with the currency format
            // rather than by field name.
            util.SetupRepositoryItem(textEditChanges.Properties, "Currency");

            util.InitControls(this);

            sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Add_Item_Detail);
            sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.Insert_Before);
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Delete_Item_Detail);
            sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Move_Up);
            sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Move_Down);
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Undo);
            sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.SelectAll);
            sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.RangeSelect);
            sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.ItemSearch);

            sbtnItemPackage.ToolTip = Localizer.GetString(BaseStringId.ItemPackage);
            sbtnFindDebtor.ToolTip = Localizer.GetString(BaseStringId.FindDebtor);

            sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.ShowInstantInformation);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Cancels_Any_Changes_you_have_made);
            sbtnLeftIndent.ToolTip = Localizer.GetString(BaseStringId.Left_Indent);
            sbtnRightIndent.ToolTip = Localizer.GetString(BaseStringId.Right_Indent);
            sbtnFontStyle.ToolTip = Localizer.GetString(BaseStringId.Font_Form);
            sbtnSerialNo.ToolTip = Localizer.GetString(BaseStringId.Enter_Serial_No);
            sbtnDiscount.ToolTip = Localizer.GetString(BaseStringId.Format_Discount);
            sbtnGroupTotal.ToolTip = Localizer.GetString(BaseStringId.Edit_GroupTotal);
        }

        /// <summary>
        /// Runs the cash sale's OnFormInitialize script with the form as sender and the header
        /// panel, detail grid and tab control in the args. This is a two-parameter signature,
        /// unlike the constructor's one-parameter call, and it does nothing when no cash sale is
        /// loaded.
        /// </summary>
        private void FormInitialize()
        {
            if (myCashSale != null)
            {
                CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormInitializeEventArgs e =
                    new CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormInitializeEventArgs(myCashSale,
                        this.panelHeader,
                        this.gridControlDetail,
                        this.tabControl1);
                myCashSale.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
            }
        }
        /// <summary>
        /// Both tables are used as name sets: only the keys matter and every value is an empty
        /// string. Hashtable.Add throws on a duplicate key, so each column name may be listed only
        /// once, and a second call replaces both tables.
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

            // Column field names listed here are the ones excluded from the detail grid's custom
            // cell drawing.
            myNoCustomDrawCellColumnsHashTable = new Hashtable();
            myNoCustomDrawCellColumnsHashTable.Add("FurtherDescription", "");
            myNoCustomDrawCellColumnsHashTable.Add("ForConsignment", "");
            myNoCustomDrawCellColumnsHashTable.Add("Transferable", "");
            myNoCustomDrawCellColumnsHashTable.Add("AddToSubTotal", "");
            myNoCustomDrawCellColumnsHashTable.Add("PrintOut", "");
            myNoCustomDrawCellColumnsHashTable.Add("MainItem", "");
        }
    }
}
