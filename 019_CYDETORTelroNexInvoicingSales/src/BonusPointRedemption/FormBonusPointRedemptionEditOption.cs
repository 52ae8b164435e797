/*
 * Option holder with one flag, which stays true unless a caller sets it.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    public class FormBonusPointRedemptionEditOption
    {
        public Boolean ShowProceedNewBonusPointRedemption { get; set; } = true;
    }
}
