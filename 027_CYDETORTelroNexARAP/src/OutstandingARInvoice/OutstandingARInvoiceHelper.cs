/*
 * Runs the outstanding accounts receivable invoice inquiry and turns its result into report data
 * for printing, previewing and designing. The constructor restores saved criteria and report
 * options and falls back to defaults, and SaveSetting and SaveReportOption write them back.
 * Inquire or InquireReportBuilder fills the shared result data set and report date that the later
 * report calls read, so one of them must run first. GetReportDataSource copies the result tables
 * into master, detail and post-dated cheque tables joined by relations, then adds an option table,
 * sort columns, captions and default tables. The print, preview and design calls pick a report
 * type from the grouping and hand that data set to ReportTool.
 */
using System;
using System.Text;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Report;
using CYDETOR.Data;
using System.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.OutstandingARInvoice
{
    /// <summary>
    /// A helper is made through Create and loads its saved settings straight away. Inquire or
    /// InquireReportBuilder must run before any report method, because GetReportDataSource reads
    /// the result data set those calls store.
    /// </summary>
    public class OutstandingARInvoiceHelper
    {
        /// <summary>
        /// These names pick the layout passed to ReportTool: ReportType for no grouping,
        /// ReportTypeDebtor for debtor grouping and ReportTypeAgent for sales agent grouping.
        /// GetReportDataSource itself always tags its data set with ReportType.
        /// </summary>
        public const string ReportType = "Outstanding AR Invoice";
        public const string ReportTypeDebtor = "Outstanding AR Invoice By Debtor Code";
        public const string ReportTypeAgent = "Outstanding AR Invoice By Sales Agent";
        protected DBSetting myDBSetting;
        protected OutstandingARInvoiceCriteria myCriteria;
        /// <summary>
        /// Inquire sets this to the caller's date and InquireReportBuilder to the current time.
        /// GenerateReportOptions writes it into the ReportDate column, so it stays at
        /// DateTime.MinValue until one of them runs.
        /// </summary>
        private DateTime myReportDate;
        private BasicReportOption myReportOption;
        /// <summary>
        /// Both result fields are null before the first inquiry. The data set holds every table the
        /// inquiry produced, and the table points at the one that matches the grouping.
        /// </summary>
        private DataTable myResultTable;
        private DataSet myResultDataSet;

        public OutstandingARInvoiceCriteria Criteria
        {
            get { return myCriteria; }
            // A criteria object assigned here is what SaveSetting stores and what the report
            // methods read. It is not handed the DBSetting the way the constructor's loaded copy
            // is.
            set { myCriteria = value; }
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DataTable ResultTable
        {
            get { return myResultTable; }
        }

        public DataSet ResultDataSet
        {
            get { return myResultDataSet; }
        }

        /// <summary>
        /// Each load sits in its own try with an empty catch. A missing or unreadable settings
        /// file, or one whose content is not the expected type and so fails the cast, only leaves
        /// the field null, and the fallback below builds defaults.
        /// </summary>
        internal OutstandingARInvoiceHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            try
            {
                myCriteria = (OutstandingARInvoiceCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "OutstandingARInvoiceCriteria.setting");
            }
            catch (Exception) { }
            // A loaded criteria object is given the DBSetting passed in here, while a new one
            // receives it through its constructor.
            if (myCriteria == null)
            {
                myCriteria = new OutstandingARInvoiceCriteria(myDBSetting);
            }
            else
                myCriteria.DBSetting = myDBSetting;

            try
            {
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("OutstandingARInvoiceReportOption.setting");
            }
            catch (Exception) { }
            // Report options are loaded as user settings without a DBSetting, so a fresh
            // BasicReportOption is the only fallback.
            if (myReportOption == null)
                myReportOption = new BasicReportOption();
        }

        /// <summary>
        /// This is the public factory over the internal constructor, and each call reloads both
        /// settings files.
        /// </summary>
        public static OutstandingARInvoiceHelper Create(DBSetting dbSetting)
        {
            return new OutstandingARInvoiceHelper(dbSetting);
        }

        /// <summary>
        /// Writes the current criteria under the same setting name the constructor reads, so the
        /// next helper created for this DBSetting starts from it.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "OutstandingARInvoiceCriteria.setting");
        }

        /// <summary>
        /// Stores the report option under the name the constructor loads it from.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "OutstandingARInvoiceReportOption.setting");
        }

        /// <summary>
        /// Runs the query with every option taken from the criteria and the eighth argument fixed
        /// to false. The date is kept for the report option row.
        /// </summary>
        public void Inquire(DateTime reportDate, DataTable dtblLocalCurrency)
        {
            myReportDate = reportDate;

            OutstandingARInvoice outstandingARInvoice = OutstandingARInvoice.Create(myDBSetting);
            outstandingARInvoice.Inquire(reportDate, dtblLocalCurrency, Criteria.MultiCurrency, myCriteria.DueType, myCriteria.GroupBy,
                Criteria.ShowGroupCompany, Criteria.ShowSubCompany, false, Criteria.IncludePDCheque, Criteria.DebtorFilter,
                Criteria.SalesAgentFilter, Criteria.SalesAgentFilter2, Criteria.AreaFilter, Criteria.CurrencyFilter, Criteria.DebtorTypeFilter);
            myResultDataSet = outstandingARInvoice.ResultDataSet;

            // Chooses the table the caller shows. For example, GroupBy SalesAgent gives
            // MasterSalesAgent and DebtorCode gives MasterDebtor, while None or any other value
            // falls through to MainTransaction.
            if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.SalesAgent)
                myResultTable = myResultDataSet.Tables["MasterSalesAgent"];
            else if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.DebtorCode)
                myResultTable = myResultDataSet.Tables["MasterDebtor"];
            else
                myResultTable = myResultDataSet.Tables["MainTransaction"];
        }

        /// <summary>
        /// Runs the same query without reading the saved filters. The date is now, the due type is
        /// fixed to outstanding invoices and debit notes, and the group company, sub company and
        /// post-dated cheque options are false. The eighth argument is true, and only MultiCurrency
        /// comes from the criteria.
        /// </summary>
        public void InquireReportBuilder(OutstandingARInvoiceGroupOption aGroupByType)
        {
            myReportDate = DateTime.Now;

            // Fresh filters are passed instead of the criteria's own. The first argument names a
            // table alias: the document-level sales agent filter uses alias A, while the other
            // five use Debtor.
            Filter debtor = new Filter("Debtor", "AccNo", Localizer.GetString(ARAPStringId.DebtorCode), FilterControlType.Debtor);
            Filter sales = new Filter("Debtor", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
            Filter documentSales = new Filter("A", "SalesAgent", Localizer.GetString(ARAPStringId.SalesAgent), FilterControlType.SalesAgent);
            Filter area = new Filter("Debtor", "AreaCode", Localizer.GetString(ARAPStringId.Area), FilterControlType.Area);
            Filter currency = new Filter("Debtor", "CurrencyCode", Localizer.GetString(ARAPStringId.CurrencyCode), FilterControlType.Currency);
            Filter debtortype = new Filter("Debtor", "DebtorType", Localizer.GetString(ARAPStringId.DebtorType), FilterControlType.DebtorType);

            // The chained assignment sets all six filters to text type in one statement, because
            // each assignment yields the value on its right.
            debtor.Type =
            sales.Type =
            documentSales.Type =
            area.Type =
            currency.Type =
            debtortype.Type = FilterType.Text;            
        
            OutstandingARInvoice outstandingARInvice = OutstandingARInvoice.Create(myDBSetting);
            // An empty DataTable is passed where Inquire otherwise takes the caller's local
            // currency table.
            outstandingARInvice.Inquire(myReportDate, new DataTable(), Criteria.MultiCurrency, OutstandingInvoiceDueType.OutstandingInvoiceDebitNotes, aGroupByType, false, false, true, false,
                debtor, sales, documentSales, area, currency, debtortype);
            myResultDataSet = outstandingARInvice.ResultDataSet;
            // ResultTable is MasterDebtor here whatever aGroupByType is. GetReportDataSource still
            // follows the criteria's GroupBy rather than this argument.
            myResultTable = myResultDataSet.Tables["MasterDebtor"];
        }

        /// <summary>
        /// This is the public entry for the report designer, and it builds the same data set that
        /// printing and previewing use.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            return GetReportDataSource();
        }
        /// <summary>
        /// Builds a new DocumentReportDataSet from copies of the inquiry tables, so renaming them
        /// and adding sort columns never changes ResultDataSet. Every branch reads myResultDataSet,
        /// so an inquiry must have run first.
        /// </summary>
        private object GetReportDataSource()
        {
            DocumentReportDataSet myDataSet;
            if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.None)
            {
                myDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master");
                // In the ungrouped layout the per-document table itself becomes Master. That is
                // why GenerateSorting reads DocNo, DocDate and DueDate from Master in that case.
                myDataSet.Tables.Add(myResultDataSet.Tables["MainTransaction"].Copy());
                myDataSet.Tables["MainTransaction"].TableName = "Master";
            }
            else if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.DebtorCode)
            {
                myDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");
                myDataSet.Tables.Add(myResultDataSet.Tables["MasterDebtor"].Copy());
                myDataSet.Tables.Add(myResultDataSet.Tables["MainTransaction"].Copy());
                // Post-dated cheque tables are attached only when cheques are not included in the
                // outstanding figures. With IncludePDCheque true, the report gets Master and
                // Detail only.
                if (!myCriteria.IncludePDCheque)
                {
                    myDataSet.Tables.Add(myResultDataSet.Tables["PaymentPostDatedCheque"].Copy());
                    myDataSet.Tables.Add(myResultDataSet.Tables["RefundPostDatedCheque"].Copy());
                }
                // Renaming happens after the tables are added, and the relations and
                // GenerateSorting below look the tables up by the new names Master and Detail.
                myDataSet.Tables["MasterDebtor"].TableName = "Master";
                myDataSet.Tables["MainTransaction"].TableName = "Detail";
                
                // The final false creates no unique or foreign key constraints. The relation then
                // links each debtor row to the transactions whose GroupDebtorCode equals its
                // AccNo, without throwing when a detail row has no matching master or a key
                // repeats.
                DataRelation dr = new DataRelation("MasterDetailRelation",
                    myDataSet.Tables["Master"].Columns["AccNo"],
                    myDataSet.Tables["Detail"].Columns["GroupDebtorCode"],false);
                myDataSet.Relations.Add(dr);

                if (!myCriteria.IncludePDCheque)
                {
                    // The cheque tables keep their own names and join to the debtor master on the
                    // same GroupDebtorCode column, again without constraints.
                    dr = new DataRelation("MasterPaymentRelation",
                        myDataSet.Tables["Master"].Columns["AccNo"],
                        myDataSet.Tables["PaymentPostDatedCheque"].Columns["GroupDebtorCode"], false);
                    myDataSet.Relations.Add(dr);
                    
                    dr = new DataRelation("MasterRefundRelation",
                        myDataSet.Tables["Master"].Columns["AccNo"],
                        myDataSet.Tables["RefundPostDatedCheque"].Columns["GroupDebtorCode"], false);
                    myDataSet.Relations.Add(dr);
                }
            }
            else
            {
                myDataSet = new DocumentReportDataSet(myDBSetting, ReportType, "Master", "Detail");
                // Any GroupBy other than None and DebtorCode lands here and is laid out as the
                // sales agent grouping.
                myDataSet.Tables.Add(myResultDataSet.Tables["MasterSalesAgent"].Copy());
                myDataSet.Tables.Add(myResultDataSet.Tables["MainTransaction"].Copy());
                if (!myCriteria.IncludePDCheque)
                {
                    myDataSet.Tables.Add(myResultDataSet.Tables["PaymentPostDatedCheque"].Copy());
                    myDataSet.Tables.Add(myResultDataSet.Tables["RefundPostDatedCheque"].Copy());
                }
                myDataSet.Tables["MasterSalesAgent"].TableName = "Master";
                myDataSet.Tables["MainTransaction"].TableName = "Detail";
                
                // Here the master, detail and both cheque tables all join on their SalesAgent
                // columns instead of on debtor codes.
                DataRelation dr = new DataRelation("MasterDetailRelation",
                    myDataSet.Tables["Master"].Columns["SalesAgent"],
                    myDataSet.Tables["Detail"].Columns["SalesAgent"],false);
                myDataSet.Relations.Add(dr);
                if (!myCriteria.IncludePDCheque)
                {
                    dr = new DataRelation("MasterPaymentRelation",
                        myDataSet.Tables["Master"].Columns["SalesAgent"],
                        myDataSet.Tables["PaymentPostDatedCheque"].Columns["SalesAgent"], false);
                    myDataSet.Relations.Add(dr);
                    dr = new DataRelation("MasterRefundRelation",
                        myDataSet.Tables["Master"].Columns["SalesAgent"],
                        myDataSet.Tables["RefundPostDatedCheque"].Columns["SalesAgent"], false);
                    myDataSet.Relations.Add(dr);
                }
            }
            // The option table is added first, and GenerateSorting then needs the Master and
            // Detail names already in place. AddDefaultTables runs last, on the finished set.
            myDataSet.Tables.Add(GenerateReportOptions());

            GenerateSorting(myDataSet);
            AddDataDictionary(myDataSet);
            myDataSet.AddDefaultTables();
            return myDataSet;
        }
        /// <summary>
        /// Registers localized captions for column names shared by the tables. A column with no
        /// entry here gets no caption from this method.
        /// </summary>
        private void AddDataDictionary(DocumentReportDataSet myDataSet)
        {
            myDataSet.AddDataDictionary("CreditLimit",
                Localizer.GetString(ARAPStringId.CreditLimit));
            myDataSet.AddDataDictionary("OverdueLimit", 
                Localizer.GetString(ARAPStringId.OverdueLimit));
            myDataSet.AddDataDictionary("IsGroupCompany", 
                Localizer.GetString(ARAPStringId.IsGroupCompany));
            myDataSet.AddDataDictionary("AccNo", 
                Localizer.GetString(ARAPStringId.DebtorAccountNo));
            myDataSet.AddDataDictionary("LocalAmount", 
                Localizer.GetString(ARAPStringId.LocalAmount));
            myDataSet.AddDataDictionary("LocalOutstanding", 
                Localizer.GetString(ARAPStringId.LocalOutstanding));
            myDataSet.AddDataDictionary("LocalCurrencySymbol", 
                Localizer.GetString(ARAPStringId.LocalCurrencySymbol));
            myDataSet.AddDataDictionary("LocalCurrencyCode", 
                Localizer.GetString(ARAPStringId.LocalCurrencyCode));
            myDataSet.AddDataDictionary("LocalCurrencyRate", 
                Localizer.GetString(ARAPStringId.LocalCurrencyRate));
            myDataSet.AddDataDictionary("LocalOutstanding", 
                Localizer.GetString(ARAPStringId.LocalOutstanding));
            myDataSet.AddDataDictionary("LocalPaymentAmt", 
                Localizer.GetString(ARAPStringId.LocalPaymentAmount));
            myDataSet.AddDataDictionary("LocalBalance", 
                Localizer.GetString(ARAPStringId.LocalBalance));
        }

        /// <summary>
        /// Builds a single-row table named Report Option that carries the report date and the
        /// localized captions of the chosen options.
        /// </summary>
        private DataTable GenerateReportOptions()
        {
            DataTable dt = new DataTable("Report Option");
            dt.Columns.Add("ReportDate", typeof(DateTime));
            dt.Columns.Add("Criteria", typeof(string));
            dt.Columns.Add("DueType", typeof(string));
            dt.Columns.Add("ShowGroupCompany", typeof(string));
            dt.Columns.Add("ShowSubCompany", typeof(string));
            dt.Columns.Add("IncludePDCheque", typeof(string));
            dt.Columns.Add("SortBy", typeof(string));
            dt.Columns.Add("DetailSortID", typeof(string));
            dt.Columns.Add("GroupBy", typeof(string));
            dt.Columns.Add("ShowCriteria", typeof(string));

            if (myCriteria != null)
            {
                String strCriteria = "";
                // Every readable condition ends with a newline, including the last. For example,
                // two conditions give those two lines followed by a trailing line break, and an
                // empty array leaves an empty string.
                foreach (string strCondition in myCriteria.ReadableTextArray)
                {
                    strCriteria = strCriteria + strCondition + Environment.NewLine;
                }
                //Add report generation data into option table;
                DataRow drTemp = dt.NewRow();
                drTemp.BeginEdit();
                drTemp["ReportDate"] = myReportDate;
                drTemp["Criteria"] = strCriteria;
                // Three due types are matched explicitly, and any other value is captioned as
                // invoices and debit notes on their due date.
                if (myCriteria.DueType == OutstandingInvoiceDueType.OutstandingInvoiceDebitNotes)
                {
                    drTemp["DueType"] = Localizer.GetString(OutstandingInvoiceDueType.OutstandingInvoiceDebitNotes);
                }
                else if (myCriteria.DueType == OutstandingInvoiceDueType.UndueInvoiceDebitNotes)
                {
                    drTemp["DueType"] = Localizer.GetString(OutstandingInvoiceDueType.UndueInvoiceDebitNotes);
                }
                else if (myCriteria.DueType == OutstandingInvoiceDueType.OverdueInvoiceDebitNotes)
                {
                    drTemp["DueType"] = Localizer.GetString(OutstandingInvoiceDueType.OverdueInvoiceDebitNotes);
                }
                else
                {
                    drTemp["DueType"] = Localizer.GetString(OutstandingInvoiceDueType.OnDueDateInvoiceDebitNotes);
                }

                // Booleans become localized Yes or No strings because every option column except
                // ReportDate is typed string.
                drTemp["ShowGroupCompany"] = (myCriteria.ShowGroupCompany) ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                drTemp["ShowSubCompany"] = (myCriteria.ShowSubCompany) ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                drTemp["ShowCriteria"] = (myCriteria.ShowCriteria) ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);
                drTemp["IncludePDCheque"] = (myCriteria.IncludePDCheque) ? Localizer.GetString(ARAPStringId.Yes) : Localizer.GetString(ARAPStringId.No);

                // The SortBy caption depends on the grouping. Ungrouped reports map the options
                // one to one, and any value not matched above is shown as sales agent.
                if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.None)
                {
                    if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DocumentNo)
                    {
                        drTemp["SortBy"] = Localizer.GetString(OutstandingARInvoiceSortOption.DocumentNo);
                    }
                    else if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DocumentDate)
                    {
                        drTemp["SortBy"] = Localizer.GetString(OutstandingARInvoiceSortOption.DocumentDate);
                    }
                    else if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DueDate)
                    {
                        drTemp["SortBy"] = Localizer.GetString(OutstandingARInvoiceSortOption.DueDate);
                    }
                    else if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DebtorCode)
                    {
                        drTemp["SortBy"] = Localizer.GetString(OutstandingARInvoiceSortOption.DebtorCode);
                    }
                    else if (myCriteria.SortBy == OutstandingARInvoiceSortOption.CompanyName)
                    {
                        drTemp["SortBy"] = Localizer.GetString(OutstandingARInvoiceSortOption.CompanyName);
                    }
                    else
                    {
                        drTemp["SortBy"] = Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent);
                    }
                }
                else if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.DebtorCode)
                {
                    // The debtor grouping's sort list holds debtor code, company name and sales
                    // agent, and the window stores the position in that list.
                    if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DocumentNo)
                    {
                        drTemp["SortBy"] = Localizer.GetString(OutstandingARInvoiceSortOption.DebtorCode);
                    }
                    else if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DocumentDate)
                    {
                        drTemp["SortBy"] = Localizer.GetString(OutstandingARInvoiceSortOption.CompanyName);
                    }
                    else
                    {
                        drTemp["SortBy"] = Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent);
                    }
                }
                else
                {
                    // The sales agent grouping has a single master ordering, so the caption is
                    // always sales agent whatever SortBy holds.
                    drTemp["SortBy"] = Localizer.GetString(OutstandingARInvoiceSortOption.SalesAgent);
                }
                // A detail sort applies only when a Detail table exists. Ungrouped reports leave
                // DetailSortID as DBNull, because a new row starts with DBNull in columns that
                // have no default.
                if (myCriteria.GroupBy != OutstandingARInvoiceGroupOption.None)
                {
                    if (myCriteria.DetailSortBy == OutstandingInvoiceDetailSortOption.DocumentNo)
                    {
                        drTemp["DetailSortID"] = Localizer.GetString(OutstandingInvoiceDetailSortOption.DocumentNo);
                    }
                    else if (myCriteria.DetailSortBy == OutstandingInvoiceDetailSortOption.DocumentDate)
                    {
                        drTemp["DetailSortID"] = Localizer.GetString(OutstandingInvoiceDetailSortOption.DocumentDate);
                    }
                    else
                    {
                        drTemp["DetailSortID"] = Localizer.GetString(OutstandingInvoiceDetailSortOption.DueDate);
                    }
                }

                // Any GroupBy outside None and DebtorCode is captioned as sales agent, matching
                // the layout GetReportDataSource chose.
                if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.None)
                {
                    drTemp["GroupBy"] = Localizer.GetString(OutstandingARInvoiceGroupOption.None);
                }
                else if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.DebtorCode)
                {
                    drTemp["GroupBy"] = Localizer.GetString(OutstandingARInvoiceGroupOption.DebtorCode);
                }
                else
                {
                    drTemp["GroupBy"] = Localizer.GetString(OutstandingARInvoiceGroupOption.SalesAgent);
                }
                drTemp.EndEdit();
                dt.Rows.Add(drTemp);
            }
            else
            {
                // Without criteria the row uses fixed defaults. Unlike the branch above, it leaves
                // DetailSortID empty and reports post-dated cheques as included.
                DataRow drTemp = dt.NewRow();
                drTemp.BeginEdit();
                drTemp["ReportDate"] = myReportDate;
                drTemp["Criteria"] = "Default Criteria";
                drTemp["DueType"] = Localizer.GetString(OutstandingInvoiceDueType.OutstandingInvoiceDebitNotes);
                drTemp["ShowGroupCompany"] = Localizer.GetString(ARAPStringId.No);
                drTemp["ShowSubCompany"] = Localizer.GetString(ARAPStringId.No);
                drTemp["ShowCriteria"] = Localizer.GetString(ARAPStringId.No);
                drTemp["IncludePDCheque"] = Localizer.GetString(ARAPStringId.Yes);
                drTemp["SortBy"] = Localizer.GetString(OutstandingARInvoiceSortOption.DocumentNo);
                drTemp["GroupBy"] = Localizer.GetString(OutstandingARInvoiceGroupOption.None);
                drTemp.EndEdit();
                dt.Rows.Add(drTemp);
            }
            return dt;
        }

        /// <summary>
        /// Adds a SortID column to Master and, for grouped layouts, a DetailSortID column to
        /// Detail. The chosen key is copied into each row, so the report can order on one fixed
        /// column name.
        /// </summary>
        private void GenerateSorting(DocumentReportDataSet dsReport)
        {
            if (myCriteria != null)
            {
                if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.None)
                {
                    // Date sorts get a DateTime column so rows order by date and not by text,
                    // where a value like 10/01 would sort before 9/30. The other sort keys are
                    // text and stay string.
                    if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DocumentDate || myCriteria.SortBy == OutstandingARInvoiceSortOption.DueDate)
                    {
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

            // Each row is edited in place. The branches must match the column type chosen above,
            // because a DateTime SortID can only take the DocDate or DueDate values.
            for (int i = 0; i < dsReport.Tables["Master"].Rows.Count; i++)
            {
                dsReport.Tables["Master"].Rows[i].BeginEdit();
                if (myCriteria != null)
                {
                    if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.None)
                    {
                        if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DocumentNo)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["DocNo"];
                        }
                        else if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DocumentDate)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["DocDate"];
                        }
                        else if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DueDate)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["DueDate"];
                        }
                        else if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DebtorCode)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["GroupDebtorCode"];
                        }
                        else if (myCriteria.SortBy == OutstandingARInvoiceSortOption.CompanyName)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["CompanyName"];
                        } else
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["SalesAgent"];
                        }
                    }
                    else if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.DebtorCode)
                    {
                        // As in the caption above, DocumentNo and DocumentDate stand for the debtor
                        // code and company name entries of the debtor grouping's sort list.
                        if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DocumentNo)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["AccNo"];
                        }
                        else if (myCriteria.SortBy == OutstandingARInvoiceSortOption.DocumentDate)
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["CompanyName"];
                        } else
                        {
                            dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["SalesAgent"];
                        }
                    }
                    else
                    {
                        // In the sales agent grouping every master row sorts by SalesAgent,
                        // whatever SortBy holds.
                        dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["SalesAgent"];
                    }
                }
                else
                {
                    // Without criteria every row sorts by DocNo, matching the string column added
                    // for that case.
                    dsReport.Tables["Master"].Rows[i]["SortID"] = dsReport.Tables["Master"].Rows[i]["DocNo"];
                }
                dsReport.Tables["Master"].Rows[i].EndEdit();
            }

            // Detail sort keys exist only for grouped layouts, where GetReportDataSource created a
            // Detail table. The ungrouped layout has no Detail table, so this block must not run
            // for it.
            if (myCriteria != null && myCriteria.GroupBy != OutstandingARInvoiceGroupOption.None)
            {
                // Date detail sorts get a DateTime column for the same reason as SortID, while the
                // document number stays text.
                if (myCriteria.DetailSortBy == OutstandingInvoiceDetailSortOption.DocumentDate || myCriteria.DetailSortBy == OutstandingInvoiceDetailSortOption.DueDate)
                {
                    dsReport.Tables["Detail"].Columns.Add("DetailSortID", Type.GetType("System.DateTime"));
                }
                else
                {
                    dsReport.Tables["Detail"].Columns.Add("DetailSortID", Type.GetType("System.String"));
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
                        dsReport.Tables["Detail"].Rows[i]["DetailSortID"] = dsReport.Tables["Detail"].Rows[i]["DueDate"];
                    } 
                    dsReport.Tables["Detail"].Rows[i].EndEdit();
                }
            }
        }

        /// <summary>
        /// Builds a new data source on each call and prints it with the report type that matches
        /// the grouping. The ReportInfo carries the localized title, two command names and the
        /// criteria's readable text.
        /// </summary>
        public void PrintReport(PrintEventArgs e)
        {
            ReportInfo info = new ReportInfo(Localizer.GetString(ARAPStringId.OutstandingARInvoiceReport), "AR_REPORT_OUTINV_PRINT", "AR_REPORT_OUTINV_EXPORT", myCriteria.ReadableText);
            // Null criteria and GroupBy None both use the plain ReportType. DebtorCode uses the
            // debtor type and any other value the sales agent type, matching the layouts built in
            // GetReportDataSource.
            if (myCriteria == null || myCriteria.GroupBy == OutstandingARInvoiceGroupOption.None)
                ReportTool.PrintReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, info);
            else if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.DebtorCode)
                ReportTool.PrintReport(ReportTypeDebtor, GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, info);
            else
                ReportTool.PrintReport(ReportTypeAgent, GetReportDataSource(), myDBSetting, e.DefaultReport, myReportOption, info);
        }

        /// <summary>
        /// Uses the same type selection as PrintReport but previews the report instead, passing an
        /// extra false argument to ReportTool as is.
        /// </summary>
        public void PreviewReport(PrintEventArgs e)
        {
            ReportInfo info = new ReportInfo(Localizer.GetString(ARAPStringId.OutstandingARInvoiceReport), "AR_REPORT_OUTINV_PRINT", "AR_REPORT_OUTINV_EXPORT", myCriteria.ReadableText);
            if (myCriteria == null || myCriteria.GroupBy == OutstandingARInvoiceGroupOption.None)
                ReportTool.PreviewReport(ReportType, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, info);
            else if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.DebtorCode)
                ReportTool.PreviewReport(ReportTypeDebtor, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, info);
            else
                ReportTool.PreviewReport(ReportTypeAgent, GetReportDataSource(), myDBSetting, e.DefaultReport, false, myReportOption, info);
        }

        /// <summary>
        /// Opens the designer for the current grouping's layout with newly built data. Unlike
        /// printing and previewing, it passes neither a ReportInfo nor the user's report option.
        /// </summary>
        public void DesignReport()
        {
            if (myCriteria == null || myCriteria.GroupBy == OutstandingARInvoiceGroupOption.None)
                ReportTool.DesignReport(ReportType, GetReportDataSource(), myDBSetting);
            else if (myCriteria.GroupBy == OutstandingARInvoiceGroupOption.DebtorCode)
                ReportTool.DesignReport(ReportTypeDebtor, GetReportDataSource(), myDBSetting);
            else
                ReportTool.DesignReport(ReportTypeAgent, GetReportDataSource(), myDBSetting);
        }
    }
}
