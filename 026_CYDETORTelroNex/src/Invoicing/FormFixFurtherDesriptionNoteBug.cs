using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
    /// <summary>
    /// Management Studio's window over FixFurtherDescriptionNoteBug (the class name is spelled as FormStudio opens it).
    /// </summary>
    public class FormFixFurtherDesriptionNoteBug : FormInvoicingFix
    {
        public FormFixFurtherDesriptionNoteBug(DBSetting dbSetting)
            : base(dbSetting, FixesStringId.FixFurtherDescriptionNote, FixesStringId.FixFurtherDescriptionNoteHint)
        {
        }

        protected override string RunFix()
        {
            FixFurtherDescriptionNoteBug fix = new FixFurtherDescriptionNoteBug();
            fix.UpdateProgressEvent = UpdateProgress;
            fix.StartFix(myDBSetting);
            return Completed(FixesStringId.FixFurtherDescriptionNote);
        }
    }
}
