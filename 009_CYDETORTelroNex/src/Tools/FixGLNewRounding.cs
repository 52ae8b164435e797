/*
 * Brings cash book rows in line with the current currency rounding. Every CB master gets ExTax and
 * LocalExTax copied from its Tax and LocalTax, and then each CBDTL row's LocalTax is recomputed
 * from its master's rate.
 */
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Tools
{
	public class FixGLNewRounding
	{
		public FixGLNewRounding()
		{
		}

        public static void FixCashBook(DBSetting dbSetting)
        {
            //CashBook
            dbSetting.ExecuteNonQuery("UPDATE CB SET ExTax=Tax, LocalExTax=LocalTax");
            DataTable dt = dbSetting.GetDataTable("SELECT A.DtlKey, A.Tax, B.CurrencyRate FROM CBDTL A, CB B WHERE A.DocKey=B.DocKey", false);
            // One UPDATE command is built once and reused, with only its two parameter values
            // changing per row: a Tax of 12 at CurrencyRate 4 is stored as RoundCurrency(48).
            System.Data.SqlClient.SqlCommand cmd = dbSetting.CreateCommand("UPDATE CBDTL SET LocalTax=@LocalTax WHERE DtlKey=@DtlKey");
            System.Data.SqlClient.SqlParameter pDtlKey = new System.Data.SqlClient.SqlParameter("@DtlKey", System.Data.SqlDbType.BigInt);
            System.Data.SqlClient.SqlParameter pLocalTax = new System.Data.SqlClient.SqlParameter("@LocalTax", System.Data.SqlDbType.Decimal);
            cmd.Parameters.Add(pDtlKey);
            cmd.Parameters.Add(pLocalTax);
            foreach (DataRow row in dt.Rows)
            {
                decimal localTax = ((BaseDecimalSetting)DecimalSetting.GetOrCreate(dbSetting)).RoundCurrency(Convert.ToDecimal(row["Tax"])*Convert.ToDecimal(row["CurrencyRate"]));
                pDtlKey.Value = Convert.ToInt64(row["DtlKey"]);
                pLocalTax.Value = localTax;
                cmd.ExecuteNonQuery();
            }
        }
	}
}
