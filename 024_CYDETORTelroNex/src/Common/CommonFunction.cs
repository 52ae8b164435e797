/*
 * Static helpers for grid lists and tax documents. Column lists are built from the columns of a
 * DevExpress column view. Key or account values are collected from the rows whose check column is
 * true. Tax lines are condensed into one summary row per document, and a tax-payable caption is
 * written into each master row. Both tax routines load the TaxType table through the DBSetting and
 * match detail, package and footer data to master rows by DocKey. The master row supplies the
 * inclusive-tax flag and the currency rate. The class keeps no fields, so every call works only on
 * the tables and setting passed in.
 */
using System;
using System.Data;
using System.Collections;
using System.Globalization;
using System.Collections.Generic;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Common
{
	public class CommonFunction
	{
        /// <summary>
        /// Appends one field name per qualifying column to the caller's string. A column qualifies
        /// if it is visible, or, when allColumns is set, if it may appear in the customization
        /// form. For example, initial "SELECT DocKey" with visible columns Code and Qty gives
        /// "SELECT DocKey,Code,Qty".
        /// </summary>
        [Obsolete("Use CYDETOR.TelroNex.XtraUtils.ColumnViewUtils.BuildSQLColumnListFromColumnView instead.")]
        public static string BuildSQLFromGridView(string initialSQLStr, bool allColumns, ColumnView colView, string[] excludeColumnNames)
        {
            // The result grows from the caller's initial text, so whatever prefix it holds is kept
            // unchanged at the front.
            string sql = initialSQLStr;
            foreach (GridColumn col in colView.Columns)
            {
                // A VisibleIndex of -1 means hidden. Hidden columns are only taken when allColumns
                // is set and the column is offered in the customization form.
                if (col.VisibleIndex > -1 || (allColumns && col.OptionsColumn.ShowInCustomizationForm))
                {
                    // Unbound columns with no field name are skipped, so they never add an empty
                    // ",".
                    if (col.FieldName != null && col.FieldName.Length > 0)
                    {
                        bool isOK = false;
                        if (excludeColumnNames != null)
                        {
                            foreach (string excludeColumnName in excludeColumnNames)
                            {
                                // The match is case-insensitive. The flag set here marks the
                                // column as excluded, and the loop stops at the first hit.
                                if (string.Compare(excludeColumnName, col.FieldName, true) == 0)
                                {
                                    isOK = true;
                                    break;
                                }
                            }
                        }

                        if (!isOK)
                        {
                            // Each name is added with a leading comma and no spaces or quoting,
                            // exactly as the FieldName holds it.
                            sql += "," + col.FieldName;
                        }
                    }
                }
            }

            // Trim strips only surrounding whitespace; commas and the initial text are left as
            // they are.
            sql = sql.Trim();

            return sql;
        }

        /// <summary>
        /// Delegates to ColumnViewUtils with an empty initial string. It passes "DocKey" in one
        /// list and ToBeUpdate, Year and YearMonth in the other; how each list is used is decided
        /// by that method.
        /// </summary>
        public static string BuildSQLColumns(bool allColumns, ColumnView colView)
        {
            return ColumnViewUtils.BuildSQLColumnListFromColumnView(colView, "", allColumns, new string[] { "DocKey" }, new string[] { "ToBeUpdate", "Year", "YearMonth" });
        }

        /// <summary>
        /// Same delegation as BuildSQLColumns, but the single-name list holds "AccNo" and the other
        /// list holds only "ToBeUpdate".
        /// </summary>
        public static string BuildSQLColumnsFromAccNo(bool allColumns, ColumnView colView)
        {
            return ColumnViewUtils.BuildSQLColumnListFromColumnView(colView, "", allColumns, new string[] { "AccNo" }, new string[] { "ToBeUpdate" });
        }

        /// <summary>
        /// Makes two passes over the table: the first counts the checked rows to size the array
        /// exactly, the second fills it in row order. For example, rows with check flags true,
        /// false, true and values 5, 7, 9 give [5, 9].
        /// </summary>
        private static T[] GetValueArray<T>(string checkColumnName, string valueColumnName, DataTable table)
        {
            int count = 0;

            foreach (DataRow row in table.Rows)
            {
                // The check column is read through the library's boolean conversion. The same test
                // is repeated in the second pass, so the count and the filled slots agree.
                if (CYDETOR.Data.Convert.ToBoolean(row[checkColumnName]))
                    count++;
            }

            // With no checked rows this is a zero-length array, never null.
            T[] valueArry = new T[count];
            int index = 0;

            foreach (DataRow row in table.Rows)
            {
                if (CYDETOR.Data.Convert.ToBoolean(row[checkColumnName]))
                {
                    // A DBNull value becomes default(T), which is 0 for long. Any other value is
                    // unboxed directly, so the column must hold boxed values of exactly type T or
                    // the cast throws InvalidCastException.
                    if (row[valueColumnName] == DBNull.Value)
                        valueArry[index++] = default(T);
                    else
                        valueArry[index++] = (T)row[valueColumnName];
                }
            }

            return valueArry;
        }

        /// <summary>
        /// Typed wrapper that fixes T to long, so the key column must store Int64 values.
        /// </summary>
        public static long[] GetKeyArray(string checkColumnName, string keyColumnName, DataTable table)
        {
            return GetValueArray<long>(checkColumnName, keyColumnName, table);
        }

        /// <summary>
        /// Shortcut for the DocKey column; for example, use "ToBeUpdate" or another boolean column
        /// as checkColumnName.
        /// </summary>
        public static long[] GetDocKeyList(string checkColumnName, DataTable table)
        {
            return GetKeyArray(checkColumnName, "DocKey", table);
        }

        /// <summary>
        /// Shortcut for the DtlKey column, with the same rules on value type and nulls as
        /// GetKeyArray.
        /// </summary>
        public static long[] GetDtlKeyList(string checkColumnName, DataTable table)
        {
            return GetKeyArray(checkColumnName, "DtlKey", table);
        }

        /// <summary>
        /// Collects AccNo from each row whose given column converts to true, in table order.
        /// </summary>
        public static string[] GetAccNoList(string columnName, DataTable resultDataTable)
        {
            ArrayList accNoList = new ArrayList();
            string[] accNoString = null;
            foreach (DataRow row in resultDataTable.Rows)
            {
                if (CYDETOR.Data.Convert.ToBoolean(row[columnName]))
                {
                    // Each account number is wrapped in single quotes, so A001 is stored as
                    // 'A001'. A DBNull AccNo becomes '' because ToString of DBNull is empty.
                    accNoList.Add("'" + row["AccNo"].ToString() + "'");
                }
            }

            // Count is never negative, so an array is always created and copied. The result is
            // empty rather than null when no row is checked.
            if (accNoList.Count >= 0)
            {
                accNoString = new string[accNoList.Count];
                accNoList.CopyTo(accNoString);
            }

            return accNoString;
        }
        #region Calculate Tax
        /// <summary>
        /// GL/ARAP entry point. The SalesPurchase caller type is rejected here because that path
        /// goes through the overload that takes a package table. No package table is passed, and
        /// the summary is grouped by GST code.
        /// </summary>
        public static DataTable CalculateTaxSummary(DBSetting dbSetting, DataTable masterTable, DataTable detailTable, TaxSummaryCallerType callerType)
        {
            if (callerType == TaxSummaryCallerType.SalesPurchase)
                throw new ArgumentException("callerType must be GL or ARAP.");
            else
                return CalculateTaxSummary(dbSetting, masterTable, detailTable, null, callerType, TaxSummaryBy.GSTCode);
        }

        /// <summary>
        /// Sales/purchase entry point. The package table is required here, and the caller type is
        /// fixed to SalesPurchase with grouping by GST code.
        /// </summary>
        public static DataTable CalculateTaxSummary(DBSetting dbSetting, DataTable masterTable, DataTable detailTable, DataTable packageTable)
        {
            if (packageTable == null)
                throw new ArgumentNullException("packageTable");

            return CalculateTaxSummary(dbSetting, masterTable, detailTable, packageTable, TaxSummaryCallerType.SalesPurchase, TaxSummaryBy.GSTCode);
        }

        /// <summary>
        /// Lets any caller type pass an optional package table. Grouping stays at GST code.
        /// </summary>
        public static DataTable CalculateTaxSummary(DBSetting dbSetting, DataTable masterTable, DataTable detailTable, DataTable packageTable, TaxSummaryCallerType callerType)
        {
            return CalculateTaxSummary(dbSetting, masterTable, detailTable, packageTable, callerType, TaxSummaryBy.GSTCode);
        }

        /// <summary>
        /// Builds one summary row per DocKey with up to ten tax groups. Detail rows are processed
        /// first, then package rows, then up to three footer tax lines per master row. All three
        /// sources share taxGroupTable, so the same code and rate in any of them add into the same
        /// numbered slot. For example, detail lines SR 6% and ZR 0% on document 7 fill slots 0 and
        /// 1. A later footer line SR 6% adds to slot 0.
        /// </summary>
        public static DataTable CalculateTaxSummary(DBSetting dbSetting, DataTable masterTable, DataTable detailTable, DataTable packageTable, TaxSummaryCallerType callerType, TaxSummaryBy taxSummaryBy)
        {
            // Loaded once and searched with Rows.Find, which needs a primary key. The TaxType
            // table must therefore come back with its key on TaxType.
            DataTable taxTypeTable = dbSetting.GetDataTable("SELECT * FROM TaxType", true);

            // The table's columns are fixed: document-level fields plus ten numbered sets (0 to 9)
            // of code, rate, amounts, tax and item count.
            DataTable summaryTable = new DataTable("TaxSummary");
            summaryTable.Columns.Add("DocKey", typeof(long));
            summaryTable.Columns.Add("ToTaxCurrencyRate", typeof(decimal));
            summaryTable.Columns.Add("ExemptedServiceTax", typeof(decimal));
            summaryTable.Columns.Add("LocalExemptedServiceTax", typeof(decimal));
            // The suffix uses InvariantCulture so the column names never depend on the current
            // culture.
            for (int i = 0; i < 10; i++)
            {
                string suffix = i.ToString(CultureInfo.InvariantCulture);
                summaryTable.Columns.Add("TaxCode" + suffix, typeof(string));
                summaryTable.Columns.Add("TaxRate" + suffix, typeof(decimal));
                summaryTable.Columns.Add("TaxableAmt" + suffix, typeof(decimal));
                summaryTable.Columns.Add("Tax" + suffix, typeof(decimal));
                summaryTable.Columns.Add("LocalTaxableAmt" + suffix, typeof(decimal));
                summaryTable.Columns.Add("LocalTax" + suffix, typeof(decimal));
                summaryTable.Columns.Add("NoOfItems" + suffix, typeof(int));
            }
            // DocKey is the key, so Rows.Find can locate a document's row later, and each document
            // gets only one row.
            if (summaryTable.PrimaryKey.Length == 0)
                summaryTable.PrimaryKey = new DataColumn[] { summaryTable.Columns["DocKey"] };

            long curDocKey = -1;
            int taxGroupCount = 0;
            DataRow row = null;
            bool isInclusiveTax = false;
            // Maps DocKey plus summary code plus rate to the slot index used in the summary
            // columns. This keeps a code/rate pair in one slot across the detail, package and
            // footer passes.
            DataTable taxGroupTable = new DataTable();
            taxGroupTable.Columns.Add("DocKey", typeof(long));
            taxGroupTable.Columns.Add("TaxCode", typeof(string));
            taxGroupTable.Columns.Add("TaxRate", typeof(decimal));
            taxGroupTable.Columns.Add("Index", typeof(int));

            // The three-part key means the same code at two rates takes two slots, for example SR
            // at 6 and SR at 10.
            if (taxGroupTable.PrimaryKey.Length == 0)
                taxGroupTable.PrimaryKey = new DataColumn[] { taxGroupTable.Columns["DocKey"], taxGroupTable.Columns["TaxCode"], taxGroupTable.Columns["TaxRate"] };

            decimal toTaxCurrencyRate = decimal.One;
            bool isInclusiveTaxAmt = false;

            // Sorting by DocKey keeps each document's rows together, so a new summary row is only
            // needed when DocKey changes. Rate descending gives the higher rates the lower slots.
            DataRow[] rows = detailTable.Select("", "DocKey, TaxRate Desc, TaxType");
            foreach (DataRow detailRow in rows)
            {
                string taxType = detailRow["TaxType"].ToString();
                decimal taxRate = 0;

                // A DocTaxRate column, when present, takes priority over TaxRate for every row.
                if (detailTable.Columns.Contains("DocTaxRate"))
                    taxRate = CYDETOR.Data.Convert.ToDecimal(detailRow["DocTaxRate"]);
                else
                    taxRate = CYDETOR.Data.Convert.ToDecimal(detailRow["TaxRate"]);

                // Rows with an empty or unknown tax type are skipped before the DocKey check, so a
                // document with no valid tax lines gets no summary row here.
                if (taxType.Length > 0)
                {
                    DataRow taxTypeRow = taxTypeTable.Rows.Find(taxType);
                    if (taxTypeRow != null)
                    {
                        string summaryTaxCode;
                        // Marks the exempted-service case, whose amounts are also added into the
                        // ExemptedServiceTax totals below.
                        bool isESVServiceTax = taxTypeRow["IRASTaxCode"].ToString() == "ESV-6";

                        // In GST-code mode the row's own tax type labels the group. Otherwise the
                        // IRAS code does, so different tax types with the same IRAS code and rate
                        // merge into one slot.
                        if (taxSummaryBy == TaxSummaryBy.GSTCode)
                            summaryTaxCode = taxType;
                        else
                            summaryTaxCode = taxTypeRow["IRASTaxCode"].ToString();

                        long docKey = CYDETOR.Data.Convert.ToInt64(detailRow["DocKey"]);
                        // Detail rows are sorted, so a change of DocKey means a new document. The
                        // slot counter restarts at 0 and a fresh summary row is added.
                        if (docKey != curDocKey)
                        {
                            // When no master row matches, the inclusive flag and currency rate
                            // keep the values from the previous document. For the first document
                            // they keep their start values, false and 1.
                            DataRow[] masterRows = masterTable.Select("DocKey = " + docKey);
                            if (masterRows.Length != 0)
                            {
                                isInclusiveTax = CYDETOR.Data.Convert.TextToBoolean(masterRows[0]["InclusiveTax"]);
                                toTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRows[0]["ToTaxCurrencyRate"]);
                            }
                            taxGroupCount = 0;
                            curDocKey = docKey;

                            // The Rows.Add call cannot hit a duplicate key here, because the sort
                            // puts each DocKey's detail rows in one run.
                            row = summaryTable.NewRow();
                            row["DocKey"] = docKey;
                            row["ToTaxCurrencyRate"] = toTaxCurrencyRate;
                            summaryTable.Rows.Add(row);
                        }

                        // A line-level InclusiveTax column, when present, overrides the header
                        // flag for that line's taxable amount.
                        if (detailRow.Table.Columns.Contains("InclusiveTax"))//support both old and new version, old version we take the inclusive tax from header
                            isInclusiveTaxAmt = CYDETOR.Data.Convert.TextToBoolean(detailRow["InclusiveTax"]);
                        else
                            isInclusiveTaxAmt = isInclusiveTax;

                        // An existing group reuses its slot. A new code/rate pair takes the next
                        // free slot for this document.
                        DataRow taxGroupRow = taxGroupTable.Rows.Find(new object[] { docKey, summaryTaxCode, taxRate });
                        int j;

                        if (taxGroupRow == null)
                        {
                            // Once ten groups exist for the document, lines for any further
                            // code/rate pair are left out of the summary entirely.
                            if (taxGroupCount >= 10)
                            {
                                continue;
                            }

                            // The new slot gets the current counter value, and the post-increment
                            // moves the counter on for the next new group.
                            j = taxGroupCount;
                            DataRow newRow = taxGroupTable.NewRow();
                            newRow["DocKey"] = docKey;
                            newRow["TaxCode"] = summaryTaxCode;
                            newRow["TaxRate"] = taxRate;
                            newRow["Index"] = taxGroupCount++;
                            taxGroupTable.Rows.Add(newRow);
                        }
                        else
                            j = CYDETOR.Data.Convert.ToInt32(taxGroupRow["Index"]);

                        decimal taxableAmt = 0;
                        decimal tax = 0;
                        decimal localTax = 0;
                        decimal localTaxableAmt = 0;
                        // Journal-style tables give debit and credit pairs, netted as DR minus CR.
                        // For example, TaxableDR 0 and TaxableCR 100 give -100. Other tables give
                        // single amount columns.
                        if (detailTable.Columns.Contains("TaxableDR") && detailTable.Columns.Contains("TaxableCR"))
                        {
                            taxableAmt = CYDETOR.Data.Convert.ToDecimal(detailRow["TaxableDR"]) - CYDETOR.Data.Convert.ToDecimal(detailRow["TaxableCR"]);
                            tax = CYDETOR.Data.Convert.ToDecimal(detailRow["TaxDR"]) - CYDETOR.Data.Convert.ToDecimal(detailRow["TaxCR"]);
                            localTax = CYDETOR.Data.Convert.ToDecimal(detailRow["TaxCurrencyTaxDR"]) - CYDETOR.Data.Convert.ToDecimal(detailRow["TaxCurrencyTaxCR"]);
                            localTaxableAmt = CYDETOR.Data.Convert.ToDecimal(detailRow["TaxCurrencyTaxableDR"]) - CYDETOR.Data.Convert.ToDecimal(detailRow["TaxCurrencyTaxableCR"]);

                        }
                        else
                        {
                            taxableAmt = CYDETOR.Data.Convert.ToDecimal(detailRow["TaxableAmt"]);
                            tax = CYDETOR.Data.Convert.ToDecimal(detailRow["Tax"]);
                            localTax = CYDETOR.Data.Convert.ToDecimal(detailRow["TaxCurrencyTax"]);
                            localTaxableAmt = CYDETOR.Data.Convert.ToDecimal(detailRow["TaxCurrencyTaxableAmt"]);
                        }

                        // BeginEdit groups the slot updates into one edit of the summary row,
                        // which EndEdit closes.
                        row.BeginEdit();
                        if (row["TaxCode" + j] == DBNull.Value)
                        {
                            string taxRateFormat;
                            // The tax rate is held as a percent, such as 6 or 6.5. This picks the
                            // fewest decimals that show it exactly: 6 gives P0, 6.5 gives P1, and
                            // 6.25 gives P2.
                            if (taxRate % decimal.One == decimal.Zero)
                                taxRateFormat = "P0";
                            else if (taxRate % 0.1M == decimal.Zero)
                                taxRateFormat = "P1";
                            else
                                taxRateFormat = "P2";

                            // The rate is divided by 100 because the P format multiplies by 100.
                            // For example, code SR with rate 6 gives "SR @ 6%" in the current
                            // culture's percent layout. The label is set only on the slot's first
                            // line.
                            row["TaxCode" + j] = summaryTaxCode + " @ " + (taxRate / 100).ToString(taxRateFormat);
                            row["TaxRate" + j] = taxRate;
                        }
	                    // For inclusive lines the tax is taken out of the taxable amount. For
	                    // example, taxable 106 with tax 6 adds 100; an exclusive line adds 106 as
	                    // given. DBNull slots convert to 0 before the sum.
	                    row["TaxableAmt" + j] = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt" + j]) + (isInclusiveTaxAmt ? (taxableAmt - tax) : taxableAmt);
	                    row["LocalTaxableAmt" + j] = CYDETOR.Data.Convert.ToDecimal(row["LocalTaxableAmt" + j]) + (isInclusiveTaxAmt ? (localTaxableAmt - localTax) : localTaxableAmt);
                        // The tax is added as given, whether the line is inclusive or not.
                        row["Tax" + j] = CYDETOR.Data.Convert.ToDecimal(row["Tax" + j]) + tax;
	                    row["LocalTax" + j] = CYDETOR.Data.Convert.ToDecimal(row["LocalTax" + j]) + localTax;

                        // Exempted service tax is worked out from the raw taxable amount and the
                        // header inclusive flag. It does not use the line-level flag.
                        if (isESVServiceTax)
                        {
                            // Six percent of the amount, backed out of 106 when inclusive. For
                            // example, 106 inclusive gives 6, and 100 exclusive also gives 6.
                            row["ExemptedServiceTax"] = CYDETOR.Data.Convert.ToDecimal(row["ExemptedServiceTax"]) + (taxableAmt) * 6 / (isInclusiveTax ? 106 : 100);
                            row["LocalExemptedServiceTax"] = CYDETOR.Data.Convert.ToDecimal(row["LocalExemptedServiceTax"]) + (localTaxableAmt) * 6 / (isInclusiveTax ? 106 : 100);
                        
                        }
                        // Counts the source lines that fell into this slot, starting from 0 for a
                        // DBNull value.
                        row["NoOfItems" + j] = CYDETOR.Data.Convert.ToInt32(row["NoOfItems" + j]) + 1;
                        row.EndEdit();
                    }
                }
            }

            // The package pass runs only when a package table is given. Its lines join the slots
            // the detail pass already made.
            if (packageTable != null)
            {
                // Sorted the same way as the detail rows, so each document's package lines form
                // one run.
                DataRow[] PackageRows = packageTable.Select("", "DocKey, TaxRate Desc, TaxType");
                foreach (DataRow packageRow in PackageRows)
                {
                    string taxType = packageRow["TaxType"].ToString();
                    decimal taxRate = 0;

                    if (packageTable.Columns.Contains("DocTaxRate"))
                        taxRate = CYDETOR.Data.Convert.ToDecimal(packageRow["DocTaxRate"]);
                    else
                        taxRate = CYDETOR.Data.Convert.ToDecimal(packageRow["TaxRate"]);

                    if (taxType.Length > 0)
                    {
                        DataRow taxTypeRow = taxTypeTable.Rows.Find(taxType);
                        if (taxTypeRow != null)
                        {
                            string summaryTaxCode;
                            bool isESVServiceTax = taxTypeRow["IRASTaxCode"].ToString() == "ESV-6";

                            if (taxSummaryBy == TaxSummaryBy.GSTCode)
                                summaryTaxCode = taxType;
                            else
                                summaryTaxCode = taxTypeRow["IRASTaxCode"].ToString();

                            long docKey = CYDETOR.Data.Convert.ToInt64(packageRow["DocKey"]);
                            // curDocKey carries over from the detail pass. If the first package
                            // document is the last detail document, the current row and slot
                            // counter are simply reused.
                            if (docKey != curDocKey)
                            {
                                DataRow[] masterRows = masterTable.Select("DocKey = " + docKey);
                                if (masterRows.Length != 0)
                                {
                                    isInclusiveTax = CYDETOR.Data.Convert.TextToBoolean(masterRows[0]["InclusiveTax"]);
                                    toTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRows[0]["ToTaxCurrencyRate"]);
                                }
                                // The counter restarts at the number of groups the detail pass
                                // already made for this document. New package groups take the
                                // following slots.
                                taxGroupCount = taxGroupTable.Select("DocKey = " + docKey).Length;
                                curDocKey = docKey;

                                // The document's detail summary row is reused when it exists. A
                                // row is only created for a document that had package lines alone.
                                if ((row = summaryTable.Rows.Find(docKey)) == null)
                                {
                                    row = summaryTable.NewRow();
                                    row["DocKey"] = docKey;
                                    row["ToTaxCurrencyRate"] = toTaxCurrencyRate;
                                    summaryTable.Rows.Add(row);
                                }
                            }

                            // Looked up with the same three-part key, so a package line with a
                            // detail line's code and rate adds into that slot.
                            DataRow taxGroupRow = taxGroupTable.Rows.Find(new object[] { docKey, summaryTaxCode, taxRate });
                            int j;
                            if (taxGroupRow == null)
                            {
                                // The ten-slot cap applies across detail and package lines
                                // together.
                                if (taxGroupCount >= 10)
                                {
                                    continue;
                                }

                                j = taxGroupCount;
                                DataRow newRow = taxGroupTable.NewRow();
                                newRow["DocKey"] = docKey;
                                newRow["TaxCode"] = summaryTaxCode;
                                newRow["TaxRate"] = taxRate;
                                newRow["Index"] = taxGroupCount++;
                                taxGroupTable.Rows.Add(newRow);
                            }
                            else
                                j = CYDETOR.Data.Convert.ToInt32(taxGroupRow["Index"]);

                            // Package rows always use the single amount columns. There is no
                            // debit/credit form here.
                            decimal taxableAmt = CYDETOR.Data.Convert.ToDecimal(packageRow["TaxableAmt"]);
                            decimal tax = CYDETOR.Data.Convert.ToDecimal(packageRow["Tax"]);
                            decimal localTax = CYDETOR.Data.Convert.ToDecimal(packageRow["TaxCurrencyTax"]);
                            decimal localTaxableAmt = CYDETOR.Data.Convert.ToDecimal(packageRow["TaxCurrencyTaxableAmt"]);
                            row.BeginEdit();
                            if (row["TaxCode" + j] == DBNull.Value)
                            {
                                string taxRateFormat;
                                if (taxRate % decimal.One == decimal.Zero)
                                    taxRateFormat = "P0";
                                else if (taxRate % 0.1M == decimal.Zero)
                                    taxRateFormat = "P1";
                                else
                                    taxRateFormat = "P2";

                                row["TaxCode" + j] = summaryTaxCode + " @ " + (taxRate / 100).ToString(taxRateFormat);
                                row["TaxRate" + j] = taxRate;
                            }
                            // Package lines take the inclusive flag from the header only.
                            row["TaxableAmt" + j] = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt" + j]) + (isInclusiveTax ? (taxableAmt - tax) : taxableAmt);
                            row["LocalTaxableAmt" + j] = CYDETOR.Data.Convert.ToDecimal(row["LocalTaxableAmt" + j]) + (isInclusiveTax ? (localTaxableAmt - localTax) : localTaxableAmt);
                            row["Tax" + j] = CYDETOR.Data.Convert.ToDecimal(row["Tax" + j]) + tax;
                            row["LocalTax" + j] = CYDETOR.Data.Convert.ToDecimal(row["LocalTax" + j]) + localTax;

                            // Same six percent exempted-service addition as in the detail pass.
                            if (isESVServiceTax)
                            {
                                row["ExemptedServiceTax"] = CYDETOR.Data.Convert.ToDecimal(row["ExemptedServiceTax"]) + (taxableAmt) * 6 / (isInclusiveTax ? 106 : 100);
                                row["LocalExemptedServiceTax"] = CYDETOR.Data.Convert.ToDecimal(row["LocalExemptedServiceTax"]) + (localTaxableAmt) * 6 / (isInclusiveTax ? 106 : 100);

                            }
                            row["NoOfItems" + j] = CYDETOR.Data.Convert.ToInt32(row["NoOfItems" + j]) + 1;
                            row.EndEdit();
                        }
                    }
                }
            }

            // Footer pass: each master row may carry up to three footer tax lines. Their local
            // amounts are derived from the document's currency rate.
            if (masterTable.Rows.Count > 0)
            {
                foreach (DataRow masterRow in masterTable.Rows)
                {
                    // Footer1 to Footer3 are tried in order. The checks below skip a footer when
                    // its TaxType and Amt columns are missing.
                    for (int taxTypeIndex = 1; taxTypeIndex <= 3; taxTypeIndex++)
                    {
                        string taxTypeColumnName = string.Format("Footer{0}TaxType", taxTypeIndex);
                        string taxableAmtColumnName = string.Format("Footer{0}Amt", taxTypeIndex);
                        // Only TaxType and Amt are checked. The matching TaxRate and Tax columns
                        // are read as well, so they must exist alongside them.
                        if (masterTable.Columns.Contains(taxTypeColumnName) && masterTable.Columns.Contains(taxableAmtColumnName))
                        {
                            string taxRateColumnName = string.Format("Footer{0}TaxRate", taxTypeIndex);
                            string taxColumnName = string.Format("Footer{0}Tax", taxTypeIndex);

                            string taxType = masterRow[taxTypeColumnName].ToString();
                            decimal taxRate = CYDETOR.Data.Convert.ToDecimal(masterRow[taxRateColumnName]);

                            if (taxType.Length > 0)
                            {
                                DataRow taxTypeRow = taxTypeTable.Rows.Find(taxType);
                                if (taxTypeRow != null)
                                {
                                    string summaryTaxCode;
                                    bool isESVServiceTax = taxTypeRow["IRASTaxCode"].ToString() == "ESV-6";

                                    if (taxSummaryBy == TaxSummaryBy.GSTCode)
                                        summaryTaxCode = taxType;
                                    else
                                        summaryTaxCode = taxTypeRow["IRASTaxCode"].ToString();


                                    long docKey = CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]);

                                    // Footer lines read the flags straight from their own master
                                    // row instead of tracking curDocKey.
                                    isInclusiveTax = CYDETOR.Data.Convert.TextToBoolean(masterRow["InclusiveTax"]);
                                    toTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRow["ToTaxCurrencyRate"]);
                                    // The footer's document may have no summary row yet if it had
                                    // no valid detail or package lines. In that case one is
                                    // created here.
                                    row = summaryTable.Rows.Find(docKey);
                                    if (row == null)
                                    {
                                        // This re-selects the same master row. The rate it reads
                                        // matches the value read just above.
                                        DataRow[] masterRows = masterTable.Select("DocKey = " + docKey);
                                        if (masterRows.Length != 0)
                                        {
                                            toTaxCurrencyRate = CYDETOR.Data.Convert.ToDecimal(masterRows[0]["ToTaxCurrencyRate"]);
                                        }
                                        row = summaryTable.NewRow();
                                        row["DocKey"] = docKey;
                                        row["ToTaxCurrencyRate"] = toTaxCurrencyRate;
                                        summaryTable.Rows.Add(row);
                                    }

                                    DataRow taxGroupRow = taxGroupTable.Rows.Find(new object[] { docKey, summaryTaxCode, taxRate });

                                    int j;
                                    if (taxGroupRow == null)
                                    {
                                        // The slot index is the number of groups this document
                                        // already holds. This continues the numbering from the
                                        // detail and package passes.
                                        j = taxGroupTable.Select("DocKey = " + docKey).Length;
                                        if (j >= 10)
                                        {
                                            // With ten groups already used, break leaves the
                                            // footer loop for this master row. Any later footers
                                            // on that row are skipped too.
                                            break;
                                        }

                                        DataRow newRow = taxGroupTable.NewRow();
                                        newRow["DocKey"] = docKey;
                                        newRow["TaxCode"] = summaryTaxCode;
                                        newRow["taxRate"] = taxRate;
                                        newRow["Index"] = j;
                                        taxGroupTable.Rows.Add(newRow);
                                    }
                                    else
                                        j = CYDETOR.Data.Convert.ToInt32(taxGroupRow["Index"]);

                                    // Footers carry only document-currency amounts, so the local
                                    // figures are the document figures times ToTaxCurrencyRate.
                                    // For example, 200 at rate 4.3 gives 860.
                                    decimal taxableAmt = CYDETOR.Data.Convert.ToDecimal(masterRow[taxableAmtColumnName]);
                                    decimal localTaxableAmt = taxableAmt * toTaxCurrencyRate;
                                    decimal tax = CYDETOR.Data.Convert.ToDecimal(masterRow[taxColumnName]);
                                    decimal localTax = tax * toTaxCurrencyRate;

                                    row.BeginEdit();
                                    if (row["TaxCode" + j] == DBNull.Value)
                                    {
                                        string taxRateFormat;
                                        if (taxRate % decimal.One == decimal.Zero)
                                            taxRateFormat = "P0";
                                        else if (taxRate % 0.1M == decimal.Zero)
                                            taxRateFormat = "P1";
                                        else
                                            taxRateFormat = "P2";

                                        row["TaxCode" + j] = summaryTaxCode + " @ " + (taxRate / 100).ToString(taxRateFormat);
                                        row["TaxRate" + j] = taxRate;
                                    }
                                    // The inclusive handling matches the other passes: tax is
                                    // subtracted from the taxable amount when the header flag is
                                    // set.
                                    row["TaxableAmt" + j] = CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt" + j]) + (isInclusiveTax ? (taxableAmt - tax) : taxableAmt);
                                    row["LocalTaxableAmt" + j] = CYDETOR.Data.Convert.ToDecimal(row["LocalTaxableAmt" + j]) + (isInclusiveTax ? (localTaxableAmt - localTax) : localTaxableAmt);
                                    row["Tax" + j] = CYDETOR.Data.Convert.ToDecimal(row["Tax" + j]) + tax;
                                    row["LocalTax" + j] = CYDETOR.Data.Convert.ToDecimal(row["LocalTax" + j]) + localTax;

                                    if (isESVServiceTax)
                                    {
                                        row["ExemptedServiceTax"] = CYDETOR.Data.Convert.ToDecimal(row["ExemptedServiceTax"]) + (taxableAmt) * 6 / (isInclusiveTax ? 106 : 100);
                                        row["LocalExemptedServiceTax"] = CYDETOR.Data.Convert.ToDecimal(row["LocalExemptedServiceTax"]) + (localTaxableAmt) * 6 / (isInclusiveTax ? 106 : 100);
                                    }
                                    row["NoOfItems" + j] = CYDETOR.Data.Convert.ToInt32(row["NoOfItems" + j]) + 1;
                                    row.EndEdit();
                                }
                            }
                        }
                    }
                }
            }

            // Every document with at least one valid tax line has one row. Unused slots stay
            // DBNull.
            return summaryTable;
        }
        #endregion
        /// <summary>
        /// Convenience overload that passes no package table, so only detail and footer lines are
        /// classified.
        /// </summary>
        public static void AddTaxDescription(DBSetting dbSetting, DataTable masterTable, DataTable detailTable)
        {
            AddTaxDescription(dbSetting, masterTable, detailTable, null);
        }

        /// <summary>
        /// Fills three caption columns on each master row. To do so it scans that document's detail
        /// lines, their package children and its footer lines. It decides which kind of tax caption
        /// applies and which nonzero rates to list. The texts come from registry entries read
        /// through DBRegistry.
        /// </summary>
        public static void AddTaxDescription(DBSetting dbSetting, DataTable masterTable, DataTable detailTable, DataTable packageDetailTable)
        {
            // The columns are added only when missing, so calling this again on the same table is
            // allowed and overwrites the captions.
            if (!masterTable.Columns.Contains("GSTPayableDescription"))
                masterTable.Columns.Add("GSTPayableDescription", typeof(string));

            if (!masterTable.Columns.Contains("DescriptionAmtCurrencySymbol"))
                masterTable.Columns.Add("DescriptionAmtCurrencySymbol", typeof(string));

            if (!masterTable.Columns.Contains("DescriptionTaxAmtCurrencySymbol"))
                masterTable.Columns.Add("DescriptionTaxAmtCurrencySymbol", typeof(string));

            // The registry, TaxType lookup and decimal settings are created once and reused for
            // every master row.
            DBRegistry registry = DBRegistry.Create(dbSetting);
            List<string> rateList = new List<string>();
            DataTable taxTypeTable = dbSetting.GetDataTable("SELECT TaxType, IRASTaxCode FROM TaxType", true);
        	DecimalSetting df = DecimalSetting.GetOrCreate(dbSetting);

            // Every per-document value is reset inside this loop, so documents do not affect each
            // other.
            foreach (DataRow masterRow in masterTable.Rows)
            {
                decimal taxableAmt;
                decimal nonTaxableAmt = 0;
                // The taxable base comes from the debit/credit pair when both columns exist.
                // Otherwise it comes from TaxableAmt.
                if (masterTable.Columns.Contains("TaxableDR") && masterTable.Columns.Contains("TaxableCR"))
                {
                    taxableAmt = CYDETOR.Data.Convert.ToDecimal(masterRow["TaxableDR"]) - CYDETOR.Data.Convert.ToDecimal(masterRow["TaxableCR"]);
                }
                else
                {
                    taxableAmt = CYDETOR.Data.Convert.ToDecimal(masterRow["TaxableAmt"]);
                }
                // The amount is made positive so credit documents show a positive base. For
                // example, DR 0 and CR 250 become 250.
                if (taxableAmt < 0)
                {
                    taxableAmt = -taxableAmt;
                }

                // The running zero-rate total, rate list and caption kind all start empty for each
                // document.
                nonTaxableAmt = 0;
                // The detail rows for this document are matched by DocKey, so each master row
                // needs a numeric DocKey.
                DataRow[] rows = detailTable.Select("DocKey=" + CYDETOR.Data.Convert.ToInt64(masterRow["DocKey"]));
                bool? NonGST = null;
                TaxReportingDescType DescType = TaxReportingDescType.OtherTaxDesc;
                // rateList is declared outside the loop and must be cleared here, or rates from
                // the previous document would be listed.
                rateList.Clear();
                foreach (DataRow row in rows)
                {
                    //If PackageDocKey is not null, skip it will take the value from package details below
                    if (!row.Table.Columns.Contains("PackageDocKey") || row["PackageDocKey"] == DBNull.Value)
                    {
                        if (row["TaxType"].ToString().Length > 0)
                        {
                            string taxType = row["TaxType"].ToString();
                            string taxCode = "";
                            TaxReportingDescType taxCodeDescType = TaxReportingDescType.OtherTaxDesc;
                            DataRow taxRow = taxTypeTable.Rows.Find(taxType);
                            if (taxRow != null)
                            {
                                taxCode = taxRow["IRASTaxCode"].ToString();
                            }

                            // A line is classified only if its type maps to an IRAS code or is one
                            // of the three named import types. Other lines keep OtherTaxDesc and
                            // add nothing to rates or totals.
                            if (taxCode.Length > 0 || taxType == "IM-GDS" || taxType == "IM-SVC" || taxType == "IS-ATMS")
                            {
                                // Sales and service codes come from the GSTHelper lists. Any other
                                // code counts as GST.
                                if (GSTHelper.mySSTSalesTaxCodeList.Contains(taxCode))
                                {
                                    taxCodeDescType = TaxReportingDescType.SalesTaxDesc;
                                }
                                else if (GSTHelper.mySSTServiceTaxCodeList.Contains(taxCode))
                                {
                                    taxCodeDescType = TaxReportingDescType.ServiceTaxDesc;
                                }
                                else
                                {
                                    taxCodeDescType = TaxReportingDescType.GSTDesc;
                                }


                                // The rate is read the same way as in the summary: DocTaxRate
                                // first when that column exists.
                                decimal rate = row.Table.Columns.Contains("DocTaxRate") ? CYDETOR.Data.Convert.ToDecimal(row["DocTaxRate"]) : CYDETOR.Data.Convert.ToDecimal(row["TaxRate"]);
                                if (rate == decimal.Zero)
                                {
                                    // NonGST is only set to true if no line has set it yet. A
                                    // later nonzero rate still changes it to false.
                                    if (NonGST == null) NonGST = true;
                                    // Only zero-rated lines with one of these IRAS codes add their
                                    // TaxableAmt to the amount shown when no nonzero rate exists.
                                    if (taxCode == "SR" || taxCode == "SR-MS" || taxCode == "SR-JWS" || taxCode == "DS" || taxCode == "ZRL" || taxCode == "ZDA" || taxCode == "ZRE" || taxCode == "TX" || taxCode == "TX-CG" || taxCode == "TX-FRS" || taxCode == "TX-ES" || taxCode == "TX-IES" || taxCode == "TX-RE" || taxCode == "IM" || taxCode == "IM-CG" || taxCode == "BL" || taxCode == "TX-NC" || taxCode == "ZP")
                                    {
                                        nonTaxableAmt += CYDETOR.Data.Convert.ToDecimal(row["TaxableAmt"]);
                                    }
                                }
                                else
                                {
                                    // The rate string uses at most two decimals, so 6.00 becomes
                                    // "6" and 6.50 becomes "6.5". Each distinct string is listed
                                    // once.
                                    NonGST = false;
                                    string rateStr = rate.ToString("0.##");
                                    if (!rateList.Contains(rateStr))
                                    {
                                        rateList.Add(rateStr);
                                    }
                                }
                            }

                            // The caption kind keeps the highest enum value seen, by the enum's
                            // numeric order, across all lines of the document.
                            if (DescType < taxCodeDescType)
                            {
                                DescType = taxCodeDescType;
                            }
                        }
                    }

                    // This runs for every detail row, including ones whose own tax was skipped
                    // above. Their package children supply the tax lines instead.
                    if (packageDetailTable != null)
                    {
                        // Children are matched by ParentDtlKey, so detail rows must carry a
                        // numeric DtlKey when a package table is given.
                        DataRow[] childRows = packageDetailTable.Select("ParentDtlKey=" + CYDETOR.Data.Convert.ToInt64(row["DtlKey"]));
                        foreach (DataRow childRow in childRows)
                        {
                            if (childRow["TaxType"].ToString().Length > 0)
                            {
                                string taxType = childRow["TaxType"].ToString();
                                string taxCode = "";
                                TaxReportingDescType taxCodeDescType = TaxReportingDescType.OtherTaxDesc;
                                DataRow taxRow = taxTypeTable.Rows.Find(taxType);
                                if (taxRow != null)
                                {
                                    taxCode = taxRow["IRASTaxCode"].ToString();
                                }

                                if (taxCode.Length > 0 || taxType == "IM-GDS" || taxType == "IM-SVC" || taxType == "IS-ATMS")
                                {
                                    if (GSTHelper.mySSTSalesTaxCodeList.Contains(taxCode))
                                    {
                                        taxCodeDescType = TaxReportingDescType.SalesTaxDesc;
                                    }
                                    else if (GSTHelper.mySSTServiceTaxCodeList.Contains(taxCode))
                                    {
                                        taxCodeDescType = TaxReportingDescType.ServiceTaxDesc;
                                    }
                                    else
                                    {
                                        taxCodeDescType = TaxReportingDescType.GSTDesc;
                                    }


                                    decimal rate = childRow.Table.Columns.Contains("DocTaxRate") ? CYDETOR.Data.Convert.ToDecimal(childRow["DocTaxRate"]) : CYDETOR.Data.Convert.ToDecimal(childRow["TaxRate"]);
                                    if (rate == decimal.Zero)
                                    {
                                        if (NonGST == null) NonGST = true;
                                        if (taxCode == "SR" || taxCode == "SR-MS" || taxCode == "SR-JWS" || taxCode == "DS" || taxCode == "ZRL" || taxCode == "ZDA" || taxCode == "ZRE" || taxCode == "TX" || taxCode == "TX-CG" || taxCode == "TX-FRS" || taxCode == "TX-ES" || taxCode == "TX-IES" || taxCode == "TX-RE" || taxCode == "IM" || taxCode == "IM-CG" || taxCode == "BL" || taxCode == "TX-NC" || taxCode == "ZP")
                                        {
                                            nonTaxableAmt += CYDETOR.Data.Convert.ToDecimal(childRow["TaxableAmt"]);
                                        }
                                    }
                                    else
                                    {
                                        NonGST = false;
                                        string rateStr = rate.ToString("0.##");
                                        if (!rateList.Contains(rateStr))
                                        {
                                            rateList.Add(rateStr);
                                        }
                                    }
                                }

                                if (DescType < taxCodeDescType)
                                {
                                    DescType = taxCodeDescType;
                                }
                            }
                        }
                    }
                 }

                // Footer1 to Footer3 are classified the same way as detail lines. Here all three
                // of TaxType, TaxRate and Amt columns are required.
                for (int i = 1; i < 4; i++)
                {

                    string taxTypeColName = string.Format("Footer{0}TaxType", i);

                    string taxRateColName = string.Format("Footer{0}TaxRate", i);

                    string taxableAmtColName = string.Format("Footer{0}Amt", i);

                    // Unlike the summary pass, this check includes the TaxRate column. A footer
                    // without it is ignored here.
                    if (masterRow.Table.Columns.Contains(taxTypeColName) && masterRow.Table.Columns.Contains(taxRateColName) && masterRow.Table.Columns.Contains(taxableAmtColName))
                    {
                        if (masterRow[taxTypeColName].ToString().Length > 0)
                        {
                            string taxType = masterRow[taxTypeColName].ToString();
                            string taxCode = "";
                            TaxReportingDescType taxCodeDescType = TaxReportingDescType.OtherTaxDesc;
                            DataRow taxRow = taxTypeTable.Rows.Find(taxType);
                            if (taxRow != null)
                            {
                                taxCode = taxRow["IRASTaxCode"].ToString();
                            }

                            if (taxCode.Length > 0 || taxType == "IM-GDS" || taxType == "IM-SVC" || taxType == "IS-ATMS")
                            {
                                if (GSTHelper.mySSTSalesTaxCodeList.Contains(taxCode))
                                {
                                    taxCodeDescType = TaxReportingDescType.SalesTaxDesc;
                                }
                                else if (GSTHelper.mySSTServiceTaxCodeList.Contains(taxCode))
                                {
                                    taxCodeDescType = TaxReportingDescType.ServiceTaxDesc;
                                }
                                else
                                {
                                    taxCodeDescType = TaxReportingDescType.GSTDesc;
                                }

                                // Footer rates come only from the footer's own rate column. There
                                // is no DocTaxRate override.
                                decimal rate = CYDETOR.Data.Convert.ToDecimal(masterRow[taxRateColName]);
                                if (rate == decimal.Zero)
                                {
                                    if (NonGST == null) NonGST = true;
                                    if (taxCode == "SR" || taxCode == "SR-MS" || taxCode == "SR-JWS" || taxCode == "DS" || taxCode == "ZRL" || taxCode == "ZDA" || taxCode == "ZRE" || taxCode == "TX" || taxCode == "TX-CG" || taxCode == "TX-FRS" || taxCode == "TX-ES" || taxCode == "TX-IES" || taxCode == "TX-RE" || taxCode == "IM" || taxCode == "IM-CG" || taxCode == "BL" || taxCode == "TX-NC" || taxCode == "ZP")
                                    {

                                        nonTaxableAmt += CYDETOR.Data.Convert.ToDecimal(masterRow[taxableAmtColName]);
                                    }
                                }
                                else
                                {
                                    NonGST = false;
                                    string rateStr = rate.ToString("0.##");
                                    if (!rateList.Contains(rateStr))
                                    {
                                        rateList.Add(rateStr);
                                    }
                                }
                            }

                            if (DescType < taxCodeDescType)
                            {
                                DescType = taxCodeDescType;
                            }
                        }
                    }
                }

                // The non-GST caption is the default. It stays in use when the caption kind is
                // still OtherTaxDesc.
                string taxPayableDescription = registry.GetString(new GSTPayableDescriptionForNonGST());
                // A GST document lists its rates when any nonzero rate was seen. Otherwise it uses
                // the zero-percent-only caption.
                if (DescType == TaxReportingDescType.GSTDesc)
                {
                    if (rateList.Count > 0)
                    {
                        taxPayableDescription = registry.GetString(new GSTPayableDescription());
                    }
                    else
                    {
                        taxPayableDescription = registry.GetString(new GSTPayableDescriptionForZeroPercentageOnly());
                    }
                }
                else if (DescType == TaxReportingDescType.SalesTaxDesc)
                {
                    taxPayableDescription = registry.GetString(new GSTPayableDescriptionForSalesTax());
                }
                else if (DescType == TaxReportingDescType.ServiceTaxDesc)
                {
                    taxPayableDescription = registry.GetString(new GSTPayableDescriptionForServiceTax());
                }

                // Every brace is doubled so that string.Format treats the registry text as
                // literal.
                taxPayableDescription = taxPayableDescription.Replace("{", "{{").Replace("}", "}}");
                // Then only {0} and {1} are turned back into format items. For example, "Tax {0}%
                // on {1} {note}" keeps {note} as literal text instead of making Format throw.
                taxPayableDescription = taxPayableDescription.Replace("{{0}}", "{0}").Replace("{{1}}", "{1}");
                // {0} is filled with the listed rates and {1} with the absolute taxable base. When
                // there are no nonzero rates, they get "0" and the zero-rated total.
                if (rateList.Count > 0)
                {
                    // Sorting uses string comparison, so rates 6 and 10 are listed as "10, 6".
                    rateList.Sort();
                    string rateString = string.Join(", ", rateList.ToArray());
                    masterRow["GSTPayableDescription"] = string.Format(taxPayableDescription, rateString, df.FormatCurrency(taxableAmt));
                }
                else
                {
                    // nonTaxableAmt is summed as signed line amounts. Unlike taxableAmt, it is not
                    // made positive.
                    masterRow["GSTPayableDescription"] = string.Format(taxPayableDescription, "0", df.FormatCurrency(nonTaxableAmt));
                }

                //fill decription currency code
                string taxBaseCurrencyCode = registry.GetString(new TaxBaseCurrencyCode());
                // An empty tax base currency setting falls back to the general local currency
                // code.
                if (taxBaseCurrencyCode.Length == 0)
                {
                    taxBaseCurrencyCode = GeneralSetting.GetOrCreate(dbSetting).LocalCurrencyCode;
                }

                // The currency symbol is read once per master row with a parameterized query.
                object currencySymbol = dbSetting.ExecuteScalar("SELECT CurrencySymbol FROM CURRENCY WHERE CurrencyCode =?", taxBaseCurrencyCode);
                // When no currency row matches, both symbol captions are left as they were. Newly
                // added columns stay DBNull.
                if (currencySymbol != null)
                {
                    masterRow["DescriptionAmtCurrencySymbol"] = string.Format("Amount({0})", currencySymbol.ToString());
                    masterRow["DescriptionTaxAmtCurrencySymbol"] = string.Format("Tax({0})", currencySymbol.ToString());
                }
            }
        }
    }
}
