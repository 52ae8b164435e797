using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.Data;

namespace CYDETOR.TelroNex.ARAP.ARDN
{
    /// <summary>
    /// Base argument for debit note events; it holds the entity and gives out record wrappers over
    /// its live rows.
    /// </summary>
    [Serializable]
    public class ARDNEventArgs 
    {
        #region Private Members

        private ARDNEntity myDN;

        private DBSetting myDBSetting;

        #endregion Private Members

        #region Constructor

      	/// <summary>
      	/// Create a instance of ARDN event argument
      	/// </summary>
      	/// <param name="dn">ARDN class</param>        
      	/// <param name="dbSetting">DBSetting</param>
        internal ARDNEventArgs(ARDNEntity dn, DBSetting dbSetting)
        {
            myDN = dn;
            myDBSetting = dbSetting;
        }

        #endregion Construtor

        #region Properties

        /// <summary>
      	/// Return the DB Setting for this record
      	/// </summary>
        public DBSetting DBSetting { get { return myDBSetting; } }

        /// <summary>
        /// Get master record of the ARDN.
        /// </summary>
        public ARDNRecord MasterRecord
        {
            // Builds a new wrapper over the first header row on every read, so changes made
            // through it are written into the entity's own rows. The header table must contain at
            // least one row.
            get
            {
                ARDNRecord record = new ARDNRecord(myDBSetting, myDN.ARDNTable.Rows[0], myDN.ARDNDTLTable);
                return record;
            }
        }

        #endregion Properties
    }

    [Serializable]
    public class ARDNBeforeSaveEventArgs : ARDNEventArgs
    {
        #region Constructor

        /// <summary>
        /// Internal so that the code raising the event can read it after the handlers run; handlers
        /// set it only through AbortSave.
        /// </summary>
        internal bool myAbort = false;

        /// <summary>
        /// Empty by default, so a handler that aborts without setting a message leaves the message
        /// blank.
        /// </summary>
        private string myErrorMessage = "";

        internal ARDNBeforeSaveEventArgs(ARDNEntity dn, DBSetting dbSetting)
            : base(dn, dbSetting)
        {

        }

        #endregion Constructor

        #region Properties

        /// <summary>
        /// Return the error message
        /// </summary>
        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        /// <summary>
        /// Abort the save action.
        /// </summary>
        public void AbortSave()
        {
            myAbort = true;
        }
        #endregion Properties
    }

    [Serializable]
    public class ARDNBeforeDeleteEventArgs : ARDNEventArgs
    {
        #region Contructor

        /// <summary>
        /// Set only through AbortDelete and read internally after the handlers run.
        /// </summary>
        internal bool myAbort = false;

        private string myErrorMessage = "";

        internal ARDNBeforeDeleteEventArgs(ARDNEntity cn, DBSetting dbSetting)
            : base(cn, dbSetting)
        {

        }

        #endregion Contructor

        #region Properties

        /// <summary>
        /// Return the error message.
        /// </summary>
        public string ErrorMessage
        {
            get { return myErrorMessage; }
            set { myErrorMessage = value; }
        }

        /// <summary>
        /// Abort the delete.
        /// </summary>
        public void AbortDelete()
        {
            myAbort = true;
        }

        #endregion Properties
    }

    [Serializable]
    public class ARDNMasterColumnChangedEventArgs : ARDNEventArgs
    {
        #region Private Members

        private string myColumnName;

        #endregion Private Members

        #region Constructor

      	/// <summary>
      	/// Create a instance of ARDNMasterColumnChanged event argument
      	/// </summary>
      	/// <param name="columnName">Master column name</param>
      	/// <param name="dn">ARDN class</param> 
      	/// <param name="dbSetting">DBSetting</param>
      	internal ARDNMasterColumnChangedEventArgs(string columnName, ARDNEntity dn, DBSetting dbSetting) : base(dn, dbSetting)
  	    {
            myColumnName = columnName;
  	    }

  	    #endregion Contructor

  	    #region Properties

  	    /// <summary>
  	    /// Get the changed column name
  	    /// </summary>
  	    public string ChangedColumnName { get { return myColumnName; } }

  	    #endregion Properties
    }

    [Serializable]
    public class ARDNNewDetailEventArgs : ARDNEventArgs
    {
        #region Private Members

        private DataRow myDetailRow;

        /// <summary>
        /// Same setting as the one held by the base class; kept here to build detail records.
        /// </summary>
        private DBSetting myDBSetting;

        #endregion Private Members

        #region Constructor

  	    /// <summary>
  	    /// Create a instance of ARDNNewDetail event argument
  	    /// </summary>
      	/// <param name="dn">ARDN class</param>        
      	/// <param name="detailRow">Detail row (DataRow)</param>  
      	/// <param name="dbSetting">DBSetting</param>
      	internal ARDNNewDetailEventArgs(ARDNEntity dn, DataRow detailRow, DBSetting dbSetting) : base(dn, dbSetting)
  	    {
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
  	    }

  	    #endregion Contructor

  	    #region Properties
  	    
  	    /// <summary>
  	    /// Return the current detail record
  	    /// </summary>
        public ARDNDetailRecord CurrentDetailRecord
        {
            get
            {
                // A new wrapper is made on every read, but all of them write into the same detail
                // row.
                return new ARDNDetailRecord(myDBSetting, myDetailRow);
            }
        }

  	    #endregion Properties
    }

    [Serializable]
    public class ARDNDetailColumnChangedEventArgs : ARDNEventArgs
    {
        #region Private Members

        private string myColumnName;

        private DataRow myDetailRow;

        private DBSetting myDBSetting;

        #endregion Private Members

        #region Constructor

    	/// <summary>
        /// Create a instance of ARDNDetailColumnChanged event argument
        /// </summary>
      	/// <param name="columnName">Detail column name</param>
      	/// <param name="dn">ARDN class</param>        
      	/// <param name="detailRow">Detail row (DataRow)</param>  
        /// <param name="dbSetting">DBSetting</param>
      	internal ARDNDetailColumnChangedEventArgs(string columnName, ARDNEntity dn, DataRow detailRow, DBSetting dbSetting) : base(dn, dbSetting)
  	    {
            myColumnName = columnName;
            myDetailRow = detailRow;
            myDBSetting = dbSetting;
  	    }

  	    #endregion Contructor

  	    #region Properties

        public string ChangedColumnName { get { return myColumnName; } }

        /// <summary>
        /// Return the current detail record
        /// </summary>
        public ARDNDetailRecord CurrentDetailRecord
        {
            get
            {
                // A new wrapper is made each time, all over the detail row whose column changed.
                return new ARDNDetailRecord(myDBSetting, myDetailRow);
            }
        }

  	    #endregion Properties
    }
}
