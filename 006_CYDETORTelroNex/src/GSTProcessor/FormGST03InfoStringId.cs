/*
 * Holds localizable prompts for the GST-03 info form. Three ask for a missing required field, and
 * one rejects a declaration date that is not strictly after the GST Processor 'To' date.
 */
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GSTProcessor
{
    [LocalizableString]
    public enum FormGST03InfoStringId
    {
        [DefaultString("Please fill in a Authorizer Name.")]
        InfoMessage_AuthorizerName,

        [DefaultString("Please fill in a New IC No or Passport No.")]
        InfoMessage_NewICNoOrPassportNo,
        
        [DefaultString("Please fill in a Declaration Date.")]
        InfoMessage_DeclarationDate,

        [DefaultString("Declaration Date must greater than GST Processor To Date.")]
        InfoMessage_DeclarationDateMustGreaterThanGSTToDate,
    }
}
