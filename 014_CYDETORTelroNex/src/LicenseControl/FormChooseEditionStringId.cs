/*
 * Holds one fixed prompt asking the user to choose an edition. The enum is internal.
 */
using System.Xml.Serialization;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    [LocalizableString]
    enum FormChooseEditionStringId
    {
        [DefaultString("Please choose an edition.")]
        ChooseAnEdition
    }
}
