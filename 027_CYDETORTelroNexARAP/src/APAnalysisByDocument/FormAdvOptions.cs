/*
 * Lets the user review and change the filter and display options held in the helper's Criteria.
 * The constructor binds the four selector controls to the Criteria filter objects and subscribes
 * SetModuleFeature to the module controller, so the currency controls and group sizes follow the
 * multi-currency setting, both at once and on later changes. On Load, InitializeSettings copies
 * the Criteria values into the controls. The four bool properties read the checkbox states live.
 * Dispose unsubscribes from the controller.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

using CYDETOR.Utils;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;
using System.Drawing.Imaging;

namespace CYDETOR.TelroNex.ARAP.APAnalysisByDocument
{
    [CYDETOR.Application.SingleInstanceThreadForm()]
    public partial class FormAdvOptions : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Kept so Dispose can look up the same ModuleControl through GetOrCreate and remove the
        /// listener from it.
        /// </summary>
        DBSetting myDBSetting = null;

        APAnalysisByDocumentFormHelper myAPAnalysisByDocumentHelper;

        public bool IncludeZeroBalance
        {
            get { return this.chkedtZeroBalance.Checked; }
        }

        public bool ShowGroupCompany
        {
            get { return this.chkedtShowGroupCompany.Checked; }
        }

        public bool ShowSubCompany
        {
            get { return this.chkedtShowSubCompany.Checked; }
        }

        public bool ShowInLocalCurrency
        {
            get { return this.chkedtShowLocalCurrency.Checked; }
        }

        /// <summary>
        /// Holds the exact delegate instance passed to AddListener, so RemoveListener in Dispose
        /// can be given that same listener.
        /// </summary>
        private CYDETOR.TelroNex.Controller.ModuleControllerListenerDelegate myModuleDelegate;
        private CYDETOR.TelroNex.LicenseControl.ModuleControl myModuleControl;

        public FormAdvOptions(DBSetting dbSetting, APAnalysisByDocumentFormHelper myFormHelper)
        {
            this.InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.myDBSetting = dbSetting;
            this.myModuleControl = CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting);
            this.myAPAnalysisByDocumentHelper = myFormHelper;
            // Initialize gets the Criteria filter objects. The values shown are applied later by
            // ApplyFilter during Load.
            this.ucPurchaseAgentSelector1.Initialize(myDBSetting, myFormHelper.Criteria.PurchaseAgentFilter);
            this.ucAreaSelector1.Initialize(myDBSetting, myFormHelper.Criteria.AreaFilter);
            this.ucCreditorTypeSelector1.Initialize(myDBSetting, myFormHelper.Criteria.CreditorTypeFilter);
            this.ucCurrencySelector1.Initialize(myDBSetting, myFormHelper.Criteria.CurrencyFilter);

            //Setting Feature Enable/Diable by Module Controller
            this.SetModuleFeature(this.myModuleControl.ModuleController);
            // Registered after the direct call above, so the layout is already right before any
            // later notification arrives.
            this.myModuleDelegate = this.SetModuleFeature;
            this.myModuleControl.ModuleController.AddListener(this.myModuleDelegate);
        }

        /// <summary>
        /// Runs from the Load handler, after the constructor has bound the selectors, and pushes
        /// the current Criteria into every control.
        /// </summary>
        private void InitializeSettings(APAnalysisByDocumentFormHelper myFormHelper)
        {
            this.ucPurchaseAgentSelector1.ApplyFilter(myFormHelper.Criteria.PurchaseAgentFilter);
            this.ucAreaSelector1.ApplyFilter(myFormHelper.Criteria.AreaFilter);
            this.ucCreditorTypeSelector1.ApplyFilter(myFormHelper.Criteria.CreditorTypeFilter);
            this.ucCurrencySelector1.ApplyFilter(myFormHelper.Criteria.CurrencyFilter);

            this.chkedtZeroBalance.Checked = myFormHelper.Criteria.IncludeZeroBalance;
            this.chkedtShowGroupCompany.Checked = myFormHelper.Criteria.ShowGroupCompany;
            this.chkedtShowSubCompany.Checked = myFormHelper.Criteria.ShowSubCompany;
            this.chkedtShowLocalCurrency.Checked = myFormHelper.Criteria.ShowInLocalCurrency;

            if (this.myModuleControl.ModuleController.MultiCurrency.Enable)
                this.chkedtShowLocalCurrency.Visible = true;
            else
                this.chkedtShowLocalCurrency.Visible = false;

            // With multi-currency off, the currency selector is hidden, so the filter is reset to
            // ALL. A narrowed currency filter could otherwise stay in Criteria with no visible way
            // to change it.
            if (!this.myModuleControl.ModuleController.MultiCurrency.Enable)
                myFormHelper.Criteria.CurrencyFilter.Type = FilterType.ALL;
        }

        /// <summary>
        /// Called once from the constructor and again by the controller whenever it notifies
        /// listeners. It shows or hides the currency row and the local-currency panel, then resizes
        /// both groups: 102 units high without the currency row and 126 with it.
        /// </summary>
        private void SetModuleFeature(CYDETOR.TelroNex.Controller.ModuleController controller)
        {
            if (!controller.MultiCurrency.Enable)
            {
                this.pnOtherBottom.Visible = false;

                this.lblCurrency.Visible = false;
                this.ucCurrencySelector1.Visible = false;

                SetFilterGroup(102);
                SetOtherGroup(102);
            }
            else
            {
                this.pnOtherBottom.Visible = true;

                this.lblCurrency.Visible = true;
                this.ucCurrencySelector1.Visible = true;

                SetFilterGroup(126);
                SetOtherGroup(126);
            }
        }


        private void FormAdvOptions_Load(object sender, System.EventArgs e)
        {
            this.Icon = Application.Icon;

            InitializeSettings(myAPAnalysisByDocumentHelper);
        }

       
        /// <summary>
        /// Scales a design-time value given at 96 DPI by AutoScaleDimensions. For example, with a
        /// width of 120, CalcNewX(472) gives round(120*472/96) = 590. With a width of 96, the value
        /// stays unchanged.
        /// </summary>
        private int CalcNewX(int x)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Width * x / 96f)));
        }

        private int CalcNewY(int y)
        {
            return CYDETOR.Data.Convert.ToInt32(Math.Round((double)(this.AutoScaleDimensions.Height * y / 96f)));
        }

        private void SetFilterGroup(int height)
        {
            this.gbFilter.Size = new Size(CalcNewX(472), CalcNewY(height));
        }


        private void SetOtherGroup(int height)
        {
            this.gbOther.Size = new Size(CalcNewX(266), CalcNewY(height));
        }

        /// <summary>
        /// The listener is removed first, so the controller does not call SetModuleFeature on a
        /// form that has been disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            CYDETOR.TelroNex.LicenseControl.ModuleControl.GetOrCreate(this.myDBSetting).ModuleController.RemoveListener(this.myModuleDelegate);
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
