namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    /// <summary>
    /// What the A/R payment edit window's SaveRecord(int) does after saving: 1 prints, 2 previews,
    /// anything else only saves.
    /// </summary>
    public static class SaveRecordOption
    {
        public const int ToSave = 0;
        public const int SaveAndPrint = 1;
        public const int SaveAndPreview = 2;
    }
}
