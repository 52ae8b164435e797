namespace CYDETOR.TelroNex.GL.JournalEntry
{
    /// <summary>
    /// A helper to make use of the protected function of class JournalEntryCommand
    /// </summary>
    public class InternalJournalEntryCommandHelper
    {
        /// <summary>
        /// Exposes the protected DeleteData of JournalEntryCommand so callers outside its class
        /// hierarchy can delete a journal entry by its document key.
        /// </summary>
        public static void DeleteByDocKey(JournalEntryCommand cmd, long docKey)
        {
            cmd.DeleteData(docKey);
        }
    }
}
