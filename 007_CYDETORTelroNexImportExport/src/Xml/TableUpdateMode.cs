namespace CYDETOR.TelroNex.ImportExport.Xml
{
    /// <summary>
    /// The counts a converter reports through ProgressSaveTableUpdateDelegate around one record
    /// (the debit note's import): Start names the record without moving the progress on, Done
    /// moves it on by the one record, as the other converters report 1 per record saved.
    /// </summary>
    public static class TableUpdateMode
    {
        public const int Start = 0;
        public const int Done = 1;
    }
}
