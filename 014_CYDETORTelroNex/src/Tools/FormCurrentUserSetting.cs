/*
 * A modal dialog that shows and edits per-user settings: the window limit and taskbar flag kept on
 * ThreadForm, the auto-save options on TempDocumentSetting.Default, and the report designer grid
 * flags on a ReportSetting obtained for the connected DBSetting. The constructor builds the
 * controls, fetches the ReportSetting and then copies every current value into the editors. OK
 * writes the editor values back, saves, and closes only if nothing threw. Cancel closes without
 * writing anything, and a separate button opens a device settings dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using CYDETOR.Application;
using CYDETOR.TelroNex.Settings;

namespace CYDETOR.TelroNex.Tools
{
    /// <summary>
    /// Form for setting Current User Settings. User can read/overwrite settings for the following:
    /// - Application:
    ///   - Maximum windows
    ///   - Show in task bar
    ///   - Auto save of temporary documents
    /// - Report Designer:
    ///   - Draw Grid
    ///   - Snap To Grid
    /// </summary>
    public class FormCurrentUserSetting : XtraForm
    {
        private IContainer components;
        private CheckEdit checkEditShowInTaskBar;
        private CheckEdit ckEdtDrawGrid;
        private CheckEdit ckEdtEnableAutoSave;
        private CheckEdit ckEdtSnapToGrid;
        private CheckEdit ckEdtUseCompression;
        private GroupControl groupBox1;
        private GroupControl groupControl1;
        private GroupControl groupControl3;
        private PanelControl panelControl1;
        private SimpleButton sbtnCancel;
        private SimpleButton sbtnOK;
        private SimpleButton btnDefaultReportOptions;
        private SpinEdit spEdtAutoSaveSeconds;
        private SpinEdit spinEditMaximumWindows;
        private Label label1;
        private Label label2;
        private Label label3;
        /// <summary>
        /// Assigned once in the constructor and then used to obtain myReportSetting.
        /// </summary>
        private DBSetting myDBSetting;
        /// <summary>
        /// The same instance is read by LoadApplicationSettings and written by
        /// SaveApplicationSettings, so the dialog edits one shared ReportSetting object.
        /// </summary>
        private ReportSetting myReportSetting;

        /// <summary>
        /// Method called by XtraForm to clean the resource that being used.
        /// </summary>
        /// <param name="disposing">Indicate whether to clean up the resource that being used</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Initialize all the components
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CYDETOR.TelroNex.Tools.FormCurrentUserSetting));
            this.panelControl1 = new PanelControl();
            this.btnDefaultReportOptions = new SimpleButton();
            this.groupControl3 = new GroupControl();
            this.ckEdtDrawGrid = new CheckEdit();
            this.ckEdtSnapToGrid = new CheckEdit();
            this.sbtnCancel = new SimpleButton();
            this.sbtnOK = new SimpleButton();
            this.groupControl1 = new GroupControl();
            this.label3 = new Label();
            this.label2 = new Label();
            this.spEdtAutoSaveSeconds = new SpinEdit();
            this.ckEdtUseCompression = new CheckEdit();
            this.ckEdtEnableAutoSave = new CheckEdit();
            this.groupBox1 = new GroupControl();
            this.checkEditShowInTaskBar = new CheckEdit();
            this.spinEditMaximumWindows = new SpinEdit();
            this.label1 = new Label();
            this.panelControl1.BeginInit();
            this.panelControl1.SuspendLayout();
            this.groupControl3.BeginInit();
            this.groupControl3.SuspendLayout();
            this.ckEdtDrawGrid.Properties.BeginInit();
            this.ckEdtSnapToGrid.Properties.BeginInit();
            this.groupControl1.BeginInit();
            this.groupControl1.SuspendLayout();
            this.spEdtAutoSaveSeconds.Properties.BeginInit();
            this.ckEdtUseCompression.Properties.BeginInit();
            this.ckEdtEnableAutoSave.Properties.BeginInit();
            this.groupBox1.BeginInit();
            this.groupBox1.SuspendLayout();
            this.checkEditShowInTaskBar.Properties.BeginInit();
            this.spinEditMaximumWindows.Properties.BeginInit();
            base.SuspendLayout();
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.btnDefaultReportOptions);
            this.panelControl1.Controls.Add(this.groupControl3);
            this.panelControl1.Controls.Add(this.sbtnCancel);
            this.panelControl1.Controls.Add(this.sbtnOK);
            this.panelControl1.Controls.Add(this.groupControl1);
            this.panelControl1.Controls.Add(this.groupBox1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            resources.ApplyResources(this.btnDefaultReportOptions, "btnDefaultReportOptions");
            this.btnDefaultReportOptions.Name = "btnDefaultReportOptions";
            this.btnDefaultReportOptions.Click += new EventHandler(this.simpleButton1_Click);
            this.groupControl3.Controls.Add(this.ckEdtDrawGrid);
            this.groupControl3.Controls.Add(this.ckEdtSnapToGrid);
            resources.ApplyResources(this.groupControl3, "groupControl3");
            this.groupControl3.Name = "groupControl3";
            resources.ApplyResources(this.ckEdtDrawGrid, "ckEdtDrawGrid");
            this.ckEdtDrawGrid.Name = "ckEdtDrawGrid";
            this.ckEdtDrawGrid.Properties.Caption = resources.GetString("ckEdtDrawGrid.Properties.Caption");
            resources.ApplyResources(this.ckEdtSnapToGrid, "ckEdtSnapToGrid");
            this.ckEdtSnapToGrid.Name = "ckEdtSnapToGrid";
            this.ckEdtSnapToGrid.Properties.Caption = resources.GetString("ckEdtSnapToGrid.Properties.Caption");
            this.sbtnCancel.DialogResult = DialogResult.Cancel;
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.Name = "sbtnCancel";
            this.sbtnCancel.Click += new EventHandler(this.sbtnCancel_Click);
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new EventHandler(this.sbtnOK_Click);
            this.groupControl1.Controls.Add(this.label3);
            this.groupControl1.Controls.Add(this.label2);
            this.groupControl1.Controls.Add(this.spEdtAutoSaveSeconds);
            this.groupControl1.Controls.Add(this.ckEdtUseCompression);
            this.groupControl1.Controls.Add(this.ckEdtEnableAutoSave);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            resources.ApplyResources(this.spEdtAutoSaveSeconds, "spEdtAutoSaveSeconds");
            this.spEdtAutoSaveSeconds.Name = "spEdtAutoSaveSeconds";
            this.spEdtAutoSaveSeconds.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spEdtAutoSaveSeconds.Properties.Increment = new decimal(new int[] { 5, 0, 0, 0 });
            this.spEdtAutoSaveSeconds.Properties.IsFloatValue = false;
            this.spEdtAutoSaveSeconds.Properties.Mask.EditMask = resources.GetString("spEdtAutoSaveSeconds.Properties.Mask.EditMask");
            this.spEdtAutoSaveSeconds.Properties.MaxValue = new decimal(new int[] { 0xe10, 0, 0, 0 });
            this.spEdtAutoSaveSeconds.Properties.MinValue = new decimal(new int[] { 5, 0, 0, 0 });
            resources.ApplyResources(this.ckEdtUseCompression, "ckEdtUseCompression");
            this.ckEdtUseCompression.Name = "ckEdtUseCompression";
            this.ckEdtUseCompression.Properties.Caption = resources.GetString("ckEdtUseCompression.Properties.Caption");
            resources.ApplyResources(this.ckEdtEnableAutoSave, "ckEdtEnableAutoSave");
            this.ckEdtEnableAutoSave.Name = "ckEdtEnableAutoSave";
            this.ckEdtEnableAutoSave.Properties.Caption = resources.GetString("ckEdtEnableAutoSave.Properties.Caption");
            this.ckEdtEnableAutoSave.CheckedChanged += new EventHandler(this.ckEdtEnableAutoSave_CheckedChanged);
            this.groupBox1.Controls.Add(this.checkEditShowInTaskBar);
            this.groupBox1.Controls.Add(this.spinEditMaximumWindows);
            this.groupBox1.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            resources.ApplyResources(this.checkEditShowInTaskBar, "checkEditShowInTaskBar");
            this.checkEditShowInTaskBar.Name = "checkEditShowInTaskBar";
            this.checkEditShowInTaskBar.Properties.Caption = resources.GetString("checkEditShowInTaskBar.Properties.Caption");
            resources.ApplyResources(this.spinEditMaximumWindows, "spinEditMaximumWindows");
            this.spinEditMaximumWindows.Name = "spinEditMaximumWindows";
            this.spinEditMaximumWindows.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
            this.spinEditMaximumWindows.Properties.IsFloatValue = false;
            this.spinEditMaximumWindows.Properties.Mask.EditMask = resources.GetString("spinEditMaximumWindows.Properties.Mask.EditMask");
            this.spinEditMaximumWindows.Properties.MaxValue = new decimal(new int[] { 100, 0, 0, 0 });
            this.spinEditMaximumWindows.Properties.MinValue = new decimal(new int[] { 3, 0, 0, 0 });
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            base.AcceptButton = this.sbtnOK;
            resources.ApplyResources(this, "$this");
            base.AutoScaleMode = AutoScaleMode.Dpi;
            base.CancelButton = this.sbtnCancel;
            base.Controls.Add(this.panelControl1);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "FormCurrentUserSetting";
            base.ShowInTaskbar = false;
            this.panelControl1.EndInit();
            this.panelControl1.ResumeLayout(false);
            this.groupControl3.EndInit();
            this.groupControl3.ResumeLayout(false);
            this.ckEdtDrawGrid.Properties.EndInit();
            this.ckEdtSnapToGrid.Properties.EndInit();
            this.groupControl1.EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            this.spEdtAutoSaveSeconds.Properties.EndInit();
            this.ckEdtUseCompression.Properties.EndInit();
            this.ckEdtEnableAutoSave.Properties.EndInit();
            this.groupBox1.EndInit();
            this.groupBox1.ResumeLayout(false);
            this.checkEditShowInTaskBar.Properties.EndInit();
            this.spinEditMaximumWindows.Properties.EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Constructor of this class. Require a DBSetting on initialization
        /// </summary>
        /// <param name="dbSetting">Indicate the connected DBSetting</param>
        public FormCurrentUserSetting(DBSetting dbSetting)
        {
            // The controls must exist before LoadApplicationSettings writes values into them.
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.myDBSetting = dbSetting;
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            // This must come before LoadApplicationSettings, because loading reads the designer
            // grid flags from this object.
            this.myReportSetting = ReportSetting.GetOrCreate(this.myDBSetting);
            this.LoadApplicationSettings();
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "Current_User_Settings.htm");
        }

        /// <summary>
        /// Method to load existing Application Settings (i.e. ThreadForm) and TempDocument Settings (i.e. AutoSaveSeconds, EnableAutoSave, UseCompressionInAutoSave)
        /// </summary>
        private void LoadApplicationSettings()
        {
            this.spinEditMaximumWindows.Value = ThreadForm.DefaultMaximumWindows;
            this.checkEditShowInTaskBar.Checked = ThreadForm.ShowInTaskBar;
            this.ckEdtEnableAutoSave.Checked = TempDocumentSetting.Default.EnableAutoSave;
            this.spEdtAutoSaveSeconds.Value = TempDocumentSetting.Default.AutoSaveSeconds;
            this.ckEdtUseCompression.Checked = TempDocumentSetting.Default.UseCompressionInAutoSave;
            this.ckEdtDrawGrid.Checked = this.myReportSetting.ReportDesigner_DrawGrid;
            this.ckEdtSnapToGrid.Checked = this.myReportSetting.ReportDesigner_SnapToGrid;
            // Assigning Checked raises no CheckedChanged event when the value does not change, so
            // the handler is called directly to set the enabled state of the dependent editors.
            this.ckEdtEnableAutoSave_CheckedChanged(this.ckEdtEnableAutoSave, EventArgs.Empty);
        }

        /// <summary>
        /// Method to save existing Application Settings (i.e. ThreadForm) and TempDocument Settings (i.e. AutoSaveSeconds, EnableAutoSave, UseCompressionInAutoSave)
        /// </summary>
        private void SaveApplicationSettings()
        {
            // If any assignment or save throws, the steps after it are skipped and the
            // exception is passed on to the caller.
            // The spin edit allows whole numbers from 3 to 100 only.
            ThreadForm.DefaultMaximumWindows = (int)this.spinEditMaximumWindows.Value;
            ThreadForm.ShowInTaskBar = this.checkEditShowInTaskBar.Checked;
            // Window settings are saved before any auto-save value is assigned, so a later failure
            // still leaves them saved.
            ThreadForm.SaveSetting();
            TempDocumentSetting.Default.EnableAutoSave = this.ckEdtEnableAutoSave.Checked;
            // The spin edit limits this to whole seconds from 5 to 3600, stepping by 5.
            TempDocumentSetting.Default.AutoSaveSeconds = (int)this.spEdtAutoSaveSeconds.Value;
            TempDocumentSetting.Default.UseCompressionInAutoSave = this.ckEdtUseCompression.Checked;
            this.myReportSetting.ReportDesigner_DrawGrid = this.ckEdtDrawGrid.Checked;
            this.myReportSetting.ReportDesigner_SnapToGrid = this.ckEdtSnapToGrid.Checked;
            TempDocumentSetting.Default.Save();
        }

        /// <summary>
        /// Method to call for the Ok event with save settings
        /// </summary>
        /// <param name="sender">Object that sent the request</param>
        /// <param name="e">Event argument</param>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            try
            {
                this.SaveApplicationSettings();
            }
            catch (Exception ex)
            {
                // The error message is shown and the method returns, so the dialog stays open for
                // a retry or a cancel. Values assigned before the failing step stay on the
                // settings objects.
                AppMessage.ShowErrorMessage(this, ex.Message);
                return;
            }
            // The dialog is closed only after every save step has succeeded.
            base.Close();
        }

        /// <summary>
        /// Method to call when user cancels the operation
        /// </summary>
        /// <param name="sender">Object that sent the request</param>
        /// <param name="e">Event argument</param>
        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            // Nothing is written back here. The button is also the form's CancelButton with
            // DialogResult.Cancel, so the Esc key takes the same path.
            base.Close();
        }

        /// <summary>
        /// Method to call when enable auto save state changes
        /// </summary>
        /// <param name="sender">Object that sent the request</param>
        /// <param name="e">Event argument</param>
        private void ckEdtEnableAutoSave_CheckedChanged(object sender, EventArgs e)
        {
            // The seconds and compression editors are usable only while auto-save is checked. They
            // are still read and saved when disabled.
            this.spEdtAutoSaveSeconds.Enabled = this.ckEdtEnableAutoSave.Checked;
            this.ckEdtUseCompression.Enabled = this.ckEdtEnableAutoSave.Checked;
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The device settings dialog opens modally with this form as owner and is disposed
            // when it closes. Nothing is read back from it.
            using (var f = new FormCurrentUserDeviceSetting())
            {
                f.ShowDialog(this);
            }
        }
    }
}
