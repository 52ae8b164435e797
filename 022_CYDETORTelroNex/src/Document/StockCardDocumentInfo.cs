/*
 * Read-only holder for a document number, description and reference document number, set only
 * through the constructor.
 */
namespace CYDETOR.TelroNex.Document
{
    public class StockCardDocumentInfo
    {
	    #region Private Members

	    private string myDocNo;
        private string myDescription;
        private string myRefDocNo;

	    #endregion

	    #region Constructor

	    /// <summary>
	    /// Stores the arguments exactly as given, with no checks, so null values pass through.
	    /// </summary>
	    public StockCardDocumentInfo(string docNo, string description, string refDocNo)
	    {
            myDocNo = docNo;
            myDescription = description;
            myRefDocNo = refDocNo;
	    }

	    #endregion

	    #region Public Properties

        public string DocNo {
            get{ return myDocNo; }
        }

        public string Description {
            get{ return myDescription; }
        }

        public string RefDocNo {
            get { return myRefDocNo; }
        }

	    #endregion


    }
}
