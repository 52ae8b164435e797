/*
 * A two-member choice between a sales type and a purchase type.
 */
#region Using Clause
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;
#endregion Using Clause

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    public enum SelectRoundPriceType
    {
        SalesType,
        PurchaseType
    }
}
