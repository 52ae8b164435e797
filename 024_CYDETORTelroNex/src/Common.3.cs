using DevExpress.XtraEditors;
using CYDETOR.Setting;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.Expression;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex
{
}
