/*
 * Declares a single delegate type for routines that initialise form controls.
 */
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.UnrealizedGainLoss;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;

namespace CYDETOR.TelroNex.GL.MultiDimensionalLedgerAnalysis {
    /// <summary>
    /// Any void method taking one FormControlUtil can be assigned to this delegate.
    /// </summary>
    public delegate void InitFormControlDelegate(FormControlUtil util);
}
