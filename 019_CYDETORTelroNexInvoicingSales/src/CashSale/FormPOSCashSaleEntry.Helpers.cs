/*
 * Backs the POS cash sale entry form with helpers for the detail grid, control state, edit
 * commits, undo, drag-and-drop, printing permissions and teardown. Many helpers work on either the
 * master grid gvDetail or its first-level child view for item packages, which is fetched with
 * GetDetailView(FocusedRowHandle, 0) and used when myIsItemPackageEnable is on. Before an action
 * works on the document, EndDocumentEdit validates the focused editor, commits the master binding
 * and then calls EndGridEdit to commit the grid. The date Validating handler writes
 * myLastValidationSuccess, and EndDocumentEdit reads it. Cleanup disposes and nulls myCashSale, so
 * most helpers first return early when it is null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Reflection;

using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraReports.UI;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.GeneralMaint;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using DevExpress.XtraGrid.Views.Base;

namespace CYDETOR.TelroNex.Invoicing.Sales.CashSale
{
	/// <summary>
	/// POS Cash Sale Entry Form
	/// </summary>
	public partial class FormPOSCashSaleEntry : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// For a line with a blank ItemCode, shows the total cost dialog only when the command's
        /// AutoShowTotalCostDialog is set. On OK it writes the cost back and shows sbtnTotalCost. A
        /// line with an item code skips the dialog and only shows the button.
        /// </summary>
        private void FillTotalCost(DataRow detailRow)
        {
            if (detailRow["ItemCode"].ToString().Trim().Length == 0)
            {
                if (myCashSale.CashSaleCommand.AutoShowTotalCostDialog)
                {
                    using (FormEnterTotalCost formTotalCost = new FormEnterTotalCost(myDBSetting, detailRow["Description"].ToString()))
                    {
                        // The stored cost goes through RoundCost, so the dialog opens with a value
                        // at the configured cost precision.
                        decimal totalCost = CYDETOR.Data.Convert.ToDecimal(detailRow["LocalTotalCost"]);
                        formTotalCost.LocalTotalCost = myDecimalSetting.RoundCost(totalCost);
                        if (formTotalCost.ShowDialog(this) == DialogResult.OK)
                        {
                            detailRow["LocalTotalCost"] = formTotalCost.LocalTotalCost;
                            // EndEdit commits the new cost into the row straight away instead of
                            // leaving it as a proposed value.
                            detailRow.EndEdit();
                            sbtnTotalCost.Visible = true;
                        }
                    }
                }
            }
            else
            {
                sbtnTotalCost.Visible = true;
            }            
        }

        /// <summary>
        /// Passes the whole detail table plus the rows whose account numbers failed, so the dialog
        /// can show them in context.
        /// </summary>
        private void InvalidAccountNo(DataRow[] abNormalRows)
        {
            using (FormShowInvalidAccNo f = new FormShowInvalidAccNo(myCashSale.DataTableDetail, abNormalRows, CurrentDocType.CashSale))
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Refreshes the inquiry panel for the focused detail line. It does nothing when the panel
        /// is missing or hidden, or when the pending grid edit cannot be committed.
        /// </summary>
        private void ReloadInquiryUserControl()
        {
            if (myUCInquiry == null || !myIsInstantInfoShown) return;

            // If cannot end edit, then abort updating inquiry content
            if (!this.EndGridEdit())
            {
                return;
            }

            DataRow drDetail = null;
            // When the package child view has focus, the inquiry uses its focused row. Otherwise
            // it uses the focused master row.
            GridView mainView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if (gridControlDetail.FocusedView.Name == gvPackageDetail.Name)
            {
                drDetail = mainView.GetDataRow(mainView.FocusedRowHandle);
            }
            else
            {
                drDetail = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            }

            if (drDetail != null)
            {
                // PackageDocKey is passed as the raw field value and may be DBNull for lines
                // outside a package.
                myUCInquiry.Reload(drDetail["ItemCode"].ToString(), drDetail["UOM"].ToString(), lookUpEditDebtorCode.Text, lookUpEdit_Branch.Text, drDetail["PackageDocKey"]);
            }
            else
            {
                // With no focused row, the item and UOM are blank, but the current debtor and
                // branch are still passed.
                myUCInquiry.Reload("", "", lookUpEditDebtorCode.Text, lookUpEdit_Branch.Text, null);
            }
        }

        private void DisplayErrorMsgFromTransfer(string msg)
        {
            AppMessage.ShowWarningMessage(this, Localizer.GetString(CashSaleStringId.ErrorMessage_ErrorOccursDuringTransfer, msg));
        }

        private void ShowMasterBonusPointControls(bool visible)
        {
            // Each label and editor is shown only when the caller asks for it and bonus points are
            // enabled, so passing true has no effect while the feature is off.
            labelTotalBonusPoint.Visible = visible && myIsBonusPointEnable;
            textEdit_TotalBonusPoint.Visible = visible && myIsBonusPointEnable;           
        }

        private void ShowDetailBonusPointControls(bool visible)
        {
            // The columns are shown only when bonus points and detail-level bonus points are both
            // enabled.
            if (visible && myIsBonusPointEnable && myIsDetailBonusPointEnable)
            {
                // The saved index is restored only while the column is hidden (VisibleIndex < 0),
                // so a column the user has already placed keeps its position.
                if (colBonusPoint.VisibleIndex < 0)
                {
                    colBonusPoint.VisibleIndex = myColBonusPointVisibleIndex;
                    colBonusPoint.OptionsColumn.ShowInCustomizationForm = true;
                }
                if (colIsCalcBonusPoint.VisibleIndex < 0)
                {
                    colIsCalcBonusPoint.VisibleIndex = myColIsCalcBonusPointVisibleIndex;
                    colIsCalcBonusPoint.OptionsColumn.ShowInCustomizationForm = true;
                }
            }
            else
            {                
                // Hiding also removes both columns from the customization form, so the user cannot
                // drag them back while the feature is off.
                colBonusPoint.VisibleIndex = -1;
                colBonusPoint.OptionsColumn.ShowInCustomizationForm = false;
                colIsCalcBonusPoint.VisibleIndex = -1;
                colIsCalcBonusPoint.OptionsColumn.ShowInCustomizationForm = false;
            }
        }
        
        private void FocusFirstControl()
        {
            // Focus goes first to the debtor code when it is null, DBNull or empty, then to the
            // barcode scanner if it is visible and enabled. Otherwise it goes to the grid on its
            // first visible column.
            if (lookUpEditDebtorCode.EditValue == null || lookUpEditDebtorCode.EditValue == DBNull.Value || lookUpEditDebtorCode.EditValue.ToString().Length == 0)
            {
                lookUpEditDebtorCode.Focus();
            }
            else if (scanBarcodeControl1.Visible && scanBarcodeControl1.Enabled)
            {
                scanBarcodeControl1.Focus();
            }
            else
            {
                gridControlDetail.Focus();
                if (gvDetail.VisibleColumns.Count > 0)
                {
                    gvDetail.FocusedColumn = gvDetail.VisibleColumns[0];
                }
            }
        }

        private void InvokeAccessRightChanged()
        {
            // BeginInvoke queues the refresh on the form's message loop, so it runs after the
            // current handler has finished.
            this.BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
        }

        private void ShowDocNoFormatLookupEdit()
        {
            if (myCashSale == null) return;

            try
            {
                // The document number can be edited only outside delete mode and with the
                // edit-docno access right.
                textEditDocNo.Enabled = myCashSale.Action != CYDETOR.TelroNex.Invoicing.Action.Delete && myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_EDIT_DOCNO");
                // The format picker appears only while the document number is still the "<<New>>"
                // placeholder and the user holds the change-format right.
                luEdtDocNoFormat.Visible = (string)myCashSale.DocNo == "<<New>>" && myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_CHANGE_DOCNO_FORMAT");
                // When entry is filtered by the user's location, both the header location editor
                // and the detail Location column become read-only.
                myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
                lookUpEdit_SalesLocation.Enabled = !myFilterByLocation;
                colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void ShowTaxDocumentFormatHandle()
        {
            if (myCashSale == null) return;

            try
            {
                // The tax number controls are shown according to the registry option, and are
                // enabled only outside delete mode on a document that is not cancelled.
                myEnableTaxDocumentNumber = myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.EnableTaxDocumentNumberManagement());
                lookUpEdit_TaxDocNoFormat.Enabled = myCashSale.Action != CYDETOR.TelroNex.Invoicing.Action.Delete && !myCashSale.Cancelled;
                textEditTaxDocNo.Enabled = myCashSale.Action != CYDETOR.TelroNex.Invoicing.Action.Delete && !myCashSale.Cancelled;
                lookUpEdit_TaxDocNoFormat.Visible = myEnableTaxDocumentNumber;
                textEditTaxDocNo.Visible = myEnableTaxDocumentNumber;
                lblTaxDocNo.Visible = myEnableTaxDocumentNumber;
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void SetTaxDocNoToolTip()
        {
            if (myCashSale == null) return;

            // While the tax number still shows "<<New>>", the tooltip shows the default number the
            // document would get. Otherwise the tooltip is cleared.
            if (myEnableTaxDocumentNumber && textEditTaxDocNo.Text == "<<New>>")
            {
                textEditTaxDocNo.ToolTip = myCashSale.GetDefaultTaxDocNo(myDBSetting);
            }
            else
            {
                textEditTaxDocNo.ToolTip = "";
            }
        }

        /// <summary>
        /// Before a BatchNo or UOM cell is edited, narrows that lookup to the focused row's item.
        /// Other columns and a missing row are ignored.
        /// </summary>
        private void FilterItemBatchAndUOM(GridView view)
        {
            if (view.FocusedColumn != null)
            {
                if (view.FocusedColumn.FieldName == "BatchNo" || view.FocusedColumn.FieldName == "UOM")
                {
                    DataRow row = view.GetDataRow(view.FocusedRowHandle);
                    if (row != null)
                    {
                        if (view.FocusedColumn.FieldName == "UOM")
                        {
                            // The UOM filter goes on the builder returned by
                            // DefaultLookupEditBuilder.GetOrCreate for this database setting.
                            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(row["ItemCode"].ToString());
                        }
                        else
                        {
                            if (myBatchNoLookupEdit != null)
                            {
                                // The batch lookup is filtered by both the item code and the
                                // document date.
                                myBatchNoLookupEdit.FilterItemCode(row["ItemCode"].ToString(), dateEditDocDate.DateTime);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Moves the focused line up inside the package child view when packages are enabled and a
        /// child view exists, otherwise in the master grid. The net total is recalculated
        /// afterwards.
        /// </summary>
        private void MoveUpRow()
        {
            gvDetail.BeginUpdate();
            try
            {
                GridView mainView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
                if (mainView != null && myIsItemPackageEnable)
                {
                    mainView.BeginUpdate();
                    CYDETOR.XtraUtils.GridViewUtils.MoveUp(mainView);
                    mainView.EndUpdate();
                }
                else
                {
                    CYDETOR.XtraUtils.GridViewUtils.MoveUp(gvDetail);
                }
                myCashSale.CalcNetTotal();
            }
            finally
            {
                // The outer EndUpdate is in finally, so master grid painting resumes even if the
                // move or the recalculation throws.
                gvDetail.EndUpdate();
            }
        }

        /// <summary>
        /// Same as MoveUpRow but moves the line down: it picks the package child view or the master
        /// grid the same way and recalculates the net total afterwards.
        /// </summary>
        private void MoveDownRow()
        {
            gvDetail.BeginUpdate();
            try
            {
                GridView mainView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
                if (mainView != null && myIsItemPackageEnable)
                {
                    mainView.BeginUpdate();
                    CYDETOR.XtraUtils.GridViewUtils.MoveDown(mainView);
                    mainView.EndUpdate();
                }
                else
                {
                    CYDETOR.XtraUtils.GridViewUtils.MoveDown(gvDetail);
                }
                myCashSale.CalcNetTotal();
            }
            finally
            {
                gvDetail.EndUpdate();
            }
        }

        private void SetDebtorCodeEditable()
        {
            if (myCashSale != null)
            {
                // Once a debtor code is set, the document decides through CanChangeMasterAccountNo
                // whether it may change. An empty code is always editable.
                if (myCashSale.DebtorCode.ToString() != "")
                    lookUpEditDebtorCode.Enabled = myCashSale.CanChangeMasterAccountNo();
                else
                    lookUpEditDebtorCode.Enabled = true;

                // The find button follows the editor's enabled state but also stays off when the
                // editor is read-only.
                sbtnFindDebtor.Enabled = lookUpEditDebtorCode.Enabled && !lookUpEditDebtorCode.Properties.ReadOnly;
            }
        }

        private void SwitchToEditMode()
        {
            if (myCashSale == null)
                return;

            FormEventArgs eventArgForm = new FormEventArgs(this, myCashSale);
            // OnSwitchToEditMode is raised on the form's script object and then on the document's
            // script object, both with the same FormEventArgs.
            myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { eventArgForm.GetType() }, new object[] { eventArgForm });
            myCashSale.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { eventArgForm.GetType() }, new object[] { eventArgForm });

            CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormEventArgs eventArgFormMaster = new CYDETOR.TelroNex.Invoicing.Sales.CashSale.FormEventArgs(myCashSale, panelHeader, gridControlDetail, tabControl1);
            // A third call uses the two-parameter (object, args) signature with the cash-sale
            // specific args, which carry the header panel, detail grid and tab control.
            myCashSale.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { typeof(object), eventArgFormMaster.GetType() }, new object[] { this, eventArgFormMaster });
        }

		#region Cleanup
		private void Cleanup()
		{
			// Both timers are stopped before anything else, so no tick can run against state that
			// is being torn down.
			timer1.Enabled = false;
            timer2.Enabled = false;

            if (Visible)
            {
                try
                {
                    // The temporary document is deleted unless the sale was saved in KIV or is
                    // being deleted. Local settings are saved next.
                    if (!mySaveInKIV && myCashSale.Action != CYDETOR.TelroNex.Invoicing.Action.Delete)
                    {
                        DeleteTempDocument();
                    }
                    SaveLocalSetting();
                }
                catch (Exception ex)
                {
                    // A failure here is logged and not rethrown, so the rest of teardown still
                    // runs.
                    CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(ex);
                }
            }

            if (myFilterOption != null)
            {
                myFilterOption.Document = null;
                myFilterOption.GridView = null;
                this.Tag = null;
                myFilterOption = null;
            }
            
            // The grid data source and all control bindings are cleared before myCashSale is
            // disposed further down.
            gridControlDetail.DataSource = null;
            ClearDataBinding(this.Controls);

			if (myMasterRecordUndo != null)
			{
                // Each CanUndoChanged handler is detached before its undo object is disposed and
                // the field is nulled.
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

			if (myCashSale != null)
			{
				// UnlinkDelegate runs before Dispose while myCashSale is still valid.
				UnlinkDelegate();
				myCashSale.Dispose();
				myCashSale = null;
			}

			myCashSaleCommand = null;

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

		#region EndEdit related methods
		/// <summary>
		/// Returns false when there is no document and true in delete mode without touching the
		/// grid. Otherwise it validates and closes any open cell editor, then commits the focused
		/// row with UpdateCurrentRow. Any exception counts as failure, and no focused view counts
		/// as success.
		/// </summary>
		private bool EndGridEdit()
		{
			if (myCashSale == null)
				return false;

			if (myCashSale.Action == CYDETOR.TelroNex.Invoicing.Action.Delete)
				return true;
			
			if (this.gridControlDetail.FocusedView != null)
			{
				BaseView baseView = this.gridControlDetail.FocusedView;
				try
				{
					if (baseView.IsEditing)
					{
						if (!baseView.ValidateEditor())
						{
							return false;
						}
						baseView.CloseEditor();
					}
					return baseView.UpdateCurrentRow();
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
			if (myCashSale == null)
				return false;

			if (myCashSale.Action == CYDETOR.TelroNex.Invoicing.Action.Delete)
				return true;

			// Walks up from the focused control to the nearest BaseEdit, because focus may sit on
			// an inner child of a DevExpress editor.
			Control control = this.ActiveControl;
			while (control != null)
			{
				if (control is BaseEdit)
					break;
				control = control.Parent;
			}

			if (control is BaseEdit && !((BaseEdit)control).DoValidate())
				return false;

			// A failed document date validation blocks the commit even when the focused editor
			// itself passes.
			if (!myLastValidationSuccess)
				return false;

			// The CurrencyManager bound to the master table pushes pending header values into the
			// row with EndCurrentEdit and refreshes the bound controls. The grid is committed
			// last.
			CurrencyManager mgr = (CurrencyManager)this.BindingContext[myCashSale.DataTableMaster];
			if (mgr != null)
			{
				mgr.EndCurrentEdit();
				mgr.Refresh();
			}
			return EndGridEdit();
		}
		#endregion

		private void AdjustCreditSaleButton()
		{
			// Credit sale is enabled only when a debtor is chosen, it differs from the default
			// cash-sale debtor, and AllowCreditSales is on. With the default debtor selected the
			// button is always off.
			if (lookUpEditDebtorCode.EditValue == null)
			{
				sbtnCreditSale.Enabled = false;
				return;
			}

			if (lookUpEditDebtorCode.EditValue.ToString() != myCashSaleCommand.DefaultDebtorCodeInCashSale)
			{
				if (myCashSaleCommand.AllowCreditSales)
				{
					sbtnCreditSale.Enabled = true;
					return;
				}
			}

			sbtnCreditSale.Enabled = false;
		}

        private void PasteWholeDocument()
        {
            // True pastes the whole document from the clipboard, header included. False pastes
            // only the item lines.
            PasteFromClipboard(true);
        }

        private void PasteItemDetailOnly()
        {
            PasteFromClipboard(false);
        }

        #region Drag and Drop related methods
        private void Drop()
		{
			// A drop whose CarriedDataSet is the same instance recorded in myLastDragDataSet is
			// ignored. The comparison is by reference.
			if (myLastDragDataSet != myDocCarrier.CarriedDataSet)
			{
				try
				{
					gvDetail.BeginUpdate();
					// AcceptWholeDocument decides whether the header is imported as well as the
					// lines. Grid painting is suspended during the import and resumed in finally.
					myCashSale.ImportFromDataSet(myDocCarrier.CarriedDataSet, myDocCarrier.AcceptWholeDocument);
				}
				finally
				{
					gvDetail.EndUpdate();
				}
			}
		}

		private void DropConsignment()
		{
			try
			{
				gvDetail.BeginUpdate();
				// Adds lines from the consignment collection picked in the inquiry control, with
				// grid painting suspended and resumed in finally.
				myCashSale.AddDetailFromUCInquiry(myConsignmentCollection);
			}
			finally
			{
				gvDetail.EndUpdate();
			}
		}
		#endregion

		#region Range Set related methods
		private void RangeSet()
		{
			List<string> uomNotFoundOrQtyZeroUOMItemCodes = new List<string>();
			GridView gridView = null;
			// Range set targets the package child view when packages are enabled and one exists.
			// Otherwise it targets the master grid.
			if (myIsItemPackageEnable)
			{
				gridView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
			}
			if (gridView == null)
			{
				gridView = gvDetail;
			}
			// The helper fills the list with item codes whose UOM was not found or has zero
			// quantity. They are shown together, for example "A01, B02", in a single message.
			FormCashSaleRangeSet.RangeSet(this, gridView, myCashSale, uomNotFoundOrQtyZeroUOMItemCodes);
			if (uomNotFoundOrQtyZeroUOMItemCodes.Count > 0)
			{
                AppMessage.ShowInformationMessage(this, Localizer.GetString(CashSaleStringId.InfoMessage_NoHaveSelectedUOM, string.Join(", ", uomNotFoundOrQtyZeroUOMItemCodes.ToArray())));
			}
		}
		#endregion

		#region Undo related methods
		private void Undo()
		{
			// Does nothing with no document or in delete mode.
			if (myCashSale == null || myCashSale.Action == CYDETOR.TelroNex.Invoicing.Action.Delete)
				return;

			gvDetail.BeginUpdate();
			// Net total calculation is suspended while the detail and package undo stacks replay.
			// It is resumed in finally, so an exception cannot leave it off.
			myCashSale.DisableCalcNetTotal();
			try
			{
				if (myDetailRecordUndo.CanUndo)
				{
					myDetailRecordUndo.Undo();
				}
                // Both stacks are checked on every call, so one Undo can restore a master detail
                // change and a package detail change together.
                if (myPackageDetailRecordUndo.CanUndo)
                {
                    myPackageDetailRecordUndo.Undo();
                }
			}
			finally
			{
				myCashSale.EnableCalcNetTotal();
				gvDetail.EndUpdate();
			}
			// Debtor code editability is checked again, because the restored lines may change what
			// CanChangeMasterAccountNo allows.
			SetDebtorCodeEditable();
		}
		#endregion

		#region Miscellaneous
		/// <summary>
		/// Selects a document number format only if that name exists in the lookup's table. An
		/// unknown name or a missing data source leaves the editor unchanged.
		/// </summary>
		private void SetDocNoFormatName(string docNoFormatName)
		{
			DataTable table = (DataTable)luEdtDocNoFormat.Properties.DataSource;
			if (table == null)
			{
				return;
			}

			// With a primary key, Rows.Find looks the name up by key. Otherwise a Select on the
			// Name column is used.
			if (table.PrimaryKey.Length > 0)
			{
				if (table.Rows.Find(docNoFormatName) != null)
				{
					// The value is assigned only when the editor does not already show this name.
					if (luEdtDocNoFormat.Text != docNoFormatName)
					{
						luEdtDocNoFormat.EditValue = docNoFormatName;
					}
				}
			}
			else
			{
				// The name goes through StringHelper.ToSingleQuoteString before it is placed
				// between quotes in the filter expression.
				DataRow[] rows = table.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'");
				if (rows.Length > 0)
				{
					if (luEdtDocNoFormat.Text != docNoFormatName)
					{
						luEdtDocNoFormat.EditValue = docNoFormatName;
					}
				}
			}
		}

		private void ShowSelectedPriceBookRule()
		{
			// With no focused line, shows the price book rules for the header context only: date,
			// debtor, term and agent. With a line, it adds item, UOM, location, project,
			// department and quantity.
			DataRow row = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
			if (row == null)
			{
				PriceBookRuleHelper.ShowSelectdPriceBookRule(
					(DateTime)myCashSale.DocDate, 
					(string)myCashSale.DebtorCode, 
					(string)myCashSale.DisplayTerm,
					(string)myCashSale.Agent, 
					myCashSaleCommand.DBSetting);
			}
			else
			{
				PriceBookRuleHelper.ShowSelectdPriceBookRule(
					(DateTime)myCashSale.DocDate,
					(string)myCashSale.DebtorCode,
					(string)myCashSale.DisplayTerm,
					(string)myCashSale.Agent,
					row["ItemCode"].ToString(),
					row["UOM"].ToString(),
					row["Location"].ToString(),
					row["ProjNo"].ToString(),
					row["DeptNo"].ToString(),
					CYDETOR.Data.Convert.ToDecimal(row["Qty"]),
					myCashSaleCommand.DBSetting);
			}
		}

		private void ApplyPastSales(DataRow[] rows, bool applyUnitPrice)
		{
			// Appends one new detail line per selected past-sale row, with net total calculation
			// suspended across all additions.
			myCashSale.DisableCalcNetTotal();
			try
			{
				Array.ForEach<DataRow>(rows, row =>
				{
					CashSaleDetail detail = myCashSale.AddDetail();
					// AddDetail may return null. Such a row is skipped and the remaining rows are
					// still added.
					if (detail != null)
					{
						detail.ItemCode = row["ItemCode"].ToString();
						detail.UOM = row["UOM"].ToString();
						detail.Qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
						detail.Discount = row["Discount"].ToString();
						// The price is copied when applyUnitPrice is set or when the row's current
						// UnitPrice differs from its Original version. For example, a price edited
						// from 10 to 12 in the list gives 12 even when applyUnitPrice is false.
						if (applyUnitPrice || !row["UnitPrice"].Equals(row["UnitPrice", DataRowVersion.Original]))
							detail.UnitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
					}
				});
			}
			finally
			{
				myCashSale.EnableCalcNetTotal();
			}
		}

		private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
		{
			// Only when the printed-document access policy is on and the print count stored for
			// this "CS" document is above zero, printing requires INV_SALES_CS_PRINTED_PRINT. In
			// every other case it passes.
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CS", reportInfo.DocKey) > 0)
				{
					// This IsAccessible overload also takes the form and a localized action label
					// for the right being checked.
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRight_PrintToPrinter)))
					{
						return false;
					}
				}
			}
			return true;
		}

		private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo)
		{
			// Same rule as CheckBeforePrint, but exporting a printed document requires
			// INV_SALES_CS_PRINTED_EXPORT.
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "CS", reportInfo.DocKey) > 0)
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.AccessRight_ExportToPdf)))
					{
						return false;
					}
				}
			}
			return true;
		}

		private bool CheckPrintedDocument(PrintOptionAfterSave saveAction)
		{
			// Uses the document's in-memory PrintCount instead of a database count.
			if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight && myCashSale.PrintCount > 0)
			{
				// Preview needs the preview right. Every other after-save option needs the print
				// right.
				if (saveAction == PrintOptionAfterSave.Preview)
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.AccessRight_PrintPreview)))
					{
						return false;
					}
				}
				else
				{
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CS_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRight_PrintToPrinter)))
					{
						return false;
					}
				}
			}
			return true;
		}
        #endregion
        #region Event handlers
		private void sbtnSelectAll_Click(object sender, EventArgs e)
		{
		    // Selects all rows in the package child view when packages are enabled and it exists,
		    // otherwise in the master grid. Focus then moves to the grid.
		    GridView mainView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            if (mainView != null && myIsItemPackageEnable)
            {
                mainView.SelectAll();
            }
            else
            {
                gvDetail.SelectAll();
            }
			gridControlDetail.Focus();
		}

		private void sbtnUndo_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(Undo));
		}

		/// <summary>
		/// Each of these bar buttons opens the item editor of one MRU helper: description,
		/// reference, and remarks 1 to 4.
		/// </summary>
		private void barButtonItem7_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelperDescription.EditMRUItems();
		}

		private void barButtonItem10_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelperRef.EditMRUItems();
		}

		private void barButtonItem11_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelperRemark1.EditMRUItems();
		}

		private void barButtonItem12_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelperRemark2.EditMRUItems();
		}

		private void barButtonItem13_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelperRemark3.EditMRUItems();
		}

		private void barButtonItem14_ItemClick(object sender, ItemClickEventArgs e)
		{
			myMRUHelperRemark4.EditMRUItems();
		}

        private void lookUpEdit_Branch_EditValueChanged(object sender, EventArgs e)
        {
            // The branch is one of the arguments to the inquiry reload, so changing it refreshes
            // the panel.
            ReloadInquiryUserControl();
        }

        private void simpleButton_TotalCost_Click(object sender, EventArgs e)
        {
            // Unlike FillTotalCost, this opens the dialog for any focused line whatever its item
            // code. It uses the package child row when packages are enabled.
            GridView mainView = gvDetail.GetDetailView(gvDetail.FocusedRowHandle, 0) as GridView;
            DataRow drDetail = null;
            if (mainView != null && myIsItemPackageEnable)
            {
                drDetail = mainView.GetDataRow(mainView.FocusedRowHandle);
            }
            else
            {
                drDetail = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
            }
            
            if (drDetail != null)
            {
                using (FormEnterTotalCost formTotalCost = new FormEnterTotalCost(myDBSetting, drDetail["Description"].ToString()))
                {
                    decimal totalCost = CYDETOR.Data.Convert.ToDecimal(drDetail["LocalTotalCost"]);
                    formTotalCost.LocalTotalCost = myDecimalSetting.RoundCost(totalCost);
                    if (formTotalCost.ShowDialog(this) == DialogResult.OK)
                    {
                        drDetail["LocalTotalCost"] = formTotalCost.LocalTotalCost;
                        drDetail.EndEdit();
                    }
                }
            }
        }

        private void dateEditDocDate_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // With no command loaded the handler returns without changing myLastValidationSuccess.
            if (myCashSaleCommand == null) return;

            // A date outside the fiscal year's valid range is rejected. The error shows that range
            // when GetValidTransactionDateRange returns one, and a different message otherwise.
            DateEdit dateEdit = sender as DateEdit;
            if (!myCashSaleCommand.FiscalYear.IsValidTransactionDate(dateEdit.DateTime))
            {
                DateTime validFrom;
                DateTime validTo;
                if (myCashSaleCommand.FiscalYear.GetValidTransactionDateRange(out validFrom, out validTo))
                {
                    dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.ErrorMessage_ExpectTransDateBetween, myCashSaleCommand.GeneralSetting.FormatDate(validFrom), myCashSaleCommand.GeneralSetting.FormatDate(validTo));
                }
                else
                {
                    dateEdit.ErrorText = Localizer.GetString(InvoicingStringId.ErrorMessage_ExpectTransDateNotBeforeFiscalYearAndCannotUpdateFiscalYear);
                }
                // Cancelling keeps focus on the date editor. The flag set here is read later by
                // EndDocumentEdit.
                e.Cancel = true;
                myLastValidationSuccess = false;
            }
            else
            {
                myLastValidationSuccess = true;
            }
        }

        private void dateEditDocDate_EditValueChanged(object sender, EventArgs e)
        {
            if (myCashSaleCommand != null)
            {
                // Records whether the new date falls before the fiscal year's start date.
                myIsBeforeStartDate = CYDETOR.Data.Convert.ToDateTime(dateEditDocDate.EditValue) < myCashSaleCommand.FiscalYear.FiscalYearStartDate;
            }
        }
        #endregion
	}
}
