/*
 * Lets a user paste tab-delimited debtor rows from the clipboard, review and edit them in a grid,
 * and save them through one ImportDebtor object. The constructor fills the control-account lookup
 * and the grid's lookup editors. A paste copies the option check boxes into the importer, parses
 * the text, and binds the grid and status memo to the importer's table. Grid edits are pushed back
 * through UpdateDataSet, and OK flushes the active editor before SaveDataSet. Lookup lists are
 * refreshed after every paste, every save and every activation, and a menu item replaces this form
 * with another import form on its own ThreadForm.
 */
#region Using Directives

#region .NET
using System;
using System.IO;
using System.Data;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CYDETOR.Misc;
using System.Text;
using CYDETOR.XtraUtils;
using System.Runtime.InteropServices;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Localization;
using CYDETOR.Application;
using DevExpress.XtraEditors.Repository;
using CYDETOR.TelroNex.Tax;
using System.Reflection;
using DevExpress.XtraBars;
using System.Collections.Generic;
#endregion

#region Extended Class
using CYDETOR.TelroNex;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.TelroNex.GeneralMaint;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.TelroNex.ARAP;
#endregion

#endregion

namespace CYDETOR.TelroNex.ImportExport.ImportFromExcel.Debtor
{
    /// <summary>
    /// InitForm reads this same attribute from a launched child form to get its window state and
    /// whether to merge its menu; here it is applied with its default arguments.
    /// </summary>
    [CYDETOR.Application.SingleInstanceThreadFormAttribute()]
    public class FormImportDebtor : DevExpress.XtraEditors.XtraForm
    {
        #region Constructor

        private CYDETOR.Data.DBSetting myDBSetting;
        /// <summary>
        /// Holds the parsed import table, the lookup tables used by gridView1_CustomDrawCell, and
        /// the import options; it is created once in the constructor and reused by every paste and
        /// save.
        /// </summary>
        private ImportDebtor myImportDebtor;
        /// <summary>
        /// Used only in the constructor; RefreshLookupEdit does not refresh this builder.
        /// </summary>
        private DebtorControlLookupEditBuilder myDebtorControlLookupEditBuilder;
        /// <summary>
        /// The builder fields below are kept so that RefreshLookupEdit can call Refresh on the same
        /// instances that first built each repository item.
        /// </summary>
        private SalesAgentLookupEditBuilder mySalesAgentLookupEditBuilder;
        private AreaLookupEditBuilder myAreaLookupEditBuilder;
        private DebtorTypeLookupEditBuilder myDebtorTypeLookupEditBuilder;
        private DisplayTermLookupEditBuilder myDisplayTermLookupEditBuilder;
        private CurrencyLookupEditBuilder myCurrencyLookupEditBuilder;
        private PriceCategoryLookupEditBuilder myPriceCategoryLookupEditBuilder;
        private TaxTypeLookupEditBuilder myTaxTypeLookupEditBuilder;
        private PostingAccountGroupLookupEditBuilder myPostingAccountGroupLookupEditBuilder;
        /// <summary>
        /// Passed on to any form launched from here, and appended to a child's title by InitForm
        /// when its menu is not merged.
        /// </summary>
        private string myMainFormText;
        /// <summary>
        /// May be null; InitForm then skips menu merging and only adds a window menu to the child
        /// form.
        /// </summary>
        private BarManager myMainBarManager;

        public FormImportDebtor(CYDETOR.Data.DBSetting aDBSetting, string mainFormText, BarManager mainBarManager)
        {
            // Creates the controls that every later step in the constructor fills or binds, so it
            // must run first.
            InitializeComponent();

            this.AfterInitializeComponent();

            this.Icon = Application.Icon; 
            
            this.myDBSetting = aDBSetting;
            this.myMainFormText = mainFormText;
            this.myMainBarManager = mainBarManager;

            myDebtorControlLookupEditBuilder = new DebtorControlLookupEditBuilder();
            // Fills the control-account editor from the database; the editor's text is what
            // ProcessClipboard later hands to the importer as DebtorControlType.
            myDebtorControlLookupEditBuilder.BuildLookupEdit(this.lookUpEditControlAcc.Properties, this.myDBSetting);
            
            // Preselects the first control account. Each guard must pass: the data source must be
            // a DataView, its table must have at least one row, and the ValueMember column must
            // exist. Otherwise EditValue stays unset.
            DataView aDataView = this.lookUpEditControlAcc.Properties.DataSource as DataView;
            if (aDataView != null)
            {
                DataTable aDataTable = aDataView.Table;
                if ((aDataTable != null) && (aDataTable.Rows.Count > 0))
                {
                    if (aDataTable.Columns.IndexOf(this.lookUpEditControlAcc.Properties.ValueMember) >= 0)
                    {
                        this.lookUpEditControlAcc.EditValue = aDataTable.Rows[0][lookUpEditControlAcc.Properties.ValueMember];                       
                    }
                }
            }

            // The importer is created before the form-control setup and the grid's UDF setup.
            myImportDebtor = ImportDebtor.Create(this.myDBSetting);
            this.InitLookupEdit();
            this.InitializeFormControl();

            UDF.UDFUtil aUDFUtil = new UDF.UDFUtil(this.myDBSetting);
            // Configures gridView1 for user-defined fields under the "Debtor" key.
            aUDFUtil.SetupGrid(this.gridView1, "Debtor"); 
        }
        #endregion

        /// <summary>
        /// Binds each grid lookup column's repository item to its data. The tax type list is
        /// limited to the sales side by TaxSupplyPurchase.Sales. AgingOn and StatementType are
        /// filled by static ImportDebtor helpers and have no builder, so RefreshLookupEdit never
        /// reloads them.
        /// </summary>
        private void InitLookupEdit()
        {
            mySalesAgentLookupEditBuilder = new SalesAgentLookupEditBuilder();
            mySalesAgentLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditSalesAgent, myDBSetting);

            myAreaLookupEditBuilder = new AreaLookupEditBuilder();
            myAreaLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditArea, myDBSetting); 

            myDebtorTypeLookupEditBuilder = new DebtorTypeLookupEditBuilder();
            myDebtorTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDebtorType, myDBSetting);

            myDisplayTermLookupEditBuilder = new DisplayTermLookupEditBuilder();
            myDisplayTermLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditDisplayTerm, myDBSetting);

            myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
            myCurrencyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditCurrency, myDBSetting);

            myPriceCategoryLookupEditBuilder = new PriceCategoryLookupEditBuilder();
            myPriceCategoryLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditPriceCategory, myDBSetting);

            myTaxTypeLookupEditBuilder = new TaxTypeLookupEditBuilder(TaxSupplyPurchase.Sales);
            myTaxTypeLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditTaxType, myDBSetting);

            myPostingAccountGroupLookupEditBuilder = new PostingAccountGroupLookupEditBuilder();
            myPostingAccountGroupLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEditPostingAccountGroup, myDBSetting);

            ImportDebtor.AgingOnLookupEditBuilder(this.repositoryItemLookUpEditAgingOn);
            ImportDebtor.StatementTypeLookupEditBuilder(this.repositoryItemLookUpEditStatementType);
        }

        #region Init Form Control
        /// <summary>
        /// Registers five field names with a "Currency" or "Date" format, then InitControls applies
        /// these settings to the controls of this form.
        /// </summary>
        private void InitializeFormControl()
        {
            FormControlUtil aFormControlUtil = new FormControlUtil(this.myDBSetting, false);

            aFormControlUtil.AddField("OverdueLimit", "Currency");
            aFormControlUtil.AddField("DiscountPercent", "Currency");
            aFormControlUtil.AddField("CreditLimit", "Currency");
            aFormControlUtil.AddField("ExpiryDate", "Date");
            aFormControlUtil.AddField("GSTStatusVerifiedDate", "Date");
        
            aFormControlUtil.InitControls(this);
        }
        #endregion

        /// <summary>
        /// The finally block restores the cursor and refreshes the lookups even when
        /// ProcessClipboard throws an exception it does not catch.
        /// </summary>
        private void sbtnCopy_Click(object sender, EventArgs e)
        {
            Cursor aCurrentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                this.ProcessClipboard();
            }
            finally
            {
                Cursor.Current = aCurrentCursor;
                this.RefreshLookupEdit();
            }
        }

        /// <summary>
        /// An empty clipboard string only shows a message. Otherwise the importer's options are set
        /// from the current check boxes immediately before parsing, so every paste uses the state
        /// shown on screen.
        /// </summary>
        private void ProcessClipboard()
        {
            try
            {
                string aClipboardText = ucClipboardDataEncoding.GetClipboardText();
                if (aClipboardText.Length > 0)
                {
                    myImportDebtor.AutoCreateDebtorCode = this.chkedtAutoDebtorCode.Checked;
                    myImportDebtor.AutoCreateSalesAgent = this.chkedtAutoSalesAgent.Checked;
                    myImportDebtor.AutoCreateArea = this.chkedtAutoArea.Checked;
                    myImportDebtor.AutoCreateDebtorType = this.chkedtAutoDebtorType.Checked;
                    myImportDebtor.AutoCreateDisplayTerm = this.chkedtAutoDisplayTerm.Checked;
                    myImportDebtor.AutoCreateCurrencyCode = this.chkedtAutoCurrencyCode.Checked;
                    myImportDebtor.AutoCreatePriceCategory = this.chkedtAutoPriceCategory.Checked;
                    myImportDebtor.AutoCreateTaxType = this.chkedtAutoTaxType.Checked;
                    // Passes the raw index of the selected date format; SelectedIndex is -1 when
                    // no item is chosen.
                    myImportDebtor.DateTimeOption = cbDateTime.SelectedIndex;
                    // Uses the displayed text of the lookup, not its EditValue, so an unselected
                    // editor passes whatever text it shows.
                    myImportDebtor.DebtorControlType = lookUpEditControlAcc.Text.ToString();
 
                    // If parsing fails, the grid and memos keep showing the previous import.
                    if (myImportDebtor.ImportFromTabDelimitedText(aClipboardText))
                    {
                        //important!
                        this.gridControl1.MainView.UpdateCurrentRow();

                        // The grid is rebound on every successful paste, so it always shows the
                        // importer's current ImportDebtorTable.
                        this.gridControl1.DataSource = myImportDebtor.ImportDebtorTable;
                        
                        // WinForms throws if a second binding is added for the same property, so
                        // the old EditValue binding must be cleared before binding to the new
                        // table.
                        this.memoedtStatusDesc.DataBindings.Clear();
                        this.memoedtStatusDesc.DataBindings.Add("EditValue", myImportDebtor.ImportDebtorTable, "StatusDesc");
                        // Shows the importer's Error text on the second tab.
                        this.memoEditCriteria.EditValue = myImportDebtor.Error; 
                    }
                    else
                    {
                        // A false result from parsing is reported with the
                        // debtor-code-or-company-name message, and nothing is rebound.
                        AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_DebtorCodeOrCompanyName));
                        return;
                    }                    
                }
                else
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardIsNothing));
                }
            }
            catch (ExternalException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(ImportExportStringId.ErrorMessage_ClipboardError));
            }
        }

        /// <summary>
        /// Only DataAccessException is caught here. A false result from SaveDataSet shows no
        /// message from this method.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            Cursor aCurrentCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                // Commits the value in the active grid editor before saving, so the last edited
                // cell is included.
                CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gridView1);
                
                if (myImportDebtor.SaveDataSet())
                {
                    // Setting None keeps the form open after a successful save, so the user can
                    // paste again.
                    this.DialogResult = DialogResult.None;
                    AppMessage.ShowInformationMessage(Localizer.GetString(ImportExportStringId.ShowMessage_ImportSuccess));
                }
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            finally
            {
                Cursor.Current = aCurrentCursor;
                this.RefreshLookupEdit();
            }
        }
  
        /// <summary>
        /// Only the Status cell is coloured. It is compared with the localized status strings, so
        /// the importer must write exactly these strings. For example, a row whose Status equals
        /// the localized Code_Update text gets a yellow background, with a foreground from
        /// GetOppositeColor. Null or unmatched values stay white.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == "Status")
            {
                DevExpress.XtraGrid.Views.Grid.GridView aGridView = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

                object aStatus = aGridView.GetRowCellValue(e.RowHandle, aGridView.Columns["Status"]);
                Color aBackColor = Color.White;
                if (aStatus != null)
                {
                    if (aStatus.ToString() == Localizer.GetString(ImportExportStringId.Code_New))
                    {
                        aBackColor = Color.Green;
                    }
                    else if (aStatus.ToString() == Localizer.GetString(ImportExportStringId.Code_Update))
                    {
                        aBackColor = Color.Yellow;
                    }
                    else if (aStatus.ToString() == Localizer.GetString(ImportExportStringId.Code_Error))
                    {
                        aBackColor = Color.Red;
                    }
                }
                e.Appearance.BackColor = aBackColor;
                e.Appearance.ForeColor = RgbHsl.GetOppositeColor(e.Appearance.BackColor);
            }
        }


        /// <summary>
        /// 即時處理 dataset
        /// </summary>
        private void gridView1_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (myImportDebtor != null)
            {
                DataRow aRow = gridView1.GetDataRow(e.RowHandle);
                if (aRow == null) { return; }
                myImportDebtor.UpdateDataSet(aRow, false);
            }
        }

        /// <summary>
        /// Delegates range editing of the grid's rows to FormImportDebtorRangeSet, passing this
        /// form as owner.
        /// </summary>
        private void sbtnRangeSet_Click(object sender, EventArgs e)
        {
            FormImportDebtorRangeSet.RangeSet(this, this.gridView1, this.myDBSetting);
        }

        /// <summary>
        /// The designer also sets this button as the form's CancelButton, so Esc reaches this
        /// handler.
        /// </summary>
        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Reloads the eight builder-backed grid lookups. The control-account, AgingOn and
        /// StatementType editors are not refreshed here.
        /// </summary>
        private void RefreshLookupEdit()
        {
            mySalesAgentLookupEditBuilder.Refresh(this.repositoryItemLookUpEditSalesAgent);
            myAreaLookupEditBuilder.Refresh(this.repositoryItemLookUpEditArea); 
            myDebtorTypeLookupEditBuilder.Refresh(this.repositoryItemLookUpEditDebtorType);
            myTaxTypeLookupEditBuilder.Refresh(repositoryItemLookUpEditTaxType);
            myPriceCategoryLookupEditBuilder.Refresh(repositoryItemLookUpEditPriceCategory);
            myDisplayTermLookupEditBuilder.Refresh(repositoryItemLookUpEditDisplayTerm);           
            myCurrencyLookupEditBuilder.Refresh(repositoryItemLookUpEditCurrency);
            myPostingAccountGroupLookupEditBuilder.Refresh(repositoryItemLookUpEditPostingAccountGroup);
        }

        /// <summary>
        /// Runs on every activation, so the lookup lists are reloaded each time the user returns to
        /// this form.
        /// </summary>
        private void FormImportDebtor_Activated(object sender, EventArgs e)
        {
            this.RefreshLookupEdit(); 
        }

        /// <summary>
        /// For each lookup column, a value that is not a key in the importer's matching table is
        /// drawn as its raw text instead of the lookup's display. For example, an AreaCode "N1"
        /// missing from AreaTable shows "N1". Rows.Contains searches by primary key, so each of
        /// these tables needs one. The checks are independent, and each applies only to its own
        /// column.
        /// </summary>
        private void gridView1_CustomDrawCell(object sender, DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            DataRow aRow = gridView1.GetDataRow(e.RowHandle);

            if (e.Column.FieldName == "SalesAgent" && (!myImportDebtor.SalesAgentTable.Rows.Contains(aRow["SalesAgent"])))
            {
                e.DisplayText = aRow["SalesAgent"].ToString();
            }
            if (e.Column.FieldName == "AreaCode" && (!myImportDebtor.AreaTable.Rows.Contains(aRow["AreaCode"])))
            {
                e.DisplayText = aRow["AreaCode"].ToString();
            }
            if (e.Column.FieldName == "DebtorType" && (!myImportDebtor.DebtorTypeTable.Rows.Contains(aRow["DebtorType"])))
            {
                e.DisplayText = aRow["DebtorType"].ToString();
            }
            if (e.Column.FieldName == "DisplayTerm" && (!myImportDebtor.TermsTable.Rows.Contains(aRow["DisplayTerm"])))
            {
                e.DisplayText = aRow["DisplayTerm"].ToString();
            }
            if (e.Column.FieldName == "CurrencyCode" && (!myImportDebtor.CurrencyTable.Rows.Contains(aRow["CurrencyCode"])))
            {
                e.DisplayText = aRow["CurrencyCode"].ToString();
            }
            if (e.Column.FieldName == "PriceCategory" && (!myImportDebtor.PriceCategoryTable.Rows.Contains(aRow["PriceCategory"])))
            {
                e.DisplayText = aRow["PriceCategory"].ToString();
            }
            if (e.Column.FieldName == "TaxType" && (!myImportDebtor.TaxTypeTable.Rows.Contains(aRow["TaxType"])))
            {
                e.DisplayText = aRow["TaxType"].ToString();
            }
            if (e.Column.FieldName == "AccountGroup" && (!myImportDebtor.PostingAccountGroupTable.Rows.Contains(aRow["AccountGroup"])))
            {
                e.DisplayText = aRow["AccountGroup"].ToString();
            }   
        }

        #region Merge Child Form's Menu To Main Form
        /// <summary>
        /// Callback that ThreadForm runs on the launched form. With a bar manager, a child carrying
        /// the attribute takes its window state and merge flag from it, and a child that only
        /// implements IAppForm is merged and maximized. A child with neither, or any child when
        /// there is no bar manager, gets a window menu and the title suffix " - " plus the main
        /// form text.
        /// </summary>
        private void InitForm(Form form)
        {
            FormWindowState aFormWindowState = FormWindowState.Maximized;
            if (this.myMainBarManager != null)
            {
                Type aChildFormType = form.GetType();
                object[] aAttributes = aChildFormType.GetCustomAttributes(typeof(SingleInstanceThreadFormAttribute), false);
                if ((aAttributes.Length != 0) || (aChildFormType.GetInterface("IAppForm") != null))
                {
                    bool aMergeMainMenu = true;
                    if (aAttributes.Length != 0)
                    {
                        SingleInstanceThreadFormAttribute aSingleInstanceThreadFormAttribute = (SingleInstanceThreadFormAttribute)aAttributes[0];
                        aFormWindowState = aSingleInstanceThreadFormAttribute.WindowState;
                        aMergeMainMenu = aSingleInstanceThreadFormAttribute.MergeMainMenu;
                    }

                    if (aMergeMainMenu)
                    {
                        XtraBarUtil.MergeMainMenu(form, this.myMainBarManager, this.myMainFormText);
                    }
                }
                else
                {
                    XtraBarUtil.AddWindowMenu(form);
                    form.Text = form.Text + " - " + this.myMainFormText;
                }
            }
            else
            {
                XtraBarUtil.AddWindowMenu(form);
                form.Text = form.Text + " - " + this.myMainFormText;
            }
            form.WindowState = aFormWindowState;
        }

        /// <summary>
        /// The type array mirrors this form's constructor signature (DBSetting, string,
        /// BarManager), so the launched class needs a constructor with matching parameters. The
        /// class is resolved from its assembly-qualified name.
        /// </summary>
        private void LaunchAppForm(string className)
        {
            ThreadForm aThreadForm = new ThreadForm(className, new Type[] { this.myDBSetting.GetType(), typeof(string), typeof(BarManager) },
                new object[] { this.myDBSetting, this.myMainFormText, this.myMainBarManager }, new ThreadForm.InitForm(this.InitForm));
            aThreadForm.Show();
        }
        #endregion
 
        /// <summary>
        /// Closes this form and then launches the same-named form class from the ImportFromExcel2
        /// namespace with the same database setting, title and bar manager; the launch still runs
        /// after Close returns.
        /// </summary>
        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            this.Close();
            LaunchAppForm(typeof(CYDETOR.TelroNex.ImportExport.ImportFromExcel2.Debtor.FormImportDebtor).AssemblyQualifiedName);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Owns designer components such as barManager1 and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private CYDETOR.TelroNex.Controls.PanelHeader panelHeader1;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoArea;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoCurrencyCode;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoDebtorCode;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoDebtorType;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoDisplayTerm;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoPriceCategory;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoSalesAgent;
        private DevExpress.XtraEditors.CheckEdit chkedtAutoTaxType;
        /// <summary>
        /// Its six items come from resources. Only the selected index is used, as the importer's
        /// DateTimeOption.
        /// </summary>
        private DevExpress.XtraEditors.ComboBoxEdit cbDateTime;
        private DevExpress.XtraEditors.LookUpEdit lookUpEditControlAcc;
        private DevExpress.XtraEditors.MemoEdit memoEditCriteria;
        /// <summary>
        /// Bound in ProcessClipboard to the StatusDesc column, so it follows the current grid row;
        /// it is read-only.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memoedtStatusDesc;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private DevExpress.XtraEditors.PanelControl panelControl7;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditAgingOn;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditArea;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditCurrency;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDebtorType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditDisplayTerm;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPostingAccountGroup;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditPriceCategory;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditSalesAgent;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditStatementType;
        private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEditTaxType;
        private DevExpress.XtraEditors.SimpleButton sbtnCancel;
        private DevExpress.XtraEditors.SimpleButton sbtnCopy;
        private DevExpress.XtraEditors.SimpleButton sbtnOK;
        private DevExpress.XtraEditors.SimpleButton sbtnRangeSet;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.Columns.GridColumn colAccountGroup;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress2;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress3;
        private DevExpress.XtraGrid.Columns.GridColumn colAddress4;
        private DevExpress.XtraGrid.Columns.GridColumn colAgingOn;
        private DevExpress.XtraGrid.Columns.GridColumn colAreaCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAttention;
        private DevExpress.XtraGrid.Columns.GridColumn colCompanyName;
        private DevExpress.XtraGrid.Columns.GridColumn colContact;
        private DevExpress.XtraGrid.Columns.GridColumn colCreditLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorControlAcc;
        private DevExpress.XtraGrid.Columns.GridColumn colDebtorType;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr1;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr2;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr3;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverAddr4;
        private DevExpress.XtraGrid.Columns.GridColumn colDeliverPostCode;
        private DevExpress.XtraGrid.Columns.GridColumn colDepartment;
        private DevExpress.XtraGrid.Columns.GridColumn colDesc2;
        private DevExpress.XtraGrid.Columns.GridColumn colDetailDiscount;
        private DevExpress.XtraGrid.Columns.GridColumn colDirectFax;
        private DevExpress.XtraGrid.Columns.GridColumn colDirectPhone;
        private DevExpress.XtraGrid.Columns.GridColumn colDiscountPercent;
        private DevExpress.XtraGrid.Columns.GridColumn colDisplayTerm;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colEmailAddressContact;
        private DevExpress.XtraGrid.Columns.GridColumn colExemptNo;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiryDate;
        private DevExpress.XtraGrid.Columns.GridColumn colFax1;
        private DevExpress.XtraGrid.Columns.GridColumn colFax2;
        private DevExpress.XtraGrid.Columns.GridColumn colHasBonusPoint;
        private DevExpress.XtraGrid.Columns.GridColumn colIMAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colIsActive;
        private DevExpress.XtraGrid.Columns.GridColumn colIsGroupCompany;
        private DevExpress.XtraGrid.Columns.GridColumn colMobilePhone;
        private DevExpress.XtraGrid.Columns.GridColumn colNatureOfBusiness;
        private DevExpress.XtraGrid.Columns.GridColumn colNote;
        private DevExpress.XtraGrid.Columns.GridColumn colOverdueLimit;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone1;
        private DevExpress.XtraGrid.Columns.GridColumn colPhone2;
        private DevExpress.XtraGrid.Columns.GridColumn colPostCode;
        private DevExpress.XtraGrid.Columns.GridColumn colPriceCategory;
        private DevExpress.XtraGrid.Columns.GridColumn colRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colRowNo;
        private DevExpress.XtraGrid.Columns.GridColumn colSalesAgent;
        private DevExpress.XtraGrid.Columns.GridColumn colStatementType;
        private DevExpress.XtraGrid.Columns.GridColumn colStatus;
        private DevExpress.XtraGrid.Columns.GridColumn colSuccessed;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxRegisterNo;
        private DevExpress.XtraGrid.Columns.GridColumn colTaxType;
        private DevExpress.XtraGrid.Columns.GridColumn colTitle;
        private DevExpress.XtraGrid.Columns.GridColumn colWebURL;
        private DevExpress.XtraGrid.GridControl gridControl1;
        /// <summary>
        /// Its column FieldName values must match columns of ImportDebtorTable. The style and draw
        /// handlers in this form also select columns by these names.
        /// </summary>
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Supplies the clipboard text that ProcessClipboard parses.
        /// </summary>
        private UCClipboardDataEncoding ucClipboardDataEncoding;
        private DevExpress.XtraGrid.Columns.GridColumn colGSTStatusVerifiedDate;
        private DevExpress.XtraGrid.Columns.GridColumn colInclusiveTax;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit repositoryItemCheckEdit4;
        private DevExpress.XtraGrid.Columns.GridColumn colSelfBilledApprovalNo;
        /// <summary>
        /// This form's own menu bar, which holds barButtonItem1 with MergeOrder 1.
        /// </summary>
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.Bar bar1;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarSubItem barSubItem1;
        private DevExpress.XtraGrid.Columns.GridColumn colIsTaxRegistered;

        /// <summary>
        /// Disposes the components container only on an explicit dispose, then lets the base form
        /// release the controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout code. It wires the click, grid and Activated handlers, sets Status,
        /// RowNo and Successed as non-editable, and maps every check-box column to the strings "T"
        /// and "F", with null shown as unchecked. IsTaxRegistered shares repositoryItemCheckEdit1
        /// with IsActive.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormImportDebtor));
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.ucClipboardDataEncoding = new UCClipboardDataEncoding();
            this.label6 = new System.Windows.Forms.Label();
            this.cbDateTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.lookUpEditControlAcc = new DevExpress.XtraEditors.LookUpEdit();
            this.sbtnCopy = new DevExpress.XtraEditors.SimpleButton();
            this.chkedtAutoTaxType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoPriceCategory = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoCurrencyCode = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoDisplayTerm = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoDebtorType = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoArea = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoSalesAgent = new DevExpress.XtraEditors.CheckEdit();
            this.chkedtAutoDebtorCode = new DevExpress.XtraEditors.CheckEdit();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCompanyName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDesc2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAddress4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverAddr4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDeliverPostCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAttention = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPhone2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colFax2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAreaCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditArea = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colSalesAgent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditSalesAgent = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colDebtorType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDebtorType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNatureOfBusiness = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colWebURL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDisplayTerm = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditDisplayTerm = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCreditLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAgingOn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditAgingOn = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colStatementType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditStatementType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditCurrency = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExemptNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiryDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPriceCategory = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPriceCategory = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditTaxType = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colGSTStatusVerifiedDate = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colInclusiveTax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colDiscountPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDetailDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOverdueLimit = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colHasBonusPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsGroupCompany = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colIsActive = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemCheckEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colRowNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSuccessed = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepartment = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colMobilePhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDirectPhone = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDirectFax = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEmailAddressContact = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIMAddress = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAccountGroup = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEditPostingAccountGroup = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colTaxRegisterNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDebtorControlAcc = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSelfBilledApprovalNo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colIsTaxRegistered = new DevExpress.XtraGrid.Columns.GridColumn();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.memoedtStatusDesc = new DevExpress.XtraEditors.MemoEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.splitterControl1 = new DevExpress.XtraEditors.SplitterControl();
            this.panelControl5 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl7 = new DevExpress.XtraEditors.PanelControl();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.memoEditCriteria = new DevExpress.XtraEditors.MemoEdit();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnRangeSet = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnOK = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnCancel = new DevExpress.XtraEditors.SimpleButton();
            this.label7 = new System.Windows.Forms.Label();
            this.panelHeader1 = new CYDETOR.TelroNex.Controls.PanelHeader();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar1 = new DevExpress.XtraBars.Bar();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.barSubItem1 = new DevExpress.XtraBars.BarSubItem();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditControlAcc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoTaxType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoPriceCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoCurrencyCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoDisplayTerm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoDebtorType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoArea.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoSalesAgent.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoDebtorCode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditArea)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtorType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAgingOn)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStatementType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrency)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPriceCategory)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPostingAccountGroup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelControl1
            // 
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.ucClipboardDataEncoding);
            this.panelControl1.Controls.Add(this.label6);
            this.panelControl1.Controls.Add(this.cbDateTime);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.lookUpEditControlAcc);
            this.panelControl1.Controls.Add(this.sbtnCopy);
            this.panelControl1.Controls.Add(this.chkedtAutoTaxType);
            this.panelControl1.Controls.Add(this.chkedtAutoPriceCategory);
            this.panelControl1.Controls.Add(this.chkedtAutoCurrencyCode);
            this.panelControl1.Controls.Add(this.chkedtAutoDisplayTerm);
            this.panelControl1.Controls.Add(this.chkedtAutoDebtorType);
            this.panelControl1.Controls.Add(this.chkedtAutoArea);
            this.panelControl1.Controls.Add(this.chkedtAutoSalesAgent);
            this.panelControl1.Controls.Add(this.chkedtAutoDebtorCode);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label1);
            resources.ApplyResources(this.panelControl1, "panelControl1");
            this.panelControl1.Name = "panelControl1";
            // 
            // ucClipboardDataEncoding
            // 
            resources.ApplyResources(this.ucClipboardDataEncoding, "ucClipboardDataEncoding");
            this.ucClipboardDataEncoding.Name = "ucClipboardDataEncoding";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Green;
            this.label6.Name = "label6";
            // 
            // cbDateTime
            // 
            resources.ApplyResources(this.cbDateTime, "cbDateTime");
            this.cbDateTime.Name = "cbDateTime";
            this.cbDateTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cbDateTime.Properties.Buttons"))))});
            this.cbDateTime.Properties.Items.AddRange(new object[] {
            resources.GetString("cbDateTime.Properties.Items"),
            resources.GetString("cbDateTime.Properties.Items1"),
            resources.GetString("cbDateTime.Properties.Items2"),
            resources.GetString("cbDateTime.Properties.Items3"),
            resources.GetString("cbDateTime.Properties.Items4"),
            resources.GetString("cbDateTime.Properties.Items5")});
            this.cbDateTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.ForeColor = System.Drawing.Color.Green;
            this.label5.Name = "label5";
            // 
            // lookUpEditControlAcc
            // 
            resources.ApplyResources(this.lookUpEditControlAcc, "lookUpEditControlAcc");
            this.lookUpEditControlAcc.Name = "lookUpEditControlAcc";
            this.lookUpEditControlAcc.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpEditControlAcc.Properties.Buttons"))))});
            this.lookUpEditControlAcc.Properties.NullText = resources.GetString("lookUpEditControlAcc.Properties.NullText");
            // 
            // sbtnCopy
            // 
            resources.ApplyResources(this.sbtnCopy, "sbtnCopy");
            this.sbtnCopy.Name = "sbtnCopy";
            this.sbtnCopy.Click += new System.EventHandler(this.sbtnCopy_Click);
            // 
            // chkedtAutoTaxType
            // 
            resources.ApplyResources(this.chkedtAutoTaxType, "chkedtAutoTaxType");
            this.chkedtAutoTaxType.Name = "chkedtAutoTaxType";
            this.chkedtAutoTaxType.Properties.Caption = resources.GetString("chkedtAutoTaxType.Properties.Caption");
            // 
            // chkedtAutoPriceCategory
            // 
            resources.ApplyResources(this.chkedtAutoPriceCategory, "chkedtAutoPriceCategory");
            this.chkedtAutoPriceCategory.Name = "chkedtAutoPriceCategory";
            this.chkedtAutoPriceCategory.Properties.Caption = resources.GetString("chkedtAutoPriceCategory.Properties.Caption");
            // 
            // chkedtAutoCurrencyCode
            // 
            resources.ApplyResources(this.chkedtAutoCurrencyCode, "chkedtAutoCurrencyCode");
            this.chkedtAutoCurrencyCode.Name = "chkedtAutoCurrencyCode";
            this.chkedtAutoCurrencyCode.Properties.Caption = resources.GetString("chkedtAutoCurrencyCode.Properties.Caption");
            // 
            // chkedtAutoDisplayTerm
            // 
            resources.ApplyResources(this.chkedtAutoDisplayTerm, "chkedtAutoDisplayTerm");
            this.chkedtAutoDisplayTerm.Name = "chkedtAutoDisplayTerm";
            this.chkedtAutoDisplayTerm.Properties.Caption = resources.GetString("chkedtAutoDisplayTerm.Properties.Caption");
            // 
            // chkedtAutoDebtorType
            // 
            resources.ApplyResources(this.chkedtAutoDebtorType, "chkedtAutoDebtorType");
            this.chkedtAutoDebtorType.Name = "chkedtAutoDebtorType";
            this.chkedtAutoDebtorType.Properties.Caption = resources.GetString("chkedtAutoDebtorType.Properties.Caption");
            // 
            // chkedtAutoArea
            // 
            resources.ApplyResources(this.chkedtAutoArea, "chkedtAutoArea");
            this.chkedtAutoArea.Name = "chkedtAutoArea";
            this.chkedtAutoArea.Properties.Caption = resources.GetString("chkedtAutoArea.Properties.Caption");
            // 
            // chkedtAutoSalesAgent
            // 
            resources.ApplyResources(this.chkedtAutoSalesAgent, "chkedtAutoSalesAgent");
            this.chkedtAutoSalesAgent.Name = "chkedtAutoSalesAgent";
            this.chkedtAutoSalesAgent.Properties.Caption = resources.GetString("chkedtAutoSalesAgent.Properties.Caption");
            // 
            // chkedtAutoDebtorCode
            // 
            resources.ApplyResources(this.chkedtAutoDebtorCode, "chkedtAutoDebtorCode");
            this.chkedtAutoDebtorCode.Name = "chkedtAutoDebtorCode";
            this.chkedtAutoDebtorCode.Properties.Caption = resources.GetString("chkedtAutoDebtorCode.Properties.Caption");
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Green;
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Green;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Green;
            this.label1.Name = "label1";
            // 
            // gridControl1
            // 
            resources.ApplyResources(this.gridControl1, "gridControl1");
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEdit1,
            this.repositoryItemLookUpEditSalesAgent,
            this.repositoryItemLookUpEditArea,
            this.repositoryItemLookUpEditDebtorType,
            this.repositoryItemLookUpEditDisplayTerm,
            this.repositoryItemLookUpEditCurrency,
            this.repositoryItemLookUpEditPriceCategory,
            this.repositoryItemLookUpEditTaxType,
            this.repositoryItemCheckEdit2,
            this.repositoryItemCheckEdit3,
            this.repositoryItemLookUpEditAgingOn,
            this.repositoryItemLookUpEditStatementType,
            this.repositoryItemLookUpEditPostingAccountGroup,
            this.repositoryItemCheckEdit4});
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colStatus,
            this.colDebtorCode,
            this.colCompanyName,
            this.colDesc2,
            this.colRegisterNo,
            this.colAddress1,
            this.colAddress2,
            this.colAddress3,
            this.colAddress4,
            this.colPostCode,
            this.colDeliverAddr1,
            this.colDeliverAddr2,
            this.colDeliverAddr3,
            this.colDeliverAddr4,
            this.colDeliverPostCode,
            this.colAttention,
            this.colPhone1,
            this.colPhone2,
            this.colFax1,
            this.colFax2,
            this.colAreaCode,
            this.colSalesAgent,
            this.colDebtorType,
            this.colNatureOfBusiness,
            this.colWebURL,
            this.colEmailAddress,
            this.colDisplayTerm,
            this.colCreditLimit,
            this.colAgingOn,
            this.colStatementType,
            this.colCurrencyCode,
            this.colNote,
            this.colExemptNo,
            this.colExpiryDate,
            this.colPriceCategory,
            this.colTaxType,
            this.colGSTStatusVerifiedDate,
            this.colInclusiveTax,
            this.colDiscountPercent,
            this.colDetailDiscount,
            this.colOverdueLimit,
            this.colHasBonusPoint,
            this.colIsGroupCompany,
            this.colIsActive,
            this.colRowNo,
            this.colSuccessed,
            this.colContact,
            this.colDepartment,
            this.colTitle,
            this.colMobilePhone,
            this.colDirectPhone,
            this.colDirectFax,
            this.colEmailAddressContact,
            this.colIMAddress,
            this.colAccountGroup,
            this.colTaxRegisterNo,
            this.colDebtorControlAcc,
            this.colSelfBilledApprovalNo,
            this.colIsTaxRegistered});
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gridView1_CustomDrawCell);
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gridView1_CellValueChanged);
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            this.colStatus.FieldName = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.OptionsColumn.AllowEdit = false;
            // 
            // colDebtorCode
            // 
            resources.ApplyResources(this.colDebtorCode, "colDebtorCode");
            this.colDebtorCode.FieldName = "DebtorCode";
            this.colDebtorCode.Name = "colDebtorCode";
            // 
            // colCompanyName
            // 
            resources.ApplyResources(this.colCompanyName, "colCompanyName");
            this.colCompanyName.FieldName = "CompanyName";
            this.colCompanyName.Name = "colCompanyName";
            // 
            // colDesc2
            // 
            resources.ApplyResources(this.colDesc2, "colDesc2");
            this.colDesc2.FieldName = "Desc2";
            this.colDesc2.Name = "colDesc2";
            // 
            // colRegisterNo
            // 
            resources.ApplyResources(this.colRegisterNo, "colRegisterNo");
            this.colRegisterNo.FieldName = "RegisterNo";
            this.colRegisterNo.Name = "colRegisterNo";
            // 
            // colAddress1
            // 
            resources.ApplyResources(this.colAddress1, "colAddress1");
            this.colAddress1.FieldName = "Address1";
            this.colAddress1.Name = "colAddress1";
            // 
            // colAddress2
            // 
            resources.ApplyResources(this.colAddress2, "colAddress2");
            this.colAddress2.FieldName = "Address2";
            this.colAddress2.Name = "colAddress2";
            // 
            // colAddress3
            // 
            resources.ApplyResources(this.colAddress3, "colAddress3");
            this.colAddress3.FieldName = "Address3";
            this.colAddress3.Name = "colAddress3";
            // 
            // colAddress4
            // 
            resources.ApplyResources(this.colAddress4, "colAddress4");
            this.colAddress4.FieldName = "Address4";
            this.colAddress4.Name = "colAddress4";
            // 
            // colPostCode
            // 
            resources.ApplyResources(this.colPostCode, "colPostCode");
            this.colPostCode.FieldName = "PostCode";
            this.colPostCode.Name = "colPostCode";
            // 
            // colDeliverAddr1
            // 
            resources.ApplyResources(this.colDeliverAddr1, "colDeliverAddr1");
            this.colDeliverAddr1.FieldName = "DeliverAddr1";
            this.colDeliverAddr1.Name = "colDeliverAddr1";
            // 
            // colDeliverAddr2
            // 
            resources.ApplyResources(this.colDeliverAddr2, "colDeliverAddr2");
            this.colDeliverAddr2.FieldName = "DeliverAddr2";
            this.colDeliverAddr2.Name = "colDeliverAddr2";
            // 
            // colDeliverAddr3
            // 
            resources.ApplyResources(this.colDeliverAddr3, "colDeliverAddr3");
            this.colDeliverAddr3.FieldName = "DeliverAddr3";
            this.colDeliverAddr3.Name = "colDeliverAddr3";
            // 
            // colDeliverAddr4
            // 
            resources.ApplyResources(this.colDeliverAddr4, "colDeliverAddr4");
            this.colDeliverAddr4.FieldName = "DeliverAddr4";
            this.colDeliverAddr4.Name = "colDeliverAddr4";
            // 
            // colDeliverPostCode
            // 
            resources.ApplyResources(this.colDeliverPostCode, "colDeliverPostCode");
            this.colDeliverPostCode.FieldName = "DeliverPostCode";
            this.colDeliverPostCode.Name = "colDeliverPostCode";
            // 
            // colAttention
            // 
            resources.ApplyResources(this.colAttention, "colAttention");
            this.colAttention.FieldName = "Attention";
            this.colAttention.Name = "colAttention";
            // 
            // colPhone1
            // 
            resources.ApplyResources(this.colPhone1, "colPhone1");
            this.colPhone1.FieldName = "Phone1";
            this.colPhone1.Name = "colPhone1";
            // 
            // colPhone2
            // 
            resources.ApplyResources(this.colPhone2, "colPhone2");
            this.colPhone2.FieldName = "Phone2";
            this.colPhone2.Name = "colPhone2";
            // 
            // colFax1
            // 
            resources.ApplyResources(this.colFax1, "colFax1");
            this.colFax1.FieldName = "Fax1";
            this.colFax1.Name = "colFax1";
            // 
            // colFax2
            // 
            resources.ApplyResources(this.colFax2, "colFax2");
            this.colFax2.FieldName = "Fax2";
            this.colFax2.Name = "colFax2";
            // 
            // colAreaCode
            // 
            resources.ApplyResources(this.colAreaCode, "colAreaCode");
            this.colAreaCode.ColumnEdit = this.repositoryItemLookUpEditArea;
            this.colAreaCode.FieldName = "AreaCode";
            this.colAreaCode.Name = "colAreaCode";
            // 
            // repositoryItemLookUpEditArea
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditArea, "repositoryItemLookUpEditArea");
            this.repositoryItemLookUpEditArea.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditArea.Buttons"))))});
            this.repositoryItemLookUpEditArea.Name = "repositoryItemLookUpEditArea";
            // 
            // colSalesAgent
            // 
            resources.ApplyResources(this.colSalesAgent, "colSalesAgent");
            this.colSalesAgent.ColumnEdit = this.repositoryItemLookUpEditSalesAgent;
            this.colSalesAgent.FieldName = "SalesAgent";
            this.colSalesAgent.Name = "colSalesAgent";
            // 
            // repositoryItemLookUpEditSalesAgent
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditSalesAgent, "repositoryItemLookUpEditSalesAgent");
            this.repositoryItemLookUpEditSalesAgent.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditSalesAgent.Buttons"))))});
            this.repositoryItemLookUpEditSalesAgent.Name = "repositoryItemLookUpEditSalesAgent";
            // 
            // colDebtorType
            // 
            resources.ApplyResources(this.colDebtorType, "colDebtorType");
            this.colDebtorType.ColumnEdit = this.repositoryItemLookUpEditDebtorType;
            this.colDebtorType.FieldName = "DebtorType";
            this.colDebtorType.Name = "colDebtorType";
            // 
            // repositoryItemLookUpEditDebtorType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDebtorType, "repositoryItemLookUpEditDebtorType");
            this.repositoryItemLookUpEditDebtorType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDebtorType.Buttons"))))});
            this.repositoryItemLookUpEditDebtorType.Name = "repositoryItemLookUpEditDebtorType";
            // 
            // colNatureOfBusiness
            // 
            resources.ApplyResources(this.colNatureOfBusiness, "colNatureOfBusiness");
            this.colNatureOfBusiness.FieldName = "NatureOfBusiness";
            this.colNatureOfBusiness.Name = "colNatureOfBusiness";
            // 
            // colWebURL
            // 
            resources.ApplyResources(this.colWebURL, "colWebURL");
            this.colWebURL.FieldName = "WebURL";
            this.colWebURL.Name = "colWebURL";
            // 
            // colEmailAddress
            // 
            resources.ApplyResources(this.colEmailAddress, "colEmailAddress");
            this.colEmailAddress.FieldName = "EmailAddress";
            this.colEmailAddress.Name = "colEmailAddress";
            // 
            // colDisplayTerm
            // 
            resources.ApplyResources(this.colDisplayTerm, "colDisplayTerm");
            this.colDisplayTerm.ColumnEdit = this.repositoryItemLookUpEditDisplayTerm;
            this.colDisplayTerm.FieldName = "DisplayTerm";
            this.colDisplayTerm.Name = "colDisplayTerm";
            // 
            // repositoryItemLookUpEditDisplayTerm
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditDisplayTerm, "repositoryItemLookUpEditDisplayTerm");
            this.repositoryItemLookUpEditDisplayTerm.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditDisplayTerm.Buttons"))))});
            this.repositoryItemLookUpEditDisplayTerm.Name = "repositoryItemLookUpEditDisplayTerm";
            // 
            // colCreditLimit
            // 
            resources.ApplyResources(this.colCreditLimit, "colCreditLimit");
            this.colCreditLimit.FieldName = "CreditLimit";
            this.colCreditLimit.Name = "colCreditLimit";
            // 
            // colAgingOn
            // 
            resources.ApplyResources(this.colAgingOn, "colAgingOn");
            this.colAgingOn.ColumnEdit = this.repositoryItemLookUpEditAgingOn;
            this.colAgingOn.FieldName = "AgingOn";
            this.colAgingOn.Name = "colAgingOn";
            // 
            // repositoryItemLookUpEditAgingOn
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditAgingOn, "repositoryItemLookUpEditAgingOn");
            this.repositoryItemLookUpEditAgingOn.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditAgingOn.Buttons"))))});
            this.repositoryItemLookUpEditAgingOn.Name = "repositoryItemLookUpEditAgingOn";
            // 
            // colStatementType
            // 
            resources.ApplyResources(this.colStatementType, "colStatementType");
            this.colStatementType.ColumnEdit = this.repositoryItemLookUpEditStatementType;
            this.colStatementType.FieldName = "StatementType";
            this.colStatementType.Name = "colStatementType";
            // 
            // repositoryItemLookUpEditStatementType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditStatementType, "repositoryItemLookUpEditStatementType");
            this.repositoryItemLookUpEditStatementType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditStatementType.Buttons"))))});
            this.repositoryItemLookUpEditStatementType.Name = "repositoryItemLookUpEditStatementType";
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources(this.colCurrencyCode, "colCurrencyCode");
            this.colCurrencyCode.ColumnEdit = this.repositoryItemLookUpEditCurrency;
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // repositoryItemLookUpEditCurrency
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditCurrency, "repositoryItemLookUpEditCurrency");
            this.repositoryItemLookUpEditCurrency.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditCurrency.Buttons"))))});
            this.repositoryItemLookUpEditCurrency.Name = "repositoryItemLookUpEditCurrency";
            // 
            // colNote
            // 
            resources.ApplyResources(this.colNote, "colNote");
            this.colNote.FieldName = "Note";
            this.colNote.Name = "colNote";
            // 
            // colExemptNo
            // 
            resources.ApplyResources(this.colExemptNo, "colExemptNo");
            this.colExemptNo.FieldName = "ExemptNo";
            this.colExemptNo.Name = "colExemptNo";
            // 
            // colExpiryDate
            // 
            resources.ApplyResources(this.colExpiryDate, "colExpiryDate");
            this.colExpiryDate.FieldName = "ExpiryDate";
            this.colExpiryDate.Name = "colExpiryDate";
            // 
            // colPriceCategory
            // 
            resources.ApplyResources(this.colPriceCategory, "colPriceCategory");
            this.colPriceCategory.ColumnEdit = this.repositoryItemLookUpEditPriceCategory;
            this.colPriceCategory.FieldName = "PriceCategory";
            this.colPriceCategory.Name = "colPriceCategory";
            // 
            // repositoryItemLookUpEditPriceCategory
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditPriceCategory, "repositoryItemLookUpEditPriceCategory");
            this.repositoryItemLookUpEditPriceCategory.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditPriceCategory.Buttons"))))});
            this.repositoryItemLookUpEditPriceCategory.Name = "repositoryItemLookUpEditPriceCategory";
            // 
            // colTaxType
            // 
            resources.ApplyResources(this.colTaxType, "colTaxType");
            this.colTaxType.ColumnEdit = this.repositoryItemLookUpEditTaxType;
            this.colTaxType.FieldName = "TaxType";
            this.colTaxType.Name = "colTaxType";
            // 
            // repositoryItemLookUpEditTaxType
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditTaxType, "repositoryItemLookUpEditTaxType");
            this.repositoryItemLookUpEditTaxType.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditTaxType.Buttons"))))});
            this.repositoryItemLookUpEditTaxType.Name = "repositoryItemLookUpEditTaxType";
            // 
            // colGSTStatusVerifiedDate
            // 
            resources.ApplyResources(this.colGSTStatusVerifiedDate, "colGSTStatusVerifiedDate");
            this.colGSTStatusVerifiedDate.FieldName = "GSTStatusVerifiedDate";
            this.colGSTStatusVerifiedDate.Name = "colGSTStatusVerifiedDate";
            // 
            // colInclusiveTax
            // 
            resources.ApplyResources(this.colInclusiveTax, "colInclusiveTax");
            this.colInclusiveTax.ColumnEdit = this.repositoryItemCheckEdit4;
            this.colInclusiveTax.FieldName = "InclusiveTax";
            this.colInclusiveTax.Name = "colInclusiveTax";
            // 
            // repositoryItemCheckEdit4
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit4, "repositoryItemCheckEdit4");
            this.repositoryItemCheckEdit4.Name = "repositoryItemCheckEdit4";
            this.repositoryItemCheckEdit4.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit4.ValueChecked = "T";
            this.repositoryItemCheckEdit4.ValueUnchecked = "F";
            // 
            // colDiscountPercent
            // 
            resources.ApplyResources(this.colDiscountPercent, "colDiscountPercent");
            this.colDiscountPercent.FieldName = "DiscountPercent";
            this.colDiscountPercent.Name = "colDiscountPercent";
            // 
            // colDetailDiscount
            // 
            resources.ApplyResources(this.colDetailDiscount, "colDetailDiscount");
            this.colDetailDiscount.FieldName = "DetailDiscount";
            this.colDetailDiscount.Name = "colDetailDiscount";
            // 
            // colOverdueLimit
            // 
            resources.ApplyResources(this.colOverdueLimit, "colOverdueLimit");
            this.colOverdueLimit.FieldName = "OverdueLimit";
            this.colOverdueLimit.Name = "colOverdueLimit";
            // 
            // colHasBonusPoint
            // 
            resources.ApplyResources(this.colHasBonusPoint, "colHasBonusPoint");
            this.colHasBonusPoint.ColumnEdit = this.repositoryItemCheckEdit3;
            this.colHasBonusPoint.FieldName = "HasBonusPoint";
            this.colHasBonusPoint.Name = "colHasBonusPoint";
            // 
            // repositoryItemCheckEdit3
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit3, "repositoryItemCheckEdit3");
            this.repositoryItemCheckEdit3.Name = "repositoryItemCheckEdit3";
            this.repositoryItemCheckEdit3.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit3.ValueChecked = "T";
            this.repositoryItemCheckEdit3.ValueUnchecked = "F";
            // 
            // colIsGroupCompany
            // 
            resources.ApplyResources(this.colIsGroupCompany, "colIsGroupCompany");
            this.colIsGroupCompany.ColumnEdit = this.repositoryItemCheckEdit2;
            this.colIsGroupCompany.FieldName = "IsGroupCompany";
            this.colIsGroupCompany.Name = "colIsGroupCompany";
            // 
            // repositoryItemCheckEdit2
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit2, "repositoryItemCheckEdit2");
            this.repositoryItemCheckEdit2.Name = "repositoryItemCheckEdit2";
            this.repositoryItemCheckEdit2.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit2.ValueChecked = "T";
            this.repositoryItemCheckEdit2.ValueUnchecked = "F";
            // 
            // colIsActive
            // 
            resources.ApplyResources(this.colIsActive, "colIsActive");
            this.colIsActive.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsActive.FieldName = "IsActive";
            this.colIsActive.Name = "colIsActive";
            // 
            // repositoryItemCheckEdit1
            // 
            resources.ApplyResources(this.repositoryItemCheckEdit1, "repositoryItemCheckEdit1");
            this.repositoryItemCheckEdit1.Name = "repositoryItemCheckEdit1";
            this.repositoryItemCheckEdit1.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Unchecked;
            this.repositoryItemCheckEdit1.ValueChecked = "T";
            this.repositoryItemCheckEdit1.ValueUnchecked = "F";
            // 
            // colRowNo
            // 
            resources.ApplyResources(this.colRowNo, "colRowNo");
            this.colRowNo.FieldName = "RowNo";
            this.colRowNo.Name = "colRowNo";
            this.colRowNo.OptionsColumn.AllowEdit = false;
            // 
            // colSuccessed
            // 
            resources.ApplyResources(this.colSuccessed, "colSuccessed");
            this.colSuccessed.FieldName = "Successed";
            this.colSuccessed.Name = "colSuccessed";
            this.colSuccessed.OptionsColumn.AllowEdit = false;
            // 
            // colContact
            // 
            resources.ApplyResources(this.colContact, "colContact");
            this.colContact.FieldName = "Contact";
            this.colContact.Name = "colContact";
            // 
            // colDepartment
            // 
            resources.ApplyResources(this.colDepartment, "colDepartment");
            this.colDepartment.FieldName = "Department";
            this.colDepartment.Name = "colDepartment";
            // 
            // colTitle
            // 
            resources.ApplyResources(this.colTitle, "colTitle");
            this.colTitle.FieldName = "Title";
            this.colTitle.Name = "colTitle";
            // 
            // colMobilePhone
            // 
            resources.ApplyResources(this.colMobilePhone, "colMobilePhone");
            this.colMobilePhone.FieldName = "MobilePhone";
            this.colMobilePhone.Name = "colMobilePhone";
            // 
            // colDirectPhone
            // 
            resources.ApplyResources(this.colDirectPhone, "colDirectPhone");
            this.colDirectPhone.FieldName = "DirectPhone";
            this.colDirectPhone.Name = "colDirectPhone";
            // 
            // colDirectFax
            // 
            resources.ApplyResources(this.colDirectFax, "colDirectFax");
            this.colDirectFax.FieldName = "DirectFax";
            this.colDirectFax.Name = "colDirectFax";
            // 
            // colEmailAddressContact
            // 
            resources.ApplyResources(this.colEmailAddressContact, "colEmailAddressContact");
            this.colEmailAddressContact.FieldName = "EmailAddressContact";
            this.colEmailAddressContact.Name = "colEmailAddressContact";
            // 
            // colIMAddress
            // 
            resources.ApplyResources(this.colIMAddress, "colIMAddress");
            this.colIMAddress.FieldName = "IMAddress";
            this.colIMAddress.Name = "colIMAddress";
            // 
            // colAccountGroup
            // 
            resources.ApplyResources(this.colAccountGroup, "colAccountGroup");
            this.colAccountGroup.ColumnEdit = this.repositoryItemLookUpEditPostingAccountGroup;
            this.colAccountGroup.FieldName = "AccountGroup";
            this.colAccountGroup.Name = "colAccountGroup";
            // 
            // repositoryItemLookUpEditPostingAccountGroup
            // 
            resources.ApplyResources(this.repositoryItemLookUpEditPostingAccountGroup, "repositoryItemLookUpEditPostingAccountGroup");
            this.repositoryItemLookUpEditPostingAccountGroup.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEditPostingAccountGroup.Buttons"))))});
            this.repositoryItemLookUpEditPostingAccountGroup.Name = "repositoryItemLookUpEditPostingAccountGroup";
            // 
            // colTaxRegisterNo
            // 
            resources.ApplyResources(this.colTaxRegisterNo, "colTaxRegisterNo");
            this.colTaxRegisterNo.FieldName = "TaxRegisterNo";
            this.colTaxRegisterNo.Name = "colTaxRegisterNo";
            // 
            // colDebtorControlAcc
            // 
            resources.ApplyResources(this.colDebtorControlAcc, "colDebtorControlAcc");
            this.colDebtorControlAcc.FieldName = "DebtorControlAcc";
            this.colDebtorControlAcc.Name = "colDebtorControlAcc";
            // 
            // colSelfBilledApprovalNo
            // 
            resources.ApplyResources(this.colSelfBilledApprovalNo, "colSelfBilledApprovalNo");
            this.colSelfBilledApprovalNo.FieldName = "SelfBilledApprovalNo";
            this.colSelfBilledApprovalNo.Name = "colSelfBilledApprovalNo";
            // 
            // colIsTaxRegistered
            // 
            resources.ApplyResources(this.colIsTaxRegistered, "colIsTaxRegistered");
            this.colIsTaxRegistered.ColumnEdit = this.repositoryItemCheckEdit1;
            this.colIsTaxRegistered.FieldName = "IsTaxRegistered";
            this.colIsTaxRegistered.Name = "colIsTaxRegistered";
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.memoedtStatusDesc);
            this.panelControl2.Controls.Add(this.label3);
            resources.ApplyResources(this.panelControl2, "panelControl2");
            this.panelControl2.Name = "panelControl2";
            // 
            // memoedtStatusDesc
            // 
            resources.ApplyResources(this.memoedtStatusDesc, "memoedtStatusDesc");
            this.memoedtStatusDesc.Name = "memoedtStatusDesc";
            this.memoedtStatusDesc.Properties.ReadOnly = true;
            this.memoedtStatusDesc.UseOptimizedRendering = true;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.splitterControl1);
            this.panelControl3.Controls.Add(this.panelControl5);
            this.panelControl3.Controls.Add(this.panelControl6);
            this.panelControl3.Controls.Add(this.panelControl2);
            this.panelControl3.Controls.Add(this.panelControl1);
            this.panelControl3.Controls.Add(this.panelControl4);
            resources.ApplyResources(this.panelControl3, "panelControl3");
            this.panelControl3.Name = "panelControl3";
            // 
            // splitterControl1
            // 
            resources.ApplyResources(this.splitterControl1, "splitterControl1");
            this.splitterControl1.Name = "splitterControl1";
            this.splitterControl1.TabStop = false;
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.panelControl7);
            resources.ApplyResources(this.panelControl5, "panelControl5");
            this.panelControl5.Name = "panelControl5";
            // 
            // panelControl7
            // 
            resources.ApplyResources(this.panelControl7, "panelControl7");
            this.panelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.xtraTabControl1);
            this.panelControl7.Name = "panelControl7";
            // 
            // xtraTabControl1
            // 
            resources.ApplyResources(this.xtraTabControl1, "xtraTabControl1");
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage1;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage1,
            this.xtraTabPage2});
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.gridControl1);
            this.xtraTabPage1.Name = "xtraTabPage1";
            resources.ApplyResources(this.xtraTabPage1, "xtraTabPage1");
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.memoEditCriteria);
            this.xtraTabPage2.Name = "xtraTabPage2";
            resources.ApplyResources(this.xtraTabPage2, "xtraTabPage2");
            // 
            // memoEditCriteria
            // 
            resources.ApplyResources(this.memoEditCriteria, "memoEditCriteria");
            this.memoEditCriteria.Name = "memoEditCriteria";
            this.memoEditCriteria.Properties.ReadOnly = true;
            this.memoEditCriteria.UseOptimizedRendering = true;
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.sbtnRangeSet);
            resources.ApplyResources(this.panelControl6, "panelControl6");
            this.panelControl6.Name = "panelControl6";
            // 
            // sbtnRangeSet
            // 
            resources.ApplyResources(this.sbtnRangeSet, "sbtnRangeSet");
            this.sbtnRangeSet.Name = "sbtnRangeSet";
            this.sbtnRangeSet.Click += new System.EventHandler(this.sbtnRangeSet_Click);
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.sbtnOK);
            this.panelControl4.Controls.Add(this.sbtnCancel);
            this.panelControl4.Controls.Add(this.label7);
            resources.ApplyResources(this.panelControl4, "panelControl4");
            this.panelControl4.Name = "panelControl4";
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
            this.sbtnCancel.Click += new System.EventHandler(this.sbtnCancel_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.Green;
            this.label7.Name = "label7";
            // 
            // panelHeader1
            // 
            resources.ApplyResources(this.panelHeader1, "panelHeader1");
            this.panelHeader1.Name = "panelHeader1";
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItem1,
            this.barSubItem1});
            this.barManager1.MainMenu = this.bar1;
            this.barManager1.MaxItemId = 10;
            // 
            // bar1
            // 
            this.bar1.BarName = "Custom 1";
            this.bar1.DockCol = 0;
            this.bar1.DockRow = 0;
            this.bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem1, true)});
            this.bar1.OptionsBar.AllowQuickCustomization = false;
            this.bar1.OptionsBar.DrawDragBorder = false;
            this.bar1.OptionsBar.MultiLine = true;
            this.bar1.OptionsBar.UseWholeRow = true;
            resources.ApplyResources(this.bar1, "bar1");
            // 
            // barButtonItem1
            // 
            resources.ApplyResources(this.barButtonItem1, "barButtonItem1");
            this.barButtonItem1.Id = 8;
            this.barButtonItem1.MergeOrder = 1;
            this.barButtonItem1.Name = "barButtonItem1";
            this.barButtonItem1.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem1_ItemClick);
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // barSubItem1
            // 
            resources.ApplyResources(this.barSubItem1, "barSubItem1");
            this.barSubItem1.Id = 9;
            this.barSubItem1.Name = "barSubItem1";
            // 
            // FormImportDebtor
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnCancel;
            this.Controls.Add(this.panelControl3);
            this.Controls.Add(this.panelHeader1);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FormImportDebtor";
            this.Activated += new System.EventHandler(this.FormImportDebtor_Activated);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cbDateTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpEditControlAcc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoTaxType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoPriceCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoCurrencyCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoDisplayTerm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoDebtorType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoArea.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoSalesAgent.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkedtAutoDebtorCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditArea)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditSalesAgent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDebtorType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditDisplayTerm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditAgingOn)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditStatementType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditCurrency)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPriceCategory)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditTaxType)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit4)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEdit1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemLookUpEditPostingAccountGroup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panelControl2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.memoedtStatusDesc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.memoEditCriteria.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            this.panelControl4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
