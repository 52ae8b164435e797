/*
 * Exceptions raised by debtor operations. Each duplicate-value exception resolves a localized
 * message from a DebtorString key plus the offending value before its own field is assigned, and
 * exposes that value through a property. DeleteDebtorsException instead collects one exception per
 * account number and builds its numbered message text on every read.
 */
#region Using

using System;
using System.Collections;
using System.Linq;
using System.Text;
using System.Runtime.Serialization;
using System.Windows.Forms;
using CYDETOR.TelroNex.ContextException;

#endregion Using

namespace CYDETOR.TelroNex.ARAP.Debtor.Exceptions {
    [Serializable()]
    public class DebtorRecordNotFoundException : StandardApplicationException {
        /// <summary>
        /// The message is passed to the base class as given, without localization.
        /// </summary>
        public DebtorRecordNotFoundException(string errmsg) : base(errmsg) { }

        #region ISerializable Members

        /// <summary>
        /// Protected constructor the serialization runtime calls to rebuild the exception; it only
        /// delegates to the base class.
        /// </summary>
        protected DebtorRecordNotFoundException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

        #endregion ISerializable Members
    }

    #region DuplicateAccNoException

    [Serializable()]
    public class DuplicateAccNoException : StandardApplicationException {
        string myAccNo = null;

        public string AccNo { get { return myAccNo; } }

        /// <summary>
        /// The localized text is resolved in the base call, so the account number is formatted into
        /// Message before myAccNo is set.
        /// </summary>
        public DuplicateAccNoException(string accNo)
            : base(Localization.Localizer.GetString((Enum)DebtorString.DuplicateAccNo, accNo)) {
            myAccNo = accNo;
        }

        #region ISerializable Members

        protected DuplicateAccNoException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

        #endregion ISerializable Members
    }

    #endregion DuplicateAccNoException

    #region DuplicateBranchCodeException

    [Serializable()]
    public class DuplicateBranchCodeException : StandardApplicationException {
        string myBranchCode = null;

        public string BranchCode { get { return myBranchCode; } }

        /// <summary>
        /// Same pattern as DuplicateAccNoException, keyed by DebtorString.DuplicateBranchCode.
        /// </summary>
        public DuplicateBranchCodeException(string branchCode)
            : base(Localization.Localizer.GetString((Enum)DebtorString.DuplicateBranchCode, branchCode)) {
            myBranchCode = branchCode;
        }

        #region ISerializable Members

        protected DuplicateBranchCodeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

        #endregion ISerializable Members
    }

    #endregion DuplicateBranchCodeException

    #region DuplicateItemCodeException

    [Serializable()]
    public class DuplicateItemCodeException : StandardApplicationException {
        string myItemCode = null;

        public string ItemCode { get { return myItemCode; } }

        /// <summary>
        /// Same pattern, with DebtorString.DuplicateItemCode and the item code as the format
        /// argument.
        /// </summary>
        public DuplicateItemCodeException(string itemCode)
            : base(Localization.Localizer.GetString((Enum)DebtorString.DuplicateItemCode, itemCode)) {
            myItemCode = itemCode;
        }

        #region ISerializable Members

        protected DuplicateItemCodeException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

        #endregion ISerializable Members
    }

    #endregion DuplicateItemCodeException

    #region DuplicateContactNameException

    [Serializable()]
    public class DuplicateContactNameException : StandardApplicationException {
        string myContactName = null;

        public string ContactName { get { return myContactName; } }

        /// <summary>
        /// Same pattern, with DebtorString.DuplicateContactName and the contact name as the format
        /// argument.
        /// </summary>
        public DuplicateContactNameException(string contactName)
            : base(Localization.Localizer.GetString((Enum)DebtorString.DuplicateContactName, contactName)) {
            myContactName = contactName;
        }

        #region ISerializable Members

        protected DuplicateContactNameException(SerializationInfo info, StreamingContext ctxt) : base(info, ctxt) { }

        #endregion ISerializable Members
    }

    #endregion DuplicateContactNameException

    #region DeleteDebtorsException

    public class DeleteDebtorsException : ApplicationException {
        /// <summary>
        /// Each key is an account number and its value is the last exception recorded for it.
        /// </summary>
        private Hashtable err = new Hashtable();   // store accNo and exception

        public Hashtable Error { get { return err; } }

        /// <summary>
        /// Recording the same account number again replaces the earlier exception, so each account
        /// appears at most once in Message.
        /// </summary>
        public void SetError(string accNo, Exception ex) {
            if (err.ContainsKey(accNo))
                err[accNo] = ex;
            else
                err.Add(accNo, ex);
        }

        /// <summary>
        /// Rebuilt on each read: the localized header, then lines numbered from 1 in Hashtable
        /// enumeration order, which need not match the order of SetError calls. For example,
        /// entries A1 and B2 yield the header followed by "1. A1 - msg\n2. B2 - msg\n". With no
        /// entries, only the header is returned.
        /// </summary>
        public override string Message {
            get {
                StringBuilder msg = new StringBuilder();
                msg.Append(Localization.Localizer.GetString(DebtorString.TheFollowingErrorAreFound));
                int i = 0;
                foreach (string s in err.Keys) {
                    Exception e = (Exception)err[s];
                    // The pre-increment makes the first line number 1 rather than 0.
                    msg.Append(++i + ". " + s + " - " + e.Message + "\n");
                }
                return msg.ToString();
            }
        }
    }

    #endregion DeleteDebtorsException
}
