/*
 * Runs FixDeletedTransferDocHelper from a FormInvoicingFix window and reports a count instead of
 * the plain completion text.
 */
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Management Studio's window over FixDeletedTransferDocHelper: it says how many links were
    /// cleared (FixDeletedTransferDocResult.TotalCount).
    /// </summary>
    public class FormFixDeletedTransferDocBug : FormInvoicingFix
    {
        public FormFixDeletedTransferDocBug(DBSetting dbSetting)
            : base(dbSetting, FixesStringId.FixDeletedTransferDoc, FixesStringId.FixDeletedTransferDocHint)
        {
        }

        protected override string RunFix()
        {
            FixDeletedTransferDocHelper helper = new FixDeletedTransferDocHelper();
            helper.UpdateProgressEvent = UpdateProgress;
            // The helper gets myDBSetting here rather than when it is constructed, and it returns
            // a result object instead of nothing.
            FixDeletedTransferDocResult result = helper.StartFixDeletedTransferDoc(myDBSetting);
            // result.TotalCount is passed as the argument of the cleared-links message, so a run
            // that clears 3 links reports 3.
            return Localizer.GetString(FixesStringId.ShowMessage_DeletedTransferLinksCleared, result.TotalCount);
        }
    }
}
