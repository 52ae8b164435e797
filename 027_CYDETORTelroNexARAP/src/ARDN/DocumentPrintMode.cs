namespace CYDETOR.TelroNex.ARAP.ARDN
{
    /// <summary>
    /// What the debit note edit window's SaveRecord(int) does after saving: 1 prints, 2 previews,
    /// anything else only saves.
    /// </summary>
    public static class DocumentPrintMode
    {
        public const int Save = 0;
        public const int Print = 1;
        public const int Preview = 2;
    }
}
