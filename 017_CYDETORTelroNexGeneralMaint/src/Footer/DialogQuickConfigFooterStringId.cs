/*
 * Localizable captions for the two footer kinds, sales and purchase.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Footer {
    [LocalizableString]
    public enum DialogQuickConfigFooterStringId {
        [DefaultString("Sales Footer")]
        SalesFooter,

        [DefaultString("Purchase Footer")]
        PurchaseFooter,
    }
}
