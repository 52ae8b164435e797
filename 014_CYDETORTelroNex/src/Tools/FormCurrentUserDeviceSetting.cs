/*
 * Shows a fixed-size dialog where the current user edits print and report options: print dialog,
 * letter-to-A4 resizing, black-only printing, the margin warning, custom report margins and label
 * padding. The constructor builds the controls and then copies each value from the shared
 * CurrentUserDeviceSetting object on ThreadForm into them. Edits stay in the controls until the OK
 * button copies them back into that same object and asks ThreadForm to persist it. Closing the
 * dialog any other way leaves the shared settings as they were.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

using CYDETOR.Data;
using Convert = System.Convert;

namespace CYDETOR.TelroNex.Tools
{
    public class FormCurrentUserDeviceSetting : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Designer container released in Dispose; it stays null unless components are added to it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.GroupControl grpCtrlReportOption;
        private DevExpress.XtraEditors.CheckEdit ckEdtUseReportMargin;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private DevExpress.XtraEditors.SpinEdit spEdtLeftMargin;
        private DevExpress.XtraEditors.SpinEdit spEdtTopMargin;
        private DevExpress.XtraEditors.SpinEdit spEdtRightMargin;
        private DevExpress.XtraEditors.SpinEdit spEdtBottomMargin;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowReportMarginWarning;
        private DevExpress.XtraEditors.CheckEdit ckEdtAlwaysPrintInBlack;
        private DevExpress.XtraEditors.CheckEdit chkEdtShowPrintDialog;
        private DevExpress.XtraEditors.CheckEdit ckEdtResizeLetterToA4;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit ckEdtSetLabelPaddingToZero;

        public FormCurrentUserDeviceSetting()
        {
            // InitializeComponent must run before LoadCurrentUserDeviceSetting, because loading
            // writes into controls that only exist after this call.
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = Application.Icon;

            // The values come straight from the shared object each time the form is built, so a
            // new dialog always reflects the last saved or in-memory state.
            this.LoadCurrentUserDeviceSetting();

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new HelpProvider(), this, "Current_User_Settings.htm#t049");
        }

        private void LoadCurrentUserDeviceSetting()
        {
            this.chkEdtShowPrintDialog.Checked = CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ShowPrintDialog;
            this.ckEdtResizeLetterToA4.Checked = CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ResizeLetterToA4;
            this.ckEdtAlwaysPrintInBlack.Checked = CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.AlwaysPrintInBlack;
            this.ckEdtShowReportMarginWarning.Checked = CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ShowReportMarginWarning;
            this.ckEdtUseReportMargin.Checked = CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.UseReportMargin;
            // The margins are cast to decimal because SpinEdit.Value is decimal; the spin editors
            // are set with IsFloatValue false, so they hold whole numbers.
            this.spEdtLeftMargin.Value = (decimal)(CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ReportMarginLeft);
            this.spEdtRightMargin.Value = (decimal)(CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ReportMarginRight);
            this.spEdtTopMargin.Value = (decimal)(CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ReportMarginTop);
            this.spEdtBottomMargin.Value = (decimal)(CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ReportMarginBottom);
            
            this.ckEdtSetLabelPaddingToZero.Checked = CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.SetLabelPaddingToZero;
        }

        /// <summary>
        /// Every control value overwrites its setting, whether or not the user changed it; the
        /// margins make the round trip decimal to int.
        /// </summary>
        private void SaveCurrentUserDeviceSetting()
        {
            CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ShowPrintDialog = this.chkEdtShowPrintDialog.Checked;
            CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ResizeLetterToA4 = this.ckEdtResizeLetterToA4.Checked;
            CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.AlwaysPrintInBlack = this.ckEdtAlwaysPrintInBlack.Checked;
            CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ShowReportMarginWarning = this.ckEdtShowReportMarginWarning.Checked;
            CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.UseReportMargin= this.ckEdtUseReportMargin.Checked;
            // Convert.ToInt32 on a decimal rounds to the nearest integer, with halves going to the
            // even number, so a value of 2.5 would store 2 and 3.5 would store 4.
            CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ReportMarginLeft = Convert.ToInt32(this.spEdtLeftMargin.Value);
            CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ReportMarginRight = Convert.ToInt32(this.spEdtRightMargin.Value);
            CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ReportMarginTop = Convert.ToInt32(this.spEdtTopMargin.Value);
            CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.ReportMarginBottom = Convert.ToInt32(this.spEdtBottomMargin.Value);
            CYDETOR.Application.ThreadForm.CurrentUserDeviceSetting.SetLabelPaddingToZero = this.ckEdtSetLabelPaddingToZero.Checked;
         
            // Persisting comes after all fields are assigned, so the store sees one complete set
            // of values.
            CYDETOR.Application.ThreadForm.SaveCurrentUserDeviceSetting();
        }

        /// <summary>
        /// Only this handler saves; the button also carries DialogResult.OK, so a modal caller sees
        /// OK after Close.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            this.SaveCurrentUserDeviceSetting();
            // Close follows the save, so the form is still open if saving throws.
            this.Close();
        }

        protected override void Dispose(bool disposing)
        {
            // Only the managed components container is released here, and only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout, captions, masks and colours come from the form's resource file through
        /// ApplyResources and GetString, so visible text and positions are not in this code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCurrentUserDeviceSetting));
            this.grpCtrlReportOption = new DevExpress.XtraEditors.GroupControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.ckEdtUseReportMargin = new DevExpress.XtraEditors.CheckEdit();
            this.groupControl1 = new DevExpress.XtraEditors.GroupControl();
            this.spEdtLeftMargin = new DevExpress.XtraEditors.SpinEdit();
            this.spEdtTopMargin = new DevExpress.XtraEditors.SpinEdit();
            this.spEdtRightMargin = new DevExpress.XtraEditors.SpinEdit();
            this.spEdtBottomMargin = new DevExpress.XtraEditors.SpinEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.ckEdtShowReportMarginWarning = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtAlwaysPrintInBlack = new DevExpress.XtraEditors.CheckEdit();
            this.chkEdtShowPrintDialog = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtResizeLetterToA4 = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.ckEdtSetLabelPaddingToZero = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.grpCtrlReportOption)).BeginInit();
            this.grpCtrlReportOption.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseReportMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).BeginInit();
            this.groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtLeftMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtTopMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtRightMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtBottomMargin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowReportMarginWarning.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAlwaysPrintInBlack.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowPrintDialog.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtResizeLetterToA4.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSetLabelPaddingToZero.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // grpCtrlReportOption
            // 
            this.grpCtrlReportOption.Controls.Add(this.labelControl1);
            this.grpCtrlReportOption.Controls.Add(this.ckEdtUseReportMargin);
            this.grpCtrlReportOption.Controls.Add(this.groupControl1);
            this.grpCtrlReportOption.Controls.Add(this.ckEdtShowReportMarginWarning);
            this.grpCtrlReportOption.Controls.Add(this.ckEdtAlwaysPrintInBlack);
            this.grpCtrlReportOption.Controls.Add(this.chkEdtShowPrintDialog);
            this.grpCtrlReportOption.Controls.Add(this.ckEdtResizeLetterToA4);
            resources.ApplyResources(this.grpCtrlReportOption, "grpCtrlReportOption");
            this.grpCtrlReportOption.Name = "grpCtrlReportOption";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl1.Appearance.ForeColor")));
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // ckEdtUseReportMargin
            // 
            resources.ApplyResources(this.ckEdtUseReportMargin, "ckEdtUseReportMargin");
            this.ckEdtUseReportMargin.Name = "ckEdtUseReportMargin";
            this.ckEdtUseReportMargin.Properties.Caption = resources.GetString("ckEdtUseReportMargin.Properties.Caption");
            // 
            // groupControl1
            // 
            this.groupControl1.Controls.Add(this.spEdtLeftMargin);
            this.groupControl1.Controls.Add(this.spEdtTopMargin);
            this.groupControl1.Controls.Add(this.spEdtRightMargin);
            this.groupControl1.Controls.Add(this.spEdtBottomMargin);
            this.groupControl1.Controls.Add(this.label6);
            this.groupControl1.Controls.Add(this.label1);
            this.groupControl1.Controls.Add(this.label2);
            this.groupControl1.Controls.Add(this.label3);
            resources.ApplyResources(this.groupControl1, "groupControl1");
            this.groupControl1.Name = "groupControl1";
            // 
            // spEdtLeftMargin
            // 
            resources.ApplyResources(this.spEdtLeftMargin, "spEdtLeftMargin");
            this.spEdtLeftMargin.Name = "spEdtLeftMargin";
            this.spEdtLeftMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtLeftMargin.Properties.IsFloatValue = false;
            this.spEdtLeftMargin.Properties.Mask.EditMask = resources.GetString("spEdtLeftMargin.Properties.Mask.EditMask");
            // 
            // spEdtTopMargin
            // 
            resources.ApplyResources(this.spEdtTopMargin, "spEdtTopMargin");
            this.spEdtTopMargin.Name = "spEdtTopMargin";
            this.spEdtTopMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtTopMargin.Properties.IsFloatValue = false;
            this.spEdtTopMargin.Properties.Mask.EditMask = resources.GetString("spEdtTopMargin.Properties.Mask.EditMask");
            // 
            // spEdtRightMargin
            // 
            resources.ApplyResources(this.spEdtRightMargin, "spEdtRightMargin");
            this.spEdtRightMargin.Name = "spEdtRightMargin";
            this.spEdtRightMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtRightMargin.Properties.IsFloatValue = false;
            this.spEdtRightMargin.Properties.Mask.EditMask = resources.GetString("spEdtRightMargin.Properties.Mask.EditMask");
            // 
            // spEdtBottomMargin
            // 
            resources.ApplyResources(this.spEdtBottomMargin, "spEdtBottomMargin");
            this.spEdtBottomMargin.Name = "spEdtBottomMargin";
            this.spEdtBottomMargin.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spEdtBottomMargin.Properties.IsFloatValue = false;
            this.spEdtBottomMargin.Properties.Mask.EditMask = resources.GetString("spEdtBottomMargin.Properties.Mask.EditMask");
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // ckEdtShowReportMarginWarning
            // 
            resources.ApplyResources(this.ckEdtShowReportMarginWarning, "ckEdtShowReportMarginWarning");
            this.ckEdtShowReportMarginWarning.Name = "ckEdtShowReportMarginWarning";
            this.ckEdtShowReportMarginWarning.Properties.Caption = resources.GetString("ckEdtShowReportMarginWarning.Properties.Caption");
            // 
            // ckEdtAlwaysPrintInBlack
            // 
            resources.ApplyResources(this.ckEdtAlwaysPrintInBlack, "ckEdtAlwaysPrintInBlack");
            this.ckEdtAlwaysPrintInBlack.Name = "ckEdtAlwaysPrintInBlack";
            this.ckEdtAlwaysPrintInBlack.Properties.Caption = resources.GetString("ckEdtAlwaysPrintInBlack.Properties.Caption");
            // 
            // chkEdtShowPrintDialog
            // 
            resources.ApplyResources(this.chkEdtShowPrintDialog, "chkEdtShowPrintDialog");
            this.chkEdtShowPrintDialog.Name = "chkEdtShowPrintDialog";
            this.chkEdtShowPrintDialog.Properties.Caption = resources.GetString("chkEdtShowPrintDialog.Properties.Caption");
            // 
            // ckEdtResizeLetterToA4
            // 
            resources.ApplyResources(this.ckEdtResizeLetterToA4, "ckEdtResizeLetterToA4");
            this.ckEdtResizeLetterToA4.Name = "ckEdtResizeLetterToA4";
            this.ckEdtResizeLetterToA4.Properties.Caption = resources.GetString("ckEdtResizeLetterToA4.Properties.Caption");
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // ckEdtSetLabelPaddingToZero
            // 
            resources.ApplyResources(this.ckEdtSetLabelPaddingToZero, "ckEdtSetLabelPaddingToZero");
            this.ckEdtSetLabelPaddingToZero.Name = "ckEdtSetLabelPaddingToZero";
            this.ckEdtSetLabelPaddingToZero.Properties.Caption = resources.GetString("ckEdtSetLabelPaddingToZero.Properties.Caption");
            // 
            // FormCurrentUserDeviceSetting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ckEdtSetLabelPaddingToZero);
            this.Controls.Add(this.sbtnOK);
            this.Controls.Add(this.grpCtrlReportOption);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormCurrentUserDeviceSetting";
            ((System.ComponentModel.ISupportInitialize)(this.grpCtrlReportOption)).EndInit();
            this.grpCtrlReportOption.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtUseReportMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl1)).EndInit();
            this.groupControl1.ResumeLayout(false);
            this.groupControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtLeftMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtTopMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtRightMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spEdtBottomMargin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowReportMarginWarning.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtAlwaysPrintInBlack.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkEdtShowPrintDialog.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtResizeLetterToA4.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtSetLabelPaddingToZero.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
