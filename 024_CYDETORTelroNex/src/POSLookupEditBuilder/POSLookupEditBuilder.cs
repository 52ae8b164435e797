/*
 * Two serializable CustomSetting classes: one holds two change counters and a DataTable, the other
 * holds one column index.
 */
using System;
using System.Data;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using DevExpress.XtraEditors;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.POSLookupEditBuilder
{
    [Serializable]
    public class LookupEditCacheData : CustomSetting
    {
        public int ChangeCount;
        public int ChangeCount2;
        public DataTable Table;
    }

    [Serializable]
    public class ItemSearchIndex : CustomSetting
    {
        public int ColumnIndex;
    }
}
