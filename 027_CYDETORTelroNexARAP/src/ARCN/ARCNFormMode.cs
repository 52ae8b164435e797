namespace CYDETOR.TelroNex.ARAP.ARCN
{
    /// <summary>
    /// The modes the A/R credit note edit window passes to its SwitchFormMode(int): 0 edit,
    /// 1 view, 3 knock-off (the note itself read-only, only its knock-off rows editable).
    /// </summary>
    public static class ARCNFormMode
    {
        public const int Edit = 0;
        public const int View = 1;
        public const int KnockOff = 3;
    }
}
