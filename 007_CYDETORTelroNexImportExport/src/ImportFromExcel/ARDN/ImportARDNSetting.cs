/*
 * Serializable holder for two integer rich-text settings, font and size.
 */
using System;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARDN
{
    [Serializable]
    public class ImportARDNSetting
    {
        public int RichTextFont;
        public int RichTextSize;
    }
}
