namespace CYDETOR.TelroNex.Stock.StockTransfer
{
    partial class FormStockTransferFind
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            //=============================================
            TelroNex.PersistenceUtil.SaveUserSetting(
                new StockTransferFindCriteria()
                {
                    Description = checkEditDescription.Checked,
                    DocNo = checkEditSANo.Checked,
                    DocDate = checkEditDocDate.Checked,
                    RefDocNo = checkEditRefDocNo.Checked,
                    UDF = checkEditUDF.Checked,
                    DetailUDF = checkEditDetailUDF.Checked
                }, "StockTransferFind.setting");
            //=============================================
            if( disposing && ( components != null ) )
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FormStockTransferFind ) );
            this.panel1 = new DevExpress.XtraEditors.PanelControl();
            this.btnAdvSearch = new DevExpress.XtraEditors.SimpleButton();
            this.groupBox1 = new DevExpress.XtraEditors.GroupControl();
            this.checkEditUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDetailUDF = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditSANo = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDescription = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditDocDate = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditRefDocNo = new DevExpress.XtraEditors.CheckEdit();
            this.sbtnClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.textEditKeyWord = new DevExpress.XtraEditors.TextEdit();
            this.labelKeyWord = new System.Windows.Forms.Label();
            this.panel3 = new DevExpress.XtraEditors.PanelControl();
            this.sbtnEditStockTransferData = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnView = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnEdit = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnClose = new DevExpress.XtraEditors.SimpleButton();
            this.sbtnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.ucSearchResult1 = new CYDETOR.TelroNex.FilterUI.UCSearchResult();
            this.stockTransferGrid = new StockTransferGrid();
            ( ( System.ComponentModel.ISupportInitialize )( this.panel1 ) ).BeginInit();
            this.panel1.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.groupBox1 ) ).BeginInit();
            this.groupBox1.SuspendLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkEditUDF.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkEditDetailUDF.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkEditSANo.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkEditDescription.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkEditDocDate.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkEditRefDocNo.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.textEditKeyWord.Properties ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.panel3 ) ).BeginInit();
            this.panel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            resources.ApplyResources( this.panel1, "panel1" );
            this.panel1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel1.Controls.Add( this.btnAdvSearch );
            this.panel1.Controls.Add( this.groupBox1 );
            this.panel1.Controls.Add( this.sbtnClear );
            this.panel1.Controls.Add( this.sbtnSearch );
            this.panel1.Controls.Add( this.textEditKeyWord );
            this.panel1.Controls.Add( this.labelKeyWord );
            this.panel1.Name = "panel1";
            // 
            // btnAdvSearch
            // 
            resources.ApplyResources( this.btnAdvSearch, "btnAdvSearch" );
            this.btnAdvSearch.Name = "btnAdvSearch";
            this.btnAdvSearch.Click += new System.EventHandler( this.btnAdvSearch_Click );
            // 
            // groupBox1
            // 
            resources.ApplyResources( this.groupBox1, "groupBox1" );
            this.groupBox1.Controls.Add( this.checkEditUDF );
            this.groupBox1.Controls.Add( this.checkEditDetailUDF );
            this.groupBox1.Controls.Add( this.checkEditSANo );
            this.groupBox1.Controls.Add( this.checkEditDescription );
            this.groupBox1.Controls.Add( this.checkEditDocDate );
            this.groupBox1.Controls.Add( this.checkEditRefDocNo );
            this.groupBox1.Name = "groupBox1";
            // 
            // checkEditUDF
            // 
            resources.ApplyResources( this.checkEditUDF, "checkEditUDF" );
            this.checkEditUDF.Name = "checkEditUDF";
            this.checkEditUDF.Properties.AccessibleDescription = resources.GetString( "checkEditUDF.Properties.AccessibleDescription" );
            this.checkEditUDF.Properties.AccessibleName = resources.GetString( "checkEditUDF.Properties.AccessibleName" );
            this.checkEditUDF.Properties.AutoHeight = ( (bool)( resources.GetObject( "checkEditUDF.Properties.AutoHeight" ) ) );
            this.checkEditUDF.Properties.Caption = resources.GetString( "checkEditUDF.Properties.Caption" );
            this.checkEditUDF.Properties.DisplayValueChecked = resources.GetString( "checkEditUDF.Properties.DisplayValueChecked" );
            this.checkEditUDF.Properties.DisplayValueGrayed = resources.GetString( "checkEditUDF.Properties.DisplayValueGrayed" );
            this.checkEditUDF.Properties.DisplayValueUnchecked = resources.GetString( "checkEditUDF.Properties.DisplayValueUnchecked" );
            // 
            // checkEditDetailUDF
            // 
            resources.ApplyResources( this.checkEditDetailUDF, "checkEditDetailUDF" );
            this.checkEditDetailUDF.Name = "checkEditDetailUDF";
            this.checkEditDetailUDF.Properties.AccessibleDescription = resources.GetString( "checkEditDetailUDF.Properties.AccessibleDescription" );
            this.checkEditDetailUDF.Properties.AccessibleName = resources.GetString( "checkEditDetailUDF.Properties.AccessibleName" );
            this.checkEditDetailUDF.Properties.AutoHeight = ( (bool)( resources.GetObject( "checkEditDetailUDF.Properties.AutoHeight" ) ) );
            this.checkEditDetailUDF.Properties.Caption = resources.GetString( "checkEditDetailUDF.Properties.Caption" );
            this.checkEditDetailUDF.Properties.DisplayValueChecked = resources.GetString( "checkEditDetailUDF.Properties.DisplayValueChecked" );
            this.checkEditDetailUDF.Properties.DisplayValueGrayed = resources.GetString( "checkEditDetailUDF.Properties.DisplayValueGrayed" );
            this.checkEditDetailUDF.Properties.DisplayValueUnchecked = resources.GetString( "checkEditDetailUDF.Properties.DisplayValueUnchecked" );
            // 
            // checkEditSANo
            // 
            resources.ApplyResources( this.checkEditSANo, "checkEditSANo" );
            this.checkEditSANo.Name = "checkEditSANo";
            this.checkEditSANo.Properties.AccessibleDescription = resources.GetString( "checkEditSANo.Properties.AccessibleDescription" );
            this.checkEditSANo.Properties.AccessibleName = resources.GetString( "checkEditSANo.Properties.AccessibleName" );
            this.checkEditSANo.Properties.AutoHeight = ( (bool)( resources.GetObject( "checkEditSANo.Properties.AutoHeight" ) ) );
            this.checkEditSANo.Properties.Caption = resources.GetString( "checkEditSANo.Properties.Caption" );
            this.checkEditSANo.Properties.DisplayValueChecked = resources.GetString( "checkEditSANo.Properties.DisplayValueChecked" );
            this.checkEditSANo.Properties.DisplayValueGrayed = resources.GetString( "checkEditSANo.Properties.DisplayValueGrayed" );
            this.checkEditSANo.Properties.DisplayValueUnchecked = resources.GetString( "checkEditSANo.Properties.DisplayValueUnchecked" );
            // 
            // checkEditDescription
            // 
            resources.ApplyResources( this.checkEditDescription, "checkEditDescription" );
            this.checkEditDescription.Name = "checkEditDescription";
            this.checkEditDescription.Properties.AccessibleDescription = resources.GetString( "checkEditDescription.Properties.AccessibleDescription" );
            this.checkEditDescription.Properties.AccessibleName = resources.GetString( "checkEditDescription.Properties.AccessibleName" );
            this.checkEditDescription.Properties.AutoHeight = ( (bool)( resources.GetObject( "checkEditDescription.Properties.AutoHeight" ) ) );
            this.checkEditDescription.Properties.Caption = resources.GetString( "checkEditDescription.Properties.Caption" );
            this.checkEditDescription.Properties.DisplayValueChecked = resources.GetString( "checkEditDescription.Properties.DisplayValueChecked" );
            this.checkEditDescription.Properties.DisplayValueGrayed = resources.GetString( "checkEditDescription.Properties.DisplayValueGrayed" );
            this.checkEditDescription.Properties.DisplayValueUnchecked = resources.GetString( "checkEditDescription.Properties.DisplayValueUnchecked" );
            // 
            // checkEditDocDate
            // 
            resources.ApplyResources( this.checkEditDocDate, "checkEditDocDate" );
            this.checkEditDocDate.Name = "checkEditDocDate";
            this.checkEditDocDate.Properties.AccessibleDescription = resources.GetString( "checkEditDocDate.Properties.AccessibleDescription" );
            this.checkEditDocDate.Properties.AccessibleName = resources.GetString( "checkEditDocDate.Properties.AccessibleName" );
            this.checkEditDocDate.Properties.AutoHeight = ( (bool)( resources.GetObject( "checkEditDocDate.Properties.AutoHeight" ) ) );
            this.checkEditDocDate.Properties.Caption = resources.GetString( "checkEditDocDate.Properties.Caption" );
            this.checkEditDocDate.Properties.DisplayValueChecked = resources.GetString( "checkEditDocDate.Properties.DisplayValueChecked" );
            this.checkEditDocDate.Properties.DisplayValueGrayed = resources.GetString( "checkEditDocDate.Properties.DisplayValueGrayed" );
            this.checkEditDocDate.Properties.DisplayValueUnchecked = resources.GetString( "checkEditDocDate.Properties.DisplayValueUnchecked" );
            // 
            // checkEditRefDocNo
            // 
            resources.ApplyResources( this.checkEditRefDocNo, "checkEditRefDocNo" );
            this.checkEditRefDocNo.Name = "checkEditRefDocNo";
            this.checkEditRefDocNo.Properties.AccessibleDescription = resources.GetString( "checkEditRefDocNo.Properties.AccessibleDescription" );
            this.checkEditRefDocNo.Properties.AccessibleName = resources.GetString( "checkEditRefDocNo.Properties.AccessibleName" );
            this.checkEditRefDocNo.Properties.AutoHeight = ( (bool)( resources.GetObject( "checkEditRefDocNo.Properties.AutoHeight" ) ) );
            this.checkEditRefDocNo.Properties.Caption = resources.GetString( "checkEditRefDocNo.Properties.Caption" );
            this.checkEditRefDocNo.Properties.DisplayValueChecked = resources.GetString( "checkEditRefDocNo.Properties.DisplayValueChecked" );
            this.checkEditRefDocNo.Properties.DisplayValueGrayed = resources.GetString( "checkEditRefDocNo.Properties.DisplayValueGrayed" );
            this.checkEditRefDocNo.Properties.DisplayValueUnchecked = resources.GetString( "checkEditRefDocNo.Properties.DisplayValueUnchecked" );
            // 
            // sbtnClear
            // 
            resources.ApplyResources( this.sbtnClear, "sbtnClear" );
            this.sbtnClear.Name = "sbtnClear";
            this.sbtnClear.Click += new System.EventHandler( this.sbtnClear_Click );
            // 
            // sbtnSearch
            // 
            resources.ApplyResources( this.sbtnSearch, "sbtnSearch" );
            this.sbtnSearch.Name = "sbtnSearch";
            this.sbtnSearch.Click += new System.EventHandler( this.sbtnSearch_Click );
            // 
            // textEditKeyWord
            // 
            resources.ApplyResources( this.textEditKeyWord, "textEditKeyWord" );
            this.textEditKeyWord.Name = "textEditKeyWord";
            this.textEditKeyWord.Properties.AccessibleDescription = resources.GetString( "textEditKeyWord.Properties.AccessibleDescription" );
            this.textEditKeyWord.Properties.AccessibleName = resources.GetString( "textEditKeyWord.Properties.AccessibleName" );
            this.textEditKeyWord.Properties.AutoHeight = ( (bool)( resources.GetObject( "textEditKeyWord.Properties.AutoHeight" ) ) );
            this.textEditKeyWord.Properties.Mask.AutoComplete = ( (DevExpress.XtraEditors.Mask.AutoCompleteType)( resources.GetObject( "textEditKeyWord.Properties.Mask.AutoComplete" ) ) );
            this.textEditKeyWord.Properties.Mask.BeepOnError = ( (bool)( resources.GetObject( "textEditKeyWord.Properties.Mask.BeepOnError" ) ) );
            this.textEditKeyWord.Properties.Mask.EditMask = resources.GetString( "textEditKeyWord.Properties.Mask.EditMask" );
            this.textEditKeyWord.Properties.Mask.IgnoreMaskBlank = ( (bool)( resources.GetObject( "textEditKeyWord.Properties.Mask.IgnoreMaskBlank" ) ) );
            this.textEditKeyWord.Properties.Mask.MaskType = ( (DevExpress.XtraEditors.Mask.MaskType)( resources.GetObject( "textEditKeyWord.Properties.Mask.MaskType" ) ) );
            this.textEditKeyWord.Properties.Mask.PlaceHolder = ( (char)( resources.GetObject( "textEditKeyWord.Properties.Mask.PlaceHolder" ) ) );
            this.textEditKeyWord.Properties.Mask.SaveLiteral = ( (bool)( resources.GetObject( "textEditKeyWord.Properties.Mask.SaveLiteral" ) ) );
            this.textEditKeyWord.Properties.Mask.ShowPlaceHolders = ( (bool)( resources.GetObject( "textEditKeyWord.Properties.Mask.ShowPlaceHolders" ) ) );
            this.textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat = ( (bool)( resources.GetObject( "textEditKeyWord.Properties.Mask.UseMaskAsDisplayFormat" ) ) );
            this.textEditKeyWord.Properties.NullValuePrompt = resources.GetString( "textEditKeyWord.Properties.NullValuePrompt" );
            this.textEditKeyWord.Properties.NullValuePromptShowForEmptyValue = ( (bool)( resources.GetObject( "textEditKeyWord.Properties.NullValuePromptShowForEmptyValue" ) ) );
            // 
            // labelKeyWord
            // 
            resources.ApplyResources( this.labelKeyWord, "labelKeyWord" );
            this.labelKeyWord.Name = "labelKeyWord";
            // 
            // panel3
            // 
            resources.ApplyResources( this.panel3, "panel3" );
            this.panel3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panel3.Controls.Add( this.sbtnEditStockTransferData );
            this.panel3.Controls.Add( this.sbtnView );
            this.panel3.Controls.Add( this.sbtnEdit );
            this.panel3.Controls.Add( this.sbtnClose );
            this.panel3.Controls.Add( this.sbtnDelete );
            this.panel3.Name = "panel3";
            // 
            // sbtnEditStockTransferData
            // 
            resources.ApplyResources( this.sbtnEditStockTransferData, "sbtnEditStockTransferData" );
            this.sbtnEditStockTransferData.Name = "sbtnEditStockTransferData";
            this.sbtnEditStockTransferData.Click += new System.EventHandler( this.sbtnEditStockTransferData_Click );
            // 
            // sbtnView
            // 
            resources.ApplyResources( this.sbtnView, "sbtnView" );
            this.sbtnView.Name = "sbtnView";
            this.sbtnView.Click += new System.EventHandler( this.sbtnView_Click );
            // 
            // sbtnEdit
            // 
            resources.ApplyResources( this.sbtnEdit, "sbtnEdit" );
            this.sbtnEdit.Name = "sbtnEdit";
            this.sbtnEdit.Click += new System.EventHandler( this.sbtnEdit_Click );
            // 
            // sbtnClose
            // 
            resources.ApplyResources( this.sbtnClose, "sbtnClose" );
            this.sbtnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.sbtnClose.Name = "sbtnClose";
            this.sbtnClose.Click += new System.EventHandler( this.sbtnClose_Click );
            // 
            // sbtnDelete
            // 
            resources.ApplyResources( this.sbtnDelete, "sbtnDelete" );
            this.sbtnDelete.Appearance.ForeColor = ( (System.Drawing.Color)( resources.GetObject( "sbtnDelete.Appearance.ForeColor" ) ) );
            this.sbtnDelete.Appearance.GradientMode = ( (System.Drawing.Drawing2D.LinearGradientMode)( resources.GetObject( "sbtnDelete.Appearance.GradientMode" ) ) );
            this.sbtnDelete.Appearance.Image = ( (System.Drawing.Image)( resources.GetObject( "sbtnDelete.Appearance.Image" ) ) );
            this.sbtnDelete.Appearance.Options.UseForeColor = true;
            this.sbtnDelete.Name = "sbtnDelete";
            this.sbtnDelete.Click += new System.EventHandler( this.sbtnDelete_Click );
            // 
            // ucSearchResult1
            // 
            resources.ApplyResources( this.ucSearchResult1, "ucSearchResult1" );
            this.ucSearchResult1.Appearance.BackColor = ( (System.Drawing.Color)( resources.GetObject( "ucSearchResult1.Appearance.BackColor" ) ) );
            this.ucSearchResult1.Appearance.BackColor2 = ( (System.Drawing.Color)( resources.GetObject( "ucSearchResult1.Appearance.BackColor2" ) ) );
            this.ucSearchResult1.Appearance.GradientMode = ( (System.Drawing.Drawing2D.LinearGradientMode)( resources.GetObject( "ucSearchResult1.Appearance.GradientMode" ) ) );
            this.ucSearchResult1.Appearance.Image = ( (System.Drawing.Image)( resources.GetObject( "ucSearchResult1.Appearance.Image" ) ) );
            this.ucSearchResult1.Appearance.Options.UseBackColor = true;
            this.ucSearchResult1.LookAndFeel.UseDefaultLookAndFeel = false;
            this.ucSearchResult1.Name = "ucSearchResult1";
            // 
            // stockTransferGrid
            // 
            resources.ApplyResources( this.stockTransferGrid, "stockTransferGrid" );
            this.stockTransferGrid.Name = "stockTransferGrid";
            this.stockTransferGrid.ShowTickColumn = true;
            this.stockTransferGrid.ReloadAllColumnsEvent += new System.EventHandler( this.ReloadAllColumns );
            this.stockTransferGrid.DrawGroupPanelEvent += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler( this.stockTransferGrid_DrawGroupPanelEvent );
            // 
            // FormStockTransferFind
            // 
            this.AcceptButton = this.sbtnSearch;
            resources.ApplyResources( this, "$this" );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.sbtnClose;
            this.Controls.Add( this.stockTransferGrid );
            this.Controls.Add( this.ucSearchResult1 );
            this.Controls.Add( this.panel1 );
            this.Controls.Add( this.panel3 );
            this.KeyPreview = true;
            this.Name = "FormStockTransferFind";
            this.ShowInTaskbar = false;
            this.Activated += new System.EventHandler( this.FormStockTransferSearch_Activated );
            this.KeyUp += new System.Windows.Forms.KeyEventHandler( this.FormStockTransferFind_KeyUp );
            ( ( System.ComponentModel.ISupportInitialize )( this.panel1 ) ).EndInit();
            this.panel1.ResumeLayout( false );
            this.panel1.PerformLayout();
            ( ( System.ComponentModel.ISupportInitialize )( this.groupBox1 ) ).EndInit();
            this.groupBox1.ResumeLayout( false );
            ( ( System.ComponentModel.ISupportInitialize )( this.checkEditUDF.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkEditDetailUDF.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkEditSANo.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkEditDescription.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkEditDocDate.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.checkEditRefDocNo.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.textEditKeyWord.Properties ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.panel3 ) ).EndInit();
            this.panel3.ResumeLayout( false );
            this.ResumeLayout( false );

        }
        #endregion

        private DevExpress.XtraEditors.PanelControl panel1;
        private System.Windows.Forms.Label labelKeyWord;
        private DevExpress.XtraEditors.SimpleButton sbtnClear;
        private DevExpress.XtraEditors.SimpleButton sbtnSearch;
        private DevExpress.XtraEditors.TextEdit textEditKeyWord;
        private DevExpress.XtraEditors.GroupControl groupBox1;
        private DevExpress.XtraEditors.CheckEdit checkEditDescription;
        private DevExpress.XtraEditors.CheckEdit checkEditDocDate;
        private DevExpress.XtraEditors.CheckEdit checkEditRefDocNo;
        private DevExpress.XtraEditors.PanelControl panel3;
        private DevExpress.XtraEditors.SimpleButton btnAdvSearch;
        private FilterUI.UCSearchResult ucSearchResult1;
        private DevExpress.XtraEditors.CheckEdit checkEditSANo;
        private DevExpress.XtraEditors.SimpleButton sbtnView;
        private DevExpress.XtraEditors.SimpleButton sbtnEdit;
        private DevExpress.XtraEditors.SimpleButton sbtnClose;
        private DevExpress.XtraEditors.SimpleButton sbtnDelete;
        private StockTransferGrid stockTransferGrid;
        private DevExpress.XtraEditors.CheckEdit checkEditUDF;
        private DevExpress.XtraEditors.CheckEdit checkEditDetailUDF;
        private DevExpress.XtraEditors.SimpleButton sbtnEditStockTransferData;
    }
}
