/*
 * Lists outstanding AP bad debt recovery documents for a GST processing period in a master-detail
 * grid, posts a recovery for each detail row, and can build a result set that shows which journal
 * entry each row will create or update. The constructor loads the DataSet once for the period and
 * binds its master table. The grid shows detail rows through a level node tied to the relation
 * named APBadDebtRecovery. GenerateBadDebtRecovery and GetDataTableResult both read the tables
 * APBadDebtRecoveryMaster and APBadDebtRecoveryDetail from that DataSet. Each of them builds its
 * own command with the same period-end criteria.
 */
namespace CYDETOR.TelroNex.ARAP.APBadDebt {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Text;
	using System.Windows.Forms;

	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Controls;
	using CYDETOR.TelroNex.XtraUtils;
	using CYDETOR.TelroNex.Controls;

	using CYDETOR.TelroNex;
	using CYDETOR.Data;
	using CYDETOR.Localization;
	using CYDETOR.XtraUtils;
	using CYDETOR.TelroNex.SearchFilter;
	using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

	public class FormManageAPBadDebtRecoveryWizard : DevExpress.XtraEditors.XtraForm {
		private CYDETOR.Data.DBSetting myDBSetting;
		private APBadDebtCommand myCommand;
		/// <summary>
		/// Reused for every detail row in both loops, so after a loop it holds only the entity
		/// loaded for the last row.
		/// </summary>
		private APBadDebtRecoveryEntity myEntity;

		private bool myInitialized = false;
		/// <summary>
		/// Filled from the command setting at the start of GenerateBadDebtRecovery and given to
		/// each entity before it is posted.
		/// </summary>
		private string myBadDebtRecoveryDocNoFormat = string.Empty;
		private DateTime myGSTProcessorStartDate = DateTime.MinValue;
		private DateTime myGSTProcessorEndDate = DateTime.MinValue;
		private DataSet myDataSet;
		/// <summary>
		/// Read again from the command setting before each loop, so a change to that setting takes
		/// effect on the next call.
		/// </summary>
		private bool myUseCancelDoc = false;
		/// <summary>
		/// Tracks the mouse button on both views so the double-click handlers can ignore clicks
		/// that are not left-button clicks.
		/// </summary>
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;

		private System.ComponentModel.IContainer components = null;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private DevExpress.XtraGrid.GridControl gctrRecovery;
		private DevExpress.XtraGrid.Views.Grid.GridView gvMaster;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
		private DevExpress.XtraGrid.Columns.GridColumn colDocType;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
		private DevExpress.XtraGrid.Columns.GridColumn colCreditorCode;
		private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
		private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
		private DevExpress.XtraGrid.Columns.GridColumn colDocType2;
		private DevExpress.XtraGrid.Columns.GridColumn colDocNo2;
		private DevExpress.XtraGrid.Columns.GridColumn colDocDate2;
		private DevExpress.XtraGrid.Columns.GridColumn colKnockOffDocDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDueDate;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription2;
		private DevExpress.XtraGrid.Columns.GridColumn colAmount;
		private DevExpress.XtraGrid.Columns.GridColumn colNetTotal;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colToTaxCurrencyRate;

		/// <summary>
		/// Returns the same DataSet instance that the grid is bound to, not a copy.
		/// </summary>
		public DataSet DataSet {
			get { return myDataSet; }
		}

		public FormManageAPBadDebtRecoveryWizard(CYDETOR.Data.DBSetting dbSetting, DateTime GSTProcessorStartDate, DateTime GSTProcessorEndDate) {
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			this.myDBSetting = dbSetting;
			myGSTProcessorStartDate = GSTProcessorStartDate;
			myGSTProcessorEndDate = GSTProcessorEndDate;

			myCommand = APBadDebtCommand.Create(myDBSetting);
			// The search date and the bad debt date are both set to the end of the period, not the
			// start.
			myCommand.Criteria.SearchAPDocDate = myGSTProcessorEndDate;
			myCommand.Criteria.BadDebtDate = myGSTProcessorEndDate;
			myCommand.Criteria.CreditorFilter.Type = FilterType.All;
			myDataSet = myCommand.LoadOutstandingAPBadDebtRecovery(myGSTProcessorStartDate, myGSTProcessorEndDate);
			// Only the master table is bound here; detail rows appear through the grid's relation
			// level.
			this.gctrRecovery.DataSource = myDataSet.Tables["APBadDebtRecoveryMaster"];

			new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
			new CustomizeGridLayout(myDBSetting, this.Name, gvDetail);

			InitializeFormControl();

			myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
			myMouseDownHelper.Init(gvMaster);
			myMouseDownHelper.Init(gvDetail);
		}

		/// <summary>
		/// Registers display formats by field name; both grid views use these fields, and
		/// GainLossDate is the field shown by colKnockOffDocDate. InitControls then applies them to
		/// the form's controls.
		/// </summary>
		void InitializeFormControl() {
			FormControlUtil formControlUtil = new FormControlUtil(this.myDBSetting, false);
			formControlUtil.AddField("DocDate", "Date");
			formControlUtil.AddField("DueDate", "Date");
			formControlUtil.AddField("GainLossDate", "Date");
			formControlUtil.AddField("Amount", "Currency");
			formControlUtil.AddField("NetTotal", "Currency");
			formControlUtil.AddField("ToTaxCurrencyRate", "CurrencyRate");
			formControlUtil.InitControls(this);
		}

		/// <summary>
		/// Builds its command from the dbSetting argument, not from the form's own setting. Pending
		/// grid edits are pushed into the DataSet first, so the loop reads what the user sees.
		/// </summary>
		public void GenerateBadDebtRecovery(DBSetting dbSetting) {
			GridViewUtils.UpdateData(gvMaster);
			GridViewUtils.UpdateData(gvDetail);

			string knockOffDocNo = string.Empty;
			string badDebtDocNo = string.Empty;
			string knockOffDocType = string.Empty;
			string badDebtDocType = string.Empty;
			try {
				DataTable master = myDataSet.Tables["APBadDebtRecoveryMaster"];
				DataTable detail = myDataSet.Tables["APBadDebtRecoveryDetail"];

				APBadDebtCommand command = APBadDebtCommand.Create(dbSetting);
				command.Criteria.SearchAPDocDate = myGSTProcessorEndDate;
				command.Criteria.BadDebtDate = myGSTProcessorEndDate;
				command.Criteria.CreditorFilter.Type = FilterType.All;
				myBadDebtRecoveryDocNoFormat = command.BadDebtRecoveryDocNoFormat;
				myUseCancelDoc = command.UseCancelledDocForBadDebt;

				foreach (DataRow detailDr in detail.Rows) {
					// Rows.Find needs a primary key on (DocType, DocKey) in the master table, for
					// example ("X", 15); without that key it throws MissingPrimaryKeyException.
					// When no master row matches, the bad debt document number is empty.
					DataRow masterDr = master.Rows.Find(new object[] { detailDr["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(detailDr["DocKey"]) });
					if (masterDr != null) {
						badDebtDocNo = masterDr["DocNo"].ToString();
						badDebtDocType = detailDr["DocType"].ToString();
					} else {
						badDebtDocNo = string.Empty;
						badDebtDocType = string.Empty;
					}

					knockOffDocNo = detailDr["KnockOffDocNo"].ToString();
					knockOffDocType = detailDr["KnockOffDocType"].ToString();

					// When cancelled documents are not used, the earlier recovery for this pair is
					// reset first; the entity is then loaded again so that posting starts from the
					// state after the reset.
					if (!myUseCancelDoc) {
						myEntity = command.LoadAPBadDebtRecovery(CYDETOR.Data.Convert.ToInt64(detailDr["KnockOffDocKey"]), detailDr["KnockOffDocType"].ToString(),
								CYDETOR.Data.Convert.ToInt64(detailDr["DocKey"]), detailDr["DocType"].ToString());
						myEntity.ResetBadDebtRecovery();
					}

					myEntity = command.LoadAPBadDebtRecovery(CYDETOR.Data.Convert.ToInt64(detailDr["KnockOffDocKey"]), detailDr["KnockOffDocType"].ToString(),
							CYDETOR.Data.Convert.ToInt64(detailDr["DocKey"]), detailDr["DocType"].ToString());
					myEntity.DocNo = "<<New>>";
					myEntity.DocNoFormat = myBadDebtRecoveryDocNoFormat;
					// Posts with the master's DocNo, the period end date and the row's Amount.
					myEntity.PostBadDebtRecovery(badDebtDocNo, myGSTProcessorEndDate, CYDETOR.Data.Convert.ToDecimal(detailDr["Amount"]));
				}
			} catch (Exception e) {
				// The message names the documents held in these variables when the error occurred.
				// If no knock-off document number has been read yet, only the inner message is
				// thrown.
				if (knockOffDocNo.Length > 0)
					throw new Exception(Localizer.GetString(ManageAPBadDebtRecoveryStringId.ErrorOnAPBadDebtRecovery, badDebtDocType, badDebtDocNo, knockOffDocType,
																knockOffDocNo, e.Message));
				else
					throw new Exception(e.Message);
			}
		}

		/// <summary>
		/// ds must not already hold tables named APBadDebtRecoveryMaster or
		/// APBadDebtRecoveryDetail, because Tables.Add throws DuplicateNameException on a repeated
		/// name. The copies keep their table names, which the relation lookup relies on.
		/// </summary>
		public void GetDataTableResult(DataSet ds) {

			DataTable dtDetail = myDataSet.Tables["APBadDebtRecoveryDetail"].Copy();

			// The extra columns are added only if missing, so a detail table that already has them
			// keeps its column types.
			if (!dtDetail.Columns.Contains("JEDocNo")) dtDetail.Columns.Add("JEDocNo", typeof(string));
			if (!dtDetail.Columns.Contains("JEDocDate")) dtDetail.Columns.Add("JEDocDate", typeof(DateTime)); 
			if (!dtDetail.Columns.Contains("Action")) dtDetail.Columns.Add("Action", typeof(string)); 
			
			APBadDebtCommand command = APBadDebtCommand.Create(myDBSetting);
			command.Criteria.SearchAPDocDate = myGSTProcessorEndDate;
			command.Criteria.BadDebtDate = myGSTProcessorEndDate;
			command.Criteria.CreditorFilter.Type = FilterType.All;
			myUseCancelDoc = command.UseCancelledDocForBadDebt;

			foreach (DataRow dr in dtDetail.Rows) { 
				myEntity = command.LoadAPBadDebtRecovery(CYDETOR.Data.Convert.ToInt64(dr["KnockOffDocKey"]), dr["KnockOffDocType"].ToString(),
						CYDETOR.Data.Convert.ToInt64(dr["DocKey"]), dr["DocType"].ToString()); 
				string jeDocNo = "<<New>>"; 
				// An existing journal number is looked up only in cancelled-document mode;
				// otherwise every row reports <<New>>.
				if (myUseCancelDoc) { 
					object jdocno = myDBSetting.ExecuteScalar("Select DocNo From JE Where DocKey = ?", new object[] { myEntity.JEDocKey });
					// ExecuteScalar returns null when no JE row matches, and then the row stays
					// <<New>>.
					if (jdocno != null) { 
						jeDocNo =jdocno.ToString();
					} 
				}

                dr["JEDocNo"] = jeDocNo; 
                dr["JEDocDate"] = myGSTProcessorEndDate; 
                // Action is derived from jeDocNo: <<New>> becomes New, and any number that was
                // found becomes Update.
                dr["Action"] = (jeDocNo == "<<New>>" ? "New" : "Update"); 
			} 
			// Marks the filled-in values as unchanged, so the copied rows carry no pending edits.
			dtDetail.AcceptChanges(); 

			ds.Tables.Add(myDataSet.Tables["APBadDebtRecoveryMaster"].Copy());
			ds.Tables.Add(dtDetail);

			// createConstraints is false, so detail rows without a matching master do not make Add
			// throw.
			DataRelation relation = new DataRelation("APBadDebtRecovery", new DataColumn[] { ds.Tables["APBadDebtRecoveryMaster"].Columns["DocType"], ds.Tables["APBadDebtRecoveryMaster"].Columns["DocKey"] },
				new DataColumn[] { ds.Tables["APBadDebtRecoveryDetail"].Columns["DocType"], ds.Tables["APBadDebtRecoveryDetail"].Columns["DocKey"] }, false);
			ds.Relations.Add(relation);
		}

		#region GridControl Event Handlers
		private void gvMaster_DoubleClick(object sender, EventArgs e) {
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;

			// The sender is used instead of the field because the view that raises the event may
			// be a clone of the designed view.
			GridView view = (GridView)sender;
			// Drill-down needs three things: the click is in a row, and the user has the
			// SYS_BHV_DRILLDOWN right; the left-button check is done above.
			if (GridViewUtils.GetGridHitInfo(view).InRow && myCommand.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
				DataRow dr = view.GetDataRow(view.FocusedRowHandle);
				if (dr != null) GoToDocument(dr["DocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["DocKey"]));
			}
		}

		private void gvDetail_DoubleClick(object sender, EventArgs e) {
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;

			GridView view = (GridView)sender;
			if (GridViewUtils.GetGridHitInfo(view).InRow && myCommand.UserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
				DataRow dr = view.GetDataRow(view.FocusedRowHandle);
				// Detail rows open the knock-off document, not the bad debt document.
				if (dr != null) GoToDocument(dr["KnockOffDocType"].ToString(), CYDETOR.Data.Convert.ToInt64(dr["KnockOffDocKey"]));
			}
		}
		#endregion

		#region Document Handling Method
		/// <summary>
		/// Hands the document type and key to the dispatcher, which opens the matching document.
		/// </summary>
		private void GoToDocument(string sourceType, long sourceKey) {
			CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
		}
		#endregion

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer setup: gvDetail is the template for the relation level APBadDebtRecovery, and
		/// both views are read-only.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormManageAPBadDebtRecoveryWizard));
			DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
			this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDocType2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDueDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colKnockOffDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colAmount = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colNetTotal = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colToTaxCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.gctrRecovery = new DevExpress.XtraGrid.GridControl();
			this.gvMaster = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCreditorCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
			this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrRecovery)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMaster)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
			this.SuspendLayout();
			// 
			// gvDetail
			// 
			this.gvDetail.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colDocType2,
				this.colDocNo2,
				this.colDocDate2,
				this.colDueDate,
				this.colDescription2,
				this.colKnockOffDocDate,
				this.colAmount,
				this.colNetTotal,
				this.colCurrencyCode,
				this.colToTaxCurrencyRate});
			this.gvDetail.GridControl = this.gctrRecovery;
			this.gvDetail.Name = "gvDetail";
			this.gvDetail.OptionsBehavior.Editable = false;
			this.gvDetail.OptionsView.ShowGroupPanel = false;
			this.gvDetail.DoubleClick += new System.EventHandler(this.gvDetail_DoubleClick);
			// 
			// colDocType2
			// 
			resources.ApplyResources(this.colDocType2, "colDocType2");
			this.colDocType2.FieldName = "KnockOffDocType";
			this.colDocType2.Name = "colDocType2";
			// 
			// colDocNo2
			// 
			resources.ApplyResources(this.colDocNo2, "colDocNo2");
			this.colDocNo2.FieldName = "KnockOffDocNo";
			this.colDocNo2.Name = "colDocNo2";
			// 
			// colDocDate2
			// 
			resources.ApplyResources(this.colDocDate2, "colDocDate2");
			this.colDocDate2.FieldName = "DocDate";
			this.colDocDate2.Name = "colDocDate2";
			// 
			// colDueDate
			// 
			resources.ApplyResources(this.colDueDate, "colDueDate");
			this.colDueDate.FieldName = "DueDate";
			this.colDueDate.Name = "colDueDate";
			// 
			// colDescription2
			// 
			resources.ApplyResources(this.colDescription2, "colDescription2");
			this.colDescription2.FieldName = "Description";
			this.colDescription2.Name = "colDescription2";
			// 
			// colKnockOffDocDate
			// 
			resources.ApplyResources(this.colKnockOffDocDate, "colKnockOffDocDate");
			this.colKnockOffDocDate.FieldName = "GainLossDate";
			this.colKnockOffDocDate.Name = "colKnockOffDocDate";
			// 
			// colAmount
			// 
			resources.ApplyResources(this.colAmount, "colAmount");
			this.colAmount.FieldName = "Amount";
			this.colAmount.Name = "colAmount";
			// 
			// colNetTotal
			// 
			resources.ApplyResources(this.colNetTotal, "colNetTotal");
			this.colNetTotal.FieldName = "NetTotal";
			this.colNetTotal.Name = "colNetTotal";
			// 
			// colCurrencyCode
			// 
			resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
			this.colCurrencyCode.FieldName = "CurrencyCode";
			this.colCurrencyCode.Name = "colCurrencyCode";
			// 
			// colToTaxCurrencyRate
			// 
			resources.ApplyResources(this.colToTaxCurrencyRate, "colToTaxCurrencyRate");
			this.colToTaxCurrencyRate.FieldName = "ToTaxCurrencyRate";
			this.colToTaxCurrencyRate.Name = "colToTaxCurrencyRate";
			// 
			// gctrRecovery
			// 
			resources.ApplyResources(this.gctrRecovery, "gctrRecovery");
			this.gctrRecovery.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gctrRecovery.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gctrRecovery.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gctrRecovery.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gctrRecovery.EmbeddedNavigator.Buttons.Remove.Visible = false;
			gridLevelNode1.LevelTemplate = this.gvDetail;
			gridLevelNode1.RelationName = "APBadDebtRecovery";
			this.gctrRecovery.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
				gridLevelNode1});
			this.gctrRecovery.MainView = this.gvMaster;
			this.gctrRecovery.Name = "gctrRecovery";
			this.gctrRecovery.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
				this.repositoryItemCheckEdit1,
				this.repositoryItemLookUpEdit1,
				this.repositoryItemCheckEdit2});
			this.gctrRecovery.UseEmbeddedNavigator = true;
			this.gctrRecovery.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gvMaster,
				this.gvDetail});
			// 
			// gvMaster
			// 
			this.gvMaster.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colDocType,
				this.colDocNo,
				this.colCreditorCode,
				this.colCompanyName,
				this.colDocDate,
				this.colDescription,
				this.colRegisterNo});
			this.gvMaster.GridControl = this.gctrRecovery;
			this.gvMaster.Name = "gvMaster";
			this.gvMaster.OptionsBehavior.AllowIncrementalSearch = true;
			this.gvMaster.OptionsBehavior.Editable = false;
			this.gvMaster.OptionsView.ShowFooter = true;
			this.gvMaster.DoubleClick += new System.EventHandler(this.gvMaster_DoubleClick);
			// 
			// colDocType
			// 
			resources.ApplyResources(this.colDocType, "colDocType");
			this.colDocType.FieldName = "DocType";
			this.colDocType.Name = "colDocType";
			// 
			// colDocNo
			// 
			resources.ApplyResources(this.colDocNo, "colDocNo");
			this.colDocNo.FieldName = "DocNo";
			this.colDocNo.Name = "colDocNo";
			// 
			// colCreditorCode
			// 
			resources.ApplyResources(this.colCreditorCode, "colCreditorCode");
			this.colCreditorCode.FieldName = "CreditorCode";
			this.colCreditorCode.Name = "colCreditorCode";
			// 
			// colCompanyName
			// 
			resources.ApplyResources(this.colCompanyName, "colCompanyName");
			this.colCompanyName.FieldName = "CompanyName";
			this.colCompanyName.Name = "colCompanyName";
			// 
			// colDocDate
			// 
			resources.ApplyResources(this.colDocDate, "colDocDate");
			this.colDocDate.FieldName = "DocDate";
			this.colDocDate.Name = "colDocDate";
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			// 
			// colRegisterNo
			// 
			resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
			this.colRegisterNo.FieldName = "RegisterNo";
			this.colRegisterNo.Name = "colRegisterNo";
			// 
			// repositoryItemCheckEdit1
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
			this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
			this.repositoryItemCheckEdit1.ValueChecked = "T";
			this.repositoryItemCheckEdit1.ValueGrayed = "F";
			this.repositoryItemCheckEdit1.ValueUnchecked = "F";
			// 
			// repositoryItemLookUpEdit1
			// 
			resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
			this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))});
			this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
			// 
			// repositoryItemCheckEdit2
			// 
			resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
			this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpNavigator = System.Windows.Forms.HelpNavigator.AssociateIndex;
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormManageAPBadDebtRecoveryWizard
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.gctrRecovery);
			this.Controls.Add(this.panelHeader1);
			this.KeyPreview = true;
			this.Name = "FormManageAPBadDebtRecoveryWizard";
			((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gctrRecovery)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvMaster)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
