/*
 * Builds an editor for one withholding tax entity. The constructor gives the entity's table to the
 * base dialog and adds one bound editor per field. It keeps the code box and the account lookup so
 * that validation can move focus to them. IsModified reads from the entity, and SaveEntity calls
 * the entity's Save. CheckEntry also reads its values from the entity, not from the editors.
 */
using System.Data;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.GeneralMaint.WithholdingTax
{
    /// <summary>
    /// Edits one WithholdingTaxEntity: code, description, rate, the account it posts to, whether it
    /// applies to receipts ("R") or payments ("P"), and the active and default flags.
    /// </summary>
    public class DialogWithholdingTaxMaintenance : MaintenanceDialog
    {
        private WithholdingTaxEntity myTax;
        /// <summary>
        /// Kept, like luAccNo, so CheckEntry can return the editor to focus when its field is
        /// empty.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit txtCode;
        private DevExpress.XtraEditors.LookUpEdit luAccNo;

        public DialogWithholdingTaxMaintenance(WithholdingTaxEntity tax)
        {
            myTax = tax;
            Initialize(tax.Command.DBSetting, tax.WithholdingTaxTable, Localizer.GetString(GeneralMaintStringId.WithholdingTaxCode));
            txtCode = AddTextEdit(Localizer.GetString(GeneralMaintStringId.WithholdingTaxCode), "WithholdingTaxCode");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.Description), "Description");
            AddTextEdit(Localizer.GetString(GeneralMaintStringId.WithholdingTaxPercentage), "WithholdingTaxRate");
            luAccNo = AddLookUpEdit(Localizer.GetString(GeneralMaintStringId.WithholdingTaxAccountNo), "WithholdingTaxAccNo");
            new NormalAccountLookupEditBuilder().BuildLookupEdit(luAccNo.Properties, myDBSetting);
            DevExpress.XtraEditors.LookUpEdit luReceiptPayment = AddLookUpEdit(Localizer.GetString(GeneralMaintStringId.ReceiptPayment), "ReceiptPayment");
            // The two choices exist only in this table. Its first column has the bound field's
            // name and holds the stored code "R" or "P", while Description holds the enum name
            // that is shown.
            DataTable kinds = new DataTable("ReceiptPayment");
            kinds.Columns.Add("ReceiptPayment", typeof(string));
            kinds.Columns.Add("Description", typeof(string));
            kinds.Rows.Add("R", CYDETOR.TelroNex.WithholdingTax.WithholdingTaxReceiptPayment.Receipt.ToString());
            kinds.Rows.Add("P", CYDETOR.TelroNex.WithholdingTax.WithholdingTaxReceiptPayment.Payment.ToString());
            luReceiptPayment.Properties.DataSource = kinds;
            luReceiptPayment.Properties.ValueMember = "ReceiptPayment";
            luReceiptPayment.Properties.DisplayMember = "Description";
            AddCheckEdit(Localizer.GetString(GeneralMaintStringId.IsActive), "IsActive");
            AddCheckEdit(Localizer.GetString(GeneralMaintStringId.IsDefault), "IsDefault");
            FinishLayout("WithholdingTax");
        }

        protected override bool IsModified { get { return myTax.IsModified; } }

        protected override string CheckEntry(out Control focus)
        {
            // Trim makes a code of only spaces count as empty. The code is checked before the
            // account, so with both empty only the code's message and focus come back.
            if (myTax.WithholdingTaxCode.ToString().Trim().Length == 0)
            {
                focus = txtCode;
                return Localizer.GetString(GeneralMaintStringId.ErrorEmptyWithholdingTaxCode);
            }
            if (myTax.WithholdingTaxAccNo.ToString().Trim().Length == 0)
            {
                focus = luAccNo;
                return Localizer.GetString(GeneralMaintStringId.ErrorEmptyWithholdingTaxAccNo);
            }
            // Returning null for both the message and the focus control tells the caller the entry
            // passed.
            focus = null;
            return null;
        }

        protected override void SaveEntity()
        {
            myTax.Save();
        }
    }
}
