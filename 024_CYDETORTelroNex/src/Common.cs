using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using System.Transactions;
using System.Windows.Forms;

namespace CYDETOR.TelroNex
{
}
