// Stand-in for DevExpress BorderSide: which borders of a report control or brick are drawn.
using System;

namespace DevExpress.XtraPrinting
{
    [Flags]
    public enum BorderSide
    {
        None = 0,
        Left = 1,
        Top = 2,
        Right = 4,
        Bottom = 8,
        All = Left | Top | Right | Bottom
    }
}
