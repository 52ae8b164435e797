using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    /// <summary>
    /// Edits one branch of a creditor (FormCreditorEdit's branch grid); read-only when opened to view.
    /// </summary>
    public class FormBranchEdit : FormRecordFieldsEdit
    {
        public FormBranchEdit(DBSetting dbSetting, CreditorFormAction action, BranchEntity branch)
            : base("Creditor Branch", branch, action == CreditorFormAction.View,
                "BranchCode", "BranchName", "IsActive", "Address1", "Address2", "Address3", "Address4", "PostCode",
                "Contact", "Phone1", "Phone2", "Fax1", "Fax2", "PurchaseAgent", "AreaCode")
        {
        }
    }
}
