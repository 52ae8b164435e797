/*
 * Declares BaseRegistryID subclasses whose Init sets an ID in the 0x13000 block and a default. The
 * defaults are journal type names as upper-case string literals, empty strings for the item group,
 * item type and quotation fields, and false for one flag. The journal type IDs form a run from
 * 0x13000 to 0x13004 and a second run from 0x13011 to 0x13013, and the remaining classes continue
 * from 0x13014 to 0x1301A.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.RegistryID.LastSavedID
{
    #region JournalTypeID(s)

    public class JournalEntryJournalTypeID : BaseRegistryID
    {
        protected override void Init()
        {
            // 0x13000 is 77824. The sales-side journal types follow at 0x13001 to 0x13004, and
            // 0x13005 through 0x13010 are skipped before the purchase-side run.
            myID = 0x13000; // 77824
            myDefaultValue = "GENERAL";
        }
    }

    public class ARInvoiceJournalTypeID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x13001; // 77825
            myDefaultValue = "SALES";
        }
    }

    public class ARDebitNoteJournalTypeID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x13002; // 77826
            myDefaultValue = "SALES";
        }
    }

    public class ARCreditNoteJournalTypeID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x13003; // 77827
            myDefaultValue = "SALES";
        }
    }

    /// <summary>
    /// The contra class defaults to GENERAL, like the journal entry class, rather than SALES like
    /// the other receivable classes.
    /// </summary>
    public class ARAPContraJournalTypeID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x13004; // 77828
            myDefaultValue = "GENERAL";
        }
    }

    public class APInvoiceJournalTypeID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x13011; // 77841
            myDefaultValue = "PURCHASE";
        }
    }

    public class APDebitNoteJournalTypeID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x13012; // 77842
            myDefaultValue = "PURCHASE";
        }
    }

    public class APCreditNoteJournalTypeID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x13013; // 77843
            myDefaultValue = "PURCHASE";
        }
    }

    #endregion

    public class ItemGroupID : BaseRegistryID
    {
        protected override void Init()
        {
            // This continues directly after APCreditNoteJournalTypeID's 0x13013, so no gap
            // separates the item settings from the journal types.
            myID = 0x13014;
            myDefaultValue = "";
        }
    }

    public class ItemTypeID : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x13015;
            myDefaultValue = "";
        }
    }

    #region Quotation Field

    public class QTValidity : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x13016;
            myDefaultValue = "";
        }
    }

    public class QTDeliveryTerm : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x13017;
            myDefaultValue = "";
        }
    }

    public class QTPaymentTerm : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x13018;
            myDefaultValue = "";
        }
    }

    public class QTCC : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x13019;
            myDefaultValue = "";
        }
    }

    /// <summary>
    /// This is the only boolean default in the file. 0x1301A (77850) follows the four quotation
    /// string fields at 0x13016 to 0x13019.
    /// </summary>
    public class RecallLastQTValues : BaseRegistryID
    {
        protected override void Init()
        {
            myID = 0x1301A;
            myDefaultValue = false;
        }
    }

    #endregion
}
