/*
 * Runs the FixBonusPointTransBug repair from a FormInvoicingFix window that gets this fix's
 * caption and hint string IDs.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Management Studio's window over FixBonusPointTransBug.
    /// </summary>
    public class FormFixBonusPointTransBug : FormInvoicingFix
    {
        public FormFixBonusPointTransBug(DBSetting dbSetting)
            : base(dbSetting, FixesStringId.FixBonusPointTrans, FixesStringId.FixBonusPointTransHint)
        {
        }

        protected override string RunFix()
        {
            FixBonusPointTransBug fix = new FixBonusPointTransBug(myDBSetting);
            // UpdateProgress is set before StartFix so the window shows the run's progress; the
            // completion text follows.
            fix.UpdateProgressEvent = UpdateProgress;
            fix.StartFix();
            return Completed(FixesStringId.FixBonusPointTrans);
        }
    }
}
