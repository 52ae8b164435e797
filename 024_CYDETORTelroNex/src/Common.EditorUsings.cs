using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Document;
using DevExpress.XtraGrid.Views.Grid;

namespace CYDETOR.TelroNex
{
}
