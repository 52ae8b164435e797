/*
 * Declares eight debtor-default settings as BaseRegistryID subclasses with IDs 98321 to 98328,
 * each Init storing only myID and myDefaultValue. The kind of default differs by class: the first
 * six hold strings and the last two, CreditLimit and OverdueLimit, hold integers, so those two are
 * read as numbers rather than text.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.DebtorDefault
{
    # region Agent Class
    public class Agent : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98321;
            myDefaultValue = "";
        }
    }
    #endregion

    # region DebtorType Class
    public class DebtorType : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98322;
            myDefaultValue = "";
        }
    }
    #endregion

    # region CurrencyCode Class
    public class CurrencyCode : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98323;
            myDefaultValue = "";
        }
    }
    #endregion

    # region StatementType Class
    public class StatementType : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98324;
            // One-letter string default; AgingOn below uses the same single-letter form.
            myDefaultValue = "O";
        }
    }
    #endregion

    # region AgingOn Class
    public class AgingOn : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98325;
            myDefaultValue = "I";
        }
    }
    #endregion

    # region CreditTerm Class
    public class CreditTerm : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98326;
            // Text default written with periods, stored as a string rather than as a code or a
            // number.
            myDefaultValue = "C.O.D.";
        }
    }
    #endregion

    # region CreditLimit Class
    public class CreditLimit : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98327;
            // Integer default 30000, while OverdueLimit below defaults to 0.
            myDefaultValue = 30000;
        }
    }
    #endregion

    # region OverdueLimit Class
    public class OverdueLimit : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 98328;
            myDefaultValue = 0;
        }
    }
    #endregion
}
