/*
 * Connects the form to the report. It loads and saves the criteria in a setting file. On Inquire
 * it copies the date editor's value into the criteria, runs the report, and exposes the resulting
 * DataSet and Master table. Create builds it only for SQL servers.
 */
using System;
using DevExpress.XtraEditors;
using System.Data;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.OutstandingServiceTaxListing
{
    public class OutstandingServiceTaxListingFormHelper
    {
        protected DBSetting myDBSetting;
        protected OutstandingServiceTaxListingFormCriteria myCriteria;

        private DataTable mydtblOutstandingServiceTaxListing;
        private DataSet mydsOutstandingServiceTaxListing;
        private DateEdit myReportDate;

        public OutstandingServiceTaxListingFormCriteria Criteria
        {
            get { return myCriteria; }
            set { myCriteria = value; }
        }

        public DataTable dtblOutstandingServiceTaxListing
        {
            get { return mydtblOutstandingServiceTaxListing; }
        }

        public DataSet dsOutstandingServiceTaxListing
        {
            get { return mydsOutstandingServiceTaxListing; }
        }
        /// <summary>
        /// Any failure while loading the saved criteria is swallowed; like a null result, it falls
        /// back to new default criteria.
        /// </summary>
        internal OutstandingServiceTaxListingFormHelper(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;

            try
            {
                myCriteria = (OutstandingServiceTaxListingFormCriteria)PersistenceUtil.LoadCriteriaData(myDBSetting, "OutstandingServiceTaxListingFormCriteria.setting");
            }
            catch (Exception)
            { }
            
            if (myCriteria == null)
                myCriteria = new OutstandingServiceTaxListingFormCriteria();

        }

        public static OutstandingServiceTaxListingFormHelper Create(DBSetting dbSetting)
        {
            OutstandingServiceTaxListingFormHelper result = null;

            if (dbSetting.ServerType == DBServerType.SQL)
                result = new OutstandingServiceTaxListingFormHelper(dbSetting);
            else
                dbSetting.ThrowServerTypeNotSupportedException();

            return result;
        }

        /// <summary>
        /// Writes to the same setting file name the constructor loads from, so the next helper
        /// starts with these criteria.
        /// </summary>
        public void SaveSetting()
        {
            PersistenceUtil.SaveCriteriaData(myDBSetting, myCriteria, "OutstandingServiceTaxListingFormCriteria.setting");
        }

        /// <summary>
        /// Each call creates a new report object and replaces both exposed results; the criteria
        /// setter drops the time part of the editor's date.
        /// </summary>
        public void Inquire(DateEdit reportDate)
        {
            myReportDate = reportDate;
            myCriteria.ReportDate = reportDate.DateTime;
            OutstandingServiceTaxListing obj = OutstandingServiceTaxListing.Create(myDBSetting);
            obj.Inquire(myCriteria);
            mydsOutstandingServiceTaxListing = obj.DsOutstandingServiceTaxListing;
            
            // The Master table is exposed only when a DataSet came back; otherwise both results
            // are null.
            if (mydsOutstandingServiceTaxListing != null)
            {
                mydtblOutstandingServiceTaxListing = mydsOutstandingServiceTaxListing.Tables[OutstandingServiceTaxListing.MASTERTABLENAME];
            }
            else
                mydtblOutstandingServiceTaxListing = null;

        }
    }
}
