/*
 * Lets a user enter or view opening year-to-date balances per account for each month between the
 * fiscal year start period and the actual data start period, filtered by project and department.
 * The constructor loads a PBalanceDetail for that month count, and Load then adds one amount
 * column per month to the account tree, plus a home-amount column per month when the ledger has
 * foreign accounts. The project and department dialogs only change pending selections; Inquiry
 * applies them, offers to save unsaved edits, and rebuilds the table. Save warns when month totals
 * do not net to zero or stock accounts break the fiscal-year rules, then saves and reloads.
 * "__#Def#__" and "__#ALL#__" act as sentinel project and department numbers and are shown as
 * blank codes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Report;
using CYDETOR.Application;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;

using AccNoType = System.String;
using ProjectNoType = System.String;
using DepartmentNoType = System.String;

namespace CYDETOR.TelroNex.GL.YearToDate
{
	/// <summary>
	/// Single-instance form over a hierarchical balance table. When the fiscal year has no months
	/// before actual data starts, myPBalanceDetail stays null and Load closes the form.
	/// </summary>
	[CYDETOR.Application.SingleInstanceThreadForm()]
	public class FormYearToDate : DevExpress.XtraEditors.XtraForm
	{
		#region Declaration
		/// <summary>
		/// Database context handed to every settings, data and report object created here.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;
		private YearToDate myYearToDate = null;
		private YearToDateHelper myFormHelper = null;
		/// <summary>
		/// Working balance set; its FinalizePBalanceTable is the tree's data source and the
		/// helper's report table.
		/// </summary>
		private PBalanceDetail myPBalanceDetail = null;
        FiscalYear myFiscalYear = null;
		private string[] myDateInWordArr;
		/// <summary>
		/// True only when the detail is in Edit mode and both project and department selections
		/// allow editing; drives the Save button and which cells can be edited.
		/// </summary>
		private bool myCanEdit;
		private bool myProjCanEdit;
		private bool myDeptCanEdit;
		private string myProjNo;
		private string myDeptNo;
		/// <summary>
		/// Pending project picked in the dialog; it becomes myProjNo only when Inquiry runs.
		/// </summary>
		private string myTempProjNo;
		private string myTempDeptNo;
		private string myProjDesc;
		private string myDeptDesc;
		/// <summary>
		/// Id of the last focused node whose column read-only state was applied, so refocusing it
		/// does nothing; -1 forces the next focus change to recompute.
		/// </summary>
		private int myCurrentNodeID = -1;
		/// <summary>
		/// Currency of the row that last received the editable layout; used to skip recomputing
		/// when the next editable row has the same currency.
		/// </summary>
		private string myPrevCurrencyCode;
		/// <summary>
		/// -1 before any layout is applied, 0 after the editable layout, 1 after the read-only
		/// layout.
		/// </summary>
		private int myTreeColumnReadOnlyOption = -1;
        
		private DateTime myStartingDate;
		private CYDETOR.TelroNex.Period myStartPeriodNo;
		private CYDETOR.TelroNex.Period myEndPeriodNo;
		/// <summary>
		/// Number of month columns, counted as the actual start period number minus the fiscal
		/// start period number.
		/// </summary>
		private int NoOfMonth;

		protected Settings.DecimalSetting myDecimalSetting;
		protected Settings.GeneralSetting myGeneralSetting;
		protected UserAuthentication myUserAuthentication;
		#endregion

		#region Forms Constructor
		/// <summary>
		/// Builds the form and loads balances for the default null project and department.
		/// Everything that depends on myPBalanceDetail runs only when at least one month precedes
		/// actual data.
		/// </summary>
		public FormYearToDate(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            
			myDBSetting = dbSetting;
			myDecimalSetting = Settings.DecimalSetting.GetOrCreate(dbSetting);
			myGeneralSetting = Settings.GeneralSetting.GetOrCreate(dbSetting);
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			// Data access object whose LoadData produces the balance detail.
			myYearToDate = YearToDate.Create(myDBSetting);

			myProjNo = "__#Def#__";
			myDeptNo = "__#Def#__";
			myProjDesc = "Default Null Project";
			myDeptDesc = "Default Null Department";
			myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            // For example, fiscal start period 1 and actual data start period 4 give 3 months; 0
            // or less leaves the detail unloaded.
            NoOfMonth = myFiscalYear.ActualDataStartPeriod.PeriodNo - myFiscalYear.FiscalYearStartPeriod.PeriodNo;
			myFormHelper = new YearToDateHelper(dbSetting);
			if (NoOfMonth > 0)
			{
                
				myPBalanceDetail = myYearToDate.LoadData(NoOfMonth, myProjNo, myDeptNo, false);
                myStartPeriodNo = myFiscalYear.FiscalYearStartPeriod;
                myEndPeriodNo = myFiscalYear.ActualDataStartPeriod;
				myStartingDate = myStartPeriodNo.Date;
				myFormHelper.DtblPBalance = myPBalanceDetail.FinalizePBalanceTable;
				myFormHelper.DtblAccType = myPBalanceDetail.AccTypeTable;
				// The helper keeps blank codes for sentinel selections, the same mapping Inquiry
				// applies later.
				myFormHelper.ProjNo = "";
				myFormHelper.DeptNo = "";
				myFormHelper.ProjDesc = "Default Null Project";
				myFormHelper.DeptDesc = "Default Null Department";

				// The detail's period range runs from the fiscal year start up to the actual data
				// start period.
				myPBalanceDetail.StartPeriodNo = myStartPeriodNo.PeriodNo;
				myPBalanceDetail.EndPeriodNo = myEndPeriodNo.PeriodNo;

				myPBalanceDetail.Action = PBalanceDetail.ModifyAction.Edit;
				myPBalanceDetail.ProjCanEdit = true;
				myPBalanceDetail.DeptCanEdit = true;

				myProjCanEdit = true;
				myDeptCanEdit = true;
				myCanEdit = true;
				myTempProjNo = "__#Def#__";
				myTempDeptNo = "__#Def#__";
				txtProjDesc.Text = "Default Null Project";
				txtDeptDesc.Text = "Default Null Department";

				// Shows blank code boxes, since both pending selections are the default sentinel.
				AssignProjDept();

				SetFormProperties();
				// Month labels must exist before Load builds the month columns from them.
				SetPeriodTitle();
				myPBalanceDetail.GeneratePBalanceTable();
				UpdateStatus();
			}



			new CustomizeTreeListLayout(dbSetting, this.Name, treeListPBalance, CustomizeTreeListLayoutOption.None);
			RefreshDesignReport();
			// Re-evaluates the Design Report menu item whenever the user's access rights change.
			myUserAuthentication.AccessRight.AddListener(RefreshDesignReport, this);


			Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(YTDBalanceStringId.OpenedYearToDateBalanceMaintenanceWindow, myUserAuthentication.LoginUserID), "");
            
            
		}

		/// <summary>
		/// Copies the pending project and department codes into the read-only text boxes, showing
		/// sentinel values as empty text.
		/// </summary>
		private void AssignProjDept()
		{
			if ((myTempProjNo == "__#ALL#__") || (myTempProjNo == "__#Def#__"))
			{
				txtProjNo.Text = "";
			}
			else
			{
				txtProjNo.Text = myTempProjNo;
			}
			if ((myTempDeptNo == "__#ALL#__") || (myTempDeptNo == "__#Def#__"))
			{
				txtDeptNo.Text = "";
			}
			else
			{
				txtDeptNo.Text = myTempDeptNo;
			}
		}


		#endregion

		#region Method
		/// <summary>
		/// Builds the window title as the edit or view caption followed by "&lt;project,
		/// department&gt;" and shows Save only when editing is allowed and the detail is in Edit
		/// mode. Sentinel numbers are turned into their default or all-item wording.
		/// </summary>
		public void SetFormProperties()
		{
			string temp = "";
			if (myPBalanceDetail.ProjectNo == "__#ALL#__")
			{
				temp = Localizer.GetString(YTDBalanceStringId.Code_AllProjects);
			}
			else if (myPBalanceDetail.ProjectNo == "__#Def#__")
			{
				temp = "Default Null Project, ";
			}
			else
			{
				temp = myPBalanceDetail.ProjectNo + Localizer.GetString(YTDBalanceStringId.Code_Project);
			}
			if (myPBalanceDetail.DepartmentNo == "__#ALL#__")
			{
				temp += "All Departments";
			}
			else if (myPBalanceDetail.DepartmentNo == "__#Def#__")
			{
				temp += "Default Null Department";
			}
			else
			{
				temp += myPBalanceDetail.DepartmentNo + Localizer.GetString(YTDBalanceStringId.Code_Department);
			}
			temp = "<" + temp + ">";
			if (myCanEdit == true)
			{
				if (myPBalanceDetail.Action == PBalanceDetail.ModifyAction.Edit)
				{
					this.sBtnSave.Visible = true;
					temp = Localizer.GetString(YTDBalanceStringId.Code_EditYearToDateBalance) + temp;
					panelHeader1.Header = Localizer.GetString(YTDBalanceStringId.Code_EditYearToDateBalance);
					panelHeader1.Hint = Localizer.GetString(YTDBalanceStringId.Hint_EditYearToDateBalance);

				}
				else
				{
					this.sBtnSave.Visible = false;
					temp = Localizer.GetString(YTDBalanceStringId.Code_ViewYearToDateBalance) + temp;
					panelHeader1.Header = Localizer.GetString(YTDBalanceStringId.Code_ViewYearToDateBalance);
					panelHeader1.Hint = Localizer.GetString(YTDBalanceStringId.Hint_ViewYearToDateBalance);
				}
			}
			else
			{
				this.sBtnSave.Visible = false;
				temp = Localizer.GetString(YTDBalanceStringId.Code_ViewYearToDateBalance) + temp;
				panelHeader1.Header = Localizer.GetString(YTDBalanceStringId.Code_ViewYearToDateBalance);
				panelHeader1.Hint = Localizer.GetString(YTDBalanceStringId.Hint_ViewYearToDateBalance);
			}
			this.Text = temp;
		}

		/// <summary>
		/// Fills one "MMM yyyy" label per month, counting forward from the fiscal start date; with
		/// NoOfMonth 3 that gives the start month and the two after it.
		/// </summary>
		public void SetPeriodTitle()
		{
			myDateInWordArr = new string[NoOfMonth];
			for (int i = 0; i < NoOfMonth; i++)
			{
				myDateInWordArr[i] = myStartingDate.AddMonths(i).ToString("MMM yyyy");
			}
			myFormHelper.LabelMonth = myDateInWordArr;
		}

		/// <summary>
		/// Runs the Save handler directly when the user confirms. The result is true whenever the
		/// user chose Save, even if the save then stopped or failed, so callers recheck HasChanges.
		/// </summary>
		private bool AskSave()
		{

			if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(YTDBalanceStringId.Code_Save), Localizer.GetString(YTDBalanceStringId.ConfirmMessage_SaveCurrentFiscalYear)) == true)
			{
				sBtnSave_Click(null, null);
				return true;
			}
			else
			{
				return false;
			}

		}

        /// <summary>
        /// Adds the month columns after the designer columns and binds the tree to the finalized
        /// table. It needs HasMultiCurrency and the month labels set beforehand.
        /// </summary>
        private void SetUpTreeList()
        {
            // Drops editors left by earlier columns from the repository before new ones are
            // created.
            foreach (TreeListColumn col in treeListPBalance.Columns)
            {
                if (col.ColumnEdit != null)
                {
                    treeListPBalance.RepositoryItems.Remove(col.ColumnEdit);
                }
            }

            TreeListColumn[] tempColumnArr = null;
            
            int intKeep;
            if (myFormHelper.HasMultiCurrency == true)
            {
                // Two columns per month with multiple currencies; for example, 3 months give 6
                // columns: Month1Amt, Month1HomeAmt, Month2Amt and so on.
                tempColumnArr = new TreeListColumn[NoOfMonth * 2];
            }
            else
            {
                tempColumnArr = new TreeListColumn[NoOfMonth];
            }
            // New columns take visible positions straight after the existing ones.
            intKeep = treeListPBalance.Columns.Count;
            int tempX = 0;
            for (int i = 1; i <= NoOfMonth; i++)
            {
                TreeListColumn col = new TreeListColumn();
                string strDecimalFormat = myDecimalSetting.GetCurrencyFormatString(0);
                tempColumnArr[tempX++] = col;
                col.Caption = Localizer.GetString(YearToDateStringId.Amt, myDateInWordArr[i - 1]);
                // Field names must match the table's "Month{n}Amt" columns; the save checks and
                // the cell-change handler build the same names.
                col.FieldName = "Month" + i + "Amt";
                col.Name = "treeListColMonth" + i + "Amt";
                col.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
                col.SummaryFooterStrFormat = strDecimalFormat;
                col.VisibleIndex = intKeep++;
                RepositoryItemTextEdit editor = new RepositoryItemTextEdit();
                treeListPBalance.RepositoryItems.Add(editor);
                col.ColumnEdit = editor;

                if (myFormHelper.HasMultiCurrency == true)
                {
                    col = new TreeListColumn();
                    tempColumnArr[tempX++] = col;
                    col.Caption = Localizer.GetString(YearToDateStringId.HomeAmt, myDateInWordArr[i - 1]);
                    col.FieldName = "Month" + i + "HomeAmt";
                    col.Name = "treeListColMonth" + i + "HomeAmt";
                    col.VisibleIndex = intKeep++;
                    col.SummaryFooter = DevExpress.XtraTreeList.SummaryItemType.Sum;
                    col.SummaryFooterStrFormat = strDecimalFormat;
                    editor = new RepositoryItemTextEdit();
                    treeListPBalance.RepositoryItems.Add(editor);
                    col.ColumnEdit = editor;
                }
            }
            treeListPBalance.Columns.AddRange(tempColumnArr);

            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
            // Looks up each new column by field name and gives its editor the currency setup.
            for (int i = 1; i <= NoOfMonth; i++)
            {
                // Set Currency
                string strcol = "Month" + i + "Amt";
                formControlUtil.SetupRepositoryItem(treeListPBalance.Columns[strcol].ColumnEdit, "Currency");

                if (myFormHelper.HasMultiCurrency == true)
                {
                    string strcol2 = "Month" + i + "HomeAmt";
                    formControlUtil.SetupRepositoryItem(treeListPBalance.Columns[strcol2].ColumnEdit, "Currency");
                }
            }
            treeListPBalance.DataSource = myPBalanceDetail.FinalizePBalanceTable;
            treeListPBalance.BestFitColumns();
        }
        #endregion

		#region Form Events
        /// <summary>
        /// Adds the month columns and sets the header when a detail was loaded; otherwise it
        /// informs the user and closes. It then hides the project, department or whole filter panel
        /// for disabled modules.
        /// </summary>
        private void FormYearToDate_Load(object sender, EventArgs e)
        {
            if (myPBalanceDetail != null)
            {
                GL GL = GL.Create(myDBSetting);
                // Must be set before SetUpTreeList, which decides from it whether to add
                // home-amount columns.
                myFormHelper.HasMultiCurrency = GL.HasForeignAccount;
                SetUpTreeList();
                treeListPBalance.ExpandAll();
                treeListPBalance.FocusedNode = treeListPBalance.Nodes[0];
                if (myPBalanceDetail.Action == PBalanceDetail.ModifyAction.Edit)
                {
                    panelHeader1.Header = Localizer.GetString(YTDBalanceStringId.Code_EditYearToDateBalance);
                    panelHeader1.Hint = Localizer.GetString(YTDBalanceStringId.Hint_EditYearToDateBalance);
                }
                else
                {
                    panelHeader1.Header = Localizer.GetString(YTDBalanceStringId.Code_ViewYearToDateBalance);
                    panelHeader1.Hint = Localizer.GetString(YTDBalanceStringId.Hint_ViewYearToDateBalance);
                }
            }
            else
            {
                CYDETOR.Application.AppMessage.ShowInformationMessage(Localizer.GetString(YTDBalanceStringId.ShowMessage_ActualStartDateSameAsFiscalStartDate));
                this.Close();
            }

            if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.Project.Enable == false &&
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.Department.Enable == false)
            {
                this.panTop.Visible = false;
            }
            else if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.Project.Enable == false)
            {
                this.panProject.Visible = false;
                // With the project panel hidden, the department panel moves to the top row and the
                // Inquiry button lines up with it.
                this.panDept.Location = new Point(this.panDept.Location.X, 3);
                this.sBtnInquiry.Location = new Point(this.sBtnInquiry.Location.X, this.panDept.Location.Y);
            }
            else if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.Department.Enable == false)
            {
                this.panDept.Visible = false;
                this.panProject.Location = new Point(this.panProject.Location.X, 3);
                this.sBtnInquiry.Location = new Point(this.sBtnInquiry.Location.X, this.panProject.Location.Y);
            }
            // Shows the zero-balance option the helper already holds; the handler below writes
            // changes back.
            checkEditZeroBal.Checked = myFormHelper.Criteria.IncludeZeroBalance;
        }
		#endregion

		#region Private Method
		/// <summary>
		/// Commits the edit in progress, runs warnings the user can override, then saves and
		/// reloads for the applied project and department. Answering No to any warning returns
		/// without saving.
		/// </summary>
		private void sBtnSave_Click(object sender, EventArgs e)
		{
			bool canSave = true;
			int m = 0;
			// Without this, a value still in the cell editor would be missing from the totals and
			// the save.
			treeListPBalance.EndCurrentEdit();
			System.Windows.Forms.Cursor temp = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			try
			{
				// m counts columns until the first one with a non-zero footer sum, so it indexes
				// that column's caption for the warning. The five designer columns come first, so
				// m is 5 or more when a month column fails.
				foreach (TreeListColumn col in treeListPBalance.Columns)
				{
					if (CYDETOR.Data.Convert.ToDecimal(treeListPBalance.GetSummaryValue(col, false)) != 0)
					{
						canSave = false;
						break;
					}
					m = m + 1;
				}

				if (canSave == false)
				{
					string displayFieldName = treeListPBalance.Columns[m].Caption.ToString().Replace("\n", " "); ;

					if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(YTDBalanceStringId.Code_Save), Localizer.GetString(YTDBalanceStringId.ConfirmMessage_SaveNotBalance, displayFieldName)) == false)
					{
						return;
					}
				}

				// In this mode balances are expected only in the final month; any non-zero amount
				// in months 1 to NoOfMonth-1 triggers a warning. rowIdx holds the month number,
				// not a row.
				if (myFiscalYear.OpeningBalanceInYTD)
				{
					int rowIdx = -1;
					foreach (DataRow dr in myPBalanceDetail.FinalizePBalanceTable.Rows)
					{
						for (int i = 1; i <= myPBalanceDetail.NoOfMonth - 1; i++)
						{
							if (CYDETOR.Data.Convert.ToDecimal(dr["Month" + i + "Amt"]) != 0
								|| CYDETOR.Data.Convert.ToDecimal(dr["Month" + i + "HomeAmt"]) != 0)
							{
								rowIdx = i;
								break;
							}
						}
					}
					if (rowIdx >= 0)
					{
						string displayFieldName = treeListPBalance.Columns["Month" + rowIdx + "Amt"].Caption.ToString().Replace("\n", " "); ;

						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(YTDBalanceStringId.Code_Save), Localizer.GetString(YTDBalanceStringId.ConfirmMessage_SaveRecordHasNonZeroBalance, displayFieldName)) == false)
						{
							return;
						}
					}

					string closeStockAccNo = "";
					string closeStockAccType = "";

					// Fills the closing stock account number and type when validation fails, for
					// use in the message.
					if (myYearToDate.ValidateStockBalance(myPBalanceDetail, ref closeStockAccNo, ref closeStockAccType) == false)
					{
						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(YTDBalanceStringId.Code_Save), Localizer.GetString(YTDBalanceStringId.ConfirmMessage_CloseStockAccNotEqualBalanceStockAcc, closeStockAccType, closeStockAccNo)) == false)
						{
							return;
						}
					}
				}
				else
				{
					int rowIdx = -1;
					string displayAccountNo = "";
					string accType = "";

					// In the other mode, balance, closing and opening stock accounts (SBS, SCS,
					// SOS) should hold no amounts. The search stops at the first non-zero month
					// found and reports that account.
					foreach (DataRow item in myPBalanceDetail.FinalizePBalanceTable.Select("SpecialAccType IN ('SBS', 'SCS', 'SOS')"))
					{
						for (int i = 1; i <= myPBalanceDetail.NoOfMonth; i++)
						{
							if (CYDETOR.Data.Convert.ToDecimal(item["Month" + i + "Amt"]) != 0
								|| CYDETOR.Data.Convert.ToDecimal(item["Month" + i + "HomeAmt"]) != 0)
							{
								rowIdx = i;
								displayAccountNo = item["AccNo"].ToString();
								accType = item["SpecialAccType"].ToString();
								if (accType == "SBS")
								{
									accType = Localizer.GetString(YTDBalanceStringId.BalanceStockAccount);
								}
								else if (accType == "SCS")
								{
									accType = Localizer.GetString(YTDBalanceStringId.CloseStockAccount);
								}
								else
								{
									accType = Localizer.GetString(YTDBalanceStringId.OpenStockAccount);
								}
								break;
							}
						}
						if (rowIdx >= 0)
						{
							break;
						}
					}

					if (rowIdx >= 0)
					{
						string displayFieldName = treeListPBalance.Columns["Month" + rowIdx + "Amt"].Caption.ToString().Replace("\n", " "); ;

						if (AppMessage.ShowConfirmMessage(this, Localizer.GetString(YTDBalanceStringId.Code_Save), Localizer.GetString(YTDBalanceStringId.ConfirmMessage_NotEnterNonZeroValue, accType, displayAccountNo, displayFieldName)) == false)
						{
							return;
						}
					}
				}


				myPBalanceDetail.Save();
				UpdateStatus();
				// Reloading with myProjNo and myDeptNo means a save started from Inquiry, which
				// has already updated those fields, reloads the newly chosen selection.
				myPBalanceDetail.ProjectNo = myProjNo;
				myPBalanceDetail.DepartmentNo = myDeptNo;
				// Changed for Project/Deptartment Inquiry
				myPBalanceDetail.GePBalanceDetail();
			}
			catch (AppException ex)
			{
				AppMessage.ShowErrorMessage(ex.Message);
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = temp;
			}
		}

		/// <summary>
		/// Save and Cancel are enabled only while the detail holds unsaved changes.
		/// </summary>
		private void UpdateStatus()
		{
			sBtnSave.Enabled = myPBalanceDetail.HasChanges;
			sBtnCancel.Enabled = (sBtnSave.Enabled);
		}

		/// <summary>
		/// Editing a foreign-amount cell also writes the same value to its home-amount cell, so
		/// both stay equal until the home amount is edited itself.
		/// </summary>
		private void treeListPBalance_CellValueChanged(object sender, CellValueChangedEventArgs e)
		{
			treeListPBalance.EndCurrentEdit();
			if (e.Column.FieldName.ToString().IndexOf("HomeAmt") == -1)
			{
				// Removes the trailing "Amt" and appends "HomeAmt": "Month3Amt" becomes
				// "Month3HomeAmt".
				string col = e.Column.FieldName.ToString().Substring(0, e.Column.FieldName.Length - 3) + "HomeAmt";
				e.Node[col] = e.Value;
			}
			UpdateStatus();
		}

		private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			myFormHelper.DesignReport();
		}

		/// <summary>
		/// Lets the user change report options and saves them right away.
		/// </summary>
		private void barBReportOption_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
			myFormHelper.SaveReportOption();
		}

		/// <summary>
		/// Preview is blocked without GL_YTD_REPORT_PREVIEW access; the report data comes from the
		/// helper's current table, project and department.
		/// </summary>
		private void sBtnPreviewReport_Click(object sender, EventArgs e)
		{
			if (myUserAuthentication.AccessRight.IsAccessible("GL_YTD_REPORT_PREVIEW", this) == false)
			{
				return;
			}
			Cursor temp = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(YTDBalanceStringId.YearToDateBalanceReport), "GL_YTD_REPORT_PRINT", "GL_YTD_REPORT_EXPORT", "");
			ReportTool.PreviewReport("YearToDate", myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, false, myFormHelper.ReportOption, reportInfo);    
			Cursor.Current = temp;
		}


		/// <summary>
		/// Drops unsaved edits through the detail, then turns Save and Cancel off again.
		/// </summary>
		private void sBtnCancel_Click(object sender, EventArgs e)
		{
			myPBalanceDetail.Cancel();
			UpdateStatus();
		}

		private void sBtnPrintReport_Click(object sender, EventArgs e)
		{
			if (myUserAuthentication.AccessRight.IsAccessible("GL_YTD_REPORT_PRINT", this) == false)
			{
				return;
			}
			Cursor temp = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			ReportInfo reportInfo = new ReportInfo(Localizer.GetString(YTDBalanceStringId.YearToDateBalanceReport), "GL_YTD_REPORT_PRINT", "GL_YTD_REPORT_EXPORT", "");
			ReportTool.PrintReport("YearToDate", myFormHelper.GetReportDesignerDataSource(false), myDBSetting, true, myFormHelper.ReportOption, reportInfo);
			Cursor.Current = temp;

		}


		/// <summary>
		/// Asks about unsaved changes before closing. Yes saves, No closes and discards them, and
		/// any other answer keeps the form open.
		/// </summary>
		private void FormYearToDate_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Nothing was loaded when Load closed the form itself, so there is nothing to ask
			// about.
			if (myPBalanceDetail == null)
			{
				return;
			}
			if (myPBalanceDetail.HasChanges == true)
			{
                this.Activate();
				DialogResult res = AppMessage.ShowConfirmSaveChangesMessage();
				if (res == System.Windows.Forms.DialogResult.Yes)
				{
					// Yes saves and lets the close go ahead only when nothing is left unsaved.
					// Cancel keeps the form open.
					sBtnSave.PerformClick();
					e.Cancel = myPBalanceDetail.HasChanges;
				}
				else if (res == System.Windows.Forms.DialogResult.No)
				{
					e.Cancel = false;
				}
				else
				{
					e.Cancel = true;
				}
			}
		}

		/// <summary>
		/// Opens the project picker with the pending selection and edit flag and copies the results
		/// back into them. The loaded balances change only on Inquiry.
		/// </summary>
		private void sBtnProject_Click(object sender, EventArgs e)
		{
			Cursor temp = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			Cursor.Current = temp;



			using (FormProject frm = new FormProject(myPBalanceDetail.GetAllProject()))
			{
				frm.CanEdit = myProjCanEdit;
				frm.ProjNo = myTempProjNo;
                frm.ProjDesc = txtProjDesc.Text.Trim();
				myFormHelper.ProjDesc = txtProjDesc.Text.Trim();
				frm.ShowDialog();
				myProjCanEdit = frm.CanEdit;
				myTempProjNo = frm.ProjNo;
				txtProjDesc.Text = frm.ProjDesc;
				AssignProjDept();
			}
		}

		/// <summary>
		/// Does the same as the project picker, for departments.
		/// </summary>
		private void sBtnDept_Click(object sender, EventArgs e)
		{
			Cursor temp = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			Cursor.Current = temp;


			using (FormDepartment frm = new FormDepartment(myPBalanceDetail.GetAllDepartment()))
			{
				frm.CanEdit = myDeptCanEdit;
				frm.DeptNo = myTempDeptNo;
                frm.DeptDesc = txtDeptDesc.Text.Trim();
				myFormHelper.DeptDesc = txtDeptDesc.Text.Trim();
				frm.ShowDialog();
				myDeptCanEdit = frm.CanEdit;
				myTempDeptNo = frm.DeptNo;
				txtDeptDesc.Text = frm.DeptDesc;
				AssignProjDept();
			}
		}
		#endregion

		#region Command Event
        /// <summary>
        /// Applies the pending project and department. When Save is available, the user is asked
        /// first: declining reloads without saving; saving reloads through the save handler; saving
        /// that leaves changes restores the applied codes and stops.
        /// </summary>
        private void sBtnInquiry_Click(object sender, EventArgs e)
        {
            Cursor temp = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            // Assigned before AskSave because the save handler reloads using these fields.
            myProjNo = myTempProjNo.Trim();
            myDeptNo = myTempDeptNo.Trim();
            myProjDesc = txtProjDesc.Text.Trim();
            myDeptDesc = txtDeptDesc.Text.Trim();
            if (sBtnSave.Enabled && sBtnSave.Visible)
            {
                if (AskSave() == false)
                {
                    myPBalanceDetail.ProjectNo = myTempProjNo.Trim();
                    myPBalanceDetail.DepartmentNo = myTempDeptNo.Trim();
                    myPBalanceDetail.GePBalanceDetail();
                }
                else if (myPBalanceDetail.HasChanges)
                {
                    myProjNo = myPBalanceDetail.ProjectNo;
                    myDeptNo = myPBalanceDetail.DepartmentNo;
                    Cursor.Current = temp;
                    return;
                }
            }
            else
            {
                myPBalanceDetail.ProjectNo = myTempProjNo.Trim();
                myPBalanceDetail.DepartmentNo = myTempDeptNo.Trim();
                myPBalanceDetail.GePBalanceDetail();
            }

            myPBalanceDetail.ProjCanEdit = myProjCanEdit;
            myPBalanceDetail.DeptCanEdit = myDeptCanEdit;
            if (myPBalanceDetail.Action == PBalanceDetail.ModifyAction.Edit)
            {
                // Editing needs both selections to allow it and the detail to be in Edit mode.
                myCanEdit = myProjCanEdit && myDeptCanEdit;
            }
            else
            {
                myCanEdit = false;
            }

            // Rebuilds the finalized table and rebinds it, because the previous table no longer
            // matches the new selection.
            myPBalanceDetail.ResetDtblPBalance();
            myPBalanceDetail.GeneratePBalanceTable();
            // Forces the next focus change to recompute which columns are editable for the new
            // rows.
            myCurrentNodeID = -1;
            treeListPBalance.DataSource = myPBalanceDetail.FinalizePBalanceTable;
            myFormHelper.DtblPBalance = myPBalanceDetail.FinalizePBalanceTable;
            UpdateStatus();
            SetFormProperties();
            this.Refresh();

            // Sentinel codes go to the helper as blanks, while descriptions are passed as shown.
            if (myProjNo == "__#Def#__" || myProjNo == "__#ALL#__")
            {
                myFormHelper.ProjNo = "";
            }
            else
            {
                myFormHelper.ProjNo = myProjNo;
            }
            myFormHelper.ProjDesc = myProjDesc;
            if (myDeptNo == "__#Def#__" || myDeptNo == "__#ALL#__")
            {
                myFormHelper.DeptNo = "";
            }
            else
            {
                myFormHelper.DeptNo = myDeptNo;
            }
            myFormHelper.DeptDesc = myDeptDesc;

            treeListPBalance.ExpandAll();
            treeListPBalance.FocusedNode = treeListPBalance.Nodes[0];
            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(YTDBalanceStringId.InquiredYearToDateBalance, myUserAuthentication.LoginUserID), "");

            Cursor.Current = temp;
        }
		#endregion

		/// <summary>
		/// Sets column read-only flags for the focused row. Editable rows open the month columns
		/// and open home-amount columns only for foreign-currency rows; other rows lock every month
		/// column. Early exits skip the work when the layout already applied still fits.
		/// </summary>
		private void treeListPBalance_FocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
		{
			// Nodes without a bound data row are ignored.
			DataRowView dr = (DataRowView)this.treeListPBalance.GetDataRecordByNode(e.Node);
			if (dr == null)
			{
				return;
			}
			if (myCurrentNodeID == e.Node.Id)
			{
				return;
			}
			myCurrentNodeID = e.Node.Id;

			if (CYDETOR.Data.Convert.ToBoolean(dr["CanEdit"]) == true && myCanEdit == true)
			{
				foreach (TreeListColumn col in this.treeListPBalance.Columns)
				{
					// Month1Amt is the first month column, so reaching it before the others allows
					// the early exit when the previous editable row had the same currency.
					if (col.FieldName.ToString().IndexOf("Month1Amt") != -1)
					{
						col.OptionsColumn.ReadOnly = false;

						if ((myTreeColumnReadOnlyOption == 0) && (dr["CurrencyCode"].ToString() == myPrevCurrencyCode))
						{
							return;
						}
					}
					else if (col.FieldName.ToString().IndexOf("HomeAmt") != -1)
					{
						// Home amounts are locked for rows already in the local currency.
						if (dr["CurrencyCode"].ToString() == myGeneralSetting.LocalCurrencyCode)
						{
							col.OptionsColumn.ReadOnly = true;
						}
						else
						{
							col.OptionsColumn.ReadOnly = false;
						}
					}
					else if (col.FieldName.ToString().IndexOf("Month") != -1)
					{
						col.OptionsColumn.ReadOnly = false;
						myTreeColumnReadOnlyOption = 0;
						myPrevCurrencyCode = dr["CurrencyCode"].ToString();
					}
				}
			}
			else
			{
				foreach (TreeListColumn col in this.treeListPBalance.Columns)
				{
					if (col.FieldName.ToString().IndexOf("Month1Amt") != -1)
					{
						col.OptionsColumn.ReadOnly = true;

						// The read-only layout was already applied, so the remaining columns are
						// already locked.
						if (myTreeColumnReadOnlyOption == 1)
						{
							return;
						}
					}
					else if (col.FieldName.ToString().IndexOf("Month") != -1)
					{
						col.OptionsColumn.ReadOnly = true;
						myTreeColumnReadOnlyOption = 1;
					}

				}
			}
		}

		private void sBtnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void checkEditZeroBal_CheckedChanged(object sender, EventArgs e)
		{
			myFormHelper.Criteria.IncludeZeroBalance = checkEditZeroBal.Checked;
		}

		/// <summary>
		/// Shows the Design Report menu item only with TOOLS_RPT_SHOW access; the constructor calls
		/// it and it is also the access-change listener.
		/// </summary>
		private void RefreshDesignReport()
		{
			bool accessRightA = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(accessRightA);
		}

		/// <summary>
		/// Saves the helper's settings on close; errors are swallowed so closing always completes,
		/// and the helper is then released.
		/// </summary>
		private void FormYearToDate_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (myFormHelper != null)
			{
				try
				{
					myFormHelper.SaveSetting();
				}
				catch { }
				myFormHelper = null;
			}
		}


		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code


		/// <summary>
		/// Designer layout. The tree builds its hierarchy from AccNo and ParentAccNo and holds five
		/// fixed columns before the month columns are appended at Load.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormYearToDate));
            this.panTop = new DevExpress.XtraEditors.PanelControl();
            this.panRight = new DevExpress.XtraEditors.PanelControl();
            this.panDept = new DevExpress.XtraEditors.PanelControl();
            this.txtDeptDesc = new DevExpress.XtraEditors.TextEdit();
            this.sBtnDept = new DevExpress.XtraEditors.SimpleButton();
            this.txtDeptNo = new DevExpress.XtraEditors.TextEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.panProject = new DevExpress.XtraEditors.PanelControl();
            this.txtProjDesc = new DevExpress.XtraEditors.TextEdit();
            this.sBtnProject = new DevExpress.XtraEditors.SimpleButton();
            this.txtProjNo = new DevExpress.XtraEditors.TextEdit();
            this.lblProject = new System.Windows.Forms.Label();
            this.sBtnInquiry = new DevExpress.XtraEditors.SimpleButton();
            this.panMiddle = new DevExpress.XtraEditors.PanelControl();
            this.treeListPBalance = new DevExpress.XtraTreeList.TreeList();
            this.treeListColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColAccNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColCurrencyCode = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColSpecialAccType = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.Index = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panBottom = new DevExpress.XtraEditors.PanelControl();
            this.checkEditZeroBal = new DevExpress.XtraEditors.CheckEdit();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnPrintReport = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnPreviewReport = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnDesignReport = new DevExpress.XtraBars.BarButtonItem();
            this.barBReportOption = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).BeginInit();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panRight)).BeginInit();
            this.panRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panDept)).BeginInit();
            this.panDept.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeptDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeptNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panProject)).BeginInit();
            this.panProject.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panMiddle)).BeginInit();
            this.panMiddle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListPBalance)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
            this.panBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditZeroBal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panTop
            // 
            this.panTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panTop.Controls.Add(this.panRight);
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.Name = "panTop";
            // 
            // panRight
            // 
            this.panRight.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panRight.Controls.Add(this.panDept);
            this.panRight.Controls.Add(this.panProject);
            this.panRight.Controls.Add(this.sBtnInquiry);
            resources.ApplyResources(this.panRight, "panRight");
            this.panRight.Name = "panRight";
            // 
            // panDept
            // 
            this.panDept.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panDept.Controls.Add(this.txtDeptDesc);
            this.panDept.Controls.Add(this.sBtnDept);
            this.panDept.Controls.Add(this.txtDeptNo);
            this.panDept.Controls.Add(this.label2);
            resources.ApplyResources(this.panDept, "panDept");
            this.panDept.Name = "panDept";
            // 
            // txtDeptDesc
            // 
            resources.ApplyResources(this.txtDeptDesc, "txtDeptDesc");
            this.txtDeptDesc.Name = "txtDeptDesc";
            this.txtDeptDesc.Properties.ReadOnly = true;
            // 
            // sBtnDept
            // 
            resources.ApplyResources(this.sBtnDept, "sBtnDept");
            this.sBtnDept.Name = "sBtnDept";
            this.sBtnDept.Click += new System.EventHandler(this.sBtnDept_Click);
            // 
            // txtDeptNo
            // 
            resources.ApplyResources(this.txtDeptNo, "txtDeptNo");
            this.txtDeptNo.Name = "txtDeptNo";
            this.txtDeptNo.Properties.ReadOnly = true;
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // panProject
            // 
            this.panProject.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panProject.Controls.Add(this.txtProjDesc);
            this.panProject.Controls.Add(this.sBtnProject);
            this.panProject.Controls.Add(this.txtProjNo);
            this.panProject.Controls.Add(this.lblProject);
            resources.ApplyResources(this.panProject, "panProject");
            this.panProject.Name = "panProject";
            // 
            // txtProjDesc
            // 
            resources.ApplyResources(this.txtProjDesc, "txtProjDesc");
            this.txtProjDesc.Name = "txtProjDesc";
            this.txtProjDesc.Properties.ReadOnly = true;
            // 
            // sBtnProject
            // 
            resources.ApplyResources(this.sBtnProject, "sBtnProject");
            this.sBtnProject.Name = "sBtnProject";
            this.sBtnProject.Click += new System.EventHandler(this.sBtnProject_Click);
            // 
            // txtProjNo
            // 
            resources.ApplyResources(this.txtProjNo, "txtProjNo");
            this.txtProjNo.Name = "txtProjNo";
            this.txtProjNo.Properties.ReadOnly = true;
            // 
            // lblProject
            // 
            resources.ApplyResources(this.lblProject, "lblProject");
            this.lblProject.Name = "lblProject";
            // 
            // sBtnInquiry
            // 
            resources.ApplyResources(this.sBtnInquiry, "sBtnInquiry");
            this.sBtnInquiry.Name = "sBtnInquiry";
            this.sBtnInquiry.Click += new System.EventHandler(this.sBtnInquiry_Click);
            // 
            // panMiddle
            // 
            this.panMiddle.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panMiddle.Controls.Add(this.treeListPBalance);
            resources.ApplyResources(this.panMiddle, "panMiddle");
            this.panMiddle.Name = "panMiddle";
            // 
            // treeListPBalance
            // 
            this.treeListPBalance.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Empty.BackColor")));
            this.treeListPBalance.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Empty.ForeColor")));
            this.treeListPBalance.Appearance.Empty.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.Empty.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.EvenRow.BackColor")));
            this.treeListPBalance.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListPBalance.Appearance.EvenRow.GradientMode")));
            this.treeListPBalance.Appearance.EvenRow.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FocusedCell.BackColor")));
            this.treeListPBalance.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FocusedCell.ForeColor")));
            this.treeListPBalance.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.FocusedCell.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FocusedRow.BackColor")));
            this.treeListPBalance.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FocusedRow.BackColor2")));
            this.treeListPBalance.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FocusedRow.ForeColor")));
            this.treeListPBalance.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.FocusedRow.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FooterPanel.BackColor")));
            this.treeListPBalance.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FooterPanel.BackColor2")));
            this.treeListPBalance.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FooterPanel.BorderColor")));
            this.treeListPBalance.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.FooterPanel.ForeColor")));
            this.treeListPBalance.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListPBalance.Appearance.FooterPanel.GradientMode")));
            this.treeListPBalance.Appearance.FooterPanel.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.treeListPBalance.Appearance.FooterPanel.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupButton.BackColor")));
            this.treeListPBalance.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupButton.BorderColor")));
            this.treeListPBalance.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupButton.ForeColor")));
            this.treeListPBalance.Appearance.GroupButton.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.GroupButton.Options.UseBorderColor = true;
            this.treeListPBalance.Appearance.GroupButton.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupFooter.BackColor")));
            this.treeListPBalance.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupFooter.BackColor2")));
            this.treeListPBalance.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupFooter.BorderColor")));
            this.treeListPBalance.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.GroupFooter.ForeColor")));
            this.treeListPBalance.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListPBalance.Appearance.GroupFooter.GradientMode")));
            this.treeListPBalance.Appearance.GroupFooter.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.treeListPBalance.Appearance.GroupFooter.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HeaderPanel.BackColor")));
            this.treeListPBalance.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HeaderPanel.BackColor2")));
            this.treeListPBalance.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HeaderPanel.BorderColor")));
            this.treeListPBalance.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("treeListPBalance.Appearance.HeaderPanel.Font")));
            this.treeListPBalance.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HeaderPanel.ForeColor")));
            this.treeListPBalance.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListPBalance.Appearance.HeaderPanel.GradientMode")));
            this.treeListPBalance.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.treeListPBalance.Appearance.HeaderPanel.Options.UseFont = true;
            this.treeListPBalance.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HideSelectionRow.BackColor")));
            this.treeListPBalance.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HideSelectionRow.ForeColor")));
            this.treeListPBalance.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HorzLine.BackColor")));
            this.treeListPBalance.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.HorzLine.ForeColor")));
            this.treeListPBalance.Appearance.HorzLine.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.HorzLine.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.OddRow.BackColor")));
            this.treeListPBalance.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.OddRow.ForeColor")));
            this.treeListPBalance.Appearance.OddRow.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.OddRow.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Preview.BackColor")));
            this.treeListPBalance.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Preview.BackColor2")));
            this.treeListPBalance.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("treeListPBalance.Appearance.Preview.Font")));
            this.treeListPBalance.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Preview.ForeColor")));
            this.treeListPBalance.Appearance.Preview.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.Preview.Options.UseFont = true;
            this.treeListPBalance.Appearance.Preview.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Row.BackColor")));
            this.treeListPBalance.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.Row.ForeColor")));
            this.treeListPBalance.Appearance.Row.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.Row.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.SelectedRow.BackColor")));
            this.treeListPBalance.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.SelectedRow.ForeColor")));
            this.treeListPBalance.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.SelectedRow.Options.UseForeColor = true;
            this.treeListPBalance.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.VertLine.BackColor")));
            this.treeListPBalance.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListPBalance.Appearance.VertLine.ForeColor")));
            this.treeListPBalance.Appearance.VertLine.Options.UseBackColor = true;
            this.treeListPBalance.Appearance.VertLine.Options.UseForeColor = true;
            resources.ApplyResources(this.treeListPBalance, "treeListPBalance");
            this.treeListPBalance.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColDescription,
            this.treeListColAccNo,
            this.treeListColCurrencyCode,
            this.treeListColSpecialAccType,
            this.Index});
            this.treeListPBalance.KeyFieldName = "AccNo";
            this.treeListPBalance.Name = "treeListPBalance";
            this.treeListPBalance.OptionsBehavior.AllowIncrementalSearch = true;
            this.treeListPBalance.OptionsMenu.EnableFooterMenu = false;
            this.treeListPBalance.OptionsPrint.PrintRowFooterSummary = true;
            this.treeListPBalance.OptionsView.AutoWidth = false;
            this.treeListPBalance.OptionsView.EnableAppearanceEvenRow = true;
            this.treeListPBalance.OptionsView.EnableAppearanceOddRow = true;
            this.treeListPBalance.OptionsView.ShowSummaryFooter = true;
            this.treeListPBalance.ParentFieldName = "ParentAccNo";
            this.treeListPBalance.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.treeListPBalance_FocusedNodeChanged);
            this.treeListPBalance.CellValueChanged += new DevExpress.XtraTreeList.CellValueChangedEventHandler(this.treeListPBalance_CellValueChanged);
            // 
            // treeListColDescription
            // 
            resources.ApplyResources(this.treeListColDescription, "treeListColDescription");
            this.treeListColDescription.FieldName = "Description";
            this.treeListColDescription.Name = "treeListColDescription";
            this.treeListColDescription.OptionsColumn.AllowEdit = false;
            this.treeListColDescription.OptionsColumn.AllowMove = false;
            this.treeListColDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColDescription.OptionsColumn.AllowSort = false;
            this.treeListColDescription.OptionsColumn.ReadOnly = true;
            // 
            // treeListColAccNo
            // 
            resources.ApplyResources(this.treeListColAccNo, "treeListColAccNo");
            this.treeListColAccNo.FieldName = "DisplayAccNo";
            this.treeListColAccNo.Name = "treeListColAccNo";
            this.treeListColAccNo.OptionsColumn.AllowEdit = false;
            this.treeListColAccNo.OptionsColumn.ReadOnly = true;
            // 
            // treeListColCurrencyCode
            // 
            resources.ApplyResources(this.treeListColCurrencyCode, "treeListColCurrencyCode");
            this.treeListColCurrencyCode.FieldName = "CurrencyCode";
            this.treeListColCurrencyCode.Name = "treeListColCurrencyCode";
            this.treeListColCurrencyCode.OptionsColumn.AllowEdit = false;
            this.treeListColCurrencyCode.OptionsColumn.ReadOnly = true;
            // 
            // treeListColSpecialAccType
            // 
            resources.ApplyResources(this.treeListColSpecialAccType, "treeListColSpecialAccType");
            this.treeListColSpecialAccType.FieldName = "SpecialAccType";
            this.treeListColSpecialAccType.Name = "treeListColSpecialAccType";
            this.treeListColSpecialAccType.OptionsColumn.AllowEdit = false;
            this.treeListColSpecialAccType.OptionsColumn.ReadOnly = true;
            // 
            // Index
            // 
            resources.ApplyResources(this.Index, "Index");
            this.Index.FieldName = "MainNodeIndex";
            this.Index.Name = "Index";
            this.Index.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // panBottom
            // 
            this.panBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBottom.Controls.Add(this.checkEditZeroBal);
            this.panBottom.Controls.Add(this.sBtnClose);
            this.panBottom.Controls.Add(this.sBtnPrintReport);
            this.panBottom.Controls.Add(this.sBtnPreviewReport);
            this.panBottom.Controls.Add(this.sBtnCancel);
            this.panBottom.Controls.Add(this.sBtnSave);
            resources.ApplyResources(this.panBottom, "panBottom");
            this.panBottom.Name = "panBottom";
            // 
            // checkEditZeroBal
            // 
            resources.ApplyResources(this.checkEditZeroBal, "checkEditZeroBal");
            this.checkEditZeroBal.Name = "checkEditZeroBal";
            this.checkEditZeroBal.Properties.Caption = resources.GetString("checkEditZeroBal.Properties.Caption");
            this.checkEditZeroBal.CheckedChanged += new System.EventHandler(this.checkEditZeroBal_CheckedChanged);
            // 
            // sBtnClose
            // 
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnClose.Name = "sBtnClose";
            this.sBtnClose.Click += new System.EventHandler(this.sBtnClose_Click);
            // 
            // sBtnPrintReport
            // 
            resources.ApplyResources(this.sBtnPrintReport, "sBtnPrintReport");
            this.sBtnPrintReport.Name = "sBtnPrintReport";
            this.sBtnPrintReport.Click += new System.EventHandler(this.sBtnPrintReport_Click);
            // 
            // sBtnPreviewReport
            // 
            resources.ApplyResources(this.sBtnPreviewReport, "sBtnPreviewReport");
            this.sBtnPreviewReport.Name = "sBtnPreviewReport";
            this.sBtnPreviewReport.Click += new System.EventHandler(this.sBtnPreviewReport_Click);
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // sBtnSave
            // 
            resources.ApplyResources(this.sBtnSave, "sBtnSave");
            this.sBtnSave.Name = "sBtnSave";
            this.sBtnSave.Click += new System.EventHandler(this.sBtnSave_Click);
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
            this.barBtnDesignReport,
            this.barBReportOption});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 3;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnDesignReport),
            new DevExpress.XtraBars.LinkPersistInfo(this.barBReportOption, true)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnDesignReport
            // 
            resources.ApplyResources(this.barBtnDesignReport, "barBtnDesignReport");
            this.barBtnDesignReport.Id = 1;
            this.barBtnDesignReport.Name = "barBtnDesignReport";
            this.barBtnDesignReport.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barBReportOption
            // 
            resources.ApplyResources(this.barBReportOption, "barBReportOption");
            this.barBReportOption.Id = 2;
            this.barBReportOption.Name = "barBReportOption";
            this.barBReportOption.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBReportOption_ItemClick);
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
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormYearToDate
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sBtnClose;
            this.Controls.Add(this.panMiddle);
            this.Controls.Add(this.panTop);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormYearToDate";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Closing += new System.ComponentModel.CancelEventHandler(this.FormYearToDate_Closing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormYearToDate_FormClosed);
            this.Load += new System.EventHandler(this.FormYearToDate_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).EndInit();
            this.panTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panRight)).EndInit();
            this.panRight.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panDept)).EndInit();
            this.panDept.ResumeLayout(false);
            this.panDept.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeptDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtDeptNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panProject)).EndInit();
            this.panProject.ResumeLayout(false);
            this.panProject.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtProjNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panMiddle)).EndInit();
            this.panMiddle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListPBalance)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
            this.panBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditZeroBal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion

        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColAccNo;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColCurrencyCode;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarButtonItem barBReportOption;
        private DevExpress.XtraBars.BarButtonItem barBtnDesignReport;
        /// <summary>
        /// Column bound to MainNodeIndex and hidden from the column customization form.
        /// </summary>
        private DevExpress.XtraTreeList.Columns.TreeListColumn Index;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColSpecialAccType;
        private DevExpress.XtraEditors.PanelControl panTop;
        private DevExpress.XtraEditors.PanelControl panMiddle;
        private DevExpress.XtraEditors.PanelControl panBottom;
        private DevExpress.XtraEditors.SimpleButton sBtnPrintReport;
        private DevExpress.XtraEditors.SimpleButton sBtnPreviewReport;
        /// <summary>
        /// Account tree; its columns and editors change at Load, and its data source is replaced on
        /// every Inquiry.
        /// </summary>
        private DevExpress.XtraTreeList.TreeList treeListPBalance;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.SimpleButton sBtnSave;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraEditors.PanelControl panRight;
        private DevExpress.XtraEditors.SimpleButton sBtnDept;
        private DevExpress.XtraEditors.TextEdit txtDeptNo;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.PanelControl panProject;
        private DevExpress.XtraEditors.SimpleButton sBtnProject;
        private DevExpress.XtraEditors.TextEdit txtProjNo;
        private System.Windows.Forms.Label lblProject;
        private DevExpress.XtraEditors.SimpleButton sBtnInquiry;
        private DevExpress.XtraEditors.PanelControl panDept;
        private DevExpress.XtraEditors.TextEdit txtProjDesc;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraEditors.CheckEdit checkEditZeroBal;
        private TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.TextEdit txtDeptDesc;
    }
}
