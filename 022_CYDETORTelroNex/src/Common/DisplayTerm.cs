/*
 * Loads every display term and its terms string once, when the object is created, into an
 * in-memory table keyed on the display term, and answers all lookups from that table. GetTerms
 * throws DisplayTermNotFoundException for an unknown name; due date, day count and CreditTerm are
 * all built from that terms string. Terms added to the database after Create are not seen by an
 * existing instance.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Document;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.Common
{
    public class DisplayTerm
    {
        protected DBSetting myDBSetting;
        protected DataTable myDisplayTermTable;

        internal DisplayTerm()
        {
            myDisplayTermTable = new DataTable();
        }

        /// <summary>
        /// myDBSetting must be set before Load runs, because Load reads its connection string.
        /// </summary>
        public static DisplayTerm Create(DBSetting dbSetting)
        {
            DisplayTerm displayTerm;

            if (dbSetting.ServerType == DBServerType.SQL)
                displayTerm = new DisplayTermSQL();
            else
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");

            displayTerm.myDBSetting = dbSetting;
            displayTerm.Load();

            return displayTerm;
        }

        protected virtual void Load()
        {
        }

        /// <summary>
        /// Rows.Find needs the primary key that Load sets on the table.
        /// </summary>
        public bool IsDisplayTermExists(string displayTerm)
        {
            return myDisplayTermTable.Rows.Find(displayTerm) != null;
        }

        public string GetTerms(string displayTerm)
        {
            DataRow row = myDisplayTermTable.Rows.Find(displayTerm);
            if (row != null)
                return row["Terms"].ToString();

            throw new DisplayTermNotFoundException(displayTerm);
        }

        /// <summary>
        /// Throws DisplayTermNotFoundException, through GetTerms, when the display term is unknown.
        /// </summary>
        public DateTime GetDueDate(string displayTerm, DateTime invoiceDate)
        {
            CreditTerm term = new CreditTerm(this.GetTerms(displayTerm));
            return term.GetDueDate(invoiceDate);
        }

        public int GetDays(string displayTerm)
        {
            CreditTerm term = new CreditTerm(this.GetTerms(displayTerm));
            return term.Days;
        }

        public CreditTerm GetCreditTerm(string displayTerm)
        {
            return new CreditTerm(this.GetTerms(displayTerm));
        }
    }

    public class DisplayTermSQL : DisplayTerm
    {
        internal DisplayTermSQL()
        {
        }

        /// <summary>
        /// The key is set only if the fill did not already supply one; without it every Rows.Find
        /// call would throw. SQL errors are passed to the shared handler and then rethrown, and the
        /// connection is closed in every case.
        /// </summary>
        protected override void Load()
        {
            System.Data.SqlClient.SqlConnection myConnection =
                                                    new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
            try
            {
                myConnection.Open();
                System.Data.SqlClient.SqlCommand myCommand =
                                                    new System.Data.SqlClient.SqlCommand("SELECT DisplayTerm, Terms FROM Terms", myConnection);
                System.Data.SqlClient.SqlDataAdapter myDataAdapter = new System.Data.SqlClient.SqlDataAdapter(myCommand);
                myDataAdapter.Fill(myDisplayTermTable);

                if (myDisplayTermTable.PrimaryKey.Length == 0)
                    myDisplayTermTable.PrimaryKey = new DataColumn[] { myDisplayTermTable.Columns["DisplayTerm"] };
            }
            catch (System.Data.SqlClient.SqlException e)
            {
                CYDETOR.Data.DataError.HandleSqlException(e);
                throw e;
            }
            finally
            {
                myConnection.Close();
                myConnection.Dispose();
            }
        }
    }

    /// <summary>
    /// The message is a localized text that includes the missing term.
    /// </summary>
    [Serializable]
    public class DisplayTermNotFoundException : AppException
    {
        public DisplayTermNotFoundException(string term)
            : base(Localizer.GetString(DisplayTermStringId.CreditTermNotFound, term))
        {
        }
    }
}
