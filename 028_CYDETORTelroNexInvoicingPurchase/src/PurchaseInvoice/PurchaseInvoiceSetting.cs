/*
 * Serializable purchase invoice window settings: keep-after-save, instant-info height and
 * maximizing, all as public fields.
 */
using System;

using CYDETOR.TelroNex;


namespace CYDETOR.TelroNex.Invoicing.Purchase.PurchaseInvoice
{
    [Serializable]
    public class PurchaseInvoiceSetting
    {
        public bool CheckKeepAfterSave;
        public int InstantInfoHeight;
        public bool MaximizeWindow;
    }

}
