/*
 * Builds the data sets behind invoice document and invoice listing reports, and runs preview,
 * print and export on them. Create picks the SQL Server subclass. Its overrides load Master,
 * Detail and PackageDetail tables and run the listing searches. The base class then moves those
 * tables into a DocumentReportDataSet and adds referenced AR payments, due dates, bonus point
 * balances, optional debtor aging, a tax summary and relations that create no constraints. Listing
 * reports get a report option row, a payment method summary and group summaries instead of tax
 * data. Preview, print and export check access rights first, including extra rights for invoices
 * already printed, unless EnableChecking is false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Collections;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.Performance;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.Invoice
{
    /// <summary>
    /// Instances come from Create. The constructor is internal and the base loaders return nothing,
    /// so only the subclass supplies data.
    /// </summary>
    public class InvoiceListingReport
    {
        #region Public
        /// <summary>
        /// Report type names. DocumentStyleReportType is passed to ReportTool by batch preview and
        /// print. ListingStyleReportType becomes the DocumentReportDataSet name for listings.
        /// </summary>
        public const string DocumentStyleReportType = "Invoice Document";
        public const string ListingStyleReportType = "Invoice Listing";
        /// <summary>
        /// When false, preview, print and export skip every access right check. This covers both
        /// the up-front checks and the print and export callbacks attached to a preview. Defaults
        /// to true.
        /// </summary>
        public bool EnableChecking { get => myEnableChecking;
            set => myEnableChecking = value; }
        bool myEnableChecking = true;
        #endregion

        #region Private
        DBSetting myDBSetting;
        /// <summary>
        /// Set by Create from the registry. When true, both report builders add the aging tables
        /// and their relations; objects not built through Create keep the default false.
        /// </summary>
        bool myCalculateAging;
        /// <summary>
        /// Protected so the SQL subclass can use its agent filter to restrict search results.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        #endregion

        internal InvoiceListingReport(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            // The user authentication object is fetched or created once per instance, for the
            // database setting given.
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
        }

        #region Factory Method
        /// <summary>
        /// Only a SQL Server setting produces an instance; for any other server type the setting's
        /// own exception method is called. The aging flag is read from the registry after
        /// construction and stored on the base, because the subclass constructor does not set it.
        /// </summary>
        public static InvoiceListingReport Create(DBSetting dbSetting)
        {
            InvoiceListingReport result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new InvoiceListingReportSQL(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            DBRegistry registry = DBRegistry.Create(dbSetting);
            result.myCalculateAging = registry.GetBoolean(new CalculateAgingInInvoicingReport());
            return result;
        }
        #endregion

        #region Implementation
        /// <summary>
        /// The base loaders return null or an empty string, and InvoiceListingReportSQL overrides
        /// them. Each data loader returns its tables in the order Master, Detail, PackageDetail,
        /// and the preparing methods below rely on that order.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        { return null; }
        protected virtual DataSet LoadReportData(long docKey)
        { return null; }
        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, InvoiceReportingCriteria criteria)
        { return null; }
        protected virtual DataSet LoadDocumentListingReportDesignerData()
        { return null;}
        protected virtual DataSet GetPaymentTable(long referPaymentDocKey)
        { return null; } 
        protected virtual string GetDocumentNo(long docKey)
        { return ""; }

        /// <summary>
        /// Search hooks. The base does nothing; the SQL subclass builds the query and fills
        /// resultDataTable.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(InvoiceReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        { }
        internal virtual void AdvancedSearch(InvoiceAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        { }

        #region Invoice Document Report
        /// <summary>
        /// Turns the raw loaded set into the document report set. It moves the three tables over
        /// and adds wording, due date and bonus point columns. It gathers referenced AR payments,
        /// optionally adds aging, then adds tax summary and transfer status. Relations tie the
        /// tables together without enforcing constraints.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet reportData = new DocumentReportDataSet(myDBSetting, "Invoice", "Invoice Master", "Invoice Detail");

            // Each table must leave the source set before it is added, because a DataTable can
            // belong to only one DataSet. After each removal the next table shifts to index 0, so
            // reading Tables[0] three times takes Master, Detail and PackageDetail in load order.
            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            reportData.Tables.Add(masterTable);

            DataTable detailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailTable);
            reportData.Tables.Add(detailTable);

            DataTable packageDetailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(packageDetailTable);
            reportData.Tables.Add(packageDetailTable);


            // Adds columns that hold the net and final totals in words on the master table.
            Currency myCurrency = Currency.Create(myDBSetting);
            myCurrency.AddColumnsToFillNumberWording(reportData.Tables[0], "NetTotal");
            myCurrency.AddColumnsToFillNumberWording(reportData.Tables[0], "FinalTotal");


            // Empty computed columns, filled per master row in the loop below.
            reportData.Tables[0].Columns.Add("DueDate", typeof(DateTime));
            reportData.Tables[0].Columns.Add("UTDBonusPointsBalanceBF", typeof(decimal));
            reportData.Tables[0].Columns.Add("UTDBonusPointsBalanceCF", typeof(decimal));


            //Calculate Payment Summary Amt
            DataSet ds = GetPaymentTable(-1);

            // The call with -1 is used only for its column layout: Clone copies each payment
            // table's structure without rows. The loop then imports the real rows of each
            // referenced payment into these copies.
            DataTable arPaymentMasterTable = ds.Tables["ARPaymentMaster"].Clone();
            DataTable arPaymentDetailTable = ds.Tables["ARPaymentDetail"].Clone();

            // Collects one debtor code per master row, duplicates included, for the aging
            // calculation.
            ArrayList debtorCodeList = new ArrayList(reportData.Tables[0].Rows.Count);

            DisplayTerm dt = DisplayTerm.Create(myDBSetting);

            foreach (DataRow row in reportData.Tables[0].Rows)
            {
                // Rows with a payment reference of zero or less get no payment rows. If several
                // invoices point at the same payment key, that payment's rows are imported once
                // for each of them.
                long referPaymentDocKey = Convert.ToInt64(row["ReferPaymentDocKey"]);

                if (referPaymentDocKey > 0)
                {
                    ds = GetPaymentTable(referPaymentDocKey);

                    foreach (DataRow paymentRow in ds.Tables["ARPaymentMaster"].Rows)
                        arPaymentMasterTable.ImportRow(paymentRow);

                    foreach (DataRow paymentDetailRow in ds.Tables["ARPaymentDetail"].Rows)
                        arPaymentDetailTable.ImportRow(paymentDetailRow);
                }

                // The due date is derived from the row's display term text and its document date.
                row["DueDate"] = dt.GetDueDate(row["DisplayTerm"].ToString(), Convert.ToDateTime(row["DocDate"]));

                decimal upToDateBonusPointsBalance = 0;
                // The carried forward value is the member's balance up to the document date. The
                // brought forward value takes this invoice's own points back out. For example, a
                // balance of 150 and TotalBonusPoint of 20 give BF 130 and CF 150.
                upToDateBonusPointsBalance = SalesCommonFunction.GetUpToDateBonusPointsBalance(row["MemberNo"].ToString(), Convert.ToDateTime(row["DocDate"]), myDBSetting);

                row["UTDBonusPointsBalanceBF"] = upToDateBonusPointsBalance - Convert.ToDecimal(row["TotalBonusPoint"]);
                row["UTDBonusPointsBalanceCF"] = upToDateBonusPointsBalance;

                debtorCodeList.Add(row["DebtorCode"].ToString());
            }


            // Tax description data goes into the Master and Detail tables, which are found by
            // name.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, reportData.Tables["Master"], reportData.Tables["Detail"]);

            if (myCalculateAging)
            {
                // Aging is computed for the collected debtor codes. Its result tables are copied,
                // so the report set holds its own tables rather than the aging object's, and the
                // copies are renamed to the fixed names used by the relations.
                CalculateAging aging = new CalculateAging(myDBSetting);
                aging.GetDebtorAging(debtorCodeList);

                //copy the filled result of class calculateaging into data report
                DataTable agingTable = aging.AgingDataTable.Copy();
                agingTable.TableName = "Aging";
                reportData.Tables.Add(agingTable);

                //for print out option in aging setting
                DataTable optionTable = aging.ReportOptionAgingDataTable.Copy();
                optionTable.TableName = "Aging Options";
                reportData.Tables.Add(optionTable);

                //relation with dataset master and aging table
                DataRelation myAgingRelation = new DataRelation("DebtorAgingRelation", reportData.Tables["Master"].Columns["DebtorCode"],
                    agingTable.Columns["AccNo"], false);
                // Links each invoice to its debtor's aging row by DebtorCode to AccNo. Passing
                // false creates no constraints, so duplicate debtor codes or invoices without an
                // aging row do not throw.
                reportData.Relations.Add(myAgingRelation);

                DataTable agingDetailTable = aging.AgingDetailDataTable.Copy();
                agingDetailTable.TableName = "Aging Detail";
                reportData.Tables.Add(agingDetailTable);

                DataRelation myAgingDetailRelation = new DataRelation("AgingMasterDetailRelation", agingTable.Columns["AccNo"],
                    agingDetailTable.Columns["GroupDebtorCode"], false);
                // Links each aging row to its detail rows by AccNo to GroupDebtorCode, again
                // without constraints.
                reportData.Relations.Add(myAgingDetailRelation);
            }

            // The payment copies are added only now, after the loop has filled them, and before
            // the relations that reference them.
            reportData.Tables.Add(arPaymentMasterTable);
            reportData.Tables.Add(arPaymentDetailTable);

            DataRelation myMasterDetailRelation = new DataRelation("MasterDetailRelation",
                reportData.Tables["Master"].Columns["DocKey"], reportData.Tables["Detail"].Columns["DocKey"], false);
            // Master links to Detail on DocKey, and Detail to PackageDetail on DtlKey to
            // ParentDtlKey. These lookups need the table names Master, Detail and PackageDetail
            // given by the loaders.
            reportData.Relations.Add(myMasterDetailRelation);

            DataRelation mySubDetailRelation = new DataRelation("SubDetailRelation",
                reportData.Tables["Detail"].Columns["DtlKey"], reportData.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            reportData.Relations.Add(mySubDetailRelation);

            DataRelation myARPaymentMasterDetailReltation = new DataRelation("ARPaymentMasterDetailRelation",
                arPaymentMasterTable.Columns["DocKey"], arPaymentDetailTable.Columns["DocKey"], false);
            reportData.Relations.Add(myARPaymentMasterDetailReltation);

            DataRelation myInvoicePaymentRelation = new DataRelation("InvoicePaymentRelation",
                reportData.Tables["Master"].Columns["ReferPaymentDocKey"], arPaymentMasterTable.Columns["DocKey"], false);
            // Ties each invoice to the payment it refers to. An invoice with no reference simply
            // has no child payment rows.
            reportData.Relations.Add(myInvoicePaymentRelation);

            //Tax Summary
            DataTable taxSummary = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, reportData.Tables["Master"], reportData.Tables["Detail"], reportData.Tables["PackageDetail"]);
            // The summary table is added only if the set has none named TaxSummary yet. The
            // relation below looks the table up by that name, so one must be present by then.
            if (reportData.Tables.Contains("TaxSummary") == false)
                reportData.Tables.Add(taxSummary);

            DataRelation myInvoiceTaxSummaryRelation = new DataRelation("InvoiceTaxSummaryRelation",
                reportData.Tables["Master"].Columns["DocKey"], reportData.Tables["TaxSummary"].Columns["DocKey"], false);
            reportData.Relations.Add(myInvoiceTaxSummaryRelation);

            // Transfer S/O & D/O status
            SalesReportHelper srh = new SalesReportHelper(reportData, myDBSetting);
            // Adds transfer status data for the IV document type, based on the tables already
            // placed in reportData.
            srh.GenerateTransferStatus("IV");

            // Called last, after every other table and relation is in place.
            reportData.AddDefaultTables();

            return reportData;
        }
        #endregion

        /// <summary>
        /// Designer data: sample invoices from LoadDesignReportData, prepared exactly like a real
        /// document report.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet ds = LoadDesignReportData();
            // The document report control runs on the raw loaded set, before its tables are moved
            // into the report set.
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "IV");
            return PreparingReportDataSet(ds);
        }


        /// <summary>
        /// Report data for a single invoice document.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet ds = LoadReportData(docKey);

            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "IV");

            return PreparingReportDataSet(ds);
        }

        /// <summary>
        /// Document-style report for many invoices: it loads with the listing loader but prepares
        /// like a single document. With null criteria the loader adds no SortID or group columns,
        /// and this path does not use them.
        /// </summary>
        public object GetReportDataSource(long[] docKeys,InvoiceReportingCriteria criteria)
        {
            DataSet ds = LoadDocumentListingReportData(docKeys, criteria);

            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, ds, "IV");

            return PreparingReportDataSet(ds);
        }

        #region Invoice Listing

        /// <summary>
        /// Builds the listing report set. Master and Detail are moved over, while PackageDetail
        /// stays in the source set. It adds a one-row Report Option table and, when given, the
        /// advanced search table. Payments and aging are gathered as in the document report, then
        /// payment method and group summaries and the relations are added.
        /// </summary>
        DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, InvoiceReportingCriteria criteria, string dataName, InvoiceAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet reportData = new DocumentReportDataSet(myDBSetting, dataName, "Invoice Master", "Invoice Detail");

            DataTable masterTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterTable);
            reportData.Tables.Add(masterTable);

            DataTable detailTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailTable);
            reportData.Tables.Add(detailTable);

            // A single row describing the criteria, for display on the listing.
            DataTable reportOptionTable = new DataTable("Report Option");
            reportOptionTable.Columns.Add("Criteria", typeof(string));
            reportOptionTable.Columns.Add("ShowCriteria", typeof(string));
            reportOptionTable.Columns.Add("GroupBy", typeof(string));
            reportOptionTable.Columns.Add("SortBy", typeof(string));
            reportOptionTable.Columns.Add("FromDate", typeof(DateTime));
            reportOptionTable.Columns.Add("ToDate", typeof(DateTime));
            reportOptionTable.Columns.Add("DocumentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("DebtorFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("DebtorTypeFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("SalesAgentFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CurrencyFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("AreaFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("SalesLocationFilterTypeString", typeof(string));
            reportOptionTable.Columns.Add("CancelledStatus", typeof(string));

            // A null criteria is replaced with defaults so every field read below exists.
            if (criteria == null)
                criteria = new InvoiceReportingCriteria();

            DataRow reportOptionRow = reportOptionTable.NewRow();
            reportOptionRow["Criteria"] = criteria.ReadableText;
            reportOptionRow["ShowCriteria"] = (criteria.IsShowCriteria ? "Yes" : "No");
            reportOptionRow["GroupBy"] = criteria.GroupBy;
            reportOptionRow["SortBy"] = criteria.SortBy;

            // Only a range filter carries real bounds. A null or empty bound widens to
            // DateTime.MinValue or DateTime.MaxValue, and so does any other filter type, so both
            // date columns always hold a value.
            if (criteria.DateFilter.Type == FilterType.Range_Filter)
            {
                if ((criteria.DateFilter.From == null) || (criteria.DateFilter.From.ToString().Length == 0))
                    reportOptionRow["FromDate"] = DateTime.MinValue;
                else
                    reportOptionRow["FromDate"] = (DateTime)criteria.DateFilter.From;

                if ((criteria.DateFilter.To == null) || (criteria.DateFilter.To.ToString().Length == 0))
                    reportOptionRow["ToDate"] = DateTime.MaxValue;
                else
                    reportOptionRow["ToDate"] = (DateTime)criteria.DateFilter.To;
            }
            else
            {
                reportOptionRow["FromDate"] = DateTime.MinValue;
                reportOptionRow["ToDate"] = DateTime.MaxValue;
            }

            reportOptionRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            reportOptionRow["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            reportOptionRow["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            reportOptionRow["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            reportOptionRow["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            reportOptionRow["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            reportOptionRow["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            // All maps to Show All, Cancelled to Show Cancelled, and any other option to Show
            // Uncancelled.
            if (criteria.CancelledDocumentOption == CancelledDocumentOption.All)
                reportOptionRow["CancelledStatus"] = "Show All";
            else if (criteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled)
                reportOptionRow["CancelledStatus"] = "Show Cancelled";
            else
                reportOptionRow["CancelledStatus"] = "Show Uncancelled";

            reportOptionTable.Rows.Add(reportOptionRow);
            reportData.Tables.Add(reportOptionTable);

            // The advanced criteria table is added only when advanced criteria are supplied; the
            // designer path always passes a fresh object.
            if (advancedCriteria != null)
                reportData.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());

            //Calculate Payment Summary Amt
            DataSet ds = GetPaymentTable(-1);

            DataTable arPaymentMasterTable = ds.Tables["ARPaymentMaster"].Clone();
            DataTable arPaymentDetailTable = ds.Tables["ARPaymentDetail"].Clone();

            ArrayList debtorCodeList = new ArrayList(reportData.Tables[0].Rows.Count);

            // Same payment import as the document report, without due dates or bonus points.
            foreach (DataRow row in reportData.Tables[0].Rows)
            {
                long referPaymentDocKey = Convert.ToInt64(row["ReferPaymentDocKey"]);

                if (referPaymentDocKey > 0)
                {
                    ds = GetPaymentTable(referPaymentDocKey);

                    foreach (DataRow paymentRow in ds.Tables["ARPaymentMaster"].Rows)
                        arPaymentMasterTable.ImportRow(paymentRow);

                    foreach (DataRow paymentDetailRow in ds.Tables["ARPaymentDetail"].Rows)
                        arPaymentDetailTable.ImportRow(paymentDetailRow);
                }

                debtorCodeList.Add(row["DebtorCode"].ToString());
            }


            if (myCalculateAging)
            {
                CalculateAging aging = new CalculateAging(myDBSetting);
                aging.GetDebtorAging(debtorCodeList);

                //copy the filled result of class calculateaging into data report
                DataTable agingTable = aging.AgingDataTable.Copy();
                agingTable.TableName = "Aging";
                reportData.Tables.Add(agingTable);

                //for print out option in aging setting
                DataTable optionTable = aging.ReportOptionAgingDataTable.Copy();
                optionTable.TableName = "Aging Options";
                reportData.Tables.Add(optionTable);

                //relation with dataset master and aging table
                DataRelation myAgingRelation = new DataRelation("DebtorAgingRelation", reportData.Tables["Master"].Columns["DebtorCode"],
                    agingTable.Columns["AccNo"], false);
                reportData.Relations.Add(myAgingRelation);

                DataTable agingDetailTable = aging.AgingDetailDataTable.Copy();
                agingDetailTable.TableName = "Aging Detail";
                reportData.Tables.Add(agingDetailTable);

                DataRelation myAgingDetailRelation = new DataRelation("AgingMasterDetailRelation", agingTable.Columns["AccNo"],
                    agingDetailTable.Columns["GroupDebtorCode"], false);
                reportData.Relations.Add(myAgingDetailRelation);
            }

            // Built from the filled payment detail copy, so it has to run after the loop above.
            DataTable summaryPaymentMethodTable = GeneratePaymentSummary(arPaymentDetailTable);

            SalesReportHelper srh = new SalesReportHelper(reportData, myDBSetting);

            // Produces group summaries for the listed keys. The group option passed in is the text
            // stored in the option row.
            srh.GenerateSummary1(docKeys, "IV", reportOptionTable.Rows[0]["GroupBy"].ToString());

            // Links master rows to the item code analysis table by GroupID. The table is looked up
            // by name after GenerateSummary1 runs. Master needs a GroupID column, which
            // LoadDocumentListingReportData adds only for non-null criteria with a matching group
            // option.
            DataRelation myItemDetailRelation = new DataRelation("MasterItemDetailRelation",
                reportData.Tables["Master"].Columns["GroupID"], reportData.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
            reportData.Relations.Add(myItemDetailRelation);

            // The payment tables and the method summary join the set before the relations that
            // reference the payment tables.
            reportData.Tables.Add(arPaymentMasterTable);
            reportData.Tables.Add(arPaymentDetailTable);
            reportData.Tables.Add(summaryPaymentMethodTable);

            DataRelation myMasterDetailRelation = new DataRelation("MasterDetailRelation", 
                reportData.Tables["Master"].Columns["DocKey"], reportData.Tables["Detail"].Columns["DocKey"], false);
            DataRelation myARPaymentMasterDetailReltation = new DataRelation("ARPaymentMasterDetailRelation",
                arPaymentMasterTable.Columns["DocKey"], arPaymentDetailTable.Columns["DocKey"], false);
            DataRelation myInvoicePaymentRelation = new DataRelation("InvoicePaymentRelation",
                reportData.Tables["Master"].Columns["ReferPaymentDocKey"], arPaymentMasterTable.Columns["DocKey"], false);

            reportData.Relations.Add(myMasterDetailRelation);
            reportData.Relations.Add(myARPaymentMasterDetailReltation);
            reportData.Relations.Add(myInvoicePaymentRelation);

            reportData.AddDefaultTables();

            return reportData;
        }
        
        /// <summary>
        /// Listing report for the given keys. Null criteria are defaulted before loading, so the
        /// loader has options from which to add the SortID and group columns the listing set uses.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys, InvoiceReportingCriteria criteria, InvoiceAdvanceCriteria advancedCriteria)
        {
            if (criteria == null)
                criteria = new InvoiceReportingCriteria();
            DataSet ds = LoadDocumentListingReportData(docKeys,criteria);
            return PreparingDocumentListingReportDataSet(ds, docKeys, criteria, ListingStyleReportType, advancedCriteria);
        }

        /// <summary>
        /// Designer data for the listing layout. Keys are collected from the sample master rows so
        /// the summaries cover the same invoices. An empty advanced criteria object is passed so
        /// the advanced criteria table is present.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(InvoiceReportingCriteria criteria)
        {
            DataSet ds = LoadDocumentListingReportDesignerData();

            List<long> docKeyList = new List<long>();
            foreach (DataRow row in ds.Tables["Master"].Rows)
            {
                docKeyList.Add(Convert.ToInt64(row["DocKey"]));
            }

            return
                PreparingDocumentListingReportDataSet(ds, docKeyList.ToArray(), criteria, ListingStyleReportType, new InvoiceAdvanceCriteria(myDBSetting));
        }

        /// <summary>
        /// Sums payment amounts per payment method into a table keyed on PaymentMethod. For
        /// example, detail rows Cash 50, Card 30 and Cash 20 give Cash 70 and Card 30. An empty
        /// input returns the empty table with its columns and key.
        /// </summary>
        DataTable GeneratePaymentSummary(DataTable arPaymentDetail)
        {
            DataTable result = new DataTable("Payment Method Summary Table");
            DataColumn paymentMethodColumn = new DataColumn("PaymentMethod", typeof(string));
            DataColumn paymentAmountColumn = new DataColumn("PaymentAmount", typeof(decimal));
            result.Columns.Add(paymentAmountColumn);
            result.Columns.Add(paymentMethodColumn);
            
            // Rows.Find below needs a primary key. A newly created table has none, so this sets
            // it.
            if (result.PrimaryKey.Length == 0)
                result.PrimaryKey = new DataColumn[] { paymentMethodColumn };

            if (arPaymentDetail.Rows.Count == 0)
                return result;

            // An empty filter selects all current rows, sorted by payment method.
            DataRow[] rows = arPaymentDetail.Select("", "PaymentMethod", DataViewRowState.CurrentRows);

            if (rows.Length > 0)
            {
                foreach (DataRow row in rows)
                {
                    // The first row for a method creates its summary row; each later row adds its
                    // PaymentAmt to that row's amount.
                    DataRow findRow = result.Rows.Find(row["PaymentMethod"]);

                    if (findRow == null)
                    {
                        findRow = result.NewRow();
                        findRow["PaymentMethod"] = row["PaymentMethod"];
                        findRow["PaymentAmount"] = row["PaymentAmt"];
                        result.Rows.Add(findRow);
                    }
                    else
                    {
                        findRow["PaymentAmount"] = Convert.ToDecimal(findRow["PaymentAmount"]) + Convert.ToDecimal (row["PaymentAmt"]);
                    }
                }
            }
            return result;
        }
        #endregion

        #region ReportTool
        /// <summary>
        /// Loads the saved user report options. A failed or empty load falls back to a new default
        /// object, so callers always get an instance.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption result = null;
            try
            {
                result = (BasicReportOption)PersistenceUtil.LoadUserSetting("InvoiceReportOption.setting");
            }
            catch { }

            if (result == null)
                result = new BasicReportOption();
            return result;
        }


        /// <summary>
        /// Exports one invoice with the named report. With checking on, the user needs the export
        /// right. If the printed document option is on and the invoice has been printed before, the
        /// printed export right is needed too. A denied check returns without exporting or raising
        /// an error.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (myEnableChecking)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_DOC_REPORT_EXPORT", true) == false)
                    return;
                if (SystemOptionPolicy.GetOrCreate (myDBSetting ).GeneralSystemOptionPolicy .EnablePrintedDocumentAccessRight)
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "IV", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.PrintedDocumentAccessRight, docNo)) == false)
                            return;
                    }
            }

            // The report title uses the localized invoice string, and the data source is built
            // fresh for this key.
            ReportInfo reportInfo = new ReportInfo(Localizer .GetString (InvoiceString .Invoice, ""), "", "", "");
            reportInfo.DocType = "IV";

            ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting, GetBasicReportOption(), reportInfo, fileName, exportFormat);
        }

        /// <summary>
        /// Looks up the key by document number through a ? parameter and exports the first match;
        /// an unknown number does nothing.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {
            DataTable table = myDBSetting.GetDataTable("SELECT DocKey FROM IV WHERE DocNo = ?", false, docNo);
            if ((table != null) && (table.Rows.Count > 0))
                ExportByReportName(Convert.ToInt64(table.Rows[0][0]), fileName, exportFormat, reportName);
        }

        /// <summary>
        /// Handler for the preview's print check, where Tag carries the batch keys set by
        /// BatchPreview. With checking and the printed document option on, it returns false at the
        /// first already printed invoice the user may not print. Otherwise it returns true,
        /// including when Tag is null.
        /// </summary>
        bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (myEnableChecking && (reportInfo.Tag != null) && SystemOptionPolicy.GetOrCreate (myDBSetting ).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in reportInfo.Tag as long[])
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "IV", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        // The null form cast selects the IsAccessible overload that takes a form
                        // and a message.
                        if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_PRINTED_PRINT", (XtraForm)null, Localizer.GetString(InvoicingStringId.PrintedDocumentPrintAccessRight, docNo)) == false)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Same check as CheckBeforePrint, but for export, using the printed export right and its
        /// message.
        /// </summary>
        bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (myEnableChecking && (reportInfo.Tag != null) && SystemOptionPolicy.GetOrCreate (myDBSetting ).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in reportInfo.Tag as long[])
                {
                    if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "IV", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_PRINTED_EXPORT", (XtraForm)null, Localizer.GetString(InvoicingStringId.PrintedDocumentExportAccessRight, docNo)) == false)
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Previews several invoices in one report. The up-front checks use the preview rights. The
        /// handlers attached below check the print and export rights for printed invoices when the
        /// preview prints or exports.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (myEnableChecking)
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_DOC_REPORT_PREVIEW", true) == false)
                    return;
                if (SystemOptionPolicy.GetOrCreate (myDBSetting ).GeneralSystemOptionPolicy .EnablePrintedDocumentAccessRight)
                    foreach (long docKey in docKeys)
                    {
                        if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "IV", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_PRINTED_PREVIEW", Localizer.GetString(InvoicingStringId.PrintedDocumentAccessRight, docNo)) == false)
                                return;
                        }
                    }
            }

            // Null criteria mean the listing loader adds no sort or group columns, and the data is
            // prepared as a document report.
            object result = GetReportDataSource(docKeys,null);

            // The second and third arguments name the print and export rights, and IV is named as
            // the table for print count updates. Tag holds the keys for the two check handlers.
            ReportInfo reportInfo = new ReportInfo(Localizer .GetString (InvoiceString .BatchPrintInvoice), "INV_SALES_IV_DOC_REPORT_PRINT", "INV_SALES_IV_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "IV";
            reportInfo.Tag = docKeys;
            reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
            reportInfo.CheckBeforeExportEvent += CheckBeforeExport;

            ReportTool.PreviewReport(DocumentStyleReportType, result, myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Resolves document numbers to keys by passing them as one joined string to the List2
        /// function, then previews. Nothing happens if none match. The keys follow the query's row
        /// order, since the query has no ORDER BY.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            DataTable dataTable = myDBSetting.GetDataTable("SELECT DocKey FROM IV WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                long[] docKeys = new long[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                    docKeys[i] = Convert.ToInt64(dataTable.Rows[i][0]);
                BatchPreview(docKeys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// Prints several invoices directly. Checks run only when checking is on and both the
        /// access right object and the general policy exist; if either is null, every check is
        /// skipped. Unlike BatchPreview, no Tag or check handlers are set.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            if (myEnableChecking && (myUserAuthentication.AccessRight != null) && (SystemOptionPolicy.GetOrCreate (myDBSetting ).GeneralSystemOptionPolicy != null))
            {
                if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_DOC_REPORT_PRINT", true) == false)
                    return;
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                    foreach (long docKey in docKeys)
                    {
                        if (CYDETOR.TelroNex.Data.DocumentHelper.GetDocumentPrintCount(myDBSetting, "IV", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (myUserAuthentication.AccessRight.IsAccessible("INV_SALES_IV_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.PrintedDocumentPrintAccessRight, docNo)) == false)
                                return;
                        }
                    }
            }

            object result = GetReportDataSource(docKeys,null);

            ReportInfo reportInfo = new ReportInfo(Localizer .GetString (InvoiceString .BatchPrintInvoice), "INV_SALES_IV_DOC_REPORT_PRINT", "INV_SALES_IV_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "IV";
            ReportTool.PrintReport(DocumentStyleReportType, result, myDBSetting, useDefaultReport, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Same number-to-key lookup as the BatchPreview overload, then prints the matching
        /// invoices.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable dataTable = myDBSetting.GetDataTable("SELECT DocKey FROM IV WHERE DocNo IN (SELECT * FROM List2(?))", false, StringHelper.ToList2String(docNos));
            if ((dataTable != null) && (dataTable.Rows.Count > 0))
            {
                long[] docKeys = new long[dataTable.Rows.Count];
                for (int i = 0; i < dataTable.Rows.Count; i++)
                    docKeys[i] = Convert.ToInt64(dataTable.Rows[i][0]);
                BatchPrint(docKeys, useDefaultReport);
            }
        }
        #endregion

        #region Sub\InvoiceListingReportSQL
        /// <summary>
        /// SQL Server implementation built by Create. It loads report data from vInvoice and its
        /// detail views and runs the listing searches.
        /// </summary>
        public class InvoiceListingReportSQL : InvoiceListingReport
        {
            internal InvoiceListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }


            /// <summary>
            /// Fills resultDataTable with invoices matching the basic criteria. With
            /// KeepSearchResult off, the table is cleared first. With it on, the keys of checked
            /// rows are remembered, the query result is merged in, and those rows are checked
            /// again.
            /// </summary>
            internal override void DocumentListingBasicSearch(InvoiceReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                // The flag passed to the SQL builder is true whenever the debtor type filter or
                // the area filter narrows the search.
                bool selectDebtor = false;
                if (criteria.DebtorTypeFilter.Type != FilterType.All_Filter || criteria.AreaFilter.Type != FilterType.All_Filter)
                    selectDebtor = true;

                string sql = ((InvoicingCommonCommand)InvoiceCommand.Create(myDBSetting)).BuildSalesSQLFromCommaSeparatedString(columnName, selectDebtor);

                SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = sqlConn;
                    // The where clause is built against the same command, so any parameters the
                    // criteria add go to the command that runs the query.
                    string sqlWhere = GetWhereSQL(criteria, cmd);

                    // When there is no condition, 1=1 gives the agent and user filters below a
                    // WHERE to join with AND.
                    if (sqlWhere.Length == 0)
                        sql += " Where (1=1)";
                    else
                        sql += string.Format(" WHERE {0}", sqlWhere);


                    // Restricts results by the user's sales agent filter and then by the per-user
                    // document filter. Each is added to cmd as needed and skipped when empty.
                    string agentSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "IV.SalesAgent");
                    if (agentSql.Length > 0)
                        sql += " AND " + agentSql ;

                    string filterSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "IV");
                    if (filterSql.Length > 0)
                        sql += " AND " + filterSql;



                    cmd.CommandText = sql;
                    SqlDataAdapter da = new SqlDataAdapter(cmd);

                    // Keys of checked rows are read before Fill and reapplied afterwards by key.
                    long[] selectedDocKeys = null;
                    if (criteria.KeepSearchResult == false)
                    {
                        resultDataTable.Clear();
                    }
                    else // Preserve Checked Marked
                    {
                        if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            // Select with '<column> = true' finds the rows currently checked in
                            // the grid column.
                            DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                            selectedDocKeys = new long[rows.Length];
                            for (int i = 0; i < rows.Length; i++)
                                selectedDocKeys[i] = Convert.ToInt64(rows[i]["DocKey"]);
                        }
                    }

                    sqlConn.Open();
                    // The first fill has no primary key, so DocKey is set as the key afterwards.
                    // Later fills with the key in place merge rows by DocKey instead of adding
                    // duplicates.
                    da.Fill(resultDataTable);
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    // Only the default view is sorted; any other sort option keeps the view's
                    // existing sort.
                    if (criteria.SortBy == ListingSortByOption.DocNo)
                        resultDataTable.DefaultView.Sort = "DocNo";
                    else if (criteria.SortBy == ListingSortByOption.Date)
                        resultDataTable.DefaultView.Sort = "DocDate";

                    if (selectedDocKeys != null)
                    {
                        foreach (long docKey in selectedDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException sqlException)
                {
                    // The shared handler processes the SQL error and then it is rethrown; the
                    // connection is closed either way.
                    DataError.HandleSqlException(sqlException);
                    throw;
                }
                finally
                {
                    sqlConn.Close();
                }
            }

            /// <summary>
            /// Same flow as the basic search, but driven by advanced criteria and without sorting
            /// the view.
            /// </summary>
            internal override void AdvancedSearch(InvoiceAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                string sql = ((InvoicingCommonCommand)InvoiceCommand.Create(myDBSetting)).BuildSalesSQLFromCommaSeparatedString(columnName, false);

                SqlConnection sqlConn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = sqlConn;
                    string sqlWhere = criteria.BuildSQL(cmd);


                    string agentSql = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "IV.SalesAgent");

                    // The criteria are applied inside a subquery over IV joined to Debtor, Area,
                    // Member and IVDTL. An invoice matching on several detail lines still yields
                    // one row, because the outer query uses IN. With no criteria the subquery has
                    // no WHERE and returns every invoice key.
                    if (sqlWhere != string.Empty)
                        sql += string.Format(" WHERE IV.DocKey in ( Select A.DocKey From IV A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN IVDTL B ON (A.DocKey = B.DocKey) WHERE {1} )", columnName, sqlWhere);
                    else
                        sql += string.Format(" WHERE IV.DocKey in ( Select A.DocKey From IV A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN IVDTL B ON (A.DocKey = B.DocKey) )", columnName);

                    // The agent and user filters apply to the outer IV rows.
                    if (agentSql != string.Empty)
                        sql += " AND " +agentSql;

                    string filterSql = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "IV");
                    if (filterSql.Length > 0)
                        sql += " AND " + filterSql;

                    cmd.CommandText = sql;

                    SqlDataAdapter da = new SqlDataAdapter(cmd);
                    
                    long[] selectedDocKeys = null;
                    if (criteria.KeepSearchResult == false)
                    {
                        resultDataTable.Clear();
                    }
                    else // Preserve Checked Marked
                    {
                        if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                        {
                            DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                            selectedDocKeys = new long[rows.Length];
                            for (int i = 0; i < rows.Length; i++)
                                selectedDocKeys[i] = Convert.ToInt64(rows[i]["DocKey"]);
                        }
                    }

                    sqlConn.Open();
                    da.Fill(resultDataTable);
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    if (selectedDocKeys != null)
                    {
                        foreach (long docKey in selectedDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                                row[checkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException sqlException)
                {
                    DataError.HandleSqlException(sqlException);
                    throw;
                }
                finally
                {
                    sqlConn.Close();
                    sqlConn.Dispose();
                }
            }

            /// <summary>
            /// Loads one payment header and its detail lines, ordered by Seq, into tables named
            /// ARPaymentMaster and ARPaymentDetail, the names the report builders read.
            /// </summary>
            protected override DataSet GetPaymentTable(long referPaymentDocKey)
            {
                DataSet dsPayment = new DataSet();

                myDBSetting.LoadDataSet(dsPayment, "ARPaymentMaster", "SELECT * FROM ARPayment WHERE DocKey=?", false, referPaymentDocKey);
                myDBSetting.LoadDataSet(dsPayment, "ARPaymentDetail", "SELECT * FROM ARPaymentDTL WHERE DocKey=? ORDER BY Seq", false, referPaymentDocKey);

                return dsPayment;
            }

            /// <summary>
            /// Document number used in access right messages; a missing invoice gives an empty
            /// string.
            /// </summary>
            protected override string GetDocumentNo(long docKey)
            {
                object docNo = myDBSetting.ExecuteScalar("SELECT DocNo FROM IV WHERE DocKey=?", docKey);
                if (docNo == null)
                    return "";
                return docNo.ToString();
            }

            /// <summary>
            /// Designer sample: the first five invoices by DocKey, with only detail and package
            /// lines marked PrintOut = 'T'. The tables are loaded as Master, Detail and
            /// PackageDetail in that order.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                string masterSQL = "SELECT TOP 5 * FROM vInvoice ORDER BY DOCKEY";
                string detailSQL = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM  vInvoiceDetail A INNER JOIN vInvoice B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vInvoice ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string subDetailSQL = @" SELECT A.* FROM vInvoiceSubDetail A  WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vInvoice ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                DataSet result = new DataSet();
                myDBSetting.LoadDataSet(result, "Master", masterSQL, false);
                myDBSetting.LoadDataSet(result, "Detail", detailSQL, false);
                myDBSetting.LoadDataSet(result, "PackageDetail", subDetailSQL, false);
                
                return result;
            }

            /// <summary>
            /// The same three tables for a single invoice, again keeping only lines marked for
            /// print out.
            /// </summary>
            protected override DataSet LoadReportData(long docKey)
            {
                string masterSQL = "SELECT * FROM vInvoice WHERE DocKey=@DocKey";
                string detailSQL = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM  vInvoiceDetail A INNER JOIN vInvoice B  ON A.DocKey = B.DocKey Left Outer Join ItemPrice C  ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                string subDetailSQL = @" SELECT A.* FROM vInvoiceSubDetail A  WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

                DataSet result = new DataSet();
                // Each query gets its own SqlParameter, because one parameter object can belong to
                // only one SqlParameterCollection at a time.
                myDBSetting.LoadDataSet(result, "Master", masterSQL, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(result, "Detail", detailSQL, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(result, "PackageDetail", subDetailSQL, false, new SqlParameter("@DocKey", docKey));

                return result;
            }

            /// <summary>
            /// Listing designer sample of up to 100 invoices, always grouped by debtor code and
            /// given a date-based SortID.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                string masterSQL = "SELECT TOP 100 * {0} {1} FROM vInvoice";
                string detailSQL = "SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref FROM vInvoiceDetail A INNER JOIN vInvoice B ON A.DocKey = B.DocKey Left Outer Join ItemPrice C ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vInvoice) AND A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string subDetailSQL = "SELECT * FROM vInvoiceSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vInvoice) AND PrintOut = 'T' ORDER BY DocKey, Seq";

                // Style 112 gives yyyymmdd text, which sorts in date order when compared as a
                // string.
                string sortField = ",convert(nvarchar(10),vInvoice.DocDate,112) AS SortID ";

                string groupField = ",vInvoice.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vInvoice.DebtorCode AS GroupIDDisplay, vInvoice.DebtorName AS GroupIDDescription ";
                
                // {0} takes the sort field and {1} the group field, each with its own leading
                // comma, after SELECT TOP 100 *.
                masterSQL = string.Format(masterSQL, sortField, groupField);

                DataSet result = new DataSet();
                myDBSetting.LoadDataSet(result, "Master", masterSQL, false);
                myDBSetting.LoadDataSet(result, "Detail", detailSQL, false);
                myDBSetting.LoadDataSet(result, "PackageDetail", subDetailSQL, false);
                
                return result;
            }

            /// <summary>
            /// Loads the listing for the given keys, passed as one comma string to the LIST
            /// function. SortID and the four group columns are added only for non-null criteria
            /// whose option matches a branch; otherwise the placeholders become empty.
            /// </summary>
            protected override DataSet LoadDocumentListingReportData(long[] docKeys, InvoiceReportingCriteria criteria)
            {
                string masterSQL = "SELECT * {0} {1} FROM vInvoice WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
                string detailSQL = "SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,  A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo  FROM vInvoiceDetail A INNER JOIN vInvoice B ON A.DocKey = B.DocKey Left Outer Join ItemPrice C ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string subDetailSQL = "SELECT * FROM vInvoiceSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY DocKey, Seq";
                
                string sortField = "";
                string groupField = "";

                if (criteria != null)
                {
                    if (criteria.SortBy == ListingSortByOption.DocNo)
                        sortField = ",vInvoice.DocNo AS SortID";
                    else if (criteria.SortBy == ListingSortByOption.Date)
                        sortField = ",convert(nvarchar(10),vInvoice.DocDate,112) AS SortID ";

                    // Each group option supplies GroupID for grouping, a label in GroupIDName, and
                    // text in GroupIDDisplay and GroupIDDescription.
                    if (criteria.GroupBy == ListingGroupByOption.NoGroup)
                        groupField = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorCode)
                        groupField = ",vInvoice.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vInvoice.DebtorCode AS GroupIDDisplay, vInvoice.DebtorName AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorType)
                        groupField = ",vInvoice.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vInvoice.DebtorType AS GroupIDDisplay, vInvoice.DebtorTypeDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                        groupField = ",vInvoice.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vInvoice.SalesAgent AS GroupIDDisplay, vInvoice.SalesAgentDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                        groupField = ",vInvoice.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vInvoice.CurrencyCode AS GroupIDDisplay, vInvoice.CurrencyWord AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                        groupField = ",vInvoice.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vInvoice.DebtorAreaCode AS GroupIDDisplay, vInvoice.DebtorAreaDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.SalesLocation)
                        groupField = ",vInvoice.SalesLocation AS GroupID, 'Sales Location' AS GroupIDName, vInvoice.SalesLocation AS GroupIDDisplay, vInvoice.SalesLocation AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                        groupField = ",replace(convert(nvarchar(10),vInvoice.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vInvoice.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vInvoice.DocDate,103) As GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                        groupField = ",convert(nvarchar(6),vInvoice.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vInvoice.DocDate) + ' '+ cast(year(vInvoice.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vInvoice.DocDate) + ' '+ cast(year(vInvoice.DocDate) as varchar(4)) AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                        groupField = ",convert(nvarchar(4),vInvoice.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vInvoice.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vInvoice.DocDate,112) AS GroupIDDescription ";
                }
                // For Date grouping, style 23 yyyy-mm-dd becomes yyyy/mm/dd for GroupID, and style
                // 103 dd/mm/yyyy becomes ddmmyyyy for display. Month takes the first six
                // characters of style 112, yyyymm, and Year takes the first four.
                masterSQL = string.Format(masterSQL, sortField, groupField);


                // The keys become one comma-separated string bound to @DocKeyList in all three
                // queries.
                string docKeyList = StringHelper.IListToCommaString(docKeys);

                DataSet result = new DataSet();
                myDBSetting.LoadDataSet(result, "Master", masterSQL, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(result, "Detail", detailSQL, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(result, "PackageDetail", subDetailSQL, false, new SqlParameter("@DocKeyList", docKeyList));

                return result;
            }

            /// <summary>
            /// Joins the search criteria SQL with a cancelled filter. For example, search text S
            /// with Cancelled gives S And IV.Cancelled = 'T'. UnCancelled with no search text gives
            /// just IV.Cancelled = 'F'. All adds nothing, and an empty result means no condition.
            /// </summary>
            private string GetWhereSQL(InvoiceReportingCriteria reportingCriteria, SqlCommand cmd)
            {

                string result = "";
                string searchSQL = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (searchSQL.Length > 0)
                    result = searchSQL;

                if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled)
                {
                    if (result.Length > 0)
                        result += " And IV.Cancelled = 'T' ";
                    else
                        result = " IV.Cancelled = 'T' ";

                }
                else if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.UnCancelled)
                {
                    if (result.Length > 0)
                        result += " And IV.Cancelled = 'F' ";
                    else
                        result = " IV.Cancelled = 'F' ";

                }

                return result;
            }
        }
        #endregion
        #endregion
    }
}
