/*
 * Loads outstanding consignment balances into a two-table DataSet and describes the user's search
 * options for the report. ConsignmentFormHelper builds a debtor code list and passes it with the
 * criteria to Consignment.Inquire. Inquire sends the list to a server-specific subclass, which
 * fills a "Debtor" table and a "Consignment" table. When show-all is off, it then marks debtors
 * that have no consignment rows as deleted. Finally it links the two tables by AccNo.
 * ConsignmentFormCriteria holds the eleven debtor, item and location filters plus the sort choice,
 * and turns them into readable report text.
 */
using System;
using System.Collections.Generic;
using System.Text;
using CYDETOR.Data;
using System.Data.SqlClient;
using System.Data;
using CYDETOR.TelroNex;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Report;
using DevExpress.XtraPrinting;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.Invoicing.Sales.OutstandingConsignment {

    /// <summary>
    /// Base for server-specific consignment queries; Create picks the subclass from the server type
    /// and the subclass overrides the Query methods.
    /// </summary>
    public class Consignment {
		protected DBSetting myDBSetting;
		protected DataSet myDsConsignment;
		protected System.Collections.ArrayList myDebtorCode;
        /// <summary>
        /// Stored by Inquire so that the subclass queries can read the item, location, project and
        /// department filters from it.
        /// </summary>
        protected ConsignmentFormCriteria myCriteria;

		public const string DEBTORTABLENAME = "Debtor";
		public const string CONSIGNMENTTABLENAME = "Consignment";

		public DataSet DsConsignment {
			get {
				return myDsConsignment;
			}
		}

		/// <summary>
		/// Factory: the only server type accepted here is SQL, and every other value throws
		/// ArgumentException. The DB setting is assigned after construction because the subclass
		/// constructor takes no arguments.
		/// </summary>
		public static Consignment Create(DBSetting aDBSetting) {
			Consignment ssa;
			if (aDBSetting.ServerType == DBServerType.SQL) {
				ssa = new ConsignmentSQL();
			} else {
				throw new ArgumentException(string.Format("Server type: {0} not supported.", aDBSetting.ServerType));
			}

			ssa.myDBSetting = aDBSetting;
			return ssa;
		}

		/// <summary>
		/// An empty debtorList does not mean "all debtors": it takes the empty-schema path, so the
		/// result has both tables but no rows.
		/// </summary>
		public DataSet Inquire(List<string> debtorList, bool isShowAll, ConsignmentFormCriteria criteria) {
			myDsConsignment = new DataSet(CONSIGNMENTTABLENAME);
            // This must happen before the Query calls, because ConsignmentSQL builds its item and
            // location filters from myCriteria.
            myCriteria = criteria;

            if (debtorList.Count > 0) {
				myDebtorCode = new System.Collections.ArrayList();
				myDsConsignment = QueryGetDebtorConsignment(debtorList);
			} else {
				myDsConsignment = this.QueryZeroDebtorCodeProvided();
			}

			// With isShowAll false, debtors without any outstanding consignment line are pruned;
			// with true, every debtor in the list is kept.
			if (!isShowAll) {
				this.ParentChildConstrain();
			}

			// A DataRelation created this way also adds a unique constraint on Debtor.AccNo and a
			// foreign-key constraint on Consignment.AccNo. Both tables must therefore exist and
			// have an AccNo column, even when they are empty.
			DataColumn coulmn = myDsConsignment.Tables[DEBTORTABLENAME].Columns["AccNo"];
			DataColumn childColumn = myDsConsignment.Tables[CONSIGNMENTTABLENAME].Columns["AccNo"];
			myDsConsignment.Relations.Add("DebtorConsignmentRelation", coulmn, childColumn);

			return myDsConsignment;
		}

		/// <summary>
		/// For example, if debtor 300-A001 has no Consignment row, Select returns an empty array
		/// and the debtor row is deleted. Rows filled by an adapter are marked deleted rather than
		/// removed, so the foreach loop keeps running.
		/// </summary>
		private void ParentChildConstrain() {
			foreach(DataRow DebtorRow in myDsConsignment.Tables[DEBTORTABLENAME].Rows) {
				// The account number goes through StringHelper.ToSingleQuoteString before it is
				// placed inside the quoted DataTable.Select expression.
				if (myDsConsignment.Tables[CONSIGNMENTTABLENAME].Select("AccNo = '" + StringHelper.ToSingleQuoteString(DebtorRow["AccNo"].ToString()) + "'").Length == 0) {
					DebtorRow.Delete();
				}
			}
		}

		/// <summary>
		/// Overrides must return a DataSet that holds both DEBTORTABLENAME and CONSIGNMENTTABLENAME
		/// tables, each with an AccNo column. Inquire dereferences them without null checks.
		/// </summary>
		protected virtual DataSet QueryGetDebtorConsignment(List<string> debtorList) {
			return null;
		}

		protected virtual DataTable QueryGetDetailConsignment(System.Collections.ArrayList debtorCode) {
			return null;
		}

		protected virtual DataSet QueryZeroDebtorCodeProvided() {
			return null;
		}

	}


    /// <summary>
    /// Serializable because ConsignmentFormHelper saves and loads instances through PersistenceUtil
    /// user settings.
    /// </summary>
    [Serializable]
    public class ConsignmentFormCriteria : SearchFilter.ReportCriteria {
        private SearchFilter.Filter myDebtorFilter;
        private SearchFilter.Filter mySalesAgentFilter;
        private SearchFilter.Filter myAreaFilter;
        private SearchFilter.Filter myCurrencyFilter;
        private SearchFilter.Filter myDebtorTypeFilter;

        private SearchFilter.Filter myItemFilter;
        private SearchFilter.Filter myItemGroupFilter;
        private SearchFilter.Filter myItemTypeFilter;
        private SearchFilter.Filter myLocationFilter;
        private SearchFilter.Filter myProjectNoFilter;
        private SearchFilter.Filter myDepartmentNoFilter;

        private int mySortBy;


        public SearchFilter.Filter DebtorFilter {
            get {
                return this.myDebtorFilter;
            }
        }
        public SearchFilter.Filter SalesAgentFilter {
            get {
                return this.mySalesAgentFilter;
            }
        }
        public SearchFilter.Filter AreaFilter {
            get {
                return this.myAreaFilter;
            }
        }
        public SearchFilter.Filter CurrencyFilter {
            get {
                return this.myCurrencyFilter;
            }
        }
        public SearchFilter.Filter DebtorTypeFilter {
            get {
                return this.myDebtorTypeFilter;
            }
        }

        public SearchFilter.Filter ItemFilter {
            get {
                return this.myItemFilter;
            }
        }

        public SearchFilter.Filter ItemGroupFilter {
            get {
                return this.myItemGroupFilter;
            }
        }

        public SearchFilter.Filter ItemTypeFilter {
            get {
                return this.myItemTypeFilter;
            }
        }

        public SearchFilter.Filter LocationFilter {
            get {
                return this.myLocationFilter;
            }
        }

        public SearchFilter.Filter ProjectNoFilter {
            get {
                return this.myProjectNoFilter;
            }
        }

        public SearchFilter.Filter DepartmentNoFilter {
            get {
                return this.myDepartmentNoFilter;
            }
        }
        public int SortBy {
            get { return this.mySortBy; }
            set { this.mySortBy = value; }
        }

        public bool ShowCriteria {
            get { return this.myShowCriteria; }
            set { this.myShowCriteria = value; }
        }

        public ConsignmentFormCriteria() {
            // The first argument is a table alias. "C" filters run against vDebtor C in the
            // debtor-code query, "B" against vItem B and "A" against CSGNItemBalQty A in the
            // consignment query, so the aliases must stay in step with that SQL.
            this.myDebtorFilter = new SearchFilter.Filter("C", "DebtorCode", Localizer.GetString(CommonString.AccNo), SearchFilter.FilterControlType.Debtor);
            this.mySalesAgentFilter = new SearchFilter.Filter("C", "DebtorSalesAgent", Localizer.GetString(CommonString.SalesAgent), SearchFilter.FilterControlType.SalesAgent);
            this.myAreaFilter = new SearchFilter.Filter("C", "DebtorAreaCode", Localizer.GetString(CommonString.AreaCode), SearchFilter.FilterControlType.Area);
            this.myCurrencyFilter = new SearchFilter.Filter("C", "DebtorCurrencyCode", Localizer.GetString(CommonString.CurrencyCode), SearchFilter.FilterControlType.Currency);
            this.myDebtorTypeFilter = new SearchFilter.Filter("C", "DebtorType", Localizer.GetString(CommonString.DebtorType), SearchFilter.FilterControlType.DebtorType);
            this.myItemFilter = new SearchFilter.Filter("B", "ItemCode", Localizer.GetString(CommonString.ItemCode), SearchFilter.FilterControlType.Item);
            this.myItemGroupFilter = new SearchFilter.Filter("B", "ItemGroup", Localizer.GetString(CommonString.ItemGroup), SearchFilter.FilterControlType.ItemGroup);
            this.myItemTypeFilter = new SearchFilter.Filter("B", "ItemType", Localizer.GetString(CommonString.ItemType), SearchFilter.FilterControlType.ItemType);
            this.myLocationFilter = new SearchFilter.Filter("A", "Location", Localizer.GetString(CommonString.Location), SearchFilter.FilterControlType.Location);
            this.myProjectNoFilter = new SearchFilter.Filter("A", "ProjNo", Localizer.GetString(CommonString.ProjectNo), SearchFilter.FilterControlType.Project);
            this.myDepartmentNoFilter = new SearchFilter.Filter("A", "DeptNo", Localizer.GetString(CommonString.DepartmentNo), SearchFilter.FilterControlType.Department);
            // 0 means sort by debtor code; GetReportOptionsText treats any other value as debtor
            // name.
            this.mySortBy = 0;
            this.myShowCriteria = true;
        }

        /// <summary>
        /// Adds the readable text of every filter that has a value, in a fixed order after the base
        /// entries. Currency is listed after debtor type here, which differs from the order of the
        /// fields.
        /// </summary>
        protected override System.Collections.ArrayList GetFilterOptionsText() {
            System.Collections.ArrayList n = base.GetFilterOptionsText();

            string str = this.myDebtorFilter.BuildReadableText(false);
            if (str.Length > 0) {
                n.Add(str);
            }

            str = this.mySalesAgentFilter.BuildReadableText(false);
            if (str.Length > 0) {
                n.Add(str);
            }

            str = this.myAreaFilter.BuildReadableText(false);
            if (str.Length > 0) {
                n.Add(str);
            }

            str = this.myDebtorTypeFilter.BuildReadableText(false);
            if (str.Length > 0) {
                n.Add(str);
            }

            str = this.myCurrencyFilter.BuildReadableText(false);
            if (str.Length > 0) {
                n.Add(str);
            }

            str = this.myItemFilter.BuildReadableText(false);
            if (str.Length > 0) {
                n.Add(str);
            }

            str = this.myItemGroupFilter.BuildReadableText(false);
            if (str.Length > 0) {
                n.Add(str);
            }

            str = this.myItemTypeFilter.BuildReadableText(false);
            if (str.Length > 0) {
                n.Add(str);
            }

            str = this.myLocationFilter.BuildReadableText(false);
            if (str.Length > 0) {
                n.Add(str);
            }

            str = this.myProjectNoFilter.BuildReadableText(false);
            if (str.Length > 0) {
                n.Add(str);
            }

            str = this.myDepartmentNoFilter.BuildReadableText(false);
            if (str.Length > 0) {
                n.Add(str);
            }

            // This fires only if neither the base class nor any filter added text, so the list is
            // never empty.
            if (0 == n.Count) {
                n.Add(Localizer.GetString(SearchFilter.ReportCriteriaStringId.NoFilter));
            }

            return n;
        }

        /// <summary>
        /// The sort text is localized here, whereas ReportOptions in the helper writes fixed
        /// English strings.
        /// </summary>
        protected override System.Collections.ArrayList GetReportOptionsText() {
            System.Collections.ArrayList n = base.GetReportOptionsText();

            if (mySortBy == 0) {
                n.Add(base.GetSortByText(Localizer.GetString(CommonString.DebtorCode)));
            } else {
                n.Add(base.GetSortByText(Localizer.GetString(CommonString.DebtorName)));
            }

            return n;
        }


    }
}
