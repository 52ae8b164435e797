using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor {
    /// <summary>
    /// Represents the method that will handle CreditorSaved event
    /// </summary>
    public delegate void CreditorSavedEventHandler(object sender, CreditorSavedEventArgs e);
}
