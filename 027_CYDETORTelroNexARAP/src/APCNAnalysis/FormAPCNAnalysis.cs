/*
 * Collects filters for an AP credit note analysis (date range, creditor, purchase agent, area,
 * creditor type, currency) and report options, copies them into the helper's Criteria, asks the
 * helper to inquire, and binds the resulting table to the grid. After each inquiry, each row of
 * the helper's CNTypeTable names one of the twenty placeholder grid columns column1 to column20,
 * and unused placeholders stay hidden. Preview, print and design report push the current control
 * values into the same Criteria and use the helper's report data source. Preview and print run an
 * inquiry first when the grid has no data source yet. A module-controller listener re-lays out the
 * currency controls and is removed in Dispose, and the helper's settings are saved when the form
 * closes.
 */
using System;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System.Windows.Forms;
using System.IO;
using CYDETOR.Application;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.UDF;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.ARAP.APCNAnalysis
{
	[SingleInstanceThreadForm]
	public partial class FormAPCNAnalysis : DevExpress.XtraEditors.XtraForm
	{
		//*************************
		// declare class variable(s)
		//*************************

		CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Owns the Criteria object that the selectors, the settings step and every inquiry or
		/// report read and write, so it must be created before InitializeUserControls and
		/// InitializeSettings run.
		/// </summary>
		APCNAnalysisFormHelper myFormHelper;
		/// <summary>
		/// Kept as a field so Dispose can remove the same delegate instance that Load registered.
		/// </summary>
		ModuleControllerListenerDelegate myModuleDelegate;
		CustomizeGridLayout myGridLayout;

		/// <summary>
		/// Set to dateEditFrom and dateEditTo in InitializeUserControls; the inquiry validation
		/// reads and corrects the dates through these.
		/// </summary>
		DevExpress.XtraEditors.DateEdit myFromDateEdit;
		DevExpress.XtraEditors.DateEdit myToDateEdit;

		CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
		CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;

		//*************************
		// construction, destruction
		//*************************

		public FormAPCNAnalysis(CYDETOR.Data.DBSetting dbSetting)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);


			// 
			// Setup the combo box value
			//
			cbGroupBy.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(APAnalysisGroupByOption2)));
			// Items come from the enum strings in enum order, and SelectedIndex is later cast
			// straight back to the enum, so the list order must match the enum values.
			cbSortBy.Properties.Items.AddRange(Localization.Localizer.GetEnumStrings(typeof(ListingSortByOption)));

			myDBSetting = dbSetting;
			myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			myFormHelper = APCNAnalysisFormHelper.Create(myDBSetting);

			//
			// Setup local variable
			//
			DateTime today = System.DateTime.Today;
			// Default range runs from day 1 of the current month to today; on day 17 it covers
			// days 1 to 17.
			DateTime firstDayOfMonth = new DateTime(today.Year, today.Month, 1);
			dateEditFrom.DateTime = firstDayOfMonth;
			dateEditTo.DateTime = today;
			
			//
			// Initial user control
			//
			InitializeUserControls();

			//
			// Setting controls with pre defined value
			//
			InitializeSettings();

			InitializeFormControl();

			// Design report stays disabled until an inquiry has run; sbtnInquiry_Click enables it.
			this.barBtnDesignReport.Enabled = false;

			UDFUtil udfutil = new UDFUtil(myDBSetting);
			udfutil.SetupListingReportGrid(gvMaster, "APCN");

			GridViewUtils.SetEvenOddRowAppearance(this.gvMaster);

			// Sets the design-report menu visibility from the TOOLS_RPT_SHOW right; the listener
			// added below reruns this whenever access rights change.
			RefreshDesignReport();

			myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
			// Tracks the mouse button on the grid so the double-click handler can ignore clicks
			// that were not made with the left button.
			myMouseDownHelper.Init(gvMaster);

			myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(this.RefreshDesignReport),
				this);

			//
			// Activity
			//
			Help.HelpProvider.SetHelpTopic(this.panelHeader1, "A_P_Credit_Note_Analysis_Repor.htm");
			ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localization.Localizer.GetString(ARAPStringId.OpenedAPCNAnalysisWindow, myUserAuthentication.LoginUserID),"");
		}

		#region User controls Initialisation

		private void InitializeUserControls()
		{
			myFromDateEdit = dateEditFrom;
			myToDateEdit = dateEditTo;

			// Each selector receives the matching filter object from the helper's Criteria.
			ucCreditorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorFilter, true, false);
			ucPurchaseAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseAgentFilter);
			ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
			ucCreditorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorTypeFilter);
			ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
		}

		private void InitializeSettings()
		{
			// Time of day is stripped before the dates go into the criteria.
			myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
			myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
		
			// Combo and check boxes are filled from the criteria values; each enum value is cast
			// to int and used as the combo index.
			cbGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
			cbSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
			chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;
			chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;
			this.chkedtShowTotalWithTax.Checked = myFormHelper.Criteria.ShowTotalWithTax;

			// Without multi-currency the currency selector is hidden, and its filter type is set
			// to SelectedObject_IncludeNone.
			if (TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable == false)
			{
				myFormHelper.Criteria.CurrencyFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.SelectedObject_IncludeNone;
			}
		}

		#endregion

		#region Form controls Initialisation
		/// <summary>
		/// Initial form control
		/// </summary>
		private void InitializeFormControl()
		{
			// Registers the fixed columns for display formatting: DocDate as a date and
			// CurrencyRate as a rate, applied to the form by InitControls.
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);
			formControlUtil.AddField("DocDate","Date");
			formControlUtil.AddField("CurrencyRate", "CurrencyRate");
			formControlUtil.InitControls(this);

		}
		#endregion

		#region Inquiry and grid formating

		private void sbtnInquiry_Click(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
			System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

			// The from date may not be earlier than the actual data start date; in that case the
			// field is reset to that date and the inquiry stops, so the user must run it again.
			DateTime firstDate = TelroNex.Common.FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;

			if (myFromDateEdit.DateTime < firstDate)
			{
				AppMessage.ShowErrorMessage(this, 
					Localization.Localizer.GetString(ARAPStringId.ErrorMsg_DateRangeIncorrectly_FromDateIsLargerThanToDate_Parameter, firstDate.ToLongDateString()));
				myFromDateEdit.DateTime = firstDate;
				myFromDateEdit.Focus();
				return;
			}

			// A from date later than the to date only shows an error and moves focus; neither
			// value is changed.
			if (myFromDateEdit.DateTime > myToDateEdit.DateTime)
			{
				AppMessage.ShowErrorMessage(this, 
					Localization.Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));

				myFromDateEdit.Focus();
				return;
			}

			DateTime fromDate = myFromDateEdit.DateTime;
			DateTime toDate = myToDateEdit.DateTime;

			// Criteria store date-only values, while Inquire receives the full DateTime values
			// from the editors.
			this.myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
			this.myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
			myFormHelper.Criteria.ShowInLocalCurrency = chkedtShowLocalCurrency.Checked;
			myFormHelper.Criteria.GroupBy = (APAnalysisGroupByOption2)cbGroupBy.SelectedIndex;
			myFormHelper.Criteria.SortBy = (ListingSortByOption)cbSortBy.SelectedIndex;
            myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
			this.myFormHelper.Criteria.ShowTotalWithTax = chkedtShowTotalWithTax.Checked;
			myFormHelper.Inquire(dateEditFrom.DateTime, dateEditTo.DateTime);
			
			// ForceInitialize makes the grid build its columns from the new data source before
			// BuildGridColumn looks them up by field name.
			this.gctrReport.DataSource = this.myFormHelper.dtblAPCNAnalysis;
			this.gctrReport.ForceInitialize();
			
			BuildGridColumn();

			printButton1.Enabled = true;
			this.barBtnDesignReport.Enabled = true;
			previewButton1.Enabled = true;
			sbtnToggleOptions.Enabled = true;
			// The criteria tab shows the same readable text that is logged to the activity stream
			// below.
			memoEdit_Criteria.Lines = this.myFormHelper.Criteria.ReadableTextArray;

			ActivityStream.Activity.Log(myDBSetting, "", 0, 0, Localization.Localizer.GetString(ARAPStringId.InquiredAPCNAnalysis,myUserAuthentication.LoginUserID),
				 myFormHelper.Criteria.ReadableText);
			Cursor.Current = oldCursor;
		}

		//START Dynamic Column Issues

		private void BuildGridColumn()
		{
			int count = (this.gvMaster.Columns.Count);

			// Resets all twenty placeholder columns before assigning new ones: each is hidden,
			// removed from the customization form, and any group summary on its field is deleted.
			// The loop over summaries runs backwards so RemoveAt does not shift entries that have
			// not yet been checked.
			for (int i = 1; i < 21; ++i)
			{
				DevExpress.XtraGrid.Columns.GridColumn column1 = this.gvMaster.Columns.ColumnByFieldName("column" + i.ToString());
				if (column1 != null)
				{
					column1.Visible = false;
					column1.OptionsColumn.ShowInCustomizationForm = false;

					for (int j = this.gvMaster.GroupSummary.Count - 1; j >= 0; --j)
					{
						if (this.gvMaster.GroupSummary[j].FieldName == column1.FieldName)
						{
							this.gvMaster.GroupSummary.RemoveAt(j);
						}
					}
				}
			}

			string moneyFormat = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(this.myDBSetting).GetCurrencyFormatString(0);
			FormControlUtil formControlUtil = new FormControlUtil(myDBSetting, false);

			int iCol = 1;
			// Rows map in table order to column1, column2 and onward, with the CNType value as the
			// caption. With 3 rows, column1 to column3 become visible and column4 to column20 stay
			// hidden; rows past the twentieth find no column and are skipped.
			foreach (DataRow oRow in this.myFormHelper.dsAPCNAnalysis.Tables["CNTypeTable"].Rows)
			{
				DevExpress.XtraGrid.Columns.GridColumn col = this.gvMaster.Columns.ColumnByFieldName("column" + iCol.ToString());

				if (col != null)
				{

					col.Caption = oRow["CNType"].ToString();
					col.Visible = true;
					col.OptionsColumn.ShowInCustomizationForm = true;

					// Footer and group sums are added only when amounts are shown in local
					// currency; otherwise the footer summary is cleared and no group summary is
					// added.
					if (chkedtShowLocalCurrency.Checked)
					{
						col.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
						col.SummaryItem.DisplayFormat = moneyFormat;

						this.gvMaster.GroupSummary.Add(new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Sum, col.FieldName, col, moneyFormat));
					}
					else
					{
						col.SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.None;
					}

					// Each visible dynamic column is registered for currency formatting; all of
					// them are applied together by InitControls after the loop.
					formControlUtil.AddField(col.FieldName, "Currency");

				}
				iCol++;
			}
			formControlUtil.InitControls(this);
		}

		//END Dynamic Column Issues
		#endregion

		#region Other Method

		private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			// Without the preview right the method returns without a message of its own.
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_CN_ANALYSIS_PREVIEW", this))
			{
				return;
			}

			// Runs a full inquiry first when nothing has been loaded yet.
			if (this.gctrReport.DataSource == null)
			{
				this.sbtnInquiry.PerformClick();
			}

			// Recopies the options so the report reflects the controls as they are now, even if
			// they changed after the last inquiry. ShowInLocalCurrency is not copied here and
			// keeps the value from the last inquiry.
			myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
			myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
			myFormHelper.Criteria.GroupBy = (APAnalysisGroupByOption2)cbGroupBy.SelectedIndex;
			myFormHelper.Criteria.SortBy = (ListingSortByOption)cbSortBy.SelectedIndex;
		    myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
			myFormHelper.Criteria.ShowTotalWithTax = chkedtShowTotalWithTax.Checked;
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				// Carries the localized title, the print and export right codes, and the readable
				// criteria text.
				CYDETOR.TelroNex.Report.ReportInfo reportInfo = new ReportInfo(Localization.Localizer.GetString(ARAPStringId.APCNAnalysisReport),
					"AP_REPORT_CN_ANALYSIS_PRINT",
					"AP_REPORT_CN_ANALYSIS_EXPORT",
					myFormHelper.Criteria.ReadableText);
				CYDETOR.TelroNex.Report.ReportTool.PreviewReport("AP Credit Note Analysis", this.myFormHelper.GetReportDesignerDataSource(), myDBSetting, e.DefaultReport, false
					, this.myFormHelper.ReportOption
					, reportInfo);
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// Mirrors previewButton1_Preview, but checks the print right and sends the report to
		/// PrintReport.
		/// </summary>
		private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			if (!myUserAuthentication.AccessRight.IsAccessible("AP_REPORT_CN_ANALYSIS_PRINT", this))
			{
				return;
			}

			if (this.gctrReport.DataSource == null)
			{
				this.sbtnInquiry.PerformClick();
			}

			myFormHelper.Criteria.FromDate = dateEditFrom.DateTime.Date;
			myFormHelper.Criteria.ToDate = dateEditTo.DateTime.Date;
			myFormHelper.Criteria.GroupBy = (APAnalysisGroupByOption2)cbGroupBy.SelectedIndex;
			myFormHelper.Criteria.SortBy = (ListingSortByOption)cbSortBy.SelectedIndex;
            myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
			myFormHelper.Criteria.ShowTotalWithTax = chkedtShowTotalWithTax.Checked;
			Cursor oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				CYDETOR.TelroNex.Report.ReportInfo reportInfo = new ReportInfo(Localization.Localizer.GetString(ARAPStringId.APCNAnalysisReport),
					"AP_REPORT_CN_ANALYSIS_PRINT",
					"AP_REPORT_CN_ANALYSIS_EXPORT",
					myFormHelper.Criteria.ReadableText);
				CYDETOR.TelroNex.Report.ReportTool.PrintReport("AP Credit Note Analysis", 
					this.myFormHelper.GetReportDesignerDataSource(), 
					myDBSetting, 
					e.DefaultReport,
					this.myFormHelper.ReportOption
					, reportInfo);
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		#endregion

		#region Close

		private void sbtnToggleOptions_Click(object sender, System.EventArgs e)
		{
			// Shows or hides the criteria panel and sets the button caption to the opposite
			// action.
			panelCriteria.Visible = !panelCriteria.Visible;
			if (panelCriteria.Visible)
			{
				sbtnToggleOptions.Text = Localization.Localizer.GetString(ARAPStringId.Code_HideOptions);
			}
			else
			{
				sbtnToggleOptions.Text = Localization.Localizer.GetString(ARAPStringId.Code_ShowOptions);
			}
		}

		private void sbtnClose_Click(object sender, System.EventArgs e)
		{
			// Closing raises FormClosed, which saves the helper's settings.
			Close();
		}

		#endregion

		#region Form event and method

		private void FormAPCNAnalysis_Load(object sender, System.EventArgs e)
		{
			// Applies the current module state now, and the listener registered next reapplies it
			// whenever the module controller reports a change.
			SetModuleFeature();

			myModuleDelegate = new ModuleControllerListenerDelegate(InvokeModuleFeature);
			LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener(myModuleDelegate);

			//
			// Setup layout
			//
			myGridLayout = new CustomizeGridLayout(myDBSetting, this.Name, gvMaster);

			// Hides every placeholder column once the layout object exists, so they appear only
			// after an inquiry names them.
			for (int i = 1; i < 21; ++i)
			{
				DevExpress.XtraGrid.Columns.GridColumn col = gvMaster.Columns.ColumnByFieldName("column" + i.ToString());
				if (col != null)
				{
					col.Visible = false;
					col.OptionsColumn.ShowInCustomizationForm = false;
				}
			}
		}

		/// <summary>
		/// F9 runs the inquiry, F8 previews, F7 prints and F6 toggles options, each only while its
		/// button is enabled; KeyPreview lets the form see these keys before the focused control.
		/// </summary>
		private void FormAPCNAnalysis_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.F9)
			{
				if (sbtnInquiry.Enabled)
				{
					sbtnInquiry.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F8)
			{
				if (previewButton1.Enabled)
				{
					previewButton1.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F7)
			{
				if (printButton1.Enabled)
				{
					printButton1.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F6)
			{
				if (sbtnToggleOptions.Enabled)
				{
					sbtnToggleOptions.PerformClick();
				}
			}
		}

		/// <summary>
		/// Combo index 0 sorts ascending by DocNo and index 1 by DocDate; the other column's sort
		/// is cleared. Any other index clears both.
		/// </summary>
		private void SortByOption()
		{
			ListingSortByOption sortByOption = (ListingSortByOption)cbSortBy.SelectedIndex;

			string[] fieldNames = { "DocNo", "DocDate" };

			for (int i = 0; i < fieldNames.Length; i++)
			{
				string fieldName = fieldNames[i];
				this.gvMaster.Columns[fieldName].SortOrder = (i == (int)sortByOption) ?	DevExpress.Data.ColumnSortOrder.Ascending : DevExpress.Data.ColumnSortOrder.None;
			}
		}

		private void cbSortBy_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Updates the criteria at once so the stored sort matches the grid even before the
			// next inquiry.
			myFormHelper.Criteria.SortBy = (ListingSortByOption)cbSortBy.SelectedIndex;
			SortByOption();
		}

		private void barDesignReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// Copies grouping, sorting and display options before designing; the dates are not
			// recopied here.
			myFormHelper.Criteria.GroupBy = (APAnalysisGroupByOption2)cbGroupBy.SelectedIndex;
			myFormHelper.Criteria.SortBy = (ListingSortByOption)cbSortBy.SelectedIndex;
		    myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
			myFormHelper.Criteria.ShowTotalWithTax = chkedtShowTotalWithTax.Checked;
			myFormHelper.DesignReport();
		}

		private void barReportOptions_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// The options are saved after the dialog closes, whatever the user did in it.
			TelroNex.CommonForms.FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
			myFormHelper.SaveReportOption();
		}

		private void SetModuleFeature()
		{
			TelroNex.Controller.ModuleController controller = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController;
			// Forces the grid to build its columns so the currency columns exist before their
			// VisibleIndex is set.
			this.gctrReport.ForceInitialize();

			if (controller.MultiCurrency.Enable == false)
			{
				this.chkedtShowLocalCurrency.Visible = false;
				this.lblCurrency.Visible = false;
				this.ucCurrencySelector1.Visible = false;
                
				this.gbOther.Visible = false;
				// Sizes and positions are given for 96 DPI and scaled by CalcNewX and CalcNewY.
				// Without multi-currency the currency group is hidden, the report group moves to
				// the top right, the panel shrinks, and both currency columns are hidden and
				// removed from customization.
				this.gbFilter.Size = new System.Drawing.Size(CalcNewX(460), CalcNewY(144));
				this.gbReport.Location = new System.Drawing.Point(CalcNewX(480), CalcNewY(12));
				this.panelCriteria.Size = new System.Drawing.Size(CalcNewX(696), CalcNewY(162));

				this.colCreditorCurrencyCode.VisibleIndex = -1;
				this.colCurrencyRate.VisibleIndex = -1;

				this.colCreditorCurrencyCode.OptionsColumn.ShowInCustomizationForm = false;
				this.colCurrencyRate.OptionsColumn.ShowInCustomizationForm = false;	
			}
			else
			{
				this.chkedtShowLocalCurrency.Visible = true;
				this.ucCurrencySelector1.Visible = true;
				this.lblCurrency.Visible = true;
				this.gbOther.Visible = true;

				// With multi-currency, CurrencyRate is shown at visible index 4; the currency code
				// column stays hidden but can be added through customization.
				this.gbFilter.Size = new System.Drawing.Size(CalcNewX(460), CalcNewY(164));
				this.gbOther.Location = new System.Drawing.Point(CalcNewX(480), CalcNewY(12));
				this.gbReport.Location = new System.Drawing.Point(CalcNewX(480), CalcNewY(60));
				this.panelCriteria.Size = new System.Drawing.Size(CalcNewX(696), CalcNewY(182));

				this.colCreditorCurrencyCode.VisibleIndex = -1;
				this.colCurrencyRate.VisibleIndex = 4;

				this.colCreditorCurrencyCode.OptionsColumn.ShowInCustomizationForm = true;
				this.colCurrencyRate.OptionsColumn.ShowInCustomizationForm = true;	
			}
		}
		private void InvokeModuleFeature(ModuleController controller)
		{
			// Posts SetModuleFeature onto the form's UI thread asynchronously, so the listener
			// callback does not touch the controls directly.
			this.BeginInvoke(new MethodInvoker(SetModuleFeature));
		}

		private void RefreshDesignReport()
		{
			// Hides the design-report menu item for users without the TOOLS_RPT_SHOW right.
			bool visible = myUserAuthentication.AccessRight.IsAccessible("TOOLS_RPT_SHOW");
			this.barBtnDesignReport.Visibility = CYDETOR.XtraUtils.XtraBarsUtils.ToBarItemVisibility(visible);
		}

		#endregion

		private void FormAPCNAnalysis_FormClosed(object sender, FormClosedEventArgs e)
		{
			if (myFormHelper != null)
			{
				// Any exception while saving is ignored, so closing the form never fails here; the
				// helper reference is dropped afterwards.
				try{myFormHelper.SaveSetting();}catch{}
				myFormHelper = null;
			}
		}

		#region Allow double click open detail
		private void GoToDocument()
		{
			GridView view = (GridView)gctrReport.FocusedView;
			// A focused handle that is not a data row, such as a group row, yields null, and
			// nothing is opened.
			DataRow row = view.GetDataRow(view.FocusedRowHandle);
			if (row != null)
			{
				string docType = "PC";
				// Every row is opened with document type "PC", using the DocKey value from the
				// row.
				long DocKey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);

				CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, DocKey);
			}
		}
		#endregion

		#region Event


		/// <summary>
		///  Let the double click allow to open the detail
		/// </summary>

		private void gvMaster_DoubleClick(object sender, System.EventArgs e)
		{
			// Ignores double-clicks unless the left button went down, as tracked by
			// myMouseDownHelper.
			if (!myMouseDownHelper.IsLeftMouseDown)
			{
				return;
			}

			GridView view = (GridView)sender;

			GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo(view);

			// Opens the document only for a hit inside a data row and only with the
			// SYS_BHV_DRILLDOWN right.
			if (hitInfo.InRow && myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
			{
				this.GoToDocument();
			}
		}

		private int CalcNewX(int x)
		{
			// Scales a 96-DPI design value to the form's scale; with AutoScaleDimensions.Width of
			// 120 and x of 460, it returns 120 * 460 / 96 = 575.
			return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Width * x/96f));
		}

		private int CalcNewY(int y)
		{
			return CYDETOR.Data.Convert.ToInt32(Math.Round(this.AutoScaleDimensions.Height * y /96f));
		}


		#endregion

		#region Dispose
		protected override void Dispose( bool disposing )
		{
			// The module listener is removed whether or not disposing is true, before the base
			// class disposes the form.
			if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController != null)
			{
				LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.RemoveListener(myModuleDelegate);
			}
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
		#endregion
	}
}
