// The A/P refund's gain/loss project/department dialog (exists nowhere in the tree); see
// FormKnockOffGainLossDate.
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APRefund
{
    public class FormAPRefundGainLossDate : FormKnockOffGainLossDate
    {
        public FormAPRefundGainLossDate(DataTable gainLossTable, DBSetting dbSetting) : base(gainLossTable, dbSetting)
        {
        }
    }
}
