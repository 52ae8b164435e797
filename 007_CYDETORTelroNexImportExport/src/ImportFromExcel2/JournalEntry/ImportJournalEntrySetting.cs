/*
 * Serializable holder of two integer rich-text fields, both starting at zero.
 */
using System;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel2.JournalEntry
{
    [Serializable]
    public class ImportJournalEntrySetting
    {
        public int RichTextFont = 0;
        public int RichTextSize;
    }
}
