/*
 * Static helpers for ADO.NET DataSets. One loads the chosen columns of every row of a table into a
 * DataSet and sets that table's primary key. One appends a typed column to a named table, and one
 * sets the sort on a table's default view. The table and column names go into the SQL text exactly
 * as given.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP
{
    public class ARAPHelper
    {
        /// <summary>
        /// Builds "SELECT columnNameSql FROM tableName" by concatenation and fills the result into
        /// a DataTable also named tableName. It then marks the columns named in primaryKeys as the
        /// table's key, which makes Rows.Find usable. A SqlException goes to
        /// DataError.HandleSqlException; if that returns, ds is returned as it stands. The
        /// connection is closed and disposed in every case.
        /// </summary>
        public static DataSet GetAllGroupIDDescription(DBSetting dbSetting, string tableName, string columnNameSql, string[] primaryKeys)
        {
            string selCommand = @"SELECT "
                + columnNameSql + @" FROM "
                + tableName;

            SqlConnection con = new SqlConnection(dbSetting.ConnectionString);
            DataSet ds = new DataSet();
            try
            {
                con.Open();
                SqlDataAdapter da = new SqlDataAdapter(new SqlCommand(selCommand, con));
                da.Fill(ds, tableName);
                DataColumn[] priCols = new DataColumn[primaryKeys.Length];
                for (int i = 0; i < primaryKeys.Length; i++)
                    priCols[i] = ds.Tables[tableName].Columns[primaryKeys[i]];
                ds.Tables[tableName].PrimaryKey = priCols;
            }
            catch (SqlException ex)
            {
                DataError.HandleSqlException(ex);
            }
            finally
            {
                con.Close();
                con.Dispose();
            }
            return ds;

        }

        public static void AddColumn(DataSet ds, string columnName, string columnType, bool allowDBNull, string tableName)
        {
            AddColumn(ds, columnName, columnType, allowDBNull, null, tableName);
        }

        /// <summary>
        /// columnType is resolved with Type.GetType, so it must be a full type name such as
        /// "System.Int32". A null defaultValue leaves the column's default unset. The table named
        /// tableName must already exist in ds.
        /// </summary>
        public static void AddColumn(DataSet ds, string columnName, string columnType, bool allowDBNull, object defaultValue, string tableName)
        {
            DataColumn dCol = new DataColumn();
            dCol.DataType = System.Type.GetType(columnType);
            dCol.AllowDBNull = allowDBNull;
            if (defaultValue != null) { dCol.DefaultValue = defaultValue; }
            dCol.Caption = columnName;
            dCol.ColumnName = columnName;
            ds.Tables[tableName].Columns.Add(dCol);
        }

        public static void SetViewSorting(DataTable myTable, string sort)
        {
            // The sort is reassigned only when the view has no sort yet or the new one differs.
            if (myTable.DefaultView.Sort.Length == 0 || sort != myTable.DefaultView.Sort)
            {
                myTable.DefaultView.Sort = sort;
            }
        }
    }
}
