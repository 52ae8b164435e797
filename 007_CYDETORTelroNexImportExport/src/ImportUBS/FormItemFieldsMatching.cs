/*
 * Lets the user pair extra columns of the Item and ItemUOM tables with columns of the ICITEM
 * table, which is read over an OLE DB connection, and exposes those pairs through
 * SpecialMatchedItemCols. The constructor reads ICITEM once. It feeds the sorted column names to
 * the lookup editor and the rows to the preview grid, then BuildNewTable fills myDtblSource with
 * one row for each Item or ItemUOM column that is not in the default list. Load reads a saved XML
 * file and copies its non-blank UBS values into myDtblSource, matching rows by TelroNex name. Save
 * writes myDtblSource, with its schema, to a file the user picks. myDtblSource is the shared state
 * behind the mapping grid and both file paths.
 */
using System;
using System.IO;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Xml;

using CYDETOR.TelroNex.Controls;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Settings;
using DevExpress.Utils;

namespace CYDETOR.TelroNex.ImportExport.ImportUBS
{
    /// <summary>
    /// Dialog that maps extra Item and ItemUOM columns (the "TelroNex" column) to ICITEM columns
    /// (the "UBS" column), previews ICITEM, and saves or loads the mapping as XML.
    /// </summary>
    public class FormItemFieldsMatching : DevExpress.XtraEditors.XtraForm
    {
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sBtnCancel;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl lblUBSData;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;        
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
        private DevExpress.XtraEditors.PanelControl panTop;
        private DevExpress.XtraEditors.PanelControl panDataPath;
        private DevExpress.XtraEditors.LabelControl lblUBSData1;
        private DevExpress.XtraGrid.GridControl gCtlData;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraEditors.PanelControl panXMLFile;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton sBtnSave;
        private DevExpress.XtraEditors.SimpleButton sBtnLoad;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.SimpleButton sBtnShowData;
        private DevExpress.XtraGrid.Columns.GridColumn gColAC;
        private DevExpress.XtraGrid.Columns.GridColumn gColUBS;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        #region Ext
        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Returns only the rows where the user or a loaded file has put a UBS column name; the
        /// other rows are left out.
        /// </summary>
        public DataRow[] SpecialMatchedItemCols { get { return myDtblSource.Select("LEN(UBS)>0"); } }

        /// <summary>
        /// Holds two string columns, TelroNex and UBS, with one row per candidate column; it is
        /// bound to gridControl1.
        /// </summary>
        private DataTable myDtblSource = new DataTable();
        /// <summary>
        /// Skip list for BuildNewTable, compared ignoring case: columns named here are never
        /// offered for matching.
        /// </summary>
        private string myDefaultMatchedItemFields = "ItemCode,DocKey,Description,Desc2,StockControl,HasSerialNo,HasBatchNo,DutyRate,CostingMethod,ItemGroup,ItemType,SalesUOM,PurchaseUOM,ReportUOM,BaseUOM,LastModified,LastModifiedUserID,CreatedTimestamp,CreatedUserID,IsActive,Discontinued,LastUpdate,HasPromoter,UDF_SuppCode,UDF_SuppName,UDF_Packing,UOM,Rate,BarCode,Shelf,Cost,Price,MinQty,MaxQty,ReOLevel,Weight,BalQty,LastUpdate";

        public const string XMLFILENAME = "ImportUBSItemTable.xml";
        public const string MATCHUBSITEMDBNAME = "MatchUBSItemColumn";
        public string myXMLfilePath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + "\\TelroNex\\Accounting";
        /// <summary>
        /// Set by sBtnLoad_Click just before it calls LoadXMLSetting, which opens this path.
        /// </summary>
        private string myStrXMLFilePath;
        #endregion

        #region Initial Loading
        public FormItemFieldsMatching(OleDbConnection ubsConn, CYDETOR.Data.DBSetting dbSetting, string ubsData, Encoding encoding)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);
            
            myDBSetting = dbSetting;

            OleDbCommand ubsCmd = new OleDbCommand() { Connection = ubsConn };
            OleDbDataAdapter dadapt = new OleDbDataAdapter(ubsCmd);

            // Every ICITEM row is loaded, because the same table supplies both the column-name
            // list and the preview grid.
            ubsCmd.CommandText = "SELECT * FROM ICITEM";
            DataTable dtblUBS = new DataTable();
            dadapt.Fill(dtblUBS);
            ImportUBSAcc.ConvertTable(dtblUBS, encoding);

            List<string> lstUBSItemColNames = new List<string>();
            foreach (DataColumn dCol in dtblUBS.Columns)
            {
                lstUBSItemColNames.Add(dCol.ColumnName);
            }
            // Sorted so the drop-down in the UBS column lists the names alphabetically.
            lstUBSItemColNames.Sort();
            repositoryItemLookUpEdit1.DataSource = lstUBSItemColNames;

            // 480 is the same collapsed height that sBtnShowData_Click sets when it hides the
            // preview.
            this.Size = new Size(this.Width, 480);            
            // The columns are added before the table is bound, so the grid finds the TelroNex and
            // UBS fields it is set up for.
            BuildNewTable();
            gridControl1.DataSource = myDtblSource;
            // The table name becomes the element name for the rows when WriteTableToXml writes the
            // DataSet.
            myDtblSource.TableName = "Item";
            lblUBSData1.Text = string.Format("Current UBS Data (Data Folder: {0})", ubsData);

            gCtlData.DataSource = dtblUBS;
            this.Icon = Application.Icon;
        }



        private void ValidateXML(DataTable dtblTempSource)
        {
            // Keying on TelroNex lets Rows.Find work. A file with duplicate or missing TelroNex
            // values throws here.
            dtblTempSource.PrimaryKey = new DataColumn[] { dtblTempSource.Columns["TelroNex"] };
            // Copies by name: when the file maps a TelroNex name to a UBS column, the current row
            // with that same TelroNex name receives the UBS value.
            foreach (DataRow drow in myDtblSource.Rows)
            {
                DataRow dFindRow = dtblTempSource.Rows.Find(drow["TelroNex"]);
                if (dFindRow != null)
                {
                    // A blank UBS in the file never clears an existing match. File rows whose
                    // TelroNex is not in the current list are ignored.
                    if (dFindRow["UBS"].ToString().Trim().Length > 0)
                    {
                        drow["UBS"] = dFindRow["UBS"].ToString();
                    }
                }
            }
            // Marks the loaded values as unchanged, so sBtnSave_Click finds no changes and will
            // not save until the user edits a row.
            myDtblSource.AcceptChanges();
        }

        private void BuildNewTable()
        {
            List<string> lstField = new List<string>(myDefaultMatchedItemFields.Split(','));

            // TOP 0 returns only the schema, which gives the column names without reading any item
            // data.
            DataTable dtblAllItemCol = myDBSetting.GetDataTable("SELECT TOP 0 * FROM Item", true);

            myDtblSource.Columns.Add(new DataColumn("TelroNex"));
            myDtblSource.Columns.Add(new DataColumn("UBS"));

            foreach (DataColumn dCol in dtblAllItemCol.Columns)
                    {
                // Matching ignores case, so a column named "itemcode" is skipped just like
                // "ItemCode".
                if (lstField.Exists(delegate(string colName) { return string.Compare(colName, dCol.ColumnName, true) == 0; }) == false)
                        {
                            DataRow dNew = myDtblSource.NewRow();
                    dNew["TelroNex"] = dCol.ColumnName;
                            myDtblSource.Rows.Add(dNew);
                        }
                    }

            // ItemUOM columns are appended after the Item columns in the same table; a name not in
            // the skip list that exists in both tables yields two rows.
            dtblAllItemCol = myDBSetting.GetDataTable("SELECT TOP 0 * FROM ItemUOM", true);

            foreach (DataColumn dCol in dtblAllItemCol.Columns)
            {
                if (lstField.Exists(delegate(string colName) { return string.Compare(colName, dCol.ColumnName, true) == 0; }) == false)
                {
                    DataRow dNew = myDtblSource.NewRow();
                    dNew["TelroNex"] = dCol.ColumnName;
                    myDtblSource.Rows.Add(dNew);
                }
            }
        }

        private void WriteTableToXml()
        {
            if (myDtblSource.Rows.Count == 0)
                return;

            DataSet dsWriteToXML = new DataSet(MATCHUBSITEMDBNAME);
            // A DataTable can belong to only one DataSet, and an earlier save leaves it inside
            // that save's DataSet, so it is detached first; otherwise Tables.Add would throw.
            if (myDtblSource.DataSet != null)
                myDtblSource.DataSet.Tables.Remove(myDtblSource);
            dsWriteToXML.Tables.Add(myDtblSource);

            using (SaveFileDialog dlgSave = new SaveFileDialog())
            {
                dlgSave.Filter = "Xml Files (*.xml)|*.xml|All Files (*.*)|*.*";
                dlgSave.DefaultExt = ".xml";
                dlgSave.OverwritePrompt = true;
                // The suggested name is the company name and remark passed through the helper,
                // then a space, then XMLFILENAME.
                dlgSave.FileName = CYDETOR.Misc.Utils.ConvertCompanyNameRemarkToFilename(GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.CompanyName, GeneralSetting.GetOrCreate(myDBSetting).CompanyProfile.Remark) + " " + XMLFILENAME;

                // Cancelling returns without writing anything and without showing the message.
                if (dlgSave.ShowDialog() != DialogResult.OK)
                    return;

                using (FileStream fs = new FileStream(dlgSave.FileName, FileMode.Create))
                {
                    // The schema is embedded so ReadXml rebuilds the TelroNex and UBS columns when
                    // loading.
                    dsWriteToXML.WriteXml(fs, XmlWriteMode.WriteSchema);
                }
            }
            // Reached only after the file has been written.
            AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_SuccessfullSaveXML));
        }
        #endregion        


        private void sbtnOK_Click(object sender, EventArgs e)
        {
                        
        }

        private void sBtnLoad_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlgOpen = new OpenFileDialog())
            {
                dlgOpen.Filter = " TelroNex Compressed Xml (*.xml)|*.xml| All Files (*.*)|*.*";
                if (dlgOpen.ShowDialog() != DialogResult.OK)
                    return;

                myStrXMLFilePath = dlgOpen.FileName;
            }
            // Any failure while reading or applying the file is shown as a message. A duplicate
            // TelroNex in the file throws when ValidateXML sets the key, before any value has been
            // copied, so the current matches stay as they were.
            try
            {
                LoadXMLSetting();
            }
            catch (Exception ex)
            {
                AppMessage.ShowMessage(ex.Message);
            }
        }

        private void LoadXMLSetting()
        {
            DataSet dsTemp = new DataSet();
            // FileMode.Open throws if the chosen file no longer exists. The reader prohibits DTDs
            // and has no resolver, so no external entities are fetched.
            using (FileStream fs = new FileStream(myStrXMLFilePath, FileMode.Open))
            using (XmlReader xmlReader = XmlReader.Create(fs, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
            {
                dsTemp.ReadXml(xmlReader);                
            }
            // Tables[0] throws when the file holds no table; a table with no rows leaves the
            // mapping unchanged.
            if (dsTemp.Tables[0].Rows.Count > 0)
            {
                ValidateXML(dsTemp.Tables[0]);
            }            
        }

        private void sBtnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void XtraFormItemFieldsMatching_Load(object sender, EventArgs e)
        {
            PanelHeader panHeader = new PanelHeader(this, Localizer.GetString(ImportExportStringId.Header_AdvancedFieldsMappingSetting), Localizer.GetString(ImportExportStringId.Hint_AdvanceFieldsMappingSetting));
            // Gives the mapping grid a fixed height of 293 and docks it at the top, so the preview
            // panel can take the space below it when it is shown.
            gridControl1.Size = new Size(gridControl1.Width, 293);            
            gridControl1.Dock = DockStyle.Top;
        }

        private void sBtnSave_Click(object sender, EventArgs e)
        {
            // GetChanges returns null when nothing has been edited since construction or the last
            // load, and both null and an empty result skip saving. Saving does not accept the
            // changes, so the same edits can be saved again.
            if (myDtblSource.GetChanges()!=null)
            {
                if (myDtblSource.GetChanges().Rows.Count == 0)
                    return;
            }
            else
            {
                return;
            }

            try
            {
                WriteTableToXml();
            }
            catch (Exception ex)
            {
                AppMessage.ShowMessage(ex.Message);
            }
        }

        private void sBtnShowData_Click(object sender, EventArgs e)
        {

            // The button caption is the toggle state, and the comparison is exact, so the first
            // click only expands the form if the caption loaded from resources equals "&Show
            // Data".
            if (sBtnShowData.Text == "&Show Data")
            {
                // 650 leaves room for the ICITEM preview and the splitter above the mapping grid.
                this.Height = 650;
                panTop.Visible = true;
                splitterControl1.Visible = true;
                sBtnShowData.Text = "&Hide Data";
            }
            else
            {
                this.Height = 480;
                panTop.Visible = false;
                splitterControl1.Visible = false;
                sBtnShowData.Text = "&Show Data";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout loaded from resources. sbtnOK and sBtnCancel carry a DialogResult, so
        /// clicking either one closes a modal dialog with OK or Cancel. gColAC is read-only, so the
        /// UBS column, edited through the lookup editor, is the only editable column.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemFieldsMatching));
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.sBtnShowData = new DevExpress.XtraEditors.SimpleButton();
            this.lblUBSData = new DevExpress.XtraEditors.LabelControl();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gColAC = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gColUBS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.panTop = new DevExpress.XtraEditors.PanelControl();
            this.gCtlData = new DevExpress.XtraGrid.GridControl();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panDataPath = new DevExpress.XtraEditors.PanelControl();
            this.lblUBSData1 = new DevExpress.XtraEditors.LabelControl();
            this.panXMLFile = new DevExpress.XtraEditors.PanelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.sBtnSave = new DevExpress.XtraEditors.SimpleButton();
            this.sBtnLoad = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).BeginInit();
            this.panTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gCtlData)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panDataPath)).BeginInit();
            this.panDataPath.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panXMLFile)).BeginInit();
            this.panXMLFile.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // sbtnOK
            // 
            resources.ApplyResources(this.sbtnOK, "sbtnOK");
            this.sbtnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.sbtnOK.Name = "sbtnOK";
            // 
            // sBtnCancel
            // 
            resources.ApplyResources(this.sBtnCancel, "sBtnCancel");
            this.sBtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sBtnCancel.Name = "sBtnCancel";
            this.sBtnCancel.Click += new System.EventHandler(this.sBtnCancel_Click);
            // 
            // panelControl2
            // 
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.sBtnShowData);
            this.panelControl2.Controls.Add(this.sbtnOK);
            this.panelControl2.Controls.Add(this.sBtnCancel);
            this.panelControl2.Name = "panelControl2";
            // 
            // sBtnShowData
            // 
            resources.ApplyResources(this.sBtnShowData, "sBtnShowData");
            this.sBtnShowData.Name = "sBtnShowData";
            this.sBtnShowData.Click += new System.EventHandler(this.sBtnShowData_Click);
            // 
            // lblUBSData
            // 
            resources.ApplyResources(this.lblUBSData, "lblUBSData");
            this.lblUBSData.Name = "lblUBSData";
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.AccessibleDescription = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleDescription");
            this.gridControl1.EmbeddedNavigator.AccessibleName = resources.GetString("gridControl1.EmbeddedNavigator.AccessibleName");
            this.gridControl1.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gridControl1.EmbeddedNavigator.Anchor")));
            this.gridControl1.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImage")));
            this.gridControl1.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gridControl1.EmbeddedNavigator.BackgroundImageLayout")));
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gridControl1.EmbeddedNavigator.ImeMode")));
            this.gridControl1.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gridControl1.EmbeddedNavigator.MaximumSize")));
            this.gridControl1.EmbeddedNavigator.Name = "";
            this.gridControl1.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gridControl1.EmbeddedNavigator.TextLocation")));
            this.gridControl1.EmbeddedNavigator.ToolTip = resources.GetString("gridControl1.EmbeddedNavigator.ToolTip");
            this.gridControl1.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gridControl1.EmbeddedNavigator.ToolTipIconType")));
            this.gridControl1.EmbeddedNavigator.ToolTipTitle = resources.GetString("gridControl1.EmbeddedNavigator.ToolTipTitle");
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemLookUpEdit1});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            resources.ApplyResources(this.gridView1, "gridView1");
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gColAC,
            this.gColUBS});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            // 
            // gColAC
            // 
            resources.ApplyResources(this.gColAC, "gColAC");
            this.gColAC.FieldName = "TelroNex";
            this.gColAC.Name = "gColAC";
            this.gColAC.OptionsColumn.AllowEdit = false;
            this.gColAC.OptionsColumn.ReadOnly = true;
            // 
            // gColUBS
            // 
            resources.ApplyResources(this.gColUBS, "gColUBS");
            this.gColUBS.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.gColUBS.FieldName = "UBS";
            this.gColUBS.Name = "gColUBS";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources(this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1");
            this.repositoryItemLookUpEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemLookUpEdit1.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemLookUpEdit1.Mask.AutoComplete")));
            this.repositoryItemLookUpEdit1.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Mask.BeepOnError")));
            this.repositoryItemLookUpEdit1.Mask.EditMask = resources.GetString("repositoryItemLookUpEdit1.Mask.EditMask");
            this.repositoryItemLookUpEdit1.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Mask.IgnoreMaskBlank")));
            this.repositoryItemLookUpEdit1.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemLookUpEdit1.Mask.MaskType")));
            this.repositoryItemLookUpEdit1.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemLookUpEdit1.Mask.PlaceHolder")));
            this.repositoryItemLookUpEdit1.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Mask.SaveLiteral")));
            this.repositoryItemLookUpEdit1.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Mask.ShowPlaceHolders")));
            this.repositoryItemLookUpEdit1.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemLookUpEdit1.Mask.UseMaskAsDisplayFormat")));
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // panTop
            // 
            resources.ApplyResources(this.panTop, "panTop");
            this.panTop.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panTop.Controls.Add(this.gCtlData);
            this.panTop.Controls.Add(this.panDataPath);
            this.panTop.Name = "panTop";
            // 
            // gCtlData
            // 
            resources.ApplyResources(this.gCtlData, "gCtlData");
            this.gCtlData.EmbeddedNavigator.AccessibleDescription = resources.GetString("gCtlData.EmbeddedNavigator.AccessibleDescription");
            this.gCtlData.EmbeddedNavigator.AccessibleName = resources.GetString("gCtlData.EmbeddedNavigator.AccessibleName");
            this.gCtlData.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("gCtlData.EmbeddedNavigator.Anchor")));
            this.gCtlData.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("gCtlData.EmbeddedNavigator.BackgroundImage")));
            this.gCtlData.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("gCtlData.EmbeddedNavigator.BackgroundImageLayout")));
            this.gCtlData.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gCtlData.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gCtlData.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gCtlData.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gCtlData.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.gCtlData.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.gCtlData.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gCtlData.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("gCtlData.EmbeddedNavigator.ImeMode")));
            this.gCtlData.EmbeddedNavigator.MaximumSize = ((System.Drawing.Size)(resources.GetObject("gCtlData.EmbeddedNavigator.MaximumSize")));
            this.gCtlData.EmbeddedNavigator.Name = "";
            this.gCtlData.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("gCtlData.EmbeddedNavigator.TextLocation")));
            this.gCtlData.EmbeddedNavigator.ToolTip = resources.GetString("gCtlData.EmbeddedNavigator.ToolTip");
            this.gCtlData.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("gCtlData.EmbeddedNavigator.ToolTipIconType")));
            this.gCtlData.EmbeddedNavigator.ToolTipTitle = resources.GetString("gCtlData.EmbeddedNavigator.ToolTipTitle");
            this.gCtlData.MainView = this.gridView2;
            this.gCtlData.Name = "gCtlData";
            this.gCtlData.UseEmbeddedNavigator = true;
            this.gCtlData.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
            // 
            // gridView2
            // 
            resources.ApplyResources(this.gridView2, "gridView2");
            this.gridView2.GridControl = this.gCtlData;
            this.gridView2.Name = "gridView2";
            this.gridView2.OptionsBehavior.Editable = false;
            this.gridView2.OptionsView.ColumnAutoWidth = false;
            // 
            // panDataPath
            // 
            resources.ApplyResources(this.panDataPath, "panDataPath");
            this.panDataPath.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panDataPath.Controls.Add(this.lblUBSData1);
            this.panDataPath.Name = "panDataPath";
            // 
            // lblUBSData1
            // 
            resources.ApplyResources(this.lblUBSData1, "lblUBSData1");
            this.lblUBSData1.Name = "lblUBSData1";
            // 
            // panXMLFile
            // 
            resources.ApplyResources(this.panXMLFile, "panXMLFile");
            this.panXMLFile.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panXMLFile.Controls.Add(this.labelControl1);
            this.panXMLFile.Controls.Add(this.sBtnSave);
            this.panXMLFile.Controls.Add(this.sBtnLoad);
            this.panXMLFile.Name = "panXMLFile";
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 9F);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Name = "labelControl1";
            // 
            // sBtnSave
            // 
            resources.ApplyResources(this.sBtnSave, "sBtnSave");
            this.sBtnSave.Name = "sBtnSave";
            this.sBtnSave.Click += new System.EventHandler(this.sBtnSave_Click);
            // 
            // sBtnLoad
            // 
            resources.ApplyResources(this.sBtnLoad, "sBtnLoad");
            this.sBtnLoad.Name = "sBtnLoad";
            this.sBtnLoad.Click += new System.EventHandler(this.sBtnLoad_Click);
            // 
            // panelControl1
            // 
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.panTop);
            this.panelControl1.Controls.Add(this.splitterControl1);
            this.panelControl1.Controls.Add(this.gridControl1);
            this.panelControl1.Controls.Add(this.panXMLFile);
            this.panelControl1.Controls.Add(this.lblUBSData);
            this.panelControl1.Name = "panelControl1";
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // FormItemFieldsMatching
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.panelControl2);
            this.Name = "FormItemFieldsMatching";
            this.Load += new System.EventHandler(this.XtraFormItemFieldsMatching_Load);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panTop)).EndInit();
            this.panTop.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gCtlData)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panDataPath)).EndInit();
            this.panDataPath.ResumeLayout(false);
            this.panDataPath.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panXMLFile)).EndInit();
            this.panXMLFile.ResumeLayout(false);
            this.panXMLFile.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
