// Stand-in for DevExpress TextBoxMaskBox: the inner TextBox a TextEdit types into.
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class TextBoxMaskBox : TextBox
    {
        public TextBoxMaskBox(TextEdit owner)
        {
            OwnerEdit = owner;
        }

        public TextEdit OwnerEdit { get; private set; }
    }
}
