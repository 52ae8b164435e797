// Stand-in for DevExpress CompletionWizardPage: the last page of a WizardControl, where Next becomes Finish.
namespace DevExpress.XtraWizard
{
    public class CompletionWizardPage : BaseWizardPage
    {
    }
}
