// Stand-in for DevExpress ProgressPanel: a "please wait" panel showing a caption and a description.
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraWaitForm
{
    public class ProgressPanel : Panel
    {
        private string myCaption = "Please Wait";
        private string myDescription = "Loading ...";

        public string Caption { get { return myCaption; } set { myCaption = value; Invalidate(); } }
        public string Description { get { return myDescription; } set { myDescription = value; Invalidate(); } }

        public new BorderStyles BorderStyle { get; set; }

        /// <summary>
        /// Text only here; the DevExpress panel also draws an animated wait indicator.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString(myCaption + "\n" + myDescription, Font, SystemBrushes.ControlText, 4, 4);
        }
    }
}
