/*
 * Supplies a lookup editor for picking an item's costing method from a fixed, in-memory list.
 * FillDataTable builds a byte Value column and a localized CostingMethod text column, then adds
 * one row per costing method, and SetupLookupEdit binds the editor to those same column names, so
 * the names must match in both methods.
 */
using System.Text;

namespace CYDETOR.TelroNex.Stock.Item
{
    public class CostingMethodLookupEditBuilder : CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx
    {
        protected override void FillDataTable(string SQLSelect)
        {
            System.Data.DataColumn myDataColumn = new System.Data.DataColumn();

            // Value holds each enum member cast to byte, which is what the editor stores as the
            // selected value.
            myDataColumn.DataType = typeof(byte);
            myDataColumn.AllowDBNull = false;
            myDataColumn.Caption = "Value";
            myDataColumn.ColumnName = "Value";

            myDataTable.Columns.Add(myDataColumn);

            myDataColumn = new System.Data.DataColumn();

            myDataColumn.DataType = typeof(string);
            myDataColumn.AllowDBNull = false;
            myDataColumn.Caption = "Costing Method";
            myDataColumn.ColumnName = "CostingMethod";

            myDataTable.Columns.Add(myDataColumn);

            // Each row pairs a member's byte value with its localized name.
            myDataTable.Rows.Add(new object[] { (byte)CostingMethod.FixedCost, CYDETOR.Localization.Localizer.GetString(CostingMethod.FixedCost) });
            myDataTable.Rows.Add(new object[] { (byte)CostingMethod.WeightedAverage, CYDETOR.Localization.Localizer.GetString(CostingMethod.WeightedAverage) });
            myDataTable.Rows.Add(new object[] { (byte)CostingMethod.FIFO, CYDETOR.Localization.Localizer.GetString(CostingMethod.FIFO) });
            myDataTable.Rows.Add(new object[] { (byte)CostingMethod.LIFO, CYDETOR.Localization.Localizer.GetString(CostingMethod.LIFO) });
            myDataTable.Rows.Add(new object[] { (byte)CostingMethod.MostRecently, CYDETOR.Localization.Localizer.GetString(CostingMethod.MostRecently) });
        }

        protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "CostingMethod";
            lookupEdit.ValueMember = "Value";

            // Clearing first leaves only the display column, so the byte value stays hidden in the
            // popup, whose width matches that column.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CostingMethod", "Costing Method", 150));
            lookupEdit.PopupWidth = 150;
        }

        /// <summary>
        /// Always reports zero changes to the base class.
        /// </summary>
        protected override int GetChangeCount()
        {
            return 0;
        }
    }
}
