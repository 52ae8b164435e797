/*
 * Dialog for picking another BOM item to copy from. The lookup is built by
 * BOMItemLookupEditBuilder for the given database, and rows for the current item are deleted from
 * its table so it cannot pick itself. OK is accepted only once a value is chosen, after which
 * SubItemCode returns it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;

namespace CYDETOR.TelroNex.Stock.OldItem
{
    public partial class FormCopyBOM : DevExpress.XtraEditors.XtraForm
    {
        BOMItemLookupEditBuilder myBOMLookupEdit;

        public string SubItemCode
        {
            // Read this only after OK; EditValue is null before a choice, and calling ToString on
            // null throws.
            get { return this.luedtCopyFromOtherBOM.EditValue.ToString(); }
        }

        public FormCopyBOM(string itemcode,DBSetting aDBSetting)
        {
            InitializeComponent();
            this.AfterInitializeComponent();

            BindBOMLookupEdit(itemcode, aDBSetting);
          

        }

        private void BindBOMLookupEdit(string itemcode, DBSetting aDBSetting)
        {
            myBOMLookupEdit = BOMItemLookupEditBuilder.Create();
            myBOMLookupEdit.BuildLookupEdit(this.luedtCopyFromOtherBOM.Properties, aDBSetting);           

            // The code is passed through ToSingleQuoteString before being placed inside the quoted
            // filter. Select returns a snapshot array, so deleting while looping is fine, and
            // deleted rows drop out of the lookup's default view.
            DataRow[] r = myBOMLookupEdit.GetDataTable().Select("ItemCode = '" + StringHelper.ToSingleQuoteString(itemcode) + "'");
            for (int i = 0; i < r.Length; i++)
                r[i].Delete();
          
        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void sbtnOk_Click(object sender, EventArgs e)
        {
            if (this.luedtCopyFromOtherBOM.EditValue == null)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(OldItemStringId.ErrorMessage_SelectBOMItemCode));
                this.luedtCopyFromOtherBOM.Focus();
                return;
            }

            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void FormCopyBOM_Load(object sender, EventArgs e)
        {
            this.Icon = Application.Icon;
        }
    }
}
