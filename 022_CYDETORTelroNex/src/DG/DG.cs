using System;
using System.Windows.Forms;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Common;


namespace CYDETOR.TelroNex.DG
{
    /// <summary>
    /// Reports the outcome as a DetectDGStatus; Exception is itself one of the statuses.
    /// </summary>
    internal delegate DetectDGStatus DetectDGDelegate();

    /// <summary>
    /// Distinguishes a key that is missing from one that failed to read.
    /// </summary>
    public enum ReadDongleResult
    {
        Success,
        DongleReadError,
        DongleNotFoundError,
        // 016's names for the same results (its licence check reads the key through DongleLicenseHelper).
        DongleNotFound = DongleNotFoundError,
        Error = DongleReadError
    }

    public enum DetectDGStatus
    {
        Success,
        DGNotFound,
        DGUsedByOthers,
        InvalidSerial,
        InvalidDLL,
        Exception
    }
}
