/*
 * Implements the editing commands of the cancel purchase order entry form: detail indenting and
 * row insertion, validation and saving, print or preview after a save, clipboard and drag-drop
 * import, and undo setup and teardown. A save runs Save → EndDocumentEdit → EndGridEdit to commit
 * pending edits. It then runs the BeforeSave scripts, trims a trailing blank row, validates
 * through CheckFormFields and CheckNoDetailItemAndZeroNetTotal, calls myCancelPO.Save and hands
 * off to PrintPreviewAfterSave. myDisableAutoSaveCounter is shared: Save and PauseUndo raise it,
 * and EnableAutoSave and ResumeUndo lower it, so a save cannot start while the undo managers are
 * paused or another save is in progress. GridBeginUpdate and GridEndUpdate must be called in pairs
 * through myBeginUpdateGridViewStack, and Cleanup releases the bindings, undo managers and
 * document when the form closes.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Scripting;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.Application;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using Convert = CYDETOR.Data.Convert;
using ObjectAction = CYDETOR.TelroNex.Invoicing.Action;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CancelPO
{
	public partial class FormCancelPOEntry : DevExpress.XtraEditors.XtraForm
	{
		#region IncreaseIndent
		/// <summary>
		/// Adds one to Indent on every selected detail row, or on the focused row when nothing is
		/// selected. For example, Indent 2 becomes 3. BeginUpdate/EndUpdate group the changes into
		/// a single repaint, and rows for which GetDataRow returns null are skipped.
		/// </summary>
		private void IncreaseIndent()
		{
			int[] handles = gvDetail.GetSelectedRows();
			if (handles == null || handles.Length == 0)
				handles = new int[]{gvDetail.FocusedRowHandle};

			gvDetail.BeginUpdate();
			foreach (int handle in handles)
			{
				DataRow detailRow = gvDetail.GetDataRow(handle);
				if (detailRow != null)
				{
					detailRow["Indent"] = Convert.ToInt16(detailRow["Indent"]) + 1;
				}
			}
			gvDetail.EndUpdate();
		}
		#endregion
       
		#region DecreaseIndent
		/// <summary>
		/// Mirrors IncreaseIndent, but rows whose Indent is already DBNull are skipped, so an
		/// unindented row is left alone. A value that drops to 0 is stored as DBNull, so 1 → 0 →
		/// DBNull and all unindented rows share the same empty value.
		/// </summary>
		private void DecreaseIndent()
		{
			int[] handles = gvDetail.GetSelectedRows();
			if (handles == null || handles.Length == 0)
				handles = new int[]{gvDetail.FocusedRowHandle};

			gvDetail.BeginUpdate();
			foreach (int handle in handles)
			{
				DataRow detailRow = gvDetail.GetDataRow(handle);
				if (detailRow != null && detailRow["Indent"] != DBNull.Value)
				{
					detailRow["Indent"] = Convert.ToInt16(detailRow["Indent"]) - 1;
					if (Convert.ToInt16(detailRow["Indent"]) == 0) detailRow["Indent"] = DBNull.Value;
				}
			}
			gvDetail.EndUpdate();
		}
		#endregion

		#region InsertDetailBeforeRow
		/// <summary>
		/// Any open cell edit is committed first, and nothing is inserted if that commit fails.
		/// </summary>
		private void InsertDetailBeforeRow()
		{
			if(!EndGridEdit())
				return;

			int rowHandle = gvDetail.FocusedRowHandle;
			// Negative handles are not data rows, so insertion happens only when a real row has
			// focus. Afterwards the same handle is refocused and made the only selected row, and
			// the first visible column gets focus so typing can start at once.
			if (rowHandle >= 0)
			{
				myCancelPO.InsertDetailBefore(rowHandle);
				gvDetail.FocusedRowHandle = rowHandle;
				gvDetail.ClearSelection();
				gvDetail.SelectRow(rowHandle);
				if (gvDetail.VisibleColumns.Count > 0)
					gvDetail.FocusedColumn = gvDetail.VisibleColumns[0];
			}
		}
		#endregion

		#region Save
		/// <summary>
		/// Returns false without saving when there is no document, it is in View mode, a save or
		/// paused undo already holds the auto-save counter, or pending editor/grid edits fail to
		/// commit.
		/// </summary>
		private bool Save(SaveDocumentAction saveAction)
		{
			if (myCancelPO == null)
				return false;

			if (myCancelPO.Action == ObjectAction.View)
				return false;

			if (IsAutoSaveDisabled())
				return false;

			if (!EndDocumentEdit())
				return false;

			// Lets queued window messages run before the save continues.
			System.Windows.Forms.Application.DoEvents();

			// Raising the counter inside try/finally guarantees the matching EnableAutoSave on
			// every path, including the early returns and the caught exceptions below.
			DisableAutoSave();
			try
			{
				FormBeforeSaveEventArgs formBeforeSaveEventArgs = new FormBeforeSaveEventArgs(this, myCancelPO);
				// The form script runs first and the document script second. Both run before the
				// IsModified check, so a script change to the document can still make it count as
				// modified.
				myScriptObject.RunMethod("BeforeSave", new Type[] { formBeforeSaveEventArgs.GetType() }, new object[] { formBeforeSaveEventArgs });
				myCancelPO.ScriptObject.RunMethod("BeforeSave", new Type[] { formBeforeSaveEventArgs.GetType() }, new object[] { formBeforeSaveEventArgs });
				// Validation and the database write happen only for a modified document. The print
				// or preview step below still runs for an unmodified one.
				if (myCancelPO.IsModified())
				{
					CheckToDeleteLastEmptyItem();
					if(!CheckFormFields())
						return false;
					if (!CheckNoDetailItemAndZeroNetTotal()) 
						return false;

					myCancelPO.Save();
					SaveMRUHelper();
				}

				if (saveAction != SaveDocumentAction.None)
					PrintPreviewAfterSave(saveAction);

				return true;
			}
			catch (DBConcurrencyException)
			{
				// A concurrency conflict is reported through the shared helper, using the "XP"
				// document type and this document's key, and the save returns false.
				DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "XP", myCancelPO.DocKey);
				return false;
			}
			catch (AppException exception)
			{
				AppMessage.ShowErrorMessage(this, exception.Message);
				return false;
			}
			finally
			{
				EnableAutoSave();
			}
		}
		#endregion
	    
		#region CheckToDeleteLastEmptyItem
		/// <summary>
		/// Deletes the last grid row if it has no ItemCode, an empty Description and a zero
		/// SubTotal, which is the blank entry line. Only that one row, taken in the grid's current
		/// row order, is checked.
		/// </summary>
		private void CheckToDeleteLastEmptyItem()
		{
			if (gvDetail.RowCount > 0)
			{
				DataRow lastRow = gvDetail.GetDataRow(gvDetail.RowCount - 1);
				if (lastRow != null)
				{
					if (lastRow["ItemCode"] == DBNull.Value &&
						lastRow["Description"].ToString().Length == 0 &&
						Convert.ToDecimal(lastRow["SubTotal"]) == decimal.Zero)
					{
						lastRow.Delete();
					}
				}
			}
		}
		#endregion

		#region CheckFormFields
		/// <summary>
		/// Checks the required header fields in a fixed order. At the first failure it shows a
		/// message, focuses the offending control and returns false. A field counts as missing when
		/// its EditValue is DBNull or its displayed text is empty.
		/// </summary>
		private bool CheckFormFields()
		{	
			if ((lookUpEditCreditorCode.EditValue  == DBNull.Value ) || (lookUpEditCreditorCode.Text == string.Empty))
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(CancelPOStringId.InfoMessage_CreditorCode));
				lookUpEditCreditorCode.Focus();
				return false;
			}
			
			if ((textEditCreditorName.EditValue  == DBNull.Value ) || (textEditCreditorName.Text == string.Empty))
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(CancelPOStringId.InfoMessage_CreditorName));
				textEditCreditorName.Focus();
				return false;
			}

            if ((textEditDocNo.EditValue == DBNull.Value) || (textEditDocNo.Text == string.Empty))
			{
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CancelPOStringId.InfoMessage_CancelPONo));
                textEditDocNo.Focus();
				return false;
			}

			if ((lookUpEditDisplayTerm.EditValue  == DBNull.Value ) || (lookUpEditDisplayTerm.Text == string.Empty))
			{
				AppMessage.ShowInformationMessage(this, Localizer.GetString(CancelPOStringId.InfoMessage_DisplayTerm));
				lookUpEditDisplayTerm.Focus();
				return false;
			} 
            
			// A zero rate is allowed only for the local currency, where it is silently replaced by
			// 1 on the document itself. For example, rate 0 with CurrencyCode equal to
			// LocalCurrencyCode passes with rate 1, while any other currency stops the save.
			if (decimal.Zero == (decimal)(myCancelPO.CurrencyRate))
			{
				if((string)(myCancelPO.CurrencyCode)==myGeneralSetting.LocalCurrencyCode)
					myCancelPO.CurrencyRate= 1m;
				else
				{
					AppMessage.ShowInformationMessage(this, Localizer.GetString(CancelPOStringId.InfoMessage_CurrencyRate));
					calcEditCurrencyRate.Focus();
					return false;
				}
			}

			// Checks required user-defined fields on the master ("XP") and detail ("XPDTL")
			// tables. Only GetValidDetailRows is passed, together with the tab control and the
			// detail grid view.
			if (!FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(
				myDBSetting, 
				myCancelPO.DataTableMaster, myCancelPO.DataTableDetail, "XP", "XPDTL",
				tabControl1, myCancelPO.GetValidDetailRows(), gvDetail))
				return false;
           
			return true; 
		}
		#endregion

		#region CheckNoDetailItemAndZeroNetTotal
		/// <summary>
		/// Both checks ask for confirmation instead of blocking, and declining either one aborts
		/// the save. With no detail rows and a zero net total, and all flags on, the user sees two
		/// prompts in turn.
		/// </summary>
		private bool CheckNoDetailItemAndZeroNetTotal()
		{
			if (myCancelPO.DetailCount < 1 && myCancelPO.EnableNoDetailItemChecking)
			{
				if (!AppMessage.ShowConfirmMessage(this, 
					Localizer.GetString(CancelPOStringId.Code_Confirm), 
					Localizer.GetString(CancelPOStringId.ConfirmMessage_DetailItemDoesNotSpecified)))
					return false;
			}
			if ((decimal)myCancelPO.NetTotal == 0.0m)
			{
				// The zero-amount prompt appears only when WarnZeroNetTotal and
				// EnableZeroNetTotalChecking are both true.
				if (myCancelPO.WarnZeroNetTotal)
					if (myCancelPO.EnableZeroNetTotalChecking)
						if (!AppMessage.ShowConfirmMessage(this, 
							Localizer.GetString(CancelPOStringId.Code_Confirm), 
							Localizer.GetString(CancelPOStringId.ConfirmMessage_ZeroAmount)))
							return false;
			}
			return true;
		}
		#endregion

		/// <summary>
		/// Builds the report description for the saved document, with the print and export
		/// access-right codes and "XP" as doc type and print-count table. Preview and DirectPrint
		/// each need their own access right plus CheckPrintedDocument. Any other action does
		/// nothing.
		/// </summary>
		private void PrintPreviewAfterSave(SaveDocumentAction saveAction)
		{
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(CancelPOString.CancelPO, myCancelPO.DocNo), 
				"INV_PURCHASE_XP_DOC_REPORT_PRINT", "INV_PURCHASE_XP_DOC_REPORT_EXPORT", string.Empty);
			reportInfo.DocType = "XP"; 
			reportInfo.DocKey = myCancelPO.DocKey; 
			reportInfo.UpdatePrintCountTableName = "XP";

			if(saveAction == SaveDocumentAction.Preview)
			{
				if(myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_DOC_REPORT_PREVIEW", this)) 
				{
					if(CheckPrintedDocument(saveAction))
					{
						reportInfo.EmailAndFaxInfo = InvoicingHelper.GetEmailAndFaxInfo(myCancelPO.DocKey, "XP", false, myDBSetting);
						// Each print or export from the preview window is routed through
						// CheckBeforePrint / CheckBeforeExport first.
						reportInfo.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
						reportInfo.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);
						BeforePreviewDocumentEventArgs eventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
						// Both scripts receive the same event args, so either can set AllowPreview
						// to false to cancel the preview. The args are also kept in
						// reportInfo.Tag.
						myScriptObject.RunMethod("BeforePreviewDocument", new Type[]{eventArgs.GetType()}, new object[]{eventArgs});
						myCancelPO.ScriptObject.RunMethod("BeforePreviewDocument", new Type[]{eventArgs.GetType()}, new object[]{eventArgs});
						reportInfo.Tag = eventArgs;
						if (eventArgs.AllowPreview)
						{
							ReportTool.PreviewReport("Cancel P/O Document", 
								myCancelPOListingReport.GetReportDataSource(myCancelPO.DocKey), myDBSetting,  
								true, true, ((InvoicingCommonCommand)myCancelPOCommand).ReportOption, reportInfo);
						}
					}
				}
			}
			else if(saveAction == SaveDocumentAction.DirectPrint)
			{
				// Direct printing skips the email/fax info and the BeforePreviewDocument scripts
				// that the preview path runs.
				if (myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_DOC_REPORT_PRINT", this)) 
					if(CheckPrintedDocument(saveAction))
					{
						ReportTool.PrintReport("Cancel P/O Document", 
							myCancelPOListingReport.GetReportDataSource(myCancelPO.DocKey), myDBSetting,  
							true, ((InvoicingCommonCommand)myCancelPOCommand).ReportOption,reportInfo);
					}
			}
		}

		#region Delete
		/// <summary>
		/// Whether the creditor code can be edited is recalculated after the delete, even when the
		/// delete throws.
		/// </summary>
		private void Delete()
		{
			try
			{
				EditFormHelper.Delete(gridControlDetail, myCancelPO);
			}
			finally
			{
                SetCreditorCodeEditable();
			}
		}
		#endregion

		#region DisableAutoSave
		/// <summary>
		/// A counter rather than a flag lets disabling nest. For example, PauseUndo sets it to 1
		/// and Save then returns false at IsAutoSaveDisabled. After ResumeUndo it is 0 again, and
		/// Save raises it to 1 only for its own duration.
		/// </summary>
		private void DisableAutoSave()
		{
			myDisableAutoSaveCounter++;
		}
		#endregion
      
		#region EnableAutoSave
		private void EnableAutoSave()
		{
			// The floor at zero makes an unmatched EnableAutoSave call harmless.
			if (myDisableAutoSaveCounter > 0)
				myDisableAutoSaveCounter--;
		}
		#endregion

		#region IsAutoSaveDisabled
		private bool IsAutoSaveDisabled()
		{
			return (myDisableAutoSaveCounter > 0);
		}
		#endregion

		#region SetDocNoFormatName
		/// <summary>
		/// Selects the given number format in the lookup only when that name exists in the lookup's
		/// table and is not already shown. Nothing happens if the lookup has no DataTable source.
		/// </summary>
		private void SetDocNoFormatName(string docNoFormatName)
		{
			DataTable formatTable = (DataTable)luEdtDocNoFormat.Properties.DataSource;
			if (formatTable == null)
				return;

			// With a primary key the lookup uses Rows.Find on the name. Without one it filters the
			// Name column, with quotes in the name escaped by ToSingleQuoteString so they cannot
			// break the filter expression.
			if (formatTable.PrimaryKey.Length != 0)
			{
				if (formatTable.Rows.Find(docNoFormatName) != null && luEdtDocNoFormat.Text != docNoFormatName)
					luEdtDocNoFormat.EditValue = docNoFormatName;
			}
			else if (formatTable.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length != 0 &&
				luEdtDocNoFormat.Text != docNoFormatName)
			{
				luEdtDocNoFormat.EditValue = docNoFormatName;
			}
		}
		#endregion
       
		#region SetCreditorCodeEditable
		/// <summary>
		/// An empty creditor can always be picked. Once a creditor is set, CanChangeCreditor
		/// decides. The find button is usable only when the lookup is enabled and not read-only.
		/// </summary>
		private void SetCreditorCodeEditable()
		{
            if (myCancelPO != null)
            {
                if (myCancelPO.CreditorCode.ToString() != "")
                    lookUpEditCreditorCode.Enabled = CanChangeCreditor();
                else
                    lookUpEditCreditorCode.Enabled = true;

                sbtnFindCreditor.Enabled = lookUpEditCreditorCode.Enabled && !lookUpEditCreditorCode.Properties.ReadOnly;
            }
		}
		#endregion

		#region FocusFirstControl
		private void FocusFirstControl()
		{
            lookUpEditCreditorCode.Focus();            
		}
		#endregion

		#region InvokeAccessRightChanged
		private void InvokeAccessRightChanged()
		{
			// Reapplies feature and control access rights from the current module controller for
			// this database setting.
			SetModuleFeatureAndControlAccessRight(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
		}
		#endregion

		#region SwitchToEditMode
		/// <summary>
		/// Raises OnSwitchToEditMode three times. The form script and the document script each get
		/// the form and the document. Then the document script gets a two-argument call with the
		/// form as sender and args carrying the header panel, detail grid and tab control.
		/// </summary>
		private void SwitchToEditMode()
		{
			if (myCancelPO != null)
			{
				FormEventArgs formEventArgs = new FormEventArgs(this, myCancelPO);
				myScriptObject.RunMethod("OnSwitchToEditMode", new Type[]{formEventArgs.GetType()}, new object[]{formEventArgs});
				myCancelPO.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[]{formEventArgs.GetType()}, new object[]{formEventArgs});

				CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.FormEventArgs scriptEventArgs =
					new CYDETOR.TelroNex.Invoicing.Purchase.CancelPO.FormEventArgs(myCancelPO, panelHeader, gridControlDetail, tabControl1);
				myCancelPO.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[]{typeof(object), scriptEventArgs.GetType()}, new object[]{this, scriptEventArgs});
			}
		}
		#endregion

		#region EndGridEdit
		/// <summary>
		/// Commits the grid's open editor and current row. The result is false when there is no
		/// document, validation fails, or any exception occurs, and true in View mode or when no
		/// view has focus.
		/// </summary>
		private bool EndGridEdit()
		{
			if (myCancelPO == null)
				return false;

			if (myCancelPO.Action == ObjectAction.View)
				return true;

			if (gridControlDetail.FocusedView != null)
			{
				BaseView view = gridControlDetail.FocusedView;
				try
				{
					if (view.IsEditing)
					{
						// An invalid editor value stays open and blocks the commit rather than
						// being discarded.
						if (!view.ValidateEditor())
							return false;
						view.CloseEditor();
					}
					return view.UpdateCurrentRow();
				}
				catch
				{
					return false;
				}
			}
			else
				return true;
		}
		#endregion

		#region EndDocumentEdit
		/// <summary>
		/// Commits every pending edit before a save. It validates the nearest BaseEdit above the
		/// active control, because focus may sit on an inner control of that editor. It then
		/// requires the last recorded validation to have succeeded, pushes bound header values into
		/// the master row, and finally commits the grid.
		/// </summary>
		private bool EndDocumentEdit()
		{
			if (myCancelPO == null)
				return false;

			if (myCancelPO.Action == ObjectAction.View)
				return true;

			Control control = this.ActiveControl;
			while (control != null && !(control is BaseEdit))
				control = control.Parent;

			if (control is BaseEdit && !((BaseEdit)control).DoValidate())
				return false;

			if (!myLastValidationSuccess)
				return false;

			// EndCurrentEdit writes the bound control values into the master DataRow, and Refresh
			// redisplays them.
			CurrencyManager currencyManager = (CurrencyManager)this.BindingContext[myCancelPO.DataTableMaster];
			if (currencyManager != null)
			{
				currencyManager.EndCurrentEdit();
				currencyManager.Refresh();
			}

			return EndGridEdit();
		}
		#endregion

		#region GridBeginUpdate
		/// <summary>
		/// With masterView false, the focused row's first detail view is used when one exists,
		/// otherwise gvDetail. The view is pushed so GridEndUpdate ends the matching view in LIFO
		/// order. Every call needs exactly one GridEndUpdate.
		/// </summary>
		private void GridBeginUpdate(bool masterView)
		{
			GridView view = null;
			if (!masterView)
				view = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
			if (view == null)
				view = gvDetail;

			view.BeginUpdate();
			myBeginUpdateGridViewStack.Push(view);
		}
		#endregion

		#region GridEndUpdate
		private void GridEndUpdate()
		{
			// An extra GridEndUpdate on an empty stack is ignored.
			if (myBeginUpdateGridViewStack.Count > 0)
			{
				GridView view = myBeginUpdateGridViewStack.Pop();
				if (view != null)
					view.EndUpdate();
			}
		}
		#endregion

		#region PauseUndo
		/// <summary>
		/// Stops change capture on all three undo managers and holds auto-save off. It must be
		/// balanced by ResumeUndo, which lowers the auto-save counter again.
		/// </summary>
		private void PauseUndo()
		{
			if (myMasterRecordUndo != null)
				myMasterRecordUndo.PauseCapture();
			if (myDetailRecordUndo != null)
				myDetailRecordUndo.PauseCapture();
			if (myPackageDetailRecordUndo != null)
				myPackageDetailRecordUndo.PauseCapture();

			DisableAutoSave();
		}
		#endregion

		#region ResumeUndo
		/// <summary>
		/// For each manager it resumes capture, then records a state only if captureChanges is set
		/// and the manager reports it is no longer paused. It then calls KeepCurrentChanges when
		/// asked, in that order.
		/// </summary>
		private void ResumeUndo(bool captureChanges, bool keepCurrentChanges)
		{
			if (myMasterRecordUndo != null)
			{
				myMasterRecordUndo.ResumeCapture();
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

			EnableAutoSave();
		}
		#endregion

		#region DisplayErrorMsgFromTransfer
		private void DisplayErrorMsgFromTransfer(string msg)
		{
			AppMessage.ShowWarningMessage(this, Localizer.GetString(CancelPOStringId.ErrorMessage_ErrorOccursDuringTransfer, msg));
		}
		#endregion

        #region ShowDocNoFormatLookupEdit
        /// <summary>
        /// DocNo is editable only outside View mode and with the edit-number right. The format
        /// lookup is shown only while DocNo is still "&lt;&lt;New&gt;&gt;" and the user has the
        /// change-format right. An AppException is shown as a message, and any settings already
        /// applied stay in place.
        /// </summary>
        private void ShowDocNoFormatLookupEdit()
        {
            if (myCancelPO == null)
                return;

            try
            {
                textEditDocNo.Enabled = (myCancelPO.Action != ObjectAction.View &&
                    myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_EDIT_DOCNO"));

                luEdtDocNoFormat.Visible = ((string)myCancelPO.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_XP_CHANGE_DOCNO_FORMAT"));

                //Filter By Location
                myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                lookUpEdit_PurchaseLocation.Enabled = !myFilterByLocation;
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
            }
            catch (AppException exception)
            {
                AppMessage.ShowErrorMessage(exception.Message);
            }
        }
        #endregion
		
		#region FilterItemBatchAndUOM
		/// <summary>
		/// When the focused column is UOM, the UOM lookup builder is filtered to the focused row's
		/// ItemCode, so the dropdown offers that item's units.
		/// </summary>
		private void FilterItemBatchAndUOM(GridView view)
		{
			if (view.FocusedColumn != null)
			{
				if(view.FocusedColumn.FieldName == "UOM")
				{
					DataRow detailRow = view.GetDataRow(view.FocusedRowHandle);
					if(detailRow != null)
					{
						DefaultLookupEditBuilder lookUpEditBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting);
						lookUpEditBuilder.ItemUOMLookupEditBuilder.FilterItemCode(detailRow["ItemCode"].ToString());
					}
				}
			}
		}
		#endregion

		#region GetSelectedDetailsXml
		/// <summary>
		/// Serializes the selected detail rows with an embedded schema, so the text can be read
		/// back into a DataSet without a separate schema. It returns an empty string when nothing
		/// is selected.
		/// </summary>
		private string GetSelectedDetailsXml()
		{
			DataSet dataSet = GetSelectedDetailsDataSet();
			if (dataSet != null)
			{
				StringWriter stringWriter = new StringWriter();
				dataSet.WriteXml(stringWriter, XmlWriteMode.WriteSchema);
				return stringWriter.ToString();
			}
			else
				return "";
		}
		#endregion
      
		#region GetSelectedDetailsDataSet
		/// <summary>
		/// Clone copies the document's DataSet structure but no rows. Only table 1, the detail
		/// table, is filled, via ImportRow, which keeps each row's values and row state. The master
		/// table stays empty.
		/// </summary>
		private DataSet GetSelectedDetailsDataSet()
		{
			int[] handles = gvDetail.GetSelectedRows();
			if (handles== null || handles.Length  == 0)
				return null;

			DataSet dataSetResult = myCancelPO.DataSet.Clone();
			DataTable detailTable = dataSetResult.Tables[1];

			for (int i=0; i < handles.Length; i++)
			{
				DataRow detailRow = gvDetail.GetDataRow(handles[i]);
				if (detailRow != null)
				{
					detailTable.ImportRow(detailRow);
				}
			}

			return dataSetResult;
		}
		#endregion
      
		#region PasteFromClipboard
		/// <summary>
		/// Reading the clipboard can throw, so that failure becomes a retry message. Only Unicode
		/// text is taken, and it is passed as XML to ImportFromXml, with wholeDocument forwarded
		/// unchanged.
		/// </summary>
		private void PasteFromClipboard(bool wholeDocument)
		{
			IDataObject clipboardData;
			try
			{
				clipboardData = Clipboard.GetDataObject();
			}
			catch (Exception error)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(CancelPOStringId.ErrorMessage_Pleasetryagain, error.Message));
				return;
			}

			if (clipboardData.GetDataPresent(DataFormats.UnicodeText))
			{
				string xml = (string)clipboardData.GetData(DataFormats.UnicodeText);
				try
				{
					gvDetail.BeginUpdate();
					// The grid is detached during the import and reattached to DataViewDetail in
					// finally, even when the import throws. Malformed XML is ignored, and other
					// exceptions still propagate after the grid is restored.
					gridControlDetail.DataSource = null;
					myCancelPO.ImportFromXml(xml, wholeDocument);
				}
				catch (XmlException)
				{ }	// Simply ignore any data format errors in the XML.
				finally
				{
					gridControlDetail.DataSource = myCancelPO.DataViewDetail;
					gvDetail.EndUpdate();
				}
			}
		}
		
		#endregion

		#region InitFontIndent
		/// <summary>
		/// Prepends one space per indent level. For example, Indent 3 turns "Bolt" into "   Bolt".
		/// Zero or negative indents return the text unchanged.
		/// </summary>
		private string InitFontIndent(DataRow myReferenceRow, string displayText)
		{
			int indentNum = CYDETOR.Data.Convert.ToInt32(myReferenceRow["Indent"]);
			if (indentNum > 0)
			{
				for(int i=0; i<indentNum; i++)
				{
					displayText = displayText.Insert(0, " ");
				}
				return displayText;
			}
			return displayText;
		}
		#endregion

		#region InitUndoManager
		/// <summary>
		/// Creates one undo manager each for the master, detail and package detail tables. Changes
		/// to the listed total, tax and subtotal fields are not captured. Both detail managers
		/// share one CanUndoChanged handler, and sbtnUndo is enabled when either can undo.
		/// </summary>
		private void InitUndoManager()
		{
			DataTable masterTable = myCancelPO.DataTableMaster;
			DataTable detailTable = myCancelPO.DataTableDetail;
			DataTable packageDetailTable = myCancelPO.DataTablePackageDetail;

			myMasterRecordUndo = new UndoManager(masterTable, true);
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

			myDetailRecordUndo = new UndoManager(detailTable, false);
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

			myPackageDetailRecordUndo = new UndoManager(packageDetailTable, false);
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
			myPackageDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);

			sbtnUndo.Enabled = myDetailRecordUndo.CanUndo || myPackageDetailRecordUndo.CanUndo;

			// Each manager records a baseline and keeps it as the current state right after the
			// document is loaded.
			myMasterRecordUndo.SaveState();
			myMasterRecordUndo.KeepCurrentChanges();
			myDetailRecordUndo.SaveState();
			myDetailRecordUndo.KeepCurrentChanges();
			myPackageDetailRecordUndo.SaveState();
			myPackageDetailRecordUndo.KeepCurrentChanges();
		}
		#endregion

		#region Cleanup
		/// <summary>
		/// Stops the timer first. While the form is visible it deletes the temporary document,
		/// unless the document was saved in KIV or is in View mode, and it saves local settings.
		/// Errors there are only logged so the teardown below still runs.
		/// </summary>
		private void Cleanup()
		{
			timer1.Enabled = false;

			if (this.Visible)
			{
				try
				{
					if (!mySaveInKIV && myCancelPO.Action != ObjectAction.View)
						DeleteTempDocument();
                    
					SaveLocalSetting();
				}
				catch (Exception error)
				{
					StandardExceptionHandler.WriteExceptionToErrorLog(error);
				}
			}

			if (myFilterOption != null)
			{
				myFilterOption.Document = null;
				myFilterOption.GridView = null;
				this.Tag = null;
				myFilterOption = null;
			}

			// The grid and control bindings are cleared before the undo managers and the document
			// are disposed, so no bound control still points at released data.
			gridControlDetail.DataSource = null;
        
			ClearDataBinding(this.Controls);
          
			if (myMasterRecordUndo != null)
			{
				// Handlers are removed before Dispose, and each field is nulled so a repeated
				// Cleanup skips the release.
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
				myPackageDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
				myPackageDetailRecordUndo.Dispose();
				myPackageDetailRecordUndo = null;
			}

			myLastDragDataSet = null;

			if (myCancelPO != null)
			{
				// UnlinkDelegate runs before the document is disposed and the field set to null.
				UnlinkDelegate();
				myCancelPO.Dispose();
				myCancelPO = null;
			}

			myCancelPOCommand = null;
		}
		#endregion
      
		#region PasteWholeDocument
		private void PasteWholeDocument()
		{
			PasteFromClipboard(true);
		}
		#endregion

		#region PasteItemDetailOnly
		private void PasteItemDetailOnly()
		{
			PasteFromClipboard(false);
		}
		#endregion

		#region Drop
		/// <summary>
		/// Imports the carried DataSet only when it is a different object from myLastDragDataSet.
		/// AcceptWholeDocument is passed through to ImportFromDataSet. The grid update block is
		/// closed in finally even if the import throws.
		/// </summary>
		private void Drop()
		{
			if (myLastDragDataSet != myDocCarrier.CarriedDataSet)
			{
				try
				{
					gvDetail.BeginUpdate();
					myCancelPO.ImportFromDataSet(myDocCarrier.CarriedDataSet, myDocCarrier.AcceptWholeDocument);
				}
				finally
				{
					gvDetail.EndUpdate();
				}
			}
		}
		#endregion
	}
}
