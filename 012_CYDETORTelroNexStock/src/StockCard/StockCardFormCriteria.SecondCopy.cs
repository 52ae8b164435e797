/*
 * Holds the stock card inquiry settings (item, stock group, location and item type filters plus
 * item, cost, balance, UOM and batch options) and turns them into localized lines of text. The
 * parameterless constructor only builds an empty object, while the DBSetting constructor fills in
 * filters and defaults. DBSetting is excluded from XML, so after loading a saved copy the caller
 * must assign it again, as StockCardFormHelper does. ReadableText is built from ReadableTextArray,
 * which reads every filter, so all four filters must be set before either is read.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;

using CYDETOR.Data;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Controls.StockControl;
using CYDETOR.TelroNex.Controls.TaxControl;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.SearchFilter.ItemGroup;
using CYDETOR.TelroNex.SearchFilter.StockItem;
using CYDETOR.Localization;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Stock.StockCard {
    /// <summary>
    /// Derives from CustomSetting and is cast from the result of PersistenceUtil.LoadCriteriaData,
    /// so its public read/write properties are the settings that get stored and restored.
    /// </summary>
    public class StockCardFormCriteria : CustomSetting {
        private DBSetting myDBSetting;
        private Filter myItemFilter;
        private Filter myStockGroupFilter;
        private Filter myLocationFilter;
        private Filter myItemTypeFilter;
        private bool myActiveItem;
        private bool myInactiveItem;
        private bool myMergeSameCost;
        private bool myIncludeZeroBalance;
        private bool myIncludeNonTransactionItem;
        private bool myIsShowCriteria;

        /// <summary>
        /// The constructor does not set this, so a new criteria object starts at the enum's default
        /// value for GroupBy.
        /// </summary>
        private GroupByItemGroupTypeLocationOption myGroupByOption;
        private ShowUOMOption myUOMOption;
        private PrintBatchOption myBatchOption;

        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. This one leaves all four filters
        /// null and every bool false, so the properties must be filled in before ReadableTextArray
        /// is used.
        /// </summary>
        public StockCardFormCriteria() {
        }

        /// <summary>
        /// Defaults are active items only, zero balances included, items without transactions
        /// excluded, same-cost entries merged, multiple UOMs shown and active batches printed. The
        /// location filter is built directly with the LocationForecastFilter control type, while
        /// the other three come from their filter factories and are then renamed with localized
        /// captions.
        /// </summary>
        public StockCardFormCriteria(DBSetting dbSetting) {
            myDBSetting = dbSetting;
            myItemFilter = CYDETOR.TelroNex.SearchFilter.StockItem.StockItemFilter.CreateFilter("A");
            myItemFilter.Name = Localizer.GetString(StockStringId.StockItem);

            myStockGroupFilter = ItemGroupFilter.CreateFilter("Item");
            myStockGroupFilter.Name = Localizer.GetString(StockStringId.StockGroup);

            myLocationFilter = new Filter("A", "Location", Localizer.GetString(StockStringId.Location), FilterControlType.LocationForecastFilter);

            myItemTypeFilter = ItemTypeFilter.CreateFilter("Item");
            myItemTypeFilter.Name = Localizer.GetString(StockStringId.ItemType);

            myActiveItem = true;
            myInactiveItem = false;
            myIncludeZeroBalance = true;
            myIncludeNonTransactionItem = false;
            myMergeSameCost = true;
            myUOMOption = ShowUOMOption.MultipleUOM;
            myBatchOption = PrintBatchOption.Active;
            myIsShowCriteria = false;
        }

        /// <summary>
        /// Kept out of the XML so the database connection settings are not stored with the
        /// criteria. A deserialized object therefore has a null DBSetting until one is assigned.
        /// </summary>
        [XmlIgnore]
        public DBSetting DBSetting {
            set { this.myDBSetting = value; }
            get { return this.myDBSetting; }
        }

        public Filter StockItemFilter {
            set { this.myItemFilter = value; }
            get { return this.myItemFilter; }
        }

        public Filter StockGroupFilter {
            set { this.myStockGroupFilter = value; }
            get { return this.myStockGroupFilter; }
        }

        public Filter LocationFilter {
            set { this.myLocationFilter = value; }
            get { return this.myLocationFilter; }
        }

        public Filter StockItemTypeFilter {
            set { this.myItemTypeFilter = value; }
            get { return this.myItemTypeFilter; }
        }

        public bool ActiveItem {
            set { this.myActiveItem = value; }
            get { return this.myActiveItem; }
        }

        public bool InactiveItem {
            set { this.myInactiveItem = value; }
            get { return this.myInactiveItem; }
        }

        public bool MergeSameCost {
            set { this.myMergeSameCost = value; }
            get { return this.myMergeSameCost; }
        }

        public bool IncludeZeroBalance {
            set { this.myIncludeZeroBalance = value; }
            get { return this.myIncludeZeroBalance; }
        }

        public bool IncludeNonTransactionItem {
            set { this.myIncludeNonTransactionItem = value; }
            get { return this.myIncludeNonTransactionItem; }
        }

        public GroupByItemGroupTypeLocationOption GroupBy {
            set { this.myGroupByOption = value; }
            get { return this.myGroupByOption; }
        }

        public ShowUOMOption UOMOption {
            set { myUOMOption = value; }
            get { return myUOMOption; }
        }

        public PrintBatchOption BatchOption {
            set { myBatchOption = value; }
            get { return myBatchOption; }
        }

        public bool IsShowCriteria {
            set { myIsShowCriteria = value; }
            get { return myIsShowCriteria; }
        }

        /// <summary>
        /// Builds 11 entries in a fixed order: the four filters, then one line each for active
        /// items, inactive items, same-cost merging, zero balance, non-transaction items, UOM and
        /// batch. UOM uses ShowMultiUOM only for MultipleUOM and the default report UOM text for
        /// any other value. Batch uses Active, then ActiveAndInactive, and falls back to
        /// NoBatchTracking for anything else. GroupBy and IsShowCriteria are not included.
        /// </summary>
        public string[] ReadableTextArray {
            get {
                return new string[] {
                    StringUtil.Format(this.myItemFilter.ToString(), true),
                    StringUtil.Format(this.myStockGroupFilter.ToString(), true),
                    StringUtil.Format(this.myLocationFilter.ToString(), true),
                    StringUtil.Format(this.myItemTypeFilter.ToString(), true),
                    StringUtil.Format(Localizer.GetString(this.myActiveItem ? StockStringId.ActiveItem : StockStringId.APlusInactiveItem)),
                    StringUtil.Format(Localizer.GetString(this.myInactiveItem ? StockStringId.InactiveItemOnly : StockStringId.APlusInactiveItem)),
                    StringUtil.Format(Localizer.GetString(this.myMergeSameCost ? StockStringId.MergeSameCost : StockStringId.DontMergeSameCost)),
                    StringUtil.Format(Localizer.GetString(this.myIncludeZeroBalance ? StockStringId.IncludeZeroBalance : StockStringId.ExcludeZeroBalance)),
                    StringUtil.Format(Localizer.GetString(this.myIncludeNonTransactionItem ? StockStringId.IncludeNonTransactionItem : StockStringId.ExcludeNonTransactionItem)),
                    StringUtil.Format(Localizer.GetString(myUOMOption == ShowUOMOption.MultipleUOM ? StockStringId.ShowMultiUOM : StockStringId.ShowDefaultReportUOM)),
                    StringUtil.Format(Localizer.GetString(myBatchOption == PrintBatchOption.Active ? StockStringId.PrintActiveBatch : (myBatchOption == PrintBatchOption.ActiveAndInactive ? StockStringId.PrintActiveBatchIncludeInactiveBatch : StockStringId.NoBatchTracking)))
                };
            }
        }

        /// <summary>
        /// Appends a newline after every entry, including the last, so the text always ends with a
        /// line break. For example, 11 entries give 11 lines followed by a trailing newline.
        /// </summary>
        public string ReadableText {
            get {
                string[] array = this.ReadableTextArray;
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < array.Length; i++) {
                    sb.Append(array[i] + Environment.NewLine);
                }
                return sb.ToString();
            }
        }

    }
}
