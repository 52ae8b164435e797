/*
 * Manages the journal entry form's rounding-method menu, its tax-detail editing, and automatic
 * filling of business identifiers. The five rounding check items behave as a mutually exclusive
 * group. The checked-changed handler confirms a switch, unchecks the other items and writes the
 * choice to myJournalEntry.RoundingMethod. The popup handler re-syncs the check marks from the
 * document each time the submenu opens. Changing TaxBName on a detail row fills TaxBRNo and
 * TaxRegisterNo from other rows of the same entry, then from database tables. The tax-detail
 * button commits grid edits, opens a dialog over the focused row and refreshes the business-name
 * MRU list afterwards.
 */
using System;
using System.Data;

using CYDETOR.Application;
using CYDETOR.TelroNex.Document;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;

using DevExpress.XtraBars;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL.JournalEntry {
    public partial class FormJournalEntry : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Shared CheckedChanged handler for all five rounding items; e.Item identifies which item
        /// the user toggled.
        /// </summary>
        private void barChkItmCalcFormat_CheckedChanged(object sender, ItemClickEventArgs e) {
            BarCheckItem bar = (BarCheckItem)e.Item;

            this.barChkItmWholeDocument_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver3.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver1.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver2.CheckedChanged -= new ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);

            // allowChange needs both the registry setting and a document not opened in View mode;
            // it decides whether the unchecked items stay clickable.
            bool allowChange = DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod()) && (myJournalEntry.Action != JournalEntryAction.View);

            if (bar.Checked) {
                if (bar == barChkItmWholeDocument_Ver1) {
                    // If the document already uses this method nothing happens and no prompt is
                    // shown.
                    if (myJournalEntry.RoundingMethod != DocumentRoundingMethod.WholeDocumentVer1) {
                        // WholeDocumentVer1 has its own confirmation string, while the other four
                        // methods share ConfirmMsg_ChangeRoundingMethod. If the user declines, the
                        // item is unchecked again and RoundingMethod keeps its old value.
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(JEStringId.ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1, Localizer.GetString(DocumentRoundingMethod.WholeDocumentVer1)))) {
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = allowChange;
                            myJournalEntry.RoundingMethod = DocumentRoundingMethod.WholeDocumentVer1;
                        }
                        else
                            bar.Checked = false;
                    }
                }
                else if (bar == barChkItmWholeDocument_Ver2) {
                    if (myJournalEntry.RoundingMethod != DocumentRoundingMethod.WholeDocumentVer2) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(JEStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.WholeDocumentVer2)))) {
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = allowChange;
                            myJournalEntry.RoundingMethod = DocumentRoundingMethod.WholeDocumentVer2;
                        }
                        else
                            bar.Checked = false;
                    }
                }
                else if (bar == barChkItmWholeDocument_Ver3) {
                    if (myJournalEntry.RoundingMethod != DocumentRoundingMethod.WholeDocumentVer3) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(JEStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.WholeDocumentVer3)))) {
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = allowChange;
                            myJournalEntry.RoundingMethod = DocumentRoundingMethod.WholeDocumentVer3;
                        }
                        else
                            bar.Checked = false;
                    }
                }
                else if (bar == barChkItmLineByLine_Ver1) {
                    if (myJournalEntry.RoundingMethod != DocumentRoundingMethod.LineByLineVer1) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(JEStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.LineByLineVer1)))) {
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver2.Checked = false;
                            this.barChkItmLineByLine_Ver2.Enabled = allowChange;
                            myJournalEntry.RoundingMethod = DocumentRoundingMethod.LineByLineVer1;
                        }
                        else
                            bar.Checked = false;
                    }
                }
                else if (bar == barChkItmLineByLine_Ver2) {
                    if (myJournalEntry.RoundingMethod != DocumentRoundingMethod.LineByLineVer2) {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(JEStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.LineByLineVer2)))) {
                            this.barChkItmWholeDocument_Ver1.Checked = false;
                            this.barChkItmWholeDocument_Ver1.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver2.Checked = false;
                            this.barChkItmWholeDocument_Ver2.Enabled = allowChange;
                            this.barChkItmWholeDocument_Ver3.Checked = false;
                            this.barChkItmWholeDocument_Ver3.Enabled = allowChange;
                            this.barChkItmLineByLine_Ver1.Checked = false;
                            this.barChkItmLineByLine_Ver1.Enabled = allowChange;
                            myJournalEntry.RoundingMethod = DocumentRoundingMethod.LineByLineVer2;
                        }
                        else
                            bar.Checked = false;
                    }
                }
            }
            // The checked item is disabled so the user cannot clear it and leave no method
            // selected. For example, after confirming LineByLineVer1 with allowChange true, that
            // item stays checked and disabled while the other four are unchecked and enabled.
            // After a declined prompt, Checked is false, so Enabled simply equals allowChange.
            bar.Enabled = (!bar.Checked) && allowChange;
            // Re-attached only after every programmatic Checked change above, so each later user
            // click is handled once.
            this.barChkItmWholeDocument_Ver1.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver2.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmWholeDocument_Ver3.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver1.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            this.barChkItmLineByLine_Ver2.CheckedChanged += new ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
        }

        /// <summary>
        /// Runs when the submenu opens, so the marks follow RoundingMethod even if it changed
        /// elsewhere. A method outside these five leaves every item unchecked.
        /// </summary>
        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e) {
            this.barChkItmWholeDocument_Ver1.Checked = myJournalEntry.RoundingMethod == DocumentRoundingMethod.WholeDocumentVer1;
            this.barChkItmWholeDocument_Ver2.Checked = myJournalEntry.RoundingMethod == DocumentRoundingMethod.WholeDocumentVer2;
            this.barChkItmWholeDocument_Ver3.Checked = myJournalEntry.RoundingMethod == DocumentRoundingMethod.WholeDocumentVer3;
            this.barChkItmLineByLine_Ver1.Checked = myJournalEntry.RoundingMethod == DocumentRoundingMethod.LineByLineVer1;
            this.barChkItmLineByLine_Ver2.Checked = myJournalEntry.RoundingMethod == DocumentRoundingMethod.LineByLineVer2;
        }

        /// <summary>
        /// Opens the editor for the stored business-name MRU entries.
        /// </summary>
        private void iEditGridBusinessNameMRU_ItemClick(object sender, ItemClickEventArgs e) {
            myGridBusinessNameMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// ColumnChanged fires for every detail column; only a change to TaxBName, matched without
        /// regard to case, triggers the lookup.
        /// </summary>
        private void DataTableDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e) {
            if (string.Compare(e.Column.ColumnName, "TaxBName", true) == 0) {
                // Auto fill business registration no and tax register no
                string taxBName = e.Row["TaxBName"].ToString();
                // Null means no source has supplied a value yet; each later source is tried only
                // while its value is still null.
                object taxBRNo = null;
                object taxRegisterNo = null;

                // The edited row's own DtlKey is excluded from the search so that it never copies
                // its own old values.
                long dtlKey = Convert.ToInt64(e.Row["DtlKey"]);
                // The name goes through StringHelper.ToSingleQuoteString before being placed
                // inside single quotes in the filter. Results are sorted by Seq, so the matching
                // row earliest in the entry wins.
                DataRow[] selectedRows = myJournalEntry.DataTableDetail.Select(
                    string.Format(
                        "TaxBName='{0}' AND DtlKey<>{1}",
                        CYDETOR.Misc.StringHelper.ToSingleQuoteString(taxBName),
                        dtlKey
                    ),
                    "Seq"
                );
                // Both values come from the same matching row. A DBNull there is not null, so it
                // ends the database fallback and is written into the edited row.
                if (selectedRows.Length > 0) {
                    taxBRNo = selectedRows[0]["TaxBRNo"];
                    taxRegisterNo = selectedRows[0]["TaxRegisterNo"];
                }

                // TaxBRNo fallback order: the newest JEDTL row, the newest CBDTL row, a Debtor
                // with that company name, then a Creditor. Each step depends on a null result to
                // move on to the next source.
                if (taxBRNo == null)
                    taxBRNo = myDBSetting.ExecuteScalar("SELECT TaxBRNo FROM JEDTL WHERE TaxBName=? ORDER BY DtlKey DESC", taxBName);
                if (taxBRNo == null)
                    taxBRNo = myDBSetting.ExecuteScalar("SELECT TaxBRNo FROM CBDTL WHERE TaxBName=? ORDER BY DtlKey DESC", taxBName);
                if (taxBRNo == null)
                    taxBRNo = myDBSetting.ExecuteScalar("SELECT RegisterNo FROM Debtor WHERE CompanyName=?", taxBName);
                if (taxBRNo == null)
                    taxBRNo = myDBSetting.ExecuteScalar("SELECT RegisterNo FROM Creditor WHERE CompanyName=?", taxBName);

                // TaxRegisterNo uses its own chain in the same order, so the two values can come
                // from different sources. For example, TaxBRNo may come from CBDTL while
                // TaxRegisterNo comes from Debtor.
                if (taxRegisterNo == null)
                    taxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM JEDTL WHERE TaxBName=? ORDER BY DtlKey DESC", taxBName);
                if (taxRegisterNo == null)
                    taxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM CBDTL WHERE TaxBName=? ORDER BY DtlKey DESC", taxBName);
                if (taxRegisterNo == null)
                    taxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM Debtor WHERE CompanyName=?", taxBName);
                if (taxRegisterNo == null)
                    taxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM Creditor WHERE CompanyName=?", taxBName);

                // Columns are overwritten only when a value was found; otherwise the row keeps
                // what it had. These writes raise ColumnChanged again, but for other column names,
                // so the lookup does not repeat.
                if (taxBRNo != null) {
                    e.Row["TaxBRNo"] = taxBRNo;
                }
                if (taxRegisterNo != null) {
                    e.Row["TaxRegisterNo"] = taxRegisterNo;
                }
            }
        }

        private void repositoryItemButtonEditTaxDetail_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e) {
            // Commits any pending cell edit to the data table before the dialog reads it.
            GridViewUtils.UpdateData(this.gridViewJournalEntryDetail);

            // Converts the focused view handle to an index in DataTableDetail. A negative result
            // means there is no focused data row, and the dialog is skipped.
            int detailDataSourceRowIndex = gridViewJournalEntryDetail.GetDataSourceRowIndex(gridViewJournalEntryDetail.FocusedRowHandle);
            if (detailDataSourceRowIndex < 0)
                return;

            // In View mode the dialog opens read-only.
            bool isEditable = myJournalEntry.Action != JournalEntryAction.View;

            // The MRU list is saved before the dialog opens and reloaded afterwards only when the
            // dialog reports that a business name was added.
            myGridBusinessNameMRUHelper.SaveMRUItems();
            // The dialog works directly on the DataTableDetail row at that index. The using block
            // disposes it after ShowDialog returns.
            using (var form = new CYDETOR.TelroNex.CommonForms.FormSetTaxDetails(myDBSetting, myJournalEntry.DataTableDetail, detailDataSourceRowIndex, isEditable, true)) {
                form.ShowDialog();
                if (form.IsGridBusinessNameAdded()) {
                    myGridBusinessNameMRUHelper.LoadMRUItems();
                }
            }
        }

        /// <summary>
        /// Pushes the checkbox change to the data source straight away instead of waiting for the
        /// cell to lose focus.
        /// </summary>
        private void repositoryItemCheckEditInclusiveTax_CheckedChanged(object sender, EventArgs e) {
            GridViewUtils.UpdateData(this.gridViewJournalEntryDetail);
        }

        /// <summary>
        /// The flag makes UnlinkLookupEditEventHandlers run only on the first Dispose call, whether
        /// or not disposing is true. The container components are released only when disposing is
        /// true.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (!myHasUnlinkLookupEditEventHandlers) {
                UnlinkLookupEditEventHandlers();
                myHasUnlinkLookupEditEventHandlers = true;
            }
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
