/*
 * Holds two serializable flags and one height value, starting at false, zero and false.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    [Serializable]
    public class CancelSOSetting
    {
        public bool CheckKeepAfterSave = false;
        public int InstantInfoHeight = 0;
        public bool MaximizeWindow = false;
    }
}
