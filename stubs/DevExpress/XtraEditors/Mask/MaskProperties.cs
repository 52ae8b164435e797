// Stand-in for DevExpress MaskProperties: the input mask of a text editor (RepositoryItemTextEdit.Mask).
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Mask
{
    public class MaskProperties : MaskData
    {
    }
}
