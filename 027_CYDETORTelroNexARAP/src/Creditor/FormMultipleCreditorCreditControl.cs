using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    /// <summary>
    /// The credit control set for every selected creditor at once (FormCreditorList's Credit
    /// Control button, which passes these values to CreditorDataAccess.SetCreditControl): credit and
    /// overdue limits and, per purchase document type, the block status code and message.
    /// </summary>
    public class FormMultipleCreditorCreditControl : FormRecordFieldsEdit
    {
        /// <summary>
        /// The values the window edits (all empty or zero to start).
        /// </summary>
        public class CreditControlValues
        {
            public decimal CreditLimit { get; set; }
            public decimal OverdueLimit { get; set; }
            public int POBlockStatus { get; set; }
            public string POBlockMessage { get; set; }
            public int GNBlockStatus { get; set; }
            public string GNBlockMessage { get; set; }
            public int PIBlockStatus { get; set; }
            public string PIBlockMessage { get; set; }
            public int CPBlockStatus { get; set; }
            public string CPBlockMessage { get; set; }
        }

        private readonly CreditControlValues myValues;

        public FormMultipleCreditorCreditControl(DBSetting dbSetting) : this(new CreditControlValues())
        {
        }

        private FormMultipleCreditorCreditControl(CreditControlValues values)
            : base("Creditor Credit Control", values, false,
                "CreditLimit", "OverdueLimit", "POBlockStatus", "POBlockMessage", "GNBlockStatus", "GNBlockMessage",
                "PIBlockStatus", "PIBlockMessage", "CPBlockStatus", "CPBlockMessage")
        {
            myValues = values;
        }

        public decimal CreditLimit { get { return myValues.CreditLimit; } }
        public decimal OverdueLimit { get { return myValues.OverdueLimit; } }
        public int POBlockStatus { get { return myValues.POBlockStatus; } }
        public string POBlockMessage { get { return myValues.POBlockMessage; } }
        public int GNBlockStatus { get { return myValues.GNBlockStatus; } }
        public string GNBlockMessage { get { return myValues.GNBlockMessage; } }
        public int PIBlockStatus { get { return myValues.PIBlockStatus; } }
        public string PIBlockMessage { get { return myValues.PIBlockMessage; } }
        public int CPBlockStatus { get { return myValues.CPBlockStatus; } }
        public string CPBlockMessage { get { return myValues.CPBlockMessage; } }
    }
}
