/*
 * Provides the SQL Server subclass that Create returns, adding nothing beyond the base
 * constructor.
 */
namespace CYDETOR.TelroNex.ARAP.MonthlyPurchasePaymentAnalysis
{
    using CYDETOR.Data;
    using System.Runtime.CompilerServices;

    public class PurchasePaymentAnalysisFormHelperSQL : PurchasePaymentAnalysisFormHelper
    {
        internal PurchasePaymentAnalysisFormHelperSQL(DBSetting dbSetting) : base(dbSetting)
        {
        }
    }
}
