/*
 * Holds the fixed texts for the express module setting form: whether the account book is
 * registered, with the registered case leading into the enabled modules, and an error for when no
 * package is chosen.
 */
using System.Xml.Serialization;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    [LocalizableString]
    public enum FormExpressModuleSettingStringId
    {
        [DefaultString("This account book has been registered with the following enabled modules.")]
        ShowMessage_AccBookRegistered,
        [DefaultString("This account book has NOT been registered.")]
        ShowMessage_AccBookNotRegistered,
        [DefaultString("You should choose at least one package.")]
        ErrorMessage_ChooseOnePackage
    }
}
