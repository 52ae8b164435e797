// The A/P credit note's gain/loss project/department dialog (exists nowhere in the tree); see
// FormKnockOffGainLossDate.
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APCN
{
    public class FormAPCNGainLossDate : FormKnockOffGainLossDate
    {
        public FormAPCNGainLossDate(DataTable gainLossTable, DBSetting dbSetting) : base(gainLossTable, dbSetting)
        {
        }
    }
}
