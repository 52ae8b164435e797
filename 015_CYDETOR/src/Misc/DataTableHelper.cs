/*
 * Reads keys from rows flagged in a boolean column and compares two tables cell by cell.
 */
using System;
using System.Text;
using System.Data;

namespace CYDETOR.Misc
{
    public class DataTableHelper
    {

        /// <summary>
        /// Get a long array with selectedColumnName == "True".
        /// </summary>
        static public long[] GetSelectedKeyArray(string selectedColumnName, string keyColumnName, DataTable table)
        {
            DataRow[] rows;

            // An empty column name selects every row; otherwise the name goes as-is into a "{name}
            // = true" filter, so it must be valid DataTable expression syntax.
            if (selectedColumnName.Length == 0)
                rows = table.Select();
            else
                rows = table.Select(String.Format("{0} = true", selectedColumnName));

            long[] keys = new long[rows.Length];

            for (int i = 0; i < rows.Length; i++)
                keys[i] = CYDETOR.Data.Convert.ToInt64(rows[i][keyColumnName]);

            return keys;
        }

        /// <summary>
        /// Get a comma separated value string with selectedColumnName == "True".
        /// </summary>
        static public string GetSelectedKeyCommaString(string selectedColumnName, string keyColumnName, DataTable table)
        {
            DataRow[] rows;

            if (selectedColumnName.Length == 0)
                rows = table.Select();
            else
                rows = table.Select(String.Format("{0} = true", selectedColumnName));


            // Keys are joined with commas and no spaces: keys 3, 7 and 9 give "3,7,9", and no
            // matching rows give an empty string.
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < rows.Length; i++)
            {
                if (i > 0)
                    s.Append(",");

                s.Append(rows[i][keyColumnName].ToString());
            }

            return s.ToString();
        }

        /// <summary>
        /// Compare the data of two data table object. Rows and Columns count must equal and
        /// each row must equal all column data.
        /// </summary> 
        public static bool IsTablesEqual(DataTable t1, DataTable t2)
        {
            // Tables must match in row count, column count and column names by position; rows are
            // then compared in order, so the same data in another order is unequal.
            if (t1.Rows.Count != t2.Rows.Count)
                return false;

            if (t1.Columns.Count != t2.Columns.Count)
                return false;

            for (int i = 0; i < t1.Columns.Count; i++)
            {
                if (t1.Columns[i].ColumnName != t2.Columns[i].ColumnName)
                    return false;
            }

            for (int i = 0; i < t1.Rows.Count; i++)
            {
                DataRow r1 = t1.Rows[i];
                DataRow r2 = t2.Rows[i];

                // Check if deleted
                if (r1.RowState == DataRowState.Deleted || r2.RowState == DataRowState.Deleted)
                {
                    // A deleted row's values cannot be read, so such rows are compared only by row
                    // state.
                    if (r1.RowState != r2.RowState)
                        return false;
                }
                else
                {
                    for (int j = 0; j < t1.Columns.Count; j++)
                    {
                        // Object.Equals on boxed values makes DBNull equal DBNull, but an Int32 5
                        // and an Int64 5 unequal, so column types matter.
                        if (!r1[j].Equals(r2[j]))
                            return false;
                    }
                }
            }

            return true;
        }

    } // DataTableHelper
}
