using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.ARBadDebt
{
    /// <summary>
    /// Date, number and numbering format of the journal entry a bad debt relief (BDR) posts.
    /// </summary>
    public class FormSetJEDocNoFormat : FormSetDocNoFormat
    {
        public FormSetJEDocNoFormat(DBSetting dbSetting, bool allowEditDocNo, bool showUseCancelDoc, bool keepDate)
            : base(dbSetting, "Journal Entry", allowEditDocNo, showUseCancelDoc, keepDate)
        {
        }

        public DateTime JEDate
        {
            get { return DocDate; }
            set { DocDate = value; }
        }

        public string JEDocNo
        {
            get { return DocNo; }
            set { DocNo = value; }
        }

        /// <summary>The kind of bad debt entry the journal is for.</summary>
        public ARJEBadDebtType Type { get; set; }
    }
}
