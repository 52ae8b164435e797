/*
 * Computes creditors' outstanding balances in SQL by netting uncancelled payables documents,
 * behind a factory that picks an implementation from the server type. Callers obtain an instance
 * through Create, which keeps the DBSetting and opens a fresh SqlDatabase for each query. Both
 * queries return a table with AccNo and Outstanding columns, keyed on AccNo: one for requested
 * account numbers, the other for every Creditor row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using System.Text;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    #region CreditorOutstandingDA

    /// <summary>
    /// CreditorOutstandingDA provide methods for various purpose.
    /// </summary>
    public abstract class CreditorOutstandingDA
    {
        public abstract DataTable GetOutstanding(string[] accNo);
        public abstract DataTable GetAllOutstanding();

        /// <summary>
        /// Only DBServerType.SQL is handled; any other server type raises ArgumentException.
        /// </summary>
        public static CreditorOutstandingDA Create(DBSetting dbSetting)
        {
            if (dbSetting.ServerType == DBServerType.SQL)
                return new SqlCreditorOutstandingDA(dbSetting);
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");
        }
    }

    #endregion

    #region Sql Implementation

    /// <summary>
    /// SQL Implementation of CreditorOutstandingDA.
    /// </summary>
    internal class SqlCreditorOutstandingDA : CreditorOutstandingDA
    {
        private DBSetting myDBSetting;

        public SqlCreditorOutstandingDA(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
        }

        /// <summary>
        /// accNo must not be null, since its Length is read without a check.
        /// </summary>
        public override DataTable GetOutstanding(string[] accNo)
        {
            StringBuilder accNoList = new StringBuilder();
            string sql;

            // Joins the account numbers into one comma-separated string, e.g. {"A1", "B2"} becomes
            // "A1, B2"; an empty array yields an empty string.
            for (int i = 0; i < accNo.Length; i++)
            {
                accNoList.Append(accNo[i]);
                if(i != accNo.Length - 1)
                    accNoList.Append(", ");
            }
            
            // Balance is invoices plus debit notes plus refunds, minus credit notes, payments and
            // contras, counting only rows with Cancelled='F' (and ISRCHQ='F' for payments and
            // refunds). Payments and refunds are first summed per creditor from their detail rows.
            // The LEFT OUTER JOIN keeps requested accounts that have no documents, with a null
            // Outstanding. For example, invoice 500, credit note 100 and payment 300 give 100.
            sql = "SELECT A.Item AS AccNo, B.Outstanding "
                + "FROM List(@AccNo) A LEFT OUTER JOIN "
                + "(SELECT CreditorCode AS AccNo, SUM(NetTotal) AS Outstanding FROM "
                + "(SELECT CreditorCode, NetTotal FROM APINVOICE WHERE Cancelled='F' "
                + "UNION ALL "
                + "SELECT CreditorCode, NetTotal FROM APDN WHERE Cancelled='F' "
                + "UNION ALL "
                + "SELECT CreditorCode, -NetTotal FROM APCN WHERE Cancelled='F' "
                + "UNION ALL "
                + "SELECT CreditorCode, -SUM(CreditorPaymentAmt) AS NetTotal FROM APPayment, APPaymentDTL "
                + "WHERE APPayment.DocKey=APPaymentDTL.DocKey AND ISRCHQ='F' AND Cancelled='F' " 
                + "GROUP BY CreditorCode " 
                + "UNION ALL "
                + "SELECT CreditorCode, SUM(CreditorPaymentAmt) AS NetTotal FROM APRefund, APRefundDTL "
                + "WHERE APRefund.DocKey=APRefundDTL.DocKey AND ISRCHQ='F' AND Cancelled='F'  "
                + "GROUP BY CreditorCode "
                + "UNION ALL "
                + "SELECT CreditorCode, -NetTotal FROM ARAPCONTRA WHERE Cancelled='F') A "
                + "GROUP BY CreditorCode) B "
                + "ON A.Item = B.AccNo";

            using (SqlDatabase db = new SqlDatabase(myDBSetting))
            {
                // The whole list is sent as the single @AccNo parameter to List, whose Item column
                // supplies the returned account numbers.
                DataTable dt = db.ExecuteDataTable(sql, false, new SqlParameter("@AccNo", accNoList.ToString()));
                // Keying on AccNo lets callers look rows up with Rows.Find; duplicate or null
                // AccNo values in the result would make this assignment throw.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["AccNo"] };
                return dt;
            }
        }

        public override DataTable GetAllOutstanding()
        {
            // Same netting as GetOutstanding, but driven from the Creditor table, so every
            // creditor appears, with a null Outstanding when it has no matching documents.
            string sql = "SELECT A.AccNo, B.Outstanding "
                + "FROM "
                + "Creditor A LEFT OUTER JOIN "
                + "(SELECT CreditorCode AS AccNo, SUM(NetTotal) AS Outstanding FROM "
                + "(SELECT CreditorCode, NetTotal FROM APINVOICE WHERE Cancelled='F' "
                + "UNION ALL "
                + "SELECT CreditorCode, NetTotal FROM APDN WHERE Cancelled='F' "
                + "UNION ALL "
                + "SELECT CreditorCode, -NetTotal FROM APCN WHERE Cancelled='F' "               
                + "UNION ALL "
                + "SELECT CreditorCode, -SUM(CreditorPaymentAmt) AS NetTotal FROM APPayment, APPaymentDTL "
                + "WHERE APPayment.DocKey=APPaymentDTL.DocKey AND ISRCHQ='F' AND Cancelled='F' " 
                + "GROUP BY CreditorCode " 
                + "UNION ALL "
                + "SELECT CreditorCode, SUM(CreditorPaymentAmt) AS NetTotal FROM APRefund, APRefundDTL WHERE APRefund.DocKey=APRefundDTL.DocKey AND ISRCHQ='F' AND Cancelled='F' GROUP BY CreditorCode "
                + "UNION ALL "
                + "SELECT CreditorCode, -NetTotal FROM ARAPCONTRA WHERE Cancelled='F') A "
                + "GROUP BY CreditorCode) B "
                + "ON A.AccNo = B.AccNo";

            using (SqlDatabase db = new SqlDatabase(myDBSetting))
            {
                DataTable dt = db.ExecuteDataTable(sql, false);
                // Keyed on AccNo like GetOutstanding so both results can be looked up the same
                // way.
                dt.PrimaryKey = new DataColumn[] { dt.Columns["AccNo"] };
                return dt;
            }
        }
    }

    #endregion
}
