/*
 * Eight filter selectors each override CreateLookupEditBuilder to return a new lookup builder of
 * their own type. None of them uses the dbSetting parameter. Four are in
 * CYDETOR.TelroNex.FilterUI. The other four are POS selectors in a separate namespace, so they
 * name UCLookupSelector with its full namespace.
 */
using CYDETOR.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.POSLookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI
{
    // Filter selectors the export data form shows for master tables (see UCLookupSelector): each
    // names the builder of its table.
    public class UCPostingAccountGroupSelector : UCLookupSelector
    {
        /// <summary>
        /// Each call returns a new builder, and the setting is not passed to it.
        /// </summary>
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new PostingAccountGroupLookupEditBuilder();
        }
    }

    public class UCWithholdingTaxSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new WithholdingTaxLookupEditBuilder();
        }
    }

    public class UCCNTypeSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new CNTypeLookupEditBuilder();
        }
    }

    public class UCDNTypeSelector : UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new DNTypeLookupEditBuilder();
        }
    }
}

namespace CYDETOR.TelroNex.CommonAccounting.FilterUI.POSFilterUI
{
    // The POS master tables' selectors of the same form.
    public class UCFastSelectionMenuSelector : CYDETOR.TelroNex.FilterUI.UCLookupSelector
    {
        /// <summary>
        /// The base class is fully qualified because this namespace does not import
        /// CYDETOR.TelroNex.FilterUI.
        /// </summary>
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new FastSelectionMenuLookupEditBuilder();
        }
    }

    public class UCPosAutoPromptSelector : CYDETOR.TelroNex.FilterUI.UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new PosAutoPromptLookupEditBuilder();
        }
    }

    public class UCPosDebitCardSelector : CYDETOR.TelroNex.FilterUI.UCLookupSelector
    {
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new PosDebitCardLookupEditBuilder();
        }
    }

    public class UCPosVoucherSelector : CYDETOR.TelroNex.FilterUI.UCLookupSelector
    {
        /// <summary>
        /// As with the others, dbSetting is ignored and a new builder is returned on every call.
        /// </summary>
        protected override ILookupEditBuilder CreateLookupEditBuilder(DBSetting dbSetting)
        {
            return new PosVoucherLookupEditBuilder();
        }
    }
}
