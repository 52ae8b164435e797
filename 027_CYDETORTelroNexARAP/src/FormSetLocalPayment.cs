using DevExpress.XtraEditors;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// Sets a payment's or refund's local amount by hand (the AR/AP payment and refund windows'
    /// "change local payment" button); the caller writes it back only on OK and when it changed.
    /// </summary>
    public class FormSetLocalPayment : FormSetValueDialog
    {
        private readonly CalcEdit myEdit;

        public FormSetLocalPayment(DBSetting dbSetting)
            : this(new CalcEdit())
        {
        }

        private FormSetLocalPayment(CalcEdit edit)
            : base("Set Local Payment", "Local Payment", edit)
        {
            myEdit = edit;
            myEdit.Name = "calcEditLocalPayment";
        }

        public decimal LocalPayment
        {
            get { return myEdit.Value; }
            set { myEdit.Value = value; }
        }
    }
}
