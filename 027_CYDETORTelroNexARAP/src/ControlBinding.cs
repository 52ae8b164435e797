// Written from its callers (the debtor, creditor and AR refund edit forms bind their editors as
// `textEditAccNo.Bind(table, "AccNo")`): the extension form of CYDETOR.Controls.Utils.Bind.
namespace CYDETOR.Controls
{
    public static class ControlBinding
    {
        /// <summary>
        /// Binds the control to dataMember of dataSource the way Utils.Bind does (Text for labels,
        /// Rtf for memo edits, Links for link boxes, EditValue otherwise).
        /// </summary>
        public static void Bind(this System.Windows.Forms.Control control, object dataSource, string dataMember)
        {
            Utils.Bind(control, dataSource, dataMember);
        }
    }
}
