/*
 * Recomputes stored subtotal, total, tax and payment amounts in a set of AR and AP master and
 * detail tables, so that local-currency figures follow the current currency rounding. FixARAP
 * opens one transaction and passes its DBSetting to every step, so all updates commit together.
 * Fix1 handles the six invoice-style pairs: it first rewrites each detail row's SubTotal and
 * LocalSubTotal, then re-sums each master from its details. Fix2 handles the four payment-style
 * pairs and recomputes only the detail LocalPaymentAmt.
 */
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex.Tax;
using CYDETOR.TelroNex.Settings;
using CYDETOR.Data;


namespace CYDETOR.TelroNex.Tools
{
    public class FixARAPNewRounding
    {
        /// <summary>
        /// Commit runs only after all ten passes finish. A SqlException goes to
        /// DataError.HandleSqlException instead, so nothing is committed, and EndTransaction in the
        /// finally block runs on every path.
        /// </summary>
        internal static void FixARAP(DBSetting dbSetting)
        {
            DBSetting newDBSetting = dbSetting.StartTransaction();
            try
            {
                Fix1(newDBSetting, "ARInvoice", "ARInvoiceDTL");
                Fix1(newDBSetting, "ARDN", "ARDNDTL");
                Fix1(newDBSetting, "ARCN", "ARCNDTL");
                Fix1(newDBSetting, "APInvoice", "APInvoiceDTL");
                Fix1(newDBSetting, "APDN", "APDNDTL");
                Fix1(newDBSetting, "APCN", "APCNDTL");
                Fix2(newDBSetting, "ARPayment", "ARPaymentDTL");
                Fix2(newDBSetting, "ARRefund", "ARRefundDTL");
                Fix2(newDBSetting, "APPayment", "APPaymentDTL");
                Fix2(newDBSetting, "APRefund", "APRefundDTL");

                newDBSetting.Commit();
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                newDBSetting.EndTransaction();
            }            
        }

        private static void Fix1(DBSetting dbSetting, string master, string detail)
        {
            OldTaxType taxType = OldTaxType.Create(dbSetting);
            // DtlKey, CurrencyRate, Amount, B.Tax, TaxType
            SqlDataAdapter da = new SqlDataAdapter(dbSetting.CreateCommand(
                "SELECT DtlKey, CurrencyRate, Amount, B.Tax, TaxType FROM " + master + " A, " + detail + " B WHERE A.DocKey=B.DocKey"));
            DataTable table = new DataTable();
            da.Fill(table);
            foreach (DataRow row in table.Rows)
            {
                // Columns come back in SELECT order: row[0] to row[4] are DtlKey, CurrencyRate,
                // Amount, Tax and TaxType. The casts expect non-null bigint and decimal values.
                long dtlKey = (long)row[0];
                string taxCode = row[4].ToString();
                bool inclusiveTax = false;
                if (taxCode.Length > 0)
                {
                    inclusiveTax = taxType.GetInclusive(taxCode);
                }
                // For an inclusive tax code the stored Amount already holds the tax, so the tax is
                // taken off: Amount 106 with Tax 6 gives SubTotal 100. An exclusive or empty code
                // keeps Amount as the subtotal.
                decimal subTotal = inclusiveTax ? ((decimal)row[2] - (decimal)row[3]) : (decimal)row[2];
                // At CurrencyRate 4.5, a subtotal of 100 is stored as RoundCurrency(450).
                decimal localSubTotal = ((BaseDecimalSetting)DecimalSetting.GetOrCreate(dbSetting)).RoundCurrency(subTotal * (decimal)row[1]);

                // Update detail
                SqlCommand cmd = dbSetting.CreateCommand("UPDATE " + detail + " SET SubTotal=@SubTotal, LocalSubTotal=@LocalSubTotal WHERE DtlKey=@DtlKey");
                cmd.Parameters.AddWithValue("@DtlKey", dtlKey);
                cmd.Parameters.AddWithValue("@SubTotal", subTotal);
                cmd.Parameters.AddWithValue("@LocalSubTotal", localSubTotal);
                cmd.ExecuteNonQuery();
            }

            // This master pass starts only after every detail row of the pair has been rewritten.
            SqlDataAdapter da2 = new SqlDataAdapter(dbSetting.CreateCommand(
                "SELECT DocKey, CurrencyRate, Total, LocalTotal, LocalNetTotal FROM " + master));
            table = new DataTable();
            da2.Fill(table);
            foreach (DataRow row in table.Rows)
            {
                // Recalc
                decimal totalAmt = 0;   // Amount
                decimal exTax = 0;    // Tax

                SqlCommand cmdo = dbSetting.CreateCommand("SELECT Amount, Tax, TaxType FROM " + detail + " WHERE DocKey=@DocKey");
                cmdo.Parameters.AddWithValue("@DocKey", (long)row[0]);
                SqlDataReader rdr = cmdo.ExecuteReader();
                // Every detail Amount counts toward Total. Tax counts toward ExTax only when the
                // row has a tax code that is not inclusive.
                while (rdr.Read())
                {
                    totalAmt += (decimal)rdr[0];
                    string taxCode = rdr[2].ToString();
                    if (taxCode.Length > 0 && !taxType.GetInclusive(taxCode))
                    {
                        exTax += (decimal)rdr[1];
                    }
                }
                // The reader is closed before the UPDATE below because SqlClient allows no other
                // command on a connection while a reader is open, unless multiple active result
                // sets are enabled.
                rdr.Close();

                decimal total2 = (decimal)row[2];
                decimal localTotal2 = (decimal)row[3];
                decimal localExTax = ((BaseDecimalSetting)DecimalSetting.GetOrCreate(dbSetting)).RoundCurrency(exTax * (decimal)row[1]);
                // LocalTotal comes from the stored LocalNetTotal, not from totalAmt: LocalNetTotal
                // 1000 with ExTax 10 at rate 4 gives LocalExTax 40 and LocalTotal 960.
                decimal localTotal = (decimal)row[4] - localExTax;
                
                // Update
                SqlCommand cmd = dbSetting.CreateCommand("UPDATE " + master + " SET Total=@Total, LocalTotal=@LocalTotal, Total2=@Total2, LocalTotal2=@LocalTotal2, ExTax=@ExTax, LocalExTax=@LocalExTax WHERE DocKey=@DocKey");
                cmd.Parameters.AddWithValue("@DocKey", (long)row[0]);
                cmd.Parameters.AddWithValue("@Total", totalAmt);
                cmd.Parameters.AddWithValue("@LocalTotal", localTotal);
                cmd.Parameters.AddWithValue("@Total2", total2);
                cmd.Parameters.AddWithValue("@LocalTotal2", localTotal2);
                cmd.Parameters.AddWithValue("@ExTax", exTax);
                cmd.Parameters.AddWithValue("@LocalExTax", localExTax);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// Master rows are left unchanged here: a detail with PaymentAmt 200 at ToHomeRate 3.25
        /// gets LocalPaymentAmt RoundCurrency(650).
        /// </summary>
        private static void Fix2(DBSetting dbSetting, string master, string detail)
        {
            SqlDataAdapter da = new SqlDataAdapter(dbSetting.CreateCommand(
                "SELECT DtlKey, ToHomeRate, B.PaymentAmt FROM " + master + " A, " + detail + " B WHERE A.DocKey=B.DocKey"));
            DataTable table = new DataTable();
            da.Fill(table);
            foreach (DataRow row in table.Rows)
            {
                // Update
                SqlCommand cmd = dbSetting.CreateCommand("UPDATE " + detail + " SET LocalPaymentAmt=@LocalPaymentAmt WHERE DtlKey=@DtlKey");
                cmd.Parameters.AddWithValue("@DtlKey", (long)row[0]);
                cmd.Parameters.AddWithValue("@LocalPaymentAmt", ((BaseDecimalSetting)DecimalSetting.GetOrCreate(dbSetting)).RoundCurrency((decimal)row[1]*(decimal)row[2]));
                cmd.ExecuteNonQuery();
            }
        }
    }
}
