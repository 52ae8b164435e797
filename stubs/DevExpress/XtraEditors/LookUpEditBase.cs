// Stand-in for DevExpress LookUpEditBase: popup editor whose EditValue is a key shown through a lookup data source.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEditBase : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEditBase();
        }

        public new RepositoryItemLookUpEditBase Properties
        {
            get { return (RepositoryItemLookUpEditBase)base.Properties; }
        }

        protected override bool UpdateEditValueWhileTyping
        {
            get { return false; }
        }

        /// <summary>Typed text is matched against the display column; empty text clears the value.</summary>
        protected override bool TryParseEditText(string text, out object value)
        {
            if (string.IsNullOrEmpty(text) || text == Properties.NullText)
            {
                value = null;
                return true;
            }
            value = Properties.GetKeyValueByDisplayText(text);
            if (value == null)
            {
                value = EditValue;
                return false;
            }
            return true;
        }

        /// <summary>Value of a field of the data-source row matching the current key, or null.</summary>
        public object GetColumnValue(string fieldName)
        {
            return Properties.GetDataSourceValue(fieldName, Properties.GetDataSourceRowIndexByKeyValue(EditValue));
        }
    }
}
