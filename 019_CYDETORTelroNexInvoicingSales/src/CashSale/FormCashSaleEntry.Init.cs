/*
 * Sets up the cash sale entry window for one cash sale and keeps its grid columns, panels and tabs
 * in step with the licensed modules and registry options. The constructor builds the form once: it
 * reads settings from the cash sale's database setting, prepares lookups and helpers, and runs the
 * OnFormInitialize script hooks. StartForm reuses an open form for a later cash sale by refreshing
 * the database-bound state and loading the new document. SetModuleFeature decides column and panel
 * visibility, and only rewrites the saved grid layout when module settings are newer than that
 * layout. InitFormControls maps data field names to number and date format categories, and
 * InitHashTables builds the column-name sets used elsewhere in the form.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;


namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Result of the most recent validation; it starts true so nothing is marked invalid before
        /// any check has run.
        /// </summary>
        private bool myLastValidationSuccess = true;
        /// <summary>
        /// Starts enabled; other parts of the form can switch the tax document number off.
        /// </summary>
        private bool myEnableTaxDocumentNumber = true;
        /// <summary>
        /// Starts true, meaning the form is treated as closed until a document is loaded into it.
        /// </summary>
        private bool myHasClosed = true;
        /// <summary>
        /// Detail keys collected for serial number handling; the list starts empty and is never
        /// null.
        /// </summary>
        private List<long> mySerialNumDtlKeyList = new List<long>();

        /// <summary>
        /// Grid views pushed while updates are suspended, so the most recently pushed view is
        /// popped first.
        /// </summary>
        private Stack<DevExpress.XtraGrid.Views.Grid.GridView> myBeginUpdateGridViewStack = new Stack<DevExpress.XtraGrid.Views.Grid.GridView>();

        public FormCashSaleEntry(CashSale cashSale, FormCashSaleEditOption editOption)
        {
            // The profiler starts first so its timing also covers control creation and setup; its
            // log path comes from the cash sale's general setting.
            myProfiler = new Profiler("Cash Sale", cashSale.GeneralSetting.GetProfilerLogPath());
            myProfiler.Start();
            if (cashSale == null)
                throw new ArgumentNullException("cashSale");
            if (editOption == null)
                throw new ArgumentNullException("editOption");
            // The edit option is stored before InitializeComponent so that later setup steps can
            // read it.
            myEditOption = editOption;
            // Designer controls must exist before AfterInitializeComponent and the hash tables,
            // because both work on those controls and columns.
            InitializeComponent();
            this.AfterInitializeComponent();
            InitHashTables();
            // Decimal, general and authentication settings are all cached per database setting
            // through GetOrCreate, so repeat calls return the same objects.
            myDBSetting = cashSale.Command.DBSetting;
            myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
            myGeneralSetting = GeneralSetting.GetOrCreate(myDBSetting);
            myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
            myDBReg = cashSale.Command.DBReg;
            // Read once here; it decides whether the tax currency rate may differ from the
            // document currency rate.
            myAllowDifferentGSTCurrencyRate = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowDifferentGSTCurrencyRate());
            // This must run after myDBReg is assigned, because it reads the lookup-edit option
            // from that registry.
            this.SetUseLookupEditToInputItemCode();

            myPassInCashSale = cashSale;
            // A listing report command used by the form's listing features, created for the same
            // database.
            myCashSaleListingCommand = CashSaleListingReport.Create(myDBSetting);
            // A script object named for this edit form; it runs the OnFormInitialize hook further
            // down.
            myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "CashSaleEditForm");
            // Lines the detail toolbar buttons up from the left, so buttons that are hidden later,
            // such as item package or serial number, leave no gaps.
            new AlignLeftHelper(this, 0, 2, new Control[] { sbtnAddDTL, sbtnInsertBefore, sbtnDeleteDTL, sbtnUp, sbtnDown, sbtnUndo, sbtnSelectAll, sbtnRangeSet, sbtnLeftIndent, sbtnRightIndent, sbtnFontStyle, sbtnGroupTotal, sbtnDiscount, sbtnItemSearch, sbtnItemPackage, sbtnTotalCost, this.sbtnSerialNo });

            myEnableBarCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.BarCode.EnableBarCode());

            // The grid must create its views before remarks, MRU helpers and lookup edits attach
            // their repository items and columns.
            gridControlDetail.ForceInitialize();

            InitRemark();
            InitMRUHelper();
            SetupLookupEdit();

            // Print and preview both use the same report type string, so they look up the same
            // report designs.
            printButton1.ReportType = "Cash Sale Document";
            printButton1.SetDBSetting(myDBSetting);
            previewButton1.ReportType = "Cash Sale Document";
            previewButton1.SetDBSetting(myDBSetting);
            memoEditNote.SetDBSetting(myDBSetting);

            Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Cash_Sale.htm#sal014");

            // Form-level script first, then the document's own script, both with the same argument
            // object, so the second script sees any changes made by the first.
            FormCashSaleEntry.FormInitializeEventArgs e = new FormCashSaleEntry.FormInitializeEventArgs(this, cashSale);
            myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
            cashSale.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new Object[] { e });
            // An activity log entry is written only for update and view actions; see LogActivity.
            LogActivity(myDBSetting, cashSale);
        }

        [StartThreadForm]
        public void StartForm(CashSale cashSale)
        {
            StartForm(cashSale, new FormCashSaleEditOption());
        }

        [StartThreadForm]
        public void StartForm(CashSale cashSale, FormCashSaleEditOption editOption)
        {
            // The profiler restarts here and stops once the document is shown, so it logs the time
            // of a later open, not of the first build.
            myProfiler.Start();
            myEditOption = editOption;
            myDBSetting = cashSale.Command.DBSetting;
            myDBReg = cashSale.Command.DBReg;
            this.SetUseLookupEditToInputItemCode();
            myCashSaleListingCommand = CashSaleListingReport.Create(myDBSetting);
            // Local settings load before SetCashSale so the grid layout and options are ready when
            // the document is bound.
            LoadLocalSetting();
            SetCashSale(cashSale);
            myProfiler.Stop(Localizer.GetString(CashSaleStringId.Code_SubsequentOpenEditWindow));

            LogActivity(myDBSetting, cashSale);

        }

        private void SetUseLookupEditToInputItemCode()
        {

            this.myUseLookupEditToInputItemCode = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());

            if (myUseLookupEditToInputItemCode)
            {

                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
                colDetailItemCode.ColumnEdit = repItemLkEdt_ItemCode;

                // The lookup columns are built only the first time; when the form is reused
                // through StartForm, Columns.Count is no longer zero and the build is skipped.
                if (repItemLkEdt_ItemCode.Columns.Count == 0)
                    XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);


            }
            else
            {
                // Clearing ColumnEdit returns both columns to the grid's default editor for their
                // data type.
                colItemCode.ColumnEdit = null;
                colDetailItemCode.ColumnEdit = null;
            }
        }

        private void LogActivity(DBSetting dbSetting, CashSale cashSale)
        {
            if (cashSale.Action == Action.Update)
            {
                ActivityStream.Activity.Log(dbSetting, "CS", cashSale.DocKey, 0, Localizer.GetString(CashSaleString.ViewCashSalesInEditMode, myUserAuthentication.LoginUserID, cashSale.DocNo));
            }
            else if (cashSale.Action == Action.View)
            {
                ActivityStream.Activity.Log(dbSetting, "CS", cashSale.DocKey, 0, Localizer.GetString(CashSaleString.ViewCashSales, myUserAuthentication.LoginUserID, cashSale.DocNo));
            }
        }

        #region Setup Form Field Style

        private void SetModuleFeature(ModuleController controller)
        {
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            Boolean UseTaxType = reg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());
            Int64 moduleLastUpdate = reg.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.ModuleLastUpdate());
            // Visibility is reset only when module settings changed after the saved layout, or
            // when neither has ever been stamped. Example: module 500 and layout 300 gives true;
            // module 300 and layout 500 gives false, so the user's saved layout is kept.
            Boolean updateVisibility = (moduleLastUpdate > myGridLayout.LastUpdate) || (moduleLastUpdate == 0 && myGridLayout.LastUpdate == 0);
            Boolean updatePackageVisibility = (moduleLastUpdate > myPackageGridLayout.LastUpdate) || (moduleLastUpdate == 0 && myPackageGridLayout.LastUpdate == 0);
            string baseTaxCurrencyCode = reg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            // Bonus point columns and detail calculation are allowed only when the calculation
            // method is not the first one (DoNotCalculate).
            bool allowCalcBonusPoint =(BonusPointSetting.GetOrCreate(myDBSetting).CalculationMethod != CYDETOR.TelroNex.Settings.BonusPointCalculationMethod.DoNotCalculate);

            // Columns tied to a module are hidden by giving them a VisibleIndex of -1 and are also
            // removed from the customization form. When the module is enabled, the stored default
            // index puts them back.
            if (updateVisibility)
            {
                colForConsignment.VisibleIndex = controller.Consignment.Enable ? myColConsignmentVisibleIndex : -1;
                colForConsignment.OptionsColumn.ShowInCustomizationForm = controller.Consignment.Enable;

                colLocation.VisibleIndex = controller.MultiLocationStock.Enable ? myColLocationVisibleIndex : -1;
                colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;

                colBatchNo.VisibleIndex = controller.BatchNo.Enable ? myColBatchNoVisibleIndex : -1;
                colBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;

                colProjNo.VisibleIndex = controller.Project.Enable ? myColProjNoVisibleIndex : -1;
                colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

                colDeptNo.VisibleIndex = controller.Department.Enable ? myColDeptNoVisibleIndex : -1;
                colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

                // FOC quantity is only hidden, never shown again, here; when FOC is enabled its
                // visibility stays as the layout set it.
                if (!controller.FOC.Enable && this.colFOCQty.Visible)
                    this.colFOCQty.Visible = false;
                colFOCQty.OptionsColumn.ShowInCustomizationForm = controller.FOC.Enable;

                colBonusPoint.VisibleIndex = controller.BonusPoint.Enable && allowCalcBonusPoint ? myColBonusPointVisibleIndex : -1;
                colBonusPoint.OptionsColumn.ShowInCustomizationForm = (controller.BonusPoint.Enable && allowCalcBonusPoint);

                colIsCalcBonusPoint.VisibleIndex = controller.BonusPoint.Enable && allowCalcBonusPoint ? myColIsCalcBonusPointVisibleIndex : -1;
                colIsCalcBonusPoint.OptionsColumn.ShowInCustomizationForm = (controller.BonusPoint.Enable && allowCalcBonusPoint);                

                if (!controller.SerialNo.Enable && colSerialNoList.Visible)
                    colSerialNoList.Visible = false;
                colSerialNoList.OptionsColumn.ShowInCustomizationForm = controller.SerialNo.Enable;

                // In the express edition the user UOM column takes position 4 with the caption
                // "UOM", and the plain UOM column is hidden and cannot be picked.
                if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
                {
                    this.colUserUOM.VisibleIndex = 4;
                    this.colUserUOM.Caption = "UOM";
                    this.colUOM.VisibleIndex = -1;
                    this.colUOM.OptionsColumn.ShowInCustomizationForm = false;
                }

                this.colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable;

                if (!controller.MultiCurrency.Enable && this.colLocalSubTotal.Visible)
                    this.colLocalSubTotal.Visible = false;

                // Tax columns follow the UseTaxType flag both ways, while taxable amount,
                // adjustment, export country and permit columns are only switched off.
                colTaxType.Visible = UseTaxType;
                colTaxRate.Visible = UseTaxType;
                colTax.Visible = UseTaxType;
                colSubTotalExTax.Visible = UseTaxType;
                colSubTotalWithTax.Visible = UseTaxType;

                if (!UseTaxType && this.colTaxableAmt.Visible)
                    this.colTaxableAmt.Visible = false;

                if (!UseTaxType && this.colTaxAdjustment.Visible)
                    this.colTaxAdjustment.Visible = false;

                if (!UseTaxType && this.colTaxExportCountry.Visible)
                    this.colTaxExportCountry.Visible = false;

                if (!UseTaxType && this.colTaxPermitNo.Visible)
                    this.colTaxPermitNo.Visible = false;

                // Local tax columns are hidden only when tax types are off and multi-currency is
                // disabled. They are offered in the customization form only when both options are
                // on.
                if (!UseTaxType && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && this.colLocalTax.Visible)
                    this.colLocalTax.Visible = false;
                if (!UseTaxType && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && this.colLocalTaxAdjustment.Visible)
                    this.colLocalTaxAdjustment.Visible = false;

                this.colTaxType.OptionsColumn.ShowInCustomizationForm = UseTaxType;
                this.colTaxRate.OptionsColumn.ShowInCustomizationForm = UseTaxType;
                this.colTax.OptionsColumn.ShowInCustomizationForm = UseTaxType;
                this.colSubTotalExTax.OptionsColumn.ShowInCustomizationForm = UseTaxType;
                this.colSubTotalWithTax.OptionsColumn.ShowInCustomizationForm = UseTaxType;

                this.colTaxableAmt.OptionsColumn.ShowInCustomizationForm = UseTaxType;
                this.colTaxAdjustment.OptionsColumn.ShowInCustomizationForm = UseTaxType;
                this.colLocalTax.OptionsColumn.ShowInCustomizationForm = UseTaxType & LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
                this.colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = UseTaxType & LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;

                this.colTaxExportCountry.OptionsColumn.ShowInCustomizationForm = UseTaxType;
                this.colTaxPermitNo.OptionsColumn.ShowInCustomizationForm = UseTaxType;


                // The adjusted columns are saved as the new default layout and captions, so the
                // default reflects the current modules.
                if (myGridLayout != null)
                    myGridLayout.SaveDefaultLayoutAndCaption();

            }

            // The package detail grid gets the same treatment, based on its own layout timestamp,
            // which is checked separately from the main grid's.
            if (updatePackageVisibility)
            {
                if (!controller.Project.Enable && this.colDetailProjNo.Visible)
                    this.colDetailProjNo.Visible = false;
                colDetailProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

                if (!controller.Department.Enable && this.colDetailDeptNo.Visible)
                    this.colDetailDeptNo.Visible = false;
                colDetailDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

                this.colDetailBatchNo.Visible = controller.BatchNo.Enable;
                colDetailBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;

                colDetailTaxType.Visible = UseTaxType;
                this.colDetailTaxType.OptionsColumn.ShowInCustomizationForm = UseTaxType;

                colDetailTaxRate.Visible = UseTaxType;
                this.colDetailTaxRate.OptionsColumn.ShowInCustomizationForm = UseTaxType;

                colDetailTax.Visible = UseTaxType;
                this.colDetailTax.OptionsColumn.ShowInCustomizationForm = UseTaxType;

                colDetailTaxableAmt.Visible = UseTaxType;
                this.colDetailTaxableAmt.OptionsColumn.ShowInCustomizationForm = UseTaxType;

                colDetailTaxAdjustment.Visible = UseTaxType;
                this.colDetailTaxAdjustment.OptionsColumn.ShowInCustomizationForm = UseTaxType;

                if (!UseTaxType && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && this.colDetailLocalTax.Visible)
                    this.colDetailLocalTax.Visible = false;
                this.colDetailLocalTax.OptionsColumn.ShowInCustomizationForm = UseTaxType && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;

                if (!UseTaxType && !LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && this.colDetailLocalTaxAdjustment.Visible)
                    this.colDetailLocalTaxAdjustment.Visible = false;
                this.colDetailLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = UseTaxType && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;

                if (!UseTaxType && this.colDetailTaxExportCountry.Visible)
                    this.colDetailTaxExportCountry.Visible = false;
                this.colDetailTaxExportCountry.OptionsColumn.ShowInCustomizationForm = UseTaxType;


                if (!UseTaxType && this.colDetailTaxPermitNo.Visible)
                    this.colDetailTaxPermitNo.Visible = false;
                this.colDetailTaxPermitNo.OptionsColumn.ShowInCustomizationForm = UseTaxType;

                if (myPackageGridLayout != null)
                    myPackageGridLayout.SaveDefaultLayoutAndCaption();

                // Resetting OptionsView undoes any view options stored for the package grid, and
                // then the group panel is hidden again.
                this.gvPackageDetail.OptionsView.Reset();
                this.gvPackageDetail.OptionsView.ShowGroupPanel = false;
            }

            // The package detail level is attached when the package module is on, or when the
            // loaded document already has package rows. This keeps existing package lines visible
            // even after the module has been switched off.
            if (controller.ItemPackage.Enable || myCashSale != null && myCashSale.DataTablePackageDetail.Rows.Count > 0)
            {
                // The level tree is cleared before adding, so repeat calls never register the
                // relationship twice.
                gridControlDetail.LevelTree.Nodes.Clear();
                gridControlDetail.LevelTree.Nodes.Add("PackageDetailRelationship", gvPackageDetail);
                gvDetail.OptionsView.ShowDetailButtons = true;
            }
            else
            {
                gridControlDetail.LevelTree.Nodes.Clear();
                gvDetail.OptionsView.ShowDetailButtons = false;
            }

            if (!controller.BonusPoint.Enable)
            {
                // The second header tab is removed when bonus points are off, and put back at tab
                // index 2 when they are on; the Contains checks keep these steps safe to repeat.
                if (tabControl1.TabPages.Contains(tabPageMoreHeader2))
                    tabControl1.TabPages.Remove(tabPageMoreHeader2);
            }
            else if (!tabControl1.TabPages.Contains(tabPageMoreHeader2))
                tabControl1.TabPages.Insert(2, tabPageMoreHeader2);

            barButtonItem18.Visibility = controller.MultiDimensionalPriceBook.Enable ? BarItemVisibility.Always : BarItemVisibility.Never;
            bchkReallocateByProject.Visibility = controller.Department.Enable || controller.Project.Enable ? BarItemVisibility.Always : BarItemVisibility.Never;
            sbtnItemPackage.Visible = (controller.ItemPackage.Enable);
            // These cached flags let other handlers check module state without going back to the
            // controller.
            myIsItemPackageEnable = controller.ItemPackage.Enable;
            scanBarcodeControl1.EnableItemPackage = controller.ItemPackage.Enable;
            lblSalesLocation.Visible = controller.MultiLocationStock.Enable;
            lookUpEdit_SalesLocation.Visible = controller.MultiLocationStock.Enable;
            myIsSerialNoEnable = controller.SerialNo.Enable;
            lkpEdtBonusPointAccNo.Visible = controller.BonusPoint.Enable;
            label10.Visible = controller.BonusPoint.Enable;
            myIsBonusPointEnable = controller.BonusPoint.Enable;
            // Detail-level bonus point handling depends only on the calculation method, not on
            // whether the bonus point module is enabled.
            myIsDetailBonusPointEnable = allowCalcBonusPoint;
            panelLocalNetTotal.Visible = controller.MultiCurrency.Enable;
            panelFooter4_Tax.Visible = UseTaxType;

            // The focused-row handler is called again by hand so that controls that depend on the
            // current row follow the new module settings; when no data row is focused, this is
            // skipped.
            if (gvDetail.FocusedRowHandle >= 0)
                gvDetail_FocusedRowChanged(gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));

            // The tax currency rate controls and the footer layout are rearranged last, after
            // every panel's visibility has been decided.
            this.ToTaxCurrencyRateAdjustment();

            this.FooterAdjustment();
        }

        #endregion


        #region Form Control Data Binding

        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            // Rate uses the Quantity category, not CurrencyRate; the CurrencyRate category applies
            // only to CurrencyRate and ToTaxCurrencyRate.
            formControlUtil.AddField("Rate", "Quantity");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("SubQty", "Quantity");
            formControlUtil.AddField("SmallestQty", "Quantity");
            formControlUtil.AddField("UnitPrice", "Price");
            formControlUtil.AddField("SmallestUnitPrice", "Price");
            formControlUtil.AddField("DiscountAmt", "Currency");
            formControlUtil.AddField("SubTotal", "Currency");
            formControlUtil.AddField("LocalSubTotal", "Currency");
            formControlUtil.AddField("SubTotalExTax", "Currency");
            formControlUtil.AddField("LocalTotalCost", "Currency");
            formControlUtil.AddField("Tax", "Currency");
            formControlUtil.AddField("TotalExTax", "Currency");
            formControlUtil.AddField("SubTotalWithTax", "Currency");
            formControlUtil.AddField("ExTax", "Currency");
            formControlUtil.AddField("LocalTax", "Currency");
            formControlUtil.AddField("TaxCurrencyTax", "Currency");
            formControlUtil.AddField("FOCQty", "Quantity");
            formControlUtil.AddField("LocalNetTotal", "Currency");
            formControlUtil.AddField("NetTotal", "Currency");
            formControlUtil.AddField("Outstanding", "Currency");
            formControlUtil.AddField("Footer1Amt", "Currency");
            formControlUtil.AddField("Footer2Amt", "Currency");
            formControlUtil.AddField("Footer3Amt", "Currency");
            // Footer parameter fields have their own per-footer categories instead of a shared
            // numeric one.
            formControlUtil.AddField("Footer1Param", "SalesFooter1Param");
            formControlUtil.AddField("Footer2Param", "SalesFooter2Param");
            formControlUtil.AddField("Footer3Param", "SalesFooter3Param");
            formControlUtil.AddField("Total", "Currency");
            formControlUtil.AddField("CurrencyRate", "CurrencyRate");
            formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
            formControlUtil.AddField("SalesExemptionExpiryDate", "Date");
            formControlUtil.AddField("DocDate", "Date");
            formControlUtil.AddField("TotalBonusPoint", "MemberPoint");
            formControlUtil.AddField("BonusPoint", "MemberPoint");
            formControlUtil.AddField("DeliveryDate", "Date");
            formControlUtil.AddField("YourPODate", "Date");
            formControlUtil.AddField("OurDODate", "Date");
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


            // The change amount editor is set up directly with the Currency format, apart from the
            // field-name mapping.
            formControlUtil.SetupRepositoryItem(textEditChanges.Properties, "Currency");
            // InitControls has to come after every AddField call, because it applies the
            // registered categories to the controls on this form.
            formControlUtil.InitControls(this);

            // Tooltips are read from the localizer, so they follow the current language.
            sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.AddDetail);
            sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.InsertBefore);
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.RemoveDetail);
            sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Up);
            sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Down);
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Undo);
            sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.SelectAll);
            sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.RangeSet);
            sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.ItemSearch);
            sbtnItemPackage.ToolTip = Localizer.GetString(BaseStringId.ItemPackageWindow);
            sbtnFindDebtor.ToolTip = Localizer.GetString(BaseStringId.FindDebtor);
            sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.ShowInstantInformation);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.CancelChanges);
            sbtnLeftIndent.ToolTip = Localizer.GetString(BaseStringId.LeftIndent);
            sbtnRightIndent.ToolTip = Localizer.GetString(BaseStringId.RightIndent);
            sbtnFontStyle.ToolTip = Localizer.GetString(BaseStringId.FontStyle);
            sbtnSerialNo.ToolTip = Localizer.GetString(BaseStringId.SerialNo);
            sbtnDiscount.ToolTip = Localizer.GetString(BaseStringId.DiscountFormula);
            sbtnGroupTotal.ToolTip = Localizer.GetString(BaseStringId.GroupTotal);
        }

        #endregion


        #region Form Initialize and Customization

        private void FormInitialize()
        {
            if (myCashSale != null)
            {
                CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormInitializeEventArgs customizeArgs = new CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormInitializeEventArgs(myCashSale, this.panelHeader, this.gridControlDetail, this.tabControl1);
                // This call takes a sender and an argument, which differs from the one-argument
                // OnFormInitialize call in the constructor.
                myCashSale.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), customizeArgs.GetType() }, new Object[] { this, customizeArgs });
            }
        }

        #endregion


        #region HashTable
        private void InitHashTables()
        {
            // Detail columns treated as display columns: item code, UOM, location, project,
            // department and batch number.
            myDisplayColumnsHashTable = new Hashtable();
            myDisplayColumnsHashTable.Add("ItemCode", "");
            myDisplayColumnsHashTable.Add("UOM", "");
            myDisplayColumnsHashTable.Add("Location", "");
            myDisplayColumnsHashTable.Add("ProjNo", "");
            myDisplayColumnsHashTable.Add("DeptNo", "");
            myDisplayColumnsHashTable.Add("BatchNo", "");

            // Detail columns that the grid's custom cell drawing leaves to the default drawing.
            myNoCustomDrawCellColumnsHashTable = new Hashtable();
            myNoCustomDrawCellColumnsHashTable.Add("FurtherDescription", "");
            myNoCustomDrawCellColumnsHashTable.Add("ForConsignment", "");
            myNoCustomDrawCellColumnsHashTable.Add("Transferable", "");
            myNoCustomDrawCellColumnsHashTable.Add("AddToSubTotal", "");
            myNoCustomDrawCellColumnsHashTable.Add("PrintOut", "");
            myNoCustomDrawCellColumnsHashTable.Add("MainItem", "");

        }
        #endregion


    }
}
