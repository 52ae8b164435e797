/*
 * Builds the data sets that purchase invoice document and listing reports bind to, runs invoice
 * searches into a grid table, and drives export, batch preview and batch print. Create chooses the
 * SQL Server subclass, reads the aging flag from the registry and fetches the user authentication.
 * A maintainer should use Create, since the internal constructor stores only the database setting
 * and leaves aging off and authentication null. Each report entry point loads raw master, detail
 * and package detail tables through a virtual loader. A preparing method then moves them into a
 * DocumentReportDataSet and adds computed columns, optional aging tables, relations and summaries.
 * Preview, print and export first check access rights unless EnableChecking is false.
 */
#region Using Directives

using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;

using MiscHelper = CYDETOR.Misc.StringHelper;
using Convert = CYDETOR.Data.Convert;
using System.Collections.Generic;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.Authentication;
using System.Collections;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.Performance;
#endregion

namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    #region PurchaseInvoiceListingReport Class

    /// <summary>
    /// Holds the shared report building and access checks. Its loaders and searches are virtual and
    /// only return null, an empty string or nothing here, so real data comes from the nested SQL
    /// subclass that Create returns.
    /// </summary>
    public class PurchaseInvoiceListingReport
    {
        #region Report Style

        /// <summary>
        /// Report type names handed to the report tool. The document style names the layouts used
        /// by batch preview and print, and the listing style is the data name given to listing data
        /// sets.
        /// </summary>
        public const string DocumentStyleReportType = "Purchase Invoice Document";
        public const string ListingStyleReportType = "Purchase Invoice Listing";

        #endregion

        #region Private Fields

        /// <summary>
        /// Connection and server settings used by every query, registry read and helper call in
        /// this class.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Set once by Create from the registry. When true, both preparing methods add the Aging,
        /// Aging Options and Aging Detail tables and their relations.
        /// </summary>
        private bool myCalculateAging;
        // authentication
        protected UserAuthentication myUserAuthentication;
        #endregion

        #region Public Properties

        /// <summary>
        /// When false, export, batch preview, batch print and the two CheckBefore handlers skip
        /// every access right check and go straight to producing the report.
        /// </summary>
        public bool EnableChecking
        {
            get { return myEnableChecking; }
            set { myEnableChecking = value; }
        }
        /// <summary>
        /// Checks are on by default for each new instance.
        /// </summary>
        private bool myEnableChecking = true;

        #endregion

        #region Constructors

        /// <summary>
        /// Stores only the setting. The aging flag and myUserAuthentication stay at their defaults
        /// until Create fills them in.
        /// </summary>
        internal PurchaseInvoiceListingReport(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        #endregion

        #region Public Method

        /// <summary>
        /// Only the SQL server type gets an instance. Any other type goes to
        /// ThrowServerTypeNotSupportedException on the setting. The aging flag and authentication
        /// are then set on the new object before it is returned.
        /// </summary>
        public static PurchaseInvoiceListingReport Create(DBSetting dbSetting)
        {
            PurchaseInvoiceListingReport result = null;

            // The switch is the only place that picks the concrete loader class, so a new server
            // type needs a subclass and a case here.
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    result = new PurchaseInvoiceListingReportSQL(dbSetting);
                    break;

                default:
                    dbSetting.ThrowServerTypeNotSupportedException();
                    break;
            }

            // The registry is read once per instance, so a later change to the aging setting only
            // affects reports built by instances created after it.
            DBRegistry r = DBRegistry.Create(dbSetting);
            result.myCalculateAging = r.GetBoolean(new CalculateAgingInInvoicingReport());

            // authentication
            result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            return result;
        }
        /// <summary>
        /// Base version returns null. The SQL override returns sample rows that report designers
        /// use in place of real documents.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }
        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Must return master, detail and package detail tables in that order, because both
        /// preparing methods take the tables by position.
        /// </summary>
        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, PurchaseInvoiceReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Used only to put the document number into access right captions; the SQL override
        /// returns an empty string when no row matches.
        /// </summary>
        protected virtual string GetDocumentNo(long docKey)
        {
            return "";
        }

        /// <summary>
        /// Empty in the base class. The SQL override fills resultDataTable from the basic search
        /// criteria.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(PurchaseInvoiceReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Empty in the base class. The SQL override fills resultDataTable from the advanced
        /// criteria.
        /// </summary>
        internal virtual void AdvSearch2(PurchaseInvoiceAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Turns a loaded data set into the document report data set. The input must hold master,
        /// detail and package detail as its first three tables. The loaders name them Master,
        /// Detail and PackageDetail, and the later lookups and relations depend on those names. The
        /// input data set is emptied of these three tables as a side effect.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet retValue = new DocumentReportDataSet(myDBSetting, "Purchase Invoice", "Purchase Invoice Master", "Purchase Invoice Detail");

            // A DataTable can belong to only one DataSet, so each table is removed before it is
            // added. After each removal the next table moves to index 0, which is why index 0 is
            // read three times.
            DataTable dtMaster = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtMaster);
            retValue.Tables.Add(dtMaster);

            DataTable dtDetail = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtDetail);
            retValue.Tables.Add(dtDetail);

            DataTable dtSubDetail = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtSubDetail);
            retValue.Tables.Add(dtSubDetail);

            // Adds number-in-words columns for the two total amounts on the master table so
            // layouts can print them.
            Currency Currency = Currency.Create(myDBSetting);
            Currency.AddColumnsToFillNumberWording(retValue.Tables[0], "NetTotal");
            Currency.AddColumnsToFillNumberWording(retValue.Tables[0], "FinalTotal");
            // DueDate is not loaded from the database. It is filled for each master row in the
            // loop below.
            retValue.Tables[0].Columns.Add("DueDate", Type.GetType("System.DateTime"));

            // Holds one creditor code per master row, in row order. Two invoices for the same
            // creditor add that code twice, and the list is passed to the aging calculation as is.
            ArrayList AccNoList = new ArrayList( retValue.Tables[0].Rows.Count );

            DisplayTerm DisplayTerm = DisplayTerm.Create(myDBSetting);
            foreach(DataRow row in retValue.Tables[0].Rows)
            {                
                // The due date comes from the row's display term text applied to its document
                // date, using the Convert alias from the data library.
                row["DueDate"] = DisplayTerm.GetDueDate(row["DisplayTerm"].ToString(), Convert.ToDateTime(row["DocDate"]) );
                AccNoList.Add( row["CreditorCode"].ToString() );
            }

            // Tax descriptions are added to Master and Detail before the tax summary below is
            // calculated from those same tables.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, retValue.Tables["Master"], retValue.Tables["Detail"]);

            // Copies of the aging tables are added and renamed, so layouts can find them as Aging,
            // Aging Options and Aging Detail. This block is the same in both preparing methods, so
            // a change here should be made in both.
            if (myCalculateAging)
            {
                CYDETOR.TelroNex.Invoicing.Purchase.CalculateAging CalculateAging = new CYDETOR.TelroNex.Invoicing.Purchase.CalculateAging(myDBSetting);
                CalculateAging.GetCreditorAging(AccNoList);

                // Copy gives a table with the same structure and rows that is not yet in any
                // DataSet, so it can be added to retValue.
                DataTable dtAging = CalculateAging.AgingDataTable.Copy();
                dtAging.TableName = "Aging";
                retValue.Tables.Add(dtAging);

                DataTable dtAgingOptions = CalculateAging.ReportOptionAgingDataTable.Copy();
                dtAgingOptions.TableName = "Aging Options";
                retValue.Tables.Add(dtAgingOptions);

                // The last argument false means no constraints are created. Master creditor codes
                // may repeat, and creditors with no aging row are still accepted.
                DataRelation r = new DataRelation("CreditorAgingRelation", retValue.Tables["Master"].Columns["CreditorCode"], dtAging.Columns["AccNo"], false);
                retValue.Relations.Add(r);

                DataTable dtAgingDetail = CalculateAging.AgingDetailDataTable.Copy();
                dtAgingDetail.TableName = "Aging Detail";
                retValue.Tables.Add(dtAgingDetail);

                // Links each aging row to its detail rows through GroupCreditorCode, so the report
                // can nest aging detail under the creditor.
                DataRelation rAg = new DataRelation("AgingMasterDetailRelation", dtAging.Columns["AccNo"], dtAgingDetail.Columns["GroupCreditorCode"], false);
                retValue.Relations.Add(rAg);
            }

            // Master to Detail on DocKey and Detail to PackageDetail on DtlKey against
            // ParentDtlKey, again without constraints, so orphan rows do not throw.
            DataRelation dataRelation = new DataRelation("MasterDetailRelation", retValue.Tables["Master"].Columns["DocKey"], retValue.Tables["Detail"].Columns["DocKey"], false);
            retValue.Relations.Add(dataRelation);

            DataRelation dataRelation1 = new DataRelation("SubDetailRelation", retValue.Tables["Detail"].Columns["DtlKey"], retValue.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            retValue.Relations.Add(dataRelation1);

            // The summary is calculated from all three tables. It is added only when no TaxSummary
            // table exists yet, and the relation below then binds to whichever TaxSummary table is
            // present by that name.
            DataTable dtTaxSummary = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, retValue.Tables["Master"], retValue.Tables["Detail"], retValue.Tables["PackageDetail"]);
            if (!retValue.Tables.Contains("TaxSummary"))
            {
                retValue.Tables.Add(dtTaxSummary);
            }
            DataRelation taxSummaryRelation = new DataRelation("PurchaseInvoiceTaxSummaryRelation", retValue.Tables["Master"].Columns["DocKey"], retValue.Tables["TaxSummary"].Columns["DocKey"], false);
            retValue.Relations.Add(taxSummaryRelation);

            // Adds transfer status data for documents of type PI to retValue before the default
            // tables are appended.
            PurchaseReportHelper helper = new PurchaseReportHelper(retValue, myDBSetting);
            helper.GenerateTransferStatus("PI");

            // Default tables are added last, after all the invoice-specific tables and relations
            // are in place.
            retValue.AddDefaultTables();

            return retValue;
        }

        /// <summary>
        /// Designer data source: sample invoices from LoadDesignReportData run through the same
        /// control hook and preparation as real documents.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDesignReportData();
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "PI");
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Single document path: load by key, run the PI document report control hook on the raw
        /// tables, then prepare.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "PI");
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Multi-document path used by batch preview and print. Those callers pass null criteria,
        /// and in that case the listing loader adds no SortID or group columns to Master.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, PurchaseInvoiceReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "PI");
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Listing counterpart of PreparingReportDataSet. It moves only the first two tables
        /// (Master and Detail), adds a one-row Report Option table describing the criteria, and
        /// optionally adds the advanced criteria table and aging. It finishes with the group
        /// summary and relations. dataName becomes the data set's name for the report tool.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, PurchaseInvoiceReportingCriteria criteria, string dataName, PurchaseInvoiceAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet retValue = new DocumentReportDataSet(myDBSetting, dataName, "Purchase Invoice Master", "Purchase Invoice Detail");

            // The same remove-then-add move as in the document path, taking index 0 twice.
            DataTable dtMaster = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtMaster);
            retValue.Tables.Add(dtMaster);

            DataTable dtDetail = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtDetail);
            retValue.Tables.Add(dtDetail);

            #region Report Options
            // A single row holding readable criteria text and filter settings, used by listing
            // layouts in their header.
            DataTable dtReportOption = new DataTable("Report Option");
            dtReportOption.Columns.Add("Criteria", typeof(string));
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add("GroupBy", typeof(string));
            dtReportOption.Columns.Add("SortBy", typeof(string));
            dtReportOption.Columns.Add("FromDate", typeof(DateTime));
            dtReportOption.Columns.Add("ToDate", typeof(DateTime));
            dtReportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CreditorFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CurrencyFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("AreaFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CancelledStatus", typeof(string));

            // Null criteria are replaced by a default instance so every property read below has an
            // object to read from.
            if (criteria == null) criteria = new PurchaseInvoiceReportingCriteria();

            DataRow row = dtReportOption.NewRow();
            row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;

            // A range filter with an empty or null end stands for an open end. For example, a
            // range with From set and To empty stores From as given and DateTime.MaxValue as
            // ToDate. Any non-range filter stores MinValue and MaxValue, meaning all dates.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    row["FromDate"] = DateTime.MinValue;
                else
                    row["FromDate"] = criteria.DateFilter.From;
                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    row["ToDate"] = DateTime.MaxValue;
                else
                    row["ToDate"] = criteria.DateFilter.To;
            }
            else
            {
                row["FromDate"] = DateTime.MinValue;
                row["ToDate"] = DateTime.MaxValue;

            }
            // Each filter is stored as its own type string so the layout can show how each filter
            // was applied.
            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            row["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            row["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            row["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();
            // Three-way mapping: All, then Cancelled, and every other option is shown as Show
            // Uncancelled.
            if (criteria.CancelledDocumentOption == CancelledDocumentOption.All)
                row["CancelledStatus"] = "Show All";
            else if (criteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled)
                row["CancelledStatus"] = "Show Cancelled";
            else
                row["CancelledStatus"] = "Show Uncancelled";

            dtReportOption.Rows.Add(row);
            retValue.Tables.Add(dtReportOption);
            #endregion

            #region AdvanceCriteria
            // The advanced search criteria table is added only when a criteria object is given.
            // The designer path always passes a fresh one.
            if(advancedCriteria != null)
            {
                retValue.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
            }
            #endregion

            // The creditor list is built here because this method has no earlier row loop. The
            // aging tables and relations match those in PreparingReportDataSet.
            if (myCalculateAging)
            {
                ArrayList AccNoList = new ArrayList(retValue.Tables[0].Rows.Count);

                foreach (DataRow dr in retValue.Tables[0].Rows)
                {
                    AccNoList.Add(dr["CreditorCode"].ToString());
                }

                CYDETOR.TelroNex.Invoicing.Purchase.CalculateAging CalculateAging = new CYDETOR.TelroNex.Invoicing.Purchase.CalculateAging(myDBSetting);
                CalculateAging.GetCreditorAging(AccNoList);

                DataTable dtAging = CalculateAging.AgingDataTable.Copy();
                dtAging.TableName = "Aging";
                retValue.Tables.Add(dtAging);


                DataTable dtAgingOptions = CalculateAging.ReportOptionAgingDataTable.Copy();
                dtAgingOptions.TableName = "Aging Options";
                retValue.Tables.Add(dtAgingOptions);

                DataRelation r = new DataRelation("CreditorAgingRelation", retValue.Tables["Master"].Columns["CreditorCode"], dtAging.Columns["AccNo"], false);
                retValue.Relations.Add(r);

                DataTable dtAgingDetail = CalculateAging.AgingDetailDataTable.Copy();
                dtAgingDetail.TableName = "Aging Detail";
                retValue.Tables.Add(dtAgingDetail);

                DataRelation rAg = new DataRelation("AgingMasterDetailRelation", dtAging.Columns["AccNo"], dtAgingDetail.Columns["GroupCreditorCode"], false);
                retValue.Relations.Add(rAg);
            }

            // GenerateSummary1 receives the document keys and the group-by text from the option
            // row. The relation below expects it to have added a table named Item Code Analysis by
            // Group ID with a GroupID column.
            PurchaseReportHelper helper = new PurchaseReportHelper(retValue, myDBSetting);
            helper.GenerateSummary1(docKeys, "PI", dtReportOption.Rows[0]["GroupBy"].ToString()); 
            // Master's GroupID column comes from the group-by SQL fragment that the listing
            // loaders add to the master select.
            DataRelation Report1SummaryRelation = new DataRelation("MasterItemDetailRelation", retValue.Tables["Master"].Columns["GroupID"], retValue.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
            retValue.Relations.Add(Report1SummaryRelation);

            // Only Master to Detail is related here, because the package detail table is not moved
            // into the listing data set.
            DataRelation dataRelation = new DataRelation("MasterDetailRelation", retValue.Tables["Master"].Columns["DocKey"], retValue.Tables["Detail"].Columns["DocKey"], false);
            retValue.Relations.Add(dataRelation);

            retValue.AddDefaultTables();

            return retValue;
        }

        /// <summary>
        /// Null criteria are defaulted before loading, so the loader's sort and group branches run.
        /// Unlike the document path, no document report control hook is run before preparation.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys, PurchaseInvoiceReportingCriteria criteria, PurchaseInvoiceAdvanceCriteria advancedCriteria)
        {
            if (criteria == null) criteria = new PurchaseInvoiceReportingCriteria();
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);

            return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, ListingStyleReportType, advancedCriteria);
        }

        /// <summary>
        /// Designer path for listing layouts. The key array is rebuilt from the sample Master rows,
        /// so GenerateSummary1 sees exactly the loaded documents. Null criteria are defaulted
        /// inside the preparing method.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(PurchaseInvoiceReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            List<long> docKeys = new List<long>();

            // Reads the Master table by name, which the SQL loader sets.
            foreach(DataRow row in dsReportData.Tables["Master"].Rows)
                docKeys.Add(Convert.ToInt64(row["DocKey"]));

            return PreparingDocumentListingReportDataSet(dsReportData, docKeys.ToArray(), criteria, ListingStyleReportType, new PurchaseInvoiceAdvanceCriteria(myDBSetting));
        }

        /// <summary>
        /// Loads the saved option from the user setting file. Any exception, including a failed
        /// cast of the loaded object, is swallowed, and a missing or failed load falls back to a
        /// new default option.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption Option = null;
            try
            {
                Option = (BasicReportOption)PersistenceUtil.LoadUserSetting("PurchaseInvoiceReportOption.setting");
            }
            catch { }
            if (Option == null) Option = new BasicReportOption();
            return Option;
        }

        /// <summary>
        /// Exports one document through a named layout. A denied right returns without writing any
        /// file, so callers cannot tell denial from success. Once a document has a print count
        /// above zero and the printed-document policy is on, a second right is needed, and its
        /// prompt caption includes the document number.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DOC_REPORT_EXPORT", true))
                    return;

                // The printed-document rule applies only when this system policy flag is set.
                // Otherwise the general export right is enough.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_EXPORT", Localizer.GetString(InvoicingStringId.PrintCountPreviewAccessRightCaption, docNo)))
                            return;
                    }
                }
            }

            // The report title comes from the localized purchase invoice string, and DocType is
            // set to PI for the report tool.
            ReportInfo info = new ReportInfo(Localizer.GetString(PurchaseInvoiceString.PurchaseInvoice, ""), "", "", "");
            info.DocType = "PI";
            ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting, GetBasicReportOption(), info, fileName, exportFormat);
        }

        /// <summary>
        /// Looks up the key by document number and exports through the key overload. An unknown
        /// number exports nothing. If several rows come back, only the first is used.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM PI WHERE DocNo = ?", false, docNo);
            if (dt != null && dt.Rows.Count > 0)
            {
                ExportByReportName(Convert.ToInt64(dt.Rows[0][0]), fileName, exportFormat, reportName);
            }
        }
        /// <summary>
        /// Handler called by the report tool before printing from a preview. Tag holds the key
        /// array set in BatchPreview. It returns false at the first printed document for which the
        /// user lacks the printed-print right, which stops the print.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (myEnableChecking)
            {
                if (reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    // The check repeats for each key because the print count may have changed
                    // since the preview opened.
                    foreach (long docKey in (reportInfo.Tag as long[]))
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_PRINT", (DevExpress.XtraEditors.XtraForm)null, Localizer.GetString(InvoicingStringId.PrintCountPrintAccessRightCaption, docNo)))
                                return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Same as CheckBeforePrint but for export from a preview, using the printed-export right
        /// and its caption.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (myEnableChecking)
            {
                if (reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in (reportInfo.Tag as long[]))
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_EXPORT", (DevExpress.XtraEditors.XtraForm)null, Localizer.GetString(InvoicingStringId.PrintCountExportAccessRightCaption, docNo)))
                                return false;
                        }
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// Previews several documents as one report. Any denied right, either the general preview
        /// right or the printed-preview right on one already printed document, cancels the whole
        /// batch. The key array is stored in Tag and both check handlers are attached, so print and
        /// export from the preview are checked again.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            #region Checking
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DOC_REPORT_PREVIEW", true))
                    return;

                // Each key's print count is queried separately, so large batches make one query
                // per document when this policy is on.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_PREVIEW", Localizer.GetString(InvoicingStringId.PrintCountPreviewAccessRightCaption, docNo)))
                                return;
                        }
                    }
                }
            }
            #endregion

            // Null criteria means the master table gets no SortID or group columns, which document
            // style layouts do not use.
            object reportData = GetReportDataSource(docKeys, null);
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseInvoiceString.BatchPrintPurchaseInvoice), "INV_PURCHASE_PI_DOC_REPORT_PRINT", "INV_PURCHASE_PI_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "PI";
            // The same array is read by CheckBeforePrint and CheckBeforeExport.
            reportInfo.Tag = docKeys;
            reportInfo.CheckBeforePrintEvent += CheckBeforePrint;
            reportInfo.CheckBeforeExportEvent += CheckBeforeExport;
            ReportTool.PreviewReport(DocumentStyleReportType, reportData, myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Turns document numbers into keys with a single query over the List2 function. Numbers
        /// with no match are dropped, the keys follow the order the query returns them in, and
        /// nothing is previewed when none match.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            DataTable dtSQL = myDBSetting.GetDataTable("SELECT DocKey FROM PI WHERE DocNo IN (SELECT * FROM List2(?))", false, MiscHelper.ToList2String(docNos));
            if (dtSQL != null && dtSQL.Rows.Count > 0)
            {
                long[] docKeys = new long[dtSQL.Rows.Count];
                for(int i = 0 ; i < dtSQL.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(dtSQL.Rows[i][0]);
                }
                BatchPreview(docKeys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// Prints straight to the printer. Unlike BatchPreview, checks are skipped when AccessRight
        /// or GeneralSystemOptionPolicy is null. No Tag or check handlers are set, because there is
        /// no preview step to print or export from.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            #region Checking
            if (myEnableChecking)
            {
                // With either object null, printing goes ahead with no rights check at all, even
                // though EnableChecking is true.
                if (myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
                {
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_DOC_REPORT_PRINT", true))
                        return;

                    if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                    {
                        foreach (long docKey in docKeys)
                        {
                            if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "PI", docKey) > 0)
                            {
                                string docNo = GetDocumentNo(docKey);
                                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_PI_PRINTED_PRINT", Localizer.GetString(InvoicingStringId.PrintCountPrintAccessRightCaption, docNo)))
                                    return;
                            }
                        }
                    }
                }
            }
            #endregion

            // UpdatePrintCountTableName names the PI table for the print count update done by the
            // report tool.
            object reportData = GetReportDataSource(docKeys, null);
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(PurchaseInvoiceString.BatchPrintPurchaseInvoice), "INV_PURCHASE_PI_DOC_REPORT_PRINT", "INV_PURCHASE_PI_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "PI";
            ReportTool.PrintReport(DocumentStyleReportType, reportData, myDBSetting, useDefaultReport, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Same number-to-key lookup as the preview overload, then BatchPrint by keys. Nothing
        /// prints if no number matches.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable dtSQL = myDBSetting.GetDataTable("SELECT DocKey FROM PI WHERE DocNo IN (SELECT * FROM List2(?))", false, MiscHelper.ToList2String(docNos));
            if (dtSQL != null && dtSQL.Rows.Count > 0)
            {
                long[] docKeys = new long[dtSQL.Rows.Count];
                for (int i = 0; i < dtSQL.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(dtSQL.Rows[i][0]);
                }
                BatchPrint(docKeys, useDefaultReport);
            }
        }
        #endregion

        #region PurchaseInvoiceListingReportSQL Class

        /// <summary>
        /// SQL Server implementation: parameterized loaders, grid searches over the PI tables, and
        /// document number lookup.
        /// </summary>
        public class PurchaseInvoiceListingReportSQL : PurchaseInvoiceListingReport
        {
            #region Constructors
            internal PurchaseInvoiceListingReportSQL(DBSetting dbSetting)
                : base(dbSetting)
            {
            }

            #endregion

            #region Public Method

            /// <summary>
            /// Fills resultDataTable with the columns listed in columnName for invoices that match
            /// the basic criteria, the user's purchase agent filter and the per-user document
            /// filter. It can keep the rows the user has already ticked in checkEditColumnName.
            /// </summary>
            internal override void DocumentListingBasicSearch(PurchaseInvoiceReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                 bool includeSubQuery = false;

                // The command builder is asked for its subquery form whenever the creditor type or
                // area filter is anything but All.
                if (criteria.CreditorTypeFilter.Type != FilterType.All || criteria.AreaFilter.Type != FilterType.All)
                {
                    includeSubQuery = true;
                }

                string selectSQL = ( (InvoicingCommonCommand)PurchaseInvoiceCommand.Create(myDBSetting) ).BuildPurchaseSQLFromCommaSeparatedString(columnName, includeSubQuery);

                #region Sql insert

                SqlConnection SqlConnection = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand Command = new SqlCommand();
                    Command.Connection = SqlConnection;

                    // GetWhereSQL adds its parameters to this command, so the same command must
                    // run the query.
                    string whereSQL = GetWhereSQL(criteria, Command);

                    if (whereSQL == string.Empty)
                    {
                        // The always-true condition lets the agent and user filters below be
                        // appended with AND whether or not criteria exist.
                        selectSQL += " Where (1=1)";
                    }
                    else
                    {
                        selectSQL += string.Format(" WHERE {0}", whereSQL);
                    }

                    #region Filter Purchase Agent
                    // Agent and per-user filters are added after the WHERE clause, so they narrow
                    // every search and the criteria cannot bypass them.
                    string agentFilterSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(Command, "PI.PurchaseAgent");
                    if (agentFilterSQL != string.Empty)
                    {
                        selectSQL = selectSQL + " AND " + agentFilterSQL;
                    }
                    #endregion

                    #region User Authorization
                    // An empty string from the helper means no per-user restriction applies.
                    string accessRight = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PI");
                    if (accessRight.Length > 0)
                    {
                        selectSQL = selectSQL + " AND " + accessRight;
                    }
                    #endregion

                    Command.CommandText = selectSQL;
                    // The timeout comes from the general search setting, not the connection
                    // default.
                    Command.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                    SqlDataAdapter SqlDataAdapter = new SqlDataAdapter(Command);
                    // When KeepSearchResult is set, the old rows are not cleared and the DocKeys
                    // of ticked rows are saved. After Fill, the rows still present are ticked
                    // again. For example, if rows 10 and 12 are ticked and the new search returns
                    // 12 and 15, the table holds 10, 12 and 15, with 10 and 12 ticked.
                    long[] keepSearch = null;
                    if (!criteria.KeepSearchResult)
                    {
                        resultDataTable.Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] checkedRows = resultDataTable.Select(
                            string.Format("{0} = true", checkEditColumnName));
                        keepSearch = new long[checkedRows.Length];

                        for (int i = 0; i < checkedRows.Length; i++)
                            keepSearch[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                    }

                    SqlConnection.Open();
                    SqlDataAdapter.Fill(resultDataTable);
                    // The DocKey primary key lets Rows.Find work below. On later fills,
                    // DataAdapter.Fill updates rows with a matching key instead of adding
                    // duplicates.
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    // Only the default view is sorted. Options other than document number or date
                    // leave its current sort in place.
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                    {
                        resultDataTable.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        resultDataTable.DefaultView.Sort = "DocDate";
                    }

                    // A ticked row missing from the table after the fill is skipped.
                    if (keepSearch != null)
                    {
                        foreach (long docKey in keepSearch)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null) row[checkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException sqlException)
                {
                    // The SQL error is passed to the shared handler, then rethrown with its
                    // original stack.
                    CYDETOR.Data.DataError.HandleSqlException(sqlException);
                    throw;
                }
                finally
                {
                    // The connection is closed on success and on failure.
                    SqlConnection.Close();
                }

                #endregion
            }

            /// <summary>
            /// Advanced search into the grid table. The criteria filter is wrapped in a DocKey IN
            /// subquery that joins creditor, area and detail lines, so an invoice whose several
            /// lines match still appears only once. With no criteria, the subquery matches every PI
            /// row. Agent and user filters are appended as in the basic search, but no sort is set.
            /// </summary>
            internal override void AdvSearch2(PurchaseInvoiceAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                string selectSQL = ((InvoicingCommonCommand)PurchaseInvoiceCommand.Create(myDBSetting)).BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

                #region Sql insert

                SqlConnection SqlConnection = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand Command = new SqlCommand();
                    Command.Connection = SqlConnection;

                    // BuildSQL adds its parameters to this command before the text is set.
                    string  whereSQL = criteria.BuildSQL(Command);

                    string agentFilterSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(Command, "PI.PurchaseAgent");

                    if (whereSQL != string.Empty)
                    {
                        // The criteria refer to the aliases used in this subquery: A for PI, B for
                        // PIDTL, plus Creditor and Area.
                        selectSQL += string.Format(" WHERE PI.DocKey IN (Select A.DocKey From PI A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN PIDTL B ON (A.DocKey = B.DocKey) WHERE {1})", columnName, whereSQL);
                    }
                    else
                    {
                        selectSQL += string.Format(" WHERE PI.DocKey IN (Select A.DocKey From PI A LEFT OUTER JOIN Creditor ON (A.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN PIDTL B ON (A.DocKey = B.DocKey))", columnName);
                    }    
                    

                    #region Filter Purchase Agent
                    if (agentFilterSQL != string.Empty)
                    {
                        selectSQL = selectSQL + " AND " + agentFilterSQL;
                    }
                    #endregion

                    #region User Authorization
                    string accessRight = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "PI");
                    if (accessRight.Length > 0)
                    {
                        selectSQL = selectSQL + " AND " + accessRight;
                    }
                    #endregion
                    
                    // The keep-result handling below works the same way as in
                    // DocumentListingBasicSearch.
                    Command.CommandText = selectSQL;
                    Command.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                    SqlDataAdapter SqlDataAdapter = new SqlDataAdapter(Command);
                    long[] keepSearch = null;
                    if (!criteria.KeepSearchResult)
                    {
                        resultDataTable.Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] checkedRows = resultDataTable.Select(
                            string.Format("{0} = true", checkEditColumnName));
                        keepSearch = new long[checkedRows.Length];

                        for (int i = 0; i < checkedRows.Length; i++)
                            keepSearch[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                    }

                    SqlConnection.Open();
                    SqlDataAdapter.Fill(resultDataTable);
                    if (resultDataTable.PrimaryKey.Length == 0)
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };

                    if (keepSearch != null)
                    {
                        foreach (long docKey in keepSearch)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null) row[checkEditColumnName] = true;
                        }
                    }
                }
                catch (SqlException sqlException)
                {
                    CYDETOR.Data.DataError.HandleSqlException(sqlException);
                    throw;
                }
                finally
                {
                    SqlConnection.Close();
                }

                #endregion
            }

            #endregion

            #region Protected Method

            /// <summary>
            /// A null scalar gives an empty string. Any other value is returned as text.
            /// </summary>
            protected override string GetDocumentNo(long docKey)
            {
                object r = myDBSetting.ExecuteScalar("SELECT DocNo FROM PI WHERE DocKey=?", docKey);
                if (r == null) return "";
                return r.ToString();
            }

            /// <summary>
            /// Sample data for designers: the first five invoices by DocKey, and their detail and
            /// sub detail lines marked PrintOut T. The three tables are loaded in the order and
            /// with the names that PreparingReportDataSet expects.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                // Detail lines are left joined to ItemPrice on creditor, item and UOM, so lines
                // with no supplier price row still appear with null supplier code and Ref. The SG_
                // columns repeat fields under a second name for the layouts.
                string selectMasterSQL = @"SELECT TOP 5 * FROM vPurchaseInvoice ORDER BY DOCKEY";
                string selectDetailSQL = @" SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, 
 A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, 
 A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo 
 FROM 
 vPurchaseInvoiceDetail A INNER JOIN vPurchaseInvoice B 
 ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
 ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
 WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vPurchaseInvoice ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string selectPackageDetailSQL = @" SELECT A.* FROM vPurchaseInvoiceSubDetail A 
 WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vPurchaseInvoice ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", selectMasterSQL, false);
                myDBSetting.LoadDataSet(ds, "Detail", selectDetailSQL, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", selectPackageDetailSQL, false);
                return ds;
            }

            /// <summary>
            /// Loads one document. The same DocKey parameter feeds all three queries, and detail
            /// and sub detail are ordered by Seq within the document.
            /// </summary>
            protected override DataSet LoadReportData(long docKey)
            {
                string selectMasterSQL = "SELECT * FROM vPurchaseInvoice WHERE DocKey=@DocKey";
                string selectDetailSQL = @" SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, 
 A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, 
 A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo 
 FROM 
 vPurchaseInvoiceDetail A INNER JOIN vPurchaseInvoice B 
 ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
 ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
 WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                string selectPackageDetailSQL = "SELECT A.* FROM vPurchaseInvoiceSubDetail A WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", selectMasterSQL, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "Detail", selectDetailSQL, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(ds, "PackageDetail", selectPackageDetailSQL, false, new SqlParameter("@DocKey", docKey));
                return ds;
            }

            /// <summary>
            /// Listing designer sample: up to 100 invoices, sorted by date and grouped by creditor
            /// code, so designers see the SortID and group columns that real listings carry.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                string selectMasterSQL = @"SELECT TOP 100 * {0} {1} FROM vPurchaseInvoice";
                string selectDetailSQL = @" SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref 
 FROM 
 vPurchaseInvoiceDetail A INNER JOIN vPurchaseInvoice B 
 ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
 ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
 WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vPurchaseInvoice) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string selectPackageDetailSQL = "SELECT * FROM vPurchaseInvoiceSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vPurchaseInvoice) AND PrintOut = 'T' ORDER BY DocKey, Seq";

                // Style 112 turns the date into yyyymmdd text, which sorts in date order as a
                // string.
                string sortBy = @",convert(nvarchar(10),vPurchaseInvoice.DocDate,112) AS SortID ";
                string groupBy = @",vPurchaseInvoice.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vPurchaseInvoice.CreditorCode AS GroupIDDisplay, vPurchaseInvoice.CreditorName AS GroupIDDescription ";

                // Each fragment starts with a comma, so it slots in after the star. Empty
                // fragments leave a plain SELECT star.
                selectMasterSQL = String.Format(selectMasterSQL, sortBy, groupBy);

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", selectMasterSQL, false);
                myDBSetting.LoadDataSet(ds, "Detail", selectDetailSQL, false);
                myDBSetting.LoadDataSet(ds, "PackageDetail", selectPackageDetailSQL, false);
                return ds;
            }

            /// <summary>
            /// Listing loader for a key set. The keys are joined into one comma string and passed
            /// as a single parameter to the LIST function in all three queries. The master select
            /// gets SortID and group columns chosen from the criteria.
            /// </summary>
            protected override DataSet LoadDocumentListingReportData(long[] docKeys, PurchaseInvoiceReportingCriteria criteria)
            {
                string selectMasterSQL = @"SELECT * {0} {1} FROM vPurchaseInvoice WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
                string selectDetailSQL = @" SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref, 
 A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, 
 A.BatchNo AS SG_BatchNo, A.FromDocNo AS SG_FromDocNo 
 FROM 
 vPurchaseInvoiceDetail A INNER JOIN vPurchaseInvoice B 
 ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
 ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
 WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";
                string selectPackageDetailSQL = "SELECT * FROM vPurchaseInvoiceSubDetail WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";

                string sortBy = "";
                string groupBy = "";

                // With null criteria both fragments stay empty, so Master has neither SortID nor
                // GroupID, and the relation that PreparingDocumentListingReportDataSet builds on
                // GroupID would not find its column.
                if (criteria != null)
                {
                    #region sortBy
                    if (criteria.SortBy == ListingSortByOption.DocumentNo)
                        sortBy = @",vPurchaseInvoice.DocNo AS SortID";
                    else if (criteria.SortBy == ListingSortByOption.Date)
                        sortBy = @",convert(nvarchar(10),vPurchaseInvoice.DocDate,112) AS SortID ";
                    #endregion

                    #region groupBy
                    // Every group-by option yields the same four columns: GroupID, GroupIDName,
                    // GroupIDDisplay and GroupIDDescription. Date groups use style 23 (yyyy-mm-dd)
                    // with dashes replaced by slashes as the ID, and style 103 (dd/mm/yyyy) with
                    // slashes removed for display. Month groups keep the first six characters of
                    // style 112 (yyyymm), and year groups keep four (yyyy).
                    if (criteria.GroupBy == ListingGroupByOption.None)
                        groupBy = @",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
                        groupBy = @",vPurchaseInvoice.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vPurchaseInvoice.CreditorCode AS GroupIDDisplay, vPurchaseInvoice.CreditorName AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
                        groupBy = @",vPurchaseInvoice.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vPurchaseInvoice.CreditorType AS GroupIDDisplay, vPurchaseInvoice.CreditorTypeDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                        groupBy = @",vPurchaseInvoice.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vPurchaseInvoice.PurchaseAgent AS GroupIDDisplay, vPurchaseInvoice.PurchaseAgentDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                        groupBy = @",vPurchaseInvoice.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vPurchaseInvoice.CurrencyCode AS GroupIDDisplay, vPurchaseInvoice.CurrencyWord AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                        groupBy = @",vPurchaseInvoice.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vPurchaseInvoice.CreditorAreaCode AS GroupIDDisplay, vPurchaseInvoice.CreditorAreaDescription AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.PurchaseLocation)
                        groupBy = @",vPurchaseInvoice.PurchaseLocation AS GroupID, 'Purchase Location' AS GroupIDName, vPurchaseInvoice.PurchaseLocation AS GroupIDDisplay, vPurchaseInvoice.PurchaseLocation AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                        groupBy = @",replace(convert(nvarchar(10),vPurchaseInvoice.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vPurchaseInvoice.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vPurchaseInvoice.DocDate,103) As GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                        groupBy = @",convert(nvarchar(6),vPurchaseInvoice.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vPurchaseInvoice.DocDate) + ' '+ cast(year(vPurchaseInvoice.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vPurchaseInvoice.DocDate) + ' '+ cast(year(vPurchaseInvoice.DocDate) as varchar(4)) AS GroupIDDescription ";
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                        groupBy = @",convert(nvarchar(4),vPurchaseInvoice.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vPurchaseInvoice.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vPurchaseInvoice.DocDate,112) AS GroupIDDescription ";
                    #endregion
                }

                // The chosen fragments replace the two placeholders in the master select. The
                // detail and package detail selects have none.
                selectMasterSQL = String.Format(selectMasterSQL, sortBy, groupBy);

                // The key array becomes the single comma-separated value bound to @DocKeyList.
                string docKeyList = MiscHelper.IListToCommaString(docKeys);

                DataSet ds = new DataSet();
                myDBSetting.LoadDataSet(ds, "Master", selectMasterSQL, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(ds, "Detail", selectDetailSQL, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(ds, "PackageDetail", selectPackageDetailSQL, false, new SqlParameter("@DocKeyList", docKeyList));
                return ds;
            }

            #endregion

            #region Private Method

            /// <summary>
            /// Builds the WHERE body for the basic search: the criteria SQL first, then the
            /// cancelled-status test joined with And. It returns an empty string when there are no
            /// criteria and the option is All, and the caller then uses the always-true clause.
            /// </summary>
            protected string GetWhereSQL(PurchaseInvoiceReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string whereSQL = "";

                // The criteria SQL may add parameters to cmd, which is why the caller's command is
                // passed in.
                string criteriaSQL = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (criteriaSQL.Length > 0)
                {
                    whereSQL = criteriaSQL;
                }

                // Cancelled adds a test for PI.Cancelled equal to T, UnCancelled adds one for F,
                // and All adds nothing.
                if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.Cancelled)
                {
                    if (whereSQL.Length > 0)
                    {
                        whereSQL += " And PI.Cancelled = 'T' ";
                    }
                    else
                    {
                        whereSQL = " PI.Cancelled = 'T' ";
                    }
                }
                else if (reportingCriteria.CancelledDocumentOption == CancelledDocumentOption.UnCancelled)
                {
                    if (whereSQL.Length > 0)
                    {
                        whereSQL += " And PI.Cancelled = 'F' ";
                    }
                    else
                    {
                        whereSQL = " PI.Cancelled = 'F' ";
                    }
                }

                return whereSQL;
            }

            #endregion
        }

        #endregion
    }
    #endregion
}
