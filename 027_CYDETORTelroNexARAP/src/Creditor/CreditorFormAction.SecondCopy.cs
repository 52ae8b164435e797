using System;

namespace CYDETOR.TelroNex.ARAP.Creditor {
    /// <summary>
    /// Provides mode of CreditorForm
    /// </summary>
    public enum CreditorFormAction {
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
