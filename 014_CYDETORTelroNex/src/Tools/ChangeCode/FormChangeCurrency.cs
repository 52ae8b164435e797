/*
 * A Windows form that renames currency codes in bulk, or, with the check box ticked, folds each
 * old code into a target code that already exists. The user adds rows to a grid bound to an
 * in-memory table of old and new codes. The old code is picked from a lookup and the new code is
 * typed. The inherited change action runs ChangeCodeClick, which asks for confirmation and the
 * password when the box is ticked, then runs ValidateGridview and then ChangeCurrencyCode. Each
 * row that succeeds is deleted, so the rows left in the grid afterwards are exactly the failures.
 * The constructor must set myDBSetting and myChangeCode before Load builds the table and the
 * lookup.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using CYDETOR.Data;
using CYDETOR.XtraUtils;
using CYDETOR.Utils;
using CYDETOR.Application;
using System.Management;
using CYDETOR.TelroNex.XtraUtils;
using CYDETOR.TelroNex.XtraUtils.LookupEditBuilder;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.ActivityStream;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.RegistryID;
using CYDETOR.Localization;
using GridViewUtils = CYDETOR.XtraUtils.GridViewUtils;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
	public class FormChangeCurrency : FormChangeCodeBase
	{
		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.CheckEdit ckEdtChangeOperation;
		private DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit repositoryItemLookUpEdit1;
		private DevExpress.XtraGrid.Columns.GridColumn colCurrencyCode;
		private DevExpress.XtraGrid.Columns.GridColumn colNewCurrencyCode;
		private DevExpress.XtraGrid.GridControl gridControl1;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		/// <summary>
		/// Holds two string columns, CurrencyCode and NewCurrencyCode. Rows start as DBNull, and a
		/// row is deleted once its change succeeds.
		/// </summary>
		private DataTable myCurrencyTable;
		/// <summary>
		/// Built in Load on the old-code lookup. It is refreshed after each batch and on every
		/// activation, so the lookup lists the current codes.
		/// </summary>
		private CurrencyLookupEditBuilder myCurrencyLookupEditBuilder;

		/// <summary>
		/// Disposes the designer container, if one exists, before the base form releases its own
		/// resources.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormChangeCurrency ) );
            this.colCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemLookUpEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit();
            this.colNewCurrencyCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ckEdtChangeOperation = new DevExpress.XtraEditors.CheckEdit();
            this.gridControl1 = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ( ( System.ComponentModel.ISupportInitialize )( this.chkedtShowStatusLog.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.memoedtStatusLog.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.pnMiddle ) ).BeginInit();
            this.pnMiddle.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.progressBarControl1.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.repositoryItemLookUpEdit1 ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.ckEdtChangeOperation.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.gridControl1 ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.gridView1 ) ).BeginInit();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            resources.ApplyResources( this.panelHeader, "panelHeader" );
            this.panelHeader.HelpTopicId = "Change_Currency_Code.htm";
            // 
            // chkedtShowStatusLog
            // 
            this.chkedtShowStatusLog.Properties.Caption = resources.GetString( "chkedtShowStatusLog.Properties.Caption" );
            // 
            // memoedtStatusLog
            // 
            resources.ApplyResources( this.memoedtStatusLog, "memoedtStatusLog" );
            // 
            // pnMiddle
            // 
            this.pnMiddle.Controls.Add( this.gridControl1 );
            this.pnMiddle.Controls.Add( this.ckEdtChangeOperation );
            resources.ApplyResources( this.pnMiddle, "pnMiddle" );
            this.pnMiddle.Controls.SetChildIndex( this.ckEdtChangeOperation, 0 );
            this.pnMiddle.Controls.SetChildIndex( this.gridControl1, 0 );
            this.pnMiddle.Controls.SetChildIndex( this.sbtnAdd, 0 );
            this.pnMiddle.Controls.SetChildIndex( this.sbtnDelete, 0 );
            // 
            // progressBarControl1
            // 
            resources.ApplyResources( this.progressBarControl1, "progressBarControl1" );
            // 
            // sbtnAdd
            // 
            this.sbtnAdd.Click += new System.EventHandler( this.sbtnAdd_Click );
            // 
            // colCurrencyCode
            // 
            resources.ApplyResources( this.colCurrencyCode, "colCurrencyCode" );
            this.colCurrencyCode.ColumnEdit = this.repositoryItemLookUpEdit1;
            this.colCurrencyCode.FieldName = "CurrencyCode";
            this.colCurrencyCode.Name = "colCurrencyCode";
            // 
            // repositoryItemLookUpEdit1
            // 
            resources.ApplyResources( this.repositoryItemLookUpEdit1, "repositoryItemLookUpEdit1" );
            this.repositoryItemLookUpEdit1.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemLookUpEdit1.Buttons"))))} );
            this.repositoryItemLookUpEdit1.Name = "repositoryItemLookUpEdit1";
            // 
            // colNewCurrencyCode
            // 
            resources.ApplyResources( this.colNewCurrencyCode, "colNewCurrencyCode" );
            this.colNewCurrencyCode.FieldName = "NewCurrencyCode";
            this.colNewCurrencyCode.Name = "colNewCurrencyCode";
            // 
            // ckEdtChangeOperation
            // 
            resources.ApplyResources( this.ckEdtChangeOperation, "ckEdtChangeOperation" );
            this.ckEdtChangeOperation.Name = "ckEdtChangeOperation";
            this.ckEdtChangeOperation.Properties.Caption = resources.GetString( "ckEdtChangeOperation.Properties.Caption" );
            this.ckEdtChangeOperation.TabStop = false;
            this.ckEdtChangeOperation.CheckedChanged += new System.EventHandler( this.ckEdtChangeOperation_CheckedChanged );
            // 
            // gridControl1
            // 
            resources.ApplyResources( this.gridControl1, "gridControl1" );
            // 
            // 
            // 
            this.gridControl1.EmbeddedNavigator.Buttons.Append.Visible = false;
            // 
            // 
            // 
            this.gridControl1.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            // 
            // 
            // 
            this.gridControl1.EmbeddedNavigator.Buttons.Edit.Visible = false;
            // 
            // 
            // 
            this.gridControl1.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            // 
            // 
            // 
            this.gridControl1.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.gridControl1.MainView = this.gridView1;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.UseEmbeddedNavigator = true;
            this.gridControl1.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1} );
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colCurrencyCode,
            this.colNewCurrencyCode} );
            this.gridView1.GridControl = this.gridControl1;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsCustomization.AllowColumnMoving = false;
            this.gridView1.OptionsCustomization.AllowFilter = false;
            this.gridView1.OptionsCustomization.AllowGroup = false;
            // 
            // FormChangeCurrency
            // 
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FormChangeCurrency";
            this.Activated += new System.EventHandler( this.FormChangeCurrency_Activated );
            this.Load += new System.EventHandler( this.FormChangeCurrency_Load );
            ( ( System.ComponentModel.ISupportInitialize )( this.chkedtShowStatusLog.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.memoedtStatusLog.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.pnMiddle ) ).EndInit();
            this.pnMiddle.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.progressBarControl1.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.repositoryItemLookUpEdit1 ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.ckEdtChangeOperation.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.gridControl1 ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.gridView1 ) ).EndInit();
            this.ResumeLayout( false );
		}

        /// <summary>
        /// Stores the settings and the change-code service, then passes this form's grid and view
        /// to the base class fields.
        /// </summary>
        public FormChangeCurrency( DBSetting aDBSetting )
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            this.AfterInitializeComponent();
            base.Icon = CYDETOR.TelroNex.Application.Icon;
            myDBSetting = aDBSetting;
            myChangeCode = ChangeCode.Create( myDBSetting );
            myGridControl = this.gridControl1;
            myGridView = this.gridView1;
        }

        /// <summary>
        /// The table is created before the lookup is built, and both depend on myDBSetting having
        /// been set in the constructor. Opening the window is written to the activity stream under
        /// the logged-in user.
        /// </summary>
        private void FormChangeCurrency_Load( object sender, System.EventArgs e )
        {
            SetupRemoteChangeCode();
            InitializeDataTable();
            myCurrencyLookupEditBuilder = new CurrencyLookupEditBuilder();
            myCurrencyLookupEditBuilder.BuildLookupEdit( this.repositoryItemLookUpEdit1, myDBSetting );
            sbtnDeleteVisible();
            new FormControlUtil( myDBSetting ).InitControls( this );

            CYDETOR.TelroNex.Help.HelpProvider.SetHelpTopic( panelHeader, "Change_Currency_Code.htm" );
            CYDETOR.TelroNex.ActivityStream.Activity.Log( myDBSetting, "", 0, 0,
                Localizer.GetString( ToolsStringId.OpenedChangeCurrencyCodeWindow, TelroNex.Authentication.UserAuthentication.GetOrCreate( myDBSetting ).LoginUserID ), "" );
        }

        /// <summary>
        /// Builds the table the grid binds to.
        /// </summary>
        private void InitializeDataTable()
        {
            DataColumn column;
            // Create new DataTable instance.
            myCurrencyTable = new DataTable();
            // Create new DataColumn, set DataType, 
            // ColumnName and add to DataTable.    
            column = new DataColumn( "CurrencyCode", Type.GetType( "System.String" ) );
            myCurrencyTable.Columns.Add( column );
            column = new DataColumn( "NewCurrencyCode", Type.GetType( "System.String" ) );
            // Only the new-code column gets a length limit, copied from the width of
            // Currency.CurrencyCode, so a typed code cannot be longer than the database column.
            // The old code comes from the lookup and needs no limit.
            DataTable dtSchema = myDBSetting.GetSchema( "SELECT CurrencyCode FROM Currency" );
            column.MaxLength = dtSchema.Columns[0].MaxLength;
            myCurrencyTable.Columns.Add( column );

            // Bind the DataTable.
            this.gridControl1.DataSource = myCurrencyTable;
        }


        /// <summary>
        /// Appends a blank row and focuses it. Its DBNull cells turn into empty strings through
        /// ToString, which ValidateGridview then rejects.
        /// </summary>
        private void sbtnAdd_Click( object sender, System.EventArgs e )
        {
            DataRow dr = myCurrencyTable.NewRow();
            dr.BeginEdit();
            dr[ "CurrencyCode" ] = DBNull.Value;
            dr[ "NewCurrencyCode" ] = DBNull.Value;
            dr.EndEdit();
            myCurrencyTable.Rows.Add( dr );
            this.gridView1.FocusedRowHandle = gridView1.RowCount - 1;
            this.gridControl1.Focus();
            sbtnDeleteVisible();
        }

        /// <summary>
        /// Runs in this order: validation, the per-row changes, and then a report of either the
        /// failures or completion. The finally block restores the cursor on every path, but the
        /// early returns inside try skip the sbtnDeleteVisible call at the end.
        /// </summary>
        protected override void ChangeCodeClick()
        {
            Cursor oldCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                GridViewUtils.UpdateData( this.gridView1 );
                SetProgressBar();
                // When the box is ticked, the user must confirm and then re-enter the password. A
                // declined confirmation, a cancelled dialog or a null result from Authenticate
                // each return before any row is validated or changed.
                if ( ckEdtChangeOperation.Checked )
                {
                    if( AppMessage.ShowConfirmMessage( Localizer.GetString( ToolsStringId.ConfirmMessage_CannotSplitBackAfterMerge ) ) )
                    {
                        using( FormGetUserPassword dialog = new FormGetUserPassword() )
                        {
                            if( dialog.ShowDialog() == DialogResult.OK )
                            {
                                if( UserAuthentication.Authenticate( myDBSetting, UserAuthentication.GetOrCreate( myDBSetting ).LoginUserID, dialog.Password ) == null )
                                {
                                    AppMessage.ShowErrorMessage( Localizer.GetString( ToolsStringId.ErrorMessage_InvalidPassword2 ) );
                                    return;
                                }
                            }
                            else
                            {
                                return;
                            }
                        }
                    }
                    else
                    {
                        return;
                    }
                }

                // Validation runs only after the password step, so a merge that is refused never
                // reaches the database.
                if ( !ValidateGridview() )
                    return;

                UpdateProgress( 1 );
                memoedtStatusLog.Text = Localizer.GetString( ToolsStringId.Status_InputCorrect );
                this.memoedtStatusLog.Update();
                ChangeCurrencyCode();

                // Rows that succeeded were deleted and accepted, so any remaining row is a
                // failure. For example, one leftover row of USD to EUR is added to the log as "1)
                // USD", the localized Code_To text and "EUR". The log is then forced visible.
                if ( gridView1.RowCount > 0 )
                {
                    string sCurrencyCollection = Environment.NewLine + Environment.NewLine +
                            Localizer.GetString( ToolsStringId.ErrorMessage_FailedToChangeCurrencyCode );
                    for ( int i = 0; i < gridView1.RowCount; i++ )
                    {
                        sCurrencyCollection += Environment.NewLine + ( i + 1 ) + ") " +
                            gridView1.GetRowCellValue( i, colCurrencyCode ).ToString() +
                            Localizer.GetString( ToolsStringId.Code_To ) +
                            gridView1.GetRowCellValue( i, colNewCurrencyCode ).ToString();
                    }
                    memoedtStatusLog.Text += sCurrencyCollection;

                    AppMessage.ShowErrorMessage( this, Localizer.GetString( ToolsStringId.ErrorMessage_FailedToChangeCurrencyCodeInGridToNewCurrencyCode ) );
                    if ( !chkedtShowStatusLog.Checked )
                        chkedtShowStatusLog.Checked = true;
                }
                else
                {
                    string msg = Localizer.GetString( ToolsStringId.ShowMessage_ChangeCurrencyCodeCompleted );

                    // A window title that starts with "Remote" adds the message that tells the
                    // user to wait for synchronization to finish.
                    if ( this.Text.StartsWith( "Remote" ) )
                        msg += " " + Localizer.GetString( ToolsStringId.ShowMessage_WaitSyncToCompleteAllChangeCode );

                    memoedtStatusLog.Text += Environment.NewLine + Environment.NewLine + msg;
                    AppMessage.ShowMessage( msg );
                }
            }
            finally
            {
                Cursor.Current = oldCursor;
            }
            sbtnDeleteVisible();
        }

        /// <summary>
        /// Stops at the first invalid row, shows its message, and selects and focuses the offending
        /// cell. Per row the checks go in order: empty old code, empty new code, new code equal to
        /// the old one ignoring case, and then the existence rule.
        /// </summary>
        private bool ValidateGridview()
        {
            if ( gridView1.RowCount < 1 )
            {
                AppMessage.ShowErrorMessage( this, Localizer.GetString( ToolsStringId.ErrorMessage_EnterCurrencyCodeToChange ) );
                this.sbtnAdd.Focus();
                return false;
            }

            for ( int i = 0; i < gridView1.RowCount; i++ )
            {
                string sCurrencyCode = gridView1.GetRowCellValue( i, colCurrencyCode ).ToString();
                string sNewCurrencyCode = gridView1.GetRowCellValue( i, colNewCurrencyCode ).ToString();

                DevExpress.XtraGrid.Columns.GridColumn cell = null;

                if ( sCurrencyCode.Length == 0 )
                {
                    AppMessage.ShowErrorMessage( this, Localizer.GetString( ToolsStringId.ErrorMessage_SelectExistingCurrencyCode ) );
                    cell = colCurrencyCode;
                }
                else if ( sNewCurrencyCode.Length == 0 )
                {
                    AppMessage.ShowErrorMessage( this, Localizer.GetString( ToolsStringId.ErrorMessage_EnterNewCurrencyCode ) );
                    cell = colNewCurrencyCode;
                }
                else if ( String.Compare( sCurrencyCode, sNewCurrencyCode, true ) == 0 )
                {
                    AppMessage.ShowErrorMessage( this, Localizer.GetString( ToolsStringId.ErrorMessage_NewCurrencyCodeMustDiffWithOldCurrencyCode ) );
                    cell = colNewCurrencyCode;
                }
                else
                {
                    // The existence rule depends on the check box. Unticked, a new code such as
                    // EUR that already exists is rejected. Ticked, EUR must already exist.
                    bool bExist = myChangeCode.QueryCurrencyExist( sNewCurrencyCode );
                    if ( ckEdtChangeOperation.Checked && bExist == false )
                    {
                        AppMessage.ShowErrorMessage( Localizer.GetString( ToolsStringId.ErrorMessage_CurrencyCodeMustExist ) );
                        cell = colNewCurrencyCode;
                    }
                    else if ( !ckEdtChangeOperation.Checked & bExist == true )
                    {
                        AppMessage.ShowErrorMessage( Localizer.GetString( ToolsStringId.ErrorMessage_CurrencyCodeMustNotExist ) );
                        cell = colNewCurrencyCode;
                    }
                }

                if ( cell != null )
                {
                    this.gridView1.ClearSelection();
                    this.gridView1.FocusedRowHandle = i;
                    this.gridView1.SelectRow( i );
                    this.gridView1.FocusedColumn = cell;
                    this.gridControl1.Focus();
                    return false;
                }
            }

            // Checks every ordered pair of rows, ignoring case, for a repeated old code or a
            // repeated new code. Because i rises, the first hit has j greater than i. For example,
            // if rows 1 and 3 share an old code, the message names 1 and 3 and focus goes to row
            // 1.
            for ( int i = 0; i < gridView1.RowCount; i++ )
            {
                for ( int j = 0; j < gridView1.RowCount; j++ )
                {
                    if ( i != j )
                    {
                        if ( gridView1.GetRowCellValue( i, colCurrencyCode ).ToString().ToUpper() == gridView1.GetRowCellValue( j, colCurrencyCode ).ToString().ToUpper() )
                        {
                            AppMessage.ShowErrorMessage( Localizer.GetString( ToolsStringId.ErrorMessage_SpecifyExistingCurrencyCode, ( i + 1 ).ToString(), ( j + 1 ).ToString() ) );
                            this.gridView1.ClearSelection();
                            this.gridView1.FocusedRowHandle = i;
                            this.gridView1.SelectRow( i );
                            this.gridView1.FocusedColumn = colCurrencyCode;
                            this.gridControl1.Focus();
                            return false;
                        }
                        if ( gridView1.GetRowCellValue( i, colNewCurrencyCode ).ToString().ToUpper() == gridView1.GetRowCellValue( j, colNewCurrencyCode ).ToString().ToUpper() )
                        {
                            AppMessage.ShowErrorMessage( this, Localizer.GetString( ToolsStringId.ErrorMessage_SpecifySameNewCurrencyCode,( i + 1 ).ToString(), ( j + 1 ).ToString() ) );
                            this.gridView1.ClearSelection();
                            this.gridView1.FocusedRowHandle = i;
                            this.gridView1.SelectRow( i );
                            this.gridView1.FocusedColumn = colNewCurrencyCode;
                            this.gridControl1.Focus();
                            return false;
                        }

                    }
                }
            }




            return true;
        }

        /// <summary>
        /// Select() returns a snapshot array, so rows can be deleted inside the loop without
        /// disturbing the enumeration.
        /// </summary>
        private void ChangeCurrencyCode()
        {
            foreach ( DataRow dr in myCurrencyTable.Select() )
            {
                bool bResult = false;
                try
                {
                    bResult = myChangeCode.ChangeCurrency( dr[ "CurrencyCode" ].ToString(), dr[ "NewCurrencyCode" ].ToString() );
                }
                catch ( PrimaryKeyException )
                {
                    memoedtStatusLog.Text += Environment.NewLine +
                         Localizer.GetString( ToolsStringId.Status_CurrencyCodeAlreayUsedByOthers, dr[ "NewCurrencyCode" ].ToString() );
                    this.memoedtStatusLog.Update();
                }
                if ( bResult )
                {
                    // When the old code matches the stored local currency code (compared
                    // case-sensitively), the registry entry is set to the new code and the
                    // currency settings are reloaded, so the local currency follows the rename.
                    if ( dr[ "CurrencyCode" ].ToString() == GeneralSetting.GetOrCreate( myDBSetting ).LocalCurrencyCode )
                    {
                        DBRegistry registry = DBRegistry.Create( myDBSetting );
                        LocalCurrencyCode localCurrencyCode = new LocalCurrencyCode();
                        localCurrencyCode.NewValue = dr[ "NewCurrencyCode" ].ToString();
                        registry.SetValue( localCurrencyCode );


                        GeneralSetting.GetOrCreate( myDBSetting ).LoadCurrency();
                    }
                    memoedtStatusLog.Text += Environment.NewLine +
                        Localizer.GetString( ToolsStringId.Status_ChangeCurrencyCodeSuccessfully,
                            dr[ "CurrencyCode" ].ToString(), dr[ "NewCurrencyCode" ].ToString() );
                    this.memoedtStatusLog.Update();
                    dr.Delete();
                    // Each success is logged with the whole status log text so far as its detail.
                    Activity.Log( myDBSetting, "", 0, 0,
                        Localizer.GetString( ToolsStringId.ChangedCurrencyCode, TelroNex.Authentication.UserAuthentication.GetOrCreate( myDBSetting ).LoginUserID ), memoedtStatusLog.Text );
                }
                else
                {
                    memoedtStatusLog.Text += Environment.NewLine +
                       Localizer.GetString( ToolsStringId.Status_FailedToChangeCurrencyCode, dr[ "CurrencyCode" ].ToString(), dr[ "NewCurrencyCode" ].ToString() );
                    this.memoedtStatusLog.Update();
                }
                // The progress bar advances one step for each row, whether the row succeeded or
                // failed.
                UpdateProgress( progressBarControl1.Position + 1 );
            }
            // Commits the deletions so that the grid keeps only the failed rows. The lookup is
            // then reloaded so that it lists the new codes.
            myCurrencyTable.AcceptChanges();
            myCurrencyLookupEditBuilder.Refresh( this.repositoryItemLookUpEdit1 );
        }

        /// <summary>
        /// Reloads the old-code lookup every time the form is activated.
        /// </summary>
        private void FormChangeCurrency_Activated( object sender, System.EventArgs e )
        {
            myCurrencyLookupEditBuilder.Refresh( this.repositoryItemLookUpEdit1 );
        }

        /// <summary>
        /// Only ticking the box can raise the warning, and only when the change-code service
        /// reports that POS sync is enabled. Unticking the box does nothing.
        /// </summary>
        private void ckEdtChangeOperation_CheckedChanged( object sender, System.EventArgs e )
        {
            if ( ckEdtChangeOperation.Checked )
            {
                if ( myChangeCode.IsPosSyncEnable() )
                {
                    AppMessage.ShowWarningMessage( this, Localizer.GetString( ToolsStringId.Message_CurrencyCodeMergeSwapWarning ) );
                }
            }
        }
	}
}
