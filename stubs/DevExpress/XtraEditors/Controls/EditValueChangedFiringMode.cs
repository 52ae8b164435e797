// Stand-in for DevExpress EditValueChangedFiringMode: when an editor raises EditValueChanged
// (the stand-in raises it at once in either mode).
namespace DevExpress.XtraEditors.Controls
{
    public enum EditValueChangedFiringMode
    {
        Default,
        Buffered
    }
}
