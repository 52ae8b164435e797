/*
 * Validates, saves and optionally previews or prints a purchase invoice from its entry form,
 * alongside grid, undo, inquiry-panel and auto-save helpers the form uses. Save is the entry
 * point: it commits pending edits and raises the shared auto-save suppression counter. While the
 * document or its payment detail has changes, it runs the field and amount checks and may ask for
 * a tax date or a tax journal entry number before persisting. It then runs any requested print
 * action. The suppression counter is shared by Save, PauseUndo and ResumeUndo, so every raise must
 * be matched by one EnableAutoSave. GridBeginUpdate and GridEndUpdate share a stack and must
 * likewise be called in pairs.
 */
#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.APPayment;
#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
	/// <summary>
	/// FormPurchaseInvoiceEntry
	/// </summary>
	public partial class FormPurchaseInvoiceEntry : DevExpress.XtraEditors.XtraForm
	{
		#region Private Methods

		/// <summary>
		/// Returns true when the document was saved, or when nothing had changed and only the print
		/// action ran. Returns false on a missing or view-only document, a nested call, a failed
		/// check, a cancelled dialog or a handled exception.
		/// </summary>
		private bool Save(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
		{
			if (myPurchaseInvoice == null)
				return false;
			if (myPurchaseInvoice.Action == Action.View)
				return false;

			// A counter above zero means a save or paused-undo operation is already under way, so
			// a nested call gives up here instead of saving twice.
			if (IsAutoSaveDisabled())
				return false;

			// If pending editor input cannot be committed into the document, nothing is saved.
			if (!EndDocumentEdit())
				return false;

			System.Windows.Forms.Application.DoEvents();

			myProfiler.Start();
			// The finally block undoes this raise with EnableAutoSave, so the counter returns to
			// its earlier value even on early returns and exceptions.
			DisableAutoSave();

			// The serial-number mismatch confirmation handler is detached for the duration of the
			// save and reattached in finally under the same condition, which keeps the
			// subscription count balanced.
			if (myIsBeforeStartDate)
				myPurchaseInvoice.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);

			try
			{
				// With no changes, all checks and the save are skipped, but the print action below
				// still runs. For example, opening an invoice and choosing Save with PrintPreview
				// only previews it.
				if (myPurchaseInvoice.IsModified() || IsModifiedPayment())
				{
					// Check last empty item
					CheckToDeleteLastEmptyItem();

					// The checks run in a fixed order and the first failure returns false. The
					// finally block still restores the handler, the counter and the profiler.
					if (!CheckFormFields())
						return false;

					if (!CheckNoDetailItemAndZeroNetTotal())
						return false;

					if (!CheckEmptyItemBatch())
						return false;

					if (!ValidateMinMaxSalesPrice())
						return false;

					#region GST process
					// A tax date is only asked for on new documents that post to GL, and only
					// while the set-tax-date toolbar item is visible.
					if (myPurchaseInvoice.PostToGL && myPurchaseInvoice.Action == Action.New 
						&& iSetTaxDate.Visibility == DevExpress.XtraBars.BarItemVisibility.Always) 
					{
						CYDETOR.Data.DBDateTime taxDate = myPurchaseInvoice.TaxDate;
						if (taxDate.HasValue == false)
						{
							if (CYDETOR.TelroNex.GSTHelper.DocDateInGSTProcessorPeriod(myDBSetting, myPurchaseInvoice.DocDate))
							{
								bool isGSTTaxClassify = false;
								// A single valid detail row with a non-empty TaxType is enough to
								// require a tax date. If the user cancels the tax date form, the
								// save is abandoned.
								foreach (DataRow dr in myPurchaseInvoice.GetValidDetailRows())
								{
									if (dr["TaxType"].ToString().Length > 0)
									{
										isGSTTaxClassify = true;
										break;
									}
								}
								if (isGSTTaxClassify && !SetTaxDateForm())
									return false;
							}
						}
					}
					#endregion

					// True when the document date falls on or after the fiscal year's actual data
					// start date.
					bool docDateInActualDataPeriod = ((DateTime)myPurchaseInvoice.DocDate).CompareTo(myPurchaseInvoiceCommand.FiscalYear.ActualDataStartDate) >= 0;
					DBRegistry registry=DBRegistry.Create(myDBSetting);
					bool isUsingTaxType = registry.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseTaxType());

					// Searches for the "IS-ATMS" tax type, ignoring case. Rows with an item code
					// are tested directly. Rows without one are tested themselves and then through
					// their package child rows, found by DtlKey. The flag only ever goes from
					// false to true.
					if (myPurchaseInvoice.PostToGL && docDateInActualDataPeriod && isUsingTaxType)
					{
						bool found = false;						
						foreach (DataRow row in myPurchaseInvoice.GetValidDetailRows())
						{
							if (row["ItemCode"] != DBNull.Value)
							{
								if (String.Compare(row["TaxType"].ToString(), "IS-ATMS", true) == 0)
								{
									found = true;
									break;
								}
							}
							else if(row["ItemCode"]==DBNull.Value)
							{
								if (String.Compare(row["TaxType"].ToString(), "IS-ATMS", true) == 0)
								{
									found = true;
									break;
								}
								else
								{
									// Package Type document to find Child Record
									long DtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
									foreach (DataRow childRow in myPurchaseInvoice.GetValidPackageDetailRows(DtlKey))
									{
										if (String.Compare(childRow["TaxType"].ToString(), "IS-ATMS", true) == 0)
										{
											found = true;
											break;
										}
									}
								}
							}
						}
						// The three footer tax types are tested even when a detail row has already
						// matched.
						if (String.Compare(myPurchaseInvoice.Footer1TaxType.ToString(), "IS-ATMS", true) == 0)
						{
							found = true;
						}
						if (String.Compare(myPurchaseInvoice.Footer2TaxType.ToString(), "IS-ATMS", true) == 0)
						{
							found = true;
						}
						if (String.Compare(myPurchaseInvoice.Footer3TaxType.ToString(), "IS-ATMS", true) == 0)
						{
							found = true;
						}

						if (found)
						{
							// The constructor's flag is true when the invoice has no journal entry
							// number yet, and the dialog then shows the "<<New>>" placeholder.
							// Cancelling the dialog cancels the whole save.
							using (CYDETOR.TelroNex.ARAP.APInvoice.FormSetATMSJEDocNo dialog = new CYDETOR.TelroNex.ARAP.APInvoice.FormSetATMSJEDocNo(myDBSetting, myPurchaseInvoice.ReferATMSJEDocNo.Length == 0))
							{
								dialog.JEDate = myPurchaseInvoice.DocDate;
								dialog.JEDocNo = myPurchaseInvoice.ReferATMSJEDocNo.Length == 0 ? "<<New>>" : myPurchaseInvoice.ReferATMSJEDocNo;
								dialog.ReferATMSJEIsNonTaxableSupply = myPurchaseInvoice.ReferATMSJEIsNonTaxableSupply;
								if (dialog.ShowDialog(this) == DialogResult.OK)
								{
									myPurchaseInvoice.ReferATMSJEDocNo = dialog.JEDocNo;
									myPurchaseInvoice.ReferATMSJEIsNonTaxableSupply = dialog.ReferATMSJEIsNonTaxableSupply;
									myPurchaseInvoice.ATMSJEDocNoFormat = dialog.DocNoFormat;
								}
								else
									return false;
							}
						}
					}

					// The tax base currency code selects the tax type sought: "MYR" looks for
					// "IM-SVC" and "SGD" looks for "SRCA". Any other code skips this step.
					if (myPurchaseInvoice.PostToGL && docDateInActualDataPeriod && isUsingTaxType)
					{
						bool foundIMSVC = false;

						if (myPurchaseInvoiceCommand.TaxBaseCurrencyCode == "MYR")
						{
							APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(myDBSetting);
							APInvoiceEntity apInvoice = null;
							// A failed lookup is swallowed and leaves apInvoice null, so the scan
							// below still runs.
							try{apInvoice = dataAccess.GetAPInvoice(myPurchaseInvoice.ReferDocKey);}catch{}

							// The scan is skipped only when a linked AP invoice exists and has
							// ReferISJEIsPayment set.
							if (apInvoice == null || (apInvoice != null && apInvoice.ReferISJEIsPayment == false))
							{
								foreach (DataRow row in myPurchaseInvoice.GetValidDetailRows())
								{
									if (row["ItemCode"] != DBNull.Value)
									{
										if (String.Compare(row["TaxType"].ToString(), "IM-SVC", true) == 0)
										{
											foundIMSVC = true;
											break;
										}
									}
									else if (row["ItemCode"] == DBNull.Value)
									{
										if (String.Compare(row["TaxType"].ToString(), "IM-SVC", true) == 0)
										{
											foundIMSVC = true;
											break;
										}
										else
										{
											// Package Type document to find Child Record
											long DtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
											foreach (DataRow childRow in myPurchaseInvoice.GetValidPackageDetailRows(DtlKey))
											{
												if (String.Compare(childRow["TaxType"].ToString(), "IM-SVC", true) == 0)
												{
													foundIMSVC = true;
													break;
												}
											}
										}
									}
								}
								if (String.Compare(myPurchaseInvoice.Footer1TaxType.ToString(), "IM-SVC", true) == 0)
								{
									foundIMSVC = true;
								}
								if (String.Compare(myPurchaseInvoice.Footer2TaxType.ToString(), "IM-SVC", true) == 0)
								{
									foundIMSVC = true;
								}
								if (String.Compare(myPurchaseInvoice.Footer3TaxType.ToString(), "IM-SVC", true) == 0)
								{
									foundIMSVC = true;
								}

								if (foundIMSVC)
								{
									// As with the IS-ATMS dialog, OK writes back the number, the
									// non-taxable flag and the number format, while Cancel
									// abandons the save.
									using (CYDETOR.TelroNex.ARAP.APPayment.FormSetISJEDocNo dialog = new CYDETOR.TelroNex.ARAP.APPayment.FormSetISJEDocNo(myDBSetting, myPurchaseInvoice.ReferISJEDocNo.Length == 0))
									{
										dialog.JEDate = myPurchaseInvoice.DocDate;
										dialog.JEDocNo = myPurchaseInvoice.ReferISJEDocNo.Length == 0 ? "<<New>>" : myPurchaseInvoice.ReferISJEDocNo;
										dialog.ReferISJEIsNonTaxableSupply = myPurchaseInvoice.ReferISJEIsNonTaxableSupply;
										if (dialog.ShowDialog(this) == DialogResult.OK)
										{
											myPurchaseInvoice.ReferISJEDocNo = dialog.JEDocNo;
											myPurchaseInvoice.ReferISJEIsNonTaxableSupply = dialog.ReferISJEIsNonTaxableSupply;
											myPurchaseInvoice.ISJEDocNoFormat = dialog.DocNoFormat;
										}
										else
											return false;
									}
								}
							}
						}
						else if (myPurchaseInvoiceCommand.TaxBaseCurrencyCode == "SGD")
						{
							APInvoiceDataAccess dataAccess = APInvoiceDataAccess.Create(myDBSetting);
							APInvoiceEntity apInvoice = null;
							try { apInvoice = dataAccess.GetAPInvoice(myPurchaseInvoice.ReferDocKey); }
							catch { }

							// Mirrors the MYR branch, but the skip condition here is the linked
							// invoice's ReferCAJEIsPayment flag.
							if (apInvoice == null || (apInvoice != null && apInvoice.ReferCAJEIsPayment == false))
							{
								foreach (DataRow row in myPurchaseInvoice.GetValidDetailRows())
								{
									if (row["ItemCode"] != DBNull.Value)
									{
										if (String.Compare(row["TaxType"].ToString(), "SRCA", true) == 0)
										{
											foundIMSVC = true;
											break;
										}
									}
									else if (row["ItemCode"] == DBNull.Value)
									{
										if (String.Compare(row["TaxType"].ToString(), "SRCA", true) == 0)
										{
											foundIMSVC = true;
											break;
										}
										else
										{
											// Package Type document to find Child Record
											long DtlKey = CYDETOR.Data.Convert.ToInt64(row["DtlKey"]);
											foreach (DataRow childRow in myPurchaseInvoice.GetValidPackageDetailRows(DtlKey))
											{
												if (String.Compare(childRow["TaxType"].ToString(), "SRCA", true) == 0)
												{
													foundIMSVC = true;
													break;
												}
											}
										}
									}
								}
								if (String.Compare(myPurchaseInvoice.Footer1TaxType.ToString(), "SRCA", true) == 0)
								{
									foundIMSVC = true;
								}
								if (String.Compare(myPurchaseInvoice.Footer2TaxType.ToString(), "SRCA", true) == 0)
								{
									foundIMSVC = true;
								}
								if (String.Compare(myPurchaseInvoice.Footer3TaxType.ToString(), "SRCA", true) == 0)
								{
									foundIMSVC = true;
								}

								if (foundIMSVC)
								{
									using (CYDETOR.TelroNex.ARAP.APPayment.FormSetCAJEDocNo dialog = new CYDETOR.TelroNex.ARAP.APPayment.FormSetCAJEDocNo(myDBSetting, myPurchaseInvoice.ReferCAJEDocNo.Length == 0))
									{
										dialog.JEDate = myPurchaseInvoice.DocDate;
										dialog.JEDocNo = myPurchaseInvoice.ReferCAJEDocNo.Length == 0 ? "<<New>>" : myPurchaseInvoice.ReferCAJEDocNo;
										if (dialog.ShowDialog(this) == DialogResult.OK)
										{
											myPurchaseInvoice.ReferCAJEDocNo = dialog.JEDocNo;
											myPurchaseInvoice.ISJEDocNoFormat = dialog.DocNoFormat;
										}
										else
											return false;
									}
								}
							}
						}
					}

					// Persists the document first. The MRU helper runs only after a save that
					// succeeded.
					myPurchaseInvoice.Save();
					SaveMRUHelper();

				}

				// Runs whether or not anything was saved. It is only reached when no check
				// returned false and no exception was caught.
				if (saveAction != CYDETOR.TelroNex.Document.SaveDocumentAction.None)
				{
					PrintPreviewAfterSave(saveAction);
				}
			}
			catch (DBConcurrencyException)
			{
				// The conflict is passed to the shared helper with the document type "PI" and this
				// document's key.
				DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "PI", myPurchaseInvoice.DocKey);
				return false;
			}
			catch (CYDETOR.TelroNex.ARAP.Exceptions.PaymentOverflowException)
			{
				// Raised when the knock-off amount is more than the invoice's net amount, and
				// reported with the document number.
				AppMessage.ShowErrorMessage(this, Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_KnockOffAmountMoreThanNetAmount,myPurchaseInvoice.DocNo));
				return false;
			}
			catch (AppException error)
			{
				AppMessage.ShowErrorMessage(error.Message);
				return false;
			}
			finally
			{
				if (myIsBeforeStartDate)
					myPurchaseInvoice.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
				EnableAutoSave();
				// Stops timing with the localized save label on every path out of the try block.
				myProfiler.Stop(Localizer.GetString(PurchaseInvoiceStringId.Code_SaveDocument));
			}

			return true;
		}

		/// <summary>
		/// Only the last row in grid order is considered, and it is removed only when it has no
		/// item code, an empty description and a zero subtotal. Blank rows further up are kept.
		/// </summary>
		private void CheckToDeleteLastEmptyItem()
		{
			if (gvDetail.RowCount > 0)
			{
				DataRow row = gvDetail.GetDataRow(gvDetail.RowCount - 1);
				if (row != null)
				{
					if (row["ItemCode"] == DBNull.Value && row["Description"].ToString().Length == 0 && CYDETOR.Data.Convert.ToDecimal(row["SubTotal"]) == 0)
					{
						row.Delete();
					}
				}
			}
		}

		/// <summary>
		/// Missing creditor code, creditor name, document number or display term blocks the save. A
		/// missing supplier D/O number or supplier invoice number only asks for confirmation. Each
		/// failure focuses the offending editor.
		/// </summary>
		private bool CheckFormFields()
		{
			// To Check Creditor Code
			if (lookUpEditCreditorCode.EditValue == DBNull.Value || lookUpEditCreditorCode.Text == string.Empty)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_CreditorCode));
				lookUpEditCreditorCode.Focus();
				return false;
			}
			// To Check Creditor Name 
			if (textEditCreditorName.EditValue == DBNull.Value || textEditCreditorName.Text == string.Empty)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_CreditorName));
				textEditCreditorName.Focus();
				return false;
			}
			// To Check Purchase Invoice DocNo
			if (textEditDocNo.EditValue == DBNull.Value || textEditDocNo.Text == string.Empty)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_PurchaseInvoiceNo));
				textEditDocNo.Focus();
				return false;
			}
			// To Check Supplier D/O No
			if (textEdit_SupplierDONo.EditValue == DBNull.Value || textEdit_SupplierDONo.Text == string.Empty)
			{
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString((PurchaseInvoiceStringId.ConfirmMessage_SupplierDOMissing))))
				{
					textEdit_SupplierDONo.Focus();
					return false;
				}
			}
			// To Check Supplier Invoice No
			if (textEdit_SupplierInvoiceNo.Text.Trim() == string.Empty)
			{
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_SupplierInvoiceMissing)))
				{
					textEdit_SupplierInvoiceNo.Focus();
					return false;
				}
			}
			// To Check Display Term
			if (lookUpEditDisplayTerm.EditValue == DBNull.Value || lookUpEditDisplayTerm.Text == string.Empty)
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_DisplayTerm));
				lookUpEditDisplayTerm.Focus();
				return false;
			}
			// To Check Currency Rate
			if ((decimal)myPurchaseInvoice.CurrencyRate == 0)
			{
				if ((string)myPurchaseInvoice.CurrencyCode == myGeneralSetting.LocalCurrencyCode)
					myPurchaseInvoice.CurrencyRate = 1;
				else
				{
					AppMessage.ShowInformationMessage(this, Localizer.GetString(PurchaseInvoiceStringId.InfoMessage_CurrencyRate));
					calcEditCurrencyRate.Focus();
					return false;
				}
			}
			// To Check UDF properties marked as Required For User
			if (!CYDETOR.TelroNex.WinForms.FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myPurchaseInvoice.DataTableMaster, myPurchaseInvoice.DataTableDetail, "PI", "PIDTL", tabControl1, myPurchaseInvoice.GetValidDetailRows(), gvDetail))
				return false;
			return true;
		}

		/// <summary>
		/// Each warning is shown only when its enabling flags are set. If the user confirms, the
		/// check passes, so a document with no detail rows or a zero net total can still be saved.
		/// </summary>
		private bool CheckNoDetailItemAndZeroNetTotal()
		{
			if (myPurchaseInvoice.DetailCount < 1 && myPurchaseInvoice.EnableNoDetailItemChecking && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseInvoiceStringId.Code_Confirm), Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_DetailItemDoesNotSpecified)))
				return false;
			if (myPurchaseInvoice.NetTotal == 0 && myPurchaseInvoice.WarnZeroNetTotal && myPurchaseInvoice.EnableZeroNetTotalChecking && !AppMessage.ShowConfirmMessage(this, Localizer.GetString(PurchaseInvoiceStringId.Code_Confirm), Localizer.GetString(PurchaseInvoiceStringId.ConfirmMessage_ZeroAmount)))
				return false;
			return true;
		}

		private bool CheckEmptyItemBatch()
		{
			if (!ItemBatchHelper.CheckEmptyItemBatch(myDBSetting, myPurchaseInvoice.DataTableDetail))
				return false;
			return true;
		}

		/// <summary>
		/// Creates a new item controller on every call and stores it in the field, then checks
		/// detail prices against the purchase price limits using the currency rate and the
		/// inclusive-tax setting.
		/// </summary>
		private bool ValidateMinMaxSalesPrice()
		{
			myItemController = ItemController.Create(myDBSetting);
			if (!myItemController.ValidateMinMaxPurchasePrice(myPurchaseInvoice.DataTableDetail, myPurchaseInvoice.CurrencyRate, myPurchaseInvoice.InclusiveTax))
				return false;
			return true;
		}

		/// <summary>
		/// Builds report info keyed to this document's type and key. Preview and print each need
		/// their own access right and CheckPrintedDocument before the report tool is called. Any
		/// other action does nothing.
		/// </summary>
		private void PrintPreviewAfterSave(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
		{
			CYDETOR.TelroNex.Report.ReportInfo reportInfo = new CYDETOR.TelroNex.Report.ReportInfo(Localizer.GetString(PurchaseInvoiceString.PurchaseInvoice, myPurchaseInvoice.DocNo), "INV_PURCHASE_PI_DOC_REPORT_PRINT",
									"INV_PURCHASE_PI_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "PI";
			reportInfo.DocKey = myPurchaseInvoice.DocKey;
			reportInfo.UpdatePrintCountTableName = "PI";

			if (saveAction == TelroNex.Document.SaveDocumentAction.PrintPreview)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DOC_REPORT_PREVIEW", this))
				{
					if (CheckPrintedDocument(saveAction))
					{
						reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myPurchaseInvoice.DocKey, "PI", false, myDBSetting);
						reportInfo.CheckBeforePrintEvent += new TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
                        reportInfo.CheckBeforeExportEvent+=new TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);

						BeforePreviewDocumentEventArgs args1 = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
						// The form script and the document script both get the same event
						// arguments, so either one can clear AllowPreview or change the email and
						// fax details before the preview.
						myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args1.GetType() }, new object[] { args1 });
						myPurchaseInvoice.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { args1.GetType() }, new object[] { args1 });

						reportInfo.Tag = args1;

						if (args1.AllowPreview)
							CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Purchase Invoice Document", myPurchaseInvoiceListingReport.GetReportDataSource(myPurchaseInvoice.DocKey), myDBSetting, true, true, myPurchaseInvoiceCommand.ReportOption, reportInfo);
					}
				}
			}
			else if (saveAction == TelroNex.Document.SaveDocumentAction.PrintInvoice)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DOC_REPORT_PRINT", this))
				{
					if (CheckPrintedDocument(saveAction))
						CYDETOR.TelroNex.Report.ReportTool.PrintReport("Purchase Invoice Document", myPurchaseInvoiceListingReport.GetReportDataSource(myPurchaseInvoice.DocKey), myDBSetting, true, myPurchaseInvoiceCommand.ReportOption, reportInfo);
				}
			}
		}

		/// <summary>
		/// DataTable.GetChanges returns null when no row has been added, changed or deleted, so
		/// this returns true only for pending payment detail changes.
		/// </summary>
		private bool IsModifiedPayment()
		{
			if (myPurchaseInvoice.APPayment != null)
			{
				if (myPurchaseInvoice.APPayment.APPaymentDTLTable.GetChanges() != null)
					return true;
				else
					return false;
			}
			return false;
		}

		/// <summary>
		/// Whether or not the delete succeeds, creditor code editability is refreshed. The
		/// focused-row handler of whichever grid view has focus is also re-raised, with the same
		/// old and new handle, to refresh the controls that depend on the current row.
		/// </summary>
		private void Delete()
		{
			try
			{
				EditFormHelper.Delete(gridControlDetail, myPurchaseInvoice);
			}
			finally
			{
				SetCreditorCodeEditable();
				if (gridControlDetail.FocusedView == gridControlDetail.MainView)
					gvDetail_FocusedRowChanged(gvDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
				else
					gridViewPackage_FocusedRowChanged(gvPackageDetail, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(this.gvPackageDetail.FocusedRowHandle, this.gvPackageDetail.FocusedRowHandle));
			}
		}

		/// <summary>
		/// Calls nest. For example, Save raising the counter to 1 and PauseUndo raising it to 2
		/// leave auto-save disabled until both matching EnableAutoSave calls have run.
		/// </summary>
		private void DisableAutoSave()
		{
			myDisableAutoSaveCounter += 1;
		}

		private void EnableAutoSave()
		{
			// The counter never drops below zero, so an extra call has no effect.
			if (myDisableAutoSaveCounter > 0)
				myDisableAutoSaveCounter -= 1;
		}

		private bool IsAutoSaveDisabled()
		{
			return myDisableAutoSaveCounter > 0;
		}

		/// <summary>
		/// Builds the inquiry panel to fill the footer panel and starts it hidden. It is
		/// initialized for purchase inquiries with empty filters, then loaded for the current row.
		/// </summary>
		private void CreateUCInquiry()
		{
			myUCInquiry = new UCInquiryCSGN();
			myUCInquiry.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top
				| System.Windows.Forms.AnchorStyles.Bottom)
				| System.Windows.Forms.AnchorStyles.Left)
				| System.Windows.Forms.AnchorStyles.Right)));
			myUCInquiry.Location = new System.Drawing.Point(0, 6);
			myUCInquiry.Name = "myUCInquiry";
			myUCInquiry.Size = new System.Drawing.Size(panelFooter_Parent.Width + 2, panelFooter_Parent.Height - 8);
			myUCInquiry.TabIndex = 2;
			myUCInquiry.TabStop = false;
			myUCInquiry.Visible = false;
			panelFooter_Parent.Controls.Add(myUCInquiry);
			myUCInquiry.Initialize(myDBSetting, "", "", "", "", false, InquiryType.Purchase);
			ReloadInquiryUserControl();
		}

		private void InvalidAccountNo(DataRow[] abNormalRows)
		{
			// Shows the given rows in a modal dialog, against the detail table, for the purchase
			// invoice document type.
			using (FormShowInvalidAccNo dialog = new FormShowInvalidAccNo(myPurchaseInvoice.DataTableDetail, abNormalRows, CurrentDocType.PurchaseInvoice))
			{
				dialog.ShowDialog();
			}
		}

		private void ReloadInquiryUserControl()
		{
			// Nothing is done unless the panel exists and instant info is turned on, or when
			// pending grid edits cannot be ended.
			if (myUCInquiry == null || !myIsInstantInfoShown)
				return;

			// To Check gridview detail
			if (!this.EndGridEdit())
				return;

            DataRow dataRow = null;
            GridView packageGridView = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
			// The row comes from the focused package detail view when that view has focus, and
			// otherwise from the master detail grid. With no row, the panel is reloaded with empty
			// item and UOM values and a null package key.
			if (gridControlDetail.FocusedView.Name == gvPackageDetail.Name)
			{
                dataRow = packageGridView.GetDataRow(packageGridView.FocusedRowHandle);
			}
			else dataRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);

			if (dataRow != null)
                myUCInquiry.Reload(dataRow["ItemCode"].ToString(), dataRow["UOM"].ToString(),
				lookUpEditCreditorCode.Text, lookUpEdit_Branch.Text, dataRow["PackageDocKey"]);
			else
				myUCInquiry.Reload("", "", lookUpEditCreditorCode.Text, lookUpEdit_Branch.Text, null);
		}

		/// <summary>
		/// Passing false targets the focused row's expanded detail view, falling back to the master
		/// grid when there is none. The chosen view is pushed so GridEndUpdate ends updating on
		/// that same view.
		/// </summary>
		private void GridBeginUpdate(bool masterView)
		{
			// Retrieve the GridView for the currently focused detail view
			GridView gridView = null;
			if (!masterView)
                gridView = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
			// If no detail view, retrieve the MasterGridView 
			if (gridView == null)
			{
				gridView = gvDetail;
			}
			gridView.BeginUpdate();
			myBeginUpdateGridViewStack.Push(gridView);
		}

		private void GridEndUpdate()
		{
			// With an empty stack the call is ignored, so an unmatched end does not throw.
			if (myBeginUpdateGridViewStack.Count > 0)
			{
				GridView gridView = myBeginUpdateGridViewStack.Pop();
				if (gridView != null)
					gridView.EndUpdate();
			}
		}

		/// <summary>
		/// Pausing undo also raises the auto-save counter, so auto-save stays suppressed until
		/// ResumeUndo.
		/// </summary>
		private void PauseUndo()
		{
			if (myMasterRecordUndo != null)
				myMasterRecordUndo.PauseCapture();
			if (myDetailRecordUndo != null)
				myDetailRecordUndo.PauseCapture();
			if (myPackageDetailRecordUndo != null)
				myPackageDetailRecordUndo.PauseCapture();
			this.DisableAutoSave();
		}


		private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
		{
			if (myMasterRecordUndo != null)
			{
				myMasterRecordUndo.ResumeCapture();
				// State is saved only when capture has really resumed. A recorder still paused by
				// an outer PauseUndo call skips SaveState.
				if (captureChanges && !myMasterRecordUndo.IsPauseCapture())
					myMasterRecordUndo.SaveState();
				if (keepCurrentChanges)
					myMasterRecordUndo.KeepCurrentChanges();
			}
			if (myDetailRecordUndo != null)
			{
				myDetailRecordUndo.ResumeCapture();
				if (captureChanges && !myDetailRecordUndo.IsPauseCapture())
					myDetailRecordUndo.SaveState();
				if (keepCurrentChanges)
					myDetailRecordUndo.KeepCurrentChanges();
			}
			if (myPackageDetailRecordUndo != null)
			{
				myPackageDetailRecordUndo.ResumeCapture();
				if (captureChanges && !myPackageDetailRecordUndo.IsPauseCapture())
					myPackageDetailRecordUndo.SaveState();
				if (keepCurrentChanges)
					myPackageDetailRecordUndo.KeepCurrentChanges();
			}
			// Balances the counter raised in PauseUndo.
			EnableAutoSave();
		}

		private void DisplayErrorMsgFromTransfer(string msg)
		{
			AppMessage.ShowWarningMessage(this, Localizer.GetString(PurchaseInvoiceStringId.ErrorMessage_ErrorOccursDuringTransfer, msg));
		}

		private void FocusFirstControl()
		{
			this.lookUpEditCreditorCode.Focus();
		}


		private void InvokeAccessRightChanged()
		{
			// Reapplies module features and control access rights from the module controller for
			// this database.
			this.SetModuleFeatureAndControlAccessRight(CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);
		}
		#endregion
	}
}
