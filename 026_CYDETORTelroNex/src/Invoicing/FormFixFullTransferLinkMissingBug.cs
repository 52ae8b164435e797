/*
 * Runs the FixFullTransferLinkMissingBug repair from a FormInvoicingFix window that gets its
 * caption and hint string IDs.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Management Studio's window over FixFullTransferLinkMissingBug.
    /// </summary>
    public class FormFixFullTransferLinkMissingBug : FormInvoicingFix
    {
        public FormFixFullTransferLinkMissingBug(DBSetting dbSetting)
            : base(dbSetting, FixesStringId.FixFullTransferLinkMissing, FixesStringId.FixFullTransferLinkMissingHint)
        {
        }

        protected override string RunFix()
        {
            FixFullTransferLinkMissingBug fix = new FixFullTransferLinkMissingBug();
            fix.UpdateProgressEvent = UpdateProgress;
            // Unlike some of the other fixes, this one takes myDBSetting at StartFix, not in its
            // constructor.
            fix.StartFix(myDBSetting);
            return Completed(FixesStringId.FixFullTransferLinkMissing);
        }
    }
}
