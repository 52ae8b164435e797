/*
 * Builds the supplier price list report. A form helper holds the saved criteria and report options
 * and lists creditor codes. It passes the criteria's seven filters to a SupplierPriceList object,
 * whose SQL Server subclass fills a DataSet from ItemPrice rows joined to creditor, item and UOM
 * data, along with the newest matching purchase history. Both class families come from factory
 * methods that switch on DBSetting.ServerType and accept only SQL. The helper copies the result
 * into a report data set, adding sort and group columns and a one-row report option table. Inquire
 * or InquireReportBuilder must run before the report data source is built, because it reads the
 * data set they store.
 */
using System;
using System.Collections;
using System.Data.SqlClient;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierPriceList
{
    #region Report Type Handler
    /// <summary>
    /// Report type hook: it supplies the designer data through the form helper and assigns display
    /// formats to report columns before printing.
    /// </summary>
    public class ReportTypeHandler : BaseReportTypeHandler
    {
        #region IReportTypeHandler Members

         /// <summary>Gets a designer data source using for report design</summary>
        /// <param name="dbSetting">Database setting</param>
        /// <returns>Designer data source</returns>
        public override object GetDesignerDataSource(DBSetting dbSetting)
        {
            // Create loads the user's saved criteria, but the next line replaces them with new
            // defaults, so the designer's data does not depend on the last filters used.
            SupplierPriceListFormHelper helper = SupplierPriceListFormHelper.Create(dbSetting);
            helper.Criteria = new SupplierPriceListFormCriteria();
            // This call must come before GetReportDesignerDataSource, which copies the
            // SupplierPriceList table out of the DataSet stored here.
            helper.InquireReportBuilder();
            return helper.GetReportDesignerDataSource();
        }

       #endregion

        #region BeforePrint

        /// <summary>Occurs before method Print() is executed</summary>
        /// <param name="report">XtraReport</param>
        /// <param name="e">PrintEventArgs</param>
        public override void BeforePrint(DevExpress.XtraReports.UI.XtraReport report, System.Drawing.Printing.PrintEventArgs e)
        {
            // The report must be a BaseReport, since the as-cast gives null for any other type.
            // Formats are registered by column name and applied only when InitReport runs at the
            // end, so any new column format must be added above that call.
            ReportFormatter objReportFormatter = new ReportFormatter((report as BaseReport).DBSetting);
            objReportFormatter.AddColumnFormat("Qty1", FormatStringType.Quantity);
            objReportFormatter.AddColumnFormat("Qty2", FormatStringType.Quantity);
            objReportFormatter.AddColumnFormat("Qty3", FormatStringType.Quantity);
            objReportFormatter.AddColumnFormat("Qty4", FormatStringType.Quantity);
            objReportFormatter.AddColumnFormat("FocQty", FormatStringType.Quantity);
            objReportFormatter.AddColumnFormat("LastPurchaseQty", FormatStringType.Quantity);
            // Prices, including the fixed and last purchase prices, use the unit cost format; only
            // the creditor credit and overdue limits below use Amount.
            objReportFormatter.AddColumnFormat("Price1", FormatStringType.UnitCost);
            objReportFormatter.AddColumnFormat("Price2", FormatStringType.UnitCost);
            objReportFormatter.AddColumnFormat("Price3", FormatStringType.UnitCost);
            objReportFormatter.AddColumnFormat("Price4", FormatStringType.UnitCost);
            objReportFormatter.AddColumnFormat("LastPurchaseUnitPrice", FormatStringType.UnitCost);
            // Discount columns, both the four break levels and the fixed and last purchase
            // discounts, are shown as percentages.
            objReportFormatter.AddColumnFormat("DetailDiscount1", FormatStringType.Percent);
            objReportFormatter.AddColumnFormat("DetailDiscount2", FormatStringType.Percent);
            objReportFormatter.AddColumnFormat("DetailDiscount3", FormatStringType.Percent);
            objReportFormatter.AddColumnFormat("DetailDiscount4", FormatStringType.Percent);
            objReportFormatter.AddColumnFormat("FixedPrice", FormatStringType.UnitCost);
            objReportFormatter.AddColumnFormat("FixedDetailDiscount", FormatStringType.Percent);
            objReportFormatter.AddColumnFormat("LastPurchaseDiscount", FormatStringType.Percent);
            objReportFormatter.AddColumnFormat("CreditorCreditLimit", FormatStringType.Amount);
            objReportFormatter.AddColumnFormat("CreditorOverdueLimit", FormatStringType.Amount);
            objReportFormatter.AddColumnFormat("LastPurchaseDate", FormatStringType.Date);
            objReportFormatter.AddColumnFormat("CreditorExemptExpiryDate", FormatStringType.Date);
            objReportFormatter.InitReport(report);
        }
        #endregion

    }
    #endregion
	
    #region SupplierPriceList

    /// <summary>
    /// Holds one inquiry's filters and the DataSet it fills. The two query methods are virtual and
    /// empty here, so rows come only from the subclass that Create returns.
    /// </summary>
    public class SupplierPriceList
    {
        /// <summary>
        /// Connection settings, passed to the constructor and used by subclasses to open their
        /// connections.
        /// </summary>
        protected DBSetting myDBSetting;
        protected System.Data.DataSet mySupplierPriceList;
        
        /// <summary>
        /// Stored by Inquire only when the list is non-empty; otherwise it keeps its earlier value,
        /// which is null on a new object.
        /// </summary>
        protected ArrayList myCreditorCode;
        /// <summary>
        /// Set by each Inquire before a query method runs; the SQL subclass turns them into its
        /// WHERE conditions.
        /// </summary>
        protected Filter myCreditorFilter;
        protected Filter myPurchaseAgentFilter;
        protected Filter myAreaFilter; 
        protected Filter myCreditorTypeFilter;
        protected Filter myItemFilter;
        protected Filter myItemGroupFilter;
        protected Filter myItemTypeFilter;

        /// <summary>
        /// Name given both to the DataSet and to the table the queries fill; the helper uses it to
        /// find that table.
        /// </summary>
        public const string CREDITORTABLENAME = "SupplierPriceList";	

       
		//Data Set
		public System.Data.DataSet DsSupplierPriceList
        {
            // Null until Inquire has run, then a new DataSet on each call.
            get {return mySupplierPriceList;}
        }

        #region Constructor

        /// <summary>
        /// Protected, so instances are made through Create, which picks the subclass for the server
        /// type.
        /// </summary>
        protected SupplierPriceList(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;           
        }

        #endregion

        #region Factory Method
        public static SupplierPriceList Create(DBSetting dbSetting)
        {             
			SupplierPriceList objSupplierPriceList;         
            // Only DBServerType.SQL is handled; any other server type throws ArgumentException
            // with the type in its message.
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    objSupplierPriceList = new SupplierPriceListSQL(dbSetting);
                    break;          
                default:
                    throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
            }
            return objSupplierPriceList;
        }

        #endregion

        #region Public Function

        /// <summary>Searches the supplier price list by the specified filters.</summary>
        public void Inquire( ArrayList creditorCode,
                             Filter creditorFilter,
                             Filter purchaseagentFilter, 
                             Filter areaFilter,
                             Filter creditortypeFilter,
                             Filter itemFilter,
                             Filter itemgroupFilter,
                             Filter itemtypeFilter
                           )
        {
            // Each call starts a new DataSet, so rows from an earlier Inquire are not mixed into
            // this result.
            mySupplierPriceList = new System.Data.DataSet(CREDITORTABLENAME);            
            myCreditorFilter = creditorFilter;
            myPurchaseAgentFilter = purchaseagentFilter;
            myAreaFilter = areaFilter;
            myCreditorTypeFilter = creditortypeFilter;
            myItemFilter = itemFilter;
            myItemGroupFilter = itemgroupFilter;
            myItemTypeFilter = itemtypeFilter;
            // creditorCode must not be null. An empty list takes the branch that, in the SQL
            // subclass, fills a table that has every column and zero rows. For example, with no
            // creditors in vCreditor the report still gets its full schema.
            if (creditorCode.Count > 0)
            {
                myCreditorCode = creditorCode;
                GetCreditor();
            }
            else
            {
                QueryZeroCreditorCodeProvided();
            }
        }

        /// <summary>
        /// Runs the price list query with the filters stored by the last Inquire; it relies on
        /// Inquire having created mySupplierPriceList to fill.
        /// </summary>
        public void GetCreditor()
        {
            QuerySupplierPriceList();

        }

        #endregion

        #region Protected Method

        /// <summary>Not being implemented.</summary>	
        protected virtual void QueryZeroCreditorCodeProvided()
        {

        }

        /// <summary>Query code from Supplier List.</summary>		
        protected virtual void QuerySupplierPriceList()
        {

        }
        #endregion

    }

    #endregion
	
    #region Form Criteria

    /// <summary>
    /// Marked Serializable; the helper saves and reloads instances through PersistenceUtil under a
    /// fixed setting name.
    /// </summary>
    [Serializable()]
    public class SupplierPriceListFormCriteria : ReportCriteria
    {
        private SupplierPriceListSortByOption mySortBy;
        private SupplierPriceListGroupByOption myGroupBy;
        private bool myAdvancedOptions;
        /// <summary>
        /// The first Filter argument matches the table aliases in the SQL subclass's query (A for
        /// ItemPrice, B for vCreditor, C for vItem), so each filter's column is read from the right
        /// joined table.
        /// </summary>
        private Filter myCreditorFilter = new Filter("A", "AccNo", Localizer.GetString(SupplierPriceListStringId.Code_AccNo), FilterControlType.Creditor);
        private Filter myPurchaseAgentFilter = new Filter("B", "CreditorPurchaseAgent", Localizer.GetString(SupplierPriceListStringId.Code_PurchaseAgent), FilterControlType.PurchaseAgent);
        private Filter myAreaFilter = new Filter("B", "CreditorAreaCode", Localizer.GetString(SupplierPriceListStringId.Code_AreaCode), FilterControlType.Area);
        private Filter myCreditorTypeFilter = new Filter("B", "CreditorType", Localizer.GetString(SupplierPriceListStringId.Code_CreditorType), FilterControlType.CreditorType);
        /// <summary>
        /// The item filters use alias C, the left-joined vItem view.
        /// </summary>
        private Filter myItemFilter = new Filter("C", "ItemCode", Localizer.GetString(SupplierPriceListStringId.Code_StockItem), FilterControlType.Item);
        private Filter myItemGroupFilter = new Filter("C", "ItemGroup", Localizer.GetString(SupplierPriceListStringId.Code_StockGroup), FilterControlType.ItemGroup);
        private Filter myItemTypeFilter = new Filter("C", "ItemType", Localizer.GetString(SupplierPriceListStringId.Code_ItemType), FilterControlType.ItemType);

        #region Public Properties & Functions

        /// <summary>Gets the search filter.</summary>
        public Filter CreditorFilter
        {
            // The filter properties are read-only, but they return the held Filter objects, so
            // edits made through them stay in the criteria and are saved with it.
            get
            {
                return myCreditorFilter;
            }
        }

        public Filter PurchaseAgentFilter
        {
            get
            {
                return myPurchaseAgentFilter;
            }
        }

        public Filter AreaFilter
        {
            get
            {
                return myAreaFilter;
            }
        }

        public Filter CreditorTypeFilter
        {
            get
            {
                return myCreditorTypeFilter;
            }
        }

        public Filter ItemFilter
        {
            get
            {
                return myItemFilter;
            }
        }

        public Filter ItemGroupFilter
        {
            get
            {
                return myItemGroupFilter;
            }
        }

        public Filter ItemTypeFilter
        {
            get
            {
                return myItemTypeFilter;
            }
        }

        /// <summary>Gets or sets the report sort by option.</summary>
        public SupplierPriceListSortByOption SortBy
        {
            get { return mySortBy; }
            set { mySortBy = value; }
        }
        /// <summary>Gets or sets the report group by option.</summary>
        public SupplierPriceListGroupByOption GroupBy
        {
            get { return myGroupBy; }
            set { myGroupBy = value; }
        }

        /// <summary>Gets or sets whether to show all the search criteria.</summary>
        public bool ShowCriteria
        {
            // Backed by a field inherited from ReportCriteria, since this class declares no such
            // field.
            get { return myShowCriteria; }
            set { myShowCriteria = value; }
        }

        public bool AdvancedOptions
        {
            get { return myAdvancedOptions; }
            set { myAdvancedOptions = value; }

        }

        #region Protected

        /// <summary>
        /// Appends the readable text of each of the seven filters, in a fixed order, to the base
        /// class's list, skipping filters whose text is empty.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList str = base.GetFilterOptionsText();

            string strFilterDescription = myCreditorFilter.BuildReadableText(false);
            if (strFilterDescription.Length > 0)
            {
                str.Add(strFilterDescription);
            }

            strFilterDescription = myPurchaseAgentFilter.BuildReadableText(false);
            if (strFilterDescription.Length > 0)
            {
                str.Add(strFilterDescription);
            }

            strFilterDescription = myAreaFilter.BuildReadableText(false);
            if (strFilterDescription.Length > 0)
            {
                str.Add(strFilterDescription);
            }

            strFilterDescription = myCreditorTypeFilter.BuildReadableText(false);
            if (strFilterDescription.Length > 0)
            {
                str.Add(strFilterDescription);
            }

            strFilterDescription = myItemFilter.BuildReadableText(false);
            if (strFilterDescription.Length > 0)
            {
                str.Add(strFilterDescription);
            }

            strFilterDescription = myItemGroupFilter.BuildReadableText(false);
            if (strFilterDescription.Length > 0)
            {
                str.Add(strFilterDescription);
            }

            strFilterDescription = myItemTypeFilter.BuildReadableText(false);
            if (strFilterDescription.Length > 0)
            {
                str.Add(strFilterDescription);
            }
            // The count includes entries from the base class, so the no-filter text is added only
            // when neither the base nor any filter produced text.
            if (str.Count == 0)
            {
                str.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }
            return str;
            
        }

        /// <summary>
        /// Adds the localized names of the chosen sort and group options after the base report
        /// options.
        /// </summary>
        protected override ArrayList GetReportOptionsText()
        {
            ArrayList reportOptions = base.GetReportOptionsText();
            reportOptions.Add(base.GetSortByText(Localizer.GetString(mySortBy)));
            reportOptions.Add(base.GetGroupByText(Localizer.GetString(myGroupBy)));
            return reportOptions;
        }
       
        #endregion

        #endregion
    }
    #endregion

    #region HelperClass

    /// <summary>
    /// Drives an inquiry for the form: it lists creditor codes, runs a SupplierPriceList query,
    /// keeps its DataSet, and shapes it into report data and options. The SQL subclass supplies
    /// GetCreditorCode.
    /// </summary>
    public class SupplierPriceListFormHelper
    {
        public const string ReportType = "Supplier Price List";

        protected DBSetting myDBSetting;
        protected SupplierPriceListFormCriteria myCriteria;

        /// <summary>
        /// Saved as a per-user setting, unlike the criteria, which are saved with the database
        /// setting.
        /// </summary>
        private BasicReportOption myReportOption;
        /// <summary>
        /// Both are replaced by each Inquire or InquireReportBuilder and stay null before either
        /// runs.
        /// </summary>
        private System.Data.DataTable mydtblSupplierPriceList;
        private System.Data.DataSet mydsSupplierPriceList;
        /// <summary>
        /// Assigned in Create and read by the SQL subclass to add agent restrictions.
        /// </summary>
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        #region Public Properties & Functions

        /// <summary>Gets or sets the current supplier price list form criteria.</summary>
        public SupplierPriceListFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        /// <summary>Gets the supplier price list report option.</summary>
        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        /// <summary>Gets the supplier price list.</summary>
        public System.Data.DataTable dtblSupplierPriceList
        {
            get { return mydtblSupplierPriceList; }
        }

        public System.Data.DataSet dsSupplierPriceList
        {
            get {return mydsSupplierPriceList;}
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Called only through a subclass constructor from Create. It sets default criteria and
        /// tries to load the saved report options.
        /// </summary>
        internal SupplierPriceListFormHelper()
        {
            // The saved criteria are read by Create, once the database setting is known.
            myCriteria = new SupplierPriceListFormCriteria();
            try
            {
                // Report options that cannot be loaded fall back to a new BasicReportOption.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("SupplierPriceListReportOption.setting");
            }
            catch (Exception)
            {
            }
            // Covers both a failed load, whose exception is discarded, and a load that returned
            // null.
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }
        #endregion

        #region Factory Method
        /// <summary>
        /// Picks the SQL helper for DBServerType.SQL and throws ArgumentException for any other
        /// server type.
        /// </summary>
        public static SupplierPriceListFormHelper Create(DBSetting dbSetting)
        {
            SupplierPriceListFormHelper listingForm;            
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    listingForm = new SupplierPriceListFormHelperSQL();
                    break;
                default:
                    throw new ArgumentException(string.Format("Server type: {0} not supported.", dbSetting.ServerType));
            }
            // The setting and authentication are assigned after construction, so neither is
            // available inside the constructor.
            listingForm.myDBSetting = dbSetting;
            listingForm.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            try
            {
                // Saved criteria are read once the database setting is known; load failures keep
                // the defaults set by the constructor.
                SupplierPriceListFormCriteria loadedCriteria = (SupplierPriceListFormCriteria)PersistenceUtil.LoadCriteriaData(dbSetting, "SupplierPriceListFormCriteria.setting");
                // A null result keeps the default criteria from the constructor.
                if (loadedCriteria != null)
                {
                    listingForm.myCriteria = loadedCriteria;
                }
            }
            catch (Exception)
            {
            }

            return listingForm;
        }
        #endregion

        #region Public Function
        /// <summary>Saves search criteria.</summary>
        public void SaveSetting()
        {
            // Uses the same file name that Create reads, so saved criteria are picked up by the
            // next Create for this database setting.
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "SupplierPriceListFormCriteria.setting");
        }
        /// <summary>Saves report options.</summary>
        public void SaveReportOption()
        {
            // Uses the same file name that the constructor loads.
            PersistenceUtil.SaveUserSetting(myReportOption, "SupplierPriceListReportOption.setting");
        }

        /// <summary>Inquires the supplier price list with the specified search criteria.</summary>   
        public void Inquire()
        {

            System.Data.DataTable dtblCreditor;
            System.Collections.ArrayList  arrCreditor;

            // The base GetCreditorCode returns null, so this path needs the SQL subclass that
            // Create builds. That subclass returns a table with a CreditorCode column.
            dtblCreditor = GetCreditorCode(false);

            arrCreditor = new System.Collections.ArrayList();
            // Capacity is preset to the row count, so the list does not regrow while the codes are
            // copied.
            arrCreditor.Capacity = dtblCreditor.Rows.Count;
            foreach (System.Data.DataRow dr in dtblCreditor.Rows)
            {
                arrCreditor.Add(dr["CreditorCode"].ToString());
            }

            SupplierPriceList objSupplierPriceList;
            // A new SupplierPriceList is made for each inquiry, so no query state is carried
            // between inquiries.
            objSupplierPriceList = SupplierPriceList.Create(myDBSetting);
            objSupplierPriceList.Inquire(arrCreditor, myCriteria.AreaFilter, myCriteria.CreditorFilter, myCriteria.CreditorTypeFilter,
                                         myCriteria.PurchaseAgentFilter, myCriteria.ItemFilter, myCriteria.ItemGroupFilter,
                                         myCriteria.ItemTypeFilter);
    
            mydsSupplierPriceList = objSupplierPriceList.DsSupplierPriceList;

            if (mydsSupplierPriceList != null)
            {
                // The table is looked up by CREDITORTABLENAME, the name both SQL queries fill.
                mydtblSupplierPriceList = mydsSupplierPriceList.Tables[SupplierPriceList.CREDITORTABLENAME];
            }
            else
            {
                mydtblSupplierPriceList = null;
            }

        }

        /// <summary>
        /// Same steps as Inquire but calls GetCreditorCode(true). It keeps the DataSet for
        /// GetReportDataSource and takes the table named Summary from it for dtblSupplierPriceList.
        /// </summary>
        public void InquireReportBuilder()
        {            
            System.Data.DataTable dtblCreditor;
            System.Collections.ArrayList arrCreditor;

            dtblCreditor = GetCreditorCode(true);

            arrCreditor = new System.Collections.ArrayList();
            arrCreditor.Capacity = dtblCreditor.Rows.Count;
            foreach (System.Data.DataRow dr in dtblCreditor.Rows)
            {
                arrCreditor.Add(dr["CreditorCode"].ToString());
            }

            SupplierPriceList objSupplierPriceList;
            objSupplierPriceList = SupplierPriceList.Create(myDBSetting);
            objSupplierPriceList.Inquire(arrCreditor, myCriteria.AreaFilter, myCriteria.CreditorFilter, myCriteria.CreditorTypeFilter,
                                         myCriteria.PurchaseAgentFilter, myCriteria.ItemFilter, myCriteria.ItemGroupFilter,
                                         myCriteria.ItemTypeFilter);
            mydsSupplierPriceList = objSupplierPriceList.DsSupplierPriceList;

            if (mydsSupplierPriceList != null)
            {
                mydtblSupplierPriceList = mydsSupplierPriceList.Tables["Summary"];
            }
            else
            {
                mydtblSupplierPriceList= null;
            }
        }

        /// <summary>Generates the report option data set.</summary>      
        public System.Data.DataTable ReportOptions()
        {
            // Builds a one-row table of display strings for the report. The labels here are fixed
            // English text, unlike the localized option text in the criteria.
            System.Data.DataTable dtblReportOptions = new System.Data.DataTable("Report Option");

            dtblReportOptions.Columns.Add("SortBy", typeof(string));
            dtblReportOptions.Columns.Add("GroupBy", typeof(string));
            dtblReportOptions.Columns.Add("Criteria", typeof(string));
            dtblReportOptions.Columns.Add("ShowCriteria", typeof(string));

            if (this.Criteria != null)
            {                              
                System.Data.DataRow row = dtblReportOptions.NewRow();
                row["Criteria"] = myCriteria.ReadableText;
                // A SortBy other than these two values leaves the SortBy cell as DBNull.
                if (this.Criteria.SortBy == SupplierPriceListSortByOption.ItemCode)
                {
                    row["SortBy"] = "Item Code";
                }
                else if (this.Criteria.SortBy == SupplierPriceListSortByOption.ItemDescription)
                {
                    row["SortBy"] = "Item Description";
                }

                // Any GroupBy that is not None, PurchaseAgent or Area falls to the last branch and
                // shows Creditor Type.
                if (myCriteria.GroupBy == SupplierPriceListGroupByOption.None)
                {
                    row["GroupBy"] = "None";
                }
                else if (myCriteria.GroupBy == SupplierPriceListGroupByOption.PurchaseAgent)
                {
                    row["GroupBy"] = "Purchase Agent";
                }
                else if (myCriteria.GroupBy == SupplierPriceListGroupByOption.Area)
                {
                    row["GroupBy"] = "Area";
                }
                else
                {
                    row["GroupBy"] = "Creditor Type";
                }

                if (myCriteria.ShowCriteria)
                {
                    row["ShowCriteria"] = "Yes";
                }
                else
                {
                    row["ShowCriteria"] = "No";
                }

                dtblReportOptions.Rows.Add(row);
            }
            else
            {
                // With no criteria, the row shows the same defaults as a new criteria object
                // would: Item Code sort, no grouping, criteria hidden.
                System.Data.DataRow row = dtblReportOptions.NewRow();
                row["Criteria"] = "Default criteria";
                row["SortBy"] = "Item Code";
                row["GroupBy"] = "None";
                row["ShowCriteria"] = "No";
                dtblReportOptions.Rows.Add(row);

            }



            return dtblReportOptions;
        }

        /// <summary>
        /// Public entry used by the report type handler; it returns the same data set that
        /// DesignReport uses.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return this.GetReportDataSource();
        }

        /// <summary>
        /// Builds the report data set from the last inquiry's result. It adds sort and group key
        /// columns to each row, then adds the report option table and the default tables.
        /// </summary>
        private object GetReportDataSource()
        {            
            DocumentReportDataSet dsReport = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
            // Needs a prior Inquire or InquireReportBuilder, since dsSupplierPriceList is null
            // before that. Copy gives the report its own table, so the columns added below do not
            // alter the helper's data.
            dsReport.Tables.Add(dsSupplierPriceList.Tables["SupplierPriceList"].Copy());
            dsReport.Tables["SupplierPriceList"].TableName = "SupplierPriceList";
            // Columns are added to Tables[0], which the loop below treats as the copied price list
            // table.
            dsReport.Tables[0].Columns.Add("GroupID", System.Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDName", System.Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("GroupIDDescription", System.Type.GetType("System.String"));
            dsReport.Tables[0].Columns.Add("SortID", System.Type.GetType("System.String"));           

            foreach (System.Data.DataRow dr in dsReport.Tables[0].Rows)
            {
                if (this.Criteria != null)
                {                    
                    // For example, with SortBy set to ItemDescription, a row whose ItemDescription
                    // is Bolt gets the SortID Bolt. With any other SortBy value, SortID stays
                    // DBNull.
                    if (this.Criteria.SortBy == SupplierPriceListSortByOption.ItemCode)
                    {
                        dr["SortID"] = dr["ItemCode"].ToString();
                    }
                    else if (this.Criteria.SortBy == SupplierPriceListSortByOption.ItemDescription)
                    {
                        dr["SortID"] = dr["ItemDescription"].ToString();
                    }
                }

                // With GroupBy None, the three group columns stay DBNull for every row.
                if (Criteria.GroupBy != SupplierPriceListGroupByOption.None)
                {                 
                    if (Criteria.GroupBy == SupplierPriceListGroupByOption.PurchaseAgent)
                    {
                        dr["GroupID"] = dr["CreditorPurchaseAgent"];
                        dr["GroupIDName"] = Localizer.GetString(SupplierPriceListGroupByOption.PurchaseAgent) + ":";
                        dr["GroupIDDescription"] = dr["CreditorPurchaseAgentDescription"].ToString();
                        dr.EndEdit();
                    }
                    else if (Criteria.GroupBy == SupplierPriceListGroupByOption.Area)
                    {
                        // For example, grouping by Area gives a row with CreditorAreaCode N1 the
                        // GroupID N1, the localized Area label plus a colon as its GroupIDName,
                        // and the area description as its GroupIDDescription.
                        dr["GroupID"] = dr["CreditorAreaCode"];
                        dr["GroupIDName"] = Localizer.GetString(SupplierPriceListGroupByOption.Area) + ":";
                        dr["GroupIDDescription"] = dr["CreditorAreaDescription"].ToString();
                        dr.EndEdit();
                    }
                    else
                    {
                        // This branch covers every GroupBy other than None, PurchaseAgent and
                        // Area, and groups by creditor type.
                        dr["GroupID"] = dr["CreditorType"];
                        dr["GroupIDName"] = Localizer.GetString(SupplierPriceListGroupByOption.CreditorType) + ":";
                        dr["GroupIDDescription"] = dr["CreditorTypeDescription"].ToString();
                        dr.EndEdit();
                    }
                }
            }
            // The option table is added after the row loop, so it holds the same criteria used for
            // the SortID and group columns.
            dsReport.Tables.Add(this.ReportOptions());
            dsReport.AddDefaultTables();
            return dsReport;
        }

        public void DesignReport()
        {
            // Opens the designer on the data from the last inquiry, so one must have run first.
            ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
        }

        #endregion

        #region Virtual Function

        /// <summary>
        /// Returns null here; the SQL subclass replaces it with a database query.
        /// </summary>
        public virtual System.Data.DataTable GetCreditorCode(bool IsGetAll)
        {
            return null;
        }

        #endregion
    }
    #endregion

    #region HelperSQL

    /// <summary>
    /// SQL Server version of the helper; it supplies the creditor code query and a WHERE builder
    /// over the criteria filters plus the user's sales agent restriction.
    /// </summary>
    public class SupplierPriceListFormHelperSQL : SupplierPriceListFormHelper
    {
        #region Data Source Functions

        /// <summary>
        /// Joins the filter SQL and the agent restriction. For example, filter text X and
        /// restriction Y give WHERE X AND Y; only Y gives WHERE Y; neither gives an empty string.
        /// </summary>
        private string GetWhereSQL(SqlCommand cmd)
        {
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myCriteria.CreditorFilter);
            searchCriteria.AddFilter(myCriteria.AreaFilter);
            searchCriteria.AddFilter(myCriteria.CreditorTypeFilter);
            searchCriteria.AddFilter(myCriteria.PurchaseAgentFilter);
            searchCriteria.AddFilter(myCriteria.ItemFilter);
            searchCriteria.AddFilter(myCriteria.ItemGroupFilter);
            searchCriteria.AddFilter(myCriteria.ItemTypeFilter);

            string strSQL = searchCriteria.BuildSQL(cmd);
            // Both builders receive the same cmd, so anything they attach to it belongs to one
            // command.
            string strSalesAgentRestriction = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd);
            if (strSQL.Length > 0)
            {
                if (strSalesAgentRestriction.Length > 0)
                {
                    strSQL += " AND " + strSalesAgentRestriction;
                }
                return "WHERE " + strSQL;
            }
            else
            {
                if (strSalesAgentRestriction.Length > 0)
                    return "WHERE " + strSalesAgentRestriction;
                return "";
            }
        }

        /// <summary>Query code from database.</summary>
        public override System.Data.DataTable GetCreditorCode(bool IsGetAll)
        {
            SqlConnection objConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand objCmd = new SqlCommand();
            objCmd.Connection = objConn;

            // Reads every creditor code from vCreditor, with no filter applied here; the criteria
            // filters are applied later by SupplierPriceList.
            string strSQL =	"SELECT CreditorCode FROM vCreditor B ";

            objCmd.CommandText = strSQL;
            SqlDataAdapter objAdapter = new SqlDataAdapter(objCmd);
            System.Data.DataTable dtblCreditor;
            dtblCreditor = new System.Data.DataTable();
                        
            objConn.Open();
            try
            {
                objAdapter.Fill(dtblCreditor);
            }
            catch (SqlException ex)
            {
                // Only SqlException is handed to DataError.HandleSqlException; other exceptions
                // propagate. The finally block closes and disposes the connection in every case.
                DataError.HandleSqlException(ex);
            }
            finally
            {
                objConn.Close();
                objConn.Dispose();
            }

            return dtblCreditor;
        }

        #endregion

    }

    #endregion

    #region SupplierPriceListSQL

    /// <summary>
    /// SQL Server implementation of the price list queries; it adds the user's purchase agent
    /// restriction to the filters.
    /// </summary>
    public class SupplierPriceListSQL : SupplierPriceList
    {
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;

        internal SupplierPriceListSQL(DBSetting dbSetting): base(dbSetting)
        {
            // The authentication object is fetched per instance from the database setting and
            // provides the agent filter used in QuerySupplierPriceList.
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(myDBSetting);
        }

        #region Select Function
        protected override void QueryZeroCreditorCodeProvided()
        {
            // WHERE 1=0 returns no rows, but Fill still creates the table with every selected
            // column, giving the report its schema when no creditor codes were supplied. The
            // subqueries here match on account and item only.
            string strSQL = "SELECT B.*, C.*, D.UOM, A.SuppCustItemCode AS CustomerItemCode, A.Ref, A.UseFixedPrice, A.FixedPrice, A.FixedDetailDiscount, A.Qty1, A.Qty2, A.Qty3, A.Qty4, A.Price1, A.Price2, A.Price3, A.Price4, A.DetailDiscount1, A.DetailDiscount2, A.DetailDiscount3, A.DetailDiscount4, A.FocLevel, A.FocQty, A.BonusPointQty, A.BonusPoint, (SELECT Top 1 i.DocDate FROM IPHIST i WHERE i.AccNo = A.AccNo AND i.ItemCode = A.ItemCode AND i.DocType IN ('PO', 'GR', 'PI', 'CP') ORDER BY i.DocDate DESC )AS LastPurchaseDate, (SELECT Top 1 i.Qty  FROM IPHIST i WHERE i.AccNo = A.AccNo AND i.ItemCode = A.ItemCode AND i.DocType IN ('PO', 'GR', 'PI', 'CP') ORDER BY i.DocDate DESC) AS LastPurchaseQty, (SELECT Top 1 i.UnitPrice FROM IPHIST i WHERE i.AccNo = A.AccNo AND i.ItemCode = A.ItemCode AND i.DocType IN ('PO', 'GR', 'PI', 'CP') ORDER BY i.DocDate DESC) AS LastPurchaseUnitPrice, (SELECT Top 1 i.Discount FROM IPHIST i WHERE i.AccNo = A.AccNo AND i.ItemCode = A.ItemCode AND i.DocType IN ('PO', 'GR', 'PI', 'CP') ORDER BY i.DocDate DESC) AS LastPurchaseDiscount FROM ItemPrice A INNER JOIN vCreditor B ON A.AccNo = B.CreditorCode LEFT OUTER JOIN vItem C ON A.ItemCode = C.ItemCode LEFT OUTER JOIN ItemUOM D ON A.UOM = D.UOM AND A.ItemCode = D.ItemCode WHERE 1=0 ";
            SqlConnection objConn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                objConn.Open();
                SqlDataAdapter objAdapter = new SqlDataAdapter(new SqlCommand(strSQL, objConn));
                // Filling into CREDITORTABLENAME places the empty table where the helper looks for
                // it.
                objAdapter.Fill(mySupplierPriceList, CREDITORTABLENAME);

            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                objConn.Close();
                objConn.Dispose();
            }

        }

        /// <summary>Query the supplier price list from database.</summary>		
        protected override void QuerySupplierPriceList()
        {
            // The seven stored filters are combined into one SearchCriteria; BuildSQL then turns
            // them into a single condition string.
            SearchCriteria searchCriteria = new SearchCriteria();
            searchCriteria.AddFilter(myCreditorFilter);
            searchCriteria.AddFilter(myPurchaseAgentFilter);            
            searchCriteria.AddFilter(myAreaFilter);
            searchCriteria.AddFilter(myCreditorTypeFilter);
            searchCriteria.AddFilter(myItemFilter);
            searchCriteria.AddFilter(myItemGroupFilter);
            searchCriteria.AddFilter(myItemTypeFilter);
            

            SqlConnection objConn = new SqlConnection(myDBSetting.ConnectionString);
            SqlCommand objCmd = new SqlCommand();
            // BuildSQL receives objCmd, the same command executed below, so anything it attaches
            // to the command goes with this query.
            string strSQL = searchCriteria.BuildSQL(objCmd);
            if (strSQL.Length > 0)
            {
                // Non-empty filter text is prefixed so it follows the fixed PriceCategory
                // condition. For example, X becomes AND X.
                strSQL = " AND " + strSQL;
            }
            string strUserAccessRightSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(objCmd, "B.CreditorPurchaseAgent");
            if (strUserAccessRightSQL.Length > 0)
            {
                // The agent restriction is wrapped in parentheses so its own OR or AND terms stay
                // grouped. For example, Y becomes AND ( Y ).
                strUserAccessRightSQL = "AND (" + strUserAccessRightSQL + " )";
            }

            // The inner query keeps only ItemPrice rows with a null PriceCategory. Each of the
            // four subqueries takes the newest IPHIST row by DocDate for the same account, item
            // and UOM among the listed document types. The outer query then drops prices that have
            // no such history, because their LastPurchaseDate is null.
            strSQL = "SELECT * FROM (SELECT B.*, C.*, D.UOM, A.SuppCustItemCode AS CustomerItemCode, A.Ref, A.UseFixedPrice, A.FixedPrice, A.FixedDetailDiscount, A.Qty1, A.Qty2, A.Qty3, A.Qty4, A.Price1, A.Price2, A.Price3, A.Price4, A.DetailDiscount1, A.DetailDiscount2, A.DetailDiscount3, A.DetailDiscount4, A.FocLevel, A.FocQty, A.BonusPointQty, A.BonusPoint, (SELECT Top 1 i.DocDate FROM IPHIST i WHERE i.AccNo = A.AccNo AND i.ItemCode = A.ItemCode AND i.UOM = A.UOM AND i.DocType IN ('PO', 'GR', 'PI', 'CP') ORDER BY i.DocDate DESC )AS LastPurchaseDate, (SELECT Top 1 i.Qty  FROM IPHIST i WHERE i.AccNo = A.AccNo AND i.ItemCode = A.ItemCode AND i.UOM = A.UOM AND i.DocType IN ('PO', 'GR', 'PI', 'CP') ORDER BY i.DocDate DESC) AS LastPurchaseQty, (SELECT Top 1 i.UnitPrice FROM IPHIST i WHERE i.AccNo = A.AccNo AND i.ItemCode = A.ItemCode AND i.UOM = A.UOM AND i.DocType IN ('PO', 'GR', 'PI', 'CP') ORDER BY i.DocDate DESC) AS LastPurchaseUnitPrice, (SELECT Top 1 i.Discount FROM IPHIST i WHERE i.AccNo = A.AccNo AND i.ItemCode = A.ItemCode AND i.UOM = A.UOM AND i.DocType IN ('PO', 'GR', 'PI', 'CP') ORDER BY i.DocDate DESC) AS LastPurchaseDiscount FROM ItemPrice A INNER JOIN vCreditor B ON A.AccNo = B.CreditorCode LEFT OUTER JOIN vItem C ON A.ItemCode = C.ItemCode LEFT OUTER JOIN ItemUOM D ON A.UOM = D.UOM AND A.ItemCode = D.ItemCode WHERE A.PriceCategory IS NULL " + strSQL + strUserAccessRightSQL + ") SupplierPriceList WHERE LastPurchaseDate IS NOT NULL ";        
            
            try
            {
                objConn.Open();
                objCmd.CommandText = strSQL;
                objCmd.Connection = objConn;
		        SqlDataAdapter objAdapter = new SqlDataAdapter(objCmd);
                // Rows go into the CREDITORTABLENAME table of the DataSet that Inquire created;
                // the connection is closed in finally even when the query fails.
                objAdapter.Fill(mySupplierPriceList, CREDITORTABLENAME);

            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                objConn.Close();
                objConn.Dispose();
            }
        }

        #endregion

    }

    #endregion
}
