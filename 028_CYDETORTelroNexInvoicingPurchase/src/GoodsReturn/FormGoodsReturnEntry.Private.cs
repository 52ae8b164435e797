/*
 * Prepares the goods return entry form: it binds a GoodsReturn document to the header and detail
 * grids, applies tax-type captions and number formats, restores and saves user preferences, and
 * shows or hides grid columns and panels by enabled module and the user's cost-viewing right.
 * SetGoodsReturn is the main path. For a new document object it stores the document and its
 * command, binds the data, calls InitTaxType, sets up UDFs and the interface, starts the auto-save
 * timer, and finally runs the "OnDataBinding" script methods.
 * SetModuleFeatureAndControlAccessRight rewrites column visibility only when registry timestamps
 * are newer than the saved grid layouts. Shared state includes myGoodsReturn,
 * myGoodsReturnCommand, myFilterOption and the two grid layout objects.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Localization;
using DevExpress.Utils;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Inquiry;
using DevExpress.XtraTab;
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.TelroNex.Authentication;
using System.Text;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.LicenseControl;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
    public partial class FormGoodsReturnEntry
    {
        /// <summary>
        /// Links the footer tax controls and the tax captions to the current command. The three
        /// footer tax-type and tax-rate editor pairs, with their labels, are shown or hidden
        /// together. When a display name is set, tax column captions in both grids and the footer
        /// labels are rebuilt from localized strings.
        /// </summary>
        private void InitTaxType()
        {
            // Reads myGoodsReturnCommand throughout, so it returns before touching any control
            // until SetGoodsReturn has assigned a document; the inclusive-tax check box at the end
            // is skipped in that case too.
            if (myGoodsReturnCommand == null) return;
            
            CYDETOR.Data.DBRegistry.Create(this.myDBSetting);

            // Read once so all twelve footer controls below get the same visibility.
            bool useTaxType = myGoodsReturnCommand.UseTaxType;
            labelTaxTypeFooter1.Visible = useTaxType;
            lookUpEdit_TaxTypeFooter1.Visible = useTaxType;
            labelTaxTypeFooter2.Visible = useTaxType;
            lookUpEdit_TaxTypeFooter2.Visible = useTaxType;
            labelTaxTypeFooter3.Visible = useTaxType;
            lookUpEdit_TaxTypeFooter3.Visible = useTaxType;


            labelTaxRateFooter1.Visible = useTaxType;
            textEditFooter1TaxRate.Visible = useTaxType;
            labelTaxRateFooter2.Visible = useTaxType;
            textEditFooter2TaxRate.Visible = useTaxType;
            labelTaxRateFooter3.Visible = useTaxType;
            textEditFooter3TaxRate.Visible = useTaxType;


            // Both conditions must hold; with tax type off or an empty display name, every caption
            // and label keeps whatever text it already had.
            if (useTaxType && myGoodsReturnCommand.TaxTypeDisplayName.Length > 0)
            {
                // Built once and reused for both tax-type columns and all three footer tax-type
                // labels, so those five captions always match.
                string taxTypeFooterDisplayName = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCodeDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);

                colTaxType.Caption = taxTypeFooterDisplayName;
                colTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);
                colTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);
                colLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);
                colTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);
                colLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);

                // The colDetail columns are the second set, the ones the package-grid branch of
                // SetModuleFeatureAndControlAccessRight manages, and they get the same captions as
                // the main grid's columns.
                colDetailTaxType.Caption = taxTypeFooterDisplayName;
                colDetailTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);
                colDetailTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);
                colDetailLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);
                colDetailTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);
                colDetailLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);


                // Unlike the other captions, this label takes the raw display name without a
                // localized format.
                labelTax.Text = myGoodsReturnCommand.TaxTypeDisplayName;
                labelTaxTypeFooter1.Text = taxTypeFooterDisplayName;
                labelTaxTypeFooter2.Text = taxTypeFooterDisplayName;
                labelTaxTypeFooter3.Text = taxTypeFooterDisplayName;

                // All three footer rate labels share one format, so they read the same.
                labelTaxRateFooter1.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);
                labelTaxRateFooter2.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);
                labelTaxRateFooter3.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myGoodsReturnCommand.TaxTypeDisplayName);

                labelToTaxCurrency.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyCode, myGoodsReturnCommand.TaxTypeDisplayName);
                labelToTaxCurrencyRate.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyRate, myGoodsReturnCommand.TaxTypeDisplayName);
            }

            // Depends only on the access right, not on whether tax type is in use.
            ckEdtInclusiveTax.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_SAL_DOC_INCLUSIVE_TAX.ToString());
        }
        
        /// <summary>
        /// Assigns each data field name a format category ("Quantity", "PurchasePrice", "Currency",
        /// "Percent", "Date", "CurrencyRate" or a per-footer parameter category), then applies the
        /// mapping to the form's controls in one InitControls(this) call after all registrations.
        /// The last part sets localized tooltips on the action buttons.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting);
            // "Rate" is formatted as a quantity, not as a currency rate; exchange rates use the
            // separate "CurrencyRate" category below.
            formControlUtil.AddField("Rate", "Quantity");
            formControlUtil.AddField("Qty", "Quantity");
            formControlUtil.AddField("SubQty", "Quantity");
            formControlUtil.AddField("SmallestQty", "Quantity");
            // Unit prices use their own purchase-price category, not "Currency", so they can carry
            // a different precision from amounts.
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
            formControlUtil.AddField("Footer1Amt", "Currency");
            formControlUtil.AddField("Footer2Amt", "Currency");
            formControlUtil.AddField("Footer3Amt", "Currency");
            // Each footer parameter has its own category, so the three footers can be formatted
            // independently.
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
            formControlUtil.AddField("ExtraDiscountAmt", "Currency");
            formControlUtil.AddField("TaxRate", "Percent");
            formControlUtil.AddField("Footer1TaxRate", "Percent");
            formControlUtil.AddField("Footer2TaxRate", "Percent");
            formControlUtil.AddField("Footer3TaxRate", "Percent");

            formControlUtil.InitControls(this);

            // Tooltips come from the localizer, so they follow the active language, not designer
            // text.
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Tooltip_DeleteDTL);
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Tooltip_Undo);
            sbtnFindCreditor.ToolTip = Localizer.GetString(BaseStringId.Tooltip_FindCreditor);
            sbtnSave.ToolTip = Localizer.GetString(BaseStringId.Tooltip_Save);
            sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.Tooltip_SaveAndPreview);
            sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.Tooltip_SaveAndPrint);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Tooltip_Cancel);
        }

        /// <summary>
        /// Captures the keep-after-save check box, the footer panel height and whether the window
        /// is maximized, and stores them under "FormGTEntry.setting". LoadLocalSetting reads the
        /// same key, so a rename must change both methods.
        /// </summary>
        private void SaveLocalSetting()
        {
            GoodsReturnSetting setting = new GoodsReturnSetting();
            setting.CheckKeepAfterSave = this.chkedtSaveNew.Checked;
            setting.InstantInfoHeight = this.panelFooter_Parent.Height;
            // Stored as a flag, so a minimized window and a normal window both save false.
            setting.MaximizeWindow = this.WindowState == FormWindowState.Maximized;
            PersistenceUtil.SaveUserSetting(setting, "FormGTEntry.setting");
        }

        /// <summary>
        /// Restores preferences saved by SaveLocalSetting. Only the keep-after-save check box and
        /// the maximized state are applied here.
        /// </summary>
        private void LoadLocalSetting()
        {
            GoodsReturnSetting setting;
            // Any exception while loading or casting the stored object is treated as no setting,
            // so a missing or unreadable file leaves the form's current state unchanged.
            try
            {
                setting = (GoodsReturnSetting)PersistenceUtil.LoadUserSetting("FormGTEntry.setting");
            }
            catch
            {
                setting = null;
            }
            if (setting != null)
            {
                chkedtSaveNew.Checked = setting.CheckKeepAfterSave;
                // Only ever maximizes; a saved false does not change the window state.
                if (setting.MaximizeWindow == true)
                    WindowState = FormWindowState.Maximized;
            }
        }

        /// <summary>
        /// Compares by reference, so passing the same instance again does nothing; a full
        /// re-initialisation needs a different document object. The steps run in a set order
        /// because later ones read the command, the bound data and the focused row that earlier
        /// ones set.
        /// </summary>
        private void SetGoodsReturn(GoodsReturn goodsReturn)
        {
            if (this.myGoodsReturn != goodsReturn)
            {
                // Clears the doc-no format selection before rebinding; SetDocNoFormatName later
                // sets it from the new document.
                this.luEdtDocNoFormat.EditValue = null;

                this.myGoodsReturn = goodsReturn;
                // Must come before InitTaxType and the other steps that read myGoodsReturnCommand.
                this.myGoodsReturnCommand = this.myGoodsReturn.GoodsReturnCommand;
                this.MasterDataBinding();
                this.gridControlDetail.DataSource = this.myGoodsReturn.DataViewDetail;
                // Keeps detail rows in ascending Seq order no matter how the data view is ordered.
                this.gvDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

                // The keep-after-save option applies only to new documents and only when the edit
                // option allows it.
                this.chkedtSaveNew.Visible = myGoodsReturn.Action == Action.New && myEditOption.ShowProceedNewGoodsReturn;

                this.InitTaxType();

                // Set UDF
                UDFUtil myUDFUtil = new UDFUtil(this.myDBSetting);
                // The same "GTDTL" UDF set goes on both the detail and package grids, and the tab
                // control gets the "GT" set bound to the master table.
                myUDFUtil.SetupGrid(this.gvDetail, "GTDTL");
                myUDFUtil.SetupGrid(this.gvPackageDetail, "GTDTL");
                myUDFUtil.SetupTabControl(this.tabControl1, "GT", this.myGoodsReturn.DataTableMaster);

                // Setup control states
                this.SetupFormInterface();

                // Refresh LookUpEdits
                this.RefreshLookupEdit();

                // Setup Undo/Redo manager
                this.InitUndoManager();

                this.InitDelegate();

                this.SetCreditorCodeEditable();

                // Calls the focused-row handler directly so row-dependent controls match the new
                // data. With exactly one row it passes handle 0 as both old and new row; otherwise
                // it passes the view's current focused handle twice.
                if (gvDetail.DataRowCount == 1)
                    gvDetail_FocusedRowChanged(null,
                        new FocusedRowChangedEventArgs(0, 0));
                else
                    gvDetail_FocusedRowChanged(null,
                    new FocusedRowChangedEventArgs(
                    this.gvDetail.FocusedRowHandle,
                    this.gvDetail.FocusedRowHandle));

                // The auto save interval is set in seconds and the timer takes milliseconds; for
                // example 30 seconds gives 30000. A setting of 0 leaves the timer off.
                this.mySaveInKIV = false;
                if (CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds > 0)
                {
                    timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                    timer1.Enabled = true;
                }
                else
                    timer1.Enabled = false;

                // A new filter option is created for each document and kept in the form's Tag with
                // the document and detail view.
                myFilterOption = new MyFilterOption();
                myFilterOption.Document = this.myGoodsReturn;
                myFilterOption.GridView = this.gvDetail;
                this.Tag = this.myFilterOption;

                // When the registry flag is set, the more-header tab page is excluded from filter
                // tabbing.
                if (myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.DoNotTabIntoMoreHeader()))
                    myFilterOption.SetNoFilterTabPage("tabPageMoreHeader");

                // The indent and font-style buttons appear only when the command allows font
                // styles.
                sbtnLeftIndent.Visible = myGoodsReturnCommand.UseFontStyleInInvoicing;
                sbtnRightIndent.Visible = myGoodsReturnCommand.UseFontStyleInInvoicing;
                sbtnFontStyle.Visible = myGoodsReturnCommand.UseFontStyleInInvoicing;

                // The currency lookup is filtered by the document's currency code, and the branch
                // address lookup by the text now in the creditor code editor.
                this.myPurchaseCurrencyLookupEditBuilder.FilterCurrency(this.myGoodsReturn.CurrencyCode);

                this.myBranchAddressLookupEdit.FilterBranch(this.lookUpEditCreditorCode.Text);

                // Save-and-preview and save-and-print are enabled by two separate access rights,
                // so a user may have one without the other.
                sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_DOC_REPORT_PREVIEW");
                sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GT_DOC_REPORT_PRINT");

                this.lookUpEditDisplayTerm.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.MODULE_ENABLE_PAYMENT_TERM.ToString());

                this.SetDocNoFormatName(this.myGoodsReturn.DocNoFormatName);

                // Cached on the form when the document is bound.
                myIsAllowRunTaxType = myGoodsReturn.IsAllowRunTaxType;

                this.FormInitialize();

                // One event args object goes first to the form's script object, then to the
                // document's, so the document script runs after the form script and sees any
                // changes it made.
                FormDataBindingEventArgs fe = new FormDataBindingEventArgs(this, this.myGoodsReturn);
                myScriptObject.RunMethod("OnDataBinding", new Type[] { fe.GetType() }, new object[] { fe });
                this.myGoodsReturn.ScriptObject.RunMethod("OnDataBinding", new Type[] { fe.GetType() }, new object[] { fe });
            }
        }

        /// <summary>
        /// Rewrites grid column visibility only when the matching registry timestamp is newer than
        /// the saved layout. For example, module update 500 against layout 300 refreshes, and both
        /// at 0 also refreshes. Module update 0 against layout 300 leaves the saved layout alone,
        /// so user column choices survive until settings change again. Panels, the package level
        /// and footer adjustments are applied on every call.
        /// </summary>
        private void SetModuleFeatureAndControlAccessRight(ModuleController controller)
        {

            DBRegistry registry = DBRegistry.Create(myDBSetting);
            // Express edition always counts as having the cost-viewing right.
            bool viewCost = myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST") || ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has;

            bool useTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

            long moduleLastUpdate = registry.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.ModuleLastUpdate());
            bool moduleRefreshGrid = moduleLastUpdate > myGridLayout.LastUpdate || (moduleLastUpdate == 0 && myGridLayout.LastUpdate == 0);
            bool moduleRefreshPackageGrid = moduleLastUpdate > myPackageGridLayout.LastUpdate || (moduleLastUpdate == 0 && myPackageGridLayout.LastUpdate == 0);
            if (moduleRefreshGrid == true)
            {
                // VisibleIndex -1 hides the column; the stored my...VisibleIndex fields put it
                // back in its place when the module is enabled.
                colLocation.VisibleIndex = controller.MultiLocationStock.Enable ? myColLocationVisibleIndex : -1;
                colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;

                colProjNo.VisibleIndex = controller.Project.Enable ? myColProjNoVisibleIndex : -1;
                colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;

                colDeptNo.VisibleIndex = controller.Department.Enable ? myColDeptNoVisibleIndex : -1;
                colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

                // FOC and serial number columns are only ever hidden here, never forced visible,
                // so with the module enabled the user's own visibility choice is kept.
                if (controller.FOC.Enable == false && colFOCQty.Visible == true)
                    colFOCQty.Visible = false;
                colFOCQty.OptionsColumn.ShowInCustomizationForm = controller.FOC.Enable;

                colBatchNo.VisibleIndex = controller.BatchNo.Enable ? myColBatchNoVisibleIndex : -1;
                colBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;

                if (controller.SerialNo.Enable == false && colSerialNoList.Visible == true)
                    colSerialNoList.Visible = false;
                colSerialNoList.OptionsColumn.ShowInCustomizationForm = controller.SerialNo.Enable;

                // In express edition, the user UOM column moves to position 4 with the fixed
                // caption "UOM", and the base UOM column is hidden and removed from customization.
                if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has == true)
                {
                    colUserUOM.VisibleIndex = 4;
                    colUserUOM.Caption = "UOM";
                    colUOM.VisibleIndex = -1;
                    colUOM.OptionsColumn.ShowInCustomizationForm = false;
                }
            }

            if (moduleRefreshPackageGrid == true)
            {
                if (controller.Project.Enable == false && colDetailProjNo.Visible == true)
                    colDetailProjNo.Visible = false;
                colDetailProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;


                if (controller.Department.Enable == false && colDetailDeptNo.Visible == true)
                    colDetailDeptNo.Visible = false;
                colDetailDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

                // Unlike project and department, the package batch column is set visible whenever
                // the module is enabled.
                colDetailBatchNo.Visible = controller.BatchNo.Enable;
                colDetailBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;

            }

            long accessRightLastUpdate = registry.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.AccessRightLastUpdate());
            bool accessRightRefreshGrid = accessRightLastUpdate > myGridLayout.LastUpdate || (accessRightLastUpdate == 0 && myGridLayout.LastUpdate == 0);
            bool accessRightRefreshPackageGrid = accessRightLastUpdate > myPackageGridLayout.LastUpdate || (accessRightLastUpdate == 0 && myPackageGridLayout.LastUpdate == 0);
            if (accessRightRefreshGrid)
            {
                // Unit price, discount and subtotal are set straight from viewCost, while their
                // companion columns (smallest unit price, discount amount, subtotal ex tax) are
                // only ever hidden.
                colUnitPrice.Visible = viewCost;
                if (!viewCost && colSmallestUnitPrice.Visible == true)
                    colSmallestUnitPrice.Visible = false;

                colDiscount.Visible = viewCost;
                if (!viewCost && colDiscountAmt.Visible == true)
                    colDiscountAmt.Visible = false;

                colSubTotal.Visible = viewCost;
                if (!viewCost && colSubTotalExTax.Visible == true)
                    colSubTotalExTax.Visible = false;

                colUnitPrice.OptionsColumn.ShowInCustomizationForm = viewCost;
                colSmallestUnitPrice.OptionsColumn.ShowInCustomizationForm = viewCost;
                colDiscount.OptionsColumn.ShowInCustomizationForm = viewCost;
                colDiscountAmt.OptionsColumn.ShowInCustomizationForm = viewCost;
                colSubTotal.OptionsColumn.ShowInCustomizationForm = viewCost;
                colSubTotalExTax.OptionsColumn.ShowInCustomizationForm = viewCost;
            }

            if (accessRightRefreshPackageGrid)
            {
                colDetailUnitPrice.Visible = viewCost;
                colDetailUnitPrice.OptionsColumn.ShowInCustomizationForm = viewCost;
            }

            // Runs when either timestamp check asks for a refresh. Because it comes after the
            // access-right block, its assignment to colSubTotalExTax is the one that stands: with
            // viewCost true and useTaxType false, the column ends hidden.
            if (moduleRefreshGrid || accessRightRefreshGrid)
            {
                // The non-short-circuit & on booleans gives the same result as && here.
                colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = controller.MultiCurrency.Enable & viewCost;
                if (!viewCost && colLocalSubTotal.Visible == true)
                    colLocalSubTotal.Visible = false;

                colTaxType.Visible = useTaxType;
                colTaxRate.Visible = useTaxType;
                colTax.Visible = viewCost & useTaxType;
                colSubTotalExTax.Visible = viewCost & useTaxType;
                colSubTotalWithTax.Visible = viewCost & useTaxType;

                // These are hidden only when cost viewing and tax type are both off; local tax
                // columns also need multi-currency to be off.
                if (!viewCost && !useTaxType && colTaxableAmt.Visible == true)
                    colTaxableAmt.Visible = false;

                if (!viewCost && !useTaxType && colTaxAdjustment.Visible == true)
                    colTaxAdjustment.Visible = false;

                if (!viewCost && !useTaxType && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && colLocalTax.Visible == true)
                    colLocalTax.Visible = false;

                if (!viewCost && !useTaxType && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && colLocalTaxAdjustment.Visible == true)
                    colLocalTaxAdjustment.Visible = false;


                colTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colTax.OptionsColumn.ShowInCustomizationForm = viewCost & useTaxType;
                colSubTotalExTax.OptionsColumn.ShowInCustomizationForm = viewCost & useTaxType;
                colSubTotalWithTax.OptionsColumn.ShowInCustomizationForm = viewCost & useTaxType;
                colTaxableAmt.OptionsColumn.ShowInCustomizationForm = viewCost & useTaxType;
                colTaxAdjustment.OptionsColumn.ShowInCustomizationForm = viewCost & useTaxType;
                colLocalTax.OptionsColumn.ShowInCustomizationForm = viewCost & useTaxType && ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
                colLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = viewCost & useTaxType && ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;

                // Records the adjusted columns and captions as the grid's default layout.
                if (myGridLayout != null)
                    myGridLayout.SaveDefaultLayoutAndCaption();
            }

            if (moduleRefreshPackageGrid || accessRightRefreshPackageGrid)
            {
                colDetailTaxType.Visible = useTaxType;
                colDetailTaxType.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colDetailTaxRate.Visible = useTaxType;
                colDetailTaxRate.OptionsColumn.ShowInCustomizationForm = useTaxType;
                colDetailTax.Visible = viewCost & useTaxType;
                colDetailTax.OptionsColumn.ShowInCustomizationForm = viewCost & useTaxType;
                colDetailTaxableAmt.Visible = viewCost & useTaxType;
                colDetailTaxableAmt.OptionsColumn.ShowInCustomizationForm = viewCost & useTaxType;
                colDetailTaxAdjustment.Visible = viewCost & useTaxType;
                colDetailTaxAdjustment.OptionsColumn.ShowInCustomizationForm = viewCost & useTaxType;
                if (!viewCost && !useTaxType && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && colDetailLocalTax.Visible == true)
                    colDetailLocalTax.Visible = false;
                colDetailLocalTax.OptionsColumn.ShowInCustomizationForm = viewCost && useTaxType && ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
                if (!viewCost && !useTaxType && !ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable && colDetailLocalTaxAdjustment.Visible == true)
                    colDetailLocalTaxAdjustment.Visible = false;
                colDetailLocalTaxAdjustment.OptionsColumn.ShowInCustomizationForm = viewCost && useTaxType && ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;

                if (myPackageGridLayout != null)
                    myPackageGridLayout.SaveDefaultLayoutAndCaption();

                // Resetting OptionsView returns all the package view's display options to their
                // defaults, and the group panel is then turned off again.
                gvPackageDetail.OptionsView.Reset();
                gvPackageDetail.OptionsView.ShowGroupPanel = false;

            }

            // The package level appears when the module is enabled or when the document already
            // holds package rows, so existing package data stays viewable with the module off.
            // Nodes are cleared first so repeated calls never add the relation twice.
            if ((controller.ItemPackage.Enable || (myGoodsReturn != null && myGoodsReturn.DataTablePackageDetail.Rows.Count > 0)))
            {
                this.gridControlDetail.LevelTree.Nodes.Clear();
                this.gridControlDetail.LevelTree.Nodes.Add("PackageDetailRelationship", this.gvPackageDetail);
                gvDetail.OptionsView.ShowDetailButtons = true;
            }
            else
            {
                this.gridControlDetail.LevelTree.Nodes.Clear();
                gvDetail.OptionsView.ShowDetailButtons = false;
            }

            this.myIsItemPackageEnable = controller.ItemPackage.Enable;
            // Total panels follow viewCost on every call, whatever the layout timestamps; the
            // local net total also needs multi-currency.
            this.panelTotal.Visible = viewCost;
            this.panelFooter4_Tax.Visible = viewCost & useTaxType;
            this.panelNetTotal.Visible = viewCost;
            this.panelLocalNetTotal.Visible = viewCost && controller.MultiCurrency.Enable;

            lblPurchaseLocation.Visible = controller.MultiLocationStock.Enable;
            this.lookUpEdit_PurchaseLocation.Visible = controller.MultiLocationStock.Enable;

            this.myIsSerialNoEnable = controller.SerialNo.Enable;


            // The focused-row handler is refreshed only for a valid data row, so controls pick up
            // the changed module flags.
            if (this.gvDetail.FocusedRowHandle >= 0)
                this.gvDetail_FocusedRowChanged(null,
                    new FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));

            // Footer and tax-currency layout is redone last, after the panel visibility above has
            // been set.
            this.ToTaxCurrencyRateAdjustment();

            this.FooterAdjustment();

            ShowDocNoFormatLookupEdit();
                 
        }

        /// <summary>
        /// Runs four layout adjustments in a fixed order. The first two also run at the end of
        /// SetModuleFeatureAndControlAccessRight.
        /// </summary>
        private void SetupFormInterface()
        {
            this.ToTaxCurrencyRateAdjustment();
            this.FooterAdjustment();
            this.ButtonAdjustment();
            this.WindowCaptionAdjustment();
        }
    }
}
