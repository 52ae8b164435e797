/*
 * Totals general-ledger detail rows into home debit and credit sums per journal type and month.
 * Callers get an instance through Create, which picks the SQL subclass and then attaches the
 * database setting that Inquire queries.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.JournalSummary
{
    public class JournalSummary
    {
        /// <summary>
        /// Set by Create after construction, not by either constructor, so an instance made any
        /// other way has no setting for Inquire to use.
        /// </summary>
        protected DBSetting myDBSetting;

        internal JournalSummary()
        {
        }

        public static JournalSummary Create(DBSetting dbSetting)
        {
            JournalSummary jsum = null;
            // Only the SQL server type has an implementation; any other type goes to the setting's
            // not-supported exception.
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                jsum = new JournalSummarySQL();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            jsum.myDBSetting = dbSetting;

            return jsum;
        }

        /// <summary>
        /// The base version returns null; the SQL subclass supplies the real query.
        /// </summary>
        public virtual System.Data.DataTable Inquire()
        {
            return null;
        }

        public class JournalSummarySQL : JournalSummary
        {
            internal JournalSummarySQL()
            {
            }

            public override System.Data.DataTable Inquire()
            {
                // Style 120 formats TransDate as yyyy-mm-dd, so CHAR(7) keeps year and month. The
                // same expression is used for grouping and ordering, so each row is one journal
                // type in one month, sorted by type and then month.
                string sql = "SELECT JournalType, " +
                                    "CONVERT(CHAR(7), TransDate, 120) AS YearMonth, " +
                                    "SUM(HomeDR) AS HomeDR, " +
                                    "SUM(HomeCR) AS HomeCR " +
                              "FROM GLDTL " +
                              "GROUP BY JournalType, CONVERT(CHAR(7), TransDate, 120) " +
                              "ORDER BY JournalType, CONVERT(CHAR(7), TransDate, 120)";

                return myDBSetting.GetDataTable(sql, false);
            }
        }
    }
}
