/*
 * A modal picker for item packages. The keyword box, match checkboxes and expiry and active
 * filters build an ItemPackageCriteria, and the package command runs it into one DataTable that is
 * bound to the grid. Advanced search fills the same table from a criteria object that is kept
 * between runs and edited in a separate dialog. OK turns either the focused row (single select) or
 * the ticked "ToBeUpdate" rows (multi select) into DocKey values, which the caller reads with the
 * quantity after the dialog closes. A myInSearch flag stops a basic search from starting while
 * another search is running.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using CYDETOR.Data;
using CYDETOR.Application;
using CYDETOR.Localization;
using CYDETOR.TelroNex.FormUtils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Stock.ItemPackage
{
  public class FormItemPackageSearch : DevExpress.XtraEditors.XtraForm
  {
    private CYDETOR.Data.DBSetting myDBSetting;
    private System.Data.DataTable myDataTable;
    /// <summary>
    /// Either passed in by the caller or created from the database setting in Initialize.
    /// </summary>
    private ItemPackageMaintainanceCommand myItemPackageCommand;
    /// <summary>
    /// Created on the first advanced search and then kept, so the advanced dialog reopens with the
    /// previous values.
    /// </summary>
    private ItemPackageAdvanceCriteria myCriteria;
    /// <summary>
    /// True while a search runs; BasicSearch returns at once when it is already set.
    /// </summary>
    private bool myInSearch;
    private bool myMultiSelect;
    /// <summary>
    /// Set only by the OK handler; stays null if OK never gets a selection.
    /// </summary>
    private long[] mySelectedDocKeylist;
    /// <summary>
    /// Once the grid asks for all columns this stays true, and every later basic search loads all
    /// columns.
    /// </summary>
    private bool myLoadAllColumns;
    private bool myShowPackageQty;
    private System.ComponentModel.IContainer components;
    private CYDETOR.TelroNex.FilterUI.UCSearchResult ucSearchResult1;
    private DevExpress.XtraEditors.CheckEdit checkEditDescription;
    private DevExpress.XtraEditors.CheckEdit checkEditExpired;
    private DevExpress.XtraEditors.CheckEdit checkEditPackageCode;
    private DevExpress.XtraEditors.ComboBoxEdit cbIsActive;
    private DevExpress.XtraEditors.GroupControl groupBox1;
    private DevExpress.XtraEditors.PanelControl panel1;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.PanelControl panelControl2;
    private DevExpress.XtraEditors.PanelControl panelItemPackageQuantity;
    private DevExpress.XtraEditors.SimpleButton simpleButtonAdvanceSearch;
    private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
    private DevExpress.XtraEditors.SimpleButton simpleButtonClear;
    private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
    private DevExpress.XtraEditors.SimpleButton simpleButtonSearch;
    private DevExpress.XtraEditors.SpinEdit spEdtPackageQty;
    private DevExpress.XtraEditors.TextEdit textEditKeyWord;
    private ItemPackageGrid itemPackageGrid1;
    private System.Windows.Forms.Label label1;
    private System.Windows.Forms.Label label1IsActive;
    private System.Windows.Forms.Label labelKeyWord;

    /// <summary>
    /// The same instance is passed to every search, so the grid binding made in Initialize stays
    /// valid.
    /// </summary>
    public System.Data.DataTable MasterDataTable
    {
      get
      {
        return myDataTable;
      }
    }

    public long[] SelectedDocKeys
    {
      get
      {
        return mySelectedDocKeylist;
      }
    }

    /// <summary>
    /// Reading this shows a message, sets DialogResult to None and returns null when nothing is
    /// ticked. Ticked codes A1 and B2 give "'A1', 'B2'".
    /// </summary>
    public string SelectedDocNosInString
    {
      get
      {
        return GenerateDocNosToString();
      }
    }

    /// <summary>
    /// The spin editor is set to whole numbers, so the conversion should not cut off a fraction.
    /// </summary>
    public int ItemPackageQuantity
    {
      get
      {
        return CYDETOR.Data.Convert.ToInt32(spEdtPackageQty.Value);
      }
    }

    public FormItemPackageSearch(CYDETOR.Data.DBSetting dbSetting,  
                                ItemPackageMaintainanceCommand cmd,
                                bool isMultiSelect, bool showPackageQty)
    {
      Initialize(dbSetting, cmd, isMultiSelect, showPackageQty);
    }

    /// <summary>
    /// Passes no command, so Initialize creates its own command from dbSetting.
    /// </summary>
    public FormItemPackageSearch(CYDETOR.Data.DBSetting dbSetting, bool isMultiSelect, bool showPackageQty)
    {
      this.Initialize(dbSetting, null, isMultiSelect, showPackageQty);
    }

    #region Intialize Function
    /// <summary>
    /// InitializeComponent must run first so the controls exist. The grid is initialized before
    /// ucSearchResult is attached to its view and before the table is set as its data source.
    /// </summary>
    private void Initialize(CYDETOR.Data.DBSetting dbSetting, ItemPackageMaintainanceCommand cmd, bool isMultiSelect, bool showPackageQty)
    {
      InitializeComponent();
      System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

      if (cmd == null)
      {
        myItemPackageCommand = ItemPackageMaintainanceCommand.Create(dbSetting);
      }
      else
      {
        myItemPackageCommand = cmd;
      }

      this.itemPackageGrid1.Initialize(dbSetting);

      myDataTable = new DataTable();
      myDBSetting = dbSetting;
      myMultiSelect = isMultiSelect;
      // "ToBeUpdate" is the tick column name that BasicSearch, AdvanceSearch, AddNewColumn and the
      // OK handler also use; every one of them must use the same name.
      this.ucSearchResult1.Initialize(this.itemPackageGrid1.GridView, "ToBeUpdate");
      this.itemPackageGrid1.GridControl.DataSource = myDataTable;
      // In single select the tick column and the result buttons are hidden, and OK uses the
      // focused row.
      this.ucSearchResult1.ShowButtons = this.myMultiSelect;
      this.itemPackageGrid1.ShowTickColumn = this.myMultiSelect;

      FormSettings.Load("ItemPackageList.setting", this, false);
      // The grid and the keyword box are exempt from the Enter filter because they handle Enter
      // themselves: the grid raises SimpleEnterEvent, and the keyword box runs the search.
      CYDETOR.Application.EnterKeyMessageFilter.FilterOption filterOption = new CYDETOR.Application.EnterKeyMessageFilter.FilterOption();
      filterOption.SetNoFilter(itemPackageGrid1.GridControl.Name);
      filterOption.SetNoFilter(textEditKeyWord.Name);
      this.Tag = filterOption;

      this.Icon = CYDETOR.TelroNex.Application.Icon;
      this.myShowPackageQty = showPackageQty;

      // Shrinks panel1 to end 12 pixels below the filter group. With a group top of 40 and a
      // height of 80, the panel height becomes 132.
      if (showPackageQty == false)
      {
        panel1.Height = groupBox1.Top + groupBox1.Height + 12; // 12 as button margin
      }
    }
    #endregion

    #region Save
    /// <summary>
    /// Called both on closing and from Dispose.
    /// </summary>
    private void SaveCriteria()
    {
      FormSettings f = new FormSettings(this);

      f.Add(checkEditDescription, "Checked");
    }
    #endregion

    #region FormItemPackageSearch_Load
    /// <summary>
    /// Hooked on Load, so pressing Enter on a grid row acts like clicking OK.
    /// </summary>
    private void FormItemPackageSearch_Load(object sender, System.EventArgs e)
    {
      this.itemPackageGrid1.SimpleEnterEvent += new EventHandler(itemPackageMaintainanceGrid1_SimpleEnterEvent);
    }
    #endregion

    #region AddNewColumn
    /// <summary>
    /// Runs after every search. The Contains check stops a second add, because DataColumnCollection
    /// throws on a duplicate name.
    /// </summary>
    private void AddNewColumn()
    {
      if (!myDataTable.Columns.Contains("ToBeUpdate"))
      {
        System.Data.DataColumn ToBeUpdate = new System.Data.DataColumn();
        ToBeUpdate.DataType = typeof(System.Boolean);
        ToBeUpdate.AllowDBNull = true;
        ToBeUpdate.Caption = "Check";
        ToBeUpdate.ColumnName = "ToBeUpdate";
        ToBeUpdate.DefaultValue = false;
        myDataTable.Columns.Add(ToBeUpdate);
      }
    }
    #endregion

    private void simpleButtonSearch_Click(object sender, System.EventArgs e)
    {
      BasicSearch(myLoadAllColumns);
    }

    private void BasicSearch(bool isSearchAll)
    {
      if (myInSearch) return;
      myInSearch = true;
      // Ends any pending grid edit, such as a tick, before the command works on the table.
      this.itemPackageGrid1.EndEdit();
      try
      {
        ItemPackageCriteria criteria = new ItemPackageCriteria();
        itemPackageGrid1.GridControl.MainView.UpdateCurrentRow();

        criteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

        // If both boxes are checked, the keyword goes to PackageCode and Description. If neither
        // is checked, the keyword is ignored.
        if (checkEditPackageCode.Checked)
          criteria.PackageCode = textEditKeyWord.Text;

        if (checkEditDescription.Checked)
          criteria.Description = textEditKeyWord.Text;

        criteria.IncludeExpiredPackage = checkEditExpired.Checked;

        // The combo index is cast straight to IncludeActive, so the order of its three items must
        // match the enum values.
        criteria.IncludeActivePackage = (IncludeActive)cbIsActive.SelectedIndex;
        // Builds the column list from the grid view's columns, or all columns when isSearchAll is
        // true.
        string columns = CYDETOR.TelroNex.Invoicing.CommonFunction.BuildSQLColumns(isSearchAll,
          this.itemPackageGrid1.GridView.Columns.View);

        myItemPackageCommand.BasicSearch(criteria, columns,
          myDataTable, "ToBeUpdate");

        this.AddNewColumn();
        // Focus moves to the grid only when rows came back, so an empty result leaves focus where
        // it was.
        if (myDataTable.Rows.Count > 0) this.itemPackageGrid1.GridControl.Focus();
      }
      finally
      {
        // The finally block clears the flag even when the command throws, so later searches are
        // not blocked.
        myInSearch = false;
      }
    }

    private string GenerateDocNosToString()
    {
      itemPackageGrid1.EndEdit();
      DataRow[] rows = this.myDataTable.Select("ToBeUpdate = True");
      if (rows.Length == 0)
      {
        AppMessage.ShowMessage(this, Localizer.GetString(ItemPackageStringId.ShowMessage_ItemPackageNotSelected));
        // Setting None keeps the dialog open when this runs during an OK click.
        this.DialogResult = DialogResult.None;
        return null;
      }

      string docNos = "";
      int index = 0;

      long[] docKeyList = new long[rows.Length];
      foreach (DataRow row in rows)
      {
        docKeyList[index++] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
        if (docNos.Length > 0)
          docNos += ", ";
        docNos += "'" + row["PackageCode"].ToString() + "'";
      }

      return docNos;
    }

    #region simpleButtonOK_Click
    /// <summary>
    /// The OK button carries DialogResult.OK, so the form closes unless a branch below sets None.
    /// </summary>
    private void simpleButtonOK_Click(object sender, System.EventArgs e)
    {
      this.itemPackageGrid1.EndEdit();

      if (!this.myMultiSelect)
      {
        // A handle below zero means no data row is focused, for example when the grid is empty.
        if (this.itemPackageGrid1.GridView.FocusedRowHandle >= 0)
        {

          DataRow row = this.itemPackageGrid1.GetFocusedDataRow();

          this.mySelectedDocKeylist = new long[1];
          this.mySelectedDocKeylist[0] = CYDETOR.Data.Convert.ToInt64(row["DocKey"]);
        }
        else
        {
          AppMessage.ShowMessage(this, Localizer.GetString(ItemPackageStringId.ShowMessage_ItemPackageNotSelected));
          this.DialogResult = DialogResult.None;
          textEditKeyWord.Focus();
        }
      }
      else
      {
        // Multi select still needs a focused row before checking ticks, so an empty grid shows the
        // message instead.
        if (this.itemPackageGrid1.GridView.FocusedRowHandle >= 0)
        {
          DataRow[] rows = myDataTable.Select("ToBeUpdate = True");
          if (rows.Length == 0)
          {
            AppMessage.ShowMessage(this, Localizer.GetString(ItemPackageStringId.ShowMessage_ItemPackageNotSelected));
            this.DialogResult = DialogResult.None;
            return;
          }

          // DocKeys of the rows whose tick column is true.
          mySelectedDocKeylist = CommonFunction.GetDocKeyList("ToBeUpdate", myDataTable);
        }
        else
        {
          AppMessage.ShowMessage(this, Localizer.GetString(ItemPackageStringId.ShowMessage_ItemPackageNotSelected));
          this.DialogResult = DialogResult.None;
          textEditKeyWord.Focus();
        }
      }
    }
    #endregion

    #region simpleButtonAdvanceSearch_Click
    private void simpleButtonAdvanceSearch_Click(object sender, System.EventArgs e)
    {
      if (myCriteria == null) myCriteria = new ItemPackageAdvanceCriteria();
      myCriteria.KeepSearchResult = ucSearchResult1.KeepSearchResult;

      using (CYDETOR.TelroNex.FilterUI.FormAdvancedSearch f = new CYDETOR.TelroNex.FilterUI.FormAdvancedSearch(myCriteria, this.myDBSetting))
      {
        if (f.ShowDialog(this) == DialogResult.OK)
        {
          // The tick column is added before this search, whereas BasicSearch adds it after its
          // search.
          this.AddNewColumn();
          ucSearchResult1.KeepSearchResult = myCriteria.KeepSearchResult;
          System.Windows.Forms.Cursor oldCursor = System.Windows.Forms.Cursor.Current;
          Cursor.Current = Cursors.WaitCursor;
          // The flag is set here without being checked first, so this search does not wait for
          // another one.
          myInSearch = true;
          try
          {
            myItemPackageCommand.AdvanceSearch(myCriteria, CommonFunction.BuildSQLColumns(false,
              this.itemPackageGrid1.GridView.Columns.View),
              myDataTable, "ToBeUpdate");
          }
          catch (CYDETOR.Application.AppException ex)
          {
            AppMessage.ShowErrorMessage(ex.Message);
          }
          finally
          {
            myInSearch = false;
            Cursor.Current = oldCursor;
          }
        }
      }
    }
    #endregion

    #region FormSOList_Closing
    private void FormSOList_Closing(object sender, System.ComponentModel.CancelEventArgs e)
    {
      SaveCriteria();
    }
    #endregion

    #region ReloadAllColumns
    /// <summary>
    /// Raised by the grid. Setting the flag makes later Search clicks load all columns as well.
    /// </summary>
    private void ReloadAllColumns(object sender, System.EventArgs e)
    {
      myLoadAllColumns = true;
      BasicSearch(true);
    }
    #endregion

    #region simpleButtonCancel_Click
    private void simpleButtonCancel_Click(object sender, System.EventArgs e)
    {
      this.Close();
    }
    #endregion

    #region simpleButtonClear_Click
    /// <summary>
    /// Resets the filter controls by reloading the saved form settings, not by clearing each one.
    /// </summary>
    private void simpleButtonClear_Click(object sender, System.EventArgs e)
    {
      textEditKeyWord.Text = string.Empty;

      FormSettings.Load("ItemPackageList.setting", this, false);
    }
    #endregion

    #region textEditKeyWord_KeyDown
    private void textEditKeyWord_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Enter in the keyword box runs the search through the button. Handled stops the key from
      // going any further.
      if (e.KeyCode == Keys.Return)
      {
        this.simpleButtonSearch.Focus();
        this.simpleButtonSearch.PerformClick();
        e.Handled = true;
      }

    }
    #endregion

    #region FormItemPackageSearch_KeyDown
    private void FormItemPackageSearch_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // KeyPreview is true, so F9 returns to the keyword box from any control on the form.
      if (e.KeyCode == Keys.F9)
      {
        this.textEditKeyWord.SelectAll();
        this.textEditKeyWord.Focus();
        e.Handled = true;
      }
    }
    #endregion

    #region itemPackageMaintainanceGrid1_SimpleEnterEvent
    private void itemPackageMaintainanceGrid1_SimpleEnterEvent(object sender, System.EventArgs e)
    {
      this.simpleButtonOK.PerformClick();
    }
    #endregion

    #region FormItemPackageSearch_VisibleChanged
    private void FormItemPackageSearch_VisibleChanged(object sender, System.EventArgs e)
    {
      // BeginInvoke delays the focus until the visibility change has been processed, so the
      // quantity editor keeps focus when the form opens.
      if (this.Visible)
      {
        this.BeginInvoke(new MethodInvoker(FocusPackageQty));
      }
    }

    private void FocusPackageQty()
    {
      spEdtPackageQty.Focus();
      spEdtPackageQty.SelectAll();
    }
    #endregion

    protected override void Dispose(bool disposing)
    {
      // Runs before the components are released, so the controls still exist.
      SaveCriteria();
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Besides placing the controls, this wires every event handler above. It also sets the OK and
    /// Cancel dialog results, CancelButton and KeyPreview, which the handlers rely on.
    /// </summary>
    private void InitializeComponent()
    {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormItemPackageSearch));
      this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
      this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
      this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
      this.labelKeyWord = new System.Windows.Forms.Label();
      this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
      this.simpleButtonSearch = new DevExpress.XtraEditors.SimpleButton();
      this.simpleButtonClear = new DevExpress.XtraEditors.SimpleButton();
      this.panel1 = new DevExpress.XtraEditors.PanelControl();
      this.simpleButtonAdvanceSearch = new DevExpress.XtraEditors.SimpleButton();
      this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
      this.cbIsActive = new DevExpress.XtraEditors.ComboBoxEdit();
      this.label1IsActive = new System.Windows.Forms.Label();
      this.checkEditPackageCode = new DevExpress.XtraEditors.CheckEdit();
      this.checkEditExpired = new DevExpress.XtraEditors.CheckEdit();
      this.spEdtPackageQty = new DevExpress.XtraEditors.SpinEdit();
      this.label1 = new System.Windows.Forms.Label();
      this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
      this.itemPackageGrid1 = new ItemPackageGrid();
      this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
      this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
      this.panelItemPackageQuantity = new DevExpress.XtraEditors.PanelControl();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panel1)).BeginInit();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).BeginInit();
      this.groupBox1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbIsActive.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditPackageCode.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditExpired.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.spEdtPackageQty.Properties)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
      this.panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
      this.panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.panelItemPackageQuantity)).BeginInit();
      this.panelItemPackageQuantity.SuspendLayout();
      this.SuspendLayout();
      // 
      // simpleButtonCancel
      // 
      resources.ApplyResources(this.simpleButtonCancel, "simpleButtonCancel");
      this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.simpleButtonCancel.Name = "simpleButtonCancel";
      this.simpleButtonCancel.Click += new System.EventHandler(this.simpleButtonCancel_Click);
      // 
      // simpleButtonOK
      // 
      resources.ApplyResources(this.simpleButtonOK, "simpleButtonOK");
      this.simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.simpleButtonOK.Name = "simpleButtonOK";
      this.simpleButtonOK.Click += new System.EventHandler(this.simpleButtonOK_Click);
      // 
      // checkEditDescription
      // 
      resources.ApplyResources(this.checkEditDescription, "checkEditDescription");
      this.checkEditDescription.Name = "checkEditDescription";
      this.checkEditDescription.Properties.Caption = resources.GetString("checkEditDescription.Properties.Caption");
      // 
      // labelKeyWord
      // 
      resources.ApplyResources(this.labelKeyWord, "labelKeyWord");
      this.labelKeyWord.Name = "labelKeyWord";
      // 
      // textEditKeyWord
      // 
      resources.ApplyResources(this.textEditKeyWord, "textEditKeyWord");
      this.textEditKeyWord.Name = "textEditKeyWord";
      this.textEditKeyWord.KeyDown += new System.Windows.Forms.KeyEventHandler(this.textEditKeyWord_KeyDown);
      // 
      // simpleButtonSearch
      // 
      resources.ApplyResources(this.simpleButtonSearch, "simpleButtonSearch");
      this.simpleButtonSearch.Name = "simpleButtonSearch";
      this.simpleButtonSearch.Click += new System.EventHandler(this.simpleButtonSearch_Click);
      // 
      // simpleButtonClear
      // 
      resources.ApplyResources(this.simpleButtonClear, "simpleButtonClear");
      this.simpleButtonClear.Name = "simpleButtonClear";
      this.simpleButtonClear.Click += new System.EventHandler(this.simpleButtonClear_Click);
      // 
      // panel1
      // 
      this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panel1.Controls.Add(this.simpleButtonAdvanceSearch);
      this.panel1.Controls.Add(this.textEditKeyWord);
      this.panel1.Controls.Add(this.simpleButtonSearch);
      this.panel1.Controls.Add(this.simpleButtonClear);
      this.panel1.Controls.Add(this.labelKeyWord);
      this.panel1.Controls.Add(this.groupBox1);
      resources.ApplyResources(this.panel1, "panel1");
      this.panel1.Name = "panel1";
      // 
      // simpleButtonAdvanceSearch
      // 
      resources.ApplyResources(this.simpleButtonAdvanceSearch, "simpleButtonAdvanceSearch");
      this.simpleButtonAdvanceSearch.Name = "simpleButtonAdvanceSearch";
      this.simpleButtonAdvanceSearch.Click += new System.EventHandler(this.simpleButtonAdvanceSearch_Click);
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.cbIsActive);
      this.groupBox1.Controls.Add(this.label1IsActive);
      this.groupBox1.Controls.Add(this.checkEditDescription);
      this.groupBox1.Controls.Add(this.checkEditPackageCode);
      this.groupBox1.Controls.Add(this.checkEditExpired);
      resources.ApplyResources(this.groupBox1, "groupBox1");
      this.groupBox1.Name = "groupBox1";
      // 
      // cbIsActive
      // 
      resources.ApplyResources(this.cbIsActive, "cbIsActive");
      this.cbIsActive.Name = "cbIsActive";
      this.cbIsActive.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbIsActive.Properties.Buttons"))))});
      this.cbIsActive.Properties.Items.AddRange(new object[] {
            resources.GetString("cbIsActive.Properties.Items"),
            resources.GetString("cbIsActive.Properties.Items1"),
            resources.GetString("cbIsActive.Properties.Items2")});
      this.cbIsActive.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
      // 
      // label1IsActive
      // 
      resources.ApplyResources(this.label1IsActive, "label1IsActive");
      this.label1IsActive.Name = "label1IsActive";
      // 
      // checkEditPackageCode
      // 
      resources.ApplyResources(this.checkEditPackageCode, "checkEditPackageCode");
      this.checkEditPackageCode.Name = "checkEditPackageCode";
      this.checkEditPackageCode.Properties.Caption = resources.GetString("checkEditPackageCode.Properties.Caption");
      // 
      // checkEditExpired
      // 
      resources.ApplyResources(this.checkEditExpired, "checkEditExpired");
      this.checkEditExpired.Name = "checkEditExpired";
      this.checkEditExpired.Properties.Caption = resources.GetString("checkEditExpired.Properties.Caption");
      // 
      // spEdtPackageQty
      // 
      resources.ApplyResources(this.spEdtPackageQty, "spEdtPackageQty");
      this.spEdtPackageQty.Name = "spEdtPackageQty";
      this.spEdtPackageQty.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
      this.spEdtPackageQty.Properties.IsFloatValue = false;
      this.spEdtPackageQty.Properties.Mask.EditMask = resources.GetString("spEdtPackageQty.Properties.Mask.EditMask");
      // 
      // label1
      // 
      resources.ApplyResources(this.label1, "label1");
      this.label1.Name = "label1";
      // 
      // panelControl1
      // 
      this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl1.Controls.Add(this.itemPackageGrid1);
      this.panelControl1.Controls.Add(this.ucSearchResult1);
      resources.ApplyResources(this.panelControl1, "panelControl1");
      this.panelControl1.Name = "panelControl1";
      // 
      // itemPackageGrid1
      // 
      resources.ApplyResources(this.itemPackageGrid1, "itemPackageGrid1");
      this.itemPackageGrid1.Name = "itemPackageGrid1";
      this.itemPackageGrid1.TickColumnFieldName = "";
      this.itemPackageGrid1.ReloadAllColumnsEvent += new System.EventHandler(this.ReloadAllColumns);
      // 
      // ucSearchResult1
      // 
      this.ucSearchResult1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor")));
      this.ucSearchResult1.Appearance.BackColor2 = ((System.Drawing.Color)(resources.GetObject("ucSearchResult1.Appearance.BackColor2")));
      this.ucSearchResult1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("ucSearchResult1.Appearance.GradientMode")));
      this.ucSearchResult1.Appearance.Options.UseBackColor = true;
      resources.ApplyResources(this.ucSearchResult1, "ucSearchResult1");
      this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
      this.ucSearchResult1.Name = "ucSearchResult1";
      // 
      // panelControl2
      // 
      this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelControl2.Controls.Add(this.simpleButtonCancel);
      this.panelControl2.Controls.Add(this.simpleButtonOK);
      resources.ApplyResources(this.panelControl2, "panelControl2");
      this.panelControl2.Name = "panelControl2";
      // 
      // panelItemPackageQuantity
      // 
      this.panelItemPackageQuantity.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      this.panelItemPackageQuantity.Controls.Add(this.spEdtPackageQty);
      this.panelItemPackageQuantity.Controls.Add(this.label1);
      resources.ApplyResources(this.panelItemPackageQuantity, "panelItemPackageQuantity");
      this.panelItemPackageQuantity.Name = "panelItemPackageQuantity";
      // 
      // FormItemPackageSearch
      // 
      resources.ApplyResources(this, "$this");
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.CancelButton = this.simpleButtonCancel;
      this.Controls.Add(this.panelControl1);
      this.Controls.Add(this.panelControl2);
      this.Controls.Add(this.panel1);
      this.Controls.Add(this.panelItemPackageQuantity);
      this.KeyPreview = true;
      this.Name = "FormItemPackageSearch";
      this.ShowInTaskbar = false;
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Closing += new System.ComponentModel.CancelEventHandler(this.FormSOList_Closing);
      this.Load += new System.EventHandler(this.FormItemPackageSearch_Load);
      this.VisibleChanged += new System.EventHandler(this.FormItemPackageSearch_VisibleChanged);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormItemPackageSearch_KeyDown);
      ((System.ComponentModel.ISupportInitialize)(this.checkEditDescription.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.textEditKeyWord.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panel1)).EndInit();
      this.panel1.ResumeLayout(false);
      this.panel1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.groupBox1)).EndInit();
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.cbIsActive.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditPackageCode.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.checkEditExpired.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.spEdtPackageQty.Properties)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
      this.panelControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
      this.panelControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.panelItemPackageQuantity)).EndInit();
      this.panelItemPackageQuantity.ResumeLayout(false);
      this.panelItemPackageQuantity.PerformLayout();
      this.ResumeLayout(false);
    }
    #endregion

  }
}
