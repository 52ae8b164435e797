/*
 * Holds two public integer settings for rich text, marked serializable so an instance can be
 * stored and restored as a whole.
 */
using System;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Data;
using CYDETOR.Localization;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.Stock.StockAdjustment;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.ARCN
{
    [Serializable]
    public class ImportARCNSetting
    {
        /// <summary>
        /// RichTextFont's initializer sets 0, which RichTextSize also gets as its implicit integer
        /// default.
        /// </summary>
        public int RichTextFont = 0;
        public int RichTextSize;
    }
}
