using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Application;
using CYDETOR.TelroNex.Outlook;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.Data.ExpressionBuilder;
using CYDETOR.TelroNex.UnrealizedGainLoss;
using CYDETOR.TelroNex.DBUtils;
using CYDETOR.TelroNex.Search;
using CYDETOR.TelroNex.CustomReport;
using CYDETOR.TelroNex.CashFlowReportDefinition;
using CYDETOR.TelroNex.PrintOut;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.PivotGrid;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.GL.MultiDimensionalLedgerAnalysis {
    /// <summary>
    /// Called with a FormControlUtil so a caller can set up the analysis form's controls before it
    /// is used.
    /// </summary>
    public delegate void InitFormControlDelegate(FormControlUtil util);
}
