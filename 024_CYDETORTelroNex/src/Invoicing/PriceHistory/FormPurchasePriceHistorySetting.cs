using System.Windows.Forms;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    /// <summary>
    /// The price history setting dialog of the purchase price history: the same form as
    /// FormPriceHistorySetting with the sales side taken away, so only the date range, the
    /// purchase check box and the purchase document types can be chosen. IsSO and the sales
    /// document flags always read false.
    /// </summary>
    public class FormPurchasePriceHistorySetting : FormPriceHistorySetting
    {
        public FormPurchasePriceHistorySetting(CYDETOR.Data.DBSetting dbSetting)
            : base(dbSetting)
        {
            // The sales controls are private to the base form's designer code, so they are found
            // by the names the designer gives them.
            foreach (string name in new string[] { "chkedtSalesPriceHistory", "chklstboxSO" })
            {
                foreach (Control ctrl in this.Controls.Find(name, true))
                    ctrl.Visible = false;
            }
        }

        /// <summary>
        /// Sets the purchase side only; the sales side is set to off, so its list is cleared.
        /// </summary>
        public void SetSoPoSetting(bool aIsPO, bool aRQ, bool aPO, bool aGR, bool aPI, bool aCP, bool aPR, bool aXP, bool aGT)
        {
            SetSoPoSetting(false, aIsPO, false, false, false, false, false, false, false, false, false, false,
                aRQ, aPO, aGR, aPI, aCP, aPR, aXP, aGT);
        }
    }
}
