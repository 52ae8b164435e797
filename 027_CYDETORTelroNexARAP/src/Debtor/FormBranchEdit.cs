using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    /// <summary>
    /// Edits one branch of a debtor (FormDebtorEdit's branch grid); read-only when opened to view.
    /// </summary>
    public class FormBranchEdit : FormRecordFieldsEdit
    {
        public FormBranchEdit(DBSetting dbSetting, DebtorFormAction action, BranchEntity branch)
            : base("Debtor Branch", branch, action == DebtorFormAction.View,
                "BranchCode", "BranchName", "IsActive", "Address1", "Address2", "Address3", "Address4", "PostCode",
                "Contact", "Phone1", "Phone2", "Fax1", "Fax2", "SalesAgent", "AreaCode")
        {
        }
    }
}
