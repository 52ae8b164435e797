/*
 * Lists the texts of an upgrade download screen. Each enum member carries its default display text
 * through DefaultString, so code refers to a message by member rather than by literal text.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Authentication;
using DevExpress.Skins;
using DevExpress.LookAndFeel;
using CYDETOR.Utils;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.MainEntry {
    [LocalizableString]
    internal enum FormUpgradeBrowserVersion2StringId {
        [DefaultString("Download")]
        DownloadAction,

        [DefaultString("More Actions")]
        MoreActions,

        [DefaultString("Downloaded")]
        DownloadedStatus,

        [DefaultString("Not Yet Download")]
        NotYetDownloadStatus,

        /// <summary>
        /// The {0} slot takes one argument, and the \r\n puts that detail on its own line below the
        /// lead sentence.
        /// </summary>
        [DefaultString("Fail to get upgrade download link.\r\n{0}")]
        FailToGetUpgradeDownloadLink,

        [DefaultString("Error on getting upgrade download link.\r\n{0}")]
        ErrorOnGettingUpgradeDownloadLink
    }
}
