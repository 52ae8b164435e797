// Stand-in for DevExpress AutoCompleteType: how a regular-expression mask completes typed text.
namespace DevExpress.XtraEditors.Mask
{
    public enum AutoCompleteType
    {
        Default,
        None,
        Strong,
        Optimistic
    }
}
