/*
 * Shows a project hierarchy from a caller-supplied DataTable as a tree and lets the user pick one
 * node. Rows nest by matching ParentProjNo to ProjNo. On load the tree focuses a fixed default key
 * if it exists. Double-click or OK copies the focused node's ProjNo and Description into the
 * public properties, sets CanEdit only for leaf nodes, then closes the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using CYDETOR.Localization;
using DevExpress.XtraTreeList.Nodes;

namespace CYDETOR.TelroNex.GL.YearToDate {
    [CYDETOR.Application.SingleInstanceThreadFormAttribute]
    public class FormProject : DevExpress.XtraEditors.XtraForm {
        #region "Private Variables"
        /// <summary>
        /// False until a node is chosen; then true only if that node has no children.
        /// </summary>
        private bool myCanEdit = false;
        private string myProjNo;
        private string myProjDesc;
        #endregion

        #region "Designer Variables"
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColDesc2;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColDescription;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColProjNo;
        private DevExpress.XtraEditors.PanelControl panGrid;
        private DevExpress.XtraEditors.PanelControl panBottom;
        private DevExpress.XtraEditors.SimpleButton sBtnClose;
        private DevExpress.XtraTreeList.TreeList treeListProject;
        private DevExpress.XtraEditors.SimpleButton sBtnOK;
        #endregion

        #region "Public Properties"
        public bool CanEdit {
            get { return myCanEdit; }
            set { myCanEdit = value; }
        }

        public string ProjNo {
            get { return myProjNo; }
            set { myProjNo = value; }
        }

        public string ProjDesc {
            get { return myProjDesc; }
            set { myProjDesc = value; }
        }
        #endregion

        #region "Constructors"
        /// <summary>
        /// The table must supply ProjNo, ParentProjNo, Description, DisplayProjNo and Desc2, the
        /// field names the designer binds.
        /// </summary>
        public FormProject(DataTable TreeListSource) {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            this.treeListProject.DataSource = TreeListSource;

            this.Icon = Application.Icon;
        }
        #endregion

        private void FormProject_Load(object sender, EventArgs e) {
            // If no row has this key, focus is left wherever the tree list puts it.
            DevExpress.XtraTreeList.Nodes.TreeListNode objRootNode = this.treeListProject.FindNodeByKeyID("__#Def#__");
            if (objRootNode != null) {
                this.treeListProject.FocusedNode = objRootNode;
            }
        }

        /// <summary>
        /// With no focused node, the form stays open and the properties keep their earlier values.
        /// </summary>
        private void treeListProject_DoubleClick(object sender, EventArgs e) {
            DevExpress.XtraTreeList.Nodes.TreeListNode objNode = this.treeListProject.FocusedNode;
            if (objNode == null)
                return;

            if (objNode.HasChildren) {
                this.myCanEdit = false;
            } else {
                this.myCanEdit = true;
            }

            // Reads the key field ProjNo, not the DisplayProjNo value shown in the column.
            this.myProjNo = objNode.GetValue("ProjNo").ToString();
            this.myProjDesc = objNode.GetValue("Description").ToString();

            this.Close();
        }

        private void sBtnOK_Click(object sender, EventArgs e) {
            // Null arguments are fine because the double-click handler never reads sender or e.
            treeListProject_DoubleClick(null, null);
        }

        #region "Designer Code"
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProject));
            this.treeListColDesc2 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panGrid = new DevExpress.XtraEditors.PanelControl();
            this.treeListProject = new DevExpress.XtraTreeList.TreeList();
            this.treeListColDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.treeListColProjNo = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.panBottom = new DevExpress.XtraEditors.PanelControl();
            this.sBtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnClose = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.panGrid)).BeginInit();
            this.panGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListProject)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).BeginInit();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // treeListColDesc2
            // 
            resources.ApplyResources(this.treeListColDesc2, "treeListColDesc2");
            this.treeListColDesc2.FieldName = "Desc2";
            this.treeListColDesc2.Name = "treeListColDesc2";
            this.treeListColDesc2.OptionsColumn.AllowFocus = false;
            this.treeListColDesc2.OptionsColumn.AllowMove = false;
            this.treeListColDesc2.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColDesc2.OptionsColumn.AllowSize = false;
            this.treeListColDesc2.OptionsColumn.AllowSort = false;
            this.treeListColDesc2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // panGrid
            // 
            this.panGrid.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panGrid.Controls.Add(this.treeListProject);
            resources.ApplyResources(this.panGrid, "panGrid");
            this.panGrid.Name = "panGrid";
            // 
            // treeListProject
            // 
            this.treeListProject.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.Empty.BackColor")));
            this.treeListProject.Appearance.Empty.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.Empty.ForeColor")));
            this.treeListProject.Appearance.Empty.Options.UseBackColor = true;
            this.treeListProject.Appearance.Empty.Options.UseForeColor = true;
            this.treeListProject.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.EvenRow.BackColor")));
            this.treeListProject.Appearance.EvenRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListProject.Appearance.EvenRow.GradientMode")));
            this.treeListProject.Appearance.EvenRow.Options.UseBackColor = true;
            this.treeListProject.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.FocusedCell.BackColor")));
            this.treeListProject.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.FocusedCell.ForeColor")));
            this.treeListProject.Appearance.FocusedCell.Options.UseBackColor = true;
            this.treeListProject.Appearance.FocusedCell.Options.UseForeColor = true;
            this.treeListProject.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.FocusedRow.BackColor")));
            this.treeListProject.Appearance.FocusedRow.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.FocusedRow.BackColor2")));
            this.treeListProject.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.FocusedRow.ForeColor")));
            this.treeListProject.Appearance.FocusedRow.Options.UseBackColor = true;
            this.treeListProject.Appearance.FocusedRow.Options.UseForeColor = true;
            this.treeListProject.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.FooterPanel.BackColor")));
            this.treeListProject.Appearance.FooterPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.FooterPanel.BackColor2")));
            this.treeListProject.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.FooterPanel.BorderColor")));
            this.treeListProject.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.FooterPanel.ForeColor")));
            this.treeListProject.Appearance.FooterPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListProject.Appearance.FooterPanel.GradientMode")));
            this.treeListProject.Appearance.FooterPanel.Options.UseBackColor = true;
            this.treeListProject.Appearance.FooterPanel.Options.UseBorderColor = true;
            this.treeListProject.Appearance.FooterPanel.Options.UseForeColor = true;
            this.treeListProject.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.GroupButton.BackColor")));
            this.treeListProject.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.GroupButton.BorderColor")));
            this.treeListProject.Appearance.GroupButton.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.GroupButton.ForeColor")));
            this.treeListProject.Appearance.GroupButton.Options.UseBackColor = true;
            this.treeListProject.Appearance.GroupButton.Options.UseBorderColor = true;
            this.treeListProject.Appearance.GroupButton.Options.UseForeColor = true;
            this.treeListProject.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.GroupFooter.BackColor")));
            this.treeListProject.Appearance.GroupFooter.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.GroupFooter.BackColor2")));
            this.treeListProject.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.GroupFooter.BorderColor")));
            this.treeListProject.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.GroupFooter.ForeColor")));
            this.treeListProject.Appearance.GroupFooter.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListProject.Appearance.GroupFooter.GradientMode")));
            this.treeListProject.Appearance.GroupFooter.Options.UseBackColor = true;
            this.treeListProject.Appearance.GroupFooter.Options.UseBorderColor = true;
            this.treeListProject.Appearance.GroupFooter.Options.UseForeColor = true;
            this.treeListProject.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.HeaderPanel.BackColor")));
            this.treeListProject.Appearance.HeaderPanel.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.HeaderPanel.BackColor2")));
            this.treeListProject.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.HeaderPanel.BorderColor")));
            this.treeListProject.Appearance.HeaderPanel.Font = ((System.Drawing.Font)(resources.GetObject("treeListProject.Appearance.HeaderPanel.Font")));
            this.treeListProject.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.HeaderPanel.ForeColor")));
            this.treeListProject.Appearance.HeaderPanel.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("treeListProject.Appearance.HeaderPanel.GradientMode")));
            this.treeListProject.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.treeListProject.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.treeListProject.Appearance.HeaderPanel.Options.UseFont = true;
            this.treeListProject.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.treeListProject.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.HideSelectionRow.BackColor")));
            this.treeListProject.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.HideSelectionRow.ForeColor")));
            this.treeListProject.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.treeListProject.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.treeListProject.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.HorzLine.BackColor")));
            this.treeListProject.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.HorzLine.ForeColor")));
            this.treeListProject.Appearance.HorzLine.Options.UseBackColor = true;
            this.treeListProject.Appearance.HorzLine.Options.UseForeColor = true;
            this.treeListProject.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.OddRow.BackColor")));
            this.treeListProject.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.OddRow.ForeColor")));
            this.treeListProject.Appearance.OddRow.Options.UseBackColor = true;
            this.treeListProject.Appearance.OddRow.Options.UseForeColor = true;
            this.treeListProject.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.Preview.BackColor")));
            this.treeListProject.Appearance.Preview.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.Preview.BackColor2")));
            this.treeListProject.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("treeListProject.Appearance.Preview.Font")));
            this.treeListProject.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.Preview.ForeColor")));
            this.treeListProject.Appearance.Preview.Options.UseBackColor = true;
            this.treeListProject.Appearance.Preview.Options.UseFont = true;
            this.treeListProject.Appearance.Preview.Options.UseForeColor = true;
            this.treeListProject.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.Row.BackColor")));
            this.treeListProject.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.Row.ForeColor")));
            this.treeListProject.Appearance.Row.Options.UseBackColor = true;
            this.treeListProject.Appearance.Row.Options.UseForeColor = true;
            this.treeListProject.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.SelectedRow.BackColor")));
            this.treeListProject.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.SelectedRow.ForeColor")));
            this.treeListProject.Appearance.SelectedRow.Options.UseBackColor = true;
            this.treeListProject.Appearance.SelectedRow.Options.UseForeColor = true;
            this.treeListProject.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.VertLine.BackColor")));
            this.treeListProject.Appearance.VertLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeListProject.Appearance.VertLine.ForeColor")));
            this.treeListProject.Appearance.VertLine.Options.UseBackColor = true;
            this.treeListProject.Appearance.VertLine.Options.UseForeColor = true;
            this.treeListProject.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColDescription,
            this.treeListColDesc2,
            this.treeListColProjNo});
            resources.ApplyResources(this.treeListProject, "treeListProject");
            this.treeListProject.KeyFieldName = "ProjNo";
            this.treeListProject.Name = "treeListProject";
            this.treeListProject.OptionsMenu.EnableFooterMenu = false;
            this.treeListProject.OptionsView.EnableAppearanceEvenRow = true;
            this.treeListProject.OptionsView.EnableAppearanceOddRow = true;
            this.treeListProject.OptionsView.ShowSummaryFooter = true;
            this.treeListProject.ParentFieldName = "ParentProjNo";
            this.treeListProject.DoubleClick += new System.EventHandler(this.treeListProject_DoubleClick);
            // 
            // treeListColDescription
            // 
            resources.ApplyResources(this.treeListColDescription, "treeListColDescription");
            this.treeListColDescription.FieldName = "Description";
            this.treeListColDescription.Name = "treeListColDescription";
            this.treeListColDescription.OptionsColumn.AllowFocus = false;
            this.treeListColDescription.OptionsColumn.AllowMove = false;
            this.treeListColDescription.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColDescription.OptionsColumn.AllowSize = false;
            this.treeListColDescription.OptionsColumn.AllowSort = false;
            this.treeListColDescription.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // treeListColProjNo
            // 
            resources.ApplyResources(this.treeListColProjNo, "treeListColProjNo");
            this.treeListColProjNo.FieldName = "DisplayProjNo";
            this.treeListColProjNo.Name = "treeListColProjNo";
            this.treeListColProjNo.OptionsColumn.AllowFocus = false;
            this.treeListColProjNo.OptionsColumn.AllowMove = false;
            this.treeListColProjNo.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.treeListColProjNo.OptionsColumn.AllowSize = false;
            this.treeListColProjNo.OptionsColumn.AllowSort = false;
            this.treeListColProjNo.OptionsColumn.ShowInCustomizationForm = false;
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
            // FormProject
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.panGrid);
            this.Controls.Add(this.panBottom);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MinimizeBox = false;
            this.Name = "FormProject";
            this.Load += new System.EventHandler(this.FormProject_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panGrid)).EndInit();
            this.panGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeListProject)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panBottom)).EndInit();
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
