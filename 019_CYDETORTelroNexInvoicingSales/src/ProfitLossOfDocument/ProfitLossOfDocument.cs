/*
 * Base for the profit-and-loss-by-document report. Create picks a server-specific subclass.
 * Inquire or CallFromContribution then copy the criteria into protected fields and run the virtual
 * query hooks, which the subclass overrides to fill myDsProfitLossOfDocument. Inquire runs
 * QueryMainControl then QueryMain and afterwards links the "Main" and "ProfitLoss" tables on
 * DocKey. CallFromContribution runs only QueryMain, using a sales-agent filter and a date range.
 * Each call builds a new DataSet, so DsProfitLossOfDocument holds only the latest result.
 */
using System;
using System.Data;
using System.Collections;
using System.Drawing;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.ProfitLossOfDocument
{
    public class ProfitLossOfDocument
	{
        /// <summary>
        /// Table names shared with the query subclass. Inquire needs both "Main" (DEBTORTABLENAME)
        /// and "ProfitLoss" filled before it can build its relation.
        /// </summary>
        public const string PROFITLOSSTABLENAME = "ProfitLoss";
        public const string PROFITTABLENAME = "tempProfitLoss";
        public const string PROFIT1TABLENAME = "temp1ProfitLoss";
        public const string MARGINTABLENAME = "Margin";
        public const string DEBTORTABLENAME = "Main";
        public const string POSDESCRIPTION = "Point Of Sales";
        protected DBSetting myDBSetting;
        protected DataSet myDsProfitLossOfDocument;
        protected ArrayList myDebtorCode;
        protected DateTime myFromDate;
        protected DateTime myEndDate;

        protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter mySalesAgentFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myAreaFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myCurrencyFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myDebtorTypeFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myProjectNoFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myDepartmentNoFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter mySalesLocationFilter;

        protected CYDETOR.TelroNex.SearchFilter.Filter myInvoiceFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myCashSaleFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myDebitNoteFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myCreditNoteFilter;
        protected CYDETOR.TelroNex.SearchFilter.Filter myPOSFilter;
        protected CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption myIsPrintCancelled;

        /// <summary>
        /// The document-type switches start true. CallFromContribution never sets them, so on a
        /// fresh instance it queries with every type included.
        /// </summary>
        protected bool myIncludeIV = true;
        protected bool myIncludeCS = true;
        protected bool myIncludeDN = true;
        protected bool myIncludeCN = true;
        protected bool myIncludePOS = true;

        public DataSet DsProfitLossOfDocument
        {
            get
            {
                return myDsProfitLossOfDocument;
            }
        }


        /// <summary>
        /// Set only by Inquire; ReportBuilderString reads it to choose a TOP prefix.
        /// </summary>
        private bool myIsReportBuilder;
		
		protected bool myIsPOSTableInstalled;

        protected ProfitLossOfDocument()
		{
		}

		
		/// <summary>
		/// Only SQL Server is supported; any other server type throws ArgumentException before
		/// anything is assigned. The DB setting and POS flag are set after construction because the
		/// protected constructor takes no arguments.
		/// </summary>
		public static ProfitLossOfDocument Create(DBSetting aDBSetting)
		{
			ProfitLossOfDocument myReport;
			if (aDBSetting.ServerType == DBServerType.SQLServer)
				myReport = new ProfitLossOfDocumentSQL();
			else
				throw new ArgumentException(string.Format("Server type: {0} not supported.", aDBSetting.ServerType));

			myReport.myDBSetting = aDBSetting;
			myReport.myIsPOSTableInstalled = POSHelper.IsPOSTableInstalledAndEnable(aDBSetting);
			return myReport;
		}

		
		
		/// <summary>
		/// Copies the criteria's filters, cancelled option and include flags into fields for the
		/// query hooks, then relates each Main row to its ProfitLoss rows by DocKey. The relation
		/// is added with createConstraints false, so no unique or foreign-key constraint is imposed
		/// and detail rows with no matching master raise no error. Both tables, each with a DocKey
		/// column, must exist after the queries or the column lookup fails.
		/// </summary>
		public void Inquire(ArrayList debtorCode, DateTime fromDate, DateTime endDate, bool IsReportBuilder, ProfitLossOfDocumentFormCriteria criteria)
		{
            myIsReportBuilder = IsReportBuilder;
            myDsProfitLossOfDocument = new DataSet("ProfitLossOfDocument");
            myFromDate = fromDate;
            myEndDate = endDate;
            myDebtorFilter = criteria.DebtorFilter;
            mySalesAgentFilter = criteria.SalesAgentFilter;
            myAreaFilter = criteria.AreaFilter;
            myCurrencyFilter = criteria.CurrencyFilter;
            myDebtorTypeFilter = criteria.DebtorTypeFilter;
            myProjectNoFilter = criteria.ProjectNoFilter;
            myDepartmentNoFilter = criteria.DepartmentNoFilter;
            mySalesLocationFilter = criteria.SalesLocationFilter;
            myIsPrintCancelled = criteria.IsPrintCancelled;

            myInvoiceFilter = criteria.InvoiceFilter;
            myCashSaleFilter = criteria.CashSaleFilter;
            myDebitNoteFilter = criteria.DebitNoteFilter;
            myCreditNoteFilter = criteria.CreditNoteFilter;
            myPOSFilter = criteria.POSFilter;

            myIncludeIV = criteria.IncludeInvoice;
            myIncludeCS = criteria.IncludeCashSale;
            myIncludeDN = criteria.IncludeDebitNote;
            myIncludeCN = criteria.IncludeCreditNote;
            myIncludePOS = criteria.IncludePOS;


            GetProfitLossOfDocument();
            DataColumn dcMain;
            DataColumn dcProfitLoss;
            
            dcMain = myDsProfitLossOfDocument.Tables[DEBTORTABLENAME].Columns["DocKey"];
            dcProfitLoss = myDsProfitLossOfDocument.Tables[PROFITLOSSTABLENAME].Columns["DocKey"];
            myDsProfitLossOfDocument.Relations.Add("MasterDetailRelation", dcMain,dcProfitLoss, false);
        }
		
		/// <summary>
		/// QueryMainControl runs before QueryMain. In this base class both do nothing, so the work
		/// happens only in a subclass override.
		/// </summary>
		public void GetProfitLossOfDocument()
		{
			QueryMainControl();
			QueryMain();

        }

        /// <summary>
        /// Sets only the dates, the sales-agent filter and the cancelled option. It runs QueryMain
        /// alone, skips QueryMainControl and adds no relation, so every other filter and flag keeps
        /// its previous value. Afterwards, null sales agents in Main are replaced by empty strings,
        /// so that column holds no DBNull.
        /// </summary>
        public void CallFromContribution(CYDETOR.TelroNex.SearchFilter.Filter salesAgentFilter, DateTime fromDate, DateTime endDate,
            CYDETOR.TelroNex.SearchFilter.CancelledDocumentOption IsPrintCancelled)
        {
            myDsProfitLossOfDocument = new DataSet("ProfitLossOfDocument");
            myFromDate = fromDate;
            myEndDate = endDate;
            mySalesAgentFilter = salesAgentFilter;
            myIsPrintCancelled = IsPrintCancelled;

            QueryMain();

            foreach (DataRow row in DsProfitLossOfDocument.Tables[DEBTORTABLENAME].Rows)
            {
                if (row["SalesAgent"] == DBNull.Value) row["SalesAgent"] = "";
            }
        }

        /// <summary>
        /// In report-builder mode, returns "TOP 50 " for date actions and "TOP 20 " for any other
        /// action; outside that mode it returns an empty string. The trailing space separates the
        /// prefix from whatever text follows it.
        /// </summary>
        protected string ReportBuilderString(ActionType action)
        {
            if ( action == ActionType.Date )
            {
                if ( myIsReportBuilder )
                    return "TOP 50 ";
                else 
                    return "";
            }
            else
            {
                if ( myIsReportBuilder)
                   return "TOP 20 ";
                else 
                       return "";
            }
        }

        /// <summary>
        /// Empty hooks. If a subclass leaves one of these out, the matching work is skipped and its
        /// table stays unfilled.
        /// </summary>
        protected virtual void QueryDebtorTable()
        {
        }
        
        protected virtual void QueryMain()
        {
        }

        protected virtual void QueryMainLocalAnalysisNetTotal()
        {
        }

        protected virtual void QueryMainSubtotal()
        {
        }

        protected virtual void QueryMainControl()
        { 
        }
        


    }
}
