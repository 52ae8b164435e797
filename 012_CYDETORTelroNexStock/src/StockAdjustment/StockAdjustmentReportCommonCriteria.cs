/*
 * Holds the criteria shared by the stock adjustment listing and detail reports: a document date
 * filter, a document number filter, a cancelled-document choice and an integer report type.
 * GetFilterOptionsText adds the date and document number lines after whatever the base
 * ReportCriteria returns, and subclasses extend that list further.
 */
using System;
using System.Collections;
using System.Text;
using CYDETOR.Data;
using CYDETOR.Localization;

using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    [Serializable]
    public class StockAdjustmentReportCommonCriteria : ReportCriteria
    {

        #region parameter
        protected Filter myDateFilter = new Filter("ADJ", "DocDate", Localizer.GetString(StockStringId.DocDate), FilterControlType.Date);
        protected Filter myDocumentNoFilter = new Filter("ADJ", "DocNo", Localizer.GetString(StockStringId.DocNo), FilterControlType.StockAdjustment);
        /// <summary>
        /// Defaults to CancelledDocumentOption.No. This class never turns it into text; the
        /// subclasses add that line after the base filters.
        /// </summary>
        protected CancelledDocumentOption myIsPrintCancelled = CancelledDocumentOption.No;
     
        /// <summary>
        /// Only stored and exposed through ReportTypeOption; nothing here reads it.
        /// </summary>
        protected int myReportTypeOption;

        #endregion

        #region property

        public Filter DateFilter
        {
            get
            {
                return myDateFilter;
            }
        }

        public Filter DocumentFilter
        {
            get
            {
                return myDocumentNoFilter;
            }
        }

        public CancelledDocumentOption IsPrintCancelled
        {
            get { return myIsPrintCancelled; }
            set { myIsPrintCancelled = value; }
        }

        public int ReportTypeOption
        {
            get
            {
                return myReportTypeOption;
            }
            set
            {
                myReportTypeOption = value;
            }
        }


     
        #endregion

        #region method

        protected override ArrayList GetFilterOptionsText()
        {
            ArrayList filterOptions = base.GetFilterOptionsText();

            string readableText = myDateFilter.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                // The date text is not added bare but passed as the argument of the localized
                // ReportDate string. The document number text below is added as it is, and an
                // empty text from either filter adds nothing.
                filterOptions.Add(Localizer.GetString(StockStringId.ReportDate, readableText));
            }


            readableText = myDocumentNoFilter.BuildReadableText(false);
            if (readableText.Length > 0)
            {
                filterOptions.Add(readableText);
            }

            return filterOptions;
        }
            #endregion

    }
}
