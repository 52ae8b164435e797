// Stand-in for DevExpress RepositoryItemButtonEdit: text editor settings plus its buttons (one by default).
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private readonly EditorButtonCollection myButtons = new EditorButtonCollection();

        public RepositoryItemButtonEdit()
        {
            myButtons.Add(new EditorButton(DefaultButtonKind));
        }

        protected virtual ButtonPredefines DefaultButtonKind
        {
            get { return ButtonPredefines.Ellipsis; }
        }

        public EditorButtonCollection Buttons
        {
            get { return myButtons; }
        }

        public DevExpress.XtraEditors.Controls.TextEditStyles TextEditStyle { get; set; }
    }
}
