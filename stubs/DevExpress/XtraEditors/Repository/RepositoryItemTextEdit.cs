// Stand-in for DevExpress RepositoryItemTextEdit: settings of a single-line text editor.
namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemTextEdit : RepositoryItem
    {
        private int myMaxLength;

        /// <summary>0 means no limit.</summary>
        public int MaxLength
        {
            get { return myMaxLength; }
            set { if (myMaxLength != value) { myMaxLength = value; OnPropertiesChanged(); } }
        }
    }
}
