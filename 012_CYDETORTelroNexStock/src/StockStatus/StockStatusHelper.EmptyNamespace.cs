using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
 using CYDETOR.TelroNex.SearchFilter;
 using CYDETOR.TelroNex.LicenseControl;
 using CYDETOR.TelroNex.Controller;

namespace CYDETOR.TelroNex.Stock.StockStatus
{
}
