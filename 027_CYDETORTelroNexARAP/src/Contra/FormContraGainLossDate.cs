using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Contra
{
    /// <summary>
    /// The gain/loss rows of the contra's knock-offs, shown while saving (see
    /// FormKnockOffGainLossDate): the project and department of each gain/loss; Cancel cancels
    /// the save.
    /// </summary>
    public class FormContraGainLossDate : FormKnockOffGainLossDate
    {
        public FormContraGainLossDate(DataTable gainLossData, DBSetting dbSetting)
            : base(gainLossData, dbSetting)
        {
        }
    }
}
