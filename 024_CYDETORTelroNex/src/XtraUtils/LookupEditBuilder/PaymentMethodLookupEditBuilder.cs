/*
 * Supplies a lookup of active payment methods with their bank account and that account's currency
 * from GLMast. SetDBSetting chooses the query for each database. It uses either the plain cached
 * list or, when the account-filter module is enabled, an uncached query limited by a filter built
 * from the account settings.
 */
using System;
using System.Data;
using System.Data.SqlClient;

using CYDETOR.TelroNex;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace CYDETOR.TelroNex.XtraUtils.LookupEditBuilder {
    public class PaymentMethodLookupEditBuilder : LookupEditBuilderEx {
        /// <summary>
        /// The list the constructor sets and SetDBSetting goes back to when the database has no
        /// account filter.
        /// </summary>
        private const string UnfilteredCmdString = "SELECT A.PaymentMethod, A.BankAccount, B.CurrencyCode FROM PaymentMethod A, GLMast B WHERE A.BankAccount=B.AccNo AND A.IsActive='T' ORDER BY PaymentMethod";

        public PaymentMethodLookupEditBuilder() {
            myUseCaching = true;
            myCacheFileName = "PaymentMethod.Data";
            myCmdString = UnfilteredCmdString;
        }

        public override void SetDBSetting(DBSetting dbSetting) {
            // Every field is reset to the unfiltered state first, so switching to a database
            // without the account filter drops any filter set for an earlier one.
            base.SetDBSetting(dbSetting);
            myCmdParamValues = null;
            myUseCaching = true;
            myCmdString = UnfilteredCmdString;
            if (ModuleControl.GetOrCreate(dbSetting).ModuleController.FilterByAccount.Enable) {
                // With the filter on, rows are not cached and the recorded change count is set to
                // -1.
                myUseCaching = false;
                myLastChangeCount = -1;
                String filterList = String.Empty;
                // The helper is given the GLMast alias B and the connector AND; its text goes
                // straight after IsActive='T', and its out list is bound as @FilterAccNoList.
                String filter = SQLHelper.BuildFilterByAccNoSQL(null, dbSetting, "B", false, "AND", out filterList);
                myCmdParamValues = new Object[1];
                myCmdParamValues[0] = new SqlParameter("@FilterAccNoList", filterList);
                myCmdString = String.Format("SELECT A.PaymentMethod, A.BankAccount, B.CurrencyCode FROM PaymentMethod A, GLMast B WHERE A.BankAccount=B.AccNo AND A.IsActive='T'{0} ORDER BY PaymentMethod", filter);
            }
        }

        protected override void SetupLookupEdit(RepositoryItemLookUpEdit lookupEdit) {
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "PaymentMethod";
            lookupEdit.ValueMember = "PaymentMethod";
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new LookUpColumnInfo("PaymentMethod", Localizer.GetString(GridColumnStringId.PaymentMethod), 200));
            lookupEdit.Columns.Add(new LookUpColumnInfo("BankAccount", Localizer.GetString(GridColumnStringId.BankAccount), 120));
            lookupEdit.Columns.Add(new LookUpColumnInfo("CurrencyCode", Localizer.GetString(GridColumnStringId.CurrencyCode), 70));
            // 390 is the sum of the three column widths.
            lookupEdit.PopupWidth = 390;
        }

        protected override int GetChangeCount() {
            return myChangeCount.GetPaymentMethodChangeCount();
        }
    }
}
