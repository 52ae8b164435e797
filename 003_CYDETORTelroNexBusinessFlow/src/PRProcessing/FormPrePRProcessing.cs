/*
 * Splits supplier-less purchase requests into planned purchase order lines. The constructor binds
 * the request grid to PRProcessingTable and the line grid to PRProcessingPOTable of the given
 * PrePRProcessingEntities. Each focus change on the request grid then makes the focused request
 * the current entity and refills its lines through LoadPrePRDetail. Add Line, Delete Line, Save
 * and Delete Request act on that current entity and stop early while none is set. Business and
 * data errors are caught and shown as messages, not thrown.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex.BusinessFlow.PRProcessing
{
    /// <summary>
    /// Pre-Purchase Request Processing (FormPRProcessingCmd's "PRP" link): the purchase requests
    /// PRProcessingDataAccess.LoadPrePRProcessing gave (those without a supplier), and, for the
    /// focused request, its planned PO lines (LoadPrePRDetail). Lines are split between suppliers
    /// (Add/Delete line, Creditor, KIV, OrderQty) and saved per request through
    /// SavePrePRProcessing, which checks that the lines add up to the requested quantity; a request
    /// is deleted through DeletePRProcessing.
    /// </summary>
    public class FormPrePRProcessing : DevExpress.XtraEditors.XtraForm
    {
        private DBSetting myDBSetting;
        private PRProcessingDataAccess myDataAccess;
        /// <summary>
        /// Backs both grids. The request table stays bound for the form's whole life, while the PO
        /// table is refilled for each focused request.
        /// </summary>
        private PrePRProcessingEntities myEntities;
        /// <summary>
        /// Null when no request row is focused. Each editing handler checks it before acting.
        /// </summary>
        private PRProcessingEntity myCurrentEntity;

        private DevExpress.XtraEditors.PanelControl panelButtons;
        private DevExpress.XtraEditors.SimpleButton sbtnAddLine;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteLine;
        private DevExpress.XtraEditors.SimpleButton sbtnSave;
        private DevExpress.XtraEditors.SimpleButton sbtnDeleteRequest;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraGrid.GridControl gcRequest;
        private DevExpress.XtraGrid.Views.Grid.GridView gvRequest;
        private DevExpress.XtraGrid.GridControl gcPO;
        private DevExpress.XtraGrid.Views.Grid.GridView gvPO;

        public FormPrePRProcessing(PrePRProcessingEntities entities, DBSetting dbSetting)
        {
            myDBSetting = dbSetting;
            myEntities = entities;
            myDataAccess = PRProcessingDataAccess.Create(dbSetting);
            myDataAccess.FormOwner = this;
            // A blocked edit (request or line with a generated order) shows the message instead
            // of throwing out of the grid.
            myEntities.CannotEditEvent = new PrePRProcessingEntities.CannotEditDelegate(ShowCannotEdit);
            // The controls must exist before the grids are bound, and binding must come before
            // LoadFocusedDetail, which reads the focused row of the bound request grid.
            InitializeComponent();
            gcRequest.DataSource = myEntities.PRProcessingTable;
            gcPO.DataSource = myEntities.PRProcessingPOTable;
            LoadFocusedDetail();
        }

        /// <summary>
        /// The request whose lines are shown, or null when no request is focused.
        /// </summary>
        public PRProcessingEntity CurrentEntity
        {
            get { return myCurrentEntity; }
        }

        private void InitializeComponent()
        {
            panelButtons = new DevExpress.XtraEditors.PanelControl();
            sbtnAddLine = NewButton("&Add Line", 8, new EventHandler(sbtnAddLine_Click));
            sbtnDeleteLine = NewButton("Delete &Line", 8 + 96, new EventHandler(sbtnDeleteLine_Click));
            sbtnSave = NewButton("&Save", 8 + 192, new EventHandler(sbtnSave_Click));
            sbtnDeleteRequest = NewButton("&Delete Request", 8 + 288, new EventHandler(sbtnDeleteRequest_Click));
            sbtnClose = NewButton("&Close", 8 + 384, new EventHandler(sbtnClose_Click));
            gcRequest = new DevExpress.XtraGrid.GridControl();
            gvRequest = new DevExpress.XtraGrid.Views.Grid.GridView();
            gcPO = new DevExpress.XtraGrid.GridControl();
            gvPO = new DevExpress.XtraGrid.Views.Grid.GridView();

            panelButtons.Dock = DockStyle.Bottom;
            panelButtons.Height = 40;
            panelButtons.Controls.AddRange(new Control[] { sbtnAddLine, sbtnDeleteLine, sbtnSave, sbtnDeleteRequest, sbtnClose });
            gvRequest.GridControl = gcRequest;
            gcRequest.MainView = gvRequest;
            gcRequest.Dock = DockStyle.Fill;
            gvRequest.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(gvRequest_FocusedRowChanged);
            gvPO.GridControl = gcPO;
            gcPO.MainView = gvPO;
            gcPO.Dock = DockStyle.Bottom;
            gcPO.Height = 200;

            Controls.Add(gcRequest);
            Controls.Add(gcPO);
            Controls.Add(panelButtons);
            CancelButton = sbtnClose;
            Name = "FormPrePRProcessing";
            Text = Localizer.GetString(BusinessFlowStringId.PrePurchaseRequestProcessing);
            ClientSize = new System.Drawing.Size(800, 520);
        }

        /// <summary>
        /// Places a button 8 pixels from the panel's top, 88 wide and 24 high. Callers step left by
        /// 96, leaving an 8-pixel gap, so the fifth button starts at 8 + 384 = 392 and ends at 480.
        /// </summary>
        private DevExpress.XtraEditors.SimpleButton NewButton(string text, int left, EventHandler click)
        {
            DevExpress.XtraEditors.SimpleButton button = new DevExpress.XtraEditors.SimpleButton();
            button.Text = text;
            button.SetBounds(left, 8, 88, 24);
            button.Click += click;
            return button;
        }

        private void ShowCannotEdit()
        {
            AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_CannotEditCauseGeneratePO));
        }

        /// <summary>
        /// Loads the focused request's PO lines (the PO table holds one request's lines at a time).
        /// </summary>
        private void LoadFocusedDetail()
        {
            DataRow row = gvRequest.GetDataRow(gvRequest.FocusedRowHandle);
            // With an empty grid or no focused row, GetDataRow gives null and the current entity
            // is cleared. Otherwise the row's DocKey picks the entity. If no entity is found, the
            // method returns before touching the PO table.
            myCurrentEntity = row == null ? null : myEntities.GetDetail(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            if (myCurrentEntity == null)
                return;
            // Begin and End bracket the load, and End sits in finally so it still runs when
            // LoadPrePRDetail throws.
            myEntities.BeginLoadPRProcessingPOData();
            try
            {
                myDataAccess.LoadPrePRDetail(myCurrentEntity);
            }
            finally
            {
                myEntities.EndLoadPRProcessingPOData();
            }
        }

        private void gvRequest_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Unsaved lines of the request left behind are dropped when the next one loads.
            LoadFocusedDetail();
        }

        private void sbtnAddLine_Click(object sender, EventArgs e)
        {
            if (myCurrentEntity == null)
                return;
            try
            {
                // NewDetail can refuse with a BusinessFlowException. That message is shown, and
                // the exception does not leave the click handler.
                myCurrentEntity.NewDetail();
            }
            catch (BusinessFlowException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void sbtnDeleteLine_Click(object sender, EventArgs e)
        {
            DataRow row = gvPO.GetDataRow(gvPO.FocusedRowHandle);
            // Needs both a current request and a focused line. The line is identified by its
            // DocKey column.
            if (myCurrentEntity == null || row == null)
                return;
            try
            {
                myCurrentEntity.DeleteDetail(CYDETOR.Data.Convert.ToInt64(row["DocKey"]));
            }
            catch (BusinessFlowException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void sbtnSave_Click(object sender, EventArgs e)
        {
            // Closing any open cell editors first commits pending edits to the tables, so
            // HasPrePRProcessingChanged sees them.
            gvRequest.CloseEditor();
            gvPO.CloseEditor();
            // Saving with nothing focused, or with no change, gives the same no-change message.
            if (myCurrentEntity == null || !myEntities.HasPrePRProcessingChanged)
            {
                AppMessage.ShowErrorMessage(this, Localizer.GetString(BusinessFlowStringId.ErrorMsg_NoPrePurchaseRequestProcessingChanged));
                return;
            }
            try
            {
                // Only the focused request is saved. Business, application and concurrency
                // failures are all shown as messages, and the tables keep the user's edits.
                myDataAccess.SavePrePRProcessing(myCurrentEntity);
                AppMessage.ShowMessage(this, Localizer.GetString(BusinessFlowStringId.ShowMsg_PrePurchaseRequestProcessingSavedSuccessfully));
            }
            catch (BusinessFlowException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (AppException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (DBConcurrencyException ex)
            {
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void sbtnDeleteRequest_Click(object sender, EventArgs e)
        {
            // Nothing happens unless a request is current and the user confirms.
            if (myCurrentEntity == null || !AppMessage.ShowConfirmMessage(this, Localizer.GetString(BusinessFlowStringId.ConfirmMsg_DeleteRequest)))
                return;
            try
            {
                // The request is first marked for deletion in the entities and then written out by
                // DeletePRProcessing. Afterwards the current entity is cleared, and the request
                // that now has focus, if any, is loaded.
                myEntities.DeletePRP(myCurrentEntity.DocKey);
                myDataAccess.DeletePRProcessing(myEntities);
                myCurrentEntity = null;
                LoadFocusedDetail();
            }
            catch (BusinessFlowException ex)
            {
                // Rolls the entities back, so a failed delete does not leave the request marked
                // for deletion.
                myEntities.RejectChanges();
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
            catch (AppException ex)
            {
                myEntities.RejectChanges();
                AppMessage.ShowErrorMessage(this, ex.Message);
            }
        }

        private void sbtnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
