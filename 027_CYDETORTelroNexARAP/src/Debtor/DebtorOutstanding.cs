/*
 * Computes each debtor's outstanding balance from the accounts-receivable document tables and
 * returns it as a DataTable keyed by AccNo. Callers use the static DebtorOutstanding methods,
 * which build a data-access object through DebtorOutstandingDA.Create for the configured server
 * type and ask it for one list of accounts or for every debtor. Only the SQL2000 server type has
 * an implementation; SqlDebtorOutstandingDA opens a SqlDatabase for each query and then sets AccNo
 * as the result's primary key.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Localization;

using System.Data.SqlClient;

namespace CYDETOR.TelroNex.ARAP.Debtor {
    #region Provider{Type}.cs

    public abstract class DebtorOutstandingDA {
        public abstract DataTable GetOutstanding(string[] accNo);
        public abstract DataTable GetAllOutstanding();

        /// <summary>
        /// Only DBServerType.SQL2000 is accepted; any other server type throws an ArgumentException
        /// with a localized message, so callers get no fallback provider.
        /// </summary>
        public static DebtorOutstandingDA Create(DBSetting dbSetting) {
            if (dbSetting.ServerType == DBServerType.SQL2000) {
                return new SqlDebtorOutstandingDA(dbSetting);
            } else {
                throw new ArgumentException(Localizer.GetString(ARAPStringId.ErrorMsg_InvalidServerType, dbSetting.ServerType));
            }
        }

        protected DebtorOutstandingDA() {
        }
    }

    #endregion Provider.cs

    #region ProviderSql.cs

    internal class SqlDebtorOutstandingDA : DebtorOutstandingDA {
        private DBSetting myDBSetting;

        public SqlDebtorOutstandingDA(DBSetting dbSetting) {
            this.myDBSetting = dbSetting;
        }

        public override DataTable GetOutstanding(string[] accNo) {
            StringBuilder strAccNo = new StringBuilder();

            // Joins the account codes with ", " into one string: {"D1","D2"} becomes "D1, D2", and
            // an empty array gives an empty string. That single string is the value of @AccNo,
            // which goes to the database function List.
            for (int i = 0; i < accNo.Length; ++i) {
                strAccNo.Append(accNo[i]);
                if (i != accNo.Length - 1) {
                    strAccNo.Append(", ");
                }
            }

            // The balance sums non-cancelled invoices and debit notes, subtracts credit notes,
            // payments and contras, and adds refunds. For example, an invoice of 1000, a credit
            // note of 200 and a payment of 300 give 500. The left outer join keeps every requested
            // code, so a code with no documents still gets a row, with a null Outstanding.
            string strSQL = @"
                    SELECT A.Item AS AccNo, B.Outstanding FROM List(@AccNo) A
                    LEFT OUTER JOIN (
                    SELECT DebtorCode AS AccNo, SUM(NetTotal) AS Outstanding FROM
		                            (SELECT DebtorCode, NetTotal FROM ARINVOICE WHERE Cancelled='F'
		                            UNION ALL
                                    SELECT DebtorCode, NetTotal FROM ARDN WHERE Cancelled='F'
		                            UNION ALL
                                    SELECT DebtorCode, -NetTotal FROM ARCN WHERE Cancelled='F'
		                            
                                    UNION ALL
                                    SELECT DebtorCode, -SUM(DebtorPaymentAmt) AS NetTotal 
                                    FROM ARPayment, ARPaymentDTL 
                                    WHERE ARPayment.DocKey=ARPaymentDTL.DocKey AND ISRCHQ='F' AND Cancelled='F'
                                    GROUP BY DebtorCode
		                            UNION ALL
                                    SELECT DebtorCode, SUM(DebtorPaymentAmt) AS NetTotal 
                                    FROM ARRefund, ARRefundDTL 
                                    WHERE ARRefund.DocKey=ARRefundDTL.DocKey AND ISRCHQ='F' AND Cancelled='F' 
                                    GROUP BY DebtorCode
		                            UNION ALL
                                    SELECT DebtorCode, -NetTotal FROM ARAPCONTRA WHERE Cancelled='F') A
                    GROUP BY DebtorCode) B ON A.Item = B.AccNo";

            using (SqlDatabase db = new SqlDatabase(myDBSetting)) {
                DataTable dt = db.ExecuteDataTable(strSQL, false, new SqlParameter("@AccNo", strAccNo.ToString()));
                // If AccNo repeats in the result, for instance when the same code is passed twice,
                // setting the primary key throws. The key lets callers use Rows.Find by account
                // code.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["AccNo"] };

                return dt;
            }
        }

        public override DataTable GetAllOutstanding() {
            // Uses the same balance calculation as GetOutstanding, but it starts from the Debtor
            // table, so every debtor appears and those without documents have a null Outstanding.
            string strSQL = @"
                    SELECT A.AccNo, B.Outstanding 
                    FROM Debtor A
                    LEFT OUTER JOIN (
                    SELECT DebtorCode AS AccNo, SUM(NetTotal) AS Outstanding FROM
		                            (SELECT DebtorCode, NetTotal FROM ARINVOICE WHERE Cancelled='F'
		                            UNION ALL
                                    SELECT DebtorCode, NetTotal FROM ARDN WHERE Cancelled='F'
		                            UNION ALL
                                    SELECT DebtorCode, -NetTotal FROM ARCN WHERE Cancelled='F'
		                            
                                    UNION ALL
                                    SELECT DebtorCode, -SUM(DebtorPaymentAmt) AS NetTotal 
                                    FROM ARPayment, ARPaymentDTL 
                                    WHERE ARPayment.DocKey=ARPaymentDTL.DocKey AND ISRCHQ='F' AND Cancelled='F'
                                    GROUP BY DebtorCode
		                            UNION ALL
                                    SELECT DebtorCode, SUM(DebtorPaymentAmt) AS NetTotal 
                                    FROM ARRefund, ARRefundDTL 
                                    WHERE ARRefund.DocKey=ARRefundDTL.DocKey AND ISRCHQ='F' AND Cancelled='F' 
                                    GROUP BY DebtorCode
		                            UNION ALL
                                    SELECT DebtorCode, -NetTotal FROM ARAPCONTRA WHERE Cancelled='F') A
                    GROUP BY DebtorCode) B ON A.AccNo = B.AccNo";

            using (SqlDatabase db = new SqlDatabase(myDBSetting)) {
                DataTable dt = db.ExecuteDataTable(strSQL, false);
                dt.PrimaryKey = new DataColumn[] { dt.Columns["AccNo"] };

                return dt;
            }
        }
    }

    #endregion ProviderSql.cs

    #region BL

    public class DebtorOutstanding {
        public static DataTable GetOutstanding(DBSetting dbSetting) {
            return DebtorOutstandingDA.Create(dbSetting).GetAllOutstanding();
        }

        public static DataTable GetOutstanding(DBSetting dbSetting, string[] accNo) {
            if (accNo == null) {
                throw new ArgumentNullException("accNo");
            }

            return DebtorOutstandingDA.Create(dbSetting).GetOutstanding(accNo);
        }

        /// <summary>
        /// Reads column 1, Outstanding, from the first row of the one-account query. Because of the
        /// left outer join, a row comes back for the requested code even when that debtor has no
        /// documents.
        /// </summary>
        public static decimal GetOutstanding(DBSetting dbSetting, string accNo) {
            if (accNo == null) {
                throw new ArgumentNullException("accNo");
            }
            
            return CYDETOR.Data.Convert.ToDecimal(DebtorOutstandingDA.Create(dbSetting).GetOutstanding(new string[] { accNo }).Rows[0][1]);
        }
    }

    #endregion BL
}
