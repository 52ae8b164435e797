// Stand-in for DevExpress WizardCommandButtonClickEventArgs: the page a Next/Back click leaves; Handled keeps the wizard on it.
using System;

namespace DevExpress.XtraWizard
{
    public class WizardCommandButtonClickEventArgs : EventArgs
    {
        public WizardCommandButtonClickEventArgs(BaseWizardPage page) { Page = page; }

        public BaseWizardPage Page { get; private set; }

        public bool Handled { get; set; }
    }
}
