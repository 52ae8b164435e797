using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Debtor
{
    /// <summary>
    /// A debtor's credit control (FormDebtorEdit's Credit Control button): credit and overdue limits
    /// and, per sales document type, the block status code (DebtorEntity.GetBlockStatusCode) and
    /// message. Read-only when the debtor is viewed.
    /// </summary>
    public class FormDebtorCreditControl : FormRecordFieldsEdit
    {
        public FormDebtorCreditControl(DebtorFormAction action, DebtorEntity debtor, DBSetting dbSetting)
            : base("Debtor Credit Control", debtor, action == DebtorFormAction.View,
                "CreditLimit", "OverdueLimit",
                "QTBlockStatus", "QTBlockMessage", "SOBlockStatus", "SOBlockMessage", "DOBlockStatus", "DOBlockMessage",
                "IVBlockStatus", "IVBlockMessage", "CSBlockStatus", "CSBlockMessage")
        {
        }
    }
}
