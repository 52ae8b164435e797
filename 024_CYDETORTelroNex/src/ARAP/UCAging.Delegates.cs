/*
 * Adds a private delegate type to the partial UCAging control that pairs a DataTable with an
 * account type.
 */
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.ARAP {
    public partial class UCAging : DevExpress.XtraEditors.XtraUserControl   {
        /// <summary>
        /// Any method matching this delegate takes the table together with its AccountInquiry
        /// account type.
        /// </summary>
        private delegate void OnDataSourceChangedDelegate(DataTable table, CYDETOR.TelroNex.GL.AccountInquiry.AccountType accountType);
    }
}
