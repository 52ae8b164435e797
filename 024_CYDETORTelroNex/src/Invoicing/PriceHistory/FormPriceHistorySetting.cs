/*
 * A settings dialog gathers which sales and purchase documents to include in price history, plus a
 * date filter. Each of the two checkboxes drives its own checked list. Toggling a checkbox enables
 * the list and ticks all of its items, or disables it and clears them all. Callers assign
 * DateFilter before showing the form, since the Load handler passes it to the date selector. They
 * may preload ticks through SetSoPoSetting and then read the boolean properties after the dialog
 * closes. The sales list gets a tenth item only when the POS check passes, and that same check
 * guards every use of index 9.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.TelroNex;
using LicenseControl = CYDETOR.TelroNex.LicenseControl;
using Authentication = CYDETOR.TelroNex.Authentication;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Invoicing.PriceHistory
{
    public partial class FormPriceHistorySetting : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Load reads this value, so it must be assigned before the form is shown; a value set
        /// after Load does not reach the date selector.
        /// </summary>
        public Filter DateFilter
        {
            get { return myDateFilter; }
            set { myDateFilter = value; }
        }

        /// <summary>
        /// Reads only the checkbox; the per-item properties below are read separately from the list
        /// and are not combined with it.
        /// </summary>
        public bool IsSO
        {
            get { return chkedtSalesPriceHistory.Checked; }
        }

        public bool IsPO
        {
            get { return chkedtPurchasePriceHistory.Checked; }
        }

        /// <summary>
        /// Each property from here reads one fixed index of the sales list; indices 0 to 8 are the
        /// nine items built in InitializeComponent, so reordering those items changes what every
        /// property returns.
        /// </summary>
        public bool QT
        {
            get { return chklstboxSO.GetItemChecked(0); }
        }

        public bool SO
        {
            get { return chklstboxSO.GetItemChecked(1); }
        }

        public bool DO
        {
            get { return chklstboxSO.GetItemChecked(2); }
        }

        public bool IV
        {
            get { return chklstboxSO.GetItemChecked(3); }
        }

        public bool CS
        {
            get { return chklstboxSO.GetItemChecked(4); }
        }

        public bool CN
        {
            get { return chklstboxSO.GetItemChecked(5); }
        }

        public bool DN
        {
            get { return chklstboxSO.GetItemChecked(6); }
        }

        public bool XS
        {
            get { return chklstboxSO.GetItemChecked(7); }
        }

        public bool DR
        {
            get { return chklstboxSO.GetItemChecked(8); }
        }

        /// <summary>
        /// Index 9 exists only when InitializePOS added it in the constructor; the POS check runs
        /// first, so GetItemChecked(9) is never reached when that item is absent.
        /// </summary>
        public bool OS
        {
            get { return POSHelper.IsPOSTableInstalledAndEnable(myDBSetting) && chklstboxSO.GetItemChecked(9); }
        }

        /// <summary>
        /// These read the purchase list, whose eight items (indices 0 to 7) come from
        /// InitializeComponent; they still return the stored ticks when the constructor hid the
        /// list.
        /// </summary>
        public bool RQ
        {
            get { return chklstboxPO.GetItemChecked(0); }
        }

        public bool PO
        {
            get { return chklstboxPO.GetItemChecked(1); }
        }

        public bool GR
        {
            get { return chklstboxPO.GetItemChecked(2); }
        }

        public bool PI
        {
            get { return chklstboxPO.GetItemChecked(3); }
        }

        public bool CP
        {
            get { return chklstboxPO.GetItemChecked(4); }
        }

        public bool PR
        {
            get { return chklstboxPO.GetItemChecked(5); }
        }

        public bool XP
        {
            get { return chklstboxPO.GetItemChecked(6); }
        }

        public bool GT
        {
            get { return chklstboxPO.GetItemChecked(7); }
        }

        /// <summary>
        /// Kept from the constructor for the POS checks and for initializing the date selector.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Holds whatever DateFilter was given; the form itself never creates one.
        /// </summary>
        private Filter myDateFilter;

        public FormPriceHistorySetting(CYDETOR.Data.DBSetting dbSetting)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = dbSetting;
            CYDETOR.XtraUtils.XtraEditors.SetValidSqlServerDateRange(this.Controls);
            this.Icon = CYDETOR.TelroNex.Application.Icon;

            // The POS item must be added here, before SetSoPoSetting, EnableSO or OS can touch
            // index 9.
            if (POSHelper.IsPOSTableInstalledAndEnable(dbSetting))
            {
                InitializePOS();
            }

            // The purchase section is shown when any of three conditions holds: ExpressEdition.Has
            // is true, POSStock is enabled while Purchase is not, or the user has the
            // SYS_BHV_VIEW_COST right. For example, POSStock on and Purchase off shows it even
            // without that right.
            bool hasCostVisible = LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.ExpressEdition.Has ||
                (LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.POSStock.Enable && !LicenseControl.ModuleControl.GetOrCreate(dbSetting).ModuleController.Purchase.Enable) ||
                Authentication.UserAuthentication.GetOrCreate(myDBSetting).AccessRight.IsAccessible("SYS_BHV_VIEW_COST");

            chkedtPurchasePriceHistory.Visible = hasCostVisible;
            chklstboxPO.Visible = hasCostVisible;
        }

        /// <summary>
        /// Loads a saved selection into the dialog. The checkboxes are set first, and EnableSO and
        /// EnablePO are called explicitly so the lists match even when a checkbox already held its
        /// value. Those calls tick or clear every item, so the item values are written afterwards
        /// to override that blanket state; moving the Enable calls below would wipe them.
        /// </summary>
        public void SetSoPoSetting(bool aIsSO, bool aIsPO, bool aQT, bool aSO, bool aDO, bool aIV, bool aCS,
                                    bool aCN, bool aDN, bool aXS, bool aDR, bool aOS, bool aRQ, bool aPO,
                                    bool aGR, bool aPI, bool aCP, bool aPR, bool aXP, bool aGT)
        {
            chkedtSalesPriceHistory.Checked = aIsSO;
            chkedtPurchasePriceHistory.Checked = aIsPO;
            EnableSO();
            EnablePO();
            chklstboxSO.SetItemChecked(0, aQT);
            chklstboxSO.SetItemChecked(1, aSO);
            chklstboxSO.SetItemChecked(2, aDO);
            chklstboxSO.SetItemChecked(3, aIV);
            chklstboxSO.SetItemChecked(4, aCS);
            chklstboxSO.SetItemChecked(5, aCN);
            chklstboxSO.SetItemChecked(6, aDN);
            chklstboxSO.SetItemChecked(7, aXS);
            chklstboxSO.SetItemChecked(8, aDR);
            // aOS is ignored when the POS item was not added, because index 9 would not exist.
            if (POSHelper.IsPOSTableInstalledAndEnable(myDBSetting))
            {
                chklstboxSO.SetItemChecked(9, aOS);
            }
            chklstboxPO.SetItemChecked(0, aRQ);
            chklstboxPO.SetItemChecked(1, aPO);
            chklstboxPO.SetItemChecked(2, aGR);
            chklstboxPO.SetItemChecked(3, aPI);
            chklstboxPO.SetItemChecked(4, aCP);
            chklstboxPO.SetItemChecked(5, aPR);
            chklstboxPO.SetItemChecked(6, aXP);
            chklstboxPO.SetItemChecked(7, aGT);
        }


        private void InitializeDateFilter()
        {
            ucDateSelector1.Initialize(myDBSetting, myDateFilter);
        }

        /// <summary>
        /// Appends the sales item at index 9; the constructor calls this once, and a second call
        /// would add another item at index 10.
        /// </summary>
        private void InitializePOS()
        {
            this.chklstboxSO.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem("Point Of Sales (POS)")});
        }

        /// <summary>
        /// Keeps the sales list in step with its checkbox. Unchecked disables the list and clears
        /// every item, while checked enables it and ticks every item, so any partial selection is
        /// lost on each toggle.
        /// </summary>
        private void EnableSO()
        {
            if (!chkedtSalesPriceHistory.Checked)
            {
                chklstboxSO.Enabled = false;
                chklstboxSO.SetItemChecked(0, false);
                chklstboxSO.SetItemChecked(1, false);
                chklstboxSO.SetItemChecked(2, false);
                chklstboxSO.SetItemChecked(3, false);
                chklstboxSO.SetItemChecked(4, false);
                chklstboxSO.SetItemChecked(5, false);
                chklstboxSO.SetItemChecked(6, false);
                chklstboxSO.SetItemChecked(7, false);
                chklstboxSO.SetItemChecked(8, false);
                // Touches the POS item only when it exists, matching the constructor.
                if (POSHelper.IsPOSTableInstalledAndEnable(myDBSetting))
                {
                    chklstboxSO.SetItemChecked(9, false);
                }
            }
            else
            {
                chklstboxSO.Enabled = true;
                chklstboxSO.SetItemChecked(0, true);
                chklstboxSO.SetItemChecked(1, true);
                chklstboxSO.SetItemChecked(2, true);
                chklstboxSO.SetItemChecked(3, true);
                chklstboxSO.SetItemChecked(4, true);
                chklstboxSO.SetItemChecked(5, true);
                chklstboxSO.SetItemChecked(6, true);
                chklstboxSO.SetItemChecked(7, true);
                chklstboxSO.SetItemChecked(8, true);
                if (POSHelper.IsPOSTableInstalledAndEnable(myDBSetting))
                {
                    chklstboxSO.SetItemChecked(9, true);
                }
            }
        }

        /// <summary>
        /// Applies the same rule as EnableSO to the purchase list, which has no optional item.
        /// </summary>
        private void EnablePO()
        {
            if (!chkedtPurchasePriceHistory.Checked)
            {
                chklstboxPO.Enabled = false;
                chklstboxPO.SetItemChecked(0, false);
                chklstboxPO.SetItemChecked(1, false);
                chklstboxPO.SetItemChecked(2, false);
                chklstboxPO.SetItemChecked(3, false);
                chklstboxPO.SetItemChecked(4, false);
                chklstboxPO.SetItemChecked(5, false);
                chklstboxPO.SetItemChecked(6, false);
                chklstboxPO.SetItemChecked(7, false);
            }
            else
            {
                chklstboxPO.Enabled = true;
                chklstboxPO.SetItemChecked(0, true);
                chklstboxPO.SetItemChecked(1, true);
                chklstboxPO.SetItemChecked(2, true);
                chklstboxPO.SetItemChecked(3, true);
                chklstboxPO.SetItemChecked(4, true);
                chklstboxPO.SetItemChecked(5, true);
                chklstboxPO.SetItemChecked(6, true);
                chklstboxPO.SetItemChecked(7, true);
            }            
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Sets up the date selector on Load rather than in the constructor, so a DateFilter
        /// assigned between construction and showing is picked up.
        /// </summary>
        private void FormDateRange_Load(object sender, EventArgs e)
        {
            InitializeDateFilter();
        }

        /// <summary>
        /// Runs on each change of the sales checkbox, whether from the user or from SetSoPoSetting,
        /// and resets the whole list through EnableSO.
        /// </summary>
        private void chkedtSO_CheckedChanged(object sender, EventArgs e)
        {
            EnableSO();
        }

        /// <summary>
        /// Resets the whole purchase list through EnablePO on each change of its checkbox.
        /// </summary>
        private void chkedtPO_CheckedChanged(object sender, EventArgs e)
        {
            EnablePO();
        }
    }
}
