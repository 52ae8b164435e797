/*
 * Defines the storage contract for user-defined fields: reading and saving the UDF, UDFList and
 * UDFLayout metadata, and adding, altering, renaming and dropping columns of user tables. Callers
 * get an implementation through Create, which checks the server type.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.UDF.Data
{
    public abstract class UDFDA
    {
        public abstract DataTable GetTableNames();
        public abstract DataTable GetUDF(string tableName);
        public abstract void SaveUDF(DataTable table);
        public abstract DataTable GetUDFList();
        public abstract void SaveUDFList(DataTable table);
        public abstract DataTable GetUDFLayout(string tableName);
        public abstract void SaveUDFLayout(DataTable table);
        public abstract void AddColumn(string tableName, string columnName, ColumnInfo info);
        /// <summary>
        /// oldType is the column's current type string. It is compared with the new type string to
        /// decide whether ALTER COLUMN can be skipped.
        /// </summary>
        public abstract void AlterColumn(string tableName, string columnName, ColumnInfo info, string oldType);
        public abstract void RenameColumn(string tableName, string oldColumnName, string newColumnName);
        public abstract void DropColumn(string tableName, string columnName);

        /// <summary>
        /// Throws ArgumentNullException for a null setting and ArgumentException for any server
        /// type other than SQL. Otherwise it returns a SqlUDFDA.
        /// </summary>
        public static UDFDA Create(CYDETOR.Data.DBSetting dbSetting)
        {
            if (dbSetting == null)
                throw new ArgumentNullException("dbSetting");

            if (dbSetting.ServerType != CYDETOR.Data.DBServerType.SQL)
                throw new ArgumentException("Server type: " + dbSetting.ServerType + " is not supported.");

            return new SqlUDFDA(dbSetting);
        }
    }
}
