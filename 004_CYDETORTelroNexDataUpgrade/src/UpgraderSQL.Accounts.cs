/*
 * Moves account-related master data from the old database, read through GetParadoxDocumentTable,
 * into the SQL Server tables on myConn: GL accounts, debtors, creditors and their contacts,
 * branches, payment methods, projects and asset links. Each step follows the same path. It loads
 * the old rows and fills a DataTable from the target table with a SqlDataAdapter. It then adds or
 * changes rows in memory, and a SqlCommandBuilder derives the commands so that one Update writes
 * every change, with progress reported through SetProgressionAction and ShowUpgradeProgress. The
 * steps share the upgrader's currency codes, decimal setting and UDF helper, and the project steps
 * fill myProjectTable. Order matters between steps: payment methods only link to GL accounts whose
 * special types UpgradeGLMast has already written, and UpgradeGLMast rejects any code shared by a
 * debtor and a creditor.
 */
using System;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using System.Data.Odbc;

using CYDETOR;
using CYDETOR.Localization;
using CYDETOR.Application;
using CYDETOR.Data;
using CYDETOR.Misc;
using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.DataUpgrade;
using CYDETOR.TelroNex.Manufacturing;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.GL;
using CYDETOR.TelroNex.ARAP;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Invoicing;
using CYDETOR.TelroNex.Invoicing.Sales.Invoice;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using CYDETOR.TelroNex.UDF;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.DataUpgrade 
{
    public partial class UpgraderSQL : Upgrader
    {
        private void UpgradeGLMast()
        {
            // The left outer join keeps accounts that have no ACCLINK row and gives them a null
            // ParentAcc. An account listed as a child more than once yields several rows, and only
            // the first of them is copied because of the Find check below.
            DataTable dtGLMast = GetParadoxDocumentTable("SELECT A.*, B.ParentAcc FROM GLMAST A LEFT OUTER JOIN ACCLINK B ON (A.AccNo=B.ChildAcc)");
            // Debtor and creditor codes share one list because accounts of both kinds are looked
            // up here by AccNo to pick a currency.
            DataTable dtOldDebtorCodes = GetParadoxDocumentTable("SELECT A.Code, A.CurrencyCode FROM DEBTOR A UNION ALL SELECT A.Code, A.CurrencyCode FROM CREDITOR A ORDER BY A.Code");
            dtOldDebtorCodes.DefaultView.Sort = "Code";

            // The sorted view puts equal codes next to each other, so comparing each code with the
            // previous one is enough to find duplicates. The comparison ignores case, so debtor
            // ABC and creditor abc also stop the upgrade with an AppException naming both codes.
            // This check must come before the primary key is set, since a key cannot be set on
            // duplicate values.
            string sCode = "";
            for (int I = 0; I < dtOldDebtorCodes.DefaultView.Count; I++)
            {
                string sFindCode = dtOldDebtorCodes.DefaultView[I]["Code"].ToString();
                if (String.Compare(sFindCode, sCode, true) == 0)
                {
                    throw new AppException(Localizer.GetString(UpgraderString.DebtorCreditorCodeIsDuplicated, sFindCode, sCode));
                }
                sCode = sFindCode;
            }

            // The key lets Rows.Find look up an account's debtor or creditor currency below.
            dtOldDebtorCodes.PrimaryKey = new DataColumn[] { dtOldDebtorCodes.Columns["Code"] };

            SqlCommand objCommand = new SqlCommand("SELECT * FROM GLMAST", myConn);
            DataTable dtExistAccounts = new DataTable();
            SqlDataAdapter objDBAdapter;

            objDBAdapter = new SqlDataAdapter(objCommand);
            objDBAdapter.Fill(dtExistAccounts);
            // FillSchema after Fill adds the table's primary key, which both Rows.Find below and
            // the UPDATE statement generated by the command builder rely on.
            objDBAdapter.FillSchema(dtExistAccounts, SchemaType.Mapped);

            // Set once the first RE account without a special type has been given SRE, so every
            // later such account gets no special type.
            bool income = false;

            int nCount = 1;
            int nTotalCount = dtGLMast.Rows.Count;
            SetProgressionAction(UpgradeAccountMasterName, ActionUpgrading);
            foreach (DataRow drAccount in dtGLMast.Rows)
            {
                ShowUpgradeProgress(nTotalCount, nCount++, "Account Master:" + drAccount["AccNo"].ToString());
                // Rows with a blank AccNo are skipped, and accounts already in the target table,
                // including ones added earlier in this loop, are left unchanged.
                if (drAccount["AccNo"].ToString() != "")
                {
                    if (dtExistAccounts.Rows.Find(drAccount["AccNo"].ToString()) == null)
                    {
                        DataRow drCopy = dtExistAccounts.NewRow();
                        drCopy["AccNo"] = drAccount["AccNo"].ToString();
                        drCopy["ParentAccNo"] = drAccount["ParentAcc"];
                        drCopy["Description"] = drAccount["Description"];
                        drCopy["Desc2"] = drAccount["Desc2"];
                        // Old type EO is merged into EI; every other type is copied as it is.
                        if (drAccount["AccType"].ToString() == "EO")
                        {
                            drCopy["AccType"] = "EI";
                        }
                        else
                        {
                            drCopy["AccType"] = drAccount["AccType"];
                        }
                        string sSpecialAccType = drAccount["SpecialAccType"].ToString();
                        string sNewSpecialAccType;
                        // Special types are mapped as follows. A value of -- becomes SAD for FA
                        // accounts, SRE for the first RE account and nothing otherwise. DM becomes
                        // SDC and CM becomes SCC. Any other value gets an S prefix, so an old BK
                        // becomes SBK, one of the two types UpgradePaymentMethod looks for.
                        if (sSpecialAccType == "--")
                        {
                            if (drAccount["AccType"].ToString() == "FA")
                            {
                                sNewSpecialAccType = "SAD";
                            }
                            else if (drAccount["AccType"].ToString() == "RE" && !income)
                            {
                                sNewSpecialAccType = "SRE";
                                income = true;
                            }
                            else
                            {
                                sNewSpecialAccType = "";
                            }
                        }
                        else if (sSpecialAccType == "DM")
                        {
                            sNewSpecialAccType = "SDC";
                        }
                        else if (sSpecialAccType == "CM")
                        {
                            sNewSpecialAccType = "SCC";
                        }
                        else
                        {
                            sNewSpecialAccType = "S" + sSpecialAccType;
                        }

                        // When the mapping gives an empty string the column is not set, so the new
                        // row keeps the column's default.
                        if (sNewSpecialAccType != "")
                        {
                            drCopy["SpecialAccType"] = sNewSpecialAccType;
                        }

                        // An account's currency comes from the debtor or creditor with the same
                        // code. Ordinary GL accounts, and those using the old local currency code,
                        // get the new local currency code instead.
                        DataRow drFresh = dtOldDebtorCodes.Rows.Find(drAccount["AccNo"].ToString());
                        if (drFresh == null || drFresh["CurrencyCode"].ToString() == OldLocalCurrency)
                        {
                            drCopy["CurrencyCode"] = myLocalCurrencyCode; 
                        }
                        else
                        {
                            drCopy["CurrencyCode"] = drFresh["CurrencyCode"].ToString();
                        }

                        // Every account added here is given cash flow category O.
                        drCopy["CashFlowCategory"] = "O";
                        drCopy.EndEdit();
                        dtExistAccounts.Rows.Add(drCopy);
                    }
                }
            }

            // A second pass runs over every row, both those loaded from the database and the new
            // ones. It drops the special type of any account that is the parent of another
            // account, except for SDC and SCC. For example, an account 1000 typed SBK with a child
            // whose ParentAccNo is 1000 ends with no special type, and a loaded row changed this
            // way is written back as an UPDATE.
            DataView dvAcc = new DataView(dtExistAccounts);

            foreach (DataRow drAccount in dtExistAccounts.Rows)
            {
                string sSpecialAccType = drAccount["SpecialAccType"].ToString();
                if (sSpecialAccType != "" && sSpecialAccType != "SDC" && sSpecialAccType != "SCC")
                {
                    dvAcc.RowFilter = "ParentAccNo = '" + drAccount["AccNo"].ToString() + "'";
                    if (dvAcc.Count > 0)
                    {
                        drAccount["SpecialAccType"] = DBNull.Value;
                        drAccount.EndEdit();
                    }
                }
            }

            // The command builder derives INSERT and UPDATE statements from the SELECT; Update
            // then inserts the added rows and updates the changed ones in one call.
            SqlCommandBuilder cbDB = new SqlCommandBuilder(objDBAdapter);
            objDBAdapter.Update(dtExistAccounts);
            SetProgressionAction(UpgradeAccountMasterName, ActionCompleted);
        }

        /// <summary>
        /// Copies each old debtor into the DEBTOR table, adding new debtors and overwriting
        /// existing ones under the LastUpdate rule below, and adds a Contact row for each new
        /// debtor that had a contact name.
        /// </summary>
        private void UpgradeDebtor()
        {
            DataTable dtDebtor = GetParadoxDocumentTable("SELECT * FROM DEBTOR");
            UDFColumn[] udfColumns = myUDFUtil.GetUDF("DEBTOR");

            SqlCommand objCommand = new SqlCommand("SELECT * FROM DEBTOR", myConn);
            DataTable dtExistAccounts = new DataTable();
            SqlDataAdapter objDBAdapter;

            objDBAdapter = new SqlDataAdapter(objCommand);
            objDBAdapter.Fill(dtExistAccounts);
            // No FillSchema is run here, so the key on AccNo is set by hand for Rows.Find.
            dtExistAccounts.PrimaryKey = new DataColumn[] { dtExistAccounts.Columns["AccNo"] };

            // The whole Contact table is loaded only so new contact rows can be appended and
            // inserted; existing contacts are not changed.
            SqlCommand objDebtorContCommand = new SqlCommand("SELECT * FROM Contact", myConn);
            DataTable dtDebtorContact = new DataTable();
            SqlDataAdapter objDebtorContDBAdapter;

            objDebtorContDBAdapter = new SqlDataAdapter(objDebtorContCommand);
            objDebtorContDBAdapter.Fill(dtDebtorContact);

            int nCount = 1;
            int nTotalCount = dtDebtor.Rows.Count;
            SetProgressionAction(UpgradeDebtorMasterName, ActionUpgrading);
            foreach (DataRow drOld in dtDebtor.Rows)
            {
                ShowUpgradeProgress(nTotalCount, nCount++, "Debtor Master:" + drOld["Code"].ToString());
                // Debtors that already exist are only overwritten when the old record's LastUpdate
                // is greater than theirs. Equal or older old values skip the row.
                DataRow dr = dtExistAccounts.Rows.Find(drOld["Code"]);
                if (dr == null)
                {
                    dr = dtExistAccounts.NewRow();
                    dr["AccNo"] = drOld["Code"];
                    dtExistAccounts.Rows.Add(dr);

                    // A contact is only created for a debtor that is new to the target table, so
                    // overwriting an existing debtor never adds a second contact.
                    if (drOld["Contact"].ToString().Length > 0)
                    {
                        DataRow drContact = dtDebtorContact.NewRow();
                        dtDebtorContact.Rows.Add(drContact);
                        drContact["AccNo"] = drOld["Code"];
                        drContact["Name"] = drOld["Contact"].ToString();
                        drContact["LastUpdate"] = 0;
                        drContact.EndEdit();
                    }
                }
                else
                {
                    // Because LastUpdate is copied from the old record below, running the upgrade
                    // again finds equal values and leaves the row alone. For example, a stored 500
                    // against an old 500 is skipped, while an old 501 overwrites it.
                    int nOldTime = CYDETOR.Data.Convert.ToInt32(dr["LastUpdate"]);
                    int nNewTime = CYDETOR.Data.Convert.ToInt32(drOld["LastUpdate"]);
                    if (nOldTime >= nNewTime)
                        continue;
                }

                // From here the same assignments fill a new row and overwrite an existing one.
                dr["CompanyName"] = drOld["CompanyName"];
                dr["Desc2"] = drOld["Desc2"];
                dr["RegisterNo"] = drOld["RegisterNo"];
                dr["Address1"] = drOld["Address1"];
                dr["Address2"] = drOld["Address2"];
                dr["Address3"] = drOld["Address3"];
                dr["Address4"] = drOld["Address4"];
                dr["DeliverAddr1"] = drOld["DeliverAddr1"];
                dr["DeliverAddr2"] = drOld["DeliverAddr2"];
                dr["DeliverAddr3"] = drOld["DeliverAddr3"];
                dr["DeliverAddr4"] = drOld["DeliverAddr4"];
                dr["Attention"] = drOld["Attention"];
                dr["Phone1"] = drOld["Phone1"];
                dr["Phone2"] = drOld["Phone2"];
                dr["Fax1"] = drOld["Fax1"];
                dr["Fax2"] = drOld["Fax2"];
                // Each lookup code (area, agent, credit term, price category) is first passed to
                // its AddTo helper and then stored on the row.
                AddToArea(drOld["AreaCode"].ToString());
                dr["AreaCode"] = drOld["AreaCode"];
                // The agent column of the old record is read through UpgradeAgentName rather than
                // a fixed name.
                AddToSalesAgent(drOld[UpgradeAgentName].ToString());
                dr["SalesAgent"] = drOld[UpgradeAgentName];
                dr["NatureOfBusiness"] = drOld["NatureOfBusiness"];
                dr["EmailAddress"] = drOld["EmailAddress"];
                AddToTerms(drOld["CreditTerm"].ToString());
                // The old CreditTerm is stored in DisplayTerm.
                dr["DisplayTerm"] = drOld["CreditTerm"];
                // Money values go through RoundCurrency and the discount through RoundPercent of
                // the current decimal setting.
                dr["CreditLimit"] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(drOld["CreditLimit"]);
                dr["AgingOn"] = drOld["AgingOn"];
                dr["StatementType"] = drOld["StatementType"];
                // Same currency rule as for GL accounts: the old local currency code is replaced
                // by the new one, and other codes are kept.
                if (drOld["CurrencyCode"].ToString() == OldLocalCurrency)
                {
                    dr["CurrencyCode"] = myLocalCurrencyCode;
                }
                else
                {
                    dr["CurrencyCode"] = drOld["CurrencyCode"];
                }
                dr["AllowExceedCreditLimit"] = CYDETOR.Data.Convert.ToBooleanText(drOld["AllowExceedCreditLimit"]);

                // A null note is not converted. A new debtor then keeps the column default, and an
                // overwritten one keeps its stored note.
                if (drOld["Note"] != DBNull.Value)
                {
                    dr["Note"] = Rtf.ToArialRichText(drOld["Note"].ToString());
                }
                dr["ExemptNo"] = drOld["ExemptNo"];
                dr["ExpiryDate"] = drOld["ExpiryDate"];
                AddToPriceCategory(drOld["PriceCategory"].ToString());
                dr["PriceCategory"] = drOld["PriceCategory"];
                dr["TaxType"] = drOld["TaxType"];
                // Bonus points and group company are set to false for every upgraded debtor,
                // whatever the old record held.
                dr["HasBonusPoint"] = CYDETOR.Data.Convert.BooleanToText (false);
                dr["DiscountPercent"] = ((BaseDecimalSetting)myDecimalSetting).RoundPercent(drOld["DiscountPercent"]);
                dr["OverdueLimit"] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(drOld["OverdueLimit"]);
                // Block statuses become Int16 values; their messages are copied unchanged.
                dr["QTBlockStatus"] = CYDETOR.Data.Convert.ToInt16(drOld["QTBlockStatus"]);
                dr["SOBlockStatus"] = CYDETOR.Data.Convert.ToInt16(drOld["SOBlockStatus"]);
                dr["DOBlockStatus"] = CYDETOR.Data.Convert.ToInt16(drOld["DOBlockStatus"]);
                dr["IVBlockStatus"] = CYDETOR.Data.Convert.ToInt16(drOld["IVBlockStatus"]);
                dr["CSBlockStatus"] = CYDETOR.Data.Convert.ToInt16(drOld["CSBlockStatus"]);
                dr["QTBlockMessage"] = drOld["QTBlockMessage"];
                dr["SOBlockMessage"] = drOld["SOBlockMessage"];
                dr["DOBlockMessage"] = drOld["DOBlockMessage"];
                dr["IVBlockMessage"] = drOld["IVBlockMessage"];
                dr["CSBlockMessage"] = drOld["CSBlockMessage"];
                dr["ExternalLink"] = drOld["ExternalLink"];
                dr["IsGroupCompany"] = CYDETOR.Data.Convert.BooleanToText(false);
                dr["IsActive"] = CYDETOR.Data.Convert.ToBooleanText(drOld["IsActive"]);
                dr["LastUpdate"] = CYDETOR.Data.Convert.ToInt32 (drOld["LastUpdate"]);
                // Both timestamps and both user IDs are set, so an overwritten debtor also gets a
                // new creation time and creator.
                DateTime now = DateTime.Now;
                dr["CreatedTimeStamp"] = now;
                dr["LastModified"] = now;
                dr["LastModifiedUserID"] = "ADMIN";
                dr["CreatedUserID"] = "ADMIN";
                dr["RoundingMethod"] = -1;

                // User defined fields listed for DEBTOR are copied from the old row to the new
                // one.
                this.CopyUDFFromDataRow(udfColumns, drOld, dr);

                dr.EndEdit();
            }

            // Debtors are saved before the contacts that carry their AccNo.
            SqlCommandBuilder cbDB = new SqlCommandBuilder(objDBAdapter);
            objDBAdapter.Update(dtExistAccounts);

            SqlCommandBuilder cbDB2 = new SqlCommandBuilder(objDebtorContDBAdapter);
            objDebtorContDBAdapter.Update(dtDebtorContact);
            SetProgressionAction(UpgradeDebtorMasterName, ActionCompleted);
        }

        /// <summary>
        /// Mirrors UpgradeDebtor for the CREDITOR table. The differences are the purchase agent
        /// column, the absence of a bonus point field and the purchase-side block fields.
        /// </summary>
        private void UpgradeCreditor()
        {
            DataTable dtCreditor = GetParadoxDocumentTable("SELECT * FROM CREDITOR");
            UDFColumn[] udfColumns = myUDFUtil.GetUDF("CREDITOR");

            SqlCommand objCommand = new SqlCommand("SELECT * FROM CREDITOR", myConn);
            DataTable dtExistAccounts = new DataTable();
            SqlDataAdapter objDBAdapter;

            objDBAdapter = new SqlDataAdapter(objCommand);
            objDBAdapter.Fill(dtExistAccounts);
            dtExistAccounts.PrimaryKey = new DataColumn[] { dtExistAccounts.Columns["AccNo"] };

            // Creditor contacts go into the same Contact table as debtor contacts, keyed by AccNo.
            SqlCommand objCredContCommand = new SqlCommand("SELECT * FROM Contact", myConn);
            DataTable dtCredContact = new DataTable();
            SqlDataAdapter objCredContDBAdapter;

            objCredContDBAdapter = new SqlDataAdapter(objCredContCommand);
            objCredContDBAdapter.Fill(dtCredContact);

            int nCount = 1;
            int nTotalCount = dtCreditor.Rows.Count;
            SetProgressionAction(UpgradeCreditorMasterName, ActionUpgrading);
            foreach (DataRow drOld in dtCreditor.Rows)
            {
                ShowUpgradeProgress(nTotalCount, nCount++, "Creditor Master:" + drOld["Code"].ToString());
                // The same rules as debtors: new rows also get a contact; existing rows are only
                // overwritten when the old record's LastUpdate is greater.
                DataRow dr = dtExistAccounts.Rows.Find(drOld["Code"]);
                if (dr == null)
                {
                    dr = dtExistAccounts.NewRow();
                    dr["AccNo"] = drOld["Code"];
                    dtExistAccounts.Rows.Add(dr);
                    if (drOld["Contact"].ToString().Length > 0)
                    {
                        DataRow drContact = dtCredContact.NewRow();
                        dtCredContact.Rows.Add(drContact);
                        drContact["AccNo"] = drOld["Code"];
                        drContact["Name"] = drOld["Contact"].ToString();
                        drContact["LastUpdate"] = 0;
                        drContact.EndEdit();
                    }
                }
                else
                {
                    int nOldTime = CYDETOR.Data.Convert.ToInt32(dr["LastUpdate"]);
                    int nNewTime = CYDETOR.Data.Convert.ToInt32(drOld["LastUpdate"]);
                    if (nOldTime >= nNewTime)
                        continue;
                }

                dr["CompanyName"] = drOld["CompanyName"];
                dr["Desc2"] = drOld["Desc2"];
                dr["RegisterNo"] = drOld["RegisterNo"];
                dr["Address1"] = drOld["Address1"];
                dr["Address2"] = drOld["Address2"];
                dr["Address3"] = drOld["Address3"];
                dr["Address4"] = drOld["Address4"];
                dr["DeliverAddr1"] = drOld["DeliverAddr1"];
                dr["DeliverAddr2"] = drOld["DeliverAddr2"];
                dr["DeliverAddr3"] = drOld["DeliverAddr3"];
                dr["DeliverAddr4"] = drOld["DeliverAddr4"];
                dr["Attention"] = drOld["Attention"];
                dr["Phone1"] = drOld["Phone1"];
                dr["Phone2"] = drOld["Phone2"];
                dr["Fax1"] = drOld["Fax1"];
                dr["Fax2"] = drOld["Fax2"];
                AddToArea(drOld["AreaCode"].ToString());
                dr["AreaCode"] = drOld["AreaCode"];
                // Creditors take the agent as PurchaseAgent and register it with
                // AddToPurchaseAgent.
                AddToPurchaseAgent(drOld[UpgradeAgentName].ToString());
                dr["PurchaseAgent"] = drOld[UpgradeAgentName];
                dr["NatureOfBusiness"] = drOld["NatureOfBusiness"];
                dr["EmailAddress"] = drOld["EmailAddress"];
                AddToTerms(drOld["CreditTerm"].ToString()); 
                dr["DisplayTerm"] = drOld["CreditTerm"];
                dr["CreditLimit"] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(drOld["CreditLimit"]);
                dr["AgingOn"] = drOld["AgingOn"];
                dr["StatementType"] = drOld["StatementType"];
                if (drOld["CurrencyCode"].ToString() == OldLocalCurrency)
                {
                    dr["CurrencyCode"] = myLocalCurrencyCode;
                }
                else
                {
                    dr["CurrencyCode"] = drOld["CurrencyCode"];
                }
                dr["AllowExceedCreditLimit"] = CYDETOR.Data.Convert.ToBooleanText(drOld["AllowExceedCreditLimit"]);

                if (drOld["Note"] != DBNull.Value)
                {
                    dr["Note"] = Rtf.ToArialRichText(drOld["Note"].ToString());
                }
                dr["ExemptNo"] = drOld["ExemptNo"];
                dr["ExpiryDate"] = drOld["ExpiryDate"];
                AddToPriceCategory(drOld["PriceCategory"].ToString());
                dr["PriceCategory"] = drOld["PriceCategory"];
                dr["TaxType"] = drOld["TaxType"];
                dr["DiscountPercent"] = ((BaseDecimalSetting)myDecimalSetting).RoundPercent(drOld["DiscountPercent"]);
                dr["OverdueLimit"] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(drOld["OverdueLimit"]);
                // The old GR block status and message are stored in the GN columns; the other
                // block fields keep their prefix.
                dr["POBlockStatus"] = CYDETOR.Data.Convert.ToInt16(drOld["POBlockStatus"]);
                dr["GNBlockStatus"] = CYDETOR.Data.Convert.ToInt16(drOld["GRBlockStatus"]);
                dr["PIBlockStatus"] = CYDETOR.Data.Convert.ToInt16(drOld["PIBlockStatus"]);
                dr["CPBlockStatus"] = CYDETOR.Data.Convert.ToInt16(drOld["CPBlockStatus"]);
                dr["POBlockMessage"] = drOld["POBlockMessage"];
                dr["GNBlockMessage"] = drOld["GRBlockMessage"];
                dr["PIBlockMessage"] = drOld["PIBlockMessage"];
                dr["CPBlockMessage"] = drOld["CPBlockMessage"];
                dr["ExternalLink"] = drOld["ExternalLink"];
                dr["IsGroupCompany"] = CYDETOR.Data.Convert.BooleanToText(false);
                dr["IsActive"] = CYDETOR.Data.Convert.ToBooleanText(drOld["IsActive"]);
                // LastUpdate is copied so a later run treats this row as current and skips it.
                dr["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(drOld["LastUpdate"]);
                DateTime now = DateTime.Now;
                dr["CreatedTimeStamp"] = now;
                dr["LastModified"] = now;
                dr["LastModifiedUserID"] = "ADMIN";
                dr["CreatedUserID"] = "ADMIN";
                dr["RoundingMethod"] = -1;

                CopyUDFFromDataRow(udfColumns, drOld, dr);

                dr.EndEdit();
            }

            // Creditors are saved first, then the new contacts.
            SqlCommandBuilder cbDB = new SqlCommandBuilder(objDBAdapter);
            objDBAdapter.Update(dtExistAccounts);

            SqlCommandBuilder cbDB2 = new SqlCommandBuilder(objCredContDBAdapter);
            objCredContDBAdapter.Update(dtCredContact);
            SetProgressionAction(UpgradeCreditorMasterName, ActionCompleted);
        }

        /// <summary>
        /// Appends every old branch as a new BRANCH row. No existing row is looked up, and no key
        /// is set on the loaded table.
        /// </summary>
        private void UpgradeBranch()
        {
            DataTable dtBranch = GetParadoxDocumentTable("SELECT * FROM BRANCH");

            SqlCommand objCommand = new SqlCommand("SELECT * FROM BRANCH", myConn);
            DataTable dtExistAccounts = new DataTable();

            SqlDataAdapter objDBAdapter = new SqlDataAdapter(objCommand);
            objDBAdapter.Fill(dtExistAccounts);

            // Counter for generated branch codes. A BranchName of 1 to 20 characters becomes the
            // code. Otherwise, for example with an empty name or a 25-character one, the code is
            // BranchCode1, then BranchCode2 and so on.
            int telroNexer = 1;
            string sBranchCode;

            int nCount = 1;
            int nTotalCount = dtBranch.Rows.Count;
            SetProgressionAction(UpgradeBranchName, ActionUpgrading);
            foreach (DataRow drOld in dtBranch.Rows)
            {
                ShowUpgradeProgress(nTotalCount, nCount++, "Branch:" + drOld["Code"].ToString() + "," + drOld["BranchName"].ToString());
                DataRow dr = dtExistAccounts.NewRow();
                dtExistAccounts.Rows.Add(dr);
                // The old branch Code becomes AccNo, and the full BranchName is kept as the name
                // even when it was too long for a code.
                dr["AccNo"] = drOld["Code"];
                sBranchCode = drOld["BranchName"].ToString();
                if (sBranchCode.Length > 0 && sBranchCode.Length <= 20)
                {
                    dr["BranchCode"] = sBranchCode;
                }
                else
                {
                    dr["BranchCode"] = "BranchCode" + (telroNexer++);
                }
                dr["BranchName"] = drOld["BranchName"];
                dr["Address1"] = drOld["Address1"];
                dr["Address2"] = drOld["Address2"];
                dr["Address3"] = drOld["Address3"];
                dr["Address4"] = drOld["Address4"];
                dr["Contact"] = drOld["Contact"];
                dr["Phone1"] = drOld["Phone1"];
                dr["Phone2"] = drOld["Phone2"];
                dr["Fax1"] = drOld["Fax1"];
                dr["Fax2"] = drOld["Fax2"];
                dr["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(drOld["LastUpdate"]);
                dr.EndEdit();
            }

            SqlCommandBuilder cbDB = new SqlCommandBuilder(objDBAdapter);
            objDBAdapter.Update(dtExistAccounts);
            SetProgressionAction(UpgradeBranchName, ActionCompleted);
        }

        /// <summary>
        /// Copies old payment methods into PaymentMethod, but only those whose receivable account
        /// is a GL account with special type SBK or SCH.
        /// </summary>
        private void UpgradePaymentMethod()
        {
            DataTable dtPaymentMethod = GetParadoxDocumentTable("SELECT * FROM PYMETHOD");

            SqlCommand objCommand = new SqlCommand("SELECT * FROM PaymentMethod", myConn);
            DataTable dtExistPayment = new DataTable();
            SqlDataAdapter objDBAdapter;

            objDBAdapter = new SqlDataAdapter(objCommand);
            objDBAdapter.Fill(dtExistPayment);

            // Only GL accounts with special type SBK or SCH are loaded, so UpgradeGLMast must
            // already have set these types; the key on AccNo is for the lookup below.
            SqlCommand objAccCommand = new SqlCommand("SELECT AccNo FROM GLMAST WHERE SpecialAccType IN ('SBK', 'SCH')", myConn);
            DataTable dtExistAccounts = new DataTable();
            SqlDataAdapter objDBAdapter2;

            objDBAdapter2 = new SqlDataAdapter(objAccCommand);
            objDBAdapter2.Fill(dtExistAccounts);
            dtExistAccounts.PrimaryKey = new DataColumn[] { dtExistAccounts.Columns["AccNo"] };

            int nCount = 1;
            int nTotalCount = dtPaymentMethod.Rows.Count;
            SetProgressionAction(UpgradePaymentMethodName, ActionUpgrading);
            foreach (DataRow drOld in dtPaymentMethod.Rows)
            {
                ShowUpgradeProgress(nTotalCount, nCount++, "Payment Method:" + drOld["PaymentMethod"].ToString());
                // A method whose ReceivableAccount is not among those accounts is skipped without
                // a warning.
                if (dtExistAccounts.Rows.Find(drOld["ReceivableAccount"].ToString()) != null)
                {
                    DataRow dr = dtExistPayment.NewRow();
                    dtExistPayment.Rows.Add(dr);
                    dr["PaymentMethod"] = drOld["PaymentMethod"];
                    dr["BankAccount"] = drOld["ReceivableAccount"];
                    dr["BankChargeAccount"] = drOld["BankChargeAccount"];
					// The old JGNo goes into the column named by UpgradeJournalTypeName.
					dr[UpgradeJournalTypeName] = drOld["JGNo"];
                    // The type follows the method name, not the GL account. CASH in any case, such
                    // as Cash, gives SCH, and every other name gives SBK.
                    if (String.Compare(dr["PaymentMethod"].ToString(), "CASH", true) == 0)
                    {
                        dr["SpecialAccType"] = "SCH";
                    }
                    else
                    {
                        dr["SpecialAccType"] = "SBK";
                    }
                    // The old WarnOnNumber flag is stored as AcceptChequeNo.
                    dr["AcceptChequeNo"] = CYDETOR.Data.Convert.ToBooleanText(drOld["WarnOnNumber"]);
                    dr["PaymentBy"] = drOld["PaymentBy"];
                    dr["ODLimit"] = ((BaseDecimalSetting)myDecimalSetting).RoundCurrency(drOld["ODLimit"]);
                    // The remaining fields get fixed values: default formats, active, no bank
                    // charge percent, merged bank charges and LastUpdate 0.
                    dr["PaymentFormatName"] = "PV Default";
                    dr["ReceiptFormatName"] = "RV Default";
                    dr["IsActive"] = CYDETOR.Data.Convert.BooleanToText (true);
                    dr["BankChargePercent"] = 0;
                    dr["MergeBankChargeTrans"] = CYDETOR.Data.Convert.BooleanToText(true);
                    dr["LastUpdate"] = 0;
                    dr.EndEdit();
                }
            }
            // Only added rows exist here, so Update issues INSERT statements only.
            SqlCommandBuilder cbDB = new SqlCommandBuilder(objDBAdapter);
            objDBAdapter.Update(dtExistPayment);
            SetProgressionAction(UpgradePaymentMethodName, ActionCompleted);
        }

        /// <summary>
        /// Turns each old project row, and each job row under a project, into its own PROJECT row.
        /// It writes the new rows to the database and keeps the full table in myProjectTable.
        /// </summary>
        private void UpgradeProject()
        {
            // Rows are read in ProjNo then Job order, and two literal ProjNo values are excluded.
            // The conversion below depends on this order, since a job row takes its parent and
            // prefix from the project row handled just before it.
            DataTable dtProject = GetParadoxDocumentTable("SELECT * FROM PROJECT WHERE ProjNo<>'-------' AND ProjNo<>'<ALL>' ORDER BY ProjNo, Job");

            SqlCommand objCommand = new SqlCommand("SELECT * FROM PROJECT", myConn);
            DataTable dtExistAccounts = new DataTable();
            SqlDataAdapter objDBAdapter;

            objDBAdapter = new SqlDataAdapter(objCommand);
            // AddWithKey brings the primary key along, so existing project codes are found by
            // Rows.Find and count as taken.
            objDBAdapter.MissingSchemaAction = MissingSchemaAction.AddWithKey;
            objDBAdapter.Fill(dtExistAccounts);

            // OldProjNo and OldJob keep the old pair beside each new code in memory. The INSERT
            // built from SELECT * FROM PROJECT does not include them.
            dtExistAccounts.Columns.Add("OldProjNo", System.Type.GetType("System.String"));
            dtExistAccounts.Columns.Add("OldJob", System.Type.GetType("System.String"));

            // prevProjNo is the new code of the last project row without a job, and lastProjNo is
            // its old ProjNo. childIndex numbers generated child codes under that project and
            // resets for each project, while totalCount and last feed the #PROJ and __Job codes
            // for the whole run.
            string prevProjNo = null, lastProjNo = null;
            int childIndex = 1;
            int totalCount = 1;
            int last = 1;
            int nProjNoSize = CodeSize.GetProjNoSize(myDBSetting);

            int nCount = 1;
            int nTotalCount = dtProject.Rows.Count;
            SetProgressionAction(UpgradeProjectName, ActionUpgrading);
            foreach (DataRow drOld in dtProject.Rows)
            {
                ShowUpgradeProgress(nTotalCount, nCount++, "Project:" + drOld["ProjNo"].ToString());
                if (drOld["ProjNo"].ToString() != "")
                {
                    DataRow dr = dtExistAccounts.NewRow();
                    string job = drOld["Job"].ToString();
                    // A job row keeps its job as the code when that code is free. If it is taken,
                    // the code becomes project code plus job when shorter than the size limit,
                    // else project code plus childIndex, and if that is taken or too long, the
                    // first free __Job number. With a limit of 10, a used job J1 under project P2
                    // becomes P2J1. Job J12345 under ABCDEF (12 characters together) becomes
                    // ABCDEF1, and the next such job becomes ABCDEF2.
                    if (job.Length > 0)
                    {
                        string proj = job;
                        //already exist
                        if (dtExistAccounts.Rows.Find(job) != null)
                        {
                            if (prevProjNo.Length + job.Length < nProjNoSize)
                            {
                                proj = prevProjNo + job;
                            }
                            else
                            {
                                proj = prevProjNo + childIndex;
                                if (dtExistAccounts.Rows.Find(proj) != null || proj.Length > nProjNoSize)
                                {
                                    //loop for another unique code
                                    do
                                    {
                                        proj = "__Job" + last++;
                                    } while (dtExistAccounts.Rows.Find(proj) != null);
                                }
                                else
                                {
                                    childIndex++;
                                }
                            }
                        }

                        // A warning is written for every job row, even when the job was kept as
                        // the code.
                        WriteWarning(Localizer.GetString(UpgraderString.ProjJobWasConvertedToNewProjCode, drOld["ProjNo"].ToString(), drOld["Job"].ToString(), proj));
                        dr["ProjNo"] = proj;
                        // The parent is only set when the job belongs to the same old project as
                        // the last project row; otherwise the job row has no parent.
                        if (drOld["ProjNo"].ToString() == lastProjNo)
                        {
                            dr["ParentProjNo"] = prevProjNo;
                        }
                    }
                    else
                    {
                        // A project row keeps its ProjNo unless it is already taken, in which case
                        // it gets the next free #PROJ number, such as #PROJ1.
                        string proj = drOld["ProjNo"].ToString();
                        if (dtExistAccounts.Rows.Find(proj) != null)
                        {
                            //loop for unique code
                            do
                            {
                                proj = "#PROJ" + totalCount++;
                            } while (dtExistAccounts.Rows.Find(proj) != null);
                        }
                        dr["ProjNo"] = proj;
                        WriteWarning(Localizer.GetString(UpgraderString.ProjWasConvertedToNewProjCode, drOld["ProjNo"].ToString(), proj));
                        // This new code becomes the prefix and parent for the job rows that
                        // follow, and child numbering restarts at 1.
                        if (proj != prevProjNo)
                        {
                            prevProjNo = proj;
                            childIndex = 1;
                        }
                        if (drOld["ProjNo"].ToString() != lastProjNo)
                        {
                            lastProjNo = drOld["ProjNo"].ToString();
                        }
                    }
                    dr["Description"] = drOld["Description"];
                    dr["Desc2"] = drOld["Desc2"];
                    dr["IsActive"] = CYDETOR.Data.Convert.ToBooleanText(drOld["IsActive"]);
                    dr["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(drOld["LastUpdate"]);
                    dr["OldProjNo"] = drOld["ProjNo"];
                    dr["OldJob"] = drOld["Job"];
                    dr.EndEdit();
                    // The row is added only after it is filled, and from then on its code counts
                    // as taken for later rows.
                    dtExistAccounts.Rows.Add(dr);
                }
            }

            SqlCommandBuilder cbDB = new SqlCommandBuilder(objDBAdapter);
            // Only the new rows are inserted; the existing ones loaded above are unchanged.
            objDBAdapter.Update(dtExistAccounts);
            SetProgressionAction(UpgradeProjectName, ActionCompleted);

            // The table, holding both the existing and the new projects, is kept for use after
            // this method.
            myProjectTable = dtExistAccounts;
        }

        /// <summary>
        /// Runs the same project and job conversion as UpgradeProject but writes nothing to the
        /// database and shows no progress; it only builds myProjectTable.
        /// </summary>
        private void CreateProjectTable()
        {
            DataTable dtProject = GetParadoxDocumentTable("SELECT * FROM PROJECT WHERE ProjNo<>'-------' AND ProjNo<>'<ALL>' ORDER BY ProjNo, Job");

            SqlCommand objCommand = new SqlCommand("SELECT * FROM PROJECT", myConn);
            DataTable dtExistAccounts = new DataTable();
            SqlDataAdapter objDBAdapter;

            objDBAdapter = new SqlDataAdapter(objCommand);
            // FillSchema loads columns and key without rows, so only codes produced in this run
            // count as taken, unlike UpgradeProject, which also counts the stored projects.
            objDBAdapter.FillSchema(dtExistAccounts, SchemaType.Mapped);

            dtExistAccounts.Columns.Add("OldProjNo", System.Type.GetType("System.String"));
            dtExistAccounts.Columns.Add("OldJob", System.Type.GetType("System.String"));

            string prevProjNo = null, lastProjNo = null;
            int childIndex = 1;
            int totalCount = 1;
            int last = 1;
            int nProjNoSize = CodeSize.GetProjNoSize(myDBSetting);

            foreach (DataRow drOld in dtProject.Rows)
            {
                if (drOld["ProjNo"].ToString() != "")
                {
                    DataRow dr = dtExistAccounts.NewRow();
                    string job = drOld["Job"].ToString();
                    if (job.Length > 0)
                    {
                        string proj = job;

                        //already exist
                        if (dtExistAccounts.Rows.Find(job) != null)
                        {
                            if (prevProjNo.Length + job.Length < nProjNoSize)
                            {
                                proj = prevProjNo + job;
                            }
                            else
                            {
                                proj = prevProjNo + childIndex;
                                if (dtExistAccounts.Rows.Find(proj) != null || proj.Length > nProjNoSize)
                                {
                                    //loop for another unique code
                                    do
                                    {
                                        proj = "__Job" + last++;
                                    } while (dtExistAccounts.Rows.Find(proj) != null);
                                }
                                else
                                {
                                    childIndex++;
                                }
                            }
                        }

                        WriteWarning(Localizer.GetString(UpgraderString.ProjJobWasConvertedToNewProjCode, drOld["ProjNo"].ToString(), drOld["Job"].ToString(), proj));
                        dr["ProjNo"] = proj;
                        if (drOld["ProjNo"].ToString() == lastProjNo)
                        {
                            dr["ParentProjNo"] = prevProjNo;
                        }
                    }
                    else
                    {
                        string proj = drOld["ProjNo"].ToString();
                        if (dtExistAccounts.Rows.Find(proj) != null)
                        {
                            //loop for unique code
                            do
                            {
                                proj = "#PROJ" + totalCount++;

                            } while (dtExistAccounts.Rows.Find(proj) != null);
                        }
                        dr["ProjNo"] = proj;
                        WriteWarning(Localizer.GetString(UpgraderString.ProjWasConvertedToNewProjCode, drOld["ProjNo"].ToString(), proj));
                        if (proj != prevProjNo)
                        {
                            prevProjNo = proj;
                            childIndex = 1;
                        }
                        if (drOld["ProjNo"].ToString() != lastProjNo)
                        {
                            lastProjNo = drOld["ProjNo"].ToString();
                        }
                    }
                    dr["Description"] = drOld["Description"];
                    dr["Desc2"] = drOld["Desc2"];
                    dr["IsActive"] = CYDETOR.Data.Convert.ToBooleanText(drOld["IsActive"]);
                    dr["LastUpdate"] = CYDETOR.Data.Convert.ToInt32(drOld["LastUpdate"]);
                    dr["OldProjNo"] = drOld["ProjNo"];
                    dr["OldJob"] = drOld["Job"];
                    dr.EndEdit();
                    dtExistAccounts.Rows.Add(dr);
                }
            }

            // Only the converted rows are kept.
            myProjectTable = dtExistAccounts;
        }

        /// <summary>
        /// Appends one AssetLink row per old ASTLINK row, pairing AssetParent as the asset account
        /// with AssetChild as its depreciation account; no existing link is checked.
        /// </summary>
        private void UpgradeAssetLink()
        {
            DataTable dtAssetLink = GetParadoxDocumentTable("SELECT * FROM ASTLINK");

            SqlCommand objCommand = new SqlCommand("SELECT * FROM AssetLink", myConn);
            DataTable dtExistAccounts = new DataTable();
            SqlDataAdapter objDBAdapter;

            objDBAdapter = new SqlDataAdapter(objCommand);
            objDBAdapter.Fill(dtExistAccounts);

            int nCount = 1;
            int nTotalCount = dtAssetLink.Rows.Count;
            SetProgressionAction(UpgradeAssetLinkName, ActionUpgrading);
            foreach (DataRow drOld in dtAssetLink.Rows)
            {
                // The progress text is built from a localized format that takes the step name and
                // both account numbers.
                ShowUpgradeProgress(nTotalCount, nCount++, Localizer.GetString(UpgraderString.AssetAccNo_DepreciationAccNo,
                    UpgradeAssetLinkName, drOld["AssetParent"].ToString(), drOld["AssetChild"].ToString()));
                DataRow dr = dtExistAccounts.NewRow();

                dr["AssetAccNo"] = drOld["AssetParent"];
                dr["AssetDeprnAccNo"] = drOld["AssetChild"];
                dr.EndEdit();
                dtExistAccounts.Rows.Add(dr);
            }

            SqlCommandBuilder cbDB = new SqlCommandBuilder(objDBAdapter);
            objDBAdapter.Update(dtExistAccounts);
            SetProgressionAction(UpgradeAssetLinkName, ActionCompleted);
        }
    }
}
