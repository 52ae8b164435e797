/*
 * Member listing sort choices, by member number or by name, each localizable.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.MemberListing {
    [LocalizableString]
    public enum MemberSorting {
        [DefaultString("Member No.")]
        MemberNo,

        [DefaultString("Name")]
        Name
    }
}
