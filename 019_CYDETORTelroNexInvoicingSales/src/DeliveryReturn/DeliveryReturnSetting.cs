/*
 * Serializable holder of two public boolean flags, both false by default.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryReturn
{
    [Serializable]
    public class DeliveryReturnSetting
    {
        public bool CheckKeepAfterSave;
        public bool MaximizeWindow;
    }
}
