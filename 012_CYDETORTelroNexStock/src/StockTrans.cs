using System;
using System.Data;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.Stock
{
    /// <summary>
    /// The stock movements of one document (DocType and DocKey, e.g. "SA" and the adjustment's
    /// DocKey), collected line by line and handed to StockCosting.Add as a whole. Incoming lines
    /// have a positive Qty with their unit cost; outgoing lines a negative Qty (their cost comes
    /// from costing). ReferTo ties a line to the line whose cost it takes: a negative value is
    /// minus the DtlKey of a line of this document (a transfer's incoming line refers to its
    /// outgoing line), a positive value the StockDTLKey of an earlier movement (a return refers
    /// to the delivery it returns), 0 none.
    /// </summary>
    public class StockTrans
    {
        private readonly DBSetting myDBSetting;
        private readonly string myDocType;
        private readonly long myDocKey;
        private readonly DataTable myTable;

        public StockTrans(DBSetting dbSetting, string docType, long docKey)
        {
            if (docType == null || docType.Length == 0)
                throw new ArgumentException("A stock transaction needs its document type.", "docType");
            myDBSetting = dbSetting;
            myDocType = docType;
            myDocKey = docKey;

            myTable = new DataTable("StockTrans");
            myTable.Columns.Add("DtlKey", typeof(long));
            myTable.Columns.Add("ItemCode", typeof(string));
            myTable.Columns.Add("UOM", typeof(string));
            myTable.Columns.Add("Location", typeof(string));
            myTable.Columns.Add("BatchNo", typeof(object));
            myTable.Columns.Add("ProjNo", typeof(object));
            myTable.Columns.Add("DeptNo", typeof(object));
            myTable.Columns.Add("DocDate", typeof(DateTime));
            myTable.Columns.Add("Qty", typeof(decimal));
            myTable.Columns.Add("InputCost", typeof(decimal));
            myTable.Columns.Add("ReferTo", typeof(long));
            myTable.Columns.Add("TotalCost", typeof(decimal));
        }

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
        }

        public string DocType
        {
            get { return myDocType; }
        }

        public long DocKey
        {
            get { return myDocKey; }
        }

        /// <summary>The lines in the order added; TotalCost is DBNull until costing has run.</summary>
        public DataTable Table
        {
            get { return myTable; }
        }

        /// <summary>
        /// Adds one movement. An empty batch, project or department is kept as DBNull, the way
        /// StockDTL stores "none".
        /// </summary>
        public void Add(long dtlKey, string itemCode, string uom, string location, object batchNo, object projNo, object deptNo,
            DateTime docDate, decimal qty, decimal unitCost, long referTo)
        {
            if (itemCode == null || itemCode.Length == 0)
                throw new ArgumentException("A stock movement needs its item code.", "itemCode");
            DataRow row = myTable.NewRow();
            row["DtlKey"] = dtlKey;
            row["ItemCode"] = itemCode;
            row["UOM"] = uom == null ? "" : uom;
            row["Location"] = location == null ? "" : location;
            row["BatchNo"] = EmptyToNull(batchNo);
            row["ProjNo"] = EmptyToNull(projNo);
            row["DeptNo"] = EmptyToNull(deptNo);
            row["DocDate"] = docDate;
            row["Qty"] = qty;
            row["InputCost"] = unitCost;
            row["ReferTo"] = referTo;
            row["TotalCost"] = DBNull.Value;
            myTable.Rows.Add(row);
        }

        /// <summary>A movement that refers to no other line (ReferTo 0): the delivery order's lines.</summary>
        public void Add(long dtlKey, string itemCode, string uom, string location, object batchNo, object projNo, object deptNo,
            DateTime docDate, decimal qty, decimal unitCost)
        {
            Add(dtlKey, itemCode, uom, location, batchNo, projNo, deptNo, docDate, qty, unitCost, 0);
        }

        private static object EmptyToNull(object value)
        {
            if (value == null || value == DBNull.Value || value.ToString().Length == 0)
                return DBNull.Value;
            return value;
        }

        /// <summary>
        /// The total cost costing gave the line of this DtlKey (negative for stock issued); false
        /// while the line is not in this transaction or has not been costed.
        /// </summary>
        public bool GetTotalCost(long dtlKey, ref decimal totalCost)
        {
            foreach (DataRow row in myTable.Rows)
            {
                if ((long)row["DtlKey"] == dtlKey && row["TotalCost"] != DBNull.Value)
                {
                    totalCost = (decimal)row["TotalCost"];
                    return true;
                }
            }
            return false;
        }
    }
}
