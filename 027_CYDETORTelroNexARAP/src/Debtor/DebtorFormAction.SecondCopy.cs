using System;

namespace CYDETOR.TelroNex.ARAP.Debtor {
    /// <summary>
    /// Provides mode of DebtorForm
    /// </summary>
    public enum DebtorFormAction {
        /// <summary>
        /// Action: New
        /// </summary>
        New,

        /// <summary>
        /// Action: Edit
        /// </summary>
        Edit,

        /// <summary>
        /// Action: View
        /// </summary>
        View,

        /// <summary>
        /// Action: Delete
        /// </summary>
        Delete,

        /// <summary>
        /// Action: Print
        /// </summary>
        Print
    }
}
