/*
 * Lists localizable captions for the columns of a period lock exception list, each member carrying
 * its default display text.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Tools.ManageFiscalYear
{
    [LocalizableString]
    public enum PeriodLockExceptionColumnStringId
    {
        [DefaultString("Period Lock Exception")]
        PeriodLockException,
        [DefaultString("Period No")]
        PeriodNo,
        [DefaultString("Function Name")]
        FunctionName,
        [DefaultString("User ID")]
        UserID
    }
}
