/*
 * Serializable settings object holding one flag, MaximizeWindow, which defaults to false.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing.Purchase
{
    [Serializable]
    public class PurchaseTransferSetting
    {
        public PurchaseTransferSetting() { }
        public bool MaximizeWindow = false;
    }
}
