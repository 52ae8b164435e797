namespace CYDETOR.TelroNex.ARAP.APRefund
{
	public partial class FormAPRefundEdit : DevExpress.XtraEditors.XtraForm
	{
		private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
		{
			if (e.Column.FieldName == "PaymentMethod")
			{
				ShowCurrentBankAccountBalance(e.Value.ToString());
			}
			else if (e.Column.FieldName == "ToBankRate")
			{
				string text = gridView1.GetRowCellValue(e.RowHandle,gridColumnPaymentMethod).ToString();
				if (text.Length == 0)
				{
					return;
				}
				string text2 = "";
				System.Collections.IEnumerator enumerator = ((CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder).GetDataTable().Rows.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						System.Data.DataRow dataRow = (System.Data.DataRow)enumerator.Current;
						if (dataRow[0].Equals(text))
						{
							text2 = dataRow[2].ToString();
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
				decimal num = CYDETOR.Data.Convert.ToDecimal(e.Value);
				decimal num2 = num;
				// The rate is forced to 1 when the bank currency is the refund currency, and to
				// the home rate when the bank uses the local currency; otherwise the typed value
				// stands.
				if (text2 == currencyCode)
				{
					num2 = 1m;
				}
				else if (text2 == myRefund.GeneralSetting.LocalCurrencyCode)
				{
					num2 = myRefund.ToHomeRate;
				}
				// A rate that is still zero or negative is looked up as the bank buying rate on
				// the document date; a failed lookup leaves the value unchanged.
				if (num2 <= 0)
				{
					try
					{
						num2 = CYDETOR.TelroNex.Common.Currency.Create(myDBSetting).GetBankBuyCurrencyToCurrency(currencyCode,text2,myRefund.DocDate);
					}
					catch (System.Exception)
					{
					}
				}
				// Writing back only when different avoids raising this handler again for the same
				// value forever.
				if (num != num2)
				{
					gridView1.SetRowCellValue(e.RowHandle,gridColumnToBankRate,num2);
				}
			}
			else if (e.Column.FieldName == "PaymentAmt")
			{
				// invalid payment
				if (CYDETOR.Data.Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle,gridColumnPaymentAmt)) < 0)
				{
					gridView1.SetRowCellValue(e.RowHandle,gridColumnPaymentAmt,0m);
				}
			}
			else if (e.Column.FieldName == "IsRCHQ")
			{
				object rowCellValue = gridView1.GetRowCellValue(e.RowHandle,gridColumnRCHQDate);
				if (CYDETOR.Data.Convert.TextToBoolean(e.Value))
				{
					if (rowCellValue == System.DBNull.Value)
					{
						gridView1.SetRowCellValue(e.RowHandle,gridColumnRCHQDate,System.DateTime.Today);
					}
					bool flag = true;
					int num3 = 0;
					while (num3 < gridView1.RowCount)
					{
						if (!CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(num3,gridColumnIsRCHQ)))
						{
							flag = false;
							break;
						}
						num3++;
					}
					// Once every line is a returned cheque there is nothing to knock off with, so
					// all applied amounts are cleared.
					if (flag)
					{
						// all lines are returned cheques, clear the knock-off amounts
						int num4 = 0;
						while (num4 < gridView2.RowCount)
						{
							gridView2.SetRowCellValue(num4,gridColumnKORefund,0m);
							num4++;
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
				// The returned-cheque flag follows the date: a date means returned, no date means
				// not, and setting it only on change stops the two handlers from feeding each
				// other.
				bool flag2 = !(e.Value == System.DBNull.Value);
				if (CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(e.RowHandle,gridColumnIsRCHQ)) != flag2)
				{
					gridView1.SetRowCellValue(e.RowHandle,gridColumnIsRCHQ,CYDETOR.Data.Convert.BooleanToText(flag2));
				}
			}
		}
		
		private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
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
			BeginGridUpdate();
			APRefundDTLEntity aPRefundDTLEntity = myRefund.NewDetail();
			EndGridUpdate();
			SelectRecord(aPRefundDTLEntity.DtlKey);
		}
		
		private void simpleButtonDelete_Click(object sender, System.EventArgs e)
		{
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
			int num = gridView1.FocusedRowHandle;
			// Int.MinValue is the grid's invalid handle, meaning no row is focused, and the new
			// line then keeps the sequence NewDetail gave it.
			bool flag = num != int.MinValue && gridView1.RowCount > 0;
			BeginGridUpdate();
			APRefundDTLEntity aPRefundDTLEntity = myRefund.NewDetail();
			if (flag)
			{
				// The sequence is the focused handle plus one, so it assumes handles match
				// one-based sequence numbers.
				aPRefundDTLEntity.Seq = num + 1;
			}
			EndGridUpdate();
			SelectRecord(aPRefundDTLEntity.DtlKey);
		}
		
		private void SelectRecord(long dtlKey)
		{
			if (gridView1.VisibleColumns.Count > 0)
			{
				gridView1.FocusedColumn = gridView1.GetVisibleColumn(0);
			}
			for (int i = 0; i < gridView1.RowCount; i++)
			{
				// Rows are searched by detail key because the new line's position after sorting is
				// not known.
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
		/// Undo capture is paused while the model adds a line, so the insertion is stored as one
		/// saved state in EndGridUpdate.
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
		/// Unlike BeginGridUpdate, this does not check for null, so both undo objects must exist
		/// once a line is added.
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
			myDataModified = true;
			if (e.Column.FieldName == "RefundAmt")
			{
				System.Data.DataRow dataRow = gridView2.GetDataRow(e.RowHandle);
				decimal value = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);
				System.Data.DataRow[] array = myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]).ToString());
				if (array.Length != 0)
				{
					// A document already knocked off by this refund has its saved amount added
					// back, so the cap is what was outstanding before this refund touched it.
					value += CYDETOR.Data.Convert.ToDecimal(array[0]["Amount"]);
				}
				decimal num = CYDETOR.Data.Convert.ToDecimal(e.Value);
				if (num < 0)
				{
					num = 0;
					gridView2.SetRowCellValue(e.RowHandle,gridColumnKORefund,0);
				}
				else if (num > value)
				{
					// An amount above the cap is not clamped to the cap; it is reset to zero and
					// the user is told why.
					num = 0;
					gridView2.SetRowCellValue(e.RowHandle,gridColumnKORefund,num);
					CYDETOR.Application.AppMessage.ShowMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_RefundAmountMoreThanOutstanding));
				}
				else
				{
					value -= num;
					gridView2.SetRowCellValue(e.RowHandle,gridColumnKOOutstanding,value);
					gridView2.SetRowCellValue(e.RowHandle,gridColumnKOSelect,num > 0);
					// Select was set just above from num > 0, so a date is filled only when some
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
				UpdateUnappliedAmt();
			}
			else if (e.Column.FieldName == "GainLossDate")
			{
				// Clearing the date of a selected row unselects it and removes its amount, so a
				// selected row never stays without a date.
				if ((bool)gridView2.GetDataRow(e.RowHandle)["Select"] && e.Value == System.DBNull.Value)
				{
					gridView2.SetRowCellValue(e.RowHandle,gridColumnKORefund,0);
					gridView2.SetRowCellValue(e.RowHandle,gridColumnKOSelect,false);
					gridColumnGainLossDate.OptionsColumn.AllowEdit = false;
				}
			}
		}
		
		private System.DateTime SetDefaultKnockOffDate(object objDocumentDate)
		{
			System.DateTime time = default(System.DateTime);
			if (myUseTodayDate)
			{
				time = System.DateTime.Today;
			}
			else
			{
				System.DateTime docDate = myRefund.DocDate;
				System.DateTime date = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.Date;
				System.DateTime date2 = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;
				System.DateTime time2 = System.Convert.ToDateTime(objDocumentDate);
				// The default date is the later of the document date and the refund date, moved up
				// to the actual data start date when it falls between the fiscal year start and
				// that date.
				System.DateTime time3 = (time2.CompareTo(docDate) > 0) ? time2 : docDate;
				if (time3.CompareTo(date.Date) < 0 && time3.CompareTo(date2.Date) >= 0)
				{
					time3 = date.Date;
				}
				time = time3;
			}
			return time;
		}
		
		private void repositoryItemCheckEdit1_EditValueChanged(object sender, System.EventArgs e)
		{
			int num = gridView2.FocusedRowHandle;
			if (num == int.MinValue)
			{
				return;
			}
			if (!(bool)gridView2.GetRowCellValue(num,gridColumnKOSelect))
			{
				System.Data.DataRow dataRow = gridView2.GetDataRow(num);
				decimal value = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);
				System.Data.DataRow[] array = myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]).ToString());
				gridView2.SetRowCellValue(num,gridColumnGainLossDate,SetDefaultKnockOffDate(dataRow["DocDate"]));
				if (array.Length != 0)
				{
					value += CYDETOR.Data.Convert.ToDecimal(array[0]["Amount"]);
				}
				// With no payment amount entered, the full outstanding is applied without limit.
				if (myRefund.PaymentAmt == 0)
				{
					gridView2.SetRowCellValue(num,gridColumnKORefund,value);
					UpdateUnappliedAmt();
					return;
				}
				decimal num2 = myRefund.PaymentAmt;
				// Otherwise only what is left of the payment after the other rows is applied,
				// capped at this row's outstanding, and never below zero.
				for (int i = 0; i < gridView2.RowCount; i++)
				{
					if (i != num)
					{
						num2 -= CYDETOR.Data.Convert.ToDecimal(gridView2.GetRowCellValue(i,gridColumnKORefund));
					}
				}
				if (num2 > 0)
				{
					gridView2.SetRowCellValue(num,gridColumnKORefund,(num2 < value) ? num2 : value);
				}
				else
				{
					gridView2.SetRowCellValue(num,gridColumnKORefund,0m);
				}
			}
			else
			{
				gridView2.SetRowCellValue(num,gridColumnKORefund,0m);
				gridView2.SetRowCellValue(num,gridColumnGainLossDate,System.DBNull.Value);
			}
			UpdateUnappliedAmt();
		}
		
		private void gridView2_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (myFormAction == APRefundFormAction.View)
			{
				return;
			}
			if (e.Button == System.Windows.Forms.MouseButtons.Left)
			{
				DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(gridView2);
				if (gridHitInfo.InColumn)
				{
					// In edit mode, header clicks need the knock-off access right; new entries are
					// not checked here.
					if (myFormAction == APRefundFormAction.Edit && !myRefund.UserAuthentication.AccessRight.IsAccessible("AP_RF_KNOCK_OFF",false))
					{
						return;
					}
					if (gridHitInfo.Column.FieldName == "RefundAmt")
					{
						myDataModified = true;
						System.Collections.ArrayList arrayList = new System.Collections.ArrayList();
						for (int i = 0; i < gridView2.RowCount; i++)
						{
							arrayList.Add(gridView2.GetDataRow(i));
						}
						bool flag = false;
						for (int j = 0; j < gridView2.RowCount; j++)
						{
							// Clicking the amount header toggles: if any row already has an
							// amount, all are cleared; if none have, the payment is spread over
							// the rows in grid order until it runs out.
							if ((decimal)gridView2.GetRowCellValue(j,gridColumnKORefund) > 0)
							{
								flag = true;
								break;
							}
						}
						decimal num = myRefund.PaymentAmt;
						System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						// Rows are collected first and changed inside a data update, so sorting or
						// filtering during the changes cannot reorder the handles being walked.
						gridView2.BeginDataUpdate();
						try
						{
							for (int k = 0; k < arrayList.Count; k++)
							{
								System.Data.DataRow dataRow = (System.Data.DataRow)arrayList[k];
								decimal num2 = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);
								System.Data.DataRow[] array = myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]).ToString());
								if (array.Length != 0)
								{
									num2 += CYDETOR.Data.Convert.ToDecimal(array[0]["Amount"]);
								}
								if (flag)
								{
									// Values are written only when they differ, so unchanged rows
									// raise no change events.
									if (!dataRow["Outstanding"].Equals(num2))
									{
										dataRow["Outstanding"] = num2;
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
									decimal num3 = 0m;
									// Each row takes the smaller of the remaining payment and its
									// outstanding. For example a payment of 100 over outstandings
									// 60 and 70 gives 60 and 40.
									if (num > 0)
									{
										num3 += ((num < num2) ? num : num2);
										num -= num3;
									}
									decimal value = num2 - num3;
									if (!dataRow["Outstanding"].Equals(value))
									{
										dataRow["Outstanding"] = value;
									}
									if (!dataRow["RefundAmt"].Equals(num3))
									{
										dataRow["RefundAmt"] = num3;
									}
									bool value2 = num3 > 0;
									if (!dataRow["Select"].Equals(value2))
									{
										dataRow["Select"] = value2;
									}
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
					else if (gridHitInfo.Column.FieldName == "Select")
					{
						myDataModified = true;
						System.Collections.ArrayList arrayList2 = new System.Collections.ArrayList();
						for (int l = 0; l < gridView2.RowCount; l++)
						{
							arrayList2.Add(gridView2.GetDataRow(l));
						}
						System.Windows.Forms.Cursor current = System.Windows.Forms.Cursor.Current;
						System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
						gridView2.BeginDataUpdate();
						try
						{
							for (int m = 0; m < arrayList2.Count; m++)
							{
								System.Data.DataRow dataRow = (System.Data.DataRow)arrayList2[m];
								decimal num2 = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);
								System.Data.DataRow[] array = myRefund.APRefundKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]).ToString());
								if (array.Length != 0)
								{
									num2 += CYDETOR.Data.Convert.ToDecimal(array[0]["Amount"]);
								}
								if (!dataRow["Outstanding"].Equals(0m))
								{
									dataRow["Outstanding"] = 0m;
								}
								if (!dataRow["RefundAmt"].Equals(num2))
								{
									dataRow["RefundAmt"] = num2;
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
			// The date can be edited only on selected rows; this runs on every focus change to
			// keep that in step with the row.
			gridColumnGainLossDate.OptionsColumn.AllowEdit = (bool)dataRow["Select"];
		}
		
		private bool ValidateData()
		{
			// A trailing line with no payment method is dropped before checking, but only when it
			// is not the sole line.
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
			if (!CYDETOR.TelroNex.GL.BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting,myRefund.Cancelled,myRefund.APRefundDTLTable))
			{
				return false;
			}
			System.Data.DataTable dataTable = (System.Data.DataTable)gridControl2.DataSource;
			decimal num = 0m;
			if (dataTable != null)
			{
				bool flag = true;
				System.DateTime docDate = myRefund.DocDate;
				System.Collections.IEnumerator enumerator = dataTable.Rows.GetEnumerator();
				try
				{
					while (enumerator.MoveNext())
					{
						System.Data.DataRow dataRow = (System.Data.DataRow)enumerator.Current;
						num += CYDETOR.Data.Convert.ToDecimal(dataRow["RefundAmt"]);
						if (dataRow["GainLossDate"] != System.DBNull.Value)
						{
							System.DateTime d = System.Convert.ToDateTime(dataRow["DocDate"]);
							System.DateTime d2 = System.Convert.ToDateTime(dataRow["GainLossDate"]);
							if (d2.CompareTo(docDate) < 0 || d2.CompareTo(d) < 0)
							{
								flag = false;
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
				// Dates earlier than the refund or the document only block saving when the
				// registry setting is off and the user declines the confirmation; with the setting
				// on, the check is skipped here.
				if (!flag && !CYDETOR.Data.DBRegistry.Create(myDBSetting).GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.KnockOffDateMustGreaterThanOrEqualToDocumentDate()) && !CYDETOR.Application.AppMessage.ShowConfirmMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_KnockOffDateDoesNotAfterPaymentAndDocDate)))
				{
					return false;
				}
			}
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
				else if ((gridView1.RowCount > 1 || num == 0m) && CYDETOR.Data.Convert.ToDecimal(gridView1.GetRowCellValue(i,gridColumnPaymentAmt)) == 0m)
				{
					CYDETOR.Application.AppMessage.ShowMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_EnterPaymentAmount));
					gridColumn = gridColumnPaymentAmt;
				}
				else if (gridView1.GetRowCellValue(i,gridColumnChequeNo).ToString().Length == 0)
				{
					// A missing cheque number only blocks saving when the payment method accepts
					// cheque numbers and the user agrees to go back and enter one.
					object obj = myDBSetting.ExecuteScalar("SELECT AcceptChequeNo FROM PaymentMethod WHERE PaymentMethod=?",gridView1.GetRowCellValue(i,gridColumnPaymentMethod).ToString());
					bool flag2 = false;
					if (obj != null && obj != System.DBNull.Value)
					{
						flag2 = (obj.ToString() == "T");
					}
					if (flag2 && CYDETOR.Application.AppMessage.ShowConfirmMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_EnterChequeNo)))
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
			if (dataTable != null && myRefund.PaymentAmt < num)
			{
				if (gridView1.RowCount != 1)
				{
					CYDETOR.Application.AppMessage.ShowMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ShowMsg_CannotSaveKnockoffAmountMoreThanPaymentAmount));
				}
				else
				{
					// With a single payment line and a knock-off total above the payment, the line
					// is rewritten to cover the total, converted by the creditor rate and rounded.
					// For example a total of 300 at rate 2 gives 150. The line is also forced to
					// not be a returned cheque.
					decimal num2 = myRefund.DecimalSetting.RoundCurrency(num / myRefund.ToCreditorRate);
					if (CYDETOR.Application.AppMessage.ShowConfirmMessage(this,CYDETOR.Localization.Localizer.GetString(ARAPStringId.ConfirmMsg_KnockoffAmountMoreThanPaymentAmount_PayConfirmation,new object[]
					{
						myRefund.CurrencyCode,
						myRefund.DecimalSetting.FormatCurrency(num2)
					})))
					{
						System.Data.DataRow dataRow2 = gridView1.GetDataRow(0);
						dataRow2["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(false);
						dataRow2["RCHQDate"] = System.DBNull.Value;
						dataRow2["PaymentAmt"] = num2;
						return true;
					}
				}
				return false;
			}
			return true;
		}
	}
}
