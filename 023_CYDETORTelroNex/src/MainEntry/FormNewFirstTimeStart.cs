/*
 * Runs the first-start dialog, where the user picks standalone or network use, and records the
 * path of the database management file that goes with that choice. The constructor fills the
 * labels with localized text that includes the current OEM product name. It also presets the path
 * to the standalone default. Next either keeps that default or, when the network option is
 * checked, asks for a file, and callers read DatabaseManagementFileName once the dialog has closed
 * with OK.
 */
#region Using directives

using System;
using System.Text;
using System.ComponentModel;
using DevExpress.XtraEditors;
using System.Drawing;
using System.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using System.Windows.Forms;
using CYDETOR.Localization;
using CYDETOR.TelroNex.MainEntry;

#endregion

namespace CYDETOR.TelroNex.MainEntry
{
    public class FormNewFirstTimeStart : DevExpress.XtraEditors.XtraForm
    {
        #region Local Variables

        private System.ComponentModel.IContainer components;
        private CheckEdit ckEdtNetwork;
        private CheckEdit ckEdtStandalone;
        private SimpleButton sbtnExit;
        private SimpleButton sbtnNext;
        private System.Windows.Forms.HelpProvider helpProvider1;
        private LabelControl labelThankYou;
        private LabelControl labelDefaultFolderDescription;
        private LabelControl labelNetworkFolderDescription;
        private LabelControl labelDMFDescription;
        private System.Windows.Forms.Label label5;

        /// <summary>
        /// Set to the standalone default in the constructor and overwritten by the Next click
        /// handler.
        /// </summary>
        private string myDatabaseManagementFileName;
        #endregion
        #region Properties

        public string DatabaseManagementFileName
        {
            get
            {
                return myDatabaseManagementFileName;
            }
        }


        #endregion
        #region Event Handlers
        /// <summary>
        /// The form closes with Cancel only if the user confirms the exit prompt; declining leaves
        /// the dialog open.
        /// </summary>
        private void sbtnExit_Click(object sender, System.EventArgs e)
        {
            if (CYDETOR.Application.AppMessage.ShowConfirmMessage(Localizer.GetString(MainEntryStringId.ConfirmMsg_Exit)))
                this.DialogResult = DialogResult.Cancel;
        }

        private void sbtnNext_Click(object sender, System.EventArgs e)
        {
            // Only the network choice prompts for a file; the standalone choice rebuilds the same
            // default path the constructor set.
            if (ckEdtNetwork.Checked)
            {
                var openFileDialog = new OpenFileDialog();
                openFileDialog.FileName = "a2006.dmf";
                openFileDialog.Filter = string.Format("{0} Database Management Files (*.dmf)|*.dmf|All Files|*.*", CYDETOR.Application.OEM.GetCurrentOEM().ProductName);
                // CheckFileExists is false, so the user may name a file that does not exist yet.
                openFileDialog.CheckFileExists = false;
                // Next carries DialogResult OK, so the form would close after this click;
                // resetting DialogResult to None on cancel keeps it open for another choice.
                if (openFileDialog.ShowDialog(this) == DialogResult.OK)
                    myDatabaseManagementFileName = openFileDialog.FileName;
                else
                    this.DialogResult = DialogResult.None;
            }
            else
                myDatabaseManagementFileName = CYDETOR.Application.PathHelper.CommonApplicationDataPath + System.IO.Path.DirectorySeparatorChar + "A2006.dmf";
        }

        #endregion

        #region Constructor

        public FormNewFirstTimeStart()
        {
            InitializeComponent();

            this.Icon = CYDETOR.TelroNex.Application.Icon;

            // The path is the common application data folder plus a separator plus the file name,
            // e.g. a folder D gives D\A2006.dmf.
            myDatabaseManagementFileName = CYDETOR.Application.PathHelper.CommonApplicationDataPath + System.IO.Path.DirectorySeparatorChar + "A2006.dmf";
            labelThankYou.Text = Localizer.GetString(MainEntryStringId.ShowMsg_FirstTimeRunning, CYDETOR.Application.OEM.GetCurrentOEM().ProductName);
            labelDefaultFolderDescription.Text = Localizer.GetString(MainEntryStringId.ShowMsg_RunAsStandaloneUser, CYDETOR.Application.OEM.GetCurrentOEM().ProductName);
            labelNetworkFolderDescription.Text = Localizer.GetString(MainEntryStringId.ShowMsg_RunAsNetworkingEnvironment, CYDETOR.Application.OEM.GetCurrentOEM().ProductName);
            labelDMFDescription.Text = Localizer.GetString(MainEntryStringId.ShowMsg_KeepTrackAllAccountBooks, CYDETOR.Application.OEM.GetCurrentOEM().ProductName);
            // Points F1 help at the shared help file; each control's ShowHelp flag and the form's
            // keyword and navigator come from resources.
            helpProvider1.HelpNamespace = CYDETOR.TelroNex.Help.HelpProvider.HelpFileNamespace;
        }
        #endregion

        #region Dispose

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // Disposes designer-owned components only on an explicit dispose, not during
            // finalization.
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #endregion
        #region Component Designer Generated Code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormNewFirstTimeStart));
            this.labelThankYou = new DevExpress.XtraEditors.LabelControl();
            this.sbtnNext = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnExit = new DevExpress.XtraEditors.SimpleButton();
            this.ckEdtStandalone = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtNetwork = new DevExpress.XtraEditors.CheckEdit();
            this.labelDefaultFolderDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelNetworkFolderDescription = new DevExpress.XtraEditors.LabelControl();
            this.labelDMFDescription = new DevExpress.XtraEditors.LabelControl();
            this.label5 = new System.Windows.Forms.Label();
            this.helpProvider1 = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtStandalone.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtNetwork.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelThankYou
            // 
            this.labelThankYou.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelThankYou.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelThankYou, "labelThankYou");
            this.labelThankYou.Name = "labelThankYou";
            this.helpProvider1.SetShowHelp(this.labelThankYou, ((bool)(resources.GetObject("labelThankYou.ShowHelp"))));
            // 
            // sbtnNext
            // 
            this.sbtnNext.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.sbtnNext, "sbtnNext");
            this.sbtnNext.Name = "sbtnNext";
            this.helpProvider1.SetShowHelp(this.sbtnNext, ((bool)(resources.GetObject("sbtnNext.ShowHelp"))));
            this.sbtnNext.Click += new System.EventHandler(this.sbtnNext_Click);
            // 
            // sbtnExit
            // 
            resources.ApplyResources(this.sbtnExit, "sbtnExit");
            this.sbtnExit.Name = "sbtnExit";
            this.helpProvider1.SetShowHelp(this.sbtnExit, ((bool)(resources.GetObject("sbtnExit.ShowHelp"))));
            this.sbtnExit.Click += new System.EventHandler(this.sbtnExit_Click);
            // 
            // ckEdtStandalone
            // 
            resources.ApplyResources(this.ckEdtStandalone, "ckEdtStandalone");
            this.ckEdtStandalone.Name = "ckEdtStandalone";
            this.ckEdtStandalone.Properties.Caption = resources.GetString("ckEdtStandalone.Properties.Caption");
            this.ckEdtStandalone.Properties.RadioGroupIndex = 0;
            this.helpProvider1.SetShowHelp(this.ckEdtStandalone, ((bool)(resources.GetObject("ckEdtStandalone.ShowHelp"))));
            // 
            // ckEdtNetwork
            // 
            resources.ApplyResources(this.ckEdtNetwork, "ckEdtNetwork");
            this.ckEdtNetwork.Name = "ckEdtNetwork";
            this.ckEdtNetwork.Properties.Caption = resources.GetString("ckEdtNetwork.Properties.Caption");
            this.ckEdtNetwork.Properties.RadioGroupIndex = 0;
            this.helpProvider1.SetShowHelp(this.ckEdtNetwork, ((bool)(resources.GetObject("ckEdtNetwork.ShowHelp"))));
            this.ckEdtNetwork.TabStop = false;
            // 
            // labelDefaultFolderDescription
            // 
            this.labelDefaultFolderDescription.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelDefaultFolderDescription.Appearance.ForeColor")));
            this.labelDefaultFolderDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelDefaultFolderDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelDefaultFolderDescription, "labelDefaultFolderDescription");
            this.labelDefaultFolderDescription.Name = "labelDefaultFolderDescription";
            this.helpProvider1.SetShowHelp(this.labelDefaultFolderDescription, ((bool)(resources.GetObject("labelDefaultFolderDescription.ShowHelp"))));
            // 
            // labelNetworkFolderDescription
            // 
            this.labelNetworkFolderDescription.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelNetworkFolderDescription.Appearance.ForeColor")));
            this.labelNetworkFolderDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelNetworkFolderDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelNetworkFolderDescription, "labelNetworkFolderDescription");
            this.labelNetworkFolderDescription.Name = "labelNetworkFolderDescription";
            this.helpProvider1.SetShowHelp(this.labelNetworkFolderDescription, ((bool)(resources.GetObject("labelNetworkFolderDescription.ShowHelp"))));
            // 
            // labelDMFDescription
            // 
            this.labelDMFDescription.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelDMFDescription.Appearance.ForeColor")));
            this.labelDMFDescription.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.labelDMFDescription.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            resources.ApplyResources(this.labelDMFDescription, "labelDMFDescription");
            this.labelDMFDescription.Name = "labelDMFDescription";
            this.helpProvider1.SetShowHelp(this.labelDMFDescription, ((bool)(resources.GetObject("labelDMFDescription.ShowHelp"))));
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.SteelBlue;
            this.label5.Name = "label5";
            this.helpProvider1.SetShowHelp(this.label5, ((bool)(resources.GetObject("label5.ShowHelp"))));
            // 
            // FormNewFirstTimeStart
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label5);
            this.Controls.Add(this.labelDMFDescription);
            this.Controls.Add(this.labelNetworkFolderDescription);
            this.Controls.Add(this.labelDefaultFolderDescription);
            this.Controls.Add(this.ckEdtNetwork);
            this.Controls.Add(this.ckEdtStandalone);
            this.Controls.Add(this.sbtnExit);
            this.Controls.Add(this.sbtnNext);
            this.Controls.Add(this.labelThankYou);
            this.helpProvider1.SetHelpKeyword(this, resources.GetString("$this.HelpKeyword"));
            this.helpProvider1.SetHelpNavigator(this, ((System.Windows.Forms.HelpNavigator)(resources.GetObject("$this.HelpNavigator"))));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNewFirstTimeStart";
            this.helpProvider1.SetShowHelp(this, ((bool)(resources.GetObject("$this.ShowHelp"))));
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtStandalone.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtNetwork.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
