/*
 * Defines a serializable exception for a duplicate branch code, whose message Localizer builds
 * from the DebtorString.DuplicateBranchCode key and the code.
 */
using System;
using System.Text;
using System.Runtime.Serialization;
using CYDETOR.TelroNex.ContextException;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.ARAP.Debtor.Exceptions
{
    [Serializable]
    public class DuplicateBranchCodeException : StandardApplicationException
    {
        private string myBranchCode;

        public string BranchCode
        {
            get { return myBranchCode; }
        }

        public DuplicateBranchCodeException(string branchCode) : base(Localizer.GetString(DebtorString.DuplicateBranchCode, branchCode))
        {
            // Only this constructor sets the field, and BranchCode returns it so handlers can tell
            // which code clashed.
            myBranchCode = branchCode;
        }

        protected DuplicateBranchCodeException(SerializationInfo info, StreamingContext ctxt)
            : base(info, ctxt)
        {

        }
    }
}
