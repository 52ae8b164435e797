/*
 * Builds an advanced-options dialog in code and binds it to the inquiry helper's criteria. The
 * five selectors are handed the criteria's own filter objects, so their edits land there directly.
 * The check boxes are filled from the criteria only on Load, and the caller reads them back
 * through the read-only properties after the dialog closes. The dialog itself never writes them to
 * the criteria. Two pairs of boxes steer each other through CheckedChanged handlers. The
 * local-currency control is visible only while user's rates are chosen.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Inquiry.UserControls;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.ARAP.Report;

namespace CYDETOR.TelroNex.ARAP.OutstandingARInvoice
{
    /// <summary>
    /// The advanced options of the outstanding A/R invoice inquiry (its designer half is not part of
    /// the project; the plainest layout, after the A/P twin OutstandingAPInvoice.FormAdvOptions):
    /// sales agent (two), area, currency and debtor type filters, edited in place on the helper's
    /// criteria (the caller restores them on Cancel), group and sub company, post-dated cheques,
    /// and the local currency either by document or by the user's rates.
    /// </summary>
    public class FormAdvOptions : XtraForm
    {
        /// <summary>
        /// Supplies the filter objects the selectors edit and the starting state of every check
        /// box.
        /// </summary>
        private readonly OutstandingARInvoiceHelper myHelper;
        /// <summary>
        /// The calling form's local-currency control; when it is not null, its data source is
        /// copied into this dialog's own control on Load.
        /// </summary>
        private readonly UCLocalCurrency myFormUC;
        private UCSalesAgentSelector ucSalesAgentSelector1;
        private UCSalesAgentSelector ucSalesAgentSelector2;
        private UCAreaSelector ucAreaSelector1;
        private UCCurrencySelector ucCurrencySelector1;
        private UCDebtorTypeSelector ucDebtorTypeSelector1;
        private UCLocalCurrency ucLocalCurrency1;
        private CheckEdit chkedtShowGroupCompany;
        private CheckEdit chkedtShowSubCompany;
        private CheckEdit chkedtIncludePDC;
        private CheckEdit chkedtLocalCurrencyByDoc;
        private CheckEdit chkedtLocalCurrencyByUser;

        /// <summary>
        /// The dialog's own local-currency control, so the caller can read the rates picked here.
        /// These properties, like the ones below, read the controls as they stand, so they are
        /// meaningful only after OK.
        /// </summary>
        public UCLocalCurrency DialogUC { get { return ucLocalCurrency1; } }
        public bool ShowGroupCompany { get { return chkedtShowGroupCompany.Checked; } }
        public bool ShowSubCompany { get { return chkedtShowSubCompany.Checked; } }
        public bool IncludePDCheque { get { return chkedtIncludePDC.Checked; } }
        public bool MultiCurrencyByDocument { get { return chkedtLocalCurrencyByDoc.Checked; } }
        public bool MultiCurrencyByUser { get { return chkedtLocalCurrencyByUser.Checked; } }

        public FormAdvOptions(DBSetting dbSetting, OutstandingARInvoiceHelper helper, UCLocalCurrency formUC)
        {
            myHelper = helper;
            myFormUC = formUC;
            Text = "Advanced Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;

            ucSalesAgentSelector1 = new UCSalesAgentSelector();
            ucSalesAgentSelector2 = new UCSalesAgentSelector();
            ucAreaSelector1 = new UCAreaSelector();
            ucCurrencySelector1 = new UCCurrencySelector();
            ucDebtorTypeSelector1 = new UCDebtorTypeSelector();
            // Parallel arrays: caption i labels selector i. Each row sits 28 pixels below the
            // last, so the five rows move top from 12 to 152.
            string[] captions = { "Sales Agent", "Sales Agent (2)", "Area", "Currency", "Debtor Type" };
            Control[] selectors = { ucSalesAgentSelector1, ucSalesAgentSelector2, ucAreaSelector1, ucCurrencySelector1, ucDebtorTypeSelector1 };
            int top = 12;
            for (int i = 0; i < selectors.Length; i++)
            {
                LabelControl label = new LabelControl();
                label.Text = captions[i];
                label.SetBounds(12, top + 3, 100, 20);
                selectors[i].SetBounds(120, top, 330, 22);
                Controls.Add(label);
                Controls.Add(selectors[i]);
                top += 28;
            }
            // NewCheck moves top down by 24 for each box, so these five take it from 152 to 272.
            chkedtShowGroupCompany = NewCheck("Show Group Company", ref top);
            chkedtShowSubCompany = NewCheck("Show Sub Company", ref top);
            chkedtIncludePDC = NewCheck("Include Post-Dated Cheque", ref top);
            chkedtLocalCurrencyByDoc = NewCheck("Local Currency by Document", ref top);
            chkedtLocalCurrencyByUser = NewCheck("Local Currency by User's Rates", ref top);
            // Sub company can be ticked only under group company, and unticking group company also
            // clears sub company.
            chkedtShowGroupCompany.CheckedChanged += delegate { chkedtShowSubCompany.Enabled = chkedtShowGroupCompany.Checked; if (!chkedtShowGroupCompany.Checked) chkedtShowSubCompany.Checked = false; };
            // These two handlers set each other's box to the opposite value, keeping one of the
            // pair checked. The user handler also shows the rate control only for user's rates. It
            // refers to ucLocalCurrency1, which is created just below; that works because the
            // handler runs only after construction.
            chkedtLocalCurrencyByDoc.CheckedChanged += delegate { chkedtLocalCurrencyByUser.Checked = !chkedtLocalCurrencyByDoc.Checked; };
            chkedtLocalCurrencyByUser.CheckedChanged += delegate { chkedtLocalCurrencyByDoc.Checked = !chkedtLocalCurrencyByUser.Checked; ucLocalCurrency1.Visible = chkedtLocalCurrencyByUser.Checked; };
            ucLocalCurrency1 = new UCLocalCurrency();
            // The rate control takes 60 pixels plus a 6-pixel gap, so top goes from 272 to 338,
            // where the buttons sit.
            ucLocalCurrency1.SetBounds(120, top, 330, 60);
            Controls.Add(ucLocalCurrency1);
            top += 66;

            SimpleButton okButton = new SimpleButton();
            okButton.Text = "OK";
            okButton.SetBounds(290, top, 75, 23);
            okButton.DialogResult = DialogResult.OK;
            SimpleButton closeButton = new SimpleButton();
            closeButton.Text = "Cancel";
            closeButton.SetBounds(375, top, 75, 23);
            closeButton.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { okButton, closeButton });
            AcceptButton = okButton;
            CancelButton = closeButton;
            // The height is the button row plus 35: 338 + 35 = 373 in this layout.
            ClientSize = new System.Drawing.Size(462, top + 35);

            // The selectors are bound only after every control exists. Each one gets the
            // criteria's filter object itself, not a copy made here.
            ucSalesAgentSelector1.Initialize(dbSetting, helper.Criteria.SalesAgentFilter);
            ucSalesAgentSelector2.Initialize(dbSetting, helper.Criteria.SalesAgentFilter2);
            ucAreaSelector1.Initialize(dbSetting, helper.Criteria.AreaFilter);
            ucCurrencySelector1.Initialize(dbSetting, helper.Criteria.CurrencyFilter);
            ucDebtorTypeSelector1.Initialize(dbSetting, helper.Criteria.DebtorTypeFilter);
            // The dialog's choices are handed back to the calling form, not saved by the control.
            ucLocalCurrency1.Initialize(dbSetting, false);
            ucLocalCurrency1.IsSaveSetting = false;
            Load += new EventHandler(FormAdvOptions_Load);
        }

        /// <summary>
        /// Adds a check box in the editor column at the running offset. It then moves that offset
        /// down by 24 through the ref parameter, so successive calls stack.
        /// </summary>
        private CheckEdit NewCheck(string text, ref int top)
        {
            CheckEdit check = new CheckEdit();
            check.Text = text;
            check.SetBounds(120, top, 330, 20);
            Controls.Add(check);
            top += 24;
            return check;
        }

        /// <summary>
        /// Fills the controls when the dialog is shown. The constructor has already wired the
        /// CheckedChanged handlers, so they run as these values are set.
        /// </summary>
        private void FormAdvOptions_Load(object sender, EventArgs e)
        {
            if (myFormUC != null)
                ucLocalCurrency1.ResetDataSource(myFormUC);
            chkedtShowGroupCompany.Checked = myHelper.Criteria.ShowGroupCompany;
            // A stored sub-company flag shows as checked only when group company is on too.
            chkedtShowSubCompany.Checked = myHelper.Criteria.ShowGroupCompany && myHelper.Criteria.ShowSubCompany;
            // Enabled here, and Visible below, are set directly. That keeps them right even when
            // setting Checked raises no change.
            chkedtShowSubCompany.Enabled = chkedtShowGroupCompany.Checked;
            chkedtIncludePDC.Checked = myHelper.Criteria.IncludePDCheque;
            // Any method other than by document is shown as by the user's rates.
            chkedtLocalCurrencyByDoc.Checked = myHelper.Criteria.MultiCurrency == MultiCurrencyMethod.ByDocument;
            chkedtLocalCurrencyByUser.Checked = !chkedtLocalCurrencyByDoc.Checked;
            ucLocalCurrency1.Visible = chkedtLocalCurrencyByUser.Checked;
        }
    }
}
