// The modes FormAPCNEdit.SwitchFormMode(int) takes: it treats 1 as view (read only) and any other
// value as editable; knock-off is editing the knock-off of a saved credit note. Exists nowhere in
// the tree; written from the callers.
namespace CYDETOR.TelroNex.ARAP.APCN
{
    public static class APCNFormMode
    {
        public const int Edit = 0;
        public const int View = 1;
        public const int KnockOff = 2;
    }
}
