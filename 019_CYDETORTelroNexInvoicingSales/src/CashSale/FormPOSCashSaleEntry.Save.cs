/*
 * Saves the cash sale through guarded steps: document checks, BeforeSave scripts, an optional
 * tax-date prompt, opening the cash drawer, the database save, and printing. It also adds and
 * removes detail rows (item search, delete, clipboard paste, indent), parks the document in the
 * KIV folder, and keeps the undo managers and payment buttons in step with the document. Two
 * counters are shared state. myDisableAutoSaveCounter blocks a nested Save while one is running.
 * myInProcessTempDocument keeps temp-document saves and deletes from overlapping. Batch edits
 * suspend net-total calculation, grid repaint and undo capture, and resume them in finally blocks
 * so a failure still restores them.
 */
using System;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;

using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Stock.Location;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.GST;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Controller;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.POS;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.Exceptions;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
    public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm
    {
        #region Save Handling

        /// <summary>
        /// Returns true after a completed pass, including one where nothing was modified and only
        /// printing ran. Each early return gives false without saving. Callers can therefore treat
        /// false as "document not saved" and keep the form open.
        /// </summary>
        private bool Save(SaveDocumentAction saveAction, bool doNotPrintReceipt)
        {
            if (myCashSale == null)
                return false;

            if (myCashSale.Action == CYDETOR.TelroNex.Invoicing.Action.View)
                return false;

            // A Save that starts while another is still inside its try block sees the raised
            // counter and quits here, so nested or re-entrant saves never reach the database.
            if (IsAutoSaveDisabled())
                return false;

            // Pending grid or editor input is committed first; if that fails (for example, a cell
            // still holds an invalid value), nothing is saved.
            if (!this.EndDocumentEdit())
                return false;

            // Lets queued window messages be processed before the long save begins.
            System.Windows.Forms.Application.DoEvents();
            myProfiler.Start();

            // The counter is raised here and lowered only in the finally below. BeforeSave runs
            // inside the try, so a script exception there still lowers it.
            DisableAutoSave();
            // When myIsBeforeStartDate is set, the serial-number mismatch confirmation is detached
            // for the whole save. The finally block attaches it again, so every exit path,
            // including early returns inside the try, leaves exactly one subscription in place.
            if (myIsBeforeStartDate)
                myCashSale.ConfirmSerialNumberQuantityNotMatchEvent -= CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent;

            try
            {
                FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, myCashSale);
                // The form-level script runs BeforeSave first, then the document's own script, and
                // both get the same event object. A script that throws an AppException is reported
                // by the catch below, and nothing is saved.
                myScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                myCashSale.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });

                // The database save runs only if the document or its AR payment lines changed.
                // Printing below runs either way, so saving an unchanged document can still
                // reprint its receipt.
                if (myCashSale.IsModified() || IsModifiedPayment())
                {
                    // Trims the trailing blank line the grid keeps for entry, so it is not stored
                    // as a real detail.
                    CheckToDeleteLastEmptyItem();

                    // The tax-date prompt appears only if all of these hold: the document is new,
                    // it posts to GL, the Set Tax Date menu item is visible, it has no tax date
                    // yet, its date falls in the GST processor period, and at least one valid
                    // detail row has a non-empty TaxType.
                    if (myCashSale.PostToGL && myCashSale.Action == CYDETOR.TelroNex.Invoicing.Action.New && iSetTaxDate.Visibility == BarItemVisibility.Always)
                    {
                        if (!myCashSale.TaxDate.HasValue && GSTHelper.DocDateInGSTProcessorPeriod(myDBSetting, (DateTime)myCashSale.DocDate))
                        {
                            bool hasTax = false;
                            foreach (DataRow detailRow in myCashSale.GetValidDetailRows())
                            {
                                if (detailRow["TaxType"].ToString().Length > 0)
                                {
                                    hasTax = true;
                                    break;
                                }
                            }
                            if (hasTax)
                            {
                                // If the tax-date form is cancelled, Save returns false before
                                // myCashSale.Save() is reached. The finally block still re-enables
                                // auto-save and restores the serial-number handler.
                                if (!this.SetTaxDateForm())
                                    return false;
                            }
                        }
                    }

                    // This block and the one after the save are mutually exclusive on
                    // OpenCashDrawerBeforeLengthySaveOperation. When the drawer is enabled and the
                    // payment mode is not CreditSale, the drawer opens exactly once, either before
                    // or after the save. In the "before" case, it is already open if the save then
                    // throws.
                    if ((CashSaleDocPaymentMode)myCashSale.PaymentMode != CashSaleDocPaymentMode.CreditSale && 
                        myCashSaleOption.OpenCashDrawerAfterSave && 
                        myCashSaleOption.OpenCashDrawerBeforeLengthySaveOperation)
                    {
                        CommonFunction.OpenCashDrawer(myCashSaleOption);
                    }

                    // Exceptions from the save are handled by the catches below: concurrency
                    // conflicts, payment overflow, and other AppExceptions. Each one returns
                    // false.
                    myCashSale.Save();


                    if ((CashSaleDocPaymentMode)myCashSale.PaymentMode != CashSaleDocPaymentMode.CreditSale && 
                        myCashSaleOption.OpenCashDrawerAfterSave && 
                        !myCashSaleOption.OpenCashDrawerBeforeLengthySaveOperation)
                    {
                        CommonFunction.OpenCashDrawer(myCashSaleOption);
                    }

                    // Runs only after the save call returns without an exception.
                    SaveMRUHelper();
                }

                // doNotPrintReceipt suppresses printing for this call only. Otherwise the
                // PrintOption setting decides, and NoPrint skips it.
                if (!doNotPrintReceipt)
                {
                    if (myCashSaleOption.PrintOption != PrintOptionAfterSave.NoPrint)
                        this.PrintPreviewAfterSave();
                }
                
            }
            catch (DBConcurrencyException)
            {
                // A concurrency conflict is handed to the shared helper along with the "CS"
                // document type and the key, so the user can deal with the record that another
                // session changed.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "CS", myCashSale.DocKey);
                return false;
            }
            catch (PaymentOverflowException)
            {
                // Reported when the knock-off amount exceeds the net amount, naming the document
                // number.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_KnockoffAmountmorethanNetAmount, myCashSale.DocNo));
                return false;
            }
            catch (AppException error)
            {
                AppMessage.ShowErrorMessage(error.Message);
                return false;
            }
            finally
            {
                if (myIsBeforeStartDate)
                    myCashSale.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
                EnableAutoSave();
                myProfiler.Stop(Localizer.GetString(CashSaleStringId.Code_SaveDocument));
            }

            return true;
        }

        /// <summary>
        /// Only the last row in the grid's current order is examined. It is deleted if all three of
        /// these hold: ItemCode is DBNull, Description is empty, and SubTotal is zero. For example,
        /// a last row with no item but the Description "Note" is kept. A row with no item, no text
        /// and SubTotal 0 is removed.
        /// </summary>
        private void CheckToDeleteLastEmptyItem()
        {
            // Remove last empty row
            if (gvDetail.RowCount > 0)
            {
                DataRow emptyRow = gvDetail.GetDataRow(gvDetail.RowCount - 1);
                if (emptyRow != null && 
                    emptyRow["ItemCode"] == DBNull.Value && 
                    emptyRow["Description"].ToString().Length == 0 && 
                    CYDETOR.Data.Convert.ToDecimal(emptyRow["SubTotal"]) == decimal.Zero)
                {
                    emptyRow.Delete();
                }
            }
        }

        /// <summary>
        /// There are two modes with different access rights. PrintPrompt needs the preview right.
        /// It also attaches email/fax details and the before-print and before-export checks, and it
        /// runs the BeforePreviewDocument scripts. PrintImmediately needs only the print right and
        /// prints straight away, without those extras. If either access check fails, or
        /// CheckPrintedDocument refuses, nothing is printed or previewed.
        /// </summary>
        private void PrintPreviewAfterSave()
        {
            if (myCashSaleOption.PrintOption == PrintOptionAfterSave.PrintPrompt)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PREVIEW", this))
                {
                    if (CheckPrintedDocument(myCashSaleOption.PrintOption))
                    {
                        ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashSaleString.CashSales, myCashSale.DocNo), "INV_SALES_CS_DOC_REPORT_PRINT", "INV_SALES_CS_DOC_REPORT_EXPORT", "");
                        reportInfo.DocType = "CS";
                        reportInfo.DocKey = myCashSale.DocKey;
                        reportInfo.UpdatePrintCountTableName = "CS";
                        reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myCashSale.DocKey, "CS", true, myDBSetting);
                        // These handlers run the form's own checks when the user prints or exports
                        // from inside the preview window.
                        reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
                        reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
                        BeforePreviewDocumentEventArgs oe = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
                        // The form script runs first, then the document script. Both get the same
                        // event args, so they can adjust the email/fax info before the preview
                        // opens.
                        myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { oe.GetType() }, new object[] { oe });
                        myCashSale.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { oe.GetType() }, new object[] { oe });
                        ReportTool.PreviewReport("Cash Sale Document", myCaseSalesListingCommand.GetReportDataSource(myCashSale.DocKey), myDBSetting, true, true, myCashSaleCommand.ReportOption, reportInfo);
                    }
                }
            }
            else if (myCashSaleOption.PrintOption == PrintOptionAfterSave.PrintImmediately)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PRINT", this))
                {
                    if (CheckPrintedDocument(myCashSaleOption.PrintOption))
                    {
                        ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CashSaleString.CashSales, myCashSale.DocNo), "INV_SALES_CS_DOC_REPORT_PRINT", "INV_SALES_CS_DOC_REPORT_EXPORT", "");
                        reportInfo.DocType = "CS";
                        reportInfo.DocKey = myCashSale.DocKey;
                        reportInfo.UpdatePrintCountTableName = "CS";
                        ReportTool.PrintReport("Cash Sale Document", myCaseSalesListingCommand.GetReportDataSource(myCashSale.DocKey), myDBSetting, true, myCashSaleCommand.ReportOption, reportInfo);
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only when a payment exists with an AR payment, and its detail table has
        /// uncommitted changes. DataTable.GetChanges returns null when there are none. A document
        /// with no payment object always gives false.
        /// </summary>
        private bool IsModifiedPayment()
        {
            if (myCashSale.CashSalePayment != null && myCashSale.CashSalePayment.ARPayment != null && myCashSale.CashSalePayment.ARPayment.ARPaymentDTLTable.GetChanges() != null)
                return true;
            return false;
        }

        #endregion

        #region Delete Operations

        /// <summary>
        /// The finally block runs even if the delete throws. It resets whether the debtor code can
        /// be edited and re-raises the focused-row event for whichever grid view is focused. The
        /// same handle is passed as both old and new, so the panels that depend on it refresh for
        /// the row that now has focus.
        /// </summary>
        private void Delete()
        {
            try
            {
                EditFormHelper.Delete(this.gridControlDetail, myCashSale);
            }
            finally
            {
                SetDebtorCodeEditable();
                if (this.gridControlDetail.FocusedView == this.gridControlDetail.MainView)
                    this.gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
                else
                    this.gridViewPackage_FocusedRowChanged(gvPackageDetail, new FocusedRowChangedEventArgs(this.gvPackageDetail.FocusedRowHandle, this.gvPackageDetail.FocusedRowHandle));
            }
        }

        #endregion

        #region Item and Package Searching
        /// <summary>
        /// timer2 is stopped while the modal search is open and restarted afterwards. The search
        /// form is created once, on first use, and reused on later calls, so it keeps its previous
        /// state.
        /// </summary>
        private void ItemSearch()
        {
            if (myCashSale == null)
                return;

            timer2.Stop();

            if (myFormItemSearch == null)
                myFormItemSearch = new FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.New, ItemSearchUOMType.OnlyBaseUOM);

            myFormItemSearch.ShowDialog(this);

            if (myFormItemSearch.DialogResult == DialogResult.OK)
            {
                int lastSeq = -1;

                this.gvDetail.BeginUpdate();
                PauseUndo();
                myCashSale.DisableCalcNetTotal();
                try
                {
                    // The default sales quantity is read once for the whole batch. A DBNull
                    // default leaves each new line's quantity as AddDetail set it.
                    DBDecimal qty = myCashSaleCommand.GetDefaultSalesItemQty();
                    // Each selected item adds one detail line. If three items are picked, three
                    // rows are added, and lastSeq ends up as the third row's Seq. If AddDetail
                    // returns null, that item is skipped.
                    foreach (StockItemListElement element in myFormItemSearch.ResultList)
                    {
                        CashSaleDetail detail = myCashSale.AddDetail();
                        if (detail != null)
                        {
                            detail.ItemCode = element.ItemCode;
                            detail.UOM = element.UOM;
                            if (qty != DBNull.Value)
                                detail.Qty = qty;

                            lastSeq = detail.Seq;
                        }
                    }
                }
                finally
                {
                    // Net-total calculation, undo capture and grid repaint were suspended for the
                    // batch. They are restored here in reverse order even if adding a line throws,
                    // so the totals are recalculated once at the end.
                    myCashSale.EnableCalcNetTotal();
                    ResumeUndo(true, false);
                    this.gvDetail.EndUpdate();
                }

                // lastSeq stays at -1 if the search added no rows, and then focus is left alone.
                if (lastSeq > -1)
                {
                    GridViewUtils.SelectRowBySeq(gvDetail, lastSeq);
                    gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                }
            }

            timer2.Start();
        }
       
        #endregion

        #region Undo Operations

        /// <summary>
        /// Three managers track the master, detail and package-detail tables. Each excludes
        /// computed amounts such as totals, tax, subtotals and rate, so undo follows what the user
        /// entered and not values derived from it. The detail and package managers share one
        /// CanUndoChanged handler, and sbtnUndo is enabled when either one can undo.
        /// </summary>
        private void InitUndoManager()
        {
            DataTable dtMaster = myCashSale.DataTableMaster;
            DataTable dtDetail = myCashSale.DataTableDetail;
            DataTable dtPackageDetail = myCashSale.DataTablePackageDetail;

            myMasterRecordUndo = new CYDETOR.Application.UndoManager(dtMaster, true);
            myMasterRecordUndo.ExcludeFields.Add("Total");
            myMasterRecordUndo.ExcludeFields.Add("Footer1Amt");
            myMasterRecordUndo.ExcludeFields.Add("Footer2Amt");
            myMasterRecordUndo.ExcludeFields.Add("Footer3Amt");
            myMasterRecordUndo.ExcludeFields.Add("Footer1LocalAmt");
            myMasterRecordUndo.ExcludeFields.Add("Footer2LocalAmt");
            myMasterRecordUndo.ExcludeFields.Add("Footer3LocalAmt");
            myMasterRecordUndo.ExcludeFields.Add("NetTotal");
            myMasterRecordUndo.ExcludeFields.Add("LocalNetTotal");
            myMasterRecordUndo.ExcludeFields.Add("Tax");
            myMasterRecordUndo.ExcludeFields.Add("LocalTax");
            myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
            myMasterRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            myMasterRecordUndo.ExcludeFields.Add("TotalBonusPoint");
            myMasterRecordUndo.ExcludeFields.Add("RoundAdj");
            myMasterRecordUndo.ExcludeFields.Add("FinalTotal");
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
            bbiUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

            myDetailRecordUndo = new CYDETOR.Application.UndoManager(dtDetail, false);
            myDetailRecordUndo.ExcludeFields.Add("DiscountAmt");
            myDetailRecordUndo.ExcludeFields.Add("Tax");
            myDetailRecordUndo.ExcludeFields.Add("LocalTax");
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
            myDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            myDetailRecordUndo.ExcludeFields.Add("SubTotal");
            myDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
            myDetailRecordUndo.ExcludeFields.Add("SubTotalExTax");
            myDetailRecordUndo.ExcludeFields.Add("SubTotalWithTax");
            myDetailRecordUndo.ExcludeFields.Add("Rate");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);

            myPackageDetailRecordUndo = new CYDETOR.Application.UndoManager(dtPackageDetail, false);
            myPackageDetailRecordUndo.ExcludeFields.Add("DiscountAmt");
            myPackageDetailRecordUndo.ExcludeFields.Add("SubTotalExTax");
            myPackageDetailRecordUndo.ExcludeFields.Add("Tax");
            myPackageDetailRecordUndo.ExcludeFields.Add("LocalTax");
            myPackageDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
            myPackageDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
            myPackageDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            myPackageDetailRecordUndo.ExcludeFields.Add("SubTotal");
            myPackageDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
            myPackageDetailRecordUndo.ExcludeFields.Add("Rate");
            myPackageDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;

            // Runs last, after the exclusion lists and handlers are in place, for all three
            // managers.
            myMasterRecordUndo.SaveState();
            myMasterRecordUndo.KeepCurrentChanges();
            myDetailRecordUndo.SaveState();
            myDetailRecordUndo.KeepCurrentChanges();
            myPackageDetailRecordUndo.SaveState();
            myPackageDetailRecordUndo.KeepCurrentChanges();
        }

        /// <summary>
        /// Runs the delegate with undo capture paused on every manager that exists. An AppException
        /// is shown to the user and swallowed; any other exception propagates. Either way, the
        /// finally block resumes capture and restores the cursor. Managers still null, as before
        /// InitUndoManager has run, are skipped.
        /// </summary>
        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
        {
            if (myCashSale == null)
                return;

            System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            if (myMasterRecordUndo != null)
                myMasterRecordUndo.PauseCapture();
            if (myDetailRecordUndo != null)
                myDetailRecordUndo.PauseCapture();
            if (myPackageDetailRecordUndo != null)
                myPackageDetailRecordUndo.PauseCapture();
            try
            {
                sDelegate();
            }
            catch (AppException e)
            {
                AppMessage.ShowErrorMessage(e.Message);
            }
            finally
            {
                if (myMasterRecordUndo != null)
                {
                    myMasterRecordUndo.ResumeCapture();
                    // SaveState runs only once IsPauseCapture reports false. A resume that leaves
                    // capture still paused records no state.
                    if (!myMasterRecordUndo.IsPauseCapture())
                        myMasterRecordUndo.SaveState();
                }
                if (myDetailRecordUndo != null)
                {
                    myDetailRecordUndo.ResumeCapture();
                    if (!myDetailRecordUndo.IsPauseCapture())
                        myDetailRecordUndo.SaveState();
                }

                if (myPackageDetailRecordUndo != null)
                {
                    myPackageDetailRecordUndo.ResumeCapture();
                    if (!myPackageDetailRecordUndo.IsPauseCapture())
                        myPackageDetailRecordUndo.SaveState();
                }
                System.Windows.Forms.Cursor.Current = oldCursor;

            }
        }


        #endregion
        #region Indent and Unindent

        /// <summary>
        /// Acts on the selected rows, or on the focused row if none are selected. Indent 2 becomes
        /// 3. Net-total calculation and repaint are suspended around the loop and restored in
        /// finally.
        /// </summary>
        private void IncreaseIndent()
        {
            int[] rowHandles = this.gvDetail.GetSelectedRows();
            if (rowHandles == null || rowHandles.Length == 0)
                rowHandles = new int[] { gvDetail.FocusedRowHandle };

            this.gvDetail.BeginUpdate();
            myCashSale.DisableCalcNetTotal();
            try
            {
                foreach (int rowHandle in rowHandles)
                {
                    DataRow row = this.gvDetail.GetDataRow(rowHandle);
                    if (row != null)
                        row["Indent"] = CYDETOR.Data.Convert.ToInt16(row["Indent"]) + 1;
                }
            }
            finally
            {
                myCashSale.EnableCalcNetTotal();
                this.gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Acts on the same rows as IncreaseIndent. Indent 3 becomes 2. Values of 1 or less clear
        /// the column to DBNull instead of storing zero or a negative number.
        /// </summary>
        private void DecreaseIndent()
        {
            int[] rowHandles = this.gvDetail.GetSelectedRows();
            if (rowHandles == null || rowHandles.Length == 0)
                rowHandles = new int[] { gvDetail.FocusedRowHandle };

            this.gvDetail.BeginUpdate();
            myCashSale.DisableCalcNetTotal();
            try
            {
                foreach (int rowHandle in rowHandles)
                {
                    DataRow row = this.gvDetail.GetDataRow(rowHandle);
                    if (row != null)
                    {
                        short indentValue = CYDETOR.Data.Convert.ToInt16(row["Indent"]);
                        if (indentValue > 1)
                            row["Indent"] = indentValue - 1;
                        else
                            row["Indent"] = DBNull.Value;
                    }
                }
            }
            finally
            {
                myCashSale.EnableCalcNetTotal();
                this.gvDetail.EndUpdate();
            }
        }

        #endregion

        #region Save and Recall Temp Document

        /// <summary>
        /// Commits pending edits first. mySaveInKIV is set only when the temp save really ran;
        /// SaveTempDocument returns false, without saving, when another temp operation is in
        /// progress. An AppException is shown and gives false.
        /// </summary>
        public bool SaveToKIVFolder(string saveReason)
        {
            if (!this.EndDocumentEdit())
                return false;

            try
            {
                bool result = this.SaveTempDocument(saveReason);
                if (result)
                    this.mySaveInKIV = true;
                return result;
            }
            catch (AppException error)
            {
                AppMessage.ShowErrorMessage(error.Message);
                return false;
            }
        }

        private bool SaveTempDocument(string saveReason)
        {
            // The shared counter is also raised by DeleteTempDocument, so a save requested during
            // another temp save or delete returns false instead of stacking.
            if (myInProcessTempDocument > 0)
                return false;

            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    myCashSale.SaveToKIVFolder(saveReason);
                }
                finally
                {
                    // Decremented in finally and never below zero, so a failed save still releases
                    // the guard.
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }

            return true;
        }

        /// <summary>
        /// Raises the same counter as SaveTempDocument for the length of the delete, so a temp save
        /// attempted meanwhile returns false.
        /// </summary>
        private void DeleteTempDocument()
        {
            lock (this)
            {
                myInProcessTempDocument++;
                try
                {
                    TempDocument.Delete(myDBSetting, myCashSale.DocKey);
                }
                finally
                {
                    if (myInProcessTempDocument > 0)
                        myInProcessTempDocument--;
                }
            }
        }

        #endregion

        #region Clipboard

        /// <summary>
        /// The schema is written along with the data, so the text can be read back into tables of
        /// the same shape. No selection gives an empty string.
        /// </summary>
        private string GetSelectedDetailsXml()
        {
            DataSet newDS = GetSelectedDetailsDataSet();
            if (newDS != null)
            {
                StringWriter sw = new StringWriter();
                newDS.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
            return "";
        }

        /// <summary>
        /// Clone copies only the document's table structure. The selected detail rows are then
        /// imported one by one, each followed by its package rows. Returns null when no rows are
        /// selected.
        /// </summary>
        private DataSet GetSelectedDetailsDataSet()
        {
            int[] rowHandles = this.gvDetail.GetSelectedRows();
            if (rowHandles == null || rowHandles.Length == 0)
                return null;

            DataSet newDS = myCashSale.DataSet.Clone();
            DataTable newDTDetail = newDS.Tables["Detail"];
            DataTable newDTPackageDetail = newDS.Tables["PackageDetail"];

            for (int i = 0; i < rowHandles.Length; i++)
            {
                DataRow sourceDetailRow = this.gvDetail.GetDataRow(rowHandles[i]);
                if (sourceDetailRow != null)
                {
                    newDTDetail.ImportRow(sourceDetailRow);
                    GetSelectedDetailsPackageDetailDataSet(newDTPackageDetail, sourceDetailRow);
                }
            }

            return newDS;
        }

        /// <summary>
        /// Only rows with a non-empty PackageDocKey pull package lines. Those lines are matched
        /// through the detail's DtlKey, so a pasted package keeps its components.
        /// </summary>
        private void GetSelectedDetailsPackageDetailDataSet(DataTable packageDetailTable, DataRow detailRow)
        {
            if (detailRow["PackageDocKey"].ToString().Length > 0)
            {
                long detailDtlKey = CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"]);
                DataRow[] packageRows = myCashSale.GetValidPackageDetailRows(detailDtlKey);
                foreach (DataRow packageRow in packageRows)
                {
                    packageDetailTable.ImportRow(packageRow);
                }
            }
        }

        /// <summary>
        /// Clipboard access can throw, for example while another process holds it. That error is
        /// shown and the paste is abandoned. Clipboard contents without Unicode text are ignored.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument)
        {
            IDataObject dataObj;
            try
            {
                dataObj = Clipboard.GetDataObject();
            }
            catch (Exception ex)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_Pleasetryagain, ex.Message));
                return;
            }
            if (dataObj.GetDataPresent(DataFormats.UnicodeText))
            {
                string sUnicodeText = (string)dataObj.GetData(DataFormats.UnicodeText);
                this.gvDetail.BeginUpdate();
                try
                {
                    // XML is tried first. Text that is not valid XML raises XmlException and falls
                    // back to the tab-delimited import. If that import returns false, an
                    // incorrect-format message is shown. Grid repaint resumes in finally whatever
                    // happens.
                    myCashSale.ImportFromXml(sUnicodeText, wholeDocument);
                }
                catch (XmlException)
                {
                    try
                    {
                        bool pasteHasError = !myCashSale.ImportFromTabDelimitedText(sUnicodeText, wholeDocument);
                        if (pasteHasError)
                            AppMessage.ShowMessage(this, Localizer.GetString(InvoicingStringId.ErrorMessage_Incorrectdocumentformat));
                    }
                    catch (DataAccessException e)
                    {
                        AppMessage.ShowErrorMessage(this, e.Message);
                    }
                }
                finally
                {
                    this.gvDetail.EndUpdate();
                }

            }
        }
        #endregion

        #region Inquiry Usercontrol

        /// <summary>
        /// The inquiry control starts hidden. It is laid out inside the footer panel 6 pixels from
        /// the top, 2 pixels wider and 8 pixels shorter than the panel, and anchored on all sides
        /// so it resizes with the panel. A replacement item picked in it goes to
        /// ApplyReplacementFromUC.
        /// </summary>
        private void CreateUCInquiry()
        {
            myUCInquiry = new UCInquiryCSGN();
            this.myUCInquiry.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                    | AnchorStyles.Left)
                    | AnchorStyles.Right));
            this.myUCInquiry.Location = new System.Drawing.Point(0, 6);
            this.myUCInquiry.Name = "myUCInquiry";
            this.myUCInquiry.Size = new System.Drawing.Size(this.panelFooter_Parent.Width + 2, this.panelFooter_Parent.Height - 8);
            this.myUCInquiry.TabIndex = 2;
            this.myUCInquiry.TabStop = false;
            this.myUCInquiry.Visible = false;
            this.myUCInquiry.ItemCodeChangeEventHandle += new CYDETOR.TelroNex.Inquiry.UCItemReplacement.ItemCodeChanged(ApplyReplacementFromUC);
            this.panelFooter_Parent.Controls.Add(myUCInquiry);

            myUCInquiry.Initialize(myDBSetting, "", "", "", "", false, InquiryType.Sales);
            this.ReloadInquiryUserControl();
        }

        #endregion

        #region Payment
        /// <summary>
        /// All four payment buttons are reset to regular first, so at most one ends up bold. A new
        /// document leaves them all regular. For a saved document, the button matching PaymentMode
        /// is bolded. Mode None shows MultiPayment if a referenced payment document key exists, and
        /// CreditSale otherwise.
        /// </summary>
        private void SetPaymentBold()
        {
            this.sbtnCash.Appearance.Font = new System.Drawing.Font(this.sbtnCash.Appearance.Font.FontFamily, this.sbtnCash.Appearance.Font.Size, System.Drawing.FontStyle.Regular);
            this.sbtnCreditCard.Appearance.Font = new System.Drawing.Font(this.sbtnCreditCard.Appearance.Font.FontFamily, this.sbtnCreditCard.Appearance.Font.Size, System.Drawing.FontStyle.Regular);
            this.sbtnMultiPayment.Appearance.Font = new System.Drawing.Font(this.sbtnMultiPayment.Appearance.Font.FontFamily, this.sbtnMultiPayment.Appearance.Font.Size, System.Drawing.FontStyle.Regular);
            this.sbtnCreditSale.Appearance.Font = new System.Drawing.Font(this.sbtnCreditSale.Appearance.Font.FontFamily, this.sbtnCreditSale.Appearance.Font.Size, System.Drawing.FontStyle.Regular);

            if (myCashSale.Action == CYDETOR.TelroNex.Invoicing.Action.New)
            {
                // Do nothing
            }
            else
            {
                if ((CashSaleDocPaymentMode)myCashSale.PaymentMode == CashSaleDocPaymentMode.Cash)
                    this.sbtnCash.Appearance.Font = new System.Drawing.Font(this.sbtnCash.Appearance.Font.FontFamily, this.sbtnCash.Appearance.Font.Size, System.Drawing.FontStyle.Bold);
                else if ((CashSaleDocPaymentMode)myCashSale.PaymentMode == CashSaleDocPaymentMode.CreditCard)
                    this.sbtnCreditCard.Appearance.Font = new System.Drawing.Font(this.sbtnCreditCard.Appearance.Font.FontFamily, this.sbtnCreditCard.Appearance.Font.Size, System.Drawing.FontStyle.Bold);
                else if ((CashSaleDocPaymentMode)myCashSale.PaymentMode == CashSaleDocPaymentMode.MultiPayment)
                    this.sbtnMultiPayment.Appearance.Font = new System.Drawing.Font(this.sbtnMultiPayment.Appearance.Font.FontFamily, this.sbtnMultiPayment.Appearance.Font.Size, System.Drawing.FontStyle.Bold);
                else if ((CashSaleDocPaymentMode)myCashSale.PaymentMode == CashSaleDocPaymentMode.CreditSale)
                    this.sbtnCreditSale.Appearance.Font = new System.Drawing.Font(this.sbtnCreditSale.Appearance.Font.FontFamily, this.sbtnCreditSale.Appearance.Font.Size, System.Drawing.FontStyle.Bold);

                if ((CashSaleDocPaymentMode)myCashSale.PaymentMode == CashSaleDocPaymentMode.None)
                {
                    if (myCashSale.ReferPaymentDocKey.ToString().Length > 0)
                        this.sbtnMultiPayment.Appearance.Font = new System.Drawing.Font(this.sbtnMultiPayment.Appearance.Font.FontFamily, this.sbtnMultiPayment.Appearance.Font.Size, System.Drawing.FontStyle.Bold);
                    else
                        this.sbtnCreditSale.Appearance.Font = new System.Drawing.Font(this.sbtnCreditSale.Appearance.Font.FontFamily, this.sbtnCreditSale.Appearance.Font.Size, System.Drawing.FontStyle.Bold);
                }
            }
        }
        #endregion
        #region Object State Handling


        #region AutoSave

        /// <summary>
        /// Disable calls can nest: two disables need two enables before auto-save is allowed again.
        /// </summary>
        private void DisableAutoSave()
        {
            myDisableAutoSaveCounter++;
        }

        private void EnableAutoSave()
        {
            // Never goes below zero, so an extra enable cannot cancel a later disable.
            if (myDisableAutoSaveCounter > 0)
                myDisableAutoSaveCounter--;
        }

        private bool IsAutoSaveDisabled()
        {
            return myDisableAutoSaveCounter > 0;
        }

        #endregion

        #region UC

        /// <summary>
        /// Empty or null codes are ignored, as is a call with no focused row. If the code matches
        /// no item, the row is left as it was, but the inquiry control is still reloaded.
        /// </summary>
        private void ApplyReplacementFromUC(string replacementItemCode)
        {
            if (replacementItemCode == null || replacementItemCode.Length == 0)
                return;

            DataRow row = this.gvDetail.GetDataRow(this.gvDetail.FocusedRowHandle);
            if (row == null)
                return;
            DataRow itemRow = InvoicingHelper.GetItemRow(myDBSetting, replacementItemCode);
            if (itemRow != null)
            {
                // BatchNo is cleared because the batch chosen for the previous item does not carry
                // over to the replacement item.
                row["ItemCode"] = itemRow["ItemCode"];
                row["UOM"] = itemRow["UOM"];
                row["BatchNo"] = DBNull.Value;
            }

            this.ReloadInquiryUserControl();
        }

        #endregion

        #endregion
    }
}
