/*
 * Declares a no-argument callback for when the USB key is found, and default texts for three
 * key-check failures.
 */
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.DG
{
    internal delegate void FoundDGDelegate();

    [LocalizableString]
    internal enum FormCheckDGStringId
    {
        /// <summary>
        /// InvalidSerial asks for the first login key, InvalidDLL offers only exit, and
        /// DongleNotFound asks for any key to be inserted.
        /// </summary>
        [DefaultString("The USB Key is not the first login USB Key, please insert the first login USB Key now or click the Exit button to exit program.")]
        InvalidSerial,

        [DefaultString("Invalid USB Key DLL. Please click the Exit button to exit program.")]
        InvalidDLL,

        [DefaultString("USB Key is not present, please insert USB Key now or click the Exit button to exit program.")]
        DongleNotFound
    }
}
