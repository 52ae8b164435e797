/*
 * Runs the SQL Server queries behind the GL helper. It finds a payment method row, checks whether
 * an account has detail lines, opening lines or nonzero OBalance or PBalance amounts, and clears
 * an account's OBalance and PBalance rows. Each check is one scalar query on the shared
 * myDBSetting. The removal runs both deletes inside a transaction of its own.
 */
using System;
using System.Data;
using CYDETOR.Data;

using SqlData = System.Data.SqlClient;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.GL
{
    public class GLHelperSQL : GLHelper
    {
        public override DataRow GetPaymentMethodRow(string paymentMethod)
        {
            DataRow row = myDBSetting.GetFirstDataRow(
                LoadPaymentMethodDataSQL,
                new SqlData.SqlParameter("@PaymentMethod", (object)paymentMethod) );

            return row;
        }

        public override bool IsAccountHasTransactions(string accNo)
        {
            // The scalar is cast straight to int, so this depends on COUNT(*) coming back as a
            // boxed int. This query binds a positional ? parameter, while the balance checks below
            // use named ones.
            int count = (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM GLDTL WHERE AccNo=?", accNo);
            return count > 0;
        }

        public override bool IsAccountHasOpeningTransactions(string accNo)
        {
            int count = (int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM OBDTL WHERE AccNo=?", accNo);
            return count > 0;
        }

        public override bool HasValueInOBalance(string accNo)
        {
            // Only rows with at least one nonzero amount are counted, so an account whose OBalance
            // rows are all zero returns false.
            int count = Convert.ToInt32( myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM OBalance WHERE (DR<>0 or CR<>0 or HomeDR<>0 or HomeCR<>0) AND AccNo=@AccNo",
                new SqlData.SqlParameter("@AccNo", (object)accNo)) );
            return count > 0;
        }

        public override bool HasValueInPBalance(string accNo)
        {
            int count = Convert.ToInt32( myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM PBalance WHERE (DR<>0 or CR<>0 or HomeDR<>0 or HomeCR<>0) AND AccNo=@AccNo",
                new SqlData.SqlParameter("@AccNo", (object)accNo)) );
            return count > 0;
        }

        public override void RemoveOBalanceAndPBalance(string accNo)
        {
            // Both deletes run on the same transaction setting, and Commit is reached only after
            // both of them succeed.
            using (DBSetting newDBSetting = myDBSetting.StartTransaction())
            {
                newDBSetting.ExecuteNonQuery("DELETE FROM OBalance WHERE AccNo=@AccNo", new SqlData.SqlParameter("@AccNo", (object)accNo));
                newDBSetting.ExecuteNonQuery("DELETE FROM PBalance WHERE AccNo=@AccNo", new SqlData.SqlParameter("@AccNo", (object)accNo));

                newDBSetting.Commit();
            }
        }
    }
}
