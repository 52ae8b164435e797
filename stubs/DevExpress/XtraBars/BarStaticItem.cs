// Stand-in for DevExpress BarStaticItem: a caption on a bar (status text); border, alignment and appearance are kept, not painted.
namespace DevExpress.XtraBars
{
    public class BarStaticItem : BarItem
    {
        private DevExpress.Utils.AppearanceObject myAppearance = new DevExpress.Utils.AppearanceObject();

        public BarStaticItem()
        {
            Border = DevExpress.XtraEditors.Controls.BorderStyles.Default;
            TextAlignment = System.Drawing.StringAlignment.Center;
        }

        public DevExpress.XtraEditors.Controls.BorderStyles Border { get; set; }
        public System.Drawing.StringAlignment TextAlignment { get; set; }

        public DevExpress.Utils.AppearanceObject Appearance
        {
            get { return myAppearance; }
        }
    }
}
