/*
 * Shows the ledger transactions of one account between two fixed dates, optionally narrowed by
 * project and department filters passed in by the caller. The constructor stores these inputs and
 * prepares a Ledger object. On load, the form sets up grid formats and the project and department
 * checkboxes, then clicks Inquiry by itself. Inquiry turns the stored inputs and the current
 * checkbox states into a LedgerCriteria, runs the ledger query and binds the result table to the
 * grid. Double-clicking a row, or using the context menu item, opens that row's source document,
 * but only for users with the "SYS_BHV_DRILLDOWN" access right.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.GL.Ledger;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using DevExpress.Data;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Authentication;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CYDETOR.TelroNex.GL.AccountBalanceInquiry
{
	[SingleInstanceThreadForm]
	public class FormTransactionDrillDown : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Created per form in the constructor; Inquire fills its ResultTable, which the grid binds
		/// to after each inquiry.
		/// </summary>
		private Ledger.Ledger myLedger;
		private DBSetting myDBSetting;
		private MouseDownHelper myMouseDownHelper;
		/// <summary>
		/// Account and date range are fixed at construction; each inquiry re-reads only the
		/// checkboxes.
		/// </summary>
		private string myAccNo;
		private DateTime myStartDate;
		private DateTime myEndDate;
		/// <summary>
		/// Type selects how sbtnInquiry_Click builds the filter: ByIndividual, ByRange, or
		/// NoFilter, which leaves the criteria filter at its default.
		/// </summary>
		private Dimension myProject;
		private Dimension myDepartment;
		private UserAuthentication myUserAuthentication;
		private DecimalSetting myDecimalSetting;
		/// <summary>
		/// Copied into criteria.ShowCashTransaction on every inquiry.
		/// </summary>
		private bool myIsCashTransaction;

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraBars.BarButtonItem barBtnViewSourceDocument;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.PopupMenu popupMenu1;
		private DevExpress.XtraEditors.CheckEdit ckEdtShowDEAccDescription;
		private DevExpress.XtraEditors.CheckEdit ckEdtShowDepartment;
		private DevExpress.XtraEditors.CheckEdit ckEdtShowProject;
		private DevExpress.XtraEditors.CheckEdit ckEdtShowRefNo2;
		private DevExpress.XtraEditors.CheckEdit ckEdtShowTransactionDescription;
		private DevExpress.XtraEditors.GroupControl grpBxFilterOptions;
		private DevExpress.XtraEditors.PanelControl panel1;
		private DevExpress.XtraEditors.PanelControl panelCriteria;
		private DevExpress.XtraEditors.SimpleButton sbtnClose;
		private DevExpress.XtraEditors.SimpleButton sbtnInquiry;
		private DevExpress.XtraEditors.SimpleButton sbtnToggleOptions;
		private DevExpress.XtraGrid.Columns.GridColumn colBalance;
		private DevExpress.XtraGrid.Columns.GridColumn colCR;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colDEAccDesc;
		private DevExpress.XtraGrid.Columns.GridColumn colDEAccDesc2;
		private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
		private DevExpress.XtraGrid.Columns.GridColumn colDescription;
		private DevExpress.XtraGrid.Columns.GridColumn colDR;
		private DevExpress.XtraGrid.Columns.GridColumn colHomeBalance;
		private DevExpress.XtraGrid.Columns.GridColumn colHomeCR;
		private DevExpress.XtraGrid.Columns.GridColumn colHomeDR;
		private DevExpress.XtraGrid.Columns.GridColumn colJournalType;
		private DevExpress.XtraGrid.Columns.GridColumn colOrgCR;
		private DevExpress.XtraGrid.Columns.GridColumn colOrgDR;
		private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
		private DevExpress.XtraGrid.Columns.GridColumn colRefNo1;
		private DevExpress.XtraGrid.Columns.GridColumn colRefNo2;
		private DevExpress.XtraGrid.Columns.GridColumn colTransDate;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblAccount;
		private System.Windows.Forms.Label lblDateFrom;
		private System.Windows.Forms.Label lblDateTo;

		/// <summary>
		/// Same as the main constructor with isCashTransaction set to false.
		/// </summary>
		public FormTransactionDrillDown(DBSetting dbSetting, AccountBalanceType balType, string accNo, DateTime startDate, DateTime endDate, Dimension project, Dimension department)
			: this(dbSetting, balType, false, accNo, startDate, endDate, project, department)
		{
		}

		public FormTransactionDrillDown(DBSetting dbSetting, AccountBalanceType balType, bool isCashTransaction, string accNo, DateTime startDate, DateTime endDate, Dimension project, Dimension department)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			

			this.Icon = CYDETOR.TelroNex.Application.Icon;
			this.myDBSetting = dbSetting;
			this.myUserAuthentication = UserAuthentication.GetOrCreate(myDBSetting);
			this.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			this.myAccNo = accNo;
			this.myStartDate = startDate;
			this.myEndDate = endDate;
			this.myProject = project;
			this.myDepartment = department;
			// The drill-down flag and balance type are set here, before the first Inquire call
			// made from the Load handler.
			this.myLedger = Ledger.Ledger.Create(dbSetting);;
			this.myLedger.myForTransactionDrillDown = true;
			this.myLedger.myBalType = balType;
			this.myIsCashTransaction = isCashTransaction;

			// Forces the grid to finish initializing now, before the mouse helper and row-select
			// helper below attach to gridView1.
			this.gridControl1.ForceInitialize();

			GL g = GL.Create(myDBSetting);
			// The header reads the account number, two spaces, then its description in
			// parentheses.
			this.lblAccount.Text = accNo + "  (" + g.GetAccountDescription(accNo) + ")";
			// A fixed day/month/year pattern is used, not the current culture's date format.
			this.lblDateFrom.Text = startDate.ToString("dd/MM/yyyy");
			this.lblDateTo.Text = endDate.ToString("dd/MM/yyyy");

			// Tracks which mouse button was pressed, so gridView1_DoubleClick can ignore non-left
			// double-clicks.
			this.myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(gridView1);

			GridViewUtils.EnableRightMouseDownAsRowSelect(gridView1);
		}

		private void FormTransactionDrillDown_Load(object sender, EventArgs e)
		{
			new CustomizeGridLayout(myDBSetting, this.Name, this.gridView1);
			InitFormControls();
			// Setting Checked raises CheckedChanged only when the value changes, and that handler
			// places the column. Project is set before department so the department handler sees
			// colProjNo's new index and picks position 4 rather than 3.
			this.ckEdtShowProject.Checked = (myProject.Type != DimensionType.NoFilter);
			this.ckEdtShowDepartment.Checked = (myDepartment.Type != DimensionType.NoFilter);
			// Runs the first inquiry as soon as the form loads.
			this.sbtnInquiry.PerformClick();
		}

		private void InitFormControls()
		{
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
			// Each field name is paired with a format kind that InitControls applies to the form's
			// controls.
			formControlUtil.AddField("OrgDR", "Currency");
			formControlUtil.AddField("OrgCR", "Currency");
			formControlUtil.AddField("DR", "Currency");
			formControlUtil.AddField("CR", "Currency");
			formControlUtil.AddField("HomeDR", "Currency");
			formControlUtil.AddField("HomeCR", "Currency");
			formControlUtil.AddField("Balance", "Currency");
			formControlUtil.AddField("HomeBalance", "Currency");			
			formControlUtil.AddField("CurrencyRate", "CurrencyRate");
			formControlUtil.AddField("ToHomeRate", "CurrencyRate");
			formControlUtil.AddField("TransDate", "Date");
			formControlUtil.InitControls(this);
			// Adds per-group sums of HomeDR and HomeCR, with the caption's format string taken
			// from the currency decimal setting.
			this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeDR", null, Localizer.GetString(GridGroupSummaryItemStringId.HomeDR, myDecimalSetting.GetCurrencyFormatString(0)));
			this.gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeCR", null, Localizer.GetString(GridGroupSummaryItemStringId.HomeCR, myDecimalSetting.GetCurrencyFormatString(0)));
		}

		private void sbtnInquiry_Click(object sender, System.EventArgs e)
		{
			// A fresh criteria object is built on every click, so any filter not set below keeps
			// its default.
			LedgerCriteria criteria = new LedgerCriteria();
			criteria.FromDate = myStartDate;
			criteria.ToDate = myEndDate;
			criteria.ShowProject = ckEdtShowProject.Checked;
			criteria.ShowDepartment = ckEdtShowDepartment.Checked;
			criteria.ShowTransactionDescription = ckEdtShowTransactionDescription.Checked;
			criteria.ShowDEAccDescription = ckEdtShowDEAccDescription.Checked;
			criteria.ShowRefNo2 = ckEdtShowRefNo2.Checked;
			criteria.AddProfitToRetainedEarning = true;
			criteria.ShowCashTransaction = myIsCashTransaction;
			criteria.LedgerType = LedgerType.Summarized;

			// The inquiry always covers just the one account given to the constructor.
			criteria.AccountFilter.ByOne(myAccNo);

			// project filter
			if (myProject.Type == DimensionType.ByIndividual)
			{
				// An empty list, or one whose first entry is null, becomes a single null code.
				// Later null entries stay as null items in the array passed to ByIndividual.
				if (myProject.Count == 0 || myProject[0] == null)
					criteria.ProjectFilter.ByOne(null);
				else
				{
					string[] codes = new string[myProject.Count];
					for (int i = 0; i < myProject.Count; i++)
					{
						if (myProject[i] == null)
							codes[i] = null;
						else
							codes[i] = myProject[i].ToString();
					}
					criteria.ProjectFilter.ByIndividual(codes);
				}
			}
			else if (myProject.Type == DimensionType.ByRange)
			{
				// Null bounds become empty strings; e.g. From null and To "P200" give ByRange("",
				// "P200").
				string fromCode = "";
				if (myProject.From != null)
					fromCode = myProject.From.ToString();
				string toCode = "";
				if (myProject.To != null)
					toCode = myProject.To.ToString();
				criteria.ProjectFilter.ByRange(fromCode, toCode);
			}

			// department filter
			if (myDepartment.Type == DimensionType.ByIndividual)
			{
				// Department codes follow the same rules as the project codes above.
				if (myDepartment.Count == 0 || myDepartment[0] == null)
					criteria.DeptFilter.ByOne(null);
				else
				{
					string[] codes = new string[myDepartment.Count];
					for (int i = 0; i < myDepartment.Count; i++)
					{
						if (myDepartment[i] == null)
							codes[i] = null;
						else
							codes[i] = myDepartment[i].ToString();
					}
					criteria.DeptFilter.ByIndividual(codes);
				}
			}
			else if (myDepartment.Type == DimensionType.ByRange)
			{
				string fromCode = "";
				if (myDepartment.From != null)
					fromCode = myDepartment.From.ToString();
				string toCode = "";
				if (myDepartment.To != null)
					toCode = myDepartment.To.ToString();
				criteria.DeptFilter.ByRange(fromCode, toCode);
			}

			// The wait cursor is restored in finally even if Inquire throws. The grid is unbound
			// first, so a failed query leaves the grid empty instead of showing the old table.
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			gridControl1.DataSource = null;
			try
			{
				myLedger.Inquire(criteria);
			}
			finally
			{
				Cursor.Current = oldCursor;
			}

			gridControl1.DataSource = myLedger.ResultTable;

			// Optional columns follow the checkbox states read for this inquiry.
			colDEAccDesc.Visible = ckEdtShowDEAccDescription.Checked;
			colDescription.Visible = ckEdtShowTransactionDescription.Checked;
			colRefNo2.Visible = ckEdtShowRefNo2.Checked;

			// The options toggle stays disabled if the ledger returned no result table.
			sbtnToggleOptions.Enabled = gridControl1.DataSource != null;
		}

		/// <summary>
		/// Shown project column goes to visible position 3. When hidden, it is also removed from
		/// the customization form, so the user cannot drag it back.
		/// </summary>
		private void checkEditShowProject_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.ckEdtShowProject.Checked)
				colProjNo.VisibleIndex=3;
			else
			{
				colProjNo.VisibleIndex=-1;
				colProjNo.OptionsColumn.ShowInCustomizationForm = false;
			}
		}

		/// <summary>
		/// The department column sits right after the project column when that one is visible,
		/// otherwise at position 3. Unchecking project later does not move an already placed
		/// department column.
		/// </summary>
		private void checkEditShowDepartment_CheckedChanged(object sender, System.EventArgs e)
		{
			if (this.ckEdtShowDepartment.Checked)
			{
				if (colProjNo.VisibleIndex >= 0)
					colDeptNo.VisibleIndex=4;
				else
					colDeptNo.VisibleIndex=3;
			}
			else
			{
				colDeptNo.VisibleIndex=-1;
				colDeptNo.OptionsColumn.ShowInCustomizationForm = false;
			}
		}

		/// <summary>
		/// sbtnClose is also the form's CancelButton, so Esc reaches this same close.
		/// </summary>
		private void simpleButton1_Click(object sender, System.EventArgs e)
		{
			this.Close();			
		}

		private void sbtnToggleOptions_Click(object sender, System.EventArgs e)
		{
			// The button caption always names the action the next click will perform.
			this.panelCriteria.Visible = ! this.panelCriteria.Visible;
			if (this.panelCriteria.Visible)
				this.sbtnToggleOptions.Text = Localizer.GetString(GLStringId.Code_HideOptions);
			else
				this.sbtnToggleOptions.Text = Localizer.GetString(GLStringId.Code_ShowOptions);
		}

		/// <summary>
		/// KeyPreview is on, so F9 and F6 work from any control, and each one acts only when its
		/// button is enabled.
		/// </summary>
		private void FormJournalOfTransaction_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F9)
			{
				if (this.sbtnInquiry.Enabled)
					this.sbtnInquiry.PerformClick();
			}
			else if (e.KeyCode == Keys.F6)
			{
				if (this.sbtnToggleOptions.Enabled)
					this.sbtnToggleOptions.PerformClick();
			}
		}

		private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
		{
			// Cells holding DateTime.MinValue are shown blank rather than as a date.
			if (e.Column.FieldName == "TransDate" && e.CellValue != null)
			{
				DateTime d = (DateTime)e.CellValue;
				if (d == DateTime.MinValue)
					e.DisplayText = "";
			}
		}

		private void gridView1_DoubleClick(object sender, System.EventArgs e)
		{
			// Only a left-button double-click on a data row, by a user holding the drill-down
			// right, opens the document.
			if (! myMouseDownHelper.IsLeftMouseDown)
				return;

			if (GridViewUtils.GetGridHitInfo((DevExpress.XtraGrid.Views.Grid.GridView)sender).InRow)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
					GoToDocument();
			}
		}

		/// <summary>
		/// Uses the focused row's SourceType and SourceKey columns; with no focused row, nothing
		/// happens.
		/// </summary>
		private void GoToDocument()
		{
			DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
			if (row != null)
			{
				string sourceType = row["SourceType"].ToString();
				long sourceKey = CYDETOR.Data.Convert.ToInt64(row["SourceKey"]);
				DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
			}
		}

		private void barBtnViewSourceDocument_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The access check for this path happens in barManager1_QueryShowPopupMenu before the
			// menu is shown.
			this.GoToDocument();
		}

		private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
		{
			// The menu item is enabled when the view has any rows.
			bool hasRow = (((DevExpress.XtraGrid.Views.Grid.GridView)sender).RowCount > 0);
			if (this.barBtnViewSourceDocument != null)
				this.barBtnViewSourceDocument.Enabled = hasRow;
		}

		private void barManager1_QueryShowPopupMenu(object sender, DevExpress.XtraBars.QueryShowPopupMenuEventArgs e)
		{
			// Menus other than popupMenu1 are left alone. Without the drill-down right, the menu
			// is suppressed entirely.
			if (e.Menu != this.popupMenu1)
				return;

			if (!myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
				e.Cancel = true;
				return;
			}

			GridHitInfo hit = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(this.gridView1);
			// On a row the item is shown; on the column or group panel the menu is cancelled;
			// anywhere else the menu opens with the item hidden.
			if (hit.InRow)
				this.barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
			else if (hit.InColumnPanel || hit.InGroupPanel)
				e.Cancel = true;
			else
				this.barBtnViewSourceDocument.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Builds the controls, grid columns and popup menu, and wires every event handler used
		/// above; layout values come from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormTransactionDrillDown));
			this.panelCriteria = new DevExpress.XtraEditors.PanelControl();
			this.grpBxFilterOptions = new DevExpress.XtraEditors.GroupControl();
			this.ckEdtShowRefNo2 = new DevExpress.XtraEditors.CheckEdit();
			this.ckEdtShowDEAccDescription = new DevExpress.XtraEditors.CheckEdit();
			this.lblDateTo = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.lblAccount = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lblDateFrom = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.ckEdtShowTransactionDescription = new DevExpress.XtraEditors.CheckEdit();
			this.ckEdtShowDepartment = new DevExpress.XtraEditors.CheckEdit();
			this.ckEdtShowProject = new DevExpress.XtraEditors.CheckEdit();
			this.panel1 = new DevExpress.XtraEditors.PanelControl();
			this.sbtnInquiry = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
			this.sbtnToggleOptions = new DevExpress.XtraEditors.SimpleButton();
			this.gridControl1 = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colJournalType = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colTransDate = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDEAccDesc = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDEAccDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefNo1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colRefNo2 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colHomeDR = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colHomeCR = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrgDR = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colOrgCR = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDR = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCR = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colBalance = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colHomeBalance = new DevExpress.XtraGrid.Columns.GridColumn();
			this.popupMenu1 = new DevExpress.XtraBars.PopupMenu();
			this.barBtnViewSourceDocument = new DevExpress.XtraBars.BarButtonItem();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).BeginInit();
			this.panelCriteria.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).BeginInit();
			this.grpBxFilterOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtShowRefNo2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDEAccDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtShowTransactionDescription.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDepartment.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtShowProject.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			this.SuspendLayout();
			// 
			// panelCriteria
			// 
			this.panelCriteria.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelCriteria.Controls.Add(this.grpBxFilterOptions);
			resources.ApplyResources(this.panelCriteria, "panelCriteria");
			this.panelCriteria.Name = "panelCriteria";
			// 
			// grpBxFilterOptions
			// 
			this.grpBxFilterOptions.Controls.Add(this.ckEdtShowRefNo2);
			this.grpBxFilterOptions.Controls.Add(this.ckEdtShowDEAccDescription);
			this.grpBxFilterOptions.Controls.Add(this.lblDateTo);
			this.grpBxFilterOptions.Controls.Add(this.label2);
			this.grpBxFilterOptions.Controls.Add(this.lblAccount);
			this.grpBxFilterOptions.Controls.Add(this.label1);
			this.grpBxFilterOptions.Controls.Add(this.lblDateFrom);
			this.grpBxFilterOptions.Controls.Add(this.label3);
			this.grpBxFilterOptions.Controls.Add(this.ckEdtShowTransactionDescription);
			this.grpBxFilterOptions.Controls.Add(this.ckEdtShowDepartment);
			this.grpBxFilterOptions.Controls.Add(this.ckEdtShowProject);
			resources.ApplyResources(this.grpBxFilterOptions, "grpBxFilterOptions");
			this.grpBxFilterOptions.Name = "grpBxFilterOptions";
			// 
			// ckEdtShowRefNo2
			// 
			resources.ApplyResources(this.ckEdtShowRefNo2, "ckEdtShowRefNo2");
			this.ckEdtShowRefNo2.Name = "ckEdtShowRefNo2";
			this.ckEdtShowRefNo2.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowRefNo2.Properties.Appearance.BackColor")));
			this.ckEdtShowRefNo2.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtShowRefNo2.Properties.Caption = resources.GetString("ckEdtShowRefNo2.Properties.Caption");
			// 
			// ckEdtShowDEAccDescription
			// 
			resources.ApplyResources(this.ckEdtShowDEAccDescription, "ckEdtShowDEAccDescription");
			this.ckEdtShowDEAccDescription.Name = "ckEdtShowDEAccDescription";
			this.ckEdtShowDEAccDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowDEAccDescription.Properties.Appearance.BackColor")));
			this.ckEdtShowDEAccDescription.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtShowDEAccDescription.Properties.Caption = resources.GetString("ckEdtShowDEAccDescription.Properties.Caption");
			// 
			// lblDateTo
			// 
			resources.ApplyResources(this.lblDateTo, "lblDateTo");
			this.lblDateTo.ForeColor = System.Drawing.Color.DarkGreen;
			this.lblDateTo.Name = "lblDateTo";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// lblAccount
			// 
			resources.ApplyResources(this.lblAccount, "lblAccount");
			this.lblAccount.ForeColor = System.Drawing.Color.DarkGreen;
			this.lblAccount.Name = "lblAccount";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
			// 
			// lblDateFrom
			// 
			resources.ApplyResources(this.lblDateFrom, "lblDateFrom");
			this.lblDateFrom.ForeColor = System.Drawing.Color.DarkGreen;
			this.lblDateFrom.Name = "lblDateFrom";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// ckEdtShowTransactionDescription
			// 
			resources.ApplyResources(this.ckEdtShowTransactionDescription, "ckEdtShowTransactionDescription");
			this.ckEdtShowTransactionDescription.Name = "ckEdtShowTransactionDescription";
			this.ckEdtShowTransactionDescription.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowTransactionDescription.Properties.Appearance.BackColor")));
			this.ckEdtShowTransactionDescription.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtShowTransactionDescription.Properties.Caption = resources.GetString("ckEdtShowTransactionDescription.Properties.Caption");
			// 
			// ckEdtShowDepartment
			// 
			resources.ApplyResources(this.ckEdtShowDepartment, "ckEdtShowDepartment");
			this.ckEdtShowDepartment.Name = "ckEdtShowDepartment";
			this.ckEdtShowDepartment.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowDepartment.Properties.Appearance.BackColor")));
			this.ckEdtShowDepartment.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtShowDepartment.Properties.Caption = resources.GetString("ckEdtShowDepartment.Properties.Caption");
			this.ckEdtShowDepartment.CheckedChanged += new System.EventHandler(this.checkEditShowDepartment_CheckedChanged);
			// 
			// ckEdtShowProject
			// 
			resources.ApplyResources(this.ckEdtShowProject, "ckEdtShowProject");
			this.ckEdtShowProject.Name = "ckEdtShowProject";
			this.ckEdtShowProject.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ckEdtShowProject.Properties.Appearance.BackColor")));
			this.ckEdtShowProject.Properties.Appearance.Options.UseBackColor = true;
			this.ckEdtShowProject.Properties.Caption = resources.GetString("ckEdtShowProject.Properties.Caption");
			this.ckEdtShowProject.CheckedChanged += new System.EventHandler(this.checkEditShowProject_CheckedChanged);
			// 
			// panel1
			// 
			this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panel1.Controls.Add(this.sbtnInquiry);
			this.panel1.Controls.Add(this.sbtnClose);
			this.panel1.Controls.Add(this.sbtnToggleOptions);
			resources.ApplyResources(this.panel1, "panel1");
			this.panel1.Name = "panel1";
			// 
			// sbtnInquiry
			// 
			resources.ApplyResources(this.sbtnInquiry, "sbtnInquiry");
			this.sbtnInquiry.Name = "sbtnInquiry";
			this.sbtnInquiry.Click += new System.EventHandler(this.sbtnInquiry_Click);
			// 
			// sbtnClose
			// 
			this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			resources.ApplyResources(this.sbtnClose, "sbtnClose");
			this.sbtnClose.Name = "sbtnClose";
			this.sbtnClose.Click += new System.EventHandler(this.simpleButton1_Click);
			// 
			// sbtnToggleOptions
			// 
			resources.ApplyResources(this.sbtnToggleOptions, "sbtnToggleOptions");
			this.sbtnToggleOptions.Name = "sbtnToggleOptions";
			this.sbtnToggleOptions.Click += new System.EventHandler(this.sbtnToggleOptions_Click);
			// 
			// gridControl1
			// 
			resources.ApplyResources(this.gridControl1, "gridControl1");
			this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
			this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
			this.gridControl1.MainView = this.gridView1;
			this.gridControl1.Name = "gridControl1";
			this.gridControl1.UseEmbeddedNavigator = true;
			this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
				this.gridView1});
			// 
			// gridView1
			// 
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
				this.colJournalType,
				this.colTransDate,
				this.colDEAccDesc,
				this.colDEAccDesc2,
				this.colRefNo1,
				this.colRefNo2,
				this.colDescription,
				this.colHomeDR,
				this.colHomeCR,
				this.colOrgDR,
				this.colOrgCR,
				this.colDR,
				this.colCR,
				this.colBalance,
				this.colProjNo,
				this.colDeptNo,
				this.colCurrencyCode,
				this.colHomeBalance});
			this.gridView1.GridControl = this.gridControl1;
			resources.ApplyResources(this.gridView1, "gridView1");
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsView.ShowFooter = true;
			this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
			this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
			this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
			// 
			// colJournalType
			// 
			resources.ApplyResources(this.colJournalType, "colJournalType");
			this.colJournalType.FieldName = "JournalType";
			this.colJournalType.Name = "colJournalType";
			// 
			// colTransDate
			// 
			resources.ApplyResources(this.colTransDate, "colTransDate");
			this.colTransDate.FieldName = "TransDate";
			this.colTransDate.Name = "colTransDate";
			// 
			// colDEAccDesc
			// 
			resources.ApplyResources(this.colDEAccDesc, "colDEAccDesc");
			this.colDEAccDesc.FieldName = "DEAccDescription";
			this.colDEAccDesc.Name = "colDEAccDesc";
			// 
			// colDEAccDesc2
			// 
			resources.ApplyResources(this.colDEAccDesc2, "colDEAccDesc2");
			this.colDEAccDesc2.FieldName = "DEAccDesc2";
			this.colDEAccDesc2.Name = "colDEAccDesc2";
			// 
			// colRefNo1
			// 
			resources.ApplyResources(this.colRefNo1, "colRefNo1");
			this.colRefNo1.FieldName = "RefNo1";
			this.colRefNo1.Name = "colRefNo1";
			// 
			// colRefNo2
			// 
			resources.ApplyResources(this.colRefNo2, "colRefNo2");
			this.colRefNo2.FieldName = "RefNo2";
			this.colRefNo2.Name = "colRefNo2";
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			// 
			// colHomeDR
			// 
			resources.ApplyResources(this.colHomeDR, "colHomeDR");
			this.colHomeDR.FieldName = "HomeDR";
			this.colHomeDR.Name = "colHomeDR";
			this.colHomeDR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colHomeDR.Summary"))))});
			// 
			// colHomeCR
			// 
			resources.ApplyResources(this.colHomeCR, "colHomeCR");
			this.colHomeCR.FieldName = "HomeCR";
			this.colHomeCR.Name = "colHomeCR";
			this.colHomeCR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colHomeCR.Summary"))))});
			// 
			// colOrgDR
			// 
			resources.ApplyResources(this.colOrgDR, "colOrgDR");
			this.colOrgDR.FieldName = "OrgDR";
			this.colOrgDR.Name = "colOrgDR";
			this.colOrgDR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colOrgDR.Summary"))))});
			// 
			// colOrgCR
			// 
			resources.ApplyResources(this.colOrgCR, "colOrgCR");
			this.colOrgCR.FieldName = "OrgCR";
			this.colOrgCR.Name = "colOrgCR";
			this.colOrgCR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colOrgCR.Summary"))))});
			// 
			// colDR
			// 
			resources.ApplyResources(this.colDR, "colDR");
			this.colDR.FieldName = "DR";
			this.colDR.Name = "colDR";
			this.colDR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colDR.Summary"))))});
			// 
			// colCR
			// 
			resources.ApplyResources(this.colCR, "colCR");
			this.colCR.FieldName = "CR";
			this.colCR.Name = "colCR";
			this.colCR.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
				new DevExpress.XtraGrid.GridColumnSummaryItem(((DevExpress.Data.SummaryItemType)(resources.GetObject("colCR.Summary"))))});
			// 
			// colBalance
			// 
			resources.ApplyResources(this.colBalance, "colBalance");
			this.colBalance.FieldName = "Balance";
			this.colBalance.Name = "colBalance";
			this.colBalance.OptionsColumn.AllowEdit = false;
			this.colBalance.OptionsColumn.ReadOnly = true;
			// 
			// colProjNo
			// 
			resources.ApplyResources(this.colProjNo, "colProjNo");
			this.colProjNo.FieldName = "ProjNo";
			this.colProjNo.Name = "colProjNo";
			// 
			// colDeptNo
			// 
			resources.ApplyResources(this.colDeptNo, "colDeptNo");
			this.colDeptNo.FieldName = "DeptNo";
			this.colDeptNo.Name = "colDeptNo";
			// 
			// colCurrencyCode
			// 
			resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
			this.colCurrencyCode.FieldName = "CurrencyCode";
			this.colCurrencyCode.Name = "colCurrencyCode";
			// 
			// colHomeBalance
			// 
			resources.ApplyResources(this.colHomeBalance, "colHomeBalance");
			this.colHomeBalance.FieldName = "HomeBalance";
			this.colHomeBalance.Name = "colHomeBalance";
			this.colHomeBalance.OptionsColumn.AllowEdit = false;
			this.colHomeBalance.OptionsColumn.ReadOnly = true;
			// 
			// popupMenu1
			// 
			this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnViewSourceDocument)});
			this.popupMenu1.Manager = this.barManager1;
			this.popupMenu1.Name = "popupMenu1";
			// 
			// barBtnViewSourceDocument
			// 
			resources.ApplyResources(this.barBtnViewSourceDocument, "barBtnViewSourceDocument");
			this.barBtnViewSourceDocument.Id = 0;
			this.barBtnViewSourceDocument.Name = "barBtnViewSourceDocument";
			this.barBtnViewSourceDocument.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnViewSourceDocument_ItemClick);
			// 
			// barManager1
			// 
			this.barManager1.DockControls.Add(this.barDockControlTop);
			this.barManager1.DockControls.Add(this.barDockControlBottom);
			this.barManager1.DockControls.Add(this.barDockControlLeft);
			this.barManager1.DockControls.Add(this.barDockControlRight);
			this.barManager1.Form = this;
			this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
				this.barBtnViewSourceDocument});
			this.barManager1.MaxItemId = 1;
			this.barManager1.SetPopupContextMenu(this.gridControl1, this.popupMenu1);
			this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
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
			// FormTransactionDrillDown
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.CancelButton = this.sbtnClose;
			this.Controls.Add(this.gridControl1);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panelCriteria);
			this.Controls.Add(this.barDockControlLeft);
			this.Controls.Add(this.barDockControlRight);
			this.Controls.Add(this.barDockControlBottom);
			this.Controls.Add(this.barDockControlTop);
			this.KeyPreview = true;
			this.Name = "FormTransactionDrillDown";
			this.Load += new System.EventHandler(this.FormTransactionDrillDown_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormJournalOfTransaction_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.panelCriteria)).EndInit();
			this.panelCriteria.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.grpBxFilterOptions)).EndInit();
			this.grpBxFilterOptions.ResumeLayout(false);
			this.grpBxFilterOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtShowRefNo2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDEAccDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtShowTransactionDescription.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtShowDepartment.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ckEdtShowProject.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
