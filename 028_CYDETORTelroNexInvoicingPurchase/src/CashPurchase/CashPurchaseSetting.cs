/*
 * Serializable holder for three public form preferences: two flags and a panel height.
 */
using CYDETOR.Utils;
using System;

namespace CYDETOR.TelroNex.Invoicing.Purchase.CashPurchase
{
    [Serializable]
    public class CashPurchaseSetting
    {     
        public bool CheckKeepAfterSave;
        public int InstantInfoHeight;
        public bool MaximizeWindow;
    }
}
