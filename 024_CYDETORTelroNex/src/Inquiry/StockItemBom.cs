/*
 * Reads an item's bill of materials from the ItemBOM table, joined with Item for each part's
 * description, and can unfold it level by level into a DevExpress TreeList. Create returns the SQL
 * subclass with the database setting attached. Inquiry loads the direct parts of one item.
 * RecursiveBom turns one of those rows into a node and calls itself for that part's own parts.
 */
#region "Using Namespaces"

using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.XtraUtils;
using CYDETOR.Application;

using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

#endregion

namespace CYDETOR.TelroNex.Inquiry
{
    public class StockItemBom
    {
        #region Protected Variables

        protected DBSetting myDBSetting;
        protected DataTable myStockItemBomTable;

        #endregion
        
        #region Constructors

        public StockItemBom()
        {
            myStockItemBomTable = new DataTable("StockItemBom");    
        }

        #endregion

        #region Properties

        public DataTable StockItemBomTable
        {
            get { return myStockItemBomTable; }
        }

        #endregion

        #region Static Members

        /// <summary>
        /// Throws ArgumentNullException for a null setting; any server type other than SQL is
        /// handed to ThrowServerTypeNotSupportedException.
        /// </summary>
        public static StockItemBom Create(DBSetting dbSetting)
        {
            StockItemBom aStockItemBom = null;

            if (dbSetting == null)
                throw new ArgumentNullException();

            if (dbSetting.ServerType == DBServerType.SQL)
            {
                aStockItemBom = new StockItemBomSql();
            }
            else
            {
                dbSetting.ThrowServerTypeNotSupportedException();
            }

            aStockItemBom.myDBSetting = dbSetting;
            return aStockItemBom;
        }

        #endregion

        #region Public Functions

        public DataTable Inquiry(string itemCode)
        {
            // The field is replaced by a new table on each call, so StockItemBomTable shows the
            // result of the last inquiry.
            myStockItemBomTable = LoadItemBOMData(itemCode);
            return myStockItemBomTable;
        }

        public void RecursiveBom(DataRow row, TreeList treeList1, TreeListNode parentNode)
        {
            string bomItemCode = row["SubItemCode"].ToString();
            DataTable aTable = LoadItemBOMData(bomItemCode);
            TreeListNode aTreeListNode;
            if (parentNode == null)
            {
                // Node values follow the tree's column order SubItemCode, Description, ItemCode,
                // Qty, OverheadCost, with an empty ItemCode cell.
                aTreeListNode = treeList1.AppendNode(new object[] { bomItemCode, row["Description"], "", row["Qty"], row["OverheadCost"] }, null);
            }
            else
            {
                aTreeListNode = treeList1.AppendNode(new object[] { bomItemCode, row["Description"], "", row["Qty"], row["OverheadCost"] }, parentNode);
            }
            // Recursion stops at a part with no BOM rows of its own. Example: if A lists B and C
            // and B lists D, the rows of A give node B with child D, then node C.
            if (aTable.Rows.Count == 0)
            {
                return;
            }
            foreach (DataRow subItemRow in aTable.Rows)
            {
                this.RecursiveBom(subItemRow, treeList1, aTreeListNode);
            }
        }

        #endregion

        #region Virtual Functions

        protected virtual DataTable LoadAllBOMItems()
        { return null; }

        protected virtual DataTable LoadItemBOMData(string itemCode)
        { return null; }

        #endregion
    }

    public class StockItemBomSql : StockItemBom
    {
        protected override DataTable LoadAllBOMItems()
        {
            // Setting ItemCode as the primary key lets the result be searched by item code.
            DataTable result = myDBSetting.GetDataTable("SELECT DISTINCT ItemCode FROM ItemBOM", false);
            result.PrimaryKey = new DataColumn[] { result.Columns["ItemCode"] };
            return result;
        }

        protected override DataTable LoadItemBOMData(string itemCode)
        {
            return myDBSetting.GetDataTable("SELECT A.*, B.Description FROM ItemBOM A INNER JOIN Item B ON A.SubItemCode = B.ItemCode WHERE A.ItemCode = @ItemCode", false, new SqlParameter("@ItemCode", itemCode));
        }
    }
}
