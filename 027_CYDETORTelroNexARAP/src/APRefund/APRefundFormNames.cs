// Names FormAPRefundEdit's code reads that exist nowhere in the tree, written from their uses:
// Mode, the codes SwitchFormMode(int) takes (1 is view, read only; anything else edit), and the
// access-right command ids of its bank columns, which IsAccessible takes as strings (ToString()).
// The bank charge tax right is the refund's own AP_RF_EDIT_BANK_CHARGE_TAXRATE command
// (AccessRightStringId); editing the bank transaction columns is the ARAPMisc_EditBankTran command.
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    public static class Mode
    {
        public const int Edit = 0;
        public const int View = 1;
    }

    public enum ARAPAccessRightID
    {
        ARAPMisc_EditBankTran
    }

    public static class EnterpriseMisc
    {
        public const AccessRightStringId BankChargeTaxEditAccessRightID = AccessRightStringId.AP_RF_EDIT_BANK_CHARGE_TAXRATE;
    }
}
