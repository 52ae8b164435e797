/*
 * Shows the delivery-order lines of a DeliveryOrderEntities object in a grid, binds the debtor
 * code, debtor name and total from its InfoTable, and saves the result through
 * DRProcessingDataAccess.SaveDO. The constructor prepares formats and lookups, then binds the
 * entities. StartForm can later point the same form at other entities. When grid focus moves,
 * pending cell edits are pushed and the UOM lookup is filtered to the focused row's item code.
 * Saving first commits open edits, requires at least one delivery line, and keeps the dialog open
 * if the save fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Collections;
using DevExpress.XtraEditors;

using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.XtraUtils;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;
using CYDETOR.TelroNex.Invoicing.Purchase;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Help;
using CYDETOR.TelroNex.WinForms;
using DevExpress.XtraReports.UI;

namespace CYDETOR.TelroNex.BusinessFlow.DRProcessing
{
    [SingleInstanceThreadForm]
    public partial class FormDeliveryOrder : DevExpress.XtraEditors.XtraForm
    {
        private DRProcessingDataAccess myDataAccess;
        private DeliveryOrderEntities myEntities;
        private DBSetting myDBSetting;

        /// <summary>
        /// myDBSetting must be set before InitFormControls, SetupLookupEdit and SetDeliveryOrder,
        /// because all three read it; formats and lookups are configured before SetDeliveryOrder
        /// binds the data.
        /// </summary>
        public FormDeliveryOrder(DeliveryOrderEntities aEntities, DBSetting dbSetting, FormDRProcessingCmd aCmd)
        {
            InitializeComponent();

            System.Windows.Forms.FormUtils.AfterInitializeComponent(this);

            myDBSetting = dbSetting;
            myCmdForm = aCmd;
            myDataAccess = DRProcessingDataAccess.Create(myDBSetting);
            myDataAccess.FormOwner = this;

            InitFormControls();
            SetupLookupEdit();
            SetDeliveryOrder(aEntities);

            // Grid layout customisation is keyed by this form's Name and the item grid view.
            new CustomizeGridLayout(myDBSetting, this.Name, this.gvItemGroup);

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic(panelHeader1, "Sales_Order_Processing2.htm");

            Activity.Log(dbSetting, "R2", 0, 0, Localizer.GetString(DRProcessingString.OpenedGenerateDeliveryOrderWindow,
                   UserAuthentication.GetOrCreate(myDBSetting).LoginUserID), "");
        }

        /// <summary>
        /// Rebinds an already open form. myDataAccess is not recreated here, so it keeps the
        /// DBSetting it was created with in the constructor.
        /// </summary>
        public void StartForm(DeliveryOrderEntities aEntities, DBSetting dbSetting, FormDRProcessingCmd aCmd)
        {
            myDBSetting = dbSetting;
            myCmdForm = aCmd;
            SetDeliveryOrder(aEntities);
        }
        
        /// <summary>
        /// The comparison is by reference, so passing the same entities object again leaves the
        /// bindings and caption untouched.
        /// </summary>
        private void SetDeliveryOrder(DeliveryOrderEntities newEntities)
        {
            if (myEntities != newEntities)
            {
                myEntities = newEntities;
                gridctrDO.DataSource = myEntities.DRProcessingDOTable;
                DataBinding();
                SetWindowsCaption();
            }
        }

        private void DataBinding()
        {
            // Existing bindings are removed first because WinForms throws if the same property is
            // bound twice; without this, a second SetDeliveryOrder call would fail.
            ClearDataBinding(this.Controls);

            txtDebtor.DataBindings.Add("EditValue", myEntities.InfoTable, "DebtorCode");
            txtDebtorName.DataBindings.Add("EditValue", myEntities.InfoTable, "DebtorName");
            txtTotal.DataBindings.Add("EditValue", myEntities.InfoTable, "TotalAmount");

        }

        private void InitFormControls()
        {
            FormControlUtil ctrUtil = new FormControlUtil(myDBSetting);

            ctrUtil.AddField("Rate", "Quantity");
            ctrUtil.AddField("DeliveryRate", "Quantity");
            ctrUtil.AddField("DeliveryQty", "Quantity");
            ctrUtil.AddField("UnitPrice", "Price");
            ctrUtil.AddField("Price", "Price");
            ctrUtil.AddField("DocDate", "Date");
            ctrUtil.AddField("TotalDeliveryQty", "Quantity");
            ctrUtil.AddField("SubTotal", "Price");
            ctrUtil.AddField("TaxRate", "Percent");

            // txtTotal is not one of the named fields above, so its editor gets the Price format
            // explicitly.
            ctrUtil.SetupRepositoryItem(this.txtTotal.Properties, "Price");

            ctrUtil.InitControls(this);
        }

        private void SetupLookupEdit()
        {
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEdit_UOM, myDBSetting);
            DefaultLookupEditBuilder.GetOrCreate(myDBSetting).TaxTypeSupplyLookupEditBuilder.BuildLookupEdit(this.repositoryItemLookUpEdit1_TaxType, myDBSetting);
        }

        private void SetWindowsCaption()
        {
            Document.Document doc = Document.Document.CreateDocument(myDBSetting);
            // The caption embeds a document number for the "DO" type and today's date, as returned
            // by GetDocumentNo.
            string caption = Localizer.GetString(BusinessFlowStringId.GenerateDeliveryOrder, doc.GetDocumentNo("DO", DateTime.Today));
            this.Text = FormHelper.SetUniqueWindowCaption(caption, this);
        }

        /// <summary>
        /// Pushes the current-row edit of the InfoTable bindings and any open grid cell editor into
        /// the data, so that HasDelivery and SaveDO see the latest values.
        /// </summary>
        private void AcceptEdit()
        {
            if (myEntities != null)
            {
                this.BindingContext[myEntities.InfoTable].EndCurrentEdit();
            }
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvItemGroup);
        }

        /// <summary>
        /// Walks child controls recursively, so bindings inside nested panels are cleared too.
        /// </summary>
        private void ClearDataBinding(IEnumerable controls)
        {
            foreach (Control c in controls)
            {
                c.DataBindings.Clear();
                if (c.Controls.Count > 0)
                {
                    ClearDataBinding(c.Controls);
                }
            }
        }
        private void BeginGridDataUpdate()
        {
        }

        private void EndGridDataUpdate()
        {
        }

        /// <summary>
        /// Acts only when the DeliveryUOM column is focused. It then narrows the shared UOM lookup
        /// builder to the focused row's ItemCode.
        /// </summary>
        private void FilterItemUOM()
        {
            if (gvItemGroup.FocusedColumn != null && gvItemGroup.FocusedColumn.FieldName == "DeliveryUOM")
            {
                DataRow row = gvItemGroup.GetDataRow(gvItemGroup.FocusedRowHandle);

                if (row != null && repositoryItemLookUpEdit_UOM != null)
                    DefaultLookupEditBuilder.GetOrCreate(myDBSetting).ItemUOMLookupEditBuilder.FilterItemCode(row["ItemCode"].ToString());
            }
        }

        /// <summary>
        /// sbtnSave has DialogResult.OK set in the designer, so a click would close the form by
        /// itself. Each failure path therefore resets DialogResult to None to keep the dialog open.
        /// </summary>
        private void sbtnOK_Click(object sender, System.EventArgs e)
        {
            AcceptEdit();
            if (!myEntities.HasDelivery)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_CheckItem));
                gridctrDO.Focus();
                this.DialogResult = DialogResult.None;
                return;
            }
            // The previous cursor is restored in the finally block, whether the save succeeds or
            // throws.
            Cursor savedCursor = this.Cursor;
            this.Cursor = Cursors.WaitCursor;
            try
            {
                myDataAccess.SaveDO(myEntities);
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (DBConcurrencyException)
            {
                // A DBConcurrencyException from SaveDO is reported as a deleted-or-modified
                // record, and the user can retry.
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_RecordEitherDeletedOrModified));
                this.DialogResult = DialogResult.None;
            }
            catch (CYDETOR.TelroNex.ContextException.StandardApplicationException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.None;
            }
            catch (DataAccessException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
                this.DialogResult = DialogResult.None;
            }
            finally
            {
                this.Cursor = savedCursor;
            }
        }

        private void sbtnCancel_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Runs on every column change: pending cell edits are pushed first, then the UOM filter is
        /// reapplied for the newly focused cell.
        /// </summary>
        private void gvItemGroup_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvItemGroup);
            FilterItemUOM();
        }

        /// <summary>
        /// Same steps as a column change, so the UOM filter follows the item code of the newly
        /// focused row.
        /// </summary>
        private void gvItemGroup_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            CYDETOR.XtraUtils.GridViewUtils.UpdateData(this.gvItemGroup);
            FilterItemUOM();
        }
    }
}
