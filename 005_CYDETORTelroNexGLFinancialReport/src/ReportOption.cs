/*
 * Holds the settings for a financial report run: report date, currency code and rate, project and
 * department dimensions, and a table of runtime variables. The constructor needs a DBSetting
 * because it takes the default currency code from the general settings.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using CYDETOR.Data;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.GL.FinancialReport
{
	public class ReportOption 
    {
        private DateTime myDate;
        private string myCurrencyCode; //Report Currency Code
        private decimal myCurrencyRate; //Report Currency Rate
        private Dimension myProject;
        private Dimension myDepartment;
        /// <summary>
        /// Keys match case-insensitively, so "Year" and "YEAR" name the same entry.
        /// </summary>
        private Hashtable myRuntimeVariables;
        private DBSetting myDBSetting;
        
        public ReportOption(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myDate = DateTime.Today;
            myProject = new CYDETOR.TelroNex.GL.Dimension();
            myDepartment = new CYDETOR.TelroNex.GL.Dimension();
            myRuntimeVariables = CollectionsUtil.CreateCaseInsensitiveHashtable();

            // GetOrCreate reads myDBSetting, so that field must be assigned first; a null local
            // currency code makes the setter throw here.
            this.CurrencyCode = GeneralSetting.GetOrCreate(myDBSetting).LocalCurrencyCode;
            this.CurrencyRate = 1.0M; 
        }

        public DateTime Date
        {
            get{ return myDate; }
            // Drops the time of day, so 14:30 on a date becomes midnight of that date.
            set{ myDate = value.Date; }
        }

        public string CurrencyCode
        {
            get { return myCurrencyCode; }
            set
            {
                if (value == null)
                    throw new ArgumentNullException("value");
                myCurrencyCode = value; 
            }
        }

        public decimal CurrencyRate
        {
            get { return myCurrencyRate; }
            set { myCurrencyRate = value; }
        }

        public CYDETOR.TelroNex.GL.Dimension Project
        {
            get { return myProject; }
            set
            {
                // The cast to object makes this a reference check that skips any == overload
                // Dimension may have.
                if ((object)value == null)
                    throw new ArgumentNullException("value");
                myProject = value;
            }
        }

        public CYDETOR.TelroNex.GL.Dimension Department
        {
            get { return myDepartment; }
            set
            {
                if ((object)value == null)
                    throw new ArgumentNullException("value");
                myDepartment = value;
            }
        }

        /// <summary>
        /// There is no setter; callers change entries in the table the constructor created.
        /// </summary>
        public Hashtable RuntimeVariables
        {
            get { return myRuntimeVariables; }
        }
	}
}
