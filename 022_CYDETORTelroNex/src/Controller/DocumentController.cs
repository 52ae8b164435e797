/*
 * Declares a print callback that takes a single flag, useDefaultReport, so a caller can ask for
 * printing with or without the default report.
 */
using System.Windows.Forms;
using DevExpress.XtraReports.UI;
using DevExpress.XtraPrinting;
using DevExpress.XtraPrinting.Viewer;
using DevExpress.XtraLayout;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.CommonForms;
using CYDETOR.TelroNex.Controls;

namespace CYDETOR.TelroNex.Controller
{
    public delegate void PrintWithDefaultReportMethodInvoker(bool useDefaultReport);
}
