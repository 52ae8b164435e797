/*
 * Manages bonus point adjustment documents. Each document is a master row in BonusPointADJ with
 * detail rows in BonusPointADJDTL, loaded into a DataSet whose tables are named Master and Detail.
 * Create checks the login, builds the SQL Server subclass, and wires in the database setting,
 * registry, fiscal year, general setting and saved report options. Data access goes through
 * protected virtual methods whose base versions return null, -1 or 0. AddNew, View and Edit wrap a
 * loaded DataSet in a BonusPointAdjustment, and View and Edit first add a ShadowMaster copy of the
 * master table. Report methods copy the loaded tables into a DocumentReportDataSet linked on
 * DocKey, and protected helpers post audit logs, activity entries and point transactions.
 */
using System;
using System.Data;
using System.IO;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using Convert=CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    public class BonusPointAdjustmentCommand
    {
        /// <summary>
        /// Report type names: the listing one is passed as the data name when listing report data
        /// sets are built.
        /// </summary>
        public const string DocumentStyleReportType = "Bonus Point Adjustment Document";
        public const string ListingStyleReportType = "Bonus Point Adjustment Listing";
        public const string DetailListingReportStyle = "Bonus Point Adjustment Detail Listing";
        /// <summary>
        /// Per-user settings file that Create reads the report options from and SaveReportOption
        /// writes them back to.
        /// </summary>
        protected const string ReportOptionSettingFileName = "BonusPointAdjustmentReportOption.setting";
        /// <summary>
        /// These names must match the table names in the loaded DataSets, because tables and
        /// relations are looked up by name throughout the class.
        /// </summary>
        internal const string MasterTableName = "Master";
        internal const string ShadowMasterTableName = "ShadowMaster";
        internal const string DetailTableName = "Detail";
		
        protected const string LoadMasterDataSQL = "SELECT * FROM BonusPointADJ WHERE DocKey=@DocKey";
        /// <summary>
        /// The left outer join keeps detail rows whose MemberNo has no matching Member row;
        /// MemberName is then null for those rows.
        /// </summary>
        protected const string LoadDetailDataSQL = "SELECT A.*, B.Name AS MemberName FROM BonusPointADJDTL A LEFT OUTER JOIN Member B ON A.MemberNo = B.MemberNo WHERE A.DocKey=@DocKey ORDER BY A.Seq";

        protected const string LoadMasterDataByDocNoSQL = "SELECT * FROM BonusPointADJ WHERE DocNo=@DocNo";
        /// <summary>
        /// Unlike the by-key query, this uses inner join conditions, so detail rows without a
        /// matching Member row are not returned.
        /// </summary>
        protected const string LoadDetailDataByDocNoSQL = "SELECT A.*, C.Name AS MemberName FROM BonusPointADJDTL A, BonusPointADJ B, Member C WHERE A.DocKey=B.DocKey AND A.MemberNo=C.MemberNo AND B.DocNo=@DocNo ORDER BY A.Seq";

	    /// <summary>
	    /// {0} is filled with the column list and {1} with an optional clause such as a WHERE
	    /// filter.
	    /// </summary>
	    protected const string LoadAllMasterDataSQL = "SELECT {0} FROM BonusPointADJ {1}";

        protected const string LoadReportMasterDataSQL = "SELECT * FROM BonusPointADJ WHERE DocKey=@DocKey";
        /// <summary>
        /// Only detail rows flagged PrintOut='T' go into the single-document report.
        /// </summary>
        protected const string LoadReportDetailDataSQL = "SELECT A.*, B.Name AS MemberName FROM BonusPointADJDTL A LEFT OUTER JOIN Member B ON A.MemberNo = B.MemberNo WHERE A.DocKey=@DocKey AND A.PrintOut='T' ORDER BY A.Seq";

        /// <summary>
        /// The join to the detail table lets search conditions test detail columns, and DISTINCT
        /// collapses the repeated master rows back to one per document.
        /// </summary>
        protected const string LoadSearchMasterDataSQL = "SELECT DISTINCT {0} FROM BonusPointADJ A, BonusPointADJDTL B WHERE (A.DocKey=B.DocKey)";
        protected const string LoadSearchMasterDataOnlySQL = "SELECT {0} FROM BonusPointADJ A";

        /// <summary>
        /// Sample data for the report designer: the first five documents by DocKey and their
        /// printable details.
        /// </summary>
        protected const string LoadDesignReportMasterDataSQL = "SELECT TOP 5 * FROM BonusPointADJ A ORDER BY DocKey";
        protected const string LoadDesignReportDetailDataSQL = "SELECT A.*, B.Name AS MemberName FROM BonusPointADJDTL A LEFT OUTER JOIN Member B ON A.MemberNo = B.MemberNo WHERE A.DocKey IN (SELECT TOP 5 DocKey FROM BonusPointADJ ORDER BY DocKey) AND A.PrintOut='T' ORDER BY A.DocKey, A.Seq";

        /// <summary>
        /// {0} takes a comma-separated list of DocKey values.
        /// </summary>
        protected const string LoadDocumentListingReportMasterDataSQL = "SELECT * FROM BonusPointADJ WHERE DocKey IN ({0}) ";
        protected const string LoadDocumentListingReportDetailDataSQL = "SELECT A.*, B.Name AS MemberName FROM BonusPointADJDTL A LEFT OUTER JOIN Member B ON A.MemberNo = B.MemberNo WHERE A.DocKey IN ({0}) ORDER BY A.Seq";

        /// <summary>
        /// Listing designer sample: the first 100 documents by DocKey with all their details, not
        /// only printable ones.
        /// </summary>
        protected const string LoadDesignDocumentListingReportMasterDataSQL = "SELECT TOP 100 * FROM BonusPointADJ ORDER BY DocKey";
        protected const string LoadDesignDocumentListingReportDetailDataSQL = "SELECT A.*, B.Name AS MemberName FROM BonusPointADJDTL A LEFT OUTER JOIN Member B ON A.MemberNo = B.MemberNo WHERE A.DocKey IN (SELECT TOP 100 DocKey FROM BonusPointADJ ORDER BY DocKey) ORDER BY A.DocKey, A.Seq";

        /// <summary>
        /// These select every column of each table with no filter.
        /// </summary>
        protected const string SaveMasterDataSQL = "SELECT * FROM BonusPointADJ";
        protected const string SaveDetailDataSQL = "SELECT * FROM BonusPointADJDTL";

        protected const string DeleteMasterDataSQL = "DELETE FROM BonusPointADJ WHERE DocKey=@DocKey";
        protected const string DeleteDetailDataSQL = "DELETE FROM BonusPointADJDTL WHERE DocKey=@DocKey";

        /// <summary>
        /// {0} is the column list and {1} the whole WHERE condition; the left join keeps documents
        /// that have no detail rows.
        /// </summary>
        protected const string DocumentStyleReportingBasicSearchSQL=
            " SELECT DISTINCT {0} FROM BonusPointADJ A LEFT OUTER JOIN BonusPointADJDTL B ON (A.DocKey=B.DocKey) WHERE {1}";	

        public DBSetting myDBSetting;
        public TelroNex.Common.FiscalYear myFiscalYear;

        protected DataTable myDataTableAllMaster;
        /// <summary>
        /// Shared by every command instance and created lazily by the DataSetUpdate property on
        /// first access.
        /// </summary>
        private static CYDETOR.Application.AsyncDataSetUpdate myDataSetUpdate;


        public static CYDETOR.Application.AsyncDataSetUpdate DataSetUpdate
        {
          // Builds the instance on the first get and returns that same instance on every later
          // call.
          get
          {
            if ( myDataSetUpdate == null )    
              myDataSetUpdate = new CYDETOR.Application.AsyncDataSetUpdate();
            return myDataSetUpdate;
          }
        }
       
        private DBRegistry myDBReg;
        private BasicReportOption myReportOption;
        private TelroNex.Settings.GeneralSetting myGeneralSetting;
        protected TelroNex.Authentication.UserAuthentication myUserAuthentication;

        /// <summary>
        /// Empty table created in Create; meant to hold the master rows filled by InquireAllMaster.
        /// </summary>
        public DataTable DataTableAllMaster{get{return myDataTableAllMaster;}}
        public BasicReportOption ReportOption{get{return myReportOption;}}
        public DBRegistry DBReg{get{return myDBReg;}}
        public TelroNex.Settings.GeneralSetting GeneralSetting{get{return myGeneralSetting;}}

        
        /// <summary>
        /// Internal, so callers outside the assembly must go through Create, which fills in the
        /// settings every other method depends on.
        /// </summary>
        internal BonusPointAdjustmentCommand()
        {
        }

        /// <summary>
        /// Fails early if the user is not logged in. For a non-SQL server type it calls
        /// ThrowServerTypeNotSupportedException instead of building a command.
        /// </summary>
        public static BonusPointAdjustmentCommand Create(DBSetting dbSetting)
        {
            TelroNex.Authentication.UserAuthentication userAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            userAuthentication.CheckHasLogined();

			
            BonusPointAdjustmentCommand command = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                command = new BonusPointAdjustmentCommandSQL();
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // Each dependency comes from the same dbSetting, so one command object always works
            // against a single database.
            command.myDBSetting = dbSetting;
            command.myDBReg = DBRegistry.Create(dbSetting);
            command.myFiscalYear = TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
            command.myGeneralSetting = TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            command.myUserAuthentication = TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            command.myDataTableAllMaster = new DataTable();

            // Any exception while reading the saved options is caught and discarded, and the null
            // check below then falls back to default options.
            try
            {
                command.myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting(ReportOptionSettingFileName);
            }
            catch
            {
            }
            if (command.myReportOption == null)
                command.myReportOption = new BasicReportOption();
            return command;
        }

        /// <summary>
        /// Loads with key -1 to get the Master and Detail tables, then appends one freshly
        /// initialised master row. No shadow table is made because a new document has nothing to
        /// compare against.
        /// </summary>
        public BonusPointAdjustment AddNew()
        {
            DataSet newDataSet = LoadData(-1);
            DataRow row = newDataSet.Tables[MasterTableName].NewRow();
            InitNewMasterRow(row);
            newDataSet.Tables[MasterTableName].Rows.Add(row);
            return new BonusPointAdjustment(this, newDataSet, BonusPointAdjustmentAction.New);
        }

        /// <summary>
        /// Returns null when no master row matches, as decided in InternalView.
        /// </summary>
        public BonusPointAdjustment View(long docKey)
        {
            DataSet newDataSet = LoadData(docKey);
            return InternalView(newDataSet);
        }

        public BonusPointAdjustment View(string docNo)
        {
            DataSet newDataSet = LoadData(docNo);
            return InternalView(newDataSet);
        }

        /// <summary>
        /// The ShadowMaster copy keeps the master values as loaded alongside the working Master
        /// table.
        /// </summary>
        private BonusPointAdjustment InternalView(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
            {
                return null;
            }

            this.CreateShadowMasterTable(newDataSet);
            return new BonusPointAdjustment(this, newDataSet, BonusPointAdjustmentAction.View);
        }

        public BonusPointAdjustment Edit(long docKey)
        {
            DataSet newDataSet = LoadData(docKey);
            return InternalEdit(newDataSet);           
        }

        public BonusPointAdjustment Edit(string docNo)
        {
            DataSet newDataSet = LoadData(docNo);
            return InternalEdit(newDataSet);
        }

        /// <summary>
        /// Returns null when the document is not found. Otherwise the document date must pass the
        /// fiscal year check before an editable object is returned.
        /// </summary>
        private BonusPointAdjustment InternalEdit(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
            {
                return null;
            }

            // check fiscal year
            DateTime docDate = Convert.ToDateTime(newDataSet.Tables[MasterTableName].Rows[0]["DocDate"]);
            // Run before the shadow table is built, so an edit refused by this check leaves the
            // loaded DataSet unchanged.
            myFiscalYear.CheckTransactionDate(docDate, "BonusPointAdjustment", myDBSetting);
            
            this.CreateShadowMasterTable(newDataSet);
            return new BonusPointAdjustment(this,newDataSet, BonusPointAdjustmentAction.Edit);
        }

        public void Delete(long docKey)
        {
            DeleteData(docKey);
        }

        /// <summary>
        /// LoadFirst returns a negative key when there is no document; the base version always
        /// returns -1, so this yields null unless overridden.
        /// </summary>
        public BonusPointAdjustment ViewFirst()
        {
            long docKey = LoadFirst();
            if (docKey < 0)
                return null;

            return View(docKey);
        }

        public BonusPointAdjustment ViewLast()
        {
            long docKey = LoadLast();
            if (docKey < 0)
                return null;

            return View(docKey);
        }

        /// <summary>
        /// Navigation is relative to a document number: LoadNext maps docNo to the following
        /// document's key, and a negative key means there is none.
        /// </summary>
        public BonusPointAdjustment ViewNext(string docNo)
        {
            long docKey = LoadNext(docNo);
            if (docKey < 0)
                return null;

            return View(docKey);
        }

        public BonusPointAdjustment ViewPrev(string docNo)
        {
            long docKey = LoadPrev(docNo);
            if (docKey < 0)
                return null;

            return View(docKey);
        }

       
        /// <summary>
        /// BeginEdit and EndEdit group the assignments into one edit of the row. Guid is set only
        /// when the table has that column, so schemas without it still work.
        /// </summary>
        private void InitNewMasterRow(DataRow row)
        {
            row.BeginEdit();
            if (row.Table.Columns.Contains("Guid"))
                row["Guid"] = Guid.NewGuid();
            // The key comes from incrementing a global unique key in the registry, so each new
            // document gets the next value from a shared counter.
            row["DocKey"] = myDBReg.IncOne(new TelroNex.RegistryID.PrimaryKeyID.GlobalUniqueKey() );
            
            row["PrintCount"] = 0;
            row["Cancelled"] = Convert.BooleanToText(false);
            row["CanSync"] = Convert.BooleanToText(true);
            // Placeholder number shown until the document is saved; the audit and activity code
            // later reads DocNo from this row.
            row["DocNo"] = "<<New>>";
            row["DocDate"] = TelroNex.Application.SystemDate;
            // LastUpdate -1, empty user IDs and DateTime.MinValue timestamps mark a row that has
            // not yet been saved or modified.
            row["LastUpdate"] = -1;
            row["LastModifiedUserID"] = "";
            row["LastModified"] = DateTime.MinValue;
            row["CreatedUserID"] = "";
            row["CreatedTimeStamp"] = DateTime.MinValue;
            row.EndEdit();
        }

        /// <summary>
        /// Adds the copy only once, so calling this again on the same DataSet is harmless.
        /// DataTable.Copy copies both the schema and the rows.
        /// </summary>
        private void CreateShadowMasterTable(DataSet ds)
        {
            if (ds.Tables.IndexOf(ShadowMasterTableName) < 0)
            {
                DataTable table = ds.Tables[MasterTableName].Copy();
                table.TableName = ShadowMasterTableName;
                ds.Tables.Add(table);
            }
        }

        public void SaveReportOption()
        {
            TelroNex.PersistenceUtil.SaveUserSetting(myReportOption, ReportOptionSettingFileName);
        }

        /// <summary>
        /// The single-document report uses LoadReportData, which in the base class returns null.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet dsReportData = LoadReportData(docKey);
            return PreparingReportDataSet(dsReportData);            
        }

		/// <summary>
		/// Despite sharing a name with the key overload, this takes a comma-separated list of keys
		/// and uses the listing loader.
		/// </summary>
		public object GetReportDataSource(string dockeys)    
		{
			DataSet dsReportData = LoadDocumentListingReportData(dockeys);
			return PreparingReportDataSet(dsReportData);            
		}

        public object GetReportDesignerDataSource()
        {
            DataSet dsReportData = LoadDesignReportData();
            return PreparingReportDataSet(dsReportData);
        }

        /// <summary>
        /// The loaded tables must be named Master and Detail with Master first, because they are
        /// added by index but the relation finds them by name. The relation is created without
        /// constraints, so details whose DocKey has no master row do not cause an error.
        /// </summary>
        private TelroNex.Report.DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            TelroNex.Report.DocumentReportDataSet reportDataSet = new TelroNex.Report.DocumentReportDataSet(myDBSetting, "Bonus Point Adjustment", "Bonus Point Adjustment Master", "Bonus Point Adjustment Detail");
            reportDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            reportDataSet.Tables.Add(dsReportData.Tables[1].Copy());
            DataRelation dataRelation = new DataRelation("MasterDetailRelation",reportDataSet.Tables[MasterTableName].Columns["DocKey"],reportDataSet.Tables[DetailTableName].Columns["DocKey"],false);
            reportDataSet.Relations.Add(dataRelation);
            reportDataSet.AddDefaultTables();
            return reportDataSet;
        }
        /// <summary>
        /// Unlike PreparingReportDataSet, this also adds the group and sort columns to the master
        /// table and a one-row Report Option table describing the criteria. The docKeys argument is
        /// not read here.
        /// </summary>
        private TelroNex.Report.DocumentReportDataSet PreparingDocumentListingReportDataSet(DataSet dsReportData, string docKeys, BonusPointAdjustmentReportingCriteria criteria,string dataName)
        {
            TelroNex.Report.DocumentReportDataSet reportDataSet = new TelroNex.Report.DocumentReportDataSet(myDBSetting,dataName, "Bonus Point Adjustment Master", "Bonus Point Adjustment Detail");
            reportDataSet.Tables.Add(dsReportData.Tables[0].Copy());
            reportDataSet.Tables.Add(dsReportData.Tables[1].Copy());
            reportDataSet.Relations.Add("MasterDetailRelation", reportDataSet.Tables[0].Columns["DocKey"], reportDataSet.Tables[1].Columns["DocKey"], false);
            DataTable tableReportOption = CreateReportOptionTable(criteria);
            CreateGroupIDAndSortIDColumn(criteria, reportDataSet);
            reportDataSet.Tables.Add(tableReportOption);
            reportDataSet.AddDefaultTables();
            return reportDataSet;
        }

        /// <summary>
        /// A null criteria is replaced by a default one, so the table always holds exactly one row.
        /// </summary>
        private DataTable CreateReportOptionTable(BonusPointAdjustmentReportingCriteria criteria)
        {
            DataTable tableReportOption = new DataTable("Report Option");
            tableReportOption.Columns.Add("Criteria", typeof(string));
            tableReportOption.Columns.Add("ShowCriteria", typeof(string));
            tableReportOption.Columns.Add("GroupBy", typeof(string));
            tableReportOption.Columns.Add("SortBy", typeof(string));
            tableReportOption.Columns.Add("FromDate", typeof(DateTime));
            tableReportOption.Columns.Add("ToDate", typeof(DateTime));
            tableReportOption.Columns.Add("DocumentFilterTypeString", typeof(string));
            tableReportOption.Columns.Add("CancelledStatus", typeof(string));
            if(criteria == null)
                criteria = new BonusPointAdjustmentReportingCriteria();
            DataRow revportOptionRow = tableReportOption.NewRow();
            revportOptionRow["Criteria"] = criteria.ReadableText;
            revportOptionRow["ShowCriteria"] = criteria.IsShowCriteria ? "Yes":"No";
            revportOptionRow["GroupBy"] = criteria.GroupBy;
            revportOptionRow["SortBy"] = criteria.SortBy;
            // For a date range, a missing or empty bound is widened to DateTime.MinValue or
            // DateTime.MaxValue. With only From set, the report shows From through MaxValue.
            if (criteria.DateFilter.Type == SearchFilter.FilterType.DateRange)
            {
                if (criteria.DateFilter.From == null || criteria.DateFilter.From.ToString().Length == 0)
                    revportOptionRow["FromDate"] = DateTime.MinValue;
                else
                    revportOptionRow["FromDate"] = (DateTime)criteria.DateFilter.From;

                if (criteria.DateFilter.To == null || criteria.DateFilter.To.ToString().Length == 0)
                    revportOptionRow["ToDate"] = DateTime.MaxValue;
                else
                    revportOptionRow["ToDate"] =  (DateTime)criteria.DateFilter.To;
            }
            else
            {
                revportOptionRow["FromDate"] = DateTime.MinValue;
                revportOptionRow["ToDate"] = DateTime.MaxValue;
            }
            revportOptionRow["DocumentFilterTypeString"] = criteria.DocumentFilter.ToFilterTypeString();
            // Maps the three cancelled options to display text; any value other than All or
            // Cancelled shows as Show Uncancelled.
            if (criteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.All)
                revportOptionRow["CancelledStatus"] = "Show All";
            else if (criteria.IsPrintCancelled == SearchFilter.CancelledDocumentOption.Cancelled)
                revportOptionRow["CancelledStatus"] = "Show Cancelled";
            else
                revportOptionRow["CancelledStatus"] = "Show Uncancelled";
            tableReportOption.Rows.Add(revportOptionRow);
            return tableReportOption;
        }

        /// <summary>
        /// Adds five string columns to the first table, which must have DocDate and DocNo. With a
        /// null criteria, or a GroupBy other than Date, Month or Year, the group columns stay
        /// DBNull.
        /// </summary>
        public static void CreateGroupIDAndSortIDColumn(BonusPointAdjustmentReportingCriteria criteria, DataSet dsReport)
        {
            dsReport.Tables[0].Columns.Add("GroupID", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDDisplay", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDName", typeof(string));
            dsReport.Tables[0].Columns.Add("GroupIDDescription", typeof(string));
            dsReport.Tables[0].Columns.Add("SortID", typeof(string));
            foreach (DataRow row in dsReport.Tables[0].Rows)
            {
                if(criteria != null)
                {
                    // Date sorting uses yyyyMMdd, so ordering the strings gives the same order as
                    // ordering the dates; any other option sorts by DocNo text.
                    if (criteria.SortBy == ListingSortByOption.Date)
                    {
                        DateTime date = Convert.ToDateTime(row["DocDate"]);
                        string strSortID = date.ToString("yyyyMMdd");
                        row["SortID"] = strSortID;
                    }
                    else
                    {
                        row["SortID"] = row["DocNo"].ToString();
                    }
                    // GroupID uses year-first yyyy/MM/dd so groups sort chronologically, while
                    // GroupIDDisplay shows the day-first form.
                    if (criteria.GroupBy == BonusPointAdjustmentGroupBy.Date)
                    {
                        DateTime tempDateTime = Convert.ToDateTime(row["DocDate"]);
                        row["GroupID"] = Convert.ToDateTime(row["DocDate"]).ToString("yyyy/MM/dd");
                        row["GroupIDDisplay"] = Convert.ToDateTime(row["DocDate"]).ToString("dd/MM/yyyy");
                        row["GroupIDName"]= Localization.Localizer.GetString(ListingGroupByOption.Date) + ":";
                        row["GroupIDDescription"] = Localization.Localizer.GetString(BonusPointAdjustmentStringId.GroupBy) + " " + tempDateTime.ToString("dd/MM/yyyy");
                        row.EndEdit();
                    }
                    else if (criteria.GroupBy == BonusPointAdjustmentGroupBy.Month)
                    {
                        DateTime tempDateTime = Convert.ToDateTime(row["DocDate"]);
                        string strID = tempDateTime.ToString("yyyyMM");
                        row["GroupID"] = strID;
                        row["GroupIDDisplay"] = Misc.Utils.NumberToMonth(tempDateTime.Month) + " " + tempDateTime.Year.ToString();
                        row["GroupIDName"] = Localization.Localizer.GetString(ListingGroupByOption.Month) + ":";
                        row["GroupIDDescription"] = Localization.Localizer.GetString(BonusPointAdjustmentStringId.GroupBy) + " " + Misc.Utils.NumberToMonth(tempDateTime.Month) + " " + tempDateTime.Year.ToString();
                        row.EndEdit();
                    }
                    else if (criteria.GroupBy == BonusPointAdjustmentGroupBy.Year)
                    {
                        DateTime tempDateTime = Convert.ToDateTime(row["DocDate"]);
                        row["GroupID"] = tempDateTime.Year.ToString();
                        row["GroupIDDisplay"] = row["GroupID"];
                        row["GroupIDName"] = Localization.Localizer.GetString(ListingGroupByOption.Year) + ":";
                        row["GroupIDDescription"] = Localization.Localizer.GetString(BonusPointAdjustmentStringId.GroupBy) + " " + tempDateTime.Year.ToString();
                        row.EndEdit();
                    }
                }
            }
        }

        /// <summary>
        /// Builds the listing report for the given keys, labelled with the listing report type.
        /// </summary>
        public object GetDocumentListingReportDataSource(string docKeys, BonusPointAdjustmentReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportData(docKeys);
            return PreparingDocumentListingReportDataSet(dsReportData,docKeys, criteria,ListingStyleReportType);
        }

        /// <summary>
        /// Builds a key string from the designer sample rows, each key followed by ", ", so keys 3
        /// and 7 give "3, 7, ".
        /// </summary>
        public object GetDocumentListingReportDesignerDataSource(BonusPointAdjustmentReportingCriteria criteria)
        {
            DataSet dsReportData = LoadDocumentListingReportDesignerData();
            string temp = "";
            foreach (DataRow row in dsReportData.Tables[MasterTableName].Rows)
                temp += row["Dockey"] + ", ";
            return PreparingDocumentListingReportDataSet(dsReportData, temp, criteria, ListingStyleReportType);
        }
        
        /// <summary>
        /// Base versions return null; the report methods above pass their results straight on, so a
        /// subclass must supply real data.
        /// </summary>
        protected virtual DataSet LoadDocumentListingReportData(string docKeys)
        {
            return null;
        }
        protected virtual DataSet LoadDocumentListingReportDesignerData()
        {
            return null;
        }
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }
        

        /// <summary>
        /// Uses a positional ? parameter filled with docKey. If no document matches, an empty info
        /// object is returned instead of null.
        /// </summary>
        public static CYDETOR.TelroNex.Report.EmailAndFaxInfo GetEmailAndFaxInfo(long docKey, DBSetting dbSetting)
        {
            string sql = "Select A.DocNo, A.DocDate From BonusPointADJ A WHERE A.DocKey = ?";

            DataRow row = dbSetting.GetFirstDataRow(sql, docKey);
            if (row == null)
                return new CYDETOR.TelroNex.Report.EmailAndFaxInfo();

            CYDETOR.TelroNex.Report.EmailAndFaxInfo info = new CYDETOR.TelroNex.Report.EmailAndFaxInfo();

            // The subject is the localized PA document type, the document number and the date
            // formatted by the general setting.
            info.Subject = String.Format("{0} {1}, dated {2}",
                CYDETOR.TelroNex.Document.DocumentType.ToLocalizedString("PA"),
                row["DocNo"].ToString(),
                TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting).FormatDate(Convert.ToDateTime(row["DocDate"])));

            string tempPdfFilename = String.Format("{0} {1}", TelroNex.Document.DocumentType.ToLocalizedString("PA"), row["DocNo"].ToString());
            // The same type and number text, made valid as a file name, becomes the PDF attachment
            // name.
            info.AttachmentPdfFilename = Misc.StringHelper.ConvertToValidFilename(tempPdfFilename);
            
            return info;
        }

        /// <summary>
        /// Returns null when nothing is stored under the key. A master row still in the Added state
        /// reopens as a new document, and any other state reopens as an edit.
        /// </summary>
        public BonusPointAdjustment LoadFromTempDocument( long docKey)
        {
            TelroNex.Common.TempDocument tempDocument = TelroNex.Common.TempDocument.Create(myDBSetting);
            DataSet dataSet = tempDocument.Load("PA", docKey);
            if (dataSet == null)
                return null;
            this.CreateShadowMasterTable(dataSet);
            BonusPointAdjustmentAction action;
            if (dataSet.Tables[MasterTableName].Rows[0].RowState == DataRowState.Added)
			    action = BonusPointAdjustmentAction.New;
            else
                action = BonusPointAdjustmentAction.Edit;
            return new BonusPointAdjustment(this,
				dataSet,
				action);
        }

        /// <summary>
        /// Stores the document's current DataSet under its DocKey with type PA, number, description
        /// and the given reason, so LoadFromTempDocument can restore it later.
        /// </summary>
        public void SaveToTempDocument(BonusPointAdjustment document, string saveReason)
        {
            TelroNex.Common.TempDocument tmpDoc = TelroNex.Common.TempDocument.Create(myDBSetting);
            tmpDoc.Save(document.DocKey, "PA", (string)document.DocNo, saveReason, (string)document.Description, document.BonusPointAdjDataSet);
        }

        /// <summary>
        /// Builds column maps of the audited master and detail fields, posts the audit trail, then
        /// writes an activity stream entry from the audit text. Expects exactly the Master and
        /// Detail tables with a master row at index 0.
        /// </summary>
        protected void PostAuditLog(DataSet ds, DBSetting dbSetting, CYDETOR.TelroNex.Common.AuditTrail.EventType eventType)
        {
            DataRow masterRow = ds.Tables[MasterTableName].Rows[0];

            CYDETOR.TelroNex.Common.AuditColumnMap masterColMap = new CYDETOR.TelroNex.Common.AuditColumnMap(Localization.Localizer.GetString(BonusPointAdjustmentStringId.Code_BonusPointAdjustment), ds.Tables[MasterTableName]);
            masterColMap.AddColumn("DocNo", Localization.Localizer.GetString(BonusPointAdjustmentStringId.DocumentNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("DocDate", Localization.Localizer.GetString(BonusPointAdjustmentStringId.Date), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Date);
            masterColMap.AddColumn("Description", Localization.Localizer.GetString(BonusPointAdjustmentStringId.Description), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            masterColMap.AddColumn("RefDocNo", Localization.Localizer.GetString(BonusPointAdjustmentStringId.RefDocNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            

            // Remark captions come from the PA remark name setup when one exists; otherwise the
            // default localized labels are used.
            TelroNex.Common.RemarkNameEntity remarkName = TelroNex.Common.RemarkName.Create(dbSetting).GetRemarkName("PA");
            if (remarkName == null)
            {
                masterColMap.AddColumn("Remark1", Localization.Localizer.GetString(BonusPointAdjustmentStringId.Remark1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
                masterColMap.AddColumn("Remark2", Localization.Localizer.GetString(BonusPointAdjustmentStringId.Remark2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
                masterColMap.AddColumn("Remark3", Localization.Localizer.GetString(BonusPointAdjustmentStringId.Remark3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
                masterColMap.AddColumn("Remark4", Localization.Localizer.GetString(BonusPointAdjustmentStringId.Remark4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);                
            }
            else
            {
                masterColMap.AddColumn("Remark1", remarkName.GetRemarkName(1), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
                masterColMap.AddColumn("Remark2", remarkName.GetRemarkName(2), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
                masterColMap.AddColumn("Remark3", remarkName.GetRemarkName(3), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
                masterColMap.AddColumn("Remark4", remarkName.GetRemarkName(4), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);                                
            }

            CYDETOR.TelroNex.Common.AuditColumnMap detailColMap = new CYDETOR.TelroNex.Common.AuditColumnMap(Localization.Localizer.GetString(BonusPointAdjustmentStringId.Detail), ds.Tables[DetailTableName]);
            detailColMap.AddColumn("MemberNo", Localization.Localizer.GetString(BonusPointAdjustmentStringId.MemberNo), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.String);
            detailColMap.AddColumn("Point", Localization.Localizer.GetString(BonusPointAdjustmentStringId.Point), CYDETOR.TelroNex.Common.DocumentAuditTrail.ColumnType.Decimal);
            
            CYDETOR.TelroNex.Common.DocumentAuditTrail docAuditTrail = new CYDETOR.TelroNex.Common.DocumentAuditTrail(dbSetting, "PA");
            docAuditTrail.PostAuditLog(masterColMap, detailColMap, dbSetting, eventType);
            string auditLog = "";
            // BuildAuditLog fills auditLog by reference; it becomes the detail text of the
            // activity entry.
            docAuditTrail.BuildAuditLog(masterColMap, detailColMap, eventType, ref auditLog);
            
            long dockey;
            // A deleted row's current values cannot be read, so the key is taken from the Original
            // version.
            if (ds.Tables[MasterTableName].Rows[0].RowState == DataRowState.Deleted)
                dockey = Convert.ToInt64(masterRow["DocKey", DataRowVersion.Original]);
            else
                dockey = Convert.ToInt64(masterRow["DocKey"]);
            string activityString = "";
            if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.Add)
            {
                activityString = Localization.Localizer.GetString(BonusPointAdjustmentStringId.CreateNewBonusPointAdjustment, myUserAuthentication.LoginUserID, masterRow["DocNo"].ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "PA", dockey, 0, activityString, auditLog);
            }
            else if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.Edit)
            {
                // Edits are logged only when the audit text is non-empty. The Original DocNo is
                // used so a renamed document is logged under its previous number.
                if (auditLog.Length > 0)
                {
                    activityString = Localization.Localizer.GetString(BonusPointAdjustmentStringId.UpdatedBonusPointAdjustment, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                    CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "PA", dockey, 0, activityString, auditLog);
                }
            }
            else if (eventType == CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete)
            {
                activityString = Localization.Localizer.GetString(BonusPointAdjustmentStringId.DeletedBonusPointAdjustment, myUserAuthentication.LoginUserID, masterRow["DocNo", DataRowVersion.Original].ToString());
                CYDETOR.TelroNex.ActivityStream.Activity.Log(myDBSetting, "PA", dockey, 0, activityString, auditLog);
            }
        }

        /// <summary>
        /// Decides per detail row whether to add or remove its point transaction. The master's
        /// DocNo and DocDate are copied into each added row, so the detail table gets those columns
        /// if it lacks them.
        /// </summary>
        protected void PostToBonusPointTrans(DataSet ds, DBSetting newDBSetting, bool isDelete)
        {
            BonusPointTransCommand bonustranscmd = BonusPointTransCommand.Create(newDBSetting);
            if (!ds.Tables[DetailTableName].Columns.Contains("DocNo"))
                ds.Tables[DetailTableName].Columns.Add("DocNo", typeof(string));
            if (!ds.Tables[DetailTableName].Columns.Contains("DocDate"))
                ds.Tables[DetailTableName].Columns.Add("DocDate", typeof(DateTime));
            // A cancelled master sends every detail row down the removal path, just as isDelete
            // does.
            bool isCancelled = Convert.TextToBoolean(ds.Tables[MasterTableName].Rows[0]["Cancelled"]);
            foreach (DataRow detailrow in ds.Tables[DetailTableName].Rows)
            {
                // A row is posted only when it is not deleted and has both MemberNo and Point. A
                // row missing either value is removed instead of added.
                if (!isDelete && detailrow.RowState != DataRowState.Deleted && detailrow["MemberNo"] != DBNull.Value && detailrow["Point"] != DBNull.Value && !isCancelled)
                {
                    detailrow["DocNo"] = ds.Tables[MasterTableName].Rows[0]["DocNo"].ToString();
                    detailrow["DocDate"] = Convert.ToDateTime(ds.Tables[MasterTableName].Rows[0]["DocDate"]);
                    bonustranscmd.AddPointTrans("PA", detailrow);
                }
                else
                {
                    // RejectChanges restores a deleted row to its original, unchanged state so its
                    // values can be read for removal; the row then no longer counts as deleted in
                    // this DataSet.
                    if (detailrow.RowState == DataRowState.Deleted)
                        detailrow.RejectChanges();
                    bonustranscmd.RemovePointTrans("PA", detailrow);
                }
            }
            
        }

        #region Protected Virtual Method
 

        /// <summary>
        /// Navigation and loading defaults: -1 means no document and null means no data, so the
        /// public View methods return null unless a subclass overrides these.
        /// </summary>
        protected virtual long LoadFirst()
        {
            return -1;
        }

        protected virtual long LoadLast()
        {
            return -1;
        }

        protected virtual long LoadNext(string docNo)
        {
            return -1;
        }

        protected virtual long LoadPrev(string docNo)
        {
            return -1;
        }

        protected virtual DataSet LoadData(long docKey)
        {
            return null;
        }

        protected virtual DataSet LoadData(string docNo)
        {
            return null;
        }

        protected virtual void DeleteData(long docKey)
        {
        }

        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }
        #endregion


        /// <summary>
        /// Base versions report zero rows and leave any result table untouched.
        /// </summary>
        public virtual int InquireAllMaster(String columnSQL)
        {

            return 0;
        }

        public virtual int SearchMaster(CYDETOR.TelroNex.SearchFilter.SearchCriteria criteria, String columnSQL,
            DataTable resultTable, String MultiSelectColumnName)
        {

            return 0;
        }

        /// <summary>
        /// Does nothing in the base class; being protected internal, it can be called from within
        /// the assembly to persist a document.
        /// </summary>
        protected internal virtual void SaveData( BonusPointAdjustment bonusPointAdjustment)
        {

        }

		public virtual void SaveDocumentInfoTable(System.Data.DataTable table)
		{
			
		}

		/// <summary>
		/// The base version returns null for any set of keys.
		/// </summary>
		public virtual System.Data.DataTable GetDocumentInfoTable(long[] docKeys)  
		{
			return null;
		}         

		/// <summary>
		/// Search hooks with empty base bodies: results are meant to go into resultDataTable, with
		/// checkEditColumnName naming the selection column.
		/// </summary>
		public virtual void DocumentListingBasicSearch(BonusPointAdjustmentReportingCriteria criteria, String columnName,
				System.Data.DataTable resultDataTable, String checkEditColumnName)    
		{
		}
		public virtual void DocumentListingAdvanceSearch(AdvancedBonusPointAdjustmentCriteria criteria, String columnName,
			System.Data.DataTable resultDataTable, String checkEditColumnName)    
		{
		}     
    }
}
