/*
 * Defines two helpers for financial report formatting. ReportFormat is a record of four strings,
 * set once in its constructor and exposed only through getters. FRCustomText reads and writes two
 * custom texts per ID in the FRCustomText table through the DBSetting given at construction. Its
 * get methods fall back to a caller default when the row, the value or its text is missing. Its
 * set methods update an existing row or insert a new one.
 */
using System;

namespace CYDETOR.TelroNex.GL.FinancialReport.Util
{
    public class ReportFormat
    {
        private string myCode;

        public string Code
        {
            get 
            {
                return myCode; 
            }
        }

        private string myDescription;

        public string Description
        {
            get
            {
                return myDescription;
            }
        }

        private string myColumns;

        public string Columns
        {
            get 
            { 
                return myColumns; 
            }
        }

        private string myAvailable;

        public string Available
        {
            get 
            { 
                return myAvailable; 
            }
        }

        public ReportFormat(string code, string description, string columns, string available)
        {
            myCode = code;
            myDescription = description;
            myColumns = columns;
            myAvailable = available;
        }
    }

    /*
     FRCustomText contains custom header text for Balance Sheet, P&L and GM
     */
    public class FRCustomText
    {
        private CYDETOR.Data.DBSetting myDBSetting;

        public FRCustomText(CYDETOR.Data.DBSetting dbSetting)
        {
            // Rejecting null here lets each later method use myDBSetting without its own check.
            if ((object)dbSetting == null)
                throw new ArgumentNullException("setting");

            myDBSetting = dbSetting;
        }

        public string GetText1(string id, string defaultText)
        {
            if (id == null)
                throw new ArgumentNullException("id");

            object obj = myDBSetting.ExecuteScalar("SELECT Text1 FROM FRCustomText WHERE ID=?", new object[] { id });
            // A missing row, a NULL column and a zero-length text all yield defaultText; any other
            // stored value is returned through ToString.
            if (obj == null || obj == System.DBNull.Value || obj.ToString().Length == 0)
                return defaultText;

            return obj.ToString();
        }

        public string GetText2(string id, string defaultText)
        {
            if (id == null)
                throw new ArgumentNullException("id");

            // Same lookup and fallback as GetText1 but on the Text2 column, so the two texts of
            // one ID are read independently.
            object obj = myDBSetting.ExecuteScalar("SELECT Text2 FROM FRCustomText WHERE ID=?", new object[] { id });
            if (obj == null || obj == System.DBNull.Value || obj.ToString().Length == 0)
                return defaultText;

            return obj.ToString();
        }

        public void SetText1(string id, string text)
        {
            if (id == null)
                throw new ArgumentNullException("id");

            // A null text becomes DBNull so the parameter still carries a value; GetText1 then
            // reads that column back as defaultText.
            object obj = System.DBNull.Value;
            if (text != null)
                obj = text;

            // The IF EXISTS branch keeps one row per ID: an existing row has only Text1 changed,
            // leaving Text2 intact, while a new row gets just ID and Text1.
            myDBSetting.ExecuteNonQuery(
                "IF EXISTS(SELECT * FROM FRCustomText WHERE ID=@id) " +
                "UPDATE FRCustomText SET Text1=@text WHERE ID=@id " +
                "ELSE " +
                "INSERT INTO FRCustomText (ID, Text1) VALUES (@id, @text)",
                new object[]
                {
                    new System.Data.SqlClient.SqlParameter("@id", (object)id),
                    new System.Data.SqlClient.SqlParameter("@text", obj)
                });
        }

        public void SetText2(string id, string text)
        {
            if (id == null)
                throw new ArgumentNullException("id");

            object obj = System.DBNull.Value;
            if (text != null)
                obj = text;

            // Mirrors SetText1 for Text2; a newly inserted row leaves its Text1 unset.
            myDBSetting.ExecuteNonQuery(
                "IF EXISTS(SELECT * FROM FRCustomText WHERE ID=@id) " +
                "UPDATE FRCustomText SET Text2=@text WHERE ID=@id " +
                "ELSE " +
                "INSERT INTO FRCustomText (ID, Text2) VALUES (@id, @text)",
                new object[]
                {
                    new System.Data.SqlClient.SqlParameter("@id", (object)id),
                    new System.Data.SqlClient.SqlParameter("@text", obj)
                });
        }
    }
}
