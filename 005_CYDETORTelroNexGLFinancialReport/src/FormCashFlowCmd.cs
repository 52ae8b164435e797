/*
 * Collects options for a cash flow statement, turns them into a CFReportOption and a ReportOption,
 * and passes them through ReportFactory and ReportBuilder to get a ReportModel that is previewed,
 * printed or exported to an XML Excel file. The constructor reads a registry flag and builds a
 * starting option, and the Load event runs InitForm to fill the controls and restore the saved
 * "Default" criteria. myOption is the one option object shared by report generation, save and load
 * criteria, and the advanced and column dialogs. A module controller listener keeps the currency,
 * project and department controls and the format list in step with enabled features until Dispose
 * removes it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraReports.UI;

using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;
using static CYDETOR.TelroNex.Report.ReportTool;
using Filter = CYDETOR.TelroNex.SearchFilter.Filter;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
    [SingleInstanceThreadForm]
	public class FormCashFlowCmd : XtraForm
	{	
		/// <summary>
		/// Read and written by GenerateReport, the save-criteria link and the modal option dialogs;
		/// InitForm and the load-criteria link replace the whole instance, so each dialog opened
		/// afterwards receives the replacement.
		/// </summary>
		private CFReportOption myOption;
		/// <summary>
		/// Combo items are added in this array's order, so comboBoxEditComparison.SelectedIndex is
		/// used directly as an index into it; the list and the array must be refilled together.
		/// </summary>
		private ReportFormat[] myReportFormats;
		/// <summary>
		/// Null until InitForm creates it, so GenerateReport depends on Load having run first.
		/// </summary>
		private Filter myProjectFilter = null;
		private Filter myDepartmentFilter = null; 
		/// <summary>
		/// Kept so Dispose can pass the same delegate instance to RemoveListener.
		/// </summary>
		private ModuleControllerListenerDelegate myModuleDelegate;
		private DBSetting myDBSetting;
        /// <summary>
        /// Read once here; when true and the UI language is English, the window header and
        /// GenerateReport's second-description title switch to the newer wording.
        /// </summary>
        private bool myUseNewFRSFormat = false;

		public FormCashFlowCmd(DBSetting dbSetting)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
			myDBSetting = dbSetting;
			DBRegistry registry = DBRegistry.Create(myDBSetting);
			myUseNewFRSFormat = registry.GetBoolean(new TelroNex.RegistryID.Misc.UseNewFRSFormat());
			// The option is built after the flag is read because the flag is passed into it.
			myOption = new CFReportOption(myDBSetting, myUseNewFRSFormat);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Cash_Flow_Statement.htm");
            // Records the opening of this window with the current login user id.
            Activity.Log(dbSetting, "", 0, 0, Localizer.GetString(FinancialReportStringId.OpenedCashFlowStatementWindow, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID),
                    "");

            // Only English UI gets this hard-coded header; InitForm later sets textEditTitle2
            // again from myOption.Title2.
            if(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && myUseNewFRSFormat)
            {
                this.Text = panelHeader1.Header = "Statement of Cash Flows";
                textEditTitle2.Text = "Statement of Cash Flows From #StartDate to #EndDate";
            }
		}

		/// <summary>
		/// Order matters here: the formats fill the combo before the saved criteria are mapped onto
		/// it, SetModuleFeature refills the combo before the restore so it cannot undo it, and the
		/// format index is set before the checked list is restored because selecting a format is
		/// what loads that list.
		/// </summary>
		private void InitForm()
		{
			try
			{
				myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "C");
				for (int i = 0; i < myReportFormats.Length; i++)
				{
					this.comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
				}
				// Setting the index raises comboBoxEditComparison_EditValueChanged, which shows
				// the controls for the first format straight away.
				this.comboBoxEditComparison.SelectedIndex = 0;
				this.dateEdit1.EditValue = DateTime.Today;
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(this.lookUpEditCurrencyCode.Properties, myDBSetting);
				// Assigning the local currency raises the currency EditValueChanged handler, which
				// hides the rate box and fills the rate.
				this.lookUpEditCurrencyCode.EditValue = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;

				// The same Filter instances go to the selector controls here and are read again by
				// GenerateReport.
				myProjectFilter = new Filter("", "", "", FilterControlType.Project);
				this.ucProjectSelector1.Initialize(myDBSetting, myProjectFilter);
				myDepartmentFilter = new Filter("", "", "", FilterControlType.Department);
				this.ucDepartmentSelector1.Initialize(myDBSetting, myDepartmentFilter);

                FormControlUtil util = new FormControlUtil(myDBSetting, false);
                util.SetupRepositoryItem(dateEdit1.Properties, "Date2");
				util.SetupRepositoryItem(textEditCurrencyRate.Properties, "CurrencyRate");
				util.InitControls(this);
				// Applies the current features once now, then subscribes; notifications go through
				// SetModuleFeatureInvoke so control changes run on the UI thread.
				SetModuleFeature(CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController);
				this.myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeatureInvoke);
				CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(this.myModuleDelegate);
				
				textEditTitle2.Text = myOption.Title2;
				// Looks up criteria saved under the key "__$CF" with the name "Default"; anything
				// that is not a CFReportOption is ignored and the constructor's option stays.
				BaseReportOption option = FRDBUtil.Create(this.myDBSetting).GetCriteria("__$CF", "Default"); 
				if (option != null && option is CFReportOption)
				{					
					myOption = (CFReportOption)option;
					// A stored zero is treated as unset: indent becomes 4 and row height 38.
					if (myOption.AccountIndent == 0)
					{
						myOption.AccountIndent = 4;
					}
					if (myOption.RowHeight == 0)
					{
						myOption.RowHeight = 38;
					}
					// If no format code matches, the combo keeps index 0 from SetModuleFeature.
					for (int i = 0; i < myReportFormats.Length; i++)
					{
						if (myOption.ReportFormat == myReportFormats[i].Code)
						{
							// This raises the combo handler, which for project or department
							// formats rebinds checkedListBox; the loop below depends on that list
							// already being loaded.
							comboBoxEditComparison.SelectedIndex = i;
							break;
						}
					}
					this.checkEditShowAccNo.Checked = myOption.ShowAccNo;
					this.checkEditShowZero.Checked = myOption.ShowZeroBalance;
					this.checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
					// Set after the format is selected because the combo handler resets the spin
					// value to 1.
					this.spinEditNumber.Text = myOption.Periods.ToString();
					// Each row's first column is compared with Equals against every saved value;
					// rows with no match are explicitly unchecked, so the list ends up showing
					// exactly the saved set.
					for (int i = 0; i < checkedListBox.ItemCount; i++)
					{
						object value = ((DataRowView)checkedListBox.GetItem(i))[0];
						bool select = false;
						for (int j = 0; j < myOption.ProjOrDeptList.Count; j++)
						{
							if (myOption.ProjOrDeptList[j].Equals(value))
							{
								this.checkedListBox.SetItemChecked(i, true);
								select = true;
								break;
							}
						}
						if (!select)
						{
							this.checkedListBox.SetItemChecked(i, false);
						}
					}
					this.checkEditAscending.Checked = myOption.Ascending;

					// Saved titles replace the current title boxes only when registry value 252533
					// reads "True".
					if (DBRegistry.Create(myDBSetting).GetValue(252533, "False").ToString() == "True")
					{
						this.textEditTitle1.Text = myOption.Title1;
						this.textEditTitle2.Text = myOption.Title2;
					}
				}
			}
			catch (DataAccessException ex)
			{
				// A data error while loading shows the message and closes the window.
				AppMessage.ShowErrorMessage(this, ex.Message);
				this.Close();
			}
		}

		//	Delegate to Main Thread
		private void SetModuleFeatureInvoke(ModuleController controller)
		{
			// Invoke blocks the calling thread until SetModuleFeature has run on the UI thread.
			base.Invoke(new ModuleControllerListenerDelegate(this.SetModuleFeature), new object[] {
																										 controller});
		}

		private void SetModuleFeature(ModuleController controller)
		{
			// Currency controls follow the multi-currency feature, and the rate is then hidden
			// again when the selected currency is the local one.
			labelCurrency.Visible = textEditCurrencyRate.Visible = lookUpEditCurrencyCode.Visible = labelRate.Visible = textEditCurrencyRate.Visible = controller.MultiCurrency.Enable;
			if (lookUpEditCurrencyCode.EditValue.ToString() == CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
			{
				labelRate.Visible = textEditCurrencyRate.Visible = false;
			}

			labelProject.Visible = ucProjectSelector1.Visible = controller.Project.Enable;
			labelDepartment.Visible = ucDepartmentSelector1.Visible = controller.Department.Enable;

			// Refills the formats and resets the selection to index 0, which re-runs the combo
			// handler; a feature change while the window is open therefore drops the user's chosen
			// format and period count.
			this.myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "C");
			comboBoxEditComparison.Properties.Items.Clear();
			for (int i = 0; i < myReportFormats.Length; i++)
			{
				this.comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
			}
			this.comboBoxEditComparison.SelectedIndex = 0;
		}

		//	Generate Report
		private ReportModel GenerateReport()
		{
			//Set Report Option
            myOption.Title1 = textEditTitle1.Text;
			myOption.Title2 = textEditTitle2.Text;
			
            // With the second description on, the typed Title2 is replaced by the custom text for
            // CF_TITLE, or CF_TITLE2 under English with the new format, and the localized string
            // is passed along with the key.
            if (checkEdit2ndDesc.Checked)
            {
                FRCustomText frCustomText = new FRCustomText(myDBSetting);
                string title2 = frCustomText.GetText2("CF_TITLE", Localizer.GetString(FinancialReportStringId.CF_TITLE));
                if (System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "en" && myUseNewFRSFormat)
                {
                    title2 = frCustomText.GetText2("CF_TITLE2", Localizer.GetString(FinancialReportStringId.CF_TITLE2));
                }
                myOption.Title2 = title2;
            }


			myOption.ShowAccNo = checkEditShowAccNo.Checked;
			myOption.ShowZeroBalance = checkEditShowZero.Checked;
            myOption.Use2ndDescription = checkEdit2ndDesc.Checked;
            // The spin editor holds integers from 1 to 100 (IsFloatValue is false), so its text
            // normally parses.
            myOption.Periods = int.Parse(spinEditNumber.Text);
			myOption.Ascending = checkEditAscending.Checked;
			// Rebuilt from the checked rows each time, so unchecking every row leaves an empty
			// list.
			myOption.ProjOrDeptList.Clear();
			for (int i = 0; i < checkedListBox.ItemCount; i++)
			{
				if (checkedListBox.GetItemChecked(i))
				{
					myOption.ProjOrDeptList.Add(((DataRowView)checkedListBox.GetItem(i))[0]);
				}
			}
			// A SelectedIndex of -1 would fail here, so a format must be selected.
			myOption.ReportFormat = myReportFormats[this.comboBoxEditComparison.SelectedIndex].Code;
			ReportOption rptOption = new ReportOption(myDBSetting);
			rptOption.CurrencyCode = this.lookUpEditCurrencyCode.Text;
			// Read even when the rate box is hidden for the local currency.
			rptOption.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(this.textEditCurrencyRate.Text);
			rptOption.Date = this.dateEdit1.DateTime;
			// One2One becomes a From/To range and MultiList becomes a list copied item by item;
			// any other filter type leaves the project dimension as ReportOption created it.
			if (myProjectFilter.Type == FilterType.One2One)
			{
				rptOption.Project.Type = DimensionType.One2One;
				rptOption.Project.From = myProjectFilter.From;
				rptOption.Project.To = myProjectFilter.To;
			}
			else if(myProjectFilter.Type == FilterType.MultiList)
			{
				rptOption.Project.Type = DimensionType.List;
				for(int i = 0; i < myProjectFilter.Count; i++)
				{
					rptOption.Project.Add(myProjectFilter[i]);	
				}
			}
			// Same mapping as for projects, applied to the department filter.
			if (myDepartmentFilter.Type == FilterType.One2One)
			{
				rptOption.Department.Type = DimensionType.One2One;
				rptOption.Department.From = myDepartmentFilter.From;
				rptOption.Department.To = myDepartmentFilter.To;
			}
			else if(myDepartmentFilter.Type == FilterType.MultiList)
			{
				rptOption.Department.Type = DimensionType.List;
				for(int i = 0; i < myDepartmentFilter.Count; i++)
				{
					rptOption.Department.Add(myDepartmentFilter[i]);	
				}
			}

			ReportFactory factory = new ReportFactory(myDBSetting);
			var refinedReportModel = factory.CreateCashFlowReport(myOption, rptOption);
			ReportBuilder modelBuilder = new ReportBuilder(myDBSetting);

			return modelBuilder.GenerateReport(refinedReportModel, rptOption);
		}

        private void FormCashFlowCmd_Activated(object sender, EventArgs e)
        {
            try
            {
                // Reloads the currency lookup each time the window is activated; a failure is only
                // reported and the window stays open.
                DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEditCurrencyCode.Properties);
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void FormCashFlowCmd_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so Escape closes the form even when a child
            // control has focus.
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

		private void FormCashFlowCmd_Load(object sender, EventArgs e)
		{
			InitForm();			
		}

		private void lookUpEditCurrencyCode_EditValueChanged(object sender, EventArgs e)
		{
			// A null EditValue is read as an empty code. An empty
			// code exits before any rate lookup or visibility change.
			string currencyCode = System.Convert.ToString(lookUpEditCurrencyCode.EditValue);
			if (currencyCode.Length == 0)
			{
				return;
			}			
			// The rate box is shown only for a foreign currency, and its value is the bank buy
			// rate for today, not for the report date.
			labelRate.Visible = textEditCurrencyRate.Visible = (currencyCode != CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode);			
			try
			{
				Currency currency = Currency.Create(myDBSetting);
				this.textEditCurrencyRate.EditValue = currency.GetBankBuyRate(currencyCode, DateTime.Today);
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}

		/// <summary>
		/// Chooses which controls show for the selected format code. Month codes ("MM", "YMM",
		/// "BB", "YBBB"), "YY" and quarter codes show a period count reset to 1 with the ascending
		/// box; "Custom" shows the edit-columns button; "PY"/"PM" and "DY"/"DM" load projects or
		/// departments into the checked list; any other code shows none of these.
		/// </summary>
		private void comboBoxEditComparison_EditValueChanged(object sender, EventArgs e)
		{
			int selectedIndex = comboBoxEditComparison.SelectedIndex;
			string code = myReportFormats[selectedIndex].Code;
			if (code == "MM" || code == "YMM" || code == "BB" || code == "YBBB")
			{
				labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfMonths);
				spinEditNumber.EditValue = 1;
				labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
				checkedListBox.Visible = false;
                simpleButtonEditColumns.Visible = false;
				checkAllButton.Visible = uncheckAllButton.Visible = false;
			}
			else if (code == "YY")
			{
				labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfYears);
				spinEditNumber.EditValue = 1;
				labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
				checkedListBox.Visible = false;
                simpleButtonEditColumns.Visible = false;
				checkAllButton.Visible = uncheckAllButton.Visible = false;
			}
			else if (code == "QQ" || code == "YQQ")
			{
				labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfQuarters);
				spinEditNumber.EditValue = 1;
				labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
				checkedListBox.Visible = false;
                simpleButtonEditColumns.Visible = false;
				checkAllButton.Visible = uncheckAllButton.Visible = false;
			}            
			else if (code == "Custom")
			{
				labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = false;
				checkedListBox.Visible = false;
                simpleButtonEditColumns.Visible = true;
				checkAllButton.Visible = uncheckAllButton.Visible = false;
			}
			else
			{
                labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = false;
                simpleButtonEditColumns.Visible = false;
                try
				{
					if (code == "PY" || code == "PM")
					{
						DataTable dt = DataHelper.Create(myDBSetting).GetProjects();
						// The extra boolean column matches the designer's ValueMember "Select",
						// with "Description" as the displayed text; a new table is loaded on each
						// change, so earlier checks are not kept.
						dt.Columns.Add("Select", typeof(bool));
						checkedListBox.DataSource = dt;
						checkedListBox.Visible = true;
						checkAllButton.Visible = uncheckAllButton.Visible = true;
					}
					else if (code == "DY" || code == "DM")
					{
						DataTable dt = DataHelper.Create(myDBSetting).GetDepartments();
						dt.Columns.Add("Select", typeof(bool));
						checkedListBox.DataSource = dt;
						checkedListBox.Visible = true;
						checkAllButton.Visible = uncheckAllButton.Visible = true;
					}
					else
					{
						checkedListBox.Visible = false;
						checkAllButton.Visible = uncheckAllButton.Visible = false;
					}
				}
				catch (DataAccessException ex)
				{
					AppMessage.ShowErrorMessage(this, ex.Message);
				}
			}
		}

		private void previewButton_Click(object sender, EventArgs e)
		{
            // The preview needs the FinancialReportGet right; the printing and export rights are
            // passed to the preview through ReportInfo.
            if (UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(AccessRightStringId.FinancialReportGet.ToString(), this) == false)
			{
				return;
			}
			try
			{
				string reportName = Localizer.GetString(FinancialReportStringId.CashFlowStatement);
                ReportInfo reportInfo = new ReportInfo(reportName, AccessRightStringId.FinancialReportPrint.ToString(), 
                            AccessRightStringId.FinancialReportExport.ToString(), "");
                //	Generate Report
				ReportModel model = this.GenerateReport();

				//	Build Report
				XtraReport report = new XtraReportUtil(myDBSetting).BuildReport(myDBSetting, model);

				//	Print Report
                
                ReportTool.PrintFix p = new ReportTool.PrintFix(report, reportName, myDBSetting, null, "", reportInfo, false);

                // The preview form is chosen by ReportTool.UseRibbonPreviewForm and opened by its
                // assembly-qualified type name.
                string previewFormClass = null;
                if (ReportTool.UseRibbonPreviewForm)
                    previewFormClass = typeof(FormRibbonPreview).AssemblyQualifiedName;
                else
                    previewFormClass = typeof(FormPreview).AssemblyQualifiedName;

                // The Type array and the argument array are matched by position, so both must
                // change together if the preview constructor changes.
                new ThreadForm(previewFormClass,
                    new Type[] { typeof(CYDETOR.Data.DBSetting), typeof(XtraReport), typeof(String), typeof(ReportInfo), typeof(BasicReportOption), typeof(ReportTool.PrintFix) },
                    new object[] { myDBSetting, report, reportName, reportInfo, new BasicReportOption(), p }).Show();
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
            catch (DateOutOfRangeException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
            }
		}


		private void printButton_Click(object sender, EventArgs e)
		{
			// Printing is checked against the FinancialReportPrint right, and the same model and
			// report steps as the preview are followed.
			if (UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(AccessRightStringId.FinancialReportPrint.ToString(), this) == false)
			{
				return;
			}
			try
			{
				string reportName = Localizer.GetString(FinancialReportStringId.CashFlowStatement);
                ReportInfo reportInfo = new ReportInfo(reportName, AccessRightStringId.FinancialReportPrint.ToString(),
                         AccessRightStringId.FinancialReportExport.ToString(), "");
                //	Generate Report
				ReportModel model = this.GenerateReport();

				//	Build Report
				XtraReport report = new XtraReportUtil(myDBSetting).BuildReport(myDBSetting, model);

                //Print Report
                ReportTool.PrintFix p = new ReportTool.PrintFix(report, reportName, myDBSetting, null, "", reportInfo, true);

                // Opens the print dialog for the built report straight from this form.
                report.PrintDialog();
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
            catch (DateOutOfRangeException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
            }
		}

		private void exportButton_Click(object sender, EventArgs e)
		{
			if (UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(AccessRightStringId.FinancialReportExport.ToString(), this) == false)
			{
				return;
			}
			// The dialog is created before the try so that finally can always dispose it.
			FileDialog saveDlg = new SaveFileDialog();
			try
			{
				saveDlg.Title = Localizer.GetString(FinancialReportStringId.ExportToExcel);
				saveDlg.AddExtension = true;
				saveDlg.DefaultExt = "xml";
				saveDlg.Filter = "Excel File (*.xml)|*.xml";

				// The report is generated only after the user confirms a file, so cancelling runs
				// no report query.
				if (saveDlg.ShowDialog(this) == DialogResult.OK)
				{
					//	Generate Report
					ReportModel model = this.GenerateReport();

					//	Write Excel File
					ExcelExportUtil.WriteExcelFile(saveDlg.FileName, model, "Report");
				}
			}
			catch (IOException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
            catch (DateOutOfRangeException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(FinancialReportStringId.ErrorMsg_DateOutOfRange));
            }
			finally
			{
				saveDlg.Dispose();
			}
		}

		private void closeButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		private void advancedOptionsButton_Click(object sender, EventArgs e)
		{
            // The dialog gets the live myOption and the same "__$CF" key that InitForm reads its
            // default from.
            new FormAdvancedOptions(myOption, "__$CF", myDBSetting).ShowDialog(this);
		}
        
        private void simpleButtonEditColumns_Click(object sender, EventArgs e)
        {
            // This button is visible only for the "Custom" format.
            new FormEditColumns(myOption, myDBSetting).ShowDialog(this);
        }

		/// <summary>
		/// Loads criteria of kind "C" and, when a CFReportOption comes back, restores the controls
		/// in the same order as InitForm: format first so the checked list is loaded, then the
		/// rest. Unlike InitForm, it does not default a zero indent or row height, and it always
		/// restores both titles.
		/// </summary>
		private void linkLabelLoadCriteria_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			using(FormLoadCriteria form = new FormLoadCriteria("C", myDBSetting))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					CFReportOption option = form.Option as CFReportOption;
					if (option == null) return;
					myOption = option;
					for (int i = 0; i < myReportFormats.Length; i++)
					{
						if (myOption.ReportFormat == myReportFormats[i].Code)
						{
							comboBoxEditComparison.SelectedIndex = i;
							break;
						}
					}
                    textEditTitle1.Text = myOption.Title1;
                    textEditTitle2.Text = myOption.Title2;
					this.checkEditShowAccNo.Checked = myOption.ShowAccNo;
					this.checkEditShowZero.Checked = myOption.ShowZeroBalance;
					this.checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
					this.spinEditNumber.Text = myOption.Periods.ToString();
					for (int i = 0; i < checkedListBox.ItemCount; i++)
					{
						object value = ((DataRowView)checkedListBox.GetItem(i))[0];
						bool select = false;
						for (int j = 0; j < myOption.ProjOrDeptList.Count; j++)
						{
							if (myOption.ProjOrDeptList[j].Equals(value))
							{
								this.checkedListBox.SetItemChecked(i, true);
								select = true;
								break;
							}
						}
						if (!select)
						{
							this.checkedListBox.SetItemChecked(i, false);
						}
					}
					this.checkEditAscending.Checked = myOption.Ascending;
				}
			}
		}

		/// <summary>
		/// Copies the same fields as GenerateReport, except that Title2 is kept as typed; currency,
		/// rate, date and the project or department filters live only in ReportOption and are not
		/// saved.
		/// </summary>
		private void linkLabelSaveCriteria_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			myOption.Title1 = textEditTitle1.Text;
			myOption.Title2 = textEditTitle2.Text;
			myOption.ShowAccNo = checkEditShowAccNo.Checked;
			myOption.ShowZeroBalance = checkEditShowZero.Checked;
            myOption.Use2ndDescription = checkEdit2ndDesc.Checked;
            myOption.Periods = int.Parse(spinEditNumber.Text);
			myOption.ProjOrDeptList.Clear();
			for (int i = 0; i < checkedListBox.ItemCount; i++)
			{
				if (checkedListBox.GetItemChecked(i))
				{
					myOption.ProjOrDeptList.Add(((DataRowView)checkedListBox.GetItem(i))[0]);
				}
			}
			myOption.ReportFormat = myReportFormats[this.comboBoxEditComparison.SelectedIndex].Code;
			myOption.Ascending = checkEditAscending.Checked;
			new FormSaveCriteria("C", myOption, myDBSetting).ShowDialog();
		}

		private void checkAllButton_Click(object sender, EventArgs e)
		{
			// Only affects the rows bound by the last project or department format selection.
			for (int i = 0; i < checkedListBox.ItemCount; i++)
			{
				checkedListBox.SetItemChecked(i, true);
			}
		}

		private void uncheckAllButton_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < checkedListBox.ItemCount; i++)
			{
				checkedListBox.SetItemChecked(i, false);
			}
		}

		private void barBtnSetCustomText_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The custom text dialog is modal and disposed by the using block when it closes.
			using(FormCustomText form = new FormCustomText("CF", myDBSetting))
			{
				form.ShowDialog(this);
			}
		}
        
		//	Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				// The delegate is null if InitForm failed before subscribing, so the listener is
				// removed only when one was added.
				if (this.myModuleDelegate != null)
				{
					CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
				}
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector ucProjectSelector1;
		private CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
		private Label labelProject;
		private Label label2;
		private Label labelDepartment;
		private PanelControl mainPanel;
		private DateEdit dateEdit1;
		private LookUpEdit lookUpEditCurrencyCode;
		private TextEdit textEditCurrencyRate;
		private Label labelCurrency;
		private Label labelRate;
		private TextEdit textEditTitle1;
		private TextEdit textEditTitle2;
		private Label label1;
		private SimpleButton advancedOptionsButton;
		private GroupControl groupBox1;
		private ComboBoxEdit comboBoxEditComparison;
		private CheckEdit checkEditShowZero;
        private CheckEdit checkEdit2ndDesc;
		private CheckEdit checkEditShowAccNo;
		/// <summary>
		/// Bound to the project or department DataTable by the combo handler; each row's first
		/// column is the value saved in ProjOrDeptList.
		/// </summary>
		private CheckedListBoxControl checkedListBox;
		private GroupControl groupBox2;
		private CheckEdit checkEditAscending;
		private SimpleButton uncheckAllButton;
		private SimpleButton checkAllButton;
        private SimpleButton simpleButtonEditColumns;
		private System.Windows.Forms.LinkLabel linkLabelSaveCriteria;
		private System.Windows.Forms.LinkLabel linkLabelLoadCriteria;
		private DevExpress.XtraEditors.PanelControl panelButtons;
		private DevExpress.XtraEditors.SimpleButton previewButton;
		private DevExpress.XtraEditors.SimpleButton exportButton;
		private DevExpress.XtraEditors.SimpleButton closeButton;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarButtonItem barBtnSetCustomText;
		private Label labelNumber;
		/// <summary>
		/// Limited in the designer to whole numbers from 1 to 100, which GenerateReport and the
		/// save link parse with int.Parse.
		/// </summary>
		private SpinEdit spinEditNumber;
		private SimpleButton printButton;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCashFlowCmd));
			this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.linkLabelLoadCriteria = new System.Windows.Forms.LinkLabel();
            this.linkLabelSaveCriteria = new System.Windows.Forms.LinkLabel();
            this.panelButtons = new DevExpress.XtraEditors.PanelControl();
            this.printButton = new DevExpress.XtraEditors.SimpleButton();
            this.closeButton = new DevExpress.XtraEditors.SimpleButton();
            this.previewButton = new DevExpress.XtraEditors.SimpleButton();
            this.exportButton = new DevExpress.XtraEditors.SimpleButton();
            this.advancedOptionsButton = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditShowZero = new DevExpress.XtraEditors.CheckEdit();
            this.checkEdit2ndDesc = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditShowAccNo = new DevExpress.XtraEditors.CheckEdit();
            this.groupBox2 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditAscending = new DevExpress.XtraEditors.CheckEdit();
            this.uncheckAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.checkAllButton = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonEditColumns = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditComparison = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelNumber = new System.Windows.Forms.Label();
            this.spinEditNumber = new DevExpress.XtraEditors.SpinEdit();
            this.checkedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.labelCurrency = new System.Windows.Forms.Label();
            this.labelRate = new System.Windows.Forms.Label();
            this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
            this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
            this.labelProject = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelDepartment = new System.Windows.Forms.Label();
            this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
            this.lookUpEditCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
            this.textEditCurrencyRate = new DevExpress.XtraEditors.TextEdit();
            this.textEditTitle1 = new DevExpress.XtraEditors.TextEdit();
            this.textEditTitle2 = new DevExpress.XtraEditors.TextEdit();
            this.label1 = new System.Windows.Forms.Label();
            this.barManager1 = new DevExpress.XtraBars.BarManager();
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            this.barBtnSetCustomText = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
            this.panelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowZero.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2ndDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAccNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAscending.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditComparison.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCurrencyRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTitle1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTitle2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainPanel
            // 
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.linkLabelLoadCriteria);
            this.mainPanel.Controls.Add(this.linkLabelSaveCriteria);
            this.mainPanel.Controls.Add(this.panelButtons);
            this.mainPanel.Controls.Add(this.advancedOptionsButton);
            this.mainPanel.Controls.Add(this.groupBox1);
            this.mainPanel.Controls.Add(this.groupBox2);
            this.mainPanel.Controls.Add(this.labelCurrency);
            this.mainPanel.Controls.Add(this.labelRate);
            this.mainPanel.Controls.Add(this.ucProjectSelector1);
            this.mainPanel.Controls.Add(this.ucDepartmentSelector1);
            this.mainPanel.Controls.Add(this.labelProject);
            this.mainPanel.Controls.Add(this.label2);
            this.mainPanel.Controls.Add(this.labelDepartment);
            this.mainPanel.Controls.Add(this.dateEdit1);
            this.mainPanel.Controls.Add(this.lookUpEditCurrencyCode);
            this.mainPanel.Controls.Add(this.textEditCurrencyRate);
            this.mainPanel.Controls.Add(this.textEditTitle1);
            this.mainPanel.Controls.Add(this.textEditTitle2);
            this.mainPanel.Controls.Add(this.label1);
            this.mainPanel.Name = "mainPanel";
            // 
            // linkLabelLoadCriteria
            // 
            resources.ApplyResources(this.linkLabelLoadCriteria, "linkLabelLoadCriteria");
            this.linkLabelLoadCriteria.Name = "linkLabelLoadCriteria";
            this.linkLabelLoadCriteria.TabStop = true;
            this.linkLabelLoadCriteria.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelLoadCriteria_LinkClicked);
            // 
            // linkLabelSaveCriteria
            // 
            resources.ApplyResources(this.linkLabelSaveCriteria, "linkLabelSaveCriteria");
            this.linkLabelSaveCriteria.Name = "linkLabelSaveCriteria";
            this.linkLabelSaveCriteria.TabStop = true;
            this.linkLabelSaveCriteria.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelSaveCriteria_LinkClicked);
            // 
            // panelButtons
            // 
            resources.ApplyResources(this.panelButtons, "panelButtons");
            this.panelButtons.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelButtons.Controls.Add(this.printButton);
            this.panelButtons.Controls.Add(this.closeButton);
            this.panelButtons.Controls.Add(this.previewButton);
            this.panelButtons.Controls.Add(this.exportButton);
            this.panelButtons.Name = "panelButtons";
            // 
            // printButton
            // 
            resources.ApplyResources(this.printButton, "printButton");
            this.printButton.Name = "printButton";
            this.printButton.Click += new System.EventHandler(this.printButton_Click);
            // 
            // closeButton
            // 
            resources.ApplyResources(this.closeButton, "closeButton");
            this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closeButton.Name = "closeButton";
            this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
            // 
            // previewButton
            // 
            resources.ApplyResources(this.previewButton, "previewButton");
            this.previewButton.Name = "previewButton";
            this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
            // 
            // exportButton
            // 
            resources.ApplyResources(this.exportButton, "exportButton");
            this.exportButton.Name = "exportButton";
            this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
            // 
            // advancedOptionsButton
            // 
            resources.ApplyResources(this.advancedOptionsButton, "advancedOptionsButton");
            this.advancedOptionsButton.Name = "advancedOptionsButton";
            this.advancedOptionsButton.Click += new System.EventHandler(this.advancedOptionsButton_Click);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Controls.Add(this.checkEditShowZero);
            this.groupBox1.Controls.Add(this.checkEdit2ndDesc);
            this.groupBox1.Controls.Add(this.checkEditShowAccNo);
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditShowZero
            // 
            resources.ApplyResources(this.checkEditShowZero, "checkEditShowZero");
            this.checkEditShowZero.Name = "checkEditShowZero";
            this.checkEditShowZero.Properties.AccessibleDescription = resources.GetString("checkEditShowZero.Properties.AccessibleDescription");
            this.checkEditShowZero.Properties.AccessibleName = resources.GetString("checkEditShowZero.Properties.AccessibleName");
            this.checkEditShowZero.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditShowZero.Properties.AutoHeight")));
            this.checkEditShowZero.Properties.Caption = resources.GetString("checkEditShowZero.Properties.Caption");
            this.checkEditShowZero.Properties.DisplayValueChecked = resources.GetString("checkEditShowZero.Properties.DisplayValueChecked");
            this.checkEditShowZero.Properties.DisplayValueGrayed = resources.GetString("checkEditShowZero.Properties.DisplayValueGrayed");
            this.checkEditShowZero.Properties.DisplayValueUnchecked = resources.GetString("checkEditShowZero.Properties.DisplayValueUnchecked");
            // 
            // checkEdit2ndDesc
            // 
            resources.ApplyResources(this.checkEdit2ndDesc, "checkEdit2ndDesc");
            this.checkEdit2ndDesc.Name = "checkEdit2ndDesc";
            this.checkEdit2ndDesc.Properties.AccessibleDescription = resources.GetString("checkEdit2ndDesc.Properties.AccessibleDescription");
            this.checkEdit2ndDesc.Properties.AccessibleName = resources.GetString("checkEdit2ndDesc.Properties.AccessibleName");
            this.checkEdit2ndDesc.Properties.AutoHeight = ((bool)(resources.GetObject("checkEdit2ndDesc.Properties.AutoHeight")));
            this.checkEdit2ndDesc.Properties.Caption = resources.GetString("checkEdit2ndDesc.Properties.Caption");
            this.checkEdit2ndDesc.Properties.DisplayValueChecked = resources.GetString("checkEdit2ndDesc.Properties.DisplayValueChecked");
            this.checkEdit2ndDesc.Properties.DisplayValueGrayed = resources.GetString("checkEdit2ndDesc.Properties.DisplayValueGrayed");
            this.checkEdit2ndDesc.Properties.DisplayValueUnchecked = resources.GetString("checkEdit2ndDesc.Properties.DisplayValueUnchecked");
            // 
            // checkEditShowAccNo
            // 
            resources.ApplyResources(this.checkEditShowAccNo, "checkEditShowAccNo");
            this.checkEditShowAccNo.Name = "checkEditShowAccNo";
            this.checkEditShowAccNo.Properties.AccessibleDescription = resources.GetString("checkEditShowAccNo.Properties.AccessibleDescription");
            this.checkEditShowAccNo.Properties.AccessibleName = resources.GetString("checkEditShowAccNo.Properties.AccessibleName");
            this.checkEditShowAccNo.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditShowAccNo.Properties.AutoHeight")));
            this.checkEditShowAccNo.Properties.Caption = resources.GetString("checkEditShowAccNo.Properties.Caption");
            this.checkEditShowAccNo.Properties.DisplayValueChecked = resources.GetString("checkEditShowAccNo.Properties.DisplayValueChecked");
            this.checkEditShowAccNo.Properties.DisplayValueGrayed = resources.GetString("checkEditShowAccNo.Properties.DisplayValueGrayed");
            this.checkEditShowAccNo.Properties.DisplayValueUnchecked = resources.GetString("checkEditShowAccNo.Properties.DisplayValueUnchecked");
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Controls.Add(this.checkEditAscending);
            this.groupBox2.Controls.Add(this.uncheckAllButton);
            this.groupBox2.Controls.Add(this.checkAllButton);
            this.groupBox2.Controls.Add(this.simpleButtonEditColumns);
            this.groupBox2.Controls.Add(this.comboBoxEditComparison);
            this.groupBox2.Controls.Add(this.labelNumber);
            this.groupBox2.Controls.Add(this.spinEditNumber);
            this.groupBox2.Controls.Add(this.checkedListBox);
            this.groupBox2.Name = "groupBox2";
            // 
            // checkEditAscending
            // 
            resources.ApplyResources(this.checkEditAscending, "checkEditAscending");
            this.checkEditAscending.Name = "checkEditAscending";
            this.checkEditAscending.Properties.AccessibleDescription = resources.GetString("checkEditAscending.Properties.AccessibleDescription");
            this.checkEditAscending.Properties.AccessibleName = resources.GetString("checkEditAscending.Properties.AccessibleName");
            this.checkEditAscending.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditAscending.Properties.AutoHeight")));
            this.checkEditAscending.Properties.Caption = resources.GetString("checkEditAscending.Properties.Caption");
            this.checkEditAscending.Properties.DisplayValueChecked = resources.GetString("checkEditAscending.Properties.DisplayValueChecked");
            this.checkEditAscending.Properties.DisplayValueGrayed = resources.GetString("checkEditAscending.Properties.DisplayValueGrayed");
            this.checkEditAscending.Properties.DisplayValueUnchecked = resources.GetString("checkEditAscending.Properties.DisplayValueUnchecked");
            // 
            // uncheckAllButton
            // 
            resources.ApplyResources(this.uncheckAllButton, "uncheckAllButton");
            this.uncheckAllButton.Name = "uncheckAllButton";
            this.uncheckAllButton.Click += new System.EventHandler(this.uncheckAllButton_Click);
            // 
            // checkAllButton
            // 
            resources.ApplyResources(this.checkAllButton, "checkAllButton");
            this.checkAllButton.Name = "checkAllButton";
            this.checkAllButton.Click += new System.EventHandler(this.checkAllButton_Click);
            // 
            // simpleButtonEditColumns
            // 
            resources.ApplyResources(this.simpleButtonEditColumns, "simpleButtonEditColumns");
            this.simpleButtonEditColumns.Name = "simpleButtonEditColumns";
            this.simpleButtonEditColumns.Click += new System.EventHandler(this.simpleButtonEditColumns_Click);
            // 
            // comboBoxEditComparison
            // 
            resources.ApplyResources(this.comboBoxEditComparison, "comboBoxEditComparison");
            this.comboBoxEditComparison.Name = "comboBoxEditComparison";
            this.comboBoxEditComparison.Properties.AccessibleDescription = resources.GetString("comboBoxEditComparison.Properties.AccessibleDescription");
            this.comboBoxEditComparison.Properties.AccessibleName = resources.GetString("comboBoxEditComparison.Properties.AccessibleName");
            this.comboBoxEditComparison.Properties.AutoHeight = ((bool)(resources.GetObject("comboBoxEditComparison.Properties.AutoHeight")));
            this.comboBoxEditComparison.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxEditComparison.Properties.Buttons"))))});
            this.comboBoxEditComparison.Properties.DropDownRows = 10;
            this.comboBoxEditComparison.Properties.NullValuePrompt = resources.GetString("comboBoxEditComparison.Properties.NullValuePrompt");
            this.comboBoxEditComparison.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("comboBoxEditComparison.Properties.NullValuePromptShowForEmptyValue")));
            this.comboBoxEditComparison.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditComparison.EditValueChanged += new System.EventHandler(this.comboBoxEditComparison_EditValueChanged);
            // 
            // labelNumber
            // 
            resources.ApplyResources(this.labelNumber, "labelNumber");
            this.labelNumber.Name = "labelNumber";
            // 
            // spinEditNumber
            // 
            resources.ApplyResources(this.spinEditNumber, "spinEditNumber");
            this.spinEditNumber.Name = "spinEditNumber";
            this.spinEditNumber.Properties.AccessibleDescription = resources.GetString("spinEditNumber.Properties.AccessibleDescription");
            this.spinEditNumber.Properties.AccessibleName = resources.GetString("spinEditNumber.Properties.AccessibleName");
            this.spinEditNumber.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditNumber.Properties.AutoHeight")));
            this.spinEditNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditNumber.Properties.IsFloatValue = false;
            this.spinEditNumber.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditNumber.Properties.Mask.AutoComplete")));
            this.spinEditNumber.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditNumber.Properties.Mask.BeepOnError")));
            this.spinEditNumber.Properties.Mask.EditMask = resources.GetString("spinEditNumber.Properties.Mask.EditMask");
            this.spinEditNumber.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditNumber.Properties.Mask.IgnoreMaskBlank")));
            this.spinEditNumber.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditNumber.Properties.Mask.MaskType")));
            this.spinEditNumber.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditNumber.Properties.Mask.PlaceHolder")));
            this.spinEditNumber.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditNumber.Properties.Mask.SaveLiteral")));
            this.spinEditNumber.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditNumber.Properties.Mask.ShowPlaceHolders")));
            this.spinEditNumber.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditNumber.Properties.Mask.UseMaskAsDisplayFormat")));
            this.spinEditNumber.Properties.MaxValue = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.spinEditNumber.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinEditNumber.Properties.NullValuePrompt = resources.GetString("spinEditNumber.Properties.NullValuePrompt");
            this.spinEditNumber.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEditNumber.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // checkedListBox
            // 
            resources.ApplyResources(this.checkedListBox, "checkedListBox");
            this.checkedListBox.DisplayMember = "Description";
            this.checkedListBox.Name = "checkedListBox";
            this.checkedListBox.ValueMember = "Select";
            // 
            // labelCurrency
            // 
            resources.ApplyResources(this.labelCurrency, "labelCurrency");
            this.labelCurrency.Name = "labelCurrency";
            // 
            // labelRate
            // 
            resources.ApplyResources(this.labelRate, "labelRate");
            this.labelRate.Name = "labelRate";
            // 
            // ucProjectSelector1
            // 
            resources.ApplyResources(this.ucProjectSelector1, "ucProjectSelector1");
            this.ucProjectSelector1.Name = "ucProjectSelector1";
            // 
            // ucDepartmentSelector1
            // 
            resources.ApplyResources(this.ucDepartmentSelector1, "ucDepartmentSelector1");
            this.ucDepartmentSelector1.Name = "ucDepartmentSelector1";
            // 
            // labelProject
            // 
            resources.ApplyResources(this.labelProject, "labelProject");
            this.labelProject.Name = "labelProject";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // labelDepartment
            // 
            resources.ApplyResources(this.labelDepartment, "labelDepartment");
            this.labelDepartment.Name = "labelDepartment";
            // 
            // dateEdit1
            // 
            resources.ApplyResources(this.dateEdit1, "dateEdit1");
            this.dateEdit1.Name = "dateEdit1";
            this.dateEdit1.Properties.AccessibleDescription = resources.GetString("dateEdit1.Properties.AccessibleDescription");
            this.dateEdit1.Properties.AccessibleName = resources.GetString("dateEdit1.Properties.AccessibleName");
            this.dateEdit1.Properties.AutoHeight = ((bool)(resources.GetObject("dateEdit1.Properties.AutoHeight")));
            this.dateEdit1.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit1.Properties.Buttons"))))});
            this.dateEdit1.Properties.CalendarTimeProperties.AccessibleDescription = resources.GetString("dateEdit1.Properties.CalendarTimeProperties.AccessibleDescription");
            this.dateEdit1.Properties.CalendarTimeProperties.AccessibleName = resources.GetString("dateEdit1.Properties.CalendarTimeProperties.AccessibleName");
            this.dateEdit1.Properties.CalendarTimeProperties.AutoHeight = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.AutoHeight")));
            this.dateEdit1.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Buttons"))))});
            this.dateEdit1.Properties.CalendarTimeProperties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.AutoComplete")));
            this.dateEdit1.Properties.CalendarTimeProperties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.BeepOnError")));
            this.dateEdit1.Properties.CalendarTimeProperties.Mask.EditMask = resources.GetString("dateEdit1.Properties.CalendarTimeProperties.Mask.EditMask");
            this.dateEdit1.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.IgnoreMaskBlank")));
            this.dateEdit1.Properties.CalendarTimeProperties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.MaskType")));
            this.dateEdit1.Properties.CalendarTimeProperties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.PlaceHolder")));
            this.dateEdit1.Properties.CalendarTimeProperties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.SaveLiteral")));
            this.dateEdit1.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.ShowPlaceHolders")));
            this.dateEdit1.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdit1.Properties.CalendarTimeProperties.NullValuePrompt = resources.GetString("dateEdit1.Properties.CalendarTimeProperties.NullValuePrompt");
            this.dateEdit1.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdit1.Properties.CalendarTimeProperties.NullValuePromptShowForEmptyValue")));
            this.dateEdit1.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("dateEdit1.Properties.Mask.AutoComplete")));
            this.dateEdit1.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("dateEdit1.Properties.Mask.BeepOnError")));
            this.dateEdit1.Properties.Mask.EditMask = resources.GetString("dateEdit1.Properties.Mask.EditMask");
            this.dateEdit1.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("dateEdit1.Properties.Mask.IgnoreMaskBlank")));
            this.dateEdit1.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("dateEdit1.Properties.Mask.MaskType")));
            this.dateEdit1.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("dateEdit1.Properties.Mask.PlaceHolder")));
            this.dateEdit1.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("dateEdit1.Properties.Mask.SaveLiteral")));
            this.dateEdit1.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("dateEdit1.Properties.Mask.ShowPlaceHolders")));
            this.dateEdit1.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("dateEdit1.Properties.Mask.UseMaskAsDisplayFormat")));
            this.dateEdit1.Properties.NullValuePrompt = resources.GetString("dateEdit1.Properties.NullValuePrompt");
            this.dateEdit1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("dateEdit1.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // lookUpEditCurrencyCode
            // 
            resources.ApplyResources(this.lookUpEditCurrencyCode, "lookUpEditCurrencyCode");
            this.lookUpEditCurrencyCode.Name = "lookUpEditCurrencyCode";
            this.lookUpEditCurrencyCode.Properties.AccessibleDescription = resources.GetString("lookUpEditCurrencyCode.Properties.AccessibleDescription");
            this.lookUpEditCurrencyCode.Properties.AccessibleName = resources.GetString("lookUpEditCurrencyCode.Properties.AccessibleName");
            this.lookUpEditCurrencyCode.Properties.AutoHeight = ((bool)(resources.GetObject("lookUpEditCurrencyCode.Properties.AutoHeight")));
            this.lookUpEditCurrencyCode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditCurrencyCode.Properties.Buttons"))))});
            this.lookUpEditCurrencyCode.Properties.NullText = resources.GetString("lookUpEditCurrencyCode.Properties.NullText");
            this.lookUpEditCurrencyCode.Properties.NullValuePrompt = resources.GetString("lookUpEditCurrencyCode.Properties.NullValuePrompt");
            this.lookUpEditCurrencyCode.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("lookUpEditCurrencyCode.Properties.NullValuePromptShowForEmptyValue")));
            this.lookUpEditCurrencyCode.EditValueChanged += new System.EventHandler(this.lookUpEditCurrencyCode_EditValueChanged);
            // 
            // textEditCurrencyRate
            // 
            resources.ApplyResources(this.textEditCurrencyRate, "textEditCurrencyRate");
            this.textEditCurrencyRate.Name = "textEditCurrencyRate";
            this.textEditCurrencyRate.Properties.AccessibleDescription = resources.GetString("textEditCurrencyRate.Properties.AccessibleDescription");
            this.textEditCurrencyRate.Properties.AccessibleName = resources.GetString("textEditCurrencyRate.Properties.AccessibleName");
            this.textEditCurrencyRate.Properties.AutoHeight = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.AutoHeight")));
            this.textEditCurrencyRate.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditCurrencyRate.Properties.Mask.AutoComplete")));
            this.textEditCurrencyRate.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.Mask.BeepOnError")));
            this.textEditCurrencyRate.Properties.Mask.EditMask = resources.GetString("textEditCurrencyRate.Properties.Mask.EditMask");
            this.textEditCurrencyRate.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.Mask.IgnoreMaskBlank")));
            this.textEditCurrencyRate.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditCurrencyRate.Properties.Mask.MaskType")));
            this.textEditCurrencyRate.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditCurrencyRate.Properties.Mask.PlaceHolder")));
            this.textEditCurrencyRate.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.Mask.SaveLiteral")));
            this.textEditCurrencyRate.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.Mask.ShowPlaceHolders")));
            this.textEditCurrencyRate.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditCurrencyRate.Properties.NullValuePrompt = resources.GetString("textEditCurrencyRate.Properties.NullValuePrompt");
            this.textEditCurrencyRate.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditCurrencyRate.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // textEditTitle1
            // 
            resources.ApplyResources(this.textEditTitle1, "textEditTitle1");
            this.textEditTitle1.Name = "textEditTitle1";
            this.textEditTitle1.Properties.AccessibleDescription = resources.GetString("textEditTitle1.Properties.AccessibleDescription");
            this.textEditTitle1.Properties.AccessibleName = resources.GetString("textEditTitle1.Properties.AccessibleName");
            this.textEditTitle1.Properties.AutoHeight = ((bool)(resources.GetObject("textEditTitle1.Properties.AutoHeight")));
            this.textEditTitle1.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditTitle1.Properties.Mask.AutoComplete")));
            this.textEditTitle1.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditTitle1.Properties.Mask.BeepOnError")));
            this.textEditTitle1.Properties.Mask.EditMask = resources.GetString("textEditTitle1.Properties.Mask.EditMask");
            this.textEditTitle1.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditTitle1.Properties.Mask.IgnoreMaskBlank")));
            this.textEditTitle1.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditTitle1.Properties.Mask.MaskType")));
            this.textEditTitle1.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditTitle1.Properties.Mask.PlaceHolder")));
            this.textEditTitle1.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditTitle1.Properties.Mask.SaveLiteral")));
            this.textEditTitle1.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditTitle1.Properties.Mask.ShowPlaceHolders")));
            this.textEditTitle1.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditTitle1.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditTitle1.Properties.NullValuePrompt = resources.GetString("textEditTitle1.Properties.NullValuePrompt");
            this.textEditTitle1.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditTitle1.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // textEditTitle2
            // 
            resources.ApplyResources(this.textEditTitle2, "textEditTitle2");
            this.textEditTitle2.Name = "textEditTitle2";
            this.textEditTitle2.Properties.AccessibleDescription = resources.GetString("textEditTitle2.Properties.AccessibleDescription");
            this.textEditTitle2.Properties.AccessibleName = resources.GetString("textEditTitle2.Properties.AccessibleName");
            this.textEditTitle2.Properties.AutoHeight = ((bool)(resources.GetObject("textEditTitle2.Properties.AutoHeight")));
            this.textEditTitle2.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("textEditTitle2.Properties.Mask.AutoComplete")));
            this.textEditTitle2.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("textEditTitle2.Properties.Mask.BeepOnError")));
            this.textEditTitle2.Properties.Mask.EditMask = resources.GetString("textEditTitle2.Properties.Mask.EditMask");
            this.textEditTitle2.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("textEditTitle2.Properties.Mask.IgnoreMaskBlank")));
            this.textEditTitle2.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("textEditTitle2.Properties.Mask.MaskType")));
            this.textEditTitle2.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("textEditTitle2.Properties.Mask.PlaceHolder")));
            this.textEditTitle2.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("textEditTitle2.Properties.Mask.SaveLiteral")));
            this.textEditTitle2.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("textEditTitle2.Properties.Mask.ShowPlaceHolders")));
            this.textEditTitle2.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("textEditTitle2.Properties.Mask.UseMaskAsDisplayFormat")));
            this.textEditTitle2.Properties.NullValuePrompt = resources.GetString("textEditTitle2.Properties.NullValuePrompt");
            this.textEditTitle2.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("textEditTitle2.Properties.NullValuePromptShowForEmptyValue")));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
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
            this.barBtnSetCustomText});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 2;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItem1, true)});
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 0;
            this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSetCustomText)});
            this.barSubItem1.MergeOrder = 1;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // barBtnSetCustomText
            // 
            resources.ApplyResources(this.barBtnSetCustomText, "barBtnSetCustomText");
            this.barBtnSetCustomText.Id = 1;
            this.barBtnSetCustomText.Name = "barBtnSetCustomText";
            this.barBtnSetCustomText.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetCustomText_ItemClick);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlTop.Appearance.GradientMode")));
            this.barDockControlTop.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlTop.Appearance.Image")));
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlBottom.Appearance.GradientMode")));
            this.barDockControlBottom.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlBottom.Appearance.Image")));
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlLeft.Appearance.GradientMode")));
            this.barDockControlLeft.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlLeft.Appearance.Image")));
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("barDockControlRight.Appearance.GradientMode")));
            this.barDockControlRight.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("barDockControlRight.Appearance.Image")));
            this.barDockControlRight.CausesValidation = false;
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Cash_Flow_Statement.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormCashFlowCmd
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.KeyPreview = true;
            this.Name = "FormCashFlowCmd";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Activated += new System.EventHandler(this.FormCashFlowCmd_Activated);
            this.Load += new System.EventHandler(this.FormCashFlowCmd_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormCashFlowCmd_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            this.mainPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
            this.panelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowZero.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit2ndDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditShowAccNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupBox2)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAscending.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditComparison.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCurrencyRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTitle1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditTitle2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion		
		
	}
}
