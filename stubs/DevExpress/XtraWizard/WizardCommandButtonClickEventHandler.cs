// Stand-in for DevExpress WizardCommandButtonClickEventHandler: the NextClick/PrevClick handler.
namespace DevExpress.XtraWizard
{
    public delegate void WizardCommandButtonClickEventHandler(object sender, WizardCommandButtonClickEventArgs e);
}
