/*
 * Serializable holder of six independent public boolean flags, each false until a caller sets it.
 */
using System;

namespace CYDETOR.TelroNex.Invoicing.Sales.BonusPointAdjustment
{
    [Serializable()]
    public class BonusPointAdjustmentFindCriteria
	{
        public bool Description;
        public bool DocNo;
        public bool DocDate;
        public bool RefDocNo;
        public bool UDF;
        public bool DetailUDF;
	}
}
