/*
 * Serializable settings holding one summary panel height and a maximize flag that defaults to
 * false.
 */
using System;

namespace CYDETOR.TelroNex.GL.AccountBalanceInquiry
{
    [Serializable]
    public class FormTransactionDetailsSetting
    {
        public int PanelControlSummaryHeight;
        public bool Maximize = false;
    }
}
