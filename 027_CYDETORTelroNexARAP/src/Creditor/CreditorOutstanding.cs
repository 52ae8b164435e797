using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using CYDETOR;
using CYDETOR.Data;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    #region Member Function


    public class CreditorOutstanding
    {
        /// <summary>
        /// Gives the outstanding amount for every creditor, one row each.
        /// </summary>
        public static DataTable GetOutstanding(DBSetting dbSetting)
        {
            return CreditorOutstandingDA.Create(dbSetting).GetAllOutstanding();
        }

        /// <summary>
        /// Get outstanding bill based on list of Creditor Account number.
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <param name="accNo"></param>
        /// <returns></returns>
        public static DataTable GetOutstanding(DBSetting dbSetting, string[] accNo)
        {
            // Only the array itself is checked here. Its elements are not checked.
            if (accNo == null) throw new ArgumentNullException("accNo");
            return CreditorOutstandingDA.Create(dbSetting).GetOutstanding(accNo);
        }

        /// <summary>
        /// Get outstanding bill based on Creditor Account number.
        /// </summary>
        /// <param name="dbSetting"></param>
        /// <param name="accNo"></param>
        /// <returns></returns>
        public static decimal GetOutstanding(DBSetting dbSetting, string accNo)
        {
            if (accNo == null) throw new ArgumentNullException("accNo");

            // Column 1 is Outstanding. An account with no documents comes back as null, and how
            // that converts is left to Convert.ToDecimal.
            return CYDETOR.Data.Convert.ToDecimal(CreditorOutstandingDA.Create(dbSetting).GetOutstanding(new string[] { accNo }).Rows[0][1]);
        }
    }

    #endregion
}
