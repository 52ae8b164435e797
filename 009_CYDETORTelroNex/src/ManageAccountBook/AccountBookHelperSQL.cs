/*
 * Fills an account book's SQL Server database, either from a sample chart of accounts embedded as
 * an XML resource in this assembly or by copying master data from another account book's database.
 * Each Install helper follows the same pattern. It fills a DataTable from the target table through
 * a SqlDataAdapter with key info and a SqlCommandBuilder, adds or edits rows taken from a source
 * DataTable, and writes the changes back with one adapter.Update. The public entry points open
 * connections, read the source tables, adjust values such as currency codes and account numbers in
 * memory, then call the helpers in a fixed order. Registry values such as default accounts, the
 * local currency code and item keys go through DBRegistry created from myDBSetting rather than
 * through the open connection.
 */
using System;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Text;
using System.IO;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Misc;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.TelroNex.RegistryID.DefaultAccount;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;

namespace CYDETOR.TelroNex.ManageAccountBook
{
    /// <summary>
    /// SQL Server implementation of AccountBookHelper; it declares no fields and uses the inherited
    /// myDBSetting to reach the target database.
    /// </summary>
    public class AccountBookHelperSQL : AccountBookHelper
    {
        /// <summary>
        /// Merges account types into ACCTYPE by the AccType key. A missing type is inserted with
        /// every target column copied from the source row, and an existing one only gets
        /// Description and Desc2 overwritten. The source must therefore have every column ACCTYPE
        /// has, or the copy loop throws.
        /// </summary>
        private void InstallAccType(SqlConnection conn, DataTable sourceTable)
        {
            SqlCommand command = new SqlCommand("SELECT * FROM ACCTYPE", conn);
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            // The command builder generates the INSERT and UPDATE statements that adapter.Update
            // at the end uses, so it has to exist before Update runs.
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            // AddWithKey loads the table's primary key so Rows.Find below can look rows up; a
            // DataTable without a primary key makes Find throw.
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            DataTable decTable = new DataTable();
            adapter.Fill(decTable);

            foreach (DataRow srcRow in sourceTable.Rows)
            {
                DataRow decRow = decTable.Rows.Find(srcRow["AccType"].ToString());
                if (decRow == null)
                {
                    decRow = decTable.NewRow();
                    foreach (DataColumn decColumn in decTable.Columns)
                    {
                        decRow[decColumn.ColumnName] = srcRow[decColumn.ColumnName];
                    }
                    decRow.EndEdit();
                    decTable.Rows.Add(decRow);
                }
                else
                {
                    decRow["Description"] = srcRow["Description"];
                    decRow["Desc2"] = srcRow["Desc2"];
                }
            }

            // All inserts and edits reach the database only here, after every source row has been
            // processed in memory.
            adapter.Update(decTable);
        }

        #region Install Currency

        /// <summary>
        /// First pass of the two-step currency install. It inserts only the currencies not yet in
        /// Currency and copies every column except FCGainAccount and FCLossAccount, which stay null
        /// in the new rows. Existing currencies are left untouched. CopyChartOfAccounts runs this
        /// before GLMAST is installed and runs InstallCurrency afterwards to fill the two account
        /// columns.
        /// </summary>
        private void InstallCurrencyWithoutGainLossAccount(SqlConnection conn, DataTable sourceTable)
        {
            SqlCommand command = new SqlCommand("SELECT * FROM Currency", conn);
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            DataTable decTable = new DataTable();
            adapter.Fill(decTable);

            foreach (DataRow srcRow in sourceTable.Rows)
            {
                DataRow decRow = decTable.Rows.Find(srcRow["CurrencyCode"].ToString());
                if (decRow == null)
                {
                    decRow = decTable.NewRow();
                    foreach (DataColumn decColumn in decTable.Columns)
                    {
                        // string.Compare with ignoreCase true, so the two account columns are
                        // skipped whatever their letter case in the schema.
                        if (string.Compare(decColumn.ColumnName, "FCGainAccount", true) != 0 &&
                            string.Compare(decColumn.ColumnName, "FCLossAccount", true) != 0)
                        {
                            decRow[decColumn.ColumnName] = srcRow[decColumn.ColumnName];
                        }
                    }
                    decRow.EndEdit();
                    decTable.Rows.Add(decRow);
                }
            }

            adapter.Update(decTable);
        }

        /// <summary>
        /// Second currency pass. Missing currencies are inserted with all columns, and currencies
        /// already present get only FCGainAccount and FCLossAccount overwritten from the source.
        /// Because Fill runs again here, rows inserted by InstallCurrencyWithoutGainLossAccount are
        /// found by CurrencyCode and receive their gain and loss accounts.
        /// </summary>
        private void InstallCurrency(SqlConnection conn, DataTable sourceTable)
        {
            SqlCommand command = new SqlCommand("SELECT * FROM Currency", conn);
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            DataTable decTable = new DataTable();
            adapter.Fill(decTable);

            foreach (DataRow srcRow in sourceTable.Rows)
            {
                DataRow decRow = decTable.Rows.Find(srcRow["CurrencyCode"].ToString());
                if (decRow == null)
                {
                    decRow = decTable.NewRow();
                    foreach (DataColumn decColumn in decTable.Columns)
                    {
                        decRow[decColumn.ColumnName] = srcRow[decColumn.ColumnName];
                    }
                    decRow.EndEdit();
                    decTable.Rows.Add(decRow);
                }
                else
                {
                    decRow.BeginEdit();
                    decRow["FCGainAccount"] = srcRow["FCGainAccount"];
                    decRow["FCLossAccount"] = srcRow["FCLossAccount"];
                    decRow.EndEdit();
                }
            }

            adapter.Update(decTable);
        }
        #endregion

        #region Install Users, UserGroup, AccessRight

        /// <summary>
        /// Inserts users whose UserID is not yet in the target and leaves existing users as they
        /// are. Only columns present in both tables are copied. Location, ProjNo and DeptNo are
        /// never copied, so they stay null in the new rows.
        /// </summary>
        private void InstallUsers(SqlConnection conn, DataTable sourceTable)
        {
            SqlCommand command = new SqlCommand("SELECT * FROM Users", conn);
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            DataTable decTable = new DataTable();
            adapter.Fill(decTable);
            foreach (DataRow srcRow in sourceTable.Rows)
            {
                DataRow decRow = decTable.Rows.Find(srcRow["UserID"].ToString());
                if (decRow == null)
                {
                    decRow = decTable.NewRow();
                    foreach (DataColumn decColumn in decTable.Columns)
                    {
                        // The three excluded names are compared with !=, which is case-sensitive,
                        // unlike the string.Compare checks in the currency helpers.
                        if (sourceTable.Columns.Contains(decColumn.ColumnName) &&
                            decColumn.ColumnName != "Location" &&
                            decColumn.ColumnName != "ProjNo" &&
                            decColumn.ColumnName != "DeptNo")
                        {
                            decRow[decColumn.ColumnName] = srcRow[decColumn.ColumnName];
                        }
                    }

                    decRow.EndEdit();
                    decTable.Rows.Add(decRow);
                }
            }

            adapter.Update(decTable);
        }

        /// <summary>
        /// Same insert-if-missing merge as InstallUsers, keyed on UserGroupID, copying every column
        /// the source also has.
        /// </summary>
        private void InstallUserGroup(SqlConnection conn, DataTable sourceTable)
        {
            SqlCommand command = new SqlCommand("SELECT * FROM UserGroup", conn);
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            DataTable decTable = new DataTable();
            adapter.Fill(decTable);
            foreach (DataRow srcRow in sourceTable.Rows)
            {
                DataRow decRow = decTable.Rows.Find(srcRow["UserGroupID"].ToString());
                if (decRow == null)
                {
                    decRow = decTable.NewRow();
                    foreach (DataColumn decColumn in decTable.Columns)
                    {
                        if (sourceTable.Columns.Contains(decColumn.ColumnName))
                        {
                            decRow[decColumn.ColumnName] = srcRow[decColumn.ColumnName];
                        }
                    }

                    decRow.EndEdit();
                    decTable.Rows.Add(decRow);
                }
            }

            adapter.Update(decTable);
        }

        /// <summary>
        /// Replaces the whole AccessRight table. Existing rows are deleted first, then a source row
        /// is inserted only if its UserID names a user or a user group already in the target. For
        /// copied users and groups to keep their rights, InstallUsers and InstallUserGroup must
        /// have run before this.
        /// </summary>
        private void InstallAccessRight(SqlConnection conn, DataTable sourceTable)
        {
            SqlCommand command = new SqlCommand("DELETE FROM AccessRight", conn);
            // The delete executes at once, before anything is read, so accessRightTable is later
            // filled empty and only receives new rows.
            command.ExecuteNonQuery();
            // One command and one adapter are reused for three reads; each Fill runs whatever
            // CommandText holds at that moment.
            command.CommandText = "SELECT UserID FROM Users";
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            // With key info, UserID and UserGroupID become the primary keys of the filled tables,
            // which the Rows.Find calls in the loop need.
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            DataTable userTable = new DataTable();
            adapter.Fill(userTable);
            command.CommandText = "SELECT UserGroupID FROM UserGroup";
            DataTable userGroupTable = new DataTable();
            adapter.Fill(userGroupTable);

            command.CommandText = "SELECT * FROM AccessRight";
            // By this point CommandText selects from AccessRight, so the statements the builder
            // generates for Update target that table.
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            DataTable accessRightTable = new DataTable();
            adapter.Fill(accessRightTable);

            foreach (DataRow srcRow in sourceTable.Rows)
            {
                string userID = srcRow["UserID"].ToString();
                if (userTable.Rows.Find(userID) != null || userGroupTable.Rows.Find(userID) != null)
                {
                    DataRow decRow = accessRightTable.NewRow();
                    foreach (DataColumn decColumn in accessRightTable.Columns)
                    {
                        if (sourceTable.Columns.Contains(decColumn.ColumnName))
                        {
                            decRow[decColumn.ColumnName] = srcRow[decColumn.ColumnName];
                        }
                    }

                    decRow.EndEdit();
                    accessRightTable.Rows.Add(decRow);
                }
            }

            adapter.Update(accessRightTable);
        }

        #endregion

        /// <summary>
        /// Generic append. It reads the named table, optionally marks every existing row deleted,
        /// then adds each source row as a new row, copying the columns the source also has and
        /// leaving the rest null. Source rows are never matched against existing ones, so in a
        /// table with a primary key a source key already present makes Rows.Add throw unless
        /// existing data is cleared. Deletes and inserts go out together in the single Update at
        /// the end.
        /// </summary>
        private void InstallTable(SqlConnection conn, string tableName, DataTable sourceTable, bool deleteExistingData)
        {
            SqlCommand command = new SqlCommand("SELECT * FROM " + tableName, conn);
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;

            DataTable decTable = new DataTable();
            adapter.Fill(decTable);

            if (deleteExistingData)
            {
                foreach (DataRow decRow in decTable.Rows)
                {
                    // Filled rows are Unchanged, so Delete only marks them as Deleted instead of
                    // removing them, which keeps this foreach over the same collection valid; the
                    // database rows are removed by Update.
                    decRow.Delete();
                }
            }

            foreach (DataRow srcRow in sourceTable.Rows)
            {
                DataRow decRow = decTable.NewRow();
                foreach (DataColumn decColumn in decTable.Columns)
                {
                    if (sourceTable.Columns.Contains(decColumn.ColumnName))
                    {
                        decRow[decColumn.ColumnName] = srcRow[decColumn.ColumnName];
                    }
                }
                decRow.EndEdit();
                decTable.Rows.Add(decRow);
            }

            adapter.Update(decTable);
        }

        /// <summary>
        /// Overload that keeps the existing rows and only appends.
        /// </summary>
        private void InstallTable(SqlConnection conn, string tableName, DataTable sourceTable)
        {
            InstallTable(conn, tableName, sourceTable, false);
        }

        /// <summary>
        /// Appends stock sets under new StockSetKey values instead of the source keys, continuing
        /// after the highest key already in the table. For example, existing keys 1, 2 and 5 give
        /// newID 6, and two source rows become 6 and 7; an empty table starts at 1.
        /// </summary>
        private void InstallStockSet(SqlConnection conn, DataTable sourceTable)
        {
            // ORDER BY StockSetKey makes the last filled row hold the highest key, which the newID
            // calculation below reads.
            SqlCommand command = new SqlCommand("SELECT * FROM StockSet ORDER BY StockSetKey", conn);
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);

            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            DataTable decTable = new DataTable();
            adapter.Fill(decTable);

            int newID = 1;
            if (decTable.Rows.Count > 0)
            {
                newID = CYDETOR.Data.Convert.ToInt32(decTable.Rows[decTable.Rows.Count - 1]["StockSetKey"]) + 1;
            }

            foreach (DataRow srcRow in sourceTable.Rows)
            {
                DataRow decRow = decTable.NewRow();
                decRow["StockSetKey"] = newID++;
                foreach (DataColumn decColumn in decTable.Columns)
                {
                    // The key column is skipped so the number just assigned is not overwritten by
                    // the source's own key.
                    if (sourceTable.Columns.Contains(decColumn.ColumnName) &&
                        string.Compare(decColumn.ColumnName, "StockSetKey", true) != 0)
                    {
                        decRow[decColumn.ColumnName] = srcRow[decColumn.ColumnName];
                    }
                }
                decRow.EndEdit();
                decTable.Rows.Add(decRow);
            }

            adapter.Update(decTable);
        }
        #region Install Default Accounts

        /// <summary>
        /// Finds the source rows whose RegID equals the registry entry's ID and, if any exist,
        /// stores the first one's RegValue as text through dbReg. When no row matches, the registry
        /// entry is left unchanged.
        /// </summary>
        private void InstallSingleRegistry(DBRegistry dbReg, BaseRegistryID regID, DataTable sourceTable)
        {
            DataRow[] srcRow = sourceTable.Select(string.Format("RegID = {0}", regID.ID));
            if (srcRow.Length != 0)
            {
                regID.NewValue = srcRow[0]["RegValue"].ToString();
                dbReg.SetValue(regID);
            }
        }

        /// <summary>
        /// Writes the eight default-account registry entries from a Registry table. Each one is
        /// optional because IDs without a matching row are skipped. It uses its own DBRegistry on
        /// myDBSetting, not the caller's connection.
        /// </summary>
        private void InstallDefaultAccounts(DataTable sourceTable)
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            InstallSingleRegistry(dbReg, new SaleAccountID(), sourceTable);
            InstallSingleRegistry(dbReg, new SalesReturnAccountID(), sourceTable);
            InstallSingleRegistry(dbReg, new CashSaleAccountID(), sourceTable);
            InstallSingleRegistry(dbReg, new DiscountAccountID(), sourceTable);
            InstallSingleRegistry(dbReg, new PurchaseAccountID(), sourceTable);
            InstallSingleRegistry(dbReg, new PurchaseReturnAccountID(), sourceTable);
            InstallSingleRegistry(dbReg, new PurchaseDiscountAccountID(), sourceTable);
            InstallSingleRegistry(dbReg, new ContraTempAccountID(), sourceTable);
        }
        #endregion

        #region Install Chart of Accounts

        /// <summary>
        /// Reformats an account number to a format mask. First every character that is not a letter
        /// or digit is removed from accNo. Then the mask is walked: 'L' takes the next character if
        /// it is a letter and otherwise writes 'A' without consuming it, 'A' and '0' take the next
        /// character of any kind, and any other mask character is copied literally. Each mask
        /// position appends exactly one character, so the result is always as long as the mask. For
        /// example, 400-0000 with mask 0000-000 gives 4000-000.
        /// </summary>
        private string ConvertToNewAccountCodeFormat(string accNo, string newAccountCodeFormat)
        {
            string data = "";
            foreach (char c in accNo)
            {
                if (char.IsLetterOrDigit(c)) data += c;
            }

            StringBuilder sb = new StringBuilder();
            int i = 0, j = 0;
            // This loop stops when either the mask or the data runs out, and leftover data is
            // dropped, so 123456 with mask 000 gives 123. With mask L000, 1234 gives A123, because
            // the 'L' does not consume the digit and the trailing 4 is dropped.
            while (i < newAccountCodeFormat.Length && j < data.Length)
            {
                char c1 = newAccountCodeFormat[i];
                if (c1 == 'L')
                {
                    if (char.IsLetter(data[j]))
                    {
                        sb.Append(data[j++]);
                    }
                    else
                    {
                        sb.Append('A');
                    }
                }
                else if (c1 == 'A' || c1 == '0')
                {
                    sb.Append(data[j++]);
                }
                else
                {
                    sb.Append(c1);
                }
                i++;
            }
            // Pads the rest of the mask when the data ran out first: 'L' becomes 'A', 'A' and '0'
            // become '0', and literals are kept, so 12 with mask 000-00 gives 120-00.
            while (i < newAccountCodeFormat.Length)
            {
                char c1 = newAccountCodeFormat[i];
                if (c1 == 'L')
                {
                    sb.Append('A');
                }
                else if (c1 == 'A' || c1 == '0')
                {
                    sb.Append('0');
                }
                else
                {
                    sb.Append(c1);
                }
                i++;
            }

            return sb.ToString();
        }

        /// <summary>
        /// Rewrites account-number columns in place through accountMapTable, which is keyed on
        /// OldAccNo. Null values and values with no map entry are left as they are. Every listed
        /// column must exist in the table, or the indexer throws.
        /// </summary>
        private void ConvertTableAccNo(DataTable table, string[] accNoColumns, DataTable accountMapTable)
        {
            foreach (DataRow row in table.Rows)
            {
                row.BeginEdit();
                foreach (string accNoColumn in accNoColumns)
                {
                    if (row[accNoColumn] != DBNull.Value)
                    {
                        // Find on the map's OldAccNo key matches the stored value's string form.
                        DataRow accMapRow = accountMapTable.Rows.Find(row[accNoColumn].ToString());
                        if (accMapRow != null)
                        {
                            row[accNoColumn] = accMapRow["NewAccNo"].ToString();
                        }
                    }
                }
                row.EndEdit();
            }
        }

        /// <summary>
        /// Installs a sample chart of accounts read from an XML resource embedded in this assembly.
        /// The DataSet must contain AccType, GLMAST, PaymentMethod, AssetLink and StockSet, and
        /// Registry is optional. Before anything is written, the literal currency code RM in GLMAST
        /// is replaced and empty parent accounts become null. When a format mask is given, every
        /// account number is reformatted the same way in each table that holds account numbers, so
        /// references between tables stay consistent.
        /// </summary>
        public override void InstallSampleChartOfAccounts(string fileName, string newLocalCurrencyCode, string newAccountCodeFormat)
        {
            DataSet ds = new DataSet();
            Assembly coaAssembly = Assembly.GetExecutingAssembly();
            // The resource name is the namespace-qualified folder prefix plus fileName; a name
            // that matches no embedded resource yields a null stream.
            string coa = "CYDETOR.TelroNex.ManageAccountBook.SampleChartOfAccounts." + fileName;
            using (Stream stream = coaAssembly.GetManifestResourceStream(coa))
            {
                if (stream == null)
                {
                    throw new AppException(string.Format("Unable to get manifest resource {0}.", coa));
                }
                // XmlReadMode.Auto uses an inline schema when the file has one and otherwise
                // infers tables and columns from the data.
                ds.ReadXml(stream, XmlReadMode.Auto);
            }

            if (ds.Tables["AccType"] == null ||
                ds.Tables["GLMAST"] == null ||
                ds.Tables["PaymentMethod"] == null ||
                ds.Tables["AssetLink"] == null ||
                ds.Tables["StockSet"] == null)
            {
                throw new InvalidSampleChartOfAccountsTemplateFileException(fileName);
            }

            // Replace Local Currency
            if (newLocalCurrencyCode != "RM")
            {
                // The comparison ignores case, so rm or Rm in the sample file is replaced too.
                foreach (DataRow glRow in ds.Tables["GLMAST"].Rows)
                {
                    if (string.Compare(glRow["CurrencyCode"].ToString(), "RM", true) == 0)
                    {
                        glRow["CurrencyCode"] = newLocalCurrencyCode;
                    }
                }
            }

            // Replace empty string to NULL
            foreach (DataRow glRow in ds.Tables["GLMAST"].Rows)
            {
                // Only values that are present but empty are changed and existing nulls are
                // skipped, so afterwards ParentAccNo is either null or non-empty.
                if (glRow["ParentAccNo"] != DBNull.Value && glRow["ParentAccNo"].ToString().Length == 0)
                {
                    glRow["ParentAccNo"] = DBNull.Value;
                }
            }

            // Convert to New Account Code Format
            if (newAccountCodeFormat.Length > 0)
            {
                // Maps each original AccNo to its reformatted value. OldAccNo is the primary key,
                // so an AccNo that appears twice in GLMAST makes Rows.Add throw.
                DataTable accountMapTable = new DataTable();
                accountMapTable.Columns.Add("OldAccNo", typeof(string));
                accountMapTable.Columns.Add("NewAccNo", typeof(string));
                accountMapTable.PrimaryKey = new DataColumn[] { accountMapTable.Columns["OldAccNo"] };

                foreach (DataRow glRow in ds.Tables["GLMAST"].Rows)
                {
                    string oldAccNo = glRow["AccNo"].ToString();
                    string newAccNo = ConvertToNewAccountCodeFormat(oldAccNo, newAccountCodeFormat);
                    accountMapTable.Rows.Add(new object[] { oldAccNo, newAccNo });
                }

                // Sorting by NewAccNo places equal new numbers next to each other, so comparing
                // each with the previous one finds every collision in one pass. The first of each
                // group keeps its value and each later one is recorded for renumbering. For
                // example, with mask 0000, old numbers 123456 and 1234-57 both become 1234, and
                // one of them is recorded.
                DataRow[] rows = accountMapTable.Select("", "NewAccNo");
                string prevNewAccNo = "";
                ArrayList duplicatedOldAccNo = new ArrayList();
                for (int i = 0; i < rows.Length; i++)
                {
                    string newAccNo = rows[i]["NewAccNo"].ToString();
                    // prevNewAccNo starts empty, and converted numbers are as long as the
                    // non-empty mask, so the first row never counts as a duplicate.
                    if (string.Compare(newAccNo, prevNewAccNo, true, System.Globalization.CultureInfo.InvariantCulture) == 0)
                    {
                        duplicatedOldAccNo.Add(rows[i]["OldAccNo"]);
                    }
                    prevNewAccNo = newAccNo;
                }

                // For each recorded entry, positions are tried from the right end. Each position
                // is set to a digit 0 to 9, skipping the digit already there, and the first
                // variant no map entry holds is taken. For example, 1234 first tries 1230 and
                // keeps it if unused. Any position can change, including a literal from the mask.
                // If no single change is free, the entry keeps its duplicate value.
                for (int i = 0; i < duplicatedOldAccNo.Count; i++)
                {
                    DataRow accountMapRow = accountMapTable.Rows.Find(duplicatedOldAccNo[i].ToString());
                    if (accountMapRow != null)
                    {
                        // NewAccNo
                        string newAccNo = accountMapRow["NewAccNo"].ToString();
                        int len = newAccNo.Length;
                        bool replaced = false;
                        for (int j = len - 1; j >= 0; j--)
                        {
                            for (int n = 0; n <= 9; n++)
                            {
                                // Builds the digit by offsetting from '0', so n = 3 gives '3'.
                                char c = System.Convert.ToChar((int)'0' + n);
                                if (newAccNo[j] != c)
                                {
                                    StringBuilder sb = new StringBuilder();
                                    for (int k = 0; k < newAccNo.Length; k++)
                                    {
                                        if (k != j)
                                        {
                                            sb.Append(newAccNo[k]);
                                        }
                                        else
                                        {
                                            sb.Append(c);
                                        }
                                    }
                                    string tempAccNo = sb.ToString();
                                    // The candidate, quoted through
                                    // StringHelper.ToSingleQuoteString for the filter, is checked
                                    // against the whole map. This includes entries renumbered in
                                    // earlier iterations, so two duplicates are not moved onto the
                                    // same new number.
                                    if (accountMapTable.Select(string.Format("NewAccNo = '{0}'", StringHelper.ToSingleQuoteString(tempAccNo))).Length == 0)
                                    {
                                        accountMapRow["NewAccNo"] = tempAccNo;
                                        replaced = true;
                                        break;
                                    }
                                }
                            }
                            // Stops at the first free variant, so at most one character of a
                            // number is changed.
                            if (replaced) break;
                        }  // end for
                    } // end if has
                } // end for duplicatedOldAccNo.Count

                // Convert GLMAST (AccNo, ParentAccNo)
                ConvertTableAccNo(ds.Tables["GLMAST"],
                    new string[] { "AccNo", "ParentAccNo" },
                    accountMapTable);

                // Convert PaymentMethod (BankAccount, BankChargeAccount)
                ConvertTableAccNo(ds.Tables["PaymentMethod"],
                    new string[] { "BankAccount", "BankChargeAccount" },
                    accountMapTable);

                // Convert AssetLink (AssetAccNo, AssetDeprnAccNo)
                ConvertTableAccNo(ds.Tables["AssetLink"],
                    new string[] { "AssetAccNo", "AssetDeprnAccNo" },
                    accountMapTable);

                // Convert StockSet (OpenStock, CloseStock, BalanceStock)
                ConvertTableAccNo(ds.Tables["StockSet"],
                    new string[] { "OpenStock", "CloseStock", "BalanceStock" },
                    accountMapTable);

                // Convert Registry (RegValue)
                if (ds.Tables["Registry"] != null)
                {
                    // Registry values equal to an old account number, such as default accounts,
                    // are rewritten too; other values have no map entry and stay unchanged.
                    ConvertTableAccNo(ds.Tables["Registry"],
                        new string[] { "RegValue" },
                        accountMapTable);
                }
            }  // end if has new account code format


            // The database is touched only from here on; all conversion above works on the
            // in-memory DataSet.
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                // AccType is merged first, then GLMAST, PaymentMethod and AssetLink are appended
                // in this order. StockSet receives new keys, and registry defaults go last through
                // DBRegistry rather than this connection.
                InstallAccType(conn, ds.Tables["AccType"]);
                InstallTable(conn, "GLMAST", ds.Tables["GLMAST"]);
                InstallTable(conn, "PaymentMethod", ds.Tables["PaymentMethod"]);
                InstallTable(conn, "AssetLink", ds.Tables["AssetLink"]);
                InstallStockSet(conn, ds.Tables["StockSet"]);
                if (ds.Tables["Registry"] != null)
                {
                    InstallDefaultAccounts(ds.Tables["Registry"]);
                }
            }
            catch (SqlException e)
            {
                // Only SqlException goes to DataError.HandleSqlException. Other exceptions, such
                // as constraint errors raised by the DataTables, propagate once finally has closed
                // the connection.
                DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion


        #region InstallLocalCurrency

        /// <summary>
        /// Sets the local currency by overwriting the first row of Currency, or adding one when the
        /// table is empty, with the given code, symbol and two words. It then stores the code in
        /// the LocalCurrencyCode registry entry. Other currency rows are not touched. An exception
        /// from the Currency update skips the registry write.
        /// </summary>
        public override void InstallLocalCurrency(string localCurrencyCode, string localCurrencySymbol, string localCurrencyWord, string localCurrencyWord2)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                SqlCommand command = new SqlCommand("SELECT * FROM Currency", conn);
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                DataTable table = new DataTable();
                adapter.Fill(table);
                DataRow row;
                if (table.Rows.Count == 0)
                {
                    row = table.NewRow();
                    table.Rows.Add(row);
                }
                else
                {
                    // The query has no ORDER BY, so this is whichever row the server returns
                    // first.
                    row = table.Rows[0];
                }
                row["CurrencyCode"] = localCurrencyCode;
                row["CurrencySymbol"] = localCurrencySymbol;
                row["CurrencyWord"] = localCurrencyWord;
                row["CurrencyWord2"] = localCurrencyWord2;
                row.EndEdit();

                // The builder only has to exist when Update generates its commands, so attaching
                // it after the edits is enough.
                SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
                adapter.Update(table);
                #region Set Registry

                DBRegistry reg = DBRegistry.Create(myDBSetting);
                BaseRegistryID regID = new LocalCurrencyCode();
                regID.NewValue = localCurrencyCode;
                reg.SetValue(regID);
                #endregion
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion

        #region CopyFromOtherAccountBook

        #region ConvertDocNoFormatName

        /// <summary>
        /// Maps the long default document-number format names to short forms, ignoring case; for
        /// example, Journal Voucher Default becomes JV Default. Any other name longer than 20
        /// characters is cut to its first 20, and shorter names pass through unchanged.
        /// InstallDocNoFormat, InstallDocNoFormatYearlyNumber and InstallPaymentMethod all use it,
        /// so format names and the payment-method references to them come out the same.
        /// </summary>
        private string ConvertDocNoFormatName(string name)
        {
            if (string.Compare(name, "Quotation Default", true) == 0) return "QT Default";
            if (string.Compare(name, "Sales Order Default", true) == 0) return "SO Default";
            if (string.Compare(name, "Delivery Order Default", true) == 0) return "DO Default";
            if (string.Compare(name, "Invoice Default", true) == 0) return "IV Default";
            if (string.Compare(name, "Cash Sale Default", true) == 0) return "CS Default";
            if (string.Compare(name, "Credit Note Default", true) == 0) return "CN Default";
            if (string.Compare(name, "Debit Note Default", true) == 0) return "DN Default";
            if (string.Compare(name, "Cancel Sales Order Default", true) == 0) return "XS Default";
            if (string.Compare(name, "Delivery Return Default", true) == 0) return "DR Default";
            if (string.Compare(name, "Consignment Note Default", true) == 0) return "CG Default";
            if (string.Compare(name, "Request Quotation Default", true) == 0) return "RQ Default";
            if (string.Compare(name, "Purchase Order Default", true) == 0) return "PO Default";
            if (string.Compare(name, "Goods Received Note Default", true) == 0) return "GR Default";
            if (string.Compare(name, "Purchase Invoice Default", true) == 0) return "PI Default";
            if (string.Compare(name, "Cash Purchase Default", true) == 0) return "CP Default";
            if (string.Compare(name, "Purchase Return Default", true) == 0) return "PR Default";
            if (string.Compare(name, "Cancel Purchase Order Default", true) == 0) return "XP Default";
            if (string.Compare(name, "Goods Return Default", true) == 0) return "GT Default";
            if (string.Compare(name, "Supplier Consignment Note Default", true) == 0) return "SG Default";
            if (string.Compare(name, "Stock UOM Conversion Default", true) == 0) return "UOM Default";
            if (string.Compare(name, "Stock Transfer Default", true) == 0) return "XFER Default";
            if (string.Compare(name, "Stock Adjustment Default", true) == 0) return "ADJ Default";
            if (string.Compare(name, "Stock Receive Default", true) == 0) return "SR Default";
            if (string.Compare(name, "Stock Issue Default", true) == 0) return "SI Default";
            if (string.Compare(name, "Stock Write-Off Default", true) == 0) return "WOFF Default";
            if (string.Compare(name, "Stock Assembly Default", true) == 0) return "ASM Default";
            if (string.Compare(name, "Update Cost Default", true) == 0) return "UCost Default";
            if (string.Compare(name, "Payment Voucher Default", true) == 0) return "PV Default";
            if (string.Compare(name, "Receipt Voucher Default", true) == 0) return "RV Default";
            if (string.Compare(name, "Journal Voucher Default", true) == 0) return "JV Default";
            if (name.Length > 20) return name.Substring(0, 20);
            return name;
        }
        #endregion

        /// <summary>
        /// Replaces every document-number format. Existing rows are marked deleted, then each
        /// source row is inserted with its Name passed through ConvertDocNoFormatName and
        /// NextNumber reset to 1. Every other target column is copied directly, so the source must
        /// have each of them.
        /// </summary>
        private void InstallDocNoFormat(SqlConnection conn, DataTable sourceTable)
        {
            SqlCommand command = new SqlCommand("SELECT * FROM DocNoFormat", conn);
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);

            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            DataTable decTable = new DataTable();
            adapter.Fill(decTable);

            // The same Update that inserts the new rows removes these from the database.
            foreach (DataRow decRow in decTable.Rows)
            {
                decRow.Delete();
            }

            foreach (DataRow srcRow in sourceTable.Rows)
            {
                DataRow decRow = decTable.NewRow();
                foreach (DataColumn decColumn in decTable.Columns)
                {
                    if (string.Compare(decColumn.ColumnName, "Name", true) == 0)
                    {
                        decRow[decColumn.ColumnName] = ConvertDocNoFormatName(srcRow[decColumn.ColumnName].ToString());
                    }
                    else if (string.Compare(decColumn.ColumnName, "NextNumber", true) == 0)
                    {
                        decRow[decColumn.ColumnName] = 1;
                    }
                    else
                    {
                        decRow[decColumn.ColumnName] = srcRow[decColumn.ColumnName];
                    }
                }
                decRow.EndEdit();
                decTable.Rows.Add(decRow);
            }

            adapter.Update(decTable);
        }

        /// <summary>
        /// Same replacement as InstallDocNoFormat for DocNoFormatYearlyNumber, except that every
        /// column whose name contains NextNumber, matched case-sensitively by IndexOf, is reset to
        /// 1, however many such columns there are.
        /// </summary>
        private void InstallDocNoFormatYearlyNumber(SqlConnection conn, DataTable sourceTable)
        {
            SqlCommand command = new SqlCommand("SELECT * FROM DocNoFormatYearlyNumber", conn);
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);

            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            DataTable decTable = new DataTable();
            adapter.Fill(decTable);

            foreach (DataRow decRow in decTable.Rows)
            {
                decRow.Delete();
            }

            foreach (DataRow srcRow in sourceTable.Rows)
            {
                DataRow decRow = decTable.NewRow();
                foreach (DataColumn decColumn in decTable.Columns)
                {
                    if (string.Compare(decColumn.ColumnName, "Name", true) == 0)
                    {
                        decRow[decColumn.ColumnName] = ConvertDocNoFormatName(srcRow[decColumn.ColumnName].ToString());
                    }
                    else if (decColumn.ColumnName.IndexOf("NextNumber") >= 0)
                    {
                        decRow[decColumn.ColumnName] = 1;
                    }
                    else
                    {
                        decRow[decColumn.ColumnName] = srcRow[decColumn.ColumnName];
                    }
                }
                decRow.EndEdit();
                decTable.Rows.Add(decRow);
            }

            adapter.Update(decTable);
        }

        /// <summary>
        /// Appends payment methods without clearing existing ones. PaymentFormatName and
        /// ReceiptFormatName pass through ConvertDocNoFormatName so they match the names
        /// InstallDocNoFormat wrote. The source must have these two columns; other columns are
        /// copied only when the source has them.
        /// </summary>
        private void InstallPaymentMethod(SqlConnection conn, DataTable sourceTable)
        {
            SqlCommand command = new SqlCommand("SELECT * FROM PaymentMethod", conn);
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);

            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            DataTable decTable = new DataTable();
            adapter.Fill(decTable);

            foreach (DataRow srcRow in sourceTable.Rows)
            {
                DataRow decRow = decTable.NewRow();
                foreach (DataColumn decColumn in decTable.Columns)
                {
                    if (string.Compare(decColumn.ColumnName, "PaymentFormatName", true) == 0 ||
                        string.Compare(decColumn.ColumnName, "ReceiptFormatName", true) == 0)
                    {
                        decRow[decColumn.ColumnName] = ConvertDocNoFormatName(srcRow[decColumn.ColumnName].ToString());
                    }
                    else if (sourceTable.Columns.Contains(decColumn.ColumnName))
                    {
                        decRow[decColumn.ColumnName] = srcRow[decColumn.ColumnName];
                    }
                }
                decRow.EndEdit();
                decTable.Rows.Add(decRow);
            }

            adapter.Update(decTable);
        }

        /// <summary>
        /// Replaces every tax type. TaxAccNo takes the source InputTaxAccNo when that column
        /// exists, else TaxAccNo, and otherwise stays null. IsDefault is copied when present and
        /// otherwise set to BooleanToText(false). All other target columns are copied directly and
        /// must exist in the source.
        /// </summary>
        private void InstallTaxType(SqlConnection conn, DataTable sourceTable)
        {
            SqlCommand command = new SqlCommand("SELECT * FROM TaxType", conn);
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);

            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            DataTable decTable = new DataTable();
            adapter.Fill(decTable);

            foreach (DataRow decRow in decTable.Rows)
            {
                decRow.Delete();
            }

            foreach (DataRow srcRow in sourceTable.Rows)
            {
                DataRow decRow = decTable.NewRow();
                foreach (DataColumn decColumn in decTable.Columns)
                {
                    if (string.Compare(decColumn.ColumnName, "TaxAccNo", true) == 0)
                    {
                        // When the source has both columns, InputTaxAccNo wins over TaxAccNo.
                        if (sourceTable.Columns.IndexOf("InputTaxAccNo") >= 0)
                        {
                            decRow[decColumn.ColumnName] = srcRow["InputTaxAccNo"];
                        }
                        else if (sourceTable.Columns.IndexOf("TaxAccNo") >= 0)
                        {
                            decRow[decColumn.ColumnName] = srcRow["TaxAccNo"];
                        }
                    }
                    else if (string.Compare(decColumn.ColumnName, "IsDefault", true) == 0)
                    {
                        if (sourceTable.Columns.IndexOf("IsDefault") >= 0)
                        {
                            decRow[decColumn.ColumnName] = srcRow["IsDefault"];
                        }
                        else
                        {
                            decRow[decColumn.ColumnName] = CYDETOR.Data.Convert.BooleanToText(false);
                        }
                    }
                    else
                    {
                        decRow[decColumn.ColumnName] = srcRow[decColumn.ColumnName];
                    }
                }
                decRow.EndEdit();
                decTable.Rows.Add(decRow);
            }

            adapter.Update(decTable);
        }

        /// <summary>
        /// Replaces all LayoutUsers rows with the source rows whose UserID exists in the target
        /// Users table, copying only Title and UserID. Users must already be installed for their
        /// layout assignments to be kept.
        /// </summary>
        private void InstallLayoutUsers(SqlConnection conn, DataTable sourceTable)
        {
            SqlCommand command = new SqlCommand("SELECT * FROM Users", conn);
            SqlDataAdapter adapter = new SqlDataAdapter(command);
            // Key info lets Rows.Find work on userTable; the same adapter is then refilled from
            // LayoutUsers, and the builder targets that table.
            adapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            DataTable userTable = new DataTable();
            adapter.Fill(userTable);
            command.CommandText = "SELECT * FROM LayoutUsers";
            SqlCommandBuilder builder = new SqlCommandBuilder(adapter);
            DataTable decTable = new DataTable();
            adapter.Fill(decTable);

            foreach (DataRow decRow in decTable.Rows)
            {
                decRow.Delete();
            }

            foreach (DataRow srcRow in sourceTable.Rows)
            {
                // Find is given the raw UserID value rather than its string form.
                if (userTable.Rows.Find(srcRow["UserID"]) != null)
                {
                    DataRow decRow = decTable.NewRow();
                    decRow["Title"] = srcRow["Title"];
                    decRow["UserID"] = srcRow["UserID"];

                    decRow.EndEdit();
                    decTable.Rows.Add(decRow);
                }
            }

            adapter.Update(decTable);
        }

        /// <summary>
        /// Copies chart-of-accounts master data from another book into the target through conn,
        /// which the caller opens and closes; the source connection is opened and disposed here.
        /// All source tables are read into one DataSet first and then installed in a fixed order.
        /// Journal, Terms, PriceCategory, DocNoFormat, DocNoFormatYearlyNumber, TaxType and
        /// AccessRight replace the target's rows, and the other tables are merged or appended.
        /// SqlExceptions are not caught here.
        /// </summary>
        public void CopyChartOfAccounts(SqlConnection conn, DBSetting fromDBSetting, bool copyDebtor, bool copyCreditor, string localCurrencyCode)
        {
            SqlConnection connFrom = new SqlConnection(fromDBSetting.ConnectionString);
            try
            {
                connFrom.Open();
                // The source's local currency code, read through the source's own registry, so
                // GLMAST rows in that currency can be switched to localCurrencyCode.
                string fromLocalCurrencyCode = DBRegistry.Create(fromDBSetting).GetString(new LocalCurrencyCode());
                SqlCommand command = new SqlCommand("SELECT * FROM ACCTYPE", connFrom);
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "AccType");
                // Debtor and creditor accounts are left out of GLMAST unless they are being copied
                // too. For example, copyDebtor true with copyCreditor false excludes only the
                // accounts listed in CREDITOR.
                if (copyDebtor & copyCreditor)
                {
                    command.CommandText = "SELECT * FROM GLMAST";
                }
                else if (!copyDebtor && !copyCreditor)
                {
                    command.CommandText = "SELECT * FROM GLMAST WHERE AccNo NOT IN (SELECT AccNo FROM DEBTOR UNION ALL SELECT AccNo FROM CREDITOR)";
                }
                else if (!copyDebtor)
                {
                    command.CommandText = "SELECT * FROM GLMAST WHERE AccNo NOT IN (SELECT AccNo FROM DEBTOR)";
                }
                else
                {
                    command.CommandText = "SELECT * FROM GLMAST WHERE AccNo NOT IN (SELECT AccNo FROM CREDITOR)";
                }
                adapter.Fill(ds, "GLMAST");
                foreach (DataRow glRow in ds.Tables["GLMAST"].Rows)
                {
                    if (string.Compare(glRow["CurrencyCode"].ToString(), fromLocalCurrencyCode, true) == 0)
                    {
                        glRow["CurrencyCode"] = localCurrencyCode;
                    }
                }
                command.CommandText = "SELECT * FROM DocNoFormat";
                adapter.Fill(ds, "DocNoFormat");

                // The source may lack DocNoFormatYearlyNumber. Any exception while reading it is
                // discarded, and the table is then not installed.
                bool hasDocNoYearlyFormat = false;
                try
                {
                    command.CommandText = "SELECT * FROM DocNoFormatYearlyNumber";
                    adapter.Fill(ds, "DocNoFormatYearlyNumber");
                    hasDocNoYearlyFormat = true;
                }
                catch
                {
                }

                command.CommandText = "SELECT * FROM Journal";
                adapter.Fill(ds, "Journal");
                command.CommandText = "SELECT * FROM PaymentMethod";
                adapter.Fill(ds, "PaymentMethod");
                command.CommandText = "SELECT * FROM AssetLink";
                adapter.Fill(ds, "AssetLink");
                command.CommandText = "SELECT * FROM StockSet";
                adapter.Fill(ds, "StockSet");
                command.CommandText = "SELECT * FROM Area";
                adapter.Fill(ds, "Area");
                command.CommandText = "SELECT * FROM Terms";
                adapter.Fill(ds, "Terms");
                command.CommandText = "SELECT * FROM Currency";
                adapter.Fill(ds, "Currency");
                command.CommandText = "SELECT * FROM PriceCategory";
                adapter.Fill(ds, "PriceCategory");
                command.CommandText = "SELECT * FROM Users";
                adapter.Fill(ds, "Users");
                command.CommandText = "SELECT * FROM UserGroup";
                adapter.Fill(ds, "UserGroup");
                command.CommandText = "SELECT * FROM UsersGroup WHERE UserID<>'ADMIN' AND UserGroupID<>'ADMINS'";
                adapter.Fill(ds, "UsersGroup");
                command.CommandText = "SELECT * FROM UsersSalesAgent";
                adapter.Fill(ds, "UsersSalesAgent");
                command.CommandText = "SELECT * FROM UsersPurchaseAgent";
                adapter.Fill(ds, "UsersPurchaseAgent");
                command.CommandText = "SELECT * FROM AccessRight";
                adapter.Fill(ds, "AccessRight");
                command.CommandText = "SELECT * FROM TaxType";
                adapter.Fill(ds, "TaxType");

                // Journal is cleared and replaced before any other table is installed.
                InstallTable(conn, "Journal", ds.Tables["Journal"], true);
                InstallAccType(conn, ds.Tables["AccType"]);
                // Currencies go in without gain and loss accounts, then GLMAST, then
                // InstallCurrency fills FCGainAccount and FCLossAccount once the GLMAST accounts
                // are in the target.
                InstallCurrencyWithoutGainLossAccount(conn, ds.Tables["Currency"]);
                InstallTable(conn, "GLMAST", ds.Tables["GLMAST"]);
                InstallCurrency(conn, ds.Tables["Currency"]);
                // Document formats are installed before PaymentMethod, whose format-name columns
                // go through the same ConvertDocNoFormatName mapping.
                InstallDocNoFormat(conn, ds.Tables["DocNoFormat"]);
                if (hasDocNoYearlyFormat)
                {
                    InstallDocNoFormatYearlyNumber(conn, ds.Tables["DocNoFormatYearlyNumber"]);
                }
                InstallTaxType(conn, ds.Tables["TaxType"]);
                InstallPaymentMethod(conn, ds.Tables["PaymentMethod"]);
                InstallTable(conn, "AssetLink", ds.Tables["AssetLink"]);
                InstallTable(conn, "Area", ds.Tables["Area"]);
                InstallTable(conn, "Terms", ds.Tables["Terms"], true);
                InstallTable(conn, "PriceCategory", ds.Tables["PriceCategory"], true);

                // Users and groups come before UsersGroup, UsersSalesAgent, UsersPurchaseAgent and
                // AccessRight. InstallAccessRight keeps only the rights whose UserID is then
                // present as a user or a group.
                InstallUsers(conn, ds.Tables["Users"]);
                InstallUserGroup(conn, ds.Tables["UserGroup"]);
                InstallTable(conn, "UsersGroup", ds.Tables["UsersGroup"]);
                InstallTable(conn, "UsersSalesAgent", ds.Tables["UsersSalesAgent"]);
                InstallTable(conn, "UsersPurchaseAgent", ds.Tables["UsersPurchaseAgent"]);
                InstallAccessRight(conn, ds.Tables["AccessRight"]);

                // StockSet keys are renumbered from the target's highest key rather than copied.
                InstallStockSet(conn, ds.Tables["StockSet"]);
            }
            finally
            {
                connFrom.Close();
                connFrom.Dispose();
            }
        }

        /// <summary>
        /// Copies debtors along with all sales agents, all debtor types, and the Branch and Contact
        /// rows whose AccNo is a debtor account in the source. Debtor currency codes equal to the
        /// source's local currency are switched to localCurrencyCode. Every table is appended
        /// through InstallTable, so rows are not merged with target rows that have the same key.
        /// </summary>
        public void CopyDebtor(SqlConnection conn, DBSetting fromDBSetting, string localCurrencyCode)
        {
            SqlConnection connFrom = new SqlConnection(fromDBSetting.ConnectionString);
            try
            {
                connFrom.Open();
                string fromLocalCurrencyCode = DBRegistry.Create(fromDBSetting).GetString(new LocalCurrencyCode());
                SqlCommand command = new SqlCommand("SELECT * FROM DEBTOR", connFrom);
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "Debtor");
                foreach (DataRow glRow in ds.Tables["Debtor"].Rows)
                {
                    if (string.Compare(glRow["CurrencyCode"].ToString(), fromLocalCurrencyCode, true) == 0)
                    {
                        glRow["CurrencyCode"] = localCurrencyCode;
                    }
                }
                command.CommandText = "SELECT * FROM SalesAgent";
                adapter.Fill(ds, "SalesAgent");
                command.CommandText = "SELECT * FROM DebtorType";
                adapter.Fill(ds, "DebtorType");
                command.CommandText = "SELECT * FROM Branch WHERE AccNo IN (SELECT AccNo FROM DEBTOR)";
                adapter.Fill(ds, "Branch");
                command.CommandText = "SELECT * FROM Contact WHERE AccNo IN (SELECT AccNo FROM DEBTOR)";
                adapter.Fill(ds, "Contact");

                // Agents and types are installed before DEBTOR, and DEBTOR before Branch and
                // Contact.
                InstallTable(conn, "SalesAgent", ds.Tables["SalesAgent"]);
                InstallTable(conn, "DebtorType", ds.Tables["DebtorType"]);
                InstallTable(conn, "DEBTOR", ds.Tables["Debtor"]);
                InstallTable(conn, "Branch", ds.Tables["Branch"]);
                InstallTable(conn, "Contact", ds.Tables["Contact"]);
            }
            finally
            {
                connFrom.Close();
                connFrom.Dispose();
            }
        }

        /// <summary>
        /// Creditor counterpart of CopyDebtor, bringing purchase agents and creditor types. An
        /// InclusiveTax column is added when the source lacks it, and null InclusiveTax values
        /// become BooleanToText(false), so every copied creditor carries a value.
        /// </summary>
        public void CopyCreditor(SqlConnection conn, DBSetting fromDBSetting, string localCurrencyCode)
        {
            SqlConnection connFrom = new SqlConnection(fromDBSetting.ConnectionString);
            try
            {
                connFrom.Open();
                string fromLocalCurrencyCode = DBRegistry.Create(fromDBSetting).GetString(new LocalCurrencyCode());
                SqlCommand command = new SqlCommand("SELECT * FROM CREDITOR", connFrom);
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "Creditor");

                // Without this column, the InclusiveTax check in the loop below would throw for a
                // source whose Creditor table lacks it.
                if (!ds.Tables["Creditor"].Columns.Contains("InclusiveTax"))
                {
                    ds.Tables["Creditor"].Columns.Add("InclusiveTax", typeof(string));
                }

                foreach (DataRow glRow in ds.Tables["Creditor"].Rows)
                {
                    if (string.Compare(glRow["CurrencyCode"].ToString(), fromLocalCurrencyCode, true) == 0)
                    {
                        glRow["CurrencyCode"] = localCurrencyCode;
                    }

                    if (glRow["InclusiveTax"] == DBNull.Value)
                    {
                        glRow["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(false);
                    }
                }
                command.CommandText = "SELECT * FROM PurchaseAgent";
                adapter.Fill(ds, "PurchaseAgent");
                command.CommandText = "SELECT * FROM CreditorType";
                adapter.Fill(ds, "CreditorType");
                command.CommandText = "SELECT * FROM Branch WHERE AccNo IN (SELECT AccNo FROM CREDITOR)";
                adapter.Fill(ds, "Branch");
                command.CommandText = "SELECT * FROM Contact WHERE AccNo IN (SELECT AccNo FROM CREDITOR)";
                adapter.Fill(ds, "Contact");

                InstallTable(conn, "PurchaseAgent", ds.Tables["PurchaseAgent"]);
                InstallTable(conn, "CreditorType", ds.Tables["CreditorType"]);
                InstallTable(conn, "Creditor", ds.Tables["Creditor"]);
                InstallTable(conn, "Branch", ds.Tables["Branch"]);
                InstallTable(conn, "Contact", ds.Tables["Contact"]);
            }
            finally
            {
                connFrom.Close();
                connFrom.Dispose();
            }
        }

        /// <summary>
        /// Gives every item a new DocKey from the GlobalUniqueKey registry counter, one IncOne call
        /// per row, then appends the rows to Item. The source DocKey values are overwritten in the
        /// DataTable before insertion.
        /// </summary>
        private void InstallItem(SqlConnection conn, DataTable sourceTable)
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID regID = new GlobalUniqueKey();

            foreach (DataRow decRow in sourceTable.Rows)
            {
                decRow["DocKey"] = dbReg.IncOne(regID);
                decRow.EndEdit();
            }
            InstallTable(conn, "Item", sourceTable);
        }

        /// <summary>
        /// Same as InstallItem for ItemPrice, assigning ItemPriceKey from the same GlobalUniqueKey
        /// counter that item DocKeys come from.
        /// </summary>
        private void InstallItemPrice(SqlConnection conn, DataTable sourceTable)
        {
            DBRegistry dbReg = DBRegistry.Create(myDBSetting);
            BaseRegistryID regID = new GlobalUniqueKey();

            foreach (DataRow decRow in sourceTable.Rows)
            {
                decRow["ItemPriceKey"] = dbReg.IncOne(regID);
                decRow.EndEdit();
            }
            InstallTable(conn, "ItemPrice", sourceTable);
        }

        /// <summary>
        /// Copies stock items along with their UOMs, BOMs, prices, groups, types and replacements.
        /// ItemUOM balance quantities are zeroed and item and price keys are reassigned. When
        /// copyCOA is false, the eight account-code columns of every item group are set to null, so
        /// no source account numbers are carried over. Groups and types are installed before items,
        /// and items before the tables that follow them.
        /// </summary>
        public void CopyStockItem(SqlConnection conn, DBSetting fromDBSetting, bool copyCOA)
        {
            SqlConnection connFrom = new SqlConnection(fromDBSetting.ConnectionString);
            try
            {
                connFrom.Open();
                SqlCommand command = new SqlCommand("SELECT * FROM ITEM", connFrom);
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "Item");
                command.CommandText = "SELECT * FROM ItemUOM";
                adapter.Fill(ds, "ItemUOM");

                foreach (DataRow decRow in ds.Tables["ItemUOM"].Rows)
                {
                    decRow.BeginEdit();
                    // BalQty is reset so no balance quantity is carried over from the source book.
                    decRow["BalQty"] = 0;
                    decRow.EndEdit();
                }

                command.CommandText = "SELECT * FROM ItemBOM";
                adapter.Fill(ds, "ItemBOM");
                command.CommandText = "SELECT * FROM ItemPrice";
                adapter.Fill(ds, "ItemPrice");
                command.CommandText = "SELECT * FROM ItemGroup";
                adapter.Fill(ds, "ItemGroup");

                if (!copyCOA)
                {
                    foreach (DataRow decRow in ds.Tables["ItemGroup"].Rows)
                    {
                        decRow.BeginEdit();
                        decRow["SalesCode"] = DBNull.Value;
                        decRow["CashSalesCode"] = DBNull.Value;
                        decRow["SalesReturnCode"] = DBNull.Value;
                        decRow["SalesDiscountCode"] = DBNull.Value;
                        decRow["PurchaseDiscountCode"] = DBNull.Value;
                        decRow["PurchaseCode"] = DBNull.Value;
                        decRow["PurchaseReturnCode"] = DBNull.Value;
                        decRow["BalanceStockCode"] = DBNull.Value;
                        decRow.EndEdit();
                    }
                }

                command.CommandText = "SELECT * FROM ItemType";
                adapter.Fill(ds, "ItemType");
                command.CommandText = "SELECT * FROM ItemReplacement";
                adapter.Fill(ds, "ItemReplacement");

                InstallTable(conn, "ItemGroup", ds.Tables["ItemGroup"]);
                InstallTable(conn, "ItemType", ds.Tables["ItemType"]);

                // InstallItem is used instead of InstallTable so each item receives a new DocKey.
                InstallItem(conn, ds.Tables["Item"]);
                InstallTable(conn, "ItemUOM", ds.Tables["ItemUOM"]);
                InstallTable(conn, "ItemBOM", ds.Tables["ItemBOM"]);
                InstallItemPrice(conn, ds.Tables["ItemPrice"]);
                InstallTable(conn, "ItemReplacement", ds.Tables["ItemReplacement"]);
            }
            finally
            {
                connFrom.Close();
                connFrom.Dispose();
            }
        }

        /// <summary>
        /// Appends the source book's Report and Layout rows, and replaces LayoutUsers with the
        /// source assignments whose user exists in the target.
        /// </summary>
        public void CopyReportLayout(SqlConnection conn, DBSetting fromDBSetting)
        {
            SqlConnection connFrom = new SqlConnection(fromDBSetting.ConnectionString);
            try
            {
                connFrom.Open();
                SqlCommand command = new SqlCommand("SELECT * FROM Report", connFrom);
                SqlDataAdapter adapter = new SqlDataAdapter(command);
                DataSet ds = new DataSet();
                adapter.Fill(ds, "Report");
                command.CommandText = "SELECT * FROM Layout";
                adapter.Fill(ds, "Layout");
                command.CommandText = "SELECT * FROM LayoutUsers";
                adapter.Fill(ds, "LayoutUsers");

                InstallTable(conn, "Report", ds.Tables["Report"]);
                InstallTable(conn, "Layout", ds.Tables["Layout"]);
                InstallLayoutUsers(conn, ds.Tables["LayoutUsers"]);
            }
            finally
            {
                connFrom.Close();
                connFrom.Dispose();
            }
        }

        /// <summary>
        /// Entry point for copying from another book. It opens one connection to the target and
        /// runs the chosen steps in the order chart of accounts, debtors, creditors, stock items,
        /// report layouts, all through that connection. copyDebtor and copyCreditor also decide
        /// which GLMAST accounts CopyChartOfAccounts includes, and copyCOA decides whether item
        /// groups keep their account codes. No transaction spans the steps, so work written before
        /// an exception stays in the target. SqlExceptions go to DataError.HandleSqlException, and
        /// the connection is closed and disposed in every case.
        /// </summary>
        public override void CopyFromOtherAccountBook(DBSetting fromDBSetting, bool copyCOA, bool copyDebtor, bool copyCreditor, bool copyStockItem, bool copyReportLayout, string localCurrencyCode)
        {
            SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
            try
            {
                conn.Open();
                if (copyCOA)
                {
                    #region Chart of Accounts
                    CopyChartOfAccounts(conn, fromDBSetting, copyDebtor, copyCreditor, localCurrencyCode);
                    #endregion
                }

                if (copyDebtor)
                {
                    #region Debtor
                    CopyDebtor(conn, fromDBSetting, localCurrencyCode);
                    #endregion
                }

                if (copyCreditor)
                {
                    #region Creditor
                    CopyCreditor(conn, fromDBSetting, localCurrencyCode);
                    #endregion
                }

                if (copyStockItem)
                {
                    #region Stock Item, Stock Group
                    CopyStockItem(conn, fromDBSetting, copyCOA);
                    #endregion
                }

                if (copyReportLayout)
                {
                    #region Report Layout

                    CopyReportLayout(conn, fromDBSetting);
                    #endregion
                }
            }
            catch (SqlException e)
            {
                DataError.HandleSqlException(e);
            }
            finally
            {
                conn.Close();
                conn.Dispose();
            }
        }
        #endregion
    }
}
