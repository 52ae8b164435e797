/*
 * Builds lists for consolidated reports by merging one table across every account book listed in
 * ConsolidateProfile. LoadTable takes the columns and primary key from the first setting. It reads
 * each book's rows from that book's live database or from the second setting filtered by book key,
 * and keeps the first row seen for each key. Project and department lists add a leading null entry
 * and padded display text.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;

using CYDETOR.Data;
using CYDETOR.TelroNex.Consolidate;

namespace CYDETOR.TelroNex.ConsolidateFR
{
    internal class SqlDataHelper: DataHelper
    {
        private DBSetting myDBSetting;
        private DBSetting myDBSetting2;

        public SqlDataHelper(DBSetting dbSetting, DBSetting dbSetting2)
        {
            myDBSetting = dbSetting;
            myDBSetting2 = dbSetting2;
        }

        /// <summary>
        /// sql shapes the empty result table. sql2 runs against a book's live database, and sql3
        /// runs against the second setting with the book key as its ? parameter. Rows.Find needs
        /// the schema table to have a primary key, and each source row must hold every column of
        /// that table.
        /// </summary>
        private DataTable LoadTable(string sql, string sql2, string sql3)
        {
            DataTable accountBookKeys;
            DataTable dt;
            Consolidate.ConsolidateProfile profile;
            DataTable allData;

            accountBookKeys = myDBSetting2.GetDataTable("SELECT AccountBookKey FROM ConsolidateProfile", false);

            dt = myDBSetting.GetSchema(sql);

            foreach (DataRow row in accountBookKeys.Rows)
            {
                // The unboxing cast needs AccountBookKey to come back as a 64-bit integer.
                profile = new Consolidate.ConsolidateProfile(myDBSetting2, (long)row[0]);
                if (profile.UseLiveDB)
                {
                    allData = profile.LiveDBSetting.GetDataTable(sql2, true);
                }
                else
                {
                    allData = myDBSetting2.GetDataTable(sql3, true, row[0]);
                }

                foreach (DataRow allRow in allData.Rows)
                {
                    ArrayList keyValues = new ArrayList();

                    for (int i = 0; i < dt.PrimaryKey.Length; i++)
                    {
                        keyValues.Add(allRow[dt.PrimaryKey[i].ColumnName]);
                    }
                    object[] keyValuesArray = keyValues.ToArray();

                    // A key already added from an earlier book is skipped, so the first book read
                    // wins when keys repeat.
                    if (dt.Rows.Find(keyValuesArray) == null)
                    {
                        DataRow newRow = dt.NewRow();
                        foreach (DataColumn column in dt.Columns)
                        {
                            newRow[column] = allRow[column.ColumnName];
                        }
                        dt.Rows.Add(newRow);
                    }
                }
            }

            // AcceptChanges leaves the merged rows in the Unchanged state.
            dt.AcceptChanges();
            return dt;
        }

        public override DataTable GetProjects()
        {
            DataTable result;
            DataTable dt;
            int maxLength;

            result = new DataTable();
            result.Columns.Add("ProjNo", typeof(string));
            result.Columns.Add("Description", typeof(string));
            // The leading DBNull row, shown as (null), lets a caller pick rows with no project.
            result.Rows.Add(DBNull.Value, "(null)");

            dt = LoadTable("SELECT ProjNo, Description FROM Project", "SELECT ProjNo, Description FROM Project WHERE IsActive='T' ORDER BY ProjNo", "SELECT ProjNo, Description FROM Project WHERE IsActive='T' AND AccountBookKey=? ORDER BY ProjNo");
            maxLength = 0;
            foreach (DataRow row in dt.Rows)
            {
                if (row[0].ToString().Length > maxLength)
                {
                    maxLength = row[0].ToString().Length;
                }
            }
            // Codes are padded to the longest code plus five, so descriptions line up. Codes A1
            // and B100 give a width of 9, so A1 gets 7 spaces and B100 gets 5.
            maxLength += 5;
            foreach (DataRow row in dt.Rows)
            {
                result.Rows.Add(row[0], row[0] + new string(' ', maxLength - row[0].ToString().Length) + row[1]);
            }

            return result;
        }

        public override DataTable GetDepartments()
        {
            DataTable result;
            DataTable dt;
            int maxLength;

            result = new DataTable();
            result.Columns.Add("DeptNo", typeof(string));
            result.Columns.Add("Description", typeof(string));
            // Same DBNull first row and padding as GetProjects.
            result.Rows.Add(DBNull.Value, "(null)");

            dt = LoadTable("SELECT DeptNo, Description FROM Dept", "SELECT DeptNo, Description FROM Dept WHERE IsActive='T' ORDER BY DeptNo", "SELECT DeptNo, Description FROM Dept WHERE IsActive='T' AND AccountBookKey=? ORDER BY DeptNo");
            maxLength = 0;
            foreach (DataRow row in dt.Rows)
            {
                if (row[0].ToString().Length > maxLength)
                {
                    maxLength = row[0].ToString().Length;
                }
            }
            maxLength += 5;
            foreach (DataRow row in dt.Rows)
            {
                result.Rows.Add(row[0], row[0] + new string(' ', maxLength - row[0].ToString().Length) + row[1]);
            }

            return result;
        }

        public override DataTable GetBSAccGroup()
        {
            // The group filter is in sql2 and sql3, while the schema query reads all groups.
            // GetPLAccGroup uses the opposite NOT IN filter on the same two codes.
            return LoadTable("SELECT * FROM AccGroup", "SELECT * FROM AccGroup WHERE [Group] IN ('AS','FN') ORDER BY Seq", "SELECT * FROM AccGroup WHERE [Group] IN ('AS','FN') AND AccountBookKey=? ORDER BY Seq");
        }

        public override DataTable GetPLAccGroup()
        {
            return LoadTable("SELECT * FROM AccGroup", "SELECT * FROM AccGroup WHERE [Group] NOT IN ('AS','FN') ORDER BY Seq", "SELECT * FROM AccGroup WHERE [Group] NOT IN ('AS','FN') AND AccountBookKey=? ORDER BY Seq");
        }

        public override string[] GetBudgetNames()
        {
            DataTable dt;
            ArrayList names;

            dt = LoadTable("SELECT * FROM Budget", "SELECT * FROM Budget", "SELECT * FROM Budget WHERE AccountBookKey=?");
            names = new ArrayList();
            foreach (DataRow row in dt.Rows)
            {
                names.Add(row["BudgetName"]);
            }
            // The sort uses the default comparer, and ToArray(typeof(string)) needs every
            // BudgetName to be a string.
            names.Sort();
            return (string[])names.ToArray(typeof(string));
        }
    }
}
