/*
 * Records price plan changes as rows in POSEventLog, either immediately through Log or deferred
 * through LogToCacheTable, whose rows stay in memory until FlushCacheTable inserts them or
 * ClearCacheTable discards them. FlushCacheTable replaces the [DocumentNo] placeholder in cached
 * text with the number it is given. BuildAuditLogFromAuditColumnMap turns a DataRow and a column
 * map into readable text for additions, deletions and edits. Edits are described by the GetAudit*
 * helpers, which compare each column's current and original row versions. A per-thread counter,
 * raised by DisableAuditTrail and lowered by EnableAuditTrail, makes Log skip writing while it is
 * above zero.
 */
using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.CommonAccounting.Stock
{
    /// <summary>
    /// Each instance holds its own cache table, so rows cached through one instance can only be
    /// flushed or cleared through that same instance.
    /// </summary>
    public class PricePlanAuditTrail
    {
        /// <summary>
        /// The numeric values are what get stored in the EventType column of POSEventLog and of the
        /// cache table.
        /// </summary>
        public enum EventType
        {
            New = 0,
            Edit = 1,
            Delete = 2,
            Void = 3,
            Unvoid = 4
        }

        private DBSetting myDBSetting;
        private GeneralSetting myGeneralSetting;
        private DecimalSetting myDecimalSetting;
        private CYDETOR.TelroNex.Authentication.UserAuthentication myUserAuthentication;
        /// <summary>
        /// Because of ThreadStatic, each thread keeps its own count, and a thread that has never
        /// touched it starts at zero. Disabling on one thread therefore does not silence Log on
        /// another thread.
        /// </summary>
        [ThreadStatic()]
        private static int myAuditTrailCounter = 0;
        /// <summary>
        /// Created on the first LogToCacheTable call, so it stays null until something is cached.
        /// </summary>
        private DataTable myAuditTrailCacheTable;

        /// <summary>
        /// All three dependent settings are taken from the same DBSetting, and that DBSetting is
        /// the one Log uses for its user lookup and insert.
        /// </summary>
        public PricePlanAuditTrail(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myGeneralSetting = GeneralSetting.GetOrCreate(dbSetting);
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(dbSetting);
        }
        /// <summary>
        /// The columns mirror the POSEventLog fields that FlushCacheTable writes. EventDateTime and
        /// Guid are left out because they are produced at flush time.
        /// </summary>
        private void CreateAuditTrailCacheTable()
        {
            myAuditTrailCacheTable = new DataTable();

            myAuditTrailCacheTable.Columns.Add("UserID", typeof(string));
            myAuditTrailCacheTable.Columns.Add("ComputerName", typeof(string));
            myAuditTrailCacheTable.Columns.Add("EventType", typeof(byte));
            myAuditTrailCacheTable.Columns.Add("Description", typeof(string));
            myAuditTrailCacheTable.Columns.Add("EventMessage", typeof(string));
            myAuditTrailCacheTable.Columns.Add("TerminalID", typeof(string));
            myAuditTrailCacheTable.Columns.Add("IsTesting", typeof(string));
            myAuditTrailCacheTable.Columns.Add("Sync", typeof(string));
            myAuditTrailCacheTable.Columns.Add("SourceGuid", typeof(Guid));
        }
        /// <summary>
        /// The disable counter is not checked here, so rows are cached even while Log is
        /// suppressed. The description is cut to 50 characters now, while the [DocumentNo]
        /// placeholder in it is only replaced later, in FlushCacheTable.
        /// </summary>
        public void LogToCacheTable(EventType evType, string terminalID, bool isTesting, bool isSync, Guid sourceGuid, string description, string message)
        {
            if (myAuditTrailCacheTable == null)
            {
                CreateAuditTrailCacheTable();
            }

            string computerName = Environment.MachineName;
            // The machine name is kept to at most 20 characters. For example, a 25-character name
            // keeps its first 20.
            if (computerName.Length > 20) computerName = computerName.Substring(0, 20);

            if (description.Length > 50) description = description.Substring(0, 50);

            // "ADMIN" stays as the user when nobody is logged in or when the lookup of the login
            // user in PosUser yields null.
            string userID = "ADMIN";
            if (myUserAuthentication.IsLogin)
            {
                // Each call performs this query again. Nothing here caches the mapped user between
                // calls.
                object objBackendUserID = myDBSetting.ExecuteScalar("Select Top 1 UserID From PosUser Where BackEndUserID=?", myUserAuthentication.LoginUserID);
                if (objBackendUserID != null)
                {
                    userID = objBackendUserID.ToString();
                }
            }

            DataRow row = myAuditTrailCacheTable.NewRow();
            row["UserID"] = userID;
            row["ComputerName"] = computerName;
            row["EventType"] = evType;
            row["Description"] = description;
            row["EventMessage"] = message;
            row["TerminalID"] = terminalID;
            // IsTesting and Sync are stored in the text form produced by BooleanToText rather than
            // as bool.
            row["IsTesting"] = CYDETOR.Data.Convert.BooleanToText(isTesting);
            row["Sync"] = CYDETOR.Data.Convert.BooleanToText(isSync);
            row["SourceGuid"] = sourceGuid;
            myAuditTrailCacheTable.Rows.Add(row);
        }

        /// <summary>
        /// Rows are written through the dbSetting argument, not through the DBSetting the instance
        /// was built with. The method does nothing if nothing was ever cached.
        /// </summary>
        public void FlushCacheTable(DBSetting dbSetting, string actualDocNo)
        {
            if (myAuditTrailCacheTable == null)
            {
                return;
            }
            foreach (DataRow row in myAuditTrailCacheTable.Rows)
            {
                // EventDateTime is the server time at flush, not the time the row was cached. Each
                // row gets a fresh Guid, and Sync is always written as "F", whatever the cached
                // Sync value was.
                dbSetting.ExecuteNonQuery("INSERT INTO POSEventLog (EventDateTime, UserID, TerminalID, ComputerName, IsTesting, EventType, Description, EventMessage, Guid, Sync, SourceGuid) VALUES (?,?,?,?,?,?,?,?,?,?,?)",
                            dbSetting.GetServerTime(), row["UserID"], row["TerminalID"], row["ComputerName"], row["IsTesting"], row["EventType"], row["Description"].ToString().Replace("[DocumentNo]", actualDocNo), row["EventMessage"].ToString().Replace("[DocumentNo]", actualDocNo), Guid.NewGuid(), "F", row["SourceGuid"]);
            }
            // The cache is cleared only after every insert has returned. If an insert throws, the
            // table keeps all its rows, including ones already written, and a later flush would
            // insert those again.
            myAuditTrailCacheTable.Clear();
        }

        /// <summary>
        /// Drops cached rows without writing them. The table object itself is kept for reuse.
        /// </summary>
        public void ClearCacheTable()
        {
            if (myAuditTrailCacheTable != null)
            {
                myAuditTrailCacheTable.Clear();
            }
        }
        /// <summary>
        /// Undoes one DisableAuditTrail call on the current thread. The count never goes below
        /// zero, so extra calls have no effect.
        /// </summary>
        public static void EnableAuditTrail()
        {
            if (myAuditTrailCounter > 0)
            {
                myAuditTrailCounter--;
            }
        }
        /// <summary>
        /// Calls nest: after two calls, Log stays silent until EnableAuditTrail has been called
        /// twice on the same thread.
        /// </summary>
        public static void DisableAuditTrail()
        {
            myAuditTrailCounter++;
        }

        /// <summary>
        /// Builds a new instance, and so looks up all of its settings, on every call.
        /// </summary>
        public static void Log(DBSetting dbSetting, EventType evType, string description, string message)
        {
            PricePlanAuditTrail log = new PricePlanAuditTrail(dbSetting);
            log.Log(evType, description, message);
        }
        /// <summary>
        /// Unlike the cached path, this inserts at once and writes no TerminalID or SourceGuid.
        /// IsTesting is always written as "F".
        /// </summary>
        public void Log(EventType evType, string description, string message)
        {
            // Any nonzero count on the current thread skips the whole method, so no user lookup or
            // insert happens.
            if (myAuditTrailCounter != 0)
            {
                return;
            }

            string computerName = Environment.MachineName;
            if (computerName.Length > 20) computerName = computerName.Substring(0, 20);

            if (description.Length > 50) description = description.Substring(0, 50);

            string userID = "ADMIN";
            if (myUserAuthentication.IsLogin)
            {
                object objBackendUserID = myDBSetting.ExecuteScalar("Select Top 1 UserID From PosUser Where BackEndUserID=?", myUserAuthentication.LoginUserID);
                if (objBackendUserID != null)
                {
                    userID = objBackendUserID.ToString();
                }
            }

            myDBSetting.ExecuteNonQuery("INSERT INTO POSEventLog (EventDateTime, UserID, ComputerName, EventType, Description, EventMessage, Guid, Sync, IsTesting) VALUES (?,?,?,?,?,?,?,?,?)",
                        myDBSetting.GetServerTime(), userID, computerName, evType, description, message, Guid.NewGuid(), "F", "F");
        }

        /// <summary>
        /// Returns an empty string when nothing changed, so callers can test the result's length.
        /// The row must have an Original version, which a newly added row lacks.
        /// </summary>
        public string GetAuditString(DataRow row, string fieldName, string fieldDesc)
        {
            string newValue = row[fieldName].ToString();
            // DBNull.ToString() gives an empty string, so a change between DBNull and an empty
            // string is not reported.
            string oldValue = row[fieldName, DataRowVersion.Original].ToString();

            if (newValue != oldValue)
            {
                return Localization.Localizer.GetString(POSPricePlanStringID.FromTo, fieldDesc, oldValue, newValue);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Both versions are converted before they are compared, and both are formatted with the
        /// general date format for the message.
        /// </summary>
        public string GetAuditDate(DataRow row, string fieldName, string fieldDesc)
        {
            DateTime oldValue = Convert.ToDateTime(row[fieldName, DataRowVersion.Original]);
            DateTime newValue = Convert.ToDateTime(row[fieldName]);
            if (newValue.CompareTo(oldValue) != 0)
            {
                return Localization.Localizer.GetString(POSPricePlanStringID.FromTo, fieldDesc, myGeneralSetting.FormatDate(oldValue), myGeneralSetting.FormatDate(newValue));
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// If both versions are DBNull, no change is reported. Otherwise each side goes through
        /// TextToBoolean and is shown with FormatBoolean.
        /// </summary>
        public string GetAuditBoolean(DataRow row, string fieldName, string fieldDesc)
        {
            string result = "";

            if (row[fieldName, DataRowVersion.Original] == DBNull.Value && row[fieldName] == DBNull.Value)
            {
                return result;
            }

            bool oldValue = Convert.TextToBoolean(row[fieldName, DataRowVersion.Original]);
            bool currentValue = Convert.TextToBoolean(row[fieldName]);

            if (currentValue != oldValue)
            {
                return Localization.Localizer.GetString(POSPricePlanStringID.FromTo, fieldDesc, GeneralSetting.FormatBoolean(oldValue), GeneralSetting.FormatBoolean(currentValue));
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Change detection uses the converted decimals, but display checks the raw values so that
        /// a DBNull side is shown with the localized Null text. For example, an old value of 5 and
        /// a new value of 7 give FromTo with fieldDesc, FormatQuantity(5) and FormatQuantity(7).
        /// </summary>
        public string GetAuditQuantity(DataRow row, string fieldName, string fieldDesc)
        {
            decimal currentValue = Convert.ToDecimal(row[fieldName]);
            decimal oldValue = Convert.ToDecimal(row[fieldName, DataRowVersion.Original]);

            if (currentValue != oldValue)
            {
                string ov;

                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    ov = Localization.Localizer.GetString(POSPricePlanStringID.Null);
                }
                else
                {
                    ov = myDecimalSetting.FormatQuantity(oldValue);
                }

                string cv;
                if (row[fieldName] == DBNull.Value)
                {
                    cv = Localization.Localizer.GetString(POSPricePlanStringID.Null); ;
                }
                else
                {
                    cv = myDecimalSetting.FormatQuantity(currentValue);
                }

                return Localization.Localizer.GetString(POSPricePlanStringID.FromTo, fieldDesc, ov, cv);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Same pattern as GetAuditQuantity, but both sides are formatted with FormatCost.
        /// </summary>
        public string GetAuditCost(DataRow row, string fieldName, string fieldDesc)
        {
            decimal currentValue = Convert.ToDecimal(row[fieldName]);
            decimal oldValue = Convert.ToDecimal(row[fieldName, DataRowVersion.Original]);

            if (currentValue != oldValue)
            {
                string ov;
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    ov = Localization.Localizer.GetString(POSPricePlanStringID.Null);
                }
                else
                {
                    ov = myDecimalSetting.FormatCost(oldValue);
                }

                string cv;
                if (row[fieldName] == DBNull.Value)
                {
                    cv = Localization.Localizer.GetString(POSPricePlanStringID.Null);
                }
                else
                {
                    cv = myDecimalSetting.FormatCost(currentValue);
                }


                return Localization.Localizer.GetString(POSPricePlanStringID.FromTo, fieldDesc, ov, cv);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Same pattern as GetAuditQuantity, with values shown through FormatSalesPrice.
        /// </summary>
        public string GetAuditPrice(DataRow row, string fieldName, string fieldDesc)
        {
            decimal currentValue = Convert.ToDecimal(row[fieldName]);
            decimal oldValue = Convert.ToDecimal(row[fieldName, DataRowVersion.Original]);

            if (currentValue != oldValue)
            {
                string ov;
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    ov = Localization.Localizer.GetString(POSPricePlanStringID.Null);
                }
                else
                {
                    ov = myDecimalSetting.FormatSalesPrice(oldValue);
                }

                string cv;
                if (row[fieldName] == DBNull.Value)
                {
                    cv = Localization.Localizer.GetString(POSPricePlanStringID.Null);
                }
                else
                {
                    cv = myDecimalSetting.FormatSalesPrice(currentValue);
                }


                return Localization.Localizer.GetString(POSPricePlanStringID.FromTo, fieldDesc, ov, cv);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Same pattern as GetAuditQuantity, with values shown through FormatPercent.
        /// </summary>
        public string GetAuditPercent(DataRow row, string fieldName, string fieldDesc)
        {
            decimal currentValue = Convert.ToDecimal(row[fieldName]);
            decimal oldValue = Convert.ToDecimal(row[fieldName, DataRowVersion.Original]);

            if (currentValue != oldValue)
            {
                string ov;
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    ov = Localization.Localizer.GetString(POSPricePlanStringID.Null);
                }
                else
                {
                    ov = myDecimalSetting.FormatPercent(oldValue);
                }

                string cv;
                if (row[fieldName] == DBNull.Value)
                {
                    cv = Localization.Localizer.GetString(POSPricePlanStringID.Null);
                }
                else
                {
                    cv = myDecimalSetting.FormatPercent(currentValue);
                }


                return Localization.Localizer.GetString(POSPricePlanStringID.FromTo, fieldDesc, ov, cv);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Same pattern as GetAuditQuantity, with values shown through FormatCurrency.
        /// </summary>
        public string GetAuditCurrency(DataRow row, string fieldName, string fieldDesc)
        {
            decimal currentValue = Convert.ToDecimal(row[fieldName]);
            decimal oldValue = Convert.ToDecimal(row[fieldName, DataRowVersion.Original]);

            if (currentValue != oldValue)
            {
                string ov;
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    ov = Localization.Localizer.GetString(POSPricePlanStringID.Null);
                }
                else
                {
                    ov = myDecimalSetting.FormatCurrency(oldValue);
                }

                string cv;
                if (row[fieldName] == DBNull.Value)
                {
                    cv = Localization.Localizer.GetString(POSPricePlanStringID.Null); ;
                }
                else
                {
                    cv = myDecimalSetting.FormatCurrency(currentValue);
                }

                return Localization.Localizer.GetString(POSPricePlanStringID.FromTo, fieldDesc, ov, cv);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Same pattern as GetAuditQuantity, with values shown through FormatCurrencyRate.
        /// </summary>
        public string GetAuditCurrencyRate(DataRow row, string fieldName, string fieldDesc)
        {
            decimal currentValue = Convert.ToDecimal(row[fieldName]);
            decimal oldValue = Convert.ToDecimal(row[fieldName, DataRowVersion.Original]);

            if (currentValue != oldValue)
            {
                string ov;
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    ov = Localization.Localizer.GetString(POSPricePlanStringID.Null);
                }
                else
                {
                    ov = myDecimalSetting.FormatCurrencyRate(oldValue);
                }
                string cv;
                if (row[fieldName] == DBNull.Value)
                {
                    cv = Localization.Localizer.GetString(POSPricePlanStringID.Null); ;
                }
                else
                {
                    cv = myDecimalSetting.FormatCurrencyRate(currentValue);
                }


                return Localization.Localizer.GetString(POSPricePlanStringID.FromTo, fieldDesc, ov, cv);
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Same pattern as the decimal helpers, but compared as Int32 and shown with plain ToString
        /// under the current culture.
        /// </summary>
        public string GetAuditInt32(DataRow row, string fieldName, string fieldDesc)
        {
            Int32 currentValue = Convert.ToInt32(row[fieldName]);
            Int32 oldValue = Convert.ToInt32(row[fieldName, DataRowVersion.Original]);

            if (currentValue != oldValue)
            {
                string ov;
                if (row[fieldName, DataRowVersion.Original] == DBNull.Value)
                {
                    ov = Localization.Localizer.GetString(POSPricePlanStringID.Null);
                }
                else
                {
                    ov = oldValue.ToString();
                }

                string cv;
                if (row[fieldName] == DBNull.Value)
                {
                    cv = Localization.Localizer.GetString(POSPricePlanStringID.Null);
                }
                else
                {
                    cv = currentValue.ToString();
                }


                return Localization.Localizer.GetString(POSPricePlanStringID.FromTo, fieldDesc, ov, cv);
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Void and Unvoid match none of the branches, so they return an empty string. A non-empty
        /// result gets one extra newline at the end, which leaves a blank line after the entry.
        /// </summary>
        public string BuildAuditLogFromAuditColumnMap(PricePlanAuditColumnMap columnMap, EventType eventType, DataRow row)
        {
            string result;
            StringBuilder log = new StringBuilder();
            if (eventType == EventType.New)
            {
                string colValue;
                string indent = "";

                // New only produces output for a row still in the Added state. For any other state
                // the result is empty.
                if (row.RowState == DataRowState.Added)
                {
                    log.Append("Add " + columnMap.DisplayName + Environment.NewLine);
                    for (int i = 0; i < columnMap.Count; i++)
                    {
                        colValue = GetColumnValue(columnMap[i], row);
                        if (colValue.Length > 0) log.Append(indent + colValue);
                    }
                }
            }
            else if (eventType == EventType.Delete)
            {
                string colValue;
                // The Delete header is written even if every column turns out empty.
                log.Append("Delete " + columnMap.DisplayName + Environment.NewLine);
                string indent = "";

                for (int i = 0; i < columnMap.Count; i++)
                {
                    // A deleted row's Current version cannot be read, so its values come from
                    // Original. A row that is not yet marked deleted uses its current values.
                    if (row.RowState == DataRowState.Deleted)
                    {
                        colValue = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                    }
                    else
                    {
                        colValue = GetColumnValue(columnMap[i], row);
                    }
                    if (colValue.Length > 0) log.Append(indent + colValue);
                }

            }
            else if (eventType == EventType.Edit)
            {
                // Only a Modified row has both versions that the GetAudit* comparisons read. Any
                // other row state gives an empty result.
                if (row.RowState == DataRowState.Modified)
                {
                    string keyValue;
                    string logEdit;
                    string keyValueDesc = "";
                    string colValue;
                    bool modified;

                    for (int i = 0; i < columnMap.Count; i++)
                    {
                        if (columnMap[i].IsKeyColumn)
                        {
                            // Adds a separator between keys, but not one after a separator that is
                            // already there.
                            if (keyValueDesc.Length > 0 && !keyValueDesc.EndsWith(", ")) keyValueDesc += ", ";
                            keyValue = GetColumnValue(columnMap[i], row, DataRowVersion.Original);
                            // Each key value ends with a newline. The code drops its last two
                            // characters as that newline, so "Code: A1" followed by a newline
                            // becomes "Code: A1".
                            if (keyValue.Length >= 2)
                            {
                                keyValue = keyValue.Substring(0, keyValue.Length - 2);
                            }
                            else if (keyValue.Length == 0 && keyValueDesc.Length >= 2)
                            {
                                // An empty key value removes the ", " just added. For example,
                                // "Code: A1, " becomes "Code: A1" again, so a missing key leaves
                                // no trailing comma.
                                keyValueDesc = keyValueDesc.Substring(0, keyValueDesc.Length - 2);
                            }
                            keyValueDesc = keyValueDesc + keyValue;
                        }
                    }

                    // With keys "Code: A1" and "Type: X", the header reads "Edit <DisplayName>:
                    // Code: A1, Type: X".
                    if (keyValueDesc.Length > 0)
                    {
                        logEdit = "Edit " + columnMap.DisplayName + ": " + keyValueDesc + Environment.NewLine;
                    }
                    else
                    {
                        logEdit = "Edit " + columnMap.DisplayName + Environment.NewLine;
                    }

                    // The header is kept only if at least one column reported a change, so an edit
                    // that changes no mapped column logs nothing.
                    modified = false;
                    for (int i = 0; i < columnMap.Count; i++)
                    {
                        colValue = GetEditColumnValue(columnMap[i], row);
                        if (colValue.Length > 0)
                        {
                            logEdit += colValue;
                            modified = true;
                        }
                    }

                    if (modified)
                    {
                        log.Append(logEdit);
                    }
                }
            }

            result = log.ToString();
            // Whitespace-only output counts as empty and gets no extra newline.
            if (result.TrimEnd().Length > 0)
            {
                result += Environment.NewLine;
            }
            return result;
        }
        /// <summary>
        /// Uses the Current version, which a deleted row does not have.
        /// </summary>
        private string GetColumnValue(PricePlanAuditColumn col, DataRow row)
        {
            return GetColumnValue(col, row, DataRowVersion.Current);
        }
        private string GetColumnValue(PricePlanAuditColumn col, DataRow row, DataRowVersion version)
        {
            string columnValue;
            string colName = col.Name;
            // An ItemCode column is always left out, even when it is a key column, and so is any
            // column whose value is DBNull in the chosen version.
            if (colName == "ItemCode" || row[colName, version] == DBNull.Value)
            {
                return "";
            }
            string colDesc = col.DisplayText;
            switch (col.ColumnType)
            {
                case PricePlanDocumentAuditTrail.ColumnType.Boolean:
                    // The literal "True" or "False" is used here, while edit messages use
                    // GeneralSetting.FormatBoolean.
                    columnValue = Convert.TextToBoolean(row[colName, version]) ? "True" : "False";
                    break;
                case PricePlanDocumentAuditTrail.ColumnType.Date:
                    columnValue = myGeneralSetting.FormatDate(Convert.ToDateTime(row[colName, version]));
                    break;
                case PricePlanDocumentAuditTrail.ColumnType.Int32:
                    columnValue = Convert.ToInt32(row[colName, version]).ToString();
                    break;
                case PricePlanDocumentAuditTrail.ColumnType.String:
                    columnValue = row[colName, version].ToString();
                    // An empty string value is left out entirely instead of being written as
                    // "Label: ".
                    if (columnValue.Length == 0) return "";
                    break;
                case PricePlanDocumentAuditTrail.ColumnType.Cost:
                    columnValue = myDecimalSetting.FormatCost(Convert.ToDecimal(row[colName, version]));
                    break;
                case PricePlanDocumentAuditTrail.ColumnType.Currency:
                    columnValue = myDecimalSetting.FormatCurrency(Convert.ToDecimal(row[colName, version]));
                    break;
                case PricePlanDocumentAuditTrail.ColumnType.CurrencyRate:
                    columnValue = myDecimalSetting.FormatCurrencyRate(Convert.ToDecimal(row[colName, version]));
                    break;
                case PricePlanDocumentAuditTrail.ColumnType.Percentage:
                    columnValue = myDecimalSetting.FormatPercent(Convert.ToDecimal(row[colName, version]));
                    break;
                case PricePlanDocumentAuditTrail.ColumnType.Price:
                    columnValue = myDecimalSetting.FormatSalesPrice(Convert.ToDecimal(row[colName, version]));
                    break;
                case PricePlanDocumentAuditTrail.ColumnType.Quantity:
                    columnValue = myDecimalSetting.FormatQuantity(Convert.ToDecimal(row[colName, version]));
                    break;
                default:
                    columnValue = row[colName, version].ToString();
                    if (columnValue.Length == 0) return "";
                    break;
            }

            // Each entry ends with a newline. The key handling in BuildAuditLogFromAuditColumnMap
            // relies on that ending.
            return colDesc + ": " + columnValue + Environment.NewLine;
        }

        /// <summary>
        /// Sends each column to the GetAudit* helper for its type. Unlike GetColumnValue, it does
        /// not leave out ItemCode columns.
        /// </summary>
        private string GetEditColumnValue(PricePlanAuditColumn col, DataRow row)
        {
            string colName = col.Name;
            string colDesc = col.DisplayText;
            switch (col.ColumnType)
            {
                case PricePlanDocumentAuditTrail.ColumnType.Boolean:
                    return GetAuditBoolean(row, colName, colDesc);
                case PricePlanDocumentAuditTrail.ColumnType.Date:
                    return GetAuditDate(row, colName, colDesc);
                case PricePlanDocumentAuditTrail.ColumnType.Int32:
                    return GetAuditInt32(row, colName, colDesc);
                case PricePlanDocumentAuditTrail.ColumnType.String:
                    return GetAuditString(row, colName, colDesc);
                case PricePlanDocumentAuditTrail.ColumnType.Cost:
                    return GetAuditCost(row, colName, colDesc);
                case PricePlanDocumentAuditTrail.ColumnType.Currency:
                    return GetAuditCurrency(row, colName, colDesc);
                case PricePlanDocumentAuditTrail.ColumnType.CurrencyRate:
                    return GetAuditCurrencyRate(row, colName, colDesc);
                case PricePlanDocumentAuditTrail.ColumnType.Percentage:
                    return GetAuditPercent(row, colName, colDesc);
                case PricePlanDocumentAuditTrail.ColumnType.Price:
                    return GetAuditPrice(row, colName, colDesc);
                case PricePlanDocumentAuditTrail.ColumnType.Quantity:
                    return GetAuditQuantity(row, colName, colDesc);
            }
            // A column type with no case here is never reported as changed.
            return "";
        }
    }
}
