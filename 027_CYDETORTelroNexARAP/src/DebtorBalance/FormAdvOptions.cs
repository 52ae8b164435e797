/*
 * Builds an options dialog entirely in code, stacking each control downward by a running top
 * offset, and fills the controls from the report criteria when the form loads. Filter selectors
 * are bound to the helper's criteria filters in the constructor. The check boxes and currency
 * choice are only read back through the properties after the dialog closes. The rate control shows
 * only for the third currency choice and is seeded on load from the calling form's rate control.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex.ARAP.Report;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.Inquiry.UserControls;

namespace CYDETOR.TelroNex.ARAP.DebtorBalance
{
    /// <summary>
    /// The advanced options of the debtor balance report (its designer half is not part of the
    /// project; the plainest layout): sales agent, area, currency and debtor type filters,
    /// edited in place on the helper's criteria (the caller restores them unless OK), group and sub
    /// company, zero balances, and the currency the balances are shown
    /// in: the debtor's own, local by each document's rate, or local at the user's rates.
    /// </summary>
    public class FormAdvOptions : XtraForm
    {
        /// <summary>
        /// Holds the criteria that the Load handler copies into the check boxes and the currency
        /// choice.
        /// </summary>
        private readonly DebtorBalanceHelper myHelper;
        /// <summary>
        /// The calling form's rate control; it may be null, and then the dialog keeps the rates
        /// loaded by its own Initialize call.
        /// </summary>
        private readonly UCLocalCurrency myFormUC;
        private UCLocalCurrency ucLocalCurrency1;
        private CheckEdit chkedtShowGroupCompany;
        private CheckEdit chkedtShowSubCompany;
        private CheckEdit chkedtZeroBalance;
        private RadioGroup radioGroupCurrency;

        /// <summary>
        /// Exposes the dialog's own rate control so the caller can read it once the dialog closes.
        /// </summary>
        public UCLocalCurrency DialogUC { get { return ucLocalCurrency1; } }
        /// <summary>
        /// These read the controls live, so they return the dialog's current values whether OK or
        /// Cancel was pressed.
        /// </summary>
        public bool ShowGroupCompany { get { return chkedtShowGroupCompany.Checked; } }
        public bool ShowSubCompany { get { return chkedtShowSubCompany.Checked; } }
        public bool IncludeZeroBalance { get { return chkedtZeroBalance.Checked; } }

        /// <summary>The chosen currency: the debtor's own, local by document, or local at the user's rates.</summary>
        public MultiCurrencyMethod ShowMultiCurrencyMethod
        {
            // Radio indices 0 and 1 map directly; any other index, including -1 when nothing is
            // selected, falls through to the user-rates method.
            get
            {
                if (radioGroupCurrency.SelectedIndex == 0)
                    return MultiCurrencyMethod.DebtorCurrency;
                if (radioGroupCurrency.SelectedIndex == 1)
                    return MultiCurrencyMethod.LocalCurrencyByDoc;
                return MultiCurrencyMethod.LocalCurrencyByUserDefined;
            }
        }

        public FormAdvOptions(DBSetting dbSetting, DebtorBalanceHelper helper, UCLocalCurrency formUC)
        {
            myHelper = helper;
            myFormUC = formUC;
            Text = "Advanced Options";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;

            UCSalesAgentSelector agent = new UCSalesAgentSelector();
            UCAreaSelector area = new UCAreaSelector();
            UCCurrencySelector currency = new UCCurrencySelector();
            UCDebtorTypeSelector debtorType = new UCDebtorTypeSelector();
            string[] captions = { "Sales Agent", "Area", "Currency", "Debtor Type" };
            Control[] selectors = { agent, area, currency, debtorType };
            // Running y offset: the four selector rows land at 12, 40, 68 and 96, leaving top at
            // 124. The checks then sit at 124, 148 and 172, the radio group at 196, the rate
            // control at 268 and the buttons at 334, giving a client height of 369.
            int top = 12;
            for (int i = 0; i < selectors.Length; i++)
            {
                LabelControl label = new LabelControl();
                label.Text = captions[i];
                label.SetBounds(12, top + 3, 100, 20);
                // Each label sits 3 pixels lower than its 22-pixel selector so the text lines up
                // with the editor.
                selectors[i].SetBounds(120, top, 330, 22);
                Controls.Add(label);
                Controls.Add(selectors[i]);
                top += 28;
            }
            chkedtShowGroupCompany = NewCheck("Show Group Company", ref top);
            chkedtShowSubCompany = NewCheck("Show Sub Company", ref top);
            chkedtZeroBalance = NewCheck("Include Zero Balance", ref top);
            // Sub company can only be chosen together with group company, so unchecking group
            // company disables and clears it.
            chkedtShowGroupCompany.CheckedChanged += delegate { chkedtShowSubCompany.Enabled = chkedtShowGroupCompany.Checked; if (!chkedtShowGroupCompany.Checked) chkedtShowSubCompany.Checked = false; };
            radioGroupCurrency = new RadioGroup();
            radioGroupCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Debtor Currency"));
            radioGroupCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Local Currency by Document"));
            radioGroupCurrency.Properties.Items.Add(new DevExpress.XtraEditors.Controls.RadioGroupItem(null, "Local Currency by User's Rates"));
            radioGroupCurrency.SetBounds(120, top, 330, 66);
            // The handler reads the field when it fires, so the rate control assigned below is in
            // place before Load makes any selection.
            radioGroupCurrency.SelectedIndexChanged += delegate { ucLocalCurrency1.Visible = radioGroupCurrency.SelectedIndex == 2; };
            Controls.Add(radioGroupCurrency);
            top += 72;
            ucLocalCurrency1 = new UCLocalCurrency();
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
            // Enter and Escape close the dialog with OK or Cancel through the buttons'
            // DialogResult.
            AcceptButton = okButton;
            CancelButton = closeButton;
            ClientSize = new System.Drawing.Size(462, top + 35);

            agent.Initialize(dbSetting, helper.Criteria.SalesAgentFilter);
            area.Initialize(dbSetting, helper.Criteria.AreaFilter);
            currency.Initialize(dbSetting, helper.Criteria.CurrencyFilter);
            debtorType.Initialize(dbSetting, helper.Criteria.DebtorTypeFilter);
            // The dialog's rates are handed back to the calling form, not saved by the control.
            ucLocalCurrency1.Initialize(dbSetting, false);
            ucLocalCurrency1.IsSaveSetting = false;
            // Values are filled in on Load rather than here, once every control has been created
            // and added.
            Load += new EventHandler(FormAdvOptions_Load);
        }

        /// <summary>
        /// Places a full-width check box at the current offset and advances the offset by 24 pixels
        /// through the ref parameter.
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

        private void FormAdvOptions_Load(object sender, EventArgs e)
        {
            // Copies the calling form's rates into the dialog's control; with no calling control,
            // the rates from Initialize stay.
            if (myFormUC != null)
                ucLocalCurrency1.ResetDataSource(myFormUC);
            DebtorBalanceCriteria criteria = myHelper.Criteria;
            chkedtShowGroupCompany.Checked = criteria.ShowGroupCompany;
            // A saved sub-company flag is ignored unless group company is also set.
            chkedtShowSubCompany.Checked = criteria.ShowGroupCompany && criteria.ShowSubCompany;
            // This is set directly because CheckedChanged does not fire when the box stays
            // unchecked, which would otherwise leave sub company enabled.
            chkedtShowSubCompany.Enabled = chkedtShowGroupCompany.Checked;
            chkedtZeroBalance.Checked = criteria.IncludeZeroBalance;
            // Indices follow the order in which the constructor added the items; any other saved
            // method selects index 0.
            if (criteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByDocument)
                radioGroupCurrency.SelectedIndex = 1;
            else if (criteria.ShowMultiCurrencyMethod == MultiCurrencyMethod.LocalCurrencyByUser)
                radioGroupCurrency.SelectedIndex = 2;
            else
                radioGroupCurrency.SelectedIndex = 0;
            // This is set directly because the change handler runs only when the index actually
            // changes.
            ucLocalCurrency1.Visible = radioGroupCurrency.SelectedIndex == 2;
        }
    }
}
