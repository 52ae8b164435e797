/*
 * Binds the Adjustment command to the shared table window with New and Delete shown. Loading calls
 * QueryAdjustment and returns AdjustmentTable. New adds a detail row through the command. Save
 * first asks CheckColumn for a failing row, then calls SaveAdjustment.
 */
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.CashFlowForecast
{
    /// <summary>The forecast's manual adjustments (Adjustment): section, description, start date, frequency, amount.</summary>
    public class FormAdjustment : FormCashFlowForecastTable
    {
        private readonly Adjustment myAdjustment;

        public FormAdjustment(DBSetting dbSetting) : base(dbSetting, "Cash Flow Forecast Adjustment", true)
        {
            myAdjustment = Adjustment.Create(dbSetting);
        }

        protected override DataTable LoadTable()
        {
            myAdjustment.QueryAdjustment();
            return myAdjustment.AdjustmentTable;
        }

        protected override void SaveTable()
        {
            myAdjustment.SaveAdjustment();
        }

        protected override void AddRow()
        {
            myAdjustment.AddNewDetail();
        }

        protected override bool FindInvalidRow(out int row, out string column)
        {
            // CheckColumn's result is negated. When it returns false, the base treats row and
            // column as the failing cell and refuses to save.
            return !myAdjustment.CheckColumn(out row, out column);
        }

        protected override void SetupColumns()
        {
            // Section and Frequency get lookup editors from the command's builders. DocKey is
            // locked.
            SetLookup("Section", Adjustment.SectionLookupEditBuilder);
            SetLookup("Frequency", Adjustment.FrequencyLookupEditBuilder);
            SetReadOnly("DocKey");
        }
    }
}
