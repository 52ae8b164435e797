// Stand-in for DevExpress HyperLinkEdit: text editor showing its value as a link in Properties.LinkColor.
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class HyperLinkEdit : ButtonEdit
    {
        public HyperLinkEdit()
        {
            OnPropertiesChanged();
        }

        protected override RepositoryItem CreateRepositoryItem()
        {
            return new RepositoryItemHyperLinkEdit();
        }

        public new RepositoryItemHyperLinkEdit Properties
        {
            get { return (RepositoryItemHyperLinkEdit)base.Properties; }
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RepositoryItemHyperLinkEdit p = base.Properties as RepositoryItemHyperLinkEdit;
            if (p != null && MaskBox != null) MaskBox.ForeColor = p.LinkColor;
        }
    }
}
