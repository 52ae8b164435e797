using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARCN
{
    /// <summary>
    /// The gain/loss rows of the credit note's knock-offs, shown while saving (see
    /// FormKnockOffGainLossDate): the project and department of each gain/loss; Cancel cancels
    /// the save.
    /// </summary>
    public class FormARCNGainLossDate : FormKnockOffGainLossDate
    {
        public FormARCNGainLossDate(DataTable gainLossData, DBSetting dbSetting)
            : base(gainLossData, dbSetting)
        {
        }
    }
}
