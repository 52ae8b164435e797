/*
 * Shows ledger lines for one account over a date range in a read-only grid, with HomeDR, HomeCR
 * and HomeBalance summaries, and lets the user open a line's source document. SetDBSetting must
 * run first: it loads the decimal settings, sets up formats and summaries, creates the mouse
 * helper and clears the initialize flag. Initialize then creates the Ledger and its criteria, sets
 * the flag and calls Reload. Reload queries again only when an argument has changed, then rebinds
 * the grid to the result table. The custom balance summaries share one running total, myCustomSum,
 * across summary events.
 */
namespace CYDETOR.TelroNex.GL.Ledger {
	#region Using Directives

	using System;
	using System.Data;
	using System.Drawing;
	using System.Text;
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.XtraEditors;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using DevExpress.XtraGrid.Views.Base;
	using CYDETOR.Application;
	using CYDETOR.TelroNex;
	using CYDETOR.TelroNex.XtraUtils;
	using CYDETOR.Data;
	using CYDETOR.Localization;
	using CYDETOR.XtraUtils;
	using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
	using CYDETOR.TelroNex.Settings;

	#endregion Using Directives

	public partial class UCLedger : DevExpress.XtraEditors.XtraUserControl {
		private CYDETOR.Data.DBSetting myDBSetting;
		private bool myIsInitialize;
		private bool myIsShowDesc;
		private bool myIsShowDEAccDesc;
		private bool myIsShowRefNo2;
		private bool myIsShowProject;
		private bool myIsShowDept;
		private Ledger myLedger;
		private LedgerCriteria myLedgerCriteria;
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
		private string myAccNo;
		private DateTime myFromDate;
		private DateTime myToDate;
		private bool myAddProfitToRetainedEarning;
		private CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
		/// <summary>
		/// Running total for the Custom HomeBalance summaries. It is reset at the Start step of
		/// each pass and read back at Finalize.
		/// </summary>
		private decimal myCustomSum=0;

		/// <summary>
		/// Returns the "no account" message while myAccNo is empty, otherwise the message formatted
		/// with the account number. It relies on SetDBSetting or Reload having set myAccNo.
		/// </summary>
		public string ToolTipInfo {
			get {
				string fToolTipInfo = Localizer.GetString(UCLedgerStringId.ShowMessage_NoAccNo);
				if (myAccNo.Length != 0) {
					fToolTipInfo = Localizer.GetString(UCLedgerStringId.ShowMessage_AccNo, myAccNo);
				}
				return fToolTipInfo;
			}
		}

		public UCLedger() {
			InitializeComponent();
		}

		/// <summary>
		/// Must come before Initialize: the double-click handler uses the mouse helper created
		/// here, and InitializeFormControl adds summaries only when DecimalSetting.GetOrCreate
		/// returns a setting. Clearing myIsInitialize makes Reload do nothing until Initialize runs
		/// again.
		/// </summary>
		public void SetDBSetting(CYDETOR.Data.DBSetting dbSetting) {
			myDBSetting = dbSetting;
			myDecimalSetting = DecimalSetting.GetOrCreate(myDBSetting);
			InitializeFormControl();
			myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(this.gridView1);
			GridViewUtils.EnableRightMouseDownAsRowSelect(this.gridView1);
			myIsInitialize = false;
			myAccNo = string.Empty;
		}

		/// <summary>
		/// Shorter overload: shows RefNo2, adds profit to retained earnings, and hides project and
		/// department.
		/// </summary>
		public void Initialize(DBSetting dbSetting, string accNo, object fromDate, object toDate, bool isShowDesc, bool isShowDEAccDesc) {
			Initialize(dbSetting, accNo, fromDate, toDate, isShowDesc, isShowDEAccDesc, true, true, false, false);
		}

		public void Initialize(DBSetting dbSetting, string accNo, object fromDate, object toDate, bool isShowDesc, bool isShowDEAccDesc, bool isShowRefNo2, bool addProfitToRetainedEarning, bool isShowProject, bool isShowDept) {
			myDBSetting = dbSetting;
			// The instance is not kept, so whatever it does to gridView1 happens in its
			// constructor.
			new CustomizeGridLayout(myDBSetting, this.Name, this.gridView1);
			myLedger = Ledger.Create(dbSetting);
			myLedgerCriteria = new LedgerCriteria();
			myLedgerCriteria.ShowZeroBalance = true;
			// Set before Reload, because Reload returns at once while this flag is false.
			myIsInitialize = true;
			Reload(accNo, fromDate, toDate, false, isShowDesc, isShowDEAccDesc, isShowRefNo2, addProfitToRetainedEarning, isShowProject, isShowDept);
		}

		public bool IsInitialize {
			get { return myIsInitialize; }
		}

		/// <summary>
		/// Makes the next Reload count as a change for any non-empty account. For example, after
		/// Reload("1000", …), this call followed by Reload("1000", same dates) runs the query
		/// again.
		/// </summary>
		public void SetFilterToBlank() {
			myAccNo = string.Empty;
		}

		public void Reload(string accNo, object fromDate, object toDate, bool forceReInquiry, bool isShowDesc, bool isShowDEAccDesc) {
			Reload(accNo, fromDate, toDate, forceReInquiry, isShowDesc, isShowDEAccDesc, true, true, false, false);
		}

		public void Reload(string accNo, object fromDate, object toDate, bool forceReInquiry, bool isShowDesc, bool isShowDEAccDesc, bool isShowRefNo2, bool addProfitToRetainedEarning, bool isShowProject, bool isShowDept) {
			if (!IsInitialize) return;
			// Null dates leave the current grid contents as they are.
			if (fromDate == null || toDate == null) return;
			DateTime newFromDate = CYDETOR.Data.Convert.ToDateTime(fromDate);
			DateTime newToDate = CYDETOR.Data.Convert.ToDateTime(toDate);
			// Only the date parts are compared, so 09:00 and 17:00 on the same day count as
			// unchanged. forceReInquiry skips this check.
			if (accNo == myAccNo && myFromDate.Date == newFromDate.Date && myToDate.Date == newToDate.Date && !forceReInquiry
				&& myIsShowDesc == isShowDesc && myIsShowDEAccDesc == isShowDEAccDesc && myAddProfitToRetainedEarning == addProfitToRetainedEarning
				&& myIsShowRefNo2 == isShowRefNo2 && myIsShowProject == isShowProject && myIsShowDept == isShowDept) {
				return;
			}
			// Stored before the query, so the next call compares against these values.
			myAccNo = accNo;
			myFromDate = newFromDate;
			myToDate = newToDate;
			myIsShowDesc = isShowDesc;
			myIsShowDEAccDesc = isShowDEAccDesc;
			myIsShowRefNo2 = isShowRefNo2;
			myAddProfitToRetainedEarning = addProfitToRetainedEarning;
			myIsShowProject = isShowProject;
			myIsShowDept = isShowDept;

			//---------------
			try {
				Inquire(accNo, newFromDate, newToDate, isShowDesc, isShowDEAccDesc, isShowRefNo2, addProfitToRetainedEarning, isShowProject, isShowDept);
			}
			catch (DataAccessException exception) {
				AppMessage.ShowErrorMessage(exception.Message);
				myAccNo = string.Empty;
				return;
			}
			// Binding again is needed after every query, because Inquire sets DataSource to null
			// first.
			this.gridControl1.DataSource = myLedger.ResultTable;
			this.gridView1.ExpandAllGroups();

			//---------------
			this.colDescription.Visible = isShowDesc;
			this.colDEAccDesc.Visible = isShowDEAccDesc;
			this.colRefNo2.Visible = isShowRefNo2;
			this.colProjNo.Visible = isShowProject;
			// Project and department columns also lose their place in the customization form when
			// turned off. Only the number columns have their visibility set here; the description
			// columns are only removed from that form.
			this.colProjNo.OptionsColumn.ShowInCustomizationForm = isShowProject;
			this.colProjDescription.OptionsColumn.ShowInCustomizationForm = isShowProject;
			this.colProjDesc2.OptionsColumn.ShowInCustomizationForm = isShowProject;
			this.colDeptNo.Visible = isShowDept;
			this.colDeptNo.OptionsColumn.ShowInCustomizationForm = isShowDept;
			this.colDeptDescription.OptionsColumn.ShowInCustomizationForm = isShowDept;
			this.colDeptDesc2.OptionsColumn.ShowInCustomizationForm = isShowDept;
		}

		/// <summary>
		/// Copies every option into the shared criteria, limits the account filter to accNo alone,
		/// and unbinds the grid before myLedger fills ResultTable.
		/// </summary>
		private void Inquire(string accNo, DateTime fromDate, DateTime toDate, bool isShowDesc, bool isShowDEAccDesc, bool isShowRefNo2, bool addProfitToRetainedEarning, bool isShowProject, bool isShowDept) {
			myLedgerCriteria.FromDate = fromDate;
			myLedgerCriteria.ToDate = toDate;
			myLedgerCriteria.ShowTransactionDescription = isShowDesc;
			myLedgerCriteria.ShowDEAccDescription = isShowDEAccDesc;
			myLedgerCriteria.ShowRefNo2 = isShowRefNo2;
			myLedgerCriteria.AddProfitToRetainedEarning = addProfitToRetainedEarning;
			myLedgerCriteria.ShowProject = isShowProject;
			myLedgerCriteria.ShowDepartment = isShowDept;
			myLedgerCriteria.AccountFilter.ByOne(accNo);
			gridControl1.DataSource = null;
			myLedger.Inquire(myLedgerCriteria);
		}

		/// <summary>
		/// Sets formats by field name (Currency, CurrencyRate, Date) for the controls of this user
		/// control. The first three group summaries have no column and appear as text in the group
		/// row; the last three sit under their own columns. Both HomeBalance summaries are Custom
		/// and are computed by gridView1_CustomSummaryCalculate.
		/// </summary>
		private void InitializeFormControl() {
			FormControlUtil helper = new FormControlUtil(myDBSetting);
			helper.AddField("OrgDR", "Currency");
			helper.AddField("OrgCR", "Currency");
			helper.AddField("DR", "Currency");
			helper.AddField("CR", "Currency");
			helper.AddField("HomeDR", "Currency");
			helper.AddField("HomeCR", "Currency");
			helper.AddField("Balance", "Currency");
			helper.AddField("HomeBalance", "Currency");
			helper.AddField("HomeBalance2", "Currency");
			helper.AddField("CurrencyRate", "CurrencyRate");
			helper.AddField("ToHomeRate", "CurrencyRate");
			helper.AddField("TransDate", "Date");
			helper.InitControls(this);
			if (myDecimalSetting != null) {
				gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeDR", null, Localizer.GetString(GridGroupSummaryItemStringId.HomeDR, myDecimalSetting.GetCurrencyFormatString(0)));
				gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeCR", null, Localizer.GetString(GridGroupSummaryItemStringId.HomeCR, myDecimalSetting.GetCurrencyFormatString(0)));
				gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Custom, "HomeBalance", null, Localizer.GetString(GridGroupSummaryItemStringId.HomeBalance, myDecimalSetting.GetCurrencyFormatString(0)));
				gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeDR", this.colHomeDR, myDecimalSetting.GetCurrencyFormatString(0));
				gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, "HomeCR", this.colHomeCR, myDecimalSetting.GetCurrencyFormatString(0));
				gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Custom, "HomeBalance", this.colHomeBalance, myDecimalSetting.GetCurrencyFormatString(0));
				gridView1.CustomSummaryCalculate+=new DevExpress.Data.CustomSummaryEventHandler(gridView1_CustomSummaryCalculate);
				gridView1.CustomDrawRowFooterCell +=new FooterCellCustomDrawEventHandler(gridView1_CustomDrawRowFooterCell);
			}
		}

		/// <summary>
		/// Paints only the HomeBalance group footer cell, white on dark green. Handled stops the
		/// grid from drawing that cell over it.
		/// </summary>
		void gridView1_CustomDrawRowFooterCell(object sender, FooterCellCustomDrawEventArgs e) {
			if (e.Column == this.colHomeBalance) {
				e.Appearance.BackColor = Color.DarkGreen;
				e.Appearance.ForeColor = Color.White;
				e.Appearance.DrawBackground(e.Cache, e.Bounds);
				e.Painter.DrawObject(e.Info);
				e.Handled = true;
			}
		}


		/// <summary>
		/// A row whose HomeDR and HomeCR are both null adds its HomeBalance; any other row adds
		/// HomeDR minus HomeCR. Example: a balance-only row of 500, a row with DR 200 and CR 0, and
		/// a row with DR 0 and CR 50 give 500 + 200 − 50 = 650.
		/// </summary>
		void gridView1_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e) {
			GridView view = sender as GridView;
			if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start) {
				myCustomSum = 0;
			}
			if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate) {
				DataRow row = view.GetDataRow(e.RowHandle);
				if (row != null) {
					if (row.IsNull("HomeDR") && row.IsNull("HomeCR")) {
						myCustomSum += CYDETOR.Data.Convert.ToDecimal(row["HomeBalance"]);
					}
					else {
						myCustomSum += (CYDETOR.Data.Convert.ToDecimal(row["HomeDR"]) - CYDETOR.Data.Convert.ToDecimal(row["HomeCR"]));
					}
				}
			}
			if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize) {
				e.TotalValue = myCustomSum;
			}
		}


		/// <summary>
		/// Does nothing when no data row has focus. RU and RT sources open as RS, and PU and PT
		/// open as PS; any other SourceType is passed on unchanged with its SourceKey.
		/// </summary>
		private void GoToDocument() {
			DataRow selectedRow = this.gridView1.GetDataRow(this.gridView1.FocusedRowHandle);
			if (selectedRow != null) {
				string sourceType = selectedRow["SourceType"].ToString();
				long sourceKey = CYDETOR.Data.Convert.ToInt64(selectedRow["SourceKey"]);

				if (sourceType == "RU" || sourceType == "RT") {
					sourceType = "RS";
				}
				else if (sourceType == "PU" || sourceType == "PT") {
					sourceType = "PS";
				}
				CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, sourceType, sourceKey);
			}
		}


		private void gridView1_DoubleClick(object sender, EventArgs e) {
			// A double-click that did not start with the left button is ignored.
			if (!myMouseDownHelper.IsLeftMouseDown) return;
			GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo((GridView)sender);
			// The row must be hit and the user must hold the SYS_BHV_DRILLDOWN right before the
			// document is opened.
			if (hitInfo.InRow) {
				if (TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN")) {
					GoToDocument();
				}
			}
		}

		private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e) {
			// A TransDate of DateTime.MinValue is shown blank instead of as the minimum date. The
			// cast assumes any non-null value in that column is a DateTime.
			if (e.Column.FieldName == "TransDate" && e.CellValue != null && (DateTime)e.CellValue == DateTime.MinValue) {
				e.DisplayText = "";
			}
		}

	}
}
