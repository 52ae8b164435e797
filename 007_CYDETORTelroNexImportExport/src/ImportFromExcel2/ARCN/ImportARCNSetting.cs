/*
 * Serializable holder for two integer rich-text settings, each defaulting to zero.
 */
using System;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.ARCN
{
    [Serializable]
    public class ImportARCNSetting
    {
        public int RichTextFont = 0;
        public int RichTextSize = 0;
    }
}
