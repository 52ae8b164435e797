/*
 * Sets up the stock assembly order entry form and keeps its controls in step with the document's
 * mode, the user's access rights and the licensed modules. On load it records the designer's
 * column positions, applies module features, and registers listeners so that later license or
 * access-right changes re-apply them through BeginInvoke. It then initializes the controls and
 * sets their view or edit state. Undo managers track the master and detail tables, and PauseUndo
 * and ResumeUndo bracket bulk changes together with an auto-save counter and tree updates. Lookup
 * edits are built, refreshed and unlinked through shared builders per database setting.
 */
#region Imports

using System;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraPrinting;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;

using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;

using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;

using CYDETOR.TelroNex.Stock;

using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;


using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;




#endregion Imports

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
	/// <summary>
	/// Summary description for FormStockAssemblyOrderEntry.
	/// </summary>
	public partial class FormStockAssemblyOrderEntry : DevExpress.XtraEditors.XtraForm
	{
		#region Methods

		// -------------------------------------------------------------------------------
		#region - Methods -

		private void InitMRUHelper()
		{
			// Builds one MRU helper for the description edit and one for each of the four remark
			// edits. Each helper is created with its own number and the properties of its edit.
			myMRUHelper =
				MRUHelper.Create(
				myDBSetting,
				13,
				this.mruEdtDescription.Properties);

			myMRUHelperRemark1 =
				MRUHelper.Create(
				myDBSetting,
				46,
				this.mruEdtRemark1.Properties);

			myMRUHelperRemark2 =
				MRUHelper.Create(
				myDBSetting,
				47,
				this.mruEdtRemark2.Properties);

			myMRUHelperRemark3 =
				MRUHelper.Create(
				myDBSetting,
				48,
				this.mruEdtRemark3.Properties);

			myMRUHelperRemark4 =
				MRUHelper.Create(
				myDBSetting,
				49,
				this.mruEdtRemark4.Properties);
		}

		
		/// <summary>
		/// Creates undo tracking for the order's master and detail tables. The CanUndo change
		/// events keep the master undo menu item and the tree undo button enabled only while there
		/// is something to undo.
		/// </summary>
		private void InitUndoManager()
		{
			DataTable masterTable = this.myStockAssemblyOrder.DataTableMaster;
			DataTable detailTable = this.myStockAssemblyOrder.DataTableDetail;

			this.myMasterRecordUndo = new UndoManager(masterTable, true);
			// Total and NetTotal are excluded from master undo tracking, and SubTotalCost is
			// excluded on the detail side below.
			this.myMasterRecordUndo.ExcludeFields.Add("Total");
			this.myMasterRecordUndo.ExcludeFields.Add("NetTotal");
			this.myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
			this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;

			// The detail manager gets CalcSubTotal as its row-fill delegate.
			this.myDetailRecordUndo = new UndoManager(detailTable, false, new FillRowValueDelegate(CalcSubTotal));
			this.myDetailRecordUndo.ExcludeFields.Add("SubTotalCost");
			this.myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
			this.sBtnUndoTree.Enabled = this.myDetailRecordUndo.CanUndo;

			// Records and keeps the state present right after setup. ResumeUndo uses the same pair
			// of calls when changes made while paused are not to be captured.
			myMasterRecordUndo.SaveState();
			myMasterRecordUndo.KeepCurrentChanges();

			myDetailRecordUndo.SaveState();
			myDetailRecordUndo.KeepCurrentChanges();
		}

		private void myMasterRecordUndo_CanUndoChanged(object sender, EventArgs e)
		{
			this.iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;
		}

		private void myDetailRecordUndo_CanUndoChanged(object sender, EventArgs e)
		{
			this.sBtnUndoTree.Enabled = this.myDetailRecordUndo.CanUndo;
		}

		/// <summary>
		/// Must be paired with ResumeUndo, which reverses each step: capture resumes, auto-save is
		/// re-enabled and the tree's EndUpdate matches this BeginUpdate. Null checks allow the call
		/// before InitUndoManager has run.
		/// </summary>
		private void PauseUndo()
		{
			if (myMasterRecordUndo != null)
				myMasterRecordUndo.PauseCapture();

			if (myDetailRecordUndo != null)
				myDetailRecordUndo.PauseCapture();

			this.DisableAutoSave();
			this.treeListDetail.BeginUpdate();
		}

		private void ResumeUndo(bool captureChanges)
		{
			if (this.myMasterRecordUndo != null)
			{
				this.myMasterRecordUndo.ResumeCapture();
				// The pause state is tested after ResumeCapture, so SaveState runs only when
				// ResumeCapture has left capture unpaused.
				if (!this.myMasterRecordUndo.IsPauseCapture())
					this.myMasterRecordUndo.SaveState();

				// With captureChanges false, the current state is kept as is, the same call
				// InitUndoManager uses to fix its starting point.
				if (!captureChanges)
					this.myMasterRecordUndo.KeepCurrentChanges();
			}

			if (this.myDetailRecordUndo != null)
			{
				this.myDetailRecordUndo.ResumeCapture();
				if (!this.myDetailRecordUndo.IsPauseCapture())
					this.myDetailRecordUndo.SaveState();

				if (!captureChanges)
					this.myDetailRecordUndo.KeepCurrentChanges();
			}

			this.EnableAutoSave();
			this.treeListDetail.EndUpdate();
		}

		/// <summary>
		/// A counter rather than a flag, so disables nest. For example, two DisableAutoSave calls
		/// followed by one EnableAutoSave leave the counter at 1, and IsAutoSaveDisabled stays true
		/// until a second EnableAutoSave.
		/// </summary>
		private void DisableAutoSave()
		{
			this.myDisableAutoSaveCounter++;
		}

		private void EnableAutoSave()
		{
			// Never drops below zero, so an extra EnableAutoSave has no effect.
			if (this.myDisableAutoSaveCounter > 0)
				this.myDisableAutoSaveCounter--;
		}

		private bool IsAutoSaveDisabled()
		{
			return (this.myDisableAutoSaveCounter > 0);
		}

		/// <summary>
		/// Row-editing buttons work only outside View mode and only when the tree has at least one
		/// node. An empty tree disables all of them.
		/// </summary>
		private void SetDetailButtonState()
		{
			bool isViewAction = this.myStockAssemblyOrder.Action == StockAssemblyOrderAction.View;
			bool hasRow = this.treeListDetail.Nodes.Count > 0;

			this.sBtnRemove.Enabled = !isViewAction && hasRow;
			this.sBtnMoveUp.Enabled = !isViewAction && hasRow;
			this.sBtnMoveDown.Enabled = !isViewAction && hasRow;
			this.sBtnInsert.Enabled = !isViewAction && hasRow;
			this.sBtnSelectAllMain.Enabled = !isViewAction && hasRow;
			this.panBOMOptional.Enabled = !isViewAction && hasRow;
		}

		/// <summary>
		/// Right-aligns the visible bottom buttons, working leftwards from panel2's right edge in
		/// array order with a 4-pixel gap. Example: panel width 600 and Cancel width 75 put Cancel
		/// at Left 521; a next visible button of width 75 goes to 442. Hidden buttons are skipped,
		/// so they leave no gap.
		/// </summary>
		private void AdjustBottomButtons()
		{
			Control[] bottomButtons = new Control[]{this.sbtnCancel, this.sbtnSavePrint, this.sbtnSavePreview, this.sbtnSave, this.sbtnDelete, 
													  this.sbtnCancelDoc, this.sbtnEdit, this.btnPrint, this.btnPreview};
			int x = this.panel2.Width;
			foreach (Control bottomButton in bottomButtons)
			{
				if (bottomButton.Visible)
				{
					x -= bottomButton.Width;
					x -= 4; //space between bottom buttons
					bottomButton.Left = x;
				}
			}
		}
		
		/// <summary>
		/// In View mode all controls become read-only, the navigator appears, and the Edit, Cancel
		/// Document, Delete, Preview and Print buttons show in place of the Save buttons. Otherwise
		/// the reverse holds. Save-and-preview and save-and-print also depend on their report
		/// access rights.
		/// </summary>
		private void SetControlState()
		{
			bool isViewAction = this.myStockAssemblyOrder.Action == StockAssemblyOrderAction.View;

			CYDETOR.Controls.Utils.SetReadOnly(base.Controls, isViewAction);
			this.navigator.Visible = isViewAction;

			//set preview & print
			this.sbtnSavePreview.Enabled = myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_DOC_REPORT_PREVIEW");
			this.sbtnSavePrint.Enabled = myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_DOC_REPORT_PRINT");

			this.sBtnAdd.Enabled = !isViewAction;
			this.sBtnSearch.Enabled = !isViewAction;
			// Range setting needs at least one selected tree node besides edit mode.
			this.sBtnRangeSetting.Enabled = !isViewAction && this.treeListDetail.Selection.Count > 0;

			this.barbtnTransferFromSO.Enabled = !isViewAction;

			this.treeListDetail.OptionsBehavior.Editable = !isViewAction;

			this.barBtnConvertLevel.Enabled = !isViewAction;

			SetDetailButtonState();

			this.btnPreview.Visible = isViewAction;
			this.btnPrint.Visible = isViewAction;
			this.sbtnEdit.Visible = isViewAction;
			this.sbtnCancelDoc.Visible = isViewAction;
			this.sbtnDelete.Visible = isViewAction;

			this.sbtnSave.Visible = !isViewAction;
			this.sbtnSavePreview.Visible = !isViewAction;
			this.sbtnSavePrint.Visible = !isViewAction;

			if (isViewAction)
				this.sbtnCancel.Text = Localizer.GetString(StockAssemblyOrderStringId.Code_Close);
			else
			  this.sbtnCancel.Text = Localizer.GetString(StockAssemblyOrderStringId.Code_Cancel);

			// The cancel-document button toggles its caption between Cancel and Uncancel to match
			// the document's Cancelled state.
			this.lblCancelled.Visible = myStockAssemblyOrder.Cancelled;
			if (myStockAssemblyOrder.Cancelled)
				this.sbtnCancelDoc.Text = Localizer.GetString(StockAssemblyOrderStringId.Code_UncancelDocument);
			else
				this.sbtnCancelDoc.Text = Localizer.GetString(StockAssemblyOrderStringId.Code_CancelDocument);

			// This runs after SetDetailButtonState, so the BOM optional panel ends up following
			// IsMultilevel alone, whatever the mode or row count.
			panBOMOptional.Enabled = myStockAssemblyOrder.IsMultilevel;

			// SetWindowCaption also calls ShowDocNoFormatLookupEdit, so the document number
			// controls are refreshed here too.
			SetWindowCaption();
		}

		/// <summary>
		/// Access-right listener. ShowDocNoFormatLookupEdit is posted to run later on the form's
		/// thread, while SetModuleFeature runs at once within this call.
		/// </summary>
		private void InvokeAccessRightChanged()
		{
			BeginInvoke(new MethodInvoker(ShowDocNoFormatLookupEdit));
			SetModuleFeature();
		}

		/// <summary>
		/// The number format picker shows only for an unsaved document (DocNo
		/// "&lt;&lt;New&gt;&gt;") and only with the change-format right. Editing the number itself
		/// needs its own right.
		/// </summary>
		private void ShowDocNoFormatLookupEdit()
		{
			if (myStockAssemblyOrder == null)
				return;

			try
			{
				luEdtDocNoFormat.Visible = (string)myStockAssemblyOrder.DocNo == "<<New>>"
									 && myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_CHANGE_DOCNO_FORMAT");
				txtEdtStockAssemblyNo.Enabled = myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("MF_ASMORDER_EDIT_DOCNO");

				//EnableFilterByCurrentUserLocationInDataEntry
				myFilterByLocation = SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnableFilterByCurrentUserLocationInDataEntry;

				// When filtering by the current user's location is on, the header location lookup
				// is disabled and the detail location column is read-only.
				luLocation.Enabled = !myFilterByLocation;
				tlLocation.OptionsColumn.ReadOnly = myFilterByLocation;

			}
			catch (AppException exc)
			{
				// Access errors are shown to the user and not rethrown, so the caption update that
				// follows still runs.
				AppMessage.ShowErrorMessage(exc.Message);
			}
		}

		/// <summary>
		/// For a new document the caption shows the next possible number from the "AO" numbering,
		/// the selected format text and the document date. Otherwise it shows " - [DocNo]". The
		/// mode prefix is added in front, and company, product name and version are appended.
		/// </summary>
		private void SetWindowCaption()
		{
			if (myStockAssemblyOrder == null)
				return;

			ShowDocNoFormatLookupEdit();

			string title;
			if ((string)myStockAssemblyOrder.DocNo == "<<New>>")
			{
				Document.Document doc = Document.Document.CreateDocument(myDBSetting);
				title =
					Localizer.GetString(StockAssemblyOrderStringId.Code_NextPossibleNo,
					doc.GetDocumentNo("AO", this.luEdtDocNoFormat.Text, myStockAssemblyOrder.DocDate));
			}
			else
				title = string.Format(" - [{0}]", myStockAssemblyOrder.DocNo);

			if (myStockAssemblyOrder.Action == StockAssemblyOrderAction.View)
				title = Localizer.GetString(StockAssemblyOrderStringId.Code_ViewStockAssemblyOrder)
							+ title;
			else if (myStockAssemblyOrder.Action == StockAssemblyOrderAction.Edit)
				title = Localizer.GetString(StockAssemblyOrderStringId.Code_EditStockAssemblyOrder)
							+ title;
			else
				title = Localizer.GetString(StockAssemblyOrderStringId.Code_NewStockAssemblyOrder)
							+ title;

			title = string.Format("{0} - {1} - {2} (Ver: {3})", title, myStockAssemblyOrder.Command.GeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
			// FormHelper.SetUniqueWindowCaption takes both the caption and this form.
			this.Text = TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(title, this);
		}

		/// <summary>
		/// The controller argument is not used. The handler only posts SetModuleFeature to the
		/// form's thread.
		/// </summary>
		private void InvokeModuleFeature(ModuleController controller)
		{
			BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		/// <summary>
		/// Costs show only with the SYS_BHV_VIEW_COST right and the BOM module both enabled.
		/// </summary>
		private void SetModuleFeature()
		{
			ModuleController mController = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;

			//Check Cost View
			bool hasViewCostAccessRight = myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
			bool useBOM = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable;
			bool showCost = hasViewCostAccessRight && useBOM;
			#region work with multi location stock

			//convert level
			this.barBtnConvertLevel.Visibility = mController.MultiLevelAssembly.Enable ? BarItemVisibility.Always : BarItemVisibility.Never;

			// Header panels are laid out left to right starting 44 pixels past the quantity box.
			// Location comes first, then batch, which moves right by the location panel's width
			// plus 6. Project and department share a second running position that starts at the
			// same x. Example: quantity at Left 100, Width 120 gives 264; with a 200-wide location
			// panel, batch goes to 470.
			int nextTxtBoxLeft = this.txtedtQuantity.Left + this.txtedtQuantity.Width + 1 * 44;
			int nextProjectLeft = nextTxtBoxLeft;
			if (!mController.MultiLocationStock.Enable)
			{
				// The current visible index is saved before the column is hidden with -1, so
				// re-enabling the module puts the column back in its place. The same pattern is
				// used for batch, project and department.
				this.myColLocationVisibleIndex = this.tlLocation.VisibleIndex;
				this.tlLocation.VisibleIndex = -1;
			}
			else
			{
				this.tlLocation.VisibleIndex = this.myColLocationVisibleIndex;
				this.panLocation.Location = new Point(nextTxtBoxLeft, panLocation.Location.Y);
				nextTxtBoxLeft += this.panLocation.Size.Width + 6;
			}

			tlLocation.OptionsColumn.ShowInCustomizationForm = mController.MultiLocationStock.Enable;
			this.panLocation.Visible = mController.MultiLocationStock.Enable;
			#endregion

			if (!mController.BatchNo.Enable)
			{
				this.myColBatchNoVisibleIndex = this.tlBatchNo.VisibleIndex;
				this.tlBatchNo.VisibleIndex = -1;
			}
			else
			{
				this.tlBatchNo.VisibleIndex = this.myColBatchNoVisibleIndex;
				this.panBatch.Location = new Point(nextTxtBoxLeft, panBatch.Location.Y);
			}

			tlBatchNo.OptionsColumn.ShowInCustomizationForm = mController.BatchNo.Enable;
			this.panBatch.Visible = mController.BatchNo.Enable;

			#region work with project

			if (!mController.Project.Enable)
			{
				this.myColProjNoVisibleIndex = this.tlProjNo.VisibleIndex;
				this.tlProjNo.VisibleIndex = -1;
			}
			else
			{
				this.tlProjNo.VisibleIndex = this.myColProjNoVisibleIndex;
				this.panProject.Location = new Point(nextProjectLeft, panProject.Location.Y);
				nextProjectLeft += this.panProject.Size.Width + 6;
			}

			tlProjNo.OptionsColumn.ShowInCustomizationForm = mController.Project.Enable;
			this.panProject.Visible = mController.Project.Enable;
			#endregion

			#region work with department

			if (!mController.Department.Enable)
			{
				this.myColDeptNoVisibleIndex = this.tlDeptNo.VisibleIndex;
				this.tlDeptNo.VisibleIndex = -1;
			}
			else
			{
				this.tlDeptNo.VisibleIndex = this.myColDeptNoVisibleIndex;
				this.panDept.Location = new Point(nextProjectLeft, panDept.Location.Y);
			}

			tlDeptNo.OptionsColumn.ShowInCustomizationForm = mController.Department.Enable;
			this.panDept.Visible = mController.Department.Enable;
			#endregion
			
			//Hide The Cost
			this.tlItemCost.Visible = showCost;
			this.tlItemCost.OptionsColumn.ShowInCustomizationForm = showCost;
			this.tlOverheadCost.Visible = showCost;
			this.tlOverheadCost.OptionsColumn.ShowInCustomizationForm = showCost;
			this.tlSubTotal.Visible = showCost;
			this.tlSubTotal.OptionsColumn.ShowInCustomizationForm = showCost;
			this.label12.Visible = showCost;
			this.label11.Visible = showCost;
			this.label10.Visible = showCost;
			this.textEdtTotal.Visible = showCost;
			this.txtedtAssemblyCost.Visible = showCost;
			this.txtedtNetTotal.Visible = showCost;

			// The default grid layout is saved after the column set changes, so it reflects the
			// columns now shown.
			FooterHeightAdjustment();

			if (myGridLayout != null)
				myGridLayout.SaveDefaultLayout();
		}

		/// <summary>
		/// Sizes the cost footer: zero height when costs are hidden, and no change while the
		/// instant info panel is shown.
		/// </summary>
		private void FooterHeightAdjustment()
		{
			if (myStockAssemblyOrder == null)
				return;

			if (myIsInstantInfoShown)
				return;

			bool hasViewCostAccessRight = myStockAssemblyOrder.Command.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST");
			bool useBOM = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.BOM.Enable;
			bool showCost = hasViewCostAccessRight && useBOM;

			// 76 pixels at 96 DPI, scaled by the form's auto-scale height. At 120 it gives
			// Math.Round(120 / 96 * 76) = 95.
			if (showCost)				
				panBottom.Height = CYDETOR.Data.Convert.ToInt32(Math.Round(base.AutoScaleDimensions.Height / 96 * 76));
			else
				panBottom.Height = 0;
		}

		private void FormStockAssemblyEntry_Load(object sender, EventArgs e)
		{
			this.myIsLoadForm = true;
            // Designer column positions are captured before SetModuleFeature can hide any, giving
            // each hidden column a place to return to.
            this.myColLocationVisibleIndex = this.tlLocation.VisibleIndex;
            this.myColBatchNoVisibleIndex = this.tlBatchNo.VisibleIndex;
            this.myColProjNoVisibleIndex = this.tlProjNo.VisibleIndex;
            this.myColDeptNoVisibleIndex = this.tlDeptNo.VisibleIndex;

			SetModuleFeature();

			CustomizeTreeListLayout cLayout = new CustomizeTreeListLayout(this.myDBSetting, this.Name, this.treeListDetail);
			cLayout.PrintTreeList = false;

			//EnableFilterByCurrentUserLocationInDataEntry
            this.tlLocation.OptionsColumn.ReadOnly = this.myFilterByLocation;

			// Both listeners are registered with this form as owner. Module and access-right
			// changes then re-run the feature and caption logic above.
			LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.AddListener(this.InvokeModuleFeature, this);
			myStockAssemblyOrder.Command.UserAuthentication.AccessRight.AddListener(this.InvokeAccessRightChanged, this);

			this.InitFormControls();
			this.ucInquiryTreeReload();
			this.SetControlState();
			this.SetupRemark();

			// Attached after the setup calls, so changes made during initialization do not trigger
			// the handler.
			this.luAssemblyItem.EditValueChanged += new EventHandler(luAssemblyItem_EditValueChanged);
		}

		/// <summary>
		/// Commits any pending edit in the master table's binding and refreshes the bound controls.
		/// Failures appear as an information message.
		/// </summary>
		private void EndCurrentEdit()
		{
			try
			{
				if (myStockAssemblyOrder == null)
					return;

			    CurrencyManager cm = (CurrencyManager)this.BindingContext[myStockAssemblyOrder.DataTableMaster];
			    if (cm != null)
			    {
			        cm.EndCurrentEdit();
			        cm.Refresh();
			    }
			}
			catch (Exception exc)
			{
				AppMessage.ShowInformationMessage(exc.Message);
			}
			
		}

		private void luAssemblyItem_EditValueChanged(object sender, EventArgs e)
		{
			// Null, DBNull or an empty code is ignored.
			if (luAssemblyItem.EditValue == null || luAssemblyItem.EditValue == DBNull.Value || luAssemblyItem.EditValue.ToString() == "")
				return;
			// Limits the header batch lookup to batches of the chosen item as of the document
			// date.
			myMasterItemBatchLookupEditBuilder.FilterItemCode(luAssemblyItem.EditValue.ToString(), myStockAssemblyOrder.DocDate);
			panBOMOptional.Enabled = myStockAssemblyOrder.IsMultilevel;
			this.UpdateAssemblyItemDescription();

			this.treeListDetail.BeginUpdate();
			try
			{
				// BeginInvoke only queues EndCurrentEdit, so it runs after this handler returns,
				// outside the BeginUpdate and EndUpdate pair.
				this.BeginInvoke(new MethodInvoker(EndCurrentEdit));
			}
			finally
			{
				this.treeListDetail.EndUpdate();
			}

			this.ucInquiryReloadAssemblyItem();
		}

		private void SetupLookupEdit()
		{
			// The header batch lookup gets its own builder instance, while every other lookup uses
			// the shared builders for this database setting.
			myMasterItemBatchLookupEditBuilder = new ItemBatchForReceiveLookupEditBuilder();
			myMasterItemBatchLookupEditBuilder.BuildLookupEdit(this.luBatchNo.Properties, this.myDBSetting);

			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(this.luProject.Properties, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(this.luDeptNo.Properties, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(this.luLocation.Properties, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).BOMItemLookupEditBuilder.BuildLookupEdit(this.luAssemblyItem.Properties, this.myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).StockAssemblyOrderDocNoFormatLookupEditBuilder.BuildLookupEdit(
				this.luEdtDocNoFormat.Properties, this.myDBSetting);
			//Add Method For Build Lookup Edit
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemBatchLookupEditBuilder.BuildLookupEdit(repLuedtBatchNo, myDBSetting);
			// The item lookup is built only when lookup input of item codes is enabled and it has
			// no columns yet. Its column count is what Unlink and Refresh test to tell whether it
			// was built.
			if (this.myUseLookupEditToInputItemCode && this.repLuedtItem.Columns.Count == 0)			
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repLuedtItem, myDBSetting);

			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(repLuedtLocation, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.BuildLookupEdit(repLuedtProjNo, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.BuildLookupEdit(repLuedtDeptNo, myDBSetting);
		}

		/// <summary>
		/// Header lookups are null-checked before unlinking. The repository items are unlinked
		/// directly, except the item lookup, which is unlinked only if it has columns.
		/// </summary>
		private void UnlinkLookupEditEventHandlers()
		{
			if (luProject != null)
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(luProject.Properties);

			if (luDeptNo != null)
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(luDeptNo.Properties);

			if (luLocation != null)
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(luLocation.Properties);

			if (luAssemblyItem != null)
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).BOMItemLookupEditBuilder.UnlinkEventHandlers(luAssemblyItem.Properties);

			if (luEdtDocNoFormat != null)
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).StockAssemblyOrderDocNoFormatLookupEditBuilder.UnlinkEventHandlers(luEdtDocNoFormat.Properties);

			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemBatchLookupEditBuilder.UnlinkEventHandlers(repLuedtBatchNo);

			if (repLuedtItem.Columns.Count > 0)
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemLookupEditBuilder.UnlinkEventHandlers(repLuedtItem);

			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.UnlinkEventHandlers(repLuedtLocation);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.UnlinkEventHandlers(repLuedtProjNo);
			DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.UnlinkEventHandlers(repLuedtDeptNo);
		}

		private void RefreshLookupEdit()
		{
			try
			{
				myMasterItemBatchLookupEditBuilder.Refresh(this.luBatchNo.Properties);

				// Project, department and location each refresh their header lookup together with
				// the matching tree column editor.
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ProjectLookupEditBuilder.Refresh(this.luProject.Properties, repLuedtProjNo);
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).DepartmentLookupEditBuilder.Refresh(this.luDeptNo.Properties, repLuedtDeptNo);
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).LocationLookupEditBuilder.Refresh(this.luLocation.Properties, repLuedtLocation);
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).BOMItemLookupEditBuilder.Refresh(this.luAssemblyItem.Properties);
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).StockAssemblyOrderDocNoFormatLookupEditBuilder.Refresh(this.luEdtDocNoFormat.Properties);
				DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemBatchLookupEditBuilder.Refresh(repLuedtBatchNo);

				if (this.myUseLookupEditToInputItemCode && this.repLuedtItem.Columns.Count > 0)
					DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemLookupEditBuilder.Refresh(repLuedtItem);

			}
			catch (DataAccessException exc)
			{
				// Data access failures are shown to the user rather than rethrown, and the
				// remaining refreshes in the block are skipped.
				AppMessage.ShowErrorMessage(exc.Message);
			}
		}

		#endregion Methods
	}
}
#endregion Methods
