/*
 * Closes the receivable and payable ledgers at a year-end date, inside one database transaction.
 * QueryDocuments loads every refund, payment, credit note, contra, invoice and debit note dated
 * before the end date into one table keyed by type code and DocKey. Each row is marked for
 * deletion, marked to keep, or left undecided, and QueryDocuments also indexes all knock-off rows
 * into the static dictionaries. CheckDocuments then walks each undecided document's knock-off
 * links through FindDocuments and settles the whole connected group with CanDelete. Finally
 * OldUpdateDocuments deletes or re-saves documents one by one through their data-access classes,
 * or UpdateDocuments deletes them in bulk by SQL and rebuilds opening-balance rows. The
 * transaction commits only after that.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using System.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.ARAP.ARInvoice;
using CYDETOR.TelroNex.ARAP.APInvoice;
using CYDETOR.TelroNex.ARAP.ARCN;
using CYDETOR.TelroNex.ARAP.APCN;
using CYDETOR.TelroNex.ARAP.ARDN;
using CYDETOR.TelroNex.ARAP.APDN;
using CYDETOR.TelroNex.ARAP.ARRefund;
using CYDETOR.TelroNex.ARAP.APRefund;
using CYDETOR.TelroNex.ARAP.ARPayment;
using CYDETOR.TelroNex.ARAP.APPayment;
using CYDETOR.TelroNex.ARAP.Contra;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.ARAP
{
    // UpdateYearEndClosingCurrentProgressEventHandler (total, current, message) and PostOBTransEventHandler
    // are declared once, in ARAPInterface.cs.

    public sealed class YearEnd
    {
        /// <summary>
        /// Knock-off rows for each document family, with columns KnockOffDocType, KnockOffDocKey,
        /// DocKey and GainLossDate in that order, sorted by DocKey. Code below reads the first
        /// three by index, so the order matters. QueryDocuments fills them and CheckDocuments sets
        /// them back to null once every group has been decided.
        /// </summary>
        static DataTable myARRefundKnockOff;
        static DataTable myAPRefundKnockOff;
        static DataTable myARPaymentKnockOff;
        static DataTable myAPPaymentKnockOff;
        static DataTable myARCNKnockOff;
        static DataTable myAPCNKnockOff;
        static DataTable myARContraKnockOff;
        static DataTable myAPContraKnockOff;

        /// <summary>
        /// Each family has two indexes over the same knock-off rows. The FilterKnockOff dictionary
        /// is keyed by KnockOffDocType followed by KnockOffDocKey and holds the rows where that
        /// document is knocked off. The FilterDocKey dictionary is keyed by DocKey and holds the
        /// rows where that document does the knocking off. These are static, so every call in the
        /// process shares them, and QueryDocuments replaces all of them on each run.
        /// </summary>
        static Dictionary<string, DataRow[]> myARRefundFilterKnockOff = new Dictionary<string, DataRow[]>();
        static Dictionary<long, DataRow[]> myARRefundFilterDocKey = new Dictionary<long, DataRow[]>();

        static Dictionary<string, DataRow[]> myAPRefundFilterKnockOff = new Dictionary<string, DataRow[]>();
        static Dictionary<long, DataRow[]> myAPRefundFilterDocKey = new Dictionary<long, DataRow[]>();

        static Dictionary<string, DataRow[]> myARPaymentFilterKnockOff = new Dictionary<string, DataRow[]>();
        static Dictionary<long, DataRow[]> myARPaymentFilterDocKey = new Dictionary<long, DataRow[]>();

        static Dictionary<string, DataRow[]> myAPPaymentFilterKnockOff = new Dictionary<string, DataRow[]>();
        static Dictionary<long, DataRow[]> myAPPaymentFilterDocKey = new Dictionary<long, DataRow[]>();

        static Dictionary<string, DataRow[]> myARCNFilterKnockOff = new Dictionary<string, DataRow[]>();
        static Dictionary<long, DataRow[]> myARCNFilterDocKey = new Dictionary<long, DataRow[]>();

        static Dictionary<string, DataRow[]> myAPCNFilterKnockOff = new Dictionary<string, DataRow[]>();
        static Dictionary<long, DataRow[]> myAPCNFilterDocKey = new Dictionary<long, DataRow[]>();

        static Dictionary<string, DataRow[]> myARContraFilterKnockOff = new Dictionary<string, DataRow[]>();
        static Dictionary<long, DataRow[]> myARContraFilterDocKey = new Dictionary<long, DataRow[]>();

        static Dictionary<string, DataRow[]> myAPContraFilterKnockOff = new Dictionary<string, DataRow[]>();
        static Dictionary<long, DataRow[]> myAPContraFilterDocKey = new Dictionary<long, DataRow[]>();

        /// <summary>
        /// Entry point: queries, decides, then updates, all through the transaction opened on
        /// dbSetting. The method value picks the per-document path (Old) or the bulk SQL path. The
        /// bulk path also uses smart opening-balance posting when NewWithSmartPostOBTrans is
        /// passed. progress may be null, because every call to it is guarded.
        /// </summary>
        public static void YearEndClosing(DateTime endDate, DBSetting dbSetting, UpdateDocumentMethod method, UpdateYearEndClosingCurrentProgressEventHandler progress)
        {
            // Only dbSetting is checked. A null progress handler is allowed, and endDate and
            // method are used as given.
            if (dbSetting == null)
            {
                throw new ArgumentNullException();
            }
            // The transaction object is passed on as the DBSetting for every query, delete and
            // save below, so all of them run in this one transaction. Commit is reached only if
            // every step returns without throwing.
            using (var my = dbSetting.StartTransaction())
            {
                var documents = QueryDocuments(endDate, my);
                CheckDocuments(documents, endDate, my, progress);
                // Any value other than Old takes the bulk path. Only NewWithSmartPostOBTrans
                // switches on the smart classification in UpdateDocument.
                if (method == UpdateDocumentMethod.Old)
                {
                    OldUpdateDocuments(documents, endDate, my, progress);
                }
                else
                {
                    UpdateDocuments(documents, endDate, my, method == UpdateDocumentMethod.NewWithSmartPostOBTrans, progress);
                }
                // Commit comes last, after the update step has finished with every document type.
                my.Commit();
            }
        }

        /// <summary>
        /// Appends one documents row per source row, tagged with docType. Delete is set to true
        /// when the source is cancelled. It is set to false when something is still outstanding, or
        /// when the tax date falls on or after endDate. Otherwise it stays DBNull, meaning
        /// undecided, and CheckDocuments settles it later.
        /// </summary>
        static void UpdateToDocuments(DataTable documents, DataTable table, string docType, DateTime endDate)
        {
            foreach (DataRow row in table.Rows)
            {
                var docKey = Convert.ToInt64(row["DocKey"]);
                var newRow = documents.NewRow();
                newRow["DocType"] = docType;
                newRow["DocKey"] = docKey;
                newRow["DocDate"] = row["DocDate"];
                // The checks run in order, and the first match wins. A cancelled document is
                // marked for deletion even if it still shows an outstanding amount.
                if (Convert.TextToBoolean(row["Cancelled"]))
                {
                    newRow["Delete"] = true;
                }
                else if (Convert.ToDecimal(row["Outstanding"]) > 0)
                {
                    newRow["Delete"] = false;
                }
                else if (row.Table.Columns.Contains("TaxDate") && Convert.ToDateTime(row["TaxDate"]) >= endDate)
                {
                    newRow["Delete"] = false;
                }
                // Only the payment queries return ReferCNDocKey. For other types the column keeps
                // DBNull, which FindDocuments treats as "no referenced credit note".
                if (table.Columns.Contains("ReferCNDocKey"))
                {
                    newRow["ReferCNDocKey"] = row["ReferCNDocKey"];
                }
                // The caller wraps this in BeginLoadData, so the (DocType, DocKey) primary key is
                // checked when EndLoadData runs, not on each Add.
                documents.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Builds the year-end worklist of every ARAP document dated strictly before endDate, with
        /// its first delete/keep decision. It also loads and indexes all knock-off rows into the
        /// static fields for the later graph walk. The returned table has DocType plus DocKey as
        /// its primary key, and its changes are already accepted.
        /// </summary>
        static DataTable QueryDocuments(DateTime endDate, DBSetting dbSetting)
        {
            var documents = new DataTable();
            documents.Columns.Add("DocType", typeof(string));
            documents.Columns.Add("DocKey", typeof(long));
            documents.Columns.Add("Delete", typeof(bool));
            documents.Columns.Add("ReferCNDocKey", typeof(long));
            documents.Columns.Add("DocDate", typeof(DateTime));
            // The composite key lets CheckDocuments and CanDelete look up any document with
            // Rows.Find on (type code, DocKey). It also rejects a second row for the same pair.
            documents.PrimaryKey = new DataColumn[] { documents.Columns[0], documents.Columns[1] };
            // Loading is done with notifications and constraint checks suspended. EndLoadData
            // below turns them back on and validates the key.
            documents.BeginLoadData();

            // Outstanding is computed in SQL. For refunds it is PaymentAmt minus KnockOffAmt. For
            // payments it also subtracts RefundAmt. For credit notes it is NetTotal less
            // knock-offs and refunds. For invoices and debit notes the stored Outstanding column
            // is read directly.
            var table = dbSetting.GetDataTable("SELECT DocKey, DocDate, Cancelled, PaymentAmt-KnockOffAmt AS Outstanding FROM ARRefund WHERE DocDate<?", false, endDate);
            UpdateToDocuments(documents, table, "RF", endDate);
            table = dbSetting.GetDataTable("SELECT DocKey, DocDate, Cancelled, PaymentAmt-KnockOffAmt AS Outstanding FROM APRefund WHERE DocDate<?", false, endDate);
            UpdateToDocuments(documents, table, "PF", endDate);
            table = dbSetting.GetDataTable("SELECT DocKey, DocDate, Cancelled, PaymentAmt-KnockOffAmt-RefundAmt AS Outstanding, ReferCNDocKey FROM ARPayment WHERE DocDate<?", false, endDate);
            UpdateToDocuments(documents, table, "RP", endDate);
            table = dbSetting.GetDataTable("SELECT DocKey, DocDate, Cancelled, PaymentAmt-KnockOffAmt-RefundAmt AS Outstanding, ReferCNDocKey FROM APPayment WHERE DocDate<?", false, endDate);
            UpdateToDocuments(documents, table, "PP", endDate);
            table = dbSetting.GetDataTable("SELECT DocKey, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, Cancelled, NetTotal-KnockOffAmt-RefundAmt AS Outstanding FROM ARCN WHERE DocDate<?", false, endDate);
            UpdateToDocuments(documents, table, "RC", endDate);
            table = dbSetting.GetDataTable("SELECT DocKey, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, Cancelled, NetTotal-KnockOffAmt-RefundAmt AS Outstanding FROM APCN WHERE DocDate<?", false, endDate);
            UpdateToDocuments(documents, table, "PC", endDate);

            // Contras have no single outstanding amount, so they are handled inline rather than
            // through UpdateToDocuments. A contra counts as settled only when both its AR and its
            // AP knock-off amounts equal its NetTotal.
            table = dbSetting.GetDataTable("SELECT DocKey, DocDate, Cancelled, NetTotal, ARKnockOffAmt, APKnockOffAmt FROM ARAPContra WHERE DocDate<?", false, endDate);
            string docType = "CT";
            foreach (DataRow row in table.Rows)
            {
                long docKey = Convert.ToInt64(row["DocKey"]);
                var netTotal = Convert.ToDecimal(row["NetTotal"]);
                var newRow = documents.NewRow();
                newRow["DocType"] = docType;
                newRow["DocKey"] = docKey;
                newRow["DocDate"] = row["DocDate"];
                if (Convert.TextToBoolean(row["Cancelled"]))
                {
                    newRow["Delete"] = true;
                }
                else if (Convert.ToDecimal(row["ARKnockOffAmt"]) != netTotal || Convert.ToDecimal(row["APKnockOffAmt"]) != netTotal)
                {
                    newRow["Delete"] = false;
                }
                documents.Rows.Add(newRow);
            }

            table = dbSetting.GetDataTable("SELECT DocKey, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, Cancelled, Outstanding FROM ARInvoice WHERE DocDate<?", false, endDate);
            UpdateToDocuments(documents, table, "RI", endDate);
            table = dbSetting.GetDataTable("SELECT DocKey, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, Cancelled, Outstanding FROM APInvoice WHERE DocDate<?", false, endDate);
            UpdateToDocuments(documents, table, "PB", endDate);
            table = dbSetting.GetDataTable("SELECT DocKey, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, Cancelled, Outstanding FROM ARDN WHERE DocDate<?", false, endDate);
            UpdateToDocuments(documents, table, "RD", endDate);
            table = dbSetting.GetDataTable("SELECT DocKey, DocDate, ISNULL(TaxDate, DocDate) AS TaxDate, Cancelled, Outstanding FROM APDN WHERE DocDate<?", false, endDate);
            UpdateToDocuments(documents, table, "PD", endDate);
            
            documents.EndLoadData();

            // AcceptChanges marks all loaded rows as unchanged before CheckDocuments edits their
            // Delete values.
            documents.AcceptChanges();

            // Knock-off rows are loaded for every date, not just before endDate. This lets the
            // graph walk reach documents on or after endDate, which then block deletion. ORDER BY
            // DocKey is required, because AddARAPDocumentInDictionary groups DocKey values by
            // scanning adjacent rows.
            myARRefundKnockOff = dbSetting.GetDataTable("SELECT KnockOffDocType, KnockOffDocKey, DocKey, GainLossDate FROM ARRefundKnockOff ORDER BY DocKey", false);
            myAPRefundKnockOff = dbSetting.GetDataTable("SELECT KnockOffDocType, KnockOffDocKey, DocKey, GainLossDate FROM APRefundKnockOff ORDER BY DocKey", false);
            myARPaymentKnockOff = dbSetting.GetDataTable("SELECT KnockOffDocType, KnockOffDocKey, DocKey, GainLossDate FROM ARPaymentKnockOff ORDER BY DocKey", false);
            myAPPaymentKnockOff = dbSetting.GetDataTable("SELECT KnockOffDocType, KnockOffDocKey, DocKey, GainLossDate FROM APPaymentKnockOff ORDER BY DocKey", false);
            myARCNKnockOff = dbSetting.GetDataTable("SELECT KnockOffDocType, KnockOffDocKey, DocKey, GainLossDate FROM ARCNKnockOff ORDER BY DocKey", false);
            myAPCNKnockOff = dbSetting.GetDataTable("SELECT KnockOffDocType, KnockOffDocKey, DocKey, GainLossDate FROM APCNKnockOff ORDER BY DocKey", false);
            myARContraKnockOff = dbSetting.GetDataTable("SELECT KnockOffDocType, KnockOffDocKey, DocKey, GainLossDate FROM ARContraKnockOff ORDER BY DocKey", false);
            myAPContraKnockOff = dbSetting.GetDataTable("SELECT KnockOffDocType, KnockOffDocKey, DocKey, GainLossDate FROM APContraKnockOff ORDER BY DocKey", false);

            // Fresh dictionaries are created on every run. Dictionary.Add in
            // AddARAPDocumentInDictionary would throw on keys left over from an earlier call.
            myARRefundFilterKnockOff = new Dictionary<string, DataRow[]>();
            myARRefundFilterDocKey = new Dictionary<long, DataRow[]>();
            myAPRefundFilterKnockOff = new Dictionary<string, DataRow[]>();
            myAPRefundFilterDocKey = new Dictionary<long, DataRow[]>();
            myARCNFilterKnockOff = new Dictionary<string, DataRow[]>();
            myARCNFilterDocKey = new Dictionary<long, DataRow[]>();
            myAPCNFilterKnockOff = new Dictionary<string, DataRow[]>();
            myAPCNFilterDocKey = new Dictionary<long, DataRow[]>();
            myARPaymentFilterKnockOff = new Dictionary<string, DataRow[]>();
            myARPaymentFilterDocKey = new Dictionary<long, DataRow[]>();
            myAPPaymentFilterKnockOff = new Dictionary<string, DataRow[]>();
            myAPPaymentFilterDocKey = new Dictionary<long, DataRow[]>();
            myARContraFilterKnockOff = new Dictionary<string, DataRow[]>();
            myARContraFilterDocKey = new Dictionary<long, DataRow[]>();
            myAPContraFilterKnockOff = new Dictionary<string, DataRow[]>();
            myAPContraFilterDocKey = new Dictionary<long, DataRow[]>();

            // Each knock-off table feeds its own pair of indexes. FindDocuments and CanDelete read
            // only these dictionaries, not the tables.
            AddARAPDocumentInDictionary(myARRefundKnockOff, myARRefundFilterDocKey, myARRefundFilterKnockOff);
            AddARAPDocumentInDictionary(myAPRefundKnockOff, myAPRefundFilterDocKey, myAPRefundFilterKnockOff);
            AddARAPDocumentInDictionary(myARPaymentKnockOff, myARPaymentFilterDocKey, myARPaymentFilterKnockOff);
            AddARAPDocumentInDictionary(myAPPaymentKnockOff, myAPPaymentFilterDocKey, myAPPaymentFilterKnockOff);
            AddARAPDocumentInDictionary(myARCNKnockOff, myARCNFilterDocKey, myARCNFilterKnockOff);
            AddARAPDocumentInDictionary(myAPCNKnockOff, myAPCNFilterDocKey, myAPCNFilterKnockOff);
            AddARAPDocumentInDictionary(myARContraKnockOff, myARContraFilterDocKey, myARContraFilterKnockOff);
            AddARAPDocumentInDictionary(myAPContraKnockOff, myAPContraFilterDocKey, myAPContraFilterKnockOff);

            return documents;
        }

        /// <summary>
        /// Builds two groupings of one knock-off table. filterDocKey maps each DocKey (column 2) to
        /// its consecutive run of rows. filterKnockOff maps the type code plus key of each
        /// knocked-off document (columns 0 and 1) to its rows. An empty table leaves both
        /// dictionaries empty.
        /// </summary>
        static void AddARAPDocumentInDictionary(DataTable table, Dictionary<long, DataRow[]> filterDocKey, Dictionary<string, DataRow[]> filterKnockOff)
        {
            int i = 0;
            // Run-length grouping over rows already sorted by DocKey. Example: DocKeys 7, 7, 9
            // give 7 → two rows and 9 → one row, with i moving 0, 2, 3. If the table were not
            // sorted, a DocKey split into two runs would make Add throw.
            while (i < table.Rows.Count)
            {
                long docKey = Convert.ToInt64(table.Rows[i][2]);
                int j = i + 1;
                while (j < table.Rows.Count && Convert.ToInt64(table.Rows[j][2]) == docKey) ++j;
                int count = j - i;
                DataRow[] rows = new DataRow[count];
                for (int k = 0; k < count; ++k)
                {
                    rows[k] = table.Rows[i + k];
                }
                // Add throws ArgumentException on a repeated key, so each DocKey must appear as
                // one run.
                filterDocKey.Add(docKey, rows);
                i += count;
            }

            // Select with an empty filter returns every row, sorted here by type and then key, so
            // equal target documents sit next to each other for the same run-length grouping.
            DataRow[] sortObject = table.Select("", "KnockOffDocType ASC, KnockOffDocKey ASC");
            i = 0;
            while (i < sortObject.Length)
            {
                DataRow row = sortObject[i];
                string knockOffDocType = row[0].ToString();
                long knockOffDocKey = Convert.ToInt64(row[1]);
                int j = i + 1;
                while (j < sortObject.Length && sortObject[j][0].ToString() == knockOffDocType
                    && Convert.ToInt64(sortObject[j][1]) == knockOffDocKey) ++j;
                int count = j - i;
                DataRow[] rows = new DataRow[count];
                for (int k = 0; k < count; ++k)
                {
                    rows[k] = sortObject[i + k];
                }
                // The key joins the type code and the invariant-culture number, for example type
                // RI and key 105 give RI105. FindDocuments builds its lookup keys the same way, so
                // both must keep this format.
                var serialKey = knockOffDocType + knockOffDocKey.ToString(System.Globalization.CultureInfo.InvariantCulture);
                filterKnockOff.Add(serialKey, rows);
                i += count;
            }
        }

        /// <summary>
        /// Resolves every row whose Delete is still DBNull. It collects the row's connected group
        /// of documents through knock-offs and decides the group as one unit. If any member is
        /// already marked keep, or fails CanDelete, the whole group is kept; otherwise the whole
        /// group is deleted. Once it returns, every row has a boolean Delete value.
        /// </summary>
        static void CheckDocuments(DataTable documents, DateTime endDate, DBSetting dbSetting, UpdateYearEndClosingCurrentProgressEventHandler progress)
        {
            documents.BeginLoadData();
            for (int i = 0; i < documents.Rows.Count; i++)
            {
                var row = documents.Rows[i];
                // Rows already decided, either from QueryDocuments or as members of an earlier
                // group, are skipped. Each group is therefore walked once, from its first
                // undecided member.
                if (row["Delete"] == DBNull.Value)
                {
                    DataTable docs = new DataTable();
                    docs.Columns.Add("DocType", typeof(string));
                    docs.Columns.Add("DocKey", typeof(long));
                    // The key on the scratch table lets FindDocuments and AddRowsToList skip
                    // documents already collected, which is what makes the graph walk end.
                    docs.PrimaryKey = new DataColumn[] { docs.Columns["DocType"], docs.Columns["DocKey"] };
                    FindDocuments((string)row["DocType"], (long)row["DocKey"], row["ReferCNDocKey"], docs, dbSetting);
                    // Deletion is assumed until a member proves otherwise. The first blocking
                    // member stops the scan.
                    var isDelete = true;
                    foreach (DataRow doc in docs.Rows)
                    {
                        var docRow = documents.Rows.Find(new object[] { (string)doc["DocType"], (long)doc["DocKey"] });
                        // A member explicitly marked keep blocks the group. Otherwise CanDelete
                        // decides, and it also returns false for a member missing from documents,
                        // such as one dated on or after endDate. Example: an invoice dated before
                        // endDate, paid by a payment dated after it, is kept.
                        if (docRow != null && docRow["Delete"] != DBNull.Value && !(bool)docRow["Delete"])
                        {
                            isDelete = false; break;
                        }
                        else if (!CanDelete(documents, (string)doc["DocType"], (long)doc["DocKey"], endDate, dbSetting))
                        {
                            isDelete = false; break;
                        }
                    }
                    // The verdict is written to every group member found in documents, including
                    // the starting row. This is why no row is left with DBNull. It can also
                    // overwrite a member that was already marked for deletion, if the group is
                    // kept.
                    foreach (DataRow doc in docs.Rows)
                    {
                        var docRow = documents.Rows.Find(new object[] { (string)doc["DocType"], (long)doc["DocKey"] });
                        if (docRow != null)
                        {
                            docRow["Delete"] = isDelete;
                        }
                    }
                }
                // Progress is reported once per documents row, whether or not that row started a
                // walk, with total set to the row count.
                if (progress != null) progress(documents.Rows.Count, i + 1, Localizer.GetString(ARAPStringId.Status_CheckingRecords));
            }
            documents.EndLoadData();
            // AcceptChanges commits the Delete edits as the table's current state before the
            // update step reads them.
            documents.AcceptChanges();

            // The knock-off tables are released here, but the dictionaries still hold their row
            // arrays until the next QueryDocuments replaces them.
            myAPContraKnockOff = null;
            myARContraKnockOff = null;
            myAPCNKnockOff = null;
            myARCNKnockOff = null;
            myAPPaymentKnockOff = null;
            myARPaymentKnockOff = null;
            myAPRefundKnockOff = null;
            myARRefundKnockOff = null;
        }

        /// <summary>
        /// Adds the knocked-off targets of the given knock-off rows, as (KnockOffDocType,
        /// KnockOffDocKey), skipping pairs already listed.
        /// </summary>
        static void AddRowsToList(DataTable list, DataRow[] rows)
        {
            foreach (var item in rows)
            {
                var row = new object[] { item[0].ToString(), Convert.ToInt64(item[1]) };
                if (list.Rows.Find(row) == null)
                {
                    list.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Adds the documents that did the knocking off, using their DocKey from column 2. The
        /// caller supplies docType because these rows store only the target's type.
        /// </summary>
        static void AddRowsToList(DataTable list, DataRow[] rows, string docType)
        {
            foreach (var item in rows)
            {
                var row = new object[] { docType, Convert.ToInt64(item[2]) };
                if (list.Rows.Find(row) == null)
                {
                    list.Rows.Add(row);
                }
            }
        }

        /// <summary>
        /// Breadth-first walk of the knock-off graph from one document. It appends each linked
        /// (type, key) to list, and the loop keeps going until no new rows appear. referCNDocKey
        /// applies only to the starting document, and only when it is a payment.
        /// </summary>
        static void FindDocuments(string docType, long docKey, object referCNDocKey, DataTable list, DBSetting dbSetting)
        {
            // The start document becomes row 0. At i = -1 the loop uses the passed-in docType and
            // docKey, and at i = 0 it visits the same row again as read from the list.
            var row = new object[] { docType, docKey };
            if (list.Rows.Find(row) == null)
            {
                list.Rows.Add(row);
            }
            // list.Rows.Count is read again on each iteration, so rows added during the walk are
            // also expanded. Duplicates are never added, so the loop ends once the group is
            // complete.
            for (int i = -1; i < list.Rows.Count; i++)
            {
                if (i >= 0)
                {
                    docType = list.Rows[i]["DocType"].ToString();
                    docKey = Convert.ToInt64(list.Rows[i]["DocKey"]);
                }
                // Refunds link only forward, to the documents they knocked off.
                if (docType == "RF")
                {
                    if (myARRefundFilterDocKey.ContainsKey(docKey))
                    {
                        AddRowsToList(list, myARRefundFilterDocKey[docKey]);
                    }
                }
                else if (docType == "PF")
                {
                    if (myAPRefundFilterDocKey.ContainsKey(docKey))
                    {
                        AddRowsToList(list, myAPRefundFilterDocKey[docKey]);
                    }
                }
                else if (docType == "RP")
                {
                    // A receipt links to the documents it knocked off, then to its referenced
                    // credit note, then to refunds that knocked off the receipt itself.
                    if (myARPaymentFilterDocKey.ContainsKey(docKey))
                    {
                        AddRowsToList(list, myARPaymentFilterDocKey[docKey]);
                    }
                    // referCNDocKey is the value passed in for the start row. Other RP nodes read
                    // their own referenced credit note, which is pulled into the group.
                    var arReferCNDocKey = i >= 0 ? dbSetting.ExecuteScalar("SELECT ReferCNDocKey FROM ARPayment WHERE DocKey=?", docKey) : referCNDocKey;
                    if (arReferCNDocKey != null && arReferCNDocKey != DBNull.Value)
                    {
                        row = new object[] { "RC", Convert.ToInt64(arReferCNDocKey) };
                        if (list.Rows.Find(row) == null)
                        {
                            list.Rows.Add(row);
                        }
                    }
                    // Refund knock-off rows that name this receipt as target are found by the
                    // RP-plus-key string, and their own DocKeys are added as RF.
                    var serialKey = docType + docKey.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (myARRefundFilterKnockOff.ContainsKey(serialKey))
                    {
                        AddRowsToList(list, myARRefundFilterKnockOff[serialKey], "RF");
                    }
                }
                else if (docType == "PP")
                {
                    // The payment branch mirrors RP, using the AP tables, with PC for the credit
                    // note and PF for refunds.
                    if (myAPPaymentFilterDocKey.ContainsKey(docKey))
                    {
                        AddRowsToList(list, myAPPaymentFilterDocKey[docKey]);
                    }
                    // Same as the RP branch: the payment's referenced credit note joins the
                    // group as a PC document.
                    var apReferCNDocKey = i >= 0 ? dbSetting.ExecuteScalar("SELECT ReferCNDocKey FROM APPayment WHERE DocKey=?", docKey) : referCNDocKey;
                    if (apReferCNDocKey != null && apReferCNDocKey != DBNull.Value)
                    {
                        row = new object[] { "PC", Convert.ToInt64(apReferCNDocKey) };
                        if (list.Rows.Find(row) == null)
                        {
                            list.Rows.Add(row);
                        }
                    }
                    var serialKey = docType + docKey.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (myAPRefundFilterKnockOff.ContainsKey(serialKey))
                    {
                        AddRowsToList(list, myAPRefundFilterKnockOff[serialKey], "PF");
                    }
                }
                else if (docType == "RC")
                {
                    // An AR credit note links to what it knocked off and to refunds made against
                    // it. The payment that refers to it is reached only from that payment's side.
                    if (myARCNFilterDocKey.ContainsKey(docKey))
                    {
                        AddRowsToList(list, myARCNFilterDocKey[docKey]);
                    }
                    var serialKey = docType + docKey.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (myARRefundFilterKnockOff.ContainsKey(serialKey))
                    {
                        AddRowsToList(list, myARRefundFilterKnockOff[serialKey], "RF");
                    }
                }
                else if (docType == "PC")
                {
                    // The AP credit note branch mirrors RC, using the AP tables and PF refunds.
                    if (myAPCNFilterDocKey.ContainsKey(docKey))
                    {
                        AddRowsToList(list, myAPCNFilterDocKey[docKey]);
                    }
                    var serialKey = docType + docKey.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (myAPRefundFilterKnockOff.ContainsKey(serialKey))
                    {
                        AddRowsToList(list, myAPRefundFilterKnockOff[serialKey], "PF");
                    }
                }
                else if (docType == "CT")
                {
                    // A contra links to targets on both ledgers, through its AR and its AP
                    // knock-off rows, keyed by its own DocKey.
                    if (myARContraFilterDocKey.ContainsKey(docKey))
                    {
                        AddRowsToList(list, myARContraFilterDocKey[docKey]);
                    }
                    if (myAPContraFilterDocKey.ContainsKey(docKey))
                    {
                        AddRowsToList(list, myAPContraFilterDocKey[docKey]);
                    }
                }
                else if (docType == "RI" || docType == "RD")
                {
                    // Invoices and debit notes knock off nothing themselves. They are reached
                    // backwards, from every receipt, credit note and contra that knocked them off.
                    var serialKey = docType + docKey.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (myARPaymentFilterKnockOff.ContainsKey(serialKey))
                    {
                        AddRowsToList(list, myARPaymentFilterKnockOff[serialKey], "RP");
                    }
                    if (myARCNFilterKnockOff.ContainsKey(serialKey))
                    {
                        AddRowsToList(list, myARCNFilterKnockOff[serialKey], "RC");
                    }
                    if (myARContraFilterKnockOff.ContainsKey(serialKey))
                    {
                        AddRowsToList(list, myARContraFilterKnockOff[serialKey], "CT");
                    }
                }
                else if (docType == "PB" || docType == "PD")
                {
                    // The AP side of the same backward lookup: supplier invoices and debit notes
                    // pull in the payments, credit notes and contras set against them.
                    var serialKey = docType + docKey.ToString(System.Globalization.CultureInfo.InvariantCulture);
                    if (myAPPaymentFilterKnockOff.ContainsKey(serialKey))
                    {
                        AddRowsToList(list, myAPPaymentFilterKnockOff[serialKey], "PP");
                    }
                    if (myAPCNFilterKnockOff.ContainsKey(serialKey))
                    {
                        AddRowsToList(list, myAPCNFilterKnockOff[serialKey], "PC");
                    }
                    if (myAPContraFilterKnockOff.ContainsKey(serialKey))
                    {
                        AddRowsToList(list, myAPContraFilterKnockOff[serialKey], "CT");
                    }
                }
            }
        }

        /// <summary>
        /// Returns false when the document cannot be removed at this year end. That happens when it
        /// is not among the pre-endDate documents, or when any date tied to it falls on or after
        /// endDate. The checks cover knock-off gain/loss dates, returned-cheque dates on refund and
        /// payment details, and a payment's referenced credit-note date. Equality counts as
        /// blocking, because every test uses CompareTo &gt;= 0.
        /// </summary>
        static bool CanDelete(DataTable documents, string docType, long docKey, DateTime endDate, DBSetting dbSetting)
        {
            // Documents not in the worklist include everything dated on or after endDate, so
            // linking to one of them keeps the whole group.
            if (documents.Rows.Find(new object[] { docType, docKey }) == null) return false;
            if (docType == "RF")
            {
                // Only knock-off rows where this refund is the DocKey are checked. A null
                // GainLossDate never blocks.
                if (myARRefundFilterDocKey.ContainsKey(docKey))
                {
                    foreach (var row in myARRefundFilterDocKey[docKey])
                    {
                        if (row["GainLossDate"] != DBNull.Value)
                        {
                            DateTime date = Convert.ToDateTime(row["GainLossDate"]);
                            if (date.CompareTo(endDate) >= 0) return false;
                        }
                    }
                }
                // Detail lines flagged IsRCHQ are read straight from the database. Any such line
                // with RCHQDate on or after endDate blocks deletion.
                var rchqTable = dbSetting.GetDataTable("SELECT IsRCHQ, RCHQDate FROM ARRefundDTL WHERE DocKey=?", false, docKey);
                foreach (DataRow row in rchqTable.Rows)
                {
                    if (Convert.TextToBoolean(row["IsRCHQ"]))
                    {
                        DateTime date = Convert.ToDateTime(row["RCHQDate"]);
                        if (date.CompareTo(endDate) >= 0) return false;
                    }
                }
            }
            else if (docType == "PF")
            {
                if (myAPRefundFilterDocKey.ContainsKey(docKey))
                {
                    foreach (var row in myAPRefundFilterDocKey[docKey])
                    {
                        if (row["GainLossDate"] != DBNull.Value)
                        {
                            DateTime date = Convert.ToDateTime(row["GainLossDate"]);
                            if (date.CompareTo(endDate) >= 0) return false;
                        }
                    }
                }
                var rchqTable = dbSetting.GetDataTable("SELECT IsRCHQ, RCHQDate FROM APRefundDTL WHERE DocKey=?", false, docKey);
                foreach (DataRow row in rchqTable.Rows)
                {
                    if (Convert.TextToBoolean(row["IsRCHQ"]))
                    {
                        DateTime date = Convert.ToDateTime(row["RCHQDate"]);
                        if (date.CompareTo(endDate) >= 0) return false;
                    }
                }
            }
            else if (docType == "RP")
            {
                if (myARPaymentFilterDocKey.ContainsKey(docKey))
                {
                    foreach (var row in myARPaymentFilterDocKey[docKey])
                    {
                        if (row["GainLossDate"] != DBNull.Value)
                        {
                            DateTime date = Convert.ToDateTime(row["GainLossDate"]);
                            if (date.CompareTo(endDate) >= 0) return false;
                        }
                    }
                }
                // The payment's ReferCNDocDate is read from its header. A DBNull result means no
                // referenced credit note and is skipped.
                var referCNDocDate = dbSetting.ExecuteScalar("SELECT ReferCNDocDate FROM ARPayment WHERE DocKey=?", docKey);
                if (referCNDocDate != DBNull.Value)
                {
                    DateTime date = Convert.ToDateTime(referCNDocDate);
                    if (date.CompareTo(endDate) >= 0) return false;
                }
                var rchqTable = dbSetting.GetDataTable("SELECT IsRCHQ, RCHQDate FROM ARPaymentDTL WHERE DocKey=?", false, docKey);
                foreach (DataRow row in rchqTable.Rows)
                {
                    if (Convert.TextToBoolean(row["IsRCHQ"]))
                    {
                        DateTime date = Convert.ToDateTime(row["RCHQDate"]);
                        if (date.CompareTo(endDate) >= 0) return false;
                    }
                }
            }
            else if (docType == "PP")
            {
                if (myAPPaymentFilterDocKey.ContainsKey(docKey))
                {
                    foreach (var row in myAPPaymentFilterDocKey[docKey])
                    {
                        if (row["GainLossDate"] != DBNull.Value)
                        {
                            DateTime date = Convert.ToDateTime(row["GainLossDate"]);
                            if (date.CompareTo(endDate) >= 0) return false;
                        }
                    }
                }
                var referCNDocDate = dbSetting.ExecuteScalar("SELECT ReferCNDocDate FROM APPayment WHERE DocKey=?", docKey);
                if (referCNDocDate != DBNull.Value)
                {
                    DateTime date = Convert.ToDateTime(referCNDocDate);
                    if (date.CompareTo(endDate) >= 0) return false;
                }
                var rchqTable = dbSetting.GetDataTable("SELECT IsRCHQ, RCHQDate FROM APPaymentDTL WHERE DocKey=?", false, docKey);
                foreach (DataRow row in rchqTable.Rows)
                {
                    if (Convert.TextToBoolean(row["IsRCHQ"]))
                    {
                        DateTime date = Convert.ToDateTime(row["RCHQDate"]);
                        if (date.CompareTo(endDate) >= 0) return false;
                    }
                }
            }
            else if (docType == "RC")
            {
                // Credit notes are checked only through their own knock-off gain/loss dates.
                // Refunds made against them are judged as separate group members.
                if (myARCNFilterDocKey.ContainsKey(docKey))
                {
                    foreach (var row in myARCNFilterDocKey[docKey])
                    {
                        if (row["GainLossDate"] != DBNull.Value)
                        {
                            DateTime date = Convert.ToDateTime(row["GainLossDate"]);
                            if (date.CompareTo(endDate) >= 0) return false;
                        }
                    }
                }
            }
            else if (docType == "PC")
            {
                if (myAPCNFilterDocKey.ContainsKey(docKey))
                {
                    foreach (var row in myAPCNFilterDocKey[docKey])
                    {
                        if (row["GainLossDate"] != DBNull.Value)
                        {
                            DateTime date = Convert.ToDateTime(row["GainLossDate"]);
                            if (date.CompareTo(endDate) >= 0) return false;
                        }
                    }
                }
            }
            else if (docType == "CT")
            {
                // A contra is blocked by a late gain/loss date on either its AR or its AP
                // knock-off rows.
                if (myARContraFilterDocKey.ContainsKey(docKey))
                {
                    foreach (var row in myARContraFilterDocKey[docKey])
                    {
                        if (row["GainLossDate"] != DBNull.Value)
                        {
                            DateTime date = Convert.ToDateTime(row["GainLossDate"]);
                            if (date.CompareTo(endDate) >= 0) return false;
                        }
                    }
                }
                if (myAPContraFilterDocKey.ContainsKey(docKey))
                {
                    foreach (var row in myAPContraFilterDocKey[docKey])
                    {
                        if (row["GainLossDate"] != DBNull.Value)
                        {
                            DateTime date = Convert.ToDateTime(row["GainLossDate"]);
                            if (date.CompareTo(endDate) >= 0) return false;
                        }
                    }
                }
            }
            // Invoices and debit notes have no date checks of their own, so being in the worklist
            // is enough. Their group's other members decide.
            return true;
        }

        /// <summary>
        /// The per-document update path. It walks the worklist type by type in a fixed order: RF,
        /// PF, RP, PP, RC, PC, CT, RI, PB, RD, PD. Rows marked for deletion are deleted through
        /// their data-access class. Kept rows are loaded and saved again with the year-end flags
        /// and periods derived from endDate.
        /// </summary>
        static void OldUpdateDocuments(DataTable documents, DateTime endDate, DBSetting dbSetting, UpdateYearEndClosingCurrentProgressEventHandler progress)
        {
            // count runs across all eleven types. Every worklist row has one of these type codes,
            // so the last progress call reports count equal to the total.
            var count = 0;
            ARRefundDataAccess arRefundDB = ARRefundDataAccess.Create(dbSetting);
            DataRow[] rows = documents.Select("DocType='RF'");
            for (int i = 0; i < rows.Length; i++)
            {
                // The cast is valid because CheckDocuments gave every row a boolean Delete.
                if ((bool)rows[i]["Delete"])
                {
                    arRefundDB.YearEndClosing = true;
                    arRefundDB.YearEndDate = endDate;
                    arRefundDB.DeleteARRefund((long)rows[i]["DocKey"], UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                else
                {
                    // Kept documents get a new data-access instance each time, with
                    // FiscalYearStartPeriod and ActualDataStartPeriod both set from endDate before
                    // saving. Deletes reuse the one instance created above the loop.
                    ARRefundDataAccess db = ARRefundDataAccess.Create(dbSetting);
                    ARRefundEntity arRefund = db.GetARRefund((long)rows[i]["DocKey"]);
                    db.YearEndClosing = true;
                    db.FiscalYearStartPeriod = new Period(endDate);
                    db.ActualDataStartPeriod = new Period(endDate);
                    db.YearEndDate = endDate;
                    db.SaveARRefund(arRefund, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                if (progress != null) progress(documents.Rows.Count, ++count, Localizer.GetString(ARAPStringId.Status_UpdatingARRefund));
            }
            APRefundDataAccess apRefundDB = APRefundDataAccess.Create(dbSetting);
            rows = documents.Select("DocType='PF'");
            for (int i = 0; i < rows.Length; i++)
            {
                if ((bool)rows[i]["Delete"])
                {
                    apRefundDB.YearEndClosing = true;
                    apRefundDB.YearEndDate = endDate;
                    apRefundDB.DeleteAPRefund((long)rows[i]["DocKey"], UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                else
                {
                    APRefundDataAccess db = APRefundDataAccess.Create(dbSetting);
                    APRefundEntity apRefund = db.GetAPRefund((long)rows[i]["DocKey"]);
                    db.YearEndClosing = true;
                    db.FiscalYearStartPeriod = new Period(endDate);
                    db.ActualDataStartPeriod = new Period(endDate);
                    db.YearEndDate = endDate;
                    db.SaveAPRefund(apRefund, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                if (progress != null) progress(documents.Rows.Count, ++count, Localizer.GetString(ARAPStringId.Status_UpdatingAPRefund));
            }
            ARPaymentDataAccess arPaymentDB = ARPaymentDataAccess.Create(dbSetting);
            rows = documents.Select("DocType='RP'");
            for (int i = 0; i < rows.Length; i++)
            {
                if ((bool)rows[i]["Delete"])
                {
                    arPaymentDB.YearEndClosing = true;
                    arPaymentDB.YearEndDate = endDate;
                    arPaymentDB.DeleteARPayment((long)rows[i]["DocKey"], UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                else
                {
                    ARPaymentDataAccess db = ARPaymentDataAccess.Create(dbSetting);
                    ARPaymentEntity arPayment = db.GetARPayment((long)rows[i]["DocKey"]);
                    db.YearEndClosing = true;
                    db.FiscalYearStartPeriod = new Period(endDate);
                    db.ActualDataStartPeriod = new Period(endDate);
                    db.YearEndDate = endDate;
                    db.SaveARPayment(arPayment, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                if (progress != null) progress(documents.Rows.Count, ++count, Localizer.GetString(ARAPStringId.Status_UpdatingARPayment));
            }
            APPaymentDataAccess apPaymentDB = APPaymentDataAccess.Create(dbSetting);
            rows = documents.Select("DocType='PP'");
            for (int i = 0; i < rows.Length; i++)
            {
                if ((bool)rows[i]["Delete"])
                {
                    apPaymentDB.YearEndClosing = true;
                    apPaymentDB.YearEndDate = endDate;
                    apPaymentDB.DeleteAPPayment((long)rows[i]["DocKey"], UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                else
                {
                    APPaymentDataAccess db = APPaymentDataAccess.Create(dbSetting);
                    APPaymentEntity apPayment = db.GetAPPayment((long)rows[i]["DocKey"]);
                    db.YearEndClosing = true;
                    db.FiscalYearStartPeriod = new Period(endDate);
                    db.ActualDataStartPeriod = new Period(endDate);
                    db.YearEndDate = endDate;
                    db.SaveAPPayment(apPayment, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                if (progress != null) progress(documents.Rows.Count, ++count, Localizer.GetString(ARAPStringId.Status_UpdatingAPPayment));
            }
            ARCNDataAccess arcnDB = ARCNDataAccess.Create(dbSetting);
            rows = documents.Select("DocType='RC'");
            for (int i = 0; i < rows.Length; i++)
            {
                if ((bool)rows[i]["Delete"])
                {
                    // A credit note is deleted only if its ARCN row still exists in this
                    // transaction when its turn comes. Otherwise the row is just counted for
                    // progress.
                    if (Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM ARCN WHERE DocKey=?", (long)rows[i]["DocKey"])) > 0)
                    {
                        arcnDB.YearEndClosing = true;
                        arcnDB.DeleteARCN((long)rows[i]["DocKey"], UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                    }
                }
                else
                {
                    ARCNDataAccess db = ARCNDataAccess.Create(dbSetting);
                    ARCNEntity arcn = db.GetARCN((long)rows[i]["DocKey"]);
                    db.YearEndClosing = true;
                    db.FiscalYearStartPeriod = new Period(endDate);
                    db.ActualDataStartPeriod = new Period(endDate);
                    db.SaveARCN(arcn, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                if (progress != null) progress(documents.Rows.Count, ++count, Localizer.GetString(ARAPStringId.Status_UpdatingARCreditNote));
            }
            APCNDataAccess apcnDB = APCNDataAccess.Create(dbSetting);
            rows = documents.Select("DocType='PC'");
            for (int i = 0; i < rows.Length; i++)
            {
                if ((bool)rows[i]["Delete"])
                {
                    // The same existence check as for AR credit notes, against APCN.
                    if (Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM APCN WHERE DocKey=?", (long)rows[i]["DocKey"])) > 0)
                    {
                        apcnDB.YearEndClosing = true;
                        apcnDB.DeleteAPCN((long)rows[i]["DocKey"], UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                    }
                }
                else
                {
                    APCNDataAccess db = APCNDataAccess.Create(dbSetting);
                    APCNEntity apcn = db.GetAPCN((long)rows[i]["DocKey"]);
                    db.YearEndClosing = true;
                    db.FiscalYearStartPeriod = new Period(endDate);
                    db.ActualDataStartPeriod = new Period(endDate);
                    db.SaveAPCN(apcn, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                if (progress != null) progress(documents.Rows.Count, ++count, Localizer.GetString(ARAPStringId.Status_UpdatingAPCreditNote));
            }
            ContraDataAccess contraDB = ContraDataAccess.Create(dbSetting);
            rows = documents.Select("DocType='CT'");
            for (int i = 0; i < rows.Length; i++)
            {
                if ((bool)rows[i]["Delete"])
                {
                    contraDB.YearEndClosing = true;
                    contraDB.DeleteContra((long)rows[i]["DocKey"], UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                else
                {
                    ContraDataAccess db = ContraDataAccess.Create(dbSetting);
                    ContraEntity contra = db.GetContra((long)rows[i]["DocKey"]);
                    db.YearEndClosing = true;
                    db.FiscalYearStartPeriod = new Period(endDate);
                    db.ActualDataStartPeriod = new Period(endDate);
                    db.SaveContra(contra, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                if (progress != null) progress(documents.Rows.Count, ++count, Localizer.GetString(ARAPStringId.Status_UpdatingARAPContra));
            }

            // From here on the invoice and debit-note deletes take only the DocKey, with no user
            // ID.
            ARInvoiceDataAccess arInvoiceDB = ARInvoiceDataAccess.Create(dbSetting);
            rows = documents.Select("DocType='RI'");
            for (int i = 0; i < rows.Length; i++)
            {
                if ((bool)rows[i]["Delete"])
                {
                    arInvoiceDB.YearEndClosing = true;
                    arInvoiceDB.DeleteARInvoice((long)rows[i]["DocKey"]);
                }
                else
                {
                    ARInvoiceDataAccess db = ARInvoiceDataAccess.Create(dbSetting);
                    ARInvoiceEntity arInvoice = db.GetARInvoice((long)rows[i]["DocKey"]);
                    db.YearEndClosing = true;
                    db.FiscalYearStartPeriod = new Period(endDate);
                    db.ActualDataStartPeriod = new Period(endDate);
                    db.SaveARInvoice(arInvoice, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                if (progress != null) progress(documents.Rows.Count, ++count, Localizer.GetString(ARAPStringId.Status_UpdatingARInvoice));
            }
            APInvoiceDataAccess apInvoiceDB = APInvoiceDataAccess.Create(dbSetting);
            rows = documents.Select("DocType='PB'");
            for (int i = 0; i < rows.Length; i++)
            {
                if ((bool)rows[i]["Delete"])
                {
                    apInvoiceDB.YearEndClosing = true;
                    apInvoiceDB.DeleteAPInvoice((long)rows[i]["DocKey"]);
                }
                else
                {
                    APInvoiceDataAccess db = APInvoiceDataAccess.Create(dbSetting);
                    APInvoiceEntity apInvoice = db.GetAPInvoice((long)rows[i]["DocKey"]);
                    db.YearEndClosing = true;
                    db.FiscalYearStartPeriod = new Period(endDate);
                    db.ActualDataStartPeriod = new Period(endDate);
                    db.SaveAPInvoice(apInvoice, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                if (progress != null) progress(documents.Rows.Count, ++count, Localizer.GetString(ARAPStringId.Status_UpdatingAPInvoice));
            }
            ARDNDataAccess ardnDB = ARDNDataAccess.Create(dbSetting);
            rows = documents.Select("DocType='RD'");
            for (int i = 0; i < rows.Length; i++)
            {
                if ((bool)rows[i]["Delete"])
                {
                    ardnDB.YearEndClosing = true;
                    ardnDB.DeleteARDN((long)rows[i]["DocKey"]);
                }
                else
                {
                    ARDNDataAccess db = ARDNDataAccess.Create(dbSetting);
                    ARDNEntity ardn = db.GetARDN((long)rows[i]["DocKey"]);
                    db.YearEndClosing = true;
                    db.FiscalYearStartPeriod = new Period(endDate);
                    db.ActualDataStartPeriod = new Period(endDate);
                    db.SaveARDN(ardn, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                if (progress != null) progress(documents.Rows.Count, ++count, Localizer.GetString(ARAPStringId.Status_UpdatingARDebitNote));
            }
            APDNDataAccess apdnDB = APDNDataAccess.Create(dbSetting);
            rows = documents.Select("DocType='PD'");
            for (int i = 0; i < rows.Length; i++)
            {
                if ((bool)rows[i]["Delete"])
                {
                    apdnDB.YearEndClosing = true;
                    apdnDB.DeleteAPDN((long)rows[i]["DocKey"]);
                }
                else
                {
                    APDNDataAccess db = APDNDataAccess.Create(dbSetting);
                    APDNEntity apdn = db.GetAPDN((long)rows[i]["DocKey"]);
                    db.YearEndClosing = true;
                    db.FiscalYearStartPeriod = new Period(endDate);
                    db.ActualDataStartPeriod = new Period(endDate);
                    db.SaveAPDN(apdn, UserAuthentication.GetOrCreate(dbSetting).LoginUserID);
                }
                if (progress != null) progress(documents.Rows.Count, ++count, Localizer.GetString(ARAPStringId.Status_UpdatingAPDebitNote));
            }
        }

        /// <summary>
        /// Handles one document type on the bulk path. Rows marked for deletion are collected and
        /// removed with the given SQL statements. Kept rows either go straight to postOBTrans, or,
        /// when smartPostOBTrans is set, are split three ways by DocDate. Before the fiscal-year
        /// start date, their existing OBDTL rows are moved to periodNo. Between that date and the
        /// actual-data start date, postOBTrans runs. From the actual-data start date on, new OBDTL
        /// rows are summarised from GLDTL. count is shared by reference across calls so progress
        /// keeps running across types.
        /// </summary>
        static void UpdateDocument(DataTable documents, int periodNo, string docType, string[] deleteSQLs, DBSetting dbSetting, UpdateYearEndClosingCurrentProgressEventHandler progress, ref int count, string updateMsg, bool smartPostOBTrans, PostOBTransEventHandler postOBTrans)
        {
            FiscalYear fiscalYear = FiscalYear.GetOrCreate(dbSetting);
            // OBTransCommand.Create is called before the empty-type check, so it runs even when
            // this type has no rows. Its return value is not used.
            TelroNex.GL.OBTransCommand.Create(dbSetting, periodNo);
            // The filter is built by joining in docType, which callers pass only as the fixed
            // two-letter codes.
            DataRow[] rows = documents.Select("DocType='" + docType + "'");
            if (rows.Length == 0) return;
            List<long> deleteList = new List<long>();
            List<long> deleteOBList = new List<long>();
            List<long> insertOBList = new List<long>();
            for (int i = 0; i < rows.Length; i++)
            {
                var docKey = (long)rows[i]["DocKey"];
                if ((bool)rows[i]["Delete"])
                {
                    deleteList.Add(docKey);
                }
                else
                {
                    // Example with smart posting: a kept invoice dated before FiscalYearStartDate
                    // keeps its old opening-balance rows, retagged to periodNo. One dated on or
                    // after ActualDataStartDate has its rows rebuilt from GLDTL, and one in
                    // between is posted through the callback.
                    if (smartPostOBTrans)
                    {
                        DateTime docDate = Convert.ToDateTime(rows[i]["DocDate"]);
                        if (docDate < fiscalYear.FiscalYearStartDate)
                        {
                            deleteOBList.Add(docKey);
                        }
                        else if (docDate < fiscalYear.ActualDataStartDate)
                        {
                            postOBTrans(docKey);
                        }
                        else
                        {
                            insertOBList.Add(docKey);
                        }
                    }
                    else
                    {
                        // Without smart posting every kept document goes through the callback, one
                        // at a time.
                        postOBTrans(docKey);
                    }
                }
                // Progress advances once per row of this type, whatever happens to the row.
                if (progress != null) progress(documents.Rows.Count, ++count, updateMsg);
            }
            // The key list is passed as one string parameter into LIST(?). The UPDATE gives
            // matching OBDTL rows this run's period number, so the final cleanup in
            // UpdateDocuments does not remove them.
            if (deleteOBList.Count > 0)
            {
                string sourceKeyString = Misc.StringHelper.IListToCommaString(deleteOBList);
                dbSetting.ExecuteNonQuery($"UPDATE OBDTL SET PeriodNo=? WHERE SourceType=? AND SourceKey IN (SELECT * FROM LIST(?))", periodNo, docType, sourceKeyString);
            }
            // Rebuilds opening-balance rows per account, project, department and source document
            // from GLDTL, limited to accounts listed in DEBTOR or CREDITOR. Example:
            // debtor-account lines DR 100 and CR 30 for one invoice give Amount 70. HomeAmount is
            // summed the same way from the home columns.
            if (insertOBList.Count > 0)
            {
                string sourceKeyString = Misc.StringHelper.IListToCommaString(insertOBList);
                dbSetting.ExecuteNonQuery($"INSERT INTO OBDTL (PeriodNo, AccNo, ProjNo, DeptNo, Amount, HomeAmount, SourceType, SourceKey) " +
                    $"SELECT {periodNo}, A.AccNo, A.ProjNo, A.DeptNo, SUM(A.DR-A.CR) AS Amount, SUM(A.HomeDR-A.HomeCR) AS HomeAmount, A.SourceType, A.SourceKey FROM GLDTL A " +
                    $"WHERE A.SourceType=? AND A.SourceKey IN (SELECT * FROM LIST(?)) AND A.AccNo IN (SELECT AccNo FROM DEBTOR UNION ALL SELECT AccNo FROM CREDITOR) " +
                    $"GROUP BY A.AccNo, A.ProjNo, A.DeptNo, A.SourceType, A.SourceKey", docType, sourceKeyString);
            }
            // Deletion runs only when the joined key string is non-empty, so a type with nothing
            // to delete sends no SQL.
            var deleteString = Misc.StringHelper.IListToCommaString(deleteList);
            if (deleteString.Length > 0)
            {
                // The statements run in array order. Knock-off detail rows are found through their
                // knock-off rows, so the details must go before the knock-off rows they join on,
                // and the headers go last.
                foreach (string sql in deleteSQLs)
                {
                    dbSetting.ExecuteNonQuery(sql, deleteString);
                }
            }
        }

        /// <summary>
        /// The bulk update path. It processes the eleven types in the same order as
        /// OldUpdateDocuments, each with its own delete statements and a callback that loads the
        /// entity and calls YearEndPostOBTrans with endDate. At the end it removes every OBDTL row
        /// whose period is not the year-end period.
        /// </summary>
        static void UpdateDocuments(DataTable documents, DateTime endDate, DBSetting dbSetting, bool smartPostOBTrans, UpdateYearEndClosingCurrentProgressEventHandler progress)
        {
            var count = 0;

            // Every OBDTL update and insert, and the final cleanup, use this one period number
            // taken from endDate.
            var periodNo = new Period(endDate).PeriodNo;

            // Each table list goes from the deepest dependent table up to the header, for the join
            // reason given in UpdateDocument.
            string[] deleteSQLs = new string[]
            {
                "DELETE FROM ARRefundKnockOffDetail WHERE KnockOffKey IN (SELECT KnockOffKey FROM ARRefundKnockOff WHERE DocKey IN (SELECT * FROM LIST(?)))",
                "DELETE FROM ARRefundKnockOff WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM ARRefundDTL WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM ARRefund WHERE DocKey IN (SELECT * FROM LIST(?))"
            };
            var updateMsg = Localizer.GetString(ARAPStringId.Status_UpdatingARRefund);                
            // The callback captures dbSetting and endDate, and creates a new data-access instance
            // for each kept document.
            UpdateDocument(documents, periodNo, "RF", deleteSQLs, dbSetting, progress, ref count, updateMsg, smartPostOBTrans, (long docKey) =>
            {
                ARRefundDataAccess db = ARRefundDataAccess.Create(dbSetting);
                ARRefundEntity arRefund = db.GetARRefund(docKey);
                db.YearEndPostOBTrans(arRefund, endDate);
            });

            deleteSQLs = new string[]
            {
                "DELETE FROM APRefundKnockOffDetail WHERE KnockOffKey IN (SELECT KnockOffKey FROM APRefundKnockOff WHERE DocKey IN (SELECT * FROM LIST(?)))",
                "DELETE FROM APRefundKnockOff WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM APRefundDTL WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM APRefund WHERE DocKey IN (SELECT * FROM LIST(?))"
            };
            updateMsg = Localizer.GetString(ARAPStringId.Status_UpdatingAPRefund);
            UpdateDocument(documents, periodNo, "PF", deleteSQLs, dbSetting, progress, ref count, updateMsg, smartPostOBTrans, (long docKey) =>
            {
                APRefundDataAccess db = APRefundDataAccess.Create(dbSetting);
                APRefundEntity apRefund = db.GetAPRefund(docKey);
                db.YearEndPostOBTrans(apRefund, endDate);
            });

            deleteSQLs = new string[]
            {
                "DELETE FROM ARPaymentKnockOffDetail WHERE KnockOffKey IN (SELECT KnockOffKey FROM ARPaymentKnockOff WHERE DocKey IN (SELECT * FROM LIST(?)))",
                "DELETE FROM ARPaymentKnockOff WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM ARPaymentDTL WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM ARPayment WHERE DocKey IN (SELECT * FROM LIST(?))"
            };
            updateMsg = Localizer.GetString(ARAPStringId.Status_UpdatingARPayment);
            UpdateDocument(documents, periodNo, "RP", deleteSQLs, dbSetting, progress, ref count, updateMsg, smartPostOBTrans, (long docKey) =>
            {
                ARPaymentDataAccess db = ARPaymentDataAccess.Create(dbSetting);
                ARPaymentEntity arPayment = db.GetARPayment(docKey);
                db.YearEndPostOBTrans(arPayment, endDate);
            });

            deleteSQLs = new string[]
            {
                "DELETE FROM APPaymentKnockOffDetail WHERE KnockOffKey IN (SELECT KnockOffKey FROM APPaymentKnockOff WHERE DocKey IN (SELECT * FROM LIST(?)))",
                "DELETE FROM APPaymentKnockOff WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM APPaymentDTL WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM APPayment WHERE DocKey IN (SELECT * FROM LIST(?))"
            };
            updateMsg = Localizer.GetString(ARAPStringId.Status_UpdatingAPPayment);
            UpdateDocument(documents, periodNo, "PP", deleteSQLs, dbSetting, progress, ref count, updateMsg, smartPostOBTrans, (long docKey) =>
            {
                APPaymentDataAccess db = APPaymentDataAccess.Create(dbSetting);
                APPaymentEntity apPayment = db.GetAPPayment(docKey);
                db.YearEndPostOBTrans(apPayment, endDate);
            });

            deleteSQLs = new string[]
            {
                "DELETE FROM ARCNKnockOffDetail WHERE KnockOffKey IN (SELECT KnockOffKey FROM ARCNKnockOff WHERE DocKey IN (SELECT * FROM LIST(?)))",
                "DELETE FROM ARCNKnockOff WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM ARCNDTL WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM ARCN WHERE DocKey IN (SELECT * FROM LIST(?))"
            };
            updateMsg = Localizer.GetString(ARAPStringId.Status_UpdatingARCreditNote);
            UpdateDocument(documents, periodNo, "RC", deleteSQLs, dbSetting, progress, ref count, updateMsg, smartPostOBTrans, (long docKey) =>
            {
                ARCNDataAccess db = ARCNDataAccess.Create(dbSetting);
                ARCNEntity arCN = db.GetARCN(docKey);
                db.YearEndPostOBTrans(arCN, endDate);
            });

            deleteSQLs = new string[]
            {
                "DELETE FROM APCNKnockOffDetail WHERE KnockOffKey IN (SELECT KnockOffKey FROM APCNKnockOff WHERE DocKey IN (SELECT * FROM LIST(?)))",
                "DELETE FROM APCNKnockOff WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM APCNDTL WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM APCN WHERE DocKey IN (SELECT * FROM LIST(?))"
            };
            updateMsg = Localizer.GetString(ARAPStringId.Status_UpdatingAPCreditNote);
            UpdateDocument(documents, periodNo, "PC", deleteSQLs, dbSetting, progress, ref count, updateMsg, smartPostOBTrans, (long docKey) =>
            {
                APCNDataAccess db = APCNDataAccess.Create(dbSetting);
                APCNEntity apCN = db.GetAPCN(docKey);
                db.YearEndPostOBTrans(apCN, endDate);
            });

            // A contra is the DocKey in both the AR and the AP contra knock-off tables, so both
            // sets of detail and knock-off rows are cleared before the ARAPContra header.
            deleteSQLs = new string[]
            {
                "DELETE FROM ARContraKnockOffDetail WHERE KnockOffKey IN (SELECT KnockOffKey FROM ARContraKnockOff WHERE DocKey IN (SELECT * FROM LIST(?)))",
                "DELETE FROM ARContraKnockOff WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM APContraKnockOffDetail WHERE KnockOffKey IN (SELECT KnockOffKey FROM APContraKnockOff WHERE DocKey IN (SELECT * FROM LIST(?)))",
                "DELETE FROM APContraKnockOff WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM ARAPContra WHERE DocKey IN (SELECT * FROM LIST(?))"
            };
            updateMsg = Localizer.GetString(ARAPStringId.Status_UpdatingARAPContra);
            UpdateDocument(documents, periodNo, "CT", deleteSQLs, dbSetting, progress, ref count, updateMsg, smartPostOBTrans, (long docKey) =>
            {
                ContraDataAccess db = ContraDataAccess.Create(dbSetting);
                ContraEntity contra = db.GetContra(docKey);
                db.YearEndPostOBTrans(contra, endDate);
            });

            // Invoices and debit notes are only ever knock-off targets, so deleting them touches
            // just their detail and header tables.
            deleteSQLs = new string[]
            {
                "DELETE FROM ARInvoiceDTL WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM ARInvoice WHERE DocKey IN (SELECT * FROM LIST(?))"
            };
            updateMsg = Localizer.GetString(ARAPStringId.Status_UpdatingARInvoice);
            UpdateDocument(documents, periodNo, "RI", deleteSQLs, dbSetting, progress, ref count, updateMsg, smartPostOBTrans, (long docKey) =>
            {
                ARInvoiceDataAccess db = ARInvoiceDataAccess.Create(dbSetting);
                ARInvoiceEntity arInvoice = db.GetARInvoice(docKey);
                db.YearEndPostOBTrans(arInvoice, endDate);
            });

            deleteSQLs = new string[]
            {
                "DELETE FROM APInvoiceDTL WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM APInvoice WHERE DocKey IN (SELECT * FROM LIST(?))"
            };
            updateMsg = Localizer.GetString(ARAPStringId.Status_UpdatingAPInvoice);
            UpdateDocument(documents, periodNo, "PB", deleteSQLs, dbSetting, progress, ref count, updateMsg, smartPostOBTrans, (long docKey) =>
            {
                APInvoiceDataAccess db = APInvoiceDataAccess.Create(dbSetting);
                APInvoiceEntity apInvoice = db.GetAPInvoice(docKey);
                db.YearEndPostOBTrans(apInvoice, endDate);
            });

            deleteSQLs = new string[]
            {
                "DELETE FROM ARDNDTL WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM ARDN WHERE DocKey IN (SELECT * FROM LIST(?))"
            };
            updateMsg = Localizer.GetString(ARAPStringId.Status_UpdatingARDebitNote);
            UpdateDocument(documents, periodNo, "RD", deleteSQLs, dbSetting, progress, ref count, updateMsg, smartPostOBTrans, (long docKey) =>
            {
                ARDNDataAccess db = ARDNDataAccess.Create(dbSetting);
                ARDNEntity arDN = db.GetARDN(docKey);
                db.YearEndPostOBTrans(arDN, endDate);
            });

            deleteSQLs = new string[]
            {
                "DELETE FROM APDNDTL WHERE DocKey IN (SELECT * FROM LIST(?))",
                "DELETE FROM APDN WHERE DocKey IN (SELECT * FROM LIST(?))"
            };
            updateMsg = Localizer.GetString(ARAPStringId.Status_UpdatingAPDebitNote);
            UpdateDocument(documents, periodNo, "PD", deleteSQLs, dbSetting, progress, ref count, updateMsg, smartPostOBTrans, (long docKey) =>
            {
                APDNDataAccess db = APDNDataAccess.Create(dbSetting);
                APDNEntity apDN = db.GetAPDN(docKey);
                db.YearEndPostOBTrans(apDN, endDate);
            });

            // This runs after all eleven types have been handled, so rows retagged or inserted
            // with periodNo survive. Every OBDTL row carrying any other period number is deleted,
            // for all source types.
            dbSetting.ExecuteNonQuery("DELETE FROM OBDTL WHERE PeriodNo<>?", periodNo);
        }
    }
}
