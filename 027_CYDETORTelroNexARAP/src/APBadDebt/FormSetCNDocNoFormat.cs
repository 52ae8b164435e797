using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.APBadDebt
{
    /// <summary>
    /// Date, number and numbering format of the credit note a bad debt write-off (BD, BD with BDR) posts.
    /// </summary>
    public class FormSetCNDocNoFormat : FormSetDocNoFormat
    {
        public FormSetCNDocNoFormat(DBSetting dbSetting, bool allowEditDocNo, bool showUseCancelDoc, bool keepDate)
            : base(dbSetting, "Credit Note", allowEditDocNo, showUseCancelDoc, keepDate)
        {
        }

        public DateTime CNDate
        {
            get { return DocDate; }
            set { DocDate = value; }
        }

        public string CNDocNo
        {
            get { return DocNo; }
            set { DocNo = value; }
        }
    }
}
