/*
 * Implements UDF data access for SQL Server. It reads and saves the UDF, UDFList and UDFLayout
 * metadata tables through DBSetting, and it changes the schema of user tables with generated ALTER
 * TABLE statements. Each schema operation opens its own SqlDatabase with
 * TransactionOption.RequiresNew and calls Commit after its last statement. Constraints are tracked
 * by name rather than through catalog relations. Default, unique and foreign-key constraints are
 * named DF__, UK__ and FK__ followed by the table name, two underscores and the column name, and
 * the existence checks, drops and renames all rebuild that same name.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;

namespace CYDETOR.TelroNex.UDF.Data
{
    internal class SqlUDFDA : UDFDA
    {
        /// <summary>
        /// Used directly for the metadata queries, and passed to each SqlDatabase opened for a
        /// schema change.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;

        public SqlUDFDA(CYDETOR.Data.DBSetting dbSetting)
        {
            this.myDBSetting = dbSetting;
        }

        /// <summary>
        /// Wraps a name in square brackets and doubles any closing bracket, so a]b becomes [a]]b].
        /// This lets a name containing ] still form a single identifier in the generated DDL.
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + name.Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Builds a single-quoted literal with embedded quotes doubled, so it's becomes 'it''s'. It
        /// is used to pass object names to sp_rename.
        /// </summary>
        private static string QuoteString(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// Maps the abstract DataType to a SQL Server type. VarChar with Size 50 gives
        /// nvarchar(50), Decimal with Precision 18 and Scale 2 gives decimal(18,2), and Text gives
        /// nvarchar(max). Custom passes CustomType through, and any other type yields null.
        /// </summary>
        private static string GetDataTypeString(ColumnInfo info)
        {
            string type = null;
            if (info.Type == DataType.VarChar)
                type = "nvarchar(" + info.Size + ")";
            else if (info.Type == DataType.Decimal)
                type = "decimal(" + info.Precision + "," + info.Scale + ")";
            else if (info.Type == DataType.Integer)
                type = "int";
            else if (info.Type == DataType.DateTime)
                type = "datetime";
            else if (info.Type == DataType.Text)
                type = "nvarchar(max)";
            else if (info.Type == DataType.Custom)
                type = info.CustomType;

            return type;
        }

        /// <summary>
        /// Renders DefaultValue as a SQL literal for DEFAULT clauses and UPDATE statements. Decimal
        /// and int use the invariant culture, so 1.5 is never written as 1,5. Any type other than
        /// string, Decimal, int or DateTime yields null.
        /// </summary>
        private static string GetDefaultValueString(ColumnInfo info)
        {
            object value = info.DefaultValue;

            string s = null;
            if (value is string)
            {
                // On a DateTime column, the string Now() becomes the server function GETDATE().
                // Any other string has its semicolons replaced by spaces and its single quotes
                // doubled inside a quoted literal.
                if (info.Type == DataType.DateTime && value.ToString() == "Now()")
                    s = "GETDATE()";
                else
                    s = "'" + ((string)value).Replace(';', ' ').Replace("'", "''") + "'";
            }
            else if (value is Decimal)
                s = ((Decimal)value).ToString(CultureInfo.InvariantCulture);
            else if (value is int)
                s = ((int)value).ToString(CultureInfo.InvariantCulture);
            else if (value is DateTime)
            {
                DateTime dt = (DateTime)value;
                // Keeps only year, month and day, written as year/month/day without zero padding,
                // so the time of day is dropped.
                s = "'" + dt.Year + "/" + dt.Month + "/" + dt.Day + "'";
            }
            return s;
        }

        private static void AddColumn(CYDETOR.Data.SqlDatabase db, string tableName, string columnName, ColumnInfo info)
        {
            // Gives only the type, with no NULL or NOT NULL, so the new column takes the server's
            // default nullability. The public AddColumn applies NOT NULL later through
            // AlterColumn.
            string sql = string.Format(CultureInfo.InvariantCulture, "ALTER TABLE {0} ADD {1} {2}", QuoteIdentifier(tableName), QuoteIdentifier(columnName), GetDataTypeString(info));
            db.ExecuteNonQuery(sql);
        }

        private static void AlterColumn(CYDETOR.Data.SqlDatabase db, string tableName, string columnName, ColumnInfo info)
        {
            // SQL Server's ALTER COLUMN needs the full type to be restated, and the nullability
            // given here replaces the current one.
            string sql = string.Format(CultureInfo.InvariantCulture, "ALTER TABLE {0} ALTER COLUMN {1} {2} {3}", QuoteIdentifier(tableName), QuoteIdentifier(columnName), GetDataTypeString(info),
                    info.Required ? "NOT NULL" : "NULL");
            db.ExecuteNonQuery(sql);
        }

        private static bool IsConstraintExist(CYDETOR.Data.SqlDatabase db, string tableName, string columnName)
        {
            // Looks the constraint up in sysobjects by its exact DF__ name, without a schema. Only
            // a count of exactly one counts as existing.
            string sql = "SELECT COUNT(*) FROM sysobjects WHERE name=@name";
            int count = (int)db.ExecuteScalar(sql, new SqlParameter("@name", "DF__" + tableName + "__" + columnName));
            return count == 1;
        }

        private static void AddConstraint(CYDETOR.Data.SqlDatabase db, string tableName, string columnName, ColumnInfo info)
        {
            // Named DF__table__column, for example DF__Orders__Note, so that IsConstraintExist,
            // DropConstraint and RenameColumn can find it again.
            string sql = string.Format(CultureInfo.InvariantCulture, "ALTER TABLE {0} ADD CONSTRAINT {1} DEFAULT {2} FOR {3}",
                    QuoteIdentifier(tableName), QuoteIdentifier("DF__" + tableName + "__" + columnName), GetDefaultValueString(info), QuoteIdentifier(columnName));
            db.ExecuteNonQuery(sql);
        }

        private static void UpdateDefaultValue(CYDETOR.Data.SqlDatabase db, string tableName, string columnName, ColumnInfo info)
        {
            // Fills rows where the column is NULL with the default value. A DEFAULT constraint
            // added to an existing column only applies to later inserts, so these rows need an
            // explicit update.
            string sql = string.Format(CultureInfo.InvariantCulture, "UPDATE {0} SET {1}={2} WHERE {1} IS NULL",
                    QuoteIdentifier(tableName), QuoteIdentifier(columnName), GetDefaultValueString(info));
            db.ExecuteNonQuery(sql);
        }

        private static void DropConstraint(CYDETOR.Data.SqlDatabase db, string tableName, string columnName)
        {
            string sql = string.Format(CultureInfo.InvariantCulture, "ALTER TABLE {0} DROP CONSTRAINT {1}",
                    QuoteIdentifier(tableName), QuoteIdentifier("DF__" + tableName + "__" + columnName));
            db.ExecuteNonQuery(sql);
        }

        private static bool IsUniqueConstraintExist(CYDETOR.Data.SqlDatabase db, string tableName, string columnName)
        {
            string sql = "SELECT COUNT(*) FROM sysobjects WHERE name=@name";
            // Same lookup as IsConstraintExist, but with the UK__ prefix.
            int count = (int)db.ExecuteScalar(sql, new SqlParameter("@name", "UK__" + tableName + "__" + columnName));
            return count == 1;
        }

        private static void AddUniqueConstraint(CYDETOR.Data.SqlDatabase db, string tableName, string columnName)
        {
            string sql = string.Format(CultureInfo.InvariantCulture, "ALTER TABLE {0} ADD CONSTRAINT {1} UNIQUE({2})",
                    QuoteIdentifier(tableName), QuoteIdentifier("UK__" + tableName + "__" + columnName), QuoteIdentifier(columnName));
            db.ExecuteNonQuery(sql);
        }

        private static void DropUniqueConstraint(CYDETOR.Data.SqlDatabase db, string tableName, string columnName)
        {
            string sql = string.Format(CultureInfo.InvariantCulture, "ALTER TABLE {0} DROP CONSTRAINT {1}",
                    QuoteIdentifier(tableName), QuoteIdentifier("UK__" + tableName + "__" + columnName));
            db.ExecuteNonQuery(sql);
        }

        private static bool IsForeignKeyExist(CYDETOR.Data.SqlDatabase db, string tableName, string columnName)
        {
            string sql = "SELECT COUNT(*) FROM sysobjects WHERE name=@name";
            // Same lookup as IsConstraintExist, but with the FK__ prefix.
            int count = (int)db.ExecuteScalar(sql, new SqlParameter("@name", "FK__" + tableName + "__" + columnName));
            return count == 1;
        }

        private static void AddForeignKey(CYDETOR.Data.SqlDatabase db, string tableName, string columnName, string foreignKeyTable, string foreignKeyColumn)
        {
            string sql = string.Format(CultureInfo.InvariantCulture,
                    "ALTER TABLE {0} ADD CONSTRAINT {1} FOREIGN KEY({2}) REFERENCES {3} ({4})",
                    QuoteIdentifier(tableName), QuoteIdentifier("FK__" + tableName + "__" + columnName), QuoteIdentifier(columnName),
                    QuoteIdentifier(foreignKeyTable), QuoteIdentifier(foreignKeyColumn));
            db.ExecuteNonQuery(sql);
        }

        private static void DropForeignKey(CYDETOR.Data.SqlDatabase db, string tableName, string columnName)
        {
            string sql = string.Format(CultureInfo.InvariantCulture, "ALTER TABLE {0} DROP CONSTRAINT {1}",
                    QuoteIdentifier(tableName), QuoteIdentifier("FK__" + tableName + "__" + columnName));
            db.ExecuteNonQuery(sql);
        }

        public override DataTable GetTableNames()
        {
            // Returns each distinct TableName that appears in the UDF metadata table.
            return myDBSetting.GetDataTable("SELECT DISTINCT TableName FROM UDF", false, new object[0]);
        }

        public override DataTable GetUDF(string tableName)
        {
            // The table name is passed as a parameter rather than spliced into the text.
            return myDBSetting.GetDataTable("SELECT * FROM UDF WHERE TableName=@TableName", true,
                    new SqlParameter[] { new SqlParameter("@TableName", tableName), });
        }

        public override void SaveUDF(DataTable table)
        {
            // Saves the changes held in the DataTable back to UDF. The select text covers the
            // whole table, even though GetUDF loads only one table's rows.
            myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM UDF");
        }

        public override DataTable GetUDFList()
        {
            return myDBSetting.GetDataTable("SELECT * FROM UDFList", true, new object[0]);
        }

        public override void SaveUDFList(DataTable table)
        {
            myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM UDFList");
        }

        public override DataTable GetUDFLayout(string tableName)
        {
            return myDBSetting.GetDataTable("SELECT * FROM UDFLayout WHERE TableName=@TableName", true,
                    new SqlParameter[] { new SqlParameter("@TableName", tableName) });
        }

        public override void SaveUDFLayout(DataTable table)
        {
            myDBSetting.SimpleSaveDataTable(table, "SELECT * FROM UDFLayout");
        }

        /// <summary>
        /// Creates a column on tableName as described by info. Any null argument throws
        /// ArgumentNullException before the database is touched.
        /// </summary>
        public override void AddColumn(string tableName, string columnName, ColumnInfo info)
        {
            if (tableName == null)
                throw new ArgumentNullException("tableName");

            if (columnName == null)
                throw new ArgumentNullException("columnName");

            if (info == null)
                throw new ArgumentNullException("info");

            // The order matters. First the column is added, then its default constraint and a
            // back-fill of existing rows, then the unique and foreign-key constraints, and NOT
            // NULL comes last. The back-fill must run before NOT NULL, or existing rows holding
            // NULL would make that ALTER COLUMN fail.
            using (CYDETOR.Data.SqlDatabase db = new CYDETOR.Data.SqlDatabase(myDBSetting, CYDETOR.Data.TransactionOption.RequiresNew))
            {
                AddColumn(db, tableName, columnName, info);
                if (info.DefaultValue != null)
                {
                    AddConstraint(db, tableName, columnName, info);
                    UpdateDefaultValue(db, tableName, columnName, info);
                }

                if (info.Unique)
                {
                    AddUniqueConstraint(db, tableName, columnName);
                }

                // If only one of ForeignKeyTable and ForeignKeyColumn is set, no foreign key is
                // created.
                if (info.ForeignKeyTable != null && info.ForeignKeyColumn != null)
                {
                    AddForeignKey(db, tableName, columnName, info.ForeignKeyTable, info.ForeignKeyColumn);
                }

                // The column was created nullable, so Required is applied by re-altering it. If
                // Required is set with no DefaultValue and the table already has rows, those rows
                // are still NULL at this point.
                if (info.Required)
                {
                    AlterColumn(db, tableName, columnName, info);
                }

                db.Commit();
            }
        }

        /// <summary>
        /// Redefines an existing column in four steps: it drops the column's named constraints,
        /// back-fills the default, alters the type and nullability, and then recreates the
        /// constraints from info.
        /// </summary>
        public override void AlterColumn(string tableName, string columnName, ColumnInfo info, string oldType)
        {
            if (tableName == null)
                throw new ArgumentNullException("tableName");

            if (columnName == null)
                throw new ArgumentNullException("columnName");

            if (info == null)
                throw new ArgumentNullException("info");

            // The named constraints are dropped first, because SQL Server will not alter a column
            // that a default, unique or foreign-key constraint depends on.
            using (CYDETOR.Data.SqlDatabase db = new CYDETOR.Data.SqlDatabase(myDBSetting, CYDETOR.Data.TransactionOption.RequiresNew))
            {
                if (IsConstraintExist(db, tableName, columnName))
                {
                    DropConstraint(db, tableName, columnName);
                }

                if (IsUniqueConstraintExist(db, tableName, columnName))
                {
                    DropUniqueConstraint(db, tableName, columnName);
                }

                if (IsForeignKeyExist(db, tableName, columnName))
                {
                    DropForeignKey(db, tableName, columnName);
                }

                if (info.DefaultValue != null)
                {
                    // Filling NULL values with the new default before AlterColumn lets a Required
                    // column become NOT NULL even when existing rows hold NULL.
                    UpdateDefaultValue(db, tableName, columnName, info);
                }

                // ALTER COLUMN is skipped only when oldType equals the new type string and that
                // string is ntext. GetDataTypeString can yield ntext only through a Custom type,
                // so every other case re-runs ALTER COLUMN.
                if (oldType == GetDataTypeString(info) && oldType == "ntext")
                {
                    //no need alter if the data type is same
                }
                else
                {
                    AlterColumn(db, tableName, columnName, info);
                }

                // Constraints are recreated from the new info alone. A constraint dropped above
                // that info no longer asks for stays removed.
                if (info.DefaultValue != null)
                {
                    AddConstraint(db, tableName, columnName, info);
                }

                if (info.Unique)
                {
                    AddUniqueConstraint(db, tableName, columnName);
                }

                if (info.ForeignKeyTable != null && info.ForeignKeyColumn != null)
                {
                    AddForeignKey(db, tableName, columnName, info.ForeignKeyTable, info.ForeignKeyColumn);
                }

                db.Commit();
            }
        }

        /// <summary>
        /// Any null argument throws ArgumentNullException. The column is renamed first, and then
        /// each existing DF__, UK__ and FK__ constraint is renamed to match, so later lookups by
        /// name still find them.
        /// </summary>
        public override void RenameColumn(string tableName, string oldColumnName, string newColumnName)
        {
            if (tableName == null)
                throw new ArgumentNullException("tableName");

            if (oldColumnName == null)
                throw new ArgumentNullException("oldColumnName");

            if (newColumnName == null)
                throw new ArgumentNullException("newColumnName");

            using (CYDETOR.Data.SqlDatabase db = new CYDETOR.Data.SqlDatabase(myDBSetting, CYDETOR.Data.TransactionOption.RequiresNew))
            {
                // sp_rename takes the old name as a quoted, bracketed table.column string, for
                // example '[Orders].[Note]', and the new name as a plain unbracketed literal.
                string sql = string.Format(CultureInfo.InvariantCulture, "EXEC sp_rename {0}, {1}, 'COLUMN'",
                        QuoteString(QuoteIdentifier(tableName) + "." + QuoteIdentifier(oldColumnName)), QuoteString(newColumnName));
                db.ExecuteNonQuery(sql);

                //rename constraint
                if (IsConstraintExist(db, tableName, oldColumnName))
                {
                    // Existence is checked under the old column name, because a constraint keeps
                    // its name after its column is renamed.
                    sql = string.Format(CultureInfo.InvariantCulture, "EXEC sp_rename {0}, {1}, 'OBJECT'",
                            QuoteString(QuoteIdentifier("DF__" + tableName + "__" + oldColumnName)), QuoteString("DF__" + tableName + "__" + newColumnName));
                    db.ExecuteNonQuery(sql);
                }

                //rename unique constraint
                if (IsUniqueConstraintExist(db, tableName, oldColumnName))
                {
                    sql = string.Format(CultureInfo.InvariantCulture, "EXEC sp_rename {0}, {1}, 'OBJECT'",
                            QuoteString(QuoteIdentifier("UK__" + tableName + "__" + oldColumnName)), QuoteString("UK__" + tableName + "__" + newColumnName));
                    db.ExecuteNonQuery(sql);
                }

                //rename foreign key
                if (IsForeignKeyExist(db, tableName, oldColumnName))
                {
                    sql = string.Format(CultureInfo.InvariantCulture, "EXEC sp_rename {0}, {1}, 'OBJECT'",
                            QuoteString(QuoteIdentifier("FK__" + tableName + "__" + oldColumnName)), QuoteString("FK__" + tableName + "__" + newColumnName));
                    db.ExecuteNonQuery(sql);
                }

                db.Commit();
            }
        }

        /// <summary>
        /// Any null argument throws ArgumentNullException. The column and its named constraints are
        /// removed in one transaction.
        /// </summary>
        public override void DropColumn(string tableName, string columnName)
        {
            if (tableName == null)
                throw new ArgumentNullException("tableName");

            if (columnName == null)
                throw new ArgumentNullException("columnName");

            // The named constraints are dropped before the column, because SQL Server will not
            // drop a column that a default, unique or foreign-key constraint refers to.
            using (CYDETOR.Data.SqlDatabase db = new CYDETOR.Data.SqlDatabase(myDBSetting, CYDETOR.Data.TransactionOption.RequiresNew))
            {
                //drop constraint
                if (IsConstraintExist(db, tableName, columnName))
                {
                    DropConstraint(db, tableName, columnName);
                }

                //drop unique constraint
                if (IsUniqueConstraintExist(db, tableName, columnName))
                {
                    DropUniqueConstraint(db, tableName, columnName);
                }

                //drop foreign key
                if (IsForeignKeyExist(db, tableName, columnName))
                {
                    DropForeignKey(db, tableName, columnName);
                }

                //drop column
                string sql = string.Format(CultureInfo.InvariantCulture, "ALTER TABLE {0} DROP COLUMN {1}", QuoteIdentifier(tableName), QuoteIdentifier(columnName));
                db.ExecuteNonQuery(sql);

                db.Commit();
            }
        }
    }
}
