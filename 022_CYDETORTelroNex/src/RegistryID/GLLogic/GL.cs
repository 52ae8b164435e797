/*
 * Declares general-ledger switches with consecutive IDs 102400 to 102403 (0x19000 to 0x19003), all
 * boolean. Only EnableAutoUpdateFirstPaymentAmountInCashBookEntry defaults to true; the other
 * three default to false.
 */
namespace CYDETOR.TelroNex.RegistryID.GLLogic
{
    public class AllowNotBalanceByProjectDepartmentInJournalEntry : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102400;
            myDefaultValue = false;
        }
    }

    public class PostByOwnerProjectDepartment : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102401;
            myDefaultValue = false;
        }
    }

    public class EnableAutoUpdateFirstPaymentAmountInCashBookEntry : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102402;
            myDefaultValue = true;
        }
    }

    /// <summary>
    /// Separate from PostByOwnerProjectDepartment, with its own ID, so the two switches are set
    /// independently.
    /// </summary>
    public class PostCNByOwnerProjectDepartment : CYDETOR.Data.BaseRegistryID
    {
        protected override void Init()
        {
            myID = 102403;
            myDefaultValue = false;
        }
    }
}
