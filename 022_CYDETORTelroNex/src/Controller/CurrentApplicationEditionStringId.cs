/*
 * Default message used when Windows refuses to create the product edition file; {0} is the folder,
 * and the note asks for an administrator login.
 */
using System.IO;
using Microsoft.Win32;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ContextException;

namespace CYDETOR.TelroNex.Controller
{
    [LocalizableString]
    internal enum CurrentApplicationEditionStringId
    {
        [DefaultString("Your windows system security does not allow you to create Product Edition File in folder {0}. (Note: Please login to Windows with Administrative right.)")]
        CreateDeniedToEdition
    }
}
