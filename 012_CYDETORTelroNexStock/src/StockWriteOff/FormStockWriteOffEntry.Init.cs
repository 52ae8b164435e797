/*
 * Sets up and switches the state of the stock write-off entry form. On load it remembers where the
 * optional grid columns sit, hides columns for disabled modules, attaches the cell editors and
 * subscribes to module and access-right changes, then sets up the controls and their state.
 * Listener callbacks go through BeginInvoke so they run on the form's UI thread. SetControlState
 * switches between view mode and edit mode and ends in SetWindowCaption, which re-runs the
 * doc-no-format and cost checks. InitDelegate and UnlinkDelegate attach and detach the same four
 * document event handlers, and detail add or insert first ends any grid edit and then runs under
 * ExecuteWithPauseUndo.
 */
using System;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Stock.StockWriteOff {
	public partial class FormStockWriteOffEntry : DevExpress.XtraEditors.XtraForm {
		private void SetControlState() {
			bool isViewOnly = myStockWriteOff.Action == StockWriteOffAction.View;
			// In View mode every child control is made read-only in one call, and the buttons
			// below are then shown, hidden or enabled one by one.
			CYDETOR.Controls.Utils.SetReadOnly(Controls, isViewOnly);
			navigator.Visible = isViewOnly;
			// The save-and-preview and save-and-print buttons depend only on the user's report
			// rights, not on the mode; in view mode they are hidden further down anyway.
			sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PREVIEW");
			sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_DOC_REPORT_PRINT");
			sbtnAddDTL.Enabled = !isViewOnly;
			sbtnItemSearch.Enabled = !isViewOnly;
			// Range set needs at least one selected detail row as well as edit mode, so it stays
			// disabled on an empty selection.
			sbtnRangeSet.Enabled = !isViewOnly && gridViewStockDetail.SelectedRowsCount > 0;
			SetDetailButtonState();
			btnPreview.Visible = isViewOnly;
			btnPrint.Visible = isViewOnly;
			sbtnEdit.Visible = isViewOnly;
			sbtnCancelDoc.Visible = isViewOnly;
			sbtnDelete.Visible = isViewOnly;
			sbtnSave.Visible = !isViewOnly;
			sbtnSavePreview.Visible = !isViewOnly;
			sbtnSavePrint.Visible = !isViewOnly;
			// The same button reads Close in view mode and Cancel while editing.
			if (isViewOnly) {
				sbtnCancel.Text = Localizer.GetString(StockWriteOffStringId.Code_Close);
			} else {
				sbtnCancel.Text = Localizer.GetString(StockWriteOffStringId.Code_Cancel);
			}
			lblCancelled.Visible = myStockWriteOff.Cancelled;
			if (myStockWriteOff.Cancelled) {
				sbtnCancelDoc.Text = Localizer.GetString(StockWriteOffStringId.Code_UncancelDocument);
			} else {
				sbtnCancelDoc.Text = Localizer.GetString(StockWriteOffStringId.Code_CancelDocument);
			}
			SetWindowCaption();
		}

		private void InvokeAccessRightChanged() {
			// Both checks are queued onto the form's UI thread and run after the current message
			// finishes, in this order, whatever thread raised the access-right change.
			BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
			BeginInvoke(new MethodInvoker(ControlShowTotalCost));
		}

		private void ShowDocNoFormatLookupEdit() {
			if (myStockWriteOff == null) {
				return;
			}
			try {
				// The format picker appears only while DocNo equals "<<New>>" and the user holds
				// the change-format right, so a saved document never shows it.
				luEdtDocNoFormat.Visible = (string)myStockWriteOff.DocNo == "<<New>>"
					&& myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_CHANGE_DOCNO_FORMAT");

				txtEdtStockWriteOffNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_EDIT_DOCNO");

				// The filter-by-location option is read again on every call, and when it is on,
				// the grid's location cells cannot be edited.
				myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
				colLocation.OptionsColumn.ReadOnly = myFilterByLocation;

			} catch (CYDETOR.Application.AppException e) {
				AppMessage.ShowErrorMessage(e.Message);
			}
		}

		private void ControlShowTotalCost() {
			// In the express edition this whole block is skipped, so the cost columns and the
			// footer height stay as they were.
			if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has) { 
				bool showCost = myUserAuthentication.AccessRight.IsAccessible("STK_WOFF_SHOW_TOTAL") && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
				// When cost may be shown, only the footer height changes. Otherwise both cost
				// columns are hidden and also taken out of the column customization list, so the
				// user cannot add them back.
				if (showCost) {
					myFooterHeight = 31;
				} else {
					colUnitCost.Visible = showCost;
					colUnitCost.OptionsColumn.ShowInCustomizationForm = showCost;
					colSubTotal.Visible = showCost;
					colSubTotal.OptionsColumn.ShowInCustomizationForm = showCost;
					myFooterHeight = 0;
				}
			}
		}

		private void SetWindowCaption() {
			if (myStockWriteOff == null) {
				return;
			}
			// Each caption refresh also re-applies the doc-no-format visibility and the cost
			// visibility, so SetControlState brings them up to date as well.
			ShowDocNoFormatLookupEdit();
			ControlShowTotalCost();
			string caption;
			// For an unsaved document the caption previews the next number from the "WO" series,
			// using the format name shown in the picker and the document date. A saved document
			// shows its own DocNo instead.
			if ((string)myStockWriteOff.DocNo == "<<New>>") {
				Document.Document document = Document.Document.CreateDocument(myDBSetting);
				caption = Localizer.GetString(StockWriteOffStringId.Code_NextPossibleNo, document.GetDocumentNo("WO", luEdtDocNoFormat.Text, (DateTime)myStockWriteOff.DocDate));
			} else {
				caption = Localizer.GetString(StockWriteOffStringId.Code_StockWriteOffDocNo, myStockWriteOff.DocNo);
			}
			// The mode text goes in front. For an edited saved document the caption becomes edit
			// text + doc-no text + " - " + company name + " - " + product name + " (Ver: " +
			// major.minor + ")".
			if (myStockWriteOff.Action == StockWriteOffAction.View) {
				caption = Localizer.GetString(StockWriteOffStringId.Code_ViewStockWriteOff) + caption;
			} else if (myStockWriteOff.Action == StockWriteOffAction.Edit) {
				caption = Localizer.GetString(StockWriteOffStringId.Code_EditStockWriteOff) + caption;
			} else {
				caption = Localizer.GetString(StockWriteOffStringId.Code_NewStockWriteOff) + caption;
			}
			caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myStockWriteOff.Command.GeneralSetting.CompanyProfile.CompanyNameWithRemark,
				OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
			this.Text = FormHelper.SetUniqueWindowCaption(caption, this);
		}

		private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller) {
			// The controller argument is not read; the handler only queues SetModuleFeature onto
			// the UI thread.
			BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		private void SetModuleFeature() {
			CYDETOR.TelroNex.Controller.ModuleController moduleController = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			// Before a column is hidden by setting VisibleIndex to -1, its current position is
			// saved so that turning the module back on restores it. For example, location at index
			// 3 is saved as 3, hidden, and later put back at 3.
			if (!moduleController.MultiLocationStock.Enable) {
				myColLocationVisibleIndex = colLocation.VisibleIndex;
				colLocation.VisibleIndex = -1;
			} else {
				colLocation.VisibleIndex = myColLocationVisibleIndex;
			}
			colLocation.OptionsColumn.ShowInCustomizationForm = moduleController.MultiLocationStock.Enable;

			if (!moduleController.BatchNo.Enable) {
				myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
				colBatchNo.VisibleIndex = -1;
			} else {
				colBatchNo.VisibleIndex = myColBatchNoVisibleIndex;
			}
			colBatchNo.OptionsColumn.ShowInCustomizationForm = moduleController.BatchNo.Enable;

			if (!moduleController.Project.Enable) {
				myColProjNoVisibleIndex = colProjNo.VisibleIndex;
				colProjNo.VisibleIndex = -1;
			} else {
				colProjNo.VisibleIndex = myColProjNoVisibleIndex;
			}
			colProjNo.OptionsColumn.ShowInCustomizationForm = moduleController.Project.Enable;

			if (!moduleController.Department.Enable) {
				myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
				colDeptNo.VisibleIndex = -1;
			} else {
				colDeptNo.VisibleIndex = myColDeptNoVisibleIndex;
			}
			colDeptNo.OptionsColumn.ShowInCustomizationForm = moduleController.Department.Enable;

			// On the first call from Load the layout object does not exist yet, so the default
			// layout is saved only on later calls, after module changes.
			if (myGridLayout != null) {
				myGridLayout.SaveDefaultLayout();
			}
		}

		private void FormStockWriteOffEntry_Load(object sender, EventArgs e) {
			LoadLocalSetting();
			// The column positions are captured before SetModuleFeature hides anything; otherwise
			// the saved indexes would be -1 and the columns could not be restored.
			myColLocationVisibleIndex = colLocation.VisibleIndex;
			myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
			myColProjNoVisibleIndex = colProjNo.VisibleIndex;
			myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
			SetModuleFeature();
			// The grid layout is created after the first SetModuleFeature, so the default it later
			// saves matches the module-adjusted columns.
			myGridLayout = new CustomizeGridLayout(myDBSetting, Name, gridViewStockDetail);
			ReconnectGridColumnEdit();
			colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
			// Both listeners are registered with the form as the second argument, and their
			// callbacks marshal back through BeginInvoke.
			LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate(InvokeModuleFeature), this);
			myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(InvokeAccessRightChanged), this);
			scanBarcodeControl1.Initialize(myDBSetting);
			InitFormControls();
			SetControlState();
			// The final click runs the instant-info toggle once, after all state is set.
			sbtnShowInstantInfo.PerformClick();
		}

		private void ReconnectGridColumnEdit() {
			// The item code column gets the lookup editor only when the flag is on. A null
			// ColumnEdit leaves the grid's default text editor in place.
			if (myUseLookupEditToInputItemCode) {
				colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
			} else {
				colItemCode.ColumnEdit = null;
			}
			colLocation.ColumnEdit = repItemLkEdt_Location;
			colFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
			colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
			colBatchNo.ColumnEdit = repItemLkEdt_ItemBatch;
			colDeptNo.ColumnEdit = repItemLkEdt_Dept;
			colUOM.ColumnEdit = repItemLkEdt_ItemUOM;
			colPrintOut.ColumnEdit = repItemChkEdt_General;
		}

		private void SetupLookupEdit() {
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemUOM, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemBatch, myDBSetting);
			// The item lookup is built only while it has no columns yet, so it is built once per
			// editor. The other lookups are rebuilt on every call.
			if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count == 0) {
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
			}
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(repItemLkEdt_Location, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ProjNo, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repItemLkEdt_Dept, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockWriteOffDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
		}

		private void UnlinkLookupEditEventHandlers() {
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemUOM);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemBatch);
			// The item lookup is unhooked only if it was built, which is judged by whether it has
			// columns.
			if (repItemLkEdt_ItemCode.Columns.Count > 0) {
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemCode);
			}
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Location);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ProjNo);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Dept);
			// The doc-no-format editor is checked for null before its Properties are used.
			if (luEdtDocNoFormat != null) {
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockWriteOffDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);
			}
		}

		private void RefreshLookupEdit() {
			// If one refresh throws an AppException, the user sees its message and the refreshes
			// after it are skipped.
			try {
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_ItemUOM);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.Refresh(repItemLkEdt_ItemBatch);
				if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count > 0) {
					DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(repItemLkEdt_ItemCode);
				}
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(repItemLkEdt_Location);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repItemLkEdt_ProjNo);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repItemLkEdt_Dept);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockWriteOffDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);
			} catch (CYDETOR.Application.AppException e) {
				AppMessage.ShowErrorMessage(e.Message);
			}
		}

		private void InitFormControls() {
			FormControlUtil util = new FormControlUtil(myDBSetting);
			// Each call pairs a field name with a format kind such as Currency, Cost or Quantity,
			// and InitControls applies these pairs to the form's controls.
			util.AddField("Total", "Currency");
			util.AddField("UnitCost", "Cost");
			util.AddField("Qty", "Quantity");
			util.AddField("UnitCost", "Cost");
			util.AddField("SubTotal", "Currency");
			util.InitControls(this);
			sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToAddNewItem);
			sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToInsertNewItemBeforeSelectedLine);
			sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToDeleteSelectedItem);
			sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToMoveUpItem);
			sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToMoveDownItem);
			sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToUndo);
			sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToSelectAll);
			sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToRangeSet);
			sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToShowProductSearch);
			sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToToggleShowInstantInfo);
			sbtnSave.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToSave);
			sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToSavePreview);
			sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToSavePrint);
			sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Code_ClickHereToAbortAndCloseWindow);
			SetupRemark();
		}

		private void InitDelegate() {
			// UnlinkDelegate removes exactly these four handlers. Calling this method twice
			// without unlinking in between would subscribe them twice, so each event would run its
			// handler twice.
			myStockWriteOff.ConfirmChangingItemCodeEvent += ItemCodeChanged;
			myStockWriteOff.ConfirmSerialNumberQuantityNotMatchEvent += CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent;
			myStockWriteOff.ShowSerialNumberEntryFormEvent += myStockWriteOff_ShowSerialNumberEntryFormEvent;
			myStockWriteOff.SetDocNoFormatEvent += SetDocNoFormatName;
		}

		private void SetDocNoFormatName(string docNoFormatName) {
			// Nothing happens until the format lookup has a DataTable bound.
			DataTable dt = (DataTable)luEdtDocNoFormat.Properties.DataSource;
			if (dt == null) {
				return;
			}
			// A table with a primary key is searched with Rows.Find; one without is filtered on
			// its Name column. In both cases EditValue is set only when the name exists and
			// differs from the current text.
			if (dt.PrimaryKey.Length > 0) {
				if (dt.Rows.Find(docNoFormatName) != null && luEdtDocNoFormat.Text != docNoFormatName) {
					luEdtDocNoFormat.EditValue = docNoFormatName;
				}
			} else {
				// The name goes through ToSingleQuoteString before it is placed inside the
				// single-quoted filter expression.
				if (dt.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length > 0 && luEdtDocNoFormat.Text != docNoFormatName) {
					luEdtDocNoFormat.EditValue = docNoFormatName;
				}
			}
		}

		private void myStockWriteOff_ShowSerialNumberEntryFormEvent(long dtlKey) {
			// The document event is re-posted to the UI thread with the same detail key, so the
			// form is opened after the current work finishes.
			BeginInvoke(new ShowSerialNumberEntryFormEventHandler(ShowSerialNumberEntryFormEvent), dtlKey);
		}

		private void ShowSerialNumberEntryFormEvent(long dtlKey) {
			// The detail row is found by its DtlKey; if there is no match, no form is shown.
			DataRow[] dr = myStockWriteOff.DataTableDetail.Select("DtlKey = " + dtlKey.ToString());
			if (dr.Length == 0) {
				return;
			}
			DataRow row = dr[0];
			if (row != null && CYDETOR.TelroNex.Invoicing.InvoicingHelper.HasSerialNo(myDBSetting, row["ItemCode"].ToString())) {
				BeforePromptSerialNumberEntryEventArgs e = new BeforePromptSerialNumberEntryEventArgs(this, myStockWriteOff, dtlKey);
				// The form's script runs first and the document's script second, and both get the
				// same event args. Either one can set Handled to stop the built-in entry form.
				myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { e.GetType() }, new object[] { e });
				myStockWriteOff.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { e.GetType() }, new object[] { e });
				// The entry form also stays closed when myIsBeforeStartDate is set.
				if (!e.Handled && !myIsBeforeStartDate) {
					ShowSerialNumberEntryForm(row);
				}
			}
		}

		private void UnlinkDelegate() {
			myStockWriteOff.ConfirmChangingItemCodeEvent -= ItemCodeChanged;
			myStockWriteOff.ConfirmSerialNumberQuantityNotMatchEvent -= CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent;
			myStockWriteOff.ShowSerialNumberEntryFormEvent -= myStockWriteOff_ShowSerialNumberEntryFormEvent;
			myStockWriteOff.SetDocNoFormatEvent -= SetDocNoFormatName;
		}

		private bool ItemCodeChanged(long dtlKey, string itemCode) {
			// If the detail has no serial number rows, the change is allowed without asking.
			// Otherwise the user must confirm, and false cancels the item code change.
			DataRow[] serialNumberRows = myStockWriteOff.DataTableSerialNo.Select("DtlKey =" + dtlKey.ToString());
			if (serialNumberRows.Length > 0) {
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString(StockWriteOffStringId.ErrorMessage_ItemCodeChanged))) {
					return false;
				}
			}
			return true;
		}

		private void ToggleSerialNumberButtonVisibility(string itemCode) {
			// The serial number button shows only for items that have serial numbers, and not when
			// myIsBeforeStartDate is set.
			sbtnSerialNo.Visible = CYDETOR.TelroNex.Invoicing.InvoicingHelper.HasSerialNo(myDBSetting, itemCode) && !myIsBeforeStartDate;
		}

		private void FocusFirstControl() {
			mruEdtDescription.Focus();
		}

		private void AddNewDetail() {
			// If the pending grid edit cannot be ended, nothing is added.
			if (!EndGridEdit()) {
				return;
			}
			// The main tab is brought up first so that the new row can be selected where the user
			// sees it.
			if (tabControl1.SelectedTabPage != tabPageMain) {
				tabControl1.SelectedTabPage = tabPageMain;
			}
			StockWriteOffDetail detail = myStockWriteOff.AddDetail();
			// The new detail is found in the grid by its Seq, not by a row handle.
			GridViewUtils.SelectRowBySeq(gridViewStockDetail, detail.Seq);
		}

		private void btnAdd_Click(object sender, EventArgs e) {
			ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
		}

		private void InsertDetailBefore() {
			if (!EndGridEdit()) {
				return;
			}
			int focusedRowHandle = gridViewStockDetail.FocusedRowHandle;
			// Negative handles, such as when no data row is focused, do nothing.
			if (focusedRowHandle >= 0) {
				myStockWriteOff.InsertDetailBefore(focusedRowHandle);
				// After the insert the same handle is focused and made the only selected row, and
				// the first visible column is focused if there is one. Then the cell editor is
				// opened for typing.
				gridViewStockDetail.FocusedRowHandle = focusedRowHandle;
				gridViewStockDetail.ClearSelection();
				gridViewStockDetail.SelectRow(focusedRowHandle);
				if (gridViewStockDetail.VisibleColumns.Count > 0) {
					gridViewStockDetail.FocusedColumn = gridViewStockDetail.VisibleColumns[0];
				}
				gridViewStockDetail.ShowEditor();
			}
		}

		private void simpleButton1_Click(object sender, EventArgs e) {
			// Insert-before runs under the same undo pause as adding a detail.
			ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
		}
	}
}
