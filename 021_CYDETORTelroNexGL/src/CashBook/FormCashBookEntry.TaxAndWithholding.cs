/*
 * Handles the tax, withholding tax, imported goods and rounding-method parts of the cash book
 * entry form, all working on the shared myCashBook document and its DataTables. The imported goods
 * action adds one detail line and then child imported goods rows keyed to that line's DtlKey. The
 * tax date dialog writes TaxDate back to the document and then works out again which tax type
 * columns may be edited. The five rounding-method menu items behave as a radio group: the handler
 * detaches itself while it changes their Checked states and reattaches at the end. Other handlers
 * fill registration numbers when a business name changes, open the withholding tax and tax detail
 * dialogs, total grid columns over the three summary phases, and unlink lookup handlers once on
 * Dispose.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Globalization;

using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using DevExpress.XtraReports;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.Data;

using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL.CashBook;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.PlugIn;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.WithholdingTax;

using Convert = CYDETOR.Data.Convert;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;


namespace CYDETOR.TelroNex.GL.CashBook
{
    public partial class FormCashBookEntry : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shows a payment row's cells in red when the bank transaction for that row's DtlKey is
        /// reported as reconciled. The check runs again for every cell the grid draws.
        /// </summary>
        private void gridViewPayment_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // GetDataRow gives null for handles that have no data row, such as group rows, so
            // those cells keep their default colour.
            DataRow dr = ((GridView)sender).GetDataRow(e.RowHandle);
            if (dr != null)
            {
                if (myBankTransCommand.HasBankTransactionReconciled(Convert.ToInt64(dr["DtlKey"])))
                    e.Appearance.ForeColor = Color.Red;
            }
		}

        /// <summary>
        /// Commits the pending edit through EndCurrentEdit as soon as the inclusive tax box is
        /// toggled.
        /// </summary>
        private void ckEdtInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            EndCurrentEdit();
        }

        private void barBtnShowTaxSummary_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The summary is built from the document's master and detail tables, with the caller
            // type telling it they come from a cash book.
            FormTaxSummary.ShowTaxSummary(this, myDBSetting, myCashBook.DataTableMaster, myCashBook.DataTableDetail, null, TaxSummaryCallerType.CashBook);
        }

        private void viewSourceButton_Click(object sender, EventArgs e)
        {
            // A key of zero or less means the document has no POS posting source, so the button
            // does nothing.
            if (myPosPostingDocKey > 0)
            {
                AccountingDocumentDispatcher.Open(myDBSetting, "PosPosting", myPosPostingDocKey, true);
            }
        }
        
        #region "Auto Calculation : Imported Goods"        
        /// <summary>
        /// Adds one detail line for the custom charge chosen in the search dialog, then one
        /// imported goods row for each purchase line picked there. For example, picking three lines
        /// gives one new detail row with three child rows.
        /// </summary>
        private void sbtnIGFromAPInvoice_Click(object sender, EventArgs e)
        {
            // The whole action is turned off when enableAutoIG is false.
            if (!enableAutoIG)
                return;
            // Only New and Edit documents can take new lines. Any other action, such as View,
            // ignores the click.
            if ((int)myCashBook.Action == (int)CashBookAction.New || myCashBook.Action == CashBookAction.Edit)
            {
                using (FormCashBookImportedGoodsSearch myForm = new FormCashBookImportedGoodsSearch(myCashBook))
                {
                    myForm.ShowDialog(this);
                    if (myForm.DialogResult == DialogResult.OK)
                    {
                        DataTable dtSelectedPI = myForm.SelectedPIDataTable;
                        String accNo = myForm.AccNo;
                        String taxType = myForm.TaxType;
                        decimal customCharge = myForm.CustomCharge;

                        // A null table ends the action without changes. An empty table does too,
                        // through the row count check below.
                        if (dtSelectedPI == null) { return; }

                        if (dtSelectedPI.Rows.Count > 0)
                        {
                            GridViewUtils.UpdateData(gridViewCashBookDetail);

                            // The header line takes the account, tax type and custom charge amount
                            // from the dialog. Its DtlKey is the parent key for every imported
                            // goods row added below.
                            CashBookDetail drHeader = myCashBook.AddDetail();
                            drHeader.AccNo = accNo;
                            drHeader.Amount = customCharge;
                            drHeader.TaxType = taxType;
                            // The master row expanded at the end is found through
                            // FocusedRowHandle, so this selection decides whose imported goods are
                            // shown.
                            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gridViewCashBookDetail, drHeader.Seq);

                            // Select with an empty filter returns every row, sorted by DocKey and
                            // then Seq. The child rows are therefore added in document and line
                            // order.
                            foreach (DataRow drItem in dtSelectedPI.Select("", "DocKey, Seq"))
                            {
                                CashBookImportedGoodsDetailRecord drIGD = myCashBook.AddImportedGoodsDetail(
                                    drHeader.DtlKey, Convert.ToInt64(drItem["SourceDtlKey"]), drItem["SourceDtlType"].ToString()
                                );
                                // The taxable amount of each child row is the source line's local
                                // subtotal.
                                drIGD.TaxableAmount = Convert.ToDecimal(drItem["LocalSubTotal"]);
                            }
                            gridViewCashBookDetail.RefreshData();
                            // The relation name must match the one defined between the detail and
                            // imported goods tables, or no detail view opens.
                            gridViewCashBookDetail.ExpandMasterRow(gridViewCashBookDetail.FocusedRowHandle, "ImportedGoodsDetailRelationship");
                        }
                    }
                }
            }
        }
        #endregion

        #region "Set Tax Date"
        private void iSetTaxDate_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            SetTaxDateForm();
        }

        /// <summary>
        /// Returns true when the user confirms the dialog and false when it is cancelled. The menu
        /// handler above ignores the result.
        /// </summary>
        private bool SetTaxDateForm()
        {
            // The dialog gets the document date and starts out showing the current tax date, which
            // may be null.
            using (FormSetTaxDate mySetTaxDate = new FormSetTaxDate(myDBSetting, myCashBook.DocDate))
            {
                mySetTaxDate.TaxDate = myCashBook.TaxDate;
                if (mySetTaxDate.ShowDialog(this) == DialogResult.OK)
                {
                    myCashBook.TaxDate = mySetTaxDate.TaxDate;
                    // Tax type columns can be edited only when the document allows running tax
                    // types and the user holds the edit-tax-type right. IsAllowRunTaxType is read
                    // after TaxDate is set, so these flags follow the new date.
                    bool canEditTaxType = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.SYS_BHV_EDIT_TAX_TYPE.ToString());
                    gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && canEditTaxType;
                    colTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && canEditTaxType;
                    colIGTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && canEditTaxType;
                    // The imported goods button needs IsAllowRunTaxType and a document that is not
                    // in View. The tax type access right plays no part here.
                    sbtnIGFromAPInvoice.Enabled = myCashBook.Action != CashBookAction.View && myCashBook.IsAllowRunTaxType;
                    string taxTypeLabel = DBRegistry.Create(myDBSetting).GetString(new TaxTypeDisplayName());
                    // The label is hidden when no tax date is set. Otherwise the date is written
                    // as two-digit day, two-digit month and four-digit year with slashes, whatever
                    // the user's locale.
                    lblTaxDateDisplay.Visible = myCashBook.TaxDate != null;
                    if (myCashBook.TaxDate != null) 
                        lblTaxDateDisplay.Text = Localizer.GetString(CashBookStringId.Code_TaxDateDisplay, taxTypeLabel, ((DateTime)myCashBook.TaxDate).ToString("dd/MM/yyyy", System.Globalization.CultureInfo.InvariantCulture));
                    return true;
                }
            }
            return false;
        }
        #endregion

        /// <summary>
        /// Keeps the five rounding-method items acting as a radio group. The handler is detached
        /// from all five first, so that setting Checked on the other items below does not re-enter
        /// this method. It is reattached to all five at the end.
        /// </summary>
        private void barChkItmCalcFormat_CheckedChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            BarCheckItem thisItem = (BarCheckItem)e.Item;
            barChkItmWholeDocument_Ver1.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver1.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);

            // Changing is allowed only when the registry setting permits it and the document is
            // not in View. This flag drives every Enabled assignment below.
            bool canChangeRounding = DBRegistry.Create(myDBSetting).GetBoolean(new AllowChangeDocumentRoundingMethod()) && myCashBook.Action != CashBookAction.View;

            // Only a newly checked item changes anything. An item that became unchecked goes
            // straight to the Enabled update after this block.
            if (thisItem.Checked)
            {
                if (thisItem == barChkItmWholeDocument_Ver1)
                {
                    // Picking the method the document already uses asks no question and changes
                    // nothing.
                    if (myCashBook.RoundingMethod != DocumentRoundingMethod.WholeDocument)
                    {
                        // The first whole-document choice uses its own confirmation message; the
                        // other four share one. If the user declines, the item is unchecked again
                        // and RoundingMethod stays as it was.
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashBookEntryStringId.ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1, Localizer.GetString(DocumentRoundingMethod.WholeDocument))))
                        {
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = canChangeRounding;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = canChangeRounding;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = canChangeRounding;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = canChangeRounding;
                            myCashBook.RoundingMethod = DocumentRoundingMethod.WholeDocument;
                        }
                        else
                            thisItem.Checked = false;
                    }
                }
                else if (thisItem == barChkItmWholeDocument_Ver2)
                {
                    if (myCashBook.RoundingMethod != DocumentRoundingMethod.WholeDocumentVer2)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashBookEntryStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.WholeDocumentVer2))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = canChangeRounding;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = canChangeRounding;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = canChangeRounding;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = canChangeRounding;
                            myCashBook.RoundingMethod = DocumentRoundingMethod.WholeDocumentVer2;
                        }
                        else
                            thisItem.Checked = false;
                    }
                }
                else if (thisItem == barChkItmWholeDocument_Ver3)
                {
                    if (myCashBook.RoundingMethod != DocumentRoundingMethod.WholeDocumentVer3)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashBookEntryStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.WholeDocumentVer3))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = canChangeRounding;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = canChangeRounding;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = canChangeRounding;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = canChangeRounding;
                            myCashBook.RoundingMethod = DocumentRoundingMethod.WholeDocumentVer3;
                        }
                        else
                            thisItem.Checked = false;
                    }
                }
                else if (thisItem == barChkItmLineByLine_Ver1)
                {
                    if (myCashBook.RoundingMethod != DocumentRoundingMethod.LineByLine)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashBookEntryStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.LineByLine))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = canChangeRounding;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = canChangeRounding;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = canChangeRounding;
                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = canChangeRounding;
                            myCashBook.RoundingMethod = DocumentRoundingMethod.LineByLine;
                        }
                        else
                            thisItem.Checked = false;
                    }
                }
                else if (thisItem == barChkItmLineByLine_Ver2)
                {
                    if (myCashBook.RoundingMethod != DocumentRoundingMethod.LineByLineVer2)
                    {
                        if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(CashBookEntryStringId.ConfirmMsg_ChangeRoundingMethod, Localizer.GetString(DocumentRoundingMethod.LineByLineVer2))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = canChangeRounding;
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = canChangeRounding;
                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = canChangeRounding;
                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = canChangeRounding;
                            myCashBook.RoundingMethod = DocumentRoundingMethod.LineByLineVer2;
                        }
                        else
                            thisItem.Checked = false;
                    }
                }
            }
            // A checked item is disabled, so it cannot be clicked off, leaving exactly one method
            // selected. Example: with WholeDocument set, the user checks LineByLine_Ver1 and
            // confirms. The other four are unchecked and enabled if canChangeRounding, and
            // LineByLine_Ver1 stays checked and disabled.
            thisItem.Enabled = !thisItem.Checked && canChangeRounding;

            barChkItmWholeDocument_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(barChkItmCalcFormat_CheckedChanged);
        }

        private void iEditDescriptionMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myDescriptionMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Syncs the check marks with the document each time the submenu opens. These assignments
        /// can raise barChkItmCalcFormat_CheckedChanged. The item set to true always matches the
        /// current RoundingMethod, so no confirmation appears and only the Enabled states are
        /// refreshed.
        /// </summary>
        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
        {
            barChkItmWholeDocument_Ver1.Checked = myCashBook.RoundingMethod == DocumentRoundingMethod.WholeDocument;
            barChkItmWholeDocument_Ver2.Checked = myCashBook.RoundingMethod == DocumentRoundingMethod.WholeDocumentVer2;
            barChkItmWholeDocument_Ver3.Checked = myCashBook.RoundingMethod == DocumentRoundingMethod.WholeDocumentVer3;
            barChkItmLineByLine_Ver1.Checked = myCashBook.RoundingMethod == DocumentRoundingMethod.LineByLine;
            barChkItmLineByLine_Ver2.Checked = myCashBook.RoundingMethod == DocumentRoundingMethod.LineByLineVer2;
        }

        private void iEditGridBusinessNameMRU_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            myGridBusinessNameMRUHelper.EditMRUItems();
        }

        /// <summary>
        /// Reacts only to changes of TaxBName, compared ignoring case. It fills TaxBRNo and
        /// TaxRegisterNo from the first source that has an entry for that name: other lines of this
        /// document, then saved cash book details, journal entry details, debtors and creditors.
        /// The two values are searched separately, so they can come from different sources.
        /// </summary>
        private void DataTableDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, "TaxBName", true) == 0)
            {
                string busName = e.Row["TaxBName"].ToString();
                object taxBRNo = null;
                object taxTaxRegisterNo = null;
                // The edited row's own DtlKey is left out of the grid search, so the row cannot
                // match itself.
                long dtlKey = Convert.ToInt64(e.Row["DtlKey"]);

                //Use the first appearance of the same business name in the grid
                DataRow[] dr = myCashBook.DataTableDetail.Select(String.Format("TaxBName='{0}' AND DtlKey<>{1}", StringHelper.ToSingleQuoteString(busName), dtlKey), "Seq");
                if (dr.Length > 0)
                {
                    // A matching line's values are taken even when they are DBNull. Only a null
                    // result moves the search on to the database.
                    taxBRNo = dr[0]["TaxBRNo"];
                    taxTaxRegisterNo = dr[0]["TaxRegisterNo"];
                }

                //Search Cash Book Detail
                if (taxBRNo == null)
                {
                    // ORDER BY DtlKey DESC makes ExecuteScalar take the most recently keyed saved
                    // line for this name.
                    taxBRNo = myDBSetting.ExecuteScalar("SELECT TaxBRNo FROM CBDTL WHERE TaxBName=? ORDER BY DtlKey DESC", busName);
                    if (taxBRNo == null)
                    {
                        //Search Journal Entry Detail
                        taxBRNo = myDBSetting.ExecuteScalar("SELECT TaxBRNo FROM JEDTL WHERE TaxBName=? ORDER BY DtlKey DESC", busName);
                        if (taxBRNo == null)
                        {
                            //Search Debtor
                            taxBRNo = myDBSetting.ExecuteScalar("SELECT RegisterNo FROM Debtor WHERE CompanyName=?", busName);
                            if (taxBRNo == null)
                            {
                                //Search Creditor
                                taxBRNo = myDBSetting.ExecuteScalar("SELECT RegisterNo FROM Creditor WHERE CompanyName=?", busName);
                            }
                        }
                    }
                }

                //Search Cash Book Detail
                if (taxTaxRegisterNo == null)
                {
                    taxTaxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM CBDTL WHERE TaxBName=? ORDER BY DtlKey DESC", busName);
                    if (taxTaxRegisterNo == null)
                    {
                        //Search Journal Entry Detail
                        taxTaxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM JEDTL WHERE TaxBName=? ORDER BY DtlKey DESC", busName);
                        if (taxTaxRegisterNo == null)
                        {
                            //Search Debtor
                            taxTaxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM Debtor WHERE CompanyName=?", busName);
                            if (taxTaxRegisterNo == null)
                            {
                                //Search Creditor
                                taxTaxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM Creditor WHERE CompanyName=?", busName);
                            }
                        }
                    }
                }

                // Values are written only when some source had them; otherwise the row keeps what
                // it already held. These writes change other columns, so the TaxBName branch is
                // not entered again.
                if (taxBRNo != null) { e.Row["TaxBRNo"] = taxBRNo; }
                if (taxTaxRegisterNo != null) { e.Row["TaxRegisterNo"] = taxTaxRegisterNo; }
            }
        }

        /// <summary>
        /// Opens the tax detail dialog for the focused detail line. The dialog is given the detail
        /// table and the line's data source index, not a grid handle.
        /// </summary>
        private void repositoryItemButtonEditTaxDetail_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GridViewUtils.UpdateData(gridViewCashBookDetail);
            int rowIndex = gridViewCashBookDetail.GetDataSourceRowIndex(gridViewCashBookDetail.FocusedRowHandle);
            // A negative index means no data row is focused, so no dialog opens.
            if (rowIndex < 0)
                return;
            // Documents in View open the dialog read-only.
            bool canEdit = myCashBook.Action != CashBookAction.View;
            bool isCashPayment = myCashBook.DocType == CashBookType.CashPayment;
            // The business name MRU list is saved before the dialog opens. It is loaded again only
            // if the dialog reports that it added a name.
            myGridBusinessNameMRUHelper.SaveMRUItems();
            using (FormSetTaxDetails myTaxForm = new FormSetTaxDetails(myDBSetting, myCashBook.DataTableDetail, rowIndex, canEdit, isCashPayment))
            {
                myTaxForm.ShowDialog(this);
                if (myTaxForm.IsGridBusinessNameAdded())
                {
                    myGridBusinessNameMRUHelper.LoadMRUItems();
                }
            }
        }

        private void repositoryItemCheckEditInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            AcceptEdit();
        }

        private void gridViewPayment_DoubleClick(object sender, EventArgs e)
        {
            // Only a left-button double-click on a WithholdingTax cell opens the withholding tax
            // detail.
            if (!myMouseDownHelper.IsLeftMouseDown) { return; }

            if (GridViewUtils.GetGridHitInfo(gridViewPayment).InRow && gridViewPayment.FocusedColumn.FieldName == "WithholdingTax")
                GoToWithholdingTaxDetail();
        }

        private void repositoryItemButtonEditWithholdingTaxDetail_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GoToWithholdingTaxDetail();
        }

        /// <summary>
        /// Opens the withholding tax document for the focused payment row. Cash payment documents
        /// open it as Payment and every other document type as Receipt; the two branches differ
        /// only in that argument. The dialog gets the shared payment and withholding tax tables,
        /// the row index and the payment DtlKey.
        /// </summary>
        private void GoToWithholdingTaxDetail()
        {
            GridViewUtils.UpdateData(gridViewPayment);
            int rowHandle = gridViewPayment.FocusedRowHandle;
            int index = gridViewPayment.GetDataSourceRowIndex(rowHandle);
            DataRow drPayment = gridViewPayment.GetDataRow(rowHandle);
            // The data source index is worked out before this check, but it is only used once a
            // data row exists.
            if (drPayment == null) { return; }
            long paymentDtlKey = Convert.ToInt64(drPayment["DtlKey"]);

            bool canEdit = myCashBook.Action != CashBookAction.View;

            if (myCashBook.DocType == CashBookType.CashPayment)
            {
                using (FormWithholdingTaxDocument myForm = new FormWithholdingTaxDocument(myDBSetting, WithholdingTaxReceiptPayment.Payment, paymentDtlKey, myCashBook.DataTablePayment, myCashBook.DataTableWithholdingTaxDocDtl, index, canEdit))
                {
                    // The dialog adds new withholding tax code rows through AddWithholdingTaxCode,
                    // so they are created by myCashBook.
                    myForm.AddWithholdingTaxCodeEvent += new AddWithholdingTaxCodeEventHandler(AddWithholdingTaxCode);
                    myForm.ShowDialog(this);
                }
            }
            else
            {
                using (FormWithholdingTaxDocument myForm = new FormWithholdingTaxDocument(myDBSetting, WithholdingTaxReceiptPayment.Receipt, paymentDtlKey, myCashBook.DataTablePayment, myCashBook.DataTableWithholdingTaxDocDtl, index, canEdit))
                {
                    myForm.AddWithholdingTaxCodeEvent += new AddWithholdingTaxCodeEventHandler(AddWithholdingTaxCode);
                    myForm.ShowDialog(this);
                }
            }
        }

        #region "Add indent Withholding Tax Code"
        /// <summary>
        /// Creates a withholding tax row under the payment line with the given DtlKey and returns
        /// the new row's TaxDocDtlKey to the dialog.
        /// </summary>
        private long AddWithholdingTaxCode(long parentDtlKey)
        {
            return myCashBook.AddWithholdingTaxDocDtl(parentDtlKey).TaxDocDtlKey;
        }
        #endregion

        /// <summary>
        /// Drills down from an imported goods row to its source document. This happens only on a
        /// left-button double-click on one of the listed PB columns, and only for users who hold
        /// the SYS_BHV_DRILLDOWN right.
        /// </summary>
        private void gridViewCashBookIGDetail_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown) { return; }

            GridView gridView = (GridView)sender;

            GridHitInfo gridHitInfo = GridViewUtils.GetGridHitInfo(gridView);
            if (gridHitInfo.InRow)
            {
                if (gridView.FocusedColumn.FieldName == "PBDocNo"
                   || gridView.FocusedColumn.FieldName == "PBSupplierDocNo"
                      || gridView.FocusedColumn.FieldName == "PBCompanyName"
                    || gridView.FocusedColumn.FieldName == "PBDocDate"
                      || gridView.FocusedColumn.FieldName == "PBCurrencyCode"
                    || gridView.FocusedColumn.FieldName == "PBCurrencyRate"
                    || gridView.FocusedColumn.FieldName == "PBDtlAccNo"
                    || gridView.FocusedColumn.FieldName == "PBDtlDescription"
                    || gridView.FocusedColumn.FieldName == "PBDtlSubTotal"
                    || gridView.FocusedColumn.FieldName == "PBDtlLocalSubTotal")
                {
                    if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
                    {
                        DataRow drSelected = gridView.GetDataRow(gridView.FocusedRowHandle);
                        if (drSelected != null)
                        {
                            // The document to open is chosen by the row's SourceType and
                            // SourceKey.
                            GoToDocument(drSelected["SourceType"].ToString(), Convert.ToInt64(drSelected["SourceKey"]));
                        }
                    }
                }
            }
        }

        private void GoToDocument(String sourceType, long sourceKey)
        {
            DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }

        /// <summary>
        /// Totals AmountExTax and AmountWithTax by hand, using the three summary phases. Start
        /// resets that column's field, Calculate adds each row's value, and Finalize writes the
        /// total as a formatted currency string. Example: rows of 100.00 and 50.50 give 150.50,
        /// which FormatCurrency then formats.
        /// </summary>
        private void gridViewCashBookDetail_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            GridSummaryItem summaryItem = (GridSummaryItem)e.Item;
            // A null summary item ends the handler with no work done.
            if (summaryItem == null) { return; }

            GridView gridView = (GridView)sender;

            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
            {
                if (summaryItem.FieldName == "AmountExTax")
                {
                    myTotalOfAmountExTax = 0;
                }
                else if (summaryItem.FieldName == "AmountWithTax")
                {
                    myTotalOfAmountWithTax = 0;
                }
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
            {
                // Handles with no data row, such as group rows, add nothing.
                DataRow drRow = gridView.GetDataRow(e.RowHandle);
                if (drRow != null)
                {
                    if (summaryItem.FieldName == "AmountExTax")
                    {
                        myTotalOfAmountExTax += Convert.ToDecimal(drRow["AmountExTax"]);
                    }
                    else if (summaryItem.FieldName == "AmountWithTax")
                    {
                        myTotalOfAmountWithTax += Convert.ToDecimal(drRow["AmountWithTax"]);
                    }
                }
            }
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
            {
                if (summaryItem.FieldName == "AmountExTax")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfAmountExTax);
                }
                else if (summaryItem.FieldName == "AmountWithTax")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfAmountWithTax);
                }
            }
        }

        #region "Document Level Printing Settings"
        private void repositoryItemCheckEditNegativeKOPayment_CheckedChanged(object sender, EventArgs e)
        {
            AcceptEdit();
        }
        #endregion

        /// <summary>
        /// UnlinkLookupEditEventHandlers runs at most once, guarded by
        /// myHasUnlinkLookupEditEventHandlers. It runs whatever the value of disposing, while
        /// components are disposed only when disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (!myHasUnlinkLookupEditEventHandlers)
            {
                UnlinkLookupEditEventHandlers();
                myHasUnlinkLookupEditEventHandlers = true;
            }

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
