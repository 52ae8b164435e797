/*
 * Manages GST capital goods documents. A factory picks the database-specific command, and this
 * base class builds maintenance objects for new, viewed and edited documents, deletes by key,
 * shapes report data sets and writes audit trail entries. Document data arrives from virtual
 * loaders as a DataSet with Master, Detail and DisposalDetail tables. Detail rows hang under the
 * master by DocKey, and DisposalDetail rows hang under a Detail row through ParentDtlKey = DtlKey.
 * Audit logging maps columns to localized labels, then builds a one-line summary and a detailed
 * message from the event type and each row's state. Instances should come from Create, which fills
 * the settings later used to format dates and money.
 */
namespace CYDETOR.TelroNex.GSTProcessor
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Authentication;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.GeneralMaint;
    using CYDETOR.TelroNex.GL;
    using CYDETOR.TelroNex.Invoicing;
    using CYDETOR.TelroNex.Report;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using CYDETOR.Utils;
    using System;
    using System.Data;
    using System.Linq;
    using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
    using System.Data.SqlClient;
    using System.Windows.Forms;

    /// <summary>
    /// Base command for GST capital goods documents. The data-access members are virtual with empty
    /// or null bodies; the reporting, maintenance-object and audit-log logic here calls them and
    /// works on the DataSet they return.
    /// </summary>
    public class GSTCapitalGoodsCommand
    {
        // Fields
        protected const string DetailTableName = "Detail";
        /// <summary>
        /// Connection settings set by Create. They are passed to the key registry, the report data
        /// set and nothing else in this class; the audit trail uses its own DBSetting argument.
        /// </summary>
        protected CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Optional owning form, exposed through FormOwner. The constructor starts it as null.
        /// </summary>
        protected System.Windows.Forms.Form myInvokeFormOwner;
        /// <summary>
        /// Report options restored from the per-user setting file in the constructor. The field is
        /// never null once construction finishes.
        /// </summary>
        private BasicReportOption myReportOption;
        protected FormGSTCapitalGoodsCmdDataTables myAllOtherFormDataTable;
        protected DataSet myGSTCapitalGoodsDataSet;
        /// <summary>
        /// Date formatting source for audit values of DateType, filled by Create.
        /// </summary>
        protected GeneralSetting myGeneralSetting;
        /// <summary>
        /// Currency and quantity formatting source for audit values, filled by Create.
        /// </summary>
        protected DecimalSetting myDecimalSetting;
        protected UserAuthentication myUserAuthentication;

        //Report Style
        public const string DocumentStyleReportType = "GST Capital Goods Document";
        public const string ListingStyleReportType = "GST Capital Goods Listing";

        /// <summary>
        /// Whole-table selects named for saving. They are not used by the code in this class.
        /// </summary>
        protected const string SaveMasterDataSQL = " SELECT * FROM GSTCapitalGoods";
        protected const string SaveDetailDataSQL = " SELECT * FROM GSTCapitalGoodsDTL";
        protected const string SaveDisposalDetailDataSQL = " SELECT * FROM GSTCapitalGoodsDTL";
        protected const string DeleteMasterDataSQL = " DELETE FROM GSTCapitalGoods Where DocKey=@DocKey"; 
        protected const string DeleteDetailDataSQL = " DELETE FROM GSTCapitalGoodsDTL Where DocKey=@DocKey"; 

        /// <summary>
        /// DataSet table names. The table lookups below and the relations in PreparingReportDataSet
        /// depend on the loaded tables carrying exactly these names.
        /// </summary>
        protected const string MasterTableName = "Master";
        protected const string DisposalDetailTableName = "DisposalDetail";
        public const string DisposalDetailRelationName = "DisposalDetailRelation";
        public const string myMasterCommandSQL = " Select * From GSTCapitalGoods Where DocKey = @DocKey ";
        /// <summary>
        /// Plain detail lines are the rows with no parent. Rows that have a ParentDtlKey are loaded
        /// separately as disposal details below.
        /// </summary>
        public const string myDetailCommandSQL = " Select * From GSTCapitalGoodsDTL Where DocKey = @DocKey AND ParentDtlKey Is Null ";
        public const string myDisposalDetailCommandSQL = " Select * From GSTCapitalGoodsDTL Where DocKey = @DocKey AND ParentDtlKey Is Not Null ";

        /// <summary>
        /// Internal, so outside code gets instances only through Create. Report options load here
        /// because they are per user, not per database.
        /// </summary>
        internal GSTCapitalGoodsCommand()
        {
            myInvokeFormOwner = null;
            
            try
            {
                // Any failure is swallowed. That covers a missing file, a read error, or a stored
                // object that is not a BasicReportOption (the cast throws). Each of these ends in
                // the fallback below.
                myReportOption = (BasicReportOption)PersistenceUtil.LoadUserSetting("GSTCapitalGoods.setting");
            }
            catch
            {
            }

            // Reached when loading failed or returned null, so ReportOption always has a usable
            // object.
            if (myReportOption == null)
            {
                myReportOption = new BasicReportOption();
            }

        }

        /// <summary>
        /// Only the SQL server type produces a command. Every other type goes to
        /// ThrowServerTypeNotSupportedException.
        /// </summary>
        public static GSTCapitalGoodsCommand Create(CYDETOR.Data.DBSetting dbSetting)
        {
            GSTCapitalGoodsCommand newCommand = null;
            if (dbSetting.ServerType == CYDETOR.Data.DBServerType.SQL)
            {
                newCommand = new GSTCapitalGoodsCommandSql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            // The settings are attached after construction. A command built any other way has null
            // settings, and audit formatting of dates and money depends on them.
            newCommand.myDBSetting = dbSetting;
            newCommand.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            newCommand.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            newCommand.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            return newCommand;
        }

        /// <summary>
        /// Writes under the same key the constructor reads, so the next command created picks up
        /// these options.
        /// </summary>
        public void SaveReportOption()
        {
            PersistenceUtil.SaveUserSetting(myReportOption, "GSTCapitalGoods.setting");
        }

        /// <summary>
        /// The base returns null. AddNewMasterRow passes -1 for a new document. View and Edit index
        /// the result's Master table, so whatever supplies the data must return a set containing
        /// it.
        /// </summary>
        public virtual DataSet LoadData(long docKey)
        {
            return null;
        }

        /// <summary>
        /// Called once per key by Delete. The base does nothing.
        /// </summary>
        protected virtual void DeleteData(long docKey)
        {
        }

        /// <summary>
        /// Base is a no-op. The parameters allow filling resultDataTable with one column, or only
        /// its schema when isLoadSchema is true.
        /// </summary>
        public virtual void LoadAllMasterData(string ColumnName, DataTable resultDataTable, bool isLoadSchema)
        {
        }

        /// <summary>
        /// Receives the maintenance object and the audit event type to record. The base does
        /// nothing.
        /// </summary>
        internal virtual void SaveData(GSTCapitalGoodsMaintainance GSTCapitalGoods, AuditTrail.EventType eventType)
        {
        }

        /// <summary>
        /// Criteria-driven search into resultDataTable. The base adds no rows.
        /// </summary>
        public virtual void AdvanceSearch(GSTCapitalGoodsAdvanceCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {
        }

        public virtual void BasicSearch(GSTCapitalGoodsCriteria criteria, string columnName, DataTable resultDataTable, string checkEditColumnName)
        {

        }

        /// <summary>
        /// Supplies the three-table set consumed by GetReportDataSource(long).
        /// PreparingReportDataSet reads its tables by position 0, 1 and 2.
        /// </summary>
        protected virtual DataSet LoadReportData(long docKey)
        {
            return null;
        }

        public virtual DataTable LoadGSTCapitalGoodsListing(GSTCapitalGoodsListingCriteria GSTCapitalGoodsListingCriteria)
        {
            return null;
        }

        public virtual DataTable GetAllGSTCapitalGoods()
        {
            return null;
        }

        /// <summary>
        /// Base returns null. The object return type allows a DBNull or missing result from a data
        /// source.
        /// </summary>
        public virtual object GetCapitalGoodsScheduleMaxDate(long docKey)
        {
            return null;
        }

        /// <summary>
        /// The base reports no duplicate for any description.
        /// </summary>
        internal virtual bool IsDuplicateDescription(long docKey, string description)
        {
            return false;
        }

        // Properties
        public BasicReportOption ReportOption
        {
            get
            {
                return myReportOption;
            }
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        public System.Windows.Forms.Form FormOwner
        {
            get
            {
                return myInvokeFormOwner;
            }
            set
            {
                myInvokeFormOwner = value;
            }
        }

        public FormGSTCapitalGoodsCmdDataTables AllOtherFormDataTable
        {
            get
            {
                return myAllOtherFormDataTable;
            }
            set
            {
                myAllOtherFormDataTable = value;
            }
        }

        /// <summary>
        /// Exposes the shared data set field. Nothing in this class assigns it, so it stays null
        /// unless set elsewhere.
        /// </summary>
        public System.Data.DataSet dsGSTCapitalGoods
        {
            get
            {
                return myGSTCapitalGoodsDataSet;
            }
        }

        /// <summary>
        /// Loads the empty shape for key -1 and adds one initialised master row. It then wraps the
        /// set in a New-mode maintenance object, so the row's state is Added.
        /// </summary>
        public GSTCapitalGoodsMaintainance AddNewMasterRow()
        {
            DataSet newDataSet = LoadData(-1);
            // NewRow takes the table's schema, so every column InitNewMasterRow assigns must exist
            // in the Master table or the assignment throws.
            DataRow newRow = newDataSet.Tables[MasterTableName].NewRow();
            InitNewMasterRow(newRow);
            newDataSet.Tables[MasterTableName].Rows.Add(newRow);
            return new GSTCapitalGoodsMaintainance(this, newDataSet, GSTCapitalGoodsAction.New);
        }
     
        /// <summary>
        /// Fills the defaults for a new master row. BeginEdit/EndEdit apply them as one edit.
        /// </summary>
        private void InitNewMasterRow(DataRow row)
        {
            CYDETOR.Data.DBRegistry registry = CYDETOR.Data.DBRegistry.Create(myDBSetting);            
            row.BeginEdit();            

            // The document key comes from the database registry counter for GlobalUniqueKey rather
            // than from the table, so keys stay unique across documents.
            row["DocKey"] = registry.IncOne(new GlobalUniqueKey());
            row["CapitalCode"] = "";
            row["Description"] = "";
            row["CommenceDate"] = DateTime.Today;
            // IsLost is stored as text. GetColumnValue turns it back with TextToBoolean when
            // logging.
            row["IsLost"] = CYDETOR.Data.Convert.BooleanToText(false);
            // Default of 10 intervals for the capital goods schedule.
            row["NumOfInterval"] = 10;
            row["TotalAmount"] = 0;
            row["TotalTax"] = 0;

            row.EndEdit();
        }        

        /// <summary>
        /// Returns null when docKey has no master row, so callers must check for null before use.
        /// </summary>
        public GSTCapitalGoodsMaintainance View(long docKey)
        {
            DataSet newDataSet = LoadData(docKey);
            return InternalView(newDataSet);
        }

        /// <summary>
        /// Shared check used by View. An empty Master table means the key was not found.
        /// </summary>
        private GSTCapitalGoodsMaintainance InternalView(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
            {
                return null;
            }

            return new GSTCapitalGoodsMaintainance(this, newDataSet, GSTCapitalGoodsAction.View);
        }

        public GSTCapitalGoodsMaintainance Edit(long docKey)
        {
            DataSet newDataSet = LoadData(docKey);
            return InternalEdit(newDataSet);
        }

        /// <summary>
        /// Same not-found rule as InternalView, but opens the document in Edit mode.
        /// </summary>
        private GSTCapitalGoodsMaintainance InternalEdit(DataSet newDataSet)
        {
            if (newDataSet.Tables[MasterTableName].Rows.Count == 0)
            {
                return null;
            }

            return new GSTCapitalGoodsMaintainance(this, newDataSet, GSTCapitalGoodsAction.Edit);
        }

        /// <summary>
        /// Deletes in array order, each key on its own call. An empty array does nothing. An
        /// exception on one key stops the loop, and later keys are not processed.
        /// </summary>
        public void Delete(long[] docKeys)
        {
            for (int i = 0; i < docKeys.Length; i++)
            {
                System.Int64 docKey = docKeys[i];

                DeleteData(docKey);
            }
        }

        /// <summary>
        /// Copies the first row of dataTableSource into datatable. If datatable already holds that
        /// DocKey, the existing row is updated; otherwise a new row is added.
        /// </summary>
        protected void UpdateRowOtherDataTables(DataTable datatable, DataTable dataTableSource)
        {
            // Rows.Find needs a primary key. When the table has none, DocKey becomes the key; the
            // table is changed permanently.
            if (datatable.PrimaryKey.Length == 0)
            {
                datatable.PrimaryKey = new DataColumn[] { datatable.Columns["DocKey"] };
            }

            try
            {
                // Only the first source row is used. An empty source throws here, and the catch
                // below absorbs it, leaving datatable unchanged.
                DataRow newRow = datatable.Rows.Find(dataTableSource.Rows[0]["DocKey"]);

                if (newRow == null)
                {
                    newRow = datatable.NewRow();
                }
                
                // Copies columns by matching name. Target columns absent from the source keep
                // their current value, or their default for a new row.
                foreach (DataColumn col in newRow.Table.Columns)
                {
                    int oriSourceColIdx = dataTableSource.Columns.IndexOf(col.ColumnName);
                    if (oriSourceColIdx >= 0)
                        newRow[col] = dataTableSource.Rows[0][oriSourceColIdx];
                }
                newRow.EndEdit();

                // A row still Detached was just created by NewRow, so it must be added. A found
                // row was edited in place.
                if (newRow.RowState == DataRowState.Detached)
                {
                    datatable.Rows.Add(newRow);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Signature matches UpdateRowOtherDataTables, so that method can be bound to it.
        /// </summary>
        protected delegate void OnUpdateRowOtherDataTablesDelegate(DataTable datatable, DataTable dataTableSource);
        
        /// <summary>
        /// Report data for one saved document. The loaded set is reshaped into the three-table
        /// report set with its relations.
        /// </summary>
        public object GetReportDataSource(long docKey)
        {
            DataSet ds = LoadReportData(docKey);
            return PreparingReportDataSet(ds);
        }

        public object GetReportDataSource(DataSet ds)
        {
            return PreparingReportDataSet(ds);
        }

        /// <summary>
        /// Listing variant. Sort order and a one-row Report Option table are added on top of the
        /// shaped report set.
        /// </summary>
        public object GetReportDataSource(DataSet ds, GSTCapitalGoodsListingCriteria criteria)
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet dsReport = PreparingReportDataSet(ds);

            // Adds an untyped SortID column to the detail table (position 1) only when it is
            // missing, so repeated calls do not throw on a duplicate column.
            if (!dsReport.Tables[1].Columns.Contains("SortID"))
            {
                dsReport.Tables[1].Columns.Add("SortID");
            }

            //Master
            if (criteria != null)
            {
                if (criteria.SortBy == GSTCapitalGoodsListingSortByOption.CapitalCode)
                {
                    dsReport.Tables[0].DefaultView.Sort = "CapitalCode";
                }
                else if (criteria.SortBy == GSTCapitalGoodsListingSortByOption.Description)
                {
                    dsReport.Tables[0].DefaultView.Sort = "Description";
                }
                else if (criteria.SortBy == GSTCapitalGoodsListingSortByOption.CommenceDate)
                {
                    dsReport.Tables[0].DefaultView.Sort = "CommenceDate";
                }
                else if (criteria.SortBy == GSTCapitalGoodsListingSortByOption.NumOfInterval)
                {
                    dsReport.Tables[0].DefaultView.Sort = "NumOfInterval";
                }
            }

            // One-row table describing the criteria, for report layouts to print.
            DataTable dt = new DataTable("Report Option");
            dt.Columns.Add("Criteria", typeof(string));
            dt.Columns.Add("ShowCriteria", typeof(string));
            dt.Columns.Add("SortBy", typeof(string));
            
            if (criteria != null)
            {
                DataRow dr = dt.NewRow();
                dr["Criteria"] = criteria.ReadableText;
                dr["ShowCriteria"] = criteria.IsShowCriteria ? "Yes" : "No";
                dr["SortBy"] = criteria.SortBy;
                dt.Rows.Add(dr);
            }
            else
            {
                // Without criteria, the row describes the defaults: criteria shown, sorted by
                // CapitalCode. The master view above stays unsorted in this case.
                DataRow dr = dt.NewRow();
                dr["Criteria"] = "Default criteria";
                dr["ShowCriteria"] = "Yes";
                dr["SortBy"] = GSTCapitalGoodsListingSortByOption.CapitalCode;
                dt.Rows.Add(dr);
            }

            dsReport.Tables.Add(dt);

            return dsReport;
        }

        /// <summary>
        /// Builds the report set by copying tables 0, 1 and 2 of the input. These must be Master,
        /// Detail and DisposalDetail in that order, because the relations then look them up by
        /// those names.
        /// </summary>
        private CYDETOR.TelroNex.Report.DocumentReportDataSet PreparingReportDataSet(DataSet dsReportData)
        {
            CYDETOR.TelroNex.Report.DocumentReportDataSet dsReport = new CYDETOR.TelroNex.Report.DocumentReportDataSet(myDBSetting,
                "GST Capital Goods", "GST Capital Goods Master", "GST Capital Goods Detail", "GST Capital Goods Disposal Detail");

            DataTable masterTable = dsReportData.Tables[0];
            // Copy is needed because a DataTable cannot belong to two DataSets. Copying leaves the
            // source set intact.
            dsReport.Tables.Add(masterTable.Copy());

            DataTable detailTable = dsReportData.Tables[1];
            dsReport.Tables.Add(detailTable.Copy());

            DataTable disposalDetailTable = dsReportData.Tables[2];
            dsReport.Tables.Add(disposalDetailTable.Copy());

            // Master-to-detail relation on DocKey. The false argument skips unique and foreign key
            // constraints, so detail rows without a matching master do not throw.
            DataRelation masterDetailRelation = new DataRelation("MasterDetailRelation",
                dsReport.Tables[MasterTableName].Columns["DocKey"],
                dsReport.Tables[DetailTableName].Columns["DocKey"], false);

            dsReport.Relations.Add(masterDetailRelation);

            // Disposal rows link to their parent detail line: Detail.DtlKey to
            // DisposalDetail.ParentDtlKey. The name is public so report layouts can refer to it.
            masterDetailRelation = new DataRelation(DisposalDetailRelationName,
                dsReport.Tables[DetailTableName].Columns["DtlKey"],
                dsReport.Tables[DisposalDetailTableName].Columns["ParentDtlKey"], false);

            dsReport.Relations.Add(masterDetailRelation);

            // Runs after the three tables and relations are in place.
            dsReport.AddDefaultTables();

            return dsReport;
        }

        /// <summary>
        /// Same shaping as a real report, but fed by LoadDesignReportData.
        /// </summary>
        public object GetReportDesignerDataSource()
        {
            DataSet ds = LoadDesignReportData();
            return PreparingReportDataSet(ds);
        }

        /// <summary>
        /// Listing designer data: design-time data plus the listing sort and Report Option table.
        /// </summary>
        public object GetListingReportDesignerDataSource(GSTCapitalGoodsListingCriteria criteria)
        {
            DataSet ds = LoadDesignReportData();
            return (DocumentReportDataSet)GetReportDataSource(ds, criteria);
        }

        /// <summary>
        /// Base returns null. Both designer methods pass the result straight to table indexing, so
        /// the data source must supply the three tables.
        /// </summary>
        protected virtual DataSet LoadDesignReportData()
        {
            return null;
        }

        /// <summary>
        /// Describes which columns of each table go into the audit text and how each is formatted.
        /// It then builds the summary and message and writes them with AuditTrail.Log.
        /// </summary>
        protected void PostAuditLog(DataSet ds, CYDETOR.Data.DBSetting newDBSetting, AuditTrail.EventType eventType)
        {
            AuditColumnMap masterColMap = new AuditColumnMap(Localizer.GetString(GSTCapitalGoodsStringId.GSTCG), ds.Tables[MasterTableName]);
            masterColMap.AddColumn("CapitalCode", Localizer.GetString(GSTCapitalGoodsStringId.CapitalCode), DocumentAuditTrail.ColumnType.DefaultStringType, true);
            masterColMap.AddColumn("Description", Localizer.GetString(GSTCapitalGoodsStringId.Description), DocumentAuditTrail.ColumnType.DefaultStringType);
            masterColMap.AddColumn("CommenceDate", Localizer.GetString(GSTCapitalGoodsStringId.CommenceDate), DocumentAuditTrail.ColumnType.DateType);
            masterColMap.AddColumn("DisposalDate", Localizer.GetString(GSTCapitalGoodsStringId.DisposalDate), DocumentAuditTrail.ColumnType.DateType);
            masterColMap.AddColumn("IsLost", Localizer.GetString(GSTCapitalGoodsStringId.IsLost), DocumentAuditTrail.ColumnType.BoolType);
            masterColMap.AddColumn("DocumentLink", Localizer.GetString(GSTCapitalGoodsStringId.DocumentLink), DocumentAuditTrail.ColumnType.DefaultStringType);
            masterColMap.AddColumn("NumOfInterval", Localizer.GetString(GSTCapitalGoodsStringId.NumOfInterval), DocumentAuditTrail.ColumnType.IntegerType);
            masterColMap.AddColumn("TotalAmount", Localizer.GetString(GSTCapitalGoodsStringId.TotalAmount), DocumentAuditTrail.ColumnType.CurrencyType);
            masterColMap.AddColumn("TotalTax", Localizer.GetString(GSTCapitalGoodsStringId.TotalTax), DocumentAuditTrail.ColumnType.CurrencyType);
            masterColMap.AddColumn("FurtherDescription", Localizer.GetString(GSTCapitalGoodsStringId.FurtherDescription), DocumentAuditTrail.ColumnType.DefaultStringType);

            // Only these detail columns are compared or printed. Changes to unmapped columns, such
            // as the keys, produce no log text.
            AuditColumnMap detailColMap = new AuditColumnMap(Localizer.GetString(GSTCapitalGoodsStringId.Detail), ds.Tables[DetailTableName]);
            detailColMap.AddColumn("Description", Localizer.GetString(GSTCapitalGoodsStringId.Description), DocumentAuditTrail.ColumnType.DefaultStringType);
            detailColMap.AddColumn("IncurredDate", Localizer.GetString(GSTCapitalGoodsStringId.IncurredDate), DocumentAuditTrail.ColumnType.DateType);
            detailColMap.AddColumn("Amount", Localizer.GetString(GSTCapitalGoodsStringId.Amount), DocumentAuditTrail.ColumnType.CurrencyType);
            detailColMap.AddColumn("Tax", Localizer.GetString(GSTCapitalGoodsStringId.Tax), DocumentAuditTrail.ColumnType.CurrencyType);
            detailColMap.AddColumn("FurtherDescription", Localizer.GetString(GSTCapitalGoodsStringId.FurtherDescription), DocumentAuditTrail.ColumnType.DefaultStringType);

            // Both detail maps share the Detail label, so disposal lines read the same heading as
            // plain detail lines in the log.
            AuditColumnMap disposalDetailColMap = new AuditColumnMap(Localizer.GetString(GSTCapitalGoodsStringId.Detail), ds.Tables[DisposalDetailTableName]);
            disposalDetailColMap.AddColumn("Description", Localizer.GetString(GSTCapitalGoodsStringId.Description), DocumentAuditTrail.ColumnType.DefaultStringType);
            disposalDetailColMap.AddColumn("DisposalDate", Localizer.GetString(GSTCapitalGoodsStringId.DisposalDate), DocumentAuditTrail.ColumnType.DateType);
            disposalDetailColMap.AddColumn("IsLost", Localizer.GetString(GSTCapitalGoodsStringId.IsLost), DocumentAuditTrail.ColumnType.BoolType);
            disposalDetailColMap.AddColumn("Amount", Localizer.GetString(GSTCapitalGoodsStringId.Amount), DocumentAuditTrail.ColumnType.CurrencyType);
            disposalDetailColMap.AddColumn("Tax", Localizer.GetString(GSTCapitalGoodsStringId.Tax), DocumentAuditTrail.ColumnType.CurrencyType);

            // Filled through the ref parameter with the detailed multi-line text. The return value
            // is the one-line summary.
            string message = "";
            AuditTrail auditTrail = new AuditTrail(newDBSetting);
            string log = BuildAuditLog(auditTrail, masterColMap, detailColMap, disposalDetailColMap, eventType, ref message);
            AuditTrail.Log(newDBSetting, "", 0, eventType, log, message);
        }

        /// <summary>
        /// Uses the first master row. A deleted row can only be read in its Original version
        /// (Current throws), so that version is chosen for the code and the printed values.
        /// </summary>
        private string BuildAuditLog(CYDETOR.TelroNex.Common.AuditTrail auditTrail, AuditColumnMap masterColMap, AuditColumnMap detailColMap, AuditColumnMap disposalDetailColMap, AuditTrail.EventType eventType, ref string message)
        {
            DataRow masterRow = masterColMap.Table.Rows[0];

            DataRowVersion versionToDisplay;
            if (masterRow.RowState == DataRowState.Deleted)
            {
                versionToDisplay = DataRowVersion.Original;
            }
            else
            {
                versionToDisplay = DataRowVersion.Current;
            }

            string CapitalCode = masterRow["CapitalCode", versionToDisplay].ToString();

            string returnLog = "";
            System.Text.StringBuilder message2 = new System.Text.StringBuilder();


            string valueString;

            // New logs only the summary with an empty message. An event type not listed leaves
            // both the summary and the message empty.
            switch (eventType)
            {
                case AuditTrail.EventType.New:

                    returnLog = "New " + masterColMap.DisplayName + ": " + CapitalCode;
                    break;

                case AuditTrail.EventType.Edit:

                    returnLog = "Edit " + masterColMap.DisplayName + ": " + CapitalCode;

                    // Despite its name, the flag records whether any master column changed, so a
                    // newline separates master changes from detail text only when there were some.
                    bool isFirstCol = false;
                    for (int i = 0; i < masterColMap.Count; i++)
                    {
                        valueString = GetEditColumnValue(auditTrail, masterColMap[i], masterRow);
                        if (valueString.Length > 0)
                        {
                            message2.Append(valueString);
                            isFirstCol = true;
                        }
                    }
                    if (isFirstCol == true)
                        message2.Append(Environment.NewLine);

                    message2.Append(this.BuildAuditLogFromAuditColumnMap(auditTrail, detailColMap, eventType));
                    message2.Append(this.BuildAuditLogFromAuditColumnMap(auditTrail, disposalDetailColMap, eventType));

                    break;

                case AuditTrail.EventType.Delete:

                    returnLog = "Delete " + masterColMap.DisplayName + ": " + CapitalCode;
                    
                    // On delete, every non-empty master value is printed from the version chosen
                    // above, followed by every detail and disposal row.
                    for (int i = 0; i < masterColMap.Count; i++)
                    {
                        valueString = GetColumnValue(masterColMap[i], masterRow, versionToDisplay);
                        if (valueString.Length > 0)
                        {
                            message2.Append(valueString);
                        }
                    }

                    message2.Append(this.BuildAuditLogFromAuditColumnMap(auditTrail, detailColMap, eventType));
                    message2.Append(this.BuildAuditLogFromAuditColumnMap(auditTrail, disposalDetailColMap, eventType));

                    break;
            }

            message = message2.ToString();
            return returnLog;

        }

        /// <summary>
        /// Produces the detail part of the message. On Delete, every row is printed. On Edit, rows
        /// are handled by state: Added rows print Current values, Modified rows print only changed
        /// columns, and Deleted rows print Original values. Any other event returns an empty
        /// string.
        /// </summary>
        private string BuildAuditLogFromAuditColumnMap(CYDETOR.TelroNex.Common.AuditTrail auditTrail, AuditColumnMap columnMap, AuditTrail.EventType eventType)
        {
            string valueStr;
            System.Text.StringBuilder message = new System.Text.StringBuilder();

            if (eventType == AuditTrail.EventType.Delete)
            {
                foreach (DataRow row in columnMap.Table.Rows)
                {
                    message.Append("Delete " + columnMap.DisplayName + Environment.NewLine);

                    for (int i = 0; i < columnMap.Count; i++)
                    {
                        // A row can still be non-deleted when the whole document is deleted; such
                        // rows are read from Current.
                        if (row.RowState == DataRowState.Deleted)
                        {
                            valueStr = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                        }
                        else
                        {
                            valueStr = GetColumnValue(columnMap[i], row);
                        }
                        if (valueStr.Length > 0)
                        {
                            message.Append(valueStr);
                        }
                    }
                }
            }
            else if (eventType == AuditTrail.EventType.Edit)
            {
                foreach (DataRow row in columnMap.Table.Rows)
                {
                    // Unchanged rows add nothing to an edit log. Detached rows have no version
                    // that can be read.
                    if (row.RowState != DataRowState.Unchanged && row.RowState != DataRowState.Detached)
                    {
                        if (row.RowState == DataRowState.Added)
                        {
                            message.Append("Add " + columnMap.DisplayName + Environment.NewLine);

                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                valueStr = GetColumnValue(columnMap[i], row);
                                if (valueStr.Length > 0)
                                {
                                    message.Append(valueStr ?? "");
                                }
                            }
                            message.Append(Environment.NewLine);
                        }
                        else if (row.RowState == DataRowState.Modified)
                        {
                            string editMessage;
                            string InvKeyValueStr = "";

                            //Get Primary Key Value For Easy User Identify
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                if (columnMap[i].IsKeyColumn)
                                {
                                    if ((InvKeyValueStr.Length > 0) && (!InvKeyValueStr.EndsWith(", ")))
                                        InvKeyValueStr += ", ";

                                    string tempStr = GetColumnValue(columnMap[i], row, DataRowVersion.Original);

                                    // Strips the two-character trailing newline on Windows that
                                    // GetColumnValue appends. For example, "Code: A1\r\n" becomes
                                    // "Code: A1". An empty key value instead removes the ", " just
                                    // added, so "Code: A1, " goes back to "Code: A1".
                                    if (tempStr.Length >= 2)
                                        tempStr = tempStr.Substring(0, tempStr.Length - 2);
                                    else if (tempStr.Length == 0 && InvKeyValueStr.Length >= 2)
                                        InvKeyValueStr = InvKeyValueStr.Substring(0, InvKeyValueStr.Length - 2);
                                    
                                    InvKeyValueStr += tempStr;
                                }
                            }

                            if (InvKeyValueStr.Length > 0)
                                editMessage = "Edit " + columnMap.DisplayName + ": " + InvKeyValueStr + Environment.NewLine;
                            else
                                editMessage = "Edit " + columnMap.DisplayName + Environment.NewLine;

                            // The header is written only if some column reports a change, so a row
                            // that is Modified only in unmapped columns leaves no trace.
                            bool isFirstCol = false;
                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                valueStr = GetEditColumnValue(auditTrail, columnMap[i], row);
                                if (valueStr.Length > 0)
                                {
                                    editMessage += valueStr;
                                    isFirstCol = true;
                                }
                            }
                            if (isFirstCol == true)
                                message.Append(editMessage);
                        }
                        else
                        {
                            // Remaining state is Deleted. Current is not readable there, so
                            // Original values are printed.
                            message.Append("Delete " + columnMap.DisplayName + Environment.NewLine);

                            for (int i = 0; i < columnMap.Count; i++)
                            {
                                valueStr = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                                if (valueStr.Length > 0)
                                {
                                    message.Append(valueStr ?? "");
                                }
                            }
                            message.Append(Environment.NewLine);
                        }
                    }
                }
            }

            return message.ToString();
        }

        private string GetColumnValue(AuditColumn col, DataRow row)
        {
            return GetColumnValue(col, row, DataRowVersion.Current);
        }

        /// <summary>
        /// Formats one column as "Label: value" plus a newline. Null values, and string values that
        /// turn out empty, return "" so callers skip them. For example, a CurrencyType value of
        /// 12.5 is formatted by DecimalSetting before the label is added.
        /// </summary>
        private string GetColumnValue(AuditColumn col, DataRow row, DataRowVersion version)
        {
            string valueStr;
            string columnName = col.Name;
            // Checking DBNull first keeps the converters below from receiving null database
            // values.
            if (row[columnName, version] == System.DBNull.Value)
            {
                return "";
            }
            string columnDisplayString = col.DisplayText;

            switch (col.ColumnType)
            {
                case DocumentAuditTrail.ColumnType.BoolType:
                    // Booleans are stored as text, matching BooleanToText in InitNewMasterRow.
                    valueStr = CYDETOR.Data.Convert.TextToBoolean(row[columnName, version]) ? "True" : "False";
                    break;

                case DocumentAuditTrail.ColumnType.DateType:
                    valueStr = myGeneralSetting.FormatDate(CYDETOR.Data.Convert.ToDateTime(row[columnName, version]));
                    break;

                case DocumentAuditTrail.ColumnType.IntegerType:
                    valueStr = CYDETOR.Data.Convert.ToInt32(row[columnName, version]).ToString();
                    break;

                case DocumentAuditTrail.ColumnType.DefaultStringType:
                    valueStr = row[columnName, version].ToString();
                    if (valueStr.Length == 0)
                    {
                        return "";
                    }
                    break;

                case DocumentAuditTrail.ColumnType.CurrencyType:
                    valueStr = myDecimalSetting.FormatCurrency(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;

                case DocumentAuditTrail.ColumnType.QuantityType:
                    valueStr = myDecimalSetting.FormatQuantity(CYDETOR.Data.Convert.ToDecimal(row[columnName, version]));
                    break;

                default:
                    valueStr = row[columnName, version].ToString();
                    if (valueStr.Length == 0)
                    {
                        return "";
                    }
                    break;
            }

            return columnDisplayString + ": " + valueStr + Environment.NewLine;
        }

        /// <summary>
        /// Leaves the before-and-after comparison of one column to the matching AuditTrail helper.
        /// Callers treat a non-empty result as a change. A column type not listed returns "" and is
        /// never logged.
        /// </summary>
        private string GetEditColumnValue(AuditTrail auditTrail, AuditColumn col, DataRow row)
        {
            string columnName = col.Name;
            string columnDisplayString = col.DisplayText;

            switch (col.ColumnType)
            {
                case DocumentAuditTrail.ColumnType.BoolType:
                    return auditTrail.GetAuditBoolean(row, columnName, columnDisplayString);

                case DocumentAuditTrail.ColumnType.DateType:
                    return auditTrail.GetAuditDate(row, columnName, columnDisplayString);

                case DocumentAuditTrail.ColumnType.IntegerType:
                    return auditTrail.GetAuditInt32(row, columnName, columnDisplayString);

                case DocumentAuditTrail.ColumnType.DefaultStringType:
                    return auditTrail.GetAuditString(row, columnName, columnDisplayString);

                case DocumentAuditTrail.ColumnType.CurrencyType:
                    return auditTrail.GetAuditCurrency(row, columnName, columnDisplayString);

                case DocumentAuditTrail.ColumnType.QuantityType:
                    return auditTrail.GetAuditQuantity(row, columnName, columnDisplayString);

                default:
                    return "";
            }

        }
    }




}
