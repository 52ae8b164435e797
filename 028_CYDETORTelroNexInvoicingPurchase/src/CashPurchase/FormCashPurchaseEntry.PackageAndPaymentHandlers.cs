/*
 * Event handlers for the cash purchase entry form cover several areas: focus, drawing and
 * validation of the package and detail grids, barcode scans, detail-row buttons, form loading, the
 * payment buttons, unit price changes, and report preview and print. Nearly every handler works on
 * myCashPurchase, the document bound to the form, and the command, options and access-right
 * objects kept beside it. At load time the passed-in document is bound, the grid editors and
 * layouts are set up, and listeners are registered. A payment button then runs VerifyBeforeSave,
 * fills in an AP payment linked to the document, runs the chosen payment dialog and calls Save.
 * After a successful save, the form either starts a new document or closes.
 */
using System;
using System.Text;
using System.Data;
using System.Reflection;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Views.Base;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.Controls;
using System.IO;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.Localization;
using CYDETOR.Application;



using Convert = CYDETOR.Data.Convert;
using CYDETOR.TelroNex.Inquiry;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    public partial class FormCashPurchaseEntry : DevExpress.XtraEditors.XtraForm
    {
        #region gridViewPackage Event

        /// <summary>
        /// Runs when the package view's focused row changes. It refreshes batch and UOM filtering,
        /// column editability, the inquiry panel, the serial-number button and the detail toolbar
        /// buttons. It returns early without a document because later steps read
        /// myCashPurchase.Action.
        /// </summary>
        private void gridViewPackage_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (myCashPurchase == null)
                return;
                
            GridView view = sender as GridView;
            if (view == null)
                return;

            FilterItemBatchAndUOM(view);

            GridViewHelper.HandlePackageGridColumnEditable(view, e,
                myCashPurchase, SystemOptionPolicy.GetOrCreate(myDBSetting).CashPurchaseSystemOptionPolicy);

            // The tax type lock comes after the helper call, so it overrides whatever editability
            // the helper set. It is applied both to the designer column and to the sending view's
            // column found by field name.
            if (!myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                view.Columns["TaxType"].OptionsColumn.AllowEdit = false;
            }

            ReloadInquiryUserControl();

            // With no row at the focused handle, an empty item code is passed, so the
            // serial-number button state is still refreshed rather than left from the previous
            // row.
            DataRow dr = view.GetDataRow(view.FocusedRowHandle);
            
            if (dr != null)
            {
                ToggleSerialNumberButtonVisibility(dr["ItemCode"].ToString());
            }
            else
            {
                ToggleSerialNumberButtonVisibility("");
            }

            // The row-editing buttons need rows in gvDetail and a document not in print mode. For
            // example, three rows in normal edit mode enable them, while zero rows or print mode
            // disable them all.
            bool isInPrintMode = myCashPurchase.Action == Action.ViewInPrintMode;
            bool rowsCountExist = this.gvDetail.RowCount > 0;

            this.sbtnInsertBefore.Enabled = (rowsCountExist && !isInPrintMode);
            this.sbtnDeleteDTL.Enabled = (rowsCountExist && !isInPrintMode);
            this.sbtnUp.Enabled = (rowsCountExist && !isInPrintMode);
            this.sbtnDown.Enabled = (rowsCountExist && !isInPrintMode);
            this.sbtnSelectAll.Enabled = (!isInPrintMode && rowsCountExist);

            // These formatting, discount and group-total buttons are switched off on every focus
            // change in the package view, whatever the row.
            this.sbtnLeftIndent.Enabled = false;
            this.sbtnRightIndent.Enabled = false;
            this.sbtnFontStyle.Enabled = false;
            this.sbtnDiscount.Enabled = false;
            this.sbtnGroupTotal.Enabled = false;
        }

        /// <summary>
        /// Runs when the focused column changes. It reapplies filtering and editability for the
        /// newly focused column, then the same tax-type lock as the row handler.
        /// </summary>
        private void gridViewPackage_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            GridView view = sender as GridView;
            FilterItemBatchAndUOM(view);

            GridViewHelper.HandleGridColumnEditable(view, e.FocusedColumn,
                myCashPurchase, SystemOptionPolicy.GetOrCreate(myDBSetting).CashPurchaseSystemOptionPolicy);

            GridView gridView = sender as GridView;

            if (gridView != null && !myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                gridView.Columns["TaxType"].OptionsColumn.AllowEdit = false;
            }
        }

        /// <summary>
        /// For fields listed in myDisplayColumnsHashTable, the cell shows the underlying row
        /// value's ToString. This replaces whatever text the column's editor would have produced.
        /// </summary>
        private void gridViewPackage_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {

            if (sender == null) 
                return;

            if (!(sender is GridView)) 
                return;

            GridView view = sender as GridView;

            if (view != null)
            {
                DataRow dr = view.GetDataRow(e.RowHandle);

                if (dr != null && myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName))
                {
                    e.DisplayText = dr[e.Column.FieldName].ToString();
                }
            }
        }

        /// <summary>
        /// A scanned package code takes priority and ends the handler. Otherwise the scan is first
        /// offered for merging into an existing line, and only when that does not happen is a new
        /// detail row added and filled.
        /// </summary>
        private void scanBarcodeControl1_OnBarCodeInput(object sender, CYDETOR.TelroNex.Stock.BarCodeInputEventArgs e)
        {
            if (myCashPurchase == null)
                return;

            if (e.ItemPackageCode.HasValue)
            {
                // AddPackage returns null when no detail was created. On success, the grid is
                // moved to the new line by its Seq, so the scanned quantity is written to that
                // package line and not to whichever row was focused before.
                CashPurchaseDetail dtl = myCashPurchase.AddPackage(e.ItemPackageCode.ToString());

                if (dtl != null)
                {
                    GridViewUtils.SelectRowBySeq(gvDetail, dtl.Seq);

                    DataRow currentRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);

                    if (currentRow != null && e.Qty.HasValue)
                        currentRow["Qty"] = (decimal)e.Qty;
                }

                return;
            }

            // Merging is attempted only when the command has automatic merging of the same item
            // code switched on. A true result means the scan was absorbed into the detail table,
            // so no new row is added.
            bool mergeResult = false;

            if (myCashPurchase.CashPurchaseCommand.IsAutomaticMergeSameItemCode)
            {
                mergeResult = InvoicingHelper.PerformScanBarcodeItemMerge(e, myCashPurchase.DataTableDetail);
            }

            if (mergeResult == false)
            {
                // The click goes through sbtnAddDTL_Click, which commits the current row and adds
                // a detail. The code then relies on the new row being the focused one when it
                // reads gvDetail back.
                this.sbtnAddDTL.PerformClick();
                DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);

                if (dr != null)
                {
                    // Each field is written only when the scan supplied it. Fields the scan lacks
                    // keep whatever the new row already holds.
                    if (e.ItemCode.HasValue)
                        dr["ItemCode"] = e.ItemCode.ToString();

                    if (e.UOM.HasValue)
                        dr["UOM"] = e.UOM.ToString();

                    if (e.BatchNo.HasValue)
                        dr["BatchNo"] = e.BatchNo.ToString();

                    if (e.UnitPrice.HasValue)
                        dr["UnitPrice"] = (decimal)e.UnitPrice;

                    if (e.Qty.HasValue)
                        dr["Qty"] = (decimal)e.Qty;

                    // Discount is stored as text, while price, quantity and subtotal are cast to
                    // decimal. The discount column holds an expression that
                    // gvDetail_ValidatingEditor checks with MarkupDiscountParser.
                    if (e.Discount.HasValue)
                        dr["Discount"] = e.Discount.ToString();

                    if (e.SubTotal.HasValue)
                        dr["SubTotal"] = (decimal)e.SubTotal;
                }
            }

        }


        /// <summary>
        /// Checks edited values for Discount and ItemCode. Null and DBNull values are accepted
        /// without any check.
        /// </summary>
        private void gvDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (sender == null)
                return;

            if (e.Value == null || e.Value == System.DBNull.Value)
                return;

            GridView view = sender as GridView;

            // The flag is raised while message boxes or the partial-match dialog may be shown. The
            // finally block clears it on every exit, including the early returns inside the try.
            mySkipExecuteFormActivated = true;
            try
            {
                if (view.FocusedColumn.FieldName == "Discount")
                {
                    try
                    {
                        // The discount text is parsed against a base amount of 0 only to test its
                        // syntax, and the result is discarded. An AppException marks the value
                        // invalid with the parser's message; other exception types are not caught
                        // here.
                        CYDETOR.Parser.MarkupDiscountParser.CalcDiscount(0, e.Value.ToString());
                    }
                    catch (AppException Ex)
                    {
                        e.ErrorText = Ex.Message;
                        e.Valid = false;
                    }

                    return;
                }
                else if (view.FocusedColumn.FieldName == "ItemCode" && (!myUseLookupEditToInputItemCode) &&
                    e.Value.ToString().Length > 0 && !FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                {
                    // This branch is reached only for typed item codes (no lookup editor) that are
                    // not valid active codes. No partial match gives an error, exactly one match
                    // silently replaces the typed text, and several matches open a picker. For
                    // example, a prefix matching a single active code becomes that full code.
                    DataTable dt = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());

                    if (dt == null || dt.Rows.Count == 0)
                    {
                        e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ItemExMessage);
                        CYDETOR.Application.AppMessage.ShowErrorMessage(e.ErrorText);
                        e.Valid = false;
                        return;
                    }

                    if (dt.Rows.Count == 1)
                    {
                        e.Value = dt.Rows[0]["ItemCode"].ToString();
                        return;
                    }

                    // Cancelling the picker leaves the value invalid with the same message as when
                    // nothing matched.
                    using(FormPartialMatchItemCode frmPM = new FormPartialMatchItemCode(myDBSetting, dt, e.Value.ToString(), true))
                    {
                        if (frmPM.ShowDialog() == DialogResult.OK)
                        {
                            e.Value = frmPM.SelectedItemCode;
                        }
                        else
                        {
                            e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.ItemExMessage);
                            e.Valid = false;
                        }
                    }
                }
            }
            finally
            {
                mySkipExecuteFormActivated = false;
            }
        }

        #endregion

        #region barButtonItem2_ItemClick (Past Entry)

        /// <summary>
        /// Pending edits must end successfully first. The past-entry form is then filtered by the
        /// document's creditor and branch, and the chosen rows are applied, taking unit prices from
        /// them only if the form's ApplyUnitPrice says so.
        /// </summary>
        private void bbiPastEntry_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;

            // A creditor that has no value or is an empty string blocks the dialog and moves focus
            // to the creditor lookup.
            if (!myCashPurchase.CreditorCode.HasValue || (string)myCashPurchase.CreditorCode == "")
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(CashPurchaseStringId.InfoMessage_SelectCreditor));
                this.lookUpEditCreditorCode.Focus();
                return;
            }

            using (FormPastSaleEntry frm = new FormPastSaleEntry(myDBSetting, false, myCashPurchase.CreditorCode, myCashPurchase.BranchCode))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    this.ApplyPastPurchase(frm.ResultRows, frm.ApplyUnitPrice);
                }
            }
        }

        #endregion

        #region sbtnAddDTL_Click

        /// <summary>
        /// Committing the current row first posts any half-edited detail before AddNewDetail runs
        /// under ExecuteWithPauseUndo.
        /// </summary>
        private void sbtnAddDTL_Click(object sender, EventArgs e)
        {
            gridControlDetail.MainView.UpdateCurrentRow();
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
        }

        #endregion

        #region sbtnDeleteDTL_Click
        
        /// <summary>
        /// Deleting goes through ExecuteWithPauseUndo in the same way as adding a detail.
        /// </summary>
        private void sbtnDeleteDTL_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(Delete));
         
        }

        #endregion
        #region sbtnInsertDiscountRow_Click

        /// <summary>
        /// Inserting a discount row is likewise wrapped in ExecuteWithPauseUndo.
        /// </summary>
        private void simpleButtonInsertDiscountRow_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(InsertDiscountRow));
        }

        #endregion

        #region FormCashPurchase_Init

        /// <summary>
        /// myInFormLoading stays true for the whole setup and is cleared in finally even if a step
        /// throws. The passed-in document is bound, then its reference is cleared so it is used
        /// only once.
        /// </summary>
        private void FormCashPurchase_Load(object sender, EventArgs e)
        {
            myInFormLoading = true;
            try
            {
                SetCashPurchase(myPassInCashPurchase);
                myPassInCashPurchase = null;
                LoadLocalSetting();

                scanBarcodeControl1.Initialize(myDBSetting);

                InitFormControls();
                SetupRemark();

                myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
                // Saves each column's current VisibleIndex into a field. These are read after the
                // CustomizeGridLayout for gvDetail has been constructed.
                myColConsignmentVisibleIndex = colForConsignment.VisibleIndex;
                myColLocationVisibleIndex = colLocation.VisibleIndex;
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
                myLocalChargesVisibleIndex = colLocalCharges.VisibleIndex;
                myForeignChargesVisibleIndex = colForeignCharges.VisibleIndex;
                myDutyVisibleIndex = colDuty.VisibleIndex;

                myPackageGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPackageDetail);
                
                this.ReconnectGridColumnEdit();
                this.SetModuleFeatureAndControlAccessRight(CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);

                InvoicingHelper.SetColumnNotReadOnly(gvDetail, colItemCode, new string[] { "FromDocType", "FromDockey" });

                // The location column becomes read-only whenever the form filters by location.
                this.colLocation.OptionsColumn.ReadOnly = this.myFilterByLocation;
            
                // Both listeners are registered with this form as the owner argument.
                CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(SetModuleFeatureAndControlAccessRight, this);
                myUserAuthentication.AccessRight.AddListener(this.InvokeAccessRightChanged, this);

                myIsFinishLoadForm = true;

                // The creditor handler is attached only after the document has been bound, so
                // values set during loading do not raise it.
                this.lookUpEditCreditorCode.EditValueChanged += new EventHandler(lookUpEditCreditorCode_EditValueChanged);
                this.ReloadInquiryUserControl();

                this.ToggleLandedCost();
                // BeginInvoke posts the focus call to the message queue, so it runs after Load has
                // returned rather than during it.
                this.BeginInvoke(new MethodInvoker(this.FocusFirstControl));

            }
            finally
            {
                // The loading flag is cleared before gvDetail_FocusedRowChanged is called by hand
                // with the same old and new handle. The handler therefore sees the form as loaded,
                // and row-dependent state is set once for the initially focused row.
                myInFormLoading = false;
                if (gvDetail.FocusedRowHandle >= 0)
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
        }

        #endregion

        /// <summary>
        /// Reattaches repository editors to the columns of both grids. Item code gets the lookup
        /// editor only when myUseLookupEditToInputItemCode is set. Otherwise it is a plain text
        /// cell, which is the case gvDetail_ValidatingEditor resolves through partial matching.
        /// </summary>
        private void ReconnectGridColumnEdit()
        {
            if (myUseLookupEditToInputItemCode)
            {
                colItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
                colDetailItemCode.ColumnEdit = this.repItemLkEdt_ItemCode;
            }
            else
            {
                colItemCode.ColumnEdit = null;
                colDetailItemCode.ColumnEdit = null;
            }


            colMainItem.ColumnEdit = repItemCkEdt_General;
            colLocation.ColumnEdit = repItemLkEdt_Location;
            colFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colDeptNo.ColumnEdit = repItemLkEdt_DeptNo;
            colUOM.ColumnEdit = this.repItemLkEdt_UOM;
            colTaxType.ColumnEdit = this.repItemLkEdt_TaxType;
            colTransferable.ColumnEdit = repItemCkEdt_General;
            colPrintOut.ColumnEdit = repItemCkEdt_General;

            colAddToSubTotal.ColumnEdit = repItemCkEdt_General;
            colBatchNo.ColumnEdit = repItemLkEdt_BatchNo;
            colAccNo.ColumnEdit = repItemLkEdt_AccNo;
            colForConsignment.ColumnEdit = repItemCkEdt_General;

            colDetailTaxType.ColumnEdit = repItemLkEdt_TaxType;
            colDetailFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colDetailBatchNo.ColumnEdit = repItemLkEdt_BatchNo;
            colDetailUOM.ColumnEdit = repItemLkEdt_UOM;
            colDetailPrintOut.ColumnEdit = repItemCkEdt_General;

            colDetailAccNo.ColumnEdit = repItemLkEdt_AccNo;

            colDetailProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colDetailDeptNo.ColumnEdit = repItemLkEdt_DeptNo;
        }

        #region DoPaymentScreenMode

        /// <summary>
        /// Each payment button passes its mode number and the document's Cancelled flag to
        /// DoPaymentScreenMode.
        /// </summary>
        private void sbtnCash_Click(object sender, EventArgs e)
        {
            this.DoPaymentScreenMode(1, myCashPurchase.Cancelled);
        }

        private void sbtnCreditCard_Click(object sender, EventArgs e)
        {
            this.DoPaymentScreenMode(2, myCashPurchase.Cancelled);
        }

        private void sbtnMulti_Click(object sender, EventArgs e)
        {
            this.DoPaymentScreenMode(3, myCashPurchase.Cancelled);
        }

        private void sbtnCredit_Click(object sender, EventArgs e)
        {
            this.DoPaymentScreenMode(4, myCashPurchase.Cancelled);
        }

        /// <summary>
        /// PaymentMode: 1) Cash 2) CreditCard 3) Multi 4) CreditPurchase
        /// </summary>
        /// <param name="paymentMode"></param>
        /// <returns></returns>
        private bool DoPaymentScreenMode(int paymentMode, bool isDocCancelled)
        {
                // A failed verification returns false before any payment record is read or
                // changed.
                if (!VerifyBeforeSave())
                    return false;

            bool cashPaymentResult = true;
            bool signingConfirmed = false;
            decimal tenderAmt;
            tenderAmt = 0;

            CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess paymentDA = CYDETOR.TelroNex.ARAP.APPayment.APPaymentDataAccess.Create(myDBSetting);

            // The linked payment is loaded by ReferPaymentDocKey. On any exception, a new one is
            // created only if the document has no payment attached yet.
            try
            {
                myCashPurchase.APPayment = paymentDA.GetAPPayment(myCashPurchase.ReferPaymentDocKey);
            }
            catch
            {
                if (myCashPurchase.APPayment == null)
                {
                    myCashPurchase.APPayment = paymentDA.NewAPPayment();
                    if (paymentMode == 3)
                        myCashPurchase.APPayment.DocDate = myCashPurchase.DocDate;
                }
            }

            // Every mode except multi (3) overwrites the payment date with the document date. A
            // multi payment gets the document date only when it is newly created, so an existing
            // multi payment keeps its own date.
            if (paymentMode != 3)
                myCashPurchase.APPayment.DocDate = myCashPurchase.DocDate;

            // The header fields are copied on every call. SourceKey and SourceType "CP" tie the
            // payment back to this document.
            myCashPurchase.APPayment.CreditorCode = myCashPurchase.CreditorCode;
            myCashPurchase.APPayment.CurrencyCode = myCashPurchase.CurrencyCode;
            myCashPurchase.APPayment.Note = myCashPurchase.Note;
            myCashPurchase.APPayment.SourceKey = myCashPurchase.DocKey;
            myCashPurchase.APPayment.SourceType = "CP";

            // A cancelled document skips the payment dialogs, and cashPaymentResult stays true, so
            // it still goes on to save. In print mode a dialog runs only if the paid amount
            // differs from NetTotal: with NetTotal 100, a payment of 100 skips it and a payment of
            // 80 opens it.
            if (!isDocCancelled)
            {
                if ((myCashPurchase.Action != Action.ViewInPrintMode) ||
                        (myCashPurchase.Action == Action.ViewInPrintMode &&
                        myCashPurchase.APPayment.PaymentAmt != myCashPurchase.NetTotal))
                {
                    if (paymentMode == 1)
                    {
                        // Cash and credit card report a signing confirmation, which is later
                        // passed to Save. Multi and credit purchase leave it false.
                        cashPaymentResult = this.DoCashPayment(out signingConfirmed, out tenderAmt);
                    }
                    else if (paymentMode == 2)
                    {
                        cashPaymentResult = this.DoCreditCardPayment(out signingConfirmed);
                    }
                    else if (paymentMode == 3)
                    {
                        cashPaymentResult = this.DoMutliPayment();
                    }
                    else if (paymentMode == 4)
                    {
                        cashPaymentResult = this.DoCreditPurchase();
                    }
                }
            }
            // The payment key is stored on the document only when the paid amount is positive. A
            // zero amount leaves ReferPaymentDocKey unchanged.
            if (myCashPurchase.APPayment.PaymentAmt > 0) myCashPurchase.ReferPaymentDocKey = myCashPurchase.APPayment.DocKey;

            if (cashPaymentResult)
            {
                #region Cash Payment
                // On a successful save, a new document is started only when Save-and-New is both
                // checked and visible; otherwise the form closes. An AppException from either path
                // is shown as an error.
                if (Save(0, signingConfirmed))
                {

                    try
                    {
                        if (this.chkedtSaveNew.Checked && this.chkedtSaveNew.Visible)
                        {
                            CashPurchase newDoc = myCashPurchaseCommand.AddNew();
                            if (newDoc != null)
                            {
                                SetCashPurchase(newDoc);
                                this.FocusFirstControl();
                            }
                        }
                        else
                        {
                            this.Close();
                        }
                    }
                    catch (AppException Ex)
                    {
                        AppMessage.ShowErrorMessage(Ex.Message);
                    }
                }
                else
                {
                    // A failed save clears DialogResult so the form stays open.
                    this.DialogResult = DialogResult.None;
                }

                #endregion
            }

            // Returns the payment-step result, not the save result, so it can be true even when
            // Save failed.
            return cashPaymentResult;
        }

        #endregion

        /// <summary>
        /// The option dialog starts from the current options. On OK they are replaced and persisted
        /// under the key "FormCPEntry.Option"; cancelling changes nothing.
        /// </summary>
        private void barButtonItem18_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            using (var frmCashOption = new FormCashOption(myCashPurchaseOption, false))
            {
                if (frmCashOption.ShowDialog() == DialogResult.OK)
                {
                    this.myCashPurchaseOption = frmCashOption.Option;
                    PersistenceUtil.SaveCriteriaData(myDBSetting, this.myCashPurchaseOption, "FormCPEntry.Option");
                }
            }
        }

        #region bbiOpenDrawer

        /// <summary>
        /// The drawer opens only after two checks pass: the access right, and then re-entry of the
        /// current password for that same right.
        /// </summary>
        private void bbiOpenDrawer_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_OPEN_DRAWER", true))
            {
                using (FormVerifyCurrentPassword frm = new FormVerifyCurrentPassword(UserAuthentication.GetOrCreate(myDBSetting),
                              "INV_PURCHASE_CP_OPEN_DRAWER", "Open Cash Drawer"))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                    {

                        CommonFunction.OpenCashDrawer(myCashPurchaseOption);
                    }
                }
            }
        }

        #endregion

        #region bbiChangeUnitPrice_ItemClick

        /// <summary>
        /// Rows on the main view that belong to a package (PackageDocKey not null) are left alone.
        /// Otherwise the change is audited and then written. For the child view, the focused row of
        /// the detail view at relation index 0 under the focused master row is used.
        /// </summary>
        private void bbiChangeUnitPrice_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (gridControlDetail.FocusedView == gvDetail)
            {

                if (gvDetail.FocusedRowHandle < 0)
                    return;

                DataRow currentRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);

                if (currentRow["PackageDocKey"] == DBNull.Value)
                {
                    using (CYDETOR.TelroNex.Invoicing.FormChangeUnitPrice newFrm = new CYDETOR.TelroNex.Invoicing.FormChangeUnitPrice(myDBSetting, Convert.ToDecimal(currentRow["UnitPrice"]), "INV_PURCHASE_CP_CHANGE_UNITPRICE"))
                    {
                        if (newFrm.ShowDialog() == DialogResult.OK)
                        {
                            // The audit reads UnitPrice before the assignment below, so it records
                            // the old price. For example, changing 10.00 to 12.50 audits 10.00 and
                            // 12.50 together with the approving user.
                            myCashPurchase.AddChangeUnitPriceAudit(Convert.ToInt64(currentRow["DtlKey"]), currentRow["ItemCode"].ToString(), Convert.ToDecimal(currentRow["UnitPrice"]), newFrm.NewUnitPrice, newFrm.ApprovedUserID);
                            currentRow["UnitPrice"] = newFrm.NewUnitPrice;
                        }
                    }
                }
            }
            else
            {
                GridView childView = (GridView)gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0);
                DataRow childRow = childView.GetDataRow(childView.FocusedRowHandle);
                if (childRow != null)
                {
                    using (FormChangeUnitPrice newFrm = new FormChangeUnitPrice(myDBSetting, Convert.ToDecimal(childRow["UnitPrice"]), "INV_PURCHASE_CP_CHANGE_UNITPRICE"))
                    {
                        if (newFrm.ShowDialog() == DialogResult.OK)
                        {
                            myCashPurchase.AddChangeUnitPriceAudit(Convert.ToInt64(childRow["DtlKey"]), childRow["ItemCode"].ToString(), Convert.ToDecimal(childRow["UnitPrice"]), newFrm.NewUnitPrice, newFrm.ApprovedUserID);
                            childRow["UnitPrice"] = newFrm.NewUnitPrice;
                        }
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// Ctrl+Down or F4 opens the number-format popup only when that editor is visible. Handled
        /// is set only in that case, so otherwise the key goes on to the text editor.
        /// </summary>
        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                if (luEdtDocNoFormat.Visible)
                {
                    luEdtDocNoFormat.ShowPopup();
                    luEdtDocNoFormat.Focus();
                    e.Handled = true;
                }

                return;
            }
        }



        /// <summary>
        /// Once the first invoice address line passes validation, the document is flagged as having
        /// a manually edited address.
        /// </summary>
        private void textEditInvAddr1_Validated(object sender, EventArgs e)
        {
            if (myCashPurchase != null)
            {
                myCashPurchase.IsInvoiceAddressEditedManually = true;
            }
        }

        #region previewButton1_Preview

        /// <summary>
        /// Preview needs its base right. If printed-document rights are enabled and the document
        /// has already been printed, it also needs the printed-preview right. Script hooks run on
        /// the form's script object first and then on the document's, and their event info is kept
        /// in reportInfo.Tag.
        /// </summary>
        private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_DOC_REPORT_PREVIEW", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                if (myCashPurchase.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_PREVIEW", this,
                    Localizer.GetString(BaseStringId.PrintedPreviewEditAccessRightFeatureName)))
                    return;
            }


            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashPurchaseString.CashPurchase, myCashPurchase.DocNo),
                "INV_PURCHASE_CP_DOC_REPORT_PRINT", "INV_PURCHASE_CP_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "CP";
            reportInfo.DocKey = myCashPurchase.DocKey;
            reportInfo.UpdatePrintCountTableName = "CP";
            reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myCashPurchase.DocKey, "XP", false, myDBSetting);
            reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(this.CheckBeforePrint);
            reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(this.CheckBeforeExport);
            BeforePreviewDocumentEventArgs info = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
            myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { info.GetType() }, new object[] { info });
            myCashPurchase.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { info.GetType() }, new object[] { info });
            reportInfo.Tag = info;
            ReportTool.PreviewReport(btnPreview.ReportType, myCashPurchaseListingReport.GetReportDataSource(myCashPurchase.DocKey),
                myDBSetting, e.DefaultReport, true, ((CYDETOR.TelroNex.Invoicing.InvoicingCommonCommand)myCashPurchaseCommand).ReportOption, reportInfo);
        }

        #endregion

        #region printButton1_Print

        /// <summary>
        /// Print uses the same two-level access check with the print rights. Unlike preview, it
        /// sets no email and fax info, no check-before handlers and no script hooks.
        /// </summary>
        private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_DOC_REPORT_PRINT", this))
                return;

            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {

                if (myCashPurchase.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_PRINTED_PRINT", this,
                    Localizer.GetString(BaseStringId.PrintedPrintEditAccessRightFeatureName)))
                    return;

            }

            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashPurchaseString.CashPurchase, myCashPurchase.DocNo),
                "INV_PURCHASE_CP_DOC_REPORT_PRINT", "INV_PURCHASE_CP_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "CP";
            reportInfo.DocKey = myCashPurchase.DocKey;
            reportInfo.UpdatePrintCountTableName = "CP";

            ReportTool.PrintReport(btnPrint.ReportType, myCashPurchaseListingReport.GetReportDataSource(myCashPurchase.DocKey), myDBSetting, e.DefaultReport, ((CYDETOR.TelroNex.Invoicing.InvoicingCommonCommand)myCashPurchaseCommand).ReportOption, reportInfo);
        }

        #endregion


        /// <summary>
        /// Only item code edits in the package detail view update the serial-number button.
        /// </summary>
        void gvPackageDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.FieldName == "ItemCode")
            {
                DataRow dr = this.gvPackageDetail.GetDataRow(e.RowHandle);
                if(dr != null)
                {
                    ToggleSerialNumberButtonVisibility(dr["ItemCode"].ToString());
                }
            }
        }

        #region barItemCopyAsTabDelimitedText_ItemClick

        /// <summary>
        /// Copies the document's tab-delimited export to the clipboard, then confirms with a
        /// message.
        /// </summary>
        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            CYDETOR.TelroNex.WinForms.ClipboardHelper.SetDataObject(myCashPurchase.ExportAsTabDelimiterText());
            AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.CopiedInClipboard));
        }

        #endregion

        /// <summary>
        /// Sets whether Change Unit Price is enabled before the menu opens. A package row on the
        /// main view disables it. Other rows enable it unless the document is in print mode. A
        /// negative handle or a missing row leaves the previous state unchanged.
        /// </summary>
        private void barSubItem1_Popup(object sender, EventArgs e)
        {
            bool isInPrintMode = false;

            if (myCashPurchase != null)
                isInPrintMode = myCashPurchase.Action == Action.ViewInPrintMode;

            if (gridControlDetail.FocusedView == gvDetail)
            {
                if (gvDetail.FocusedRowHandle < 0)
                    return;

                DataRow currentRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);

                if (currentRow != null)
                {
                    if (currentRow["PackageDocKey"] != DBNull.Value)
                    {
                        this.bbiChangeUnitPrice.Enabled = false;
                        return;
                    }

                    this.bbiChangeUnitPrice.Enabled = !isInPrintMode;
                }
            }
            else
            {
                this.bbiChangeUnitPrice.Enabled = !isInPrintMode;
            }
        }
    }
}
