// Stand-in for DevExpress AnimationType: how bar menus open.
namespace DevExpress.XtraBars
{
    public enum AnimationType
    {
        Default,
        System,
        None,
        Fade,
        Slide,
        Unfold,
        Random
    }
}
