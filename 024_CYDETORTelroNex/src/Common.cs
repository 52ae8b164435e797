using CYDETOR.FormulaEngine.FormulaControl;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.UI;
using System.Transactions;
using System.Windows.Forms;

namespace CYDETOR.TelroNex
{
}
