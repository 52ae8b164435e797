/*
 * Keeps a source document's tax lines in the TaxTrans table in step with a freshly built set of
 * lines, and records audit detail for changes whose tax date falls in a GST or SST processor
 * period. Create makes the SQL variant, reads the overall GST and SST date bounds once, and stores
 * them on the instance. AddReplace calls GetTaxTransInfo, which loads the stored rows, matches
 * them to the new rows, posts Delete, Insert or Old/New audit rows through PostTaxTransAudit, and
 * merges the new values in. SaveData then writes the lines, one audit header and its detail rows
 * in one transaction. RearrangeTaxTransAuditDTLTable and MergeTaxTransAudit reshape or combine
 * audit detail that is already built.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Tax
{
    using Data = CYDETOR.Data;
    /// <summary>
    /// The TaxTrans database command
    /// </summary>
    public class TaxTransCommand
    {
        #region Protected Static Variables

        /// <summary>
        /// Static, so Disable and EnablePostTaxTransAuditChecking switch audit posting for every
        /// instance in the process at once, not just the caller's. While false, both
        /// PostTaxTransAudit overloads return at once and no audit detail is built.
        /// </summary>
        protected static bool myIsPostTaxTransAudit = true;
        #endregion

        #region Protected Variables

        protected DBSetting myDBSetting;
        protected UserAuthentication myUserAuthentication;
        /// <summary>
        /// The four bounds start as DBNull and get values only in Create, and only when both ends
        /// of a pair came back non-null. Every range test checks HasValue on both ends first, so a
        /// regime without bounds never counts as in range.
        /// </summary>
        protected DBDateTime myGSTFromDate = DBNull.Value;
        protected DBDateTime myGSTToDate = DBNull.Value;
        protected DBDateTime mySSTFromDate = DBNull.Value;
        protected DBDateTime mySSTToDate = DBNull.Value;
        /// <summary>
        /// Government tax codes counted as GST. A line is treated as GST only when the code
        /// GetGovtTaxCode returns for its TaxType is in this list and its date is inside the GST
        /// bounds.
        /// </summary>
        protected List<string> myGSTTaxCodeList = new List<string>(new string[] { "SR", "SR-MS", "SR-JWS", "ZRL", "ZDA", "ZRE", "DS", "OS", "OS-TXM", "ES", "IES", "RS", "GS", "NTX", "NS", "AJS",
            "TX", "TX-CG", "TX-FRS", "TX-ES", "TX-IES", "TX-RE", "IM", "IM-CG", "IS",  "BL", "TX-NC", "NR", "ZP", "OP", "AJP" });
        /// <summary>
        /// Government tax codes counted as SST, used the same way as the GST list but against the
        /// SST date bounds.
        /// </summary>
        protected List<string> mySSTTaxCodeList = new List<string>(new string[] { "S-10", "S-5", "SW-10", "SW-5", "SV-6", "SU-10", "SU-5", "SVU-6", "SVI-6", "EEM", "ESP", "EDA", "ESA", "ESB", "ESC-A", "ESC-B", "ESC-C", "ESV-6",
            "P-10", "P-5", "PS-6", "SD-4", "SD-2", "EPC-A", "EPC-B", "EPC-C"});
        /// <summary>
        /// Subsets of the two lists above. A line whose codes fall only in these subsets, or are
        /// empty, gets Medium where it would otherwise get High.
        /// </summary>
        protected List<string> myGSTMediumSeverityTaxCodeList = new List<string>(new string[] { "BL", "TX-NC", "NR", "OP", "ZP", "NS" });
        protected List<string> mySSTMediumSeverityTaxCodeList = new List<string>(new string[] { "P-10", "P-5", "PS-6" });
        #endregion

        #region Protected Constants

        protected const string LoadTaxTransSQL = "SELECT * FROM TaxTrans";
        /// <summary>
        /// Loads every stored line of one source document. The SQL subclass uses it both before a
        /// replace and before a remove.
        /// </summary>
        protected const string LoadTaxTransDataSQL = "SELECT * FROM TaxTrans WHERE SourceType=@SourceType AND SourceKey=@SourceKey";
        /// <summary>
        /// Reloaded inside the save transaction, after the lines are written, so that Insert audit
        /// rows can pick up the TaxTransKey the database has just assigned.
        /// </summary>
        protected const string LoadTaxTransKeyDataSQL = "SELECT TaxTransKey, SourceDtlKey FROM TaxTrans WHERE SourceType=@SourceType AND SourceKey=@SourceKey";
        protected const string LoadTaxTransAuditSQL = "SELECT * FROM TaxTransAudit";
        protected const string LoadTaxTransAuditDTLSQL = "SELECT * FROM TaxTransAuditDTL";
        /// <summary>
        /// Finds the processor period that contains a single date. Callers pass the same date as
        /// both FromDate and ToDate, which makes it a point-in-range lookup.
        /// </summary>
        protected const string LoadGSTProcessorKeySQL = "SELECT GSTKey FROM GSTProcessor Where FromDate<=@FromDate AND ToDate>=@ToDate";
        protected const string LoadGSTProcessorFromDateSQL = "SELECT MIN(FromDate) FROM GSTProcessor";
        /// <summary>
        /// The GST upper bound is the latest ToDate among periods not marked as final returns, or
        /// the DeclarationDate for periods marked final, whichever of all these is greatest.
        /// </summary>
        protected const string LoadGSTProcessorToDateSQL = "SELECT MAX(ToDate) FROM (SELECT ToDate FROM GSTProcessor WHERE ISNULL(IsFinalGSTReturn,'F') = 'F' UNION ALL SELECT DeclarationDate AS ToDate FROM GSTProcessor WHERE ISNULL(IsFinalGSTReturn,'F') = 'T')Temp";
        protected const string LoadSSTProcessorKeySQL = "SELECT SSTKey FROM SSTProcessor Where FromDate<=@FromDate AND ToDate>=@ToDate";
        protected const string LoadSSTProcessorFromDateSQL = "SELECT MIN(FromDate) FROM SSTProcessor";
        protected const string LoadSSTProcessorToDateSQL = "SELECT MAX(ToDate) FROM SSTProcessor";
        protected const string LoadGovtTaxCodeSQL = "SELECT IRASTaxCode FROM TaxType Where TaxType=@TaxType";
        #endregion

        #region Constructors

        /// <summary>
        /// Construct the object from subclass only.
        /// </summary>
        internal TaxTransCommand()
        { }
        #endregion

        #region Static Methods

        /// <summary>
        /// Create the appropriate <see cref="TaxTransCommand"/> 
        /// object for the appropriate database.
        /// </summary>
        /// <param name="dbSetting">The database setting</param>
        /// <returns>The created <see cref="TaxTransCommand"/> object.</returns>
        public static TaxTransCommand Create(DBSetting dbSetting)
        {
            // Only the SQL server type is supported. Any other type throws before any query runs,
            // so a returned object always has its setting, authentication and date bounds filled
            // in.
            TaxTransCommand obj;
            if (dbSetting.ServerType == DBServerType.SQL)
            {
                obj = new TaxTransCommandSQL();
            }
            else
            {
                throw new ArgumentException(
              "Server type: "
              + dbSetting.ServerType + " not supported.");
            }

            obj.myDBSetting = dbSetting;
            obj.myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);

            // The four bound queries run once per Create call. The instance keeps these values for
            // its lifetime and does not see later changes to the processor tables.
            object gstFromDate = dbSetting.ExecuteScalar(LoadGSTProcessorFromDateSQL);
            object gstToDate = dbSetting.ExecuteScalar(LoadGSTProcessorToDateSQL);
            object sstFromDate = dbSetting.ExecuteScalar(LoadSSTProcessorFromDateSQL);
            object sstToDate = dbSetting.ExecuteScalar(LoadSSTProcessorToDateSQL);

            // The GST pair is set only when both scalars are non-null, so a half-filled range is
            // never stored and the HasValue checks elsewhere stay false.
            if (gstFromDate != null && gstToDate != null)
            {
                obj.myGSTFromDate = Data.Convert.ToDateTime(gstFromDate);
                obj.myGSTToDate = Data.Convert.ToDateTime(gstToDate);
            }
            if (sstFromDate != null && sstToDate != null)
            {
                obj.mySSTFromDate = Data.Convert.ToDateTime(sstFromDate);
                obj.mySSTToDate = Data.Convert.ToDateTime(sstToDate);
            }

            return obj;
        }
        #endregion

        #region Protected and Private Methods

        /// <summary>
        /// Base default treats any two dates as the same period. The SQL subclass replaces it with
        /// a database lookup.
        /// </summary>
        protected virtual bool CompareTaxDateInSameGSTPeriod(DateTime oldTaxDate, DateTime newTaxDate)
        {
            return true;
        }

        protected virtual bool CompareTaxDateInSameSSTPeriod(DateTime oldTaxDate, DateTime newTaxDate)
        {
            return true;
        }

        /// <summary>
        /// Base default returns empty. Callers read an empty code as "unknown": the single-row
        /// severity gives Medium, and the pair severity still compares the rows.
        /// </summary>
        protected virtual string GetGovtTaxCode(string taxType)
        {
            return string.Empty;
        }

        /// <summary>
        /// Must fill TaxTrans.TaxTransTable and the two audit tables before GetTaxTransInfo reads
        /// them. The base version leaves them untouched.
        /// </summary>
        protected virtual void LoadTaxTransDataTable(TaxTrans taxTrans)
        {
        }

        protected virtual void SaveData(TaxTrans taxTrans)
        {
        }

        /// <summary>
        /// Remove the TaxTrans item(s) from database.
        /// </summary>
        /// <param name="sourceType">Source type of TelroNex Accounting Transaction</param>
        /// <param name="sourceKey">Source key of TelroNex Accounting Transaction</param>
        public virtual void Remove(string sourceType, long sourceKey)
        {
        }

        /// <summary>
        /// Add new or replace existing.
        /// </summary>
        /// <param name="taxTrans">Type: <see cref="TaxTrans"/></param>
        public void AddReplace(TaxTrans taxTrans)
        {
            // The order matters. GetTaxTransInfo fills the audit detail and marks the rows, and
            // SaveData then persists exactly those changes.
            GetTaxTransInfo(taxTrans);
            SaveData(taxTrans);
        }

        /// <summary>
        /// Works in two passes over the stored rows and the new rows. The first pass deletes stored
        /// rows that have no counterpart. The second inserts new rows that have none, and
        /// overwrites matching stored rows column by column. A row with OriginalDtlKey is matched
        /// on OriginalDtlKey and OriginalDtlType. A row without it is matched on SourceDtlKey, the
        /// primary key set in LoadTaxTransDataTable.
        /// </summary>
        internal void GetTaxTransInfo(TaxTrans taxTrans)
        {
            // Loads first, so originalTable is the current database content for this source, not
            // whatever the TaxTrans object held before.
            LoadTaxTransDataTable(taxTrans);

            DataTable originalTable = taxTrans.TaxTransTable;

            DataTable taxTransAuditTable = taxTrans.TaxTransAuditTable;
            DataTable taxTransAuditDTLTable = taxTrans.TaxTransAuditDtlTable;

            foreach (DataRow originalRow in originalTable.Rows)
            {
                DataRow newRow = null;
                if (originalRow["OriginalDtlKey"] == DBNull.Value)
                {
                    // Rows.Find works on the table's primary key. For the stored table that is
                    // SourceDtlKey, as set in LoadTaxTransDataTable. For NewTaxTransTable it
                    // relies on the same column being its key.
                    newRow = taxTrans.NewTaxTransTable.Rows.Find(originalRow["SourceDtlKey"]);
                }
                else
                {
                    // Single quotes are doubled so the type is a valid filter literal. For
                    // example, a type O'X becomes 'O''X'. ISNULL makes a null type match a stored
                    // empty string, and the reverse.
                    DataRow[] rows = taxTrans.NewTaxTransTable.Select(string.Format("OriginalDtlKey = {0} AND ISNULL(OriginalDtlType, '') = '{1}'",
                    Data.Convert.ToInt64(originalRow["OriginalDtlKey"]), originalRow["OriginalDtlType"].ToString().Replace("'", "''")));

                    if (rows.Length > 0)
                    {
                        newRow = rows[0];
                    }
                }

                // Manually delete detail records
                if (newRow == null)
                {
                    // The audit is posted before Delete, while the row's current values are still
                    // readable for the TaxDate and TaxType checks.
                    PostTaxTransAudit(taxTransAuditDTLTable, originalRow, TaxTransAuditAction.Delete);
                    originalRow.Delete();
                }
            }

            foreach (DataRow newRow in taxTrans.NewTaxTransTable.Rows)
            {
                DataRow originalRow = null;
                if (newRow["OriginalDtlKey"] == DBNull.Value)
                {
                    originalRow = originalTable.Rows.Find(newRow["SourceDtlKey"]);
                }
                else
                {
                    DataRow[] rows = originalTable.Select(string.Format("OriginalDtlKey = {0} AND ISNULL(OriginalDtlType, '') = '{1}'",
                        Data.Convert.ToInt64(newRow["OriginalDtlKey"]), newRow["OriginalDtlType"].ToString().Replace("'", "''")));

                    if (rows.Length > 0)
                    {
                        originalRow = rows[0];
                    }
                }

                if (originalRow == null)
                {
                    PostTaxTransAudit(taxTransAuditDTLTable, newRow, TaxTransAuditAction.Insert);
                    // Copies only the columns both tables share, so extra columns in the new table
                    // are ignored. The added row becomes an insert when SaveData writes the table.
                    DataRow insertedRow = originalTable.NewRow();
                    foreach (DataColumn column in newRow.Table.Columns)
                    {
                        if (insertedRow.Table.Columns.Contains(column.ColumnName))
                        {
                            insertedRow[column.ColumnName] = newRow[column.ColumnName];
                        }
                    }
                    originalTable.Rows.Add(insertedRow);
                }
                else
                {
                    // The audit is posted before the overwrite below, because afterwards the
                    // stored row would already hold the new values and every comparison would find
                    // no change.
                    PostTaxTransAudit(taxTransAuditDTLTable, originalRow, newRow);

                    foreach (DataColumn column in newRow.Table.Columns)
                    {
                        if (originalRow.Table.Columns.Contains(column.ColumnName))
                        {
                            originalRow[column.ColumnName] = newRow[column.ColumnName];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records a changed line as two audit rows: first the stored values tagged Old, then the
        /// new values tagged New. Both carry the same severity. Nothing is written when either tax
        /// date is outside both sets of bounds, or when GetTaxTransSeverity returns None.
        /// </summary>
        protected void PostTaxTransAudit(DataTable taxTransAuditDTLTable, DataRow oldRow, DataRow newRow)
        {
            if (!myIsPostTaxTransAudit)
            {
                return;
            }

            DateTime oldTaxDate = Data.Convert.ToDateTime(oldRow["TaxDate"]);
            DateTime newTaxDate = Data.Convert.ToDateTime(newRow["TaxDate"]);

            bool isBetweenGSTFromDateToDate = (myGSTFromDate.HasValue && myGSTToDate.HasValue) &&
                ((oldTaxDate >= myGSTFromDate && oldTaxDate <= myGSTToDate) ||
                (newTaxDate >= myGSTFromDate && newTaxDate <= myGSTToDate));
            bool isBetweenSSTFromDateToDate = (mySSTFromDate.HasValue && mySSTToDate.HasValue) &&
                ((oldTaxDate >= mySSTFromDate && oldTaxDate <= mySSTToDate) ||
                (newTaxDate >= mySSTFromDate && newTaxDate <= mySSTToDate));

            // Non-short-circuit OR. Both booleans are already computed, so the result equals using
            // the short-circuit form.
            if (isBetweenGSTFromDateToDate | isBetweenSSTFromDateToDate)
            {
                TaxTransSeverity severity = GetTaxTransSeverity(oldRow, newRow);
                if (severity == TaxTransSeverity.None)
                {
                    return;
                }
                
                DataRow row = taxTransAuditDTLTable.NewRow();
                foreach (DataColumn column in oldRow.Table.Columns)
                {
                    if (row.Table.Columns.Contains(column.ColumnName))
                    {
                        row[column.ColumnName] = oldRow[column.ColumnName];
                    }
                }
                // A placeholder only. SaveData replaces it with the key of the audit header once
                // that header has been saved.
                row["TaxTransAuditKey"] = -1; 
                row["Action"] = TaxTransAuditAction.Old;
                row["Severity"] = severity;
                taxTransAuditDTLTable.Rows.Add(row);

                row = taxTransAuditDTLTable.NewRow();
                foreach (DataColumn column in newRow.Table.Columns)
                {
                    if (row.Table.Columns.Contains(column.ColumnName))
                    {
                        row[column.ColumnName] = newRow[column.ColumnName];
                    }
                }
                // The New row takes the stored row's TaxTransKey, so the Old/New pair share one
                // TaxTransKey. RearrangeTaxTransAuditDTLTable pairs them on that key.
                row["TaxTransKey"] = oldRow["TaxTransKey"]; 
                row["TaxTransAuditKey"] = -1; 
                row["Action"] = TaxTransAuditAction.New;
                row["Severity"] = severity;
                taxTransAuditDTLTable.Rows.Add(row);
            }
        }

        /// <summary>
        /// Posts one audit row for a whole-line insert or delete. Any other action is ignored. As
        /// with the pair overload, rows dated outside the bounds, or with severity None, are
        /// skipped.
        /// </summary>
        protected void PostTaxTransAudit(DataTable taxTransAuditDTLTable,
            DataRow row, TaxTransAuditAction action)
        {
            if (!myIsPostTaxTransAudit)
            {
                return;
            }

            if (action != TaxTransAuditAction.Delete &&
                action != TaxTransAuditAction.Insert)
            {
                return;
            }

            DateTime taxDate = Data.Convert.ToDateTime(row["TaxDate"]);
            bool isBetweenGSTFromDateToDate = (myGSTFromDate.HasValue && myGSTToDate.HasValue) &&
                (taxDate >= myGSTFromDate && taxDate <= myGSTToDate);
            bool isBetweenSSTFromDateToDate = (mySSTFromDate.HasValue && mySSTToDate.HasValue) &&
                (taxDate >= mySSTFromDate && taxDate <= mySSTToDate);

            if (isBetweenGSTFromDateToDate | isBetweenSSTFromDateToDate)
            {
                TaxTransSeverity severity = GetTaxTransSeverity(row);
                if (severity == TaxTransSeverity.None)
                {
                    return;
                }

                DataRow taxTransAuditDTLRow = taxTransAuditDTLTable.NewRow();
                foreach (DataColumn column in row.Table.Columns)
                {
                    if (taxTransAuditDTLRow.Table.Columns.Contains(column.ColumnName))
                    {
                        taxTransAuditDTLRow[column.ColumnName] = row[column.ColumnName];
                    }
                }
                if (action == TaxTransAuditAction.Insert)
                {
                    // An inserted line has no database key yet. SaveData looks the key up again by
                    // SourceDtlKey after the lines are saved, and replaces this -1 when the line
                    // is found.
                    taxTransAuditDTLRow["TaxTransKey"] = -1; 
                }
                taxTransAuditDTLRow["TaxTransAuditKey"] = -1; 
                taxTransAuditDTLRow["Action"] = action;
                taxTransAuditDTLRow["Severity"] = severity;
                taxTransAuditDTLTable.Rows.Add(taxTransAuditDTLRow);
            }
        }

        /// <summary>
        /// Grades a change to an existing line. A row pair is only graded when a date falls inside
        /// a period and one of these holds: a code belongs to the matching regime's list, or either
        /// code is empty. Low means some shared column other than SourceDtlKey differs. High means
        /// the period, currency, rate, amounts, tax or TaxType changed. A High is lowered to Medium
        /// when both codes are in that regime's medium list or empty.
        /// </summary>
        protected TaxTransSeverity GetTaxTransSeverity(DataRow oldRow, DataRow newRow)
        {
            TaxTransSeverity severity = TaxTransSeverity.None;

            DateTime oldTaxDate = Data.Convert.ToDateTime(oldRow["TaxDate"]);
            DateTime newTaxDate = Data.Convert.ToDateTime(newRow["TaxDate"]);

            bool isBetweenGSTFromDateToDate = (myGSTFromDate.HasValue && myGSTToDate.HasValue) &&
                ((oldTaxDate >= myGSTFromDate && oldTaxDate <= myGSTToDate) ||
                (newTaxDate >= myGSTFromDate && newTaxDate <= myGSTToDate));
            bool isBetweenSSTFromDateToDate = (mySSTFromDate.HasValue && mySSTToDate.HasValue) &&
                ((oldTaxDate >= mySSTFromDate && oldTaxDate <= mySSTToDate) ||
                (newTaxDate >= mySSTFromDate && newTaxDate <= mySSTToDate));

            if (isBetweenGSTFromDateToDate | isBetweenSSTFromDateToDate)
            {
                string oldTaxType = oldRow["TaxType"].ToString();
                string newTaxType = newRow["TaxType"].ToString();
                string oldCurrencyCode = oldRow["CurrencyCode"].ToString();
                string newCurrencyCode = newRow["CurrencyCode"].ToString();
                decimal oldCurrencyRate = Data.Convert.ToDecimal(oldRow["CurrencyRate"]);
                decimal newCurrencyRate = Data.Convert.ToDecimal(newRow["CurrencyRate"]);
                decimal oldTaxableAmt = Data.Convert.ToDecimal(oldRow["TaxableAmt"]);
                decimal newTaxableAmt = Data.Convert.ToDecimal(newRow["TaxableAmt"]);
                decimal oldLocalTaxableAmt = Data.Convert.ToDecimal(oldRow["LocalTaxableAmt"]);
                decimal newLocalTaxableAmt = Data.Convert.ToDecimal(newRow["LocalTaxableAmt"]);
                decimal oldTax = Data.Convert.ToDecimal(oldRow["Tax"]);
                decimal newTax = Data.Convert.ToDecimal(newRow["Tax"]);
                decimal oldLocalTax = Data.Convert.ToDecimal(oldRow["LocalTax"]);
                decimal newLocalTax = Data.Convert.ToDecimal(newRow["LocalTax"]);

                // Each call may hit the database in the SQL subclass, so grading one pair costs
                // two lookups, plus up to four period lookups further down.
                string oldIRASTaxCode = GetGovtTaxCode(oldTaxType);
                string newIRASTaxCode = GetGovtTaxCode(newTaxType);

                bool isGST = false;
                bool isSST = false;
                if ((isBetweenGSTFromDateToDate && (myGSTTaxCodeList.Contains(oldIRASTaxCode) 
                    || myGSTTaxCodeList.Contains(newIRASTaxCode)))) 
                {
                    isGST = true;
                }
                if (isBetweenSSTFromDateToDate && (mySSTTaxCodeList.Contains(oldIRASTaxCode)
                    || mySSTTaxCodeList.Contains(newIRASTaxCode)))
                {
                    isSST = true;
                }

                // `|` binds tighter than `||`, so this reads (isGST or isSST) or either code is
                // empty. A row whose TaxType has no government code is always compared.
                if (isGST | isSST || oldIRASTaxCode == string.Empty || newIRASTaxCode == string.Empty)
                {
                    foreach (DataColumn column in newRow.Table.Columns)
                    {
                        // SourceDtlKey is left out because rows matched on OriginalDtlKey may
                        // carry a different SourceDtlKey. That alone does not make a change.
                        if (column.ColumnName == "SourceDtlKey")
                        {
                            continue;
                        }

                        if (oldRow.Table.Columns.Contains(column.ColumnName))
                        {
                            // Equals compares the boxed values. DBNull equals DBNull, so two null
                            // cells count as unchanged. A null against a value counts as a change.
                            if (!oldRow[column.ColumnName].Equals(newRow[column.ColumnName]))
                            {
                                severity = TaxTransSeverity.Low;
                                break;
                            }
                        }
                    }

                    // The period checks are inside the conditions, so they query the database only
                    // when that regime's range test passed. For example, if only Tax changes, from
                    // 10.00 to 12.00, the result is High whatever the dates.
                    if (isBetweenGSTFromDateToDate && (!CompareTaxDateInSameGSTPeriod(oldTaxDate, newTaxDate))
                        || isBetweenSSTFromDateToDate && (!CompareTaxDateInSameSSTPeriod(oldTaxDate, newTaxDate))
                        || oldCurrencyCode != newCurrencyCode || oldCurrencyRate != newCurrencyRate
                        || oldTaxableAmt != newTaxableAmt || oldLocalTaxableAmt != newLocalTaxableAmt
                        || oldTax != newTax || oldLocalTax != newLocalTax || oldTaxType != newTaxType)
                    {
                        severity = TaxTransSeverity.High;
                    }

                    if (severity == TaxTransSeverity.High)
                    {
                        // `&&` binds tighter than `||`, so this is (GST, with both codes
                        // medium-or-empty) or (SST, with both codes medium-or-empty). With both
                        // codes "BL" and isGST true, High becomes Medium. With old "BL" and new
                        // "SR", it stays High.
                        if (isGST && (myGSTMediumSeverityTaxCodeList.Contains(oldIRASTaxCode) || oldIRASTaxCode == string.Empty)
                            && (myGSTMediumSeverityTaxCodeList.Contains(newIRASTaxCode) || newIRASTaxCode == string.Empty)
                            || isSST && (mySSTMediumSeverityTaxCodeList.Contains(oldIRASTaxCode) || oldIRASTaxCode == string.Empty)
                            && (mySSTMediumSeverityTaxCodeList.Contains(newIRASTaxCode) || newIRASTaxCode == string.Empty))
                        {
                            severity = TaxTransSeverity.Medium;
                        }
                    }
                }
            }

            return severity;
        }

        /// <summary>
        /// Grades a whole-line insert or delete. An empty government code gives Medium. A code in
        /// the GST list, tested first, gives Medium if it is in the GST medium list and High
        /// otherwise. The SST list is checked the same way. A code in neither list, or a date
        /// outside both ranges, gives None, and the caller skips the row.
        /// </summary>
        protected TaxTransSeverity GetTaxTransSeverity(DataRow row)
        {
            TaxTransSeverity severity = TaxTransSeverity.None;

            DateTime taxDate = Data.Convert.ToDateTime(row["TaxDate"]);
            bool isBetweenGSTFromDateToDate = (myGSTFromDate.HasValue && myGSTToDate.HasValue) &&
                (taxDate >= myGSTFromDate && taxDate <= myGSTToDate); 
            bool isBetweenSSTFromDateToDate = (mySSTFromDate.HasValue && mySSTToDate.HasValue) &&
                (taxDate >= mySSTFromDate && taxDate <= mySSTToDate);

            if (isBetweenGSTFromDateToDate | isBetweenSSTFromDateToDate)
            {
                string taxType = row["TaxType"].ToString();
                string irasTaxCode = GetGovtTaxCode(taxType);
                if (irasTaxCode == string.Empty)
                {
                    severity = TaxTransSeverity.Medium;
                }
                else if (isBetweenGSTFromDateToDate && myGSTTaxCodeList.Contains(irasTaxCode))
                {
                    if (myGSTMediumSeverityTaxCodeList.Contains(irasTaxCode))
                    {
                        severity = TaxTransSeverity.Medium;
                    }
                    else
                    {
                        severity = TaxTransSeverity.High;
                    }
                }
                else if (isBetweenSSTFromDateToDate && mySSTTaxCodeList.Contains(irasTaxCode))
                {
                    if (mySSTMediumSeverityTaxCodeList.Contains(irasTaxCode))
                    {
                        severity = TaxTransSeverity.Medium;
                    }
                    else
                    {
                        severity = TaxTransSeverity.High;
                    }
                }
            }

            return severity;
        }
        #endregion
        #region Public Static Methods
        /// <summary>
        /// Name of the master-detail relation that RearrangeTaxTransAuditDTLTable adds, so callers
        /// can find it in the returned DataSet.
        /// </summary>
        public static string RearrangeTaxTransAuditDTLRelationName = "TaxTransAuditDtlRelation";
        /// <summary>
        /// Turns flat audit detail into a two-table DataSet. "Master" holds one row per Old, Insert
        /// or Delete entry, with Old rows overwritten by their New partner. "Detail" holds a copy
        /// of each Old row. A relation on TaxTransAuditKey and TaxTransKey links the two. Severity
        /// and Action become localized strings in both tables.
        /// </summary>
        public DataSet RearrangeTaxTransAuditDTLTable(DataTable taxTransAuditDTLTable)
        {
            DataSet dataSet = new DataSet();
            DataTable dataTable = taxTransAuditDTLTable.Clone();
            DataTable dataTableDtl = taxTransAuditDTLTable.Clone();
            dataTable.TableName = "Master";
            dataTableDtl.TableName = "Detail";

            // The clones start empty, so the key column can be made writable and the column types
            // changed before any row is added.
            dataTable.Columns["TaxTransAuditDtlKey"].ReadOnly = false;
            dataTable.Columns["Severity"].DataType = typeof(string);
            dataTable.Columns["Action"].DataType = typeof(string);
            dataTableDtl.Columns["Severity"].DataType = typeof(string);
            dataTableDtl.Columns["Action"].DataType = typeof(string);
            #region Copy Old and New Row
            foreach (DataRow row in taxTransAuditDTLTable.Rows)
            {
                // The stored Action is cast through byte, so the column must hold a byte value.
                // Any other boxed type would make the unboxing cast throw.
                TaxTransAuditAction action = (TaxTransAuditAction)(byte)row["Action"];

                if (action == TaxTransAuditAction.New)
                {
                    continue;
                }

                
                DataRow newRow = dataTable.NewRow();
                foreach (DataColumn column in row.Table.Columns)
                {
                    if (newRow.Table.Columns.Contains(column.ColumnName))
                    {
                        if (column.ColumnName == "Severity")
                        {
                            newRow[column.ColumnName] = Localization.Localizer.GetString((TaxTransSeverity)(byte)row[column.ColumnName]);
                        }
                        else if (column.ColumnName == "Action")
                        {
                            newRow[column.ColumnName] = Localization.Localizer.GetString((TaxTransAuditAction)action);
                        }
                        else
                        {
                            newRow[column.ColumnName] = row[column.ColumnName];
                        }
                    }
                }
                dataTable.Rows.Add(newRow);
                // Rows that are not inserts are accepted, so they start as Unchanged. A later
                // overwrite from the New row then leaves them Modified with the Old values still
                // kept as the original version. Inserted rows stay Added.
                if (action != TaxTransAuditAction.Insert)
                {
                    newRow.AcceptChanges();
                }

                // Only Old rows get a Detail copy. Inserts and Deletes have no earlier version to
                // show under their master row.
                if (action != TaxTransAuditAction.Old)
                {
                    continue;
                }

                DataRow oldRow = dataTableDtl.NewRow();
                foreach (DataColumn column in row.Table.Columns)
                {
                    if (oldRow.Table.Columns.Contains(column.ColumnName))
                    {
                        if (column.ColumnName == "Severity")
                        {
                            oldRow[column.ColumnName] = Localization.Localizer.GetString((TaxTransSeverity)(byte)row[column.ColumnName]);
                        }
                        else if (column.ColumnName == "Action")
                        {
                            oldRow[column.ColumnName] = Localization.Localizer.GetString((TaxTransAuditAction)action);
                        }
                        else
                        {
                            oldRow[column.ColumnName] = row[column.ColumnName];
                        }
                    }
                }
                dataTableDtl.Rows.Add(oldRow);
            }
            #endregion
            #region Merge row
            foreach (DataRow row in taxTransAuditDTLTable.Rows)
            {
                TaxTransAuditAction action = (TaxTransAuditAction)(byte)row["Action"];

                if (action != TaxTransAuditAction.New)
                {
                    continue;
                }
                // An Old row and its New partner share TaxTransAuditKey and TaxTransKey, as
                // PostTaxTransAudit sets them, so this finds the master row built from the Old
                // entry. A New entry with no match is dropped.
                DataRow[] newRows = dataTable.Select(string.Format("TaxTransAuditKey = {0} AND TaxTransKey = {1}", 
                    Data.Convert.ToInt64(row["TaxTransAuditKey"]),
                    Data.Convert.ToInt64(row["TaxTransKey"])));
                if (newRows.Length > 0)
                {
                    DataRow newRow = newRows[0];
                    foreach (DataColumn column in row.Table.Columns)
                    {
                        // The master row keeps the severity already copied from the Old entry.
                        // Action becomes the localized New label.
                        if (column.ColumnName == "Severity")
                        {
                            continue;
                        }

                        if (newRow.Table.Columns.Contains(column.ColumnName))
                        {
                            if (column.ColumnName == "Action")
                            {
                                newRow[column.ColumnName] = Localization.Localizer.GetString((TaxTransAuditAction)action);
                            }
                            else if (!newRow[column.ColumnName].Equals(row[column.ColumnName]))
                            {
                                newRow[column.ColumnName] = row[column.ColumnName];
                            }
                        }
                    }
                }
            }
            #endregion
            // Detail rows are accepted as Unchanged. Master rows keep their Added or Modified
            // states for callers that inspect row versions.
            dataTableDtl.AcceptChanges();
            dataSet.Tables.Add(dataTable);
            dataSet.Tables.Add(dataTableDtl);

            // The relation is created without constraints (last argument false), so master rows
            // without detail, such as inserts and deletes, are allowed.
            DataRelation relation = new DataRelation(RearrangeTaxTransAuditDTLRelationName
                , new DataColumn[] { dataTable.Columns["TaxTransAuditKey"], dataTable.Columns["TaxTransKey"] }
                , new DataColumn[] { dataTableDtl.Columns["TaxTransAuditKey"], dataTableDtl.Columns["TaxTransKey"] }, false);

            dataSet.Relations.Add(relation);
            return dataSet;
        }

        /// <summary>
        /// Returns whichever argument is non-null when only one is given, and null when both are
        /// null. Otherwise it appends copies of the second audit's detail rows to the first, skips
        /// TaxTransAuditDtlKey so the first table can assign its own, and keeps the higher severity
        /// by byte value. The first object is changed in place and returned.
        /// </summary>
        public TaxTransAudit MergeTaxTransAudit(TaxTransAudit firstTaxTransAudit, TaxTransAudit secondTaxTransAudit)
        {
            if (firstTaxTransAudit == null && secondTaxTransAudit == null)
            {
                return null;
            }
            else if (firstTaxTransAudit != null && secondTaxTransAudit == null)
            {
                return firstTaxTransAudit;
            }
            else if (firstTaxTransAudit == null && secondTaxTransAudit != null)
            {
                return secondTaxTransAudit;
            }

            DataTable firsetTaxTransAuditDTLTable = firstTaxTransAudit.TaxTransAuditDtlTable;
            foreach (DataRow row in secondTaxTransAudit.TaxTransAuditDtlTable.Rows)
            {
                DataRow newRow = firsetTaxTransAuditDTLTable.NewRow();
                foreach (DataColumn column in row.Table.Columns)
                {
                    if (column.ColumnName == "TaxTransAuditDtlKey")
                    {
                        continue;
                    }

                    if (newRow.Table.Columns.Contains(column.ColumnName))
                    {
                        newRow[column.ColumnName] = row[column.ColumnName];
                    }
                }
                firsetTaxTransAuditDTLTable.Rows.Add(newRow);
            }
            // Accepting leaves the merged rows Unchanged, so saving this table afterwards would
            // not insert them as new rows.
            firsetTaxTransAuditDTLTable.AcceptChanges();

            if ((byte)secondTaxTransAudit.TaxTransSeverity > (byte)firstTaxTransAudit.TaxTransSeverity)
            {
                firstTaxTransAudit.myTaxTransSeverity = secondTaxTransAudit.TaxTransSeverity;
            }

            return firstTaxTransAudit;
        }
        #endregion

        #region Public Methods

        public void DisablePostTaxTransAuditChecking()
        {
            myIsPostTaxTransAudit = false;
        }

        public void EnablePostTaxTransAuditChecking()
        {
            myIsPostTaxTransAudit = true;
        }
        #endregion
        #region ==========   Nested Type: TaxTransCommandSQL   ==========

        /// <summary>
        /// The SQL Server version. It supplies the period lookups, the government code lookup, the
        /// loading step and the transactional writes that the base class leaves empty.
        /// </summary>
        internal class TaxTransCommandSQL : TaxTransCommand
        {
            #region Constructors

            public TaxTransCommandSQL()
            { }
            #endregion

            #region Private and Protected Virtual Methods

            /// <summary>
            /// Two dates are in the same period when the same GSTProcessor key contains both. A
            /// date with no matching period gets -1, so two dates that both fall outside every
            /// period also compare equal.
            /// </summary>
            protected override bool CompareTaxDateInSameGSTPeriod(DateTime oldTaxDate, DateTime newTaxDate)
            {
                long oldGSTProcessorKey = -1;
                long newGSTProcessorKey = -1;

                object gstProcessorKey = myDBSetting.ExecuteScalar(LoadGSTProcessorKeySQL,
                    new SqlParameter("@FromDate", oldTaxDate), new SqlParameter("@ToDate", oldTaxDate));

                object newGSTProcessorKeyObj = myDBSetting.ExecuteScalar(LoadGSTProcessorKeySQL,
                    new SqlParameter("@FromDate", newTaxDate), new SqlParameter("@ToDate", newTaxDate));

                if (gstProcessorKey != null)
                {
                    // The direct cast requires GSTKey to come back as a 64-bit integer. Any other
                    // numeric type would make the unboxing cast throw.
                    oldGSTProcessorKey = (long)gstProcessorKey;
                }
                if (newGSTProcessorKeyObj != null)
                {
                    newGSTProcessorKey = (long)newGSTProcessorKeyObj;
                }

                return oldGSTProcessorKey == newGSTProcessorKey;
            }

            /// <summary>
            /// Same rule as the GST version, against SSTProcessor. A missing period gives -1 on
            /// either side.
            /// </summary>
            protected override bool CompareTaxDateInSameSSTPeriod(DateTime oldTaxDate, DateTime newTaxDate)
            {
                long oldSSTProcessorKey = -1;
                long newSSTProcessorKey = -1;

                object sstProcessorKey = myDBSetting.ExecuteScalar(LoadSSTProcessorKeySQL,
                    new SqlParameter("@FromDate", oldTaxDate), new SqlParameter("@ToDate", oldTaxDate));

                object newSSTProcessorKeyObj = myDBSetting.ExecuteScalar(LoadSSTProcessorKeySQL,
                    new SqlParameter("@FromDate", newTaxDate), new SqlParameter("@ToDate", newTaxDate));

                if (sstProcessorKey != null)
                {
                    oldSSTProcessorKey = (long)sstProcessorKey;
                }
                if (newSSTProcessorKeyObj != null)
                {
                    newSSTProcessorKey = (long)newSSTProcessorKeyObj;
                }

                return oldSSTProcessorKey == newSSTProcessorKey;
            }

            /// <summary>
            /// Returns empty when the tax type has no row. Callers in the severity logic treat
            /// empty as "unknown code" rather than as an error.
            /// </summary>
            protected override string GetGovtTaxCode(string taxType)
            {
                string irasTaxCode = string.Empty;

                object irasTaxCodeObj = myDBSetting.ExecuteScalar(LoadGovtTaxCodeSQL, new SqlParameter("@TaxType", taxType));

                if (irasTaxCodeObj != null)
                {
                    irasTaxCode = irasTaxCodeObj.ToString();
                }

                return irasTaxCode;
            }

            protected override void LoadTaxTransDataTable(TaxTrans taxTrans)
            {
                string sourceType = taxTrans.SourceType;
                long sourceKey = taxTrans.SourceKey;
                // Loads the stored lines of this source, plus two empty audit tables shaped from
                // TaxTransAudit and TaxTransAuditDTL.
                taxTrans.TaxTransTable = myDBSetting.GetDataTable(LoadTaxTransDataSQL, true, new SqlParameter("@SourceType", sourceType), new SqlParameter("@SourceKey", sourceKey));
                taxTrans.TaxTransAuditTable = myDBSetting.GetSchema(LoadTaxTransAuditSQL);
                taxTrans.TaxTransAuditDtlTable = myDBSetting.GetSchema(LoadTaxTransAuditDTLSQL);

                // Setting SourceDtlKey as the primary key lets GetTaxTransInfo use Rows.Find. It
                // also requires SourceDtlKey to be unique within one source, because ADO.NET
                // refuses a key over duplicate values.
                taxTrans.TaxTransTable.PrimaryKey = new DataColumn[] { taxTrans.TaxTransTable.Columns["SourceDtlKey"] };
            }

            /// <summary>
            /// Within one transaction, this saves the changed lines first. If any audit detail
            /// exists, it then adds one audit header stamped with the user and the current time,
            /// and points every detail row at that header's key. Insert rows are also given the
            /// TaxTransKey now assigned to their line. When there is no audit detail, only the
            /// lines are written.
            /// </summary>
            protected override void SaveData(TaxTrans taxTrans)
            {
                string sourceType = taxTrans.SourceType;
                long sourceKey = taxTrans.SourceKey;
                DataTable taxTransTable = taxTrans.TaxTransTable;
                DataTable taxTransAuditTable = taxTrans.TaxTransAuditTable;
                DataTable taxTransAuditDTLTable = taxTrans.TaxTransAuditDtlTable;
                DBSetting trans = myDBSetting.StartTransaction();

                try
                {
                    // The lines are saved before the key reload below, so that newly inserted
                    // lines already have database keys to read back.
                    trans.SimpleSaveDataTable(taxTransTable, LoadTaxTransSQL);

                    if (taxTransAuditDTLTable.Rows.Count > 0)
                    {
                        DataTable originalTaxTransTable = trans.GetDataTable(LoadTaxTransKeyDataSQL, false, new SqlParameter("@SourceType", sourceType), new SqlParameter("@SourceKey", sourceKey));
                        originalTaxTransTable.PrimaryKey = new DataColumn[] { originalTaxTransTable.Columns["SourceDtlKey"] };

                        string userID;
                        // When no user is logged in, the audit is attributed to the fixed ID
                        // "ADMIN".
                        if (myUserAuthentication.IsLogin)
                        {
                            userID = myUserAuthentication.LoginUserID;
                        }
                        else
                        {
                            userID = "ADMIN";
                        }

                        DataRow rowTaxTransAudit = taxTransAuditTable.NewRow();
                        rowTaxTransAudit["UserID"] = userID;
                        rowTaxTransAudit["AuditDateTime"] = DateTime.Now;
                        taxTransAuditTable.Rows.Add(rowTaxTransAudit);
                        trans.SimpleSaveDataTable(taxTransAuditTable, LoadTaxTransAuditSQL, true);

                        // The key is read from row 0 after the header save (third argument true).
                        // The audit table must therefore hold only the header added above, which
                        // holds as long as it arrives empty from LoadTaxTransDataTable.
                        long taxTransAuditKey = (long)taxTransAuditTable.Rows[0]["TaxTransAuditKey"];

                        foreach (DataRow taxTransAuditDTLRow in taxTransAuditDTLTable.Rows)
                        {
                            taxTransAuditDTLRow["TaxTransAuditKey"] = taxTransAuditKey;
                            if (((TaxTransAuditAction)(byte)taxTransAuditDTLRow["Action"]) == TaxTransAuditAction.Insert)
                            {
                                // Matches on SourceDtlKey. An Insert row whose line is not found
                                // keeps TaxTransKey -1.
                                DataRow row = originalTaxTransTable.Rows.Find(taxTransAuditDTLRow["SourceDtlKey"]);
                                if (row != null)
                                {
                                    taxTransAuditDTLRow["TaxTransKey"] = row["TaxTransKey"];
                                }
                            }
                        }

                        trans.SimpleSaveDataTable(taxTransAuditDTLTable, LoadTaxTransAuditDTLSQL);
                    }
                    // Commit is reached only when every save succeeded. EndTransaction in finally
                    // closes the transaction on both paths.
                    trans.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    trans.EndTransaction();
                }
            }

            /// <summary>
            /// Deletes every line of one source. Each line is first posted as a Delete audit,
            /// subject to the same date and severity rules. Lines, header and detail are then saved
            /// in one transaction, as in SaveData.
            /// </summary>
            public override void Remove(string sourceType, long sourceKey)
            {
                DataTable taxTransTable = myDBSetting.GetDataTable(LoadTaxTransDataSQL, true, new SqlParameter("@SourceType", sourceType), new SqlParameter("@SourceKey", sourceKey));
                DataTable taxTransAuditTable = myDBSetting.GetSchema(LoadTaxTransAuditSQL);
                DataTable taxTransAuditDTLTable = myDBSetting.GetSchema(LoadTaxTransAuditDTLSQL);

                foreach (DataRow row in taxTransTable.Rows)
                {
                    // Delete audits keep the stored TaxTransKey, so unlike SaveData no key lookup
                    // is needed after the lines are removed.
                    PostTaxTransAudit(taxTransAuditDTLTable, row, TaxTransAuditAction.Delete);
                    row.Delete();
                }

                DBSetting trans = myDBSetting.StartTransaction();

                try
                {
                    trans.SimpleSaveDataTable(taxTransTable, LoadTaxTransSQL);

                    if (taxTransAuditDTLTable.Rows.Count > 0)
                    {
                        string userID;
                        if (myUserAuthentication.IsLogin)
                        {
                            userID = myUserAuthentication.LoginUserID;
                        }
                        else
                        {
                            userID = "ADMIN";
                        }

                        DataRow rowTaxTransAudit = taxTransAuditTable.NewRow();
                        rowTaxTransAudit["UserID"] = userID;
                        rowTaxTransAudit["AuditDateTime"] = DateTime.Now;
                        taxTransAuditTable.Rows.Add(rowTaxTransAudit);
                        trans.SimpleSaveDataTable(taxTransAuditTable, LoadTaxTransAuditSQL, true);

                        // As in SaveData, the header key comes from row 0 of the freshly shaped
                        // audit table, which holds only the header added here.
                        long taxTransAuditKey = (long)taxTransAuditTable.Rows[0]["TaxTransAuditKey"];

                        foreach (DataRow taxTransAuditDTLRow in taxTransAuditDTLTable.Rows)
                        {
                            taxTransAuditDTLRow["TaxTransAuditKey"] = taxTransAuditKey;
                        }

                        trans.SimpleSaveDataTable(taxTransAuditDTLTable, LoadTaxTransAuditDTLSQL);
                    }
                    trans.Commit();
                }
                catch (SqlException ex)
                {
                    DataError.HandleSqlException(ex);
                }
                finally
                {
                    trans.EndTransaction();
                }
            }
            #endregion
        }
        #endregion
    }
}
