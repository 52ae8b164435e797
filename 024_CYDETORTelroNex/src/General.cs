using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using System.Transactions;

namespace CYDETOR.TelroNex
{
}
