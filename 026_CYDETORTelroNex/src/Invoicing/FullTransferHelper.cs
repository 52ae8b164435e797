using System;
using System.Text;
using System.Data;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Windows.Forms;
using System.Data.SqlClient;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Stateless static helpers; every method works through the DBSetting passed in and the
    /// DataTables the caller owns.
    /// </summary>
    public class FullTransferHelper
    {
        /// <summary>
        /// Document type codes are formatted straight into SQL as table names, so any character
        /// other than a letter, digit or underscore throws; "PO" and "PODTL" pass, "PO;X" throws.
        /// Null and empty strings are returned unchanged without a check.
        /// </summary>
        private static string CheckTableName(string name)
        {
            if (name != null)
            {
                foreach (char c in name)
                {
                    if (!char.IsLetterOrDigit(c) && c != '_')
                        throw new ArgumentException("Invalid document type.");
                }
            }
            return name;
        }

        /// <summary>
        /// Builds a list of source document keys from two inputs, then reloads each source row from
        /// fromDocumentType and sets, clears or keeps its link to the master row. Link values come
        /// from masterRow["DocKey"] and updateDocumentType.
        /// </summary>
        private static void UpdateFullTransferFrom(DBSetting newDBSetting, DataTable fullTransferTable, DataRow masterRow, DataTable detailTable, string updateDocumentType, string fromDocumentType)
        {
            // Keyed on DocKey so that each source document is handled once, even if both inputs
            // name it.
            DataTable fullTransferFromTable = new DataTable();
            fullTransferFromTable.Columns.Add("DocKey", typeof(long));
            fullTransferFromTable.Columns.Add("Transfer", typeof(bool));
            fullTransferFromTable.Columns.Add("IsTransfered", typeof(bool));
            fullTransferFromTable.Columns.Add("ToDtlKey", typeof(long));
            fullTransferFromTable.PrimaryKey = new DataColumn[] { fullTransferFromTable.Columns["DocKey"] };

            if (fullTransferTable != null)
            {
                foreach (DataRow row in fullTransferTable.Rows)
                {
                    if (row.RowState != DataRowState.Deleted)
                    {
                        // The grid row carries a DocNo, not a key, so the key is looked up in the
                        // source table; rows whose DocNo is not found are skipped.
                        object result = newDBSetting.ExecuteScalar(string.Format("SELECT DocKey FROM {0} WHERE DocNo = ?", fromDocumentType), row["DocNo"].ToString());
                        if (result != null)
                        {
                            long DocKey = Convert.ToInt64(result);

                            // The first entry for a DocKey wins; later duplicates, including those
                            // from the detail lists below, are ignored.
                            if (fullTransferFromTable.Rows.Find(DocKey) == null)
                            {
                                DataRow newRow = fullTransferFromTable.NewRow();
                                newRow["DocKey"] = DocKey;
                                newRow["Transfer"] = row["Transfer"];
                                newRow["IsTransfered"] = row["IsTransfered"];
                                newRow["ToDtlKey"] = row["ToDtlKey"];
                                fullTransferFromTable.Rows.Add(newRow);
                            }
                        }
                    }
                }
            }
            if (detailTable != null)
            {
                foreach (DataRow detailRow in detailTable.Rows)
                {
                    if (detailRow.RowState != DataRowState.Deleted)
                    {
                        // Each token is a two-character type code followed by the key digits. With
                        // fromDocumentType "PO", the token "PO123" gives docKey 123, while "SO55"
                        // and tokens of two characters or fewer are skipped.
                        string[] fullTransferFromDocNoList = detailRow["FullTransferFromDocList"].ToString().Split(',');
                        foreach (string docNoStr in fullTransferFromDocNoList)
                        {
                            if (docNoStr.Length > 2 && docNoStr.Substring(0, 2) == fromDocumentType)
                            {
                                long docKey = Convert.ToInt64(docNoStr.Substring(2));
                                if (fullTransferFromTable.Rows.Find(docKey) == null)
                                {
                                    DataRow newRow = fullTransferFromTable.NewRow();
                                    newRow["DocKey"] = docKey;
                                    // Entries found only through detail rows count as already
                                    // transferred and still wanted. That sends them to the
                                    // cancellation branch below, and their ToDtlKey stays DBNull.
                                    newRow["Transfer"] = true;
                                    newRow["IsTransfered"] = true;
                                    fullTransferFromTable.Rows.Add(newRow);
                                }
                            }
                        }
                    }
                }
            }
            foreach (DataRow fullTransferRow in fullTransferFromTable.Rows)
            {
                // Reloaded one row at a time so the saved table holds just that source row; a key
                // with no row is skipped.
                DataTable fullTransferFromDataTable = newDBSetting.GetDataTable(string.Format("SELECT DocKey, DocNo, ToDocType, ToDocKey, ToDtlKey, Cancelled, Transferable FROM {0} WHERE DocKey = ?", fromDocumentType), false, Convert.ToInt64(fullTransferRow["DocKey"]));
                if (fullTransferFromDataTable.Rows.Count > 0)
                {
                    DataRow fullTransferFromRow = fullTransferFromDataTable.Rows[0];

                    bool isTransferring = false;
                    bool isTransferingBack = false;
                    bool actualTransfer = Convert.ToBoolean(fullTransferRow["Transfer"]);
                    bool actualIsTransfered = Convert.ToBoolean(fullTransferRow["IsTransfered"]);

                    // Decision table: Transfer true and IsTransfered false sets the link; Transfer
                    // false and IsTransfered true clears it. Both true on a modified master sets
                    // the link when Cancelled goes from true to false, and clears it when
                    // Cancelled goes from false to true. Any other case changes nothing.
                    if (actualTransfer && !actualIsTransfered)
                    {
                        isTransferring = true;
                    }
                    else if (!actualTransfer && actualIsTransfered)
                    {
                        isTransferingBack = true;
                    }
                    else if (masterRow.RowState == DataRowState.Modified)
                    {
                        // Reading the Original version is valid here only because the branch
                        // requires RowState Modified.
                        bool masterCancelledOld = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
                        bool masterCancelledNew = Convert.TextToBoolean(masterRow["Cancelled"]);
                        if (actualTransfer && actualIsTransfered)
                        {
                            if (masterCancelledOld == false && masterCancelledNew == true)
                            {
                                isTransferingBack = true;
                            }
                            else if (masterCancelledOld == true && masterCancelledNew == false)
                            {
                                isTransferring = true;
                            }
                        }
                    }
                    if (isTransferring)
                    {
                        // Checks run in a fixed order: cancelled, then not transferable, then
                        // partly transferred, then already linked elsewhere. The first failure
                        // throws with the source DocNo.
                        if (Convert.TextToBoolean(fullTransferFromRow["Cancelled"]))
                        {
                            throw new FullTransferFromDocumentWasCancelledException(fullTransferFromRow["DocNo"].ToString());
                        }
                        if (!Convert.TextToBoolean(fullTransferFromRow["Transferable"]))
                        {
                            throw new FullTransferFromDocumentWasNotTransferableException(fullTransferFromRow["DocNo"].ToString());
                        }
                        string tableName = string.Format("{0}DTL", fromDocumentType);
                        // A source whose detail table has any line with TransferedQty above zero
                        // has been partly transferred and cannot also be taken whole. The cast
                        // assumes COUNT(*) comes back as an int.
                        if ((int)newDBSetting.ExecuteScalar(string.Format("SELECT COUNT(*) FROM {0} WHERE DocKey = ? AND TransferedQty > 0", tableName), Convert.ToInt64(fullTransferRow["DocKey"])) > 0)
                        {
                            throw new FullTransferFromDocumentWasPartialTransferredException(fullTransferFromRow["DocNo"].ToString());
                        }
                        if (fullTransferFromRow["ToDocKey"] == DBNull.Value && fullTransferFromRow["ToDocType"] == DBNull.Value)
                        {
                            fullTransferFromRow["ToDocType"] = updateDocumentType;
                            fullTransferFromRow["ToDocKey"] = masterRow["DocKey"];
                            fullTransferFromRow["ToDtlKey"] = fullTransferRow["ToDtlKey"];
                        }
                        else if (Convert.ToInt64(fullTransferFromRow["ToDocKey"]) != Convert.ToInt64(masterRow["DocKey"]) || fullTransferFromRow["ToDocType"].ToString() != updateDocumentType)
                        {
                            throw new FullTransferFromDocumentWasFullTransferredException(fullTransferFromRow["DocNo"].ToString());
                        }
                    }
                    else if (isTransferingBack)
                    {
                        fullTransferFromRow["ToDocType"] = DBNull.Value;
                        fullTransferFromRow["ToDocKey"] = DBNull.Value;
                        fullTransferFromRow["ToDtlKey"] = DBNull.Value;
                    }
                    // Called for every reloaded row, even when neither flag was set. The save
                    // command's column list limits what is written to the key and the three link
                    // columns.
                    newDBSetting.SimpleSaveDataTable(fullTransferFromDataTable, string.Format("SELECT DocKey, ToDocType, ToDocKey, ToDtlKey FROM {0}", fromDocumentType));
                }
            }
        }

        public static void UpdateFullTransferFrom(DBSetting newDBSetting, DataTable fullTransferTable, DataRow masterRow)
        {
            foreach (DataRow fullTransferRow in fullTransferTable.Rows)
            {
                if (fullTransferRow.RowState == DataRowState.Deleted)
                    continue;
                // Checked because the row's DocType becomes a table name in the SQL below.
                string fromDocType = CheckTableName(fullTransferRow["DocType"].ToString());
                DataTable fullTransferFromDataTable = newDBSetting.GetDataTable(string.Format("SELECT DocKey, DocNo, ToDocType, ToDocKey, ToDtlKey, Cancelled, Transferable FROM {0} WHERE DocKey = ?", fromDocType), false, Convert.ToInt64(fullTransferRow["DocKey"]));
                if (fullTransferFromDataTable.Rows.Count > 0)
                {
                    DataRow fullTransferFromRow = fullTransferFromDataTable.Rows[0];

                    bool isTransferring = false;
                    bool isTransferingBack = false;
                    bool actualTransfer = Convert.ToBoolean(fullTransferRow["Transfer"]);
                    bool actualIsTransfered = Convert.ToBoolean(fullTransferRow["IsTransfered"]);

                    if (actualTransfer && !actualIsTransfered)
                    {
                        isTransferring = true;
                    }
                    else if (!actualTransfer && actualIsTransfered)
                    {
                        isTransferingBack = true;
                    }
                    else if (masterRow.RowState == DataRowState.Modified)
                    {
                        bool masterCancelledOld = Convert.TextToBoolean(masterRow["Cancelled", DataRowVersion.Original]);
                        bool masterCancelledNew = Convert.TextToBoolean(masterRow["Cancelled"]);
                        if (actualTransfer && actualIsTransfered)
                        {
                            if (masterCancelledOld == false && masterCancelledNew == true)
                            {
                                isTransferingBack = true;
                            }
                            else if (masterCancelledOld == true && masterCancelledNew == false)
                            {
                                isTransferring = true;
                            }
                        }
                    }
                    if (isTransferring)
                    {
                        if (Convert.TextToBoolean(fullTransferFromRow["Cancelled"]))
                        {
                            throw new FullTransferFromDocumentWasCancelledException(fullTransferFromRow["DocNo"].ToString());
                        }
                        if (!Convert.TextToBoolean(fullTransferFromRow["Transferable"]))
                        {
                            throw new FullTransferFromDocumentWasNotTransferableException(fullTransferFromRow["DocNo"].ToString());
                        }
                        string tableName = string.Format("{0}DTL", fromDocType);
                        if ((int)newDBSetting.ExecuteScalar(string.Format("SELECT COUNT(*) FROM {0} WHERE DocKey = ? AND TransferedQty > 0", tableName), Convert.ToInt64(fullTransferRow["DocKey"])) > 0)
                        {
                            throw new FullTransferFromDocumentWasPartialTransferredException(fullTransferFromRow["DocNo"].ToString());
                        }
                        if (fullTransferFromRow["ToDocKey"] == DBNull.Value && fullTransferFromRow["ToDocType"] == DBNull.Value)
                        {
                            fullTransferFromRow["ToDocType"] = fullTransferRow["ToDocType"];
                            fullTransferFromRow["ToDocKey"] = fullTransferRow["ToDocKey"];
                            fullTransferFromRow["ToDtlKey"] = fullTransferRow["ToDtlKey"];
                        }
                        else if (Convert.ToInt64(fullTransferFromRow["ToDocKey"]) != Convert.ToInt64(masterRow["DocKey"]) || fullTransferFromRow["ToDocType"].ToString() != fullTransferRow["ToDocType"].ToString())
                        {
                            throw new FullTransferFromDocumentWasFullTransferredException(fullTransferFromRow["DocNo"].ToString());
                        }
                        // Marked "set" even when the matching link already existed and nothing was
                        // written to it.
                        fullTransferRow["UpdateAction"] = "set";
                    }
                    else if (isTransferingBack)
                    {
                        fullTransferFromRow["ToDocType"] = DBNull.Value;
                        fullTransferFromRow["ToDocKey"] = DBNull.Value;
                        fullTransferFromRow["ToDtlKey"] = DBNull.Value;
                        fullTransferRow["UpdateAction"] = "unset";
                    }
                    else
                    {
                        // Reset so that a value left over from an earlier call does not survive on
                        // rows with no change.
                        fullTransferRow["UpdateAction"] = DBNull.Value;
                    }
                    // Unlike the private overload, the row is saved only when a link was set or
                    // cleared.
                    if (isTransferring || isTransferingBack)
                    {
                        newDBSetting.SimpleSaveDataTable(fullTransferFromDataTable, string.Format("SELECT DocKey, ToDocType, ToDocKey, ToDtlKey FROM {0}", fromDocType));
                    }
                }
            }
        }

        /// <summary>
        /// Each wrapper fixes the source type code passed to the private overload; the target type
        /// still comes from updateDocumentType.
        /// </summary>
        public static void UpdateFullTransferFromRQ(DBSetting newDBSetting, DataTable fullTransferTable, DataRow masterRow, DataTable detailTable, string updateDocumentType)
        {
            UpdateFullTransferFrom(newDBSetting, fullTransferTable, masterRow, detailTable, updateDocumentType, "RQ");
        }

        public static void UpdateFullTransferFromPO(DBSetting newDBSetting, DataTable fullTransferTable, DataRow masterRow, DataTable detailTable, string updateDocumentType)
        {
            UpdateFullTransferFrom(newDBSetting, fullTransferTable, masterRow, detailTable, updateDocumentType, "PO");
        }

        public static void UpdateFullTransferFromGR(DBSetting newDBSetting, DataTable fullTransferTable, DataRow masterRow, DataTable detailTable, string updateDocumentType)
        {
            UpdateFullTransferFrom(newDBSetting, fullTransferTable, masterRow, detailTable, updateDocumentType, "GR");
        }

        public static void UpdateFullTransferFromPI(DBSetting newDBSetting, DataTable fullTransferTable, DataRow masterRow, DataTable detailTable, string updateDocumentType)
        {
            UpdateFullTransferFrom(newDBSetting, fullTransferTable, masterRow, detailTable, updateDocumentType, "PI");
        }

        public static void UpdateFullTransferFromQT(DBSetting newDBSetting, DataTable fullTransferTable, DataRow masterRow, DataTable detailTable, string updateDocumentType)
        {
            UpdateFullTransferFrom(newDBSetting, fullTransferTable, masterRow, detailTable, updateDocumentType, "QT");
        }

        public static void UpdateFullTransferFromSO(DBSetting newDBSetting, DataTable fullTransferTable, DataRow masterRow, DataTable detailTable, string updateDocumentType)
        {
            UpdateFullTransferFrom(newDBSetting, fullTransferTable, masterRow, detailTable, updateDocumentType, "SO");
        }

        public static void UpdateFullTransferFromDO(DBSetting newDBSetting, DataTable fullTransferTable, DataRow masterRow, DataTable detailTable, string updateDocumentType)
        {
            UpdateFullTransferFrom(newDBSetting, fullTransferTable, masterRow, detailTable, updateDocumentType, "DO");
        }

        public static void UpdateFullTransferFromIV(DBSetting newDBSetting, DataTable fullTransferTable, DataRow masterRow, DataTable detailTable, string updateDocumentType)
        {
            UpdateFullTransferFrom(newDBSetting, fullTransferTable, masterRow, detailTable, updateDocumentType, "IV");
        }

        public static void UpdateFullTransferFromCS(DBSetting newDBSetting, DataTable fullTransferTable, DataRow masterRow, DataTable detailTable, string updateDocumentType)
        {
            UpdateFullTransferFrom(newDBSetting, fullTransferTable, masterRow, detailTable, updateDocumentType, "CS");
        }

        [Obsolete("Use GetFullTransferredTable instead.")]
        public static DataTable LoadFullTransferedTable(DBSetting dbSetting, string fromDocType, string toDocType, long toDocKey)
        {
            CheckTableName(fromDocType);
            String fullTransferedSQL = string.Format("SELECT * FROM {0} WHERE ToDocType=? AND ToDocKey=?", fromDocType);
            DataTable dt = new DataTable();
            if (toDocKey < 0)
            {
                dt = dbSetting.GetSchema(string.Format("SELECT * FROM {0}", fromDocType));
            }
            else
            {
                dt = dbSetting.GetDataTable(fullTransferedSQL, false, toDocType, toDocKey);
            }
            dt.Columns.Add("Transfer", typeof(bool));
            dt.Columns.Add("IsTransfered", typeof(bool));
            foreach (DataRow row in dt.Rows)
            {
                row["IsTransfered"] = true;
                row["Transfer"] = true;
            }
            return dt;
        }

        public static DataTable GetFullTransferredTable(DBSetting dbSetting, string toDocType, long toDocKey, params string[] fromDocTypes)
        {
            if (fromDocTypes.Length == 0)
                throw new ArgumentException("fromDocTypes is missing.");
            DataTable dt;
            if (toDocKey < 0)
            {
                dt = dbSetting.GetSchema(string.Format("SELECT 'QT' AS DocType, DocKey, DocNo, ToDocType, ToDocKey, ToDtlKey FROM {0}", CheckTableName(fromDocTypes[0])));
            }
            else
            {
                StringBuilder sql = new StringBuilder();
                for (int i = 0; i < fromDocTypes.Length; i++)
                {
                    var fromDocType = CheckTableName(fromDocTypes[i]);
                    if (i > 0)
                        sql.AppendLine("UNION ALL");
                    // With fromDocTypes {"SO","DO"}, this gives two SELECTs joined by UNION ALL,
                    // each tagging its rows 'SO' or 'DO'. The checked code is used both as a
                    // string literal and as a table name.
                    sql.AppendLine(string.Format("SELECT '{0}' AS DocType, DocKey, DocNo, ToDocType, ToDocKey, ToDtlKey FROM {0} WHERE ToDocType=@ToDocType AND ToDocKey=@ToDocKey", fromDocType));
                }
                // The target values are passed once as named parameters and shared by every SELECT
                // in the union.
                dt = dbSetting.GetDataTable(sql.ToString(), false, 
                    new SqlParameter("@ToDocType", toDocType),
                    new SqlParameter("@ToDocKey", toDocKey));
            }
            dt.Columns.Add("Transfer", typeof(bool));
            dt.Columns.Add("IsTransfered", typeof(bool));
            // Starts empty; the public UpdateFullTransferFrom writes "set", "unset" or DBNull
            // here.
            dt.Columns.Add("UpdateAction", typeof(string));
            foreach (DataRow row in dt.Rows)
            {
                // Every loaded row is marked as currently linked and still wanted, which the
                // update decision table treats as no change.
                row["IsTransfered"] = true;
                row["Transfer"] = true;
            }
            // The key is composite because the same DocKey can appear in more than one source
            // table.
            dt.PrimaryKey = new DataColumn[] { dt.Columns["DocType"], dt.Columns["DocKey"] };
            return dt;
        }
    }
}
