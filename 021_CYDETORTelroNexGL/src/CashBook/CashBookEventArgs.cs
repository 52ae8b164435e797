/*
 * Event-argument types for a cash book document: saving, deleting, adding rows, and changes to
 * columns on its master, detail and payment-detail rows. Each one keeps a reference to the
 * CashBook and exposes it through CashBookRecord, CashBookDetailRecord or
 * CashBookPaymentDetailRecord wrappers built on demand. The before-save and before-delete variants
 * add an abort flag and an error message for handlers to fill in. Every constructor here is
 * internal, so only this assembly creates these objects.
 */
using System;
using System.Data;
using CYDETOR.Data;
using CYDETOR.TelroNex.GL.CashBook;

namespace CYDETOR.TelroNex.GL.CashBook
{
    [Serializable]
    public class CashBookEventArgs
    {
        /// <summary>
        /// Protected so the subclasses can reach the document's tables; stored unchecked, and
        /// DBSetting dereferences it, so a non-null document is required.
        /// </summary>
        protected CashBook myCashBook;

        internal CashBookEventArgs(CashBook doc)
        {
            myCashBook = doc;
        }

		/// <summary>
		/// Each read builds a new CashBookRecord over the same document, so two reads give distinct
		/// wrapper objects.
		/// </summary>
		public CashBookRecord MasterRecord
		{
			get
            {
                return new CashBookRecord(myCashBook);
			}
		}

        /// <summary>
        /// Read from the document's command at call time, not captured when the args were built.
        /// </summary>
        public DBSetting DBSetting
        {
            get
            {
                return myCashBook.Command.DBSetting;
            }
        }
	}

    [Serializable]
	public class CashBookBeforeSaveEventArgs : CashBookEventArgs
	{
		private DBSetting myDBSetting;
		/// <summary>
		/// Starts false and is set only through AbortSave; nothing here clears it, so once set it
		/// stays set on this object.
		/// </summary>
		internal bool myAbort;
		/// <summary>
		/// Empty rather than null by default, so a reader can test its length without a null check
		/// unless a handler assigns null.
		/// </summary>
		private string myErrorMessage = "";

        internal CashBookBeforeSaveEventArgs(CashBook doc, DBSetting dbSetting)
            : base(doc)
		{
			myDBSetting = dbSetting;
		}

		/// <summary>
		/// Returns the setting passed to the constructor, which can differ from the command setting
		/// the base property reads; a reference typed as CashBookEventArgs still gets the base
		/// version, because this property hides it rather than overriding it.
		/// </summary>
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

		/// <summary>
		/// Returns whatever table the document's DataTableDetail gives, so a handler can inspect or
		/// edit detail rows through it.
		/// </summary>
		public DataTable DetailTable
		{
			get
			{
				return myCashBook.DataTableDetail;
			}
		}

        public DataTable PaymentDetailTable
        {
            get
            {
                return myCashBook.DataTablePayment;
            }
        }
    }

    [Serializable]
	public class CashBookOnSaveEventArgs : CashBookEventArgs
	{
		/// <summary>
		/// Same hiding as the before-save args: the derived DBSetting returns this field, the base
		/// one the command's setting.
		/// </summary>
		private DBSetting myDBSetting;
		
		internal CashBookOnSaveEventArgs(CashBook doc, DBSetting dbSetting)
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
	public class CashBookBeforeDeleteEventArgs : CashBookEventArgs
	{
		/// <summary>
		/// Same abort pattern as before-save: set by AbortDelete, never reset here.
		/// </summary>
		internal bool myAbort;
		private string myErrorMessage = "";

		internal CashBookBeforeDeleteEventArgs(CashBook doc)
			: base(doc)
		{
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

    /// <summary>
    /// Not derived from CashBookEventArgs, so it has no DBSetting; it only pairs the changed column
    /// name with the document.
    /// </summary>
    [Serializable]
    public class CashBookMasterColumnChangedEventArgs
    {
        private CashBook myCashBook;
        private string myColumnName;

        internal CashBookMasterColumnChangedEventArgs(string columnName, CashBook doc)
        {
            myCashBook = doc;
            myColumnName = columnName;
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public CashBookRecord MasterRecord
        {
            get
            {
                return new CashBookRecord(myCashBook);
            }
        }
    }

    [Serializable]
    public class CashBookNewDetailEventArgs
    {
        private CashBook myCashBook;
        private DataRow myDetailRow;

        internal CashBookNewDetailEventArgs(CashBook doc, DataRow detailRow)
        {
            myCashBook = doc;
            myDetailRow = detailRow;
        }

        public CashBookRecord MasterRecord
        {
            get
            {
                return new CashBookRecord(myCashBook);
            }
        }

        public CashBookDetailRecord CurrentDetailRecord
        {
            get
            {
                // Wraps the stored row together with the document's current database setting, as a
                // new object on every read.
                return new CashBookDetailRecord(myCashBook.Command.DBSetting, myDetailRow);
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCashBook.Command.DBSetting;
            }
        }
    }

    /// <summary>
    /// Same shape as the new-detail args, plus the name of the column that changed.
    /// </summary>
    [Serializable]
    public class CashBookDetailColumnChangedEventArgs
    {
        private CashBook myCashBook;
        private string myColumnName;
        private DataRow myDetailRow;

        internal CashBookDetailColumnChangedEventArgs(string columnName, CashBook doc, DataRow detailRow)
        {
            myCashBook = doc;
            myColumnName = columnName;
            myDetailRow = detailRow;
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public CashBookRecord MasterRecord
        {
            get
            {
                return new CashBookRecord(myCashBook);
            }
        }

        public CashBookDetailRecord CurrentDetailRecord
        {
            get
            {
                return new CashBookDetailRecord(myCashBook.Command.DBSetting, myDetailRow);
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCashBook.Command.DBSetting;
            }
        }
    }

    /// <summary>
    /// Payment-side counterpart of the detail args; its rows are wrapped as
    /// CashBookPaymentDetailRecord instead.
    /// </summary>
    [Serializable]
    public class CashBookNewPaymentDetailEventArgs
    {
        private CashBook myCashBook;
        private DataRow myPaymentDetailRow;

        internal CashBookNewPaymentDetailEventArgs(CashBook doc, DataRow paymentDetailRow)
        {
            myCashBook = doc;
            myPaymentDetailRow = paymentDetailRow;
        }

        public CashBookRecord MasterRecord
        {
            get
            {
                return new CashBookRecord(myCashBook);
            }
        }

        public CashBookPaymentDetailRecord CurrentPaymentDetailRecord
        {
            get
            {
                return new CashBookPaymentDetailRecord(myCashBook.Command.DBSetting, myPaymentDetailRow);
            }
        }

        public DBSetting DBSetting
        {
            get
            {
                return myCashBook.Command.DBSetting;
            }
        }
    }

    [Serializable]
    public class CashBookPaymentDetailColumnChangedEventArgs
    {
        private CashBook myCashBook;
        private string myColumnName;
        private DataRow myPaymentDetailRow;

        internal CashBookPaymentDetailColumnChangedEventArgs(string columnName, CashBook doc, DataRow paymentDetailRow)
        {
            myCashBook = doc;
            myColumnName = columnName;
            myPaymentDetailRow = paymentDetailRow;
        }

        public string ChangedColumnName
        {
            get
            {
                return myColumnName;
            }
        }

        public CashBookRecord MasterRecord
        {
            get
            {
                return new CashBookRecord(myCashBook);
            }
        }

        public CashBookPaymentDetailRecord CurrentPaymentDetailRecord
        {
            get
            {
                return new CashBookPaymentDetailRecord(myCashBook.Command.DBSetting, myPaymentDetailRow);
            }
        }

        /// <summary>
        /// Returns the document's command setting, read at call time, as the DBSetting properties
        /// on the other args do.
        /// </summary>
        public DBSetting DBSettomg
        {
            get
            {
                return myCashBook.Command.DBSetting;
            }
        }
    }
}
