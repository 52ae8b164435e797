/*
 * Handles edits in the two grids of an AP refund form: gridView1 holds payment lines (method, bank
 * rate, amount, returned-cheque flag and date), and gridView2 holds knock-off rows that apply the
 * refund against outstanding documents. The cell-change handlers keep paired fields in step, such
 * as cheque flag with cheque date, refund with outstanding, and Select with gain/loss date. The
 * knock-off handlers that change refund amounts call UpdateUnappliedAmt afterwards. Add and insert
 * wrap NewDetail in BeginGridUpdate/EndGridUpdate and then focus the new row through SelectRecord.
 * ValidateData checks the header, each payment line and the knock-off totals before a save, and
 * can rewrite a single payment line so it covers the knock-off total.
 */
namespace CYDETOR.TelroNex.ARAP.APRefund
{
	public partial class FormAPRefundEdit : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Each branch writes back to the row only when the value disagrees with its rule, so the
		/// IsRCHQ and RCHQDate branches, which set each other's column, settle once both agree.
		/// </summary>
		private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (e.Column.FieldName == "PaymentMethod")
			{
				ShowCurrentBankAccountBalance(e.Value.ToString());
			}
			else if (e.Column.FieldName == "ToBankRate")
			{
				// An empty payment method leaves the entered rate untouched, because the bank
				// currency cannot be found without it.
				string paymentMethod = gridView1.GetRowCellValue(e.RowHandle,gridColumnPaymentMethod).ToString();
				if (paymentMethod.Length == 0)
				{
					return;
				}
				string bankCurrencyCode = "";
				// Scans the payment-method lookup table, matching column 0 against the method and
				// reading column 2 as the bank's currency code; when no row matches,
				// bankCurrencyCode stays empty.
				System.Collections.IEnumerator enumerator = ((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder).GetDataTable().Rows.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						System.Data.DataRow dataRow = (System.Data.DataRow)enumerator.Current;
						if (dataRow[0].Equals(paymentMethod))
						{
							bankCurrencyCode = dataRow[2].ToString();
							break;
						}
					}
				}
				finally
				{
					System.IDisposable disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				string currencyCode = myRefund.CurrencyCode;
				decimal enteredRate = CYDETOR.Data.Convert.ToDecimal(e.Value);
				decimal toBankRate = enteredRate;
				// Rate rules: a bank in the refund's own currency forces 1, and a bank in local
				// currency takes the refund's ToHomeRate; otherwise the entered rate stands. For
				// example, with a USD refund into a USD bank, an entry of 3.2 becomes 1.
				if (bankCurrencyCode == currencyCode)
				{
					toBankRate = 1m;
				}
				else if (bankCurrencyCode == myRefund.GeneralSetting.LocalCurrencyCode)
				{
					toBankRate = myRefund.ToHomeRate;
				}
				// A zero or negative rate, such as an entry of 0 for a foreign bank, is replaced
				// by the bank-buy rate for the refund date; if that lookup throws, the value is
				// left as it was.
				if (toBankRate <= 0)
				{
					try
					{
						toBankRate = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(currencyCode,bankCurrencyCode,myRefund.DocDate);
					}
					catch (System.Exception)
					{
					}
				}
				// Writes only when a rule changed the value, so a re-run of this branch with the
				// corrected rate finds the two equal and stops.
				if (enteredRate != toBankRate)
				{
					gridView1.SetRowCellValue(e.RowHandle,gridColumnToBankRate,toBankRate);
				}
			}
			else if (e.Column.FieldName == "PaymentAmt")
			{
				// invalid payment
				if (CYDETOR.Data.Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle,gridColumnPaymentAmt)) < 0)
				{
					// Negative payment amounts are clamped to zero rather than rejected.
					gridView1.SetRowCellValue(e.RowHandle,gridColumnPaymentAmt,0m);
				}
			}
			else if (e.Column.FieldName == "IsRCHQ")
			{
				// The cheque date is read first: ticking fills today's date only when the date is
				// empty, and unticking clears any existing date.
				object rowCellValue = gridView1.GetRowCellValue(e.RowHandle,gridColumnRCHQDate);
				if (CYDETOR.Data.Convert.TextToBoolean(e.Value))
				{
					if (rowCellValue == System.DBNull.Value)
					{
						gridView1.SetRowCellValue(e.RowHandle,gridColumnRCHQDate,System.DateTime.Today);
					}
					// Knock-off refunds are zeroed only when every payment line is a returned
					// cheque; with two lines and only one ticked, nothing is cleared.
					bool allReturnedCheques = true;
					int rowIndex = 0;
					while (rowIndex < gridView1.RowCount)
					{
						if (!CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(rowIndex,gridColumnIsRCHQ)))
						{
							allReturnedCheques = false;
							break;
						}
						rowIndex++;
					}
					if (allReturnedCheques)
					{
						// all lines are returned cheques, clear the knock-off amounts
						int knockOffRowIndex = 0;
						while (knockOffRowIndex < gridView2.RowCount)
						{
							gridView2.SetRowCellValue(knockOffRowIndex,gridColumnKORefund,0m);
							knockOffRowIndex++;
						}
					}
				}
				else if (rowCellValue != System.DBNull.Value)
				{
					gridView1.SetRowCellValue(e.RowHandle,gridColumnRCHQDate,System.DBNull.Value);
				}
			}
			else if (e.Column.FieldName == "RCHQDate")
			{
				// Mirror of the IsRCHQ branch: a present date sets the flag true, and clearing the
				// date sets it false.
				bool hasRCHQDate = !(e.Value == System.DBNull.Value);
				if (CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(e.RowHandle,gridColumnIsRCHQ)) != hasRCHQDate)
				{
					gridView1.SetRowCellValue(e.RowHandle,gridColumnIsRCHQ,CYDETOR.Data.Convert.BooleanToText(hasRCHQDate));
				}
			}
		}
		
		private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// The row buttons depend only on whether any payment line exists; the balance shown
			// follows the focused row's method, or an empty method when no data row is focused.
			bool enabled = gridView1.RowCount > 0;
			simpleButtonDelete.Enabled = enabled;
			simpleButtonUp.Enabled = enabled;
			simpleButtonDown.Enabled = enabled;
			simpleButtonInsertBefore.Enabled = enabled;
			System.Data.DataRow dataRow = gridView1.GetDataRow(e.FocusedRowHandle);
			ShowCurrentBankAccountBalance((dataRow == null) ? "" : dataRow["PaymentMethod"].ToString());
		}
		
		private void simpleButtonAdd_Click(object sender, System.EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
			// Undo capture is paused while NewDetail creates the row; EndGridUpdate then resumes
			// capture and saves a state.
			BeginGridUpdate();
			APRefundDTLEntity aPRefundDTLEntity = myRefund.NewDetail();
			EndGridUpdate();
			// Focus is found by DtlKey rather than row handle, because the new row's handle is not
			// known here.
			SelectRecord(aPRefundDTLEntity.DtlKey);
		}
		
		private void simpleButtonDelete_Click(object sender, System.EventArgs e)
		{
			// After deletion, the row that now has focus is reselected and its bank balance is
			// shown.
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridView1);
			gridView1.SelectRow(gridView1.FocusedRowHandle);
			gridControl1.Focus();
			System.Data.DataRow dataRow = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			ShowCurrentBankAccountBalance((dataRow == null) ? "" : dataRow["PaymentMethod"].ToString());
		}
		
		private void simpleButtonUp_Click(object sender, System.EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridView1);
			gridControl1.Focus();
		}
		
		private void simpleButtonDown_Click(object sender, System.EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridView1);
			gridControl1.Focus();
		}
		
		private void simpleButtonInsertBefore_Click(object sender, System.EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);
			int focusedRowHandle = gridView1.FocusedRowHandle;
			// int.MinValue is the grid's invalid row handle; a new line gets Seq = focused handle
			// + 1 only when a real row is focused, so focus on handle 2 gives Seq 3.
			bool hasFocusedRow = focusedRowHandle != int.MinValue && gridView1.RowCount > 0;
			BeginGridUpdate();
			APRefundDTLEntity aPRefundDTLEntity = myRefund.NewDetail();
			if (hasFocusedRow)
			{
				aPRefundDTLEntity.Seq = focusedRowHandle + 1;
			}
			EndGridUpdate();
			SelectRecord(aPRefundDTLEntity.DtlKey);
		}
		
		/// <summary>
		/// Focuses the first visible column, then scans rows linearly for the matching DtlKey; if
		/// none matches, the previous focused row stays focused and is the one selected.
		/// </summary>
		private void SelectRecord(long dtlKey)
		{
			if (gridView1.VisibleColumns.Count > 0)
			{
				gridView1.FocusedColumn = gridView1.GetVisibleColumn(0);
			}
			for (int i = 0; i < gridView1.RowCount; i++)
			{
				if (System.Convert.ToInt64(gridView1.GetDataRow(i)["DtlKey"]) == dtlKey)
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
		/// Pauses only the undo recorders that exist.
		/// </summary>
		private void BeginGridUpdate()
		{
			if (myMasterRecordUndo != null)
			{
				myMasterRecordUndo.PauseCapture();
			}
			if (myDetailRecordUndo != null)
			{
				myDetailRecordUndo.PauseCapture();
			}
		}
		
		/// <summary>
		/// Unlike BeginGridUpdate, this calls both recorders without null checks, so it expects
		/// both to be set.
		/// </summary>
		private void EndGridUpdate()
		{
			myMasterRecordUndo.ResumeCapture();
			myDetailRecordUndo.ResumeCapture();
			myMasterRecordUndo.SaveState();
			myDetailRecordUndo.SaveState();
		}
		
		private void gridView2_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			// Any knock-off edit marks the form modified, even when a branch below rejects the
			// value.
			myDataModified = true;
			if (e.Column.FieldName == "RefundAmt")
			{
				System.Data.DataRow dataRow = gridView2.GetDataRow(e.RowHandle);
				// The cap is OrgOutstanding plus any amount already stored for this document in
				// the refund's knock-off table; for example, 100 outstanding and 30 already
				// knocked off allow up to 130.
				decimal value = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);
				System.Data.DataRow[] array = myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]).ToString());
				if (array.Length != 0)
				{
					value += CYDETOR.Data.Convert.ToDecimal(array[0]["Amount"]);
				}
				decimal refundAmt = CYDETOR.Data.Convert.ToDecimal(e.Value);
				// A negative entry is reset to 0, and an entry above the cap is also reset to 0
				// with a message. Otherwise Outstanding becomes cap minus refund, so 50 of a 130
				// cap leaves 80.
				if (refundAmt < 0)
				{
					refundAmt = 0;
					gridView2.SetRowCellValue(e.RowHandle,gridColumnKORefund,0);
				}
				else if (refundAmt > value)
				{
					refundAmt = 0;
					gridView2.SetRowCellValue(e.RowHandle,gridColumnKORefund,refundAmt);
					CYDETOR.Application.AppMessage.ShowMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_RefundAmountMoreThanOutstanding));
				}
				else
				{
					value -= refundAmt;
					gridView2.SetRowCellValue(e.RowHandle,gridColumnKOOutstanding,value);
					gridView2.SetRowCellValue(e.RowHandle,gridColumnKOSelect,refundAmt > 0);
					// Select was set just above from refundAmt > 0, so a date is filled only when some
					// amount remains applied.
					if ((bool)dataRow["Select"])
					{
						gridView2.SetRowCellValue(e.RowHandle,gridColumnGainLossDate,SetDefaultKnockOffDate(dataRow["DocDate"]));
					}
					else
					{
						gridView2.SetRowCellValue(e.RowHandle,gridColumnGainLossDate,System.DBNull.Value);
					}
				}
				// Runs after rejected entries too, since those also reset the refund to zero.
				UpdateUnappliedAmt();
			}
			else if (e.Column.FieldName == "GainLossDate")
			{
				// Clearing the date on a selected row deselects it, zeroes its refund and locks
				// the date column.
				if ((bool)gridView2.GetDataRow(e.RowHandle)["Select"] && e.Value == System.DBNull.Value)
				{
					gridView2.SetRowCellValue(e.RowHandle,gridColumnKORefund,0);
					gridView2.SetRowCellValue(e.RowHandle,gridColumnKOSelect,false);
					gridColumnGainLossDate.OptionsColumn.AllowEdit = false;
				}
			}
		}
		
		/// <summary>
		/// Unless myUseTodayDate is set, takes the later of the document date and the refund date.
		/// A result at or after the fiscal-year start but before the actual data start moves up to
		/// the actual data start, and one before the fiscal-year start is kept.
		/// </summary>
		private System.DateTime SetDefaultKnockOffDate(object objDocumentDate)
		{
			System.DateTime knockOffDate = default(System.DateTime);
			if (myUseTodayDate)
			{
				knockOffDate = System.DateTime.Today;
			}
			else
			{
				System.DateTime refundDate = myRefund.DocDate;
				System.DateTime actualDataStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;
				System.DateTime fiscalYearStartDate = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;
				System.DateTime documentDate = System.Convert.ToDateTime(objDocumentDate);
				System.DateTime defaultDate = (documentDate.CompareTo(refundDate) > 0) ? documentDate : refundDate;
				if (defaultDate.CompareTo(actualDataStartDate.Date) < 0 && defaultDate.CompareTo(fiscalYearStartDate.Date) >= 0)
				{
					defaultDate = actualDataStartDate.Date;
				}
				knockOffDate = defaultDate;
			}
			return knockOffDate;
		}
		
		private void repositoryItemCheckEdit1_EditValueChanged(object sender, System.EventArgs e)
		{
			// No focused knock-off row means there is nothing to toggle.
			int focusedRowHandle = gridView2.FocusedRowHandle;
			if (focusedRowHandle == int.MinValue)
			{
				return;
			}
			// A false cell value is handled as the row being selected now: it gets a default date
			// and a refund amount; otherwise the row is cleared.
			if (!(bool)gridView2.GetRowCellValue(focusedRowHandle,gridColumnKOSelect))
			{
				System.Data.DataRow dataRow = gridView2.GetDataRow(focusedRowHandle);
				decimal value = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);
				System.Data.DataRow[] array = myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]).ToString());
				gridView2.SetRowCellValue(focusedRowHandle,gridColumnGainLossDate,SetDefaultKnockOffDate(dataRow["DocDate"]));
				if (array.Length != 0)
				{
					value += CYDETOR.Data.Convert.ToDecimal(array[0]["Amount"]);
				}
				// With no payment amount entered, the whole cap is applied.
				if (myRefund.PaymentAmt == 0)
				{
					gridView2.SetRowCellValue(focusedRowHandle,gridColumnKORefund,value);
					UpdateUnappliedAmt();
					return;
				}
				// Otherwise the row takes what the payment has left after the other rows' refunds,
				// capped at its outstanding. For example, a payment of 500, 420 used elsewhere and
				// a cap of 130 give 80, and nothing left gives 0.
				decimal remainingPayment = myRefund.PaymentAmt;
				for (int i = 0; i < gridView2.RowCount; i++)
				{
					if (i != focusedRowHandle)
					{
						remainingPayment -= CYDETOR.Data.Convert.ToDecimal(gridView2.GetRowCellValue(i,gridColumnKORefund));
					}
				}
				if (remainingPayment > 0)
				{
					gridView2.SetRowCellValue(focusedRowHandle,gridColumnKORefund,(remainingPayment < value) ? remainingPayment : value);
				}
				else
				{
					gridView2.SetRowCellValue(focusedRowHandle,gridColumnKORefund,0m);
				}
			}
			else
			{
				gridView2.SetRowCellValue(focusedRowHandle,gridColumnKORefund,0m);
				gridView2.SetRowCellValue(focusedRowHandle,gridColumnGainLossDate,System.DBNull.Value);
			}
			UpdateUnappliedAmt();
		}
		
		private void gridView2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// View mode ignores header clicks; in Edit mode the AP_RF_KNOCK_OFF right is required
			// as well.
			if (myFormAction == APRefundFormAction.View)
			{
				return;
			}
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridView2);
				if (gridHitInfo.InColumn)
				{
					if (myFormAction == APRefundFormAction.Edit && !myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_KNOCK_OFF",false))
					{
						return;
					}
					// Clicking the RefundAmt header toggles: if any row already has an amount, all
					// rows are cleared; otherwise the payment is spread over rows in grid order.
					if (gridHitInfo.Column.FieldName == "RefundAmt")
					{
						myDataModified = true;
						// Rows are taken as a fixed list of DataRow objects, so the writes below
						// do not depend on row handles while the view is in a data update.
						System.Collections.ArrayList gridRows = new System.Collections.ArrayList();
						for (int i = 0; i < gridView2.RowCount; i++)
						{
							gridRows.Add(gridView2.GetDataRow(i));
						}
						bool anyRowHasAmount = false;
						for (int j = 0; j < gridView2.RowCount; j++)
						{
							// Clearing wins as soon as any single row has a positive refund.
							if ((decimal)gridView2.GetRowCellValue(j,gridColumnKORefund) > 0)
							{
								anyRowHasAmount = true;
								break;
							}
						}
						decimal remainingPayment = myRefund.PaymentAmt;
						System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						gridView2.BeginDataUpdate();
						try
						{
							for (int k = 0; k < gridRows.Count; k++)
							{
								System.Data.DataRow dataRow = (System.Data.DataRow)gridRows[k];
								decimal fullOutstanding = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);
								System.Data.DataRow[] array = myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]).ToString());
								if (array.Length != 0)
								{
									fullOutstanding += CYDETOR.Data.Convert.ToDecimal(array[0]["Amount"]);
								}
								if (anyRowHasAmount)
								{
									// Each field is written only when it differs, so unchanged
									// rows raise no change.
									if (!dataRow["Outstanding"].Equals(fullOutstanding))
									{
										dataRow["Outstanding"] = fullOutstanding;
									}
									if (!dataRow["RefundAmt"].Equals(0m))
									{
										dataRow["RefundAmt"] = 0m;
									}
									if (!dataRow["Select"].Equals(false))
									{
										dataRow["Select"] = false;
									}
								}
								else
								{
									// Greedy spread: with a payment of 150 and caps of 100, 80 and
									// 40, the rows get 100, 50 and 0 and keep 0, 30 and 40
									// outstanding.
									decimal appliedAmount = 0m;
									if (remainingPayment > 0)
									{
										appliedAmount += ((remainingPayment < fullOutstanding) ? remainingPayment : fullOutstanding);
										remainingPayment -= appliedAmount;
									}
									decimal value = fullOutstanding - appliedAmount;
									if (!dataRow["Outstanding"].Equals(value))
									{
										dataRow["Outstanding"] = value;
									}
									if (!dataRow["RefundAmt"].Equals(appliedAmount))
									{
										dataRow["RefundAmt"] = appliedAmount;
									}
									bool isApplied = appliedAmount > 0;
									if (!dataRow["Select"].Equals(isApplied))
									{
										dataRow["Select"] = isApplied;
									}
								}
							}
						}
						finally
						{
							// EndDataUpdate and cursor restore sit in finally, so the grid is not
							// left frozen if a row write throws.
							gridView2.EndDataUpdate();
							System.Windows.Forms.Cursor.Current = current;
						}
						UpdateUnappliedAmt();
					}
					else if (gridHitInfo.Column.FieldName == "Select")
					{
						myDataModified = true;
						System.Collections.ArrayList gridRows = new System.Collections.ArrayList();
						for (int l = 0; l < gridView2.RowCount; l++)
						{
							gridRows.Add(gridView2.GetDataRow(l));
						}
						System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						gridView2.BeginDataUpdate();
						try
						{
							for (int m = 0; m < gridRows.Count; m++)
							{
								System.Data.DataRow dataRow = (System.Data.DataRow)gridRows[m];
								decimal fullOutstanding = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);
								System.Data.DataRow[] array = myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]).ToString());
								if (array.Length != 0)
								{
									fullOutstanding += CYDETOR.Data.Convert.ToDecimal(array[0]["Amount"]);
								}
								if (!dataRow["Outstanding"].Equals(0m))
								{
									dataRow["Outstanding"] = 0m;
								}
								if (!dataRow["RefundAmt"].Equals(fullOutstanding))
								{
									dataRow["RefundAmt"] = fullOutstanding;
								}
								if (!dataRow["Select"].Equals(true))
								{
									dataRow["Select"] = true;
								}
							}
						}
						finally
						{
							gridView2.EndDataUpdate();
							System.Windows.Forms.Cursor.Current = current;
						}
						UpdateUnappliedAmt();
					}
				}
			}
		}
		
		private void gridView2_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
		{
			KnockOffDateColumnEditable();
		}
		
		private void gridView2_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			KnockOffDateColumnEditable();
		}
		
		private void gridView2_GotFocus(object sender, System.EventArgs e)
		{
			KnockOffDateColumnEditable();
		}
		
		/// <summary>
		/// Makes the gain/loss date editable only on a selected row; it returns early when the grid
		/// is missing, the focused handle is negative, or no data row is behind it.
		/// </summary>
		private void KnockOffDateColumnEditable()
		{
			if (gridView2 == null)
			{
				return;
			}
			if (gridView2.FocusedRowHandle < 0)
			{
				return;
			}
			System.Data.DataRow dataRow = gridView2.GetDataRow(gridView2.FocusedRowHandle);
			if (dataRow == null)
			{
				return;
			}
			gridColumnGainLossDate.OptionsColumn.AllowEdit = (bool)dataRow["Select"];
		}
		
		private bool ValidateData()
		{
			// A trailing payment line with no method is dropped first, but only when it is not the
			// sole line.
			if (gridView1.RowCount > 1 && gridView1.GetDataRow(gridView1.RowCount - 1)["PaymentMethod"].ToString().Length == 0)
			{
				gridView1.DeleteRow(gridView1.RowCount - 1);
			}
			if (lookUpEditCreditorCode.Text.Length == 0)
			{
				CYDETOR.Application.AppMessage.ShowMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
				lookUpEditCreditorCode.Focus();
				return false;
			}
			if (textEditDocNo.Text.Length == 0)
			{
				CYDETOR.Application.AppMessage.ShowMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_EnterReceiptNo));
				textEditDocNo.Focus();
				return false;
			}
			if (gridView1.RowCount == 0)
			{
				CYDETOR.Application.AppMessage.ShowMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_AddPayment));
				gridControl1.Focus();
				return false;
			}
			// Reconciliation status of the payment lines can block the save; any message comes
			// from that call.
			if (!CYDETOR.TelroNex.GL.BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting,myRefund.Cancelled,myRefund.APRefundDTLTable))
			{
				return false;
			}
			System.Data.DataTable dataTable = (System.Data.DataTable)gridControl2.DataSource;
			decimal totalRefundAmt = 0m;
			if (dataTable != null)
			{
				bool allDatesValid = true;
				System.DateTime refundDate = myRefund.DocDate;
				System.Collections.IEnumerator enumerator = dataTable.Rows.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						System.Data.DataRow dataRow = (System.Data.DataRow)enumerator.Current;
						// Sums every knock-off refund for the total checks below, and flags any
						// gain/loss date earlier than the refund date or its document's date.
						totalRefundAmt += CYDETOR.Data.Convert.ToDecimal(dataRow["RefundAmt"]);
						if (dataRow["GainLossDate"] != System.DBNull.Value)
						{
							System.DateTime knockOffDocDate = System.Convert.ToDateTime(dataRow["DocDate"]);
							System.DateTime gainLossDate = System.Convert.ToDateTime(dataRow["GainLossDate"]);
							if (gainLossDate.CompareTo(refundDate) < 0 || gainLossDate.CompareTo(knockOffDocDate) < 0)
							{
								allDatesValid = false;
							}
						}
					}
				}
				finally
				{
					System.IDisposable disposable = enumerator as System.IDisposable;
					if (disposable != null)
					{
						disposable.Dispose();
					}
				}
				// A bad date stops the save only when the registry flag is false and the user
				// declines the confirmation.
				if (!allDatesValid && !CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.KnockOffDateMustGreaterThanOrEqualToDocumentDate()) && !CYDETOR.Application.AppMessage.ShowConfirmMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_KnockOffDateDoesNotAfterPaymentAndDocDate)))
				{
					return false;
				}
			}
			// Checks each payment line in order; the first line with a problem is focused at the
			// offending column and the save stops.
			for (int i = 0; i < gridView1.RowCount; i++)
			{
				DevExpress.XtraGrid.Columns.GridColumn gridColumn = null;
				if (gridView1.GetRowCellValue(i,gridColumnPaymentMethod).ToString().Length == 0)
				{
					CYDETOR.Application.AppMessage.ShowMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_SelectPaymentMethod));
					gridColumn = gridColumnPaymentMethod;
				}
				else if (CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(i,gridColumnIsRCHQ)) && gridView1.GetRowCellValue(i,gridColumnRCHQDate) == System.DBNull.Value)
				{
					CYDETOR.Application.AppMessage.ShowMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_EnterReturnedChequeDate));
					gridColumn = gridColumnRCHQDate;
				}
				else if ((gridView1.RowCount > 1 || totalRefundAmt == 0m) && CYDETOR.Data.Convert.ToDecimal(gridView1.GetRowCellValue(i,gridColumnPaymentAmt)) == 0m)
				{
					CYDETOR.Application.AppMessage.ShowMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_EnterPaymentAmount));
					gridColumn = gridColumnPaymentAmt;
				}
				else if (gridView1.GetRowCellValue(i,gridColumnChequeNo).ToString().Length == 0)
				{
					// An empty cheque number matters only when the method's AcceptChequeNo is "T";
					// stopping at the cheque column happens only if the user confirms the prompt,
					// and declining lets validation go on.
					object acceptChequeNoSetting = myDBSetting.ExecuteScalar("SELECT AcceptChequeNo FROM PaymentMethod WHERE PaymentMethod=?",gridView1.GetRowCellValue(i,gridColumnPaymentMethod).ToString());
					bool acceptsChequeNo = false;
					if (acceptChequeNoSetting != null && acceptChequeNoSetting != System.DBNull.Value)
					{
						acceptsChequeNo = (acceptChequeNoSetting.ToString() == "T");
					}
					if (acceptsChequeNo && CYDETOR.Application.AppMessage.ShowConfirmMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_EnterChequeNo)))
					{
						gridColumn = gridColumnChequeNo;
					}
				}
				if (gridColumn != null)
				{
					gridView1.ClearSelection();
					gridView1.FocusedRowHandle = i;
					gridView1.SelectRow(i);
					gridView1.FocusedColumn = gridColumn;
					gridControl1.Focus();
					return false;
				}
			}
			// Knock-offs above the payment fail outright when there are several lines. With one
			// line, the user is offered the required amount, total / ToCreditorRate rounded (200
			// at rate 2 gives 100); accepting overwrites that line, clears its returned-cheque
			// data and passes validation.
			if (dataTable != null && myRefund.PaymentAmt < totalRefundAmt)
			{
				if (gridView1.RowCount != 1)
				{
					CYDETOR.Application.AppMessage.ShowMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_CannotSaveKnockoffAmountMoreThanPaymentAmount));
				}
				else
				{
					decimal requiredPaymentAmt = myRefund.DecimalSetting.RoundCurrency(totalRefundAmt / myRefund.ToCreditorRate);
					if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_KnockoffAmountMoreThanPaymentAmount_PayConfirmation,new object[]
					{
						myRefund.CurrencyCode,
						myRefund.DecimalSetting.FormatCurrency(requiredPaymentAmt)
					})))
					{
						System.Data.DataRow paymentRow = gridView1.GetDataRow(0);
						paymentRow["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(false);
						paymentRow["RCHQDate"] = System.DBNull.Value;
						paymentRow["PaymentAmt"] = requiredPaymentAmt;
						return true;
					}
				}
				return false;
			}
			return true;
		}
	}
}
