/*
 * Serializable class carrying two public integer fields, with no behavior.
 */
using System;


namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APPayment
{
    [Serializable]
    public class ImportAPPaymentSetting
    {
        public int RichTextFont;
        public int RichTextSize;
    }
}
