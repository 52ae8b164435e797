using System.Collections.Generic;
using System.Windows.Forms;
using CYDETOR.TelroNex.CustomizedField;
using CYDETOR.TelroNex.Invoicing;

namespace CYDETOR.TelroNex.Stock.StockUpdateCost
{
    /// <summary>
    /// The stock update cost document's form setting panel. Only its designer half is in the
    /// project; this half declares, plainly, the controls and members that half sets (its base, a
    /// form-setting panel with a format selector, script parameters, image and size controls,
    /// exists nowhere in the tree).
    /// </summary>
    public partial class StockUpdateCostFormSetting : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>A selector of form settings: the active one and all customized print fields.</summary>
        public class FormSettingSelector : Control
        {
            public FormSettingScriptParameter ActiveFormSetting { get; set; }
            public List<CustomizedPrintField> AllFormSetting { get; set; }
        }

        /// <summary>Names the form whose field labels are shown.</summary>
        public class FieldLabelController
        {
            public string FormName { get; set; }
        }

        /// <summary>The document's image, shown full size from FullViewImagePath.</summary>
        public class FormImageControl : Control
        {
            public string FullViewImagePath { get; set; }
        }

        protected FieldLabelController fieldLabelController1 = new FieldLabelController();
        protected DevExpress.XtraEditors.PanelControl formBackPanel = new DevExpress.XtraEditors.PanelControl();
        protected FormSettingSelector docFormatSelector = new FormSettingSelector();
        protected FormSettingSelector scriptParameter = new FormSettingSelector();
        protected Control formIDUserControl = new Control();
        protected FormImageControl formImageControl = new FormImageControl();
        protected Control widthControl = new Control();
        protected Control heightControl = new Control();
        protected DevExpress.XtraEditors.SimpleButton btnExportDesignSample = new DevExpress.XtraEditors.SimpleButton();
        protected DevExpress.XtraEditors.SimpleButton btnResetFormSetting = new DevExpress.XtraEditors.SimpleButton();

        private readonly DevExpress.Utils.AppearanceObject myAppearanceCustom1 = new DevExpress.Utils.AppearanceObject();
        private readonly DevExpress.Utils.AppearanceObject myAppearanceCustom2 = new DevExpress.Utils.AppearanceObject();
        private readonly DevExpress.Utils.AppearanceObject myAppearanceCustom3 = new DevExpress.Utils.AppearanceObject();
        private readonly DevExpress.Utils.AppearanceObject myAppearanceCustom4 = new DevExpress.Utils.AppearanceObject();
        private readonly DevExpress.Utils.AppearanceObject myAppearanceCustom5 = new DevExpress.Utils.AppearanceObject();
        private string myStatus = "";

        public StockUpdateCostFormSetting()
        {
            formBackPanel.Dock = DockStyle.Top;
            formBackPanel.Controls.AddRange(new Control[] { docFormatSelector, scriptParameter, formIDUserControl,
                formImageControl, widthControl, heightControl, btnExportDesignSample, btnResetFormSetting });
            btnExportDesignSample.Text = "Export Design Sample";
            btnResetFormSetting.Text = "Reset Form Setting";
            Controls.Add(formBackPanel);
            InitializeComponent();
        }

        public DevExpress.Utils.AppearanceObject AppearanceCustom1 { get { return myAppearanceCustom1; } }
        public DevExpress.Utils.AppearanceObject AppearanceCustom2 { get { return myAppearanceCustom2; } }
        public DevExpress.Utils.AppearanceObject AppearanceCustom3 { get { return myAppearanceCustom3; } }
        public DevExpress.Utils.AppearanceObject AppearanceCustom4 { get { return myAppearanceCustom4; } }
        public DevExpress.Utils.AppearanceObject AppearanceCustom5 { get { return myAppearanceCustom5; } }

        /// <summary>The status text the panel shows (empty: none).</summary>
        public string Status { get { return myStatus; } }

        public void SetStatus(string status)
        {
            myStatus = status ?? "";
        }
    }
}
