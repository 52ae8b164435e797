/*
 * Runs the form's load sequence: it prepares tax types, records starting column positions, applies
 * module settings, attaches the grid layout and change listeners, then initializes controls and
 * their states.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.Data;
using DevExpress.XtraBars;
using DevExpress.XtraReports.UI;
using DevExpress.Utils;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.LicenseControl;
using CYDETOR.Application;
using CYDETOR.TelroNex.RegistryID.MRU;
using CYDETOR.TelroNex.RegistryID.Misc;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Utils;

namespace CYDETOR.TelroNex.GL.JournalEntry {
    public partial class FormJournalEntry : XtraForm {
        /// <summary>
        /// The column indexes must be recorded before SetModuleFeature, which may hide the columns
        /// and restore from these fields. The grid layout is created only after the module pass.
        /// Both listeners pass this form as owner. SetControlState follows InitFormControls so
        /// states apply to initialized controls.
        /// </summary>
        private void FormJournalEntry_Load(object sender, EventArgs e) {
            InitTaxType();
            myColToAccountRateVisibleIndex = colToAccountRate.VisibleIndex;
            myColProjNoVisibleIndex = colProjNo.VisibleIndex;
            myColDeptNoVisibleIndex = colDeptNo.VisibleIndex;
            SetModuleFeature();
            myGridLayout = new CustomizeGridLayout (myDBSetting, base.Name, gridViewJournalEntryDetail);
            ModuleControl.GetOrCreate(myDBSetting).ModuleController.AddListener (InvokeModuleFeature, this);
            myUserAuthentication.AccessRight.AddListener (InvokeAccessRightChanged, this);
            InitFormControls();
            SetControlState();
            SetCurrencyRateReadControl();
        }


    }
}
