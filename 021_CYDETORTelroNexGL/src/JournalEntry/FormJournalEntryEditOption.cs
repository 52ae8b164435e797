/*
 * Option holders for the journal entry form: a serializable keep-after-save flag, and a
 * proceed-to-new toggle that defaults to true.
 */
using System;
using System.Xml.Serialization;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
    [Serializable]
    public class JournalEntryKeepAfterSave
    {
        public bool CheckKeepAfterSave;
    }

    public class FormJournalEntryEditOption
    {
        public bool ShowProceedNewJournalEntry { get; set; } = true;
    }
}
