// Stand-in for DevExpress LookUpEdit: picks a key from a lookup data source and shows its display value; its drop-down lists the rows.
using System.Windows.Forms;
using DevExpress.XtraEditors.Popup;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class LookUpEdit : LookUpEditBase
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemLookUpEdit();
        }

        public new RepositoryItemLookUpEdit Properties
        {
            get { return (RepositoryItemLookUpEdit)base.Properties; }
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new PopupLookUpEditForm(this);
        }

        /// <summary>The data-source row (a DataRowView for tables) matching the current key, or null.</summary>
        public object GetSelectedDataRow()
        {
            return Properties.GetDataSourceRowByKeyValue(EditValue);
        }

        /// <summary>Index in the data source of the row matching the current key (-1 if none); setting it selects that row's key.</summary>
        public int ItemIndex
        {
            get { return Properties.GetDataSourceRowIndexByKeyValue(EditValue); }
            set { EditValue = value < 0 ? null : Properties.GetKeyValue(value); }
        }

        /// <summary>Typed characters go to the drop-down's incremental search while it is open.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            if (e.Handled || !IsPopupOpen) return;
            PopupLookUpEditForm form = PopupForm as PopupLookUpEditForm;
            if (form != null) form.ProcessKeyPress(e);
        }
    }
}
