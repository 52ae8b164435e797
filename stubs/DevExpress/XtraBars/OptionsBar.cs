// Stand-in for DevExpress OptionsBar: per-bar behaviour options (stored; bars are not drawn).
namespace DevExpress.XtraBars
{
    public class OptionsBar
    {
        public OptionsBar()
        {
            AllowQuickCustomization = true;
            DrawDragBorder = true;
        }

        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool MultiLine { get; set; }
        public bool UseWholeRow { get; set; }
        public bool DisableCustomization { get; set; }

        public void Assign(OptionsBar source)
        {
            if (source == null) return;
            AllowQuickCustomization = source.AllowQuickCustomization;
            DrawDragBorder = source.DrawDragBorder;
            MultiLine = source.MultiLine;
            UseWholeRow = source.UseWholeRow;
        }
    }
}
