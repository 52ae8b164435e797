using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.CommonForms
{
    #region GradGSTIDStringId
    /// <summary>
    /// Enum Ids for the GradGSTID
    /// </summary>
    [LocalizableString]
    public enum GradGSTIDStringId
    {
        /// <summary>
        /// Retrieve Debtor's Tax Register No: {0}
        /// </summary>
        [DefaultString("Retrieve Debtor's Tax Register No: {0}")]
        RetrieveDebtorTaxRegNo,
        /// <summary>
        /// Retrieve Creditor's Tax Register No: {0}
        /// </summary>
        [DefaultString("Retrieve Creditor's Tax Register No: {0}")]
        RetrieveCreditorTaxRegNo,
        /// <summary>
        /// Update Debtor's Tax Register No: {0}
        /// </summary>
        [DefaultString("Update Debtor's Tax Register No: {0}")]
        UpdateDebtorTaxRegNo,
        /// <summary>
        /// Update Creditor's Tax Register No: {0}
        /// </summary>
        [DefaultString("Update Creditor's Tax Register No: {0}")]
        UpdateCreditorTaxRegNo
    }
    #endregion
}
