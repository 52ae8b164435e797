/*
 * Holds the localizable message refusing Member No. edits at an outlet.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance {
    [LocalizableString]
    public enum DialogMemberMaintenanceStringId {
        [DefaultString("Not allow to edit Member No. in outlet, please edit it at HQ.")]
        NotAllowEditMember
    }
}
