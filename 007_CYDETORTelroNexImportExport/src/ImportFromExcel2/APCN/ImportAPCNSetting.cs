/*
 * Serializable holder of two integer rich-text settings, both defaulting to zero.
 */
using System;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.APCN
{
    [Serializable]
    public class ImportAPCNSetting
    {
        public int RichTextFont = 0;
        public int RichTextSize = 0;
    }
}
