using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARRefund
{
    /// <summary>
    /// The gain/loss rows of the refund's knock-offs, shown while saving (see
    /// FormKnockOffGainLossDate): the project and department of each gain/loss; Cancel cancels
    /// the save.
    /// </summary>
    public class FormARRefundGainLossDate : FormKnockOffGainLossDate
    {
        public FormARRefundGainLossDate(DataTable gainLossData, DBSetting dbSetting)
            : base(gainLossData, dbSetting)
        {
        }
    }
}
