/*
 * Builds a window that looks up one account number and shows the result in three read-only grids:
 * Account, Branch and Contact. The constructor creates the AccountInquiry and the controls, then
 * hands both panels, the tab control and an Inquire delegate to the script's OnFormInitialize. The
 * text box's Enter key, the Inquiry button and the public Inquire all end in PerformInquiry.
 * PerformInquiry queries AccountInquiry and binds the three tables of its ResultDataSet. Closing
 * the window passes the same objects to the script's OnFormClosed.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.GL.AccountInquiry
{
    /// <summary>
    /// The account inquiry window the main window opens (menu, and CommandCenter's inquire-account
    /// call through Inquire): shows a debtor's or creditor's account with its branches and
    /// contacts, from AccountInquiry.QueryAccount. Like the item inquiry beside it, a script gets
    /// the panels, the tab control and the Inquire delegate on OnFormInitialize and OnFormClosed.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormAccountInquiry : XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Created once per window and kept for every query, so each inquiry reads its tables from
        /// this object's ResultDataSet.
        /// </summary>
        private AccountInquiry myAccountInquiry;
        /// <summary>
        /// Set only after a query returns without an AppException, so it holds the last account
        /// actually looked up.
        /// </summary>
        private string myAccNo = string.Empty;

        private PanelControl pnHeader;
        private PanelControl pnButtons;
        private TextEdit textEditAccNo;
        private SimpleButton sbtnInquiry;
        private SimpleButton sbtnClose;
        private XtraTabControl tabctrMaster;
        private DevExpress.XtraGrid.GridControl gridAccount;
        private DevExpress.XtraGrid.GridControl gridBranch;
        private DevExpress.XtraGrid.GridControl gridContact;

        /// <summary>
        /// The AccountInquiry must exist before FormInitialize, and so must the panels built in
        /// InitializeComponent, because both go to the script in the initialize event.
        /// </summary>
        public FormAccountInquiry(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myAccountInquiry = AccountInquiry.Create(dbSetting);
            InitializeComponent();
            FormInitialize();
        }

        /// <summary>
        /// The Fill tab control is added before the two docked panels, so the panels take the top
        /// and bottom edges first and the tab control fills the space left between them.
        /// </summary>
        private void InitializeComponent()
        {
            pnHeader = new PanelControl();
            pnButtons = new PanelControl();
            textEditAccNo = new TextEdit();
            sbtnInquiry = new SimpleButton();
            sbtnClose = new SimpleButton();
            tabctrMaster = new XtraTabControl();

            Label lblAccNo = new Label();
            lblAccNo.Text = "Account No.";
            lblAccNo.SetBounds(8, 12, 80, 20);
            textEditAccNo.SetBounds(96, 10, 160, 20);
            textEditAccNo.KeyDown += new KeyEventHandler(textEditAccNo_KeyDown);
            sbtnInquiry.Text = "&Inquiry";
            sbtnInquiry.SetBounds(264, 8, 80, 24);
            sbtnInquiry.Click += new EventHandler(sbtnInquiry_Click);
            pnHeader.Dock = DockStyle.Top;
            pnHeader.Height = 40;
            pnHeader.Controls.AddRange(new Control[] { lblAccNo, textEditAccNo, sbtnInquiry });

            sbtnClose.Text = "&Close";
            sbtnClose.SetBounds(8, 8, 80, 24);
            sbtnClose.Click += new EventHandler(sbtnClose_Click);
            pnButtons.Dock = DockStyle.Bottom;
            pnButtons.Height = 40;
            pnButtons.Controls.Add(sbtnClose);

            tabctrMaster.Dock = DockStyle.Fill;
            gridAccount = AddGridPage("Account");
            gridBranch = AddGridPage("Branch");
            gridContact = AddGridPage("Contact");

            Controls.Add(tabctrMaster);
            Controls.Add(pnButtons);
            Controls.Add(pnHeader);
            CancelButton = sbtnClose;
            Name = "FormAccountInquiry";
            Text = "Account Inquiry";
            ClientSize = new System.Drawing.Size(720, 480);
            FormClosing += new FormClosingEventHandler(FormAccountInquiry_FormClosing);
        }

        /// <summary>
        /// Each page gets its own non-editable grid and view; the returned grid is kept in a field
        /// so PerformInquiry can bind a table to it.
        /// </summary>
        private DevExpress.XtraGrid.GridControl AddGridPage(string text)
        {
            XtraTabPage page = new XtraTabPage(text);
            DevExpress.XtraGrid.GridControl grid = new DevExpress.XtraGrid.GridControl();
            DevExpress.XtraGrid.Views.Grid.GridView view = new DevExpress.XtraGrid.Views.Grid.GridView();
            view.GridControl = grid;
            view.OptionsBehavior.Editable = false;
            grid.MainView = view;
            grid.Dock = DockStyle.Fill;
            page.Controls.Add(grid);
            tabctrMaster.TabPages.Add(page);
            return grid;
        }

        private void FormInitialize()
        {
            FormInitializeEventArgs e = new FormInitializeEventArgs(myAccountInquiry, pnButtons, pnHeader, tabctrMaster, new InquireAccountDelegate(Inquire));
            myAccountInquiry.ScriptObject.RunMethod("OnFormInitialize", new Type[] { typeof(object), e.GetType() }, new object[] { this, e });
        }

        /// <summary>
        /// Shows the account accNo: first as a debtor, and as a creditor when no debtor has that
        /// account number. Also the main window's (and scripts') way to open an account here.
        /// </summary>
        public void Inquire(string accNo)
        {
            textEditAccNo.Text = accNo;
            PerformInquiry();
        }

        private void PerformInquiry()
        {
            // Blank or whitespace-only input returns before any query, so the grids keep what they
            // showed before.
            string accNo = textEditAccNo.Text.Trim();
            if (accNo.Length == 0)
                return;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                myAccountInquiry.QueryAccount(accNo, true);
                // The grids are bound only after the second query may have run, so they show
                // whichever result the inquiry object holds last.
                DataTable account = myAccountInquiry.ResultDataSet.Tables["Account"];
                if (account == null || account.Rows.Count == 0)
                    myAccountInquiry.QueryAccount(accNo, false);
                myAccNo = accNo;
                gridAccount.DataSource = myAccountInquiry.ResultDataSet.Tables["Account"];
                gridBranch.DataSource = myAccountInquiry.ResultDataSet.Tables["Branch"];
                gridContact.DataSource = myAccountInquiry.ResultDataSet.Tables["Contact"];
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        private void textEditAccNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                PerformInquiry();
        }

        private void sbtnInquiry_Click(object sender, EventArgs e)
        {
            PerformInquiry();
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void FormAccountInquiry_FormClosing(object sender, FormClosingEventArgs e)
        {
            // If closing was already cancelled before this handler runs, the script gets no
            // OnFormClosed, because the window stays open.
            if (e.Cancel)
                return;
            // A new Inquire delegate is passed, so script code running on close can still drive
            // this window.
            FormClosedEventArgs evt = new FormClosedEventArgs(myAccountInquiry, pnButtons, pnHeader, tabctrMaster, new InquireAccountDelegate(Inquire));
            myAccountInquiry.ScriptObject.RunMethod("OnFormClosed", new Type[] { typeof(object), evt.GetType() }, new object[] { this, evt });
        }
    }
}
