/*
 * Lists the four edition names as localizable labels. With no access modifier, the enum is
 * internal to its assembly.
 */
using System.Xml.Serialization;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    [LocalizableString]
    enum ExpressEditionStringId
    {
        [DefaultString("Express Complete")]
        ExpressComplete,
        [DefaultString("Express Account")]
        ExpressAccount,
        [DefaultString("Express Stock")]
        ExpressStock,
        [DefaultString("Express Invoicing")]
        ExpressInvoicing
    }
}
