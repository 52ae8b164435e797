// Stand-in for DevExpress StylePriority: whether a control's own appearance values win over its style's (kept for the designer code; the engine uses the control's values).
namespace DevExpress.XtraReports.UI
{
    public class StylePriority
    {
        public StylePriority()
        {
            UseFont = UseForeColor = UseBackColor = UseBorders = UseBorderColor = UseBorderWidth = UsePadding = UseTextAlignment = true;
        }

        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorders { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseBorderWidth { get; set; }
        public bool UsePadding { get; set; }
        public bool UseTextAlignment { get; set; }
    }
}
