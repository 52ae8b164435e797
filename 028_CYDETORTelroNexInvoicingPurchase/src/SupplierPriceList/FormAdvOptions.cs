/*
 * Builds a fixed dialog of six labelled filter selectors and an OK button, with the layout done in
 * code rather than from designer resources. At construction, each selector is bound to the filter
 * of the same kind in the form helper's criteria.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.TelroNex.FilterUI;
using CYDETOR.TelroNex.SearchFilter;
using DevExpress.XtraEditors;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierPriceList
{
    /// <summary>
    /// The supplier price list's "Advanced Options" dialog, opened from the basic criteria panel
    /// (which shows the creditor filter only): the other filters of the criteria, purchase agent,
    /// area, creditor type, item, item group and item type. Each selector works on the criteria's
    /// own Filter, so the choices are in the criteria when the dialog closes.
    /// </summary>
    public class FormAdvOptions : XtraForm
    {
        private readonly DBSetting myDBSetting;
        private readonly SupplierPriceListFormHelper myFormHelper;

        private UCPurchaseAgentSelector ucPurchaseAgentSelector1;
        private UCAreaSelector ucAreaSelector1;
        private UCCreditorTypeSelector ucCreditorTypeSelector1;
        private UCItemSelector ucItemSelector1;
        private UCItemGroupSelector ucItemGroupSelector1;
        private UCItemTypeSelector ucItemTypeSelector1;
        private SimpleButton sbtnOK;

        public FormAdvOptions(DBSetting dbSetting, SupplierPriceListFormHelper formHelper)
        {
            // Only formHelper is checked for null; dbSetting is handed to every selector as given.
            if (formHelper == null)
                throw new ArgumentNullException("formHelper");
            myDBSetting = dbSetting;
            myFormHelper = formHelper;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            // The selectors exist only after InitializeComponent has run, so they can only be
            // bound here, after it.
            SupplierPriceListFormCriteria criteria = myFormHelper.Criteria;
            ucPurchaseAgentSelector1.Initialize(myDBSetting, criteria.PurchaseAgentFilter);
            ucAreaSelector1.Initialize(myDBSetting, criteria.AreaFilter);
            ucCreditorTypeSelector1.Initialize(myDBSetting, criteria.CreditorTypeFilter);
            ucItemSelector1.Initialize(myDBSetting, criteria.ItemFilter);
            ucItemGroupSelector1.Initialize(myDBSetting, criteria.ItemGroupFilter);
            ucItemTypeSelector1.Initialize(myDBSetting, criteria.ItemTypeFilter);
        }

        /// <summary>
        /// Row i puts its label at y = 12 + 28i and its selector at y = 8 + 28i. With six rows, OK
        /// sits at 8 + 168 + 4 = 180, and the client height is OK's bottom (203) plus 8, which is
        /// 211. OK is both the accept and the cancel button, so Enter and Esc both press it.
        /// </summary>
        private void InitializeComponent()
        {
            ucPurchaseAgentSelector1 = new UCPurchaseAgentSelector();
            ucAreaSelector1 = new UCAreaSelector();
            ucCreditorTypeSelector1 = new UCCreditorTypeSelector();
            ucItemSelector1 = new UCItemSelector();
            ucItemGroupSelector1 = new UCItemGroupSelector();
            ucItemTypeSelector1 = new UCItemTypeSelector();
            sbtnOK = new SimpleButton();
            SuspendLayout();

            string[] captions = { "Purchase Agent", "Area", "Creditor Type", "Item Code", "Item Group", "Item Type" };
            Control[] selectors = { ucPurchaseAgentSelector1, ucAreaSelector1, ucCreditorTypeSelector1, ucItemSelector1, ucItemGroupSelector1, ucItemTypeSelector1 };
            for (int i = 0; i < selectors.Length; i++)
            {
                Label label = new Label();
                label.Text = captions[i];
                label.Location = new Point(8, 12 + i * 28);
                label.Size = new Size(96, 20);
                selectors[i].Location = new Point(108, 8 + i * 28);
                selectors[i].Size = new Size(360, 24);
                selectors[i].Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                Controls.Add(label);
                Controls.Add(selectors[i]);
            }

            sbtnOK.Name = "sbtnOK";
            sbtnOK.Text = "OK";
            sbtnOK.DialogResult = DialogResult.OK;
            sbtnOK.Location = new Point(393, 8 + selectors.Length * 28 + 4);
            sbtnOK.Size = new Size(75, 23);
            sbtnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.Add(sbtnOK);

            AcceptButton = sbtnOK;
            CancelButton = sbtnOK;
            ClientSize = new Size(476, sbtnOK.Bottom + 8);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Name = "FormAdvOptions";
            Text = "Advanced Options";
            ResumeLayout(false);
        }
    }
}
