// Stand-in for DevExpress BaseWizardPage: a page (System.Windows.Forms.Panel) of a WizardControl; Visible says whether the wizard steps onto it.
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    public class BaseWizardPage : Panel
    {
        private bool myPageVisible = true;

        /// <summary>Whether the wizard shows this page when stepping; kept apart from the control's
        /// own visibility, which is true only for the page being shown.</summary>
        public new bool Visible
        {
            get { return myPageVisible; }
            set { myPageVisible = value; }
        }

        /// <summary>The page's title and description lines.</summary>
        public string Description { get; set; }

        internal void ShowPage(bool show) { base.Visible = show; }
    }
}
