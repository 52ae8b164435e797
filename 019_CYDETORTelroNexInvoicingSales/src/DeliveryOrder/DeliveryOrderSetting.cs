/*
 * A serializable holder of three public fields with no logic: a keep-after-save check flag, an
 * instant info height and a window maximize flag.
 */
using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.Sales.DeliveryOrder
{
    [Serializable]
    public class DeliveryOrderSetting
    {
        #region Fields
        public bool CheckKeepAfterSave;
        public int InstantInfoHeight;
        public bool MaximizeWindow;
        #endregion
    }
}
