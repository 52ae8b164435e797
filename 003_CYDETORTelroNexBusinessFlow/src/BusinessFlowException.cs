/*
 * Exception type for business-flow errors, built either empty or with a message.
 */
using System;

namespace CYDETOR.TelroNex.BusinessFlow {
    public class BusinessFlowException : System.ApplicationException {

        public BusinessFlowException()
            : base() {
        }

        public BusinessFlowException(string msg)
            : base(msg) {
        }
    }

}
