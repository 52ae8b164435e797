/*
 * Localizable labels for the member listing criteria: debtor code, area code and D.O.B.
 */
using CYDETOR.Localization;
namespace CYDETOR.TelroNex.GeneralMaint.MemberMaintenance.MemberListing {
    [LocalizableString]
    public enum MemberListingCriteriaStringId {
        [DefaultString("Debtor Code")]
        DebtorCode,

        [DefaultString("Area Code")]
        AreaCode,

        [DefaultString("D.O.B")]
        DOB
    }
}
