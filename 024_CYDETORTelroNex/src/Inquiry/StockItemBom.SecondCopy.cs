using System;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Inquiry
{
    /// <summary>
    /// Represents the inquiry class of stock item BOM
    /// </summary>
    public class StockItemBom
    {
        /// <summary>
        /// Hold the DBSetting of this instance
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// Hold the DataTable containing the StockItem BOM
        /// </summary>
        protected DataTable myStockItemBomTable;

        /// <summary>
        /// Constructor of StockItemBom
        /// </summary>
        public StockItemBom()
        {
            myStockItemBomTable = new DataTable("StockItemBom");
        }

        /// <summary>
        /// Gets the DataTable containing StockItemBom DataTable
        /// </summary>
        public DataTable StockItemBomTable
        {
            get { return myStockItemBomTable; }
        }

        /// <summary>
        /// Creates StockItemBom by DBSetting
        /// </summary>
        /// <param name="dbSetting">The DBSetting being used create StockItemBom</param>
        public static StockItemBom Create(DBSetting dbSetting)
        {
            StockItemBom aStockItemBom = null;
            if (dbSetting == null)
            { throw new ArgumentNullException(); }

            if (dbSetting.ServerType == DBServerType.SQL)
                aStockItemBom = new StockItemBomSql();
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            aStockItemBom.myDBSetting = dbSetting;

            return aStockItemBom;
        }

        /// <summary>
        /// Gets the DataTable containing Item BOM detail
        /// </summary>
        /// <param name="itemCode">The ItemCode to search for BOM</param>
        public DataTable Inquiry(string itemCode)
        {
            // Each call replaces the table, so a reference taken from StockItemBomTable earlier
            // keeps the old result.
            myStockItemBomTable = LoadItemBOMData(itemCode);
            return myStockItemBomTable;
        }

        /// <summary>
        /// Recursive BOM
        /// </summary>
        /// <param name="row">DataRow</param>
        /// <param name="treeList1">TreeList Control</param>
        /// <param name="parentNode">Parent Node</param>
        public void RecursiveBom(DataRow row, DevExpress.XtraTreeList.TreeList treeList1, DevExpress.XtraTreeList.Nodes.TreeListNode parentNode)
        {
            string aitemcode = row["SubItemCode"].ToString();
            // The children are loaded before the node is added so the check below can stop
            // recursion at leaf items.
            DataTable SubBom = LoadItemBOMData(aitemcode);
            DevExpress.XtraTreeList.Nodes.TreeListNode aNode;
            // A null parentNode makes the row a root node; otherwise it becomes a child of
            // parentNode.
            if (parentNode == null)
                aNode = treeList1.AppendNode(new object[] { aitemcode, row["Description"], "", row["Qty"], row["OverheadCost"] }, null);
            else
                aNode = treeList1.AppendNode(new object[] { aitemcode, row["Description"], "",row["Qty"], row["OverheadCost"] }, parentNode);
          
            // Recursion stops only at items with no BOM rows, so a BOM that refers back to one of
            // its own ancestors recurses without end.
            if (SubBom.Rows.Count == 0)
            {
                return;
            }

            // Each component row becomes a child of aNode and expands its own sub-BOM, so the tree
            // depth follows the BOM depth.
            foreach (DataRow subrow in SubBom.Rows)
            {
                RecursiveBom(subrow, treeList1, aNode);
            }
            
        }

        /// <summary>
        /// Loads all item codes having a BOM
        /// </summary>
        protected virtual DataTable LoadAllBOMItems()
        { return null; }

        /// <summary>
        /// Loads the item BOM data
        /// </summary>
        /// <param name="itemCode">The item code.</param>
        protected virtual DataTable LoadItemBOMData(string itemCode)
        { return null; }
    }

    public class StockItemBomSql : StockItemBom
    {
        protected override DataTable LoadAllBOMItems()
        {
            DataTable result = myDBSetting.GetDataTable("SELECT DISTINCT ItemCode FROM ItemBOM", false);
            // The primary key on ItemCode lets callers use Rows.Find to test whether an item has a
            // BOM.
            result.PrimaryKey = new DataColumn[] { result.Columns["ItemCode"] };
            return result;
        }

        protected override DataTable LoadItemBOMData(string itemCode)
        {
            // The inner join drops BOM lines whose SubItemCode has no Item row, so those
            // components never appear in the tree.
            return myDBSetting.GetDataTable(
                "SELECT A.*, B.Description FROM ItemBOM A INNER JOIN Item B ON A.SubItemCode = B.ItemCode WHERE A.ItemCode = @ItemCode"
                , false
                , new System.Data.SqlClient.SqlParameter("@ItemCode", itemCode));
        }
    }
}
