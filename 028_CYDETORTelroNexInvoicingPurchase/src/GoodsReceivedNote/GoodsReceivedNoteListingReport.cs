/*
 * Builds the data sets behind Goods Received Note reports, in two shapes: a per-document layout
 * (master, detail and package detail lines) and a listing layout with report options, quantity
 * totals, grouping and summaries. Create picks the database-specific subclass and reads the aging
 * setting and user authentication; the virtual Load methods run the queries and the private
 * Preparing methods reshape their output into a DocumentReportDataSet. The public preview, print
 * and export entry points check access rights first (unless EnableChecking is off), then get a
 * data source and pass it to ReportTool. The same subclass also fills search grids from basic and
 * advanced criteria, keeping ticked rows across searches.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.SqlClient;

using DevExpress.XtraEditors;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.RegistryID.Performance;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReceivedNote
{
    /// <summary>
    /// Base type for the report builder; the base class only returns null or empty data from its
    /// Load methods, so callers are meant to get a working instance through Create, which returns
    /// the SQL subclass.
    /// </summary>
    public class GoodsReceivedNoteListingReport
    {
        /// <summary>
        /// Report type name passed to ReportTool for the per-document preview and print paths.
        /// </summary>
        public const string DocumentStyleReportType = "Goods Received Note Document";
        /// <summary>
        /// Report type name given as the data set name when building the listing data source.
        /// </summary>
        public const string ListingStyleReportType = "Goods Received Note Listing";

        /// <summary>
        /// Connection and server settings shared by every query, registry read and helper call in
        /// this type and its subclass.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Set only by Create from the registry; when true, both Preparing methods add creditor
        /// aging tables and relations for the creditors found on the master rows.
        /// </summary>
        private bool myCalculateAging;

        #region EnableChecking & UserAuthentication Properties

        /// <summary>
        /// Defaults to true; when switched off, the export, preview and print methods skip every
        /// access-right and printed-document check and go straight to building the report.
        /// </summary>
        private bool myEnableChecking = true;
        public bool EnableChecking
        {
            get
            {
                return myEnableChecking;
            }
            set
            {
                myEnableChecking = value;
            }
        }

        /// <summary>
        /// Assigned only by Create, so an instance made directly through the constructor has no
        /// authentication and would fail when a check reaches this field.
        /// </summary>
        protected UserAuthentication myUserAuthentication;
        #endregion

        /// <summary>
        /// Stores the settings only; the aging flag and user authentication are left at their
        /// defaults until Create sets them.
        /// </summary>
        internal GoodsReceivedNoteListingReport(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// Factory that returns the SQL Server subclass and then fills in the aging flag and user
        /// authentication, which the report and access-check methods rely on.
        /// </summary>
        public static GoodsReceivedNoteListingReport Create(DBSetting dbSetting)
        {
            GoodsReceivedNoteListingReport result;
            switch (dbSetting.ServerType)
            {
                case DBServerType.SQL:
                    result = new GoodsReceivedNoteListingReportSQL(dbSetting);
                    break;
                default:
                    // Only the SQL server type gets an instance; any other type is passed to
                    // ThrowServerTypeNotSupportedException, and the lines after the switch use
                    // result as an object.
                    dbSetting.ThrowServerTypeNotSupportedException();
                    result = null;
                    break;
            }

            // The aging choice is read once here and stays fixed for the life of this instance; a
            // registry change needs a new Create call.
            DBRegistry registry = DBRegistry.Create(dbSetting);
            result.myCalculateAging = registry.GetBoolean(new CalculateAgingInInvoicingReport());

            result.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            return result;
        }

        /// <summary>
        /// Base version returns null; the SQL subclass loads up to five sample documents into
        /// Master, Detail and PackageDetail tables for the report designer.
        /// </summary>
        protected virtual System.Data.DataSet LoadDesignReportData()
        {
            return null;
        }

        /// <summary>
        /// Base version returns null; the SQL subclass loads one document's Master, Detail and
        /// PackageDetail tables, in that order, which PreparingReportDataSet moves by position.
        /// </summary>
        protected virtual System.Data.DataSet LoadReportData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Base version returns null; the SQL subclass loads the listed documents and adds SortID
        /// and GroupID columns chosen from the criteria.
        /// </summary>
        protected virtual System.Data.DataSet LoadDocumentListingReportData(long[] docKeys, GoodsReceivedNoteReportingCriteria criteria)
        {
            return null;
        }

        /// <summary>
        /// Base version returns null; the SQL subclass loads up to one hundred documents with fixed
        /// date sorting and creditor grouping for designing listing layouts.
        /// </summary>
        protected virtual System.Data.DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        #region GetDocumentNo

        /// <summary>
        /// Base version returns an empty string; the SQL subclass looks the number up in GR and
        /// uses it in the printed-document warning messages.
        /// </summary>
        protected virtual string GetDocumentNo(long docKey)
        {
            return "";
        }

        #endregion

        /// <summary>
        /// Base version does nothing; the SQL subclass fills resultDataTable from the basic
        /// reporting criteria.
        /// </summary>
        internal virtual void DocumentListingBasicSearch(GoodsReceivedNoteReportingCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
        }

        /// <summary>
        /// Base version does nothing; the SQL subclass fills resultDataTable from the advanced
        /// criteria.
        /// </summary>
        internal virtual void AdvSearch2(GoodsReceivedNoteAdvanceCriteria criteria, string columnName,
            DataTable resultDataTable, string checkEditColumnName)
        {
        }

        #region PreparingReportDataSet

        /// <summary>
        /// Turns the three loaded tables into the per-document report data set: adds number wording
        /// and due dates to the master, tax descriptions, optional aging, the master/detail/package
        /// relations, a tax summary and transfer status, then the default tables.
        /// </summary>
        private DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet result = new DocumentReportDataSet(myDBSetting, "Goods Received Note",
                "Goods Received Note Master", "Goods Received Note Detail");

            DataTable dtTemp;
            // A DataTable can belong to only one DataSet, so each table is removed from the loaded
            // set before being added here; after each removal the next table moves to index 0, so
            // the three blocks take Master, Detail and PackageDetail in load order.
            dtTemp = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtTemp);
            result.Tables.Add(dtTemp);

            dtTemp = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtTemp);
            result.Tables.Add(dtTemp);

            dtTemp = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtTemp);
            result.Tables.Add(dtTemp);

            // Tables[0] is the moved Master table; its NetTotal column gets the extra wording
            // columns filled by the currency helper.
            Currency.Create(myDBSetting).AddColumnsToFillNumberWording(result.Tables[0], "NetTotal");
            result.Tables[0].Columns.Add("DueDate", System.Type.GetType("System.DateTime"));
            // Creditor codes are collected in the same loop so the aging query below covers
            // exactly the creditors on the loaded documents, duplicates included.
            System.Collections.ArrayList creditorCodes = new System.Collections.ArrayList(result.Tables[0].Rows.Count);
            DisplayTerm displayTerm = DisplayTerm.Create(myDBSetting);
            foreach (DataRow r in result.Tables[0].Rows)
            {
                // DueDate is worked out per row from the DisplayTerm text and DocDate, so every
                // master row needs both columns.
                r["DueDate"] = displayTerm.GetDueDate(r["DisplayTerm"].ToString(), Convert.ToDateTime(r["DocDate"]));
                creditorCodes.Add(r["CreditorCode"].ToString());
            }

            // Tax descriptions are added before the tax summary is calculated further down, which
            // reads the same three tables.
            CYDETOR.TelroNex.Common.CommonFunction.AddTaxDescription(myDBSetting,
                 result.Tables["Master"],
                 result.Tables["Detail"],
                 result.Tables["PackageDetail"]);

            // Aging tables are copied so the data set owns its own instances; each relation is
            // created without constraints, so master rows whose creditor has no aging row, and
            // aging rows with no detail, do not raise errors.
            if (myCalculateAging)
            {
                CalculateAging aging = new CalculateAging(myDBSetting);
                aging.GetCreditorAging(creditorCodes);

                DataTable dt = aging.AgingDataTable.Copy();
                dt.TableName = "Aging";
                result.Tables.Add(dt);

                DataTable agingOptionDataTable = aging.ReportOptionAgingDataTable.Copy();
                agingOptionDataTable.TableName = "Aging Options";
                result.Tables.Add(agingOptionDataTable);

                // Links each master row to the aging row whose AccNo equals its CreditorCode; the
                // master is the parent side.
                DataRelation agingMasterRelation = new System.Data.DataRelation("CreditorAgingRelation",
                    result.Tables["Master"].Columns["CreditorCode"], dt.Columns["AccNo"], false);
                result.Relations.Add(agingMasterRelation);

                DataTable dtDetail = aging.AgingDetailDataTable.Copy();
                dtDetail.TableName = "Aging Detail";
                result.Tables.Add(dtDetail);
                // Second level of aging: the aging row's AccNo matches GroupCreditorCode in the
                // aging detail table.
                DataRelation agingMasterDetailRelation = new System.Data.DataRelation("AgingMasterDetailRelation",
                    dt.Columns["AccNo"], dtDetail.Columns["GroupCreditorCode"], false);
                result.Relations.Add(agingMasterDetailRelation);
            }

            // Both document relations are built without constraints, so detail lines whose DocKey
            // or ParentDtlKey has no parent row do not block the build.
            DataRelation masterDetailRelation = new System.Data.DataRelation("MasterDetailRelation",
                result.Tables["Master"].Columns["DocKey"], result.Tables["Detail"].Columns["DocKey"], false);
            result.Relations.Add(masterDetailRelation);
            DataRelation subDetailRelation = new System.Data.DataRelation("SubDetailRelation",
                result.Tables["Detail"].Columns["DtlKey"], result.Tables["PackageDetail"].Columns["ParentDtlKey"], false);
            result.Relations.Add(subDetailRelation);

            // The tax summary is computed from the master, detail and package tables after
            // descriptions were added; it is only added if the data set does not already hold a
            // table named TaxSummary, and the relation below uses whichever table is present.
            DataTable taxSummaryDataTable = CYDETOR.TelroNex.Common.CommonFunction.CalculateTaxSummary(myDBSetting,
                result.Tables["Master"],
                result.Tables["Detail"],
                result.Tables["PackageDetail"]);
            if (!result.Tables.Contains("TaxSummary"))
            {
                result.Tables.Add(taxSummaryDataTable);
            }

            System.Data.DataRelation taxsummaryrelation = new System.Data.DataRelation("GoodsReceivedNoteTaxSummaryRelation",
                result.Tables["Master"].Columns["DocKey"], result.Tables["TaxSummary"].Columns["DocKey"], false);
            result.Relations.Add(taxsummaryrelation);

            // Adds the GR transfer status data to this data set before the default tables are
            // appended.
            PurchaseReportHelper reportHelper = new PurchaseReportHelper(result, myDBSetting);
            reportHelper.GenerateTransferStatus("GR");

            result.AddDefaultTables();

            return result;
        }

        #endregion

        #region GetReportDataSource

        /// <summary>
        /// Designer path: sample data goes through the same control step and preparation as a real
        /// document, so designed layouts see the same tables and relations.
        /// </summary>
        internal object GetReportDesignerDataSource()
        {
            DataSet data = this.LoadDesignReportData();
            // RunDocumentReportControl works on the raw loaded set with type GR before
            // PreparingReportDataSet moves its tables out.
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, data, "GR");
            return PreparingReportDataSet(data);
        }

        /// <summary>
        /// Single-document data source: load by key, run the GR report control, then shape with
        /// PreparingReportDataSet.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet data = this.LoadReportData(docKey);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, data, "GR");
            return PreparingReportDataSet(data);
        }

        /// <summary>
        /// Multi-document data source in the per-document layout; the batch preview and print paths
        /// call it with null criteria, which the SQL loader treats as no sorting or grouping
        /// columns.
        /// </summary>
        public object GetReportDataSource(long[] docKeys, GoodsReceivedNoteReportingCriteria criteria)
        {
            DataSet data = this.LoadDocumentListingReportData(docKeys, criteria);
            InvoicingCommonCommand.RunDocumentReportControl(myDBSetting, data, "GR");
            return PreparingReportDataSet(data);
        }

        #endregion

        /// <summary>
        /// Shapes listing data: moves the Master and Detail tables (a PackageDetail table stays in
        /// the loaded set), adds a one-row Report Option table describing the criteria, optional
        /// advanced search criteria, per-document quantity totals, optional aging, the group
        /// summary and relations, then the default tables.
        /// </summary>
        private DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, long[] docKeys, GoodsReceivedNoteReportingCriteria criteria, string dataName, GoodsReceivedNoteAdvanceCriteria advancedCriteria)
        {
            DocumentReportDataSet result = new DocumentReportDataSet(myDBSetting, dataName,
                "Goods Received Note Master", "Goods Received Note Detail");

            DataTable dtTemp;
            // Same remove-then-add move as the document path, done twice, so only the first two
            // loaded tables (Master, Detail) are taken.
            dtTemp = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtTemp);
            result.Tables.Add(dtTemp);

            dtTemp = dsReportData.Tables[0];
            dsReportData.Tables.Remove(dtTemp);
            result.Tables.Add(dtTemp);

            // The Report Option table always holds exactly one row, built from the criteria, so a
            // layout can show how the listing was selected.
            System.Data.DataTable dtReportOption = new System.Data.DataTable("Report Option");
            dtReportOption.Columns.Add("Criteria", typeof(string));		
            dtReportOption.Columns.Add("ShowCriteria", typeof(string));
            dtReportOption.Columns.Add("GroupBy", typeof(string));
            dtReportOption.Columns.Add("SortBy", typeof(string));
            dtReportOption.Columns.Add("FromDate", typeof(System.DateTime));
            dtReportOption.Columns.Add("ToDate", typeof(System.DateTime));
            dtReportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CreditorFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CreditorTypeFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("PurchaseAgentFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CurrencyFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("AreaFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("PurchaseLocationFilterTypeString", typeof(string));
            dtReportOption.Columns.Add("CancelledStatus", typeof(string));

            // A null criteria becomes a fresh default instance, so every field read below has a
            // value.
            if (criteria == null)
            {
                criteria = new GoodsReceivedNoteReportingCriteria();
            }

            System.Data.DataRow dr = dtReportOption.NewRow();
            dr["Criteria"] = criteria.ReadableText;
            dr["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
            dr["GroupBy"] = criteria.GroupBy;
            dr["SortBy"] = criteria.SortBy;

            // For a date range, an empty or missing From becomes DateTime.MinValue and an empty To
            // becomes DateTime.MaxValue; for any other filter type both ends take these extremes,
            // so the two columns always hold a date.
            if (criteria.DateFilter.Type == FilterType.Range)
            {
                if ((criteria.DateFilter.From == null) || (criteria.DateFilter.From.ToString().Length == 0))
                {
                    dr["FromDate"] = System.DateTime.MinValue;
                }
                else
                {
                    // Reached only when From is present with non-empty text; the value is cast to
                    // DateTime.
                    dr["FromDate"] = (System.DateTime)(criteria.DateFilter.From);
                }

                if ((criteria.DateFilter.To == null) || (criteria.DateFilter.To.ToString().Length == 0))
                {
                    dr["ToDate"] = System.DateTime.MaxValue;
                }
                else
                {
                    dr["ToDate"] = (System.DateTime)(criteria.DateFilter.To);
                }
            }
            else
            {
                // Non-range date filters put no bounds in the options row.
                dr["FromDate"] = System.DateTime.MinValue;
                dr["ToDate"] = System.DateTime.MaxValue;
            }

            // Each filter writes its own readable description into the options row, so each of
            // these filter objects on the criteria must be present.
            dr["DocumentFilterTypeString"] =  criteria.DocumentFilter.ToFilterTypeString();
            dr["CreditorFilterTypeString"] = criteria.CreditorFilter.ToFilterTypeString();
            dr["CreditorTypeFilterTypeString"] = criteria.CreditorTypeFilter.ToFilterTypeString();
            dr["PurchaseAgentFilterTypeString"] = criteria.AgentFilter.ToFilterTypeString();
            dr["CurrencyFilterTypeString"] = criteria.CurrencyFilter.ToFilterTypeString();
            dr["AreaFilterTypeString"] = criteria.AreaFilter.ToFilterTypeString();
            dr["PurchaseLocationFilterTypeString"] = criteria.PurchaseLocationFilter.ToFilterTypeString();

            // Three-way mapping: All gives Show All, Cancelled gives Show Cancelled, and every
            // other value gives Show Uncancelled.
            if (criteria.IsPrintCancelled == CancelledDocumentOption.All)
            {
                dr["CancelledStatus"] = "Show All";
            }
            else if (criteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
            {
                dr["CancelledStatus"] = "Show Cancelled";
            }
            else
            {
                dr["CancelledStatus"] = "Show Uncancelled";
            }

            dtReportOption.Rows.Add(dr);

            result.Tables.Add(dtReportOption);

            // The advanced criteria table is added only when advanced criteria were passed in.
            if (advancedCriteria != null)
            {
                result.Tables.Add(advancedCriteria.BuildSearchCriteriaTable());
            }

            // Totals are added to the master table; a document with no detail lines of DtlType 'N'
            // keeps DBNull in both columns rather than zero.
            result.Tables[0].Columns.Add("TotalQty", System.Type.GetType("System.Decimal"));
            result.Tables[0].Columns.Add("TotalSmallestQty", System.Type.GetType("System.Decimal"));
            System.Collections.ArrayList creditorCodes = new System.Collections.ArrayList(result.Tables[0].Rows.Count);
            foreach (DataRow r in result.Tables[0].Rows)
            {
                long DocKey = Convert.ToInt64(r["DocKey"]);

                // Only DtlType 'N' lines of the same document are counted; for example, two such
                // lines with Qty 3 and 2 and SmallestQty 36 and 24 give TotalQty 5 and
                // TotalSmallestQty 60.
                DataRow[] rs = result.Tables[1].Select("DtlType = 'N' AND DocKey = " + DocKey.ToString(), "DocKey",
                                DataViewRowState.CurrentRows);

                if (rs.Length > 0)
                {
                    decimal totalQty = 0.0M;
                    decimal totalSmallestQty = 0.0M;

                    foreach (DataRow nr in rs)
                    {
                        totalQty += Convert.ToDecimal(nr["Qty"]);
                        totalSmallestQty += Convert.ToDecimal(nr["SmallestQty"]);
                    }
                    r["TotalQty"] = totalQty;
                    r["TotalSmallestQty"] = totalSmallestQty;
                }
                // Every master row adds its creditor code, whether or not it got totals, so aging
                // covers all listed documents.
                creditorCodes.Add(r["CreditorCode"].ToString());
            }

            // Same aging block as the document path: copied tables and unconstrained relations
            // from Master.CreditorCode to Aging.AccNo and on to Aging Detail.GroupCreditorCode.
            if (myCalculateAging)
            { 
                CalculateAging aging = new CalculateAging(myDBSetting);
                aging.GetCreditorAging(creditorCodes);

                DataTable dt = aging.AgingDataTable.Copy();
                dt.TableName = "Aging";
                result.Tables.Add(dt);

                DataTable agingOptionDataTable = aging.ReportOptionAgingDataTable.Copy();
                agingOptionDataTable.TableName = "Aging Options";
                result.Tables.Add(agingOptionDataTable);

                DataRelation agingMasterRelation = new System.Data.DataRelation("CreditorAgingRelation",
                    result.Tables["Master"].Columns["CreditorCode"], dt.Columns["AccNo"], false);
                result.Relations.Add(agingMasterRelation);

                DataTable dtDetail = aging.AgingDetailDataTable.Copy();
                dtDetail.TableName = "Aging Detail";
                result.Tables.Add(dtDetail);
                DataRelation agingMasterDetailRelation = new System.Data.DataRelation("AgingMasterDetailRelation",
                    dt.Columns["AccNo"], dtDetail.Columns["GroupCreditorCode"], false);
                result.Relations.Add(agingMasterDetailRelation);
            }

            // The group summary is generated for the same document keys using the GroupBy text
            // stored in the options row, so it follows the grouping chosen in the criteria.
            PurchaseReportHelper reportHelper = new PurchaseReportHelper(result, myDBSetting);
            reportHelper.GenerateSummary1(docKeys, "GR", dtReportOption.Rows[0]["GroupBy"].ToString());

            // No table named Item Code Analysis by Group ID is added earlier in this method, so
            // this relation depends on GenerateSummary1 having created it; the Master side uses
            // the GroupID column produced by the load query's grouping fragment.
            System.Data.DataRelation summaryDetailRelation = new System.Data.DataRelation("MasterItemDetailRelation",
                    result.Tables["Master"].Columns["GroupID"], result.Tables["Item Code Analysis by Group ID"].Columns["GroupID"], false);
            result.Relations.Add(summaryDetailRelation);

            // Master and Detail are linked by DocKey without constraints, as in the document path.
            DataRelation masterDetailRelation = new System.Data.DataRelation("MasterDetailRelation",
                    result.Tables["Master"].Columns["DocKey"], result.Tables["Detail"].Columns["DocKey"], false);
            result.Relations.Add(masterDetailRelation);

            result.AddDefaultTables();

            return result;
        }

        #region GetDocumentListingReportDataSource

        /// <summary>
        /// Public listing entry point; it returns the listing-shaped data set under the listing
        /// report type name.
        /// </summary>
        public object GetDocumentListingReportDataSource(long[] docKeys,
            GoodsReceivedNoteReportingCriteria criteria,
            GoodsReceivedNoteAdvanceCriteria advancedCriteria)
        {
            // Defaulting here, before the load, means the load query always receives criteria and
            // so adds its sorting and grouping columns.
            if (criteria == null) criteria = new GoodsReceivedNoteReportingCriteria();
            DataSet data = this.LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(data, docKeys, criteria,
                ListingStyleReportType,
                advancedCriteria);
        }

        /// <summary>
        /// Designer listing path: keys are read back from the sample Master rows so the group
        /// summary covers the same documents, and an empty advanced criteria object puts a search
        /// criteria table in the data set as the real listing path does.
        /// </summary>
        internal object GetDocumentListingReportDesignerDataSource(GoodsReceivedNoteReportingCriteria criteria)
        {
            DataSet data = this.LoadDocumentListingReportDesignerData();

            System.Collections.Generic.List<long> docKeys = new System.Collections.Generic.List<long>();
            foreach (DataRow row in data.Tables["Master"].Rows)
            {
                docKeys.Add(Convert.ToInt64(row["DocKey"]));
            }
            return PreparingDocumentListingReportDataSet(data, docKeys.ToArray(), criteria,
                ListingStyleReportType,
                new GoodsReceivedNoteAdvanceCriteria(myDBSetting));
        }

        #endregion

        #region GetReportOption

        /// <summary>
        /// Returns the user's saved option for this report, or a new default option if nothing
        /// could be loaded.
        /// </summary>
        public BasicReportOption GetBasicReportOption()
        {
            BasicReportOption option = null;

            // Any failure in loading or casting the saved setting is swallowed, and the code falls
            // back to defaults below.
            try
            {
                option = (BasicReportOption)PersistenceUtil.LoadUserSetting("GoodsReceivedNoteReportOption.setting");
            }
            catch
            {
            }

            if (option == null)
            {
                option = new BasicReportOption();
            }
            return option;
        }
        #endregion

        #region Export

        /// <summary>
        /// Exports one document through a named report layout to a file in the given format, after
        /// the export right and, for already printed documents, the printed-export right.
        /// </summary>
        public void ExportByReportName(long docKey, string fileName, CYDETOR.TelroNex.Report.ExportFormat exportFormat, string reportName)
        {
            // With checking on, a missing export right ends the method silently; IsAccessible is
            // given true as its second argument here.
            if (myEnableChecking)
            {
                if ((!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_EXPORT", true)))
                {
                    return;
                }

                // The printed-document check only runs when the system option is enabled and the
                // GR print count for this key is above zero; the warning text includes the
                // document number looked up from the key.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight
                    && DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0)
                {
                    string docNo = GetDocumentNo(docKey);
                    if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_EXPORT",
                        Localizer.GetString(InvoicingStringId.CertainDocInvoicingPurchaseGRPreviewPrintedDocWarning, docNo)))
                    {
                        return;
                    }
                }
            }

            // The report title comes from the localized Goods Received Note string; the three
            // other ReportInfo values are empty here, while the batch paths pass right codes
            // instead.
            ReportInfo info = new ReportInfo(Localizer.GetString(GoodsReceivedNoteString.GoodsReceivedNote, ""),
                "",
                "",
                "");
            info.DocType = "GR";

            // The data source is the single-document layout, so the export uses the same tables as
            // preview and print.
            ReportTool.ExportReportByName(reportName, GetReportDataSource(docKey), myDBSetting,
                GetBasicReportOption(), info, fileName, exportFormat);
        }

        /// <summary>
        /// Resolves a document number to its DocKey and exports through the key overload; an
        /// unknown number does nothing, and if several rows match only the first is used.
        /// </summary>
        public void ExportByReportName(string docNo, string fileName, CYDETOR.TelroNex.Report.ExportFormat exportFormat, string reportName)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM GR WHERE DocNo = ?",
                false, docNo); 

            if (dt != null && dt.Rows.Count > 0)
            {
                ExportByReportName(Convert.ToInt64(dt.Rows[0][0]), fileName, exportFormat, reportName);
            }

        }
        #endregion

        /// <summary>
        /// Attached to ReportInfo by BatchPreview and run when printing from the preview; it
        /// returns false at the first already printed document for which the printed-print right is
        /// refused, which cancels the print.
        /// </summary>
        private bool CheckBeforePrint(ReportInfo reportInfo)
        {
            // The check is skipped, and printing allowed, when checking is off, the Tag holds
            // nothing, or the printed-document option is disabled.
            if (myEnableChecking && reportInfo.Tag != null
                && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                // Tag is set to the previewed key array by BatchPreview, so the keys here are the
                // documents in the preview.
                long[] docKeys = reportInfo.Tag as long[];
                foreach (long docKey in docKeys)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PRINT", null,
                            Localizer.GetString(InvoicingStringId.CertainDocInvoicingPurchaseGRPrintPrintedDocWarning, docNo)))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Export counterpart of CheckBeforePrint: same conditions and loop, but it asks for the
        /// printed-export right and shows the export warning.
        /// </summary>
        private bool CheckBeforeExport(ReportInfo reportInfo)
        {
            if (myEnableChecking && reportInfo.Tag != null
                && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
            {
                long[] docKeys = reportInfo.Tag as long[];
                foreach (long docKey in docKeys)
                {
                    if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0)
                    {
                        string docNo = GetDocumentNo(docKey);
                        if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_EXPORT", null,
                            Localizer.GetString(InvoicingStringId.CertainDocInvoicingPurchaseGRExportPrintedDocWarning, docNo)))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        #region BatchPreview

        /// <summary>
        /// Previews several documents as one per-document report, after the preview right and, per
        /// printed document, the printed-preview right; any refusal ends the method without showing
        /// anything.
        /// </summary>
        public void BatchPreview(long[] docKeys, bool useDefaultReport, bool showModal)
        {
            if (myEnableChecking)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PREVIEW", true))
                {
                    return;
                }
                // Every key is checked before any data is loaded, so one refused printed document
                // stops the whole batch.
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PREVIEW",
                                Localizer.GetString(InvoicingStringId.CertainDocInvoicingPurchaseGRPreviewPrintedDocWarning, docNo)))
                            {
                                return;
                            }
                        }
                    }
                }
            }

            // Null criteria goes to the multi-document loader, giving rows without sorting or
            // grouping columns in the per-document layout.
            object data = GetReportDataSource(docKeys, null);

            ReportInfo info = new ReportInfo(Localizer.GetString(GoodsReceivedNoteString.BatchPrintGoodsReceivedNote),
                "INV_PURCHASE_GR_DOC_REPORT_PRINT",
                "INV_PURCHASE_GR_DOC_REPORT_EXPORT",
                "");
            // The GR table name tells the report tool where print counts belong, and the print
            // count is what the printed-document checks read next time.
            info.UpdatePrintCountTableName = "GR";
            // Tag carries the keys to CheckBeforePrint and CheckBeforeExport, which run when the
            // user prints or exports from the preview window.
            info.Tag = docKeys;
            info.CheckBeforePrintEvent += new CheckBeforeEventHandler(CheckBeforePrint);
            info.CheckBeforeExportEvent += new CheckBeforeEventHandler(CheckBeforeExport);

            ReportTool.PreviewReport(DocumentStyleReportType, data,
                myDBSetting, useDefaultReport, showModal, GetBasicReportOption(), info);
        }

        /// <summary>
        /// Resolves document numbers to keys in one query and previews them; numbers with no GR row
        /// are dropped, and if none match nothing is shown.
        /// </summary>
        public void BatchPreview(string[] docNos, bool useDefaultReport, bool showModal)
        {
            // The numbers are joined into one parameter by StringHelper.ToList2String and used
            // with List2 in the IN clause.
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM GR WHERE DocNo IN (SELECT * FROM List2(?))",
                false, StringHelper.ToList2String(docNos));

            if (dt != null && dt.Rows.Count > 0)
            {
                long[] docKeys = new long[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(dt.Rows[i][0]);
                }
                BatchPreview(docKeys, useDefaultReport, showModal);
            }
        }

        #endregion

        #region BatchPrint

        /// <summary>
        /// Prints several documents directly, with the same right checks as BatchPreview but using
        /// the print and printed-print rights.
        /// </summary>
        public void BatchPrint(long[] docKeys, bool useDefaultReport)
        {
            // Unlike the preview path, all checks are skipped when the user has no AccessRight
            // object or the general system option policy is null.
            if (myEnableChecking && myUserAuthentication.AccessRight != null && SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy != null)
            {
                if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_DOC_REPORT_PRINT", true))
                {
                    return;
                }
                if (SystemOptionPolicy.GetOrCreate(myDBSetting).GeneralSystemOptionPolicy.EnablePrintedDocumentAccessRight)
                {
                    foreach (long docKey in docKeys)
                    {
                        if (DocumentHelper.GetDocumentPrintCount(myDBSetting, "GR", docKey) > 0)
                        {
                            string docNo = GetDocumentNo(docKey);
                            if (!myUserAuthentication.AccessRight.IsAccessible("INV_PURCHASE_GR_PRINTED_PRINT",
                                Localizer.GetString(InvoicingStringId.CertainDocInvoicingPurchaseGRPrintPrintedDocWarning, docNo)))
                            {
                                return;
                            }
                        }
                    }
                }
            }

            // Same data source as BatchPreview; no Tag or check events are attached because the
            // checks above run before printing starts.
            object data = GetReportDataSource(docKeys, null);

            ReportInfo info = new ReportInfo(Localizer.GetString(GoodsReceivedNoteString.BatchPrintGoodsReceivedNote),
            "INV_PURCHASE_GR_DOC_REPORT_PRINT",
            "INV_PURCHASE_GR_DOC_REPORT_EXPORT",
            "");
            info.UpdatePrintCountTableName = "GR";

            ReportTool.PrintReport(DocumentStyleReportType, data,
                myDBSetting, useDefaultReport, GetBasicReportOption(), info);
        }

        /// <summary>
        /// Number-based overload of BatchPrint: same lookup as the number-based BatchPreview, then
        /// prints the keys found.
        /// </summary>
        public void BatchPrint(string[] docNos, bool useDefaultReport)
        {
            DataTable dt = myDBSetting.GetDataTable("SELECT DocKey FROM GR WHERE DocNo IN (SELECT * FROM List2(?))",
                false, StringHelper.ToList2String(docNos));

            if (dt != null && dt.Rows.Count > 0)
            {
                long[] docKeys = new long[dt.Rows.Count];
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    docKeys[i] = Convert.ToInt64(dt.Rows[i][0]);
                }
                BatchPrint(docKeys, useDefaultReport);
            }
        }
        #endregion

        #region SQL Server
            /// <summary>
            /// SQL Server version that supplies the queries for loading report data, looking up
            /// document numbers and filling search grids.
            /// </summary>
            public class GoodsReceivedNoteListingReportSQL : GoodsReceivedNoteListingReport
            {
                internal GoodsReceivedNoteListingReportSQL(DBSetting dbSetting)
                    : base(dbSetting)
                {
                }


                /// <summary>
                /// Runs the basic search: builds a select of the requested columns, adds the
                /// criteria, agent and per-user filters, then fills resultDataTable and restores
                /// ticked rows when results are kept.
                /// </summary>
                internal override void DocumentListingBasicSearch(GoodsReceivedNoteReportingCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
                {
                    // A creditor type or area filter other than All needs the extra join that
                    // BuildPurchaseSQLFromCommaSeparatedString adds when this flag is true.
                    bool requireJoinWithDetail = false;

                    if (criteria.CreditorTypeFilter.Type != FilterType.All ||
                        criteria.AreaFilter.Type != FilterType.All)
                    {
                        requireJoinWithDetail = true;
                    }

                    string sql = ((InvoicingCommonCommand)GoodsReceivedNoteCommand.Create(myDBSetting)).
                        BuildPurchaseSQLFromCommaSeparatedString(columnName, requireJoinWithDetail);

                    using (SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString))
                    {
                        try
                        {
                            SqlCommand cmd = new SqlCommand();
                            cmd.Connection = connection;

                            // The criteria conditions and their parameters are written onto this
                            // command, so it is the same command the adapter runs later.
                            string cmdWhereSQL = GetWhereSQL(criteria, cmd);

                            // The empty case still gets a WHERE (1=1), so the agent and user
                            // filters below can always be appended with AND.
                            if (cmdWhereSQL == string.Empty)
                            {
                                sql += " Where (1=1)";
                            }
                            else
                            {
                                sql += string.Format(" WHERE {0}", cmdWhereSQL);
                            }

                            // Agent restrictions for the current user are applied to
                            // GR.PurchaseAgent; an empty result adds nothing.
                            string agentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GR.PurchaseAgent");

                            if (agentSQL != string.Empty)
                            {
                                sql += " AND " + agentSQL;
                            }

                            // An extra per-user condition on GR from SQLHelper, appended only when
                            // it is not empty.
                            string filteredByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GR");
                            if (filteredByUser.Length > 0)
                            {
                                sql += " AND " + filteredByUser;
                            }

                            cmd.CommandText = sql;
                            // The timeout comes from the general search setting rather than the
                            // command default.
                            cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                            SqlDataAdapter da = new SqlDataAdapter(cmd);

                            // When results are not kept the table is emptied; when kept and a tick
                            // column is named, the DocKeys of ticked rows are saved first so they
                            // can be ticked again after the fill.
                            long[] rememberedKeys = null;
                            if (!criteria.KeepSearchResult)
                            {
                                resultDataTable.Clear();
                            }
                            else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                            {
                                // The tick column name is placed into the filter expression as
                                // given, so it must name a boolean column of resultDataTable.
                                DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

                                rememberedKeys = new long[rows.Length];

                                for (int i = 0; i < rows.Length; i++)
                                {
                                    rememberedKeys[i] = Convert.ToInt64(rows[i]["DocKey"]);
                                }
                            }

                            // The connection is opened just before the fill, after the command and
                            // saved keys are ready.
                            connection.Open();
                            da.Fill(resultDataTable);

                            // The DocKey primary key is set after the first fill; with a key in
                            // place, later fills into the same table update rows with matching
                            // DocKey instead of adding copies.
                            if (resultDataTable.PrimaryKey.Length == 0)
                            {
                                resultDataTable.PrimaryKey = new System.Data.DataColumn[] { resultDataTable.Columns["DocKey"] };
                            }

                            // DocumentNo sorts the view by DocNo and Date by DocDate; other
                            // options leave the view's current sort unchanged.
                            if (criteria.SortBy == ListingSortByOption.DocumentNo)
                            {
                                resultDataTable.DefaultView.Sort = "DocNo";
                            }
                            else if (criteria.SortBy == ListingSortByOption.Date)
                            {
                                resultDataTable.DefaultView.Sort = "DocDate";
                            }

                            // Saved keys not returned by this search are skipped; rows found by
                            // key get their tick set again.
                            if (rememberedKeys != null)
                            {
                                foreach (long key in rememberedKeys)
                                {
                                    DataRow row = resultDataTable.Rows.Find(key);
                                    if (row != null)
                                    {
                                        row[checkEditColumnName] = true;
                                    }
                                }
                            }
                        }
                        catch (SqlException ex)
                        {
                            // The error goes to the shared SQL error handler and is then rethrown
                            // with its original stack, so callers still see the failure.
                            CYDETOR.Data.DataError.HandleSqlException(ex);
                            throw;
                        }
                        finally
                        {
                            // The connection is closed whether or not the search failed.
                            connection.Close();
                        }
                    }
                }

                /// <summary>
                /// Advanced search: the criteria SQL filters an inner select of document keys, and
                /// the outer select returns the requested columns for GR rows whose DocKey is in
                /// that set.
                /// </summary>
                internal override void AdvSearch2(GoodsReceivedNoteAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
                {
                    string sql = ((InvoicingCommonCommand)GoodsReceivedNoteCommand.Create(myDBSetting)).
                        BuildPurchaseSQLFromCommaSeparatedString(columnName, false);

                    using (SqlConnection connection = new SqlConnection(myDBSetting.ConnectionString))
                    {
                        try
                        {
                            SqlCommand cmd = new SqlCommand();
                            cmd.Connection = connection;

                            // Both condition builders write their parameters onto the same command
                            // before the SQL text is set.
                            string cmdWhereSQL = criteria.BuildSQL(cmd);
                            string agentSQL = myUserAuthentication.FilterAgent.BuildPurchaseAgentSQL(cmd, "GR.PurchaseAgent");

                            // The inner query joins Creditor, Area and GRDTL so conditions can
                            // refer to creditor, area and detail fields; filtering through
                            // GR.DocKey IN returns each document once even when several detail
                            // lines match. With no conditions the inner query selects every GR
                            // key.
                            if (cmdWhereSQL != string.Empty)
                            {
                                sql += string.Format(" WHERE GR.DocKey in (Select Z.DocKey From GR Z LEFT OUTER JOIN Creditor ON (Z.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN GRDTL B ON (Z.DocKey = B.DocKey) WHERE {1})", columnName, cmdWhereSQL);
                            }
                            else
                            {
                                sql += string.Format(" WHERE GR.DocKey in (Select Z.DocKey From GR Z LEFT OUTER JOIN Creditor ON (Z.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode=Area.AreaCode) LEFT OUTER JOIN GRDTL B ON (Z.DocKey = B.DocKey)) ", columnName);
                            }

                            // The agent and user filters are added with AND after the closing
                            // bracket of the IN clause, so they apply to the outer GR row.
                            if (agentSQL != string.Empty)
                            {
                                sql += " AND " + agentSQL;
                            }

                            string filteredByUser = SQLHelper.BuildFilteredByUserSQL(myDBSetting, "GR");
                            if (filteredByUser.Length > 0)
                            {
                                sql += " AND " + filteredByUser;
                            }

                            cmd.CommandText = sql;
                            cmd.CommandTimeout = GeneralSetting.GetOrCreate(myDBSetting).SearchCommandTimeout;
                            SqlDataAdapter da = new SqlDataAdapter(cmd);

                            // Same keep-results handling as the basic search: clear, or save the
                            // ticked keys, then fill, set the DocKey primary key and tick the
                            // saved rows again; no view sort is applied here.
                            long[] rememberedKeys = null;
                            if (!criteria.KeepSearchResult)
                            {
                                resultDataTable.Clear();
                            }
                            else if (checkEditColumnName.Length > 0 && resultDataTable.Rows.Count > 0)
                            {
                                DataRow[] rows = resultDataTable.Select(string.Format("{0} = true", checkEditColumnName));

                                rememberedKeys = new long[rows.Length];

                                for (int i = 0; i < rows.Length; i++)
                                {
                                    rememberedKeys[i] = Convert.ToInt64(rows[i]["DocKey"]);
                                }
                            }

                            connection.Open();

                            da.Fill(resultDataTable);

                            if (resultDataTable.PrimaryKey.Length == 0)
                            {
                                resultDataTable.PrimaryKey = new System.Data.DataColumn[] { resultDataTable.Columns["DocKey"] };
                            }

                            if (rememberedKeys != null)
                            {
                                foreach (long key in rememberedKeys)
                                {
                                    DataRow row = resultDataTable.Rows.Find(key);
                                    if (row != null)
                                    {
                                        row[checkEditColumnName] = true;
                                    }
                                }
                            }
                        }
                        catch (SqlException ex)
                        {
                            CYDETOR.Data.DataError.HandleSqlException(ex);
                            throw;
                        }
                        finally
                        {
                            connection.Close();
                        }
                    }
                }

                #region GetDocumentNo

                /// <summary>
                /// Returns the DocNo for a key, or an empty string when the query returns nothing.
                /// </summary>
                protected override string GetDocumentNo(long docKey)
                {
                    object result = myDBSetting.ExecuteScalar("SELECT DocNo FROM GR WHERE DocKey=?",
                        docKey);
                    if (result == null)
                    {
                        return "";
                    }
                    else
                    {
                        return result.ToString();
                    }
                }

                #endregion

                #region LoadReportData

                /// <summary>
                /// Designer sample data: the first five documents by DocKey, with their printable
                /// detail and package lines.
                /// </summary>
                protected override DataSet LoadDesignReportData()
                {
                    string sql1 = "SELECT TOP 5 * FROM vGoodsReceivedNote ORDER BY DOCKEY";
                    // Detail rows are joined to ItemPrice on creditor, item and UOM for the
                    // supplier item code and Ref, and to GRDTL for TaxableAmt; the SG_ columns
                    // copy location, project, department, batch and source document fields under
                    // second names.
                    string sql2 = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref,   A.Location AS SG_Location, " +
                                    "A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, " +
                                    "A.FromDocNo AS SG_FromDocNo, D.TaxableAmt  FROM  vGoodsReceivedNoteDetail A " +
                                    "INNER JOIN vGoodsReceivedNote B  ON A.DocKey = B.DocKey " +
                                    "Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND " +
                                    "A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  " +
                                    "Left Outer Join GRDTL D ON A.DtlKey = D.DtlKey " +
                                    "WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vGoodsReceivedNote ORDER BY DOCKEY)) And A.PrintOut = 'T' " +
                                    "ORDER BY A.DocKey, A.Seq";
                    // Only lines with PrintOut = 'T' are loaded, and they are limited to the same
                    // five DocKeys as the master query.
                    string sql3 = " SELECT A.* FROM vGoodsReceivedNoteSubDetail A " +
                                    " WHERE (A.DocKey In (SELECT TOP 5 DocKey FROM vGoodsReceivedNote ORDER BY DOCKEY)) And A.PrintOut = 'T' " +
                                    " ORDER BY A.DocKey, A.Seq";

                    DataSet ds = new DataSet();
                    // Table names and load order must stay Master, Detail, PackageDetail:
                    // PreparingReportDataSet moves the tables by position and then refers to them
                    // by these names.
                    myDBSetting.LoadDataSet(ds, "Master", sql1, false);
                    myDBSetting.LoadDataSet(ds, "Detail", sql2, false);
                    myDBSetting.LoadDataSet(ds, "PackageDetail", sql3, false);

                    return ds;
                }

                protected override DataSet LoadReportData(long docKey)
                {
                    string sql1 = "SELECT * FROM vGoodsReceivedNote WHERE DocKey=@DocKey";
                    // Detail lines are ordered by Seq only since they all belong to one document;
                    // like the designer query, this one adds TaxableAmt from GRDTL, which the
                    // listing query does not.
                    string sql2 = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref,  A.Location AS SG_Location, " +
                                    "A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, " +
                                    "A.FromDocNo AS SG_FromDocNo, D.TaxableAmt FROM  vGoodsReceivedNoteDetail A  " +
                                    "INNER JOIN vGoodsReceivedNote B  ON A.DocKey = B.DocKey " +
                                    "Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM)  " +
                                    "Left Outer Join GRDTL D ON A.DtlKey = D.DtlKey " +
                                    "WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' " +
                                    "ORDER BY A.Seq";
                    string sql3 = "SELECT A.* " +
                                    "FROM vGoodsReceivedNoteSubDetail A " +
                                    "WHERE (A.DocKey = @DocKey) And A.PrintOut = 'T' " +
                                    "ORDER BY A.Seq";

                    DataSet ds = new DataSet();
                    myDBSetting.LoadDataSet(ds, "Master", sql1, false, new SqlParameter("@DocKey", docKey));
                    myDBSetting.LoadDataSet(ds, "Detail", sql2, false, new SqlParameter("@DocKey", docKey));
                    myDBSetting.LoadDataSet(ds, "PackageDetail", sql3, false, new SqlParameter("@DocKey", docKey));

                    return ds;
                }

                #endregion

                #region LoadDocumentListingReportData

        /// <summary>
        /// Listing designer data: a fixed date sort fragment and creditor code grouping are added
        /// to the top one hundred master rows, with their printable detail and package lines.
        /// </summary>
        protected override DataSet LoadDocumentListingReportDesignerData()
        {
            // SQL Server CONVERT style 112 gives the date as yyyymmdd, so sorting SortID as text
            // follows date order.
            string[] sortBy = new string[] { ",convert(nvarchar(10),vGoodsReceivedNote.DocDate,112) AS SortID " };
            string[] groupByInfo = new string[] { ",vGoodsReceivedNote.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vGoodsReceivedNote.CreditorCode AS GroupIDDisplay, vGoodsReceivedNote.CreditorName AS GroupIDDescription " };

            // Placeholder 0 takes the sort fragment and 1 the grouping fragment; each fragment
            // starts with a comma so it follows the * column list.
            string sql1 = "SELECT TOP 100 * {0} {1} FROM vGoodsReceivedNote";

            string temp = string.Format(sql1, sortBy[0], groupByInfo[0]);
            string sql2 = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref  FROM  vGoodsReceivedNoteDetail A " +
                            "INNER JOIN vGoodsReceivedNote B " +
                            " ON A.DocKey = B.DocKey Left Outer Join ItemPrice C " +
                            " ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                            " WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM vGoodsReceivedNote) AND A.PrintOut = 'T' " +
                            "ORDER BY A.DocKey, A.Seq";
            // The PackageDetail table is loaded here too, though the listing preparation only
            // moves Master and Detail.
            string sql3 = "SELECT * FROM vGoodsReceivedNoteSubDetail WHERE DocKey IN (SELECT TOP 100 DocKey FROM vGoodsReceivedNote) AND PrintOut = 'T' ORDER BY DocKey, Seq";

            DataSet data = new DataSet();
            myDBSetting.LoadDataSet(data, "Master", temp, false);
            myDBSetting.LoadDataSet(data, "Detail", sql2, false);
            myDBSetting.LoadDataSet(data, "PackageDetail", sql3, false);
            return data;
        }

        /// <summary>
        /// Loads the listed documents and adds a SortID column and the four GroupID columns picked
        /// from the criteria's sort and group options.
        /// </summary>
        protected override DataSet LoadDocumentListingReportData(long[] docKeys, GoodsReceivedNoteReportingCriteria criteria)
                {
                    // Defaults are empty fragments, so with null criteria, or an option not
                    // matched below, the master query gets no SortID or GroupID columns; only the
                    // first element of each array is used.
                    string[] sortBy = new string[] { "", "" };
                    string[] groupByInfo = new string[] { "", "" };

                    // Sorting by document number uses DocNo as SortID; sorting by date uses the
                    // yyyymmdd text from style 112.
                    if (criteria != null)
                    {
                        if (criteria.SortBy == ListingSortByOption.DocumentNo)
                        {
                            sortBy = new string[] { ",vGoodsReceivedNote.DocNo AS SortID" };
                        }
                        else if (criteria.SortBy == ListingSortByOption.Date)
                        {
                            sortBy = new string[] { ",convert(nvarchar(10),vGoodsReceivedNote.DocDate,112) AS SortID " };
                        }

                        // Each grouping choice supplies GroupID (the value grouped on),
                        // GroupIDName (a fixed label), GroupIDDisplay and GroupIDDescription; None
                        // gives empty strings so the columns still exist.
                        if (criteria.GroupBy == ListingGroupByOption.None)
                        {
                            groupByInfo = new string[] { ",'' AS GroupID, '' AS GroupIDName, '' AS GroupIDDisplay, '' AS GroupIDDescription " };
                        }
                        else if (criteria.GroupBy == ListingGroupByOption.CreditorCode)
                        {
                            groupByInfo = new string[] { ",vGoodsReceivedNote.CreditorCode AS GroupID, 'Creditor Code' AS GroupIDName, vGoodsReceivedNote.CreditorCode AS GroupIDDisplay, vGoodsReceivedNote.CreditorName AS GroupIDDescription " };
                        }
                        else if (criteria.GroupBy == ListingGroupByOption.CreditorType)
                        {
                            groupByInfo = new string[] { ",vGoodsReceivedNote.CreditorType AS GroupID, 'Creditor Type' AS GroupIDName, vGoodsReceivedNote.CreditorType AS GroupIDDisplay, vGoodsReceivedNote.CreditorTypeDescription AS GroupIDDescription " };
                        }
                        else if (criteria.GroupBy == ListingGroupByOption.Agent)
                        {
                            groupByInfo = new string[] { ",vGoodsReceivedNote.PurchaseAgent AS GroupID, 'Purchase Agent' AS GroupIDName, vGoodsReceivedNote.PurchaseAgent AS GroupIDDisplay, vGoodsReceivedNote.PurchaseAgentDescription AS GroupIDDescription " };
                        }
                        else if (criteria.GroupBy == ListingGroupByOption.Currency)
                        {
                            groupByInfo = new string[] { ",vGoodsReceivedNote.CurrencyCode AS GroupID, 'Currency Code' AS GroupIDName, vGoodsReceivedNote.CurrencyCode AS GroupIDDisplay, vGoodsReceivedNote.CurrencyWord AS GroupIDDescription " };
                        }
                        else if (criteria.GroupBy == ListingGroupByOption.Area)
                        {
                            groupByInfo = new string[] { ",vGoodsReceivedNote.CreditorAreaCode AS GroupID, 'Area Code' AS GroupIDName, vGoodsReceivedNote.CreditorAreaCode AS GroupIDDisplay, vGoodsReceivedNote.CreditorAreaDescription AS GroupIDDescription " };
                        }
                        else if (criteria.GroupBy == ListingGroupByOption.PurchaseLocation)
                        {
                            groupByInfo = new string[] { ",vGoodsReceivedNote.PurchaseLocation AS GroupID, 'Purchase Location' AS GroupIDName, vGoodsReceivedNote.PurchaseLocation AS GroupIDDisplay, vGoodsReceivedNote.PurchaseLocation AS GroupIDDescription " };
                        }
                        else if (criteria.GroupBy == ListingGroupByOption.Date)
                        {
                            // Date grouping: style 23 gives yyyy-mm-dd, with the dashes replaced
                            // to make yyyy/mm/dd for GroupID; style 103 gives dd/mm/yyyy, with the
                            // slashes removed to make ddmmyyyy for display, and the description
                            // keeps the slashed form.
                            groupByInfo = new string[] { ",replace(convert(nvarchar(10),vGoodsReceivedNote.DocDate,23),'-','/') AS GroupID, 'Date' AS GroupIDName, replace(convert(nvarchar(10),vGoodsReceivedNote.DocDate,103) , '/', '') AS GroupIDDisplay, 'Group By ' + convert(nvarchar(10),vGoodsReceivedNote.DocDate,103) As GroupIDDescription " };
                        }
                        else if (criteria.GroupBy == ListingGroupByOption.Month)
                        {
                            // Month grouping: cutting style 112 to six characters keeps yyyymm as
                            // GroupID, while the display is the month name followed by the year.
                            groupByInfo = new string[] { ",convert(nvarchar(6),vGoodsReceivedNote.DocDate,112) AS GroupID, 'Month' AS GroupIDName, DateName(mm,vGoodsReceivedNote.DocDate) + ' '+ cast(year(vGoodsReceivedNote.DocDate) as varchar(4)) AS GroupIDDisplay, 'Group By ' + DateName(mm,vGoodsReceivedNote.DocDate) + ' '+ cast(year(vGoodsReceivedNote.DocDate) as varchar(4)) AS GroupIDDescription " };
                        }
                        else if (criteria.GroupBy == ListingGroupByOption.Year)
                        {
                            // Year grouping: cutting style 112 to four characters leaves yyyy for
                            // the ID, the display and the description.
                            groupByInfo = new string[] { ",convert(nvarchar(4),vGoodsReceivedNote.DocDate,112) AS GroupID, 'Year' AS GroupIDName, convert(nvarchar(4),vGoodsReceivedNote.DocDate,112) AS GroupIDDisplay, 'Group By ' + convert(nvarchar(4),vGoodsReceivedNote.DocDate,112) AS GroupIDDescription " };
                        }
                    }

                    // All three queries read the key list from one @DocKeyList parameter used with
                    // LIST; detail lines are ordered by document then Seq, package lines by Seq
                    // only.
                    string sql1 = "SELECT * {0} {1} FROM vGoodsReceivedNote " +
                                    "WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList))";
                    string temp = string.Format(sql1, sortBy[0], groupByInfo[0]);
                    string sql2 = " SELECT A.*, C.SuppCustItemCode as SupplierItemCode, C.Ref,  A.Location AS SG_Location, " +
                                    "A.ProjNo AS SG_ProjNo, A.DeptNo AS SG_DeptNo,  A.BatchNo AS SG_BatchNo, " +
                                    "A.FromDocNo AS SG_FromDocNo  FROM  vGoodsReceivedNoteDetail A " +
                                    "INNER JOIN vGoodsReceivedNote B  ON A.DocKey = B.DocKey " +
                                    "Left Outer Join ItemPrice C  ON (B.CreditorCode = C.AccNo AND A.ItemCode = C.ItemCode AND A.UOM = C.UOM) " +
                                    "WHERE A.DocKey IN (SELECT * FROM LIST(@DocKeyList)) And A.PrintOut = 'T' " +
                                    "ORDER BY A.DocKey, A.Seq";
                    string sql3 = "SELECT * FROM vGoodsReceivedNoteSubDetail " +
                                    "WHERE DocKey IN (SELECT * FROM LIST(@DocKeyList)) AND PrintOut = 'T' " +
                                    "ORDER BY Seq";

                    // The key array is turned into a single string by
                    // StringHelper.IListToCommaString, and each query gets its own SqlParameter
                    // built from the same string.
                    string dockeyList = StringHelper.IListToCommaString(docKeys);

                    DataSet data = new DataSet();
                    myDBSetting.LoadDataSet(data, "Master", temp, false, new SqlParameter("@DocKeyList", dockeyList));
                    myDBSetting.LoadDataSet(data, "Detail", sql2, false, new SqlParameter("@DocKeyList", dockeyList));
                    myDBSetting.LoadDataSet(data, "PackageDetail", sql3, false, new SqlParameter("@DocKeyList", dockeyList));

                    return data;
                }

                #endregion
            
            /// <summary>
            /// Builds the WHERE text for the basic search from the criteria's search conditions and
            /// the cancelled option, adding parameters to cmd; it returns an empty string when
            /// neither adds anything.
            /// </summary>
            protected string GetWhereSQL(GoodsReceivedNoteReportingCriteria reportingCriteria, SqlCommand cmd)
            {
                string cmdWhereSQL = "";
                // The search criteria write their parameters onto cmd, so the returned text is
                // only valid with this same command.
                string searchCriteriaWhereSQL = reportingCriteria.GetSearchCriteria().BuildSQL(cmd);
                if (searchCriteriaWhereSQL.Length > 0)
                {
                    cmdWhereSQL = searchCriteriaWhereSQL;
                }

                // Cancelled adds GR.Cancelled = 'T' and UnCancelled adds 'F', joined with And when
                // conditions exist; for example, condition X with Cancelled gives "X And
                // GR.Cancelled = 'T' ". All adds nothing.
                if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.Cancelled)
                {
                    if (cmdWhereSQL.Length > 0)
                    {
                        cmdWhereSQL += " And GR.Cancelled = 'T' ";
                    }
                    else
                    {
                        cmdWhereSQL = " GR.Cancelled = 'T' ";
                    }
                }
                else if (reportingCriteria.IsPrintCancelled == CancelledDocumentOption.UnCancelled)
                {
                    if (cmdWhereSQL.Length > 0)
                    {
                        cmdWhereSQL += " And GR.Cancelled = 'F' ";
                    }
                    else
                    {
                        cmdWhereSQL = " GR.Cancelled = 'F' ";
                    }
                }

                // The caller turns an empty result into WHERE (1=1), and any other result into
                // WHERE followed by this text.
                return cmdWhereSQL;
            }
          }
            #endregion
    }
}
