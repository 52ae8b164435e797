using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
}
