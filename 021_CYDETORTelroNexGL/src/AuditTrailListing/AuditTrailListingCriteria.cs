/*
 * Holds the serializable criteria for the audit trail report. These are an optional date range, a
 * flag per document type, the chosen type codes, and a fixed table of 17 localized labels with
 * their codes. GetFilterOptionsText turns these values into the criteria lines printed with the
 * report. When no from date is set, it falls back to the fiscal year's actual data start date.
 */
using System;
using System.Collections;
using System.Resources;

using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GL.AuditTrailListing
{
	[Serializable]
	public class AuditTrailListingCriteria : ReportCriteria
	{
        /// <summary>
        /// Kept as object so that null means no date; when a value is set, GetFilterOptionsText
        /// casts it to DateTime.
        /// </summary>
        private object myFromDate = null;
        private object myToDate = null;
        
        /// <summary>
        /// Left out of serialization, so a deserialized instance has a null DBSetting until the
        /// property is set; GetFilterOptionsText needs it whenever FromDate is null.
        /// </summary>
        [NonSerialized]
        private DBSetting myDBSetting = null;
        private bool myShowCriteriaInReport = true;


        public AuditTrailListingCriteria(DBSetting dbSetting)
		{
            this.myDBSetting = dbSetting;
            // One flag for each row of myDocTypeList, all 17 starting as true.
            for (int i = 0; i < 17; i++)
            {
                this.myDocTypeValue.Add(true);
            }
		}

        public DBSetting DBSetting
        {
            get { return myDBSetting; }
            set { myDBSetting = value; }
        }
        public object FromDate
        {
            get { return myFromDate; }
            set { myFromDate = value; }
        }

        public object ToDate
        {
            get { return myToDate; }
            set { myToDate = value; }
        }
        ArrayList myDocTypeValue = new ArrayList();

        public ArrayList DocTypeValue
        {
            get { return myDocTypeValue; }
            set { myDocTypeValue = value; }
        }
        ArrayList mySelectedDocType = new ArrayList();

        public ArrayList SelectedDocType
        {
            get { return mySelectedDocType; }
            set { mySelectedDocType = value; }
        }
        /// <summary>
        /// Each row pairs a localized label with the code that is matched against the selected
        /// types; the labels are resolved when the instance is created.
        /// </summary>
        string[,] myDocTypeList = 
                {
                {Localizer.GetString(AuditTrailListingCriteriaStringId.CashBookEntry),DocumentType.CashBookEntry},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.JournalEntry),"JE"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.ARInvoice),"RI"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.ARDN),"RD"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.ARCN),"RC"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.ARAPContra),"CT"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.APInvoice),"PB"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.APDN),"PD"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.APCN),"PC"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.ARPayment),"RP"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.ARRefund),"RF"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.ARDeposit),"RS"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.APPayment),"PP"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.APRefund),"PF"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.APDeposit),"PS"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.ForeignCurrencyRevalue),"FR"},
                {Localizer.GetString(AuditTrailListingCriteriaStringId.UnrealizedGainLoss),"UR"}
            };

        public string[,] DocTypeList
        {
            get { return myDocTypeList; }
        }
        public bool showCriteriaInReport
        {
            get { return myShowCriteriaInReport; }
            set { myShowCriteriaInReport = value; }
        }

        /// <summary>
        /// Adds the from date, the optional to date and the type line after the base lines; an
        /// unset to date adds no line.
        /// </summary>
        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList lines = base.GetFilterOptionsText();
            string FrDateLongDate = string.Empty;
            if (this.FromDate != null)
            {
                FrDateLongDate = ((DateTime)this.FromDate).ToLongDateString();
            }
            else
            {
                FrDateLongDate = FiscalYear.GetOrCreate(myDBSetting).ActualDataStartDate.ToLongDateString();
            }
            lines.Add(Localizer.GetString(AuditTrailListingCriteriaStringId.FromDate, FrDateLongDate));

            if (this.ToDate != null)
            {
                lines.Add(Localizer.GetString(AuditTrailListingCriteriaStringId.ToDate, ((DateTime)this.ToDate).ToLongDateString()));
            }
            string DocTypeStr=string.Empty;

            // Codes are quoted and joined with commas, then the last comma is cut: RI and PB give
            // ('RI','PB'), and an empty list shows the None text.
            foreach (object item in SelectedDocType)
            {
                DocTypeStr += "'" + item.ToString() + "',";
            }
            if (DocTypeStr=="")
            {
                DocTypeStr = Localizer.GetString(AuditTrailListingCriteriaStringId.None);
            }
            else
            {
                DocTypeStr = "("+DocTypeStr.Substring(0, DocTypeStr.Length - 1)+")";
            }
            lines.Add(Localizer.GetString(AuditTrailListingCriteriaStringId.DocType, DocTypeStr));

            if (lines.Count == 0)
            {
                lines.Add(Localizer.GetString(ReportCriteriaStringId.NoFilter));
            }
            return lines;
        }
	}
}
