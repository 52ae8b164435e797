using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    /// <summary>
    /// Edits one contact person of a creditor (FormCreditorEdit's contact grid); read-only when opened to view.
    /// </summary>
    public class FormContactEdit : FormRecordFieldsEdit
    {
        public FormContactEdit(DBSetting dbSetting, CreditorFormAction action, ContactEntity contact)
            : base("Creditor Contact", contact, action == CreditorFormAction.View,
                "Name", "Department", "Title", "MobilePhone", "DirectPhone", "DirectFax", "EmailAddress", "IMAddress",
                "IncludeInContactInfo")
        {
        }
    }
}
