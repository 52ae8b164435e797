/*
 * Works out the input tax recovery rate (IRRate) for each capital goods adjustment detail row
 * whose master interval covers the previous GST processor period, and builds an RTF explanation of
 * each rate. The entity holds a Master/Detail dataset from the command and the journal document
 * date. The command is passed this entity for reloading the GST processor tables and for
 * generating the journal. A caller updates the detail rates through
 * UpdateIRRateFromPartialExemption and then persists them through SaveData, which can optionally
 * post a journal first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using CYDETOR.TelroNex.GL.GSTSetting;
using CYDETOR.Application;
using CYDETOR.Localization;
using System.Drawing;

namespace CYDETOR.TelroNex.GSTProcessor
{
    public class GSTCapitalGoodsScheduleEntity
    {
        private GSTCapitalGoodsScheduleCommand myCommand;
        DataSet myDataSet;
        DateTime myJEDocDate;
        /// <summary>
        /// Starts as an empty string and is only changed through the property setter.
        /// </summary>
        string myCapitalGoodsAnnualAdjDocNoFormat = string.Empty;


        public GSTCapitalGoodsScheduleEntity(GSTCapitalGoodsScheduleCommand cmd, DataSet ds, DateTime jeDocDate)
        {
            myCommand = cmd;
            myDataSet = ds;
            myJEDocDate = jeDocDate;
        }

        public GSTCapitalGoodsScheduleCommand Command
        {
            get { return myCommand; }
        }

        public DataSet DataSet
        {
            get { return myDataSet; }
        }

        /// <summary>
        /// The table is looked up by name on every call. It returns null when the dataset has no
        /// table called Master; DetailTable behaves the same way.
        /// </summary>
        public DataTable MasterTable
        {
            get { return myDataSet.Tables["Master"]; }
        }

        public DataTable DetailTable
        {
            get { return myDataSet.Tables["Detail"]; }
        }

        public string CapitalGoodsAnnualAdjDocNoFormat
        {
            get { return myCapitalGoodsAnnualAdjDocNoFormat; }
            set { myCapitalGoodsAnnualAdjDocNoFormat = value; }
        }

        /// <summary>
        /// Starts as an empty table with no columns until a caller assigns another table.
        /// </summary>
        DataTable myGSTProcessorMasterTable = new DataTable();
        public DataTable GSTProcessorMasterTable
        {
            get { return myGSTProcessorMasterTable; }
            set { myGSTProcessorMasterTable = value; }
        }

        DataTable myGSTProcessorDetailTable = new DataTable();
        public DataTable GSTProcessorDetailTable
        {
            get { return myGSTProcessorDetailTable; }
            set { myGSTProcessorDetailTable = value; }
        }

        public DateTime JEDocDate
        {
            get { return myJEDocDate; }
        }

        /// <summary>
        /// The command is given the whole entity, not just its tables.
        /// </summary>
        public void ReloadGSTProcessorTable()
        {
            myCommand.ReloadGSTProcessorTable(this);
        }

        /// <summary>
        /// Writes IRRate and IRRateCalcContent into the matching detail rows. Annual rows take the
        /// partial exemption rate of their incurred period. Disposal rows get a rate computed from
        /// day counts. All other types share the rate of the previous GST processor period. The
        /// method does nothing when there is no dataset.
        /// </summary>
        public void UpdateIRRateFromPartialExemption()
        {
            if (myDataSet == null) return;

            Period prevGSTProcessorPeriod = myCommand.PrevGSTProcessorPeriod;
            GSTPartialExemptionCommand partialExemptioncommand = myCommand.GSTPartialExemptionCommand;

            RichTextBox txtPartial = new RichTextBox();
            
            decimal IRRate = 0m;
            string IRRateCalcContent = string.Empty;
            // The previous period is passed as both the start and the end of the range.
            DataTable partialExemptionDataTable = partialExemptioncommand.LoadData(prevGSTProcessorPeriod, prevGSTProcessorPeriod, true);
            DataRow latestPartialExemption = null;
            // A single row is used as it is. With several rows, the first one of type Overall
            // wins. With none, the default rate stays 0 and its explanation stays empty.
            if (partialExemptionDataTable.Rows.Count == 1)
            {
                latestPartialExemption = partialExemptionDataTable.Rows[0];
            }
            else
            {
                foreach (DataRow row in partialExemptionDataTable.Rows)
                {
                    if (row["Type"].ToString() == PartialExemptionType.Overall.ToString())
                    {
                        latestPartialExemption = row;
                        break;
                    }
                }
            }
            if (latestPartialExemption != null)
            {
                IRRate = CYDETOR.Data.Convert.ToDecimal(latestPartialExemption["IRRate"]);

                // The RichTextBox is used only to put RTF together. Each SelectedRtf or
                // SelectedText assignment inserts at the caret, so the de minimis text, a
                // separator line and the rate text follow one another. The Rtf property then
                // returns the combined document.
                txtPartial = new RichTextBox();
                txtPartial.SelectedRtf = latestPartialExemption["IsDeMinimisCalcContent"].ToString();
                txtPartial.SelectionFont = new Font("Arial", 10);
                txtPartial.SelectedText = "\n\n" + "========================================================================================================" + "\n\n";
                txtPartial.SelectedRtf = latestPartialExemption["IRRateCalcContent"].ToString();

                IRRateCalcContent = txtPartial.Rtf;
            }

            // A master row is kept when the period of its FromDate is at or before the previous
            // period and the period of its ToDate is at or after it. In other words, its interval
            // spans that period.
            var list = from x in MasterTable.AsEnumerable()
                       where new Period(x.Field<DateTime>("FromDate")).PeriodNo <= prevGSTProcessorPeriod.PeriodNo &&
                                new Period(x.Field<DateTime>("ToDate")).PeriodNo >= prevGSTProcessorPeriod.PeriodNo
                       select new { DocKey = x.Field<Int64>("DocKey"), Interval = x.Field<Int32>("Interval") };


            // Anonymous types compare by value, so Distinct collapses master rows that share the
            // same DocKey and Interval pair.
            foreach (var master in list.Distinct().ToList())
            {
                Int64 docKey = master.DocKey;
                int interval = master.Interval;
                var detailList = from x in DetailTable.AsEnumerable()
                                 where x.Field<Int64>("DocKey") == docKey &&
                                       CYDETOR.Data.Convert.ToInt32(x.Field<Object>("Interval")) == interval
                                 select x;
                // The matching rows are copied into a list before the loop writes to them.
                foreach (DataRow detailRow in detailList.ToList())
                {
                    // This is a direct unbox, so TypeValue must hold an Int32; DBNull or any other
                    // type throws InvalidCastException.
                    int typeValue = (int)detailRow["TypeValue"];
                    int intervalAdj = CYDETOR.Data.Convert.ToInt32(detailRow["IntervalAdj"]);
                    DateTime fromDate = CYDETOR.Data.Convert.ToDateTime(detailRow["FromDate"]);
                    DateTime toDate = CYDETOR.Data.Convert.ToDateTime(detailRow["ToDate"]);
                    DateTime disposalDate = CYDETOR.Data.Convert.ToDateTime(detailRow["DisposalDate"]);
                    
                    // Annual rows look up partial exemption by the period of the incurred date,
                    // not the previous processor period.
                    Period period = new Period(CYDETOR.Data.Convert.ToDateTime(detailRow["IncurredDate"]));
                    decimal nirr = 0m;
                    string nirrCalcContent = string.Empty;

                    // This repeats the same single-row-or-Overall selection for the incurred
                    // period. A row with no match gets a rate of 0 and empty content.
                    if (typeValue == (int)GSTCapitalGoodsScheduleType.Annual)
                    {
                        partialExemptionDataTable = partialExemptioncommand.LoadData(period, period, true);
                        latestPartialExemption = null;
                        if (partialExemptionDataTable.Rows.Count == 1)
                        {
                            latestPartialExemption = partialExemptionDataTable.Rows[0];
                        }
                        else
                        {
                            foreach (DataRow row in partialExemptionDataTable.Rows)
                            {
                                if (row["Type"].ToString() == PartialExemptionType.Overall.ToString())
                                {
                                    latestPartialExemption = row;
                                    break;
                                }
                            }
                        }
                        if (latestPartialExemption != null)
                        {
                            nirr = CYDETOR.Data.Convert.ToDecimal(latestPartialExemption["IRRate"]);

                            txtPartial = new RichTextBox();
                            txtPartial.SelectedRtf = latestPartialExemption["IsDeMinimisCalcContent"].ToString();
                            txtPartial.SelectionFont = new Font("Arial", 10);
                            txtPartial.SelectedText = "\n\n" + "========================================================================================================" + "\n\n";
                            txtPartial.SelectedRtf = latestPartialExemption["IRRateCalcContent"].ToString();

                            nirrCalcContent = txtPartial.Rtf;
                        }
                        detailRow["IRRate"] = nirr;
                        detailRow["IRRateCalcContent"] = nirrCalcContent;

                    }
                    else if (typeValue == (int)GSTCapitalGoodsScheduleType.OnDisposal ||
                             typeValue == (int)GSTCapitalGoodsScheduleType.BeforeDisposalAndInterval)
                    {
                        GSTPartialExemptionEntity entity = null;
                        decimal irr = 0m, nIrr;

                        //Total Number of Before Disposal Days
                        int beforeDisposalDays = disposalDate.Subtract(fromDate).Days;

                        //Total Number of On or After Disposal Days
                        int afterDisposalDays = toDate.Subtract(disposalDate).Days + 1;

                        // Total Number of Interval Days
                        int intervalDays = beforeDisposalDays + afterDisposalDays;
                        // The sum equals the inclusive day count from fromDate to toDate, so it is
                        // zero only when toDate is the day before fromDate. In that case 365 is
                        // used instead, so the division below never divides by zero.
                        if (intervalDays == 0)
                        {
                            intervalDays = 365;
                        }

                        // Disposal on or before fromDate leaves no days before disposal. In that
                        // case no partial exemption is computed and entity stays null.
                        if (beforeDisposalDays <= 0)
                        {
                            irr = 0m;
                        }
                        else
                        {
                            // The rate covers fromDate up to the day before disposal, because the
                            // disposal day itself is counted among the after-disposal days.
                            entity = myCommand.CalcDisposalPartialExemptionEntity(fromDate, disposalDate.AddDays(-1));
                            irr = (decimal)entity.IRRate;
                        }

                        if (typeValue == (int)GSTCapitalGoodsScheduleType.OnDisposal)
                        {
                            // Days before disposal count at the IRR, and days from disposal onward
                            // count at 100%. For example, with 100 days before at an IRR of 80 and
                            // 265 days after, the result is ((100 × 80 / 100) + 265) / 365 × 100 =
                            // 345 / 365 × 100, or about 94.52.
                            nIrr = ((((decimal)beforeDisposalDays * irr) / 100m) + (afterDisposalDays * 100m / 100m)) / (decimal)intervalDays * 100;
                        }
                        else
                        {
                            // BeforeDisposalAndInterval
                            nIrr = irr;
                        }

                        // With no entity, the explanation holds only the heading and the formula,
                        // without the partial exemption texts.
                        txtPartial = new RichTextBox();

                        if (entity != null)
                        {
                            txtPartial.SelectedRtf = entity.IsDeMinimisCalcContent;
                            txtPartial.SelectionFont = new Font("Arial", 10);
                            txtPartial.SelectedText = "\n\n" + "========================================================================================================" + "\n\n";

                            txtPartial.SelectedRtf = entity.IRRateCalcContent;
                            txtPartial.SelectionFont = new Font("Arial", 10);
                            txtPartial.SelectedText = "\n\n" + "========================================================================================================" + "\n\n";
                        }

                        // The type name in the heading comes from Localizer. The formula lines are
                        // fixed English text. The numbers use the current culture's n0 and n2
                        // formats.
                        string txt1 = string.Format("New Residual Input Tax Recovery Rate for {0} (IRR)", Localizer.GetString((GSTCapitalGoodsScheduleType)typeValue));
                        string txt2 = "1. Calculate New Residual Input Tax Recovery Rate";
                        string txt3 = string.Empty;
                        if (typeValue == (int)GSTCapitalGoodsScheduleType.OnDisposal)
                        {
                            txt3 = string.Format("NIRR = (((A * IRR) + (B * 100%)) / Y) * 100 (Nearest 2 decimal places)" + "\n\n" +
                                                 "NIRR = New Residual Input Tax Recovery Rate" + "\n" +
                                                 "A = Total Number of Before Disposal Days" + "\n" +
                                                 "IRR = Residual Input Tax Recovery Rate" + "\n" +
                                                 "B = Total Number of On or After Disposal Days" + "\n" +
                                                 "Y = Total Number of Interval Days" + "\n\n" +
                                                 "A = {0}" + "\n" +
                                                 "IRR = {1}%" + "\n" +
                                                 "B = {2}" + "\n" +
                                                 "Y = {3}" + "\n\n" +
                                                 "NIRR = ((({0} * {1}%) + ({2} * 100%)) / {3})  * 100" + "\n" +
                                                 "NIRR = {4}% (Nearest 2 decimal places)",
                                                 beforeDisposalDays.ToString("n0"),
                                                 irr.ToString("n2"),
                                                 afterDisposalDays.ToString("n0"),
                                                 intervalDays.ToString("n0"),
                                                 nIrr.ToString("n2"));
                        }
                        else
                        {
                            // Here NIRR equals IRR, so one placeholder fills both lines.
                            txt3 = string.Format("NIRR = IRR (Nearest 2 decimal places)" + "\n\n" +
                                                 "NIRR = New Residual Input Tax Recovery Rate" + "\n" +
                                                 "IRR = Residual Input Tax Recovery Rate" + "\n\n" +
                                                 "IRR = {0}%" + "\n\n" +
                                                 "NIRR = {0}% (Nearest 2 decimal places)",
                                                 nIrr.ToString("n2"));
                        }

                        // The fonts are applied by setting SelectionFont just before each insert,
                        // giving a bold heading, an underlined step title and a plain body.
                        txtPartial.SelectionFont = new Font("Arial", 16, FontStyle.Bold);
                        txtPartial.SelectedText = txt1;

                        txtPartial.SelectionFont = new Font("Arial", 10, FontStyle.Underline);
                        txtPartial.SelectedText = string.Format("\n\n\n{0}", txt2);

                        txtPartial.SelectionFont = new Font("Arial", 10);
                        txtPartial.SelectedText = string.Format("\n\n{0}", txt3);

                        nirrCalcContent = txtPartial.Rtf;

                        // no days before disposal in this interval: no NIRR is recorded
                        if (typeValue == (int)GSTCapitalGoodsScheduleType.BeforeDisposalAndInterval &&
                            beforeDisposalDays <= 0)
                        {
                            // The explanation built above is discarded in this case.
                            detailRow["IRRate"] = DBNull.Value;
                            detailRow["IRRateCalcContent"] = DBNull.Value;
                        }
                        else
                        {
                            // The stored rate is rounded to two decimals with midpoints away from
                            // zero, so 94.525 becomes 94.53.
                            detailRow["IRRate"] = Math.Round(nIrr, 2, MidpointRounding.AwayFromZero);
                            detailRow["IRRateCalcContent"] = nirrCalcContent;
                        }

                    }
                    else
                    {
                        // These values are the ones picked for the previous GST processor period
                        // before the loop, or 0 and an empty string if no row was picked.
                        detailRow["IRRate"] = IRRate;
                        detailRow["IRRateCalcContent"] = IRRateCalcContent;
                    }
                }
            }
        }

        /// <summary>
        /// Visits the same rows as UpdateIRRateFromPartialExemption and writes each row's IRRate
        /// back onto itself, without changing its value.
        /// </summary>
        public void RefreshIRRate()
        {
            Period prevGSTProcessorPeriod = myCommand.PrevGSTProcessorPeriod;
            var list = from x in MasterTable.AsEnumerable()
                       where new Period(x.Field<DateTime>("FromDate")).PeriodNo <= prevGSTProcessorPeriod.PeriodNo &&
                                new Period(x.Field<DateTime>("ToDate")).PeriodNo >= prevGSTProcessorPeriod.PeriodNo
                       select new { DocKey = x.Field<Int64>("DocKey"), Interval = x.Field<Int32>("Interval") };

            foreach (var master in list.Distinct().ToList())
            {
                Int64 docKey = master.DocKey;
                int interval = master.Interval;
                var detailList = from x in DetailTable.AsEnumerable()
                                 where x.Field<Int64>("DocKey") == docKey &&
                                       CYDETOR.Data.Convert.ToInt32(x.Field<Object>("Interval")) == interval
                                 select x;
                foreach (DataRow detailRow in detailList.ToList())
                {
                    detailRow["IRRate"] = detailRow["IRRate"];
                }
            }
        }

        /// <summary>
        /// When postJournal is true, the journal is generated before the data is saved. After a
        /// successful save, the GST processor tables are reloaded through the command.
        /// </summary>
        public void SaveData(bool postJournal)
        {
            try
            {
                if (postJournal)
                {
                    myCommand.GenerateJEForGSTCapitalGoodsSchedule(this);
                }

                myCommand.SaveData();
                
                myCommand.ReloadGSTProcessorTable(this);
            }
            catch (AppException ex)
            {
                // An AppException is rethrown as an AppException, and every other exception
                // becomes a plain Exception. Only the original message is carried into the
                // localized text.
                throw new AppException(Localizer.GetString(GSTCapitalGoodsScheduleStringId.ErrorMessage_GSTCapitalGoodsSchedule, ex.Message));
            }
            catch (Exception ex)
            {
                throw new Exception(Localizer.GetString(GSTCapitalGoodsScheduleStringId.ErrorMessage_GSTCapitalGoodsSchedule, ex.Message));
            }
        }
    }
}
