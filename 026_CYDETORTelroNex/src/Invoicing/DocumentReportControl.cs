using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Prepares a document's report data (tables Master, Detail and PackageDetail) the way its
    /// DocumentReportSetting asks before it is printed: merges like item lines, numbers the lines
    /// and fills the texts printed for a zero subtotal or unit price. The setting of each document
    /// type is kept with the book's private data (LoadSetting, SaveSetting).
    /// </summary>
    public class DocumentReportControl
    {
        private readonly DBSetting myDBSetting;
        private readonly DataSet myDataSet;
        private readonly DecimalSetting myDecimalSetting;

        public DocumentReportControl(DBSetting dbSetting, DataSet ds)
        {
            myDBSetting = dbSetting;
            myDataSet = ds;
            myDecimalSetting = DecimalSetting.GetOrCreate(dbSetting);
        }

        private static string SettingFileName(string docType)
        {
            return "DocumentReportSetting" + docType + ".setting";
        }

        /// <summary>
        /// The saved setting of a document type; null when none was saved.
        /// </summary>
        public static object LoadSetting(DBSetting dbSetting, string docType)
        {
            return PersistenceUtil.LoadPrivateData(dbSetting, SettingFileName(docType));
        }

        public static void SaveSetting(DBSetting dbSetting, DocumentReportSetting setting, string docType)
        {
            PersistenceUtil.SavePrivateData(dbSetting, setting, SettingFileName(docType));
        }

        // Lines merge when they have the same item, UOM, unit price and discount, and also the
        // same value in each column whose Merge... option is on.
        public bool MergeDescription { get; set; }
        public bool MergeLocation { get; set; }
        public bool MergeBatchNo { get; set; }
        public bool MergeProjNo { get; set; }
        public bool MergeDeptNo { get; set; }
        public bool MergeUDF { get; set; }
        /// <summary>Only lines next to each other merge.</summary>
        public bool MergeOnlyAdjacentLine { get; set; }

        private DataTable Table(string name)
        {
            return myDataSet != null && myDataSet.Tables.Contains(name) ? myDataSet.Tables[name] : null;
        }

        /// <summary>
        /// The lines of each document in print order (DocKey, then Seq when the table has them).
        /// </summary>
        private static List<List<DataRow>> LinesByDocument(DataTable table)
        {
            List<List<DataRow>> result = new List<List<DataRow>>();
            string sort = table.Columns.Contains("Seq") ? "Seq" : "";
            if (table.Columns.Contains("DocKey"))
                sort = sort.Length > 0 ? "DocKey, " + sort : "DocKey";
            List<DataRow> current = null;
            object docKey = null;
            foreach (DataRow row in table.Select("", sort))
            {
                object key = table.Columns.Contains("DocKey") ? row["DocKey"] : null;
                if (current == null || !object.Equals(key, docKey))
                {
                    current = new List<DataRow>();
                    result.Add(current);
                    docKey = key;
                }
                current.Add(row);
            }
            return result;
        }

        private string MergeKey(DataRow row)
        {
            DataTable table = row.Table;
            List<string> columns = new List<string>(new string[] { "ItemCode", "UOM", "UnitPrice", "Discount" });
            if (MergeDescription) columns.Add("Description");
            if (MergeLocation) columns.Add("Location");
            if (MergeBatchNo) columns.Add("BatchNo");
            if (MergeProjNo) columns.Add("ProjNo");
            if (MergeDeptNo) columns.Add("DeptNo");
            if (MergeUDF)
            {
                foreach (DataColumn column in table.Columns)
                    if (column.ColumnName.StartsWith("UDF_", StringComparison.OrdinalIgnoreCase))
                        columns.Add(column.ColumnName);
            }
            StringBuilder key = new StringBuilder();
            foreach (string name in columns)
            {
                if (table.Columns.Contains(name))
                    key.Append(row[name].ToString()).Append('\u0001');
            }
            return key.ToString();
        }

        /// <summary>
        /// Merges the item lines of each document: the first line of a group takes the sums of
        /// the quantities and amounts, the others are removed. Lines without an item code (text
        /// lines) and package lines stay as they are.
        /// </summary>
        public void AutoMergeDetail()
        {
            DataTable detail = Table("Detail");
            if (detail == null || !detail.Columns.Contains("ItemCode"))
                return;
            string[] sums = new string[] { "Qty", "SmallestQty", "FOCQty", "SubTotal", "DiscountAmt", "TaxableAmt", "Tax", "LocalSubTotal", "LocalTax", "LocalTaxableAmt", "SubTotalExTax", "LocalSubTotalExTax" };
            foreach (List<DataRow> lines in LinesByDocument(detail))
            {
                Dictionary<string, DataRow> groups = new Dictionary<string, DataRow>();
                foreach (DataRow row in lines)
                {
                    bool mergeable = row["ItemCode"].ToString().Length > 0
                        && !(detail.Columns.Contains("PackageDocKey") && row["PackageDocKey"] != DBNull.Value);
                    if (!mergeable)
                    {
                        if (MergeOnlyAdjacentLine) groups.Clear();
                        continue;
                    }
                    string key = MergeKey(row);
                    DataRow first;
                    if (groups.TryGetValue(key, out first))
                    {
                        foreach (string name in sums)
                        {
                            if (detail.Columns.Contains(name) && (first[name] != DBNull.Value || row[name] != DBNull.Value))
                                first[name] = CYDETOR.Data.Convert.ToDecimal(first[name]) + CYDETOR.Data.Convert.ToDecimal(row[name]);
                        }
                        row.Delete();
                    }
                    else
                    {
                        if (MergeOnlyAdjacentLine) groups.Clear();
                        groups[key] = row;
                    }
                }
            }
            detail.AcceptChanges();
        }

        /// <summary>
        /// The label of the n-th line (from 1) in a numbering style.
        /// </summary>
        public static string FormatNumber(int number, Style style)
        {
            switch (style)
            {
                case Style.LetterUpperCase: return ToLetters(number);
                case Style.LetterLowerCase: return ToLetters(number).ToLowerInvariant();
                case Style.RomanUpperCase: return ToRoman(number);
                case Style.RomanLowerCase: return ToRoman(number).ToLowerInvariant();
                default: return number.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        private static string ToLetters(int number)
        {
            // A..Z, then AA, AB, ...
            StringBuilder result = new StringBuilder();
            while (number > 0)
            {
                number--;
                result.Insert(0, (char)('A' + number % 26));
                number /= 26;
            }
            return result.ToString();
        }

        private static string ToRoman(int number)
        {
            int[] values = { 1000, 900, 500, 400, 100, 90, 50, 40, 10, 9, 5, 4, 1 };
            string[] symbols = { "M", "CM", "D", "CD", "C", "XC", "L", "XL", "X", "IX", "V", "IV", "I" };
            StringBuilder result = new StringBuilder();
            for (int i = 0; i < values.Length; i++)
            {
                while (number >= values[i])
                {
                    result.Append(symbols[i]);
                    number -= values[i];
                }
            }
            return result.ToString();
        }

        private static void AutoNumbering(DataTable table, Style style, string format, bool showNumEachLines)
        {
            if (table == null || !table.Columns.Contains("Numbering"))
                return;
            if (string.IsNullOrEmpty(format))
                format = "{0}";
            foreach (List<DataRow> lines in LinesByDocument(table))
            {
                int number = 0;
                foreach (DataRow row in lines)
                {
                    // Text lines (no item code) get a number only when every line is numbered.
                    bool isItemLine = !table.Columns.Contains("ItemCode") || row["ItemCode"].ToString().Length > 0;
                    if (!showNumEachLines && !isItemLine)
                        continue;
                    number++;
                    row["Numbering"] = string.Format(format, FormatNumber(number, style));
                }
            }
        }

        /// <summary>
        /// Numbers the lines of each document in Numbering: style gives the labels (1, A, a, I, i),
        /// format places them ("{0}." prints "3."). Without showNumEachLines only item lines are
        /// numbered.
        /// </summary>
        public void AutoNumberingDetail(Style style, string format, bool showNumEachLines)
        {
            AutoNumbering(Table("Detail"), style, format, showNumEachLines);
        }

        public void AutoNumberingPackageDetail(Style style, string format, bool showNumEachLines)
        {
            AutoNumbering(Table("PackageDetail"), style, format, showNumEachLines);
        }

        private static void FillText(DataTable table, string column, string textColumn, string zeroText, Func<decimal, string> format)
        {
            if (table == null || !table.Columns.Contains(column))
                return;
            if (!table.Columns.Contains(textColumn))
                table.Columns.Add(textColumn, typeof(string));
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                decimal value = CYDETOR.Data.Convert.ToDecimal(row[column]);
                row[textColumn] = value == 0 ? zeroText : format(value);
            }
        }

        /// <summary>
        /// SubTotalText of each detail line: its subtotal, or text when it is zero.
        /// </summary>
        public void SystemGeneratedSubTotal(string text)
        {
            FillText(Table("Detail"), "SubTotal", "SubTotalText", text, myDecimalSetting.FormatCurrency);
        }

        /// <summary>
        /// UnitPriceText of each detail line: its unit price (sales or purchase decimals), or text
        /// when it is zero.
        /// </summary>
        public void SystemGeneratedUnitPriceDetail(string text, bool isSalesDocument)
        {
            FillText(Table("Detail"), "UnitPrice", "UnitPriceText", text, PriceFormat(isSalesDocument));
        }

        public void SystemGeneratedUnitPricePackageDetail(string text, bool isSalesDocument)
        {
            FillText(Table("PackageDetail"), "UnitPrice", "UnitPriceText", text, PriceFormat(isSalesDocument));
        }

        private Func<decimal, string> PriceFormat(bool isSalesDocument)
        {
            if (isSalesDocument)
                return myDecimalSetting.FormatSalesPrice;
            return myDecimalSetting.FormatPurchasePrice;
        }
    }
}
