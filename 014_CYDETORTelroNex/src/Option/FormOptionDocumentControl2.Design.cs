/*
 * Lays out the option page as one panel holding eight check boxes. Each box takes its caption and
 * layout from form resources and is wired to Modified, so any toggle marks the page as changed.
 * The page's state fields are also declared here: the database setting, the modified flag and the
 * loaded flag.
 */
namespace CYDETOR.TelroNex.Option {
    partial class FormOptionDocumentControl2 {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormOptionDocumentControl2));
            this.pnlMisc = new System.Windows.Forms.Panel();
            this.ckEdtCanEditPostToStock = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCanEditPostToGL = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowSummaryFooter = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtShowInstantInfo = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPostToStock = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCanEditUnitPrice = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtPostToGL = new DevExpress.XtraEditors.CheckEdit();
            this.ckEdtCanEditTransferredDocuments = new DevExpress.XtraEditors.CheckEdit();
            this.pnlMisc.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCanEditPostToStock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCanEditPostToGL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowSummaryFooter.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowInstantInfo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostToStock.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCanEditUnitPrice.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostToGL.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCanEditTransferredDocuments.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMisc
            // 
            this.pnlMisc.Controls.Add(this.ckEdtCanEditPostToStock);
            this.pnlMisc.Controls.Add(this.ckEdtCanEditPostToGL);
            this.pnlMisc.Controls.Add(this.ckEdtShowSummaryFooter);
            this.pnlMisc.Controls.Add(this.ckEdtShowInstantInfo);
            this.pnlMisc.Controls.Add(this.ckEdtPostToStock);
            this.pnlMisc.Controls.Add(this.ckEdtCanEditUnitPrice);
            this.pnlMisc.Controls.Add(this.ckEdtPostToGL);
            this.pnlMisc.Controls.Add(this.ckEdtCanEditTransferredDocuments);
            resources.ApplyResources(this.pnlMisc, "pnlMisc");
            this.pnlMisc.Name = "pnlMisc";
            // 
            // ckEdtCanEditPostToStock
            // 
            resources.ApplyResources(this.ckEdtCanEditPostToStock, "ckEdtCanEditPostToStock");
            this.ckEdtCanEditPostToStock.Name = "ckEdtCanEditPostToStock";
            this.ckEdtCanEditPostToStock.Properties.Caption = resources.GetString("ckEdtCanEditPostToStock.Properties.Caption");
            this.ckEdtCanEditPostToStock.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCanEditPostToGL
            // 
            resources.ApplyResources(this.ckEdtCanEditPostToGL, "ckEdtCanEditPostToGL");
            this.ckEdtCanEditPostToGL.Name = "ckEdtCanEditPostToGL";
            this.ckEdtCanEditPostToGL.Properties.Caption = resources.GetString("ckEdtCanEditPostToGL.Properties.Caption");
            this.ckEdtCanEditPostToGL.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtShowSummaryFooter
            // 
            resources.ApplyResources(this.ckEdtShowSummaryFooter, "ckEdtShowSummaryFooter");
            this.ckEdtShowSummaryFooter.Name = "ckEdtShowSummaryFooter";
            this.ckEdtShowSummaryFooter.Properties.Caption = resources.GetString("ckEdtShowSummaryFooter.Properties.Caption");
            this.ckEdtShowSummaryFooter.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtShowInstantInfo
            // 
            resources.ApplyResources(this.ckEdtShowInstantInfo, "ckEdtShowInstantInfo");
            this.ckEdtShowInstantInfo.Name = "ckEdtShowInstantInfo";
            this.ckEdtShowInstantInfo.Properties.Caption = resources.GetString("ckEdtShowInstantInfo.Properties.Caption");
            this.ckEdtShowInstantInfo.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPostToStock
            // 
            resources.ApplyResources(this.ckEdtPostToStock, "ckEdtPostToStock");
            this.ckEdtPostToStock.Name = "ckEdtPostToStock";
            this.ckEdtPostToStock.Properties.Caption = resources.GetString("ckEdtPostToStock.Properties.Caption");
            this.ckEdtPostToStock.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCanEditUnitPrice
            // 
            resources.ApplyResources(this.ckEdtCanEditUnitPrice, "ckEdtCanEditUnitPrice");
            this.ckEdtCanEditUnitPrice.Name = "ckEdtCanEditUnitPrice";
            this.ckEdtCanEditUnitPrice.Properties.Caption = resources.GetString("ckEdtCanEditUnitPrice.Properties.Caption");
            this.ckEdtCanEditUnitPrice.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtPostToGL
            // 
            resources.ApplyResources(this.ckEdtPostToGL, "ckEdtPostToGL");
            this.ckEdtPostToGL.Name = "ckEdtPostToGL";
            this.ckEdtPostToGL.Properties.Caption = resources.GetString("ckEdtPostToGL.Properties.Caption");
            this.ckEdtPostToGL.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // ckEdtCanEditTransferredDocuments
            // 
            resources.ApplyResources(this.ckEdtCanEditTransferredDocuments, "ckEdtCanEditTransferredDocuments");
            this.ckEdtCanEditTransferredDocuments.Name = "ckEdtCanEditTransferredDocuments";
            this.ckEdtCanEditTransferredDocuments.Properties.Caption = resources.GetString("ckEdtCanEditTransferredDocuments.Properties.Caption");
            this.ckEdtCanEditTransferredDocuments.CheckedChanged += new System.EventHandler(this.Modified);
            // 
            // FormOptionDocumentControl2
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.pnlMisc);
            this.Name = "FormOptionDocumentControl2";
            this.pnlMisc.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCanEditPostToStock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCanEditPostToGL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowSummaryFooter.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtShowInstantInfo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostToStock.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCanEditUnitPrice.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtPostToGL.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ckEdtCanEditTransferredDocuments.Properties)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.CheckEdit ckEdtCanEditPostToGL;
        private DevExpress.XtraEditors.CheckEdit ckEdtCanEditPostToStock;
        private DevExpress.XtraEditors.CheckEdit ckEdtCanEditTransferredDocuments;
        private DevExpress.XtraEditors.CheckEdit ckEdtCanEditUnitPrice;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostToGL;
        private DevExpress.XtraEditors.CheckEdit ckEdtPostToStock;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowInstantInfo;
        private DevExpress.XtraEditors.CheckEdit ckEdtShowSummaryFooter;
        private System.Windows.Forms.Panel pnlMisc;

        /// <summary>
        /// Database setting given to the constructor; every load and save opens the registry
        /// through it.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Set by Modified and cleared after the first load; SaveData writes only while it is true.
        /// </summary>
        private bool myModified;
        private bool myLoaded;
    }
}
