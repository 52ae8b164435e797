/*
 * Dialog for choosing a source and target unit of measure plus a delete flag. Both lookups bind to
 * the same DataTable, using UOM as value and display member and showing UOM and Rate columns; the
 * target starts at toUOM. OK requires both values and asks for confirmation when they are equal.
 * Callers read FromUOM, ToUOM and Delete after the dialog returns OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraEditors.Controls;

using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;

namespace CYDETOR.TelroNex.Stock.OldItem
{
    public partial class FormCopyUOM : DevExpress.XtraEditors.XtraForm
    {
        #region Properties
        public string FromUOM
        {
            // Like ToUOM, this throws if read while the lookup has no value; the OK handler
            // guarantees both are set.
            get { return this.luedtFrom.EditValue.ToString(); }
        }

        public string ToUOM
        {
            get { return this.luedtTo.EditValue.ToString(); }
        }

        public bool Delete
        {
            get { return this.chkedtDelete.Checked; }
        }
        #endregion
        DBSetting myDBSetting;

        /// <summary>
        /// aDataSource must contain UOM and Rate columns, since both lookups bind by those names.
        /// </summary>
        public FormCopyUOM(DataTable aDataSource, string toUOM, DBSetting dbSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();
            myDBSetting = dbSetting;

            // Each lookup gets the same setup: autocomplete search, an empty null text, and a
            // 120-pixel popup with two 60-pixel columns.
            this.luedtFrom.Properties.SearchMode = SearchMode.AutoComplete;
            this.luedtFrom.Properties.NullText = String.Empty;
            this.luedtFrom.Properties.DisplayMember = "UOM";
            this.luedtFrom.Properties.ValueMember = "UOM";
            this.luedtFrom.Properties.Columns.Clear();
            this.luedtFrom.Properties.Columns.Add(
                new LookUpColumnInfo("UOM", Localizer.GetString(OldItemStringId.UOM), 60));

            this.luedtFrom.Properties.Columns.Add(new LookUpColumnInfo("Rate", Localizer.GetString(OldItemStringId.Rate), 60));
            this.luedtFrom.Properties.PopupWidth = 120;
            this.luedtFrom.Properties.DataSource = aDataSource;



            this.luedtTo.Properties.SearchMode = SearchMode.AutoComplete;
            this.luedtTo.Properties.NullText = String.Empty;
            this.luedtTo.Properties.DisplayMember = "UOM";
            this.luedtTo.Properties.ValueMember = "UOM";
            this.luedtTo.Properties.Columns.Clear();
            this.luedtTo.Properties.Columns.Add(
                new LookUpColumnInfo("UOM", Localizer.GetString(OldItemStringId.UOM), 60));
            this.luedtTo.Properties.Columns.Add(new LookUpColumnInfo("Rate", Localizer.GetString(OldItemStringId.Rate), 60));
            this.luedtTo.Properties.PopupWidth = 120;
            this.luedtTo.Properties.DataSource = aDataSource;

            // Preselects the target, so the user usually only has to choose the source.
            this.luedtTo.EditValue = toUOM;

            // AddField is called before InitControls so the Rate mapping is in place when the
            // form's controls are set up.
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            formControlUtil.AddField("Rate", "Quantity");
            formControlUtil.InitControls(this);
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// OK is the only place DialogResult becomes OK; the Cancel button returns Cancel through
        /// its designer-set DialogResult.
        /// </summary>
        private void sbtnOk_Click(object sender, EventArgs e)
        {                        
            if (this.luedtFrom.EditValue == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_SelectFromUOM));
                this.luedtFrom.Focus();
                return;
            }

            if (this.luedtTo.EditValue == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_SelectToUOM));
                this.luedtTo.Focus();
                return;
            }

            // An empty source skips the same-unit check. Example: From "PCS" and To "PCS" asks for
            // confirmation; declining keeps the dialog open with focus on From, and accepting
            // closes it with OK.
            if (this.luedtFrom.EditValue.ToString() != "" && this.luedtFrom.EditValue.ToString() == this.luedtTo.EditValue.ToString())
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(OldItemStringId.ConfirmMessage_CopySameUOM)))
                {
                    this.luedtFrom.Focus();
                    return;
                }
                else
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            else
            {

                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private void FormCopyUOM_Load(object sender, EventArgs e)
        {
            this.Icon = Application.Icon;
        }
    }
}
