/*
 * Handles the credit note form's knock-off grid (gridView2), validation, saving, report permission
 * checks, cancelling and switching into edit mode. Clicking a knock-off column header either
 * clears every allocation or spreads the note's unapplied amount over the rows. Clicking the
 * Select header applies every row in full. SaveRecord runs ValidateData and pushes each row's
 * PaidAmt into myCN.KnockOff only when something changed, then saves through ARCNDataAccess and
 * prints or previews according to its mode. The handlers share myFormAction, myDataModified and
 * myCancelSave, and DialogResult is reset to None on every path that keeps the form open.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
	public partial class FormARCNEdit : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Reacts only to a left click on a column header of gridView2 outside View mode. In Edit
		/// and KnockOff modes the AR_CN_KNOCK_OFF right is also required; in New mode no right is
		/// checked.
		/// </summary>
		private void gridView2_MouseDown(object sender, MouseEventArgs e)
		{
			if (myFormAction == ARCNFormAction.View)
				return;

			if (e.Button != MouseButtons.Left)
				return;

			GridHitInfo hi = GridViewUtils.GetGridHitInfo(gridView2);

			if (!hi.InColumn)
				return;

			if (myFormAction == ARCNFormAction.Edit
				|| myFormAction == ARCNFormAction.KnockOff)
			{
				if (!myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_KNOCK_OFF", false))
					return;
			}

			if (hi.Column.FieldName == "PaidAmt")
			{
				myDataModified = true;

				// Every row is captured by visible index before BeginDataUpdate, so the update
				// loops work on a fixed list while Outstanding, PaidAmt and Select change
				// underneath the view.
				ArrayList rows = new ArrayList();

				for (int i = 0; i < gridView2.RowCount; i++)
				{
					rows.Add(gridView2.GetDataRow(i));
				}

				// If any row already has a knock-off payment, the click clears every allocation.
				// Otherwise it allocates the unapplied amount automatically.
				bool hasPayment = false;

				for (int i = 0; i < gridView2.RowCount; i++)
				{
					if ((decimal)gridView2.GetRowCellValue(i, gridColumnKOPay) > 0)
					{
						hasPayment = true;
						break;
					}
				}

				// The amount left to spread is the net total less any refund. It is used up row by
				// row in the view's current order.
				decimal unAppliedAmount = myCN.NetTotal - myCN.RefundAmt;

				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				gridView2.BeginDataUpdate();
				try
				{
					for (int i = 0; i < rows.Count; i++)
					{
						DataRow row = (DataRow)rows[i];

						// The base is the row's outstanding before this note applied anything:
						// OrgOutstanding plus the first matching knock-off line of this note. For
						// example, 200 outstanding plus 50 already knocked off gives 250.
						decimal orgOutstanding = CYDETOR.Data.Convert.ToDecimal(row["OrgOutstanding"]);
						DataRow[] childRows = myCN.ARCNKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
						if (childRows.Length > 0)
						{
							orgOutstanding += CYDETOR.Data.Convert.ToDecimal(childRows[0]["Amount"]);
						}

						if (hasPayment)
						{
							// Each field is written only when its value differs, so unchanged rows
							// are not marked as modified.
							if (!row["Outstanding"].Equals(orgOutstanding))
								row["Outstanding"] = orgOutstanding;
							if (!row["PaidAmt"].Equals(0M))
								row["PaidAmt"] = 0M;
							if (!row["Select"].Equals(false))
								row["Select"] = false;
						}
						else
						{
							decimal knockOffAmt = 0M;
							if (unAppliedAmount > 0)
							{
								// Each row takes the smaller of what is left and its outstanding.
								// With 300 unapplied and rows of 200, 150 and 80, the rows get
								// 200, then 100 (leaving 50 outstanding), then 0 with Select
								// cleared.
								knockOffAmt = unAppliedAmount < orgOutstanding ? unAppliedAmount : orgOutstanding;
								unAppliedAmount = unAppliedAmount - knockOffAmt;
							}

							decimal outstanding = orgOutstanding - knockOffAmt;
							if (!row["Outstanding"].Equals(outstanding))
								row["Outstanding"] = outstanding;
							if (!row["PaidAmt"].Equals(knockOffAmt))
								row["PaidAmt"] = knockOffAmt;
							bool selected = knockOffAmt > 0;
							if (!row["Select"].Equals(selected))
								row["Select"] = selected;
						}
					}
				}
				finally
				{
					// The finally block restores the grid and the cursor even if a row update
					// throws.
					gridView2.EndDataUpdate();
					Cursor.Current = oldCursor;
				}

				// Runs once after EndDataUpdate, over the final values of all rows.
				UpdateUnappliedAmt();
			}
			else if (hi.Column.FieldName == "Select")
			{
				// Every row is set to fully applied, whatever the note's unapplied amount. Any
				// total that exceeds the net total is caught later by ValidateData.
				myDataModified = true;

				ArrayList rows = new ArrayList();

				for (int i = 0; i < gridView2.RowCount; i++)
				{
					rows.Add(gridView2.GetDataRow(i));
				}

				Cursor oldCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				gridView2.BeginDataUpdate();
				try
				{
					for (int i = 0; i < rows.Count; i++)
					{
						DataRow row = (DataRow)rows[i];

						decimal orgOutstanding = CYDETOR.Data.Convert.ToDecimal(row["OrgOutstanding"]);
						DataRow[] childRows = myCN.ARCNKnockOffTable.Select("KnockOffDocKey=" + CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
						if (childRows.Length > 0)
						{
							orgOutstanding += CYDETOR.Data.Convert.ToDecimal(childRows[0]["Amount"]);
						}

						if (!row["Outstanding"].Equals(0M))
							row["Outstanding"] = 0M;
						if (!row["PaidAmt"].Equals(orgOutstanding))
							row["PaidAmt"] = orgOutstanding;
						if (!row["Select"].Equals(true))
							row["Select"] = true;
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
		/// Paints rows red when they still have a positive original outstanding and their due date
		/// is earlier than now. Selected rows are left to the grid's selection colours.
		/// </summary>
		private void gridView2_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
			if (gridView2.IsRowSelected(e.RowHandle))
				return;

			DataRow row = gridView2.GetDataRow(e.RowHandle);

			if (row == null)
				return;

			DateTime dueDate = System.Convert.ToDateTime(row["DueDate"]);
			if (CYDETOR.Data.Convert.ToDecimal(row["OrgOutstanding"]) > 0 && dueDate.CompareTo(DateTime.Now) < 0)
			{
				e.Appearance.ForeColor = Color.Red;
			}
		}

		/// <summary>
		/// Focus changes of column, row or the grid itself all refresh whether the gain/loss date
		/// can be edited.
		/// </summary>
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
		/// The GainLossDate column is editable only while the focused row has Select set. Nothing
		/// changes when no data row has focus.
		/// </summary>
		private void KnockOffDateColumnEditable()
		{
			if (gridView2 == null)
				return;

			if (gridView2.FocusedRowHandle < 0)
				return;

			DataRow row = gridView2.GetDataRow(gridView2.FocusedRowHandle);

			if (row == null)
				return;

			gridColumnGainLossDate.OptionsColumn.AllowEdit = (bool)row["Select"];
		}
		#region "Validation"

		/// <summary>
		/// Returns false at the first failing check, after a message and usually after focusing the
		/// offending editor. Answering yes to a confirmation lets the check pass. It can also
		/// change data: it deletes a trailing blank detail row and may rewrite the single detail
		/// line's amount.
		/// </summary>
		private bool ValidateData()
		{
			bool isGSTEnabled =
				myReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

			//
			//1. remove the blank row which had set focused edit control
			//
			if (gridView1.RowCount > 0)
			{
				// A row counts as blank only when it has no account, an empty description and a
				// zero amount.
				DataRow lastrow = gridView1.GetDataRow(gridView1.RowCount - 1);
				if (lastrow["AccNo"] == System.DBNull.Value
					&& lastrow["Description"].ToString().Length == 0
					&& (decimal)lastrow["Amount"] == 0m)
				{
					gridView1.DeleteRow(gridView1.RowCount - 1);
				}
			}

			//2. Debtor Code cannot be empty
			if (lookUpEditDebtorCode.Text.Length == 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDebtor));
				lookUpEditDebtorCode.Focus();
				return false;
			}
			//3. Journal Type cannot be leave empty
			if (lookUpEditJournalType.Text.Length == 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectJournalType));
				lookUpEditJournalType.Focus();
				return false;
			}

			//4. CN No cannot be empty
			if (textEditDocNo.Text.Length == 0)
			{
				AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_EnterCNNumber));
				textEditDocNo.Focus();
				return false;
			}

			//5. Confirm a changed Tax Document No, or an empty reason when tax is in use
			if (myEnableTaxDocumentNumber)
			{
				// Compares the loaded (Original) tax document number with the current one, so the
				// confirmation appears only when an existing note's number was edited.
				if (myFormAction == ARCNFormAction.Edit
					&& myCN.ARCNTable.Rows[0]["TaxDocNo", DataRowVersion.Original].ToString()
						!= myCN.ARCNTable.Rows[0]["TaxDocNo"].ToString())
				{
					if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMessage_ChangeTaxDocumentNo)))
					{
						return false;
					}
				}
			}
			else
			{
				if (isGSTEnabled && textEditReason.Text.Length == 0)
				{
					if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_Reason)))
					{
						textEditReason.Focus();
						return false;
					}
				}
			}

			//6. Check whether "Our Invoice No." exists
			string ourInvoiceNo = myCN.OurInvoiceNo;
			// The invoice number text is handed to the query's List(?) as a list. Every item not
			// found among this debtor's AR invoices is joined with commas, and the trailing comma
			// is removed at the end. For example, "IV1,IV2" where only IV1 exists yields "IV2".
			if (isGSTEnabled && ourInvoiceNo != string.Empty)
			{
				string monNotExistOurInvoiceNo = "";

				string searchCommand = "Select Item From List(?) Where Item Not IN (Select DocNo From ARInvoice Where DebtorCode = ?)";
				foreach (DataRow thisRow in myDBSetting.GetDataTable(searchCommand, false, ourInvoiceNo, myCN.DebtorCode).Rows)
				{
					monNotExistOurInvoiceNo += thisRow["Item"].ToString() + ",";
				}

				if (monNotExistOurInvoiceNo.Length > 0)
				{
					monNotExistOurInvoiceNo = monNotExistOurInvoiceNo.Substring(0, monNotExistOurInvoiceNo.Length - 1);

					if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_OurIVNoDoesNotExist, monNotExistOurInvoiceNo)))
					{
						textEditOurInvoiceNo.Focus();
						return false;
					}
				}
			}

			// The knock-off grid's table is optional; without it the knock-off and
			// over-application checks are skipped.
			DataTable detailTable = (DataTable)gridControl2.DataSource;

			if (detailTable != null)
			{
				decimal knockOffAmt = 0M;
				// Stays true while every gain/loss date is on or after both the note's date and
				// the invoice's own date. One earlier date sets it to false.
				bool gainLossDateInvalid = true;
				System.DateTime maxValidGainLossDate = myCN.DocDate;

				foreach (DataRow detailRow in detailTable.Rows)
				{
					knockOffAmt += CYDETOR.Data.Convert.ToDecimal(detailRow["PaidAmt"]);

					if (detailRow["GainLossDate"] != DBNull.Value)
					{
						DateTime docDate = System.Convert.ToDateTime(detailRow["DocDate"]);
						DateTime gainLossDate = System.Convert.ToDateTime(detailRow["GainLossDate"]);
						if (gainLossDate.CompareTo(maxValidGainLossDate) < 0 || gainLossDate.CompareTo(docDate) < 0)
						{
							gainLossDateInvalid = false;
						}
					}
				}

				// The confirmation appears only when some date is earlier and the registry option
				// read here returns false.
				if (!gainLossDateInvalid && !DBRegistry.Create(myDBSetting).GetBoolean(new TelroNex.RegistryID.Misc.KnockOffDateMustGreaterThanOrEqualToDocumentDate()))
				{
					if (!AppMessage.ShowConfirmMessage(this,
						Localizer.GetString(ARAPStringId.ConfirmMsg_KnockOffDateDoesNotAfterPaymentAndDocDate)))
					{
						return false;
					}
				}

				// Over-application example: a net total of 300 with a refund of 20 and 290 applied
				// gives 310, which exceeds 300.
				if (myCN.NetTotal < knockOffAmt + myCN.RefundAmt)
				{
					// With exactly one detail line outside apply-only mode, the user may instead
					// raise that line to the applied total plus the refund, and the remaining checks
					// still run. For example, applying 350 with no refund against a net of 300 sets
					// the line to 350.
					if (myFormAction == ARCNFormAction.KnockOff || gridView1.RowCount != 1)
					{
						AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSaveKnockoffAmountMoreThanNetTotal));
						return false;
					}
					else if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(ARAPStringId.ConfirmMsg_KnockoffAmountMoreThanNetTotal_PayConfirmation,
																					 myCN.CurrencyCode,
																					 myCN.DecimalSetting.FormatCurrency(knockOffAmt))))
					{
						gridView1.GetDataRow(0)["Amount"] = knockOffAmt + myCN.RefundAmt;
					}
					else
						return false;
				}
			}
			// Tax items are validated against the tax date when one is set, otherwise against the
			// document date.
			if (!GSTHelper.ValidateItemWithTax(this, myDBSetting, myCN.TaxDate.HasValue ? ((DateTime)myCN.TaxDate) : myCN.DocDate, myCN.ARCNDTLTable))
				return false;
			return true;
		}
		#endregion

		/// <summary>
		/// Mode 1 prints and mode 2 previews after saving; any other mode only saves. DialogResult
		/// is set to OK first and reset to None on each path that keeps the form open.
		/// </summary>
		private void SaveRecord(int mode)
		{
			DialogResult = System.Windows.Forms.DialogResult.OK;
			// Pending editor values are committed to the bound data before the change test and
			// validation read them.
			textEditDocNo.BindingManager.EndCurrentEdit();

			GridViewUtils.UpdateData(gridView1);
			GridViewUtils.UpdateData(gridView2);

			// Unlike cancel, this also counts uncommitted changes in the master table as a
			// modification.
			bool dataHasBeenModified = myDataModified
									|| myMasterRecordUndo.CanUndo
									|| myDetailRecordUndo.CanUndo
									|| myCN.IsKIV
									|| myCN.ARCNTable.GetChanges() != null;

			if (dataHasBeenModified)
			{
				#region "Check"
				//check
				if (!ValidateData())
				{
					DialogResult = System.Windows.Forms.DialogResult.None;
					return;
				}
				#endregion

				#region "Record parameters value for next transaction"

				// The journal type is remembered only when the journal check box is unchecked; the
				// description is always remembered.
				if (!checkEditIsJournal.Checked)
				{
					//remember Journal Type
					DBRegistry.Create(myDBSetting).SetValue(
						new RegistryID.LastSavedID.ARCreditNoteJournalTypeID()
						{
							NewValue = lookUpEditJournalType.EditValue
						});
				}
				//remeber last saved description
				DBRegistry.Create(myDBSetting).SetValue(
					new RegistryID.LastSavedDescriptionID.ARCreditNoteDescriptionID()
					{
						NewValue = textEditDescription.EditValue
					});
				#endregion

				#region "Knock Off"
				//knock off
				DataTable tbl = (DataTable)gridControl2.DataSource;

				if (tbl != null)
				{
					// One knock-off table is fetched and shared by every KnockOff call. If a row
					// fails, the save stops with its message, and rows handled before it are not
					// undone here.
					System.Collections.Hashtable knockOffHT = myCN.GetKnockOffHT();
					foreach (DataRow row in tbl.Rows)
					{
						try
						{
							myCN.KnockOff(knockOffHT,
										row["Type"].ToString(),
										CYDETOR.Data.Convert.ToInt64(row["DocKey"]),
										CYDETOR.Data.Convert.ToDecimal(row["PaidAmt"]),
										CYDETOR.Data.Convert.ToDBDateTime(row["GainLossDate"]));
						}
						catch (Exception ex)
						{
							AppMessage.ShowErrorMessage(this, ex.Message);
							DialogResult = System.Windows.Forms.DialogResult.None;
							return;
						}
						// After a successful knock-off, the row's current outstanding becomes its
						// new original baseline.
						row["OrgOutstanding"] = row["Outstanding"];
					}
				}

				#endregion
			}

			#region "Save to database"
			//save to database
			try
			{
				ARCNDataAccess ds = ARCNDataAccess.Create(myDBSetting);
				CYDETOR.TelroNex.Report.ReportInfo reportInfo;
				// With no modification the save is skipped entirely and only printing or
				// previewing happens.
				if (dataHasBeenModified)
				{
					DBRegistry dbReg = DBRegistry.Create(myDBSetting);
					// A past credit note cannot be saved while opening balances are locked.
					if (myCN.IsPastCN && dbReg.GetBoolean(new RegistryID.Misc.LockOpeningBalanceID()))
					{
						AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_CannotSavePastDocument));
						DialogResult = System.Windows.Forms.DialogResult.None;
						return;
					}

					#region "Save CN"
					// Both handlers are attached to this fresh data access object before SaveARCN
					// uses it.
					ds.GetGainLossDate += new ARCNGetGainLossEventHandler(GetGainLossDate);
					ds.ConfirmChangeTaxTransFormEvent +=
						new ConfirmChangeTaxTransFormEventHandler(
							CYDETOR.TelroNex.CommonForms.FormConfirmChangeTaxTrans.ConfirmChangeTaxTransForm);
					// Cleared before the save and checked right after SaveARCN returns; when it is
					// set, the form stays open unsaved.
					myCancelSave = false;
					// Grid updates are suspended during the save, and EndGridUpdate is called on
					// the early returns that follow and after the try block.
					BeginGridUpdate();
					// Only a new note with the tax date command visible and no tax date yet can
					// need one. The distinct tax types of non-deleted detail rows decide whether
					// the document date falls in a tax processor period.
					if (myFormAction == ARCNFormAction.New && iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
					{
						if (!myCN.TaxDate.HasValue)
						{
							System.Collections.Generic.List<string> taxTypeList = new System.Collections.Generic.List<string>();
							foreach (DataRow rowDetail in myCN.ARCNDTLTable.Rows)
							{
								// RowState is tested first because reading a field of a deleted
								// row throws.
								if (rowDetail.RowState != DataRowState.Deleted && rowDetail["TaxType"].ToString().Length > 0)
								{
									if (!taxTypeList.Contains(rowDetail["TaxType"].ToString()))
										taxTypeList.Add(rowDetail["TaxType"].ToString());
								}
							}
							if (GSTHelper.DocDateInTaxProcessorPeriod(myDBSetting, myCN.DocDate, taxTypeList))
							{
								if (!SetTaxDateForm())
								{
									EndGridUpdate();
									DialogResult = System.Windows.Forms.DialogResult.None;
									return;
								}
							}
						}
					}
					myCN.DocNoFormat = lookUpEditDocNoFormat.Text;
					ds.SaveARCN(myCN, myCN.UserAuthentication.LoginUserID);
					if (myCancelSave)
					{
						EndGridUpdate();
						DialogResult = System.Windows.Forms.DialogResult.None;
						return;
					}
					myMRUHelperDescription.SaveMRUItems();
					myMRUHelperReason.SaveMRUItems();
					// A CompanyName column is added if missing, so the row handed to the list grid
					// carries the company label.
					if (!myCN.ARCNTable.Columns.Contains("CompanyName"))
						myCN.ARCNTable.Columns.Add("CompanyName");
					myCN.ARCNTable.Rows[0]["CompanyName"] = labelCompanyName.Text;

					ARCNGrid.RecordUpdated(myCN.ARCNTable.Rows[0]);

					// After a successful save the form returns to View mode.
					myFormAction = ARCNFormAction.View;
					#endregion
				}

				#region "print or export"

				reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(
								Localizer.GetString(ARCNString.ARCN, myCN.DocNo),
								"AR_CN_DOC_REPORT_PRINT", "AR_CN_DOC_REPORT_EXPORT", "");
				// The report record identifies the document by type "RC" and this note's key.
				reportInfo.DocType = "RC";
				reportInfo.DocKey = myCN.DocKey;
				switch (mode)
				{
					case 1:
						{
							//Print
							ARCreditNoteReportCommand command = ARCreditNoteReportCommand.Create(myDBSetting);
							CYDETOR.TelroNex.Report.ReportTool.PrintReport("AR Credit Note Document",
														command.GetReportDataSource(myCN.DocKey),
														myDBSetting,
														true,
														command.ReportOption,
														reportInfo);
							break;
						}
					case 2:
						{
							//preview
							ARCreditNoteReportCommand command = ARCreditNoteReportCommand.Create(myDBSetting);

							reportInfo.EmailAndFaxInfo = ARCreditNoteReportCommand.GetEmailAndFaxInfo(myCN.DocKey, myDBSetting);
							reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
							reportInfo.CheckBeforeExportEvent += CheckBeforeExport;

							BeforePreviewDocumentEventArgs arg = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey);
							// A script method may change the event arguments, for example
							// AllowPreview. The arguments are kept in Tag because CheckBeforePrint
							// and CheckBeforeExport cast Tag back to read AllowPrint and
							// AllowExport.
							myCN.ScriptObject.RunMethod("BeforePreviewDocument", new System.Type[] { arg.GetType() }, new object[] { arg });
							reportInfo.Tag = arg;

							if (arg.AllowPreview)
							{
								CYDETOR.TelroNex.Report.ReportTool.PreviewReport("AR Credit Note Document",
																   command.GetReportDataSource(myCN.DocKey),
																   myDBSetting,
																   true,
																   false,
																   command.ReportOption,
																   reportInfo);
							}
							break;
						}
				}
				#endregion

				// When the proceed option is shown and ticked, the form is reloaded with a new
				// credit note and stays open instead of closing.
				if (checkEditAfterSave.Visible && checkEditAfterSave.Checked && myEditOption.ShowProceedNewCN)
				{
					ProceedNewRecord(ds.NewARCN());
					DialogResult = System.Windows.Forms.DialogResult.None;
					return;
				}
				Close();
			}
			catch (CYDETOR.TelroNex.ContextException.DuplicateDocumentNoException)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_CNNoExist_EnterOtherValue));
				textEditDocNo.Focus();
				DialogResult = System.Windows.Forms.DialogResult.None;
			}
			catch (DBConcurrencyException)
			{
				DialogResult = System.Windows.Forms.DialogResult.None;
				HandleDBConcurrencyException();
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				DialogResult = System.Windows.Forms.DialogResult.None;
			}
			EndGridUpdate();
			#endregion
		}

		/// <summary>
		/// Refuses printing when the script disallowed it. It also refuses when printed-document
		/// rights are enabled, the note has been printed before, and the user lacks the reprint
		/// right.
		/// </summary>
		private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
			{
				return false;
			}
			else if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					 && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARCN", reportInfo.DocKey) > 0
					 && !myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_PRINT", Localizer.GetString(BaseStringId.ReprintDocument)))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Mirrors CheckBeforePrint for export, using the re-export right.
		/// </summary>
		private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
		{
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
			{
				return false;
			}
			else if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
					 && CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "ARCN", reportInfo.DocKey) > 0
					 && !myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_DOC_REPORT_EXPORT", Localizer.GetString(BaseStringId.ReexportDocument)))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Unlike SaveRecord, uncommitted master table changes alone do not trigger the prompt. Yes
		/// routes through the save button, No closes without saving, and Cancel keeps the form
		/// open.
		/// </summary>
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			textEditDocNo.BindingManager.EndCurrentEdit();

			GridViewUtils.UpdateData(gridView1);
			GridViewUtils.UpdateData(gridView2);

			bool dataHasBeenModified = myDataModified
									|| myMasterRecordUndo.CanUndo
									|| myDetailRecordUndo.CanUndo
									|| myCN.IsKIV;

			if (dataHasBeenModified)
			{
				this.Activate();
				DialogResult d = DevExpress.XtraEditors.XtraMessageBox.Show(this, Localizer.GetString(ARAPStringId.ConfirmMsg_DataHasChanged_SaveConfirmation),
					Localizer.GetString(ARAPStringId.Code_Confirm), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
				switch (d)
				{
					case DialogResult.Yes:
						sbtnSave.PerformClick();
						break;
					case DialogResult.No:
						Close();
						break;
					default:
						DialogResult = System.Windows.Forms.DialogResult.None;
						break;
				}
			}
			else
			{
				Close();
			}
		}

		private void editButton_Click(object sender, System.EventArgs e)
		{
			// Check authentication
			bool edit = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_EDIT", false);
			bool set = myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_KNOCK_OFF", false);
			if (!edit && !set)
			{
				if (!myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_EDIT", true)
					&& !myCN.UserAuthentication.AccessRight.IsAccessible("AR_CN_KNOCK_OFF", true))
				{
					return;
				}
			}

			// A note from another source, when the registry does not allow editing such notes, can
			// only be opened for knock-off, and only after confirmation.
			if (myCN.SourceType.Length > 0
				&& !DBRegistry.Create(myDBSetting).GetBoolean(new TelroNex.RegistryID.Misc.AllowEditAndDeleteARAPDocumentsFromOtherSource()))
			{
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(ARAPStringId.ErrorMsg_ARCNNotAllowToEditDocFromOtherSource)))
				{
					return;
				}
				myFormAction = ARCNFormAction.KnockOff;
			}

			try
			{
				// A date rejected by the fiscal year check shows its message and leaves the form
				// in its current mode. A KnockOff mode already set above stays set.
				FiscalYear.GetOrCreate(myDBSetting).CheckTransactionDate(myCN.DocDate, "ARCN", myDBSetting);

				// Apply-only mode is kept, and View becomes Edit, or apply-only when only the
				// knock-off right is held.
				if (myFormAction == ARCNFormAction.View)
					myFormAction = edit || !set ? ARCNFormAction.Edit : ARCNFormAction.KnockOff;

				SwitchFormMode(myFormAction == ARCNFormAction.Edit ? FormEditMode.Edit : FormEditMode.KnockOff);
				SetupControls();
				SetWindowCaption();
				CancelButton = sbtnCancel;

				// Records an edit entry for this note in the activity log under type "RC".
				Activity.Log(myDBSetting,
					"RC",
					myCN.DocKey,
					0,
					Localizer.GetString(ARCNString.EditedARCN,
					myCN.UserAuthentication.LoginUserID,
					myCN.DocNo.ToString()),
					"");

				if (myCN != null)
				{
					// The script receives the form, the note, the main panel, both grids, the tab
					// control and the resulting mode.
					FormEventArgs arg = new FormEventArgs(this, myCN, panelControl1,
					gridControl1, gridControl2, tabControl1, myFormAction);
					myCN.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), arg.GetType() }, new object[] { this, arg });
				}
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}
	}
}
