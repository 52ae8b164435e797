/*
 * Handles the cash book entry form's tax date, rounding method menu, tax and withholding-tax
 * detail dialogs, drill-down from IG detail rows, custom grid totals and disposal. Almost every
 * handler reads or writes state on myCashBook (TaxDate, RoundingMethod, DataTableDetail,
 * DataTablePayment, DataTableWithholdingTaxDocDtl). Grid edits are committed before a dialog
 * opens, so the dialog works on current table values. The five rounding check items are kept
 * mutually exclusive by one shared change handler and re-synced from RoundingMethod whenever their
 * submenu pops up. The withholding-tax dialog calls back into AddWithholdingTaxCode through an
 * event, and the custom summary phases share running totals held in form fields.
 */
#region Using Directives
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.WithholdingTax;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.XtraUtils;
using System.Globalization;

#endregion Using Directives

namespace CYDETOR.TelroNex.GL.CashBook
{
    #region FormCashBookEntry

    public partial class FormCashBookEntry : XtraForm
    {
        #region Form Events

        #region SetTaxDateForm
		/// <summary>
		/// Shows the tax date dialog seeded with the document date and current tax date, and
		/// returns true only when the user confirms with OK. On cancel, TaxDate and every control
		/// are left untouched and false is returned. On OK, it stores the new date and then
		/// recomputes which tax controls are editable and what the tax date label shows.
		/// </summary>
		private bool SetTaxDateForm()
		{
			using (TelroNex.CommonForms.FormSetTaxDate formSetTaxDate = new TelroNex.CommonForms.FormSetTaxDate(myDBSetting, (DateTime)myCashBook.DocDate))
			{
				formSetTaxDate.TaxDate = myCashBook.TaxDate;
				if (formSetTaxDate.ShowDialog(this) == DialogResult.OK)
				{
					myCashBook.TaxDate = formSetTaxDate.TaxDate;
					// The three tax type columns are editable only when the document allows
					// running tax types and the user also holds the Tax access right; losing
					// either condition locks all three.
					bool bIsTheUserHasAccessRightToUpdateTax = myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.Tax.ToString());
					gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && bIsTheUserHasAccessRightToUpdateTax;
                    colTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && bIsTheUserHasAccessRightToUpdateTax;
                    colIGTaxType.OptionsColumn.AllowEdit = myCashBook.IsAllowRunTaxType && bIsTheUserHasAccessRightToUpdateTax;
                    // The IG-from-AP-invoice button does not check the Tax access right: it
                    // depends only on the document not being in View mode and allowing tax types.
                    sbtnIGFromAPInvoice.Enabled = myCashBook.Action != CashBookAction.View && myCashBook.IsAllowRunTaxType;
					string taxTypeDisplayName = DBRegistry.Create(myDBSetting).GetString(new TelroNex.RegistryID.Misc.TaxTypeDisplayName());
					// The label is hidden whenever TaxDate is null, so its text is only rebuilt
					// when a date exists.
					lblTaxDateDisplay.Visible = myCashBook.TaxDate.HasValue;
					if (myCashBook.TaxDate.HasValue)
					{
                        // The date is written as two-digit day, two-digit month and four-digit
                        // year separated by slashes, using the invariant culture so the layout
                        // does not follow the user's regional settings.
                        lblTaxDateDisplay.Text = Localizer.GetString(CashBookStringId.Code_TaxDateDisplay, taxTypeDisplayName, ((DateTime)myCashBook.TaxDate).ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
					}
					return true;
				}
			}
			return false;
		}

        #endregion SetTaxDateForm

        #region barChkItmCalcFormat_CheckedChanged

		/// <summary>
		/// Shared CheckedChanged handler for all five rounding method items. It detaches itself
		/// from every item first, because the branches below set Checked on the other items and
		/// would otherwise re-enter this handler for each one. It re-attaches at the end. Only a
		/// check on an item whose method differs from the current RoundingMethod asks for
		/// confirmation. On yes, the other four are unchecked and the method is stored. On no, the
		/// clicked item is unchecked again. An uncheck changes no method.
		/// </summary>
		private void barChkItmCalcFormat_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			BarCheckItem barChkItm = (BarCheckItem)e.Item;
            barChkItmWholeDocument_Ver1.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver3.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver1.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmLineByLine_Ver2.CheckedChanged -= new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            // Computed once per call; items touched below are enabled only when the registry
            // allows changing the rounding method and the document is not in View mode.
            bool bEnabled = DBRegistry.Create(myDBSetting).GetBoolean(new TelroNex.RegistryID.Misc.AllowChangeDocumentRoundingMethod()) && (myCashBook.Action != CashBookAction.View);
			if (barChkItm.Checked == true)
			{
				if (barChkItm == barChkItmWholeDocument_Ver1)
				{
                    if (myCashBook.RoundingMethod != DocumentRoundingMethod.ByWholeDocument)
					{
                        // Switching to the first whole-document method uses its own confirmation
                        // text, while the other four methods share one generic message filled with
                        // the method's localized name.
                        if (AppMessage.ShowConfirmMessage(
                            this,
                            Localizer.GetString(
                            CashBookEntryStringId.ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1,
                            Localizer.GetString(DocumentRoundingMethod.ByWholeDocument))))
                        {
                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = bEnabled;

                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = bEnabled;

                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = bEnabled;
                            myCashBook.RoundingMethod = DocumentRoundingMethod.ByWholeDocument;
                        }
                        else
                        {
                            // Reverting the check is safe from recursion only because the handlers
                            // were detached above.
                            barChkItm.Checked = false;
                        }
					}
				}
				else if (barChkItm == barChkItmWholeDocument_Ver2)
				{
                    if (myCashBook.RoundingMethod != DocumentRoundingMethod.ByWholeDocumentVer2)
					{
                        if (AppMessage.ShowConfirmMessage(
                            this,
                            Localizer.GetString(
                            CashBookEntryStringId.ConfirmMsg_ChangeRoundingMethod,
                            Localizer.GetString(DocumentRoundingMethod.ByWholeDocumentVer2))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = bEnabled;

                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = bEnabled;

                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = bEnabled;
                            myCashBook.RoundingMethod = DocumentRoundingMethod.ByWholeDocumentVer2;
                        }
                        else
                        {
                            barChkItm.Checked = false;
                        }
					}
				}
				else if (barChkItm == barChkItmWholeDocument_Ver3)
				{
                    if (myCashBook.RoundingMethod != DocumentRoundingMethod.ByWholeDocumentVer3)
					{
                        if (AppMessage.ShowConfirmMessage(
                            this,
                            Localizer.GetString(
                            CashBookEntryStringId.ConfirmMsg_ChangeRoundingMethod,
                            Localizer.GetString(DocumentRoundingMethod.ByWholeDocumentVer3))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = bEnabled;

                            barChkItmLineByLine_Ver1.Checked = false;
                            barChkItmLineByLine_Ver1.Enabled = bEnabled;

                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = bEnabled;
                            myCashBook.RoundingMethod = DocumentRoundingMethod.ByWholeDocumentVer3;
                        }
                        else
                        {
                            barChkItm.Checked = false;
                        }
					}
				}
				else if (barChkItm == barChkItmLineByLine_Ver1)
				{
                    if (myCashBook.RoundingMethod != DocumentRoundingMethod.ByLineByLine)
					{
                        if (AppMessage.ShowConfirmMessage(
                            this,
                            Localizer.GetString(
                            CashBookEntryStringId.ConfirmMsg_ChangeRoundingMethod,
                            Localizer.GetString(DocumentRoundingMethod.ByLineByLine))))
                        {
                            barChkItmWholeDocument_Ver1.Checked = false;
                            barChkItmWholeDocument_Ver1.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver2.Checked = false;
                            barChkItmWholeDocument_Ver2.Enabled = bEnabled;

                            barChkItmWholeDocument_Ver3.Checked = false;
                            barChkItmWholeDocument_Ver3.Enabled = bEnabled;

                            barChkItmLineByLine_Ver2.Checked = false;
                            barChkItmLineByLine_Ver2.Enabled = bEnabled;
                            myCashBook.RoundingMethod = DocumentRoundingMethod.ByLineByLine;
                        }
                        else
                        {
                            barChkItm.Checked = false;
                        }
					}
				}
							else if (barChkItm == barChkItmLineByLine_Ver2 && myCashBook.RoundingMethod != DocumentRoundingMethod.ByLineByLineVer2)
							{
                                if (AppMessage.ShowConfirmMessage(
                                    this,
                                    Localizer.GetString(
                                    CashBookEntryStringId.ConfirmMsg_ChangeRoundingMethod,
                                    Localizer.GetString(DocumentRoundingMethod.ByLineByLineVer2))))
								{
									barChkItmWholeDocument_Ver1.Checked = false;
                                    barChkItmWholeDocument_Ver1.Enabled = bEnabled;

									barChkItmWholeDocument_Ver2.Checked = false;
                                    barChkItmWholeDocument_Ver2.Enabled = bEnabled;

									barChkItmWholeDocument_Ver3.Checked = false;
                                    barChkItmWholeDocument_Ver3.Enabled = bEnabled;

									barChkItmLineByLine_Ver1.Checked = false;
                                    barChkItmLineByLine_Ver1.Enabled = bEnabled;
                                    myCashBook.RoundingMethod = DocumentRoundingMethod.ByLineByLineVer2;
								}
								else
								{
									barChkItm.Checked = false;
								}
							}
			}
			// The clicked item ends disabled while it is checked, so the active method cannot be
			// unchecked and leave no method selected; an unchecked item is enabled only if
			// bEnabled holds.
			barChkItm.Enabled = barChkItm.Checked == false && bEnabled;
			// Re-attached only after every programmatic Checked change is done, so none of those
			// changes ran this handler.
			barChkItmWholeDocument_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
            barChkItmWholeDocument_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			barChkItmWholeDocument_Ver3.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			barChkItmLineByLine_Ver1.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
			barChkItmLineByLine_Ver2.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barChkItmCalcFormat_CheckedChanged);
		}
 
        #endregion barChkItmCalcFormat_CheckedChanged

        #region iEditDescriptionMRU_ItemClick

        /// <summary>
        /// Opens the MRU editor for the description field's recently used entries.
        /// </summary>
        private void iEditDescriptionMRU_ItemClick(object sender, ItemClickEventArgs e)
        {
            myDescriptionMRUHelper.EditMRUItems();
        }

        #endregion iEditDescriptionMRU_ItemClick

        #region barSubItemRoundingMethod_Popup

        /// <summary>
        /// Re-syncs the five check items from myCashBook.RoundingMethod each time the submenu
        /// opens, so the menu reflects changes made elsewhere. At most one item ends up checked,
        /// and none if RoundingMethod matches none of the five values.
        /// </summary>
        private void barSubItemRoundingMethod_Popup(object sender, EventArgs e)
        {
            barChkItmWholeDocument_Ver1.Checked = myCashBook.RoundingMethod == DocumentRoundingMethod.ByWholeDocument;
            barChkItmWholeDocument_Ver2.Checked = myCashBook.RoundingMethod == DocumentRoundingMethod.ByWholeDocumentVer2;
            barChkItmWholeDocument_Ver3.Checked = myCashBook.RoundingMethod == DocumentRoundingMethod.ByWholeDocumentVer3;
            barChkItmLineByLine_Ver1.Checked = myCashBook.RoundingMethod == DocumentRoundingMethod.ByLineByLine;
            barChkItmLineByLine_Ver2.Checked = myCashBook.RoundingMethod == DocumentRoundingMethod.ByLineByLineVer2;
        }

        #endregion barSubItemRoundingMethod_Popup

        #region iEditGridBusinessNameMRU_ItemClick

        /// <summary>
        /// Opens the MRU editor for the business name entries used in the detail grid.
        /// </summary>
        private void iEditGridBusinessNameMRU_ItemClick(object sender, ItemClickEventArgs e)
        {
            myGridBusinessNameMRUHelper.EditMRUItems();
        }

        #endregion iEditGridBusinessNameMRU_ItemClick

        #region DataTableDetail_ColumnChanged

        /// <summary>
        /// When a detail row's TaxBName changes, looks up a BR number and a tax register number for
        /// that name and copies them into the row. The column name is compared case-insensitively.
        /// Each of the two values is resolved on its own, through the same fallback chain. The
        /// chain tries the other lines of this document, then past cash book details, then journal
        /// entry details, then the Debtor table, then the Creditor table. Later writes to TaxBRNo
        /// and TaxRegisterNo fire this event again, but with another column name, so this branch
        /// does not recurse.
        /// </summary>
        private void DataTableDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, "TaxBName", true) == 0)
            {
                String taxBName = e.Row["TaxBName"].ToString();

                object taxBRNo = null;
                object taxRegisterNo = null;

                long dtlKey = CYDETOR.Data.Convert.ToInt64(e.Row["DtlKey"]);
                // The name is passed through ToSingleQuoteString before being placed in the
                // filter. DtlKey<> excludes the row being edited so its own old values are not
                // picked up. The results are sorted by Seq, so the earliest other line with the
                // same name wins.
                DataRow[] foundRows = myCashBook.DataTableDetail.Select(String.Format("TaxBName='{0}' AND DtlKey<>{1}", StringHelper.ToSingleQuoteString(taxBName), dtlKey), "Seq");

                // A value from a matching in-document row counts as found even when it is DBNull,
                // because DBNull is not null; in that case no database lookup is made for that
                // field.
                if (foundRows.Length > 0)
                {
                    taxBRNo = foundRows[0]["TaxBRNo"];
                    taxRegisterNo = foundRows[0]["TaxRegisterNo"];
                }

                if (taxBRNo == null)
                {
                    // Ordered by DtlKey descending so the most recently keyed cash book detail
                    // with this name is preferred.
                    taxBRNo = myDBSetting.ExecuteScalar("SELECT TaxBRNo FROM CBDTL WHERE TaxBName=? ORDER BY DtlKey DESC", taxBName);

                    if (taxBRNo == null)
                    {
                        taxBRNo = myDBSetting.ExecuteScalar("SELECT TaxBRNo FROM JEDTL WHERE TaxBName=? ORDER BY DtlKey DESC", taxBName);

                        if (taxBRNo == null)
                        {
                            // Debtor and Creditor store the BR number in RegisterNo and are
                            // matched by CompanyName rather than TaxBName; debtors are tried
                            // before creditors.
                            taxBRNo = myDBSetting.ExecuteScalar("SELECT RegisterNo FROM Debtor WHERE CompanyName=?", taxBName);

                            if (taxBRNo == null)
                            {
                                taxBRNo = myDBSetting.ExecuteScalar("SELECT RegisterNo FROM Creditor WHERE CompanyName=?", taxBName);
                            }
                        }
                    }
                }

                if (taxRegisterNo == null)
                {
                    taxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM CBDTL WHERE TaxBName=? ORDER BY DtlKey DESC", taxBName);

                    if (taxRegisterNo == null)
                    {
                        taxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM JEDTL WHERE TaxBName=? ORDER BY DtlKey DESC", taxBName);

                        if (taxRegisterNo == null)
                        {
                            taxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM Debtor WHERE CompanyName=?", taxBName);

                            if (taxRegisterNo == null)
                            {
                                taxRegisterNo = myDBSetting.ExecuteScalar("SELECT TaxRegisterNo FROM Creditor WHERE CompanyName=?", taxBName);
                            }
                        }
                    }
                }

                // Values are written only when some source returned one, so a name with no match
                // anywhere keeps whatever TaxBRNo and TaxRegisterNo the row already had.
                if (taxBRNo != null)
                {
                    e.Row["TaxBRNo"] = taxBRNo;
                }

                if (taxRegisterNo != null)
                {
                    e.Row["TaxRegisterNo"] = taxRegisterNo;
                }
            }
        }

        #endregion DataTableDetail_ColumnChanged

        #region repositoryItemButtonEditTaxDetail_ButtonPressed

        /// <summary>
        /// Opens the tax details dialog for the focused detail line. Pending grid edits are
        /// committed first so the dialog sees them. The dialog receives the detail table and the
        /// row's data source index and works on that row directly.
        /// </summary>
        private void repositoryItemButtonEditTaxDetail_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            GridViewUtils.UpdateData(gridViewCashBookDetail);

            int index = gridViewCashBookDetail.GetDataSourceRowIndex(gridViewCashBookDetail.FocusedRowHandle);
            // A negative index means the focused handle maps to no data source row, so there is
            // nothing to edit.
            if (index < 0)
            {
                return;
            }

            bool isEditAllowed =  !(myCashBook.Action == CashBookAction.View);
            bool IsCashPayment = myCashBook.DocType == CashBookType.CashPayment;

            // Business name MRU items are saved before the dialog opens. They are reloaded
            // afterwards only if the dialog reports that a new business name was added.
            myGridBusinessNameMRUHelper.SaveMRUItems();

            using (FormSetTaxDetails form = new FormSetTaxDetails(myDBSetting, myCashBook.DataTableDetail, index, isEditAllowed, IsCashPayment))
            {
                form.ShowDialog(this);

                if (form.IsGridBusinessNameAdded())
                {
                    myGridBusinessNameMRUHelper.LoadMRUItems();
                }
            }
        }
    

        #endregion repositoryItemButtonEditTaxDetail_ButtonPressed

        #region repositoryItemCheckEditInclusiveTax_CheckedChanged

        /// <summary>
        /// Passes each toggle of the inclusive-tax check box straight to AcceptEdit instead of
        /// waiting for the cell to lose focus.
        /// </summary>
        private void repositoryItemCheckEditInclusiveTax_CheckedChanged(object sender, EventArgs e)
        {
            AcceptEdit();
        }
        #endregion repositoryItemCheckEditInclusiveTax_CheckedChanged

        #region gridViewPayment_DoubleClick

        /// <summary>
        /// Opens the withholding tax detail only for a left-button double-click landing on a data
        /// row while the WithholdingTax column is focused. Other clicks, such as on headers, are
        /// ignored.
        /// </summary>
        private void gridViewPayment_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }
            if (GridViewUtils.GetGridHitInfo(gridViewPayment).InRow)
            {
                if (gridViewPayment.FocusedColumn.FieldName == "WithholdingTax")
                {
                    GoToWithholdingTaxDetail();
                }
            }
        }

        #endregion gridViewPayment_DoubleClick

        #region repositoryItemButtonEditWithholdingTaxDetail_ButtonPressed

        /// <summary>
        /// The cell's button opens the same withholding tax dialog as a double-click.
        /// </summary>
        private void repositoryItemButtonEditWithholdingTaxDetail_ButtonPressed(object sender, ButtonPressedEventArgs e)
        {
            GoToWithholdingTaxDetail();
        }
        #endregion repositoryItemButtonEditWithholdingTaxDetail_ButtonPressed

        #region gridViewCashBookIGDetail_DoubleClick
        /// <summary>
        /// Drills down to the source document of an IG detail line. This requires a left-button
        /// double-click on a row, the focus on one of the ten PB columns listed below, and the
        /// SYS_BHV_DRILLDOWN access right. The document is opened by the row's SourceType and
        /// SourceKey.
        /// </summary>
        private void gridViewCashBookIGDetail_DoubleClick(object sender, EventArgs e)
        {
            if (!myMouseDownHelper.IsLeftMouseDown)
            {
                return;
            }
            GridView gridViewCashBookIGDetail = (GridView)sender;
            if (GridViewUtils.GetGridHitInfo(gridViewCashBookIGDetail).InRow)
            {
                if (gridViewCashBookIGDetail.FocusedColumn.FieldName == "PBDocNo" ||
                    gridViewCashBookIGDetail.FocusedColumn.FieldName == "PBSupplierDocNo" ||
                    gridViewCashBookIGDetail.FocusedColumn.FieldName == "PBCompanyName" ||
                    gridViewCashBookIGDetail.FocusedColumn.FieldName == "PBDocDate" ||
                    gridViewCashBookIGDetail.FocusedColumn.FieldName == "PBCurrencyCode" ||
                    gridViewCashBookIGDetail.FocusedColumn.FieldName == "PBCurrencyRate" ||
                    gridViewCashBookIGDetail.FocusedColumn.FieldName == "PBDtlAccNo" ||
                    gridViewCashBookIGDetail.FocusedColumn.FieldName == "PBDtlDescription" ||
                    gridViewCashBookIGDetail.FocusedColumn.FieldName == "PBDtlSubTotal" ||
                    gridViewCashBookIGDetail.FocusedColumn.FieldName == "PBDtlLocalSubTotal")
                {
					if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
					{
						DataRow dataRowCashBookIGDetail = gridViewCashBookIGDetail.GetDataRow(gridViewCashBookIGDetail.FocusedRowHandle);
						if (dataRowCashBookIGDetail != null)
						{
							GoToDocument(dataRowCashBookIGDetail["SourceType"].ToString(), CYDETOR.Data.Convert.ToInt64(dataRowCashBookIGDetail["SourceKey"]));
						}
					}
                }
            }
        }

        #region GoToDocument

        /// <summary>
        /// Hands the source type and key to DocumentDispatcher, which opens the matching document
        /// for this database.
        /// </summary>
        private void GoToDocument(string sourceType, long sourceKey)
        {
            Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
        }
        #endregion

        #endregion

        #region gridViewCashBookDetail_CustomSummaryCalculate

        /// <summary>
        /// Custom totals for AmountExTax and AmountWithTax. The grid calls this in three phases:
        /// Start resets the field's running total, Calculate adds each row's value, and Finalize
        /// writes the total formatted as currency. The totals are kept in form fields because they
        /// must survive between those calls. Summary items for any other field fall through
        /// unchanged. For example, rows holding 10.00 and 2.50 give 12.50 at Finalize.
        /// </summary>
        private void gridViewCashBookDetail_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            GridSummaryItem gridSummaryItem = (GridSummaryItem)e.Item;
            if (gridSummaryItem == null)
            {
                return;
            }

            GridView gridView = (GridView)sender;
            if (e.SummaryProcess == CustomSummaryProcess.Start)
            {
                if (gridSummaryItem.FieldName == "AmountExTax")
                {
                    myTotalOfAmountExTax = 0.0M;
                    return;
                }
                else if (gridSummaryItem.FieldName == "AmountWithTax")
                {
                    myTotalOfAmountWithTax = 0.0M;
                    return;
                }
            }
            else if (e.SummaryProcess == CustomSummaryProcess.Calculate)
            {
                // Rows the grid cannot map to a DataRow are skipped rather than counted as zero.
                DataRow row = gridView.GetDataRow(e.RowHandle);
                if (row != null)
                {
                    if (gridSummaryItem.FieldName == "AmountExTax")
                    {
                        myTotalOfAmountExTax += CYDETOR.Data.Convert.ToDecimal(row["AmountExTax"]);
                        return;
                    }
                    else if (gridSummaryItem.FieldName == "AmountWithTax")
                    {
                        myTotalOfAmountWithTax += CYDETOR.Data.Convert.ToDecimal(row["AmountWithTax"]);
                        return;
                    }
                }
            }
            else if (e.SummaryProcess == CustomSummaryProcess.Finalize)
            {
                if (gridSummaryItem.FieldName == "AmountExTax")
                {
                    // TotalValue is set to the formatted currency text, not the decimal itself.
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfAmountExTax);
                    return;
                }
                else if (gridSummaryItem.FieldName == "AmountWithTax")
                {
                    e.TotalValue = myDecimalSetting.FormatCurrency(myTotalOfAmountWithTax);
                    return;
                }
            }
        }

        #endregion gridViewCashBookDetail_CustomSummaryCalculate

        #region repositoryItemCheckEditNegativeKOPayment_CheckedChanged

        /// <summary>
        /// Passes each toggle of the negative knock-off payment check box straight to AcceptEdit.
        /// </summary>
        private void repositoryItemCheckEditNegativeKOPayment_CheckedChanged(object sender, EventArgs e)
        {
            AcceptEdit();
        }

        #endregion repositoryItemCheckEditNegativeKOPayment_CheckedChanged

        #endregion Form Events

		#region AddWithholdingTaxCode

		/// <summary>
		/// Callback raised by the withholding tax dialog when the user adds a code. It asks
		/// myCashBook to create a withholding tax detail under the given parent payment line and
		/// returns the new detail's key to the dialog.
		/// </summary>
		private long AddWithholdingTaxCode(long parentDtlKey)
		{
			return myCashBook.AddWithholdingTaxDocDtl(parentDtlKey).TaxDocDtlKey;
		}

		#endregion AddWithholdingTaxCode

		#region GoToWithholdingTaxDetail

		/// <summary>
		/// Opens the withholding tax dialog for the focused payment line. The dialog receives the
		/// payment table, the withholding tax detail table, the line's DtlKey as parent and its
		/// data source row index, and edits those tables directly. It is read-only when the
		/// document is in View mode.
		/// </summary>
		private void GoToWithholdingTaxDetail()
		{
			// accept any data entered in the grid.
			GridViewUtils.UpdateData(gridViewPayment);

			int focusedRowHandle = gridViewPayment.FocusedRowHandle;
			int focusedRowIndex = gridViewPayment.GetDataSourceRowIndex(focusedRowHandle);
			// The index and the DataRow come from the same handle; the method returns if there is
			// no DataRow, for example when no data row is focused.
			DataRow dataRow = gridViewPayment.GetDataRow(focusedRowHandle);
			if (dataRow == null)
			{
				return;
			}
			long parentDtlKey = CYDETOR.Data.Convert.ToInt64(dataRow["DtlKey"]);
			bool isEditAllowed = !(myCashBook.Action == CashBookAction.View);
			// Only CashPayment documents open the dialog in Payment mode; every other document
			// type opens it in Receipt mode.
			if (myCashBook.DocType == CashBookType.CashPayment)
			{
				using (FormWithholdingTaxDocument form = new FormWithholdingTaxDocument(myDBSetting, WithholdingTaxReceiptPayment.Payment, parentDtlKey, myCashBook.DataTablePayment, myCashBook.DataTableWithholdingTaxDocDtl, focusedRowIndex, isEditAllowed))
				{
					// The callback is hooked on each new dialog instance, so codes added inside
					// the dialog are created through myCashBook.
					form.AddWithholdingTaxCodeEvent += new AddWithholdingTaxCodeEventHandler(AddWithholdingTaxCode);
					form.ShowDialog(this);
				}
			}
			else
			{
				using (FormWithholdingTaxDocument form = new FormWithholdingTaxDocument(myDBSetting, WithholdingTaxReceiptPayment.Receipt, parentDtlKey, myCashBook.DataTablePayment, myCashBook.DataTableWithholdingTaxDocDtl, focusedRowIndex, isEditAllowed))
				{
					form.AddWithholdingTaxCodeEvent += new AddWithholdingTaxCodeEventHandler(AddWithholdingTaxCode);
					form.ShowDialog(this);
				}
			}
		}

		#endregion GoToWithholdingTaxDetail

		#region Dispose

		/// <summary>
		/// Unlinks the lookup edit event handlers at most once. The flag makes a second Dispose
		/// call skip this step. It runs whether or not disposing is true, while the designer
		/// components are released only when disposing.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (!myHasUnlinkLookupEditEventHandlers)
			{
				UnlinkLookupEditEventHandlers();
				myHasUnlinkLookupEditEventHandlers = true;
			}
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion Dispose

    }
    #endregion FormCashBookEntry
	
} // namespace CYDETOR.TelroNex.GL.CashBook
