/*
 * Shows a purchase order built from a PurchaseOrderEntities object so the user can tick item
 * groups, adjust purchase UOM, quantities and prices, and then save it. The constructor creates
 * the data access, sets number formats and lookups, and then binds the entities: grid master rows
 * come from ItemGroupTable with detail rows through ItemCodeRelation, and the header text boxes
 * read InfoTable. When focus moves in the master view, edits are committed and the UOM lookup is
 * narrowed to the focused item. Saving commits pending edits, checks the ticked rows and then
 * calls SavePO. Any failure keeps the dialog open by resetting DialogResult.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.Authentication;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    [CYDETOR.Application.SingleInstanceThreadForm]

    public partial class FormPurchaseOrder : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Created once in the constructor from the first DBSetting. It is used for saving and gets
        /// this form as its owner.
        /// </summary>
        private PRProcessingDataAccess myDataAccess;
        /// <summary>
        /// Starts as null so that the first SetPurchaseOrder call always sees a different object
        /// and binds it.
        /// </summary>
        private PurchaseOrderEntities myEntities = null;
        private CYDETOR.Data.DBSetting myDBSetting;
        private FormPRProcessingCmd myCmdForm;

        #region Constructor
        public FormPurchaseOrder(PurchaseOrderEntities aEntities, CYDETOR.Data.DBSetting dbSetting, FormPRProcessingCmd aCmd)
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myCmdForm = aCmd;
            
            // Must exist before SetPurchaseOrder runs, because the form sets itself as the owner
            // right after creating it.
            myDataAccess = PRProcessingDataAccess.Create(myDBSetting);
            myDataAccess.FormOwner = this;

            // Formats and lookups are set up before binding, so the bound controls pick up the
            // quantity and price formats from the start.
            InitFormControls();
            SetupLookupEdit();

            SetPurchaseOrder(aEntities);

            new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvItemGroup);
            new XtraUtils.CustomizeGridLayout(myDBSetting, this.Name, this.gvPrpPO);

            Help.HelpProvider.SetHelpTopic(this.panelHeader1, "Sales_Order_Processing2.htm");

            // Records that this window was opened, together with the current login user ID.
            ActivityStream.Activity.Log(dbSetting, "R1", 0, 0, Localizer.GetString(PRProcessingString.OpenedGeneratePurchaseOrderWindow, Authentication.UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }

        /// <summary>
        /// Reuses an open instance. Only the settings, the command form and the entities are
        /// replaced. The data access, lookups and grid layouts stay as the constructor built them,
        /// and binding happens again only if aEntities is a different object.
        /// </summary>
        public void StartForm(PurchaseOrderEntities aEntities, CYDETOR.Data.DBSetting dbSetting, FormPRProcessingCmd aCmd)
        {
            myDBSetting = dbSetting;
            myCmdForm = aCmd;
            SetPurchaseOrder(aEntities);
        }
        #endregion


        #region Form Events
        /// <summary>
        /// Bindings are cleared first because WinForms throws if a second binding is added to the
        /// same control property. Without this, binding a new entities object would fail.
        /// </summary>
        private void DataBinding()
        {
            //Clear all data-bindings for all environment's setting changed.
            ClearDataBinding(this.Controls);

            //TopPart
            this.txtCreditor.DataBindings.Add("EditValue", myEntities.InfoTable, "CreditorCode");
            this.txtCreditorName.DataBindings.Add("EditValue", myEntities.InfoTable, "CreditorName");
            this.txtTotal.DataBindings.Add("EditValue", myEntities.InfoTable, "TotalAmount");            
        }

        /// <summary>
        /// Maps grid field names to number categories. For example, OrderQty uses the Quantity
        /// format and SubTotal uses Price, before InitControls applies them to the form.
        /// </summary>
        private void InitFormControls()
        {
            XtraUtils.FormControlUtil util = new XtraUtils.FormControlUtil(myDBSetting);

            util.AddField("Rate", "Quantity");
            util.AddField("OrderRate", "Quantity");
            util.AddField("OrderQty", "Quantity");
            util.AddField("UnitPrice", "Price");
            util.AddField("Price", "Price");
            util.AddField("DocDate", "Date");
            util.AddField("TotalOrderQty", "Quantity");
            util.AddField("SubTotal", "Price");

            // txtTotal is not a grid column, so its editor gets the Price format directly.
            util.SetupRepositoryItem(txtTotal.Properties, "Price");

            util.InitControls(this);
            
        }

        private void SetupLookupEdit()
        {
            ((XtraUtils.LookupEditBuilder.LookupEditBuilderEx)XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).ItemUOMLookupEditBuilder).BuildLookupEdit(this.repositoryItemLookUpEdit_UOM, this.myDBSetting);
            ((XtraUtils.LookupEditBuilder.LookupEditBuilderEx)XtraUtils.DefaultLookupEditBuilder.GetOrCreate(this.myDBSetting).TaxTypePurchaseLookupEditBuilder).BuildLookupEdit(this.repositoryItemLookUpEdit1_TaxType, myDBSetting);
        }

        /// <summary>
        /// Uses a reference comparison. Passing the same object again does nothing: there is no
        /// rebind, no new caption and no extra event subscription.
        /// </summary>
        private void SetPurchaseOrder(PurchaseOrderEntities newEntities)
        {
            if (this.myEntities != newEntities)
            {
                this.myEntities = newEntities;

                this.gridctrPO.DataSource = this.myEntities.ItemGroupTable;
                // Replaces the designer's "Level1" node so the detail view gvPrpPO shows the child
                // rows of the ItemCodeRelation relation under each item group.
                this.gridctrPO.LevelTree.Nodes.Clear();
                this.gridctrPO.LevelTree.Nodes.Add("ItemCodeRelation", gvPrpPO);
                DataBinding();

                // Validation in the entities reports errors through these events, and the form
                // shows them as error boxes.
                myEntities.InvalidTotalOrderQtyEvent += new PurchaseOrderEntities.InvalidTotalOrderQtyDelegate(InvalidTotalOrderQty);
                myEntities.InvalidValueEvent += new PurchaseOrderEntities.InvalidValueDelegate(InvalidValue);

                SetWindowsCaption();
            }
        }

        private void SetWindowsCaption()
        {
            Document.Document doc = Document.Document.CreateDocument(this.myDBSetting);

            // The caption shows the next possible "PO" document number for today's date.
            string caption = Localizer.GetString(BusinessFlowStringId.GeneratePurchaseOrder_NextPossibleNo, doc.GetDocumentNo("PO", DateTime.Today));
            this.Text = CYDETOR.TelroNex.WinForms.FormHelper.SetUniqueWindowCaption(caption, this);
        }

        /// <summary>
        /// Run before any check or save, so values still being edited are written back to the data
        /// rows.
        /// </summary>
        private void AcceptEdit()
        {
            if (this.myEntities != null)
            {
                // Commits a pending header edit on InfoTable. It is skipped when no entities are
                // set.
                BindingContext[this.myEntities.InfoTable].EndCurrentEdit();
            }
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvItemGroup);
        }

        #endregion


        /// <summary>
        /// Walks nested containers recursively, because the bound text boxes sit inside panels
        /// rather than directly on the form.
        /// </summary>
        private void ClearDataBinding(System.Collections.IEnumerable controls)
        {
            foreach (Control control in controls)
            {
                control.DataBindings.Clear();
                if (control.Controls.Count > 0)
                    ClearDataBinding(control.Controls);
            }
        }

        private void BeginGridDataUpdate()
        {
        }
        private void EndGridDataUpdate()
        {
        }
        private void InvalidTotalOrderQty(decimal prequisiteTotalOrderQty)
        {
            AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_EnterTotalOrderQtyLargerThanDetailQty));
        }
        private void InvalidValue(string message)
        {
            AppMessage.ShowErrorMessage(this, message);
        }
        /// <summary>
        /// Runs only when the focused master cell is PurchaseUOM. It limits the UOM list to the
        /// focused row's ItemCode, so each row can only pick units for its own item.
        /// </summary>
        private void FilterItemUOM()
        {
            if (this.gvItemGroup.FocusedColumn != null &&
                this.gvItemGroup.FocusedColumn.FieldName == "PurchaseUOM")
            {
                DataRow dr = this.gvItemGroup.GetDataRow(this.gvItemGroup.FocusedRowHandle);
                if (dr != null && (this.repositoryItemLookUpEdit_UOM != null))
                {
                    XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(dr["ItemCode"].ToString());
                }

            }
        }

        #region Button Event
        /// <summary>
        /// sbtnSave has DialogResult OK in the designer, so the dialog would close on any click.
        /// Every failure path sets DialogResult to None to keep it open.
        /// </summary>
        private void sbtnOK_Click(object sender, EventArgs e)
        {
            AcceptEdit();
            // Rejects the save when the entities report nothing to purchase, then moves focus to
            // the grid.
            if (!myEntities.HasPurchase)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_CheckItem));
                this.gridctrPO.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }

            for (int i = 0; i < this.gvItemGroup.RowCount; i++)
            {
                DevExpress.XtraGrid.Columns.GridColumn validateColumn = null;
                DataRow dr = this.gvItemGroup.GetDataRow(i);
                // Only ticked rows are checked. The check editor stores "T" or "F", which is
                // converted to a boolean here.
                if (CYDETOR.Data.Convert.TextToBoolean(this.gvItemGroup.GetRowCellValue(i, this.colChecked)))
                {
                    // Rejects a row when its UOM-converted quantity is larger than the entered
                    // TotalOrderQty. For example, a conversion result of 12 against a
                    // TotalOrderQty of 10 fails, while 10 against 10 passes.
                    if (myEntities.UomRateConversion(dr) > CYDETOR.Data.Convert.ToDecimal(dr["TotalOrderQty"]))
                    {
                        AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_EnterTotalOrderQtyLargerThanDetailQty));
                        validateColumn = this.colTotalOrderQty;
                    }

                    // Stops at the first failing row. It selects and focuses that row and the
                    // TotalOrderQty column so the user lands on the value to change.
                    if (validateColumn != null)
                    {
                        this.gvItemGroup.ClearSelection();
                        this.gvItemGroup.FocusedRowHandle = i;
                        this.gvItemGroup.SelectRow(i);
                        this.gvItemGroup.FocusedColumn = validateColumn;
                        this.gridctrPO.Focus();
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
            }

            // The previous cursor is saved and restored in finally, so the wait cursor is removed
            // whether saving succeeds or fails.
            System.Windows.Forms.Cursor oldCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;

            try
            {
                // The form closes with OK only after SavePO returns. The four exception types
                // caught below show their message and leave the form open. Any other exception
                // passes up to the caller.
                myDataAccess.SavePO(myEntities);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (DBConcurrencyException)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_RecordEitherDeletedOrModified));
                this.DialogResult = DialogResult.None;
            }
            catch (BusinessFlowException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.None;
            }
            catch (CYDETOR.TelroNex.ContextException.StandardApplicationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.None;
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.None;
            }
            finally
            {
                this.Cursor = oldCursor;
            }

        }

        private void sbtnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        /// <summary>
        /// Reloads the UOM lookup every time the window becomes active. A DataAccessException is
        /// shown and does not stop activation.
        /// </summary>
        private void FormPurchaseOrder_Activated(object sender, EventArgs e)
        {
            try
            {
                ((XtraUtils.LookupEditBuilder.LookupEditBuilderEx)CYDETOR.TelroNex.XtraUtils.DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder).Refresh(repositoryItemLookUpEdit_UOM);
            }
            catch (CYDETOR.Data.DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Edits are committed before the UOM filter is rebuilt, so the filter reads the row's
        /// current ItemCode.
        /// </summary>
        private void gvItemGroup_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvItemGroup);
            FilterItemUOM();
        }

        /// <summary>
        /// Does the same commit and filter as a column change, so moving to another row also
        /// narrows the UOM list for the new item.
        /// </summary>
        private void gvItemGroup_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvItemGroup);
            FilterItemUOM();
        }

    }
}
