/*
 * Declares two CustomSetting types marked Serializable for the lookup editor builders. The first
 * holds a cached DataTable with two change counters and the last user ID. The second holds a
 * single column index.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Data;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.Data;
using DevExpress.Utils.Drawing;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    [Serializable()]
    public class LookupEditCacheData : CustomSetting
    {
        // Fields
        public int ChangeCount;
        public int ChangeCount2;
        public string LastUserID;
        public DataTable Table;
    }

    [Serializable()]
    public class ItemSearchIndex : CustomSetting
    {
        // Fields
        public int ColumnIndex;
    }

}//namespace
