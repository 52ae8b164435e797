/*
 * Groups nine public boolean flags, named after cash book fields, into one serializable object.
 */
namespace CYDETOR.TelroNex.GL.CashBook
{
    using System;

    [Serializable]
    public class CashBookFindCriteria
    {
        /// <summary>
        /// Every flag starts false in a new instance until a caller sets it.
        /// </summary>
        public bool Description;
        public bool DocNo;
        public bool DocDate;
        public bool PaymentMethod;
        public bool PaymentBy;
        public bool ChequeNo;
        public bool UserID;
        public bool UDF;
        public bool DetailUDF;
    }
}
