/*
 * Rebuilds SQL Server views by dropping each one and running a fresh CREATE VIEW, all inside one
 * database transaction. Update saves the list of changed tables, opens the transaction, creates
 * the shared command and hands control to MainUpdate. MainUpdate walks the view groups in a fixed
 * order and then notifies registered listeners. Each view method checks IsTableAffected against
 * every table its SELECT reads, so views over unchanged tables are left alone. All statements run
 * through ExecuteDDL on the single myCmd, and later views join earlier ones, so both Update-first
 * and the call order matter.
 */
using System;
using CYDETOR.Data;
using CYDETOR.TelroNex.SearchFilter;
using CYDETOR.TelroNex.XtraUtils;

using DevExpress.XtraGrid;
using DevExpress.XtraEditors;
using System.Data.SqlClient;
using System.Data;

using CYDETOR.Application;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.Tools
{
    public partial class UpdateDatabaseViewSQL : UpdateDatabaseView
    {
        /// <summary>
        /// Command bound to the transaction opened in Update. It is reused for every drop and
        /// create, with only CommandText replaced each time, and stays null until Update has run.
        /// </summary>
        private SqlCommand myCmd;
        
		/// <summary>
		/// A SqlException from any drop or create stops the remaining views and skips Commit. That
		/// exception is passed to DataError.HandleSqlException instead of propagating. Exceptions
		/// of any other type leave the method once EndTransaction has run in the finally block.
		/// </summary>
		public override void Update(string[] affectedTables)
        {
            // Saved before any view method runs, since each of those methods decides from the
            // affected tables whether to rebuild its view.
            myAffectedTables = affectedTables;
            
            // The command, Commit and EndTransaction all go through newDBSetting, so every
            // statement shares this one transaction.
            this.newDBSetting = myDBSetting.StartTransaction();
            try
            {
                // Created once per Update call. ExecuteDDL writes to this command, so it must
                // exist before MainUpdate issues any statement.
                myCmd = newDBSetting.CreateCommand();

                // Any SqlException raised in here jumps straight to the catch below, leaving the
                // rest of the views unbuilt.
                MainUpdate();

                // Reached only when every view statement and the listener loop finished without an
                // uncaught exception.
                this.newDBSetting.Commit();
            }
            catch (SqlException e)
            {
                // The exception is handled here rather than rethrown, so the caller of Update is
                // not told through an exception that the rebuild stopped.
                CYDETOR.Data.DataError.HandleSqlException(e);
            }
            finally
            {
                // Runs on success, after a handled SqlException and when any other exception
                // passes through, so the transaction opened above is always ended.
                this.newDBSetting.EndTransaction();
            }
        }

        /// <summary>
        /// Base views are built first because later views join them; for example,
        /// vStockAdjustmentDetail selects from vItem, vItemBatch, vLocation, vProject, vDept and
        /// vItemUOM.
        /// </summary>
        void MainUpdate()
        {
            UpdateBaseViews();
            UpdateStockDocumentViews();
            UpdateGLViews();
            UpdateSalesDocumentViews();
            UpdatePurchaseDocumentViews();
            UpdateARViews();
            UpdateAPViews();

            //call listeners
            if (myListenerList != null)
            {
                // Listeners run after every view group and while the transaction is still open.
                // Anything a listener executes through the passed object is committed or abandoned
                // together with the views.
                foreach (UpdateDatabaseViewDelegate ls in myListenerList)
                {
                    // Null entries in the listener list are skipped rather than invoked.
                    if (ls != null)
                    {
                        // Invoke the method on the delegate.
                        try
                        {
                            // Every exception from a listener, including a SqlException, is
                            // swallowed here. A failing listener therefore does not stop the other
                            // listeners or prevent Commit.
                            ls(this);
                        }
                        catch { }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the statement on the shared command inside the transaction from Update. Errors are
        /// not caught here and rise to Update's handler. Calling this before Update has created
        /// myCmd dereferences null.
        /// </summary>
        public override void ExecuteDDL(string sql)
        {
            // Overwrites whatever statement the shared command held before.
            myCmd.CommandText = sql;
            myCmd.ExecuteNonQuery();
        }

        /// <summary>
        /// Drops dbo.viewName only if an object of that name exists and is a view. A first-time
        /// create therefore does not fail, and a table with the same name is left untouched.
        /// </summary>
        public override void DropView(string viewName)
        {
            // Doubling ']' keeps the name inside the [ ] delimiters. A null name becomes an empty
            // string instead of throwing.
            string bracketName = viewName == null ? "" : viewName.Replace("]", "]]");
            // This copy is also placed inside the N'...' literal, so single quotes are doubled as
            // well. For example, a]b'c becomes a]]b'c here and a]]b''c in this copy.
            string literalName = bracketName.Replace("'", "''");
            // {0} sits inside the object_id string literal and needs the quote-doubled form, while
            // {1} is a bracketed identifier and needs only the bracket-doubled form. For a]b'c
            // this yields object_id(N'[dbo].[a]]b''c]') and drop view [dbo].[a]]b'c].
            string sql = string.Format("if exists (select * from dbo.sysobjects where id = object_id(N'[dbo].[{0}]') and OBJECTPROPERTY(id, N'IsView') = 1) drop view [dbo].[{1}]", literalName, bracketName);
            ExecuteDDL(sql);
        }

        #region base views

        /// <summary>
        /// Order within this group matters. vItemGroup and vItemType come before vItem, which joins
        /// them. vDebtorArea, vDebtorType and vDebtorSalesAgent come before vDebtor, and the
        /// creditor views likewise come before vCreditor.
        /// </summary>
        void UpdateBaseViews()
        {
            UpdateCompanyProfileView();
            UpdateUsersView();
            UpdateAccNoView();
            UpdateItemGroupView();
            UpdateStockGroupView();
            UpdateItemTypeView();
            UpdateStockItemTypeView();
            UpdateItemView();
            UpdateItemBatchView();
            UpdateItemUOMView();
            UpdateTaxTypeView();
            UpdateWithholdingTaxView();
            UpdateLocationView();
            UpdateProjectView();
            UpdateDeptView();
            UpdateCurrencyView();
            UpdateDNTypeView();
            UpdateCNTypeView();
            UpdateMemberView();
            UpdateBranchView();
            UpdateDebtorSalesAgentView();
            UpdateSalesAgentView();
            UpdateCreditorPurchaseAgentView();
            UpdatePurchaseAgentView();
            UpdateAreaView();
            UpdateDebtorTypeView();
            UpdateCreditorTypeView();
            UpdateDebtorView();
            UpdateCreditorView();
            UpdatePaymentMethodView();
        }

        /// <summary>
        /// Exposes the Profile table with two computed display names.
        /// </summary>
        void UpdateCompanyProfileView()
        {
            if (!IsTableAffected("Profile"))
                return;
            DropView("vCompanyProfile");
            // For CompanyName Alpha, RegisterNo 123 gives Alpha (123), while a null or empty
            // RegisterNo gives just Alpha. The Remark column works the same way but uses square
            // brackets.
            string sql = "CREATE VIEW dbo.vCompanyProfile AS\n"
                        + "SELECT CompanyName, RegisterNo, TaxRegisterNo,\n"
                        + "CASE\n"
                        + "WHEN (RegisterNo IS NULL) or (RegisterNo = '') THEN CompanyName\n"
                        + "ELSE CompanyName + ' (' + RegisterNo + ')'\n"
                        + "END AS CompanyNameWithRegisterNo,\n"
                        + "CASE\n"
                        + "WHEN (Remark IS NULL) or (Remark = '') THEN CompanyName\n"
                        + "ELSE CompanyName + ' [' + Remark + ']'\n"
                        + "END AS CompanyNameWithRemark,\n"
                        + "Remark, Address1, Address2, Address3, Address4, PostCode,\n"
                        + "DeliverAddr1, DeliverAddr2, DeliverAddr3, DeliverAddr4, DeliverPostCode, DeliverPhone1, DeliverFax1, DeliverContact,\n"
                        + "Attention, Contact, Phone1, Phone2, Fax1, Fax2, NatureOfBusiness, EmailAddress, Logo, ReportHeader\n"
                        + "FROM [Profile]"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Limits the Users view to identity, department, signature, email and active-flag columns.
        /// </summary>
        void UpdateUsersView()
        {
            if (!IsTableAffected("Users"))
                return;
            DropView("vUsers");
            string sql = "CREATE VIEW dbo.vUsers AS\n"
                        + "SELECT UserID, UserName, Department, Signature, EmailAddress, IsActive FROM Users"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Renames GLMAST description and currency columns to Acc-prefixed names.
        /// </summary>
        void UpdateAccNoView()
        {
            if (!IsTableAffected("GLMAST"))
                return;
            DropView("vAccNo");
            string sql = "CREATE VIEW dbo.vAccNo AS\n"
                        + "SELECT AccNo, Description AS AccDescription, Desc2 AS AccDesc2, AccType, SpecialAccType, CurrencyCode AS AccCurrencyCode\n"
                        + "FROM GLMAST"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Single-table view, so the UDF columns are requested with an empty alias.
        /// </summary>
        void UpdateItemGroupView()
        {
            if (!IsTableAffected("ItemGroup"))
                return;
            DropView("vItemGroup");
            // The returned text is spliced between the last fixed column and FROM. It must
            // therefore be empty or start with a comma, and end with whitespace before FROM.
            string udfFieldSql = GetUDFSQLColumns("", "ItemGroup");
            string sql = "CREATE VIEW vItemGroup AS\n"
                        + "SELECT ItemGroup, Description AS ItemGroupDescription, Desc2 AS ItemGroupDesc2\n"
                        + udfFieldSql
                        + "From ItemGroup"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Reads the same ItemGroup table as vItemGroup and adds the account-code columns. Both
        /// views are rebuilt on the same ItemGroup check.
        /// </summary>
        void UpdateStockGroupView()
        {
            if (!IsTableAffected("ItemGroup"))
                return;
            DropView("vStockGroup");
            string udfFieldSql = GetUDFSQLColumns("", "ItemGroup");
            string sql = "CREATE VIEW vStockGroup AS\n"
                        + "SELECT ItemGroup, Description AS ItemGroupDescription, Desc2 AS ItemGroupDesc2,\n"
                        + "Note, SalesCode, CashSalesCode, SalesReturnCode, SalesDiscountCode, PurchaseDiscountCode,\n"
                        + "PurchaseCode, PurchaseReturnCode\n"
                        + udfFieldSql
                        + "From ItemGroup";
                        ;
            ExecuteDDL(sql);
        }

        void UpdateItemTypeView()
        {
            if (!IsTableAffected("ItemType"))
                return;
            DropView("vItemType");
            string udfFieldSql = GetUDFSQLColumns("", "ItemType");
            string sql = "CREATE VIEW vItemType AS\n"
                        + "SELECT ItemType, Description AS ItemTypeDescription, Desc2 AS ItemTypeDesc2\n"
                        + udfFieldSql
                        + "From ItemType"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Same source as vItemType, with the Note column added.
        /// </summary>
        void UpdateStockItemTypeView()
        {
            if (!IsTableAffected("ItemType"))
                return;
            DropView("vStockItemType");
            string udfFieldSql = GetUDFSQLColumns("", "ItemType");
            string sql = "CREATE VIEW vStockItemType AS\n"
                        + "SELECT ItemType, Description AS ItemTypeDescription, Desc2 AS ItemTypeDesc2, Note\n"
                        + udfFieldSql
                        + "From ItemType"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// vItem also reads vItemGroup and vItemType, so a change to either of those tables
        /// rebuilds it too.
        /// </summary>
        void UpdateItemView()
        {
            if (!IsTableAffected(new string[] { "Item", "ItemGroup", "ItemType" }))
                return;
            DropView("vItem");
            // Alias A matches the Item table alias in the FROM clause below, since more than one
            // source is joined.
            string udfFieldSql = GetUDFSQLColumns("A", "Item");
            // The left outer joins keep items that have no matching group or type. Their
            // description columns then come back null.
            string sql = "CREATE VIEW dbo.vItem AS\n"
                        + "SELECT A.ItemCode, A.ItemGroup, B.ItemGroupDescription, A.ItemType, C.ItemTypeDescription, A.LeadTime, A.ImageFileName, A.Description AS ItemDescription, A.Desc2 AS ItemDesc2, A.FurtherDescription AS ItemFurtherDescription, A.Note AS ItemNote, A.BaseUOM AS ItemBaseUOM\n"
                        + udfFieldSql
                        + "FROM Item A\n"
                        + "Left Outer Join vItemGroup B On (A.ItemGroup = B.ItemGroup)\n"
                        + "Left Outer Join vItemType C On (A.ItemType = C.ItemType)"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// ItemCode is exposed as BatchItemCode so detail views can select C.* next to vItem's
        /// ItemCode without a duplicate column name.
        /// </summary>
        void UpdateItemBatchView()
        {
            if (!IsTableAffected("ItemBatch"))
                return;
            DropView("vItemBatch");
            string sql = "CREATE VIEW dbo.vItemBatch AS\n"
                        + "SELECT ItemCode AS BatchItemCode, BatchNo, Description AS BatchDescription, ManufacturedDate AS BatchManufacturedDate, ExpiryDate AS BatchExpiryDate\n"
                        + "FROM ItemBatch"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// ItemCode is exposed as UOMItemCode, and prices and costs get UOM prefixes, so G.* in the
        /// detail views does not clash with vItem columns.
        /// </summary>
        void UpdateItemUOMView()
        {
            if (!IsTableAffected("ItemUOM"))
                return;
            DropView("vItemUOM");
            string udfFieldSql = GetUDFSQLColumns("", "ItemUOM");
            string sql = "CREATE VIEW dbo.vItemUOM AS\n"
                        + "SELECT ItemCode AS UOMItemCode, UOM, Rate AS UOMRate, BarCode, Shelf, Price AS UOMPrice, Price2 AS UOMPrice2, Cost AS UOMCost, RealCost AS UOMRealCost, BalQty AS UOMBalQty, Weight, WeightUOM, Volume, VolumeUOM\n"
                        + udfFieldSql
                        + "FROM ItemUOM"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Exposes the TaxType columns, with Description renamed to TaxTypeDescription.
        /// </summary>
        void UpdateTaxTypeView()
        {
            if (!IsTableAffected("TaxType"))
                return;
            DropView("vTaxType");
            string sql = "CREATE VIEW dbo.vTaxType AS\n"
                        + "SELECT TaxType, Description AS TaxTypeDescription, TaxRate, TaxAccNo, TaxTypeCategory, IRASTaxCode\n"
                        + "FROM TaxType"
                        ;
            ExecuteDDL(sql);
        }

        void UpdateWithholdingTaxView()
        {
            if (!IsTableAffected("WithholdingTax"))
                return;
            DropView("vWithholdingTax");
            string sql = "CREATE VIEW dbo.vWithholdingTax AS\n"
                        + "SELECT WithholdingTaxCode, Description AS WithholdingTaxDescription, WithholdingTaxRate, WithholdingTaxAccNo\n"
                        + "FROM WithholdingTax"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Every address and contact column gets a Location prefix so D.* can sit beside other
        /// joined columns in detail views.
        /// </summary>
        void UpdateLocationView()
        {
            if (!IsTableAffected("Location"))
                return;
            DropView("vLocation");
            string sql = "CREATE VIEW dbo.vLocation AS\n"
                        + "SELECT Location, Description AS LocationDescription, Desc2 AS LocationDesc2, \n"
                        + "Address1 AS LocationAddr1, Address2 AS LocationAddr2, Address3 AS LocationAddr3, Address4 AS LocationAddr4, PostCode AS LocationPostCode,\n"
                        + "Phone1 AS LocationPhone1, Phone2 AS LocationPhone2, Fax1 AS LocationFax1, Fax2 AS LocationFax2,\n"
                        + "Contact AS LocationContact, Note AS LocationNote\n"
                        + "FROM Location"
                        ;
            ExecuteDDL(sql);
        }

        void UpdateProjectView()
        {
            if (!IsTableAffected("Project"))
                return;
            DropView("vProject");
            string sql = "CREATE VIEW dbo.vProject AS\n"
                        + "SELECT ProjNo, Description AS ProjectDescription, Desc2 AS ProjectDesc2\n"
                        + "FROM Project"
                        ;
            ExecuteDDL(sql);
        }

        void UpdateDeptView()
        {
            if (!IsTableAffected("Dept"))
                return;
            DropView("vDept");
            string sql = "CREATE VIEW dbo.vDept AS\n"
                        + "SELECT DeptNo, Description AS DeptDescription, Desc2 AS DeptDesc2\n"
                        + "FROM Dept"
                        ;
            ExecuteDDL(sql);
        }

        void UpdateCurrencyView()
        {
            if (!IsTableAffected("Currency"))
                return;
            DropView("vCurrency");
            string sql = "CREATE VIEW dbo.vCurrency AS\n"
            + "SELECT CurrencyCode, CurrencyWord, CurrencyWord2, CurrencySymbol, FCGainAccount, FCLossAccount, GainLossJournalType\n"
            + "FROM Currency"
            ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Debit note types are exposed under vDNType.
        /// </summary>
        void UpdateDNTypeView()
        {
            if (!IsTableAffected("DNType"))
                return;
            DropView("vDNType");
            // A view under this second name is also removed, and it is not recreated here; only
            // vDNType is created below.
            DropView("vDebitNoteType");
            string sql = "CREATE VIEW vDNType AS\n"
                        + "SELECT DNType, Description as DNTypeDescription\n"
                        + "FROM DNType";
                        ;
            ExecuteDDL(sql);
        }

        void UpdateCNTypeView()
        {
            if (!IsTableAffected("CNType"))
                return;
            DropView("vCNType");
            string sql = "CREATE VIEW vCNType AS\n"
                        + "SELECT CNType, Description as CNTypeDescription\n"
                        + "FROM CNType";
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Contact columns are prefixed with Member, and UDF columns are appended after Note.
        /// </summary>
        void UpdateMemberView()
        {
            if (!IsTableAffected("Member"))
                return;
            DropView("vMember");
            string udfFieldSql = GetUDFSQLColumns("", "Member");
            string sql = "CREATE View vMember AS\n"
                        + "SELECT MemberNo, Name as MemberName, Address1 as MemberAddress1, "
                        +        "      Address2 as MemberAddress2, Address3 as MemberAddress3, "
                        +        "      Address4 as MemberAddress4, Department as MemberDepartment, "
                        +        "      Title as MemberTitle, MobilePhone as MemberMobilePhone, "
                        +        "      DirectPhone as MemberDirectPhone, DirectFax as MemberDirectFax, "
                        +        "      EmailAddress as MemberEmailAddress, IMAddress as MemberIMAddress, "
                        +        "      Note as MemberNote\n"
                        +        udfFieldSql
                        + "FROM Member";
            ExecuteDDL(sql);
        }

        /// <summary>
        /// AccNo is exposed as BranchAccNo and the remaining columns get a Branch prefix. Inactive
        /// branches stay in the view, with their flag available as BranchIsActive.
        /// </summary>
        void UpdateBranchView()
        {
            if (!IsTableAffected("Branch"))
                return;
            DropView("vBranch");
            string udfFieldSql = GetUDFSQLColumns("", "Branch");
            string sql = "CREATE View vBranch AS\n"
                        + "SELECT AccNo as BranchAccNo, BranchCode, BranchName, Address1 as BranchAddress1, "
                        +    "      Address2 as BranchAddress2, Address3 as BranchAddress3, "
                        +    "      Address4 as BranchAddress4, PostCode as BranchPostCode, "
                        +    "      Contact as BranchContact, Phone1 as BranchPhone1, Phone2 as BranchPhone2, "
                        +    "      Fax1 as BranchFax1, Fax2 as BranchFax2, SalesAgent as BranchSalesAgent, "
                        +    "      PurchaseAgent as BranchPurchaseAgent, AreaCode as BranchAreaCode, "
                        +    "      EmailAddress as BranchEmailAddress, IsActive as BranchIsActive\n"
                        +    udfFieldSql
                        + "FROM Branch";
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Debtor-prefixed copy of the sales agent columns, without UDF columns. vDebtor selects
        /// D.* from it, and the prefix keeps those names distinct from Debtor's own columns.
        /// </summary>
        void UpdateDebtorSalesAgentView()
        {
            if (!IsTableAffected("SalesAgent"))
                return;
            DropView("vDebtorSalesAgent");
            string sql = "CREATE View vDebtorSalesAgent AS\n"
                        + "SELECT SalesAgent AS DebtorSalesAgent, Description as DebtorSalesAgentDescription, "
                        + "Desc2 as DebtorSalesAgentDesc2, Signature as DebtorSalesAgentSignature\n"
                        + "FROM SalesAgent";
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Unprefixed sales agent view, rebuilt on the same SalesAgent check as vDebtorSalesAgent,
        /// and also carrying the SalesAgent UDF columns.
        /// </summary>
        void UpdateSalesAgentView()
        {
            if (!IsTableAffected("SalesAgent"))
                return;
            DropView("vSalesAgent");
            string udfFieldSql = GetUDFSQLColumns("", "SalesAgent");
            string sql = "CREATE View vSalesAgent AS\n"
                        + "SELECT SalesAgent, Description as SalesAgentDescription, "
                        + "Desc2 as SalesAgentDesc2, Signature as SalesAgentSignature\n"
                        + udfFieldSql
                        + "FROM SalesAgent";
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Creditor-prefixed copy of the purchase agent columns, joined as D.* by vCreditor.
        /// </summary>
        void UpdateCreditorPurchaseAgentView()
        {
            if (!IsTableAffected("PurchaseAgent"))
                return;
            DropView("vCreditorPurchaseAgent");
            string sql = "CREATE View vCreditorPurchaseAgent AS\n"
                        + "SELECT PurchaseAgent AS CreditorPurchaseAgent, Description as CreditorPurchaseAgentDescription, "
                        + "Desc2 as CreditorPurchaseAgentDesc2, Signature as CreditorPurchaseAgentSignature\n"
                        + "FROM PurchaseAgent";
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Unprefixed purchase agent view over the same table, without UDF columns.
        /// </summary>
        void UpdatePurchaseAgentView()
        {
            if (!IsTableAffected("PurchaseAgent"))
                return;
            DropView("vPurchaseAgent");
            string sql = "CREATE View vPurchaseAgent AS\n"
                        + "SELECT PurchaseAgent, Description as PurchaseAgentDescription, "
                        + "Desc2 as PurchaseAgentDesc2, Signature as PurchaseAgentSignature\n"
                        + "FROM PurchaseAgent";
            ExecuteDDL(sql);
        }

        /// <summary>
        /// One Area table feeds two prefixed views, so vDebtor and vCreditor can each take B.*
        /// without name clashes.
        /// </summary>
        void UpdateAreaView()
        {
            if (!IsTableAffected("Area"))
                return;

            // A view named vArea is removed and not recreated; only the debtor and creditor
            // variants are built.
            DropView("vArea");

            DropView("vDebtorArea");
            string sql = "CREATE VIEW vDebtorArea AS\n"
                        + "SELECT AreaCode AS DebtorAreaCode, Description AS DebtorAreaDescription, Desc2 AS DebtorAreaDesc2\n"
                        + "FROM Area"
                        ;
            ExecuteDDL(sql);

            DropView("vCreditorArea");
            // Reuses the sql variable for the second statement, which runs only after the first
            // has been executed.
            sql = "CREATE VIEW vCreditorArea AS\n"
                + "SELECT AreaCode AS CreditorAreaCode, Description AS CreditorAreaDescription, Desc2 AS CreditorAreaDesc2\n"
                + "FROM Area"
                ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// DebtorType keeps its own name here; vDebtor does not select A.DebtorType, so C.* adds it
        /// without a clash.
        /// </summary>
        void UpdateDebtorTypeView()
        {
            if (!IsTableAffected("DebtorType"))
                return;
            DropView("vDebtorType");
            string sql = "CREATE VIEW vDebtorType AS\n"
                        + "SELECT DebtorType, Description AS DebtorTypeDescription, Desc2 AS DebtorTypeDesc2\n"
                        + "FROM DebtorType"
                        ;
            ExecuteDDL(sql);
        }

        void UpdateCreditorTypeView()
        {
            if (!IsTableAffected("CreditorType"))
                return;
            DropView("vCreditorType");
            string sql = "CREATE VIEW vCreditorType AS\n"
                        + "SELECT CreditorType, Description AS CreditorTypeDescription, Desc2 AS CreditorTypeDesc2\n"
                        + "FROM CreditorType"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// vDebtor also reads Area, DebtorType and SalesAgent through the prefixed views, so
        /// changes to any of those tables rebuild it.
        /// </summary>
        void UpdateDebtorView()
        {
            if (!IsTableAffected(new string[] { "Debtor", "Area", "DebtorType", "SalesAgent" }))
                return;
            DropView("vDebtor");
            // vDebtorARAP is dropped alongside vDebtor but is not recreated in this method.
            DropView("vDebtorARAP");

            string udfFieldSql = GetUDFSQLColumns("A", "Debtor");
            // B.*, C.* and D.* pull in every column of the joined views, so adding a column to
            // vDebtorArea, vDebtorType or vDebtorSalesAgent also adds it here. GLMAST is joined
            // only to supply ParentAccNo. Left joins keep debtors that lack any of these matches.
            string sql = 
"CREATE VIEW vDebtor AS\n"
+"SELECT A.AccNo as DebtorCode, A.CompanyName as DebtorCompanyName, A.Desc2 as DebtorDesc2, "
+"      A.Address1 AS DebtorAddress1, A.Address2 AS DebtorAddress2, A.Address3 AS DebtorAddress3, A.Address4 AS DebtorAddress4, "
+"      A.DeliverAddr1 AS DebtorDeliverAddress1, A.DeliverAddr2 AS DebtorDeliverAddress2, A.DeliverAddr3 AS DebtorDeliverAddress3, A.DeliverAddr4 AS DebtorDeliverAddress4, "
+"      A.Attention AS DebtorAttention, A.Phone1 AS DebtorPhone1, A.Phone2 AS DebtorPhone2, A.Fax1 AS DebtorFax1, A.Fax2 AS DebtorFax2, "
+"      A.RoundingMethod AS DebtorRoundingMethod, A.TaxType AS DebtorTaxType, A.InclusiveTax AS DebtorInclusiveTax, A.IsTaxRegistered AS IsDebtorTaxRegistered, A.TaxRegisterNo AS DebtorTaxRegisterNo, A.SelfBilledApprovalNo AS DebtorSelfBilledApprovalNo, A.ExemptNo AS DebtorExemptNo, A.ExpiryDate AS DebtorExemptExpiryDate, A.Note AS DebtorNote, "
+"      A.PriceCategory AS DebtorPriceCategory, A.StatementType AS DebtorStatementType, A.AgingOn AS DebtorAgingOn, "
+"      A.RegisterNo AS DebtorRegisterNo, A.NatureOfBusiness AS DebtorNatureOfBusiness, "
+"      A.WebURL AS DebtorWebURL, A.EmailAddress AS DebtorEmailAddress, "
+"      A.DisplayTerm as DebtorDisplayTerm, A.ContactInfo as DebtorContactInfo, "
+"      A.CreditLimit AS DebtorCreditLimit, A.OverdueLimit AS DebtorOverdueLimit, "
+"      A.CurrencyCode as DebtorCurrencyCode, "
+"      A.PostCode AS DebtorPostCode, A.DeliverPostCode AS DebtorDeliverPostCode, "
+"      A.LastModified AS DebtorLastModified, A.LastModifiedUserID AS DebtorLastModifiedUserID, "
+"      A.CreatedTimestamp AS DebtorCreatedTimestamp, A.CreatedUserID AS DebtorCreatedUserID, A.GSTStatusVerifiedDate AS DebtorGSTStatusVerifiedDate, "
+"      B.*, C.*, D.*, E.ParentAccNo AS DebtorParentAccNo\n"
+udfFieldSql
+"FROM Debtor A\n"
+"LEFT OUTER JOIN vDebtorArea B ON (A.AreaCode=B.DebtorAreaCode)\n"
+"LEFT OUTER JOIN vDebtorType C ON (A.DebtorType=C.DebtorType)\n"
+"LEFT OUTER JOIN vDebtorSalesAgent D ON (A.SalesAgent=D.DebtorSalesAgent)\n"
+"LEFT OUTER JOIN GLMAST E ON (A.AccNo=E.AccNo)\n";
            
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Mirrors vDebtor for creditors, using the Creditor-prefixed area, type and purchase agent
        /// views.
        /// </summary>
        void UpdateCreditorView()
        {
            if (!IsTableAffected(new string[] { "Creditor", "Area", "CreditorType", "PurchaseAgent" }))
                return;
            DropView("vCreditor");
            // vCreditorARAP is dropped with vCreditor and not recreated in this method.
            DropView("vCreditorARAP");
            string udfFieldSql = GetUDFSQLColumns("A", "Creditor");
            // Same layout as vDebtor, except the column list has no tax-registered flag.
            string sql = 
  "CREATE VIEW vCreditor AS\n"
+"SELECT A.AccNo as CreditorCode, A.CompanyName as CreditorCompanyName, A.Desc2 as CreditorDesc2, "
+"      A.Address1 AS CreditorAddress1, A.Address2 AS CreditorAddress2, A.Address3 AS CreditorAddress3, A.Address4 AS CreditorAddress4, "
+"      A.DeliverAddr1 AS CreditorDeliverAddress1, A.DeliverAddr2 AS CreditorDeliverAddress2, A.DeliverAddr3 AS CreditorDeliverAddress3, A.DeliverAddr4 AS CreditorDeliverAddress4, "
+"      A.Attention AS CreditorAttention, A.Phone1 AS CreditorPhone1, A.Phone2 AS CreditorPhone2, A.Fax1 AS CreditorFax1, A.Fax2 AS CreditorFax2, "
+"      A.RoundingMethod AS CreditorRoundingMethod, A.TaxType AS CreditorTaxType, A.InclusiveTax AS CreditorInclusiveTax, A.TaxRegisterNo AS CreditorTaxRegisterNo, A.SelfBilledApprovalNo AS CreditorSelfBilledApprovalNo, A.ExemptNo AS CreditorExemptNo, A.ExpiryDate AS CreditorExemptExpiryDate, A.Note AS CreditorNote, "
+"      A.PriceCategory AS CreditorPriceCategory, A.StatementType AS CreditorStatementType, A.AgingOn AS CreditorAgingOn, "
+"      A.RegisterNo AS CreditorRegisterNo, A.NatureOfBusiness AS CreditorNatureOfBusiness, "
+"      A.WebURL AS CreditorWebURL, A.EmailAddress AS CreditorEmailAddress, "
+"      A.DisplayTerm as CreditorDisplayTerm, A.ContactInfo as CreditorContactInfo, "
+"      A.CreditLimit AS CreditorCreditLimit, A.OverdueLimit AS CreditorOverdueLimit, "
+"      A.CurrencyCode as CreditorCurrencyCode, "
+"      A.PostCode AS CreditorPostCode, A.DeliverPostCode AS CreditorDeliverPostCode, "
+"      A.LastModified AS CreditorLastModified, A.LastModifiedUserID AS CreditorLastModifiedUserID, "
+"      A.CreatedTimestamp AS CreditorCreatedTimestamp, A.CreatedUserID AS CreditorCreatedUserID, A.GSTStatusVerifiedDate AS CreditorGSTStatusVerifiedDate, "
+"      B.*, C.*, D.*, E.ParentAccNo AS CreditorParentAccNo\n"
+ udfFieldSql
+"FROM Creditor A\n"
+"LEFT OUTER JOIN vCreditorArea B ON (A.AreaCode=B.CreditorAreaCode)\n"
+"LEFT OUTER JOIN vCreditorType C ON (A.CreditorType=C.CreditorType)\n"
+"LEFT OUTER JOIN vCreditorPurchaseAgent D ON (A.PurchaseAgent=D.CreditorPurchaseAgent)\n"
+"LEFT OUTER JOIN GLMAST E ON (A.AccNo=E.AccNo)\n";
            
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Inactive payment methods are included, with IsActive exposed for filtering.
        /// </summary>
        void UpdatePaymentMethodView()
        {
            if (!IsTableAffected("PaymentMethod"))
                return;
            DropView("vPaymentMethod");
            string sql = "CREATE VIEW vPaymentMethod AS\n"
                        + "SELECT PaymentMethod, BankAccount, BankChargeAccount, BankChargePercent, MergeBankChargeTrans, SpecialAccType, JournalType, AcceptChequeNo, " +
                        "      ODLimit, PaymentFormatName, ReceiptFormatName, IsActive\n"
                        + "FROM PaymentMethod";
            ExecuteDDL(sql);
        }

        #endregion

        #region stock document views

        /// <summary>
        /// Each document type builds its header view before its detail view. All of them rely on
        /// the base views built earlier in MainUpdate.
        /// </summary>
        void UpdateStockDocumentViews()
        {
            UpdateStockAdjustmentView();
            UpdateStockAdjustmentDetailView();
            UpdateStockIssueView();
            UpdateStockIssueDetailView();
            UpdateStockReceiveView();
            UpdateStockReceiveDetailView();
            UpdateStockWriteOffView();
            UpdateStockWriteOffDetailView();
            UpdateStockAssemblyView();
            UpdateStockAssemblyDetailView();
            UpdateStockAssemblyOrderView();
            UpdateStockAssemblyOrderDetailView();
            UpdateStockTransferView();
            UpdateStockTransferDetailView();
            UpdateStockUOMConversionView();
            UpdateStockUOMConversionDetailView();
            UpdateStockUpdateCostView();
            UpdateStockUpdateCostDetailView();
        }

        /// <summary>
        /// Header views join Users twice under different aliases: B resolves the last modifier's
        /// name and C the creator's name. Either name is null when the ID has no match.
        /// </summary>
        void UpdateStockAdjustmentView()
        {
            if (!IsTableAffected("ADJ"))
                return;
            
            DropView("vStockAdjustment");
            string udfFieldSql = GetUDFSQLColumns("A", "ADJ");
            string sql = "CREATE VIEW vStockAdjustment AS\n"
                        +"SELECT A.DocKey, A.DocNo, A.DocDate, A.Description, A.Total, A.Note, \n"
                        +"       A.Remark1, A.Remark2, A.Remark3, A.Remark4, A.PrintCount, A.Cancelled,\n"
                        +"       A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName,\n"
                        +"       A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName,\n"
                        +"       A.ExternalLink, A.RefDocNo, A.CanSync\n"
                        +udfFieldSql
                        +"FROM ADJ A \n"
                        +"LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) \n"
                        +"LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Detail views select whole rows from vItem, vItemBatch, vLocation, vProject, vDept and
        /// vItemUOM. They are therefore rebuilt when any of those underlying tables changes, not
        /// only when the detail table does.
        /// </summary>
        bool IsStockDetailTableAffected(string tableName)
        {
            return IsTableAffected(new string[] { tableName, "Item", "ItemBatch", "Location", "Project", "Dept", "ItemUOM" });
        }

        void UpdateStockAdjustmentDetailView()
        {
            if (!IsStockDetailTableAffected("ADJDTL"))
                return;
                
            DropView("vStockAdjustmentDetail");
            string udfFieldSql = GetUDFSQLColumns("A", "ADJDTL");
            // The column order follows the SELECT list: detail keys, then item, batch and location
            // columns, then descriptions, project, department and UOM columns, then quantities,
            // balances and UDF columns. Because of the * selections, any column added to a base
            // view shifts the columns that follow it.
            string sql = "CREATE VIEW dbo.vStockAdjustmentDetail AS\n"
                        +"SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering,\n"
                        +"       B.*,\n"
                        +"       C.*,\n"
                        +"       D.*,\n"
                        +"       A.Description, A.FurtherDescription,\n"
                        +"       E.*,\n"
                        +"       F.*,\n"
                        +"       G.*,\n"
                        +"       A.Qty, A.UnitCost, A.SubTotal, A.PrintOut, A.SerialNoList,\n"
                        +"       H.BalQty AS LocationBalQty, I.BalQty AS BatchBalQty\n"
                        +udfFieldSql
                        +"FROM ADJDTL A\n"
                        +"LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)\n"
                        +"LEFT OUTER JOIN vItemBatch C ON (A.ItemCode=C.BatchItemCode AND A.BatchNo=C.BatchNo)\n"
                        +"LEFT OUTER JOIN vLocation D ON (A.Location=D.Location)\n"
                        +"LEFT OUTER JOIN vProject E ON (A.ProjNo=E.ProjNo)\n"
                        +"LEFT OUTER JOIN vDept F ON (A.DeptNo=F.DeptNo)\n"
                        +"LEFT OUTER JOIN vItemUOM G ON (A.ItemCode=G.UOMItemCode AND A.UOM=G.UOM)\n"
                        +"LEFT OUTER JOIN ItemBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location)\n"
                        +"LEFT OUTER JOIN ItemBatchBalQty I ON (A.ItemCode=I.ItemCode AND A.UOM=I.UOM AND A.Location=I.Location AND A.BatchNo=I.BatchNo)"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Same header layout as vStockAdjustment, read from ISS.
        /// </summary>
        void UpdateStockIssueView()
        {
            if (!IsTableAffected("ISS"))
                return;
            
            DropView("vStockIssue");
            string udfFieldSql = GetUDFSQLColumns("A", "ISS");
            string sql = "CREATE VIEW vStockIssue AS\n"
                        +"SELECT A.DocKey, A.DocNo, A.DocDate, A.Description, A.Total, A.Note, \n"
                        +"       A.Remark1, A.Remark2, A.Remark3, A.Remark4, A.PrintCount, A.Cancelled,\n"
                        +"       A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName,\n"
                        +"       A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName,\n"
                        +"       A.ExternalLink, A.RefDocNo, A.CanSync\n"
                        +udfFieldSql
                        +"FROM ISS A \n"
                        +"LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) \n"
                        +"LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Same detail layout as vStockAdjustmentDetail, read from ISSDTL and gated by the same set
        /// of base tables.
        /// </summary>
        void UpdateStockIssueDetailView()
        {
            if (!IsStockDetailTableAffected("ISSDTL"))
                return;

            DropView("vStockIssueDetail");
            string udfFieldSql = GetUDFSQLColumns("A", "ISSDTL");
            string sql = "CREATE VIEW dbo.vStockIssueDetail AS\n"
                        +"SELECT A.DtlKey, A.DocKey, A.Seq, A.Numbering,\n"
                        +"       B.*,\n"
                        +"       C.*,\n"
                        +"       D.*,\n"
                        +"       A.Description, A.FurtherDescription,\n"
                        +"       E.*,\n"
                        +"       F.*,\n"
                        +"       G.*,\n"
                        +"       A.Qty, A.UnitCost, A.SubTotal, A.PrintOut, A.SerialNoList,\n"
                        +"       H.BalQty AS LocationBalQty, I.BalQty AS BatchBalQty\n"
                        +udfFieldSql
                        +"FROM ISSDTL A\n"
                        +"LEFT OUTER JOIN vItem B ON (A.ItemCode=B.ItemCode)\n"
                        +"LEFT OUTER JOIN vItemBatch C ON (A.ItemCode=C.BatchItemCode AND A.BatchNo=C.BatchNo)\n"
                        +"LEFT OUTER JOIN vLocation D ON (A.Location=D.Location)\n"
                        +"LEFT OUTER JOIN vProject E ON (A.ProjNo=E.ProjNo)\n"
                        +"LEFT OUTER JOIN vDept F ON (A.DeptNo=F.DeptNo)\n"
                        +"LEFT OUTER JOIN vItemUOM G ON (A.ItemCode=G.UOMItemCode AND A.UOM=G.UOM)\n"
                        +"LEFT OUTER JOIN ItemBalQty H ON (A.ItemCode=H.ItemCode AND A.UOM=H.UOM AND A.Location=H.Location)\n"
                        +"LEFT OUTER JOIN ItemBatchBalQty I ON (A.ItemCode=I.ItemCode AND A.UOM=I.UOM AND A.Location=I.Location AND A.BatchNo=I.BatchNo)"
                        ;
            ExecuteDDL(sql);
        }

        /// <summary>
        /// Same header layout as vStockAdjustment, read from RCV, with the same pair of Users
        /// joins.
        /// </summary>
        void UpdateStockReceiveView()
        {
            if (!IsTableAffected("RCV"))
                return;
            
            DropView("vStockReceive");
            string udfFieldSql = GetUDFSQLColumns("A", "RCV");
            string sql = "CREATE VIEW vStockReceive AS\n"
                        +"SELECT A.DocKey, A.DocNo, A.DocDate, A.Description, A.Total, A.Note, \n"
                        +"       A.Remark1, A.Remark2, A.Remark3, A.Remark4, A.PrintCount, A.Cancelled,\n"
                        +"       A.LastModified, A.LastModifiedUserID, B.UserName AS LastModifiedUserName,\n"
                        +"       A.CreatedTimeStamp, A.CreatedUserID, C.UserName AS CreatedUserName,\n"
                        +"       A.ExternalLink, A.RefDocNo, A.CanSync\n"
                        +udfFieldSql
                        +"FROM RCV A \n"
                        +"LEFT OUTER JOIN Users B ON (A.LastModifiedUserID=B.UserID) \n"
                        +"LEFT OUTER JOIN Users C ON (A.CreatedUserID=C.UserID)"
                        ;
            ExecuteDDL(sql);
        }
        #endregion
    }

}
