using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.Setting;
using CYDETOR.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.SearchFilter;
using System.Transactions;
using CYDETOR.TelroNex.Outlet.New;
using CYDETOR.Images;
using CYDETOR.Accounting;

namespace CYDETOR.TelroNex
{
}
