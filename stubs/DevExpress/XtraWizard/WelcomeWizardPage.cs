// Stand-in for DevExpress WelcomeWizardPage: the first page of a WizardControl.
namespace DevExpress.XtraWizard
{
    public class WelcomeWizardPage : BaseWizardPage
    {
    }
}
