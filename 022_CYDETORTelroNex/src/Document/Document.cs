using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.Document
{
    /// <summary>
    /// Document services over one database. For the stock card it fills, for each movement row,
    /// the document number, description and reference number of the document behind it, and the
    /// serial numbers of its line.
    /// <para>
    /// Which table holds a document type is told by GetStockCardDocumentInfoSQLDelegate (the SQL
    /// of DocKey, DocNo, Description and RefDocNo for a type, one ? for the comma list of
    /// DocKeys) and GetStockCardSerialNoListSQLDelegate (the SQL of DocType, DocKey, DtlKey and
    /// SerialNumber, one ? for the same list). Modules may register their own; the types of the
    /// suite's own document tables are answered by default. A type nobody answers keeps no
    /// number, and its description is the type's name.
    /// </para>
    /// </summary>
    public class Document
    {
        #region Stock card SQL registry

        private static readonly List<GetStockCardDocumentInfoSQLDelegate> myStockCardDocumentInfoSQLList = new List<GetStockCardDocumentInfoSQLDelegate>();
        private static readonly List<GetStockCardSerialNoListSQLDelegate> myStockCardSerialNoListSQLList = new List<GetStockCardSerialNoListSQLDelegate>();

        /// <summary>
        /// The header table of each document type that moves stock, as the suite names them.
        /// </summary>
        private static readonly Dictionary<string, string> myDocumentTables = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { DocumentType.DeliveryOrder, "DO" },
            { DocumentType.Invoice, "IV" },
            { DocumentType.CashSale, "CS" },
            { DocumentType.CreditNote, "CN" },
            { DocumentType.DebitNote, "DN" },
            { DocumentType.DeliveryReturn, "DR" },
            { DocumentType.Consignment, "CSGN" },
            { DocumentType.SupplierConsignment, "SupplierCSGN" },
            { DocumentType.GoodsReceive, "GR" },
            { DocumentType.PurchaseInvoice, "PI" },
            { DocumentType.CashPurchase, "CP" },
            { DocumentType.PurchaseReturn, "PR" },
            { DocumentType.GoodsReturn, "GT" },
            { DocumentType.StockTransfer, "XFER" },
            { DocumentType.StockAdjustment, "ADJ" },
            { DocumentType.StockIssue, "ISS" },
            { DocumentType.StockReceive, "RCV" },
            { DocumentType.StockWriteOff, "WOFF" },
            { DocumentType.StockAssembly, "ASM" },
            { DocumentType.UOMConversion, "UOMConv" },
            { DocumentType.UpdateCost, "UpdateCost" },
        };

        /// <summary>
        /// Document types whose header has no reference number.
        /// </summary>
        private static readonly List<string> myTypesWithoutRefDocNo = new List<string> { DocumentType.UOMConversion, DocumentType.UpdateCost };

        static Document()
        {
            myStockCardDocumentInfoSQLList.Add(GetDefaultStockCardDocumentInfoSQL);
            myStockCardSerialNoListSQLList.Add(GetDefaultStockCardSerialNoListSQL);
        }

        /// <summary>
        /// A module's answer is asked before the ones registered earlier, so it can override them.
        /// </summary>
        public static void RegisterStockCardDocumentInfoSQL(GetStockCardDocumentInfoSQLDelegate getSQL)
        {
            if (getSQL == null) throw new ArgumentNullException("getSQL");
            lock (myStockCardDocumentInfoSQLList)
                myStockCardDocumentInfoSQLList.Insert(0, getSQL);
        }

        public static void RegisterStockCardSerialNoListSQL(GetStockCardSerialNoListSQLDelegate getSQL)
        {
            if (getSQL == null) throw new ArgumentNullException("getSQL");
            lock (myStockCardSerialNoListSQLList)
                myStockCardSerialNoListSQLList.Insert(0, getSQL);
        }

        private static string GetDefaultStockCardDocumentInfoSQL(string docType)
        {
            string table;
            if (!myDocumentTables.TryGetValue(docType, out table))
                return null;
            string refDocNo = myTypesWithoutRefDocNo.Contains(docType) ? "NULL AS RefDocNo" : "RefDocNo";
            return "SELECT DocKey, DocNo, Description, " + refDocNo + " FROM " + table + " WHERE DocKey IN (SELECT * FROM List(?))";
        }

        private static string GetDefaultStockCardSerialNoListSQL(string docType)
        {
            if (!myDocumentTables.ContainsKey(docType))
                return null;
            return "SELECT DocType, DocKey, DtlKey, SerialNumber FROM SerialNoTrans WHERE DocKey IN (SELECT * FROM List(?)) ORDER BY DtlKey, SerialNumber";
        }

        /// <summary>
        /// The first non-empty SQL the registered answers give for the type, or null.
        /// </summary>
        internal static string GetStockCardDocumentInfoSQL(string docType)
        {
            lock (myStockCardDocumentInfoSQLList)
            {
                foreach (GetStockCardDocumentInfoSQLDelegate getSQL in myStockCardDocumentInfoSQLList)
                {
                    string sql = getSQL(docType);
                    if (!string.IsNullOrEmpty(sql))
                        return sql;
                }
            }
            return null;
        }

        internal static string GetStockCardSerialNoListSQL(string docType)
        {
            lock (myStockCardSerialNoListSQLList)
            {
                foreach (GetStockCardSerialNoListSQLDelegate getSQL in myStockCardSerialNoListSQLList)
                {
                    string sql = getSQL(docType);
                    if (!string.IsNullOrEmpty(sql))
                        return sql;
                }
            }
            return null;
        }

        #endregion

        protected DBSetting myDBSetting;

        protected Document()
        {
        }

        /// <summary>
        /// Builds a document number from a numbering format (e.g. "IV-<000000>", "M-<0000>"): each
        /// &lt;0...0&gt; takes the number, padded with zeros to that many digits; the rest is copied.
        /// A &lt;&gt; holding anything but zeros, or one left open, throws FormatException (callers show
        /// "Accept only 0 in &lt;&gt;").
        /// </summary>
        public static string FormatDocumentNo(string format, int number, DateTime date)
        {
            if (format == null) throw new ArgumentNullException("format");
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < format.Length; i++)
            {
                char c = format[i];
                if (c != '<')
                {
                    sb.Append(c);
                    continue;
                }
                int end = format.IndexOf('>', i + 1);
                if (end < 0) throw new FormatException("Unclosed < in document number format.");
                string part = format.Substring(i + 1, end - i - 1);
                if (part.Length == 0 || part.Trim('0').Length > 0)
                    throw new FormatException("Only 0 is accepted in <>.");
                sb.Append(number.ToString(new string('0', part.Length)));
                i = end;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Only SQL Server is handled; any other server type throws.
        /// </summary>
        public static Document CreateDocument(DBSetting dbSetting)
        {
            if (dbSetting == null) throw new ArgumentNullException("dbSetting");

            Document result = null;
            if (dbSetting.ServerType == DBServerType.SQL)
                result = new Document();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            result.myDBSetting = dbSetting;
            return result;
        }

        /// <summary>
        /// Fills DocNo, Description, RefDocNo and SerialNoList of every row of a stock card detail
        /// table from its DocType, DocKey and DtlKey. Each document type is read with one query
        /// for all its documents.
        /// </summary>
        public void FillStockCardDocumentInfo(DataTable detailTable)
        {
            if (detailTable == null) throw new ArgumentNullException("detailTable");

            // The rows of each type, in table order.
            Dictionary<string, List<DataRow>> rowsByType = new Dictionary<string, List<DataRow>>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow row in detailTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                string docType = row["DocType"].ToString().Trim();
                List<DataRow> rows;
                if (!rowsByType.TryGetValue(docType, out rows))
                {
                    rows = new List<DataRow>();
                    rowsByType.Add(docType, rows);
                }
                rows.Add(row);
            }

            foreach (KeyValuePair<string, List<DataRow>> pair in rowsByType)
            {
                Dictionary<long, StockCardDocumentInfo> infos = LoadStockCardDocumentInfo(pair.Key, pair.Value);
                Dictionary<string, string> serialNoLists = LoadSerialNoLists(pair.Key, pair.Value);

                foreach (DataRow row in pair.Value)
                {
                    StockCardDocumentInfo info;
                    if (!infos.TryGetValue(Convert.ToInt64(row["DocKey"]), out info))
                        info = new StockCardDocumentInfo(null, DocumentType.ToLocalizedString(pair.Key), null);

                    row.BeginEdit();
                    row["DocNo"] = (object)info.DocNo ?? DBNull.Value;
                    row["Description"] = (object)info.Description ?? DBNull.Value;
                    row["RefDocNo"] = (object)info.RefDocNo ?? DBNull.Value;
                    if (detailTable.Columns.Contains("SerialNoList"))
                    {
                        string serialNoList;
                        if (serialNoLists.TryGetValue(SerialNoKey(row["DocKey"], row["DtlKey"]), out serialNoList))
                            row["SerialNoList"] = serialNoList;
                    }
                    row.EndEdit();
                }
            }
        }

        /// <summary>
        /// The comma list of the rows' distinct document keys, as List(?) takes it.
        /// </summary>
        private static string GetDocKeyList(List<DataRow> rows)
        {
            List<long> keys = new List<long>();
            foreach (DataRow row in rows)
            {
                if (row["DocKey"] == DBNull.Value)
                    continue;
                long docKey = Convert.ToInt64(row["DocKey"]);
                if (!keys.Contains(docKey))
                    keys.Add(docKey);
            }
            StringBuilder sb = new StringBuilder();
            foreach (long key in keys)
            {
                if (sb.Length > 0)
                    sb.Append(',');
                sb.Append(key);
            }
            return sb.ToString();
        }

        private Dictionary<long, StockCardDocumentInfo> LoadStockCardDocumentInfo(string docType, List<DataRow> rows)
        {
            Dictionary<long, StockCardDocumentInfo> result = new Dictionary<long, StockCardDocumentInfo>();
            string sql = GetStockCardDocumentInfoSQL(docType);
            string docKeyList = GetDocKeyList(rows);
            if (sql == null || docKeyList.Length == 0)
                return result;

            DataTable table = myDBSetting.GetDataTable(sql, true, docKeyList);
            foreach (DataRow row in table.Rows)
            {
                long docKey = Convert.ToInt64(row["DocKey"]);
                if (!result.ContainsKey(docKey))
                    result.Add(docKey, new StockCardDocumentInfo(NullableString(row["DocNo"]), NullableString(row["Description"]), NullableString(row["RefDocNo"])));
            }
            return result;
        }

        /// <summary>
        /// The serial numbers of each document line, joined with ", " in the order the SQL gives.
        /// Rows of other document types sharing a DocKey are left out.
        /// </summary>
        private Dictionary<string, string> LoadSerialNoLists(string docType, List<DataRow> rows)
        {
            Dictionary<string, string> result = new Dictionary<string, string>();
            string sql = GetStockCardSerialNoListSQL(docType);
            string docKeyList = GetDocKeyList(rows);
            if (sql == null || docKeyList.Length == 0)
                return result;

            DataTable table = myDBSetting.GetDataTable(sql, true, docKeyList);
            bool hasDocType = table.Columns.Contains("DocType");
            foreach (DataRow row in table.Rows)
            {
                if (hasDocType && string.Compare(row["DocType"].ToString().Trim(), docType, true) != 0)
                    continue;
                string key = SerialNoKey(row["DocKey"], row["DtlKey"]);
                string serialNo = row["SerialNumber"].ToString();
                string list;
                if (result.TryGetValue(key, out list))
                    result[key] = list + ", " + serialNo;
                else
                    result.Add(key, serialNo);
            }
            return result;
        }

        #region Document numbering

        /// <summary>
        /// The number the next document of the type would take under the format (by name, or the
        /// type's default format when the name is empty), without taking it. Empty when the type
        /// has no such format.
        /// </summary>
        public string GetDocumentNo(string docType, string docNoFormatName, DateTime docDate)
        {
            DataRow format = LoadDocNoFormat(docType, docNoFormatName);
            if (format == null)
                return string.Empty;
            DataRow yearly = LoadYearlyNumber(format, docDate);
            return FormatDocumentNo(format["Format"].ToString(), GetNextNumber(format, yearly, docDate), docDate);
        }

        /// <summary>
        /// Takes the next number of the format for a new document: returns it formatted and moves
        /// the counter on by one. A format whose counter has passed its maximum throws
        /// NextNumberGreaterThanMaximumNumberException.
        /// </summary>
        public string IncreaseNextNumber(string docType, string docNoFormatName, DateTime docDate)
        {
            for (int attempt = 0; ; attempt++)
            {
                DataRow format = LoadDocNoFormat(docType, docNoFormatName);
                if (format == null)
                    return string.Empty;
                DataRow yearly = LoadYearlyNumber(format, docDate);
                string name = format["Name"].ToString();
                if (yearly == null && IsOneMonthOneSet(format))
                {
                    // A year's first document starts its row, every month at 1, as the maintenance screen does.
                    myDBSetting.ExecuteNonQuery("INSERT INTO DocNoFormatYearlyNumber (Name, Year, M1NextNumber, M2NextNumber, M3NextNumber, M4NextNumber, M5NextNumber, M6NextNumber, " +
                        "M7NextNumber, M8NextNumber, M9NextNumber, M10NextNumber, M11NextNumber, M12NextNumber) VALUES (?, ?, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1)", name, docDate.Year);
                    continue;
                }
                int number = GetNextNumber(format, yearly, docDate);
                CheckMaxNumber(name, Convert.ToInt32(format["MaxNumber"]), number);

                // The counter moves only if nobody took the number meanwhile; otherwise read again.
                int updated;
                if (yearly != null)
                {
                    string column = MonthNextNumberColumn(docDate);
                    updated = myDBSetting.ExecuteNonQuery("UPDATE DocNoFormatYearlyNumber SET " + column + "=? WHERE Name=? AND Year=? AND " + column + "=?",
                        number + 1, name, docDate.Year, number);
                }
                else
                    updated = myDBSetting.ExecuteNonQuery("UPDATE DocNoFormat SET NextNumber=? WHERE Name=? AND NextNumber=?", number + 1, name, number);
                if (updated > 0 || attempt >= 10)
                    return FormatDocumentNo(format["Format"].ToString(), number, docDate);
            }
        }

        /// <summary>
        /// Takes count consecutive numbers of the format named (an item's serial number format)
        /// for one document: from and to get the first and last, formatted, and the counter moves
        /// on by count. False, leaving from and to as they were, when no format has that name or
        /// count is not positive; past the format's maximum it throws as IncreaseNextNumber does.
        /// </summary>
        public bool IncreaseNextNumberByCount(string formatName, DateTime docDate, int count, ref string from, ref string to)
        {
            if (count <= 0 || formatName == null || formatName.Trim().Length == 0)
                return false;
            for (int attempt = 0; ; attempt++)
            {
                DataRow format = LoadDocNoFormat(string.Empty, formatName);
                if (format == null)
                    return false;
                DataRow yearly = LoadYearlyNumber(format, docDate);
                string name = format["Name"].ToString();
                if (yearly == null && IsOneMonthOneSet(format))
                {
                    // A year's first use starts its row, every month at 1, as IncreaseNextNumber does.
                    myDBSetting.ExecuteNonQuery("INSERT INTO DocNoFormatYearlyNumber (Name, Year, M1NextNumber, M2NextNumber, M3NextNumber, M4NextNumber, M5NextNumber, M6NextNumber, " +
                        "M7NextNumber, M8NextNumber, M9NextNumber, M10NextNumber, M11NextNumber, M12NextNumber) VALUES (?, ?, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1)", name, docDate.Year);
                    continue;
                }
                int number = GetNextNumber(format, yearly, docDate);
                CheckMaxNumber(name, Convert.ToInt32(format["MaxNumber"]), number + count - 1);
                int updated;
                if (yearly != null)
                {
                    string column = MonthNextNumberColumn(docDate);
                    updated = myDBSetting.ExecuteNonQuery("UPDATE DocNoFormatYearlyNumber SET " + column + "=? WHERE Name=? AND Year=? AND " + column + "=?",
                        number + count, name, docDate.Year, number);
                }
                else
                    updated = myDBSetting.ExecuteNonQuery("UPDATE DocNoFormat SET NextNumber=? WHERE Name=? AND NextNumber=?", number + count, name, number);
                if (updated > 0 || attempt >= 10)
                {
                    from = FormatDocumentNo(format["Format"].ToString(), number, docDate);
                    to = FormatDocumentNo(format["Format"].ToString(), number + count - 1, docDate);
                    return true;
                }
            }
        }

        /// <summary>
        /// The next number of the document type's default format, without taking it.
        /// </summary>
        public string GetDocumentNo(string docType, DateTime docDate)
        {
            return GetDocumentNo(docType, string.Empty, docDate);
        }

        /// <summary>
        /// Takes the next number of the document type's default format.
        /// </summary>
        public string IncreaseNextNumber(string docType, DateTime docDate)
        {
            return IncreaseNextNumber(docType, string.Empty, docDate);
        }

        /// <summary>
        /// The cash book's numbering by payment method (its "voucher number follows the first
        /// payment method" options): a payment voucher (PV) takes the method's PaymentFormatName,
        /// a receipt (OR) its ReceiptFormatName; a method without one gives the type's default
        /// format. The next number, without taking it.
        /// </summary>
        public string GetDocumentNo(string paymentMethod, bool isPayment, DateTime docDate)
        {
            return GetDocumentNo(isPayment ? DocumentType.CashPayment : DocumentType.CashReceipt, GetPaymentMethodFormatName(paymentMethod, isPayment), docDate);
        }

        private string GetPaymentMethodFormatName(string paymentMethod, bool isPayment)
        {
            object name = myDBSetting.ExecuteScalar("SELECT " + (isPayment ? "PaymentFormatName" : "ReceiptFormatName") + " FROM PaymentMethod WHERE PaymentMethod=?", paymentMethod ?? string.Empty);
            return name == null || name == DBNull.Value ? string.Empty : name.ToString();
        }

        /// <summary>
        /// The next receipt (OR) or payment voucher (PV) number of a payment method: its Receipt or
        /// Payment format, as set in Payment Method Maintenance (the type's default when none).
        /// </summary>
        public string IncreaseNextNumber(string paymentMethod, bool isPaymentVoucher, DateTime docDate)
        {
            string formatColumn = isPaymentVoucher ? "PaymentFormatName" : "ReceiptFormatName";
            object formatName = myDBSetting.ExecuteScalar("SELECT " + formatColumn + " FROM PaymentMethod WHERE PaymentMethod=?", paymentMethod ?? string.Empty);
            return IncreaseNextNumber(isPaymentVoucher ? "PV" : "OR", formatName == null || formatName == DBNull.Value ? string.Empty : formatName.ToString(), docDate);
        }

        /// <summary>
        /// The DocNoFormat row named, or the default one of the document type when no name is given.
        /// </summary>
        private DataRow LoadDocNoFormat(string docType, string docNoFormatName)
        {
            DataTable table = docNoFormatName != null && docNoFormatName.Trim().Length > 0
                ? myDBSetting.GetDataTable("SELECT * FROM DocNoFormat WHERE Name=?", false, docNoFormatName.Trim())
                : myDBSetting.GetDataTable("SELECT * FROM DocNoFormat WHERE DocType=? ORDER BY IsDefault DESC, Name", false, docType ?? string.Empty);
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        /// <summary>
        /// The year's row of monthly counters, for a format that keeps one set of numbers a month.
        /// </summary>
        private DataRow LoadYearlyNumber(DataRow format, DateTime docDate)
        {
            if (!IsOneMonthOneSet(format))
                return null;
            DataTable table = myDBSetting.GetDataTable("SELECT * FROM DocNoFormatYearlyNumber WHERE Name=? AND Year=?", false, format["Name"].ToString(), docDate.Year);
            return table.Rows.Count > 0 ? table.Rows[0] : null;
        }

        internal static bool IsOneMonthOneSet(DataRow format)
        {
            return format.Table.Columns.Contains("OneMonthOneSet") && string.Compare(format["OneMonthOneSet"].ToString().Trim(), "T", true) == 0;
        }

        internal static string MonthNextNumberColumn(DateTime docDate)
        {
            return "M" + docDate.Month.ToString() + "NextNumber";
        }

        /// <summary>
        /// A format with one set a month counts from the month's column of the document year's
        /// row (a year with no row yet starts at 1); any other from its NextNumber.
        /// </summary>
        internal static int GetNextNumber(DataRow format, DataRow yearly, DateTime docDate)
        {
            if (IsOneMonthOneSet(format))
                return yearly == null ? 1 : Math.Max(1, Convert.ToInt32(yearly[MonthNextNumberColumn(docDate)]));
            return Math.Max(1, Convert.ToInt32(format["NextNumber"]));
        }

        /// <summary>
        /// A maximum of 0 or less sets no limit.
        /// </summary>
        internal static void CheckMaxNumber(string docNoFormatName, int maxNumber, int number)
        {
            if (maxNumber > 0 && number > maxNumber)
                throw new NextNumberGreaterThanMaximumNumberException(docNoFormatName, maxNumber);
        }

        #endregion

        private static string SerialNoKey(object docKey, object dtlKey)
        {
            return docKey.ToString() + "/" + dtlKey.ToString();
        }

        private static string NullableString(object value)
        {
            return value == null || value == DBNull.Value ? null : value.ToString();
        }
    }
}
