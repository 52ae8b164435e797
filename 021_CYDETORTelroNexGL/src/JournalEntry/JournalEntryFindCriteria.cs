/*
 * Serializable holder of three public boolean flags, one per named field.
 */
using System;

namespace CYDETOR.TelroNex.GL.JournalEntry
{

    [Serializable()]
    public class JournalEntryFindCriteria
    {
        public bool Description;
        public bool DocNo;
        public bool DocDate;
    }

}
