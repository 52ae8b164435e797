/*
 * Runs the save, edit, cancel, delete and close actions of a stock write-off entry form, and maps
 * keyboard shortcuts to the form's buttons and tabs. Save follows a fixed order: it stops early
 * for a missing or view-only document, ends the pending edit, runs the BeforeSave script hooks on
 * the form and on the document, removes a blank trailing grid row, validates, writes, and then
 * prints or previews if asked. Save, cancel and delete each run between DisableAutoSave and
 * EnableAutoSave. Each sends a DBConcurrencyException to a document-edit helper and shows an
 * AppException as an error message. Closing asks whether to save a modified document, calls Save
 * with the Close action, and once the close goes ahead runs the OnFormClosed hooks before Cleanup
 * releases the document, undo trackers, timers and item search form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Utils;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Stock.StockWriteOff;
using CYDETOR.TelroNex.SerialNumber2;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Stock.StockWriteOff {
	public partial class FormStockWriteOffEntry : DevExpress.XtraEditors.XtraForm {

		#region Private/Internal Methods

		/// <summary>
		/// Returns true only when the try block runs to its end. Early exits and caught exceptions
		/// return false. The returns inside the try still pass through finally, which reattaches
		/// the serial-number handler and turns autosave back on. A document with no changes skips
		/// validation and the write, but it still goes on to printing and returns true.
		/// </summary>
		private bool Save(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction) {
			if (( myStockWriteOff == null )) {
				return false;
			}
			if (( myStockWriteOff.Action == StockWriteOffAction.View )) {
				return false;
			}

			// Save, cancel and delete each disable autosave while they work, so a save that starts
			// inside one of them stops here.
			if (( IsAutoSaveDisabled() )) {
				return false;
			}

			// This runs before any hook fires or autosave is disabled, so leaving here needs no
			// cleanup.
			if (( EndDocumentEdit() == false )) {
				return false;
			}

			System.Windows.Forms.Application.DoEvents();
			bool saveSuccess = false;

			DisableAutoSave();
			// While myIsBeforeStartDate is set, the serial-number mismatch confirmation is
			// detached for this save and reattached in finally. The -= and += must stay paired, or
			// the handler would be lost or attached twice.
			if (( myIsBeforeStartDate )) {
				myStockWriteOff.ConfirmSerialNumberQuantityNotMatchEvent -= new CYDETOR.TelroNex.Invoicing.ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
			}


			try {
				FormBeforeSaveEventArgs args = new FormBeforeSaveEventArgs(this, myStockWriteOff);
				// Both hooks get the same args object, the form-level hook first, so the
				// document-level script sees whatever the form script changed.
				myScriptObject.RunMethod("BeforeSave", new System.Type[] {args.GetType()}, new object[] {args});
				myStockWriteOff.ScriptObject.RunMethod("BeforeSave", new System.Type[] {args.GetType()}, new object[] {args});

				if (( myStockWriteOff.IsModified() )) {
					// Only the last grid row is checked. It is deleted when it has no item code,
					// an empty description and a zero subtotal, for example a new row that was
					// added but never filled in.
					if (( gridViewStockDetail.RowCount > 0 )) {
						System.Data.DataRow lastRow = gridViewStockDetail.GetDataRow(gridViewStockDetail.RowCount - 1);
						if (( lastRow != null )) {
							if (( ( ( ( lastRow["ItemCode"] is DBNull ) 
										&& ( lastRow["Description"].ToString().Length == 0 ) ) 
										&& ( CYDETOR.Data.Convert.ToDecimal(lastRow["SubTotal"]) == 0 ) ) )) {
								lastRow.Delete();
							}

						}

					}


					// Checks the required user-defined fields on the master and detail tables.
					// Only the rows from GetValidDetailRows are passed as details.
					if (( WinForms.FormHelper.ValidateUDFRequiredPropertyForItemCodeBase(myDBSetting, myStockWriteOff.DataTableMaster, myStockWriteOff.DataTableDetail, "WOFF", "WOFFDTL", tabControl1, myStockWriteOff.GetValidDetailRows(), gridViewStockDetail) == false )) {
						return false;
					}

					// RowCount is read after the blank trailing row was deleted. A document whose
					// only row was blank therefore asks this confirmation, and declining it
					// cancels the save.
					if (( gridViewStockDetail.RowCount == 0 )) {
						if (( CYDETOR.Application.AppMessage.ShowConfirmMessage(this, CYDETOR.Localization.Localizer.GetString(StockWriteOffStringId.Code_Confirm), CYDETOR.Localization.Localizer.GetString(StockWriteOffStringId.ConfirmMessage_NoDetailItemWasSpecified)) == false )) {
							return false;
						}

					}

					if (( ItemBatchHelper.CheckEmptyItemBatch(myDBSetting, myStockWriteOff.DataTableDetail) == false )) {
						return false;
					}


					var itemCtl = CYDETOR.TelroNex.Invoicing.ItemController.Create(myDBSetting);

					StockWriteOffValidateItemQtyEventArgs validateItemQtyArgs = new StockWriteOffValidateItemQtyEventArgs(myStockWriteOff);
					// A script that sets Handled replaces the built-in backorder quantity check.
					// The save stops only when Handled is left false and that check fails.
					myStockWriteOff.ScriptObject.RunMethod("OnValidateItemQty", new System.Type[] {validateItemQtyArgs.GetType()}, new object[] {validateItemQtyArgs});
					if (( ( validateItemQtyArgs.Handled == false ) 
								&& ( itemCtl.ValidateBackorderQuantity(myStockWriteOff.DataTableMaster, myStockWriteOff.DataTableDetail, "WO") == false ) )) {
						return false;
					}


					// This is the only database write in Save; a DBConcurrencyException from it is
					// caught below. The MRU entries are stored only after the write succeeds.
					myStockWriteOff.Save();

					myMRUHelper.SaveMRUItems();
				}


				// The Close action never prints. For the other actions, PrintPreviewAfterSave acts
				// only on SaveAndPrintPreview or SaveAndPrint.
				if (( saveAction != CYDETOR.TelroNex.Document.SaveDocumentAction.Close )) {
					PrintPreviewAfterSave(saveAction);
				}


				// Set after printing, so an AppException or concurrency error from the write or
				// the report leaves the result false.
				saveSuccess = true;
			} catch (System.Data.DBConcurrencyException) {
				CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "WOFF", myStockWriteOff.DocKey);
			} catch (CYDETOR.Application.AppException ex) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
			} finally {
				if (( myIsBeforeStartDate )) {
					myStockWriteOff.ConfirmSerialNumberQuantityNotMatchEvent += new CYDETOR.TelroNex.Invoicing.ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
				}

				EnableAutoSave();
			}

			return saveSuccess;
		}

		/// <summary>
		/// Builds the report description from the document number, the print and export right
		/// codes, and the "WO" document type. The "WOFF" table name is passed for updating the
		/// print count. Because of &amp;&amp;, CheckPrintedDocument runs only after the base
		/// preview or print right is granted, so a user without the base right is never asked about
		/// the printed-document right. Printing goes straight to PrintReport without the preview
		/// hooks.
		/// </summary>
		private void PrintPreviewAfterSave(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction) {
			ReportInfo reportInfo = new ReportInfo(CYDETOR.Localization.Localizer.GetString(StockWriteOffString.StockWriteOff, myStockWriteOff.DocNo), "STK_WOFF_DOC_REPORT_PRINT", "STK_WOFF_DOC_REPORT_EXPORT", "");
			reportInfo.DocType = "WO";
			reportInfo.DocKey = myStockWriteOff.DocKey;
			reportInfo.UpdatePrintCountTableName = "WOFF";

			if (( saveAction == CYDETOR.TelroNex.Document.SaveDocumentAction.SaveAndPrintPreview )) {
				if (( ( myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PREVIEW", this) 
							&& ( CheckPrintedDocument(saveAction) == true ) ) )) {
					// These checks are attached only on the preview path, where the user can still
					// print or export from the preview window.
					reportInfo.CheckBeforePrintEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforePrint);
					reportInfo.CheckBeforeExportEvent += new CYDETOR.TelroNex.Report.CheckBeforeEventHandler(CheckBeforeExport);
					BeforePreviewDocumentEventArgs args = new BeforePreviewDocumentEventArgs(reportInfo.EmailAndFaxInfo, reportInfo.DocKey, myDBSetting);
					myScriptObject.RunMethod("BeforePreviewDocument", new System.Type[] {args.GetType()}, new object[] {args});
					myStockWriteOff.ScriptObject.RunMethod("BeforePreviewDocument", new System.Type[] {args.GetType()}, new object[] {args});
					// The hook arguments are kept in Tag so the report side can read what the
					// scripts set.
					reportInfo.Tag = args;
					if (( args.AllowPreview )) {
						CYDETOR.TelroNex.Report.ReportTool.PreviewReport("Stock Write Off Document", myStockWriteOff.Command.GetReportDataSource(myStockWriteOff.DocKey), myDBSetting, true, true, myStockWriteOff.Command.ReportOption, reportInfo);
					}

				}

			} else if (( saveAction == CYDETOR.TelroNex.Document.SaveDocumentAction.SaveAndPrint 
						&& ( myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PRINT", this) 
						&& ( CheckPrintedDocument(saveAction) == true ) ) )) {

				CYDETOR.TelroNex.Report.ReportTool.PrintReport("Stock Write Off Document", myStockWriteOff.Command.GetReportDataSource(myStockWriteOff.DocKey), myDBSetting, true, myStockWriteOff.Command.ReportOption, reportInfo);
			}

		}

		/// <summary>
		/// Returns false only when all three hold: printed-document rights are enabled, PrintCount
		/// is above zero, and the user lacks the matching right. The matching right is the
		/// printed-preview right for SaveAndPrintPreview and the printed-print right for any other
		/// action. For example, with PrintCount 0 the result is true whatever the policy.
		/// </summary>
		private bool CheckPrintedDocument(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction) {
			if (( CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight )) {
				if (( myStockWriteOff.PrintCount > 0 )) {
					if (( saveAction == CYDETOR.TelroNex.Document.SaveDocumentAction.SaveAndPrintPreview )) {
						if (( myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PREVIEW", this, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.AccessRightPreviewPrintedDocument)) == false )) {
							return false;
						}

					} else if (( myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_PRINT", this, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.AccessRightPrintPrintedDocument)) == false )) {

						return false;
					}

				}

			}

			return true;
		}


		/// <summary>
		/// Calls three hooks in turn: the form script, the document script with the plain form
		/// args, and a document script overload that takes the sender plus the header panel, grid
		/// and tab control, so a script can change those controls. Does nothing while there is no
		/// document.
		/// </summary>
		private void SwitchToEditMode() {
			if ( myStockWriteOff != null ) {
				FormEventArgs eventArgs = new FormEventArgs(this, myStockWriteOff);
				myScriptObject.RunMethod("OnSwitchToEditMode", new System.Type[] {eventArgs.GetType()}, new object[] {eventArgs});
				myStockWriteOff.ScriptObject.RunMethod("OnSwitchToEditMode", new System.Type[] {eventArgs.GetType()}, new object[] {eventArgs});
				CYDETOR.TelroNex.Stock.StockWriteOff.FormEventArgs argsUDF = new CYDETOR.TelroNex.Stock.StockWriteOff.FormEventArgs(myStockWriteOff, panelHeader, myGridControl, tabControl1);
				myStockWriteOff.ScriptObject.RunMethod("OnSwitchToEditMode", new System.Type[] {typeof(object), argsUDF.GetType()}, new object[] {this, argsUDF});
			}

		}

		/// <summary>
		/// DeleteSelectedRows, MoveUp and MoveDown are run by the button handlers below through
		/// ExecuteWithPauseUndo.
		/// </summary>
		private void DeleteSelectedRows() {
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.DeleteSelectedRows(gridViewStockDetail);
		}

		private void MoveUp() {
			CYDETOR.XtraUtils.GridViewUtils.MoveUp(gridViewStockDetail);
		}

		private void MoveDown() {
			CYDETOR.XtraUtils.GridViewUtils.MoveDown(gridViewStockDetail);
		}

		/// <summary>
		/// SetUseLookupEditToInputItemCode runs on every activation unless
		/// mySkipExecuteFormActivated is set. Once myHasDeactivated is set, later activations only
		/// refresh the lookups and keep the current focus, instead of moving focus to the first
		/// control.
		/// </summary>
		private void FormStockWriteOffEntry_Activated(object sender, EventArgs e) {
			if (mySkipExecuteFormActivated) {
				return;
			}

			SetUseLookupEditToInputItemCode();

			if (myHasDeactivated) {
				RefreshLookupEdit();
				return;
			}

			FocusFirstControl();
		}

		/// <summary>
		/// Ctrl+1 and the Ctrl+Shift tab shortcuts (M, H, E, N) work in every mode. Unmodified keys
		/// and the Ctrl+Alt, Alt+Shift and Ctrl combinations are handled only when the document is
		/// not in View, and View mode uses F2, F7, F8 and Delete instead. The branches form one
		/// else-if chain, so a Ctrl+Shift key never reaches the editing shortcuts.
		/// </summary>
		private void FormStockWriteOffEntry_KeyDown(object sender, KeyEventArgs e) {
			if (( myStockWriteOff == null )) {
				return;
			}

			// If the instant-info button is hidden or disabled, Ctrl+1 is not handled here and
			// falls through to the checks below.
			if (( ( ( e.Control && ( e.KeyCode == System.Windows.Forms.Keys.D1 ) ) 
						&& ( sbtnShowInstantInfo.Visible && sbtnShowInstantInfo.Enabled ) ) )) {
				sbtnShowInstantInfo.PerformClick();
				e.Handled = true;
				return;

			} else if (( e.Shift && e.Control )) {

				if (( e.KeyCode == System.Windows.Forms.Keys.M )) {

					if (( tabControl1.SelectedTabPage != tabPageMain )) {
						tabControl1.SelectedTabPage = tabPageMain;
					}

					myGridControl.Focus();
					e.Handled = true;
					return;

				} else if (( e.KeyCode == System.Windows.Forms.Keys.H )) {

					if (( tabControl1.SelectedTabPage != tabPageMoreHeader )) {
						tabControl1.SelectedTabPage = tabPageMoreHeader;
					}

					mruEdtRemark1.Focus();
					e.Handled = true;
					return;

				} else if (( e.KeyCode == System.Windows.Forms.Keys.E )) {

					if (( tabControl1.SelectedTabPage != tabPageExternalLink )) {
						tabControl1.SelectedTabPage = tabPageExternalLink;
					}

					externalLinkBox1.Focus();
					e.Handled = true;
					return;

				} else if (( e.KeyCode == System.Windows.Forms.Keys.N )) {

					if (( tabControl1.SelectedTabPage != tabPageNote )) {
						tabControl1.SelectedTabPage = tabPageNote;
					}

					memoEdtNote.Focus();
					e.Handled = true;
					return;
				}

			} else if (( myStockWriteOff.Action != StockWriteOffAction.View )) {

				// F3, F8 and F7 click the save, save-and-preview and save-and-print buttons, so
				// these keys go through the same handlers as the mouse.
				if (( ( ( ( e.Shift == false ) 
							&& ( e.Control == false ) ) 
							&& ( e.Alt == false ) ) )) {

					if (( e.KeyCode == System.Windows.Forms.Keys.Insert )) {

						AddNewDetail();
						myGridControl.Focus();
						e.Handled = true;
						return;

					} else if (( e.KeyCode == System.Windows.Forms.Keys.F3 )) {

						sbtnSave.PerformClick();
						e.Handled = true;
						return;

					} else if (( e.KeyCode == System.Windows.Forms.Keys.F8 )) {

						sbtnSavePreview.PerformClick();
						e.Handled = true;
						return;

					} else if (( e.KeyCode == System.Windows.Forms.Keys.F7 )) {

						sbtnSavePrint.PerformClick();
						e.Handled = true;
						return;

					} else if (( ( e.KeyCode == System.Windows.Forms.Keys.F9 ) 
								&& sbtnItemSearch.Enabled )) {

						sbtnItemSearch.PerformClick();
						e.Handled = true;
						return;

					} else if (( ( e.KeyCode == Keys.F12 ) 
								&& sbtnRangeSet.Enabled )) {
						sbtnRangeSet.PerformClick();
						e.Handled = true;
						return;
					} else if (( e.KeyCode == System.Windows.Forms.Keys.F6 )) {

						// F6 moves focus between the header and the tabs. It walks up the parents
						// of the focused control looking for a tab page. If there is none, focus
						// is outside the tabs and moves into the selected tab's main control;
						// otherwise it goes back to the description field. This branch does not
						// set Handled.
						System.Windows.Forms.Control pageControl = ActiveControl;
						while (( ( !( pageControl is DevExpress.XtraTab.XtraTabPage ) 
									&& ( pageControl != null ) ) )) {
							pageControl = pageControl.Parent;
						}


						if (( pageControl == null )) {
							if (tabControl1.SelectedTabPage == tabPageMain) {
								if (( myGridControl.CanFocus )) {
									myGridControl.Focus();
								}


							} else if (tabControl1.SelectedTabPage == tabPageMoreHeader) {
								if (( mruEdtRemark1.CanFocus )) {
									mruEdtRemark1.Focus();
								}


							} else if (tabControl1.SelectedTabPage == tabPageExternalLink) {
								if (( externalLinkBox1.CanFocus )) {
									externalLinkBox1.Focus();
								}


							} else {
								if (( memoEdtNote.CanFocus )) {
									memoEdtNote.Focus();
								}

							}

						} else {
							if (( mruEdtDescription.CanFocus )) {
								mruEdtDescription.Focus();
							}

						}

					}

				} else if (( e.Control && e.Alt )) {

					if (( e.KeyCode == System.Windows.Forms.Keys.A )) {
						gridViewStockDetail.SelectAll();
						myGridControl.Focus();
						e.Handled = true;
						return;
					}

				} else if (( e.Alt && e.Shift )) {

					if (( e.KeyCode == System.Windows.Forms.Keys.Up )) {
						if (( sbtnUp.Enabled )) {
							sbtnUp.PerformClick();
							e.Handled = true;
							return;
						}

					} else if (( ( e.KeyCode == System.Windows.Forms.Keys.Down ) 
								&& sbtnDown.Enabled )) {

						sbtnDown.PerformClick();
						e.Handled = true;
						return;
					}

				} else if (( e.Control )) {

					if (( ( e.KeyCode == System.Windows.Forms.Keys.Delete ) 
								&& sbtnDeleteDTL.Enabled )) {
						sbtnDeleteDTL.PerformClick();
						e.Handled = true;
						return;

					} else if (( e.KeyCode == System.Windows.Forms.Keys.Insert )) {

						InsertDetailBefore();
						myGridControl.Focus();
						e.Handled = true;
						return;

					} else if (( ( e.KeyCode == System.Windows.Forms.Keys.Z ) 
								&& sbtnUndo.Enabled )) {
						sbtnUndo.PerformClick();
						e.Handled = true;
						return;

					} else if (( e.KeyCode == System.Windows.Forms.Keys.F )) {
						// Calls the further-description button handler directly with null event
						// args, so that handler must not depend on its args.
						repositoryItemButtonEditFurtherDescription_ButtonPressed(repItemBtnEdt_FurtherDescription, null);
						e.Handled = true;
						return;
					}
				}

			} else {

				// The same keys mean something else here: F8 and F7 click the plain preview and
				// print buttons, not the save variants.
				if (( ( e.KeyCode == System.Windows.Forms.Keys.F2 ) 
							&& sbtnEdit.Enabled )) {
					sbtnEdit.PerformClick();
					e.Handled = true;
					return;

				} else if (( ( e.KeyCode == System.Windows.Forms.Keys.F8 ) 
							&& btnPreview.Enabled )) {
					btnPreview.PerformClick();
					e.Handled = true;
					return;

				} else if (( ( e.KeyCode == System.Windows.Forms.Keys.F7 ) 
							&& btnPrint.Enabled )) {
					btnPrint.PerformClick();
					e.Handled = true;
					return;

				} else if (( ( e.KeyCode == System.Windows.Forms.Keys.Delete ) 
							&& sbtnDelete.Enabled )) {
					sbtnDelete.PerformClick();
					e.Handled = true;
				}

			}

		}


		/// <summary>
		/// For these six columns the cell shows the data row's stored value as text, replacing the
		/// text the grid computed. A DBNull value shows as an empty string.
		/// </summary>
		private void gridViewStockDetail_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
			System.Data.DataRow row = gridViewStockDetail.GetDataRow(e.RowHandle);
			if (( row != null )) {
				foreach (string colName in new string[] {"ItemCode", "UOM", "Location", "ProjNo", "DeptNo", "BatchNo"}) {
					if (( e.Column.FieldName == colName )) {
						e.DisplayText = row[colName].ToString();
						return;
					}
				}
			}
		}

		/// <summary>
		/// One button toggles the state: a cancelled document is uncancelled, otherwise it is
		/// cancelled. The cancel right is checked first. The printed-cancel right is checked only
		/// when printed-document rights are enabled and PrintCount is above zero. The activity
		/// entry and SetControlState run only after the document call succeeds.
		/// </summary>
		private void btnCancelDoc_Click(object sender, EventArgs e) {
			if (( myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_CANCEL", this) == false )) {
				return;
			}

			if (( CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight )) {
				if (( myStockWriteOff.PrintCount > 0 )) {
					if (( myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_CANCEL", this, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.AccessRightCancelPrintedDocument)) == false )) {
						return;
					}

				}

			}

			string msg;
			if (( myStockWriteOff.Cancelled )) {
				msg = CYDETOR.Localization.Localizer.GetString(StockWriteOffStringId.ConfirmMessage_UncancelStockWriteOffAction, myStockWriteOff.DocNo);
			} else {
				msg = CYDETOR.Localization.Localizer.GetString(StockWriteOffStringId.ConfirmMessage_CancelStockWriteOffAction, myStockWriteOff.DocNo);
			}

			if (( CYDETOR.Application.AppMessage.ShowConfirmMessage(msg) )) {
				DisableAutoSave();
				try {
					if (( myStockWriteOff.Cancelled )) {
						myStockWriteOff.UncancelDocument(myUserAuthentication.LoginUserID);
						CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "WO", myStockWriteOff.DocKey, 0L, CYDETOR.Localization.Localizer.GetString(StockWriteOffString.UncancelStockWriteOff, myUserAuthentication.LoginUserID, myStockWriteOff.DocNo.ToString()), "");
					} else {
						myStockWriteOff.CancelDocument(myUserAuthentication.LoginUserID);
						CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "WO", myStockWriteOff.DocKey, 0L, CYDETOR.Localization.Localizer.GetString(StockWriteOffString.CancelStockWriteOff, myUserAuthentication.LoginUserID, myStockWriteOff.DocNo.ToString()), "");

					}

					SetControlState();
				} catch (System.Data.DBConcurrencyException) {
					CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "WOFF", myStockWriteOff.DocKey);
				} catch (CYDETOR.Application.AppException ex) {
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
				} finally {
					EnableAutoSave();
				}
			}

		}


		/// <summary>
		/// timer2 is stopped while the modal search is open and started again afterwards, even when
		/// the dialog is not confirmed. The search form is created on first use and reused until
		/// Cleanup disposes it.
		/// </summary>
		private void ItemSearch() {
			timer2.Stop();

			if (( myFormItemSearch == null )) {
				myFormItemSearch = new FormItemSearch(myDBSetting, CYDETOR.TelroNex.Stock.Item.Action.Find);
			}


			myFormItemSearch.ShowDialog(this);

			if (myFormItemSearch.DialogResult == System.Windows.Forms.DialogResult.OK) {
				// Holds the Seq of the last row added, so it stays -1 when the result list is
				// empty and no row is selected.
				int seq = -1;

				// Grid updates and detail loading are suspended for the whole batch. The finally
				// block ends both even if a hook throws partway through.
				gridViewStockDetail.BeginUpdate();
				myStockWriteOff.BeginLoadDetailData();
				try {
					foreach (CYDETOR.TelroNex.Stock.Item.StockItemListElement itemObj in myFormItemSearch.ResultList) {
						StockWriteOffDetail newDtl = myStockWriteOff.AddDetail();
						newDtl.ItemCode = itemObj.ItemCode;
						newDtl.UOM = itemObj.UOM;
						// Description, further description and cost are copied only when they are
						// not DBNull, so the new row keeps its own defaults for the missing ones.
						if (itemObj.Description != System.DBNull.Value) {
							newDtl.Description = (CYDETOR.Data.DBString)itemObj.Description.ToString();
						}

						if (itemObj.FurtherDescription != System.DBNull.Value) {
							newDtl.FurtherDescription = (CYDETOR.Data.DBString)itemObj.FurtherDescription.ToString();
						}

						if (itemObj.Cost != System.DBNull.Value) {
							newDtl.UnitCost = itemObj.Cost;
						}

						// Every added row takes the user's main location. After that,
						// OnRecalculateDetail lets the script adjust the row.
						newDtl.Location = (CYDETOR.Data.DBString)myUserAuthentication.MainLocation;
						StockWriteOffRecalculateDetailEventArgs args = new StockWriteOffRecalculateDetailEventArgs(myDBSetting, newDtl.Row);
						myStockWriteOff.ScriptObject.RunMethod("OnRecalculateDetail", new System.Type[] {args.GetType()}, new object[] {args});
						seq = newDtl.Seq;
					}

				} finally {
					myStockWriteOff.EndLoadDetailData();
					gridViewStockDetail.EndUpdate();
				}

				if (seq > -1) {
					CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gridViewStockDetail, seq);
				}

			}


			timer2.Start();
		}

		/// <summary>
		/// Detail deletes and moves run through ExecuteWithPauseUndo, the same wrapper the item
		/// search uses.
		/// </summary>
		private void sbtnDeleteDTL_Click(object sender, EventArgs e) {
			ExecuteWithPauseUndo(new MethodInvoker(DeleteSelectedRows));
		}

		private void sbtnDown_Click(object sender, EventArgs e) {
			ExecuteWithPauseUndo(new MethodInvoker(MoveDown));
		}

		/// <summary>
		/// Checks the edit right, then the printed-edit right when printed-document rights are
		/// enabled and the document has been printed. If Edit throws an AppException, the error is
		/// shown and the form stays in its current state. On success, SetControlState runs before
		/// SwitchToEditMode, so the hooks see the controls already set for editing.
		/// </summary>
		private void btnEdit_Click(object sender, EventArgs e) {
			if (( myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_EDIT", this) == false )) {
				return;
			}

			if (( CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight )) {
				if (( myStockWriteOff.PrintCount > 0 )) {
					if (( myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_EDIT", this, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.AccessRightEditPrintedDocument)) == false )) {
						return;
					}

				}

			}

			try {
				myStockWriteOff.Edit();
				Activity.Log(myDBSetting, "WO", myStockWriteOff.DocKey, 0L, Localizer.GetString(StockWriteOffString.EditedStockWriteOff, myUserAuthentication.LoginUserID, myStockWriteOff.DocNo.ToString()), "");
			} catch (CYDETOR.Application.AppException ex) {
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
				return;
			}

			SetControlState();
			SwitchToEditMode();
		}

		private void sbtnUp_Click(object sender, EventArgs e) {
			ExecuteWithPauseUndo(new MethodInvoker(MoveUp));
		}



		/// <summary>
		/// Follows the same right checks as edit and cancel, then asks for confirmation. After a
		/// successful delete it shows a message and calls Close, which runs the closing handler. A
		/// concurrency error during delete uses the delete-specific helper.
		/// </summary>
		private void btnDelete_Click(object sender, EventArgs e) {
			if (( myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DELETE", this) == false )) {
				return;
			}

			if (( CYDETOR.TelroNex.SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight )) {
				if (( myStockWriteOff.PrintCount > 0 )) {
					if (( myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_PRINTED_DELETE", this, CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.BaseStringId.AccessRightDeletePrintedDocument)) == false )) {
						return;
					}

				}

			}


			if (( CYDETOR.Application.AppMessage.ShowConfirmMessage(CYDETOR.Localization.Localizer.GetString(StockWriteOffStringId.ConfirmMessage_DeleteStockWriteOff, myStockWriteOff.DocNo)) )) {
				DisableAutoSave();
				try {
					myStockWriteOff.Delete();

					CYDETOR.Application.AppMessage.ShowMessage(this, CYDETOR.Localization.Localizer.GetString(StockWriteOffStringId.ShowMessage_DeleteSuccessfully));
					Close();
				} catch (System.Data.DBConcurrencyException) {
					CYDETOR.TelroNex.Document.DocumentEditHelper.HandleDBConcurrencyExceptionWhenDeleteDocument();
				} catch (CYDETOR.Application.AppException ex) {
					CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
				} finally {
					EnableAutoSave();
				}
			}

		}

		/// <summary>
		/// Asks about saving only when the document is not in View, the form is visible and
		/// mySaveInKIV is false. Yes closes only if Save with the Close action succeeds, No closes
		/// and drops the changes, and any other answer keeps the form open. An unmodified document
		/// closes without asking.
		/// </summary>
		private void FormStockWriteOffEntry_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
			if (( myStockWriteOff == null )) {
				return;
			}

			if (( ( ( myStockWriteOff.Action != StockWriteOffAction.View ) 
						&& this.Visible ) 
						&& ( mySaveInKIV == false ) )) {
				// If the pending edit cannot be committed, the method returns here. The close is
				// then cancelled, so the form stays open.
				if (( EndDocumentEdit() == false )) {
					e.Cancel = true;
					return;
				}


				if (( myStockWriteOff.IsModified() )) {
					// Brings the form to the front before the modal save prompt appears.
					this.Activate();
					System.Windows.Forms.DialogResult response = CYDETOR.Application.AppMessage.ShowConfirmSaveChangesMessage();
					switch (response) {
						case System.Windows.Forms.DialogResult.Yes:
							e.Cancel = ( Save(CYDETOR.TelroNex.Document.SaveDocumentAction.Close) == false );
							break;
						case System.Windows.Forms.DialogResult.No:
							e.Cancel = false;
							break;
						default:
							e.Cancel = true;
							break;
					}
				}

			}


			// The OnFormClosed hooks and Cleanup run only when the close is going ahead. A close
			// cancelled here or by another handler leaves the document and the form intact.
			if (( e.Cancel == false )) {
				FormClosedEventArgs eventArgs = new FormClosedEventArgs(this, myStockWriteOff);
				myScriptObject.RunMethod("OnFormClosed", new System.Type[] {eventArgs.GetType()}, new object[] {eventArgs});
				myStockWriteOff.ScriptObject.RunMethod("OnFormClosed", new System.Type[] {eventArgs.GetType()}, new object[] {eventArgs});
				CYDETOR.TelroNex.Stock.StockWriteOff.FormClosedEventArgs argsUDF = new CYDETOR.TelroNex.Stock.StockWriteOff.FormClosedEventArgs(myStockWriteOff, panelHeader, myGridControl, tabControl1);
				myStockWriteOff.ScriptObject.RunMethod("OnFormClosed", new System.Type[] {typeof(object), argsUDF.GetType()}, new object[] {this, argsUDF});
				Cleanup();
			}

		}

		/// <summary>
		/// The timers are stopped first so no tick runs during teardown. Local settings are saved
		/// and the temporary document deleted only while the form is visible. The temporary
		/// document is kept in View mode or when mySaveInKIV is set.
		/// </summary>
		private void Cleanup() {
			timer1.Enabled = false;
			timer2.Enabled = false;

			if (Visible) {
				SaveLocalSetting();

				if (( mySaveInKIV == false 
							&& ( myStockWriteOff.Action != StockWriteOffAction.View ) )) {
					try {
						DeleteTempDocument();
					} catch (System.Exception ex) {
						// A failure to delete the temporary document is only logged, so the rest
						// of the teardown still runs.
						CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
					}
				}

			}


			// The delegates are unlinked before the document is prepared for disposal, and the
			// field is cleared so later code sees no document.
			if (myStockWriteOff != null) {
				UnlinkDelegate();
				myStockWriteOff.PrepareForDispose();
				myStockWriteOff = null;
			}


			// The grid source and all control bindings are cleared after the document is released.
			myGridControl.DataSource = null;
			CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);

			// Each undo tracker's CanUndoChanged handler is removed before the tracker is
			// disposed.
			if (myMasterRecordUndo != null) {
				myMasterRecordUndo.CanUndoChanged -= new System.EventHandler(myMasterRecordUndo_CanUndoChanged);
				myMasterRecordUndo.Dispose();
				myMasterRecordUndo = null;
			}


			if (myDetailRecordUndo != null) {
				myDetailRecordUndo.CanUndoChanged -= new System.EventHandler(myDetailRecordUndo_CanUndoChanged);
				myDetailRecordUndo.Dispose();
				myDetailRecordUndo = null;
			}


			if (timer1 != null) {
				timer1.Dispose();
			}

			if (timer2 != null) {
				timer2.Dispose();
			}

			if (myFormItemSearch != null) {
				((System.ComponentModel.Component)myFormItemSearch).Dispose();
				myFormItemSearch = null;
			}

		}

		/// <summary>
		/// Saves the local settings on every check change, not only when the form closes.
		/// </summary>
		private void chkedtNextRecord_CheckedChanged(object sender, EventArgs e) {
			SaveLocalSetting();
		}

		/// <summary>
		/// Ends the pending edit first and stays open if that fails. Close then runs the closing
		/// handler, which may ask to save.
		/// </summary>
		private void btnCancel_Click(object sender, EventArgs e) {
			if (( EndDocumentEdit() == false )) {
				return;
			}

			Close();
		}

		private void sbtnItemSearch_Click(object sender, EventArgs e) {
			ExecuteWithPauseUndo(new MethodInvoker(ItemSearch));
		}

		#endregion
	}
}
