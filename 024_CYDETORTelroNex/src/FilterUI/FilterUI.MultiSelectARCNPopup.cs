/*
 * Declares the localizable texts for five A/R multi-select popups: ARCN, deposits, invoices,
 * payments and refunds. Each enum repeats the same pair, a "{0} selected" count caption at value 0
 * and a "Nothing was selected." error at value 1.
 */
using CYDETOR.Localization;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.FilterUI
{
    #region MultiSelectARCNStringId
    [LocalizableString]
    public enum MultiSelectARCNStringId
    {
        /// <summary>
        /// With 2 substituted for {0}, this reads "2 selected".
        /// </summary>
        [DefaultString("{0} selected")]
        Selected,
        /// <summary>
        /// This is the empty-selection message, at value 1 after Selected.
        /// </summary>
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion  
    
    #region MultiSelectARDepositStringId
    /// <summary>
    /// Same two members and values as MultiSelectARCNStringId, under a separate enum type.
    /// </summary>
    [LocalizableString]
    public enum MultiSelectARDepositStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion   
    #region MultiSelectARInvoiceStringId
    [LocalizableString]
    public enum MultiSelectARInvoiceStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion   
    #region MultiSelectARPaymentStringId
    [LocalizableString]
    public enum MultiSelectARPaymentStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion   
    #region MultiSelectARRefundStringId
    [LocalizableString]
    public enum MultiSelectARRefundStringId
    {
        [DefaultString("{0} selected")]
        Selected,
        [DefaultString("Nothing was selected.")]
        ErrorMessage_NothingSelected
    }
    #endregion    
}
