/*
 * Turns stored debit notes into report data sources, then previews, prints or exports them, and
 * fills search result grids for finding the notes. Create builds the SQL Server subclass and reads
 * the aging switch from the registry. The subclass's loaders return raw Master, Detail and
 * PackageDetail tables. PreparingReportDataSet (document style) or
 * PreparingDocumentListingReportDataSet (listing style) moves those tables into a
 * DocumentReportDataSet and adds computed columns, option tables, aging tables and relations. When
 * EnableChecking is on, the public preview, print and export methods check the user's access
 * rights before handing the data to ReportTool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.TelroNex.Report;
using System.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Settings;
using System.IO;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Utils;
using CYDETOR.TelroNex.RegistryID.Performance;
using CYDETOR.TelroNex.Data;
using DevExpress.XtraEditors;
using Convert = CYDETOR.Data.Convert;
using DataError = CYDETOR.Data.DataError;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    /// <summary>
    /// Instances are meant to come from Create, which picks the server-specific subclass and sets
    /// the aging flag. The base class supplies the report pipeline and the access checks, while the
    /// subclass supplies the SQL.
    /// </summary>
    public class DebitNoteListingReport
    {
        /// <summary>
        /// Report type name that BatchPreview and BatchPrint pass to ReportTool for the
        /// one-page-per-note document layout.
        /// </summary>
        public const string DocumentStyleReportType = "Debit Note Document";
        /// <summary>
        /// Report type name for the listing layout; it is also passed as the data set name when the
        /// listing data set is built.
        /// </summary>
        public const string ListingStyleReportType = "Debit Note Listing";
        /// <summary>
        /// Database connection settings shared by every loader, lookup and helper in this class and
        /// in its nested subclass.
        /// </summary>
        DBSetting myDBSetting;
        /// <summary>
        /// Controls whether both prepare methods add the Aging, Aging Options and Aging Detail
        /// tables. Only Create assigns it, so an instance built any other way keeps the default
        /// false.
        /// </summary>
        bool myCalculateAging;
        #region Static delegation method
        /// <summary>
        /// Only DBServerType.SQL produces an instance (DebitNoteListingReportSQL). Every other
        /// server type goes to the setting's not-supported handler instead.
        /// </summary>
        public static DebitNoteListingReport Create(DBSetting dbSetting)
        {
            DebitNoteListingReport listingReport = null;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                listingReport = new DebitNoteListingReportSQL(dbSetting);
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }
            // The aging switch is read from the registry once, when the instance is created. A
            // later registry change does not affect an existing instance.
            DBRegistry reg = DBRegistry.Create(dbSetting);
            listingReport.myCalculateAging = reg.GetBoolean(new CalculateAgingInInvoicingReport());
            return listingReport;
        }
        #endregion
        /// <summary>
        /// Internal, so outside code goes through Create. The user authentication object comes from
        /// GetOrCreate for this setting, and the rights checks and the subclass's agent filter both
        /// use it.
        /// </summary>
        internal DebitNoteListingReport(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
        }
        #region Abstract methods
        /// <summary>
        /// In this base class the loaders return null or an empty string and the searches do
        /// nothing. The data source and search entry points depend on the overrides in
        /// DebitNoteListingReportSQL.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportData(long[] docKeys, DebitNoteReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        protected virtual string GetDocumentNo(long docKey)
        {
            return "";
        }

        /// <summary>
        /// Fills resultDataTable with notes that match the basic criteria. columnName is the select
        /// list to build, and checkEditColumnName names the grid's tick column.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(DebitNoteReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Same contract as DocumentListingBasicSearch, but filters with the advanced criteria
        /// object.
        /// </summary>
        internal virtual void AdvanceSearch(DebitNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }
        #endregion
        /// <summary>
        /// Builds the document-style data set. It expects dsReportData to hold Master, Detail and
        /// PackageDetail in that order and empties dsReportData as it goes. Each step reads
        /// Tables[0] again because removing a table shifts the rest down. A DataTable can belong to
        /// only one DataSet, so each table must be removed from the source before Add.
        /// </summary>
        DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData) 
        {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, "Debit Note", "Debit Note Master", "Debit Note Detail");
            DataTable tb = dsReportData.Tables[0];
            dsReportData.Tables.Remove(tb);
            dataSet.Tables.Add(tb);
            DataTable tb1 = dsReportData.Tables[0];
            dsReportData.Tables.Remove(tb1);
            dataSet.Tables.Add(tb1);
            
            DataTable tb2 = dsReportData.Tables[0];
            dsReportData.Tables.Remove(tb2);
            dataSet.Tables.Add(tb2);

            // Adds amount-in-words columns to Master, worked out from its NetTotal column.
            Currency.Create(myDBSetting).AddColumnsToFillNumberWording(dataSet.Tables[0], "NetTotal");
            // DueDate is not loaded from the database. It is computed here for each master row:
            // DisplayTerm.GetDueDate applies the row's DisplayTerm text to its DocDate.
            dataSet.Tables[0].Columns.Add("DueDate", Type.GetType("System.DateTime"));
            // One debtor code is added per master row, so a debtor with several notes appears
            // several times in the list given to the aging calculation.
            ArrayList debtorCodeList = new ArrayList(dataSet.Tables[0].Rows.Count);
            DisplayTerm term = DisplayTerm.Create(myDBSetting);
            foreach (DataRow row in dataSet.Tables[0].Rows)
            {
                row["DueDate"] = term.GetDueDate(row["DisplayTerm"].ToString(), Convert.ToDateTime(row["DocDate"]));
                debtorCodeList.Add(row["DebtorCode"].ToString());
            }
            // Master and Detail are found by name here, so the loaders must name their tables
            // exactly Master and Detail.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting, dataSet.Tables["Master"], dataSet.Tables["Detail"]); 
            // The aging tables are copies, so they can be renamed and added to this data set. Each
            // relation is created with createConstraints false, so Master.DebtorCode may repeat or
            // have no aging row without raising a constraint error.
            if (myCalculateAging)
            {
                CalculateAging myCal = new CalculateAging(myDBSetting);
                myCal.GetDebtorAging(debtorCodeList);
                DataTable agingRpt = myCal.AgingDataTable.Copy();
                agingRpt.TableName = "Aging";
                dataSet.Tables.Add(agingRpt);

                DataTable reportOptionAging = myCal.ReportOptionAgingDataTable.Copy();
                reportOptionAging.TableName = "Aging Options";
                dataSet.Tables.Add(reportOptionAging);

                // Links each note to its debtor's aging summary: Master.DebtorCode to Aging.AccNo.
                DataRelation agingRelation = new DataRelation("DebtorAgingRelation", dataSet.Tables["Master"].Columns["DebtorCode"], agingRpt.Columns["AccNo"], false);
                dataSet.Relations.Add(agingRelation);
                DataTable agingDetailReport = myCal.AgingDetailDataTable.Copy();
                agingDetailReport.TableName = "Aging Detail";
                dataSet.Tables.Add(agingDetailReport);
                // Links each aging summary row to its detail lines: Aging.AccNo to Aging
                // Detail.GroupDebtorCode.
                DataRelation agingDetailRelation = new DataRelation("AgingMasterDetailRelation", agingRpt.Columns["AccNo"], agingDetailReport.Columns["GroupDebtorCode"], false);
                dataSet.Relations.Add(agingDetailRelation);
            }


            // Without constraints, detail rows whose DocKey has no master row are kept rather than
            // rejected.
            DataRelation rel = new DataRelation("MasterDetailRelation", dataSet.Tables["Master"].Columns["DocKey"], dataSet.Tables["Detail"].Columns["DocKey"], false);
            dataSet.Relations.Add(rel);

            // Links package component lines to their parent detail line: Detail.DtlKey to
            // PackageDetail.ParentDtlKey.
            DataRelation rel2 = new DataRelation("SubDetailRelation", dataSet.Tables["Detail"].Columns["DtlKey"], dataSet.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            dataSet.Relations.Add(rel2);

            // The tax summary is worked out from Master, Detail and PackageDetail together. It is
            // added only when no TaxSummary table is present yet, and the relation below uses
            // whichever TaxSummary table is there.
            DataTable taxSummary = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting, dataSet.Tables["Master"], dataSet.Tables["Detail"], dataSet.Tables["PackageDetail"]);
            if (!dataSet.Tables.Contains("TaxSummary"))
                dataSet.Tables.Add(taxSummary);

            DataRelation relTaxSummary = new DataRelation("DebitNoteTaxSummaryRelation", dataSet.Tables["Master"].Columns["DocKey"], dataSet.Tables["TaxSummary"].Columns["DocKey"], false);
            dataSet.Relations.Add(relTaxSummary);
            // Called last, so the default tables are added after every data table and relation
            // already exists.
            dataSet.AddDefaultTables();
            return dataSet;
        }

        /// <summary>
        /// Feeds the report designer with the first five notes by DocKey. It goes through the same
        /// preparation as real printing, so the designer sees the same tables, columns and
        /// relations.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDesignReportData();
            // Each document-style entry point passes the raw set through RunDocumentReportControl
            // with type DN while the tables still sit in dsReportData, before they are moved.
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "DN");
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Document-style data for one note, loaded with LoadReportData.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, dsReportData, "DN");
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Uses the listing loader for many notes but prepares the result in document style.
        /// BatchPreview and BatchPrint pass null criteria, so the loader adds no SortID or GroupID
        /// columns and Master is a plain select of the chosen notes.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, DebitNoteReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting,dsReportData, "DN");
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Builds the listing-style data set. Only the first two loaded tables (Master and Detail)
        /// are moved, so PackageDetail stays behind in dsReportData. A one-row Report Option table
        /// records the criteria, so the layout can print what was asked for.
        /// </summary>
        DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys , DebitNoteReportingCriteria criteria, string dataName, DebitNoteAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet dataSet = new DocumentReportDataSet(myDBSetting, dataName, "Debit Note Master", "Debit Note Detail");
            DataTable tb = dsReportData.Tables[0];
            dsReportData.Tables.Remove(tb);
            dataSet.Tables.Add(tb);

            DataTable tb2 = dsReportData.Tables[0];
            dsReportData.Tables.Remove(tb2);
            dataSet.Tables.Add(tb2);

            DataTable reportOption = new DataTable("Report Option");
            reportOption.Columns.Add("Criteria", typeof(string));
            reportOption.Columns.Add("ShowCriteria", typeof(string));
            reportOption.Columns.Add("GroupBy", typeof(string));
            reportOption.Columns.Add("SortBy", typeof(string));

            reportOption.Columns.Add("FromDate", typeof(DateTime));
            reportOption.Columns.Add("ToDate", typeof(DateTime));
            reportOption.Columns.Add("DocumentFilterTypeString");
            reportOption.Columns.Add("DebtorFilterTypeString");
            reportOption.Columns.Add("DebtorTypeFilterTypeString");
            reportOption.Columns.Add("SalesAgentFilterTypeString");
            reportOption.Columns.Add("CurrencyFilterTypeString");
            reportOption.Columns.Add("AreaFilterTypeString");
            reportOption.Columns.Add("SalesLocationFilterTypeString");
            reportOption.Columns.Add("CancelledStatus");


            // The designer path can pass null criteria; a default criteria object then fills the
            // option row.
            if(criteria == null)
            {
                criteria = new DebitNoteReportingCriteria();
            }

            DataRow row = reportOption.NewRow();
            row["Criteria"] = criteria.ReadableText;
            row["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            row["GroupBy"] = criteria.GroupBy;
            row["SortBy"] = criteria.SortBy;

            // Blank ends of a range widen to the extremes. For example, a range with From set and
            // To empty gives FromDate = From and ToDate = DateTime.MaxValue. Any filter type other
            // than Range gives the full MinValue to MaxValue span.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                {
                    row["FromDate"] = DateTime.MinValue;
                }
                else
                {
                    row["FromDate"] = (DateTime)criteria.DateFilter.From;
                }

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                {
                    row["ToDate"] = DateTime.MaxValue;
                }
                else
                {
                    row["ToDate"] = (DateTime)criteria.DateFilter.To;
                }
            }
            else
            {
                row["FromDate"] = DateTime.MinValue;
                row["ToDate"] = DateTime.MaxValue;
            }

            // Each filter is stored in the text form its ToFilterTypeString gives, for display in
            // the report header.
            row["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            row["DebtorFilterTypeString"] = criteria.DebtorFilter.ToFilterTypeString();
            row["DebtorTypeFilterTypeString"] = criteria.DebtorTypeFilter.ToFilterTypeString();
            row["SalesAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            row["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString(); 
            row["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            row["SalesLocationFilterTypeString"] = criteria.SalesLocationFilter.ToFilterTypeString();

            // All gives "Show All" and Cancelled gives "Show Cancelled". Any other value,
            // including UnCancelled, gives "Show Uncancelled".
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                row["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                row["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                row["CancelledStatus"] = "Show Uncancelled";
            }

           
            reportOption.Rows.Add(row);
            dataSet.Tables.Add(reportOption);

            // The advanced criteria table is added only when advanced criteria were supplied. The
            // designer path always supplies a new object, so the designer sees its schema.
            if (advancedCriteria != null)
                dataSet.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());

            
            // Same aging tables and relations as the document-style path. Debtor codes come from
            // the master rows, one per note, duplicates included.
            if (myCalculateAging)
            {
                ArrayList debtorCodeList = new ArrayList(dataSet.Tables[0].Rows.Count);
                foreach (DataRow masterRow in dataSet.Tables[0].Rows)
                {
                    debtorCodeList.Add(masterRow["DebtorCode"].ToString());
                }
                CalculateAging myCal = new CalculateAging(myDBSetting);
                myCal.GetDebtorAging(debtorCodeList);
                DataTable agingRpt2 = myCal.AgingDataTable.Copy();
                agingRpt2.TableName = "Aging";
                dataSet.Tables.Add(agingRpt2);

                DataTable reportOptionAging = myCal.ReportOptionAgingDataTable.Copy();
                reportOptionAging.TableName = "Aging Options";
                dataSet.Tables.Add(reportOptionAging);

                DataRelation agingRelation = new DataRelation("DebtorAgingRelation", dataSet.Tables["Master"].Columns["DebtorCode"], agingRpt2.Columns["AccNo"], false);
                dataSet.Relations.Add(agingRelation);
                DataTable agingDetailReport = myCal.AgingDetailDataTable.Copy();
                agingDetailReport.TableName = "Aging Detail";
                dataSet.Tables.Add(agingDetailReport);
                DataRelation agingDetailRelation = new DataRelation("AgingMasterDetailRelation", agingRpt2.Columns["AccNo"], agingDetailReport.Columns["GroupDebtorCode"], false);
                dataSet.Relations.Add(agingDetailRelation);
            }

            // The summary helper works on the whole data set, and it gets the GroupBy value as
            // text from the option row built above.
            SalesReportHelper helper = new SalesReportHelper(dataSet, myDBSetting);
            helper.GenerateSummary1(docKeys, "DN", reportOption.Rows[0]["GroupBy"].ToString());

            // Expects Master to have a GroupID column and a table named "Item Code Analysis by
            // Group ID" to exist by this point. GroupID comes from the z2 select list in the
            // listing loaders, so a Master without it cannot be linked.
            DataRelation relProduct = new DataRelation("MasterItemDetailRelation", dataSet.Tables["Master"].Columns["GroupID"], dataSet.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
            dataSet.Relations.Add(relProduct);

            // Same Master-to-Detail relation as the document path. No PackageDetail relation is
            // added here because that table was not moved.
            DataRelation rel = new DataRelation("MasterDetailRelation", dataSet.Tables["Master"].Columns["DocKey"], dataSet.Tables["Detail"].Columns["DocKey"], false);
            dataSet.Relations.Add(rel);


            dataSet.AddDefaultTables();
            return dataSet;
        }

        /// <summary>
        /// Null criteria are replaced before loading, not only during preparation, so the loader
        /// always has a criteria object to pick its SortID and GroupID columns from.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys, DebitNoteReportingCriteria criteria, DebitNoteAdvanceCriteria advanceCriteria)
        {
            if (criteria == null)
                criteria = new DebitNoteReportingCriteria();
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(dsReportData, docKeys, criteria, ListingStyleReportType, advanceCriteria);
        }

        /// <summary>
        /// Loads up to 100 sample notes and collects their DocKeys from Master, so the summary
        /// helper gets real keys for the designer preview.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(DebitNoteReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            List<long> docKeys = new List<long>();
            foreach (DataRow row in dsReportData.Tables["Master"].Rows)
            {
                docKeys.Add(Convert.ToInt64(row["DocKey"]));
            }
            return PreparingDocumentListingReportDataSet(dsReportData,docKeys.ToArray(), criteria, ListingStyleReportType, new DebitNoteAdvanceCriteria(myDBSetting));
        }

        /// <summary>
        /// get the default debit note report option
        /// </summary>
        /// <returns>return stored option or new option have if no stored option exist</returns>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption reportOption = null;
            try
            {
                // Any exception while loading the stored setting is swallowed, including a failed
                // cast when the stored object is not a BasicReportOption. The method then falls
                // back to a new default option, so callers never get null.
                reportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(@"DebitNoteReportOption.setting");
            }
            catch
            {
                // do nothing
            }

            if (reportOption == null)
                reportOption = new BasicReportOption();

            return reportOption;
        }

        /// <summary>
        /// Exports one note with a named layout. When checking is on, the user needs the export
        /// right first. If the printed-document rule is enabled and the note has been printed
        /// before, the user also needs INV_SALES_DN_PRINTED_EXPORT; the prompt shows the note's
        /// number. A refusal returns without exporting and without error.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, ExportFormat exportFormat, string reportName)
        {
            if(myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_DOC_REPORT_EXPORT", true))
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight &&
                    DocumentHelper.GetDocumentPrintCount(myDBSetting, "DN", docKey) > 0)
                {
                    string docNo = GetDocumentNo(docKey);
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_EXPORT", Localizer.GetString((InvoicingStringId.AbortPreviewPrintedDocument), docNo)))
                        return;
                }
            }

            // DocType DN goes with the report info so ReportTool knows the document type of this
            // export.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DebitNoteString.DebitNote, ""), "", "", "");
            reportInfo.DocType = "DN";

            ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting, GetBasicReportOption(), reportInfo, fileName, exportFormat);
        }

        /// <summary>
        /// Looks up the DocKey for a document number and exports through the key overload. If no
        /// note matches, nothing happens. If several rows match, the first is used.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, ExportFormat exportFormat, string reportName)
        {
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey FROM DN WHERE DocNo = ?", false, docNo);
            if (tb != null && tb.Rows.Count > 0)
            {
                ExportByReportName(Convert.ToInt64(tb.Rows[0][0]), fileName, exportFormat, reportName);
            }
        }

        /// <summary>
        /// Handler for ReportInfo.CheckBeforePrintEvent, attached by BatchPreview. It reads the
        /// DocKeys from reportInfo.Tag and returns false at the first note already printed that the
        /// user is not allowed to print again. This refuses the whole batch.
        /// </summary>
        bool CheckBeforePrint(ReportInfo reportInfo)
        {
            if (myEnableChecking && reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                // Runs only when Tag is set. BatchPreview stores the long[] of keys there.
                foreach (long docKey in (reportInfo.Tag as long[]))
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DN", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_PRINT", (XtraForm)null, Localizer.GetString((InvoicingStringId.AbortPrintPrintedDocument), docNo)))
                            return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint. Printing from the preview window and exporting
        /// from it are each checked against their own printed-document right.
        /// </summary>
        bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (myEnableChecking && reportInfo.Tag != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                foreach (long docKey in (reportInfo.Tag as long[]))
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DN", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_EXPORT", (XtraForm)null, Localizer.GetString((InvoicingStringId.AbortExportPrintedDocument), docNo)))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Previews several notes in one document-style report. The preview right is checked once.
        /// Then, for each note already printed, the printed-preview right is asked for, and a
        /// refusal for any single note cancels the whole preview.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_DOC_REPORT_PREVIEW", true))
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DN", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_PREVIEW", Localizer.GetString((InvoicingStringId.AbortPreviewPrintedDocument), docNo)))
                                return;
                        }
                    }
                }
            }

            object reportDataSource = GetReportDataSource(docKeys, null); //pass docKeys to avoid loading the report repeatedly

            // The print and export access codes passed here, together with the print-count table
            // name DN, let ReportTool check rights and update print counts for actions taken
            // inside the preview window.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DebitNoteString.BatchPrintDebitNote), "INV_SALES_DN_DOC_REPORT_PRINT", "INV_SALES_DN_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "DN";
            // Tag carries the batch keys to CheckBeforePrint and CheckBeforeExport, which run when
            // the user prints or exports from the preview.
            reportInfo.Tag = docKeys;
            reportInfo.CheckBeforePrintEvent += this.CheckBeforePrint;
            reportInfo.CheckBeforeExportEvent += this.CheckBeforeExport;

            ReportTool.PreviewReport(DocumentStyleReportType, reportDataSource, myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Turns the document numbers into one List2 string, resolves them to DocKeys in a single
        /// query and previews them. Numbers with no match are dropped. With no matches at all,
        /// nothing is shown.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            string docNoList = StringHelper.ToList2String(docNos);

            // The query has no ORDER BY, so the keys follow the order the server returns rather
            // than the order of docNos.
            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey FROM DN WHERE DocNo IN (SELECT * FROM List2(?))", false, docNoList);
            if (tb != null && tb.Rows.Count > 0)
            {
                long[] docKeys = new long[tb.Rows.Count];
                for (int i = 0; i < tb.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(tb.Rows[i][0]);
                }
                BatchPreview(docKeys, useDefaultReport, showModal);
            }
        }

        /// <summary>
        /// Prints several notes directly, with no preview window. The print right is checked once,
        /// then the printed-print right for each note printed before. Any refusal stops the whole
        /// batch.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            if (myEnableChecking && myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_DOC_REPORT_PRINT", true))
                    return;

                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "DN", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_DN_PRINTED_PRINT", Localizer.GetString((InvoicingStringId.AbortPrintPrintedDocument), docNo)))
                                return;
                        }
                    }
                }
            }

            object reportDataSource = GetReportDataSource(docKeys, null); //pass docKeys to avoid loading the report repeatedly

            // No Tag and no check handlers are set here, because the rights were already checked
            // above, before printing starts.
            ReportInfo reportInfo = new ReportInfo(Localizer.GetString(DebitNoteString.BatchPrintDebitNote), "INV_SALES_DN_DOC_REPORT_PRINT", "INV_SALES_DN_DOC_REPORT_EXPORT", "");
            reportInfo.UpdatePrintCountTableName = "DN";
            ReportTool.PrintReport(DocumentStyleReportType, reportDataSource, myDBSetting, useDefaultReport, GetBasicReportOption(), reportInfo);
        }

        /// <summary>
        /// Number-based form of BatchPrint; it resolves the numbers to keys the same way the
        /// number-based BatchPreview does.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            string docNoList = StringHelper.ToList2String(docNos);

            DataTable tb = myDBSetting.GetDataTable("SELECT DocKey FROM DN WHERE DocNo IN (SELECT * FROM List2(?))", false, docNoList);
            if (tb != null && tb.Rows.Count > 0)
            {
                long[] docKeys = new long[tb.Rows.Count];
                for (int i = 0; i < tb.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(tb.Rows[i][0]);
                }
                BatchPrint(docKeys, useDefaultReport);
            }
        }

        /// <summary>
        /// SQL Server version. It builds the report and search queries against the DN tables and
        /// the vDebitNote views.
        /// </summary>
        public class DebitNoteListingReportSQL : DebitNoteListingReport
        {
            internal DebitNoteListingReportSQL(DBSetting dbSetting) : base(dbSetting)
            {
            }
            
            /// <summary>
            /// Runs the basic search into resultDataTable. The WHERE text comes from the criteria,
            /// then the user's sales-agent restriction and the user-based filter are ANDed on. When
            /// KeepSearchResult is set, the ticks on previous rows are restored after the refill.
            /// </summary>
            internal override void DocumentListingBasicSearch(DebitNoteReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                bool joinDebtorArea = false;

                // The debtor/area join flag is true only when a debtor-type or area filter is
                // active.
                if (criteria.DebtorTypeFilter.Type != FilterType.None || criteria.AreaFilter.Type != FilterType.None)
                {
                    joinDebtorArea = true;
                }

                string sSql = ((InvoicingCommonCommand)DebitNoteCommand.Create(myDBSetting)).BuildSalesSQLFromCommaSeparatedString(columnName, joinDebtorArea);

                

                SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cn;
                    // GetWhereSQL adds its parameters to cmd, so cmd must be the command that
                    // later runs sSql.
                    string whereSQL = GetWhereSQL(criteria, cmd);
                    if (whereSQL == string.Empty)
                    {
                        // "(1=1)" gives the statement a WHERE clause even with no criteria, so the
                        // agent and user filters below can always start with AND.
                        sSql += " Where (1=1)";
                    }
                    else
                    {
                        sSql += string.Format(" WHERE {0}", whereSQL);
                    }

                    // Limits results to the sales agents this user may see, matched against
                    // DN.SalesAgent. An empty string means no restriction.
                    string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DN.SalesAgent");
                    if (agentSQL != string.Empty)
                    {
                        sSql += " AND " + agentSQL;
                    }

                    string filterBadDebtAllocation = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DN");
                    if (filterBadDebtAllocation.Length > 0)
                        sSql += " AND " + filterBadDebtAllocation;

                    cmd.CommandText = sSql;
                    // The search timeout comes from the general settings rather than the command
                    // default.
                    cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                    SqlDataAdapter adp = new SqlDataAdapter(cmd);
                    long[] checkedDocKeys = null;
                    
                    // Without KeepSearchResult the table is emptied before the fill. With it, the
                    // DocKeys of ticked rows are remembered first, but only when a tick column is
                    // named and the table has rows.
                    if (!criteria.KeepSearchResult)
                    {
                        resultDataTable.Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedDocKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                        {
                            checkedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                        }
                    }


                    cn.Open();

                    // Fill runs after the keys are remembered. Once DocKey is the primary key, a
                    // fill refreshes rows with the same DocKey instead of adding duplicates.
                    adp.Fill(resultDataTable);
                    
                    // The primary key is set only once, after the first fill creates the columns.
                    // Rows.Find below needs it.
                    if (resultDataTable.PrimaryKey.Length == 0)
                    {
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    }
                    // Only the DocNo and Date options change the view's sort; any other option
                    // leaves the current sort in place.
                    if (criteria.SortBy == ListingSortByOption.DocNo)
                    {
                        resultDataTable.DefaultView.Sort = "DocNo";
                    }
                    else if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        resultDataTable.DefaultView.Sort = "DocDate";
                    }

                    //for keep previous search result ^^

                    if (checkedDocKeys != null)
                    {
                        // Re-ticks each remembered key that is still in the results. For example,
                        // if notes 10 and 12 were ticked and only 12 comes back, only 12 is ticked
                        // again.
                        foreach (long docKey in checkedDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }

                    // for keep previous search result $$
                }
                catch (SqlException e)
                {
                    // The shared handler sees the SQL error first, then it is rethrown so the
                    // caller still fails. The finally block closes the connection on both paths.
                    DataError.HandleSqlException(e);
                    throw;
                }
                finally
                {
                    cn.Close();
                }
            }

            /// <summary>
            /// Advanced search. The filter always sits inside a DN.DocKey IN subquery that joins DN
            /// (A), Debtor, Area, Member (C) and DNDTL (B), so the criteria SQL can refer to those
            /// aliases. Because of the IN, a note matching on several detail lines still returns
            /// one row. No sort is applied here.
            /// </summary>
            internal override void AdvanceSearch(DebitNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
            {
                string sSql= ((InvoicingCommonCommand)DebitNoteCommand.Create(myDBSetting)).BuildSalesSQLFromCommaSeparatedString(columnName,false);
                SqlConnection cn = new SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = cn;
                    string whereSQL = criteria.BuildSQL(cmd);
                    string agentSQL = myUserAuthentication.FilterAgent.BuildSalesAgentSQL(cmd, "DN.SalesAgent");

                    if (whereSQL != string.Empty)
                    {
                        sSql += string.Format(" WHERE DN.DocKey in (Select A.DocKey From DN A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN DNDTL B ON (A.DocKey = B.DocKey) WHERE {1} )", columnName, whereSQL);
                    }
                    else
                    {
                        // With no advanced criteria, the subquery has no WHERE and matches every
                        // note, so only the agent and user filters limit the result.
                        sSql += string.Format(" WHERE DN.DocKey in (Select A.DocKey From DN A LEFT OUTER JOIN Debtor ON (A.DebtorCode=Debtor.AccNo) LEFT OUTER JOIN Area ON (Debtor.AreaCode=Area.AreaCode) LEFT OUTER JOIN Member C ON (A.MemberNo=C.MemberNo) LEFT OUTER JOIN DNDTL B ON (A.DocKey = B.DocKey))", columnName);
                    }

                    if (agentSQL != string.Empty)
                    {
                        sSql += " AND " + agentSQL;
                    }

                    string filterBadDebtAllocation = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "DN");
                    if (filterBadDebtAllocation.Length > 0)
                        sSql += " AND " + filterBadDebtAllocation;

                    cmd.CommandText = sSql;
                    cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                    SqlDataAdapter adp = new SqlDataAdapter(cmd);

                    long[] checkedDocKeys = null;

                    // Same keep-ticked logic as the basic search.
                    if (!criteria.KeepSearchResult)
                    {
                        resultDataTable.Clear();
                    }
                    else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                    {
                        DataRow[] checkedRows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));
                        checkedDocKeys = new long[checkedRows.Length];
                        for (int i = 0; i < checkedRows.Length; i++)
                        {
                            checkedDocKeys[i] = Convert.ToInt64(checkedRows[i]["DocKey"]);
                        }
                    }


                    cn.Open();


                    adp.Fill(resultDataTable);

                    if (resultDataTable.PrimaryKey.Length == 0)
                    {
                        resultDataTable.PrimaryKey = new DataColumn[] { resultDataTable.Columns["DocKey"] };
                    }
                    //for keep previous search result ^^


                    if (checkedDocKeys != null)
                    {
                        foreach (long docKey in checkedDocKeys)
                        {
                            DataRow row = resultDataTable.Rows.Find(docKey);
                            if (row != null)
                            {
                                row[checkEditColumnName] = true;
                            }
                        }
                    }

                    // for keep previous search result $$
                }
                catch (SqlException e)
                {
                    DataError.HandleSqlException(e);
                    throw;
                }
                finally
                {
                    cn.Close();
                }
            }

            /// <summary>
            /// Returns the note's DocNo, or an empty string when no row matches. The rights prompts
            /// use it to name the note.
            /// </summary>
            protected override string GetDocumentNo(long docKey)
            {
                object returnValue = myDBSetting.ExecuteScalar("SELECT DocNo FROM DN WHERE DocKey=?", docKey);
                return returnValue == null ? "" : returnValue.ToString();
            }

            /// <summary>
            /// Designer sample: the first five notes by DocKey, with their detail and package
            /// lines. Only lines with PrintOut = 'T' are included.
            /// </summary>
            protected override DataSet LoadDesignReportData()
            {
                string masterSql =  "SELECT TOP 5 * FROM vDebitNote ORDER BY DOCKEY";

                // The left join to ItemPrice on debtor, item code and UOM adds the customer's own
                // item code and Ref without dropping lines that have no ItemPrice row. The SG_
                // columns repeat location, project, department and batch under extra names.
                string detailSql = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,
                 A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, 
                 A.BatchNo AS SG_BatchNo 
                 FROM 
                 vDebitNoteDetail A INNER JOIN vDebitNote B 
                 ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
                 ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
                 WHERE (A.DocKey In 
                 (SELECT TOP 5 DocKey FROM vDebitNote ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                string subSql = @" SELECT A.* FROM vDebitNoteSubDetail A 
                 WHERE (A.DocKey In 
                 (SELECT TOP 5 DocKey FROM vDebitNote ORDER BY DOCKEY)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                DataSet dsReport = new DataSet();
                myDBSetting.LoadDataSet(dsReport, "Master", masterSql, false);
                myDBSetting.LoadDataSet(dsReport, "Detail", detailSql, false);
                myDBSetting.LoadDataSet(dsReport, "PackageDetail", subSql, false);

                return dsReport;
            }

            /// <summary>
            /// Loads one note. Each LoadDataSet call gets its own new SqlParameter because a
            /// SqlParameter object can belong to only one command's parameter collection at a time.
            /// </summary>
            protected override DataSet LoadReportData(long docKey)
            {
                string masterSql = "SELECT * FROM vDebitNote WHERE DocKey=@DocKey";

                string detailSql = " SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref, " +
                        " A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, " +
                        " A.BatchNo AS SG_BatchNo " +
                        " FROM " +
                        " vDebitNoteDetail A INNER JOIN vDebitNote B " +
                        " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
                        " ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                        " WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";
                string subSql = " SELECT A.* FROM vDebitNoteSubDetail A " +
                        " WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' ORDER BY A.Seq";

                DataSet dsReport = new DataSet();
                myDBSetting.LoadDataSet(dsReport, "Master", masterSql, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(dsReport, "Detail", detailSql, false, new SqlParameter("@DocKey", docKey));
                myDBSetting.LoadDataSet(dsReport, "PackageDetail", subSql, false, new SqlParameter("@DocKey", docKey));
                return dsReport;
            }


            /// <summary>
            /// Listing designer sample of up to 100 notes. Master gets a SortID from DocDate in
            /// style 112 (yyyymmdd text, which sorts by date) and groups by debtor code, so the
            /// layout sees the GroupID columns.
            /// </summary>
            protected override DataSet LoadDocumentListingReportDesignerData()
            {
                string masterSql = "SELECT TOP 100 * {0} {1} FROM vDebitNote";

                string detailSql = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref
                    FROM  vDebitNoteDetail A INNER JOIN vDebitNote B 
                    ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
                    ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
                    WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vDebitNote) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                string subSql = @"SELECT * FROM vDebitNoteSubDetail WHERE DocKey IN 
                    (SELECT TOP 100 DocKey FROM vDebitNote) AND PrintOut = 'T' ORDER BY DocKey, Seq";

                string z1 = ",convert(nvarchar(10),vDebitNote.DocDate,112) AS SortID ";
                string z2 = ",vDebitNote.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vDebitNote.DebtorCode AS GroupIDDisplay, vDebitNote.DebtorName AS GroupIDDescription ";

                // z1 and z2 fill the {0} and {1} slots just after "SELECT TOP 100 *", so the sort
                // and group columns follow all view columns.
                masterSql = string.Format(masterSql, z1, z2);

                DataSet dsReport = new DataSet();
                myDBSetting.LoadDataSet(dsReport, "Master", masterSql, false);
                myDBSetting.LoadDataSet(dsReport, "Detail", detailSql, false);
                myDBSetting.LoadDataSet(dsReport, "PackageDetail", subSql, false);
                return dsReport;
            }


            protected override DataSet LoadDocumentListingReportData(long[] docKeys, DebitNoteReportingCriteria criteria)
            {
                string masterSql = "";
                string detailSql = @" SELECT A.*, C.SuppCustItemCode as CustomerItemCode, C.Ref,
                    A.Location AS SG_Location, A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo, 
                    A.BatchNo AS SG_BatchNo 
                    FROM 
                    vDebitNoteDetail A INNER JOIN vDebitNote B 
                    ON A.DocKey = B.DocKey Left Outer Join ItemPrice C 
                    ON (B.DebtorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) 
                    WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' ORDER BY A.DocKey, A.Seq";

                string subSql = @"SELECT * FROM vDebitNoteSubDetail WHERE DocKey IN 
                    (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' ORDER BY Seq";

                string z1 = "";
                string z2 = "";

                if (criteria != null)
                {
                    // SortID is the DocNo, or the date as yyyymmdd text, which sorts by date as a
                    // string. Other sort options add no SortID.
                    if (criteria.SortBy == ListingSortByOption.DocNo)
                    {
                        z1 = ",vDebitNote.DocNo AS SortID";
                    }
                    else if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        z1 = ",convert(nvarchar(10),vDebitNote.DocDate,112) AS SortID ";
                    }
                    // Every group option fills the same four columns: GroupID, GroupIDName,
                    // GroupIDDisplay and GroupIDDescription. So the layout and the Item Code
                    // Analysis relation see one schema whatever the grouping. With None all four
                    // are empty strings, which puts every note in one group.
                    if (criteria.GroupBy == ListingGroupByOption.None)
                    {
                        z2 = ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorCode)
                    {
                        z2 = ",vDebitNote.DebtorCode AS GroupID, 'Debtor Code' AS GroupIDName, vDebitNote.DebtorCode AS GroupIDDisplay, vDebitNote.DebtorName AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.DebtorType)
                    {
                        z2 = ",vDebitNote.DebtorType AS GroupID, 'Debtor Type' AS GroupIDName, vDebitNote.DebtorType AS GroupIDDisplay, vDebitNote.DebtorTypeDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Agent)
                    {
                        z2 = ",vDebitNote.SalesAgent AS GroupID, 'Sales Agent' AS GroupIDName, vDebitNote.SalesAgent AS GroupIDDisplay, vDebitNote.SalesAgentDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Currency)
                    {
                        z2 = ",vDebitNote.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vDebitNote.CurrencyCode AS GroupIDDisplay, vDebitNote.CurrencyWord AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Area)
                    {
                        z2 = ",vDebitNote.DebtorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vDebitNote.DebtorAreaCode AS GroupIDDisplay, vDebitNote.DebtorAreaDescription AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.SalesLocation)
                    {
                        z2 = ",vDebitNote.SalesLocation AS GroupID, 'Sales Location' AS GroupIDName, vDebitNote.SalesLocation AS GroupIDDisplay, vDebitNote.SalesLocation AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Date)
                    {
                        // Style 23 gives yyyy-mm-dd, and replacing '-' with '/' makes GroupID
                        // yyyy/mm/dd. Style 103 gives dd/mm/yyyy, so GroupIDDisplay is ddmmyyyy
                        // once the slashes are removed, and the description reads "Group By
                        // dd/mm/yyyy".
                        z2 = ",replace(convert(nvarchar(10),vDebitNote.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vDebitNote.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vDebitNote.DocDate,103) As GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Month)
                    {
                        // Cutting style 112 to six characters gives yyyymm as GroupID. The display
                        // shows the month name followed by the four-digit year.
                        z2 = ",convert(nvarchar(6),vDebitNote.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vDebitNote.DocDate) + ' '+ cast(year(vDebitNote.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vDebitNote.DocDate) + ' '+ cast(year(vDebitNote.DocDate) as varchar(4)) AS GroupIDDescription ";
                    }
                    else if (criteria.GroupBy == ListingGroupByOption.Year)
                    {
                        // Cutting style 112 to four characters gives yyyy for the ID, the display
                        // and the description.
                        z2 = ",convert(nvarchar(4),vDebitNote.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vDebitNote.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vDebitNote.DocDate,112) AS GroupIDDescription ";
                    }
                }

                masterSql = string.Format(@"SELECT * {0} {1} FROM vDebitNote WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))", z1, z2);

                // Turns the key array into the comma-separated text that the LIST function reads.
                string docKeyList = StringHelper.IListToCommaString(docKeys);

                DataSet dsReport = new DataSet();
                myDBSetting.LoadDataSet(dsReport, "Master", masterSql, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(dsReport, "Detail", detailSql, false, new SqlParameter("@DocKeyList", docKeyList));
                myDBSetting.LoadDataSet(dsReport, "PackageDetail", subSql, false, new SqlParameter("@DocKeyList", docKeyList));
                return dsReport;
            }

            /// <summary>
            /// Builds the WHERE text (without the WHERE keyword) for the basic search. It starts
            /// from the search criteria's SQL, which may add parameters to cmd, then ANDs on a
            /// DN.Cancelled condition. For example, empty criteria with Cancelled gives "
            /// DN.Cancelled = 'T' ". The All option adds nothing and may leave the result empty.
            /// </summary>
            protected string GetWhereSQL(DebitNoteReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string whereSQL = "";

                SearchCriteria searchCriteria = reportingCriteria.GetSearchCriteria();
                string criteriaSQL = searchCriteria.BuildSQL(cmd);
                if (criteriaSQL.Length > 0)
                {
                    whereSQL = criteriaSQL;
                }

                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (whereSQL.Length > 0)
                    {
                        whereSQL += " And DN.Cancelled = 'T' ";
                    }
                    else
                    {
                        whereSQL = " DN.Cancelled = 'T' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (whereSQL.Length > 0)
                    {
                        whereSQL += " And DN.Cancelled = 'F' ";
                    }
                    else
                    {
                        whereSQL = " DN.Cancelled = 'F' ";
                    }
                }

                return whereSQL;
            }
        }
        /// <summary>
        /// Protected so the nested SQL class can apply this user's sales-agent filter when
        /// searching.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// When false, export, preview, print and the before-print and before-export handlers all
        /// skip their access-right checks.
        /// </summary>
        public bool EnableChecking
        {
            get { return myEnableChecking; }
            set { myEnableChecking = value; }
        }
        /// <summary>
        /// Checks are on unless a caller turns them off.
        /// </summary>
        bool myEnableChecking = true;
    }
}
