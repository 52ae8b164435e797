namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    /// <summary>
    /// The modes the A/R refund edit window passes to its SwitchFormMode(int): 0 edit, 1 view.
    /// </summary>
    public static class ARRefundFormMode
    {
        public const int Edit = 0;
        public const int View = 1;
    }
}
