/*
 * Runs the debtor statement inquiry screen: criteria and report options are loaded from saved
 * settings into the form's controls, read back into the same criteria object when the user
 * inquires, and passed to DebtorStatement.Inquire, whose ResultDataTable is bound to a
 * master-detail grid. myCriteria is the shared state, and its AdvancedOptions flag decides which
 * of two parallel control sets is used: the plain controls for advanced mode, the controls ending
 * in 2 for basic mode. The constructor's order matters, because the load step must create
 * myCriteria before the control and settings initializers read it. After each inquiry that returns
 * data, the grid, panels and results are handed to a script hook named OnFormInquiry.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.Collections.Generic;
using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.Application;
using CYDETOR.TelroNex.Scripting;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;

#endregion

namespace CYDETOR.TelroNex.ARAP.DebtorStatement{
	[SingleInstanceThreadForm]
	public partial class FormDebtorStatement : DevExpress.XtraEditors.XtraForm{
		/// <summary>
		/// Fills the option combos before InitializeSettings sets their SelectedIndex, and loads
		/// the criteria before any step that reads myCriteria.
		/// </summary>
		public FormDebtorStatement(DBSetting dbSetting){
			InitializeComponent();
			System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

			// The script object created here is the one whose OnFormInquiry method is called after
			// each inquiry that returns data.
			myScriptObject = ScriptManager.CreateObject(dbSetting, "DebtorStatementReport");

            // Combo positions are later converted to and from enum values by casting, so item
            // order must match the order of enum values. For example, SortBy value 2 selects the
            // third item.
            cbZeroBalance.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(StatementZeroBalanceMethod)));
            cbSortBy.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption2)));
            cbSortBy2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorSortByOption2)));
            cbStatementType.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorStatementStringID)));
            cbStatementType2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(DebtorStatementStringID)));
            cbNormalKnockOff.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(NormalKnockOffStringID)));
            cbNormalKnockOff2.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(NormalKnockOffStringID)));

			myDBSetting = dbSetting;
			myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
			myInSearch = false;
			myDebtorStatement = DebtorStatement.Create(myDBSetting);
			myReport = new DebtorStatementReport(myDebtorStatement, myDBSetting);
			// Must run before InitializeUserControls and InitializeSettings, which dereference
			// myCriteria. Afterward myCriteria and myReportOption are never null.
			LoadCriteriaReportOptionFromDisk();
			EnablingOthersGroup();

			sbtnPreview.ReportType = "Debtor Statement";
			sbtnPreview.SetDBSetting(myDBSetting);
			sbtnPrint.ReportType = "Debtor Statement";
			sbtnPrint.SetDBSetting(myDBSetting);
			// The default range runs from the first of the current month to today. If today is the
			// 17th, the range is the 1st through the 17th. Both the advanced and basic date editor
			// pairs get the same defaults.
			dateEditFrom.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			dateEditFrom2.DateTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
			dateEditTo.DateTime = DateTime.Now.Date;
			dateEditTo2.DateTime = DateTime.Now.Date;
		
			// Stays off until the inquiry handler binds results and enables it.
			barBtnDesignReport.Enabled = false;

			// Initialize UserControls
			InitializeUserControls();

			// Initialize Settings
			InitializeSettings();
			
			// Initialize FormControl
			InitializeFormControl();
			// One layout customizer per grid view, all keyed by the form's Name; the instances are
			// not kept in fields.
			new CustomizeGridLayout(myDBSetting, Name, gvDebtor);
			new CustomizeGridLayout(myDBSetting, Name, gvStatement);
			new CustomizeGridLayout(myDBSetting, Name, gvKnockOff);
			new CustomizeGridLayout(myDBSetting, Name, gvAgingMaster);
			new CustomizeGridLayout(myDBSetting, Name, gvAgingDetail);
			new CustomizeGridLayout(myDBSetting, Name, gvPDCPayment);
			new CustomizeGridLayout(myDBSetting, Name, gvPDCRefund);	
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearance(gvDebtor);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvStatement);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvKnockOff);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvAgingMaster);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvAgingDetail);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCPayment);
			CYDETOR.TelroNex.XtraUtils.GridViewUtils.SetEvenOddRowAppearanceForDetailView(gvPDCRefund);	
			// A single helper instance is shared by all seven grid views.
			myMouseDownHelper=new CYDETOR.XtraUtils.MouseDownHelper();
			myMouseDownHelper.Init(gvDebtor);
			myMouseDownHelper.Init(gvStatement);
			myMouseDownHelper.Init(gvKnockOff);
			myMouseDownHelper.Init(gvAgingMaster);
			myMouseDownHelper.Init(gvAgingDetail);
			myMouseDownHelper.Init(gvPDCPayment);
			myMouseDownHelper.Init(gvPDCRefund);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvDebtor);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvStatement);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvKnockOff);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvAgingMaster);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvAgingDetail);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvPDCPayment);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(gvPDCRefund);
			
			// Runs once now, then again through the listener whenever access rights change; the
			// form is passed along with the listener.
			RefreshDesignReport();
			myUserAuthentication.AccessRight.AddListener(new CYDETOR.TelroNex.Authentication.AccessRightListenerDelegate(RefreshDesignReport), this);
			
			// the following code ensures that the UI is within supported date range
			CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(Controls);

			Help.HelpProvider.SetHelpTopic(panelHeader1, "Debtor_Statement_Report.htm");
			// Records in the activity log that the logged-in user opened this window.
			Activity.Log(myDBSetting, AuditTrailTopic.Report, 0, 0, Localizer.GetString(ARAPStringId.OpenedDebtorStatementWindow, myUserAuthentication.LoginUserID), "");
		}
		/// <summary>
		/// Shows only the panel for the saved mode, and sets the switch button's caption to offer
		/// the other mode.
		/// </summary>
		private void InitializeUserControls(){
			if(!myCriteria.AdvancedOptions){
				barbtnSwitchOptions.Caption=Localizer.GetString(ARAPStringId.Code_SwitchToAdvancedOptions);
				pnAdvancedCriteria.Visible=false;
				pnBasicCriteria.Visible=true;
			}
			else{
				barbtnSwitchOptions.Caption=Localizer.GetString(ARAPStringId.Code_SwitchToBasicOptions);
				pnAdvancedCriteria.Visible=true;
				pnBasicCriteria.Visible=false;
			}
			// Both debtor selectors get the same DebtorFilter object, so choices made in either
			// panel change the same criteria.
			ucDebtorSelector1.Initialize(myDBSetting, myCriteria.DebtorFilter, true, false);
			ucDebtorSelector2.Initialize(myDBSetting, myCriteria.DebtorFilter, true, false);
			ucSalesAgentSelector1.Initialize(myDBSetting, myCriteria.SalesAgentFilter);
			ucAreaSelector1.Initialize(myDBSetting, myCriteria.AreaFilter);
			ucCurrencySelector1.Initialize(myDBSetting, myCriteria.CurrencyFilter);
			ucDebtorTypeSelector1.Initialize(myDBSetting, myCriteria.DebtorTypeFilter);
			ucLocalCurrency1.Initialize(myDBSetting, true);
		}
		/// <summary>
		/// Copies myCriteria into the controls; SaveCriteria and SaveReportCriteria do the reverse.
		/// </summary>
		private void InitializeSettings(){
			cbZeroBalance.SelectedIndex=(int)myCriteria.ZeroBalanceMethod;
			chkedtIncludeZeroAmount.Checked=myCriteria.IsIncludeZeroAmountTransaction;
			chkedtShowPaidTransaction.Checked=myCriteria.ShowPaidTransaction;
			chkedtShowGroupCompany.Checked=myCriteria.ShowGroupCompany;
			chkedtShowSubCompany.Checked=myCriteria.ShowSubCompany;
			// Without the multi-currency module, local-currency display is forced off and the
			// currency filter reset to all items, so a saved currency restriction cannot narrow
			// the inquiry.
			if(LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable){
				chkedtShowLocalCurrency.Checked=myCriteria.ShowInLocalCurrency;
			}
			else{
				chkedtShowLocalCurrency.Checked=false;
				myCriteria.CurrencyFilter.Type=SearchFilter.FilterType.AllItems;
			}
			// Statement type, knock-off choice, sort and show-criteria are set only on the active
			// mode's controls; the other set keeps its designer defaults.
			if(myCriteria.AdvancedOptions){
				cbStatementType.SelectedIndex=(int)myCriteria.StatementType;
				// Index 0 means a normal statement and index 1 means knock-off; SaveCriteria maps
				// the index back the same way.
				if(myCriteria.IsNormalStatement){
					cbNormalKnockOff.SelectedIndex=0;
				}
				else{
					cbNormalKnockOff.SelectedIndex=1;
				}
				cbSortBy.SelectedIndex=(int)myCriteria.SortBy;
				chkedtShowCriteria.Checked=myCriteria.ShowCriteria;
			}
			else{
				cbStatementType2.SelectedIndex=(int)myCriteria.StatementType;
				if(myCriteria.IsNormalStatement){
					cbNormalKnockOff2.SelectedIndex=0;
				}
				else{
					cbNormalKnockOff2.SelectedIndex=1;
				}
				cbSortBy2.SelectedIndex=(int)myCriteria.SortBy;
				chkedtShowCriteria2.Checked=myCriteria.ShowCriteria;
			}
		}
		/// <summary>
		/// Any failure while reading or casting a saved file is swallowed and fresh defaults are
		/// used instead, so a missing or unreadable file never stops the form from opening.
		/// </summary>
		private void LoadCriteriaReportOptionFromDisk(){
			try{
				myCriteria=(InternalDebtorStatementCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "DebtorStatementCriteria.setting");
			}catch(Exception){}

			if(myCriteria==null){
				myCriteria=new InternalDebtorStatementCriteria(myDBSetting);
			}
			else{
				// A loaded criteria object is given the current dbSetting, so it works against the
				// connection this form was opened with.
				myCriteria.DBSetting=myDBSetting;
			}
			
			try{
				// Report options are stored as a user setting with no dbSetting, unlike the
				// criteria.
				myReportOption=(BasicReportOption)PersistenceUtil.LoadUserSetting("DebtorStatementReportOption.setting");
			}catch(Exception){}
			
			if(myReportOption==null){
				myReportOption=new BasicReportOption();
			}
		}
		/// <summary>
		/// The file name must match the one used when loading, or saved criteria will not be found
		/// on the next open.
		/// </summary>
		public void SaveCriteriaToDisk(){
			PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "DebtorStatementCriteria.setting");
		}
		/// <summary>
		/// The file name must match the one used when loading report options.
		/// </summary>
		public void SaveReportOptionToDisk(){
			PersistenceUtil.SaveUserSetting(myReportOption, "DebtorStatementReportOption.setting");
		}
		/// <summary>
		/// Registers each result field name with a format category, Currency or Date; InitControls
		/// then applies the registrations to the form's controls.
		/// </summary>
		private void InitializeFormControl(){
			FormControlUtil formControlUtil=new FormControlUtil(myDBSetting, false);
			
			formControlUtil.AddField("Balance", "Currency");
			formControlUtil.AddField("Debit", "Currency");
			formControlUtil.AddField("Credit", "Currency");
			formControlUtil.AddField("LocalBalance", "Currency");
			formControlUtil.AddField("TotalOverDue", "Currency");
			formControlUtil.AddField("LocalTotalOverDue", "Currency");
			formControlUtil.AddField("LocalDebit", "Currency");
			formControlUtil.AddField("LocalCredit", "Currency");
			formControlUtil.AddField("CreditLimit", "Currency");
			formControlUtil.AddField("OverdueLimit", "Currency");
			formControlUtil.AddField("DocDate", "Date");
			formControlUtil.AddField("DueDate", "Date");
			formControlUtil.AddField("AgingDate", "Date");
			formControlUtil.AddField("Amount", "Currency");
			formControlUtil.AddField("PaymentAmt", "Currency");
			formControlUtil.AddField("ExpiryDate", "Date");
			//include credit limit info
			formControlUtil.AddField("Outstanding", "Currency");
			formControlUtil.AddField("MTDPay", "Currency");
			formControlUtil.AddField("PDCheque", "Currency");
			formControlUtil.AddField("MTDSPA", "Currency");
			formControlUtil.AddField("YTDSPA", "Currency");
			formControlUtil.AddField("LastPayDate", "Date");
			formControlUtil.AddField("LastPayAmount", "Currency");			
			formControlUtil.AddField("LastPayLocalAmount", "Currency");
			//include aging info
			formControlUtil.AddField("Aging0", "Currency");
			formControlUtil.AddField("Aging1", "Currency");
			formControlUtil.AddField("Aging2", "Currency");
			formControlUtil.AddField("Aging3", "Currency");
			formControlUtil.AddField("Aging4", "Currency");
			formControlUtil.AddField("Aging5", "Currency");
			formControlUtil.AddField("Aging6", "Currency");
			formControlUtil.AddField("Aging7", "Currency");
			formControlUtil.AddField("Aging8", "Currency");
			formControlUtil.AddField("Aging9", "Currency");
			formControlUtil.AddField("Aging10", "Currency");
			formControlUtil.AddField("Aging11", "Currency");
			formControlUtil.AddField("Aging12", "Currency");
			formControlUtil.AddField("Aging13", "Currency");
			formControlUtil.AddField("Aging14", "Currency");
			formControlUtil.AddField("Aging15", "Currency");
			formControlUtil.AddField("Aging16", "Currency");
			formControlUtil.AddField("Aging17", "Currency");
			formControlUtil.AddField("Aging18", "Currency");
			formControlUtil.AddField("Aging19", "Currency");
			formControlUtil.AddField("Aging20", "Currency");
			formControlUtil.AddField("Aging21", "Currency");
			formControlUtil.AddField("Aging22", "Currency");
			formControlUtil.AddField("Aging23", "Currency");
			formControlUtil.AddField("Aging0AndOver", "Currency");
			formControlUtil.AddField("Aging1AndOver", "Currency");
			formControlUtil.AddField("Aging2AndOver", "Currency");
			formControlUtil.AddField("Aging3AndOver", "Currency");
			formControlUtil.AddField("Aging4AndOver", "Currency");
			formControlUtil.AddField("Aging5AndOver", "Currency");
			formControlUtil.AddField("Aging6AndOver", "Currency");
			formControlUtil.AddField("Aging7AndOver", "Currency");
			formControlUtil.AddField("Aging8AndOver", "Currency");
			formControlUtil.AddField("Aging9AndOver", "Currency");
			formControlUtil.AddField("Aging10AndOver", "Currency");
			formControlUtil.AddField("Aging11AndOver", "Currency");
			formControlUtil.AddField("Aging12AndOver", "Currency");
			formControlUtil.AddField("Aging13AndOver", "Currency");
			formControlUtil.AddField("Aging14AndOver", "Currency");
			formControlUtil.AddField("Aging15AndOver", "Currency");
			formControlUtil.AddField("Aging16AndOver", "Currency");
			formControlUtil.AddField("Aging17AndOver", "Currency");
			formControlUtil.AddField("Aging18AndOver", "Currency");
			formControlUtil.AddField("Aging19AndOver", "Currency");
			formControlUtil.AddField("Aging20AndOver", "Currency");
			formControlUtil.AddField("Aging21AndOver", "Currency");
			formControlUtil.AddField("Aging22AndOver", "Currency");
			formControlUtil.AddField("Aging23AndOver", "Currency");
			
			// Month-named aging buckets, one per calendar month.
			formControlUtil.AddField("AgingJan", "Currency");
			formControlUtil.AddField("AgingFeb", "Currency");
			formControlUtil.AddField("AgingMar", "Currency");
			formControlUtil.AddField("AgingApr", "Currency");
			formControlUtil.AddField("AgingMay", "Currency");
			formControlUtil.AddField("AgingJun", "Currency");
			formControlUtil.AddField("AgingJul", "Currency");
			formControlUtil.AddField("AgingAug", "Currency");
			formControlUtil.AddField("AgingSep", "Currency");
			formControlUtil.AddField("AgingOct", "Currency");
			formControlUtil.AddField("AgingNov", "Currency");
			formControlUtil.AddField("AgingDec", "Currency");

			formControlUtil.InitControls(this);
		}
		#region Event Handling
		/// <summary>
		/// Shows or hides only the active mode's criteria panel, and sets the button text to the
		/// action the next click will take.
		/// </summary>
		private void sbtnToggleOption_Click(object sender, System.EventArgs e){
			if(myCriteria.AdvancedOptions){
				pnAdvancedCriteria.Visible=!pnAdvancedCriteria.Visible;
				if(pnAdvancedCriteria.Visible){
					sbtnToggleOptions.Text=Localizer.GetString(ARAPStringId.Code_HideOptions);
				}
				else{
					sbtnToggleOptions.Text=Localizer.GetString(ARAPStringId.Code_ShowOptions);
				}
			}
			else{
				pnBasicCriteria.Visible=!pnBasicCriteria.Visible;
				if(pnBasicCriteria.Visible){
					sbtnToggleOptions.Text=Localizer.GetString(ARAPStringId.Code_HideOptions);
				}
				else{
					sbtnToggleOptions.Text=Localizer.GetString(ARAPStringId.Code_ShowOptions);
				}
			}
		}
		private void gvReport_Layout(object sender, System.EventArgs e){
			ToggleGridButtons();
		}
		/// <summary>
		/// The toggle button is enabled only when the debtor view shows its group panel and the
		/// grid has a data source.
		/// </summary>
		private void ToggleGridButtons(){
			sbtnToggleOptions.Enabled=gvDebtor.OptionsView.ShowGroupPanel && gctrReport.DataSource!=null;
		}
        private void chkedtShowGroupCompany_CheckedChanged(object sender, EventArgs e) {
			EnablingOthersGroup();
		}	
		/// <summary>
		/// Sub-company depends on group company: unchecking group company also clears sub-company,
		/// so SaveCriteria cannot store ShowSubCompany true with ShowGroupCompany false. The
		/// local-currency selector is visible only while its checkbox is checked.
		/// </summary>
		private void EnablingOthersGroup() {
			if (chkedtShowGroupCompany.Checked) {
				chkedtShowSubCompany.Enabled=true;
			}
			else{
				chkedtShowSubCompany.Enabled=false;
				chkedtShowSubCompany.Checked = false;
			}
			if (chkedtShowLocalCurrency.Checked) {
				ucLocalCurrency1.Visible=true;
			}
			else{
				ucLocalCurrency1.Visible=false;
			}			
		}
		private void chkedtShowLocalCurrency_CheckedChanged(object sender, EventArgs e) {
			EnablingOthersGroup();
		}
		#endregion
		/// <summary>
		/// In basic mode the basic date editors are copied into the advanced pair first, so
		/// validation and SaveCriteria read only dateEditFrom and dateEditTo. Each validation error
		/// puts focus on the editor the user can actually see.
		/// </summary>
		private void sbtnInquiry_Click(object sender, System.EventArgs e){
			if(!myCriteria.AdvancedOptions){
				this.dateEditFrom.EditValue=this.dateEditFrom2.EditValue;
				this.dateEditTo.EditValue=this.dateEditTo2.EditValue;
			}
			if(dateEditFrom.EditValue==null || dateEditFrom.EditValue==DBNull.Value){
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetDateRangeFrom));
				if(myCriteria.AdvancedOptions){
					dateEditFrom.Focus();
				}else{
					dateEditFrom2.Focus();
				}			
				return;
			}
			if(dateEditTo.EditValue==null || dateEditTo.EditValue==DBNull.Value){
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_SetDateRangeTo));
				if(myCriteria.AdvancedOptions){
					dateEditTo.Focus();
				}else{
					dateEditTo2.Focus();
				}
				return;
			}
			// Only a from-date later than the to-date is rejected; equal dates give a one-day
			// range.
			if(dateEditFrom.DateTime>dateEditTo.DateTime){
				AppMessage.ShowErrorMessage(this, Localizer.GetString(ARAPStringId.ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate));
				if(myCriteria.AdvancedOptions){
					dateEditFrom.Focus();
				}else{
					dateEditFrom2.Focus();
				}
				return;
			}
			// The previous cursor is restored and myInSearch cleared in the finally block, even
			// when the inquiry fails.
			Cursor tempCursor=Cursor.Current;
			Cursor.Current=Cursors.WaitCursor;
			myInSearch=true;
			try{
				// Controls are copied into myCriteria before Inquire so the query uses what is on
				// screen.
				SaveCriteria();
				try{
					myDebtorStatement.Inquire(myCriteria, ucLocalCurrency1.dtblCurrency);
				}catch(DataAccessException DAEx){
					AppMessage.ShowErrorMessage(this, DAEx.Message);
					return;
				}

				// The level tree is cleared and rebuilt on every inquiry so repeated inquiries do
				// not add duplicate nodes. Node names must match the relation names in the result
				// data: statement with knock-off under it, PDC payment, PDC refund, and aging
				// master with aging detail under it.
				gctrReport.DataSource=myDebtorStatement.ResultDataTable;

				gctrReport.LevelTree.Nodes.Clear();
				gctrReport.LevelTree.Nodes.Add("MasterDetailRelation", gvStatement);
				gctrReport.LevelTree.Nodes["MasterDetailRelation"].Nodes.Add("DetailSubdetailRelation", gvKnockOff);
				gctrReport.LevelTree.Nodes.Add("MasterPDCPaymentRelation", gvPDCPayment);
				gctrReport.LevelTree.Nodes.Add("MasterPDCRefundRelation", gvPDCRefund);
				gctrReport.LevelTree.Nodes.Add("MasterAgingMasterRelation", gvAgingMaster);
				gctrReport.LevelTree.Nodes["MasterAgingMasterRelation"].Nodes.Add("MasterAgingDetailRelation", gvAgingDetail);

				gvStatement.ViewCaption=Localizer.GetString(ARAPStringId.Code_Detail);
				gvPDCPayment.ViewCaption=Localizer.GetString(ARAPStringId.Code_PaymentPDC);
				gvPDCRefund.ViewCaption=Localizer.GetString(ARAPStringId.Code_RefundPDC);
				gvAgingMaster.ViewCaption=Localizer.GetString(ARAPStringId.Code_Aging);
				gvAgingDetail.ViewCaption=Localizer.GetString(ARAPStringId.Code_AgingDetail);
				// Default sorting: debtors by account number; detail rows by document date, then
				// type, then number.
				colAccNo.SortOrder=DevExpress.Data.ColumnSortOrder.Ascending;
				colDocDate1.SortOrder=DevExpress.Data.ColumnSortOrder.Ascending;
				colDocDate2.SortOrder=DevExpress.Data.ColumnSortOrder.Ascending;
				colDocType1.SortOrder=DevExpress.Data.ColumnSortOrder.Ascending;
				colDocType2.SortOrder=DevExpress.Data.ColumnSortOrder.Ascending;
				colDocNo1.SortOrder=DevExpress.Data.ColumnSortOrder.Ascending;
				colDocNo2.SortOrder=DevExpress.Data.ColumnSortOrder.Ascending;
				
				SortMaster();

				FormatZeroCurrencyfield();
				SetAgingMonths();
				// Each foreign-currency column swaps with its local counterpart at the same
				// position, and VisibleIndex -1 hides a column. For example, when checked,
				// colBalance is hidden and colLocalBalance takes position 6; when unchecked the
				// two trade places.
				if (chkedtShowLocalCurrency.Checked) {
					colCurrencyCode.VisibleIndex=-1;
					colLocalCurrencyCode.VisibleIndex=5;

					colBalance.VisibleIndex=-1;
					colLocalBalance.VisibleIndex=6;
					
					colDebit1.VisibleIndex=-1;
					colLocalDebit1.VisibleIndex=6;

					colCredit1.VisibleIndex=-1;
					colLocalCredit1.VisibleIndex=7;

					colBalance1.VisibleIndex=-1;
					colLocalBalance1.VisibleIndex=8;

					colDebit2.VisibleIndex=-1;
					colLocalDebit2.VisibleIndex=5;

					colCredit2.VisibleIndex=-1;
					colLocalCredit2.VisibleIndex=6;

					colBalance2.VisibleIndex=-1;
					colLocalBalance2.VisibleIndex=7;
				}
				else{
					colCurrencyCode.VisibleIndex=5;
					colLocalCurrencyCode.VisibleIndex=-1;

					colBalance.VisibleIndex=6;
					colLocalBalance.VisibleIndex=-1;
					
					colDebit1.VisibleIndex=6;
					colLocalDebit1.VisibleIndex=-1;

					colCredit1.VisibleIndex=7;
					colLocalCredit1.VisibleIndex=-1;

					colBalance1.VisibleIndex=8;
					colLocalBalance1.VisibleIndex=-1;

					colDebit2.VisibleIndex=5;
					colLocalDebit2.VisibleIndex=-1;

					colCredit2.VisibleIndex=6;
					colLocalCredit2.VisibleIndex=-1;

					colBalance2.VisibleIndex=7;
					colLocalBalance2.VisibleIndex=-1;
				}
				// Report design becomes available only once results are bound, and the criteria
				// memo shows the readable form of the criteria just used.
				barBtnDesignReport.Enabled=true;
				memoEditCriteria.Lines=myCriteria.ReadableTextArray;
			}
			finally{
				// An inquiry log entry is written on every attempt, including one that ended in a
				// data access error, along with the readable criteria.
				Activity.Log(myDBSetting, AuditTrailTopic.Report, 0, 0, Localizer.GetString(ARAPStringId.InquiredDebtorStatement, myUserAuthentication.LoginUserID), myCriteria.ReadableText);
				Cursor.Current=tempCursor;
				myInSearch=false;
			}
			sbtnToggleOptions.Enabled=true;
			
			// Passes the panels, grid, form, result table and statement object to the script's
			// OnFormInquiry method, so a script can adjust the screen after the built-in setup is
			// done.
			FormInquiryEventArgs args = new FormInquiryEventArgs(this.pnAdvancedCriteria, this.pnBasicCriteria, this.panelBottom, this.tabControl1, this.gctrReport, this, myDebtorStatement.ResultDataTable, myDebtorStatement);
            myScriptObject.RunMethod("OnFormInquiry", new Type[] { args.GetType() }, args); 

		}
		/// <summary>
		/// Reads the controls back into myCriteria. Mode-independent options and dates come from
		/// fixed controls, while statement type and knock-off come from the active mode's set.
		/// </summary>
		private void SaveCriteria(){
			myCriteria.ZeroBalanceMethod=(StatementZeroBalanceMethod)cbZeroBalance.SelectedIndex;
			myCriteria.IsIncludeZeroAmountTransaction=chkedtIncludeZeroAmount.Checked;
			myCriteria.ShowPaidTransaction=chkedtShowPaidTransaction.Checked;
			myCriteria.ShowGroupCompany=chkedtShowGroupCompany.Checked;
			myCriteria.ShowSubCompany=chkedtShowSubCompany.Checked;
			myCriteria.ShowInLocalCurrency=chkedtShowLocalCurrency.Checked;
			myCriteria.FromDate=dateEditFrom.DateTime;
			myCriteria.ToDate=dateEditTo.DateTime;
			// The local-currency selector's readable text is stored on the criteria alongside the
			// other settings.
			myCriteria.LocalCurrencyReadableTextArray=ucLocalCurrency1.ReadableTextArray;
			if(myCriteria.AdvancedOptions){
				myCriteria.StatementType=(DebtorStatementStringID)cbStatementType.SelectedIndex;
				if(cbNormalKnockOff.SelectedIndex==0){
					myCriteria.IsNormalStatement=true;
				}
				else{
					myCriteria.IsNormalStatement=false;
				}
				myCriteria.ZeroBalanceMethod=(StatementZeroBalanceMethod)cbZeroBalance.SelectedIndex;
			}
			else{
				myCriteria.StatementType=(DebtorStatementStringID)cbStatementType2.SelectedIndex;
				if(cbNormalKnockOff2.SelectedIndex==0){
					myCriteria.IsNormalStatement=true;
				}
				else{
					myCriteria.IsNormalStatement=false;
				}
			}
			SaveReportCriteria();
		}
		/// <summary>
		/// Sort order and show-criteria are read from the active mode's controls, mirroring
		/// InitializeSettings.
		/// </summary>
		private void SaveReportCriteria(){
			if(myCriteria.AdvancedOptions){
				myCriteria.SortBy=(DebtorSortByOption2)cbSortBy.SelectedIndex;
				myCriteria.ShowCriteria=chkedtShowCriteria.Checked;
			}
			else{
				myCriteria.SortBy=(DebtorSortByOption2)cbSortBy2.SelectedIndex;
				myCriteria.ShowCriteria=chkedtShowCriteria2.Checked;
			}
		}
	}
}
