/*
 * Shows the past purchase document lines for one item, branch and unit in a grid, with package
 * lines as a nested detail level, and lets the user open the source document with a double click.
 * Initialize stores the database setting, loads the saved options (document-type flags, date
 * filter, all-branches toggle) and creates the inquiry object. Reload then queries through that
 * object and binds its first table to the grid. The last query arguments are cached in fields, so
 * Reload can skip identical requests, and ReloadAllColumns reruns the query from that cache when
 * the layout, the branch toggle or the settings dialog changes. Dispose writes the options back to
 * the same user setting file that LoadSaveSetting reads.
 */
#region Using Directives
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid;
using DevExpress.XtraBars;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;
using CYDETOR.Application;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.LicenseControl;

using CYDETOR.Localization;

#endregion

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
	/// <summary>
	/// Summary description for UCPurchasePriceHistory.
	/// </summary>
	public class UCPurchasePriceHistory : DevExpress.XtraEditors.XtraUserControl
	{
		/// <summary>
		/// Not used in any query here; it is only passed to and from the settings form and saved
		/// with the other options.
		/// </summary>
		private bool myIsPO;
		
		/// <summary>
		/// Document-type switches: each one that is true adds its code to the type list from
		/// BuildPurchaseDocType, which is passed to every inquiry.
		/// </summary>
		private bool RQ;
		private bool PO;
		private bool GR;
		private bool PI;
		private bool CP;
		private bool PR;
		private bool XP;
		private bool GT;

		/// <summary>
		/// Stays null until Initialize runs; IsInitialize tests it, so Reload and ReloadAllColumns
		/// do nothing before then.
		/// </summary>
		private PurchasePriceHistoryInquiry myPurchasePriceHistoryInquiry = null;
		private MouseDownHelper myMouseDownHelper;
		private CYDETOR.TelroNex.SearchFilter.Filter myDateFilter;
		private DBSetting myDBSetting;
	
		/// <summary>
		/// The fields from here to myPackageDocKey hold the arguments of the last query that ran.
		/// Reload compares against them to skip repeats, and ReloadAllColumns rebuilds the query
		/// from them.
		/// </summary>
		private string myItemCode;
		private string myBranchCode;
		private string myUom;
		private object myFromDate;
		private object myToDate;
		private object myPackageDocKey;
		private UserAuthentication myUserAuthentication;

		private System.ComponentModel.IContainer components;

		private BarButtonItem barbtnPriceHistorySetting;
		private BarCheckItem barchkShowAllBranches;
		private BarDockControl barDockControlBottom;
		private BarDockControl barDockControlLeft;
		private BarDockControl barDockControlRight;
		private BarDockControl barDockControlTop;
		private BarManager barManager1;
		private PopupMenu popupMenu1;
		private DevExpress.XtraEditors.LabelControl lblFilterByAgent;
		private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colBranchCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyRate;
        private DevExpress.XtraGrid.Columns.GridColumn colDeptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colDocDate;
        private DevExpress.XtraGrid.Columns.GridColumn colDocKey;
        private DevExpress.XtraGrid.Columns.GridColumn colDocNo;
        private DevExpress.XtraGrid.Columns.GridColumn colDocType;
        private DevExpress.XtraGrid.Columns.GridColumn colDtlKey;
        private DevExpress.XtraGrid.Columns.GridColumn colFOCQty;
        private DevExpress.XtraGrid.Columns.GridColumn colFurtherDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colLocalUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colPackageAccNo;
        private DevExpress.XtraGrid.Columns.GridColumn colPackageDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colPackageItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPackageQty;
        private DevExpress.XtraGrid.Columns.GridColumn colPackageRate;
        private DevExpress.XtraGrid.Columns.GridColumn colPackageSmallestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colPackageSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colPackageUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPackageUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colParentDtlKey;
        private DevExpress.XtraGrid.Columns.GridColumn colProjNo;
        private DevExpress.XtraGrid.Columns.GridColumn colQty;
        private DevExpress.XtraGrid.Columns.GridColumn colRate;
        private DevExpress.XtraGrid.Columns.GridColumn colSmallestQty;
        private DevExpress.XtraGrid.Columns.GridColumn colSubTotal;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colUnitPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.GridControl gctrPurchasePriceHistory;
        private GridView gvPackagePurchasePriceHistory;
        private GridView gvPurchasePriceHistory;

		/// <summary>
		/// Created on first use and then kept, so the same dialog instance is shown each time and
		/// disposed in Dispose.
		/// </summary>
		private FormPurchasePriceHistorySetting myFormPurchasePriceHistorySetting;
        private DevExpress.XtraGrid.Columns.GridColumn colBarcode;
        private DevExpress.XtraGrid.Columns.GridColumn colCancelled;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;

		public bool IsInitialize
		{
			get { return myPurchasePriceHistoryInquiry != null; }
		}

		/// <summary>
		/// If both the item code and the branch code are empty, the plain message is returned;
		/// otherwise the message is formatted with both values. The constructor's Reset sets them
		/// to empty strings, so Length is safe to read before Initialize.
		/// </summary>
		public string ToolTipInfo
		{
			get
			{
				string toolTip = Localizer.GetString(UCPurchasePriceHistoryLocalizedId.ShowMessage_NoItemCode_BranchNo);
				if(myItemCode.Length > 0 || myBranchCode.Length > 0)
					toolTip = Localizer.GetString(UCPurchasePriceHistoryLocalizedId.ShowMessage_ItemCode_BranchNo, myItemCode,myBranchCode);
				return toolTip;
			}
		}

		public UCPurchasePriceHistory()
		{
			InitializeComponent();

			// Forces the grid to create its views now, so the column and view setup that follows
			// works on a built grid.
			gctrPurchasePriceHistory.ForceInitialize();

			// Sets the cached query fields to empty strings, so ToolTipInfo and Reload can compare
			// and measure them before the first query.
			Reset();
			myMouseDownHelper = new MouseDownHelper();
			myMouseDownHelper.Init(gvPurchasePriceHistory);        
			GridViewUtils.EnableRightMouseDownAsRowSelect(gvPurchasePriceHistory);
		}

		/// <summary>
		/// Reads the options from the user setting file. Any load error is swallowed, and a failed
		/// or missing load falls back to a new default setting object. A missing date filter
		/// becomes a blank filter on DocDate.
		/// </summary>
		private void LoadSaveSetting()
		{

			InstantPurchasePriceHistorySetting mySetting = null;

			try 
			{
				mySetting = PersistenceUtil.LoadUserSetting("UCPurchaseInstantPriceHistory.setting") as InstantPurchasePriceHistorySetting;
			}
			catch 
			{				
			}

			if (mySetting == null)
			{
				mySetting = new InstantPurchasePriceHistorySetting();
			}
				
			RQ = mySetting.RQ;
			PO = mySetting.PO;
			GR = mySetting.GR;
			PI = mySetting.PI;
			CP = mySetting.CP;
			PR = mySetting.PR;
			XP = mySetting.XP;
			GT = mySetting.GT;
			myIsPO = mySetting.IsPO;
			barchkShowAllBranches.Checked = mySetting.IsShowAllBranch;

			if (mySetting.DateFilter == null)
			{
				myDateFilter = new CYDETOR.TelroNex.SearchFilter.Filter("", "DocDate");	
			}
			else
			{
				myDateFilter = mySetting.DateFilter;
			}
			
		}

		/// <summary>
		/// Convenience overload with no unit and no date bounds.
		/// </summary>
		public void Initialize(DBSetting dbSetting, string itemCode, string branchCode)
		{
			Initialize(dbSetting, itemCode, branchCode, "", null, null);
		}
		
		/// <summary>
		/// The order matters. Form controls and user rights come first. The options must be loaded
		/// before Reload, which reads the type flags, the date filter and the branch toggle. The
		/// inquiry must exist before Reload, or IsInitialize is false and the first load is
		/// skipped.
		/// </summary>
		public void Initialize(DBSetting dbSetting, string itemCode, string branchCode, string uom, object fromDate, object toDate)
		{
			this.myDBSetting = dbSetting;

			InitializeFormControls();

			myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);
			LoadSaveSetting();
			// Hands ReloadAllColumns to the layout helper as its callback, so a layout change can
			// rerun the query with the new column list.
			new CYDETOR.TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gvPurchasePriceHistory, new EventHandler(ReloadAllColumns));
			
			myPurchasePriceHistoryInquiry = PurchasePriceHistoryInquiry.Create(dbSetting);
			this.Reload(itemCode, branchCode, uom, fromDate, toDate, null);
			ColumnVisibility();
		}
		 
		/// <summary>
		/// Registers a format category for each numeric and date field and applies them to the
		/// controls of this user control.
		/// </summary>
		private void InitializeFormControls()
		{
			FormControlUtil initUtil = new FormControlUtil(this.myDBSetting);

			initUtil.AddField("DocDate", "Date");
			initUtil.AddField("Rate", "Quantity");
			initUtil.AddField("Qty", "Quantity");
			initUtil.AddField("SmallestQty", "Quantity");
			initUtil.AddField("UnitPrice", "Price");
			initUtil.AddField("SubTotal", "Currency");
			initUtil.AddField("LocalUnitPrice", "Price");
			initUtil.AddField("LocalSubTotal", "Currency");
			initUtil.AddField("CurrencyRate", "CurrencyRate");

			initUtil.InitControls(this);
		}
		
		public void Reload(string itemCode, string branchCode, object packageDocKey)
		{

			Reload(itemCode, branchCode, "", null, null, packageDocKey);
		}

		public void Reload(string itemCode, string branchCode, string uom, object packageDocKey)
		{

			Reload(itemCode, branchCode, uom, null, null, packageDocKey);
		}

		/// <summary>
		/// Runs the query unless the arguments match the last successful one. The dates take part
		/// only through null or non-null and object.Equals.
		/// </summary>
		public void Reload(string itemCode, string branchCode, string uom, object fromDate, object toDate, object packageDocKey)
		{
			
			if (!IsInitialize)
				return;

			// With no item, branch or unit given, the cache is cleared and the grid is emptied
			// instead of running a query.
			if ((itemCode.Length == 0) && (branchCode.Length == 0)&& (uom.Length == 0))
			{
				Reset();			
				gctrPurchasePriceHistory.DataSource = null;
				return;
			}

			// All four keys are compared with ==, so packageDocKey, typed as object, is compared
			// by reference.
			if ((itemCode == myItemCode) && (branchCode == myBranchCode) && (uom == myUom) && (packageDocKey == myPackageDocKey))
			{
				bool found = false;

				// A change between null and non-null in either date forces a reload. Example: a
				// cached toDate of null with a new toDate set gives found = true.
				if (fromDate == null && myFromDate != null) found = true;
				else if (fromDate != null && myFromDate == null) found = true;
			
				if (toDate == null && myToDate != null) found = true;
				else if (toDate != null && myToDate == null) found = true;

				if (found == false)
				{
					// Dates that are equal by value count as unchanged. Example: both from-dates
					// null and equal to-dates return early with no query.
					if (fromDate == null && myFromDate == null && toDate == null && myToDate == null)
						return;				
					else if (object.Equals(fromDate, myFromDate) && object.Equals(toDate, myToDate))
						return;
				}
			}										 

			// The cache is updated before the query runs. A DataAccessException below calls Reset,
			// so the next call with the same arguments is not skipped.
			myItemCode = itemCode;
			myBranchCode = branchCode;
			myUom = uom;
			myFromDate = fromDate;
			myToDate = toDate;
			myPackageDocKey = packageDocKey;

			string[] ignoreFieldName = new string[] {"AccNo", "BranchCode", "DocType", 
														"Description", "CompanyName", "ItemCode", "UOM", 
														"UnitPrice", "SubTotal", "CurrencyRate", "LocalUnitPrice",  "LocalSubTotal", "CurrencyCode","Barcode"};
												
			// Builds the SELECT list from the grid's columns under the alias IPHist and leaves out
			// the fields named above.
			string selectColumnList = ColumnViewUtils.BuildSQLColumnListFromColumnView(this.gvPurchasePriceHistory, "IPHist", false, null, ignoreFieldName);

            // The cursor is saved here and restored in finally, so a failed query does not leave
            // the wait cursor showing.
            System.Windows.Forms.Cursor currentCursor = System.Windows.Forms.Cursor.Current;
			try
			{
                System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
                myPurchasePriceHistoryInquiry.Inquire(itemCode, branchCode, uom, barchkShowAllBranches.Checked,
													BuildPurchaseDocType(), myDateFilter, fromDate, toDate, selectColumnList, packageDocKey);
			}
			catch (DataAccessException e)
			{
				AppMessage.ShowErrorMessage(e.Message);
				this.Reset();
				// Returns before rebinding, so the grid keeps whatever data source it had before.
				return;
			}
			finally
			{
				System.Windows.Forms.Cursor.Current = currentCursor;
			}
			
			gctrPurchasePriceHistory.DataSource = myPurchasePriceHistoryInquiry.PurchasePriceHistoryDataSet.Tables[0];	

			// The agent-filter label follows the FilterByAgent module flag and is checked again
			// after each successful load.
			lblFilterByAgent.Visible = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.FilterByAgent.Enable;
		}		

		/// <summary>
		/// Uses the same license and cost-right gate as BuildPurchaseDocType and copies the
		/// collected codes into a string array.
		/// </summary>
		private string[] BuildDocType()
		{
			System.Collections.ArrayList docTypes = new System.Collections.ArrayList();

			if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has || 
						(LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable == false) || 
					myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST"))
			{
				if(this.PR)
					docTypes.Add("PR");
				if(this.RQ)
					docTypes.Add("RQ");
				if (this.PO)
					docTypes.Add("PO");
				if (this.GR)
					docTypes.Add("GR");
				if (this.PI)
					docTypes.Add("PI");
				if (this.CP)
					docTypes.Add("CP");
				if (this.PR)
					docTypes.Add("PR");
				if (this.XP)
					docTypes.Add("XP");
				if (this.GT)
					docTypes.Add("GT");
			}

			string[] retValue = new string[docTypes.Count];
			docTypes.CopyTo(retValue);
			return retValue;
		}

		/// <summary>
		/// Returns an empty array unless one of three holds: the edition is Express, POS stock is
		/// on while purchase is off, or the user has the cost-view right. Otherwise the codes
		/// follow in the order RQ, PO, GR, PI, CP, PR, XP, GT, one for each true flag. Example:
		/// with only PO and PI set, the result is {"PO","PI"}.
		/// </summary>
		private string[] BuildPurchaseDocType()
		{
			System.Collections.ArrayList docTypes = new System.Collections.ArrayList();

			if (LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.ExpressEdition.Has || 
				(LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.POSStock.Enable && LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Purchase.Enable == false) || 
				myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_VIEW_COST"))
			{
				if(this.RQ)
					docTypes.Add("RQ");
				if (this.PO)
					docTypes.Add("PO");
				if (this.GR)
					docTypes.Add("GR");
				if (this.PI)
					docTypes.Add("PI");
				if (this.CP)
					docTypes.Add("CP");
				if (this.PR)
					docTypes.Add("PR");
				if (this.XP)
					docTypes.Add("XP");
				if (this.GT)
					docTypes.Add("GT");
			}

			string[] retValue = new string[docTypes.Count];
			docTypes.CopyTo(retValue);
			return retValue;
		}

		private void GoToDocument()
		{
			// Uses the focused view, which can be the nested package view, so both double-click
			// handlers open the row the user is on. A null row, such as a group row, opens
			// nothing.
			ColumnView view = (ColumnView)gctrPurchasePriceHistory.FocusedView;
			DataRow focusedRow = view.GetDataRow(view.FocusedRowHandle); 

			if (focusedRow != null)
			{
				string docType = focusedRow["DocType"].ToString();
				long docKey = CYDETOR.Data.Convert.ToInt64(focusedRow["DocKey"]);
				
				DocumentDispatcher.Open(myDBSetting, docType, docKey);
			}
		}

		/// <summary>
		/// With OK, the dialog values replace the local options and the grid is requeried. With
		/// Cancel, the current options are pushed back into the kept dialog, so the discarded edits
		/// do not show up when it is next opened.
		/// </summary>
		private void SetPriceHistorySetting()
		{
			if (myFormPurchasePriceHistorySetting == null)
			{
				myFormPurchasePriceHistorySetting = new FormPurchasePriceHistorySetting(myDBSetting);
				myFormPurchasePriceHistorySetting.DateFilter = myDateFilter;
				myFormPurchasePriceHistorySetting.SetSoPoSetting(myIsPO, this.RQ, this.PO, this.GR, this.PI, this.CP, this.PR, this.XP, this.GT);
			}

			if (DialogResult.OK == myFormPurchasePriceHistorySetting.ShowDialog(this))
			{
				myDateFilter = myFormPurchasePriceHistorySetting.DateFilter;			
				myIsPO = myFormPurchasePriceHistorySetting.IsPO;
				this.RQ = myFormPurchasePriceHistorySetting.RQ;
				this.PO = myFormPurchasePriceHistorySetting.PO;
				this.GR = myFormPurchasePriceHistorySetting.GR;
				this.PI = myFormPurchasePriceHistorySetting.PI;
				this.CP = myFormPurchasePriceHistorySetting.CP;
				this.PR = myFormPurchasePriceHistorySetting.PR;
				this.XP = myFormPurchasePriceHistorySetting.XP;
				this.GT = myFormPurchasePriceHistorySetting.GT;
				ReloadAllColumns(null, null);
			}
			else
			{
				myFormPurchasePriceHistorySetting.DateFilter = myDateFilter;
				myFormPurchasePriceHistorySetting.SetSoPoSetting(myIsPO, this.RQ, this.PO, this.GR, this.PI, this.CP, this.PR, this.XP, this.GT);
			}
		}

		/// <summary>
		/// Shows the branch column only when all branches are listed. The local-currency columns
		/// can be picked in the customization form only when multi-currency is enabled. The null
		/// check covers a branch toggle made before Initialize.
		/// </summary>
		private void ColumnVisibility()
		{
			colBranchCode.Visible = barchkShowAllBranches.Checked;
			
			if (this.myDBSetting != null)
			{
				this.colLocalUnitPrice.OptionsColumn.ShowInCustomizationForm = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
				this.colLocalSubTotal.OptionsColumn.ShowInCustomizationForm = LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.MultiCurrency.Enable;
			}
		}		

		/// <summary>
		/// Clears every cached query argument, so the next Reload always runs its query.
		/// </summary>
		public void Reset()
		{
			myItemCode = "";
			myUom = "";
			myBranchCode = "";
			myToDate = null;
			myFromDate = null;
			myPackageDocKey = null;
		}

		/// <summary>
		/// Clears only the item and branch codes. This is enough to make the next Reload differ
		/// from the cache, while the unit and dates stay as they were.
		/// </summary>
		public void SetFilterToBlank()
		{
			myItemCode = string.Empty;
			myBranchCode = string.Empty;
		}

		/// <summary>
		/// Reruns the query from the cached fields without Reload's repeat check. This is needed
		/// after a change in columns, branch scope or document types, even when the arguments are
		/// the same.
		/// </summary>
		private void ReloadAllColumns(object sender, EventArgs e)
		{

			if (!IsInitialize)
				return;

			// Unlike Reload's list, this one also leaves out DocKey.
			string[] ignoreFieldName = new string[] {"AccNo", "BranchCode", "DocType", "DocKey",
														"Description", "CompanyName", "ItemCode", "UOM", 
														"UnitPrice", "SubTotal", "CurrencyRate", "LocalUnitPrice",  "LocalSubTotal", "CurrencyCode","Barcode"};			
			string selectColumnList = ColumnViewUtils.BuildSQLColumnListFromColumnView(this.gvPurchasePriceHistory, "IPHist", false, null, ignoreFieldName);

			object fromDate;
			// DateTime(1,1,1) is treated as no bound and becomes null. A non-null cached date must
			// be a DateTime for this cast.
			if( this.myFromDate != null && ((DateTime)this.myFromDate) != new DateTime(1, 1, 1))fromDate = this.myFromDate;
			else fromDate = null;
			object toDate;
			if( this.myToDate != null && ((DateTime)this.myToDate) != new DateTime(1, 1, 1))toDate = this.myToDate;
			else toDate = null;

			// Without a cached item code there is nothing to query, so the grid is cleared.
			if (myItemCode != "")
			{
                myPurchasePriceHistoryInquiry.Inquire(myItemCode, myBranchCode, this.myUom, barchkShowAllBranches.Checked, 
													BuildPurchaseDocType(), this.myDateFilter, fromDate, toDate, selectColumnList, null);
				gctrPurchasePriceHistory.DataSource = myPurchasePriceHistoryInquiry.PurchasePriceHistoryDataSet.Tables[0];
			}
			else
			{
				gctrPurchasePriceHistory.DataSource = null;
			}
		}

		/// <summary>
		/// Opens the document only for a left-button double click on a data row, and only for users
		/// with the drill-down right. The mouse button is tracked by the MouseDownHelper set up in
		/// the constructor.
		/// </summary>
		private void gvPurchasePriceHistory_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)  return;

			if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
				{
					GoToDocument();
				}
			}
		}

		private void barchkShowAllBranches_CheckedChanged(object sender, ItemClickEventArgs e)
		{
			ReloadAllColumns(null, null);
			ColumnVisibility();
		}

		private void barbtnPriceHistorySetting_ItemClick(object sender, ItemClickEventArgs e)
		{
			SetPriceHistorySetting();
		}

		/// <summary>
		/// Applies the same left-button, row-hit and drill-down checks for the nested package view.
		/// </summary>
		private void gvPackagePurchasePriceHistory_DoubleClick(object sender, EventArgs e)
		{
			if (!myMouseDownHelper.IsLeftMouseDown)  return;

			if (GridViewUtils.GetGridHitInfo((GridView)sender).InRow)
			{
				if (myUserAuthentication.AccessRight.IsAccessible("SYS_BHV_DRILLDOWN"))
				{
					GoToDocument();
				}
			}		
		}

        /// <summary>
        /// The main view's data source is treated as a DataView, so its underlying table and the
        /// focused row's data-source index point the editor at the FurtherDescription cell. The
        /// form is disposed after its modal dialog closes.
        /// </summary>
        private void repositoryItemButtonEdit1_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            DataTable table = ((DataView)gvPurchasePriceHistory.DataSource).Table;
            FormRichTextEditor myForm = new FormRichTextEditor(myDBSetting, table, gvPurchasePriceHistory.GetDataSourceRowIndex(gvPurchasePriceHistory.FocusedRowHandle), "FurtherDescription", Localizer.GetString(UCPurchasePriceHistoryLocalizedId.FurtherDescription), false);

            myForm.ShowDialog(this);
            myForm.Dispose();
        }

        /// <summary>
        /// Clicks on the column or group panel hide both menu items without cancelling the menu.
        /// Main-view hits show both items. A miss or a click in the package view cancels the menu.
        /// </summary>
        private void barManager1_QueryShowPopupMenu(object sender, QueryShowPopupMenuEventArgs e)
        {
            if (e.Menu != popupMenu1)
                return;
            GridView view = new GridView();
            GridHitInfo hitInfo = GridViewUtils.GetGridHitInfo(gctrPurchasePriceHistory, ref view);

            if (hitInfo == null) { e.Cancel = true; return; }

            if (hitInfo.InColumnPanel || hitInfo.InGroupPanel)
            {                
                this.barchkShowAllBranches.Visibility = BarItemVisibility.Never;
                this.barbtnPriceHistorySetting.Visibility = BarItemVisibility.Never;
                return;
            }

            if (view == gvPurchasePriceHistory)
            {   
                this.barchkShowAllBranches.Visibility = BarItemVisibility.Always;
                this.barbtnPriceHistorySetting.Visibility = BarItemVisibility.Always;
                return;
            }

            e.Cancel = true;
        }

		/// <summary>
		/// Saves the current options on every call, before the disposing check, under the same file
		/// name that LoadSaveSetting reads. The settings form is disposed first, and the designer
		/// components are disposed only when disposing is true.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (myFormPurchasePriceHistorySetting != null)
			{
				myFormPurchasePriceHistorySetting.Dispose();
			}

			InstantPurchasePriceHistorySetting setting = new InstantPurchasePriceHistorySetting();
			setting.RQ = this.RQ;
			setting.PO = this.PO;
			setting.GR = this.GR;
			setting.PI = this.PI;
			setting.CP = this.CP;
			setting.PR = this.PR;
			setting.XP = this.XP;
			setting.GT = this.GT;
			setting.IsPO = myIsPO;
			setting.IsShowAllBranch = barchkShowAllBranches.Checked;
			setting.DateFilter  = myDateFilter;
			PersistenceUtil.SaveUserSetting(setting, "UCPurchaseInstantPriceHistory.setting");

			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Designer setup: the package view is the detail level for the PackageRelation relation,
		/// the main view sorts by DocDate with the newest first, and the Cancelled column maps the
		/// values "T" and "F" to a check box.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPurchasePriceHistory));
            this.gvPackagePurchasePriceHistory = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colParentDtlKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageSmallestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPackageAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gctrPurchasePriceHistory = new DevExpress.XtraGrid.GridControl();
            this.gvPurchasePriceHistory = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAccNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBranchCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalUnitPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocalSubTotal = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDocKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colProjNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSmallestQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFOCQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFurtherDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colCurrencyRate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDtlKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBarcode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barbtnPriceHistorySetting = new DevExpress.XtraBars.BarButtonItem();
            this.barchkShowAllBranches = new DevExpress.XtraBars.BarCheckItem();
            this.popupMenu1 = new DevExpress.XtraBars.PopupMenu(this.components);
            this.lblFilterByAgent = new DevExpress.XtraEditors.LabelControl();
            this.colCancelled = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();            
            ((System.ComponentModel.ISupportInitialize)(this.gvPackagePurchasePriceHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrPurchasePriceHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPurchasePriceHistory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            this.SuspendLayout();
            // 
            // gvPackagePurchasePriceHistory
            // 
            this.gvPackagePurchasePriceHistory.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colParentDtlKey,
            this.colPackageItemCode,
            this.colPackageUOM,
            this.colPackageQty,
            this.colPackageUnitPrice,
            this.colPackageDiscount,
            this.colPackageSubTotal,
            this.colPackageRate,
            this.colPackageSmallestQty,
            this.colPackageAccNo});
            this.gvPackagePurchasePriceHistory.GridControl = this.gctrPurchasePriceHistory;
            this.gvPackagePurchasePriceHistory.Name = "gvPackagePurchasePriceHistory";
            this.gvPackagePurchasePriceHistory.OptionsCustomization.AllowGroup = false;
            this.gvPackagePurchasePriceHistory.OptionsCustomization.AllowSort = false;
            this.gvPackagePurchasePriceHistory.OptionsView.ShowGroupPanel = false;
            this.gvPackagePurchasePriceHistory.DoubleClick += new System.EventHandler(this.gvPackagePurchasePriceHistory_DoubleClick);
            // 
            // colParentDtlKey
            // 
            resources.ApplyResources(this.colParentDtlKey, "colParentDtlKey");
            this.colParentDtlKey.FieldName = "ParentDtlKey";
            this.colParentDtlKey.Name = "colParentDtlKey";
            this.colParentDtlKey.OptionsColumn.AllowEdit = false;
            this.colParentDtlKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colPackageItemCode
            // 
            resources.ApplyResources(this.colPackageItemCode, "colPackageItemCode");
            this.colPackageItemCode.FieldName = "ItemCode";
            this.colPackageItemCode.Name = "colPackageItemCode";
            this.colPackageItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colPackageUOM
            // 
            resources.ApplyResources(this.colPackageUOM, "colPackageUOM");
            this.colPackageUOM.FieldName = "UOM";
            this.colPackageUOM.Name = "colPackageUOM";
            this.colPackageUOM.OptionsColumn.AllowEdit = false;
            // 
            // colPackageQty
            // 
            resources.ApplyResources(this.colPackageQty, "colPackageQty");
            this.colPackageQty.FieldName = "Qty";
            this.colPackageQty.Name = "colPackageQty";
            this.colPackageQty.OptionsColumn.AllowEdit = false;
            // 
            // colPackageUnitPrice
            // 
            resources.ApplyResources(this.colPackageUnitPrice, "colPackageUnitPrice");
            this.colPackageUnitPrice.FieldName = "UnitPrice";
            this.colPackageUnitPrice.Name = "colPackageUnitPrice";
            this.colPackageUnitPrice.OptionsColumn.AllowEdit = false;
            // 
            // colPackageDiscount
            // 
            resources.ApplyResources(this.colPackageDiscount, "colPackageDiscount");
            this.colPackageDiscount.FieldName = "Discount";
            this.colPackageDiscount.Name = "colPackageDiscount";
            this.colPackageDiscount.OptionsColumn.AllowEdit = false;
            // 
            // colPackageSubTotal
            // 
            resources.ApplyResources(this.colPackageSubTotal, "colPackageSubTotal");
            this.colPackageSubTotal.FieldName = "SubTotal";
            this.colPackageSubTotal.Name = "colPackageSubTotal";
            this.colPackageSubTotal.OptionsColumn.AllowEdit = false;
            // 
            // colPackageRate
            // 
            resources.ApplyResources(this.colPackageRate, "colPackageRate");
            this.colPackageRate.FieldName = "Rate";
            this.colPackageRate.Name = "colPackageRate";
            this.colPackageRate.OptionsColumn.AllowEdit = false;
            // 
            // colPackageSmallestQty
            // 
            resources.ApplyResources(this.colPackageSmallestQty, "colPackageSmallestQty");
            this.colPackageSmallestQty.FieldName = "SmallestQty";
            this.colPackageSmallestQty.Name = "colPackageSmallestQty";
            this.colPackageSmallestQty.OptionsColumn.AllowEdit = false;
            // 
            // colPackageAccNo
            // 
            resources.ApplyResources(this.colPackageAccNo, "colPackageAccNo");
            this.colPackageAccNo.FieldName = "AccNo";
            this.colPackageAccNo.Name = "colPackageAccNo";
            this.colPackageAccNo.OptionsColumn.AllowEdit = false;
            // 
            // gctrPurchasePriceHistory
            // 
            resources.ApplyResources(this.gctrPurchasePriceHistory, "gctrPurchasePriceHistory");
            this.gctrPurchasePriceHistory.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrPurchasePriceHistory.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrPurchasePriceHistory.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrPurchasePriceHistory.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrPurchasePriceHistory.EmbeddedNavigator.Buttons.Remove.Visible = false;
            gridLevelNode1.LevelTemplate = this.gvPackagePurchasePriceHistory;
            gridLevelNode1.RelationName = "PackageRelation";
            this.gctrPurchasePriceHistory.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gctrPurchasePriceHistory.MainView = this.gvPurchasePriceHistory;
            this.gctrPurchasePriceHistory.MenuManager = this.barManager1;
            this.gctrPurchasePriceHistory.Name = "gctrPurchasePriceHistory";
            this.gctrPurchasePriceHistory.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemButtonEdit1,
            this.repositoryItemCheckEdit1});
            this.gctrPurchasePriceHistory.UseEmbeddedNavigator = true;
            this.gctrPurchasePriceHistory.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvPurchasePriceHistory,
            this.gvPackagePurchasePriceHistory});
            this.gvPurchasePriceHistory.Appearance.ColumnFilterButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.ColumnFilterButton.BackColor")));
            this.gvPurchasePriceHistory.Appearance.ColumnFilterButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.ColumnFilterButton.BorderColor")));
            this.gvPurchasePriceHistory.Appearance.ColumnFilterButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.ColumnFilterButton.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gvPurchasePriceHistory.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.ColumnFilterButtonActive.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.ColumnFilterButtonActive.BackColor")));
            this.gvPurchasePriceHistory.Appearance.ColumnFilterButtonActive.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.ColumnFilterButtonActive.BorderColor")));
            this.gvPurchasePriceHistory.Appearance.ColumnFilterButtonActive.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.ColumnFilterButtonActive.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gvPurchasePriceHistory.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.Empty.BackColor")));
            this.gvPurchasePriceHistory.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.Empty.BackColor2")));
            this.gvPurchasePriceHistory.Appearance.Empty.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.EvenRow.BackColor")));
            this.gvPurchasePriceHistory.Appearance.EvenRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.EvenRow.BorderColor")));
            this.gvPurchasePriceHistory.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.EvenRow.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.EvenRow.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.EvenRow.Options.UseBorderColor = true;
            this.gvPurchasePriceHistory.Appearance.EvenRow.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.FilterCloseButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FilterCloseButton.BackColor")));
            this.gvPurchasePriceHistory.Appearance.FilterCloseButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FilterCloseButton.BorderColor")));
            this.gvPurchasePriceHistory.Appearance.FilterCloseButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FilterCloseButton.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gvPurchasePriceHistory.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.FilterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FilterPanel.BackColor")));
            this.gvPurchasePriceHistory.Appearance.FilterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FilterPanel.BackColor2")));
            this.gvPurchasePriceHistory.Appearance.FilterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FilterPanel.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.FixedLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FixedLine.BackColor")));
            this.gvPurchasePriceHistory.Appearance.FixedLine.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FocusedCell.BackColor")));
            this.gvPurchasePriceHistory.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FocusedCell.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FocusedRow.BackColor")));
            this.gvPurchasePriceHistory.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FocusedRow.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FooterPanel.BackColor")));
            this.gvPurchasePriceHistory.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FooterPanel.BorderColor")));
            this.gvPurchasePriceHistory.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.FooterPanel.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.FooterPanel.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.gvPurchasePriceHistory.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.GroupButton.BackColor")));
            this.gvPurchasePriceHistory.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.GroupButton.BorderColor")));
            this.gvPurchasePriceHistory.Appearance.GroupButton.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gvPurchasePriceHistory.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.GroupFooter.BackColor")));
            this.gvPurchasePriceHistory.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.GroupFooter.BorderColor")));
            this.gvPurchasePriceHistory.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.GroupFooter.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.GroupFooter.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.gvPurchasePriceHistory.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.GroupPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.GroupPanel.BackColor")));
            this.gvPurchasePriceHistory.Appearance.GroupPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.GroupPanel.BackColor2")));
            this.gvPurchasePriceHistory.Appearance.GroupPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.GroupPanel.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.GroupRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.GroupRow.BackColor")));
            this.gvPurchasePriceHistory.Appearance.GroupRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.GroupRow.BorderColor")));
            this.gvPurchasePriceHistory.Appearance.GroupRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.GroupRow.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.GroupRow.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gvPurchasePriceHistory.Appearance.GroupRow.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.HeaderPanel.BackColor")));
            this.gvPurchasePriceHistory.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.HeaderPanel.BorderColor")));
            this.gvPurchasePriceHistory.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.HeaderPanel.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gvPurchasePriceHistory.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.HideSelectionRow.BackColor")));
            this.gvPurchasePriceHistory.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.HideSelectionRow.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.HorzLine.BackColor")));
            this.gvPurchasePriceHistory.Appearance.HorzLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.HorzLine.BorderColor")));
            this.gvPurchasePriceHistory.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.HorzLine.Options.UseBorderColor = true;
            this.gvPurchasePriceHistory.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.OddRow.BackColor")));
            this.gvPurchasePriceHistory.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.OddRow.BorderColor")));
            this.gvPurchasePriceHistory.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.OddRow.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.OddRow.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.OddRow.Options.UseBorderColor = true;
            this.gvPurchasePriceHistory.Appearance.OddRow.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.Preview.BackColor")));
            this.gvPurchasePriceHistory.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("gvPurchasePriceHistory.Appearance.Preview.Font")));
            this.gvPurchasePriceHistory.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.Preview.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.Preview.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.Preview.Options.UseFont = true;
            this.gvPurchasePriceHistory.Appearance.Preview.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.Row.BackColor")));
            this.gvPurchasePriceHistory.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.Row.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.Row.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.Row.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.RowSeparator.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.RowSeparator.BackColor")));
            this.gvPurchasePriceHistory.Appearance.RowSeparator.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.RowSeparator.BackColor2")));
            this.gvPurchasePriceHistory.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.SelectedRow.BackColor")));
            this.gvPurchasePriceHistory.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.SelectedRow.ForeColor")));
            this.gvPurchasePriceHistory.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvPurchasePriceHistory.Appearance.TopNewRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.TopNewRow.BackColor")));
            this.gvPurchasePriceHistory.Appearance.TopNewRow.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.VertLine.BackColor")));
            this.gvPurchasePriceHistory.Appearance.VertLine.BorderColor = ((System.Drawing.Color)(resources.GetObject("gvPurchasePriceHistory.Appearance.VertLine.BorderColor")));
            this.gvPurchasePriceHistory.Appearance.VertLine.Options.UseBackColor = true;
            this.gvPurchasePriceHistory.Appearance.VertLine.Options.UseBorderColor = true;
            this.gvPurchasePriceHistory.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAccNo,
            this.colCompanyName,
            this.colBranchCode,
            this.colItemCode,
            this.colUOM,
            this.colDocType,
            this.colDocDate,
            this.colDocNo,
            this.colDescription,
            this.colLocation,
            this.colQty,
            this.colUnitPrice,
            this.colLocalUnitPrice,
            this.colDiscount,
            this.colSubTotal,
            this.colLocalSubTotal,
            this.colDocKey,
            this.colProjNo,
            this.colDeptNo,
            this.colRate,
            this.colSmallestQty,
            this.colTaxType,
            this.colFOCQty,
            this.colFurtherDesc,
            this.colCurrencyRate,
            this.colCurrencyCode,
            this.colAgent,
            this.colDtlKey,
            this.colBarcode,
            this.colCancelled});
            this.gvPurchasePriceHistory.GridControl = this.gctrPurchasePriceHistory;
            this.gvPurchasePriceHistory.Name = "gvPurchasePriceHistory";
            this.gvPurchasePriceHistory.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvPurchasePriceHistory.OptionsView.EnableAppearanceEvenRow = true;
            this.gvPurchasePriceHistory.OptionsView.EnableAppearanceOddRow = true;
            this.gvPurchasePriceHistory.OptionsView.ShowGroupPanel = false;
            this.gvPurchasePriceHistory.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colDocDate, DevExpress.Data.ColumnSortOrder.Descending)});
            this.gvPurchasePriceHistory.DoubleClick += new System.EventHandler(this.gvPurchasePriceHistory_DoubleClick);
            // 
            // colAccNo
            // 
            resources.ApplyResources(this.colAccNo, "colAccNo");
            this.colAccNo.FieldName = "AccNo";
            this.colAccNo.Name = "colAccNo";
            this.colAccNo.OptionsColumn.AllowEdit = false;
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            this.colCompanyName.OptionsColumn.AllowEdit = false;
            // 
            // colBranchCode
            // 
            resources.ApplyResources(this.colBranchCode, "colBranchCode");
            this.colBranchCode.FieldName = "BranchCode";
            this.colBranchCode.Name = "colBranchCode";
            this.colBranchCode.OptionsColumn.AllowEdit = false;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.AllowEdit = false;
            // 
            // colDocType
            // 
            resources.ApplyResources(this.colDocType, "colDocType");
            this.colDocType.FieldName = "DocType";
            this.colDocType.Name = "colDocType";
            this.colDocType.OptionsColumn.AllowEdit = false;
            // 
            // colDocDate
            // 
            resources.ApplyResources(this.colDocDate, "colDocDate");
            this.colDocDate.FieldName = "DocDate";
            this.colDocDate.Name = "colDocDate";
            this.colDocDate.OptionsColumn.AllowEdit = false;
            // 
            // colDocNo
            // 
            resources.ApplyResources(this.colDocNo, "colDocNo");
            this.colDocNo.FieldName = "DocNo";
            this.colDocNo.Name = "colDocNo";
            this.colDocNo.OptionsColumn.AllowEdit = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowEdit = false;
            // 
            // colQty
            // 
            resources.ApplyResources(this.colQty, "colQty");
            this.colQty.FieldName = "Qty";
            this.colQty.Name = "colQty";
            this.colQty.OptionsColumn.AllowEdit = false;
            // 
            // colUnitPrice
            // 
            resources.ApplyResources(this.colUnitPrice, "colUnitPrice");
            this.colUnitPrice.FieldName = "UnitPrice";
            this.colUnitPrice.Name = "colUnitPrice";
            this.colUnitPrice.OptionsColumn.AllowEdit = false;
            // 
            // colLocalUnitPrice
            // 
            resources.ApplyResources(this.colLocalUnitPrice, "colLocalUnitPrice");
            this.colLocalUnitPrice.FieldName = "LocalUnitPrice";
            this.colLocalUnitPrice.Name = "colLocalUnitPrice";
            this.colLocalUnitPrice.OptionsColumn.AllowEdit = false;
            // 
            // colDiscount
            // 
            resources.ApplyResources(this.colDiscount, "colDiscount");
            this.colDiscount.FieldName = "Discount";
            this.colDiscount.Name = "colDiscount";
            this.colDiscount.OptionsColumn.AllowEdit = false;
            // 
            // colSubTotal
            // 
            resources.ApplyResources(this.colSubTotal, "colSubTotal");
            this.colSubTotal.FieldName = "SubTotal";
            this.colSubTotal.Name = "colSubTotal";
            this.colSubTotal.OptionsColumn.AllowEdit = false;
            // 
            // colLocalSubTotal
            // 
            resources.ApplyResources(this.colLocalSubTotal, "colLocalSubTotal");
            this.colLocalSubTotal.FieldName = "LocalSubTotal";
            this.colLocalSubTotal.Name = "colLocalSubTotal";
            this.colLocalSubTotal.OptionsColumn.AllowEdit = false;
            // 
            // colDocKey
            // 
            resources.ApplyResources(this.colDocKey, "colDocKey");
            this.colDocKey.FieldName = "DocKey";
            this.colDocKey.Name = "colDocKey";
            this.colDocKey.OptionsColumn.AllowEdit = false;
            // 
            // colProjNo
            // 
            resources.ApplyResources(this.colProjNo, "colProjNo");
            this.colProjNo.FieldName = "ProjNo";
            this.colProjNo.Name = "colProjNo";
            this.colProjNo.OptionsColumn.AllowEdit = false;
            // 
            // colDeptNo
            // 
            resources.ApplyResources(this.colDeptNo, "colDeptNo");
            this.colDeptNo.FieldName = "DeptNo";
            this.colDeptNo.Name = "colDeptNo";
            this.colDeptNo.OptionsColumn.AllowEdit = false;
            // 
            // colRate
            // 
            resources.ApplyResources(this.colRate, "colRate");
            this.colRate.FieldName = "Rate";
            this.colRate.Name = "colRate";
            this.colRate.OptionsColumn.AllowEdit = false;
            // 
            // colSmallestQty
            // 
            resources.ApplyResources(this.colSmallestQty, "colSmallestQty");
            this.colSmallestQty.FieldName = "SmallestQty";
            this.colSmallestQty.Name = "colSmallestQty";
            this.colSmallestQty.OptionsColumn.AllowEdit = false;
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            this.colTaxType.OptionsColumn.AllowEdit = false;
            // 
            // colFOCQty
            // 
            resources.ApplyResources(this.colFOCQty, "colFOCQty");
            this.colFOCQty.FieldName = "FOCQty";
            this.colFOCQty.Name = "colFOCQty";
            this.colFOCQty.OptionsColumn.AllowEdit = false;
            // 
            // colFurtherDesc
            // 
            resources.ApplyResources(this.colFurtherDesc, "colFurtherDesc");
            this.colFurtherDesc.ColumnEdit = this.repositoryItemButtonEdit1;
            this.colFurtherDesc.DisplayFormat.FormatString = "BLOB";
            this.colFurtherDesc.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.colFurtherDesc.FieldName = "FurtherDescription";
            this.colFurtherDesc.Name = "colFurtherDesc";            
            // 
            // repositoryItemButtonEdit1
            // 
            resources.ApplyResources(this.repositoryItemButtonEdit1, "repositoryItemButtonEdit1");
            this.repositoryItemButtonEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.repositoryItemButtonEdit1.Name = "repositoryItemButtonEdit1";
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.repositoryItemButtonEdit1.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.repositoryItemButtonEdit1_ButtonClick);
            // 
            // colCurrencyRate
            // 
            resources.ApplyResources(this.colCurrencyRate, "colCurrencyRate");
            this.colCurrencyRate.FieldName = "CurrencyRate";
            this.colCurrencyRate.Name = "colCurrencyRate";
            this.colCurrencyRate.OptionsColumn.AllowEdit = false;
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            this.colCurrencyCode.OptionsColumn.AllowEdit = false;
            // 
            // colAgent
            // 
            resources.ApplyResources(this.colAgent, "colAgent");
            this.colAgent.FieldName = "Agent";
            this.colAgent.Name = "colAgent";
            this.colAgent.OptionsColumn.AllowEdit = false;
            // 
            // colDtlKey
            // 
            resources.ApplyResources(this.colDtlKey, "colDtlKey");
            this.colDtlKey.FieldName = "DtlKey";
            this.colDtlKey.Name = "colDtlKey";
            this.colDtlKey.OptionsColumn.AllowEdit = false;
            this.colDtlKey.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colBarcode
            // 
            resources.ApplyResources(this.colBarcode, "colBarcode");
            this.colBarcode.FieldName = "Barcode";
            this.colBarcode.Name = "colBarcode";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barbtnPriceHistorySetting,
            this.barchkShowAllBranches});
            this.barManager1.MaxItemId = 3;
            this.barManager1.QueryShowPopupMenu += new DevExpress.XtraBars.QueryShowPopupMenuEventHandler(this.barManager1_QueryShowPopupMenu);
            // 
            // barDockControlTop
            // 
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            this.barDockControlTop.CausesValidation = false;
            // 
            // barDockControlBottom
            // 
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            this.barDockControlBottom.CausesValidation = false;
            // 
            // barDockControlLeft
            // 
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            this.barDockControlLeft.CausesValidation = false;
            // 
            // barDockControlRight
            // 
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            this.barDockControlRight.CausesValidation = false;
            // 
            // barbtnPriceHistorySetting
            // 
            resources.ApplyResources(this.barbtnPriceHistorySetting, "barbtnPriceHistorySetting");
            this.barbtnPriceHistorySetting.Id = 0;
            this.barbtnPriceHistorySetting.Name = "barbtnPriceHistorySetting";
            this.barbtnPriceHistorySetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbtnPriceHistorySetting_ItemClick);
            // 
            // barchkShowAllBranches
            // 
            resources.ApplyResources(this.barchkShowAllBranches, "barchkShowAllBranches");
            this.barchkShowAllBranches.Id = 2;
            this.barchkShowAllBranches.Name = "barchkShowAllBranches";
            this.barchkShowAllBranches.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.barchkShowAllBranches_CheckedChanged);
            // 
            // popupMenu1
            // 
            this.popupMenu1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barbtnPriceHistorySetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.barchkShowAllBranches)});
            this.popupMenu1.Manager = this.barManager1;
            this.popupMenu1.Name = "popupMenu1";
            // 
            // lblFilterByAgent
            // 
            resources.ApplyResources(this.lblFilterByAgent, "lblFilterByAgent");
            this.lblFilterByAgent.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblFilterByAgent.Appearance.BackColor")));
            this.lblFilterByAgent.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("lblFilterByAgent.Appearance.ForeColor")));
            this.lblFilterByAgent.Name = "lblFilterByAgent";
            // 
            // colCancelled
            // 
            resources.ApplyResources(this.colCancelled, "colCancelled");
            this.colCancelled.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colCancelled.FieldName = "Cancelled";
            this.colCancelled.Name = "colCancelled";
            this.colCancelled.OptionsColumn.AllowEdit = false;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // UCPurchasePriceHistory
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lblFilterByAgent);
            this.Controls.Add(this.gctrPurchasePriceHistory);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "UCPurchasePriceHistory";
            this.barManager1.SetPopupContextMenu(this, this.popupMenu1);
            ((System.ComponentModel.ISupportInitialize)(this.gvPackagePurchasePriceHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrPurchasePriceHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvPurchasePriceHistory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemButtonEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenu1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }		
	}
}
