namespace CYDETOR.TelroNex.GL.LastYearBalance
{
    partial class FormDepartment
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDepartment));
            this.panGrid = new DevExpress.XtraEditors.PanelControl();
            this.treeListDepartment = new DevExpress.XtraTreeList.TreeList();
            this.treeListColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColDeptNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColDesc2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panBottom = new DevExpress.XtraEditors.PanelControl();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panGrid)).BeginInit();
            this.panGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListDepartment)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            this.panGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panGrid.Controls.Add(this.treeListDepartment);
            resources.ApplyResources(this.panGrid, "panGrid");
            this.panGrid.Name = "panGrid";
            // 
            // treeListDepartment
            // 
            this.treeListDepartment.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.Empty.BackColor")));
            this.treeListDepartment.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.Empty.ForeColor")));
            this.treeListDepartment.Appearance.Empty.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.Empty.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.EvenRow.BackColor")));
            this.treeListDepartment.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListDepartment.Appearance.EvenRow.GradientMode")));
            this.treeListDepartment.Appearance.EvenRow.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.FocusedCell.BackColor")));
            this.treeListDepartment.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.FocusedCell.ForeColor")));
            this.treeListDepartment.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.FocusedCell.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.FocusedRow.BackColor")));
            this.treeListDepartment.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.FocusedRow.BackColor2")));
            this.treeListDepartment.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.FocusedRow.ForeColor")));
            this.treeListDepartment.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.FocusedRow.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.FooterPanel.BackColor")));
            this.treeListDepartment.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.FooterPanel.BackColor2")));
            this.treeListDepartment.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.FooterPanel.BorderColor")));
            this.treeListDepartment.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.FooterPanel.ForeColor")));
            this.treeListDepartment.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListDepartment.Appearance.FooterPanel.GradientMode")));
            this.treeListDepartment.Appearance.FooterPanel.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.treeListDepartment.Appearance.FooterPanel.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.GroupButton.BackColor")));
            this.treeListDepartment.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.GroupButton.BorderColor")));
            this.treeListDepartment.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.GroupButton.ForeColor")));
            this.treeListDepartment.Appearance.GroupButton.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.GroupButton.Options.UseBorderColor = true;
            this.treeListDepartment.Appearance.GroupButton.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.GroupFooter.BackColor")));
            this.treeListDepartment.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.GroupFooter.BackColor2")));
            this.treeListDepartment.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.GroupFooter.BorderColor")));
            this.treeListDepartment.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.GroupFooter.ForeColor")));
            this.treeListDepartment.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListDepartment.Appearance.GroupFooter.GradientMode")));
            this.treeListDepartment.Appearance.GroupFooter.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.treeListDepartment.Appearance.GroupFooter.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.HeaderPanel.BackColor")));
            this.treeListDepartment.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.HeaderPanel.BackColor2")));
            this.treeListDepartment.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.HeaderPanel.BorderColor")));
            this.treeListDepartment.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("treeListDepartment.Appearance.HeaderPanel.Font")));
            this.treeListDepartment.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.HeaderPanel.ForeColor")));
            this.treeListDepartment.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListDepartment.Appearance.HeaderPanel.GradientMode")));
            this.treeListDepartment.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.treeListDepartment.Appearance.HeaderPanel.Options.UseFont = true;
            this.treeListDepartment.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.HideSelectionRow.BackColor")));
            this.treeListDepartment.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.HideSelectionRow.ForeColor")));
            this.treeListDepartment.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.HorzLine.BackColor")));
            this.treeListDepartment.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.HorzLine.ForeColor")));
            this.treeListDepartment.Appearance.HorzLine.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.HorzLine.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.OddRow.BackColor")));
            this.treeListDepartment.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.OddRow.ForeColor")));
            this.treeListDepartment.Appearance.OddRow.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.OddRow.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.Preview.BackColor")));
            this.treeListDepartment.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.Preview.BackColor2")));
            this.treeListDepartment.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("treeListDepartment.Appearance.Preview.Font")));
            this.treeListDepartment.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.Preview.ForeColor")));
            this.treeListDepartment.Appearance.Preview.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.Preview.Options.UseFont = true;
            this.treeListDepartment.Appearance.Preview.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.Row.BackColor")));
            this.treeListDepartment.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.Row.ForeColor")));
            this.treeListDepartment.Appearance.Row.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.Row.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.SelectedRow.BackColor")));
            this.treeListDepartment.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.SelectedRow.ForeColor")));
            this.treeListDepartment.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.SelectedRow.Options.UseForeColor = true;
            this.treeListDepartment.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.VertLine.BackColor")));
            this.treeListDepartment.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListDepartment.Appearance.VertLine.ForeColor")));
            this.treeListDepartment.Appearance.VertLine.Options.UseBackColor = true;
            this.treeListDepartment.Appearance.VertLine.Options.UseForeColor = true;
            this.treeListDepartment.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColDescription,
            this.treeListColDeptNo,
            this.treeListColDesc2});
            resources.ApplyResources(this.treeListDepartment, "treeListDepartment");
            this.treeListDepartment.KeyFieldName = "DeptNo";
            this.treeListDepartment.Name = "treeListDepartment";
            this.treeListDepartment.OptionsMenu.EnableFooterMenu = false;
            this.treeListDepartment.OptionsView.EnableAppearanceEvenRow = true;
            this.treeListDepartment.OptionsView.EnableAppearanceOddRow = true;
            this.treeListDepartment.OptionsView.ShowSummaryFooter = true;
            this.treeListDepartment.ParentFieldName = "ParentDeptNo";
            this.treeListDepartment.DoubleClick += new System.EventHandler(this.treeListDepartment_DoubleClick);
            // 
            // treeListColDescription
            // 
            resources.ApplyResources(this.treeListColDescription, "treeListColDescription");
            this.treeListColDescription.FieldName = "Description";
            this.treeListColDescription.Name = "treeListColDescription";
            this.treeListColDescription.OptionsColumn.AllowFocus = false;
            this.treeListColDescription.OptionsColumn.AllowMove = false;
            this.treeListColDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColDescription.OptionsColumn.ReadOnly = true;
            // 
            // treeListColDeptNo
            // 
            resources.ApplyResources(this.treeListColDeptNo, "treeListColDeptNo");
            this.treeListColDeptNo.FieldName = "DisplayDeptNo";
            this.treeListColDeptNo.Name = "treeListColDeptNo";
            this.treeListColDeptNo.OptionsColumn.AllowFocus = false;
            this.treeListColDeptNo.OptionsColumn.ReadOnly = true;
            // 
            // treeListColDesc2
            // 
            resources.ApplyResources(this.treeListColDesc2, "treeListColDesc2");
            this.treeListColDesc2.FieldName = "Desc2";
            this.treeListColDesc2.Name = "treeListColDesc2";
            this.treeListColDesc2.OptionsColumn.ReadOnly = true;
            // 
            // panBottom
            // 
            this.panBottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panBottom.Controls.Add(this.sBtnOK);
            this.panBottom.Controls.Add(this.sBtnClose);
            resources.ApplyResources(this.panBottom, "panBottom");
            this.panBottom.Name = "panBottom";
            // 
            // sBtnOK
            // 
            resources.ApplyResources(this.sBtnOK, "sBtnOK");
            this.sBtnOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnOK.Name = "sBtnOK";
            this.sBtnOK.Click += new System.EventHandler(this.sBtnOK_Click);
            // 
            // sBtnClose
            // 
            resources.ApplyResources(this.sBtnClose, "sBtnClose");
            this.sBtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnClose.Name = "sBtnClose";
            // 
            // FormDepartment
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panGrid);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "FormDepartment";
            this.Load += new System.EventHandler(this.FormDepartment_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panGrid)).EndInit();
            this.panGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListDepartment)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColDesc2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColDeptNo;
        private DevExpress.XtraEditors.PanelControl panGrid;
        private DevExpress.XtraEditors.PanelControl panBottom;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraTreeList.TreeList treeListDepartment;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
    }
}
