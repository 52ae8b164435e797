/*
 * Builds an item lookup for choosing a BOM sub item. The list leaves out the given item and every
 * item that already contains it, directly or through other sub items. FilterItemCode walks ItemBOM
 * upward from the item and then refills the shared table with the remaining active items. Refresh
 * repeats that walk for the last code when NeedUpdate reports changes. Instances come from Create,
 * which builds whatever type BOMSubItemLookupEditBuilderType holds.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections;
using System.Reflection;

using CYDETOR.Data;
using CYDETOR.Localization;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class BOMSubItemLookupEditBuilder : BaseItemLookupEditBuilder {
        /// <summary>
        /// Starts at a fixed placeholder, so the first FilterItemCode call with any other code runs
        /// the query instead of returning early.
        /// </summary>
        protected String myLastItemCode = "!@#!@#!!@#";

        /// <summary>
        /// Assign a subclass here before calling Create to have Create build that subclass; the
        /// type needs a parameterless constructor, which may be non-public.
        /// </summary>
        private static Type myBOMSubItemLookupEditBuilderType = typeof(BOMSubItemLookupEditBuilder);
        public static Type BOMSubItemLookupEditBuilderType {
            get { return myBOMSubItemLookupEditBuilderType; }
            set { myBOMSubItemLookupEditBuilderType = value; }
        }

        public static BOMSubItemLookupEditBuilder Create() {
            // Non-public constructors are searched because this class's own constructor is
            // protected; a type not derived from this class makes the result null.
            BOMSubItemLookupEditBuilder item = myBOMSubItemLookupEditBuilderType.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new Type[0], null).Invoke(new Object[0]) as BOMSubItemLookupEditBuilder;
            return item;
        }

        protected BOMSubItemLookupEditBuilder() {
            myCmdString = "SELECT A.ItemCode, A.Description FROM Item A WHERE IsActive='T' ORDER BY A.ItemCode";
        }

        protected override void SetupLookupEditColumns(RepositoryItemLookUpEdit lookupEdit) {
            lookupEdit.DisplayMember = "ItemCode";
            lookupEdit.ValueMember = "ItemCode";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("ItemCode", Localizer.GetString(GridColumnStringId.ItemCode), 100));
            lookupEdit.Columns.Add(new LookUpColumnInfo("Description", Localizer.GetString(GridColumnStringId.Description), 300));
            lookupEdit.PopupWidth = 400;
        }

        protected override int GetChangeCount() {
            return myChangeCount.GetItemBOMChangeCount();
        }

        protected override void Refresh() {
            if (NeedUpdate()) {
                FilterItemCode(myLastItemCode);
            }
        }

        public virtual void FilterItemCode(String itemCode) {
            // Skips the database round trip only when the code is unchanged and NeedUpdate reports
            // nothing new.
            if ((itemCode == myLastItemCode) && !NeedUpdate())
                return;
            myLastItemCode = itemCode;

            // validateBOMItemList collects the codes to exclude; testBOMItemList is the queue of
            // codes still to look up, seeded with the item itself, so the exclusion list is never
            // empty.
            ArrayList validateBOMItemList = new ArrayList();
            ArrayList testBOMItemList = new ArrayList();
            testBOMItemList.Add(itemCode);

            if (myDBSetting.ServerType == DBServerType.SQLSERVER) {
                SqlConnection conn = new SqlConnection(myDBSetting.ConnectionString);
                try {
                    conn.Open();

                    SqlCommand cmdBOMItem = conn.CreateCommand();
                    cmdBOMItem.CommandText = "SELECT ItemCode FROM ItemBOM WHERE SubItemCode=@SubItemCode";
                    // Breadth-first walk: each dequeued code is excluded, and every ItemBOM parent
                    // listing it as SubItemCode is queued. Example: if C is a sub item of B and B
                    // is a sub item of A, filtering for C excludes C, then B, then A.
                    while (testBOMItemList.Count > 0) {
                        String currBOMItemCode = (String)testBOMItemList[0];
                        validateBOMItemList.Add(currBOMItemCode);
                        testBOMItemList.RemoveAt(0);

                        cmdBOMItem.Parameters.Clear();
                        cmdBOMItem.Parameters.AddWithValue("@SubItemCode", currBOMItemCode);
                        SqlDataReader reader = cmdBOMItem.ExecuteReader();
                        if (reader.HasRows) {
                            while (reader.Read()) {
                                String BOMItemCode = reader.GetString(0);
                                testBOMItemList.Add(BOMItemCode);
                            }
                        }
                        reader.Close();
                    }

                    SqlCommand cmd = conn.CreateCommand();
                    // Adds one numbered parameter per excluded code, e.g. three codes give NOT IN
                    // (@p0,@p1,@p2), so no code is put into the SQL text.
                    String strCmd = "SELECT A.ItemCode, A.Description FROM Item A WHERE IsActive='T' AND A.ItemCode NOT IN (\n";
                    int p = 0;
                    foreach (Object obj in validateBOMItemList) {
                        String pName = "@p" + p;
                        if (p > 0) {
                            strCmd += ",";
                        }
                        strCmd += pName;
                        cmd.Parameters.AddWithValue(pName, obj);
                        p++;
                    }
                    strCmd += ") ORDER BY A.ItemCode";
                    cmd.CommandText = strCmd;

                    SqlDataAdapter adapter = new SqlDataAdapter(cmd);
                    // Clearing, filling and post-processing all happen under the instance lock
                    // that the builders take around myDataTable.
                    lock (this) {
                        myDataTable.Clear();
                        adapter.Fill(myDataTable);

                        AfterFillDataTable();
                    }

                } catch (SqlException ex) {
                    // Only SqlException is passed to DataError; the finally block closes the
                    // connection on every path, and other server types leave the table as it was.
                    DataError.HandleSqlException(ex);
                } finally {
                    conn.Close();
                    conn.Dispose();
                }
            }
        }
    }
}
