/*
 * Builds, loads and saves a capital goods schedule held in SQL Server tables. In memory it is a
 * DataSet of interval summary rows (master) and per-line rows (detail), related by DocKey and
 * Interval. A period load first works out the previous processor period from the tax periods.
 * GenerateGSTCapitalGoodsScheduleInterval then rebuilds the schedule from the assets, their cost
 * lines and disposal lines, FilterGSTCapitalGoodsAdjByPeriod drops assets with no interval
 * spanning that period, and GetGSTCapitalGoodsScheduleValue overlays stored sequences, rates,
 * claims and journal links. Saving matches changed rows against stored rows, writes audit entries
 * and commits in one transaction; all steps share the inherited dataset, period and interval-list
 * fields, so they must run in the order shown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Data;
using System.Data.SqlClient;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;
using Convert = CYDETOR.Data.Convert;


namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// SQL versions of the schedule command steps. They share the inherited fields
    /// myDSGSTCapitalGoodsSchedule, myPrevGSTProcessorPeriod and myIntervalAdjList, which the load
    /// methods reset and the save method reads.
    /// </summary>
    public class GSTCapitalGoodsScheduleNewCommandSQL : GSTCapitalGoodsScheduleCommand
    {
        /// <summary>
        /// Reads every capital goods header sorted by CapitalCode inside its own transaction. If a
        /// SqlException is raised it goes to DataError.HandleSqlException, and EndTransaction runs
        /// on every path. When the handler returns, the table is still returned and may then be
        /// empty.
        /// </summary>
        public override DataTable GetGSTCapitalGoods()
        {
            DataTable tableSchema = new DataTable();
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                string strStmt = "SELECT * FROM GSTCapitalGoods ORDER BY CapitalCode";
                SqlDataAdapter da = new SqlDataAdapter(dbSetting.CreateCommand(strStmt));
                da.Fill(tableSchema);
                dbSetting.Commit();
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
            return tableSchema;
        }
        /// <summary>
        /// Period load. A schedule is built only when GetPeriodForGSTCapitalGoods finds the
        /// requested range as the second tax period. Otherwise the dataset is set to null, so the
        /// later steps and the callers see no schedule.
        /// </summary>
        protected override void LoadGSTCapitalGoodsScheduleTable(Period StartPeriod, Period EndPeriod)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                GetPeriodForGSTCapitalGoods(dbSetting, StartPeriod, EndPeriod);
                if (this.myPrevGSTProcessorPeriod == null)//if period is not yet processed
                { this.myDSGSTCapitalGoodsSchedule = null; }
                else //if period was processed
                {
                    // The order matters. The interval build creates the dataset and its CGA
                    // columns, the filter removes assets outside the previous period, and the
                    // value step then overlays stored figures only onto the rows that remain.
                    GenerateGSTCapitalGoodsScheduleInterval(dbSetting);
                    FilterGSTCapitalGoodsAdjByPeriod(dbSetting);
                    GetGSTCapitalGoodsScheduleValue(dbSetting);
                    // Marks the overlaid values as unchanged, so the GetChanges call in
                    // SaveGSTCapitalGoodsScheduleTable only picks up edits made after loading.
                    myDSGSTCapitalGoodsSchedule.AcceptChanges();

                }
                
                dbSetting.Commit();
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Single-asset load. It rebuilds the schedule for one capital code with no period check
        /// and no filtering, then overlays stored values for that code. Passing the code as a
        /// one-item array makes both helpers take their filtered SQL branch.
        /// </summary>
        protected override void LoadGSTCapitalGoodsScheduleTable(string capitalCode)
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();
            try
            {
                GenerateGSTCapitalGoodsScheduleInterval(dbSetting, capitalCode);


                GetGSTCapitalGoodsScheduleValue(dbSetting, new string[] { capitalCode });
                myDSGSTCapitalGoodsSchedule.AcceptChanges();
                dbSetting.Commit();
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                dbSetting.EndTransaction();
            }
        }
        /// <summary>
        /// Sets myPrevGSTProcessorPeriod to a Period built from the day before the first returned
        /// tax period, but only when StartPeriod to EndPeriod exactly matches the second row in
        /// FromDate order; in every other case it ends up null. Example: rows Jan–Mar and Apr–Jun
        /// with a request for Apr–Jun. Row 0 fixes 31 Dec and row 1 matches with i equal to 1, so
        /// the result is the Period of 31 Dec. A request for Jan–Mar matches at i 0, breaks with
        /// periodFound false and yields null, as does an empty table.
        /// </summary>
        protected override void GetPeriodForGSTCapitalGoods(DBSetting dbSetting, Period StartPeriod, Period EndPeriod)
        {
            Period prevGSTProcessorPeriod = null;

            DataTable dtTaxPeriod = this.myGSTPartialExemptionCommand.LoadData(StartPeriod, EndPeriod, false);
            int i = 0;
            bool periodFound = false;
            // An empty filter sorted by FromDate returns all rows oldest first, so i counts
            // positions in date order.
            foreach (DataRow dr in dtTaxPeriod.Select("", "FromDate"))
            {
                DateTime periodStart = Convert.ToDateTime(dr["FromDate"]);
                DateTime periodEnd = Convert.ToDateTime(dr["ToDate"]);
                // Only the first row sets the candidate; later rows never move it.
                if (i == 0)
                { prevGSTProcessorPeriod = new Period(periodStart.AddDays(-1)); }
                // DateTime.CompareTo compares the full value, so both ends must match exactly,
                // time part included.
                if (periodStart.CompareTo(StartPeriod.StartDate) == 0 && periodEnd.CompareTo(EndPeriod.EndDate) == 0)
                {
                    // A match at any position other than 1 still stops the loop but leaves
                    // periodFound false.
                    if (i == 1) { periodFound = true; }
                    break;
                }

                i += 1;
            }
            if (periodFound == false)
            { prevGSTProcessorPeriod = null; }

            this.myPrevGSTProcessorPeriod = prevGSTProcessorPeriod;

        }
        
        



        /// <summary>
        /// Keeps only assets that have at least one interval whose FromDate and ToDate periods
        /// bracket myPrevGSTProcessorPeriod. It does so by deleting every master row of any other
        /// DocKey.
        /// </summary>
        private void FilterGSTCapitalGoodsAdjByPeriod(DBSetting dbSetting)
        {
            if (myDSGSTCapitalGoodsSchedule == null) return;
            if (myPrevGSTProcessorPeriod == null) return;

            DataTable datatableAdj = myDSGSTCapitalGoodsSchedule.Tables[MasterTableName];
            DataTable datatableDetail = myDSGSTCapitalGoodsSchedule.Tables[DetailTableName];

            // Example: with a previous period number of 12, an interval running from period 10 to
            // period 13 keeps its DocKey, while one running from 13 to 16 does not.
            List<long> docKeyList = datatableAdj.AsEnumerable()
                .Where(x => new Period(x.Field<DateTime>("FromDate")).PeriodNo <= this.myPrevGSTProcessorPeriod.PeriodNo
                    && new Period(x.Field<DateTime>("ToDate")).PeriodNo >= this.myPrevGSTProcessorPeriod.PeriodNo)
                .Select(x => x.Field<long>("DocKey"))
                .Distinct()
                .ToList();

            // Select returns a snapshot array, so rows can be deleted while looping. The relation
            // was built with constraints, and its foreign key's default cascade rule carries each
            // delete to the matching detail rows.
            foreach (DataRow dr in datatableAdj.Select("", "", DataViewRowState.CurrentRows))
            {
                long docKey = Convert.ToInt64(dr["DocKey"]);
                if (docKeyList.Contains(docKey) == false)
                    dr.Delete();
            }
            // Accepting here removes the deleted rows for good, so the later save neither writes
            // them as deletions nor audits them.
            myDSGSTCapitalGoodsSchedule.AcceptChanges();

        }

        /// <summary>
        /// Rebuilds myDSGSTCapitalGoodsSchedule from scratch for all assets or, when codes are
        /// given, for those codes only. Each asset's cost lines (ParentDtlKey null) are first
        /// netted against their disposal lines. They are then walked across up to NumOfInterval tax
        /// years from the commence date, giving one master row per interval plus Incurred,
        /// Continuous, Disposal or Lost detail rows. Columns the schema lacks are added as needed,
        /// including one CGA column set per interval that incurred any cost.
        /// </summary>
        private void GenerateGSTCapitalGoodsScheduleInterval(DBSetting dbSetting, params string[] capitalCode)
        {
            DataTable tableCapitalGoods = new DataTable();
            DataTable tableCapitalGoodsDtl = new DataTable();
            DataTable tableCapitalGoodsDtlDisposal = new DataTable();
            if (capitalCode.Length == 0)
            {
                // An empty params array means no filter. Rows.Find is later called on the
                // cost-line table by DtlKey, so this load must leave it with a primary key on that
                // column.
                dbSetting.LoadDataTable(tableCapitalGoods, "SELECT * FROM GSTCapitalGoods", true);
                dbSetting.LoadDataTable(tableCapitalGoodsDtl, "SELECT * FROM GSTCapitalGoodsDTL Where DocKey IN (SELECT DocKey FROM GSTCapitalGoods) AND ParentDtlKey Is Null ORDER BY IncurredDate", true);
                dbSetting.LoadDataTable(tableCapitalGoodsDtlDisposal, "SELECT * FROM GSTCapitalGoodsDTL Where DocKey IN (SELECT DocKey FROM GSTCapitalGoods) AND ParentDtlKey Is Not Null ORDER BY IncurredDate", true);
            }
            else
            {
                // The same code list feeds every filtered query, so the three tables always cover
                // the same set of assets.
                string capitalCodeList = StringHelper.ToList2String(capitalCode);
                dbSetting.LoadDataTable(tableCapitalGoods, "SELECT * FROM GSTCapitalGoods Where CapitalCode IN (SELECT * FROM List2(?))", true, capitalCodeList);
                dbSetting.LoadDataTable(tableCapitalGoodsDtl, "SELECT * FROM GSTCapitalGoodsDTL Where DocKey IN (SELECT DocKey FROM GSTCapitalGoods Where CapitalCode IN (SELECT * FROM List2(?))) AND ParentDtlKey Is Null ORDER BY IncurredDate", true, capitalCodeList);
                dbSetting.LoadDataTable(tableCapitalGoodsDtlDisposal, "SELECT * FROM GSTCapitalGoodsDTL Where DocKey IN (SELECT DocKey FROM GSTCapitalGoods Where CapitalCode IN (SELECT * FROM List2(?))) AND ParentDtlKey Is Not Null ORDER BY IncurredDate", true, capitalCodeList);
            }
            // DisposalTax holds the part of a cost line's tax still left when the whole asset is
            // disposed. It is filled in the netting loop and read when Disposal and Lost rows are
            // built.
            if (tableCapitalGoodsDtl.Columns.Contains("DisposalTax") == false)
            {
                tableCapitalGoodsDtl.Columns.Add("DisposalTax", typeof(decimal));
            }

            // A new DataSet replaces any earlier one, so values from a previous load are dropped
            // and must be overlaid again by GetGSTCapitalGoodsScheduleValue.
            myDSGSTCapitalGoodsSchedule = new DataSet();

            DataTable tableCapitalGoodsSchedule = new DataTable();
            DataTable tableCapitalGoodsScheduleAdj = new DataTable();
            // Both tables take the GSTCapitalGoodsSchedule schema. The adjustment table differs
            // only by its extra columns and its wider key.
            dbSetting.LoadSchema(tableCapitalGoodsSchedule, "Select * From GSTCapitalGoodsSchedule");
            dbSetting.LoadSchema(tableCapitalGoodsScheduleAdj, "Select * From GSTCapitalGoodsSchedule");
            // Every master row uses DtlKey -1, so the master key gives in effect one row per asset
            // and interval. The adjustment key adds IntervalAdj, which lets one line appear more
            // than once in an interval under different source intervals.
            tableCapitalGoodsSchedule.PrimaryKey = new DataColumn[] { tableCapitalGoodsSchedule.Columns["DocKey"], tableCapitalGoodsSchedule.Columns["DtlKey"], tableCapitalGoodsSchedule.Columns["Interval"] };
            tableCapitalGoodsScheduleAdj.PrimaryKey = new DataColumn[] { tableCapitalGoodsScheduleAdj.Columns["DocKey"], tableCapitalGoodsScheduleAdj.Columns["DtlKey"], tableCapitalGoodsScheduleAdj.Columns["Interval"], tableCapitalGoodsScheduleAdj.Columns["IntervalAdj"] };

            // Columns the stored schema may lack but later steps write: the CGA total, the journal
            // number and the interval count of each master row.
            if (tableCapitalGoodsSchedule.Columns.Contains("TotalCGAAmount") == false)
            {
                tableCapitalGoodsSchedule.Columns.Add("TotalCGAAmount", typeof(decimal));
            }
            if (tableCapitalGoodsSchedule.Columns.Contains("JEAdjDocNo") == false)
            {
                tableCapitalGoodsSchedule.Columns.Add("JEAdjDocNo", typeof(string));
            }
            if (tableCapitalGoodsSchedule.Columns.Contains("NumOfInterval") == false)
            {
                tableCapitalGoodsSchedule.Columns.Add("NumOfInterval", typeof(int));
            }
            // Type and TypeValue name the row kind, set below as 0 Incurred, 1 Continuous, 2
            // Disposal and 3 Lost. Seq and Description copy the source line. For Continuous,
            // Disposal and Lost rows, IntervalAdj records the interval in which the cost was
            // incurred.
            if (tableCapitalGoodsScheduleAdj.Columns.Contains("Type") == false)
            {
                tableCapitalGoodsScheduleAdj.Columns.Add("Type", typeof(string));
            }
            if (tableCapitalGoodsScheduleAdj.Columns.Contains("TypeValue") == false)
            {
                tableCapitalGoodsScheduleAdj.Columns.Add("TypeValue", typeof(int));
            }
            if (tableCapitalGoodsScheduleAdj.Columns.Contains("Seq") == false)
            {
                tableCapitalGoodsScheduleAdj.Columns.Add("Seq", typeof(int));
            }
            if (tableCapitalGoodsScheduleAdj.Columns.Contains("Description") == false)
            {
                tableCapitalGoodsScheduleAdj.Columns.Add("Description", typeof(string));
            }
            if (tableCapitalGoodsScheduleAdj.Columns.Contains("IntervalAdj") == false)
            {
                tableCapitalGoodsScheduleAdj.Columns.Add("IntervalAdj", typeof(int));
            }
            if (tableCapitalGoodsScheduleAdj.Columns.Contains("IncurredDate") == false)
            {
                tableCapitalGoodsScheduleAdj.Columns.Add("IncurredDate", typeof(DateTime));
            }
            if (tableCapitalGoodsScheduleAdj.Columns.Contains("DisposalDate") == false)
            {
                tableCapitalGoodsScheduleAdj.Columns.Add("DisposalDate", typeof(DateTime));
            }
            // Collects each interval number that has at least one Incurred row, across all assets.
            // It drives the per-interval CGA columns and the clearing done after a save.
            myIntervalAdjList = new List<int>();

            foreach (DataRow drCapitalGoods in tableCapitalGoods.Rows)
            {
                long docKey = Convert.ToInt64(drCapitalGoods["DocKey"]);
                DateTime commenceDate = Convert.ToDateTime(drCapitalGoods["CommenceDate"]);
                // A DisposalDate equal to DateTime.MinValue is treated throughout as meaning the
                // asset is not disposed.
                DateTime disposalDate = Convert.ToDateTime(drCapitalGoods["DisposalDate"]);
                bool IsLost = Convert.TextToBoolean(drCapitalGoods["IsLost"]);
                int numOfInterval = Convert.ToInt32(drCapitalGoods["NumOfInterval"]);

                Period commencePeriod = new Period(commenceDate);
                // Tracks the cost lines this asset still holds. Each DtlKey maps to an object
                // pair: the interval where the line was incurred and the tax not yet disposed. The
                // Incurred step fills it, and the Disposal steps of later intervals drain it.
                Hashtable htDtlPendingRemoveList = new Hashtable();
                int interval = 1;

                // GetTaxYear fills DtblTaxYear, which is read right after. Its FromDate and ToDate
                // rows both decide same-tax-year netting and become the schedule intervals.
                myGSTPartialExemptionCommand.GetTaxYear(dbSetting, commencePeriod, commencePeriod);
                DataTable dtblTaxYear = myGSTPartialExemptionCommand.DtblTaxYear;

                List<DataRow> listDrCapitalGoodsDtl = tableCapitalGoodsDtl.AsEnumerable().Where(x => x.Field<long>("DocKey") == docKey).OrderBy(x => x.Field<DateTime>("IncurredDate")).ToList();
                List<Int64> deleteDisposalDtlKeyInvalidList = new List<Int64>();
                foreach (DataRow drCapitalGoodsDtl in listDrCapitalGoodsDtl)
                {
                    long dtlKey = Convert.ToInt64(drCapitalGoodsDtl["DtlKey"]);
                    DateTime incurredDateDtl = Convert.ToDateTime(drCapitalGoodsDtl["IncurredDate"]); ;
                    // REAmount starts at the line's full tax and ends as what is left after
                    // disposals within the incurring tax year. DisposalAmount starts equal and
                    // ends as what is left after all counted disposal lines, which the asset's own
                    // disposal then takes.
                    decimal REAmount = Convert.ToDecimal(drCapitalGoodsDtl["Tax"]);

                    decimal DisposalAmount = Convert.ToDecimal(drCapitalGoodsDtl["Tax"]);

                    List<DataRow> listDrCapitalGoodsDtlDisposal = tableCapitalGoodsDtlDisposal.AsEnumerable().Where(x => x.Field<long>("ParentDtlKey") == dtlKey).OrderBy(x => x.Field<DateTime>("IncurredDate")).ToList();
                    // Costs dated before the commence date count as incurred on it, for the
                    // tax-year tests below only; the row's IncurredDate is not changed.
                    if (incurredDateDtl < commenceDate)
                    {
                        incurredDateDtl = commenceDate;
                    }

                    // A disposal line counts when the asset itself is not disposed, or when the
                    // line has a date no later than the asset's disposal date.
                    foreach (DataRow drCapitalGoodsDtlDisposal in listDrCapitalGoodsDtlDisposal)
                    {
                        DateTime disposalDateDisposalDtl = Convert.ToDateTime(drCapitalGoodsDtlDisposal["DisposalDate"]);
                        decimal disposalTax = Convert.ToDecimal(drCapitalGoodsDtlDisposal["Tax"]);

                        //Check the Disposal Date is Valid between Commence Date and Disposal Date or Not
                        if (disposalDate == DateTime.MinValue ||
                            (disposalDateDisposalDtl != DateTime.MinValue && disposalDate >= disposalDateDisposalDtl))
                        {

                            //Check Request taxyear or not
                            if (disposalDateDisposalDtl != DateTime.MinValue)
                            {
                                // The amount also comes off REAmount, and so never enters the
                                // schedule, only when one tax-year row holds both the incurred
                                // date and this disposal date. Example: tax 1000 with a disposal
                                // of 300 in the same tax year leaves REAmount 700 and
                                // DisposalAmount 700. If the disposal falls in a later tax year,
                                // REAmount stays 1000.
                                if (dtblTaxYear.AsEnumerable().Count(x => x.Field<DateTime>("FromDate") <= incurredDateDtl && x.Field<DateTime>("ToDate") >= incurredDateDtl 
                                    && x.Field<DateTime>("FromDate") <= disposalDateDisposalDtl && x.Field<DateTime>("ToDate") >= disposalDateDisposalDtl) > 0)
                                {
                                    REAmount -= disposalTax;
                                }
                            }
                            // Every counted disposal reduces DisposalAmount, whatever its tax
                            // year.
                            DisposalAmount -= disposalTax;
                        }
                    }
                    // Whatever remains when the whole asset is disposed is recorded on the cost
                    // line, with the asset's disposal date and lost flag. These fields make the
                    // line appear in the Disposal step of the interval that holds that date.
                    if (DisposalAmount > decimal.Zero && disposalDate != DateTime.MinValue)
                    {
                        drCapitalGoodsDtl["DisposalDate"] = disposalDate;
                        drCapitalGoodsDtl["IsLost"] = Convert.ToBooleanText(IsLost);
                        drCapitalGoodsDtl["DisposalTax"] = DisposalAmount;
                        //Check Request taxyear or not
                        if (dtblTaxYear.AsEnumerable().Count(x => x.Field<DateTime>("FromDate") <= incurredDateDtl && x.Field<DateTime>("ToDate") >= incurredDateDtl
                            && x.Field<DateTime>("FromDate") <= disposalDate && x.Field<DateTime>("ToDate") >= disposalDate) > 0)
                        {
                            // Same tax-year rule as above. Continuing the example, if the asset is
                            // disposed in the incurring tax year it takes the remaining 700,
                            // REAmount becomes 0, and the line is dropped below.
                            REAmount -= DisposalAmount;
                        }
                    }
                    // A line with nothing left is queued for removal. Otherwise the netted amount
                    // replaces Tax, which the Incurred rows then report as RETax.
                    if (REAmount == decimal.Zero)
                    {
                        if (!deleteDisposalDtlKeyInvalidList.Contains(dtlKey))
                        {
                            deleteDisposalDtlKeyInvalidList.Add(dtlKey);
                        }
                    }
                    else
                    {
                        drCapitalGoodsDtl["Tax"] = REAmount;
                    }
                }
                //**Remove details with no remaining tax together with their disposal records
                foreach (Int64 disposalDeleteKey in deleteDisposalDtlKeyInvalidList)
                {
                    // Removes the cost line and every disposal line under it, so neither takes
                    // part in the schedule.
                    DataRow drDisposal = tableCapitalGoodsDtl.Rows.Find(disposalDeleteKey);
                    if (drDisposal != null)
                    {
                        drDisposal.Delete();
                    }
                    // ToList takes a snapshot before the deletes. Rows already deleted are skipped
                    // because their fields can no longer be read.
                    foreach (DataRow drCapitalGoodsDtl in tableCapitalGoodsDtlDisposal.AsEnumerable().Where(x => x.RowState != DataRowState.Deleted && x.Field<Int64>("ParentDtlKey") == disposalDeleteKey).ToList())
                    {
                        drCapitalGoodsDtl.Delete();
                    }
                }


                // Accepting the deletes removes those rows from the shared tables. Later queries,
                // including those for the next asset, then never touch a deleted row, whose
                // current values would throw on access.
                tableCapitalGoodsDtl.AcceptChanges();
                tableCapitalGoodsDtlDisposal.AcceptChanges();
                // Tax years ending before the commence date are skipped. The rest, oldest first,
                // become intervals 1, 2 and so on until NumOfInterval is reached. An asset with
                // NumOfInterval 0 gets no rows, and one with fewer tax years than that gets only
                // as many intervals as exist.
                List<DataRow> listDrTaxPeriod = dtblTaxYear.AsEnumerable().Where(x => x.Field<DateTime>("ToDate") >= commenceDate).OrderBy(x => x.Field<DateTime>("FromDate")).ToList();
                #region "Create Schedule"
                foreach (DataRow drTaxPeriod in listDrTaxPeriod)
                {
                    DateTime fromDate = Convert.ToDateTime(drTaxPeriod["FromDate"]);
                    DateTime toDate = Convert.ToDateTime(drTaxPeriod["ToDate"]);
                    decimal actualTax = 0;
                    if (interval > numOfInterval)
                    {
                        break;
                    }
                    // The first interval starts on the commence date rather than at the start of
                    // its tax year.
                    if (interval == 1) { fromDate = commenceDate; }
                    List<DataRow> listDrDisposal;
                    // Interval 1 takes every disposed cost line dated up to its end, so earlier
                    // disposals are caught too; later intervals take only lines inside their own
                    // range. Field<object> returns null for DBNull, which filters out lines with
                    // no disposal date.
                    if (interval == 1)
                        listDrDisposal = tableCapitalGoodsDtl.AsEnumerable().Where(x => x.Field<long>("DocKey") == docKey && x.Field<object>("DisposalDate") != null && x.Field<DateTime>("DisposalDate") <= toDate).OrderBy(x => x.Field<DateTime>("DisposalDate")).ToList();
                    else
                        listDrDisposal = tableCapitalGoodsDtl.AsEnumerable().Where(x => x.Field<long>("DocKey") == docKey && x.Field<object>("DisposalDate") != null && x.Field<DateTime>("DisposalDate") >= fromDate && x.Field<DateTime>("DisposalDate") <= toDate).OrderBy(x => x.Field<DateTime>("DisposalDate")).ToList();

                    // Disposal step for cost lines. A row is written only if the line is still
                    // pending, that is, incurred in an earlier interval. In interval 1 the pending
                    // list is empty, and a line disposed in its incurring interval is not pending
                    // yet, so neither case writes a row here.
                    foreach (DataRow drDisposal in listDrDisposal)
                    {
                        Int64 dtlKey = Convert.ToInt64(drDisposal["DtlKey"]);
                        int seq = Convert.ToInt32(drDisposal["Seq"]);
                        DateTime disposalDateDtl = Convert.ToDateTime(drDisposal["DisposalDate"]);
                        bool isLost = Convert.TextToBoolean(drDisposal["IsLost"]);
                        // DisposalTax is the tax the line still had when the asset itself was
                        // disposed, set in the netting loop above.
                        decimal disposalTax = Convert.ToDecimal(drDisposal["DisposalTax"]);
                        int intervalAdjDisposal = 0;
                        decimal reTaxDisposal = 0;
                        if (htDtlPendingRemoveList.ContainsKey(dtlKey))
                        {
                            object[] value = (object[])htDtlPendingRemoveList[dtlKey];
                            intervalAdjDisposal = Convert.ToInt32(value[0]);
                            reTaxDisposal = Convert.ToDecimal(value[1]);
                            // Example: with 700 pending from interval 2 and a DisposalTax of 700,
                            // the result is 0, so the line leaves the list and gets no Continuous
                            // rows from now on. A DisposalTax of 200 would leave 500 pending.
                            reTaxDisposal -= disposalTax;

                            if (reTaxDisposal <= decimal.Zero)
                            {
                                htDtlPendingRemoveList.Remove(dtlKey);
                            }
                            else
                            {
                                htDtlPendingRemoveList[dtlKey] = new object[] { intervalAdjDisposal, reTaxDisposal };
                            }

                            // GSTSeq -1 marks a row with no stored sequence yet;
                            // GetGSTCapitalGoodsScheduleValue replaces it with the latest stored
                            // one.
                            DataRow drCapitalGoodsScheduleDisposal = tableCapitalGoodsScheduleAdj.NewRow();
                            drCapitalGoodsScheduleDisposal["DocKey"] = docKey;
                            drCapitalGoodsScheduleDisposal["DtlKey"] = dtlKey;
                            drCapitalGoodsScheduleDisposal["GSTSeq"] = -1;
                            drCapitalGoodsScheduleDisposal["Interval"] = interval;
                            drCapitalGoodsScheduleDisposal["FromDate"] = fromDate;
                            drCapitalGoodsScheduleDisposal["ToDate"] = toDate;
                            drCapitalGoodsScheduleDisposal["RETax"] = disposalTax;
                            // TypeValue also orders the lines in the audit text, with Incurred
                            // first and Lost last.
                            if (isLost)
                            {
                                drCapitalGoodsScheduleDisposal["Type"] = GSTCapitalGoodsScheduleType.Lost;
                                drCapitalGoodsScheduleDisposal["TypeValue"] = 3;
                            }
                            else
                            {
                                drCapitalGoodsScheduleDisposal["Type"] = GSTCapitalGoodsScheduleType.Disposal;
                                drCapitalGoodsScheduleDisposal["TypeValue"] = 2;
                            }
                            drCapitalGoodsScheduleDisposal["Seq"] = seq;
                            drCapitalGoodsScheduleDisposal["Description"] = drDisposal["Description"];
                            // IntervalAdj points back to the interval where the cost was incurred.
                            // It selects the CGA column set this row's adjustment is read into and
                            // saved from.
                            drCapitalGoodsScheduleDisposal["IntervalAdj"] = intervalAdjDisposal;
                            drCapitalGoodsScheduleDisposal["DisposalDate"] = disposalDateDtl;
                            tableCapitalGoodsScheduleAdj.Rows.Add(drCapitalGoodsScheduleDisposal);

                        }
                    }



                    // Disposal step for disposal lines. It uses the same interval window as above,
                    // applied to the child lines, and each child reduces its parent's pending
                    // amount by its own Tax.
                    List<DataRow> listDrCommence;
                    if (interval == 1)
                        listDrCommence = tableCapitalGoodsDtlDisposal.AsEnumerable().Where(x => x.Field<long>("DocKey") == docKey && x.Field<object>("DisposalDate") != null && x.Field<DateTime>("DisposalDate") <= toDate).OrderBy(x => x.Field<DateTime>("DisposalDate")).ToList();
                    else
                        listDrCommence = tableCapitalGoodsDtlDisposal.AsEnumerable().Where(x => x.Field<long>("DocKey") == docKey && x.Field<object>("DisposalDate") != null && x.Field<DateTime>("DisposalDate") >= fromDate && x.Field<DateTime>("DisposalDate") <= toDate).OrderBy(x => x.Field<DateTime>("DisposalDate")).ToList();

                    foreach (DataRow drCommence in listDrCommence)
                    {
                        Int64 dtlKey = Convert.ToInt64(drCommence["DtlKey"]);
                        Int64 parentDtlKey = Convert.ToInt64(drCommence["ParentDtlKey"]);
                        int seq = Convert.ToInt32(drCommence["Seq"]);
                        DateTime disposalDateDtl = Convert.ToDateTime(drCommence["DisposalDate"]);
                        bool isLost = Convert.TextToBoolean(drCommence["IsLost"]);
                        decimal disposalTax = Convert.ToDecimal(drCommence["Tax"]);
                        int intervalAdjDisposal = 0;
                        decimal reTaxDisposal = 0;
                        if (htDtlPendingRemoveList.ContainsKey(parentDtlKey))
                        {
                            object[] value = (object[])htDtlPendingRemoveList[parentDtlKey];
                            intervalAdjDisposal = Convert.ToInt32(value[0]);
                            reTaxDisposal = Convert.ToDecimal(value[1]);
                            reTaxDisposal -= disposalTax;

                            if (reTaxDisposal <= decimal.Zero)
                            {
                                htDtlPendingRemoveList.Remove(parentDtlKey);
                            }
                            else
                            {
                                htDtlPendingRemoveList[parentDtlKey] = new object[] { intervalAdjDisposal, reTaxDisposal };
                            }

                            //*Find Original Record to get Seq
                            DataRow drCapitalGoodsDtlDisposal = tableCapitalGoodsDtl.Rows.Find(parentDtlKey);
                            // The row shows the parent cost line's Seq when the parent is still
                            // present, but keeps the disposal line's own DtlKey.
                            if (drCapitalGoodsDtlDisposal != null)
                            {
                                seq = Convert.ToInt32(drCapitalGoodsDtlDisposal["Seq"]);
                            }
                            DataRow drCapitalGoodsScheduleDisposal = tableCapitalGoodsScheduleAdj.NewRow();
                            drCapitalGoodsScheduleDisposal["DocKey"] = docKey;
                            drCapitalGoodsScheduleDisposal["DtlKey"] = dtlKey;
                            drCapitalGoodsScheduleDisposal["GSTSeq"] = -1;
                            drCapitalGoodsScheduleDisposal["Interval"] = interval;
                            drCapitalGoodsScheduleDisposal["FromDate"] = fromDate;
                            drCapitalGoodsScheduleDisposal["ToDate"] = toDate;
                            // RETax here is the disposal line's own Tax, not the parent's
                            // remaining DisposalTax.
                            drCapitalGoodsScheduleDisposal["RETax"] = disposalTax;
                            if (isLost)
                            {
                                drCapitalGoodsScheduleDisposal["Type"] = GSTCapitalGoodsScheduleType.Lost;
                                drCapitalGoodsScheduleDisposal["TypeValue"] = 3;
                            }
                            else
                            {
                                drCapitalGoodsScheduleDisposal["Type"] = GSTCapitalGoodsScheduleType.Disposal;
                                drCapitalGoodsScheduleDisposal["TypeValue"] = 2;
                            }
                            drCapitalGoodsScheduleDisposal["Seq"] = seq;
                            drCapitalGoodsScheduleDisposal["Description"] = drCommence["Description"];
                            drCapitalGoodsScheduleDisposal["IntervalAdj"] = intervalAdjDisposal;
                            drCapitalGoodsScheduleDisposal["DisposalDate"] = disposalDateDtl;
                            tableCapitalGoodsScheduleAdj.Rows.Add(drCapitalGoodsScheduleDisposal);
                        }
                    }
                    // Continuous step. Every line still pending after this interval's disposals
                    // gets one row carrying the tax left, tagged with its incurred interval. The
                    // Hashtable is only read during this loop.
                    foreach (Int64 dtlKeyRemain in htDtlPendingRemoveList.Keys)
                    {
                        DataRow drCapitalGoodsDtl = tableCapitalGoodsDtl.Rows.Find(dtlKeyRemain);
                        Int64 dtlKey = Convert.ToInt64(drCapitalGoodsDtl["DtlKey"]);
                        int seq = Convert.ToInt32(drCapitalGoodsDtl["Seq"]);
                        int intervalAdjDisposal = 0;
                        decimal reTaxDisposal = 0;
                        if (htDtlPendingRemoveList.ContainsKey(dtlKey))
                        {
                            object[] value = (object[])htDtlPendingRemoveList[dtlKey];
                            intervalAdjDisposal = Convert.ToInt32(value[0]);
                            reTaxDisposal = Convert.ToDecimal(value[1]);


                            DataRow drCapitalGoodsScheduleDisposal = tableCapitalGoodsScheduleAdj.NewRow();
                            drCapitalGoodsScheduleDisposal["DocKey"] = docKey;
                            drCapitalGoodsScheduleDisposal["DtlKey"] = dtlKey;
                            drCapitalGoodsScheduleDisposal["GSTSeq"] = -1;
                            drCapitalGoodsScheduleDisposal["Interval"] = interval;
                            drCapitalGoodsScheduleDisposal["FromDate"] = fromDate;
                            drCapitalGoodsScheduleDisposal["ToDate"] = toDate;
                            drCapitalGoodsScheduleDisposal["RETax"] = reTaxDisposal;

                            drCapitalGoodsScheduleDisposal["Type"] = GSTCapitalGoodsScheduleType.Continuous;
                            drCapitalGoodsScheduleDisposal["TypeValue"] = 1;

                            drCapitalGoodsScheduleDisposal["Seq"] = seq;
                            drCapitalGoodsScheduleDisposal["Description"] = drCapitalGoodsDtl["Description"];
                            drCapitalGoodsScheduleDisposal["IntervalAdj"] = intervalAdjDisposal;
                            tableCapitalGoodsScheduleAdj.Rows.Add(drCapitalGoodsScheduleDisposal);

                        }
                    }


                    // Incurred step. It runs last so that a line never gets a Disposal or
                    // Continuous row in the interval in which it is incurred. Interval 1 also
                    // takes lines dated before the commence date.
                    if (interval == 1)
                        listDrCommence = tableCapitalGoodsDtl.AsEnumerable().Where(x => x.Field<long>("DocKey") == docKey && x.Field<DateTime>("IncurredDate") <= toDate).OrderBy(x => x.Field<DateTime>("IncurredDate")).ToList();
                    else
                        listDrCommence = tableCapitalGoodsDtl.AsEnumerable().Where(x => x.Field<long>("DocKey") == docKey && x.Field<DateTime>("IncurredDate") >= fromDate && x.Field<DateTime>("IncurredDate") <= toDate).OrderBy(x => x.Field<DateTime>("IncurredDate")).ToList();

                    foreach (DataRow drCommence in listDrCommence)
                    {
                        long dtlKey = Convert.ToInt64(drCommence["DtlKey"]);
                        int seq = Convert.ToInt32(drCommence["Seq"]);
                        DateTime incurredDate = Convert.ToDateTime(drCommence["IncurredDate"]);
                        decimal reTax = Convert.ToDecimal(drCommence["Tax"]);
                        

                        DataRow drCapitalGoodsSchedule = tableCapitalGoodsScheduleAdj.NewRow();
                        drCapitalGoodsSchedule["DocKey"] = docKey;
                        drCapitalGoodsSchedule["DtlKey"] = dtlKey;
                        drCapitalGoodsSchedule["GSTSeq"] = -1;
                        drCapitalGoodsSchedule["Interval"] = interval;
                        drCapitalGoodsSchedule["FromDate"] = fromDate;
                        drCapitalGoodsSchedule["ToDate"] = toDate;

                        drCapitalGoodsSchedule["RETax"] = reTax;

                        drCapitalGoodsSchedule["Type"] = GSTCapitalGoodsScheduleType.Incurred;
                        drCapitalGoodsSchedule["TypeValue"] = 0;
                        drCapitalGoodsSchedule["Seq"] = seq;
                        drCapitalGoodsSchedule["Description"] = drCommence["Description"];
                        drCapitalGoodsSchedule["IncurredDate"] = incurredDate;
                        tableCapitalGoodsScheduleAdj.Rows.Add(drCapitalGoodsSchedule);
                        actualTax += reTax;
                        // Records that interval n has incurred costs, so that CGA columns numbered
                        // n are created below.
                        if (!myIntervalAdjList.Contains(interval))
                        {
                            myIntervalAdjList.Add(interval);
                        }

                        // The line enters the pending list with its netted tax, to be carried as
                        // Continuous or drawn down by Disposal rows in later intervals.
                        // ContainsKey avoids a duplicate key, which Hashtable.Add would reject.
                        if (!htDtlPendingRemoveList.ContainsKey(dtlKey))
                        {
                            htDtlPendingRemoveList.Add(dtlKey, new object[] { interval, reTax });
                        }
                    }

                    //**Generate GSTCapitalGoodsSchedule
                    DataRow drCapitalGoodsSchedule2 = tableCapitalGoodsSchedule.NewRow();
                    drCapitalGoodsSchedule2["DocKey"] = docKey;
                    // DtlKey -1 separates this interval summary row from line rows when both are
                    // stored in GSTCapitalGoodsSchedule. GetGSTCapitalGoodsScheduleValue fills its
                    // totals later.
                    drCapitalGoodsSchedule2["DtlKey"] = -1;
                    drCapitalGoodsSchedule2["GSTSeq"] = -1;
                    drCapitalGoodsSchedule2["Interval"] = interval;
                    drCapitalGoodsSchedule2["FromDate"] = fromDate;
                    drCapitalGoodsSchedule2["ToDate"] = toDate;
                    drCapitalGoodsSchedule2["NumOfInterval"] = numOfInterval;

                    tableCapitalGoodsSchedule.Rows.Add(drCapitalGoodsSchedule2);
                    
                    interval += 1;

                }
                #endregion
            }
            // Example: if only intervals 1 and 3 had Incurred rows, the master table gets
            // CGAAmount1 and CGAAmount3. The adjustment table gets CGARate, CGAAmount,
            // CGARateCalcContent and CGAAmountCalcContent with the suffixes 1 and 3.
            foreach (int intervalAdjValue in myIntervalAdjList)
            {
                if (!tableCapitalGoodsSchedule.Columns.Contains(string.Format("CGAAmount{0}", intervalAdjValue)))
                {
                    tableCapitalGoodsSchedule.Columns.Add(string.Format("CGAAmount{0}", intervalAdjValue), typeof(decimal));
                }
                if (!tableCapitalGoodsScheduleAdj.Columns.Contains(string.Format("CGARate{0}", intervalAdjValue)))
                {
                    tableCapitalGoodsScheduleAdj.Columns.Add(string.Format("CGARate{0}", intervalAdjValue), typeof(decimal));
                }
                if (!tableCapitalGoodsScheduleAdj.Columns.Contains(string.Format("CGAAmount{0}", intervalAdjValue)))
                {
                    tableCapitalGoodsScheduleAdj.Columns.Add(string.Format("CGAAmount{0}", intervalAdjValue), typeof(decimal));
                }
                if (!tableCapitalGoodsScheduleAdj.Columns.Contains(string.Format("CGARateCalcContent{0}", intervalAdjValue)))
                {
                    tableCapitalGoodsScheduleAdj.Columns.Add(string.Format("CGARateCalcContent{0}", intervalAdjValue), typeof(string));
                }
                if (!tableCapitalGoodsScheduleAdj.Columns.Contains(string.Format("CGAAmountCalcContent{0}", intervalAdjValue)))
                {
                    tableCapitalGoodsScheduleAdj.Columns.Add(string.Format("CGAAmountCalcContent{0}", intervalAdjValue), typeof(string));
                }

            }

            // The inherited table names are how every other method reaches these two tables.
            tableCapitalGoodsSchedule.TableName = MasterTableName;
            tableCapitalGoodsScheduleAdj.TableName = DetailTableName;
            myDSGSTCapitalGoodsSchedule.Tables.Add(tableCapitalGoodsSchedule);
            myDSGSTCapitalGoodsSchedule.Tables.Add(tableCapitalGoodsScheduleAdj);

            //**Generate Relation
            DataRelation rel = new DataRelation(RelationName, new DataColumn[] {myDSGSTCapitalGoodsSchedule.Tables[MasterTableName].Columns["DocKey"]
                , myDSGSTCapitalGoodsSchedule.Tables[MasterTableName].Columns["Interval"] }
                , new DataColumn[] {myDSGSTCapitalGoodsSchedule.Tables[DetailTableName].Columns["DocKey"]
                , myDSGSTCapitalGoodsSchedule.Tables[DetailTableName].Columns["Interval"]}, true);
            // The relation links each detail row to its master by DocKey and Interval. With
            // constraints on, that pair must be unique in the master and present for every detail
            // row. It is added after all rows exist, and every detail row was written in an
            // interval that also got a master row.
            myDSGSTCapitalGoodsSchedule.Relations.Add(rel);
        }

        /// <summary>
        /// Overlays stored values onto the rebuilt schedule: the latest GSTSeq per asset and
        /// interval, stored tax, rate and claim per line, stored CGA figures per source interval,
        /// and the journal links of master rows. It then sums the line figures into each master
        /// row, and does nothing when no schedule was built.
        /// </summary>
        private void GetGSTCapitalGoodsScheduleValue(DBSetting dbSetting, params string[] capitalCode)
        {
            if (myDSGSTCapitalGoodsSchedule == null) return;

            DataTable tableCapitalGoodsSchedule = myDSGSTCapitalGoodsSchedule.Tables[MasterTableName];
            DataTable tableCapitalGoodsScheduleDtl = myDSGSTCapitalGoodsSchedule.Tables[DetailTableName];

            DataTable tableCapitalGoodsScheduleLoad = new DataTable();
            DataTable tableCapitalGoodsScheduleDtlLoad = new DataTable();
            DataTable tableCapitalGoodsScheduleAdjLoad = new DataTable();
            if (capitalCode.Length == 0)
            {
                // The first query takes only summary rows (DtlKey -1) and their highest GSTSeq for
                // each asset and interval. The others read the full stored lines, with the journal
                // DocNo looked up by JEAdjDocKey, and the stored adjustments.
                dbSetting.LoadDataTable(tableCapitalGoodsScheduleLoad, "Select DocKey, Interval, Max(GSTSeq) AS GSTSeq From GSTCapitalGoodsSchedule Where DocKey IN (SELECT DocKey FROM GSTCapitalGoods) AND DtlKey = -1 Group By DocKey, Interval", false);
                dbSetting.LoadDataTable(tableCapitalGoodsScheduleDtlLoad, "Select *, (Select DocNo From JE Where JE.DocKey=JEAdjDocKey) AS JEAdjDocNo From GSTCapitalGoodsSchedule Where DocKey IN (SELECT DocKey FROM GSTCapitalGoods)", true);
                dbSetting.LoadDataTable(tableCapitalGoodsScheduleAdjLoad, "Select * From GSTCapitalGoodsScheduleAdj Where DocKey IN (SELECT DocKey FROM GSTCapitalGoods)", true);
            }
            else
            {
                string capitalCodeList = StringHelper.ToList2String(capitalCode);
                dbSetting.LoadDataTable(tableCapitalGoodsScheduleLoad, "Select DocKey, Interval, Max(GSTSeq) AS GSTSeq From GSTCapitalGoodsSchedule Where DocKey IN (SELECT DocKey FROM GSTCapitalGoods Where CapitalCode IN (SELECT * FROM List2(?))) AND DtlKey = -1 Group By DocKey, Interval", false, capitalCodeList);
                dbSetting.LoadDataTable(tableCapitalGoodsScheduleDtlLoad, "Select *, (Select DocNo From JE Where JE.DocKey=JEAdjDocKey) AS JEAdjDocNo From GSTCapitalGoodsSchedule Where DocKey IN (SELECT DocKey FROM GSTCapitalGoods Where CapitalCode IN (SELECT * FROM List2(?)))", true, capitalCodeList);
                dbSetting.LoadDataTable(tableCapitalGoodsScheduleAdjLoad, "Select * From GSTCapitalGoodsScheduleAdj Where DocKey IN (SELECT DocKey FROM GSTCapitalGoods Where CapitalCode IN (SELECT * FROM List2(?)))", true, capitalCodeList);
            }

            // Keyed on DocKey and Interval, so the max-sequence row can be found for any line or
            // summary of that interval.
            tableCapitalGoodsScheduleLoad.PrimaryKey = new DataColumn[] { tableCapitalGoodsScheduleLoad.Columns["DocKey"], tableCapitalGoodsScheduleLoad.Columns["Interval"] };

            foreach (DataRow drDtl in tableCapitalGoodsScheduleDtl.Rows)
            {
                int IntervalAdj = Convert.ToInt32(drDtl["IntervalAdj"]);
                object[] keys = new object[] { drDtl["DocKey"], drDtl["Interval"] };
                // Every line of an interval takes the interval's latest stored sequence; with none
                // stored, it keeps -1.
                DataRow drLoad = tableCapitalGoodsScheduleLoad.Rows.Find(keys);
                if (drLoad != null)
                {
                    drDtl["GSTSeq"] = drLoad["GSTSeq"];
                }
                 
                //Copy Value From Load Table To Detail Table
                object[] dtlKeys = new object[] { drDtl["DocKey"], drDtl["DtlKey"], drDtl["GSTSeq"], drDtl["Interval"] };
                object[] dtlAdjKeys = new object[] { drDtl["DocKey"], drDtl["DtlKey"], drDtl["GSTSeq"], drDtl["Interval"], drDtl["IntervalAdj"] };

                // Find needs the two loaded tables to carry primary keys that match these value
                // lists in this order: DocKey, DtlKey, GSTSeq, Interval, and then IntervalAdj.
                DataRow drLoadDtl = tableCapitalGoodsScheduleDtlLoad.Rows.Find(dtlKeys);
                DataRow drLoadDtlAdj = tableCapitalGoodsScheduleAdjLoad.Rows.Find(dtlAdjKeys);
                // A stored line replaces the generated RETax and also fills in the rate and claim,
                // so saved figures take precedence over recalculated ones.
                if (drLoadDtl != null)
                {
                    drDtl["RETax"] = drLoadDtl["RETax"];
                    drDtl["IRRate"] = drLoadDtl["IRRate"];
                    drDtl["RETaxClaim"] = drLoadDtl["RETaxClaim"];
                    drDtl["IRRateCalcContent"] = drLoadDtl["IRRateCalcContent"];
                }

                // Only rows with a source interval carry adjustment figures. They go into the
                // column set numbered by that interval, which exists because the interval is in
                // myIntervalAdjList.
                if (IntervalAdj > 0 && drLoadDtlAdj != null)
                {

                    drDtl[string.Format("CGARate{0}", IntervalAdj)] = drLoadDtlAdj["CGARate"];
                    drDtl[string.Format("CGAAmount{0}", IntervalAdj)] = drLoadDtlAdj["CGAAmount"];
                    drDtl[string.Format("CGARateCalcContent{0}", IntervalAdj)] = drLoadDtlAdj["CGARateCalcContent"];
                    drDtl[string.Format("CGAAmountCalcContent{0}", IntervalAdj)] = drLoadDtlAdj["CGAAmountCalcContent"];
                }
            }

            // Second pass: builds each master row's figures from its own lines, which the first
            // pass has already filled.
            foreach (DataRow drIntvAdj in tableCapitalGoodsSchedule.Rows)
            {
                long docKey = Convert.ToInt64(drIntvAdj["DocKey"]);
                int interval = Convert.ToInt32(drIntvAdj["Interval"]);
                bool hasLastRETax = false;
                bool hasLastRETaxClaim = false;
                bool hasAdjusment = false;
                decimal LastTotalRETax = 0;
                decimal LastTotalRETaxClaim = 0;
                decimal LastIRRate = 0;
                decimal LastTotalCGAAmount = 0;


                object[] keys = new object[] { drIntvAdj["DocKey"], drIntvAdj["Interval"] };
                DataRow drLoad = tableCapitalGoodsScheduleLoad.Rows.Find(keys);
                if (drLoad != null)
                {
                    drIntvAdj["GSTSeq"] = drLoad["GSTSeq"];
                }

                // The master row's stored counterpart is looked up with DtlKey -1 and the sequence
                // just set, to bring back its journal DocKey and number.
                object[] dtlKeys = new object[] { drIntvAdj["DocKey"], drIntvAdj["DtlKey"], drIntvAdj["GSTSeq"], drIntvAdj["Interval"] };
                DataRow drLoadJE = tableCapitalGoodsScheduleDtlLoad.Rows.Find(dtlKeys);
                if (drLoadJE != null)
                {
                    drIntvAdj["JEAdjDocKey"] = drLoadJE["JEAdjDocKey"];
                    drIntvAdj["JEAdjDocNo"] = drLoadJE["JEAdjDocNo"];
                }
                foreach (DataRow drDetailAdj in tableCapitalGoodsScheduleDtl.AsEnumerable().Where(x => x.Field<long>("DocKey") == docKey && Convert.ToInt32(x.Field<object>("Interval")) == interval).ToList())
                {
                    int typeValue = (int)drDetailAdj["TypeValue"];
                    int intervalAdj = Convert.ToInt32(drDetailAdj["IntervalAdj"]);

                    //**Generate CGAAmount
                    if (intervalAdj > 0)
                    {
                        // Adjustment amounts are added into the master column for the same source
                        // interval and into one overall total. DBNull amounts are skipped and do
                        // not count as an adjustment.
                        object CGAAmount = drDetailAdj[string.Format("CGAAmount{0}", intervalAdj)];
                        if (CGAAmount != DBNull.Value)
                        {
                            decimal decCGAAmount = Convert.ToDecimal(CGAAmount);
                            hasAdjusment = true;
                            drIntvAdj[string.Format("CGAAmount{0}", intervalAdj)] = Convert.ToDecimal(drIntvAdj[string.Format("CGAAmount{0}", intervalAdj)]) + decCGAAmount;
                            LastTotalCGAAmount += decCGAAmount;
                        }
                    }
                    //**Cal ACT
                    if (typeValue == 0)
                    {
                        // Only Incurred rows feed the tax and claim totals; Continuous, Disposal
                        // and Lost rows add CGA amounts only.
                        LastTotalRETax += Convert.ToDecimal(drDetailAdj["RETax"]);
                        LastTotalRETaxClaim += Convert.ToDecimal(drDetailAdj["RETaxClaim"]);
                        hasLastRETax = true;
                        if (hasLastRETaxClaim == false)
                        {
                            hasLastRETaxClaim = drDetailAdj["RETaxClaim"] != DBNull.Value;
                        }
                    }
                }
                if (LastTotalRETax != decimal.Zero)
                {
                    // The IR rate is claim over tax as a percentage, guarded against zero tax.
                    // Example: tax 2000 and claim 1500 give 75. Tax 3 and claim 2 give 66.666…,
                    // stored below as 66.67 after rounding away from zero.
                    LastIRRate = (LastTotalRETaxClaim / LastTotalRETax) * 100;
                }
             
                string percentageContent = GenerateBasePercentageContent(LastTotalRETax, LastTotalRETaxClaim, LastIRRate);

                // The master keeps its previous figures unless there is at least one Incurred
                // line. Rate and claim are set only when some Incurred line has a stored claim.
                if (hasLastRETax)
                {
                    drIntvAdj["RETax"] = LastTotalRETax;
                    if (hasLastRETaxClaim)
                    {
                        drIntvAdj["RETaxClaim"] = LastTotalRETaxClaim;
                        drIntvAdj["IRRate"] = Math.Round(LastIRRate, 2, MidpointRounding.AwayFromZero);
                        drIntvAdj["IRRateCalcContent"] = percentageContent;
                    }
                }
                if (hasAdjusment)
                {
                    drIntvAdj["TotalCGAAmount"] = LastTotalCGAAmount;
                }
            }

        }

        /// <summary>
        /// Writes the in-memory changes back. Master and line rows go to GSTCapitalGoodsSchedule,
        /// and CGA figures go to GSTCapitalGoodsScheduleAdj. A master with no journal link, or a
        /// line with no IR rate, whose GSTSeq is still -1 is removed from storage instead of
        /// written. Audit entries, both saves and the commit share one transaction, and afterwards
        /// the live set is tidied and accepted.
        /// </summary>
        protected override void SaveGSTCapitalGoodsScheduleTable()
        {
            DBSetting dbSetting = myDBSetting.StartTransaction();

            // GetChanges returns null when nothing is pending; the transaction is then ended
            // without any write.
            DataSet dschangesGSTCapitalGoodsSchedule = myDSGSTCapitalGoodsSchedule.GetChanges();
            if (dschangesGSTCapitalGoodsSchedule == null)
            {
                dbSetting.EndTransaction();
                return;
            }

            // These are the tables of the GetChanges copy, not the live ones. The live rows are
            // reached again through the saved keys after the transaction.
            DataTable tableCapitalGoodsSchedule = dschangesGSTCapitalGoodsSchedule.Tables[MasterTableName];
            DataTable tableCapitalGoodsScheduleDtl = dschangesGSTCapitalGoodsSchedule.Tables[DetailTableName];

            // Keys of rows removed from storage, in the live tables' own key layout (three values
            // for masters, four for lines). They let the live values be cleared once the
            // transaction is over.
            List<object[]> removeJEAdjDocKeyList = new List<object[]>();
            List<object[]> removeIRRateKeyList = new List<object[]>();

            try
            {
                DataTable tableCapitalGoodsScheduleLoad = new DataTable();
                DataTable tableCapitalGoodsScheduleDtlLoad = new DataTable();
                // Every stored row is loaded, so rows can be matched by key and then saved back as
                // whole tables. Find needs these tables keyed on DocKey, DtlKey, GSTSeq and
                // Interval, plus IntervalAdj for adjustments.
                dbSetting.LoadDataTable(tableCapitalGoodsScheduleLoad, "Select * From GSTCapitalGoodsSchedule", true);
                dbSetting.LoadDataTable(tableCapitalGoodsScheduleDtlLoad, "Select * From GSTCapitalGoodsScheduleAdj", true);

                foreach (DataRow drMaster in tableCapitalGoodsSchedule.Rows)
                {
                    // key matches the live table's primary key; keyLoad adds GSTSeq to match the
                    // stored row.
                    object[] key = new object[] { drMaster["DocKey"], drMaster["DtlKey"], drMaster["Interval"] };
                    object[] keyLoad = new object[] { drMaster["DocKey"], drMaster["DtlKey"], drMaster["GSTSeq"], drMaster["Interval"] };

                    DataRow drLoad = tableCapitalGoodsScheduleLoad.Rows.Find(keyLoad);
                    

                    // A summary with no journal link and no stored sequence has nothing worth
                    // storing, so its stored row is deleted. Otherwise the row is inserted, or its
                    // dates and journal link are updated.
                    if (drMaster["JEAdjDocKey"] == DBNull.Value && Convert.ToInt32(drMaster["GSTSeq"]) == -1)
                    {
                        if (drLoad != null)
                        {
                            drLoad.Delete();
                        }
                        removeJEAdjDocKeyList.Add(key);

                    }
                    else
                    {
                        if (drLoad == null)
                        {
                            DataRow dr2 = tableCapitalGoodsScheduleLoad.NewRow();
                            dr2["DocKey"] = drMaster["DocKey"];
                            dr2["DtlKey"] = drMaster["DtlKey"];
                            dr2["GSTSeq"] = drMaster["GSTSeq"];
                            dr2["Interval"] = drMaster["Interval"];
                            dr2["FromDate"] = drMaster["FromDate"];
                            dr2["ToDate"] = drMaster["ToDate"];
                            dr2["JEAdjDocKey"] = drMaster["JEAdjDocKey"];
                            tableCapitalGoodsScheduleLoad.Rows.Add(dr2);

                        }
                        else
                        {
                            drLoad["FromDate"] = drMaster["FromDate"];
                            drLoad["ToDate"] = drMaster["ToDate"];
                            drLoad["JEAdjDocKey"] = drMaster["JEAdjDocKey"];
                        }
                    }

                }
                #region "GSTCapitalGoodsScheduleAdj Schedule Detail"
                // Lines follow the same rule, keyed on IRRate: a line with no rate and GSTSeq -1
                // loses both its stored schedule row and its stored adjustment row.
                foreach (DataRow drDetail in tableCapitalGoodsScheduleDtl.Rows)
                {

                    int IntervalAdj = Convert.ToInt32(drDetail["IntervalAdj"]);
                    object[] key = new object[] { drDetail["DocKey"], drDetail["DtlKey"], drDetail["Interval"], drDetail["IntervalAdj"] };
                    object[] keyLoad = new object[] { drDetail["DocKey"], drDetail["DtlKey"], drDetail["GSTSeq"], drDetail["Interval"] };
                    object[] dtlKeyAdjLoad = new object[] { drDetail["DocKey"], drDetail["DtlKey"], drDetail["GSTSeq"], drDetail["Interval"], drDetail["IntervalAdj"] };

                    DataRow drLoadJE = tableCapitalGoodsScheduleLoad.Rows.Find(keyLoad);
                    DataRow drLoadDtlAdj = tableCapitalGoodsScheduleDtlLoad.Rows.Find(dtlKeyAdjLoad);

                    if (drDetail["IRRate"] == DBNull.Value && Convert.ToInt32(drDetail["GSTSeq"]) == -1)
                    {
                        if (drLoadJE != null)
                        {
                            drLoadJE.Delete();
                        }

                        if (drLoadDtlAdj != null)
                        {
                            drLoadDtlAdj.Delete();
                        }

                        removeIRRateKeyList.Add(key);
                    }
                    else
                    {
                        // Otherwise the line's schedule row is inserted or updated with its dates,
                        // tax, rate, claim, journal and calc text.
                        if (drLoadJE == null)
                        {
                            DataRow dr2 = tableCapitalGoodsScheduleLoad.NewRow();
                            dr2["DocKey"] = drDetail["DocKey"];
                            dr2["DtlKey"] = drDetail["DtlKey"];
                            dr2["GSTSeq"] = drDetail["GSTSeq"];
                            dr2["Interval"] = drDetail["Interval"];
                            dr2["FromDate"] = drDetail["FromDate"];
                            dr2["ToDate"] = drDetail["ToDate"];
                            dr2["RETax"] = drDetail["RETax"];

                            dr2["IRRate"] = drDetail["IRRate"];
                            dr2["RETaxClaim"] = drDetail["RETaxClaim"];
                            dr2["JEAdjDocKey"] = drDetail["JEAdjDocKey"];
                            dr2["IRRateCalcContent"] = drDetail["IRRateCalcContent"];
                            tableCapitalGoodsScheduleLoad.Rows.Add(dr2);
                        }
                        else
                        {
                            drLoadJE["FromDate"] = drDetail["FromDate"];
                            drLoadJE["ToDate"] = drDetail["ToDate"];
                            drLoadJE["RETax"] = drDetail["RETax"];
                            drLoadJE["IRRate"] = drDetail["IRRate"];
                            drLoadJE["RETaxClaim"] = drDetail["RETaxClaim"];
                            drLoadJE["JEAdjDocKey"] = drDetail["JEAdjDocKey"];
                            drLoadJE["IRRateCalcContent"] = drDetail["IRRateCalcContent"];
                        }

                        //*Save Capital Goods Adjust
                        if (IntervalAdj > 0)
                        {
                            // The adjustment for the line's source interval is read from the
                            // columns suffixed with IntervalAdj and stored under plain names. This
                            // is the reverse of the mapping in GetGSTCapitalGoodsScheduleValue.
                            if (drLoadDtlAdj == null)
                            {
                                DataRow dr2 = tableCapitalGoodsScheduleDtlLoad.NewRow();
                                dr2["DocKey"] = drDetail["DocKey"];
                                dr2["DtlKey"] = drDetail["DtlKey"];
                                dr2["GSTSeq"] = drDetail["GSTSeq"];
                                dr2["Interval"] = drDetail["Interval"];
                                dr2["IntervalAdj"] = drDetail["IntervalAdj"];

                                dr2["CGARate"] = drDetail[string.Format("CGARate{0}", IntervalAdj)];
                                dr2["CGAAmount"] = drDetail[string.Format("CGAAmount{0}", IntervalAdj)];
                                dr2["CGARateCalcContent"] = drDetail[string.Format("CGARateCalcContent{0}", IntervalAdj)];
                                dr2["CGAAmountCalcContent"] = drDetail[string.Format("CGAAmountCalcContent{0}", IntervalAdj)];

                                
                                tableCapitalGoodsScheduleDtlLoad.Rows.Add(dr2);
                            }
                            else
                            {
                                drLoadDtlAdj["CGARate"] = drDetail[string.Format("CGARate{0}", IntervalAdj)];
                                drLoadDtlAdj["CGAAmount"] = drDetail[string.Format("CGAAmount{0}", IntervalAdj)];
                                drLoadDtlAdj["CGARateCalcContent"] = drDetail[string.Format("CGARateCalcContent{0}", IntervalAdj)];
                                drLoadDtlAdj["CGAAmountCalcContent"] = drDetail[string.Format("CGAAmountCalcContent{0}", IntervalAdj)];
                            }
                        }
                    }
                }
                #endregion


                //Audit Trail
                List<DataRow> listAdded = tableCapitalGoodsSchedule.AsEnumerable()
                    .OrderBy(x => x.Field<long>("DocKey"))
                    .ThenBy(x => x.Field<int>("Interval"))
                    .ToList();

                // Headers are read through myDBSetting, not the transaction's dbSetting, only to
                // turn a DocKey into its CapitalCode for the audit title. Rows.Find by DocKey
                // needs a key on that column.
                DataTable tableGSTCapitalGoods = new DataTable();
                myDBSetting.LoadDataTable(tableGSTCapitalGoods, "SELECT * FROM GSTCapitalGoods", true);

                // One audit entry per changed master row, in DocKey then Interval order. Each
                // holds the master row's text followed by its lines' text.
                foreach(DataRow rowGSTCapitalGoodsSchedule in listAdded)
                {
                    string capitalCode = string.Empty;
                    StringBuilder auditTrailBuilder = new StringBuilder();
                    if(rowGSTCapitalGoodsSchedule.RowState == DataRowState.Added || rowGSTCapitalGoodsSchedule.RowState == DataRowState.Modified)
                    {
                        long docKey = Convert.ToInt64(rowGSTCapitalGoodsSchedule["DocKey"]);
                        long dtlKey = Convert.ToInt64(rowGSTCapitalGoodsSchedule["DtlKey"]);
                        int gstSeq = Convert.ToInt32(rowGSTCapitalGoodsSchedule["GSTSeq"]);
                        int interval = Convert.ToInt32(rowGSTCapitalGoodsSchedule["Interval"]);
                        
                        DataRow drGSTCapitalGoods = tableGSTCapitalGoods.Rows.Find(docKey);
                        if (drGSTCapitalGoods != null)
                        {
                            capitalCode = drGSTCapitalGoods["CapitalCode"].ToString();
                        }

                        // Lines of the same asset and interval that were added or modified,
                        // ordered by TypeValue then Seq; unchanged lines are left out.
                        List<DataRow> gstProcessorScheduleDetailRowList = tableCapitalGoodsScheduleDtl.AsEnumerable()
                            .Where(x =>
                            {
                                if (x.RowState == DataRowState.Added || x.RowState == DataRowState.Modified)
                                {
                                    if (x.Field<long>("DocKey") == docKey && x.Field<int>("Interval") == interval)
                                    {
                                        return true;
                                    }
                                }
                                return false;
                            }).OrderBy(x => x.Field<int>("TypeValue")).ThenBy(x => x.Field<int>("Seq")).ToList();

                        auditTrailBuilder.AppendLine(GenerateAuditTrailEventMessage(rowGSTCapitalGoodsSchedule));
                        foreach (DataRow gstProcessorScheduleDetailRow in gstProcessorScheduleDetailRowList)
                        {
                            auditTrailBuilder.AppendLine(GenerateAuditTrailEventMessage(gstProcessorScheduleDetailRow));
                        }

                        // Added rows log a Create entry and modified ones a Modify entry. Each is
                        // titled with the capital code, which stays empty if the header was not
                        // found.
                        if (rowGSTCapitalGoodsSchedule.RowState == DataRowState.Added)
                        {
                            AuditTrail.Log(dbSetting, string.Empty, 0, AuditTrail.EventType.Create, 
                                Localizer.GetString(GSTCapitalGoodsScheduleStringId.NewGSTCapitalGoodsScheduleAuditTrail, capitalCode), 
                                auditTrailBuilder.ToString());
                        }
                        else
                        {
                            AuditTrail.Log(dbSetting, string.Empty, 0, AuditTrail.EventType.Modify, 
                                Localizer.GetString(GSTCapitalGoodsScheduleStringId.EditGSTCapitalGoodsScheduleAuditTrail, capitalCode), 
                                auditTrailBuilder.ToString());
                        }
                    }
                    else if (rowGSTCapitalGoodsSchedule.RowState == DataRowState.Deleted)
                    {
                        // A deleted row only exposes its Original version, so its keys and its
                        // matching deleted lines are read from that version.
                        long docKey = Convert.ToInt64(rowGSTCapitalGoodsSchedule["DocKey", DataRowVersion.Original]);
                        long dtlKey = Convert.ToInt64(rowGSTCapitalGoodsSchedule["DtlKey", DataRowVersion.Original]);
                        int gstSeq = Convert.ToInt32(rowGSTCapitalGoodsSchedule["GSTSeq", DataRowVersion.Original]);
                        int interval = Convert.ToInt32(rowGSTCapitalGoodsSchedule["Interval", DataRowVersion.Original]);

                        DataRow drCapitalGoods = tableGSTCapitalGoods.Rows.Find(docKey);
                        if (drCapitalGoods != null)
                        {
                            capitalCode = drCapitalGoods["CapitalCode"].ToString();
                        }

                        List<DataRow> gstProcessorScheduleDetailRowList = tableCapitalGoodsScheduleDtl.AsEnumerable()
                            .Where(x => x.RowState == DataRowState.Deleted && x.Field<long>("DocKey", DataRowVersion.Original) == docKey && x.Field<int>("Interval", DataRowVersion.Original) == interval)
                            .OrderBy(x => x.Field<int>("TypeValue", DataRowVersion.Original)).ThenBy(x => x.Field<int>("Seq", DataRowVersion.Original))
                            .ToList();

                        auditTrailBuilder.AppendLine(GenerateAuditTrailEventMessage(rowGSTCapitalGoodsSchedule));
                        foreach (DataRow gstProcessorScheduleDetailRow in gstProcessorScheduleDetailRowList)
                        {
                            auditTrailBuilder.AppendLine(GenerateAuditTrailEventMessage(gstProcessorScheduleDetailRow));
                        }

                        AuditTrail.Log(dbSetting, string.Empty, 0, AuditTrail.EventType.Delete, 
                            Localizer.GetString(GSTCapitalGoodsScheduleStringId.DeleteGSTCapitalGoodsScheduleAuditTrail, capitalCode),
                            auditTrailBuilder.ToString());
                    }
                }
                //Audit Trail

                dbSetting.SimpleSaveDataTable(tableCapitalGoodsScheduleLoad, "Select * From GSTCapitalGoodsSchedule");
                dbSetting.SimpleSaveDataTable(tableCapitalGoodsScheduleDtlLoad, "Select * From GSTCapitalGoodsScheduleAdj");
                
                // Both stored tables are written by the two SimpleSaveDataTable calls, after all
                // audit entries, and committed together.
                dbSetting.Commit();
            }
            catch (SqlException sqlEx)
            {
                DataError.HandleSqlException(sqlEx);
            }
            finally
            {
                dbSetting.EndTransaction();
            }

            // After the transaction, rows whose stored counterpart was removed have their journal
            // fields blanked in the live master table, found by its three-part key.
            foreach (object[] keyInfo in removeJEAdjDocKeyList)
            {
                DataRow drRestore = myDSGSTCapitalGoodsSchedule.Tables[MasterTableName].Rows.Find(keyInfo);
                drRestore["JEAdjDocKey"] = DBNull.Value;
                drRestore["JEAdjDocNo"] = DBNull.Value;
            }

            // Live lines found by their four-part key lose rate, claim and calc text. They also
            // lose every CGA column set listed in myIntervalAdjList, not only the set for their
            // own source interval.
            foreach (object[] keyInfo in removeIRRateKeyList)
            {
                DataRow drRestore = myDSGSTCapitalGoodsSchedule.Tables[DetailTableName].Rows.Find(keyInfo);
                drRestore["IRRate"] = DBNull.Value;
                drRestore["RETaxClaim"] = DBNull.Value;
                drRestore["IRRateCalcContent"] = DBNull.Value;

                foreach (int intervalAdjValue in myIntervalAdjList)
                {
                    drRestore[string.Format("CGARate{0}", intervalAdjValue)] = DBNull.Value;
                    drRestore[string.Format("CGAAmount{0}", intervalAdjValue)] = DBNull.Value;
                    drRestore[string.Format("CGARateCalcContent{0}", intervalAdjValue)] = DBNull.Value;
                    drRestore[string.Format("CGAAmountCalcContent{0}", intervalAdjValue)] = DBNull.Value;

                }

            }
            // Accepting makes the live set match the stored state, so neither these clears nor the
            // saved rows are written again on the next save.
            myDSGSTCapitalGoodsSchedule.AcceptChanges();
        }

        /// <summary>
        /// Turns one row into the text stored with an audit entry, one line per column except those
        /// whose name contains CalcContent. Added rows list current values and deleted rows their
        /// original values. Modified rows always list FromDate and ToDate as month and year, plus
        /// GSTSeq, Interval and Description. Any other column appears only when changed, as "RETax:
        /// 700 To 650". Rows in any other state give an empty string.
        /// </summary>
        private string GenerateAuditTrailEventMessage(DataRow row)
        {
            StringBuilder builder = new StringBuilder();
            
            if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Modified || row.RowState == DataRowState.Deleted)
            {
                foreach (DataColumn column in row.Table.Columns)
                {
                    if (!column.ColumnName.Contains("CalcContent"))
                    {
                        string name = column.ColumnName;

                        if (row.RowState == DataRowState.Modified)
                        {
                            if (column.ColumnName == "FromDate" || column.ColumnName == "ToDate")
                            {
                                builder.AppendLine(name + ": " + Convert.ToDateTime(row[column]).ToString("MMM yyyy"));
                            }
                            else if (column.ColumnName == "GSTSeq" || column.ColumnName == "Interval" || column.ColumnName == "Description")
                            {
                                builder.AppendLine(name + ": " + row[column]);
                            }
                            else if (!row[column, DataRowVersion.Original].Equals(row[column]))
                            {
                                // Equals compares the boxed values, so a change to or from DBNull
                                // is listed as well.
                                builder.AppendLine(name + ": " + row[column, DataRowVersion.Original] + " To " + row[column]);
                            }
                        }
                        else if (row.RowState == DataRowState.Added)
                        {
                            builder.AppendLine(name + ": " + row[column]);
                        }
                        else if (row.RowState == DataRowState.Deleted)
                        {
                            builder.AppendLine(name + ": " + row[column, DataRowVersion.Original]);
                        }
                    }
                }

            }

            return builder.ToString();
        }
    }




}
