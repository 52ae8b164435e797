/*
 * Works out the realized foreign-exchange gain or loss for the next GST taxable period and posts
 * it as a one-line journal entry, or cancels or deletes such an entry. Create builds the SQL
 * subclass and caches the settings, the local and tax currencies and the gain/loss account.
 * LoadGSTRealizedGainLoss picks the period from the latest top-level GSTProcessor row or from the
 * GST start date. It pulls the matching GLDTL rows through the subclass and wraps them in a
 * GSTRealizedGainLossEntity that totals them. GenerateGSTRealizedGainLoss re-reads the account and
 * the document number format, then saves the entry inside a transaction using the entity's amount
 * and rate.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.GL.JournalEntry;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.Misc;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GSTProcessor
{
    // you need to call ReloadGSTSetting when you change the value of any gst setting from another object,
    // in Generate
    public class GSTRealizedGainLossCommand
    {
        protected CYDETOR.Data.DBSetting myDBSetting;
        protected UserAuthentication myUserAuthentication;
        private DBRegistry myDBReg;
        private string myGSTRealizedGainLossAccNo;
        private FiscalYear myFiscalYear;
        private GeneralSetting myGeneralSetting;
        private string myLocalCurrencyCode;
        private string myTaxCurrencyCode;
        /// <summary>
        /// Chooses in UndoJEForGSTRealizedGainLoss whether the entry is deleted (true) or cancelled
        /// under the login user (false).
        /// </summary>
        private bool myIsDeleteGSTDocument;
        /// <summary>
        /// Tax type written on the detail line of every generated journal entry.
        /// </summary>
        private string myTaxCode = "IES";

        internal GSTRealizedGainLossCommand()
        {
        }

        /// <summary>
        /// Only the SQL server type yields an instance; for any other type
        /// ThrowServerTypeNotSupportedException is called before any field is filled. The tax
        /// currency falls back to the local currency when the registry value is empty. A failure
        /// reading the gain/loss account is swallowed, which leaves the account unset until
        /// ReloadGSTSetting runs.
        /// </summary>
        public static GSTRealizedGainLossCommand Create(DBSetting dbSetting)
        {
            GSTRealizedGainLossCommand cmd = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                cmd = new GSTRealizedGainLossSQL();
            else
	            dbSetting.ThrowServerTypeNotSupportedException();
            cmd.myDBSetting = dbSetting;
            cmd.myDBReg = DBRegistry.Create(dbSetting);
            cmd.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            cmd.myFiscalYear = FiscalYear.GetOrCreate(dbSetting);
            cmd.myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            cmd.myLocalCurrencyCode = cmd.myGeneralSetting.LocalCurrencyCode;

            string taxCurrency = cmd.myDBReg.GetString(new TaxBaseCurrencyCode());
            if (taxCurrency.Length == 0)
                taxCurrency = cmd.myGeneralSetting.LocalCurrencyCode;

            cmd.myTaxCurrencyCode = taxCurrency;
            try
            {
                CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand settingCmd = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(dbSetting);
                cmd.myGSTRealizedGainLossAccNo = settingCmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.GSTRealizedGainLossAccNo);
            }
            catch
            { }

            return cmd;
        }

        public DBSetting DBSetting
        {
            get { return this.myDBSetting; }
        }
        public UserAuthentication UserAuthentication
        {
            get { return this.myUserAuthentication; }
        }

        public string GSTRealizedGainLossAccNo
        {
            get { return myGSTRealizedGainLossAccNo; }
        }

        public string LocalCurrencyCode
        {
            get { return myLocalCurrencyCode; }
        }

        public string TaxCurrencyCode
        {
            get { return myTaxCurrencyCode; }
        }

        public bool IsDeleteGSTDocument
        {
            get { return myIsDeleteGSTDocument; }
            set { myIsDeleteGSTDocument = value; }
        }

        #region Function

        /// <summary>
        /// Reads GSTRate from the registry of the dbSetting passed in, not the instance's, and
        /// formats it with at most two decimals, so 6 shows as "6" and 6.5 as "6.5". Any failure
        /// returns an empty string.
        /// </summary>
        public string GSTRateDisplay(DBSetting dbSetting)
        {
            string gstRateDisplay = "";
            decimal gstRate = 0m;
            try
            {
                gstRate = DBRegistry.Create(dbSetting).GetDecimal(new GSTRate());
                gstRateDisplay = gstRate.ToString("0.##");
            }
            catch
            { }

            return gstRateDisplay;
        }

        public GSTRealizedGainLossEntity LoadGSTRealizedGainLoss()
        {
            // The period length in months comes from GSTTaxablePeriod.
            int iTaxablePeriod = myDBReg.GetInt32(new GSTTaxablePeriod());
            DateTime fromDate = DateTime.MinValue;
            DateTime toDate = DateTime.MinValue;

            // When no GSTProcessor row exists, this is the first period. It starts on the 1st of
            // the month of the GST start date, which is stored as yyyyMMdd, so only the year and
            // month characters are used.
            DataRow dsSubmittedTaxformData = LoadLatestGSTProcessorData();
            if (dsSubmittedTaxformData == null)
            {
                FiscalYear fy = FiscalYear.GetOrCreate(myDBSetting);
                GeneralSetting generalSetting = GeneralSetting.GetOrCreate(myDBSetting);

                string gstStartDate = myDBReg.GetString(new GSTStartDate());
                // An empty registry value is replaced by a fixed default start date in the same
                // yyyyMMdd form.
                if (gstStartDate == "") gstStartDate = new DateTime(2015, 4, 1).ToString("yyyyMMdd");
                fromDate = new DateTime(Convert.ToInt32(gstStartDate.Substring(0, 4)), Convert.ToInt32(gstStartDate.Substring(4, 2)), 1);

                // The first period may not begin before the fiscal year's actual data start date.
                if (fromDate < fy.ActualDataStartDate)
                {
                    throw new AppException(Localizer.GetString(GSTProcessorString.ShowErrorMessage_GSTStartDateMustBeOnOrAfterActualStartDate
                         , generalSetting.FormatDate(fromDate), generalSetting.FormatDate(fy.ActualDataStartDate)));
                }

                // A non-zero result from GetRemainTaxablePeriod replaces the configured period
                // length; zero keeps it.
                int remainTaxablePeriod = GSTProcessorCommand.GetRemainTaxablePeriod(fromDate, iTaxablePeriod, fy);
                // should never happen, but just in case
                if (remainTaxablePeriod != 0)
                    iTaxablePeriod = remainTaxablePeriod;

            }
            else
            {
                // Otherwise the latest period must already be submitted, and the next period
                // starts the day after its ToDate.
                if (!Convert.TextToBoolean(dsSubmittedTaxformData["Submitted"]))
                    throw new AppException(Localizer.GetString(GSTRealizedGainLossStringId.CannotLoadGSTRealizedGainLoss));
                else
                    fromDate = Convert.ToDateTime(dsSubmittedTaxformData["ToDate"]).AddDays(1);
            }

            // The end date is inclusive. A period starting on the 1st of month M with a length of
            // 3 adds three months to reach the 1st of month M+3, then steps back one day to the
            // last day of month M+2.
            toDate = fromDate.AddMonths(iTaxablePeriod).AddDays(-1);

            DataSet dsGSTRealizedGainLoss = new DataSet();
            // The subclass fills the data set with a table named GSTRealizedGainLoss, which the
            // entity constructor sums.
            LoadGSTRealizedGainLossFromGLDTL(dsGSTRealizedGainLoss, fromDate, toDate);

            return new GSTRealizedGainLossEntity(this, fromDate, toDate, dsGSTRealizedGainLoss);
        }

        /// <summary>
        /// Returns the DocKey of the saved entry; key starts at -1 and is only replaced by that
        /// DocKey.
        /// </summary>
        public long GenerateGSTRealizedGainLoss(GSTRealizedGainLossEntity entity)
        {
            long key = -1;
            // The account number is re-read so that a change made elsewhere since Create is used.
            this.ReloadGSTSetting();
            GL.GSTSetting.GSTSettingCommand settingCmd = GL.GSTSetting.GSTSettingCommand.Create(myDBSetting);
            entity.RealizedGainLossDocNoFormat = settingCmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.GSTRealizedGainLossDocNoFormat);

            // All saves go through the transaction's DBSetting. EndTransaction runs in finally
            // whether or not Commit was reached.
            DBSetting newDbSetting = myDBSetting.StartTransaction();
            try
            {
                key = this.GenerateJEForGSTRealizedGainLoss(entity, newDbSetting);

                newDbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            catch(AppException ex)
            {
                // An AppException is rethrown as a new AppException carrying only its message.
                throw new AppException(ex.Message);
            }
            finally
            {
                newDbSetting.EndTransaction();
            }

            return key;
        }

        /// <summary>
        /// Builds a journal entry in local currency dated at the period end. Its one detail line
        /// credits the gain/loss account by the clamped amount as a taxable credit under the IES
        /// tax type.
        /// </summary>
        private long GenerateJEForGSTRealizedGainLoss(GSTRealizedGainLossEntity entity, DBSetting dbSetting)
        {
            decimal absGainLossAmt = entity.AbsoluteRealizedGainLossAmount;
            decimal toTaxCurrencyRate = entity.ToTaxCurrencyRate;
            // When the tax and local currencies are the same, any rate on the entity is overridden
            // to 1.
            if (myTaxCurrencyCode == myLocalCurrencyCode)
            {
                if (toTaxCurrencyRate != 1)
                    toTaxCurrencyRate = 1;
            }
            // The amount must be zero or more, and the rate greater than zero, before any document
            // is created.
            if (absGainLossAmt < 0)
                throw new AppException(Localizer.GetString(GSTRealizedGainLossStringId.RealizedGainLossAmtMustNonNegative));
            if (toTaxCurrencyRate <= 0)
                throw new AppException(Localizer.GetString(GSTRealizedGainLossStringId.ToTaxCurrencyRateMustGreaterThanZero));

            JournalEntryCommand cmd = JournalEntryCommand.Create(dbSetting);

            JournalEntry jeDoc = null;
            jeDoc = cmd.AddNew();

            jeDoc.DocNoFormatName = entity.RealizedGainLossDocNoFormat;

            jeDoc.DocDate = entity.ToDate;
            jeDoc.Description = Localizer.GetString(GSTRealizedGainLossStringId.GSTRealizedGainLossDesc, entity.FromDate.ToShortDateString(), entity.ToDate.ToShortDateString());
            jeDoc.CurrencyCode = myLocalCurrencyCode;
            jeDoc.ToTaxCurrencyRate = toTaxCurrencyRate;

            // Details are cleared so the entry holds only the single line added below.
            jeDoc.ClearDetails();
            JournalEntryDetail detail = jeDoc.AddDetail();
            detail.AccNo = GSTRealizedGainLossAccNo;
            detail.Description = Localizer.GetString(GSTRealizedGainLossStringId.GSTRealizedGainLossDesc, entity.FromDate.ToShortDateString(), entity.ToDate.ToShortDateString()); ;
            detail.TaxableCR = absGainLossAmt;
            detail.TaxType = myTaxCode;

            jeDoc.Save();
            return jeDoc.DocKey;
        }

        /// <summary>
        /// Cancels or deletes the entry on the command's own DBSetting, outside any transaction.
        /// </summary>
        public void UndoJEForGSTRealizedGainLoss(long jeDocKey)
        {
            this.UndoJEForGSTRealizedGainLoss(jeDocKey, this.myDBSetting);
        }

        private void UndoJEForGSTRealizedGainLoss(long jeDocKey, DBSetting dbSetting)
        {
            JournalEntryCommand cmd = JournalEntryCommand.Create(dbSetting);

            // The transaction count is checked first. The counter and fiscal-year date checking
            // are then switched off for the change and switched back on in finally, even when the
            // change throws.
            CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(dbSetting);
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();

            myFiscalYear.DisableTransactionDateChecking();
            try
            {
                // IsDeleteGSTDocument picks a hard delete or a cancellation recorded under the
                // login user. A DBConcurrencyException from either call is ignored.
                if (this.myIsDeleteGSTDocument == true)
                {
                    cmd.Delete(jeDocKey);
                }
                else
                {
                    cmd.CancelDocument(jeDocKey, this.myUserAuthentication.LoginUserID);
                }
            }
            catch (System.Data.DBConcurrencyException)
            {
                // do nothing
            }
            finally
            {
                myFiscalYear.EnableTransactionDateChecking();
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }
        }

        public void ReloadGSTSetting()
        {
            GL.GSTSetting.GSTSettingCommand settingCmd = GL.GSTSetting.GSTSettingCommand.Create(myDBSetting);
            myGSTRealizedGainLossAccNo = settingCmd.GetGSTSettingInString(GL.GSTSetting.GSTSettingName.GSTRealizedGainLossAccNo);
        }

        /// <summary>
        /// The base version finds no prior period, so LoadGSTRealizedGainLoss treats the run as the
        /// first period; the SQL subclass overrides it.
        /// </summary>
        protected virtual DataRow LoadLatestGSTProcessorData()
        {
            return null;
        }

        /// <summary>
        /// The base version adds no table, which leaves the entity total at zero.
        /// </summary>
        public virtual void LoadGSTRealizedGainLossFromGLDTL(DataSet GSTReportDataSet, DateTime fromDate, DateTime toDate)
        {
        }
        #endregion

        #region Sub Class
        public class GSTRealizedGainLossSQL : GSTRealizedGainLossCommand
        {
            protected override DataRow LoadLatestGSTProcessorData()
            {
                // Latest top-level GSTProcessor row (ParentGSTKey is NULL), ordered by ToDate
                // descending.
                return myDBSetting.GetFirstDataRow("Select TOP 1 * From GSTProcessor Where ParentGSTKey IS NULL Order By ToDate Desc");
            }

            public override void LoadGSTRealizedGainLossFromGLDTL(DataSet GSTReportDataSet, DateTime fromDate, DateTime toDate)
            {
                string[] sourceTypes = new string[] { "RC", "RP", "RF", "PC", "PP", "PF"
                    , "CT" };

                // Picks GLDTL rows posted to any currency's foreign-exchange gain or loss account.
                // Each row must have one of the listed source types and a date within the period,
                // inclusive at both ends.
                string sql = "Select * From GLDTL Where AccNo IN (Select Distinct ISNULL(FCGainAccount,'') From CURRENCY UNION Select Distinct ISNULL(FCLossAccount,'') From CURRENCY) AND SourceType IN (SELECT * FROM List2(?)) AND TransDate>=? AND TransDate<=? ";
                DataTable dtGLDTL = myDBSetting.GetDataTable(sql, false, StringHelper.ToList2String(sourceTypes), fromDate, toDate);
                dtGLDTL.TableName = "GSTRealizedGainLoss";

                string sqlKnockOff = @"Select Distinct SourceType, SourceDtlKey 
From (Select '{0}' as SourceType, KnockOffDtlKey as SourceDtlKey From ARCNKnockOffDetail 
UNION ALL Select '{1}' as SourceType, KnockOffDtlKey as SourceDtlKey From ARPaymentKnockOffDetail 
UNION ALL Select '{2}' as SourceType, KnockOffDtlKey as SourceDtlKey From ARRefundKnockOffDetail
UNION ALL Select '{3}' as SourceType, KnockOffDtlKey as SourceDtlKey From APCNKnockOffDetail
UNION ALL Select '{4}' as SourceType, KnockOffDtlKey as SourceDtlKey From APPaymentKnockOffDetail
UNION ALL Select '{5}' as SourceType, KnockOffDtlKey as SourceDtlKey From APRefundKnockOffDetail
UNION ALL Select '{6}' as SourceType, KnockOffDtlKey as SourceDtlKey From ARContraKnockOffDetail
UNION ALL Select '{7}' as SourceType, KnockOffDtlKey as SourceDtlKey From APContraKnockOffDetail)temp";
                // Lists every knock-off detail key tagged with its source type, with AR and AP
                // contra both mapped to CT. Distinct keeps the pairs unique so the composite
                // primary key below can be set.
                DataTable dtKnockOffDtl = myDBSetting.GetDataTable(String.Format(sqlKnockOff, "RC", "RP", "RF", "PC", "PP", "PF", "CT", "CT"), false);
                dtKnockOffDtl.PrimaryKey = new DataColumn[] { dtKnockOffDtl.Columns["SourceType"], dtKnockOffDtl.Columns["SourceDtlKey"] };
                // Select returns an array, so deleting rows inside the loop does not disturb the
                // enumeration. AcceptChanges then removes the deleted rows before the table is
                // handed over.
                foreach (DataRow dtrow in dtGLDTL.Select("", "", DataViewRowState.CurrentRows))
                {
                    //first check if SourceType and SourceDtlKey pair exists in Knockoff detail. if not exists, remove the row to prevent overcalculation in Realized Gain Loss
                    if (dtKnockOffDtl.Rows.Find(new object[] { dtrow["SourceType"], dtrow["SourceDtlKey"] } ) == null)
                        dtrow.Delete();
                }
                dtGLDTL.AcceptChanges();
                GSTReportDataSet.Tables.Add(dtGLDTL);
            }
        }

        #endregion
    }

    /// <summary>
    /// Holds one period's result in a one-row table; the amount and rate properties read and write
    /// it through Rows[0].
    /// </summary>
    public class GSTRealizedGainLossEntity
    {
        private DataTable myTable;
        private DateTime myFromDate;
        private DateTime myToDate;
        internal DataSet myDataSet;
        private GSTRealizedGainLossCommand myCommand;

        private string myRealizedGainLossDocNoFormat = string.Empty;

        /// <summary>
        /// The total is the sum of HomeCR minus HomeDR over all loaded rows, so a net credit is
        /// positive. For example, rows of (CR 100, DR 0) and (CR 0, DR 130) total -30:
        /// RealizedGainLossAmount is -30 and AbsoluteRealizedGainLossAmount is clamped to 0. The
        /// rate is the bank buy rate from local to tax currency on the period end date, or 1 when
        /// the two currencies match.
        /// </summary>
        public GSTRealizedGainLossEntity(GSTRealizedGainLossCommand cmd, DateTime fromDate, DateTime toDate, DataSet ds)
        {
            decimal gainlossAmount = 0;
            decimal toTaxCurrencyRate = 1;

            myCommand = cmd;
            myDataSet = ds;

            myFromDate = fromDate;
            myToDate = toDate;

            myTable = new DataTable();
            myTable.Columns.Add("ToTaxCurrencyRate", typeof(decimal));
            myTable.Columns.Add("RealizedGainLossAmount", typeof(decimal));
            myTable.Columns.Add("AbsoluteRealizedGainLossAmount", typeof(decimal));
            if(ds.Tables.Contains("GSTRealizedGainLoss"))
            {
                foreach (DataRow dr in ds.Tables["GSTRealizedGainLoss"].Rows)
                {
                    gainlossAmount += Convert.ToDecimal(dr["HomeCR"]) - Convert.ToDecimal(dr["HomeDR"]);
                }
            }
            String localCC = cmd.LocalCurrencyCode, taxCC = cmd.TaxCurrencyCode;

            if (localCC != taxCC)
            {
                TelroNex.Common.Currency currencyCmd = TelroNex.Common.Currency.Create(cmd.DBSetting);
                toTaxCurrencyRate = currencyCmd.GetBankBuyCurrencyToCurrency(localCC, taxCC, toDate);
            }
            DataRow newRow = myTable.NewRow();
            newRow["ToTaxCurrencyRate"] = toTaxCurrencyRate;
            newRow["RealizedGainLossAmount"] = gainlossAmount;
            newRow["AbsoluteRealizedGainLossAmount"] = gainlossAmount < 0 ? 0 : gainlossAmount;

            myTable.Rows.Add(newRow);
            // AcceptChanges marks the row unchanged, so later edits through the setters are the
            // only pending changes.
            myTable.AcceptChanges();
        }

        public GSTRealizedGainLossCommand Command
        {
            get { return myCommand; }
        }
        public DataSet DataSet { get { return myDataSet; } }
        public DateTime FromDate { get { return myFromDate; } }
        public DateTime ToDate { get { return myToDate; } }
        /// <summary>
        /// Reflects changes in the GL data set only, not edits to the one-row amount table.
        /// </summary>
        public bool IsModified { get { return (myDataSet.GetChanges() != null); } }

        public DataTable Table { get { return myTable; } }
        public string RealizedGainLossDocNoFormat
        {
            get { return myRealizedGainLossDocNoFormat; }
            set { myRealizedGainLossDocNoFormat = value; }
        }
        public decimal RealizedGainLossAmount
        {
            get
            {
                return Convert.ToDecimal(myTable.Rows[0]["RealizedGainLossAmount"]);
            }
        }
        public decimal AbsoluteRealizedGainLossAmount
        {
            get
            {
                return Convert.ToDecimal(myTable.Rows[0]["AbsoluteRealizedGainLossAmount"]);
            }
            set
            {
                myTable.Rows[0]["AbsoluteRealizedGainLossAmount"] = value;
            }
        }
        public decimal ToTaxCurrencyRate
        {
            get
            {
                return Convert.ToDecimal(myTable.Rows[0]["ToTaxCurrencyRate"]);
            }
            set
            {
                myTable.Rows[0]["ToTaxCurrencyRate"] = value;
            }
        }
    }
}
