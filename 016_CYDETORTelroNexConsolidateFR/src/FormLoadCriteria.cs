/*
 * A modal dialog that lists the saved report criteria of one type from the Criteria table and lets
 * the user load, delete, export or import them. The list is filled on Load and fetched again after
 * each delete or import, so it follows the database. Loading a criteria sets Option. When the
 * auto-load box is checked, loading also saves that criteria under a fixed per-type report name
 * with "Default". The box state goes to the registry on every change and is restored on Load. The
 * Load and Cancel buttons carry DialogResult values, and handlers reset DialogResult to None to
 * keep the dialog open after a failure.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.TelroNex.ConsolidateFR.Util;
using CYDETOR.TelroNex.GL.FinancialReport.Util;

namespace CYDETOR.TelroNex.ConsolidateFR {
    public class FormLoadCriteria : DevExpress.XtraEditors.XtraForm {
        /// <summary>
        /// Registry key for the auto-load checkbox; Load reads it back as text and
        /// checkEditAutoLoad_CheckedChanged writes it.
        /// </summary>
        private const int ShowFilterWhenLoadedRegistryID = 252533;

        /// <summary>
        /// Criteria type code that filters every criteria query and export row and picks the
        /// default report name, e.g. "P2".
        /// </summary>
        private string myType;
        /// <summary>
        /// Null until loadButton_Click gets a criteria from the database; exposed through Option
        /// for the caller once the dialog returns.
        /// </summary>
        private BaseReportOption myOption;
        private DBSetting myDBSetting;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.CheckEdit checkEditAutoLoad;
        private DevExpress.XtraEditors.ListBoxControl listBoxControl1;
        private DevExpress.XtraEditors.PanelControl mainPanel;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton deleteButton;
        private DevExpress.XtraEditors.SimpleButton loadButton;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraEditors.SimpleButton simpleButton2;

        public BaseReportOption Option {
            get { return myOption; }
        }

        /// <summary>
        /// Only stores the type and settings; no database access happens until the Load event.
        /// </summary>
        public FormLoadCriteria(string type, DBSetting dbSetting) {
            myType = type;
            myDBSetting = dbSetting;
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
        }

        /// <summary>
        /// On a DataAccessException the error is shown and the form closes before it is used.
        /// Setting Checked to true here also fires checkEditAutoLoad_CheckedChanged, which writes
        /// the same value back to the registry.
        /// </summary>
        private void FormLoadCriteria_Load(object sender, EventArgs e) {
            try {
                string[] critList = FRDBUtil.Create(myDBSetting).GetCriteriaList(myType);
                this.listBoxControl1.DataSource = critList;

                // The stored value is compared as text, so only exactly "True" checks the box; a
                // missing key falls back to "False".
                if (DBRegistry.Create(myDBSetting).GetValue(ShowFilterWhenLoadedRegistryID, "False").ToString() == "True") {
                    checkEditAutoLoad.Checked = true;
                }
            } catch (DataAccessException er) {
                AppMessage.ShowErrorMessage(this, er.Message);
                this.Close();
            }
        }

        /// <summary>
        /// Does nothing when no item is selected or the user declines the confirmation; after a
        /// delete the list is fetched again so the removed name disappears.
        /// </summary>
        private void deleteButton_Click(object sender, EventArgs e) {
            string criteriaName = this.listBoxControl1.SelectedValue as string;

            if (criteriaName != null) {
                if (AppMessage.ShowConfirmMessage(this,
                    Localizer.GetString(FinancialReportStringId.ConfirmMsg_Delete, criteriaName))) {
                    try {
                        FRDBUtil.Create(myDBSetting).DeleteCriteria(criteriaName, myType);

                        string[] critList = FRDBUtil.Create(myDBSetting).GetCriteriaList(myType);
                        this.listBoxControl1.DataSource = critList;
                    } catch (DataAccessException er) {
                        AppMessage.ShowErrorMessage(this, er.Message);
                    }
                }
            }
        }

        /// <summary>
        /// loadButton has DialogResult OK, so the dialog closes after this handler unless it sets
        /// DialogResult to None, which every failure path here does.
        /// </summary>
        private void loadButton_Click(object sender, EventArgs e) {
            string criteriaName = this.listBoxControl1.SelectedValue as string;
            if (criteriaName == null) {
                AppMessage.ShowMessage(this, Localizer.GetString(FinancialReportStringId.ShowMsg_SelectCriteria));
                this.DialogResult = DialogResult.None;
                return;
            }

            try {
                FRDBUtil dbUtil = FRDBUtil.Create(myDBSetting);

                myOption = dbUtil.GetCriteria(criteriaName, myType);
                if (myOption == null) {
                    AppMessage.ShowErrorMessage(this, "Fail to load criteria.");
                    this.DialogResult = DialogResult.None;
                    return;
                }

                // A stored RowHeight of 0 is replaced with 38 before the option reaches the
                // caller.
                if (myOption.RowHeight == 0) {
                    myOption.RowHeight = 38;
                }

                if (checkEditAutoLoad.Checked) {
                    // to enable auto run, save the critera as default so that the report will load the default criteria                    
                    string reportName = null;

                    // Maps the type to a fixed report name, e.g. "B2" saves under "__$BS2"; any
                    // other type gets no default saved even when the box is checked.
                    if (myType == "P2") {
                        reportName = "__$PL2";
                    } else if (myType == "B2") {
                        reportName = "__$BS2";
                    } else if (myType == "G2") {
                        reportName = "__$GS2";
                    } else if (myType == "C2") {
                        reportName = "__$CF2";
                    }

                    if (reportName != null) {
                        // If this save throws, the dialog stays open even though myOption is
                        // already set.
                        dbUtil.SaveCriteria(reportName, "Default", myOption);
                    }
                }
            } catch (DataAccessException er) {
                AppMessage.ShowErrorMessage(this, er.Message);
                this.DialogResult = DialogResult.None;
            }
        }

        /// <summary>
        /// The list's DataSource is the string[] set by Load, delete or import; an empty list shows
        /// a message and writes no file.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e) {
            string[] critList = (string[])this.listBoxControl1.DataSource;
            if (critList.Length == 0) {
                AppMessage.ShowMessage(this, Localizer.GetString(
                    FinancialReportStringId.ShowMsg_NoItemExport));
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog();
            try {
                dialog.Title = Localizer.GetString(FinancialReportStringId.ExportToFile);
                dialog.AddExtension = true;
                dialog.DefaultExt = "criteria";
                dialog.Filter = "Criteria File (*.criteria)|*.criteria";

                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    System.Data.DataTable dt = myDBSetting.GetDataTable("SELECT * FROM Criteria WHERE CriteriaType=?", true, myType, myType);
                    System.Data.DataSet ds = new System.Data.DataSet();
                    ds.Tables.Add(dt);
                    // WriteSchema embeds the table schema in the file, so ReadXml in
                    // simpleButton2_Click can rebuild the columns, including CriteriaType,
                    // CriteriaName and Data.
                    ds.WriteXml(dialog.FileName, System.Data.XmlWriteMode.WriteSchema);
                }
            } catch (DataAccessException er) {
                AppMessage.ShowErrorMessage(this, er.Message);
            } finally {
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Imports a .criteria file: it checks the whole file first, then inserts or updates each
        /// row by name under this dialog's type.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e) {
            OpenFileDialog dialog = new OpenFileDialog();
            try {
                dialog.Title = Localizer.GetString(FinancialReportStringId.ImportFromFile);
                dialog.AddExtension = true;
                dialog.DefaultExt = "criteria";
                dialog.Filter = "Criteria File (*.criteria)|*.criteria";

                if (dialog.ShowDialog(this) == DialogResult.OK) {
                    System.Data.DataSet ds = new System.Data.DataSet();
                    // DTDs are rejected and no resolver is set, so reading the file never fetches
                    // external resources it references.
                    XmlReaderSettings settings = new XmlReaderSettings();
                    settings.DtdProcessing = DtdProcessing.Prohibit;
                    settings.XmlResolver = null;
                    using (XmlReader reader = XmlReader.Create(dialog.FileName, settings)) {
                        ds.ReadXml(reader);
                    }
                    // Only the first table of the file is read; a file with no tables, or whose
                    // table has no CriteriaType column, is rejected as not meant for this report.
                    if (ds.Tables.Count == 0 || !ds.Tables[0].Columns.Contains("CriteriaType")) {
                        AppMessage.ShowMessage(Localizer.GetString(FinancialReportStringId.ShowMsg_CriteriaFileNotForThisReport));
                        return;
                    }
                    System.Data.DataTable dt = ds.Tables[0];
                    // Every row is checked before anything is written, so one foreign row stops
                    // the whole import; e.g. a file holding "P2" and "B2" rows opened from the
                    // "P2" dialog imports nothing.
                    foreach (System.Data.DataRow row in dt.Rows) {
                        //Check if this file is for this report.
                        if (row["CriteriaType"].ToString() != myType) {
                            AppMessage.ShowMessage(Localizer.GetString(FinancialReportStringId.ShowMsg_CriteriaFileNotForThisReport));
                            return;
                        }
                    }

                    // Each row is matched on CriteriaName within this type: a new name is
                    // inserted, and an existing name has only its Data overwritten.
                    foreach (System.Data.DataRow row in dt.Rows) {
                        //import the file
                        if ((int)myDBSetting.ExecuteScalar("SELECT COUNT(*) FROM Criteria WHERE CriteriaName=? AND CriteriaType=?",
                            row["CriteriaName"].ToString(), myType) == 0) {
                            myDBSetting.ExecuteNonQuery("INSERT INTO Criteria(CriteriaName, CriteriaType, Data) VALUES(?,?,?)",
                                row["CriteriaName"].ToString(), myType, row["Data"]);
                        } else {
                            myDBSetting.ExecuteNonQuery("UPDATE Criteria SET Data=? WHERE CriteriaName=? AND CriteriaType=?",
                                row["Data"], row["CriteriaName"].ToString(), myType);
                        }
                    }

                    // Fetched again so that imported names appear in the list.
                    string[] critList = FRDBUtil.Create(myDBSetting).GetCriteriaList(myType);
                    this.listBoxControl1.DataSource = critList;
                    AppMessage.ShowMessage(Localizer.GetString(FinancialReportStringId.ShowMsg_CriteriaFileImportedSuccessfully));
                }
            } catch (DataAccessException er) {
                AppMessage.ShowErrorMessage(this, er.Message);
            } catch (XmlException er) {
                AppMessage.ShowErrorMessage(this, er.Message);
            } finally {
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Writes the new state to the registry at once, so it is kept even if the dialog is then
        /// cancelled.
        /// </summary>
        private void checkEditAutoLoad_CheckedChanged(object sender, EventArgs e) {
            DBRegistry reg = DBRegistry.Create(myDBSetting);
            reg.SetValue(ShowFilterWhenLoadedRegistryID, this.checkEditAutoLoad.Checked);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// loadButton returns OK and is the AcceptButton, so Enter triggers loadButton_Click;
        /// cancelButton returns Cancel and is the CancelButton, so Esc closes the dialog without
        /// loading.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormLoadCriteria));
            this.listBoxControl1 = new DevExpress.XtraEditors.ListBoxControl();
            this.mainPanel = new DevExpress.XtraEditors.PanelControl();
            this.checkEditAutoLoad = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButton2 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.deleteButton = new DevExpress.XtraEditors.SimpleButton();
            this.loadButton = new DevExpress.XtraEditors.SimpleButton();
            this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).BeginInit();
            this.mainPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoLoad.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // listBoxControl1
            // 
            resources.ApplyResources(this.listBoxControl1, "listBoxControl1");
            this.listBoxControl1.Name = "listBoxControl1";
            // 
            // mainPanel
            // 
            this.mainPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.mainPanel.Controls.Add(this.checkEditAutoLoad);
            this.mainPanel.Controls.Add(this.simpleButton2);
            this.mainPanel.Controls.Add(this.simpleButton1);
            this.mainPanel.Controls.Add(this.deleteButton);
            this.mainPanel.Controls.Add(this.loadButton);
            this.mainPanel.Controls.Add(this.cancelButton);
            this.mainPanel.Controls.Add(this.listBoxControl1);
            resources.ApplyResources(this.mainPanel, "mainPanel");
            this.mainPanel.Name = "mainPanel";
            // 
            // checkEditAutoLoad
            // 
            resources.ApplyResources(this.checkEditAutoLoad, "checkEditAutoLoad");
            this.checkEditAutoLoad.Name = "checkEditAutoLoad";
            this.checkEditAutoLoad.Properties.Caption = resources.GetString("checkEditAutoLoad.Properties.Caption");
            this.checkEditAutoLoad.CheckedChanged += new System.EventHandler(this.checkEditAutoLoad_CheckedChanged);
            // 
            // simpleButton2
            // 
            resources.ApplyResources(this.simpleButton2, "simpleButton2");
            this.simpleButton2.Name = "simpleButton2";
            this.simpleButton2.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // simpleButton1
            // 
            resources.ApplyResources(this.simpleButton1, "simpleButton1");
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // deleteButton
            // 
            resources.ApplyResources(this.deleteButton, "deleteButton");
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            // 
            // loadButton
            // 
            this.loadButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.loadButton, "loadButton");
            this.loadButton.Name = "loadButton";
            this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.Name = "cancelButton";
            // 
            // FormLoadCriteria
            // 
            this.AcceptButton = this.loadButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.mainPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormLoadCriteria";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormLoadCriteria_Load);
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainPanel)).EndInit();
            this.mainPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditAutoLoad.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
