/*
 * Keeps the GSTPartialExemption rows for a range of taxable periods and works out the figures on
 * them. It loads the rows through virtual hooks, and each edit to an amount column recalculates
 * the de minimis result, the residual recovery rate (IRR) and the claimable tax. From the same
 * rows it builds the per-period, de minimis and annual summary tables used for display, and it
 * posts or removes the matching journal entries. Create builds instances (the constructor is
 * internal) and reads the account numbers, posting flags and currencies that every later step
 * uses. LoadData must run before the entity, summary, journal and flag-reload paths, because they
 * all read myDtblGSTPartialExemption. Journal posting and deletion run inside one transaction,
 * with fiscal-year date checks switched off until they finish.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.GSTProcessor
{
	public class GSTPartialExemptionCommand
	{
        protected DBSetting myDBSetting;
        protected System.Data.DataTable myDtblTaxYear;
        /// <summary>
        /// The rows being worked on. LoadGSTPartialExemptionTable fills this table, and LoadData
        /// then hooks ColumnChanged so that every amount edit recalculates the row. Rows whose Type
        /// is AIRR are summary rows rebuilt from the IRR rows, and SaveData removes and re-adds
        /// them around each save.
        /// </summary>
        protected System.Data.DataTable myDtblGSTPartialExemption;
        /// <summary>
        /// Count of periods the row spans. AnalysisAnnualTaxYear sets it on the helper command it
        /// creates, as last PeriodNo minus first PeriodNo plus one. For example, periods 13 to 24
        /// give 12.
        /// </summary>
        protected int myTaxablePeriod;

        private string myFiscalYearName;
        public string FiscalYearName { get { return myFiscalYearName; } set { myFiscalYearName = value; } }
        public System.Data.DataTable DtblTaxYear { get { return myDtblTaxYear; } }

        public System.Data.DataTable DtblGSTPartialExemption { get { return myDtblGSTPartialExemption; } }

        protected DBRegistry myDBReg;
        protected CYDETOR.TelroNex.Settings.DecimalSetting myDecimalSetting;
        protected CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        private CYDETOR.TelroNex.Common.FiscalYear myFiscalYear;
        private CYDETOR.TelroNex.Settings.GeneralSetting myGeneralSetting;
        private string myLocalCurrencyCode;
        private string myTaxCurrencyCode;
        public DBSetting DBSetting { get { return myDBSetting; } }

        public CYDETOR.TelroNex.Settings.DecimalSetting DecimalSetting { get { return myDecimalSetting; } }

        /// <summary>
        /// When true, RemoveJEDocument deletes journal entries outright. When false, it only
        /// cancels them, which lets DeleteData's UncancelJEDocument path bring a cancelled entry
        /// back later.
        /// </summary>
        private bool myIsDeleteGSTDocument;
        public bool IsDeleteGSTDocument { get { return myIsDeleteGSTDocument; } set { myIsDeleteGSTDocument = value; } }

        /// <summary>
        /// These five account numbers start empty and stay empty if Create cannot read the GST
        /// settings. ValidateGSTSetting rejects empty ones before any posting happens.
        /// </summary>
        private string myPartialExemptionGSTExpensesAccNo = string.Empty;
        private string myPartialExemptionAnnualAdjAccNo = string.Empty;
        private string myPartialExemptionGSTExpenses2AccNo = string.Empty;
        private string myPartialExemptionAnnualAdj2AccNo = string.Empty;
        private string myPartialExemptionSalesAccNo = string.Empty;
        /// <summary>
        /// Both flags default to true, and that default survives when Create's settings read fails.
        /// ReloadProcessPartialExemptionPeriodAdjDoc can later override them from values stored on
        /// existing GSTPartialExemption rows.
        /// </summary>
        private bool myProcessPartialExemptionPeriodAdjDoc = true;
        private bool myProcessPartialExemptionAnnualAdjDoc = true;
        public string PartialExemptionGSTExpensesAccNo { get { return myPartialExemptionGSTExpensesAccNo; } }
        public string PartialExemptionAnnualAdjAccNo { get { return myPartialExemptionAnnualAdjAccNo; } }
        public string PartialExemptionGSTExpenses2AccNo { get { return myPartialExemptionGSTExpenses2AccNo; } }
        public string PartialExemptionAnnualAdj2AccNo { get { return myPartialExemptionAnnualAdj2AccNo; } }
        public string PartialExemptionSalesAccNo { get { return myPartialExemptionSalesAccNo; } }
        public bool ProcessPartialExemptionPeriodAdjDoc { get { return myProcessPartialExemptionPeriodAdjDoc; } }
        public bool ProcessPartialExemptionAnnualAdjDoc { get { return myProcessPartialExemptionAnnualAdjDoc; } }

        /// <summary>
        /// When set, only the de minimis test runs. IRR becomes 0 whenever the test fails, only the
        /// taxable-period journal is posted, the annual-adjustment accounts are not validated, and
        /// GetOrCreateGSTPartialExemptionEntity builds the de minimis table instead of the period
        /// table.
        /// </summary>
        private bool myCheckDeminimisOnly;
        public bool CheckDeminimisOnly { get { return myCheckDeminimisOnly; } set { myCheckDeminimisOnly = value; } }

        /// <summary>
        /// Only the virtual ReloadIsAIRRProcessed can refresh this value. The base implementation
        /// does nothing, so the value stays false unless a subclass sets it.
        /// </summary>
        protected bool myIsAIRRProcessed = false;
        public bool IsAIRRProcessed { get { return myIsAIRRProcessed; } }

        internal GSTPartialExemptionCommand()
        {
        }

        /// <summary>
        /// Returns a GSTPartialExemptionNewCommandSQL when the server type is MSSQL; any other
        /// server type goes to ThrowServerTypeNotSupportedException. It then copies the
        /// per-database helpers onto the instance and resolves the tax currency. Finally it reads
        /// the partial-exemption GST settings, which the journal and validation methods depend on.
        /// </summary>
        public static GSTPartialExemptionCommand Create(DBSetting dbSetting)
        {
            GSTPartialExemptionCommand g = null;

            if (dbSetting.ServerType == DBServerType.MSSQL)
                g = new GSTPartialExemptionNewCommandSQL();
            else
                 dbSetting.ThrowServerTypeNotSupportedException();

            // All the later queries, the calculation handler and journal posting use these
            // helpers, so they must be set before the instance is handed out.
            g.myDBSetting = dbSetting;
            g.myDBReg = DBRegistry.Create(dbSetting);
            g.myDecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            g.myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
            g.myFiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
            g.myGeneralSetting = CYDETOR.TelroNex.Settings.GeneralSetting.GetOrCreate(dbSetting);
            g.myLocalCurrencyCode = g.myGeneralSetting.LocalCurrencyCode;
            // The tax base currency comes from the registry. An empty value falls back to the
            // local currency, and when the two match, the journal methods keep a currency rate of
            // 1.
            string taxCurrencyCode = g.myDBReg.GetString(new CYDETOR.TelroNex.RegistryID.Misc.TaxBaseCurrencyCode());
            if (taxCurrencyCode.Length == 0)
                taxCurrencyCode = g.myGeneralSetting.LocalCurrencyCode;
            g.myTaxCurrencyCode = taxCurrencyCode;

            // Any failure while reading GST settings is swallowed. The instance is still returned,
            // with empty account numbers and both process flags true, and ValidateGSTSetting is
            // what catches the empty accounts later.
            try
            {
                CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand cmd = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(dbSetting);
                g.myPartialExemptionGSTExpensesAccNo = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionGSTExpensesAccNo);
                g.myPartialExemptionAnnualAdjAccNo = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionAnnualAdjAccNo);
                g.myPartialExemptionGSTExpenses2AccNo = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionGSTExpenses2AccNo);
                g.myPartialExemptionAnnualAdj2AccNo = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionAnnualAdj2AccNo);
                g.myPartialExemptionSalesAccNo = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionSalesAccNo);
                g.myProcessPartialExemptionPeriodAdjDoc = cmd.GetGSTSettingInBoolean(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.ProcessPartialExemptionPeriodAdjDoc);
                g.myProcessPartialExemptionAnnualAdjDoc = cmd.GetGSTSettingInBoolean(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.ProcessPartialExemptionPeriodAdjDoc);
            }
            catch { }

            return g;
        }


        /// <summary>
        /// The base versions of these hooks return null, false or -1, or do nothing. Create returns
        /// the SQL subclass, which is where the real loading, saving and lookups are expected to
        /// live.
        /// </summary>
        public virtual System.Data.DataTable GetFiscalYear(bool IsReportBuilder)
        {
            return null;
        }
        /// <summary>
        /// AnalysisAnnualTaxYear uses the answer to decide where the annual range starts. With this
        /// base value of false, the range always moves forward to the first period that has any
        /// amounts.
        /// </summary>
        public virtual bool IsIncurredExemptInputTaxBefore(CYDETOR.Data.DBSetting dbSetting, Period StartPeriod)
        {
            return false;
        }

        public virtual bool IsIncurredExemptInputTaxBeforeOrEqual(Period StartPeriod)
        {
            return false;
        }

        protected virtual void LoadGSTPartialExemptionTable(Period StartPeriod, Period EndPeriod)
        {
        }

        public virtual void GetTaxYear(CYDETOR.Data.DBSetting dbSetting, Period startPeriod, Period endPeriod)
        {
        }

        protected virtual void SaveGSTPartialExemptionTable()
        {
        }

        /// <summary>
        /// DeleteData treats -1 as "no row left" and -2 as the case that calls for uncancelling the
        /// de minimis journal. Any value above -1 is rebuilt as an entity.
        /// </summary>
        protected virtual int GetLastGSTSeq(CYDETOR.Data.DBSetting dbSetting, Period StartPeriod, Period EndPeriod)
        {
            return -1;
        }

        protected virtual long GetCheckDeminimisJEDocKey(CYDETOR.Data.DBSetting dbSetting, Period StartPeriod, Period EndPeriod)
        {
            return -1;
        }

        public virtual bool IsPartialExemptionExist()
        {
            return false;
        }

        public virtual bool IsPartialExemptionExist(DateTime fromDate, DateTime toDate)
        {
            return false;
        }

        public virtual void ReloadIsAIRRProcessed()
        {
        }

        /// <summary>
        /// True only when the loaded table has added, modified or deleted rows. GetChanges returns
        /// null when there are none, and a table that was never loaded counts as unchanged.
        /// </summary>
        public bool HasChanges
        {
            get
            {
                if (myDtblGSTPartialExemption == null)
                    return false;

                System.Data.DataTable dtbl = myDtblGSTPartialExemption.GetChanges();
                if (dtbl == null)
                    return false;

                return dtbl.Rows.Count > 0;
            }
        }

        /// <summary>
        /// Builds the title line from the earliest start period and the latest end period among all
        /// loaded rows, including summary rows. Each is shown as a short month and year. An
        /// unloaded or empty table gives an empty string.
        /// </summary>
        public string GetTaxYearTitle()
        {
            string taxYearTitle = string.Empty;

            Period firstPeriod = null;
            Period lastPeriod = null;
            if (myDtblGSTPartialExemption == null)
                return taxYearTitle;

            foreach (System.Data.DataRow dr in myDtblGSTPartialExemption.Rows)
            {
                Period tmpStartPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]));
                Period tmpEndPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]));
                if (firstPeriod == null || firstPeriod.PeriodNo > tmpStartPeriod.PeriodNo)
                    firstPeriod = tmpStartPeriod;

                if (lastPeriod == null || lastPeriod.PeriodNo < tmpEndPeriod.PeriodNo)
                    lastPeriod = tmpEndPeriod;
            }

            if (firstPeriod != null && lastPeriod != null)
            {
                taxYearTitle = string.Format("Value of Supplies for Tax Year : {0} To {1}", firstPeriod.StartDate.ToString("MMM yyyy"), lastPeriod.EndDate.ToString("MMM yyyy"));
            }

            return taxYearTitle;
        }

        /// <summary>
        /// Loads the rows for the range and then finds or creates the row for gstSeq. It wraps that
        /// row in an entity and attaches the display tables. For any gstSeq other than -1 or -2 the
        /// range must already have rows, and only a row with exactly matching FromDate and ToDate
        /// is accepted. A match in the second row (by FromDate) also loads and analyses the
        /// previous tax year.
        /// </summary>
        public GSTPartialExemptionEntity GetOrCreateGSTPartialExemptionEntity(DateTime fromDate, DateTime toDate, int gstSeq)
        {
            Period startPeriod = new Period(fromDate);
            Period endPeriod = new Period(toDate);

            // This call replaces the instance's working table, so any rows loaded earlier for
            // another range are no longer visible here.
            LoadData(startPeriod, endPeriod, false);

            if (gstSeq != -1 && gstSeq != -2 && myDtblGSTPartialExemption.Rows.Count == 0)
            {
                throw new CYDETOR.Application.AppException("Either GST Processor taxable period is not in tax year, or GST Registration date didn't match with partial exemption taxable period.");
            }

            System.Data.DataRow row = null;
            // A separate command is used for the previous tax year so that its LoadData does not
            // overwrite this instance's working table or attach a second handler to it.
            GSTPartialExemptionCommand command = GSTPartialExemptionCommand.Create(myDBSetting);
            AnnualGSTPartialExemptionEntity annualEntity = null;
            System.Data.DataTable prevDtblGSTPartialExemption = null;
            // For -1 and -2 a row is looked up by exact key and, if missing, added as a new
            // System/IRR row. No tax-year history is analysed on this path.
            if (gstSeq == -1 || gstSeq == -2)
            {
                // Rows.Find needs the loaded table's primary key to be FromDate, ToDate and GSTSeq
                // in that order. The key is built from the period boundaries, not from the raw
                // dates passed in.
                row = myDtblGSTPartialExemption.Rows.Find(new object[] { startPeriod.StartDate, endPeriod.EndDate, gstSeq });
                if (row == null)
                {
                    System.Data.DataRow newRow = myDtblGSTPartialExemption.NewRow();
                    newRow["FromDate"] = startPeriod.StartDate;
                    newRow["ToDate"] = endPeriod.EndDate;
                    newRow["GSTSeq"] = gstSeq;
                    newRow["IsRemainPeriod"] = CYDETOR.Data.Convert.BooleanToText(false);
                    newRow["Status"] = PartialExemptionStatus.System;
                    newRow["Type"] = PartialExemptionType.IRR;
                    myDtblGSTPartialExemption.Rows.Add(newRow);
                    row = newRow;
                }
            }
            else
            {
                // i counts the rows before the match in FromDate order. firstPeriod is built from
                // the day before the earliest row's FromDate, so it falls just before the current
                // tax year's first period.
                int i = 0;
                Period firstPeriod = null;
                foreach (System.Data.DataRow dr in myDtblGSTPartialExemption.Select("", "FromDate"))
                {
                    DateTime tmpStartDate = CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]);
                    DateTime tmpEndDate = CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]);
                    int tmpGSTSeq = CYDETOR.Data.Convert.ToInt32(dr["GSTSeq"]);
                    if (i == 0)
                    {
                        firstPeriod = new Period(tmpStartDate.AddDays(-1));  //Check Tax Year Change
                    }
                    if (tmpStartDate.CompareTo(startPeriod.StartDate) == 0 && tmpEndDate.CompareTo(endPeriod.EndDate) == 0)
                    {
                        // When the match is the second row in FromDate order, the previous tax
                        // year is loaded through the helper command and summed into annualEntity.
                        // That result later feeds GenerateJEForAnnualAdj as PrevAnnualEntity.
                        if (i == 1 && firstPeriod != null )
                        {
                            prevDtblGSTPartialExemption = command.LoadData(firstPeriod, firstPeriod, false);
                            annualEntity = AnalysisAnnualTaxYear(myDBSetting, prevDtblGSTPartialExemption);
                        }

                        // A different GSTSeq for the same dates gets a fresh row. The row carries
                        // over the existing journal DocKeys, so posting edits those documents
                        // instead of creating duplicates.
                        if (tmpGSTSeq != gstSeq)
                        {
                            System.Data.DataRow newRow = myDtblGSTPartialExemption.NewRow();
                            newRow["FromDate"] = startPeriod.StartDate;
                            newRow["ToDate"] = endPeriod.EndDate;
                            newRow["GSTSeq"] = gstSeq;
                            newRow["IsRemainPeriod"] = CYDETOR.Data.Convert.BooleanToText(false);
                            newRow["JEPeriodDocKey"] = dr["JEPeriodDocKey"];
                            newRow["JEPeriodAdjDocKey"] = dr["JEPeriodAdjDocKey"];
                            newRow["JEAnnualAdjDocKey"] = dr["JEAnnualAdjDocKey"];
                            newRow["Status"] = PartialExemptionStatus.System;
                            newRow["Type"] = PartialExemptionType.IRR;
                            myDtblGSTPartialExemption.Rows.Add(newRow);
                            row = newRow;
                        }
                        else
                        {
                            row = dr;
                        }
                        break;
                    }

                    i++;
                }
            }
            // Reached when no row matched the dates exactly, or when the table was empty on the
            // -1/-2 path and the add was skipped. The message tells the user the period does not
            // line up with a partial exemption period.
            if (row == null)
                throw new CYDETOR.Application.AppException(string.Format("GST Processor taxable period cannot be maintain in partial exemption taxable period. It might be not same with existing partial exemption taxable period(user)."));

            GSTPartialExemptionEntity entity = new GSTPartialExemptionEntity(this, row, annualEntity);

            // Only one display table is built: the de minimis table in check-only mode, otherwise
            // the period table plus, when a previous year was analysed, an annual table.
            if (myCheckDeminimisOnly)
            {
                ReloadGSTProcessorDeminimisTable(entity);
            }
            else
            {
                ReloadGSTProcessorPeriodTable(entity);

                // The previous year's rows are copied, numbered by FromDate and closed with one
                // AIRR summary row. With fewer than two rows the method returns early, so
                // GSTProcessorAnnualTable stays unset.
                if (prevDtblGSTPartialExemption != null && annualEntity != null)
                {
                    System.Data.DataTable gstPartialExemptionTable = prevDtblGSTPartialExemption.Copy();
                    int seq = 0;

                    if (!gstPartialExemptionTable.Columns.Contains("Seq"))
                        gstPartialExemptionTable.Columns.Add("Seq", typeof(int));

                    foreach (System.Data.DataRow dr in gstPartialExemptionTable.Select("", "FromDate"))
                    {
                        dr["Seq"] = seq++;
                    }

                    if (gstPartialExemptionTable.Rows.Count < 2)
                        return entity;

                    AddGSTProcessorSummaryRecord(gstPartialExemptionTable, annualEntity, seq);
                    entity.GSTProcessorAnnualTable = gstPartialExemptionTable;
                }
            }

            return entity;
        }

        /// <summary>
        /// Builds a one-row table for display. It works on a copy, marks the first row with the
        /// same start period, end period and GSTSeq as the entity Current/IRR, and deletes every
        /// other row. With no match the table ends up empty. When nothing is loaded it is an empty
        /// table with no columns.
        /// </summary>
        internal void ReloadGSTProcessorDeminimisTable(GSTPartialExemptionEntity entity)
        {
            Period startPeriod = new Period(entity.FromDate);
            Period endPeriod = new Period(entity.ToDate);
            int gstSeq = entity.GSTSeq;
            System.Data.DataTable gstPartialExemptionTable = new System.Data.DataTable();
            bool found = false;
            int seq = 0;

            if (myDtblGSTPartialExemption != null)
            {
                gstPartialExemptionTable = myDtblGSTPartialExemption.Copy();

                if (!gstPartialExemptionTable.Columns.Contains("Seq"))
                    gstPartialExemptionTable.Columns.Add("Seq", typeof(int));

                // CurrentRows is selected into an array first, so calling Delete inside the loop
                // does not disturb the enumeration. Rows already in Added state are removed from
                // the copy at once.
                foreach (System.Data.DataRow dr in gstPartialExemptionTable.Select("", "", System.Data.DataViewRowState.CurrentRows))
                {
                    Period tmpStartPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]));
                    Period tmpEndPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]));
                    int tmpGSTSeq = CYDETOR.Data.Convert.ToInt32(dr["GSTSeq"]);

                    if (!found && startPeriod.PeriodNo == tmpStartPeriod.PeriodNo && endPeriod.PeriodNo == tmpEndPeriod.PeriodNo && gstSeq == tmpGSTSeq)
                    {
                        found = true;
                        dr["Status"] = PartialExemptionStatus.Current;
                        dr["Type"] = PartialExemptionType.IRR;
                        continue;
                    }
                    else
                    {
                        dr.Delete();
                    }
                }

                //dr.Delete() only set RowState but sorting not changed yet, then just enter the code below.
                foreach (System.Data.DataRow dr in gstPartialExemptionTable.Select("", "FromDate"))
                {
                    dr["Seq"] = seq++;
                }
                gstPartialExemptionTable.AcceptChanges();
            }
            entity.GSTProcessorDeminimisTable = gstPartialExemptionTable;
        }


        /// <summary>
        /// Adds up the amount columns of the given rows and returns an annual entity for the whole
        /// span. It returns null when no row has any non-null amount. The start of the span moves
        /// forward to the first period with amounts unless IsIncurredExemptInputTaxBefore reports
        /// exempt input tax before the first row. The result sits on a detached one-row table with
        /// GSTSeq -3 and its own command.
        /// </summary>
        private AnnualGSTPartialExemptionEntity AnalysisAnnualTaxYear(CYDETOR.Data.DBSetting dbSetting, System.Data.DataTable prevDtblGSTPartialExemption)
        {
            AnnualGSTPartialExemptionEntity annualEntity = null;
            Period firstPeriod = null;
            Period lastPeriod = null;
            Period firstTaxableAmtPeriod = null;

            decimal tTaxableAmt = 0;
            decimal eTaxableAmt = 0;
            decimal r1_O1TaxableAmt = 0;
            decimal r1_O2TaxableAmt = 0;
            decimal R2TaxableAmt = 0;
            decimal R3TaxableAmt = 0;
            decimal R4TaxableAmt = 0;
            decimal R5TaxableAmt = 0;
            decimal esTax = 0;
            decimal reTax = 0;
            decimal claimESTAX = 0;
            decimal claimRETAX = 0;
            bool isFoundTaxableAmt = false;
            // Null handling in the sums is left to Convert.ToDecimal. Only the DBNull check below
            // decides whether a row counts as having amounts, and the claim columns are not part
            // of that check.
            foreach (System.Data.DataRow dr in prevDtblGSTPartialExemption.Rows)
            {
                Period tmpStartPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]));
                Period tmpEndPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]));
                if (firstPeriod == null || firstPeriod.PeriodNo > tmpStartPeriod.PeriodNo)
                    firstPeriod = tmpStartPeriod;

                if (lastPeriod == null || lastPeriod.PeriodNo < tmpEndPeriod.PeriodNo)
                    lastPeriod = tmpEndPeriod;

                tTaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["TTaxableAmt"]);
                eTaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["ETaxableAmt"]);
                r1_O1TaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["R1_O1TaxableAmt"]);
                r1_O2TaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["R1_O2TaxableAmt"]);
                R2TaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["R2TaxableAmt"]);
                R3TaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["R3TaxableAmt"]);
                R4TaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["R4TaxableAmt"]);
                R5TaxableAmt += CYDETOR.Data.Convert.ToDecimal(dr["R5TaxableAmt"]);
                esTax += CYDETOR.Data.Convert.ToDecimal(dr["ESTax"]);
                reTax += CYDETOR.Data.Convert.ToDecimal(dr["RETax"]);
                claimESTAX += CYDETOR.Data.Convert.ToDecimal(dr["ESTaxClaim"]);
                claimRETAX += CYDETOR.Data.Convert.ToDecimal(dr["RETaxClaim"]);

                // A row counts as having amounts when any of these ten columns is not DBNull, even
                // if the value is zero. firstTaxableAmtPeriod keeps the earliest such start
                // period.
                if (dr["TTaxableAmt"] != System.DBNull.Value || dr["ETaxableAmt"] != System.DBNull.Value || dr["R1_O1TaxableAmt"] != System.DBNull.Value || dr["R1_O2TaxableAmt"] != System.DBNull.Value 
                     || dr["R2TaxableAmt"] != System.DBNull.Value || dr["R3TaxableAmt"] != System.DBNull.Value || dr["R4TaxableAmt"] != System.DBNull.Value || dr["R5TaxableAmt"] != System.DBNull.Value
                     || dr["ESTax"] != System.DBNull.Value || dr["RETax"] != System.DBNull.Value)
                {
                    isFoundTaxableAmt = true;
                    if (firstTaxableAmtPeriod == null || firstTaxableAmtPeriod.PeriodNo > tmpStartPeriod.PeriodNo)
                        firstTaxableAmtPeriod = tmpStartPeriod;
                }
            }

            // When no exempt input tax was incurred before the first row, the annual range starts
            // at the first row with amounts instead. If no row has amounts, firstPeriod becomes
            // null and the method returns null.
            if (firstPeriod != null && !IsIncurredExemptInputTaxBefore(dbSetting, firstPeriod))
            {
                firstPeriod = firstTaxableAmtPeriod;
            }

            if (isFoundTaxableAmt && firstPeriod != null && lastPeriod != null)
            {
                // A fresh command is built so that its handler and myTaxablePeriod serve only this
                // detached row. The handler reads the period count for the de minimis amount per
                // month.
                GSTPartialExemptionCommand command = GSTPartialExemptionCommand.Create(dbSetting);
                System.Data.DataTable gstPartialExemptionTable = new System.Data.DataTable();
                // LoadSchema gives an empty table with the GSTPartialExemption columns, so the
                // copy methods can read every column name from the new row.
                dbSetting.LoadSchema(gstPartialExemptionTable, "Select * From GSTPartialExemption");
                System.Data.DataRow newRow = gstPartialExemptionTable.NewRow();
                newRow["FromDate"] = firstPeriod.StartDate;
                newRow["ToDate"] = lastPeriod.EndDate;
                newRow["GSTSeq"] = -3;
                newRow["IsRemainPeriod"] = CYDETOR.Data.Convert.BooleanToText(false);
                gstPartialExemptionTable.Rows.Add(newRow);
                // AcceptChanges leaves the summary row Unchanged, so it never appears as a pending
                // change.
                gstPartialExemptionTable.AcceptChanges();
                command.myTaxablePeriod = lastPeriod.PeriodNo - firstPeriod.PeriodNo + 1;
                //Binding Table to calculate
                gstPartialExemptionTable.ColumnChanged += new System.Data.DataColumnChangeEventHandler(command.myDtblGSTPartialExemption_ColumnChanged);
                // The handler is attached before the entity is built and its amounts are assigned.
                // Any write these setters make into newRow therefore runs the same de minimis and
                // IRR recalculation as an edit in the working table.
                annualEntity = new AnnualGSTPartialExemptionEntity(command, newRow, claimESTAX, claimRETAX, firstPeriod, lastPeriod);
                annualEntity.TTaxableAmt = (DBDecimal)tTaxableAmt;
                annualEntity.ETaxableAmt = (DBDecimal)eTaxableAmt;
                annualEntity.R1_O1TaxableAmt = (DBDecimal)r1_O1TaxableAmt;
                annualEntity.R1_O2TaxableAmt = (DBDecimal)r1_O2TaxableAmt;
                annualEntity.R2TaxableAmt = (DBDecimal)R2TaxableAmt;
                annualEntity.R3TaxableAmt = (DBDecimal)R3TaxableAmt;
                annualEntity.R4TaxableAmt = (DBDecimal)R4TaxableAmt;
                annualEntity.R5TaxableAmt = (DBDecimal)R5TaxableAmt;
                annualEntity.ESTax = (DBDecimal)esTax;
                annualEntity.RETax = (DBDecimal)reTax;
            }
            return annualEntity;
        }

        /// <summary>
        /// Builds the period display table from a copy of the loaded rows. It keeps the entity's
        /// own row plus every row that ends before the entity's start period, numbers them by
        /// FromDate, and adds up to two AIRR summary rows. For rows P1, P2 and current P3, it adds
        /// a summary of P1–P2 and then a summary of P1–P3. With P1 and current P2, it adds only the
        /// P1–P2 summary.
        /// </summary>
        internal void ReloadGSTProcessorPeriodTable(GSTPartialExemptionEntity entity)
        {
            Period startPeriod = new Period(entity.FromDate);
            Period endPeriod = new Period(entity.ToDate);
            int gstSeq = entity.GSTSeq;
            System.Data.DataTable gstPartialExemptionTable = new System.Data.DataTable();
            bool found = false;
            int seq = 0;

            if (myDtblGSTPartialExemption != null)
            {
                gstPartialExemptionTable = myDtblGSTPartialExemption.Copy();

                if (!gstPartialExemptionTable.Columns.Contains("Seq"))
                    gstPartialExemptionTable.Columns.Add("Seq", typeof(int));

                foreach (System.Data.DataRow dr in gstPartialExemptionTable.Select("", "", System.Data.DataViewRowState.CurrentRows))
                {
                    Period tmpStartPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]));
                    Period tmpEndPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]));
                    int tmpGSTSeq = CYDETOR.Data.Convert.ToInt32(dr["GSTSeq"]);

                    if (!found && startPeriod.PeriodNo == tmpStartPeriod.PeriodNo && endPeriod.PeriodNo == tmpEndPeriod.PeriodNo && gstSeq == tmpGSTSeq)
                    {
                        found = true;
                        dr["Status"] = PartialExemptionStatus.Current;
                        dr["Type"] = PartialExemptionType.IRR;
                        continue;
                    }
                    else if (startPeriod.PeriodNo <= tmpEndPeriod.PeriodNo || gstSeq == -1)
                    {
                        dr.Delete();
                    }
                }

                //dr.Delete() only set RowState but sorting not changed yet, then just enter the code below.
                foreach (System.Data.DataRow dr in gstPartialExemptionTable.Select("", "FromDate"))
                {
                    dr["Seq"] = seq++;
                }
                gstPartialExemptionTable.AcceptChanges();

                // dtbl is taken before any summary is added, so the second summary covers the
                // earlier rows plus the current row and excludes the first summary.
                System.Data.DataTable dtbl = gstPartialExemptionTable.Copy();
                // With more than two kept rows, the first summary covers only the rows before the
                // current one. Find needs the primary key on FromDate, ToDate and GSTSeq, which
                // Copy keeps.
                if (gstPartialExemptionTable.Rows.Count > 2)
                {
                    System.Data.DataTable tmpTable = gstPartialExemptionTable.Copy();
                    System.Data.DataRow currentGstPartialExemptionRow = tmpTable.Rows.Find(new object[] { startPeriod.StartDate, endPeriod.EndDate, gstSeq });
                    if (currentGstPartialExemptionRow != null)
                    {
                        currentGstPartialExemptionRow.Delete();
                    }

                    tmpTable.AcceptChanges();
                    AnnualGSTPartialExemptionEntity annualEntity = AnalysisAnnualTaxYear(myDBSetting, tmpTable);
                    // seq is passed by value and the increment inside AddGSTProcessorSummaryRecord
                    // stays local, so both summary rows added here receive the same Seq number.
                    AddGSTProcessorSummaryRecord(gstPartialExemptionTable, annualEntity, seq);
                }

                //2nd Summary Gst Partial Exemption
                if (gstPartialExemptionTable.Rows.Count > 1)
                {
                    // The count now includes any first summary row, so this runs for two or more
                    // rows overall. A null analysis result adds nothing.
                    AnnualGSTPartialExemptionEntity annualEntity = AnalysisAnnualTaxYear(myDBSetting, dtbl);
                    AddGSTProcessorSummaryRecord(gstPartialExemptionTable, annualEntity, seq);
                }

            }
            entity.GSTProcessorPeriodTable = gstPartialExemptionTable;
        }

        /// <summary>
        /// Copies every stored column of the annual entity's row into a new Summary/AIRR row. It
        /// does nothing when the entity is null, which happens when no row had amounts.
        /// AcceptChanges keeps the added row out of GetChanges.
        /// </summary>
        private void AddGSTProcessorSummaryRecord(System.Data.DataTable gstPartialExemptionTable, AnnualGSTPartialExemptionEntity annualTaxYearEntity, int seq)
        {
            if (annualTaxYearEntity != null)
            {
                System.Data.DataRow newRow = gstPartialExemptionTable.NewRow();
                newRow["FromDate"] = annualTaxYearEntity.Row["FromDate"];
                newRow["ToDate"] = annualTaxYearEntity.Row["ToDate"];
                newRow["GSTSeq"] = annualTaxYearEntity.Row["GSTSeq"];
                newRow["IsRemainPeriod"] = annualTaxYearEntity.Row["IsRemainPeriod"];
                newRow["TTaxableAmt"] = annualTaxYearEntity.Row["TTaxableAmt"];
                newRow["ETaxableAmt"] = annualTaxYearEntity.Row["ETaxableAmt"];
                newRow["O1TaxableAmt"] = annualTaxYearEntity.Row["O1TaxableAmt"];
                newRow["O2TaxableAmt"] = annualTaxYearEntity.Row["O2TaxableAmt"];
                newRow["R1_O1TaxableAmt"] = annualTaxYearEntity.Row["R1_O1TaxableAmt"];
                newRow["R1_O2TaxableAmt"] = annualTaxYearEntity.Row["R1_O2TaxableAmt"];
                newRow["R2TaxableAmt"] = annualTaxYearEntity.Row["R2TaxableAmt"];
                newRow["R3TaxableAmt"] = annualTaxYearEntity.Row["R3TaxableAmt"];
                newRow["R4TaxableAmt"] = annualTaxYearEntity.Row["R4TaxableAmt"];
                newRow["R5TaxableAmt"] = annualTaxYearEntity.Row["R5TaxableAmt"];
                newRow["ESTax"] = annualTaxYearEntity.Row["ESTax"];
                newRow["RETax"] = annualTaxYearEntity.Row["RETax"];
                newRow["IsDeMinimis"] = annualTaxYearEntity.Row["IsDeMinimis"];
                newRow["IRRate"] = annualTaxYearEntity.Row["IRRate"];
                newRow["ESTaxClaim"] = annualTaxYearEntity.Row["ESTaxClaim"];
                newRow["RETaxClaim"] = annualTaxYearEntity.Row["RETaxClaim"];
                newRow["JEPeriodDocKey"] = annualTaxYearEntity.Row["JEPeriodDocKey"];
                newRow["JEPeriodAdjDocKey"] = annualTaxYearEntity.Row["JEPeriodAdjDocKey"];
                newRow["JEAnnualAdjDocKey"] = annualTaxYearEntity.Row["JEAnnualAdjDocKey"];
                newRow["IsDeMinimisCalcContent"] = annualTaxYearEntity.Row["IsDeMinimisCalcContent"];
                newRow["IRRateCalcContent"] = annualTaxYearEntity.Row["IRRateCalcContent"];
                newRow["Status"] = PartialExemptionStatus.Summary;
                newRow["Type"] = PartialExemptionType.AIRR;
                newRow["Seq"] = seq++;

                gstPartialExemptionTable.Rows.Add(newRow);
                gstPartialExemptionTable.AcceptChanges();
            }
        }

        /// <summary>
        /// Loads rows through the virtual hook and appends an AIRR summary only when asked and when
        /// there are at least two rows. The handler is attached last, so the summary insert does
        /// not run the recalculation. The returned table is the same object exposed by
        /// DtblGSTPartialExemption.
        /// </summary>
        public System.Data.DataTable LoadData(Period StartPeriod, Period EndPeriod, bool showSummary)
        {
            LoadGSTPartialExemptionTable(StartPeriod, EndPeriod);

            if (showSummary && myDtblGSTPartialExemption.Rows.Count > 1)
            {
                AddGSTPartialExemptionSummaryRecord();
            }
            myDtblGSTPartialExemption.ColumnChanged += new System.Data.DataColumnChangeEventHandler(myDtblGSTPartialExemption_ColumnChanged);

            return myDtblGSTPartialExemption;
        }

        /// <summary>
        /// Recalculates the dependent columns of the row that just changed. Its assignments raise
        /// ColumnChanged again, so one edit cascades. For example, a change to E sets IsDeMinimis,
        /// which recomputes IRRate, which recomputes RETaxClaim. Column names are compared without
        /// regard to case. After an IRR row changes, each AIRR row in the working table has the
        /// changed column reset to the sum over all IRR rows.
        /// </summary>
        private void myDtblGSTPartialExemption_ColumnChanged(object sender, System.Data.DataColumnChangeEventArgs e)
        {
            // De minimis test: ES = E − R4, then a percentage DP = ES / (T + ES) × 100 and a
            // monthly amount DA = ES / period count. Both must be within the limits. The result
            // goes to IsDeMinimis, and the worked text goes to IsDeMinimisCalcContent as RTF.
            if (string.Compare(e.Column.ColumnName, "TTaxableAmt", true) == 0 || string.Compare(e.Column.ColumnName, "ETaxableAmt", true) == 0 ||
                string.Compare(e.Column.ColumnName, "R4TaxableAmt", true) == 0 || string.Compare(e.Column.ColumnName, "O1TaxableAmt", true) == 0 ||
                string.Compare(e.Column.ColumnName, "O2TaxableAmt", true) == 0)
            {
                Period startPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(e.Row["FromDate"]));
                Period endPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(e.Row["ToDate"]));
                int taxablePeriod = endPeriod.PeriodNo - startPeriod.PeriodNo + 1;
                decimal tTaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["TTaxableAmt"]);
                decimal eTaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["ETaxableAmt"]);
                decimal r1_O2TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R1_O2TaxableAmt"]);
                decimal r2TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R2TaxableAmt"]);
                decimal r3TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R3TaxableAmt"]);
                decimal r4TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R4TaxableAmt"]);
                decimal r5TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R5TaxableAmt"]);

                decimal claimAbleTaxableAmt = eTaxableAmt - r4TaxableAmt;
                // Nonzero T with zero ES fails at once and writes the short explanation text. Zero
                // T with zero ES instead reaches the else branch, where DP becomes 100 and the
                // test also fails.
                if(tTaxableAmt != 0 && claimAbleTaxableAmt == 0)
                {
                    // Each SelectionFont or SelectionColor followed by SelectedText appends styled
                    // text at the caret, so the order of these pairs is the order of the
                    // paragraphs in the stored RTF.
                    System.Windows.Forms.RichTextBox rtbContent = new System.Windows.Forms.RichTextBox();
                    string title = "De Minimis";
                    string messageSecondLine = "Since Exempt Supplies (ES) does not have value, so no need to apply De Minimis Rule. Therefore, the result is fail.\n- Non-incidental exempt input tax (TX-ES) is not allow to claim\n- Residual input tax (TX-RE) need to calculate using residual input tax recovery rate (IRR) to find out tax claim.";
                    string resultMessage = "Result: Fail";

                    rtbContent.SelectionFont = new Font("Arial", 16, FontStyle.Bold);
                    rtbContent.SelectedText = title;

                    rtbContent.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                    rtbContent.SelectedText = string.Format("\n\n\n{0}\n\n\n", messageSecondLine);

                    rtbContent.SelectionFont = new Font("Arial", 20, FontStyle.Bold);
                    rtbContent.SelectionColor = System.Drawing.Color.Red;
                    rtbContent.SelectedText = string.Format("{0}", resultMessage);

                    // Writing IsDeMinimis re-enters this handler through the IsDeMinimis branch,
                    // which recalculates IRRate and the ES tax claim for the row.
                    e.Row["IsDeMinimis"] = CYDETOR.Data.Convert.BooleanToText(false);
                    e.Row["IsDeMinimisCalcContent"] = rtbContent.Rtf;
                }
                else
                {
                    decimal dpPercentage = 0;
                    decimal daAmount = 0;
                    // Example: T 200000, E 10000, R4 2000 give ES 8000. DP = 8000 / 208000 × 100 ≈
                    // 3.85%. Over 3 periods DA ≈ 2666.67, so both tests pass.
                    if ((tTaxableAmt + claimAbleTaxableAmt) != 0)
                    {
                        dpPercentage = claimAbleTaxableAmt / (tTaxableAmt + claimAbleTaxableAmt) * 100;
                    }
                    else
                    {
                        dpPercentage = 100;
                    }
                    // The period count comes from the row's own FromDate and ToDate. It can only
                    // be zero if the end period number is one less than the start, and in that
                    // case DA stays 0.
                    if (taxablePeriod != 0)
                        daAmount = claimAbleTaxableAmt / taxablePeriod;

                    // These are the limits the RTF text shows: the percentage must be at most 5
                    // and the monthly amount at most 5000. Both checks must pass for IsDeMinimis
                    // to become true.
                    decimal dpTestValue = 5;
                    decimal daTestValue = 5000;
                    bool dpResult = dpPercentage <= dpTestValue;
                    bool daResult = daAmount <= daTestValue;
                    bool resultBool = dpResult && daResult;

                    System.Windows.Forms.RichTextBox rtbContent1 = new System.Windows.Forms.RichTextBox();
                    string title1 = "De Minimis Rule";
                    string step1 = "1. Find Exempt Supplies Taxable Amount (ES)";
                    string step2_1 = "2(a). Calculate De Minimis Rule percentage";
                    string step2_2 = "2(b). Calculate De Minimis Rule amount";
                    string messageSecondLine1 = string.Format("ES = E - R4\n\nES = Exempt Supplies (Taxable Amount)\nE = Value of Exempt Supplies (Taxable Amount)\nR4 = Incidental Exempt Supply (Taxable Amount)\n\nE = {0}\nR4 = {1}\n\nES = {0} - {1}\nES = {2}", myDecimalSetting.FormatCurrency(eTaxableAmt), myDecimalSetting.FormatCurrency(r4TaxableAmt), myDecimalSetting.FormatCurrency(claimAbleTaxableAmt));
                    string messageSecondLine2 = string.Format("DP = ES / (T + ES) * 100\nDP <= {0}%\n\nDP = De Minimis Rule Percentage\nES = Exempt Supplies (Taxable Amount)\nT = Value of Taxable Supplies (Taxable Amount)\n\nES = {1}\nT = {2}\n\nDP = {1} / ({2} + {1}) * 100\nDP = {3}%", dpTestValue.ToString("n0"), myDecimalSetting.FormatCurrency(claimAbleTaxableAmt), myDecimalSetting.FormatCurrency(tTaxableAmt), dpPercentage.ToString("n2"));
                    string resultMessage1 = dpResult ? string.Format("Since DP <= {0}%, so this rule is pass.", dpTestValue.ToString("n0")) : string.Format("Since DP > {0}%, so this rule is fail.", dpTestValue.ToString("n0"));

                    string messageSecondLine3 = string.Format("DA = ES / TP\nDA <= {0} (per month)\n\nDA = De Minimis Rule Amount\nES = Exempt Supplies (Taxable Amount)\nTP = Taxable Period\n\nES = {1}\nTP = {2}\n\nDA = {1} / {2}\nDA = {3}", daTestValue.ToString("n0"), myDecimalSetting.FormatCurrency(claimAbleTaxableAmt), taxablePeriod.ToString("n0"), myDecimalSetting.FormatCurrency(daAmount));
                    string resultMessage2 = daResult ? string.Format("Since DA <= {0} (per month), so this rule is pass.", daTestValue.ToString("n0")) : string.Format("Since DA > {0} (per month), so this rule is fail.", daTestValue.ToString("n0"));

                    string messageForConclusion = resultBool ? "Conclusion, both rules for 2(a) & 2(b) are pass. Therefore, the result is pass.\n- Non-incidental exempt input tax (TX-ES) is allow fully claim\n- Residual input tax (TX-RE) is allow fully claim, so residual input tax recovery rate (IRR) is 100%" : "Conclusion, either one or both rules for 2(a) & 2(b) are fail. Therefore, the result is fail.\n- Non-incidental exempt input tax (TX-ES) is not allow to claim\n- Residual input tax (TX-RE) need to calculate using residual input tax recovery rate (IRR) to find out tax claim.";
                    string resultMessage = resultBool ? "Result: Pass" : "Result: Fail";

                    rtbContent1.SelectionFont = new Font("Arial", 16, FontStyle.Bold);
                    rtbContent1.SelectedText = title1;

                    rtbContent1.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
                    rtbContent1.SelectedText = string.Format("\n\n\n{0}", step1);

                    rtbContent1.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                    rtbContent1.SelectedText = string.Format("\n\n{0}", messageSecondLine1);

                    rtbContent1.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
                    rtbContent1.SelectedText = string.Format("\n\n\n{0}", step2_1);

                    rtbContent1.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                    rtbContent1.SelectedText = string.Format("\n\n{0}", messageSecondLine2);

                    rtbContent1.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                    rtbContent1.SelectedText = string.Format("\n\n{0}", resultMessage1);

                    rtbContent1.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
                    rtbContent1.SelectedText = string.Format("\n\n\n{0}", step2_2);

                    rtbContent1.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                    rtbContent1.SelectedText = string.Format("\n\n{0}", messageSecondLine3);

                    rtbContent1.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                    rtbContent1.SelectedText = string.Format("\n\n{0}", resultMessage2);

                    rtbContent1.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                    rtbContent1.SelectedText = string.Format("\n\n\n{0}\n\n\n", messageForConclusion);

                    rtbContent1.SelectionFont = new Font("Arial", 20, FontStyle.Bold);
                    rtbContent1.SelectionColor = resultBool ? System.Drawing.Color.Green : System.Drawing.Color.Red;
                    rtbContent1.SelectedText = string.Format("{0}", resultMessage);

                    e.Row["IsDeMinimis"] = CYDETOR.Data.Convert.BooleanToText(resultBool);
                    e.Row["IsDeMinimisCalcContent"] = rtbContent1.Rtf;
                }

                // A change to R4 also rebuilds O2 = R1_O2 + R2 + R3 + R4 + R5. That write
                // re-enters the first branch through O2 and runs the de minimis test again with
                // the new total.
                if (string.Compare(e.Column.ColumnName, "R4TaxableAmt", true) == 0)
                {
                    e.Row["O2TaxableAmt"] = r1_O2TaxableAmt + r2TaxableAmt + r3TaxableAmt + r4TaxableAmt + r5TaxableAmt;
                }

                // Propagation runs only for IRR rows and only when the table has a Type column.
                // The sums are taken over the working table, whatever table raised the event. Each
                // AIRR assignment re-enters the handler for the summary row, whose Type is AIRR,
                // so it recalculates without propagating further.
                if (e.Row.Table.Columns.Contains("Type"))
                {
                    if (e.Row["Type"].ToString() == PartialExemptionType.IRR.ToString())
                    {
                        foreach (System.Data.DataRow dr in myDtblGSTPartialExemption.Rows)
                        {
                            if (dr["Type"].ToString() == PartialExemptionType.AIRR.ToString())
                            {
                                dr["TTaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(TTaxableAmt)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                                dr["ETaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(ETaxableAmt)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                                dr["R4TaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(R4TaxableAmt)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                                dr["O1TaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(O1TaxableAmt)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                                dr["O2TaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(O2TaxableAmt)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                            }
                        }
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "R1_O1TaxableAmt", true) == 0)
            {
                // O1 = R1_O1 + R2 + R3. Writing O1 re-enters the first branch, so the de minimis
                // test and everything after it run again.
                decimal r1_O1TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R1_O1TaxableAmt"]);
                decimal r2TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R2TaxableAmt"]);
                decimal r3TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R3TaxableAmt"]);
                e.Row["O1TaxableAmt"] = r1_O1TaxableAmt + r2TaxableAmt + r3TaxableAmt;

                if (e.Row.Table.Columns.Contains("Type"))
                {
                    if (e.Row["Type"].ToString() == PartialExemptionType.IRR.ToString())
                    {
                        foreach (System.Data.DataRow dr in myDtblGSTPartialExemption.Rows)
                        {
                            if (dr["Type"].ToString() == PartialExemptionType.AIRR.ToString())
                            {
                                dr["R1_O1TaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(R1_O1TaxableAmt)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                            }
                        }
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "R2TaxableAmt", true) == 0 || string.Compare(e.Column.ColumnName, "R3TaxableAmt", true) == 0)
            {
                // R2 and R3 feed both O1 and O2, so both are rebuilt. Each write re-enters the de
                // minimis branch.
                decimal r1_O1TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R1_O1TaxableAmt"]);
                decimal r1_O2TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R1_O2TaxableAmt"]);
                decimal r2TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R2TaxableAmt"]);
                decimal r3TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R3TaxableAmt"]);
                decimal r4TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R4TaxableAmt"]);
                decimal r5TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R5TaxableAmt"]);
                e.Row["O1TaxableAmt"] = r1_O1TaxableAmt + r2TaxableAmt + r3TaxableAmt;
                e.Row["O2TaxableAmt"] = r1_O2TaxableAmt + r2TaxableAmt + r3TaxableAmt + r4TaxableAmt + r5TaxableAmt;

                if (e.Row.Table.Columns.Contains("Type"))
                {
                    if (e.Row["Type"].ToString() == PartialExemptionType.IRR.ToString())
                    {
                        foreach (System.Data.DataRow dr in myDtblGSTPartialExemption.Rows)
                        {
                            if (dr["Type"].ToString() == PartialExemptionType.AIRR.ToString())
                            {
                                dr["R2TaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(R2TaxableAmt)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                                dr["R3TaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(R3TaxableAmt)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                            }
                        }
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "R1_O2TaxableAmt", true) == 0 || string.Compare(e.Column.ColumnName, "R5TaxableAmt", true) == 0)
            {
                // R1_O2 and R5 feed only O2, which is rebuilt and then re-enters the de minimis
                // branch.
                decimal r1_O2TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R1_O2TaxableAmt"]);
                decimal r2TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R2TaxableAmt"]);
                decimal r3TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R3TaxableAmt"]);
                decimal r4TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R4TaxableAmt"]);
                decimal r5TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["R5TaxableAmt"]);
                e.Row["O2TaxableAmt"] = r1_O2TaxableAmt + r2TaxableAmt + r3TaxableAmt + r4TaxableAmt + r5TaxableAmt;

                if (e.Row.Table.Columns.Contains("Type"))
                {
                    if (e.Row["Type"].ToString() == PartialExemptionType.IRR.ToString())
                    {
                        foreach (System.Data.DataRow dr in myDtblGSTPartialExemption.Rows)
                        {
                            if (dr["Type"].ToString() == PartialExemptionType.AIRR.ToString())
                            {
                                dr["R1_O2TaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(R1_O2TaxableAmt)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                                dr["R5TaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(R5TaxableAmt)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                            }
                        }
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "TTaxableAmt", true) == 0 || string.Compare(e.Column.ColumnName, "IsDeMinimis", true) == 0)
            {
                // Reached when IsDeMinimis is set, which the de minimis branch does after every
                // recalculation. A pass claims the full rounded ES tax and keeps IRR at 100. A
                // fail zeroes the ES claim and computes IRR = (T − O1) / ((T + E) − O2) × 100.
                decimal tTaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["TTaxableAmt"]);
                decimal eTaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["ETaxableAmt"]);
                decimal o1TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["O1TaxableAmt"]);
                decimal o2TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["O2TaxableAmt"]);
                decimal irRate = 100;
                if (CYDETOR.Data.Convert.TextToBoolean(e.Row["IsDeMinimis"]))
                {
                    e.Row["ESTaxClaim"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(e.Row["ESTax"]));
                }
                else
                {
                    // In check-only mode a failed test gives IRR 0 without the formula. A zero
                    // denominator also gives 0 instead of a division error.
                    if (myCheckDeminimisOnly)
                    {
                        irRate = 0;
                    }
                    else if ((tTaxableAmt + eTaxableAmt) - o2TaxableAmt != 0)
                    {
                        // Example: T 100000, E 20000, O1 5000, O2 10000 give 95000 / 110000 × 100
                        // = 86.3636…, stored as 86.36.
                        irRate = ((tTaxableAmt - o1TaxableAmt) / ((tTaxableAmt + eTaxableAmt) - o2TaxableAmt)) * 100;
                    }
                    else
                    {
                        irRate = 0;
                    }
                    e.Row["ESTaxClaim"] = 0;
                }
                // The rate is rounded to two decimals with midpoints away from zero. Writing
                // IRRate re-enters the handler and recomputes the residual tax claim.
                e.Row["IRRate"] = Math.Round(irRate, 2, MidpointRounding.AwayFromZero);

                if (e.Row.Table.Columns.Contains("Type"))
                {
                    if (e.Row["Type"].ToString() == PartialExemptionType.IRR.ToString())
                    {
                        foreach (System.Data.DataRow dr in myDtblGSTPartialExemption.Rows)
                        {
                            if (dr["Type"].ToString() == PartialExemptionType.AIRR.ToString())
                            {
                                dr["TTaxableAmt"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(TTaxableAmt)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                            }
                        }
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "ESTax", true) == 0)
            {
                // Only the ES claim follows the ES tax: the full rounded amount when de minimis
                // passed, zero otherwise. IRRate is not recomputed here.
                if (CYDETOR.Data.Convert.TextToBoolean(e.Row["IsDeMinimis"]))
                {
                    e.Row["ESTaxClaim"] = myDecimalSetting.RoundCurrency(CYDETOR.Data.Convert.ToDecimal(e.Row["ESTax"]));
                }
                else
                {
                    e.Row["ESTaxClaim"] = 0;
                }

                if (e.Row.Table.Columns.Contains("Type"))
                {
                    if (e.Row["Type"].ToString() == PartialExemptionType.IRR.ToString())
                    {
                        foreach (System.Data.DataRow dr in myDtblGSTPartialExemption.Rows)
                        {
                            if (dr["Type"].ToString() == PartialExemptionType.AIRR.ToString())
                            {
                                dr["ESTax"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(ESTax)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                            }
                        }
                    }
                }
            }
            else if (string.Compare(e.Column.ColumnName, "RETax", true) == 0 || string.Compare(e.Column.ColumnName, "IRRate", true) == 0)
            {
                // Computes the residual claim as RE × IRR / 100, rounded to currency, and writes
                // the worked text into IRRateCalcContent. It runs when RETax changes or when
                // IRRate is written, including by the IsDeMinimis branch.
                decimal tTaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["TTaxableAmt"]);
                decimal eTaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["ETaxableAmt"]);
                decimal o1TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["O1TaxableAmt"]);
                decimal o2TaxableAmt = CYDETOR.Data.Convert.ToDecimal(e.Row["O2TaxableAmt"]);
                decimal reTax = CYDETOR.Data.Convert.ToDecimal(e.Row["RETax"]);
                decimal irRate = CYDETOR.Data.Convert.ToDecimal(e.Row["IRRate"]);
                // An IRRate outside 0–100 is replaced by the bound. That write re-enters this
                // branch with the in-range value, so the return stops a second calculation with
                // the out-of-range rate.
                if (string.Compare(e.Column.ColumnName, "IRRate", true) == 0)
                {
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

                // Example: RE 1000 at IRR 86.36 gives a claim of 863.60 and a non-claimable
                // 136.40. The two always add back to RE, because the second is taken as the
                // remainder.
                decimal claimRETax = myDecimalSetting.RoundCurrency(reTax * irRate / 100);
                decimal nonClaimRETax = reTax - claimRETax;
                bool isDeMinimis = CYDETOR.Data.Convert.TextToBoolean(e.Row["IsDeMinimis"]);

                System.Windows.Forms.RichTextBox rtbContent = new System.Windows.Forms.RichTextBox();
                string title = "Residual Input Tax Recovery Rate (IRR)";
                string step1 = "1. Calculate Residual Input Tax Recovery Rate";
                string step2_1 = "2(a). Calculate Residual Input Tax Claimable";
                string step2_2 = "2(b). Calculate Residual Input Tax Non-Claimable";
                string messageSecondLine1 = isDeMinimis ? "Since de minimis rule is pass, so residual input tax recovery rate (IRR) is 100%." : string.Format("IRR = (T - O1) / (T + E) - O2 * 100 (Nearest 2 decimal places)\n\nIRR = Residual Input Tax Recovery Rate\nT = Value of Taxable Supplies (Taxable Amount)\nE = Value of Exempt Supplies (Taxable Amount)\nO1 = Value of Excluded Taxable Supplies (Taxable Amount)\nO2 = Value of All Excluded Supplies (Taxable Amount)\n\nT = {0}\nE = {1}\nO1 = {2}\nO2 = {3}\n\nIRR = ({0} - {2}) / ({0} + {1}) - {3} * 100\nIRR = {4}% (Nearest 2 decimal places)", myDecimalSetting.FormatCurrency(tTaxableAmt), myDecimalSetting.FormatCurrency(eTaxableAmt), myDecimalSetting.FormatCurrency(o1TaxableAmt), myDecimalSetting.FormatCurrency(o2TaxableAmt), irRate.ToString("n2"));
                string messageSecondLine2 = string.Format("REC = RE * IRR\n\nREC = Residual Input Tax Claimable Amount\nRE = Residual Input Tax Amount\nIRR = Residual Input Tax Recovery Rate\n\nRE = {0}\nIRR = {1}%\n\nREC = {0} * {1}%\nREC = {2}", myDecimalSetting.FormatCurrency(reTax), irRate.ToString("n2"), myDecimalSetting.FormatCurrency(claimRETax));
                string messageSecondLine3 = string.Format("REN = RE - REC\n\nREN = Residual Input Tax Non-Claimable Amount\nRE = Residual Input Tax Amount\nREC = Residual Input Tax Claimable Amount\n\nRE = {0}\nREC = {1}\n\nREN = {0} - {1}\nREN = {2}", myDecimalSetting.FormatCurrency(reTax), myDecimalSetting.FormatCurrency(claimRETax), myDecimalSetting.FormatCurrency(nonClaimRETax));
                
                // In check-only mode a failed test has IRR 0, so the first step's text says the
                // rate cannot be calculated instead of showing the formula.
                if (!isDeMinimis && myCheckDeminimisOnly)
                {
                    messageSecondLine1 = "Since GST partial exemption module is disable, so residual input tax recovery rate (IRR) is 0%. (IRR cannot be calculated)";
                }

                rtbContent.SelectionFont = new Font("Arial", 16, FontStyle.Bold);
                rtbContent.SelectedText = title;

                rtbContent.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
                rtbContent.SelectedText = string.Format("\n\n\n{0}", step1);

                rtbContent.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                rtbContent.SelectedText = string.Format("\n\n{0}", messageSecondLine1);

                rtbContent.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
                rtbContent.SelectedText = string.Format("\n\n\n{0}", step2_1);

                rtbContent.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                rtbContent.SelectedText = string.Format("\n\n{0}", messageSecondLine2);

                rtbContent.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
                rtbContent.SelectedText = string.Format("\n\n\n{0}", step2_2);

                rtbContent.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
                rtbContent.SelectedText = string.Format("\n\n{0}", messageSecondLine3);

                e.Row["RETaxClaim"] = claimRETax;
                e.Row["IRRateCalcContent"] = rtbContent.Rtf;

                if (e.Row.Table.Columns.Contains("Type"))
                {
                    if (e.Row["Type"].ToString() == PartialExemptionType.IRR.ToString())
                    {
                        foreach (System.Data.DataRow dr in myDtblGSTPartialExemption.Rows)
                        {
                            if (dr["Type"].ToString() == PartialExemptionType.AIRR.ToString())
                            {
                                dr["RETax"] = CYDETOR.Data.Convert.ToDecimal(myDtblGSTPartialExemption.Compute("Sum(RETax)", string.Format("Type = '{0}'", PartialExemptionType.IRR.ToString())));
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Saves with the handler detached, so persistence and the removal of AIRR rows do not run
        /// the recalculation. It then rebuilds the summary row when asked and reattaches the
        /// handler. -= works on a new delegate because delegates compare by target and method.
        /// </summary>
        public void SaveData(bool showSummary)
        {
            myDtblGSTPartialExemption.ColumnChanged -= new System.Data.DataColumnChangeEventHandler(myDtblGSTPartialExemption_ColumnChanged);
            SaveGSTPartialExemptionTable();

            // AIRR rows are marked deleted inside the loop. Rows that are Unchanged stay in the
            // collection until AcceptChanges removes them, which keeps the enumeration valid.
            foreach (System.Data.DataRow dr in myDtblGSTPartialExemption.Rows)
            {
                if (dr["Type"].ToString() == PartialExemptionType.AIRR.ToString())
                {
                    dr.Delete();
                    continue;
                }
            }
            myDtblGSTPartialExemption.AcceptChanges();

            // As in LoadData, the summary is added only for two or more rows and before the
            // handler is reattached.
            if (showSummary && myDtblGSTPartialExemption.Rows.Count > 1)
            {
                AddGSTPartialExemptionSummaryRecord();
            }
            myDtblGSTPartialExemption.ColumnChanged += new System.Data.DataColumnChangeEventHandler(myDtblGSTPartialExemption_ColumnChanged);
        }


        /// <summary>
        /// Appends one AIRR summary row to the working table. It copies the annual analysis when
        /// any row has amounts, and otherwise adds a blank Summary row spanning the first to the
        /// last period with GSTSeq -3. Callers invoke it only with at least two rows, so both
        /// periods are always found.
        /// </summary>
        private void AddGSTPartialExemptionSummaryRecord()
        {
            AnnualGSTPartialExemptionEntity annualEntity = AnalysisAnnualTaxYear(myDBSetting, myDtblGSTPartialExemption);

            if (annualEntity != null)
            {
                System.Data.DataRow newRow = myDtblGSTPartialExemption.NewRow();
                newRow["FromDate"] = annualEntity.Row["FromDate"];
                newRow["ToDate"] = annualEntity.Row["ToDate"];
                newRow["GSTSeq"] = annualEntity.Row["GSTSeq"];
                newRow["IsRemainPeriod"] = annualEntity.Row["IsRemainPeriod"];
                newRow["TTaxableAmt"] = annualEntity.Row["TTaxableAmt"];
                newRow["ETaxableAmt"] = annualEntity.Row["ETaxableAmt"];
                newRow["O1TaxableAmt"] = annualEntity.Row["O1TaxableAmt"];
                newRow["O2TaxableAmt"] = annualEntity.Row["O2TaxableAmt"];
                newRow["R1_O1TaxableAmt"] = annualEntity.Row["R1_O1TaxableAmt"];
                newRow["R1_O2TaxableAmt"] = annualEntity.Row["R1_O2TaxableAmt"];
                newRow["R2TaxableAmt"] = annualEntity.Row["R2TaxableAmt"];
                newRow["R3TaxableAmt"] = annualEntity.Row["R3TaxableAmt"];
                newRow["R4TaxableAmt"] = annualEntity.Row["R4TaxableAmt"];
                newRow["R5TaxableAmt"] = annualEntity.Row["R5TaxableAmt"];
                newRow["ESTax"] = annualEntity.Row["ESTax"];
                newRow["RETax"] = annualEntity.Row["RETax"];
                newRow["IsDeMinimis"] = annualEntity.Row["IsDeMinimis"];
                newRow["IRRate"] = annualEntity.Row["IRRate"];
                newRow["ESTaxClaim"] = annualEntity.Row["ESTaxClaim"];
                newRow["RETaxClaim"] = annualEntity.Row["RETaxClaim"];
                newRow["JEPeriodDocKey"] = annualEntity.Row["JEPeriodDocKey"];
                newRow["JEPeriodAdjDocKey"] = annualEntity.Row["JEPeriodAdjDocKey"];
                newRow["JEAnnualAdjDocKey"] = annualEntity.Row["JEAnnualAdjDocKey"];
                newRow["IsDeMinimisCalcContent"] = annualEntity.Row["IsDeMinimisCalcContent"];
                newRow["IRRateCalcContent"] = annualEntity.Row["IRRateCalcContent"];
                newRow["Status"] = PartialExemptionStatus.Summary;
                newRow["Type"] = PartialExemptionType.AIRR;

                myDtblGSTPartialExemption.Rows.Add(newRow);
            }
            else
            {
                Period firstPeriod = null;
                Period lastPeriod = null;

                foreach (System.Data.DataRow dr in myDtblGSTPartialExemption.Rows)
                {
                    Period tmpStartPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]));
                    Period tmpEndPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]));
                    if (firstPeriod == null || firstPeriod.PeriodNo > tmpStartPeriod.PeriodNo)
                        firstPeriod = tmpStartPeriod;

                    if (lastPeriod == null || lastPeriod.PeriodNo < tmpEndPeriod.PeriodNo)
                        lastPeriod = tmpEndPeriod;
                }


                System.Data.DataRow newRow = myDtblGSTPartialExemption.NewRow();
                newRow["FromDate"] = firstPeriod.StartDate;
                newRow["ToDate"] = lastPeriod.EndDate;
                newRow["GSTSeq"] = -3;
                newRow["IsRemainPeriod"] = CYDETOR.Data.Convert.BooleanToText(false);
                newRow["Status"] = PartialExemptionStatus.Summary;
                newRow["Type"] = PartialExemptionType.AIRR;

                myDtblGSTPartialExemption.Rows.Add(newRow);
            }

            // AcceptChanges keeps the summary row out of GetChanges, so HasChanges stays false and
            // the virtual save does not see it as a new row.
            myDtblGSTPartialExemption.AcceptChanges();
        }

        /// <summary>
        /// Re-reads the same settings that Create reads, but without Create's try/catch, so a
        /// failure here reaches the caller. GenerateJEForGSTPartialExemption calls this indirectly
        /// before every posting.
        /// </summary>
        public void ReloadGSTSetting()
        {
            CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand cmd = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(myDBSetting);
            myPartialExemptionGSTExpensesAccNo = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionGSTExpensesAccNo);
            myPartialExemptionAnnualAdjAccNo = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionAnnualAdjAccNo);
            myPartialExemptionGSTExpenses2AccNo = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionGSTExpenses2AccNo);
            myPartialExemptionAnnualAdj2AccNo = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionAnnualAdj2AccNo);
            myPartialExemptionSalesAccNo = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionSalesAccNo);
            myProcessPartialExemptionPeriodAdjDoc = cmd.GetGSTSettingInBoolean(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.ProcessPartialExemptionPeriodAdjDoc);
            myProcessPartialExemptionAnnualAdjDoc = cmd.GetGSTSettingInBoolean(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.ProcessPartialExemptionPeriodAdjDoc);
        }

        /// <summary>
        /// Throws an AppException before posting when a needed account is empty, or when
        /// GL.GetAbnormalAccountRows returns any row for it. The two GST expense accounts and the
        /// sales account are always checked. The two annual-adjustment accounts are checked only
        /// outside check-only mode.
        /// </summary>
        public void ValidateGSTSetting()
        {
            if (myPartialExemptionGSTExpensesAccNo.Length == 0 || myPartialExemptionGSTExpenses2AccNo.Length == 0)
            {
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.ErrorMessage_MaintainPartialExemptionGSTExpensesAccNo));
            }
            else
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();
                dtbl.Columns.Add("AccNo", typeof(string));
                dtbl.Rows.Add(new object[] { myPartialExemptionGSTExpensesAccNo });
                dtbl.Rows.Add(new object[] { myPartialExemptionGSTExpenses2AccNo });
                // Both account numbers go into a one-column table so they can be checked together.
                // Any returned row fails the pair with the same message.
                System.Data.DataRow[] rows = CYDETOR.TelroNex.GL.GL.Create(myDBSetting).GetAbnormalAccountRows(dtbl.Select(""), "AccNo");
                if (rows != null && rows.Length > 0)
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.ErrorMessage_MaintainPartialExemptionGSTExpensesAccNo));
                }
            }

            if (myPartialExemptionSalesAccNo.Length == 0)
            {
                throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.ErrorMessage_MaintainPartialExemptionSalesAccNo));
            }
            else
            {
                System.Data.DataTable dtbl = new System.Data.DataTable();
                dtbl.Columns.Add("AccNo", typeof(string));
                dtbl.Rows.Add(new object[] { myPartialExemptionSalesAccNo });
                System.Data.DataRow[] rows = CYDETOR.TelroNex.GL.GL.Create(myDBSetting).GetAbnormalAccountRows(dtbl.Select(""), "AccNo");
                if (rows != null && rows.Length > 0)
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.ErrorMessage_MaintainPartialExemptionSalesAccNo));
                }
            }

            if (!myCheckDeminimisOnly)
            {
                if (myPartialExemptionAnnualAdjAccNo.Length == 0 || myPartialExemptionAnnualAdj2AccNo.Length == 0)
                {
                    throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.ErrorMessage_MaintainPartialExemptionAnnualAdjustmentAccNo));
                }
                else
                {
                    System.Data.DataTable dtbl = new System.Data.DataTable();
                    dtbl.Columns.Add("AccNo", typeof(string));
                    dtbl.Rows.Add(new object[] { myPartialExemptionAnnualAdjAccNo });
                    dtbl.Rows.Add(new object[] { myPartialExemptionAnnualAdj2AccNo });
                    System.Data.DataRow[] rows = CYDETOR.TelroNex.GL.GL.Create(myDBSetting).GetAbnormalAccountRows(dtbl.Select(""), "AccNo");
                    if (rows != null && rows.Length > 0)
                    {
                        throw new CYDETOR.Application.AppException(CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.ErrorMessage_MaintainPartialExemptionAnnualAdjustmentAccNo));
                    }
                }
            }
        }

        /// <summary>
        /// Posts all journals for the entity in one transaction. Check-only mode posts only the
        /// taxable-period journal. Otherwise it removes the de minimis journal for the range, then
        /// posts the annual adjustment, the taxable-period journal and the period adjustment. Each
        /// step writes its DocKey back to entity.Row.
        /// </summary>
        public void GenerateJEForGSTPartialExemption(GSTPartialExemptionEntity entity)
        {
            // Refreshes settings and process flags first, because the annual and period adjustment
            // steps read them. It also stores the period flag on the entity row.
            ReloadProcessPartialExemptionPeriodAdjDoc(entity);

			CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand cmd = CYDETOR.TelroNex.GL.GSTSetting.GSTSettingCommand.Create(myDBSetting);

			entity.PartialExemptionTaxablePeriodDocNoFormat = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionTaxablePeriodDocNoFormat);
            entity.PartialExemptionTaxablePeriodAdjDocNoFormat = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionTaxablePeriodAdjDocNoFormat);
            entity.PartialExemptionAnnualAdjDocNoFormat = cmd.GetGSTSettingInString(CYDETOR.TelroNex.GL.GSTSetting.GSTSettingName.PartialExemptionAnnualAdjDocNoFormat);

            // Every query and save below uses the transaction's DBSetting. The fiscal-year object
            // fetched for it has date checking switched off until finally.
            var dbSetting = myDBSetting.StartTransaction();

            var fiscalYear = CYDETOR.TelroNex.Common.FiscalYear.GetOrCreate(dbSetting);
            fiscalYear.DisableTransactionDateChecking();
            try
            {
                if (myCheckDeminimisOnly)
                {
                    GenerateJEForTaxablePeriod(entity, dbSetting);
                }
                else
                {
                    // Outside check-only mode, the separate de minimis journal for the range is
                    // removed (deleted or cancelled per IsDeleteGSTDocument) before the full set
                    // is posted.
                    long jeDocKey = GetCheckDeminimisJEDocKey(dbSetting, new Period(entity.FromDate), new Period(entity.ToDate));
                    RemoveJEDocument(jeDocKey, dbSetting);
                    GenerateJEForAnnualAdj(entity, dbSetting);
                    GenerateJEForTaxablePeriod(entity, dbSetting);
                    GenerateJEForTaxablePeriodAdj(entity, dbSetting);
                }
                dbSetting.Commit();

            }
            catch (System.Data.SqlClient.SqlException exc)
            {
                // SQL errors go to DataError.HandleSqlException. Other exceptions propagate, and
                // Commit is skipped for both.
                CYDETOR.Data.DataError.HandleSqlException(exc);
            }
            finally
            {
                // Date checking is restored and the transaction ended on every path, whether
                // Commit ran or not.
                fiscalYear.EnableTransactionDateChecking();
                dbSetting.EndTransaction();
            }

        }


        /// <summary>
        /// Refreshes the settings and the period process flag without an entity, so no row is
        /// updated.
        /// </summary>
        public void ReloadProcessPartialExemptionPeriodAdjDoc()
        {
            ReloadProcessPartialExemptionPeriodAdjDoc(null);
        }

        /// <summary>
        /// Re-reads the settings and then overrides the flags with values already stored on
        /// GSTPartialExemption rows. It needs the working table loaded, because it scans those rows
        /// for the span. Check-only mode stops right after the settings reload.
        /// </summary>
        private void ReloadProcessPartialExemptionPeriodAdjDoc(GSTPartialExemptionEntity entity)
        {
            ReloadGSTSetting();

            if (myCheckDeminimisOnly)
                return;

            Period firstPeriod = null;
            Period lastPeriod = null;
            foreach (System.Data.DataRow dr in myDtblGSTPartialExemption.Rows)
            {
                Period tmpStartPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]));
                Period tmpEndPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]));
                if (firstPeriod == null || firstPeriod.PeriodNo > tmpStartPeriod.PeriodNo)
                    firstPeriod = tmpStartPeriod;

                if (lastPeriod == null || lastPeriod.PeriodNo < tmpEndPeriod.PeriodNo)
                    lastPeriod = tmpEndPeriod;
            }

            if (firstPeriod != null && lastPeriod != null)
            {
                // ExecuteScalar returns the first non-null ProcessJEPeriodAdj stored within the
                // loaded span, or null when none exists. In that case the setting value is kept.
                object oProcessJEPeriodAdj = myDBSetting.ExecuteScalar("Select ProcessJEPeriodAdj From GSTPartialExemption Where ProcessJEPeriodAdj Is Not Null AND FromDate >= ? AND ToDate <= ?", new object[] { firstPeriod.StartDate, lastPeriod.EndDate });
                if (oProcessJEPeriodAdj != null)
                    myProcessPartialExemptionPeriodAdjDoc = CYDETOR.Data.Convert.TextToBoolean(oProcessJEPeriodAdj);
            }

            // With an entity, the previous tax year's span is checked the same way for the annual
            // flag. The resulting period flag is written to the entity row so it is stored with
            // it.
            if (entity != null)
            {
                if (entity.PrevAnnualEntity != null)
                {
                    object oProcessJEAnnualAdj = myDBSetting.ExecuteScalar("Select ProcessJEPeriodAdj From GSTPartialExemption Where ProcessJEPeriodAdj Is Not Null AND FromDate >= ? AND ToDate <= ?", new object[] { entity.PrevAnnualEntity.AnnualFromPeriod.StartDate, entity.PrevAnnualEntity.AnnualToPeriod.EndDate });
                    if (oProcessJEAnnualAdj != null)
                        myProcessPartialExemptionAnnualAdjDoc = CYDETOR.Data.Convert.TextToBoolean(oProcessJEAnnualAdj);
                }

                entity.Row["ProcessJEPeriodAdj"] = CYDETOR.Data.Convert.BooleanToText(myProcessPartialExemptionPeriodAdjDoc);
            }
        }

        /// <summary>
        /// Posts the taxable-period journal, which moves the residual input tax (RE) into a
        /// claimable part and a non-claimable part. The claimable part goes on a tax-bearing line:
        /// account AJP-O as a purchase when the claim is zero or more, or the sales account with
        /// AJS-O as a supply when it is negative. The non-claimable part goes to the GST expense
        /// account, and RE is credited back to the TX-RE account. The DocKey goes back on the row.
        /// </summary>
        private void GenerateJEForTaxablePeriod(GSTPartialExemptionEntity entity, CYDETOR.Data.DBSetting dbSetting)
        {
            long jeDocKey = entity.JEPeriodDocKey;
            decimal reTax = myDecimalSetting.RoundCurrency(entity.RETax);
            decimal reTaxClaim = myDecimalSetting.RoundCurrency(entity.RETaxClaim);
            // Both amounts are rounded before the subtraction, so the claimable and non-claimable
            // parts add up exactly to the rounded RE.
            decimal reTaxNonClaim = reTax - reTaxClaim;

            CYDETOR.TelroNex.Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(dbSetting);
            CYDETOR.TelroNex.Settings.DecimalSetting decimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            string sysArmyTaxTypeTaxInputRE = "TX-RE";
            string ajTaxTypeJP_OC = string.Empty;
            string reTaxAccNo = string.Empty;
            string ajTaxAccNo = string.Empty;
            decimal ajTaxRate = 0;
            decimal adjTaxAmt = 0;
            decimal localCurrencyRate = 1;
            // The entry is kept in the tax currency. When that differs from the local currency,
            // the rate is the bank buy rate on the entity's ToDate.
            if (myLocalCurrencyCode != myTaxCurrencyCode)
            {
                localCurrencyRate = CYDETOR.TelroNex.Common.Currency.Create(dbSetting).GetBankBuyCurrencyToCurrency(myLocalCurrencyCode, myTaxCurrencyCode, entity.ToDate);
            }

            // A failed TX-RE account lookup is ignored and leaves the account empty. The RE line
            // is then added only when RE is nonzero.
            try
            {
                reTaxAccNo = taxType.GetTaxAccount(sysArmyTaxTypeTaxInputRE);
            }
            catch
            {
            }

            //EXPENSES - Positive
            if (reTaxClaim >= 0)
            {
                ajTaxTypeJP_OC = "AJP-O";
                ajTaxAccNo = taxType.GetTaxAccount(ajTaxTypeJP_OC);
            }
            //INCOME
            else
            {
                ajTaxTypeJP_OC = "AJS-O";
                ajTaxAccNo = PartialExemptionSalesAccNo;
            }
            ajTaxRate = taxType.GetTaxTypeRate(ajTaxTypeJP_OC);

            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCommand = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
            CYDETOR.TelroNex.GL.JournalEntry.JournalEntry je = null;

            // An existing document is uncancelled and reopened, since RemoveJEDocument may have
            // cancelled it. When there is no key, or Edit returns null, a new entry is created
            // with the taxable-period number format.
            if (entity.JEPeriodDocKey != System.DBNull.Value)
            {
                jeCommand.UncancelDocument(jeDocKey, myUserAuthentication.LoginUserID);
                je = jeCommand.Edit(jeDocKey);
            }

            if (je == null)
            {
                je = jeCommand.AddNew();
                je.DocNoFormatName = entity.PartialExemptionTaxablePeriodDocNoFormat;
            }

            string jeDesc = string.Empty;
            if (myCheckDeminimisOnly)
                jeDesc = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.TaxablePeriodCheckDeminimisDesc, entity.FromDate.ToShortDateString(), entity.ToDate.ToShortDateString());
            else
                jeDesc = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.TaxablePeriodDesc, entity.FromDate.ToShortDateString(), entity.ToDate.ToShortDateString());
            je.DocDate = entity.ToDate;
            je.Description = jeDesc;
            je.CurrencyCode = myTaxCurrencyCode;
            je.CurrencyRate = localCurrencyRate;
            je.InclusiveTax = false;

            // Details are cleared so that reposting replaces every line instead of adding to the
            // old ones.
            je.ClearDetails();

            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryDetail d = je.AddDetail();
            d.AccNo = ajTaxAccNo;
            d.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.ResidualInputTaxClaimDesc, entity.FromDate.ToShortDateString(), entity.ToDate.ToShortDateString());
            // The claim is carried as tax only. DR stays 0 and the taxable amount is set so that
            // the tax equals the claim. For example, a claim of 60 at rate 6 gives a taxable
            // amount of 1000. Any rounded gap between the claim and the tax the detail reports is
            // stored as TaxAdjustment.
            if (reTaxClaim >= 0)
            {
                d.DR = 0.00m;
                d.TaxableDR = (reTaxClaim * 100) / ajTaxRate;
                d.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
                d.TaxType = ajTaxTypeJP_OC;

                adjTaxAmt = decimalSetting.RoundCurrency(reTaxClaim - (decimal)d.TaxDR);
                if (adjTaxAmt != 0)
                {
                    d.TaxAdjustment = adjTaxAmt;
                }
            }
            else
            {
                d.CR = 0.00m;
                d.TaxableCR = (-reTaxClaim * 100) / ajTaxRate;
                d.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply;
                d.TaxType = ajTaxTypeJP_OC;

                adjTaxAmt = decimalSetting.RoundCurrency(-reTaxClaim - (decimal)d.TaxCR);
                if (adjTaxAmt != 0)
                {
                    d.TaxAdjustment = adjTaxAmt;
                }
            }

            // The non-claimable remainder goes to the GST expense account, debited when zero or
            // more and credited when negative, with no tax type.
            d = je.AddDetail();
            d.AccNo = PartialExemptionGSTExpensesAccNo;
            d.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.ResidualInputTaxNonClaimDesc, entity.FromDate.ToShortDateString(), entity.ToDate.ToShortDateString());
            if (reTaxNonClaim >= 0)
            {
                d.DR = reTaxNonClaim;
            }
            else
            {
                d.CR = -reTaxNonClaim;
            }
            d.TaxType = System.DBNull.Value;


            // With RE zero or more, the tax on the claim line plus the non-claim debit equal this
            // credit of RE. A negative RE flips each side.
            if (reTaxAccNo != string.Empty || reTax != 0) //Mean Processed
            {
                d = je.AddDetail();
                d.AccNo = reTaxAccNo;
                d.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.ResidualInputTaxDesc, entity.FromDate.ToShortDateString(), entity.ToDate.ToShortDateString());
                if (reTax >= 0)
                {
                    d.CR = reTax;
                }
                else
                {
                    d.DR = -reTax;
                }
                d.TaxType = System.DBNull.Value;
            }

            je.Save();
            // The saved DocKey goes back on the row, so the next posting edits this document and
            // DeleteData can remove it.
            entity.Row["JEPeriodDocKey"] = je.DocKey;
        }


        /// <summary>
        /// Posts the period adjustment that brings the year-to-date ES and RE claims in line with
        /// the annual recovery rate. It runs only when the period-adjustment flag is on and an
        /// annual analysis exists. It also returns early when there is no earlier document and both
        /// amounts round to zero. An existing document is rewritten even when the amounts are zero.
        /// </summary>
        private void GenerateJEForTaxablePeriodAdj(GSTPartialExemptionEntity entity, CYDETOR.Data.DBSetting dbSetting)
        {
            Period startPeriod = new Period(entity.FromDate);
            Period endPeriod = new Period(entity.ToDate);
            int gstSeq = entity.GSTSeq;
            // The calculation runs before the flag check, so ESTaxClaimPeriodAdj and
            // RETaxClaimPeriodAdj are written to the entity row even when no journal is posted.
            AnnualGSTPartialExemptionEntity annualEntity = CalcTaxablePeriodForAnnualAdj(entity, dbSetting);
            if (!ProcessPartialExemptionPeriodAdjDoc)
                return;

            if (annualEntity == null)
                return;

            long jeDocKey = entity.JEPeriodAdjDocKey;
            decimal esTaxClaim = myDecimalSetting.RoundCurrency(annualEntity.PeriodTotalESTaxClaimAdj);
            decimal reTaxClaim = myDecimalSetting.RoundCurrency(annualEntity.PeriodTotalRETaxClaimAdj);

            if (jeDocKey <= 0 && esTaxClaim == decimal.Zero && reTaxClaim == decimal.Zero)
                return;

            decimal localCurrencyRate = 1;
            if (myLocalCurrencyCode != myTaxCurrencyCode)
            {
                localCurrencyRate = CYDETOR.TelroNex.Common.Currency.Create(dbSetting).GetBankBuyCurrencyToCurrency(myLocalCurrencyCode, myTaxCurrencyCode, entity.ToDate);
            }

            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCommand = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
            CYDETOR.TelroNex.GL.JournalEntry.JournalEntry je = null;

            if (entity.JEPeriodAdjDocKey != System.DBNull.Value)
            {
                jeCommand.UncancelDocument(jeDocKey, myUserAuthentication.LoginUserID);
                je = jeCommand.Edit(jeDocKey);
            }

            if (je == null)
            {
                je = jeCommand.AddNew();
                je.DocNoFormatName = entity.PartialExemptionTaxablePeriodAdjDocNoFormat;
            }

            je.DocDate = entity.ToDate;
            je.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.TaxablePeriodAdjDesc, annualEntity.AnnualFromPeriod.StartDate.ToShortDateString(), annualEntity.AnnualToPeriod.EndDate.ToShortDateString());
            je.CurrencyCode = myTaxCurrencyCode;
            je.CurrencyRate = localCurrencyRate;
            je.InclusiveTax = false;

            je.ClearDetails();

            // The first pair of lines moves the RE adjustment between the annual adjustment
            // account and the GST expense account. The debit and credit sides swap when the amount
            // is negative.
            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryDetail d = je.AddDetail();
            d.AccNo = PartialExemptionAnnualAdjAccNo;
            d.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.ResidualInputTaxClaimDesc, annualEntity.AnnualFromPeriod.StartDate.ToShortDateString(), annualEntity.AnnualToPeriod.EndDate.ToShortDateString());
            if (reTaxClaim >= 0)
            {
                d.DR = reTaxClaim;
            }
            else
            {
                d.CR = -reTaxClaim;
            }
            d.TaxType = System.DBNull.Value;

            d = je.AddDetail();
            d.AccNo = PartialExemptionGSTExpensesAccNo;
            d.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.ResidualInputTaxNonClaimDesc, annualEntity.AnnualFromPeriod.StartDate.ToShortDateString(), annualEntity.AnnualToPeriod.EndDate.ToShortDateString());
            if (reTaxClaim >= 0)
            {
                d.CR = reTaxClaim;
            }
            else
            {
                d.DR = -reTaxClaim;
            }
            d.TaxType = System.DBNull.Value;


            // The second pair does the same for the ES adjustment between the second annual
            // adjustment account and the second GST expense account. Each pair balances on its
            // own.
            d = je.AddDetail();
            d.AccNo = PartialExemptionAnnualAdj2AccNo;
            d.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.NonIncidentalExemptInputTaxClaimDesc, annualEntity.AnnualFromPeriod.StartDate.ToShortDateString(), annualEntity.AnnualToPeriod.EndDate.ToShortDateString());
            if (esTaxClaim >= 0)
            {
                d.DR = esTaxClaim;
            }
            else
            {
                d.CR = -esTaxClaim;
            }
            d.TaxType = System.DBNull.Value;

            d = je.AddDetail();
            d.AccNo = PartialExemptionGSTExpenses2AccNo;
            d.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.NonIncidentalExemptInputTaxNonClaimDesc, annualEntity.AnnualFromPeriod.StartDate.ToShortDateString(), annualEntity.AnnualToPeriod.EndDate.ToShortDateString());
            if (esTaxClaim >= 0)
            {
                d.CR = esTaxClaim;
            }
            else
            {
                d.DR = -esTaxClaim;
            }
            d.TaxType = System.DBNull.Value;

            je.Save();
            entity.Row["JEPeriodAdjDocKey"] = je.DocKey;
        }

        /// <summary>
        /// Works out this period's share of the annual adjustment. The annual entity is built from
        /// the current row plus every earlier row, and its year-to-date claim minus the claims
        /// already made is stored on the row as a running total. The running total of the
        /// immediately preceding row is then subtracted. For example, a running total of 500 after
        /// a previous 300 posts 200.
        /// </summary>
        private AnnualGSTPartialExemptionEntity CalcTaxablePeriodForAnnualAdj(GSTPartialExemptionEntity entity, CYDETOR.Data.DBSetting dbSetting)
        {
            Period startPeriod = new Period(entity.FromDate);
            Period endPeriod = new Period(entity.ToDate);
            int gstSeq = entity.GSTSeq;

            // The rows come from the command the entity points to, not necessarily this instance.
            // Rows ending at or after the start period are dropped, except the entity's own row.
            System.Data.DataTable gstPartialExemptionTable = entity.Command.DtblGSTPartialExemption.Copy();
            foreach (System.Data.DataRow dr in gstPartialExemptionTable.Select("", "", System.Data.DataViewRowState.CurrentRows))
            {
                Period tmpStartPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]));
                Period tmpEndPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]));
                int tmpGSTSeq = CYDETOR.Data.Convert.ToInt32(dr["GSTSeq"]);
                if (startPeriod.PeriodNo == tmpStartPeriod.PeriodNo && endPeriod.PeriodNo == tmpEndPeriod.PeriodNo && gstSeq == tmpGSTSeq)
                {
                    continue;
                }
                else if (startPeriod.PeriodNo <= tmpEndPeriod.PeriodNo)
                {
                    dr.Delete();
                }
            }
            gstPartialExemptionTable.AcceptChanges();

            // copyTable holds only the earlier rows and is used to find the preceding period's
            // running total. Find relies on the primary key that Copy keeps.
            System.Data.DataTable copyTable = gstPartialExemptionTable.Copy();
            System.Data.DataRow currentGstPartialExemptionRow = copyTable.Rows.Find(new object[] { startPeriod.StartDate, endPeriod.EndDate, gstSeq });
            if (currentGstPartialExemptionRow != null)
            {
                currentGstPartialExemptionRow.Delete();
            }
            copyTable.AcceptChanges();

            // A null result, meaning no row has amounts, returns null, and the caller skips the
            // journal.
            AnnualGSTPartialExemptionEntity annualEntity = AnalysisAnnualTaxYear(dbSetting, gstPartialExemptionTable);
            if (annualEntity == null)
                return annualEntity;

            decimal prevTotalESTaxClaim = annualEntity.PrevTotalESTaxClaim;
            decimal prevTotalRETaxClaim = annualEntity.PrevTotalRETaxClaim;
            decimal esTaxClaim = (decimal)annualEntity.ESTaxClaim - prevTotalESTaxClaim;
            decimal reTaxClaim = (decimal)annualEntity.RETaxClaim - prevTotalRETaxClaim;
            entity.Row["ESTaxClaimPeriodAdj"] = esTaxClaim;
            entity.Row["RETaxClaimPeriodAdj"] = reTaxClaim;

            decimal esTaxClaimPeriodAdjPrev = 0;
            decimal reTaxClaimPeriodAdjPrev = 0;

            // The preceding row is the one whose end period holds the day before this period
            // starts. If there is none, nothing is subtracted, so the first period posts the whole
            // running total.
            Period prevPeriod = new Period(startPeriod.StartDate.AddDays(-1));

            foreach (System.Data.DataRow dr in copyTable.Rows)
            {
                Period tmpEndPeriod = new Period(CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]));
                if (prevPeriod.PeriodNo == tmpEndPeriod.PeriodNo)
                {
                    esTaxClaimPeriodAdjPrev = CYDETOR.Data.Convert.ToDecimal(dr["ESTaxClaimPeriodAdj"]);
                    reTaxClaimPeriodAdjPrev = CYDETOR.Data.Convert.ToDecimal(dr["RETaxClaimPeriodAdj"]);
                    break;
                }
            }

            esTaxClaim -= esTaxClaimPeriodAdjPrev;
            reTaxClaim -= reTaxClaimPeriodAdjPrev;

            annualEntity.PeriodTotalESTaxClaimAdj = esTaxClaim;
            annualEntity.PeriodTotalRETaxClaimAdj = reTaxClaim;

            return annualEntity;
        }

        /// <summary>
        /// Posts the annual adjustment for the previous tax year, using PrevAnnualEntity from
        /// GetOrCreateGSTPartialExemptionEntity. The amount is the recomputed annual ES and RE
        /// claims minus what was claimed in that year, and it goes on one tax line for the total.
        /// It returns early when there is no previous-year analysis, or when there is no earlier
        /// document and both amounts round to zero.
        /// </summary>
        private void GenerateJEForAnnualAdj(GSTPartialExemptionEntity entity, CYDETOR.Data.DBSetting dbSetting)
        {
            AnnualGSTPartialExemptionEntity annualEntity = entity.PrevAnnualEntity;
            if (annualEntity == null)
                return;

            long jeDocKey = entity.JEAnnualAdjDocKey;
            decimal prevTotalESTaxClaim = annualEntity.PrevTotalESTaxClaim;
            decimal prevTotalRETaxClaim = annualEntity.PrevTotalRETaxClaim;
            decimal esTaxClaim = myDecimalSetting.RoundCurrency((decimal)annualEntity.ESTaxClaim - prevTotalESTaxClaim);
            decimal reTaxClaim = myDecimalSetting.RoundCurrency((decimal)annualEntity.RETaxClaim - prevTotalRETaxClaim);
            if (jeDocKey <= 0 && esTaxClaim == decimal.Zero && reTaxClaim == decimal.Zero)
                return;

            // The tax line carries ES plus RE. The offsetting lines split the same total, so the
            // entry balances in either layout below.
            decimal totalTaxClaim = esTaxClaim + reTaxClaim;

            //Create Default Text of Partial Exemption
            System.Windows.Forms.RichTextBox rtbContent = new System.Windows.Forms.RichTextBox();
            // The RTF note stored on the journal lists the RE and ES adjustments and their total,
            // formatted as currency.
            string title = "Partial Exemption Info\n\n";
            string resiTaxClaim = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.ResidualInputTaxClaimDesc2, annualEntity.AnnualFromPeriod.StartDate.ToShortDateString(), annualEntity.AnnualToPeriod.EndDate.ToShortDateString(), myDecimalSetting.FormatCurrency(reTaxClaim));
            string nonIncidTaxClaim = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.NonIncidentalExemptInputTaxClaimDesc2, annualEntity.AnnualFromPeriod.StartDate.ToShortDateString(), annualEntity.AnnualToPeriod.EndDate.ToShortDateString(), myDecimalSetting.FormatCurrency(esTaxClaim));
            string totalTaxClaimStr = string.Format("\n\nTotal of Input Tax Claim Amount: {0}", myDecimalSetting.FormatCurrency(totalTaxClaim));

            rtbContent.SelectionFont = new Font("Arial", 16, FontStyle.Bold);
            rtbContent.SelectedText = title;

            rtbContent.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
            rtbContent.SelectedText = string.Format("\n{0}", resiTaxClaim);

            rtbContent.SelectionFont = new Font("Arial", 10, FontStyle.Regular);
            rtbContent.SelectedText = string.Format("\n{0}", nonIncidTaxClaim);

            rtbContent.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
            rtbContent.SelectedText = totalTaxClaimStr;

            CYDETOR.TelroNex.Tax.TaxType taxType = CYDETOR.TelroNex.Tax.TaxType.Create(dbSetting);
            CYDETOR.TelroNex.Settings.DecimalSetting decimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(dbSetting);
            string ajTaxTypeJP_OC = string.Empty;
            string ajTaxAccNo = string.Empty;
            decimal ajTaxRate = 0;
            decimal adjTaxAmt = 0;
            decimal localCurrencyRate = 1;
            if (myLocalCurrencyCode != myTaxCurrencyCode)
                localCurrencyRate = CYDETOR.TelroNex.Common.Currency.Create(dbSetting).GetBankBuyCurrencyToCurrency(myLocalCurrencyCode, myTaxCurrencyCode, entity.ToDate);

            //EXPENSES - Positive
            if (totalTaxClaim >= 0)
            {
                // A zero or positive total posts as a purchase on the AJP-A account. A negative
                // total posts as a supply on AJS-A against the sales account, mirroring the
                // taxable-period journal.
                ajTaxTypeJP_OC = "AJP-A";
                ajTaxAccNo = taxType.GetTaxAccount(ajTaxTypeJP_OC);
            }
            else //INCOME
            {
                ajTaxTypeJP_OC = "AJS-A";
                ajTaxAccNo = PartialExemptionSalesAccNo;
            }
            ajTaxRate = taxType.GetTaxTypeRate(ajTaxTypeJP_OC);

            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand jeCommand = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
            CYDETOR.TelroNex.GL.JournalEntry.JournalEntry je = null;

            // As in the period journals, an existing document is uncancelled and edited. Otherwise
            // a new entry uses the annual-adjustment number format.
            if (entity.JEAnnualAdjDocKey != System.DBNull.Value)
            {
                jeCommand.UncancelDocument(jeDocKey, myUserAuthentication.LoginUserID);
                je = jeCommand.Edit(jeDocKey);
            }

            if (je == null)
            {
                je = jeCommand.AddNew();
                je.DocNoFormatName = entity.PartialExemptionAnnualAdjDocNoFormat;
            }

            je.DocDate = entity.ToDate;
            je.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.AnnualAdjDesc, annualEntity.AnnualFromPeriod.StartDate.ToShortDateString(), annualEntity.AnnualToPeriod.EndDate.ToShortDateString());
            je.CurrencyCode = myTaxCurrencyCode;
            je.CurrencyRate = localCurrencyRate;
            je.InclusiveTax = false;
            je.Note = rtbContent.Rtf;

            je.ClearDetails();

            CYDETOR.TelroNex.GL.JournalEntry.JournalEntryDetail d = je.AddDetail();
            d.AccNo = ajTaxAccNo;
            d.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.TotalInputTaxClaimDesc, annualEntity.AnnualFromPeriod.StartDate.ToShortDateString(), annualEntity.AnnualToPeriod.EndDate.ToShortDateString());
            if (totalTaxClaim >= 0)
            {
                d.DR = 0.00m;
                // The taxable amount is set so that the tax equals the total, with any rounded gap
                // stored as TaxAdjustment. For example, a total of 120 at rate 6 gives a taxable
                // amount of 2000.
                d.TaxableDR = (totalTaxClaim * 100) / ajTaxRate;
                d.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Purchase;
                d.TaxType = ajTaxTypeJP_OC;

                adjTaxAmt = decimalSetting.RoundCurrency(totalTaxClaim - (decimal)d.TaxDR);
                if (adjTaxAmt != 0)
                {
                    d.TaxAdjustment = adjTaxAmt;
                }
            }
            else
            {
                d.CR = 0.00m;
                d.TaxableCR = (-totalTaxClaim * 100) / ajTaxRate;
                d.SupplyPurchase = CYDETOR.TelroNex.Tax.TaxSupplyPurchase.Supply;
                d.TaxType = ajTaxTypeJP_OC;

                adjTaxAmt = decimalSetting.RoundCurrency(-totalTaxClaim - (decimal)d.TaxCR);
                if (adjTaxAmt != 0)
                {
                    d.TaxAdjustment = adjTaxAmt;
                }
            }

            // The offset goes to the annual adjustment accounts when
            // ProcessPartialExemptionAnnualAdjDoc is on, and to the GST expense accounts when it
            // is off. When both accounts of the chosen pair are the same, one line takes the whole
            // total. Otherwise RE goes to the first account and ES to the second.
            if (ProcessPartialExemptionAnnualAdjDoc ? (PartialExemptionAnnualAdjAccNo == PartialExemptionAnnualAdj2AccNo) : (PartialExemptionGSTExpensesAccNo == PartialExemptionGSTExpenses2AccNo))
            {
                d = je.AddDetail();
                d.AccNo = ProcessPartialExemptionAnnualAdjDoc ? PartialExemptionAnnualAdjAccNo : PartialExemptionGSTExpensesAccNo;
                d.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.TotalInputTaxClaimDesc, annualEntity.AnnualFromPeriod.StartDate.ToShortDateString(), annualEntity.AnnualToPeriod.EndDate.ToShortDateString());
                if (totalTaxClaim >= 0)
                {
                    d.CR = totalTaxClaim;
                }
                else
                {
                    d.DR = -totalTaxClaim;
                }
                d.TaxType = System.DBNull.Value;

            }
            else
            {
                d = je.AddDetail();
                d.AccNo = ProcessPartialExemptionAnnualAdjDoc ? PartialExemptionAnnualAdjAccNo : PartialExemptionGSTExpensesAccNo;
                d.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.TotalInputTaxClaimDesc, annualEntity.AnnualFromPeriod.StartDate.ToShortDateString(), annualEntity.AnnualToPeriod.EndDate.ToShortDateString());
                if (reTaxClaim >= 0)
                {
                    d.CR = reTaxClaim;
                }
                else
                {
                    d.DR = -reTaxClaim;
                }
                d.TaxType = System.DBNull.Value;

                d = je.AddDetail();
                d.AccNo = ProcessPartialExemptionAnnualAdjDoc ? PartialExemptionAnnualAdj2AccNo : PartialExemptionGSTExpenses2AccNo;
                d.Description = CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.TotalInputTaxClaimDesc, annualEntity.AnnualFromPeriod.StartDate.ToShortDateString(), annualEntity.AnnualToPeriod.EndDate.ToShortDateString());
                if (esTaxClaim >= 0)
                {
                    d.CR = esTaxClaim;
                }
                else
                {
                    d.DR = -esTaxClaim;
                }
                d.TaxType = System.DBNull.Value;
            }

            je.Save();
            // The saved DocKey goes back on the row, so reposting edits this entry and DeleteData
            // can remove it.
            entity.Row["JEAnnualAdjDocKey"] = je.DocKey;
        }

        /// <summary>
        /// Removes the GSTPartialExemption rows for a range in one transaction. For each row it
        /// removes the three journals it references and writes an audit entry. It then deletes the
        /// rows and settles what is left: a remaining GSTSeq is rebuilt through a fresh command,
        /// and -2 brings the de minimis journal back.
        /// </summary>
        public void DeleteData(DateTime fromDate, DateTime toDate, int gstSeq)
        {
            Period startPeriod = new Period(fromDate);
            Period endPeriod = new Period(toDate);
            // gstSeq -1 selects and deletes every row with these FromDate and ToDate values,
            // whatever their GSTSeq.
            bool deleteLatestOnly = gstSeq == -1;
            int lastGSTSeq = -1;

            var dbSetting = myDBSetting.StartTransaction();
            try
            {
                System.Data.DataTable dtblData = new System.Data.DataTable();
                if (deleteLatestOnly)
                    dtblData = dbSetting.GetDataTable("Select * From GSTPartialExemption WHERE FromDate=? AND ToDate=?", true, new object[] { startPeriod.StartDate, endPeriod.EndDate });
                else
                    dtblData = dbSetting.GetDataTable("Select * From GSTPartialExemption WHERE FromDate=? AND ToDate=? AND GSTSeq=?", true, new object[] { startPeriod.StartDate, endPeriod.EndDate, gstSeq });

                foreach(System.Data.DataRow dr in dtblData.Rows)
                {
                    string fromDateStr = CYDETOR.Data.Convert.ToDateTime(dr["FromDate"]).ToString("MMM yyyy");
                    string toDateStr = CYDETOR.Data.Convert.ToDateTime(dr["ToDate"]).ToString("MMM yyyy");
                    // RemoveJEDocument skips keys of zero or less, so rows with no document of a
                    // kind pass through. Each journal is deleted or cancelled according to
                    // IsDeleteGSTDocument.
                    RemoveJEDocument(CYDETOR.Data.Convert.ToInt64(dr["JEPeriodAdjDocKey"]), dbSetting);
                    RemoveJEDocument(CYDETOR.Data.Convert.ToInt64(dr["JEPeriodDocKey"]), dbSetting);
                    RemoveJEDocument(CYDETOR.Data.Convert.ToInt64(dr["JEAnnualAdjDocKey"]), dbSetting);
                    // The audit entry records the month and year range and a dump of every column
                    // except the two RTF columns.
                    CYDETOR.TelroNex.Common.AuditTrail.Log(dbSetting, "", 0, CYDETOR.TelroNex.Common.AuditTrail.EventType.Delete, CYDETOR.Localization.Localizer.GetString(GSTPartialExemptionStringId.DeleteGSTPartialExemptionAuditTrail, fromDateStr, toDateStr), GenerateAuditTrailEventMessageForDeleteData(dr));
                }

                if (deleteLatestOnly)
                    dbSetting.ExecuteNonQuery("DELETE FROM GSTPartialExemption WHERE FromDate=? AND ToDate=?", new object[] { startPeriod.StartDate, endPeriod.EndDate });
                else
                    dbSetting.ExecuteNonQuery("DELETE FROM GSTPartialExemption WHERE FromDate=? AND ToDate=? AND GSTSeq=?", new object[] { startPeriod.StartDate, endPeriod.EndDate, gstSeq });

                // The virtual lookup runs on the transaction's connection, so it sees the rows
                // deleted above.
                lastGSTSeq = GetLastGSTSeq(dbSetting, startPeriod, endPeriod);
                if (lastGSTSeq > -1)
                {
                    // A fresh command is used so this instance's working table is not reloaded. An
                    // existing row is re-saved through its entity, while a row that was just added
                    // (RowState Added) is not saved.
                    GSTPartialExemptionEntity entity = GSTPartialExemptionCommand.Create(dbSetting).GetOrCreateGSTPartialExemptionEntity(startPeriod.StartDate, endPeriod.EndDate, lastGSTSeq);
                    if(entity.Row.RowState != System.Data.DataRowState.Added)
                        entity.SaveData();
                }
                else if (lastGSTSeq == -2)
                {
                    // The de minimis journal that GenerateJEForGSTPartialExemption removes outside
                    // check-only mode is restored here.
                    long jeDocKey = GetCheckDeminimisJEDocKey(dbSetting, startPeriod, endPeriod);
                    UncancelJEDocument(jeDocKey, dbSetting);
                }
                dbSetting.Commit();
            }
            catch (System.Data.SqlClient.SqlException exc)
            {
                // SQL errors go to DataError.HandleSqlException. Other exceptions propagate, and
                // Commit is skipped for both.
                CYDETOR.Data.DataError.HandleSqlException(exc);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

        }

        /// <summary>
        /// Builds one "Column: value" line per column of the deleted row. The two RTF calculation
        /// columns are skipped because they hold formatted text, not values.
        /// </summary>
        private string GenerateAuditTrailEventMessageForDeleteData(System.Data.DataRow row)
        {
            System.Text.StringBuilder stb = new System.Text.StringBuilder();
            foreach (System.Data.DataColumn dc in row.Table.Columns)
            {
                if (dc.ColumnName == "IsDeMinimisCalcContent" || dc.ColumnName == "IRRateCalcContent")
                    continue;

                string val = dc.ColumnName;
                stb.AppendLine(val + ": " + row[dc]);
            }
            return stb.ToString();
        }

        /// <summary>
        /// Deletes or cancels one journal entry, depending on IsDeleteGSTDocument. It first runs
        /// CheckTransactionCount, then switches off the transaction counter and the fiscal-year
        /// date check while the change is made. A DBConcurrencyException is ignored, so other work
        /// in the transaction continues.
        /// </summary>
        private void RemoveJEDocument(long jeDocKey, CYDETOR.Data.DBSetting dbSetting)
        {
            // Keys of zero or less mean no document was posted, so there is nothing to remove.
            if (jeDocKey <= 0)
                return;

            var jeCommand = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
            CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(dbSetting);
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            myFiscalYear.DisableTransactionDateChecking();
            try
            {
                if (myIsDeleteGSTDocument)
                    jeCommand.Delete(jeDocKey);
                else
                    jeCommand.CancelDocument(jeDocKey, myUserAuthentication.LoginUserID);
            }
            catch (System.Data.DBConcurrencyException)
            {
            }
            finally
            {
                // The counter and the date check are switched back on whether the call succeeded
                // or threw.
                myFiscalYear.EnableTransactionDateChecking();
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }
        }

        /// <summary>
        /// Uncancels one journal entry with the same counter and date-check handling as
        /// RemoveJEDocument. DeleteData uses it to restore the de minimis journal. Keys of zero or
        /// less are ignored, and a DBConcurrencyException is swallowed.
        /// </summary>
        private void UncancelJEDocument(long jeDocKey, CYDETOR.Data.DBSetting dbSetting)
        {
            if (jeDocKey <= 0)
                return;

            var jeCommand = CYDETOR.TelroNex.GL.JournalEntry.JournalEntryCommand.Create(dbSetting);
            CYDETOR.TelroNex.LicenseControl.TransactionControl.CheckTransactionCount(dbSetting);
            CYDETOR.TelroNex.LicenseControl.TransactionControl.DisableTransactionCounter();
            myFiscalYear.DisableTransactionDateChecking();
            try
            {
                jeCommand.UncancelDocument(jeDocKey, myUserAuthentication.LoginUserID);
            }
            catch (System.Data.DBConcurrencyException)
            {
            }
            finally
            {
                myFiscalYear.EnableTransactionDateChecking();
                CYDETOR.TelroNex.LicenseControl.TransactionControl.EnableTransactionCounter();
            }
        }
	}
}
