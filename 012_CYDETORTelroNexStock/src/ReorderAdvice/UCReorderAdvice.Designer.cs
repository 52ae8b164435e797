namespace CYDETOR.TelroNex.Stock.ReorderAdvice
{
    partial class UCReorderAdvice
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCReorderAdvice));
            this.gctrReport = new DevExpress.XtraGrid.GridControl();
            this.gvReorder = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemFurtherDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroupDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemTypeDesc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMinQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMaxQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colNormalLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colReOQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAvailableQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationAdd1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationAdd2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationAdd3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationAdd4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocationNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReorder)).BeginInit();
            this.SuspendLayout();
            // 
            // gctrReport
            // 
            resources.ApplyResources(this.gctrReport, "gctrReport");
            this.gctrReport.EmbeddedNavigator.AccessibleDescription = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleDescription");
            this.gctrReport.EmbeddedNavigator.AccessibleName = resources.GetString("gctrReport.EmbeddedNavigator.AccessibleName");
            this.gctrReport.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gctrReport.EmbeddedNavigator.Anchor")));
            this.gctrReport.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImage")));
            this.gctrReport.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gctrReport.EmbeddedNavigator.BackgroundImageLayout")));
            this.gctrReport.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrReport.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrReport.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gctrReport.EmbeddedNavigator.ImeMode")));
            this.gctrReport.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gctrReport.EmbeddedNavigator.MaximumSize")));
            this.gctrReport.EmbeddedNavigator.Name = "";
            this.gctrReport.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gctrReport.EmbeddedNavigator.TextLocation")));
            this.gctrReport.EmbeddedNavigator.ToolTip = resources.GetString("gctrReport.EmbeddedNavigator.ToolTip");
            this.gctrReport.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gctrReport.EmbeddedNavigator.ToolTipIconType")));
            this.gctrReport.EmbeddedNavigator.ToolTipTitle = resources.GetString("gctrReport.EmbeddedNavigator.ToolTipTitle");
            this.gctrReport.MainView = this.gvReorder;
            this.gctrReport.Name = "gctrReport";
            this.gctrReport.UseEmbeddedNavigator = true;
            this.gctrReport.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReorder});
            // 
            // gvReorder
            // 
            resources.ApplyResources(this.gvReorder, "gvReorder");
            this.gvReorder.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colItemDesc,
            this.colItemFurtherDesc,
            this.colItemGroup,
            this.colItemGroupDesc,
            this.colItemType,
            this.colItemTypeDesc,
            this.colItemDesc2,
            this.colMinQty,
            this.colMaxQty,
            this.colNormalLevel,
            this.colReOLevel,
            this.colReOQty,
            this.colAvailableQty,
            this.colLocation,
            this.colLocationDescription,
            this.colLocationDesc2,
            this.colLocationAdd1,
            this.colLocationAdd2,
            this.colLocationAdd3,
            this.colLocationAdd4,
            this.colLocationPostCode,
            this.colLocationPhone1,
            this.colLocationPhone2,
            this.colLocationFax1,
            this.colLocationFax2,
            this.colLocationContact,
            this.colLocationNote,
            this.colUOM});
            this.gvReorder.GridControl = this.gctrReport;
            this.gvReorder.Name = "gvReorder";
            this.gvReorder.OptionsBehavior.Editable = false;
            this.gvReorder.OptionsView.EnableAppearanceEvenRow = true;
            this.gvReorder.OptionsView.EnableAppearanceOddRow = true;
            this.gvReorder.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            this.gvReorder.OptionsView.ShowFooter = true;
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            // 
            // colItemDesc
            // 
            resources.ApplyResources(this.colItemDesc, "colItemDesc");
            this.colItemDesc.FieldName = "ItemDesc";
            this.colItemDesc.Name = "colItemDesc";
            // 
            // colItemFurtherDesc
            // 
            resources.ApplyResources(this.colItemFurtherDesc, "colItemFurtherDesc");
            this.colItemFurtherDesc.FieldName = "FurtherDescription";
            this.colItemFurtherDesc.Name = "colItemFurtherDesc";
            this.colItemFurtherDesc.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            // 
            // colItemGroupDesc
            // 
            resources.ApplyResources(this.colItemGroupDesc, "colItemGroupDesc");
            this.colItemGroupDesc.FieldName = "ItemGroupDesc";
            this.colItemGroupDesc.Name = "colItemGroupDesc";
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            // 
            // colItemTypeDesc
            // 
            resources.ApplyResources(this.colItemTypeDesc, "colItemTypeDesc");
            this.colItemTypeDesc.FieldName = "ItemTypeDesc";
            this.colItemTypeDesc.Name = "colItemTypeDesc";
            // 
            // colItemDesc2
            // 
            resources.ApplyResources(this.colItemDesc2, "colItemDesc2");
            this.colItemDesc2.FieldName = "ItemDesc2";
            this.colItemDesc2.Name = "colItemDesc2";
            // 
            // colMinQty
            // 
            resources.ApplyResources(this.colMinQty, "colMinQty");
            this.colMinQty.FieldName = "MinQty";
            this.colMinQty.Name = "colMinQty";
            // 
            // colMaxQty
            // 
            resources.ApplyResources(this.colMaxQty, "colMaxQty");
            this.colMaxQty.FieldName = "MaxQty";
            this.colMaxQty.Name = "colMaxQty";
            // 
            // colNormalLevel
            // 
            resources.ApplyResources(this.colNormalLevel, "colNormalLevel");
            this.colNormalLevel.FieldName = "NormalLevel";
            this.colNormalLevel.Name = "colNormalLevel";
            // 
            // colReOLevel
            // 
            resources.ApplyResources(this.colReOLevel, "colReOLevel");
            this.colReOLevel.FieldName = "ReOLevel";
            this.colReOLevel.Name = "colReOLevel";
            // 
            // colReOQty
            // 
            resources.ApplyResources(this.colReOQty, "colReOQty");
            this.colReOQty.FieldName = "ReOQty";
            this.colReOQty.Name = "colReOQty";
            // 
            // colAvailableQty
            // 
            resources.ApplyResources(this.colAvailableQty, "colAvailableQty");
            this.colAvailableQty.FieldName = "AvailableQty";
            this.colAvailableQty.Name = "colAvailableQty";
            this.colAvailableQty.OptionsColumn.AllowEdit = false;
            // 
            // colLocation
            // 
            resources.ApplyResources(this.colLocation, "colLocation");
            this.colLocation.FieldName = "Location";
            this.colLocation.Name = "colLocation";
            this.colLocation.OptionsColumn.AllowEdit = false;
            this.colLocation.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationDescription
            // 
            resources.ApplyResources(this.colLocationDescription, "colLocationDescription");
            this.colLocationDescription.FieldName = "LocationDescription";
            this.colLocationDescription.Name = "colLocationDescription";
            this.colLocationDescription.OptionsColumn.AllowEdit = false;
            this.colLocationDescription.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationDesc2
            // 
            resources.ApplyResources(this.colLocationDesc2, "colLocationDesc2");
            this.colLocationDesc2.FieldName = "LocationDesc2";
            this.colLocationDesc2.Name = "colLocationDesc2";
            this.colLocationDesc2.OptionsColumn.AllowEdit = false;
            this.colLocationDesc2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationAdd1
            // 
            resources.ApplyResources(this.colLocationAdd1, "colLocationAdd1");
            this.colLocationAdd1.FieldName = "LocationAdd1";
            this.colLocationAdd1.Name = "colLocationAdd1";
            this.colLocationAdd1.OptionsColumn.AllowEdit = false;
            this.colLocationAdd1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationAdd2
            // 
            resources.ApplyResources(this.colLocationAdd2, "colLocationAdd2");
            this.colLocationAdd2.FieldName = "LocationAdd2";
            this.colLocationAdd2.Name = "colLocationAdd2";
            this.colLocationAdd2.OptionsColumn.AllowEdit = false;
            this.colLocationAdd2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationAdd3
            // 
            resources.ApplyResources(this.colLocationAdd3, "colLocationAdd3");
            this.colLocationAdd3.FieldName = "LocationAdd3";
            this.colLocationAdd3.Name = "colLocationAdd3";
            this.colLocationAdd3.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationAdd4
            // 
            resources.ApplyResources(this.colLocationAdd4, "colLocationAdd4");
            this.colLocationAdd4.FieldName = "LocationAdd4";
            this.colLocationAdd4.Name = "colLocationAdd4";
            this.colLocationAdd4.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationPostCode
            // 
            resources.ApplyResources(this.colLocationPostCode, "colLocationPostCode");
            this.colLocationPostCode.FieldName = "LocationPostCode";
            this.colLocationPostCode.Name = "colLocationPostCode";
            this.colLocationPostCode.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationPhone1
            // 
            resources.ApplyResources(this.colLocationPhone1, "colLocationPhone1");
            this.colLocationPhone1.FieldName = "LocationPhone1";
            this.colLocationPhone1.Name = "colLocationPhone1";
            this.colLocationPhone1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationPhone2
            // 
            resources.ApplyResources(this.colLocationPhone2, "colLocationPhone2");
            this.colLocationPhone2.FieldName = "LocationPhone2";
            this.colLocationPhone2.Name = "colLocationPhone2";
            this.colLocationPhone2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationFax1
            // 
            resources.ApplyResources(this.colLocationFax1, "colLocationFax1");
            this.colLocationFax1.FieldName = "LocationFax1";
            this.colLocationFax1.Name = "colLocationFax1";
            this.colLocationFax1.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationFax2
            // 
            resources.ApplyResources(this.colLocationFax2, "colLocationFax2");
            this.colLocationFax2.FieldName = "LocationFax2";
            this.colLocationFax2.Name = "colLocationFax2";
            this.colLocationFax2.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationContact
            // 
            resources.ApplyResources(this.colLocationContact, "colLocationContact");
            this.colLocationContact.FieldName = "LocationContact";
            this.colLocationContact.Name = "colLocationContact";
            this.colLocationContact.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLocationNote
            // 
            resources.ApplyResources(this.colLocationNote, "colLocationNote");
            this.colLocationNote.FieldName = "LocationNote";
            this.colLocationNote.Name = "colLocationNote";
            this.colLocationNote.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // UCReorderAdvice
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gctrReport);
            this.Name = "UCReorderAdvice";
            ((System.ComponentModel.ISupportInitialize)(this.gctrReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReorder)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gctrReport;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReorder;
        private ReorderAdviceFormHelper myFormHelper;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemFurtherDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroupDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colItemTypeDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colMinQty;
        private DevExpress.XtraGrid.Columns.GridColumn colMaxQty;
        private DevExpress.XtraGrid.Columns.GridColumn colNormalLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colReOLevel;
        private DevExpress.XtraGrid.Columns.GridColumn colReOQty;
        private DevExpress.XtraGrid.Columns.GridColumn colAvailableQty;
        private DevExpress.XtraGrid.Columns.GridColumn colLocation;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationAdd1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationAdd2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationAdd3;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationAdd4;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationPhone2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationFax2;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationContact;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationNote;
        private DevExpress.XtraGrid.Columns.GridColumn colLocationPostCode;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
    }
}
