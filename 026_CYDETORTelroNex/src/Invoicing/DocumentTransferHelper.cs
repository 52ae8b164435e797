using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Questions about a document's lines that were transferred on to other documents (the target
    /// lines name their source by FromDocType and FromDocDtlKey; purchase orders name a sales
    /// order line by FromSODtlKey, assembly orders by FromDocType 'SO' and FromDocDtlKey).
    /// Only lines of documents that are not cancelled, and partial transfers (FullTransferOption
    /// null or 0), count.
    /// </summary>
    public static partial class DocumentTransferHelper
    {
        /// <summary>
        /// The documents each kind partially transfers to, as FixPartialTransferTransferedQty
        /// lists them.
        /// </summary>
        public static string[] GetPartialTransferTargets(string docType)
        {
            switch (docType)
            {
                case "QT": return new string[] { "SO", "DO", "IV", "CS" };
                case "SO": return new string[] { "DO", "IV", "CS", "XS" };
                case "DO": return new string[] { "IV", "CS", "DR" };
                case "IV": return new string[] { "CN" };
                case "RQ": return new string[] { "PO", "GR", "PI", "CP" };
                case "PO": return new string[] { "GR", "PI", "CP", "XP" };
                case "GR": return new string[] { "PI", "CP", "GT" };
                case "PI": return new string[] { "PR" };
                default: return new string[0];
            }
        }

        /// <summary>
        /// The type of the first document a line was partially transferred to; empty when none.
        /// </summary>
        public static string IsDetailPartialTransfered(DBSetting dbSetting, string docType, long dtlKey)
        {
            foreach (string target in GetPartialTransferTargets(docType))
            {
                string sql = string.Format("SELECT COUNT(*) FROM {0} A INNER JOIN {0}DTL B ON A.DocKey = B.DocKey " +
                    "WHERE B.FromDocDtlKey = ? AND B.FromDocType = ? AND (B.FullTransferOption IS NULL OR B.FullTransferOption = 0) AND A.Cancelled = 'F'", target);
                if (CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(sql, dtlKey, docType)) > 0)
                    return target;
            }
            return string.Empty;
        }

        /// <summary>
        /// True when the purchase order line was partially transferred on (to a GRN, purchase
        /// invoice, cash purchase or cancel P/O line that is not cancelled).
        /// </summary>
        public static bool IsPOPartialTransfered(DBSetting dbSetting, long dtlKey)
        {
            return IsDetailPartialTransfered(dbSetting, "PO", dtlKey).Length > 0;
        }

        /// <summary>
        /// True when the goods received note line was partially transferred on (to a purchase
        /// invoice, cash purchase or goods return line that is not cancelled).
        /// </summary>
        public static bool IsGRPartialTransfered(DBSetting dbSetting, long dtlKey)
        {
            return IsDetailPartialTransfered(dbSetting, "GR", dtlKey).Length > 0;
        }

        /// <summary>
        /// True when a purchase order line was made from the sales order line.
        /// </summary>
        public static bool IsSODtlPartialTransferedToPO(DBSetting dbSetting, long dtlKey)
        {
            return CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM PO A INNER JOIN PODTL B ON A.DocKey = B.DocKey WHERE B.FromSODtlKey = ? AND A.Cancelled = 'F'", dtlKey)) > 0;
        }

        /// <summary>
        /// True when an assembly order was made from the sales order line.
        /// </summary>
        public static bool IsSODtlPartialTransferedToAO(DBSetting dbSetting, long dtlKey)
        {
            return CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM ASMOrder WHERE FromDocType = 'SO' AND FromDocDtlKey = ?", dtlKey)) > 0;
        }

        /// <summary>
        /// Before a cancelled document is taken back: true when every source line its lines were
        /// transferred from still stands in a document that is not cancelled. The fully
        /// transferred sources (fullTransferredTable) are checked by their document key in the
        /// source kind of the detail lines.
        /// </summary>
        public static bool CheckExistenceOfTransferedDocument(DBSetting dbSetting, DataTable detailTable, DataTable fullTransferredTable, string docType, long docKey)
        {
            string fromDocType = null;
            foreach (DataRow row in detailTable.Rows)
            {
                if (row.RowState == DataRowState.Deleted)
                    continue;
                if (!detailTable.Columns.Contains("FromDocType") || !detailTable.Columns.Contains("FromDocDtlKey"))
                    break;
                if (row["FromDocType"] == DBNull.Value || row["FromDocDtlKey"] == DBNull.Value)
                    continue;
                if (GetPartialTransferTargets(row["FromDocType"].ToString()).Length == 0)
                    continue;
                fromDocType = row["FromDocType"].ToString();
                string sql = string.Format("SELECT COUNT(*) FROM {0} A INNER JOIN {0}DTL B ON A.DocKey = B.DocKey WHERE B.DtlKey = ? AND A.Cancelled = 'F'", fromDocType);
                if (CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(sql, row["FromDocDtlKey"])) == 0)
                    return false;
            }
            if (fullTransferredTable != null && fromDocType != null && fullTransferredTable.Columns.Contains("DocKey"))
            {
                foreach (DataRow row in fullTransferredTable.Rows)
                {
                    if (row.RowState == DataRowState.Deleted || row["DocKey"] == DBNull.Value)
                        continue;
                    string sql = string.Format("SELECT COUNT(*) FROM {0} WHERE DocKey = ? AND Cancelled = 'F'", fromDocType);
                    if (CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(sql, row["DocKey"])) == 0)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The master row of a document of the given kind (its table is named after the kind), or
        /// null when there is none.
        /// </summary>
        public static DataRow GetMasterDataRow(DBSetting dbSetting, string docType, long docKey)
        {
            return dbSetting.GetFirstDataRow(string.Format("SELECT * FROM {0} WHERE DocKey = ?", docType), docKey);
        }

        /// <summary>Quotation lines of the debtor still open for partial transfer.</summary>
        public static DataTable GetPartialTransferItemFromQTTable(DBSetting dbSetting, string debtorCode, string[] salesAgentFilter, long[] dtlKeyToExclude)
        {
            return GetPartialTransferItemTable(dbSetting, "QT", debtorCode, salesAgentFilter, dtlKeyToExclude);
        }

        /// <summary>Sales order lines of the debtor still open for partial transfer.</summary>
        public static DataTable GetPartialTransferItemFromSOTable(DBSetting dbSetting, string debtorCode, string[] salesAgentFilter, long[] dtlKeyToExclude)
        {
            return GetPartialTransferItemTable(dbSetting, "SO", debtorCode, salesAgentFilter, dtlKeyToExclude);
        }

        /// <summary>Delivery order lines of the debtor still open for partial transfer.</summary>
        public static DataTable GetPartialTransferItemFromDOTable(DBSetting dbSetting, string debtorCode, string[] salesAgentFilter, long[] dtlKeyToExclude)
        {
            return GetPartialTransferItemTable(dbSetting, "DO", debtorCode, salesAgentFilter, dtlKeyToExclude);
        }

        /// <summary>Invoice lines of the debtor still open for partial transfer.</summary>
        public static DataTable GetPartialTransferItemFromIVTable(DBSetting dbSetting, string debtorCode, string[] salesAgentFilter, long[] dtlKeyToExclude)
        {
            return GetPartialTransferItemTable(dbSetting, "IV", debtorCode, salesAgentFilter, dtlKeyToExclude);
        }

        /// <summary>Request for quotation lines of the creditor still open for partial transfer.</summary>
        public static DataTable GetPartialTransferItemFromRQTable(DBSetting dbSetting, string creditorCode, string[] purchaseAgentFilter, long[] dtlKeyToExclude)
        {
            return GetPartialTransferItemTable(dbSetting, "RQ", "CreditorCode", "PurchaseAgent", creditorCode, purchaseAgentFilter, dtlKeyToExclude);
        }

        /// <summary>Purchase order lines of the creditor still open for partial transfer.</summary>
        public static DataTable GetPartialTransferItemFromPOTable(DBSetting dbSetting, string creditorCode, string[] purchaseAgentFilter, long[] dtlKeyToExclude)
        {
            return GetPartialTransferItemTable(dbSetting, "PO", "CreditorCode", "PurchaseAgent", creditorCode, purchaseAgentFilter, dtlKeyToExclude);
        }

        /// <summary>Goods received note lines of the creditor still open for partial transfer.</summary>
        public static DataTable GetPartialTransferItemFromGRTable(DBSetting dbSetting, string creditorCode, string[] purchaseAgentFilter, long[] dtlKeyToExclude)
        {
            return GetPartialTransferItemTable(dbSetting, "GR", "CreditorCode", "PurchaseAgent", creditorCode, purchaseAgentFilter, dtlKeyToExclude);
        }

        /// <summary>Purchase invoice lines of the creditor still open for partial transfer.</summary>
        public static DataTable GetPartialTransferItemFromPITable(DBSetting dbSetting, string creditorCode, string[] purchaseAgentFilter, long[] dtlKeyToExclude)
        {
            return GetPartialTransferItemTable(dbSetting, "PI", "CreditorCode", "PurchaseAgent", creditorCode, purchaseAgentFilter, dtlKeyToExclude);
        }

        /// <summary>Quotations of the debtor that can be transferred whole.</summary>
        public static DataTable GetFullTransferItemFromQTTable(DBSetting dbSetting, string debtorCode, string[] salesAgentFilter, DevExpress.XtraGrid.Views.Base.ColumnView colView, long[] includeDocKeys, long[] partialDtlKeys)
        {
            return GetFullTransferItemTable(dbSetting, "QT", "DebtorCode", "SalesAgent", debtorCode, salesAgentFilter, includeDocKeys, partialDtlKeys);
        }

        /// <summary>Sales orders of the debtor that can be transferred whole.</summary>
        public static DataTable GetFullTransferItemFromSOTable(DBSetting dbSetting, string debtorCode, string[] salesAgentFilter, DevExpress.XtraGrid.Views.Base.ColumnView colView, long[] includeDocKeys, long[] partialDtlKeys)
        {
            return GetFullTransferItemTable(dbSetting, "SO", "DebtorCode", "SalesAgent", debtorCode, salesAgentFilter, includeDocKeys, partialDtlKeys);
        }

        /// <summary>Delivery orders of the debtor that can be transferred whole.</summary>
        public static DataTable GetFullTransferItemFromDOTable(DBSetting dbSetting, string debtorCode, string[] salesAgentFilter, DevExpress.XtraGrid.Views.Base.ColumnView colView, long[] includeDocKeys, long[] partialDtlKeys)
        {
            return GetFullTransferItemTable(dbSetting, "DO", "DebtorCode", "SalesAgent", debtorCode, salesAgentFilter, includeDocKeys, partialDtlKeys);
        }

        /// <summary>Invoices of the debtor that can be transferred whole.</summary>
        public static DataTable GetFullTransferItemFromIVTable(DBSetting dbSetting, string debtorCode, string[] salesAgentFilter, DevExpress.XtraGrid.Views.Base.ColumnView colView, long[] includeDocKeys, long[] partialDtlKeys)
        {
            return GetFullTransferItemTable(dbSetting, "IV", "DebtorCode", "SalesAgent", debtorCode, salesAgentFilter, includeDocKeys, partialDtlKeys);
        }

        /// <summary>Request for quotation documents of the creditor that can be transferred whole.</summary>
        public static DataTable GetFullTransferItemFromRQTable(DBSetting dbSetting, string creditorCode, string[] purchaseAgentFilter, DevExpress.XtraGrid.Views.Base.ColumnView colView, long[] includeDocKeys, long[] partialDtlKeys)
        {
            return GetFullTransferItemTable(dbSetting, "RQ", "CreditorCode", "PurchaseAgent", creditorCode, purchaseAgentFilter, includeDocKeys, partialDtlKeys);
        }

        /// <summary>Purchase orders of the creditor that can be transferred whole.</summary>
        public static DataTable GetFullTransferItemFromPOTable(DBSetting dbSetting, string creditorCode, string[] purchaseAgentFilter, DevExpress.XtraGrid.Views.Base.ColumnView colView, long[] includeDocKeys, long[] partialDtlKeys)
        {
            return GetFullTransferItemTable(dbSetting, "PO", "CreditorCode", "PurchaseAgent", creditorCode, purchaseAgentFilter, includeDocKeys, partialDtlKeys);
        }

        /// <summary>Goods received notes of the creditor that can be transferred whole.</summary>
        public static DataTable GetFullTransferItemFromGRTable(DBSetting dbSetting, string creditorCode, string[] purchaseAgentFilter, DevExpress.XtraGrid.Views.Base.ColumnView colView, long[] includeDocKeys, long[] partialDtlKeys)
        {
            return GetFullTransferItemTable(dbSetting, "GR", "CreditorCode", "PurchaseAgent", creditorCode, purchaseAgentFilter, includeDocKeys, partialDtlKeys);
        }

        /// <summary>Purchase invoices of the creditor that can be transferred whole.</summary>
        public static DataTable GetFullTransferItemFromPITable(DBSetting dbSetting, string creditorCode, string[] purchaseAgentFilter, DevExpress.XtraGrid.Views.Base.ColumnView colView, long[] includeDocKeys, long[] partialDtlKeys)
        {
            return GetFullTransferItemTable(dbSetting, "PI", "CreditorCode", "PurchaseAgent", creditorCode, purchaseAgentFilter, includeDocKeys, partialDtlKeys);
        }

        /// <summary>
        /// The account's documents of one kind (master rows, DocKey the primary key, which the
        /// transfer helpers Find by) offered for a whole-document transfer: not cancelled, with a
        /// line not yet wholly transferred (SmallestQty above TransferedQty) and none of their lines
        /// already taken one by one into the document being entered (partialDtlKeys); documents the
        /// entry already ticked (includeDocKeys) stay in the list whatever their lines show, so an
        /// untick can be seen. A non-empty agentFilter keeps only those agents' documents (the ticked
        /// ones too). accountColumn/agentColumn as for the partial transfer table.
        /// </summary>
        static DataTable GetFullTransferItemTable(DBSetting dbSetting, string docType, string accountColumn, string agentColumn, string accNo, string[] agentFilter, long[] includeDocKeys, long[] partialDtlKeys)
        {
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            System.Text.StringBuilder sql = new System.Text.StringBuilder(string.Format(
                "SELECT A.* FROM {0} A WHERE A.{1} = ? AND A.Cancelled = 'F'", docType, accountColumn));
            args.Add(accNo);
            if (agentFilter != null && agentFilter.Length > 0)
            {
                sql.Append(" AND A." + agentColumn + " IN (?");
                for (int i = 1; i < agentFilter.Length; i++)
                    sql.Append(", ?");
                sql.Append(")");
                args.AddRange(agentFilter);
            }
            System.Text.StringBuilder open = new System.Text.StringBuilder(string.Format(
                "(EXISTS (SELECT 1 FROM {0}DTL B WHERE B.DocKey = A.DocKey AND B.SmallestQty > B.TransferedQty)", docType));
            if (partialDtlKeys != null && partialDtlKeys.Length > 0)
            {
                open.Append(string.Format(" AND NOT EXISTS (SELECT 1 FROM {0}DTL C WHERE C.DocKey = A.DocKey AND C.DtlKey IN (?", docType));
                for (int i = 1; i < partialDtlKeys.Length; i++)
                    open.Append(", ?");
                open.Append("))");
                foreach (long key in partialDtlKeys)
                    args.Add(key);
            }
            open.Append(")");
            if (includeDocKeys != null && includeDocKeys.Length > 0)
            {
                open.Insert(0, "(");
                open.Append(" OR A.DocKey IN (?");
                for (int i = 1; i < includeDocKeys.Length; i++)
                    open.Append(", ?");
                open.Append("))");
                foreach (long key in includeDocKeys)
                    args.Add(key);
            }
            sql.Append(" AND ").Append(open.ToString());
            sql.Append(" ORDER BY A.DocDate, A.DocNo");
            DataTable table = dbSetting.GetDataTable(sql.ToString(), true, args.ToArray());
            if (table.Columns.Contains("DocKey"))
                table.PrimaryKey = new DataColumn[] { table.Columns["DocKey"] };
            return table;
        }

        static DataTable GetPartialTransferItemTable(DBSetting dbSetting, string docType, string debtorCode, string[] salesAgentFilter, long[] dtlKeyToExclude)
        {
            return GetPartialTransferItemTable(dbSetting, docType, "DebtorCode", "SalesAgent", debtorCode, salesAgentFilter, dtlKeyToExclude);
        }

        /// <summary>
        /// Lines of the account's documents of one kind that are not cancelled and not yet wholly
        /// transferred (SmallestQty above TransferedQty), with the master's number, date and agent.
        /// accountColumn/agentColumn name the master's account and agent columns (DebtorCode and
        /// SalesAgent on sales documents, CreditorCode and PurchaseAgent on purchase ones). A
        /// non-empty agentFilter keeps only those agents' documents; dtlKeyToExclude leaves those
        /// lines out.
        /// </summary>
        static DataTable GetPartialTransferItemTable(DBSetting dbSetting, string docType, string accountColumn, string agentColumn, string accNo, string[] salesAgentFilter, long[] dtlKeyToExclude)
        {
            System.Collections.Generic.List<object> args = new System.Collections.Generic.List<object>();
            System.Text.StringBuilder sql = new System.Text.StringBuilder(string.Format(
                "SELECT A.DocNo, A.DocDate, A.{2}, B.* FROM {0} A INNER JOIN {0}DTL B ON A.DocKey = B.DocKey " +
                "WHERE A.{1} = ? AND A.Cancelled = 'F' AND B.SmallestQty > B.TransferedQty", docType, accountColumn, agentColumn));
            args.Add(accNo);
            if (salesAgentFilter != null && salesAgentFilter.Length > 0)
            {
                sql.Append(" AND A." + agentColumn + " IN (?");
                for (int i = 1; i < salesAgentFilter.Length; i++)
                    sql.Append(", ?");
                sql.Append(")");
                args.AddRange(salesAgentFilter);
            }
            if (dtlKeyToExclude != null)
            {
                foreach (long key in dtlKeyToExclude)
                {
                    sql.Append(" AND B.DtlKey <> ?");
                    args.Add(key);
                }
            }
            sql.Append(" ORDER BY A.DocDate, A.DocNo, B.Seq");
            return dbSetting.GetDataTable(sql.ToString(), true, args.ToArray());
        }
    

        /// <summary>
        /// True when a line of the document (kind docType, key docKey) was transferred on: a line
        /// of a document that is not cancelled, of a kind it transfers to, names one of its lines
        /// as its source (FromDocType, FromDocDtlKey), as IsDetailPartialTransfered asks for one
        /// line. Cash sales and cash purchases transfer to credit notes and purchase returns.
        /// </summary>
        public static bool IsDocumentTransfered(DBSetting dbSetting, string docType, long docKey)
        {
            string[] targets;
            if (docType == "CS") targets = new string[] { "CN" };
            else if (docType == "CP") targets = new string[] { "PR" };
            else targets = GetPartialTransferTargets(docType);
            foreach (string target in targets)
            {
                string sql = string.Format("SELECT COUNT(*) FROM {0} A INNER JOIN {0}DTL B ON A.DocKey = B.DocKey " +
                    "WHERE B.FromDocType = ? AND B.FromDocDtlKey IN (SELECT DtlKey FROM {1}DTL WHERE DocKey = ?) AND A.Cancelled = 'F'", target, docType);
                if (CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(sql, docType, docKey)) > 0)
                    return true;
            }
            return false;
        }

        public static bool IsQTTransfered(DBSetting dbSetting, long docKey) { return IsDocumentTransfered(dbSetting, "QT", docKey); }
        public static bool IsSOTransfered(DBSetting dbSetting, long docKey) { return IsDocumentTransfered(dbSetting, "SO", docKey); }
        public static bool IsDOTransfered(DBSetting dbSetting, long docKey) { return IsDocumentTransfered(dbSetting, "DO", docKey); }
        public static bool IsIVTransfered(DBSetting dbSetting, long docKey) { return IsDocumentTransfered(dbSetting, "IV", docKey); }
        public static bool IsCSTransfered(DBSetting dbSetting, long docKey) { return IsDocumentTransfered(dbSetting, "CS", docKey); }
        public static bool IsRQTransfered(DBSetting dbSetting, long docKey) { return IsDocumentTransfered(dbSetting, "RQ", docKey); }
        public static bool IsPOTransfered(DBSetting dbSetting, long docKey) { return IsDocumentTransfered(dbSetting, "PO", docKey); }
        public static bool IsGRTransfered(DBSetting dbSetting, long docKey) { return IsDocumentTransfered(dbSetting, "GR", docKey); }
        public static bool IsPITransfered(DBSetting dbSetting, long docKey) { return IsDocumentTransfered(dbSetting, "PI", docKey); }
        public static bool IsCPTransfered(DBSetting dbSetting, long docKey) { return IsDocumentTransfered(dbSetting, "CP", docKey); }

        /// <summary>
        /// True when a line of a purchase return that is not cancelled names the cash purchase
        /// line (dtlKey) as its source; cash purchases transfer only to purchase returns.
        /// </summary>
        public static bool IsCPPartialTransfered(DBSetting dbSetting, long dtlKey)
        {
            return CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar(
                "SELECT COUNT(*) FROM PR A INNER JOIN PRDTL B ON A.DocKey = B.DocKey WHERE B.FromDocType = ? AND B.FromDocDtlKey = ? AND A.Cancelled = 'F'", "CP", dtlKey)) > 0;
        }
    }
}
