/*
 * Holds the filter, date and layout choices for the outstanding stock assembly order listing, and
 * turns them into text lines for a report header. The constructor creates a fixed set of thirteen
 * Filter objects: seven for order-level columns and six for detail-line columns. Callers change
 * those filters' contents but never replace the objects. The report class reads the filter
 * properties, FromDate and EndDate to build a SQL WHERE clause. It copies ReadableTextArray,
 * ShowCriteria, GroupBy and SortBy into a one-row option table for the printed layout. GroupBy,
 * SortBy and ShowCriteria also decide when that class rebuilds its cached report data.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.Utils;
using DevExpress.XtraReports.UI;

using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales;
using CYDETOR.TelroNex.Inquiry;
using CYDETOR.TelroNex.CommonAccounting;
using CYDETOR.TelroNex.Stock;
using CYDETOR.Application;
using CYDETOR.Utils ;
using CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder;

namespace CYDETOR.TelroNex.Manufacturing.StockAssemblyOrder
{
    /// <summary>
    /// Criteria object passed from the form to the report; besides the filters it carries plain
    /// values that the form sets directly.
    /// </summary>
    [Serializable]
    public class StockAssemblyOrderOutstandingFormCriteria : SearchCriteria
    {
        /// <summary>
        /// Chooses between outstanding and completed output; it is only stored through
        /// OutstandingPrintingOption, and nothing in this class reads it.
        /// </summary>
        public enum PrintOption
        {
            Outstanding,
            Compeleted
        }

        /// <summary>
        /// Starts as Full; exposed through the FilterMode property with no checks.
        /// </summary>
        protected FilterMode myFilterMode = FilterMode.Full;

        /// <summary>
        /// Order-level filters. Each pairs a table alias, "ASMORDER" or "C", with a column; the
        /// alias must match the one used in the query these filters are merged into.
        /// </summary>
        private Filter myDocumentNoFilter;
        private Filter myBomItemCodeFilter;
        private Filter myItemGroupFilter;
        private Filter myItemTypeFilter;
        private Filter myLocationFilter;
        private Filter myProjectNoFilter;
        private Filter myDepartmentNoFilter;

        /// <summary>
        /// Detail-level filters, aliased "ASMORDERDTL" or "D". They are combined with the
        /// order-level ones using AND, so a detail filter narrows which orders appear.
        /// </summary>
        private Filter myItemCodeDetailFilter;
        private Filter myItemGroupDetailFilter;
        private Filter myItemTypeDetailFilter;
        private Filter myLocationDetailFilter;
        private Filter myProjectNoDetailFilter;
        private Filter myDepartmentNoDetailFilter;

        /// <summary>
        /// DateTime.MinValue, the default, means no bound: GetWhereSQL adds a date condition only
        /// when the value differs from MinValue.
        /// </summary>
        private DateTime myFromDate;
        private DateTime myEndDate;

        public Filter DocumentNoFilter
        {
            get
            {
                return myDocumentNoFilter;
            }
        }

        public Filter BomItemCodeFilter
        {
            get
            {
                return myBomItemCodeFilter;
            }
        }

        public Filter ItemGroupFilter
        {
            get
            {
                return myItemGroupFilter;
            }
        }

        public Filter ItemTypeFilter
        {
            get
            {
                return myItemTypeFilter;
            }
        }

        public Filter LocationFilter
        {
            get
            {
                return myLocationFilter;
            }
        }

        public Filter ProjectNoFilter
        {
            get
            {
                return myProjectNoFilter;
            }
        }

        public Filter DepartmentNoFilter
        {
            get
            {
                return myDepartmentNoFilter;
            }
        }
        public Filter ItemCodeDetailFilter
        {
            get
            {
                return myItemCodeDetailFilter;
            }
        }

        public Filter ItemGroupDetailFilter
        {
            get
            {
                return myItemGroupDetailFilter;
            }
        }

        public Filter ItemTypeDetailFilter
        {
            get
            {
                return myItemTypeDetailFilter;
            }
        }

        public Filter LocationDetailFilter
        {
            get
            {
                return myLocationDetailFilter;
            }
        }

        public Filter ProjectNoDetailFilter
        {
            get
            {
                return myProjectNoDetailFilter;
            }
        }

        public Filter DepartmentNoDetailFilter
        {
            get
            {
                return myDepartmentNoDetailFilter;
            }
        }

        /// <summary>
        /// The setter drops the time part, so a value at 15:30 is stored as midnight of the same
        /// day and acts as an inclusive "&gt;=" lower bound.
        /// </summary>
        public DateTime FromDate
        {
            get
            {
                return myFromDate;
            }
            set
            {
                myFromDate = value.Date;
            }
        }

        /// <summary>
        /// Also truncated to midnight, and the WHERE clause compares DocDate &lt;= this value, so
        /// the bound is the start of the end day.
        /// </summary>
        public DateTime EndDate
        {
            get
            {
                return myEndDate;
            }
            set
            {
                myEndDate = value.Date;
            }
        }

        /// <summary>
        /// In ReadableTextArray, 0 prints "Document No" and any other value prints "Document Date".
        /// </summary>
        private int mySortBy;
        public int SortBy
        {
            get
            {
                return mySortBy;
            }
            set
            {
                mySortBy = value;
            }
        }

        /// <summary>
        /// ReadableTextArray labels the values 0 to 9, from None through Year; any other value adds
        /// no Group By line.
        /// </summary>
        private int myGroupBy;
        public int GroupBy
        {
            get
            {
                return myGroupBy;
            }
            set
            {
                myGroupBy = value;
            }
        }

        /// <summary>
        /// Written into the report option table as "Yes" or "No"; it is also part of the report's
        /// cache check, so changing it forces the data to be reloaded.
        /// </summary>
        private bool myShowCriteria;
        public bool ShowCriteria
        {
            get
            {
                return myShowCriteria;
            }
            set
            {
                myShowCriteria = value;
            }
        }

        /// <summary>
        /// Only stored here; defaults to false in the constructor.
        /// </summary>
        private bool myAdvancedOptions;
        public bool AdvancedOptions
        {
            get
            {
                return myAdvancedOptions;
            }
            set
            {
                myAdvancedOptions = value;
            }
        }

        public FilterMode FilterMode
        {
            get
            {
                return myFilterMode;
            }
            set
            {
                myFilterMode = value;
            }
        }
        
        private PrintOption myPrintOption;
        /// <summary>
        /// Backed by myPrintOption, which keeps the enum default Outstanding until it is set.
        /// </summary>
        public PrintOption OutstandingPrintingOption
        {
            get
            {
                return myPrintOption;
            }

            set
            {
                myPrintOption = value;
            }
        }

        /// <summary>
        /// Each filter gets a table alias, a column name, a localized caption and the kind of input
        /// control used to edit it. The item group and item type filters use "C" at order level and
        /// "D" at detail level, so the same caption appears for two different tables.
        /// </summary>
        public StockAssemblyOrderOutstandingFormCriteria()
            : base()
        {
            myDocumentNoFilter = new Filter("ASMORDER", "DocNo", Localizer.GetString(StockAssemblyOrderStringId.DocNo), FilterControlType.txtReferenceSearchText);
            myBomItemCodeFilter = new Filter("C", "ItemCode", Localizer.GetString(StockAssemblyOrderStringId.BomItemCode), FilterControlType.txtItemCodeSearchText);
            myItemGroupFilter = new Filter("C", "ItemGroup", Localizer.GetString(StockAssemblyOrderStringId.ItemGroup), FilterControlType.cmbItemGroup);
            myItemTypeFilter = new Filter("C", "ItemType", Localizer.GetString(StockAssemblyOrderStringId.ItemType), FilterControlType.chkListItemType);
            myLocationFilter = new Filter("ASMORDER", "Location", Localizer.GetString(StockAssemblyOrderStringId.Location), FilterControlType.txtLocationSearchText);
            myProjectNoFilter = new Filter("ASMORDER", "ProjNo", Localizer.GetString(StockAssemblyOrderStringId.ProjectNo), FilterControlType.txtProjectSearchText);
            myDepartmentNoFilter = new Filter("ASMORDER", "DeptNo", Localizer.GetString(StockAssemblyOrderStringId.DepartmentNo), FilterControlType.txtDepartmentSearchText);

            myItemCodeDetailFilter = new Filter("ASMORDERDTL", "ItemCode", Localizer.GetString(StockAssemblyOrderStringId.ItemCode), FilterControlType.txtItemCodeSearchText);
            myItemGroupDetailFilter = new Filter("D", "ItemGroup", Localizer.GetString(StockAssemblyOrderStringId.ItemGroup), FilterControlType.cmbItemGroup);
            myItemTypeDetailFilter = new Filter("D", "ItemType", Localizer.GetString(StockAssemblyOrderStringId.ItemType), FilterControlType.chkListItemType);
            myLocationDetailFilter = new Filter("ASMORDERDTL", "Location", Localizer.GetString(StockAssemblyOrderStringId.Location), FilterControlType.txtLocationSearchText);
            myProjectNoDetailFilter = new Filter("ASMORDERDTL", "ProjNo", Localizer.GetString(StockAssemblyOrderStringId.ProjectNo), FilterControlType.txtProjectSearchText);
            myDepartmentNoDetailFilter = new Filter("ASMORDERDTL", "DeptNo", Localizer.GetString(StockAssemblyOrderStringId.DepartmentNo), FilterControlType.txtDepartmentSearchText);

            // Defaults: no advanced options, sort by document number, no grouping, criteria shown.
            // KeepSearchResult is inherited from SearchCriteria and is turned off here.
            myAdvancedOptions = false;
            mySortBy = 0;
            myGroupBy = 0;
            myShowCriteria = true;
            KeepSearchResult = false;
        }

        /// <summary>
        /// Builds the criteria block as separate lines. The two date lines come first. Then come
        /// the non-empty order-level filters (document no, item type, item group, location,
        /// project, department) and the detail-level ones (item code, item type, item group,
        /// location, project, department). The BOM item code filter is not listed. Only the sort
        /// line and, if GroupBy is 0 to 9, one group line follow.
        /// </summary>
        public string[] ReadableTextArray
        {
            get
            {
                ArrayList text = new ArrayList();
                string readableText = "";

                // Both dates are formatted with ToLongDateString, which follows the current
                // culture.
                text.Add("From Date: " + myFromDate.ToLongDateString());
                text.Add("               To Date: " + myEndDate.ToLongDateString());

                // A filter with nothing to show returns an empty string and adds no line; each
                // line that is added starts with spaces so it lines up under the first line.
                readableText = myDocumentNoFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    text.Add("               " + readableText);
                }

                readableText = myItemTypeFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    text.Add("               " + readableText);
                }

                readableText = myItemGroupFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    text.Add("               " + readableText);
                }

                readableText = myLocationFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    text.Add("               " + readableText);
                }

                readableText = myProjectNoFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    text.Add("               " + readableText);
                }

                readableText = myDepartmentNoFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    text.Add("               " + readableText);
                }
                                
                readableText = myItemCodeDetailFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    text.Add("               " + readableText);
                }

                readableText = myItemTypeDetailFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    text.Add("               " + readableText);
                }

                readableText = myItemGroupDetailFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    text.Add("               " + readableText);
                }

                readableText = myLocationDetailFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    text.Add("               " + readableText);
                }

                readableText = myProjectNoDetailFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    text.Add("               " + readableText);
                }

                readableText = myDepartmentNoDetailFilter.BuildReadableText(false);
                if (readableText.Length > 0)
                {
                    text.Add("               " + readableText);
                }

                ArrayList ReportText = new ArrayList();

                if (text.Count == 0)
                {
                    ReportText.Add("Filter Options: No Filter");
                }
                else
                {
                    // The first collected line gets the "Filter Options: " label and later lines
                    // get one extra space. For example, with only a location filter set the result
                    // starts "Filter Options: From Date: …", then " To Date: …", then the location
                    // text.
                    for (int i = 0; i < text.Count; i++)
                    {
                        String line = text[i].ToString();

                        if (i == 0)
                        {
                            ReportText.Add("Filter Options: " + line);
                        }
                        else
                        {
                            ReportText.Add(" " + line);
                        }
                    }
                }

                // Sort and group lines always follow the filter lines, so the array holds at least
                // one more line than the filter section.
                if (mySortBy == 0)
                {
                    ReportText.Add("Report Options: Sort By: Document No");
                }
                else
                {
                    ReportText.Add("Report Options: Sort By: Document Date");
                }

                // The chain maps each GroupBy number to a label. For example, a GroupBy of 4
                // produces "Group By: Location".
                if (myGroupBy == 0)
                {
                    ReportText.Add("                Group By: None");
                }
                else if (myGroupBy == 1)
                {
                    ReportText.Add("                Group By: Item Code");
                }
                else if (myGroupBy == 2)
                {
                    ReportText.Add("                Group By: Item Group");
                }
                else if (myGroupBy == 3)
                {
                    ReportText.Add("                Group By: Item Type");
                }
                else if (myGroupBy == 4)
                {
                    ReportText.Add("                Group By: Location");
                }
                else if (myGroupBy == 5)
                {
                    ReportText.Add("                Group By: Project No");
                }
                else if (myGroupBy == 6)
                {
                    ReportText.Add("                Group By: Departmnet No");
                }
                else if (myGroupBy == 7)
                {
                    ReportText.Add("                Group By: Date");
                }
                else if (myGroupBy == 8)
                {
                    ReportText.Add("                Group By: Month");
                }
                else if (myGroupBy == 9)
                {
                    ReportText.Add("                Group By: Year");
                }

                // Type.GetType("System.String") resolves to the same type as typeof(string), so
                // the ArrayList becomes a string[].
                return (String[]) ReportText.ToArray(Type.GetType("System.String"));
            }
        }
    }
}
