namespace CYDETOR.TelroNex.CommonAccounting.Stock
{
    partial class UCPOSPricePlan
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.ImageList imageList1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton sbtnPricePlanUndo;
        private DevExpress.XtraEditors.SimpleButton sbtnPricePlanDelete;
        private DevExpress.XtraEditors.SimpleButton sbtnPricePlanAdd;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.SimpleButton sbtnApplyToAllLocations;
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCPOSPricePlan));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnApplyToAllLocations = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnPricePlanUndo = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnPricePlanDelete = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnPricePlanAdd = new DevExpress.XtraEditors.SimpleButton();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Magenta;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.sbtnApplyToAllLocations);
            this.panelControl3.Controls.Add(this.sbtnPricePlanUndo);
            this.panelControl3.Controls.Add(this.sbtnPricePlanDelete);
            this.panelControl3.Controls.Add(this.sbtnPricePlanAdd);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(454, 23);
            this.panelControl3.TabIndex = 2;
            // 
            // sbtnApplyToAllLocations
            // 
            this.sbtnApplyToAllLocations.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.sbtnApplyToAllLocations.Location = new System.Drawing.Point(254, 2);
            this.sbtnApplyToAllLocations.Name = "sbtnApplyToAllLocations";
            this.sbtnApplyToAllLocations.Size = new System.Drawing.Size(197, 19);
            this.sbtnApplyToAllLocations.TabIndex = 6;
            this.sbtnApplyToAllLocations.Text = "Apply Same Price to All Locations";
            this.sbtnApplyToAllLocations.Click += new System.EventHandler(this.sbtnApplyToAllLocations_Click);
            // 
            // sbtnPricePlanUndo
            // 
            this.sbtnPricePlanUndo.Image = ((System.Drawing.Image)(resources.GetObject("sbtnPricePlanUndo.Image")));
            this.sbtnPricePlanUndo.Location = new System.Drawing.Point(44, 0);
            this.sbtnPricePlanUndo.Name = "sbtnPricePlanUndo";
            this.sbtnPricePlanUndo.Size = new System.Drawing.Size(23, 23);
            this.sbtnPricePlanUndo.TabIndex = 4;
            this.sbtnPricePlanUndo.Click += new System.EventHandler(this.sbtnPricePlanUndo_Click);
            // 
            // sbtnPricePlanDelete
            // 
            this.sbtnPricePlanDelete.ImageIndex = 1;
            this.sbtnPricePlanDelete.ImageList = this.imageList1;
            this.sbtnPricePlanDelete.Location = new System.Drawing.Point(22, 0);
            this.sbtnPricePlanDelete.Name = "sbtnPricePlanDelete";
            this.sbtnPricePlanDelete.Size = new System.Drawing.Size(23, 23);
            this.sbtnPricePlanDelete.TabIndex = 1;
            this.sbtnPricePlanDelete.TabStop = false;
            this.sbtnPricePlanDelete.Click += new System.EventHandler(this.sbtnPricePlanDelete_Click);
            // 
            // sbtnPricePlanAdd
            // 
            this.sbtnPricePlanAdd.ImageIndex = 0;
            this.sbtnPricePlanAdd.ImageList = this.imageList1;
            this.sbtnPricePlanAdd.Location = new System.Drawing.Point(0, 0);
            this.sbtnPricePlanAdd.Name = "sbtnPricePlanAdd";
            this.sbtnPricePlanAdd.Size = new System.Drawing.Size(23, 23);
            this.sbtnPricePlanAdd.TabIndex = 0;
            this.sbtnPricePlanAdd.TabStop = false;
            this.sbtnPricePlanAdd.Click += new System.EventHandler(this.sbtnPricePlanAdd_Click);
            // 
            // gridControl1
            // 
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridControl1.Location = new System.Drawing.Point(0, 23);
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.Size = new System.Drawing.Size(454, 127);
            this.gridControl1.TabIndex = 3;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // UCPOSPricePlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.gridControl1);
            this.Controls.Add(this.panelControl3);
            this.Name = "UCPOSPricePlan";
            this.Size = new System.Drawing.Size(454, 150);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
