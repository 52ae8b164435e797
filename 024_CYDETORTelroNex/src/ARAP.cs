using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.CreditorBalance;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.ARAP.DebtorBalance;
using System.Windows.Forms;
using CYDETOR.TelroNex.Authentication; 

namespace CYDETOR.TelroNex
{
}
