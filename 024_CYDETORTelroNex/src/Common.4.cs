using DevExpress.XtraPrinting;
using CYDETOR.Printer;
using CYDETOR.FormulaEngine;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
}
