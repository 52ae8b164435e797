/*
 * Lets a user change the conversion rate of one item's unit of measure through
 * ChangeItemUOMRateCommand. Control flows in a fixed order: choosing an item loads its UOM table
 * into the grid lookup, choosing a UOM records the UOM text and its current rate, and Save rounds
 * the typed rate, rejects it if it equals the current one, runs the update and then resets the
 * screen. The fields itemCode, uom and currRate are set by the selection handlers and read later
 * by the Save handler.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using CYDETOR.TelroNex.Controls;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.Data;
using CYDETOR.Localization;
using ActivityStream = CYDETOR.TelroNex.ActivityStream.Activity;
using AppMessage = CYDETOR.Application.AppMessage;
using DBSetting = CYDETOR.Data.DBSetting;
using DecimalSetting = CYDETOR.TelroNex.Settings.DecimalSetting;
using UserAuthentication = CYDETOR.TelroNex.Authentication.UserAuthentication;


namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    [CYDETOR.Application.SingleInstanceThreadForm]
    public partial class FormChangeItemUOMRate : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Last chosen item and UOM text; Save passes both to the update command.
        /// </summary>
        private string itemCode = "";
        private string uom = "";
        private DBSetting myDBSetting;
        /// <summary>
        /// Rate of the chosen UOM as read from the grid row; Save compares the rounded new rate
        /// against it and logs both.
        /// </summary>
        private decimal currRate;
        private decimal newRate;
        private ChangeItemUOMRateCommand myCommand;
        private List<DtlRecord> modDtlRecords;
        private CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemLookupEditBuilder myItemLookupEditBuilder;
        public FormChangeItemUOMRate( DBSetting dbSetting )
        {
            InitializeComponent();
            System.Windows.Forms.FormUtils.AfterInitializeComponent( this );
            this.Icon = TelroNex.Application.Icon;
			myDBSetting = dbSetting;
            // The command is created before ClearScreen runs, because the item handler calls it.
            myCommand = ChangeItemUOMRateCommand.Create( myDBSetting );

            //Lookup Item Number Logic 
            myItemLookupEditBuilder = CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.ItemLookupEditBuilder.Create();
            myItemLookupEditBuilder.BuildLookupEdit( lookUpEdit_ItemCode.Properties, myDBSetting );

            // ClearScreen sets the lookups to "", which raises their EditValueChanged events; both
            // handlers skip empty values, so nothing is loaded here.
            ClearScreen();
            InitControls();

            ActivityStream.Activity.Log( 
                myDBSetting,
                "",
                0,
                0,
                Localizer.GetString( ChangeItemUOMRateString.OpenedChangeItemUOMRate, UserAuthentication.GetOrCreate(myDBSetting).LoginUserID),
                ""
                );
        }

        private void InitControls()
        {
            FormControlUtil myFormControlUtil = new FormControlUtil( myDBSetting );
            // The new-rate editor and the Rate field both use the "Quantity" setting, the same
            // precision that FormatQuantity and RoundQuantity apply later.
            myFormControlUtil.SetupRepositoryItem( txtEdtNewRate.Properties, "Quantity" );
            myFormControlUtil.AddField( "Rate", "Quantity" );
            myFormControlUtil.InitControls( this );
        }

        /// <summary>
        /// Returns the form to its item-selection state, with the UOM picker, new-rate box and Save
        /// disabled until earlier choices are made.
        /// </summary>
        private void ClearScreen()
        {
            lookUpEdit_ItemCode.Focus();
            lookUpEdit_ItemCode.EditValue = "";
            gridLookUpEditItemUOM.EditValue = "";
            gridLookUpEditItemUOM.Enabled = false;
            lblRate.Text = "";
            txtEdtNewRate.Text = "";
            txtEdtNewRate.Enabled = false;
            memoEditLog.Text = "";
            sBtnSave.Enabled = false;
        }

        private void lookUpEdit_ItemCode_EditValueChanged( object sender, EventArgs e )
        {
            // Null or empty values are ignored, which stops the reset done by ClearScreen from
            // triggering a reload.
            if ( lookUpEdit_ItemCode.EditValue != null && !lookUpEdit_ItemCode.EditValue.Equals( "" ) )
            {
                itemCode = lookUpEdit_ItemCode.EditValue.ToString();
                DataTable dt = myCommand.GetItemUOMTable( itemCode );
                // An empty UOM table shows a warning and clears the screen; otherwise the grid is
                // rebound and any previous UOM choice and new rate are discarded.
                if ( dt.Rows.Count != 0 )
                {
                    gridLookUpEditItemUOM.Enabled = true;
                    gridLookUpEditItemUOM.Properties.DataSource = dt;
                    gridLookUpEditItemUOM.Properties.DisplayMember = "UOM";
                    gridLookUpEditItemUOM.EditValue = "";
                    lblRate.Text = "";
                    txtEdtNewRate.Text = "";
                    txtEdtNewRate.Enabled = false;
                    sBtnSave.Enabled = false;
                }
                else
                {
                    AppMessage.ShowWarningMessage( Localizer.GetString( ChangeItemUOMRateString.WarningMessage_BaseUOMOnly,itemCode ) );
                    this.ClearScreen();
                }
            }
        }

        private void sBtnClear_Click( object sender, EventArgs e )
        {
            ClearScreen();
        }

        private void gridLookUpEditItemUOM_EditValueChanged( object sender, EventArgs e )
        {
            if ( gridLookUpEditItemUOM.EditValue != null && !gridLookUpEditItemUOM.EditValue.Equals( "" ) )
            {
                // The UOM is taken as the display text of the selection, using the UOM column set
                // as DisplayMember.
                uom = gridLookUpEditItemUOM.Properties.GetDisplayText( gridLookUpEditItemUOM.EditValue );
                // The current rate comes from the popup view's focused row, not from EditValue.
                currRate = CYDETOR.Data.Convert.ToDecimal( gridLookUpEditItemUOMView.GetFocusedRowCellValue( "Rate" ) );
                lblRate.Text = DecimalSetting.GetOrCreate( myDBSetting ).FormatQuantity( currRate );
                txtEdtNewRate.Enabled = true;
                sBtnSave.Enabled = true;
            }
        }

        private void sBtnSave_Click( object sender, EventArgs e )
        {
            // The typed rate is rounded before the comparison; for example, if quantities round to
            // two places, 12.004 becomes 12.00 and is rejected when the current rate is 12.
            newRate = CYDETOR.Data.Convert.ToDecimal( txtEdtNewRate.Text );
            newRate = DecimalSetting.GetOrCreate( myDBSetting ).RoundQuantity( newRate );
            if ( currRate == newRate )
            {
                AppMessage.ShowErrorMessage( Localizer.GetString( ChangeItemUOMRateString.SimilarRateError ) );
                return;
            }
            myCommand.StartItemUOMRateUpdate( itemCode, uom, newRate );
            // Fixed completion messages are written to the log box after the update call returns.
            memoEditLog.Text = Localizer.GetString( ChangeItemUOMRateString.ItemUOMSaveComplete );
            memoEditLog.Text += System.Environment.NewLine + Localizer.GetString( ChangeItemUOMRateString.DtlDocumentsSaveComplete );
            memoEditLog.Text += System.Environment.NewLine + Localizer.GetString( ChangeItemUOMRateString.StockDtlSaveComplete );
            AppMessage.ShowMessage( Localizer.GetString( ChangeItemUOMRateString.SaveCompleteMessage, newRate, itemCode, uom ) );
            // The activity entry records the login user together with the old and new rate.
            ActivityStream.Activity.Log(
                myDBSetting,
                "",
                0,
                0,
                Localizer.GetString( ChangeItemUOMRateString.ChangedItemUOMRate, UserAuthentication.GetOrCreate( myDBSetting ).LoginUserID , currRate, newRate),
                ""
                );
            ClearScreen();
        }
    }
}
