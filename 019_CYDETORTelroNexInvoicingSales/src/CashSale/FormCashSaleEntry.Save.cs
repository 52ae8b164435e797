/*
 * Saves a cash sale from its entry form and provides the editing helpers around it. The helpers
 * cover undo tracking, row indenting, item search, copying and pasting detail rows, temporary
 * (KIV) saves, payment button styling and item replacement from the inquiry panel. Save runs the
 * script BeforeSave hooks, then may prompt for a tax date, open the cash drawer before or after
 * the document save, and finally print or preview. Save raises myDisableAutoSaveCounter for its
 * whole run and lowers it in finally, so IsAutoSaveDisabled turns away any overlapping Save until
 * then. Temporary save and delete share myInProcessTempDocument in the same way.
 */
#region Using Directives

using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using DevExpress.Data;
using DevExpress.XtraBars;
using System.Reflection;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Inquiry;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale {
    public partial class FormCashSaleEntry : DevExpress.XtraEditors.XtraForm {

        // The form's fields are declared in FormCashSaleEntry.cs (this piece repeated them).

        #region Private Methods

        private bool Save(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction, bool doNoPrintReceipt) {
            // Each guard returns false without saving: there is no document, the document is
            // view-only, a save is already under way (counter above zero), or EndDocumentEdit
            // could not commit the pending edit.
            if (myCashSale == null) {
                return false;
            }
            if (myCashSale.Action == Action.View) {
                return false;
            }
            if (IsAutoSaveDisabled()) {
                return false;
            }
            if (!EndDocumentEdit()) {
                return false;
            }

            // DoEvents lets queued UI messages run before the save begins; the profiler timing
            // runs from here until the finally block stops it.
            System.Windows.Forms.Application.DoEvents();
            myProfiler.Start();

            // The counter is raised before the try and lowered only in finally, so any
            // IsAutoSaveDisabled check made during this save returns true, including one from a
            // re-entrant Save.
            DisableAutoSave();
            // When myIsBeforeStartDate is set, the serial-number mismatch handler is detached for
            // the length of the save and reattached in finally, so the document saves without that
            // handler subscribed.
            if (myIsBeforeStartDate == true) {
                myCashSale.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            }

            try {
                // One args object goes first to the form's script and then to the document's
                // script, so anything the first script sets on it is visible to the second.
                FormBeforeSaveEventArgs args = new FormBeforeSaveEventArgs(this, myCashSale);
                myScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
                myCashSale.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });

                // Only a changed document or changed payment detail rows lead to a save. An
                // unchanged document skips straight to the print step, and Save still returns
                // true.
                if (myCashSale.IsModified() || IsModifiedPayment()) {

                    CheckToDeleteLastEmptyItem();

                    // The tax date prompt needs all of these: a new document posted to GL, a
                    // visible set-tax-date command, no tax date yet, a document date inside the
                    // GST processor period, and at least one valid detail row with a TaxType. If
                    // SetTaxDateForm returns false, the save is abandoned with false, and finally
                    // still restores the handler and counter.
                    if (myCashSale.PostToGL && myCashSale.Action == Action.Add && iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always) {
                        if (myCashSale.TaxDate.HasValue == false &&
                            GSTHelper.DocDateInGSTProcessorPeriod(myDBSetting, (DateTime)myCashSale.DocDate)) {
                            bool hasTaxDetail = false;
                            foreach (DataRow row in myCashSale.GetValidDetailRows()) {
                                if (row["TaxType"].ToString().Length > 0) {
                                    hasTaxDetail = true;
                                    break;
                                }
                            }
                            if (hasTaxDetail) {
                                if (SetTaxDateForm() == false) {
                                    return false;
                                }
                            }
                        }
                    }

                    // The drawer opens either before or after myCashSale.Save, depending on
                    // OpenCashDrawerBeforeLengthySaveOperation. The two conditions exclude each
                    // other, so it opens at most once and never for credit sales. If Save throws,
                    // the after-save opening is skipped.
                    if (myCashSale.PaymentMode != CSPaymentMode.CreditSales && myCashSaleOption.OpenCashDrawerAfterSave && myCashSaleOption.OpenCashDrawerBeforeLengthySaveOperation) {
                        CommonFunction.OpenCashDrawer(myCashSaleOption);
                    }

                    myCashSale.Save();

                    if (myCashSale.PaymentMode != CSPaymentMode.CreditSales && myCashSaleOption.OpenCashDrawerAfterSave && !myCashSaleOption.OpenCashDrawerBeforeLengthySaveOperation) {
                        CommonFunction.OpenCashDrawer(myCashSaleOption);
                    }

                    // The MRU helper runs only when myCashSale.Save returned without throwing.
                    SaveMRUHelper();
                }

                // Printing also happens for an unchanged document. It is skipped when the caller
                // passes doNoPrintReceipt or the option is to close without printing.
                if (doNoPrintReceipt == false && myCashSaleOption.PrintOption != PrintOptionAfterSave.CloseScreenWithoutPrint) {
                    PrintPreviewAfterSave();
                }
            } catch (DBConcurrencyException) {
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "CS", myCashSale.DocKey);
                return false;
            } catch (CYDETOR.TelroNex.ARAP.Exceptions.PaymentOverflowException) {
                // The message names the document number and covers a knock-off amount that exceeds
                // the net amount.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_KnockoffAmountmorethanNetAmount, myCashSale.DocNo));
                return false;
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            } finally {

                if (myIsBeforeStartDate == true) {
                    myCashSale.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
                }

                EnableAutoSave();
                myProfiler.Stop(Localizer.GetString(CashSaleStringId.Code_SaveDocument));
            }
            return true;
        }
        
		/// <summary>
		/// Deletes the last row in grid order only when it has no item code, an empty description
		/// and a zero subtotal. A row with just a description or an amount is kept.
		/// </summary>
		private void CheckToDeleteLastEmptyItem() {
			if (gvDetail.RowCount > 0) {
				DataRow row = gvDetail.GetDataRow(gvDetail.RowCount - 1);

				if (row != null) {
					if (row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == decimal.Zero) {
						row.Delete();
					}
				}
			}
		}
        
        /// <summary>
        /// Builds a ReportInfo tied to this document under doc type "CS" and sends it to preview or
        /// print according to PrintOption. Each route also needs its access right and
        /// CheckPrintedDocument to pass. Any other PrintOption value does nothing here.
        /// </summary>
        private void PrintPreviewAfterSave() {
            CYDETOR.TelroNex.Report.ReportInfo ri = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(CashSaleString.CashSales, myCashSale.DocNo), "INV_SALES_CS_DOC_REPORT_PRINT", "INV_SALES_CS_DOC_REPORT_EXPORT", "");
            ri.DocType = "CS";
            ri.DocKey = myCashSale.DocKey;
            ri.UpdatePrintCountTableName = "CS";

            if (myCashSaleOption.PrintOption == PrintOptionAfterSave.PreviewDocument) {
                // Preview attaches email/fax info and the check-before-print/export handlers, then
                // runs the BeforePreviewDocument scripts. The report is shown only if the scripts
                // leave AllowPreview true.
                if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PREVIEW", this)
                    && CheckPrintedDocument(myCashSaleOption.PrintOption)) {
                    ri.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myCashSale.DocKey, "CS", true, myDBSetting);

                    ri.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                    ri.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(ri.EmailAndFaxInfo, ri.DocKey, myDBSetting);
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });
                    myCashSale.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args.GetType() }, new object[] { args });

                    // Tag carries the script arguments along with the report info into the report
                    // tool.
                    ri.Tag = args;
                    if (args.AllowPreview) {
                        CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Cash Sale Document", myCashSaleListingCommand.GetReportDataSource(myCashSale.DocKey), myDBSetting, true, true, ((InvoicingCommonCommand)myCashSaleCommand).ReportOption, ri);
                    }
                }
            } else if (myCashSaleOption.PrintOption == PrintOptionAfterSave.PrintDocument
                && myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_DOC_REPORT_PRINT", this)
                && CheckPrintedDocument(myCashSaleOption.PrintOption)) {
                // Direct printing runs no script hook and attaches no check-before handlers.
                CYDETOR.TelroNex.Report.ReportTool.PrintReport("Cash Sale Document", myCashSaleListingCommand.GetReportDataSource(myCashSale.DocKey), myDBSetting, true, ((InvoicingCommonCommand)myCashSaleCommand).ReportOption, ri);
            }
        }

        /// <summary>
        /// Payment counts as modified when the AR payment detail table has pending changes.
        /// DataTable.GetChanges returns null when no row is added, modified or deleted. A missing
        /// payment or AR payment gives false.
        /// </summary>
        private bool IsModifiedPayment() {
            if ((myCashSale.CashSalePayment != null) && (myCashSale.CashSalePayment.ARPayment != null)) {
                if (myCashSale.CashSalePayment.ARPayment.ARPaymentDTLTable.GetChanges() != null) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The finally block refreshes debtor-code editability and re-raises the focused-row
        /// handler even if the delete throws. It passes the same handle as old and new so whichever
        /// view is focused, detail or package, updates its dependent UI.
        /// </summary>
        private void Delete() {
            try {
                EditFormHelper.Delete(this.gridControlDetail, myCashSale);
            }
            finally {
                this.SetDebtorCodeEditable();
                //Must reset focused row here, because after delete data rows the page index may be changed. 
                if (gridControlDetail.FocusedView == gridControlDetail.MainView) {
                    gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                } else {
                    gridViewPackage_FocusedRowChanged(gvPackageDetail, new FocusedRowChangedEventArgs(gvPackageDetail.FocusedRowHandle, gvPackageDetail.FocusedRowHandle));
                }
            }
        }

        /// <summary>
        /// timer2 is stopped while the search dialog is open and restarted afterwards. The search
        /// form is created once and reused on later calls.
        /// </summary>
        private void ItemSearch() {
            if (myCashSale == null) {
                return;
            }
            timer2.Stop();
            if (myFormItemSearch == null) {
                myFormItemSearch = new CYDETOR.TelroNex.Stock.Item.FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.View, CYDETOR.TelroNex.Stock.Item.ItemSearchUOMType.Sales);
            }
            myFormItemSearch.ShowDialog(this);
            if (myFormItemSearch.DialogResult == DialogResult.OK) {
                CashSaleDetail detail = null;
                Cursor oldCursor = Cursor.Current;
                Cursor.Current = Cursors.WaitCursor;
                // Grid updates, undo and net total recalculation are suspended for the whole batch
                // and resumed in finally, so adding several items triggers one refresh rather than
                // one per row.
                myCashSale.SuspendGridUpdateAndUndo(true);
                myCashSale.DisableCalcNetTotal();
                try {
                    // The default quantity is read once. When it is DBNull, new rows keep whatever
                    // quantity AddDetail gave them.
                    DBDecimal salesQty = myCashSaleCommand.GetDefaultSalesItemQty();
                    foreach (CYDETOR.TelroNex.Stock.Item.StockItemListElement stockItemListElement in myFormItemSearch.ResultList) {
                        detail = myCashSale.AddDetail();

                        if (detail != null) {
                            detail.ItemCode = stockItemListElement.ItemCode;
                            detail.UOM = stockItemListElement.UOM;
                            if (salesQty != DBNull.Value) {
                                detail.Qty = salesQty;
                            }
                        }
                    }
                }
                finally {
                    myCashSale.EnableCalcNetTotal();
                    myCashSale.ResumeGridUpdateAndUndo(true);
                    Cursor.Current = oldCursor;
                }

                // detail holds the row added for the last search result, so that row gets focus.
                // If AddDetail returned null for the last result, no row is focused even when
                // earlier rows were added.
                if (detail != null) {
                    GridViewUtils.SelectRowBySeq(gvDetail, detail.Seq);
                    gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                }
            }
            timer2.Start();
        }

        
		/// <summary>
		/// Creates one undo manager per table. The listed amount, tax and total columns are left
		/// out of capture, so undo restores only the other columns.
		/// </summary>
		private void InitUndoManager() {
			DataTable masterTable = myCashSale.DataTableMaster;
			DataTable detailTable = myCashSale.DataTableDetail;
			DataTable packageDetailTable = myCashSale.DataTablePackageDetail;

			myMasterRecordUndo = new UndoManager(masterTable, true);

			//the following field(s) is excluded from undo 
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
            
			// Master undo drives iUndoMaster. Detail and package detail share one CanUndoChanged
			// handler, and sbtnUndo is enabled when either of them can undo.
			myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
			iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

			myDetailRecordUndo = new UndoManager(detailTable, false);

			//the following field(s) is excluded from undo 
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

			myPackageDetailRecordUndo = new UndoManager(packageDetailTable, false);
			//the following field(s) is excluded from undo 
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

			// These calls run after every exclusion and handler is in place, so each manager
			// starts from the tables' contents as they are now.
			myMasterRecordUndo.SaveState();
			myMasterRecordUndo.KeepCurrentChanges();
			myDetailRecordUndo.SaveState();
			myDetailRecordUndo.KeepCurrentChanges();
			myPackageDetailRecordUndo.SaveState();
			myPackageDetailRecordUndo.KeepCurrentChanges();
		}

		
		/// <summary>
		/// Runs the delegate with capture paused on every manager that exists, so its changes are
		/// not recorded step by step. A state is saved only if IsPauseCapture is false after
		/// ResumeCapture, for example not while an enclosing pause is still active. An AppException
		/// is shown and swallowed; other exceptions propagate after the finally block restores
		/// capture and the cursor.
		/// </summary>
		private void ExecuteWithPauseUndo(MethodInvoker sDelegate) {
			if (myCashSale == null) {
				return;
			}
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			if (myMasterRecordUndo != null) {
				myMasterRecordUndo.PauseCapture();
			}
			if (myDetailRecordUndo != null) {
				myDetailRecordUndo.PauseCapture();
			}
			if (myPackageDetailRecordUndo != null) {
				myPackageDetailRecordUndo.PauseCapture();
			}
			try {
				sDelegate();
			}
			catch (AppException ex) {
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			finally {
				if (myMasterRecordUndo != null) {
					myMasterRecordUndo.ResumeCapture();
					if (myMasterRecordUndo.IsPauseCapture() == false) {
						myMasterRecordUndo.SaveState();
					}
				}
				if (myDetailRecordUndo != null) {
					myDetailRecordUndo.ResumeCapture();
					if (myDetailRecordUndo.IsPauseCapture() == false) {
						myDetailRecordUndo.SaveState();
					}
				}
				if (myPackageDetailRecordUndo != null) {
					myPackageDetailRecordUndo.ResumeCapture();
					if (myPackageDetailRecordUndo.IsPauseCapture() == false) {
						myPackageDetailRecordUndo.SaveState();
					}
				}
				Cursor.Current = oldCursor;
			}
		}

        /// <summary>
        /// Acts on the selected rows, or on the focused row when none are selected. Example: an
        /// Indent of 2 becomes 3. Net total recalculation and grid repaint are held until every row
        /// is changed, and they are restored in finally.
        /// </summary>
        private void IncreaseIndent() {
            int[] rowHandles = gvDetail.GetSelectedRows();
            if (rowHandles == null || rowHandles.Length == 0) {
                rowHandles = new int[] { gvDetail.FocusedRowHandle };
            }
            gvDetail.BeginUpdate();
            myCashSale.DisableCalcNetTotal();
            try {
                foreach (int rowHandle in rowHandles) {
                    DataRow row = gvDetail.GetDataRow(rowHandle);
                    if (row != null) {
                        row["Indent"] = CYDETOR.Data.Convert.ToInt16(row["Indent"]) + 1;
                    }
                }
            }
            finally {
                myCashSale.EnableCalcNetTotal();
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Example: Indent 3 becomes 2, and 2 becomes 1. An indent of 1 or less is cleared to
        /// DBNull, so this method never writes 0 or a negative value.
        /// </summary>
        private void DecreaseIndent() {
            int[] rowHandles = gvDetail.GetSelectedRows();
            if (rowHandles == null || rowHandles.Length == 0) {
                rowHandles = new int[] { gvDetail.FocusedRowHandle };
            }
            gvDetail.BeginUpdate();
            myCashSale.DisableCalcNetTotal();
            try {
                foreach (int rowHandle in rowHandles) {
                    DataRow row = gvDetail.GetDataRow(rowHandle);
                    if (row != null) {
                        short indent = CYDETOR.Data.Convert.ToInt16(row["Indent"]);
                        if (indent > 1) {
                            row["Indent"] = indent - 1;
                        } else {
                            row["Indent"] = DBNull.Value;
                        }
                    }
                }
            }
            finally {
                myCashSale.EnableCalcNetTotal();
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Commits any pending grid edit first. mySaveInKIV is set only when the temporary save
        /// succeeds. An AppException becomes an error message and a false result.
        /// </summary>
        public bool SaveToKIVFolder(string saveReason) {
            if (!EndDocumentEdit()) {
                return false;
            }

            try {
                bool result = SaveTempDocument(saveReason);
                if (result) {
                    mySaveInKIV = true;
                }
                return result;
            } catch (CYDETOR.Application.AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Returns false without saving while another temporary save or delete holds the counter.
        /// The counter is raised inside a lock on the form and lowered in finally, never below
        /// zero.
        /// </summary>
        private bool SaveTempDocument(string saveReason) {
            if (myInProcessTempDocument > 0) {
                return false;
            }

            lock (this) {
                myInProcessTempDocument++;
                try {
                    myCashSale.SaveToKIVFolder(saveReason);
                    return true;
                }
                finally {
                    if (myInProcessTempDocument > 0) {
                        myInProcessTempDocument--;
                    }
                }
            }
        }

        /// <summary>
        /// Raises the same counter as SaveTempDocument, so a temporary save attempted during this
        /// delete returns false.
        /// </summary>
        private void DeleteTempDocument() {
            lock (this) {
                myInProcessTempDocument++;
                try {
                    TempDocument.Delete(myDBSetting, myCashSale.DocKey);
                }
                finally {
                    if (myInProcessTempDocument > 0) {
                        myInProcessTempDocument--;
                    }
                }
            }
        }

        #region Cut, Copy & Paste
        /// <summary>
        /// The schema is written with the data so a paste can rebuild the table structure. An empty
        /// string is returned when no rows are selected.
        /// </summary>
        private string GetSelectedDetailsXml() {
            DataSet resultDataSet = GetSelectedDetailsDataSet();
            if (resultDataSet != null) {
                StringWriter sw = new StringWriter();
                resultDataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            } else {
                return "";
            }
        }

        /// <summary>
        /// DataSet.Clone copies only the structure, so the result holds just the imported selected
        /// detail rows and their package rows. The cloned set must contain tables named "Detail"
        /// and "PackageDetail".
        /// </summary>
        private DataSet GetSelectedDetailsDataSet() {
            int[] rowHandles = gvDetail.GetSelectedRows();
            if (rowHandles == null || rowHandles.Length == 0) {
                return null;
            }

            DataSet resultDataSet = myCashSale.DataSet.Clone();
            DataTable detailTable = resultDataSet.Tables["Detail"];
            DataTable packageDetailTable = resultDataSet.Tables["PackageDetail"];

            for (int n = 0; n < rowHandles.Length; n++) {
                DataRow detailRow = gvDetail.GetDataRow(rowHandles[n]);
                if (detailRow != null) {
                    detailTable.ImportRow(detailRow);

                    GetSelectedDetailsPackageDetailDataSet(packageDetailTable, detailRow);
                }
            }
            return resultDataSet;
        }

        /// <summary>
        /// Package rows are copied only for detail rows with a non-empty PackageDocKey, and are
        /// looked up by that detail row's DtlKey.
        /// </summary>
        private void GetSelectedDetailsPackageDetailDataSet(DataTable packageDetailTable, DataRow detailRow) {
            if ( detailRow["PackageDocKey"].ToString().Length > 0 ) {
                foreach ( DataRow row in myCashSale.GetValidPackageDetailRows(CYDETOR.Data.Convert.ToInt64(detailRow["DtlKey"])) ) {
                    packageDetailTable.ImportRow(row);
                }
            }
        }

        /// <summary>
        /// A clipboard read failure shows a try-again message carrying the exception text.
        /// Clipboard data without Unicode text is ignored.
        /// </summary>
        private void PasteFromClipboard(bool wholeDocument) {
            IDataObject data;
            try {
                data = Clipboard.GetDataObject();
            } catch (Exception ex) {
				AppMessage.ShowErrorMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_Pleasetryagain, ex.Message));
                return;
            }
            if (data.GetDataPresent(DataFormats.UnicodeText)) {
                string xmlData = (string)data.GetData(DataFormats.UnicodeText);
                gvDetail.BeginUpdate();
                try {
                    // The text is first parsed as XML. Only an XmlException falls back to
                    // tab-delimited import, and a false result from that import means the columns
                    // did not match the document. Other exception types propagate after EndUpdate.
                    myCashSale.ImportFromXml(xmlData, wholeDocument);
                } catch (XmlException) {
                    try {
                        if (!myCashSale.ImportFromTabDelimitedText(xmlData, wholeDocument)) {
							AppMessage.ShowMessage(this, Localizer.GetString(InvoicingStringId.ErrorMessage_CannotPasteStructureMismatch));
                        }
                    } catch (DataAccessException ex) {
                        AppMessage.ShowErrorMessage(this, ex.Message);
                    }
                } finally {
                    gvDetail.EndUpdate();
                }

            }
        }
		#endregion

		/// <summary>
		/// The inquiry control is placed 6 pixels from the top of the footer panel, 2 pixels wider
		/// and 8 pixels shorter than the panel, and stays hidden until shown. Its item-code change
		/// event feeds ApplyReplacementFromUC. It is initialized with empty strings and then loaded
		/// through ReloadInquiryUserControl.
		/// </summary>
		private void CreateUCInquiry() {
			myUCInquiry = new UCInquiryCSGN();
			myUCInquiry.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			myUCInquiry.Location = new System.Drawing.Point(0, (int)(6));
			myUCInquiry.Name = "myUCInquiry";
			myUCInquiry.Size = new System.Drawing.Size((int)(panelFooter_Parent.Width + 2), (int)(panelFooter_Parent.Height - 8));
			myUCInquiry.TabIndex = 2;
			myUCInquiry.TabStop = false;
			myUCInquiry.Visible = false;
			myUCInquiry.ItemCodeChangeEventHandle += new CYDETOR.TelroNex.Inquiry.UCItemReplacement.ItemCodeChanged(this.ApplyReplacementFromUC);
			this.panelFooter_Parent.Controls.Add(myUCInquiry);
			myUCInquiry.Initialize(myDBSetting, "", "", "", "", false, InquiryType.TotalQtyOnHand);
			ReloadInquiryUserControl();
		}

        #region Payment
        /// <summary>
        /// Every payment button is reset to regular first, so at most one ends up bold, and a new
        /// document leaves all four regular. With PaymentMode None, a non-empty ReferPaymentDocKey
        /// bolds multi-payment; otherwise credit sale is bolded.
        /// </summary>
        private void SetPaymentBold() {
            sbtnCash.Appearance.Font = new System.Drawing.Font(sbtnCash.Appearance.Font.FontFamily, sbtnCash.Appearance.Font.Size, System.Drawing.FontStyle.Regular);
            sbtnCreditCard.Appearance.Font = new System.Drawing.Font(sbtnCreditCard.Appearance.Font.FontFamily, sbtnCreditCard.Appearance.Font.Size, System.Drawing.FontStyle.Regular);
            sbtnMultiPayment.Appearance.Font = new System.Drawing.Font(sbtnMultiPayment.Appearance.Font.FontFamily, sbtnMultiPayment.Appearance.Font.Size, System.Drawing.FontStyle.Regular);
            sbtnCreditSale.Appearance.Font = new System.Drawing.Font(sbtnCreditSale.Appearance.Font.FontFamily, sbtnCreditSale.Appearance.Font.Size, System.Drawing.FontStyle.Regular);

            if (myCashSale.Action == Action.Add) {
                return;
            }

            if (myCashSale.PaymentMode == CSPaymentMode.Cash) {
                sbtnCash.Appearance.Font = new System.Drawing.Font(sbtnCash.Appearance.Font.FontFamily, sbtnCash.Appearance.Font.Size, System.Drawing.FontStyle.Bold);
            } else if (myCashSale.PaymentMode == CSPaymentMode.CreditCard) {
                sbtnCreditCard.Appearance.Font = new System.Drawing.Font(sbtnCreditCard.Appearance.Font.FontFamily, sbtnCreditCard.Appearance.Font.Size, System.Drawing.FontStyle.Bold);
            } else if (myCashSale.PaymentMode == CSPaymentMode.MultiPayment) {
                sbtnMultiPayment.Appearance.Font = new System.Drawing.Font(sbtnMultiPayment.Appearance.Font.FontFamily, sbtnMultiPayment.Appearance.Font.Size, System.Drawing.FontStyle.Bold);
            } else if (myCashSale.PaymentMode == CSPaymentMode.CreditSales) {
                sbtnCreditSale.Appearance.Font = new System.Drawing.Font(sbtnCreditSale.Appearance.Font.FontFamily, sbtnCreditSale.Appearance.Font.Size, System.Drawing.FontStyle.Bold);
            }

            if (myCashSale.PaymentMode == CSPaymentMode.None) {
                if (myCashSale.ReferPaymentDocKey.ToString().Length > 0) {
                    sbtnMultiPayment.Appearance.Font = new System.Drawing.Font(sbtnMultiPayment.Appearance.Font.FontFamily, sbtnMultiPayment.Appearance.Font.Size, System.Drawing.FontStyle.Bold);
                } else {
                    sbtnCreditSale.Appearance.Font = new System.Drawing.Font(sbtnCreditSale.Appearance.Font.FontFamily, sbtnCreditSale.Appearance.Font.Size, System.Drawing.FontStyle.Bold);
                }
            }
        }
        #endregion

        /// <summary>
        /// This is a counter rather than a flag, so nested disable/enable pairs balance.
        /// EnableAutoSave never takes it below zero.
        /// </summary>
        private void DisableAutoSave() {
            myDisableAutoSaveCounter++;
        }

        private void EnableAutoSave() {
            if (myDisableAutoSaveCounter > 0) {
                myDisableAutoSaveCounter--;
            }
        }

        private bool IsAutoSaveDisabled() {
            return (myDisableAutoSaveCounter > 0);

        }
        #endregion

        /// <summary>
        /// Empty codes and the absence of a focused row are ignored. When the item is found, the
        /// focused row takes its code and UOM and the batch number is cleared. The inquiry panel is
        /// reloaded even when no item row is found.
        /// </summary>
        private void ApplyReplacementFromUC(string replacementItemCode) {
            if (replacementItemCode == null || replacementItemCode.Length == 0) {
                return;
            }

            DataRow row = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (row == null) {
                return;
            }

            DataRow itemRow = InvoicingHelper.GetItemRow(myDBSetting, replacementItemCode);
            if (itemRow != null) {
                row["ItemCode"] = itemRow["ItemCode"];
                row["UOM"] = itemRow["UOM"];
                row["BatchNo"] = DBNull.Value;
            }
            ReloadInquiryUserControl();
        }
	}
}
