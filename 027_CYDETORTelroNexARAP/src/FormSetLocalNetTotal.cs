using DevExpress.XtraEditors;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// Sets a document's local net total by hand (the AR/AP invoice, CN and DN windows' "change
    /// local net total" button); the caller writes it back only on OK and when it changed.
    /// </summary>
    public class FormSetLocalNetTotal : FormSetValueDialog
    {
        private readonly CalcEdit myEdit;

        public FormSetLocalNetTotal(DBSetting dbSetting)
            : this(new CalcEdit())
        {
        }

        private FormSetLocalNetTotal(CalcEdit edit)
            : base("Set Local Net Total", "Local Net Total", edit)
        {
            myEdit = edit;
            myEdit.Name = "calcEditLocalNetTotal";
        }

        public decimal LocalNetTotal
        {
            get { return myEdit.Value; }
            set { myEdit.Value = value; }
        }
    }
}
