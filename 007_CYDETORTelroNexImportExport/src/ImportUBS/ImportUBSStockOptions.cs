/*
 * Option flags, text encoding and matched-item column rows that a stock import reads from.
 */
using System.Text;

namespace CYDETOR.TelroNex.ImportExport.ImportUBS
{
    public class ImportUBSStockOptions
    {
        public bool ImportItem;
        public bool ImportDebtor;
        public bool ImportCreditor;
        public bool ImportPastYearPriceHistory;
        public bool UseHyphen;
        public Encoding DataEncoding;
        public System.Data.DataRow[] SpecialMatchedItemCols;
    }
}
