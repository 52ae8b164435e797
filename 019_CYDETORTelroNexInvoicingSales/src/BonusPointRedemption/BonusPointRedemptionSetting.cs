/*
 * Plain settings holder whose three public fields default to false, zero and false.
 */
namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointRedemption
{
    public class BonusPointRedemptionSetting
    {
        public bool MaximizeWindow;
        public int InstantInfoHeight;
        public bool CheckKeepAfterSave;
    }
}
