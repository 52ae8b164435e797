/*
 * Shows a modal picker of items whose code or description partly matches what the user typed, and
 * returns the chosen item code. The static helpers check exact codes and build the match table,
 * and the caller passes that table to the constructor, which binds it to the main grid. Moving
 * focus in that grid reloads the lower grid with per-location balances for the focused item and
 * UOM. OK, Enter or a double-click on a row stores the focused row's ItemCode in SelectedItemCode
 * and closes with OK. When adding is allowed, the create link or the Insert key can create a new
 * item instead.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data;
using CYDETOR.Localization;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;


namespace CYDETOR.TelroNex.Invoicing
{
	public class FormPartialMatchItemCode : DevExpress.XtraEditors.XtraForm
	{
        /// <summary>
        /// Kept for the per-location balance query and the form-control helper, both of which run
        /// after construction.
        /// </summary>
        private CYDETOR.Data.DBSetting myDBSetting;
        private string myEnteredItemCode;
        /// <summary>
        /// Stays null until a row is confirmed or a new item is created, so a cancelled dialog
        /// reports null.
        /// </summary>
        private string mySelectedItemCode;
        /// <summary>
        /// Guards CreateNewItemCode itself, so the Insert key cannot bypass a hidden create link.
        /// </summary>
        private bool myCanAddNewItem;

		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.Panel pnBottom;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraGrid.GridControl gctrItem;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.GridControl gctrBalQtyByLocation;
		private System.Windows.Forms.Label labelItemCodeNotExist;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.HyperLinkEdit lblCreateNewItem;
        private DevExpress.XtraGrid.Views.Grid.GridView gvItem;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn colItemCode;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDescription;
        private DevExpress.XtraGrid.Columns.GridColumn colItemDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colItemType;
        private DevExpress.XtraGrid.Columns.GridColumn colItemGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colLeadTime;
        private DevExpress.XtraGrid.Columns.GridColumn colStockControl;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit6;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit5;
        private DevExpress.XtraGrid.Columns.GridColumn colUOM;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colShelf;
        private DevExpress.XtraGrid.Columns.GridColumn colBalQty;
        private DevExpress.XtraGrid.Views.Grid.GridView gvBalQtyByLocation;
        private DevExpress.XtraGrid.Columns.GridColumn subColLocation;
        private DevExpress.XtraGrid.Columns.GridColumn subColBalQty;

        public FormPartialMatchItemCode(CYDETOR.Data.DBSetting dbSetting, DataTable t, string enteredItemCode, bool canAddNewItem)
		{
			InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            this.Icon = CYDETOR.TelroNex.Application.Icon;
            myDBSetting = dbSetting;
            gctrItem.DataSource = t;
            myEnteredItemCode = enteredItemCode;
            myCanAddNewItem = canAddNewItem;
            lblCreateNewItem.Visible = canAddNewItem;
            // Default caption; the two cases below override it for input that starts with a space,
            // matching the search modes in GetPartialMatchItemCode.
            this.labelItemCodeNotExist.Text = Localizer.GetString(FormPartialMatchItemCodeStringId.ItemCodeNotExist, enteredItemCode);		
            // The Length check lets an empty string keep the default caption instead of failing on
            // index 0.
            if (enteredItemCode.Length > 0 && enteredItemCode[0] == ' ')
            {
                if (enteredItemCode.Length == 1)
                {
                    this.labelItemCodeNotExist.Text = Localizer.GetString(FormPartialMatchItemCodeStringId.PartialMatchAllItems);
                }
                else
                {
                    this.labelItemCodeNotExist.Text = Localizer.GetString(FormPartialMatchItemCodeStringId.PartialMatchDescription, enteredItemCode);
                }
            }
            new TelroNex.XtraUtils.CustomizeGridLayout(dbSetting, this.Name, this.gvItem);
		}

        /// <summary>
        /// True when at least one active Item row has exactly this code; the scalar COUNT is
        /// converted to int before comparing.
        /// </summary>
        public static bool IsValidAndActiveItemCode(CYDETOR.Data.DBSetting dbSetting, string itemCode)
        {
            return CYDETOR.Data.Convert.ToInt32(dbSetting.ExecuteScalar("SELECT COUNT(*) FROM Item WHERE ItemCode=? AND IsActive='T'", itemCode)) > 0;
        }

		/// <summary>
		/// Returns the code as stored in the Item table rather than the argument, or null when no
		/// active row matches.
		/// </summary>
		public static string GetOriginalItemCode(CYDETOR.Data.DBSetting dbSetting, string itemCode)
		{
            object o = dbSetting.ExecuteScalar("SELECT ItemCode FROM Item WHERE ItemCode=? AND IsActive='T'", itemCode);
            if (o != null)
                return o.ToString();
            else
                return null;
		}

        /// <summary>
        /// A leading space switches from code search to description search. " " returns every
        /// item/UOM pair, " bolt" matches "%bolt%" in Description or Desc2, and "AB" matches "%AB%"
        /// in ItemCode. Every mode joins ItemUOM, so an item appears once per UOM.
        /// </summary>
        public static DataTable GetPartialMatchItemCode(CYDETOR.Data.DBSetting dbSetting, string itemCode)
		{
            if (itemCode.Length > 0 && itemCode[0] == ' ')
            {
                if (itemCode.Length == 1)
                {
                    return dbSetting.GetDataTable("SELECT A.ItemCode, B.UOM, A.Description, A.Desc2, A.ItemType, A.ItemGroup, A.LeadTime, A.StockControl, B.Price, B.Shelf, B.BalQty FROM Item A, ItemUOM B WHERE A.ItemCode=B.ItemCode", false);
                }
                else
                {
                    // Trim drops the leading space marker and any trailing spaces before the text
                    // is wrapped in % wildcards.
                    string desc = itemCode.Trim();
                    return dbSetting.GetDataTable("SELECT A.ItemCode, B.UOM, A.Description, A.Desc2, A.ItemType, A.ItemGroup, A.LeadTime, A.StockControl, B.Price, B.Shelf, B.BalQty FROM Item A, ItemUOM B WHERE A.ItemCode=B.ItemCode AND ((A.Description LIKE @Desc) OR (A.Desc2 LIKE @Desc))", false,
                        new System.Data.SqlClient.SqlParameter("@Desc", "%" + desc + "%"));
                }
            }
            else
                return dbSetting.GetDataTable("SELECT A.ItemCode, B.UOM, A.Description, A.Desc2, A.ItemType, A.ItemGroup, A.LeadTime, A.StockControl, B.Price, B.Shelf, B.BalQty FROM Item A, ItemUOM B WHERE A.ItemCode=B.ItemCode AND (A.ItemCode LIKE @ItemCode)", false,
                    new System.Data.SqlClient.SqlParameter("@ItemCode", "%" + itemCode + "%"));
		}

		/// <summary>
		/// Read by the caller after the dialog closes with OK.
		/// </summary>
		public string SelectedItemCode
		{
			get { return mySelectedItemCode; }
		}



		/// <summary>
		/// When no data row is focused, for example on an empty grid, nothing is stored and the
		/// dialog stays open.
		/// </summary>
		private void sbtnOK_Click(object sender, System.EventArgs e)
		{
            DataRow row = gvItem.GetDataRow(gvItem.FocusedRowHandle);
            if (row != null)
            {
                mySelectedItemCode = row["ItemCode"].ToString();
                base.DialogResult = DialogResult.OK;
            }
		}

		/// <summary>
		/// Called from the Load handler, after the constructor has already bound the item table.
		/// </summary>
		private void InitFormControls()
		{
            CYDETOR.TelroNex.XtraUtils.FormControlUtil formControlUtil = new CYDETOR.TelroNex.XtraUtils.FormControlUtil(myDBSetting);
            formControlUtil.AddField("BalQty", "Quantity");
            formControlUtil.InitControls(this);
		}


        /// <summary>
        /// Enter in the grid confirms only while OK is enabled; marking it handled stops the key
        /// from being processed further.
        /// </summary>
        private void gctrItem_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && sbtnOK.Enabled)
            {
                sbtnOK.PerformClick();
                e.Handled = true;
            }
        }

        private void FormPartialMatchItemCode_Load(object sender, EventArgs e)
        {
            // The option stored in Tag names the grid and OK button as not filtered for the Enter
            // key, so Enter pressed there can reach gctrItem_KeyDown.
            CYDETOR.Application.EnterKeyMessageFilter.FilterOption option = new CYDETOR.Application.EnterKeyMessageFilter.FilterOption();
            option.SetNoFilter(gctrItem.Name);
            option.SetNoFilter(sbtnOK.Name);
            this.Tag = option;
            this.InitFormControls();
            // Focuses the first row so that OK and Enter have a row to act on without the user
            // clicking first.
            gvItem.FocusedRowHandle = 0;
        }

        /// <summary>
        /// Hit-testing limits confirmation to double-clicks on a row, so clicks on headers or empty
        /// space do nothing.
        /// </summary>
        private void gvItem_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo gridHI = CYDETOR.XtraUtils.GridViewUtils.GetGridHitInfo((GridView)sender);
            if (gridHI.InRow)
            {
                sbtnOK.PerformClick();
            }
        }

        private void UpdateBalQtyByLocationView(string itemCode, string uom)
        {
            // Loads every ItemBalQty row for this item and UOM pair; the lower grid shows its
            // Location and BalQty columns.
            DataTable t = myDBSetting.GetDataTable("SELECT * FROM ItemBalQty WHERE ItemCode=? AND UOM=?", false, itemCode, uom);
            gctrBalQtyByLocation.DataSource = t;
        }

        private void gvItem_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The handle comes from the event, so a handle that maps to no data row leaves the
            // previous balances on screen.
            DataRow row = gvItem.GetDataRow(e.FocusedRowHandle);
            if (row != null)
            {
                UpdateBalQtyByLocationView(row["ItemCode"].ToString(), row["UOM"].ToString());
            }
        }

        private void lblCreateNewItem_OpenLink(object sender, DevExpress.XtraEditors.Controls.OpenLinkEventArgs e)
        {
            CreateNewItemCode();
        }

        /// <summary>
        /// Because KeyPreview is set, the form sees Insert before the focused control does. Only
        /// Insert without Shift, Ctrl or Alt reacts.
        /// </summary>
        private void FormPartialMatchItemCode_KeyDown(object sender, KeyEventArgs e)
        {
            if (!e.Shift && !e.Control && !e.Alt)
            {
                if (e.KeyCode == Keys.Insert)
                    CreateNewItemCode();
            }

        }

        /// <summary>
        /// The typed text is passed on as the starting code. An empty result means no item was
        /// created, and the dialog stays open.
        /// </summary>
        private void CreateNewItemCode()
        {
            if (!myCanAddNewItem)
                return;
            string itemCode = CYDETOR.TelroNex.Controller.CommandCenter.NewItem(myEnteredItemCode);
            if (itemCode.Length > 0)
            {
                mySelectedItemCode = itemCode;
                base.DialogResult = DialogResult.OK;
            }
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer container is disposed only on an explicit Dispose, not from a finalizer
			// pass.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}



		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormPartialMatchItemCode));
            this.pnBottom = new System.Windows.Forms.Panel();
            this.lblCreateNewItem = new DevExpress.XtraEditors.HyperLinkEdit();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.gctrItem = new DevExpress.XtraGrid.GridControl();
            this.gvItem = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colItemCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colItemGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLeadTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colStockControl = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colUOM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colShelf = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.repositoryItemCheckEdit6 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.gctrBalQtyByLocation = new DevExpress.XtraGrid.GridControl();
            this.gvBalQtyByLocation = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.subColLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            this.subColBalQty = new DevExpress.XtraGrid.Columns.GridColumn();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.labelItemCodeNotExist = new System.Windows.Forms.Label();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.pnBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.lblCreateNewItem.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gctrBalQtyByLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBalQtyByLocation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnBottom
            // 
            this.pnBottom.Controls.Add(this.lblCreateNewItem);
            this.pnBottom.Controls.Add(this.sbtnOK);
            this.pnBottom.Controls.Add(this.sbtnCancel);
            resources.ApplyResources(this.pnBottom, "pnBottom");
            this.pnBottom.Name = "pnBottom";
            // 
            // lblCreateNewItem
            // 
            resources.ApplyResources(this.lblCreateNewItem, "lblCreateNewItem");
            this.lblCreateNewItem.Name = "lblCreateNewItem";
            this.lblCreateNewItem.Properties.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("lblCreateNewItem.Properties.Appearance.BackColor")));
            this.lblCreateNewItem.Properties.Appearance.Options.UseBackColor = true;
            this.lblCreateNewItem.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.lblCreateNewItem.Properties.LinkColor = System.Drawing.Color.Black;
            this.lblCreateNewItem.TabStop = false;
            this.lblCreateNewItem.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(this.lblCreateNewItem_OpenLink);
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.Name = "sbtnOK";
            this.sbtnOK.Click += new System.EventHandler(this.sbtnOK_Click);
            // 
            // sbtnCancel
            // 
            resources.ApplyResources(this.sbtnCancel, "sbtnCancel");
            this.sbtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnCancel.Name = "sbtnCancel";
            // 
            // gctrItem
            // 
            resources.ApplyResources(this.gctrItem, "gctrItem");
            // 
            // 
            // 
            this.gctrItem.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gctrItem.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gctrItem.MainView = this.gvItem;
            this.gctrItem.Name = "gctrItem";
            this.gctrItem.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit3,
            this.repositoryItemCheckEdit4,
            this.repositoryItemCheckEdit5,
            this.repositoryItemCheckEdit6});
            this.gctrItem.UseEmbeddedNavigator = true;
            this.gctrItem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvItem});
            this.gctrItem.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gctrItem_KeyDown);
            // 
            // gvItem
            // 
            this.gvItem.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedCell.BackColor")));
            this.gvItem.Appearance.FocusedCell.BackColor2 = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedCell.BackColor2")));
            this.gvItem.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvItem.Appearance.FocusedCell.ForeColor")));
            this.gvItem.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvItem.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvItem.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colItemCode,
            this.colItemDescription,
            this.colItemDesc2,
            this.colItemType,
            this.colItemGroup,
            this.colLeadTime,
            this.colStockControl,
            this.colUOM,
            this.colPrice,
            this.colShelf,
            this.colBalQty});
            this.gvItem.CustomizationFormBounds = new System.Drawing.Rectangle(622, 275, 208, 158);
            this.gvItem.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gvItem.GridControl = this.gctrItem;
            this.gvItem.Name = "gvItem";
            this.gvItem.OptionsBehavior.AllowIncrementalSearch = true;
            this.gvItem.OptionsView.ShowGroupPanel = false;
            this.gvItem.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colItemCode, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gvItem.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvItem_FocusedRowChanged);
            this.gvItem.DoubleClick += new System.EventHandler(this.gvItem_DoubleClick);
            // 
            // colItemCode
            // 
            resources.ApplyResources(this.colItemCode, "colItemCode");
            this.colItemCode.FieldName = "ItemCode";
            this.colItemCode.Name = "colItemCode";
            this.colItemCode.OptionsColumn.AllowEdit = false;
            this.colItemCode.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colItemCode.OptionsColumn.ReadOnly = true;
            // 
            // colItemDescription
            // 
            resources.ApplyResources(this.colItemDescription, "colItemDescription");
            this.colItemDescription.FieldName = "Description";
            this.colItemDescription.Name = "colItemDescription";
            this.colItemDescription.OptionsColumn.AllowEdit = false;
            this.colItemDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colItemDescription.OptionsColumn.ReadOnly = true;
            // 
            // colItemDesc2
            // 
            resources.ApplyResources(this.colItemDesc2, "colItemDesc2");
            this.colItemDesc2.FieldName = "Desc2";
            this.colItemDesc2.Name = "colItemDesc2";
            this.colItemDesc2.OptionsColumn.AllowEdit = false;
            this.colItemDesc2.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colItemDesc2.OptionsColumn.ReadOnly = true;
            // 
            // colItemType
            // 
            resources.ApplyResources(this.colItemType, "colItemType");
            this.colItemType.FieldName = "ItemType";
            this.colItemType.Name = "colItemType";
            this.colItemType.OptionsColumn.AllowEdit = false;
            this.colItemType.OptionsColumn.ReadOnly = true;
            // 
            // colItemGroup
            // 
            resources.ApplyResources(this.colItemGroup, "colItemGroup");
            this.colItemGroup.FieldName = "ItemGroup";
            this.colItemGroup.Name = "colItemGroup";
            this.colItemGroup.OptionsColumn.AllowEdit = false;
            this.colItemGroup.OptionsColumn.ReadOnly = true;
            // 
            // colLeadTime
            // 
            resources.ApplyResources(this.colLeadTime, "colLeadTime");
            this.colLeadTime.FieldName = "LeadTime";
            this.colLeadTime.Name = "colLeadTime";
            this.colLeadTime.OptionsColumn.AllowEdit = false;
            this.colLeadTime.OptionsColumn.ReadOnly = true;
            // 
            // colStockControl
            // 
            resources.ApplyResources(this.colStockControl, "colStockControl");
            this.colStockControl.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colStockControl.FieldName = "StockControl";
            this.colStockControl.Name = "colStockControl";
            this.colStockControl.OptionsColumn.AllowEdit = false;
            this.colStockControl.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colUOM
            // 
            resources.ApplyResources(this.colUOM, "colUOM");
            this.colUOM.FieldName = "UOM";
            this.colUOM.Name = "colUOM";
            this.colUOM.OptionsColumn.AllowEdit = false;
            this.colUOM.OptionsColumn.ReadOnly = true;
            // 
            // colPrice
            // 
            resources.ApplyResources(this.colPrice, "colPrice");
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.OptionsColumn.AllowEdit = false;
            this.colPrice.OptionsColumn.ReadOnly = true;
            // 
            // colShelf
            // 
            resources.ApplyResources(this.colShelf, "colShelf");
            this.colShelf.FieldName = "Shelf";
            this.colShelf.Name = "colShelf";
            this.colShelf.OptionsColumn.AllowEdit = false;
            this.colShelf.OptionsColumn.ReadOnly = true;
            // 
            // colBalQty
            // 
            resources.ApplyResources(this.colBalQty, "colBalQty");
            this.colBalQty.FieldName = "BalQty";
            this.colBalQty.Name = "colBalQty";
            this.colBalQty.OptionsColumn.AllowEdit = false;
            this.colBalQty.OptionsColumn.ReadOnly = true;
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // repositoryItemCheckEdit4
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            // 
            // repositoryItemCheckEdit5
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit5, "repositoryItemCheckEdit5");
            this.repositoryItemCheckEdit5.Name = "repositoryItemCheckEdit5";
            this.repositoryItemCheckEdit5.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit5.ReadOnly = true;
            this.repositoryItemCheckEdit5.ValueChecked = "T";
            this.repositoryItemCheckEdit5.ValueGrayed = "";
            this.repositoryItemCheckEdit5.ValueUnchecked = "F";
            // 
            // repositoryItemCheckEdit6
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit6, "repositoryItemCheckEdit6");
            this.repositoryItemCheckEdit6.Name = "repositoryItemCheckEdit6";
            this.repositoryItemCheckEdit6.ValueChecked = "T";
            this.repositoryItemCheckEdit6.ValueUnchecked = "F";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.gctrBalQtyByLocation);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // gctrBalQtyByLocation
            // 
            resources.ApplyResources(this.gctrBalQtyByLocation, "gctrBalQtyByLocation");
            this.gctrBalQtyByLocation.MainView = this.gvBalQtyByLocation;
            this.gctrBalQtyByLocation.Name = "gctrBalQtyByLocation";
            this.gctrBalQtyByLocation.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvBalQtyByLocation});
            // 
            // gvBalQtyByLocation
            // 
            this.gvBalQtyByLocation.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.subColLocation,
            this.subColBalQty});
            this.gvBalQtyByLocation.GridControl = this.gctrBalQtyByLocation;
            this.gvBalQtyByLocation.Name = "gvBalQtyByLocation";
            this.gvBalQtyByLocation.OptionsCustomization.AllowGroup = false;
            this.gvBalQtyByLocation.OptionsView.ColumnAutoWidth = false;
            this.gvBalQtyByLocation.OptionsView.ShowGroupPanel = false;
            // 
            // subColLocation
            // 
            resources.ApplyResources(this.subColLocation, "subColLocation");
            this.subColLocation.FieldName = "Location";
            this.subColLocation.Name = "subColLocation";
            this.subColLocation.OptionsColumn.AllowEdit = false;
            this.subColLocation.OptionsColumn.ReadOnly = true;
            // 
            // subColBalQty
            // 
            resources.ApplyResources(this.subColBalQty, "subColBalQty");
            this.subColBalQty.FieldName = "BalQty";
            this.subColBalQty.Name = "subColBalQty";
            this.subColBalQty.OptionsColumn.AllowEdit = false;
            this.subColBalQty.OptionsColumn.ReadOnly = true;
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // labelItemCodeNotExist
            // 
            resources.ApplyResources(this.labelItemCodeNotExist, "labelItemCodeNotExist");
            this.labelItemCodeNotExist.Name = "labelItemCodeNotExist";
            // 
            // panelControl2
            // 
            this.panelControl2.Controls.Add(this.labelItemCodeNotExist);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // FormPartialMatchItemCode
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.splitterControl1);
            this.Controls.Add(this.gctrItem);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.pnBottom);
            this.Controls.Add(this.panelControl2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormPartialMatchItemCode";
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.FormPartialMatchItemCode_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormPartialMatchItemCode_KeyDown);
            this.pnBottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.lblCreateNewItem.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gctrItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvItem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit5)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit6)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gctrBalQtyByLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvBalQtyByLocation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion


	}
}
