namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    /// <summary>
    /// What the A/R refund edit window's SaveRecord(int) does after saving (passed as its int):
    /// 1 prints, 2 previews, 0 only saves.
    /// </summary>
    public enum PrintType
    {
        None = 0,
        Normal = 1,
        Preview = 2
    }
}
