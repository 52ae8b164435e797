using System.Text;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Option
{
    /// <summary>
    /// DataInputEncodingIsChanged tells the user that a new encoding only applies after the program
    /// is restarted. The two Activity Stream texts report the state after it is switched on or off.
    /// </summary>
    [LocalizableString]
    public enum OptionGeneralStringId
    {
        /// <summary>
        /// Activity Stream is enabled.
        /// </summary>
        [DefaultString("Activity Stream is enabled.")]
        ActivityStreamEnabled, 
        /// <summary>
        /// Activity Stream is disabled.
        /// </summary>
        [DefaultString("Activity Stream is disabled.")]
        ActivityStreamDisabled,
        /// <summary>
        /// Data Input Encoding is changed, the changes will take effect after you restart program.
        /// </summary>
        [DefaultString("Data Input Encoding is changed, the changes will take effect after you restart program.")]
        DataInputEncodingIsChanged,
    }
}
