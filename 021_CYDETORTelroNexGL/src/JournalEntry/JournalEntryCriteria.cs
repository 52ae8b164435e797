/*
 * Journal entry search criteria. The constructor registers four SimpleSearch entries, for DocNo,
 * DocNo2, DocDate and Description, each with first argument "A", with the SearchCriteria base. The
 * write-only properties only set their SearchData. UDF and DetailUDF are plain strings that start
 * empty.
 */
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.GL.JournalEntry
{
	public class JournalEntryCriteria : SearchCriteria
	{
		private SimpleSearch myDocNo;
		private SimpleSearch myDocNo2;
		private SimpleSearch myDocDate;
		private SimpleSearch myDescription;

		private string myUDF;
		private string myDetailUDF;

		/// <summary>
		/// Write-only: the value is stored in the registered SimpleSearch, not in this class.
		/// </summary>
		public string DocNo
		{
			set { myDocNo.SearchData = value; }
		}

		public string DocNo2
		{
			set { myDocNo2.SearchData = value; }
		}

		public string DocDate
		{
			set { myDocDate.SearchData = value; }
		}

		public string Description
		{
			set { myDescription.SearchData = value; }
		}

		public string UDF
		{
			get { return myUDF; }
			set { myUDF = value; }
		}

		public string DetailUDF
		{
			get { return myDetailUDF; }
			set { myDetailUDF = value; }
		}

		public JournalEntryCriteria()
        {
            myUDF = "";
            myDetailUDF = "";

			this.AddSearch(myDocNo = new SimpleSearch("A", "DocNo"));
			this.AddSearch(myDocNo2 = new SimpleSearch("A", "DocNo2"));
			this.AddSearch(myDocDate = new SimpleSearch("A", "DocDate"));
			this.AddSearch(myDescription = new SimpleSearch("A", "Description"));
		}
	}
}
