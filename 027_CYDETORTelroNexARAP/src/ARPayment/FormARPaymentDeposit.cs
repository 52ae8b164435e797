/*
 * Lets the user pick one deposit in a dialog with two tabs. Each tab holds a read-only grid that
 * is filled once on Load from ARPaymentDataAccess. The first grid comes from GetARDeposit for the
 * debtor, currency and payment method given to the constructor, and the second from
 * GetUnassignedARDeposit for the currency and payment method. The key passed in is kept in
 * myDepositDocKey and used on Load to focus its row, trying the first tab before the second. OK
 * reads DocKey from the focused row of the tab in front and writes it back into that field, which
 * callers read through DepositDocKey.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    /// <summary>
    /// Picks an advance deposit for a receive payment line paid by a deposit payment method: the
    /// first page lists the debtor's own deposits, the second the deposits tied to no debtor yet,
    /// both in the payment's currency and that payment method with something outstanding
    /// (ARPaymentDataAccess.GetARDeposit / GetUnassignedARDeposit). The chosen key comes back
    /// through DepositDocKey; the key passed in is preselected. The A/P twin is
    /// FormAPPaymentDeposit; this window's designer half is not part of the project, so its layout
    /// is the plainest.
    /// </summary>
    public class FormARPaymentDeposit : XtraForm
    {
        private readonly string myDebtorCode;
        private readonly string myCurrencyCode;
        private readonly string myPaymentMethod;
        private readonly DBSetting myDBSetting;
        private object myDepositDocKey;
        private readonly XtraTabControl tabControl1;
        private readonly XtraTabPage tabPage1;
        private readonly XtraTabPage tabPage2;
        private readonly GridControl gridControl1;
        private readonly GridControl gridControl2;
        private readonly GridView gridView1;
        private readonly GridView gridView2;

        /// <summary>Pass DBNull.Value as depositDocKey when nothing is chosen yet.</summary>
        public FormARPaymentDeposit(string debtorCode, string currencyCode, string paymentMethod, object depositDocKey, DBSetting dbSetting)
        {
            myDebtorCode = debtorCode;
            myCurrencyCode = currencyCode;
            myPaymentMethod = paymentMethod;
            // A null key is turned into DBNull.Value, so the Load check and the DepositDocKey
            // getter have a single "nothing chosen" value to test against.
            myDepositDocKey = depositDocKey == null ? DBNull.Value : depositDocKey;
            myDBSetting = dbSetting;

            Text = "Select Deposit";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(560, 340);

            tabControl1 = new XtraTabControl();
            tabControl1.Dock = DockStyle.Fill;
            tabPage1 = new XtraTabPage();
            tabPage1.Text = "Debtor's Deposits";
            tabPage2 = new XtraTabPage();
            tabPage2.Text = "Unassigned Deposits";
            tabControl1.TabPages.AddRange(new XtraTabPage[] { tabPage1, tabPage2 });
            // Only the unassigned page gets the extra DebtorName column; the debtor's own page
            // leaves it out.
            gridControl1 = NewGrid(tabPage1, out gridView1, false);
            gridControl2 = NewGrid(tabPage2, out gridView2, true);

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            SimpleButton okButton = new SimpleButton();
            okButton.Text = "OK";
            okButton.SetBounds(388, 6, 75, 23);
            // Because the button carries DialogResult.OK, a click closes the dialog after
            // okButton_Click runs, unless that handler resets DialogResult to None.
            okButton.DialogResult = DialogResult.OK;
            okButton.Click += new EventHandler(okButton_Click);
            SimpleButton cancelButton = new SimpleButton();
            cancelButton.Text = "Cancel";
            cancelButton.SetBounds(472, 6, 75, 23);
            cancelButton.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(okButton);
            buttons.Controls.Add(cancelButton);
            Controls.Add(tabControl1);
            Controls.Add(buttons);
            // Enter and Escape map to the two buttons, so pressing Enter also goes through
            // okButton_Click's check.
            AcceptButton = okButton;
            CancelButton = cancelButton;
            // Data loads on Load rather than in the constructor, so a failure can be shown over
            // the window and end it with Abort.
            Load += new EventHandler(FormARPaymentDeposit_Load);
        }

        /// <summary>The chosen deposit's DocKey; DBNull.Value while none is chosen.</summary>
        public object DepositDocKey
        {
            get { return myDepositDocKey; }
            set { myDepositDocKey = value; }
        }

        /// <summary>
        /// Builds a read-only grid on the given page and hands back its view through the out
        /// parameter. The fields and captions arrays are matched by index, so both must keep the
        /// same length and order.
        /// </summary>
        private static GridControl NewGrid(XtraTabPage page, out GridView view, bool withDebtorName)
        {
            GridControl grid = new GridControl();
            grid.Dock = DockStyle.Fill;
            view = new GridView();
            grid.MainView = view;
            view.GridControl = grid;
            view.OptionsBehavior.Editable = false;
            string[] fields = withDebtorName
                ? new string[] { "DocDate", "DebtorName", "DocNo", "Description", "Outstanding" }
                : new string[] { "DocDate", "DocNo", "Description", "Outstanding" };
            string[] captions = withDebtorName
                ? new string[] { "Date", "Debtor Name", "Deposit No.", "Description", "Outstanding" }
                : new string[] { "Date", "Deposit No.", "Description", "Outstanding" };
            for (int i = 0; i < fields.Length; i++)
            {
                GridColumn column = new GridColumn();
                column.FieldName = fields[i];
                column.Caption = captions[i];
                column.Name = "gridColumn" + fields[i];
                // VisibleIndex follows the array order, so the columns appear left to right as
                // listed.
                column.VisibleIndex = i;
                view.Columns.Add(column);
            }
            page.Controls.Add(grid);
            return grid;
        }

        private void FormARPaymentDeposit_Load(object sender, EventArgs e)
        {
            try
            {
                ARPaymentDataAccess access = ARPaymentDataAccess.Create(myDBSetting);
                gridControl1.DataSource = access.GetARDeposit(myDebtorCode, myCurrencyCode, myPaymentMethod);
                gridControl2.DataSource = access.GetUnassignedARDeposit(myCurrencyCode, myPaymentMethod);
                // The first page is shown by default. Preselect runs only when a key was passed
                // in, and the unassigned page is searched only if the debtor's page has no row
                // with that key.
                tabControl1.SelectedTabPage = tabPage1;
                if (myDepositDocKey != DBNull.Value && !Preselect(gridView1, tabPage1))
                    Preselect(gridView2, tabPage2);
            }
            catch (Exception ex)
            {
                CYDETOR.Application.AppMessage.ShowErrorMessage(this, ex.Message);
                // Abort lets the caller tell an error ending apart from a Cancel.
                DialogResult = DialogResult.Abort;
                Close();
            }
        }

        /// <summary>The debtor's own deposit wins over an unassigned one with the same key.</summary>
        private bool Preselect(GridView view, XtraTabPage page)
        {
            // Scans the data rows in order, comparing each DocKey with the wanted key as Int64.
            // The first match is focused and its page brought to the front. For example, key 17
            // found at data row 3 of the unassigned list shows the second page with row 3 focused.
            for (int i = 0; i < view.DataRowCount; i++)
            {
                if (CYDETOR.Data.Convert.ToInt64(view.GetDataRow(i)["DocKey"]) == CYDETOR.Data.Convert.ToInt64(myDepositDocKey))
                {
                    tabControl1.SelectedTabPage = page;
                    view.FocusedRowHandle = i;
                    return true;
                }
            }
            return false;
        }

        /// <summary>Without a chosen row the dialog stays open and says so.</summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // Only the page in front counts, so a row focused on the hidden page is ignored.
            GridView view = tabControl1.SelectedTabPage == tabPage1 ? gridView1 : gridView2;
            DataRow row = view.GetDataRow(view.FocusedRowHandle);
            if (row == null)
            {
                CYDETOR.Application.AppMessage.ShowMessage(this, Localizer.GetString(ARAPStringId.ShowMsg_SelectDepositRecord));
                // Resetting DialogResult to None cancels the close that the OK button's own
                // DialogResult would cause.
                DialogResult = DialogResult.None;
            }
            else
                myDepositDocKey = row["DocKey"];
        }
    }
}
