// Stand-in for DevExpress WizardPage: an inner page of a WizardControl.
namespace DevExpress.XtraWizard
{
    public class WizardPage : BaseWizardPage
    {
    }
}
