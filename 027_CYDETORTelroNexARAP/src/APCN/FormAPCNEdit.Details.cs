/*
 * Event handlers for the credit note edit form that keep its controls and the credit note object
 * (myCN) in step with each other. The journal flag, the creditor and the document date drive the
 * lookup sources, the labels, the knock-off document grid and the gain/loss dates. Detail grid
 * (gridView1) handlers keep each row's ToAccountRate consistent with its account's currency, reset
 * some invalid amounts and block edits on knocked-off rows. Knock-off grid (gridView2) handlers
 * cap each payment at what is outstanding, fill payments from what the note has left, and finish
 * with UpdateUnappliedAmt. Row buttons wrap their changes in BeginGridUpdate/EndGridUpdate so the
 * undo recorders see each batch as one state, and myFormLoading stops control population from
 * writing back into myCN.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using Convert = CYDETOR.Data.Convert;
using FormOpenPayment = CYDETOR.TelroNex.ARAP.APPayment.FormOpenPayment;


namespace CYDETOR.TelroNex.ARAP.APCN
{
	public partial class FormAPCNEdit : XtraForm
	{

		#region Event Handling

		/// <summary>
		/// Checked rebuilds the journal type and number format lookups from the journal-entry-only
		/// sources; unchecked uses the APCN journal types and purchase return formats. The flag is
		/// copied into myCN only after loading, and the caption is refreshed only for new
		/// documents.
		/// </summary>
		private void checkEditIsJournal_EditValueChanged(object sender, EventArgs e)
		{
			if (checkEditIsJournal.Checked)
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForJournalEntryOnlyLookupEditBuilder.BuildLookupEdit(lookUpEditJournalType.Properties, myDBSetting);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalEntryDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
			}
			else
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).JournalTypeForAPCNLookupEditBuilder.BuildLookupEdit(lookUpEditJournalType.Properties, myDBSetting);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PurchaseReturnDocNoFormatLookupEditBuilder.BuildLookupEdit(lookUpEditDocNoFormat.Properties, myDBSetting);
			}

			if (!myFormLoading) myCN.IsJournal = checkEditIsJournal.Checked;
			if (myFormAction == APCNFormAction.New)
				SetWindowCaption();
		}


		private void lookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e)
		{
			// An empty creditor clears the name, hides both currency panels, empties the knock-off
			// grid and limits currency choice to local currency. Otherwise creditor data is read
			// as of the note's date.
			SetPanelToTaxCurrency();

			string selectedCreditor = lookUpEditCreditorCode.EditValue.ToString();
			if (selectedCreditor.Length == 0)
			{
				labelCompanyName.Text = "";
				panelCurrency.Visible = false;
				panelLocalFigures.Visible = false;
				gridControl2.DataSource = null;
				myCurrencyLookupEdit.FilterCurrency(myCN.GeneralSetting.LocalCurrencyCode);
			}
			else
			{
				try
				{
					APCNCreditorData creditorData = APCNDataAccess.Create(myDBSetting).GetCreditorData(selectedCreditor, myCN.DocDate);
					labelCompanyName.Text = creditorData.CompanyName;
					// Both panels appear only for a creditor whose currency differs from the local
					// currency.
					panelCurrency.Visible = (creditorData.CurrencyCode != myCN.GeneralSetting.LocalCurrencyCode);
					panelLocalFigures.Visible = (creditorData.CurrencyCode != myCN.GeneralSetting.LocalCurrencyCode);
					ShowKnockOffDocuments(creditorData);
					myCurrencyLookupEdit.FilterCurrency(creditorData.CurrencyCode);

					// While loading, only the display is refreshed; myCN is not changed and no
					// prompt is shown.
					if (myFormLoading) return;


					myCN.DisableApplyCapitalGoodsTaxCode();
					myCN.CreditorCode = selectedCreditor;
					myCN.EnableApplyCapitalGoodsTaxCode();


					// Check for un-applied Credit Note and prompt for Add payment
					if (myCN.APCNTable.Rows[0].RowState == DataRowState.Added && HasUnappliedCreditNote(selectedCreditor))
					{
						using (FormOpenPayment fm = new FormOpenPayment(myDBSetting, selectedCreditor))
							if (fm.ShowDialog(this) == DialogResult.OK)
							{
								FormAPCNCmd.EditDocument(myDBSetting, fm.DocKey);
								if (fm.ClosePaymentEdit)
								{
									DialogResult = DialogResult.Abort;
									Close();
								}
							}
					}

				}
				catch (Exception ex)
				{
					// A failure while loading the creditor or running the prompt is reported in a
					// message box and not rethrown.
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
			}
		}


		/// <summary>
		/// Counts the creditor's uncancelled notes with a balance left, where balance is NetTotal -
		/// KnockOffAmt - RefundAmt. For example, 100 - 60 - 40 = 0 is not counted, while 100 - 60 -
		/// 30 = 10 is counted.
		/// </summary>
		private bool HasUnappliedCreditNote(string creditor)
		{
			SqlConnection con = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand(@"
				SELECT COUNT(*) 
				FROM APCN WHERE CreditorCode=@Creditor AND Cancelled='F' 
				AND NetTotal-KnockOffAmt-RefundAmt>0", con);
			cmd.Parameters.AddWithValue("@Creditor", creditor);
			con.Open();
			bool has = ((int)cmd.ExecuteScalar() > 0);
			con.Close();
			return has;
		}

		private void dateEditDocDate_Validated(object sender, EventArgs e)
		{
			// The past note label takes precedence; the YTD label is shown only when the note is
			// not past.
			if (myCN.IsPastCN)
			{
				labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_PastCN);
				labelPastCN.Visible = true;
			}
			else if (myCN.IsYTDCN)
			{
				labelPastCN.Text = Localizer.GetString(ARAPStringId.Code_YTDCN);
				labelPastCN.Visible = true;
			}
			else
				labelPastCN.Visible = false;

			if (myCN != null)
			{
				lblDocDate2Display.Visible = myCN.DocDate2.HasValue;
				// Dates in these labels use a fixed dd/MM/yyyy invariant format, whatever the
				// user's culture.
				if (myCN.DocDate2.HasValue) lblDocDate2Display.Text = Localizer.GetString(ARAPStringId.Code_DocDate2Display, myCN.DocDate2.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));

				//taxTypeDisplayName
				bool isTaxTypeEditable = myCN.UserAuthentication.AccessRight
					.IsAccessible(AccessRightStringId.Misc_ChangeTaxType.ToString());
				// The tax type column is editable only when the note allows tax type changes and
				// the user holds the change-tax-type right.
				gridColumnTaxType.OptionsColumn.AllowEdit = myCN.IsAllowRunTaxType & isTaxTypeEditable;

				string taxTypeDisplayName = myReg.GetString(new TaxTypeDisplayName());
				lblTaxDateDisplay.Visible = myCN.TaxDate.HasValue;
				if (myCN.TaxDate.HasValue)
					lblTaxDateDisplay.Text = Localizer.GetString(ARAPStringId.Code_TaxDateDisplay,
						taxTypeDisplayName,
						myCN.TaxDate.Value.ToString("dd/MM/yyyy", CultureInfo.InvariantCulture));
			}

			// The caption and the gain/loss dates of selected knock-off rows both depend on the
			// note date, so they are refreshed after it changes.
			SetWindowCaption();
			ReadjustGainLossDate();
		}

		/// <summary>
		/// Skipped while loading or when the knock-off grid has no data. Each selected row gets the
		/// later of its document date and the note date. A date before the actual data start but on
		/// or after the fiscal year start moves to the data start. For example, with the fiscal
		/// year starting on day 0 and data on day 90, a note on day 45 and a document on day 10
		/// give day 45, which becomes day 90. SetDefaultKnockOffDate applies the same rule.
		/// </summary>
		private void ReadjustGainLossDate()
		{
			if (myFormLoading) return;

			DataTable dt = (DataTable)gridControl2.DataSource;
			if (dt == null) return;

			DateTime cnDate = myCN.DocDate;
			DateTime firstPeriod = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;
			DateTime fiscalYearPeriod = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;
			foreach (DataRow r in dt.Rows)
			{
				// With myUseTodayDate set, existing dates are left as they are.
				if (!myUseTodayDate && (bool)r["Select"])
				{
					DateTime ARDocumentDate = System.Convert.ToDateTime(r["DocDate"]);
					DateTime actualDate = ARDocumentDate.CompareTo(cnDate) > 0 ? ARDocumentDate : cnDate;
					if ((actualDate.CompareTo(firstPeriod.Date) < 0) && (actualDate.CompareTo(fiscalYearPeriod.Date) >= 0))
					{
						actualDate = firstPeriod.Date;
					}
					r["GainLossDate"] = actualDate;
				}
			}
		}

		/// <summary>
		/// Finds each live detail row's account currency by a linear scan of the account lookup
		/// table. Rows whose account is not found keep their rate. The same currency as the note
		/// gives 1, the local currency gives the note's CurrencyRate, and any other currency gives
		/// the bank sell rate from the note currency to the account currency on the note date.
		/// </summary>
		private void SetToAccountRate()
		{
			DataTable dt = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();

			foreach (DataRow r in myCN.APCNDTLTable.Rows)
			{
				if (r.RowState != DataRowState.Deleted)
				{
					string accNo = r["AccNo"].ToString();
					string accCurrencyCode = "";
					foreach (DataRow acc in dt.Rows)
					{
						if (acc["AccNo"].Equals(accNo))
						{
							accCurrencyCode = acc["CurrencyCode"].ToString();
							break;
						}
					}
					if (accCurrencyCode.Length > 0)
					{
						string cnCurrencyCode = myCN.CurrencyCode;
						decimal accToAccountRate = Decimal.One;

						if (accCurrencyCode == cnCurrencyCode)
						{
							accToAccountRate = Decimal.One;
						}
						else if (accCurrencyCode == myCN.GeneralSetting.LocalCurrencyCode)
						{
							accToAccountRate = myCN.CurrencyRate;
						}
						else
						{
							try
							{
								accToAccountRate = Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(cnCurrencyCode, accCurrencyCode, myCN.DocDate);
							}
							catch (Exception) { }
						}

						r["ToAccountRate"] = accToAccountRate;
						r.EndEdit();
					}
				}
			}
		}

		/// <summary>
		/// Updates only rows whose account is in local currency, and only when their rate differs
		/// from the note's CurrencyRate. For example, a row at 4.2 with a note rate of 4.5 becomes
		/// 4.5, and rows already at 4.5 are not edited.
		/// </summary>
		private void SetLocalToAccountRate()
		{
			DataTable dt = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable();
			foreach (DataRow r in myCN.APCNDTLTable.Rows)
			{
				if (r.RowState != DataRowState.Deleted)
				{
					string accNo = r["AccNo"].ToString();
					string accCurrencyCode = "";
					foreach (DataRow acc in dt.Rows)
					{
						if (acc["AccNo"].Equals(accNo))
						{
							accCurrencyCode = acc["CurrencyCode"].ToString();
							break;
						}
					}
					if (accCurrencyCode == myCN.GeneralSetting.LocalCurrencyCode)
					{
						if (Convert.ToDecimal(r["ToAccountRate"]) != myCN.CurrencyRate)
						{
							r["ToAccountRate"] = myCN.CurrencyRate;
							r.EndEdit();
						}
					}
				}
			}
		}

		private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelperDescription.EditMRUItems();
		}

		private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// A typed rate is overridden to 1 when the account shares the note's currency, or to
			// the note's CurrencyRate for a local-currency account. Any other rate is kept unless
			// it is zero or negative, in which case the bank sell rate is fetched. The value is
			// written back only when it differs, so the second pass through this handler finds
			// them equal and stops.
			if (e.Column.FieldName == "ToAccountRate")
			{
				string accNo = gridView1.GetRowCellValue(e.RowHandle, gridColumnCreditAcc).ToString();
				if (accNo.Length == 0) return;

				string accCurrencyCode = "";
				foreach (DataRow acc in DefaultLookupEditBuilder.GetOrCreate(myDBSetting).NormalAccountLookupEditBuilder.GetDataTable().Rows)
				{
					if (acc["AccNo"].Equals(accNo))
					{
						accCurrencyCode = acc["CurrencyCode"].ToString();
						break;
					}
				}

				string cnCurrencyCode = myCN.CurrencyCode;
				decimal cellToAccountRate = Convert.ToDecimal(e.Value);
				decimal accToAccountRate = cellToAccountRate;
				if (accCurrencyCode == cnCurrencyCode)
				{
					accToAccountRate = Decimal.One;
				}
				else if (accCurrencyCode == myCN.GeneralSetting.LocalCurrencyCode)
				{
					accToAccountRate = myCN.CurrencyRate;
				}
				if (accToAccountRate <= 0)
				{
					try
					{
						accToAccountRate = Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(cnCurrencyCode, accCurrencyCode, myCN.DocDate);
					}
					catch (Exception) { }
				}
				if (cellToAccountRate != accToAccountRate)
				{
					gridView1.SetRowCellValue(e.RowHandle, gridColumnToAccountRate, accToAccountRate);
				}
			}
			else
			{
				string accNo = gridView1.GetRowCellValue(e.RowHandle, gridColumnCreditAcc).ToString();
				if (accNo.Length == 0)
				{
					// On a row without a credit account and dated on or after the actual data
					// start, a nonzero Amount is reset to zero with a message.
					if (myCN.DocDate.CompareTo(myFiscalYear.ActualDataStartDate) >= 0 && e.Column.FieldName == "Amount" && !gridView1.GetRowCellValue(e.RowHandle, gridColumnAmount).Equals(Decimal.Zero))
					{
						gridView1.SetRowCellValue(e.RowHandle, gridColumnAmount, Decimal.Zero);
						AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_AmountResetToZero));
					}
				}
				else
				{
					// Tax without a tax type is reset to zero. An Amount that leaves NetAmount
					// below the already knocked-off amount only triggers a warning; the value is
					// kept.
					if (e.Column.FieldName == "Tax" && gridView1.GetRowCellValue(e.RowHandle, gridColumnTaxType).ToString().Length == 0 && !gridView1.GetRowCellValue(e.RowHandle, gridColumnTax).Equals(Decimal.Zero))
					{
						gridView1.SetRowCellValue(e.RowHandle, gridColumnTax, Decimal.Zero);
						AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectTaxType));
					}
					else if (e.Column.FieldName == "Amount")
					{
						DataRow dr = gridView1.GetDataRow(e.RowHandle);

						decimal knockOffAmount = Convert.ToDecimal(dr["KnockOffAmount"]);

						if (Convert.ToDecimal(dr["NetAmount"]) < knockOffAmount)
							AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_NetAmountLessThanKnockoffAmount));
					}
				}
			}
		}

		private void gridView1_ShowingEditor(object sender, CancelEventArgs e)
		{
			// Project and department cannot be edited on a row that is already partly knocked off.
			if (gridView1.FocusedColumn == gridColumnProjNo || gridView1.FocusedColumn == gridColumnDeptNo)
			{
				decimal knockOffAmount = Convert.ToDecimal(gridView1.GetDataRow(gridView1.FocusedRowHandle)["KnockOffAmount"]);
				if (knockOffAmount > Decimal.Zero)
				{
					e.Cancel = true;
					return;
				}
			}
		}

		private void gridView1_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
		{
			ChangeTaxTypeLookupEdit();
		}

		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Row buttons are enabled only while the grid has rows.
			bool has = gridView1.RowCount > 0;
			simpleButtonDelete.Enabled = has;
			simpleButtonUp.Enabled = has;
			simpleButtonDown.Enabled = has;
			simpleButtonInsertBefore.Enabled = has;
			simpleButtonSelectAll.Enabled = has;
			simpleButtonRangeSet.Enabled = has;

			ChangeTaxTypeLookupEdit();
		}

		/// <summary>
		/// All tax type cells share one repository editor, so it is rebuilt only when the focused
		/// row's SupplyPurchase differs from the last one used. The previous builder's handlers are
		/// unlinked first so only one set stays attached. "S" selects the supply builder and any
		/// other value selects the purchase builder.
		/// </summary>
		private void ChangeTaxTypeLookupEdit()
		{
			DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (row == null) return;
			string supplyPurchase = row["SupplyPurchase"].ToString();
			if (supplyPurchase == myLastSupplyPurchase) return;

			if (myLastSupplyPurchase == "S")
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder
					.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);
			else
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder
					.UnlinkEventHandlers(repositoryItemLookUpEditTaxType);

			if (supplyPurchase == "S")
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder
					.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);
			else
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypePurchaseLookupEditBuilder
					.BuildLookupEdit(repositoryItemLookUpEditTaxType, myDBSetting);

			myLastSupplyPurchase = supplyPurchase;
		}


		private void simpleButtonAdd_Click(object sender, EventArgs e)
		{
			// Posts any pending cell edit before the new row is created, then focuses the new row
			// by its DtlKey.
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
			BeginGridUpdate();
			APCNDTLEntity r = myCN.NewDetail();
			EndGridUpdate();
			SelectRecord(r.DtlKey);
		}

		private void simpleButtonDelete_Click(object sender, EventArgs e)
		{
			// If any selected row has a knock-off amount, the whole delete is refused and no row
			// is removed.
			int[] rows = gridView1.GetSelectedRows();
			for (int i = 0; i < rows.Length; i++)
			{
				DataRow r = gridView1.GetDataRow(rows[i]);
				decimal knockOffAmount = Convert.ToDecimal(r["KnockOffAmount"]);
				if (knockOffAmount > Decimal.Zero)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotDeleteDetailRecordCauseKnockoffAmount));
					return;
				}
			}
			BeginGridUpdate();
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridView1);
			EndGridUpdate();
			gridView1.SelectRow(gridView1.FocusedRowHandle);
			gridControl1.Focus();
		}

		private void simpleButtonUp_Click(object sender, EventArgs e)
		{
			BeginGridUpdate();
			// AutoValue is off only while the row moves and is back on before the undo state is
			// saved.
			myCN.AutoValue = false;
			CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridView1);
			myCN.AutoValue = true;
			EndGridUpdate();
			gridControl1.Focus();
		}

		private void simpleButtonDown_Click(object sender, EventArgs e)
		{
			BeginGridUpdate();
			myCN.AutoValue = false;
			CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridView1);
			myCN.AutoValue = true;
			EndGridUpdate();
			gridControl1.Focus();
		}

		private void simpleButtonInsertBefore_Click(object sender, EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
			Int32 rowHandle = gridView1.FocusedRowHandle;
			// Int32.MinValue is the grid's invalid row handle. With a valid focus, Seq is the
			// focused handle + 1; for example, focus on handle 2 gives Seq 3. Without one, the row
			// keeps the Seq from NewDetail.
			bool canInsert = rowHandle != Int32.MinValue && gridView1.RowCount > 0;
			BeginGridUpdate();
			APCNDTLEntity r = myCN.NewDetail();
			if (canInsert)
				r.Seq = rowHandle + 1;
			EndGridUpdate();
			SelectRecord(r.DtlKey);
		}

		private void simpleButtonSelectAll_Click(object sender, EventArgs e)
		{
			gridView1.SelectAll();
			gridControl1.Focus();
		}

		private void simpleButtonRangeSet_Click(object sender, EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
			// The range-set dialog runs only with a selection, with grid painting suspended and
			// undo capture paused around it.
			if (gridView1.SelectedRowsCount > 0)
			{
				gridView1.BeginUpdate();
				BeginGridUpdate();
				using (FormAPCNRangeSet f = new FormAPCNRangeSet(myCN, gridView1, myDBSetting))
				{
					f.ShowDialog(this);
				}
				gridView1.EndUpdate();
				EndGridUpdate();
			}
			gridControl1.Focus();
		}

		/// <summary>
		/// Focuses the first visible column, then searches rows linearly for the DtlKey. If no row
		/// matches, focus stays where it was, and that row alone is selected.
		/// </summary>
		private void SelectRecord(long dtlKey)
		{
			if (gridView1.VisibleColumns.Count > 0)
				gridView1.FocusedColumn = gridView1.GetVisibleColumn(0);
			for (int i = 0; i < gridView1.RowCount; i++)
			{
				DataRow r = gridView1.GetDataRow(i);
				if (System.Convert.ToInt64(r["DtlKey"]) == dtlKey)
				{
					gridView1.FocusedRowHandle = i;
					break;
				}
			}
			gridView1.ClearSelection();
			gridView1.SelectRow(gridView1.FocusedRowHandle);
			gridControl1.Focus();
		}

		/// <summary>
		/// Must be paired with EndGridUpdate; either undo recorder may be absent here.
		/// </summary>
		private void BeginGridUpdate()
		{
			if (myMasterRecordUndo != null)
				myMasterRecordUndo.PauseCapture();
			if (myDetailRecordUndo != null)
				myDetailRecordUndo.PauseCapture();
		}

		private void EndGridUpdate()
		{
			// So that actions for selecting all rows or moving rows will be undo in one action
			myMasterRecordUndo.ResumeCapture();
			myDetailRecordUndo.ResumeCapture();
			myMasterRecordUndo.SaveState();
			myDetailRecordUndo.SaveState();
		}

		private void gridView2_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			// PaidAmt may not exceed OrgOutstanding plus what this note already knocks off for the
			// same document. For example, 100 outstanding with 30 applied allows up to 130: 150
			// resets to 0 with a message, a negative amount resets to 0 silently, and 80 leaves 50
			// outstanding and marks the row selected.
			myDataModified = true;
			if (e.Column.FieldName == "PaidAmt")
			{
				DataRow r = gridView2.GetDataRow(e.RowHandle);
				decimal outstanding = Convert.ToDecimal(r["OrgOutstanding"]);
				DataRow[] knockOffRows = myCN.APCNKnockOffTable.Select("KnockOffDocKey=" + Convert.ToInt64(r["DocKey"]));
				if (knockOffRows.Length > 0)
				{
					outstanding = outstanding + Convert.ToDecimal(knockOffRows[0]["Amount"]);
				}
				decimal newPay = Convert.ToDecimal(e.Value);
				if (newPay < 0)
				{
					newPay = Decimal.Zero;
					gridView2.SetRowCellValue(e.RowHandle, gridColumnKOPay, 0);
				}
				else if (newPay > outstanding)
				{
					newPay = Decimal.Zero;
					gridView2.SetRowCellValue(e.RowHandle, gridColumnKOPay, newPay);
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_PaymentMoreThanOutstanding));
				}
				else
				{
					outstanding = outstanding - newPay;
					gridView2.SetRowCellValue(e.RowHandle, gridColumnKOOutstanding, outstanding);
					gridView2.SetRowCellValue(e.RowHandle, gridColumnKOSelect, (newPay > Decimal.Zero));
					// Select was set just above, so the gain/loss date follows the new selection
					// state.
					if ((bool)r["Select"])
						gridView2.SetRowCellValue(e.RowHandle, gridColumnGainLossDate, SetDefaultKnockOffDate(r["DocDate"]));
					else
						gridView2.SetRowCellValue(e.RowHandle, gridColumnGainLossDate, DBNull.Value);
				}
				UpdateUnappliedAmt();
			}
			else if (e.Column.FieldName == "GainLossDate")
			{
				if ((bool)gridView2.GetDataRow(e.RowHandle)["Select"] && e.Value == DBNull.Value)
				{
					gridView2.SetRowCellValue(e.RowHandle, gridColumnKOPay, 0);
					gridView2.SetRowCellValue(e.RowHandle, gridColumnKOSelect, false);
					gridColumnGainLossDate.OptionsColumn.AllowEdit = false;
				}
			}
		}

		/// <summary>
		/// Gives today when myUseTodayDate is set; otherwise it applies the same later-date and
		/// data-start rule as ReadjustGainLossDate.
		/// </summary>
		private DateTime SetDefaultKnockOffDate(object objDocumentDate)
		{
			DateTime defaultKnockOffDate = new DateTime();
			if (myUseTodayDate)
			{
				defaultKnockOffDate = DateTime.Today;
			}
			else
			{
				DateTime cnDate = myCN.DocDate;
				DateTime firstPeriod = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;
				DateTime fiscalYearPeriod = FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;
				DateTime ARDocumentDate = System.Convert.ToDateTime(objDocumentDate);
				DateTime actualDate = ARDocumentDate.CompareTo(cnDate) > 0 ? ARDocumentDate : cnDate;
				if ((actualDate.CompareTo(firstPeriod.Date) < 0) && (actualDate.CompareTo(fiscalYearPeriod.Date) >= 0))
				{
					actualDate = firstPeriod.Date;
				}
				defaultKnockOffDate = actualDate;
			}
			return defaultKnockOffDate;
		}

		private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
		{
			int i = gridView2.FocusedRowHandle;
			if (i == Int32.MinValue) return;
			// A Select cell still false is handled as the row being ticked: the default date is
			// set, and the payment is filled from the outstanding amount plus this note's existing
			// knock-off.
			if (!(bool)gridView2.GetRowCellValue(i, gridColumnKOSelect))
			{
				DataRow r = gridView2.GetDataRow(i);
				decimal outstanding = Convert.ToDecimal(r["OrgOutstanding"]);
				DataRow[] knockOffRows = myCN.APCNKnockOffTable.Select("KnockOffDocKey=" + Convert.ToInt64(r["DocKey"]));

				gridView2.SetRowCellValue(i, gridColumnGainLossDate, SetDefaultKnockOffDate(r["DocDate"]));

				if (knockOffRows.Length > 0)
				{
					outstanding = outstanding + Convert.ToDecimal(knockOffRows[0]["Amount"]);
				}
				// With no net total and no refund, the full outstanding amount is paid.
				if (myCN.NetTotal == Decimal.Zero && myCN.RefundAmt == Decimal.Zero)
				{
					gridView2.SetRowCellValue(i, gridColumnKOPay, outstanding);
					UpdateUnappliedAmt();
					return;
				}
				// What the note can still pay is NetTotal - RefundAmt minus every other row's
				// payment, and this row takes the smaller of that and its outstanding amount. For
				// example, 500 - 100 - 250 = 150 against 200 outstanding pays 150, and nothing
				// left pays 0.
				decimal remainPay = myCN.NetTotal - myCN.RefundAmt;
				for (int j = 0; j < gridView2.RowCount; j++)
				{
					if (j != i)
						remainPay = remainPay - Convert.ToDecimal(gridView2.GetRowCellValue(j, gridColumnKOPay));
				}
				if (remainPay > Decimal.Zero)
				{
					if (remainPay < outstanding)
					{
						gridView2.SetRowCellValue(i, gridColumnKOPay, remainPay);
					}
					else
					{
						gridView2.SetRowCellValue(i, gridColumnKOPay, outstanding);
					}
				}
				else
				{
					gridView2.SetRowCellValue(i, gridColumnKOPay, Decimal.Zero);
				}
			}
			else
			{
				// Unticking zeroes the payment and clears the gain/loss date.
				gridView2.SetRowCellValue(i, gridColumnKOPay, Decimal.Zero);
				gridView2.SetRowCellValue(i, gridColumnGainLossDate, DBNull.Value);
			}
			UpdateUnappliedAmt();
		}
		#endregion
	}
}
