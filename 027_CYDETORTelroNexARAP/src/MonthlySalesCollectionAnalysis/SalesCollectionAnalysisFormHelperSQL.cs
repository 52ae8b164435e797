/*
 * SQL Server form helper, which Create returns when the server type is SQL. It only passes the
 * DBSetting to the base constructor, which loads the saved settings.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Report;
using CYDETOR.Localization;
using DevExpress.XtraReports;
using System.Data.SqlClient;

namespace CYDETOR.TelroNex.ARAP.MonthlySalesCollectionAnalysis
{
    public class SalesCollectionAnalysisFormHelperSQL : SalesCollectionAnalysisFormHelper
    {
        internal SalesCollectionAnalysisFormHelperSQL(DBSetting dbSetting)
            : base(dbSetting)
        {
        }

        
    }
}
