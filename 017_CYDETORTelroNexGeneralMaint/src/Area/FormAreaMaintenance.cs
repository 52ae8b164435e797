/*
 * A window lists areas in a read-only DevExpress grid and sends add, edit, delete and print
 * requests to an area command object and to dialogs. The buttons never change the grid themselves.
 * Instead, the constructor registers UpdateDataSet with AreaCommand.DataSetUpdate for this
 * database setting, and changed or removed rows that arrive there are merged into the grid's table
 * by AreaCode. Load must set that table's primary key for the merge to find rows, and FormClosed
 * unregisters the callback. Keyboard shortcuts and grid double-click go through the buttons, so
 * they hit the same access-right checks.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Controller;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.UDF;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.GeneralMaint.Area {
    [SingleInstanceThreadForm]
    public class FormAreaMaintenance : DevExpress.XtraEditors.XtraForm {
        private DBSetting myDBSetting;
        private AreaCommand myAreaMaint;
        private AsyncDataSetUpdateDelegate myUpdateDataSetDelegate;
        protected UserAuthentication myUserAuthentication;
        private System.ComponentModel.IContainer components;
        private TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.PanelControl panel1;
        private DevExpress.XtraEditors.SimpleButton btnAdd;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnPrint;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDescription;
        private DevExpress.XtraGrid.GridControl myGridControl;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        public FormAreaMaintenance(DBSetting dbSetting) {
            this.InitializeComponent();
            this.AfterInitializeComponent();

            this.myDBSetting = dbSetting;
            myUserAuthentication = UserAuthentication.GetOrCreate(dbSetting);
            myAreaMaint = AreaCommand.Create(dbSetting);
            // The delegate is kept in a field so FormClosed can pass the very same instance to
            // Remove.
            AreaCommand.DataSetUpdate.Add(myDBSetting, myUpdateDataSetDelegate = new AsyncDataSetUpdateDelegate(UpdateDataSet));
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Area_Maintenance.htm");

            Activity.Log(myDBSetting, "", 0, 0, Localizer.GetString(GeneralMaintStringId.OpenedAreaMaintenanceWindow, myUserAuthentication.LoginUserID), "");
        }

        /// <summary>
        /// Merges the first row of the first changed table into the grid table. An added row is
        /// looked up by its current AreaCode, and any other row by its original AreaCode, so a row
        /// whose code was changed is still found under its old key. The method returns when the
        /// table has no primary key, because Rows.Find needs one.
        /// </summary>
        private void UpdateDataSet(DataSet ds, AsyncDataSetUpdateAction action) {
            DataTable dt = (DataTable) myGridControl.DataSource;
            if (dt.PrimaryKey.Length == 0) {return;}

            DataTable dtChanged = ds.Tables[0];
            string areaCode = dtChanged.Rows[0].RowState == DataRowState.Added ? dtChanged.Rows[0]["AreaCode"].ToString() : dtChanged.Rows[0]["AreaCode", DataRowVersion.Original].ToString();
            DataRow row = dt.Rows.Find(areaCode);

            if (action == AsyncDataSetUpdateAction.Update) {
                // On Update, an unknown code gets a new detached row that is filled first and
                // added after EndEdit, while a known row is overwritten in place. Columns are
                // matched by name, so grid columns missing from the changed table keep their
                // values.
                if (row == null) {row = dt.NewRow();}

                foreach (DataColumn column in row.Table.Columns) {
                    int index = dtChanged.Columns.IndexOf(column.ColumnName);
                    if (index >= 0) {row[column] = dtChanged.Rows[0][index];}
                }
                row.EndEdit();
                if (row.RowState == DataRowState.Detached) {dt.Rows.Add(row);}

                //Select the row to focus
                for (int i = 0; i < gridView1.RowCount; i++) {
                    // Row handles follow the view's sort and filter rather than table order, so
                    // the view is scanned for the merged code to focus it. GetDataRow may return
                    // null, so each result is checked.
                    DataRow r = gridView1.GetDataRow(i);
                    if (r != null) {
                        if (r["AreaCode"].ToString() == areaCode) {
                            gridView1.FocusedRowHandle = i;
                            break;
                        }
                    }
                }

            } else {
                // Any action other than Update deletes the row, and AcceptChanges removes it from
                // the table for good. A code that is not in the grid is ignored.
                if (row != null) {row.Delete();}
                dt.AcceptChanges();
            }
        }

        private void FormAreaMaintenance_Load(object sender, EventArgs e) {
            try {
                // If loading throws DataAccessException, the form shows the message and closes
                // before UDF setup and layout restore. The AreaCode key set here is what
                // UpdateDataSet's Find relies on.
                myGridControl.DataSource = myAreaMaint.LoadDataTableArea();
                DataTable browseTable = (DataTable)myGridControl.DataSource;
                browseTable.PrimaryKey = new DataColumn[] { browseTable.Columns["AreaCode"] };
            } catch (DataAccessException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
                this.Close();
                return;
            }
            
            //Apply UDF   
            new UDFUtil(myDBSetting).SetupGrid(gridView1, "Area", false);

            //Load last grid layout            
            new TelroNex.XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, gridView1);
        }

        private void FormAreaMaintenance_KeyDown(object sender, KeyEventArgs e) {
            // These shortcuts reach the form only because KeyPreview is set in
            // InitializeComponent. Insert, Delete and F2 act only while their button is enabled.
            if (e.KeyCode == Keys.Insert && btnAdd.Enabled) {
                btnAdd.PerformClick();
            } else if (e.KeyCode == Keys.Delete && btnDelete.Enabled) {
                btnDelete.PerformClick();
            } else if (e.KeyCode == Keys.F2 && btnEdit.Enabled) {
                btnEdit.PerformClick();
            } else if (e.KeyCode == Keys.Escape) {
                this.Close();
            }
        }

        private void FormAreaMaintenance_FormClosed(object sender, FormClosedEventArgs e) {
            if (myUpdateDataSetDelegate != null) {
                AreaCommand.DataSetUpdate.Remove(myDBSetting, myUpdateDataSetDelegate);
                myUpdateDataSetDelegate = null;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e) {
            // This handler only opens the dialog on a new entity. The grid changes solely through
            // UpdateDataSet.
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_AREA_NEW", true)) { return; }

            AreaEntity areaEntity;
            try {
                areaEntity = this.myAreaMaint.NewArea();
            } catch (AppException ex) {
                AppMessage.ShowErrorMessage(ex.Message);
                return;
            }

            using (DialogAreaMaintenance dialogMaint = new DialogAreaMaintenance(areaEntity)) {
                dialogMaint.ShowDialog();
            }
        }

        private void btnEdit_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_AREA_EDIT", true)) { return; }

            //Check current row exists
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            // Nothing happens when no data row is focused. The entity is fetched again by code
            // instead of being built from the grid row.
            if (row != null) {
                //  Get AreaEntity
                AreaEntity areaEntity;
                try {
                    areaEntity = this.myAreaMaint.GetArea(row["AreaCode"].ToString());
                } catch (AppException ex) {
                    AppMessage.ShowErrorMessage(ex.Message);
                    return;
                }

                using (DialogAreaMaintenance dialogMaint = new DialogAreaMaintenance(areaEntity)) {
                    dialogMaint.ShowDialog();
                }
            }
        }

        private void btnDelete_Click(object sender, EventArgs e) {
            if (!myUserAuthentication.AccessRight.IsAccessible("GM_AREA_DELETE", true)) { return; }

            //Check current row exits
            DataRow row = gridView1.GetDataRow(gridView1.FocusedRowHandle);
            if (row != null) {
                string areaCode = row["AreaCode"].ToString();
                // Deletion needs confirmation. A concurrency conflict, a dependent-table conflict
                // (the dependent table's display name goes into the message) and other data-access
                // failures each show a message. Any other exception type propagates.
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(GeneralMaintStringId.ConfirmMsg_DeleteArea, areaCode))) { return; }

                try {
                    this.myAreaMaint.DeleteArea(areaCode);
                } catch (System.Data.DBConcurrencyException) {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorRowUpdatedOrDeleted));
                } catch (TelroNex.ContextException.MissingMasterDataException ex) {
                    AppMessage.ShowErrorMessage(Localizer.GetString(GeneralMaintStringId.ErrorMsg_DeletionAreaFails, areaCode, TelroNex.Data.DataHelper.GetDisplayName(ex.DepentByTableName)));
                } catch (DataAccessException ex) {
                    AppMessage.ShowErrorMessage(ex.Message);
                }
            }
        }

        private void sbtnPrint_Click(object sender, EventArgs e) {
            // Printing ignores the current selection.
            CommandCenter.PrintArea();
        }

        private void myGridControl_DoubleClick(object sender, EventArgs e) {
            // Double-click respects btnEdit.Enabled, the same as F2.
            if (btnEdit.Enabled) {
                btnEdit.PerformClick();
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The grid is not editable and its navigator's editing buttons are
        /// hidden. The columns bind to AreaCode, Description and Desc2, and the button, load, close
        /// and key events are wired to the handlers above.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormAreaMaintenance));
            this.myGridControl = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnPrint = new DevExpress.XtraEditors.SimpleButton();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.SimpleButton();
            this.panelHeader1 = new TelroNex.Controls.PanelHeader();
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // myGridControl
            // 
            resources.ApplyResources(this.myGridControl, "myGridControl");
            this.myGridControl.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.myGridControl.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.myGridControl.MainView = this.gridView1;
            this.myGridControl.Name = "myGridControl";
            this.myGridControl.UseEmbeddedNavigator = true;
            this.myGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.myGridControl.DoubleClick += new System.EventHandler(this.myGridControl_DoubleClick);
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colAreaCode,
            this.colDescription,
            this.colDesc2});
            this.gridView1.GridControl = this.myGridControl;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            this.colAreaCode.OptionsColumn.AllowEdit = false;
            this.colAreaCode.OptionsColumn.ReadOnly = true;
            this.colAreaCode.OptionsFilter.AllowFilter = false;
            // 
            // colDescription
            // 
            resources.ApplyResources(this.colDescription, "colDescription");
            this.colDescription.FieldName = "Description";
            this.colDescription.Name = "colDescription";
            this.colDescription.OptionsColumn.AllowEdit = false;
            this.colDescription.OptionsColumn.ReadOnly = true;
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            this.colDesc2.OptionsColumn.AllowEdit = false;
            this.colDesc2.OptionsColumn.ReadOnly = true;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add(this.sbtnPrint);
            this.panel1.Controls.Add(this.btnDelete);
            this.panel1.Controls.Add(this.btnEdit);
            this.panel1.Controls.Add(this.btnAdd);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // sbtnPrint
            // 
            resources.ApplyResources(this.sbtnPrint, "sbtnPrint");
            this.sbtnPrint.Name = "sbtnPrint";
            this.sbtnPrint.Click += new System.EventHandler(this.sbtnPrint_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("btnDelete.Appearance.ForeColor")));
            this.btnDelete.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.HelpTopicId = "Area_Maintenance.htm";
            this.panelHeader1.Name = "panelHeader1";
            // 
            // FormAreaMaintenance
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.myGridControl);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.panelHeader1);
            this.KeyPreview = true;
            this.Name = "FormAreaMaintenance";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormAreaMaintenance_FormClosed);
            this.Load += new System.EventHandler(this.FormAreaMaintenance_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormAreaMaintenance_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.myGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
