// The int codes FormAPPaymentEdit's SwitchFormMode(int) and SaveRecord(int) take, by the names its
// code files read (FormMode, SaveDocAction). Neither exists anywhere in the tree; the values are
// the ones the two methods test: SwitchFormMode treats 1 as view (read only), anything else as
// edit; SaveRecord prints the voucher for 1, previews it for 2 and only saves for anything else.
namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public static class FormMode
    {
        public const int Edit = 0;
        public const int View = 1;
    }

    public static class SaveDocAction
    {
        public const int Save = 0;
        public const int SavePrint = 1;
        public const int SavePreview = 2;
    }
}
