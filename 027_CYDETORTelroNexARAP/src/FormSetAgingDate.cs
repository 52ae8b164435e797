using System;
using DevExpress.XtraEditors;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP
{
    /// <summary>
    /// Sets the date an AR/AP invoice or debit note ages from; the caller fills in the default (the
    /// document or due date, by the account's AgingOn) and reads it back on OK.
    /// </summary>
    public class FormSetAgingDate : FormSetValueDialog
    {
        private readonly DateEdit myEdit;

        public FormSetAgingDate(DBSetting dbSetting)
            : this(new DateEdit())
        {
        }

        private FormSetAgingDate(DateEdit edit)
            : base("Set Aging Date", "Aging Date", edit)
        {
            myEdit = edit;
            myEdit.Name = "dateEditAgingDate";
        }

        public DateTime AgingDate
        {
            get { return myEdit.DateTime.Date; }
            set { myEdit.DateTime = value; }
        }
    }
}
