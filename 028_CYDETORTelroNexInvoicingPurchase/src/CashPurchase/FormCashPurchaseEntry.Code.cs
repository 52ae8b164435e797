/*
 * Implements the discount, subtotal, validation, save, print and delete commands of the cash
 * purchase entry form, working on the document object myCashPurchase and its detail grid gvDetail.
 * Save is the central path: it calls EndDocumentEdit, turns auto-save off, runs the BeforeSave
 * scripts, and, only when the document or its payment lines changed, drops an empty trailing row,
 * prompts for tax dates and journal entry numbers, opens the cash drawer around
 * myCashPurchase.Save() and updates the most-recently-used list. Printing or previewing can follow
 * even when nothing changed. Discount and subtotal rows are placed after the highest selected grid
 * row, or the focused row when none is selected. VerifyBeforeSave performs the header and detail
 * checks and stops at the first one that fails.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;
using CYDETOR.Localization;

using DevExpress.XtraReports.UI;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraPivotGrid;

using CYDETOR.TelroNex.WinForms;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase {
	public partial class FormCashPurchaseEntry : XtraForm {
        #region Main Menu

        # region Discount

        /// <summary>
        /// Edits the focused discount row, or inserts a new discount row when the focused row is
        /// not a discount. DtlType "D" is handled as a percentage discount and "V" as a value
        /// discount; any other type inserts a row. Committing the grid edit first keeps the focused
        /// DataRow current.
        /// </summary>
        private void InsertDiscountRow() {
            if (!EndGridEdit())
                return;
            decimal aDiscountValue;
            string aDiscountDescription;

            // A null row means no row is focused, for example on an empty grid, so nothing happens
            // and no dialog opens.
            DataRow aDataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            if (aDataRow != null) {
                using (FormDiscount form = new FormDiscount(myDBSetting)) {
                    // Percentage discount row: the dialog opens with the stored CalcByPercent
                    // figure and description, and the result is rounded with the percent rule
                    // before it is written back to the same row.
                    if (aDataRow["DtlType"].ToString() == "D") {
                        form.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(aDataRow["CalcByPercent"]);
                        form.textEditDiscountDescription.Text = aDataRow["Description"].ToString();

                        form.ByPercent = true;
                        form.Text = Localizer.GetString(CashPurchaseStringId.RetrieveDiscount);
                        if (form.ShowDialog(this) == DialogResult.OK) {
                            aDiscountValue = myDecimalSetting.RoundPercent(form.DiscountValue);
                            aDiscountDescription = System.Convert.ToString(form.DiscountDescription);
                            myCashPurchase.EditDiscount(aDataRow, aDiscountDescription, aDiscountValue, form.ByPercent);
                        }
                    } else if (aDataRow["DtlType"].ToString() == "V") {
                        // The value discount row holds a negative SubTotal, so it is negated for
                        // display. A SubTotal of -15.00 opens the dialog with 15.00.
                        form.calcEditDiscountPercent.Value = -CYDETOR.Data.Convert.ToDecimal(aDataRow["SubTotal"]);
                        form.textEditDiscountDescription.Text = aDataRow["Description"].ToString();

                        form.ByPercent = false;

                        form.Text = Localizer.GetString(CashPurchaseStringId.RetrieveDiscount);
                        if (form.ShowDialog(this) == DialogResult.OK) {
                            // The value is rounded as currency here, not as a percent, because
                            // ByPercent is false for this row type.
                            aDiscountValue = myDecimalSetting.RoundCurrency(form.DiscountValue);
                            aDiscountDescription = System.Convert.ToString(form.DiscountDescription);
                            myCashPurchase.EditDiscount(aDataRow, aDiscountDescription, aDiscountValue, form.ByPercent);
                        }
                    } else {
                        // Insert case: only the percent field is preset from the focused row, and
                        // the description starts empty. Whether the new row is percentage or value
                        // based is read from the dialog after it closes.
                        form.calcEditDiscountPercent.Value = CYDETOR.Data.Convert.ToDecimal(aDataRow["CalcByPercent"]);

                        if (form.ShowDialog(this) == DialogResult.OK) {
                            int aRowHandle = gvDetail.FocusedRowHandle;
                            // With a multi-row selection the new row goes after the highest
                            // selected handle. Selected handles 5, 2 and 7 sort to 2, 5, 7, so
                            // aRowHandle becomes 7. With no selection the focused row is used.
                            if (gvDetail.SelectedRowsCount > 0) {
                                ArrayList selectedRows = new ArrayList(gvDetail.GetSelectedRows());
                                selectedRows.Sort();
                                aRowHandle = (int)selectedRows[selectedRows.Count - 1];
                            }

                            aDiscountValue = CYDETOR.Data.Convert.ToDecimal(form.DiscountValue);
                            aDiscountDescription = System.Convert.ToString(form.DiscountDescription);
                            if (form.ByPercent) {
                                // The new discount takes its tax type from the focused row, even
                                // when the insert position came from a selection.
                                myCashPurchase.AddDiscountDetail(aDiscountDescription, myDecimalSetting.RoundPercent(aDiscountValue), aDataRow["TaxType"].ToString(), aRowHandle);
                            } else {
                                myCashPurchase.AddValueDiscountDetail(aDiscountDescription, myDecimalSetting.RoundCurrency(aDiscountValue), aDataRow["TaxType"].ToString(), aRowHandle);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Inserts a subtotal row after the highest selected row, or after the focused row when
        /// none is selected, using the same position rule as the discount insert.
        /// </summary>
        private void NewSubTotalRow() {
            if (!EndGridEdit())
                return;
            // BeginUpdate stops the grid repainting while the row is added. EndUpdate sits in
            // finally so the grid is redrawn even if AddSubTotalDetail throws.
            gvDetail.BeginUpdate();
            try {
                int aRowHandle = gvDetail.FocusedRowHandle;
                if (gvDetail.SelectedRowsCount > 0) {
                    ArrayList selectedRows = new ArrayList(gvDetail.GetSelectedRows());
                    selectedRows.Sort();
                    aRowHandle = (int)selectedRows[selectedRows.Count - 1];
                }
                myCashPurchase.AddSubTotalDetail(aRowHandle);
            } finally {
                gvDetail.EndUpdate();
            }
        }

        # endregion

        #endregion

        #region Class Procedure/Function

        /// <summary>
        /// Runs the pre-save checks in a fixed order and stops at the first failure. Mandatory
        /// fields show a message, move focus to the offending editor and return false. Supplier DO
        /// and invoice numbers, an empty detail list and a zero net total only ask for
        /// confirmation, and the user may continue past them.
        /// </summary>
        private bool VerifyBeforeSave() {
            // A field counts as missing when its EditValue is DBNull or its displayed text is
            // empty, so an editor showing no text also fails.
            if (lookUpEditCreditorCode.EditValue == DBNull.Value || lookUpEditCreditorCode.Text == string.Empty) {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CashPurchaseStringId.InfoMessage_CreditorCode));
                lookUpEditCreditorCode.Focus();
                return false;
            }

            if (textEditCreditorName.EditValue == DBNull.Value || textEditCreditorName.Text == string.Empty) {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CashPurchaseStringId.InfoMessage_CreditorName));
                textEditCreditorName.Focus();
                return false;
            }

            if (textEditDocNo.EditValue == DBNull.Value || textEditDocNo.Text == string.Empty) {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CashPurchaseStringId.InfoMessage_CashPurchaseNo));
                textEditDocNo.Focus();
                return false;
            }

            //Term
            if (lookUpEditDisplayTerm.EditValue == DBNull.Value || lookUpEditDisplayTerm.Text == string.Empty) {
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CashPurchaseStringId.InfoMessage_DisplayTerm));
                lookUpEditDisplayTerm.Focus();
                return false;
            }

            //Exchange Rate
            if (myCashPurchase.CurrencyRate == 0) {
                if (myCashPurchase.CurrencyCode == myGeneralSetting.LocalCurrencyCode) {
                    myCashPurchase.CurrencyRate = 1;
                } else {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(CashPurchaseStringId.InfoMessage_CurrencyRate));
                    calcEditCurrencyRate.Focus();
                    return false;
                }
            }

            //Supplier DO No
            if (textEdit_SupplierDONo.EditValue == DBNull.Value || textEdit_SupplierDONo.Text == string.Empty) {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_SupplierDOMissing))) {
                    textEdit_SupplierDONo.Focus();
                    return false;
                }
            }

            //Supplier Invoice No
            if (textEdit_SupplierInvoiceNo.EditValue == DBNull.Value || textEdit_SupplierInvoiceNo.Text == string.Empty) {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CashPurchaseStringId.ConfirmMessage_SupplierInvoiceMissing))) {
                    textEdit_SupplierInvoiceNo.Focus();
                    return false;
                }
            }

            //UDF
            if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myCashPurchase.DataTableMaster, myCashPurchase.DataTableDetail, "CP", "CPDTL", tabControl1, myCashPurchase.GetValidDetailRows(), gvDetail)) {
                return false;
            }

            // The empty-detail prompt appears only when the document's EnableNoDetailItemChecking
            // flag is set. Declining the prompt cancels the save.
            if (myCashPurchase.DetailCount < 1 && myCashPurchase.EnableNoDetailItemChecking) {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashPurchaseStringId.Code_Confirm), Localizer.GetString(CashPurchaseStringId.ConfirmMessage_DetailItemDoesNotSpecified))) {
                    return false;
                }
            }

            // A zero net total needs both WarnZeroNetTotal and EnableZeroNetTotalChecking before
            // the user is asked to confirm.
            if (myCashPurchase.NetTotal == 0 && myCashPurchase.WarnZeroNetTotal && myCashPurchase.EnableZeroNetTotalChecking) {
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashPurchaseStringId.Code_Confirm), Localizer.GetString(CashPurchaseStringId.ConfirmMessage_ZeroAmount))) {
                    return false;
                }
            }

            if (!ItemBatchHelper.CheckEmptyItemBatch(myDBSetting, myCashPurchase.DataTableDetail)) {
                return false;
            }

            // A new ItemController is created on every call and kept in myItemController. The
            // price check then uses the current currency rate, which may have just been set to 1
            // above, and the inclusive-tax flag.
            myItemController = ItemController.Create(myDBSetting);
            if (!myItemController.ValidateMinMaxPurchasePrice(myCashPurchase.DataTableDetail, myCashPurchase.CurrencyRate, myCashPurchase.InclusiveTax)) {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Saves the document and returns true when the save completed or there was nothing to
        /// save. It returns false when the form is read-only, auto-save is blocked, editing cannot
        /// be ended, a prompt is cancelled or a handled exception occurs. doNotPrintReceipt
        /// suppresses the print or preview that follows a save.
        /// </summary>
        private bool Save(SaveDocumentAction saveAction, bool doNotPrintReceipt) {
            if (myCashPurchase == null)
                return false;
            if (myCashPurchase.Action == Action.View) //View cannot save!
                return false;
            if (IsAutoSaveDisabled())
                return false;
            if (!EndDocumentEdit())
                return false;

            // DoEvents lets pending UI messages finish before the document is read and auto-save
            // is turned off.
            System.Windows.Forms.Application.DoEvents();

            // Auto-save stays off for the whole save. The finally block turns it back on,
            // including after the early return false exits inside the try.
            DisableAutoSave();

            // While myIsBeforeStartDate is set, the serial-number mismatch confirmation is
            // detached so the save does not stop to ask. The finally block attaches it again on
            // every exit.
            if (myIsBeforeStartDate) {
                myCashPurchase.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            }

            try {
                FormBeforeSaveEventArgs e = new FormBeforeSaveEventArgs(this, myCashPurchase);
                // BeforeSave runs on the form's script object first and then on the document's own
                // script object, with the same event args passed to both.
                myScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });
                myCashPurchase.ScriptObject.RunMethod("BeforeSave", new Type[] { e.GetType() }, new object[] { e });

                // Uncommitted changes in the payment detail table also count as a modification.
                // When nothing changed, the save and tax prompts are skipped but the print step
                // below still runs.
                bool isModified = myCashPurchase.IsModified() || IsModifiedPayment();
                if (isModified) {
                    CheckToDeleteLastEmptyItem();

                    // GST Posting
                    bool lowerThanStartDate, transEnableTaxType, showATMSJE;
                    // True when the document date is on or after the fiscal year's
                    // ActualDataStartDate. It is one of three conditions that enable the journal
                    // entry number prompts below.
                    lowerThanStartDate = myCashPurchase.DocDate.Value.CompareTo(myCashPurchaseCommand.FiscalYear.ActualDataStartDate) >= 0;
                    transEnableTaxType = DBRegistry.Create(myDBSetting).GetBoolean(new RegistryID.Misc.UseTaxType());
                    showATMSJE = false;

                    // A tax date is asked for only on new documents that post to GL, while the Set
                    // Tax Date command is visible and no tax date is set yet. The date must also
                    // fall in the GST processor period and at least one valid detail row must have
                    // a tax type. Cancelling the tax date form aborts the save.
                    if (myCashPurchase.PostToGL && myCashPurchase.PostToGL && myCashPurchase.Action == Action.Add && iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always) {
                        DBDateTime taxDate = myCashPurchase.TaxDate;
                        if (!taxDate.HasValue) {
                            if (GSTHelper.DocDateInGSTProcessorPeriod(myDBSetting, myCashPurchase.DocDate.Value)) {
                                bool isTaxDateRequired = false;
                                foreach (DataRow row in myCashPurchase.GetValidDetailRows()) {
                                    if (row["TaxType"].ToString().Length > 0) {
                                        isTaxDateRequired = true;
                                        break;
                                    }
                                }

                                if (isTaxDateRequired) {
                                    if (!SetTaxDateForm())
                                        return false;
                                }
                            }
                        }
                    }

                    // Journal entry number prompts require GL posting, the date condition above
                    // and the UseTaxType registry setting. The non-short-circuit & evaluates all
                    // three operands, but the outcome is the same as with &&.
                    if (myCashPurchase.PostToGL & lowerThanStartDate & transEnableTaxType) {
                        // Rows with an item code are matched on their own tax type. Rows without
                        // one are matched on their own tax type first, then through the package
                        // detail rows found by their DtlKey. A break in the package loop leaves
                        // only that inner loop, so the outer scan continues with the flag already
                        // set.
                        foreach (DataRow row in myCashPurchase.GetValidDetailRows()) {
                            if (row["ItemCode"] != DBNull.Value) {
                                if (string.Compare(row["TaxType"].ToString(), "IS-ATMS", true) == 0) {
                                    showATMSJE = true;
                                    break;
                                }
                            } else if (row["ItemCode"] == DBNull.Value) {
                                if (string.Compare(row["TaxType"].ToString(), "IS-ATMS", true) == 0) {
                                    showATMSJE = true;
                                    break;
                                } else {
                                    foreach (DataRow itemrow in myCashPurchase.GetValidPackageDetailRows(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]))) {
                                        if (string.Compare(itemrow["TaxType"].ToString(), "IS-ATMS", true) == 0) {
                                            showATMSJE = true;
                                            break;
                                        }
                                    }
                                }
                            }
                        }

                        // The three footer tax types are checked as well, so a matching footer
                        // alone is enough to show the dialog.
                        if (string.Compare(myCashPurchase.Footer1TaxType.ToString(), "IS-ATMS", true) == 0) {
                            showATMSJE = true;
                        }
                        if (string.Compare(myCashPurchase.Footer2TaxType.ToString(), "IS-ATMS", true) == 0) {
                            showATMSJE = true;
                        }
                        if (string.Compare(myCashPurchase.Footer3TaxType.ToString(), "IS-ATMS", true) == 0) {
                            showATMSJE = true;
                        }

                        if (showATMSJE) {
                            // The constructor flag is true when no reference journal number exists
                            // yet. In that case the dialog shows "<<New>>" instead of a stored
                            // number. OK copies the number, flag and number format back to the
                            // document, and cancel aborts the save.
                            using (ARAP.APInvoice.FormSetATMSJEDocNo form = new ARAP.APInvoice.FormSetATMSJEDocNo(myDBSetting, myCashPurchase.ReferATMSJEDocNo.Length == 0)) {
                                form.JEDate = myCashPurchase.DocDate.Value;
                                form.JEDocNo = myCashPurchase.ReferATMSJEDocNo.Length == 0 ? "<<New>>" : myCashPurchase.ReferATMSJEDocNo;
                                form.ReferATMSJEIsNonTaxableSupply = myCashPurchase.ReferATMSJEIsNonTaxableSupply;

                                if (form.ShowDialog(this) == DialogResult.OK) {
                                    myCashPurchase.ReferATMSJEDocNo = form.JEDocNo;
                                    myCashPurchase.ReferATMSJEIsNonTaxableSupply = form.ReferATMSJEIsNonTaxableSupply;
                                    myCashPurchase.ATMSJEDocNoFormat = form.DocNoFormat;
                                } else {
                                    return false;
                                }
                            }
                        }

                        bool showIMJE = false;
                        bool showCAJE = false;

                        // The next prompt depends on the tax base currency code. MYR and SGD each
                        // match a different tax type and use a different dialog, and any other
                        // code shows neither.
                        if (myCashPurchaseCommand.TaxBaseCurrencyCode == "MYR") {
                            ARAP.APInvoice.APInvoiceDataAccess da = ARAP.APInvoice.APInvoiceDataAccess.Create(myDBSetting);
                            ARAP.APInvoice.APInvoiceEntity doc = null;
                            try {
                                // The linked AP invoice is looked up by ReferDocKey. Any exception
                                // leaves doc null, which is handled the same as no linked invoice,
                                // so the scan still runs.
                                doc = da.GetAPInvoice(myCashPurchase.ReferDocKey);
                            } catch {
                            }
                            // The scan is skipped only when a linked invoice exists and its
                            // ReferISJEIsPayment flag is set.
                            if (doc == null || (doc != null && !doc.ReferISJEIsPayment)) {
                                foreach (DataRow row in myCashPurchase.GetValidDetailRows()) {
                                    if (row["ItemCode"] != DBNull.Value) {
                                        if (string.Compare(row["TaxType"].ToString(), "IM-SVC", true) == 0) {
                                            showIMJE = true;
                                            break;
                                        }
                                    } else if (row["ItemCode"] == DBNull.Value) {
                                        if (string.Compare(row["TaxType"].ToString(), "IM-SVC", true) == 0) {
                                            showIMJE = true;
                                            break;
                                        } else {
                                            foreach (DataRow itemrow in myCashPurchase.GetValidPackageDetailRows(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]))) {
                                                if (string.Compare(itemrow["TaxType"].ToString(), "IM-SVC", true) == 0) {
                                                    showIMJE = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                if (string.Compare(myCashPurchase.Footer1TaxType.ToString(), "IM-SVC", true) == 0) {
                                    showIMJE = true;
                                }
                                if (string.Compare(myCashPurchase.Footer2TaxType.ToString(), "IM-SVC", true) == 0) {
                                    showIMJE = true;
                                }
                                if (string.Compare(myCashPurchase.Footer3TaxType.ToString(), "IM-SVC", true) == 0) {
                                    showIMJE = true;
                                }

                                if (showIMJE) {
                                    // Same pattern as the earlier prompt: "<<New>>" when no
                                    // reference number is stored, values copied back on OK, save
                                    // aborted on cancel.
                                    using (ARAP.APPayment.FormSetISJEDocNo form = new ARAP.APPayment.FormSetISJEDocNo(myDBSetting, myCashPurchase.ReferISJEDocNo.Length == 0)) {
                                        form.JEDate = myCashPurchase.DocDate.Value;
                                        form.JEDocNo = myCashPurchase.ReferISJEDocNo.Length == 0 ? "<<New>>" : myCashPurchase.ReferISJEDocNo;
                                        form.ReferISJEIsNonTaxableSupply = myCashPurchase.ReferISJEIsNonTaxableSupply;

                                        if (form.ShowDialog(this) == DialogResult.OK) {
                                            myCashPurchase.ReferISJEDocNo = form.JEDocNo;
                                            myCashPurchase.ReferISJEIsNonTaxableSupply = form.ReferISJEIsNonTaxableSupply;
                                            myCashPurchase.ISJEDocNoFormat = form.DocNoFormat;
                                        } else {
                                            return false;
                                        }
                                    }
                                }
                            }
                        } else if (myCashPurchaseCommand.TaxBaseCurrencyCode == "SGD") {
                            ARAP.APInvoice.APInvoiceDataAccess da = ARAP.APInvoice.APInvoiceDataAccess.Create(myDBSetting);
                            ARAP.APInvoice.APInvoiceEntity doc = null;
                            try {
                                doc = da.GetAPInvoice(myCashPurchase.ReferDocKey);
                            } catch {
                            }
                            // In this branch the linked invoice's ReferCAJEIsPayment flag decides
                            // whether the scan is skipped.
                            if (doc == null || (doc != null && !doc.ReferCAJEIsPayment)) {
                                foreach (DataRow row in myCashPurchase.GetValidDetailRows()) {
                                    if (row["ItemCode"] != DBNull.Value) {
                                        if (string.Compare(row["TaxType"].ToString(), "SRCA", true) == 0) {
                                            showCAJE = true;
                                            break;
                                        }
                                    } else if (row["ItemCode"] == DBNull.Value) {
                                        if (string.Compare(row["TaxType"].ToString(), "SRCA", true) == 0) {
                                            showCAJE = true;
                                            break;
                                        } else {
                                            foreach (DataRow itemrow in myCashPurchase.GetValidPackageDetailRows(CYDETOR.Data.Convert.ToInt64(row["DtlKey"]))) {
                                                if (string.Compare(itemrow["TaxType"].ToString(), "SRCA", true) == 0) {
                                                    showCAJE = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }

                                if (string.Compare(myCashPurchase.Footer1TaxType.ToString(), "SRCA", true) == 0) {
                                    showCAJE = true;
                                }
                                if (string.Compare(myCashPurchase.Footer2TaxType.ToString(), "SRCA", true) == 0) {
                                    showCAJE = true;
                                }
                                if (string.Compare(myCashPurchase.Footer3TaxType.ToString(), "SRCA", true) == 0) {
                                    showCAJE = true;
                                }

                                if (showCAJE) {
                                    using (ARAP.APPayment.FormSetCAJEDocNo form = new ARAP.APPayment.FormSetCAJEDocNo(myDBSetting, myCashPurchase.ReferCAJEDocNo.Length == 0)) {
                                        form.JEDate = myCashPurchase.DocDate.Value;
                                        form.JEDocNo = myCashPurchase.ReferCAJEDocNo.Length == 0 ? "<<New>>" : myCashPurchase.ReferCAJEDocNo;

                                        if (form.ShowDialog(this) == DialogResult.OK) {
                                            myCashPurchase.ReferCAJEDocNo = form.JEDocNo;
                                            myCashPurchase.ISJEDocNoFormat = form.DocNoFormat;
                                        } else {
                                            return false;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // The cash drawer is not opened when PaymentMode, cast to short, equals 4.
                    // Otherwise OpenCashDrawerBeforeLengthySaveOperation decides whether the
                    // drawer opens before the database save or after it, and it never opens at
                    // both points.
                    if ((short)myCashPurchase.PaymentMode != 4)
                        if (myCashPurchaseOption.OpenCashDrawerAfterSave && myCashPurchaseOption.OpenCashDrawerBeforeLengthySaveOperation) { //Open Cash Drawer before LengthySaveOperation
                            CommonFunction.OpenCashDrawer(myCashPurchaseOption);
                        }

                    // Writes the document. Concurrency, payment overflow and application
                    // exceptions raised here are turned into messages below and a false result.
                    myCashPurchase.Save();

                    if ((short)myCashPurchase.PaymentMode != 4)
                        if (myCashPurchaseOption.OpenCashDrawerAfterSave && !myCashPurchaseOption.OpenCashDrawerBeforeLengthySaveOperation) { //Open Cash Drawer after Save
                            CommonFunction.OpenCashDrawer(myCashPurchaseOption);
                        }

                    // The MRU list is updated only after a successful write, so a save that throws
                    // does not record the document.
                    SaveMRUHelper();
                }

                // Printing is skipped when the caller asks or when PrintOption is None. It also
                // runs when the document was unchanged.
                if (!doNotPrintReceipt) {
                    if (myCashPurchaseOption.PrintOption != PrintOptionAfterSave.None) {
                        PrintPreviewAfterSave();
                    }
                }
            } catch (System.Data.DBConcurrencyException) {
                // Another session changed the record. The shared helper is given the "CP" document
                // type and the DocKey to report the conflict.
                DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "CP", myCashPurchase.DocKey);
                return false;
            } catch (ARAP.Exceptions.PaymentOverflowException) {
                // The message includes the document number so the user can see which document's
                // knock-off amount exceeds its net amount.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(CashPurchaseStringId.ErrorMessage_KnockoffAmountMoreThanNetAmount, myCashPurchase.DocNo));
                return false;
            } catch (AppException err) { //Handles error thrown from calculation module's validation (e.g.: Invalid Qty and Price)
                AppMessage.ShowErrorMessage(err.Message);
                return false;
            } finally {
                if (myIsBeforeStartDate) {
                    myCashPurchase.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
                }

                EnableAutoSave();
            }

            return true;
        }

        /// <summary>
        /// Deletes the grid's last row when it is a blank placeholder: no item code, empty
        /// description and a zero SubTotal. Rows with any content stay. The row is taken by grid
        /// handle RowCount - 1, so grid order decides which row is checked.
        /// </summary>
        private void CheckToDeleteLastEmptyItem() {
            if (gvDetail.RowCount > 0) {
                DataRow aLastRow = gvDetail.GetDataRow(gvDetail.RowCount - 1);
                if (aLastRow != null &&
                    aLastRow["ItemCode"] == DBNull.Value &&
                    aLastRow["Description"].ToString().Length == 0 &&
                    CYDETOR.Data.Convert.ToDecimal(aLastRow["SubTotal"]) == 0) {
                    aLastRow.Delete();
                }
            }
        }

        /// <summary>
        /// Previews or prints the saved document according to PrintOption. Each branch needs its
        /// own access right and must pass CheckPrintedDocument before any report is produced.
        /// </summary>
        private void PrintPreviewAfterSave() {
            // The report info carries the print and export access-right ids, and names the "CP"
            // table so the print count of this DocKey can be updated.
            CYDETOR.TelroNex.Report.ReportInfo aEmailAndFaxInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(CashPurchaseString.CashPurchase, myCashPurchase.DocNo), "INV_PURCHASE_CP_DOC_REPORT_PRINT", "INV_PURCHASE_CP_DOC_REPORT_EXPORT", "");
            aEmailAndFaxInfo.DocType = "CP";
            aEmailAndFaxInfo.DocKey = myCashPurchase.DocKey;
            aEmailAndFaxInfo.UpdatePrintCountTableName = "CP";
            if (myCashPurchaseOption.PrintOption == PrintOptionAfterSave.Preview) {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_DOC_REPORT_PREVIEW", this) && CheckPrintedDocument(myCashPurchaseOption.PrintOption)) {
                    aEmailAndFaxInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myCashPurchase.DocKey, "CP", false, myDBSetting);
                    // Print and export checks are attached only in the preview branch, because
                    // only the preview viewer offers printing and exporting afterwards.
                    aEmailAndFaxInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                    aEmailAndFaxInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

                    BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(aEmailAndFaxInfo.EmailAndFaxInfo, aEmailAndFaxInfo.DocKey, myDBSetting);
                    // BeforePreviewDocument runs on the form script and then on the document
                    // script. Either one can clear AllowPreview to stop the preview, and the args
                    // are kept in Tag for later use by the report.
                    myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                    myCashPurchase.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
                    aEmailAndFaxInfo.Tag = e;
                    if (e.AllowPreview) {
                        ReportTool.PreviewReport("Cash Purchase Document", myCashPurchaseListingReport.GetReportDataSource(myCashPurchase.DocKey), myDBSetting, true, true, myCashPurchaseCommand.ReportOption, aEmailAndFaxInfo);
                    }
                }
            } else if (myCashPurchaseOption.PrintOption == PrintOptionAfterSave.Print) {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_CP_DOC_REPORT_PRINT", this) && CheckPrintedDocument(myCashPurchaseOption.PrintOption)) {
                    ReportTool.PrintReport("Cash Purchase Document", myCashPurchaseListingReport.GetReportDataSource(myCashPurchase.DocKey), myDBSetting, true, myCashPurchaseCommand.ReportOption, aEmailAndFaxInfo);
                }
            }
        }

        /// <summary>
        /// Treats the payment as modified when its detail table holds uncommitted changes, because
        /// DataTable.GetChanges returns null when there are none. A document without an APPayment
        /// is never modified here.
        /// </summary>
        private bool IsModifiedPayment() {
            if (myCashPurchase.APPayment != null) {
                if (myCashPurchase.APPayment.APPaymentDTLTable.GetChanges() != null)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Deletes the current grid row through the shared helper. The finally block refreshes the
        /// form state even if the delete throws.
        /// </summary>
        private void Delete() {
            try {
                EditFormHelper.Delete(gridControlDetail, myCashPurchase);
            } finally {
                // The delete can leave the detail empty, so the creditor code editor's editable
                // state is recalculated afterwards.
                SetCreditorCodeEditable();

                if (gridControlDetail.FocusedView == gridControlDetail.MainView) {
                    // The focused-row handler is called with the same handle as old and new. This
                    // refreshes controls that depend on the focused row without moving focus,
                    // using the package view handler when a detail view is focused.
                    gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
                } else {
                    gridViewPackage_FocusedRowChanged(gvPackageDetail, new FocusedRowChangedEventArgs(gvPackageDetail.FocusedRowHandle, gvPackageDetail.FocusedRowHandle));
                }
            }
        }

        /// <summary>
        /// Builds the inquiry control hidden inside the footer panel and initialises it for
        /// creditor inquiries with empty filters. ReloadInquiryUserControl then loads its content.
        /// </summary>
        private void CreateUCInquiry() {
            myUCInquiry = new CYDETOR.TelroNex.Inquiry.UserControls.UCInquiryCSGN();
            myUCInquiry.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            // The control is placed 6 pixels down and sized 2 pixels wider and 8 pixels shorter
            // than the panel. For a 600 x 200 panel it becomes 602 x 192, and its four-side anchor
            // keeps those offsets when the panel resizes.
            myUCInquiry.Location = new System.Drawing.Point(0, 6);
            myUCInquiry.Name = "myUCInquiry";
            myUCInquiry.Size = new System.Drawing.Size(panelFooter_Parent.Width + 2, panelFooter_Parent.Height - 8);
            myUCInquiry.TabIndex = 2;
            myUCInquiry.TabStop = false;
            myUCInquiry.Visible = false;
            panelFooter_Parent.Controls.Add(myUCInquiry);
            myUCInquiry.Initialize(myDBSetting, "", "", "", "", false, Inquiry.InquiryType.Creditor);
            ReloadInquiryUserControl();
        }

        #endregion
    }
}
