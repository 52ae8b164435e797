namespace CYDETOR.TelroNex.ImportExport.Xml
{
	// XML Document Input is the input of the XML document
	// Each XML Document input contains a list of XML Document Key which uniquely identifies a XML document
	public class XmlDocumentInput
	{		
		/// <summary>
		/// Holds the document type and the keys that select which records of that type are
		/// exported, with the action to stamp on them.
		/// </summary>
		string myDocumentType = "";
        System.Collections.Generic.List<string> myKeys = new System.Collections.Generic.List<string>();
        XmlAction myXmlAction = XmlAction.NoAction;

		public string DocumentType { get { return myDocumentType; } }
        public System.Collections.Generic.List<string> Keys { get { return myKeys; } }
        public XmlAction XmlAction { get { return myXmlAction; } }

		public XmlDocumentInput(string documentType, XmlAction xmlAction, params string[] keys)
		{
			myDocumentType = documentType;
			myXmlAction = xmlAction;
			// Keys are appended in the order given; duplicates are not removed.
			myKeys.AddRange(keys);
		}

		/// <summary>
		/// Called when more keys of an already listed document type are found, so one input covers
		/// all of them.
		/// </summary>
		public void AddRangeToKeys(params string[] keys)
		{
			myKeys.AddRange(keys);
		}
	}

	// XML Document Output is the output of the XML document
	// Each XML Document output contains a dataset that hold information all information stored in XML documents
	public class XmlDocumentOutput
	{
		/// <summary>
		/// Pairs a document type with the DataSet read from its XML.
		/// </summary>
		string myDocumentType = "";
        System.Data.DataSet myDsResult = new System.Data.DataSet();

		public string DocumentType { get { return myDocumentType; } }
        public System.Data.DataSet DsResult { get { return myDsResult; } set { myDsResult = value; } }

		public XmlDocumentOutput(string documentType, System.Data.DataSet dsResult)
		{
			myDocumentType = documentType;
			myDsResult = dsResult;
		}
	}

	/// <summary>
	/// Lets a column be written to and read from XML with its own conversion instead of the
	/// type-based one.
	/// </summary>
	public class XmlCustomDataTypeColumnConverter
	{
	    private string myColumnName;
	    private ToXMLDataTypeDelegate myToXMLDataTypeHandler;
	    private FromXMLDataTypeDelegate myFromXMLDataTypeHandler;

        public XmlCustomDataTypeColumnConverter(string columnName,
		    ToXMLDataTypeDelegate toXMLDataTypeHandler,
		    FromXMLDataTypeDelegate fromXMLDataTypeHandler)
		{
		    myColumnName = columnName;
		    myToXMLDataTypeHandler = toXMLDataTypeHandler;
		    myFromXMLDataTypeHandler = fromXMLDataTypeHandler;
		}

		public string ColumnName { get { return myColumnName; } }
        public ToXMLDataTypeDelegate ToXMLDataTypeHandler { get { return myToXMLDataTypeHandler; } }
        public FromXMLDataTypeDelegate FromXMLDataTypeHandler { get { return myFromXMLDataTypeHandler; } }
    }
}
