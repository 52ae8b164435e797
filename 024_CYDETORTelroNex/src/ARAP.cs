using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP.CreditorBalance;
using DevExpress.XtraEditors;
using CYDETOR.XmlHelpSystem;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.ARAP.DebtorBalance;
using CYDETOR.Setting;
using System.Windows.Forms;
using CYDETOR.TelroNex.Localization;
using CYDETOR.TelroNex.Utils;
using CYDETOR.TelroNex.Authentication; 

namespace CYDETOR.TelroNex
{
}
