// The A/P payment's gain/loss project/department dialog (exists nowhere in the tree); see
// FormKnockOffGainLossDate.
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public class FormAPPaymentGainLossDate : FormKnockOffGainLossDate
    {
        public FormAPPaymentGainLossDate(DataTable gainLossTable, DBSetting dbSetting) : base(gainLossTable, dbSetting)
        {
        }
    }
}
