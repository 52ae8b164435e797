/*
 * Runs the stock assembly order entry form's commands: field formatting and tooltips, save with
 * optional print or preview, edit, delete, cancel and uncancel, closing with teardown, and
 * keyboard shortcuts. Saving is the central path. AcceptEdit commits pending editor input, auto
 * save is disabled, and BeforeSave script hooks run. Unless nothing changed, the detail rows are
 * then tidied, optionally UOM-converted and written, and the MRU lists are stored. Closing reuses
 * Save with no print action when the user agrees to keep changes, then Cleanup releases the
 * document, undo trackers, timers and search form. All methods share myStockAssemblyOrder and
 * branch on its Action, with View treated as read-only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Stock.StockUOMConversion;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.Invoicing;


namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
	public partial class FormStockAssemblyOrderEntry : DevExpress.XtraEditors.XtraForm
	{
		#region Command Initialize UI
	
		
		
			/// <summary>
			/// Maps field names to format categories, then applies them to this form's controls in
			/// one InitControls call. Every AddField call therefore has to come before
			/// InitControls. The button tooltips are then set from localized strings.
			/// </summary>
			private void InitFormControls()
			{
				// define some types for format such as "Currency" "Price" etc..
				FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
				formControlUtil.AddField("Total", "Price");
				formControlUtil.AddField("UnitCost", "Cost");
				formControlUtil.AddField("ItemCost", "Cost");
				formControlUtil.AddField("OverHeadCost", "Cost");
				formControlUtil.AddField("SubTotalCost", "Cost");
				formControlUtil.AddField("AssemblyCost", "Cost");
				formControlUtil.AddField("Qty", "Quantity");
				formControlUtil.AddField("Rate", "Quantity");
				formControlUtil.AddField("SubTotal", "Currency");
				formControlUtil.AddField("NetTotal", "Currency");
				
				// Bom Request QTY
				formControlUtil.AddField("ReqQty", "Quantity");

				// on hand and available qty in stock assembly order
				formControlUtil.AddField("OnHandQty", "Quantity");
				formControlUtil.AddField("OnHandBal", "Quantity");
				formControlUtil.AddField("AvailableQty", "Quantity");
				formControlUtil.AddField("AvailableBal", "Quantity");
				// Runs once, after every mapping above has been registered.
				formControlUtil.InitControls(this);			

				sBtnAdd.ToolTip = Localizer.GetString(BaseStringId.TOOLTIP_AddDetailItem);
				sBtnInsert.ToolTip = Localizer.GetString(BaseStringId.TOOLTIP_InsertDetailItem);
				sBtnRemove.ToolTip = Localizer.GetString(BaseStringId.TOOLTIP_RemoveDetailItem);
				sBtnMoveUp.ToolTip = Localizer.GetString(BaseStringId.TOOLTIP_MoveUpDetailItem);
				sBtnMoveDown.ToolTip = Localizer.GetString(BaseStringId.TOOLTIP_MoveDownDetailItem);
				sBtnUndoTree.ToolTip = Localizer.GetString(BaseStringId.TOOLTIP_UndoDetailItem);
				sBtnSelectAllMain.ToolTip = Localizer.GetString(BaseStringId.TOOLTIP_SelectMainAssemblyMaterial);
				sBtnRangeSetting.ToolTip = Localizer.GetString(BaseStringId.TOOLTIP_RangeSetting);
				sBtnSearch.ToolTip = Localizer.GetString(BaseStringId.TOOLTIP_StockItemCodeSearch);
				sBtnShowInstant.ToolTip = Localizer.GetString(BaseStringId.BtnShowInstantInventory);
				sbtnSave.ToolTip = Localizer.GetString(BaseStringId.BtnSave);
				sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.BtnSaveAndPreview);
				sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.BtnSaveAndPrint);
				sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.BtnCancel);
			}

			private void FocusFirstControl()
			{
				mruEdtDescription.Focus();
			}

		#endregion

		#region Command Save

			/// <summary>
			/// Returns false without doing anything when there is no document, the order is in View
			/// mode, or auto save is already disabled. It returns true only when the whole try
			/// block finishes. Concurrency and application errors are reported and give false,
			/// while any other exception propagates after auto save is re-enabled.
			/// </summary>
			private bool Save(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
			{
				if (myStockAssemblyOrder == null)
				{
					return false;
				}
				if (myStockAssemblyOrder.Action == StockAssemblyOrderAction.View)
				{
					return false;
				}
				// Between DisableAutoSave and EnableAutoSave below, auto save is disabled, so a
				// nested call arriving during that window returns false instead of saving twice.
				if (IsAutoSaveDisabled())
				{
					return false;
				}

				// Pushes pending editor and tree edits into the data tables so the change test
				// below sees them. DoEvents then lets queued UI messages run before the save
				// starts.
				AcceptEdit();
				System.Windows.Forms.Application.DoEvents();
				
				bool saveSuccess = false;

				DisableAutoSave();

				// The same args object is handed first to the form's script and then to the
				// document's script, so anything the first hook sets is visible to the second.
				FormBeforeSaveEventArgs args = new FormBeforeSaveEventArgs(this, myStockAssemblyOrder);
				myScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });
				myStockAssemblyOrder.ScriptObject.RunMethod("BeforeSave", new Type[] { args.GetType() }, new object[] { args });

				try
				{
                    // Writes only when either undo tracker has something or the detail table holds
                    // uncommitted changes. Otherwise the write is skipped but print or preview
                    // still runs and the call still reports success. For example, Save and Print
                    // on an unchanged order just prints.
                    if (myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myStockAssemblyOrder.DataTableDetail.GetChanges() != null)
                    {
						CheckToDeleteLastEmptyItem();

						// Demotes BOM rows that no longer have children. DataTable.Select skips
						// deleted rows by default. So if DtlKey 15 is marked 'T' and every row
						// with ParentDtlKey=15 has been deleted, row 15 is set to 'F' and treated
						// as a leaf from here on.
						DataRow[] bomItemRows = myStockAssemblyOrder.DataTableDetail.Select("IsBOMItem = 'T'");
						foreach (DataRow row in bomItemRows)
						{
							if (myStockAssemblyOrder.DataTableDetail.Select("ParentDtlKey=" + CYDETOR.Data.Convert.ToInt64(row["DtlKey"])).Length == 0)
							{
								row["IsBOMItem"] = "F";
							}
						}

                        // With advanced multi-UOM enabled, conversion runs before the document
                        // save, using doc type "AO", the chosen number format text and the
                        // document date. It works only on the leaf rows returned by
                        // GetLeafRawMaterialTable.
                        if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.AdvancedMultiUOM.Enable)
                        {
                            UOMConversionHelper conversionHelper = UOMConversionHelper.Create(myDBSetting,
                                "AO", luEdtDocNoFormat.Text, myStockAssemblyOrder.DocDate);
                            DataTable leafRawMaterialTable = GetLeafRawMaterialTable();
                            conversionHelper.ApplyUOMConversion(leafRawMaterialTable, myStockAssemblyOrder.DocKey, myStockAssemblyOrder.DocNo);
                        }
                        
                        // The number format name is set on the document before Save so the save
                        // uses the format picked in the lookup.
                        myStockAssemblyOrder.DocNoFormatName = luEdtDocNoFormat.Text;
						myStockAssemblyOrder.Save(myStockAssemblyOrder.Command.UserAuthentication.LoginUserID);
						// MRU lists are stored only after the document save returns. If Save
						// throws, these lines are skipped.
						myMRUHelper.SaveMRUItems();

		                // Each of remarks 1 to 4 saves its MRU list only when that remark supports
		                // MRU and its helper was created.
		                if (myRemarkNameEntity.IsRemarkSupportMRU(1) && myMRUHelperRemark1 != null)
		                {
		                    myMRUHelperRemark1.SaveMRUItems();
		                }
		                if (myRemarkNameEntity.IsRemarkSupportMRU(2) && myMRUHelperRemark2 != null)
		                {
		                    myMRUHelperRemark2.SaveMRUItems();
		                }
		                if (myRemarkNameEntity.IsRemarkSupportMRU(3) && myMRUHelperRemark3 != null)
		                {
		                    myMRUHelperRemark3.SaveMRUItems();
		                }
		                if (myRemarkNameEntity.IsRemarkSupportMRU(4) && myMRUHelperRemark4 != null)
		                {
		                    myMRUHelperRemark4.SaveMRUItems();
		                }
					}
					// The closing prompt passes DoNothing, so saving from Closing never prints or
					// previews.
					if (saveAction != SaveDocumentAction.DoNothing)
					{
						PrintPreviewAfterSave(saveAction);
					}
					saveSuccess = true;
				}
				catch (DBConcurrencyException)
				{
					// The table name "ASMOrder" and the DocKey are passed to the shared handler.
					// saveSuccess stays false.
					DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "ASMOrder", myStockAssemblyOrder.DocKey);
				}
				catch (AppException exception)
				{
					AppMessage.ShowErrorMessage(this, exception.Message);
					// This is an exact type comparison, so only TransferedQtyIsExceedLimit itself,
					// not a subclass, moves focus to the quantity editor.
					if (exception.GetType() == typeof(TransferedQtyIsExceedLimit))
					{
						txtedtQuantity.Focus();
					}
				}
				finally
				{
					EnableAutoSave();
				}
				return saveSuccess;
			}

			/// <summary>
			/// Looks only at the last root-level node. It counts as empty when ItemCode is DBNull,
			/// Description is an empty string and SubTotal converts to zero. The matching row is
			/// found through the table's primary key on DtlKey and marked deleted. Child nodes are
			/// not examined.
			/// </summary>
			private void CheckToDeleteLastEmptyItem()
			{
				// if last tree node empty, remove it from dto
				if (treeListDetail.Nodes.Count > 0)
				{
					int lastrow = treeListDetail.Nodes.Count;
					// For example, a trailing node with no item, Description "" and SubTotal 0 is
					// removed. The same node with Description "x" is kept.
					if ((treeListDetail.Nodes[lastrow-1]["ItemCode"] == DBNull.Value)
						&& (treeListDetail.Nodes[lastrow-1]["Description"].ToString().Length == 0)
						&& (CYDETOR.Data.Convert.ToDecimal(treeListDetail.Nodes[lastrow-1]["SubTotal"]) == 0)
						)
					{
						TreeListNode node = treeListDetail.Nodes[lastrow-1];
                        DataRow row = myStockAssemblyOrder.DataTableDetail.Rows.Find(node["DtlKey"]);
                        if (row != null)
                        {
                            row.Delete();
                        }
					}
				}
			}

			/// <summary>
			/// Builds the report info from the localized title, the print and export right names,
			/// doc type "AO", the DocKey and the print count table. Only preview attaches the print
			/// and export checks and runs the BeforePreviewDocument hooks. The print branch goes
			/// straight to ReportTool.
			/// </summary>
			private void PrintPreviewAfterSave(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
			{
				// print / preview the stock assembly order according to user confirm save desicions
				ReportInfo reportInfo = new ReportInfo(Localizer.GetString(StockAssemblyOrderString.StockAssemblyOrder, myStockAssemblyOrder.DocNo.ToString()),
					"MF_ASMORDER_DOC_REPORT_PRINT", "MF_ASMORDER_DOC_REPORT_EXPORT",
					"");
				
				reportInfo.DocType = "AO";
				reportInfo.DocKey = myStockAssemblyOrder.DocKey;
				reportInfo.UpdatePrintCountTableName = "ASMORDER";

				if( saveAction == SaveDocumentAction.Preview )
				{
					reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
					reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
					BeforePreviewDocumentEventArgs beforePreviewDocumentEventArgs = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
					myScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewDocumentEventArgs.GetType() }, new object[] { beforePreviewDocumentEventArgs });

					myStockAssemblyOrder.ScriptObject.RunMethod("BeforePreviewDocument", new Type[] { beforePreviewDocumentEventArgs.GetType() }, new object[] { beforePreviewDocumentEventArgs });
					
					// The hook args travel with the report info through Tag. Preview then opens
					// only if neither script cleared AllowPreview.
					reportInfo.Tag = beforePreviewDocumentEventArgs;
					if (beforePreviewDocumentEventArgs.AllowPreview)
					{
						ReportTool.PreviewReport("Stock Assembly Order Document", myStockAssemblyOrder.Command.GetReportDataSource(myStockAssemblyOrder.DocKey), myDBSetting, true, true, myStockAssemblyOrder.Command.ReportOption, reportInfo);
					}
				}
				else if( saveAction == SaveDocumentAction.Print)
				{
					ReportTool.PrintReport("Stock Assembly Order Document", myStockAssemblyOrder.Command.GetReportDataSource(myStockAssemblyOrder.DocKey), myDBSetting, true, myStockAssemblyOrder.Command.ReportOption, reportInfo);
				}
			}

			/// <summary>
			/// Returns a copy of the detail rows with every BOM row removed, leaving only leaf
			/// materials. The loop runs backwards because Remove shifts later indices. A deleted
			/// row's current values cannot be read, so its Original IsBOMItem is tested instead.
			/// Example: BOM A, leaf B, deleted BOM C and deleted leaf D leave B and the deleted D.
			/// </summary>
			DataTable GetLeafRawMaterialTable()
			{
				// Copy keeps each row's state and original values, so deleted rows stay
				// inspectable and the live detail table is not touched.
				DataTable dataTable = myStockAssemblyOrder.DataTableDetail.Copy();
				for (int i = dataTable.Rows.Count - 1; i >= 0; i--)
				{
					DataRow row = dataTable.Rows[i];
					if (row.RowState == DataRowState.Deleted)
					{
						if (CYDETOR.Data.Convert.TextToBoolean(row["IsBOMItem", DataRowVersion.Original]))
						{
							dataTable.Rows.Remove(row);
						}
					}
					else
					{
						if (CYDETOR.Data.Convert.TextToBoolean(row["IsBOMItem"]))
						{
							dataTable.Rows.Remove(row);
						}
					}
				}
				return dataTable;
			}
		#endregion

		#region Command Cancel
		
			/// <summary>
			/// Commits pending edits before Close. The Closing handler then decides whether to
			/// prompt for unsaved changes.
			/// </summary>
			private void btnCancel_Click(object sender, System.EventArgs e)
			{
				AcceptEdit();
				Close();
			}
		#endregion

		#region Command Edit
		
			/// <summary>
			/// Requires MF_ASMORDER_EDIT. When the printed-document right option is on and the
			/// order has been printed at least once, MF_ASMORDER_PRINTED_EDIT is also required. If
			/// Edit throws, the message is shown and the form stays as it was. Otherwise controls
			/// are refreshed, scripts are notified and the edit is logged to the activity stream.
			/// </summary>
			private void btnEdit_Click(object sender, System.EventArgs e)
			{
				if (!myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_EDIT", this))
				{
					return;
				}

				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockAssemblyOrder.PrintCount > 0 
					&& !myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_PRINTED_EDIT", this, Localizer.GetString(BaseStringId.AccessRightString_EditPrintedAssemblyOrder)))
				{
					return;
				}

				try
				{
					myStockAssemblyOrder.Edit();
				}
				catch (CYDETOR.TelroNex.ContextException.StandardApplicationException exception)
				{
					AppMessage.ShowErrorMessage(this, exception.Message);
					return;
				}
				
				SetControlState();
				SwitchToEditMode();

                CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "AO", myStockAssemblyOrder.DocKey, 0, Localizer.GetString(StockAssemblyOrderString.EditedStockAssemblyOrder, myStockAssemblyOrder.Command.UserAuthentication.LoginUserID, myStockAssemblyOrder.DocNo.ToString()), "");
			}

			/// <summary>
			/// Raises OnSwitchToEditMode three times: on the form script, on the document script
			/// with the same args, and again on the document script through a (sender, args)
			/// signature. That last args object also exposes the header panel, tree list and tab
			/// control. Nothing is raised when there is no document.
			/// </summary>
			void SwitchToEditMode()
			{
				if (myStockAssemblyOrder != null)
				{
					FormEventArgs args = new FormEventArgs(this, myStockAssemblyOrder);
					myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { args.GetType() }, new object[] { args });
					myStockAssemblyOrder.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { args.GetType() }, new object[] { args });

					CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.FormEventArgs extArgs = new CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder.FormEventArgs(myStockAssemblyOrder, this.panelHeader, this.treeListDetail, this.tabControl1);
					myStockAssemblyOrder.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(Object), extArgs.GetType() }, new object[] { this, extArgs });
				}
			}

		#endregion
		
		#region Command Delete

			/// <summary>
			/// Uses the same two-step rights check as Edit, with the DELETE rights. After
			/// confirmation it deletes, reports success and closes the form. On failure the form
			/// stays open, and auto save is re-enabled either way.
			/// </summary>
			private void btnDelete_Click(object sender, System.EventArgs e)
			{
				if (!myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_DELETE", this))
				{
					return;
				}

				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight 
					&& myStockAssemblyOrder.PrintCount > 0 
					&& !myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_PRINTED_DELETE", this, Localizer.GetString(BaseStringId.AccessRightString_DeletePrintedAssemblyOrder)))
				{
					return;
				}
				
				if (AppMessage.ShowConfirmMessage(Localizer.GetString(StockAssemblyOrderStringId.ConfirmMessage_DeleteStockAssemblyOrder, myStockAssemblyOrder.DocNo)))
				{
					DisableAutoSave();
					try
					{
						Int64 myDocKey = CYDETOR.Data.Convert.ToInt64(myStockAssemblyOrder.DataTableMaster.Rows[0]["DocKey"]);

						myStockAssemblyOrder.Delete();
						AppMessage.ShowMessage(this, Localizer.GetString(StockAssemblyOrderStringId.ShowMessage_DeleteSuccessfully));

						Close();
					}
					catch (DBConcurrencyException)
					{
						// Delete concurrency uses a separate helper that takes neither table name
						// nor key.
						DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
					}
					catch (AppException exception)
					{
						AppMessage.ShowErrorMessage(this, exception.Message);
					}
					finally
					{
						EnableAutoSave();
					}
				}
			}

		#endregion

		#region Command Closing

			/// <summary>
			/// Does nothing without a document. In edit mode, with the form visible and mySaveInKIV
			/// false, it commits edits and asks about unsaved changes. Yes saves and cancels the
			/// close if saving fails, No closes without saving, and any other answer keeps the form
			/// open. Only when closing proceeds do the OnFormClosed hooks run, followed by Cleanup.
			/// </summary>
			private void FormStockAssemblyEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e)
			{
                if (myStockAssemblyOrder == null)
                {
                    return;
                }

				if (myStockAssemblyOrder.Action != StockAssemblyOrderAction.View)
				{
					if(this.Visible == true && mySaveInKIV == false)
					{
						AcceptEdit();
                    
						if (myMasterRecordUndo.CanUndo || myDetailRecordUndo.CanUndo || myStockAssemblyOrder.DataTableDetail.GetChanges() != null)
						{
							// Activate brings this form forward so the save prompt appears over
							// it.
							Activate();
							DialogResult Answer = AppMessage.ShowConfirmSaveChangesMessage();
							if (Answer == DialogResult.Yes)
							{
								// For example, Yes followed by a concurrency failure makes Save
								// return false, so e.Cancel becomes true and the form stays open.
								e.Cancel = !Save(SaveDocumentAction.DoNothing);
							}
							else
							{
								e.Cancel = (Answer != DialogResult.No);
							}
						}
					}
				}
				
				if (!e.Cancel)
				{
					FormClosedEventArgs args = new FormClosedEventArgs(this, myStockAssemblyOrder);
					myScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
					myStockAssemblyOrder.ScriptObject.RunMethod("OnFormClosed", new Type[] { args.GetType() }, new object[] { args });
					Cleanup();
				}
			}

			/// <summary>
			/// Stops both timers before teardown. The temp document is deleted only under the same
			/// conditions that allow the save prompt, and errors there are logged so closing still
			/// completes. Action is read before myStockAssemblyOrder is cleared, and the only
			/// caller has already returned when the document was null. Undo trackers have their
			/// handlers detached before Dispose.
			/// </summary>
			private void Cleanup()
			{
				timer1.Enabled = false;
				timer2.Enabled = false;
                if (this.Visible && mySaveInKIV == false && myStockAssemblyOrder.Action != StockAssemblyOrderAction.View)
				{
					try
					{
                        DeleteTempDocument();
					}
					catch (Exception exception)
					{
						StandardExceptionHandler.WriteExceptionToErrorLog(exception);						
					}
				}
				treeListDetail.DataSource = null;
				ControlsHelper.ClearAllDataBinding(Controls);
				UnlinkDelegate();

                if (myStockAssemblyOrder != null)
                {
                    myStockAssemblyOrder.PrepareForDispose();
                    myStockAssemblyOrder = null;
                }
				if (myMasterRecordUndo != null)
				{
					myMasterRecordUndo.CanUndoChanged -= this.myMasterRecordUndo_CanUndoChanged;
					myMasterRecordUndo.Dispose();
					myMasterRecordUndo = null;
				}
				if (myDetailRecordUndo != null)
				{
					myDetailRecordUndo.CanUndoChanged -= this.myDetailRecordUndo_CanUndoChanged;
					myDetailRecordUndo.Dispose();
					myDetailRecordUndo = null;
				}
				if (timer1 != null)
				{
					timer1.Dispose();
				}
				if (timer2 != null)
				{
					timer2.Dispose();
				}
				if (myFormItemSearch != null)
				{
					myFormItemSearch.Dispose();
					myFormItemSearch = null;
				}
			}

		#endregion

		#region Post Method
			
			/// <summary>
			/// The checkbox state is persisted as soon as it changes.
			/// </summary>
			private void chkedtNextRecord_CheckedChanged(object sender, System.EventArgs e)
			{
				SaveLocalSetting();
			}
		
		#endregion
		
			/// <summary>
			/// Ctrl+1 and the Ctrl+Shift tab jumps (M tree, E links, N note) work in any mode, and
			/// Ctrl+Shift combinations never reach the branches below. Outside View mode, plain
			/// keys, Ctrl+Alt, Alt+Shift and Ctrl combinations drive tree editing and saving. In
			/// View mode, F2 edits, F8 previews and Delete deletes. Most shortcuts act only when
			/// their button is enabled.
			/// </summary>
			private void FormStockAssemblyEntry_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
			{
				if (myStockAssemblyOrder == null)
				{
					return;
				}
				if (e.Control && (e.KeyCode == Keys.D1))
				{
					if (sBtnShowInstant.Visible && sBtnShowInstant.Enabled)
					{
						sBtnShowInstant.PerformClick();
						e.Handled = true;
						return;
					}
				}
				if (e.Shift && e.Control)
				{
					if (e.KeyCode == Keys.M)
					{
						if (tabControl1.SelectedTabPage != tabPageMainTree)
						{
							tabControl1.SelectedTabPage = tabPageMainTree;
						}
						treeListDetail.Focus();
						e.Handled = true;
						return;
					}
					if (e.KeyCode == Keys.E)
					{
						if (tabControl1.SelectedTabPage != tabPageExternalLink)
						{
							tabControl1.SelectedTabPage = tabPageExternalLink;
						}
						externalLinkBox1.Focus();
						e.Handled = true;
						return;
					}
					if (e.KeyCode == Keys.N)
					{
						if (tabControl1.SelectedTabPage != tabPageNote)
						{
							tabControl1.SelectedTabPage = tabPageNote;
						}
						memoEdtNote.Focus();
						e.Handled = true;
						return;
					}
				}
				else if (myStockAssemblyOrder.Action != StockAssemblyOrderAction.View)
				{
					if (!e.Shift && !e.Control && !e.Alt)
					{
						if (e.KeyCode == Keys.Insert)
						{
							AddNewTreeDetail();
							treeListDetail.Focus();
							e.Handled = true;
							return;
						}
						if (e.KeyCode == Keys.F3)
						{
							sbtnSave.PerformClick();
							e.Handled = true;
							return;
						}
						if (e.KeyCode == Keys.F8)
						{
							sbtnSavePreview.PerformClick();
							e.Handled = true;
							return;
						}
						if (e.KeyCode == Keys.F7)
						{
							sbtnSavePrint.PerformClick();
							e.Handled = true;
							return;
						}
						if (e.KeyCode == Keys.F9)
						{
							if (sBtnSearch.Enabled)
							{
								sBtnSearch.PerformClick();
								e.Handled = true;
								return;
							}
						}
						if (e.KeyCode == Keys.F12)
						{
							if (sBtnRangeSetting.Enabled)
							{
								sBtnRangeSetting.PerformClick();
								e.Handled = true;
								return;
							}
						}
						// F6 toggles focus. If no TabPage is found among the focused control's
						// ancestors, focus moves into the selected tab's main control. Otherwise
						// it goes back to the description editor.
						if (e.KeyCode == Keys.F6)
						{
							Control control = this.ActiveControl;
							while ((control != null) && !(control is TabPage))
							{
								control = control.Parent;
							}
							if (control == null)
							{
								if (tabControl1.SelectedTabPage == tabPageMainTree)
								{
									if (treeListDetail.CanFocus)
									{
										treeListDetail.Focus();
										return;
									}
								}
								else if (tabControl1.SelectedTabPage == tabPageExternalLink)
								{
									if (externalLinkBox1.CanFocus)
									{
										externalLinkBox1.Focus();
										return;
									}
								}
								else
								{
									if (memoEdtNote.CanFocus)
									{
										memoEdtNote.Focus();
										return;
									}
								}
							}
							else
							{
								if (mruEdtDescription.CanFocus)
								{
									mruEdtDescription.Focus();
									return;
								}
							}

						}
					}
					else if (e.Control && e.Alt)
					{
						if (e.KeyCode == Keys.A)
						{
							sBtnSelectAllMain.PerformClick();
							treeListDetail.Focus();
							e.Handled = true;
							return;
						}
					}
					else if (e.Alt && e.Shift)
					{
						if (e.KeyCode == Keys.Up)
						{
							if (sBtnMoveUp.Enabled)
							{
								sBtnMoveUp.PerformClick();
								e.Handled = true;
								return;
							}
						}
						else if (e.KeyCode == Keys.Down)
						{
							if (sBtnMoveDown.Enabled)
							{
								sBtnMoveDown.PerformClick();
								e.Handled = true;
								return;
							}
						}

					}
					else if (e.Control)
					{
						if (e.KeyCode == Keys.Delete)
						{
							if (sBtnRemove.Enabled)
							{
								sBtnRemove.PerformClick();
								e.Handled = true;
								return;
							}
						}
						if (e.KeyCode == Keys.Insert)
						{
							InsertTreeDetailBefore();
							treeListDetail.Focus();
							e.Handled = true;
							return;
						}
						if (e.KeyCode == Keys.Z)
						{
							if (sBtnUndoTree.Enabled)
							{
								sBtnUndoTree.PerformClick();
								e.Handled = true;
								return;
							}
						}
						if (e.KeyCode == Keys.F)
						{
							// The further-description handler is called directly, with null event
							// args.
							repBtnedtFurtherDesc_ButtonPressed(repBtnedtFurtherDesc, null);
							e.Handled = true;
							return;
						}
					}
				}
				else
				{
					if (e.KeyCode == Keys.F2)
					{
						if (sbtnEdit.Enabled)
						{
							sbtnEdit.PerformClick();
							e.Handled = true;
							return;
						}
					}
					else if (e.KeyCode == Keys.F8)
					{
						if (btnPreview.Enabled)
						{
							btnPreview.PerformClick();
							e.Handled = true;
							return;
						}
					}
					else if (e.KeyCode == Keys.Delete)
					{
						if (sbtnDelete.Enabled)
						{
							sbtnDelete.PerformClick();
							e.Handled = true;
							return;
						}
					}
				}
			}

			/// <summary>
			/// Skipped entirely while mySkipExecuteFormActivated is set. Each activation reapplies
			/// the item code lookup mode. Lookups are refreshed on a return after deactivation, and
			/// the first activation focuses the description.
			/// </summary>
			private void FormStockAssemblyEntry_Activated(object sender, EventArgs e)
			{
				if (mySkipExecuteFormActivated)
				{
                    return;
                }
                SetUseLookupEditToInputItemCode();
                if (myHasDeactivated)
                {
                    RefreshLookupEdit();
                }
                else
                {
                    FocusFirstControl();
                }
            }

		#region Command Cancel Doc

			/// <summary>
			/// Toggles the cancelled state using the same rights pattern with the CANCEL rights.
			/// Both the confirm text and the action depend on the current Cancelled flag. On
			/// success the change is logged and control states are refreshed.
			/// </summary>
			private void btnCancelDoc_Click(object sender, EventArgs e)
			{
				if (!myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_CANCEL", this))
				{
					return;
				}

				if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myStockAssemblyOrder.PrintCount > 0 
					&& !myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.AccessRightString_CancelPrintedAssemblyOrder)))
				{
					return;
				}

				string str;
				if (myStockAssemblyOrder.Cancelled)
				{
					str = Localizer.GetString(StockAssemblyOrderStringId.ConfirmMessage_UncancelStockAssemblyOrderAction, myStockAssemblyOrder.DocNo); 
				}
				else
				{
					str = Localizer.GetString(StockAssemblyOrderStringId.ConfirmMessage_CancelStockAssemblyOrderAction, myStockAssemblyOrder.DocNo); 
				}
				if (AppMessage.ShowConfirmMessage(str))
				{
					DisableAutoSave();
					try
					{
						if (myStockAssemblyOrder.Cancelled)
						{
							myStockAssemblyOrder.UncancelDocument(myStockAssemblyOrder.Command.UserAuthentication.LoginUserID);
							CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "AO", myStockAssemblyOrder.DocKey, 0, Localizer.GetString(StockAssemblyOrderString.UncancelStockAssemblyOrder, myStockAssemblyOrder.Command.UserAuthentication.LoginUserID, myStockAssemblyOrder.DocNo.ToString()), "");
						}
						else
						{
							myStockAssemblyOrder.CancelDocument(myStockAssemblyOrder.Command.UserAuthentication.LoginUserID);
							CYDETOR.TelroNex.ActivityStream.Activity.Log(this.myDBSetting, "AO", myStockAssemblyOrder.DocKey, 0, Localizer.GetString(StockAssemblyOrderString.CancelStockAssemblyOrder, myStockAssemblyOrder.Command.UserAuthentication.LoginUserID, myStockAssemblyOrder.DocNo.ToString()), "");
						}
						SetControlState();
					}
					catch (DBConcurrencyException)
					{
						DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "ASMOrder", myStockAssemblyOrder.DocKey);
					}
					catch (AppException exception)
					{
						AppMessage.ShowErrorMessage(this, exception.Message);
					}
					finally
					{
						EnableAutoSave();
					}
				}
			}

		#endregion

			/// <summary>
			/// The window caption is refreshed whenever the document number changes.
			/// </summary>
			private void txtEdtStockAssemblyNo_EditValueChanged(object sender, EventArgs e)
			{
				SetWindowCaption();
			}

			/// <summary>
			/// Reloads the inquiry panel for the focused node's displayed item code and its base
			/// UOM. It does nothing when the tree is empty or nothing is focused.
			/// </summary>
			private void ucInquiryTreeReload()
			{
				if ((treeListDetail.FocusedNode == null) || (treeListDetail.Nodes.Count == 0))
				{
					return;
				}

				myLastInquiryItemCode = treeListDetail.FocusedNode.GetDisplayText("ItemCode");
				myLastInquiryUOM = myStockHelper.GetBaseUOM(myLastInquiryItemCode);
				
				ReloadInquiryUserControl();
			}

			/// <summary>
			/// Same reload as above, but driven by the assembly item lookup's text.
			/// </summary>
			private void ucInquiryReloadAssemblyItem()
			{
				myLastInquiryItemCode = luAssemblyItem.Text;
				myLastInquiryUOM = myStockHelper.GetBaseUOM(myLastInquiryItemCode);				
				
				ReloadInquiryUserControl();
			}

			/// <summary>
			/// Ends the current edit on the description editor's binding manager, pushing pending
			/// header input into the master row, then updates the tree list. A DataException is
			/// shown rather than rethrown, so callers such as Save continue afterwards.
			/// </summary>
			private void AcceptEdit()
			{
				try
				{
					if (mruEdtDescription != null && ((DevExpress.XtraEditors.BaseEdit)mruEdtDescription).BindingManager != null)
					{
						((DevExpress.XtraEditors.BaseEdit)mruEdtDescription).BindingManager.EndCurrentEdit();
					}
					UpdateTreeList();
				}
				catch (DataException exception)
				{
					AppMessage.ShowErrorMessage(exception.Message);
				}
			}

			/// <summary>
			/// Returns "" when no details are selected. Otherwise the XML embeds the schema, so a
			/// reader can rebuild the columns and types with ReadXml.
			/// </summary>
			private string GetSelectedDetailsXml()
			{
				DataSet ds = GetSelectedDetailsDataSet();
				if (ds == null)
				{
					return "";
				}
				else
				{
					System.IO.StringWriter writer = new System.IO.StringWriter();
					ds.WriteXml(writer, XmlWriteMode.WriteSchema);
					return writer.ToString();    
				}
			}
	}
}
