/*
 * Holds search criteria for stock assembly documents. The constructor registers four SimpleSearch
 * entries with the base SearchCriteria, each keyed by "A" and a field name. The write-only
 * properties pass text into those entries. UDF and DetailUDF are kept as separate strings.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Manufacturing.StockAssembly {
	[Serializable]
	public class StockAssemblyUICriteria {
		public bool Description = false;
		public bool DocNo = false;
		public bool DocDate = false;
		public bool RefDocNo = false;
	}

	public class StockAssemblyCriteria : SearchCriteria {
    SimpleSearch myDocNo;
    SimpleSearch myDocDate;
    SimpleSearch myDescription;
    SimpleSearch myRefDocNo;
    string myUDF;
    string myDetailUDF;
    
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
    
		public StockAssemblyCriteria() {
			// Assigning inside the AddSearch call makes each field the same object the base holds,
			// so the setters above change the registered search.
			AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
      AddSearch(myDocDate = new SimpleSearch("A", "DocDate"));
      AddSearch(myDescription = new SimpleSearch("A", "Description"));
      AddSearch(myRefDocNo = new SimpleSearch("A", "RefDocNo"));
      // Starts these as empty strings rather than null.
      myUDF = "";
      myDetailUDF = "";
    }
	}
  
}
