/*
 * Declares the localizable texts for six A/P multi-select popups: APCN, APDN, deposits, invoices,
 * payments and refunds. Each enum has the same two members, a "{0} selected" count caption and a
 * "Nothing was selected." error, with the values 0 and 1.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.FilterUI
{
    #region MultiSelectAPCNStringId
    [LocalizableString]
    public enum MultiSelectAPCNStringId
    {
        /// <summary>
        /// With 4 substituted for {0}, this reads "4 selected".
        /// </summary>
        [DefaultString("{0} selected")]
        Selected,
        /// <summary>
        /// This is the empty-selection message; as the second member it has value 1, after Selected
        /// at 0.
        /// </summary>
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion  
    
    #region MultiSelectAPDNStringId
    /// <summary>
    /// Repeats MultiSelectAPCNStringId's two members and values under its own enum type.
    /// </summary>
    [LocalizableString]
    public enum MultiSelectAPDNStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion   
    #region MultiSelectAPDepositStringId
    [LocalizableString]
    public enum MultiSelectAPDepositStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion   
    #region MultiSelectAPInvoiceStringId
    [LocalizableString]
    public enum MultiSelectAPInvoiceStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion   
    #region MultiSelectAPPaymentStringId
    [LocalizableString]
    public enum MultiSelectAPPaymentStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion   
    #region MultiSelectAPRefundStringId
    [LocalizableString]
    public enum MultiSelectAPRefundStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion    
}
