/*
 * Declares the void handler signature for events that carry ARCNGetGainLossEventArgs, whose Cancel
 * flag a handler can set.
 */
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Invoicing;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    public delegate void ARCNGetGainLossEventHandler(object sender, ARCNGetGainLossEventArgs e);
}
