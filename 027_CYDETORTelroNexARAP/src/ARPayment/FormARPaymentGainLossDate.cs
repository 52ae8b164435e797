using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARPayment
{
    /// <summary>
    /// The gain/loss rows of the payment's knock-offs, shown while saving (see
    /// FormKnockOffGainLossDate): the project and department of each gain/loss; Cancel cancels
    /// the save.
    /// </summary>
    public class FormARPaymentGainLossDate : FormKnockOffGainLossDate
    {
        public FormARPaymentGainLossDate(DataTable gainLossData, DBSetting dbSetting)
            : base(gainLossData, dbSetting)
        {
        }
    }
}
