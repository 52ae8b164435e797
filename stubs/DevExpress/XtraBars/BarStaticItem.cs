// Stand-in for DevExpress BarStaticItem: a bar item that only shows its caption.
namespace DevExpress.XtraBars
{
    public class BarStaticItem : BarItem
    {
        public System.Drawing.StringAlignment TextAlignment { get; set; }

        private DevExpress.Utils.AppearanceObject myAppearance = new DevExpress.Utils.AppearanceObject();

        /// <summary>Border around the caption (kept, not painted).</summary>
        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }

        /// <summary>Font and colours of the caption (kept, not painted).</summary>
        public DevExpress.Utils.AppearanceObject Appearance
        {
            get { return myAppearance; }
        }
    }
}
