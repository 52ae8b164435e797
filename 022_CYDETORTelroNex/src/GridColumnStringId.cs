/*
 * Declares a flat list of named constants, each paired by a DefaultString attribute with a default
 * text; most of these texts are empty. The enum has no methods and no state. What it holds is the
 * member names, their order (which sets each member's integer value, counting from zero) and the
 * attached texts. The LocalizableString marker on the enum and DefaultString on each member come
 * from the CYDETOR.Localization namespace, and whatever reads those attributes is where the texts
 * are used. No member has an explicit number, so the values run one per member from 0 for the
 * first to 1342 for the last.
 */
using System;
using CYDETOR.Localization;

namespace CYDETOR.TelroNex {
    /// <summary>
    /// Every member is declared without an explicit value, so its number is its position counted
    /// from zero. Inserting or deleting a member anywhere but the end renumbers every member after
    /// it, while appending after YourRef leaves all existing numbers as they are. As for any C#
    /// enum, the default value of the type is 0, which here is AccCurrencyCode, so an unassigned
    /// field of this type reads as AccCurrencyCode rather than as no member at all.
    /// </summary>
    [LocalizableString]
    public enum GridColumnStringId {

        /// <summary>
        /// AccCurrencyCode is value 0. Casting any int to this type compiles even when no member
        /// has that number, so 1343 or -1 gives an unnamed GridColumnStringId; Enum.IsDefined
        /// returns false for it and ToString returns the digits instead of a name.
        /// </summary>
        [DefaultString("")]
        AccCurrencyCode,

        [DefaultString("")]
        AccDesc2,

        [DefaultString("")]
        AccDescription,

        [DefaultString("")]
        AcceptChequeNo,

        /// <summary>
        /// AccNo is value 4 and the first member with non-empty default text, 'Acc. No.'; the four
        /// members before it pass an empty string. The attribute stores the text exactly as
        /// written, including both periods and the spaces.
        /// </summary>
        [DefaultString("Acc. No.")]
        AccNo,

        [DefaultString("Account Group")]
        AccountGroup,

        /// <summary>
        /// AccType, value 6, is captioned 'Account Type', which spells out the word the member name
        /// shortens; the name cannot be rebuilt from the text, or the text from the name, so
        /// renaming the member leaves its caption unchanged.
        /// </summary>
        [DefaultString("Account Type")]
        AccType,

        [DefaultString("")]
        Action,

        [DefaultString("")]
        ActualBankStatementBalance,

        /// <summary>
        /// addr, value 9, is the first of many all-lower-case members. C# keeps the exact spelling,
        /// so Enum.ToString yields 'addr', and Enum.Parse with its default case-sensitive matching
        /// accepts 'addr' but not 'Addr'.
        /// </summary>
        [DefaultString("")]
        addr,

        /// <summary>
        /// Address1 to Address4 are consecutive values 10 to 13, so Address1 + n for n from 0 to 3
        /// stays inside the group; Address1 + 4 is 14, AddToAnalysisNetTotal, which lies outside
        /// it.
        /// </summary>
        [DefaultString("")]
        Address1,

        [DefaultString("")]
        Address2,

        [DefaultString("")]
        Address3,

        [DefaultString("")]
        Address4,

        [DefaultString("")]
        AddToAnalysisNetTotal,

        [DefaultString("")]
        AddToNetTotal,

        [DefaultString("")]
        AddToSubTotal,

        [DefaultString("")]
        AdjustedCost,

        /// <summary>
        /// AfterCSGNQty, value 18, keeps the CSGN token in its caption 'After CSGN. Qty' and only
        /// adds spacing and a period; CSGNQty, much further down at 248, is captioned 'CSGN. Qty'
        /// in the same style.
        /// </summary>
        [DefaultString("After CSGN. Qty")]
        AfterCSGNQty,

        [DefaultString("")]
        Agent,

        [DefaultString("")]
        AgingDate,

        [DefaultString("")]
        AgingOn,

        [DefaultString("")]
        algorithm,

        [DefaultString("")]
        AllowExceedCreditLimit,

        /// <summary>
        /// Amount is value 24 and Amount1 to Amount4 follow as 25 to 28, so with Amount as the base
        /// the numbered members sit at offsets 1 to 4, not 0 to 3. Price and Qty further down
        /// repeat this shape.
        /// </summary>
        [DefaultString("")]
        Amount,

        [DefaultString("")]
        Amount1,

        [DefaultString("")]
        Amount2,

        [DefaultString("")]
        Amount3,

        [DefaultString("")]
        Amount4,

        [DefaultString("")]
        AnalysisNetTotal,

        [DefaultString("")]
        AODocKey,

        [DefaultString("")]
        AODocNo,

        [DefaultString("")]
        AODtlKey,

        [DefaultString("")]
        APKnockOffAmt,

        [DefaultString("")]
        APLocalNetTotal,

        [DefaultString("")]
        ApprovalUserID,

        [DefaultString("")]
        ApprovalUserName,

        /// <summary>
        /// AreaCode, value 37, is captioned just 'Area'. CreditorAreaCode, DebtorAreaCode,
        /// FromAreaCode and ToAreaCode all pass empty text, so of these five area-code members this
        /// is the one with a caption.
        /// </summary>
        [DefaultString("Area")]
        AreaCode,

        [DefaultString("")]
        ARKnockOffAmt,

        [DefaultString("")]
        ARLocalNetTotal,

        [DefaultString("")]
        ASMDocKey,

        [DefaultString("")]
        ASMDocNo,

        [DefaultString("")]
        AssemblyCost,

        [DefaultString("")]
        AssemblyOrderStatus,

        [DefaultString("")]
        AssemblyStatus,

        [DefaultString("")]
        AssetAccNo,

        [DefaultString("")]
        AssetDeprnAccNo,

        [DefaultString("")]
        Attention,

        [DefaultString("")]
        auid,

        [DefaultString("")]
        AuthorisedBy,

        [DefaultString("")]
        AutoKey,

        [DefaultString("")]
        AutoPriceKey,

        [DefaultString("")]
        AutoPriceType,

        [DefaultString("")]
        AutoUOMConversion,

        [DefaultString("")]
        AverageCost,

        [DefaultString("")]
        backuplsn,

        [DefaultString("")]
        Balance,

        [DefaultString("")]
        BalanceStock,

        [DefaultString("")]
        BalanceStockCode,

        /// <summary>
        /// BalQty, value 59, is captioned 'Bal. Qty'; BatchBalQty, LocationBalQty and UOMBalQty
        /// pass empty text, so among the balance-quantity members only the unprefixed one carries a
        /// caption.
        /// </summary>
        [DefaultString("Bal. Qty")]
        BalQty,

        [DefaultString("")]
        BankAccNo,

        /// <summary>
        /// BankAccNo (60), with empty text, and BankAccount (61), captioned 'Bank Account No.', are
        /// two distinct members with adjacent values. The caption that ends in 'No.' belongs to
        /// BankAccount, not to BankAccNo.
        /// </summary>
        [DefaultString("Bank Account No.")]
        BankAccount,

        /// <summary>
        /// BankBuyRate is value 62 and BankSellRate is 68. Five bank-charge and reconciliation
        /// members sit between them, so BankSellRate is BankBuyRate + 6, not + 1.
        /// </summary>
        [DefaultString("Bank Buy Rate")]
        BankBuyRate,

        [DefaultString("")]
        BankCharge,

        [DefaultString("")]
        BankChargeAccount,

        [DefaultString("")]
        BankChargeDtlKey,

        [DefaultString("")]
        BankChargePercent,

        [DefaultString("")]
        BankReconStatus,

        [DefaultString("Bank Sell Rate")]
        BankSellRate,

        [DefaultString("")]
        BankSlipDocKey,

        [DefaultString("")]
        BankStatementDate,

        [DefaultString("")]
        BankTransKey,

        [DefaultString("")]
        BarCode,

        [DefaultString("")]
        BatchBalQty,

        [DefaultString("")]
        BatchDescription,

        [DefaultString("")]
        BatchExpiryDate,

        [DefaultString("")]
        BatchItemCode,

        [DefaultString("")]
        BatchManufacturedDate,

        /// <summary>
        /// BatchNo, value 78, is captioned 'Batch No.', while BatchBalQty, BatchDescription,
        /// BatchExpiryDate, BatchItemCode and BatchManufacturedDate just above it all pass empty
        /// text.
        /// </summary>
        [DefaultString("Batch No.")]
        BatchNo,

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

        [DefaultString("")]
        BOMItemCode,

        [DefaultString("")]
        BOMOptionalCode,

        [DefaultString("")]
        BOMOptionalKey,

        [DefaultString("")]
        BOMOptionalLinkKey,

        /// <summary>
        /// BonusPoint is value 88 and the BonusPointAcc members that follow run contiguously from
        /// 89 (BonusPointAccAddress1) to 102 (BonusPointAccTitle), sorted by the rest of their
        /// names rather than grouped by kind.
        /// </summary>
        [DefaultString("")]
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

        /// <summary>
        /// BonusPointAccNo, value 100, is the one member of the BonusPointAcc run with a caption,
        /// 'Bonus Point A/C'. It uses the A/C form that DebtorAccNo's caption also uses, whereas
        /// AccNo uses 'Acc. No.'.
        /// </summary>
        [DefaultString("Bonus Point A/C")]
        BonusPointAccNo,

        [DefaultString("")]
        BonusPointAccNote,

        [DefaultString("")]
        BonusPointAccTitle,

        [DefaultString("")]
        BonusPointQty,

        [DefaultString("")]
        BonusPointTransKey,

        [DefaultString("")]
        BranchAccNo,

        [DefaultString("")]
        BranchAddress1,

        [DefaultString("")]
        BranchAddress2,

        [DefaultString("")]
        BranchAddress3,

        [DefaultString("")]
        BranchAddress4,

        /// <summary>
        /// BranchCode, value 110, is captioned. BranchContact, BranchFax1 and BranchFax2 follow
        /// with empty text, so the next captioned member, BranchName, is BranchCode + 4 at 114.
        /// </summary>
        [DefaultString("Branch Code")]
        BranchCode,

        [DefaultString("")]
        BranchContact,

        [DefaultString("")]
        BranchFax1,

        [DefaultString("")]
        BranchFax2,

        [DefaultString("Branch Name")]
        BranchName,

        [DefaultString("")]
        BranchPhone1,

        [DefaultString("")]
        BranchPhone2,

        [DefaultString("")]
        BranchPostCode,

        [DefaultString("")]
        brkrinst,

        [DefaultString("")]
        BudgetKey,

        [DefaultString("")]
        BudgetName,

        /// <summary>
        /// BSType, value 121, is captioned 'Reporting Category', which shares no word with the
        /// member name; searching for the caption text will not lead to this member by name.
        /// </summary>
        [DefaultString("Reporting Category")]
        BSType,

        [DefaultString("")]
        CalcByPercent,

        [DefaultString("")]
        Cancelled,

        [DefaultString("")]
        CanSync,

        [DefaultString("")]
        CanTransferByValue,

        [DefaultString("")]
        Caption,

        [DefaultString("")]
        CardType,

        /// <summary>
        /// CashFlowCategory, value 128, is captioned with its own words split by spaces, 'Cash Flow
        /// Category'.
        /// </summary>
        [DefaultString("Cash Flow Category")]
        CashFlowCategory,

        [DefaultString("")]
        CashPayment,

        [DefaultString("")]
        CashSalesCode,

        [DefaultString("")]
        Category,

        [DefaultString("")]
        CBKey,

        [DefaultString("")]
        CC,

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

        [DefaultString("")]
        Change,

        [DefaultString("")]
        ChangeQKey,

        [DefaultString("")]
        ChargeCustomer,

        [DefaultString("")]
        ChequeNo,

        [DefaultString("")]
        ChequePayment,

        [DefaultString("")]
        chk,

        [DefaultString("")]
        CloseStock,

        [DefaultString("")]
        CmdID,

        [DefaultString("")]
        CNDirect,

        /// <summary>
        /// CNType, value 150, is captioned 'C/N Type', and CNTypeDescription right after it at 151
        /// passes empty text. DNType (372) and DNTypeDescription (373) repeat the same pairing,
        /// with 'D/N Type'.
        /// </summary>
        [DefaultString("C/N Type")]
        CNType,

        [DefaultString("")]
        CNTypeDescription,

        [DefaultString("")]
        colid,

        [DefaultString("")]
        collationid,

        /// <summary>
        /// CompanyName, value 154, is captioned 'Company Name', while its variants
        /// CompanyNameWithRegisterNo (155) and CompanyNameWithRemark (156) pass empty text.
        /// </summary>
        [DefaultString("Company Name")]
        CompanyName,

        [DefaultString("")]
        CompanyNameWithRegisterNo,

        [DefaultString("")]
        CompanyNameWithRemark,

        [DefaultString("")]
        compid,

        [DefaultString("")]
        ComponentName,

        [DefaultString("")]
        Compressed,

        [DefaultString("")]
        ComputerName,

        [DefaultString("")]
        ConsignQty,

        /// <summary>
        /// Contact, value 162, is captioned 'Contact Person', adding a word the name lacks.
        /// ContactInfo follows at 163 with empty text, as do CreditorContactInfo and
        /// DebtorContactInfo.
        /// </summary>
        [DefaultString("Contact Person")]
        Contact,

        [DefaultString("")]
        ContactInfo,

        [DefaultString("")]
        contract,

        [DefaultString("")]
        conversation_group_id,

        [DefaultString("")]
        conversation_handle,

        [DefaultString("")]
        convgroup,

        [DefaultString("")]
        Cost,

        [DefaultString("")]
        CostingMethod,

        [DefaultString("")]
        CostType,

        [DefaultString("")]
        Count,

        [DefaultString("")]
        Counter,

        [DefaultString("")]
        CPBlockMessage,

        [DefaultString("")]
        CPBlockStatus,

        [DefaultString("")]
        CPDirect,

        [DefaultString("")]
        CR,

        [DefaultString("")]
        created,

        [DefaultString("")]
        CreatedTime,

        [DefaultString("")]
        CreatedTimeStamp,

        [DefaultString("")]
        CreatedUserID,

        [DefaultString("")]
        CreatedUserName,

        [DefaultString("")]
        createlsn,

        [DefaultString("")]
        CreditAsPositive,

        [DefaultString("")]
        CreditLimit,

        /// <summary>
        /// CreditorAddress1 to CreditorAddress4 take values 185 to 188. This matches Address1 to
        /// Address4 (10 to 13) and DebtorAddress1 to DebtorAddress4 (266 to 269); each group is
        /// contiguous, so offsets 0 to 3 from its first member stay inside it.
        /// </summary>
        [DefaultString("")]
        CreditorAddress1,

        [DefaultString("")]
        CreditorAddress2,

        [DefaultString("")]
        CreditorAddress3,

        [DefaultString("")]
        CreditorAddress4,

        [DefaultString("")]
        CreditorAgingOn,

        [DefaultString("")]
        CreditorAreaCode,

        [DefaultString("")]
        CreditorAreaDesc2,

        [DefaultString("")]
        CreditorAreaDescription,

        [DefaultString("")]
        CreditorAttention,

        /// <summary>
        /// CreditorCode (194) and CreditorType (228) are the two members of the Creditor run that
        /// carry captions; every other Creditor member, CreditorName included, passes empty text.
        /// On the debtor side, by contrast, DebtorName does have a caption.
        /// </summary>
        [DefaultString("Creditor Code")]
        CreditorCode,

        [DefaultString("")]
        CreditorCompanyName,

        [DefaultString("")]
        CreditorContactInfo,

        [DefaultString("")]
        CreditorCreditLimit,

        [DefaultString("")]
        CreditorCurrencyCode,

        [DefaultString("")]
        CreditorDeliverAddress1,

        [DefaultString("")]
        CreditorDeliverAddress2,

        [DefaultString("")]
        CreditorDeliverAddress3,

        [DefaultString("")]
        CreditorDeliverAddress4,

        [DefaultString("")]
        CreditorDeliverPostCode,

        [DefaultString("")]
        CreditorDesc2,

        [DefaultString("")]
        CreditorDisplayTerm,

        [DefaultString("")]
        CreditorEmailAddress,

        [DefaultString("")]
        CreditorExemptExpiryDate,

        [DefaultString("")]
        CreditorExemptNo,

        [DefaultString("")]
        CreditorFax1,

        [DefaultString("")]
        CreditorFax2,

        [DefaultString("")]
        CreditorName,

        [DefaultString("")]
        CreditorNatureOfBusiness,

        [DefaultString("")]
        CreditorNote,

        [DefaultString("")]
        CreditorOverdueLimit,

        [DefaultString("")]
        CreditorParentAccNo,

        [DefaultString("")]
        CreditorPaymentAmt,

        [DefaultString("")]
        CreditorPhone1,

        [DefaultString("")]
        CreditorPhone2,

        [DefaultString("")]
        CreditorPostCode,

        [DefaultString("")]
        CreditorPriceCategory,

        /// <summary>
        /// CreditorPurchaseAgent and its Desc2, Description and Signature members take 221 to 224.
        /// The matching debtor run is DebtorSalesAgent to DebtorSalesAgentSignature at 303 to 306,
        /// with the same four-member shape.
        /// </summary>
        [DefaultString("")]
        CreditorPurchaseAgent,

        [DefaultString("")]
        CreditorPurchaseAgentDesc2,

        [DefaultString("")]
        CreditorPurchaseAgentDescription,

        [DefaultString("")]
        CreditorPurchaseAgentSignature,

        [DefaultString("")]
        CreditorRegisterNo,

        [DefaultString("")]
        CreditorStatementType,

        [DefaultString("")]
        CreditorTaxType,

        [DefaultString("Creditor Type")]
        CreditorType,

        [DefaultString("")]
        CreditorTypeDesc2,

        [DefaultString("")]
        CreditorTypeDescription,

        [DefaultString("")]
        CreditorWebURL,

        [DefaultString("")]
        crend,

        [DefaultString("")]
        crerrors,

        [DefaultString("")]
        Criteria,

        [DefaultString("")]
        CriteriaKey,

        [DefaultString("")]
        CriteriaName,

        [DefaultString("")]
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

        [DefaultString("")]
        CSBlockMessage,

        [DefaultString("")]
        CSBlockStatus,

        [DefaultString("")]
        CSDirect,

        [DefaultString("")]
        CSGNDocKey,

        /// <summary>
        /// CSGNQty, value 248, is captioned 'CSGN. Qty'. ConsignQty at 161 is a separately numbered
        /// member with empty text; the two are distinct values despite the related names.
        /// </summary>
        [DefaultString("CSGN. Qty")]
        CSGNQty,

        /// <summary>
        /// CurrencyCode (249), CurrencySymbol (251) and CurrencyWord (252) use the 'Curr.'
        /// abbreviation in their captions. CurrencyRate at 250 and CurrencyWord2 at 253 sit between
        /// and after them with empty text.
        /// </summary>
        [DefaultString("Curr. Code")]
        CurrencyCode,

        [DefaultString("")]
        CurrencyRate,

        [DefaultString("Curr. Symbol")]
        CurrencySymbol,

        [DefaultString("Curr. Word")]
        CurrencyWord,

        [DefaultString("")]
        CurrencyWord2,

        [DefaultString("")]
        CurrentCredit,

        [DefaultString("")]
        CurrentOverdue,

        [DefaultString("")]
        Data,

        [DefaultString("")]
        dataspace,

        [DefaultString("")]
        dbid,

        [DefaultString("")]
        DBName,

        [DefaultString("")]
        DCPayment,

        [DefaultString("")]
        DEAccDesc2,

        [DefaultString("")]
        DEAccDescription,

        [DefaultString("")]
        DEAccNo,

        /// <summary>
        /// DealWith, value 264, is captioned 'Pay To/Receive From', a text with no word in common
        /// with the member name.
        /// </summary>
        [DefaultString("Pay To/Receive From")]
        DealWith,

        /// <summary>
        /// DebtorAccNo, value 265, is captioned 'Debtor A/C'. It sorts just before the address
        /// members, so DebtorAddress1 is DebtorAccNo + 1 at 266.
        /// </summary>
        [DefaultString("Debtor A/C")]
        DebtorAccNo,

        [DefaultString("")]
        DebtorAddress1,

        [DefaultString("")]
        DebtorAddress2,

        [DefaultString("")]
        DebtorAddress3,

        [DefaultString("")]
        DebtorAddress4,

        [DefaultString("")]
        DebtorAgingOn,

        [DefaultString("")]
        DebtorAreaCode,

        [DefaultString("")]
        DebtorAreaDesc2,

        [DefaultString("")]
        DebtorAreaDescription,

        [DefaultString("")]
        DebtorAttention,

        /// <summary>
        /// DebtorCode (275), DebtorName (292) and DebtorType (309) are the captioned members of the
        /// Debtor run, each shown as 'Debtor' plus the spaced-out rest of its name; the other
        /// Debtor members pass empty text.
        /// </summary>
        [DefaultString("Debtor Code")]
        DebtorCode,

        [DefaultString("")]
        DebtorCompanyName,

        [DefaultString("")]
        DebtorContactInfo,

        [DefaultString("")]
        DebtorCreditLimit,

        [DefaultString("")]
        DebtorCurrencyCode,

        [DefaultString("")]
        DebtorDeliverAddress1,

        [DefaultString("")]
        DebtorDeliverAddress2,

        [DefaultString("")]
        DebtorDeliverAddress3,

        [DefaultString("")]
        DebtorDeliverAddress4,

        [DefaultString("")]
        DebtorDeliverPostCode,

        [DefaultString("")]
        DebtorDesc2,

        [DefaultString("")]
        DebtorDisplayTerm,

        [DefaultString("")]
        DebtorEmailAddress,

        [DefaultString("")]
        DebtorExemptExpiryDate,

        [DefaultString("")]
        DebtorExemptNo,

        [DefaultString("")]
        DebtorFax1,

        [DefaultString("")]
        DebtorFax2,

        [DefaultString("Debtor Name")]
        DebtorName,

        [DefaultString("")]
        DebtorNatureOfBusiness,

        [DefaultString("")]
        DebtorNote,

        [DefaultString("")]
        DebtorOverdueLimit,

        [DefaultString("")]
        DebtorParentAccNo,

        [DefaultString("")]
        DebtorPaymentAmt,

        [DefaultString("")]
        DebtorPhone1,

        [DefaultString("")]
        DebtorPhone2,

        [DefaultString("")]
        DebtorPostCode,

        [DefaultString("")]
        DebtorPriceCategory,

        [DefaultString("")]
        DebtorRegisterNo,

        /// <summary>
        /// DebtorSalesAgent and its Desc2, Description and Signature members take 303 to 306,
        /// mirroring the four creditor purchase-agent members at 221 to 224.
        /// </summary>
        [DefaultString("")]
        DebtorSalesAgent,

        [DefaultString("")]
        DebtorSalesAgentDesc2,

        [DefaultString("")]
        DebtorSalesAgentDescription,

        [DefaultString("")]
        DebtorSalesAgentSignature,

        [DefaultString("")]
        DebtorStatementType,

        [DefaultString("")]
        DebtorTaxType,

        [DefaultString("Debtor Type")]
        DebtorType,

        [DefaultString("")]
        DebtorTypeDesc2,

        [DefaultString("")]
        DebtorTypeDescription,

        [DefaultString("")]
        DebtorWebURL,

        [DefaultString("")]
        defval,

        [DefaultString("")]
        DEKey,

        [DefaultString("")]
        DeliverAddr1,

        [DefaultString("")]
        DeliverAddr2,

        [DefaultString("")]
        DeliverAddr3,

        [DefaultString("")]
        DeliverAddr4,

        [DefaultString("")]
        DeliverContact,

        [DefaultString("")]
        DeliverFax1,

        [DefaultString("")]
        DeliverPhone1,

        [DefaultString("")]
        DeliverPostCode,

        [DefaultString("")]
        DeliveryDate,

        [DefaultString("")]
        DeliveryQty,

        [DefaultString("")]
        DeliveryRate,

        [DefaultString("")]
        DeliveryStatus,

        [DefaultString("")]
        DeliveryTerm,

        [DefaultString("")]
        DeliveryUOM,

        [DefaultString("")]
        DenyUsers,

        /// <summary>
        /// Department, value 330, is captioned with its own name unchanged. DeptNo follows at 337
        /// as 'Dept. No.'. Between them, DeptDesc2 (335) and DeptDescription (336) pass empty text.
        /// </summary>
        [DefaultString("Department")]
        Department,

        [DefaultString("")]
        depid,

        [DefaultString("")]
        DepositDocKey,

        [DefaultString("")]
        DepositPaymentMethod,

        [DefaultString("")]
        depsubid,

        [DefaultString("")]
        DeptDesc2,

        [DefaultString("")]
        DeptDescription,

        [DefaultString("Dept. No.")]
        DeptNo,

        [DefaultString("")]
        deriv,

        /// <summary>
        /// Desc2 (339) and Description (340) carry the captions 'Description 2' and 'Description'.
        /// Prefixed variants such as ItemDesc2 and DeptDescription pass empty text, so these two
        /// unprefixed members are where those captions live.
        /// </summary>
        [DefaultString("Description 2")]
        Desc2,

        [DefaultString("Description")]
        Description,

        [DefaultString("")]
        Detail,

        /// <summary>
        /// DetailDiscount is value 342 and DetailDiscount1 to DetailDiscount4 follow at 343 to 346,
        /// the same base-plus-four shape as Amount, Price and Qty.
        /// </summary>
        [DefaultString("")]
        DetailDiscount,

        [DefaultString("")]
        DetailDiscount1,

        [DefaultString("")]
        DetailDiscount2,

        [DefaultString("")]
        DetailDiscount3,

        [DefaultString("")]
        DetailDiscount4,

        [DefaultString("")]
        DeviceID,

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

        [DefaultString("")]
        DirectFax,

        [DefaultString("")]
        DirectPhone,

        [DefaultString("")]
        Discontinued,

        [DefaultString("")]
        Discount,

        [DefaultString("")]
        DiscountAmt,

        [DefaultString("")]
        DiscountDays,

        [DefaultString("")]
        DiscountPercent,

        [DefaultString("")]
        Dismantled,

        [DefaultString("")]
        DismantledQty,

        /// <summary>
        /// DisplayTerm, value 364, is captioned 'Credit Term', which does not contain the member's
        /// words. CreditorDisplayTerm and DebtorDisplayTerm pass empty text.
        /// </summary>
        [DefaultString("Credit Term")]
        DisplayTerm,

        [DefaultString("")]
        DisposalKey,

        [DefaultString("")]
        DisposalValue,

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

        [DefaultString("")]
        DNTypeDescription,

        [DefaultString("")]
        DOB,

        [DefaultString("")]
        DOBlockMessage,

        [DefaultString("")]
        DOBlockStatus,

        /// <summary>
        /// DocDate (377), DocNo (379), DocName (381) and DocType (382) carry 'Doc.' captions.
        /// DocKey at 378 and DocNo2 at 380 sit among them with empty text.
        /// </summary>
        [DefaultString("Doc. Date")]
        DocDate,

        [DefaultString("")]
        DocKey,

        [DefaultString("Doc. No")]
        DocNo,

        [DefaultString("")]
        DocNo2,

        /// <summary>
        /// DocName comes after DocNo2 rather than before DocNo, so the member list is not strictly
        /// alphabetical. Values follow declaration order regardless, which gives DocName 381; code
        /// must not derive a member's number from where its name would sort.
        /// </summary>
        [DefaultString("Doc. Name")]
        DocName,

        [DefaultString("Doc. Type")]
        DocType,

        [DefaultString("")]
        DODirect,

        [DefaultString("")]
        DODocKey,

        [DefaultString("")]
        DODocNo,

        [DefaultString("")]
        DODtlKey,

        [DefaultString("")]
        DR,

        [DefaultString("")]
        DRDirect,

        [DefaultString("")]
        droplsn,

        [DefaultString("")]
        DRPKey,

        [DefaultString("")]
        DtlKey,

        [DefaultString("")]
        DtlType,

        [DefaultString("")]
        DueDate,

        [DefaultString("")]
        Duty,

        [DefaultString("")]
        DutyRate,

        /// <summary>
        /// Email (396) and EmailAddress (397) are separate members with adjacent values and empty
        /// text. They are not aliases, so one cannot stand in for the other in a switch or a
        /// dictionary key.
        /// </summary>
        [DefaultString("")]
        Email,

        [DefaultString("")]
        EmailAddress,

        [DefaultString("")]
        Enable,

        [DefaultString("")]
        encrtype,

        [DefaultString("")]
        EncryptionKey,

        [DefaultString("")]
        EndDate,

        [DefaultString("")]
        enddlgseq,

        [DefaultString("")]
        enqtime,

        [DefaultString("")]
        EntryType,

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

        [DefaultString("")]
        ExpectedCompletedDate,

        [DefaultString("")]
        ExpiredDays,

        /// <summary>
        /// ExpiryDate, value 412, is captioned 'Expiry Date', while BatchExpiryDate, CCExpiryDate
        /// and the two ExemptExpiryDate members pass empty text.
        /// </summary>
        [DefaultString("Expiry Date")]
        ExpiryDate,

        [DefaultString("")]
        ExTax,

        [DefaultString("")]
        ExternalLink,

        [DefaultString("")]
        farbrkrinst,

        [DefaultString("")]
        farprincid,

        [DefaultString("")]
        farsvc,

        [DefaultString("")]
        Fax1,

        [DefaultString("")]
        Fax2,

        [DefaultString("")]
        FCGainAccount,

        [DefaultString("")]
        FCLossAccount,

        [DefaultString("")]
        FCRevalueKey,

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

        [DefaultString("")]
        FilterByPurchaseAgent,

        [DefaultString("")]
        FilterBySalesAgent,

        [DefaultString("")]
        FilterName,

        [DefaultString("")]
        finitiator,

        [DefaultString("")]
        firstoorder,

        [DefaultString("")]
        firstupdatelsn,

        /// <summary>
        /// FiscalYearName, value 440, is captioned 'Fiscal Year', which drops 'Name' from the
        /// member's words.
        /// </summary>
        [DefaultString("Fiscal Year")]
        FiscalYearName,

        [DefaultString("")]
        FixedAssetAccNo,

        [DefaultString("")]
        FixedDetailDiscount,

        [DefaultString("")]
        FixedPrice,

        [DefaultString("")]
        FloatDay,

        [DefaultString("")]
        FOCDtlKey,

        [DefaultString("")]
        FOCLevel,

        [DefaultString("")]
        FOCQty,

        [DefaultString("")]
        FOCTransferedPOQty,

        [DefaultString("")]
        FOCTransferedQty,

        [DefaultString("")]
        FOCUnitCost,

        [DefaultString("")]
        FolderName,

        [DefaultString("")]
        FontColor,

        [DefaultString("")]
        FontName,

        [DefaultString("")]
        FontSize,

        [DefaultString("")]
        FontStyle,

        /// <summary>
        /// Footer1Amt to Footer1TaxType fill 456 to 461, and the Footer2 and Footer3 blocks repeat
        /// the same six suffixes in the same order, starting at 462 and 468. A FooterN member plus
        /// 6 is therefore the same field of the next footer. FooterName follows at 474, so
        /// Footer3TaxType + 1 is FooterName, not a fourth footer block.
        /// </summary>
        [DefaultString("")]
        Footer1Amt,

        [DefaultString("")]
        Footer1LocalAmt,

        [DefaultString("")]
        Footer1LocalTax,

        [DefaultString("")]
        Footer1Param,

        [DefaultString("")]
        Footer1Tax,

        [DefaultString("")]
        Footer1TaxType,

        [DefaultString("")]
        Footer2Amt,

        [DefaultString("")]
        Footer2LocalAmt,

        [DefaultString("")]
        Footer2LocalTax,

        [DefaultString("")]
        Footer2Param,

        [DefaultString("")]
        Footer2Tax,

        [DefaultString("")]
        Footer2TaxType,

        [DefaultString("")]
        Footer3Amt,

        [DefaultString("")]
        Footer3LocalAmt,

        [DefaultString("")]
        Footer3LocalTax,

        [DefaultString("")]
        Footer3Param,

        [DefaultString("")]
        Footer3Tax,

        [DefaultString("")]
        Footer3TaxType,

        [DefaultString("")]
        FooterName,

        [DefaultString("")]
        ForConsignment,

        [DefaultString("")]
        ForecastDueDate,

        [DefaultString("")]
        ForeignCharges,

        [DefaultString("")]
        ForfeitedAccNo,

        [DefaultString("")]
        ForfeitedAmt,

        [DefaultString("")]
        ForfeitedDate,

        [DefaultString("")]
        forkguid,

        [DefaultString("")]
        forklsn,

        [DefaultString("")]
        forkvc,

        /// <summary>
        /// Format, value 484, is captioned with its own name, 'Format'.
        /// </summary>
        [DefaultString("Format")]
        Format,

        [DefaultString("")]
        FormName,

        [DefaultString("")]
        Formula,

        [DefaultString("")]
        ForSale,

        [DefaultString("")]
        fragment_bitmap,

        [DefaultString("")]
        fragment_size,

        [DefaultString("")]
        Frequency,

        [DefaultString("")]
        FromAODtlKey,

        [DefaultString("")]
        FromAreaCode,

        [DefaultString("")]
        FromASMOrderDocKey,

        [DefaultString("")]
        FromASMOrderDtlKey,

        [DefaultString("")]
        FromBranchCode,

        [DefaultString("")]
        frombrkrinst,

        /// <summary>
        /// FromDate, value 497, is captioned 'From Date'. ToDate has the matching caption 'To Date'
        /// at 1196, so ToDate is FromDate + 699: the From and To members are not interleaved but
        /// sit in separate stretches of the list.
        /// </summary>
        [DefaultString("From Date")]
        FromDate,

        [DefaultString("")]
        FromDateTime,

        [DefaultString("")]
        FromDebtorCode,

        [DefaultString("")]
        FromDebtorName,

        [DefaultString("")]
        FromDebtorType,

        [DefaultString("")]
        FromDeptNo,

        [DefaultString("")]
        FromDocDtlKey,

        [DefaultString("")]
        FromDocKey,

        [DefaultString("")]
        FromDocNo,

        [DefaultString("")]
        FromDocType,

        [DefaultString("")]
        FromDtlKey,

        [DefaultString("")]
        FromItemCode,

        [DefaultString("")]
        FromItemGroup,

        [DefaultString("")]
        FromItemType,

        [DefaultString("")]
        FromLocation,

        /// <summary>
        /// FromLocationAddr1 to FromLocationAddr4 take 512 to 515, and ToLocationAddr1 to
        /// ToLocationAddr4 take 1224 to 1227. Each address quartet is contiguous, even though the
        /// two quartets are far apart.
        /// </summary>
        [DefaultString("")]
        FromLocationAddr1,

        [DefaultString("")]
        FromLocationAddr2,

        [DefaultString("")]
        FromLocationAddr3,

        [DefaultString("")]
        FromLocationAddr4,

        [DefaultString("")]
        FromLocationContact,

        [DefaultString("")]
        FromLocationDesc2,

        [DefaultString("")]
        FromLocationDescription,

        [DefaultString("")]
        FromLocationFax1,

        [DefaultString("")]
        FromLocationFax2,

        [DefaultString("")]
        FromLocationNote,

        [DefaultString("")]
        FromLocationPhone1,

        [DefaultString("")]
        FromLocationPhone2,

        [DefaultString("")]
        FromLocationPostCode,

        [DefaultString("")]
        FromPriceCategory,

        [DefaultString("")]
        FromProjNo,

        [DefaultString("")]
        FromQty,

        [DefaultString("")]
        FromSalesAgent,

        [DefaultString("")]
        FromSerialNo,

        [DefaultString("")]
        FromSODocList,

        [DefaultString("")]
        FromSODtlKey,

        [DefaultString("")]
        fromsvc,

        [DefaultString("")]
        FromTime,

        [DefaultString("")]
        FromUOM,

        [DefaultString("")]
        FullTransferFromDocList,

        [DefaultString("")]
        FullTransferOption,

        [DefaultString("")]
        FunctionName,

        [DefaultString("")]
        FurtherDescription,

        [DefaultString("")]
        GainLoss,

        [DefaultString("")]
        GainLossDate,

        [DefaultString("")]
        GainLossJournalType,

        [DefaultString("")]
        GEQty,

        [DefaultString("")]
        GLDtlKey,

        [DefaultString("")]
        GlobalCode,

        [DefaultString("")]
        GNBlockMessage,

        [DefaultString("")]
        GNBlockStatus,

        [DefaultString("")]
        grantee,

        [DefaultString("")]
        grantor,

        [DefaultString("")]
        GRDirect,

        [DefaultString("")]
        Group,

        [DefaultString("")]
        growth,

        [DefaultString("")]
        grpid,

        [DefaultString("")]
        GTDirect,

        [DefaultString("")]
        Guests,

        [DefaultString("")]
        guid,

        [DefaultString("")]
        handle,

        [DefaultString("")]
        HandOverDate,

        [DefaultString("")]
        HasBatchNo,

        [DefaultString("")]
        HasBonusPoint,

        [DefaultString("")]
        HasForfeit,

        [DefaultString("")]
        hash,

        [DefaultString("")]
        HasPromoter,

        [DefaultString("")]
        HasRefund,

        [DefaultString("")]
        HasSerialNo,

        [DefaultString("")]
        HasValueTaxableAmt,

        [DefaultString("")]
        hdrpartlen,

        [DefaultString("")]
        hdrseclen,

        [DefaultString("")]
        Header,

        [DefaultString("")]
        HKey,

        [DefaultString("")]
        hobtcolid,

        [DefaultString("")]
        hobtcolumnid,

        [DefaultString("")]
        hobtid,

        [DefaultString("")]
        HomeAmount,

        [DefaultString("")]
        HomeCR,

        [DefaultString("")]
        HomeDR,

        [DefaultString("")]
        id,

        [DefaultString("")]
        idmajor,

        [DefaultString("")]
        idminor,

        [DefaultString("")]
        idtval,

        [DefaultString("")]
        IMAddress,

        [DefaultString("")]
        ImageFileName,

        [DefaultString("")]
        imageval,

        [DefaultString("")]
        IncludeInContactInfo,

        [DefaultString("")]
        Inclusive,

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

        [DefaultString("")]
        Individual,

        [DefaultString("")]
        InDtlKey,

        [DefaultString("")]
        InitialCash,

        [DefaultString("")]
        initiator,

        [DefaultString("")]
        InputCost,

        [DefaultString("")]
        InputTaxAccNo,

        [DefaultString("")]
        inseskey,

        [DefaultString("")]
        inseskeyid,

        [DefaultString("")]
        internalstatus,

        [DefaultString("")]
        intprop,

        [DefaultString("")]
        InvAddr1,

        [DefaultString("")]
        InvAddr2,

        [DefaultString("")]
        InvAddr3,

        [DefaultString("")]
        InvAddr4,

        [DefaultString("")]
        IPKey,

        [DefaultString("")]
        IsActive,

        [DefaultString("")]
        IsAllowOPEdit,

        [DefaultString("")]
        IsBOMItem,

        [DefaultString("")]
        IsBSType,

        [DefaultString("")]
        IsCalcBonusPoint,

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
        /// The IsExport members fill 619 to 632, fourteen in a row, ordered by name.
        /// IsExportCSToBranch (620) and IsExportCSToServer (621) are adjacent, but
        /// IsExportCreditorToBranch (619) has no ToServer counterpart, so pairing these members by
        /// offset does not work across the whole run.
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

        [DefaultString("")]
        IsFOC,

        [DefaultString("")]
        IsGroupCompany,

        [DefaultString("")]
        IsInternetUser,

        [DefaultString("")]
        IsJournal,

        [DefaultString("")]
        IsMultilevel,

        [DefaultString("")]
        IsRCHQ,

        [DefaultString("")]
        issuer,

        [DefaultString("")]
        IsSystemType,

        [DefaultString("")]
        IsValueTransferedItem,

        [DefaultString("")]
        Italic,

        [DefaultString("")]
        Item,

        /// <summary>
        /// ItemBrand, value 644, is captioned, and its Desc2 and Description partners follow at 645
        /// and 646 with empty text. ItemCategory (647 to 649), ItemGroup (656 to 658) and ItemType
        /// (663 to 665) repeat this three-member shape.
        /// </summary>
        [DefaultString("Item Brand")]
        ItemBrand,

        [DefaultString("")]
        ItemBrandDesc2,

        [DefaultString("")]
        ItemBrandDescription,

        [DefaultString("Item Category")]
        ItemCategory,

        [DefaultString("")]
        ItemCategoryDesc2,

        [DefaultString("")]
        ItemCategoryDescription,

        /// <summary>
        /// ItemCode, value 650, is captioned 'Item Code'. ItemCodeFilter follows at 651 with empty
        /// text, as do the other Item members placed between the captioned groups.
        /// </summary>
        [DefaultString("Item Code")]
        ItemCode,

        [DefaultString("")]
        ItemCodeFilter,

        [DefaultString("")]
        ItemCost,

        [DefaultString("")]
        ItemDesc2,

        [DefaultString("")]
        ItemDescription,

        [DefaultString("")]
        ItemFurtherDescription,

        [DefaultString("Item Group")]
        ItemGroup,

        [DefaultString("")]
        ItemGroupDesc2,

        [DefaultString("")]
        ItemGroupDescription,

        [DefaultString("")]
        ItemModel,

        [DefaultString("")]
        ItemNote,

        [DefaultString("")]
        ItemOpeningKey,

        [DefaultString("")]
        ItemPriceKey,

        [DefaultString("Item Type")]
        ItemType,

        [DefaultString("")]
        ItemTypeDesc2,

        [DefaultString("")]
        ItemTypeDescription,

        [DefaultString("")]
        IVBlockMessage,

        [DefaultString("")]
        IVBlockStatus,

        [DefaultString("")]
        IVDirect,

        [DefaultString("")]
        JEKey,

        /// <summary>
        /// JournalType, value 670, is captioned 'Journal Type'; GainLossJournalType passes empty
        /// text.
        /// </summary>
        [DefaultString("Journal Type")]
        JournalType,

        [DefaultString("")]
        kind,

        [DefaultString("")]
        KIV,

        /// <summary>
        /// KnockOffAmount (673) and KnockOffAmt (674) are distinct members with adjacent values,
        /// not aliases; the same holds for PurchasedAmount and PurchasedAmt at 964 and 965.
        /// </summary>
        [DefaultString("")]
        KnockOffAmount,

        [DefaultString("")]
        KnockOffAmt,

        [DefaultString("")]
        KnockOffDocKey,

        [DefaultString("")]
        KnockOffDocType,

        [DefaultString("")]
        KnockOffDtlKey,

        [DefaultString("")]
        KnockOffKey,

        [DefaultString("")]
        LandedCostMethod,

        [DefaultString("")]
        Language,

        [DefaultString("")]
        LastAOPModified,

        [DefaultString("")]
        LastAOPModifiedUserID,

        [DefaultString("")]
        LastAORPModified,

        [DefaultString("")]
        LastAORPModifiedUserID,

        [DefaultString("")]
        LastCheckDateTime,

        [DefaultString("")]
        LastDate,

        [DefaultString("")]
        LastDRPModified,

        [DefaultString("")]
        LastDRPModifiedUserID,

        [DefaultString("")]
        LastModified,

        [DefaultString("")]
        LastModifiedUserID,

        [DefaultString("")]
        LastModifiedUserName,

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

        [DefaultString("")]
        LastPRModified,

        [DefaultString("")]
        LastPRModifiedUserID,

        /// <summary>
        /// LastSaleDate (699) and LastSalesDate (700) are two members that differ by one letter and
        /// have adjacent values; each must be referenced by its exact name.
        /// </summary>
        [DefaultString("")]
        LastSaleDate,

        [DefaultString("")]
        LastSalesDate,

        [DefaultString("")]
        LastSynchronized,

        [DefaultString("")]
        LastUpdate,

        [DefaultString("")]
        lastupdatelsn,

        [DefaultString("")]
        Layout,

        [DefaultString("")]
        LayoutName,

        [DefaultString("")]
        LeadTime,

        [DefaultString("")]
        LeadTimeDay,

        [DefaultString("")]
        length,

        [DefaultString("")]
        lifetime,

        /// <summary>
        /// LimitedQty, value 710, is captioned 'Qty Limit', which puts the words in the reverse
        /// order of the member name.
        /// </summary>
        [DefaultString("Qty Limit")]
        LimitedQty,

        [DefaultString("")]
        lname,

        [DefaultString("")]
        lobds,

        [DefaultString("")]
        LocalAmount,

        [DefaultString("")]
        LocalAnalysisNetTotal,

        [DefaultString("")]
        LocalCharges,

        [DefaultString("")]
        LocalCNAmt,

        [DefaultString("")]
        LocalContraAmt,

        [DefaultString("")]
        LocalDisposalValue,

        [DefaultString("")]
        LocalExTax,

        [DefaultString("")]
        LocalFOCTotalCost,

        [DefaultString("")]
        LocalInvoiceAmt,

        [DefaultString("")]
        LocalNetAmount,

        [DefaultString("")]
        LocalNetTotal,

        [DefaultString("")]
        LocalPaymentAmt,

        [DefaultString("")]
        LocalRefundAmt,

        [DefaultString("")]
        LocalSubTotal,

        [DefaultString("")]
        LocalTax,

        [DefaultString("")]
        LocalTaxableAmt,

        [DefaultString("")]
        LocalTotal,

        [DefaultString("")]
        LocalTotal2,

        [DefaultString("")]
        LocalTotalCost,

        [DefaultString("")]
        LocalUnappliedAmount,

        /// <summary>
        /// Location, value 733, is captioned 'Location'. FromLocation, ToLocation,
        /// PurchaseLocation, SalesLocation and the LocationAddr and LocationPhone members all pass
        /// empty text.
        /// </summary>
        [DefaultString("Location")]
        Location,

        [DefaultString("")]
        LocationAddr1,

        [DefaultString("")]
        LocationAddr2,

        [DefaultString("")]
        LocationAddr3,

        [DefaultString("")]
        LocationAddr4,

        [DefaultString("")]
        LocationBalQty,

        [DefaultString("")]
        LocationContact,

        [DefaultString("")]
        LocationDesc2,

        [DefaultString("")]
        LocationDescription,

        [DefaultString("")]
        LocationFax1,

        [DefaultString("")]
        LocationFax2,

        [DefaultString("")]
        LocationFilter,

        [DefaultString("")]
        LocationNote,

        [DefaultString("")]
        LocationPhone1,

        [DefaultString("")]
        LocationPhone2,

        [DefaultString("")]
        LocationPostCode,

        [DefaultString("")]
        Lock,

        [DefaultString("")]
        lockres,

        [DefaultString("")]
        LoginPassword,

        [DefaultString("")]
        LoginTime,

        [DefaultString("")]
        LoginUserID,

        [DefaultString("")]
        Logo,

        [DefaultString("")]
        LogoClass,

        [DefaultString("")]
        Lost,

        /// <summary>
        /// M10NextNumber (757), M11NextNumber (758) and M12NextNumber (759) come before
        /// M1NextNumber (760) because the names are ordered as text, with the character 0 before N.
        /// M1NextNumber + 9 is therefore 769, Machine, not M10NextNumber; M10NextNumber is reached
        /// as M1NextNumber - 3.
        /// </summary>
        [DefaultString("")]
        M10NextNumber,

        [DefaultString("")]
        M11NextNumber,

        [DefaultString("")]
        M12NextNumber,

        /// <summary>
        /// M1NextNumber to M9NextNumber are contiguous, 760 to 768, so within that range Mk is
        /// M1NextNumber + (k - 1). For k = 5 that gives 764, M5NextNumber.
        /// </summary>
        [DefaultString("")]
        M1NextNumber,

        [DefaultString("")]
        M2NextNumber,

        [DefaultString("")]
        M3NextNumber,

        [DefaultString("")]
        M4NextNumber,

        [DefaultString("")]
        M5NextNumber,

        [DefaultString("")]
        M6NextNumber,

        [DefaultString("")]
        M7NextNumber,

        [DefaultString("")]
        M8NextNumber,

        [DefaultString("")]
        M9NextNumber,

        [DefaultString("")]
        Machine,

        [DefaultString("")]
        MainItem,

        [DefaultString("")]
        MainPage,

        /// <summary>
        /// ManufacturedDate, value 772, is captioned 'Manufactured Date', while
        /// BatchManufacturedDate passes empty text.
        /// </summary>
        [DefaultString("Manufactured Date")]
        ManufacturedDate,

        [DefaultString("")]
        MarkupRatio,

        [DefaultString("")]
        MasterDirect,

        [DefaultString("")]
        MatrixKey,

        [DefaultString("")]
        MatrixName,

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

        [DefaultString("")]
        MaxPurchasePrice,

        [DefaultString("")]
        MaxQty,

        [DefaultString("")]
        MaxSalePrice,

        [DefaultString("")]
        maxsize,

        /// <summary>
        /// MemberDiscount1 to MemberDiscount3 take 787 to 789, then MemberNo sits at 790, and
        /// MemberPrice1 to MemberPrice3 take 791 to 793. MemberPrice1 is therefore MemberDiscount1
        /// + 4, not + 3.
        /// </summary>
        [DefaultString("")]
        MemberDiscount1,

        [DefaultString("")]
        MemberDiscount2,

        [DefaultString("")]
        MemberDiscount3,

        [DefaultString("")]
        MemberNo,

        [DefaultString("")]
        MemberPrice1,

        [DefaultString("")]
        MemberPrice2,

        [DefaultString("")]
        MemberPrice3,

        [DefaultString("")]
        MemberType,

        [DefaultString("")]
        MergeBankChargeTrans,

        [DefaultString("")]
        message_id,

        [DefaultString("")]
        message_sequence_number,

        [DefaultString("")]
        message_type_id,

        [DefaultString("")]
        MinBankCharge,

        [DefaultString("")]
        minint,

        [DefaultString("")]
        minleaf,

        [DefaultString("")]
        minoccur,

        [DefaultString("")]
        MinPurchasedQty,

        [DefaultString("")]
        MinPurchasePrice,

        [DefaultString("")]
        MinQty,

        [DefaultString("")]
        MinSalePrice,

        [DefaultString("")]
        miraddr,

        [DefaultString("")]
        MobilePhone,

        [DefaultString("")]
        modified,

        [DefaultString("")]
        MostRecentlyCost,

        [DefaultString("")]
        MRUItems,

        [DefaultString("")]
        MRUKey,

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
        /// Name, value 819, is captioned 'Name'. lname and pname are separate members with empty
        /// text and are not related to it by value.
        /// </summary>
        [DefaultString("Name")]
        Name,

        [DefaultString("")]
        nameid,

        [DefaultString("")]
        NatureOfBusiness,

        [DefaultString("")]
        NetAmount,

        [DefaultString("")]
        NetTotal,

        [DefaultString("")]
        NewCost,

        [DefaultString("")]
        NewRate,

        [DefaultString("")]
        next_fragment,

        [DefaultString("")]
        NextChequeNo,

        /// <summary>
        /// NextNumber, value 828, is captioned 'Next Number', while NextChequeNo just before it at
        /// 827 and all twelve M-prefixed NextNumber members pass empty text.
        /// </summary>
        [DefaultString("Next Number")]
        NextNumber,

        [DefaultString("")]
        nid,

        [DefaultString("")]
        nmscope,

        [DefaultString("")]
        NormalBalance,

        [DefaultString("")]
        NormalLevel,

        [DefaultString("")]
        Note,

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

        [DefaultString("")]
        number,

        [DefaultString("")]
        Numbering,

        [DefaultString("")]
        numpart,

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

        [DefaultString("")]
        OccurTime,

        [DefaultString("")]
        ODLimit,

        [DefaultString("")]
        offsetint,

        [DefaultString("")]
        offsetleaf,

        [DefaultString("")]
        OldCost,

        [DefaultString("")]
        OneMonthOneSet,

        [DefaultString("")]
        OpeningBonusPoint,

        [DefaultString("")]
        OpeningPoints,

        [DefaultString("")]
        OpeningQty,

        [DefaultString("")]
        OpenStock,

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

        [DefaultString("")]
        OrgCR,

        [DefaultString("")]
        OrgDR,

        [DefaultString("")]
        OurDODate,

        [DefaultString("")]
        OurDONo,

        [DefaultString("")]
        OurInvoiceNo,

        [DefaultString("")]
        OurPODate,

        [DefaultString("")]
        OurPONo,

        [DefaultString("")]
        Outlet,

        [DefaultString("")]
        OutputTaxAccNo,

        [DefaultString("")]
        outseskey,

        [DefaultString("")]
        outseskeyid,

        [DefaultString("")]
        Outstanding,

        [DefaultString("")]
        OutstandingQty,

        [DefaultString("")]
        OverdueDetail,

        [DefaultString("")]
        OverdueLimit,

        [DefaultString("")]
        OverHeadCost,

        [DefaultString("")]
        ownerid,

        [DefaultString("")]
        ownertype,

        /// <summary>
        /// PackageCode, value 881, is captioned 'Package Code'; PackageDocKey at 882 passes empty
        /// text.
        /// </summary>
        [DefaultString("Package Code")]
        PackageCode,

        [DefaultString("")]
        PackageDocKey,

        [DefaultString("")]
        PaidTime,

        [DefaultString("")]
        ParamCaption,

        [DefaultString("")]
        ParamDecimal,

        [DefaultString("")]
        ParamDefaultValue,

        [DefaultString("")]
        ParamFromPercent,

        [DefaultString("")]
        ParamVisible,

        /// <summary>
        /// ParentAccNo (889), ParentDeptNo (890) and ParentProjNo (892) are captioned by putting
        /// 'Parent ' in front of the child's caption: 'Acc. No.' becomes 'Parent Acc. No.'.
        /// ParentDtlKey at 891 sits among them with empty text, as do CreditorParentAccNo and
        /// DebtorParentAccNo.
        /// </summary>
        [DefaultString("Parent Acc. No.")]
        ParentAccNo,

        [DefaultString("Parent Dept. No.")]
        ParentDeptNo,

        [DefaultString("")]
        ParentDtlKey,

        [DefaultString("Parent Proj. No.")]
        ParentProjNo,

        /// <summary>
        /// Passwd (893) and password (894) are separate members whose spellings differ by more than
        /// case; each has its own value and empty text, and PasswordAge follows at 895.
        /// </summary>
        [DefaultString("")]
        Passwd,

        [DefaultString("")]
        password,

        [DefaultString("")]
        PasswordAge,

        [DefaultString("")]
        PaymentAmt,

        [DefaultString("")]
        PaymentBy,

        [DefaultString("")]
        PaymentFormatName,

        /// <summary>
        /// PaymentMethod, value 899, is captioned 'Payment Method'. PaymentMode, PaymentTerm and
        /// PaymentType (900 to 902) and DepositPaymentMethod pass empty text.
        /// </summary>
        [DefaultString("Payment Method")]
        PaymentMethod,

        [DefaultString("")]
        PaymentMode,

        [DefaultString("")]
        PaymentTerm,

        [DefaultString("")]
        PaymentType,

        [DefaultString("")]
        pcdata,

        [DefaultString("")]
        pclass,

        [DefaultString("")]
        pcreserved,

        [DefaultString("")]
        pcused,

        [DefaultString("")]
        Percentage,

        [DefaultString("")]
        PeriodNo,

        [DefaultString("")]
        pgfirst,

        [DefaultString("")]
        pgfirstiam,

        [DefaultString("")]
        pgroot,

        /// <summary>
        /// Phone1, value 912, is captioned 'Phone 1', and Phone2 at 913 passes empty text; the same
        /// holds for the prefixed Phone1 and Phone2 members of branches, creditors, debtors and
        /// locations.
        /// </summary>
        [DefaultString("Phone 1")]
        Phone1,

        [DefaultString("")]
        Phone2,

        [DefaultString("")]
        PIBlockMessage,

        [DefaultString("")]
        PIBlockStatus,

        [DefaultString("")]
        pid,

        [DefaultString("")]
        PIDirect,

        [DefaultString("")]
        pkey,

        [DefaultString("")]
        placedid,

        [DefaultString("")]
        placingid,

        [DefaultString("")]
        pname,

        [DefaultString("")]
        POBlockMessage,

        [DefaultString("")]
        POBlockStatus,

        [DefaultString("")]
        PODirect,

        [DefaultString("")]
        Points,

        [DefaultString("")]
        PointTransKey,

        [DefaultString("")]
        PortNumber,

        [DefaultString("")]
        PostCode,

        [DefaultString("")]
        PostDetailDesc,

        [DefaultString("")]
        Posted,

        [DefaultString("")]
        PostToGL,

        [DefaultString("")]
        PostToStock,

        [DefaultString("")]
        PostToStockDate,

        [DefaultString("")]
        PRDirect,

        [DefaultString("")]
        prec,

        [DefaultString("")]
        PrevRevalue,

        [DefaultString("")]
        PrevRevalueRate,

        /// <summary>
        /// Price is value 938 and Price1 to Price4 take 939 to 942. Offset 4 from Price1 already
        /// lands on PriceCategory at 943, which is captioned 'Price Category'.
        /// </summary>
        [DefaultString("")]
        Price,

        [DefaultString("")]
        Price1,

        [DefaultString("")]
        Price2,

        [DefaultString("")]
        Price3,

        [DefaultString("")]
        Price4,

        [DefaultString("Price Category")]
        PriceCategory,

        [DefaultString("")]
        princid,

        [DefaultString("")]
        PrintCount,

        [DefaultString("")]
        PrintOut,

        [DefaultString("")]
        priority,

        [DefaultString("")]
        PrivateKey,

        [DefaultString("")]
        ProfileKey,

        [DefaultString("")]
        ProfileName,

        [DefaultString("")]
        ProjectDesc2,

        [DefaultString("")]
        ProjectDescription,

        /// <summary>
        /// ProjNo, value 953, is captioned 'Proj. No.', while FromProjNo and ToProjNo pass empty
        /// text.
        /// </summary>
        [DefaultString("Proj. No.")]
        ProjNo,

        [DefaultString("")]
        PromotionCode,

        [DefaultString("")]
        PromotionKey,

        [DefaultString("")]
        Properties,

        [DefaultString("")]
        PRPKey,

        [DefaultString("")]
        pukey,

        /// <summary>
        /// PurchaseAgent, value 959, is captioned, and PurchaseAgentDesc2, PurchaseAgentDescription
        /// and PurchaseAgentSignature follow at 960 to 962 with empty text, so the signature is
        /// PurchaseAgent + 3.
        /// </summary>
        [DefaultString("Purchase Agent")]
        PurchaseAgent,

        [DefaultString("")]
        PurchaseAgentDesc2,

        [DefaultString("")]
        PurchaseAgentDescription,

        [DefaultString("")]
        PurchaseAgentSignature,

        [DefaultString("")]
        PurchaseCode,

        [DefaultString("")]
        PurchasedAmount,

        [DefaultString("")]
        PurchasedAmt,

        [DefaultString("")]
        PurchaseDiscountCode,

        [DefaultString("")]
        PurchasedQty,

        [DefaultString("")]
        PurchaseLocation,

        [DefaultString("")]
        PurchaseReturnCode,

        [DefaultString("")]
        PurchaseStatus,

        [DefaultString("")]
        PurchaseUOM,

        [DefaultString("")]
        PWPDtlKey,

        [DefaultString("")]
        PWPKey,

        [DefaultString("")]
        qid,

        [DefaultString("")]
        QTBlockMessage,

        [DefaultString("")]
        QTBlockStatus,

        [DefaultString("")]
        QTDirect,

        /// <summary>
        /// Qty is value 978 and Qty1 to Qty4 take 979 to 982, the same base-plus-four layout as
        /// Amount and Price.
        /// </summary>
        [DefaultString("")]
        Qty,

        [DefaultString("")]
        Qty1,

        [DefaultString("")]
        Qty2,

        [DefaultString("")]
        Qty3,

        [DefaultString("")]
        Qty4,

        [DefaultString("")]
        qual,

        [DefaultString("")]
        queuing_order,

        [DefaultString("")]
        Race,

        /// <summary>
        /// Rate, value 986, is captioned 'Rate', and Rate1 and Rate2 follow at 987 and 988 with
        /// empty text.
        /// </summary>
        [DefaultString("Rate")]
        Rate,

        [DefaultString("")]
        Rate1,

        [DefaultString("")]
        Rate2,

        [DefaultString("")]
        RCHQAmount,

        [DefaultString("")]
        RCHQDate,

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

        [DefaultString("")]
        RealCost,

        [DefaultString("")]
        ReallocatePurchaseByProject,

        [DefaultString("")]
        ReallocatePurchaseByProjectJEDocKey,

        [DefaultString("")]
        Reason,

        [DefaultString("")]
        ReceiptFormatName,

        [DefaultString("")]
        RedeemBonusPoint,

        [DefaultString("")]
        redostartforkguid,

        [DefaultString("")]
        redostartlsn,

        [DefaultString("")]
        redotargetlsn,

        [DefaultString("")]
        Ref,

        [DefaultString("")]
        refcount,

        [DefaultString("")]
        RefDocKey,

        [DefaultString("")]
        RefDocNo,

        [DefaultString("")]
        RefDocType,

        [DefaultString("")]
        RefDtlKey,

        [DefaultString("")]
        ReferAdjDocKey,

        [DefaultString("")]
        ReferCNDocDate,

        [DefaultString("")]
        ReferCNDocKey,

        [DefaultString("")]
        ReferCNDocNo,

        [DefaultString("")]
        ReferDepositDocKey,

        [DefaultString("")]
        ReferDocKey,

        [DefaultString("")]
        ReferPaymentDocKey,

        [DefaultString("")]
        ReferTo,

        [DefaultString("")]
        RefNo1,

        [DefaultString("")]
        RefNo2,

        [DefaultString("")]
        RefundAmt,

        [DefaultString("")]
        RefundCBKey,

        [DefaultString("")]
        RefundDate,

        [DefaultString("")]
        RefundDocNo,

        [DefaultString("")]
        RefundName,

        [DefaultString("")]
        RegID,

        [DefaultString("")]
        RegisterNo,

        [DefaultString("")]
        RegType,

        [DefaultString("")]
        RegValue,

        /// <summary>
        /// Remark is value 1032. Remark1, Remark1MRU and Remark1Name take 1033 to 1035, and each
        /// later remark repeats this triple, so RemarkN is Remark1 + 3(N - 1); for N = 4 that is
        /// 1042. RemarkColor (1045) and Remarks (1046) follow the last triple.
        /// </summary>
        [DefaultString("")]
        Remark,

        [DefaultString("")]
        Remark1,

        [DefaultString("")]
        Remark1MRU,

        [DefaultString("")]
        Remark1Name,

        [DefaultString("")]
        Remark2,

        [DefaultString("")]
        Remark2MRU,

        [DefaultString("")]
        Remark2Name,

        [DefaultString("")]
        Remark3,

        [DefaultString("")]
        Remark3MRU,

        [DefaultString("")]
        Remark3Name,

        [DefaultString("")]
        Remark4,

        [DefaultString("")]
        Remark4MRU,

        [DefaultString("")]
        Remark4Name,

        [DefaultString("")]
        RemarkColor,

        [DefaultString("")]
        Remarks,

        [DefaultString("")]
        remsvc,

        [DefaultString("")]
        ReOLevel,

        [DefaultString("")]
        ReOQty,

        [DefaultString("")]
        ReplacementDegree,

        [DefaultString("")]
        ReplacementItemCode,

        [DefaultString("")]
        ReportHeader,

        [DefaultString("")]
        ReportName,

        [DefaultString("")]
        ReportTemplate,

        [DefaultString("")]
        ReportType,

        [DefaultString("")]
        ReportUOM,

        [DefaultString("")]
        RequestDateTime,

        [DefaultString("")]
        RequestQty,

        [DefaultString("")]
        RequestUOM,

        [DefaultString("")]
        ReturnQty,

        [DefaultString("")]
        Revalue,

        [DefaultString("")]
        RevalueRate,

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
        /// SalesAgent, value 1071, is captioned 'Sales Agent'. SalesAgentFilterCriteria sits
        /// between Description and Signature, so SalesAgentSignature is SalesAgent + 4 at 1075,
        /// whereas PurchaseAgentSignature is PurchaseAgent + 3.
        /// </summary>
        [DefaultString("Sales Agent")]
        SalesAgent,

        [DefaultString("")]
        SalesAgentDesc2,

        [DefaultString("")]
        SalesAgentDescription,

        [DefaultString("")]
        SalesAgentFilterCriteria,

        [DefaultString("")]
        SalesAgentSignature,

        [DefaultString("")]
        SalesCode,

        [DefaultString("")]
        SalesDiscountCode,

        [DefaultString("")]
        SalesExemptionExpiryDate,

        [DefaultString("")]
        SalesExemptionNo,

        [DefaultString("")]
        SalesLocation,

        [DefaultString("")]
        SalesReturnCode,

        [DefaultString("")]
        SalesUOM,

        [DefaultString("")]
        Sample,

        [DefaultString("")]
        SaveReason,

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

        [DefaultString("")]
        Script,

        [DefaultString("")]
        ScriptName,

        [DefaultString("")]
        Section,

        [DefaultString("")]
        sendseq,

        [DefaultString("")]
        sendxact,

        [DefaultString("")]
        Seq,

        [DefaultString("")]
        SerialNoList,

        [DefaultString("")]
        SerialNumber,

        [DefaultString("")]
        Server,

        [DefaultString("")]
        ServerPassword,

        [DefaultString("")]
        service_contract_id,

        [DefaultString("")]
        service_id,

        [DefaultString("")]
        SessionKey,

        [DefaultString("")]
        SettingKey,

        [DefaultString("")]
        Sex,

        [DefaultString("")]
        Shelf,

        [DefaultString("")]
        ShipInfo,

        /// <summary>
        /// ShippingMethod, value 1108, is captioned 'Shipping Method', while ShipInfo and ShipVia
        /// nearby pass empty text.
        /// </summary>
        [DefaultString("Shipping Method")]
        ShippingMethod,

        [DefaultString("")]
        ShipVia,

        [DefaultString("")]
        ShortCode,

        [DefaultString("")]
        sid,

        [DefaultString("")]
        Signature,

        [DefaultString("")]
        size,

        [DefaultString("")]
        SmallestQty,

        [DefaultString("")]
        SmallestUnitPrice,

        [DefaultString("")]
        SNFormatName,

        [DefaultString("")]
        snum,

        [DefaultString("")]
        SOBlockMessage,

        [DefaultString("")]
        SOBlockStatus,

        [DefaultString("")]
        SODescription,

        [DefaultString("")]
        SODirect,

        [DefaultString("")]
        SODocKey,

        [DefaultString("")]
        SODtlKey,

        [DefaultString("")]
        SoldQty,

        [DefaultString("")]
        SourceKey,

        [DefaultString("")]
        SourceType,

        [DefaultString("")]
        SpecialAccType,

        [DefaultString("")]
        StartDate,

        [DefaultString("")]
        state,

        [DefaultString("")]
        StatementType,

        [DefaultString("")]
        status,

        [DefaultString("")]
        StockControl,

        [DefaultString("")]
        StockDTLKey,

        [DefaultString("")]
        StockReceived,

        [DefaultString("")]
        StockSetKey,

        [DefaultString("")]
        subid,

        [DefaultString("")]
        SubItemCode,

        [DefaultString("")]
        subobjid,

        [DefaultString("")]
        SubQty,

        [DefaultString("")]
        SubTotal,

        [DefaultString("")]
        SubTotalCost,

        [DefaultString("")]
        SubTotalExTax,

        [DefaultString("")]
        SubTotalWithTax,

        [DefaultString("")]
        Supervisor,

        [DefaultString("")]
        SuppCustItemCode,

        [DefaultString("")]
        SupplierCNNo,

        [DefaultString("")]
        SupplierDONo,

        [DefaultString("")]
        SupplierInvoiceNo,

        /// <summary>
        /// SupplyPurchase, value 1149, carries the one-word caption 'Type'. The text
        /// 'Supply/Purchase' is attached to Title at 1188; each DefaultString binds to the member
        /// directly below it, so moving an attribute moves its caption with it.
        /// </summary>
        [DefaultString("Type")]
        SupplyPurchase,

        [DefaultString("")]
        svccontr,

        [DefaultString("")]
        svcid,

        [DefaultString("")]
        symspace,

        [DefaultString("")]
        Sync,

        [DefaultString("")]
        SyncCriteriaProfileKey,

        [DefaultString("")]
        SyncID,

        /// <summary>
        /// SystemType, value 1156, is captioned 'System/User Defined', while IsSystemType passes
        /// empty text.
        /// </summary>
        [DefaultString("System/User Defined")]
        SystemType,

        [DefaultString("")]
        sysseq,

        [DefaultString("")]
        TableID,

        [DefaultString("")]
        TableName,

        [DefaultString("")]
        Tax,

        [DefaultString("")]
        Tax2,

        [DefaultString("")]
        TaxableAccNo,

        [DefaultString("")]
        TaxableAmt,

        [DefaultString("")]
        TaxableCR,

        [DefaultString("")]
        TaxableDR,

        [DefaultString("")]
        TaxableName,

        [DefaultString("")]
        TaxCR,

        [DefaultString("")]
        TaxDR,

        /// <summary>
        /// TaxRate, value 1169, is captioned 'Tax Rate'. Tax, Tax2 and the TaxableAmt and TaxCR
        /// members around it pass empty text.
        /// </summary>
        [DefaultString("Tax Rate")]
        TaxRate,

        [DefaultString("")]
        TaxRegisterNo,

        [DefaultString("")]
        TaxTransKey,

        /// <summary>
        /// TaxType, value 1172, is captioned 'Tax Code', not 'Tax Type'. TaxTypeCategory,
        /// TaxTypeDescription and TaxTypeInclusive (1173 to 1175), along with CreditorTaxType and
        /// DebtorTaxType, pass empty text.
        /// </summary>
        [DefaultString("Tax Code")]
        TaxType,

        [DefaultString("")]
        TaxTypeCategory,

        [DefaultString("")]
        TaxTypeDescription,

        [DefaultString("")]
        TaxTypeInclusive,

        [DefaultString("")]
        TempAccNo,

        [DefaultString("")]
        Template,

        [DefaultString("")]
        TermDays,

        [DefaultString("")]
        Terminal,

        /// <summary>
        /// Terms, value 1180, is captioned 'Term String'. TermDays (1178), Terminal (1179) and
        /// TermType (1181) sit around it with empty text.
        /// </summary>
        [DefaultString("Term String")]
        Terms,

        [DefaultString("")]
        TermType,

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
        /// Title, value 1188, carries the caption 'Supply/Purchase'; ToAccountRate follows at 1189
        /// and starts the To-prefixed stretch.
        /// </summary>
        [DefaultString("Supply/Purchase")]
        Title,

        [DefaultString("")]
        ToAccountRate,

        [DefaultString("")]
        ToAreaCode,

        [DefaultString("")]
        ToAttention,

        [DefaultString("")]
        ToBankRate,

        [DefaultString("")]
        ToBranchCode,

        [DefaultString("")]
        tobrkrinst,

        [DefaultString("")]
        ToCreditorRate,

        [DefaultString("To Date")]
        ToDate,

        [DefaultString("")]
        ToDateTime,

        [DefaultString("")]
        ToDebtorCode,

        [DefaultString("")]
        ToDebtorName,

        [DefaultString("")]
        ToDebtorRate,

        [DefaultString("")]
        ToDebtorType,

        [DefaultString("")]
        ToDeliverAddr1,

        [DefaultString("")]
        ToDeliverAddr2,

        [DefaultString("")]
        ToDeliverAddr3,

        [DefaultString("")]
        ToDeliverAddr4,

        [DefaultString("")]
        ToDeliverContact,

        [DefaultString("")]
        ToDeliverFax1,

        [DefaultString("")]
        ToDeliverPhone1,

        [DefaultString("")]
        ToDepositRate,

        [DefaultString("")]
        ToDeptNo,

        [DefaultString("")]
        ToDocKey,

        [DefaultString("")]
        ToDocType,

        [DefaultString("")]
        ToDtlKey,

        [DefaultString("")]
        ToFax1,

        [DefaultString("")]
        ToHomeRate,

        [DefaultString("")]
        ToInvAddr1,

        [DefaultString("")]
        ToInvAddr2,

        [DefaultString("")]
        ToInvAddr3,

        [DefaultString("")]
        ToInvAddr4,

        [DefaultString("")]
        ToItemCode,

        [DefaultString("")]
        ToItemGroup,

        [DefaultString("")]
        ToItemType,

        [DefaultString("")]
        ToLocation,

        [DefaultString("")]
        ToLocationAddr1,

        [DefaultString("")]
        ToLocationAddr2,

        [DefaultString("")]
        ToLocationAddr3,

        [DefaultString("")]
        ToLocationAddr4,

        [DefaultString("")]
        ToLocationContact,

        [DefaultString("")]
        ToLocationDesc2,

        [DefaultString("")]
        ToLocationDescription,

        [DefaultString("")]
        ToLocationFax1,

        [DefaultString("")]
        ToLocationFax2,

        [DefaultString("")]
        ToLocationNote,

        [DefaultString("")]
        ToLocationPhone1,

        [DefaultString("")]
        ToLocationPhone2,

        [DefaultString("")]
        ToLocationPostCode,

        [DefaultString("")]
        ToPhone1,

        [DefaultString("")]
        ToPriceCategory,

        [DefaultString("")]
        ToProjNo,

        [DefaultString("")]
        ToQty,

        [DefaultString("")]
        ToSalesAgent,

        [DefaultString("")]
        ToSerialNo,

        [DefaultString("")]
        tosvc,

        [DefaultString("")]
        Total,

        [DefaultString("")]
        Total2,

        [DefaultString("")]
        TotalAssemblyOrderRequestQty,

        [DefaultString("")]
        TotalAssemblyRequestQty,

        [DefaultString("")]
        TotalBonusPoint,

        [DefaultString("")]
        TotalCost,

        [DefaultString("")]
        TotalCR,

        [DefaultString("")]
        TotalDeliveryRequestQty,

        [DefaultString("")]
        TotalDR,

        [DefaultString("")]
        TotalGainLoss,

        [DefaultString("")]
        TotalPayment,

        [DefaultString("")]
        TotalPointRedeem,

        [DefaultString("")]
        TotalPurchaseRequestQty,

        [DefaultString("")]
        TotalQty,

        [DefaultString("")]
        TotalRevalueGainLoss,

        [DefaultString("")]
        TotalWithTax,

        [DefaultString("")]
        ToTime,

        [DefaultString("")]
        ToUOM,

        [DefaultString("")]
        TransDate,

        [DefaultString("")]
        Transferable,

        [DefaultString("")]
        Transfered,

        [DefaultString("")]
        TransferedAmt,

        [DefaultString("")]
        TransferedAOQty,

        [DefaultString("")]
        TransferedPOQty,

        [DefaultString("")]
        TransferedQty,

        [DefaultString("")]
        TransferedSN,

        [DefaultString("")]
        TransferPOQty,

        [DefaultString("")]
        TransKey,

        /// <summary>
        /// type (1272) and value (1319) are ordinary identifiers here: neither is a reserved C#
        /// keyword, and value acts as a contextual keyword only inside accessors.
        /// </summary>
        [DefaultString("")]
        type,

        [DefaultString("")]
        unackmfn,

        [DefaultString("")]
        UnappliedAmount,

        [DefaultString("")]
        Underline,

        [DefaultString("")]
        UnitCost,

        [DefaultString("")]
        UnitPoint,

        [DefaultString("")]
        UnitPrice,

        [DefaultString("")]
        UnitPriceAfterDiscount,

        [DefaultString("")]
        UnrealizedGainAccount,

        [DefaultString("")]
        UnrealizedGainLossKey,

        [DefaultString("")]
        UnrealizedLossAccount,

        [DefaultString("")]
        UOM,

        [DefaultString("")]
        UOMBalQty,

        [DefaultString("")]
        UOMCost,

        [DefaultString("")]
        UOMItemCode,

        [DefaultString("")]
        UOMPrice,

        [DefaultString("")]
        UOMRate,

        [DefaultString("")]
        UOMRealCost,

        [DefaultString("")]
        UpdateToRealCost,

        [DefaultString("")]
        URI,

        [DefaultString("")]
        uriord,

        [DefaultString("")]
        UseFixedPrice,

        [DefaultString("")]
        UserGroupID,

        /// <summary>
        /// UserID (1295) and UserName (1296) are captioned 'User ID' and 'User Name'. Prefixed
        /// forms such as LoginUserID, CreatedUserID, ApprovalUserID and CreatedUserName pass empty
        /// text.
        /// </summary>
        [DefaultString("User ID")]
        UserID,

        [DefaultString("User Name")]
        UserName,

        [DefaultString("")]
        UserUOM,

        [DefaultString("")]
        UseSingleGainLossAccount,

        [DefaultString("")]
        UTDCost,

        [DefaultString("")]
        UTDQty,

        [DefaultString("")]
        UTDStockCostDTLKey,

        [DefaultString("")]
        UTDStockCostKey,

        [DefaultString("")]
        utype,

        [DefaultString("")]
        valclass,

        [DefaultString("")]
        validation,

        [DefaultString("")]
        ValidForAllAccount,

        [DefaultString("")]
        ValidForAllMember,

        [DefaultString("")]
        ValidForAllMemberType,

        [DefaultString("")]
        ValidForAllOutlet,

        [DefaultString("")]
        Validity,

        /// <summary>
        /// ValidOnWeekDay1 to ValidOnWeekDay7 are contiguous, 1311 to 1317, right after Validity at
        /// 1310. ValidOnWeekDay1 + 6 is therefore ValidOnWeekDay7, and + 7 lands on valnum at 1318.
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

        [DefaultString("")]
        valnum,

        [DefaultString("")]
        value,

        [DefaultString("")]
        ValueXferSODocKey,

        [DefaultString("")]
        Volume,

        [DefaultString("")]
        VolumeUOM,

        [DefaultString("")]
        VoucherPayment,

        [DefaultString("")]
        WebURL,

        [DefaultString("")]
        Weight,

        [DefaultString("")]
        WeightUOM,

        [DefaultString("")]
        WithinDay,

        [DefaultString("")]
        X,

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

        [DefaultString("")]
        YCriteria,

        [DefaultString("")]
        Year,

        [DefaultString("")]
        YourDODate,

        [DefaultString("")]
        YourDONo,

        [DefaultString("")]
        YourPODate,

        [DefaultString("")]
        YourPONo,

        /// <summary>
        /// YourRef is the last member, value 1342, so the enum has 1343 members. Adding a new
        /// member after it, with a comma after YourRef, extends the range without changing any
        /// existing number.
        /// </summary>
        [DefaultString("")]
        YourRef

    }
}
