/*
 * Produces the outstanding accounts-payable invoice report. Construction loads the saved criteria
 * and report options. Inquire or InquireReportBuilder runs the query through OutstandingAPInvoice
 * and keeps the returned DataSet, along with the table that matches the grouping.
 * GetReportDataSource copies those tables into a DocumentReportDataSet, renames them Master and
 * Detail, links them with relations, and adds an options table, sort columns and column captions.
 * Print, preview and design choose one of three report type names by grouping and pass the built
 * data source to ReportTool. An inquiry must run before any report method, because the data source
 * reads myResultDataSet and myReportDate, which only the inquiry sets.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Windows.Forms;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.ARAP.OutstandingAPInvoice
{
    /// <summary>
    /// Callers outside the assembly obtain instances through Create, since the constructor is
    /// internal.
    /// </summary>
    public class OutstandingAPInvoiceHelper
    {
        #region Public Constants
        /// <summary>
        /// Report type name used for the ungrouped layout. GetReportDataSource also passes it to
        /// DocumentReportDataSet for every grouping, so only ReportTool sees the two names below.
        /// </summary>
        public const string ReportType = "Outstanding AP Invoice";
        /// <summary>
        /// Passed to ReportTool when the grouping is CreditorCode.
        /// </summary>
        public const string ReportTypeCreditor = "Outstanding AP Invoice By Creditor Code";
        /// <summary>
        /// Passed to ReportTool for any grouping that is neither None nor CreditorCode.
        /// </summary>
        public const string ReportTypeAgent = "Outstanding AP Invoice By Purchase Agent";
        #endregion

        #region Protected Members
        /// <summary>
        /// Database setting handed to the criteria object, the inquiry, the report DataSet and
        /// ReportTool.
        /// </summary>
        protected DBSetting myDBSetting;
        /// <summary>
        /// Filter, grouping and sort choices that drive the inquiry and the report layout. The
        /// constructor guarantees a value, but the Criteria setter can replace it with anything,
        /// including null.
        /// </summary>
        protected OutstandingAPInvoiceCriteria myCriteria;
        #endregion

        #region Private Members
        /// <summary>
        /// Date written into the Report Option table. Inquire sets it to the date passed in, and
        /// InquireReportBuilder sets it to the current time.
        /// </summary>
        private DateTime myReportDate;
        private BasicReportOption myReportOption;

        /// <summary>
        /// One table from the result set, chosen by grouping, for callers that show the result
        /// directly.
        /// </summary>
        private DataTable myResultTable;
        /// <summary>
        /// Full inquiry result. Report building copies tables out of it and never changes it.
        /// </summary>
        private DataSet myResultDataSet;
        #endregion

        #region Public Properties
        /// <summary>
        /// Unlike the constructor, the setter does not assign DBSetting on the object it receives.
        /// </summary>
        public OutstandingAPInvoiceCriteria Criteria
        {
            get
            {
                return myCriteria;
            }
            set
            {
                myCriteria = value;
            }
        }


        /// <summary>
        /// Read-only reference. Callers change the returned object in place and persist it with
        /// SaveReportOption.
        /// </summary>
        public BasicReportOption ReportOption
        {
            get
            {
                return myReportOption;
            }
        }


        public DataTable ResultTable
        {
            get
            {
                return myResultTable;
            }
        }


        public DataSet ResultDataSet
        {
            get
            {
                return myResultDataSet;
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Any failure while loading either setting is swallowed. The field then stays null and a
        /// new default object is created, so both fields are non-null when construction ends.
        /// </summary>
        internal OutstandingAPInvoiceHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            try
            {
                // A stored object of another type makes the cast throw. The catch below handles
                // that like a missing file, and the code falls back to a new criteria object.
                myCriteria = (OutstandingAPInvoiceCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "OutstandingAPInvoiceCriteria.setting");

            }
            catch (Exception)
            {
                // Something wrong when loading from file, create new one
            }

            // A criteria object that was loaded gets the current DBSetting, so later inquiries run
            // against this helper's database.
            if (myCriteria == null)
            {
                myCriteria = new OutstandingAPInvoiceCriteria(myDBSetting);
            }
            else
            {
                myCriteria.DBSetting = myDBSetting;
            }

            try
            {
                // Report options are loaded without a DBSetting, unlike the criteria, and are
                // saved the same way in SaveReportOption.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("OutstandingAPInvoiceReportOption.setting");
            }
            catch (Exception)
            {
                // Something wrong when loading from file, create new one
            }

            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }

        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Public factory over the internal constructor. Each call reloads both settings from
        /// storage.
        /// </summary>
        public static OutstandingAPInvoiceHelper Create(DBSetting dbSetting)
        {
            return new OutstandingAPInvoiceHelper(dbSetting);
        }

        /// <summary>
        /// Writes under the same file name the constructor reads, so the next helper created starts
        /// with these criteria.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "OutstandingAPInvoiceCriteria.setting");
        }

        /// <summary>
        /// Counterpart of the report-option load in the constructor, using the same file name.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "OutstandingAPInvoiceReportOption.setting");
        }

        /// <summary>
        /// Runs the query with the current criteria and stores both the full result set and the
        /// table that matches the grouping. The report date is kept for the options table built
        /// later.
        /// </summary>
        public void Inquire(DateTime reportDate, DataTable dtblLocalCurrency)
        {

            myReportDate = reportDate;

            OutstandingAPInvoice helper = OutstandingAPInvoice.Create(myDBSetting);

            // Criteria and myCriteria refer to the same object here. The two purchase-agent
            // filters fill the two purchase-agent arguments in order, and the eighth argument is
            // always false.
            helper.Inquire(reportDate, dtblLocalCurrency,
            myCriteria.MultiCurrency,
            myCriteria.DueType,
            myCriteria.GroupBy,
            Criteria.ShowGroupCompany,
            Criteria.ShowSubCompany,
            false, Criteria.IncludePDCheque,
            myCriteria.CreditorFilter,
            myCriteria.PurchaseAgentFilter,
            myCriteria.PurchaseAgentFilter2,
            myCriteria.AreaFilter,
            myCriteria.CurrencyFilter,
            myCriteria.CreditorTypeFilter);

            myResultDataSet = helper.ResultDataSet;

            // PurchaseAgent grouping selects MasterPurchaseAgent and CreditorCode selects
            // MasterCreditor. Any other value, such as None, selects MainTransaction.
            if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.PurchaseAgent)
                myResultTable = myResultDataSet.Tables["MasterPurchaseAgent"];
            else if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.CreditorCode)
                myResultTable = myResultDataSet.Tables["MasterCreditor"];
            else
                myResultTable = myResultDataSet.Tables["MainTransaction"];
        }

        /// <summary>
        /// Runs a fixed query that ignores the saved criteria: an empty local currency table,
        /// account currency, the outstanding invoice and debit note due type, and the given
        /// grouping. The result table is MasterCreditor whatever grouping is passed. myCriteria is
        /// left untouched, so a later GetReportDataSource still shapes the data by
        /// myCriteria.GroupBy, not by aGroupByType.
        /// </summary>
        public void InquireReportBuilder(OutstandingAPInvoiceGroupOption aGroupByType)
        {

            myReportDate = DateTime.Now;


            #region Assign Filter
            // The filters are built new on each call, so no selections from the saved criteria
            // carry over. Two purchase-agent filters are made, one on the Creditor table and one
            // on A, to fill the inquiry's two purchase-agent filter arguments.
            Filter filterCreditorCode = new Filter("Creditor", "AccNo", Localizer.GetString(ARAPStringId.CreditorCode), FilterControlType.Creditor);
            Filter filterCreatorPurchaseAgent = new Filter("Creditor", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
            Filter filterTransactionPurchaseAgent = new Filter("A", "PurchaseAgent", Localizer.GetString(ARAPStringId.PurchaseAgent), FilterControlType.PurchaseAgent);
            Filter filterArea = new Filter("Creditor", "AreaCode", Localizer.GetString(ARAPStringId.Area), FilterControlType.Area);
            Filter filterCurrency = new Filter("Creditor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
            Filter filterCreditorType = new Filter("Creditor", "CreditorType", Localizer.GetString(ARAPStringId.CreditorType), FilterControlType.CreditorType);
            // Every filter is switched to FilterType.Code before it is passed in.
            filterCreditorCode.Type = FilterType.Code;
            filterCreatorPurchaseAgent.Type = FilterType.Code;
            filterTransactionPurchaseAgent.Type = FilterType.Code;
            filterArea.Type = FilterType.Code;
            filterCurrency.Type = FilterType.Code;
            filterCreditorType.Type = FilterType.Code;
            #endregion

            OutstandingAPInvoice helper = OutstandingAPInvoice.Create(myDBSetting);

            helper.Inquire(myReportDate,
            new DataTable(),
            MultiCurrencyMethod.AccountCurrency,
            OutstandingInvoiceDueType.OutstandingInvoiceDebitNotes,
            aGroupByType,
            false, false, true, true,
            filterCreditorCode,
            filterCreatorPurchaseAgent, filterTransactionPurchaseAgent,
            filterArea, filterCurrency, filterCreditorType);

            myResultDataSet = helper.ResultDataSet;
            myResultTable = myResultDataSet.Tables["MasterCreditor"];
        }

        /// <summary>
        /// Public entry for a report designer. It returns the same object that print and preview
        /// receive.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }
        
        #endregion

        #region Private Methods
        /// <summary>
        /// Builds the report DataSet for the current grouping. Each table is copied because a
        /// DataTable can belong to only one DataSet, and adding an original would throw. Copying
        /// also keeps the renames and the added sort columns out of myResultDataSet, so the method
        /// can run repeatedly on the same result.
        /// </summary>
        private object GetReportDataSource()
        {

            DocumentReportDataSet myDataSet;

            // Ungrouped: only the transaction list is used, as Master, and no Detail table or
            // relation exists.
            if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.None)
            {
                myDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master");

                myDataSet.Tables.Add(myResultDataSet.Tables["MainTransaction"].Copy());
                myDataSet.Tables["MainTransaction"].TableName = "Master";
            }
            else if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.CreditorCode)
            {
                // Creditor grouping: creditor rows become Master and transactions become Detail.
                myDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");

                myDataSet.Tables.Add(myResultDataSet.Tables["MasterCreditor"].Copy());
                myDataSet.Tables.Add(myResultDataSet.Tables["MainTransaction"].Copy());

                // The post-dated cheque tables and their relations are added only when
                // IncludePDCheque is false. With it true, the report gets neither table.
                if (!myCriteria.IncludePDCheque)
                {
                    myDataSet.Tables.Add(myResultDataSet.Tables["PaymentPostDatedCheque"].Copy());
                    myDataSet.Tables.Add(myResultDataSet.Tables["RefundPostDatedCheque"].Copy());
                }

                // Renaming happens after the copies are added and before any relation is built,
                // because the relations below look up the tables as Master and Detail.
                myDataSet.Tables["MasterCreditor"].TableName = "Master";
                myDataSet.Tables["MainTransaction"].TableName = "Detail";

                // The false argument creates no unique or foreign-key constraints. Duplicate AccNo
                // values in Master are therefore allowed, and a Detail row whose GroupCreditorCode
                // matches no Master row is kept rather than rejected. Such a row shows under no
                // group.
                DataRelation relation = new DataRelation("MasterDetailRelation", myDataSet.Tables["Master"].Columns["AccNo"], myDataSet.Tables["Detail"].Columns["GroupCreditorCode"], false);
                myDataSet.Relations.Add(relation);

                if (!myCriteria.IncludePDCheque)
                {
                    // The cheque tables join to the creditor through their own GroupCreditorCode
                    // column, just as the Detail table does.
                    relation = new DataRelation("MasterPaymentRelation", myDataSet.Tables["Master"].Columns["AccNo"], myDataSet.Tables["PaymentPostDatedCheque"].Columns["GroupCreditorCode"], false);
                    myDataSet.Relations.Add(relation);

                    relation = new DataRelation("MasterRefundRelation", myDataSet.Tables["Master"].Columns["AccNo"], myDataSet.Tables["RefundPostDatedCheque"].Columns["GroupCreditorCode"], false);
                    myDataSet.Relations.Add(relation);
                }
            }
            else
            {
                // Any grouping other than None or CreditorCode is treated as purchase-agent
                // grouping.
                myDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");

                myDataSet.Tables.Add(myResultDataSet.Tables["MasterPurchaseAgent"].Copy());
                myDataSet.Tables.Add(myResultDataSet.Tables["MainTransaction"].Copy());

                if (!myCriteria.IncludePDCheque)
                {
                    myDataSet.Tables.Add(myResultDataSet.Tables["PaymentPostDatedCheque"].Copy());
                    myDataSet.Tables.Add(myResultDataSet.Tables["RefundPostDatedCheque"].Copy());
                }

                myDataSet.Tables["MasterPurchaseAgent"].TableName = "Master";
                myDataSet.Tables["MainTransaction"].TableName = "Detail";

                // Here every table, Master, Detail and both cheque tables, joins on its
                // PurchaseAgent column, again without constraints.
                DataRelation relation = new DataRelation("MasterDetailRelation", myDataSet.Tables["Master"].Columns["PurchaseAgent"], myDataSet.Tables["Detail"].Columns["PurchaseAgent"], false);
                myDataSet.Relations.Add(relation);

                if (!myCriteria.IncludePDCheque)
                {
                    relation = new DataRelation("MasterPaymentRelation", myDataSet.Tables["Master"].Columns["PurchaseAgent"], myDataSet.Tables["PaymentPostDatedCheque"].Columns["PurchaseAgent"], false);
                    myDataSet.Relations.Add(relation);

                    relation = new DataRelation("MasterRefundRelation", myDataSet.Tables["Master"].Columns["PurchaseAgent"], myDataSet.Tables["RefundPostDatedCheque"].Columns["PurchaseAgent"], false);
                    myDataSet.Relations.Add(relation);
                }
            }


            // The options table, named Report Option, is added after the data tables so it can
            // describe the same criteria.
            myDataSet.Tables.Add(GenerateReportOptions());

            // Must run after the renames, because it finds the tables by the names Master and
            // Detail.
            GenerateSorting(myDataSet);

            AddDataDictionary(myDataSet);

            myDataSet.AddDefaultTables();
            

            return myDataSet;
        }

        /// <summary>
        /// Maps column names to localized captions for the report designer. LocalOutstanding is
        /// registered twice with the same caption.
        /// </summary>
        private void AddDataDictionary(DocumentReportDataSet myDataSet)
        {
            myDataSet.AddDataDictionary("CreditLimit", Localizer.GetString(ARAPStringId.CreditLimit));
            myDataSet.AddDataDictionary("OverdueLimit", Localizer.GetString(ARAPStringId.OverdueLimit));
            myDataSet.AddDataDictionary("IsGroupCompany", Localizer.GetString(ARAPStringId.IsGroupCompany));
            myDataSet.AddDataDictionary("AccNo", Localizer.GetString(ARAPStringId.CreditorAccountNo));
            myDataSet.AddDataDictionary("LocalAmount", Localizer.GetString(ARAPStringId.LocalAmount));
            myDataSet.AddDataDictionary("LocalOutstanding", Localizer.GetString(ARAPStringId.LocalOutstanding));
            myDataSet.AddDataDictionary("LocalCurrencySymbol", Localizer.GetString(ARAPStringId.LocalCurrencySymbol));
            myDataSet.AddDataDictionary("LocalCurrencyCode", Localizer.GetString(ARAPStringId.LocalCurrencyCode));
            myDataSet.AddDataDictionary("LocalCurrencyRate", Localizer.GetString(ARAPStringId.LocalCurrencyRate));
            myDataSet.AddDataDictionary("LocalOutstanding", Localizer.GetString(ARAPStringId.LocalOutstanding));
            myDataSet.AddDataDictionary("LocalPaymentAmt", Localizer.GetString(ARAPStringId.LocalPaymentAmount));
            myDataSet.AddDataDictionary("LocalBalance", Localizer.GetString(ARAPStringId.LocalBalance));
        }

        /// <summary>
        /// Builds a one-row table of readable, localized settings for the report header. It reads
        /// myReportDate, so it shows whatever date the last inquiry stored.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable dblReportOption = new DataTable("Report Option");
            dblReportOption.Columns.Add("ReportDate", typeof(DateTime));
            dblReportOption.Columns.Add("Criteria", typeof(string));
            dblReportOption.Columns.Add("DueType", typeof(string));
            dblReportOption.Columns.Add("ShowGroupCompany", typeof(string));
            dblReportOption.Columns.Add("ShowSubCompany", typeof(string));
            dblReportOption.Columns.Add("SortBy", typeof(string));
            dblReportOption.Columns.Add("DetailSortID", typeof(string));
            dblReportOption.Columns.Add("GroupBy", typeof(string));
            dblReportOption.Columns.Add("ShowCriteria", typeof(string));
            dblReportOption.Columns.Add("IncludePDCheque", typeof(string));

            if (myCriteria != null)
            {
                // Criteria lines are joined with a newline after each one. For example, the items
                // "X" and "Y" give "X", newline, "Y", newline, including a trailing newline.
                string strCriteria = "";

                foreach (string item in myCriteria.ReadableTextArray)
                {
                    strCriteria = strCriteria + item + Environment.NewLine;
                }

                DataRow row = dblReportOption.NewRow();
                row.BeginEdit();
                row["ReportDate"] = myReportDate;
                row["Criteria"] = strCriteria;

                // Any due type other than the first three falls through to the on-due-date
                // caption.
                if (myCriteria.DueType == OutstandingInvoiceDueType.OutstandingInvoiceDebitNotes)
                {
                    row["DueType"] = Localizer.GetString(OutstandingInvoiceDueType.OutstandingInvoiceDebitNotes);
                }
                else if (myCriteria.DueType == OutstandingInvoiceDueType.UndueInvoiceDebitNotes)
                {
                    row["DueType"] = Localizer.GetString(OutstandingInvoiceDueType.UndueInvoiceDebitNotes);
                }
                else if (myCriteria.DueType == OutstandingInvoiceDueType.OverdueInvoiceDebitNotes)
                {
                    row["DueType"] = Localizer.GetString(OutstandingInvoiceDueType.OverdueInvoiceDebitNotes);
                }
                else
                {
                    row["DueType"] = Localizer.GetString(OutstandingInvoiceDueType.OnDueDateInvoiceDebitNotes);
                }
                row["ShowGroupCompany"] = myCriteria.ShowGroupCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                row["ShowSubCompany"] = myCriteria.ShowSubCompany ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                row["ShowCriteria"] = myCriteria.ShowCriteria ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                row["IncludePDCheque"] = myCriteria.IncludePDCheque ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);

                // Ungrouped reports can sort by any of six choices, with PurchaseAgent as the
                // fallback for values not matched.
                if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.None)
                {
                    if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.DocumentNo)
                    {
                        row["SortBy"] = Localizer.GetString(OutstandingAPInvoiceSortOption.DocumentNo);
                    }
                    else if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.DocumentDate)
                    {
                        row["SortBy"] = Localizer.GetString(OutstandingAPInvoiceSortOption.DocumentDate);
                    }
                    else if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.DueDate)
                    {
                        row["SortBy"] = Localizer.GetString(OutstandingAPInvoiceSortOption.DueDate);
                    }
                    else if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.CreditorCode)
                    {
                        row["SortBy"] = Localizer.GetString(OutstandingAPInvoiceSortOption.CreditorCode);
                    }
                    else if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.CompanyName)
                    {
                        row["SortBy"] = Localizer.GetString(OutstandingAPInvoiceSortOption.CompanyName);
                    }
                    else
                    {
                        row["SortBy"] = Localizer.GetString(OutstandingAPInvoiceSortOption.PurchaseAgent);
                    }
                }
                else if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.CreditorCode)
                {
                    // The creditor grouping's sort list holds creditor code, company name and
                    // purchase agent, and the window stores the position in that list.
                    if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.DocumentNo)
                    {
                        row["SortBy"] = Localizer.GetString(OutstandingAPInvoiceSortOption.CreditorCode);
                    }
                    else if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.DocumentDate)
                    {
                        row["SortBy"] = Localizer.GetString(OutstandingAPInvoiceSortOption.CompanyName);
                    }
                    else
                    {
                        row["SortBy"] = Localizer.GetString(OutstandingAPInvoiceSortOption.PurchaseAgent);
                    }
                }
                else
                {
                    // Purchase-agent grouping always shows the PurchaseAgent caption, whatever
                    // SortBy holds, matching GenerateSorting, which always sorts these rows by
                    // PurchaseAgent.
                    row["SortBy"] = Localizer.GetString(OutstandingAPInvoiceSortOption.PurchaseAgent);
                }

                // Ungrouped reports have no Detail table, so DetailSortID stays DBNull in that
                // case.
                if (myCriteria.GroupBy != OutstandingAPInvoiceGroupOption.None)
                {

                    if (myCriteria.DetailSortBy == OutstandingInvoiceDetailSortOption.DocumentNo)
                    {
                        row["DetailSortID"] = Localizer.GetString(OutstandingInvoiceDetailSortOption.DocumentNo);
                    }
                    else if (myCriteria.DetailSortBy == OutstandingInvoiceDetailSortOption.DocumentDate)
                    {
                        row["DetailSortID"] = Localizer.GetString(OutstandingInvoiceDetailSortOption.DocumentDate);
                    }
                    else
                    {
                        row["DetailSortID"] = Localizer.GetString(OutstandingInvoiceDetailSortOption.DueDate);
                    }

                }

                if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.None)
                {
                    row["GroupBy"] = Localizer.GetString(OutstandingAPInvoiceGroupOption.None);
                }
                else if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.CreditorCode)
                {
                    row["GroupBy"] = Localizer.GetString(OutstandingAPInvoiceGroupOption.CreditorCode);
                }
                else
                {
                    row["GroupBy"] = Localizer.GetString(OutstandingAPInvoiceGroupOption.PurchaseAgent);
                }

                row.EndEdit();

                dblReportOption.Rows.Add(row);
            }
            else
            {
 
            
                // Defaults used when myCriteria is null. DetailSortID is left empty and
                // IncludePDCheque is shown as Yes.
                DataRow row = dblReportOption.NewRow();
                row.BeginEdit();
                row["ReportDate"] = myReportDate;
                row["Criteria"] = "Default Criteria";
                row["DueType"] = Localizer.GetString(OutstandingInvoiceDueType.OutstandingInvoiceDebitNotes);
                row["ShowGroupCompany"] = Localizer.GetString(ARAPStringId.No);
                row["ShowSubCompany"] = Localizer.GetString(ARAPStringId.No);
                row["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
                row["SortBy"] = Localizer.GetString(OutstandingAPInvoiceSortOption.DocumentNo);
                row["IncludePDCheque"] = Localizer.GetString(ARAPStringId.Yes);
                row["GroupBy"] = Localizer.GetString(OutstandingAPInvoiceGroupOption.None);
                row.EndEdit();

                dblReportOption.Rows.Add(row);
 
            }
            return dblReportOption;

        }

        /// <summary>
        /// Adds a SortID column to Master, and to Detail when the report is grouped, holding a copy
        /// of the column the report should sort on. The column type follows the source column, so
        /// date sorts order by time rather than by the text of the date.
        /// </summary>
        private void GenerateSorting(DocumentReportDataSet dsReport)
        {
            if (myCriteria != null)
            {
                if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.None)
                {
                    if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.DocumentDate || myCriteria.SortBy == OutstandingAPInvoiceSortOption.DueDate)
                    {
                        // Only the two date choices in ungrouped mode need a DateTime column.
                        // Every other choice copies a text column.
                        dsReport.Tables["Master"].Columns.Add("SortID", Type.GetType("System.DateTime"));
                    }
                    else
                    {
                        dsReport.Tables["Master"].Columns.Add("SortID", Type.GetType("System.String"));
                    }
                }
                else
                {
                    dsReport.Tables["Master"].Columns.Add("SortID", Type.GetType("System.String"));
                }
            }
            else
            {
                dsReport.Tables["Master"].Columns.Add("SortID", Type.GetType("System.String"));
            }

            // Fills SortID row by row, using the same choice-to-column mapping as the SortBy
            // caption in GenerateReportOptions, so the header and the actual order agree.
            for (int i = 0; i < dsReport.Tables["Master"].Rows.Count; i++)
            {
                dsReport.Tables["Master"].Rows[i].BeginEdit();

                if (myCriteria != null)
                {
                    if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.None)
                    {

                        if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.DocumentNo)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["DocNo"];
                        }
                        else if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.DocumentDate)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["DocDate"];
                        }
                        else if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.DueDate)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["DueDate"];
                        }
                        else if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.CreditorCode)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["GroupCreditorCode"];
                        }
                        else if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.CompanyName)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["CompanyName"];
                        }
                        else
                        {
                            // CreditorCode copies GroupCreditorCode, and any other unmatched
                            // choice falls back to PurchaseAgent.
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["PurchaseAgent"];
                        }
                    }
                    else if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.CreditorCode)
                    {
                        if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.DocumentNo)
                        {
                            // In the creditor grouping the sort choices are read as DocumentNo to
                            // AccNo and DocumentDate to CompanyName, as the caption mapping in
                            // GenerateReportOptions reads them.
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["AccNo"];
                        }
                        else if (myCriteria.SortBy == OutstandingAPInvoiceSortOption.DocumentDate)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["CompanyName"];
                        }
                        else
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["PurchaseAgent"];
                        }
                    }
                    else
                    {
                        // Purchase-agent grouping always sorts masters by PurchaseAgent.
                        dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["PurchaseAgent"];
                    }
                }
                else
                {
                    // Without criteria, the rows sort by document number, matching the default
                    // caption written into the options table.
                    dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["DocNo"];
                }
                dsReport.Tables["Master"].Rows[i].EndEdit();
            }


            // Detail exists only in grouped reports. This check keeps the ungrouped case from
            // looking up a table that is not there.
            if (myCriteria != null)
            {
                if (myCriteria.GroupBy != OutstandingAPInvoiceGroupOption.None)
                {
                    if (myCriteria.DetailSortBy == OutstandingInvoiceDetailSortOption.DocumentNo)
                    {
                        // Document number sorts as text. Both document date and due date use a
                        // DateTime column.
                        dsReport.Tables["Detail"].Columns.Add("DetailSortID", Type.GetType("System.String"));
                    }
                    else
                    {
                        dsReport.Tables["Detail"].Columns.Add("DetailSortID", Type.GetType("System.DateTime"));
                    }

                    for (int i = 0; i < dsReport.Tables["Detail"].Rows.Count; i++)
                    {
                        dsReport.Tables["Detail"].Rows[i].BeginEdit();
                        if (myCriteria.DetailSortBy == OutstandingInvoiceDetailSortOption.DocumentNo)
                        {
                            dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["DocNo"];
                        }
                        else if (myCriteria.DetailSortBy == OutstandingInvoiceDetailSortOption.DocumentDate)
                        {
                            dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["DocDate"];
                        }
                        else
                        { 
                            // Any detail choice other than DocumentNo or DocumentDate copies
                            // DueDate.
                            dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["DueDate"];
                        }
                        dsReport.Tables["Detail"].Rows[i].EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Sends the report to the printer, using the layout name that matches the grouping:
        /// ReportType for None, ReportTypeCreditor for CreditorCode, ReportTypeAgent otherwise. The
        /// data source is rebuilt on every call.
        /// </summary>
        public void PrintReport(PrintEventArgs e)
        {
            
            // ReportInfo carries the localized report title, two fixed identifier strings and the
            // readable criteria text shown with the report.
            ReportInfo rptInfo = new ReportInfo(Localizer.GetString(ARAPStringId.OutstandingAPInvoiceReport), "AP_REPORT_OUTINV_PRINT", "AP_REPORT_OUTINV_EXPORT", myCriteria.ReadableText);

            if (myCriteria == null)
            {
                ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, rptInfo);
                return;
            }

            if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.None)
            {
                ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, rptInfo);
            }
            else if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.CreditorCode)
            {
                ReportTool.PrintReport(ReportTypeCreditor, GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, rptInfo);
            }
            else
            {
                ReportTool.PrintReport(ReportTypeAgent, GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, rptInfo);
            }
        }

        /// <summary>
        /// Same layout selection and data source as PrintReport, but shown on screen. The extra
        /// false argument is passed to ReportTool unchanged.
        /// </summary>
        public void PreviewReport(PrintEventArgs e)
        {

            ReportInfo rptInfo = new ReportInfo(Localizer.GetString(ARAPStringId.OutstandingAPInvoiceReport), "AP_REPORT_OUTINV_PRINT", "AP_REPORT_OUTINV_EXPORT", myCriteria.ReadableText);

            if (myCriteria == null)
            {
                ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, rptInfo);
                return;
            }

            if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.None)
            {
                ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, rptInfo);
            }
            else if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.CreditorCode)
            {
                ReportTool.PreviewReport(ReportTypeCreditor, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, rptInfo);
            }
            else
            {
                ReportTool.PreviewReport(ReportTypeAgent, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, rptInfo);
            }
        }

        /// <summary>
        /// Opens the layout designer for the grouping's report type with a freshly built data
        /// source. Unlike print and preview, it passes no ReportInfo or report options.
        /// </summary>
        public void DesignReport()
        {
            if (myCriteria == null)
            {
                ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
                return;
            }

            if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.None)
            {
                ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
            }
            else if (myCriteria.GroupBy == OutstandingAPInvoiceGroupOption.CreditorCode)
            {
                ReportTool.DesignReport(ReportTypeCreditor, GetReportDataSource(), myDBSetting);
            }
            else
            {
                ReportTool.DesignReport(ReportTypeAgent, GetReportDataSource(), myDBSetting);
            }
        }

        protected virtual void GetCreditorCode(bool IsGetAll, ArrayList listCreditorCode, ArrayList listPurchaseAgent)
        {
            
        }
        #endregion
 
    }
}
