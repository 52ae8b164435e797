using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.FilterUI.POSFilterUI
{
    // Multi-select dialogs of the member, member type and race selectors (see FormMultiSelectLookup).
    public class FormMultiSelectMember : FormMultiSelectLookup
    {
        /// <summary>
        /// Each of these dialogs gets a new builder of its own. The rows and key field come from it
        /// as in FormMultiSelectLookup, and OK writes the ticked keys into filter.
        /// </summary>
        public FormMultiSelectMember(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new MemberLookupEditBuilder())
        {
        }
    }

    public class FormMultiSelectMemberType : FormMultiSelectLookup
    {
        public FormMultiSelectMemberType(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new MemberTypeLookupEditBuilder())
        {
        }
    }

    public class FormMultiSelectRace : FormMultiSelectLookup
    {
        public FormMultiSelectRace(DBSetting dbSetting, Filter filter)
            : base(dbSetting, filter, new RaceLookupEditBuilder())
        {
        }
    }

}
