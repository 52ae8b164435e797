/*
 * Six dialogs that differ only in the lookup builder their constructor creates; each passes the
 * given database setting and filter unchanged to FormMultiSelectLookup, and builds a new builder
 * per dialog, so no builder is shared.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.FilterUI;

namespace CYDETOR.TelroNex.POSLookupEditBuilder
{
    // Multi-select dialogs of the POS selectors, over this namespace's builders (see FormMultiSelectLookup).
    public class FormMultiSelectPosCreditCard : FormMultiSelectLookup
    {
        /// <summary>
        /// Adding another selector takes only another such subclass with its own builder, since
        /// these classes add nothing else to FormMultiSelectLookup.
        /// </summary>
        public FormMultiSelectPosCreditCard(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new PosCreditCardLookupEditBuilder())
        {
        }
    }

    public class FormMultiSelectPosDocNo : FormMultiSelectLookup
    {
        public FormMultiSelectPosDocNo(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new PosDocNoLookupEditBuilder())
        {
        }
    }

    public class FormMultiSelectPosPromoter : FormMultiSelectLookup
    {
        public FormMultiSelectPosPromoter(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new PosPromoterLookupEditBuilder())
        {
        }
    }

    /// <summary>
    /// Unlike its neighbours, the class name lacks the Pos prefix that its builder carries.
    /// </summary>
    public class FormMultiSelectPromotion : FormMultiSelectLookup
    {
        public FormMultiSelectPromotion(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new PosPromotionLookupEditBuilder())
        {
        }
    }

    public class FormMultiSelectPosUser : FormMultiSelectLookup
    {
        public FormMultiSelectPosUser(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new PosUserLookupEditBuilder())
        {
        }
    }

    public class FormMultiSelectTerminal : FormMultiSelectLookup
    {
        public FormMultiSelectTerminal(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new TerminalLookupEditBuilder())
        {
        }
    }

}
