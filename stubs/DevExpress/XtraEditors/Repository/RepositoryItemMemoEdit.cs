// Stand-in for DevExpress RepositoryItemMemoEdit: settings of a multi-line text editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private bool myWordWrap = true;

        public bool WordWrap
        {
            get { return myWordWrap; }
            set { if (myWordWrap != value) { myWordWrap = value; OnPropertiesChanged(); } }
        }
    }
}
