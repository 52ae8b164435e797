/*
 * Runs the FixAOTransferQtyBug repair from a FormInvoicingFix window that gets this fix's caption
 * and hint string IDs.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Management Studio's window over FixAOTransferQtyBug.
    /// </summary>
    public class FormFixAOTransferQtyBug : FormInvoicingFix
    {
        public FormFixAOTransferQtyBug(DBSetting dbSetting)
            : base(dbSetting, FixesStringId.FixAOTransferQty, FixesStringId.FixAOTransferQtyHint)
        {
        }

        protected override string RunFix()
        {
            FixAOTransferQtyBug fix = new FixAOTransferQtyBug(myDBSetting);
            // UpdateProgress is wired before StartFix, so the window receives the fix's progress.
            fix.UpdateProgressEvent = UpdateProgress;
            fix.StartFix();
            return Completed(FixesStringId.FixAOTransferQty);
        }
    }
}
