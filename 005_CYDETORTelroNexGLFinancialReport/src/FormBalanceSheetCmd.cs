/*
 * Collects balance-sheet options from the form's controls, keeps them in a BSReportOption, and
 * turns them into a report for preview, printing or Excel export. On Load, InitForm fills the
 * comparison combo with the report formats of kind "B", sets up currency and the project and
 * department filters, and registers a module listener. It then restores the "Default" criteria
 * saved under "__$BS". Each output button checks an access right first. GenerateReport then copies
 * the controls into myOption and builds a ReportOption before handing both to ReportFactory and
 * ReportBuilder. myReportFormats and the combo items share positions, because every handler turns
 * the combo's SelectedIndex into a format code through that array.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.GL.FinancialReport.Model;
using CYDETOR.TelroNex.GL.FinancialReport.Util;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

using AccessRight = CYDETOR.TelroNex.Authentication.AccessRightStringId;
using FilterControlType = CYDETOR.TelroNex.SearchFilter.FilterControlType;
using FilterType = CYDETOR.TelroNex.SearchFilter.FilterType;
using Filter = CYDETOR.TelroNex.SearchFilter.Filter;
using CYDETOR.TelroNex;
using DevExpress.XtraBars;
using static CYDETOR.TelroNex.Report.ReportTool;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
	[SingleInstanceThreadForm]
	public class FormBalanceSheetCmd : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// The live option set. The constructor creates it with defaults, and it is replaced by a
		/// saved BSReportOption on load or when criteria are loaded. Save, GenerateReport and the
		/// advanced-options and edit-columns dialogs all work on this same instance.
		/// </summary>
		private BSReportOption myOption;
		/// <summary>
		/// Parallel to the combo items: element i holds the code for combo item i. It is rebuilt
		/// together with the items in InitForm and SetModuleFeature.
		/// </summary>
		private ReportFormat[] myReportFormats;

		/// <summary>
		/// Created in InitForm and handed to the selector control. GenerateReport reads this same
		/// instance, so whatever Type, range or items it holds at that moment become the report's
		/// project dimension.
		/// </summary>
		private Filter myProjectFilter;
		private Filter myDepartmentFilter;

		/// <summary>
		/// Kept so that Dispose can remove exactly the listener that InitForm added.
		/// </summary>
		private ModuleControllerListenerDelegate myModuleDelegate;
		private DBSetting myDBSetting;
        /// <summary>
        /// Read once from the registry in the constructor. It switches the English titles to the
        /// new wording, both here and in GenerateReport.
        /// </summary>
        private Boolean myUseNewFRSFormat;

		private System.ComponentModel.IContainer components = null;
		private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
		private CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector ucDepartmentSelector1;
		private CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector ucProjectSelector1;
		private CYDETOR.Controls.MemoEdit memoEdit1;
		private DevExpress.XtraBars.Bar bar1;
		private DevExpress.XtraBars.BarButtonItem barBtnSetAccountGroup;
		private DevExpress.XtraBars.BarButtonItem barBtnSetCustomText;
		private DevExpress.XtraBars.BarDockControl barDockControlBottom;
		private DevExpress.XtraBars.BarDockControl barDockControlLeft;
		private DevExpress.XtraBars.BarDockControl barDockControlRight;
		private DevExpress.XtraBars.BarDockControl barDockControlTop;
		private DevExpress.XtraBars.BarManager barManager1;
		private DevExpress.XtraBars.BarSubItem barSubItem1;
		private DevExpress.XtraEditors.CheckEdit checkEdit2ndDesc;
		private DevExpress.XtraEditors.CheckEdit checkEditAscending;
		private DevExpress.XtraEditors.CheckEdit checkEditShowAccNo;
		private DevExpress.XtraEditors.CheckEdit checkEditShowParentAccAmount;
		private DevExpress.XtraEditors.CheckEdit checkEditShowZero;
		private DevExpress.XtraEditors.CheckEdit checkEditSortByAccDesc;
		private DevExpress.XtraEditors.CheckEdit checkEditUseAccountGroupLevel;
		private DevExpress.XtraEditors.CheckEdit checkEditWithPercent;
		private DevExpress.XtraEditors.CheckedListBoxControl checkedListBox;
		private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditComparison;
		private DevExpress.XtraEditors.DateEdit dateEdit1;
		private DevExpress.XtraEditors.GroupControl groupBox1;
		private DevExpress.XtraEditors.LookUpEdit lookUpEditCurrencyCode;
		private DevExpress.XtraEditors.PanelControl mainPanel;
		private DevExpress.XtraEditors.PanelControl panelButtons;
		private DevExpress.XtraEditors.SimpleButton advancedOptionsButton;
		private DevExpress.XtraEditors.SimpleButton checkAllButton;
		private DevExpress.XtraEditors.SimpleButton closeButton;
		private DevExpress.XtraEditors.SimpleButton exportButton;
		private DevExpress.XtraEditors.SimpleButton previewButton;
		private DevExpress.XtraEditors.SimpleButton printButton;
		private DevExpress.XtraEditors.SimpleButton setDefaultNotesButton;
		private DevExpress.XtraEditors.SimpleButton simpleButtonEditColumns;
		private DevExpress.XtraEditors.SimpleButton uncheckAllButton;
		private DevExpress.XtraEditors.SpinEdit spinEditAccountLevel;
		private DevExpress.XtraEditors.SpinEdit spinEditCreditorLevel;
		private DevExpress.XtraEditors.SpinEdit spinEditDebtorLevel;
		private DevExpress.XtraEditors.SpinEdit spinEditNumber;
		private DevExpress.XtraEditors.TextEdit textEditCurrencyRate;
		private DevExpress.XtraEditors.TextEdit textEditTitle1;
		private DevExpress.XtraEditors.TextEdit textEditTitle2;
		private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
		private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label labelCurrency;
		private System.Windows.Forms.Label labelDepartment;
		private System.Windows.Forms.Label labelNumber;
		private System.Windows.Forms.Label labelProject;
		private System.Windows.Forms.Label labelRate;
		private System.Windows.Forms.LinkLabel linkLabelLoadCriteria;
		private System.Windows.Forms.LinkLabel linkLabelSaveCriteria;
		private DevExpress.XtraEditors.CheckEdit checkEditOldCalcForMonthCol;

		#region Constructor

		/// <summary>
		/// InitializeComponent has to run first because memoEdit1 and the title controls are used
		/// right after it. myOption gets a default instance here, so it is never null even when no
		/// saved default exists.
		/// </summary>
		public FormBalanceSheetCmd(DBSetting dbSetting)
		{
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			myDBSetting = dbSetting;
			DBRegistry reg = DBRegistry.Create(myDBSetting);
            myUseNewFRSFormat = reg.GetBoolean(new TelroNex.RegistryID.Misc.UseNewFRSFormat());
            memoEdit1.SetDBSetting(myDBSetting);
            myOption = new BSReportOption(myDBSetting, myUseNewFRSFormat);
            Help.HelpProvider.SetHelpTopic(panelHeader1, "Balance_Sheet_Statement.htm");


            //改写标准财报英文译本术语
            if (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName=="en")
            {
                // The English title override applies only when the UI culture's language is "en"
                // and the registry flag is set. InitForm later replaces textEditTitle2 with the
                // default option's Title2.
                if(myUseNewFRSFormat==true)
                {                 
                    this.Text =this.panelHeader1.Header = "Statement of Financial Position";
                    this.textEditTitle2.Text = "Statement of Financial Position As At #EndDate";
                }

            }

	
        }

		#endregion
		
		#region InitForm and Close Form
		/// <summary>
		/// Runs from the Load event. The combo must be filled before any saved format is matched to
		/// an index, and the option's values are restored only after the format is selected.
		/// Changing the format resets the period count and reloads the project or department list,
		/// so restoring in the other order would lose those values.
		/// </summary>
		private void InitForm()
		{
			try
			{
				#region ComboBox
				myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "B");
				for (int i=0; i < myReportFormats.Length; i++)
				{
					comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
				}
				// Moving from no selection to item 0 raises EditValueChanged. The combo handler
				// then shows the controls that suit the first format.
				comboBoxEditComparison.SelectedIndex = 0;
				#endregion
				
				// Setup Filter
				
				// Date
				dateEdit1.EditValue = DateTime.Today;
				
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.BuildLookupEdit(lookUpEditCurrencyCode.Properties, myDBSetting);
				// Setting the local currency raises the currency handler, which hides the rate
				// fields because the code equals the local currency.
				lookUpEditCurrencyCode.EditValue = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;

				// Empty codes together with the "All" control types give each selector an initial
				// filter. The selector controls receive these instances directly.
				myProjectFilter = new Filter("", "", "", FilterControlType.ProjectAll);
				ucProjectSelector1.Initialize(myDBSetting, myProjectFilter);

				myDepartmentFilter = new Filter("", "", "", FilterControlType.DepartmentAll);
				ucDepartmentSelector1.Initialize(myDBSetting, myDepartmentFilter);
					
				//Setup Control
				FormControlUtil controlUtil = new FormControlUtil(myDBSetting, false);
				controlUtil.SetupRepositoryItem(dateEdit1.Properties, "Date2");
				controlUtil.SetupRepositoryItem(textEditCurrencyRate.Properties, "CurrencyRate");
				
				controlUtil.InitControls(this);
				
                
                // Applied once directly on the UI thread. Later notifications arrive through
                // SetModuleFeatureInvoke, which marshals them onto the form's thread with Invoke.
                SetModuleFeature(ModuleControl.GetOrCreate(myDBSetting).ModuleController);
                myModuleDelegate = new ModuleControllerListenerDelegate(SetModuleFeatureInvoke);
                ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

                BSReportOption defaultOption = new BSReportOption(myDBSetting, myUseNewFRSFormat);
                textEditTitle2.Text = defaultOption.Title2;
				// A result that is null or not a BSReportOption leaves the constructor's default
				// myOption in place. Then only the old-calculation check box is refreshed.
				BaseReportOption option = FRDBUtil.Create(myDBSetting).GetCriteria("__$BS", "Default");
				if (option is BSReportOption)
				{
					myOption = option as BSReportOption;
					// Zero indent or row height means the values were never set. They become 4 and
					// 38 before the option is used.
					if (myOption.AccountIndent == 0) // for the first time
					{
						myOption.AccountIndent = 4;
					}
					if (myOption.RowHeight == 0)
					{
						myOption.RowHeight = 38;
					}
					// This selects the combo item whose code matches the saved format. If no code
					// matches, the combo stays on the first format.
					for (int i=0; i < myReportFormats.Length; i++)
					{
						if (myOption.ReportFormat == myReportFormats[i].Code)
						{
							comboBoxEditComparison.SelectedIndex = i;
							break;
						}
					}
					
					if (myOption.Notes != null)
					{
						memoEdit1.EditValue = myOption.Notes;
					}
					else
					{
						memoEdit1.EditValue = "";
					}
					
					checkEditShowAccNo.Checked = myOption.ShowAccNo;
					checkEditShowZero.Checked = myOption.ShowZeroBalance;
					checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
					checkEditWithPercent.Checked = myOption.WithPercent;
					
					spinEditAccountLevel.Text = myOption.AccountLevel.ToString();
					// Set after the format selection on purpose: the combo handler resets the
					// period count to 1, and this line puts the saved count back.
					spinEditNumber.Text = myOption.Periods.ToString();

					spinEditDebtorLevel.Text = myOption.DebtorLevel.ToString();
					spinEditCreditorLevel.Text = myOption.CreditorLevel.ToString();
					checkEditShowParentAccAmount.Checked = myOption.ShowAmountInParentAcc;	
					
					checkEditUseAccountGroupLevel.Checked = myOption.UseAccountGroupLevel;
					checkEditSortByAccDesc.Checked = myOption.SortByAccDescription;
					checkEditOldCalcForMonthCol.Checked = myOption.UseOldCalcForMonthCol;
					
					// Compares the first column of each list row with every saved code using
					// Equals. For example, with saved codes {A, C} and rows A, B, C, rows A and C
					// are checked and B is explicitly unchecked, so no earlier check survives.
					for (int i=0; i < checkedListBox.ItemCount; i++)
					{
						object custCode = ((DataRowView)checkedListBox.GetItem(i))[0];
						bool found = false;
						for (int j=0; j < myOption.ProjOrDeptList.Count; j++)
						{
							if (myOption.ProjOrDeptList[j].Equals(custCode))
							{
								checkedListBox.SetItemChecked(i, true);
								found = true;
								break;
							}
						}
						if (!found)
						{
							checkedListBox.SetItemChecked(i, false);
						}
					}
					checkEditAscending.Checked = myOption.Ascending;
					// Saved titles replace the current ones only when this registry value reads
					// "True". Otherwise Title1 keeps its designer text and Title2 keeps the
					// default option's text.
					if ((DBRegistry.Create(myDBSetting).GetValue(252533, "False")).ToString() == "True")
					{
						textEditTitle1.Text = myOption.Title1;
						textEditTitle2.Text = myOption.Title2;
					}
				}
				if (option == null)
				{
					checkEditOldCalcForMonthCol.Checked = myOption.UseOldCalcForMonthCol;
				}
			
			}
			catch(DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
				this.Close();
			}
		}
		#endregion

		#region Module Feature
		/// <summary>
		/// Module notifications are marshalled through Invoke, because SetModuleFeature changes
		/// controls and must run on the form's thread.
		/// </summary>
		private void SetModuleFeatureInvoke(ModuleController controller)
		{
			this.Invoke(new ModuleControllerListenerDelegate(SetModuleFeature), new object[] {controller});
		}
		
		/// <summary>
		/// Shows or hides the currency, project and department inputs according to the enabled
		/// modules. The rate stays hidden while the local currency is chosen. For example, with
		/// multi-currency on and the local code selected, the code picker shows but the rate does
		/// not.
		/// </summary>
		private void SetModuleFeature(ModuleController controller)
		{
			labelRate.Visible = textEditCurrencyRate.Visible = lookUpEditCurrencyCode.Visible = labelCurrency.Visible = controller.MultiCurrency.Enable;
			if(lookUpEditCurrencyCode.EditValue.ToString() == GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode)
			{
				labelRate.Visible = textEditCurrencyRate.Visible = false;
			}

			labelProject.Visible = ucProjectSelector1.Visible = controller.Project.Enable;
			labelDepartment.Visible = ucDepartmentSelector1.Visible = controller.Department.Enable;

			// The format list is reloaded and the selection returns to the first format. That
			// raises the combo handler again and resets the period and list controls.
			myReportFormats = ReportFactory.GetReportFormat(myDBSetting, "B");
			comboBoxEditComparison.Properties.Items.Clear();
			for (int i=0; i < myReportFormats.Length; i++)
			{
				comboBoxEditComparison.Properties.Items.Add(myReportFormats[i].Description);
			}
			comboBoxEditComparison.SelectedIndex = 0;

			
		}
		#endregion

		#region Events

		/// <summary>
		/// Reloads the currency lookup's items every time the form is activated, not only once at
		/// load.
		/// </summary>
		private void FormBalanceSheetCmd_Activated(object sender, EventArgs e)
		{
			try
			{
				// 1 Combox Control
				DefaultLookupEditBuilder.GetOrCreate(myDBSetting).CurrencyLookupEditBuilder.Refresh(lookUpEditCurrencyCode.Properties);
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}
		
		#region Keyboard Event
		/// <summary>
		/// KeyPreview is set in the designer, so Escape reaches this handler even while a child
		/// editor has focus.
		/// </summary>
		private void FormBalanceSheetCmd_KeyDown(object sender, KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.Escape: // Close form
					this.Close();
					break;
			}
		}
		#endregion
		
		private void FormBalanceSheetCmd_Load(object sender, EventArgs e)
		{
			InitForm();
		}
		
		/// <summary>
		/// A null value counts as empty and returns early, leaving the rate fields as they were.
		/// Otherwise the rate fields show only for a non-local currency, and the rate filled in is
		/// the bank buy rate for today, not the report date.
		/// </summary>
		private void lookUpEditCurrencyCode_EditValueChanged(object sender, EventArgs e)
		{
			string currCode = lookUpEditCurrencyCode.EditValue == null ? "" : lookUpEditCurrencyCode.EditValue.ToString();
			if (currCode.Length == 0)
			{
				return;
			}
			
			labelRate.Visible = textEditCurrencyRate.Visible = (currCode != GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode);
						
			try
			{
				Currency currency = Currency.Create(myDBSetting);
				textEditCurrencyRate.EditValue = currency.GetBankBuyRate(currCode, DateTime.Today);  //usually take Today Date`s rate
			}
			catch (DataAccessException ex)
			{
				AppMessage.ShowErrorMessage(this, ex.Message);
			}
		}
		
		/// <summary>
		/// Maps the selected format code to the controls it needs. Month, year and quarter codes
		/// show the period count, reset to 1, and the ascending option. "Custom" shows the
		/// edit-columns button. Project or department codes fill the checked list, and any other
		/// code hides all of these extras.
		/// </summary>
		private void comboBoxEditComparison_EditValueChanged(object sender, EventArgs e)
		{
			int compareIndex = comboBoxEditComparison.SelectedIndex;
			String format = myReportFormats[compareIndex].Code;
			if (format == "MM" || format == "YMM" || format == "BB" || format == "YBBB")
			{
				labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfMonths);
				spinEditNumber.EditValue = 1;
				labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
				checkedListBox.Visible = false;
				checkAllButton.Visible = uncheckAllButton.Visible = false;
				simpleButtonEditColumns.Visible = false;
			}
			else if (format == "YY")
			{
				labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfYears);
				spinEditNumber.EditValue = 1;
				labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
				checkedListBox.Visible = false;
				checkAllButton.Visible = uncheckAllButton.Visible = false;
				simpleButtonEditColumns.Visible = false;
			}
			else if (format == "QQ" || format == "YQQ")
			{
				labelNumber.Text = Localizer.GetString(FinancialReportStringId.NumberOfQuarters);
				spinEditNumber.EditValue = 1;
				labelNumber.Visible = spinEditNumber.Visible = checkEditAscending.Visible = true;
				checkedListBox.Visible = false;
				checkAllButton.Visible = uncheckAllButton.Visible = false;
				simpleButtonEditColumns.Visible = false;
			}
			else if (format == "Custom")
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
					if (format == "PY" || format == "PM")
					{
						DataTable projectTable = DataHelper.Create(myDBSetting).GetProjects();
						// The designer sets ValueMember to "Select" and DisplayMember to
						// "Description", so the loaded table gets a boolean "Select" column to
						// back the check state.
						projectTable.Columns.Add("Select", typeof(bool));
						checkedListBox.DataSource = projectTable;
						checkedListBox.Visible = true;
						checkAllButton.Visible = uncheckAllButton.Visible = true;
					}
					else if (format == "DY" || format == "DM")
					{
						DataTable deptTable = DataHelper.Create(myDBSetting).GetDepartments();
						deptTable.Columns.Add("Select", typeof(bool));
						checkedListBox.DataSource = deptTable;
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
		
		/// <summary>
		/// Only a BSReportOption from the dialog is applied; anything else leaves the form
		/// unchanged. The format is selected first, as in InitForm, so the list is reloaded before
		/// its checks are restored. Unlike InitForm, the titles are always taken from the loaded
		/// criteria here.
		/// </summary>
		private void linkLabelLoadCriteria_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			using (FormLoadCriteria form = new FormLoadCriteria("B", myDBSetting))
			{
				if (form.ShowDialog() == DialogResult.OK)
				{
					BSReportOption option = form.Option as BSReportOption;
					if (option == null)
					{
						return;
					}
					myOption = option;
					for (int i=0; i < myReportFormats.Length; i++)
					{
						if (myOption.ReportFormat == myReportFormats[i].Code)
						{
							comboBoxEditComparison.SelectedIndex = i;
							break;
						}
					}
					
					textEditTitle1.Text = myOption.Title1;
					textEditTitle2.Text = myOption.Title2;
					
					memoEdit1.EditValue = myOption.Notes;
					
					checkEditShowAccNo.Checked = myOption.ShowAccNo;
					checkEditShowZero.Checked = myOption.ShowZeroBalance;
					checkEdit2ndDesc.Checked = myOption.Use2ndDescription;
					checkEditWithPercent.Checked = myOption.WithPercent;
					
					spinEditAccountLevel.Text = myOption.AccountLevel.ToString();
					spinEditNumber.Text = myOption.Periods.ToString();
					
					spinEditDebtorLevel.Text = myOption.DebtorLevel.ToString();
					spinEditCreditorLevel.Text = myOption.CreditorLevel.ToString();
					checkEditShowParentAccAmount.Checked = myOption.ShowAmountInParentAcc;
					
					checkEditUseAccountGroupLevel.Checked = myOption.UseAccountGroupLevel;
					checkEditSortByAccDesc.Checked = myOption.SortByAccDescription;
					checkEditOldCalcForMonthCol.Checked = myOption.UseOldCalcForMonthCol;
					
					for (int i=0; i < checkedListBox.ItemCount; i++)
					{
						object custCode = ((DataRowView)checkedListBox.GetItem(i))[0];
						bool found = false;
						for (int j=0; j < myOption.ProjOrDeptList.Count; j++)
						{
							if (myOption.ProjOrDeptList[j].Equals(custCode))
							{
								checkedListBox.SetItemChecked(i, true);
								found = true;
								break;
							}
						}
						if (!found)
						{
							checkedListBox.SetItemChecked(i, false);
						}
					}
					checkEditAscending.Checked = myOption.Ascending;
				}
			}
		}
		
		/// <summary>
		/// The current controls are copied into myOption before the save dialog so the saved
		/// criteria match the screen.
		/// </summary>
		private void linkLabelSaveCriteria_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			myOption.Title1 = textEditTitle1.Text;
			myOption.Title2 = textEditTitle2.Text;
			
			if (memoEdit1.EditValue != null)
			{
				myOption.Notes = memoEdit1.EditValue.ToString();
			}
			
			myOption.ShowAccNo = checkEditShowAccNo.Checked;
			myOption.ShowZeroBalance = checkEditShowZero.Checked;
			myOption.Use2ndDescription = checkEdit2ndDesc.Checked;
			// The spin editors are limited to whole numbers in the designer, so int.Parse reads
			// their Text directly.
			myOption.Periods = int.Parse(spinEditNumber.Text);
			
			myOption.Ascending = checkEditAscending.Checked;
			
			// The list is rebuilt from scratch with the first-column value of each checked row, so
			// unchecked rows drop out of the saved criteria.
			myOption.ProjOrDeptList.Clear();
			for (int i=0; i < checkedListBox.ItemCount; i++)
			{
				if (checkedListBox.GetItemChecked(i))
				{
					myOption.ProjOrDeptList.Add(((DataRowView)checkedListBox.GetItem(i))[0]);
				}
			}
			
			// Converts the combo position back to a format code through the parallel
			// myReportFormats array.
			myOption.ReportFormat = myReportFormats[comboBoxEditComparison.SelectedIndex].Code;

			myOption.WithPercent = checkEditWithPercent.Checked;
			myOption.AccountLevel = int.Parse(spinEditAccountLevel.Text);
			
			myOption.DebtorLevel = int.Parse(spinEditDebtorLevel.Text);
			myOption.CreditorLevel = int.Parse(spinEditCreditorLevel.Text);
			myOption.ShowAmountInParentAcc = checkEditShowParentAccAmount.Checked;

			myOption.UseAccountGroupLevel = checkEditUseAccountGroupLevel.Checked;
			myOption.SortByAccDescription = checkEditSortByAccDesc.Checked;
			myOption.UseOldCalcForMonthCol = checkEditOldCalcForMonthCol.Checked;
			
			new FormSaveCriteria("B", myOption, myDBSetting).ShowDialog();
		}
		
		#endregion
		
		#region Generate Report
		
		/// <summary>
		/// Copies the screen into myOption the same way the save handler does, then adds the
		/// settings that are not saved with the criteria. Those are the currency, the rate, the
		/// date and the two dimension filters, held in a new ReportOption. The factory builds the
		/// balance-sheet definition, and the builder produces the model. Its third argument is true
		/// unless the old month-column calculation is checked.
		/// </summary>
		private ReportModel GenerateReport()
		{


            myOption.Title1 = textEditTitle1.Text;
            myOption.Title2 = textEditTitle2.Text;

            // With the second description in use, Title2 is replaced by custom text looked up
            // under "BS_TITLE", or under "BS_TITLE2" for English with the new format. The
            // localized string is passed as the second argument. Only myOption changes; the text
            // box keeps what the user typed.
            if (checkEdit2ndDesc.Checked == true)
            {
                FRCustomText frCustomText = new FRCustomText(myDBSetting);

                String strMyTitle2 = frCustomText.GetText2("BS_TITLE", Localizer.GetString(FinancialReportStringId.BS_TITLE));
  

                if(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName=="en")
                    if (myUseNewFRSFormat == true)
                        strMyTitle2 = frCustomText.GetText2("BS_TITLE2", Localizer.GetString(FinancialReportStringId.BS_TITLE2));

                myOption.Title2 = strMyTitle2;
            }
			if (memoEdit1.EditValue != null)
			{
				myOption.Notes = memoEdit1.EditValue.ToString();
			}
			
			myOption.ShowAccNo = checkEditShowAccNo.Checked;
			myOption.ShowZeroBalance = checkEditShowZero.Checked;
			myOption.Use2ndDescription = checkEdit2ndDesc.Checked;
			myOption.Periods = int.Parse(spinEditNumber.Text);
			
			myOption.Ascending = checkEditAscending.Checked;
			myOption.ProjOrDeptList.Clear();
			for (int i=0; i < checkedListBox.ItemCount; i++)
			{
				if (checkedListBox.GetItemChecked(i))
				{
					myOption.ProjOrDeptList.Add(((DataRowView)checkedListBox.GetItem(i))[0]);
				}
			}
			myOption.ReportFormat = myReportFormats[comboBoxEditComparison.SelectedIndex].Code;
			
			myOption.WithPercent = checkEditWithPercent.Checked;
			myOption.AccountLevel = int.Parse(spinEditAccountLevel.Text);
			
			myOption.DebtorLevel = int.Parse(spinEditDebtorLevel.Text);
			myOption.CreditorLevel = int.Parse(spinEditCreditorLevel.Text);
			myOption.ShowAmountInParentAcc = checkEditShowParentAccAmount.Checked;

			myOption.UseAccountGroupLevel = checkEditUseAccountGroupLevel.Checked;
			myOption.SortByAccDescription = checkEditSortByAccDesc.Checked;
			myOption.UseOldCalcForMonthCol = checkEditOldCalcForMonthCol.Checked;
			
			ReportOption reportOption = new ReportOption(myDBSetting);
			
			reportOption.CurrencyCode = lookUpEditCurrencyCode.Text;
			// The rate is converted from the editor's text, and the currency code comes from the
			// lookup's displayed Text rather than its EditValue.
			reportOption.CurrencyRate = CYDETOR.Data.Convert.ToDecimal(textEditCurrencyRate.Text);
			reportOption.Date = dateEdit1.DateTime;

			// A Range filter copies its bounds and a Selection filter copies each item. Any other
			// filter type leaves the project dimension as the new ReportOption created it. The
			// department block below follows the same rule.
			if (myProjectFilter.Type == FilterType.Range)
			{
				//Range
				reportOption.Project.Type = DimensionType.Range;
				reportOption.Project.From = myProjectFilter.From;
				reportOption.Project.To = myProjectFilter.To;
			}
			else if (myProjectFilter.Type == FilterType.Selection)
			{
				//Selection
				reportOption.Project.Type = DimensionType.Selection;
				for (int i = 0; i < myProjectFilter.Count; i++)
				{
					reportOption.Project.Add(myProjectFilter[i]);
				}
			}

			if (myDepartmentFilter.Type == FilterType.Range)
			{
				//Range
				reportOption.Department.Type = DimensionType.Range;
				reportOption.Department.From = myDepartmentFilter.From;
				reportOption.Department.To = myDepartmentFilter.To;
			}
			else if (myDepartmentFilter.Type == FilterType.Selection)
			{
				//Selection
				reportOption.Department.Type = DimensionType.Selection;
				for (int i = 0; i <myDepartmentFilter.Count; i++)
				{
					reportOption.Department.Add(myDepartmentFilter[i]);
				}
			}
			
			// The factory receives both option objects. Its result goes to the builder along with
			// the same ReportOption, so the date and currency reach both steps.
			ReportFactory factory = new ReportFactory(myDBSetting);
			var report = factory.CreateBalanceSheetReport(myOption, reportOption);
			ReportBuilder builder = new ReportBuilder(myDBSetting);
			return builder.GenerateReport(report, reportOption, !myOption.UseOldCalcForMonthCol);
		}
		#endregion
		
		#region Button
		
		/// <summary>
		/// Needs the preview right, but ReportInfo carries the print and export rights so that the
		/// preview window can check them itself. The built report, its title and a PrintFix are
		/// passed to a preview form on its own thread.
		/// </summary>
		private void previewButton_Click(object sender, EventArgs e)
		{
			if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(AccessRight.Report_BalanceSheet_Preview.ToString(), this))
			{
				return;
			}
			
			try
			{
				string reportTitle = Localizer.GetString(FinancialReportStringId.BalanceSheetStatement);
				ReportInfo info = new ReportInfo(reportTitle, AccessRight.Report_BalanceSheet_Print.ToString(), AccessRight.Report_BalanceSheet_Export_To_Excel.ToString(), "");
				XtraReport report = new XtraReportUtil(myDBSetting).BuildReport(myDBSetting, GenerateReport());
				PrintFix pf = new PrintFix(report, reportTitle, myDBSetting, null, "", info, false);
				// The preview form type depends on ReportTool.UseRibbonPreviewForm. Both
				// candidates are passed by assembly-qualified name.
				string formName = ReportTool.UseRibbonPreviewForm ? typeof(FormRibbonPreview).AssemblyQualifiedName : typeof(FormPreview).AssemblyQualifiedName;

				// The type array and the argument array are matched position by position, so they
				// have to change together and in the same order.
				new ThreadForm(
					formName,
					new Type[]
						{
							typeof(DBSetting),
							typeof(XtraReport),
							typeof(string),
							typeof(ReportInfo),
							typeof(BasicReportOption),
							typeof(PrintFix),
						},
					new object[]
						{
							myDBSetting,
							report,
							reportTitle,
							info,
							new BasicReportOption(),
							pf,
						})
				.Show();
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
		
		/// <summary>
		/// Builds the same report as preview, but with the PrintFix flag set to true, and goes
		/// straight to the print dialog without a preview window.
		/// </summary>
		private void printButton_Click(object sender, EventArgs e)
		{
			if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(AccessRight.Report_BalanceSheet_Print.ToString(), this))
			{
				return;
			}
			
			try
			{
				string reportTitle = Localizer.GetString(FinancialReportStringId.BalanceSheetStatement);
				ReportInfo info = new ReportInfo(reportTitle, AccessRight.Report_BalanceSheet_Print.ToString(), AccessRight.Report_BalanceSheet_Export_To_Excel.ToString(), "");
				XtraReport report = new XtraReportUtil(myDBSetting).BuildReport(myDBSetting, GenerateReport());
				new PrintFix(report, reportTitle, myDBSetting, null, "", info, true);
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
		
		/// <summary>
		/// The report model is generated only after the user confirms a file name, so cancelling
		/// does no report work. The model is written as an XML spreadsheet with the sheet name
		/// "Report". File errors are reported like data errors.
		/// </summary>
		private void exportButton_Click(object sender, System.EventArgs e)
		{
			if (!UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible(AccessRight.Report_BalanceSheet_Export_To_Excel.ToString(), this))
			{
				return;
			}
			
			using (FileDialog dialog = new SaveFileDialog())
			{
				try
				{
					dialog.Title = Localizer.GetString(FinancialReportStringId.ExportToExcel);
					dialog.AddExtension = true;
					dialog.DefaultExt = "xml";
					dialog.Filter = "Excel File (*.xml)|*.xml";
					if (dialog.ShowDialog(this) == DialogResult.OK)
					{
						ReportModel model = GenerateReport();
						
						ExcelExportUtil.WriteExcelFile(dialog.FileName, model, "Report");
					}
				}
				catch(IOException ex) 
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
					dialog.Dispose();
				}
			}
		}
		
		private void closeButton_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		
		/// <summary>
		/// The dialog receives the live myOption and the same "__$BS" key that InitForm reads the
		/// default criteria from.
		/// </summary>
		private void advancedOptionsButton_Click(object sender, System.EventArgs e)
		{
			new FormAdvancedOptions(myOption, "__$BS", myDBSetting).ShowDialog(this);
		}
		
		/// <summary>
		/// Changes only the check state of the rows now loaded, which the next save or report reads
		/// back into ProjOrDeptList.
		/// </summary>
		private void checkAllButton_Click(object sender, System.EventArgs e)
		{
			for (int i=0; i < checkedListBox.ItemCount; i++)
			{
				checkedListBox.SetItemChecked(i, true);
			}
		}
		
		private void uncheckAllButton_Click(object sender, System.EventArgs e)
		{
			for (int i=0; i < checkedListBox.ItemCount; i++)
			{
				checkedListBox.SetItemChecked(i, false);
			}
		}
		
		/// <summary>
		/// Gets the live myOption, which the "Custom" format works with; the button is visible only
		/// for that format.
		/// </summary>
		private void simpleButtonEditColumns_Click(object sender, EventArgs e)
		{
			new FormEditColumns(myOption, myDBSetting).ShowDialog(this);
		}
		
		/// <summary>
		/// Clears the memo and then inserts at the caret, which sits at the start after clearing.
		/// The result is two blank lines, the localized default notes, four line breaks, a line of
		/// underscores and two more line breaks.
		/// </summary>
		private void setDefaultNotesButton_Click(object sender, EventArgs e)
		{
			memoEdit1.EditValue = "";
			memoEdit1.SelectedText = Environment.NewLine + Environment.NewLine + Localizer.GetString(FinancialReportStringId.DefaultNotes) + Environment.NewLine + Environment.NewLine + Environment.NewLine + Environment.NewLine + "_____________________________" + Environment.NewLine + Environment.NewLine;
		}

		#endregion

		/// <summary>
		/// Opens account-group setup for the balance-sheet type, and the using block disposes the
		/// dialog when it closes.
		/// </summary>
		private void barBtnSetAccountGroup_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (FormSetAccountGroup frm = new FormSetAccountGroup(myDBSetting, SetAccountGroupType.BS))
			{
				frm.ShowDialog(this);
			}
		}

		/// <summary>
		/// Opens custom-text editing for "BS", the area whose keys GenerateReport reads for the
		/// second-description title.
		/// </summary>
		private void barBtnSetCustomText_ItemClick(object sender, ItemClickEventArgs e)
		{
			using (FormCustomText frm = new FormCustomText("BS", myDBSetting))
			{
				frm.ShowDialog(this);
			}
		}
		
		#region Dispose
		/// <summary>
		/// Removes the module listener before the components are released. Otherwise the controller
		/// would keep this form's delegate after disposal.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (myModuleDelegate != null)
				{
                    ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener((ModuleControllerListenerDelegate)myModuleDelegate);
				}
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Designer layout and bindings. The limits that other code depends on are these: account
		/// level 1 to 20, debtor and creditor levels 1 to 4, and period count 1 to 100, all whole
		/// numbers. The checked list shows "Description" and binds "Select", and KeyPreview is on
		/// for the Escape handler.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormBalanceSheetCmd));
			this.dateEdit1 = new DevExpress.XtraEditors.DateEdit();
			this.label1 = new System.Windows.Forms.Label();
			this.textEditTitle1 = new DevExpress.XtraEditors.TextEdit();
			this.textEditTitle2 = new DevExpress.XtraEditors.TextEdit();
			this.label2 = new System.Windows.Forms.Label();
			this.previewButton = new DevExpress.XtraEditors.SimpleButton();
			this.printButton = new DevExpress.XtraEditors.SimpleButton();
			this.checkEditShowZero = new DevExpress.XtraEditors.CheckEdit();
			this.checkEdit2ndDesc = new DevExpress.XtraEditors.CheckEdit();
			this.comboBoxEditComparison = new DevExpress.XtraEditors.ComboBoxEdit();
			this.labelNumber = new System.Windows.Forms.Label();
			this.lookUpEditCurrencyCode = new DevExpress.XtraEditors.LookUpEdit();
			this.textEditCurrencyRate = new DevExpress.XtraEditors.TextEdit();
			this.closeButton = new DevExpress.XtraEditors.SimpleButton();
			this.exportButton = new DevExpress.XtraEditors.SimpleButton();
			this.labelCurrency = new System.Windows.Forms.Label();
			this.labelRate = new System.Windows.Forms.Label();
			this.ucProjectSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllProjectsSelector();
			this.ucDepartmentSelector1 = new CYDETOR.TelroNex.FilterUI.UCAllDepartmentsSelector();
			this.labelProject = new System.Windows.Forms.Label();
			this.labelDepartment = new System.Windows.Forms.Label();
			this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
			this.checkEditOldCalcForMonthCol = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditSortByAccDesc = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditUseAccountGroupLevel = new DevExpress.XtraEditors.CheckEdit();
			this.checkEditShowParentAccAmount = new DevExpress.XtraEditors.CheckEdit();
			this.spinEditCreditorLevel = new DevExpress.XtraEditors.SpinEdit();
			this.label6 = new System.Windows.Forms.Label();
			this.spinEditDebtorLevel = new DevExpress.XtraEditors.SpinEdit();
			this.label5 = new System.Windows.Forms.Label();
			this.checkEditShowAccNo = new DevExpress.XtraEditors.CheckEdit();
			this.spinEditAccountLevel = new DevExpress.XtraEditors.SpinEdit();
			this.label4 = new System.Windows.Forms.Label();
			this.checkEditWithPercent = new DevExpress.XtraEditors.CheckEdit();
			this.simpleButtonEditColumns = new DevExpress.XtraEditors.SimpleButton();
			this.checkEditAscending = new DevExpress.XtraEditors.CheckEdit();
			this.uncheckAllButton = new DevExpress.XtraEditors.SimpleButton();
			this.checkAllButton = new DevExpress.XtraEditors.SimpleButton();
			this.spinEditNumber = new DevExpress.XtraEditors.SpinEdit();
			this.checkedListBox = new DevExpress.XtraEditors.CheckedListBoxControl();
			this.panelButtons = new DevExpress.XtraEditors.PanelControl();
			this.barManager1 = new DevExpress.XtraBars.BarManager();
			this.bar1 = new DevExpress.XtraBars.Bar();
			this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
			this.barBtnSetAccountGroup = new DevExpress.XtraBars.BarButtonItem();
			this.barBtnSetCustomText = new DevExpress.XtraBars.BarButtonItem();
			this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
			this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
			this.mainPanel = new DevExpress.XtraEditors.PanelControl();
			this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
			this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
			this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
			this.setDefaultNotesButton = new DevExpress.XtraEditors.SimpleButton();
			this.memoEdit1 = new CYDETOR.Controls.MemoEdit();
			this.linkLabelLoadCriteria = new System.Windows.Forms.LinkLabel();
			this.linkLabelSaveCriteria = new System.Windows.Forms.LinkLabel();
			this.advancedOptionsButton = new DevExpress.XtraEditors.SimpleButton();
			this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditTitle1.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditTitle2.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowZero.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit2ndDesc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditComparison.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditCurrencyRate.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
			this.groupBox1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditOldCalcForMonthCol.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSortByAccDesc.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUseAccountGroupLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowParentAccAmount.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditCreditorLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditDebtorLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowAccNo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditAccountLevel.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditWithPercent.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAscending.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelButtons)).BeginInit();
			this.panelButtons.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
			this.mainPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
			this.xtraTabControl1.SuspendLayout();
			this.xtraTabPage1.SuspendLayout();
			this.xtraTabPage2.SuspendLayout();
			this.SuspendLayout();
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
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.Name = "label1";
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
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// previewButton
			// 
			resources.ApplyResources(this.previewButton, "previewButton");
			this.previewButton.Name = "previewButton";
			this.previewButton.Click += new System.EventHandler(this.previewButton_Click);
			// 
			// printButton
			// 
			resources.ApplyResources(this.printButton, "printButton");
			this.printButton.Name = "printButton";
			this.printButton.Click += new System.EventHandler(this.printButton_Click);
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
			// closeButton
			// 
			resources.ApplyResources(this.closeButton, "closeButton");
			this.closeButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.closeButton.Name = "closeButton";
			this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
			// 
			// exportButton
			// 
			resources.ApplyResources(this.exportButton, "exportButton");
			this.exportButton.Name = "exportButton";
			this.exportButton.Click += new System.EventHandler(this.exportButton_Click);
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
			// labelDepartment
			// 
			resources.ApplyResources(this.labelDepartment, "labelDepartment");
			this.labelDepartment.Name = "labelDepartment";
			// 
			// groupBox1
			// 
			resources.ApplyResources(this.groupBox1, "groupBox1");
			this.groupBox1.Controls.Add(this.checkEditOldCalcForMonthCol);
			this.groupBox1.Controls.Add(this.checkEditSortByAccDesc);
			this.groupBox1.Controls.Add(this.checkEditUseAccountGroupLevel);
			this.groupBox1.Controls.Add(this.checkEditShowParentAccAmount);
			this.groupBox1.Controls.Add(this.spinEditCreditorLevel);
			this.groupBox1.Controls.Add(this.label6);
			this.groupBox1.Controls.Add(this.spinEditDebtorLevel);
			this.groupBox1.Controls.Add(this.label5);
			this.groupBox1.Controls.Add(this.checkEditShowZero);
			this.groupBox1.Controls.Add(this.checkEdit2ndDesc);
			this.groupBox1.Controls.Add(this.checkEditShowAccNo);
			this.groupBox1.Controls.Add(this.spinEditAccountLevel);
			this.groupBox1.Controls.Add(this.label4);
			this.groupBox1.Controls.Add(this.checkEditWithPercent);
			this.groupBox1.Name = "groupBox1";
			// 
			// checkEditOldCalcForMonthCol
			// 
			resources.ApplyResources(this.checkEditOldCalcForMonthCol, "checkEditOldCalcForMonthCol");
			this.checkEditOldCalcForMonthCol.Name = "checkEditOldCalcForMonthCol";
			this.checkEditOldCalcForMonthCol.Properties.AccessibleDescription = resources.GetString("checkEditOldCalcForMonthCol.Properties.AccessibleDescription");
			this.checkEditOldCalcForMonthCol.Properties.AccessibleName = resources.GetString("checkEditOldCalcForMonthCol.Properties.AccessibleName");
			this.checkEditOldCalcForMonthCol.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditOldCalcForMonthCol.Properties.AutoHeight")));
			this.checkEditOldCalcForMonthCol.Properties.Caption = resources.GetString("checkEditOldCalcForMonthCol.Properties.Caption");
			this.checkEditOldCalcForMonthCol.Properties.DisplayValueChecked = resources.GetString("checkEditOldCalcForMonthCol.Properties.DisplayValueChecked");
			this.checkEditOldCalcForMonthCol.Properties.DisplayValueGrayed = resources.GetString("checkEditOldCalcForMonthCol.Properties.DisplayValueGrayed");
			this.checkEditOldCalcForMonthCol.Properties.DisplayValueUnchecked = resources.GetString("checkEditOldCalcForMonthCol.Properties.DisplayValueUnchecked");
			// 
			// checkEditSortByAccDesc
			// 
			resources.ApplyResources(this.checkEditSortByAccDesc, "checkEditSortByAccDesc");
			this.checkEditSortByAccDesc.Name = "checkEditSortByAccDesc";
			this.checkEditSortByAccDesc.Properties.AccessibleDescription = resources.GetString("checkEditSortByAccDesc.Properties.AccessibleDescription");
			this.checkEditSortByAccDesc.Properties.AccessibleName = resources.GetString("checkEditSortByAccDesc.Properties.AccessibleName");
			this.checkEditSortByAccDesc.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditSortByAccDesc.Properties.AutoHeight")));
			this.checkEditSortByAccDesc.Properties.Caption = resources.GetString("checkEditSortByAccDesc.Properties.Caption");
			this.checkEditSortByAccDesc.Properties.DisplayValueChecked = resources.GetString("checkEditSortByAccDesc.Properties.DisplayValueChecked");
			this.checkEditSortByAccDesc.Properties.DisplayValueGrayed = resources.GetString("checkEditSortByAccDesc.Properties.DisplayValueGrayed");
			this.checkEditSortByAccDesc.Properties.DisplayValueUnchecked = resources.GetString("checkEditSortByAccDesc.Properties.DisplayValueUnchecked");
			// 
			// checkEditUseAccountGroupLevel
			// 
			resources.ApplyResources(this.checkEditUseAccountGroupLevel, "checkEditUseAccountGroupLevel");
			this.checkEditUseAccountGroupLevel.Name = "checkEditUseAccountGroupLevel";
			this.checkEditUseAccountGroupLevel.Properties.AccessibleDescription = resources.GetString("checkEditUseAccountGroupLevel.Properties.AccessibleDescription");
			this.checkEditUseAccountGroupLevel.Properties.AccessibleName = resources.GetString("checkEditUseAccountGroupLevel.Properties.AccessibleName");
			this.checkEditUseAccountGroupLevel.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditUseAccountGroupLevel.Properties.AutoHeight")));
			this.checkEditUseAccountGroupLevel.Properties.Caption = resources.GetString("checkEditUseAccountGroupLevel.Properties.Caption");
			this.checkEditUseAccountGroupLevel.Properties.DisplayValueChecked = resources.GetString("checkEditUseAccountGroupLevel.Properties.DisplayValueChecked");
			this.checkEditUseAccountGroupLevel.Properties.DisplayValueGrayed = resources.GetString("checkEditUseAccountGroupLevel.Properties.DisplayValueGrayed");
			this.checkEditUseAccountGroupLevel.Properties.DisplayValueUnchecked = resources.GetString("checkEditUseAccountGroupLevel.Properties.DisplayValueUnchecked");
			// 
			// checkEditShowParentAccAmount
			// 
			resources.ApplyResources(this.checkEditShowParentAccAmount, "checkEditShowParentAccAmount");
			this.checkEditShowParentAccAmount.Name = "checkEditShowParentAccAmount";
			this.checkEditShowParentAccAmount.Properties.AccessibleDescription = resources.GetString("checkEditShowParentAccAmount.Properties.AccessibleDescription");
			this.checkEditShowParentAccAmount.Properties.AccessibleName = resources.GetString("checkEditShowParentAccAmount.Properties.AccessibleName");
			this.checkEditShowParentAccAmount.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditShowParentAccAmount.Properties.AutoHeight")));
			this.checkEditShowParentAccAmount.Properties.Caption = resources.GetString("checkEditShowParentAccAmount.Properties.Caption");
			this.checkEditShowParentAccAmount.Properties.DisplayValueChecked = resources.GetString("checkEditShowParentAccAmount.Properties.DisplayValueChecked");
			this.checkEditShowParentAccAmount.Properties.DisplayValueGrayed = resources.GetString("checkEditShowParentAccAmount.Properties.DisplayValueGrayed");
			this.checkEditShowParentAccAmount.Properties.DisplayValueUnchecked = resources.GetString("checkEditShowParentAccAmount.Properties.DisplayValueUnchecked");
			// 
			// spinEditCreditorLevel
			// 
			resources.ApplyResources(this.spinEditCreditorLevel, "spinEditCreditorLevel");
			this.spinEditCreditorLevel.Name = "spinEditCreditorLevel";
			this.spinEditCreditorLevel.Properties.AccessibleDescription = resources.GetString("spinEditCreditorLevel.Properties.AccessibleDescription");
			this.spinEditCreditorLevel.Properties.AccessibleName = resources.GetString("spinEditCreditorLevel.Properties.AccessibleName");
			this.spinEditCreditorLevel.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.AutoHeight")));
			this.spinEditCreditorLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditCreditorLevel.Properties.IsFloatValue = false;
			this.spinEditCreditorLevel.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.AutoComplete")));
			this.spinEditCreditorLevel.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.BeepOnError")));
			this.spinEditCreditorLevel.Properties.Mask.EditMask = resources.GetString("spinEditCreditorLevel.Properties.Mask.EditMask");
			this.spinEditCreditorLevel.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.IgnoreMaskBlank")));
			this.spinEditCreditorLevel.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.MaskType")));
			this.spinEditCreditorLevel.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.PlaceHolder")));
			this.spinEditCreditorLevel.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.SaveLiteral")));
			this.spinEditCreditorLevel.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.ShowPlaceHolders")));
			this.spinEditCreditorLevel.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinEditCreditorLevel.Properties.MaxValue = new decimal(new int[] {
				4,
				0,
				0,
				0});
			this.spinEditCreditorLevel.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinEditCreditorLevel.Properties.NullValuePrompt = resources.GetString("spinEditCreditorLevel.Properties.NullValuePrompt");
			this.spinEditCreditorLevel.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEditCreditorLevel.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.Name = "label6";
			// 
			// spinEditDebtorLevel
			// 
			resources.ApplyResources(this.spinEditDebtorLevel, "spinEditDebtorLevel");
			this.spinEditDebtorLevel.Name = "spinEditDebtorLevel";
			this.spinEditDebtorLevel.Properties.AccessibleDescription = resources.GetString("spinEditDebtorLevel.Properties.AccessibleDescription");
			this.spinEditDebtorLevel.Properties.AccessibleName = resources.GetString("spinEditDebtorLevel.Properties.AccessibleName");
			this.spinEditDebtorLevel.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.AutoHeight")));
			this.spinEditDebtorLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditDebtorLevel.Properties.IsFloatValue = false;
			this.spinEditDebtorLevel.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.AutoComplete")));
			this.spinEditDebtorLevel.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.BeepOnError")));
			this.spinEditDebtorLevel.Properties.Mask.EditMask = resources.GetString("spinEditDebtorLevel.Properties.Mask.EditMask");
			this.spinEditDebtorLevel.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.IgnoreMaskBlank")));
			this.spinEditDebtorLevel.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.MaskType")));
			this.spinEditDebtorLevel.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.PlaceHolder")));
			this.spinEditDebtorLevel.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.SaveLiteral")));
			this.spinEditDebtorLevel.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.ShowPlaceHolders")));
			this.spinEditDebtorLevel.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinEditDebtorLevel.Properties.MaxValue = new decimal(new int[] {
				4,
				0,
				0,
				0});
			this.spinEditDebtorLevel.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinEditDebtorLevel.Properties.NullValuePrompt = resources.GetString("spinEditDebtorLevel.Properties.NullValuePrompt");
			this.spinEditDebtorLevel.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEditDebtorLevel.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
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
			// spinEditAccountLevel
			// 
			resources.ApplyResources(this.spinEditAccountLevel, "spinEditAccountLevel");
			this.spinEditAccountLevel.Name = "spinEditAccountLevel";
			this.spinEditAccountLevel.Properties.AccessibleDescription = resources.GetString("spinEditAccountLevel.Properties.AccessibleDescription");
			this.spinEditAccountLevel.Properties.AccessibleName = resources.GetString("spinEditAccountLevel.Properties.AccessibleName");
			this.spinEditAccountLevel.Properties.AutoHeight = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.AutoHeight")));
			this.spinEditAccountLevel.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
				new DevExpress.XtraEditors.Controls.EditorButton()});
			this.spinEditAccountLevel.Properties.IsFloatValue = false;
			this.spinEditAccountLevel.Properties.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("spinEditAccountLevel.Properties.Mask.AutoComplete")));
			this.spinEditAccountLevel.Properties.Mask.BeepOnError = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.Mask.BeepOnError")));
			this.spinEditAccountLevel.Properties.Mask.EditMask = resources.GetString("spinEditAccountLevel.Properties.Mask.EditMask");
			this.spinEditAccountLevel.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.Mask.IgnoreMaskBlank")));
			this.spinEditAccountLevel.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("spinEditAccountLevel.Properties.Mask.MaskType")));
			this.spinEditAccountLevel.Properties.Mask.PlaceHolder = ((char)(resources.GetObject("spinEditAccountLevel.Properties.Mask.PlaceHolder")));
			this.spinEditAccountLevel.Properties.Mask.SaveLiteral = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.Mask.SaveLiteral")));
			this.spinEditAccountLevel.Properties.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.Mask.ShowPlaceHolders")));
			this.spinEditAccountLevel.Properties.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.Mask.UseMaskAsDisplayFormat")));
			this.spinEditAccountLevel.Properties.MaxValue = new decimal(new int[] {
				20,
				0,
				0,
				0});
			this.spinEditAccountLevel.Properties.MinValue = new decimal(new int[] {
				1,
				0,
				0,
				0});
			this.spinEditAccountLevel.Properties.NullValuePrompt = resources.GetString("spinEditAccountLevel.Properties.NullValuePrompt");
			this.spinEditAccountLevel.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("spinEditAccountLevel.Properties.NullValuePromptShowForEmptyValue")));
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.Name = "label4";
			// 
			// checkEditWithPercent
			// 
			resources.ApplyResources(this.checkEditWithPercent, "checkEditWithPercent");
			this.checkEditWithPercent.Name = "checkEditWithPercent";
			this.checkEditWithPercent.Properties.AccessibleDescription = resources.GetString("checkEditWithPercent.Properties.AccessibleDescription");
			this.checkEditWithPercent.Properties.AccessibleName = resources.GetString("checkEditWithPercent.Properties.AccessibleName");
			this.checkEditWithPercent.Properties.AutoHeight = ((bool)(resources.GetObject("checkEditWithPercent.Properties.AutoHeight")));
			this.checkEditWithPercent.Properties.Caption = resources.GetString("checkEditWithPercent.Properties.Caption");
			this.checkEditWithPercent.Properties.DisplayValueChecked = resources.GetString("checkEditWithPercent.Properties.DisplayValueChecked");
			this.checkEditWithPercent.Properties.DisplayValueGrayed = resources.GetString("checkEditWithPercent.Properties.DisplayValueGrayed");
			this.checkEditWithPercent.Properties.DisplayValueUnchecked = resources.GetString("checkEditWithPercent.Properties.DisplayValueUnchecked");
			// 
			// simpleButtonEditColumns
			// 
			resources.ApplyResources(this.simpleButtonEditColumns, "simpleButtonEditColumns");
			this.simpleButtonEditColumns.Name = "simpleButtonEditColumns";
			this.simpleButtonEditColumns.Click += new System.EventHandler(this.simpleButtonEditColumns_Click);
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
				this.barBtnSetAccountGroup,
				this.barBtnSetCustomText});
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
			this.bar1.OptionsBar.MultiLine = true;
			this.bar1.OptionsBar.UseWholeRow = true;
			resources.ApplyResources(this.bar1, "bar1");
			// 
			// barSubItem1
			// 
			resources.ApplyResources(this.barSubItem1, "barSubItem1");
			this.barSubItem1.Id = 0;
			this.barSubItem1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSetAccountGroup),
				new DevExpress.XtraBars.LinkPersistInfo(this.barBtnSetCustomText)});
			this.barSubItem1.MergeOrder = 1;
			this.barSubItem1.Name = "barSubItem1";
			// 
			// barBtnSetAccountGroup
			// 
			resources.ApplyResources(this.barBtnSetAccountGroup, "barBtnSetAccountGroup");
			this.barBtnSetAccountGroup.Id = 1;
			this.barBtnSetAccountGroup.Name = "barBtnSetAccountGroup";
			this.barBtnSetAccountGroup.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBtnSetAccountGroup_ItemClick);
			// 
			// barBtnSetCustomText
			// 
			resources.ApplyResources(this.barBtnSetCustomText, "barBtnSetCustomText");
			this.barBtnSetCustomText.Id = 2;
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
			// mainPanel
			// 
			resources.ApplyResources(this.mainPanel, "mainPanel");
			this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.mainPanel.Controls.Add(this.xtraTabControl1);
			this.mainPanel.Controls.Add(this.linkLabelLoadCriteria);
			this.mainPanel.Controls.Add(this.linkLabelSaveCriteria);
			this.mainPanel.Controls.Add(this.advancedOptionsButton);
			this.mainPanel.Controls.Add(this.labelCurrency);
			this.mainPanel.Controls.Add(this.labelRate);
			this.mainPanel.Controls.Add(this.ucProjectSelector1);
			this.mainPanel.Controls.Add(this.ucDepartmentSelector1);
			this.mainPanel.Controls.Add(this.labelProject);
			this.mainPanel.Controls.Add(this.labelDepartment);
			this.mainPanel.Controls.Add(this.groupBox1);
			this.mainPanel.Controls.Add(this.dateEdit1);
			this.mainPanel.Controls.Add(this.lookUpEditCurrencyCode);
			this.mainPanel.Controls.Add(this.textEditCurrencyRate);
			this.mainPanel.Controls.Add(this.label1);
			this.mainPanel.Controls.Add(this.panelButtons);
			this.mainPanel.Controls.Add(this.textEditTitle2);
			this.mainPanel.Controls.Add(this.label2);
			this.mainPanel.Controls.Add(this.textEditTitle1);
			this.mainPanel.Name = "mainPanel";
			// 
			// xtraTabControl1
			// 
			resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
			this.xtraTabControl1.Name = "xtraTabControl1";
			this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
			this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
				this.xtraTabPage1,
				this.xtraTabPage2});
			// 
			// xtraTabPage1
			// 
			resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
			this.xtraTabPage1.Controls.Add(this.simpleButtonEditColumns);
			this.xtraTabPage1.Controls.Add(this.checkEditAscending);
			this.xtraTabPage1.Controls.Add(this.comboBoxEditComparison);
			this.xtraTabPage1.Controls.Add(this.uncheckAllButton);
			this.xtraTabPage1.Controls.Add(this.checkedListBox);
			this.xtraTabPage1.Controls.Add(this.checkAllButton);
			this.xtraTabPage1.Controls.Add(this.spinEditNumber);
			this.xtraTabPage1.Controls.Add(this.labelNumber);
			this.xtraTabPage1.Name = "xtraTabPage1";
			// 
			// xtraTabPage2
			// 
			resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
			this.xtraTabPage2.Controls.Add(this.setDefaultNotesButton);
			this.xtraTabPage2.Controls.Add(this.memoEdit1);
			this.xtraTabPage2.Name = "xtraTabPage2";
			// 
			// setDefaultNotesButton
			// 
			resources.ApplyResources(this.setDefaultNotesButton, "setDefaultNotesButton");
			this.setDefaultNotesButton.Name = "setDefaultNotesButton";
			this.setDefaultNotesButton.Click += new System.EventHandler(this.setDefaultNotesButton_Click);
			// 
			// memoEdit1
			// 
			resources.ApplyResources(this.memoEdit1, "memoEdit1");
			this.memoEdit1.Name = "memoEdit1";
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
			// advancedOptionsButton
			// 
			resources.ApplyResources(this.advancedOptionsButton, "advancedOptionsButton");
			this.advancedOptionsButton.Name = "advancedOptionsButton";
			this.advancedOptionsButton.Click += new System.EventHandler(this.advancedOptionsButton_Click);
			// 
			// panelHeader1
			// 
			resources.ApplyResources(this.panelHeader1, "panelHeader1");
			this.panelHeader1.HelpTopicId = "Balance_Sheet_Statement.htm";
			this.panelHeader1.Name = "panelHeader1";
			// 
			// FormBalanceSheetCmd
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
			this.Name = "FormBalanceSheetCmd";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.Activated += new System.EventHandler(this.FormBalanceSheetCmd_Activated);
			this.Load += new System.EventHandler(this.FormBalanceSheetCmd_Load);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormBalanceSheetCmd_KeyDown);
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dateEdit1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditTitle1.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditTitle2.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowZero.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEdit2ndDesc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.comboBoxEditComparison.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.lookUpEditCurrencyCode.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.textEditCurrencyRate.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.groupBox1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.checkEditOldCalcForMonthCol.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditSortByAccDesc.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditUseAccountGroupLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowParentAccAmount.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditCreditorLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditDebtorLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditShowAccNo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditAccountLevel.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditWithPercent.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkEditAscending.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.spinEditNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.checkedListBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelButtons)).EndInit();
			this.panelButtons.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
			this.mainPanel.ResumeLayout(false);
			this.mainPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
			this.xtraTabControl1.ResumeLayout(false);
			this.xtraTabPage1.ResumeLayout(false);
			this.xtraTabPage1.PerformLayout();
			this.xtraTabPage2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
