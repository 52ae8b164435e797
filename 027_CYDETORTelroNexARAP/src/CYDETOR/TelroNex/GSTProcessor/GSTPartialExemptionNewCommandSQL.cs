using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GSTProcessor
{
    /// <summary>
    /// The SQL Server form of GSTPartialExemptionCommand (the one Create makes). It was missing
    /// from the tree; written from its base: it loads and saves the GSTPartialExemption rows that
    /// overlap a period range, keyed by FromDate, ToDate and GSTSeq as the base finds them. The other
    /// queries keep the base's defaults (nothing processed before, no tax year list).
    /// </summary>
    public class GSTPartialExemptionNewCommandSQL : GSTPartialExemptionCommand
    {
        private const string SelectSql = "SELECT * FROM GSTPartialExemption";

        protected override void LoadGSTPartialExemptionTable(Period StartPeriod, Period EndPeriod)
        {
            myDtblGSTPartialExemption = myDBSetting.GetDataTable(SelectSql + " WHERE FromDate <= ? AND ToDate >= ? ORDER BY FromDate, GSTSeq",
                true, EndPeriod.EndDate, StartPeriod.StartDate);
            myDtblGSTPartialExemption.PrimaryKey = new DataColumn[] { myDtblGSTPartialExemption.Columns["FromDate"],
                myDtblGSTPartialExemption.Columns["ToDate"], myDtblGSTPartialExemption.Columns["GSTSeq"] };
        }

        protected override void SaveGSTPartialExemptionTable()
        {
            if (myDtblGSTPartialExemption != null)
                myDBSetting.SimpleSaveDataTable(myDtblGSTPartialExemption, SelectSql);
        }

        public override bool IsPartialExemptionExist()
        {
            return CYDETOR.Data.Convert.ToInt32(myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM GSTPartialExemption")) > 0;
        }

        public override bool IsPartialExemptionExist(DateTime fromDate, DateTime toDate)
        {
            return CYDETOR.Data.Convert.ToInt32(myDBSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM GSTPartialExemption WHERE FromDate <= ? AND ToDate >= ?", toDate, fromDate)) > 0;
        }
    }
}
