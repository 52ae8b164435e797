/*
 * Part of the purchase order entry form: it binds a PurchaseOrder document to the form and
 * prepares the form's controls around it. SetPurchaseOrder is the entry point. It stores the
 * document and its PurchaseOrderCommand in shared fields, then runs the setup in a fixed order:
 * data binding, tax-type captions, UDF grid columns, lookups, undo, delegates, autosave timer,
 * access rights, rounding options, and finally script hooks. InitTaxType reads
 * myPurchaseOrderCommand, so that field must be assigned before it runs. SaveLocalSetting and
 * LoadLocalSetting store and read the same per-user file, which holds the checkbox state, footer
 * height and maximized state.
 */
#region IMPORT
using System.Text;
using System.Collections;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTab;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.ImportExport;
using CYDETOR.TelroNex.Authentication;
using System.Data.SqlClient;
using System.Data;
using System.Drawing;
using DevExpress.XtraPivotGrid;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Data;
using CYDETOR.Localization;
#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder
{
    public partial class FormPurchaseOrderEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Writes an activity stream entry under the "PO" module with the document key, but only
        /// for the two view actions. Any other action, such as add or edit, logs nothing here. The
        /// message is localized with the login user ID and the document number.
        /// </summary>
        private void LogActivity(CYDETOR.Data.DBSetting dbSetting, PurchaseOrder purchaseOrder)
        {
            // ViewFromEditMode is tested before plain View, and each produces its own message
            // string.
            if (purchaseOrder.Action == Action.ViewFromEditMode)
            {
                ActivityStream.Activity.Log(dbSetting, "PO", purchaseOrder.DocKey, 0, Localizer.GetString(PurchaseOrderString.ViewPurchaseOrderInEditMode, myUserAuthentication.LoginUserID, purchaseOrder.DocNo), "");
            }
            else if (purchaseOrder.Action == Action.View)
            {
                ActivityStream.Activity.Log(dbSetting, "PO", purchaseOrder.DocKey, 0, Localizer.GetString(PurchaseOrderString.ViewPurchaseOrder, myUserAuthentication.LoginUserID, purchaseOrder.DocNo), "");
            }
        }
        /// <summary>
        /// Builds two Hashtables that act as sets of grid field names: only the keys matter, and
        /// every value is an empty string. Hashtable.Add throws ArgumentException on a duplicate
        /// key, so a name listed twice would fail here. Calling the method again replaces both
        /// tables with fresh ones.
        /// </summary>
        private void InitHashTables()
        {
            //Display code column
            myDisplayColumnsHashTable = new Hashtable();
            // Field names of the code-type columns: item, UOM, location, project and department.
            myDisplayColumnsHashTable.Add("ItemCode", "");
            myDisplayColumnsHashTable.Add("UOM", "");
            myDisplayColumnsHashTable.Add("Location", "");
            myDisplayColumnsHashTable.Add("ProjNo", "");
            myDisplayColumnsHashTable.Add("DeptNo", "");

            //No Custom Draw Cell columns
            myNoCustomDrawCellColumnsHashTable = new Hashtable();
            // Field names that are kept out of custom cell drawing, mostly flag and long-text
            // columns.
            myNoCustomDrawCellColumnsHashTable.Add("FurtherDescription", "");
            myNoCustomDrawCellColumnsHashTable.Add("ForConsignment", "");
            myNoCustomDrawCellColumnsHashTable.Add("Transferable", "");
            myNoCustomDrawCellColumnsHashTable.Add("AddToSubTotal", "");
            myNoCustomDrawCellColumnsHashTable.Add("PrintOut", "");
            myNoCustomDrawCellColumnsHashTable.Add("MainItem", "");
        }
        /// <summary>
        /// Does nothing until a document is assigned. Otherwise it hands the document's script the
        /// form plus the header panel, detail grid and tab control, so the script can change them.
        /// SetPurchaseOrder calls this after all built-in setup and before the OnDataBinding
        /// scripts.
        /// </summary>
        private void FormInitialize()
        {
            if (myPurchaseOrder != null)
            {
                CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder.FormInitializeEventArgs args = new CYDETOR.TelroNex.Invoicing.Purchase.PurchaseOrder.FormInitializeEventArgs(myPurchaseOrder, this.panelHeader, gridControlDetail, tabControl1);
                // The Type array picks the script method whose signature is (object,
                // FormInitializeEventArgs). The form itself is passed as the sender.
                myPurchaseOrder.ScriptObject.RunMethod("OnFormInitialize", new System.Type[] { typeof(object), args.GetType() }, new object[] { this, args });
            }            
        }
        /// <summary>
        /// Shows or hides the tax-type and tax-rate editors of all three footers as one group.
        /// Captions are renamed only when a tax display name is configured; otherwise the designer
        /// captions stay as they are.
        /// </summary>
        private void InitTaxType()
        {
            if (myPurchaseOrderCommand == null)
            {
                // The command comes from the bound document, so before SetPurchaseOrder has run
                // there is nothing to configure.
                return;
            }
            bool useTaxType = myPurchaseOrderCommand.UseTaxType;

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

            // Thanks to short-circuiting, the display name is only read when tax types are in use.
            // An empty name leaves every caption unchanged.
            if (useTaxType && myPurchaseOrderCommand.TaxTypeDisplayName.Length > 0)
            {
                // This formatted caption is computed once and reused for the master and detail tax
                // type columns and for the three footer labels.
                string taxCodeDisplayName = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCodeDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.colTaxType.Caption = taxCodeDisplayName;
                this.colTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.colTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.colLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.colTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.colLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.colDetailTaxType.Caption = taxCodeDisplayName;
                this.colDetailTaxRate.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.colDetailTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.colDetailLocalTax.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.colDetailTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxAdjustmentDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.colDetailLocalTaxAdjustment.Caption = Localizer.GetString(PurchaseCommonStringId.InfoMessage_LocalTaxAdjustmentDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                // This label gets the raw display name rather than a localized format string.
                this.labelTax.Text = myPurchaseOrderCommand.TaxTypeDisplayName;

                this.labelTaxTypeFooter1.Text = taxCodeDisplayName;
                this.labelTaxTypeFooter2.Text = taxCodeDisplayName;
                this.labelTaxTypeFooter3.Text = taxCodeDisplayName;

                this.labelTaxRateFooter1.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.labelTaxRateFooter2.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.labelTaxRateFooter3.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxRateDisplayName, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.labelToTaxCurrency.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyCode, myPurchaseOrderCommand.TaxTypeDisplayName);
                this.labelToTaxCurrencyRate.Text = Localizer.GetString(PurchaseCommonStringId.InfoMessage_TaxCurrencyRate, myPurchaseOrderCommand.TaxTypeDisplayName);
            }
            // This runs whether or not tax types are used: the inclusive-tax checkbox follows the
            // user's access right alone.
            this.ckEdtInclusiveTax.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.PurchasePO_IncusiveTax.ToString());
        }
        /// <summary>
        /// Registers each bound field name with a format category (Quantity, PurchasePrice,
        /// Currency, CurrencyRate, Date, Percent or a footer parameter). InitControls then applies
        /// these formats to the form's controls, so every AddField call must come before it.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting);
            util.AddField("Rate", "Quantity");
            util.AddField("Qty", "Quantity");
            util.AddField("SubQty", "Quantity");
            util.AddField("SmallestQty", "Quantity");
            util.AddField("UnitPrice", "PurchasePrice");
            util.AddField("SmallestUnitPrice", "PurchasePrice");
            util.AddField("DiscountAmt", "Currency");
            util.AddField("SubTotal", "Currency");
            util.AddField("LocalSubTotal", "Currency");
            util.AddField("SubTotalExTax", "Currency");
            util.AddField("SubTotalWithTax", "Currency");
            util.AddField("Tax", "Currency");
            util.AddField("ExTax", "Currency");
            util.AddField("LocalTax", "Currency");
            util.AddField("TaxCurrencyTax", "Currency");
            util.AddField("FOCQty", "Quantity");
            util.AddField("LocalNetTotal", "Currency");
            util.AddField("NetTotal", "Currency");
            util.AddField("Footer1Amt", "Currency");
            util.AddField("Footer2Amt", "Currency");
            util.AddField("Footer3Amt", "Currency");
            util.AddField("Footer1Param", "PurchaseFooter1Param");
            util.AddField("Footer2Param", "PurchaseFooter2Param");
            util.AddField("Footer3Param", "PurchaseFooter3Param");
            util.AddField("Total", "Currency");
            util.AddField("TotalExTax", "Currency");
            util.AddField("CurrencyRate", "CurrencyRate");
            util.AddField("ToTaxCurrencyRate", "CurrencyRate");
            util.AddField("DocDate", "Date");
            util.AddField("DeliveryDate", "Date");
            util.AddField("TaxableAmt", "Currency");
            util.AddField("LocalTaxableAmt", "Currency");
            util.AddField("TaxCurrencyTaxableAmt", "Currency");
            util.AddField("TaxAdjustment", "Currency");
            util.AddField("RoundAdj", "Currency");
            util.AddField("FinalTotal", "Currency");
            util.AddField("LocalTaxAdjustment", "Currency");
            util.AddField("ExtraDiscountAmt", "Currency");
            util.AddField("TaxRate", "Percent");
            util.AddField("Footer1TaxRate", "Percent");
            util.AddField("Footer2TaxRate", "Percent");
            util.AddField("Footer3TaxRate", "Percent");
            // Applies all of the registrations above to this form's controls in one pass.
            util.InitControls(this);

            // Tooltips are taken from localized base strings, so they follow the current UI
            // language.
            sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.AddItemDetail);
            sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.InsertAboveDetail);
            sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.DeleteDetail);
            sbtnUp.ToolTip = Localizer.GetString(BaseStringId.MoveDown);
            sbtnDown.ToolTip = Localizer.GetString(BaseStringId.MoveUp);
            sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Undo);
            sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.SelectAll);
            sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.RangeSet);
            sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.ItemSearch);
            sbtnItemPackage.ToolTip = Localizer.GetString(BaseStringId.Code_ItemPackage);
            sbtnFindCreditor.ToolTip = Localizer.GetString(BaseStringId.FindCreditor);
            sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.InstantInfoTips);
            sbtnSave.ToolTip = Localizer.GetString(BaseStringId.Save);
            sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.SaveAndPreview);
            sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.SaveAndPrint);
            sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Cancel);
        }

        /// <summary>
        /// Saves three values to "FormPOEntry.setting": the keep-after-save checkbox, the footer
        /// panel height and whether the window is maximized. LoadLocalSetting reads the same file
        /// name, so the two names must stay identical.
        /// </summary>
        private void SaveLocalSetting()
        {
            PurchaseOrderSetting setting = new PurchaseOrderSetting();
            setting.CheckKeepAfterSave = chkedtSaveNew.Checked;
            setting.InstantInfoHeight = this.panelFooter_Parent.Height;
            // Only the maximized flag is stored. A normal window's size and position are not
            // saved.
            setting.MaximizeWindow = (this.WindowState == FormWindowState.Maximized);
            PersistenceUtil.SaveUserSetting(setting, "FormPOEntry.setting");
        }
        /// <summary>
        /// Any exception while loading or casting the setting becomes null. A missing or unreadable
        /// file therefore leaves the form's current defaults untouched.
        /// </summary>
        private void LoadLocalSetting()
        {
            PurchaseOrderSetting setting;
            try
            {
                setting = (PurchaseOrderSetting)PersistenceUtil.LoadUserSetting("FormPOEntry.setting");
            }
            catch
            {
                setting = null;
            }

            if (setting != null)
            {
                chkedtSaveNew.Checked = setting.CheckKeepAfterSave;
                // The saved height is restored only while the button caption equals the localized
                // Code_ShowFooter text. SetPurchaseOrder uses the same caption test to decide
                // whether the splitter is visible.
                if (sbtnShowInstantInfo.Text == Localizer.GetString(PurchaseOrderStringId.Code_ShowFooter))
                {
                    this.panelFooter_Parent.Height = setting.InstantInfoHeight;
                }
                // This can only maximize the window: a saved false never restores it from a
                // maximized state.
                if (setting.MaximizeWindow)
                {
                    this.WindowState = FormWindowState.Maximized;
                }
            }
        }        
        
        //PurchaseOrder/PurchaseOrder Operations ==================================================================================            
        
        private void SetPurchaseOrder(PurchaseOrder purchaseOrder)
        {
            // This is a reference comparison. Passing the instance that is already bound does
            // nothing, so the form is not refreshed for the same object.
            if (myPurchaseOrder != purchaseOrder)
            {
                // The doc number format editor is cleared before the switch. SetDocNoFormatName
                // fills it again further down from the new document.
                luEdtDocNoFormat.EditValue = null;
                myPurchaseOrder = purchaseOrder;
                // The command must be set here, before InitTaxType (which returns early when it is
                // null) and before the UseFontStyleInInvoicing checks below.
                myPurchaseOrderCommand = myPurchaseOrder.PurchaseOrderCommand;
                myPurchaseOrder.EnableAutoLoadItemDetail = true;
                myPurchaseOrder.EnableAutoPrice = true;
                // The master fields are bound before the detail grid gets its data source. The
                // creditor code text read later for the branch filter comes from this binding.
                MasterDataBinding();
                gridControlDetail.DataSource = myPurchaseOrder.DataViewDetail;
                // Both detail views sort by Seq, so rows always appear in sequence order whatever
                // order the data view holds.
                this.gvDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
                this.gvPackageDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

                // The "proceed with a new order" checkbox appears only when adding a document and
                // the edit option allows it.
                chkedtSaveNew.Visible = myPurchaseOrder.Action == Action.Add && myEditOption.ShowProceedNewPurchaseOrder;

                InitTaxType();

                // Adds user-defined field columns to both detail views under "PODTL", and
                // user-defined master fields to the tab control under "PO".
                UDFUtil udfUtil = new UDFUtil(myDBSetting);
                udfUtil.SetupGrid(gvDetail, "PODTL");
                udfUtil.SetupGrid(gvPackageDetail, "PODTL");
                udfUtil.SetupTabControl(tabControl1, "PO", myPurchaseOrder.DataTableMaster);

                SetupFormInterface();
                RefreshLookupEdit();
                InitUndoManager();
                InitDelegate();
                SetCreditorCodeEditable();

                splitterControl1.Visible = sbtnShowInstantInfo.Text == Localizer.GetString(PurchaseOrderStringId.Code_ShowFooter);
                // Calls the focus handler directly with a null sender, so the detail-dependent
                // controls refresh for the newly bound rows. With exactly one row, the previous
                // and new handles are both passed as 0. Otherwise the current focused handle is
                // passed as both.
                if (gvDetail.DataRowCount == 1)
                {
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(
                        0, 0));
                }
                else
                {
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(
                        gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                }

                
                // Clears the KIV flag for the new document and starts autosave. The interval is in
                // milliseconds, so an AutoSaveSeconds value of 30 gives 30 * 1000 = 30000.
                mySaveInKIV = false;
                timer1.Interval = Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
                timer1.Enabled = true;
                // The filter option ties the document to the detail view and is exposed through
                // the form's Tag.
                myFilterOption = new MyFilterOption();
                myFilterOption.Document = myPurchaseOrder;
                myFilterOption.GridView = gvDetail;
                this.Tag = myFilterOption;
                // When this registry flag is set, tabPageMoreHeader is left out of the filter's
                // tabbing.
                if (myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.DoNotTabIntoMoreHeader()))
                {
                    myFilterOption.SetNoFilterTabPage("tabPageMoreHeader");
                }
                sbtnLeftIndent.Visible = myPurchaseOrderCommand.UseFontStyleInInvoicing;
                sbtnRightIndent.Visible = myPurchaseOrderCommand.UseFontStyleInInvoicing;
                sbtnFontStyle.Visible = myPurchaseOrderCommand.UseFontStyleInInvoicing;
                
                // The currency lookup is narrowed to the document's currency, and the branch
                // address lookup to the creditor code currently shown in the editor.
                myPurchaseCurrencyLookupEditBuilder.FilterCurrency(myPurchaseOrder.CurrencyCode);
                myBranchAddressLookupEdit.FilterBranch(this.lookUpEditCreditorCode.Text);

                // Preview and print each depend on their own access right code, given here as
                // string literals.
                this.sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PREVIEW");
                this.sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PO_DOC_REPORT_PRINT");

                //To detemine display Term is editable or not
                this.lookUpEditDisplayTerm.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.PurchasePO_DueDate.ToString());

                // Restores the format name that was cleared at the start of the switch, now taken
                // from the new document.
                SetDocNoFormatName(myPurchaseOrder.DocNoFormatName);

                myIsAllowRunTaxType = myPurchaseOrder.IsAllowRunTaxType;

                // The document script runs only after all built-in setup, so whatever it changes
                // is not overwritten by the steps above.
                FormInitialize();

                if (myPurchaseOrder.DataTableMaster.Rows[0]["ToDocKey"].ToString().Length > 0)
                {
                    this.gvDetail.Appearance.Empty.BackColor = Const.AppConst.FullTransferredItemColor;
                    this.gvDetail.Appearance.Row.BackColor = Const.AppConst.FullTransferredItemColor;
                }
                else
                {
                    this.gvDetail.Appearance.Row.BackColor = System.Drawing.Color.Transparent;
                    this.gvDetail.Appearance.Empty.BackColor = Color.White;
                }

                ReloadInquiryUserControl();

                // Rounding option values: 0 hides the round-adjust checkbox; 2 shows it but
                // enables it only with the rounding access right; any other value shows it
                // enabled.
                if (myDBReg.GetInt32(new RegistryID.Misc.PurchaseOrder5CentsRoundingOption()) == 0)
                    this.ckEdtIsRoundAdj.Visible = false;
                else
                {
                    this.ckEdtIsRoundAdj.Visible = true;

                    if (myDBReg.GetInt32(new RegistryID.Misc.PurchaseOrder5CentsRoundingOption()) == 2)
                        this.ckEdtIsRoundAdj.Enabled = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Invoicing5CentsRoundingOption.ToString());
                    else
                        this.ckEdtIsRoundAdj.Enabled = true;
                }

                // The final total panel appears only when the document uses rounding adjustment.
                this.panelFinalTotal.Visible = myPurchaseOrder.IsRoundAdj;

                // A single args instance is passed first to the form-level script and then to the
                // document's script, so anything the first script changes on it is seen by the
                // second.
                FormDataBindingEventArgs args = new FormDataBindingEventArgs(this, myPurchaseOrder);
                myScriptObject.RunMethod("OnDataBinding", new System.Type[] { args.GetType() }, new object[] { args });
                myPurchaseOrder.ScriptObject.RunMethod("OnDataBinding", new System.Type[] { args.GetType() }, new object[] { args });                

            }
        }
    }
}
