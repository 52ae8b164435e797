/*
 * Event arguments handed to code that hooks into an account inquiry form. They expose the form's
 * button and header panels, its master tab control and the "Account" table of the inquiry's result
 * data set. They also offer a way to start a new inquiry for an account number. The initialize and
 * closed variants add nothing to the base and differ only by type.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using System.Data;

namespace CYDETOR.TelroNex.GL.AccountInquiry
{
    /// <summary>
    /// Callback that runs an inquiry for the given account number.
    /// </summary>
    public delegate void InquireAccountDelegate(string accNo);

    public class FormEventArgs
    {
        /// <summary>
        /// Kept so MasterTable can read the inquiry's current result set on each access, not a copy
        /// taken at construction.
        /// </summary>
        private AccountInquiry myAccountInquiry;
        private PanelControl myButtonPanel;
        private PanelControl myHeaderPanel;
        private XtraTabControl myTabControlMaster;
        private InquireAccountDelegate myInquire;

        public FormEventArgs(AccountInquiry doc, PanelControl buttonPanel, PanelControl headerPanel,
            XtraTabControl tabControlMaster, InquireAccountDelegate inquire)
        {
            myAccountInquiry = doc;
            myButtonPanel = buttonPanel;
            myHeaderPanel = headerPanel;
            myTabControlMaster = tabControlMaster;
            myInquire = inquire;
        }

        public PanelControl ButtonPanel
        {
            get { return myButtonPanel; }
        }

        public PanelControl HeaderPanel
        {
            get { return myHeaderPanel; }
        }

        public XtraTabControl TabControlMaster
        {
            get { return myTabControlMaster; }
        }

        /// <summary>
        /// Looks up the table by name on every call, so it follows whatever ResultDataSet holds at
        /// that moment. It throws if a null inquiry was passed in.
        /// </summary>
        public DataTable MasterTable
        {
            get
            {
                return myAccountInquiry.ResultDataSet.Tables["Account"];
            }
        }

        /// <summary>
        /// Does nothing when no callback was supplied, so handlers can call it without checking.
        /// </summary>
        public void Inquire(string accNo)
        {
            if (myInquire != null)
            {
                myInquire(accNo);
            }
        }
    }

    public class FormInitializeEventArgs : FormEventArgs
    {
        public FormInitializeEventArgs(AccountInquiry doc, PanelControl buttonPanel, PanelControl headerPanel,
            XtraTabControl tabControlMaster, InquireAccountDelegate inquire)
            : base(doc, buttonPanel, headerPanel, tabControlMaster, inquire)
        {
        }
    }

    public class FormClosedEventArgs : FormEventArgs
    {
        public FormClosedEventArgs(AccountInquiry doc, PanelControl buttonPanel, PanelControl headerPanel,
            XtraTabControl tabControlMaster, InquireAccountDelegate inquire)
            : base(doc, buttonPanel, headerPanel, tabControlMaster, inquire)
        {
        }
    }
}
