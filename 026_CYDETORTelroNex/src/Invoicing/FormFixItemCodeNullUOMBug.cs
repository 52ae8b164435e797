/*
 * Runs the FixItemCodeNullUOMBug repair from a FormInvoicingFix window that gets this fix's
 * caption and hint string IDs.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Management Studio's window over FixItemCodeNullUOMBug.
    /// </summary>
    public class FormFixItemCodeNullUOMBug : FormInvoicingFix
    {
        public FormFixItemCodeNullUOMBug(DBSetting dbSetting)
            : base(dbSetting, FixesStringId.FixItemCodeNullUOM, FixesStringId.FixItemCodeNullUOMHint)
        {
        }

        protected override string RunFix()
        {
            FixItemCodeNullUOMBug fix = new FixItemCodeNullUOMBug();
            fix.UpdateProgressEvent = UpdateProgress;
            // The settings are passed to StartFix, since the constructor takes none, and progress
            // is already wired.
            fix.StartFix(myDBSetting);
            return Completed(FixesStringId.FixItemCodeNullUOM);
        }
    }
}
