/*
 * Shows receivable or payable aging for a single account in a master-detail grid, with drill-down
 * from a detail row to its source document. Initialize must run first: it stores the database
 * setting, sets field display formats, creates the GL and aging objects, registers the detail
 * levels and then calls Reload. Reload uses the GL object to class the account as creditor, debtor
 * or other, Inquire runs the matching aging query into the shared result table, and
 * OnDataSourceChanged relabels the columns, binds that table and expands the first master row.
 * Sorting the detail view rebuilds a running balance, and double-clicking a detail row opens the
 * document it refers to.
 */
using System;
using System.Text;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace CYDETOR.TelroNex.ARAP
{
	
	
	public partial class UCAging : DevExpress.XtraEditors.XtraUserControl
	{
		
		/// <summary>
		/// Assigned in Initialize and used by every query, the format setup and the document
		/// opener.
		/// </summary>
		private CYDETOR.Data.DBSetting myDBSetting;
		/// <summary>
		/// Set by each successful Reload and read later by GoToDocument, so drill-down follows the
		/// side (debtor or creditor) of the account last loaded.
		/// </summary>
		private CYDETOR.TelroNex.GL.AccountInquiry.AccountType myAccType;
		/// <summary>
		/// Account last requested; empty means none. Reload compares against it to skip repeat
		/// queries, and ToolTipInfo reads it.
		/// </summary>
		private string myAccNo = string.Empty;
		/// <summary>
		/// Left at the default DateTime until the first Reload; only its date part takes part in
		/// the repeat-query check.
		/// </summary>
		private DateTime myReportDate;
		
		private bool myIsInitialize = false;
		/// <summary>
		/// Filled by Inquire and bound by OnDataSourceChanged; null when the account is neither
		/// debtor nor creditor.
		/// </summary>
		private System.Data.DataTable myResultDataTable;
		
		/// <summary>
		/// Created in Initialize; Reload only reaches them after myIsInitialize is set, so they are
		/// never used before creation.
		/// </summary>
		private CYDETOR.TelroNex.GL.GL gl;
		private CYDETOR.TelroNex.ARAP.DebtorAging.DebtorAging arAging; 
		private CYDETOR.TelroNex.ARAP.CreditorAging.CreditorAging apAging;
		private CYDETOR.XtraUtils.MouseDownHelper myMouseDownHelper;
		
		
		
		/// <summary>
		/// Returns the localized no-account text unless an account is stored, in which case the
		/// text includes that account number.
		/// </summary>
		public string ToolTipInfo 
		{
			get 
			{ 
				string info = CYDETOR.Localization.Localizer.GetString(UCAgingLocalizedId.ShowMessage_NoAccNo);
				if (this.myAccNo.Length > 0)
				{
					info = CYDETOR.Localization.Localizer.GetString(UCAgingLocalizedId.ShowMessage_AccNo, myAccNo);
				}
				return info;
			}
		}
		
		/// <summary>
		/// Sorts the grid by document number, and hooks the mouse-down helper to both views because
		/// the detail double-click handler asks it whether the left button was used; a right click
		/// also selects the row under the cursor.
		/// </summary>
		public UCAging()
		{
			this.InitializeComponent();
			
			this.colDocNo.SortOrder = DevExpress.Data.ColumnSortOrder.Ascending;
				
			this.myMouseDownHelper = new CYDETOR.XtraUtils.MouseDownHelper();
			this.myMouseDownHelper.Init(this.gvMaster);
			this.myMouseDownHelper.Init(this.gvDetail);
			
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvMaster);
			CYDETOR.XtraUtils.GridViewUtils.EnableRightMouseDownAsRowSelect(this.gvDetail);
			
			this.myIsInitialize = false;
			this.myAccNo = string.Empty;
		}
		
		/// <summary>
		/// Shorthand that loads the account as at today with both company flags off.
		/// </summary>
		public void Initialize(CYDETOR.Data.DBSetting dbSetting, string accNo)
		{
			Initialize(dbSetting, accNo, DateTime.Now.Date, false, false);
		}
		
		public void Initialize(CYDETOR.Data.DBSetting dbSetting, string accNo, object reportDate, 
			bool isShowGroupCompany, bool isShowSubCompany)
		{
			myDBSetting = dbSetting;
			
			// Needs myDBSetting, so the assignment above must stay first.
			this.InitializeFormControl();
			
			gl = CYDETOR.TelroNex.GL.GL.Create(myDBSetting);
			arAging = CYDETOR.TelroNex.ARAP.DebtorAging.DebtorAging.Create(myDBSetting);
			apAging = CYDETOR.TelroNex.ARAP.CreditorAging.CreditorAging.Create(myDBSetting);
			
			// DevExpress picks the child view for each data relation by its name, so these keys
			// must equal the relation names in the bound result.
			this.gctrAging.LevelTree.Nodes.Clear();
			this.gctrAging.LevelTree.Nodes.Add("MasterDetailRelation", this.gvDetail);
			this.gctrAging.LevelTree.Nodes.Add("MasterPDCPaymentDetail", this.gvPDCPayment);
			
			this.gvDetail.ViewCaption = CYDETOR.Localization.Localizer.GetString(UCAgingLocalizedId.Detail);
			this.gvPDCPayment.ViewCaption = CYDETOR.Localization.Localizer.GetString(UCAgingLocalizedId.PaymentPDC);
			
			// Attaches layout customization to the master and detail views, keyed by this
			// control's Name.
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvMaster);
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvDetail);
			
			// Set before Reload because Reload returns at once while this flag is false.
			this.myIsInitialize = true;
			
			this.Reload(accNo, reportDate, isShowGroupCompany, isShowSubCompany, false);
		}
		
		public bool IsInitialize
		{
			get { return this.myIsInitialize; }
		}
		
		/// <summary>
		/// Clears the stored account so the next Reload of the same account queries again and
		/// ToolTipInfo shows the no-account text; the grid keeps its current rows.
		/// </summary>
		public void SetFilterToBlank()
		{
			this.myAccNo = string.Empty;
		}
		
		/// <summary>
		/// Shorthand for today's date, both company flags off and no forced re-query.
		/// </summary>
		public void Reload(string accNo)
		{
			this.Reload(accNo, DateTime.Now.Date, false, false, false);
		}
		
		public void Reload(string accNo, object reportDate, 
			bool isShowGroupCompany, bool isShowSubCompany, bool forceReInquiry)
		{
			// Calls made before Initialize are ignored without an error.
			if (!this.IsInitialize)
				return;
			
			// A null report date leaves the stored account, date and grid unchanged.
			if (reportDate == null) 
				return;
				
			DateTime newReportDate = CYDETOR.Data.Convert.ToDateTime(reportDate);
				
			// Skips the query when both the account and the calendar day match the last load; the
			// time of day is ignored. Two calls for the same account on the same day query once
			// unless forceReInquiry is true.
			if ((accNo == myAccNo) && 
				(this.myReportDate.Date == newReportDate.Date) && !forceReInquiry)
				return;
				
			// Stored before the query; if the query fails, the catch below clears the account so
			// that a retry is not skipped as a repeat.
			this.myAccNo = accNo;
			this.myReportDate = newReportDate;
			
			try 
			{
				// Creditor is tested before debtor, so an account that passed both tests would be
				// treated as a creditor.
				if (gl.IsCreditorAccNo(accNo))
					this.myAccType = CYDETOR.TelroNex.GL.AccountInquiry.AccountType.Creditor;
				else if (gl.IsDebtorAccNo(accNo))
					this.myAccType = CYDETOR.TelroNex.GL.AccountInquiry.AccountType.Debtor;
				else 
					this.myAccType = CYDETOR.TelroNex.GL.AccountInquiry.AccountType.Others;
					
				Inquire(accNo, newReportDate, isShowGroupCompany, isShowSubCompany, this.myAccType);
				
			}
			catch (CYDETOR.Data.DataAccessException ex) 
			{
				// Only data-access failures are reported here; any other exception reaches the
				// caller with the new account and date already stored.
				CYDETOR.Application.AppMessage.ShowErrorMessage(ex.Message);
				this.myAccNo = string.Empty;
				return;
			}			
					
			// Binding touches controls, so a call from another thread is marshalled to the
			// control's thread.
			if (this.InvokeRequired)
			{
				this.Invoke(new OnDataSourceChangedDelegate(this.OnDataSourceChanged), myResultDataTable, this.myAccType);
			}
			else
			{
				this.OnDataSourceChanged(myResultDataTable, this.myAccType);
			}
			
		}
		
		/// <summary>
		/// Columns are relabelled before binding so the new data lands under the right field names;
		/// BeginUpdate and EndUpdate make the expansion of master row 0 repaint once. A null table
		/// leaves the grid empty.
		/// </summary>
		private void OnDataSourceChanged(DataTable resultDataTable, CYDETOR.TelroNex.GL.AccountInquiry.AccountType accountType)
		{
			this.SetColumn(accountType);
			this.gctrAging.DataSource = resultDataTable;
			
			this.gvMaster.BeginUpdate();
			try 
			{
				this.gvMaster.SetMasterRowExpanded(0, true);
			}
			finally 
			{
				this.gvMaster.EndUpdate();
			}
		}
		
		/// <summary>
		/// Builds a criteria object filtered to a one-item list holding accNo, runs the debtor or
		/// creditor aging query and keeps its ResultDataTable; any other account type gives null.
		/// The grid is not rebound here, so a direct caller must bind the result itself.
		/// </summary>
		public void Inquire(string accNo, DateTime reportDate, 
			bool isShowGroupCompany, bool isShowSubCompany, 
			CYDETOR.TelroNex.GL.AccountInquiry.AccountType accType)
		{		
			if (accType == CYDETOR.TelroNex.GL.AccountInquiry.AccountType.Debtor)
			{
				CYDETOR.TelroNex.ARAP.DebtorAging.InternalDebtorAgingCriteria criteria = new CYDETOR.TelroNex.ARAP.DebtorAging.InternalDebtorAgingCriteria(myDBSetting);
				criteria.ReportDate = reportDate;
				criteria.DebtorFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.List;
				criteria.DebtorFilter.Add(accNo);
				arAging.Inquire(criteria, null, false);
				this.myResultDataTable = arAging.ResultDataTable;				
			}
			else if (accType == CYDETOR.TelroNex.GL.AccountInquiry.AccountType.Creditor)
			{
				CYDETOR.TelroNex.ARAP.CreditorAging.InternalCreditorAgingCriteria criteria = new CYDETOR.TelroNex.ARAP.CreditorAging.InternalCreditorAgingCriteria(myDBSetting);
				criteria.ReportDate = reportDate;
				criteria.CreditorFilter.Type = CYDETOR.TelroNex.SearchFilter.FilterType.List;
				criteria.CreditorFilter.Add(accNo);
				apAging.Inquire(criteria, null, false);
				this.myResultDataTable = apAging.ResultDataTable;				
			}
			else 
			{
				this.myResultDataTable = null;
			}
			
		}
		
		/// <summary>
		/// Points the shared columns at debtor or creditor field names and captions. For any other
		/// type nothing changes, so the columns keep the previous account's settings. colAccNo has
		/// only its caption changed, not its field.
		/// </summary>
		private void SetColumn(CYDETOR.TelroNex.GL.AccountInquiry.AccountType accType)
		{
			if (accType == CYDETOR.TelroNex.GL.AccountInquiry.AccountType.Debtor)
			{
				this.colAccNo.Caption = "Debtor Code";
				this.colAccNo2.Caption = "Debtor Code";
				this.colAccNo2.FieldName = "DebtorCode";
                
                this.colSalesAgent.Caption = "Sales Agent";
				this.colSalesAgent.FieldName = "SalesAgent";
                this.colSalesAgent1.Caption = "Sales Agent";
                this.colSalesAgent1.FieldName = "SalesAgent";
                
                this.colDebtorType.Caption = "Debtor Type";
                this.colDebtorType.FieldName = "DebtorType";
                
                this.colGroupAccNo.Caption = "GroupDebtorCode";
                this.colGroupAccNo.FieldName = "GroupDebtorCode";
                
                this.colAccNo3.Caption = "Debtor Code";
                this.colAccNo3.FieldName = "DebtorCode";
                
                this.colSalesAgent3.Caption = "Sales Agent";
                this.colSalesAgent3.FieldName = "SalesAgent";
			}
			else if (accType == CYDETOR.TelroNex.GL.AccountInquiry.AccountType.Creditor)
			{
				this.colAccNo.Caption = "Creditor Code";
				this.colAccNo2.Caption = "Creditor Code";
				this.colAccNo2.FieldName = "CreditorCode";
                
                this.colSalesAgent.Caption = "Purchase Agent";
				this.colSalesAgent.FieldName = "PurchaseAgent";
                this.colSalesAgent1.Caption = "Purchase Agent";
                this.colSalesAgent1.FieldName = "PurchaseAgent";
                
                this.colDebtorType.Caption = "Creditor Type";
                this.colDebtorType.FieldName = "CreditorType";
                
                this.colGroupAccNo.Caption = "GroupCreditorCode";
                this.colGroupAccNo.FieldName = "GroupCreditorCode";

                this.colAccNo3.Caption = "Creditor Code";
                this.colAccNo3.FieldName = "CreditorCode";
                
                this.colSalesAgent3.Caption = "Purchase Agent";
                this.colSalesAgent3.FieldName = "PurchaseAgent";
			}				
		}
		
		/// <summary>
		/// Registers a display format, currency or date, for each field name and then applies them
		/// to this control's editors. Aging0 to Aging23 are the single buckets and the AndOver
		/// fields their cumulative forms.
		/// </summary>
		private void InitializeFormControl()
		{
			CYDETOR.TelroNex.XtraUtils.FormControlUtil control = new TelroNex.XtraUtils.FormControlUtil(myDBSetting, false);
			control.AddField("Balance", "Currency");
			control.AddField("DocDate", "Date");
            control.AddField("DocDate2", "Date");
			control.AddField("DueDate", "Date");
			control.AddField("AgingDate", "Date");
			control.AddField("TotalOverDue", "Currency");
			control.AddField("CreditLimit", "Currency");
			control.AddField("OverdueLimit", "Currency");
			control.AddField("ExpiryDate", "Date");
			control.AddField("CreditLimit", "Currency");
			control.AddField("OverdueLimit", "Currency");
			control.AddField("Outstanding", "Currency");
			control.AddField("PaymentAmt", "Currency");
			
			control.AddField("Aging0", "Currency");
			control.AddField("Aging1", "Currency");
			control.AddField("Aging2", "Currency");
			control.AddField("Aging3", "Currency");
			control.AddField("Aging4", "Currency");
			control.AddField("Aging5", "Currency");
			control.AddField("Aging6", "Currency");
			control.AddField("Aging7", "Currency");
			control.AddField("Aging8", "Currency");
			control.AddField("Aging9", "Currency");
			control.AddField("Aging10", "Currency");
			control.AddField("Aging11", "Currency");
			control.AddField("Aging12", "Currency");
			control.AddField("Aging13", "Currency");
			control.AddField("Aging14", "Currency");
			control.AddField("Aging15", "Currency");
			control.AddField("Aging16", "Currency");
			control.AddField("Aging17", "Currency");
			control.AddField("Aging18", "Currency");
			control.AddField("Aging19", "Currency");
			control.AddField("Aging20", "Currency");
			control.AddField("Aging21", "Currency");
			control.AddField("Aging22", "Currency");
			control.AddField("Aging23", "Currency");
			control.AddField("Aging1AndOver", "Currency");
			control.AddField("Aging2AndOver", "Currency");
			control.AddField("Aging3AndOver", "Currency");
			control.AddField("Aging4AndOver", "Currency");
			control.AddField("Aging5AndOver", "Currency");
			control.AddField("Aging6AndOver", "Currency");
			control.AddField("Aging7AndOver", "Currency");
			control.AddField("Aging8AndOver", "Currency");
			control.AddField("Aging9AndOver", "Currency");
			control.AddField("Aging10AndOver", "Currency");
			control.AddField("Aging11AndOver", "Currency");
			control.AddField("Aging12AndOver", "Currency");
			control.AddField("Aging13AndOver", "Currency");
			control.AddField("Aging14AndOver", "Currency");
			control.AddField("Aging15AndOver", "Currency");
			control.AddField("Aging16AndOver", "Currency");
			control.AddField("Aging17AndOver", "Currency");
			control.AddField("Aging18AndOver", "Currency");
			control.AddField("Aging19AndOver", "Currency");
			control.AddField("Aging20AndOver", "Currency");
			control.AddField("Aging21AndOver", "Currency");
			control.AddField("Aging22AndOver", "Currency");
			control.AddField("Aging23AndOver", "Currency");
			control.InitControls(this);
		}
		
		/// <summary>
		/// Reads the focused row of whichever view has focus, maps its aging document type to the
		/// code the dispatcher expects for the account's side and opens it by DocKey. For a debtor
		/// "OR" becomes "RP"; for a creditor "IN" becomes "PB"; "CON" becomes "CT" on both sides.
		/// An unknown type, no focused row or an account that is neither side gives the
		/// invalid-type message.
		/// </summary>
		private void GoToDocument()
		{	
			ColumnView column = (ColumnView) gctrAging.FocusedView;
			DataRow row = column.GetDataRow(column.FocusedRowHandle);
			
			if (row != null && myAccType == CYDETOR.TelroNex.GL.AccountInquiry.AccountType.Debtor)
			{
				string docType = row["DocType"].ToString();
				if (docType == "IN") {
					docType = "RI";
				} else if (docType == "OR" || docType == "RCHQ") {
					docType = "RP";
				} else if (docType == "CN") {
					docType = "RC";
				} else if (docType == "DN") {
					docType = "RD";
				} else if (docType == "CON") {
					docType = "CT";
				} else if (docType == "RF" || docType == "RFRQ") {
					docType = "RF";
				} else {
					CYDETOR.Application.AppMessage.ShowErrorMessage(
						CYDETOR.Localization.Localizer.GetString(UCAgingLocalizedId.ErrorMessage_InvalidFileType));
					return;
				}
				
				long dockey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, dockey);
				
			} 
			else if (row != null && myAccType == CYDETOR.TelroNex.GL.AccountInquiry.AccountType.Creditor)
			{
				string docType = row["DocType"].ToString();
				if (docType == "IN") {
					docType = "PB";
				} else if (docType == "PV" || docType == "RCHQ") {
					docType = "PP";
				} else if (docType == "CN") {
					docType = "PC";
				} else if (docType == "DN") {
					docType = "PD";
				} else if (docType == "CON") {
					docType = "CT";
				} else if (docType == "RF" || docType == "RFRQ") {
					docType = "PF";
				} else {
					CYDETOR.Application.AppMessage.ShowErrorMessage(
						CYDETOR.Localization.Localizer.GetString(UCAgingLocalizedId.ErrorMessage_InvalidFileType));
					return;
				}
				
				long dockey = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
				CYDETOR.TelroNex.Controller.DocumentDispatcher.Open(myDBSetting, docType, dockey);
				
			} 
			else 
			{
				CYDETOR.Application.AppMessage.ShowErrorMessage(
					CYDETOR.Localization.Localizer.GetString(UCAgingLocalizedId.ErrorMessage_InvalidFileType));
			}
			
		}
		
		private void gvDetail_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicks made with any button but the left are ignored.
			if (!myMouseDownHelper.IsLeftMouseDown)
				return;
			
			// Drill-down runs only when the double-click lands on a data row and the user holds
			// the drill-down access right.
			GridHitInfo hitInfo = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView) sender);
			if (hitInfo.InRow) 
			{
				if (CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
				{
					GoToDocument();
				}
			}
		}
		
		private void gvDetail_EndSorting(object sender, System.EventArgs e)
		{
			
			// Starts at zero so the first row's balance equals its own Outstanding value.
			decimal outstanding = 0m;
			
			// The running balance accumulates in display order, so it is rebuilt after every sort.
			// The detail view is the one that raised the event. Example: Outstanding values 100,
			// -30 and 50 give balances of 100, 70 and 120.
			ColumnView childGridView = (ColumnView) sender;
			childGridView.BeginUpdate();
			try 
			{
				for (int index = 0; index < childGridView.RowCount; index ++)
				{
					outstanding += CYDETOR.Data.Convert.ToDecimal(childGridView.GetRowCellValue(index, colOutstanding));
					childGridView.SetRowCellValue(index, colDetailBalance,outstanding);
				}
			}
			finally 
			{
				childGridView.EndUpdate();
			}
		}
		
		private void gvDetail_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
			ChangeGridDocDate2FontStyle(sender, e);
		}
		
		/// <summary>
		/// Shows a DocDate2 cell in bold when it differs from DocDate in the same row. Both values
		/// must be DateTime, so a null or DBNull in either leaves the normal font; the comparison
		/// includes the time of day.
		/// </summary>
		private void ChangeGridDocDate2FontStyle(
		    object sender, 
		    DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
		{
            GridView gridView = (GridView)sender;

            DataRow row = gridView.GetDataRow(e.RowHandle);
            // The handler fires for every cell, so all columns except DocDate2 return with their
            // style untouched.
            if (e.Column.FieldName == "DocDate2")
            {
                object docDate = gridView.GetRowCellValue(e.RowHandle, gridView.Columns["DocDate"]);
                object docDate2 = gridView.GetRowCellValue(e.RowHandle, gridView.Columns["DocDate2"]);
                
                if (docDate is DateTime && docDate2 is DateTime)
                {
                    if (((DateTime)docDate).CompareTo((DateTime)docDate2) != 0)
                    {
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                }
            }
        }
        
    }
}
