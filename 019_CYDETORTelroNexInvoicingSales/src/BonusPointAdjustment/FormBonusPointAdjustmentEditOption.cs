/*
 * Holds one settable option, ShowProceedNewBonusPointAdjustment, which starts as true on each new
 * instance until a caller sets it.
 */
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    public class FormBonusPointAdjustmentEditOption
    {
        public FormBonusPointAdjustmentEditOption()
        {
        }

        public bool ShowProceedNewBonusPointAdjustment { get; set; } = true;
    }
}
