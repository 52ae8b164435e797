/*
 * Handles the grid, button, toolbar and load events of the goods received note entry form, all
 * working on the shared myGoodsReceivedNote document. When focus moves in the detail or package
 * grid, the handlers refilter batch and UOM lookups, reset column editability from the system
 * option policy, reload the inquiry panel and enable or disable the row buttons. Row-editing
 * buttons run their work through ExecuteWithPauseUndo. The load handler raises myInFormLoading so
 * the detail focus handler stays idle during setup, then calls that handler once by hand. Cancel,
 * save-and-new and barcode scanning change the document directly and then refresh the footer,
 * buttons and caption or the focused row.
 */
#region Using Directives

using System;
using System.Data;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars;

using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;

using AppMessage = CYDETOR.Application.AppMessage;

#endregion Using Directives

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
	public partial class FormGoodsReceivedNoteEntry : DevExpress.XtraEditors.XtraForm
	{
		#region Event Handlers

		/// <summary>
		/// Runs when the focused row of the package grid changes, and is also called directly by
		/// gridControlDetail_FocusedViewChanged when the package view takes focus. It redoes lookup
		/// filtering, column editability, the inquiry panel, the serial number button and the
		/// toolbar state for the newly focused package row.
		/// </summary>
		private void gridViewPackage_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
		{
			// Before a document is set there is nothing to filter or enable, so the handler stops
			// here.
			if (myGoodsReceivedNote == null)
				return;

			GridView view = sender as GridView;
			if (view == null)
				return;

            FilterItemBatchAndUOM(view);

			// Editability is recalculated on every focus change because the goods received note
			// system option policy can allow or lock columns differently from row to row.
			GridViewHelper.HandlePackageGridColumnEditable(view, e, myGoodsReceivedNote, SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReceivedNoteSystemOptionPolicy);

			// When tax type may not be edited, the lock is applied after the helper runs so that
			// the helper cannot unlock the column again. It covers both the shared column object
			// and the view's own TaxType column.
			if(!myIsAllowRunTaxType)
			{
				colTaxType.OptionsColumn.AllowEdit = false;
				view.Columns["TaxType"].OptionsColumn.AllowEdit = false;
			}

            ReloadInquiryUserControl();	

            // A focused row handle that maps to no data row gives null. An empty item code is then
            // passed so the serial number button is set as it is for no item.
            DataRow dr = view.GetDataRow(view.FocusedRowHandle);
            if (dr != null)
            {
                ToggleSerialNumberButtonVisibility(dr["ItemCode"].ToString());
            }
            else
            {
                ToggleSerialNumberButtonVisibility("");
            }

		    // The flag is true only when the document's Action is View. Together with hasRows it
		    // decides which row buttons are enabled.
		    bool isCancelled = myGoodsReceivedNote.Action == Action.View;
		    // The count comes from gvDetail, not from the package view, so row buttons follow the
		    // detail grid even while a package row is focused.
		    bool hasRows = gvDetail.RowCount > 0;
            sbtnInsertBefore.Enabled = hasRows && !isCancelled;
            sbtnDeleteDTL.Enabled = hasRows && !isCancelled;
            sbtnUp.Enabled = hasRows && !isCancelled;
            sbtnDown.Enabled = hasRows && !isCancelled;
		    sbtnSelectAll.Enabled = !isCancelled && hasRows;

            // Indent, font style, discount and group total buttons are always disabled while the
            // package grid has focus. gvDetail_FocusedRowChanged enables them again when the
            // detail grid is focused.
            sbtnLeftIndent.Enabled = false;
            sbtnRightIndent.Enabled = false;
            sbtnFontStyle.Enabled = false;
            sbtnDiscount.Enabled = false;
            sbtnGroupTotal.Enabled = false;
        }

        /// <summary>
        /// Moving to another column can change which lookup is being edited, so the batch and UOM
        /// lists are refiltered here as well as on a row change.
        /// </summary>
        private void gridViewPackage_FocusedColumnChanged(object sender, FocusedColumnChangedEventArgs e)
        {
            FilterItemBatchAndUOM(sender as GridView);
        }

        // Implement custom cell displaying here.
        private void gridViewPackage_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (sender == null)
                return;

            if (!(sender is GridView))
                return;

            GridView view = sender as GridView;

            if (view != null)
            {
                DataRow focusedDr = view.GetDataRow(e.RowHandle);
                // Only fields listed in myDisplayColumnsHashTable get their display text replaced
                // with the raw row value converted to a string. All other cells keep the grid's
                // default formatting.
                if (focusedDr != null && myDisplayColumnsHashTable.ContainsKey(e.Column.FieldName))
                {
                    e.DisplayText = focusedDr[e.Column.FieldName].ToString();
                }
            }
        }

        /// <summary>
        /// Inserts a subtotal row through ExecuteWithPauseUndo, like the other row-editing buttons
        /// in this file.
        /// </summary>
        private void simpleButtonNewSubTotalRow_Click(object sender, EventArgs e)
        {
            ExecuteWithPauseUndo(new MethodInvoker(NewSubTotalRow));
        }

        /// <summary>
        /// Switches the document between cancelled and uncancelled after access-right checks and a
        /// confirmation prompt, then refreshes the footer, buttons and window caption.
        /// </summary>
        private void btnCancelDoc_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_CANCEL", this))
                return;

            // An extra access right is needed only when printed-document control is switched on
            // and the document has been printed at least once. With PrintCount 0, the general
            // cancel right alone is enough.
            if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myGoodsReceivedNote.PrintCount > 0 && !myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_CANCEL", this, Localizer.GetString(BaseStringId.MessageDescription_PrintedDocumentCannotBeCancelled)))
      	    	return;

            string confirmationMessage = "";
            // The same button both cancels and uncancels, so the current Cancelled state selects
            // both the prompt text and the action taken below.
            if (myGoodsReceivedNote.Cancelled)
            {
                confirmationMessage = Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_UncanceledGoodsReceivedNote, myGoodsReceivedNote.DocNo);
            }
            else
            {
                confirmationMessage = Localizer.GetString(GoodsReceivedNoteStringId.ConfirmMessage_CancelGoodsReceivedNote, myGoodsReceivedNote.DocNo);
            }

            if (AppMessage.ShowConfirmMessage(this, confirmationMessage))
            {
                try
                {
                    // Auto save stays off while the state changes. The inner finally turns it back
                    // on even when CancelDocument or UncancelDocument throws.
                    DisableAutoSave();
                    try
                    {
                        if (myGoodsReceivedNote.Cancelled)
                        {
                            myGoodsReceivedNote.UncancelDocument(myUserAuthentication.LoginUserID);
                            // Each state change is written to the activity log under the "GR"
                            // document type with the document key.
                            Activity.Log(myDBSetting, "GR", myGoodsReceivedNote.DocKey, 0, Localizer.GetString(GoodsReceivedNoteString.UncancelGoodsReceivedNote, myUserAuthentication.LoginUserID, myGoodsReceivedNote.DocNo.ToString()));
                        }
                        else
                        {
                            myGoodsReceivedNote.CancelDocument(myUserAuthentication.LoginUserID);
                            Activity.Log(myDBSetting, "GR", myGoodsReceivedNote.DocKey, 0, Localizer.GetString(GoodsReceivedNoteString.CancelGoodsReceivedNote, myUserAuthentication.LoginUserID, myGoodsReceivedNote.DocNo.ToString()));
                        }
                    }
                    finally
                    {
                        EnableAutoSave();
                    }
                    // The three undo stacks are cleared only after a successful change, so undo
                    // cannot step back across a cancel or uncancel.
                    myMasterRecordUndo.Reset();
                    myDetailRecordUndo.Reset();
                    myPackageDetailRecordUndo.Reset();
                }
                catch (DBConcurrencyException)
                {
                    // When another user has changed the record, the helper handles the conflict
                    // and the refresh steps below are skipped.
                    DocumentEditHelper.HandleDBConcurrencyException(myDBSetting, "GR", myGoodsReceivedNote.DocKey);
                    return;
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(this, ex.Message);
                    return;
                }
                // The footer, button and caption updates run only after success, because both
                // catch blocks return first.
                FooterAdjustment();
                ButtonAdjustment();
                WindowCaptionAdjustment();
            }
        }

		/// <summary>
		/// If saving fails, DialogResult is set to None so the form stays open for corrections.
		/// </summary>
		private void btnOK_Click(object sender, EventArgs e)
		{
			if(Save(SaveDocumentAction.Save))
                CheckContinueToNewDocument();
			else
				this.DialogResult = DialogResult.None;
		}

        /// <summary>
        /// After a successful save, either opens a fresh document in the same window or closes the
        /// form.
        /// </summary>
        private void CheckContinueToNewDocument()
        {
            // The form is reused only when the save-and-new box is both checked and visible. A
            // checked but hidden box leads to Close.
            if (chkedtSaveNew.Checked && chkedtSaveNew.Visible)
            {
                GoodsReceivedNote newDoc = myGoodsReceivedNoteCommand.AddNew();
                // If the command returns no new document, the form closes instead of being left
                // without a document.
                if (newDoc != null)
                {
                    SetGoodsReceivedNote(newDoc);
                    FocusFirstControl();
                    return;
                }
            }
            Close();
        }


		/// <summary>
		/// Turns one barcode scan into detail data: a package code adds a whole package, and any
		/// other scan either merges into an existing line or adds a new line filled from the
		/// scanned fields.
		/// </summary>
		private void scanBarcodeControl1_OnBarCodeInput(object sender, CYDETOR.TelroNex.Stock.BarCodeInputEventArgs e)
		{
            if (myGoodsReceivedNote == null)
                return;

            if(e.ItemPackageCode.HasValue)
            {
                // AddPackage returns the new detail or null. The row is located by its Seq, since
                // the grid focus does not move to it on its own.
                GoodsReceivedNoteDetail newDetail = myGoodsReceivedNote.AddPackage(e.ItemPackageCode.ToString());
                if (newDetail != null)
                {
                    GridViewUtils.SelectRowBySeq(gvDetail, newDetail.Seq);
                    DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
                    if (dr != null && e.Qty.HasValue)
                        dr["Qty"] = (decimal)e.Qty; //Set the QTY value
                }
            }
            else
            {
                bool bMerged = false;
                // Merging is tried only when the command's automatic-merge option is on. If the
                // merge helper returns false, a new line is added.
                if (myGoodsReceivedNote.GoodsReceivedNoteCommand.IsAutomaticMergeSameItemCode)
                {
                    bMerged = InvoicingHelper.PerformScanBarcodeItemMerge(e, myGoodsReceivedNote.DataTableDetail);
                }

                if (!bMerged)
                {
                    // PerformClick goes through sbtnAddDTL_Click, so the current grid row is
                    // committed and the add runs under ExecuteWithPauseUndo. The focused row
                    // afterwards is taken to be the new line.
                    sbtnAddDTL.PerformClick();
                    DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
                    if (dr != null)
                    {
                        // Each field is written only when the scan supplied it, so any field left
                        // out keeps the value the new row was created with.
                        if (e.ItemCode.HasValue)
                            dr["ItemCode"] = e.ItemCode.ToString();
                        if (e.UOM.HasValue)
                            dr["UOM"] = e.UOM.ToString();
                        if (e.BatchNo.HasValue)
                            dr["BatchNo"] = e.BatchNo.ToString();
                        if (e.UnitPrice.HasValue)
                            dr["UnitPrice"] = (decimal)e.UnitPrice;
                        if (e.Qty.HasValue)
                            dr["Qty"] = (decimal)e.Qty; //Set the QTY value
                        if (e.Discount.HasValue)
                            dr["Discount"] = e.Discount.ToString();
                        if (e.SubTotal.HasValue)
                            dr["SubTotal"] = (decimal)e.SubTotal;
                    }
                }
            }
        }

		/// <summary>
		/// Checks an edited detail cell before it is accepted. A discount must parse, and a typed
		/// item code that is not a valid active code is resolved by partial match.
		/// </summary>
		private void gvDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
		{
            if(sender == null)
                return;
 
            // Empty or DBNull values are let through unchecked.
            if(e.Value == null || e.Value == DBNull.Value)
                return;

			GridView view = sender as GridView;
            // The flag stays set while this validation may open message boxes or the match dialog.
            // The finally block clears it on every path, including exceptions.
            mySkipExecuteFormActivated = true;
            try
            {
                if (view.FocusedColumn.FieldName == "Discount")
                {
                    try
                    {
                        // The discount is computed against a base of 0 only to test whether the
                        // text parses. An AppException from the parser turns into the cell's error
                        // text.
                        CYDETOR.Parser.MarkupDiscountParser.CalcDiscount(0, e.Value.ToString());
                    }
                    catch (AppException ex)
                    {
                        e.ErrorText = ex.Message;
                        e.Valid = false;
                    }
                }
                else if (view.FocusedColumn.FieldName == "ItemCode" && !myUseLookupEditToInputItemCode && e.Value.ToString().Length > 0)
                {
                    if (!FormPartialMatchItemCode.IsValidAndActiveItemCode(myDBSetting, e.Value.ToString()))
                    {
                        DataTable matchingTable = FormPartialMatchItemCode.GetPartialMatchItemCode(myDBSetting, e.Value.ToString());
                        // Zero matches rejects the value. Exactly one match replaces the typed
                        // text with that item code. Two or more matches open a picker. For
                        // example, typing a partial code that matches three items shows the
                        // dialog, and cancelling it rejects the cell.
                        if (matchingTable == null || matchingTable.Rows.Count == 0)
                        {
                            e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.FetchNoRecord);
                            AppMessage.ShowErrorMessage(e.ErrorText);
                            e.Valid = false;
                        }
                        else if (matchingTable.Rows.Count == 1)
                        {
                            e.Value = matchingTable.Rows[0]["ItemCode"].ToString();
                        }
                        else
                        {
                            using (FormPartialMatchItemCode frm = new FormPartialMatchItemCode(myDBSetting, matchingTable, e.Value.ToString(), true))
                            {
                                if (frm.ShowDialog() == DialogResult.OK)
                                {
                                    e.Value = frm.SelectedItemCode;
                                }
                                else
                                {
                                    e.ErrorText = Localizer.GetString(FormPartialMatchItemCodeStringId.FetchNoRecord);
                                    e.Valid = false;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                mySkipExecuteFormActivated = false;
            }
        }

        /// <summary>
        /// Refreshes detail-grid state for the focused row: lookup filters, the discount button
        /// tooltip, column editability, the serial number button and the enabled state of every row
        /// button.
        /// </summary>
        private void gvDetail_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Returns early during form load. FormGoodsReceivedNote_Load calls this handler itself
            // once loading ends.
            if (myInFormLoading || myGoodsReceivedNote == null)
                return;

            // If the pending cell edit cannot be committed, nothing after this point is refreshed.
            if (!EndGridEdit())
                return;

            FilterItemBatchAndUOM(gvDetail);

            DataRow dr = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);

            if (dr != null)
            {
                string detailtype = dr["DtlType"].ToString();
                // Rows of type "D" or "V" get the edit-discount tooltip. All other row types get
                // the add-discount tooltip.
                if (detailtype == "D" || detailtype == "V")
                {
                    sbtnDiscount.ToolTip = Localizer.GetString(GoodsReceivedNoteStringId.ToolTipEditDiscountLine);
                }
                else
                {
                    sbtnDiscount.ToolTip = Localizer.GetString(GoodsReceivedNoteStringId.ToolTipAddDiscountLine);
                }
            }

            GridViewHelper.HandleGridColumnEditable(gvDetail, null, myGoodsReceivedNote, SystemOptionPolicy.GetOrCreate(myDBSetting).GoodsReceivedNoteSystemOptionPolicy);

            if (!myIsAllowRunTaxType)
            {
                colTaxType.OptionsColumn.AllowEdit = false;
                colDetailTaxType.OptionsColumn.AllowEdit = false;
            }
            ReloadInquiryUserControl();

            if (dr != null)
            {
                ToggleSerialNumberButtonVisibility(dr["ItemCode"].ToString());
            }
            else
            {
                ToggleSerialNumberButtonVisibility("");
            }

            
            bool isCancelled = myGoodsReceivedNote.Action == Action.View;
            bool hasRows = gvDetail.RowCount > 0;
            sbtnInsertBefore.Enabled = hasRows && !isCancelled;
            sbtnDeleteDTL.Enabled = hasRows && !isCancelled;
            sbtnUp.Enabled = hasRows && !isCancelled;
            sbtnDown.Enabled = hasRows && !isCancelled;
            sbtnLeftIndent.Enabled = hasRows && !isCancelled;
            sbtnRightIndent.Enabled = hasRows && !isCancelled;
            sbtnFontStyle.Enabled = hasRows && !isCancelled;
            sbtnDiscount.Enabled = !isCancelled && hasRows;
            sbtnGroupTotal.Enabled = !isCancelled && hasRows;
            sbtnLandedCost.Enabled = !isCancelled && hasRows;
            sbtnSelectAll.Enabled= !isCancelled && hasRows;
            // Range set also needs at least one selected row. With rows present but none selected,
            // it stays disabled.
            sbtnRangeSet.Enabled = !isCancelled && hasRows && gvDetail.SelectedRowsCount > 0;
		}

		/// <summary>
		/// Moves the focused row up one place, but does nothing when the focused row is already
		/// first, either within an expanded subtotal detail view or at handle 0 of the main view.
		/// </summary>
		private void sbtnUp_Click(object sender, EventArgs e)
		{
			if (! EndGridEdit())
				return;

			// Looks for the first detail view (relation index 0) under the focused row. A non-null
			// result means the move applies inside that child view.
			GridView fvSubTotalView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if(fvSubTotalView != null && fvSubTotalView.FocusedRowHandle == 0)
            {}
            else if(gvDetail.FocusedRowHandle == 0 && fvSubTotalView == null)
            {}
            else
			    ExecuteWithPauseUndo( new MethodInvoker( MoveUpRow ) );
		}

		/// <summary>
		/// Works like sbtnUp_Click in reverse. The move is skipped when the focused row is already
		/// last, which is DataRowCount - 1 in the child view or in the main view.
		/// </summary>
		private void sbtnDown_Click(object sender, EventArgs e)
		{
			if (! EndGridEdit())
				return;

			GridView fvSubTotalView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if(fvSubTotalView != null && fvSubTotalView.FocusedRowHandle == fvSubTotalView.DataRowCount - 1)
            {}
            else if((gvDetail.FocusedRowHandle == gvDetail.DataRowCount - 1) && fvSubTotalView == null)
            {}
            else
				ExecuteWithPauseUndo( new MethodInvoker( MoveDownRow ) );
		}

		private void sbtnAddDTL_Click(object sender, EventArgs e)
		{
			// The current row is committed first so that its pending edits are not lost when a new
			// detail row is added.
			gridControlDetail.MainView.UpdateCurrentRow();
			ExecuteWithPauseUndo( new MethodInvoker( AddNewDetail ) );
		}

		private void sbtnDeleteDTL_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo( new MethodInvoker( Delete ) );
		}

        private void simpleButtonInsertDiscountRow_Click(object sender, EventArgs e)
		{
            ExecuteWithPauseUndo(new MethodInvoker(InsertDiscountRow));
		}

		/// <summary>
		/// Sets up the form in a fixed order: bind the passed-in document, load local settings and
		/// the barcode control, initialise controls and grid layouts, attach column editors and
		/// access rights, and register listeners.
		/// </summary>
		private void FormGoodsReceivedNote_Load(object sender, EventArgs e)
		{
            myInFormLoading = true;
            try
            {
                SetGoodsReceivedNote(myPassInGoodsReceivedNote);
                // The passed-in document is needed only once. It is released after being bound to
                // the form.
                myPassInGoodsReceivedNote = null;

                LoadLocalSetting();
                scanBarcodeControl1.Initialize(myDBSetting);

			    InitFormControls();
                SetupRemark();
                myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
                // The starting visible positions of these optional columns are stored here, before
                // any later code can hide them.
                myColLocationVisibleIndex = colLocation.VisibleIndex;
                myColProjNoVisibleIndex = colProjNo.VisibleIndex;
                myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
                myBatchNoVisibleIndex = colBatchNo.VisibleIndex;
                myLocalChargesVisibleIndex = colLocalCharges.VisibleIndex;
                myForeignChargesVisibleIndex = colForeignCharges.VisibleIndex;
                myDutyVisibleIndex = colDuty.VisibleIndex;

                myPackageGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvPackageDetail);
                ReconnectGridColumnEdit();
                SetModuleFeatureAndControlAccessRight(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                // Item code stays editable for rows that carry FromDocType or FromDockey.
                InvoicingHelper.SetColumnNotReadOnly(gvDetail, colItemCode, new string[]{"FromDocType", "FromDockey"});
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(new ModuleControllerListenerDelegate(SetModuleFeatureAndControlAccessRight), this);
                myUserAuthentication.AccessRight.AddListener(new AccessRightListenerDelegate(InvokeAccessRightChanged), this);

                // Set before the creditor handler is attached, so that checks on this flag
                // elsewhere in the form (for example
                // bChkItmCalcDiscountOnUnitPrice_CheckedChanged) pass from this point on.
                myIsFinishLoadForm = true;
                // The creditor handler is attached only now, so that binding the document earlier
                // in load did not raise it.
                lookUpEditCreditorCode.EditValueChanged += new EventHandler(lookUpEditCreditorCode_EditValueChanged);
                ReloadInquiryUserControl();
                ToggleLandedCost();
            }
            finally
            {
                myInFormLoading = false;
                // The focus handler returned early while loading, so it is called once here for
                // the row that is already focused. This happens in finally, so it still runs after
                // a load error.
                if (gvDetail.FocusedRowHandle >= 0)
                    gvDetail_FocusedRowChanged(null, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
            myProfiler.Stop(Localizer.GetString(GoodsReceivedNoteStringId.Code_FirstTimeCreateEditWindow));
        }

        /// <summary>
        /// Attaches the repository editors to the detail and package columns. The item code columns
        /// get the lookup editor only when lookup input is enabled. Otherwise their editor is
        /// cleared, and typed codes are then checked in gvDetail_ValidatingEditor.
        /// </summary>
        private void ReconnectGridColumnEdit()
        {
            if (myUseLookupEditToInputItemCode)
            {
                colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
                colDetailItemCode.ColumnEdit = repItemLkEdt_ItemCode;
            }
            else
            {
                colItemCode.ColumnEdit = null;
                colDetailItemCode.ColumnEdit = null;
            }
            colMainItem.ColumnEdit = repItemCkEdt_General;

            colLocation.ColumnEdit = repItemLkEdt_Location;
            colFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colDeptNo.ColumnEdit = repItemLkEdt_DeptNo;
            colUOM.ColumnEdit = repItemLkEdt_UOM;
            colTaxType.ColumnEdit = repItemLkEdt_TaxType;
            colTransferable.ColumnEdit = repItemCkEdt_General;
            colPrintOut.ColumnEdit = repItemCkEdt_General;
            colAddToSubTotal.ColumnEdit = repItemCkEdt_General;
            colBatchNo.ColumnEdit = repItemLkEdt_BatchNo;
            colDetailTaxType.ColumnEdit = repItemLkEdt_TaxType;
            colDetailFurtherDescription.ColumnEdit = repItemBtnEdt_FurtherDescription;
            colDetailBatchNo.ColumnEdit = repItemLkEdt_BatchNo;
            colDetailUOM.ColumnEdit = repItemLkEdt_UOM;
            colDetailPrintOut.ColumnEdit = repItemCkEdt_General;
            colDetailProjNo.ColumnEdit = repItemLkEdt_ProjNo;
            colDetailDeptNo.ColumnEdit = repItemLkEdt_DeptNo;
        }

        /// <summary>
        /// Opens past purchase entries for the selected creditor and branch, then applies the rows
        /// picked and, when chosen, their unit prices.
        /// </summary>
        private void bbiPastEntry_ItemClick(object sender, ItemClickEventArgs e)
        {
            if (!EndDocumentEdit())
                return;
            // A creditor is required first. A missing or empty creditor code shows a message and
            // moves focus to the creditor lookup.
            if (!myGoodsReceivedNote.CreditorCode.HasValue || myGoodsReceivedNote.CreditorCode == "")
            {
                AppMessage.ShowInformationMessage(Localizer.GetString(GoodsReceivedNoteStringId.InfoMessage_SelectCreditor));
                lookUpEditCreditorCode.Focus();
                return;
            }
            using (FormPastSaleEntry frm = new FormPastSaleEntry(myDBSetting, false, myGoodsReceivedNote.CreditorCode, myGoodsReceivedNote.BranchCode))
            {
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    ApplyPastPurchase(frm.ResultRows, frm.ApplyUnitPrice);
                }
            }
        }

        private void textEditDocNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Down or F4 in the document number box opens the number format lookup, but only
            // while that lookup is visible.
            if ((e.Control && e.KeyCode == Keys.Down) || e.KeyCode == Keys.F4)
            {
                if (luEdtDocNoFormat.Visible)
                {
                    luEdtDocNoFormat.ShowPopup();
                    luEdtDocNoFormat.Focus();
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Marks the invoice address as typed by hand once the first address line passes
        /// validation.
        /// </summary>
        private void textEditInvAddr1_Validated(object sender, EventArgs e)
        {
            if (myGoodsReceivedNote != null)
                myGoodsReceivedNote.IsInvoiceAddressEditedManually = true;
        }

        private void barItemCopyAsTabDelimitedText_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Pending grid edits are committed first so that the copied text includes them.
            if (!EndGridEdit())
                return;
            
            WinForms.ClipboardHelper.SetDataObject(myGoodsReceivedNote.ExportAsTabDelimiterText());

            AppMessage.ShowInformationMessage(Localizer.GetString(InvoicingStringId.MessageDescription_SuccessCopyToClipboard));
        }

        /// <summary>
        /// Only the main tab needs the footer height adjusted when it is shown.
        /// </summary>
        private void tabControl1_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            if (e.Page.Name == "tabPageMain")
            {
                FooterHeightAdjustment();
            }
        }

        /// <summary>
        /// Moves keyboard focus to whichever grid view was activated and calls that view's focus
        /// handler directly, so the buttons and editability match it at once.
        /// </summary>
        private void gridControlDetail_FocusedViewChanged(object sender, ViewFocusEventArgs e)
        {
            if (e.View == null)
                return;

            if (e.View == gvDetail)
            {
                gvDetail.Focus();
                gvDetail_FocusedRowChanged(gvDetail, new FocusedRowChangedEventArgs(gvDetail.FocusedRowHandle, gvDetail.FocusedRowHandle));
            }
            else
            {
                gvPackageDetail.Focus();
                gridViewPackage_FocusedRowChanged(gvPackageDetail, new FocusedRowChangedEventArgs(gvPackageDetail.FocusedRowHandle, gvPackageDetail.FocusedRowHandle)); 
            }
        }

        private void dateEditDocDate_EditValueChanged(object sender, EventArgs e)
        {
            // The flag records whether the document date falls before the current fiscal year's
            // start date. It is recalculated on every date change.
            if (myGoodsReceivedNoteCommand != null)
                myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEditDocDate.EditValue) < myGoodsReceivedNoteCommand.FiscalYear.FiscalYearStartDate;
        }

        /// <summary>
        /// Copies the toggle into the document only after loading has finished.
        /// </summary>
        private void bChkItmCalcDiscountOnUnitPrice_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (myIsFinishLoadForm)
            {
                myGoodsReceivedNote.CalcDiscountOnUnitPrice = bChkItmCalcDiscountOnUnitPrice.Checked;
            }
        }

        /// <summary>
        /// The timer fires once, because it stops itself first, and then disposes the cached item
        /// search form.
        /// </summary>
        private void timer2_Tick(object sender, EventArgs e)
        {
            timer2.Stop();

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }

        }
		
		/// <summary>
		/// Shows a tax summary built from the document's master, detail and package detail tables,
		/// with the caller type marking it as a goods received note.
		/// </summary>
		private void barBtnShowTaxSummary_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FormTaxSummary.ShowTaxSummary(this, myDBSetting, myGoodsReceivedNote.DataTableMaster, myGoodsReceivedNote.DataTableDetail, myGoodsReceivedNote.DataTablePackageDetail, TaxSummaryCallerType.PurchaseGoodsReceivedNote);
		}
		#endregion
	}
}
