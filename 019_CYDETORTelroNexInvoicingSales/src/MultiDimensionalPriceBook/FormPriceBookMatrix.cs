/*
 * Edits one price-book matrix entity: DataBinding ties the editors to the entity's master row and
 * rebuilds the banded grid, while the Y and X combos each move one filter selector out of the
 * hidden panel into their own panel and record its Filter. The search button passes the two
 * selected filters to GetMatrixDetailInfo, which refills the entity's data set, and FormatGrid
 * then lays out one band per X row and files each detail column under a band by its field name.
 * Save and Delete act through the entity. The copy button swaps in another entity and reruns the
 * binding setup.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using DevExpress.XtraGrid.Views.BandedGrid;
using CYDETOR.Localization;
using CYDETOR.Application;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.XtraUtils;
using DevExpress.XtraEditors.Repository;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Invoicing.Sales.MultiDimensionalPriceBook
{
    public partial class FormPriceBookMatrix : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// The entity whose tables every binding and grid layout reads; sBtnCopy_Click replaces it.
        /// </summary>
        private PriceBookMatrixEntity myEntity;
        /// <summary>
        /// Dimension values that fill both the Y and X combos in InitializeControls.
        /// </summary>
        private List<MultiDimensionalPriceBookStringId> myXYValList = new List<MultiDimensionalPriceBookStringId>();
        /// <summary>
        /// Each filter below is handed to exactly one selector control in InitializeControls.
        /// ChangeUC points the selected-filter fields at these same instances, and GetXYCriteria
        /// loads saved criteria into them.
        /// </summary>
        private Filter myAreaFilter = new Filter("", "AreaCode");
        private Filter myCurrencyFilter = new Filter("", "CurrencyCode");
        private Filter myDebtorFilter = new Filter("", "AccNo");
        private Filter myDebtorTypeFilter = new Filter("", "DebtorType");
        private Filter myDeptFilter = new Filter("", "DeptNo");
        private Filter myDisplayTermFilter = new Filter("", "DisplayTerm");
        private Filter myItemGroupFilter = new Filter("", "ItemGroup");
        private Filter myItemFilter = new Filter("Item", "ItemCode");
        private Filter myItemTypeFilter = new Filter("", "ItemType");
        private Filter myLocationFilter = new Filter("", "Location");
        private Filter myProjectFilter = new Filter("", "ProjNo");
        private Filter mySalesAgentFilter = new Filter("", "SalesAgent");
        private Filter myPriceCategoryFilter = new Filter("", "PriceCategory");

        /// <summary>
        /// Set by ChangeUC when a combo changes. They stay null until a dimension is picked or when
        /// the text matches no case. Search passes them to GetMatrixDetailInfo.
        /// </summary>
        private Filter mySelectedFilterY;
        private Filter mySelectedFilterX;

        /// <summary>
        /// Cleared after the first successful search, so only later searches ask before the grid
        /// layout is regenerated.
        /// </summary>
        private bool isFirstTimeGenerate = true;
        private DBSetting myDBSetting;

        protected UserAuthentication myUserAuthentication;

        /// <summary>
        /// Designer setup must run first, because DataBinding and InitializeControls work on the
        /// controls it creates. DataBinding also builds the grid, so the X table exists before
        /// InitFormControls counts its rows.
        /// </summary>
        public FormPriceBookMatrix(PriceBookMatrixEntity entity)
        {
        	InitializeComponent();
        	this.AfterInitializeComponent();
            myEntity = entity;
            myDBSetting = entity.PriceBookMatrix.DBSetting;
            myUserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication.GetOrCreate(entity.PriceBookMatrix.DBSetting);
            
            myXYValList = myEntity.PriceBookMatrix.XYValList;
            DataBinding();
            InitializeControls();
            InitFormControls();

            new CustomizeGridLayout(myDBSetting, Name, bgvMatrix, null);
            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(new System.Windows.Forms.HelpProvider(), this, "Multi_Dimensional_Price_Book.htm");
        }

        /// <summary>
        /// Clear comes before each Add because this method runs again after a copy, and WinForms
        /// refuses a second binding to the same EditValue property.
        /// </summary>
        private void DataBinding()
        {
            DataTable table = myEntity.DataTableMaster;

            txtedtMatrixName.DataBindings.Clear();
            txtedtMatrixName.DataBindings.Add(new Binding("EditValue", table,
                "MatrixName"));

            datedtFrom.DataBindings.Clear();
            datedtFrom.DataBindings.Add(new Binding("EditValue", table
                , "FromDate"));

            datedtTo.DataBindings.Clear();
            datedtTo.DataBindings.Add(new Binding("EditValue", table
                , "ToDate"));

            cboedtY.DataBindings.Clear();
            cboedtY.DataBindings.Add(new Binding("EditValue", table,
                "DisplayY"));

            cboedtX.DataBindings.Clear();
            cboedtX.DataBindings.Add(new Binding("EditValue", table,
                "DisplayX"));

            chkedtUnitPrice.DataBindings.Clear();
            chkedtUnitPrice.DataBindings.Add(new Binding("EditValue", table
                , "UnitPrice"));

            chkedtDiscount.DataBindings.Clear();
            chkedtDiscount.DataBindings.Add(new Binding("EditValue", table,
                "Discount"));

            txtedtQty.DataBindings.Clear();
            txtedtQty.DataBindings.Add(new Binding("EditValue", table,
                "GEQty"));

            txtedtPriority.DataBindings.Clear();
            txtedtPriority.DataBindings.Add(new Binding("EditValue", table,
                "Priority"));

            chkedtIsActive.DataBindings.Clear();
            chkedtIsActive.DataBindings.Add(new Binding("EditValue", table, "IsActive"));

            FormatGrid();
        }

        /// <summary>
        /// The grid has one leading band named "Y" and one band per row of table X, named "0", "1"
        /// and so on by position. The detail columns are then filed under these bands by name. If
        /// either table is missing, the grid is left with no bands or columns.
        /// </summary>
        private void FormatGrid()
        {
            DataTable tableY = myEntity.DataSetPriceBookMatrix.Tables["Y"];
            DataTable tableX = myEntity.DataSetPriceBookMatrix.Tables["X"];
            
            bgvMatrix.Bands.Clear();
            bgvMatrix.Columns.Clear();
            if (tableX == null || tableY == null)
            {
                return;
            }

            GridBand band = new GridBand();
            band.Caption = "";
            band.Name = "Y";
            band.Width = 50;
            bgvMatrix.Bands.Add(band);

            int xPosition = 0;

            // Holds repaints while bands and columns are rebuilt; EndUpdate at the end releases
            // them.
            gCtlMatrix.BeginUpdate();
            foreach (DataRow dr in tableX.Rows)
            {
                band = new GridBand();
                band.RowCount = 2;
                band.Caption = dr[0].ToString() + "\r\n" + dr[1].ToString();
                // When table X has more than two columns, its third and fourth values are shown as
                // a range on a third caption line. The band grows to three rows to fit it.
                if (tableX.Columns.Count > 2)
                {
                    band.Caption += "\r\n(" + dr[2].ToString() + " - " + dr[3].ToString() + ")";
                    band.RowCount = 3;
                }

                band.Name = xPosition.ToString();
                band.Width = 50;
                bgvMatrix.Bands.Add(band);
                xPosition++;
            }
            // Binding the detail table to a view whose columns were just cleared makes the grid
            // create one column per table column. The loop below places those columns.
            gCtlMatrix.DataSource = myEntity.DataTableDetail;

            foreach(BandedGridColumn col in bgvMatrix.Columns)
            {
                string strBandPosition = "";
                bool isYBand = false;
                // The band is found by stripping the prefix, so "Price3" and "Disc3" both go to
                // band "3". Any field with neither prefix goes to the "Y" band.
                if (col.FieldName.Contains("Price"))
                    strBandPosition = col.FieldName.Replace("Price", "").Trim();
                else if (col.FieldName.Contains("Disc"))
                    strBandPosition = col.FieldName.Replace("Disc", "").Trim();
                else
                {
                    strBandPosition = "Y";
                    isYBand = true;
                }

                if (strBandPosition != "")
                {
                    foreach(GridBand bgBand in bgvMatrix.Bands)
                    {
                        if (bgBand.Name == strBandPosition)
                        {
                            bgBand.Columns.Add(col);
                            if (isYBand)
                            {
                                // The Y band shows no caption. Its fixed columns get readable
                                // captions, and the remaining key column is named after the
                                // localized Y dimension stored in the first master row. All Y
                                // columns are read-only.
                                bgBand.Caption = "";
                                if (col.FieldName == "YDesc")
                                    col.Caption = "Description";
                                else if (col.FieldName == "YUom")
                                    col.Caption = "UOM";
                                else if (col.FieldName == "YUomRate")
                                    col.Caption = "Rate";
                                else
                                    col.Caption = Localizer.GetString(myEntity.PriceBookMatrix.ConvertStringToEnum(myEntity.DataTableMaster.Rows[0]["Y"].ToString()));
                                
                                col.OptionsColumn.AllowEdit = false;
                                break;
                            }
                            else
                            {
                                // Removes the band index from the column caption; for example,
                                // "Price3" under band "3" becomes "Price".
                                col.Caption = col.Caption.Replace(strBandPosition, "");
                            }
                            break;
                        }
                    }
                }
            }
            gCtlMatrix.EndUpdate();
        }

        /// <summary>
        /// The X combo gets "None" at index 0, so a dimension sits one position later in X than in
        /// Y. EndCurrentEdit relies on this and treats index 0 as no X.
        /// </summary>
        private void InitializeControls()
        {
            cboedtY.Properties.Items.Clear();
            cboedtX.Properties.Items.Clear();
            cboedtX.Properties.Items.Add("None");
            myXYValList.ForEach(val =>
            {
                cboedtY.Properties.Items.Add(Localizer.GetString(val));
                cboedtX.Properties.Items.Add(Localizer.GetString(val));
            });

            chkedtUnitPrice.Checked = true;

            ucAreaSelector1.Initialize(myDBSetting, myAreaFilter);
            ucCurrencySelector1.Initialize(myDBSetting, myCurrencyFilter);
            ucDebtorSelector1.Initialize(myDBSetting, myDebtorFilter);
            ucDebtorTypeSelector1.Initialize(myDBSetting, myDebtorTypeFilter);
            ucDepartmentSelector1.Initialize(myDBSetting, myDeptFilter);
            ucDisplayTermSelector1.Initialize(myDBSetting, myDisplayTermFilter);
            ucItemGroupSelector1.Initialize(myDBSetting, myItemGroupFilter);
            ucItemSelector1.Initialize(myDBSetting, myItemFilter);
            ucItemTypeSelector1.Initialize(myDBSetting, myItemTypeFilter);
            ucLocationSelector1.Initialize(myDBSetting, myLocationFilter);
            ucProjectSelector1.Initialize(myDBSetting, myProjectFilter);
            ucSalesAgentSelector1.Initialize(myDBSetting, mySalesAgentFilter);
            ucPriceCategorySelector1.Initialize(myDBSetting, myPriceCategoryFilter);

            // When editing, the name, both dimensions and the price and discount options are
            // locked. Copying is hidden, so the matrix shape cannot change.
            if (myEntity.Action == PriceBookMatrix.Action.Edit)
            {
                txtedtMatrixName.Enabled = false;
                cboedtY.Enabled = false;
                cboedtX.Enabled = false;
                chkedtUnitPrice.Enabled = false;
                chkedtDiscount.Enabled = false;
                sBtnCopy.Visible = false;
            }
        }

        /// <summary>
        /// Registers display formats for the bound fields, plus one "PriceN" field for each X row
        /// so the generated price columns are formatted. Search calls this again because the X row
        /// count may change.
        /// </summary>
        private void InitFormControls()
        {
            FormControlUtil util = new FormControlUtil(myDBSetting);
            util.AddField("GEQty", "Quantity");
            util.AddField("FromDate", "Date");
            util.AddField("ToDate", "Date");
            util.AddField("UnitPrice", "Price");
            util.AddField("Priority", "Integer");

            int numCol = myEntity.DataSetPriceBookMatrix.Tables["X"].Rows.Count;
            for(int i = 0; i < numCol; i ++)
            {
                util.AddField("Price" + i.ToString(), "Price");
            }

            util.InitControls(this);

            if (myEntity.Action == PriceBookMatrix.Action.New)
            {
                Text = Localizer.GetString(MultiDimensionalPriceBookStringId.NewTitle);
                sBtnDelete.Enabled = false;
            }
            else
            {
                Text = Localizer.GetString(MultiDimensionalPriceBookStringId.EditTitle, myEntity.MatrixName);
            }
        }

        /// <summary>
        /// Returns on -1, which also stops the re-entry caused by resetting the index below. After
        /// a clash with X the method still goes on with the cleared selection.
        /// </summary>
        private void cboedtY_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboedtY.SelectedIndex == -1)
                return;

            if (cboedtY.Text == cboedtX.Text)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(MultiDimensionalPriceBookStringId.ErrorSameXY));
                cboedtY.SelectedIndex = -1;
            }

            // Adding a control to another container removes it from its old parent. This parks the
            // previous selector back in the hidden panel before a new one is shown.
            if (panYuc.Controls.Count > 0)
            {
                panInvisible.Controls.Add(panYuc.Controls[0]);
            }
            this.ChangeUC(cboedtY.Text, panYuc, ref mySelectedFilterY);

            if (panYuc.Controls.Count > 0)
            {
                // Offsets the selector by 3 pixels scaled for DPI. At 96 that is 3, and at 144 it
                // is 4.5, which Math.Round turns into 4.
                panYuc.Controls[0].Location = new Point(CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96F * 3)), CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96F * 3)));
            }
        }

        /// <summary>
        /// Mirrors the Y handler. Refusing equal Y and X texts also keeps one selector from being
        /// wanted in both panels at once.
        /// </summary>
        private void cboedtX_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cboedtX.SelectedIndex == -1)
                return;

            if (cboedtX.Text == cboedtY.Text)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(MultiDimensionalPriceBookStringId.ErrorSameXY));
                cboedtX.SelectedIndex = -1;
            }
            
            if (panXuc.Controls.Count > 0)
            {
                panInvisible.Controls.Add(panXuc.Controls[0]);
            }

            this.ChangeUC(cboedtX.Text, panXuc, ref mySelectedFilterX);

            if (panXuc.Controls.Count > 0)
            {
                panXuc.Controls[0].Location = new Point(CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96F * 3)), CYDETOR.Data.Convert.ToInt32(Math.Round(AutoScaleDimensions.Width / 96F * 3)));
            }
        }

        /// <summary>
        /// Commits the pending edit on the master row through the name editor's binding manager. It
        /// then stores both dimensions as enum names, and X becomes DBNull when "None" (index 0) or
        /// nothing is selected.
        /// </summary>
        private void EndCurrentEdit()
        {
            txtedtMatrixName.BindingManager.EndCurrentEdit();
            myEntity.Y = this.myEntity.PriceBookMatrix.ConvertStringToEnum(cboedtY.Text).ToString();
            if (cboedtX.SelectedIndex > 0)
            {
                myEntity.X = this.myEntity.PriceBookMatrix.ConvertStringToEnum(cboedtX.Text).ToString();
            }
            else
            {
                myEntity.X = DBNull.Value;
            }
            GridViewUtils.UpdateData(bgvMatrix);
        }

        /// <summary>
        /// Maps the combo text to a dimension enum and, by its name, shows the matching selector
        /// and returns its shared filter. Any name with no case leaves the panel empty and sets the
        /// filter to null.
        /// </summary>
        private void ChangeUC(string selectedText, PanelControl panToAdd, ref Filter filter)
        {
            MultiDimensionalPriceBookStringId e = this.myEntity.PriceBookMatrix.ConvertStringToEnum(selectedText);
            switch (e.ToString())
            {
                case "ItemType":
                    panToAdd.Controls.Add(ucItemTypeSelector1);
                    filter = myItemTypeFilter;
                    return;

                case "ItemGroup":
                    panToAdd.Controls.Add(ucItemGroupSelector1);
                    filter = myItemGroupFilter;
                    return;

                case "Item":
                    panToAdd.Controls.Add(ucItemSelector1);
                    filter = myItemFilter;
                    return;

                case "Location":
                    panToAdd.Controls.Add(ucLocationSelector1);
                    filter = myLocationFilter;
                    return;

                case "Project":
                    panToAdd.Controls.Add(ucProjectSelector1);
                    filter = myProjectFilter;
                    return;

                case "Dept":
                    panToAdd.Controls.Add(ucDepartmentSelector1);
                    filter = myDeptFilter;
                    return;

                case "SalesAgent":
                    panToAdd.Controls.Add(ucSalesAgentSelector1);
                    filter = mySalesAgentFilter;
                    return;

                case "PriceCategory":
                    panToAdd.Controls.Add(ucPriceCategorySelector1);
                    filter = myPriceCategoryFilter;
                    return;

                case "DebtorType":
                    panToAdd.Controls.Add(ucDebtorTypeSelector1);
                    filter = myDebtorTypeFilter;
                    return;

                case "Area":
                    panToAdd.Controls.Add(ucAreaSelector1);
                    filter = myAreaFilter;
                    return;

                case "Debtor":
                    panToAdd.Controls.Add(ucDebtorSelector1);
                    filter = myDebtorFilter;
                    return;

                case "Currency":
                    panToAdd.Controls.Add(ucCurrencySelector1);
                    filter = myCurrencyFilter;
                    return;

                case "Terms":
                    panToAdd.Controls.Add(ucDisplayTermSelector1);
                    filter = myDisplayTermFilter;
                    return;
            }
            filter = null;
        }

        private void sBtnSearch_Click(object sender, EventArgs e)
        {
            Cursor current = Cursor.Current;
            // At least one of price or discount must be chosen, otherwise no matrix is generated.
            if (!chkedtDiscount.Checked && !chkedtUnitPrice.Checked)
            {
                AppMessage.ShowErrorMessage(Localizer.GetString(MultiDimensionalPriceBookStringId.ErrorPriceDiscOptions));
                return;
            }
            if (!this.isFirstTimeGenerate)
            {
                if (!AppMessage.ShowConfirmMessage(Localizer.GetString(MultiDimensionalPriceBookStringId.ConfirmRegenerateGridLayout)))
                {
                    return;
                }
            }
            // Unsaved detail edits are first written into the entity without a database save, so
            // regenerating the grid does not simply drop them.
            if (this.myEntity.DataTableDetail.GetChanges() != null)
            {
                this.Save(false);
            }
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.EndCurrentEdit();
                myEntity.PriceBookMatrix.GetMatrixDetailInfo(myEntity.DataSetPriceBookMatrix, mySelectedFilterY, mySelectedFilterX);
                // Marks the freshly generated rows unchanged. Only later user edits then count as
                // changes at the next search.
                myEntity.DataTableDetail.AcceptChanges();
                FormatGrid();
                isFirstTimeGenerate = false;
                // Rerun so the new "PriceN" columns get their formats.
                InitFormControls();
            }
            finally
            {
                Cursor.Current = current;
            }
        }
        
        private void sBtnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }
        
        private void sBtnSave_Click(object sender, EventArgs e)
        {
            this.Save(true);
        }

        /// <summary>
        /// With isSaveToDB false, edits are pushed only into the entity and the form stays open.
        /// Nothing is saved when the entity reports no change. Only AppException and its subclasses
        /// are caught here.
        /// </summary>
        private void Save(bool isSaveToDB)
        {
            Cursor current = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                this.EndCurrentEdit();
                if (this.myEntity.HasChange)
                {
                    myEntity.Save(isSaveToDB);
                    if (isSaveToDB)
                    {
                        Close();
                    }
                }
            }
            catch (AppException exception)
            {
                // A DataAccessException is shown as the concurrency message. Other application
                // errors show their own text, and an empty matrix name also moves focus to the
                // name editor.
                if (exception is DataAccessException)
                {
                    AppMessage.ShowErrorMessage(Localizer.GetString(MultiDimensionalPriceBookStringId.ErrorFailSaveConcurrecy));
                }
                else
                {
                    AppMessage.ShowErrorMessage(exception.Message);
                    if (exception is EmptyMatrixNameException)
                    {
                        this.txtedtMatrixName.Focus();
                    }
                }
            }
            finally
            {
                Cursor.Current = current;
            }
        }

        private void sBtnDelete_Click(object sender, EventArgs e)
        {
            // Needs the matrix-delete access right, an existing matrix in Edit mode, and the
            // user's confirmation. On success the form closes; on an AppException it stays open
            // with the message shown.
            if (!myUserAuthentication.AccessRight.IsAccessible("INV_SALES_MDPB_MATRIX_DELETE", this)) return;

            if (myEntity.Action != PriceBookMatrix.Action.Edit)
            {
                return;
            }
            if (!AppMessage.ShowConfirmMessage(Localizer.GetString(MultiDimensionalPriceBookStringId.ConfirmDeleteMatrix, myEntity.MatrixName.ToString())))
            {
                return;
            }
            try
            {
                myEntity.Delete();
                Close();
            }
            catch (AppException exception)
            {
                AppMessage.ShowErrorMessage(exception.Message);
            }
        }

        private void sbtnSetNull_Click(object sender, EventArgs e)
        {
            // Empties the quantity editor; the binding carries the cleared value to the GEQty
            // column on the next commit.
            txtedtQty.EditValue = null;
        }

        /// <summary>
        /// Only an edited matrix has saved criteria. Each non-empty criteria string is restored for
        /// the dimension the bound combo text names.
        /// </summary>
        private void FormPriceBookMatrix_Load(object sender, EventArgs e)
        {
            if (myEntity.Action != PriceBookMatrix.Action.Edit)
                return;

            if (myEntity.YCriteria.ToString().Length > 0)
                this.GetXYCriteria(cboedtY.Text, myEntity.YCriteria.ToString());
            if (myEntity.XCriteria.ToString().Length > 0)
                this.GetXYCriteria(cboedtX.Text, myEntity.XCriteria.ToString());
        }

        /// <summary>
        /// Loads a saved criteria string into the filter for the named dimension and has its
        /// selector reapply it. The Terms selector is given its filter explicitly, and an unmatched
        /// name changes nothing.
        /// </summary>
        private void GetXYCriteria(string selectedText, string criteria)
        {
            MultiDimensionalPriceBookStringId e = this.myEntity.PriceBookMatrix.ConvertStringToEnum(selectedText);
            switch (e.ToString())
            {
                case "ItemType":
                    myItemTypeFilter.FromFilterTypeString(criteria);
                    ucItemTypeSelector1.ApplyFilter();
                    break;

                case "ItemGroup":
                    myItemGroupFilter.FromFilterTypeString(criteria);
                    ucItemGroupSelector1.ApplyFilter();
                    break;

                case "Item":
                    myItemFilter.FromFilterTypeString(criteria);
                    ucItemSelector1.ApplyFilter();
                    break;

                case "Location":
                    myLocationFilter.FromFilterTypeString(criteria);
                    ucLocationSelector1.ApplyFilter();
                    break;

                case "Project":
                    myProjectFilter.FromFilterTypeString(criteria);
                    ucProjectSelector1.ApplyFilter();
                    break;

                case "Dept":
                    myDeptFilter.FromFilterTypeString(criteria);
                    ucDepartmentSelector1.ApplyFilter();
                    break;

                case "SalesAgent":
                    mySalesAgentFilter.FromFilterTypeString(criteria);
                    ucSalesAgentSelector1.ApplyFilter();
                    break;

                case "PriceCategory":
                    myPriceCategoryFilter.FromFilterTypeString(criteria);
                    ucPriceCategorySelector1.ApplyFilter();
                    break;

                case "DebtorType":
                    myDebtorTypeFilter.FromFilterTypeString(criteria);
                    ucDebtorTypeSelector1.ApplyFilter();
                    break;

                case "Area":
                    myAreaFilter.FromFilterTypeString(criteria);
                    ucAreaSelector1.ApplyFilter();
                    break;

                case "Debtor":
                    myDebtorFilter.FromFilterTypeString(criteria);
                    ucDebtorSelector1.ApplyFilter();
                    break;

                case "Currency":
                    myCurrencyFilter.FromFilterTypeString(criteria);
                    ucCurrencySelector1.ApplyFilter();
                    break;

                case "Terms":
                    myDisplayTermFilter.FromFilterTypeString(criteria);
                    ucDisplayTermSelector1.ApplyFilter(myDisplayTermFilter);
                    break;
            }
        }

        /// <summary>
        /// On OK the copied entity replaces the current one. The binding, grid and combos are
        /// rebuilt from it, while the database setting and user authentication from construction
        /// are kept. InitFormControls is not rerun, so the title and field formats stay as they
        /// were.
        /// </summary>
        private void sBtnCopy_Click(object sender, EventArgs e)
        {
            PriceBookMatrixEntity entity = null;
         
            using (XtraFormCopyMatrix form = new XtraFormCopyMatrix(myDBSetting))
            {
                if (form.ShowDialog() == DialogResult.OK)
                {
                    entity = form.MatrixEntity;
                }
            }

            if (entity != null)
            {
                this.myEntity = entity;
                myXYValList = myEntity.PriceBookMatrix.XYValList;
                DataBinding();
                InitializeControls();
                txtedtMatrixName.Focus();
            }
        }
    }
}
