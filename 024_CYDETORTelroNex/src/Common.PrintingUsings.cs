using DevExpress.XtraPrinting;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
}
