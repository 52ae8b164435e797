/*
 * Builds and maintains a GST capital goods adjustment schedule. The schedule is held in a
 * two-table DataSet, with master rows keyed by DocKey, DtlKey -1 and Interval, and detail rows for
 * the adjustments. Column-change handlers recalculate base percentages, adjustment percentages and
 * amounts, and push each detail change up to its master row. Create returns a derived SQL command
 * whose virtual hooks load, locate the previous processor period and save, and LoadData attaches
 * the handlers that SaveData detaches around a save.
 * GetOrCreateGSTProcessorForGSTCapitalGoodsSchedule stamps a GST sequence on rows covering the
 * previous period and wraps them in an entity. GenerateJEForGSTCapitalGoodsSchedule posts that
 * entity as one journal entry in a transaction, and DeleteData removes a period's entries and
 * rows, then rebuilds the schedule for the preceding sequence.
 */
namespace CYDETOR.TelroNex.GSTProcessor
{
    using CYDETOR.TelroNex;
    using CYDETOR.TelroNex.Common;
    using CYDETOR.TelroNex.GL.GSTSetting;
    using CYDETOR.TelroNex.GL.JournalEntry;
    using CYDETOR.TelroNex.LicenseControl;
    using CYDETOR.TelroNex.Settings;
    using CYDETOR.TelroNex.Tax;
    using CYDETOR.Data;
    using CYDETOR.Localization;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;
    using Convert = CYDETOR.Data.Convert;

    /// <summary>
    /// Base command. Its constructor is internal and its hooks are empty, so a working instance is
    /// the derived command handed out by Create, with every dependency field filled in.
    /// </summary>
    public class GSTCapitalGoodsScheduleCommand
    {
        /// <summary>
        /// Names of the two tables in the schedule data set; every table lookup in this class goes
        /// through these constants.
        /// </summary>
        public const string MasterTableName = "Master";
        public const string DetailTableName = "Detail";
        public const string RelationName = "MasterDetailRelation";

        protected DBSetting myDBSetting;
        /// <summary>
        /// Holds the Master and Detail tables. It stays null until a load hook fills it, which
        /// LoadData(Period, Period) and HasChanges both check for.
        /// </summary>
        protected DataSet myDSGSTCapitalGoodsSchedule;
        private string myCapitalCode;
        /// <summary>
        /// Period that schedule rows are matched against. A master row is current when its FromDate
        /// period is at or before this period and its ToDate period is at or after it. No code in
        /// this class assigns it, so it comes from the derived hooks.
        /// </summary>
        protected Period myPrevGSTProcessorPeriod;
        protected GSTProcessorCommand myGSTProcessorCommand;
        protected GSTPartialExemptionCommand myGSTPartialExemptionCommand;
        protected DBRegistry myDBReg;
        protected DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private FiscalYear myFiscalYear;
        private GeneralSetting myGeneralSetting;
        /// <summary>
        /// Local and tax base currency codes. When they differ, the journal entry uses a bank-buy
        /// rate between them.
        /// </summary>
        private string myLocalCurrencyCode;
        private string myTaxCurrencyCode;
        /// <summary>
        /// Interval numbers whose CGAAmount{n} master columns are summed into TotalCGAAmount; this
        /// class only reads the list.
        /// </summary>
        protected List<int> myIntervalAdjList = new List<int>();
        /// <summary>
        /// Chooses between deleting and cancelling journal entries in RemoveJEDocument.
        /// </summary>
        private bool myIsDeleteGSTDocument;

        /// <summary>
        /// Account numbers read from GST settings. They are empty when not set, or when reading
        /// failed in Create, and ValidateGSTSetting rejects an empty one.
        /// </summary>
        private string myCapitalGoodsAdjGSTExpensesAccNo = string.Empty;
        private string myCapitalGoodsAdjGSTIncomeAccNo = string.Empty;
        private string myCapitalGoodsAdjSalesAccNo = string.Empty;

        public string CapitalCode
        {
            get { return myCapitalCode; }
            set { myCapitalCode = value; }
        }

        public List<int> IntervalAdjList
        {
            get { return myIntervalAdjList; }
        }

        public DataSet DSGSTCapitalGoodsSchedule
        {
            get { return myDSGSTCapitalGoodsSchedule; }
        }

        public DataTable DtblGSTCapitalGoodsSchedule
        {
            get { return myDSGSTCapitalGoodsSchedule.Tables[MasterTableName]; }
        }

        public DataTable DtblGSTCapitalGoodsScheduleDtl
        {
            get { return myDSGSTCapitalGoodsSchedule.Tables[DetailTableName]; }
        }

        public Period PrevGSTProcessorPeriod
        {
            get { return myPrevGSTProcessorPeriod; }
        }

        public GSTPartialExemptionCommand GSTPartialExemptionCommand
        {
            get { return myGSTPartialExemptionCommand; }
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public DecimalSetting DecimalSetting
        {
            get { return myDecimalSetting; }
        }

        public bool IsDeleteGSTDocument
        {
            get { return myIsDeleteGSTDocument; }
            set { myIsDeleteGSTDocument = value; }
        }

        public string CapitalGoodsAdjGSTExpensesAccNo
        {
            get { return myCapitalGoodsAdjGSTExpensesAccNo; }
        }

        public string CapitalGoodsAdjGSTIncomeAccNo
        {
            get { return myCapitalGoodsAdjGSTIncomeAccNo; }
        }

        public string CapitalGoodsAdjSalesAccNo
        {
            get { return myCapitalGoodsAdjSalesAccNo; }
        }

        /// <summary>
        /// Internal, so outside callers go through Create, which fills in the dependencies that the
        /// methods here use.
        /// </summary>
        internal GSTCapitalGoodsScheduleCommand() { }

        /// <summary>
        /// Creates the command for the server type of dbSetting and loads the shared settings
        /// objects, the currency codes and the three adjustment accounts from that DBSetting.
        /// </summary>
        public static GSTCapitalGoodsScheduleCommand Create(DBSetting dbSetting)
        {
            GSTCapitalGoodsScheduleCommand command = null;
            // Only the SQL server type yields a command; any other type is passed to
            // ThrowServerTypeNotSupportedException.
            if (dbSetting.ServerType == DBServerType.SQL)
                command = new GSTCapitalGoodsScheduleNewCommandSQL();
            else
                dbSetting.ThrowServerTypeNotSupportedException();
            command.myDBSetting = dbSetting;
            command.myGSTProcessorCommand = GSTProcessorCommand.Create(dbSetting);
            command.myGSTPartialExemptionCommand = GSTPartialExemptionCommand.Create(dbSetting);
            command.myDBReg = DBRegistry.Create(dbSetting);
            command.myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            command.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            command.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            command.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            command.myLocalCurrencyCode = command.myGeneralSetting.LocalCurrencyCode;            
            // An empty registry value for the tax base currency falls back to the local currency,
            // so the two codes match and no conversion rate is fetched when posting.
            string taxBaseCurrCode = command.myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxBaseCurrCode.Length == 0)
            {
                taxBaseCurrCode = command.myGeneralSetting.LocalCurrencyCode;
            }
            command.myTaxCurrencyCode = taxBaseCurrCode;
            
            #region Get GST Capital Goods Account Setting
            // A failure reading the three account settings is swallowed and leaves the accounts
            // empty. ReloadGSTSetting reads them again before posting, without this guard.
            try
            {
                GSTSettingCommand gstSettingCommand = GSTSettingCommand.Create(dbSetting);
                command.myCapitalGoodsAdjGSTExpensesAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAdjGSTExpensesAccNo);
                command.myCapitalGoodsAdjGSTIncomeAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAdjGSTIncomeAccNo);
                command.myCapitalGoodsAdjSalesAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAdjSalesAccNo);
            }
            catch { }
            #endregion            

            return command;
        }

        /// <summary>
        /// These base bodies do nothing and GetGSTCapitalGoods returns null, so on this class alone
        /// the data set stays null; the derived command supplies the real loading and saving.
        /// </summary>
        public virtual DataTable GetGSTCapitalGoods() { return null; }
        
        protected virtual void LoadGSTCapitalGoodsScheduleTable(Period StartPeriod, Period EndPeriod) { }
        protected virtual void LoadGSTCapitalGoodsScheduleTable(string capitalCode) { }
        protected virtual void GetPeriodForGSTCapitalGoods(DBSetting dbSetting, Period StartPeriod, Period EndPeriod) { }

        protected virtual void SaveGSTCapitalGoodsScheduleTable() { }

        /// <summary>
        /// False when nothing is loaded. GetChanges returns null when no row in either table is
        /// added, modified or deleted, so any pending edit makes this true. The AcceptChanges call
        /// in GetOrCreateGSTProcessorForGSTCapitalGoodsSchedule resets it.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                if (myDSGSTCapitalGoodsSchedule == null)
                    return false;

                DataSet dstChanges = myDSGSTCapitalGoodsSchedule.GetChanges();
                if (dstChanges == null) return false;

                return dstChanges.Tables.Count > 0;
            }
        }

        /// <summary>
        /// Title built from CapitalCode; an empty code leaves only the fixed prefix and the colon.
        /// </summary>
        public string GetGSTCapitalGoodsScheduleTitle()
        {
            return string.Format("GST Capital Goods Adjustment Schedule : {0}", myCapitalCode);
        }

        /// <summary>
        /// Loads the schedule for the date range, stamps gstSeq on the rows covering the previous
        /// processor period, wraps the data set in an entity and builds that entity's
        /// processor-view tables. Returns null when loading leaves no data set.
        /// </summary>
        public GSTCapitalGoodsScheduleEntity GetOrCreateGSTProcessorForGSTCapitalGoodsSchedule(DateTime startDate, DateTime endDate, int gstSeq)
        {
            Period StartPeriod = new Period(startDate),
            EndPeriod = new Period(endDate);
            
            // LoadData attaches the handlers, so the GSTSeq writes below pass through them. The
            // column name GSTSeq matches no branch in either handler, so nothing is recalculated.
            LoadData(StartPeriod, EndPeriod);
            
            if (myDSGSTCapitalGoodsSchedule == null)
                return null;
            
            // Removing the ColumnChanging handler lifts the lock on IRRate for intervals that
            // already have a journal entry, so recalculation through the entity can rewrite those
            // rates. SaveData attaches the handler again.
            myDSGSTCapitalGoodsSchedule.Tables[DetailTableName].ColumnChanging -= new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleDetail_ColumnChanging);
            
            DataTable dtblMaster = myDSGSTCapitalGoodsSchedule.Tables[MasterTableName];
            DataTable dtblDetail = myDSGSTCapitalGoodsSchedule.Tables[DetailTableName];

            #region Update GSTSeq to GSTCapitalGoodsSchedule
            // A row is stamped when its FromDate-to-ToDate period span contains the previous
            // period. For example, a row from period 3 to period 14 is stamped when the previous
            // period is 12, but not when it is 15.
            foreach (DataRow masterRow in (from x in dtblMaster.AsEnumerable()
                                           where new Period(x.Field<DateTime>("FromDate")).PeriodNo <= myPrevGSTProcessorPeriod.PeriodNo
                                           && new Period(x.Field<DateTime>("ToDate")).PeriodNo >= myPrevGSTProcessorPeriod.PeriodNo
                                           select x).ToList())
            {
                Int64 docKey = Convert.ToInt64(masterRow["DocKey"]);
                int interval = Convert.ToInt32(masterRow["Interval"]);

                // Detail rows belong to the master row that shares their DocKey and Interval;
                // Interval is read as an object and converted.
                foreach (DataRow detailRow in (from x in dtblDetail.AsEnumerable()
                                               where x.Field<Int64>("DocKey") == docKey
                                               && Convert.ToInt32(x.Field<object>("Interval")) == interval
                                               select x).ToList())
                {
                    detailRow["GSTSeq"] = gstSeq;
                }

                // The master row is stamped after its detail rows so both tables carry the same
                // sequence.
                masterRow["GSTSeq"] = gstSeq;
            }
            #endregion

            // The entity receives this data set and endDate, and ReloadGSTProcessorTable then
            // fills its processor tables before the changes are accepted.
            GSTCapitalGoodsScheduleEntity entity = new GSTCapitalGoodsScheduleEntity(this, myDSGSTCapitalGoodsSchedule, endDate);
            
            ReloadGSTProcessorTable(entity);
            
            // Accepting here makes the GSTSeq stamping part of the loaded state, so HasChanges is
            // false afterwards.
            myDSGSTCapitalGoodsSchedule.AcceptChanges();
            return entity;
        }

        /// <summary>
        /// Builds the entity's processor-view tables. They are copies of its master and detail
        /// tables, reduced to the rows covering the previous period, with base percentages and
        /// capital codes added.
        /// </summary>
        internal void ReloadGSTProcessorTable(GSTCapitalGoodsScheduleEntity entity)
        {
            DataTable dtblGSTCapitalGoods = new DataTable();
            DataTable dtblGSTProcessorMaster = new DataTable();
            DataTable dtblGSTProcessorDetail = new DataTable();
            DataTable dtblGSTCapitalGoodsScheduleMaster = entity.MasterTable;

            // Full GSTCapitalGoods table, used only to look up CapitalCode by DocKey. Rows.Find
            // below throws unless this table has a primary key on DocKey.
            myDBSetting.LoadDataTable(dtblGSTCapitalGoods, "SELECT * FROM GSTCapitalGoods", true);

            // Working on copies leaves the entity's own tables untouched while rows are deleted
            // and columns are added here.
            dtblGSTProcessorMaster = entity.MasterTable.Copy();
            dtblGSTProcessorDetail = entity.DetailTable.Copy();

            // Each extra column is added only when it is absent, so a copy that already has it
            // keeps its values.
            if (!dtblGSTProcessorMaster.Columns.Contains("CapitalCode"))
                dtblGSTProcessorMaster.Columns.Add("CapitalCode", typeof(string));
            if (!dtblGSTProcessorDetail.Columns.Contains("BasePercentage"))
                dtblGSTProcessorDetail.Columns.Add("BasePercentage", typeof(decimal));
            if (!dtblGSTProcessorDetail.Columns.Contains("BasePercentageCalcContent"))
                dtblGSTProcessorDetail.Columns.Add("BasePercentageCalcContent", typeof(string));                                  

            // Master rows that start after the previous period or end before it are removed
            // together with their detail rows, leaving only the current interval's rows in the
            // processor view.
            foreach (DataRow adjRow in (from adj in dtblGSTProcessorMaster.AsEnumerable()
                                        where new Period(adj.Field<DateTime>("FromDate")).PeriodNo > myPrevGSTProcessorPeriod.PeriodNo
                                        || new Period(adj.Field<DateTime>("ToDate")).PeriodNo < myPrevGSTProcessorPeriod.PeriodNo
                                        select adj).ToList())
            {
                long docKey = Convert.ToInt64(adjRow["DocKey"]);
                int interval = Convert.ToInt32(adjRow["Interval"]);
                
                foreach (DataRow detailRow in (from addedAdj in dtblGSTProcessorDetail.AsEnumerable()
                                               where addedAdj.RowState != DataRowState.Deleted
                                               && addedAdj.Field<Int64>("DocKey") == docKey
                                               && Convert.ToInt32(addedAdj.Field<object>("Interval")) == interval
                                               select addedAdj).ToList())
                {
                    detailRow.Delete();
                }

                adjRow.Delete();
            }

            // CurrentRows leaves out the rows deleted above. Each detail row takes its base
            // percentage from the master row keyed (DocKey, -1, IntervalAdj) in the entity's
            // original master table, so an interval removed from the copy can still be found.
            foreach (DataRow gstProcessorDetailRow in dtblGSTProcessorDetail.Select("", "", DataViewRowState.CurrentRows))
            {
                long docKey = Convert.ToInt64(gstProcessorDetailRow["DocKey"]);
                Int32 typeValue = Convert.ToInt32(gstProcessorDetailRow["TypeValue"]);
                int interval = Convert.ToInt32(gstProcessorDetailRow["IntervalAdj"]);
                
                object[] keyValues_capitalGoodsSchedule = { docKey, -1, interval };
                DataRow adjDataRowForCurrentTaxClaimable = dtblGSTCapitalGoodsScheduleMaster.Rows.Find(keyValues_capitalGoodsSchedule);
                if (adjDataRowForCurrentTaxClaimable != null)
                {
                    gstProcessorDetailRow["BasePercentage"] = adjDataRowForCurrentTaxClaimable["IRRate"];
                    gstProcessorDetailRow["BasePercentageCalcContent"] = adjDataRowForCurrentTaxClaimable["IRRateCalcContent"];
                }
            }

            // Fills CapitalCode on each remaining master row; a row with no matching
            // GSTCapitalGoods record keeps DBNull.
            foreach (DataRow gstProcessorMasterRow in dtblGSTProcessorMaster.Select("", "", DataViewRowState.CurrentRows))
            {
                DataRow gstCapitalGoodsRow = dtblGSTCapitalGoods.Rows.Find(gstProcessorMasterRow["DocKey"]);

                if (gstCapitalGoodsRow != null)
                    gstProcessorMasterRow["CapitalCode"] = gstCapitalGoodsRow["CapitalCode"];
            }

            // AcceptChanges removes the deleted rows for good and marks the rest unchanged before
            // the tables are handed to the entity.
            dtblGSTProcessorMaster.AcceptChanges();
            dtblGSTProcessorDetail.AcceptChanges();

            entity.GSTProcessorMasterTable = dtblGSTProcessorMaster;
            entity.GSTProcessorDetailTable = dtblGSTProcessorDetail;
        }

        /// <summary>
        /// Totals the tax summary for the date range into partial exemption buckets, writes them
        /// onto a partial exemption entity and returns that entity only when it reports a partial
        /// exemption.
        /// </summary>
        internal GSTPartialExemptionEntity CalcDisposalPartialExemptionEntity(DateTime fromDate, DateTime toDate)
        {
            DataSet dstTaxReport = new DataSet();
            // IRASTaxCode lists and TaxType lists are checked separately, so one row can land in
            // several buckets. A sale with TaxType SR-CG adds to both capital goods totals, and
            // IRASTaxCode IES adds to both the rental and the employee benefits totals.
            List<string> ExemptAssetTaxCodes = new List<string>(new string[] { "SR", "SR-MS", "ZRL", "ZRE", "DS", "RS", "GS", "ZDA", "OS-TXM", "NTX" });
            List<string> ExemptRentalTaxCodes = new List<string>(new string[] { "ES", "IES" });
            List<string> ExemptCapitalGoodsExemptAssetTaxTypes = new List<string>(new string[] { "SR-CG", "ZRE-CG", "RS-CG", "GS-CG", "ZDA-CG", "OS-TXM-CG", "NTX-CG" });
            List<string> ExemptCapitalGoodsTaxTypes = new List<string>(new string[] { "SR-CG", "ZRE-CG", "RS-CG", "GS-CG", "ZDA-CG", "OS-TXM-CG", "NTX-CG", "ES-CG" });
            List<string> ExemptDisposedRentalAssetTaxTypes = new List<string>(new string[] { "DS-ATMS" });
            List<string> ExemptRentalAssetTaxTypes = new List<string>(new string[] { "DS-I" });
            List<string> ExemptEmployeeBenefitsTaxCodes = new List<string>(new string[] { "IES" });
            List<string> ExemptGiftOrUsageTaxTypes = new List<string>(new string[] { "ES-GU" });
            List<string> ExemptExpensesTaxTaxClaimableTaxCodes = new List<string>(new string[] { "TX-ES" });
            List<string> ExemptAssetTaxClaimableTaxCodes = new List<string>(new string[] { "TX-RE" });
            decimal exemptAssetTotalTaxableAmount = 0.00M;
            decimal exemptRentalTotalTaxableAmount = 0.00M;
            decimal capitalGoodsExemptAssetTotalTaxableAmount = 0.00M;
            decimal capitalGoodsTotalTaxableAmount = 0.00M;
            decimal exemptDisposedRentalAssetAmount = 0.00M;
            decimal exemptRentalTotalTaxAmt = 0.00M;
            decimal exemptEmployeeBenefitsTotalTaxableAmount = 0.00M;
            decimal exemptGiftOrUsageTaxTotalTaxableAmount = 0.00M;
            decimal exemptExpensesTotalTaxAmt = 0.00M;
            decimal exemptAssetTotalTaxAmt = 0.00M;
            
            // Both summaries are loaded into the same data set; only its TaxSummary table is read
            // below.
            this.myGSTProcessorCommand.LoadTaxSummaryTable(dstTaxReport, fromDate, toDate);
            this.myGSTProcessorCommand.LoadTaxDateSummaryTable(dstTaxReport, fromDate, toDate); 

            foreach (DataRow row in dstTaxReport.Tables["TaxSummary"].Rows)
            {
                // Rows with SupplyPurchase S add their local taxable amount to the buckets. Every
                // other row adds its local tax amount, and only for the two tax-claimable codes.
                if (row["SupplyPurchase"].ToString() == "S")
                {
                    if (ExemptAssetTaxCodes.Contains(row["IRASTaxCode"].ToString()))
                        exemptAssetTotalTaxableAmount += Convert.ToDecimal(row["LocalTotalTaxableAmt"]);
                    if (ExemptRentalTaxCodes.Contains(row["IRASTaxCode"].ToString()))
                        exemptRentalTotalTaxableAmount += Convert.ToDecimal(row["LocalTotalTaxableAmt"]);
                    if (ExemptCapitalGoodsExemptAssetTaxTypes.Contains(row["TaxType"].ToString()))
                        capitalGoodsExemptAssetTotalTaxableAmount += Convert.ToDecimal(row["LocalTotalTaxableAmt"]);
                    if (ExemptCapitalGoodsTaxTypes.Contains(row["TaxType"].ToString()))
                        capitalGoodsTotalTaxableAmount += Convert.ToDecimal(row["LocalTotalTaxableAmt"]);
                    if (ExemptDisposedRentalAssetTaxTypes.Contains(row["TaxType"].ToString()))
                        exemptDisposedRentalAssetAmount += Convert.ToDecimal(row["LocalTotalTaxableAmt"]);
                    if (ExemptRentalAssetTaxTypes.Contains(row["TaxType"].ToString()))
                        exemptRentalTotalTaxAmt += Convert.ToDecimal(row["LocalTotalTaxableAmt"]);
                    if (ExemptEmployeeBenefitsTaxCodes.Contains(row["IRASTaxCode"].ToString()))
                        exemptEmployeeBenefitsTotalTaxableAmount += Convert.ToDecimal(row["LocalTotalTaxableAmt"]);
                    if (ExemptGiftOrUsageTaxTypes.Contains(row["TaxType"].ToString()))
                        exemptGiftOrUsageTaxTotalTaxableAmount += Convert.ToDecimal(row["LocalTotalTaxableAmt"]);
                }
                else
                {
                    if (ExemptExpensesTaxTaxClaimableTaxCodes.Contains(row["IRASTaxCode"].ToString()))
                        exemptExpensesTotalTaxAmt += Convert.ToDecimal(row["LocalTotalTax"]);
                    if (ExemptAssetTaxClaimableTaxCodes.Contains(row["IRASTaxCode"].ToString()))
                        exemptAssetTotalTaxAmt += Convert.ToDecimal(row["LocalTotalTax"]);

                }
            }

            // The entity is fetched with -1 as the sequence, and the buckets computed above then
            // overwrite its amounts.
            GSTPartialExemptionEntity gstPartialExemption = myGSTPartialExemptionCommand.GetOrCreateGSTPartialExemptionEntity(fromDate, toDate, -1);
            gstPartialExemption.TTaxableAmt = exemptAssetTotalTaxableAmount;
            gstPartialExemption.ETaxableAmt = exemptRentalTotalTaxableAmount;
            gstPartialExemption.R1_O1TaxableAmt = capitalGoodsExemptAssetTotalTaxableAmount;
            gstPartialExemption.R1_O2TaxableAmt = capitalGoodsTotalTaxableAmount;
            gstPartialExemption.R2TaxableAmt = exemptDisposedRentalAssetAmount;
            gstPartialExemption.R3TaxableAmt = exemptRentalTotalTaxAmt;
            gstPartialExemption.R4TaxableAmt = exemptEmployeeBenefitsTotalTaxableAmount;
            gstPartialExemption.R5TaxableAmt = exemptGiftOrUsageTaxTotalTaxableAmount;
            gstPartialExemption.ESTax = exemptExpensesTotalTaxAmt;
            gstPartialExemption.RETax = exemptAssetTotalTaxAmt;
            // The entity's own IsPartialExemption test decides the result; when it fails, null is
            // returned.
            if (gstPartialExemption.IsPartialExemption())
                return gstPartialExemption;

            return null;
        }        

        /// <summary>
        /// Loads through the period hook, then attaches the three handlers that drive
        /// recalculation. Returns the master table, or null when the hook produced no data set.
        /// </summary>
        public DataTable LoadData(Period StartPeriod, Period EndPeriod)
        {
            LoadGSTCapitalGoodsScheduleTable(StartPeriod, EndPeriod);

            if (myDSGSTCapitalGoodsSchedule != null)
            {
                myDSGSTCapitalGoodsSchedule.Tables[MasterTableName].ColumnChanged += new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleMaster_ColumnChanged);
                myDSGSTCapitalGoodsSchedule.Tables[DetailTableName].ColumnChanged += new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleDetail_ColumnChanged);
                myDSGSTCapitalGoodsSchedule.Tables[DetailTableName].ColumnChanging += new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleDetail_ColumnChanging);
                return myDSGSTCapitalGoodsSchedule.Tables[MasterTableName];
            }

            return null;
        }

        /// <summary>
        /// Same as the period overload but for one capital code. There is no null check, so the
        /// hook has to leave a data set in place.
        /// </summary>
        public DataTable LoadData(string capitalCode)
        {
            LoadGSTCapitalGoodsScheduleTable(capitalCode);

            myDSGSTCapitalGoodsSchedule.Tables[MasterTableName].ColumnChanged += new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleMaster_ColumnChanged);
            myDSGSTCapitalGoodsSchedule.Tables[DetailTableName].ColumnChanged += new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleDetail_ColumnChanged);
            myDSGSTCapitalGoodsSchedule.Tables[DetailTableName].ColumnChanging += new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleDetail_ColumnChanging);
            return myDSGSTCapitalGoodsSchedule.Tables[MasterTableName];
        }        

        /// <summary>
        /// Locks the base percentage on detail rows of intervals already posted. It only acts on
        /// IRRate changes. For example, with journal entries on intervals 1 and 2 of a DocKey, an
        /// IRRate edit on interval 2 is discarded while one on interval 3 is kept.
        /// </summary>
        private void myDtblGSTCapitalGoodsScheduleDetail_ColumnChanging(object sender, DataColumnChangeEventArgs e)
        {
            if (string.Compare(e.Column.ColumnName, "IRRate", true) == 0)
            {
                DataTable dtblGSTCapitalGoodsScheduleMaster = myDSGSTCapitalGoodsSchedule.Tables[MasterTableName];
                Int64 docKey = Convert.ToInt64(e.Row["DocKey"]);
                int interval = Convert.ToInt32(e.Row["Interval"]);
                // Highest interval of this DocKey whose master row has a journal entry key.
                // Field<object> yields null for DBNull, and DefaultIfEmpty makes the result 0 when
                // no row qualifies.
                int maxInterval = (dtblGSTCapitalGoodsScheduleMaster.AsEnumerable()
                    .Where(x => x.Field<Int64>("DocKey") == docKey && x.Field<object>("JEAdjDocKey") != null)
                    .Select(x => x.Field<int>("Interval"))).DefaultIfEmpty().Max();

                if (interval > maxInterval)
                    return;

                // Replacing the proposed value with the current one discards the edit quietly
                // instead of throwing.
                e.ProposedValue = e.Row["IRRate"];
            }
        }

        /// <summary>
        /// Recalculates master rows. A change to the RETax totals gives a new IRRate, a new IRRate
        /// re-triggers the detail rows that use it as their base, and CGAAmount columns are summed
        /// into TotalCGAAmount.
        /// </summary>
        private void myDtblGSTCapitalGoodsScheduleMaster_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            DataTable dtblGSTCapitalGoodsScheduleDetail = myDSGSTCapitalGoodsSchedule.Tables[DetailTableName];
            if (string.Compare(e.Column.ColumnName, "RETax", true) == 0 || string.Compare(e.Column.ColumnName, "RETaxClaim", true) == 0)
            {
                #region Calculate Base Percentage
                // The base percentage is RETaxClaim / RETax * 100. With RETax 1000 and RETaxClaim
                // 873.456 it is 87.3456, stored as 87.35. RETax 0 gives 0 instead of dividing.
                decimal RETax = Convert.ToDecimal(e.Row["RETax"]);
                decimal RETaxClaim = Convert.ToDecimal(e.Row["RETaxClaim"]);
                decimal IRRate = 0.00M;

                if (RETax != 0.00M)
                {
                    IRRate = (RETaxClaim / RETax) * 100;
                }

                #region Generate Base Percentage Content
                string baseCalcContent = GenerateBasePercentageContent(RETax, RETaxClaim, IRRate);
                #endregion

                // A null in either total clears the rate and its explanation instead of storing a
                // value.
                if (e.Row["RETax"] == DBNull.Value || e.Row["RETaxClaim"] == DBNull.Value)
                {
                    e.Row["IRRate"] = DBNull.Value;
                    e.Row["IRRateCalcContent"] = DBNull.Value;
                }
                else
                {
                    // Writing IRRate raises this handler again, this time through the IRRate
                    // branch below.
                    e.Row["IRRate"] = Math.Round(IRRate, 2, MidpointRounding.AwayFromZero);
                    e.Row["IRRateCalcContent"] = baseCalcContent;
                }
                #endregion
            }
            else if (string.Compare(e.Column.ColumnName, "IRRate", true) == 0)
            {
                // After a base percentage changes, the detail adjustment rows (TypeValue not 0)
                // that name this interval in IntervalAdj but belong to another interval are
                // revisited.
                Int64 docKey = Convert.ToInt64(e.Row["DocKey"]);
                int interval = Convert.ToInt32(e.Row["Interval"]);

                foreach (DataRow addedAdjRow in (from addedAdj in dtblGSTCapitalGoodsScheduleDetail.AsEnumerable()
                                                 where addedAdj.Field<long>("DocKey") == docKey
                                                 && addedAdj.Field<Int32>("TypeValue") != 0
                                                 && Convert.ToInt32(addedAdj.Field<object>("IntervalAdj")).Equals(interval)
                                                 && !Convert.ToInt32(addedAdj.Field<object>("Interval")).Equals(interval)
                                                 select addedAdj).ToList())
                {
                    if (addedAdjRow["IRRate"] != DBNull.Value)
                    {
                        // Assigning the value to itself still raises the detail ColumnChanged
                        // event, which recomputes that row's CGARate from this master row's new
                        // IRRate. Rows with a null rate are left alone.
                        addedAdjRow["IRRate"] = addedAdjRow["IRRate"];                        
                    }
                }                
            }
            else if (e.Column.ColumnName.StartsWith("CGAAmount"))
            {
                decimal totalAmount = 0.00M;
                bool hasData = false;

                foreach (int i in myIntervalAdjList)
                {
                    string fieldName = string.Format("CGAAmount{0}", i);
                    object fldValue = e.Row[fieldName];
                    if (fldValue != DBNull.Value)
                        hasData = true;
                    totalAmount += Convert.ToDecimal(fldValue);
                }

                // When every listed column is null the total is null rather than 0. With
                // CGAAmount2 = 50 and CGAAmount3 = -20 the total is 30.
                if (!hasData)
                {
                    e.Row["TotalCGAAmount"] = DBNull.Value;
                    return;
                }
                
                e.Row["TotalCGAAmount"] = totalAmount;
            }

        }

        /// <summary>
        /// Recalculates one detail row and pushes the sums up to its master row. Each write to a
        /// watched column raises this handler or the master handler again, so a single IRRate edit
        /// cascades through RETaxClaim or CGARate{n}, then CGAAmount{n}, then the master totals.
        /// </summary>
        private void myDtblGSTCapitalGoodsScheduleDetail_ColumnChanged(object sender, DataColumnChangeEventArgs e)
        {
            DataTable dtblGSTCapitalGoodsScheduleMaster = myDSGSTCapitalGoodsSchedule.Tables[MasterTableName];
            DataTable dtblGSTCapitalGoodsScheduleDetail = myDSGSTCapitalGoodsSchedule.Tables[DetailTableName];
            Int64 docKey = Convert.ToInt64(e.Row["DocKey"]);
            int interval = Convert.ToInt32(e.Row["Interval"]);
            int intervalAdj = Convert.ToInt32(e.Row["IntervalAdj"]);
            int typeValue = Convert.ToInt32(e.Row["TypeValue"]);
            // Per-row column names carry the IntervalAdj number; IntervalAdj 2 gives CGARate2,
            // CGAAmount2 and their CalcContent columns.
            string curCGARateFldName = string.Format("CGARate{0}", intervalAdj);
            string curCGAmountFldName = string.Format("CGAAmount{0}", intervalAdj);
            string curCGARateCalcContentFldName = string.Format("CGARateCalcContent{0}", intervalAdj);
            string curCGAmountCalcContentFldName = string.Format("CGAAmountCalcContent{0}", intervalAdj);

            if (string.Compare(e.Column.ColumnName, "IRRate", true) == 0 || string.Compare(e.Column.ColumnName, "RETax", true) == 0)
            {
                // Master rows use DtlKey -1 in the key. curInterval is the row's own interval, and
                // curCGARate is the interval named by IntervalAdj, whose IRRate serves as the base
                // percentage.
                object[] keyValues_capitalGoodsSchedule = { docKey, -1, interval };
                DataRow curInterval = dtblGSTCapitalGoodsScheduleMaster.Rows.Find(keyValues_capitalGoodsSchedule);
                object[] keyValues_capitalGoods_curCGARate = { docKey, -1, intervalAdj };
                DataRow curCGARate = dtblGSTCapitalGoodsScheduleMaster.Rows.Find(keyValues_capitalGoods_curCGARate);
                decimal retax = Convert.ToDecimal(e.Row["RETax"]);
                decimal irRate = Convert.ToDecimal(e.Row["IRRate"]); //current percentage

                if (string.Compare(e.Column.ColumnName, "IRRate", true) == 0)
                {
                    // An out-of-range rate is replaced by 0 or 100 and the handler stops there.
                    // That write raises the handler again, which does the work with the clamped
                    // value, so 120 becomes 100.
                    if (irRate < 0)
                    {
                        e.Row["IRRate"] = 0;
                        return;
                    }
                    else if (irRate > 100)
                    {
                        e.Row["IRRate"] = 100;
                        return;
                    }
                }

                // Detail rows with TypeValue 0 for the same DocKey and Interval; their RETax
                // values make up the interval's total.
                IEnumerable<DataRow> resultDetailIL = dtblGSTCapitalGoodsScheduleDetail.AsEnumerable().Where(x => x.Field<long>("DocKey") == docKey && x.Field<Int32>("TypeValue") == 0 && x.Field<Int32>("Interval") == interval);
                
                #region Claim Residual Input on Each Interval (RETaxClaim)
                if (curInterval != null)
                {
                    decimal retaxClaim = 0.00M;
                    
                    foreach (DataRow retaxClaimForIL in resultDetailIL.ToList())
                    {
                        retaxClaim += Convert.ToDecimal(retaxClaimForIL["RETax"]);
                    }
                    
                    // With no such rows the master total becomes null; otherwise it is the sum,
                    // which makes the master handler recompute the interval's IRRate.
                    if (resultDetailIL.ToList().Count == 0)
                    {
                        curInterval["RETax"] = DBNull.Value;
                    }
                    else
                    {
                        curInterval["RETax"] = retaxClaim;
                    }
                }
                #endregion

                // For TypeValue 0 the claimable tax is RETax * IRRate / 100, so 1000 at 80 gives
                // 800. Writing it raises the RETaxClaim branch below.
                if (typeValue == 0)
                {
                    decimal taxClaimAmt = retax * (irRate / 100); 
                   
                    if (e.Row["IRRate"] == DBNull.Value)
                    {
                        e.Row["RETaxClaim"] = DBNull.Value;
                    }
                    else
                    {
                        e.Row["RETaxClaim"] = taxClaimAmt;
                    }
                }
                else
                {
                    // Other TypeValues claim nothing directly. Their adjustment percentage is the
                    // row's IRRate minus the base percentage of the IntervalAdj interval, for
                    // example 75 - 80 = -5. Nothing is written when that master row is missing.
                    decimal disposalCGAP = 0.00M;
                    e.Row["RETaxClaim"] = DBNull.Value;
                    if (curCGARate != null)
                    {
                        decimal preIRRate = Convert.ToDecimal(curCGARate["IRRate"]);
                        disposalCGAP = irRate - preIRRate;
                        #region Generate Capital Goods Adjustment Content By Calculation                                        
                        // The RichTextBox only builds formatted RTF: each SelectionFont and
                        // SelectedText pair appends text in that font at the caret, and Rtf is
                        // what gets stored.
                        RichTextBox rtb = new RichTextBox();

                        #region Capital Goods Adjustment Percentage                        
                        string cgaPHeader = string.Format("Capital Goods Adjustment Percentage");
                        string cgapCalculationHeader = "1. Calculate Capital Goods Adjustment Percentage";
                        string cgapCalculation = string.Format("CGAP = IRR - BP\n\nCGAP = Capital Goods Adjustment Percentage\nIRR = Residual Input Tax Recovery Rate\nBP = Base Percentage for {0} Interval\n\nIRR = {1}%\nBP = {2}%\n\nCGAP = {1}% - {2}%\nCGAP = {3}%", intervalAdj.ToString("n0"), irRate.ToString("n2"), preIRRate.ToString("n2"), disposalCGAP.ToString("n2"));
                        
                        rtb.SelectionFont = new Font("Arial", 16, FontStyle.Bold);
                        rtb.SelectedText = cgaPHeader;

                        rtb.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
                        rtb.SelectedText = string.Format("\n\n\n{0}", cgapCalculationHeader);

                        rtb.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                        rtb.SelectedText = string.Format("\n\n{0}", cgapCalculation);                                        
                        #endregion

                        // Writing CGARate{n} raises the CGARate branch below, which turns the
                        // percentage into an amount.
                        if (e.Row["IRRate"] == DBNull.Value)
                        {
                            e.Row[curCGARateFldName] = DBNull.Value;
                            e.Row[curCGARateCalcContentFldName] = DBNull.Value;
                        }
                        else
                        {
                            e.Row[curCGARateFldName] = disposalCGAP;
                            e.Row[curCGARateCalcContentFldName] = rtb.Rtf;
                        }
                        #endregion
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "RETaxClaim", true) == 0)
            {                
                // Only TypeValue 0 rows aggregate here. The claims of all TypeValue 0 rows of the
                // interval that have a non-null claim are summed into the master row, or null when
                // none has one. The master handler then recomputes IRRate.
                object[] keyValues_capitalGoodsSchedule = { docKey, -1, interval };
                DataRow curInterval = dtblGSTCapitalGoodsScheduleMaster.Rows.Find(keyValues_capitalGoodsSchedule);

                if (typeValue == 0)
                {
                    IEnumerable<DataRow> resultDetailIL = dtblGSTCapitalGoodsScheduleDetail.AsEnumerable().Where(x => x.Field<long>("DocKey") == docKey && x.Field<Int32>("TypeValue") == 0 && x.Field<Int32>("Interval") == interval && x.Field<object>("RETaxClaim") != null);
                    
                    #region Claim Residual Input on Each Interval (RETaxClaim)
                    if (curInterval != null)
                    {
                        decimal retaxClaim = 0.00M;

                        foreach (DataRow retaxClaimForIL in resultDetailIL.ToList())
                        {
                            retaxClaim += Convert.ToDecimal(retaxClaimForIL["RETaxClaim"]);
                        }

                        if (resultDetailIL.ToList().Count == 0)
                        {
                            curInterval["RETaxClaim"] = DBNull.Value;
                        }
                        else
                        {
                            curInterval["RETaxClaim"] = retaxClaim;
                        }
                    }
                    #endregion
                }
            }
            else if (string.Compare(e.Column.ColumnName, curCGARateFldName, true) == 0)
            {
                // A change to the row's own CGARate{IntervalAdj} column turns the percentage into
                // an adjustment amount, plus a disposal remainder for TypeValue 2.
                object[] keyValues_capitalGoodsSchedule = { docKey, -1, interval };
                DataRow curInterval = dtblGSTCapitalGoodsScheduleMaster.Rows.Find(keyValues_capitalGoodsSchedule);
                object[] keyValues_capitalGoods_curCGARate = { docKey, -1, intervalAdj };
                DataRow curCGARate = dtblGSTCapitalGoodsScheduleMaster.Rows.Find(keyValues_capitalGoods_curCGARate);
                decimal irRate = Convert.ToDecimal(e.Row["IRRate"]);
                decimal curCGARateValue = Convert.ToDecimal(e.Row[curCGARateFldName]);
                decimal retax = Convert.ToDecimal(e.Row["RETax"]);
                decimal cgaa = 0.00M;
                decimal disposalCGAA = 0.00M;
                decimal totalCGAA = 0.00M;
                decimal preIRRate = 0.00M;
                int numOfInterval = 0;
                int remainingInterval = 0;

                if (curInterval != null)
                {
                    // NumOfInterval comes from the master row of the row's own interval; without
                    // that row it stays 0, and so does the CGAA.
                    numOfInterval = Convert.ToInt32(curInterval["NumOfInterval"]);
                }

                //New Disposal
                if (typeValue == 2 && (numOfInterval - interval) > 0)
                {
                    // Only TypeValue 2 rows have remaining intervals, and only before the last
                    // interval: NumOfInterval 5 at interval 2 leaves 3.
                    remainingInterval = numOfInterval - interval;
                }

                #region Calculate Capital Goods Adjustment Claimable Amount For Current Interval By Calculation
                if (numOfInterval != 0)
                {
                    // CGAA is RETax / NumOfInterval * CGARate / 100, so 1000 over 5 intervals at
                    // -5 gives 200 * -0.05 = -10.
                    cgaa = retax / numOfInterval * (curCGARateValue / 100);
                }

                #region Calculate Remaing Capital Goods Adjustment Claimable Amount After Disposal By Calculation
                if (e.Row[curCGARateFldName] != DBNull.Value && curCGARate != null)
                {
                    preIRRate = Convert.ToDecimal(curCGARate["IRRate"]);
                    // The remainder spreads the unclaimed share of the base percentage over the
                    // remaining intervals: 200 * (100 - 80) / 100 * 3 = 120. With
                    // remainingInterval 0 it is 0.
                    disposalCGAA = retax / numOfInterval * ((100 - preIRRate) / 100) * remainingInterval;
                }
                #endregion

                #region Calculate Total Remaing Capital Goods Adjustment Claimable Amount After Disposal By Calculation
                // Only the total is rounded to currency; in the example -10 + 120 gives 110.
                totalCGAA = myDecimalSetting.RoundCurrency(cgaa + disposalCGAA);
                #endregion
                #endregion

                #region Generate Capital Goods Adjustment Content By Calculation                                
                // Capital Goods Adjustment Amount
                // Remaining Capital Goods Adjustment Amount
                RichTextBox rtb = new RichTextBox();

                #region Capital Goods Adjustment Amount                
                string cgaAHeader = string.Format("Capital Goods Adjustment Amount");
                string cgaaCalculationHeader = "1. Calculate Capital Goods Adjustment Amount";
                string cgaaCalculation = string.Format("CGAA = (RE / I) * (IRR - BP)\n\nCGAA = Capital Goods Adjustment Amount\nRE = Total of Residual Input Tax Amount\nI = Total Number of Interval\nIRR = Residual Input Tax Recovery Rate\nBP = Base Percentage for {0} Interval\n\nRE = {1}\nI = {2}\nIRR = {3}%\nBP = {4}%\n\nCGAA = ({1} / {2}) * ({3}% - {4}%)\nCGAA = {5}", intervalAdj.ToString("n0"), myDecimalSetting.FormatCurrency(retax), numOfInterval.ToString("n0"), irRate.ToString("n2"), preIRRate.ToString("n2"), myDecimalSetting.FormatCurrency(cgaa));                
                #endregion

                #region Remaining Capital Goods Adjustment Amount
                string rCGAaCalculationHeader = "2. Calculate Remaining Capital Goods Adjustment Amount (Disposal)";
                string rCGAaCalculation = string.Format("RCGAA = (RE / I) * (100% - BP) * RI\n\nRCGAA = Remaining Capital Goods Adjustment Amount\nRE = Total of Residual Input Tax Amount\nI = Total Number of Interval\nBP = Base Percentage for {0} Interval\nRI = Total Number of Remaining After Disposal Interval\n\nRE = {1}\nI = {2}\nBP = {3}%\nRI = {4}\n\nRCGAA = ({1} / {2}) * (100% - {3}%) * {4}\nRCGAA = {5}", intervalAdj.ToString("n0"), myDecimalSetting.FormatCurrency(retax), numOfInterval.ToString("n0"), preIRRate.ToString("n2"), remainingInterval.ToString("n0"), myDecimalSetting.FormatCurrency(disposalCGAA));
                #endregion

                #region Total Capital Goods Adjustment Amount
                string tCGAaCalculationHeader = "3. Calculate Total Capital Goods Adjustment Amount";
                string tCGAaCalculation = string.Format("TCGAA = CGAA + RCGAA\n\nTCGAA = Total Capital Goods Adjustment Amount\nCGAA = Capital Goods Adjustment Amount\nRCGAA = Remaining Capital Goods Adjustment Amount\n\nCGAA = {0}\nRCGAA = {1}\n\nTCGAA = {0} + {1}\nTCGAA = {2}", myDecimalSetting.FormatCurrency(cgaa), myDecimalSetting.FormatCurrency(disposalCGAA), myDecimalSetting.FormatCurrency(totalCGAA));                
                #endregion                               

                rtb.SelectionFont = new Font("Arial", 16, FontStyle.Bold);
                rtb.SelectedText = cgaAHeader;

                rtb.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
                rtb.SelectedText = string.Format("\n\n\n{0}", cgaaCalculationHeader);

                rtb.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                rtb.SelectedText = string.Format("\n\n{0}", cgaaCalculation);

                // The remaining-amount and total sections are added to the explanation only for
                // TypeValue 2.
                if (typeValue == 2)
                {
                    rtb.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
                    rtb.SelectedText = string.Format("\n\n\n{0}", rCGAaCalculationHeader);

                    rtb.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                    rtb.SelectedText = string.Format("\n\n{0}", rCGAaCalculation);

                    rtb.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
                    rtb.SelectedText = string.Format("\n\n\n{0}", tCGAaCalculationHeader);

                    rtb.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                    rtb.SelectedText = string.Format("\n\n{0}", tCGAaCalculation);
                }
                #endregion

                // Writing CGAAmount{n} raises the branch below, which sums it into the master row.
                if (e.Row[curCGARateFldName] == DBNull.Value)
                {
                    e.Row[curCGAmountFldName] = DBNull.Value;
                    e.Row[curCGAmountCalcContentFldName] = DBNull.Value;
                }
                else
                {
                    e.Row[curCGAmountFldName] = totalCGAA;
                    e.Row[curCGAmountCalcContentFldName] = rtb.Rtf;                    
                }
            }
            else if (string.Compare(e.Column.ColumnName, curCGAmountFldName, true) == 0)
            {                
                // Sums CGAAmount{IntervalAdj} over every detail row of this DocKey and Interval,
                // whatever its TypeValue, into the master column of the same name. All nulls give
                // null, and the master write then recomputes TotalCGAAmount.
                object[] keyValues_capitalGoodsSchedule = { docKey, -1, interval };
                DataRow curInterval = dtblGSTCapitalGoodsScheduleMaster.Rows.Find(keyValues_capitalGoodsSchedule);
                decimal totalAmount = 0.00M;
                bool hasData = false;

                #region Claim Capital Goods Adjustment Amount on Each Interval (CGAAmount)                
                if (curInterval != null)
                {
                    IEnumerable<DataRow> resultDetailIL = dtblGSTCapitalGoodsScheduleDetail.AsEnumerable().Where(x => x.Field<long>("DocKey") == docKey && x.Field<int>("Interval") == interval);

                    foreach (DataRow totalCGAARow in resultDetailIL.ToList())
                    {
                        object fldValue = totalCGAARow[curCGAmountFldName];
                        if (fldValue != DBNull.Value)
                            hasData = true;
                        totalAmount += Convert.ToDecimal(fldValue);
                    }

                    if (!hasData)
                    {
                        curInterval[curCGAmountFldName] = DBNull.Value;
                    }
                    else
                    {
                        curInterval[curCGAmountFldName] = totalAmount;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Returns RTF that explains BP = REC / REI * 100, with the amounts formatted as currency
        /// and the given rate shown to two places. The rate is only displayed, not recomputed.
        /// </summary>
        protected string GenerateBasePercentageContent(decimal RETax, decimal RETaxClaim, decimal IRRate)
        {
            RichTextBox rtb = new RichTextBox();
            string BPHeader = string.Format("Base Percentage");
            string BPCalculationHeader = "1. Calculate Base Percentage";
            string BPCalculation = string.Format("BP = REC / REI * 100 (Nearest 2 decimal places)\n\nBP = Base Percentage\nREC = Total of Residual Input Tax Claimable Amount\nREI = Total of Residual Input Tax Amount Incurred\n\nREC = {0}\nREI = {1}\n\nBP = {0} / {1} * 100\nBP = {2}% (Nearest 2 decimal places)", myDecimalSetting.FormatCurrency(RETaxClaim), myDecimalSetting.FormatCurrency(RETax), IRRate.ToString("n2"));

            rtb.SelectionFont = new Font("Arial", 16, FontStyle.Bold);
            rtb.SelectedText = BPHeader;

            rtb.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
            rtb.SelectedText = string.Format("\n\n\n{0}", BPCalculationHeader);

            rtb.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
            rtb.SelectedText = string.Format("\n\n{0}", BPCalculation);

            return rtb.Rtf;                              
        }

        /// <summary>
        /// Handlers are detached while the save hook runs, so row updates made during saving start
        /// no recalculation, and then attached again. This also brings back the IRRate lock that
        /// GetOrCreateGSTProcessorForGSTCapitalGoodsSchedule removes. If the hook throws, the
        /// handlers stay detached.
        /// </summary>
        public void SaveData()
        {
            myDSGSTCapitalGoodsSchedule.Tables[MasterTableName].ColumnChanged -= new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleMaster_ColumnChanged);
            myDSGSTCapitalGoodsSchedule.Tables[DetailTableName].ColumnChanged -= new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleDetail_ColumnChanged);
            myDSGSTCapitalGoodsSchedule.Tables[DetailTableName].ColumnChanging -= new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleDetail_ColumnChanging);
            SaveGSTCapitalGoodsScheduleTable();
            myDSGSTCapitalGoodsSchedule.Tables[MasterTableName].ColumnChanged += new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleMaster_ColumnChanged);
            myDSGSTCapitalGoodsSchedule.Tables[DetailTableName].ColumnChanged += new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleDetail_ColumnChanged);
            myDSGSTCapitalGoodsSchedule.Tables[DetailTableName].ColumnChanging += new DataColumnChangeEventHandler(myDtblGSTCapitalGoodsScheduleDetail_ColumnChanging);
        }

        /// <summary>
        /// Rereads the three account numbers; unlike in Create, a failure here propagates to the
        /// caller.
        /// </summary>
        public void ReloadGSTSetting()
        {
            GSTSettingCommand gstSettingCommand = GSTSettingCommand.Create(myDBSetting);
            myCapitalGoodsAdjGSTExpensesAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAdjGSTExpensesAccNo);
            myCapitalGoodsAdjGSTIncomeAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAdjGSTIncomeAccNo);
            myCapitalGoodsAdjSalesAccNo = gstSettingCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAdjSalesAccNo);
        }

        /// <summary>
        /// Checks the expenses, income and sales accounts in that order and throws on the first one
        /// that is empty or reported by GetAbnormalAccountRows. Each account is wrapped in a
        /// one-row AccNo table because that call takes rows and a column name.
        /// </summary>
        public void ValidateGSTSetting()
        {
            if (myCapitalGoodsAdjGSTExpensesAccNo.Length == 0)
            {
                throw new CYDETOR.Application.AppException(Localizer.GetString(GSTCapitalGoodsScheduleStringId.ErrorMessage_MaintainCapitalGoodsAdjGSTExpensesAccNo));
            }
            else
            {
                DataTable dtblAccNo = new DataTable();
                dtblAccNo.Columns.Add("AccNo", typeof(string));
                dtblAccNo.Rows.Add(new object[] { myCapitalGoodsAdjGSTExpensesAccNo });
                DataRow[] accNoRows = TelroNex.GL.GL.Create(myDBSetting).GetAbnormalAccountRows(dtblAccNo.Select(""), "AccNo");
                if (accNoRows != null && accNoRows.Length > 0)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(GSTCapitalGoodsScheduleStringId.ErrorMessage_MaintainCapitalGoodsAdjGSTExpensesAccNo));
                }
            }

            if (myCapitalGoodsAdjGSTIncomeAccNo.Length == 0)
            {
                throw new CYDETOR.Application.AppException(Localizer.GetString(GSTCapitalGoodsScheduleStringId.ErrorMessage_MaintainCapitalGoodsAdjGSTIncomeAccNo));
            }
            else
            {
                DataTable dtblAccNo = new DataTable();
                dtblAccNo.Columns.Add("AccNo", typeof(string));
                dtblAccNo.Rows.Add(new object[] { myCapitalGoodsAdjGSTIncomeAccNo });
                DataRow[] accNoRows = TelroNex.GL.GL.Create(myDBSetting).GetAbnormalAccountRows(dtblAccNo.Select(""), "AccNo");
                if (accNoRows != null && accNoRows.Length > 0)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(GSTCapitalGoodsScheduleStringId.ErrorMessage_MaintainCapitalGoodsAdjGSTIncomeAccNo));
                }
            }

            if (myCapitalGoodsAdjSalesAccNo.Length == 0)
            {
                throw new CYDETOR.Application.AppException(Localizer.GetString(GSTCapitalGoodsScheduleStringId.ErrorMessage_MaintainCapitalGoodsAdjSalesAccNo));
            }
            else
            {
                DataTable dtblAccNo = new DataTable();
                dtblAccNo.Columns.Add("AccNo", typeof(string));
                dtblAccNo.Rows.Add(new object[] { myCapitalGoodsAdjSalesAccNo });
                DataRow[] accNoRows = TelroNex.GL.GL.Create(myDBSetting).GetAbnormalAccountRows(dtblAccNo.Select(""), "AccNo");
                if (accNoRows != null && accNoRows.Length > 0)
                {
                    throw new CYDETOR.Application.AppException(Localizer.GetString(GSTCapitalGoodsScheduleStringId.ErrorMessage_MaintainCapitalGoodsAdjSalesAccNo));
                }
            }
        }

        /// <summary>
        /// Returns the row's position counting only non-deleted rows, as in a view that hides
        /// deletions. For rows A, deleted, B, row B is at 2 - 1 = 1. Returns -1 for a null table or
        /// when nothing matches.
        /// </summary>
        public static int GetDataSourceRowIndexByGSTCapitalGoodsScheduleKey(DataTable dt, long docKey, long dtlKey, long interval)
        {
            if (dt == null)
                return -1;
            int minusRowNo = 0;
            long curDtlKey = 0;
            int curInterval = 0;
            
            for (int i = 0; i < dt.Rows.Count; i++)
            {
                if (dt.Rows[i].RowState == DataRowState.Deleted)
                    minusRowNo++;
                else
                {
                    long doc = Convert.ToInt64(dt.Rows[i]["DocKey"]);
                    curDtlKey = Convert.ToInt64(dt.Rows[i]["DtlKey"]);
                    curInterval = Convert.ToInt32(dt.Rows[i]["Interval"]);

                    if (doc == docKey && curDtlKey == dtlKey && curInterval == interval)
                        return i - minusRowNo;
                }
            }
            return -1;
        }

        /// <summary>
        /// Rereads the account settings and the document number format, then posts inside a
        /// transaction with fiscal-year date checks off. A SqlException goes to
        /// DataError.HandleSqlException, and any other exception propagates. The finally block
        /// turns date checks back on and ends the transaction whether or not Commit ran.
        /// </summary>
        public void GenerateJEForGSTCapitalGoodsSchedule(GSTCapitalGoodsScheduleEntity entity)
        {
            ReloadGSTSetting();
            GSTSettingCommand gstSettingCommand = GSTSettingCommand.Create(myDBSetting);            
            entity.CapitalGoodsAnnualAdjDocNoFormat = gstSettingCommand.GetGSTSettingInString(GSTSettingName.CapitalGoodsAnnualAdjDocNoFormat);
            DBSetting dbSetting = myDBSetting.StartTransaction();
            // The FiscalYear of the transaction's DBSetting is the one whose date checks are
            // switched off.
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(dbSetting);
            fiscalYear.DisableTransactionDateChecking();

            try
            {
                GenerateJEForAnnualAdj(entity, dbSetting);
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                fiscalYear.EnableTransactionDateChecking();
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Builds or reuses one journal entry for the total adjustment of all master rows covering
        /// the previous period. It adds an RTF note listing each non-zero row and writes the
        /// entry's key and number back onto those rows.
        /// </summary>
        private void GenerateJEForAnnualAdj(GSTCapitalGoodsScheduleEntity entity, DBSetting dbSetting)
        {
            if (entity.DataSet == null) return;

            List<DataRow> relatedGstCapitalGoodsScheduleRows = (from x in entity.MasterTable.AsEnumerable()
                                                                where new Period(x.Field<DateTime>("FromDate")).PeriodNo <= myPrevGSTProcessorPeriod.PeriodNo
                                                                && new Period(x.Field<DateTime>("ToDate")).PeriodNo >= myPrevGSTProcessorPeriod.PeriodNo
                                                                select x).ToList();

            if (relatedGstCapitalGoodsScheduleRows.Count == 0)
                return;

            RichTextBox rtb = new RichTextBox();
            Period StartPeriod = null;
            Period EndPeriod = null;
            decimal totalCGAA = 0.00M;
            Int64 gstCapitalGoodsScheduleJEDocKey = 0;
            bool hasCreatedJEBefore = false;
            string capitalGoodsAdjInfoHeader = string.Format("Capital Goods Adjustment Info\n\n");
            rtb.SelectionFont = new Font("Arial", 16, FontStyle.Bold);
            rtb.SelectedText = capitalGoodsAdjInfoHeader;

            foreach (DataRow gstCapitalGoodsScheduleRow in relatedGstCapitalGoodsScheduleRows)
            {
                string capitalCodeText = string.Empty;
                Int64 docKey = Convert.ToInt64(gstCapitalGoodsScheduleRow["DocKey"]);
                Period startPeriod = new Period(Convert.ToDateTime(gstCapitalGoodsScheduleRow["FromDate"]));
                Period endPeriod = new Period(Convert.ToDateTime(gstCapitalGoodsScheduleRow["ToDate"]));
                decimal totalCGAAAmount = myDecimalSetting.RoundCurrency(Convert.ToDecimal(gstCapitalGoodsScheduleRow["TotalCGAAmount"]));
                int interval = Convert.ToInt32(gstCapitalGoodsScheduleRow["Interval"]);

                //get first existing JEDocKey
                if (!hasCreatedJEBefore)
                {
                    // Until a positive key is seen, each row's JEAdjDocKey replaces the previous
                    // one, so the result is the first positive key or, when there is none, the
                    // last row's value.
                    gstCapitalGoodsScheduleJEDocKey = Convert.ToInt64(gstCapitalGoodsScheduleRow["JEAdjDocKey"]);
                    if (gstCapitalGoodsScheduleJEDocKey > 0)
                        hasCreatedJEBefore = true;
                }
                
                // Rows whose rounded total is zero are marked with -1 and an empty number and take
                // no part in the totals, the date range or the note.
                if (totalCGAAAmount == 0)
                {
                    gstCapitalGoodsScheduleRow["JEAdjDocKey"] = -1;
                    gstCapitalGoodsScheduleRow["JEAdjDocNo"] = string.Empty;
                    continue;
                }

                #region Get capital code for JE description
                // The capital code for the note line is read inside the transaction; a missing
                // record leaves it empty.
                object capitalCode = dbSetting.ExecuteScalar("SELECT CapitalCode FROM GSTCapitalGoods Where DocKey=?", new object[] { docKey });
                if (capitalCode != null)
                {
                    capitalCodeText = capitalCode.ToString();
                }
                #endregion

                // The entry's date range runs from the earliest FromDate period to the latest
                // ToDate period among the non-zero rows.
                if (StartPeriod == null || StartPeriod.PeriodNo > startPeriod.PeriodNo)
                    StartPeriod = startPeriod;
                if (EndPeriod == null || EndPeriod.PeriodNo < endPeriod.PeriodNo)
                    EndPeriod = endPeriod;

                totalCGAA += totalCGAAAmount;

                string capitalGoodsIntervalInfo = string.Format("Capital Code: {0}, Interval: {1}, Total Amount: {2}", capitalCodeText, interval.ToString("n0"), myDecimalSetting.FormatCurrency(totalCGAAAmount));

                rtb.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                rtb.SelectedText = string.Format("\n{0}", capitalGoodsIntervalInfo);                
            }
            
            string totalCGAAInfo = string.Format("\n\nTotal Capital Goods Adjustment Amount: {0}", myDecimalSetting.FormatCurrency(totalCGAA));
            rtb.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
            rtb.SelectedText = totalCGAAInfo;

            //No need to generate any journal entry                 
            if (!hasCreatedJEBefore && totalCGAA == 0)
            {
                // With no earlier entry and a zero total, every row is marked -1 and nothing is
                // posted. With an earlier entry, a zero total still goes on, so that entry is
                // rewritten.
                foreach (DataRow row in relatedGstCapitalGoodsScheduleRows)
                {
                    row["JEAdjDocKey"] = -1;
                    row["JEAdjDocNo"] = string.Empty;
                }
                return;
            }
            
            // StartPeriod is still null only when every row was zero; the previous period then
            // serves as the whole range.
            if (StartPeriod == null)
            {
                StartPeriod = myPrevGSTProcessorPeriod;
                EndPeriod = myPrevGSTProcessorPeriod;
            }

            TaxType taxTypeCommand = TaxType.Create(dbSetting);
            DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            string taxType = string.Empty;
            string taxAccNo = string.Empty;
            decimal taxTypeRate = 0.00M;
            decimal taxAdjustment = 0.00M;
            decimal taxCurrencyRate = 1;

            // Amounts are posted in the tax base currency; the rate is fetched only when it
            // differs from the local currency and is 1 otherwise.
            if (myLocalCurrencyCode != myTaxCurrencyCode)
            {
                taxCurrencyRate = CYDETOR.TelroNex.Common.Currency.Create(dbSetting).GetBankBuyCurrencyToCurrency(myLocalCurrencyCode, myTaxCurrencyCode, entity.JEDocDate);
            }

            // A zero or positive total uses tax type AJP-CG with its tax account as a purchase. A
            // negative total uses AJS-CG with the sales adjustment account.
            if (totalCGAA >= 0)
            {
                taxType = "AJP-CG";
                taxAccNo = taxTypeCommand.GetTaxAccount(taxType);
            }
            else
            {
                taxType = "AJS-CG";
                taxAccNo = CapitalGoodsAdjSalesAccNo;
            }
            // The rate of whichever tax type was picked is read here and divides the total below.
            taxTypeRate = taxTypeCommand.GetTaxTypeRate(taxType);

            JournalEntryCommand jeCommand = JournalEntryCommand.Create(dbSetting);
            CYDETOR.TelroNex.GL.JournalEntry.JournalEntry journalEntry = null;

            // The earlier entry, if any, is uncancelled and opened for editing. When Edit returns
            // null, a new entry is created with the annual adjustment number format.
            jeCommand.UncancelDocument(gstCapitalGoodsScheduleJEDocKey, myUserAuthentication.LoginUserID);
            journalEntry = jeCommand.Edit(gstCapitalGoodsScheduleJEDocKey);
            if (journalEntry == null)
            {
                journalEntry = jeCommand.AddNew();
                journalEntry.DocNoFormatName = entity.CapitalGoodsAnnualAdjDocNoFormat;
            }

            // The entry is dated by the entity's JEDocDate, uses the tax currency with
            // tax-exclusive amounts, and takes the RTF summary built above as its note.
            journalEntry.DocDate = entity.JEDocDate;
            journalEntry.Description = Localizer.GetString(GSTCapitalGoodsScheduleStringId.GSTCapitalGoodsDesc, StartPeriod.StartDate.ToShortDateString(), EndPeriod.EndDate.ToShortDateString());
            journalEntry.CurrencyCode = myTaxCurrencyCode;
            journalEntry.CurrencyRate = taxCurrencyRate;
            journalEntry.InclusiveTax = false;                   
            journalEntry.Note = rtb.Rtf;
            
            // Details are cleared so a reused entry ends up holding only the two lines added
            // below.
            journalEntry.ClearDetails();
            JournalEntryDetail je = journalEntry.AddDetail();
            je.AccNo = taxAccNo;
            je.Description = Localizer.GetString(GSTCapitalGoodsScheduleStringId.ResidualInputTaxDesc, StartPeriod.StartDate.ToShortDateString(), EndPeriod.EndDate.ToShortDateString());
            if (totalCGAA >= 0)
            {
                je.DR = 0.00M;
                // The line carries no DR amount. Its taxable amount is grossed up from the total
                // by the tax type's rate, so 60 at 6 gives 1000, and any rounded gap between the
                // total and the line's TaxDR goes into TaxAdjustment.
                je.TaxableDR = totalCGAA * 100 / taxTypeRate;
                je.SupplyPurchase = TaxSupplyPurchase.Purchase;
                je.TaxType = taxType;
                taxAdjustment = decimalSetting.RoundCurrency(totalCGAA - je.TaxDR);
                if (taxAdjustment != 0.00M)
                {
                    je.TaxAdjustment = taxAdjustment;
                }
            }
            else
            {
                je.CR = 0.00M;
                // Mirrors the purchase case with the sign flipped: a total of -60 at 6 gives a
                // taxable CR of 1000.
                je.TaxableCR = -totalCGAA * 100 / taxTypeRate;
                je.SupplyPurchase = TaxSupplyPurchase.Sales;
                je.TaxType = taxType;
                taxAdjustment = decimalSetting.RoundCurrency(-totalCGAA - je.TaxCR);
                if (taxAdjustment != 0.00M)
                {
                    je.TaxAdjustment = taxAdjustment;
                }
            }

            // The balancing line posts the total as a credit to the income account, or its
            // absolute value as a debit to the expenses account, and carries no tax type.
            je = journalEntry.AddDetail();
            if (totalCGAA >= 0)
            {
                je.AccNo = CapitalGoodsAdjGSTIncomeAccNo;
            }
            else
            {
                je.AccNo = CapitalGoodsAdjGSTExpensesAccNo;
            }
            je.Description = Localizer.GetString(GSTCapitalGoodsScheduleStringId.ResidualInputTaxDesc, StartPeriod.StartDate.ToShortDateString(), EndPeriod.EndDate.ToShortDateString());
            if (totalCGAA >= 0)
            {
                je.CR = totalCGAA;
            }
            else
            {
                je.DR = -totalCGAA;
            }
            je.TaxType = System.DBNull.Value;

            journalEntry.Save();

            // Only rows with a non-zero rounded total are linked to the saved entry; zero rows
            // keep their -1 marker.
            foreach (DataRow row in relatedGstCapitalGoodsScheduleRows)
            {
                if (myDecimalSetting.RoundCurrency(Convert.ToDecimal(row["TotalCGAAmount"])) != decimal.Zero)
                {
                    row["JEAdjDocKey"] = journalEntry.DocKey;
                    row["JEAdjDocNo"] = journalEntry.DocNo;
                }
            }
        }

        /// <summary>
        /// A gstSeq of -1 deletes every sequence 0 or above for the previous period, while any
        /// other value deletes only that sequence. After the journal entries and rows are removed,
        /// the schedule is rebuilt for gstSeq - 1 in the same transaction. For example, gstSeq 3
        /// rebuilds with 2 in group mode, while gstSeq 0 or -1 rebuilds with -1 and group mode off.
        /// </summary>
        public void DeleteData(DateTime fromDate, DateTime toDate, int gstSeq)
        {
            Period StartPeriod = new Period(fromDate);
            Period EndPeriod = new Period(toDate);
            bool isDelRecalGST = gstSeq == -1;
            int gstCalSeq = gstSeq - 1;
            DBSetting dbSetting = myDBSetting.StartTransaction();

            try
            {
                DataTable dtblGSTCapitalGoodsSchedule = new DataTable();
                // Everything below is keyed to myPrevGSTProcessorPeriod after this call. If it is
                // null, the method returns before Commit and the finally block only ends the
                // transaction.
                GetPeriodForGSTCapitalGoods(dbSetting, StartPeriod, EndPeriod);

                if (myPrevGSTProcessorPeriod == null)
                {
                    return;
                }

                #region Delete Journal Entry
                if (isDelRecalGST)
                {
                    // GSTSeq>=0 leaves out rows with a negative sequence, such as -1.
                    dtblGSTCapitalGoodsSchedule = dbSetting.GetDataTable("Select * From GSTCapitalGoodsSchedule WHERE FromDate<=? AND ToDate>=? AND GSTSeq>=0", true, myPrevGSTProcessorPeriod.StartDate, myPrevGSTProcessorPeriod.EndDate);
                }
                else
                {
                    dtblGSTCapitalGoodsSchedule = dbSetting.GetDataTable("Select * From GSTCapitalGoodsSchedule WHERE FromDate<=? AND ToDate>=? AND GSTSeq=?", true, myPrevGSTProcessorPeriod.StartDate, myPrevGSTProcessorPeriod.EndDate, gstSeq);
                }

                DataTable dtblGSTCapitalGoods = new DataTable();
                dbSetting.LoadDataTable(dtblGSTCapitalGoods, "SELECT * FROM GSTCapitalGoods", true);
                // Only rows with DtlKey -1 have their journal entry removed and get an audit entry
                // naming the capital code; the code is empty when no GSTCapitalGoods row matches.
                foreach (DataRow masterRow in dtblGSTCapitalGoodsSchedule.Rows)
                {
                    string capitalCode = string.Empty;
                    Int64 docKey = Convert.ToInt64(masterRow["DocKey"]);
                    Int64 dtlKey = Convert.ToInt64(masterRow["DtlKey"]);

                    if (dtlKey == -1)
                    {
                        DataRow gstCapitalGoodsRow = dtblGSTCapitalGoods.Rows.Find(docKey);
                        if (gstCapitalGoodsRow != null)
                        {
                            capitalCode = gstCapitalGoodsRow["CapitalCode"].ToString();
                        }
                        RemoveJEDocument(Convert.ToInt64(masterRow["JEAdjDocKey"]), dbSetting);
                        Common.AuditTrail.Log(dbSetting, string.Empty, 0, Common.AuditTrail.EventType.Delete, Localizer.GetString(GSTCapitalGoodsScheduleStringId.DeleteGSTCapitalGoodsScheduleAuditTrail, capitalCode), GenerateAuditTrailEventMessageForDeleteData(masterRow));
                    }
                }
                #endregion

                #region Delete GSTCapitalGoodsScheduleAdj and GSTCapitalGoodsSchedule
                // Adjustment rows are deleted first, through a join on the schedule rows, because
                // that join needs the schedule rows to still exist.
                if (isDelRecalGST)
                {
                    dbSetting.ExecuteNonQuery("DELETE a FROM GSTCapitalGoodsScheduleAdj a Inner Join GSTCapitalGoodsSchedule b on a.DocKey=b.DocKey and a.DtlKey=b.DtlKey and a.GSTSeq=b.GSTSeq and a.Interval=b.Interval WHERE b.FromDate<=? AND b.ToDate>=? AND b.GSTSeq>=0", myPrevGSTProcessorPeriod.StartDate, myPrevGSTProcessorPeriod.EndDate);
                    dbSetting.ExecuteNonQuery("DELETE FROM GSTCapitalGoodsSchedule WHERE FromDate<=? AND ToDate>=? AND GSTSeq>=0", myPrevGSTProcessorPeriod.StartDate, myPrevGSTProcessorPeriod.EndDate);
                }
                else
                {
                    dbSetting.ExecuteNonQuery("DELETE a FROM GSTCapitalGoodsScheduleAdj a Inner Join GSTCapitalGoodsSchedule b on a.DocKey=b.DocKey and a.DtlKey=b.DtlKey and a.GSTSeq=b.GSTSeq and a.Interval=b.Interval WHERE b.FromDate<=? AND b.ToDate>=? AND b.GSTSeq=?", myPrevGSTProcessorPeriod.StartDate, myPrevGSTProcessorPeriod.EndDate, gstSeq);
                    dbSetting.ExecuteNonQuery("DELETE FROM GSTCapitalGoodsSchedule WHERE FromDate<=? AND ToDate>=? AND GSTSeq=?", myPrevGSTProcessorPeriod.StartDate, myPrevGSTProcessorPeriod.EndDate, gstSeq);
                }
                #endregion

                #region Update GST Capital Goods Schedule

                // Sequences below 0 are clamped to -1, which also turns group mode off.
                if (gstCalSeq < 0)
                    gstCalSeq = -1;
                bool isGroupMode = !(gstCalSeq == -1);

                // A fresh command on the transaction's DBSetting reloads the remaining rows and
                // restamps them with gstCalSeq. RefreshIRRate and SaveData on the entity then
                // store the recalculated schedule.
                GSTCapitalGoodsScheduleEntity entity = GSTCapitalGoodsScheduleCommand.Create(dbSetting).GetOrCreateGSTProcessorForGSTCapitalGoodsSchedule(StartPeriod.StartDate, EndPeriod.EndDate, gstCalSeq);
                if (entity != null)
                {
                    entity.RefreshIRRate();
                    entity.SaveData(isGroupMode);
                }

                #endregion

                dbSetting.Commit();

            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Writes one Name: value line per column, skipping CalcContent columns, with FromDate and
        /// ToDate shown as month and year.
        /// </summary>
        private string GenerateAuditTrailEventMessageForDeleteData(DataRow row)
        {
            StringBuilder sb = new StringBuilder();
            foreach (DataColumn dc in row.Table.Columns)
            {
                if (!dc.ColumnName.Contains("CalcContent"))
                {
                    string displayName = dc.ColumnName;
                    if (dc.ColumnName == "FromDate" || dc.ColumnName == "ToDate")
                    {
                        sb.AppendLine(displayName + ": " + Convert.ToDateTime(row[dc]).ToString("MMM yyyy"));
                    }
                    else
                        sb.AppendLine(displayName + ": " + row[dc]);
                }
            }
            return sb.ToString();
        }
        
        /// <summary>
        /// Keys of 0 or below, such as the -1 marker for rows without an entry, are ignored.
        /// </summary>
        private void RemoveJEDocument(Int64 jeDocKey, DBSetting dbSetting)
        {
            if (jeDocKey <= 0) return;
            JournalEntryCommand command = JournalEntryCommand.Create(dbSetting);
            // The transaction count is checked, then the counter and fiscal-year date checks are
            // switched off while the entry is deleted or cancelled. The finally block turns both
            // back on.
            TransactionControl.CheckTransactionCount(dbSetting);
            TransactionControl.DisableTransactionCounter();
            myFiscalYear.DisableTransactionDateChecking();

            try
            {
                // IsDeleteGSTDocument chooses a hard delete over cancelling. A
                // DBConcurrencyException from either call is swallowed, so DeleteData carries on
                // with the next row.
                if (myIsDeleteGSTDocument)
                {
                    command.Delete(jeDocKey);
                }
                else
                {
                    command.CancelDocument(jeDocKey, myUserAuthentication.LoginUserID);
                }
            }
            catch (DBConcurrencyException)
            {
            }
            finally
            {
                myFiscalYear.EnableTransactionDateChecking();
                TransactionControl.EnableTransactionCounter();
            }
        }
    }
}
