/*
 * Holds the user's cash flow forecast settings (start date, period frequency, number of period
 * columns and whether all-zero accounts are shown) and turns them into readable filter lines for
 * the report header. The form helper loads and saves an instance of it, and reads FrequencyOption,
 * FromDate and NoOfColumn to lay out the report's period columns.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Collections;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Misc;

namespace CYDETOR.TelroNex.GL.CashFlowForecast {
	public class CashFlowForecastFormCriteria : ReportCriteria
	{
		private DateTime myFromDate;
        private Frequency myFrequency;
        private int myNoOfColumn;

        /// <summary>
        /// New criteria show the criteria block and use weekly periods. FromDate and NoOfColumn
        /// keep their zero defaults until they are set.
        /// </summary>
        public CashFlowForecastFormCriteria()
        {
			this.myShowCriteria = true;
            myFrequency = Frequency.Weekly;
            this.myVersion = 2;
        }

        /// <summary>
        /// Sets the current version to 2, the same value the constructor gives myVersion.
        /// </summary>
        public override void InitCurrentVersion() {
            this.myCurrentVersion = 2;
        }

		public DateTime FromDate {
			get { return this.myFromDate; }
			// Only the date part is kept, so a value carrying a time of day is stored as midnight
			// of that day.
			set {
				this.myFromDate = value.Date; 			
			}
		}

        public int NoOfColumn
        {
            get { return this.myNoOfColumn; }
            set
            {
                this.myNoOfColumn = value;
            }
        }

        private bool myShowZeroForecast;

        /// <summary>Whether accounts whose forecast is zero in every period are listed too.</summary>
        public bool ShowZeroForecast
        {
            get { return this.myShowZeroForecast; }
            set { this.myShowZeroForecast = value; }
        }

        public Frequency FrequencyOption
        {
            get { return this.myFrequency; }
            set
            {
                this.myFrequency = value;
            }
        }

		/// <summary>
		/// Appends four things to the base filter lines: the long-form start date, one localized
		/// frequency line, the column count and the show-zero flag as readable text. A frequency
		/// other than the six tested adds no frequency line.
		/// </summary>
		protected override ArrayList GetFilterOptionsText() {
            ArrayList st = base.GetFilterOptionsText();
            st.Add(CYDETOR.Localization.Localizer.GetString(CommonStringId.FromDate, myFromDate.ToLongDateString()));
            if (myFrequency == Frequency.Daily)
                st.Add(CYDETOR.Localization.Localizer.GetString(CommonStringId.Frequency, CYDETOR.Localization.Localizer.GetString(CommonStringId.Daily)));
            if (myFrequency == Frequency.Weekly)
                st.Add(CYDETOR.Localization.Localizer.GetString(CommonStringId.Frequency, CYDETOR.Localization.Localizer.GetString(CommonStringId.Weekly)));
            if (myFrequency == Frequency.BiWeekly)
                st.Add(CYDETOR.Localization.Localizer.GetString(CommonStringId.Frequency, CYDETOR.Localization.Localizer.GetString(CommonStringId.BiWeekly)));
            if (myFrequency == Frequency.Monthly)
                st.Add(CYDETOR.Localization.Localizer.GetString(CommonStringId.Frequency, CYDETOR.Localization.Localizer.GetString(CommonStringId.Monthly)));
            if (myFrequency == Frequency.Quarterly)
                st.Add(CYDETOR.Localization.Localizer.GetString(CommonStringId.Frequency, CYDETOR.Localization.Localizer.GetString(CommonStringId.Quarterly)));
            if (myFrequency == Frequency.Yearly)
                st.Add(CYDETOR.Localization.Localizer.GetString(CommonStringId.Frequency, CYDETOR.Localization.Localizer.GetString(CommonStringId.Yearly)));

            st.Add(CYDETOR.Localization.Localizer.GetString(CommonStringId.NoOfColumn, myNoOfColumn.ToString()));
            st.Add(CYDETOR.Misc.Utils.BooleanToReadableText(CYDETOR.Localization.Localizer.GetString(CommonStringId.ShowZeroForecast), myShowZeroForecast));
            return st;
        }
	}
}
