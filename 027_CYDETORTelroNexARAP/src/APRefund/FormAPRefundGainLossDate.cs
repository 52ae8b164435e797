// The A/P refund's gain/loss project/department dialog (exists nowhere in the tree); see
// APGainLossProjDeptForm.
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    public class FormAPRefundGainLossDate : APGainLossProjDeptForm
    {
        public FormAPRefundGainLossDate(DataTable gainLossTable, DBSetting dbSetting) : base(gainLossTable, dbSetting)
        {
        }
    }
}
