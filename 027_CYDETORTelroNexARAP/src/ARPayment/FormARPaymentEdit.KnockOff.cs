/*
 * Applies an AR payment against the debtor's outstanding documents through the knock-off grid
 * (gridView2), and checks the form before it is saved. Ticking a row, or clicking the PaidAmt or
 * Select column header, works out each row's paid and discount amounts. Each figure starts from
 * the row's original outstanding plus whatever this payment already knocked off that document, as
 * recorded in myPayment.ARPaymentKnockOffTable, and each path ends with UpdateUnappliedAmt. Focus
 * events let the gain/loss date be edited only on selected rows. ValidateData checks the header,
 * the knock-off dates and the payment lines (gridView1), and may raise a single payment line's
 * amount to cover the knock-off total.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Data;
using CYDETOR.Application;
using CYDETOR.XtraUtils;
using CYDETOR.Data;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
	public partial class FormARPaymentEdit : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Runs when the select tick box of the focused knock-off row changes. When the row's
		/// stored select value is false, the row is given a payment and a default gain/loss date.
		/// When it is true, the payment, discount and date are cleared.
		/// </summary>
		private void repositoryItemCheckEdit1_EditValueChanged(object sender, EventArgs e)
		{
			int rowHandle = gridView2.FocusedRowHandle;
			if (rowHandle == GridControl.InvalidRowHandle) return;

			bool isSelected = (bool)gridView2.GetRowCellValue(rowHandle, gridColumnKOSelect);

            if (!isSelected)
            {
                DataRow dataRow = gridView2.GetDataRow(rowHandle);
                // OrgOutstanding excludes what this payment already applied, so any existing
                // knock-off for the same DocKey (amount plus discount) is added back. Example: 800
                // outstanding with 200 already knocked off gives 1000.
                decimal outstandingAmt = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);

				DataRow[] dataRows = myPayment.ARPaymentKnockOffTable.Select("KnockOffDocKey=" +
					CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
				gridView2.SetRowCellValue(rowHandle, gridColumnGainLossDate, SetDefaultKnockOffDate(dataRow["DocDate"]));
				if (dataRows.Length > 0)
					outstandingAmt += CYDETOR.Data.Convert.ToDecimal(dataRows[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(dataRows[0]["DiscountAmt"]);

				decimal discountAmt = new decimal();
				if ((bool)dataRow["WithDiscount"])
					discountAmt = myPayment.DecimalSetting.RoundCurrency(outstandingAmt * (decimal)dataRow["DiscountPercent"] / 100);
				if (discountAmt > outstandingAmt) discountAmt = 0;
				outstandingAmt -= discountAmt;

				// With no payment and no refund entered, there is no limit to respect, so the full
				// remaining outstanding is paid.
				if (myPayment.PaymentAmt == 0 && myPayment.RefundAmt == 0)
				{
					gridView2.SetRowCellValue(rowHandle, gridColumnKODiscountAmt, discountAmt);
					gridView2.SetRowCellValue(rowHandle, gridColumnKOPay, outstandingAmt);
					UpdateUnappliedAmt();
					return;
				}

				// The amount still free is payment minus refund, less the KOPay of every other
				// row. Example: 500 paid, no refund, 300 on other rows leaves 200, so a 980 row is
				// paid only 200.
				decimal unappliedAmt = myPayment.PaymentAmt - myPayment.RefundAmt;
				for (int i = 0; i < gridView2.RowCount; i++)
				{
					if (i == rowHandle) continue;
					unappliedAmt -= CYDETOR.Data.Convert.ToDecimal(gridView2.GetRowCellValue(i, gridColumnKOPay));
				}

				if (unappliedAmt > 0)
				{
					gridView2.SetRowCellValue(rowHandle, gridColumnKODiscountAmt, discountAmt);
					gridView2.SetRowCellValue(rowHandle, gridColumnKOPay, (unappliedAmt < outstandingAmt) ? unappliedAmt : outstandingAmt);
				}
				else
				{
					gridView2.SetRowCellValue(rowHandle, gridColumnKODiscountAmt, (decimal)0);
					gridView2.SetRowCellValue(rowHandle, gridColumnKOPay, (decimal)0);
				}

			}
			else
			{
				gridView2.SetRowCellValue(rowHandle, gridColumnKODiscountAmt, (decimal)0);
				gridView2.SetRowCellValue(rowHandle, gridColumnKOPay, (decimal)0);
				gridView2.SetRowCellValue(rowHandle, gridColumnGainLossDate, DBNull.Value);
			}

			UpdateUnappliedAmt();
		}

		/// <summary>
		/// When the row's discount flag cell reads true, its discount amount is reset to 0.
		/// </summary>
		private void repositoryItemCheckEdit2_EditValueChanged(object sender, EventArgs e)
		{
			int rowHandle = gridView2.FocusedRowHandle;
			if (rowHandle == GridControl.InvalidRowHandle) return;

			if ((bool)gridView2.GetRowCellValue(rowHandle, gridColumnKOWithDiscount))
			{
				gridView2.SetRowCellValue(rowHandle, gridColumnKODiscountAmt, (decimal)0);
			}
		}

		/// <summary>
		/// Header clicks on the knock-off grid fill or clear every row at once. This does nothing
		/// in View mode or on anything but a left click on a column header. In Edit mode it also
		/// needs the AR_PMT_KNOCK_OFF access right.
		/// </summary>
		private void gridView2_MouseDown(object sender, MouseEventArgs e)
		{
			if (myFormAction == ARPaymentFormAction.View) return;
			if (e.Button != System.Windows.Forms.MouseButtons.Left) return;
			GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(gridView2);
			if (!hitInfo.InColumn) return;
			if (myFormAction == ARPaymentFormAction.Edit)
			{
				if (!myPayment.UserAuthentication.AccessRight.IsAccessible("AR_PMT_KNOCK_OFF", false)) return;
			}

			// The PaidAmt header works as a toggle. If any row already has a payment, every row is
			// cleared; otherwise the unapplied amount is spread over the rows from top to bottom.
			if (hitInfo.Column.FieldName == "PaidAmt")
			{
				myDataModified = true;
				// The DataRows are collected first, so the loop works on the rows as they were
				// listed when the header was clicked rather than on row handles while values
				// change.
				ArrayList knockedRowList = new ArrayList();
				for (int i = 0; i < gridView2.RowCount; i++)
					knockedRowList.Add(gridView2.GetDataRow(i));

				bool hasPayment = false;
				for (int i = 0; i < gridView2.RowCount; i++)
				{
					if ((decimal)gridView2.GetRowCellValue(i, gridColumnKOPay) > 0)
					{
						hasPayment = true;
						break;
					}
				}

				decimal unappliedAmt = myPayment.PaymentAmt - myPayment.RefundAmt;
				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				// BeginDataUpdate holds back grid refreshes during the bulk edit. The finally
				// block always ends the update and restores the cursor, even if a row update
				// throws.
				gridView2.BeginDataUpdate();
				try
				{
					for (int i = 0; i < knockedRowList.Count; i++)
					{
						DataRow dataRow = (DataRow)knockedRowList[i];
						decimal outstandingAmt = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);

						DataRow[] dataRows = myPayment.ARPaymentKnockOffTable.Select("KnockOffDocKey=" +
							CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
						if (dataRows.Length > 0)
							outstandingAmt += CYDETOR.Data.Convert.ToDecimal(dataRows[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(dataRows[0]["DiscountAmt"]);

						if (hasPayment)
						{
							// Each column is written only when its value differs, so rows that are
							// already correct are left untouched.
							if (!dataRow["Outstanding"].Equals(outstandingAmt))
								dataRow["Outstanding"] = outstandingAmt;
							if (!dataRow["DiscountAmt"].Equals((decimal)0))
								dataRow["DiscountAmt"] = (decimal)0;
							if (!dataRow["PaidAmt"].Equals((decimal)0))
								dataRow["PaidAmt"] = (decimal)0;
							if (!dataRow["Select"].Equals(false))
								dataRow["Select"] = false;
							continue;
						}

						decimal thisPaidAmt = new decimal();
						decimal thisDiscountAmt = new decimal();
						if (unappliedAmt > 0)
						{
							// The row is paid the smaller of what is left and its outstanding. A
							// discount is only worked out when something is paid. If payment plus
							// discount would exceed the outstanding, the payment shrinks instead.
							// Example: 1000 left, 1000 outstanding, 2% discount gives 20 discount,
							// 980 paid and 20 left. A next row of 500 then gets 20 paid and 10
							// discount, leaving 470 outstanding.
							thisPaidAmt = (unappliedAmt < outstandingAmt) ? unappliedAmt : outstandingAmt;

							if (thisPaidAmt > 0)
							{
								if ((bool)dataRow["WithDiscount"])
									thisDiscountAmt = myPayment.DecimalSetting.RoundCurrency(outstandingAmt * (decimal)dataRow["DiscountPercent"] / 100);
								if (thisDiscountAmt > outstandingAmt) thisDiscountAmt = 0;
								if (thisPaidAmt + thisDiscountAmt > outstandingAmt) thisPaidAmt = outstandingAmt - thisDiscountAmt;
							}
							unappliedAmt -= thisPaidAmt;
						}

						decimal newOutstanding = outstandingAmt - thisPaidAmt - thisDiscountAmt;
						if (!dataRow["Outstanding"].Equals(newOutstanding))
							dataRow["Outstanding"] = newOutstanding;
						if (!dataRow["DiscountAmt"].Equals(thisDiscountAmt))
							dataRow["DiscountAmt"] = thisDiscountAmt;
						if (!dataRow["PaidAmt"].Equals(thisPaidAmt))
							dataRow["PaidAmt"] = thisPaidAmt;
						// A row counts as selected only when it received a positive payment.
						bool isKO = (thisPaidAmt > 0);
						if (!dataRow["Select"].Equals(isKO))
							dataRow["Select"] = isKO;
					}
				}
				finally
				{
					gridView2.EndDataUpdate();
					Cursor.Current = oldCursor;
				}
				UpdateUnappliedAmt();
			}
			else if (hitInfo.Column.FieldName == "Select")
			{
				myDataModified = true;
				ArrayList knockedRowList = new ArrayList();
				for (int i = 0; i < gridView2.RowCount; i++)
					knockedRowList.Add(gridView2.GetDataRow(i));

				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				gridView2.BeginDataUpdate();
				try
				{
					for (int i = 0; i < knockedRowList.Count; i++)
					{
						DataRow dataRow = (DataRow)knockedRowList[i];
						decimal outstandingAmt = CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]);

						DataRow[] dataRows = myPayment.ARPaymentKnockOffTable.Select("KnockOffDocKey=" +
							CYDETOR.Data.Convert.ToInt64(dataRow["DocKey"]));
						if (dataRows.Length > 0)
							outstandingAmt += CYDETOR.Data.Convert.ToDecimal(dataRows[0]["Amount"]) + CYDETOR.Data.Convert.ToDecimal(dataRows[0]["DiscountAmt"]);

						decimal discountAmt = new decimal();
						if ((bool)dataRow["WithDiscount"])
							discountAmt = myPayment.DecimalSetting.RoundCurrency(outstandingAmt * (decimal)dataRow["DiscountPercent"] / 100);
						if (discountAmt > outstandingAmt) discountAmt = 0;
						outstandingAmt -= discountAmt;
						if (!dataRow["Outstanding"].Equals((decimal)0))
							dataRow["Outstanding"] = (decimal)0;
						if (!dataRow["DiscountAmt"].Equals(discountAmt))
							dataRow["DiscountAmt"] = discountAmt;
						if (!dataRow["PaidAmt"].Equals(outstandingAmt))
							dataRow["PaidAmt"] = outstandingAmt;
						if (!dataRow["Select"].Equals(true))
							dataRow["Select"] = true;
					}
				}
				finally
				{
					gridView2.EndDataUpdate();
					Cursor.Current = oldCursor;
				}
				UpdateUnappliedAmt();
			}
		}

		/// <summary>
		/// Unselected rows that still have an original outstanding above zero and a due date before
		/// the current time are drawn in red.
		/// </summary>
		private void gridView2_RowCellStyle(object sender, RowCellStyleEventArgs e)
		{
			if (this.gridView2.IsRowSelected(e.RowHandle)) return;

			DataRow dataRow = this.gridView2.GetDataRow(e.RowHandle);
			if (dataRow == null) return;
			
			System.DateTime dueDate = System.Convert.ToDateTime(dataRow["DueDate"]);
			if (CYDETOR.Data.Convert.ToDecimal(dataRow["OrgOutstanding"]) > 0 && dueDate.CompareTo(System.DateTime.Now) < 0)
			{
				e.Appearance.ForeColor = System.Drawing.Color.Red;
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

		private void gridView2_GotFocus(object sender, EventArgs e)
		{
			KnockOffDateColumnEditable();
		}

		/// <summary>
		/// AllowEdit is a column-wide setting, so it is reset from the focused row's Select value
		/// whenever the focused row or column changes or the grid gets focus. As a result the
		/// gain/loss date can be edited only on selected rows.
		/// </summary>
		private void KnockOffDateColumnEditable()
		{
			if (this.gridView2 == null) return;
			if (this.gridView2.FocusedRowHandle < 0) return;

			DataRow dataRow = this.gridView2.GetDataRow(this.gridView2.FocusedRowHandle);
			if (dataRow == null) return;

			this.gridColumnGainLossDate.OptionsColumn.AllowEdit = (bool)dataRow["Select"];
		}

		/// <summary>
		/// Returns false and shows a message, or focuses the offending control, at the first failed
		/// check; it returns true only when saving may go on. Confirm prompts let the user accept
		/// some warnings.
		/// </summary>
		private bool ValidateData()
		{
			// Remove Invalid New Row...
			if (gridView1.RowCount > 1 && gridView1.GetDataRow(gridView1.RowCount - 1)["PaymentMethod"].ToString().Length == 0)
				gridView1.DeleteRow(gridView1.RowCount - 1);

			// The header checks run in a fixed order: debtor, receipt number, at least one payment
			// line, then the reconciliation status of the payment lines.
			if (lookUpEditDebtorCode.Text.Length == 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebtor));
				lookUpEditDebtorCode.Focus();
				return false;
			}
			if (textEditDocNo.Text.Length == 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterReceiptNo));
				textEditDocNo.Focus();
				return false;
			}
			if (gridView1.RowCount == 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_AddPayment));
				gridControl1.Focus();
				return false;
			}
			if (!GL.BankTransCommand.CheckPaymentTableReconciliationStatus(myDBSetting, myPayment.Cancelled, myPayment.ARPaymentDTLTable))
			{
				return false;
			}

			DataTable knockOffDataTable = (DataTable)this.gridControl2.DataSource;
			decimal totalKOAmt = new decimal();
			if (knockOffDataTable != null)
			{
				bool validKOGLDate = true;
				bool isPMT30Days = true;
				string dueDateListDocNoStr = string.Empty;

				// Knock-off rows with a gain/loss date are checked against both the payment date
				// and the document date.
				System.DateTime pymDocDate = myPayment.DocDate;
                DBRegistry registry = DBRegistry.Create(myDBSetting);
				bool useTaxType = registry.GetBoolean(new UseTaxType());
                bool is30DaysAdvPmtWarning = registry.GetBoolean(new Enable30DaysAdvancedPaymentWarning());
                string taxBaseCurrency = registry.GetString(new TaxBaseCurrencyCode());
                if (taxBaseCurrency.Length == 0)
                    taxBaseCurrency = myPayment.GeneralSetting.LocalCurrencyCode;

				foreach (DataRow koRow in knockOffDataTable.Rows)
				{
					totalKOAmt += CYDETOR.Data.Convert.ToDecimal(koRow["PaidAmt"]);
					if (koRow["GainLossDate"] != DBNull.Value)
					{
                        string docNo = koRow["DocNo"].ToString();
						System.DateTime docDate = System.Convert.ToDateTime(koRow["DocDate"]);
						System.DateTime knockOffDate = System.Convert.ToDateTime(koRow["GainLossDate"]);
						if (knockOffDate.CompareTo(pymDocDate) < 0 || knockOffDate.CompareTo(docDate) < 0)
						{
							validKOGLDate = false;
						}

						// The 30-day check runs only when tax type is used, the tax base currency
						// (or, if none is set, the local currency) is MYR, and the registry
						// warning is enabled. It collects the DocNo of every row whose document
						// date or knock-off date falls more than 30 days after the payment date.
						if (useTaxType && taxBaseCurrency == "MYR")
						{
							if (is30DaysAdvPmtWarning)
							{
								System.DateTime tempPaymentDate = pymDocDate.AddDays(30);
								if (docDate.CompareTo(tempPaymentDate) > 0 || knockOffDate.CompareTo(tempPaymentDate) > 0)
								{
                                    if (dueDateListDocNoStr.Length == 0)
                                    {
                                        dueDateListDocNoStr += docNo;
                                    }
                                    else
                                    {
                                        dueDateListDocNoStr += ", " + docNo;
                                    }
									isPMT30Days = false;
								}
							}
						}
					}
				}

				// The early knock-off date is only raised as a confirm prompt when the registry
				// setting KnockOffDateMustGreaterThanOrEqualToDocumentDate is false. Declining the
				// prompt stops the save.
				if (!validKOGLDate && !registry.GetBoolean(new KnockOffDateMustGreaterThanOrEqualToDocumentDate()))
				{
					if (!AppMessage.ShowConfirmMessage(this,
						Localizer.GetString(ARAPStringId.ConfirmMsg_KnockOffDateDoesNotAfterPaymentAndDocDate)))
						return false;
				}

				if (!isPMT30Days)
				{
					if (!AppMessage.ShowConfirmMessage(this,
						Localizer.GetString(ARAPStringId.ConfirmMsg_AdvancedPayment30DaysWarning, dueDateListDocNoStr)))
						return false;
				}
			}

			for (int i = 0; i < gridView1.RowCount; i++)
			{
				GridColumn validationErrColumn = null;

                if (gridView1.GetRowCellValue(i, gridColumnPaymentMethod).ToString().Length == 0)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectPaymentMethod));
					validationErrColumn = gridColumnPaymentMethod;
				}
				else if (CYDETOR.Data.Convert.TextToBoolean(gridView1.GetRowCellValue(i, gridColumnIsRCHQ)) &&
					gridView1.GetRowCellValue(i, gridColumnRCHQDate) == DBNull.Value)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterReturnedChequeDate));
					validationErrColumn = gridColumnRCHQDate;
				}
				else
				{
					// A zero amount is rejected on any line when there are several lines or
					// nothing is knocked off. A single zero line is allowed when there is a
					// knock-off, because the refund check below can fill it in.
					if (gridView1.RowCount > 1 || totalKOAmt == 0)
					{
						if (CYDETOR.Data.Convert.ToDecimal(gridView1.GetRowCellValue(i, gridColumnPaymentAmt)) == 0)
						{
							AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterPaymentAmount));
							validationErrColumn = gridColumnPaymentAmt;
						}
						
					}

					if (validationErrColumn == null && gridView1.GetRowCellValue(i, gridColumnChequeNo).ToString().Length == 0)
					{
						// A blank cheque number matters only when the payment method's
						// AcceptChequeNo is "T". Confirming the prompt sends the user back to that
						// cell, while declining lets validation go on.
						object pymMethod = myDBSetting.ExecuteScalar("SELECT AcceptChequeNo FROM PaymentMethod WHERE PaymentMethod=?", gridView1.GetRowCellValue(i, gridColumnPaymentMethod).ToString());
						bool isChqReqd =false;
						if (pymMethod != null && pymMethod != DBNull.Value) 
						{ 
							isChqReqd = pymMethod.ToString() == "T";
						}
						if (isChqReqd && 
							AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterChequeNo)))
						{
							validationErrColumn = gridColumnChequeNo;
						}
					}
				}

				// The failing payment line is selected and focused on the column that caused the
				// error.
				if (validationErrColumn != null)
				{
					gridView1.ClearSelection();
					gridView1.FocusedRowHandle = i;
					gridView1.SelectRow(i);
					gridView1.FocusedColumn = validationErrColumn;
					gridControl1.Focus();
					return false;
				}
			}

			// Cash Refund Validation
			if (knockOffDataTable != null &&
				myPayment.PaymentAmt < totalKOAmt + myPayment.RefundAmt)
			{
				// When the knock-off total plus refund exceeds the payment, several payment lines
				// cannot be adjusted automatically, so saving is refused.
				if (gridView1.RowCount != 1)
				{
					AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSaveKnockoffAmountMoreThanPaymentAmount));
				}
				else
				{
					// The shortfall target is knock-off total plus refund, divided by ToDebtorRate
					// and rounded. Example: 1000 knocked off, no refund, a rate of 4 gives 250. If
					// the user accepts, the single line is set to that amount and its
					// returned-cheque flag and date are cleared.
					decimal fcPaymentAmt = myPayment.DecimalSetting.RoundCurrency((totalKOAmt + myPayment.RefundAmt) / myPayment.ToDebtorRate);
					if (AppMessage.ShowConfirmMessage(this,
						Localizer.GetString(ARAPStringId.ConfirmMsg_KnockoffAmountMoreThanPaymentAmount_PayConfirmation, myPayment.CurrencyCode, myPayment.DecimalSetting.FormatCurrency(fcPaymentAmt))))
					{
						DataRow dataRow = gridView1.GetDataRow(0);
						dataRow["IsRCHQ"] = CYDETOR.Data.Convert.BooleanToText(false);
						dataRow["RCHQDate"] = DBNull.Value;
						dataRow["PaymentAmt"] = fcPaymentAmt;
						return true;
					}
					else
					{
						return false;
					}
				}
				return false;
			}
			return true;
		}
	}
}
