using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.GeneralMaint.TaxType
{
    /// <summary>
    /// The tax code list the main menu opens (MainFormHelper.TaxTypeMaintenance): every code of
    /// TaxType with New, Edit and Delete through TaxTypeCommand and DialogTaxTypeMaintenance, under
    /// the GM_TAXTYPE_* access rights. The list reloads whenever a code is saved or deleted
    /// (TaxTypeCommand.DataSetUpdate). Written from its callers: its designer is not part of the
    /// project.
    /// </summary>
    [SingleInstanceThreadForm]
    public class FormTaxTypeMaintenance : XtraForm
    {
        private DBSetting myDBSetting;
        private TaxTypeCommand myCommand;
        private UserAuthentication myUserAuthentication;
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        private GridControl myGridControl;
        private GridView gridView1;
        private SimpleButton btnAdd, btnEdit, btnDelete;

        public FormTaxTypeMaintenance(DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myCommand = TaxTypeCommand.Create(dbSetting);
            Text = myCommand.DisplayName;
            Icon = CYDETOR.TelroNex.Application.Icon;

            gridView1 = new GridView();
            myGridControl = new GridControl();
            myGridControl.MainView = gridView1;
            gridView1.GridControl = myGridControl;
            gridView1.OptionsBehavior.Editable = false;
            AddColumn("TaxType", GeneralMaintStringId.TaxType);
            AddColumn("Description", GeneralMaintStringId.Description);
            AddColumn("TaxRate", GeneralMaintStringId.TaxPercentage);
            AddColumn("SupplyPurchase", GeneralMaintStringId.SupplyPurchase);
            AddColumn("TaxAccNo", GeneralMaintStringId.TaxAccountNo);
            AddColumn("IsActive", GeneralMaintStringId.IsActive);
            AddColumn("IsDefault", GeneralMaintStringId.IsDefault);
            myGridControl.Dock = DockStyle.Fill;
            // Double-click goes through the Edit button, so the same access right check and
            // enabled state apply as for a click.
            myGridControl.DoubleClick += delegate { if (btnEdit.Enabled) btnEdit.PerformClick(); };

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 36;
            btnAdd = AddButton(buttons, "New", 8, new EventHandler(btnAdd_Click));
            btnEdit = AddButton(buttons, "Edit", 92, new EventHandler(btnEdit_Click));
            btnDelete = AddButton(buttons, "Delete", 176, new EventHandler(btnDelete_Click));
            Controls.Add(myGridControl);
            Controls.Add(buttons);
            ClientSize = new Size(720, 420);
            KeyPreview = true;
            KeyDown += new KeyEventHandler(FormTaxTypeMaintenance_KeyDown);
            Load += new EventHandler(FormTaxTypeMaintenance_Load);
            FormClosed += new FormClosedEventHandler(FormTaxTypeMaintenance_FormClosed);
            // Keep this delegate in the field. FormClosed passes this same instance to Remove, and
            // Remove must get it, or the command keeps calling back into a closed form whenever a
            // tax code is saved or deleted.
            TaxTypeCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
        }

        private void AddColumn(string fieldName, GeneralMaintStringId caption)
        {
            GridColumn column = new GridColumn();
            column.FieldName = fieldName;
            column.Caption = Localizer.GetString(caption);
            column.Visible = true;
            gridView1.Columns.Add(column);
        }

        private static SimpleButton AddButton(Panel panel, string text, int left, EventHandler click)
        {
            SimpleButton button = new SimpleButton();
            button.Text = text;
            // Buttons are 76 wide, and the left edges 8, 92 and 176 step by 84, leaving an 8-pixel
            // gap between them.
            button.SetBounds(left, 6, 76, 24);
            button.Click += click;
            panel.Controls.Add(button);
            return button;
        }

        private void FormTaxTypeMaintenance_Load(object sender, EventArgs e)
        {
            try
            {
                // If the load fails, the error is shown and the form closes instead of staying
                // open with an empty list.
                myGridControl.DataSource = myCommand.LoadBrowseTable();
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                Close();
            }
        }

        /// <summary>A saved or deleted code anywhere reloads the list.</summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action)
        {
            // The dataset and action passed in are ignored. The whole browse table is read again,
            // so any change to any code shows up.
            myGridControl.DataSource = myCommand.LoadBrowseTable();
        }

        private void FormTaxTypeMaintenance_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys go through the buttons so that the access right checks in the click handlers
            // still run. KeyPreview lets the form see these keys before the grid does. Escape
            // closes the form in every case.
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled) btnAdd.PerformClick();
            else if (e.KeyCode == Keys.Delete && btnDelete.Enabled) btnDelete.PerformClick();
            else if (e.KeyCode == Keys.F2 && btnEdit.Enabled) btnEdit.PerformClick();
            else if (e.KeyCode == Keys.Escape) Close();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_TAXTYPE_NEW", this)) return;
            TaxTypeEntity entity;
            try
            {
                entity = myCommand.NewTaxType();
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            using (DialogTaxTypeMaintenance dialog = new DialogTaxTypeMaintenance(entity))
                dialog.ShowDialog(this);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_TAXTYPE_EDIT", this)) return;
            // The focused row is null when the list is empty or nothing is focused, and then
            // nothing happens.
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row == null) return;
            TaxTypeEntity entity;
            try
            {
                // The code is read again by its key instead of taking the grid row, so the dialog
                // edits what is stored now. Null means the code no longer exists.
                entity = myCommand.GetTaxType(row["TaxType"].ToString());
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }
            if (entity == null) return;
            using (DialogTaxTypeMaintenance dialog = new DialogTaxTypeMaintenance(entity))
                dialog.ShowDialog(this);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_TAXTYPE_DELETE", this)) return;
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row == null) return;
            string taxType = row["TaxType"].ToString();
            // Nothing is reloaded here. A successful delete refreshes the list through
            // DataSetUpdate.
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(CYDETORStringId.GenericDeleteConfirmMessage, myCommand.DisplayName, taxType))) return;
            try
            {
                myCommand.DeleteTaxType(taxType);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(ex.Message);
            }
        }

        private void FormTaxTypeMaintenance_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Checking for null and then clearing the field means the handler is removed only
            // once.
            if (myUpdateDataSetDelegate != null)
            {
                TaxTypeCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }
    }
}
