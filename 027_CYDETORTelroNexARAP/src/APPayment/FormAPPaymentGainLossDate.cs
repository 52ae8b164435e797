// The A/P payment's gain/loss project/department dialog (exists nowhere in the tree); see
// APGainLossProjDeptForm.
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APPayment
{
    public class FormAPPaymentGainLossDate : APGainLossProjDeptForm
    {
        public FormAPPaymentGainLossDate(DataTable gainLossTable, DBSetting dbSetting) : base(gainLossTable, dbSetting)
        {
        }
    }
}
