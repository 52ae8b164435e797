/*
 * Lists tax document number ranges in a read-only grid and lets the user add, edit or delete them.
 * The constructor builds the command object and authentication for one DBSetting, and the Load
 * handler fills the grid from the command's data table. Add, edit and delete each read the grid's
 * focused row and call the command. Add and edit then open DialogTaxDocumentMaintenance modally.
 * Keyboard shortcuts and a grid double-click go through the buttons' PerformClick, so they respect
 * each button's Enabled state.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.Data;
using CYDETOR.Application;
using System.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.TaxDocument
{
    [SingleInstanceThreadForm]
	public partial class FormTaxDocumentMaint : DevExpress.XtraEditors.XtraForm
	{
		/// <summary>
		/// Data access for tax document numbers, created once from the constructor's DBSetting and
		/// used by every handler.
		/// </summary>
		private TaxDocumentCommand myTaxDocumentCommand;
        private DBSetting myDBSetting;
        /// <summary>
        /// Obtained through GetOrCreate for the same DBSetting; of the handlers here, only Add
        /// checks its access rights.
        /// </summary>
        protected UserAuthentication myUserAuthentication;

		public FormTaxDocumentMaint(DBSetting dbSetting)
		{
			// Controls must exist before FormUtils adjusts the form and before InitFormControls
			// configures it.
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myTaxDocumentCommand = TaxDocumentCommand.Create(dbSetting);
            this.InitFormControls();
		}

        private void InitFormControls()
        {
            FormControlUtil formControlUtil = new FormControlUtil(myDBSetting);
            // FromDate and ToDate are registered as Date fields before InitControls is run against
            // this form.
            formControlUtil.AddField("FromDate", "Date");
            formControlUtil.AddField("ToDate", "Date");
            formControlUtil.InitControls(this);
        }

		private void FormTaxDocumentMaint_Load(object sender, EventArgs e)
		{
            try
            {
                myGridControl.DataSource = myTaxDocumentCommand.LoadDataTableTaxDocNo();
            }
            catch (AppException ex)
            {
                // On a load failure the form closes and returns early, so CustomizeGridLayout is
                // never attached to the grid.
                AppMessage.ShowErrorMessage(ex.Message);
                this.Close();
                return;
            }
            new CustomizeGridLayout(myDBSetting, this.Name, gridView1);
		}

        private void FormTaxDocumentMaint_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is set in the designer, so these keys reach the form even when the grid
            // has focus; a shortcut does nothing while its button is disabled.
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled)
            { btnAdd.PerformClick(); return; }
            if (e.KeyCode == Keys.Delete && btnDelete.Enabled)
            { btnDelete.PerformClick(); return; }
            if (e.KeyCode == Keys.F2 && btnEdit.Enabled)
            { btnEdit.PerformClick(); return; }
            if (e.KeyCode == Keys.Escape)
            { this.Close(); return; }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_TAXDOCUMENT_NEW", this))
                return;
            DataRow dataRowGrid = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            // With no focused row the format stays empty; otherwise the focused row's Format is
            // passed to NewTaxDocument, so a new range can start from the selected range's format.
            string format = "";
            if (dataRowGrid != null) format = dataRowGrid["Format"].ToString();    
            TaxDocumentEntity taxDocumentEntity;
            try
            {
                taxDocumentEntity = myTaxDocumentCommand.NewTaxDocument(format);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            // The dialog is modal and is disposed by the using block as soon as it closes.
            using (DialogTaxDocumentMaintenance dialog = new DialogTaxDocumentMaintenance(taxDocumentEntity))
            { dialog.ShowDialog(); }
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            DataRow dataRowGrid = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (dataRowGrid != null)
            {
                TaxDocumentEntity taxDocumentEntity;
                try
                {
                    // The key is passed as a string here, while delete reads the same column as an
                    // int.
                    taxDocumentEntity = myTaxDocumentCommand.GetTaxDocument(dataRowGrid["TaxDocNoKey"].ToString());
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }                
                using (DialogTaxDocumentMaintenance dialog = new DialogTaxDocumentMaintenance(taxDocumentEntity))
                { dialog.ShowDialog(); }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DataRow dataRowGrid = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (dataRowGrid != null)
            {
                // The user confirms first and only then is the row checked; a range with any used
                // or voided number, for example UseCount 3 and VoidCount 0, is refused and kept.
                if (!AppMessage.ShowConfirmMessage(this, Localizer.GetString(GeneralMaintStringId.ConfirmMsg_DeleteTaxDocumentNo)))
                    return;
                // The casts require both columns to hold int values; any other type throws here.
                if ((int)dataRowGrid["UseCount"] != 0 || (int)dataRowGrid["VoidCount"] != 0)
                {
                    AppMessage.ShowInformationMessage(this, Localizer.GetString(GeneralMaintStringId.ErrorMsg_TaxDocumentNoUsedOrVoid));
                    return;
                }
                try
                {
                    myTaxDocumentCommand.DeleteTaxDocument((int)dataRowGrid["TaxDocNoKey"]);
                }
                catch (AppException ex)
                {
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        private void myGridControl_DoubleClick(object sender, EventArgs e)
        {
            // Going through the Edit button means a disabled button also blocks editing by
            // double-click.
            if (btnEdit.Enabled)
                btnEdit.PerformClick();
        }
	}
}
