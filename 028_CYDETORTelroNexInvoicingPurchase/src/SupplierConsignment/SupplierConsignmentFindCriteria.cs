/*
 * A serializable set of five public boolean flags named after document fields; every flag starts
 * false, since the empty constructor assigns none.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing.Purchase.SupplierConsignment
{
    [Serializable]
    public class SupplierConsignmentFindCriteria
    {

        public bool Description;
        public bool DocNo;
        public bool DocDate;
        public bool RefDocNo;
        public bool CreditorName;

        public SupplierConsignmentFindCriteria()
        {
        }
    }
}
