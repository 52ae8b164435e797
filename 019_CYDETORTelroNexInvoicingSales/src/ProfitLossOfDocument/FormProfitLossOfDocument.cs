/*
 * Lets a user choose criteria for a profit and loss report over sales documents, fetch the results
 * into a master-detail grid, and preview, print or design the report. The helper's Criteria object
 * is the shared state: the constructor loads it into the controls, and the inquiry and mode
 * switches write the controls back into it. There are two criteria panels, advanced and basic, and
 * only one is visible at a time. myFromDateEdit and myToDateEdit always point at the date pair of
 * the visible panel. Preview and print run the inquiry themselves if nothing is bound yet, and
 * stop while myFailToInquiry is set.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
	using System;
	using System.IO;
	using System.Collections.Generic;
	using System.Windows.Forms;
	using System.Resources;
	
	using DevExpress.XtraBars;
	using DevExpress.XtraEditors;
	using DevExpress.XtraPrinting;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.BandedGrid;
	using DevExpress.XtraPivotGrid;
	using DevExpress.Data;
	
	using CYDETOR.TelroNex;
	using CYDETOR.TelroNex.SearchFilter;
	using CYDETOR.TelroNex.Controls;
	using CYDETOR.TelroNex.Common;
	using CYDETOR.TelroNex.ActivityStream;
	using CYDETOR.TelroNex.LicenseControl;
	using CYDETOR.TelroNex.Settings;
	using CYDETOR.TelroNex.Inquiry;
	using CYDETOR.TelroNex.GL;
	using CYDETOR.TelroNex.Invoicing;
	using CYDETOR.TelroNex.ARAP;
	using CYDETOR.TelroNex.XtraUtils;
	using CYDETOR.TelroNex.Report;
	using CYDETOR.TelroNex.CommonForms;
	using CYDETOR.TelroNex.Help;
	using CYDETOR.Application;
	using CYDETOR.Data;
	using CYDETOR.Localization;
	
	[SingleInstanceThreadForm]
	public partial class FormProfitLossOfDocument : DevExpress.XtraEditors.XtraForm
	{
		public FormProfitLossOfDocument(DBSetting dbSetting)
		{
			// Designer controls must exist before anything below reads or sets them.
			InitializeComponent();
			this.AfterInitializeComponent();
			
			myDBSetting = dbSetting;
			// Decimal settings and user authentication come from per-database GetOrCreate calls on
			// the same DBSetting the form keeps.
			myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
			myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
			
			// This flag decides whether the POS selector is initialized and whether the POS
			// checkbox counts in the document-type check of the inquiry.
			myIsPOSTableInstalled = CYDETOR.TelroNex.POSHelper.IsPOSTableInstalledAndEnable(dbSetting);
			
			// The helper owns the Criteria object that every control below is filled from and that
			// the inquiry writes back to.
			myFormHelper = ProfitLossOfDocumentFormHelper.Create(myDBSetting);
			
			this.previewButton1.ReportType = "Profit & Loss Of Document";
			this.previewButton1.SetDBSetting(myDBSetting);
			this.printButton1.ReportType = "Profit & Loss Of Document";
			this.printButton1.SetDBSetting(myDBSetting);

			// The script object's OnFormInquiry method is run after each inquiry, with the fetched
			// dataset.
			myScriptObject = CYDETOR.TelroNex.Scripting.ScriptManager.CreateObject(dbSetting, "ProfitLossOfDocument");

			// Both date pairs default to the first of the current month through today. For
			// example, on 15 March the range is 1 March to 15 March.
			DateTime now = DateTime.Today;
			DateTime startDateOfMonth = new DateTime(now.Year, now.Month, 1);
			this.dateEditFrom.DateTime = startDateOfMonth;
			this.dateEditTo.DateTime = now;
			this.dateEditFrom2.DateTime = startDateOfMonth;
			this.dateEditTo2.DateTime = now;

			// Design Report starts disabled; sbtnInquiry_Click enables it after an inquiry gets
			// through validation.
			this.barBtnDesignReport.Enabled = false;

			// Designer items are cleared and refilled with localized enum names. Elsewhere each
			// SelectedIndex is cast straight to the enum, so item position stands for the enum
			// value.
			this.cbCancelledOption.Properties.Items.Clear();
			this.colEditGroupBy.Properties.Items.Clear();
			this.colEditGroupBy2.Properties.Items.Clear();
			this.colEditSortBy.Properties.Items.Clear();
			this.colEditSortBy2.Properties.Items.Clear();
			
			this.cbCancelledOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(CancelledDocumentOption)));
			this.colEditGroupBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ProfitLossOfDocumentGroupByOption)));
			this.colEditGroupBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ProfitLossOfDocumentGroupByOption)));
			this.colEditSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ProfitLossOfDocumentSortByOption)));
			this.colEditSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(ProfitLossOfDocumentSortByOption)));

			// The order matters: the combo items above must be filled before
			// InitializeUserControls sets SelectedIndex from Criteria.
			InitializeUserControls();

			InitializeSettings();

			InitializeFormControl();

			// Both the document view and the detail view get user-customizable layouts keyed on
			// this form's name.
			new CustomizeGridLayout(myDBSetting, this.Name, gvbalance);
			new CustomizeGridLayout(myDBSetting, this.Name, gvsummary);

			myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
			myMouseDownHelper.Init(this.gvbalance);			
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvbalance);
			GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvsummary);
			GridViewUtils.SetEvenOddRowAppearance(gvbalance);
			
			// Runs once now and again whenever access rights change, through the listener
			// registered with this form.
			RefreshDesignReport();
			this.myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(this.RefreshDesignReport), this);
			CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Profit__Loss_of_Document_Repor.htm");
			Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ProfitLossOfDocumentString.OpenedProfitLossOfDocumentWindow, myUserAuthentication.LoginUserID), "");
		}

		private void InitializeUserControls()
		{
			// The saved cancelled-document option selects its combo item by enum value. A negative
			// index falls back to item 2.
			this.cbCancelledOption.SelectedIndex = (int)myFormHelper.Criteria.IsPrintCancelled;
			if (this.cbCancelledOption.SelectedIndex < 0)
			{
				this.cbCancelledOption.SelectedIndex = 2;
			}

			// Advanced mode shows panelCriteria and its controls; basic mode shows
			// pnCriteriaBasic. The button caption names the mode the user would switch to.
			if (myFormHelper.Criteria.AdvancedOptions)
			{
				barbtnAdvancedFilter.Caption = Localizer.GetString(ProfitLossOfDocumentStringId.Code_BasicOptions);
				this.panelCriteria.Visible = true;
				this.pnCriteriaBasic.Visible = false;				
				this.chkedtShowOriginCurrency.Checked = myFormHelper.Criteria.ShowOriginCurrency;
				this.chkedtShowDetail.Checked = myFormHelper.Criteria.ShowDetail;
				this.colEditGroupBy.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
				this.colEditSortBy.SelectedIndex = (int)myFormHelper.Criteria.SortBy; 
				this.chkedtShowCriteria.Checked = myFormHelper.Criteria.ShowCriteria;
				
				// Without multi-currency the origin-currency option is hidden and the currency
				// filter is forced to All, so a leftover currency filter cannot narrow results.
				if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
				{
					chkedtShowOriginCurrency.Visible = true; 
				}
				else 
				{
					chkedtShowOriginCurrency.Visible = false;
					myFormHelper.Criteria.CurrencyFilter.Type = FilterType.All;
				}

				// The validation in sbtnInquiry_Click reads dates through these references, so
				// they must match the visible panel.
				myFromDateEdit = dateEditFrom;
				myToDateEdit = dateEditTo;
			}
			else
			{
				barbtnAdvancedFilter.Caption = Localizer.GetString(ProfitLossOfDocumentStringId.Code_AdvancedOptions);
				this.panelCriteria.Visible = false;
				this.pnCriteriaBasic.Visible = true;
				this.colEditGroupBy2.SelectedIndex = (int)myFormHelper.Criteria.GroupBy;
				this.colEditSortBy2.SelectedIndex = (int)myFormHelper.Criteria.SortBy;
				// The basic panel has its own debtor selector, bound to the same DebtorFilter
				// object as the advanced one.
				ucDebtorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter);

				myFromDateEdit = dateEditFrom2;
				myToDateEdit = dateEditTo2;
				chkedtShowDetail2.Checked = myFormHelper.Criteria.ShowDetail;
				chkedtShowCriteria2.Checked = myFormHelper.Criteria.ShowCriteria;
			}

			// The advanced selectors are initialized in both modes, so their filters are ready if
			// the user switches to advanced later.
			ucDebtorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter, true, false);
			ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);
			ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
			ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
			ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);
			ucProjectSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ProjectNoFilter);
			ucDepartmentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DepartmentNoFilter);
			ucLocationSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesLocationFilter);
			ucLocationSelector1.LocationType = FilterUI.UCLocationType.SalesLocation;
			ucInvoiceSelector1.Initialize(myDBSetting, myFormHelper.Criteria.InvoiceFilter);
			ucCashSaleSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CashSaleFilter);
			ucDebitNoteSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebitNoteFilter);
			ucCreditNoteSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditNoteFilter);
			// The POS selector is bound only when the POS tables are installed and enabled.
			if (myIsPOSTableInstalled)
			{
				ucPosDocNoSelector1.Initialize(myDBSetting, myFormHelper.Criteria.POSFilter);
			}

			// The document-type checkboxes are shared by both modes and always come from Criteria.
			chkedtIV.Checked = myFormHelper.Criteria.IncludeInvoice;
			chkedtCS.Checked = myFormHelper.Criteria.IncludeCashSale;
			chkedtDN.Checked = myFormHelper.Criteria.IncludeDebitNote;
			chkedtCN.Checked = myFormHelper.Criteria.IncludeCreditNote;
			chkedtPOS.Checked = myFormHelper.Criteria.IncludePOS;
		}

		private void InitializeSettings()
		{
			// This repeats the origin-currency and multi-currency handling for both modes, and
			// also pulls the group and sort choice into Criteria.
			this.chkedtShowOriginCurrency.Checked = myFormHelper.Criteria.ShowOriginCurrency;

			this.GetGroupSortCriteria();

			if (ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable)
			{
				this.chkedtShowOriginCurrency.Visible = true;
			}
			else
			{
				this.chkedtShowOriginCurrency.Visible = false;
				myFormHelper.Criteria.CurrencyFilter.Type = FilterType.All;
			}
		}

		private void InitializeFormControl()
		{
			// Each grid field name is paired with a format kind (currency, percent, quantity,
			// price or date) before InitControls applies these to the form's controls.
			FormControlUtil fcUtil = new FormControlUtil(myDBSetting, false);
			fcUtil.AddField("Subtotal", "Currency");
			fcUtil.AddField("TotalCost", "Currency");
			fcUtil.AddField("Profit", "Currency");
			fcUtil.AddField("Margin", "Percent");
			fcUtil.AddField("Markup", "Percent");
			fcUtil.AddField("LocalSubtotal", "Currency");
			fcUtil.AddField("LocalTotalCost", "Currency");
			fcUtil.AddField("LocalProfit", "Currency");
			fcUtil.AddField("LocalMargin", "Percent");
			fcUtil.AddField("LocalMarkup", "Percent");
			fcUtil.AddField("Qty", "Quantity");
			fcUtil.AddField("Discount", "Price");
			fcUtil.AddField("DocDate", "Date");
			fcUtil.AddField("CurrencyRate", "Currency");
			fcUtil.InitControls(this);
		}

		private void sbtnToggleOption_Click(object sender, System.EventArgs e)
		{
			// The toggle only hides or shows the panel of the current mode. The button text then
			// names the next action.
			if (myFormHelper.Criteria.AdvancedOptions)
			{
				this.panelCriteria.Visible = !this.panelCriteria.Visible;
				if (this.panelCriteria.Visible)
				{
					this.sbtnToggleOptions.Text = Localizer.GetString(ProfitLossOfDocumentStringId.Code_HideOptions);
				}
				else
				{
					this.sbtnToggleOptions.Text = Localizer.GetString(ProfitLossOfDocumentStringId.Code_ShowOptions);
				}
			}
			else
			{
				this.pnCriteriaBasic.Visible = !this.pnCriteriaBasic.Visible;
				if (this.pnCriteriaBasic.Visible)
				{
					this.sbtnToggleOptions.Text = Localizer.GetString(ProfitLossOfDocumentStringId.Code_HideOptions);
				}
				else
				{
					this.sbtnToggleOptions.Text = Localizer.GetString(ProfitLossOfDocumentStringId.Code_ShowOptions);
				}
			}
		}

		private void sbtnInquiry_Click(object sender, System.EventArgs e)
		{
            Cursor LastCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			
			// This is set before validation, so any early return leaves it true. Preview and print
			// then refuse to run on a failed inquiry.
			myFailToInquiry = true;

			DateTime fiscalYearActualDataStartDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate;
			// A start date before the fiscal year's actual data start is rejected and moved to
			// that date. The user must run the inquiry again.
			if (myFromDateEdit.DateTime < fiscalYearActualDataStartDate)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ProfitLossOfDocumentStringId.ErrorMessage_ValueDateRangeIncorrectly, fiscalYearActualDataStartDate.ToLongDateString()));
				myFromDateEdit.DateTime = fiscalYearActualDataStartDate;
				myFromDateEdit.Focus();
				return;
			}

			// A range whose start is after its end is rejected without changing either date.
			if (myFromDateEdit.DateTime > myToDateEdit.DateTime)
			{
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ProfitLossOfDocumentStringId.ErrorMessage_DateRangeIncorrectly));
				myFromDateEdit.Focus();
				return;
			}

			// At least one document type is required. POS counts only when its tables are
			// installed: with all four boxes clear and POS not installed, the error shows even if
			// chkedtPOS is checked.
			if (!chkedtIV.Checked && !chkedtCS.Checked && !chkedtDN.Checked && !chkedtCN.Checked)
			{
				if ((myIsPOSTableInstalled && !chkedtPOS.Checked) || !myIsPOSTableInstalled)
				{
					AppMessage.ShowErrorMessage(this, Localizer.GetString(ProfitLossOfDocumentStringId.ErrorMessage_AtLeastOneDocumentType));
					chkedtIV.Focus();
					return;
				}
			}

			// Control state is copied into Criteria. The show-criteria and show-detail values are
			// read from whichever panel is active.
			myFormHelper.Criteria.ShowOriginCurrency = chkedtShowOriginCurrency.Checked;
			if (myFormHelper.Criteria.AdvancedOptions)
			{
				myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria.Checked;
				myFormHelper.Criteria.ShowDetail = chkedtShowDetail.Checked;
			}
			else
			{
				myFormHelper.Criteria.ShowCriteria = chkedtShowCriteria2.Checked;
				myFormHelper.Criteria.ShowDetail = chkedtShowDetail2.Checked;
			}

			GetGroupSortCriteria();

			// The combo index is cast back to the enum, which relies on the item order set in the
			// constructor.
			myFormHelper.Criteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledOption.SelectedIndex;
			myFormHelper.Criteria.IncludeInvoice = chkedtIV.Checked;
			myFormHelper.Criteria.IncludeCashSale = chkedtCS.Checked;
			myFormHelper.Criteria.IncludeDebitNote = chkedtDN.Checked;
			myFormHelper.Criteria.IncludeCreditNote = chkedtCN.Checked;
			myFormHelper.Criteria.IncludePOS = chkedtPOS.Checked;

			myFormHelper.ReportOptions();
			
			// Dates come from the pair of the active mode, matching the pair that was just
			// validated.
			if (myFormHelper.Criteria.AdvancedOptions)
			{
				myFormHelper.Inquire(dateEditFrom.DateTime, dateEditTo.DateTime);
			}
			else
			{
				myFormHelper.Inquire(dateEditFrom2.DateTime, dateEditTo2.DateTime);
			}

			//---- Start Scripting ----
			FormInquiryEventArgs args = new FormInquiryEventArgs(this, myFormHelper.dsProfitLossOfDocument);
			// The script receives the form and the fetched dataset before the table is bound to
			// the grid.
			myScriptObject.RunMethod("OnFormInquiry", new Type[] { typeof(object), args.GetType() }, new object[] { this, args });
			//---- End Scripting ------

			myFailToInquiry = false;

			this.gctrReport.DataSource = myFormHelper.dtblProfitLossOfDocument;
			// ForceInitialize makes the grid build its views before the detail level is attached.
			// The key "MasterDetailRelation" must match the relation name in the bound data for
			// gvsummary to show detail rows.
			this.gctrReport.ForceInitialize();
			this.gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvsummary);
			colItemCode.SortOrder = ColumnSortOrder.Ascending;

			if (myFormHelper.Criteria.AdvancedOptions)
			{
				// Sort option index 0 sorts documents by DocNo. Any other index sorts by DocDate.
				// The unused column's sort is cleared, so only one of the two sorts at a time.
				if (colEditSortBy.SelectedIndex == 0)
				{
					gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
					gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
				}
				else
				{
					gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
					gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
				}
			}
			else
			{
				if (colEditSortBy2.SelectedIndex == 0)
				{
					gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
					gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
				}
				else
				{
					gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
					gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
				}
			}

			// Origin-currency columns are placed at fixed positions (12–16 for one set, 7–11 for
			// the other). A VisibleIndex of -1 hides them when the option is off.
			if (chkedtShowOriginCurrency.Checked)
			{
				colSubtotal.VisibleIndex = 12;
				colTotalCost.VisibleIndex = 13;
				colProfit.VisibleIndex = 14;
				colMargin.VisibleIndex = 15;
				colMarkup.VisibleIndex = 16;

				colSubtotal1.VisibleIndex = 7;
				colTotalCost1.VisibleIndex = 8;
				colProfit1.VisibleIndex = 9;
				colMargin1.VisibleIndex = 10;
				colMarkup1.VisibleIndex = 11;
			}
			else
			{
				colSubtotal.VisibleIndex = -1;
				colTotalCost.VisibleIndex = -1;
				colProfit.VisibleIndex = -1;
				colMargin.VisibleIndex = -1;
				colMarkup.VisibleIndex = -1;

				colSubtotal1.VisibleIndex = -1;
				colTotalCost1.VisibleIndex = -1;
				colProfit1.VisibleIndex = -1;
				colMargin1.VisibleIndex = -1;
				colMarkup1.VisibleIndex = -1;
			}

			// Output buttons and the options toggle become usable once data is bound. The memo
			// shows the criteria as readable lines.
			this.printButton1.Enabled = true;
			this.barBtnDesignReport.Enabled = true;
			this.previewButton1.Enabled = true;
			sbtnToggleOptions.Enabled = true;
			memoEditCriteria.Lines = myFormHelper.Criteria.ReadableTextArray;

			// The log entry carries the readable criteria text as its detail.
			Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(ProfitLossOfDocumentString.InquiredProfitLossOfDocument, myUserAuthentication.LoginUserID), myFormHelper.Criteria.ReadableText);

            Cursor.Current = LastCursor;
		}

		private void sbtnClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void colEditSortBy_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Changing the advanced sort combo updates Criteria and re-sorts the grid at once,
			// using the same DocNo/DocDate rule as the inquiry.
			myFormHelper.Criteria.SortBy = (ProfitLossOfDocumentSortByOption)colEditSortBy.SelectedIndex;
			if (colEditSortBy.SelectedIndex == 0)
			{
				gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.Ascending;
				gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.None;
			}
			else
			{
				gvbalance.Columns["DocNo"].SortOrder = ColumnSortOrder.None;
				gvbalance.Columns["DocDate"].SortOrder = ColumnSortOrder.Ascending;
			}
		}

		private void barDesignReport_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Group and sort are refreshed into Criteria so the designer sees the current combo
			// choices.
			GetGroupSortCriteria();
			myFormHelper.DesignReport();
		}

		private void barReportOptions_ItemClick(object sender, ItemClickEventArgs e)
		{
			// The options dialog edits the helper's ReportOption in place, and the result is saved
			// right after it closes.
			FormBasicReportOption.ShowReportOption(myFormHelper.ReportOption);
			myFormHelper.SaveReportOption();
		}

		private void FormProfitLossOfDocument_KeyDown(object sender, KeyEventArgs e)
		{
			// F9 runs the inquiry, F8 previews, F7 prints and F6 toggles options. Each key works
			// only while its button is enabled.
			if (e.KeyCode == Keys.F9)
			{
				if (sbtnInquiry.Enabled)
				{
					this.sbtnInquiry.PerformClick();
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
					this.printButton1.PerformClick();
				}
			}
			else if (e.KeyCode == Keys.F6)
			{
				if (this.sbtnToggleOptions.Enabled)
				{
					this.sbtnToggleOptions.PerformClick();
				}
			}
		}

		private void previewButton1_Preview(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			// With nothing bound yet, the inquiry runs first. If it failed validation,
			// myFailToInquiry is still true and the preview stops.
			if (this.gctrReport.DataSource == null)
			{
				this.sbtnInquiry.PerformClick();
			}

			// Preview also needs the preview access right, checked against this form.
			if (myFailToInquiry || !this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_REPORT_PROFIT_LOSS_PREVIEW", this))
			{
				return;
			}

            Cursor LastCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The finally block restores the cursor even if building or showing the report throws.
            try
            {
                GetGroupSortCriteria();
                // The print and export right names travel with the report, along with the readable
                // criteria text.
                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(ProfitLossOfDocumentString.ProfitLossOfDocumentReport), 
                    "INV_SALES_REPORT_PROFIT_LOSS_PRINT",
                    "INV_SALES_REPORT_PROFIT_LOSS_EXPORT",
                    myFormHelper.Criteria.ReadableText);
                ReportTool.PreviewReport(
					"Profit & Loss Of Document",
					myFormHelper.GetReportDesignerDataSource(),
					myDBSetting,
					e.DefaultReport,
					false,
					myFormHelper.ReportOption,
                    reportInfo);
            }
            finally
            {
                Cursor.Current = LastCursor;
            }
		}

		private void printButton1_Print(object sender, CYDETOR.TelroNex.Controls.PrintEventArgs e)
		{
			// Printing follows the same pattern as preview: run the inquiry if nothing is bound,
			// then stop on a failed inquiry.
			if (this.gctrReport.DataSource == null)
			{
				this.sbtnInquiry.PerformClick();
			}

			// Printing needs the print access right.
			if (myFailToInquiry || !this.myUserAuthentication.AccessRight.IsAccessible("INV_SALES_REPORT_PROFIT_LOSS_PRINT", this))
			{
				return;
			}

            Cursor LastCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The cursor is restored in finally whether or not printing succeeds.
            try
            {
                GetGroupSortCriteria();
                ReportInfo reportInfo = new ReportInfo(
                    Localizer.GetString(ProfitLossOfDocumentString.ProfitLossOfDocumentReport), 
                    "INV_SALES_REPORT_PROFIT_LOSS_PRINT",
                    "INV_SALES_REPORT_PROFIT_LOSS_EXPORT",
                    myFormHelper.Criteria.ReadableText);
                ReportTool.PrintReport(
					"Profit & Loss Of Document",
					myFormHelper.GetReportDesignerDataSource(),
					myDBSetting,
					e.DefaultReport,
					myFormHelper.ReportOption,
                    reportInfo);
            }
            finally
            {
                Cursor.Current = LastCursor;
            }
		}

		private void barbtnViewSourceDocument_ItemClick(object sender, ItemClickEventArgs e)
		{
			this.GoToDocument();
		}

		private void barbtnAdvancedFilter_ItemClick(object sender, ItemClickEventArgs e)
		{
			// Switching to basic copies the advanced panel's choices and dates into the basic
			// controls and repoints the active date pair. It also saves the cancelled option and
			// document types into Criteria.
			if (myFormHelper.Criteria.AdvancedOptions)
			{
				barbtnAdvancedFilter.Caption = Localizer.GetString(ProfitLossOfDocumentStringId.Code_AdvancedOptions);
				this.pnCriteriaBasic.Visible = true;
				this.panelCriteria.Visible = false;
				myFormHelper.Criteria.AdvancedOptions = false;
				// The basic debtor selector is rebound to the shared DebtorFilter so it reflects
				// any change made in the advanced panel.
				ucDebtorSelector2.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter);
				this.colEditGroupBy2.SelectedIndex = this.colEditGroupBy.SelectedIndex;
				this.colEditSortBy2.SelectedIndex = this.colEditSortBy.SelectedIndex;
				this.chkedtShowCriteria2.Checked = this.chkedtShowCriteria.Checked;
				this.chkedtShowDetail2.Checked = this.chkedtShowDetail.Checked;
				this.dateEditFrom2.DateTime = dateEditFrom.DateTime;
				this.dateEditTo2.DateTime = dateEditTo.DateTime;
				myFromDateEdit = dateEditFrom2;
				myToDateEdit = dateEditTo2;

				myFormHelper.Criteria.IsPrintCancelled = (CancelledDocumentOption)cbCancelledOption.SelectedIndex;
				myFormHelper.Criteria.IncludeInvoice = chkedtIV.Checked;
				myFormHelper.Criteria.IncludeCashSale = chkedtCS.Checked;
				myFormHelper.Criteria.IncludeDebitNote = chkedtDN.Checked;
				myFormHelper.Criteria.IncludeCreditNote = chkedtCN.Checked;
				myFormHelper.Criteria.IncludePOS = chkedtPOS.Checked;
			}
			else
			{
				// Switching to advanced runs SetModuleFeature, then rebinds every selector to its
				// Criteria filter.
				barbtnAdvancedFilter.Caption = Localizer.GetString(ProfitLossOfDocumentStringId.Code_BasicOptions);
				this.pnCriteriaBasic.Visible = false;
				this.panelCriteria.Visible = true;
				myFormHelper.Criteria.AdvancedOptions = true;

				SetModuleFeature();

				// Rebinding lets the advanced debtor selector pick up changes made through the
				// basic selector, since both share DebtorFilter.
				ucDebtorSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorFilter);
				ucSalesAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.SalesAgentFilter);
				ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
				ucDebtorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebtorTypeFilter);
				ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);
				ucProjectSelector1.Initialize(myDBSetting, myFormHelper.Criteria.ProjectNoFilter);
				ucDepartmentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DepartmentNoFilter);
				ucInvoiceSelector1.Initialize(myDBSetting, myFormHelper.Criteria.InvoiceFilter);
				ucCashSaleSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CashSaleFilter);
				ucDebitNoteSelector1.Initialize(myDBSetting, myFormHelper.Criteria.DebitNoteFilter);
				ucCreditNoteSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditNoteFilter);
				// The POS selector is rebound only when the POS tables are installed, as at
				// startup.
				if (myIsPOSTableInstalled)
				{
					ucPosDocNoSelector1.Initialize(myDBSetting, myFormHelper.Criteria.POSFilter);
				}

				// The basic panel's group, sort, show options and dates are copied back. The
				// active date pair then points at the advanced edits again.
				this.colEditGroupBy.SelectedIndex = this.colEditGroupBy2.SelectedIndex;
				this.colEditSortBy.SelectedIndex = this.colEditSortBy2.SelectedIndex;
				this.chkedtShowCriteria.Checked = this.chkedtShowCriteria2.Checked;
				this.chkedtShowDetail.Checked = this.chkedtShowDetail2.Checked;
				this.dateEditFrom.DateTime = dateEditFrom2.DateTime;
				this.dateEditTo.DateTime = dateEditTo2.DateTime;
				myFromDateEdit = dateEditFrom;
				myToDateEdit = dateEditTo;
			}
		}
	}
}
