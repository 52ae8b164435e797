/*
 * Holds a fixed quick-search set for stock receive documents: four simple searches on number,
 * date, description and reference number, plus two free UDF strings. The constructor creates and
 * registers each search while keeping a reference, so the write-only properties later change
 * SearchData on the objects already registered.
 */
#region Using Directives

using CYDETOR.Data;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Document;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.UDF;

#endregion

namespace CYDETOR.TelroNex.Stock.StockReceive {
    public class StockReceiveCriteria : SearchCriteria {
        #region Private Members

        /// <summary>
        /// Each reference points to the same instance passed to AddSearch, which is what lets the
        /// setters below take effect.
        /// </summary>
        private SimpleSearch myDocNo;
        private SimpleSearch myDocDate;
        private SimpleSearch myDescription;
        private SimpleSearch myRefDocNo;
        private string myUDF;
		private string myDetailUDF;
		
        #endregion
        #region Public Properties

        public string DocNo {
            set { myDocNo.SearchData = value; }
        }

        public string DocDate {
            set { myDocDate.SearchData = value; }
        }

        public string Description {
            set { myDescription.SearchData = value; }
        }

        public string RefDocNo {
            set { myRefDocNo.SearchData = value; }
        }

        public string UDF {
            get { return myUDF; }
            set { myUDF = value; }
        }
        
		public string DetailUDF {
            get { return myDetailUDF; }
            set { myDetailUDF = value; }
        }

        #endregion
        #region Constructor

        /// <summary>
        /// Both UDF strings start empty rather than null, so callers reading them always get a
        /// string.
        /// </summary>
        public StockReceiveCriteria() {
            AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
            AddSearch(myDocDate = new SimpleSearch("A", "DocDate"));
            AddSearch(myDescription = new SimpleSearch("A", "Description"));
            AddSearch(myRefDocNo = new SimpleSearch("A", "RefDocNo"));
            myUDF = "";
			myDetailUDF = "";
        }

        #endregion
    }
}
