// The save actions FormAPRefundEdit's save buttons pass to SaveRecord(int), by the name its code
// reads (CYDETOR.TelroNex.Controls.SaveMode). It exists nowhere in the tree; the values are the
// ones SaveRecord tests: 1 prints the receipt, 2 previews it, anything else only saves.
namespace CYDETOR.TelroNex.Controls
{
    public static class SaveMode
    {
        public const int Save = 0;
        public const int SavePrint = 1;
        public const int SavePreview = 2;
    }
}
