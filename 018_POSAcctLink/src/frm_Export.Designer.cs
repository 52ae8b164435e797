namespace POSAcctLink
{
    partial class frm_Export
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            this.panel3 = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.chkDefaultAcctDB = new System.Windows.Forms.CheckBox();
            this.panel5 = new System.Windows.Forms.Panel();
            this.btnExport = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.tabExport = new System.Windows.Forms.TabControl();
            this.tabTransaction = new System.Windows.Forms.TabPage();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel7 = new System.Windows.Forms.Panel();
            this.lblTotalRec = new System.Windows.Forms.Label();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tabSubTransaction = new System.Windows.Forms.TabControl();
            this.tabSales = new System.Windows.Forms.TabPage();
            this.dgSales = new System.Windows.Forms.DataGridView();
            this.panel9 = new System.Windows.Forms.Panel();
            this.chkSales_SelectAll = new System.Windows.Forms.CheckBox();
            this.btnSales_Search = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtSales_DocNo_2 = new System.Windows.Forms.TextBox();
            this.txtSales_DocNo_1 = new System.Windows.Forms.TextBox();
            this.dtpSales_2 = new System.Windows.Forms.DateTimePicker();
            this.dtpSales_1 = new System.Windows.Forms.DateTimePicker();
            this.cbSales_Store = new System.Windows.Forms.ComboBox();
            this.chkSales_DocNo = new System.Windows.Forms.CheckBox();
            this.chkSales_DocDate = new System.Windows.Forms.CheckBox();
            this.chkSales_Store = new System.Windows.Forms.CheckBox();
            this.panel8 = new System.Windows.Forms.Panel();
            this.rbtnSales_CN = new System.Windows.Forms.RadioButton();
            this.rbtnSales_Invoice = new System.Windows.Forms.RadioButton();
            this.rbtnSales_Cash = new System.Windows.Forms.RadioButton();
            this.tabPurchase = new System.Windows.Forms.TabPage();
            this.dgPurchase = new System.Windows.Forms.DataGridView();
            this.panel10 = new System.Windows.Forms.Panel();
            this.chkPurchase_SelectAll = new System.Windows.Forms.CheckBox();
            this.btnPurchase_Search = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtPurchase_RefNo_2 = new System.Windows.Forms.TextBox();
            this.txtPurchase_RefNo_1 = new System.Windows.Forms.TextBox();
            this.dtpPurchase_2 = new System.Windows.Forms.DateTimePicker();
            this.dtpPurchase_1 = new System.Windows.Forms.DateTimePicker();
            this.cbPurchase_Store = new System.Windows.Forms.ComboBox();
            this.chkPurchase_RefNo = new System.Windows.Forms.CheckBox();
            this.chkPurchase_DocDate = new System.Windows.Forms.CheckBox();
            this.chkPurchase_Store = new System.Windows.Forms.CheckBox();
            this.panel11 = new System.Windows.Forms.Panel();
            this.rbtnPurchase_Transfer = new System.Windows.Forms.RadioButton();
            this.rbtnPurchase_Return = new System.Windows.Forms.RadioButton();
            this.rbtnPurchase_Invoice = new System.Windows.Forms.RadioButton();
            this.tabAR = new System.Windows.Forms.TabPage();
            this.dgAR = new System.Windows.Forms.DataGridView();
            this.panel13 = new System.Windows.Forms.Panel();
            this.chkAR_SelectAll = new System.Windows.Forms.CheckBox();
            this.btnAR_Search = new System.Windows.Forms.Button();
            this.label8 = new System.Windows.Forms.Label();
            this.dtpAR_2 = new System.Windows.Forms.DateTimePicker();
            this.dtpAR_1 = new System.Windows.Forms.DateTimePicker();
            this.cbAR_Customer = new System.Windows.Forms.ComboBox();
            this.chkAR_DocDate = new System.Windows.Forms.CheckBox();
            this.chkAR_Customer = new System.Windows.Forms.CheckBox();
            this.panel12 = new System.Windows.Forms.Panel();
            this.rbtnAR_Payment = new System.Windows.Forms.RadioButton();
            this.rbtnAR_CN = new System.Windows.Forms.RadioButton();
            this.rbtnAR_DN = new System.Windows.Forms.RadioButton();
            this.rbtnAR_Invoice = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnTxn_AR = new System.Windows.Forms.Button();
            this.btnTxn_Purchase = new System.Windows.Forms.Button();
            this.btnTxn_Sales = new System.Windows.Forms.Button();
            this.tabMaster = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.cbStore = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabSubMaster = new System.Windows.Forms.TabControl();
            this.tabPLU = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.btnSearchMaster = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.dgPLUDept = new System.Windows.Forms.DataGridView();
            this.chkCostSP = new System.Windows.Forms.CheckBox();
            this.cbItemType = new System.Windows.Forms.ComboBox();
            this.chkStockControl = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.dtpChangedDate = new System.Windows.Forms.DateTimePicker();
            this.rbtnDifference = new System.Windows.Forms.RadioButton();
            this.rbtnAll = new System.Windows.Forms.RadioButton();
            this.rbtnDept = new System.Windows.Forms.RadioButton();
            this.rbtnPLU = new System.Windows.Forms.RadioButton();
            this.tabSupplier = new System.Windows.Forms.TabPage();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.btnSupplier_Update = new System.Windows.Forms.Button();
            this.dtpSupplierChangedDate = new System.Windows.Forms.DateTimePicker();
            this.btnSupplier_Search = new System.Windows.Forms.Button();
            this.rbtnSupplierDifference = new System.Windows.Forms.RadioButton();
            this.rbtnSupplier_All = new System.Windows.Forms.RadioButton();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.dgSupplier = new System.Windows.Forms.DataGridView();
            this.tabCustomer = new System.Windows.Forms.TabPage();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.dgCustomer = new System.Windows.Forms.DataGridView();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.btnCustomer_Update = new System.Windows.Forms.Button();
            this.dtpCustomerChangedDate = new System.Windows.Forms.DateTimePicker();
            this.btnCustomer_Search = new System.Windows.Forms.Button();
            this.rbtnCustomerDifference = new System.Windows.Forms.RadioButton();
            this.rbtnCustomer_All = new System.Windows.Forms.RadioButton();
            this.btnMaster_Customer = new System.Windows.Forms.Button();
            this.btnMaster_Supplier = new System.Windows.Forms.Button();
            this.btnMaster_PLUDept = new System.Windows.Forms.Button();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.tabExport.SuspendLayout();
            this.tabTransaction.SuspendLayout();
            this.tabSubTransaction.SuspendLayout();
            this.tabSales.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSales)).BeginInit();
            this.panel9.SuspendLayout();
            this.panel8.SuspendLayout();
            this.tabPurchase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPurchase)).BeginInit();
            this.panel10.SuspendLayout();
            this.panel11.SuspendLayout();
            this.tabAR.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgAR)).BeginInit();
            this.panel13.SuspendLayout();
            this.panel12.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabMaster.SuspendLayout();
            this.panel7.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabSubMaster.SuspendLayout();
            this.tabPLU.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgPLUDept)).BeginInit();
            this.panel6.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.tabSupplier.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgSupplier)).BeginInit();
            this.tabCustomer.SuspendLayout();
            this.groupBox6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomer)).BeginInit();
            this.groupBox7.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Blue;
            this.panel3.Controls.Add(this.lblHeader);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(20, 60);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(841, 38);
            this.panel3.TabIndex = 1;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHeader.ForeColor = System.Drawing.Color.White;
            this.lblHeader.Location = new System.Drawing.Point(14, 10);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(61, 20);
            this.lblHeader.TabIndex = 0;
            this.lblHeader.Text = "Export";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.chkDefaultAcctDB);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(20, 98);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(841, 23);
            this.panel4.TabIndex = 3;
            // 
            // chkDefaultAcctDB
            // 
            this.chkDefaultAcctDB.AutoSize = true;
            this.chkDefaultAcctDB.Location = new System.Drawing.Point(666, 3);
            this.chkDefaultAcctDB.Name = "chkDefaultAcctDB";
            this.chkDefaultAcctDB.Size = new System.Drawing.Size(157, 17);
            this.chkDefaultAcctDB.TabIndex = 21;
            this.chkDefaultAcctDB.Text = "Use Default Accounting DB";
            this.chkDefaultAcctDB.UseVisualStyleBackColor = true;
            this.chkDefaultAcctDB.CheckedChanged += new System.EventHandler(this.chkDefaultAcctDB_CheckedChanged);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.progressBar1);
            this.panel5.Controls.Add(this.lblTotalRec);
            this.panel5.Controls.Add(this.btnExport);
            this.panel5.Controls.Add(this.btnCancel);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(20, 550);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(841, 39);
            this.panel5.TabIndex = 5;
            // 
            // btnExport
            // 
            this.btnExport.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnExport.Location = new System.Drawing.Point(673, 0);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(84, 39);
            this.btnExport.TabIndex = 7;
            this.btnExport.Text = "&Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCancel.Location = new System.Drawing.Point(757, 0);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(84, 39);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // tabExport
            // 
            this.tabExport.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tabExport.Controls.Add(this.tabTransaction);
            this.tabExport.Controls.Add(this.tabMaster);
            this.tabExport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabExport.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.tabExport.Location = new System.Drawing.Point(20, 121);
            this.tabExport.Name = "tabExport";
            this.tabExport.SelectedIndex = 0;
            this.tabExport.Size = new System.Drawing.Size(841, 429);
            this.tabExport.TabIndex = 6;
            this.tabExport.SelectedIndexChanged += new System.EventHandler(this.tabExport_SelectedIndexChanged);
            // 
            // tabTransaction
            // 
            this.tabTransaction.BackColor = System.Drawing.SystemColors.Control;
            this.tabTransaction.Controls.Add(this.tabSubTransaction);
            this.tabTransaction.Controls.Add(this.panel1);
            this.tabTransaction.Location = new System.Drawing.Point(4, 27);
            this.tabTransaction.Name = "tabTransaction";
            this.tabTransaction.Padding = new System.Windows.Forms.Padding(3);
            this.tabTransaction.Size = new System.Drawing.Size(833, 398);
            this.tabTransaction.TabIndex = 0;
            this.tabTransaction.Text = "Transaction";
            // 
            // panel7
            // 
            this.panel7.Controls.Add(this.cbStore);
            this.panel7.Controls.Add(this.label2);
            this.panel7.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel7.Location = new System.Drawing.Point(149, 3);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(681, 33);
            this.panel7.TabIndex = 2;
            // 
            // lblTotalRec
            // 
            this.lblTotalRec.AutoSize = true;
            this.lblTotalRec.ForeColor = System.Drawing.Color.Blue;
            this.lblTotalRec.Location = new System.Drawing.Point(168, 5);
            this.lblTotalRec.Name = "lblTotalRec";
            this.lblTotalRec.Size = new System.Drawing.Size(78, 13);
            this.lblTotalRec.TabIndex = 12;
            this.lblTotalRec.Text = "Total 0 Record";
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(171, 20);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(470, 10);
            this.progressBar1.TabIndex = 13;
            this.progressBar1.Visible = false;
            // 
            // tabSubTransaction
            // 
            this.tabSubTransaction.Controls.Add(this.tabSales);
            this.tabSubTransaction.Controls.Add(this.tabPurchase);
            this.tabSubTransaction.Controls.Add(this.tabAR);
            this.tabSubTransaction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabSubTransaction.Location = new System.Drawing.Point(149, 3);
            this.tabSubTransaction.Name = "tabSubTransaction";
            this.tabSubTransaction.SelectedIndex = 0;
            this.tabSubTransaction.Size = new System.Drawing.Size(681, 392);
            this.tabSubTransaction.TabIndex = 1;
            // 
            // tabSales
            // 
            this.tabSales.Controls.Add(this.dgSales);
            this.tabSales.Controls.Add(this.panel9);
            this.tabSales.Controls.Add(this.panel8);
            this.tabSales.Location = new System.Drawing.Point(4, 24);
            this.tabSales.Name = "tabSales";
            this.tabSales.Padding = new System.Windows.Forms.Padding(3);
            this.tabSales.Size = new System.Drawing.Size(673, 364);
            this.tabSales.TabIndex = 0;
            this.tabSales.Text = "Sales";
            this.tabSales.UseVisualStyleBackColor = true;
            // 
            // dgSales
            // 
            this.dgSales.AllowUserToAddRows = false;
            this.dgSales.AllowUserToDeleteRows = false;
            this.dgSales.AllowUserToResizeRows = false;
            this.dgSales.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.PapayaWhip;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSales.DefaultCellStyle = dataGridViewCellStyle1;
            this.dgSales.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgSales.Location = new System.Drawing.Point(3, 156);
            this.dgSales.Name = "dgSales";
            this.dgSales.RowHeadersVisible = false;
            this.dgSales.Size = new System.Drawing.Size(667, 205);
            this.dgSales.TabIndex = 2;
            // 
            // panel9
            // 
            this.panel9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel9.Controls.Add(this.chkSales_SelectAll);
            this.panel9.Controls.Add(this.btnSales_Search);
            this.panel9.Controls.Add(this.label4);
            this.panel9.Controls.Add(this.label3);
            this.panel9.Controls.Add(this.txtSales_DocNo_2);
            this.panel9.Controls.Add(this.txtSales_DocNo_1);
            this.panel9.Controls.Add(this.dtpSales_2);
            this.panel9.Controls.Add(this.dtpSales_1);
            this.panel9.Controls.Add(this.cbSales_Store);
            this.panel9.Controls.Add(this.chkSales_DocNo);
            this.panel9.Controls.Add(this.chkSales_DocDate);
            this.panel9.Controls.Add(this.chkSales_Store);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel9.Location = new System.Drawing.Point(3, 45);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(667, 111);
            this.panel9.TabIndex = 1;
            // 
            // chkSales_SelectAll
            // 
            this.chkSales_SelectAll.AutoSize = true;
            this.chkSales_SelectAll.Location = new System.Drawing.Point(16, 88);
            this.chkSales_SelectAll.Name = "chkSales_SelectAll";
            this.chkSales_SelectAll.Size = new System.Drawing.Size(76, 19);
            this.chkSales_SelectAll.TabIndex = 18;
            this.chkSales_SelectAll.Text = "Select All";
            this.chkSales_SelectAll.UseVisualStyleBackColor = true;
            this.chkSales_SelectAll.CheckedChanged += new System.EventHandler(this.chkSales_SelectAll_CheckedChanged);
            // 
            // btnSales_Search
            // 
            this.btnSales_Search.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSales_Search.Location = new System.Drawing.Point(539, 31);
            this.btnSales_Search.Name = "btnSales_Search";
            this.btnSales_Search.Size = new System.Drawing.Size(84, 44);
            this.btnSales_Search.TabIndex = 17;
            this.btnSales_Search.Text = "&Search";
            this.btnSales_Search.UseVisualStyleBackColor = true;
            this.btnSales_Search.Click += new System.EventHandler(this.btnSales_Search_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(316, 57);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(21, 15);
            this.label4.TabIndex = 16;
            this.label4.Text = "To";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(316, 35);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(21, 15);
            this.label3.TabIndex = 15;
            this.label3.Text = "To";
            // 
            // txtSales_DocNo_2
            // 
            this.txtSales_DocNo_2.Location = new System.Drawing.Point(348, 56);
            this.txtSales_DocNo_2.Name = "txtSales_DocNo_2";
            this.txtSales_DocNo_2.Size = new System.Drawing.Size(162, 21);
            this.txtSales_DocNo_2.TabIndex = 14;
            // 
            // txtSales_DocNo_1
            // 
            this.txtSales_DocNo_1.Location = new System.Drawing.Point(142, 56);
            this.txtSales_DocNo_1.Name = "txtSales_DocNo_1";
            this.txtSales_DocNo_1.Size = new System.Drawing.Size(162, 21);
            this.txtSales_DocNo_1.TabIndex = 13;
            // 
            // dtpSales_2
            // 
            this.dtpSales_2.CustomFormat = "dd/MM/yyyy";
            this.dtpSales_2.Enabled = false;
            this.dtpSales_2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSales_2.Location = new System.Drawing.Point(348, 33);
            this.dtpSales_2.Name = "dtpSales_2";
            this.dtpSales_2.Size = new System.Drawing.Size(161, 21);
            this.dtpSales_2.TabIndex = 12;
            // 
            // dtpSales_1
            // 
            this.dtpSales_1.CustomFormat = "dd/MM/yyyy";
            this.dtpSales_1.Enabled = false;
            this.dtpSales_1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSales_1.Location = new System.Drawing.Point(142, 33);
            this.dtpSales_1.Name = "dtpSales_1";
            this.dtpSales_1.Size = new System.Drawing.Size(162, 21);
            this.dtpSales_1.TabIndex = 11;
            // 
            // cbSales_Store
            // 
            this.cbSales_Store.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSales_Store.FormattingEnabled = true;
            this.cbSales_Store.Items.AddRange(new object[] {
            "PLU Code",
            "Barcode"});
            this.cbSales_Store.Location = new System.Drawing.Point(142, 7);
            this.cbSales_Store.Name = "cbSales_Store";
            this.cbSales_Store.Size = new System.Drawing.Size(162, 23);
            this.cbSales_Store.TabIndex = 9;
            // 
            // chkSales_DocNo
            // 
            this.chkSales_DocNo.AutoSize = true;
            this.chkSales_DocNo.Location = new System.Drawing.Point(24, 53);
            this.chkSales_DocNo.Name = "chkSales_DocNo";
            this.chkSales_DocNo.Size = new System.Drawing.Size(73, 19);
            this.chkSales_DocNo.TabIndex = 2;
            this.chkSales_DocNo.Text = "Doc. No.";
            this.chkSales_DocNo.UseVisualStyleBackColor = true;
            this.chkSales_DocNo.CheckedChanged += new System.EventHandler(this.chkSales_DocNo_CheckedChanged);
            // 
            // chkSales_DocDate
            // 
            this.chkSales_DocDate.AutoSize = true;
            this.chkSales_DocDate.Location = new System.Drawing.Point(24, 31);
            this.chkSales_DocDate.Name = "chkSales_DocDate";
            this.chkSales_DocDate.Size = new System.Drawing.Size(80, 19);
            this.chkSales_DocDate.TabIndex = 1;
            this.chkSales_DocDate.Text = "Doc. Date";
            this.chkSales_DocDate.UseVisualStyleBackColor = true;
            this.chkSales_DocDate.CheckedChanged += new System.EventHandler(this.chkSales_DocDate_CheckedChanged);
            // 
            // chkSales_Store
            // 
            this.chkSales_Store.AutoSize = true;
            this.chkSales_Store.Location = new System.Drawing.Point(24, 9);
            this.chkSales_Store.Name = "chkSales_Store";
            this.chkSales_Store.Size = new System.Drawing.Size(55, 19);
            this.chkSales_Store.TabIndex = 0;
            this.chkSales_Store.Text = "Store";
            this.chkSales_Store.UseVisualStyleBackColor = true;
            this.chkSales_Store.CheckedChanged += new System.EventHandler(this.chkSales_Store_CheckedChanged);
            // 
            // panel8
            // 
            this.panel8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel8.Controls.Add(this.rbtnSales_CN);
            this.panel8.Controls.Add(this.rbtnSales_Invoice);
            this.panel8.Controls.Add(this.rbtnSales_Cash);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel8.Location = new System.Drawing.Point(3, 3);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(667, 42);
            this.panel8.TabIndex = 0;
            // 
            // rbtnSales_CN
            // 
            this.rbtnSales_CN.AutoSize = true;
            this.rbtnSales_CN.Location = new System.Drawing.Point(382, 12);
            this.rbtnSales_CN.Name = "rbtnSales_CN";
            this.rbtnSales_CN.Size = new System.Drawing.Size(88, 19);
            this.rbtnSales_CN.TabIndex = 2;
            this.rbtnSales_CN.TabStop = true;
            this.rbtnSales_CN.Text = "CN / Return";
            this.rbtnSales_CN.UseVisualStyleBackColor = true;
            this.rbtnSales_CN.CheckedChanged += new System.EventHandler(this.rbtnSales_CN_CheckedChanged);
            // 
            // rbtnSales_Invoice
            // 
            this.rbtnSales_Invoice.AutoSize = true;
            this.rbtnSales_Invoice.Location = new System.Drawing.Point(203, 12);
            this.rbtnSales_Invoice.Name = "rbtnSales_Invoice";
            this.rbtnSales_Invoice.Size = new System.Drawing.Size(63, 19);
            this.rbtnSales_Invoice.TabIndex = 1;
            this.rbtnSales_Invoice.TabStop = true;
            this.rbtnSales_Invoice.Text = "Invoice";
            this.rbtnSales_Invoice.UseVisualStyleBackColor = true;
            this.rbtnSales_Invoice.CheckedChanged += new System.EventHandler(this.rbtnSales_Invoice_CheckedChanged);
            // 
            // rbtnSales_Cash
            // 
            this.rbtnSales_Cash.AutoSize = true;
            this.rbtnSales_Cash.Location = new System.Drawing.Point(24, 12);
            this.rbtnSales_Cash.Name = "rbtnSales_Cash";
            this.rbtnSales_Cash.Size = new System.Drawing.Size(87, 19);
            this.rbtnSales_Cash.TabIndex = 0;
            this.rbtnSales_Cash.TabStop = true;
            this.rbtnSales_Cash.Text = "Cash Sales";
            this.rbtnSales_Cash.UseVisualStyleBackColor = true;
            this.rbtnSales_Cash.CheckedChanged += new System.EventHandler(this.rbtnSales_Cash_CheckedChanged);
            // 
            // tabPurchase
            // 
            this.tabPurchase.Controls.Add(this.dgPurchase);
            this.tabPurchase.Controls.Add(this.panel10);
            this.tabPurchase.Controls.Add(this.panel11);
            this.tabPurchase.Location = new System.Drawing.Point(4, 24);
            this.tabPurchase.Name = "tabPurchase";
            this.tabPurchase.Padding = new System.Windows.Forms.Padding(3);
            this.tabPurchase.Size = new System.Drawing.Size(673, 364);
            this.tabPurchase.TabIndex = 1;
            this.tabPurchase.Text = "Purchase";
            this.tabPurchase.UseVisualStyleBackColor = true;
            // 
            // dgPurchase
            // 
            this.dgPurchase.AllowUserToAddRows = false;
            this.dgPurchase.AllowUserToDeleteRows = false;
            this.dgPurchase.AllowUserToResizeRows = false;
            this.dgPurchase.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.PapayaWhip;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgPurchase.DefaultCellStyle = dataGridViewCellStyle2;
            this.dgPurchase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPurchase.Location = new System.Drawing.Point(3, 156);
            this.dgPurchase.Name = "dgPurchase";
            this.dgPurchase.RowHeadersVisible = false;
            this.dgPurchase.Size = new System.Drawing.Size(667, 205);
            this.dgPurchase.TabIndex = 5;
            // 
            // panel10
            // 
            this.panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel10.Controls.Add(this.chkPurchase_SelectAll);
            this.panel10.Controls.Add(this.btnPurchase_Search);
            this.panel10.Controls.Add(this.label5);
            this.panel10.Controls.Add(this.label6);
            this.panel10.Controls.Add(this.txtPurchase_RefNo_2);
            this.panel10.Controls.Add(this.txtPurchase_RefNo_1);
            this.panel10.Controls.Add(this.dtpPurchase_2);
            this.panel10.Controls.Add(this.dtpPurchase_1);
            this.panel10.Controls.Add(this.cbPurchase_Store);
            this.panel10.Controls.Add(this.chkPurchase_RefNo);
            this.panel10.Controls.Add(this.chkPurchase_DocDate);
            this.panel10.Controls.Add(this.chkPurchase_Store);
            this.panel10.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel10.Location = new System.Drawing.Point(3, 45);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(667, 111);
            this.panel10.TabIndex = 4;
            // 
            // chkPurchase_SelectAll
            // 
            this.chkPurchase_SelectAll.AutoSize = true;
            this.chkPurchase_SelectAll.Location = new System.Drawing.Point(16, 88);
            this.chkPurchase_SelectAll.Name = "chkPurchase_SelectAll";
            this.chkPurchase_SelectAll.Size = new System.Drawing.Size(76, 19);
            this.chkPurchase_SelectAll.TabIndex = 18;
            this.chkPurchase_SelectAll.Text = "Select All";
            this.chkPurchase_SelectAll.UseVisualStyleBackColor = true;
            this.chkPurchase_SelectAll.CheckedChanged += new System.EventHandler(this.chkPurchase_SelectAll_CheckedChanged);
            // 
            // btnPurchase_Search
            // 
            this.btnPurchase_Search.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnPurchase_Search.Location = new System.Drawing.Point(539, 31);
            this.btnPurchase_Search.Name = "btnPurchase_Search";
            this.btnPurchase_Search.Size = new System.Drawing.Size(84, 44);
            this.btnPurchase_Search.TabIndex = 17;
            this.btnPurchase_Search.Text = "&Search";
            this.btnPurchase_Search.UseVisualStyleBackColor = true;
            this.btnPurchase_Search.Click += new System.EventHandler(this.btnPurchase_Search_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(316, 57);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(21, 15);
            this.label5.TabIndex = 16;
            this.label5.Text = "To";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(316, 35);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(21, 15);
            this.label6.TabIndex = 15;
            this.label6.Text = "To";
            // 
            // txtPurchase_RefNo_2
            // 
            this.txtPurchase_RefNo_2.Location = new System.Drawing.Point(348, 56);
            this.txtPurchase_RefNo_2.Name = "txtPurchase_RefNo_2";
            this.txtPurchase_RefNo_2.Size = new System.Drawing.Size(162, 21);
            this.txtPurchase_RefNo_2.TabIndex = 14;
            // 
            // txtPurchase_RefNo_1
            // 
            this.txtPurchase_RefNo_1.Location = new System.Drawing.Point(142, 56);
            this.txtPurchase_RefNo_1.Name = "txtPurchase_RefNo_1";
            this.txtPurchase_RefNo_1.Size = new System.Drawing.Size(162, 21);
            this.txtPurchase_RefNo_1.TabIndex = 13;
            // 
            // dtpPurchase_2
            // 
            this.dtpPurchase_2.CustomFormat = "dd/MM/yyyy";
            this.dtpPurchase_2.Enabled = false;
            this.dtpPurchase_2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPurchase_2.Location = new System.Drawing.Point(348, 33);
            this.dtpPurchase_2.Name = "dtpPurchase_2";
            this.dtpPurchase_2.Size = new System.Drawing.Size(161, 21);
            this.dtpPurchase_2.TabIndex = 12;
            // 
            // dtpPurchase_1
            // 
            this.dtpPurchase_1.CustomFormat = "dd/MM/yyyy";
            this.dtpPurchase_1.Enabled = false;
            this.dtpPurchase_1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpPurchase_1.Location = new System.Drawing.Point(142, 33);
            this.dtpPurchase_1.Name = "dtpPurchase_1";
            this.dtpPurchase_1.Size = new System.Drawing.Size(162, 21);
            this.dtpPurchase_1.TabIndex = 11;
            // 
            // cbPurchase_Store
            // 
            this.cbPurchase_Store.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPurchase_Store.FormattingEnabled = true;
            this.cbPurchase_Store.Items.AddRange(new object[] {
            "PLU Code",
            "Barcode"});
            this.cbPurchase_Store.Location = new System.Drawing.Point(142, 7);
            this.cbPurchase_Store.Name = "cbPurchase_Store";
            this.cbPurchase_Store.Size = new System.Drawing.Size(162, 23);
            this.cbPurchase_Store.TabIndex = 9;
            // 
            // chkPurchase_RefNo
            // 
            this.chkPurchase_RefNo.AutoSize = true;
            this.chkPurchase_RefNo.Location = new System.Drawing.Point(24, 53);
            this.chkPurchase_RefNo.Name = "chkPurchase_RefNo";
            this.chkPurchase_RefNo.Size = new System.Drawing.Size(70, 19);
            this.chkPurchase_RefNo.TabIndex = 2;
            this.chkPurchase_RefNo.Text = "Ref. No.";
            this.chkPurchase_RefNo.UseVisualStyleBackColor = true;
            // 
            // chkPurchase_DocDate
            // 
            this.chkPurchase_DocDate.AutoSize = true;
            this.chkPurchase_DocDate.Location = new System.Drawing.Point(24, 31);
            this.chkPurchase_DocDate.Name = "chkPurchase_DocDate";
            this.chkPurchase_DocDate.Size = new System.Drawing.Size(80, 19);
            this.chkPurchase_DocDate.TabIndex = 1;
            this.chkPurchase_DocDate.Text = "Doc. Date";
            this.chkPurchase_DocDate.UseVisualStyleBackColor = true;
            this.chkPurchase_DocDate.CheckedChanged += new System.EventHandler(this.chkPurchase_DocDate_CheckedChanged);
            // 
            // chkPurchase_Store
            // 
            this.chkPurchase_Store.AutoSize = true;
            this.chkPurchase_Store.Location = new System.Drawing.Point(24, 9);
            this.chkPurchase_Store.Name = "chkPurchase_Store";
            this.chkPurchase_Store.Size = new System.Drawing.Size(55, 19);
            this.chkPurchase_Store.TabIndex = 0;
            this.chkPurchase_Store.Text = "Store";
            this.chkPurchase_Store.UseVisualStyleBackColor = true;
            this.chkPurchase_Store.CheckedChanged += new System.EventHandler(this.chkPurchase_Store_CheckedChanged);
            // 
            // panel11
            // 
            this.panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel11.Controls.Add(this.rbtnPurchase_Transfer);
            this.panel11.Controls.Add(this.rbtnPurchase_Return);
            this.panel11.Controls.Add(this.rbtnPurchase_Invoice);
            this.panel11.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel11.Location = new System.Drawing.Point(3, 3);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(667, 42);
            this.panel11.TabIndex = 3;
            // 
            // rbtnPurchase_Transfer
            // 
            this.rbtnPurchase_Transfer.AutoSize = true;
            this.rbtnPurchase_Transfer.Location = new System.Drawing.Point(382, 12);
            this.rbtnPurchase_Transfer.Name = "rbtnPurchase_Transfer";
            this.rbtnPurchase_Transfer.Size = new System.Drawing.Size(92, 19);
            this.rbtnPurchase_Transfer.TabIndex = 2;
            this.rbtnPurchase_Transfer.TabStop = true;
            this.rbtnPurchase_Transfer.Text = "Transfer Out";
            this.rbtnPurchase_Transfer.UseVisualStyleBackColor = true;
            this.rbtnPurchase_Transfer.CheckedChanged += new System.EventHandler(this.rbtnPurchase_Transfer_CheckedChanged);
            // 
            // rbtnPurchase_Return
            // 
            this.rbtnPurchase_Return.AutoSize = true;
            this.rbtnPurchase_Return.Location = new System.Drawing.Point(203, 12);
            this.rbtnPurchase_Return.Name = "rbtnPurchase_Return";
            this.rbtnPurchase_Return.Size = new System.Drawing.Size(62, 19);
            this.rbtnPurchase_Return.TabIndex = 1;
            this.rbtnPurchase_Return.TabStop = true;
            this.rbtnPurchase_Return.Text = "Return";
            this.rbtnPurchase_Return.UseVisualStyleBackColor = true;
            this.rbtnPurchase_Return.CheckedChanged += new System.EventHandler(this.rbtnPurchase_Return_CheckedChanged);
            // 
            // rbtnPurchase_Invoice
            // 
            this.rbtnPurchase_Invoice.AutoSize = true;
            this.rbtnPurchase_Invoice.Location = new System.Drawing.Point(24, 12);
            this.rbtnPurchase_Invoice.Name = "rbtnPurchase_Invoice";
            this.rbtnPurchase_Invoice.Size = new System.Drawing.Size(63, 19);
            this.rbtnPurchase_Invoice.TabIndex = 0;
            this.rbtnPurchase_Invoice.TabStop = true;
            this.rbtnPurchase_Invoice.Text = "Invoice";
            this.rbtnPurchase_Invoice.UseVisualStyleBackColor = true;
            this.rbtnPurchase_Invoice.CheckedChanged += new System.EventHandler(this.rbtnPurchase_Invoice_CheckedChanged);
            // 
            // tabAR
            // 
            this.tabAR.Controls.Add(this.dgAR);
            this.tabAR.Controls.Add(this.panel13);
            this.tabAR.Controls.Add(this.panel12);
            this.tabAR.Location = new System.Drawing.Point(4, 24);
            this.tabAR.Name = "tabAR";
            this.tabAR.Padding = new System.Windows.Forms.Padding(3);
            this.tabAR.Size = new System.Drawing.Size(673, 364);
            this.tabAR.TabIndex = 2;
            this.tabAR.Text = "AR";
            this.tabAR.UseVisualStyleBackColor = true;
            // 
            // dgAR
            // 
            this.dgAR.AllowUserToAddRows = false;
            this.dgAR.AllowUserToDeleteRows = false;
            this.dgAR.AllowUserToResizeRows = false;
            this.dgAR.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.PapayaWhip;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgAR.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgAR.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgAR.Location = new System.Drawing.Point(3, 156);
            this.dgAR.Name = "dgAR";
            this.dgAR.RowHeadersVisible = false;
            this.dgAR.Size = new System.Drawing.Size(667, 205);
            this.dgAR.TabIndex = 6;
            // 
            // panel13
            // 
            this.panel13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel13.Controls.Add(this.chkAR_SelectAll);
            this.panel13.Controls.Add(this.btnAR_Search);
            this.panel13.Controls.Add(this.label8);
            this.panel13.Controls.Add(this.dtpAR_2);
            this.panel13.Controls.Add(this.dtpAR_1);
            this.panel13.Controls.Add(this.cbAR_Customer);
            this.panel13.Controls.Add(this.chkAR_DocDate);
            this.panel13.Controls.Add(this.chkAR_Customer);
            this.panel13.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel13.Location = new System.Drawing.Point(3, 45);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(667, 111);
            this.panel13.TabIndex = 5;
            // 
            // chkAR_SelectAll
            // 
            this.chkAR_SelectAll.AutoSize = true;
            this.chkAR_SelectAll.Location = new System.Drawing.Point(16, 88);
            this.chkAR_SelectAll.Name = "chkAR_SelectAll";
            this.chkAR_SelectAll.Size = new System.Drawing.Size(76, 19);
            this.chkAR_SelectAll.TabIndex = 18;
            this.chkAR_SelectAll.Text = "Select All";
            this.chkAR_SelectAll.UseVisualStyleBackColor = true;
            this.chkAR_SelectAll.CheckedChanged += new System.EventHandler(this.chkAR_SelectAll_CheckedChanged);
            // 
            // btnAR_Search
            // 
            this.btnAR_Search.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnAR_Search.Location = new System.Drawing.Point(539, 31);
            this.btnAR_Search.Name = "btnAR_Search";
            this.btnAR_Search.Size = new System.Drawing.Size(84, 44);
            this.btnAR_Search.TabIndex = 17;
            this.btnAR_Search.Text = "&Search";
            this.btnAR_Search.UseVisualStyleBackColor = true;
            this.btnAR_Search.Click += new System.EventHandler(this.btnAR_Search_Click);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(316, 46);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(21, 15);
            this.label8.TabIndex = 15;
            this.label8.Text = "To";
            // 
            // dtpAR_2
            // 
            this.dtpAR_2.CustomFormat = "dd/MM/yyyy";
            this.dtpAR_2.Enabled = false;
            this.dtpAR_2.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAR_2.Location = new System.Drawing.Point(348, 44);
            this.dtpAR_2.Name = "dtpAR_2";
            this.dtpAR_2.Size = new System.Drawing.Size(161, 21);
            this.dtpAR_2.TabIndex = 12;
            // 
            // dtpAR_1
            // 
            this.dtpAR_1.CustomFormat = "dd/MM/yyyy";
            this.dtpAR_1.Enabled = false;
            this.dtpAR_1.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpAR_1.Location = new System.Drawing.Point(142, 44);
            this.dtpAR_1.Name = "dtpAR_1";
            this.dtpAR_1.Size = new System.Drawing.Size(162, 21);
            this.dtpAR_1.TabIndex = 11;
            // 
            // cbAR_Customer
            // 
            this.cbAR_Customer.Enabled = false;
            this.cbAR_Customer.FormattingEnabled = true;
            this.cbAR_Customer.Items.AddRange(new object[] {
            "PLU Code",
            "Barcode"});
            this.cbAR_Customer.Location = new System.Drawing.Point(142, 18);
            this.cbAR_Customer.Name = "cbAR_Customer";
            this.cbAR_Customer.Size = new System.Drawing.Size(367, 23);
            this.cbAR_Customer.TabIndex = 9;
            // 
            // chkAR_DocDate
            // 
            this.chkAR_DocDate.AutoSize = true;
            this.chkAR_DocDate.Location = new System.Drawing.Point(24, 44);
            this.chkAR_DocDate.Name = "chkAR_DocDate";
            this.chkAR_DocDate.Size = new System.Drawing.Size(80, 19);
            this.chkAR_DocDate.TabIndex = 1;
            this.chkAR_DocDate.Text = "Doc. Date";
            this.chkAR_DocDate.UseVisualStyleBackColor = true;
            this.chkAR_DocDate.CheckedChanged += new System.EventHandler(this.chkAR_DocDate_CheckedChanged);
            // 
            // chkAR_Customer
            // 
            this.chkAR_Customer.AutoSize = true;
            this.chkAR_Customer.Location = new System.Drawing.Point(24, 20);
            this.chkAR_Customer.Name = "chkAR_Customer";
            this.chkAR_Customer.Size = new System.Drawing.Size(79, 19);
            this.chkAR_Customer.TabIndex = 0;
            this.chkAR_Customer.Text = "Customer";
            this.chkAR_Customer.UseVisualStyleBackColor = true;
            this.chkAR_Customer.CheckedChanged += new System.EventHandler(this.chkAR_Customer_CheckedChanged);
            // 
            // panel12
            // 
            this.panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel12.Controls.Add(this.rbtnAR_Payment);
            this.panel12.Controls.Add(this.rbtnAR_CN);
            this.panel12.Controls.Add(this.rbtnAR_DN);
            this.panel12.Controls.Add(this.rbtnAR_Invoice);
            this.panel12.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel12.Location = new System.Drawing.Point(3, 3);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(667, 42);
            this.panel12.TabIndex = 4;
            // 
            // rbtnAR_Payment
            // 
            this.rbtnAR_Payment.AutoSize = true;
            this.rbtnAR_Payment.Location = new System.Drawing.Point(469, 12);
            this.rbtnAR_Payment.Name = "rbtnAR_Payment";
            this.rbtnAR_Payment.Size = new System.Drawing.Size(73, 19);
            this.rbtnAR_Payment.TabIndex = 3;
            this.rbtnAR_Payment.TabStop = true;
            this.rbtnAR_Payment.Text = "Payment";
            this.rbtnAR_Payment.UseVisualStyleBackColor = true;
            this.rbtnAR_Payment.CheckedChanged += new System.EventHandler(this.rbtnAR_Payment_CheckedChanged);
            // 
            // rbtnAR_CN
            // 
            this.rbtnAR_CN.AutoSize = true;
            this.rbtnAR_CN.Location = new System.Drawing.Point(312, 12);
            this.rbtnAR_CN.Name = "rbtnAR_CN";
            this.rbtnAR_CN.Size = new System.Drawing.Size(86, 19);
            this.rbtnAR_CN.TabIndex = 2;
            this.rbtnAR_CN.TabStop = true;
            this.rbtnAR_CN.Text = "Credit Note";
            this.rbtnAR_CN.UseVisualStyleBackColor = true;
            this.rbtnAR_CN.CheckedChanged += new System.EventHandler(this.rbtnAR_CN_CheckedChanged);
            // 
            // rbtnAR_DN
            // 
            this.rbtnAR_DN.AutoSize = true;
            this.rbtnAR_DN.Location = new System.Drawing.Point(159, 12);
            this.rbtnAR_DN.Name = "rbtnAR_DN";
            this.rbtnAR_DN.Size = new System.Drawing.Size(83, 19);
            this.rbtnAR_DN.TabIndex = 1;
            this.rbtnAR_DN.TabStop = true;
            this.rbtnAR_DN.Text = "Debit Note";
            this.rbtnAR_DN.UseVisualStyleBackColor = true;
            this.rbtnAR_DN.CheckedChanged += new System.EventHandler(this.rbtnAR_DN_CheckedChanged);
            // 
            // rbtnAR_Invoice
            // 
            this.rbtnAR_Invoice.AutoSize = true;
            this.rbtnAR_Invoice.Location = new System.Drawing.Point(24, 12);
            this.rbtnAR_Invoice.Name = "rbtnAR_Invoice";
            this.rbtnAR_Invoice.Size = new System.Drawing.Size(63, 19);
            this.rbtnAR_Invoice.TabIndex = 0;
            this.rbtnAR_Invoice.TabStop = true;
            this.rbtnAR_Invoice.Text = "Invoice";
            this.rbtnAR_Invoice.UseVisualStyleBackColor = true;
            this.rbtnAR_Invoice.CheckedChanged += new System.EventHandler(this.rbtnAR_Invoice_CheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnTxn_AR);
            this.panel1.Controls.Add(this.btnTxn_Purchase);
            this.panel1.Controls.Add(this.btnTxn_Sales);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(146, 392);
            this.panel1.TabIndex = 0;
            // 
            // btnTxn_AR
            // 
            this.btnTxn_AR.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTxn_AR.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Aqua;
            this.btnTxn_AR.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Aqua;
            this.btnTxn_AR.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTxn_AR.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTxn_AR.Location = new System.Drawing.Point(0, 120);
            this.btnTxn_AR.Name = "btnTxn_AR";
            this.btnTxn_AR.Size = new System.Drawing.Size(146, 42);
            this.btnTxn_AR.TabIndex = 8;
            this.btnTxn_AR.Tag = "Txn-AR";
            this.btnTxn_AR.Text = "   AR";
            this.btnTxn_AR.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTxn_AR.UseVisualStyleBackColor = false;
            this.btnTxn_AR.Click += new System.EventHandler(this.btnTxn_AR_Click);
            // 
            // btnTxn_Purchase
            // 
            this.btnTxn_Purchase.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTxn_Purchase.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Aqua;
            this.btnTxn_Purchase.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Aqua;
            this.btnTxn_Purchase.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTxn_Purchase.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTxn_Purchase.Location = new System.Drawing.Point(0, 72);
            this.btnTxn_Purchase.Name = "btnTxn_Purchase";
            this.btnTxn_Purchase.Size = new System.Drawing.Size(146, 42);
            this.btnTxn_Purchase.TabIndex = 7;
            this.btnTxn_Purchase.Tag = "Txn_Purchase";
            this.btnTxn_Purchase.Text = "   Purchase";
            this.btnTxn_Purchase.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTxn_Purchase.UseVisualStyleBackColor = false;
            this.btnTxn_Purchase.Click += new System.EventHandler(this.btnTxn_Purchase_Click);
            // 
            // btnTxn_Sales
            // 
            this.btnTxn_Sales.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnTxn_Sales.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Aqua;
            this.btnTxn_Sales.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Aqua;
            this.btnTxn_Sales.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnTxn_Sales.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnTxn_Sales.Location = new System.Drawing.Point(0, 24);
            this.btnTxn_Sales.Name = "btnTxn_Sales";
            this.btnTxn_Sales.Size = new System.Drawing.Size(146, 42);
            this.btnTxn_Sales.TabIndex = 6;
            this.btnTxn_Sales.Tag = "Txn-Sales";
            this.btnTxn_Sales.Text = "   Sales";
            this.btnTxn_Sales.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnTxn_Sales.UseVisualStyleBackColor = false;
            this.btnTxn_Sales.Click += new System.EventHandler(this.btnTxn_Sales_Click);
            // 
            // tabMaster
            // 
            this.tabMaster.Controls.Add(this.panel7);
            this.tabMaster.Controls.Add(this.tabSubMaster);
            this.tabMaster.Controls.Add(this.panel2);
            this.tabMaster.Location = new System.Drawing.Point(4, 27);
            this.tabMaster.Name = "tabMaster";
            this.tabMaster.Padding = new System.Windows.Forms.Padding(3);
            this.tabMaster.Size = new System.Drawing.Size(833, 398);
            this.tabMaster.TabIndex = 1;
            this.tabMaster.Text = "Master File";
            this.tabMaster.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnMaster_Customer);
            this.panel2.Controls.Add(this.btnMaster_Supplier);
            this.panel2.Controls.Add(this.btnMaster_PLUDept);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(146, 392);
            this.panel2.TabIndex = 0;
            // 
            // cbStore
            // 
            this.cbStore.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbStore.FormattingEnabled = true;
            this.cbStore.Items.AddRange(new object[] {
            "PLU Code",
            "Barcode"});
            this.cbStore.Location = new System.Drawing.Point(50, 5);
            this.cbStore.Name = "cbStore";
            this.cbStore.Size = new System.Drawing.Size(178, 23);
            this.cbStore.TabIndex = 8;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(36, 15);
            this.label2.TabIndex = 7;
            this.label2.Text = "Store";
            // 
            // tabSubMaster
            // 
            this.tabSubMaster.Controls.Add(this.tabPLU);
            this.tabSubMaster.Controls.Add(this.tabSupplier);
            this.tabSubMaster.Controls.Add(this.tabCustomer);
            this.tabSubMaster.Location = new System.Drawing.Point(149, 42);
            this.tabSubMaster.Name = "tabSubMaster";
            this.tabSubMaster.SelectedIndex = 0;
            this.tabSubMaster.Size = new System.Drawing.Size(678, 366);
            this.tabSubMaster.TabIndex = 1;
            // 
            // tabPLU
            // 
            this.tabPLU.Controls.Add(this.groupBox3);
            this.tabPLU.Controls.Add(this.groupBox1);
            this.tabPLU.Location = new System.Drawing.Point(4, 24);
            this.tabPLU.Name = "tabPLU";
            this.tabPLU.Padding = new System.Windows.Forms.Padding(3);
            this.tabPLU.Size = new System.Drawing.Size(670, 338);
            this.tabPLU.TabIndex = 0;
            this.tabPLU.Text = "PLU Item / Dept.";
            this.tabPLU.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.btnSearchMaster);
            this.groupBox1.Controls.Add(this.groupBox2);
            this.groupBox1.Controls.Add(this.rbtnDept);
            this.groupBox1.Controls.Add(this.rbtnPLU);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(664, 72);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Searching Criteria";
            // 
            // btnSearchMaster
            // 
            this.btnSearchMaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSearchMaster.Location = new System.Drawing.Point(510, 22);
            this.btnSearchMaster.Name = "btnSearchMaster";
            this.btnSearchMaster.Size = new System.Drawing.Size(84, 44);
            this.btnSearchMaster.TabIndex = 3;
            this.btnSearchMaster.Text = "&Search";
            this.btnSearchMaster.UseVisualStyleBackColor = true;
            this.btnSearchMaster.Click += new System.EventHandler(this.btnSearchMaster_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.dgPLUDept);
            this.groupBox3.Controls.Add(this.panel6);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(3, 75);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(664, 260);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            // 
            // dgPLUDept
            // 
            this.dgPLUDept.AllowUserToAddRows = false;
            this.dgPLUDept.AllowUserToDeleteRows = false;
            this.dgPLUDept.AllowUserToResizeRows = false;
            this.dgPLUDept.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dgPLUDept.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle6.BackColor = System.Drawing.Color.PapayaWhip;
            dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle6.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle6.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgPLUDept.DefaultCellStyle = dataGridViewCellStyle6;
            this.dgPLUDept.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgPLUDept.Location = new System.Drawing.Point(3, 52);
            this.dgPLUDept.Name = "dgPLUDept";
            this.dgPLUDept.ReadOnly = true;
            this.dgPLUDept.RowHeadersVisible = false;
            this.dgPLUDept.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgPLUDept.Size = new System.Drawing.Size(658, 205);
            this.dgPLUDept.TabIndex = 5;
            this.dgPLUDept.TabStop = false;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.chkCostSP);
            this.panel6.Controls.Add(this.cbItemType);
            this.panel6.Controls.Add(this.chkStockControl);
            this.panel6.Controls.Add(this.label1);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel6.Location = new System.Drawing.Point(3, 17);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(658, 35);
            this.panel6.TabIndex = 4;
            // 
            // chkCostSP
            // 
            this.chkCostSP.AutoSize = true;
            this.chkCostSP.Location = new System.Drawing.Point(373, 9);
            this.chkCostSP.Name = "chkCostSP";
            this.chkCostSP.Size = new System.Drawing.Size(50, 19);
            this.chkCostSP.TabIndex = 9;
            this.chkCostSP.Text = "Cost";
            this.chkCostSP.UseVisualStyleBackColor = true;
            // 
            // cbItemType
            // 
            this.cbItemType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbItemType.Enabled = false;
            this.cbItemType.FormattingEnabled = true;
            this.cbItemType.Items.AddRange(new object[] {
            "PLU Code",
            "Barcode"});
            this.cbItemType.Location = new System.Drawing.Point(76, 7);
            this.cbItemType.Name = "cbItemType";
            this.cbItemType.Size = new System.Drawing.Size(142, 23);
            this.cbItemType.TabIndex = 5;
            // 
            // chkStockControl
            // 
            this.chkStockControl.AutoSize = true;
            this.chkStockControl.Location = new System.Drawing.Point(255, 9);
            this.chkStockControl.Name = "chkStockControl";
            this.chkStockControl.Size = new System.Drawing.Size(98, 19);
            this.chkStockControl.TabIndex = 6;
            this.chkStockControl.Text = "Stock Control";
            this.chkStockControl.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Item Type";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.dtpChangedDate);
            this.groupBox2.Controls.Add(this.rbtnDifference);
            this.groupBox2.Controls.Add(this.rbtnAll);
            this.groupBox2.Location = new System.Drawing.Point(180, 13);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(324, 52);
            this.groupBox2.TabIndex = 2;
            this.groupBox2.TabStop = false;
            // 
            // dtpChangedDate
            // 
            this.dtpChangedDate.CustomFormat = "dd/MM/yyyy";
            this.dtpChangedDate.Enabled = false;
            this.dtpChangedDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpChangedDate.Location = new System.Drawing.Point(126, 27);
            this.dtpChangedDate.Name = "dtpChangedDate";
            this.dtpChangedDate.Size = new System.Drawing.Size(120, 21);
            this.dtpChangedDate.TabIndex = 2;
            // 
            // rbtnDifference
            // 
            this.rbtnDifference.AutoSize = true;
            this.rbtnDifference.Location = new System.Drawing.Point(13, 27);
            this.rbtnDifference.Name = "rbtnDifference";
            this.rbtnDifference.Size = new System.Drawing.Size(107, 19);
            this.rbtnDifference.TabIndex = 1;
            this.rbtnDifference.TabStop = true;
            this.rbtnDifference.Text = "Changed since";
            this.rbtnDifference.UseVisualStyleBackColor = true;
            this.rbtnDifference.CheckedChanged += new System.EventHandler(this.rbtnDifference_CheckedChanged);
            // 
            // rbtnAll
            // 
            this.rbtnAll.AutoSize = true;
            this.rbtnAll.Location = new System.Drawing.Point(13, 9);
            this.rbtnAll.Name = "rbtnAll";
            this.rbtnAll.Size = new System.Drawing.Size(38, 19);
            this.rbtnAll.TabIndex = 0;
            this.rbtnAll.TabStop = true;
            this.rbtnAll.Text = "All";
            this.rbtnAll.UseVisualStyleBackColor = true;
            // 
            // rbtnDept
            // 
            this.rbtnDept.AutoSize = true;
            this.rbtnDept.Location = new System.Drawing.Point(32, 44);
            this.rbtnDept.Name = "rbtnDept";
            this.rbtnDept.Size = new System.Drawing.Size(90, 19);
            this.rbtnDept.TabIndex = 1;
            this.rbtnDept.TabStop = true;
            this.rbtnDept.Text = "Department";
            this.rbtnDept.UseVisualStyleBackColor = true;
            // 
            // rbtnPLU
            // 
            this.rbtnPLU.AutoSize = true;
            this.rbtnPLU.Location = new System.Drawing.Point(32, 24);
            this.rbtnPLU.Name = "rbtnPLU";
            this.rbtnPLU.Size = new System.Drawing.Size(76, 19);
            this.rbtnPLU.TabIndex = 0;
            this.rbtnPLU.TabStop = true;
            this.rbtnPLU.Text = "PLU Item";
            this.rbtnPLU.UseVisualStyleBackColor = true;
            this.rbtnPLU.CheckedChanged += new System.EventHandler(this.rbtnPLU_CheckedChanged);
            // 
            // tabSupplier
            // 
            this.tabSupplier.Controls.Add(this.groupBox5);
            this.tabSupplier.Controls.Add(this.groupBox4);
            this.tabSupplier.Location = new System.Drawing.Point(4, 24);
            this.tabSupplier.Name = "tabSupplier";
            this.tabSupplier.Padding = new System.Windows.Forms.Padding(3);
            this.tabSupplier.Size = new System.Drawing.Size(670, 338);
            this.tabSupplier.TabIndex = 1;
            this.tabSupplier.Text = "Supplier";
            this.tabSupplier.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.btnSupplier_Update);
            this.groupBox4.Controls.Add(this.dtpSupplierChangedDate);
            this.groupBox4.Controls.Add(this.btnSupplier_Search);
            this.groupBox4.Controls.Add(this.rbtnSupplierDifference);
            this.groupBox4.Controls.Add(this.rbtnSupplier_All);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox4.Location = new System.Drawing.Point(3, 3);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(664, 67);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Searching Criteria";
            // 
            // btnSupplier_Update
            // 
            this.btnSupplier_Update.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSupplier_Update.Location = new System.Drawing.Point(550, 14);
            this.btnSupplier_Update.Name = "btnSupplier_Update";
            this.btnSupplier_Update.Size = new System.Drawing.Size(84, 44);
            this.btnSupplier_Update.TabIndex = 4;
            this.btnSupplier_Update.Text = "&Update";
            this.btnSupplier_Update.UseVisualStyleBackColor = true;
            this.btnSupplier_Update.Click += new System.EventHandler(this.btnSupplier_Update_Click);
            // 
            // dtpSupplierChangedDate
            // 
            this.dtpSupplierChangedDate.CustomFormat = "dd/MM/yyyy";
            this.dtpSupplierChangedDate.Enabled = false;
            this.dtpSupplierChangedDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpSupplierChangedDate.Location = new System.Drawing.Point(137, 39);
            this.dtpSupplierChangedDate.Name = "dtpSupplierChangedDate";
            this.dtpSupplierChangedDate.Size = new System.Drawing.Size(120, 21);
            this.dtpSupplierChangedDate.TabIndex = 2;
            // 
            // btnSupplier_Search
            // 
            this.btnSupplier_Search.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnSupplier_Search.Location = new System.Drawing.Point(460, 14);
            this.btnSupplier_Search.Name = "btnSupplier_Search";
            this.btnSupplier_Search.Size = new System.Drawing.Size(84, 44);
            this.btnSupplier_Search.TabIndex = 3;
            this.btnSupplier_Search.Text = "&Search";
            this.btnSupplier_Search.UseVisualStyleBackColor = true;
            this.btnSupplier_Search.Click += new System.EventHandler(this.btnSupplier_Search_Click);
            // 
            // rbtnSupplierDifference
            // 
            this.rbtnSupplierDifference.AutoSize = true;
            this.rbtnSupplierDifference.Location = new System.Drawing.Point(24, 39);
            this.rbtnSupplierDifference.Name = "rbtnSupplierDifference";
            this.rbtnSupplierDifference.Size = new System.Drawing.Size(107, 19);
            this.rbtnSupplierDifference.TabIndex = 1;
            this.rbtnSupplierDifference.TabStop = true;
            this.rbtnSupplierDifference.Text = "Changed since";
            this.rbtnSupplierDifference.UseVisualStyleBackColor = true;
            this.rbtnSupplierDifference.CheckedChanged += new System.EventHandler(this.rbtnSupplierDifference_CheckedChanged);
            // 
            // rbtnSupplier_All
            // 
            this.rbtnSupplier_All.AutoSize = true;
            this.rbtnSupplier_All.Location = new System.Drawing.Point(24, 21);
            this.rbtnSupplier_All.Name = "rbtnSupplier_All";
            this.rbtnSupplier_All.Size = new System.Drawing.Size(38, 19);
            this.rbtnSupplier_All.TabIndex = 0;
            this.rbtnSupplier_All.TabStop = true;
            this.rbtnSupplier_All.Text = "All";
            this.rbtnSupplier_All.UseVisualStyleBackColor = true;
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.dgSupplier);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox5.Location = new System.Drawing.Point(3, 70);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(664, 265);
            this.groupBox5.TabIndex = 2;
            this.groupBox5.TabStop = false;
            // 
            // dgSupplier
            // 
            this.dgSupplier.AllowUserToAddRows = false;
            this.dgSupplier.AllowUserToDeleteRows = false;
            this.dgSupplier.AllowUserToResizeRows = false;
            this.dgSupplier.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle4.BackColor = System.Drawing.Color.PapayaWhip;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle4.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle4.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle4.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgSupplier.DefaultCellStyle = dataGridViewCellStyle4;
            this.dgSupplier.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgSupplier.Location = new System.Drawing.Point(3, 17);
            this.dgSupplier.Name = "dgSupplier";
            this.dgSupplier.RowHeadersVisible = false;
            this.dgSupplier.Size = new System.Drawing.Size(658, 245);
            this.dgSupplier.TabIndex = 0;
            // 
            // tabCustomer
            // 
            this.tabCustomer.Controls.Add(this.groupBox7);
            this.tabCustomer.Controls.Add(this.groupBox6);
            this.tabCustomer.Location = new System.Drawing.Point(4, 24);
            this.tabCustomer.Name = "tabCustomer";
            this.tabCustomer.Size = new System.Drawing.Size(670, 338);
            this.tabCustomer.TabIndex = 2;
            this.tabCustomer.Text = "Customer";
            this.tabCustomer.UseVisualStyleBackColor = true;
            // 
            // groupBox6
            // 
            this.groupBox6.Controls.Add(this.dgCustomer);
            this.groupBox6.Location = new System.Drawing.Point(3, 70);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(640, 265);
            this.groupBox6.TabIndex = 4;
            this.groupBox6.TabStop = false;
            // 
            // dgCustomer
            // 
            this.dgCustomer.AllowUserToAddRows = false;
            this.dgCustomer.AllowUserToDeleteRows = false;
            this.dgCustomer.AllowUserToResizeRows = false;
            this.dgCustomer.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle5.BackColor = System.Drawing.Color.PapayaWhip;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle5.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle5.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgCustomer.DefaultCellStyle = dataGridViewCellStyle5;
            this.dgCustomer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgCustomer.Location = new System.Drawing.Point(3, 17);
            this.dgCustomer.Name = "dgCustomer";
            this.dgCustomer.RowHeadersVisible = false;
            this.dgCustomer.Size = new System.Drawing.Size(634, 245);
            this.dgCustomer.TabIndex = 0;
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.btnCustomer_Update);
            this.groupBox7.Controls.Add(this.dtpCustomerChangedDate);
            this.groupBox7.Controls.Add(this.btnCustomer_Search);
            this.groupBox7.Controls.Add(this.rbtnCustomerDifference);
            this.groupBox7.Controls.Add(this.rbtnCustomer_All);
            this.groupBox7.Location = new System.Drawing.Point(3, 3);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(640, 67);
            this.groupBox7.TabIndex = 6;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Searching Criteria";
            // 
            // btnCustomer_Update
            // 
            this.btnCustomer_Update.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCustomer_Update.Location = new System.Drawing.Point(550, 14);
            this.btnCustomer_Update.Name = "btnCustomer_Update";
            this.btnCustomer_Update.Size = new System.Drawing.Size(84, 44);
            this.btnCustomer_Update.TabIndex = 4;
            this.btnCustomer_Update.Text = "&Update";
            this.btnCustomer_Update.UseVisualStyleBackColor = true;
            this.btnCustomer_Update.Click += new System.EventHandler(this.btnCustomer_Update_Click);
            // 
            // dtpCustomerChangedDate
            // 
            this.dtpCustomerChangedDate.CustomFormat = "dd/MM/yyyy";
            this.dtpCustomerChangedDate.Enabled = false;
            this.dtpCustomerChangedDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpCustomerChangedDate.Location = new System.Drawing.Point(137, 39);
            this.dtpCustomerChangedDate.Name = "dtpCustomerChangedDate";
            this.dtpCustomerChangedDate.Size = new System.Drawing.Size(120, 21);
            this.dtpCustomerChangedDate.TabIndex = 2;
            // 
            // btnCustomer_Search
            // 
            this.btnCustomer_Search.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnCustomer_Search.Location = new System.Drawing.Point(460, 14);
            this.btnCustomer_Search.Name = "btnCustomer_Search";
            this.btnCustomer_Search.Size = new System.Drawing.Size(84, 44);
            this.btnCustomer_Search.TabIndex = 3;
            this.btnCustomer_Search.Text = "&Search";
            this.btnCustomer_Search.UseVisualStyleBackColor = true;
            this.btnCustomer_Search.Click += new System.EventHandler(this.btnCustomer_Search_Click);
            // 
            // rbtnCustomerDifference
            // 
            this.rbtnCustomerDifference.AutoSize = true;
            this.rbtnCustomerDifference.Location = new System.Drawing.Point(24, 39);
            this.rbtnCustomerDifference.Name = "rbtnCustomerDifference";
            this.rbtnCustomerDifference.Size = new System.Drawing.Size(107, 19);
            this.rbtnCustomerDifference.TabIndex = 1;
            this.rbtnCustomerDifference.TabStop = true;
            this.rbtnCustomerDifference.Text = "Changed since";
            this.rbtnCustomerDifference.UseVisualStyleBackColor = true;
            this.rbtnCustomerDifference.CheckedChanged += new System.EventHandler(this.rbtnCustomerDifference_CheckedChanged);
            // 
            // rbtnCustomer_All
            // 
            this.rbtnCustomer_All.AutoSize = true;
            this.rbtnCustomer_All.Location = new System.Drawing.Point(24, 21);
            this.rbtnCustomer_All.Name = "rbtnCustomer_All";
            this.rbtnCustomer_All.Size = new System.Drawing.Size(38, 19);
            this.rbtnCustomer_All.TabIndex = 0;
            this.rbtnCustomer_All.TabStop = true;
            this.rbtnCustomer_All.Text = "All";
            this.rbtnCustomer_All.UseVisualStyleBackColor = true;
            // 
            // btnMaster_Customer
            // 
            this.btnMaster_Customer.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnMaster_Customer.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Aqua;
            this.btnMaster_Customer.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Aqua;
            this.btnMaster_Customer.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaster_Customer.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMaster_Customer.Location = new System.Drawing.Point(0, 120);
            this.btnMaster_Customer.Name = "btnMaster_Customer";
            this.btnMaster_Customer.Size = new System.Drawing.Size(146, 42);
            this.btnMaster_Customer.TabIndex = 11;
            this.btnMaster_Customer.Tag = "Master-Customer";
            this.btnMaster_Customer.Text = "   Customer";
            this.btnMaster_Customer.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMaster_Customer.UseVisualStyleBackColor = false;
            this.btnMaster_Customer.Click += new System.EventHandler(this.btnMaster_Customer_Click);
            // 
            // btnMaster_Supplier
            // 
            this.btnMaster_Supplier.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnMaster_Supplier.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Aqua;
            this.btnMaster_Supplier.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Aqua;
            this.btnMaster_Supplier.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaster_Supplier.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMaster_Supplier.Location = new System.Drawing.Point(0, 72);
            this.btnMaster_Supplier.Name = "btnMaster_Supplier";
            this.btnMaster_Supplier.Size = new System.Drawing.Size(146, 42);
            this.btnMaster_Supplier.TabIndex = 10;
            this.btnMaster_Supplier.Tag = "Master-Supplier";
            this.btnMaster_Supplier.Text = "   Supplier";
            this.btnMaster_Supplier.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMaster_Supplier.UseVisualStyleBackColor = false;
            this.btnMaster_Supplier.Click += new System.EventHandler(this.btnMaster_Supplier_Click);
            // 
            // btnMaster_PLUDept
            // 
            this.btnMaster_PLUDept.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.btnMaster_PLUDept.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Aqua;
            this.btnMaster_PLUDept.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Aqua;
            this.btnMaster_PLUDept.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnMaster_PLUDept.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnMaster_PLUDept.Location = new System.Drawing.Point(0, 24);
            this.btnMaster_PLUDept.Name = "btnMaster_PLUDept";
            this.btnMaster_PLUDept.Size = new System.Drawing.Size(146, 42);
            this.btnMaster_PLUDept.TabIndex = 9;
            this.btnMaster_PLUDept.Tag = "Master-PLU";
            this.btnMaster_PLUDept.Text = "   PLU Item / Dept.";
            this.btnMaster_PLUDept.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnMaster_PLUDept.UseVisualStyleBackColor = false;
            this.btnMaster_PLUDept.Click += new System.EventHandler(this.btnMaster_PLUDept_Click);
            // 
            // frm_Export
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(881, 609);
            this.Controls.Add(this.tabExport);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frm_Export";
            this.Resizable = false;
            this.Load += new System.EventHandler(this.frm_Export_Load);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.tabExport.ResumeLayout(false);
            this.tabTransaction.ResumeLayout(false);
            this.tabSubTransaction.ResumeLayout(false);
            this.tabSales.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSales)).EndInit();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.tabPurchase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPurchase)).EndInit();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.tabAR.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgAR)).EndInit();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.tabMaster.ResumeLayout(false);
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.tabSubMaster.ResumeLayout(false);
            this.tabPLU.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgPLUDept)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.tabSupplier.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox4.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgSupplier)).EndInit();
            this.tabCustomer.ResumeLayout(false);
            this.groupBox6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgCustomer)).EndInit();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.TabControl tabExport;
        private System.Windows.Forms.TabPage tabTransaction;
        private System.Windows.Forms.TabControl tabSubTransaction;
        private System.Windows.Forms.TabPage tabSales;
        private System.Windows.Forms.TabPage tabPurchase;
        private System.Windows.Forms.TabPage tabAR;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnTxn_AR;
        private System.Windows.Forms.Button btnTxn_Purchase;
        private System.Windows.Forms.Button btnTxn_Sales;
        private System.Windows.Forms.TabPage tabMaster;
        private System.Windows.Forms.TabControl tabSubMaster;
        private System.Windows.Forms.TabPage tabPLU;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.CheckBox chkStockControl;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.RadioButton rbtnDifference;
        private System.Windows.Forms.RadioButton rbtnAll;
        private System.Windows.Forms.ComboBox cbItemType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rbtnDept;
        private System.Windows.Forms.RadioButton rbtnPLU;
        private System.Windows.Forms.TabPage tabSupplier;
        private System.Windows.Forms.TabPage tabCustomer;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnMaster_Customer;
        private System.Windows.Forms.Button btnMaster_Supplier;
        private System.Windows.Forms.Button btnMaster_PLUDept;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSearchMaster;
        private System.Windows.Forms.DateTimePicker dtpChangedDate;
        private System.Windows.Forms.Label lblTotalRec;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbStore;
        private System.Windows.Forms.CheckBox chkCostSP;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.DataGridView dgSupplier;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.DateTimePicker dtpSupplierChangedDate;
        private System.Windows.Forms.Button btnSupplier_Search;
        private System.Windows.Forms.RadioButton rbtnSupplierDifference;
        private System.Windows.Forms.RadioButton rbtnSupplier_All;
        private System.Windows.Forms.Button btnSupplier_Update;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Button btnCustomer_Update;
        private System.Windows.Forms.DateTimePicker dtpCustomerChangedDate;
        private System.Windows.Forms.Button btnCustomer_Search;
        private System.Windows.Forms.RadioButton rbtnCustomerDifference;
        private System.Windows.Forms.RadioButton rbtnCustomer_All;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.DataGridView dgCustomer;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.CheckBox chkSales_Store;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.RadioButton rbtnSales_CN;
        private System.Windows.Forms.RadioButton rbtnSales_Invoice;
        private System.Windows.Forms.RadioButton rbtnSales_Cash;
        private System.Windows.Forms.ComboBox cbSales_Store;
        private System.Windows.Forms.CheckBox chkSales_DocNo;
        private System.Windows.Forms.CheckBox chkSales_DocDate;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtSales_DocNo_2;
        private System.Windows.Forms.TextBox txtSales_DocNo_1;
        private System.Windows.Forms.DateTimePicker dtpSales_2;
        private System.Windows.Forms.DateTimePicker dtpSales_1;
        private System.Windows.Forms.Button btnSales_Search;
        private System.Windows.Forms.DataGridView dgSales;
        private System.Windows.Forms.DataGridView dgPLUDept;
        private System.Windows.Forms.CheckBox chkSales_SelectAll;
        private System.Windows.Forms.DataGridView dgPurchase;
        private System.Windows.Forms.Panel panel10;
        private System.Windows.Forms.CheckBox chkPurchase_SelectAll;
        private System.Windows.Forms.Button btnPurchase_Search;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtPurchase_RefNo_2;
        private System.Windows.Forms.TextBox txtPurchase_RefNo_1;
        private System.Windows.Forms.DateTimePicker dtpPurchase_2;
        private System.Windows.Forms.DateTimePicker dtpPurchase_1;
        private System.Windows.Forms.ComboBox cbPurchase_Store;
        private System.Windows.Forms.CheckBox chkPurchase_RefNo;
        private System.Windows.Forms.CheckBox chkPurchase_DocDate;
        private System.Windows.Forms.CheckBox chkPurchase_Store;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.RadioButton rbtnPurchase_Transfer;
        private System.Windows.Forms.RadioButton rbtnPurchase_Return;
        private System.Windows.Forms.RadioButton rbtnPurchase_Invoice;
        private System.Windows.Forms.CheckBox chkDefaultAcctDB;
        private System.Windows.Forms.DataGridView dgAR;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.CheckBox chkAR_SelectAll;
        private System.Windows.Forms.Button btnAR_Search;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DateTimePicker dtpAR_2;
        private System.Windows.Forms.DateTimePicker dtpAR_1;
        private System.Windows.Forms.ComboBox cbAR_Customer;
        private System.Windows.Forms.CheckBox chkAR_DocDate;
        private System.Windows.Forms.CheckBox chkAR_Customer;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.RadioButton rbtnAR_Payment;
        private System.Windows.Forms.RadioButton rbtnAR_CN;
        private System.Windows.Forms.RadioButton rbtnAR_DN;
        private System.Windows.Forms.RadioButton rbtnAR_Invoice;
    }
}
