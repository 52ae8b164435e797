using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    /// <summary>
    /// Edits one tax exemption of a creditor (FormCreditorEdit's tax exemption grid); read-only when
    /// opened to view.
    /// </summary>
    public class FormTaxExemptionEdit : FormRecordFieldsEdit
    {
        public FormTaxExemptionEdit(DBSetting dbSetting, CreditorFormAction action, TaxExemptionEntity taxExemption)
            : base("Creditor Tax Exemption", taxExemption, action == CreditorFormAction.View,
                "ItemCode", "SalesExemptionNo", "TaxType")
        {
        }
    }
}
