/*
 * Helper methods of the consignment entry form that connect its editors and detail grid to the
 * consignment document held in myConsignment. Lookup editors are refreshed from a shared
 * per-database builder and later detached from it, and the master fields are bound to the
 * document's master table. Serial-number, item-search, paste and drop actions write into the
 * detail data inside grid BeginUpdate/EndUpdate pairs so the grid repaints once. EndDocumentEdit
 * and EndGridEdit push pending editor values into the data before a caller relies on it. Cleanup
 * releases the document, bindings, undo helpers, timers and search form when the form closes.
 */
using System;
using System.IO;
using System.Xml;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.Utils.Menu;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Stock.Item;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.XtraUtils;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
	public partial class FormConsignmentEntry : DevExpress.XtraEditors.XtraForm
	{
		#region UnlinkLookupEditEventHandlers
		/// <summary>
		/// Detaches the lookup editors from their builders. Form-level editors are null-checked
		/// first. The item code repository is only unlinked when it has columns, the same condition
		/// RefreshLookupEdit checks before refreshing it. The location builder is unlinked twice:
		/// once for the grid's location repository and once for the sales location editor.
		/// </summary>
		private void UnlinkLookupEditEventHandlers()
		{
			if (lookUpEditDebtorCode != null)
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.UnlinkEventHandlers(lookUpEditDebtorCode.Properties);
            if (lookUpEditAgent != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.UnlinkEventHandlers(lookUpEditAgent.Properties);
            if (lookUpEditShipVia != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.UnlinkEventHandlers(lookUpEditShipVia.Properties);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Location);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ProjNo);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_Dept);
            if (repItemLkEdt_ItemCode.Columns.Count > 0)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemCode);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemUOM);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.UnlinkEventHandlers(repItemLkEdt_ItemBatch);
            if (luEdtDocNoFormat != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ConsignmentDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);
            if (lookUpEdit_SalesLocation != null)
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(lookUpEdit_SalesLocation.Properties);
		}
		#endregion

		#region RefreshLookupEdit
		/// <summary>
		/// Reloads every lookup list from the shared builder. A DataAccessException from any
		/// builder is shown as an error, and the refreshes after the failing one are skipped for
		/// this call.
		/// </summary>
		private void RefreshLookupEdit()
		{
			try
			{
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder.Refresh(lookUpEditDebtorCode.Properties);
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder.Refresh(lookUpEditAgent.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder.Refresh(lookUpEditShipVia.Properties);
                // One call refreshes both the grid's location repository and the sales location
                // editor.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.Refresh(repItemLkEdt_Location, lookUpEdit_SalesLocation.Properties);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder.Refresh(repItemLkEdt_ProjNo);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder.Refresh(repItemLkEdt_Dept);
                // The item code lookup is refreshed only when item codes are entered through a
                // lookup editor and its repository already has columns.
                if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count > 0)   // #5514
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.Refresh(repItemLkEdt_ItemCode);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.Refresh(repItemLkEdt_ItemUOM);
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.Refresh(repItemLkEdt_ItemBatch);
                // Narrows the branch list to the branches of the document's current debtor.
                if (myBranchAddressLookupEdit != null && myConsignment != null)
                {
                    myBranchAddressLookupEdit.FilterBranch((string)myConsignment.DebtorCode);
                }
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ConsignmentDocNoFormatLookupEditBuilder.Refresh(luEdtDocNoFormat.Properties);
			}
			catch (CYDETOR.Data.DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
		#endregion

		#region BindingMasterData
		/// <summary>
		/// Clears the existing bindings before adding new ones. This matters when the method runs
		/// again for a different document, because WinForms rejects a second binding to the same
		/// property of a control.
		/// </summary>
		private void BindingMasterData()
		{
			CYDETOR.TelroNex.Controls.ControlsHelper.ClearDataBinding(this.Controls);
            lookUpEdit_Branch.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "BranchCode");
			lookUpEditDebtorCode.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "DebtorCode");
			textEditDebtorName.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "DebtorName");
			textEditInvAddr1.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "InvAddr1");
			textEditInvAddr2.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "InvAddr2");
			textEditInvAddr3.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "InvAddr3");
			textEditInvAddr4.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "InvAddr4");
			txtEdtDocNo.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "DocNo");
			dateEdtDate.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "DocDate");
			lookUpEditAgent.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "SalesAgent");
			lookUpEditShipVia.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "ShipVia");
			textEditShipInfo.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "ShipInfo");
			// The note is bound to the editor's Rtf property rather than EditValue, so the column
			// holds rich text.
			memoEdtNote.DataBindings.Add("Rtf", myConsignment.DataTableMaster, "Note");
            mruEditDescription.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "Description");
            mruEdit_Ref.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "Ref");
			textEditRefDocNo.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "RefDocNo");
			mruEdit_Remark1.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "Remark1");
			mruEdit_Remark2.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "Remark2");
			mruEdit_Remark3.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "Remark3");
			mruEdit_Remark4.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "Remark4");
			textEditAttention.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "Attention");
			textEditPhone1.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "Phone1");
			textEditFax1.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "Fax1");
			textEditDeliverAddr1.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "DeliverAddr1");
			textEditDeliverAddr2.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "DeliverAddr2");
			textEditDeliverAddr3.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "DeliverAddr3");
			textEditDeliverAddr4.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "DeliverAddr4");
			textEditDeliverContact.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "DeliverContact");
			textEditDeliverFax1.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "DeliverFax1");
			textEditDeliverPhone1.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "DeliverPhone1");
			externalLinkBox1.DataBindings.Add("Links", myConsignment.DataTableMaster, "ExternalLink");
			textEdtNetTotal.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "NetTotal");
            lookUpEdit_SalesLocation.DataBindings.Clear();
            lookUpEdit_SalesLocation.DataBindings.Add("EditValue", myConsignment.DataTableMaster, "SalesLocation");
        }
		#endregion

		#region ShowSerialEntryForm
		/// <summary>
		/// Opens the serial number dialog for one detail row. In New or Edit mode it then rewrites
		/// the row's quantity from the number of serials entered and refreshes its serial list
		/// text.
		/// </summary>
		private void ShowSerialNumberEntryForm(DataRow dr)
		{
			if (dr == null)
				return;

			decimal itemQty;
			// A rate of zero returns early, which also keeps the later division by itemQty from
			// dividing by zero.
			itemQty = InvoicingHelper.GetItemRate(myDBSetting, dr["ItemCode"].ToString(), dr["UOM"].ToString());
			if (itemQty == 0)
				return;

			/// Subtotal Quantity<
			decimal subtotalQty = myDecimalSetting.RoundQuantity(itemQty * CYDETOR.Data.Convert.ToDecimal(dr["Qty"]));
			// Convert.ToInt64 on a decimal rounds to the nearest whole number, so a fractional
			// base quantity is rounded rather than truncated.
			long subtotalCount = System.Convert.ToInt64(subtotalQty);
			/// >Subtotal Quantity

			bool updateQty = true;
			long dtlKey = CYDETOR.Data.Convert.ToInt64(dr["DtlKey"]);
			// The dialog shares the document's serial and detail tables and opens read-only when
			// the document is only being viewed.
			using (SerialNumber2.FormSerialNumberEntry form = new SerialNumber2.FormSerialNumberEntry(this.myDBSetting, "CG", myConsignment.DocKey, dtlKey, dr["ItemCode"].ToString(),
					dr["Description"].ToString(), subtotalCount, myConsignment.DataTableSerialNo, myConsignment.Action == ConsignmentAction.View,
					 dr["Location"].ToString(), dr["BatchNo"].ToString(), this.myConsignment.DataTableDetail, null))
			{
				form.ShowDialog(this);
				// NeedToUpdateQty is read before the using block disposes the dialog.
				updateQty = form.NeedToUpdateQty;
			}

			if (myConsignment.Action == ConsignmentAction.New || myConsignment.Action == ConsignmentAction.Edit)
			{
				#region Update Qty
				// Detail loading mode is always ended in the finally block, even if a write to the
				// row throws.
				myConsignment.BeginLoadDetailData();
				try
				{
					if (updateQty)
					{
						long serialCount = myConsignment.GetSerialNumberCount(dtlKey);
						// Quantity is worked back from the serial count. For example, 30 serials
						// at rate 12 gives 2.5 before quantity rounding.
						decimal qty = myDecimalSetting.RoundQuantity((decimal)serialCount / itemQty);
						// The sign of the original base quantity picks the direction. A negative
						// quantity is stored as InQty with a negative Qty. Zero or positive is
						// stored as OutQty with a positive Qty.
						if (subtotalQty < 0)
						{
							dr["InQty"] = qty;
							dr["OutQty"] = DBNull.Value;
							dr["Qty"] = -qty;
						}
						else
						{
							dr["InQty"] = DBNull.Value;
							dr["OutQty"] = qty;
							dr["Qty"] = qty;
						}
						// The line subtotal is recalculated before the document total so the total
						// includes the new line value.
						myConsignment.CalcSubTotal(dr);
						myConsignment.UpdateSubTotal();
					}

					// The serial list text is regenerated even when the quantity was left
					// unchanged.
					dr["SerialNoList"] = SerialNumber2.SerialNumberHelper.GenerateSNMemoString(myConsignment.DataTableSerialNo, dtlKey);
					dr.EndEdit();
				}
				finally
				{
					myConsignment.EndLoadDetailData();
				}
				#endregion 
			}
		}

        /// <summary>
        /// Looks up the detail row by DtlKey and uses the first match. Only items that carry serial
        /// numbers go further.
        /// </summary>
        private void ShowSerialNumberEntryFormEvent(long dtlKey)
        {
            if (myConsignment == null)
                return;

            DataRow[] foundRows = myConsignment.DataTableDetail.Select("DtlKey = " + dtlKey.ToString());
            if (foundRows.Length == 0)
                return;
            DataRow dr = foundRows[0];

            if (dr != null && InvoicingHelper.HasSerialNo(myDBSetting, dr["ItemCode"].ToString()))
            {

                BeforePromptSerialNumberEntryEventArgs e = new BeforePromptSerialNumberEntryEventArgs(this, myConsignment, dtlKey);
                // The form's script runs first, then the document's script, both with the same
                // arguments. Setting Handled in either one suppresses the built-in dialog, but
                // both scripts still run.
                myScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { e.GetType() }, new object[] { e });
                myConsignment.ScriptObject.RunMethod("BeforePromptSerialNumberEntry", new Type[] { e.GetType() }, new object[] { e });
                if (!e.Handled)
                {
                    ShowSerialNumberEntryForm(dr);
                }
            }
        }

        /// <summary>
        /// The serial number button is shown only for items with serial numbers, and only while
        /// myIsBeforeStartDate is false.
        /// </summary>
        private void ToggleSerialNumberButtonVisibility(long dtlKey, string itemCode)
        {
            sbtnSerialNo.Visible = (InvoicingHelper.HasSerialNo(myDBSetting, itemCode) && !myIsBeforeStartDate);
        }

        /// <summary>Changing a line's item code asks and refreshes its serial number button as a position change does.</summary>
        private bool ItemCodeChanged(long dtlKey, string itemCode)
        {
            return ValuePositionChanged(dtlKey, itemCode);
        }

        /// <summary>
        /// If the line already has serial numbers, the user is asked to confirm their removal.
        /// Declining returns false and leaves the button as it was. A line without serials is
        /// accepted without a prompt.
        /// </summary>
        private bool ValuePositionChanged(long dtlKey, string itemCode)
        {
            if (myConsignment.DataTableSerialNo.Select("DtlKey = " + dtlKey.ToString()).Length > 0 &&
                !AppMessage.ShowConfirmMessage(Localizer.GetString(ConsignmentStringId.ConfirmMessage_SerialNumberWillRemoved)))
            {
                return false;
            }

            ToggleSerialNumberButtonVisibility(dtlKey, itemCode);
            return true;
        }
		#endregion

		#region SetDetailButtonState
		/// <summary>
		/// All five row buttons depend on the same two conditions: the document is not in View mode
		/// and the grid has at least one row.
		/// </summary>
		private void SetDetailButtonState()
		{
			bool enable = myConsignment.Action != ConsignmentAction.View;
			bool hasRow = gvDetail.RowCount > 0;
			sbtnDeleteDTL.Enabled = enable && hasRow;
			sbtnUp.Enabled = enable && hasRow;
			sbtnDown.Enabled = enable && hasRow;
			sbtnInsertBefore.Enabled = enable && hasRow;
			sbtnSelectAll.Enabled = enable && hasRow;
		}
		#endregion

		#region InvokeAccessRightChanged, ShowDocNoFormatLookuoEdit
		private void InvokeAccessRightChanged()
		{
			// BeginInvoke queues the update on the form's UI thread. It runs after the current
			// event handling returns and can be requested from another thread.
			BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
		}

		private void ShowDocNoFormatLookupEdit()
		{
			if (myConsignment == null)
				return;

			try
			{
				// The document number is editable only outside View mode and with the edit-number
				// access right.
				txtEdtDocNo.Enabled = (myConsignment.Action != ConsignmentAction.View && myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_EDIT_DOCNO"));
				// The number format picker appears only for an unsaved document, whose DocNo is
				// still "<<New>>", and only with the change-format right.
				luEdtDocNoFormat.Visible = (string)myConsignment.DocNo == "<<New>>" && this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_CHANGE_DOCNO_FORMAT");

				//* #4118
                myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;
				// When filtering by the user's location is on, both the header sales location and
				// the grid location column are locked.
				lookUpEdit_SalesLocation.Enabled = !myFilterByLocation;
				colLocation.OptionsColumn.ReadOnly = myFilterByLocation;
				//* #4118
            }
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
		}
		#endregion

		#region FocusFirstControl
		private void FocusFirstControl()
		{
			lookUpEditDebtorCode.Focus();
		}
		#endregion

		#region DeleteSelectedRows
		private void DeleteSelectedRows()
		{
			XtraUtils.GridViewUtils.DeleteSelectedRows(this.gvDetail);
		}
		#endregion

		#region MoveUp, MoveDown
		private void MoveUp()
		{
			CYDETOR.XtraUtils.GridViewUtils.MoveUp(gvDetail);
		}

		private void MoveDown()
		{
			CYDETOR.XtraUtils.GridViewUtils.MoveDown(gvDetail);
		}
		#endregion

		#region Cleanup
		private void Cleanup()
		{
			// The timers are stopped first so no further Tick events reach the form while it is
			// torn down.
			timer1.Enabled = false;
			timer2.Enabled = false;

            // Local settings and the temporary document are handled only while the form is
            // visible. The temporary document is kept when the document was saved in KIV, and it
            // is never deleted in View mode.
            if (Visible)
			{
				SaveLocalSetting();

				if (!this.mySaveInKIV)
				{
					if (myConsignment.Action != ConsignmentAction.View)
					{
						try
						{
							DeleteTempDocument();
						}
						catch (Exception exp)
						{
							// A failure while deleting the temporary document is logged, not
							// thrown, so the rest of the cleanup still runs.
							StandardExceptionHandler.WriteExceptionToErrorLog(exp);
						}
					}
				}
			}

            if (myFilterOption != null)
            {
                myFilterOption.Document = null;
                Tag = null;
                myFilterOption = null;
            }

            if (myConsignment != null)
            {
                // Delegates are unlinked before the document is prepared for disposal and the
                // reference is dropped.
                UnlinkDelegate();
                myConsignment.PrepareForDispose();
                myConsignment = null;
            }

            myGridControl.DataSource = null;

            CYDETOR.TelroNex.Controls.ControlsHelper.ClearAllDataBinding(this.Controls);

            if (myMasterRecordUndo != null)
            {
                // The handler is removed before disposal so the undo object no longer holds a
                // reference back to the form.
                myMasterRecordUndo.CanUndoChanged -= myMasterRecordUndo_CanUndoChanged;
                myMasterRecordUndo.Dispose();
                myMasterRecordUndo = null;
            }

            if (myDetailRecordUndo != null)
            {
                myDetailRecordUndo.CanUndoChanged -= myDetailRecordUndo_CanUndoChanged;
                myDetailRecordUndo.Dispose();
                myDetailRecordUndo = null;
            }

            // The timers are disposed here but, unlike the other members, are not set to null.
            if (timer1 != null)
                timer1.Dispose();
            if (timer2 != null)
                timer2.Dispose();

            if (myFormItemSearch != null)
            {
                myFormItemSearch.Dispose();
                myFormItemSearch = null;
            }
		}
		#endregion

		#region SwitchToEditMode
		/// <summary>
		/// Switching to edit mode only runs the OnSwitchToEditMode hook, first on the form's script
		/// and then on the document's script.
		/// </summary>
		private void SwitchToEditMode()
		{
			if (myConsignment != null)
			{
				FormEventArgs e = new FormEventArgs(this, myConsignment);
				myScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });
				myConsignment.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[] { e.GetType() }, new object[] { e });

			}
		}
		#endregion

		#region ItemSearch
		private void ItemSearch()
		{
			// timer2 is paused while the modal search dialog is open. It is restarted whether or
			// not the user confirms.
			timer2.Stop();

			// The search form is created once and reused for later searches. Cleanup disposes it.
			if (myFormItemSearch == null)
				myFormItemSearch = new FormItemSearch(myDBSetting, Stock.Item.Action.Search, ItemSearchUOMType.StockBalance);

			myFormItemSearch.ShowDialog(this);

			if (myFormItemSearch.DialogResult == DialogResult.OK)
			{
				// seq keeps the Seq of the last line added. It stays at -1 when the result list is
				// empty, so no row is selected.
				int seq = -1;

				gvDetail.BeginUpdate();
				try
				{
					foreach (StockItemListElement element in myFormItemSearch.ResultList)
					{
                        ConsignmentDetail detail = myConsignment.AddDetail();
						detail.ItemCode = element.ItemCode;
						detail.UOM = element.UOM;

						if (element.Description != DBNull.Value)
							detail.Description = element.Description.ToString();
						if (element.FurtherDescription != DBNull.Value)
							detail.FurtherDescription = element.FurtherDescription.ToString();

						seq = detail.Seq;
                        // Each added line takes the signed-in user's main location.
                        detail.Location = myUserAuthentication.MainLocation;
					}
				}
				finally
				{
					gvDetail.EndUpdate();
				}

				if (seq > -1)
					XtraUtils.GridViewUtils.SelectRowBySeq(gvDetail, seq);
			}

			timer2.Start();
		}
		#endregion

		#region FilterItemBatch
		private void FilterItemBatch()
		{
			// Runs only when the batch column is focused. The shared batch list is filtered by the
			// focused row's item code and the document date.
			if (gvDetail.FocusedColumn != null && gvDetail.FocusedColumn.FieldName == "BatchNo")
			{
				DataRow focusedRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);
				if (focusedRow != null)
				{
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder.FilterItemCode(focusedRow["ItemCode"].ToString(), (DateTime)myConsignment.DocDate);
				}
			}
		}
		#endregion

		#region ucInquiryReload
		private void ucInquiryReload()
		{
			// The debtor is read from the editor's trimmed text. If it is blank, the inquiry panel
			// is not reloaded.
			if (lookUpEditDebtorCode.Text.Trim() == string.Empty)
				return;

			string debtorCode = lookUpEditDebtorCode.Text.Trim();
			DataRow focusRow = gvDetail.GetDataRow(gvDetail.FocusedRowHandle);

			if (focusRow != null)
				ucInquiryCSGN1.Reload(focusRow["ItemCode"].ToString(), focusRow["UOM"].ToString(), debtorCode, myConsignment.BranchCode.ToString(), null);
			else
				ucInquiryCSGN1.Reload(string.Empty, string.Empty, debtorCode, myConsignment.BranchCode.ToString(), null);
		}
		#endregion

		#region GetSelectedDetailsXml
		/// <summary>
		/// The selected lines are written as XML with the schema included, so column types can be
		/// read back. An empty string is returned when nothing is selected.
		/// </summary>
		string GetSelectedDetailsXml()
        {
            DataSet selectedDataSet = GetSelectedDetailsDataSet();
            if (selectedDataSet != null)
            {
                StringWriter sw = new StringWriter();
                selectedDataSet.WriteXml(sw, XmlWriteMode.WriteSchema);
                return sw.ToString();
            }
            return "";
        }
		#endregion

		#region EndGridEdit
		/// <summary>
		/// Returns false when there is no document, and true in View mode without touching the
		/// grid. An invalid editor value returns false with the editor left open. Any exception
		/// while closing the editor or committing the row also returns false.
		/// </summary>
		private bool EndGridEdit()
		{
			if (myConsignment == null)
				return false;

			if (myConsignment.Action == ConsignmentAction.View)
				return true;

			if (myGridControl.FocusedView != null)
			{
				BaseView view = myGridControl.FocusedView;

				try
				{
					if (view.IsEditing)
					{
						if (!view.ValidateEditor())
							return false;

						view.CloseEditor();
					}

					view.UpdateCurrentRow();
				}
				catch
				{
					return false;
				}
			}

			return true;
		}
		#endregion

		#region EndDocumentEdit
		private bool EndDocumentEdit()
		{
			if (myConsignment == null)
				return false;

			if (myConsignment.Action == ConsignmentAction.View)
				return true;

			Control activeControl = this.ActiveControl;
			// Walks up from the focused control to the nearest DevExpress editor, since focus may
			// sit on an inner child control of that editor.
			while (activeControl != null && !(activeControl is DevExpress.XtraEditors.BaseEdit))
				activeControl = activeControl.Parent;

			if (activeControl is DevExpress.XtraEditors.BaseEdit && !(activeControl as DevExpress.XtraEditors.BaseEdit).DoValidate())
				return false;

			// An earlier failed validation, recorded in myLastValidationSuccess, also blocks
			// ending the edit.
			if (!myLastValidationSuccess)
				return false;

			// Ending the edit on the master table's CurrencyManager commits the bound header
			// values into the master row before the grid is committed.
			CurrencyManager cm = (CurrencyManager)this.BindingContext[myConsignment.DataTableMaster];
			if (cm != null)
			{
				cm.EndCurrentEdit();
				cm.Refresh();
			}

			return EndGridEdit();
		}
		#endregion

		#region GetSelectedDetailsDataSet();
		private DataSet GetSelectedDetailsDataSet()
		{
			int[] selectedRows = gvDetail.GetSelectedRows();

			if (selectedRows == null || selectedRows.Length == 0)
				return null;

            // Clone copies only the structure of the data set, so the copy holds just the imported
            // rows. Table index 1 is taken as the detail table.
            DataSet selectedDataSet = myConsignment.ConsignmentDataSet.Clone();
			DataTable selectedDetailsTable = selectedDataSet.Tables[1];

			for (int i = 0; i < selectedRows.Length; i++)
			{
				DataRow dr = gvDetail.GetDataRow(selectedRows[i]);
				if (dr != null)
					selectedDetailsTable.ImportRow(dr);
			}

			return selectedDataSet;
		}
		#endregion

		#region Drop
		private void Drop()
		{
			gvDetail.BeginUpdate();
			try
			{
				// The carrier's flag decides whether the whole document or only its details are
				// imported.
				myConsignment.ImportFromDataSet(myDropDocCarrier.CarriedDataSet, myDropDocCarrier.AcceptWholeDocument);
			}
			finally
			{
				gvDetail.EndUpdate();
			}
		}
		#endregion

		#region DropConsignment
		/// <summary>
		/// Adds detail lines from the consignments picked in the inquiry panel. The grid update is
		/// always ended in the finally block.
		/// </summary>
		private void DropConsignment()
		{
			try
			{
				gvDetail.BeginUpdate();
				myConsignment.AddDetailFromUCInquiry(myConsignmentCollection);
			}
			finally
			{
				gvDetail.EndUpdate();
			}
		}
		#endregion

		#region PasteFromClipboard
		private void PasteFromClipboard(bool wholeDocument)
		{
			IDataObject dataObj;
			try
			{
				// A clipboard access error is shown with a message asking the user to try again,
				// and nothing is pasted.
				dataObj = Clipboard.GetDataObject();
			}
			catch (Exception exp)
			{
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ConsignmentStringId.ErrorMessage_Pleasetryagain, exp.Message));
				return;
			}

			// Only Unicode text is handled. Any other clipboard format is ignored without a
			// message.
			if (dataObj.GetDataPresent(System.Windows.Forms.DataFormats.UnicodeText))
			{
				string xmlOrText = (string)dataObj.GetData(System.Windows.Forms.DataFormats.UnicodeText);

				gvDetail.BeginUpdate();
				try
				{
					// The text is tried as XML first. The return still passes through the finally
					// block, so the grid update is always ended.
					myConsignment.ImportFromXml(xmlOrText, wholeDocument);
					return;
				}
				catch (XmlException)
				{
					try
					{
						if (!myConsignment.ImportFromTabDelimitedText(xmlOrText, wholeDocument))
						{
							AppMessage.ShowMessage(this, Localizer.GetString(InvoicingStringId.ShowMessage_InvalidClipboardData));
						}
					}
					catch (CYDETOR.Data.DataAccessException exp)
					{
						AppMessage.ShowErrorMessage(this, exp.Message);
					}
				}
				finally
				{
					gvDetail.EndUpdate();
				}
			}
		}
		#endregion

		#region PasteWholeDocument
		/// <summary>
		/// Pastes clipboard data as a whole document, header included.
		/// </summary>
		private void PasteWholeDocument()
		{
			PasteFromClipboard(true);
		}
		#endregion

		#region PasteItemDetailOnly
		/// <summary>
		/// Pastes only the item detail lines from the clipboard.
		/// </summary>
		private void PasteItemDetailOnly()
		{
			PasteFromClipboard(false);
		}
		#endregion
	}
}
