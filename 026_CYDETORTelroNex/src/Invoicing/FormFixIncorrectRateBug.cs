/*
 * Runs the FixIncorrectRateBug repair from a FormInvoicingFix window that gets this fix's caption
 * and hint string IDs.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Management Studio's window over FixIncorrectRateBug.
    /// </summary>
    public class FormFixIncorrectRateBug : FormInvoicingFix
    {
        public FormFixIncorrectRateBug(DBSetting dbSetting)
            : base(dbSetting, FixesStringId.FixIncorrectRate, FixesStringId.FixIncorrectRateHint)
        {
        }

        protected override string RunFix()
        {
            FixIncorrectRateBug fix = new FixIncorrectRateBug(myDBSetting);
            // UpdateProgress is wired before StartFix, so the window receives the repair's
            // progress.
            fix.UpdateProgressEvent = UpdateProgress;
            fix.StartFix();
            return Completed(FixesStringId.FixIncorrectRate);
        }
    }
}
