using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Debtor {
    /// <summary>
    /// Represents the method that will handle DebtorSaved event
    /// </summary>
    public delegate void DebtorSavedEventHandler(object sender, DebtorSavedEventArgs e);
}
