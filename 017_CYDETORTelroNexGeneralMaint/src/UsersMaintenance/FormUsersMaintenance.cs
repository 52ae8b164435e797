using CYDETOR.Data;

namespace CYDETOR.TelroNex.GeneralMaint.UsersMaintenance
{
    /// <summary>
    /// The user maintenance window as the main menu opens it (LaunchAppForm passes only the
    /// DBSetting): FormUsers started on that account book with its user list loaded, the two
    /// steps FormUsers asks for before any button is used. Written from its callers (023
    /// MainFormHelper.UserMaintenance).
    /// </summary>
    public class FormUsersMaintenance : FormUsers
    {
        public FormUsersMaintenance(DBSetting dbSetting)
        {
            StartForm(dbSetting);
            LoadDataUsers();
        }
    }
}
