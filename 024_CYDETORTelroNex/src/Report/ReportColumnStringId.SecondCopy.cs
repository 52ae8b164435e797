/*
 * Declares an internal enum of identifiers, each tagged with a DefaultString attribute whose text
 * reads like a report column or field caption, such as account, document, stock, tax and currency
 * fields. The enum itself carries LocalizableString, and both attribute types come through the
 * CYDETOR.Localization import. Only the first member has an explicit value, zero, and each later
 * member takes the previous value plus one. A member's integer is therefore its position in
 * declaration order, running from 0 up to LocalTax9 at 1587. Many captions are empty, and some
 * captions are shared by two or more members, so a caption alone does not identify a member.
 */
using System;
using System.Collections.Generic;
using CYDETOR.Localization;
using System.Resources;
using System.Reflection;

namespace CYDETOR.TelroNex.Report
{
    /// <summary>
    /// LocalizableString sits on the enum type, while caption text lives only in the DefaultString
    /// on each member, so a member added without its own DefaultString line carries no caption of
    /// its own.
    /// </summary>
    [LocalizableString]
    internal enum ReportColumnStringId
    {
        /// <summary>
        /// This is the only explicit value in the enum; every later member counts up from it by
        /// one, so AccDesc2 is 1 and AccDescription is 2. Inserting, removing or reordering any
        /// member shifts the integer of every member after it, so any stored or transmitted integer
        /// would then point at a different member. Appending at the end is the only change that
        /// keeps existing values.
        /// </summary>
        [DefaultString("Account Currency Code")]
        AccCurrencyCode = 0,
        /// <summary>
        /// The 2 in AccDesc2 is part of the name and not its value, which is 1; values come only
        /// from declaration order.
        /// </summary>
        [DefaultString("Account Description 2")]
        AccDesc2,
        [DefaultString("Account Description")]
        AccDescription,
        [DefaultString("Accepted Cheque No.")]
        AcceptChequeNo,
        [DefaultString("Account No.")]
        AccNo,
        [DefaultString("Account Group")]
        AccountGroup,
        [DefaultString("Account Type")]
        AccType,
        /// <summary>
        /// Action, ActualBankStatementBalance and addr have empty DefaultString text, but each
        /// still takes a slot: Action is 7, so removing it would move addr from 9 to 8 and shift
        /// everything below it by one.
        /// </summary>
        [DefaultString("")]
        Action,
        [DefaultString("")]
        ActualBankStatementBalance,
        /// <summary>
        /// addr is lowercase and is kept exactly as spelled; C# member names are case-sensitive, so
        /// Enum.Parse with its default case-sensitive comparison matches only this casing.
        /// </summary>
        [DefaultString("")]
        addr,
        /// <summary>
        /// Address1 to Address4 take 10 to 13. InvAddr1 to InvAddr4, at 673 to 676, carry the same
        /// four "Invoice Address" captions, so two distinct integers share each of these captions.
        /// </summary>
        [DefaultString("Invoice Address 1")]
        Address1,
        [DefaultString("Invoice Address 2")]
        Address2,
        [DefaultString("Invoice Address 3")]
        Address3,
        [DefaultString("Invoice Address 4")]
        Address4,
        /// <summary>
        /// The "(True or False)" hint appears only inside the caption string, here and on other
        /// flag-like members such as AllowExceedCreditLimit and BranchIsActive; the enum itself
        /// stores no type information about the column.
        /// </summary>
        [DefaultString("Add to Analysis NetTotal? (True or False)")]
        AddToAnalysisNetTotal,
        [DefaultString("Add to NetTotal? (True or False)")]
        AddToNetTotal,
        [DefaultString("Add to SubTotal? (True or False)")]
        AddToSubTotal,
        [DefaultString("Adjusted Cost")]
        AdjustedCost,
        /// <summary>
        /// An empty caption, like this one at 18, is still a distinct member with its own integer;
        /// the empty text is only what its DefaultString holds.
        /// </summary>
        [DefaultString("")]
        AfterCSGNQty,
        [DefaultString("Agent")]
        Agent,
        [DefaultString("Aging Date")]
        AgingDate,
        [DefaultString("Aging On Setting")]
        AgingOn,
        [DefaultString("")]
        algorithm,
        [DefaultString("Allow Exceed Credit Limit? (True or False)")]
        AllowExceedCreditLimit,
        /// <summary>
        /// Amount is 24 and Amount1 to Amount4 follow as 25 to 28, so the suffix digit is the value
        /// minus 24. That arithmetic holds only while nothing is inserted between them.
        /// </summary>
        [DefaultString("Amount")]
        Amount,
        [DefaultString("")]
        Amount1,
        [DefaultString("")]
        Amount2,
        [DefaultString("")]
        Amount3,
        [DefaultString("")]
        Amount4,
        /// <summary>
        /// AmountExTax is 29 and AmountWithTax is 30, a paired excluding/including-tax layout that
        /// recurs later in names such as LocalAmountExTax and LocalAmountWithTax.
        /// </summary>
        [DefaultString("Amount exclude Tax")]
        AmountExTax,
        [DefaultString("Amount include Tax")]
        AmountWithTax,
        [DefaultString("Analysis NetTotal")]
        AnalysisNetTotal,
        /// <summary>
        /// AODocKey, AODocNo and AODtlKey, at 32 to 34, have empty captions; the names are kept as
        /// they stand.
        /// </summary>
        [DefaultString("")]
        AODocKey,
        [DefaultString("")]
        AODocNo,
        [DefaultString("")]
        AODtlKey,
        /// <summary>
        /// APKnockOffAmt (35) and APLocalNetTotal (36) sort before ApprovalUserID, while
        /// ARKnockOffAmt (42) and ARLocalNetTotal (43) come after AreaDescription. Their placement
        /// follows the spelling of each name and does not pair them numerically.
        /// </summary>
        [DefaultString("")]
        APKnockOffAmt,
        [DefaultString("")]
        APLocalNetTotal,
        [DefaultString("Approval User ID")]
        ApprovalUserID,
        [DefaultString("Approval User Name")]
        ApprovalUserName,
        [DefaultString("Area Code")]
        AreaCode,
        /// <summary>
        /// AreaDesc is 40 and AreaDescription is 41, and both carry "Area Description". Code that
        /// maps a caption back to a member cannot tell these two apart.
        /// </summary>
        [DefaultString("Area Description")]
        AreaDesc,
        [DefaultString("Area Description")]
        AreaDescription,
        [DefaultString("")]
        ARKnockOffAmt,
        [DefaultString("")]        
        ARLocalNetTotal,
        /// <summary>
        /// ASMDocKey (44) and ASMDocNo (45) have captions, while AssemblyStatus (48) just below has
        /// an empty one; each is a separate member regardless of caption.
        /// </summary>
        [DefaultString("Assembly Document Key")]
        ASMDocKey,
        [DefaultString("Assembly Document No.")]
        ASMDocNo,
        [DefaultString("Assembly Cost")]
        AssemblyCost,
        [DefaultString("Assembly Order Status")]
        AssemblyOrderStatus,
        [DefaultString("")]
        AssemblyStatus,
        /// <summary>
        /// AssetAccNo at 49 shares its caption with FixedAssetAccNo at 496.
        /// </summary>
        [DefaultString("Fixed Asset Account No.")]
        AssetAccNo,
        [DefaultString("Fixed Asset Depreciation Account No.")]
        AssetDeprnAccNo,
        [DefaultString("Attention")]
        Attention,
        /// <summary>
        /// auid (52) is lowercase with an empty caption and is used as it stands.
        /// </summary>
        [DefaultString("")]
        auid,
        [DefaultString("Authorised By")]
        AuthorisedBy,
        [DefaultString("")]
        AutoKey,
        [DefaultString("")]
        AutoPriceKey,
        [DefaultString("")]
        AutoPriceType,
        [DefaultString("Automatic UOM Conversion")]
        AutoUOMConversion,
        [DefaultString("Average Cost")]
        AverageCost,
        /// <summary>
        /// BackOrderControl is 59; its caption carries the same "(True or False)" hint as the other
        /// flag-like members.
        /// </summary>
        [DefaultString("Controlled by Back Order? (True or False)")]
        BackOrderControl,
        [DefaultString("")]
        backuplsn,
        /// <summary>
        /// Balance is 61, then BalanceStock at 62 comes before BalanceBF at 63 and BalanceCF at 64.
        /// Declaration order here is not strictly alphabetical, and the integers follow declaration
        /// order only.
        /// </summary>
        [DefaultString("Balance")]
        Balance,
        [DefaultString("Balance Stock")]
        BalanceStock,
        [DefaultString("Balance Brought Forward")]
        BalanceBF,
        [DefaultString("Balance Carried Forward")]
        BalanceCF,
        [DefaultString("Balance Stock Account No.")]
        BalanceStockCode,
        [DefaultString("Balance Quantity")]
        BalQty,
        /// <summary>
        /// BankAccNo (67) and BankAccount (68) are separate members with different captions.
        /// </summary>
        [DefaultString("Bank Account No.")]
        BankAccNo,
        [DefaultString("Bank Account")]
        BankAccount,
        /// <summary>
        /// BankBuyRate is 69, while its sell counterpart, BankSellRate, sits ten places later at 79
        /// because the bank charge members lie between them.
        /// </summary>
        [DefaultString("Bank Buy Currency Rate")]
        BankBuyRate,
        /// <summary>
        /// The bank charge group runs from BankCharge at 70 to BankChargeTaxRefNo at 77.
        /// BankChargeTaxType (74), BankChargeTaxRate (75) and BankChargeTax (76) are declared in
        /// that order, not alphabetically.
        /// </summary>
        [DefaultString("Bank Charge")]
        BankCharge,
        [DefaultString("Bank Charge Account")]
        BankChargeAccount,
        [DefaultString("Bank Charge Detail Key")]
        BankChargeDtlKey,
        [DefaultString("Bank Charge Percentage")]
        BankChargePercent,
        [DefaultString("Bank Charge Tax Code")]
        BankChargeTaxType,
        [DefaultString("Bank Charge Tax Rate")]
        BankChargeTaxRate,
        [DefaultString("Bank Charge Tax Amount")]
        BankChargeTax,
        [DefaultString("Bank Charge Tax Ref. No.")]
        BankChargeTaxRefNo,
        /// <summary>
        /// BankReconStatus, BankSlipDocKey, BankStatementDate and BankTransKey (80 to 84, with
        /// BankSellRate between) have empty captions.
        /// </summary>
        [DefaultString("")]
        BankReconStatus,
        [DefaultString("Bank Sell Currency Rate")]
        BankSellRate,
        [DefaultString("")]
        BankSlipDocKey,
        [DefaultString("")]
        BankStatementDate,
        [DefaultString("")]
        BankTransKey,
        /// <summary>
        /// BarCode at 83 carries the caption "Barcode", which differs in case from the member name;
        /// the caption is free text, independent of the identifier.
        /// </summary>
        [DefaultString("Barcode")]
        BarCode, 
        [DefaultString("Base UOM")]
        BaseUOM,
        /// <summary>
        /// The Batch members run from BatchBalQty at 85 to BatchNo at 90, six consecutive values.
        /// </summary>
        [DefaultString("Balance Quantity of this Batch No.")]
        BatchBalQty,
        [DefaultString("Batch Description")]
        BatchDescription,
        [DefaultString("Batch Expiry Date")]
        BatchExpiryDate,
        [DefaultString("Batch Item Code")]
        BatchItemCode,
        [DefaultString("Batch Manufactured Date")]
        BatchManufacturedDate,
        [DefaultString("Batch No.")]
        BatchNo,
        /// <summary>
        /// binary_message_body (91) and later names with underscores, such as conversation_group_id
        /// and message_id, are legal C# identifiers and are kept exactly as written.
        /// </summary>
        [DefaultString("")]
        binary_message_body,
        [DefaultString("")]
        bitlength,
        [DefaultString("")]
        bitposint,
        [DefaultString("")]
        bitposleaf,
        [DefaultString("")]
        Bold,
        /// <summary>
        /// The BOM members, at 96 to 99, have empty captions.
        /// </summary>
        [DefaultString("")]
        BOMItemCode,
        [DefaultString("")]
        BOMOptionalCode,
        [DefaultString("")]
        BOMOptionalKey,
        [DefaultString("")]
        BOMOptionalLinkKey,
        /// <summary>
        /// BonusPoint is 100. The BonusPointAcc members that follow, from Address1 at 101 to Title
        /// at 114, are fourteen in the same order as MemberAddress1 (884) to MemberTitle (897). The
        /// matching members are 783 apart, for example BonusPointAccNote at 113 and MemberNote at
        /// 896. The BonusPointAcc captions are empty while the Member captions are filled.
        /// </summary>
        [DefaultString("Bonus Point")]
        BonusPoint,
        [DefaultString("")]
        BonusPointAccAddress1,
        [DefaultString("")]
        BonusPointAccAddress2,
        [DefaultString("")]
        BonusPointAccAddress3,
        [DefaultString("")]
        BonusPointAccAddress4,
        [DefaultString("")]
        BonusPointAccDepartment,
        [DefaultString("")]
        BonusPointAccDirectFax,
        [DefaultString("")]
        BonusPointAccDirectPhone,
        [DefaultString("")]
        BonusPointAccEmailAddress,
        [DefaultString("")]
        BonusPointAccIMAddress,
        [DefaultString("")]
        BonusPointAccMobilePhone,
        [DefaultString("")]
        BonusPointAccName,
        [DefaultString("")]
        BonusPointAccNo,
        [DefaultString("")]
        BonusPointAccNote,
        [DefaultString("")]
        BonusPointAccTitle,
        /// <summary>
        /// BonusPointQty (115) and BonusPointTransKey (116) close the bonus point group;
        /// PointTransKey is a separate member at 1071.
        /// </summary>
        [DefaultString("")]
        BonusPointQty,
        [DefaultString("")]
        BonusPointTransKey,
        /// <summary>
        /// The Branch group spans BranchAccNo at 117 to BranchPurchaseAgent at 134.
        /// BranchSalesAgent (133) is declared before BranchPurchaseAgent (134), not in alphabetical
        /// order.
        /// </summary>
        [DefaultString("Branch Account No.")]
        BranchAccNo, 
        [DefaultString("Branch Address 1")]
        BranchAddress1,
        [DefaultString("Branch Address 2")]
        BranchAddress2,
        [DefaultString("Branch Address 3")]
        BranchAddress3,
        [DefaultString("Branch Address 4")]
        BranchAddress4,
        [DefaultString("Branch Area Code")]
        BranchAreaCode,
        [DefaultString("Branch Code")]
        BranchCode, 
        [DefaultString("Branch Contact")]
        BranchContact,
        [DefaultString("Branch Email Address")]
        BranchEmailAddress,
        [DefaultString("Branch Fax 1")]
        BranchFax1,
        [DefaultString("Branch Fax 2")]
        BranchFax2,
        [DefaultString("Is Branch Active? (True or False)")]
        BranchIsActive,
        [DefaultString("Branch Name")]
        BranchName,
        [DefaultString("Branch Phone 1")]
        BranchPhone1,
        [DefaultString("Branch Phone 2")]
        BranchPhone2,
        [DefaultString("Branch Post Code")]
        BranchPostCode,
        [DefaultString("Branch Sales Agent")]
        BranchSalesAgent,
        [DefaultString("Branch Purchase Agent")]
        BranchPurchaseAgent,
        /// <summary>
        /// brkrinst (135) is lowercase with an empty caption, and the same stem appears in
        /// farbrkrinst, frombrkrinst and tobrkrinst, each a separate member.
        /// </summary>
        [DefaultString("")]
        brkrinst,
        /// <summary>
        /// BudgetKey is 136 and BudgetName is 137.
        /// </summary>
        [DefaultString("Budget Key")]
        BudgetKey,
        [DefaultString("Budget Name")]
        BudgetName,
        /// <summary>
        /// BSType at 138 and IsBSType at 682 are unrelated by value even though their names share a
        /// stem.
        /// </summary>
        [DefaultString("Balance Sheet Type")]
        BSType,
        [DefaultString("Is Calculate by Percentage? (True or False)")]
        CalcByPercent,
        /// <summary>
        /// Cancelled is 140, and its caption carries the flag hint used on other boolean-style
        /// members.
        /// </summary>
        [DefaultString("Is Cancelled? (True or False)")]
        Cancelled,
        [DefaultString("Allow to do synchronize? (True or False)")]
        CanSync,
        [DefaultString("Can Transfer By Value")]
        CanTransferByValue,
        [DefaultString("Caption")]
        Caption,
        /// <summary>
        /// CardType (144) has an empty caption.
        /// </summary>
        [DefaultString("")]
        CardType,
        [DefaultString("Cash Flow Category")]
        CashFlowCategory,
        [DefaultString("Cash Payment Amount")]
        CashPayment,
        [DefaultString("Cash Sale Account No.")]
        CashSalesCode,
        [DefaultString("Category")]
        Category,
        /// <summary>
        /// CBKey is 149; RefundCBKey at 1177 is a separate member with its own caption.
        /// </summary>
        [DefaultString("")]
        CBKey,
        [DefaultString("")]
        CC,
        /// <summary>
        /// The members from CCApprovalCode (151) to CCType (156) all have empty captions.
        /// </summary>
        [DefaultString("")]
        CCApprovalCode,
        [DefaultString("")]
        CCCharges,
        [DefaultString("")]
        CCExpiryDate,
        [DefaultString("")]
        CCNumber,
        [DefaultString("")]
        CCPayment,
        [DefaultString("")]
        CCType,
        [DefaultString("")]
        cert,
        /// <summary>
        /// Change is 158, and its caption is "Change Amount", so the caption is more specific than
        /// the member name.
        /// </summary>
        [DefaultString("Change Amount")]
        Change,
        [DefaultString("")]
        ChangeQKey,
        [DefaultString("")]
        ChargeCustomer,
        /// <summary>
        /// ChequeNo (161) and ChequeNos (163) differ only by a trailing s and are separate members,
        /// with ChequePayment at 163 lying between them in sequence after ChequeNos at 162.
        /// </summary>
        [DefaultString("Cheque No.")]
        ChequeNo,
        [DefaultString("List of Cheque No.")]
        ChequeNos,
        [DefaultString("")]
        ChequePayment,
        [DefaultString("")]
        chk,
        /// <summary>
        /// CloseStock is 165; OpenStock, far later at 985, is not numerically linked to it.
        /// </summary>
        [DefaultString("")]
        CloseStock,
        [DefaultString("")]
        CmdID,
        /// <summary>
        /// CNDirect (167) is one of a family of members ending in Direct, among them CPDirect,
        /// CSDirect, DODirect, IVDirect, SODirect and XSDirect, scattered by spelling. Each of them
        /// has an empty caption.
        /// </summary>
        [DefaultString("")]
        CNDirect,
        /// <summary>
        /// CNType is 168 and CNTypeDescription is 169; DNType and DNTypeDescription follow the same
        /// pattern at 406 and 407.
        /// </summary>
        [DefaultString("C/N Type")]
        CNType,
        [DefaultString("C/N Type Description")]
        CNTypeDescription,
        /// <summary>
        /// colid (170) and collationid (171) are lowercase members with empty captions.
        /// </summary>
        [DefaultString("")]
        colid,
        [DefaultString("")]
        collationid,
        /// <summary>
        /// CompanyName, CompanyNameWithRegisterNo and CompanyNameWithRemark take 172 to 174 in that
        /// order.
        /// </summary>
        [DefaultString("Company Name")]
        CompanyName,
        [DefaultString("Company Name with Registration No.")]
        CompanyNameWithRegisterNo,
        [DefaultString("Company Name with Remark")]
        CompanyNameWithRemark,
        [DefaultString("")]
        compid,
        [DefaultString("")]
        ComponentName,
        /// <summary>
        /// Compressed is 177 and ComputerName is 178.
        /// </summary>
        [DefaultString("Is Compressed? (True or False)")]
        Compressed,
        [DefaultString("Computer Name")]
        ComputerName,
        [DefaultString("")]
        ConsignQty,
        [DefaultString("Contact")]
        Contact,
        [DefaultString("Contact Information")]
        ContactInfo,
        [DefaultString("")]
        contract,
        /// <summary>
        /// conversation_group_id (183) and conversation_handle (184) keep their underscores, and
        /// convgroup (185) is a distinct member.
        /// </summary>
        [DefaultString("")]
        conversation_group_id,
        [DefaultString("")]
        conversation_handle,
        [DefaultString("")]
        convgroup,
        [DefaultString("Cost")]
        Cost,
        /// <summary>
        /// CostingMethod is 187 and CostingMethodString is 188, the same name-plus-String pattern
        /// as DocType (417) and DocTypeString (418).
        /// </summary>
        [DefaultString("Costing Method")]
        CostingMethod,
        [DefaultString("Costing Method String")]
        CostingMethodString,
        [DefaultString("Cost Type")]
        CostType,
        [DefaultString("Count")]
        Count,
        [DefaultString("Counter")]
        Counter,
        /// <summary>
        /// CPBlockMessage (192) and CPBlockStatus (193) are the first of several Message/Status
        /// pairs, such as CSBlock, DOBlock, IVBlock and SOBlock, that each occupy two consecutive
        /// values, with Message first, and all have empty captions.
        /// </summary>
        [DefaultString("")]
        CPBlockMessage,
        [DefaultString("")]
        CPBlockStatus,
        [DefaultString("")]
        CPDirect,
        [DefaultString("Credit")]
        CR,
        /// <summary>
        /// created (196) is lowercase and separate from CreatedTime (197) and CreatedTimeStamp
        /// (198).
        /// </summary>
        [DefaultString("")]
        created,
        [DefaultString("Creation Time")]
        CreatedTime,
        [DefaultString("Creation Date and Time")]
        CreatedTimeStamp,
        [DefaultString("Creation User ID")]
        CreatedUserID,
        [DefaultString("Creation User Name")]
        CreatedUserName,
        [DefaultString("")]
        createlsn,
        /// <summary>
        /// CreditAsPositive (202) and CreditLimit (203) have empty captions, while
        /// CreditorCreditLimit at 227 has one.
        /// </summary>
        [DefaultString("")]
        CreditAsPositive,
        [DefaultString("")]
        CreditLimit,
        /// <summary>
        /// The Creditor group runs from CreditorAddress1 at 204 to CreditorWebURL at 256,
        /// fifty-three members. The Debtor group from DebtorAddress1 (293) to DebtorWebURL (345)
        /// has the same count, and most matching members are 89 apart. CreditorPriceCategory is 243
        /// and DebtorPriceCategory is 332. Because the agent members sit at different points in
        /// each group, the offset changes: CreditorRegisterNo is 248 but DebtorRegisterNo is 333,
        /// only 85 later.
        /// </summary>
        [DefaultString("Creditor Address 1")]
        CreditorAddress1,
        [DefaultString("Creditor Address 2")]
        CreditorAddress2,
        [DefaultString("Creditor Address 3")]
        CreditorAddress3,
        [DefaultString("Creditor Address 4")]
        CreditorAddress4,
        [DefaultString("Creditor Aging On Setting")]
        CreditorAgingOn,
        [DefaultString("Creditor Area Code")]
        CreditorAreaCode,
        [DefaultString("Creditor Area Description 2")]
        CreditorAreaDesc2,
        [DefaultString("Creditor Area Description")]
        CreditorAreaDescription,
        [DefaultString("Creditor Attention")]
        CreditorAttention,
        /// <summary>
        /// CreditorCode is 213, and its caption is "Creditor Account No.", so the caption text, not
        /// the member name, names the account number here.
        /// </summary>
        [DefaultString("Creditor Account No.")]
        CreditorCode, 
        [DefaultString("Creditor Company Name")]
        CreditorCompanyName,
        [DefaultString("Creditor Contact Information")]
        CreditorContactInfo,
        [DefaultString("Creditor Creation Date and Time")]
        CreditorCreatedTimestamp,
        [DefaultString("Creditor Creation User ID")]
        CreditorCreatedUserID,
        [DefaultString("Creditor Credit Limit")]
        CreditorCreditLimit,
        [DefaultString("Creditor Currency Code")]
        CreditorCurrencyCode,
        [DefaultString("Creditor Delivery Address 1")]
        CreditorDeliverAddress1,
        [DefaultString("Creditor Delivery Address 2")]
        CreditorDeliverAddress2,
        [DefaultString("Creditor Delivery Address 3")]
        CreditorDeliverAddress3,
        [DefaultString("Creditor Delivery Address 4")]
        CreditorDeliverAddress4,
        [DefaultString("Creditor Delivery Post Code")]
        CreditorDeliverPostCode,
        /// <summary>
        /// CreditorDesc2 (225) carries the caption "Creditor Company Name 2"; the member name is
        /// kept as it stands.
        /// </summary>
        [DefaultString("Creditor Company Name 2")]
        CreditorDesc2,
        [DefaultString("Creditor Display Credit Term")]
        CreditorDisplayTerm,
        [DefaultString("Creditor Email Address")]
        CreditorEmailAddress,
        [DefaultString("Creditor Purchase Tax Exemption Expiry Date")]
        CreditorExemptExpiryDate,
        [DefaultString("Creditor Purchase Tax Exemption No.")]
        CreditorExemptNo,
        [DefaultString("Creditor Fax 1")]
        CreditorFax1,
        [DefaultString("Creditor Fax 2")]
        CreditorFax2,
        [DefaultString("Creditor Last Modified Date and Time")]
        CreditorLastModified,
        [DefaultString("Creditor Last Modified User ID")]
        CreditorLastModifiedUserID,
        [DefaultString("Creditor Name in Document")]
        CreditorName,
        [DefaultString("Creditor Nature Of Business")]
        CreditorNatureOfBusiness,
        [DefaultString("Creditor Note")]
        CreditorNote,
        [DefaultString("Creditor Overdue Limit")]
        CreditorOverdueLimit,
        [DefaultString("Creditor Control Account No.")]
        CreditorParentAccNo,
        [DefaultString("Creditor Payment Amount")]
        CreditorPaymentAmt,
        [DefaultString("Creditor Phone 1")]
        CreditorPhone1,
        [DefaultString("Creditor Phone 2")]
        CreditorPhone2,
        [DefaultString("Creditor Post Code")]
        CreditorPostCode,
        [DefaultString("Creditor Price Category Setting")]
        CreditorPriceCategory,
        /// <summary>
        /// CreditorPurchaseAgent and its Desc2, Description and Signature members take 244 to 247.
        /// These are the four entries that shift the Creditor-to-Debtor offset, because the Debtor
        /// group places its sales agent members after DebtorRegisterNo.
        /// </summary>
        [DefaultString("Creditor Purchase Agent")]
        CreditorPurchaseAgent,
        [DefaultString("Creditor Purchase Agent Description 2")]
        CreditorPurchaseAgentDesc2,
        [DefaultString("Creditor Purchase Agent Description")]
        CreditorPurchaseAgentDescription,
        [DefaultString("Creditor Purchase Agent Signature")]
        CreditorPurchaseAgentSignature,
        [DefaultString("Creditor Company Registration No.")]
        CreditorRegisterNo,
        [DefaultString("Creditor Statement Type Setting")]
        CreditorStatementType,
        [DefaultString("Creditor Company Tax/GST Registration No.")]
        CreditorTaxRegisterNo,
        [DefaultString("Creditor Tax Code")]
        CreditorTaxType,
        /// <summary>
        /// CreditorInclusiveTax (252) follows CreditorTaxType (251) rather than sitting in
        /// alphabetical position, and DebtorInclusiveTax (341) follows DebtorTaxType (340) the same
        /// way.
        /// </summary>
        [DefaultString("Creditor Inclusive Tax")]
        CreditorInclusiveTax,
        [DefaultString("Creditor Type")]
        CreditorType, 
        [DefaultString("Creditor Type Description 2")]
        CreditorTypeDesc2,
        [DefaultString("Creditor Type Description")]
        CreditorTypeDescription,
        [DefaultString("Creditor Web URL")]
        CreditorWebURL,
        /// <summary>
        /// The lowercase cr members from crend (257) to crypto (268) are interrupted by Criteria,
        /// CriteriaKey, CriteriaName and CriteriaType at 259 to 262, because declaration order
        /// mixes upper- and lowercase names by spelling.
        /// </summary>
        [DefaultString("")]
        crend,
        [DefaultString("")]
        crerrors,
        [DefaultString("Criteria")]
        Criteria,
        [DefaultString("Criteria Key")]
        CriteriaKey,
        [DefaultString("Criteria Name")]
        CriteriaName,
        [DefaultString("Criteria Type")]
        CriteriaType,
        [DefaultString("")]
        crrows,
        [DefaultString("")]
        crschver,
        [DefaultString("")]
        crstart,
        [DefaultString("")]
        crtsnext,
        [DefaultString("")]
        crtype,
        [DefaultString("")]
        crypto,
        /// <summary>
        /// CSBlockMessage (269) and CSBlockStatus (270) form another empty-caption Message/Status
        /// pair.
        /// </summary>
        [DefaultString("")]
        CSBlockMessage,
        [DefaultString("")]
        CSBlockStatus,
        [DefaultString("")]
        CSDirect,
        /// <summary>
        /// CSGNDocKey (272) and CSGNQty (273) have empty captions; AfterCSGNQty, with the same
        /// stem, is far earlier at 18.
        /// </summary>
        [DefaultString("")]
        CSGNDocKey,
        [DefaultString("")]
        CSGNQty,
        /// <summary>
        /// CurrentBalance at 274 comes before CurrencyCode at 275, so this stretch is not in strict
        /// alphabetical order either.
        /// </summary>
        [DefaultString("Current Balance")]
        CurrentBalance,
        [DefaultString("Currency Code")]
        CurrencyCode,
        [DefaultString("Currency Rate")]
        CurrencyRate,
        [DefaultString("Currency Symbol")]
        CurrencySymbol,
        /// <summary>
        /// CurrencyWord is 278 and CurrencyWord2 is 279.
        /// </summary>
        [DefaultString("Currency Word")]
        CurrencyWord,
        [DefaultString("Currency Word 2")]
        CurrencyWord2,
        /// <summary>
        /// CurrentCredit (280) and CurrentOverdue (281) have empty captions.
        /// </summary>
        [DefaultString("")]
        CurrentCredit,
        [DefaultString("")]
        CurrentOverdue,
        [DefaultString("Customer Item Code")]
        CustomerItemCode,
        [DefaultString("Data")]
        Data,
        /// <summary>
        /// dataspace (284), dbid (285) and DBName (286) are separate members with empty captions.
        /// </summary>
        [DefaultString("")]
        dataspace,
        [DefaultString("")]
        dbid,
        [DefaultString("")]
        DBName,
        [DefaultString("")]
        DCPayment,
        /// <summary>
        /// DEAccDesc2, DEAccDescription and DEAccNo take 288 to 290, while DEKey with the same
        /// prefix is at 347.
        /// </summary>
        [DefaultString("Double Entry Account Description 2")]
        DEAccDesc2,
        [DefaultString("Double Entry Account Description")]
        DEAccDescription,
        [DefaultString("Double Entry Account No.")]
        DEAccNo,
        /// <summary>
        /// DealWith is 291, and its caption "Pay To/Receive From" shares no words with the member
        /// name.
        /// </summary>
        [DefaultString("Pay To/Receive From")]
        DealWith,
        /// <summary>
        /// DebtorAccNo at 292 and DebtorCode at 302 both carry "Debtor Account No.", so one caption
        /// maps to two integers.
        /// </summary>
        [DefaultString("Debtor Account No.")]
        DebtorAccNo,
        /// <summary>
        /// The Debtor group mirrors the Creditor group: DebtorAddress1 is 293, 89 above
        /// CreditorAddress1 at 204.
        /// </summary>
        [DefaultString("Debtor Address 1")]
        DebtorAddress1,
        [DefaultString("Debtor Address 2")]
        DebtorAddress2,
        [DefaultString("Debtor Address 3")]
        DebtorAddress3,
        [DefaultString("Debtor Address 4")]
        DebtorAddress4,
        [DefaultString("Debtor Aging On Setting")]
        DebtorAgingOn,
        [DefaultString("Debtor Area Code")]
        DebtorAreaCode,
        [DefaultString("Debtor Area Description 2")]
        DebtorAreaDesc2,
        [DefaultString("Debtor Area Description")]
        DebtorAreaDescription,
        [DefaultString("Debtor Attention")]
        DebtorAttention,
        [DefaultString("Debtor Account No.")]
        DebtorCode, 
        [DefaultString("Debtor Company Name")]
        DebtorCompanyName,
        [DefaultString("Debtor Contact Information")]
        DebtorContactInfo,
        [DefaultString("Debtor Creation Date and Time")]
        DebtorCreatedTimestamp,
        [DefaultString("Debtor Creation User ID")]
        DebtorCreatedUserID,
        [DefaultString("Debtor Credit Limit")]
        DebtorCreditLimit,
        [DefaultString("Debtor Currency Code")]
        DebtorCurrencyCode,
        [DefaultString("Debtor Delivery Address 1")]
        DebtorDeliverAddress1,
        [DefaultString("Debtor Delivery Address 2")]
        DebtorDeliverAddress2,
        [DefaultString("Debtor Delivery Address 3")]
        DebtorDeliverAddress3,
        [DefaultString("Debtor Delivery Address 4")]
        DebtorDeliverAddress4,
        [DefaultString("Debtor Delivery Post Code")]
        DebtorDeliverPostCode,
        [DefaultString("Debtor Company Name 2")]
        DebtorDesc2,
        [DefaultString("Debtor Display Credit Term")]
        DebtorDisplayTerm,
        [DefaultString("Debtor Email Address")]
        DebtorEmailAddress,
        [DefaultString("Debtor Sales Tax Exemption Expiry Date")]
        DebtorExemptExpiryDate,
        [DefaultString("Debtor Sales Tax Exemption No.")]
        DebtorExemptNo,
        [DefaultString("Debtor Fax 1")]
        DebtorFax1,
        [DefaultString("Debtor Fax 2")]
        DebtorFax2,
        [DefaultString("Debtor Last Modified Date and Time")]
        DebtorLastModified,
        [DefaultString("Debtor Last Modified User ID")]
        DebtorLastModifiedUserID,
        [DefaultString("Debtor Name in Document")]
        DebtorName,
        [DefaultString("Debtor Nature Of Business")]
        DebtorNatureOfBusiness,
        [DefaultString("Debtor Note")]
        DebtorNote,
        [DefaultString("Debtor Overdue Limit")]
        DebtorOverdueLimit,
        [DefaultString("Debtor Control Account No.")]
        DebtorParentAccNo,
        [DefaultString("Debtor Payment Amount")]
        DebtorPaymentAmt,
        [DefaultString("Debtor Phone 1")]
        DebtorPhone1,
        [DefaultString("Debtor Phone 2")]
        DebtorPhone2,
        [DefaultString("Debtor Post Code")]
        DebtorPostCode,
        /// <summary>
        /// DebtorPriceCategory (332) is directly followed by DebtorRegisterNo (333) and then the
        /// four DebtorSalesAgent members (334 to 337). The Creditor group instead puts its agent
        /// members before its register number.
        /// </summary>
        [DefaultString("Debtor Price Category Setting")]
        DebtorPriceCategory,
        [DefaultString("Debtor Company Registration No.")]
        DebtorRegisterNo,
        [DefaultString("Debtor Sales Agent")]
        DebtorSalesAgent,
        [DefaultString("Debtor Sales Agent Description 2")]
        DebtorSalesAgentDesc2,
        [DefaultString("Debtor Sales Agent Description")]
        DebtorSalesAgentDescription,
        [DefaultString("Debtor Sales Agent Signature")]
        DebtorSalesAgentSignature,
        [DefaultString("Debtor Statement Type Setting")]
        DebtorStatementType,
        [DefaultString("Debtor Company Tax/GST Registration No.")]
        DebtorTaxRegisterNo,
        [DefaultString("Debtor Tax Code")]
        DebtorTaxType,        
        [DefaultString("Debtor Inclusive Tax")]
        DebtorInclusiveTax,        
        [DefaultString("Debtor Type")]
        DebtorType, 
        [DefaultString("Debtor Type Description 2")]
        DebtorTypeDesc2,
        [DefaultString("Debtor Type Description")]
        DebtorTypeDescription,
        [DefaultString("Debtor Web URL")]
        DebtorWebURL,
        /// <summary>
        /// defval (346) is lowercase with an empty caption.
        /// </summary>
        [DefaultString("")]
        defval,
        [DefaultString("")]
        DEKey,
        /// <summary>
        /// DeliverAddr1 to DeliverAddr4 take 348 to 351, followed by DeliverContact, DeliverFax1,
        /// DeliverPhone1 and DeliverPostCode at 352 to 355. There is no Fax2 or Phone2 member in
        /// this group.
        /// </summary>
        [DefaultString("Delivery Address 1")]
        DeliverAddr1,
        [DefaultString("Delivery Address 2")]
        DeliverAddr2,
        [DefaultString("Delivery Address 3")]
        DeliverAddr3,
        [DefaultString("Delivery Address 4")]
        DeliverAddr4,
        [DefaultString("Delivery Contact Person")]
        DeliverContact,
        [DefaultString("Delivery Fax No.")]
        DeliverFax1,
        [DefaultString("Delivery Phone No.")]
        DeliverPhone1,
        [DefaultString("Delivery Post Code")]
        DeliverPostCode,
        /// <summary>
        /// The Delivery group runs from DeliveryDate (356) to DeliveryUOM (361). DeliveryRate and
        /// DeliveryUOM have empty captions, like OrderRate and OrderUOM at 988 and 989.
        /// </summary>
        [DefaultString("Delivery Date")]
        DeliveryDate,
        [DefaultString("Delivery Quantity")]
        DeliveryQty,
        [DefaultString("")]
        DeliveryRate,
        [DefaultString("Delivery Status")]
        DeliveryStatus,        
        [DefaultString("Delivery Term")]
        DeliveryTerm,
        [DefaultString("")]
        DeliveryUOM,
        [DefaultString("Deny Users")]
        DenyUsers,
        [DefaultString("Department")]
        Department,
        /// <summary>
        /// depid (364) and depsubid (367) enclose DepositDocKey and DepositPaymentMethod at 365 and
        /// 366, again because of mixed-case ordering.
        /// </summary>
        [DefaultString("")]
        depid,
        [DefaultString("")]
        DepositDocKey,
        [DefaultString("")]
        DepositPaymentMethod,
        [DefaultString("")]
        depsubid,
        /// <summary>
        /// DeptDesc2, DeptDescription and DeptNo take 368 to 370.
        /// </summary>
        [DefaultString("Department Description 2")]
        DeptDesc2,
        [DefaultString("Department Description")]
        DeptDescription,
        [DefaultString("Department No.")]
        DeptNo, 
        [DefaultString("")]
        deriv,
        /// <summary>
        /// Desc2 is 372 and Description is 373, with Desc2 declared first, a pattern repeated for
        /// DEAcc, Dept, Location and Project.
        /// </summary>
        [DefaultString("Description 2")]
        Desc2,
        [DefaultString("Description")]
        Description,
        [DefaultString("Detail")]
        Detail,
        /// <summary>
        /// DetailDiscount is 375 and DetailDiscount1 to DetailDiscount4 are 376 to 379, so the
        /// suffix is the value minus 375.
        /// </summary>
        [DefaultString("Detail Discount")]
        DetailDiscount,
        [DefaultString("Detail Discount 1")]
        DetailDiscount1,
        [DefaultString("Detail Discount 2")]
        DetailDiscount2,
        [DefaultString("Detail Discount 3")]
        DetailDiscount3,
        [DefaultString("Detail Discount 4")]
        DetailDiscount4,
        [DefaultString("Detail Sorting ID")]
        DetailSortID,
        [DefaultString("Device ID")]
        DeviceID,
        /// <summary>
        /// The members from dflt (382) to diffbasetime (388) are lowercase with empty captions.
        /// </summary>
        [DefaultString("")]
        dflt,
        [DefaultString("")]
        dfltsch,
        [DefaultString("")]
        diagid,
        [DefaultString("")]
        diffbaseguid,
        [DefaultString("")]
        diffbaselsn,
        [DefaultString("")]
        diffbaseseclsn,
        [DefaultString("")]
        diffbasetime,
        /// <summary>
        /// DirectFax (389) and DirectPhone (390) differ from MemberDirectFax and MemberDirectPhone
        /// at 891 and 892, which carry their own captions.
        /// </summary>
        [DefaultString("Direct Fax Number")]
        DirectFax,
        [DefaultString("Direct Phone Number")]
        DirectPhone,
        [DefaultString("Discontinued")]
        Discontinued,
        /// <summary>
        /// Discount (392), DiscountAmt (393), DiscountDays (394) and DiscountPercent (395) are four
        /// separate columns.
        /// </summary>
        [DefaultString("Discount")]
        Discount,
        [DefaultString("Discount Amount")]
        DiscountAmt,
        [DefaultString("Discount Days")]
        DiscountDays,
        [DefaultString("Discount Percentage")]
        DiscountPercent,
        /// <summary>
        /// Dismantled is 396 and DismantledQty is 397.
        /// </summary>
        [DefaultString("Dismantled")]
        Dismantled,
        [DefaultString("Dismantled Quantity")]
        DismantledQty,
        [DefaultString("Display Credit Term")]
        DisplayTerm,
        /// <summary>
        /// DisposalKey (399) and DisposalValue (400) have empty captions; LocalDisposalValue, also
        /// empty, is at 800.
        /// </summary>
        [DefaultString("")]
        DisposalKey,
        [DefaultString("")]
        DisposalValue,
        /// <summary>
        /// dlgerr, dlgid, dlgopened and dlgtimer take 401 to 404, all with empty captions.
        /// </summary>
        [DefaultString("")]
        dlgerr,
        [DefaultString("")]
        dlgid,
        [DefaultString("")]
        dlgopened,
        [DefaultString("")]
        dlgtimer,
        [DefaultString("")]
        DNDirect,
        [DefaultString("D/N Type")]
        DNType,
        [DefaultString("D/N Type Description")]
        DNTypeDescription,
        [DefaultString("Date of Birth")]
        DOB,
        [DefaultString("")]
        DOBlockMessage,
        [DefaultString("")]
        DOBlockStatus,
        /// <summary>
        /// DocDate is 411 and DocDate2 is 412, with caption "Original Document Date", so the suffix
        /// 2 does not follow the "Document Date 2" style used by DocNo2 at 415.
        /// </summary>
        [DefaultString("Document Date")]
        DocDate,
        [DefaultString("Original Document Date")]
        DocDate2,
        /// <summary>
        /// DocKey (413), DocNo (414), DocNo2 (415) and DocName (416) are declared with DocName
        /// after DocNo2, outside alphabetical order.
        /// </summary>
        [DefaultString("Document Key")]
        DocKey,
        [DefaultString("Document No.")]
        DocNo,
        [DefaultString("Document No. 2")]
        DocNo2,
        [DefaultString("Document Name")]
        DocName,
        [DefaultString("Document Type")]
        DocType,
        [DefaultString("Document Type String")]
        DocTypeString,
        [DefaultString("")]
        DODirect,
        /// <summary>
        /// DODocKey, DODocNo and DODtlKey take 420 to 422, the same Key/No/DtlKey layout used by
        /// AODocKey to AODtlKey at 32 to 34.
        /// </summary>
        [DefaultString("D/O Document Key")]
        DODocKey,
        [DefaultString("D/O Document No.")]
        DODocNo,
        [DefaultString("D/O Detail Key")]
        DODtlKey,
        [DefaultString("Debit")]
        DR,
        [DefaultString("")]
        DRDirect,
        /// <summary>
        /// droplsn (425) belongs to a group of lowercase names ending in lsn, such as backuplsn,
        /// createlsn and lastupdatelsn, which are spread by spelling across the enum.
        /// </summary>
        [DefaultString("")]
        droplsn,
        [DefaultString("")]
        DRPKey,
        /// <summary>
        /// DtlKey is 427 and DtlType is 428.
        /// </summary>
        [DefaultString("Detail Key")]
        DtlKey,
        [DefaultString("Detail Type")]
        DtlType,
        [DefaultString("Document Due Date")]
        DueDate,
        /// <summary>
        /// Duty is 430 and DutyRate is 431.
        /// </summary>
        [DefaultString("Duty")]
        Duty,
        [DefaultString("Duty Rate")]
        DutyRate,
        /// <summary>
        /// Email (432) and EmailAddress (433) are distinct members with different captions.
        /// </summary>
        [DefaultString("Email")]
        Email,
        [DefaultString("Email Address")]
        EmailAddress,
        [DefaultString("Enable")]
        Enable,
        /// <summary>
        /// EncodedCost is 435; encrtype (436) and EncryptionKey (437) follow it, with EncryptionKey
        /// having an empty caption.
        /// </summary>
        [DefaultString("Encoded Cost")]
        EncodedCost,
        [DefaultString("")]
        encrtype,
        [DefaultString("")]
        EncryptionKey,
        [DefaultString("End Date")]
        EndDate,
        [DefaultString("")]
        enddlgseq,
        [DefaultString("")]
        enqtime,
        [DefaultString("")]
        EntryType,
        [DefaultString("Estimated Delivery Date")]
        EstimatedDeliveryDate,
        /// <summary>
        /// EventDateTime, EventKey, EventMessage and EventType take 443 to 446, all with empty
        /// captions.
        /// </summary>
        [DefaultString("")]
        EventDateTime,
        [DefaultString("")]
        EventKey,
        [DefaultString("")]
        EventMessage,
        [DefaultString("")]
        EventType,
        [DefaultString("")]
        ExemptNo,
        [DefaultString("Expected Completed Date")]
        ExpectedCompletedDate,
        [DefaultString("")]
        ExpiredDays,
        [DefaultString("Expiry Date")]
        ExpiryDate,
        /// <summary>
        /// ExTax is 451, with ExTaxCR at 452 and ExTaxDR at 453. The same base, CR, DR order is
        /// used for LocalExTax (801 to 803), NetTotal (936 to 938) and TaxableAmt with TaxableCR
        /// and TaxableDR.
        /// </summary>
        [DefaultString("Exclusive Tax Amount")]
        ExTax,
        [DefaultString("Exclusive Tax Amount Credit")]
        ExTaxCR,
        [DefaultString("Exclusive Tax Amount Debit")]
        ExTaxDR,
        /// <summary>
        /// ExternalLink is 454; its caption flags the column as multi-line text, which, like the
        /// other caption hints, exists only in the string.
        /// </summary>
        [DefaultString("External Link (Multi-Lines Text)")]
        ExternalLink,
        [DefaultString("")]
        farbrkrinst,
        [DefaultString("")]
        farprincid,
        [DefaultString("")]
        farsvc,
        /// <summary>
        /// Fax1 is 458 and Fax2 is 459.
        /// </summary>
        [DefaultString("Fax No. 1")]
        Fax1,
        [DefaultString("Fax No. 2")]
        Fax2,
        /// <summary>
        /// FCGainAccount (460) and FCLossAccount (461) sit well away from UnrealizedGainAccount
        /// (1462) and UnrealizedLossAccount (1464).
        /// </summary>
        [DefaultString("Foreign Exchange Gain Account")]
        FCGainAccount,
        [DefaultString("Foreign Exchange Loss Account")]
        FCLossAccount,
        [DefaultString("")]
        FCRevalueKey,
        /// <summary>
        /// The lowercase members from fgid (463) to fillfact (472) all have empty captions.
        /// </summary>
        [DefaultString("")]
        fgid,
        [DefaultString("")]
        fgidfs,
        [DefaultString("")]
        FieldName,
        [DefaultString("")]
        FieldType,
        [DefaultString("")]
        FIFOCostKey,
        [DefaultString("")]
        fileguid,
        [DefaultString("")]
        fileid,
        [DefaultString("")]
        filename,
        [DefaultString("")]
        filestate,
        [DefaultString("")]
        filetype,
        [DefaultString("")]
        fillfact,
        /// <summary>
        /// FilterByPurchaseAgent (474), FilterBySalesAgent (475) and FilterName (476) have empty
        /// captions.
        /// </summary>
        [DefaultString("")]
        FilterByPurchaseAgent,
        [DefaultString("")]
        FilterBySalesAgent,
        [DefaultString("")]
        FilterName,
        /// <summary>
        /// FinalTotal is 477. The spelled-out variants follow in two blocks of seven, first with
        /// the currency word at 478 to 484, then without it at 485 to 491. A language and its
        /// NoCurrencyWord form are always seven apart, for example FinalTotalInEnglish at 479 and
        /// FinalTotalInEnglishNoCurrencyWord at 486.
        /// </summary>
        [DefaultString("Final Total")]
        FinalTotal,
        [DefaultString("Final Total Amount In Current Culture Info")]
        FinalTotalInCurrentCultureInfo,
        [DefaultString("Final Total Amount In English")]
        FinalTotalInEnglish,
        [DefaultString("Final Total Amount In Bahasa")]
        FinalTotalInBahasa,
        [DefaultString("Final Total Amount In Indonesian")]
        FinalTotalInIndonesian,
        [DefaultString("Final Total Amount In Burmese")]
        FinalTotalInBurmese,
        [DefaultString("Final Total Amount In Simplified Chinese")]
        FinalTotalInChineseSim,
        [DefaultString("Final Total Amount In Traditional Chinese")]
        FinalTotalInChineseTra,
        [DefaultString("Final Total Amount In Current Culture Info Without Currency Word")]
        FinalTotalInCurrentCultureInfoNoCurrencyWord,
        [DefaultString("Final Total Amount In English Without Currency Word")]
        FinalTotalInEnglishNoCurrencyWord,
        [DefaultString("Final Total Amount In Bahasa Without Currency Word")]
        FinalTotalInBahasaNoCurrencyWord,
        [DefaultString("Final Total Amount In Indonesian Without Currency Word")]
        FinalTotalInIndonesianNoCurrencyWord,
        [DefaultString("Final Total Amount In Burmese Without Currency Word")]
        FinalTotalInBurmeseNoCurrencyWord,
        [DefaultString("Final Total Amount In Simplified Chinese Without Currency Word")]
        FinalTotalInChineseSimNoCurrencyWord,
        [DefaultString("Final Total Amount In Traditional Chinese Without Currency Word")]
        FinalTotalInChineseTraNoCurrencyWord,
        /// <summary>
        /// finitiator (492) and initiator (667) are separate lowercase members, as are firstoorder
        /// (493) and lastoorder (767).
        /// </summary>
        [DefaultString("")]
        finitiator,
        [DefaultString("")]
        firstoorder,
        [DefaultString("")]
        firstupdatelsn,
        /// <summary>
        /// FiscalYearName is 495.
        /// </summary>
        [DefaultString("Name of Fiscal Year")]
        FiscalYearName,
        /// <summary>
        /// FixedAssetAccNo at 496 shares its caption with AssetAccNo at 49.
        /// </summary>
        [DefaultString("Fixed Asset Account No.")]
        FixedAssetAccNo,
        [DefaultString("Fixed Detail Discount")]
        FixedDetailDiscount,
        [DefaultString("Fixed Price")]
        FixedPrice,
        [DefaultString("Float Days")]
        FloatDay,
        /// <summary>
        /// The FOC group runs from FOCDtlKey (500) to FOCUnitCost (505). FOCTransferedPOQty at 503
        /// has an empty caption, while FOCTransferedQty at 504 has one; the spelling of these names
        /// is used as it stands.
        /// </summary>
        [DefaultString("F.O.C. Detail Key")]
        FOCDtlKey,
        [DefaultString("F.O.C. Level")]
        FOCLevel,
        [DefaultString("F.O.C. Quantity in basic unit")]
        FOCQty,        
        [DefaultString("")]
        FOCTransferedPOQty,
        [DefaultString("F.O.C. Quantity in basic unit that has been transfered")]
        FOCTransferedQty, 
        [DefaultString("F.O.C. Unit Cost")]
        FOCUnitCost,
        [DefaultString("Folder Name")]
        FolderName,
        /// <summary>
        /// FontColor, FontName, FontSize and FontStyle take 507 to 510.
        /// </summary>
        [DefaultString("Font Color")]
        FontColor,
        [DefaultString("Font Name")]
        FontName,
        [DefaultString("Font Size")]
        FontSize,
        [DefaultString("Font Style")]
        FontStyle,
        /// <summary>
        /// Each footer has six members in the fixed order Amt, LocalAmt, LocalTax, Param, Tax,
        /// TaxType, and footer n starts at 511 plus 6 times (n minus 1). Footer2Amt is therefore
        /// 517 and Footer3TaxType is 523 plus 5, or 528.
        /// </summary>
        [DefaultString("Footer 1 Amount")]
        Footer1Amt,
        [DefaultString("Footer 1 Local Amount")]
        Footer1LocalAmt,
        [DefaultString("Footer 1 Local Tax Amount")]
        Footer1LocalTax,
        [DefaultString("Footer 1 Parameter")]
        Footer1Param,
        [DefaultString("Footer 1 Tax Amount")]
        Footer1Tax,
        [DefaultString("Footer 1 Tax Code")]
        Footer1TaxType,
        [DefaultString("Footer 2 Amount")]
        Footer2Amt,
        [DefaultString("Footer 2 Local Amount")]
        Footer2LocalAmt,
        [DefaultString("Footer 2 Local Tax Amount")]
        Footer2LocalTax,
        [DefaultString("Footer 2 Parameter")]
        Footer2Param,
        [DefaultString("Footer 2 Tax Amount")]
        Footer2Tax,
        [DefaultString("Footer 2 Tax Code")]
        Footer2TaxType,
        [DefaultString("Footer 3 Amount")]
        Footer3Amt,
        [DefaultString("Footer 3 Local Amount")]
        Footer3LocalAmt,
        [DefaultString("Footer 3 Local Tax Amount")]
        Footer3LocalTax,
        [DefaultString("Footer 3 Parameter")]
        Footer3Param,
        [DefaultString("Footer 3 Tax Amount")]
        Footer3Tax,
        [DefaultString("Footer 3 Tax Code")]
        Footer3TaxType,
        /// <summary>
        /// FooterName is 529, directly after the last footer member.
        /// </summary>
        [DefaultString("Footer Name")]
        FooterName,
        /// <summary>
        /// ForConsignment (530) and ForecastDueDate (531) have empty captions, and ForSale, with a
        /// similar prefix, is at 542.
        /// </summary>
        [DefaultString("")]
        ForConsignment,
        [DefaultString("")]
        ForecastDueDate,
        /// <summary>
        /// ForeignCharges (532) and LocalCharges (795) are a foreign/local pair, but they are far
        /// apart in value.
        /// </summary>
        [DefaultString("Charges in Foreign Currency")]
        ForeignCharges,
        /// <summary>
        /// ForfeitedAccNo, ForfeitedAmt and ForfeitedDate take 533 to 535 with empty captions, as
        /// does HasForfeit at 631.
        /// </summary>
        [DefaultString("")]
        ForfeitedAccNo,
        [DefaultString("")]
        ForfeitedAmt,
        [DefaultString("")]
        ForfeitedDate,
        /// <summary>
        /// forkguid, forklsn and forkvc take 536 to 538, and redostartforkguid at 1149 is a
        /// separate member.
        /// </summary>
        [DefaultString("")]
        forkguid,
        [DefaultString("")]
        forklsn,
        [DefaultString("")]
        forkvc,
        /// <summary>
        /// Format (539), FormName (540) and Formula (541) are three separate columns.
        /// </summary>
        [DefaultString("Format")]
        Format,
        [DefaultString("Form Name")]
        FormName,
        [DefaultString("Formula")]
        Formula,
        [DefaultString("")]
        ForSale,
        /// <summary>
        /// fragment_bitmap (543) and fragment_size (544) keep their underscores; next_fragment is
        /// at 941.
        /// </summary>
        [DefaultString("")]
        fragment_bitmap,
        [DefaultString("")]
        fragment_size,
        [DefaultString("Frequency")]
        Frequency,
        /// <summary>
        /// FromAODtlKey at 546 and FromASMOrderDtlKey at 549 both carry "From Stock Assembly Order
        /// Detail Key", so one caption maps to two integers.
        /// </summary>
        [DefaultString("From Stock Assembly Order Detail Key")]
        FromAODtlKey,
        [DefaultString("From Area Code")]
        FromAreaCode,
        [DefaultString("From Stock Assembly Order Document Key")]
        FromASMOrderDocKey,
        [DefaultString("From Stock Assembly Order Detail Key")]
        FromASMOrderDtlKey,
        [DefaultString("From Branch Code")]
        FromBranchCode,
        [DefaultString("")]
        frombrkrinst,
        /// <summary>
        /// FromDate is 552 and ToDate is 1376, 824 apart, and FromDebtorCode (554) and ToDebtorCode
        /// (1378) keep that gap. FromDebtorType (556) and ToDebtorType (1381) do not, because
        /// ToDebtorRate (1380) has no From counterpart, so no fixed offset converts a From member
        /// to its To member.
        /// </summary>
        [DefaultString("From Date")]
        FromDate,
        [DefaultString("From Date and Time")]
        FromDateTime,
        [DefaultString("From Debtor Code")]
        FromDebtorCode,
        [DefaultString("From Debtor Name")]
        FromDebtorName,
        [DefaultString("From Debtor Type")]
        FromDebtorType,
        [DefaultString("From Department No.")]
        FromDeptNo,
        [DefaultString("From Document Key")]
        FromDocDtlKey,
        [DefaultString("")]
        FromDocKey,
        [DefaultString("From Document No.")]
        FromDocNo,
        [DefaultString("From Document Type")]
        FromDocType,
        /// <summary>
        /// The From document number members run FromDODocNo (562), FromIVDocNo, FromQTDocNo,
        /// FromSODocNo, then FromGRDocNo, FromPIDocNo, FromPODocNo, FromRQDocNo (569), in a fixed
        /// order that is not alphabetical.
        /// </summary>
        [DefaultString("From D/O No.")]
        FromDODocNo,
        [DefaultString("From Invoice No.")]
        FromIVDocNo,
        [DefaultString("From Quotation No.")]
        FromQTDocNo,
        [DefaultString("From S/O No.")]
        FromSODocNo,
        [DefaultString("From Goods Received Note No.")]
        FromGRDocNo,
        [DefaultString("From Purchase Invoice No.")]
        FromPIDocNo,
        [DefaultString("From Purchase Order No.")]
        FromPODocNo,
        [DefaultString("From Request Quotation No.")]
        FromRQDocNo,
        [DefaultString("From Detail Key")]
        FromDtlKey,
        /// <summary>
        /// FromItemCode is 571, with trailing whitespace after its attribute that has no effect on
        /// the value.
        /// </summary>
        [DefaultString("From Item Code")]        
        FromItemCode,
        [DefaultString("From Item Group")]
        FromItemGroup,
        [DefaultString("From Item Type")]
        FromItemType,
        /// <summary>
        /// FromLocation (574) to FromLocationPostCode (587) are fourteen members in the same order
        /// as ToLocation (1403) to ToLocationPostCode (1416), and each pair is exactly 829 apart,
        /// so FromLocationNote (584) maps to ToLocationNote (1413). The plain Location group (830
        /// to 845) has two extra members, LocationBalQty and LocationFilter, and does not line up
        /// the same way.
        /// </summary>
        [DefaultString("From Location")]
        FromLocation,
        [DefaultString("From Location Address 1")]
        FromLocationAddr1,
        [DefaultString("From Location Address 2")]
        FromLocationAddr2,
        [DefaultString("From Location Address 3")]
        FromLocationAddr3,
        [DefaultString("From Location Address 4")]
        FromLocationAddr4,
        [DefaultString("From Location Contact")]
        FromLocationContact,
        [DefaultString("From Location Description 2")]
        FromLocationDesc2,
        [DefaultString("From Location Description")]
        FromLocationDescription,
        [DefaultString("From Location Fax 1")]
        FromLocationFax1,
        [DefaultString("From Location Fax 2")]
        FromLocationFax2,
        [DefaultString("From Location Note")]
        FromLocationNote,
        [DefaultString("From Location Phone 1")]
        FromLocationPhone1,
        [DefaultString("From Location Phone 2")]
        FromLocationPhone2,
        [DefaultString("From Location Post Code")]
        FromLocationPostCode,
        [DefaultString("From Price Category")]
        FromPriceCategory,
        [DefaultString("From Project No.")]
        FromProjNo,
        [DefaultString("From Quantity")]
        FromQty,
        [DefaultString("From Sales Agent")]
        FromSalesAgent,
        [DefaultString("From Serial No.")]
        FromSerialNo,
        /// <summary>
        /// FromSODocList is 593 and FromSODtlKey is 594.
        /// </summary>
        [DefaultString("From S/O Document List")]
        FromSODocList,
        [DefaultString("From S/O Detail Key")]
        FromSODtlKey,
        [DefaultString("")]
        fromsvc,
        [DefaultString("From Time")]
        FromTime,
        [DefaultString("From UOM")]
        FromUOM,
        /// <summary>
        /// FullTransferFromDocList (598) has an empty caption, while FullTransferOption (599) has
        /// one.
        /// </summary>
        [DefaultString("")]
        FullTransferFromDocList,
        [DefaultString("Full Transfer Option")]
        FullTransferOption,
        [DefaultString("")]
        FunctionName,
        /// <summary>
        /// FurtherDescription is 601, and its caption marks it as rich text; ItemFurtherDescription
        /// at 725 has a different caption.
        /// </summary>
        [DefaultString("Further Description (Rich Text)")]
        FurtherDescription,
        /// <summary>
        /// GainLoss, GainLossDate and GainLossJournalType take 602 to 604.
        /// </summary>
        [DefaultString("Gain/Loss")]
        GainLoss,
        [DefaultString("Gain/Loss Date")]
        GainLossDate,
        [DefaultString("Foreign Exchange Journal Type")]
        GainLossJournalType,
        [DefaultString("")]
        GEQty,
        [DefaultString("")]
        GLDtlKey,
        [DefaultString("Global Code")]
        GlobalCode,
        /// <summary>
        /// GLSourceKey (608) and GLSourceType (609) are separate from SourceKey (1277) and
        /// SourceType (1278).
        /// </summary>
        [DefaultString("Source Document Key in GLDTL")]
        GLSourceKey,
        [DefaultString("Source Document Type in GLDTL")]
        GLSourceType,
        /// <summary>
        /// GNBlockMessage (610) and GNBlockStatus (611) form another empty-caption Message/Status
        /// pair.
        /// </summary>
        [DefaultString("")]
        GNBlockMessage,
        [DefaultString("")]
        GNBlockStatus,
        /// <summary>
        /// grantee (612) and grantor (613) are lowercase members with empty captions.
        /// </summary>
        [DefaultString("")]
        grantee,
        [DefaultString("")]
        grantor,
        [DefaultString("")]
        GRDirect,
        /// <summary>
        /// Group (615) starts a run that goes GroupBy, GroupID, GroupIDDisplay, GroupIDName,
        /// GroupIDDescription, GroupDebtorCode (621); GroupIDName comes before GroupIDDescription,
        /// so the order is not alphabetical.
        /// </summary>
        [DefaultString("Group")]
        Group,
        [DefaultString("Group By")]
        GroupBy,
        [DefaultString("Grouping ID")]
        GroupID,
        [DefaultString("Grouping ID for display purpose")]
        GroupIDDisplay,
        [DefaultString("Grouping Name")]
        GroupIDName,
        [DefaultString("Grouping Description")]
        GroupIDDescription,
        [DefaultString("Debtor Group Company Account No.")]
        GroupDebtorCode,        
        /// <summary>
        /// growth (622) and grpid (623) have empty captions.
        /// </summary>
        [DefaultString("")]
        growth,
        [DefaultString("")]
        grpid,
        [DefaultString("")]
        GTDirect,
        /// <summary>
        /// Guests (625), guid (626) and handle (627) have empty captions.
        /// </summary>
        [DefaultString("")]
        Guests,
        [DefaultString("")]
        guid,
        [DefaultString("")]
        handle,
        [DefaultString("")]
        HandOverDate,
        /// <summary>
        /// The Has members run from HasBatchNo (629) to HasValueTaxableAmt (636). The lowercase
        /// member hash sits among them at 632, between HasForfeit and HasPromoter, so it is placed
        /// by spelling regardless of case.
        /// </summary>
        [DefaultString("Controlled by Batch No.? (True or False)")]
        HasBatchNo,
        [DefaultString("Has Bonus Point? (True or False)")]
        HasBonusPoint,
        [DefaultString("")]
        HasForfeit,
        [DefaultString("")]
        hash,
        [DefaultString("Has Promoter? (True or False)")]
        HasPromoter,
        [DefaultString("Has Refund? (True or False)")]
        HasRefund,
        [DefaultString("Controlled by Serial No.")]
        HasSerialNo,
        [DefaultString("Taxable Amount when Tax Amount is non-zero")]
        HasValueTaxableAmt,
        /// <summary>
        /// hdrpartlen (637) and hdrseclen (638) have empty captions.
        /// </summary>
        [DefaultString("")]
        hdrpartlen,
        [DefaultString("")]
        hdrseclen,
        [DefaultString("Header")]
        Header,
        [DefaultString("")]
        HKey,
        [DefaultString("")]
        hobtcolid,
        [DefaultString("")]
        hobtcolumnid,
        [DefaultString("")]
        hobtid,
        /// <summary>
        /// HomeAmount to HomeDR take 644 to 648, and HomeBalance2 (646) directly follows
        /// HomeBalance (645).
        /// </summary>
        [DefaultString("Amount in Home Currency")]
        HomeAmount,
        [DefaultString("Balance in Home Currency")]
        HomeBalance,
        [DefaultString("Balance 2 in Home Currency")]
        HomeBalance2,
        [DefaultString("Credit in Home Currency")]
        HomeCR,
        [DefaultString("Debit in Home Currency")]
        HomeDR,
        [DefaultString("")]
        id,
        /// <summary>
        /// idmajor (650), idminor (651) and idtval (652) are lowercase with empty captions.
        /// </summary>
        [DefaultString("")]
        idmajor,
        [DefaultString("")]
        idminor,
        [DefaultString("")]
        idtval,
        /// <summary>
        /// IMAddress is 653; MemberIMAddress at 892 and BonusPointAccIMAddress at 109 are separate
        /// members.
        /// </summary>
        [DefaultString("Instant Messenger Address")]
        IMAddress,
        /// <summary>
        /// ImageFileName is 654, and its caption speaks of a file path even though the name says
        /// file name.
        /// </summary>
        [DefaultString("Item Image File Path")]
        ImageFileName,
        [DefaultString("")]
        imageval,
        /// <summary>
        /// IncludeInContactInfo (656), Inclusive (657) and InclusiveTax (658) are three separate
        /// members.
        /// </summary>
        [DefaultString("Included in Contact Information")]
        IncludeInContactInfo,
        [DefaultString("Inclusive")]
        Inclusive,
        [DefaultString("Inclusive Tax?")]
        InclusiveTax,        
        /// <summary>
        /// Indent (659) and the lowercase indepid, indepsubid, indexid and indid (660 to 663) have
        /// empty captions.
        /// </summary>
        [DefaultString("")]
        Indent,
        [DefaultString("")]
        indepid,
        [DefaultString("")]
        indepsubid,
        [DefaultString("")]
        indexid,
        [DefaultString("")]
        indid,
        [DefaultString("Individual")]
        Individual,
        /// <summary>
        /// InDtlKey (665) and InitialCash (666) have empty captions.
        /// </summary>
        [DefaultString("")]
        InDtlKey,
        [DefaultString("")]
        InitialCash,
        [DefaultString("")]
        initiator,
        /// <summary>
        /// InputCost is 668.
        /// </summary>
        [DefaultString("Input Cost")]
        InputCost,
        /// <summary>
        /// inseskey (669) and inseskeyid (670) pair with outseskey (1002) and outseskeyid (1003)
        /// only by name, not by value.
        /// </summary>
        [DefaultString("")]
        inseskey,
        [DefaultString("")]
        inseskeyid,
        [DefaultString("")]
        internalstatus,
        [DefaultString("")]
        intprop,
        /// <summary>
        /// InvAddr1 to InvAddr4 take 673 to 676 and reuse the captions of Address1 to Address4 at
        /// 10 to 13.
        /// </summary>
        [DefaultString("Invoice Address 1")]
        InvAddr1,
        [DefaultString("Invoice Address 2")]
        InvAddr2,
        [DefaultString("Invoice Address 3")]
        InvAddr3,
        [DefaultString("Invoice Address 4")]
        InvAddr4,
        /// <summary>
        /// IPKey (677) has an empty caption.
        /// </summary>
        [DefaultString("")]
        IPKey,
        /// <summary>
        /// The Is members start with IsActive at 678. Their captions, where present, use the "(True
        /// or False)" hint, though many, such as IsAllowOPEdit at 679, are empty.
        /// </summary>
        [DefaultString("Is Active? (True or False)")]
        IsActive,
        [DefaultString("")]
        IsAllowOPEdit,
        [DefaultString("Is Balance B/F? (True or False)")]
        IsBalanceBF,
        [DefaultString("Is BOM Item? (True or False)")]
        IsBOMItem,
        [DefaultString("Is Balance Sheet Type? (True or False)")]
        IsBSType,
        [DefaultString("Enable Bonus Point Calculation? (True or False)")]
        IsCalcBonusPoint,
        /// <summary>
        /// IsCopyCSFromServer to IsCopySOFromServer take 684 to 690, all with empty captions.
        /// IsCopyOpening (687) and IsCopyPriceBook (688) sit in the middle by spelling.
        /// </summary>
        [DefaultString("")]
        IsCopyCSFromServer,
        [DefaultString("")]
        IsCopyDOFromServer,
        [DefaultString("")]
        IsCopyIVFromServer,
        [DefaultString("")]
        IsCopyOpening,
        [DefaultString("")]
        IsCopyPriceBook,
        [DefaultString("")]
        IsCopyQTFromServer,
        [DefaultString("")]
        IsCopySOFromServer,
        [DefaultString("")]
        IsDefault,
        [DefaultString("")]
        IsDefaultPassword,
        /// <summary>
        /// The IsExport members run from IsExportCreditorToBranch (693) to IsExportSOToServer
        /// (706), all with empty captions. ToBranch and ToServer variants of the same document type
        /// are adjacent, such as IsExportCSToBranch (694) and IsExportCSToServer (695).
        /// </summary>
        [DefaultString("")]
        IsExportCreditorToBranch,
        [DefaultString("")]
        IsExportCSToBranch,
        [DefaultString("")]
        IsExportCSToServer,
        [DefaultString("")]
        IsExportDebtorToBranch,
        [DefaultString("")]
        IsExportDOToBranch,
        [DefaultString("")]
        IsExportDOToServer,
        [DefaultString("")]
        IsExportItemToBranch,
        [DefaultString("")]
        IsExportIVToBranch,
        [DefaultString("")]
        IsExportIVToServer,
        [DefaultString("")]
        IsExportPriceHistoryToBranch,
        [DefaultString("")]
        IsExportQTToBranch,
        [DefaultString("")]
        IsExportQTToServer,
        [DefaultString("")]
        IsExportSOToBranch,
        [DefaultString("")]
        IsExportSOToServer,
        /// <summary>
        /// IsFOC is 707.
        /// </summary>
        [DefaultString("")]
        IsFOC,
        [DefaultString("Is Group of Companies? (True or False)")]
        IsGroupCompany,
        [DefaultString("")]
        IsInternetUser,
        [DefaultString("")]
        IsJournal,
        [DefaultString("")]
        IsMultilevel,
        /// <summary>
        /// IsRCHQ is 712; RCHQAmount (1134) and RCHQDate (1135) share the stem but lie far from it.
        /// </summary>
        [DefaultString("Is Returned Cheque? (True or False)")]
        IsRCHQ,
        [DefaultString("Is Rounding Adjustment")]
        IsRoundAdj,
        /// <summary>
        /// issuer (714) is lowercase and sits among the Is names by spelling.
        /// </summary>
        [DefaultString("")]
        issuer,
        [DefaultString("Is System Type? (True or False)")]
        IsSystemType,
        /// <summary>
        /// IsValueTransferedItem (716) has an empty caption and is spelled as it stands.
        /// </summary>
        [DefaultString("")]
        IsValueTransferedItem,
        [DefaultString("Italic")]
        Italic,
        /// <summary>
        /// Item (718), ItemBrand (719) and ItemCode (720) begin the Item group.
        /// </summary>
        [DefaultString("Item")]
        Item,
        [DefaultString("Brand of the Item")]
        ItemBrand, 
        [DefaultString("Item Code")]
        ItemCode, 
        /// <summary>
        /// ItemCodeFilter (721) has an empty caption, as does LocationFilter (840).
        /// </summary>
        [DefaultString("")]
        ItemCodeFilter,
        [DefaultString("Item Cost")]
        ItemCost,
        [DefaultString("Item Description 2")]
        ItemDesc2,
        [DefaultString("Item Description")]
        ItemDescription,
        [DefaultString("Item Further Description")]
        ItemFurtherDescription,
        /// <summary>
        /// ItemBaseUOM at 726 is declared after ItemFurtherDescription (725), outside alphabetical
        /// order.
        /// </summary>
        [DefaultString("Item Base UOM")]
        ItemBaseUOM,
        /// <summary>
        /// ItemGroupDesc at 728 and ItemGroupDescription at 730 share "Item Group Description",
        /// with ItemGroupDesc2 at 729 between them.
        /// </summary>
        [DefaultString("Item Group")]
        ItemGroup,
        [DefaultString("Item Group Description")]
        ItemGroupDesc,
        [DefaultString("Item Group Description 2")]
        ItemGroupDesc2,
        [DefaultString("Item Group Description")]
        ItemGroupDescription,
        [DefaultString("")]
        ItemModel,
        [DefaultString("Item Note")]
        ItemNote,
        [DefaultString("Item Opening Key")]
        ItemOpeningKey,
        [DefaultString("Item Price Key")]
        ItemPriceKey,
        /// <summary>
        /// ItemTypeDesc at 736 and ItemTypeDescription at 738 share "Item Type Description", the
        /// same pattern as ItemGroup.
        /// </summary>
        [DefaultString("Item Type")]
        ItemType,
        [DefaultString("Item Type Description")]
        ItemTypeDesc,
        [DefaultString("Item Type Description 2")]
        ItemTypeDesc2,
        [DefaultString("Item Type Description")]
        ItemTypeDescription,
        /// <summary>
        /// IVBlockMessage (739) and IVBlockStatus (740) form another empty-caption pair.
        /// </summary>
        [DefaultString("")]
        IVBlockMessage,
        [DefaultString("")]
        IVBlockStatus,
        [DefaultString("")]
        IVDirect,
        /// <summary>
        /// JEKey is 742 and JournalType is 743.
        /// </summary>
        [DefaultString("Journal Entry Key")]
        JEKey,
        [DefaultString("Journal Type")]
        JournalType,
        /// <summary>
        /// kind (744) and KIV (745) both have empty captions; SaveReason at 1241 has a caption that
        /// refers to a KIV folder.
        /// </summary>
        [DefaultString("")]
        kind,
        [DefaultString("")]
        KIV,
        /// <summary>
        /// KnockOffAmount at 746 and KnockOffAmt at 747 share "KnockOff Amount", so a caption
        /// lookup cannot tell them apart.
        /// </summary>
        [DefaultString("KnockOff Amount")]
        KnockOffAmount,
        [DefaultString("KnockOff Amount")]
        KnockOffAmt,        
        /// <summary>
        /// The KnockOff key group runs KnockOffDocKey (748), DocNo, DocType, DtlKey, KnockOffKey,
        /// KnockOffDate (753), with KnockOffDate placed last rather than alphabetically.
        /// </summary>
        [DefaultString("KnockOff Document Key")]
        KnockOffDocKey,
        [DefaultString("KnockOff Document No.")]
        KnockOffDocNo,
        [DefaultString("KnockOff Document Type")]
        KnockOffDocType,   
        [DefaultString("KnockOff Detail Key")]
        KnockOffDtlKey,
        [DefaultString("KnockOff Key")]
        KnockOffKey,
        [DefaultString("KnockOff Date")]
        KnockOffDate,
        /// <summary>
        /// LandedCostMethod is 754 and Language is 755.
        /// </summary>
        [DefaultString("Landed Cost Method")]
        LandedCostMethod,
        [DefaultString("Language")]
        Language,
        /// <summary>
        /// LastAOPModified to LastAORPModifiedUserID take 756 to 759 as two Modified/ModifiedUserID
        /// pairs with empty captions. The same pairing recurs for LastDRP, LastOP and LastPR.
        /// </summary>
        [DefaultString("")]
        LastAOPModified,
        [DefaultString("")]
        LastAOPModifiedUserID,
        [DefaultString("")]
        LastAORPModified,
        [DefaultString("")]
        LastAORPModifiedUserID,
        /// <summary>
        /// LastCheckDateTime (760) has an empty caption, while LastDate (761) has one.
        /// </summary>
        [DefaultString("")]
        LastCheckDateTime,
        [DefaultString("Last Date")]
        LastDate,
        [DefaultString("")]
        LastDRPModified,
        [DefaultString("")]
        LastDRPModifiedUserID,
        /// <summary>
        /// LastModified, LastModifiedUserID and LastModifiedUserName take 764 to 766.
        /// </summary>
        [DefaultString("Last Modified Date and Time")]
        LastModified,
        [DefaultString("Last Modified User ID")]
        LastModifiedUserID,
        [DefaultString("Last Modified User Name")]
        LastModifiedUserName,
        /// <summary>
        /// lastoorder (767) and lastoorderfr (768) are lowercase with empty captions.
        /// </summary>
        [DefaultString("")]
        lastoorder,
        [DefaultString("")]
        lastoorderfr,
        [DefaultString("")]
        LastOPModified,
        [DefaultString("")]
        LastOPModifiedUserID,
        [DefaultString("")]
        LastPasswordDate,
        /// <summary>
        /// LastPayAmount (772), LastPayDate (773) and LastPayLocalAmount (774) are consecutive.
        /// </summary>
        [DefaultString("Last Payment Amount")]
        LastPayAmount,
        [DefaultString("Last Payment Date")]
        LastPayDate,
        [DefaultString("Last Payment Local Amount")]
        LastPayLocalAmount,
        [DefaultString("")]
        LastPRModified,
        [DefaultString("")]
        LastPRModifiedUserID,
        /// <summary>
        /// LastSaleDate at 777 and LastSalesDate at 778 differ by one letter and share the caption
        /// "Last Sale Date".
        /// </summary>
        [DefaultString("Last Sale Date")]
        LastSaleDate,
        [DefaultString("Last Sale Date")]
        LastSalesDate,
        [DefaultString("")]
        LastSynchronized,
        /// <summary>
        /// LastUpdate is 780 and lastupdatelsn is 781; the lowercase lsn member is separate.
        /// </summary>
        [DefaultString("Last Update")]
        LastUpdate,
        [DefaultString("")]
        lastupdatelsn,
        /// <summary>
        /// Layout (782), LayoutName (783), LeadTime (784) and LeadTimeDay (785) follow each other.
        /// </summary>
        [DefaultString("Layout")]
        Layout,
        [DefaultString("Layout Name")]
        LayoutName,
        [DefaultString("Lead Time")]
        LeadTime,
        [DefaultString("Lead Time in number of days")]
        LeadTimeDay,
        /// <summary>
        /// length (786), lifetime (787), LimitedQty (788), lname (789) and lobds (790) have empty
        /// captions.
        /// </summary>
        [DefaultString("")]
        length,
        [DefaultString("")]
        lifetime,
        [DefaultString("")]
        LimitedQty,
        [DefaultString("")]
        lname,
        [DefaultString("")]
        lobds,
        /// <summary>
        /// The Local group starts with LocalAmount at 791, and the Local-prefixed amounts run
        /// through LocalUnappliedAmount at 829.
        /// </summary>
        [DefaultString("Local Amount")]
        LocalAmount,
        [DefaultString("Local Amount exclude Tax")]
        LocalAmountExTax,
        [DefaultString("Local Amount include Tax")]
        LocalAmountWithTax,
        [DefaultString("Local Analysis NetTotal")]
        LocalAnalysisNetTotal,
        /// <summary>
        /// LocalCharges is 795, the local counterpart in caption to ForeignCharges at 532.
        /// </summary>
        [DefaultString("Charges in Local Currency")]
        LocalCharges,
        [DefaultString("Local C/N Amount")]
        LocalCNAmt,
        [DefaultString("Local Contra Amount")]
        LocalContraAmt,
        [DefaultString("Local Currency Code")]
        LocalCurrencyCode,
        [DefaultString("Local Currency Symbol")]
        LocalCurrencySymbol,
        [DefaultString("")]
        LocalDisposalValue,
        /// <summary>
        /// LocalExTax, LocalExTaxCR and LocalExTaxDR take 801 to 803, each exactly 350 above ExTax,
        /// ExTaxCR and ExTaxDR at 451 to 453.
        /// </summary>
        [DefaultString("Local Exclusive Tax Amount")]
        LocalExTax,
        [DefaultString("Local Exclusive Tax Amount Credit")]
        LocalExTaxCR,
        [DefaultString("Local Exclusive Tax Amount Debit")]
        LocalExTaxDR,
        [DefaultString("Local Total Cost of F.O.C. Item")]
        LocalFOCTotalCost,
        [DefaultString("Local Invoice Amount")]
        LocalInvoiceAmt,
        [DefaultString("Local Net Amount")]
        LocalNetAmount,
        [DefaultString("Local Net Total Amount")]
        LocalNetTotal,
        [DefaultString("Local Net Total Amount Credit")]
        LocalNetTotalCR,
        [DefaultString("Local Net Total Amount Debit")]
        LocalNetTotalDR,
        [DefaultString("Local Payment Amount")]
        LocalPaymentAmt,
        [DefaultString("Local Refund Amount")]
        LocalRefundAmt,
        [DefaultString("Local SubTotal")]
        LocalSubTotal,
        [DefaultString("Local SubTotal exclude Tax")]
        LocalSubTotalExTax,        
        /// <summary>
        /// LocalTotalExTax at 814 and LocalTotal2 at 824 share "Local Total exclude Tax". In
        /// LocalTotalDRExTax (815) and LocalTotalCRExTax (816) the DR member comes first, while
        /// LocalTaxCR (818) comes before LocalTaxDR (819).
        /// </summary>
        [DefaultString("Local Total exclude Tax")]
        LocalTotalExTax, 
        [DefaultString("Local Total Debit exclude Tax")]
        LocalTotalDRExTax,
        [DefaultString("Local Total Credit exclude Tax")]
        LocalTotalCRExTax,        
        /// <summary>
        /// LocalTax is 817, LocalTaxableAmt is 820 and LocalTotal is 823, each followed by its CR
        /// and DR members.
        /// </summary>
        [DefaultString("Local Tax Amount")]
        LocalTax,
        [DefaultString("Local Tax Amount Credit")]
        LocalTaxCR,
        [DefaultString("Local Tax Amount Debit")]
        LocalTaxDR,
        [DefaultString("Local Taxable Amount")]
        LocalTaxableAmt,
        [DefaultString("Local Taxable Amount Credit")]
        LocalTaxableCR,
        [DefaultString("Local Taxable Amount Debit")]
        LocalTaxableDR,
        [DefaultString("Local Total Amount")]
        LocalTotal,
        [DefaultString("Local Total exclude Tax")]
        LocalTotal2,
        [DefaultString("Local Total Amount Credit")]
        LocalTotalCR,
        [DefaultString("Local Total Amount Debit")]
        LocalTotalDR,
        [DefaultString("Local Total Cost")]
        LocalTotalCost,
        /// <summary>
        /// LocalTotalOverDue (828) and LocalUnappliedAmount (829) close the Local group before
        /// Location at 830.
        /// </summary>
        [DefaultString("Local Total Overdue Amount")]
        LocalTotalOverDue,
        [DefaultString("Local Unapplied Amount")]
        LocalUnappliedAmount,
        /// <summary>
        /// The Location group runs from Location (830) to LocationPostCode (845), sixteen members.
        /// It includes LocationBalQty and LocationFilter, which the From and To location groups do
        /// not have.
        /// </summary>
        [DefaultString("Location")]
        Location,
        [DefaultString("Location Address 1")]
        LocationAddr1,
        [DefaultString("Location Address 2")]
        LocationAddr2,
        [DefaultString("Location Address 3")]
        LocationAddr3,
        [DefaultString("Location Address 4")]
        LocationAddr4,
        [DefaultString("Balance Quantity at this location")]
        LocationBalQty,
        [DefaultString("Location Contact Person")]
        LocationContact,
        [DefaultString("Location Description 2")]
        LocationDesc2,
        [DefaultString("Location Description")]
        LocationDescription,
        [DefaultString("Location Fax 1")]
        LocationFax1,
        [DefaultString("Location Fax 2")]
        LocationFax2,
        [DefaultString("")]
        LocationFilter,
        [DefaultString("Location Note (Rich Text)")]
        LocationNote,
        [DefaultString("Location Phone 1")]
        LocationPhone1,
        [DefaultString("Location Phone 2")]
        LocationPhone2,
        [DefaultString("Location Post Code")]
        LocationPostCode,
        /// <summary>
        /// Lock (846) and lockres (847) are separate members, both with empty captions.
        /// </summary>
        [DefaultString("")]
        Lock,
        [DefaultString("")]
        lockres,
        /// <summary>
        /// LoginPassword (848), LoginTime (849) and LoginUserID (850) have empty captions.
        /// </summary>
        [DefaultString("")]
        LoginPassword,
        [DefaultString("")]
        LoginTime,
        [DefaultString("")]
        LoginUserID,
        /// <summary>
        /// Logo (851), LogoClass (852) and Lost (853) are consecutive.
        /// </summary>
        [DefaultString("Logo")]
        Logo,
        [DefaultString("Logo Class")]
        LogoClass,
        [DefaultString("Lost")]
        Lost,
        /// <summary>
        /// The month members sort by spelling, so M10, M11 and M12 come first at 854 to 856 and M1
        /// to M9 follow at 857 to 865. Month n is 856 plus n for n from 1 to 9, but 844 plus n for
        /// 10 to 12, so M1NextNumber is 857 and M10NextNumber is 854.
        /// </summary>
        [DefaultString("October Next Document No.")]
        M10NextNumber,
        [DefaultString("November Next Document No.")]
        M11NextNumber,
        [DefaultString("December Next Document No.")]
        M12NextNumber,
        [DefaultString("January Next Document No.")]
        M1NextNumber,
        [DefaultString("February Next Document No.")]
        M2NextNumber,
        [DefaultString("March Next Document No.")]
        M3NextNumber,
        [DefaultString("April Next Document No.")]
        M4NextNumber,
        [DefaultString("May Next Document No.")]
        M5NextNumber,
        [DefaultString("June Next Document No.")]
        M6NextNumber,
        [DefaultString("July Next Document No.")]
        M7NextNumber,
        [DefaultString("August Next Document No.")]
        M8NextNumber,
        [DefaultString("September Next Document No.")]
        M9NextNumber,
        /// <summary>
        /// Machine (866), MainItem (867) and MainPage (868) are consecutive.
        /// </summary>
        [DefaultString("Machine")]
        Machine,
        [DefaultString("Main Item")]
        MainItem,
        [DefaultString("")]
        MainPage,
        [DefaultString("Manufactured Date")]
        ManufacturedDate,
        /// <summary>
        /// MarkupRatio is 870 and MasterDirect, an empty-caption Direct member, is 871.
        /// </summary>
        [DefaultString("Markup Ratio")]
        MarkupRatio,
        [DefaultString("")]
        MasterDirect,
        /// <summary>
        /// MatrixKey (872) and MatrixName (873) have empty captions.
        /// </summary>
        [DefaultString("")]
        MatrixKey,
        [DefaultString("")]
        MatrixName,
        /// <summary>
        /// The lowercase max members from maxinrow (874) to maxoccur (879) precede MaxPurchasePrice
        /// (880), MaxQty (881) and MaxSalePrice (882). Each of these three is 34 below its Min
        /// counterpart: MinPurchasePrice (914), MinQty (915) and MinSalePrice (916).
        /// </summary>
        [DefaultString("")]
        maxinrow,
        [DefaultString("")]
        maxinrowlen,
        [DefaultString("")]
        maxint,
        [DefaultString("")]
        maxleaf,
        [DefaultString("")]
        maxnullbit,
        [DefaultString("")]
        maxoccur,
        [DefaultString("Max. Purchase Price")]
        MaxPurchasePrice,
        [DefaultString("Maximum Quantity")]
        MaxQty,
        [DefaultString("Max. Selling Price")]
        MaxSalePrice,
        /// <summary>
        /// maxsize (883) has no Min counterpart in the enum.
        /// </summary>
        [DefaultString("")]
        maxsize,
        /// <summary>
        /// MemberAddress1 to MemberTitle take 884 to 897, fourteen members in the same order as the
        /// BonusPointAcc group at 101 to 114, each 783 higher.
        /// </summary>
        [DefaultString("Member Address 1")]
        MemberAddress1,
        [DefaultString("Member Address 2")]
        MemberAddress2,
        [DefaultString("Member Address 3")]
        MemberAddress3,
        [DefaultString("Member Address 4")]
        MemberAddress4,
        [DefaultString("Member Department")]
        MemberDepartment,
        [DefaultString("Member Direct Fax")]
        MemberDirectFax,
        [DefaultString("Member Direct Phone")]
        MemberDirectPhone,
        [DefaultString("Member Email Address")]
        MemberEmailAddress,
        [DefaultString("Member Instant Messenger Address")]
        MemberIMAddress,
        [DefaultString("Member Mobile Phone")]
        MemberMobilePhone,
        [DefaultString("Member Name")]
        MemberName,
        [DefaultString("Member No.")]
        MemberNo,
        [DefaultString("Member Note")]
        MemberNote,
        [DefaultString("Member Title")]
        MemberTitle,
        /// <summary>
        /// MemberDiscount1 to MemberDiscount3 (898 to 900), MemberPrice1 to MemberPrice3 (901 to
        /// 903) and MemberType (904) have empty captions.
        /// </summary>
        [DefaultString("")]
        MemberDiscount1,
        [DefaultString("")]
        MemberDiscount2,
        [DefaultString("")]
        MemberDiscount3,      
        [DefaultString("")]
        MemberPrice1,
        [DefaultString("")]
        MemberPrice2,
        [DefaultString("")]
        MemberPrice3,        
        [DefaultString("")]
        MemberType,
        /// <summary>
        /// MergeBankChargeTrans is 905.
        /// </summary>
        [DefaultString("Merge Bank Charge Transaction? (True or False)")]
        MergeBankChargeTrans,
        /// <summary>
        /// message_id (906), message_sequence_number (907) and message_type_id (908) are separate
        /// from msgid (926), msgseqnum (927) and msgtype (928).
        /// </summary>
        [DefaultString("")]
        message_id,
        [DefaultString("")]
        message_sequence_number,
        [DefaultString("")]
        message_type_id,
        /// <summary>
        /// MinBankCharge is 909, and the Min group that follows runs through MinSalePrice at 916.
        /// </summary>
        [DefaultString("Minimum Bank Charge")]
        MinBankCharge,
        [DefaultString("")]
        minint,
        [DefaultString("")]
        minleaf,
        [DefaultString("")]
        minoccur,
        [DefaultString("Minimum Purchased Quantity")]
        MinPurchasedQty,
        [DefaultString("Min. Purchase Price")]
        MinPurchasePrice,
        [DefaultString("Minimum Quantity")]
        MinQty,
        [DefaultString("Min. Selling Price")]
        MinSalePrice,
        [DefaultString("")]
        miraddr,
        /// <summary>
        /// MobilePhone is 918 and modified (919) is a lowercase member with an empty caption.
        /// </summary>
        [DefaultString("Mobile Phone")]
        MobilePhone,
        [DefaultString("")]
        modified,
        /// <summary>
        /// MostRecentlyCost is 920.
        /// </summary>
        [DefaultString("Most Recently Cost")]
        MostRecentlyCost,
        /// <summary>
        /// MRUItems (921) and MRUKey (922) have empty captions, as do Remark1MRU to Remark4MRU.
        /// </summary>
        [DefaultString("")]
        MRUItems,
        [DefaultString("")]
        MRUKey,
        /// <summary>
        /// msgbody (923) to msgtype (928) are lowercase with empty captions.
        /// </summary>
        [DefaultString("")]
        msgbody,
        [DefaultString("")]
        msgbodylen,
        [DefaultString("")]
        msgenc,
        [DefaultString("")]
        msgid,        
        [DefaultString("")]
        msgseqnum,
        [DefaultString("")]
        msgtype,
        /// <summary>
        /// MTDPay is 929 and MTDSPA is 930; YTDSPA, near the end, is 1528.
        /// </summary>
        [DefaultString("Month To Date Payment Amount")]
        MTDPay,
        [DefaultString("Month To Date Sales/Purchase Analysis")]
        MTDSPA,
        /// <summary>
        /// Name is 931 and nameid is 932.
        /// </summary>
        [DefaultString("Name")]
        Name,
        [DefaultString("")]
        nameid,
        [DefaultString("Nature of Business")]
        NatureOfBusiness,
        /// <summary>
        /// NetAmount (934), NetOutstanding (935) and NetTotal (936), with NetTotalCR (937) and
        /// NetTotalDR (938), come first in this group.
        /// </summary>
        [DefaultString("Net Amount")]
        NetAmount,
        [DefaultString("Net Outstanding")]
        NetOutstanding,
        [DefaultString("Net Total Amount")]
        NetTotal,
        [DefaultString("Net Total Amount Credit")]
        NetTotalCR,
        [DefaultString("Net Total Amount Debit")]
        NetTotalDR,
        /// <summary>
        /// NewCost is 939 and NewRate is 940; OldCost is 980.
        /// </summary>
        [DefaultString("New Cost")]
        NewCost,
        [DefaultString("")]
        NewRate,
        [DefaultString("")]
        next_fragment,
        /// <summary>
        /// NextChequeNo is 942 and NextNumber is 943, apart from the month-specific NextNumber
        /// members at 854 to 865.
        /// </summary>
        [DefaultString("Next Cheque No.")]
        NextChequeNo,
        [DefaultString("Next Document No.")]
        NextNumber,
        /// <summary>
        /// The NetTotal spelled-out variants take 944 to 957 and are declared after NextNumber, not
        /// beside NetTotal at 936. As with FinalTotal, each language and its NoCurrencyWord form
        /// are seven apart: NetTotalInEnglish is 945 and NetTotalInEnglishNoCurrencyWord is 952.
        /// </summary>
        [DefaultString("Net Total Amount In Current Culture Info")]
        NetTotalInCurrentCultureInfo,
        [DefaultString("Net Total Amount In English")]
        NetTotalInEnglish,
        [DefaultString("Net Total Amount In Bahasa")]
        NetTotalInBahasa,
        [DefaultString("Net Total Amount In Indonesian")]
        NetTotalInIndonesian,
        [DefaultString("Net Total Amount In Burmese")]
        NetTotalInBurmese,
        [DefaultString("Net Total Amount In Simplified Chinese")]
        NetTotalInChineseSim,
        [DefaultString("Net Total Amount In Traditional Chinese")]
        NetTotalInChineseTra,
        [DefaultString("Net Total Amount In Current Culture Info Without Currency Word")]
        NetTotalInCurrentCultureInfoNoCurrencyWord,
        [DefaultString("Net Total Amount In English Without Currency Word")]
        NetTotalInEnglishNoCurrencyWord,
        [DefaultString("Net Total Amount In Bahasa Without Currency Word")]
        NetTotalInBahasaNoCurrencyWord,
        [DefaultString("Net Total Amount In Indonesian Without Currency Word")]
        NetTotalInIndonesianNoCurrencyWord,
        [DefaultString("Net Total Amount In Burmese Without Currency Word")]
        NetTotalInBurmeseNoCurrencyWord,
        [DefaultString("Net Total Amount In Simplified Chinese Without Currency Word")]
        NetTotalInChineseSimNoCurrencyWord,
        [DefaultString("Net Total Amount In Traditional Chinese Without Currency Word")]
        NetTotalInChineseTraNoCurrencyWord,
        /// <summary>
        /// nid (958) and nmscope (959) have empty captions.
        /// </summary>
        [DefaultString("")]
        nid,
        [DefaultString("")]
        nmscope,
        /// <summary>
        /// NormalBalance (960) has an empty caption, and NormalLevel (961) has one.
        /// </summary>
        [DefaultString("")]
        NormalBalance,
        [DefaultString("Normal Level")]
        NormalLevel,
        /// <summary>
        /// Note is 962, and its caption marks it as rich text.
        /// </summary>
        [DefaultString("Note (Rich Text)")]
        Note, 
        /// <summary>
        /// NotificationKey (963) and the lowercase members from nsclass to nullbitleaf (964 to 967)
        /// have empty captions.
        /// </summary>
        [DefaultString("")]
        NotificationKey,
        [DefaultString("")]
        nsclass,
        [DefaultString("")]
        nsid,
        [DefaultString("")]
        nullbitint,
        [DefaultString("")]
        nullbitleaf,
        /// <summary>
        /// number (968), Numbering (969) and numpart (970) are separate members.
        /// </summary>
        [DefaultString("")]
        number,
        [DefaultString("Numbering")]
        Numbering,
        [DefaultString("")]
        numpart,
        /// <summary>
        /// OBDtlKey (971), ObjCode (972), objid (973), ObjKey (974) and ObjType (975) interleave
        /// upper- and lowercase names by spelling.
        /// </summary>
        [DefaultString("")]
        OBDtlKey, 
        [DefaultString("")]
        ObjCode,
        [DefaultString("")]
        objid,
        [DefaultString("")]
        ObjKey,
        [DefaultString("")]
        ObjType,
        /// <summary>
        /// OccurTime (976) and ODLimit (977) are consecutive.
        /// </summary>
        [DefaultString("")]
        OccurTime,
        [DefaultString("Overdraft Limit")]
        ODLimit,
        /// <summary>
        /// offsetint (978) and offsetleaf (979) have empty captions.
        /// </summary>
        [DefaultString("")]
        offsetint,
        [DefaultString("")]
        offsetleaf,
        /// <summary>
        /// OldCost is 980, paired in meaning with NewCost at 939 but not in value.
        /// </summary>
        [DefaultString("Old Cost")]
        OldCost,
        /// <summary>
        /// OneMonthOneSet is 981.
        /// </summary>
        [DefaultString("")]
        OneMonthOneSet,
        /// <summary>
        /// OpeningBonusPoint (982), OpeningPoints (983), OpeningQty (984) and OpenStock (985)
        /// follow each other.
        /// </summary>
        [DefaultString("Opening Bonus Point")]
        OpeningBonusPoint,
        [DefaultString("")]
        OpeningPoints,
        [DefaultString("Opening Quantity")]
        OpeningQty,
        [DefaultString("Open Stock")]
        OpenStock,
        /// <summary>
        /// ord (986), then OrderQty, OrderRate and OrderUOM (987 to 989), then ordinal (990) and
        /// ordkey (991), again mixing case by spelling.
        /// </summary>
        [DefaultString("")]
        ord,
        [DefaultString("")]
        OrderQty,
        [DefaultString("")]
        OrderRate,
        [DefaultString("")]
        OrderUOM,
        [DefaultString("")]
        ordinal,
        [DefaultString("")]
        ordkey,
        /// <summary>
        /// OrgAmount (992), OrgCR (993) and OrgDR (994) are consecutive.
        /// </summary>
        [DefaultString("Original Amount")]
        OrgAmount,
        [DefaultString("Original Credit")]
        OrgCR,
        [DefaultString("Original Debit")]
        OrgDR,
        /// <summary>
        /// OurDODate to OurPONo take 995 to 999. The Your members at 1523 to 1527 are not a mirror
        /// of this group, since there is an OurInvoiceNo but YourRef takes its place.
        /// </summary>
        [DefaultString("Our D/O Date")]
        OurDODate,
        [DefaultString("Our D/O No.")]
        OurDONo,
        [DefaultString("Our Invoice No.")]
        OurInvoiceNo,
        [DefaultString("Our P/O Date")]
        OurPODate,
        [DefaultString("Our P/O No.")]
        OurPONo,
        /// <summary>
        /// Outlet (1000) and OutletImageFilename (1001) are consecutive.
        /// </summary>
        [DefaultString("Outlet")]
        Outlet,
        [DefaultString("Outlet Image Filename")]
        OutletImageFilename,
        /// <summary>
        /// outseskey (1002) and outseskeyid (1003) have empty captions.
        /// </summary>
        [DefaultString("")]
        outseskey,
        [DefaultString("")]
        outseskeyid,
        /// <summary>
        /// Outstanding, OutstandingQty, OverdueDetail and OverdueLimit take 1004 to 1007 with empty
        /// captions.
        /// </summary>
        [DefaultString("")]
        Outstanding,
        [DefaultString("")]
        OutstandingQty,
        [DefaultString("")]
        OverdueDetail,
        [DefaultString("")]
        OverdueLimit,
        /// <summary>
        /// OverHeadCost is 1008.
        /// </summary>
        [DefaultString("Overhead Cost")]
        OverHeadCost,
        /// <summary>
        /// ownerid (1009) and ownertype (1010) have empty captions.
        /// </summary>
        [DefaultString("")]
        ownerid,
        [DefaultString("")]
        ownertype,
        /// <summary>
        /// PackageCode is 1011 and PackageDocKey is 1012.
        /// </summary>
        [DefaultString("Item Package Code")]
        PackageCode,
        [DefaultString("Item Package Key")]
        PackageDocKey,
        /// <summary>
        /// PaidAmount is 1013 and PaidTime is 1014.
        /// </summary>
        [DefaultString("Paid Amount")]
        PaidAmount,
        [DefaultString("")]
        PaidTime,
        /// <summary>
        /// ParamCaption to ParamVisible take 1015 to 1019; only ParamVisible has a caption.
        /// </summary>
        [DefaultString("")]
        ParamCaption,
        [DefaultString("")]
        ParamDecimal,
        [DefaultString("")]
        ParamDefaultValue,
        [DefaultString("")]
        ParamFromPercent,
        [DefaultString("Is Parameter Visible? (True or False)")]
        ParamVisible,
        /// <summary>
        /// ParentAccNo, ParentDeptNo, ParentDtlKey and ParentProjNo take 1020 to 1023.
        /// </summary>
        [DefaultString("Parent Account No.")]
        ParentAccNo,
        [DefaultString("Parent Department No.")]
        ParentDeptNo,
        [DefaultString("Parent Detail Key")]
        ParentDtlKey,
        [DefaultString("Parent Project No.")]
        ParentProjNo,
        /// <summary>
        /// Passwd is 1024 and password is 1025. They are different identifiers, not a case variant
        /// of one another, and both carry "Password", so the caption does not distinguish them.
        /// </summary>
        [DefaultString("Password")]
        Passwd,
        [DefaultString("Password")]
        password,
        /// <summary>
        /// PasswordAge is 1026.
        /// </summary>
        [DefaultString("Password Age")]
        PasswordAge,
        /// <summary>
        /// PaymentAmt is 1027, and its spelled-out variants follow at 1028 to 1041 in the same
        /// seven-plus-seven layout as FinalTotal and NetTotal. PaymentAmtInEnglish is 1029 and
        /// PaymentAmtInEnglishNoCurrencyWord is 1036.
        /// </summary>
        [DefaultString("Payment Amount")]
        PaymentAmt,
        [DefaultString("Payment Amount In Current Culture Info")]
        PaymentAmtInCurrentCultureInfo,
        [DefaultString("Payment Amount In English")]
        PaymentAmtInEnglish,
        [DefaultString("Payment Amount In Bahasa")]
        PaymentAmtInBahasa,
        [DefaultString("Payment Amount In Indonesian")]
        PaymentAmtInIndonesian,
        [DefaultString("Payment Amount In Burmese")]
        PaymentAmtInBurmese,
        [DefaultString("Payment Amount In Simplified Chinese")]
        PaymentAmtInChineseSim,
        [DefaultString("Payment Amount In Traditional Chinese")]
        PaymentAmtInChineseTra,
        [DefaultString("Payment Amount In Current Culture Info Without Currency Word")]
        PaymentAmtInCurrentCultureInfoNoCurrencyWord,
        [DefaultString("Payment Amount In English Without Currency Word")]
        PaymentAmtInEnglishNoCurrencyWord,
        [DefaultString("Payment Amount In Bahasa Without Currency Word")]
        PaymentAmtInBahasaNoCurrencyWord,
        [DefaultString("Payment Amount In Indonesian Without Currency Word")]
        PaymentAmtInIndonesianNoCurrencyWord,
        [DefaultString("Payment Amount In Burmese Without Currency Word")]
        PaymentAmtInBurmeseNoCurrencyWord,
        [DefaultString("Payment Amount In Simplified Chinese Without Currency Word")]
        PaymentAmtInChineseSimNoCurrencyWord,
        [DefaultString("Payment Amount In Traditional Chinese Without Currency Word")]
        PaymentAmtInChineseTraNoCurrencyWord,
        /// <summary>
        /// PaymentBy to PaymentType take 1042 to 1047; PaymentType alone has an empty caption.
        /// </summary>
        [DefaultString("Payment By")]
        PaymentBy,
        [DefaultString("Payment Format Name")]
        PaymentFormatName,
        [DefaultString("Payment Method")]
        PaymentMethod,
        [DefaultString("Payment Mode")]
        PaymentMode,
        [DefaultString("Payment Term")]
        PaymentTerm,
        [DefaultString("")]
        PaymentType,
        /// <summary>
        /// pcdata (1048), pclass, pcreserved and pcused (through 1051) have empty captions.
        /// </summary>
        [DefaultString("")]
        pcdata,
        [DefaultString("")]
        pclass,
        [DefaultString("")]
        pcreserved,
        [DefaultString("")]
        pcused,
        /// <summary>
        /// Percentage (1052) and PeriodNo (1053) have empty captions.
        /// </summary>
        [DefaultString("")]
        Percentage,
        [DefaultString("")]
        PeriodNo,
        /// <summary>
        /// pgfirst, pgfirstiam and pgroot take 1054 to 1056.
        /// </summary>
        [DefaultString("")]
        pgfirst,
        [DefaultString("")]
        pgfirstiam,
        [DefaultString("")]
        pgroot,
        /// <summary>
        /// Phone1 is 1057 and Phone2 is 1058.
        /// </summary>
        [DefaultString("Phone No. 1")]
        Phone1,
        [DefaultString("Phone No. 2")]
        Phone2,
        /// <summary>
        /// PIBlockMessage (1059) and PIBlockStatus (1060) form another empty-caption pair.
        /// </summary>
        [DefaultString("")]
        PIBlockMessage,
        [DefaultString("")]
        PIBlockStatus,
        [DefaultString("")]
        pid,
        [DefaultString("")]
        PIDirect,
        /// <summary>
        /// pkey (1063), placedid (1064), placingid (1065) and pname (1066) have empty captions.
        /// </summary>
        [DefaultString("")]
        pkey,
        [DefaultString("")]
        placedid,
        [DefaultString("")]
        placingid,
        [DefaultString("")]
        pname,
        /// <summary>
        /// POBlockMessage (1067) and POBlockStatus (1068) form another pair, followed by PODirect
        /// at 1069.
        /// </summary>
        [DefaultString("")]
        POBlockMessage,
        [DefaultString("")]
        POBlockStatus,
        [DefaultString("")]
        PODirect,
        /// <summary>
        /// Points (1070) and PointTransKey (1071) have empty captions.
        /// </summary>
        [DefaultString("")]
        Points,
        [DefaultString("")]
        PointTransKey,
        /// <summary>
        /// PortNumber is 1072 and PostCode is 1073.
        /// </summary>
        [DefaultString("")]
        PortNumber,
        [DefaultString("Post Code")]
        PostCode,
        /// <summary>
        /// PostDetailDesc, Posted, PostToGL, PostToStock and PostToStockDate take 1074 to 1078.
        /// </summary>
        [DefaultString("Post Detail Description to G/L")]
        PostDetailDesc,
        [DefaultString("Posted")]
        Posted,
        [DefaultString("Post to G/L? (True or False)")]
        PostToGL,
        [DefaultString("Post to Stock? (True or False)")]
        PostToStock,
        [DefaultString("Post To Stock Date")]
        PostToStockDate,
        [DefaultString("")]
        PRDirect,
        /// <summary>
        /// prec (1080) has an empty caption.
        /// </summary>
        [DefaultString("")]
        prec,
        /// <summary>
        /// PrevRevalue (1081) and PrevRevalueRate (1082) pair in caption with Revalue (1208) and
        /// RevalueRate (1209).
        /// </summary>
        [DefaultString("Previous Foreign Currency Revaluation")]
        PrevRevalue,
        [DefaultString("Previous Foreign Currency Revaluation Rate")]
        PrevRevalueRate,
        /// <summary>
        /// Price is 1083 and Price1 to Price4 are 1084 to 1087, so the suffix is the value minus
        /// 1083.
        /// </summary>
        [DefaultString("Price")]
        Price,
        [DefaultString("Price 1")]
        Price1,
        [DefaultString("Price 2")]
        Price2,
        [DefaultString("Price 3")]
        Price3,
        [DefaultString("Price 4")]
        Price4,
        /// <summary>
        /// PriceCategory is 1088; FromPriceCategory (589) and ToPriceCategory (1418) are separate.
        /// </summary>
        [DefaultString("Price Category")]
        PriceCategory,
        [DefaultString("")]
        princid,
        /// <summary>
        /// PrintCount is 1090 and PrintOut is 1091.
        /// </summary>
        [DefaultString("Print Count")]
        PrintCount,
        [DefaultString("Allow to print this detail? (True or False)")]
        PrintOut,
        [DefaultString("")]
        priority,
        /// <summary>
        /// PrivateKey (1093), ProfileKey (1094) and ProfileName (1095) have empty captions.
        /// </summary>
        [DefaultString("")]
        PrivateKey,
        [DefaultString("")]
        ProfileKey,
        [DefaultString("")]
        ProfileName,
        /// <summary>
        /// ProjectDesc2 (1096), ProjectDescription (1097) and ProjNo (1098) follow the
        /// Desc2-before-Description pattern.
        /// </summary>
        [DefaultString("Project Description 2")]
        ProjectDesc2,
        [DefaultString("Project Description")]
        ProjectDescription,
        [DefaultString("Project No.")]
        ProjNo,
        /// <summary>
        /// PromotionCode is 1099 and PromotionKey, empty, is 1100.
        /// </summary>
        [DefaultString("Promotion Code")]
        PromotionCode,
        [DefaultString("")]
        PromotionKey,
        /// <summary>
        /// Properties (1101), PRPKey (1102) and pukey (1103) have empty captions; the attribute
        /// line before Properties carries trailing whitespace that has no effect.
        /// </summary>
        [DefaultString("")]
        Properties,  
        [DefaultString("")]
        PRPKey,
        [DefaultString("")]
        pukey,
        /// <summary>
        /// PurchaseAgent (1104) to PurchaseAgentSignature (1107) mirror SalesAgent (1219) and its
        /// members, but SalesAgent also has SalesAgentDesc and SalesAgentFilterCriteria, so the two
        /// groups differ in size.
        /// </summary>
        [DefaultString("Purchase Agent Code")]
        PurchaseAgent,
        [DefaultString("Purchase Agent Description 2")]
        PurchaseAgentDesc2,
        [DefaultString("Purchase Agent Description")]
        PurchaseAgentDescription,
        [DefaultString("Purchase Agent Signature")]
        PurchaseAgentSignature,
        /// <summary>
        /// PurchaseCode is 1108. PurchasedAmount (1109) and PurchasedAmt (1110) share "Purchased
        /// Amount".
        /// </summary>
        [DefaultString("Purchase Account No.")]
        PurchaseCode,
        [DefaultString("Purchased Amount")]
        PurchasedAmount,
        [DefaultString("Purchased Amount")]
        PurchasedAmt,
        [DefaultString("Purchase Discount Account No.")]
        PurchaseDiscountCode,
        /// <summary>
        /// PurchasedQty is 1112, and PurchaseLocation through PurchaseUOM follow at 1113 to 1116.
        /// </summary>
        [DefaultString("Purchased Quantity")]
        PurchasedQty,
        [DefaultString("Purchase Location")]
        PurchaseLocation,
        [DefaultString("Purchase Return Account No.")]
        PurchaseReturnCode,
        [DefaultString("Purchase Status")]
        PurchaseStatus,
        [DefaultString("Purchase UOM")]
        PurchaseUOM,
        /// <summary>
        /// PWPDtlKey (1117) and PWPKey (1118) have empty captions.
        /// </summary>
        [DefaultString("")]
        PWPDtlKey,
        [DefaultString("")]
        PWPKey,
        [DefaultString("")]
        qid,
        /// <summary>
        /// QTBlockMessage (1120) and QTBlockStatus (1121) form another empty-caption pair.
        /// </summary>
        [DefaultString("")]
        QTBlockMessage,
        [DefaultString("")]
        QTBlockStatus,
        [DefaultString("")]
        QTDirect,
        /// <summary>
        /// Qty is 1123 and Qty1 to Qty4 are 1124 to 1127, so the suffix is the value minus 1123.
        /// </summary>
        [DefaultString("Quantity")]
        Qty,
        [DefaultString("Quantity 1")]
        Qty1,
        [DefaultString("Quantity 2")]
        Qty2,
        [DefaultString("Quantity 3")]
        Qty3,
        [DefaultString("Quantity 4")]
        Qty4,
        /// <summary>
        /// qual (1128) and queuing_order (1129) have empty captions.
        /// </summary>
        [DefaultString("")]
        qual,
        [DefaultString("")]
        queuing_order,
        /// <summary>
        /// Race is 1130; its attribute line carries trailing whitespace with no effect.
        /// </summary>
        [DefaultString("Race")]
        Race,        
        /// <summary>
        /// Rate is 1131, with a caption about converting a UOM to the basic unit, while UOMRate at
        /// 1471 has the caption "UOM Rate". Rate1 and Rate2 follow at 1132 and 1133.
        /// </summary>
        [DefaultString("UOM Rate to Convert to basic unit")]
        Rate,
        [DefaultString("Rate 1")]
        Rate1,
        [DefaultString("Rate 2")]
        Rate2,
        /// <summary>
        /// RCHQAmount is 1134 and RCHQDate is 1135.
        /// </summary>
        [DefaultString("Returned Cheque Amount")]
        RCHQAmount,
        [DefaultString("Returned Cheque Date")]
        RCHQDate,
        /// <summary>
        /// rcmodified through rcvseq (1136 to 1139) and readonlybaselsn through readwritelsn (1140
        /// to 1142) have empty captions.
        /// </summary>
        [DefaultString("")]
        rcmodified,
        [DefaultString("")]
        rcrows,
        [DefaultString("")]
        rcvfrag,
        [DefaultString("")]
        rcvseq,
        [DefaultString("")]
        readonlybaselsn,
        [DefaultString("")]
        readonlylsn,
        [DefaultString("")]
        readwritelsn,
        /// <summary>
        /// RealCost is 1143; UOMRealCost at 1472 is separate.
        /// </summary>
        [DefaultString("Real Cost")]
        RealCost,
        /// <summary>
        /// ReallocatePurchaseByProject (1144) and ReallocatePurchaseByProjectJEDocKey (1145) are
        /// consecutive.
        /// </summary>
        [DefaultString("Reallocate Purchase By Project")]
        ReallocatePurchaseByProject,
        [DefaultString("Reallocate Purchase By Project Journal Entry Document Key")]
        ReallocatePurchaseByProjectJEDocKey,
        [DefaultString("Reason")]
        Reason,
        /// <summary>
        /// ReceiptFormatName is 1147, paired in caption style with PaymentFormatName at 1043.
        /// </summary>
        [DefaultString("Receipt Format Name")]
        ReceiptFormatName,
        /// <summary>
        /// RedeemBonusPoint (1148) and the redo members (1149 to 1151) have empty captions.
        /// </summary>
        [DefaultString("")]
        RedeemBonusPoint,
        [DefaultString("")]
        redostartforkguid,
        [DefaultString("")]
        redostartlsn,
        [DefaultString("")]
        redotargetlsn,
        /// <summary>
        /// Ref is 1152 and refcount is 1153.
        /// </summary>
        [DefaultString("Ref.")]
        Ref,
        [DefaultString("")]
        refcount,
        /// <summary>
        /// RefDocKey (1154), RefDocNo, RefDocType and RefDtlKey (1157) use the Ref prefix;
        /// ReferDocKey at 1163 carries the same caption as RefDocKey.
        /// </summary>
        [DefaultString("Reference Document Key")]
        RefDocKey,
        [DefaultString("Reference Document No.")]
        RefDocNo,
        [DefaultString("Reference Document Type")]
        RefDocType,
        [DefaultString("")]
        RefDtlKey,
        /// <summary>
        /// The Refer members run from ReferAdjDocKey (1158) to ReferTo (1166), with
        /// ReferDepositDocKey (1162) the only one with an empty caption.
        /// </summary>
        [DefaultString("Reference Stock Adjustment Document Key")]
        ReferAdjDocKey,
        [DefaultString("Reference C/N Document Date")]
        ReferCNDocDate,
        [DefaultString("Reference C/N Document Key")]
        ReferCNDocKey,
        [DefaultString("Reference C/N Document No.")]
        ReferCNDocNo,
        [DefaultString("Reference C/N Reason")]
        ReferCNReason,
        [DefaultString("")]
        ReferDepositDocKey,
        [DefaultString("Reference Document Key")]
        ReferDocKey,
        [DefaultString("Reference Payment Document Key")]
        ReferPaymentDocKey,
        [DefaultString("Refer To")]
        ReferTo,
        /// <summary>
        /// RefNo1 and RefNo2 are 1167 and 1168; the refund members follow at 1169 to 1173.
        /// </summary>
        [DefaultString("Ref. No. 1")]
        RefNo1,
        [DefaultString("Ref. No. 2")]
        RefNo2,
        [DefaultString("Refund Amount")]
        RefundAmt,
        [DefaultString("Refund Cash Book Key")]
        RefundCBKey,
        [DefaultString("Refund Date")]
        RefundDate,
        [DefaultString("Refund Document No.")]
        RefundDocNo,
        [DefaultString("Refund Name")]
        RefundName,
        /// <summary>
        /// RegID (1174) and RegisterNo (1175) have captions, while RegType (1176) and RegValue
        /// (1177) do not.
        /// </summary>
        [DefaultString("Registry ID")]
        RegID,
        [DefaultString("Company Registration No.")]
        RegisterNo,
        [DefaultString("")]
        RegType,
        [DefaultString("")]
        RegValue,
        /// <summary>
        /// Remark is 1178. Each of Remark1 to Remark4 has three members in the order RemarkN,
        /// RemarkNMRU, RemarkNName, so RemarkN is 1179 plus 3 times (N minus 1): Remark2 is 1182
        /// and Remark4 is 1188.
        /// </summary>
        [DefaultString("Remark")]
        Remark, 
        [DefaultString("Remark 1")]
        Remark1,
        [DefaultString("")]
        Remark1MRU,
        [DefaultString("Remark 1 Name")]
        Remark1Name,
        [DefaultString("Remark 2")]
        Remark2,
        [DefaultString("")]
        Remark2MRU,
        [DefaultString("Remark 2 Name")]
        Remark2Name,
        [DefaultString("Remark 3")]
        Remark3,
        [DefaultString("")]
        Remark3MRU,
        [DefaultString("Remark 3 Name")]
        Remark3Name,
        [DefaultString("Remark 4")]
        Remark4,
        [DefaultString("")]
        Remark4MRU,
        [DefaultString("Remark 4 Name")]
        Remark4Name,
        /// <summary>
        /// RemarkColor (1191) and Remarks (1192) follow the numbered remark groups.
        /// </summary>
        [DefaultString("Remark Color")]
        RemarkColor,
        [DefaultString("Remarks")]
        Remarks,        
        [DefaultString("")]
        remsvc,
        /// <summary>
        /// ReOLevel is 1194 and ReOQty is 1195.
        /// </summary>
        [DefaultString("Reorder Level")]
        ReOLevel,
        [DefaultString("Reorder Quantity")]
        ReOQty,
        /// <summary>
        /// ReplacementDegree, ReplacementItemCode and ReplacementItemCodeDesc take 1196 to 1198.
        /// </summary>
        [DefaultString("Replacement Degree of the item")]
        ReplacementDegree,
        [DefaultString("Replacement Item Code")]
        ReplacementItemCode,
        [DefaultString("Replacement Item Code Description")]
        ReplacementItemCodeDesc,
        /// <summary>
        /// ReportHeader (1199) is marked as rich text in its caption, and the Report group
        /// continues through ReportUOM at 1203.
        /// </summary>
        [DefaultString("Report Header (Rich Text)")]
        ReportHeader,
        [DefaultString("Report Name")]
        ReportName,
        [DefaultString("Report Template")]
        ReportTemplate,
        [DefaultString("Report Type")]
        ReportType,
        [DefaultString("Report UOM")]
        ReportUOM,
        /// <summary>
        /// RequestDateTime, RequestQty and RequestUOM take 1204 to 1206, and ReturnQty is 1207.
        /// </summary>
        [DefaultString("Request Date and Time")]
        RequestDateTime,
        [DefaultString("Request Quantity")]
        RequestQty,
        [DefaultString("Request UOM")]
        RequestUOM,
        [DefaultString("Return Quantity")]
        ReturnQty,
        /// <summary>
        /// Revalue is 1208 and RevalueRate is 1209, 127 above PrevRevalue and PrevRevalueRate.
        /// </summary>
        [DefaultString("Foreign Currency Revaluation")]
        Revalue,
        [DefaultString("Foreign Currency Revaluation Rate")]
        RevalueRate,
        /// <summary>
        /// RoundAdj is 1210; IsRoundAdj at 713 is separate.
        /// </summary>
        [DefaultString("Rounding Adjustment")]
        RoundAdj,        
        /// <summary>
        /// rowset through rowsetnum (1211 to 1214), RowType, RQDirect, rsndtime and RuleNo (through
        /// 1218) have empty captions.
        /// </summary>
        [DefaultString("")]
        rowset,
        [DefaultString("")]
        rowsetcolid,
        [DefaultString("")]
        rowsetid,
        [DefaultString("")]
        rowsetnum,
        [DefaultString("")]
        RowType,
        [DefaultString("")]
        RQDirect,
        [DefaultString("")]
        rsndtime,        
        [DefaultString("")]
        RuleNo,
        /// <summary>
        /// SalesAgent is 1219. SalesAgentDesc (1220) and SalesAgentDescription (1222) share "Sales
        /// Agent Description".
        /// </summary>
        [DefaultString("Sales Agent Code")]
        SalesAgent,
        [DefaultString("Sales Agent Description")]
        SalesAgentDesc,
        [DefaultString("Sales Agent Description 2")]
        SalesAgentDesc2,
        [DefaultString("Sales Agent Description")]
        SalesAgentDescription,
        [DefaultString("")]
        SalesAgentFilterCriteria,
        [DefaultString("Sales Agent Signature")]
        SalesAgentSignature,
        /// <summary>
        /// SalesCode is 1225, and the Sales members continue through SalesUOM at 1231.
        /// </summary>
        [DefaultString("Sales Account No.")]
        SalesCode,
        [DefaultString("Sales Discount Account No.")]
        SalesDiscountCode,
        [DefaultString("Sales Exemption Expiry Date")]
        SalesExemptionExpiryDate,
        [DefaultString("Sales Exemption No.")]
        SalesExemptionNo,
        [DefaultString("Sales Location")]
        SalesLocation,
        [DefaultString("Sales Return Account No.")]
        SalesReturnCode,
        [DefaultString("Sales UOM")]
        SalesUOM,
        /// <summary>
        /// Sample is 1232 and SaveReason is 1233.
        /// </summary>
        [DefaultString("Sample")]
        Sample,
        [DefaultString("Reason of the Save to KIV Folder")]
        SaveReason,
        /// <summary>
        /// SaveTime (1234) and the lowercase members from scale to scopetype have empty captions.
        /// </summary>
        [DefaultString("")]
        SaveTime,
        [DefaultString("")]
        scale,
        [DefaultString("")]
        schid,
        [DefaultString("")]
        scid,
        [DefaultString("")]
        scopeid,
        [DefaultString("")]
        scopetype,
        /// <summary>
        /// Script is 1240 and ScriptName is 1241; SaveReason, listed above, is actually 1233, so
        /// these follow after Section-like entries in sequence.
        /// </summary>
        [DefaultString("Script")]
        Script,
        [DefaultString("Script Name")]
        ScriptName,
        [DefaultString("")]
        Section,
        [DefaultString("")]
        sendseq,
        [DefaultString("")]
        sendxact,
        /// <summary>
        /// Seq is 1245. SerialNo (1246) and SerialNumber (1248) share "Serial No.", with
        /// SerialNoList at 1247 between them.
        /// </summary>
        [DefaultString("Sequence Id")]
        Seq,
        [DefaultString("Serial No.")]
        SerialNo,
        [DefaultString("Serial No. List")]
        SerialNoList,
        [DefaultString("Serial No.")]
        SerialNumber,
        /// <summary>
        /// Server is 1249 and ServerPassword is 1250.
        /// </summary>
        [DefaultString("Server")]
        Server,
        [DefaultString("Server Password")]
        ServerPassword,
        /// <summary>
        /// service_contract_id and service_id keep their underscores and have empty captions.
        /// </summary>
        [DefaultString("")]
        service_contract_id,
        [DefaultString("")]
        service_id,
        /// <summary>
        /// SessionKey has a caption while SettingKey, next to it, does not.
        /// </summary>
        [DefaultString("Session Key")]
        SessionKey,
        [DefaultString("")]
        SettingKey,
        /// <summary>
        /// Sex, Shelf, ShipInfo, ShippingMethod, ShipVia and ShortCode follow in turn.
        /// </summary>
        [DefaultString("Sex")]
        Sex,
        [DefaultString("Shelf")]
        Shelf,
        [DefaultString("Shipping Info")]
        ShipInfo,
        [DefaultString("Shipping Method")]
        ShippingMethod,
        [DefaultString("Ship Via")]
        ShipVia,
        [DefaultString("Short Code")]
        ShortCode,
        /// <summary>
        /// ShowCriteria is the only member whose caption uses a "(Yes or No)" hint instead of
        /// "(True or False)"; like the others, the hint is only text.
        /// </summary>
        [DefaultString("Show Criteria? (Yes or No)")]
        ShowCriteria,
        [DefaultString("")]
        sid,
        [DefaultString("Signature")]
        Signature,
        [DefaultString("")]
        size,
        /// <summary>
        /// SmallestQty is 1265 and SmallestUnitPrice is 1266, both described in their captions as
        /// basic-unit values.
        /// </summary>
        [DefaultString("Quantity in basic unit")]
        SmallestQty,
        [DefaultString("Unit Price in basic unit")]
        SmallestUnitPrice,
        /// <summary>
        /// SNFormatName is 1267.
        /// </summary>
        [DefaultString("Serial No. Format Name")]
        SNFormatName,
        [DefaultString("")]
        snum,
        /// <summary>
        /// SOBlockMessage and SOBlockStatus form another empty-caption pair, followed by
        /// SODescription and SODirect.
        /// </summary>
        [DefaultString("")]
        SOBlockMessage,
        [DefaultString("")]
        SOBlockStatus,
        [DefaultString("")]
        SODescription,
        [DefaultString("")]
        SODirect,
        /// <summary>
        /// SODocKey and SODtlKey carry captions, while FromSODocList and FromSODtlKey are separate
        /// members earlier in the enum.
        /// </summary>
        [DefaultString("S/O Document Key")]
        SODocKey,
        [DefaultString("S/O Detail Key")]
        SODtlKey,
        [DefaultString("Sold Quantity")]
        SoldQty,
        /// <summary>
        /// SourceDocKey at 1276 and SourceKey at 1277 share "Source Document Key".
        /// </summary>
        [DefaultString("Source Document Key")]
        SourceDocKey,
        [DefaultString("Source Document Key")]
        SourceKey,
        [DefaultString("Source Type")]
        SourceType,
        [DefaultString("Sort By")]
        SortBy,
        [DefaultString("Sorting ID")]
        SortID, 
        /// <summary>
        /// SpecialAccType and StartDate have captions; state and status, next to them, do not.
        /// </summary>
        [DefaultString("Special Account Type")]
        SpecialAccType,
        [DefaultString("Start Date")]
        StartDate,
        [DefaultString("")]
        state,
        [DefaultString("Statement Type")]
        StatementType,
        [DefaultString("")]
        status,
        /// <summary>
        /// StockControl, StockDTLKey, StockReceived and StockSetKey are consecutive, with
        /// StockSetKey empty.
        /// </summary>
        [DefaultString("Stock Control? (True or False)")]
        StockControl,
        [DefaultString("Stock Detail Key")]
        StockDTLKey,
        [DefaultString("Is Stock Received? (True or False)")]
        StockReceived,
        [DefaultString("")]
        StockSetKey,
        /// <summary>
        /// SubAccNo is 1290, followed by SubAccDescription and then SubAccDesc2, so here
        /// Description comes before Desc2.
        /// </summary>
        [DefaultString("Sub-Account No.")]
        SubAccNo, 
        [DefaultString("Sub-Account Description")]
        SubAccDescription,
        [DefaultString("Sub-Account Description 2")]
        SubAccDesc2,
        [DefaultString("Sub-Code")]
        SubCode,
        [DefaultString("Sub-Code Description")]
        SubCodeDesc,
        [DefaultString("")]
        subid,
        /// <summary>
        /// SubItemCode and SubItemCodeDesc follow SubCode and SubCodeDesc, while subid and subobjid
        /// are lowercase with empty captions.
        /// </summary>
        [DefaultString("Sub-Item Code")]
        SubItemCode,
        [DefaultString("Sub-Item Code Description")]
        SubItemCodeDesc,
        [DefaultString("")]
        subobjid,
        [DefaultString("Item Package Detail Quantity")]
        SubQty,
        /// <summary>
        /// SubTotal is 1300. TotalExTax (1303), TotalDRExTax (1304) and TotalCRExTax (1305) are
        /// declared inside this SubTotal run, not with Total at 1424. TotalExTax shares "Total
        /// exclude Tax" with Total2 at 1425.
        /// </summary>
        [DefaultString("SubTotal")]
        SubTotal,
        [DefaultString("SubTotal Cost")]
        SubTotalCost,        
        [DefaultString("SubTotal exclude Tax")]
        SubTotalExTax,        
        [DefaultString("Total exclude Tax")]
        TotalExTax,        
        [DefaultString("Total Debit exclude Tax")]
        TotalDRExTax,
        [DefaultString("Total Credit exclude Tax")]
        TotalCRExTax,
        [DefaultString("SubTotal include Tax")]
        SubTotalWithTax,
        /// <summary>
        /// Supervisor has an empty caption.
        /// </summary>
        [DefaultString("")]
        Supervisor,
        /// <summary>
        /// SuppCustItemCode is 1308, and the Supplier members that follow include SupplierItemCode,
        /// separate from CustomerItemCode.
        /// </summary>
        [DefaultString("Customer/Supplier Item Code")]
        SuppCustItemCode,
        [DefaultString("Supplier C/N No.")]
        SupplierCNNo,
        [DefaultString("Supplier Document No.")]
        SupplierDocNo,
        [DefaultString("Supplier D/O No.")]
        SupplierDONo,
        [DefaultString("Supplier Invoice No.")]
        SupplierInvoiceNo,
        [DefaultString("Supplier Item Code")]
        SupplierItemCode,
        /// <summary>
        /// SupplyPurchase is 1314, and its caption describes an S or P tax code value; that meaning
        /// exists only in the string.
        /// </summary>
        [DefaultString("Is a Supply(S) or Purchase(P) Tax Code")]
        SupplyPurchase,
        /// <summary>
        /// svccontr, svcid and symspace are lowercase with empty captions; symspace carries
        /// trailing whitespace that has no effect.
        /// </summary>
        [DefaultString("")]
        svccontr,
        [DefaultString("")]
        svcid,
        [DefaultString("")]
        symspace,        
        /// <summary>
        /// Sync, SyncCriteriaProfileKey and SyncID have empty captions, while CanSync at 147 is
        /// separate.
        /// </summary>
        [DefaultString("")]
        Sync,
        [DefaultString("")]
        SyncCriteriaProfileKey,
        [DefaultString("")]
        SyncID,
        /// <summary>
        /// SystemType has a caption; sysseq, TableID and TableName after it do not.
        /// </summary>
        [DefaultString("System Type")]
        SystemType,
        [DefaultString("")]
        sysseq,
        [DefaultString("")]
        TableID,
        [DefaultString("")]
        TableName,
        /// <summary>
        /// Tax is 1325 and Tax2 is 1326. Because the name Tax2 is declared here, and C# member
        /// names must be unique, the numbered Tax block near the end lists Tax0, Tax1 and then Tax3
        /// to Tax9.
        /// </summary>
        [DefaultString("Tax Amount")]
        Tax,
        [DefaultString("Tax Amount 2")]
        Tax2,
        /// <summary>
        /// TaxableAccNo, TaxableAmt, TaxableCR, TaxableDR and TaxableName take 1327 to 1331.
        /// </summary>
        [DefaultString("Taxable Account No.")]
        TaxableAccNo,
        [DefaultString("Taxable Amount")]
        TaxableAmt,
        [DefaultString("Taxable Amount Credit")]
        TaxableCR,
        [DefaultString("Taxable Amount Debit")]
        TaxableDR,
        [DefaultString("Taxable Name")]
        TaxableName,
        [DefaultString("Tax Account No.")]
        TaxAccNo,
        /// <summary>
        /// TaxAdjustment is 1333 and LocalTaxAdjustment is 1334, declared here beside it rather
        /// than in the Local group.
        /// </summary>
        [DefaultString("Tax Adjustment")]
        TaxAdjustment,
        [DefaultString("Local Tax Adjustment")]
        LocalTaxAdjustment,
        /// <summary>
        /// TaxCR (1335), TaxDR (1336) and TaxRate (1337) follow.
        /// </summary>
        [DefaultString("Tax Credit")]
        TaxCR,
        [DefaultString("Tax Debit")]
        TaxDR,
        [DefaultString("Tax Code Rate")]
        TaxRate,
        /// <summary>
        /// The TaxCurrency members take 1338 to 1344, in the order Tax, TaxCR, TaxDR, ExTax,
        /// TaxableAmt, TaxableCR, TaxableDR.
        /// </summary>
        [DefaultString("Tax Amount in Tax Currency")]
        TaxCurrencyTax,
        [DefaultString("Tax Amount Credit in Tax Currency")]
        TaxCurrencyTaxCR,
        [DefaultString("Tax Amount Debit in Tax Currency")]
        TaxCurrencyTaxDR,
        [DefaultString("Exclusive Tax Amount in Tax Currency")]
        TaxCurrencyExTax,
        [DefaultString("Taxable Amount in Tax Currency")]
        TaxCurrencyTaxableAmt,
        [DefaultString("Taxable Amount Credit in Tax Currency")]
        TaxCurrencyTaxableCR,
        [DefaultString("Taxable Amount Debit in Tax Currency")]
        TaxCurrencyTaxableDR,
        /// <summary>
        /// TaxRegisterNo and TaxRefNo have captions, and TaxTransKey is empty.
        /// </summary>
        [DefaultString("Company Tax/GST Registration No.")]
        TaxRegisterNo,
        [DefaultString("Tax Ref. No.")]
        TaxRefNo,
        [DefaultString("")]
        TaxTransKey,
        /// <summary>
        /// TaxType, TaxDate and TaxPermitNo follow in turn, not alphabetically.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,
        [DefaultString("GST Date")]
        TaxDate,
        [DefaultString("Tax Permit No.")]
        TaxPermitNo,
        /// <summary>
        /// TaxTypeDesc at 1351 and TaxTypeDescription at 1352 share "Tax Code Description".
        /// </summary>
        [DefaultString("Tax Code Description")]
        TaxTypeDesc,
        [DefaultString("Tax Code Description")]
        TaxTypeDescription,
        /// <summary>
        /// DebtorSelfBilledApprovalNo (1353), CreditorSelfBilledApprovalNo (1354) and
        /// SelfBilledApprovalNo (1355) are declared here among the T members, not in the Debtor,
        /// Creditor or S groups.
        /// </summary>
        [DefaultString("Debtor Self Billed Approval No")]
        DebtorSelfBilledApprovalNo,
        [DefaultString("Creditor Self Billed Approval No")]
        CreditorSelfBilledApprovalNo,
        [DefaultString("Self Billed Approval No")]
        SelfBilledApprovalNo,
        /// <summary>
        /// TempAccNo is 1356 and Template is 1357.
        /// </summary>
        [DefaultString("Temporary Account No.")]
        TempAccNo,
        [DefaultString("Template")]
        Template,
        /// <summary>
        /// TermDays, Terminal, Terms and TermType follow, with only Terminal carrying a caption.
        /// </summary>
        [DefaultString("")]
        TermDays,
        [DefaultString("Terminal")]
        Terminal,
        [DefaultString("")]
        Terms,
        [DefaultString("")]
        TermType,
        /// <summary>
        /// thumbprint, TimeEnd, TimeStart and the tinyprop members have empty captions.
        /// </summary>
        [DefaultString("")]
        thumbprint,
        [DefaultString("")]
        TimeEnd,
        [DefaultString("")]
        TimeStart,
        [DefaultString("")]
        tinyprop,
        [DefaultString("")]
        tinyprop1,
        [DefaultString("")]
        tinyprop2,
        /// <summary>
        /// Title is 1368.
        /// </summary>
        [DefaultString("Title")]
        Title,
        /// <summary>
        /// The To members start with ToAccountRate at 1369. Several rate members, such as
        /// ToBankRate, ToDebtorRate and ToDepositRate, have no From counterpart.
        /// </summary>
        [DefaultString("To Account Currency Rate")]
        ToAccountRate,
        [DefaultString("To Area Code")]
        ToAreaCode,
        [DefaultString("To Attention")]
        ToAttention,
        [DefaultString("To Bank Account Currency Rate")]
        ToBankRate,
        [DefaultString("To Branch Code")]
        ToBranchCode,
        /// <summary>
        /// tobrkrinst has an empty caption, like brkrinst, farbrkrinst and frombrkrinst.
        /// </summary>
        [DefaultString("")]
        tobrkrinst,
        /// <summary>
        /// ToCreditorRate (1375) and ToDateTime (1377) have empty captions, while ToDate (1376)
        /// between them has one.
        /// </summary>
        [DefaultString("")]
        ToCreditorRate,
        [DefaultString("To Date")]
        ToDate,
        [DefaultString("")]
        ToDateTime,
        /// <summary>
        /// ToDebtorCode is 1378, 824 above FromDebtorCode at 554. ToDebtorRate at 1380 then pushes
        /// ToDebtorType to 1381, breaking that offset.
        /// </summary>
        [DefaultString("To Debtor Code")]
        ToDebtorCode,
        [DefaultString("To Debtor Name")]
        ToDebtorName,
        [DefaultString("To Debtor Account Currency Rate")]
        ToDebtorRate,
        [DefaultString("To Debtor Type")]
        ToDebtorType,
        /// <summary>
        /// ToDeliverAddr1 to ToDeliverPhone1 take 1382 to 1388; there is no From counterpart group.
        /// </summary>
        [DefaultString("To Deliver Address 1")]
        ToDeliverAddr1,
        [DefaultString("To Deliver Address 2")]
        ToDeliverAddr2,
        [DefaultString("To Deliver Address 3")]
        ToDeliverAddr3,
        [DefaultString("To Deliver Address 4")]
        ToDeliverAddr4,
        [DefaultString("To Deliver Contact")]
        ToDeliverContact,
        [DefaultString("To Deliver Fax 1")]
        ToDeliverFax1,
        [DefaultString("To Deliver Phone 1")]
        ToDeliverPhone1,
        [DefaultString("To Deposit Account Currency Rate")]
        ToDepositRate,
        [DefaultString("To Department No.")]
        ToDeptNo,
        [DefaultString("To Document Key")]
        ToDocKey,
        [DefaultString("To Document Type")]
        ToDocType,
        [DefaultString("To Detail Key")]
        ToDtlKey,
        [DefaultString("To Fax 1")]
        ToFax1,
        [DefaultString("To Home Rate")]
        ToHomeRate,
        /// <summary>
        /// ToInvAddr1 to ToInvAddr4 take 1395 to 1398.
        /// </summary>
        [DefaultString("To Invoice Address 1")]
        ToInvAddr1,
        [DefaultString("To Invoice Address 2")]
        ToInvAddr2,
        [DefaultString("To Invoice Address 3")]
        ToInvAddr3,
        [DefaultString("To Invoice Address 4")]
        ToInvAddr4,
        /// <summary>
        /// ToItemCode is 1399; its attribute line carries trailing whitespace with no effect.
        /// </summary>
        [DefaultString("To Item Code")]        
        ToItemCode,
        [DefaultString("To Item Group")]
        ToItemGroup,
        [DefaultString("To Item Type")]
        ToItemType,
        /// <summary>
        /// ToLocation to ToLocationPostCode take 1403 to 1416, each 829 above the matching
        /// FromLocation member.
        /// </summary>
        [DefaultString("To Location")]
        ToLocation,
        [DefaultString("To Location Address 1")]
        ToLocationAddr1,
        [DefaultString("To Location Address 2")]
        ToLocationAddr2,
        [DefaultString("To Location Address 3")]
        ToLocationAddr3,
        [DefaultString("To Location Address 4")]
        ToLocationAddr4,
        [DefaultString("To Location Contact")]
        ToLocationContact,
        [DefaultString("To Location Description 2")]
        ToLocationDesc2,
        [DefaultString("To Location Description")]
        ToLocationDescription,
        [DefaultString("To Location Fax 1")]
        ToLocationFax1,
        [DefaultString("To Location Fax 2")]
        ToLocationFax2,
        [DefaultString("To Location Note")]
        ToLocationNote,
        [DefaultString("To Location Phone 1")]
        ToLocationPhone1,
        [DefaultString("To Location Phone 2")]
        ToLocationPhone2,
        [DefaultString("To Location Post Code")]
        ToLocationPostCode,
        /// <summary>
        /// ToPhone1, ToPriceCategory, ToProjNo, ToQty, ToSalesAgent and ToSerialNo follow, then
        /// tosvc with an empty caption.
        /// </summary>
        [DefaultString("To Phone 1")]
        ToPhone1,
        [DefaultString("To Price Category")]
        ToPriceCategory,
        [DefaultString("To Project No.")]
        ToProjNo,
        [DefaultString("To Quantity")]
        ToQty,
        [DefaultString("To Sales Agent")]
        ToSalesAgent,
        [DefaultString("To Serial No.")]
        ToSerialNo,
        [DefaultString("")]
        tosvc,
        /// <summary>
        /// Total is 1424 with caption "Item Total Amount", and Total2 at 1425 shares its caption
        /// with TotalExTax at 1303.
        /// </summary>
        [DefaultString("Item Total Amount")]
        Total,
        [DefaultString("Total exclude Tax")]
        Total2,
        /// <summary>
        /// TotalAssemblyOrderRequestQty and TotalAssemblyRequestQty have empty captions.
        /// </summary>
        [DefaultString("")]
        TotalAssemblyOrderRequestQty,
        [DefaultString("")]
        TotalAssemblyRequestQty,
        /// <summary>
        /// TotalBonusPoint, TotalCost and TotalCR have captions. TotalDeliveryRequestQty (1431),
        /// between TotalCR (1430) and TotalDR (1432), does not, so TotalCR and TotalDR are not
        /// adjacent.
        /// </summary>
        [DefaultString("Total Bonus Point earned")]
        TotalBonusPoint,
        [DefaultString("Total Cost")]
        TotalCost,
        [DefaultString("Total Credit")]
        TotalCR,
        [DefaultString("")]
        TotalDeliveryRequestQty,
        [DefaultString("Total Debit")]
        TotalDR,
        /// <summary>
        /// TotalGainLoss, TotalOverDue and TotalPayment have captions; TotalPointRedeem and
        /// TotalPurchaseRequestQty do not.
        /// </summary>
        [DefaultString("Total Gain/Loss Amount")]
        TotalGainLoss,
        [DefaultString("Total Overdue Amount")]
        TotalOverDue,
        [DefaultString("Total Payment Amount")]
        TotalPayment,
        [DefaultString("")]
        TotalPointRedeem,
        [DefaultString("")]
        TotalPurchaseRequestQty,
        /// <summary>
        /// TotalQty, TotalRevalueGainLoss and TotalWithTax (1440) close the Total group.
        /// </summary>
        [DefaultString("Total Quantity")]
        TotalQty,
        [DefaultString("Total Gain/Loss after Foreign Currency Revaluation")]
        TotalRevalueGainLoss,
        [DefaultString("Item Total + Tax Amount")]
        TotalWithTax,
        /// <summary>
        /// ToTaxCurrencyRate (1441), ToTime and ToUOM are declared after the Total members, by
        /// spelling.
        /// </summary>
        [DefaultString("To Tax Currency Rate")]
        ToTaxCurrencyRate,
        [DefaultString("To Time")]
        ToTime,
        [DefaultString("To UOM")]
        ToUOM,
        /// <summary>
        /// TransDate is 1444 and Transferable is 1445.
        /// </summary>
        [DefaultString("Transaction Date")]
        TransDate,
        [DefaultString("Allow to transfer this document? (True or False)")]
        Transferable,
        /// <summary>
        /// The Transfered members run from 1446 to 1451, with TransferedQty at 1450 the only one
        /// with a caption; the spelling is used as it stands.
        /// </summary>
        [DefaultString("")]
        Transfered,
        [DefaultString("")]
        TransferedAmt,
        [DefaultString("")]
        TransferedAOQty,
        [DefaultString("")]
        TransferedPOQty,
        [DefaultString("Quantity in basic unit that has been transfered")]
        TransferedQty,
        [DefaultString("")]
        TransferedSN,
        /// <summary>
        /// TransferPOQty (1452) and TransKey (1453) have empty captions; TransKey's line carries
        /// trailing whitespace with no effect.
        /// </summary>
        [DefaultString("")]
        TransferPOQty,
        [DefaultString("")]
        TransKey,         
        /// <summary>
        /// type is 1454; it is not a C# keyword, so it is a legal member name without an @ prefix.
        /// </summary>
        [DefaultString("")]
        type,
        [DefaultString("")]
        unackmfn,
        /// <summary>
        /// UnappliedAmount has a caption and sits between unackmfn and Underline, which have none.
        /// </summary>
        [DefaultString("Unapplied Amount")]
        UnappliedAmount,
        [DefaultString("")]
        Underline,
        /// <summary>
        /// UnitCost, UnitPoint, UnitPrice and UnitPriceAfterDiscount follow in turn, with UnitPoint
        /// empty.
        /// </summary>
        [DefaultString("Unit Cost")]
        UnitCost,
        [DefaultString("")]
        UnitPoint,
        [DefaultString("Unit Price")]
        UnitPrice,
        [DefaultString("Unit Price After Discount")]
        UnitPriceAfterDiscount,
        /// <summary>
        /// UnrealizedGainAccount (1462), UnrealizedGainLossKey (1463) and UnrealizedLossAccount
        /// (1464) are consecutive.
        /// </summary>
        [DefaultString("Unrealized Gain Account No.")]
        UnrealizedGainAccount,
        [DefaultString("Unrealized Gain/Loss Key")]
        UnrealizedGainLossKey,
        [DefaultString("Unrealized Loss Account No.")]
        UnrealizedLossAccount,       
        /// <summary>
        /// UOM is 1465 and the UOM group runs through UOMRealCost at 1472, with UOMRate at 1471.
        /// </summary>
        [DefaultString("UOM")]
        UOM,
        [DefaultString("Balance Quantity of this UOM")]
        UOMBalQty,
        [DefaultString("UOM Cost")]
        UOMCost,
        [DefaultString("UOM Item Code")]
        UOMItemCode,
        [DefaultString("UOM Price")]
        UOMPrice,
        [DefaultString("UOM Price 2")]
        UOMPrice2, 
        [DefaultString("UOM Rate")]
        UOMRate,
        [DefaultString("UOM Real Cost")]
        UOMRealCost,
        /// <summary>
        /// UpdateToRealCost, URI and uriord have empty captions.
        /// </summary>
        [DefaultString("")]
        UpdateToRealCost,
        [DefaultString("")]
        URI,
        [DefaultString("")]
        uriord,
        /// <summary>
        /// UseFixedPrice, UserGroupID, UserID, UserName, UserUOM and UseSingleGainLossAccount
        /// follow one another.
        /// </summary>
        [DefaultString("Use Fixed Price")]
        UseFixedPrice,
        [DefaultString("User Group ID")]
        UserGroupID,
        [DefaultString("User ID")]
        UserID,
        [DefaultString("User Name")]
        UserName,
        [DefaultString("User UOM")]
        UserUOM,
        [DefaultString("Use Single Gain/Loss Account")]
        UseSingleGainLossAccount,
        /// <summary>
        /// UTDBonusPointsBalanceBF (1482) and UTDBonusPointsBalanceCF (1483) come before UTDCost
        /// and UTDQty, and the two UTDStockCost keys after them are empty.
        /// </summary>
        [DefaultString("Up-To-Date Bonus Points B/F")]
        UTDBonusPointsBalanceBF,
        [DefaultString("Up-To-Date Bonus Points C/F")]
        UTDBonusPointsBalanceCF,
        [DefaultString("Up-To-Date Cost")]
        UTDCost,
        [DefaultString("Up-To-Date Quantity")]
        UTDQty,
        [DefaultString("")]
        UTDStockCostDTLKey,
        [DefaultString("")]
        UTDStockCostKey,
        /// <summary>
        /// utype, valclass and validation have empty captions.
        /// </summary>
        [DefaultString("")]
        utype,
        [DefaultString("")]
        valclass,
        [DefaultString("")]
        validation,
        /// <summary>
        /// ValidForAllAccount to ValidForAllOutlet take 1491 to 1494 with empty captions.
        /// </summary>
        [DefaultString("")]
        ValidForAllAccount,
        [DefaultString("")]
        ValidForAllMember,
        [DefaultString("")]
        ValidForAllMemberType,
        [DefaultString("")]
        ValidForAllOutlet,
        /// <summary>
        /// Validity is 1495.
        /// </summary>
        [DefaultString("Validity")]
        Validity,
        /// <summary>
        /// ValidOnWeekDay1 to ValidOnWeekDay7 take 1496 to 1502, so day n is 1495 plus n.
        /// </summary>
        [DefaultString("")]
        ValidOnWeekDay1,
        [DefaultString("")]
        ValidOnWeekDay2,
        [DefaultString("")]
        ValidOnWeekDay3,
        [DefaultString("")]
        ValidOnWeekDay4,
        [DefaultString("")]
        ValidOnWeekDay5,
        [DefaultString("")]
        ValidOnWeekDay6,
        [DefaultString("")]
        ValidOnWeekDay7,
        /// <summary>
        /// valnum (1503) and value (1504) have empty captions; value is only a contextual keyword
        /// in C#, so it is a legal member name here.
        /// </summary>
        [DefaultString("")]
        valnum,
        [DefaultString("")]
        value,
        /// <summary>
        /// ValueXferSODocKey is 1505 with an empty caption.
        /// </summary>
        [DefaultString("")]
        ValueXferSODocKey,
        /// <summary>
        /// Volume, VolumeUOM, VoucherPayment, WebURL, Weight, WeightUOM and WithinDay take 1506 to
        /// 1512.
        /// </summary>
        [DefaultString("Volume")]
        Volume,
        [DefaultString("Volume UOM")]
        VolumeUOM,
        [DefaultString("Payment by Voucher")]
        VoucherPayment,
        [DefaultString("Web URL")]
        WebURL,
        [DefaultString("Weight")]
        Weight,
        [DefaultString("Weight UOM")]
        WeightUOM,
        [DefaultString("Within Day")]
        WithinDay,
        [DefaultString("")]
        X,
        /// <summary>
        /// XCriteria, xmlns, XPDirect, xsdid, XSDirect and xtype have empty captions and sit among
        /// the other X-prefixed names by spelling.
        /// </summary>
        [DefaultString("")]
        XCriteria,
        [DefaultString("")]
        xmlns,
        [DefaultString("")]
        XPDirect,
        [DefaultString("")]
        xsdid,
        [DefaultString("")]
        XSDirect,
        [DefaultString("")]
        xtype,
        [DefaultString("")]
        Y,
        /// <summary>
        /// YCriteria has an empty caption, and Year (1522) follows it.
        /// </summary>
        [DefaultString("")]
        YCriteria,
        [DefaultString("Year")]
        Year,
        /// <summary>
        /// YourDODate to YourPONo take 1523 to 1526 and YourRef is 1527.
        /// </summary>
        [DefaultString("Your D/O Date")]
        YourDODate,
        [DefaultString("Your D/O No.")]
        YourDONo,
        [DefaultString("Your P/O Date")]
        YourPODate,
        [DefaultString("Your P/O No.")]
        YourPONo,
        [DefaultString("Your Ref.")]
        YourRef,
        /// <summary>
        /// YTDSPA is 1528, the counterpart in caption style to MTDSPA at 930.
        /// </summary>
        [DefaultString("Year To Date Sales/Purchase Analaysis")]
        YTDSPA,
        /// <summary>
        /// NoOfItems0 to NoOfItems9 take 1529 to 1538, so NoOfItems n is 1529 plus n. These
        /// numbered groups are appended after the alphabetical part of the enum, so they do not
        /// shift any earlier value.
        /// </summary>
        [DefaultString("No. of Items 0")]
        NoOfItems0,
        [DefaultString("No. of Items 1")]
        NoOfItems1,
        [DefaultString("No. of Items 2")]
        NoOfItems2,
        [DefaultString("No. of Items 3")]
        NoOfItems3,
        [DefaultString("No. of Items 4")]
        NoOfItems4,
        [DefaultString("No. of Items 5")]
        NoOfItems5,
        [DefaultString("No. of Items 6")]
        NoOfItems6,
        [DefaultString("No. of Items 7")]
        NoOfItems7,
        [DefaultString("No. of Items 8")]
        NoOfItems8,
        [DefaultString("No. of Items 9")]
        NoOfItems9,
        /// <summary>
        /// TaxCode0 to TaxCode9 take 1539 to 1548, so TaxCode n is 1539 plus n, exactly ten above
        /// NoOfItems n.
        /// </summary>
        [DefaultString("Tax Code 0")]
        TaxCode0,
        [DefaultString("Tax Code 1")]
        TaxCode1,
        [DefaultString("Tax Code 2")]
        TaxCode2,
        [DefaultString("Tax Code 3")]
        TaxCode3,
        [DefaultString("Tax Code 4")]
        TaxCode4,
        [DefaultString("Tax Code 5")]
        TaxCode5,
        [DefaultString("Tax Code 6")]
        TaxCode6,
        [DefaultString("Tax Code 7")]
        TaxCode7,
        [DefaultString("Tax Code 8")]
        TaxCode8,
        [DefaultString("Tax Code 9")]
        TaxCode9,
        /// <summary>
        /// TaxableAmt0 to TaxableAmt9 take 1549 to 1558, so TaxableAmt n is 1549 plus n.
        /// </summary>
        [DefaultString("Taxable Amount 0")]
        TaxableAmt0,
        [DefaultString("Taxable Amount 1")]
        TaxableAmt1,
        [DefaultString("Taxable Amount 2")]
        TaxableAmt2,
        [DefaultString("Taxable Amount 3")]
        TaxableAmt3,
        [DefaultString("Taxable Amount 4")]
        TaxableAmt4,
        [DefaultString("Taxable Amount 5")]
        TaxableAmt5,
        [DefaultString("Taxable Amount 6")]
        TaxableAmt6,
        [DefaultString("Taxable Amount 7")]
        TaxableAmt7,
        [DefaultString("Taxable Amount 8")]
        TaxableAmt8,
        [DefaultString("Taxable Amount 9")]
        TaxableAmt9,
        /// <summary>
        /// This block has nine members because Tax2 already exists at 1326. Tax0 is 1559 and Tax1
        /// is 1560, then Tax3 is 1561 and Tax9 is 1567, so Tax n is 1559 plus n only for n of 0 or
        /// 1, and 1558 plus n for n from 3 to 9.
        /// </summary>
        [DefaultString("Tax Amount 0")]
        Tax0,
        [DefaultString("Tax Amount 1")]
        Tax1,
        /// <summary>
        /// Tax3 is 1561, one below what a full ten-member block starting at 1559 would give,
        /// because no Tax2 is declared in this block.
        /// </summary>
        [DefaultString("Tax Amount 3")]
        Tax3,
        [DefaultString("Tax Amount 4")]
        Tax4,
        [DefaultString("Tax Amount 5")]
        Tax5,
        [DefaultString("Tax Amount 6")]
        Tax6,
        [DefaultString("Tax Amount 7")]
        Tax7,
        [DefaultString("Tax Amount 8")]
        Tax8,
        [DefaultString("Tax Amount 9")]
        Tax9,
        /// <summary>
        /// LocalTaxableAmt0 to LocalTaxableAmt9 take 1568 to 1577, so LocalTaxableAmt n is 1568
        /// plus n; the missing Tax2 above moves this block down by one against a strict stride of
        /// ten.
        /// </summary>
        [DefaultString("Local Taxable Amount 0")]
        LocalTaxableAmt0,
        [DefaultString("Local Taxable Amount 1")]
        LocalTaxableAmt1,
        [DefaultString("Local Taxable Amount 2")]
        LocalTaxableAmt2,
        [DefaultString("Local Taxable Amount 3")]
        LocalTaxableAmt3,
        [DefaultString("Local Taxable Amount 4")]
        LocalTaxableAmt4,
        [DefaultString("Local Taxable Amount 5")]
        LocalTaxableAmt5,
        [DefaultString("Local Taxable Amount 6")]
        LocalTaxableAmt6,
        [DefaultString("Local Taxable Amount 7")]
        LocalTaxableAmt7,
        [DefaultString("Local Taxable Amount 8")]
        LocalTaxableAmt8,
        [DefaultString("Local Taxable Amount 9")]
        LocalTaxableAmt9,
        /// <summary>
        /// LocalTax0 to LocalTax9 take 1578 to 1587 and include LocalTax2, since no member of that
        /// name exists elsewhere. LocalTax n is 1578 plus n, and LocalTax9 at 1587 is the last and
        /// highest value in the enum.
        /// </summary>
        [DefaultString("Local Tax Amount 0")]
        LocalTax0,
        [DefaultString("Local Tax Amount 1")]
        LocalTax1,
        [DefaultString("Local Tax Amount 2")]
        LocalTax2,
        [DefaultString("Local Tax Amount 3")]
        LocalTax3,
        [DefaultString("Local Tax Amount 4")]
        LocalTax4,
        [DefaultString("Local Tax Amount 5")]
        LocalTax5,
        [DefaultString("Local Tax Amount 6")]
        LocalTax6,
        [DefaultString("Local Tax Amount 7")]
        LocalTax7,
        [DefaultString("Local Tax Amount 8")]
        LocalTax8,
        /// <summary>
        /// LocalTax9 is the last member. A new member added after it takes 1588 and leaves every
        /// existing value unchanged, unlike an insertion anywhere above.
        /// </summary>
        [DefaultString("Local Tax Amount 9")]
        LocalTax9,
    }
}
