/*
 * Windows Forms entry screen for one consignment document, taking it through new, edit and view
 * modes. The full constructor validates its arguments, reads database settings, builds lookups,
 * remark labels and recent-entry lists, runs the OnFormInitialize script hooks and then binds the
 * document through SetConsignment. SetConsignment binds header and detail data, sets up
 * user-defined fields, control state, undo tracking, event handlers, the inquiry panel and the
 * auto-save timer, and finally runs the OnDataBinding hooks. myDBSetting and myDBReg must be set
 * before the lookup and registry helpers run.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using CYDETOR.TelroNex.Common;
using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Controls;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Document;
using System.IO;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing.Sales.Consignment
{
	partial class FormConsignmentEntry
	{
		bool myLastValidationSuccess = true;
		/// <summary>
		/// Default height for the instant-info panel; LoadLocalSetting replaces it with the saved
		/// value and SaveLocalSetting writes it back.
		/// </summary>
		int myInstantInfoHeight = 156;
		int myFooterHeight = 31;

		#region Constructor

		/// <summary>
		/// Only builds the designer controls; no document, database setting or script object is
		/// attached, so SetConsignment cannot run from this path alone.
		/// </summary>
		public FormConsignmentEntry()
		{
			InitializeComponent();
			this.AfterInitializeComponent();
		}

		public FormConsignmentEntry(Consignment consignment)
			: this(consignment, new FormConsignmentEditOption())
		{
		}

		/// <summary>
		/// Both arguments are checked before any control is built, and the edit option is stored
		/// first because SetConsignment reads ShowProceedNewConsignment from it.
		/// </summary>
		public FormConsignmentEntry(Consignment consignment, FormConsignmentEditOption editOption)
		{
			if (consignment == null)
				throw new ArgumentNullException("consignment");

			if (editOption == null)
				throw new ArgumentNullException("editOption");

			myEditOption = editOption;

			InitializeComponent();

			this.AfterInitializeComponent();

			// In the designer there is no database, so all data-dependent setup below is skipped.
			if (this.DesignMode)
				return;

			// Script Object
			myDBSetting = ((InvoicingCommonCommand)consignment.Command).DBSetting;
			// The form-level script object is tied to this database and receives the same events
			// as the document's own script object further down.
			myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(myDBSetting, "ConsignmentEditForm");

			btnPreview.ReportType = "Consignment Document";
			btnPreview.SetDBSetting(myDBSetting);
			btnPrint.ReportType = "Consignment Document";
			btnPrint.SetDBSetting(myDBSetting);
			// Forces the grid to create its view now, so columns exist before editors, sorting and
			// user-defined columns are applied to them.
			this.myGridControl.ForceInitialize();
			this.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting);
			this.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
			this.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);
			// myDBReg must be assigned here because SetUseLookupEditToInputItemCode, called next,
			// reads the registry flag from it.
			this.myDBReg = ((InvoicingCommonCommand)consignment.Command).DBReg;

			SetUseLookupEditToInputItemCode();

			// InitRemark has to run before InitMRUHelper, which asks myRemarkNameEntity whether
			// each remark keeps a recent-entry list.
			InitRemark();
			InitMRUHelper();
			SetupLookupEdit();
			myConsignmentListingReport = ConsignmentListingReport.Create(myDBSetting);

			this.ucInquiryCSGN1.Initialize(myDBSetting, "", "", "", "", true, CYDETOR.TelroNex.Inquiry.InquiryType.ItemLocation);
			this.memoEdtNote.SetDBSetting(myDBSetting);
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "Consignment2.htm");

			//align button by 2 columns, the row by this: sbtnAddDTL, sbtnInsertBefore, sbtnDeleteDTL, sbtnUp, 
			//sbtnDown, sbtnUndo, sbtnSelectAll, sbtnRangeSet, sbtnItemSearch
			new AlignLeftHelper(this, 0, 2, sbtnAddDTL, sbtnInsertBefore, sbtnDeleteDTL, sbtnUp, sbtnDown, sbtnUndo, sbtnSelectAll, sbtnRangeSet, sbtnItemSearch, sbtnSerialNo);

			// The initialize hooks fire before SetConsignment, so scripts see the form with its
			// controls built but no document bound yet; the form script runs before the document
			// script.
			FormInitializeEventArgs e = new FormInitializeEventArgs(this, consignment);
			myScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
			consignment.ScriptObject.RunMethod("OnFormInitialize", new Type[] { e.GetType() }, new object[] { e });
			this.SetConsignment(consignment);

			LogActivity(myDBSetting, consignment);
		}

		[CYDETOR.Application.StartThreadForm()]
		public void StartForm(Consignment consignment)
		{
			StartForm(consignment, new FormConsignmentEditOption());
		}

		/// <summary>
		/// This method will be called by CYDETOR Application Framework to show form in separate thread.
		/// Don't call this method unless you know what you are doing
		/// </summary>
		[CYDETOR.Application.StartThreadForm()]
		public void StartForm(Consignment consignment, FormConsignmentEditOption editOption)
		{
			myEditOption = editOption;

			// Script Object
			myDBSetting = ((InvoicingCommonCommand)consignment.Command).DBSetting;
			this.myDBReg = ((InvoicingCommonCommand)consignment.Command).DBReg;
			SetUseLookupEditToInputItemCode();

			this.LoadLocalSetting();
			this.SetConsignment(consignment);

			LogActivity(myDBSetting, consignment);
		}

		/// <summary>
		/// Reads the registry flag on every call. When it is on, the item lookup is built only if
		/// it has no columns yet, so repeat calls do not rebuild it, and it is attached to the item
		/// code column. When it is off, the column editor is removed and the grid falls back to its
		/// default editor.
		/// </summary>
		void SetUseLookupEditToInputItemCode()
		{
			myUseLookupEditToInputItemCode =
				myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.UseLookupEditToInputItemCode());

			if (myUseLookupEditToInputItemCode)
			{
				if (repItemLkEdt_ItemCode.Columns.Count == 0)
					DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);

				colItemCode.ColumnEdit = repItemLkEdt_ItemCode;
			}
			else
			{
				colItemCode.ColumnEdit = null;
			}
		}

		/// <summary>
		/// Writes an activity entry under "CG" with the document key only for Edit and View; a New
		/// document logs nothing here.
		/// </summary>
		private void LogActivity(DBSetting dbSetting, Consignment consignment)
		{
			if (consignment.Action == ConsignmentAction.Edit)
			{
				ActivityStream.Activity.Log(
					dbSetting,
					"CG",
					consignment.DocKey,
					0,
					Localizer.GetString(ConsignmentString.ViewConsignmentInEditMode, myUserAuthentication.LoginUserID, consignment.DocNo.ToString()),
					"");
			}
			else if (consignment.Action == ConsignmentAction.View)
			{
				ActivityStream.Activity.Log(
					dbSetting,
					"CG",
					consignment.DocKey,
					0,
					Localizer.GetString(ConsignmentString.ViewConsignment, myUserAuthentication.LoginUserID, consignment.DocNo.ToString()),
					"");
			}
		}

		/// <summary>
		/// BeginInvoke queues SetModuleFeature on the form's message loop, so the column changes
		/// happen on the UI thread after the current call returns.
		/// </summary>
		private void InvokeModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
		{
			this.BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		/// <summary>
		/// For batch, project and department, a disabled feature stores the column's current
		/// visible index and then hides the column with -1. An enabled feature puts the stored
		/// index back. For example, colProjNo at index 5 with projects disabled stores 5, and
		/// enabling projects later restores it to 5. The grid's default layout is saved at the end
		/// so it matches the licensed features.
		/// </summary>
		private void SetModuleFeature()
		{
			CYDETOR.TelroNex.Controller.ModuleController controller = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			
			if (!controller.BatchNo.Enable)
			{
				this.myColBatchNoVisibleIndex = this.colBatchNo.VisibleIndex;
				this.colBatchNo.VisibleIndex = -1;
				this.colBatchNo.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				this.colBatchNo.VisibleIndex = this.myColBatchNoVisibleIndex;
				this.colBatchNo.OptionsColumn.ShowInCustomizationForm = true;
			}

			if (!controller.Project.Enable)
			{
				this.myColProjNoVisibleIndex = this.colProjNo.VisibleIndex;
				this.colProjNo.VisibleIndex = -1;
				this.colProjNo.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				this.colProjNo.VisibleIndex = this.myColProjNoVisibleIndex;
				this.colProjNo.OptionsColumn.ShowInCustomizationForm = true;
			}

			if (!controller.Department.Enable)
			{
				this.myColDeptNoVisibleIndex = this.colDeptNo.VisibleIndex;
				this.colDeptNo.VisibleIndex = -1;
				this.colDeptNo.OptionsColumn.ShowInCustomizationForm = false;
			}
			else
			{
				this.colDeptNo.VisibleIndex = this.myColDeptNoVisibleIndex;
				this.colDeptNo.OptionsColumn.ShowInCustomizationForm = true;
			}

			lblSalesLocation.Visible = controller.MultiLocationStock.Enable;
			lookUpEdit_SalesLocation.Visible = controller.MultiLocationStock.Enable;
			colSerialNoList.Visible = controller.SerialNo.Enable;
			colSerialNoList.OptionsColumn.ShowInCustomizationForm = controller.SerialNo.Enable;
			if (myGridLayout != null)
			{
				myGridLayout.SaveDefaultLayout();
			}
		}

		#endregion

		#region Initialisation

		/// <summary>
		/// The detail undo manager gets CalcSubTotal as its row-fill callback, so restored detail
		/// rows pass through the subtotal calculation. The master table is passed true and the
		/// detail table false.
		/// </summary>
		private void InitUndoManager()
		{
			DataTable tableMaster = myConsignment.DataTableMaster;
			DataTable tableDetail = myConsignment.DataTableDetail;

			myMasterRecordUndo = new UndoManager(tableMaster, true);
			myMasterRecordUndo.CanUndoChanged += new EventHandler(myMasterRecordUndo_CanUndoChanged);
			// Undo buttons start from CanUndo, and the CanUndoChanged handlers keep them in step
			// afterwards.
			iUndoMaster.Enabled = myMasterRecordUndo.CanUndo;

			myDetailRecordUndo = new UndoManager(tableDetail, false, new FillRowValueDelegate(CalcSubTotal));
			myDetailRecordUndo.CanUndoChanged += new EventHandler(myDetailRecordUndo_CanUndoChanged);
			sbtnUndo.Enabled = myDetailRecordUndo.CanUndo;

			// SaveState followed by KeepCurrentChanges records the freshly bound data as each
			// manager's starting point.
			myMasterRecordUndo.SaveState();
			myMasterRecordUndo.KeepCurrentChanges();
			myDetailRecordUndo.SaveState();
			myDetailRecordUndo.KeepCurrentChanges();
		}

		/// <summary>
		/// Each field name is mapped to a format category so FormControlUtil can format the
		/// controls bound to it from the database settings; the three quantity fields share the
		/// Quantity category.
		/// </summary>
		private void InitFormControls()
		{
			FormControlUtil util = new FormControlUtil(myDBSetting);
			util.AddField("DocDate", "Date");
			util.AddField("InQty", "Quantity");
			util.AddField("OutQty", "Quantity");
			util.AddField("BalQty", "Quantity");
			util.AddField("UnitPrice", "Price");
			util.AddField("DiscountAmt", "Currency");
			util.AddField("SubTotal", "Currency");
			util.AddField("NetTotal", "Currency");
			util.InitControls(this);

			sbtnAddDTL.ToolTip = Localizer.GetString(BaseStringId.Code_AddRecord);
			sbtnInsertBefore.ToolTip = Localizer.GetString(BaseStringId.Code_InsertRecord);
			sbtnDeleteDTL.ToolTip = Localizer.GetString(BaseStringId.Code_DeleteRecord);
			sbtnUp.ToolTip = Localizer.GetString(BaseStringId.Code_MoveUpRecord);
			sbtnDown.ToolTip = Localizer.GetString(BaseStringId.Code_MoveDownRecord);
			sbtnUndo.ToolTip = Localizer.GetString(BaseStringId.Code_UndoChangeDetail);
			sbtnSelectAll.ToolTip = Localizer.GetString(BaseStringId.Code_SelectAll);
			sbtnRangeSet.ToolTip = Localizer.GetString(BaseStringId.Code_RangeSet);
			sbtnItemSearch.ToolTip = Localizer.GetString(BaseStringId.Code_ItemSearch);
			sbtnFindDebtor.ToolTip = Localizer.GetString(BaseStringId.Code_FindDebtor);
			sbtnCancel.ToolTip = Localizer.GetString(BaseStringId.Code_CancelUndoFormChanges);
			sbtnShowInstantInfo.ToolTip = Localizer.GetString(BaseStringId.Code_ShowInstantCostInfo);
		}

		/// <summary>
		/// Persists three per-user values to ConsignmentCondition.setting: the keep-after-save box,
		/// the instant-info height and whether the window is maximized.
		/// </summary>
		private void SaveLocalSetting()
		{
			ConsignmentKeepAfterSave setting = new ConsignmentKeepAfterSave();
			setting.CheckKeepAfterSave = this.chkedtNextRecord.Checked;
			setting.InstantInfoHeight = this.myInstantInfoHeight;
			setting.MaximizeWindow = (this.WindowState == FormWindowState.Maximized);
			PersistenceUtil.SaveUserSetting(setting, @"ConsignmentCondition.setting");
		}

		private void LoadLocalSetting()
		{
			// When no saved setting exists the load returns null, and the designer check state and
			// the default height of 156 stay in effect.
			ConsignmentKeepAfterSave setting = (ConsignmentKeepAfterSave)PersistenceUtil.LoadUserSetting(@"ConsignmentCondition.setting");
			if (setting != null)
			{
				this.chkedtNextRecord.Checked = setting.CheckKeepAfterSave;
				this.myInstantInfoHeight = setting.InstantInfoHeight;
				if (setting.MaximizeWindow)
					this.WindowState = FormWindowState.Maximized;
			}
		}

		private void InitMRUHelper()
		{
			// Each edit gets its own recent-entry list, numbered 290 to 295.
			myMRUHelperDescription = MRUHelper.Create(myDBSetting, 290, mruEditDescription.Properties);
			myMRUHelperRef = MRUHelper.Create(myDBSetting, 291, mruEdit_Ref.Properties);

			myMRUHelperRemark1 = CYDETOR.TelroNex.XtraUtils.MRUHelper.Create(myDBSetting, 292, mruEdit_Remark1.Properties);
			// When a remark does not support recent entries, its drop-down is emptied so no
			// history is offered.
			if (!myRemarkNameEntity.IsRemarkSupportMRU(1))
				mruEdit_Remark1.Properties.Items.Clear();
			myMRUHelperRemark2 = CYDETOR.TelroNex.XtraUtils.MRUHelper.Create(myDBSetting, 293, mruEdit_Remark2.Properties);
			if (!myRemarkNameEntity.IsRemarkSupportMRU(2))
				mruEdit_Remark2.Properties.Items.Clear();
			myMRUHelperRemark3 = CYDETOR.TelroNex.XtraUtils.MRUHelper.Create(myDBSetting, 294, mruEdit_Remark3.Properties);
			if (!myRemarkNameEntity.IsRemarkSupportMRU(3))
				mruEdit_Remark3.Properties.Items.Clear();
			myMRUHelperRemark4 = CYDETOR.TelroNex.XtraUtils.MRUHelper.Create(myDBSetting, 295, mruEdit_Remark4.Properties);
			if (!myRemarkNameEntity.IsRemarkSupportMRU(4))
				mruEdit_Remark4.Properties.Items.Clear();
		}

		/// <summary>
		/// Mirrors InitMRUHelper and saves only the remark lists whose remark supports recent
		/// entries, checking each helper for null first.
		/// </summary>
		private void SaveMRUHelper()
		{
			myMRUHelperDescription.SaveMRUItems();
			myMRUHelperRef.SaveMRUItems();
			if (myRemarkNameEntity.IsRemarkSupportMRU(1) && myMRUHelperRemark1 != null)
				myMRUHelperRemark1.SaveMRUItems();
			if (myRemarkNameEntity.IsRemarkSupportMRU(2) && myMRUHelperRemark2 != null)
				myMRUHelperRemark2.SaveMRUItems();
			if (myRemarkNameEntity.IsRemarkSupportMRU(3) && myMRUHelperRemark3 != null)
				myMRUHelperRemark3.SaveMRUItems();
			if (myRemarkNameEntity.IsRemarkSupportMRU(4) && myMRUHelperRemark4 != null)
				myMRUHelperRemark4.SaveMRUItems();
		}

		/// <summary>
		/// Subscribes the form to the document's item-code, position, serial-number and
		/// number-format events. SetConsignment calls this once for each newly bound document.
		/// </summary>
		private void InitDelegate()
		{
			myConsignment.ConfirmChangingItemCodeEvent += new ConfirmChangingItemCodeEventHandler(ItemCodeChanged);
			myConsignment.ValuePositionChangedEvent += new ConfirmChangingItemCodeEventHandler(ValuePositionChanged);
			myConsignment.ConfirmSerialNumberQuantityNotMatchEvent += new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
			myConsignment.SetDocNoFormatEvent += new SetDocNoFormatEventHandler(SetDocNoFormatName);
		}

		/// <summary>
		/// Selects a number format in the lookup only when the name exists in its DataTable and
		/// differs from the current text; otherwise the call is a no-op. A table with a primary key
		/// is searched with Rows.Find, and any other table is searched by Name with quotes escaped.
		/// For example, "Main" while the text already reads "Main" changes nothing.
		/// </summary>
		private void SetDocNoFormatName(string docNoFormatName)
		{
			DataTable table = (DataTable)luEdtDocNoFormat.Properties.DataSource;
			if (table == null)
				return;

			if (table.PrimaryKey.Length != 0)
			{
				if (table.Rows.Find(docNoFormatName) != null && luEdtDocNoFormat.Text != docNoFormatName)
				{
					this.luEdtDocNoFormat.EditValue = docNoFormatName;
				}
			}
			else
			{
				if (table.Select("Name = '" + StringHelper.ToSingleQuoteString(docNoFormatName) + "'").Length != 0
					&& luEdtDocNoFormat.Text != docNoFormatName)
				{
					this.luEdtDocNoFormat.EditValue = docNoFormatName;
				}
			}
		}

		/// <summary>
		/// Removing handlers through new delegate instances works because delegates with the same
		/// target and method compare equal.
		/// </summary>
		private void UnlinkDelegate()
		{
			myConsignment.ConfirmChangingItemCodeEvent -= new ConfirmChangingItemCodeEventHandler(ItemCodeChanged);
			myConsignment.ValuePositionChangedEvent -= new ConfirmChangingItemCodeEventHandler(ValuePositionChanged);
			myConsignment.ConfirmSerialNumberQuantityNotMatchEvent -= new ConfirmSerialNumberQuantityNotMatchEventHandler(CYDETOR.TelroNex.SerialNumber2.FormSerialNumberNotMatch.ConfirmSerialNumberQuantityNotMatchEvent);
			myConsignment.SetDocNoFormatEvent -= new SetDocNoFormatEventHandler(SetDocNoFormatName);
		}

		/// <summary>
		/// Remark names are loaded for the "CG" document type; SetupRemark and the recent-entry
		/// helpers read from the resulting entity.
		/// </summary>
		private void InitRemark()
		{
			myRemarkName = RemarkName.Create(myDBSetting);
			myRemarkNameEntity = myRemarkName.GetRemarkName("CG");
		}

		private void SetupRemark()
		{
			labelRemark1.Text = myRemarkNameEntity.GetRemarkName(1);
			labelRemark2.Text = myRemarkNameEntity.GetRemarkName(2);
			labelRemark3.Text = myRemarkNameEntity.GetRemarkName(3);
			labelRemark4.Text = myRemarkNameEntity.GetRemarkName(4);
		}
		#endregion

		#region Set Data Source
		/// <summary>
		/// The whole binding runs only when a different instance is passed, so passing the current
		/// document again leaves the form untouched.
		/// </summary>
		private void SetConsignment(Consignment newConsignment)
		{
			if (myConsignment != newConsignment)
			{
				//avoid exception
				this.luEdtDocNoFormat.EditValue = null;

				myConsignment = newConsignment;
				myConsignment.EnableAutoLoadItemDetail = true;

				BindingMasterData();

				myGridControl.DataSource = myConsignment.DataTableDetail;
				gvDetail.Columns["Seq"].SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				// The proceed-to-next-record box appears only for new documents whose edit option
				// allows it.
				chkedtNextRecord.Visible = myConsignment.Action == ConsignmentAction.New && myEditOption.ShowProceedNewConsignment;

				UDFUtil util = new UDFUtil(myDBSetting);
				util.SetupGrid(gvDetail, "CSGNDTL");
				util.SetupTabControl(tabControl1, "CSGN", myConsignment.DataTableMaster);

				// Control state and lookups are set before the undo managers take their starting
				// snapshot, and handlers are attached last.
				this.SetControlState();
				this.RefreshLookupEdit();
				this.InitUndoManager();
				this.InitDelegate();

				this.tabControl1.SelectedTabPage = this.tabPageMain;

				string itemCode;
				string UOM;
				
				// The inquiry panel opens on the first detail row's item and UOM, or on empty
				// values when the document has no details.
				if (myConsignment.DetailCount > 0)
				{
					DataRow row = myConsignment.DataTableDetail.Rows[0];
					itemCode = row["ItemCode"].ToString();
					UOM = row["UOM"].ToString();
				}
				else
				{
					itemCode = "";
					UOM = "";
				}

				ucInquiryCSGN1.Reload(itemCode, UOM, myConsignment.DebtorCode.ToString(), myConsignment.BranchCode.ToString(), null);

				// With exactly one row the focus handler is called for handle 0; otherwise it is
				// called for the grid's current focused handle. Either way the detail-dependent
				// controls refresh for the bound data.
				if (gvDetail.DataRowCount == 1)
				{
					this.gridViewDetail_FocusedRowChanged(null, new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(0, 0));
				}
				else
				{
					this.gridViewDetail_FocusedRowChanged(null,
						new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs(
							gvDetail.FocusedRowHandle,
							gvDetail.FocusedRowHandle));
				}
				mySaveInKIV = false;
				// The auto-save interval is given in seconds and converted to milliseconds, so 60
				// seconds becomes 60000.
				timer1.Interval = CYDETOR.TelroNex.Settings.TempDocumentSetting.Default.AutoSaveSeconds * 1000;
				timer1.Enabled = true;

				// The filter option carries the document and is stored in the form's Tag; when the
				// DoNotTabIntoMoreHeader registry flag is set, the more-header tab page is
				// excluded from filtering.
				myFilterOption = new MyFilterOption();
				myFilterOption.Document = myConsignment;
				this.Tag = myFilterOption;

				this.sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DOC_REPORT_PREVIEW");
				this.sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible("INV_SALES_CSGN_DOC_REPORT_PRINT");
				if (myDBReg.GetBoolean(new CYDETOR.TelroNex.RegistryID.Misc.DoNotTabIntoMoreHeader()))
				{
					myFilterOption.SetNoFilterTabPage("tabPageMoreHeader");
				}

				// OnDataBinding runs after all binding is done, so scripts see the bound document;
				// the form script runs before the document script.
				FormDataBindingEventArgs e = new FormDataBindingEventArgs(this, myConsignment);
				myScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new Object[] { e });
				myConsignment.ScriptObject.RunMethod("OnDataBinding", new Type[] { e.GetType() }, new Object[] { e });
			}
		}

		/// <summary>
		/// Packs the visible buttons from the right edge of the bottom panel in array order, with a
		/// 4-pixel gap before each one, and skips hidden buttons so no holes remain. For example,
		/// with a width of 800 and two visible buttons 75 wide, the first gets Left 721 and the
		/// second gets Left 642.
		/// </summary>
		private void AdjustBottomButtons()
		{
			Control[] btns = new Control[] { sbtnCancel, sbtnSavePrint, sbtnSavePreview, sbtnSave, sbtnDelete, sbtnCancelDoc, sbtnEdit, btnPrint, btnPreview };
			int right = panelBottom.Width;
			foreach (Control btn in btns)
			{
				if (btn.Visible)
				{
					right -= btn.Width;
					right -= 4;
					btn.Left = right;
				}
			}
		}
		#endregion

		#region Utilities
	    /// <summary>
	    /// In view mode every control becomes read-only and only Edit, Cancel Document, Delete,
	    /// Print, Preview and the navigator are shown. In other modes the three save buttons are
	    /// shown instead. Editing the document number also needs its access right, and range set
	    /// needs at least one selected row.
	    /// </summary>
	    private void SetControlState()
		{
			bool viewing = (myConsignment.Action == ConsignmentAction.View);

			CYDETOR.Controls.Utils.SetReadOnly(base.Controls, viewing);

			txtEdtDocNo.Enabled = (!viewing) && myUserAuthentication.AccessRight.IsAccessible(@"INV_SALES_CSGN_EDIT_DOCNO");

			navigator.Visible = viewing;
			sbtnSavePreview.Enabled = myUserAuthentication.AccessRight.IsAccessible(@"INV_SALES_CSGN_DOC_REPORT_PREVIEW");
			sbtnSavePrint.Enabled = myUserAuthentication.AccessRight.IsAccessible(@"INV_SALES_CSGN_DOC_REPORT_PRINT");
			sbtnAddDTL.Enabled = (!viewing);
			sbtnItemSearch.Enabled = (!viewing);
			sbtnFindDebtor.Enabled = (!viewing);
			sbtnRangeSet.Enabled = (!viewing) && gvDetail.SelectedRowsCount > 0;
			this.SetDetailButtonState();

			btnPreview.Visible = viewing;
			btnPrint.Visible = viewing;
			this.sbtnEdit.Visible = viewing;
			this.sbtnCancelDoc.Visible = viewing;
			this.sbtnDelete.Visible = viewing;
			this.sbtnSave.Visible = !viewing;
			this.sbtnSavePreview.Visible = !viewing;
			this.sbtnSavePrint.Visible = !viewing;

			if (viewing)
			{
				this.sbtnCancel.Text = Localizer.GetString(ConsignmentStringId.Code_Close);
			}
			else
			{
				this.sbtnCancel.Text = Localizer.GetString(ConsignmentStringId.Code_Cancel);
			}

			// A cancelled document shows the cancelled label, and its cancel button offers to
			// uncancel.
			lblCancelled.Visible = myConsignment.Cancelled;
			if (myConsignment.Cancelled)
			{
				this.sbtnCancelDoc.Text = Localizer.GetString(ConsignmentStringId.Code_UncancelDocument);
			}
			else
			{
				this.sbtnCancelDoc.Text = Localizer.GetString(ConsignmentStringId.Code_CancelDocument);
			}

			this.SetWindowCaption();
		}

		/// <summary>
		/// Builds the caption from the mode, then either the next possible number for a
		/// "&lt;&lt;New&gt;&gt;" document, computed from "CG", the chosen number format and the
		/// document date, or the bracketed document number. Company, product and version follow.
		/// The final text goes through SetUniqueWindowCaption before the number-format lookup's
		/// visibility is updated.
		/// </summary>
		private void SetWindowCaption()
		{
			if (myConsignment == null)
				return;

			string caption = "";
			if (myConsignment.Action == ConsignmentAction.View)
				caption = Localizer.GetString(ConsignmentStringId.Code_ViewConsignment, caption);
			else if (myConsignment.Action == ConsignmentAction.Edit)
				caption = Localizer.GetString(ConsignmentStringId.Code_EditConsignment, caption);
			else
				caption = Localizer.GetString(ConsignmentStringId.Code_NewConsignment, caption);

			if (myConsignment.DocNo == "<<New>>")
			{
				CYDETOR.TelroNex.Document.Document document = CYDETOR.TelroNex.Document.Document.CreateDocument(myDBSetting);
				caption = Localizer.GetString(ConsignmentStringId.Code_NextPossibleNo, caption, document.GetDocumentNo("CG", this.luEdtDocNoFormat.Text, myConsignment.DocDate));
			}
			else
			{
				caption = string.Format("{0} - [{1}]", caption, myConsignment.DocNo);
			}

			caption = string.Format("{0} - {1} - {2} (Ver: {3})", caption, myGeneralSetting.CompanyProfile.CompanyNameWithRemark, OEM.GetCurrentOEM().ProductName, CYDETOR.Application.ProductVersion.GetMajorMinorProductVersion());
			
			this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(caption, this);

			ShowDocNoFormatLookupEdit();
		}

		/// <summary>
		/// All builders come from the shared DefaultLookupEditBuilder for this database. The item
		/// code lookup is built only when the registry flag is on and it has no columns yet, the
		/// same guard SetUseLookupEditToInputItemCode uses, so it is built at most once. The
		/// location builder fills both the grid's location editor and the header's sales location
		/// lookup.
		/// </summary>
		private void SetupLookupEdit()
		{
			DebtorLookupEditBuilder debtorLookup = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DebtorLookupEditBuilder;
			SalesAgentLookupEditBuilder agentLookup = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).SalesAgentLookupEditBuilder;
			ShippingMethodLookupEditBuilder shippingLookup = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ShippingMethodLookupEditBuilder;
			LocationLookupEditBuilder locationBuilder = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder;
			ProjectLookupEditBuilder projectLookup = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ProjectLookupEditBuilder;
			DepartmentLookupEditBuilder departmentLookup = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).DepartmentLookupEditBuilder;
			ItemLookupEditBuilder itemLookup = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemLookupEditBuilder;
			ItemUOMLookupEditBuilder uomLookup = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder;
			ItemBatchLookupEditBuilder itemBatchLookup = DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemBatchLookupEditBuilder;

			debtorLookup.BuildLookupEdit(lookUpEditDebtorCode.Properties, myDBSetting);
			agentLookup.BuildLookupEdit(lookUpEditAgent.Properties, myDBSetting);
			shippingLookup.BuildLookupEdit(lookUpEditShipVia.Properties, myDBSetting);
			locationBuilder.BuildLookupEdit(repItemLkEdt_Location, myDBSetting);
			projectLookup.BuildLookupEdit(repItemLkEdt_ProjNo, myDBSetting);
			departmentLookup.BuildLookupEdit(repItemLkEdt_Dept, myDBSetting);
			if (myUseLookupEditToInputItemCode && repItemLkEdt_ItemCode.Columns.Count == 0)
				itemLookup.BuildLookupEdit(repItemLkEdt_ItemCode, myDBSetting);
			uomLookup.BuildLookupEdit(repItemLkEdt_ItemUOM, myDBSetting);
			itemBatchLookup.BuildLookupEdit(repItemLkEdt_ItemBatch, myDBSetting);

			myBranchAddressLookupEdit = new BranchAddressLookupEditBuilder("");
			myBranchAddressLookupEdit.BuildLookupEdit(lookUpEdit_Branch.Properties, myDBSetting);

			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ConsignmentDocNoFormatLookupEditBuilder.BuildLookupEdit(luEdtDocNoFormat.Properties, myDBSetting);
			DefaultLookupEditBuilder.GetOrCreate(myDBSetting).LocationLookupEditBuilder.BuildLookupEdit(lookUpEdit_SalesLocation.Properties, myDBSetting);
		}
		#endregion
	}
}
