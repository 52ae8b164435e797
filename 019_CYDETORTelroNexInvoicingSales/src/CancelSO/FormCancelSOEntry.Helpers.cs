/*
 * Supports the cancel sales-order entry form: printing and preview gated by access rights and
 * print counts, undo tracking over the master, detail and package detail tables, clipboard and
 * drag-drop import and export, indent and row moves, edit commits, and teardown. Bulk changes such
 * as paste and drop go through ExecuteWithPauseUndo, which pauses every undo manager, runs the
 * change and then saves a new undo state. Copy and drag first call EndDocumentEdit, which
 * validates the active editor, commits the master binding and then commits the grid through
 * EndGridEdit. Preview stores script-adjusted event args in ReportInfo.Tag, and the later print
 * and export checks read them back. Cleanup disposes the undo managers and the document and
 * releases form state, so no helper here may run after it.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CYDETOR.TelroNex.DragDrop;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using DevExpress.XtraReports.UI;
using CYDETOR.TelroNex.WinForms;
using System.Text;
using CYDETOR.TelroNex.Data;
using CYDETOR.Misc;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
	public partial class FormCancelSOEntry : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Preview needs the preview right, and Printout needs the print right; both also need
        /// CheckPrintedDocument to pass. Any other action shows nothing. Only the preview branch
        /// sets Tag and hooks the print and export checks.
        /// </summary>
        private void PrintPreviewAfterSave(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
		{

			CYDETOR.TelroNex.Report.ReportInfo reportInfo =new CYDETOR.TelroNex.Report.ReportInfo(CYDETOR.Localization.Localizer.GetString(CancelSOString.CancelSO, myCancelSO.DocNo), "INV_SALES_XS_DOC_REPORT_PRINT", "INV_SALES_XS_DOC_REPORT_EXPORT", "");
            reportInfo.DocType = "XS";
			reportInfo.DocKey = myCancelSO.DocKey;
			reportInfo.UpdatePrintCountTableName = "XS";
			

			if (saveAction == CYDETOR.TelroNex.Document.SaveDocumentAction.Preview)
			{
			    if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DOC_REPORT_PREVIEW", this)
			        && CheckPrintedDocument(saveAction))
			    {
			        reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myCancelSO.DocKey, "XS", true, myDBSetting);
			        reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
			        reportInfo.CheckBeforeExportEvent += CheckBeforeExport;

			        BeforePreviewDocumentEventArgs e = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
			        // The form script runs first and the document script second, so the document
			        // script sees any flags the form script changed; clearing AllowPreview cancels
			        // the preview.
			        myScriptObject.RunMethod("BeforePreviewDocument", new Type[] {e.GetType()}, new object[] {e});
			        myCancelSO.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { e.GetType() }, new object[] { e });
			        // CheckBeforePrint and CheckBeforeExport cast Tag back to
			        // BeforePreviewDocumentEventArgs, so Tag must hold this object before the
			        // preview opens.
			        reportInfo.Tag = e;
			        if (e.AllowPreview)
			        {
			            ReportTool.PreviewReport("Cancel S/O Document",
			                myCancelSOListingReport.GetReportDataSource(myCancelSO.DocKey),
			                myDBSetting, true, true, ((InvoicingCommonCommand)myCancelSOCommand).ReportOption,
							reportInfo);
			        }
			    }
			}
			else if (saveAction == CYDETOR.TelroNex.Document.SaveDocumentAction.Printout)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_DOC_REPORT_PRINT", this) &&
                    CheckPrintedDocument(saveAction))
				{
                    ReportTool.PrintReport("Cancel S/O Document", myCancelSOListingReport.GetReportDataSource(myCancelSO.DocKey), myDBSetting, true, ((InvoicingCommonCommand)myCancelSOCommand).ReportOption, reportInfo);
				}
			}	
		
		}
       
		private void Delete()
		{
			// The finally block re-evaluates whether the debtor can be changed, even if the delete
			// throws, because removing detail rows can change CanChangeMasterAccountNo.
			try
			{
				EditFormHelper.Delete(gridControlDetail, myCancelSO);
			}
			finally
			{
				SetDebtorCodeEditable();
			}
		}

		private void InitUndoManager()
		{
			DataTable dtMaster = myCancelSO.DataTableMaster;
			DataTable dtDetail = myCancelSO.DataTableDetail;
			DataTable dtPackageDetail = myCancelSO.DataTablePackageDetail;

			// Calculated totals and tax fields are excluded, so these undo managers skip
			// recalculated values and track user-entered data. Only the master manager is created
			// with true as its second argument.
			myMasterRecordUndo = new CYDETOR.Application.UndoManager(dtMaster, true);

			myMasterRecordUndo.ExcludeFields.Add("Total");
			myMasterRecordUndo.ExcludeFields.Add("Footer1Amt");
			myMasterRecordUndo.ExcludeFields.Add("Footer2Amt");
			myMasterRecordUndo.ExcludeFields.Add("Footer3Amt");
			myMasterRecordUndo.ExcludeFields.Add("Footer1LocalAmt");
			myMasterRecordUndo.ExcludeFields.Add("Footer2LocalAmt");
			myMasterRecordUndo.ExcludeFields.Add("Footer3LocalAmt");
			myMasterRecordUndo.ExcludeFields.Add("NetTotal");
			myMasterRecordUndo.ExcludeFields.Add("LocalNetTotal");
			myMasterRecordUndo.ExcludeFields.Add("Tax");
			myMasterRecordUndo.ExcludeFields.Add("LocalTax");
			myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
			myMasterRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
			myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
            myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);

			iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;


			myDetailRecordUndo = new CYDETOR.Application.UndoManager(dtDetail, false);
			myDetailRecordUndo.ExcludeFields.Add("DiscountAmt");
			myDetailRecordUndo.ExcludeFields.Add("Tax");
			myDetailRecordUndo.ExcludeFields.Add("LocalTax");
			myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
			myDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
			myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
			myDetailRecordUndo.ExcludeFields.Add("SubTotal");
			myDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
			myDetailRecordUndo.ExcludeFields.Add("SubTotalExTax");
			myDetailRecordUndo.ExcludeFields.Add("SubTotalWithTax");
			myDetailRecordUndo.ExcludeFields.Add("Rate");
            myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);

			myPackageDetailRecordUndo = new CYDETOR.Application.UndoManager(dtPackageDetail, false);
			myPackageDetailRecordUndo.ExcludeFields.Add("DiscountAmt");
			myPackageDetailRecordUndo.ExcludeFields.Add("SubTotalExTax");
			myPackageDetailRecordUndo.ExcludeFields.Add("Tax");
			myPackageDetailRecordUndo.ExcludeFields.Add("LocalTax");
			myPackageDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
			myPackageDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
			myPackageDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
			myPackageDetailRecordUndo.ExcludeFields.Add("SubTotal");
			myPackageDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
			myPackageDetailRecordUndo.ExcludeFields.Add("Rate");
			// The package detail manager shares the detail handler, so the detail undo button
			// reflects both tables.
			myPackageDetailRecordUndo.CanUndoChanged += myDetailRecordUndo_CanUndoChanged;

			// The detail button is enabled when either detail table can undo; iUndoMaster above
			// tracks the master table alone.
			sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;

			// Each manager calls SaveState and then KeepCurrentChanges after its handlers are
			// attached.
			myMasterRecordUndo.SaveState();
			myMasterRecordUndo.KeepCurrentChanges();

			myDetailRecordUndo.SaveState();
			myDetailRecordUndo.KeepCurrentChanges();

			myPackageDetailRecordUndo.SaveState();
			myPackageDetailRecordUndo.KeepCurrentChanges();
		}

        private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
		{
			// With no document loaded, the delegate is never called.
			if (myCancelSO == null)
				return;

			Cursor saveCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			if (myMasterRecordUndo != null)
				myMasterRecordUndo.PauseCapture();

			if (myDetailRecordUndo != null)
				myDetailRecordUndo.PauseCapture();

			if (myPackageDetailRecordUndo != null)
				myPackageDetailRecordUndo.PauseCapture();

			// An AppException is shown as an error and swallowed; any other exception propagates
			// once the finally block has resumed capture and restored the cursor.
			try
			{
				sDelegate();
			}
			catch (CYDETOR.Application.AppException e)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, e.Message);
			}
			finally
			{
				if (myMasterRecordUndo != null)
				{
					myMasterRecordUndo.ResumeCapture();
					// IsPauseCapture is checked after resuming, so a state is saved only when
					// capture is no longer paused; if an outer pause is still active, no snapshot
					// is taken.
					if (!myMasterRecordUndo.IsPauseCapture())
						myMasterRecordUndo.SaveState();
				}

				if (myDetailRecordUndo != null)
				{
					myDetailRecordUndo.ResumeCapture();
					if (!myDetailRecordUndo.IsPauseCapture())
						myDetailRecordUndo.SaveState();
				}

				if (myPackageDetailRecordUndo != null)
				{
					myPackageDetailRecordUndo.ResumeCapture();
					if (!myPackageDetailRecordUndo.IsPauseCapture())
						myPackageDetailRecordUndo.SaveState();
				}

				Cursor.Current = saveCursor;
			}
		}

		private void IncreaseIndent()
		{
			// With no selection, the focused row alone is indented.
			int[] rowHandles = gvDetail.GetSelectedRows();
			if (rowHandles==null || rowHandles.Length==0)
				rowHandles = new int[] {gvDetail.FocusedRowHandle};
			gvDetail.BeginUpdate();
			foreach (int rowHandle in rowHandles)
			{
				DataRow dr = gvDetail.GetDataRow(rowHandle);
				if (dr!=null)
					dr["Indent"] = CYDETOR.Data.Convert.ToInt16(dr["Indent"]) + 1;
			};
			gvDetail.EndUpdate();
		}

		private void DecreaseIndent()
		{
			int[] rowHandles = gvDetail.GetSelectedRows();
			if (rowHandles==null || rowHandles.Length==0)
				rowHandles = new int[] {gvDetail.FocusedRowHandle};
			gvDetail.BeginUpdate();
			foreach (int rowHandle in rowHandles)
			{
				DataRow dr = gvDetail.GetDataRow(rowHandle);
				// Rows whose Indent is null are skipped. When a value reaches zero it is stored as
				// DBNull: 2 becomes 1, and 1 becomes null, so null means no indent.
				if (dr != null && dr["Indent"] != DBNull.Value) 
				{
					dr["Indent"] = CYDETOR.Data.Convert.ToInt16(dr["Indent"]) - 1;
					if (CYDETOR.Data.Convert.ToInt16(dr["Indent"])==0)
						dr["Indent"] = DBNull.Value;
				}
			};
			gvDetail.EndUpdate();
		}
		private void DisableAutoSave()
		{
			// Disables nest as a counter. Two DisableAutoSave calls need two EnableAutoSave calls
			// before IsAutoSaveDisabled returns false, and EnableAutoSave never lowers the counter
			// below zero.
			myDisableAutoSaveCounter++;
		}

		private void EnableAutoSave()
		{
			if (myDisableAutoSaveCounter> 0)
				myDisableAutoSaveCounter--;
		}

		private bool IsAutoSaveDisabled()
		{
			return myDisableAutoSaveCounter > 0;
		}
        private void DisplayErrorMsgFromTransfer(string msg)
        {
            CYDETOR.Application.AppMessage.ShowWarningMessage(this, Localizer.GetString(CancelSOStringId.ErrorMessage_TransferErrorOccurs, msg));
        }

        private void FocusFirstControl()
        {
            lookUpEditDebtorCode.Focus();
        }

        private void InvokeAccessRightChanged()
        {
			// BeginInvoke queues the update on the form's message loop, so it runs after the
			// current handler returns, on the UI thread.
			BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
        }

		private void ShowDocNoFormatLookupEdit()
		{
		    if (myCancelSO == null)
		        return;

            try
            {
                textEditDocNo.Enabled = myCancelSO.Action != Action.View && myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_EDIT_DOCNO");
                // The number format picker is offered only while DocNo still holds the "<<New>>"
                // placeholder and the user has the change-format right.
                luEdtDocNoFormat.Visible = (string)myCancelSO.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_CHANGE_DOCNO_FORMAT");
                // When filtering by the current user's location is on, both the header location
                // lookup and the detail location column are locked.
                myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                lookUpEdit_SalesLocation.Enabled = !myFilterByLocation;
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
		    }
		    catch (AppException e)
		    {
                AppMessage.ShowErrorMessage(e.Message);
		    }
		}

        private void FilterItemUOM(GridView view)
        {
            // Only edits in the UOM column trigger this. The UOM lookup builder comes from
            // GetOrCreate for this database setting and is filtered to the focused row's item
            // code.
            if (view.FocusedColumn != null && view.FocusedColumn.FieldName == "UOM")
            {
                DataRow dr = view.GetDataRow(view.FocusedRowHandle);
                if (dr != null)
                {
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(dr["ItemCode"].ToString());
                }
            }
        }

		private void MoveUpRow()
		{
			// Totals are recalculated after the reorder. EndUpdate sits in finally, so the grid is
			// released even if the move throws.
			gvDetail.BeginUpdate();
			try
			{
				GridViewUtils.MoveUp(gvDetail);
				myCancelSO.CalcNetTotal();
			}
			finally
			{
				gvDetail.EndUpdate();
			}

		}

		private void MoveDownRow()
		{
			gvDetail.BeginUpdate();
			try
			{
				GridViewUtils.MoveDown(gvDetail);
				myCancelSO.CalcNetTotal();
			}
			finally
			{
				gvDetail.EndUpdate();
			}

		}

		private void SwitchToEditMode()
		{
			if (myCancelSO != null)
			{
			    // OnSwitchToEditMode is raised three times: on the form script and the document
			    // script with the shared form args, then on the document script's (sender, args)
			    // overload, whose args carry the header panel, detail grid and tab control. The
			    // Type arrays choose which overload is called.
			    FormEventArgs e = new FormEventArgs(this, myCancelSO);
				myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] {e.GetType()}, new object[] {e});
			    myCancelSO.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });
			    CYDETOR.TelroNex.Invoicing.Sales.CancelSO.FormEventArgs ei = new CYDETOR.TelroNex.Invoicing.Sales.CancelSO.FormEventArgs(myCancelSO, panelHeader, gridControlDetail, tabControl1);
				myCancelSO.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] {typeof(object), ei.GetType()}, new object[] {this, ei});
			}
		}

		// non-generated codes
		private void Cleanup()
		{
			// The timer is stopped first. While the form is visible, the temporary document is
			// deleted unless it is kept in KIV or only viewed, and local settings are saved;
			// failures here are logged, not rethrown.
			timer1.Enabled = false;

			if (Visible)
			{
				try
				{
					if (mySaveInKIV == false && myCancelSO.Action != CYDETOR.TelroNex.Invoicing.Action.View)
						DeleteTempDocument();

					SaveLocalSetting();
				}
				catch (Exception e)
				{
					CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(e);
				}
			}
			if (myFilterOption != null)
			{
				myFilterOption.Document = null;
				myFilterOption.GridView = null;
				this.Tag = null;
				myFilterOption = null;
			}
			// The grid source and the control bindings are cleared before the undo managers and
			// the document are disposed, so bound controls stop referring to those tables first.
			gridControlDetail.DataSource = null;
			ClearDataBinding(Controls);

			if (myMasterRecordUndo != null)
			{
				// Removal uses a new delegate instance, which still matches because delegates
				// compare equal by target and method.
				myMasterRecordUndo.CanUndoChanged -= new EventHandler(myMasterRecordUndo_CanUndoChanged);
				myMasterRecordUndo.Dispose();
				myMasterRecordUndo = null;
			}

			if (myDetailRecordUndo != null)
			{
				myDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
				myDetailRecordUndo.Dispose();
				myDetailRecordUndo = null;
			}

			if (myPackageDetailRecordUndo != null)
			{
				// The detail handler is detached here because that is the handler the package
				// manager was given.
				myPackageDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
				myPackageDetailRecordUndo.Dispose();
				myPackageDetailRecordUndo = null;
			}

			
			myLastDragDataSet = null;

			if (myCancelSO != null)
			{
				// Delegates are unlinked before the document is disposed.
				UnlinkDelegate();
				myCancelSO.Dispose();
				myCancelSO = null;
			}
			myCancelSOCommand = null;
		}

		private bool EndGridEdit()
		{
            // Returns false with no document. View mode needs no commit and returns true, as does
            // having no focused view.
            if (myCancelSO == null) return false;
			if (myCancelSO.Action == Action.View)
				return true;

			if (gridControlDetail.FocusedView != null)
			{
				BaseView View = gridControlDetail.FocusedView;
				try
				{
					if (View.IsEditing)
					{
						// An editor that fails validation stays open and the commit is refused.
						// Otherwise the editor is closed and the row is committed through
						// UpdateCurrentRow, and any exception during this also yields false.
						if (View.ValidateEditor() == false)
							return false;

						View.CloseEditor();
					}
					return View.UpdateCurrentRow();
				}
				catch
				{
					return false;
				}
			}
			else
				return true;
		}

		private bool EndDocumentEdit()
		{
            if (myCancelSO == null) return false;
			if (myCancelSO.Action == Action.View)
				return true;

			// Walks up from the active control to the nearest BaseEdit, so a focused inner part of
			// an editor is still validated through its owning editor.
			Control control = this.ActiveControl;
			while (control != null && !(control is DevExpress.XtraEditors.BaseEdit))
				control = control.Parent;
            
			if (control is DevExpress.XtraEditors.BaseEdit && (control as BaseEdit).DoValidate() == false)
				return false;
            
			// A failed earlier validation also blocks the commit.
			if (!myLastValidationSuccess)
				return false;
            
			// Commits and refreshes the pending header edits through the master table's
			// CurrencyManager before the grid is committed.
			CurrencyManager bm = (CurrencyManager) this.BindingContext[myCancelSO.DataTableMaster];
			if (bm != null)
			{
				bm.EndCurrentEdit();
				bm.Refresh();
			}

			return EndGridEdit();
		}
		
		private void PasteWholeDocument()
		{
			PasteFromClipboard(true);
		}

		private void PasteItemDetailOnly()
		{
			PasteFromClipboard(false);
		}
	
		private void Drop()
		{
			// myLastDragDataSet is set when this form starts a drag, so dropping a document on its
			// own form imports nothing.
			if (!object.ReferenceEquals(myLastDragDataSet, myDocCarrier.CarriedDataSet))
			{
				try
				{
					gvDetail.BeginUpdate();
					myCancelSO.ImportFromDataSet(myDocCarrier.CarriedDataSet, myDocCarrier.AcceptWholeDocument);
				}
				finally
				{
					gvDetail.EndUpdate();
				}
			}
		}

		private void Undo()
		{
			// Only the detail and package detail managers are undone here. Net total calculation
			// is suspended while both run and re-enabled in finally.
			if (myCancelSO.Action == Action.View)
				return;

			gvDetail.BeginUpdate(); 
			myCancelSO.DisableCalcNetTotal();
			try
			{
				if (myDetailRecordUndo.CanUndo)
					myDetailRecordUndo.Undo();

				if (myPackageDetailRecordUndo.CanUndo)
					myPackageDetailRecordUndo.Undo();
			}
			finally
			{
				myCancelSO.EnableCalcNetTotal();
				gvDetail.EndUpdate();
			}

			SetDebtorCodeEditable();
		}

		private string GetSelectedDetailsXml()
		{
			// Returns an empty string when nothing is selected. The schema is written with the
			// data, so the table structure travels with the rows.
			DataSet ds = GetSelectedDetailsDataSet();
			if (ds != null)
			{
				StringWriter sw = new StringWriter();
				ds.WriteXml(sw, XmlWriteMode.WriteSchema);
				return sw.ToString();
			}
			return "";
		}

		private DataSet GetSelectedDetailsDataSet()
		{
			int[] selectedRows = gvDetail.GetSelectedRows();
			if (selectedRows == null || selectedRows.Length == 0)
				return null;
			else
			{
				// Clone copies the structure without rows. Table index 1 is taken as the detail
				// table, and only selected detail rows are copied, so the master table stays
				// empty.
				DataSet ds = myCancelSO.DataSet.Clone();
				DataTable dtDetail = ds.Tables[1];

				for (int i=0; i<selectedRows.Length;i++)
				{
					DataRow sourceRowDetail = gvDetail.GetDataRow(selectedRows[i]);
					if (sourceRowDetail != null)
					{
						// ImportRow copies the row's values into the cloned table; rows whose
						// handle yields no DataRow are skipped.
						dtDetail.ImportRow(sourceRowDetail);
					}	
				}
				return ds;
			}
		}

		private void PasteFromClipboard(bool wholeDocument)
		{
			IDataObject dataObject;
			try
			{
				// Reading the clipboard can throw when another process holds it, so the user is
				// asked to retry.
				dataObject = Clipboard.GetDataObject();
			}
			catch (Exception e)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, CYDETOR.Localization.Localizer.GetString(CancelSOStringId.ErrorMessage_Pleasetryagain, e.Message));
				return;
			}
			// Only Unicode text is read; other clipboard formats are ignored silently.
			if (dataObject.GetDataPresent(DataFormats.UnicodeText))
			{
				string xml = (string) dataObject.GetData(DataFormats.UnicodeText);

				try
				{
					gvDetail.BeginUpdate();
					// The grid is unbound during the import and rebound to DataViewDetail in
					// finally. This also happens after the XmlException return, because finally
					// runs on that path.
					gridControlDetail.DataSource = null;
					myCancelSO.ImportFromXml(xml, wholeDocument);
				}
				catch (XmlException)
				{
					return;
				}
				finally
				{
					gridControlDetail.DataSource = myCancelSO.DataViewDetail;
					gvDetail.EndUpdate();
				}
			}
		}

		private void ShowSelectedPriceBookRule()
		{
			DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
			// With no focused row, the rules are shown for the document's date, debtor, term and
			// agent. With a row, its item, UOM, location, project, department and quantity narrow
			// the search.
			if (dr == null)
                PriceBookRuleHelper.ShowSelectdPriceBookRule((DateTime)myCancelSO.DocDate, (string)myCancelSO.DebtorCode, (string)myCancelSO.DisplayTerm, (string)myCancelSO.Agent,((InvoicingCommonCommand)myCancelSOCommand).DBSetting);
			else
				PriceBookRuleHelper.ShowSelectdPriceBookRule((DateTime)myCancelSO.DocDate, (string)myCancelSO.DebtorCode, (string)myCancelSO.DisplayTerm,
                    (string)myCancelSO.Agent, dr["ItemCode"].ToString(), dr["UOM"].ToString(), dr["Location"].ToString(),
					dr["ProjNo"].ToString(), dr["DeptNo"].ToString(), CYDETOR.Data.Convert.ToDecimal(dr["Qty"]),
                    ((InvoicingCommonCommand)myCancelSOCommand).DBSetting);
		}

		private void SetDebtorCodeEditable()
		{
			if (myCancelSO != null)
			{
				// An empty debtor code can always be edited; otherwise the document decides. The
				// find button follows the lookup's enabled state and is disabled when the lookup
				// is read-only.
				if (myCancelSO.DebtorCode.ToString() != "")
				{
					lookUpEditDebtorCode.Enabled = myCancelSO.CanChangeMasterAccountNo();
				}
				else
				{
					lookUpEditDebtorCode.Enabled = true;
				}
				sbtnFindDebtor.Enabled = lookUpEditDebtorCode.Enabled && !lookUpEditDebtorCode.Properties.ReadOnly;
			}
		}

		private void SetDocNoFormatName(string docNoFormatName)
		{
			DataTable dt = (DataTable) luEdtDocNoFormat.Properties.DataSource;
			if (dt == null)
				return;

			if (dt.PrimaryKey.Length != 0)
			{//có primary key; use Find method
				DataRow row;

				row = dt.Rows.Find(docNoFormatName);
                // EditValue is assigned only when the name exists in the data source and the
                // editor is not already showing it.
                if (row != null && luEdtDocNoFormat.Text != docNoFormatName)
					luEdtDocNoFormat.EditValue = docNoFormatName;
			}
			else
			{
				// Without a primary key the table is searched by Name, with quotes escaped by
				// StringHelper.
				DataRow[] selectedRows = dt.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'");
                if (selectedRows.Length != 0 && luEdtDocNoFormat.Text != docNoFormatName)
					luEdtDocNoFormat.EditValue = docNoFormatName;
			}
		}

		private bool CheckBeforePrint(ReportInfo reportInfo)
		{
			// A script veto from the preview args wins first. Printing an already-printed document
			// then needs the printed-print right, which is checked against the stored print count
			// read at click time rather than the document's PrintCount.
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint)
				return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "XS", reportInfo.DocKey)>0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PRINT", this,
                    CYDETOR.Localization.Localizer.GetString(BaseStringId.AccessDeniedToPrintPrintedDocument)))
                    return false;

            return true;
		    
		}

        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            // Export follows the same pattern as print: the script veto first, then the
            // printed-export right when the stored print count is above zero.
            if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport)
                return false;
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                DocumentHelper.GetDocumentPrintCount(myDBSetting, "XS", reportInfo.DocKey) > 0 &&
                !myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_EXPORT", this,
                    CYDETOR.Localization.Localizer.GetString(BaseStringId.AccessDeniedToExportPrintedDocument)))
                return false;
            return true;

        }


        private bool CheckPrintedDocument(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
        {
            // With the option off or PrintCount at zero, this returns true. Otherwise Preview
            // needs the printed-preview right, and every other action needs the printed-print
            // right.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                myCancelSO.PrintCount > 0)
                if (saveAction == SaveDocumentAction.Preview)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PREVIEW", this,
                        CYDETOR.Localization.Localizer.GetString(BaseStringId.AccessDeniedToPreviewPrintedDocument))) return false;
                }
                else
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_XS_PRINTED_PRINT", this,
                        CYDETOR.Localization.Localizer.GetString(BaseStringId.AccessDeniedToPrintPrintedDocument))) return false;
            return true;
        }

		#region Event Handler

		private void textEditCurrencyCode_EditValueChanged(object sender, System.EventArgs e)
		{
            if (myCancelSO == null) return;
			AutoEnableCurrencyRateControl();

			if (myPurchaseCurrencyLookupEditBuilder != null)
			{
				// Both currency lookups are filtered to the debtor's currency, or to an empty
				// string when the debtor has none.
				object obj = lookUpEditDebtorCode.GetColumnValue("CurrencyCode");
				if (obj == null || obj == DBNull.Value)
					myPurchaseCurrencyLookupEditBuilder.FilterCurrency("");
				else
					myPurchaseCurrencyLookupEditBuilder.FilterCurrency(obj.ToString());

			}

			if (mySalesCurrencyLookupEditBuilder != null)
			{
				object obj = lookUpEditDebtorCode.GetColumnValue("CurrencyCode");
				if (obj == null || obj == DBNull.Value)
					mySalesCurrencyLookupEditBuilder.FilterCurrency("");
				else
					mySalesCurrencyLookupEditBuilder.FilterCurrency(obj.ToString());
			}

			// The tax currency rate is locked when the document currency equals the tax base
			// currency.
			calcEditToTaxCurrencyRate.Properties.ReadOnly = ((InvoicingCommonCommand)myCancelSOCommand).TaxBaseCurrencyCode == (string) myCancelSO.CurrencyCode;
		}

		void panelHeader_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A drag starts only after pending edits commit. The dataset is recorded so Drop can
			// recognise a drop on this same form.
			if (!EndDocumentEdit())
				return;

			myLastDragDataSet = myCancelSO.DataSet;
			DoDragDrop(new DocumentCarrier(myLastDragDataSet, true), DragDropEffects.Copy);
		}

		private void FormCancelSO_DragOver(object sender, System.Windows.Forms.DragEventArgs e)
		{
			// A view-only document accepts no drops, and only a DocumentCarrier is accepted as
			// drag data.
			if (myCancelSO.Action == Action.View)
			{
				e.Effect = DragDropEffects.None;
				return;
			}

			if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
				e.Effect = DragDropEffects.Copy;
			else
				e.Effect = DragDropEffects.None;

		}

		private void FormCancelSO_DragDrop(object sender, System.Windows.Forms.DragEventArgs e)
		{
			if (e.Data.GetDataPresent(typeof(DocumentCarrier)))
			{
				// The carrier is kept in a field because Drop runs as a parameterless
				// MethodInvoker.
				myDocCarrier = (DocumentCarrier)e.Data.GetData(typeof(DocumentCarrier));
				ExecuteWithPauseUndo(Drop);
			}
		}

		private void barItemCopyWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
		{
			if (!EndDocumentEdit())
				return;

			ClipboardHelper.SetDataObject(myCancelSO.ExportAsXml());

		}

		private void barItemCopySelectedDetails_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Copying selected details needs only the grid edits committed, not the header.
			if (!EndGridEdit())
				return;

			ClipboardHelper.SetDataObject(GetSelectedDetailsXml());
		}

		private void barItemPasteWholeDocument_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Undo capture is paused during the paste, and one state is saved once the import
			// ends.
			ExecuteWithPauseUndo(PasteWholeDocument);
		}

		private void barItemPasteItemDetailOnly_ItemClick(object sender, ItemClickEventArgs e)
		{
			ExecuteWithPauseUndo(PasteItemDetailOnly);
		}


		#endregion Event Handler
        
	}
}
