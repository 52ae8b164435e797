/*
 * Runs the stock issue entry form: it enables, shows and relabels its controls for the document's
 * action (view, edit or new), the user's access rights and the licensed modules, builds the window
 * caption, wires lookup editors into grid columns, and adds or inserts detail rows. The Load
 * handler sets the order: it records the module columns' designer positions before
 * SetModuleFeature may hide them, creates the grid layout, registers listeners that re-run module
 * and access-right handling through BeginInvoke, and ends with SetControlState. SetControlState
 * finishes with SetWindowCaption, which also refreshes the document-number format lookup and the
 * cost columns. The methods share myStockIssue, myDBSetting, myIsBeforeStartDate and the saved
 * column indexes.
 */
#region Using Directives
using System;
using System.Data;
using System.Reflection;
using System.Text;
using System.Windows.Forms;


using CYDETOR.Application;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;

using CYDETOR.Utils;
using Common = CYDETOR.Utils;
using CYDETOR.Localization;
using CYDETOR.Data;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.StockIssue;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.WinForms;
using CYDETOR.TelroNex.SerialNumber2;
#endregion

namespace CYDETOR.TelroNex.Stock.StockIssue
{
	public partial class FormStockIssueEntry : DevExpress.XtraEditors.XtraForm
	{
        #region Private Methods
        /// <summary>
        /// Finds the detail row by DtlKey and uses only the first match; an unknown key does
        /// nothing. The prompt is raised only for items with serial numbers. Both script hooks get
        /// the same event args, so either one can set Handled and stop the entry form from opening.
        /// </summary>
        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            DataRow[] detRows = myStockIssue.DataTableDetail.Select("DtlKey = " + dtlKey.ToString());
            if (detRows.Length == 0)
                return;

            DataRow detRow = detRows[0];

            if (detRow != null)
                if (Invoicing.InvoicingHelper.HasSerialNo(myDBSetting, detRow["ItemCode"].ToString()))
                {
                    BeforePromptSerialNumberEntryEventArgs eventArgs = new BeforePromptSerialNumberEntryEventArgs(this, myStockIssue, dtlKey);

                    // The form's script runs before the document's script, so the document's
                    // script sees any changes the form's script made to the args.
                    myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

                    myStockIssue.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { eventArgs.GetType() }, new object[] { eventArgs });

                    if (eventArgs.Handled == false && myIsBeforeStartDate == false)
                        ShowSerialNumberEntryForm(detRow);
                }
        }

        /// <summary>
        /// Removes the four handlers this form attached to the document. A new delegate with the
        /// same target and method is equal to the attached one, so each removal works. Without
        /// this, the document's events keep a reference to this form.
        /// </summary>
        private void UnlinkDelegate()
        {
            myStockIssue.ConfirmChangingItemCodeEvent -= new Invoicing.ConfirmChangingItemCodeEventHandler(ItemCodeChanged);
            myStockIssue.ConfirmSerialNumberQuantityNotMatchEvent -= new Invoicing.ConfirmSerialNumberQuantityNotMatchEventHandler(FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
            myStockIssue.ShowSerialNumberEntryFormEvent -= new Invoicing.ShowSerialNumberEntryFormEventHandler(myStockIssue_ShowSerialNumberEntryFormEvent);
            myStockIssue.SetDocNoFormatEvent -= new Invoicing.SetDocNoFormatEventHandler(SetDocNoFormatName);
        }

        /// <summary>
        /// Returns whether an item code change may go ahead. If the detail line has no serial
        /// number rows, it returns true without asking. If serial numbers are recorded for this
        /// DtlKey, the user must confirm, and declining returns false.
        /// </summary>
        private Boolean ItemCodeChanged(long dtlKey, string itemCode)
        {
            DataRow[] detRows = myStockIssue.DataTableSerialNo.Select("DtlKey =" + dtlKey.ToString());
            if (detRows.Length > 0)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString((StockIssueStringId.ErrorMessage_ItemCodeChanged))))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// The serial number button shows only when the item uses serial numbers and the document
        /// is not dated before the start date, the same test that ShowSerialNumberEntryFormEvent
        /// applies.
        /// </summary>
        private void ToggleSerialNumberButtonVisibility(String itemCode)
        {
            sbtnSerialNo.Visible = Invoicing.InvoicingHelper.HasSerialNo(myDBSetting, itemCode) && !myIsBeforeStartDate;
        }

        /// <summary>
        /// Master-level undo drives the menu item, while detail-level undo drives the detail
        /// toolbar button in the handler below.
        /// </summary>
        void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
        }

        void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
        {
            sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;
            
        }

        /// <summary>
        /// These five buttons all act on existing rows, so they are enabled only outside view mode
        /// and only when the grid has at least one row. For example, an empty grid in edit mode
        /// disables all five. The add button is handled in SetControlState because adding needs no
        /// row.
        /// </summary>
        private void SetDetailButtonState()
        {
            bool bView = (myStockIssue.Action == StockIssueAction.View);
            bool bHasDetail = (gridViewStockDetail.RowCount > 0);
            sbtnDeleteDTL.Enabled = !bView && bHasDetail;
            sbtnUp.Enabled = !bView && bHasDetail;
            sbtnDown.Enabled = !bView && bHasDetail;
            sbtnInsertBefore.Enabled = !bView && bHasDetail;
            sbtnSelectAll.Enabled = !bView && bHasDetail;
        }

        /// <summary>
        /// Lays out the visible buttons from right to left, starting at panel2's right edge, so the
        /// array order is the on-screen right-to-left order. Hidden buttons take no space.
        /// </summary>
        private void AdjustBottomButtons()
        {
            Control[] buttons = new Control[] 
            { 
                sbtnCancel, 
                sbtnSavePrint, 
                sbtnSavePreview, 
                sbtnSave, 
                sbtnDelete, 
                sbtnCancelDoc, 
                sbtnEdit, 
                btnPrint, 
                btnPreview 
            };
            // Example: with a panel width of 600 and a visible Cancel button 75 wide, Cancel.Left
            // is 600-75-4=521. A next visible button 75 wide gets 521-75-4=442, which leaves a
            // 4-pixel gap each time.
            int right = panel2.Width;
            foreach (Control button in buttons)
            {
                if (button.Visible)
                {
                    right -= button.Width;
                    right -= 4;
                    button.Left = right;
                }
            }
        }

        /// <summary>
        /// Applies the document's action to the whole form. View mode makes controls read-only,
        /// shows the Preview, Print, Edit, Cancel Document and Delete buttons, and hides the three
        /// save buttons. Any other action does the reverse. The two sets never show together.
        /// </summary>
        private void SetControlState()
		{
			bool bView = (myStockIssue.Action == StockIssueAction.View);
			CYDETOR.Controls.Utils.SetReadOnly(this.Controls, bView);

            navigator.Visible = bView;

			// Save-and-preview and save-and-print follow the report access rights. They are
			// visible only outside view mode.
			sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PREVIEW");
			sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_ISS_DOC_REPORT_PRINT");

			sbtnAddDTL.Enabled = !bView;
			sbtnItemSearch.Enabled = !bView;
			// Range edit works on the current selection, so it also needs at least one selected
			// row.
			sbtnRangeSet.Enabled = !bView && (gridViewStockDetail.SelectedRowsCount > 0);

			hylinkEditUpdateRealCost.Enabled = !bView;
			hylinkEditUpdateReferenceCost.Enabled = !bView;

			SetDetailButtonState();

            btnPreview.Visible = bView;
            btnPrint.Visible = bView;
            sbtnEdit.Visible = bView;
            sbtnCancelDoc.Visible = bView;
            sbtnDelete.Visible = bView;

            sbtnSave.Visible = !bView;
            sbtnSavePreview.Visible = !bView;
            sbtnSavePrint.Visible = !bView;

            if (bView)
                sbtnCancel.Text = Localizer.GetString(StockIssueStringId.Code_Close);
            else
                sbtnCancel.Text = Localizer.GetString(StockIssueStringId.Code_Cancel);

			lblCancelled.Visible = myStockIssue.Cancelled;

			// The cancel-document button toggles, so its label gives the opposite of the current
			// Cancelled state.
			if (myStockIssue.Cancelled)
                sbtnCancelDoc.Text = Localizer.GetString(StockIssueStringId.Code_UncancelDocument);
			else
                sbtnCancelDoc.Text = Localizer.GetString(StockIssueStringId.Code_CancelDocument);

			SetWindowCaption();

		}

		/// <summary>
		/// The access-right listener callback posts both updates to the form's message queue, so
		/// they run on the form's UI thread after the current message. BeginInvoke needs the window
		/// handle to exist.
		/// </summary>
		private void InvokeAccessRightChanged()
		{
			BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
			BeginInvoke(new MethodInvoker(ControlShowTotalCost));
		}

		/// <summary>
		/// The format lookup shows only for an unsaved document, whose DocNo holds the
		/// "&lt;&lt;New&gt;&gt;" placeholder, and only if the user may change the format. It also
		/// reloads the filter-by-location option and locks the location column while that option is
		/// on. An AppException is reported to the user, and any other exception propagates.
		/// </summary>
		private void ShowDocNoFormatLookupEdit()
		{
			if (myStockIssue == null)
				return;

			try
			{
                luEdtDocNoFormat.Visible = ((string)myStockIssue.DocNo) == "<<New>>"
							&& myUserAuthentication.AccessRight.IsAccessible("STK_ISS_CHANGE_DOCNO_FORMAT");

                txtEdtStockIssueNo.Enabled = myUserAuthentication.AccessRight.IsAccessible("STK_ISS_EDIT_DOCNO");
				myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
				colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}


		/// <summary>
		/// Does nothing in the express edition. Otherwise cost display needs both rights. With
		/// them, the footer gets height 31. Without them, the unit cost and subtotal columns are
		/// hidden and removed from the customization form so the user cannot add them back, and the
		/// footer height becomes 0.
		/// </summary>
		private void ControlShowTotalCost()
		{
			if (!LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has)
			{
                bool isHasRightToShowCost = 
                    myUserAuthentication.AccessRight.IsAccessible("STK_ISS_SHOW_TOTAL") &&
                    myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");

				if (isHasRightToShowCost)
					myFooterHeight = 31;
				else
				{
					colUnitCost.Visible = isHasRightToShowCost;
					colUnitCost.OptionsColumn.ShowInCustomizationForm = isHasRightToShowCost;
					colSubTotal.Visible = isHasRightToShowCost;
					colSubTotal.OptionsColumn.ShowInCustomizationForm = isHasRightToShowCost;
					myFooterHeight = 0;
				}
			}
		}

		/// <summary>
		/// Refreshes the format lookup first because the next-number preview below reads
		/// luEdtDocNoFormat.Text. The caption is the action prefix plus the number text, then the
		/// company name with remark, the product name and the major.minor version, joined with " -
		/// ". FormHelper.SetUniqueWindowCaption returns the text that is finally used.
		/// </summary>
		private void SetWindowCaption()
		{
			if (myStockIssue == null)
				return;

			ShowDocNoFormatLookupEdit();
			ControlShowTotalCost();

			string str;
            // An unsaved document shows the number that the "SI" document type would produce from
            // the chosen format and the document date. A saved document shows its own DocNo.
            if (myStockIssue.DocNo == "<<New>>")
			{
				Document.Document document = Document.Document.CreateDocument(myDBSetting);
                str = Localizer.GetString((StockIssueStringId.Code_NextPossibleNo), document.GetDocumentNo("SI",
                            luEdtDocNoFormat.Text, myStockIssue.DocDate));
			}
			else
			{
                str = Localizer.GetString((StockIssueStringId.Code_StockIssueDocNo), myStockIssue.DocNo);
			}

			// Any action other than View or Edit gets the New prefix.
			if (myStockIssue.Action == StockIssueAction.View) 
				str = Localizer.GetString((StockIssueStringId.Code_ViewStockIssue)) + str;
			else if (myStockIssue.Action == StockIssueAction.Edit) 
                    str = Localizer.GetString((StockIssueStringId.Code_EditStockIssue)) + str;
			else 
                    str = Localizer.GetString((StockIssueStringId.Code_NewStockIssue)) + str;

            str = String.Format("{0} - {1} - {2} (Ver: {3})",
                    str,
                    myStockIssue.Command.GeneralSetting.CompanyProfile.CompanyNameWithRemark,
                      OEM.GetCurrentOEM().ProductName,
                    CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());

			Text = FormHelper.SetUniqueWindowCaption(str, this);
		}

		/// <summary>
		/// The module listener posts SetModuleFeature to the UI thread instead of running it on the
		/// caller's thread.
		/// </summary>
		private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController contrller)
		{
			BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		/// <summary>
		/// For each optional module column (location, batch, project, department), a disabled
		/// module stores the column's current visible index and hides the column with -1. An
		/// enabled module restores the stored index. For example, location at index 3 is stored as
		/// 3 and hidden, and when the module is re-enabled it returns to 3. The customization form
		/// offers a column only while its module is enabled.
		/// </summary>
		private void SetModuleFeature()
		{
			CYDETOR.TelroNex.Controller.ModuleController controller = LicenseControl
				.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

			// Stock Location
			if (!controller.MultiLocationStock.Enable)
			{
				myColLocationVisibleIndex = colLocation.VisibleIndex;
				colLocation.VisibleIndex = -1;
			}
			else
				colLocation.VisibleIndex = myColLocationVisibleIndex;

			colLocation.OptionsColumn.ShowInCustomizationForm = controller.MultiLocationStock.Enable;


			// Batch No.
			if (!controller.BatchNo.Enable)
			{
				myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
				colBatchNo.VisibleIndex = -1;
			}
			else
				colBatchNo.VisibleIndex = myColBatchNoVisibleIndex;

			colBatchNo.OptionsColumn.ShowInCustomizationForm = controller.BatchNo.Enable;


			//Project
			if (!controller.Project.Enable)
			{
				myColProjNoVisibleIndex = colProjNo.VisibleIndex;
				colProjNo.VisibleIndex = -1;
			}
			else
				colProjNo.VisibleIndex = myColProjNoVisibleIndex;

			colProjNo.OptionsColumn.ShowInCustomizationForm = controller.Project.Enable;


			// Department.
			if (!controller.Department.Enable)
			{
				myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
				colDeptNo.VisibleIndex = -1;
			}
			else
				colDeptNo.VisibleIndex = myColDeptNoVisibleIndex;

			colDeptNo.OptionsColumn.ShowInCustomizationForm = controller.Department.Enable;

			// myGridLayout is still null on the first call from Load because it is created
			// afterwards, so the default layout is saved only on later calls, after a module
			// changes.
			if (myGridLayout != null)
				myGridLayout.SaveDefaultLayout();

            // Reallocating purchases by project applies when either the Department or the Project
            // module is enabled.
            barCheckReallocatePurchaseByProject.Visibility = (controller.Department.Enable || controller.Project.Enable) ? BarItemVisibility.Always : BarItemVisibility.Never;
		}

		/// <summary>
		/// The order matters. The designer's column indexes must be captured before
		/// SetModuleFeature, or hidden columns would have nowhere to return to. Listeners are
		/// registered with this form as owner. SetControlState runs last and builds the caption.
		/// </summary>
		private void FormStockIssueEntry_Load(object sender, System.EventArgs e)
		{
			LoadLocalSetting();

			myColLocationVisibleIndex = colLocation.VisibleIndex;
			myColBatchNoVisibleIndex = colBatchNo.VisibleIndex;
			myColProjNoVisibleIndex = colProjNo.VisibleIndex;
			myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;

			SetModuleFeature();

			myGridLayout = new CustomizeGridLayout(myDBSetting, Name, gridViewStockDetail);
            ReconnectGridColumnEdit();

            colLocation.OptionsColumn.ReadOnly = myFilterByLocation;		
			LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController
				.AddListener(InvokeModuleFeature, this);

			myUserAuthentication.AccessRight.AddListener(InvokeAccessRightChanged, this);

			scanBarcodeControl1.Initialize(myDBSetting);
			InitFormControls();
			SetControlState();

			// The reallocation prompt is deferred with BeginInvoke until after Load, and only for
			// new documents when the window handle already exists.
			if (myStockIssue.Action == StockIssueAction.New && myStockIssue.ReallocatePurchaseByProject && this.IsHandleCreated)
				this.BeginInvoke(new MethodInvoker(this.SelectReallocatePurchaseByProjectNo));

            // Initial state
            sbtnShowInstantInfo.PerformClick();
		}

        /// <summary>
        /// The item code column uses the lookup editor only when that option is on. Null leaves the
        /// grid's default editor. Every other column always gets its repository editor.
        /// </summary>
        private void ReconnectGridColumnEdit()
        {
            if (myUseLookupEditToInputItemCode)
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            else
                colItemCode.ColumnEdit = null;

            colLocation.ColumnEdit = repItemLkEdt_Location;
            colFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colPrintOut.ColumnEdit = repItemCkEdt_General;
            colBatchNo.ColumnEdit = repItemLkEdt_ItemBatch;
            colDeptNo.ColumnEdit = this.repItemLkEdt_Dept;
            colUOM.ColumnEdit = this.repItemLkEdt_ItemUOM;
        }

		/// <summary>
		/// An empty UOM or a null batch leaves those cells as the new row already has them.
		/// Quantity is written last.
		/// </summary>
		private void GetBarCode(string itemCode, string uom, object batchNo, object serialNo, decimal qty)
		{
			// The add button goes through the same path as a manual add, so a scan with a pending
			// invalid edit adds nothing. The cells below then fill the focused row. If that add
			// was rejected, nothing is written.
			int detailCount = myStockIssue.DataTableDetail.Rows.Count;
			sbtnAddDTL.PerformClick();
			if (myStockIssue.DataTableDetail.Rows.Count == detailCount)
				return;
			gridViewStockDetail.SetFocusedRowCellValue(colItemCode, itemCode);
			if (uom.Length > 0)
				gridViewStockDetail.SetFocusedRowCellValue(colUOM, uom);
			if (batchNo != null)
				gridViewStockDetail.SetFocusedRowCellValue(colBatchNo, batchNo);
			gridViewStockDetail.SetFocusedRowCellValue(colQty, qty);
		}

		/// <summary>
		/// Each repository editor is built through the shared builder for this database. The item
		/// code lookup is built only when it is in use and has no columns yet, so a repeated call
		/// does not build it twice.
		/// </summary>
		private void SetupLookupEdit()
		{
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemUOM, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_ItemBatch, myDBSetting);
			if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count == 0)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(repItemLkEdt_Location, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ProjNo, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.repItemLkEdt_Dept, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockIssueDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
		}

		/// <summary>
		/// Mirrors SetupLookupEdit. The item code lookup counts as built when it has columns, and
		/// only then are its handlers unlinked.
		/// </summary>
		private void UnlinkLookupEditEventHandlers()
		{
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemUOM);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemBatch);
			if (repItemLkEdt_ItemCode.Columns.Count > 0)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemCode);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Location);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(this.repItemLkEdt_Dept);
            if (luEdtDocNoFormat != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockIssueDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);

		}

		/// <summary>
		/// Reloads each lookup's data. The item code lookup is refreshed only when it is both in
		/// use and built. An AppException is shown with this form as the owner.
		/// </summary>
		private void RefreshLookupEdit()
		{
			try
			{
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_ItemUOM);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.Refresh(repItemLkEdt_ItemBatch);
				if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count > 0)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(repItemLkEdt_ItemCode);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(repItemLkEdt_Location);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repItemLkEdt_ProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repItemLkEdt_Dept);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).StockIssueDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);

			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}
		/// <summary>
		/// Maps field names to display formats: DocDate as Date, Total and SubTotal as Currency,
		/// UnitCost as Cost, and Qty as Quantity. InitControls then applies these to the form's
		/// controls, so every AddField call must come before it.
		/// </summary>
		private void InitFormControls()
		{
			FormControlUtil control = new FormControlUtil(myDBSetting);
			control.AddField("DocDate", "Date");
			control.AddField("Total", "Currency");
			control.AddField("UnitCost", "Cost");
			control.AddField("Qty", "Quantity");
			control.AddField("SubTotal", "Currency");
			control.InitControls(this);

			sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_TButtonAdd);
			sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_TButtonInsB);
			sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_TButtonDel);
			sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_TButtonUp);
			sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_TButtonDown);
			sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_TButtonUndo);
			sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_TButtonSelectAll);
			sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_TButtonRangeEdit);
			sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_TButtonSearchItem);
			sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.ShowOrHideInstantInfo);
			sbtnSave.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_BtnSaveItem);
			sbtnSavePreview.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_BtnPrevItem);
			sbtnSavePrint.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_BtnPrintItem);
			sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Code_FormStockDet_BtnCancelItem);


			this.SetupRemark();
		}
        private void FocusFirstControl()
		{
			mruEdtDescription.Focus();
		}

		/// <summary>
		/// A pending grid edit must be committed first. If that fails, no row is added, which
		/// GetBarCode checks by comparing row counts. The main tab is selected so the new row is
		/// visible, and the row is found by its Seq.
		/// </summary>
		private void AddNewDetail()
		{
			if (!EndGridEdit())
				return;

			if (tabControl1.SelectedTabPage != tabPageMain)
				tabControl1.SelectedTabPage = tabPageMain;

			StockIssueDetail det = myStockIssue.AddDetail();
            CYDETOR.TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(gridViewStockDetail, det.Seq); 
		}

		private void btnAdd_Click(object sender, System.EventArgs e)
		{
            ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
		}

		/// <summary>
		/// Needs a focused data row, since a negative handle means none, and otherwise does
		/// nothing. After the insert, focus stays on the same row handle, the selection is narrowed
		/// to that single row, and the first visible column is focused.
		/// </summary>
		private void InsertDetailBefore()
		{
			if (!EndGridEdit())
				return;

			int rowHandle = gridViewStockDetail.FocusedRowHandle;
			if (rowHandle >= 0)
			{
				myStockIssue.InsertDetailBefore(rowHandle);
				gridViewStockDetail.FocusedRowHandle = rowHandle;
				gridViewStockDetail.ClearSelection();
				gridViewStockDetail.SelectRow(rowHandle);
				if (gridViewStockDetail.VisibleColumns.Count > 0)
                    gridViewStockDetail.FocusedColumn = gridViewStockDetail.VisibleColumns[0];
			}
		}

		private void sbtnInsertBefore_Click(object sender, System.EventArgs e)
		{
            // Add and insert-before both run through ExecuteWithPauseUndo rather than calling the
            // methods directly.
            ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBefore));
		}
        #endregion
    }
}
