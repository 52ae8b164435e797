/*
 * Serializable holder for two public integer rich-text settings: font and size.
 */
using System;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARDN
{
    [Serializable]
    public class ImportARDNSetting
    {
        public int RichTextFont;
        public int RichTextSize;
    }
}
