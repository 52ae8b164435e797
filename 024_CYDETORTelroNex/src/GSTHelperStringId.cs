using CYDETOR.Localization;

namespace CYDETOR.TelroNex
{
    /// <summary>
    /// Prompts of GSTHelper.ValidateItemWithTax. The GST prompt takes the offending tax types
    /// ({0}) and the last day of the GST zero-rate window ({1}); the SST prompt takes the
    /// offending tax types ({0}) and the SST start date ({1}).
    /// </summary>
    [LocalizableString]
    public enum GSTHelperStringId
    {
        [DefaultString("Confirm")]
        Code_Confirm,
        [DefaultString("There is detail item with ZRL tax code in this document. Do you want to continue?")]
        ConfirmMessage_DetailItemWithZRLTaxCodeInThisDocument,
        [DefaultString("There is detail item with GST tax code ({0}) in this document, but GST is only applicable on or before {1}. Do you want to continue?")]
        ConfirmMessage_DetailItemWithGSTTaxCodeInThisDocument,
        [DefaultString("There is detail item with SST tax code ({0}) in this document, but SST is only applicable from {1}. Do you want to continue?")]
        ConfirmMessage_DetailItemWithSSTTaxCodeInThisDocument
    }
}
