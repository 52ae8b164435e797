/*
 * Holds serializable true/false flags naming which stock adjustment fields, header and detail, a
 * find should cover.
 */
using System;
using CYDETOR.Application;
using System.Windows.Forms;
using System.Data.SqlClient;
using DevExpress.XtraEditors;
using CYDETOR.Data;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Stock.StockAdjustment
{
    [Serializable]
    public class StockAdjustmentFindCriteria
    {
        /// <summary>
        /// Every flag starts false, so a new instance has all fields switched off until the caller
        /// sets some.
        /// </summary>
        public bool
            Description = false,
            DocNo = false,
            DocDate = false,
            RefDocNo = false,
            UDF = false,
            DetailUDF = false;
    }
}
