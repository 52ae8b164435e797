/*
 * Declares two bool settings, IDs 86032 and 86033, one for cash book entry and one for journal
 * entry grid descriptions; both default to true, and each Init assigns only myID and
 * myDefaultValue.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.MRU
{
    # region EnableCashBookEntryGridDescriptionMRU Class
    public class EnableCashBookEntryGridDescriptionMRU : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86032;
            myDefaultValue = true;
        }
    }
    #endregion

    # region EnableJournalEntryGridDescriptionMRU Class
    public class EnableJournalEntryGridDescriptionMRU : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 86033;
            myDefaultValue = true;
        }
    }
    #endregion
}
