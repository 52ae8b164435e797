using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.LicenseControl
{
    /// <summary>
    /// The band at the top of the module setting window: the name of the edition whose modules are
    /// being set (Title), in large bold type.
    /// </summary>
    public class ModuleSettingHeaderControl : PanelControl
    {
        private Label myTitleLabel;

        public ModuleSettingHeaderControl()
        {
            myTitleLabel = new Label();
            myTitleLabel.AutoSize = true;
            myTitleLabel.Font = new Font("Tahoma", 14F, FontStyle.Bold);
            myTitleLabel.Location = new Point(8, 8);
            Controls.Add(myTitleLabel);
            Height = 40;
        }

        public string Title
        {
            get { return myTitleLabel.Text; }
            set { myTitleLabel.Text = value; }
        }
    }
}
