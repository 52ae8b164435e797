/*
 * Shows the auto-price options as a panel for a host dialog to embed. Two grids are bound to the
 * sales and purchase auto-price tables of an AutoPrice object, and one checkbox and two combo
 * boxes are backed by registry values. LoadData fills the controls once per instance. Edits and
 * row moves set a shared modified flag, and SaveData writes the grids and registry values back
 * only when that flag is set.
 */
#region Imports

using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraPrinting;

using DBRegistry = CYDETOR.Data.DBRegistry;
using DBSetting = CYDETOR.Data.DBSetting;
using BaseRegistryID = CYDETOR.Data.BaseRegistryID;
using FormUtils = System.Windows.Forms.FormUtils;

using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.RegistryID.AutoPriceID;
using CYDETOR.Localization;
#endregion

namespace CYDETOR.TelroNex.Option {
    public partial class FormOptionAutoPrice : XtraForm
    {
        private DBSetting myDBSetting;
        /// <summary>
        /// Set by the Modified handler and by the four up/down buttons; SaveData writes nothing
        /// while it is false.
        /// </summary>
        private bool myModified = false;
        /// <summary>
        /// Makes LoadData run only once per instance, so a later call keeps unsaved edits instead
        /// of reloading over them.
        /// </summary>
        private bool myLoaded = false;

        private AutoPrice myAutoPrice = null;

        public FormOptionAutoPrice(DBSetting dbSetting)
        {
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myAutoPrice = AutoPrice.Create(dbSetting);

            // Replaces the designer's items with the localized enum names; the selected index is
            // the value stored in the registry, so the list order fixes which number each choice
            // saves as.
            cbEdtUpdateItemPriceOption.Properties.Items.Clear();
            cbEdtUpdateItemPriceOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(Invoicing.UpdateItemPriceOption)));

            cbEdtUpdateItemPriceConfirmationOption.Properties.Items.Clear();
            cbEdtUpdateItemPriceConfirmationOption.Properties.Items.AddRange(Localizer.GetEnumStrings(typeof(Invoicing.UpdateItemPriceConfirmationOption)));
        }

        public bool IsValid
        {
            get
            {
                return true;
            }
        }

        public bool IsModified
        {
            get { return myModified; }
        }

        public void LoadData()
        {
            if (!myLoaded)
            {
                // Loads the tables before they are bound, so the grids show freshly loaded rows.
                LoadAutoPrice();

                gcSalesAutoPrice.DataSource = myAutoPrice.SalesAutoPriceTable;
                gcPurchaseAutoPrice.DataSource = myAutoPrice.PurchaseAutoPriceTable;

                myLoaded = true;
                // Cleared here because setting Checked and SelectedIndex in LoadAutoPrice raises
                // the change events wired to Modified, which would otherwise mark untouched data
                // as changed.
                myModified = false;
            }
        }

        public void SaveData()
        {
            if (myModified)
            {
                SaveAutoPrice();
            }
        }

        public Panel OptionPanel
        {
            get
            {
                return pnlAutoPrice;
            }
        }

        private void LoadAutoPrice()
        {
            myAutoPrice.LoadAutoPrice();

            var regChk = DBRegistry.Create(myDBSetting);
            ckEdtAutoConvertPriceBasedOnCurrencyRate.Checked = regChk.GetBoolean(new AutoConvertPriceBasedOnCurrencyRate());
            cbEdtUpdateItemPriceOption.SelectedIndex = regChk.GetInt32(new UpdateItemPriceOption());
            cbEdtUpdateItemPriceConfirmationOption.SelectedIndex = regChk.GetInt32(new UpdateItemPriceConfirmationOption());
        }

        private void SaveAutoPrice()
        {
            // Runs on both views before the AutoPrice tables are saved, so whatever this step
            // pushes from the grids reaches the tables first.
            GridViewUtils.UpdateData(gvSalesAutoPrice);
            GridViewUtils.UpdateData(gvPurchaseAutoPrice);

            myAutoPrice.SaveAutoPrice();

            var regChk = DBRegistry.Create(myDBSetting);
            regChk.SetValue(new AutoConvertPriceBasedOnCurrencyRate() { NewValue = ckEdtAutoConvertPriceBasedOnCurrencyRate.Checked });
            // Stores SelectedIndex as it stands; with no item selected this is -1.
            regChk.SetValue(new UpdateItemPriceOption() { NewValue = cbEdtUpdateItemPriceOption.SelectedIndex });
            regChk.SetValue(new UpdateItemPriceConfirmationOption() { NewValue = cbEdtUpdateItemPriceConfirmationOption.SelectedIndex });

        }

        private void sbtnUp_Click(object sender, EventArgs e)
        {
            // Flags the change here because moving a row raises none of the editor events wired to
            // Modified.
            GridViewUtils.MoveUp(gvSalesAutoPrice);
            myModified = true;

        }

        private void sbtnDown_Click(object sender, EventArgs e)
        {
            GridViewUtils.MoveDown(gvSalesAutoPrice);
            myModified = true;
        }

        /// <summary>
        /// The purchase-grid counterpart of the sales up/down handlers above.
        /// </summary>
        private void sbtnUp2_Click(object sender, EventArgs e)
        {
            GridViewUtils.MoveUp(gvPurchaseAutoPrice);
            myModified = true;
        }

        private void sbtnDown2_Click(object sender, EventArgs e)
        {
            GridViewUtils.MoveDown(gvPurchaseAutoPrice);
            myModified = true;
        }
        /// <summary>
        /// Shared by both combo boxes, the checkbox and the check editors of both grids' Enable
        /// columns.
        /// </summary>
        private void Modified(object sender, EventArgs e)
        {
            myModified = true;
        }

    }
}
