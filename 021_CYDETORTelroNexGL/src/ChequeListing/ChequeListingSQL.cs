/*
 * Builds and runs the SQL query behind a cheque listing inquiry. The base Inquire stores the
 * period, the cancelled option and a new dataset in the shared fields before it calls
 * QueryChequeListing, so this override reads them from those fields.
 */
using System.Data.SqlClient;

using CYDETOR.Misc;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.ChequeListing
{
    /// <summary>
    /// This class represents a Cheque Listing using SQL.
    /// </summary>
    public class ChequeListingSQL : ChequeListing
    {
        #region Protected Methods
        /// <summary>
        /// Returns an extra filter on B.Cancelled. For any option other than the two named ones it
        /// returns an empty string, so both cancelled and uncancelled documents are listed.
        /// </summary>
        private string WhereCancelledSql()
        {
            string mySql = "";
            if (CancelledDocumentOption.UnCancelledDocumentOny == myIsPrintCancelled)
            {
                mySql = " AND B.Cancelled = 'F' ";
            }
            else if (CancelledDocumentOption.CancelledDocumentOnly == myIsPrintCancelled)
            {
                mySql = " AND B.Cancelled = 'T' ";
            }
            return mySql;
        }
        /// <summary>
        /// Queries the Cheque Listing from the database.
        /// </summary>
        protected override void QueryChequeListing(bool isIssuedCheque, bool includeCashAccount)
        {
            // Issued cheques come from documents of type PV, and received cheques from documents
            // of type OR.
            string docType = isIssuedCheque ? "PV" : "OR";

            string sql = "SELECT A.*, B.* "
                + "FROM CBPaymentDTL A, CB B, PaymentMethod C "
                + "WHERE B.DocDate>=@FromDate "
                + "AND B.DocDate<=@ToDate "
                + "AND A.DocKey = B.DocKey "
                + "AND A.PaymentMethod = C.PaymentMethod "
                + "AND A.IsRCHQ = 'F' "
                + "AND B.DocType = '" + docType + "' ";

            // When cash accounts are included, payment methods of special account type SCH are
            // kept alongside SBK.
            if (includeCashAccount)
            {
                sql += "AND (C.SpecialAccType IN ('SBK', 'SCH')) ";
            }
            else
            {
                sql += "AND (C.SpecialAccType = 'SBK') ";
            }
            sql += WhereCancelledSql();
            myDBSetting.LoadDataSet(myChequeListing, CHEQUELISTINGTABLENAME, sql, false, new SqlParameter("@FromDate", myFromDate), new SqlParameter("@ToDate", myToDate));
        }        

        #endregion Protected Methods
    }
}
