/*
 * Serializable holder of three debit note window settings as public fields.
 */
using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.DebitNote
{
    [Serializable()]
    public class DebitNoteSetting
    {
        public bool CheckKeepAfterSave;
        public int InstantInfoHeight;
        public bool MaximizeWindow;

    }
}
