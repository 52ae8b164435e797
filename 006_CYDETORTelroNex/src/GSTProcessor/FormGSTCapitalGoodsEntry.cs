/*
 * Runs an entry form for one capital goods record: a master row bound to the header editors, plus
 * one grid whose main view lists detail lines and whose child view, reached through the
 * DisposalDetailRelation relation, lists each line's disposals. The constructor or StartForm hands
 * in the record, and SetGSTCapitalGoods rebinds the controls, fetches the command object, rebuilds
 * three undo managers and subscribes to the record's grid-update and name-changed events. Most row
 * buttons run their work through ExecuteWithPauseUndo, so each edit becomes one undo step. Which
 * editors are enabled depends on the record's action (View, Edit or New) and on the latest
 * schedule date the command returns. Save checks the header, asks the user about duplicate
 * descriptions and small totals, then calls the record's own Save.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.RegistryID.Misc;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Convert = CYDETOR.Data.Convert;

#endregion

namespace CYDETOR.TelroNex.GSTProcessor
{
	/// <summary>
	/// Holds no business rules of its own; it binds the record's tables to editors and turns button
	/// clicks and keys into calls on the record and its command object.
	/// </summary>
	public class FormGSTCapitalGoodsEntry : XtraForm
	{
		#region Private Variables

		/// <summary>
		/// Created in the Load handler from the form's Name and the detail view, after the form's
		/// own setup has run.
		/// </summary>
		private CustomizeGridLayout				myGridLayout;

		private CYDETOR.Data.DBSetting				myDBSetting;

		/// <summary>
		/// Assigned only inside SetGSTCapitalGoods from the current record, so it is null until the
		/// first record is set; it supplies schedule dates and new master rows.
		/// </summary>
		private GSTCapitalGoodsCommand myGSTCapitalGoodsCommand;

		/// <summary>
		/// The record being shown; every handler reads its action (View, Edit or New) to decide
		/// what is allowed.
		/// </summary>
		private GSTCapitalGoodsMaintainance myGSTCapitalGoods;
		/// <summary>
		/// Holds the row last returned by AddDetail, read once to focus the new row by its Seq.
		/// </summary>
		private GSTCapitalGoodsMaintainanceDetail myGSTCapitalGoodsDetail;
		/// <summary>
		/// Holds the disposal row last returned by AddDisposalDetail, filled from the dialog and
		/// then focused by its Seq.
		/// </summary>
		private GSTCapitalGoodsMaintainanceDisposalDetail myGSTCapitalGoodsDisposalDetail;

		/// <summary>
		/// Tracks the master table; its CanUndo drives the iUndoMaster menu item.
		/// </summary>
		private UndoManager						myMasterRecordUndo;
		/// <summary>
		/// Tracks the detail table; with the disposal manager it drives the single sbtnUndo button.
		/// </summary>
		private UndoManager						myDetailRecordUndo;
		/// <summary>
		/// Tracks the disposal detail table; it shares the detail handler for CanUndoChanged, so
		/// sbtnUndo is enabled when either table has a step to undo.
		/// </summary>
		private UndoManager						myDisposalDetailRecordUndo;

		/// <summary>
		/// Passed on to the command after each record swap and to any entry form opened by Copy To.
		/// </summary>
		private FormGSTCapitalGoodsCmdDataTables							myAllOtherFormDataTable;
		private CYDETOR.Data.DBRegistry				myDBReg;

		/// <summary>
		/// Fills the list of luedtIntervalType, whose EditValue is bound to the master
		/// NumOfInterval column.
		/// </summary>
		private IntervalTypeLookupEditBuilder							IntervalTypeLookupEditBuilder							= new IntervalTypeLookupEditBuilder();
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		#endregion

		#region Designer Variables

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraEditors.PanelControl panelHeader;
		private DevExpress.XtraEditors.DateEdit dateEdit_DisposalDate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label4;
		private DevExpress.XtraEditors.TextEdit textEdit_Description;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label5;
		private DevExpress.XtraEditors.TextEdit textEdit_CapitalCode;
		private System.Windows.Forms.ImageList imageList1;
		private DevExpress.XtraEditors.PanelControl panelBottom;
		private DevExpress.XtraEditors.PanelControl panelView;
		private DevExpress.XtraEditors.SimpleButton btnEdit;
		private DevExpress.XtraEditors.PanelControl panelOK;
		private DevExpress.XtraEditors.SimpleButton sbtnSave;
		private DevExpress.XtraEditors.PanelControl panelCancel;
		private DevExpress.XtraEditors.SimpleButton btnCancel;
		private DevExpress.XtraEditors.CheckEdit chkedtSaveNew;
		private DevExpress.XtraEditors.PanelControl panelControl1;
		private DevExpress.XtraTab.XtraTabControl tabControl1;
		private DevExpress.XtraTab.XtraTabPage tabPageMain;
		private DevExpress.XtraGrid.GridControl gridControlDetail;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewDetail;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colFurtherDescription;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit_longDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colIncurredDate;
		private DevExpress.XtraGrid.Columns.GridColumn colAmount;
		private DevExpress.XtraGrid.Columns.GridColumn colTax;
		private DevExpress.XtraGrid.Columns.GridColumn colSeq;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.SimpleButton sbtnInsertBefore;
		private DevExpress.XtraEditors.SimpleButton sbtnDown;
		private DevExpress.XtraEditors.SimpleButton sbtnUp;
		private DevExpress.XtraEditors.SimpleButton sbtnAddDTL;
		private DevExpress.XtraEditors.SimpleButton sbtnDeleteDTL;
		private DevExpress.XtraEditors.SimpleButton sbtnUndo;
		private DevExpress.XtraEditors.SimpleButton sbtnSelectAll;
		private DevExpress.XtraEditors.PanelControl panelFooter_Parent;
		private DevExpress.XtraEditors.PanelControl panelFooter_Right;
		private DevExpress.XtraEditors.PanelControl panelNetTotal;
		private System.Windows.Forms.Label labelTotalTax;
		private DevExpress.XtraEditors.CalcEdit calcEditTotalTax;
		private System.Windows.Forms.Label labelTotalAmount;
		private DevExpress.XtraEditors.CalcEdit calcEditTotalAmount;
		private DevExpress.XtraTab.XtraTabPage TabPageFurther;
		private CYDETOR.Controls.MemoEdit memoEditFurtherDescription;
		private DevExpress.XtraBars.PopupControlContainer popupControlContainer1;
		private DevExpress.XtraBars.PopupControlContainer popupControlContainer2;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraBars.BarSubItem barSubItem2;
		private DevExpress.XtraBars.BarButtonItem iUndoMaster;
		private DevExpress.XtraBars.BarButtonItem bbiCopyFrom;
		private DevExpress.XtraBars.BarButtonItem bbiCopyTo;
		private DevExpress.XtraEditors.DateEdit dateEdit_CommenceDate;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label8;
		private DevExpress.XtraEditors.LookUpEdit luedtIntervalType;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraTab.XtraTabPage tabPageDocLink;
		private CYDETOR.Controls.ExternalLinkBox externalLinkBox1;
		private DevExpress.XtraEditors.CheckEdit chkIsLost;
		private DevExpress.XtraEditors.SimpleButton sbtnDisposal;
		private DevExpress.XtraGrid.Views.Grid.GridView gridViewDisposalDetail;
		private DevExpress.XtraGrid.Columns.GridColumn colDtlDisposalDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDtlIsLost;
		private DevExpress.XtraGrid.Columns.GridColumn colDtlAmount;
		private DevExpress.XtraGrid.Columns.GridColumn colDtlTax;
		private DevExpress.XtraGrid.Columns.GridColumn colDtlSeq;

		#endregion

		/// <summary>
		/// Builds the form for its first record. ForceInitialize makes the grid create its views
		/// before SetGSTCapitalGoods sets the data source and sorts on the Seq column. The interval
		/// lookup is built and refreshed before binding. Unlike StartForm, the constructor leaves
		/// LoadLocalSetting to the Load handler.
		/// </summary>
		public FormGSTCapitalGoodsEntry(CYDETOR.Data.DBSetting dbSetting, GSTCapitalGoodsMaintainance gstCapitalGoods, FormGSTCapitalGoodsCmdDataTables otherformDataTableList)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			gridControlDetail.ForceInitialize();

			this.myDBSetting = dbSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);

			SetupLookupEdit();
			RefreshLookupEdit();

			this.myDBReg = CYDETOR.Data.DBRegistry.Create(dbSetting);
			this.SetGSTCapitalGoods(gstCapitalGoods);
			this.myAllOtherFormDataTable = otherformDataTableList;
			// Must follow SetGSTCapitalGoods, because the command field is only filled there and
			// is still null before that call on first construction.
			this.myGSTCapitalGoodsCommand.AllOtherFormDataTable = otherformDataTableList;

			this.memoEditFurtherDescription.SetDBSetting(dbSetting);
			LogActivity(dbSetting, gstCapitalGoods);
		}

		/// <summary>
		/// A failure to build the interval lookup is shown as a message rather than stopping
		/// construction, and the editor keeps whatever list it had.
		/// </summary>
		private void SetupLookupEdit()
		{
			try
			{
				this.IntervalTypeLookupEditBuilder.BuildLookupEdit(luedtIntervalType.Properties, this.myDBSetting, false);
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Same error handling as SetupLookupEdit, here for reloading the lookup's list.
		/// </summary>
		private void RefreshLookupEdit()
		{
			try
			{
				this.IntervalTypeLookupEditBuilder.Refresh(luedtIntervalType.Properties);
			}
			catch (CYDETOR.Application.AppException ex)
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
			}
		}

		/// <summary>
		/// Points an already open form at another record. SetGSTCapitalGoods does nothing when the
		/// same object is passed again, so the bindings and undo history then stay as they are. The
		/// local setting is reloaded here because Load fires only once in a form's life.
		/// </summary>
		public void StartForm(CYDETOR.Data.DBSetting dbSetting, GSTCapitalGoodsMaintainance gstCapitalGoods, FormGSTCapitalGoodsCmdDataTables otherformDataTableList)
		{
			this.myDBSetting = dbSetting;
			this.myDBReg = CYDETOR.Data.DBRegistry.Create(dbSetting);
			this.SetGSTCapitalGoods(gstCapitalGoods);
			this.myAllOtherFormDataTable = otherformDataTableList;
			this.myGSTCapitalGoodsCommand.AllOtherFormDataTable = otherformDataTableList;
			this.LoadLocalSetting();
			LogActivity(dbSetting, gstCapitalGoods);
		}

		/// <summary>
		/// Writes an activity entry only for Edit and View; a New record gets no entry here. The
		/// localized message takes the login user ID and the capital code.
		/// </summary>
		private void LogActivity(CYDETOR.Data.DBSetting dbSetting, GSTCapitalGoodsMaintainance gstCapitalGoods)
		{
			if (gstCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.Edit)
			{
				CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "", gstCapitalGoods.DocKey, 0, Localizer.GetString((GSTCapitalGoodsStringId.ViewGSTCapitalGoodsInEditMode), myUserAuthentication.LoginUserID, gstCapitalGoods.CapitalCode.ToString()), "");
			}
			else if (gstCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.View)
			{
				CYDETOR.TelroNex.ActivityStream.Activity.Log(dbSetting, "", gstCapitalGoods.DocKey, 0, Localizer.GetString((GSTCapitalGoodsStringId.ViewGSTCapitalGoods), myUserAuthentication.LoginUserID, gstCapitalGoods.CapitalCode.ToString()), "");
			}
		}
		#region FocusFirstControl

		private void FocusFirstControl()
		{
			this.textEdit_CapitalCode.Focus();
		}

		#endregion

		#region DataBinding

		/// <summary>
		/// Walks the control tree depth first and clears the bindings at each level; a control with
		/// no children ends that branch of the recursion.
		/// </summary>
		private void ClearDataBinding(System.Collections.IEnumerable controls)
		{
			foreach (System.Windows.Forms.Control ctrl in controls)
			{
				ctrl.DataBindings.Clear();
				if (ctrl.Controls.Count > 0)
				{
					ClearDataBinding(ctrl.Controls);
				}
			}
		}


		/// <summary>
		/// Binds each header editor to one master column. Each editor's bindings are cleared first
		/// because WinForms refuses a second binding to the same property, so repeated calls after
		/// a record swap would otherwise throw.
		/// </summary>
		private void MasterDataBinding()
		{
			this.textEdit_CapitalCode.DataBindings.Clear();
			this.textEdit_CapitalCode.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myGSTCapitalGoods.DataTableMaster, "CapitalCode"));

			this.textEdit_Description.DataBindings.Clear();
			this.textEdit_Description.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myGSTCapitalGoods.DataTableMaster, "Description"));

			this.dateEdit_CommenceDate.DataBindings.Clear();
			this.dateEdit_CommenceDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myGSTCapitalGoods.DataTableMaster, "CommenceDate"));

			this.dateEdit_DisposalDate.DataBindings.Clear();
			this.dateEdit_DisposalDate.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myGSTCapitalGoods.DataTableMaster, "DisposalDate"));

			chkIsLost.DataBindings.Clear();
			chkIsLost.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myGSTCapitalGoods.DataTableMaster, "IsLost"));

			luedtIntervalType.DataBindings.Clear();
			// The interval lookup's EditValue is the NumOfInterval column, so the value picked in
			// the list is what gets stored there.
			luedtIntervalType.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myGSTCapitalGoods.DataTableMaster, "NumOfInterval"));

			this.memoEditFurtherDescription.DataBindings.Clear();
			this.memoEditFurtherDescription.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myGSTCapitalGoods.DataTableMaster, "FurtherDescription"));

			this.externalLinkBox1.DataBindings.Clear();
			// The link box binds its Links property rather than EditValue.
			this.externalLinkBox1.DataBindings.Add(new System.Windows.Forms.Binding("Links", this.myGSTCapitalGoods.DataTableMaster, "DocumentLink"));

			// The totals are bound like the other fields but stay read-only; ButtonAdjustment sets
			// them read-only again after the form-wide SetReadOnly call.
			this.calcEditTotalAmount.DataBindings.Clear();
            this.calcEditTotalAmount.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myGSTCapitalGoods.DataTableMaster, "TotalAmount"));

			this.calcEditTotalTax.DataBindings.Clear();
            this.calcEditTotalTax.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.myGSTCapitalGoods.DataTableMaster, "TotalTax"));
		}

		#endregion

		#region SetGSTCapitalGoods

		/// <summary>
		/// The reference comparison makes a repeat call with the same record a no-op. Order
		/// matters: the command is fetched before SetupFormInterface, because ButtonAdjustment goes
		/// on to SetCapitalGoodsScheduleControl, which queries the command. The undo managers are
		/// built after binding, so their starting state is the freshly bound data.
		/// </summary>
		private void SetGSTCapitalGoods(GSTCapitalGoodsMaintainance gstCapitalGoods)
		{
			if (myGSTCapitalGoods != gstCapitalGoods)
			{
				myGSTCapitalGoods = gstCapitalGoods;
				this.myGSTCapitalGoodsCommand = this.myGSTCapitalGoods.GSTCapitalGoodsCommand;
				MasterDataBinding();
				this.gridControlDetail.DataSource = this.myGSTCapitalGoods.DataViewDetail;
				// Sorting on Seq keeps the row order in step with the Seq values that the Up and
				// Down buttons change.
				this.gridViewDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;

				// The save-and-new checkbox only makes sense when creating, so it is shown only
				// for New; btnOK also checks Visible before acting on it.
				this.chkedtSaveNew.Visible = this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.New;

				SetupFormInterface();
				InitUndoManager();
				InitDelegate();
			}
		}

		/// <summary>
		/// Both button panels are shown first; ButtonAdjustment then hides one of them based on the
		/// action.
		/// </summary>
		private void SetupFormInterface()
		{
			this.panelOK.Visible = true;
			this.panelView.Visible = true;

			ButtonAdjustment();
			WindowCaptionAdjustment();

		}

		/// <summary>
		/// Sets the enabled state of every action from two flags, View mode and whether the main
		/// view has rows, and toggles between the Edit panel (View) and the Save panel. For
		/// example, in Edit with no rows only Add and Disposal are enabled. It ends by applying the
		/// schedule-date locks to the header editors.
		/// </summary>
		private void ButtonAdjustment()
		{
			if (this.myGSTCapitalGoods == null) return;

			bool isView = this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.View;
			bool hasRow = this.gridViewDetail.RowCount > 0;
			// Applies read-only to every child control at once; the totals and the buttons are
			// then adjusted one by one.
			CYDETOR.Controls.Utils.SetReadOnly(Controls, isView);
			this.sbtnAddDTL.Enabled = !isView;
			this.sbtnDeleteDTL.Enabled = (!isView) & hasRow;
			this.sbtnUp.Enabled = (!isView) & hasRow;
			this.sbtnDown.Enabled = (!isView) & hasRow;
			this.sbtnInsertBefore.Enabled = (!isView) & hasRow;
			this.calcEditTotalAmount.Properties.ReadOnly = true;
			this.calcEditTotalTax.Properties.ReadOnly = true;
			this.sbtnSelectAll.Enabled = (!isView) & hasRow;
			this.sbtnDisposal.Enabled = (!isView);
			this.panelOK.Visible = !isView;
			this.panelView.Visible = isView;

			if (isView)
				this.btnCancel.Text = Localizer.GetString((GSTCapitalGoodsStringId.Code_Close));
			else
				this.btnCancel.Text = Localizer.GetString((GSTCapitalGoodsStringId.Code_Cancel));

			SetCapitalGoodsScheduleControl();
		}

		/// <summary>
		/// Enables the four schedule-related header editors, then locks them against the latest
		/// schedule date the command returns for this DocKey. If that date is D, the commence date
		/// stays editable only when CommenceDate is later than D. The disposal date and lost flag
		/// stay editable only when a disposal date exists and is later than D. The interval type is
		/// locked whenever a date comes back. View mode returns early, leaving the state set by
		/// SetReadOnly.
		/// </summary>
		private void SetCapitalGoodsScheduleControl()
		{
			if (this.myGSTCapitalGoods == null) return;
			if (this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.View) return;

			this.dateEdit_CommenceDate.Enabled = true;
			this.dateEdit_DisposalDate.Enabled = true;
			this.chkIsLost.Enabled = true;
			this.luedtIntervalType.Enabled = true;

            object ret = this.myGSTCapitalGoodsCommand.GetCapitalGoodsScheduleMaxDate(this.myGSTCapitalGoods.DocKey);

			// A null result means there is no schedule date, and all four editors stay enabled.
			if (ret == null) return;

			DateTime dateTime = Convert.ToDateTime(ret);

            this.dateEdit_CommenceDate.Enabled = this.myGSTCapitalGoods.CommenceDate > dateTime;
            // With no disposal date set, the disposal editor and lost flag keep the enabled state
            // given above.
            if (this.myGSTCapitalGoods.DisposalDate.HasValue)
            {
                DateTime disposalDate = (DateTime)this.myGSTCapitalGoods.DisposalDate;
                this.dateEdit_DisposalDate.Enabled = disposalDate > dateTime;
                this.chkIsLost.Enabled = disposalDate > dateTime;
            }
            this.luedtIntervalType.Enabled = false;
		}

		/// <summary>
		/// Builds the caption from a localized pattern chosen by the action, filled with the
		/// capital code. It is also subscribed to the record's name-changed event, so the caption
		/// follows edits to the code. An action outside the three listed leaves the pattern empty.
		/// </summary>
		private void WindowCaptionAdjustment()
		{
			if (this.myGSTCapitalGoods == null)
				return;

			string s = "";
			if (this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.View)
			{
				s = Localizer.GetString((GSTCapitalGoodsStringId.Code_ViewGSTCapitalGoods), this.myGSTCapitalGoods.CapitalCode);

			}
			else if (this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.Edit)
			{
				s = Localizer.GetString((GSTCapitalGoodsStringId.Code_EditGSTCapitalGoods), this.myGSTCapitalGoods.CapitalCode);
			}
			else if (this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.New)
			{
				s = Localizer.GetString((GSTCapitalGoodsStringId.Code_NewGSTCapitalGoods), this.myGSTCapitalGoods.CapitalCode);
			}

			this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(s, this);
		}

		#endregion

		#region InitControls

		/// <summary>
		/// Registers seven field names with a format kind, "Date" or "Currency", then calls
		/// InitControls on the whole form; the localized tooltips are set afterwards.
		/// </summary>
		private void InitFormControls()
		{
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
			formControlUtil.AddField("CommenceDate", "Date");
			formControlUtil.AddField("IncurredDate", "Date");
			formControlUtil.AddField("DisposalDate", "Date");
			formControlUtil.AddField("Amount", "Currency");
			formControlUtil.AddField("Tax", "Currency");
			formControlUtil.AddField("TotalAmount", "Currency");
			formControlUtil.AddField("TotalTax", "Currency");
			formControlUtil.InitControls(this);

			sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.MSG0104);
			sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.MSG0105);
			sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.MSG0106);
			sbtnUp.ToolTip = Localizer.GetString(BaseStringId.MSG0107);
			sbtnDown.ToolTip = Localizer.GetString(BaseStringId.MSG0108);
			sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.MSG0109);
			sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.MSG0110);
			sbtnSave.ToolTip = Localizer.GetString(BaseStringId.MSG0125);
			btnCancel.ToolTip = Localizer.GetString(BaseStringId.MSG0128);
		}

		#endregion

		#region Create UndoManager

		/// <summary>
		/// Creates one undo manager per table from the current record, replacing any earlier
		/// managers. The totals are excluded from master undo because RecalculateTotal rewrites
		/// them rather than the user typing them. Each manager then records its starting state
		/// right after creation.
		/// </summary>
		private void InitUndoManager()
		{
			DataTable dtMaster = myGSTCapitalGoods.DataTableMaster;
			DataTable dtDetail = myGSTCapitalGoods.DataTableDetail;
			DataTable dtDisposalDetail = myGSTCapitalGoods.DataTableDisposalDetail;

			this.myMasterRecordUndo = new CYDETOR.Application.UndoManager(dtMaster, true);
			this.myMasterRecordUndo.ExcludeFields.Add("TotalAmount");
			this.myMasterRecordUndo.ExcludeFields.Add("TotalTax");
			this.myMasterRecordUndo.CanUndoChanged +=new EventHandler(myMasterRecordUndo_CanUndoChanged);
			iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;

			this.myDetailRecordUndo = new CYDETOR.Application.UndoManager(dtDetail, false);
			this.myDetailRecordUndo.CanUndoChanged +=new EventHandler(myDetailRecordUndo_CanUndoChanged);
			// Set from the detail manager alone here, then set again once the disposal manager
			// exists.
			sbtnUndo.Enabled = this.myDetailRecordUndo.CanUndo;

			this.myDisposalDetailRecordUndo = new CYDETOR.Application.UndoManager(dtDisposalDetail, false);
			// The disposal manager reuses the detail handler on purpose, so one button reflects
			// both tables.
			this.myDisposalDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
			sbtnUndo.Enabled = this.myDetailRecordUndo.CanUndo || this.myDisposalDetailRecordUndo.CanUndo;

			this.myMasterRecordUndo.SaveState();
			this.myMasterRecordUndo.KeepCurrentChanges();

			this.myDetailRecordUndo.SaveState();
			this.myDetailRecordUndo.KeepCurrentChanges();

			this.myDisposalDetailRecordUndo.SaveState();
			this.myDisposalDetailRecordUndo.KeepCurrentChanges();
		}

		/// <summary>
		/// Keeps the master undo menu item in step with the master manager.
		/// </summary>
		private void myMasterRecordUndo_CanUndoChanged(object sender, System.EventArgs e)
		{
			iUndoMaster.Enabled = this.myMasterRecordUndo.CanUndo;
		}

		/// <summary>
		/// The null check covers the first InitUndoManager call: the detail manager can raise
		/// CanUndoChanged before the disposal manager has been assigned.
		/// </summary>
		private void myDetailRecordUndo_CanUndoChanged(object sender, System.EventArgs e)
		{
			sbtnUndo.Enabled = this.myDetailRecordUndo.CanUndo || (this.myDisposalDetailRecordUndo != null && this.myDisposalDetailRecordUndo.CanUndo);
		}

		#endregion

		#region Delegate 

		/// <summary>
		/// Connects the record's bulk-update and name-changed notifications to this form.
		/// </summary>
		private void InitDelegate()
		{
			this.myGSTCapitalGoods.GridBeginUpdateEvent += new MethodInvoker(GridBeginUpdate);
			this.myGSTCapitalGoods.GridEndUpdateEvent += new MethodInvoker(GridEndUpdate);
			this.myGSTCapitalGoods.GSTCapitalGoodsNameChangedEvent += new MethodInvoker(WindowCaptionAdjustment);
		}

		/// <summary>
		/// Removes the same three handlers; removing with a new delegate works because delegates
		/// over the same method and target compare equal.
		/// </summary>
		private void UnlinkDelegate()
		{
			this.myGSTCapitalGoods.GridBeginUpdateEvent -= new MethodInvoker(GridBeginUpdate);
			this.myGSTCapitalGoods.GridEndUpdateEvent -= new MethodInvoker(GridEndUpdate);
			this.myGSTCapitalGoods.GSTCapitalGoodsNameChangedEvent -= new MethodInvoker(WindowCaptionAdjustment);
		}

		/// <summary>
		/// Called by the record before bulk changes, so the main view stops redrawing until the
		/// matching end call.
		/// </summary>
		private void GridBeginUpdate()
		{
			this.gridViewDetail.BeginUpdate();
		}

		/// <summary>
		/// Pairs with GridBeginUpdate; the view redraws once when the update count returns to zero.
		/// </summary>
		private void GridEndUpdate()
		{
			this.gridViewDetail.EndUpdate();
		}

		/// <summary>
		/// Switches to the first tab so the grid is visible, commits any open cell edit, adds a row
		/// through the record and focuses it by its Seq, since row handles depend on sort order.
		/// </summary>
		private void AddNewDetail()
		{
			if (tabControl1.SelectedTabPageIndex != 0)
				tabControl1.SelectedTabPageIndex = 0;

			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewDetail);
			myGSTCapitalGoodsDetail = myGSTCapitalGoods.AddDetail();
			TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(this.gridViewDetail, this.myGSTCapitalGoodsDetail.Seq);
		}

		/// <summary>
		/// Commits any open edit, then inserts a row above the focused one. A negative handle,
		/// meaning no data row has focus, does nothing. Detail capture is paused around the insert
		/// and the state is saved afterwards, so the insert is a single undo step. The same handle
		/// is then focused and selected, and the first visible column gets focus.
		/// </summary>
		private void InsertDetailBeforeRow()
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewDetail);
			int whichRow = this.gridViewDetail.FocusedRowHandle;
			if (whichRow >= 0)
			{
				myDetailRecordUndo.PauseCapture();
				try
				{
					this.myGSTCapitalGoods.InsertDetailBefore(whichRow);
				}
				finally
				{
					myDetailRecordUndo.ResumeCapture();
					myDetailRecordUndo.SaveState();
				}

				this.gridViewDetail.FocusedRowHandle = whichRow;
				this.gridViewDetail.ClearSelection();
				this.gridViewDetail.SelectRow(whichRow);
				if (this.gridViewDetail.VisibleColumns.Count > 0)
				{
					this.gridViewDetail.FocusedColumn = this.gridViewDetail.VisibleColumns[0];
				}
			}
		}

		/// <summary>
		/// Adds a disposal under the focused detail line through a dialog. The dialog opens with
		/// what is left of the line: its amount and tax minus every valid disposal already
		/// recorded. For example, a line of 10,000 with tax 600 and one disposal of 4,000 with tax
		/// 240 opens at 6,000 and 360. The default disposal date is one year after the incurred
		/// date. Nothing happens when no detail row is focused.
		/// </summary>
		private void AddNewDisposalDetail()
		{
			if (tabControl1.SelectedTabPageIndex != 0)
				tabControl1.SelectedTabPageIndex = 0;

			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewDisposalDetail);

			DataRow parentRow = this.gridViewDetail.GetDataRow(this.gridViewDetail.FocusedRowHandle);

			if (parentRow == null) return;

			long dtlKey = Convert.ToInt64(parentRow["DtlKey"]);
			DateTime incurredDate = Convert.ToDateTime(parentRow["IncurredDate"]);
			decimal amount = Convert.ToDecimal(parentRow["Amount"]);
			decimal tax = Convert.ToDecimal(parentRow["Tax"]);

			foreach (DataRow disposalRow in myGSTCapitalGoods.GetValidDisposalDetailRows(dtlKey))
			{
				amount -= Convert.ToDecimal(disposalRow["Amount"]);
				tax -= Convert.ToDecimal(disposalRow["Tax"]);
			}

			using (FormGSTCapitalGoodsDisposal formGSTCapitalGoodsDisposal = new FormGSTCapitalGoodsDisposal(myDBSetting, incurredDate, amount, tax))
			{
				formGSTCapitalGoodsDisposal.DisposalDate = incurredDate.AddYears(1);
				formGSTCapitalGoodsDisposal.IsLost = false;
				formGSTCapitalGoodsDisposal.Amount = amount;
				formGSTCapitalGoodsDisposal.Tax = tax;

				if (formGSTCapitalGoodsDisposal.ShowDialog() == DialogResult.OK)
				{
					// The disposal row is created only on OK, so cancelling the dialog leaves the
					// tables untouched.
					myGSTCapitalGoodsDisposalDetail = myGSTCapitalGoods.AddDisposalDetail(dtlKey);
					myGSTCapitalGoodsDisposalDetail.DisposalDate = formGSTCapitalGoodsDisposal.DisposalDate;
					myGSTCapitalGoodsDisposalDetail.IsLost = formGSTCapitalGoodsDisposal.IsLost;
					myGSTCapitalGoodsDisposalDetail.Amount = formGSTCapitalGoodsDisposal.Amount;
					myGSTCapitalGoodsDisposalDetail.Tax = formGSTCapitalGoodsDisposal.Tax;

					TelroNex.XtraUtils.GridViewUtils.SelectRowBySeq(this.gridViewDisposalDetail, this.myGSTCapitalGoodsDisposalDetail.Seq);
					// Refreshing redraws the parent row; CustomDrawCell shows the expand button
					// only for rows with disposals, and the relation is then expanded so the new
					// row can be seen.
					this.gridViewDetail.RefreshData();
					this.gridViewDetail.ExpandMasterRow(this.gridViewDetail.FocusedRowHandle, "DisposalDetailRelation");
				}
			}
		}

		/// <summary>
		/// Deletes from whichever view has focus: the detail view or an open disposal child view.
		/// It uses the selected rows, or else the focused row, or else does nothing. Keys are
		/// collected before any row is deleted because deletion shifts row handles. Column-changed
		/// handling is switched off during the loop, and totals are recalculated once in finally,
		/// even if a delete throws.
		/// </summary>
		private void Delete()
		{
			GridView gridView = (GridView)gridControlDetail.FocusedView;

			CYDETOR.XtraUtils.GridViewUtils.UpdateData(gridView);

			int[] rows = gridView.GetSelectedRows();
			if (rows.Length == 0)
			{
				if (gridView.FocusedRowHandle >= 0)
				{
					rows = new int[]{gridView.FocusedRowHandle};
				}
				else
				{
					return;
				}
			}
			List<long> delKeyList = new List<long>(rows.Length);
			// Comparing against MainView tells a detail-line delete from a disposal delete.
			if (gridView == gridControlDetail.MainView)
			{
				gridView.BeginUpdate();
				myGSTCapitalGoods.DisableColumnChanged();
				try
				{
					foreach (int row in rows)
					{
						DataRow dr = gridView.GetDataRow(row);
						if (dr != null) delKeyList.Add(Convert.ToInt64(dr["DtlKey"]));
					}
					foreach (long dtlKey in delKeyList)
					{
						myGSTCapitalGoods.DeleteDetail(dtlKey);
					}
				}
				finally
				{
					myGSTCapitalGoods.RecalculateTotal();
					myGSTCapitalGoods.EnableColumnChanged();
					gridView.EndUpdate();
				}
			}
			else
			{
				long parentDtlKey = -1;
				gridView.BeginUpdate();
				myGSTCapitalGoods.DisableColumnChanged();
				try
				{
					foreach (int row in rows)
					{
						DataRow dr = gridView.GetDataRow(row);
						if (dr != null)
						{
							if (parentDtlKey < 0)
								parentDtlKey = Convert.ToInt64(dr["ParentDtlKey"]);

							delKeyList.Add(Convert.ToInt64(dr["DtlKey"]));
						}
					}
					foreach (long dtlKey in delKeyList)
					{
						myGSTCapitalGoods.DeleteDisposalDetail(dtlKey);
					}

					// After disposals are removed, parent rows left with no disposals are
					// collapsed so no empty child view stays open.
					for (int i = 0; i < this.gridViewDetail.DataRowCount; i++)
					{
						DataRow dr = this.gridViewDetail.GetDataRow(i);
						if (dr != null)
						{
							if (dr.GetChildRows("DisposalDetailRelation").Length == 0)
							{
								this.gridViewDetail.CollapseMasterRow(i, "DisposalDetailRelation");
							}
						}
					}
				}
				finally
				{
					myGSTCapitalGoods.RecalculateTotal();
					myGSTCapitalGoods.EnableColumnChanged();
					gridView.EndUpdate();
				}
			}
		}

		/// <summary>
		/// GetDetailView returns the open disposal view of the focused line, if any; the move then
		/// applies there, otherwise to the detail lines. The main view stays in update mode
		/// throughout, and finally ends it.
		/// </summary>
		private void MoveUpRow()
		{
			this.gridViewDetail.BeginUpdate();
			try
			{
				GridView detailView = this.gridViewDetail.GetDetailView(this.gridViewDetail.FocusedRowHandle, 0) as GridView;
				if (detailView != null)
				{
					detailView.BeginUpdate();
					CYDETOR.XtraUtils.GridViewUtils.MoveUp(detailView);
					detailView.EndUpdate();
				}
				else
				{
					CYDETOR.XtraUtils.GridViewUtils.MoveUp(this.gridViewDetail);
				}
			}
			finally
			{
				this.gridViewDetail.EndUpdate();
			}
		}

		/// <summary>
		/// Mirror of MoveUpRow, moving one place down within the open disposal view or the detail
		/// lines.
		/// </summary>
		private void MoveDownRow()
		{
			this.gridViewDetail.BeginUpdate();
			try
			{
				GridView detailView = this.gridViewDetail.GetDetailView(this.gridViewDetail.FocusedRowHandle, 0) as GridView;
				if (detailView != null)
				{
					detailView.BeginUpdate();
					CYDETOR.XtraUtils.GridViewUtils.MoveDown(detailView);
					detailView.EndUpdate();
				}
				else
				{
					CYDETOR.XtraUtils.GridViewUtils.MoveDown(this.gridViewDetail);
				}
			}
			finally
			{
				this.gridViewDetail.EndUpdate();
			}
		}
		#endregion

		/// <summary>
		/// Runs an action with capture paused on all three undo managers, then resumes each one and
		/// saves its state, so whatever the action changed becomes one step per manager. The
		/// finally block does this, and restores the cursor, even when the action fails. An
		/// AppException is shown to the user; any other exception still passes through after
		/// finally.
		/// </summary>
		private void ExecuteWithPauseUndo(MethodInvoker sDelegate)
		{
			Cursor cursorOld = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			myMasterRecordUndo.PauseCapture();
			myDetailRecordUndo.PauseCapture();
			myDisposalDetailRecordUndo.PauseCapture();
			try
			{
				sDelegate();
			}
			catch (AppException aex)
			{
				AppMessage.ShowErrorMessage(this, aex.Message);
			}
			finally
			{
				myMasterRecordUndo.ResumeCapture();
				myMasterRecordUndo.SaveState();

				myDetailRecordUndo.ResumeCapture();
				myDetailRecordUndo.SaveState();

				myDisposalDetailRecordUndo.ResumeCapture();
				myDisposalDetailRecordUndo.SaveState();

				Cursor.Current = cursorOld;
			}
		}

		/// <summary>
		/// Returns true only when the record saved. It first commits the open grid edit and the
		/// header edit, so the checks read current values. It then checks, in order: a capital code
		/// is given, a commence date is set, the commence date is not before the GST registration
		/// month, and the disposal date comes after the commence date. A failed check shows a
		/// message, focuses the editor concerned and returns false. The two confirm prompts return
		/// false when the user declines.
		/// </summary>
		private bool Save(SaveDocumentAction saveAction)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewDetail);
			this.textEdit_CapitalCode.BindingManager.EndCurrentEdit();

			// The registry value is read as yyyyMMdd and cut to year and month, giving day 1 of
			// that month. So with a stored day of 15, a commence date on day 3 of the same month
			// still passes the check below.
			string strGSTRegDate = this.myDBReg.GetString(new GSTRegistrationDate());
			if (strGSTRegDate == "")
			{
				strGSTRegDate = new DateTime(2015 , 4 , 1).ToString("yyyyMMdd");
			}
			DateTime gstRegDate = new DateTime(Convert.ToInt32(strGSTRegDate.Substring(0 , 4)) ,
			                                   Convert.ToInt32(strGSTRegDate.Substring(4 , 2)) ,
			                                   1);

			if (myGSTCapitalGoods.CapitalCode.ToString().Trim().Length == 0)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString((GSTCapitalGoodsStringId.ErrorMessage_CapitalCodeCannotEmpty)));
				this.textEdit_CapitalCode.Focus();
				return false;
			}

			// DateTime.MinValue stands for an unset commence date here.
			if (myGSTCapitalGoods.CommenceDate == DateTime.MinValue)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString((GSTCapitalGoodsStringId.ErrorMessage_CommenceDateCannotEmpty)));
				this.dateEdit_CommenceDate.Focus();
				return false;
			}

			if (myGSTCapitalGoods.CommenceDate < gstRegDate)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString((GSTCapitalGoodsStringId.ErrorMessage_CommenceDateMustBeOrAfterGSTRegDate)));
				this.dateEdit_CommenceDate.Focus();
				return false;
			}

			// Equal dates fail too: the disposal date must be strictly later than the commence
			// date.
			if (myGSTCapitalGoods.DisposalDate.HasValue && (DateTime)myGSTCapitalGoods.DisposalDate <= myGSTCapitalGoods.CommenceDate)
			{
				AppMessage.ShowErrorMessage(Localizer.GetString((GSTCapitalGoodsStringId.ErrorMessage_DisposalDateMustAfterCommenceDate)));
				this.dateEdit_DisposalDate.Focus();
				return false;
			}

			// A duplicate description is only a warning; confirming carries on with the save.
			if (myGSTCapitalGoods.IsDuplicateDescription())
			{
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString((GSTCapitalGoodsStringId.ConfirmMessage_DuplicateDescription))))
				{
					this.textEdit_Description.Focus();
					return false;
				}
			}

			if (myGSTCapitalGoods.IsTotalAmountBelow100K())
			{
				if (!AppMessage.ShowConfirmMessage(Localizer.GetString((GSTCapitalGoodsStringId.ConfirmMessage_TotalAmountBelow100K))))
				{
					this.gridControlDetail.Focus();
					return false;
				}
			}

			// Save runs only if the grid accepts the current row; if the row is rejected, nothing
			// is saved and false is returned.
			if (this.gridControlDetail.MainView.UpdateCurrentRow())
			{
				// BeginUpdate sits inside try so the matching EndUpdate in finally runs whether
				// Save succeeds or throws.
				try
				{
					this.gridViewDetail.BeginUpdate();
					this.myGSTCapitalGoods.Save();
				}
				catch (DBConcurrencyException)
				{
					AppMessage.ShowErrorMessage(Localizer.GetString((DocumentStringId.CannotSaveModifiedDocument)));
					return false;
				}
				catch (AppException aex)
				{
					AppMessage.ShowErrorMessage(aex.Message);
					return false;
				}
				finally
				{
					CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString((GSTCapitalGoodsStringId.CreatedGSTCapitalGoods), myUserAuthentication.LoginUserID,  this.myGSTCapitalGoods.CapitalCode), "");
					this.gridViewDetail.EndUpdate();
                }
				return true;
			}
			return false;
		}

		#region Local Setting

		/// <summary>
		/// Stores only the save-and-new checkbox state, in a per-user setting named after this
		/// form.
		/// </summary>
		private void SaveLocalSetting()
		{
			GSTCapitalGoodsSetting setting = new GSTCapitalGoodsSetting();
			setting.CheckKeepAfterSave = this.chkedtSaveNew.Checked;
			CYDETOR.TelroNex.PersistenceUtil.SaveUserSetting(setting, "FormGSTCapitalGoodsEntry.setting");
		}

		/// <summary>
		/// Any failure to read the setting is treated as no setting, leaving the checkbox as it is.
		/// Setting Checked raises CheckedChanged when the value differs, which writes the setting
		/// straight back.
		/// </summary>
		private void LoadLocalSetting()
		{
			GSTCapitalGoodsSetting setting;
			try
			{
				setting = (GSTCapitalGoodsSetting)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("FormGSTCapitalGoodsEntry.setting");
			}
			catch
			{
				setting = null;
			}

			if (setting != null)
				this.chkedtSaveNew.Checked = setting.CheckKeepAfterSave;
		}

		#endregion

		#region Event Handling

		#region FormEvent

		/// <summary>
		/// Loads the checkbox setting, applies the field formats and tooltips, refreshes the button
		/// state, and finally creates the grid layout helper for the detail view.
		/// </summary>
		private void FormGSTCapitalGoodsEntry_Load(object sender, System.EventArgs e)
		{
			LoadLocalSetting();
			InitFormControls();
			SetupFormInterface();

			myGridLayout = new CustomizeGridLayout(this.myDBSetting, this.Name, this.gridViewDetail);
		}

		#endregion

		#region ButtonClick

		/// <summary>
		/// The open cell edit is committed while undo capture is still running, before capture
		/// pauses for the add itself.
		/// </summary>
		private void sbtnAddDTL_Click(object sender, System.EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewDetail);
			ExecuteWithPauseUndo(new MethodInvoker(AddNewDetail));
		}

		private void sbtnDeleteDTL_Click(object sender, System.EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(Delete));
		}

		/// <summary>
		/// Commits the grid edit first so the focused line's amount and tax are current when the
		/// dialog works out what remains.
		/// </summary>
		private void sbtnDisposal_Click(object sender, System.EventArgs e)
		{
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewDetail);
			ExecuteWithPauseUndo(new MethodInvoker(AddNewDisposalDetail));
		}

		private void simpleButtonInsertB4_Click(object sender, System.EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(InsertDetailBeforeRow));
		}

		/// <summary>
		/// Stops at the top row of whichever view the move would affect: the open disposal view if
		/// there is one, otherwise the detail lines.
		/// </summary>
		private void sbtnUp_Click(object sender, System.EventArgs e)
		{
			GridView detailView = this.gridViewDetail.GetDetailView(this.gridViewDetail.FocusedRowHandle, 0) as GridView;
			if (detailView != null && detailView.FocusedRowHandle == 0)
				return;

			if (this.gridViewDetail.FocusedRowHandle == 0 && detailView == null)
				return;

			ExecuteWithPauseUndo(new MethodInvoker(MoveUpRow));
		}

		/// <summary>
		/// Stops at the last row, handle DataRowCount minus one, of the view the move would affect.
		/// </summary>
		private void sbtnDown_Click(object sender, System.EventArgs e)
		{
			GridView detailView = this.gridViewDetail.GetDetailView(this.gridViewDetail.FocusedRowHandle, 0) as GridView;
			if (detailView != null && detailView.FocusedRowHandle == detailView.DataRowCount - 1)
				return;

			if (this.gridViewDetail.FocusedRowHandle == this.gridViewDetail.DataRowCount - 1 && detailView == null)
				return;

			ExecuteWithPauseUndo(new MethodInvoker(MoveDownRow));
		}

		/// <summary>
		/// Checks the access right before switching to Edit. If the record's Edit throws, the
		/// action stays View and an error is shown. On success, the caption and buttons are
		/// refreshed and the switch is logged.
		/// </summary>
		private void btnEdit_Click(object sender, System.EventArgs e)
		{
            if (!this.myUserAuthentication.AccessRight.IsAccessible(AccessRightStringId.MSG2613.ToString(), this))
            {
                return;
            }
			try
			{
				this.myGSTCapitalGoods.Edit();
				this.myGSTCapitalGoods.GSTCapitalGoodsAction = GSTCapitalGoodsAction.Edit;
				WindowCaptionAdjustment();
				ButtonAdjustment();
				CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "", this.myGSTCapitalGoods.DocKey, 0, Localizer.GetString((GSTCapitalGoodsStringId.EditedGSTCapitalGoods), myUserAuthentication.LoginUserID, this.myGSTCapitalGoods.CapitalCode.ToString()), "");

			}
			catch (StandardApplicationException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// After a good save, a visible and checked save-and-new box swaps in a fresh record and
		/// focuses the code field. Otherwise the undo managers are reset to the saved state and the
		/// form closes. If no new record comes back, the form stays on the saved one.
		/// </summary>
		private void btnOK_Click(object sender, System.EventArgs e)
		{
			if (Save(SaveDocumentAction.Normal))
			{
				if (this.chkedtSaveNew.Checked && this.chkedtSaveNew.Visible)
				{
					GSTCapitalGoodsMaintainance newGSTCapitalGoods = myGSTCapitalGoodsCommand.AddNewMasterRow();
					if (newGSTCapitalGoods != null)
					{
						this.SetGSTCapitalGoods(newGSTCapitalGoods);
						this.FocusFirstControl();
					}
				}
				else
				{
					InitUndoManager();
					this.Close();
				}
			}
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

        /// <summary>
        /// View mode ignores the master undo item.
        /// </summary>
        private void iUndoMaster_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.View)
				return;

			myMasterRecordUndo.Undo();
		}

		private void sbtnUndo_Click(object sender, EventArgs e)
		{
			ExecuteWithPauseUndo(new MethodInvoker(Undo));
		}

		/// <summary>
		/// One click undoes a step on both detail and disposal managers when both have one. Parent
		/// rows left with no disposals are then collapsed. Column-changed handling is off during
		/// the undo and is switched back on in finally.
		/// </summary>
		private void Undo()
		{
			if (this.myGSTCapitalGoods == null || this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.View)
				return;

			this.gridViewDetail.BeginUpdate();
			this.myGSTCapitalGoods.DisableColumnChanged();
			try
			{
				if (myDetailRecordUndo.CanUndo)
				{
					myDetailRecordUndo.Undo();
				}

				if (this.myDisposalDetailRecordUndo.CanUndo)
				{
					this.myDisposalDetailRecordUndo.Undo();
				}

				for (int i = 0; i < this.gridViewDetail.DataRowCount; i++)
				{
					DataRow dr = this.gridViewDetail.GetDataRow(i);
					if (dr != null)
					{
						if (dr.GetChildRows("DisposalDetailRelation").Length == 0)
						{
							this.gridViewDetail.CollapseMasterRow(i, "DisposalDetailRelation");
						}
					}
				}
			}
			finally
			{
				this.myGSTCapitalGoods.EnableColumnChanged();
				this.gridViewDetail.EndUpdate();
			}
		}

        /// <summary>
        /// Only Edit or New may copy. The first selected key is used, and only if it is positive.
        /// The grid is detached during the import so it does not react to half-loaded data. Totals
        /// are recalculated with column-changed handling off, and then the detail view is
        /// reattached.
        /// </summary>
        private void barButtonItemCopyFromOtherGSTCapitalGoods_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			if (this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.Edit || this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.New)
			{
				using (FormGSTCapitalGoodsSearch frm = new FormGSTCapitalGoodsSearch(this.myDBSetting, this.myGSTCapitalGoodsCommand, false))
				{
					frm.Text = Localizer.GetString(GSTCapitalGoodsStringId.ShowMessage_SelectRecordToApply);
					frm.ShowDialog(this);
					if (frm.DialogResult == DialogResult.OK)
					{
						long srcDocKey = frm.SelectedDocKeys[0];
						if (srcDocKey > 0)
						{
							GSTCapitalGoodsMaintainance srcGSTCapitalGoods = this.myGSTCapitalGoods.GSTCapitalGoodsCommand.Edit(srcDocKey);
							this.gridViewDetail.BeginUpdate();
							this.gridControlDetail.DataSource = null;
							this.myGSTCapitalGoods.ImportFromDataSet(srcGSTCapitalGoods.GSTCapitalGoodsDataSet, true);
							this.myGSTCapitalGoods.DisableColumnChanged();
							this.myGSTCapitalGoods.RecalculateTotal();
							this.myGSTCapitalGoods.EnableColumnChanged();
							this.gridControlDetail.DataSource = this.myGSTCapitalGoods.DataViewDetail;
							this.gridViewDetail.EndUpdate();
						}
					}
				}
			}
		}

        /// <summary>
        /// Creates a new master row, copies this record's data set into it and opens it in its own
        /// entry form. If the new row cannot be made, the error is shown and no form opens.
        /// </summary>
        private void barButtonItem_CopyToANewGSTCapitalGoods_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			GSTCapitalGoodsMaintainance newGSTCapitalGoods;
			try
			{
				newGSTCapitalGoods = this.myGSTCapitalGoods.GSTCapitalGoodsCommand.AddNewMasterRow();
			}
			catch (Exception ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				newGSTCapitalGoods = null;
			}
			if (newGSTCapitalGoods != null)
			{
				newGSTCapitalGoods.ImportFromDataSet(this.myGSTCapitalGoods.GSTCapitalGoodsDataSet, true);
				FormGSTCapitalGoodsCmd.StartEntryForm(newGSTCapitalGoods, this.myDBSetting, this.myAllOtherFormDataTable);
			}
		}

		#endregion

		#region Dispose Form 

		/// <summary>
		/// Saves the checkbox setting however the form is closed, including through the Cancel
		/// button.
		/// </summary>
		private void FormGSTCapitalGoodsEntry_FormClosing(object sender, FormClosingEventArgs e)
		{
			SaveLocalSetting();
		}

		#endregion

		#region check box save new
		/// <summary>
		/// Saves on every change, so the setting is current even if the form is closed abnormally.
		/// </summary>
		private void chkedtSaveNew_CheckedChanged(object sender, System.EventArgs e)
		{
			SaveLocalSetting();
		}
		#endregion

		#region hot key

		/// <summary>
		/// The form has KeyPreview on, so these keys reach it before the focused control. Nothing
		/// happens in View mode. Plain Insert calls AddNewDetail directly and F3 clicks Save.
		/// Alt+Shift+Up and Down click the move buttons only while they are enabled and visible.
		/// Ctrl+Delete and Ctrl+Z do the same for Delete and Undo. Ctrl+Insert inserts above the
		/// focused row, and Ctrl+F opens the further-description editor.
		/// </summary>
		private void FormGSTCapitalGoodsEntry_KeyDown(object sender, KeyEventArgs e)
		{
			if (this.myGSTCapitalGoods == null)
				return;

			if (this.myGSTCapitalGoods.GSTCapitalGoodsAction != GSTCapitalGoodsAction.View)
			{
				if (e.Shift == false && e.Control == false && e.Alt == false)
				{
					if (e.KeyCode == Keys.Insert)
					{
						AddNewDetail();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F3)
					{
						this.sbtnSave.PerformClick();
						e.Handled = true;
						return;
					}
				}
				else if (e.Alt == true && e.Shift == true)
				{
					if (e.KeyCode == Keys.Up)
					{
						if (this.sbtnUp.Enabled && this.sbtnUp.Visible)
						{
							this.sbtnUp.PerformClick();
							e.Handled = true;
							return;
						}
					}
					else if (e.KeyCode == Keys.Down)
					{
						if (this.sbtnDown.Enabled && this.sbtnDown.Visible)
						{
							this.sbtnDown.PerformClick();
							e.Handled = true;
							return;
						}
					}
				}
				else if (e.Control == true)
				{
					if (e.KeyCode == Keys.Delete && this.sbtnDeleteDTL.Enabled && this.sbtnDeleteDTL.Visible)
					{
						this.sbtnDeleteDTL.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.Insert)
					{
						InsertDetailBeforeRow();
						this.gridControlDetail.Focus();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.Z && this.sbtnUndo.Enabled && this.sbtnUndo.Visible)
					{
						this.sbtnUndo.PerformClick();
						e.Handled = true;
						return;
					}
					else if (e.KeyCode == Keys.F)
					{
						repositoryItemButtonEdit_longDescription_ButtonPressed(repositoryItemButtonEdit_longDescription, null);
						e.Handled = true;
						return;
					}
				}
			}
		}

		#endregion

		#endregion

		#region GridEvent

		/// <summary>
		/// Opens the rich text editor on the FurtherDescription column of the focused line. The row
		/// is given by its data-source index, since the view's handle depends on sorting. In View
		/// mode the editor opens read-only.
		/// </summary>
		private void repositoryItemButtonEdit_longDescription_ButtonPressed(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
		{
			bool allowEdit = true;
			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewDetail);
			int dataSourceIndex = this.gridViewDetail.GetDataSourceRowIndex(this.gridViewDetail.FocusedRowHandle);
			if (this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.View)
			{
				allowEdit = false;
			}

			using (FormRichTextEditor frm = new FormRichTextEditor(this.myDBSetting, this.myGSTCapitalGoods.DataTableDetail, dataSourceIndex, "FurtherDescription", Localizer.GetString(GSTCapitalGoodsStringId.FurtherDescription), allowEdit))
			{
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Selects all rows in the open disposal view if there is one, otherwise all detail lines,
		/// and then returns focus to the grid.
		/// </summary>
		private void sbtnSelectAll_Click(object sender, System.EventArgs e)
		{
			GridView gridView = (GridView)gridViewDetail.GetDetailView(this.gridViewDetail.FocusedRowHandle, 0);
			if (gridView != null)
				gridView.SelectAll();
			else
				gridViewDetail.SelectAll();

			this.gridControlDetail.Focus();
		}

		#region DetailOL

		private void gridViewDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
		{
			SetCapitalGoodsScheduleDtlControl();
		}

		/// <summary>
		/// Commits pending edits, then sets column editing by action. Edit and New allow every
		/// column. View allows only FurtherDescription, so its button can still open the read-only
		/// editor. The row buttons are refreshed, and the schedule date may then lock the incurred
		/// date, amount and tax of the focused line.
		/// </summary>
		private void gridViewDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			if (this.myGSTCapitalGoods == null)
				return;

			CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewDetail);

			if (this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.Edit || this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.New)
			{
				foreach (DevExpress.XtraGrid.Columns.GridColumn gridColumn in this.gridViewDetail.Columns)
				{
					gridColumn.OptionsColumn.AllowEdit = true;
				}
			}
			else
			{
				foreach (DevExpress.XtraGrid.Columns.GridColumn gridColumn in this.gridViewDetail.Columns)
				{
					gridColumn.OptionsColumn.AllowEdit = (gridColumn == colFurtherDescription);
				}
			}

			bool isView = this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.View;
			bool hasRow = this.gridViewDetail.RowCount > 0;
			this.sbtnInsertBefore.Enabled = hasRow && !isView;
			this.sbtnDeleteDTL.Enabled = hasRow && !isView;
			this.sbtnUp.Enabled = hasRow && !isView;
			this.sbtnDown.Enabled = hasRow && !isView;
			this.sbtnSelectAll.Enabled = (!isView) & hasRow;
			SetCapitalGoodsScheduleDtlControl();

		}

		#endregion

        #region DetailDisposalOL

        private void gridViewDisposalDetail_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            SetCapitalGoodsScheduleDisposalDtlControl();
        }

        /// <summary>
        /// In Edit or New only the disposal date and lost flag are editable; amount and tax come
        /// from the disposal dialog. The buttons follow the main view's row count, and the schedule
        /// date may then lock the two editable columns.
        /// </summary>
        private void gridViewDisposalDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (this.myGSTCapitalGoods == null)
                return;

            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridViewDetail);

            if (this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.Edit || this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.New)
            {
                foreach (DevExpress.XtraGrid.Columns.GridColumn gridColumn in this.gridViewDisposalDetail.Columns)
                {
                    if (gridColumn == this.colDtlDisposalDate || gridColumn == this.colDtlIsLost)
                    {
                        gridColumn.OptionsColumn.AllowEdit = true;
                    }
                    else
                    {
                        gridColumn.OptionsColumn.AllowEdit = false;
                    }
                }
            }
            else
            {
                foreach (DevExpress.XtraGrid.Columns.GridColumn gridColumn in this.gridViewDisposalDetail.Columns)
                {
                    gridColumn.OptionsColumn.AllowEdit = false;
                }
            }

            bool isView = this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.View;
            bool hasRow = this.gridViewDetail.RowCount > 0;
			this.sbtnInsertBefore.Enabled = hasRow && !isView;
            this.sbtnDeleteDTL.Enabled = hasRow && !isView;
            this.sbtnUp.Enabled = hasRow && !isView;
            this.sbtnDown.Enabled = hasRow && !isView;
            this.sbtnSelectAll.Enabled = (!isView) & hasRow;
            SetCapitalGoodsScheduleDisposalDtlControl();
        }
        #endregion

        #region SetCapitalGoodsScheduleDtlControl

        /// <summary>
        /// Enables the incurred date, amount and tax columns, then locks all three when the focused
        /// row's incurred date is on or before the latest schedule date. For example, a line
        /// incurred one day after that date stays editable, while a line incurred on that date is
        /// locked. With no focused row or no schedule date, the columns stay enabled.
        /// </summary>
        private void SetCapitalGoodsScheduleDtlControl()
        {
            if (this.myGSTCapitalGoods == null) return;

            if (this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.View) return;

            this.colIncurredDate.OptionsColumn.AllowEdit = true;
            this.colAmount.OptionsColumn.AllowEdit = true;
            this.colTax.OptionsColumn.AllowEdit = true;

            ColumnView gridView = (ColumnView)this.gridControlDetail.FocusedView;

            int rowHandle = gridView.FocusedRowHandle;

            DataRow dr = gridView.GetDataRow(rowHandle);

            if (dr == null) return;

            // Get MaxDate from CapitalGoodsSchedule
            object ret = this.myGSTCapitalGoodsCommand.GetCapitalGoodsScheduleMaxDate(this.myGSTCapitalGoods.DocKey);

            if (ret == null) return;

            DateTime dateTime = Convert.ToDateTime(ret);

            this.colIncurredDate.OptionsColumn.AllowEdit = Convert.ToDateTime(dr["IncurredDate"]) > dateTime;
            this.colAmount.OptionsColumn.AllowEdit = Convert.ToDateTime(dr["IncurredDate"]) > dateTime;
            this.colTax.OptionsColumn.AllowEdit = Convert.ToDateTime(dr["IncurredDate"]) > dateTime;
        }
        #endregion

        #region SetCapitalGoodsScheduleDisposalDtlControl
        /// <summary>
        /// Same pattern for disposals: the date and lost columns lock when the row's disposal date
        /// is on or before the latest schedule date. A row with no disposal date keeps both columns
        /// enabled.
        /// </summary>
        private void SetCapitalGoodsScheduleDisposalDtlControl()
        {
            if (this.myGSTCapitalGoods == null) return;

            if (this.myGSTCapitalGoods.GSTCapitalGoodsAction == GSTCapitalGoodsAction.View) return;

            this.colDtlDisposalDate.OptionsColumn.AllowEdit = true;
            this.colDtlIsLost.OptionsColumn.AllowEdit = true;

            ColumnView gridView = (ColumnView)this.gridControlDetail.FocusedView;

            int rowHandle = gridView.FocusedRowHandle;

            DataRow dr = gridView.GetDataRow(rowHandle);

            if (dr == null) return;

            // Get MaxDate from CapitalGoodsSchedule
            object ret = this.myGSTCapitalGoodsCommand.GetCapitalGoodsScheduleMaxDate(this.myGSTCapitalGoods.DocKey);

            if (ret == null) return;

            DateTime dateTime = Convert.ToDateTime(ret);

            if (dr["DisposalDate"] != DBNull.Value)
            {
                DateTime disposalDate = Convert.ToDateTime(dr["DisposalDate"]);
                this.colDtlDisposalDate.OptionsColumn.AllowEdit = disposalDate > dateTime;
                this.colDtlIsLost.OptionsColumn.AllowEdit = disposalDate > dateTime;
            }
        }
        #endregion

        #endregion

        private void luedtIntervalType_EditValueChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Clearing CellButtonRect hides the expand button on lines that have no disposals, so only
		/// lines with children show one.
		/// </summary>
		private void gridViewDetail_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			GridView view = sender as GridView;
			DataRow dr = view.GetDataRow(e.RowHandle);
			if (dr == null) return;

			if (dr.GetChildRows("DisposalDetailRelation").Length == 0)
			{
				(e.Cell as GridCellInfo).CellButtonRect = Rectangle.Empty;
			}

		}

		/// <summary>
		/// The designer's container owns the components created with it, such as the bar manager
		/// and the image list, and disposes them here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// The designer-built layout. The grid's level tree places gridViewDisposalDetail under the
		/// main view through DisposalDetailRelation. Both IsLost check editors store "T" and "F",
		/// with null shown as unchecked. Both views sort on their hidden Seq column. The Save
		/// button is wired to btnOK_Click, Cancel is the form's cancel button, and KeyPreview is
		/// turned on.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGSTCapitalGoodsEntry));
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
			this.gridViewDisposalDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDtlDisposalDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDtlIsLost = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.colDtlAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDtlTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDtlSeq = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gridControlDetail = new DevExpress.XtraGrid.GridControl();
			this.gridViewDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colFurtherDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemButtonEdit_longDescription = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
			this.colIncurredDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTax = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSeq = new DevExpress.XtraGrid.Columns.GridColumn();
			this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.iUndoMaster = new DevExpress.XtraBars.BarButtonItem();
			this.barSubItem2 = new DevExpress.XtraBars.BarSubItem();
			this.bbiCopyFrom = new DevExpress.XtraBars.BarButtonItem();
			this.bbiCopyTo = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.panelHeader = new DevExpress.XtraEditors.PanelControl();
			this.chkIsLost = new DevExpress.XtraEditors.CheckEdit();
			this.luedtIntervalType = new DevExpress.XtraEditors.LookUpEdit();
			this.label8 = new System.Windows.Forms.Label();
			this.dateEdit_CommenceDate = new DevExpress.XtraEditors.DateEdit();
			this.label7 = new System.Windows.Forms.Label();
			this.dateEdit_DisposalDate = new DevExpress.XtraEditors.DateEdit();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.textEdit_Description = new DevExpress.XtraEditors.TextEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.textEdit_CapitalCode = new DevExpress.XtraEditors.TextEdit();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.panelBottom = new DevExpress.XtraEditors.PanelControl();
			this.panelView = new DevExpress.XtraEditors.PanelControl();
			this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
			this.panelOK = new DevExpress.XtraEditors.PanelControl();
			this.sbtnSave = new DevExpress.XtraEditors.SimpleButton();
			this.panelCancel = new DevExpress.XtraEditors.PanelControl();
			this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
			this.chkedtSaveNew = new DevExpress.XtraEditors.CheckEdit();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.tabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.tabPageMain = new DevExpress.XtraTab.XtraTabPage();
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnDisposal = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnInsertBefore = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnDown = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnUp = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnAddDTL = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnDeleteDTL = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnUndo = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnSelectAll = new DevExpress.XtraEditors.SimpleButton();
			this.panelFooter_Parent = new DevExpress.XtraEditors.PanelControl();
			this.panelFooter_Right = new DevExpress.XtraEditors.PanelControl();
			this.panelNetTotal = new DevExpress.XtraEditors.PanelControl();
			this.labelTotalTax = new System.Windows.Forms.Label();
			this.calcEditTotalTax = new DevExpress.XtraEditors.CalcEdit();
			this.labelTotalAmount = new System.Windows.Forms.Label();
			this.calcEditTotalAmount = new DevExpress.XtraEditors.CalcEdit();
			this.TabPageFurther = new DevExpress.XtraTab.XtraTabPage();
			this.memoEditFurtherDescription = new CYDETOR.Controls.MemoEdit();
			this.popupControlContainer1 = new DevExpress.XtraBars.PopupControlContainer(this.components);
			this.popupControlContainer2 = new DevExpress.XtraBars.PopupControlContainer(this.components);
			this.tabPageDocLink = new DevExpress.XtraTab.XtraTabPage();
			this.externalLinkBox1 = new CYDETOR.Controls.ExternalLinkBox();
			((System.ComponentModel.ISupportInitialize)(this.gridViewDisposalDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_longDescription)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
			this.panelHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkIsLost.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtIntervalType.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit_CommenceDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit_CommenceDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit_DisposalDate.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit_DisposalDate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_Description.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_CapitalCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBottom)).BeginInit();
			this.panelBottom.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelView)).BeginInit();
			this.panelView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelOK)).BeginInit();
			this.panelOK.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelCancel)).BeginInit();
			this.panelCancel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkedtSaveNew.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
			this.tabControl1.SuspendLayout();
			this.tabPageMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelFooter_Parent)).BeginInit();
			this.panelFooter_Parent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelFooter_Right)).BeginInit();
			this.panelFooter_Right.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.panelNetTotal)).BeginInit();
			this.panelNetTotal.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.calcEditTotalTax.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.calcEditTotalAmount.Properties)).BeginInit();
			this.TabPageFurther.SuspendLayout();
			this.memoEditFurtherDescription.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupControlContainer2)).BeginInit();
			this.tabPageDocLink.SuspendLayout();
			this.SuspendLayout();
			// 
			// gridViewDisposalDetail
			// 
			this.gridViewDisposalDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colDtlDisposalDate,
			this.colDtlIsLost,
			this.colDtlAmount,
			this.colDtlTax,
			this.colDtlSeq});
			this.gridViewDisposalDetail.GridControl = this.gridControlDetail;
			this.gridViewDisposalDetail.Name = "gridViewDisposalDetail";
			this.gridViewDisposalDetail.OptionsCustomization.AllowFilter = false;
			this.gridViewDisposalDetail.OptionsCustomization.AllowGroup = false;
			this.gridViewDisposalDetail.OptionsCustomization.AllowSort = false;
			this.gridViewDisposalDetail.OptionsSelection.InvertSelection = true;
			this.gridViewDisposalDetail.OptionsSelection.MultiSelect = true;
			this.gridViewDisposalDetail.OptionsView.ShowGroupPanel = false;
			this.gridViewDisposalDetail.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDtlSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridViewDisposalDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewDisposalDetail_FocusedRowChanged);
			this.gridViewDisposalDetail.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewDisposalDetail_FocusedColumnChanged);
			// 
			// colDtlDisposalDate
			// 
			resources.ApplyResources(this.colDtlDisposalDate, "colDtlDisposalDate");
			this.colDtlDisposalDate.FieldName = "DisposalDate";
			this.colDtlDisposalDate.Name = "colDtlDisposalDate";
			// 
			// colDtlIsLost
			// 
			resources.ApplyResources(this.colDtlIsLost, "colDtlIsLost");
			this.colDtlIsLost.ColumnEdit = this.repositoryItemCheckEdit1;
			this.colDtlIsLost.FieldName = "IsLost";
			this.colDtlIsLost.Name = "colDtlIsLost";
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.repositoryItemCheckEdit1.ValueChecked = "T";
			this.repositoryItemCheckEdit1.ValueUnchecked = "F";
			// 
			// colDtlAmount
			// 
			resources.ApplyResources(this.colDtlAmount, "colDtlAmount");
			this.colDtlAmount.FieldName = "Amount";
			this.colDtlAmount.Name = "colDtlAmount";
			this.colDtlAmount.OptionsColumn.AllowEdit = false;
			// 
			// colDtlTax
			// 
			resources.ApplyResources(this.colDtlTax, "colDtlTax");
			this.colDtlTax.FieldName = "Tax";
			this.colDtlTax.Name = "colDtlTax";
			this.colDtlTax.OptionsColumn.AllowEdit = false;
			// 
			// colDtlSeq
			// 
			resources.ApplyResources(this.colDtlSeq, "colDtlSeq");
			this.colDtlSeq.FieldName = "Seq";
			this.colDtlSeq.Name = "colDtlSeq";
			this.colDtlSeq.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// gridControlDetail
			// 
			resources.ApplyResources(this.gridControlDetail, "gridControlDetail");
			this.gridControlDetail.EmbeddedNavigator.Buttons.Append.Enabled = false;
			this.gridControlDetail.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControlDetail.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
			this.gridControlDetail.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControlDetail.EmbeddedNavigator.Buttons.Edit.Enabled = false;
			this.gridControlDetail.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControlDetail.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
			this.gridControlDetail.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControlDetail.EmbeddedNavigator.Buttons.Remove.Enabled = false;
			this.gridControlDetail.EmbeddedNavigator.Buttons.Remove.Visible = false;
			gridLevelNode1.LevelTemplate = this.gridViewDisposalDetail;
			gridLevelNode1.RelationName = "DisposalDetailRelation";
			this.gridControlDetail.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
			gridLevelNode1});
			this.gridControlDetail.MainView = this.gridViewDetail;
			this.gridControlDetail.Name = "gridControlDetail";
			this.gridControlDetail.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
			this.repositoryItemButtonEdit_longDescription,
			this.repositoryItemCheckEdit1});
			this.gridControlDetail.UseEmbeddedNavigator = true;
			this.gridControlDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridViewDetail,
			this.gridViewDisposalDetail});
			// 
			// gridViewDetail
			// 
			this.gridViewDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colDescription,
			this.colFurtherDescription,
			this.colIncurredDate,
			this.colAmount,
			this.colTax,
			this.colSeq});
			this.gridViewDetail.CustomizationFormBounds = new System.Drawing.Rectangle(621, 508, 208, 156);
			this.gridViewDetail.GridControl = this.gridControlDetail;
			this.gridViewDetail.IndicatorWidth = 5;
			this.gridViewDetail.Name = "gridViewDetail";
			this.gridViewDetail.OptionsCustomization.AllowFilter = false;
			this.gridViewDetail.OptionsCustomization.AllowGroup = false;
			this.gridViewDetail.OptionsCustomization.AllowSort = false;
			this.gridViewDetail.OptionsSelection.InvertSelection = true;
			this.gridViewDetail.OptionsSelection.MultiSelect = true;
			this.gridViewDetail.OptionsView.ShowGroupPanel = false;
			this.gridViewDetail.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
			new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSeq, DevExpress.Data.ColumnSortOrder.Ascending)});
			this.gridViewDetail.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridViewDetail_CustomDrawCell);
			this.gridViewDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridViewDetail_FocusedRowChanged);
			this.gridViewDetail.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gridViewDetail_FocusedColumnChanged);
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			// 
			// colFurtherDescription
			// 
			resources.ApplyResources(this.colFurtherDescription, "colFurtherDescription");
			this.colFurtherDescription.ColumnEdit = this.repositoryItemButtonEdit_longDescription;
			this.colFurtherDescription.DisplayFormat.FormatString = "BLOB";
			this.colFurtherDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.colFurtherDescription.FieldName = "FurtherDescription";
			this.colFurtherDescription.Name = "colFurtherDescription";
			// 
			// repositoryItemButtonEdit_longDescription
			// 
			resources.ApplyResources(this.repositoryItemButtonEdit_longDescription, "repositoryItemButtonEdit_longDescription");
			this.repositoryItemButtonEdit_longDescription.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons"))), resources.GetString("repositoryItemButtonEdit_longDescription.Buttons1"), ((int)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons2"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons3"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons4"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons5"))), ((DevExpress.XtraEditors.ImageLocation)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons6"))), ((System.Drawing.Image)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons7"))), new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, resources.GetString("repositoryItemButtonEdit_longDescription.Buttons8"), resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons9"), ((DevExpress.Utils.SuperToolTip)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons10"))), ((bool)(resources.GetObject("repositoryItemButtonEdit_longDescription.Buttons11"))))});
			this.repositoryItemButtonEdit_longDescription.DisplayFormat.FormatString = "BLOB";
			this.repositoryItemButtonEdit_longDescription.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
			this.repositoryItemButtonEdit_longDescription.Name = "repositoryItemButtonEdit_longDescription";
			this.repositoryItemButtonEdit_longDescription.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
			this.repositoryItemButtonEdit_longDescription.ButtonPressed += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit_longDescription_ButtonPressed);
			// 
			// colIncurredDate
			// 
			resources.ApplyResources(this.colIncurredDate, "colIncurredDate");
			this.colIncurredDate.FieldName = "IncurredDate";
			this.colIncurredDate.Name = "colIncurredDate";
			// 
			// colAmount
			// 
			resources.ApplyResources(this.colAmount, "colAmount");
			this.colAmount.FieldName = "Amount";
			this.colAmount.Name = "colAmount";
			// 
			// colTax
			// 
			resources.ApplyResources(this.colTax, "colTax");
			this.colTax.FieldName = "Tax";
			this.colTax.Name = "colTax";
			// 
			// colSeq
			// 
			resources.ApplyResources(this.colSeq, "colSeq");
			this.colSeq.FieldName = "Seq";
			this.colSeq.Name = "colSeq";
			this.colSeq.OptionsColumn.ShowInCustomizationForm = false;
			// 
			// barManager1
			// 
			this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
			this.bar1});
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
			this.barSubItem1,
			this.barSubItem2,
			this.iUndoMaster,
			this.bbiCopyFrom,
			this.bbiCopyTo});
			this.barManager1.MainMenu = this.bar1;
			this.barManager1.MaxItemId = 5;
			// 
			// bar1
			// 
			this.bar1.BarName = "Custom 1";
			this.bar1.DockCol = 0;
			this.bar1.DockRow = 0;
			this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
			this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1),
			new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem2)});
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 0;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.iUndoMaster)});
			this.barSubItem1.Name = "barSubItem1";
			// 
			// iUndoMaster
			// 
			resources.ApplyResources(this.iUndoMaster, "iUndoMaster");
			this.iUndoMaster.Id = 2;
			this.iUndoMaster.Name = "iUndoMaster";
			this.iUndoMaster.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.iUndoMaster_ItemClick);
			// 
			// barSubItem2
			// 
			resources.ApplyResources(this.barSubItem2, "barSubItem2");
			this.barSubItem2.Id = 1;
			this.barSubItem2.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyFrom),
			new DevExpress.XtraBars.LinkPersistInfo(this.bbiCopyTo)});
			this.barSubItem2.Name = "barSubItem2";
			// 
			// bbiCopyFrom
			// 
			resources.ApplyResources(this.bbiCopyFrom, "bbiCopyFrom");
			this.bbiCopyFrom.Id = 3;
			this.bbiCopyFrom.Name = "bbiCopyFrom";
			this.bbiCopyFrom.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemCopyFromOtherGSTCapitalGoods_ItemClick);
			// 
			// bbiCopyTo
			// 
			resources.ApplyResources(this.bbiCopyTo, "bbiCopyTo");
			this.bbiCopyTo.Id = 4;
			this.bbiCopyTo.Name = "bbiCopyTo";
			this.bbiCopyTo.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem_CopyToANewGSTCapitalGoods_ItemClick);
			// 
			// barDockControlTop
			// 
			this.barDockControlTop.CausesValidation = false;
			resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
			// 
			// barDockControlBottom
			// 
			this.barDockControlBottom.CausesValidation = false;
			resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
			// 
			// barDockControlLeft
			// 
			this.barDockControlLeft.CausesValidation = false;
			resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
			// 
			// barDockControlRight
			// 
			this.barDockControlRight.CausesValidation = false;
			resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
			// 
			// panelHeader
			// 
			this.panelHeader.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelHeader.Controls.Add(this.chkIsLost);
			this.panelHeader.Controls.Add(this.luedtIntervalType);
			this.panelHeader.Controls.Add(this.label8);
			this.panelHeader.Controls.Add(this.dateEdit_CommenceDate);
			this.panelHeader.Controls.Add(this.label7);
			this.panelHeader.Controls.Add(this.dateEdit_DisposalDate);
			this.panelHeader.Controls.Add(this.label6);
			this.panelHeader.Controls.Add(this.label4);
			this.panelHeader.Controls.Add(this.textEdit_Description);
			this.panelHeader.Controls.Add(this.label1);
			this.panelHeader.Controls.Add(this.label5);
			this.panelHeader.Controls.Add(this.textEdit_CapitalCode);
			resources.ApplyResources(this.panelHeader, "panelHeader");
			this.panelHeader.Name = "panelHeader";
			// 
			// chkIsLost
			// 
			resources.ApplyResources(this.chkIsLost, "chkIsLost");
			this.chkIsLost.MenuManager = this.barManager1;
			this.chkIsLost.Name = "chkIsLost";
			this.chkIsLost.Properties.Caption = resources.GetString("chkIsLost.Properties.Caption");
			this.chkIsLost.Properties.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
			this.chkIsLost.Properties.ValueChecked = "T";
			this.chkIsLost.Properties.ValueUnchecked = "F";
			// 
			// luedtIntervalType
			// 
			resources.ApplyResources(this.luedtIntervalType, "luedtIntervalType");
			this.luedtIntervalType.Name = "luedtIntervalType";
			this.luedtIntervalType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("luedtIntervalType.Properties.Buttons"))))});
			this.luedtIntervalType.EditValueChanged += new System.EventHandler(this.luedtIntervalType_EditValueChanged);
			// 
			// label8
			// 
			resources.ApplyResources(this.label8, "label8");
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.ForeColor = System.Drawing.Color.Blue;
			this.label8.Name = "label8";
			// 
			// dateEdit_CommenceDate
			// 
			resources.ApplyResources(this.dateEdit_CommenceDate, "dateEdit_CommenceDate");
			this.dateEdit_CommenceDate.Name = "dateEdit_CommenceDate";
			this.dateEdit_CommenceDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.dateEdit_CommenceDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit_CommenceDate.Properties.Buttons"))))});
			this.dateEdit_CommenceDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit_CommenceDate.Properties.CalendarTimeProperties.Buttons"))))});
			this.dateEdit_CommenceDate.Properties.MaxValue = new System.DateTime(9999, 12, 31, 0, 0, 0, 0);
			this.dateEdit_CommenceDate.Properties.MinValue = new System.DateTime(1973, 1, 1, 0, 0, 0, 0);
			// 
			// label7
			// 
			resources.ApplyResources(this.label7, "label7");
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Name = "label7";
			// 
			// dateEdit_DisposalDate
			// 
			resources.ApplyResources(this.dateEdit_DisposalDate, "dateEdit_DisposalDate");
			this.dateEdit_DisposalDate.Name = "dateEdit_DisposalDate";
			this.dateEdit_DisposalDate.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
			this.dateEdit_DisposalDate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit_DisposalDate.Properties.Buttons"))))});
			this.dateEdit_DisposalDate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
			new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit_DisposalDate.Properties.CalendarTimeProperties.Buttons"))))});
			this.dateEdit_DisposalDate.Properties.MaxValue = new System.DateTime(9999, 12, 31, 0, 0, 0, 0);
			this.dateEdit_DisposalDate.Properties.MinValue = new System.DateTime(1973, 1, 1, 0, 0, 0, 0);
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Name = "label6";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Name = "label4";
			// 
			// textEdit_Description
			// 
			resources.ApplyResources(this.textEdit_Description, "textEdit_Description");
			this.textEdit_Description.Name = "textEdit_Description";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Name = "label5";
			// 
			// textEdit_CapitalCode
			// 
			resources.ApplyResources(this.textEdit_CapitalCode, "textEdit_CapitalCode");
			this.textEdit_CapitalCode.Name = "textEdit_CapitalCode";
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
			this.imageList1.Images.SetKeyName(0, "");
			this.imageList1.Images.SetKeyName(1, "");
			this.imageList1.Images.SetKeyName(2, "");
			this.imageList1.Images.SetKeyName(3, "");
			this.imageList1.Images.SetKeyName(4, "");
			this.imageList1.Images.SetKeyName(5, "");
			this.imageList1.Images.SetKeyName(6, "");
			// 
			// panelBottom
			// 
			this.panelBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelBottom.Controls.Add(this.panelView);
			this.panelBottom.Controls.Add(this.panelOK);
			this.panelBottom.Controls.Add(this.panelCancel);
			this.panelBottom.Controls.Add(this.chkedtSaveNew);
			resources.ApplyResources(this.panelBottom, "panelBottom");
			this.panelBottom.Name = "panelBottom";
			// 
			// panelView
			// 
			this.panelView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelView.Controls.Add(this.btnEdit);
			resources.ApplyResources(this.panelView, "panelView");
			this.panelView.Name = "panelView";
			// 
			// btnEdit
			// 
			resources.ApplyResources(this.btnEdit, "btnEdit");
			this.btnEdit.Name = "btnEdit";
			this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
			// 
			// panelOK
			// 
			this.panelOK.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelOK.Controls.Add(this.sbtnSave);
			resources.ApplyResources(this.panelOK, "panelOK");
			this.panelOK.Name = "panelOK";
			// 
			// sbtnSave
			// 
			resources.ApplyResources(this.sbtnSave, "sbtnSave");
			this.sbtnSave.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.sbtnSave.Name = "sbtnSave";
			this.sbtnSave.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// panelCancel
			// 
			this.panelCancel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCancel.Controls.Add(this.btnCancel);
			resources.ApplyResources(this.panelCancel, "panelCancel");
			this.panelCancel.Name = "panelCancel";
			// 
			// btnCancel
			// 
			resources.ApplyResources(this.btnCancel, "btnCancel");
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// chkedtSaveNew
			// 
			resources.ApplyResources(this.chkedtSaveNew, "chkedtSaveNew");
			this.chkedtSaveNew.Name = "chkedtSaveNew";
			this.chkedtSaveNew.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("chkedtSaveNew.Properties.Appearance.BackColor")));
			this.chkedtSaveNew.Properties.Appearance.Options.UseBackColor = true;
			this.chkedtSaveNew.Properties.Caption = resources.GetString("chkedtSaveNew.Properties.Caption");
			this.chkedtSaveNew.CheckedChanged += new System.EventHandler(this.chkedtSaveNew_CheckedChanged);
			// 
			// panelControl1
			// 
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.tabControl1);
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Name = "panelControl1";
			// 
			// tabControl1
			// 
			resources.ApplyResources(this.tabControl1, "tabControl1");
			this.tabControl1.Name = "tabControl1";
			this.tabControl1.SelectedTabPage = this.tabPageMain;
			this.tabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
			this.tabPageMain,
			this.TabPageFurther,
			this.tabPageDocLink});
			// 
			// tabPageMain
			// 
			this.tabPageMain.Appearance.PageClient.BackColor = ((System.Drawing.Color)(resources.GetObject("tabPageMain.Appearance.PageClient.BackColor")));
			this.tabPageMain.Appearance.PageClient.Options.UseBackColor = true;
			this.tabPageMain.Controls.Add(this.gridControlDetail);
			this.tabPageMain.Controls.Add(this.panel1);
			this.tabPageMain.Controls.Add(this.panelFooter_Parent);
			this.tabPageMain.Name = "tabPageMain";
			resources.ApplyResources(this.tabPageMain, "tabPageMain");
			// 
			// panel1
			// 
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.sbtnDisposal);
			this.panel1.Controls.Add(this.sbtnInsertBefore);
			this.panel1.Controls.Add(this.sbtnDown);
			this.panel1.Controls.Add(this.sbtnUp);
			this.panel1.Controls.Add(this.sbtnAddDTL);
			this.panel1.Controls.Add(this.sbtnDeleteDTL);
			this.panel1.Controls.Add(this.sbtnUndo);
			this.panel1.Controls.Add(this.sbtnSelectAll);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// sbtnDisposal
			// 
			resources.ApplyResources(this.sbtnDisposal, "sbtnDisposal");
			this.sbtnDisposal.Name = "sbtnDisposal";
			this.sbtnDisposal.Click += new System.EventHandler(this.sbtnDisposal_Click);
			// 
			// sbtnInsertBefore
			// 
			this.sbtnInsertBefore.Image = ((System.Drawing.Image)(resources.GetObject("sbtnInsertBefore.Image")));
			this.sbtnInsertBefore.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			resources.ApplyResources(this.sbtnInsertBefore, "sbtnInsertBefore");
			this.sbtnInsertBefore.Name = "sbtnInsertBefore";
			this.sbtnInsertBefore.TabStop = false;
			this.sbtnInsertBefore.Click += new System.EventHandler(this.simpleButtonInsertB4_Click);
			// 
			// sbtnDown
			// 
			this.sbtnDown.Image = ((System.Drawing.Image)(resources.GetObject("sbtnDown.Image")));
			this.sbtnDown.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			resources.ApplyResources(this.sbtnDown, "sbtnDown");
			this.sbtnDown.Name = "sbtnDown";
			this.sbtnDown.TabStop = false;
			this.sbtnDown.Click += new System.EventHandler(this.sbtnDown_Click);
			// 
			// sbtnUp
			// 
			this.sbtnUp.Image = ((System.Drawing.Image)(resources.GetObject("sbtnUp.Image")));
			this.sbtnUp.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			resources.ApplyResources(this.sbtnUp, "sbtnUp");
			this.sbtnUp.Name = "sbtnUp";
			this.sbtnUp.TabStop = false;
			this.sbtnUp.Click += new System.EventHandler(this.sbtnUp_Click);
			// 
			// sbtnAddDTL
			// 
			this.sbtnAddDTL.ImageIndex = 0;
			this.sbtnAddDTL.ImageList = this.imageList1;
			this.sbtnAddDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			resources.ApplyResources(this.sbtnAddDTL, "sbtnAddDTL");
			this.sbtnAddDTL.Name = "sbtnAddDTL";
			this.sbtnAddDTL.TabStop = false;
			this.sbtnAddDTL.Click += new System.EventHandler(this.sbtnAddDTL_Click);
			// 
			// sbtnDeleteDTL
			// 
			this.sbtnDeleteDTL.ImageIndex = 1;
			this.sbtnDeleteDTL.ImageList = this.imageList1;
			this.sbtnDeleteDTL.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			resources.ApplyResources(this.sbtnDeleteDTL, "sbtnDeleteDTL");
			this.sbtnDeleteDTL.Name = "sbtnDeleteDTL";
			this.sbtnDeleteDTL.TabStop = false;
			this.sbtnDeleteDTL.Click += new System.EventHandler(this.sbtnDeleteDTL_Click);
			// 
			// sbtnUndo
			// 
			this.sbtnUndo.ImageIndex = 3;
			this.sbtnUndo.ImageList = this.imageList1;
			this.sbtnUndo.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			resources.ApplyResources(this.sbtnUndo, "sbtnUndo");
			this.sbtnUndo.Name = "sbtnUndo";
			this.sbtnUndo.TabStop = false;
			this.sbtnUndo.Click += new System.EventHandler(this.sbtnUndo_Click);
			// 
			// sbtnSelectAll
			// 
			this.sbtnSelectAll.ImageIndex = 4;
			this.sbtnSelectAll.ImageList = this.imageList1;
			this.sbtnSelectAll.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
			resources.ApplyResources(this.sbtnSelectAll, "sbtnSelectAll");
			this.sbtnSelectAll.Name = "sbtnSelectAll";
			this.sbtnSelectAll.TabStop = false;
			this.sbtnSelectAll.Click += new System.EventHandler(this.sbtnSelectAll_Click);
			// 
			// panelFooter_Parent
			// 
			this.panelFooter_Parent.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFooter_Parent.Controls.Add(this.panelFooter_Right);
			resources.ApplyResources(this.panelFooter_Parent, "panelFooter_Parent");
			this.panelFooter_Parent.Name = "panelFooter_Parent";
			// 
			// panelFooter_Right
			// 
			this.panelFooter_Right.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelFooter_Right.Controls.Add(this.panelNetTotal);
			resources.ApplyResources(this.panelFooter_Right, "panelFooter_Right");
			this.panelFooter_Right.Name = "panelFooter_Right";
			// 
			// panelNetTotal
			// 
			this.panelNetTotal.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelNetTotal.Controls.Add(this.labelTotalTax);
			this.panelNetTotal.Controls.Add(this.calcEditTotalTax);
			this.panelNetTotal.Controls.Add(this.labelTotalAmount);
			this.panelNetTotal.Controls.Add(this.calcEditTotalAmount);
			resources.ApplyResources(this.panelNetTotal, "panelNetTotal");
			this.panelNetTotal.Name = "panelNetTotal";
			// 
			// labelTotalTax
			// 
			resources.ApplyResources(this.labelTotalTax, "labelTotalTax");
			this.labelTotalTax.BackColor = System.Drawing.Color.Transparent;
			this.labelTotalTax.Name = "labelTotalTax";
			// 
			// calcEditTotalTax
			// 
			resources.ApplyResources(this.calcEditTotalTax, "calcEditTotalTax");
			this.calcEditTotalTax.Name = "calcEditTotalTax";
			this.calcEditTotalTax.Properties.ReadOnly = true;
			// 
			// labelTotalAmount
			// 
			resources.ApplyResources(this.labelTotalAmount, "labelTotalAmount");
			this.labelTotalAmount.BackColor = System.Drawing.Color.Transparent;
			this.labelTotalAmount.Name = "labelTotalAmount";
			// 
			// calcEditTotalAmount
			// 
			resources.ApplyResources(this.calcEditTotalAmount, "calcEditTotalAmount");
			this.calcEditTotalAmount.Name = "calcEditTotalAmount";
			this.calcEditTotalAmount.Properties.ReadOnly = true;
			// 
			// TabPageFurther
			// 
			this.TabPageFurther.Controls.Add(this.memoEditFurtherDescription);
			this.TabPageFurther.Name = "TabPageFurther";
			resources.ApplyResources(this.TabPageFurther, "TabPageFurther");
			// 
			// memoEditFurtherDescription
			// 
			this.memoEditFurtherDescription.Controls.Add(this.popupControlContainer1);
			this.memoEditFurtherDescription.Controls.Add(this.popupControlContainer2);
			resources.ApplyResources(this.memoEditFurtherDescription, "memoEditFurtherDescription");
			this.memoEditFurtherDescription.Name = "memoEditFurtherDescription";
			// 
			// popupControlContainer1
			// 
			this.popupControlContainer1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			resources.ApplyResources(this.popupControlContainer1, "popupControlContainer1");
			this.popupControlContainer1.Name = "popupControlContainer1";
			// 
			// popupControlContainer2
			// 
			this.popupControlContainer2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			resources.ApplyResources(this.popupControlContainer2, "popupControlContainer2");
			this.popupControlContainer2.Name = "popupControlContainer2";
			// 
			// tabPageDocLink
			// 
			this.tabPageDocLink.Controls.Add(this.externalLinkBox1);
			this.tabPageDocLink.Name = "tabPageDocLink";
			resources.ApplyResources(this.tabPageDocLink, "tabPageDocLink");
			// 
			// externalLinkBox1
			// 
			resources.ApplyResources(this.externalLinkBox1, "externalLinkBox1");
			this.externalLinkBox1.Name = "externalLinkBox1";
			// 
			// FormGSTCapitalGoodsEntry
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.btnCancel;
			this.Controls.Add(this.panelControl1);
			this.Controls.Add(this.panelBottom);
			this.Controls.Add(this.panelHeader);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "FormGSTCapitalGoodsEntry";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGSTCapitalGoodsEntry_FormClosing);
			this.Load += new System.EventHandler(this.FormGSTCapitalGoodsEntry_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormGSTCapitalGoodsEntry_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.gridViewDisposalDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridControlDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridViewDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit_longDescription)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
			this.panelHeader.ResumeLayout(false);
			this.panelHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.chkIsLost.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.luedtIntervalType.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit_CommenceDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit_CommenceDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit_DisposalDate.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit_DisposalDate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_Description.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEdit_CapitalCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelBottom)).EndInit();
			this.panelBottom.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelView)).EndInit();
			this.panelView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelOK)).EndInit();
			this.panelOK.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelCancel)).EndInit();
			this.panelCancel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.chkedtSaveNew.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
			this.tabControl1.ResumeLayout(false);
			this.tabPageMain.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelFooter_Parent)).EndInit();
			this.panelFooter_Parent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelFooter_Right)).EndInit();
			this.panelFooter_Right.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.panelNetTotal)).EndInit();
			this.panelNetTotal.ResumeLayout(false);
			this.panelNetTotal.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.calcEditTotalTax.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.calcEditTotalAmount.Properties)).EndInit();
			this.TabPageFurther.ResumeLayout(false);
			this.memoEditFurtherDescription.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.popupControlContainer1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupControlContainer2)).EndInit();
			this.tabPageDocLink.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

	}
}
