// Stand-in for DevExpress ButtonPredefines: the built-in glyph kinds of an editor button.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Glyph,
        Ellipsis,
        Combo,
        DropDown,
        Delete,
        OK,
        Close,
        Plus,
        Minus,
        Left,
        Right,
        Up,
        Down,
        Search,
        Clear
    }
}
