/*
 * Provides the error texts shown while checking a USB key license, either in this PC or through a
 * USB key server reached by name and port. Most are fixed, while the server-not-found,
 * wrong-license and connection messages carry placeholders.
 */
using System.Linq;
using System.Xml.Serialization;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.LicenseControl
{
    [LocalizableString]
    public enum FormLicenseControlStringId
    {
        [DefaultString("USB Key not found in this PC.")]
        ErrorMessage_USBKeyNotFoundInPc,
        /// <summary>
        /// {0} is a server name.
        /// </summary>
        [DefaultString("USB Key not found in server {0}.")]
        ErrorMessage_USBKeyNotFoundInServer,
        [DefaultString("The license inside this USB Key is not for this version of {0}.")]
        ErrorMessage_InvalideUSBKeyLicense,
        [DefaultString("Read error from the USB Key.")]
        ErrorMessage_USBKeyReadError,
        [DefaultString("Get Server ID error while reading from the USB Key.")]
        ErrorMessage_GetServerIDError,
        /// <summary>
        /// An empty server name and an invalid port are separate checks with fixed texts, and
        /// neither text repeats the value that was given.
        /// </summary>
        [DefaultString("Server name is empty.")]
        ErrorMessage_EmptyServerName,
        [DefaultString("Invalid port number.")]
        ErrorMessage_InvalidPortNumber,
        /// <summary>
        /// {0} is ServerName, {1} is Port number.
        /// </summary>
        [DefaultString("Unable to connect to server {0} at port {1}. It might be blocked by firewall or the destination PC does not run {2} USB Key Server.")]
        ErrorMessage_UnableConnectToServer
    }
}
