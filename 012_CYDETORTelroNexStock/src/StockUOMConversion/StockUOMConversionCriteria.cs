/*
 * Builds simple search criteria for Stock UOM Conversion documents on three header columns:
 * document number, date and description. It also holds two strings for header and detail
 * user-defined field conditions.
 */
using System;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.StockUOMConversion
{
    public class StockUOMConversionCriteria : SearchCriteria
    {
        /// <summary>
        /// These fields point to the same SimpleSearch instances that the constructor registers
        /// with AddSearch. Setting a property therefore changes the registered search entry
        /// directly.
        /// </summary>
        private SimpleSearch myDocNo;
        private SimpleSearch myDocDate;
        private SimpleSearch myDescription;
        /// <summary>
        /// Both strings start empty and are only stored here. Nothing in this class adds them to
        /// the search entries.
        /// </summary>
        private String myUDF;
        private String myDetailUDF;

        /// <summary>
        /// Write-only property. The value goes straight into the search data of the registered
        /// DocNo entry.
        /// </summary>
        public String DocNo
        {
            set
            {
                myDocNo.SearchData = value;
            }
        }

        public String DocDate
        {
            set
            {
                myDocDate.SearchData = value;
            }
        }

        public String Description
        {
            set
            {
                myDescription.SearchData = value;
            }
        }

        public String UDF
        {
            get
            {
                return myUDF;
            }
            set
            {
                myUDF = value;
            }
        }

        public String DetailUDF
        {
            get
            {
                return myDetailUDF;
            }
            set
            {
                myDetailUDF = value;
            }
        }


        public StockUOMConversionCriteria()
        {
            base.AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
            base.AddSearch(myDocDate = new SimpleSearch("A", "DocDate"));
            base.AddSearch(myDescription = new SimpleSearch("A", "Description"));

            myUDF = "";
            myDetailUDF = "";
        }
    }
}
