using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    /// <summary>
    /// Edits one contact person of a debtor (FormDebtorEdit's contact grid); read-only when opened to view.
    /// </summary>
    public class FormContactEdit : FormRecordFieldsEdit
    {
        public FormContactEdit(DBSetting dbSetting, DebtorFormAction action, ContactEntity contact)
            : base("Debtor Contact", contact, action == DebtorFormAction.View,
                "Name", "Department", "Title", "MobilePhone", "DirectPhone", "DirectFax", "EmailAddress", "IMAddress",
                "IncludeInContactInfo")
        {
        }
    }
}
