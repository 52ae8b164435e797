/*
 * Message keys for a serial-number clearing tool, each tagged with default English text;
 * ItemCodeAndSerialNum takes two format values, the item code first and the serial number second.
 */
using System.Windows.Forms;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools
{
    [LocalizableString]
    public enum ClearNoTransSNStringId
    {
        [DefaultString("ItemCode: {0} - Serial Number: {1}")]
        ItemCodeAndSerialNum,
        [DefaultString("Are you sure to clear all selected Serial Number?")]
        ConfirmMessage_ClearSelectedSN,
        [DefaultString("The process had been completed.")]
        ShowMessage_CompletedProcess,
        [DefaultString("Clear Serial Number process is running, are you sure want to stop and exit now?")]
        ConfirmMessage_StopRunningClearSNProcess,
    }
}
