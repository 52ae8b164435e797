/*
 * Configures cached lookup editors for sales agents. The base builder lists active agents, allows
 * null and reports the sales-agent change counter. The selector subclass inherits all of that but
 * loads every agent into a separate cache file.
 */
using System.Text;
using CYDETOR.Localization;

using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    public class SalesAgentLookupEditBuilder : LookupEditBuilderEx
    {
        public SalesAgentLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "SalesAgent.Data";
            // Only agents with IsActive = 'T' are loaded.
            myCmdString = @"SELECT SalesAgent, Description FROM SalesAgent WHERE IsActive='T' ORDER BY SalesAgent";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "SalesAgent";
            lookupEdit.ValueMember = "SalesAgent";

            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("SalesAgent", Localizer.GetString(GridColumnStringId.SalesAgent), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 200));
            // 300 is the two column widths added up: 100 + 200.
            lookupEdit.PopupWidth = 300;
            // Null input lets the sales agent be left unset.
            lookupEdit.AllowNullInput = DefaultBoolean.True;
        }

        protected override int GetChangeCount()
        {
            return myChangeCount.GetSalesAgentChangeCount();
        }
    }

    /// <summary>
    /// Only the query and the cache file name differ from the parent. The separate file keeps the
    /// two row sets from sharing a cache.
    /// </summary>
    public class SalesAgentSelectorLookupEditBuilder : SalesAgentLookupEditBuilder
    {
        public SalesAgentSelectorLookupEditBuilder()
        {
            myUseCaching = true;
            myCacheFileName = "SalesAgentSelector.Data";
            myCmdString = @"SELECT SalesAgent, Description FROM SalesAgent ORDER BY SalesAgent";
        }
    }
}
