/*
 * Defines the argument objects handed to the CancelSO script methods. Most hold the document and
 * build a fresh CancelSORecord on each MasterRecord read, so detail counts reflect the lines
 * present at that moment. Flags set by scripts (Cancel, myAbort) and ErrorMessage are read back by
 * the code that raised the event.
 */
using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing.Sales.CancelSO
{
    [Serializable]
    public class CancelSOEventArgs
    {
        /// <summary>
        /// The live document; MasterRecord and DBSetting are derived from it on every read.
        /// </summary>
        private CancelSO myCancelSO;

        internal CancelSOEventArgs(CancelSO doc)
        {
            myCancelSO = doc;
        }

        /// <summary>
        /// Resolved through the document's command each time it is read.
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                return myCancelSO.CancelSOCommand.DBSetting;
            }
        }

        /// <summary>
        /// A new record is built on each read, so two reads can differ if lines were added in
        /// between.
        /// </summary>
        public CancelSORecord MasterRecord
        {
            get
            {
                return new CancelSORecord(myCancelSO);
            }
        }       
    }

    [Serializable]
    public class CancelSOBeforeEditEventArgs : CancelSOEventArgs
    {
        internal CancelSOBeforeEditEventArgs(CancelSO doc)
            : base(doc)
        {
        }

        /// <summary>
        /// Internal so code in this assembly can read the flag without going through Cancel. True
        /// makes RunBeforeEditEvent return false.
        /// </summary>
        internal bool myCancel;
        public bool Cancel
        {
            get
            {
                return myCancel;
            }
            set
            {
                myCancel = value;
            }
        }
    }

    [Serializable]
    public class CancelSOBeforeSaveEventArgs : CancelSOEventArgs
    {
        /// <summary>
        /// The connection passed when the event is raised, which can differ from the document's
        /// own; this class's DBSetting hides the base one.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// Set only by AbortSave and never cleared here; internal so the code raising the event can
        /// check it.
        /// </summary>
        internal bool myAbort;
        /// <summary>
        /// Starts empty so readers never get null unless a script assigns it.
        /// </summary>
        private string myErrorMessage = "";

        internal CancelSOBeforeSaveEventArgs(CancelSO doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return myErrorMessage;
            }
            set
            {
                myErrorMessage = value;
            }
        }

        public void AbortSave()
        {
            myAbort = true;
        }
    }

    [Serializable]
    public class CancelSOOnSaveEventArgs : CancelSOEventArgs
    {
        /// <summary>
        /// This class's DBSetting returns the connection passed in, not the document command's.
        /// </summary>
        private DBSetting myDBSetting;

        internal CancelSOOnSaveEventArgs(CancelSO doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
    }

    [Serializable]
    public class CancelSOBeforeDeleteEventArgs : CancelSOEventArgs
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Set only by AbortDelete; internal so the code raising the delete can check it.
        /// </summary>
        internal bool myAbort;
        /// <summary>
        /// Starts empty so readers never get null unless a script assigns it.
        /// </summary>
        private string myErrorMessage = "";

        internal CancelSOBeforeDeleteEventArgs(CancelSO doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }

        public string ErrorMessage
        {
            get
            {
                return myErrorMessage;
            }
            set
            {
                myErrorMessage = value;
            }
        }

        public void AbortDelete()
        {
            myAbort = true;
        }
    }

    [Serializable]
    public class CancelSOOnDeleteEventArgs : CancelSOEventArgs
    {
        /// <summary>
        /// This class's DBSetting returns the connection passed in, not the document command's.
        /// </summary>
        private DBSetting myDBSetting;

        internal CancelSOOnDeleteEventArgs(CancelSO doc, DBSetting dbSetting)
            : base(doc)
        {
            myDBSetting = dbSetting;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myDBSetting;
            }
        }
    }

    [Serializable]
    public class CancelSOMasterColumnChangedEventArgs
    {
        private CancelSO myCancelSO;
        private string myColumnName;

        internal CancelSOMasterColumnChangedEventArgs(string columnName, CancelSO doc)
        {
            myColumnName = columnName;
            myCancelSO = doc;
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public CancelSORecord MasterRecord
        {
            get
            {
                return new CancelSORecord(myCancelSO);
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                // Resolved through the document's Command property, where the other args classes
                // use CancelSOCommand.
                return myCancelSO.Command.DBSetting;
            }
        }
    }

    [Serializable]
    public class CancelSOBeforeNewDetailEventArgs
    {
        private CancelSO myCancelSO;
        private bool myCancel;

        internal CancelSOBeforeNewDetailEventArgs(CancelSO doc)
        {
            myCancelSO = doc;
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCancelSO.CancelSOCommand.DBSetting;
            }
        }

        public CancelSORecord MasterRecord
        {
            get
            {
                return new CancelSORecord(myCancelSO);
            }
        }

        public bool Cancel
        {
            get
            {
                return myCancel;
            }
            set
            {
                myCancel = value;
            }
        }
    }
}
