/*
 * Defines a family of builders that set up DevExpress item and unit-of-measure lookup editors over
 * the Item and ItemUOM tables. Each builder sets inherited configuration fields in its
 * constructor: myUseCaching, myCacheFileName, myUseSameDataTableObject, the SQL command in
 * myCmdString, and myUseChangeCount2. It then lays out the popup columns and width, and reports
 * the change counters that the base class compares through NeedUpdate. The quantity-aware builders
 * pick one of two queries from IsShowQuantity, both in SetDBSetting and again whenever NeedUpdate
 * sees that setting flip. ItemUOMLookupEditBuilder starts with an empty result and reloads its
 * table per item code through FilterItemCode, or across a list of items through
 * FilterItemCodeUOMList.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder
{
    /// <summary>
    /// Active-item lookup whose query and columns depend on two settings: showing stock quantities
    /// and showing the second description. myCmdString is set only in SetCmdString, which this
    /// class reaches from SetDBSetting or NeedUpdate, so SetDBSetting must run before the command
    /// is usable.
    /// </summary>
    public class ItemLookupEditBuilder: BaseItemLookupEditBuilder
    {
        #region ItemLookupEditBuilderType
        /// <summary>
        /// Holds the type that Create instantiates; assigning a subclass type here makes every
        /// later Create call build that subclass instead.
        /// </summary>
        private static Type myItemLookupEditBuilderType = typeof(ItemLookupEditBuilder);
        public static Type ItemLookupEditBuilderType
        {
            get { return myItemLookupEditBuilderType; }
            set { myItemLookupEditBuilderType = value; }
        }

        /// <summary>
        /// Looks up the parameterless constructor by reflection, including non-public ones, which
        /// is how the protected constructor can be reached. If the stored type has no such
        /// constructor, GetConstructor returns null and the Invoke call throws. If the stored type
        /// does not derive from ItemLookupEditBuilder, the `as` cast returns null.
        /// </summary>
        public static ItemLookupEditBuilder Create()
        {
            return myItemLookupEditBuilderType.GetConstructor(
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic, null, new Type[] { },
                null).Invoke(new object[] { }) as ItemLookupEditBuilder;
        }
        #endregion

        /// <summary>
        /// Remembers the IsShowQuantity result used to build the current command, so that
        /// NeedUpdate can spot when the setting changes.
        /// </summary>
        protected bool myShowQuantityInItemLookupEdit;

        /// <summary>
        /// Sets only the caching fields; the command string is left for SetCmdString once a
        /// DBSetting is known.
        /// </summary>
        protected ItemLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            myCacheFileName = "Item.Data";
            myUseSameDataTableObject = false;
        }

        /// <summary>
        /// Calls the base first, then records the quantity flag, then builds the command.
        /// SetCmdString reads the flag, so swapping the last two steps would build the query from
        /// the previous setting.
        /// </summary>
        public override void SetDBSetting(CYDETOR.Data.DBSetting dbSetting)
        {
            base.SetDBSetting(dbSetting);
            myShowQuantityInItemLookupEdit = IsShowQuantity(dbSetting);
            SetCmdString();
        }

        /// <summary>
        /// Virtual so that subclasses can narrow the WHERE clause while keeping the same column set
        /// and the same myUseChangeCount2 choice.
        /// </summary>
        protected virtual void SetCmdString()
        {
            if (myShowQuantityInItemLookupEdit)
            {
                // Sums each ItemUOM row's balance multiplied by its Rate. For example, rows (Rate
                // 1, BalQty 10) and (Rate 12, BalQty 2) give BalQty 34. A NULL consignment
                // quantity counts as 0 through ISNULL, and AfterCSGNQty is the scaled balance
                // minus the scaled consignment quantity. The LEFT OUTER JOIN keeps items that have
                // no ItemUOM rows, and their sums come back NULL.
                myCmdString = "SELECT A.ItemCode, A.Description, A.Desc2, SUM(B.Rate*B.BalQty) AS BalQty, SUM(ISNULL(B.Rate*B.CSGNQty,0)) AS CSGNQty, SUM(B.Rate*(B.BalQty-ISNULL(B.CSGNQty,0))) AS AfterCSGNQty FROM Item A LEFT OUTER JOIN ItemUOM B ON (A.ItemCode=B.ItemCode) WHERE A.IsActive='T' GROUP BY A.ItemCode, A.Description, A.Desc2, A.IsActive ORDER BY A.ItemCode";
                // This query reads ItemUOM, so the second change counter (GetItemUOMChangeCount)
                // is switched on; the item-only query below switches it off.
                myUseChangeCount2 = true;
            }
            else
            {
                myCmdString = "SELECT A.ItemCode, A.Description, A.Desc2 FROM Item A WHERE A.IsActive='T' ORDER BY A.ItemCode";
                myUseChangeCount2 = false;
            }
        }

        /// <summary>
        /// Builds the popup columns to match whichever query SetCmdString chose. Quantity columns
        /// are added only when the flag is set, which is exactly when the query returns BalQty,
        /// CSGNQty and AfterCSGNQty.
        /// </summary>
        protected override void SetupLookupEditColumns(RepositoryItemLookUpEdit lookupEdit)
        {
            CYDETOR.TelroNex.Settings.DecimalSetting decimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
            // Starts at 400, which is the ItemCode (100) plus Description (300) widths. With every
            // optional column shown, the width becomes 400 + 200 + 80 + 160 = 840.
            int xWidth = 400;
            lookupEdit.DisplayMember = "ItemCode";
            lookupEdit.ValueMember = "ItemCode";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ItemCode", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.ItemCode), 100));
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.Description), 300));
            // Desc2 is always selected by the query, but its column is shown only when this
            // setting allows it.
            if (IsShowItemDescription2(myDBSetting))
            {
                lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Desc2", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.Desc2), 200));
                xWidth += 200;
            }
            if (myShowQuantityInItemLookupEdit)
            {
                // The format string is "n" followed by the configured quantity decimals. For
                // example, QuantityDecimal 2 gives "n2", a number with group separators and two
                // decimals, right-aligned.
                lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BalQty", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.BalQty), 80, DevExpress.Utils.FormatType.Numeric, "n"+decimalSetting.QuantityDecimal, true, DevExpress.Utils.HorzAlignment.Far));
                xWidth += 80;
                // The consignment columns appear only when quantities are shown and the
                // Consignment module is enabled. The query returns the consignment values in
                // either case.
                if (CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(myDBSetting).ModuleController.Consignment.Enable)
                {
                    lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("CSGNQty", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.CSGNQty), 100, DevExpress.Utils.FormatType.Numeric, "n" + decimalSetting.QuantityDecimal, true, DevExpress.Utils.HorzAlignment.Far));
                    lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("AfterCSGNQty", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.AfterCSGNQty), 100, DevExpress.Utils.FormatType.Numeric, "n" + decimalSetting.QuantityDecimal, true, DevExpress.Utils.HorzAlignment.Far));
                    xWidth += 160;
                }
            }
            // The popup width is set after all the optional columns so that it reflects the final
            // sum.
            lookupEdit.PopupWidth = xWidth;
        }

        /// <summary>
        /// The Item table's change counter, which the base NeedUpdate compares.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetItemChangeCount();
        }

        /// <summary>
        /// The ItemUOM counter matters because the quantity query aggregates ItemUOM balances.
        /// </summary>
        protected override int GetChangeCount2()
        {
            return myChangeCount.GetItemUOMChangeCount();
        }

        /// <summary>
        /// When IsShowQuantity has flipped since the last build, this rebuilds the command and
        /// returns true without asking the base. Otherwise the base decides. The flag is updated
        /// before SetCmdString because SetCmdString reads it.
        /// </summary>
        protected override bool NeedUpdate()
        {
            bool xShowQuantity = IsShowQuantity(myDBSetting);
            if (myShowQuantityInItemLookupEdit != xShowQuantity)
            {
                myShowQuantityInItemLookupEdit = xShowQuantity;
                SetCmdString();
                return true;
            }
            else
                return base.NeedUpdate();
        }
    }

    /// <summary>
    /// Same quantity and column behaviour as ItemLookupEditBuilder, with discontinued items removed
    /// from the list and cached under its own file name.
    /// </summary>
    public class PurchaseItemLookupEditBuilder : ItemLookupEditBuilder
    {
        #region PurchaseItemLookupEditBuilderType
        private static Type myPurchaseItemLookupEditBuilderType = typeof(PurchaseItemLookupEditBuilder);
        public static Type PurchaseItemLookupEditBuilderType
        {
            get { return myPurchaseItemLookupEditBuilderType; }
            set { myPurchaseItemLookupEditBuilderType = value; }
        }

        /// <summary>
        /// Reflection factory like ItemLookupEditBuilder.Create, driven by
        /// PurchaseItemLookupEditBuilderType.
        /// </summary>
        public new static PurchaseItemLookupEditBuilder Create()
        {
            return myPurchaseItemLookupEditBuilderType.GetConstructor(
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic, null, new Type[] { },
                null).Invoke(new object[] { }) as PurchaseItemLookupEditBuilder;
        }
        #endregion

        protected PurchaseItemLookupEditBuilder()
            : base()
        {
            myCacheFileName = "PurchaseItem.Data";
        }

        /// <summary>
        /// Both variants add the discontinued filter, and a NULL Discontinued value is treated as
        /// not discontinued. The column list is unchanged, so the inherited SetupLookupEditColumns
        /// still matches.
        /// </summary>
        protected override void SetCmdString()
        {
            if (myShowQuantityInItemLookupEdit)
            {
                // Uses the same aggregates as the base quantity query, so the BalQty, CSGNQty and
                // AfterCSGNQty columns keep their meaning.
                myCmdString = "SELECT A.ItemCode, A.Description, A.Desc2, SUM(B.Rate*B.BalQty) AS BalQty, SUM(ISNULL(B.Rate*B.CSGNQty,0)) AS CSGNQty, SUM(B.Rate*(B.BalQty-ISNULL(B.CSGNQty,0))) AS AfterCSGNQty FROM Item A LEFT OUTER JOIN ItemUOM B ON (A.ItemCode=B.ItemCode) WHERE A.IsActive='T' AND (A.Discontinued='F' OR A.Discontinued IS NULL) GROUP BY A.ItemCode, A.Description, A.Desc2, A.IsActive ORDER BY A.ItemCode";
                myUseChangeCount2 = true;
            }
            else
            {
                myCmdString = "SELECT A.ItemCode, A.Description, A.Desc2 FROM Item A WHERE A.IsActive='T' AND (A.Discontinued='F' OR A.Discontinued IS NULL) ORDER BY A.ItemCode";
                myUseChangeCount2 = false;
            }
        }
    }

    /// <summary>
    /// Item lookup limited to active items flagged HasSerialNo='T', with the inherited quantity and
    /// column logic.
    /// </summary>
    public class SerialNumberItemLookupEditBuilder : ItemLookupEditBuilder
    {
        #region SerialNumberItemLookupEditBuilderType
        private static Type mySerialNumberItemLookupEditBuilderType = typeof(SerialNumberItemLookupEditBuilder);
        public static Type SerialNumberItemLookupEditBuilderType
        {
            get { return mySerialNumberItemLookupEditBuilderType; }
            set { mySerialNumberItemLookupEditBuilderType = value; }
        }

        public new static SerialNumberItemLookupEditBuilder Create()
        {
            return mySerialNumberItemLookupEditBuilderType.GetConstructor(
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic, null, new Type[] { },
                null).Invoke(new object[] { }) as SerialNumberItemLookupEditBuilder;
        }
        #endregion

        protected SerialNumberItemLookupEditBuilder()
            : base()
        {
            myCacheFileName = "SerialNumberItem.Data";
        }

        /// <summary>
        /// Keeps the base column set so the inherited column layout and the ItemUOM counter switch
        /// still apply; only the serial-number filter is added.
        /// </summary>
        protected override void SetCmdString()
        {
            if (myShowQuantityInItemLookupEdit)
            {
                myCmdString = "SELECT A.ItemCode, A.Description, A.Desc2, SUM(B.Rate*B.BalQty) AS BalQty, SUM(ISNULL(B.Rate*B.CSGNQty,0)) AS CSGNQty, SUM(B.Rate*(B.BalQty-ISNULL(B.CSGNQty,0))) AS AfterCSGNQty FROM Item A LEFT OUTER JOIN ItemUOM B ON (A.ItemCode=B.ItemCode) WHERE A.HasSerialNo='T' AND A.IsActive='T' GROUP BY A.ItemCode, A.Description, A.Desc2, A.IsActive ORDER BY A.ItemCode";
                myUseChangeCount2 = true;
            }
            else
            {
                myCmdString = "SELECT A.ItemCode, A.Description, A.Desc2 FROM Item A WHERE A.HasSerialNo='T' AND A.IsActive='T' ORDER BY A.ItemCode";
                myUseChangeCount2 = false;
            }
        }
    }

    /// <summary>
    /// Fixed two-column lookup of active items. It has no quantity mode, so its command is set once
    /// in the constructor and does not depend on SetDBSetting.
    /// </summary>
    public class BasicItemLookupEditBuilder : BaseItemLookupEditBuilder
    {
        #region BasicItemLookupEditBuilderType
        private static Type myBasicItemLookupEditBuilderType = typeof(BasicItemLookupEditBuilder);
        public static Type BasicItemLookupEditBuilderType
        {
            get { return myBasicItemLookupEditBuilderType; }
            set { myBasicItemLookupEditBuilderType = value; }
        }

        public new static BasicItemLookupEditBuilder Create()
        {
            return myBasicItemLookupEditBuilderType.GetConstructor(
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic, null, new Type[] { },
                null).Invoke(new object[] { }) as BasicItemLookupEditBuilder;
        }
        #endregion

        /// <summary>
        /// Assigns the command here rather than in a SetCmdString step, because nothing in this
        /// class changes it later.
        /// </summary>
        protected BasicItemLookupEditBuilder():base()
        {
            myUseCaching = true;
            myCacheFileName = "BasicItem.Data";
            myUseSameDataTableObject = false;
            // Only ItemCode and Description are selected, which matches the two columns added in
            // SetupLookupEditColumns.
            myCmdString = "SELECT A.ItemCode, A.Description FROM Item A WHERE IsActive='T' ORDER BY A.ItemCode";
        }

        /// <summary>
        /// The popup width of 400 is the 100 + 300 of the two columns.
        /// </summary>
        protected override void SetupLookupEditColumns(RepositoryItemLookUpEdit lookupEdit)
        {
            lookupEdit.DisplayMember = "ItemCode";
            lookupEdit.ValueMember = "ItemCode";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ItemCode", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.ItemCode), 100));
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.Description), 300));
            lookupEdit.PopupWidth = 400;
        }

        /// <summary>
        /// Only the Item counter is overridden. The query does not read ItemUOM, and
        /// myUseChangeCount2 is not set here.
        /// </summary>
        protected override int GetChangeCount()
        {
            return myChangeCount.GetItemChangeCount();
        }
    }

    /// <summary>
    /// Inherits the two-column layout but replaces the command with one that has no IsActive
    /// filter, so inactive items are listed too.
    /// </summary>
    public class ItemSelectorLookupEditBuilder : BasicItemLookupEditBuilder
    {
        #region ItemSelectorLookupEditBuilderType
        private static Type myItemSelectorLookupEditBuilderType = typeof(ItemSelectorLookupEditBuilder);
        public static Type ItemSelectorLookupEditBuilderType
        {
            get { return myItemSelectorLookupEditBuilderType; }
            set { myItemSelectorLookupEditBuilderType = value; }
        }

        public new static ItemSelectorLookupEditBuilder Create()
        {
            return myItemSelectorLookupEditBuilderType.GetConstructor(
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic, null, new Type[] { },
                null).Invoke(new object[] { }) as ItemSelectorLookupEditBuilder;
        }
        #endregion

        /// <summary>
        /// Runs after the base constructor and overwrites its command and cache file name, so this
        /// query is the one used.
        /// </summary>
        protected ItemSelectorLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            myCacheFileName = "ItemSelector.Data";
            myCmdString = "SELECT A.ItemCode, A.Description FROM Item A ORDER BY A.ItemCode";
        }
    }

    /// <summary>
    /// Variant of the basic lookup that also returns Desc2 and can display it, with no IsActive
    /// filter.
    /// </summary>
    public class ItemDescSelectorLookupEditBuilder : BasicItemLookupEditBuilder
    {
        #region ItemDescSelectorLookupEditBuilderType
        private static Type myItemDescSelectorLookupEditBuilderType = typeof(ItemDescSelectorLookupEditBuilder);
        public static Type ItemDescSelectorLookupEditBuilderType
        {
            get { return myItemDescSelectorLookupEditBuilderType; }
            set { myItemDescSelectorLookupEditBuilderType = value; }
        }

        public new static ItemDescSelectorLookupEditBuilder Create()
        {
            return myItemDescSelectorLookupEditBuilderType.GetConstructor(
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic, null, new Type[] { },
                null).Invoke(new object[] { }) as ItemDescSelectorLookupEditBuilder;
        }
        #endregion

        protected ItemDescSelectorLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            myCacheFileName = "ItemDescSelector.Data";
            // Desc2 is selected so that the overridden column setup can show it when the setting
            // allows.
            myCmdString = "SELECT A.ItemCode, A.Description, A.Desc2 FROM Item A ORDER BY A.ItemCode";
        }

        /// <summary>
        /// Starts from the same 400 width as the basic layout and adds 200 only when the Desc2
        /// column is added.
        /// </summary>
        protected override void SetupLookupEditColumns(RepositoryItemLookUpEdit lookupEdit)
        {
            CYDETOR.TelroNex.Settings.DecimalSetting decimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
            int xWidth = 400;
            lookupEdit.DisplayMember = "ItemCode";
            lookupEdit.ValueMember = "ItemCode";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ItemCode", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.ItemCode), 100));
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.Description), 300));
            if (IsShowItemDescription2(myDBSetting))
            {
                lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Desc2", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.Desc2), 200));
                xWidth += 200;
            }
            lookupEdit.PopupWidth = xWidth;
        }
    }

    /// <summary>
    /// Lists only items flagged HasBatchNo='T', with the inherited two-column layout and no
    /// IsActive filter.
    /// </summary>
    public class BatchItemLookupEditBuilder : BasicItemLookupEditBuilder
    {
        #region BatchItemLookupEditBuilderType
        private static Type myBatchItemLookupEditBuilderType = typeof(BatchItemLookupEditBuilder);
        public static Type BatchItemLookupEditBuilderType
        {
            get { return myBatchItemLookupEditBuilderType; }
            set { myBatchItemLookupEditBuilderType = value; }
        }

        public new static BatchItemLookupEditBuilder Create()
        {
            return myBatchItemLookupEditBuilderType.GetConstructor(
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic, null, new Type[] { },
                null).Invoke(new object[] { }) as BatchItemLookupEditBuilder;
        }
        #endregion

        /// <summary>
        /// Overwrites the command set by BasicItemLookupEditBuilder's constructor, which runs
        /// first.
        /// </summary>
        protected BatchItemLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            myCacheFileName = "BatchItem.Data";
            // Selects the same two columns the inherited layout expects.
            myCmdString = "SELECT A.ItemCode, A.Description FROM Item A WHERE A.HasBatchNo='T' ORDER BY A.ItemCode";
        }
    }

    /// <summary>
    /// Lookup of active items that appear in ItemBOM, with an optional summed balance. It is a
    /// separate hierarchy from ItemLookupEditBuilder, so it repeats the quantity flag, SetCmdString
    /// and NeedUpdate logic.
    /// </summary>
    public class BOMItemLookupEditBuilder : BaseItemLookupEditBuilder
    {
        #region BOMItemLookupEditBuilderType
        private static Type myBOMItemLookupEditBuilderType = typeof(BOMItemLookupEditBuilder);
        public static Type BOMItemLookupEditBuilderType
        {
            get { return myBOMItemLookupEditBuilderType; }
            set { myBOMItemLookupEditBuilderType = value; }
        }

        public new static BOMItemLookupEditBuilder Create()
        {
            return myBOMItemLookupEditBuilderType.GetConstructor(
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic, null, new Type[] { },
                null).Invoke(new object[] { }) as BOMItemLookupEditBuilder;
        }
        #endregion

        /// <summary>
        /// Has the same role as ItemLookupEditBuilder's field of the same name; this class does not
        /// derive from it, so it keeps its own copy.
        /// </summary>
        protected bool myShowQuantityInItemLookupEdit;

        /// <summary>
        /// As in ItemLookupEditBuilder, the command is not set here; SetDBSetting must run before
        /// the command string exists.
        /// </summary>
        protected BOMItemLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            myCacheFileName = "BOMItem2.Data";
            myUseSameDataTableObject = false;
        }

        public override void SetDBSetting(CYDETOR.Data.DBSetting dbSetting)
        {
            base.SetDBSetting(dbSetting);
            myShowQuantityInItemLookupEdit = IsShowQuantity(dbSetting);
            SetCmdString();
        }

        /// <summary>
        /// Item codes are filtered through a subquery on ItemBOM. DISTINCT there keeps each code
        /// once, and the IN test does not multiply rows.
        /// </summary>
        protected virtual void SetCmdString()
        {
            if (myShowQuantityInItemLookupEdit)
            {
                // Returns only the summed BalQty (Rate times BalQty across UOM rows), without the
                // consignment figures the general item lookup computes.
                myCmdString = "SELECT A.ItemCode, A.Description, A.Desc2, SUM(B.Rate*B.BalQty) AS BalQty FROM Item A LEFT OUTER JOIN ItemUOM B ON (A.ItemCode=B.ItemCode) WHERE A.IsActive='T' AND A.ItemCode IN (SELECT DISTINCT B.ItemCode FROM ItemBOM B) GROUP BY A.ItemCode, A.Description, A.Desc2 ORDER BY A.ItemCode";
                myUseChangeCount2 = true;
            }
            else
            {
                myCmdString = "SELECT A.ItemCode, A.Description, A.Desc2 FROM Item A WHERE A.IsActive='T' AND A.ItemCode IN (SELECT DISTINCT B.ItemCode FROM ItemBOM B) ORDER BY A.ItemCode";
                myUseChangeCount2 = false;
            }
        }

        /// <summary>
        /// Unlike the general item lookup, the BalQty column is added whatever the quantity
        /// setting.
        /// </summary>
        protected override void SetupLookupEditColumns(RepositoryItemLookUpEdit lookupEdit)
        {
            // 480 is the ItemCode (100), Description (300) and the always-added BalQty (80)
            // widths; Desc2 adds 200 more.
            int xWidth = 480;
            lookupEdit.DisplayMember = "ItemCode";
            lookupEdit.ValueMember = "ItemCode";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ItemCode", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.ItemCode), 100));
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.Description), 300));
            if (IsShowItemDescription2(myDBSetting))
            {
                lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Desc2", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.Desc2), 200));
                xWidth += 200;
            }
            // Formats BalQty with "n" plus the configured quantity decimals, for example "n3" for
            // three decimals.
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BalQty", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.BalQty), 80, DevExpress.Utils.FormatType.Numeric, "n" + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).QuantityDecimal, true, DevExpress.Utils.HorzAlignment.Far));
            lookupEdit.PopupWidth = xWidth;
        }

        protected override int GetChangeCount()
        {
            return myChangeCount.GetItemChangeCount();
        }

        protected override int GetChangeCount2()
        {
            return myChangeCount.GetItemUOMChangeCount();
        }

        /// <summary>
        /// Mirrors ItemLookupEditBuilder.NeedUpdate. A flip of IsShowQuantity rebuilds the command
        /// and forces an update before the base is consulted.
        /// </summary>
        protected override bool NeedUpdate()
        {
            bool xShowQuantity = IsShowQuantity(myDBSetting);
            if (myShowQuantityInItemLookupEdit != xShowQuantity)
            {
                myShowQuantityInItemLookupEdit = xShowQuantity;
                SetCmdString();
                return true;
            }
            else
                return base.NeedUpdate();
        }
    }

    /// <summary>
    /// BOM item lookup that drops the IsActive filter from both query variants. The inherited
    /// columns and update logic are kept.
    /// </summary>
    public class BOMItemSelectorLookupEditBuilder : BOMItemLookupEditBuilder
    {
        #region BOMItemSelectorLookupEditBuilderType
        private static Type myBOMItemSelectorLookupEditBuilderType = typeof(BOMItemSelectorLookupEditBuilder);
        public static Type BOMItemSelectorLookupEditBuilderType
        {
            get { return myBOMItemSelectorLookupEditBuilderType; }
            set { myBOMItemSelectorLookupEditBuilderType = value; }
        }

        public new static BOMItemSelectorLookupEditBuilder Create()
        {
            return myBOMItemSelectorLookupEditBuilderType.GetConstructor(
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public
                | System.Reflection.BindingFlags.NonPublic, null, new Type[] { },
                null).Invoke(new object[] { }) as BOMItemSelectorLookupEditBuilder;
        }
        #endregion

        /// <summary>
        /// Sets only a distinct cache file name. The command comes from the overridden SetCmdString
        /// once SetDBSetting runs.
        /// </summary>
        protected BOMItemSelectorLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            myCacheFileName = "BOMItemSelector2.Data";
        }

        /// <summary>
        /// Called through the virtual SetCmdString from the inherited SetDBSetting and NeedUpdate,
        /// so this override replaces the base queries everywhere.
        /// </summary>
        protected override void SetCmdString()
        {
            if (myShowQuantityInItemLookupEdit)
            {
                myCmdString = "SELECT A.ItemCode, A.Description, A.Desc2, SUM(B.Rate*B.BalQty) AS BalQty FROM Item A LEFT OUTER JOIN ItemUOM B ON (A.ItemCode=B.ItemCode) WHERE A.ItemCode IN (SELECT DISTINCT B.ItemCode FROM ItemBOM B) GROUP BY A.ItemCode, A.Description, A.Desc2 ORDER BY A.ItemCode";
                myUseChangeCount2 = true;
            }
            else
            {
                myCmdString = "SELECT A.ItemCode, A.Description, A.Desc2 FROM Item A WHERE A.ItemCode IN (SELECT DISTINCT B.ItemCode FROM ItemBOM B) ORDER BY A.ItemCode";
                myUseChangeCount2 = false;
            }
        }
    }

    /// <summary>
    /// Lookup of active items that have more than one ItemUOM row, showing the base-UOM line for
    /// each.
    /// </summary>
    public class MultiUOMItemLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// Unlike the other builders here, the constructor is public and there is no reflection
        /// factory. myUseChangeCount2 is fixed to true because the query always reads ItemUOM.
        /// </summary>
        public MultiUOMItemLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            myCacheFileName = "MultiUOMItem.Data";
            // HAVING COUNT(*) > 1 keeps items with at least two UOM rows. The join also requires
            // B.UOM to equal A.BaseUOM, so UOM and BalQty come from the base-UOM row, and they are
            // NULL if that row is missing.
            myCmdString = "SELECT A.ItemCode, A.Description, B.UOM, B.BalQty FROM Item A LEFT OUTER JOIN ItemUOM B ON (A.ItemCode=B.ItemCode) AND (A.BaseUOM=B.UOM) WHERE IsActive='T' AND A.ItemCode IN (SELECT ItemCode FROM ItemUOM GROUP BY ItemCode HAVING COUNT(*) > 1) ORDER BY A.ItemCode";
            myUseChangeCount2 = true;
        }

        /// <summary>
        /// Overrides SetupLookupEdit itself rather than a column hook, and calls the base first, so
        /// the column list and width set below override whatever the base put there.
        /// </summary>
        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "ItemCode";
            lookupEdit.ValueMember = "ItemCode";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("ItemCode", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.ItemCode), 100));
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Description", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.Description), 200));
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("UOM", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.UOM), 100));
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BalQty", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.BalQty), 100, DevExpress.Utils.FormatType.Numeric, "n" + CYDETOR.TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting).QuantityDecimal, true, DevExpress.Utils.HorzAlignment.Far));
            // 500 is the sum of the four column widths: 100 + 200 + 100 + 100.
            lookupEdit.PopupWidth = 500;
        }

        protected override int GetChangeCount()
        {
            return myChangeCount.GetItemChangeCount();
        }

        /// <summary>
        /// Paired with myUseChangeCount2 = true, so changes to ItemUOM also trigger a refresh.
        /// </summary>
        protected override int GetChangeCount2()
        {
            return myChangeCount.GetItemUOMChangeCount();
        }

    }

    /// <summary>
    /// UOM lookup for a single item, or the distinct UOMs of several items. The constructor's query
    /// only sets the table shape, and the rows come from FilterItemCode or FilterItemCodeUOMList.
    /// </summary>
    public class ItemUOMLookupEditBuilder : LookupEditBuilderEx
    {
        /// <summary>
        /// The item code whose rows are currently in myDataTable, compared by FilterItemCode to
        /// skip reloads. It starts as a literal no real caller is expected to pass, so the first
        /// FilterItemCode call queries.
        /// </summary>
        private string myLastItemCode = "!@#!@#!!@#";

        public ItemUOMLookupEditBuilder()
            : base()
        {
            myUseCaching = true;
            myCacheFileName = "ItemUOM.Data";
            myUseSameDataTableObject = false;
            // WHERE (1=0) returns no rows but yields the UOM, Rate and BalQty columns, so the
            // table has the right schema before any item is chosen.
            myCmdString = "SELECT UOM, Rate, BalQty FROM ItemUOM WHERE (1=0) ORDER BY UOM, Rate";
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit)
        {
            CYDETOR.TelroNex.Settings.DecimalSetting decimalSetting = TelroNex.Settings.DecimalSetting.GetOrCreate(myDBSetting);
            base.SetupLookupEdit(lookupEdit);
            lookupEdit.DisplayMember = "UOM";
            lookupEdit.ValueMember = "UOM";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("UOM", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.UOM), 100));
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Rate", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.Rate), 100, DevExpress.Utils.FormatType.Numeric, "n" + decimalSetting.QuantityDecimal, true, DevExpress.Utils.HorzAlignment.Far));
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("BalQty", CYDETOR.Localization.Localizer.GetString(CYDETOR.TelroNex.GridColumnStringId.BalQty), 100, DevExpress.Utils.FormatType.Numeric, "n" + decimalSetting.QuantityDecimal, true, DevExpress.Utils.HorzAlignment.Far));
            lookupEdit.PopupWidth = 300;
        }

        protected override int GetChangeCount()
        {
            return myChangeCount.GetItemUOMChangeCount();
        }

        /// <summary>
        /// A base refill reloads the empty (1=0) result. Resetting the remembered code to
        /// mySpecialItemCode means the next FilterItemCode call for the previously filtered item
        /// queries again instead of returning early.
        /// </summary>
        protected override void FillDataTable(string SQLSelect)
        {
            base.FillDataTable(SQLSelect);
            myLastItemCode = mySpecialItemCode;
        }

        /// <summary>
        /// Loads the UOM rows of one item into the shared myDataTable. It returns early only when
        /// the same item is asked for again and NeedUpdate reports no change.
        /// </summary>
        public void FilterItemCode(string itemCode)
        {
            // The && short-circuits, so NeedUpdate is evaluated only when the item code matches
            // the remembered one.
            if (itemCode == myLastItemCode && !NeedUpdate())
                return;
            myLastItemCode = itemCode;
            // Only SQL Server is handled. For other server types the table is left as it was, but
            // myLastItemCode has already been changed to the new code.
            if (myDBSetting.ServerType == CYDETOR.Data.DBServerType.SQLSERVER)
            {
                System.Data.SqlClient.SqlConnection xConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    xConn.Open();
                    System.Data.SqlClient.SqlCommand xCmd = xConn.CreateCommand();
                    xCmd.CommandText = "SELECT UOM, Rate, BalQty FROM ItemUOM WHERE ItemCode=@ItemCode ORDER BY UOM, Rate";
                    // The item code is passed as a parameter, not concatenated, so quotes in the
                    // code do not alter the SQL.
                    xCmd.Parameters.AddWithValue("@ItemCode", itemCode);
                    System.Data.SqlClient.SqlDataAdapter xAdapter = new System.Data.SqlClient.SqlDataAdapter(xCmd);
                    // Clear, Fill and AfterFillDataTable happen under one lock on this builder, so
                    // other code locking the same object never sees a half-filled table. The
                    // connection is opened before the lock is taken.
                    lock (this)
                    {
                        myDataTable.Clear();
                        xAdapter.Fill(myDataTable);
                        AfterFillDataTable();
                    }
                }
                catch (System.Data.SqlClient.SqlException e)
                {
                    // Only SqlException is handled here; other exceptions propagate after the
                    // finally block closes the connection. myLastItemCode is already set, so a
                    // repeated call with the same code reloads only if NeedUpdate returns true.
                    CYDETOR.Data.DataError.HandleSqlException(e);
                }
                finally
                {
                    // Close and Dispose run whether the query succeeds or fails, so the connection
                    // is released on every path.
                    xConn.Close();
                    xConn.Dispose();
                }
            }
        }

        /// <summary>
        /// Replaces the table contents with the distinct UOMs used by any item in the list. Only
        /// the UOM column is returned, so Rate and BalQty in those rows stay empty. A null list
        /// throws at ToArray, which the SqlException handler does not catch.
        /// </summary>
        public void FilterItemCodeUOMList(List<string> itemCodeList)
        {
            if (myDBSetting.ServerType == CYDETOR.Data.DBServerType.SQLSERVER)
            {
                System.Data.SqlClient.SqlConnection xConn = new System.Data.SqlClient.SqlConnection(myDBSetting.ConnectionString);
                try
                {
                    xConn.Open();
                    System.Data.SqlClient.SqlCommand xCmd = xConn.CreateCommand();
                    // List2 is a database-side function applied to the string built by
                    // StringHelper.ToList2String. DISTINCT collapses UOMs shared by several items
                    // into one row each.
                    xCmd.CommandText = "SELECT DISTINCT UOM FROM ItemUOM WHERE ItemCode IN (SELECT * FROM List2(@ItemCodeList)) ORDER BY UOM";
                    xCmd.Parameters.AddWithValue("@ItemCodeList", CYDETOR.Misc.StringHelper.ToList2String(itemCodeList.ToArray()));
                    System.Data.SqlClient.SqlDataAdapter xAdapter = new System.Data.SqlClient.SqlDataAdapter(xCmd);
                    lock (this)
                    {
                        myDataTable.Clear();
                        // Resets the remembered item code because the table no longer holds a
                        // single item's rows. The next FilterItemCode call then reloads even for
                        // the item last filtered.
                        myLastItemCode = mySpecialItemCode;
                        // Fill runs inside the same lock as Clear, so readers that lock this
                        // object see either the old rows or the complete new list.
                        xAdapter.Fill(myDataTable);
                        AfterFillDataTable();
                    }
                }
                catch (System.Data.SqlClient.SqlException e)
                {
                    CYDETOR.Data.DataError.HandleSqlException(e);
                }
                finally
                {
                    xConn.Close();
                    xConn.Dispose();
                }
            }
        }
    }
}
