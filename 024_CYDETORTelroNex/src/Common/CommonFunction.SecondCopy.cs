/*
 * Static helpers for grids and DataTables built from document data. One group builds
 * comma-separated SQL column lists from a DevExpress column view. Another collects values from the
 * rows that a check column marks as true. CalculateTaxSummary turns master, detail, optional
 * package rows and up to three footer charges into one row per document, with up to ten tax slots.
 * AddTaxDescription writes a formatted tax line and currency captions into each master row. Every
 * member is static and keeps its working state in locals, so calls share nothing and may be made
 * in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;

using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.Misc;

using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Common
{
    /// <summary>
    /// Stateless holder of static helpers; it is never instantiated by the code shown and keeps no
    /// fields.
    /// </summary>
    public class CommonFunction
    {
        /// <summary>
        /// Construct the SQL statement's column names from a XtraGrid colView
        /// </summary>
        /// <param name="initialSQLStr">the SQL statement that starts the column name's construction, some SQL statement should be -- SELECT TaxType DocKey</param>
        /// <param name="allColumns">True if all the colView's columns are required no matter it is visible or not, 
        /// else get only visible columns</param>
        /// <returns>a full SQL statement</returns>
        [Obsolete("Use CYDETOR.TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView instead.")]
        public static string BuildSQLFromGridView(string initialSQLStr, bool allColumns, ColumnView colView, string[] excludeColumnNames)
        {
            // The result grows by appending ",FieldName" for each kept column, so the initial
            // string should already end in a column, e.g. "SELECT DocKey" becomes "SELECT
            // DocKey,TaxType". If it is empty, the result starts with a comma.
            string strSQL = initialSQLStr;

            foreach (GridColumn column in colView.Columns)
            {
                // A column is kept when it is visible (VisibleIndex of 0 or more). When allColumns
                // is true, a hidden column is also kept if it can still be picked from the
                // customization form.
                if (((column.VisibleIndex > -1) || (allColumns && column.OptionsColumn.ShowInCustomizationForm)))
                {
                    // Columns with no field name (unbound columns) cannot be selected in SQL and
                    // are skipped.
                    if (!((column.FieldName == null) || (column.FieldName.Length == 0)))
                    {
                        bool exclude = false;
                        if (excludeColumnNames != null)
                        {
                            foreach (string columnName in excludeColumnNames)
                            {
                                // The exclusion test ignores case, so "dockey" in
                                // excludeColumnNames removes a "DocKey" column.
                                if (String.Compare(columnName, column.FieldName, true) == 0)
                                {
                                    exclude = true;
                                    break;
                                }
                            }
                        }
                        if (!exclude)
                            strSQL = strSQL + "," + column.FieldName;
                    }
                }
            }

            // Trim removes only surrounding whitespace; commas inside the list are left as built.
            strSQL = strSQL.Trim();

            return strSQL;
        }

        /// <summary>
        /// return the SQL column list for the given column view.
        /// Reserved Keyword: DocKey, ToBeUpdate, Year, YearMonth
        /// </summary>
        public static string BuildSQLColumns(bool allColumns, ColumnView colView)
        {
            // Passes "DocKey" in one list and "ToBeUpdate", "Year", "YearMonth" in another;
            // ColumnViewUtils decides how each list is treated. The column prefix is empty.
            return ColumnViewUtils.BuildSQLColumnListFromColumnView(colView, "",
                allColumns, new string[] { "DocKey" },
                new string[] { "ToBeUpdate", "Year", "YearMonth" });
        }

        public static string BuildSQLColumnsFromAccNo(bool allColumns, ColumnView colView)
        {
            // Same as BuildSQLColumns, but "AccNo" takes the place of "DocKey" and only
            // "ToBeUpdate" goes in the second list.
            return ColumnViewUtils.BuildSQLColumnListFromColumnView(colView, "",
                allColumns, new string[] { "AccNo" },
                new string[] { "ToBeUpdate" });
        }

        /// <summary>
        /// Uses two passes. The first counts rows whose check column converts to true, so the array
        /// can be sized exactly. The second copies the value column of those same rows in table
        /// order. DBNull becomes default(T), which is 0 for long. The cast is an unboxing, so the
        /// stored value must be exactly a boxed T; an Int32 column read as long throws
        /// InvalidCastException.
        /// </summary>
        private static T[] GetValueArray<T>(string checkColumnName, string valueColumnName, DataTable table)
        {
            int count = 0;
            foreach (DataRow syncRow in table.Rows)
                if (Convert.ToBoolean(syncRow[checkColumnName]))
                    count++;

            T[] result = new T[count];
            int loopCount = 0;
            foreach (DataRow syncRow in table.Rows)
            {
                if (Convert.ToBoolean(syncRow[checkColumnName]))
                {
                    if (syncRow[valueColumnName] == DBNull.Value)
                        result[loopCount++] = default(T);
                    else
                        result[loopCount++] = (T)syncRow[valueColumnName];
                }
            }

            return result;
        }

        /// <summary>
        /// Fixes T to long, so keyColumnName must be an Int64 column.
        /// </summary>
        public static long[] GetKeyArray(string checkColumnName, string keyColumnName, DataTable table)
        {
            return GetValueArray<long>(checkColumnName, keyColumnName, table);
        }

        /// <summary>
        /// Return a long array that contain Checked DocKey Value in certain datatable
        /// </summary>
        public static long[] GetDocKeyList(string checkColumnName, DataTable table)
        {
            // Returns the DocKey of every checked row; it is empty when no row is checked.
            return GetKeyArray(checkColumnName, "DocKey", table);
        }

        /// <summary>
        /// Return a long array that contain Checked DtlKey Value in certain datatable
        /// </summary>
        public static long[] GetDtlKeyList(string checkColumnName, DataTable table)
        {
            // Same as GetDocKeyList but reads the DtlKey column.
            return GetKeyArray(checkColumnName, "DtlKey", table);
        }

        /// <summary>
        /// Wraps each checked row's AccNo in single quotes, e.g. A1 becomes "'A1'". The values are
        /// returned in row order, and any duplicates are kept.
        /// </summary>
        public static string[] GetAccNoList(string columnName, DataTable resultDataTable)
        {
            // An untyped ArrayList collects the values; CopyTo then fills a string array of the
            // exact size.
            ArrayList al = new ArrayList();
            string[] accNoArray = null;
            foreach (DataRow dtlrow in resultDataTable.Rows)
            {
                if (Convert.ToBoolean(dtlrow[columnName]))
                {
                    al.Add("'" + dtlrow["AccNo"].ToString() + "'");
                }
            }
            if (al.Count >= 0)
            {
                accNoArray = new string[al.Count];
                al.CopyTo(accNoArray);
            }
            return accNoArray;
        }

        /// <summary>
        /// <para>Calculate TaxSummary Table given Master and Detail Information(This call type is GL Type or Arap Type)</para>
        /// </summary>
        public static DataTable CalculateTaxSummary(DBSetting dbSetting, 
            DataTable masterTable, DataTable detailTable, TaxSummaryCallerType callerType)
        {
            // This overload has no package table, so the SalesPurchase caller type is refused
            // here; that type goes through the packageTable overload.
            if (callerType == TaxSummaryCallerType.SalesPurchase)
                throw new ArgumentException("callerType must be GL or ARAP.");

            // Groups by GST code and passes null for the package table, so only detail rows and
            // footers are summed.
            return CalculateTaxSummary(dbSetting, masterTable, detailTable,
                null, callerType, TaxSummaryBy.GSTCode);
        }

        /// <summary>
        /// <para>Calculate TaxSummary Table given Master and Detail Information(This call type is SalesPurchase Type)</para>
        /// </summary>
        public static DataTable CalculateTaxSummary(DBSetting dbSetting,
            DataTable masterTable, DataTable detailTable, DataTable packageTable)
        {
            // A package table is required here because this overload fixes the caller type to
            // SalesPurchase.
            if (packageTable == null)
                throw new ArgumentNullException("packageTable");

            return CalculateTaxSummary(dbSetting, masterTable, detailTable,
                packageTable, TaxSummaryCallerType.SalesPurchase, TaxSummaryBy.GSTCode);
        }

        public static DataTable CalculateTaxSummary(DBSetting dbSetting,
            DataTable masterTable, DataTable detailTable, DataTable packageTable, TaxSummaryCallerType callerType)
        {
            // Same as the six-argument overload with grouping fixed to GST code.
            return CalculateTaxSummary(dbSetting, masterTable, detailTable, packageTable, callerType, TaxSummaryBy.GSTCode);
        }

        /// <summary>
        /// <para>Calculate TaxSummary Table given Master and Detail Information</para>
        /// <para>masterTable and detailTable should contain all the default columns.</para>
        /// </summary>
        /// <param name="packageTable">Optional. If packageTable param is provided, callerType param must be SalesPurchase.</param>
        public static DataTable CalculateTaxSummary(DBSetting dbSetting,
            DataTable masterTable, DataTable detailTable, DataTable packageTable, TaxSummaryCallerType callerType, TaxSummaryBy taxSummaryBy)
        {
            // Rows.Find below looks rows up by tax type code, and it works only if this table has
            // a primary key on that code.
            DataTable taxTypeTable = dbSetting.GetDataTable("SELECT * FROM TaxType", true);
            // The result has one row per document, keyed by DocKey, plus ten numbered slots. Each
            // slot holds one distinct (tax key, rate) pair for that document.
            DataTable resultTable = new DataTable("TaxSummary");
            resultTable.Columns.Add("DocKey", typeof(long));
            resultTable.Columns.Add("ToTaxCurrencyRate", typeof(decimal));

            // Ten slots of seven columns each, so the table has 2 + 70 = 72 columns, from TaxCode0
            // through NoOfItems9.
            for (int i = 0; i < 10; ++i)
            {
                string index = i.ToString(System.Globalization.CultureInfo.InvariantCulture);
                resultTable.Columns.Add("TaxCode" + index, typeof(string));
                resultTable.Columns.Add("TaxRate" + index, typeof(decimal));
                resultTable.Columns.Add("TaxableAmt" + index, typeof(decimal));
                resultTable.Columns.Add("Tax" + index, typeof(decimal));
                resultTable.Columns.Add("LocalTaxableAmt" + index, typeof(decimal));
                resultTable.Columns.Add("LocalTax" + index, typeof(decimal));
                resultTable.Columns.Add("NoOfItems" + index, typeof(Int32));
            }

            // The key on DocKey lets the package and footer passes find a document's row already
            // made by the detail pass, so the document is not added twice.
            if (resultTable.PrimaryKey.Length == 0)
            {
                resultTable.PrimaryKey = new DataColumn[1] { resultTable.Columns["DocKey"] };
            }

            // Running state for the document being summed. It stays valid only while rows of one
            // DocKey arrive together, which the sorted Select below provides.
            long currentDocKey = -1;
            int currentIndex = 0;
            DataRow currentResultRow = null;
            bool currentInclusiveTax = false;

            // Maps a (DocKey, tax key, rate) triple to its slot number. The rate is part of the
            // key, so the same code at 6 and at 7 takes two slots.
            DataTable taxRateDataTable = new DataTable();
            taxRateDataTable.Columns.Add("DocKey", typeof(long));
            taxRateDataTable.Columns.Add("TaxCode", typeof(string));
            taxRateDataTable.Columns.Add("TaxRate", typeof(decimal));
            taxRateDataTable.Columns.Add("Index", typeof(Int32));
            if (taxRateDataTable.PrimaryKey.Length == 0)
            {
                taxRateDataTable.PrimaryKey = new DataColumn[]
                    {
                        taxRateDataTable.Columns["DocKey"],
                        taxRateDataTable.Columns["TaxCode"],
                        taxRateDataTable.Columns["TaxRate"],
                    };
            }

            // Stays at 1 until a master row gives the document's rate, then holds the last rate
            // read.
            decimal currentTaxCurrencyRate = 1M;

            // Sorting by DocKey keeps each document's rows together, so a result row is created
            // once per document. Higher rates come first, so they take the lower slot numbers. For
            // example, doc 5 with rows SR 6, ZR 0 and SR 6 gives SR 6 slot 0 with two items, and
            // ZR 0 slot 1.
            foreach (DataRow drv in detailTable.Select("", "DocKey, TaxRate Desc, TaxType"))
            {
                string tableTaxType = drv["TaxType"].ToString();

                decimal tableTaxRate;
                // A DocTaxRate column, when present, takes priority over TaxRate as the rate used
                // for grouping and for the label.
                if (detailTable.Columns.Contains("DocTaxRate"))
                    tableTaxRate = Convert.ToDecimal(drv["DocTaxRate"]);
                else
                    tableTaxRate = Convert.ToDecimal(drv["TaxRate"]);

                // Rows with a blank tax type, or with a type not found in TaxType, add nothing at
                // all, not even to the item count.
                if (tableTaxType.Length > 0)
                {
                    DataRow taxTypeRow = taxTypeTable.Rows.Find(tableTaxType);
                    if (taxTypeRow != null)
                    {   
                        string taxKey;
                        // With GSTCode grouping, the row's own tax type is the key. Otherwise the
                        // type's IRASTaxCode is used, so different GST codes that map to one IRAS
                        // code at the same rate share a slot.
                        if (taxSummaryBy == TaxSummaryBy.GSTCode)
                            taxKey = tableTaxType;
                        else
                            taxKey = taxTypeRow["IRASTaxCode"].ToString();

                        long checkDocKey = Convert.ToInt64(drv["DocKey"]);

                        // A new DocKey resets the slot counter and adds a fresh result row that
                        // carries the document's tax currency rate.
                        if (checkDocKey != currentDocKey)
                        {
                            // retrieve the master information (InclusiveTax)
                            DataRow[] masterRowArray = masterTable.Select("DocKey = " + checkDocKey);

                            if (masterRowArray.Length != 0)
                            {
                                currentInclusiveTax = Convert.TextToBoolean(masterRowArray[0]["InclusiveTax"]);
                                currentTaxCurrencyRate = Convert.ToDecimal(masterRowArray[0]["ToTaxCurrencyRate"]);
                            }

                            currentIndex = 0;
                            currentDocKey = checkDocKey;
                            currentResultRow = resultTable.NewRow();
                            currentResultRow["DocKey"] = checkDocKey;
                            currentResultRow["ToTaxCurrencyRate"] = currentTaxCurrencyRate;
                            resultTable.Rows.Add(currentResultRow);
                        }

                        // An InclusiveTax value on the detail row overrides the master's flag for
                        // that row alone.
                        bool rowInclusiveTax = false;
                        if (drv.Table.Columns.Contains("InclusiveTax"))
                            rowInclusiveTax = Convert.TextToBoolean(drv["InclusiveTax"]);
                        else
                            rowInclusiveTax = currentInclusiveTax;

                        int usedIndex;
                        // Reuses the slot when this triple is already recorded for the document.
                        // Otherwise the next free slot is assigned and the counter is advanced.
                        DataRow existingTaxRate = taxRateDataTable.Rows.Find(new object[] { checkDocKey, taxKey, tableTaxRate });
                        if (existingTaxRate == null)
                        {
                            // Only this row is skipped; later rows and documents are still added.
                            if (currentIndex >= 10)// MAX 10 tax per document
                                continue;// foreach

                            usedIndex = currentIndex;

                            DataRow taxRateRow = taxRateDataTable.NewRow();
                            taxRateRow["DocKey"] = currentDocKey;
                            taxRateRow["TaxCode"] = taxKey;
                            taxRateRow["TaxRate"] = tableTaxRate;
                            taxRateRow["Index"] = currentIndex++;
                            taxRateDataTable.Rows.Add(taxRateRow);
                        }
                        else
                        {
                            usedIndex = Convert.ToInt32(existingTaxRate["Index"]);
                        }

                        decimal taxableAmt, tax, localTax, localTaxableAmt;
                        taxableAmt = 0;
                        tax = 0;
                        localTax = 0;
                        localTaxableAmt = 0;
                        // When debit and credit columns exist, each amount is the net of DR minus
                        // CR. For example, TaxableDR 0 and TaxableCR 50 gives -50.
                        if (detailTable.Columns.Contains("TaxableDR") && detailTable.Columns.Contains("TaxableCR"))
                        {
                            taxableAmt = Convert.ToDecimal(drv["TaxableDR"]) - Convert.ToDecimal(drv["TaxableCR"]);
                            tax = Convert.ToDecimal(drv["TaxDR"]) - Convert.ToDecimal(drv["TaxCR"]);
                            localTax = Convert.ToDecimal(drv["TaxCurrencyTaxDR"]) - Convert.ToDecimal(drv["TaxCurrencyTaxCR"]);
                            localTaxableAmt = Convert.ToDecimal(drv["TaxCurrencyTaxableDR"]) - Convert.ToDecimal(drv["TaxCurrencyTaxableCR"]);
                        }
                        else
                        {
                            taxableAmt = Convert.ToDecimal(drv["TaxableAmt"]);
                            tax = Convert.ToDecimal(drv["Tax"]);
                            localTax = Convert.ToDecimal(drv["TaxCurrencyTax"]);
                            localTaxableAmt = Convert.ToDecimal(drv["TaxCurrencyTaxableAmt"]);
                        }
                       

                        // BeginEdit and EndEdit group the slot updates into one change on the row.
                        currentResultRow.BeginEdit();
                        // The label and rate are written only when the slot is first used; later
                        // rows in the same slot only add to the totals.
                        if (currentResultRow["TaxCode" + usedIndex] == DBNull.Value)
                        {
                            // Picks the fewest decimals needed: 6 gives P0 and "SR @ 6%"; 6.5
                            // gives P1 and "6.5%"; 6.25 gives P2 and "6.25%". The percent format
                            // follows the current culture.
                            string dotFormat = (tableTaxRate % 1M == decimal.Zero ? "P0" :
                                (tableTaxRate % 0.1M == decimal.Zero ? "P1" : "P2"));

                            currentResultRow["TaxCode" + usedIndex] = taxKey + " @ " + (tableTaxRate / 100.0M).ToString(dotFormat);
                            currentResultRow["TaxRate" + usedIndex] = tableTaxRate;
                        }
                        // For inclusive rows the stored amount already contains tax, so tax is
                        // taken out. For example, 106 with tax 6 adds 100. Each row adds one to
                        // NoOfItems for its slot.
                        currentResultRow["TaxableAmt" + usedIndex] = Convert.ToDecimal(currentResultRow["TaxableAmt" + usedIndex]) + (rowInclusiveTax ? taxableAmt - tax : taxableAmt);
                        currentResultRow["LocalTaxableAmt" + usedIndex] = Convert.ToDecimal(currentResultRow["LocalTaxableAmt" + usedIndex]) + (rowInclusiveTax ? localTaxableAmt - localTax : localTaxableAmt);
                        currentResultRow["Tax" + usedIndex] = Convert.ToDecimal(currentResultRow["Tax" + usedIndex]) + tax;
                        currentResultRow["LocalTax" + usedIndex] = Convert.ToDecimal(currentResultRow["LocalTax" + usedIndex]) + localTax;
                        currentResultRow["NoOfItems" + usedIndex] = Convert.ToInt32(currentResultRow["NoOfItems" + usedIndex]) + 1;
                        currentResultRow.EndEdit();
                    }// end if taxTypeRow
                }// end if length != 0
            }// end foreach DetailTable

            // Package rows go through the same slot logic as detail rows, with two differences.
            // The inclusive flag comes only from the master row. The amounts always come from the
            // non-DR/CR columns.
            if (packageTable != null)
            {
                foreach (DataRow drv in packageTable.Select("", "DocKey, TaxRate Desc, TaxType"))
                {
                    string tableTaxType = drv["TaxType"].ToString();
                    decimal tableTaxRate;
                    if (packageTable.Columns.Contains("DocTaxRate"))
                        tableTaxRate = Convert.ToDecimal(drv["DocTaxRate"]);
                    else
                        tableTaxRate = Convert.ToDecimal(drv["TaxRate"]);

                    if (tableTaxType.Length > 0)
                    {
                        DataRow taxTypeRow = taxTypeTable.Rows.Find(tableTaxType);
                        if (taxTypeRow != null)
                        {
                            string taxKey;
                            if (taxSummaryBy == TaxSummaryBy.GSTCode)
                                taxKey = tableTaxType;
                            else
                                taxKey = taxTypeRow["IRASTaxCode"].ToString();

                            long checkDocKey = Convert.ToInt64(drv["DocKey"]);

                            // currentDocKey still holds the last document from the detail pass. A
                            // package run that starts on that same document therefore keeps its
                            // row and counter.
                            if (checkDocKey != currentDocKey)
                            {
                                // retrieve the master information (InclusiveTax)
                                DataRow[] masterRowArray = masterTable.Select("DocKey = " + checkDocKey);
                                if (masterRowArray.Length != 0)
                                {
                                    currentInclusiveTax = Convert.TextToBoolean(masterRowArray[0]["InclusiveTax"]);
                                    currentTaxCurrencyRate = Convert.ToDecimal(masterRowArray[0]["ToTaxCurrencyRate"]);
                                }

                                // currentIndex continues after the slots that detail rows already
                                // used for this document, so new pairs from the package table get
                                // free slot numbers.
                                currentIndex = taxRateDataTable.Select("DocKey = " + checkDocKey).Length;
                                currentDocKey = checkDocKey;
                                // The document may already have a row from its detail lines; a new
                                // one is made only if it has none.
                                currentResultRow = resultTable.Rows.Find(checkDocKey);

                                if (currentResultRow == null)
                                {
                                    currentResultRow = resultTable.NewRow();
                                    currentResultRow["DocKey"] = checkDocKey;
                                    currentResultRow["ToTaxCurrencyRate"] = currentTaxCurrencyRate;
                                    resultTable.Rows.Add(currentResultRow);
                                }
                            }

                            int usedIndex;
                            DataRow existingTaxRate = taxRateDataTable.Rows.Find(new object[] { checkDocKey, taxKey, tableTaxRate });
                            if (existingTaxRate == null)
                            {
                                // Uses the same ten-slot limit as the detail pass; a pair with no
                                // free slot is dropped and the loop moves to the next package row.
                                if (currentIndex >= 10)// MAX 10 tax per document
                                    continue;// foreach

                                usedIndex = currentIndex;

                                DataRow taxRateRow = taxRateDataTable.NewRow();
                                taxRateRow["DocKey"] = currentDocKey;
                                taxRateRow["TaxCode"] = taxKey;
                                taxRateRow["TaxRate"] = tableTaxRate;
                                taxRateRow["Index"] = currentIndex++;
                                taxRateDataTable.Rows.Add(taxRateRow);
                            }
                            else
                            {
                                usedIndex = Convert.ToInt32(existingTaxRate["Index"]);
                            }

                            // Reads TaxableAmt, Tax and the TaxCurrency amounts directly, with no
                            // DR/CR netting.
                            decimal taxableAmt = Convert.ToDecimal(drv["TaxableAmt"]);
                            decimal tax = Convert.ToDecimal(drv["Tax"]);
                            decimal localTax = Convert.ToDecimal(drv["TaxCurrencyTax"]);
                            decimal localTaxableAmt = Convert.ToDecimal(drv["TaxCurrencyTaxableAmt"]);

                            currentResultRow.BeginEdit();
                            if (currentResultRow["TaxCode" + usedIndex] == DBNull.Value)
                            {
                                string dotFormat = (tableTaxRate % 1M == decimal.Zero ? "P0" :
                                    (tableTaxRate % 0.1M == decimal.Zero ? "P1" : "P2"));

                                currentResultRow["TaxCode" + usedIndex] = taxKey + " @ " + (tableTaxRate / 100.0M).ToString(dotFormat);
                                currentResultRow["TaxRate" + usedIndex] = tableTaxRate;
                            }
                            // The package pass uses the master's inclusive flag, since package
                            // rows are not checked for an InclusiveTax column of their own.
                            currentResultRow["TaxableAmt" + usedIndex] = Convert.ToDecimal(currentResultRow["TaxableAmt" + usedIndex]) + (currentInclusiveTax ? taxableAmt - tax : taxableAmt);
                            currentResultRow["LocalTaxableAmt" + usedIndex] = Convert.ToDecimal(currentResultRow["LocalTaxableAmt" + usedIndex]) + (currentInclusiveTax ? localTaxableAmt - localTax : localTaxableAmt);
                            currentResultRow["Tax" + usedIndex] = Convert.ToDecimal(currentResultRow["Tax" + usedIndex]) + tax;
                            currentResultRow["LocalTax" + usedIndex] = Convert.ToDecimal(currentResultRow["LocalTax" + usedIndex]) + localTax;
                            currentResultRow["NoOfItems" + usedIndex] = Convert.ToInt32(currentResultRow["NoOfItems" + usedIndex]) + 1;
                            currentResultRow.EndEdit();
                        }// end if taxTypeRow
                    }// end if length != 0
                }// end foreach packageTable
            }

            // Footer Tax Amount
            if (masterTable.Rows.Count > 0)
            {
                // Each master row may carry Footer1 to Footer3 charges. A footer is read only when
                // both its TaxType and Amt columns exist; its TaxRate and Tax columns are then
                // read as well.
                foreach (DataRow masterRow in masterTable.Rows)
                {
                    for (int footerNo = 1; footerNo <= 3; footerNo++)
                    {
                        string footerTaxTypeColumn = string.Format("Footer{0}TaxType", footerNo);
                        string footerAmtColumn = string.Format("Footer{0}Amt", footerNo);
                        if (masterTable.Columns.Contains(footerTaxTypeColumn) && masterTable.Columns.Contains(footerAmtColumn))
                        {
                            string footerTaxRateColumn = string.Format("Footer{0}TaxRate", footerNo);
                            string footerTaxColumn = string.Format("Footer{0}Tax", footerNo);

                            string tableTaxType = masterRow[footerTaxTypeColumn].ToString();
                            decimal tableTaxRate = Convert.ToDecimal(masterRow[footerTaxRateColumn]);
                            // A footer with a blank tax type, or a type unknown to TaxType, is
                            // ignored.
                            if (tableTaxType.Length > 0)
                            {
                                DataRow taxTypeRow = taxTypeTable.Rows.Find(tableTaxType);
                                if (taxTypeRow != null)
                                {
                                    string taxKey;
                                    if (taxSummaryBy == TaxSummaryBy.GSTCode)
                                        taxKey = tableTaxType;
                                    else
                                        taxKey = taxTypeRow["IRASTaxCode"].ToString();
                                    long checkDocKey = Convert.ToInt64(masterRow["DocKey"]);

                                    // A document with no taxed detail or package rows gets its
                                    // result row here, so footer-only documents still appear.
                                    currentResultRow = resultTable.Rows.Find(checkDocKey);
                                    if (currentResultRow == null)
                                    {
                                        // retrieve the master information (ToTaxCurrencyRate)
                                        DataRow[] masterRowArray = masterTable.Select("DocKey = " + checkDocKey);
                                        if (masterRowArray.Length != 0)
                                        {
                                            currentTaxCurrencyRate = Convert.ToDecimal(masterRowArray[0]["ToTaxCurrencyRate"]);
                                        }

                                        currentResultRow = resultTable.NewRow();
                                        currentResultRow["DocKey"] = checkDocKey;
                                        currentResultRow["ToTaxCurrencyRate"] = currentTaxCurrencyRate;
                                        resultTable.Rows.Add(currentResultRow);
                                    }

                                    DataRow existingTaxRate = taxRateDataTable.Rows.Find(new object[] { checkDocKey, taxKey, tableTaxRate });
                                    if (existingTaxRate == null)
                                    {
                                        // The slot count is taken from the recorded pairs for this
                                        // document, so the new pair gets the next free slot
                                        // whatever pass last touched the counter.
                                        currentIndex = taxRateDataTable.Select("DocKey = " + checkDocKey).Length;//Check the IndexCount
                                        if (currentIndex >= 10)// MAX 10 tax per document
                                            break;

                                        DataRow taxRateRow = taxRateDataTable.NewRow();
                                        taxRateRow["DocKey"] = checkDocKey;
                                        taxRateRow["TaxCode"] = taxKey;
                                        taxRateRow["taxRate"] = tableTaxRate;
                                        taxRateRow["Index"] = currentIndex;
                                        taxRateDataTable.Rows.Add(taxRateRow);
                                    }
                                    else
                                    {
                                        // A footer matching a pair already in a slot adds to that
                                        // slot's totals.
                                        currentIndex = Convert.ToInt32(existingTaxRate["Index"]);
                                    }

                                    decimal taxableAmt = Convert.ToDecimal(masterRow[footerAmtColumn]);
                                    // The footer charges have no local amounts of their own, so
                                    // they are converted with the document's rate. For example, a
                                    // charge of 100 at rate 1.5 gives 150. The rate is read from
                                    // this masterRow.
                                    currentTaxCurrencyRate = Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                                    decimal localAmt = taxableAmt * currentTaxCurrencyRate;
                                    decimal tax = Convert.ToDecimal(masterRow[footerTaxColumn]);
                                    // The footer's local tax is converted with the same rate; tax
                                    // 6 at rate 1.5 gives 9.
                                    decimal localTax = tax * currentTaxCurrencyRate;

                                    currentResultRow.BeginEdit();
                                    if (currentResultRow["TaxCode" + currentIndex] == DBNull.Value)
                                    {
                                        string dotFormat = (tableTaxRate % 1M == decimal.Zero ? "P0" :
                                            (tableTaxRate % 0.1M == decimal.Zero ? "P1" : "P2"));

                                        currentResultRow["TaxCode" + currentIndex] = taxKey + " @ " + (tableTaxRate / 100.0M).ToString(dotFormat);
                                        currentResultRow["TaxRate" + currentIndex] = tableTaxRate;
                                    }
                                    // currentInclusiveTax is read from this masterRow.
                                    currentInclusiveTax = Convert.TextToBoolean(masterRow["InclusiveTax"]);
                                    // An inclusive footer of 106 with tax 6 adds 100 to
                                    // TaxableAmt. With rate 1.5 it adds 159 - 9 = 150 locally.
                                    currentResultRow["TaxableAmt" + currentIndex] = Convert.ToDecimal(currentResultRow["TaxableAmt" + currentIndex]) + (currentInclusiveTax ? taxableAmt - tax : taxableAmt);
                                    currentResultRow["LocalTaxableAmt" + currentIndex] = Convert.ToDecimal(currentResultRow["LocalTaxableAmt" + currentIndex]) + (currentInclusiveTax ? localAmt - localTax : localAmt);
                                    currentResultRow["Tax" + currentIndex] = Convert.ToDecimal(currentResultRow["Tax" + currentIndex]) + tax;
                                    currentResultRow["LocalTax" + currentIndex] = Convert.ToDecimal(currentResultRow["LocalTax" + currentIndex]) + localTax;
                                    currentResultRow["NoOfItems" + currentIndex] = Convert.ToInt32(currentResultRow["NoOfItems" + currentIndex]) + 1;
                                    currentResultRow.EndEdit();
                                }// end if taxTypeRow
                            }
                        }
                    }
                }
            }

            // Slots a document never used stay DBNull in every column; the result rows follow the
            // order in which documents were first met.
            return resultTable;
        }

        /// <summary>
        /// Add Tax Description into master table
        /// </summary>
        public static void AddTaxDescription(DBSetting dbSetting, DataTable masterTable, DataTable detailTable)
        {
            
            // Fallback rate, used for any document whose detail lines give no non-zero rate.
            decimal gstRate = 0.0M;
            decimal totalAmt = 0.0M;
            List<string> taxRateArr = new List<string>();

            // Reads three registry values: the GST rate, the tax base currency code and the
            // payable description template. The template is used as a format string, with {0} for
            // the rates and {1} for the amount.
            DBRegistry registry = DBRegistry.Create(dbSetting);

            gstRate = registry.GetDecimal(new GSTRate());
            
            string taxCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());
            string taxPayableDescription = registry.GetString(new GSTPayableDescription());
            // An empty tax currency code falls back to the general setting's local currency code.
            if (taxCurrencyCode.Length == 0)
                taxCurrencyCode = GeneralSetting.GetOrCreate(dbSetting).LocalCurrencyCode;

            // Each output column is added only when missing, so calling this again on the same
            // table does not throw.
            if (!masterTable.Columns.Contains("GSTPayableDescription"))
            {
                masterTable.Columns.Add("GSTPayableDescription", typeof(string));
            }

            if (!masterTable.Columns.Contains("DescriptionAmtCurrencySymbol"))
            {
                masterTable.Columns.Add("DescriptionAmtCurrencySymbol", typeof(string));
            }

            if (!masterTable.Columns.Contains("DescriptionTaxAmtCurrencySymbol"))
            {
                masterTable.Columns.Add("DescriptionTaxAmtCurrencySymbol", typeof(string));
            }

            DecimalSetting decimalSetting = DecimalSetting.GetOrCreate(dbSetting);

            foreach (DataRow masterRow in masterTable.Rows)
            {
                // The amount is the net of DR minus CR, or TaxableAmt, whichever columns the
                // master table has. A negative result is made positive so the description always
                // shows a magnitude.
                if (masterTable.Columns.Contains("TaxableDR") && masterTable.Columns.Contains("TaxableCR"))
                {
                    totalAmt = Convert.ToDecimal(masterRow["TaxableDR"]) - Convert.ToDecimal(masterRow["TaxableCR"]);
                }
                else
                {
                    totalAmt = Convert.ToDecimal(masterRow["TaxableAmt"]);
                }
                
                if (totalAmt < 0)
                {
                    totalAmt = -totalAmt;
                }

                // Gathers this document's detail rows to collect the distinct tax rates used on
                // it.
                DataRow[] detailRowArr = detailTable.Select("DocKey=" + Convert.ToInt64(masterRow["DocKey"]));
                taxRateArr.Clear();

                foreach (DataRow detailRow in detailRowArr)
                {
                    if (detailRow["TaxType"] != DBNull.Value || detailRow["TaxType"].ToString().Length > 0)
                    {
                        // Reads each row's rate from the TaxType table with a parameterized query,
                        // one query per detail row.
                        object taxRate = dbSetting.ExecuteScalar(@"SELECT TaxRate FROM TaxType WHERE TaxType = ?", new object[] { detailRow["TaxType"] });
                        if (taxRate != null)
                        {
                            decimal taxRateDecimal = Convert.ToDecimal(taxRate);
                            // Rates are kept as "0.##" strings, e.g. 6 as "6" and 6.5 as "6.5".
                            // Zero rates and repeats are skipped.
                            if (taxRateDecimal != 0 && (!taxRateArr.Contains(taxRateDecimal.ToString("0.##"))))//Add Check Already Exist
                            {
                                taxRateArr.Add(taxRateDecimal.ToString("0.##"));
                            }
                        }
                    }
                }

                if (taxRateArr != null && taxRateArr.Count > 0)
                {
                    // Sort compares strings, so "10" comes before "9"; the joined text reads like
                    // "6, 7".
                    taxRateArr.Sort();
                    string taxRateStr = String.Join(", ", taxRateArr.ToArray());
                    // For example, a template such as "GST {0}% on {1}" with rates "6" and an
                    // amount of 100 yields "GST 6% on " plus the sales-price formatting of 100.
                    masterRow["GSTPayableDescription"] = string.Format(taxPayableDescription, taxRateStr, decimalSetting.FormatSalesPrice(totalAmt));
                }
                else
                {
                    // No non-zero detail rate was found, so the registry GST rate fills {0}
                    // instead.
                    masterRow["GSTPayableDescription"] = string.Format(taxPayableDescription, gstRate.ToString("0.##"), decimalSetting.FormatSalesPrice(totalAmt));
                }

                // The currency code is the same for every master row, so each row gets the same
                // symbol, e.g. "$" gives "Amount($)" and "Tax($)". If the query returns null, both
                // captions are left unset.
                object symbolResult = dbSetting.ExecuteScalar(@"SELECT CurrencySymbol FROM CURRENCY WHERE CurrencyCode =?", new object[] { taxCurrencyCode });
                if (symbolResult != null)
                {
                    masterRow["DescriptionAmtCurrencySymbol"] = string.Format("Amount({0})", symbolResult.ToString());
                    masterRow["DescriptionTaxAmtCurrencySymbol"] = string.Format("Tax({0})", symbolResult.ToString());
                }
            }
        }
    }
}
