// Stand-in for DevExpress NavigatorButtonsTextLocation: where a navigator shows its "Record N of M" text.
namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonsTextLocation
    {
        None,
        Begin,
        Center,
        End
    }
}
