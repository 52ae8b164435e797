// Stand-in for DevExpress WizardPageCollection: the ordered pages of a WizardControl.
using System.Collections.ObjectModel;

namespace DevExpress.XtraWizard
{
    public class WizardPageCollection : Collection<BaseWizardPage>
    {
        private readonly WizardControl myOwner;

        public WizardPageCollection(WizardControl owner) { myOwner = owner; }

        public void AddRange(BaseWizardPage[] pages)
        {
            foreach (BaseWizardPage page in pages) Add(page);
        }

        protected override void InsertItem(int index, BaseWizardPage item)
        {
            base.InsertItem(index, item);
            myOwner.PageAdded(item);
        }
    }
}
