/*
 * Argument objects passed to the credit note type script hooks; each exposes the record and its
 * database setting, and the before-save and before-delete variants let a script veto the
 * operation. The command reads ErrorMessage first and then the internal abort flag, throwing in
 * either case.
 */
namespace CYDETOR.TelroNex.GeneralMaint.CNType
{
    using CYDETOR.Data;

    public class CreditNoteTypeBeforeDeleteEventArgs : CreditNoteTypeEventArgs
    {
        /// <summary>
        /// Set by AbortDelete and read by DeleteCreditNoteType, which then throws with an empty
        /// message.
        /// </summary>
        internal bool myAbort;
        private string myErrorMessage = "";

        internal CreditNoteTypeBeforeDeleteEventArgs(CreditNoteTypeEntity entity) : base(entity)
        {
        }

        public void AbortDelete()
        {
            this.myAbort = true;
        }

        /// <summary>
        /// A non-empty value stops the delete and becomes the thrown exception's message; the empty
        /// default lets it proceed.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return this.myErrorMessage;
            }
            set
            {
                this.myErrorMessage = value;
            }
        }
    }

    public class CreditNoteTypeBeforeSaveEventArgs : CreditNoteTypeEventArgs
    {
        internal bool myAbort;
        private string myErrorMessage = "";

        internal CreditNoteTypeBeforeSaveEventArgs(CreditNoteTypeEntity entity) : base(entity)
        {
        }

        public void AbortSave()
        {
            this.myAbort = true;
        }

        /// <summary>
        /// Same rule as for delete: non-empty text stops the save before anything is written.
        /// </summary>
        public string ErrorMessage
        {
            get
            {
                return this.myErrorMessage;
            }
            set
            {
                this.myErrorMessage = value;
            }
        }
    }

    public class CreditNoteTypeColumnChangedEventArgs : CreditNoteTypeEventArgs
    {
        private string myColumnName;

        internal CreditNoteTypeColumnChangedEventArgs(string columnName, CreditNoteTypeEntity entity) : base(entity)
        {
            this.myColumnName = columnName;
        }

        public string ChangedColumnName
        {
            get
            {
                return this.myColumnName;
            }
        }
    }

    public class CreditNoteTypeEventArgs
    {
        protected CreditNoteTypeEntity myEntity;

        internal CreditNoteTypeEventArgs(CreditNoteTypeEntity entity)
        {
            this.myEntity = entity;
        }

        /// <summary>
        /// Typed as the base record, giving scripts the column accessors.
        /// </summary>
        public CreditNoteTypeRecord MasterRecord
        {
            get
            {
                return this.myEntity;
            }
        }

        public CYDETOR.Data.DBSetting DBSetting
        {
            get
            {
                return this.myEntity.Command.DBSetting;
            }
        }
    }
}
