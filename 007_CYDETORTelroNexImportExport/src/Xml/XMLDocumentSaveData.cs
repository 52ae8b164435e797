/*
 * Applies imported rows to a database table. SaveData loads the current rows with the given SQL
 * and sets the primary key from the key column names. UpdateTable then looks up each imported row
 * by its key values and acts on its ImportAction text, and SaveData writes the whole table back.
 * Failures caught as AppException are turned into localized messages and appended to the returned
 * string rather than rethrown. UpdateRow copies values column by column, then AdjustTaxAmount
 * moves any tax difference into TaxAdjustment. The remaining helpers copy UDF_ columns, check an
 * action against record existence, and build a SET fragment for audit columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Text;
using System.Threading;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;

namespace CYDETOR.TelroNex.ImportExport.Xml
{
    public static class XmlDocumentSaveData
    {
        /// <summary>
        /// Returns "" without any database access when there are no rows or the SQL is empty.
        /// Otherwise it returns the row messages from UpdateTable followed by any load or save
        /// failure. The save runs even when some rows were rejected; those rows are simply absent
        /// from the master table.
        /// </summary>
        public static string SaveData(DBSetting dbSetting, string sql, string documentType,
            DataTable dtblData, List<string> primarykeys, List<string> excludeColumns,
            List<string> booleanColumns, List<string> xmlProvidedColumns,
            List<XmlCustomDataTypeColumnConverter> customDataTypeColumnsConverter,
            ProgressSaveTableUpdateDelegate saveProgress, ImportData.ImportCriteria importCriteria)
        {
            if (dtblData.Rows.Count == 0)
                return "";
            if (sql == "")
                return "";

            DataTable dtblMaster = new DataTable();
            string errMsg = "";

            List<DataColumn> primaryKey = new List<DataColumn>();
            // This adds to the caller's own list, so the action marker is never copied into master
            // rows by UpdateRow. Repeated calls add duplicates, which Contains tolerates.
            excludeColumns.Add("ImportAction");

            try
            {
                dtblMaster = dbSetting.GetDataTable(sql, true);

                foreach (string key in primarykeys)
                {
                    primaryKey.Add(dtblMaster.Columns[key]);
                }

                // Rows.Find in UpdateTable needs this key. It is built from the same primarykeys
                // list in the same order that UpdateTable uses to collect lookup values.
                dtblMaster.PrimaryKey = primaryKey.ToArray();
                errMsg = UpdateTable(documentType, dtblData, dtblMaster, primarykeys, excludeColumns, booleanColumns, xmlProvidedColumns, customDataTypeColumnsConverter, saveProgress, importCriteria);
                // This line is reached only if the load and every row step completed, because
                // UpdateTable catches AppException per row.
                dbSetting.SimpleSaveDataTable(dtblMaster, sql);
            }
            catch (AppException e)
            {
                if (importCriteria.ShowStackTrack)
                {
                    // With ShowStackTrack set, the stack trace is reported in place of the
                    // exception message.
                    errMsg += Localizer.GetString(ImportExportStringId.ErrorMessage_ErrorAndFailToSave, documentType, e.StackTrace);
                }
                else
                {
                    errMsg += Localizer.GetString(ImportExportStringId.ErrorMessage_ErrorAndFailToSave, documentType, e.Message);
                }
            }
            return errMsg;
        }

        /// <summary>
        /// Handles one imported row at a time against the keyed master table and returns all
        /// messages concatenated. ImportAction values are compared case-insensitively with the
        /// XmlAction names.
        /// </summary>
        private static string UpdateTable(string docType,
            DataTable dtblData, DataTable dtblMaster, List<string> primaryKey,
            List<string> excludeColumns, List<string> booleanColumns, List<string> xmlProvidedColumns, List<XmlCustomDataTypeColumnConverter> customDataTypeColumnsConverter, 
            ProgressSaveTableUpdateDelegate saveProgress, ImportData.ImportCriteria importCriteria)
        {
            string errMsg = "";
            foreach (DataRow rwData in dtblData.Rows)
            {
                List<object> list = new List<object>();
                string progress = Localizer.GetString(ImportExportStringId.ShowMessage_Import, docType);
                int counter = 0;
                // prepare progress string
                foreach (string pKey in primaryKey)
                {
                    // Builds one placeholder per key. With two keys and a localized prefix P,
                    // progress becomes P + "{0},{1}," and the Substring below removes the trailing
                    // comma before formatting with the key values.
                    progress += "{" + counter.ToString() + "},";
                    list.Add(rwData[pKey]);
                    counter++;
                }
                progress = progress.Substring(0, progress.Length - 1);
                // call back progress report
                if (saveProgress != null)
                {
                    // The callback receives one formatted message and a count of 1 per imported
                    // row.
                    saveProgress(string.Format(progress, list.ToArray()), 1);
                }
                // save record
                DataRow rwSave = dtblMaster.Rows.Find(list.ToArray());

                if (rwSave != null)
                {
                    // When DoNotUpdateSameDoc is true, an existing record is left untouched
                    // whatever its action, and no message is produced.
                    if (importCriteria.DoNotUpdateSameDoc == false)
                    {
                        if (string.Compare(rwData["ImportAction"].ToString(), XmlAction.AddUpdate.ToString(), true) == 0 ||
                            string.Compare(rwData["ImportAction"].ToString(), XmlAction.Update.ToString(), true) == 0)
                        {
                            try
                            {
                                // If UpdateRow throws partway, columns it already assigned stay
                                // changed on rwSave.
                                UpdateRow(rwSave, rwData, excludeColumns, booleanColumns, customDataTypeColumnsConverter, xmlProvidedColumns);
                            }
                            catch (AppException e)
                            {
                                if (importCriteria.ShowStackTrack)
                                {
                                    // Only the first key column and its value identify the row in
                                    // the message, even with a composite key.
                                    errMsg += Localizer.GetString(ImportExportStringId.ErrorMessage_FailToUpdate, docType, primaryKey[0], rwData[primaryKey[0]].ToString(), e.StackTrace);
                                }
                                else
                                {
                                    errMsg += Localizer.GetString(ImportExportStringId.ErrorMessage_FailToUpdate, docType, primaryKey[0], rwData[primaryKey[0]].ToString(), e.Message);
                                }
                            }
                        }
                        else if (string.Compare(rwData["ImportAction"].ToString(), XmlAction.Add.ToString(), true) == 0)
                        {
                            // Add expects a new record, so a match is reported and nothing is
                            // changed.
                            errMsg += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotAdd_Exist, primaryKey[0], rwData[primaryKey[0]].ToString(), docType);
                        }
                        else if (string.Compare(rwData["ImportAction"].ToString(), XmlAction.Delete.ToString(), true) == 0)
                        {
                            // Delete only marks the row. The database delete happens when SaveData
                            // saves the table.
                            rwSave.Delete();
                        }
                        else if (string.Compare(rwData["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0)
                        {
                            // Cancel and UnCancel set the flag to "T" or "F" only when the table
                            // has a Cancelled column; otherwise they do nothing. Reference,
                            // Referenced and unknown actions also leave an existing row untouched.
                            if (dtblMaster.Columns.Contains("Cancelled"))
                            {
                                rwSave["Cancelled"] = "T";
                            }
                        }
                        else if (string.Compare(rwData["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                        {
                            if (dtblMaster.Columns.Contains("Cancelled"))
                            {
                                rwSave["Cancelled"] = "F";
                            }
                        }
                    }
                }
                else
                {
                    // The new row is attached only after UpdateRow succeeds, so a row that throws
                    // AppException is dropped rather than saved half-filled. A Cancel or UnCancel
                    // here just copies the values; it does not set Cancelled.
                    rwSave = dtblMaster.NewRow();
                    if (string.Compare(rwData["ImportAction"].ToString(), XmlAction.AddUpdate.ToString(), true) == 0 ||
                        string.Compare(rwData["ImportAction"].ToString(), XmlAction.Add.ToString(), true) == 0 ||
                        string.Compare(rwData["ImportAction"].ToString(), XmlAction.Reference.ToString(), true) == 0 ||
                        string.Compare(rwData["ImportAction"].ToString(), XmlAction.Referenced.ToString(), true) == 0 ||
                        string.Compare(rwData["ImportAction"].ToString(), XmlAction.Cancel.ToString(), true) == 0 ||
                        string.Compare(rwData["ImportAction"].ToString(), XmlAction.UnCancel.ToString(), true) == 0)
                    {
                        try
                        {
                            UpdateRow(rwSave, rwData, excludeColumns, booleanColumns, customDataTypeColumnsConverter, xmlProvidedColumns);
                            dtblMaster.Rows.Add(rwSave);
                        }
                        catch (AppException e)
                        {
                            if (importCriteria.ShowStackTrack)
                            {
                                errMsg += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotAdd, primaryKey[0], rwData[primaryKey[0]].ToString(), docType, e.StackTrace);
                            }
                            else
                            {
                                errMsg += Localizer.GetString(ImportExportStringId.ErrorMessage_CannotAdd, primaryKey[0], rwData[primaryKey[0]].ToString(), docType, e.Message);
                            }
                        }
                    }
                    else if (string.Compare(rwData["ImportAction"].ToString(), XmlAction.Update.ToString(), true) == 0)
                    {
                        // Update needs an existing record. A Delete for a missing record falls
                        // through with no message.
                        errMsg += Localizer.GetString(ImportExportStringId.ErrorMessage_FailToUpdate_NotExist, primaryKey[0], rwData[primaryKey[0]].ToString(), docType);
                    }
                    // The pause applies only to imported rows that had no match in the master
                    // table, whatever their action.
                    if (importCriteria.SleepTime > 0)
                        Thread.Sleep(importCriteria.SleepTime);
                }
            }
            return errMsg;
        }             

        /// <summary>
        /// Copies a source column only when it is not excluded, exists in the target and, if
        /// xmlProvidedColumns is given, is in that list. A non-null xmlProvidedColumns must be a
        /// List&lt;string&gt;, or the cast throws. Source DBNull generally leaves the target value
        /// as it is. The TaxType and footer columns are the exception: a DBNull there clears a
        /// non-null target. Conversions use the source column's DataType.
        /// </summary>
        public static void UpdateRow(DataRow rwSave, DataRow rwSource, List<string> excludeColumns, List<string> booleanColumns, List<XmlCustomDataTypeColumnConverter> customDataTypeColumnsConverter, object xmlProvidedColumns = null)
        {
            foreach (DataColumn col in rwSource.Table.Columns)
            {
                if (xmlProvidedColumns == null)
                {
                    if (excludeColumns.Contains(col.ColumnName))
                    {
                        continue;
                    }

                    if (!rwSave.Table.Columns.Contains(col.ColumnName))
                    {
                        continue;
                    }
                }
                else
                {
                    List<string> xmlProvidedCols = (List<string>)xmlProvidedColumns;
                    if (excludeColumns.Contains(col.ColumnName))
                    {
                        continue;
                    }

                    if (xmlProvidedCols.Contains(col.ColumnName) == false)
                    {
                        continue;
                    }

                    if (!rwSave.Table.Columns.Contains(col.ColumnName))
                    {
                        continue;
                    }
                }

                // A Tax that comes without its TaxAdjustment is not copied: the row keeps its own
                // tax, and AdjustTaxAmount below puts the difference into TaxAdjustment.
                if (col.ColumnName == "Tax" && rwSave.Table.Columns.Contains("TaxAdjustment") && rwSource.Table.Columns.Contains("TaxAdjustment") && rwSource["TaxAdjustment"] == DBNull.Value)
                {
                    continue;
                }

                // keep local LastModifiedUserID, CreatedUserID when not provided
                if ((string.Compare(col.ColumnName, "LastModifiedUserID", true) == 0
                     || string.Compare(col.ColumnName, "CreatedUserID", true) == 0
                     || string.Compare(col.ColumnName, "CreatedTimeStamp", true) == 0
                     || string.Compare(col.ColumnName, "LastModified", true) == 0)
                    && rwSource[col.ColumnName] == DBNull.Value)
                {
                    // Do nothing to leave it as local's         
                }
                else if ((col.ColumnName == "TaxType" || col.ColumnName == "Footer1TaxType"
                          || col.ColumnName == "Footer2TaxType" || col.ColumnName == "Footer3TaxType"
                          || col.ColumnName == "Footer1Param" || col.ColumnName == "Footer2Param"
                          || col.ColumnName == "Footer3Param")
                         &&
                         (rwSource[col.ColumnName] == DBNull.Value && rwSave[col.ColumnName] != DBNull.Value))
                {
                    // The source value is DBNull here, so this clears a target that currently
                    // holds a value.
                    rwSave[col.ColumnName] = rwSource[col.ColumnName];
                }
                else
                {
                    if (rwSource[col.ColumnName] != DBNull.Value)
                    {
                        if (String.Compare(col.ColumnName, "LastUpdate", true) == 0 && col.DataType != typeof(DateTime))
                        {
                            // A LastUpdate column not typed as DateTime is stored as an Int32
                            // counter.
                            rwSave["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(rwSource["LastUpdate"]);
                        }
                        else if ((String.Compare(col.ColumnName, "InclusiveTax", true) == 0 || String.Compare(col.ColumnName, "IsDefault", true) == 0 || String.Compare(col.ColumnName, "IsZeroRate", true) == 0) && (rwSource[col.ColumnName].ToString().Length < 2))
                        {
                            // One-character values such as "T" are copied raw and never reach the
                            // boolean branch below, where Convert.ToBoolean accepts only
                            // "True"/"False" text and would throw a FormatException.
                            rwSave[col.ColumnName] = rwSource[col.ColumnName];
                        }
                        else if (booleanColumns.Contains(col.ColumnName))
                        {
                            // Boolean columns arrive as XML true/false and are stored in the text
                            // form that BooleanToText produces.
                            rwSave[col.ColumnName] = CYDETOR.Data.Convert.BooleanToText(System.Convert.ToBoolean(rwSource[col.ColumnName]));
                        }
                        else
                        {
                            if (rwSource[col.ColumnName].ToString().Length == 0)
                            {
                                // Empty strings are copied as they are, skipping custom converters
                                // and numeric or date parsing.
                                rwSave[col.ColumnName] = rwSource[col.ColumnName];
                            }
                            else
                            {
                                // A custom converter is matched by column name without regard to
                                // case. The first match wins, and it takes priority over the
                                // type-based conversion.
                                XmlCustomDataTypeColumnConverter colConverter = customDataTypeColumnsConverter.Find(delegate (XmlCustomDataTypeColumnConverter co)
                                              {
                                                  if (string.Compare(co.ColumnName, col.ColumnName, true) == 0)
                                                      return true;
                                                  else
                                                      return false;
                                              });
                                if (colConverter != null)
                                {
                                    rwSave[col.ColumnName] = colConverter.FromXMLDataTypeHandler(rwSource[col.ColumnName].ToString());
                                }
                                else
                                {
                                    if (col.DataType == typeof(Int32))
                                    {
                                        rwSave[col.ColumnName] = CYDETOR.Data.Convert.ToInt32(rwSource[col.ColumnName]);
                                    }
                                    else if (col.DataType == typeof(Int64))
                                    {
                                        rwSave[col.ColumnName] = CYDETOR.Data.Convert.ToInt64(rwSource[col.ColumnName]);
                                    }
                                    else if (col.DataType == typeof(DateTime))
                                    {
                                        rwSave[col.ColumnName] = CYDETOR.Data.Convert.ToDateTime(rwSource[col.ColumnName]);
                                    }
                                    else if (col.DataType == typeof(decimal))
                                    {
                                        rwSave[col.ColumnName] = CYDETOR.Data.Convert.ToDecimal(rwSource[col.ColumnName]);
                                    }
                                    else
                                    {
                                        rwSave[col.ColumnName] = rwSource[col.ColumnName];
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Runs after all columns are copied; a Tax to be adjusted was left out above, so the
            // saved Tax is still the row's own.
            AdjustTaxAmount(rwSave, rwSource);
        }

        /// <summary>
        /// Applies the row-level adjustment to detail rows, pairing each target row with the source
        /// entry stored under its DtlKey. The table must have a DtlKey column. Deleted rows are
        /// skipped because reading their fields throws.
        /// </summary>
        public static void AdjustTaxAmount(DataTable dtblSave, Hashtable htRwSource)
        {
            foreach (DataRow rwSave in dtblSave.Rows)
            {
                if ((rwSave.RowState != DataRowState.Deleted) && htRwSource.Contains(rwSave["DtlKey"]))
                {
                    object s = htRwSource[rwSave["DtlKey"]];

                    // Only values whose runtime type is exactly DataRow are used; any other value
                    // in the table is ignored.
                    if (s.GetType() == typeof(DataRow))
                    {
                        AdjustTaxAmount(rwSave, (DataRow)s);
                    }
                }
            }
        }

        /// <summary>
        /// Applies only when the source has a tax amount but no TaxAdjustment. The difference
        /// between the source tax and the tax currently in rwSave is added to rwSave's
        /// TaxAdjustment. For example, saved Tax 10.00 with TaxAdjustment 0.50 and source Tax 10.30
        /// gives adj 0.30, so TaxAdjustment becomes 0.80 and Tax stays 10.00. The Tax/TaxAdjustment
        /// pair is checked first. The TaxDR/TaxCR form is used only when Tax is absent from either
        /// table.
        /// </summary>
        public static void AdjustTaxAmount(DataRow rwSave, DataRow rwSource)
        {
            if (rwSave.Table.Columns.Contains("Tax") && rwSource.Table.Columns.Contains("Tax") && rwSave.Table.Columns.Contains("TaxAdjustment") && rwSource.Table.Columns.Contains("TaxAdjustment"))
            {
                if ((rwSource["Tax"] != DBNull.Value) && (rwSource["TaxAdjustment"] == DBNull.Value))
                {
                    decimal adj = CYDETOR.Data.Convert.ToDecimal(rwSource["Tax"]) - CYDETOR.Data.Convert.ToDecimal(rwSave["Tax"]);

                    if (adj != (decimal)0)
                    {
                        rwSave["TaxAdjustment"] = CYDETOR.Data.Convert.ToDecimal(rwSave["TaxAdjustment"]) + adj;
                    }
                }
            }
            else if (rwSave.Table.Columns.Contains("TaxDR") && rwSource.Table.Columns.Contains("TaxDR") && rwSave.Table.Columns.Contains("TaxCR") && rwSource.Table.Columns.Contains("TaxCR") && rwSave.Table.Columns.Contains("TaxAdjustment") && rwSource.Table.Columns.Contains("TaxAdjustment"))
            {
                if (rwSource["TaxAdjustment"] == DBNull.Value)
                {
                    decimal adj = 0;

                    if (rwSource["TaxCR"] != DBNull.Value)
                    {
                        // TaxCR takes precedence: if the source has a TaxCR, TaxDR is not compared
                        // at all. For example, saved TaxCR 5.00 and source TaxCR 5.20 add 0.20.
                        adj = CYDETOR.Data.Convert.ToDecimal(rwSource["TaxCR"]) - CYDETOR.Data.Convert.ToDecimal(rwSave["TaxCR"]);
                    }
                    else if (rwSource["TaxDR"] != DBNull.Value)
                    {
                        adj = CYDETOR.Data.Convert.ToDecimal(rwSource["TaxDR"]) - CYDETOR.Data.Convert.ToDecimal(rwSave["TaxDR"]);
                    }

                    // A zero difference leaves TaxAdjustment untouched, including when it is
                    // DBNull.
                    if (adj != (decimal)0)
                    {
                        rwSave["TaxAdjustment"] = CYDETOR.Data.Convert.ToDecimal(rwSave["TaxAdjustment"]) + adj;
                    }
                }
            }
        }

        /// <summary>
        /// Targets the last row of the table, so the table must contain at least one row, usually
        /// the one just added. An empty table makes the index -1 and throws.
        /// </summary>
        public static void AssignUDF(DataTable dtblSave, DataRow rwData)
        {
            AssignUDF(dtblSave.Rows[dtblSave.Rows.Count - 1], rwData);
        }

        /// <summary>
        /// Copies every column whose name starts with "UDF_" in any case, is longer than the
        /// prefix, and exists in the target. Values, DBNull included, are assigned without
        /// conversion.
        /// </summary>
        public static void AssignUDF(DataRow rwSave, DataRow rwData)
        {
            foreach (DataColumn col in rwData.Table.Columns)
            {
                if (col.ColumnName.Length > 4
                    && string.Compare(col.ColumnName.Substring(0, 4), "UDF_", true) == 0
                    && rwSave.Table.Columns.Contains(col.ColumnName))
                {
                    rwSave[col.ColumnName] = rwData[col.ColumnName];
                }
            }
        }
        
        /// <summary>
        /// A rowCount above zero means the record exists. The result is "" when the action fits.
        /// For Add on an existing record or Update on a missing one, it is the localized message
        /// with "{0}", "{1}" and "{2}" left in place for the caller to fill. For Reference or
        /// Referenced on an existing record, it is the literal text "Reference". Any other
        /// combination, such as Delete on a missing record or an unknown action, also returns "".
        /// </summary>
        public static string ValidateImportAction(object rowCount, string ImportAction)
        {
            string ErrorMessage = "";
            if (CYDETOR.Data.Convert.ToInt32(rowCount) > 0)
            {
                if (string.Compare(ImportAction, XmlAction.AddUpdate.ToString(), true) == 0 ||
                    string.Compare(ImportAction, XmlAction.Update.ToString(), true) == 0 ||
                    string.Compare(ImportAction, XmlAction.Delete.ToString(), true) == 0 ||
                    string.Compare(ImportAction, XmlAction.Cancel.ToString(), true) == 0 ||
                    string.Compare(ImportAction, XmlAction.UnCancel.ToString(), true) == 0)
                {
                    ErrorMessage = "";
                }
                else if (string.Compare(ImportAction, XmlAction.Add.ToString(), true) == 0)
                {
                    ErrorMessage = Localizer.GetString(ImportExportStringId.ErrorMessage_CannotAdd_Exist, "{0}", "{1}", "{2}");
                }
                else if (string.Compare(ImportAction, XmlAction.Reference.ToString(), true) == 0 ||
                         string.Compare(ImportAction, XmlAction.Referenced.ToString(), true) == 0)
                {
                    ErrorMessage = XmlAction.Reference.ToString();
                }
            }
            else
            {
                if (string.Compare(ImportAction, XmlAction.AddUpdate.ToString(), true) == 0 ||
                    string.Compare(ImportAction, XmlAction.Add.ToString(), true) == 0 ||
                    string.Compare(ImportAction, XmlAction.Reference.ToString(), true) == 0 ||
                    string.Compare(ImportAction, XmlAction.Referenced.ToString(), true) == 0 ||
                    string.Compare(ImportAction, XmlAction.Cancel.ToString(), true) == 0 ||
                    string.Compare(ImportAction, XmlAction.UnCancel.ToString(), true) == 0)
                {
                    ErrorMessage = "";
                }
                else if (string.Compare(ImportAction, XmlAction.Update.ToString(), true) == 0)
                {
                    ErrorMessage = Localizer.GetString(ImportExportStringId.ErrorMessage_FailToUpdate_NotExist, "{0}", "{1}", "{2}");
                }
            }
            return ErrorMessage;
        }

        /// <summary>
        /// Produces a comma-separated list of "column=?" assignments with one positional parameter
        /// per non-null audit column, in the same order as the placeholders. The row must contain
        /// all four columns. For example, a non-null LastModified and CreatedUserID give
        /// "LastModified=?, CreatedUserID=?" with those two values. All four null give "" and an
        /// empty list.
        /// </summary>
        public static void ConstructCreatedLastModifiedUpdateSQL(DataRow rw, out List<object> paramsList, out string sql)
        {
            sql = "";
            paramsList = new List<object>();

            // LastModified
            if (rw["LastModified"] != DBNull.Value)
            {
                sql += ", LastModified=?";
                paramsList.Add(rw["LastModified"]);
            }
            if (rw["LastModifiedUserID"] != DBNull.Value)
            {
                sql += ", LastModifiedUserID=?";
                paramsList.Add(rw["LastModifiedUserID"]);
            }

            // Initialization Data
            if (rw["CreatedTimeStamp"] != DBNull.Value)
            {
                sql += ", CreatedTimeStamp=?";
                paramsList.Add(rw["CreatedTimeStamp"]);
            }
            if (rw["CreatedUserID"] != DBNull.Value)
            {
                sql += ", CreatedUserID=?";
                paramsList.Add(rw["CreatedUserID"]);
            }
            if (sql != "")
            {
                // Each part was added with a leading ", ", so dropping the first two characters
                // leaves the list without a leading separator.
                sql = sql.Substring(2, sql.Length - 2);
            }
        }
    }
}
