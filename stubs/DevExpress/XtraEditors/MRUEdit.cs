// Stand-in for DevExpress MRUEdit: combo editor that records each validated entry at the top of its Items.
using System;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class MRUEdit : ComboBoxEdit
    {
        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemMRUEdit();
        }

        public new RepositoryItemMRUEdit Properties
        {
            get { return (RepositoryItemMRUEdit)base.Properties; }
        }

        protected override void OnValidated(EventArgs e)
        {
            Properties.AddMRUItem(EditValue);
            base.OnValidated(e);
        }
    }
}
