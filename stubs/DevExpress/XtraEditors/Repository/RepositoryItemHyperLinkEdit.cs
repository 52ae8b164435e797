// Stand-in for DevExpress RepositoryItemHyperLinkEdit: settings of a hyperlink editor, including the link colour.
using System.Drawing;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemHyperLinkEdit : RepositoryItemButtonEdit
    {
        private Color myLinkColor = Color.Blue;

        public RepositoryItemHyperLinkEdit()
        {
            Buttons.Clear();
        }

        public Color LinkColor
        {
            get { return myLinkColor; }
            set { if (myLinkColor != value) { myLinkColor = value; OnPropertiesChanged(); } }
        }
    }
}
