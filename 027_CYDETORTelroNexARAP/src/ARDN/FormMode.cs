namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// The modes the A/R and A/P edit windows pass to their SwitchFormMode(int): 0 lets the user
    /// edit, 1 shows the document read-only with the view-mode buttons (edit, delete, close,
    /// print, navigator).
    /// </summary>
    public static class FormMode
    {
        public const int Edit = 0;
        public const int View = 1;
    }
}
