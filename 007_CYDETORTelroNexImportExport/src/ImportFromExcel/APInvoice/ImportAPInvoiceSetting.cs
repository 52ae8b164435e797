/*
 * Holds two public integer settings in a class marked serializable.
 */
using System;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.APInvoice
{
    [Serializable]
    public class ImportAPInvoiceSetting
    {
        public int RichTextFont;
        public int RichTextSize;
    }
}
