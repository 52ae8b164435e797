/*
 * Serializable holder of two public integer rich-text settings, both zero in a newly constructed
 * instance.
 */
using CYDETOR.Data;
using System;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.JournalEntry
{
    [Serializable()]
    public class ImportJournalEntrySetting
    {
        //=============SERIALIZATION VARIABLES============
        public int RichTextFont = 0;
        /// <summary>
        /// No initializer, so it also defaults to zero.
        /// </summary>
        public int RichTextSize;
        //================================================
    }

}
