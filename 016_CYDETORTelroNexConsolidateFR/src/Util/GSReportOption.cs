/*
 * Holds print settings for a general statement report on top of BaseReportOption: an account
 * number, a BS flag and a fixed title that keeps #StartDate and #EndDate as literal text, since
 * this class never replaces them.
 */
using System;

namespace CYDETOR.TelroNex.GL.FinancialReport.Util
{
    // General Statement report's print option
    [Serializable()]
    public class GSReportOption : BaseReportOption
    {
        private string _accNo;
        public string AccNo
        {
            get
            {
                return _accNo;
            }
            set
            {
                // Null is rejected so AccNo always holds a string; the constructor starts it
                // empty.
                if (value == null)
                    throw new ArgumentNullException("value");

                _accNo = value;
            }
        }

        private bool _BS;
        public bool BS
        {
            get
            {
                return _BS;
            }
            set
            {
                _BS = value;
            }
        }

        public GSReportOption(CYDETOR.Data.DBSetting dbSetting)
        {
            this.AccNo = "";
            this.Title2 = "From #StartDate To #EndDate";
            this.ShowAccNo = true;
        }
    }
}
