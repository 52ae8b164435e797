/*
 * Builds the data sets that AR credit note reports print from, in a document style and a listing
 * style. Create returns the SQL-backed subclass. The public GetReport… methods call a virtual
 * loader, then pass its DataSet to a preparing method. That method moves the loaded tables into a
 * DocumentReportDataSet, adds a knock-off table filled per master row through GetARCNKnockOffData,
 * and links everything to the master on DocKey. Report options are read from a per-user setting
 * file on construction and written back by SaveReportOption.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Drawing.Drawing2D;
using System.Windows;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraReports.UI;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using System.IO;


namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public  class ARCreditNoteReportCommand
    {
        public const string DocumentStyleReportType = "AR Credit Note Document";
        public const string ListingStyleReportType  = "AR Credit Note Listing";
        /// <summary>
        /// {0} and {1} take extra column text after the star, and {2} takes the document key list
        /// passed to LIST(...), so only the chosen credit notes are read.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL  = "SELECT * {0} {1} FROM vARCreditNote WHERE DocKey IN (SELECT * FROM LIST('{2}')) ";
        protected const string LoadDocumentListingReportDetailDataSQL = "SELECT * FROM vARCreditNoteDetail LEFT OUTER JOIN vTaxType on vTaxType.TaxType = vARCreditNoteDetail.TaxType WHERE DocKey IN (SELECT * FROM LIST('{0}')) ORDER BY Seq";

        /// <summary>
        /// Designer previews take only the first 100 credit notes by DocKey, so the designer never
        /// loads the whole table.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * {0} {1} FROM vARCreditNote ORDER BY DocKey";
        /// <summary>
        /// The subquery repeats the TOP 100 ordering of the master query, so detail rows match
        /// exactly the previewed masters; they are ordered by DocKey, then Seq.
        /// </summary>
        protected const string LoadDesignDocumentListingReportDetailDataSQL = "SELECT * FROM vARCreditNoteDetail LEFT OUTER JOIN vTaxType on vTaxType.TaxType = vARCreditNoteDetail.TaxType WHERE DocKey IN (SELECT TOP 100 DocKey FROM vARCreditNote ORDER BY DocKey) ORDER BY DocKey, Seq";
        /// <summary>
        /// Replaced by the criteria passed to each GetReportDataSource or listing call, so it holds
        /// the criteria of the most recent request.
        /// </summary>
        protected ARCreditNoteReportingCriteria myCriteria = new ARCreditNoteReportingCriteria();

        #region Report Custom Field




        /// <summary>
        /// {0} is the column list and {1} the WHERE clause; the left join keeps credit notes whose
        /// DebtorCode has no Debtor row.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL = " SELECT {0} "+
                                                                      " FROM ARCN"+
                                                                      " LEFT OUTER JOIN Debtor ON (ARCN.DebtorCode=Debtor.AccNo)"+
                                                                      " WHERE {1}";
        /// <summary>
        /// Static, so one value is shared by every instance of this class and its subclasses.
        /// </summary>
        protected static string myColumnName;
        #endregion

        #region Table Name
        /// <summary>
        /// Both preparing methods look tables up by these names, so a loader must name its first
        /// table "Master" and its detail table "Detail" for the relations and tax steps to find
        /// them.
        /// </summary>
        protected const string MasterTableName = "Master";
        protected const string DetailTableName = "Detail";
        protected const string GLDetailTableName = "GLDetail";
        protected const string GLSummaryTableName = "GLSummary";
        protected const string ARCNKnockOffTableName = "ARCNKnockOff";
        #endregion

        protected DataTable myFullTransferedDatatable;        
        protected DataTable myIpHistDataTable;        
        protected DBSetting myDBSetting;
        protected System.Windows.Forms.Form myInvokeFormOwner;
        protected SqlDataAdapter sqlDataAdapter1 = null;
        protected SqlDataAdapter sqlDataAdapter2 = null;


        private CYDETOR.TelroNex.BasicReportOption myReportOption;

        protected DataTable myDocumentListingDataTable;

        /// <summary>
        /// Internal, so outside code gets instances through Create, which also sets the database
        /// setting.
        /// </summary>
        internal ARCreditNoteReportCommand()
        {
            myInvokeFormOwner = null;

            try
            {
                // A missing, unreadable or wrongly typed setting file throws here, for example an
                // InvalidCastException from the cast; the catch swallows it and the null check
                // below falls back to defaults.
                myReportOption = (CYDETOR.TelroNex.BasicReportOption)CYDETOR.TelroNex.PersistenceUtil.LoadUserSetting("ARCreditNoteReportOption.setting");
            }
            catch
            {
                // Fail silently to load report option.
            }
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }
        }

        /// <summary>
        /// Picks the concrete command from the server type, so callers never construct the SQL
        /// subclass directly.
        /// </summary>
        public static ARCreditNoteReportCommand Create(DBSetting dbSetting)
        {
            ARCreditNoteReportCommand purchaseCreditNoteReportCommand;

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                purchaseCreditNoteReportCommand = new ARCreditNoteReportCommandSQL();
            }
            else
            {
                // Any server type other than SQL is rejected here, before a command object
                // escapes.
                throw new ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
            }

            // Set after construction because the constructor takes no database setting; every
            // loader and helper below reads myDBSetting.
            purchaseCreditNoteReportCommand.myDBSetting = dbSetting;
            return purchaseCreditNoteReportCommand;
        }

     

        /// <summary>
        /// Writes to the same file name the constructor reads, so the saved options return on the
        /// next Create.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "ARCreditNoteReportOption.setting");
        }

        public CYDETOR.TelroNex.BasicReportOption ReportOption
        {
            get { return myReportOption; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }
        
           
        /// <summary>
        /// Empty in this class; the result table is left unchanged.
        /// </summary>
        public virtual void DocumentListingBasicSearch(ARCreditNoteReportingCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void AdvanceSearch(ARCreditNoteAdvanceCriteria criteria, string columnName, System.Data.DataTable resultDataTable, string checkEditColumnName)
        {
        }

        
          /// <summary>
          /// Returns null here; PreparingReportDataSet needs a non-null DataSet whose first table
          /// is the master, so the loader used must supply one.
          /// </summary>
          protected virtual System.Data.DataSet LoadReportDesignerData()
        {
            return null;
        }

        protected virtual System.Data.DataSet LoadReportData(long docKey) 
        {
            return null;
        }


        /// <summary>
        /// Builds the document-style data set. Tables are removed from the loaded set before being
        /// added, because a DataTable can belong to only one DataSet. Each step takes index 0
        /// again, so the loader's order is kept: first master, then detail, then one more table if
        /// present.
        /// </summary>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {

            CYDETOR.TelroNex.Report.DocumentReportDataSet reportDS = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, "AR Credit Note", "AR Credit Note Master", "AR Credit Note Detail");
            DataTable masterDT = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterDT);
            reportDS.Tables.Add(masterDT);

            DataTable detailDT = null;
            // The detail table and a third table are optional here; if the detail table is absent,
            // the knock-off loop below finds no detail lines.
            if (dsReportData.Tables.Count > 0)
            {

                detailDT = dsReportData.Tables[0];
                dsReportData.Tables.Remove(detailDT);
                reportDS.Tables.Add(detailDT);
            }

            if (dsReportData.Tables.Count > 0)
            {

                DataTable dsrReportDT = dsReportData.Tables[0];
                dsReportData.Tables.Remove(dsrReportDT);
                reportDS.Tables.Add(dsrReportDT);
            }


            // Knock-off rows for every credit note go into this one table; KnockOffKey
            // auto-increments from 0, so each added row gets 0, 1, 2 and so on.
            DataTable arcnKnockOffDataTable = new DataTable(ARCNKnockOffTableName);
            DataColumn knockOffKeyColumn = new DataColumn("KnockOffKey", System.Type.GetType("System.Int64"));
            knockOffKeyColumn.AutoIncrement = true;
            knockOffKeyColumn.AutoIncrementSeed = 0;
            arcnKnockOffDataTable.Columns.Add(knockOffKeyColumn);
            arcnKnockOffDataTable.Columns.Add(new DataColumn("DTLKey", System.Type.GetType("System.Int64")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("DocType", System.Type.GetType("System.String")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("DocKey", System.Type.GetType("System.Int64")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("DocNo", System.Type.GetType("System.String")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("DocDate", System.Type.GetType("System.DateTime")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("OrgAmount", System.Type.GetType("System.Decimal")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("PaidAmount", System.Type.GetType("System.Decimal")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("KnockOffDate", System.Type.GetType("System.DateTime")));

            // Adds the columns that carry NetTotal spelled out in words to the master table, for
            // printing on the document.
            Currency.Create(myDBSetting).AddColumnsToFillNumberWording(reportDS.Tables[0], "NetTotal");

            // returning document list
            foreach (DataRow dr in masterDT.Rows)
            {

                // Stays -1 when the credit note has no detail lines.
                long oldDTLKey = -1;
                long docKey = CYDETOR.Data.Convert.ToDBInt64(dr["DocKey"]);
                // With DocKey 42 the filter reads "DocKey = 42"; a missing detail table yields an
                // empty array instead of a null access.
                DataRow[] returningLines = detailDT == null ? new DataRow[0]
                    : detailDT.Select("DocKey = " + docKey, "", DataViewRowState.CurrentRows);
                if (returningLines.Length > 0)
                {
                   // Only the first detail line's DtlKey is used; it is passed on with the query,
                   // whose {0} placeholder is selected "As DtlKey".
                   oldDTLKey = CYDETOR.Data.Convert.ToInt64(returningLines[0]["DtlKey"]);
                }

                //  Invoice
                string knockOffRICommand = " Select {0} As DtlKey, A.DocKey, A.KnockOffDocType As DocType, A.KnockOffDocKey, " +
                                           " B.DocNo, B.DocDate, B.NetTotal As OrgAmount, B.Outstanding, A.Amount As PaidAmount, A.GainLossDate AS KnockOffDate " +
                                           " From ARCNKnockOff A, ARInvoice B Where A.DocKey = @DocKey AND " +
                                           " A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = B.DocKey ";

                //  DN
                string knockOffDNCommand = " Select {0} As DtlKey, A.DocKey, A.KnockOffDocType As DocType, A.KnockOffDocKey, " +
                                           " B.DocNo, B.DocDate, B.NetTotal As OrgAmount, B.Outstanding, A.Amount As PaidAmount, A.GainLossDate AS KnockOffDate " +
                                           " From ARCNKnockOff A, ARDN B Where A.DocKey = @DocKey AND " +
                                           " A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = B.DocKey ";


                // Two passes with the same DocKey: "RI" uses the query joined to ARInvoice, "RD"
                // the one joined to ARDN. Both append to the same knock-off table.
                GetARCNKnockOffData(knockOffRICommand, "RI", docKey, oldDTLKey, arcnKnockOffDataTable);
                GetARCNKnockOffData(knockOffDNCommand, "RD", docKey, oldDTLKey, arcnKnockOffDataTable);

            }

            reportDS.Tables.Add(arcnKnockOffDataTable);

            // Called after the knock-off loop and before the relations, using the Master and
            // Detail tables found by name.
            CommonFunction.AddTaxDescription(myDBSetting, reportDS.Tables[MasterTableName], reportDS.Tables[DetailTableName]);

            // The false argument creates no unique or foreign-key constraints, so detail rows with
            // no matching master do not cause an error.
            if (reportDS.Tables.IndexOf(DetailTableName) >= 0)
            {
                DataRelation dr;
                dr = new DataRelation("MasterDetailRelation", reportDS.Tables[MasterTableName].Columns["DocKey"], reportDS.Tables[DetailTableName].Columns["DocKey"], false);
                reportDS.Relations.Add(dr);
            }

            // Linked only when a loaded table is named GLDetail; it joins on SourceKey, not
            // DocKey.
            if (reportDS.Tables.IndexOf(GLDetailTableName) >= 0)
            {
                DataRelation dr;
                dr = new DataRelation(GLDetailTableName, reportDS.Tables[MasterTableName].Columns["DocKey"], reportDS.Tables[GLDetailTableName].Columns["SourceKey"], false);
                reportDS.Relations.Add(dr);
            }

            // The knock-off table was added just above, so this branch is always taken here.
            if (reportDS.Tables.IndexOf(ARCNKnockOffTableName) >= 0)
            {
                DataRelation dr;
                dr = new DataRelation("ARCN_ARCNKnockOffRelation", reportDS.Tables[MasterTableName].Columns["DocKey"], reportDS.Tables[ARCNKnockOffTableName].Columns["DocKey"], false);
                reportDS.Relations.Add(dr);
            }

            // add tax summary start
            DataTable taxsummaryDataTable = CommonFunction.CalculateTaxSummary(myDBSetting, reportDS.Tables[MasterTableName], reportDS.Tables[DetailTableName], TaxSummaryCallerType.ARAP);
            if (!reportDS.Tables.Contains("TaxSummary"))
            {
                reportDS.Tables.Add(taxsummaryDataTable);

            }

            DataRelation rel = new DataRelation("ARCreditNoteTaxSummaryRelation", reportDS.Tables[MasterTableName].Columns["DocKey"],
 reportDS.Tables["TaxSummary"].Columns["DocKey"], false);
            reportDS.Relations.Add(rel);

            // Run last, after all relations are in place.
            reportDS.AddDefaultTables();
            // add tax summary end

            return reportDS;
        }
        /// <summary>
        /// Designer path: the designer loader's tables go through the same document preparation as
        /// a printed credit note.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            DataSet ds = this.LoadReportDesignerData();

            return PreparingReportDataSet(ds);

        }
      

        /// <summary>
        /// Single-document path: one DocKey is loaded and prepared in document style.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet ds = this.LoadReportData(docKey);

            return PreparingReportDataSet(ds);
        }

        /// <summary>
        /// Stores the criteria, then loads with the listing loader but shapes the result in
        /// document style, so its tables must fit PreparingReportDataSet.
        /// </summary>
        public object GetReportDataSource(string dockeys, ARCreditNoteReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet ds = this.LoadDocumentListingReportData(dockeys, criteria);

            return PreparingReportDataSet(ds);
        }

       

        public void PrintReport(SearchCriteria criteria)
        {
        }

   


        #region LoadDataFromDatabase
     

        #region LoadBlackBoxReportData
        /// <summary>
        /// Hook handed the query text, document type code, credit note key, first detail key and
        /// the shared knock-off table; in this class it adds nothing.
        /// </summary>
        protected virtual void GetARCNKnockOffData(string sqlCmdText, string knockOffDocType, long dockey, long dtlKey, DataTable table)
        {
        }
        #endregion



        #endregion

        #region LoadDocumentLisingData

        /// <summary>
        /// Listing-style preparation. Unlike the document path, all four tables are taken without
        /// checks, so the loader must return at least four tables in this order: master, detail, GL
        /// detail and GL summary.
        /// </summary>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, ARCreditNoteReportingCriteria criteria, string dataName)
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet reportDS = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting, 
                dataName, "AR Credit Note Master", "AR Credit Note Detail");
            DataTable masterDT = dsReportData.Tables[0];
            dsReportData.Tables.Remove(masterDT);
            reportDS.Tables.Add(masterDT);

            DataTable detailDT = dsReportData.Tables[0];
            dsReportData.Tables.Remove(detailDT);
            reportDS.Tables.Add(detailDT);

            DataTable glDetailDT = dsReportData.Tables[0];
            dsReportData.Tables.Remove(glDetailDT);
            reportDS.Tables.Add(glDetailDT);

            DataTable glSummaryDataTable = dsReportData.Tables[0];
            dsReportData.Tables.Remove(glSummaryDataTable);
            reportDS.Tables.Add(glSummaryDataTable);

            // A single-row table that gives the report layout the criteria text and option flags
            // to print.
            DataTable reportOptionDataTable = new DataTable("Report Option");
            reportOptionDataTable.Columns.Add("Criteria", typeof(string));
            reportOptionDataTable.Columns.Add("ShowCriteria", typeof(string));
            reportOptionDataTable.Columns.Add("GroupBy", typeof(string));
            reportOptionDataTable.Columns.Add("SortBy", typeof(string));
            reportOptionDataTable.Columns.Add("ShowTransactionDescription", typeof(string));
            reportOptionDataTable.Columns.Add("ShowProject", typeof(string));
            reportOptionDataTable.Columns.Add("ShowDepartment", typeof(string));
            reportOptionDataTable.Columns.Add("FromDate", typeof(DateTime));
            reportOptionDataTable.Columns.Add("ToDate", typeof(DateTime));

            if (criteria != null)
            {
                DataRow reportOptionDataRow = reportOptionDataTable.NewRow();

                string criteriaText = "";
                // Each readable line ends with a newline, so the lines "A" and "B" give "A\nB\n".
                foreach (string tempString in criteria.ReadableTextArray)
                {
                    criteriaText = criteriaText + tempString + "\n";
                }
                reportOptionDataRow["Criteria"] = criteriaText;
                reportOptionDataRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                reportOptionDataRow["GroupBy"] = criteria.GroupBy;
                reportOptionDataRow["SortBy"] = criteria.SortBy;
                reportOptionDataRow["ShowTransactionDescription"] = criteria.IsShowTransactionDescription ? "Yes" : "No";
                reportOptionDataRow["ShowProject"] = criteria.IsShowProject ? "Yes" : "No";
                reportOptionDataRow["ShowDepartment"] = criteria.IsShowDepartment ? "Yes" : "No";

                reportOptionDataRow["FromDate"] = criteria.FromDate;
                reportOptionDataRow["ToDate"] = criteria.ToDate;

                reportOptionDataTable.Rows.Add(reportOptionDataRow);
            }
            else
            {
                // With no criteria, fixed defaults are written and FromDate and ToDate stay
                // DBNull.
                DataRow reportOptionDataRow = reportOptionDataTable.NewRow();

                reportOptionDataRow["Criteria"] = @"Default criteria";
                reportOptionDataRow["ShowCriteria"] = "Yes";
                reportOptionDataRow["GroupBy"] = "Debtor Code";
                reportOptionDataRow["SortBy"] = "Date";
                reportOptionDataRow["ShowTransactionDescription"] = "No";
                reportOptionDataRow["ShowProject"] = "No";
                reportOptionDataRow["ShowDepartment"] = "No";

                reportOptionDataTable.Rows.Add(reportOptionDataRow);
            }

            reportDS.Tables.Add(reportOptionDataTable);

            DataTable arcnKnockOffDataTable = new DataTable(ARCNKnockOffTableName);
            DataColumn knockOffKeyColumn = new DataColumn("KnockOffKey", System.Type.GetType("System.Int64"));
            knockOffKeyColumn.AutoIncrement = true;
            knockOffKeyColumn.AutoIncrementSeed = 0;
            arcnKnockOffDataTable.Columns.Add(knockOffKeyColumn);
            arcnKnockOffDataTable.Columns.Add(new DataColumn("DTLKey", System.Type.GetType("System.Int64")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("DocType", System.Type.GetType("System.String")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("DocKey", System.Type.GetType("System.Int64")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("DocNo", System.Type.GetType("System.String")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("DocDate", System.Type.GetType("System.DateTime")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("OrgAmount", System.Type.GetType("System.Decimal")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("PaidAmount", System.Type.GetType("System.Decimal")));
            arcnKnockOffDataTable.Columns.Add(new DataColumn("KnockOffDate", System.Type.GetType("System.DateTime")));


            // returning document list
            foreach (DataRow masterRow in masterDT.Rows)
            {

                long oldDTLKey = -1;
                long docKey = CYDETOR.Data.Convert.ToDBInt64(masterRow["DocKey"]);
                // Unlike the document path, this assumes the detail table exists, which the fixed
                // four-table order above guarantees.
                DataRow[] returningLines = detailDT.Select("DocKey = " + docKey, "", DataViewRowState.CurrentRows);
                if (returningLines.Length > 0)
                {
                oldDTLKey = CYDETOR.Data.Convert.ToInt64(returningLines[0]["DtlKey"]);
                }

                //  Invoice
                string knockOffRICommand = " Select {0} As DtlKey, A.DocKey, A.KnockOffDocType As DocType, A.KnockOffDocKey, " +
                                           " B.DocNo, B.DocDate, B.NetTotal As OrgAmount, B.Outstanding, A.Amount As PaidAmount, A.GainLossDate AS KnockOffDate " +
                                           " From ARCNKnockOff A, ARInvoice B Where A.DocKey = @DocKey AND " +
                                           " A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = B.DocKey ";

                //  DN
                string knockOffDNCommand = " Select {0} As DtlKey, A.DocKey, A.KnockOffDocType As DocType, A.KnockOffDocKey, " +
                                           " B.DocNo, B.DocDate, B.NetTotal As OrgAmount, B.Outstanding, A.Amount As PaidAmount, A.GainLossDate AS KnockOffDate " +
                                           " From ARCNKnockOff A, ARDN B Where A.DocKey = @DocKey AND " +
                                           " A.KnockOffDocType = @KnockOffDocType And A.KnockOffDocKey = B.DocKey ";


                // Same invoice ("RI") and debit note ("RD") knock-off passes as in the document
                // path, appending to one shared table.
                GetARCNKnockOffData(knockOffRICommand, "RI", docKey, oldDTLKey, arcnKnockOffDataTable);
                GetARCNKnockOffData(knockOffDNCommand, "RD", docKey, oldDTLKey, arcnKnockOffDataTable);

            }

            reportDS.Tables.Add(arcnKnockOffDataTable);


            // All three relations are added without checks, since the four loaded tables and the
            // knock-off table are all present by this point. Constraints are off, so orphan rows
            // are allowed.
            DataRelation dr = new DataRelation("MasterDetailRelation", reportDS.Tables[MasterTableName].Columns["DocKey"], reportDS.Tables[DetailTableName].Columns["DocKey"], false);
            reportDS.Relations.Add(dr);

            // Column lookup by name ignores case when only one column matches, so "sourceKey"
            // finds a SourceKey column.
            dr = new DataRelation(GLDetailTableName, reportDS.Tables[MasterTableName].Columns["DocKey"], reportDS.Tables[GLDetailTableName].Columns["sourceKey"], false);
            reportDS.Relations.Add(dr);

            dr = new DataRelation("ARCN_ARCNKnockOffRelation", reportDS.Tables[MasterTableName].Columns["DocKey"], reportDS.Tables[ARCNKnockOffTableName].Columns["DocKey"], false);
            reportDS.Relations.Add(dr);

            reportDS.AddDefaultTables();
            return reportDS;
        }
        /// <summary>
        /// Stores the criteria, loads the listing data for the given keys and labels the data set
        /// with ListingStyleReportType.
        /// </summary>
        public object GetDocumentListingReportDataSource(string docKeys, ARCreditNoteReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet ds = this.LoadDocumentListingReportData(docKeys, criteria);

            return PreparingDocumentListingReportDataSet(ds, criteria, ARCreditNoteReportCommand.ListingStyleReportType);
        }

        /// <summary>
        /// Same listing shaping, but over the designer loader's sample data.
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(ARCreditNoteReportingCriteria criteria)
        {
            myCriteria = criteria;
            DataSet ds = this.LoadDocumentListingReportDesignerData();

            return PreparingDocumentListingReportDataSet(ds, criteria, ARCreditNoteReportCommand.ListingStyleReportType);
        }

        /// <summary>
        /// Returns null here; the listing preparation reads Tables from the result, so the loader
        /// used must return the four tables in order.
        /// </summary>
        protected virtual System.Data.DataSet LoadDocumentListingReportData(string docKeys, ARCreditNoteReportingCriteria criteria)
        {
            return null;
        }


        #endregion

        #region LoadDesignerData

        protected virtual System.Data.DataSet LoadDocumentListingReportDesignerData()
        {

            return null;
        }
        #endregion

        #region LoadMasterData
        /// <summary>
        /// Static, so callers can build email and fax details from a DocKey without a command
        /// instance; the key is bound to the ? placeholder.
        /// </summary>
        public static CYDETOR.TelroNex.Report.EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            string sql = "Select B.CompanyName As Name, B.Fax1, A.DocNo, A.DocDate, B.EmailAddress From ARCN A Left Outer JOIN Debtor B on A.DebtorCode = B.AccNo WHERE A.DocKey = ?";

            DataRow row = dbSetting.GetFirstDataRow(sql, docKey);
            // An unknown DocKey gives an empty info object instead of null.
            if (row == null)
                return new CYDETOR.TelroNex.Report.EmailAndFaxInfo();

            CYDETOR.TelroNex.Report.EmailAndFaxInfo emailAndFax = new CYDETOR.TelroNex.Report.EmailAndFaxInfo();
            emailAndFax.Email = row["EmailAddress"].ToString();
            emailAndFax.FaxNumber = row["Fax1"].ToString();
            emailAndFax.FaxRecipient = row["Name"].ToString();
            // The subject reads "<localized RC type> <DocNo>, dated <formatted date>, for <Name>";
            // the date uses the company's general date setting.
            emailAndFax.Subject = String.Format("{0} {1}, dated {2}, for {3}", CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString("RC"), row["DocNo"].ToString(), CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(CYDETOR.Data.Convert.ToDateTime(row["DocDate"])), row["Name"].ToString());
            string s = String.Format("{0} {1} for {2}", CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString("RC"), row["DocNo"].ToString(), row["Name"].ToString());
            // The same text without the date is made into a valid file name for the attached PDF.
            emailAndFax.AttachmentPdfFilename = CYDETOR.Misc.StringHelper.ConvertToValidFilename(s);
            return emailAndFax;
        }

        #endregion
        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);
    }

}
