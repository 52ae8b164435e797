/*
 * Names localizable messages about database management files, each with its default text.
 */
using System.IO;
using System.Web.Services.Protocols;
using CYDETOR.Localization;
using System.Xml.Serialization;

namespace CYDETOR.Configuration
{
    [LocalizableString]
    enum DatabaseManagerStringId
    {
        /// <summary>
        /// The {0} placeholder is filled by a format argument.
        /// </summary>
        [DefaultString("Invalid {0} Database Management File")]
        InvalidDatabaseManagementFile
    }

}
