/*
 * Editing support for the goods received note entry form, working on the shared
 * myGoodsReceivedNote document and its master, detail and package detail tables. Three undo
 * managers are built over those tables and are paused, resumed, undone and disposed together. Bulk
 * changes such as adding past purchases, searched items, moves, indents and landed cost run inside
 * begin/end update or suspend/resume pairs, with net total calculation turned off and restored in
 * finally blocks. Pending editor and binding edits are committed before saving, and print, export
 * and preview of already printed documents are gated by access rights. Cleanup releases timers,
 * undo managers, the document and the search form.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
	public partial class FormGoodsReceivedNoteEntry : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Builds one undo manager per table. Each gets a list of excluded columns, which here are
		/// the amount, tax, subtotal, total and rate columns rather than the fields a user types
		/// in. Saving the state at the end runs only after every exclusion and handler is
		/// registered.
		/// </summary>
		private void InitUndoManager() {
			#region Create & Maintain UndoManager to undo master record changes
			DataTable dtHeader = this.myGoodsReceivedNote.DataTableMaster;
			DataTable dtDetail = this.myGoodsReceivedNote.DataTableDetail;
			DataTable dtPackageDetail = this.myGoodsReceivedNote.DataTablePackageDetail;

			this.myMasterRecordUndo = new CYDETOR.Application.UndoManager(dtHeader, true);
			this.myMasterRecordUndo.ExcludeFields.Add("Total");
			this.myMasterRecordUndo.ExcludeFields.Add("Footer1Amt");
			this.myMasterRecordUndo.ExcludeFields.Add("Footer2Amt");
			this.myMasterRecordUndo.ExcludeFields.Add("Footer3Amt");
			this.myMasterRecordUndo.ExcludeFields.Add("Footer1LocalAmt");
			this.myMasterRecordUndo.ExcludeFields.Add("Footer2LocalAmt");
			this.myMasterRecordUndo.ExcludeFields.Add("Footer3LocalAmt");
			this.myMasterRecordUndo.ExcludeFields.Add("NetTotal");
			this.myMasterRecordUndo.ExcludeFields.Add("LocalNetTotal");
			this.myMasterRecordUndo.ExcludeFields.Add("Tax");
			this.myMasterRecordUndo.ExcludeFields.Add("LocalTax");
			this.myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
			this.myMasterRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
			this.myMasterRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");

			// CanUndoChanged only fires when the value changes, so the menu item's starting state
			// is copied from CanUndo right after subscribing.
			this.myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
			this.iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;
			#endregion

			#region Create & Maintain UndoManager to undo detail record changes

			this.myDetailRecordUndo = new CYDETOR.Application.UndoManager(dtDetail, false);
			this.myDetailRecordUndo.ExcludeFields.Add("DiscountAmt");
			this.myDetailRecordUndo.ExcludeFields.Add("Tax");
			this.myDetailRecordUndo.ExcludeFields.Add("LocalTax");
			this.myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
			this.myDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
			this.myDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
			this.myDetailRecordUndo.ExcludeFields.Add("SubTotal");
			this.myDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
			this.myDetailRecordUndo.ExcludeFields.Add("SubTotalExTax");
			this.myDetailRecordUndo.ExcludeFields.Add("SubTotalWithTax");
			this.myDetailRecordUndo.ExcludeFields.Add("Rate");
			this.myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
			this.myPackageDetailRecordUndo = new CYDETOR.Application.UndoManager(dtPackageDetail, false);
			this.myPackageDetailRecordUndo.ExcludeFields.Add("DiscountAmt");
			this.myPackageDetailRecordUndo.ExcludeFields.Add("SubTotalExTax");
			this.myPackageDetailRecordUndo.ExcludeFields.Add("Tax");
			this.myPackageDetailRecordUndo.ExcludeFields.Add("LocalTax");
			this.myPackageDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTax");
			this.myPackageDetailRecordUndo.ExcludeFields.Add("LocalTaxableAmt");
			this.myPackageDetailRecordUndo.ExcludeFields.Add("TaxCurrencyTaxableAmt");
			this.myPackageDetailRecordUndo.ExcludeFields.Add("SubTotal");
			this.myPackageDetailRecordUndo.ExcludeFields.Add("LocalSubTotal");
		
			this.myPackageDetailRecordUndo.ExcludeFields.Add("Rate");
			// The package manager shares the detail manager's handler, and the undo button is
			// enabled when either of the two detail-level managers can undo.
			this.myPackageDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);

			this.sbtnUndo.Enabled = (this.myDetailRecordUndo.CanUndo || this.myPackageDetailRecordUndo.CanUndo);
			#endregion

			// Each manager gets SaveState followed by KeepCurrentChanges, in the same order for
			// all three.
			this.myMasterRecordUndo.SaveState();
			this.myMasterRecordUndo.KeepCurrentChanges();
			
			this.myDetailRecordUndo.SaveState();
			this.myDetailRecordUndo.KeepCurrentChanges();

			this.myPackageDetailRecordUndo.SaveState();
			this.myPackageDetailRecordUndo.KeepCurrentChanges();

		}
		/// <summary>
		/// Appends one new detail per past-purchase row and copies item, UOM, quantity and
		/// discount. Unit price is copied when applyUnitPrice is set, or when the row's current
		/// UnitPrice differs from its Original version. For example, original 10.00 and current
		/// 12.50 is copied even with applyUnitPrice false. If both are 10.00, the price is not
		/// copied. A null result from AddDetail skips that row. Calculation and grid updates are
		/// restored in finally even if a row fails, re-enabling calculation before resuming the
		/// grid.
		/// </summary>
		private void ApplyPastPurchase(DataRow[] rows, bool applyUnitPrice) {
			myGoodsReceivedNote.SuspendGridUpdateAndUndo(true);
			myGoodsReceivedNote.DisableCalcNetTotal();
			try {
				Array.ForEach(rows, row => {
					GoodsReceivedNoteDetail detail = myGoodsReceivedNote.AddDetail();
					if (detail != null) {
						detail.ItemCode = row["ItemCode"].ToString();
						detail.UOM = row["UOM"].ToString();
						detail.Qty = CYDETOR.Data.Convert.ToDecimal(row["Qty"]);
						detail.Discount = row["Discount"].ToString();
						if (applyUnitPrice || !row["UnitPrice"].Equals(row["UnitPrice", DataRowVersion.Original])) {
							detail.UnitPrice = CYDETOR.Data.Convert.ToDecimal(row["UnitPrice"]);
						}
					}
				});
			} finally {
				myGoodsReceivedNote.EnableCalcNetTotal();
				myGoodsReceivedNote.ResumeGridUpdateAndUndo(true);
			}
		}
		/// <summary>
		/// Selects a document number format in the lookup only if that name exists in its data
		/// source, and does nothing when the source is null. With a primary key it uses Rows.Find,
		/// so the key must be the name. Without one it falls back to a Select filter with the name
		/// quoted. The edit value is assigned only when the shown text differs.
		/// </summary>
		private void SetDocNoFormatName(string docNoFormatName) {
			DataTable dtDocNoFormats = (DataTable)luEdtDocNoFormat.Properties.DataSource; ;
			if (dtDocNoFormats == null) { return; }
			if (dtDocNoFormats.PrimaryKey.Length > 0) {
				if (dtDocNoFormats.Rows.Find(docNoFormatName)
					!= null) {
					if (luEdtDocNoFormat.Text != docNoFormatName) {
						luEdtDocNoFormat.EditValue = docNoFormatName;
					}
				}
			} else if (dtDocNoFormats.Select(
				"Name = '"
				+ StringHelper.ToSingleQuoteString(docNoFormatName)
				+ "'").Length > 0) {
				if (luEdtDocNoFormat.Text != docNoFormatName) {
					luEdtDocNoFormat.EditValue = docNoFormatName;
				}
			}
		}

		/// <summary>
		/// Moves the focused row up. With item packages enabled, the move applies to the focused
		/// row's first child view (relation index 0) when one exists, otherwise to the main detail
		/// grid. The net total is recalculated after the reorder, and the main grid's EndUpdate
		/// sits in finally.
		/// </summary>
		private void MoveUpRow() {
			gvDetail.BeginUpdate();
			try
			{
				GridView detailView = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
				if (detailView != null && myIsItemPackageEnable)
				{
					detailView.BeginUpdate();
					CYDETOR.XtraUtils.GridViewUtils.MoveUp(detailView);
					detailView.EndUpdate();
				}
				else
				{
					CYDETOR.XtraUtils.GridViewUtils.MoveUp(this.gvDetail);
				}
				myGoodsReceivedNote.CalcNetTotal();
			}
			finally {
				this.gvDetail.EndUpdate();
			}
		}
		/// <summary>
		/// Mirror of MoveUpRow, moving down in the package child view when present, otherwise in
		/// the main grid, then recalculating the net total.
		/// </summary>
		private void MoveDownRow() {
			gvDetail.BeginUpdate();
			try
			{
				GridView detailView = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
				if (detailView != null && myIsItemPackageEnable)
				{
					detailView.BeginUpdate();
					CYDETOR.XtraUtils.GridViewUtils.MoveDown(detailView);
					detailView.EndUpdate();
				}
				else
				{
					CYDETOR.XtraUtils.GridViewUtils.MoveDown(this.gvDetail);
				}
				myGoodsReceivedNote.CalcNetTotal();
			}
			finally {
				this.gvDetail.EndUpdate();
			}
		}

		/// <summary>
		/// An empty creditor code keeps the lookup enabled. A filled one defers to
		/// CanChangeCreditor. The find button follows the lookup but also stays off when the lookup
		/// is read-only. With no document nothing changes.
		/// </summary>
		private void SetCreditorCodeEditable() {
			if (myGoodsReceivedNote != null) {
				if (myGoodsReceivedNote.CreditorCode.ToString() != "") {
					lookUpEditCreditorCode.Enabled = CanChangeCreditor();
				} else {
					lookUpEditCreditorCode.Enabled = true;
				}
				sbtnFindCreditor.Enabled = lookUpEditCreditorCode.Enabled && !lookUpEditCreditorCode.Properties.ReadOnly;
			}
		}
		/// <summary>
		/// Runs the "OnSwitchToEditMode" script hook three times: on the form's script object and
		/// on the document's script object with the form-level args, then on the document's script
		/// object again with an (object, args) signature. That last call passes the header panel,
		/// detail grid and tab control. The Type arrays select which overload is invoked.
		/// </summary>
		private void SwitchToEditMode() {
			if (this.myGoodsReceivedNote != null) {
				FormGoodsReceivedNoteEntry.FormEventArgs formArgs = new FormGoodsReceivedNoteEntry.FormEventArgs(this, myGoodsReceivedNote);
				myScriptObject.RunMethod("OnSwitchToEditMode", new Type[1] { formArgs.GetType() }, new object[1] { formArgs });
				this.myGoodsReceivedNote.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[1] { formArgs.GetType() }, new object[1] { formArgs });
				CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.FormEventArgs args = new CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote.FormEventArgs(myGoodsReceivedNote, this.panelHeader, this.gridControlDetail, this.tabControl1);
				this.myGoodsReceivedNote.ScriptObject.RunMethod("OnSwitchToEditMode", new Type[]{typeof(object), args.GetType()}, new object[]{this, args});
			}
		}
		/// <summary>
		/// Commits the focused grid view's pending edit. It returns false with no document, and
		/// true in View mode or when no view has focus, without touching the grid. An active editor
		/// must validate before it is closed, and the result then comes from UpdateCurrentRow. Any
		/// exception yields false.
		/// </summary>
		private bool EndGridEdit() {
			if (this.myGoodsReceivedNote == null) return false;
			if (this.myGoodsReceivedNote.Action == Action.View) return true;

			if (this.gridControlDetail.FocusedView != null) {
				BaseView view = this.gridControlDetail.FocusedView;
				try {
					if (view.IsEditing) {
						if (!view.ValidateEditor()) return false;
						view.CloseEditor();
					}
					return view.UpdateCurrentRow();
				} catch {
					return false;
				}
			} else {
				return true;
			}
		}

		/// <summary>
		/// Commits all pending edits before a save. It walks up from the active control to the
		/// nearest BaseEdit and validates it, then requires myLastValidationSuccess, which is set
		/// elsewhere. Next it ends and refreshes the master table's binding edit so header values
		/// reach the DataTable, and finally commits the grid through EndGridEdit.
		/// </summary>
		private bool EndDocumentEdit() {
			if (this.myGoodsReceivedNote == null) return false;
			if (this.myGoodsReceivedNote.Action == Action.View) return true;

			Control control = this.ActiveControl;
			while (control != null && !(control is DevExpress.XtraEditors.BaseEdit))
				control = control.Parent;
			if (control is DevExpress.XtraEditors.BaseEdit) {
				if (!(control as DevExpress.XtraEditors.BaseEdit).DoValidate()) return false;
			}
			if (!myLastValidationSuccess) return false;

			CurrencyManager cm = (CurrencyManager)this.BindingContext[this.myGoodsReceivedNote.DataTableMaster];
			if (cm != null) {
				cm.EndCurrentEdit();
				cm.Refresh();
			}
			return EndGridEdit();
		}
		/// <summary>
		/// timer2 is stopped while the modal search dialog is open and started again afterwards.
		/// The search form is created once and reused on later calls.
		/// </summary>
		private void ItemSearch() {
			if (this.myGoodsReceivedNote == null) return;
			timer2.Stop();
			if (myFormItemSearch == null) myFormItemSearch = new CYDETOR.TelroNex.Stock.Item.FormItemSearch(this.myDBSetting, Stock.Item.Action.View, CYDETOR.TelroNex.Stock.Item.ItemSearchUOMType.TransactionUOM);
			myFormItemSearch.ShowDialog(this);
			if (myFormItemSearch.DialogResult == DialogResult.OK) {
				GoodsReceivedNoteDetail lastDetail = null;
				Cursor currentCursor = Cursor.Current;
				Cursor.Current = Cursors.WaitCursor;
				myGoodsReceivedNote.SuspendGridUpdateAndUndo(true);
				myGoodsReceivedNote.DisableCalcNetTotal();
				// Adds one detail per selected search result with net total calculation off,
				// restoring the calculation, grid updates and cursor in finally.
				try {
					foreach (Stock.Item.StockItemListElement element in myFormItemSearch.ResultList) {
						lastDetail = myGoodsReceivedNote.AddDetail();
						if (lastDetail != null) {
							lastDetail.ItemCode = element.ItemCode;
							lastDetail.UOM = element.UOM;
						}
					}
				} finally {
					myGoodsReceivedNote.EnableCalcNetTotal();
					myGoodsReceivedNote.ResumeGridUpdateAndUndo(true);
					Cursor.Current = currentCursor;
				}
				// Focuses the last added detail by its Seq, then calls the focused-row handler
				// directly with the same handle as old and new row.
				if (lastDetail != null) {
					XtraUtils.GridViewUtils.SelectRowBySeq(this.gvDetail, lastDetail.Seq);
					this.gvDetail_FocusedRowChanged(this.gvDetail, new FocusedRowChangedEventArgs(this.gvDetail.FocusedRowHandle, this.gvDetail.FocusedRowHandle));
				}
			}
			timer2.Start();
		}

		/// <summary>
		/// Landed cost needs the module enabled plus cost access. Access comes from the express
		/// edition, from POS stock without the purchase module, or from the SYS_BHV_VIEW_COST
		/// right.
		/// </summary>
		private void ToggleLandedCost() {
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			bool hasCostAccessRight = (ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has
						||
						(
							ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable
							&& !ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable
						)
						||
						myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST")
					);

			bool isEnabledLandedCost = ModuleControl.GetOrCreate(myDBSetting).ModuleController.LandingCost.Enable && hasCostAccessRight;


			// A layout counts as outdated when the registry timestamp is newer than the layout's
			// LastUpdate, or both are 0. For example, registry 5 and layout 3 is outdated,
			// registry 3 and layout 5 is not, and 0 and 0 is outdated.
			long lastUpdateModule = registry.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.ModuleLastUpdate());
			bool isModuleChanged = (lastUpdateModule > myGridLayout.LastUpdate || lastUpdateModule==0 && myGridLayout.LastUpdate==0);
			bool isModuleChangedPackage = (lastUpdateModule > myPackageGridLayout.LastUpdate || lastUpdateModule == 0 && myPackageGridLayout.LastUpdate == 0);

			long lastUpdateAccessRight = registry.GetInt64(new CYDETOR.TelroNex.RegistryID.Misc.AccessRightLastUpdate());
			bool isAccessRightChanged = (lastUpdateAccessRight > myGridLayout.LastUpdate || lastUpdateAccessRight == 0 && myGridLayout.LastUpdate == 0);
			bool isAccessRightChangedPackage = (lastUpdateAccessRight > myPackageGridLayout.LastUpdate || lastUpdateAccessRight == 0 && myPackageGridLayout.LastUpdate == 0);

			// Nothing changes when the enabled state matches the stored myIsEnabledLandedCost. The
			// registry reads above still run.
			if (this.myIsEnabledLandedCost == isEnabledLandedCost)
				return;

			this.myIsEnabledLandedCost = isEnabledLandedCost;

			sbtnLandedCost.Visible = isEnabledLandedCost;
			// Columns are only repositioned when the saved layout is outdated, so a newer saved
			// layout keeps its own column placement. VisibleIndex -1 hides a column.
			if (isModuleChanged || isAccessRightChanged)
			{
				this.colForeignCharges.VisibleIndex = isEnabledLandedCost ? this.myForeignChargesVisibleIndex : -1;
				this.colForeignCharges.OptionsColumn.ShowInCustomizationForm = isEnabledLandedCost;
				this.colLocalCharges.VisibleIndex = isEnabledLandedCost ? this.myLocalChargesVisibleIndex : -1;
				this.colLocalCharges.OptionsColumn.ShowInCustomizationForm = isEnabledLandedCost;
				this.colDuty.VisibleIndex = isEnabledLandedCost ? this.myDutyVisibleIndex : -1;
				this.colDuty.OptionsColumn.ShowInCustomizationForm = isEnabledLandedCost;
			}
			// The package grid uses fixed positions 7, 8 and 9 rather than stored indexes.
			if (isModuleChangedPackage || isAccessRightChangedPackage)
			{
				this.colDetailLocalCharges.VisibleIndex = isEnabledLandedCost ? 7 : -1;
				this.colDetailForeignCharges.VisibleIndex = isEnabledLandedCost ? 8 : -1;
				this.colDetailDuty.VisibleIndex = isEnabledLandedCost ? 9 : -1;
				this.colDetailLocalCharges.OptionsColumn.ShowInCustomizationForm = isEnabledLandedCost;
				this.colDetailForeignCharges.OptionsColumn.ShowInCustomizationForm = isEnabledLandedCost;
				this.colDetailDuty.OptionsColumn.ShowInCustomizationForm = isEnabledLandedCost;
			}
		}
		/// <summary>
		/// Runs when the form closes. If the form is visible, it deletes the temp document unless
		/// the note was saved to KIV or is only viewed, then saves local settings. Errors here are
		/// logged rather than thrown.
		/// </summary>
		private void Cleanup() {
			timer1.Enabled = false;
			timer2.Enabled = false;
			if (this.Visible) {
				try {
					if (!mySaveInKIV && myGoodsReceivedNote.Action != Action.View) {
						DeleteTempDocument();
					}
					SaveLocalSetting();
				} catch (Exception exception) {
					CYDETOR.Application.StandardExceptionHandler.WriteExceptionToErrorLog(exception);
				}
			}

			if (myFilterOption != null) {
				// For GC clean up
				myFilterOption.Document = null;
				myFilterOption.GridView = null;
				this.Tag = null;
				myFilterOption = null;
			}

			gridControlDetail.DataSource = null;
			ClearDataBinding(this.Controls);
			// Each handler is unsubscribed before its manager is disposed. The package manager
			// removes myDetailRecordUndo_CanUndoChanged, since that is the handler it was given.
			if (myMasterRecordUndo != null) {
				myMasterRecordUndo.CanUndoChanged -= new EventHandler(myMasterRecordUndo_CanUndoChanged);
                myMasterRecordUndo.Dispose();
                myMasterRecordUndo = null;
			}
			if (myDetailRecordUndo != null) {
				myDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
				myDetailRecordUndo.Dispose();
				myDetailRecordUndo = null;
			}
			if (myPackageDetailRecordUndo != null) {
				myPackageDetailRecordUndo.CanUndoChanged -= new EventHandler(myDetailRecordUndo_CanUndoChanged);
				myPackageDetailRecordUndo.Dispose();
				myPackageDetailRecordUndo = null;
			}
			myLastDragDataSet = null;
			// UnlinkDelegate runs before the document is disposed and the field cleared.
			if (myGoodsReceivedNote != null) {
				UnlinkDelegate();
				myGoodsReceivedNote.Dispose();
				myGoodsReceivedNote = null;
			}
			myGoodsReceivedNoteCommand = null;
			if (timer1 != null)
				timer1.Dispose();
			if (timer2 != null)
				timer2.Dispose();
			if (myFormItemSearch != null) {
				myFormItemSearch.Dispose();
				myFormItemSearch = null;
			}
		}
		/// <summary>
		/// Requires landed cost to be enabled and the grid edit to commit. When the document's
		/// method is Default, the registry value picks the option: "0" gives SubTotal, "1" gives
		/// ItemWeight, and any other non-null value gives ItemVolume. A null value leaves the
		/// form's own default. Nonzero charges prefill the dialog, and OK recalculates with grid
		/// updates suspended.
		/// </summary>
		private void ApplyLandedCost() {
			if (!myIsEnabledLandedCost)
				return;
			if (!EndGridEdit()) return;

			using (var form = new FormLandedCost()) {
				if (this.myGoodsReceivedNote.LandedCostMethod == LandedCostOption.Default) {
					string method = DBRegistry.Create(myDBSetting).GetString(new RegistryID.LandingCost.LandingCostMethod());
					if (method != null)
						if (method == "0")
							form.LandedCostOption = LandedCostOption.SubTotal;
						else if (method == "1")
							form.LandedCostOption = LandedCostOption.ItemWeight;
						else
							form.LandedCostOption = LandedCostOption.ItemVolume;
				} else {
					form.LandedCostOption = this.myGoodsReceivedNote.LandedCostMethod;
				}

				if (this.myGoodsReceivedNote.ForeignCharges != 0)
					form.ForeignCharges = this.myGoodsReceivedNote.ForeignCharges;
				if (this.myGoodsReceivedNote.LocalCharges != 0)
					form.LocalCharges = this.myGoodsReceivedNote.LocalCharges;

				if (form.ShowDialog(this) == DialogResult.OK) {
					gvDetail.BeginUpdate();
					try {
						this.myGoodsReceivedNote.CalculateLandedCost(form.LocalCharges, form.ForeignCharges, form.LandedCostOption);
					} finally {
						gvDetail.EndUpdate();
					}
				}
			}
		}
		/// <summary>
		/// Pastes from the clipboard as a whole document, header included.
		/// </summary>
		private void PasteWholeDocument() {
			this.PasteFromClipboard(true);
		}

		/// <summary>
		/// Pastes only the item detail lines from the clipboard.
		/// </summary>
		private void PasteItemDetailOnly() {
			this.PasteFromClipboard(false);
		}
		/// <summary>
		/// Imports the carried data set, with grid updates suspended, unless it is the same
		/// reference as myLastDragDataSet.
		/// </summary>
		private void Drop() {
			if (myLastDragDataSet != myDocCarrier.CarriedDataSet) {
				try {
					this.gvDetail.BeginUpdate();
					this.myGoodsReceivedNote.ImportFromDataSet(myDocCarrier.CarriedDataSet, myDocCarrier.AcceptWholeDocument);
				} finally {
					this.gvDetail.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Range-sets the package child view of the focused row when packages are enabled and that
		/// view exists, otherwise the main grid. UOMs without a conversion factor are collected by
		/// the range-set form and reported in one message, for example "BOX, CTN".
		/// </summary>
		private void RangeSet() {
			List<string> listUOMMissingConversionFactor = new List<string>();

			GridView viewToUse = null;
			if (myIsItemPackageEnable)
			{
				viewToUse = this.gvDetail.GetDetailView(this.gvDetail.FocusedRowHandle, 0) as GridView;
			}
			if (viewToUse == null)
				viewToUse = gvDetail;

			FormGoodsReceivedNoteRangeSet.RangeSet(this, viewToUse, this.myGoodsReceivedNote, listUOMMissingConversionFactor);

			if (listUOMMissingConversionFactor.Count > 0)
				AppMessage.ShowInformationMessage(this, Localizer.GetString(GoodsReceivedNoteStringId.InfoMessage_NoHaveSelectedUOM, string.Join(", ", listUOMMissingConversionFactor.ToArray())));
		}
		/// <summary>
		/// Does nothing in View mode. It undoes the detail manager and then the package manager,
		/// each only when it can undo, with net total calculation off until finally. The master
		/// manager is not undone here. Creditor editability is refreshed afterwards.
		/// </summary>
		private void Undo() {
			if (myGoodsReceivedNote.Action == Action.View)
				return;

			gvDetail.BeginUpdate();
			this.myGoodsReceivedNote.DisableCalcNetTotal();
			try {
				if (myDetailRecordUndo.CanUndo)
				{
					myDetailRecordUndo.Undo();
				}
				if (myPackageDetailRecordUndo.CanUndo)
				{
					myPackageDetailRecordUndo.Undo();
				}
			} finally {
				this.myGoodsReceivedNote.EnableCalcNetTotal();
				gvDetail.EndUpdate();
			}
			SetCreditorCodeEditable();
		}
		/// <summary>
		/// Runs sDelegate with capture paused on every existing undo manager. An AppException is
		/// shown as an error message, while other exceptions propagate after the finally block.
		/// After ResumeCapture, SaveState runs only if the manager no longer reports itself paused.
		/// The cursor is restored last.
		/// </summary>
		private void ExecuteWithPauseUndo(MethodInvoker sDelegate) {
			if (myGoodsReceivedNote == null) return;
			Cursor currentCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			if (myMasterRecordUndo != null) myMasterRecordUndo.PauseCapture();
			if (myDetailRecordUndo != null) myDetailRecordUndo.PauseCapture();
			if (myPackageDetailRecordUndo != null) myPackageDetailRecordUndo.PauseCapture();
			try {
				sDelegate();
			} catch (CYDETOR.Application.AppException appException) {
				AppMessage.ShowErrorMessage(this, appException.Message);
			} finally {
				if (myMasterRecordUndo != null) {
					myMasterRecordUndo.ResumeCapture();
					if (!myMasterRecordUndo.IsPauseCapture()) {
						myMasterRecordUndo.SaveState();
					}
				}
				if (myDetailRecordUndo != null) {
					myDetailRecordUndo.ResumeCapture();
					if (!myDetailRecordUndo.IsPauseCapture()) {
						myDetailRecordUndo.SaveState();
					}
				}
				if (myPackageDetailRecordUndo != null)
				{
					myPackageDetailRecordUndo.ResumeCapture();
					if (!myPackageDetailRecordUndo.IsPauseCapture())
					{
						myPackageDetailRecordUndo.SaveState();
					}
				}
				Cursor.Current = currentCursor;
			}
		}
		/// <summary>
		/// reportInfo.Tag must be a BeforePreviewDocumentEventArgs. Printing is refused when
		/// AllowPrint is false. When printed-document rights are on and the "GR" document has been
		/// printed at least once, the INV_PURCHASE_GR_PRINTED_PRINT right is also required. A
		/// document never printed passes that check.
		/// </summary>
		private bool CheckBeforePrint(CYDETOR.TelroNex.Report.ReportInfo reportInfo) {
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowPrint) {
				return false;
			}
			if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
				if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "GR", reportInfo.DocKey)>0) {
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRight_Print))) {
						return false;
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Same gate as CheckBeforePrint but for export, using AllowExport and the
		/// INV_PURCHASE_GR_PRINTED_EXPORT right.
		/// </summary>
		private bool CheckBeforeExport(CYDETOR.TelroNex.Report.ReportInfo reportInfo) {
			if (!((BeforePreviewDocumentEventArgs)reportInfo.Tag).AllowExport) {
				return false;
			}

			if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight) {
				if (DocumentHelper.GetDocumentPrintCount(this.myDBSetting, "GR", reportInfo.DocKey) > 0) {
					if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_EXPORT", this, Localizer.GetString(BaseStringId.AccessRight_Export))) {
						return false;
					}
				}
			}
			return true;
		}
		/// <summary>
		/// Uses the loaded document's PrintCount instead of querying the database. SaveAndPreview
		/// needs the preview right, and every other save action needs the print right. It only
		/// blocks when the option is on and the count is above 0.
		/// </summary>
		private bool CheckPrintedDocument(CYDETOR.TelroNex.Document.SaveDocumentAction saveAction)
		{
			if (SystemOptionPolicy.GetOrCreate(this.myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
			{
				if (this.myGoodsReceivedNote.PrintCount > 0)
				{
					if (saveAction == CYDETOR.TelroNex.Document.SaveDocumentAction.SaveAndPreview)
					{
						if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PREVIEW", this, Localizer.GetString(BaseStringId.AccessRight_Preview)))
						{
							return false;
						}
					}
					else
					{
						if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PRINT", this, Localizer.GetString(BaseStringId.AccessRight_Print)))
						{
							return false;
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Falls back to the focused row when nothing is selected. Each row's Indent rises by one,
		/// for example 2 becomes 3, with net total calculation off until finally.
		/// </summary>
		private void IncreaseIndent() {
			// Get selected rows
			int[] selectedRowHandles = this.gvDetail.GetSelectedRows();
			if (selectedRowHandles == null || selectedRowHandles.Length == 0)
				selectedRowHandles = new int[] {this.gvDetail.FocusedRowHandle};

			gvDetail.BeginUpdate();
			this.myGoodsReceivedNote.DisableCalcNetTotal();
			try {
				foreach (int rowHandle in selectedRowHandles) {
					DataRow row = this.gvDetail.GetDataRow(rowHandle);
					if (row != null) {
						row["Indent"] = CYDETOR.Data.Convert.ToInt16(row["Indent"]) + 1;
					}
				}
			} finally {
				this.myGoodsReceivedNote.EnableCalcNetTotal();
				gvDetail.EndUpdate();
			}
		}
		/// <summary>
		/// Lowers Indent by one, so 3 becomes 2. A value of 1 or less is cleared to DBNull instead
		/// of being stored as 0 or a negative number.
		/// </summary>
		private void DecreaseIndent() {
			// Get selected rows
			int[] selectedRowHandles = this.gvDetail.GetSelectedRows();
			if (selectedRowHandles == null || selectedRowHandles.Length == 0)
				selectedRowHandles = new int[] { this.gvDetail.FocusedRowHandle };

			gvDetail.BeginUpdate();
			this.myGoodsReceivedNote.DisableCalcNetTotal();
			try {
				foreach (int rowHandle in selectedRowHandles) {
					DataRow row = this.gvDetail.GetDataRow(rowHandle);
					if (row != null) {
						int indent = CYDETOR.Data.Convert.ToInt16(row["Indent"]);
						if (indent > 1)
							row["Indent"] = indent - 1;
						else
							row["Indent"] = System.DBNull.Value;
					}
				}
			} finally {
				this.myGoodsReceivedNote.EnableCalcNetTotal();
				gvDetail.EndUpdate();
			}
		}

		#region Save To KIV Folder / Temp Document
		/// <summary>
		/// Commits pending edits first. On success it sets mySaveInKIV so Cleanup keeps the temp
		/// document instead of deleting it. An AppException is shown and returns false.
		/// </summary>
		public bool SaveToKIVFolder(string saveReason) {
			if (!EndDocumentEdit()) return false;
			try {
				bool isSaved = SaveTempDocument(saveReason);
				if (isSaved) {
					mySaveInKIV = true;
				}
				return isSaved;
			} catch (AppException appException) {
				AppMessage.ShowErrorMessage(appException.Message);
				return false;
			}
		}
		/// <summary>
		/// Returns false without saving while myInProcessTempDocument is above 0. The counter is
		/// raised under the lock and lowered in finally, never below 0.
		/// </summary>
		private bool SaveTempDocument(string saveReason) {
			if (myInProcessTempDocument > 0) {
				return false;
			}
			lock (this) {
				++myInProcessTempDocument;
				try {
					this.myGoodsReceivedNote.SaveToKIVFolder(saveReason);
				} finally {
					if (myInProcessTempDocument > 0)
						--myInProcessTempDocument;
				}
			}
			return true;
		}
		/// <summary>
		/// Raises the same counter as SaveTempDocument during the delete, so a save attempted
		/// meanwhile returns false.
		/// </summary>
		private void DeleteTempDocument() {
			lock(this) {
				++myInProcessTempDocument;

				try {
					TempDocument.Delete(myDBSetting, this.myGoodsReceivedNote.DocKey);
				} finally {
					if (myInProcessTempDocument > 0)
						--myInProcessTempDocument;
				}
			}
		}
		#endregion

		/// <summary>
		/// The range-set button needs an editable document and at least one selected row.
		/// </summary>
		private void gvDetail_SelectionChanged(object sender, SelectionChangedEventArgs e)
		{
			if (this.myGoodsReceivedNote != null)
			{
				bool isView = (this.myGoodsReceivedNote.Action == Action.View);
				sbtnRangeSet.Enabled = (!isView && this.gvDetail.SelectedRowsCount > 0);
			}
		}
	}
}
