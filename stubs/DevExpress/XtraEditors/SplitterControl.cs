// Stand-in for DevExpress SplitterControl: a splitter resizing the docked control before it (System.Windows.Forms.Splitter).
using DevExpress.LookAndFeel;

namespace DevExpress.XtraEditors
{
    public class SplitterControl : System.Windows.Forms.Splitter
    {
        private readonly UserLookAndFeel myLookAndFeel = new UserLookAndFeel();

        public UserLookAndFeel LookAndFeel
        {
            get { return myLookAndFeel; }
        }
    }
}
