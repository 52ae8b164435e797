/*
 * Supports the AP payment edit form: it reacts to changes of creditor, currency and document date,
 * builds the knock-off grid (gridView2) from the creditor's documents, and runs the payment detail
 * grid (gridView1) with its deposit, rate and post-dated cheque rules. The handlers share state on
 * the form: myPayment, myKnockOffTable, myCreditorCurrencyCode, mySelectedDepositDocKey and
 * myFormLoading. While myFormLoading is set, the handlers only refresh the display and do not
 * write to the payment. For payment methods, the EditValueChanging handler has to store
 * mySelectedDepositDocKey before gridView1_CellValueChanged copies it into the row.
 */
#region Using Directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Application;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

#endregion Using Directives

namespace CYDETOR.TelroNex.ARAP.APPayment
{
	public partial class FormAPPaymentEdit : XtraForm
	{
        /// <summary>
        /// Rebuilds myKnockOffTable for the given creditor. A cancelled payment instead unbinds the
        /// knock-off grid.
        /// </summary>
        void ShowKnockOffDocuments(APPaymentCreditorData creditorData)
        {
            if (!myPayment.Cancelled)
            {
                CreateKnockOffTable();
                // Paired with EnableColumnChanged after AcceptChanges, so all rows are filled
                // between the two calls.
                DisableColumnChanged();
                // Holds the document keys this payment already knocks off. Only the first row for
                // each key is kept, and later code only tests whether a key is present.
                Hashtable htDocKeys = new Hashtable();
                foreach (DataRow dr in myPayment.APPaymentKnockOffTable.Rows)
                {
                    Int64 docKey = CYDETOR.Data.Convert.ToInt64(dr["KnockOffDocKey"]);
                    if (!htDocKeys.Contains(docKey))
                    {
                        htDocKeys[docKey] = dr;
                    }
                }
                foreach (DataRow dr in creditorData.Documents.Rows)
                {
                    Int64 docKey = CYDETOR.Data.Convert.ToInt64(dr["DocKey"]);
                    // A document is listed if it still has an outstanding balance, or if this
                    // payment already knocks it off. For example, a document with Outstanding 0
                    // stays in the grid when its key is in htDocKeys, and is skipped otherwise.
                    if (CYDETOR.Data.Convert.ToDecimal(dr["Outstanding"]) > 0 || htDocKeys.Contains(docKey))
                    {
                        // Columns are set by position, so these indexes must match the column
                        // order that CreateKnockOffTable builds. The pay amount starts at the full
                        // outstanding value, and the row starts unselected.
                        DataRow drNew = myKnockOffTable.NewRow();
                        drNew[0] = dr["Type"];
                        drNew[1] = dr["DocKey"];
                        drNew[2] = dr["DocDate"];
                        drNew[3] = dr["DocNo"];
                        drNew[4] = dr["NetTotal"];
                        drNew[5] = dr["Outstanding"];
                        drNew[6] = 0;
                        drNew[7] = dr["Outstanding"];       //knock-off paying
                        drNew[8] = dr["DueDate"];
                        drNew[9] = false;                   //knock-off selected
                        // A discount applies only when the document has a discount due date and
                        // the payment date is on or before it. For example, a payment dated the
                        // 10th with a due date of the 12th gives true, and a due date of the 9th
                        // gives false. ReadjustWithDiscountAndGainLossDate applies the same rule.
                        if (dr["DiscountDueDate"] == DBNull.Value)
                        {
                            drNew[10] = false;          //WithDiscount
                        }
                        else
                        {
                            DateTime discountDueDate = (DateTime)dr["DiscountDueDate"];
                            if (myPayment.DocDate <= discountDueDate)
                            {
                                drNew[10] = true;
                            }
                            else
                            {
                                drNew[10] = false;
                            }
                        }
                        drNew[11] = 0;                      //discount amt
                        drNew[12] = dr["DiscountDueDate"];
                        drNew[13] = dr["DiscountPercent"];
                        drNew[15] = DBNull.Value;
                        drNew[16] = dr["BadDebtType"];

                        // The "WithDiscount" script method gets each new row before the row is
                        // added. If the script fails, the error is shown and the row is still
                        // added.
                        try
                        {
                            APPaymentWithDiscountEventArgs args = new APPaymentWithDiscountEventArgs(myPayment, drNew, myDBSetting);
                            myPayment.myScriptObject.RunMethod("WithDiscount", new Type[] { args.GetType() }, new object[] { args });
                        }
                        catch (Scripting.ScriptException exScript)
                        {
                            AppMessage.ShowErrorMessage(this, exScript.Message);
                        }

                        // SupplierNo is set after the script has run, so the script sees this
                        // column unset.
                        drNew[14] = dr["SupplierNo"];
                        myKnockOffTable.Rows.Add(drNew);
                    }
                }
                // Marks the freshly built rows as unchanged, so only later user edits count as
                // changes.
                myKnockOffTable.AcceptChanges();
                EnableColumnChanged();
                gridControl2.DataSource = myKnockOffTable;
            }
            else
            {
                gridControl2.DataSource = null;
            }
        }

		/// <summary>
		/// An empty creditor code resets the display to the local currency and hides the
		/// foreign-amount controls. Otherwise the handler loads the creditor data, shows its
		/// documents and, once loading is over, writes the creditor to the payment.
		/// </summary>
		private void lookUpEditCreditorCode_EditValueChanged(object sender, EventArgs e)
		{
			string creditorCode = lookUpEditCreditorCode.EditValue.ToString();

			if (creditorCode.Length == 0)
			{
				labelCompanyName.Text = "";
				myCreditorCurrencyCode = myPayment.GeneralSetting.LocalCurrencyCode;
				labelCreditorCurrency.Text = myCreditorCurrencyCode;
				labelOfCreditorCurrency.Visible = false;
				labelCreditorCurrency.Visible = false;
				labelOfLocalPaymentAmt.Visible = false;
				textLocalPaymentAmt.Visible = false;
				simpleButtonChangeLocalPayment.Visible = false;

				gridControl2.DataSource = null;
				UpdateUnappliedAmt();
			}
			else
			{
				try
				{
					APPaymentCreditorData creditorData = APPaymentDataAccess.Create(myDBSetting).GetCreditorData(creditorCode, myPayment.DocKey);
					labelCompanyName.Text = creditorData.CompanyName;
					myCreditorCurrencyCode = creditorData.CurrencyCode;
					labelCreditorCurrency.Text = myCreditorCurrencyCode;
					labelOfCreditorCurrency.Visible = true;
					labelCreditorCurrency.Visible = true;
					// The local payment amount appears only for a creditor whose currency differs
					// from the local one. The button to change it also needs the form not to be in
					// View mode.
					bool sameCurrency = myCreditorCurrencyCode == myPayment.GeneralSetting.LocalCurrencyCode;
					labelOfLocalPaymentAmt.Visible = !sameCurrency;
					textLocalPaymentAmt.Visible = !sameCurrency;
					simpleButtonChangeLocalPayment.Visible = textLocalPaymentAmt.Visible && myFormAction != APPaymentFormAction.View;
					ShowKnockOffDocuments(creditorData);
					UpdateUnappliedAmt();

					// During form load only the display is refreshed. The payment and its currency
					// logic are left as they are.
					if (myFormLoading)
						return;

					myPayment.CreditorCode = creditorCode;
					// Runs the currency handler again with null arguments; it reads only the
					// lookup value. This recomputes the rate labels for the new
					// myCreditorCurrencyCode.
					if (myPayment.CurrencyCode == creditorData.CurrencyCode)
					{
						this.lookUpEditCurrencyCode_EditValueChanged(null, null);
					}
					// Open items are offered only for a payment whose header row is still in the
					// Added state.
					if (myPayment.APPaymentTable.Rows[0].RowState == DataRowState.Added)
					{
						if (HasUnappliedPayment(creditorCode) || HasUnappliedCN(creditorCode))
						{
							using (FormOpenPayment frm = new FormOpenPayment(myDBSetting, creditorCode))
							{
								if (frm.ShowDialog(this) == DialogResult.OK)
								{
									// Type "PP" opens a payment, and any other type opens an AP
									// credit note.
									if (frm.DocType == "PP")
									{
										FormAPPaymentCmd.EditDocument(myDBSetting, frm.DocKey);
									}
									else
									{
										APCN.FormAPCNCmd.EditDocument(myDBSetting, frm.DocKey);
									}
									// When the dialog asks for it, this form closes with an Abort
									// result.
									if (frm.ClosePaymentEdit)
									{
										this.DialogResult = System.Windows.Forms.DialogResult.Abort;
										this.Close();
									}
								}
							}
						}
					}
				}
				catch (Exception exError)
				{
					AppMessage.ShowErrorMessage(this, exError.Message);
				}
			}
		}

		/// <summary>
		/// Counts the creditor's non-cancelled payments that still have an unapplied balance. For
		/// example, PaymentAmt 1000, KnockOffAmt 600 and RefundAmt 100 leave 300, which counts.
		/// Each call opens its own connection.
		/// </summary>
		bool HasUnappliedPayment(string creditor)
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM APPayment WHERE CreditorCode=@Creditor AND Cancelled='F' AND PaymentAmt-KnockOffAmt-RefundAmt>0", conn);
			cmd.Parameters.AddWithValue("@Creditor", creditor);

			conn.Open();
			bool result = (int)cmd.ExecuteScalar() > 0;
			conn.Close();
			return result;
		}

		/// <summary>
		/// Works like HasUnappliedPayment, but for credit notes, whose balance is NetTotal minus
		/// KnockOffAmt minus RefundAmt.
		/// </summary>
		bool HasUnappliedCN(string creditor)
		{
			SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
			SqlCommand cmd = new SqlCommand("SELECT COUNT(*) FROM APCN WHERE CreditorCode=@Creditor AND Cancelled='F' AND NetTotal-KnockOffAmt-RefundAmt>0", conn);
			cmd.Parameters.AddWithValue("@Creditor", creditor);

			conn.Open();
			bool result = (int)cmd.ExecuteScalar() > 0;
			conn.Close();
			return result;
		}

		/// <summary>
		/// An empty currency code changes nothing.
		/// </summary>
		private void lookUpEditCurrencyCode_EditValueChanged(object sender, EventArgs e)
		{
			string currencyCode = lookUpEditCurrencyCode.EditValue.ToString();

			if (currencyCode.Length == 0)
			{
				return;
			}

			// The rate to local currency is shown only when both the payment currency and the
			// creditor's currency differ from local. The rate to the creditor's currency is shown
			// when the payment currency differs from it. Example with local A: creditor B and
			// payment C shows both rates; creditor B and payment B shows only the local rate;
			// creditor A and payment C shows only the creditor rate.
			bool sameCurrency = currencyCode == myPayment.GeneralSetting.LocalCurrencyCode;
			bool homeCurrencySameAsCreditor = myCreditorCurrencyCode == myPayment.GeneralSetting.LocalCurrencyCode;
			bool paymentSameAsCreditor = myCreditorCurrencyCode == currencyCode;

			labelOfToHomeRate.Text = Localization.Localizer.GetString((ARAPStringId.Code_To), currencyCode, myPayment.GeneralSetting.LocalCurrencyCode);
			labelOfToHomeRate.Visible = !sameCurrency && !homeCurrencySameAsCreditor;
			textEditToHomeRate.Visible = !sameCurrency && !homeCurrencySameAsCreditor;
			labelOfToCreditorRate.Text = Localization.Localizer.GetString((ARAPStringId.Code_To), currencyCode, myCreditorCurrencyCode);
			labelOfToCreditorRate.Visible = !paymentSameAsCreditor;
			textEditToCreditorRate.Visible = !paymentSameAsCreditor;

			if (myFormLoading)
				return;

			try
			{
				// The payment's currency setter may throw, and its message is shown.
				myPayment.CurrencyCode = currencyCode;
			}
			catch (Exception exError)
			{
				AppMessage.ShowErrorMessage(this, exError.Message);
			}
		}

        /// <summary>
        /// Shows a past or year-to-date label for the new date. The bank charge tax type column
        /// becomes editable only when the payment allows running tax types and the user has the
        /// edit right. Discounts and gain/loss dates are then re-evaluated for the new date.
        /// </summary>
        private void dateEditDocDate_Validated(object sender, EventArgs e)
        {
            if (myPayment.IsPastPayment)
            {
                labelPastPayment.Text = Localization.Localizer.GetString(ARAPStringId.Code_PastPayment);
                labelPastPayment.Visible = true;
            }
            else if (myPayment.IsYTDPayment)
            {
                labelPastPayment.Text = Localization.Localizer.GetString(ARAPStringId.Code_YTDPayment);
                labelPastPayment.Visible = true;
            }
            else
            {
                labelPastPayment.Visible = false;
            }

            if (null != myPayment)
            {
                bool allowEditTaxType = myPayment.UserAuthentication.AccessRight.IsAccessible(Authentication.AccessRightStringId.APPayment_EditTaxType.ToString());
                gridColumnBankChargeTaxType.OptionsColumn.AllowEdit = myPayment.IsAllowRunTaxType & allowEditTaxType;
            }

            SetWindowCaption();

            ReadjustWithDiscountAndGainLossDate();
        }

        /// <summary>
        /// Applies a changed payment date to every knock-off row already in the grid. Nothing
        /// happens during load or when no table is bound.
        /// </summary>
        void ReadjustWithDiscountAndGainLossDate()
        {
            if (myFormLoading)
                return;

            DataTable table = (DataTable)gridControl2.DataSource;

            if (table == null)
                return;

            DateTime dtnow = myPayment.DocDate;

            DateTime actualDataStartDate = Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
            // Both fiscal boundaries are cut down to the date only, so the comparisons below
            // ignore time of day.
            DateTime actualDataLockDate = new DateTime(actualDataStartDate.Year, actualDataStartDate.Month, actualDataStartDate.Day);

            DateTime gainLossSetupDate = Common.FiscalYear.GetOrCreate(myDBSetting).FiscalYearStartPeriod.Date;
            DateTime fiscalYearStartPeriod = new DateTime(gainLossSetupDate.Year, gainLossSetupDate.Month, gainLossSetupDate.Day);

            foreach (DataRow dr in table.Rows)
            {
                if (dr["DiscountDueDate"] == DBNull.Value)
                {
                    // Each flag is written only when its value differs, so rows that are already
                    // correct get no write.
                    if (!dr["WithDiscount"].Equals(false))
                        dr["WithDiscount"] = false;
                }
                else
                {
                    DateTime discountDueDate = (DateTime)dr["DiscountDueDate"];
                    if (myPayment.DocDate <= discountDueDate)
                    {
                        if (!dr["WithDiscount"].Equals(true))
                            dr["WithDiscount"] = true;
                    }
                    else
                    {
                        if (!dr["WithDiscount"].Equals(false))
                            dr["WithDiscount"] = false;
                    }
                }

                // For each selected row, the gain/loss date is the later of the document date and
                // the payment date. If that date falls on or after the fiscal year start but
                // before the actual data start, it moves forward to the data start. Example with
                // the fiscal start on day 0 and the data start on day 60: a document dated day 15
                // paid on day 40 gives day 40, which moves to day 60. A date before day 0 is kept.
                if (!myUseTodayDate)
                {
                    if ((bool)dr["Select"] == true)
                    {
                        DateTime docDate = Convert.ToDateTime(dr["DocDate"]);
                        DateTime adjDate;
                        adjDate = docDate.CompareTo(dtnow) > 0 ? docDate : dtnow;

                        if (adjDate.CompareTo(actualDataLockDate.Date) < 0)
                        {
                            if (adjDate.CompareTo(fiscalYearStartPeriod.Date) >= 0)
                                adjDate = actualDataLockDate.Date;
                        }

                        dr["GainLossDate"] = adjDate;
                    }
                }
            }

            // The discount script runs only after every row has its new flag and date, so it sees
            // the final state of each row.
            foreach (DataRow dr in table.Rows)
            {
                try
                {
                    APPaymentWithDiscountEventArgs args = new APPaymentWithDiscountEventArgs(myPayment, dr, myDBSetting);
                    myPayment.myScriptObject.RunMethod("WithDiscount", new Type[] { args.GetType() }, new object[] { args });
                }
                catch (Scripting.ScriptException exScript)
                {
                    AppMessage.ShowErrorMessage(this, exScript.Message);
                }
            }
        }

		private void iEditMRUItems_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelper.EditMRUItems();
		}

		/// <summary>
		/// Refuses to change the creditor while any detail line is tied to a deposit document.
		/// Focus moves to the detail grid so the user can find that line.
		/// </summary>
		private void lookUpEditCreditorCode_EditValueChanging(object sender, ChangingEventArgs e)
		{
			if (e.NewValue.Equals(e.OldValue))
				return;

			for (int i = 0; i < gridView1.DataRowCount; i++)
			{
				if (gridView1.GetDataRow(i)["DepositDocKey"] != DBNull.Value)
				{
					AppMessage.ShowMessage(this, Localization.Localizer.GetString(ARAPStringId.ShowMsg_CannotChangeCreditorOrCurrecy));
					this.gridControl1.Focus();
					e.Cancel = true;
					return;
				}
			}
		}

		/// <summary>
		/// Copies into the row the deposit key chosen in the payment-method EditValueChanging
		/// handler. For a deposit, it also fills the amount with that deposit's outstanding
		/// balance.
		/// </summary>
		private void gridView1_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			if (e.Column.FieldName == "PaymentMethod")
			{
				gridView1.GetDataRow(e.RowHandle)["DepositDocKey"] = mySelectedDepositDocKey;
				if (mySelectedDepositDocKey != DBNull.Value)
				{
					gridView1.SetRowCellValue(e.RowHandle, gridColumnPaymentAmt, CYDETOR.Data.Convert.ToDecimal(myDBSetting.ExecuteScalar("SELECT Outstanding FROM APDeposit WHERE DocKey=" + CYDETOR.Data.Convert.ToInt64(mySelectedDepositDocKey))));
				}
				ShowCurrentBankAccountBalance(e.Value.ToString());
			}
			else if (e.Column.FieldName == "ToBankRate")
			{
				// Takes the bank currency from the payment-method lookup table, matching the
				// method in column 0 and reading the currency from column 2.
				string paymentMethod = gridView1.GetRowCellValue(e.RowHandle, gridColumnPaymentMethod).ToString();
				if (paymentMethod.Length == 0)
					return;

				DataTable dt = TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).PaymentMethodLookupEditBuilder.GetDataTable();
				string currencyCode = "";
				foreach (DataRow dr in dt.Rows)
				{
					if (dr[0].Equals(paymentMethod))
					{
						currencyCode = dr[2].ToString();
						break;
					}
				}
				string bankCurrencyCode = myPayment.CurrencyCode;
				decimal rate = CYDETOR.Data.Convert.ToDecimal(e.Value);
				decimal bankRate = rate;
				// Fixes the rate when the bank currency is the payment currency (1) or the local
				// currency (ToHomeRate). Otherwise the entered rate stays. A rate of zero or less
				// is replaced by the bank sell rate for the document date, and a lookup failure
				// leaves the rate as it was.
				if (currencyCode == bankCurrencyCode)
				{
					bankRate = 1;
				}
				else if (currencyCode == myPayment.GeneralSetting.LocalCurrencyCode)
				{
					bankRate = myPayment.ToHomeRate;
				}
				if (bankRate <= 0)
				{
					try
					{
						bankRate = Common.Currency.Create(myDBSetting).GetBankSellCurrencyToCurrency(bankCurrencyCode, currencyCode, myPayment.DocDate);
					}
					catch (Exception)
					{
					}
				}
				// The cell is rewritten only when the value differs. If that raises this handler
				// again, the second pass finds the rates equal and stops.
				if (rate != bankRate)
				{
					gridView1.SetRowCellValue(e.RowHandle, gridColumnToBankRate, bankRate);
				}
			}
			else if (e.Column.FieldName == "PaymentAmt")
			{
				// Negative payment amounts are clamped to 0.
				if (CYDETOR.Data.Convert.ToDecimal(gridView1.GetRowCellValue(e.RowHandle, gridColumnPaymentAmt)) < 0)
				{
					gridView1.SetRowCellValue(e.RowHandle, gridColumnPaymentAmt, 0);
				}
			}
			else if (e.Column.FieldName == "IsRCHQ")
			{
				object rchqDate = gridView1.GetRowCellValue(e.RowHandle, gridColumnRCHQDate);
				if (CYDETOR.Data.Convert.TextToBoolean(e.Value))
				{
					// Marking a line as a post-dated cheque gives it today's date if it has none.
					// When every detail line is marked, all knock-off pay amounts are set to zero.
					if (rchqDate == DBNull.Value)
					{
						gridView1.SetRowCellValue(e.RowHandle, gridColumnRCHQDate, DateTime.Today);
					}
					//check all row is RCHQ
					bool allRowIsRCHQ = true;
					for (int i = 0; i < gridView1.RowCount; i++)
					{
						if (!CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(i, gridColumnIsRCHQ)))
						{
							allRowIsRCHQ = false;
							break;
						}
					}

					if (allRowIsRCHQ)
					{
						for (int i = 0; i < gridView2.RowCount; i++)
						{
							gridView2.SetRowCellValue(i, gridColumnKOPay, decimal.Zero);
						}
					}
				}
				else
				{
					// Unmarking clears the cheque date.
					if (rchqDate != DBNull.Value)
					{
						gridView1.SetRowCellValue(e.RowHandle, gridColumnRCHQDate, DBNull.Value);
					}
				}
			}
			else if (e.Column.FieldName == "RCHQDate")
			{
				// Keeps the flag in line with the date: a date means the flag is set. Together
				// with the IsRCHQ branch, each side writes only when the values differ, so the two
				// branches settle after one round.
				bool rchq = e.Value != DBNull.Value;
				if (CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(e.RowHandle, gridColumnIsRCHQ)) != rchq)
				{
					gridView1.SetRowCellValue(e.RowHandle, gridColumnIsRCHQ, CYDETOR.Data.Convert.BooleanToText(rchq));
				}
			}
		}

		private void gridView1_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// The row buttons need at least one line. The balance display falls back to an empty
			// method when no row has focus.
			bool rowPresent = gridView1.RowCount > 0;
			this.simpleButtonDelete.Enabled = rowPresent;
			this.simpleButtonUp.Enabled = rowPresent;
			this.simpleButtonDown.Enabled = rowPresent;
			this.simpleButtonInsertBefore.Enabled = rowPresent;

			DataRow dr = gridView1.GetDataRow(e.FocusedRowHandle);
			ShowCurrentBankAccountBalance(dr == null ? "" : dr["PaymentMethod"].ToString());
		}

		private void simpleButtonAdd_Click(object sender, EventArgs e)
		{
			// Commits any pending cell edit before the new detail is created.
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView1);

			// Undo capture is paused while the detail is added, and EndGridUpdate resumes it and
			// saves the new state.
			BeginGridUpdate();
			APPaymentDTLEntity dtl = myPayment.NewDetail();
			EndGridUpdate();

			SelectRecord(dtl.DtlKey);
		}

		private void simpleButtonDelete_Click(object sender, EventArgs e)
		{
			TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(this.gridView1);
			this.gridView1.SelectRow(this.gridView1.FocusedRowHandle);
			this.gridControl1.Focus();
			DataRow dr = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			ShowCurrentBankAccountBalance(dr == null ? "" : dr["PaymentMethod"].ToString());
		}

		private void simpleButtonUp_Click(object sender, EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.MoveUp(this.gridView1);
			this.gridControl1.Focus();
		}

		private void simpleButtonDown_Click(object sender, EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.MoveDown(this.gridView1);
			this.gridControl1.Focus();
		}

		private void simpleButtonInsertBefore_Click(object sender, EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
			int focusedRow = gridView1.FocusedRowHandle;
			// int.MinValue means no focused row, and then the new detail is not positioned before
			// another line.
			bool before = focusedRow != int.MinValue && this.gridView1.RowCount > 0;

			BeginGridUpdate();
			APPaymentDTLEntity dtl = myPayment.NewDetail();
			if (before)
			{
				// Seq gets the focused handle plus one, so handle 2 gives Seq 3.
				dtl.Seq = focusedRow + 1;
			}
			EndGridUpdate();

			SelectRecord(dtl.DtlKey);
		}

		/// <summary>
		/// Moves focus to the first visible column and to the row with the given DtlKey, found by a
		/// linear scan. If no row matches, the focused row stays as it was.
		/// </summary>
		private void SelectRecord(Int64 dtlKey)
		{
			if (gridView1.VisibleColumns.Count > 0)
				this.gridView1.FocusedColumn = this.gridView1.GetVisibleColumn(0);

			for (int i = 0; i < this.gridView1.RowCount; i++)
			{
				if (Convert.ToInt64(gridView1.GetDataRow(i)["DtlKey"]) == dtlKey)
				{
					gridView1.FocusedRowHandle = i;
					break;
				}
			}

			gridView1.ClearSelection();
			gridView1.SelectRow(this.gridView1.FocusedRowHandle);
			this.gridControl1.Focus();
		}

		private void BeginGridUpdate()
		{
			if (myMasterRecordUndo != null)
				myMasterRecordUndo.PauseCapture();
			if (myDetailRecordUndo != null)
				myDetailRecordUndo.PauseCapture();
		}

		private void EndGridUpdate()
		{
			this.myMasterRecordUndo.ResumeCapture();
			this.myDetailRecordUndo.ResumeCapture();
			this.myMasterRecordUndo.SaveState();
			this.myDetailRecordUndo.SaveState();
		}

		/// <summary>
		/// Choosing a deposit method requires a creditor, then opens the deposit picker with the
		/// line's current deposit key. OK stores the chosen key for the CellValueChanged handler,
		/// cancel keeps the old method, and a non-deposit method clears the key.
		/// </summary>
		private void repositoryItemLookUpEditPaymentMethod_EditValueChanging(object sender, ChangingEventArgs e)
		{
			object depositDocKey = gridView1.GetDataRow(gridView1.FocusedRowHandle)["DepositDocKey"];

			if (APPaymentDataAccess.Create(myDBSetting).IsDepositPaymentMethod(e.NewValue.ToString()))
			{
				if (lookUpEditCreditorCode.Text.Length == 0)
				{
					AppMessage.ShowMessage(this, Localization.Localizer.GetString(ARAPStringId.ShowMsg_SelectCreditor));
					lookUpEditCreditorCode.Focus();
					e.Cancel = true;
					return;
				}

				using (FormAPPaymentDeposit frm = new FormAPPaymentDeposit(myPayment.CreditorCode, myPayment.CurrencyCode, e.NewValue.ToString(), depositDocKey, myDBSetting))
				{
					if (frm.ShowDialog(this) == DialogResult.OK)
					{
						mySelectedDepositDocKey = frm.DepositDocKey;
					}
					else
					{
						e.Cancel = true;
					}
				}
			}
			else
			{
				mySelectedDepositDocKey = DBNull.Value;
			}
		}

		/// <summary>
		/// For a line that already uses a deposit method, opening the dropdown shows the deposit
		/// picker instead. On OK the picker writes the deposit key and its outstanding amount
		/// straight to the row. The lookup list is never shown for such a line, because the popup
		/// is always cancelled.
		/// </summary>
		private void repositoryItemLookUpEditPaymentMethod_QueryPopUp(object sender, CancelEventArgs e)
		{
			DataRow dr = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			string paymentMethod = dr["PaymentMethod"].ToString();
			if (paymentMethod.Length == 0)
				return;

			if (APPaymentDataAccess.Create(myDBSetting).IsDepositPaymentMethod(paymentMethod))
			{
				using (FormAPPaymentDeposit frm = new FormAPPaymentDeposit(myPayment.CreditorCode, myPayment.CurrencyCode, paymentMethod, dr["DepositDocKey"], myDBSetting))
				{
					if (frm.ShowDialog(this) == DialogResult.OK)
					{
						dr["DepositDocKey"] = frm.DepositDocKey;
						dr["PaymentAmt"] = CYDETOR.Data.Convert.ToDecimal(myDBSetting.ExecuteScalar("SELECT Outstanding FROM APDeposit WHERE DocKey=" + CYDETOR.Data.Convert.ToInt64(frm.DepositDocKey)));
					}
				}
				e.Cancel = true;
			}
		}

		private void gridView2_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
		}

		private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
		{
			int focused = gridView2.FocusedRowHandle;
			if (focused == int.MinValue)
				return;

			// Amounts are filled when the cell still reads false, that is, the code takes the cell
			// to hold the state before this click.
			if (!(bool)gridView2.GetRowCellValue(focused, gridColumnKOSelect))
			{
				DataRow dr = gridView2.GetDataRow(focused);

				decimal orgOutstanding = CYDETOR.Data.Convert.ToDecimal(dr["OrgOutstanding"]);

				DataRow[] rows = myPayment.APPaymentKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
				gridView2.SetRowCellValue(focused, gridColumnGainLossDate, SetDefaultKnockOffDate(dr["DocDate"]));
				if (rows.Length > 0)
				{
					// Adds back the amount and discount this payment already knocks off, which the
					// stored outstanding excludes. For example, outstanding 200 plus an earlier
					// knock-off of 300 gives 500.
					orgOutstanding += CYDETOR.Data.Convert.ToDecimal(rows[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(rows[0]["DiscountAmt"]);
				}

				decimal discountAmt = 0;
				if ((bool)dr["WithDiscount"])
				{
					// The discount is the rounded percentage of that total. For example, 2% of 500
					// gives 10, leaving 490 to pay. A discount larger than the total is dropped.
					discountAmt = myPayment.DecimalSetting.RoundCurrency(orgOutstanding * (decimal)dr["DiscountPercent"] / 100);
				}
				if (discountAmt > orgOutstanding)
				{
					discountAmt = 0;
				}
				decimal paymentAmt = orgOutstanding - discountAmt;
				// With no payment or refund amount entered, the row takes the full amount due.
				// Otherwise it takes the lesser of the amount due and what the other rows leave
				// unapplied. For example, with PaymentAmt 1000 and other rows paying 700, it pays
				// 300 against 490. When nothing is left, both amounts become 0.
				if (myPayment.PaymentAmt == 0 && myPayment.RefundAmt == 0)
				{
					gridView2.SetRowCellValue(focused, gridColumnKODiscountAmt, discountAmt);
					gridView2.SetRowCellValue(focused, gridColumnKOPay, paymentAmt);
					UpdateUnappliedAmt();
					return;
				}
				else
				{
					decimal unappliedAmt = myPayment.PaymentAmt - myPayment.RefundAmt;

					for (int i = 0; i < gridView2.RowCount; i++)
					{
						if (i != focused)
							unappliedAmt -= CYDETOR.Data.Convert.ToDecimal(gridView2.GetRowCellValue(i, gridColumnKOPay));
					}
					if (unappliedAmt > 0)
					{
						gridView2.SetRowCellValue(focused, gridColumnKODiscountAmt, discountAmt);
						gridView2.SetRowCellValue(focused, gridColumnKOPay, unappliedAmt < paymentAmt ? unappliedAmt : paymentAmt);
					}
					else
					{
						gridView2.SetRowCellValue(focused, gridColumnKODiscountAmt, 0);
						gridView2.SetRowCellValue(focused, gridColumnKOPay, 0);
					}
				}
			}
			else
			{
				gridView2.SetRowCellValue(focused, gridColumnKODiscountAmt, 0);
				gridView2.SetRowCellValue(focused, gridColumnKOPay, 0);
				gridView2.SetRowCellValue(focused, gridColumnGainLossDate, DBNull.Value);
			}
			UpdateUnappliedAmt();
		}

		/// <summary>
		/// When the discount checkbox cell reads true, the row's discount amount is reset to 0.
		/// </summary>
		private void repositoryItemCheckEdit2_EditValueChanged(object sender, EventArgs e)
		{
			int focused = gridView2.FocusedRowHandle;
			if (focused == int.MinValue)
				return;

			if ((bool)gridView2.GetRowCellValue(focused, gridColumnKOWithDiscount))
			{
				gridView2.SetRowCellValue(focused, gridColumnKODiscountAmt, 0);
			}
		}
    }
}
