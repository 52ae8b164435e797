/*
 * Value type grouping five DataTable references. Copying the struct copies the references, so
 * every copy shares the same tables.
 */
using System.Data;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
    public struct FormItemPackageCmdDataTables
    {
        public DataTable dtEditView;
        public DataTable dtCancel;
        public DataTable dtDelete;
        public DataTable dtCmd;
        public DataTable dtPrint;
    }
}
