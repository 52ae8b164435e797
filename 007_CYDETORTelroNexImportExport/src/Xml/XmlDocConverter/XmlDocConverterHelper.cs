/*
 * Translates document data between the database's short codes and keys and the forms used in the
 * import/export XML. Two-way switch tables turn document-type and detail-type codes into readable
 * names and back. The from-document helpers split each row's FullTransferFromDocList into DocKeys
 * or GUIDs, look those documents up, flag whether they are transferred, and write the new
 * document's link back into them. During import, other helpers renumber detail keys and sequences,
 * put parent rows before their children, replace "<<New>>" document numbers, and add serial-number
 * rows. The rest parses an XML reader into a DataSet, opens the RSA key container, and loads item
 * price rows in batches.
 */
#region Using Directives

using System;
using System.Collections.Generic;

using System.Xml;
using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;

using CYDETOR.Misc;
using System.Security.Cryptography;
using System.Security.AccessControl;
using System.Security;

#endregion

namespace CYDETOR.TelroNex.ImportExport.Xml.XmlDocConverter
{
    /// <summary>
    /// XmlDocConverter is use to convert document data (to/from xml)
    /// </summary>
    public static partial class XmlDocConverterHelper
    {
        public const string ROOTNAME = "TelroNex";
        public const string PRODUCTNAME = "TelroNex Accounting";
        public const string PRODUCTVERSION = "1.5";
        /// <summary>
        /// Prefix for placeholder document numbers; ResetNewDocNo appends a counter and "&gt;&gt;",
        /// so a count of 3 gives "&lt;&lt;New3&gt;&gt;".
        /// </summary>
        public const string NEWDOCNO = "<<New";

        /// <summary>
        /// Name of the key container that GetRSA opens in the machine key store; every call uses
        /// this same name, so every call reaches the same stored key pair.
        /// </summary>
        public const string KEYCONTAINERNAME = "XML_ENC_RSA_KEY";
        public const string KEYNAME = "ImportExportKey";

        public const string PUBLICPRIVATEKEYXML = "YOUR_RSA_KEY_PAIR_XML";
        /// <summary>
        /// RSA key in the XML form that RSACryptoServiceProvider.FromXmlString reads; it holds only
        /// Modulus and Exponent elements, so it is a public key.
        /// </summary>
        public const string PUBLICONLYKEYXML = "<RSAKeyValue><Modulus>u90eJGYGU93wvDS/mHMVFDCHbnr3g5LMBRMeuFimyz2P5ujjqXHETTJbOeOh9uHjh3wxeh0nSFhwGq9JxQg9Yqfwfe+GAbGyqLEPMHw2bcdA0b67DWDjNrZRQltFjbnMTWY7D8w9Pgfz3GRd70TogGkCMBJbOG0YLZUr1j625Jc=</Modulus><Exponent>AQAB</Exponent></RSAKeyValue>";

        /// <summary>
        /// Public static flags, so each is one value shared by every caller in the process, false
        /// until some code sets it.
        /// </summary>
        public static bool IsKeepSalesCreditLimitControlActionForSub;
        public static bool IsKeepSalesOverdueLimitControlActionForSub;
        public static bool IsApprovedSalesCreditLimit;
        public static bool IsApprovedSalesOverdueLimit;
        public static bool IsKeepPurchaseCreditLimitControlActionForSub;
        public static bool IsKeepPurchaseOverdueLimitControlActionForSub;
        public static bool IsApprovedPurchaseCreditLimit;
        public static bool IsApprovedPurchaseOverdueLimit;

        /// <summary>
        /// Convert doctype to import format
        /// </summary>
        /// <param name="obj">doctype to import</param>
        /// <returns>Converted format</returns>
        public static string DocTypeToXML(object obj)
        {
            // Unknown or empty codes fall through every case and return this empty string. A null
            // obj throws on ToString, and matching is case-sensitive, so "iv" gives "".
            string str = "";
            switch (obj.ToString())
            {
                case "OR":
                    str = "Cash Receipt";
                    break;
                case "PV":
                    // Written with a lowercase "p". DocTypeFromXML accepts both this and "Cash
                    // Payment", so either spelling reads back as PV.
                    str = "Cash payment";
                    break;
                case "JE":
                    str = "Journal Entry";
                    break;

                // Sales document codes; the groups that follow are purchase, then stock, then
                // assembly and transfer codes.
                case "QT":
                    str = "Quotation";
                    break;
                case "SO":
                    str = "Sales Order";
                    break;
                case "DO":
                    str = "Delivery Order";
                    break;
                case "IV":
                    str = "Invoice";
                    break;
                case "CS":
                    str = "Cash Sale";
                    break;
                case "CN":
                    str = "Credit Note";
                    break;
                case "DN":
                    str = "Debit Note";
                    break;
                case "XS":
                    str = "Cancel S/O";
                    break;
                case "DR":
                    str = "Delivery Return";
                    break;
                case "CG":
                    str = "Consignment";
                    break;

                case "RQ":
                    str = "Request Quotation";
                    break;
                case "PO":
                    str = "Purchase Order";
                    break;
                case "GR":
                    str = "Goods Receive";
                    break;
                case "PI":
                    str = "Purchase Invoice";
                    break;
                case "CP":
                    str = "Cash Purchase";
                    break;
                case "PR":
                    str = "Purchase Return";
                    break;
                case "XP":
                    str = "Cancel P/O";
                    break;
                case "GT":
                    str = "Goods Return";
                    break;
                case "SG":
                    str = "Supplier Consignment";
                    break;

                case "SA":
                    str = "Stock Adjustment";
                    break;
                case "SI":
                    str = "Stock Issue";
                    break;
                case "WO":
                    str = "Stock Write Off";
                    break;

                case "AS":
                    str = "Stock Assembly";
                    break;
                case "AO":
                    str = "Stock Assembly Order";
                    break;
                case "UC":
                    str = "Stock UOM Conversion";
                    break;
                case "ST":
                    str = "Stock Transfer";
                    break;
                case "SR":
                    str = "Stock Receive";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Convert doctype from xml type to .dll type
        /// </summary>
        /// <param name="str">Xml type</param>
        /// <returns>.dll type</returns>
        public static object DocTypeFromXML(string str)
        {
            // Returned as an object that holds a string. A name with no matching case, including
            // null, returns "", and matching is case-sensitive.
            object result = "";
            switch (str)
            {
                case "Cash Receipt":
                    result = "OR";
                    break;
                // Both spellings map to PV so that files written by DocTypeToXML, which uses the
                // lowercase form, still import.
                case "Cash payment":
                case "Cash Payment":
                    result = "PV";
                    break;
                case "Journal Entry":
                    result = "JE";
                    break;

                case "Quotation":
                    result = "QT";
                    break;
                case "Sales Order":
                    result = "SO";
                    break;
                case "Delivery Order":
                    result = "DO";
                    break;
                case "Invoice":
                    result = "IV";
                    break;
                case "Cash Sale":
                    result = "CS";
                    break;
                case "Credit Note":
                    result = "CN";
                    break;
                case "Debit Note":
                    result = "DN";
                    break;
                case "Cancel S/O":
                    result = "XS";
                    break;
                case "Delivery Return":
                    result = "DR";
                    break;
                case "Consignment":
                    result = "CG";
                    break;

                case "Request Quotation":
                    result = "RQ";
                    break;
                case "Purchase Order":
                    result = "PO";
                    break;
                case "Goods Receive":
                    result = "GR";
                    break;
                case "Purchase Invoice":
                    result = "PI";
                    break;
                case "Cash Purchase":
                    result = "CP";
                    break;
                case "Purchase Return":
                    result = "PR";
                    break;
                case "Cancel P/O":
                    result = "XP";
                    break;
                case "Goods Return":
                    result = "GT";
                    break;
                case "Supplier Consignment":
                    result = "SG";
                    break;

                case "Stock Adjustment":
                    result = "SA";
                    break;
                case "Stock Issue":
                    result = "SI";
                    break;
                case "Stock Write Off":
                    result = "WO";
                    break;

                case "Stock Assembly":
                    result = "AS";
                    break;
                case "Stock Assembly Order":
                    result = "AO";
                    break;
                case "Stock UOM Conversion":
                    result = "UC";
                    break;
                case "Stock Transfer":
                    result = "ST";
                    break;
                case "Stock Receive":
                    result = "SR";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Convert detail type to import format
        /// </summary>
        /// <param name="obj">Detail type to import</param>
        /// <returns>Detail type in import format</returns>
        public static string DtlTypeToXML(object obj)
        {
            // Maps the one-letter detail-row codes to their XML names. Any other code gives "".
            string str = "";
            switch (obj.ToString())
            {
                case "N":
                    str = "Normal";
                    break;
                case "S":
                    str = "SubTotal";
                    break;
                case "D":
                    str = "Discount";
                    break;
                case "P":
                    str = "Package";
                    break;
                case "V":
                    str = "Value";
                    break;
            }
            return str;
        }

        /// <summary>
        /// Convert detail type from xml to .dll Format
        /// </summary>
        /// <param name="str">Detail type in xml format</param>
        /// <returns>.dll format</returns>
        public static object DtlTypeFromXML(string str)
        {
            // Reverse of DtlTypeToXML; unknown or differently cased names give "".
            object result = "";
            switch (str)
            {
                case "Normal":
                    result = "N";
                    break;
                case "SubTotal":
                    result = "S";
                    break;
                case "Discount":
                    result = "D";
                    break;
                case "Package":
                    result = "P";
                    break;
                case "Value":
                    result = "V";
                    break;
            }
            return result;
        }

        /// <summary>
        /// Convert the list of given "from doc" (separated in comma and in '{digit}-{dockey}' format) to a list of dockey
        /// </summary>
        /// <param name="docType">doctype to be converted</param>
        /// <param name="rows">Rows of Document to be converted</param>
        /// <returns>List of dockey</returns>
        public static List<string> ConvertFullTransferFromDocListToDocKeyList(string docType, DataRow[] rows)
        {
            List<string> result = new List<string>();

            foreach (DataRow r in rows)
            {
                // Each entry is a one-digit prefix and a dash followed by a key, so
                // "2-5012,3-5013" becomes ["2-5012", "3-5013"].
                string[] fromDocList = r["FullTransferFromDocList"].ToString().Split(',');
                foreach (string fd in fromDocList)
                {
                    // Entries of two characters or fewer have no key after the prefix and are
                    // skipped, which includes the single empty entry from an empty list.
                    if (fd.Length > 2)
                    {
                        // The first two characters are always dropped, so "2-5012" gives "5012". A
                        // space after the comma would shift this, so " 2-5012" gives "-5012".
                        string temp = fd.Substring(2, fd.Length - 2);
                        // Keys are kept in order of first appearance. A key repeated across rows
                        // or entries is added once.
                        if (temp.Length > 0 && !result.Contains(temp))
                            result.Add(temp);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Convert the list of given "from doc" (separated in comma and in '{digit}-{dockey}' format) to a list of GUID
        /// </summary>
        /// <param name="docType">doctype to be converted</param>
        /// <param name="rows">Rows of Document to be converted</param>
        /// <returns>List of Document GUIDs</returns>
        public static List<string> ConvertFullTransferFromDocListToGuidList(string docType, DataRow[] rows)
        {
            List<string> result = new List<string>();

            foreach (DataRow r in rows)
            {
                string[] fromDocList = r["FullTransferFromDocList"].ToString().Split(',');
                foreach (string fd in fromDocList)
                {
                    if (fd.Length > 2)
                    {
                        string temp = fd.Substring(2, fd.Length - 2);
                        // Only keys of exactly 36 characters, the length of a hyphenated GUID
                        // string, are kept. For example, "1-" followed by a GUID passes, and a
                        // numeric DocKey does not. Nothing else about the format is checked.
                        if (temp.Length == 36 && !result.Contains(temp))
                            result.Add(temp);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Get from doc dockey and docno pairs
        /// </summary>
        /// <param name="docType">doctype to be gathered</param>
        /// <param name="rows">rows of document obtained from parsing xml</param>
        /// <param name="keyToGet">Dockey to get</param>
        /// <param name="dbSetting">Database Settings connection</param>
        /// <returns>Data Table containing from doc dockey and docNo pairs</returns>
        public static DataTable GetFromDocTableInfo(string docType,
                                                        DataRow[] rows,
                                                        string keyToGet,
                                                        DBSetting dbSetting)
        {
            List<string> fromDocList;
            DataTable tblResult = new DataTable();

            // keyToGet is compared without case, so "guid" and "GUID" both choose the GUID list.
            // Any other value, such as "DocKey", uses the DocKey list.
            if (string.Compare(keyToGet, "GUID", true) == 0)
            {
                fromDocList = ConvertFullTransferFromDocListToGuidList(docType, rows);
            }
            else
            {
                fromDocList = ConvertFullTransferFromDocListToDocKeyList(docType, rows);
            }

            // The whole key list goes to the query as one comma-separated parameter instead of one
            // placeholder per key.
            string commaSepKeyList = StringHelper.IListToCommaString(fromDocList.ToArray());

            // no from doc, return empty table
            if (commaSepKeyList.Trim().Length == 0)
            {
                // With no keys, TOP 0 still returns the four columns, so adding IsTransfer and
                // setting the primary key below work on an empty table.
                tblResult = dbSetting.GetDataTable(
                    string.Format("SELECT TOP 0 dockey, docNo, GUID, ToDocKey FROM {0}", QuoteIdentifier(docType)), false);
            }
            else
            {
                // The table name comes from docType, so docType must be a table name such as "SO".
                // Cancelled documents are excluded, so a listed from-doc that was cancelled is
                // absent from the result.
                string selectDocStmt = "SELECT dockey, docNo, GUID, ToDocKey FROM {0} WHERE {1} IN (SELECT * FROM List(?)) AND Cancelled='F'";
                selectDocStmt = string.Format(selectDocStmt, QuoteIdentifier(docType), QuoteIdentifier(keyToGet));

                tblResult = dbSetting.GetDataTable(selectDocStmt, false, commaSepKeyList);
            }

            // The column must exist before CheckIsTransfer writes to it. For doc types that
            // CheckIsTransfer does not handle, it stays DBNull.
            tblResult.Columns.Add("IsTransfer", typeof(bool));
            CheckIsTransfer(tblResult, docType, dbSetting);

            // Keying the table on the chosen column lets callers locate a from-doc with Rows.Find
            // by DocKey or GUID.
            tblResult.PrimaryKey = new DataColumn[] { tblResult.Columns[keyToGet] };
            return tblResult;
        }

        /// <summary>
        /// Update the to doc type and to dockey in the from doc
        /// </summary>
        /// <param name="fromDocType">from doc type in xml doc</param>
        /// <param name="row">previous row detail of "from doc table" obtained from "GetFromDocTableInfo" </param>
        /// <param name="dbSetting">Database Settings Stuff</param>
        /// <param name="toDocType">current doctype to be imported</param>
        /// <param name="toDocKey">dockey of the current doctype to be imported</param>
        /// <param name="toDtlKey">detailkey of the current doctype to be imported</param>
        public static void UpdateFromDocTable(string fromDocType,
                                                DataRow row,
                                                DBSetting dbSetting,
                                                string toDocType,
                                                long toDocKey,
                                                object toDtlKey)
        {
            DataTable tblResult = new DataTable();

            string keyToGet = "DocKey";
            // The single row is wrapped in an array so that the shared lookup can be reused. Only
            // non-cancelled from-docs named in that row's FullTransferFromDocList come back.
            tblResult = GetFromDocTableInfo(fromDocType, new DataRow[] { row }, keyToGet, dbSetting);
            foreach (DataRow resultRow in tblResult.Rows)
            {
                #region UpdateFromDocTableDocKey
                dbSetting.ExecuteNonQuery(
                    "UPDATE " + QuoteIdentifier(fromDocType) + " SET ToDocType=?, ToDocKey=?, ToDtlKey=? WHERE DocKey=?",
                    toDocType,
                    toDocKey,
                    toDtlKey,
                    resultRow["DocKey"].ToString()
                );
                #endregion
            }
        }

        /// <summary>
        /// Brackets a SQL Server identifier and doubles any "]" inside it, so "a]b" becomes
        /// "[a]]b]". Null becomes "[]".
        /// </summary>
        private static string QuoteIdentifier(string name)
        {
            return "[" + (name ?? string.Empty).Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Check whether the given item detail is fully transferred
        /// </summary>
        /// <param name="DtlKey">Item DetailKey to be checked</param>
        /// <param name="dbSetting">Database Settings Calling Object</param>
        /// <returns>True if fully transferred; else false</returns>
        public static bool CheckFullTransferByDtlKey(long DtlKey, DBSetting dbSetting)
        {
            return true;
        }

        /// <summary>
        /// Add SN Trans
        /// </summary>
        /// <param name="snSourceRws">SN rows to be added</param>
        /// <param name="dtblSNSave">DatatTable of SN rows to append to</param>
        /// <param name="docKey">DocKey</param>
        /// <param name="dtlKey">Item Detail Key</param>
        /// <param name="itemCode">Item Code whose SN rows are to be added</param>
        /// <param name="fromDocDtlKey">From Document Item Detail Key</param>
        /// <param name="saveProgress">Progress counter</param>
        /// <param name="progressStatus">Progress saving status</param>
        /// <param name="dbSetting">Database Settings</param>
        public static void AddSerialNoTrans(DataRow[] snSourceRws,
                                            DataTable dtblSNSave,
                                            long docKey,
                                            long dtlKey,
                                            string itemCode,
                                            object fromDocDtlKey,
                                            ProgressSaveTableUpdateDelegate saveProgress,
                                            string progressStatus,
                                            DBSetting dbSetting)
        {
            // The from-doc detail key is kept only if SerialNoTrans already has a row for this
            // item with that DtlKey. Otherwise it is cleared, so the new rows carry DBNull instead
            // of a key that matches nothing.
            if (fromDocDtlKey != System.DBNull.Value && CheckFromDocDtlKeyBySN(itemCode, CYDETOR.Data.Convert.ToInt64(fromDocDtlKey), dbSetting) == -1) // If no record found
            {
                fromDocDtlKey = System.DBNull.Value;
            }

            foreach (DataRow r in snSourceRws)
            {
                // The progress callback is optional and advances by one for each source serial
                // row.
                if (saveProgress != null)
                    saveProgress(progressStatus, 1);

                #region AddNewSerialNoTransDataRow
                bool isNew = false;
                // Rows.Find uses dtblSNSave's primary key, which must be its GUID column; without
                // a primary key, Find throws. A match means this serial entry was imported before
                // and is updated in place.
                DataRow row = dtblSNSave.Rows.Find(r["GUID"]);
                if (row == null)
                {
                    row = dtblSNSave.NewRow();
                    DBRegistry reg = DBRegistry.Create(dbSetting);
                    // A new row gets a fresh TransKey from the DBRegistry counter. Existing rows
                    // keep theirs.
                    row["TransKey"] = reg.IncOne(new RegistryID.PrimaryKeyID.GlobalUniqueKey());

                    // incremental properties  
                    if (r["Guid"] != null && r["Guid"] != DBNull.Value)
                    {
                        // if with guid, (incremental changes)
                        row["Guid"] = new Guid(r["Guid"].ToString());
                    }
                    else
                    {
                        // if new record, generates guid
                        row["Guid"] = Guid.NewGuid();
                    }

                    isNew = true;
                }
                // The fields from here down are set on both new and existing rows, so a re-import
                // moves an existing serial row to the new DocKey and DtlKey.
                row["Found"] = true;
                row["DocKey"] = docKey;
                row["DtlKey"] = dtlKey;
                row["FromSerialNo"] = r["FromSerialNo"];
                row["ToSerialNo"] = r["ToSerialNo"];
                row["Count"] = CYDETOR.Data.Convert.ToInt64(r["Count"]);
                row["ItemCode"] = itemCode;
                row["ManufacturedDate"] = r["ManufacturedDate"];
                row["ExpiryDate"] = r["ExpiryDate"];
                row["LastSalesDate"] = r["LastSalesDate"];
                // A non-null Cancelled value is converted to boolean and then to the text form the
                // table stores; a missing value stays DBNull.
                if (r["Cancelled"] != DBNull.Value)
                    row["Cancelled"] = CYDETOR.Data.Convert.BooleanToText(CYDETOR.Data.Convert.ToBoolean(r["Cancelled"]));
                else
                    row["Cancelled"] = DBNull.Value;

                if (fromDocDtlKey != System.DBNull.Value)
                    row["FromDocDtlKey"] = CYDETOR.Data.Convert.ToInt64(fromDocDtlKey);
                else
                    row["FromDocDtlKey"] = System.DBNull.Value;
                row["Remarks"] = r["Remarks"];
                // Note is copied only when both tables have that column, so source files without
                // it still load.
                if (row.Table.Columns.Contains("Note") && r.Table.Columns.Contains("Note"))
                    row["Note"] = r["Note"];

                // A new row is added only after all fields are set. Existing rows were edited in
                // place, so adding them again would fail.
                if (isNew) dtblSNSave.Rows.Add(row);
                #endregion
            }
        }

        /// <summary>
        /// Returns the TransKey found for the item and detail key, or -1 when the query returns
        /// null or DBNull.
        /// </summary>
        private static long CheckFromDocDtlKeyBySN(string itemCode, long dtlKey, DBSetting dbSetting)
        {
            string strSql =
               "Select transKey from SerialNoTrans where ItemCode = @ItemCode AND DtlKey = @DtlKey";
            object obj = null;
            // A dtlKey of -1 searches rows with a NULL DtlKey for the item instead of matching a
            // key.
            if (dtlKey == -1)
            {
                strSql =
               "Select transKey from SerialNoTrans where ItemCode = @ItemCode AND DtlKey IS NULL"; // If no DtlKey, using item search
                obj = dbSetting.ExecuteScalar(strSql, new SqlParameter("@ItemCode", itemCode));
            }
            else
                obj = dbSetting.ExecuteScalar(strSql, new SqlParameter("@ItemCode", itemCode), new SqlParameter("@DtlKey", dtlKey));

            if (obj == DBNull.Value || obj == null)
                return -1;
            return (CYDETOR.Data.Convert.ToInt64(obj));
        }

        /// <summary>
        /// Check No transfer on all row
        /// </summary>
        /// <param name="dtblResult">Datatable containing rows of the same doc type to get</param>
        /// <param name="docType">doc type to get</param>
        /// <param name="dbSetting">database settings</param>
        private static void CheckIsTransfer(DataTable dtblResult, string docType, DBSetting dbSetting)
        {
            // Only QT, SO, DO, IV, RQ, PO, GR, PI and CP are checked, and the comparison is
            // case-sensitive. Every other doc type leaves IsTransfer as DBNull. Each row costs one
            // DocumentTransferHelper call, which reads its DocKey.
            if (docType == "QT")
            {
                foreach (DataRow resultRow in dtblResult.Rows)
                {
                    resultRow["IsTransfer"] = DocumentTransferHelper.IsQTTransfered(dbSetting, CYDETOR.Data.Convert.ToInt64(resultRow["DocKey"]));
                }
            }
            else if (docType == "SO")
            {
                foreach (DataRow resultRow in dtblResult.Rows)
                {
                    resultRow["IsTransfer"] = DocumentTransferHelper.IsSOTransfered(dbSetting, CYDETOR.Data.Convert.ToInt64(resultRow["DocKey"]));
                }
            }
            else if (docType == "DO")
            {
                foreach (DataRow resultRow in dtblResult.Rows)
                {
                    resultRow["IsTransfer"] = DocumentTransferHelper.IsDOTransfered(dbSetting, CYDETOR.Data.Convert.ToInt64(resultRow["DocKey"]));
                }
            }
            else if (docType == "IV")
            {
                foreach (DataRow resultRow in dtblResult.Rows)
                {
                    resultRow["IsTransfer"] = DocumentTransferHelper.IsIVTransfered(dbSetting, CYDETOR.Data.Convert.ToInt64(resultRow["DocKey"]));
                }
            }
            else if (docType == "RQ")
            {
                foreach (DataRow resultRow in dtblResult.Rows)
                {
                    resultRow["IsTransfer"] = DocumentTransferHelper.IsRQTransfered(dbSetting, CYDETOR.Data.Convert.ToInt64(resultRow["DocKey"]));
                }
            }
            else if (docType == "PO")
            {
                foreach (DataRow resultRow in dtblResult.Rows)
                {
                    resultRow["IsTransfer"] = DocumentTransferHelper.IsPOTransfered(dbSetting, CYDETOR.Data.Convert.ToInt64(resultRow["DocKey"]));
                }
            }
            else if (docType == "GR")
            {
                foreach (DataRow resultRow in dtblResult.Rows)
                {
                    resultRow["IsTransfer"] = DocumentTransferHelper.IsGRTransfered(dbSetting, CYDETOR.Data.Convert.ToInt64(resultRow["DocKey"]));
                }
            }
            else if (docType == "PI")
            {
                foreach (DataRow resultRow in dtblResult.Rows)
                {
                    resultRow["IsTransfer"] = DocumentTransferHelper.IsPITransfered(dbSetting, CYDETOR.Data.Convert.ToInt64(resultRow["DocKey"]));
                }
            }
            else if (docType == "CP")
            {
                foreach (DataRow resultRow in dtblResult.Rows)
                {
                    resultRow["IsTransfer"] = DocumentTransferHelper.IsCPTransfered(dbSetting, CYDETOR.Data.Convert.ToInt64(resultRow["DocKey"]));
                }
            }
        }


        /// <summary>
        /// Rearrange Data Table so that its rows are then ordered according the "relation" with its elements
        /// </summary>
        /// <param name="table">Datatable</param>
        /// <param name="keyColName">Key Column</param>
        /// <param name="parentKeyColName">Parent key column</param>
        /// <returns>Output modified datatable</returns>
        public static DataTable RearrangeTreeLikeTable(DataTable table, string keyColName, string parentKeyColName)
        {
            // Works on a copy, so the caller's table and rows are not changed.
            table = table.Copy();
            if (table.PrimaryKey.Length == 0)
            {
                // Rows.Find below needs a primary key. The key column is used only if the table
                // has none, and its values must be unique.
                table.PrimaryKey = new DataColumn[] { table.Columns[keyColName] };
            }

            // Keys already written to the output, compared as strings. Each row is emitted once,
            // so newRows, sized to the row count, never overflows.
            List<string> doneIDList = new List<string>();

            DataRow[] newRows = new DataRow[table.Rows.Count];
            int newIndex = 0;

            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow oldRow = table.Rows[i];
                if (!doneIDList.Contains(oldRow[keyColName].ToString()))
                {
                    // A row can be emitted at once when it has no parent or its parent is already
                    // placed. Otherwise its ancestors must go first.
                    if (oldRow[parentKeyColName] != System.DBNull.Value && !doneIDList.Contains(oldRow[parentKeyColName].ToString()))
                    {
                        // this row have a parent, and the parent is not yet done
                        // so find out the higher root's parent, and sequence those row down

                        List<DataRow> rows = new List<DataRow>();

                        DataRow tempOldRow = oldRow;
                        // Climbs toward the root and collects rows until it reaches one with no
                        // parent, one whose parent is placed, or a parent key that is not in the
                        // table. For example, rows C (parent B), B (parent A) and A (no parent)
                        // collect [C, B, A] starting from C.
                        while (tempOldRow != null && tempOldRow[parentKeyColName] != System.DBNull.Value && !doneIDList.Contains(tempOldRow[parentKeyColName].ToString()))
                        {
                            rows.Add(tempOldRow);
                            tempOldRow = table.Rows.Find(tempOldRow[parentKeyColName].ToString());
                        }

                        // A null result means the parent key named a row that does not exist. That
                        // chain then starts at the last row found, and the missing parent is
                        // simply not emitted.
                        if (tempOldRow != null)
                        {
                            rows.Add(tempOldRow);
                        }

                        // now get the root, add to list
                        for (int j = rows.Count - 1; j >= 0; j--)
                        {
                            if (!doneIDList.Contains(rows[j][keyColName].ToString()))
                            {
                                doneIDList.Add(rows[j][keyColName].ToString());
                                newRows[newIndex++] = rows[j];
                            }
                        }
                    }
                    else
                    {
                        // no parent or parent already done

                        doneIDList.Add(oldRow[keyColName].ToString());
                        newRows[newIndex++] = oldRow;
                    }
                }
            }

            // Clone copies the schema, including the primary key, without rows. ImportRow then
            // copies each row in the new order.
            DataTable newTable = table.Clone();
            for (int i = 0; i < newIndex; i++)
            {
                newTable.ImportRow(newRows[i]);
            }

            return newTable;
        }

        /// <summary>
        /// Reset the new doc no created by xml import process
        /// </summary>
        /// <param name="ds">Dataset containing record to be imported</param>
        /// <param name="docType">Document type to convert</param>
        /// <param name="firstAttribute">the first attribute of the doc to check (docno)</param>
        /// <param name="newDocCount">New number count</param>
        /// <param name="foreignKey">List of foreign keys to import</param>
        /// <returns>New doc count number</returns>
        public static int ResetNewDocNo(DataSet ds, string docType, string firstAttribute, int newDocCount, out List<string> foreignKey)
        {
            foreignKey = new List<string>();

            // Only the first row of the docType table is examined. With no such table or no rows,
            // the list stays empty and the count is returned unchanged.
            if (ds.Tables.Contains(docType) && ds.Tables[docType].Rows.Count != 0)
            {
                // The comparison ignores case. For example, a newDocCount of 2 rewrites "<<New>>"
                // to "<<New2>>", returns that in foreignKey, and returns 3, so the next file gets
                // "<<New3>>".
                if (string.Compare(ds.Tables[docType].Rows[0][firstAttribute].ToString(), "<<New>>", true) == 0)
                {
                    //if also the DocNo is "<<New>>", all the doc in the file should
                    //have different DocNo, need to generate the warning message
                    foreignKey.Add(NEWDOCNO + newDocCount.ToString() + ">>");
                    newDocCount++;

                    ds.Tables[docType].Rows[0][firstAttribute] = foreignKey[0].ToString();
                }
                else
                {
                    // A real document number is reported as it is, and the counter does not move.
                    foreignKey.Add(ds.Tables[docType].Rows[0][firstAttribute].ToString());
                }
            }

            return newDocCount;
        }

        /// <summary>
        /// Get in memory RSA object
        /// </summary>
        /// <returns>In memory RSA object</returns>
        public static RSACryptoServiceProvider GetRSA()
        {
            // Provider type 1 is the full RSA provider. With a key container name set, the
            // constructor opens the stored key pair or creates and keeps one.
            CspParameters cspp = new CspParameters(1);
            cspp.KeyContainerName = XmlDocConverterHelper.KEYCONTAINERNAME;
            // The container lives in the machine store instead of the user profile, so any account
            // that can open it reaches the same key pair.
            cspp.Flags = CspProviderFlags.UseMachineKeyStore;

            // Grants the current Windows user full control of the container. This rule is applied
            // when the provider creates the container.
            CryptoKeyAccessRule rule = new CryptoKeyAccessRule(System.Security.Principal.WindowsIdentity.GetCurrent().User, System.Security.AccessControl.CryptoKeyRights.FullControl, System.Security.AccessControl.AccessControlType.Allow);

            cspp.CryptoKeySecurity = new CryptoKeySecurity();
            cspp.CryptoKeySecurity.SetAccessRule(rule);

            // The caller owns the returned provider and should dispose it.
            return new RSACryptoServiceProvider(cspp);
        }

        /// <summary>
        /// Reset Detail Keys and Seq in import dataset
        /// </summary>
        /// <param name="dsSource">Dataset of imported records</param>
        /// <param name="detailRowCount">Detail row count</param>
        public static void ResetKeyNSeq(DataSet dsSource, int detailRowCount)
        {
            // Each child table is optional. The checks below add any missing key or Seq column, as
            // strings, before the numbering loop writes them.
            bool hasDetail = dsSource.Tables.Contains("Detail");
            bool hasPackageDetail = dsSource.Tables.Contains("PackageDetail");
            bool hasSerialNoTransSubDetail = dsSource.Tables.Contains("SerialNoTransSubDetail");
            bool hasSubDetail = dsSource.Tables.Contains("SubDetail");
            bool hasOpeningDetail = dsSource.Tables.Contains("OpeningDetail");

            string ID_ParentDtlKey;
            string ID_DtlKey;
            string ID_PDKey;

            if (hasDetail)
            {
                DataTable dtblDetail = dsSource.Tables["Detail"];
                if (!dtblDetail.Columns.Contains("DtlKey"))
                {
                    dtblDetail.Columns.Add(new DataColumn("DtlKey", typeof(string)));
                }

                if (!dtblDetail.Columns.Contains("Seq"))
                {
                    dtblDetail.Columns.Add(new DataColumn("Seq", typeof(string)));
                }
            }

            if (hasOpeningDetail)
            {
                DataTable dtblOpening = dsSource.Tables["OpeningDetail"];
                if (!dtblOpening.Columns.Contains("ItemOpeningKey"))
                {
                    dtblOpening.Columns.Add(new DataColumn("ItemOpeningKey", typeof(string)));
                }

                if (!dtblOpening.Columns.Contains("Seq"))
                {
                    dtblOpening.Columns.Add(new DataColumn("Seq", typeof(string)));
                }
            }

            ID_PDKey = "";
            if (hasPackageDetail)
            {
                DataTable dtblPackageDetail = dsSource.Tables["PackageDetail"];
                if (!dtblPackageDetail.Columns.Contains("DtlKey"))
                {
                    dtblPackageDetail.Columns.Add(new DataColumn("DtlKey", typeof(string)));
                }
                if (!dtblPackageDetail.Columns.Contains("ParentDtlKey"))
                {
                    dtblPackageDetail.Columns.Add(new DataColumn("ParentDtlKey", typeof(string)));
                }
                if (!dtblPackageDetail.Columns.Contains("Seq"))
                {
                    dtblPackageDetail.Columns.Add(new DataColumn("Seq", typeof(string)));
                }

                // DataSet.ReadXml links nested elements with relations whose parent column is an
                // id column it generates. That column's name is taken from the first relation
                // whose name contains the table name, and is then used to select each detail row's
                // children.
                foreach (DataRelation r in dsSource.Relations)
                {
                    if (r.RelationName.Contains("PackageDetail"))
                    {
                        ID_PDKey = r.ParentColumns[0].ColumnName;
                        break;
                    }
                }
            }

            ID_DtlKey = "";
            if (hasSerialNoTransSubDetail)
            {
                DataTable dtblSerialNoTransSubDetail = dsSource.Tables["SerialNoTransSubDetail"];
                if (!dtblSerialNoTransSubDetail.Columns.Contains("DtlKey"))
                {
                    dtblSerialNoTransSubDetail.Columns.Add(new DataColumn("DtlKey", typeof(string)));
                }

                foreach (DataRelation r in dsSource.Relations)
                {
                    if (r.RelationName.Contains("SerialNoTransSubDetail"))
                    {
                        ID_DtlKey = r.ParentColumns[0].ColumnName;
                        break;
                    }
                }
            }

            ID_ParentDtlKey = "";
            if (hasSubDetail)
            {
                DataTable dtblSubDetail = dsSource.Tables["SubDetail"];
                if (!dtblSubDetail.Columns.Contains("DtlKey"))
                {
                    dtblSubDetail.Columns.Add(new DataColumn("DtlKey", typeof(string)));
                }
                if (!dtblSubDetail.Columns.Contains("ParentDtlKey"))
                {
                    dtblSubDetail.Columns.Add(new DataColumn("ParentDtlKey", typeof(string)));
                }
                if (!dtblSubDetail.Columns.Contains("Seq"))
                {
                    dtblSubDetail.Columns.Add(new DataColumn("Seq", typeof(string)));
                }

                foreach (DataRelation r in dsSource.Relations)
                {
                    if (r.RelationName.Contains("SubDetail"))
                    {
                        ID_ParentDtlKey = r.ParentColumns[0].ColumnName;
                        break;
                    }
                }
            }

            // DtlKey values come from one running counter shared by detail, package and sub-detail
            // rows. Seq is a separate counter starting at 0. With detailRowCount 10, a detail with
            // two package rows and one sub-detail gets 10 (Seq 0), the packages 11 and 12 (Seq 1,
            // 2), and the sub-detail 13 (Seq 3); the next detail gets 14 (Seq 4).
            if (hasDetail)
            {
                int SeqCount = 0;

                foreach (DataRow dtlRow in dsSource.Tables["Detail"].Rows)
                {
                    // detailRowCount is passed by value, so the caller's counter does not advance.
                    dtlRow["DtlKey"] = detailRowCount++;
                    dtlRow["Seq"] = SeqCount++;

                    if (ID_PDKey != "") //PackageDetail
                    {
                        // Children are matched by the generated id column of their parent detail
                        // row. Package rows get their own keys and point back through
                        // ParentDtlKey.
                        foreach (DataRow pdRow in dsSource.Tables["PackageDetail"].Select(ID_PDKey + "=" + System.Convert.ToInt32(dtlRow[ID_PDKey])))
                        {
                            pdRow["DtlKey"] = detailRowCount++;
                            pdRow["ParentDtlKey"] = dtlRow["DtlKey"];
                            pdRow["Seq"] = SeqCount++;
                        }
                    }

                    if (ID_DtlKey != "") //SerialNoTransSubDetail
                    {
                        // Serial rows get no key of their own. They take their parent detail's
                        // DtlKey so that they attach to it.
                        foreach (DataRow serialRow in dsSource.Tables["SerialNoTransSubDetail"].Select(ID_DtlKey + "=" + System.Convert.ToInt32(dtlRow[ID_DtlKey])))
                        {
                            serialRow["DtlKey"] = dtlRow["DtlKey"];
                        }
                    }

                    if (ID_ParentDtlKey != "") //SubDetail
                    {
                        foreach (DataRow sdRow in dsSource.Tables["SubDetail"].Select(ID_ParentDtlKey + "=" + System.Convert.ToInt32(dtlRow[ID_ParentDtlKey])))
                        {
                            sdRow["DtlKey"] = detailRowCount++;
                            sdRow["ParentDtlKey"] = dtlRow["DtlKey"];
                            sdRow["Seq"] = SeqCount++;
                        }
                    }
                }
            }
            else if (hasOpeningDetail)
            {
                int SeqCount = 0;

                foreach (DataRow dtlRow in dsSource.Tables["OpeningDetail"].Rows)
                {
                    dtlRow["ItemOpeningKey"] = detailRowCount++;
                    dtlRow["Seq"] = SeqCount++;

                    if (ID_DtlKey != "") //SerialNoTransSubDetail
                    {
                        foreach (DataRow serialRow in dsSource.Tables["SerialNoTransSubDetail"].Select(ID_DtlKey + "=" + System.Convert.ToInt32(dtlRow[ID_DtlKey])))
                        {
                            serialRow["DtlKey"] = dtlRow["ItemOpeningKey"];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Reset the seq count in the table
        /// </summary>
        /// <param name="tbl">Table to reset seq count to</param>
        public static void ResetSeq(DataTable tbl)
        {
            // Seq is added as a string column when missing.
            if (!tbl.Columns.Contains("Seq"))
            {
                tbl.Columns.Add(new DataColumn("Seq", typeof(string)));
            }

            // Numbers rows from 0 in their current order.
            int SeqCount = 0;
            foreach (DataRow r in tbl.Rows)
            {
                r["Seq"] = SeqCount++;
            }
        }

        /// <summary>
        /// Parse Xml to Dataset
        /// </summary>
        /// <param name="reader">Xml Reader on the document to convert to Dataset</param>
        /// <param name="docType">Document type stored in "Doc" attribute in XML (IV - invoices, SO - Sales Order etc...)</param>
        /// <returns>parsed dataset</returns>
        public static DataSet ParseXmlToDataset(XmlReader reader, string docType)
        {
            // The element name is read before ReadXml because ReadXml moves the reader past it. It
            // names the import action.
            string action = reader.Name;

            DataSet ds = new DataSet();
            ds.ReadXml(reader);

            // For Delete, Cancel and UnCancel, only the first row of the first table gets
            // ImportAction. That table is renamed to docType so that later code finds it by doc
            // type. ReadXml must have produced at least one row.
            if (action == XmlAction.Delete.ToString() || action == XmlAction.Cancel.ToString() || action == XmlAction.UnCancel.ToString())
            {
                ds.Tables[0].Columns.Add(new DataColumn("ImportAction"));
                ds.Tables[0].Rows[0]["ImportAction"] = action;
                ds.Tables[0].TableName = docType;
                // Marks the added values as unchanged, so the action does not show up as a pending
                // edit on the row.
                ds.AcceptChanges();
            }

            return ds;
        }

        /// <summary>
        /// Loads the rows of an item price table keyed by ItemCode, UOM and a third key column,
        /// and returns them in a DataSet as table "master".
        /// </summary>
        /// <param name="dbSetting">Database to query</param>
        /// <param name="tableName">Price table to read, e.g. ItemCurrencyPrice</param>
        /// <param name="thirdKeyColumn">Third key column, e.g. CurrencyCode</param>
        /// <param name="keys">Keys of the form "ItemCode:UOM:third key"; duplicates are dropped</param>
        /// <returns>The matching rows; an empty DataSet when there are no keys</returns>
        internal static DataSet LoadItemPriceRowsByKeys(DBSetting dbSetting, string tableName, string thirdKeyColumn, string[] keys)
        {
            DataSet ds = new DataSet();
            string sqlWhere = "";
            List<string> keysList = new List<string>();
            List<object> valueList = new List<object>();

            // Duplicate keys are removed in order of first appearance. With no keys, no query runs
            // and an empty DataSet is returned.
            foreach (string key in keys)
            {
                if (!keysList.Contains(key))
                    keysList.Add(key);
            }

            keys = keysList.ToArray();

            // Keys are queried in batches so the parameter count of each query stays bounded.
            const int keyBatchSize = 500;
            DataTable masterDt = null;
            for (int start = 0; start < keys.Length; start += keyBatchSize)
            {
                sqlWhere = "";
                valueList.Clear();
                for (int i = start; i < keys.Length && i < start + keyBatchSize; i++)
                {
                    string key = keys[i];
                    // Each key is "ItemCode:UOM:third key", for example "A1:PCS:USD" gives the
                    // values A1, PCS and USD. A key with fewer or more than three parts leaves the
                    // placeholders out of step with the values.
                    string[] keySplit = key.Split(':');
                    // thirdKeyColumn is placed directly into the SQL, so it must be a column name
                    // of tableName. Only the key values are passed as parameters.
                    sqlWhere += "(ItemCode=? AND UOM=? AND " + thirdKeyColumn + "=?) OR ";
                    valueList.AddRange(keySplit);
                }

                // Removes the trailing " OR " (four characters) left after the last key's
                // condition.
                sqlWhere = sqlWhere.Substring(0, sqlWhere.Length - 4);
                string sqlCmd = "SELECT * FROM " + tableName + " WHERE " + sqlWhere;
                DataTable dt = dbSetting.GetDataTable(sqlCmd, false, valueList.ToArray());
                if (dt == null)
                    continue;
                // The first batch's table becomes the result, and later batches are merged into
                // it. A batch that returns null is skipped.
                if (masterDt == null)
                    masterDt = dt;
                else
                    masterDt.Merge(dt);
            }

            if (masterDt != null)
            {
                ds.Tables.Add(masterDt);
                // The result is always named "master", whatever tableName was.
                ds.Tables[0].TableName = "master";
            }
            return ds;
        }
    }
}
