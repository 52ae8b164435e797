/*
 * Builds the data sets behind AP credit note reports: single-document prints, listing reports, and
 * sample data for the report designer. Create returns the SQL-server subclass and binds it to a
 * DBSetting. The load and search methods in this base return null or do nothing, so real data
 * arrives only through overrides. Each public getter loads a raw DataSet, then one of the two
 * Preparing methods moves its tables, by position, into a DocumentReportDataSet. That method also
 * fills a knock-off table row by row through GetAPCNKnockOffData and links every table to the
 * master on DocKey. Report options are loaded from a per-user setting file when an instance is
 * built and written back by SaveReportOption.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Report;
using CYDETOR.TelroNex.SearchFilter;

#endregion

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public class APCreditNoteReportCommand
    {

        #region Constants

        public const string DocumentStyleReportType = "AP Credit Note Document";
        public const string ListingStyleReportType = "AP Credit Note Listing";
        /// <summary>
        /// {0} and {1} are spliced in right after SELECT *, so they can only add extra select-list
        /// items; {2} receives the doc key string passed to GetDocumentListingReportDataSource.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * {0} {1} FROM vAPCreditNote WHERE DocKey IN (SELECT * FROM LIST('{2}')) ";
        protected const string LoadDocumentListingReportDetailDataSQL = "SELECT * FROM vAPCreditNoteDetail LEFT OUTER JOIN vTaxType on vTaxType.TaxType = vAPCreditNoteDetail.TaxType WHERE DocKey IN (SELECT * FROM LIST('{0}')) ORDER BY Seq";
        /// <summary>
        /// Designer variant: it takes no keys and caps the sample at the first 100 credit notes by
        /// DocKey.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * {0} {1} FROM vAPCreditNote ORDER BY DocKey";
        /// <summary>
        /// Selects detail lines for the same 100 DocKeys as the master query, ordered by DocKey
        /// then Seq so each note's lines stay together.
        /// </summary>
        protected const string LoadDesignDocumentListingReportDetailDataSQL = "SELECT * FROM vAPCreditNoteDetail LEFT OUTER JOIN vTaxType on vTaxType.TaxType = vAPCreditNoteDetail.TaxType WHERE DocKey IN (SELECT TOP 100 DocKey FROM vAPCreditNote ORDER BY DocKey) ORDER BY DocKey, Seq";

        /// <summary>
        /// {0} is the column list and {1} the whole WHERE condition; creditor and area are
        /// outer-joined, so notes with no matching creditor or area still appear.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = " SELECT {0} FROM APCN LEFT OUTER JOIN Creditor ON (APCN.CreditorCode=Creditor.AccNo) LEFT OUTER JOIN Area ON (Creditor.AreaCode = Area.AreaCode) WHERE {1}";

        protected static string myColumnName;
        /// <summary>
        /// These names are looked up by string in the prepared data set, so loaded tables must
        /// carry them or the relation steps get a null table.
        /// </summary>
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";
        protected const string GLDetailTableName = "GLDetail";
        protected const string GLSummaryTableName = "GLSummary";
        protected const string APCNKnockOffTableName = "APCNKnockOff";
        
        #endregion

        /// <summary>
        /// Starts as an empty criteria object and is replaced by whatever each listing getter
        /// receives, including null.
        /// </summary>
        protected APCreditNoteReportingCriteria myCriteria = new APCreditNoteReportingCriteria();
        protected DBSetting myDBSetting;
        protected Form myInvokeFormOwner;
        protected System.Data.SqlClient.SqlDataAdapter sqlDataAdapter1;
        protected System.Data.SqlClient.SqlDataAdapter sqlDataAdapter2;
        BasicReportOption myReportOption;
        protected DataTable myDocumentListingDataTable;

        /// <summary>
        /// Internal, so outside code obtains instances through Create, which sets myDBSetting only
        /// after this runs; the constructor must not touch the database setting.
        /// </summary>
        internal APCreditNoteReportCommand()
        {
            myInvokeFormOwner = null;
            // Any failure while reading the saved option is swallowed, and a stored object that is
            // not a BasicReportOption becomes null through 'as'; both cases fall through to a
            // fresh default below.
            try
            {
                myReportOption = PersistenceUtil.LoadUserSetting(
                    "APCreditNoteReportOption.setting")
                    as BasicReportOption;
            }
            catch
            {
            }

            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Only DBServerType.SQL is accepted and yields the SQL subclass; any other server type
        /// throws an ArgumentException with a localized message naming that type.
        /// </summary>
        public static APCreditNoteReportCommand Create(DBSetting dbSetting)
        {
            APCreditNoteReportCommand result;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                result = new APCreditNoteReportCommandSQL();
            }
            else
            {
                throw new ArgumentException(
                        Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
            }

            result.myDBSetting = dbSetting;
            return result;
        }

        /// <summary>
        /// Writes to the same setting file name the constructor reads, so edits made through
        /// ReportOption carry over to the next instance.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption,
                "APCreditNoteReportOption.setting");
        }

        public BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public virtual void DocumentListingBasicSearch(APCreditNoteReportingCriteria criteria
            , string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void AdvanceSearch(APCreditNoteAdvanceCriteria criteria
            , string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        protected virtual DataSet LoadDesignerReportData()
        {
            return null;
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Consumes dsReportData by position: table 0 must be the master, and the next two, if
        /// present, are taken as detail and GL detail. Each table is removed from the source before
        /// being added, because a DataTable can belong to only one DataSet at a time. The source
        /// set is left without the moved tables.
        /// </summary>
        DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting,
                "AP Credit Note", "AP Credit Note Master", "AP Credit Note Detail");

            DataTable masterDataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterDataTable);
            reportDataSet.Tables.Add(masterDataTable);

            #region AdHoc relationship, Detail-GLDetail

            DataTable detailDataTable = null;
            // Detail is optional here; if absent, detailDataTable stays null and the knock-off
            // lookup below uses an empty row array.
            if (dsReportData.Tables.Count > 0)
            {
                detailDataTable = dsReportData.Tables[0];
                dsReportData.Tables.Remove(detailDataTable);
                reportDataSet.Tables.Add(detailDataTable);
            }

            #endregion

            if (dsReportData.Tables.Count > 0)
            {
                DataTable GLDetailDataTable = dsReportData.Tables[0];
                dsReportData.Tables.Remove(GLDetailDataTable);
                reportDataSet.Tables.Add(GLDetailDataTable);
            }

            #region AdHoc relationship, Master-APCNKnockOff

          
            // Built here rather than loaded, and filled below by GetAPCNKnockOffData. KnockOffKey
            // auto-increments from 0, giving each appended row its own key whichever query
            // produced it.
            DataTable APCNKnockOffDataTable = new DataTable(APCNKnockOffTableName);
            DataColumn autoIncrementColumn = new DataColumn("KnockOffKey", Type.GetType("System.Int64"));
            autoIncrementColumn.AutoIncrement = true;
            autoIncrementColumn.AutoIncrementSeed = 0;
            APCNKnockOffDataTable.Columns.Add(autoIncrementColumn);
            APCNKnockOffDataTable.Columns.Add(new DataColumn("DTLKey", Type.GetType("System.Int64")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("DocType", Type.GetType("System.String")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("DocKey", Type.GetType("System.Int64")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("DocNo", Type.GetType("System.String")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("SupplierDocNo", Type.GetType("System.String")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("DocDate", Type.GetType("System.DateTime")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("OrgAmount", Type.GetType("System.Decimal")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("PaidAmount", Type.GetType("System.Decimal")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("KnockOffDate", Type.GetType("System.DateTime")));

            #endregion

            // Tables[0] is the master at this point, since it was the first table added; the
            // helper is given NetTotal as the amount to work from.
            Currency.Create(myDBSetting).AddColumnsToFillNumberWording(reportDataSet.Tables[0], "NetTotal");
            
            foreach (DataRow row in masterDataTable.Rows)
            {
                // Stays -1 when the credit note has no detail rows, and that value is passed on as
                // the DtlKey for its knock-off rows.
                long dtlKey = -1;

                #region Get DtlKey
           
                long docKey = CYDETOR.Data.Convert.ToDBInt64(row["DocKey"]);

                // The filter is built by concatenation, e.g. docKey 42 gives "DocKey = 42"; only
                // the first matching detail row's DtlKey is used.
                DataRow[] foundRows = detailDataTable == null ? new DataRow[0]
                    : detailDataTable.Select("DocKey = " + docKey, "", DataViewRowState.CurrentRows);
                if (foundRows.Length > 0)
                {
                    dtlKey = CYDETOR.Data.Convert.ToInt64(foundRows[0]["DtlKey"]);
                }

                #endregion

                // {0} is a placeholder for the DtlKey column value; @DocKey and @KnockOffDocType
                // are parameters the override must bind. This query joins knock-offs to AP
                // invoices, while the next one joins them to APDN.
                string preSelectSqlCmd = @" Select {0} As DtlKey, A.DocKey, A.KnockOffDocType As DocType, A.KnockOffDocKey, "
                    + @" B.DocNo, B.SupplierInvoiceNo AS SupplierDocNo, B.DocDate, B.NetTotal As OrgAmount, B.Outstanding, A.Amount As PaidAmount, A.GainLossDate AS KnockOffDate "
                    + @" From APCNKnockOff A, APInvoice B Where A.DocKey = @DocKey AND "
                    + @" A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = B.DocKey ";

                string preSelectSqlCmdCNDN = @" Select {0} As DtlKey, A.DocKey, A.KnockOffDocType As DocType, A.KnockOffDocKey, "
                    + @" B.DocNo, B.SupplierDNNo AS SupplierDocNo, B.DocDate, B.NetTotal As OrgAmount, B.Outstanding, A.Amount As PaidAmount, A.GainLossDate AS KnockOffDate "
                    + @" From APCNKnockOff A, APDN B Where A.DocKey = @DocKey AND "
                    + @" A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = B.DocKey ";


                // Both calls append into the same table, so a note's knock-offs against both
                // document types end up together under one DocKey.
                GetAPCNKnockOffData(preSelectSqlCmd, "PB", docKey, dtlKey, APCNKnockOffDataTable);
                GetAPCNKnockOffData(preSelectSqlCmdCNDN, "PD", docKey, dtlKey, APCNKnockOffDataTable);
            }

            reportDataSet.Tables.Add(APCNKnockOffDataTable);

            CommonFunction.AddTaxDescription(myDBSetting,
                reportDataSet.Tables[MasterTableName],
                reportDataSet.Tables[DetailTableName]);

            // createConstraints is false on every relation here, so no unique or foreign key
            // constraints are added, and duplicate or orphan keys do not throw.
            if (reportDataSet.Tables.IndexOf(DetailTableName) >= 0)
            {
                DataRelation headerDetailRelation = new DataRelation("MasterDetailRelation",
                        reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                        reportDataSet.Tables[DetailTableName].Columns["DocKey"], false);
                reportDataSet.Relations.Add(headerDetailRelation);
            }

            // Links GL entries by their SourceKey to the master DocKey; the relation is named
            // after the GL table.
            if (reportDataSet.Tables.IndexOf(GLDetailTableName) >= 0)
            {
                DataRelation masterGLDetailRelation = new DataRelation(GLDetailTableName,
                        reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                        reportDataSet.Tables[GLDetailTableName].Columns["SourceKey"], false);
                reportDataSet.Relations.Add(masterGLDetailRelation);
            }

            // The knock-off table was added unconditionally above, so this check always passes in
            // this method.
            if (reportDataSet.Tables.IndexOf(APCNKnockOffTableName) >= 0)
            {
                DataRelation masterTableRelation = new DataRelation("APCN_APCNKnockOffRelation",
                        reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                        reportDataSet.Tables[APCNKnockOffTableName].Columns["DocKey"], false);
                reportDataSet.Relations.Add(masterTableRelation);
            }

            // Computed from the master and detail tables now in reportDataSet; the result is added
            // only if no TaxSummary table exists yet.
            DataTable taxSummaryDataTable = CommonFunction.CalculateTaxSummary(myDBSetting,
                 reportDataSet.Tables[MasterTableName], reportDataSet.Tables[DetailTableName],
                 TaxSummaryCallerType.ARAP);

            if (!reportDataSet.Tables.Contains("TaxSummary"))
            {
                reportDataSet.Tables.Add(taxSummaryDataTable);
            }
            // Added without a guard, because the preceding step ensures a TaxSummary table is
            // present either way.
            DataRelation taxSummaryRelation = new DataRelation("APCreditNoteTaxSummaryRelation",
                reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                reportDataSet.Tables["TaxSummary"].Columns["DocKey"], false);
            reportDataSet.Relations.Add(taxSummaryRelation);

            // Runs last, after all report-specific tables and relations are in place.
            reportDataSet.AddDefaultTables();

            return reportDataSet;
        }

        /// <summary>
        /// Designer path: sample data from LoadDesignerReportData, shaped the same way as a single
        /// printed document.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDesignerReportData();
            return PreparingReportDataSet(dsReportData);
        }

        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = LoadReportData(docKey);
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// Uses the listing loader but the single-document shaping, so the multi-key data gets
        /// master, detail and knock-off tables without the listing option tables.
        /// </summary>
        public object GetReportDataSource(string dockeys, APCreditNoteReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportData(dockeys, criteria);
            return PreparingReportDataSet(dsReportData);
        }

        public void PrintReport(SearchCriteria criteria)
        {
        }

        /// <summary>
        /// No-op in this base. Overrides receive the command text with its {0} DtlKey placeholder,
        /// the knock-off type code, the credit note's DocKey and the DtlKey (possibly -1), and
        /// append rows to table.
        /// </summary>
        protected virtual void GetAPCNKnockOffData(string sqlCmdText, string knockOffDocType, long dockey, long dtlKey
            , DataTable table)
        {
        }

        /// <summary>
        /// Stricter than PreparingReportDataSet: dsReportData must hold at least four tables in the
        /// order master, detail, GL detail and report option. There is no count check, so a missing
        /// table makes Tables[0] throw. dataName becomes the report data name.
        /// </summary>
        DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData
            , APCreditNoteReportingCriteria criteria, string dataName)
        {
            DocumentReportDataSet reportDataSet = new DocumentReportDataSet(myDBSetting,
                dataName, "AP Credit Note Master", "AP Credit Note Detail");

            DataTable masterDataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterDataTable);
            reportDataSet.Tables.Add(masterDataTable);

            #region AdHoc relationship, Detail-GLDetail

            DataTable detailDataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailDataTable);
            reportDataSet.Tables.Add(detailDataTable);

            #endregion

            DataTable gLDetailDataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(gLDetailDataTable);
            reportDataSet.Tables.Add(gLDetailDataTable);

            DataTable reportOptionDataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(reportOptionDataTable);
            reportDataSet.Tables.Add(reportOptionDataTable);

            #region Report Criteria DataTable
            // A separate criteria table built from the argument, named "Report Option" with a
            // space, distinct from the loaded option table moved just above.
            DataTable reportCriteriaOptionTable = new DataTable("Report Option");
            reportCriteriaOptionTable.Columns.Add("Criteria", typeof(string));
            reportCriteriaOptionTable.Columns.Add("ShowCriteria", typeof(string));
            reportCriteriaOptionTable.Columns.Add("GroupBy", typeof(string));
            reportCriteriaOptionTable.Columns.Add("SortBy", typeof(string));
            reportCriteriaOptionTable.Columns.Add("ShowTransactionDescription", typeof(string));
            reportCriteriaOptionTable.Columns.Add("ShowProject", typeof(string));
            reportCriteriaOptionTable.Columns.Add("ShowDepartment", typeof(string));
            reportCriteriaOptionTable.Columns.Add("FromDate", typeof(DateTime));
            reportCriteriaOptionTable.Columns.Add("ToDate", typeof(DateTime));
            if (criteria != null)
            {
                DataRow newRow = reportCriteriaOptionTable.NewRow();
                string strCriteria = "";
                // Each readable line gets a trailing newline, e.g. entries "A" and "B" give
                // "A\nB\n".
                foreach (string crit in criteria.ReadableTextArray)
                {
                    strCriteria += crit + "\n";
                }
                newRow["Criteria"] = strCriteria;
                newRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                newRow["GroupBy"] = criteria.GroupBy;
                newRow["SortBy"] = criteria.SortBy;
                newRow["ShowTransactionDescription"] = criteria.IsShowTransactionDescription ? "Yes" : "No";
                newRow["ShowProject"] = criteria.IsShowProject ? "Yes" : "No";
                newRow["ShowDepartment"] = criteria.IsShowDepartment ? "Yes" : "No";
                newRow["FromDate"] = criteria.FromDate;
                newRow["ToDate"] = criteria.ToDate;

                reportCriteriaOptionTable.Rows.Add(newRow);
            }
            else
            {
                DataRow newRow = reportCriteriaOptionTable.NewRow();
                newRow["Criteria"] = "Default criteria";
                newRow["ShowCriteria"] = "Yes";
                newRow["GroupBy"] = "Creditor Code";
                newRow["SortBy"] = "Date";
                newRow["ShowTransactionDescription"] = "No";
                newRow["ShowProject"] = "No";
                newRow["ShowDepartment"] = "No";
                reportCriteriaOptionTable.Rows.Add(newRow);
            }
            reportDataSet.Tables.Add(reportCriteriaOptionTable);
            #endregion

            #region AdHoc relationship, Master-APCNKnockOff
            DataTable APCNKnockOffDataTable = new DataTable(APCNKnockOffTableName);
            DataColumn autoIncrementColumn = new DataColumn("KnockOffKey", Type.GetType("System.Int64"));
            autoIncrementColumn.AutoIncrement = true;
            autoIncrementColumn.AutoIncrementSeed = 0;
            APCNKnockOffDataTable.Columns.Add(autoIncrementColumn);
            APCNKnockOffDataTable.Columns.Add(new DataColumn("DTLKey", Type.GetType("System.Int64")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("DocType", Type.GetType("System.String")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("DocKey", Type.GetType("System.Int64")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("DocNo", Type.GetType("System.String")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("SupplierDocNo", Type.GetType("System.String")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("DocDate", Type.GetType("System.DateTime")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("OrgAmount", Type.GetType("System.Decimal")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("PaidAmount", Type.GetType("System.Decimal")));
            APCNKnockOffDataTable.Columns.Add(new DataColumn("KnockOffDate", Type.GetType("System.DateTime")));

            foreach (DataRow row in masterDataTable.Rows)
            {
                long dtlKey = -1;

                #region Get DtlKey

                long docKey = CYDETOR.Data.Convert.ToDBInt64(row["DocKey"]);

                // Unlike the document path, detailDataTable is assumed non-null here, which the
                // four-table precondition guarantees.
                DataRow[] foundRows = detailDataTable.Select("DocKey = " + docKey, "", DataViewRowState.CurrentRows);
                if (foundRows.Length > 0)
                {
                    dtlKey = CYDETOR.Data.Convert.ToInt64(foundRows[0]["DtlKey"]);
                }

                #endregion

                string preSelectSqlCmd = @" Select {0} As DtlKey, A.DocKey, A.KnockOffDocType As DocType, A.KnockOffDocKey, "
                    + @" B.DocNo, B.SupplierInvoiceNo AS SupplierDocNo, B.DocDate, B.NetTotal As OrgAmount, B.Outstanding, A.Amount As PaidAmount, A.GainLossDate AS KnockOffDate "
                    + @" From APCNKnockOff A, APInvoice B Where A.DocKey = @DocKey AND "
                    + @" A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = B.DocKey ";

                string preSelectSqlCmdCNDN = @" Select {0} As DtlKey, A.DocKey, A.KnockOffDocType As DocType, A.KnockOffDocKey, "
                    + @" B.DocNo, B.SupplierDNNo AS SupplierDocNo, B.DocDate, B.NetTotal As OrgAmount, B.Outstanding, A.Amount As PaidAmount, A.GainLossDate AS KnockOffDate "
                    + @" From APCNKnockOff A, APDN B Where A.DocKey = @DocKey AND "
                    + @" A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = B.DocKey ";


                GetAPCNKnockOffData(preSelectSqlCmd, "PB", docKey, dtlKey, APCNKnockOffDataTable);
                GetAPCNKnockOffData(preSelectSqlCmdCNDN, "PD", docKey, dtlKey, APCNKnockOffDataTable);
            }

            reportDataSet.Tables.Add(APCNKnockOffDataTable);

            DataRelation headerDetailRelation = new DataRelation("MasterDetailRelation",
                reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                reportDataSet.Tables[DetailTableName].Columns["DocKey"], false);
            reportDataSet.Relations.Add(headerDetailRelation);

            // "sourceKey" still resolves to a SourceKey column, because DataColumnCollection falls
            // back to a case-insensitive name match.
            DataRelation masterGLDetailRelation = new DataRelation(GLDetailTableName,
                reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                reportDataSet.Tables[GLDetailTableName].Columns["sourceKey"], false);
            reportDataSet.Relations.Add(masterGLDetailRelation);

            DataRelation masterTableRelation = new DataRelation("APCN_APCNKnockOffRelation",
                reportDataSet.Tables[MasterTableName].Columns["DocKey"],
                reportDataSet.Tables[APCNKnockOffTableName].Columns["DocKey"], false);
            reportDataSet.Relations.Add(masterTableRelation);
            #endregion

            reportDataSet.AddDefaultTables();

            return reportDataSet;
        }

        /// <summary>
        /// Stores the criteria, loads the rows for the given keys, and labels the result with
        /// ListingStyleReportType.
        /// </summary>
        public object GetDocumentListingReportDataSource(string docKeys, APCreditNoteReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportData(docKeys, criteria);
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        /// <summary>
        /// Same shaping as the listing report, but with the designer loader's sample rows instead
        /// of chosen keys.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(APCreditNoteReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            return PreparingDocumentListingReportDataSet(dsReportData, criteria, ListingStyleReportType);
        }

        protected virtual DataSet LoadDocumentListingReportData(string docKeys, APCreditNoteReportingCriteria criteria)
        {
            return null;
        }

        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }

        /// <summary>
        /// Static lookup that needs no instance. The ? placeholder is bound to docKey; if no credit
        /// note matches, an empty EmailAndFaxInfo is returned rather than null.
        /// </summary>
        public static EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, CYDETOR.Data.DBSetting dbSetting)
        {
            string sqlCommandText = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress "
                + "From APCN A Left Outer JOIN Creditor B on A.CreditorCode = B.AccNo WHERE A.DocKey = ?";

            DataRow row = dbSetting.GetFirstDataRow(sqlCommandText, docKey);
            if (row == null)
            {
                return new EmailAndFaxInfo();
            }

            EmailAndFaxInfo info = new EmailAndFaxInfo();
            info.Email = row["EmailAddress"].ToString();
            info.FaxNumber = row["Fax1"].ToString();
            info.FaxRecipient = row["Name"].ToString();
            // The subject follows the pattern "<localized document type> <DocNo>, dated <date>,
            // for <Name>", with the date formatted by the general setting for dbSetting.
            info.Subject = string.Format("{0} {1}, dated {2}, for {3}",
                CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString(
                CYDETOR.TelroNex.Document.DocumentType.APCN),
                row["DocNo"].ToString(),
                CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["DocDate"])),
                row["Name"].ToString()
                );

            // Uses the same parts as the subject but no date, and is passed through
            // ConvertToValidFilename before use as the attachment name.
            string pdfPath = string.Format("{0} {1} for {2}",
               CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString(
                CYDETOR.TelroNex.Document.DocumentType.APCN),
                row["DocNo"].ToString(),
                row["Name"].ToString());

            info.AttachmentPdfFilename = CYDETOR.Misc.StringHelper.ConvertToValidFilename(pdfPath);

            return info;
        }

        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);
    }
}
