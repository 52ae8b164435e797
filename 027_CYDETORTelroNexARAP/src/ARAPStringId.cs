/*
 * Declares ARAPStringId, the keys for the user-facing text of the A/R and A/P screens and reports.
 * The keys cover field captions, report option labels, error, notice and confirmation messages,
 * window titles, status lines, and sentences that record who opened or queried a report. Each
 * member carries a DefaultString attribute with its English text, and the enum is marked
 * LocalizableString. Both are attribute metadata, so whatever resolves a key to text has to read
 * them through reflection; nothing in this file does that. No base type is declared, so the enum
 * is backed by int and members count up from 0 in declaration order. Texts holding {0}, {1} and so
 * on are composite format strings that need that many arguments when formatted.
 */
namespace CYDETOR.TelroNex.ARAP {
	/// <summary>
	/// LocalizableString sits on the enum type and takes no arguments, so it applies to every
	/// member alike rather than to chosen keys.
	/// </summary>
	[CYDETOR.Localization.LocalizableString]
	public enum ARAPStringId {
		/// <summary>
		/// MasterSearchFields comes first and therefore has the value 0. This is also what
		/// default(ARAPStringId) and any unassigned field of this type yield, so an uninitialized
		/// key reads as this caption rather than failing.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Master Search Fields")]
		MasterSearchFields,
		/// <summary>
		/// APCreditNoteNo holds 1, and every later member is one greater than the one above it. A
		/// key inserted anywhere but at the end renumbers every key after it. Any code that stores,
		/// casts or compares the integer value would then land on a different text.
		/// </summary>
		[CYDETOR.Localization.DefaultString("A/P Credit Note No.")]
		APCreditNoteNo,
		[CYDETOR.Localization.DefaultString("A/P Credit Note Date")]
		APCreditNoteDate,
		/// <summary>
		/// Creditor-related captions appear several times in this enum under different keys
		/// (CreditorCode, Creditor, CreditorName, CreditorType, CreditorAccountNo). They are
		/// separate entries, so changing the wording of one leaves the others as they are.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Creditor Code")]
		CreditorCode,
		[CYDETOR.Localization.DefaultString("Journal Type")]
		JournalType,
		/// <summary>
		/// CNType is the credit-note caption. DNType further down has the same shape for debit
		/// notes, so these and similar paired captions have to be edited one by one to keep them
		/// parallel.
		/// </summary>
		[CYDETOR.Localization.DefaultString("CN Type")]
		CNType,
		/// <summary>
		/// The default text keeps its trailing period ("Ref."), and so do other abbreviated
		/// captions such as DocNo and AccNo. The key names drop the punctuation because a C#
		/// identifier cannot contain it.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Ref.")]
		Ref,
		[CYDETOR.Localization.DefaultString("Description")]
		Description,
		[CYDETOR.Localization.DefaultString("Source Type")]
		SourceType,
		[CYDETOR.Localization.DefaultString("Currency Code")]
		CurrencyCode,
		/// <summary>
		/// CurrencyRate and the next key, ToTaxCurrencyRate, are plain captions without
		/// placeholders. TaxCurrencyRate near the end builds a similar caption from a {0} argument
		/// instead of fixed text.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Currency Rate")]
		CurrencyRate,
		[CYDETOR.Localization.DefaultString("To Tax Currency Rate")]
		ToTaxCurrencyRate,
		/// <summary>
		/// Total, LocalTotal, Tax, LocalTax, NetTotal and LocalNetTotal form base/local pairs. Each
		/// "Local" caption is its own key, not derived from its partner, so the Code_Local template
		/// further down is not involved in producing them.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Total")]
		Total,
		[CYDETOR.Localization.DefaultString("Local Total")]
		LocalTotal,
		[CYDETOR.Localization.DefaultString("Tax")]
		Tax,
		[CYDETOR.Localization.DefaultString("Tax Export Country")]
		TaxExportCountry,
		[CYDETOR.Localization.DefaultString("Tariff Code")]
		TariffCode,
		[CYDETOR.Localization.DefaultString("Local Tax")]
		LocalTax,
		[CYDETOR.Localization.DefaultString("Net Total")]
		NetTotal,
		[CYDETOR.Localization.DefaultString("Local Net Total")]
		LocalNetTotal,
		/// <summary>
		/// KnockOffAmount uses the hyphenated "Knock-Off" spelling. Later texts use "Knock-off",
		/// "knock off" and "Knockoff" under other keys. Each is stored separately, so a wording
		/// change has to be made in each key that uses it.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Knock-Off Amount")]
		KnockOffAmount,
		[CYDETOR.Localization.DefaultString("Refund Amount")]
		RefundAmount,
		[CYDETOR.Localization.DefaultString("Note")]
		Note,
		[CYDETOR.Localization.DefaultString("Control Account")]
		ControlAccount,
		[CYDETOR.Localization.DefaultString("Branch Code")]
		BranchCode,
		/// <summary>
		/// The key CalcDiscountOnUnitPrice differs from the text it shows, "Discount On UnitPrice".
		/// Code refers to the key, so rewording the attribute changes only what users see and
		/// leaves every reference compiling unchanged.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Discount On UnitPrice")]
		CalcDiscountOnUnitPrice,
		/// <summary>
		/// CreatedUserID, LastModifiedUserID, CreatedTimestamp and LastModified are audit captions
		/// with fixed text and no placeholders. The values they label have to come from elsewhere.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Created User ID")]
		CreatedUserID,
		[CYDETOR.Localization.DefaultString("Last Modified User ID")]
		LastModifiedUserID,
		[CYDETOR.Localization.DefaultString("Created Timestamp")]
		CreatedTimestamp,
		[CYDETOR.Localization.DefaultString("Last Modified")]
		LastModified,
		[CYDETOR.Localization.DefaultString("Cancelled Document")]
		CancelledDocument,
		/// <summary>
		/// DetailSearchFields is the detail-level counterpart of MasterSearchFields, the 0 key. The
		/// captions between the two (APCreditNoteNo through CancelledDocument) hold the values 1 to
		/// 30, since DetailSearchFields itself is 31.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Detail Search Fields")]
		DetailSearchFields,
		[CYDETOR.Localization.DefaultString("Project")]
		Project,
		[CYDETOR.Localization.DefaultString("Department")]
		Department,
		/// <summary>
		/// The key TaxType shows the text "Tax Code", so the key name and the caption disagree and
		/// only the caption reaches the user. Search by the key name, not the wording, when tracing
		/// where this caption is used.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Tax Code")]
		TaxType,
		[CYDETOR.Localization.DefaultString("Tax Rate")]
		TaxRate,
		/// <summary>
		/// Amount, LocalAmount, NetAmount, LocalNetAmount, UnappliedAmount and LocalUnappliedAmount
		/// repeat the base/local pattern of the totals above, at detail level. Each of the six is a
		/// distinct key.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Amount")]
		Amount,
		[CYDETOR.Localization.DefaultString("Local Amount")]
		LocalAmount,
		[CYDETOR.Localization.DefaultString("Net Amount")]
		NetAmount,
		[CYDETOR.Localization.DefaultString("Local Net Amount")]
		LocalNetAmount,
		[CYDETOR.Localization.DefaultString("Unapplied Amount")]
		UnappliedAmount,
		[CYDETOR.Localization.DefaultString("Local Unapplied Amount")]
		LocalUnappliedAmount,
		[CYDETOR.Localization.DefaultString("Tax Permit No.")]
		TaxPermitNo,
		/// <summary>
		/// CNNo ("CN No.") is a shorter caption than APCreditNoteNo ("A/P Credit Note No."). The
		/// two are separate keys, so a screen can use either one without affecting the other.
		/// </summary>
		[CYDETOR.Localization.DefaultString("CN No.")]
		CNNo,
		[CYDETOR.Localization.DefaultString("Supplier CN No.")]
		SupplierCNNo,
		[CYDETOR.Localization.DefaultString("Date")]
		Date,
		[CYDETOR.Localization.DefaultString("Due Date")]
		DueDate,
		[CYDETOR.Localization.DefaultString("Creditor")]
		Creditor,
		[CYDETOR.Localization.DefaultString("Company Name")]
		CompanyName,
		/// <summary>
		/// The key is SecondCompanyName while the text says "2nd Company Name". An identifier
		/// cannot start with a digit, which is why the key spells the number out.
		/// </summary>
		[CYDETOR.Localization.DefaultString("2nd Company Name")]
		SecondCompanyName,
		/// <summary>
		/// IsCreditJournal and, later, IsDebitJournal are phrased as yes/no captions, but the text
		/// is plain and has no question mark, unlike Forfeited and Refund.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Is Credit Journal")]
		IsCreditJournal,
		[CYDETOR.Localization.DefaultString("Cancelled")]
		Cancelled,
		[CYDETOR.Localization.DefaultString("Ref. No. 2")]
		RefNo2,
		/// <summary>
		/// The key OurIVNo shows "Our Invoice No.", so the key keeps the short "IV" form while the
		/// text spells it out. The ErrorMessage_ and ConfirmMsg_ keys named OurIVNo... follow the
		/// same key style.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Our Invoice No.")]
		OurIVNo,
		[CYDETOR.Localization.DefaultString("Reason")]
		Reason,
		[CYDETOR.Localization.DefaultString("Credit A/C")]
		CreditAC,
		/// <summary>
		/// ToAccRate, ToDepositRate, ToHomeRate, ToBankRate, ToCreditorRate and ToDebtorRate are
		/// parallel "To ... Rate" captions spread across the enum. Each is its own member with its
		/// own value, and they are not kept next to each other.
		/// </summary>
		[CYDETOR.Localization.DefaultString("To Acc. Rate")]
		ToAccRate,
		[CYDETOR.Localization.DefaultString("Project No.")]
		ProjectNo,
		[CYDETOR.Localization.DefaultString("Department No.")]
		DepartmentNo,
		/// <summary>
		/// APDebitNoteNo and APDebitNoteDate mirror APCreditNoteNo and APCreditNoteDate at the top.
		/// The debit pair holds the values 59 and 60, and the credit pair holds 1 and 2.
		/// </summary>
		[CYDETOR.Localization.DefaultString("A/P Debit Note No.")]
		APDebitNoteNo,
		[CYDETOR.Localization.DefaultString("A/P Debit Note Date")]
		APDebitNoteDate,
		[CYDETOR.Localization.DefaultString("Credit Term")]
		CreditTerm,
		[CYDETOR.Localization.DefaultString("DN Type")]
		DNType,
		[CYDETOR.Localization.DefaultString("DN No.")]
		DNNo,
		[CYDETOR.Localization.DefaultString("Supplier DN No.")]
		SupplierDNNo,
		[CYDETOR.Localization.DefaultString("Purchase Agent")]
		PurchaseAgent,
		[CYDETOR.Localization.DefaultString("Payment Amount")]
		PaymentAmount,
		[CYDETOR.Localization.DefaultString("Outstanding")]
		Outstanding,
		[CYDETOR.Localization.DefaultString("Agent")]
		Agent,
		[CYDETOR.Localization.DefaultString("Is Debit Journal")]
		IsDebitJournal,
		[CYDETOR.Localization.DefaultString("Debit A/C")]
		DebitAC,
		[CYDETOR.Localization.DefaultString("Doc Date")]
		DocDate,
		[CYDETOR.Localization.DefaultString("Doc No.")]
		DocNo,
		[CYDETOR.Localization.DefaultString("Acc No.")]
		AccNo,
		[CYDETOR.Localization.DefaultString("Creditor Type")]
		CreditorType,
		[CYDETOR.Localization.DefaultString("Area Code")]
		AreaCode,
		/// <summary>
		/// The A/P deposit captions begin here. The A/R set (ARDepositNo, ARDepositDate) appears
		/// much further down, so the two sides do not sit at matching offsets. Their integer values
		/// cannot be converted into each other by a fixed difference.
		/// </summary>
		[CYDETOR.Localization.DefaultString("A/P Deposit No.")]
		APDepositNo,
		[CYDETOR.Localization.DefaultString("A/P Deposit Date")]
		APDepositDate,
		[CYDETOR.Localization.DefaultString("Creditor Name")]
		CreditorName,
		/// <summary>
		/// InvoiceAddress1 to InvoiceAddress4 show a space before the digit ("Invoice Address 1").
		/// Address1 to Address4 and the DeliveryAddress keys further down show none. Each text
		/// stands alone, so making them consistent means editing every group.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Invoice Address 1")]
		InvoiceAddress1,
		[CYDETOR.Localization.DefaultString("Invoice Address 2")]
		InvoiceAddress2,
		[CYDETOR.Localization.DefaultString("Invoice Address 3")]
		InvoiceAddress3,
		[CYDETOR.Localization.DefaultString("Invoice Address 4")]
		InvoiceAddress4,
		/// <summary>
		/// Phone, Phone1, Phone2, Fax, Fax1 and Fax2 are six independent captions. A bare Phone or
		/// Fax coexists with its numbered forms, so code can choose either the unnumbered or the
		/// numbered caption.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Phone")]
		Phone,
		[CYDETOR.Localization.DefaultString("Phone 1")]
		Phone1,
		[CYDETOR.Localization.DefaultString("Phone 2")]
		Phone2,
		[CYDETOR.Localization.DefaultString("Fax")]
		Fax,
		[CYDETOR.Localization.DefaultString("Fax 1")]
		Fax1,
		[CYDETOR.Localization.DefaultString("Fax 2")]
		Fax2,
		[CYDETOR.Localization.DefaultString("Attention")]
		Attention,
		[CYDETOR.Localization.DefaultString("Deposit Payment Method")]
		DepositPaymentMethod,
		[CYDETOR.Localization.DefaultString("To Deposit Rate")]
		ToDepositRate,
		[CYDETOR.Localization.DefaultString("To Home Rate")]
		ToHomeRate,
		[CYDETOR.Localization.DefaultString("Transferred Amount")]
		TransferredAmount,
		/// <summary>
		/// The texts "Forfeited?" and, further on, "Refund?" end in a question mark, which marks
		/// them as yes/no captions. The question mark exists only in the text, because an
		/// identifier cannot hold it.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Forfeited?")]
		Forfeited,
		[CYDETOR.Localization.DefaultString("Forfeited Date")]
		ForfeitedDate,
		[CYDETOR.Localization.DefaultString("Forfeited Amount")]
		ForfeitedAmount,
		/// <summary>
		/// ForfeitedAccNo ("Forfeited Acc. No") and the next key, ForfeitedAccountNo ("Forfeited
		/// Account No."), are distinct members with near-identical text. Editing one leaves the
		/// other unchanged, and a translation has to supply both.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Forfeited Acc. No")]
		ForfeitedAccNo,
		[CYDETOR.Localization.DefaultString("Forfeited Account No.")]
		ForfeitedAccountNo,
		[CYDETOR.Localization.DefaultString("Refund?")]
		Refund,
		[CYDETOR.Localization.DefaultString("Is Security Deposit")]
		IsSecurityDeposit,
		[CYDETOR.Localization.DefaultString("Refund Date")]
		RefundDate,
		[CYDETOR.Localization.DefaultString("Refund Doc. No.")]
		RefundDocNo,
		[CYDETOR.Localization.DefaultString("Refund Name")]
		RefundName,
		[CYDETOR.Localization.DefaultString("Ref. Doc. No.")]
		RefDocNo,
		[CYDETOR.Localization.DefaultString("Payment Method")]
		PaymentMethod,
		[CYDETOR.Localization.DefaultString("Payment By")]
		PaymentBy,
		/// <summary>
		/// ChequeNo, FloatDay and the BankCharge captions that follow are fixed labels. The seven
		/// BankCharge... keys share a prefix only by name, and the enum groups nothing by prefix.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Cheque No.")]
		ChequeNo,
		[CYDETOR.Localization.DefaultString("Float Day")]
		FloatDay,
		[CYDETOR.Localization.DefaultString("Bank Charge")]
		BankCharge,
		[CYDETOR.Localization.DefaultString("Bank Charge Tax Code")]
		BankChargeTaxCode,
		[CYDETOR.Localization.DefaultString("Bank Charge Tax Rate")]
		BankChargeTaxRate,
		[CYDETOR.Localization.DefaultString("Bank Charge Tax")]
		BankChargeTax,
		[CYDETOR.Localization.DefaultString("Bank Charge Tax Ref No.")]
		BankChargeTaxRefNo,
		[CYDETOR.Localization.DefaultString("Bank Charge Proj. No.")]
		BankChargeProjNo,
		[CYDETOR.Localization.DefaultString("Bank Charge Dept. No.")]
		BankChargeDeptNo,
		/// <summary>
		/// ReturnCheque, ReturnChequeDate and, below, IsReturnedCheque use two different spellings
		/// ("Return" and "Returned"). They are separate keys, so their wording can be changed
		/// independently.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Return Cheque")]
		ReturnCheque,
		[CYDETOR.Localization.DefaultString("Return Cheque Date")]
		ReturnChequeDate,
		[CYDETOR.Localization.DefaultString("To Bank Rate")]
		ToBankRate,
		[CYDETOR.Localization.DefaultString("GL Transaction ID")]
		GLTransactionID,
		[CYDETOR.Localization.DefaultString("Document No.")]
		DocumentNo,
		[CYDETOR.Localization.DefaultString("Is Returned Cheque")]
		IsReturnedCheque,
		[CYDETOR.Localization.DefaultString("Invoice No.")]
		InvoiceNo,
		/// <summary>
		/// The key SupplierInvoiceNo shows "Supplier IV No.", so here the key spells the word out
		/// and the text abbreviates it, the reverse of OurIVNo above.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Supplier IV No.")]
		SupplierInvoiceNo,
		[CYDETOR.Localization.DefaultString("Purchase A/C")]
		PurchaseAcc,
		[CYDETOR.Localization.DefaultString("AP Invoice No.")]
		APInvoiceNo,
		[CYDETOR.Localization.DefaultString("AP Invoice Date")]
		APInvoiceDate,
		[CYDETOR.Localization.DefaultString("PV No.")]
		PVNo,
		[CYDETOR.Localization.DefaultString("To Creditor Rate")]
		ToCreditorRate,
		[CYDETOR.Localization.DefaultString("AP Payment No.")]
		APPaymentNo,
		[CYDETOR.Localization.DefaultString("AP Payment Date")]
		APPaymentDate,
		[CYDETOR.Localization.DefaultString("Creditor Payment Amount")]
		CreditorPaymentAmount,
		[CYDETOR.Localization.DefaultString("OR No.")]
		ORNo,
		/// <summary>
		/// DocNo2A shows "2nd Receipt No." and DocNo2B shows "2nd Voucher No.". These texts say
		/// more than the key names, so look at the attribute to know which caption a key produces.
		/// </summary>
		[CYDETOR.Localization.DefaultString("2nd Receipt No.")]
		DocNo2A,
		[CYDETOR.Localization.DefaultString("2nd Voucher No.")]
		DocNo2B,
		[CYDETOR.Localization.DefaultString("AP Refund No.")]
		APRefundNo,
		[CYDETOR.Localization.DefaultString("AP Refund Date")]
		APRefundDate,
		[CYDETOR.Localization.DefaultString("Contra No.")]
		ContraNo,
		/// <summary>
		/// The debtor-side captions (Debtor, DebtorCode, DebtorType and others) follow the
		/// creditor-side ones rather than sitting beside them. Pairing a creditor key with its
		/// debtor key therefore means matching by name, not by value.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Debtor")]
		Debtor,
		/// <summary>
		/// ARKnockoffAmount and APKnockoffAmount write "Knock-off" with a lowercase o, while
		/// KnockOffAmount near the top writes "Knock-Off". All three are independent texts.
		/// </summary>
		[CYDETOR.Localization.DefaultString("A/R Knock-off Amount")]
		ARKnockoffAmount,
		[CYDETOR.Localization.DefaultString("A/P Knock-off Amount")]
		APKnockoffAmount,
		[CYDETOR.Localization.DefaultString("Sales Agent")]
		SalesAgent,
		[CYDETOR.Localization.DefaultString("Debtor Code")]
		DebtorCode,
		[CYDETOR.Localization.DefaultString("Debtor Type")]
		DebtorType,
		/// <summary>
		/// ARAPContraNo and ARAPContraDate sit among the A/R keys. The shorter ContraNo caption
		/// appears a few entries earlier as a separate key with its own value.
		/// </summary>
		[CYDETOR.Localization.DefaultString("ARAP Contra No.")]
		ARAPContraNo,
		[CYDETOR.Localization.DefaultString("ARAP Contra Date")]
		ARAPContraDate,
		/// <summary>
		/// ARLocalNetTotal and APLocalNetTotal prefix the generic LocalNetTotal wording with a
		/// side. All three are separate entries, so changing "Local Net Total" in one does not
		/// reach the others.
		/// </summary>
		[CYDETOR.Localization.DefaultString("AR Local Net Total")]
		ARLocalNetTotal,
		[CYDETOR.Localization.DefaultString("AP Local Net Total")]
		APLocalNetTotal,
		[CYDETOR.Localization.DefaultString("AR Credit Note No.")]
		ARCreditNoteNo,
		[CYDETOR.Localization.DefaultString("AR Credit Note Date")]
		ARCreditNoteDate,
		[CYDETOR.Localization.DefaultString("AR Debit Note No.")]
		ARDebitNoteNo,
		[CYDETOR.Localization.DefaultString("AR Debit Note Date")]
		ARDebitNoteDate,
		[CYDETOR.Localization.DefaultString("A/R Deposit No.")]
		ARDepositNo,
		[CYDETOR.Localization.DefaultString("A/R Deposit Date")]
		ARDepositDate,
		[CYDETOR.Localization.DefaultString("Debtor Name")]
		DebtorName,
		[CYDETOR.Localization.DefaultString("Sales A/C")]
		SalesAC,
		[CYDETOR.Localization.DefaultString("AR Invoice No.")]
		ARInvoiceNo,
		[CYDETOR.Localization.DefaultString("AR Invoice Date")]
		ARInvoiceDate,
		[CYDETOR.Localization.DefaultString("To Debtor Rate")]
		ToDebtorRate,
		[CYDETOR.Localization.DefaultString("AR Payment No.")]
		ARPaymentNo,
		[CYDETOR.Localization.DefaultString("AR Payment Date")]
		ARPaymentDate,
		[CYDETOR.Localization.DefaultString("Debtor Payment Amount")]
		DebtorPaymentAmount,
		[CYDETOR.Localization.DefaultString("AR Refund No.")]
		ARRefundNo,
		[CYDETOR.Localization.DefaultString("AR Refund Date")]
		ARRefundDate,
		/// <summary>
		/// Code, the Address and contact captions, and the registration captions that follow are
		/// generic maintenance-field labels. Code is an enum member named Code, distinct from the
		/// Code_ prefixed keys further down.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Code")]
		Code,
		/// <summary>
		/// Address1 to Address4 render with no space before the digit, unlike InvoiceAddress1..4
		/// above. Changing one group's wording leaves the others untouched.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Address1")]
		Address1,
		[CYDETOR.Localization.DefaultString("Address2")]
		Address2,
		[CYDETOR.Localization.DefaultString("Address3")]
		Address3,
		[CYDETOR.Localization.DefaultString("Address4")]
		Address4,
		[CYDETOR.Localization.DefaultString("Post Code")]
		PostCode,
		[CYDETOR.Localization.DefaultString("Area")]
		Area,
		[CYDETOR.Localization.DefaultString("Email")]
		Email,
		[CYDETOR.Localization.DefaultString("Website")]
		Website,
		[CYDETOR.Localization.DefaultString("Registration No.")]
		RegistrationNo,
		[CYDETOR.Localization.DefaultString("Business Nature")]
		BusinessNature,
		[CYDETOR.Localization.DefaultString("Currency")]
		Currency,
		[CYDETOR.Localization.DefaultString("Credit Limit")]
		CreditLimit,
		[CYDETOR.Localization.DefaultString("Overdue Limit")]
		OverdueLimit,
		[CYDETOR.Localization.DefaultString("Sales Tax Exemption No.")]
		SalesTaxExemptionNo,
		[CYDETOR.Localization.DefaultString("Expired Date")]
		ExpiredDate,
		/// <summary>
		/// GSTStatusVerifiedDate is one of the few captions that name a specific tax in the text
		/// itself. Most others use the neutral "Tax". Edit its wording separately if the tax naming
		/// changes.
		/// </summary>
		[CYDETOR.Localization.DefaultString("GST Status Verified Date")]
		GSTStatusVerifiedDate,
		[CYDETOR.Localization.DefaultString("Inclusive Tax")]
		InclusiveTax,
		[CYDETOR.Localization.DefaultString("Is Tax Registered")]
		IsTaxRegistered,
		/// <summary>
		/// Desc2 shows exactly "Desc2", matching its key. No friendlier wording is stored, so this
		/// is the text users see unless a translation supplies another.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Desc2")]
		Desc2,
		[CYDETOR.Localization.DefaultString("Is Active")]
		IsActive,
		[CYDETOR.Localization.DefaultString("Delivery Address1")]
		DeliveryAddress1,
		[CYDETOR.Localization.DefaultString("Delivery Address2")]
		DeliveryAddress2,
		[CYDETOR.Localization.DefaultString("Delivery Address3")]
		DeliveryAddress3,
		[CYDETOR.Localization.DefaultString("Delivery Address4")]
		DeliveryAddress4,
		[CYDETOR.Localization.DefaultString("Delivery Post Code")]
		DeliveryPostCode,
		/// <summary>
		/// HasBonusPoint and OpeningBonusPoint are plain captions. Their values (190 and 191) come
		/// from their position, as with every key here.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Has Bonus Point")]
		HasBonusPoint,
		[CYDETOR.Localization.DefaultString("Opening Bonus Point")]
		OpeningBonusPoint,
		/// <summary>
		/// The key TaxRegisterNo shows "Tax Registration No.", and ServiceTaxRegisterNo follows the
		/// same pattern. The key says "Register" and the text says "Registration".
		/// </summary>
		[CYDETOR.Localization.DefaultString("Tax Registration No.")]
		TaxRegisterNo,
		[CYDETOR.Localization.DefaultString("Service Tax Registration No.")]
		ServiceTaxRegisterNo,
		[CYDETOR.Localization.DefaultString("Self Billed Approval No.")]
		SelfBilledApprovalNo,
		/// <summary>
		/// Yes holds the value 195 and No 196. They are general words not tied to any document
		/// type, so rewording either one affects whatever shows a choice through these keys.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Yes")]
		Yes,
		[CYDETOR.Localization.DefaultString("No")]
		No,
		[CYDETOR.Localization.DefaultString("Creditor Currency")]
		CreditorCurrency,
		/// <summary>
		/// LocalCurrencyByDocument and LocalCurrencyByUserDefined spell out the full caption.
		/// ByDocument and ByUserDefined further down hold only the lowercase "by ..." tail, so they
		/// read as continuations of another label rather than captions on their own.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Local Currency by Document")]
		LocalCurrencyByDocument,
		[CYDETOR.Localization.DefaultString("Local Currency by User defined")]
		LocalCurrencyByUserDefined,
		/// <summary>
		/// WithDetails, WithPDCheque, WithPurchaseAnalysis and WithSalesAnalysis are fixed option
		/// labels. The PD in WithPDCheque becomes "PD Cheque" in the text, and the Include... keys
		/// later use the wording "Post Dated Cheque" instead.
		/// </summary>
		[CYDETOR.Localization.DefaultString("With Details")]
		WithDetails,
		[CYDETOR.Localization.DefaultString("With PD Cheque")]
		WithPDCheque,
		[CYDETOR.Localization.DefaultString("With Purchase Analysis")]
		WithPurchaseAnalysis,
		[CYDETOR.Localization.DefaultString("With Sales Analysis")]
		WithSalesAnalysis,
		/// <summary>
		/// Alignment is the first key whose text is a format string, "Alignment: {0}". Passed
		/// through String.Format it needs one argument or a FormatException is thrown. Extra
		/// arguments are ignored. A literal brace added to such text must be doubled as {{ or }}.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Alignment: {0}")]
		Alignment,
		[CYDETOR.Localization.DefaultString("Creditor Account No.")]
		CreditorAccountNo,
		[CYDETOR.Localization.DefaultString("Is Group Company?")]
		IsGroupCompany,
		/// <summary>
		/// StatementType_Parameter ("Statement Type:") and StatementType ("Statement Type") differ
		/// only by the trailing colon. The _Parameter suffix marks the colon form, a naming pattern
		/// repeated for the date-range error further down.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Statement Type:")]
		StatementType_Parameter,
		[CYDETOR.Localization.DefaultString("Statement Type")]
		StatementType,
		/// <summary>
		/// The six "Balance In ..." captions are followed by six "... Without Currency Word"
		/// captions in the same language order. BalanceInCurrentCultureInfo is 209 and its
		/// counterpart is 215, so each pair sits exactly 6 apart. Adding a language to only one
		/// group breaks that offset.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Balance In Current Culture Info")]
		BalanceInCurrentCultureInfo,
		[CYDETOR.Localization.DefaultString("Balance In English")]
		BalanceInEnglish,
		[CYDETOR.Localization.DefaultString("Balance In Bahasa")]
		BalanceInBahasa,
		[CYDETOR.Localization.DefaultString("Balance In Indonesian")]
		BalanceInIndonesian,
		[CYDETOR.Localization.DefaultString("Balance In Simplified Chinese")]
		BalanceInSimplifiedChinese,
		[CYDETOR.Localization.DefaultString("Balance In Traditional Chinese")]
		BalanceInTraditionalChinese,
		/// <summary>
		/// The WithoutCurrencyWord captions mirror the six above them one to one.
		/// BalanceInTraditionalChineseWithoutCurrencyWord is 220, which is
		/// BalanceInTraditionalChinese (214) plus 6.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Balance In Current Culture Info Without Currency Word")]
		BalanceInCurrentCultureInfoWithoutCurrencyWord,
		[CYDETOR.Localization.DefaultString("Balance In English Without Currency Word")]
		BalanceInEnglishWithoutCurrencyWord,
		[CYDETOR.Localization.DefaultString("Balance In Bahasa Without Currency Word")]
		BalanceInBahasaWithoutCurrencyWord,
		[CYDETOR.Localization.DefaultString("Balance In Indonesian Without Currency Word")]
		BalanceInIndonesianWithoutCurrencyWord,
		[CYDETOR.Localization.DefaultString("Balance In Simplified Chinese Without Currency Word")]
		BalanceInSimplifiedChineseWithoutCurrencyWord,
		[CYDETOR.Localization.DefaultString("Balance In Traditional Chinese Without Currency Word")]
		BalanceInTraditionalChineseWithoutCurrencyWord,
		/// <summary>
		/// OtherOptions ends in a colon ("Other Options:"), so it reads as a group heading, like
		/// StatementType_Parameter, rather than a field caption.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Other Options:")]
		OtherOptions,
		[CYDETOR.Localization.DefaultString("Include Zero Balance")]
		IncludeZeroBalance,
		[CYDETOR.Localization.DefaultString("Show Group Company")]
		ShowGroupCompany,
        /// <summary>
        /// ShowSubCompany is indented with spaces instead of tabs and ends with trailing
        /// whitespace. The compiler ignores both, and the member still takes the next value, 224,
        /// after ShowGroupCompany at 223.
        /// </summary>
        [CYDETOR.Localization.DefaultString("Show Sub Company")]
        ShowSubCompany,  
		/// <summary>
		/// The key UseDocDate2 shows "Use Original Document Date". Code_DocDate2Display further
		/// down shares the "DocDate2" naming and renders "Original Document Date: {0}", so the two
		/// keys name the same concept in different forms.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Use Original Document Date")]
		UseDocDate2,
		[CYDETOR.Localization.DefaultString("Show Paid Transaction within Date Range")]
		ShowPaidTransaction,
		/// <summary>
		/// The four "Show in ... Currency" labels (Local, Multi, Creditor, Debtor) are separate
		/// keys. The Creditor and Debtor ones are worded alike, so a wording change usually has to
		/// be applied to both.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Show in Local Currency")]
		ShowInLocalCurrency,
		[CYDETOR.Localization.DefaultString("Show in Multi Currency")]
		ShowInMultiCurrency,
		[CYDETOR.Localization.DefaultString("Show in Creditor Currency")]
		ShowInCreditorCurrency,
		[CYDETOR.Localization.DefaultString("Show in Debtor Currency")]
		ShowInDebtorCurrency,
		[CYDETOR.Localization.DefaultString("by User Defined")]
		ByUserDefined,
		[CYDETOR.Localization.DefaultString("by Document")]
		ByDocument,
		/// <summary>
		/// The text "Zero Balance: " ends in a space after the colon. Anything appended directly to
		/// it is therefore separated from the label, and trimming the text would make the label and
		/// value run together.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Zero Balance: ")]
		ZeroBalance,
		[CYDETOR.Localization.DefaultString("Include Zero Amount Transaction")]
		IncludeZeroAmountTransaction,
		/// <summary>
		/// NormalKnockOff, ReportDate, CancelledType and the other "...: {0}" labels each take one
		/// argument. If the argument is a DateTime formatted by String.Format without a provider,
		/// the current culture decides how it prints, because {0} carries no format specifier.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Normal/KnockOff: {0}")]
		NormalKnockOff,
		[CYDETOR.Localization.DefaultString("Report Date: {0}")]
		ReportDate,
		[CYDETOR.Localization.DefaultString("Balance")]
		Balance,
		[CYDETOR.Localization.DefaultString("Debtor Account No.")]
		DebtorAccountNo,
		[CYDETOR.Localization.DefaultString("Debtor Currency")]
		DebtorCurrency,
		[CYDETOR.Localization.DefaultString("Cancelled Type: {0}")]
		CancelledType,
		/// <summary>
		/// NormalPayment, ReturnChequePayment and PrePayment are fixed labels. LocalPrePayment,
		/// LocalPaymentAmount and LocalOutstanding follow the per-key "Local" pattern used
		/// throughout rather than the Code_Local template.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Normal Payment")]
		NormalPayment,
		[CYDETOR.Localization.DefaultString("Return Cheque Payment")]
		ReturnChequePayment,
		[CYDETOR.Localization.DefaultString("PrePayment")]
		PrePayment,
		[CYDETOR.Localization.DefaultString("Local PrePayment")]
		LocalPrePayment,
		[CYDETOR.Localization.DefaultString("Local Payment Amount")]
		LocalPaymentAmount,
		[CYDETOR.Localization.DefaultString("Local Outstanding")]
		LocalOutstanding,
		/// <summary>
		/// DetailSortID shows "Detail Sort ID". DetailSortBy further down is a separate format
		/// string, "Detail Sort By: {0}". The two do not share text.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Detail Sort ID")]
		DetailSortID,
		/// <summary>
		/// ShowAllDocument, ShowCancelledOnly and ShowUncancelledOnly are the three labels of a
		/// single filter. Their values 247, 248 and 249 are consecutive, and inserting a key
		/// between them would break that run.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Show All Document")]
		ShowAllDocument,
		[CYDETOR.Localization.DefaultString("Show Cancelled Only")]
		ShowCancelledOnly,
		[CYDETOR.Localization.DefaultString("Show Uncancelled Only")]
		ShowUncancelledOnly,
		/// <summary>
		/// PurchasePaymentStatus and SalesCollectionStatus contain one literal ampersand. The
		/// monthly-analysis window texts near the end write "&amp;&amp;" instead. A control that
		/// treats &amp; as a mnemonic prefix shows "&amp;&amp;" as a single ampersand. Where no
		/// such handling applies, both characters appear.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Purchase & Payment Status: {0}")]
		PurchasePaymentStatus,
		[CYDETOR.Localization.DefaultString("Report Type: {0}")]
		ReportType,
		/// <summary>
		/// IncludeCNDN keeps the "&amp;" in "Include CN &amp; DN". Under mnemonic handling this
		/// single &amp; would be consumed and underline the space that follows it, so the text
		/// displays differently depending on where it is shown.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Include CN & DN")]
		IncludeCNDN,
		[CYDETOR.Localization.DefaultString("Currency Info: {0}")]
		CurrencyInfo,
		[CYDETOR.Localization.DefaultString("Sales & Collection Status: {0}")]
		SalesCollectionStatus,
		[CYDETOR.Localization.DefaultString("Due Type: {0}")]
		DueType,
		[CYDETOR.Localization.DefaultString("Include Post Dated Cheque")]
		IncludePostDatedCheque,
		[CYDETOR.Localization.DefaultString("Local Currency Symbol")]
		LocalCurrencySymbol,
		[CYDETOR.Localization.DefaultString("Local Currency Code")]
		LocalCurrencyCode,
		[CYDETOR.Localization.DefaultString("Local Currency Rate")]
		LocalCurrencyRate,
		[CYDETOR.Localization.DefaultString("Local Balance")]
		LocalBalance,
		/// <summary>
		/// The ErrorMsg_ keys start here. Their texts are full sentences, some with "\n" line
		/// breaks, and some with {0} slots for the specific value. The ErrorMessage_ prefix used
		/// further down is a second, separate naming style for the same kind of text.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Please set the Report Date.")]
		ErrorMsg_SetReportDate,
		/// <summary>
		/// The limit of 12 months exists here only as words in the message. If the check that
		/// raises this message changes its limit, this text stays at 12 unless it is edited too.
		/// </summary>
		[CYDETOR.Localization.DefaultString("The date range cannot exceed 12 months.")]
		ErrorMsg_DateRangeCannotExceed12Months,
		[CYDETOR.Localization.DefaultString("Server type: {0} not supported.")]
		ErrorMsg_InvalidServerType,
		/// <summary>
		/// "\n" in a regular C# string literal is a line-feed character, so this message prints on
		/// two lines, with "Please set it again." on the second. It has no placeholder, unlike the
		/// _Parameter variant that follows.
		/// </summary>
		[CYDETOR.Localization.DefaultString("The date range is set incorrectly, 'From' date is larger than 'To' date.\nPlease set it again.")]
		ErrorMsg_DataRangeIncorrectly_FromDateIsLargerThanToDate,
		/// <summary>
		/// This _Parameter variant adds one {0} for the earliest allowed 'From' date. The single
		/// quotes around From and To are literal in composite formatting and need no escaping; only
		/// braces do.
		/// </summary>
		[CYDETOR.Localization.DefaultString("The date range is set incorrectly, 'From' date must be equal or larger than {0}.\nPlease set it again.")]
		ErrorMsg_DateRangeIncorrectly_FromDateIsLargerThanToDate_Parameter,
		/// <summary>
		/// The text ends in "\n", so whatever is appended after it, such as a list of the errors
		/// found, starts on a new line instead of continuing after the colon.
		/// </summary>
		[CYDETOR.Localization.DefaultString("The following error(s) are found:\n")]
		ErrorMsg_FollowingErrorFound,
		[CYDETOR.Localization.DefaultString("CurrencyCode must follow creditor's currency.")]
		ErrorMsg_CurrencyCodeMustFollowCreditorCurrency,
		/// <summary>
		/// CannotChangeProjNo and the next key, CannotChangeDeptNo, share one sentence shape and
		/// differ only in the field named. A wording change to one is not applied to the other.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Can't change ProjNo of detail record which has knock off amount.")]
		ErrorMsg_CannotChangeProjNo,
		[CYDETOR.Localization.DefaultString("Can't change DeptNo of detail record which has knock off amount.")]
		ErrorMsg_CannotChangeDeptNo,
		[CYDETOR.Localization.DefaultString("Can't delete detail record which has knocked off amount.")]
		ErrorMsg_CannotDeleteDetailRecord,
		/// <summary>
		/// The ErrorMsg_ wording here matches the ShowMsg_AmountResetToZero notice further down.
		/// Both refer to detail records with an empty account, but they are two keys with two
		/// separate texts.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Can't set amount for detail record which AccNo is empty.")]
		ErrorMsg_CannotSetAmountForDetailRecord_EmptyAccNo,
		[CYDETOR.Localization.DefaultString("Can't set tax without a TaxType in detail record")]
		ErrorMsg_CannotSetTax,
		[CYDETOR.Localization.DefaultString("You are not allowed to edit documents from other source.")]
		ErrorMsg_NotAllowToEditDocFromOtherSource,
		/// <summary>
		/// The A/R and A/P versions of this notice differ only in "Sales" versus "Purchase". Both
		/// end as a yes/no question, so they read as confirmations even though they use the
		/// ErrorMsg_ prefix.
		/// </summary>
		[CYDETOR.Localization.DefaultString("This C/N is posted from Sales, you are allowed to do knock-off only, do you still want to edit?")]
		ErrorMsg_ARCNNotAllowToEditDocFromOtherSource,
		[CYDETOR.Localization.DefaultString("This C/N is posted from Purchase, you are allowed to do knock-off only, do you still want to edit?")]
		ErrorMsg_APCNNotAllowToEditDocFromOtherSource,
		[CYDETOR.Localization.DefaultString("You are not allowed to delete documents from other source.")]
		ErrorMsg_NotAllowToDeleteDocFromOtherSource,
		/// <summary>
		/// Both Pos Posting texts take one {0}. In the first it follows "Pos Posting", and in the
		/// second, the next key, it follows "document". The same argument fills a different
		/// position in each sentence.
		/// </summary>
		[CYDETOR.Localization.DefaultString("This document was posted from Pos Posting {0}, you must go Pos Posting to delete it.")]
		ErrorMessage_PostedFromPosPosting_GoPosPosting,
		[CYDETOR.Localization.DefaultString("Unable to delete document {0}, you must go Pos Posting to delete it.")]
		ErrorMessage_PostedFromPosPosting_GoPosPosting2,
		[CYDETOR.Localization.DefaultString("You are not allowed to cancel documents from other source.")]
		ErrorMsg_NotAllowToCancelDocFromOtherSource,
		/// <summary>
		/// The CN and DN "already exist" texts, and the invoice, voucher, receipt and contra
		/// versions below, are separate keys. Each repeats the same sentence and has to be reworded
		/// on its own.
		/// </summary>
		[CYDETOR.Localization.DefaultString("The CN no. is already exist, please enter another value.")]
		ErrorMsg_CNNoExist_EnterOtherValue,
		[CYDETOR.Localization.DefaultString("The DN no. is already exist, please enter another value.")]
		ErrorMsg_DNNoExist_EnterOtherValue,
		/// <summary>
		/// The four read-only A/P Deposit messages (save, cancel, import, edit) hold the values 283
		/// to 286. The A/R set further down uses the same order at 302 to 305.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Cannot save read-only A/P Deposit.")]
		ErrorMsg_CannotSaveReadOnlyAPDeposit,
		[CYDETOR.Localization.DefaultString("Cannot cancel read-only A/P Deposit.")]
		ErrorMsg_CannotCancelReadOnlyAPDeposit,
		[CYDETOR.Localization.DefaultString("Cannot import into read-only A/P Deposit.")]
		ErrorMsg_CannotImportIntoReadOnlyAPDeposit,
		[CYDETOR.Localization.DefaultString("Cannot edit read-only A/P Deposit.")]
		ErrorMsg_CannotEditReadOnlyAPDeposit,
		[CYDETOR.Localization.DefaultString("No Stock Item, cannot pump in testing records.")]
		ErrorMsg_CannotPumpInTestingRecord,
		[CYDETOR.Localization.DefaultString("One of the records was deleted, operation aborted.")]
		ErrorMsg_OperationAbortedCauseRecordDeleted,
		/// <summary>
		/// This message names three amounts whose sum is compared against the deposit amount. The
		/// text states the rule only in words, so changing the check elsewhere does not update this
		/// wording.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Total amount of Transferred Amount, Forfeited Amount, and Refund Amount cannot greater than Deposit Amount.")]
		ErrorMsg_Transferred_Forfeited_RefundAmtCannotGreaterThanDepositAmt,
		/// <summary>
		/// The "... cannot empty." group that starts here names one required field per key. The
		/// field names here, such as "Forfeited Acc. No", have to match the captions shown on the
		/// form to make sense to the user.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Deposit Payment Method cannot empty.")]
		ErrorMsg_DepositPaymentMethodCannotEmpty,
		[CYDETOR.Localization.DefaultString("Forfeited Date cannot empty.")]
		ErrorMsg_ForfeitedDateCannotEmpty,
		[CYDETOR.Localization.DefaultString("Forfeited Acc. No cannot empty.")]
		ErrorMsg_ForfeitedAccNoCannotEmpty,
		[CYDETOR.Localization.DefaultString("Refund Date cannot empty.")]
		ErrorMsg_RefundDateCannotEmpty,
		[CYDETOR.Localization.DefaultString("Refund Acc. No cannot empty.")]
		ErrorMsg_RefundAccNoCannotEmpty,
		[CYDETOR.Localization.DefaultString("Payment Method cannot empty.")]
		ErrorMsg_PaymentMethodCannotEmpty,
		[CYDETOR.Localization.DefaultString("Payment Amount cannot empty.")]
		ErrorMsg_PaymentAmountCannotEmpty,
		/// <summary>
		/// ErrorMsg_PleaseTryAgain wraps another message. With "Payment Method cannot empty." as
		/// {0}, it prints that line and then "Please try again." on the next, because of the "\n"
		/// between them.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0}\nPlease try again.")]
		ErrorMsg_PleaseTryAgain,
		[CYDETOR.Localization.DefaultString("The invoice no. is already exist, please enter another value.")]
		ErrorMsg_InvoiceNoExist,
		[CYDETOR.Localization.DefaultString("The payment voucher no. is already exist, please enter another value.")]
		ErrorMsg_PaymentVoucherNoExist,
		[CYDETOR.Localization.DefaultString("The official receipt no. is already exist, please enter another value.")]
		ErrorMsg_OfficialReceiptNoExist,
		[CYDETOR.Localization.DefaultString("The Contra No. is already exist, please enter another value.")]
		ErrorMsg_ContraNoExist,
		/// <summary>
		/// The A/R read-only deposit messages match the A/P ones above word for word apart from
		/// "A/R". Both sets have to be edited if the wording changes.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Cannot save read-only A/R Deposit.")]
		ErrorMsg_CannotSaveReadOnlyARDeposit,
		[CYDETOR.Localization.DefaultString("Cannot cancel read-only A/R Deposit.")]
		ErrorMsg_CannotCancelReadOnlyARDeposit,
		[CYDETOR.Localization.DefaultString("Cannot import into read-only A/R Deposit.")]
		ErrorMsg_CannotImportIntoReadOnlyARDeposit,
		[CYDETOR.Localization.DefaultString("Cannot edit read-only A/R Deposit.")]
		ErrorMsg_CannotEditReadOnlyARDeposit,
		/// <summary>
		/// The branch, item and contact "already exist" messages use "Branch code", "Item code" and
		/// "Contact name" as the subject, while the document versions above begin with "The ...".
		/// </summary>
		[CYDETOR.Localization.DefaultString("Branch code already exist, please enter another value.")]
		ErrorMsg_BranchCodeExist,
		[CYDETOR.Localization.DefaultString("Item code already exist, please enter another value.")]
		ErrorMsg_ItemCodeExist,
		[CYDETOR.Localization.DefaultString("Contact name already exist, please enter another value.")]
		ErrorMsg_ContactNameExist,
		/// <summary>
		/// AccountCreatedInAccountMaintenance has no placeholder, so the conflicting account code
		/// does not appear in the message.
		/// </summary>
		[CYDETOR.Localization.DefaultString("The account was already created in Account Maintenance, you must choose a different account code.")]
		ErrorMsg_AccountCreatedInAccountMaintenance,
		/// <summary>
		/// The three "conflict" texts take one {0}, each inside single quotes, followed by "\n".
		/// The quotes are printed literally around the value, and the second sentence goes on its
		/// own line.
		/// </summary>
		[CYDETOR.Localization.DefaultString("The contact name: '{0}' is conflict with the contact record created by another user.\nPlease change it to other value.")]
		ErrorMsg_ContactNameConflict,
		[CYDETOR.Localization.DefaultString("The branch code: '{0}' is conflict with the branch record created by another user.\nPlease change it to other value.")]
		ErrorMsg_BranchCodeConflict,
		/// <summary>
		/// ErrorMsg_ItemCodeConflict speaks of a tax exemption record, not an item record. The
		/// ShowMsg_EnterItemCode and Code_...TaxExemption keys further down sit beside it in the
		/// same area.
		/// </summary>
		[CYDETOR.Localization.DefaultString("The item code: '{0}' is conflict with the tax exemption record created by another user.\nPlease change it to other value.")]
		ErrorMsg_ItemCodeConflict,
		/// <summary>
		/// SetAgingDate, SetDateRangeFrom and SetDateRangeTo are three separate prompts. A form
		/// needing both range ends reports them through two keys rather than one combined text.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Please set your Aging Date.")]
		ErrorMsg_SetAgingDate,
		[CYDETOR.Localization.DefaultString("Invalid file type. Not drill down function will available.")]
		ErrorMsg_DrillDownNotAvailable,
		[CYDETOR.Localization.DefaultString("Please set the Date Range From.")]
		ErrorMsg_SetDateRangeFrom,
		[CYDETOR.Localization.DefaultString("Please set the Date Range To.")]
		ErrorMsg_SetDateRangeTo,
		/// <summary>
		/// ChoosePaymentType names the "Filter Options" section in its text. If that section's
		/// caption changes, this message still says "Filter Options" until it is edited.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Please choose at least one Payment Type in Filter Options.")]
		ErrorMsg_ChoosePaymentType,
		/// <summary>
		/// The ErrorMessage_ prefix begins here, next to ErrorMsg_ keys of the same kind. Searching
		/// for error texts means matching both prefixes.
		/// </summary>
		[CYDETOR.Localization.DefaultString("The Account No.: {0} already inactive, save aborted.")]
		ErrorMessage_AccNoInactive,
		[CYDETOR.Localization.DefaultString("Unable to generate a new tax document number from default set.")]
		ErrorMessage_RequiredGenerateNewTaxDocumentNo,
		[CYDETOR.Localization.DefaultString("No default tax document number found.")]
		ErrorMessage_NoDefaultTaxDocumentNoFound,
		/// <summary>
		/// InvalidTaxDocumentNo takes two arguments: {0} is printed before "to" and {1} after it.
		/// Passing them in the other order swaps the printed range.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Tax document number is invalid. Date range {0} to {1}.")]
		ErrorMessage_InvalidTaxDocumentNo,
		/// <summary>
		/// TaxDocumentNoExist takes one {0}. TaxDocumentCantUse, the next key, takes none, so it
		/// cannot say which document it refers to.
		/// </summary>
		[CYDETOR.Localization.DefaultString("This tax document {0} no exist.")]
		ErrorMessage_TaxDocumentNoExist,
		[CYDETOR.Localization.DefaultString("This tax document cant use.")]
		ErrorMessage_TaxDocumentCantUse,
		[CYDETOR.Localization.DefaultString("Unable uncancel document.")]
		ErrorMessage_UnableUncancel,
		[CYDETOR.Localization.DefaultString("Unable cancel document.")]
		ErrorMessage_UnableCancel,
		/// <summary>
		/// The four OurIVNo/SupplierIVNo ErrorMessage_ texts reappear as ConfirmMsg_ texts further
		/// down, each with "\nAre you sure want to continue save?" added. The two copies are
		/// independent strings.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Our Invoice No cannot be empty.")]
		ErrorMessage_OurIVNoCannotBeEmpty,
		[CYDETOR.Localization.DefaultString("Our Invoice No(s) ({0}) does not exist.")]
		ErrorMessage_OurIVNoDoesNotExist,
		[CYDETOR.Localization.DefaultString("Supplier Invoice No cannot be empty.")]
		ErrorMessage_SupplierIVNoCannotBeEmpty,
		[CYDETOR.Localization.DefaultString("Supplier Invoice No(s) ({0}) does not exist.")]
		ErrorMessage_SupplierIVNoDoesNotExist,
		/// <summary>
		/// The GST, SST and imported-goods messages explain why an update, delete or cancel is
		/// refused. None of them takes a placeholder, so the document number is not shown.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Unable to update tax transaction record as it has been processed by GST processor.")]
		ErrorMessage_UnableToUpdateTaxTrans,
		[CYDETOR.Localization.DefaultString("Unable to delete the document as it has been processed by GST processor (GST On Payment).")]
		ErrorMessage_UnableDeleteCauseGSTOnPayment,
		[CYDETOR.Localization.DefaultString("Unable to delete the document as it has been processed by SST processor (SST On Payment).")]
		ErrorMessage_UnableDeleteCauseSSTOnPayment,
		[CYDETOR.Localization.DefaultString("Unable to cancel the document as it has been processed by payment voucher with imported goods.")]
		ErrorMessage_UnableCancelCauseImportedGoods,
		[CYDETOR.Localization.DefaultString("Unable to delete the document as it has been processed by payment voucher with imported goods.")]
		ErrorMessage_UnableDeleteCauseImportedGoods,
		/// <summary>
		/// The ShowMsg_ keys begin here. The "No ... selected" notices exist in several variants
		/// ("was selected", "is selected", "No record was selected."), each its own key.
		/// </summary>
		[CYDETOR.Localization.DefaultString("No AP Invoice record was selected.")]
		ShowMsg_APInvoiceRecordNotSelected,
		[CYDETOR.Localization.DefaultString("No AP Deposit record was selected.")]
		ShowMsg_APDepositRecordNotSelected,
		/// <summary>
		/// The three print titles for A/P documents wrap {0} in "[ ]" with inner spaces.
		/// Code_PrintARCN and the other A/R print titles further down use the same bracket layout
		/// under the Code_ prefix.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Print A/P Credit Note - [ {0} ]")]
		ShowMsg_PrintAPCreditNote,
		[CYDETOR.Localization.DefaultString("Print A/P Debit Note - [ {0} ]")]
		ShowMsg_PrintAPDebitNote,
		[CYDETOR.Localization.DefaultString("Print A/P Deposit - [ {0} ]")]
		ShowMsg_PrintAPDeposit,
		[CYDETOR.Localization.DefaultString("No record was selected.")]
		ShowMsg_NoRecordSelected,
		[CYDETOR.Localization.DefaultString("Cannot find record, the record might be deleted.")]
		ShowMsg_CannotFindRecord,
		/// <summary>
		/// The message has two lines because of "\n". It states that the amount will be reset to
		/// zero. The reset itself happens elsewhere; this text only announces it.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Detail record with empty account code is for description purpose.\nThe amount will be reset to zero.")]
		ShowMsg_AmountResetToZero,
		[CYDETOR.Localization.DefaultString("Please select a tax type first.")]
		ShowMsg_SelectTaxType,
		[CYDETOR.Localization.DefaultString("Net amount less than knockoff amount.")]
		ShowMsg_NetAmountLessThanKnockoffAmount,
		[CYDETOR.Localization.DefaultString("Can't delete detail record that has knockoff amount.")]
		ShowMsg_CannotDeleteDetailRecordCauseKnockoffAmount,
		/// <summary>
		/// "Payment &gt; Outstanding" and similar short ShowMsg_ texts use "&gt;" and "&lt;" as
		/// literal characters. They have no special meaning in composite formatting, so they need
		/// no escaping.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Payment > Outstanding")]
		ShowMsg_PaymentMoreThanOutstanding,
		[CYDETOR.Localization.DefaultString("Please select a creditor.")]
		ShowMsg_SelectCreditor,
		[CYDETOR.Localization.DefaultString("Please select a journal type.")]
		ShowMsg_SelectJournalType,
		[CYDETOR.Localization.DefaultString("Please enter a CN number.")]
		ShowMsg_EnterCNNumber,
		[CYDETOR.Localization.DefaultString("Please enter a DN number.")]
		ShowMsg_EnterDNNumber,
		[CYDETOR.Localization.DefaultString("Please fill in the Reason.")]
		ShowMsg_Reason,
		[CYDETOR.Localization.DefaultString("Please select a Credit Term.")]
		ShowMsg_SelectCreditTerm,
		[CYDETOR.Localization.DefaultString("Please enter an invoice number.")]
		ShowMsg_EnterInvoiceNo,
		/// <summary>
		/// CannotSaveKnockoffAmountMoreThanNetTotal begins with "Can't save.". The ConfirmMsg_ keys
		/// with KnockoffAmountMoreThanNetTotal in their names ask a question about the same
		/// condition instead of refusing.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Can't save. Knockoff amount > NetTotal")]
		ShowMsg_CannotSaveKnockoffAmountMoreThanNetTotal,
		/// <summary>
		/// This text uses "\r\n" (carriage return plus line feed) where most messages use "\n", and
		/// puts the hint in parentheses on its own line.
		/// </summary>
		[CYDETOR.Localization.DefaultString("You can't save past document because opening balance was locked.\r\n(Hint: You can unlock it in Manage Fiscal Year.)")]
		ShowMsg_CannotSavePastDocument,
		[CYDETOR.Localization.DefaultString("Can't cancel credit note that has refund amount.")]
		ShowMsg_CannotCancelCreditNoteCauseRefundAmount,
		[CYDETOR.Localization.DefaultString("Can't delete credit note that has refund amount.")]
		ShowMsg_CannotDeleteCreditNoteCauseRefundAmount,
		/// <summary>
		/// The two "on or after actual accounting start date" messages differ in the subject and in
		/// the trailing period: the first has none, the second ends with one.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Gain/Loss Posting Date must be on or after actual accounting start date")]
		ShowMsg_GainLossPostingDateMustAfterStartDate,
		[CYDETOR.Localization.DefaultString("Knock off date must be on or after actual accounting start date.")]
		ShowMsg_KnockOffDateMustAfterStartDate,
		[CYDETOR.Localization.DefaultString("Knock off date must be on or after payment and document date.")]
		ShowMsg_KnockOffDateMustAfterPaymentAndDocDate,
		/// <summary>
		/// UpdateKnockOffDocDateError uses the longer ShowMessage_ prefix instead of ShowMsg_. It
		/// asks the user to press OK to see a log, so the text assumes an OK button is offered.
		/// </summary>
		[CYDETOR.Localization.DefaultString("There are some errors during Update Knock Off Date, press OK to view the log file.")]
		ShowMessage_UpdateKnockOffDocDateError,
		[CYDETOR.Localization.DefaultString("Please tick a search criteria.")]
		ShowMsg_TickSearchCriteria,
		[CYDETOR.Localization.DefaultString("No credit note record is selected.")]
		ShowMsg_NoCreditNoteRecordSelected,
		[CYDETOR.Localization.DefaultString("No debit note record is selected.")]
		ShowMsg_NoDebitNoteRecordSelected,
		[CYDETOR.Localization.DefaultString("No A/P Deposit record is selected.")]
		ShowMsg_NoAPDepositRecordSelected,
		[CYDETOR.Localization.DefaultString("No payment record is selected.")]
		ShowMsg_NoPaymentRecordSelected,
		/// <summary>
		/// CheckBoxToUpdateColumn has no placeholder. It does not name which columns can be
		/// updated.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Please check at least one check box to update the column.")]
		ShowMsg_CheckBoxToUpdateColumn,
		[CYDETOR.Localization.DefaultString("Please select a credit account.")]
		ShowMsg_SelectCreditAccount,
		[CYDETOR.Localization.DefaultString("Please select a purchase account.")]
		ShowMsg_SelectPurchaseAccount,
		/// <summary>
		/// "Outstanding &lt; 0" is a short symbolic notice like "Payment &gt; Outstanding", with
		/// the comparison written out in characters.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Outstanding < 0")]
		ShowMsg_OutstandingLessThan0,
		[CYDETOR.Localization.DefaultString("Can't cancel debit note that has payment.")]
		ShowMsg_CannotCancelDebitNoteThatHasPayment,
		[CYDETOR.Localization.DefaultString("Can't delete debit note that has payment.")]
		ShowMsg_CannotDeleteDebitNoteThatHasPayment,
		[CYDETOR.Localization.DefaultString("Please select a debit account.")]
		ShowMsg_SelectDebitAccount,
		/// <summary>
		/// Three deletion notices exist: a fixed one for one record, a generic one, and
		/// TotalRecordSuccessfullyDeleted with {0} for the count. A count of 1 passed to the last
		/// one prints "1 record(s) are successfully deleted.", so the singular form is a separate
		/// key.
		/// </summary>
		[CYDETOR.Localization.DefaultString("1 record was successfully deleted.")]
		ShowMsg_1RecordSuccessfullyDeleted,
		[CYDETOR.Localization.DefaultString("The record was successfully deleted.")]
		ShowMsg_RecordSuccessfullyDeleted,
		[CYDETOR.Localization.DefaultString("{0} record(s) are successfully deleted.")]
		ShowMsg_TotalRecordSuccessfullyDeleted,
		[CYDETOR.Localization.DefaultString("Can't cancel invoice that has payment.")]
		ShowMsg_CannotCancelInvoiceThatHasPayment,
		[CYDETOR.Localization.DefaultString("Can't delete invoice that has payment.")]
		ShowMsg_CannotDeleteInvoiceThatHasPayment,
		[CYDETOR.Localization.DefaultString("No invoice record is selected.")]
		ShowMsg_InvoiceRecordNotSelected,
		[CYDETOR.Localization.DefaultString("Please select a deposit record.")]
		ShowMsg_SelectDepositRecord,
		/// <summary>
		/// The creditor and debtor versions of this notice are word-for-word mirrors.
		/// CannotChangeCurrecy further down is the version without a creditor or debtor.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Can't change creditor or currency code because deposit documents of the current creditor and currency code are in use.")]
		ShowMsg_CannotChangeCreditorOrCurrecy,
		[CYDETOR.Localization.DefaultString("Can't change debtor or currency code because deposit documents of the current debtor and currency code are in use.")]
		ShowMsg_CannotChangeDebtorOrCurrecy,
		[CYDETOR.Localization.DefaultString("Discount > Outstanding")]
		ShowMsg_DiscountMoreThanOutstanding,
		[CYDETOR.Localization.DefaultString("Please enter a payment voucher number.")]
		ShowMsg_EnterPaymentVoucherNo,
		[CYDETOR.Localization.DefaultString("Please add a payment.")]
		ShowMsg_AddPayment,
		[CYDETOR.Localization.DefaultString("Please select a payment method.")]
		ShowMsg_SelectPaymentMethod,
		[CYDETOR.Localization.DefaultString("Please enter a returned cheque date.")]
		ShowMsg_EnterReturnedChequeDate,
		[CYDETOR.Localization.DefaultString("Please enter payment amount.")]
		ShowMsg_EnterPaymentAmount,
		/// <summary>
		/// EnterChequeNo is phrased as a question rather than a command, although it carries the
		/// ShowMsg_ prefix.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Do you want to enter cheque number?")]
		ShowMsg_EnterChequeNo,
		[CYDETOR.Localization.DefaultString("Can't save. Knockoff amount > Payment amount")]
		ShowMsg_CannotSaveKnockoffAmountMoreThanPaymentAmount,
		/// <summary>
		/// KnockoffMustHavePaymentAmount states a rule that ties a non-zero discount to a non-zero
		/// payment. The rule lives only in this text; the check that shows it is elsewhere.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Knockoff must have payment amount when discount amount is not zero.")]
		ShowMsg_KnockoffMustHavePaymentAmount,
		[CYDETOR.Localization.DefaultString("Can't cancel payment that has refund amount.")]
		ShowMsg_CannotCancelPaymentThatHasRefundAmount,
		[CYDETOR.Localization.DefaultString("Can't delete payment that has refund amount.")]
		ShowMsg_CannotDeletePaymentThatHasRefundAmount,
		[CYDETOR.Localization.DefaultString("Please enter a document number.")]
		ShowMsg_EnterDocumentNo,
		[CYDETOR.Localization.DefaultString("Can't change currency code because deposit documents of the current currency code are in use.")]
		ShowMsg_CannotChangeCurrecy,
		[CYDETOR.Localization.DefaultString("Knockoff amount > Payment amount")]
		ShowMsg_KnockoffAmountMoreThanPaymentAmount,
		[CYDETOR.Localization.DefaultString("No AP Payment record was selected.")]
		ShowMsg_APPaymentNotSelected,
		[CYDETOR.Localization.DefaultString("Refund Amount > Outstanding")]
		ShowMsg_RefundAmountMoreThanOutstanding,
		/// <summary>
		/// The A/R-side ShowMsg_ notices from here on mirror earlier A/P ones (receipt versus
		/// voucher number, debtor versus creditor). They are individual keys with no shared
		/// template.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Please enter a receipt number.")]
		ShowMsg_EnterReceiptNo,
		[CYDETOR.Localization.DefaultString("No refund record is selected.")]
		ShowMsg_RefundRecordNotSelected,
		[CYDETOR.Localization.DefaultString("No contra record is selected.")]
		ShowMsg_ContraRecordNotSelected,
		[CYDETOR.Localization.DefaultString("Please select a debtor.")]
		ShowMsg_SelectDebtor,
		[CYDETOR.Localization.DefaultString("Please enter a Contra number.")]
		ShowMsg_EnterContraNo,
		[CYDETOR.Localization.DefaultString("No ARAP Contra record was selected.")]
		ShowMsg_ARAPContraNotSelected,
		[CYDETOR.Localization.DefaultString("No AR Credit Note record was selected.")]
		ShowMsg_ARCNNotSelected,
		[CYDETOR.Localization.DefaultString("No AR Debit Note record was selected.")]
		ShowMsg_ARDNNotSelected,
		[CYDETOR.Localization.DefaultString("No A/R Deposit record is selected.")]
		ShowMsg_ARDepositNotSelected,
		[CYDETOR.Localization.DefaultString("Please select a sales account.")]
		ShowMsg_SelectSalesAccount,
		[CYDETOR.Localization.DefaultString("No A/R Invoice record is selected.")]
		ShowMsg_ARInvoiceNotSelected,
		[CYDETOR.Localization.DefaultString("No A/R Payment record was selected.")]
		ShowMsg_ARPaymentNotSelected,
		[CYDETOR.Localization.DefaultString("No A/R Refund record was selected.")]
		ShowMsg_ARRefundNotSelected,
		[CYDETOR.Localization.DefaultString("Please enter a branch code.")]
		ShowMsg_EnterBranchCode,
		[CYDETOR.Localization.DefaultString("Please enter a item code.")]
		ShowMsg_EnterItemCode,
		[CYDETOR.Localization.DefaultString("Please enter a sales tax exemption no.")]
		ShowMsg_EnterSalesExemptionNo,
		[CYDETOR.Localization.DefaultString("Please enter a tax code.")]
		ShowMsg_EnterTaxCode,
		[CYDETOR.Localization.DefaultString("Please enter a contact name.")]
		ShowMsg_EnterContactName,
		/// <summary>
		/// The text tells the user where to change the format ("Options | Account"). The "|" is a
		/// literal character here and has no formatting meaning.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Account code format is invalid, please change the format in go to Options | Account")]
		ShowMsg_InvalidAccountCodeFormat,
		[CYDETOR.Localization.DefaultString("Please enter a company name.")]
		ShowMsg_EnterCompanyName,
		[CYDETOR.Localization.DefaultString("Please enter an account number.")]
		ShowMsg_EnterAccountNumber,
		[CYDETOR.Localization.DefaultString("Please select a control account.")]
		ShowMsg_SelectControlAccount,
		[CYDETOR.Localization.DefaultString("Invalid account number.")]
		ShowMsg_InvalidAccountNumber,
		/// <summary>
		/// The tax-registration notices below it form a sequence of checks. The 12-character rule
		/// exists only as the word "12" in TaxRegisterNoMustBe12Char, just as the month limit does
		/// in DateRangeCannotExceed12Months.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Please specify this debtor is tax registered or not.")]
		ShowMsg_SpecifyIsTaxRegistered,
		[CYDETOR.Localization.DefaultString("Tax registration number is empty. Do you still want to continue?")]
		ShowMsg_TaxRegisterNoIsEmpty,
		[CYDETOR.Localization.DefaultString("Tax registration number must be in 12 characters. Do you still want to continue?")]
		ShowMsg_TaxRegisterNoMustBe12Char,
		[CYDETOR.Localization.DefaultString("Please empty tax registration number.")]
		ShowMsg_EmptyTaxRegisterNo,
		[CYDETOR.Localization.DefaultString("No creditor record is selected.")]
		ShowMsg_CreditorNotSelected,
		/// <summary>
		/// PasswordNotMatch is the only password-related notice here. The Code_Set...Password
		/// labels further down name the documents a password can apply to.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Password and Verify Password didn't match.")]
		ShowMsg_PasswordNotMatch,
		[CYDETOR.Localization.DefaultString("No debtor record is selected.")]
		ShowMsg_DebtorNotSelected,
		[CYDETOR.Localization.DefaultString("Payment can not smaller than net total.")]
		ShowMsg_PaymentCannotSmallerThanNetTotal,
		/// <summary>
		/// KnockOffHaveOpenItemTypeOnly refers to "Open Item" as a statement type. Code_OpenItem
		/// further down holds that same phrase as a separate key, so rewording one does not reword
		/// the other.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Knock Off Statement have Open Item Statement Type only.")]
		ShowMsg_KnockOffHaveOpenItemTypeOnly,
		/// <summary>
		/// The ConfirmMsg_ texts repeat the matching ShowMsg_ or ErrorMessage_ sentence and add
		/// "\nAre you sure want to continue save?". For example ConfirmMsg_Reason is ShowMsg_Reason
		/// plus that second line.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Please fill in the Reason.\nAre you sure want to continue save?")]
		ConfirmMsg_Reason,
		[CYDETOR.Localization.DefaultString("Our Invoice No cannot be empty.\nAre you sure want to continue save?")]
		ConfirmMsg_OurIVNoCannotBeEmpty,
		[CYDETOR.Localization.DefaultString("Our Invoice No(s) ({0}) does not exist.\nAre you sure want to continue save?")]
		ConfirmMsg_OurIVNoDoesNotExist,
		[CYDETOR.Localization.DefaultString("Supplier Invoice No(s) ({0}) does not exist.\nAre you sure want to continue save?")]
		ConfirmMsg_SupplierIVNoDoesNotExist,
		[CYDETOR.Localization.DefaultString("Supplier Invoice No cannot be empty.\nAre you sure want to continue save?")]
		ConfirmMsg_SupplierIVNoCannotBeEmpty,
		/// <summary>
		/// The two Bad Debt Relief confirmations differ only by "not". Their key names instead
		/// refer to setting the debtor tax-registered or non-tax-registered.
		/// </summary>
		[CYDETOR.Localization.DefaultString("The selected debtors are qualified to claim Bad Debt Relief. Do you want to continue?")]
		ConfirmMsg_SetIsDebtorTaxRegistered,
		[CYDETOR.Localization.DefaultString("The selected debtors are not qualified to claim Bad Debt Relief. Do you want to continue?")]
		ConfirmMsg_SetIsDebtorNonTaxRegistered,
		/// <summary>
		/// The edit, view and delete confirmations for lists of records put "\n" before {0}. The
		/// list argument therefore starts on its own line, and any line breaks inside the argument
		/// are printed as they are.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Are you sure you want to edit the following debtors?\n{0}")]
		ConfirmMsg_EditFollowingDebtor,
		[CYDETOR.Localization.DefaultString("Are you sure you want to view the following debtors?\n{0}")]
		ConfirmMsg_ViewFollowingDebtor,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the following debtors?\n{0}")]
		ConfirmMsg_DeleteFollowingDebtor,
		[CYDETOR.Localization.DefaultString("Are you sure you want to edit the following creditors?\n{0}")]
		ConfirmMsg_EditFollowingCreditor,
		[CYDETOR.Localization.DefaultString("Are you sure you want to view the following creditors?\n{0}")]
		ConfirmMsg_ViewFollowingCreditor,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the following creditors?\n{0}")]
		ConfirmMsg_DeleteFollowingCreditor,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the selected credit note record?")]
		ConfirmMsg_DeleteSelectedCNRecord,
		/// <summary>
		/// KnockoffAmountMoreThanNetTotal_PayConfirmation takes two arguments, printed as "{0} {1}"
		/// with one space between them. The _SetConfirmation variant further down uses the same
		/// pair of slots.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Knockoff amount > NetTotal. Do you like to pay {0} {1}?")]
		ConfirmMsg_KnockoffAmountMoreThanNetTotal_PayConfirmation,
		/// <summary>
		/// The note in this text sits on a second line and is not a format slot. It has no
		/// placeholders at all.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Knock off date does not on or after payment and document date. Do you like to continue?\n(Note: Its may cause GL report and ARAP report inconsistent.)")]
		ConfirmMsg_KnockOffDateDoesNotAfterPaymentAndDocDate,
		/// <summary>
		/// AdvancedPayment30DaysWarning separates its parts with "\r\n\r\n", giving a blank line
		/// before and after the {0} list. The "30 days" figure is written twice in the text and is
		/// not a parameter.
		/// </summary>
		[CYDETOR.Localization.DefaultString("The following knock-off(s) have violated the 30 days advanced payment rule, do you still want to save?\r\n\r\n{0}\r\n\r\n(Note: The above documents are either invoice date – payment date > 30 days or knock-off date – payment date > 30 days.)")]
		ConfirmMsg_AdvancedPayment30DaysWarning,
		[CYDETOR.Localization.DefaultString("The data has changed.\nDo you want to save the changes?")]
		ConfirmMsg_DataHasChanged_SaveConfirmation,
		/// <summary>
		/// The Cancel_Uncancel confirmations leave a verb slot in "want to {0} this ...". The
		/// lowercase Code_uncancel and Code_cancel texts further down are worded to fit such a
		/// mid-sentence slot.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Are you sure want to {0} this credit note?")]
		ConfirmMsg_Cancel_UncancelDocument_CN,
		[CYDETOR.Localization.DefaultString("Are you sure want to {0} this debit note?")]
		ConfirmMsg_Cancel_UncancelDocument_DN,
		[CYDETOR.Localization.DefaultString("Are you sure want to delete this credit note?")]
		ConfirmMsg_DeleteCreditNote,
		[CYDETOR.Localization.DefaultString("Are you sure want to delete this debit note?")]
		ConfirmMsg_DeleteDebitNote,
		/// <summary>
		/// The credit-note and debit-note edit/view/delete confirmations come in runs of three.
		/// Within each run the order edit, view, delete makes the values consecutive;
		/// ConfirmMsg_EditFollowingCreditNote is 453.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Are you sure you want to edit the following credit note records?\n{0}")]
		ConfirmMsg_EditFollowingCreditNote,
		[CYDETOR.Localization.DefaultString("Are you sure you want to view the following credit note records?\n{0}")]
		ConfirmMsg_ViewFollowingCreditNote,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the following credit note records?\n{0}")]
		ConfirmMsg_DeleteFollowingCreditNote,
		[CYDETOR.Localization.DefaultString("Are you sure you want to edit the following debit note records?\n{0}")]
		ConfirmMsg_EditFollowingDebitNote,
		[CYDETOR.Localization.DefaultString("Are you sure you want to view the following debit note records?\n{0}")]
		ConfirmMsg_ViewFollowingDebitNote,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the following debit note records?\n{0}")]
		ConfirmMsg_DeleteFollowingDebitNote,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the selected debit note record?")]
		ConfirmMsg_DeleteSelectedDNRecord,
		/// <summary>
		/// The A/P Deposit confirmations here end with "A/P Deposit?\n{0}". The A/R ones further
		/// down end with "A/R Deposit?\n{0}" in the same order.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Are you sure you want to edit the following A/P Deposit?\n{0}")]
		ConfirmMsg_EditFollowingAPDeposit,
		[CYDETOR.Localization.DefaultString("Are you sure you want to view the following A/P Deposit?\n{0}")]
		ConfirmMsg_ViewFollowingAPDeposit,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the following A/P Deposit?\n{0}")]
		ConfirmMsg_DeleteFollowingAPDeposit,
		[CYDETOR.Localization.DefaultString("Are you sure you want to edit the following invoice records?\n{0}")]
		ConfirmMsg_EditFollowingInvoice,
		[CYDETOR.Localization.DefaultString("Are you sure you want to view the following invoice records?\n{0}")]
		ConfirmMsg_ViewFollowingInvoice,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the following invoice records?\n{0}")]
		ConfirmMsg_DeleteFollowingInvoice,
		[CYDETOR.Localization.DefaultString("Are you sure you want to edit the following payment records?\n{0}")]
		ConfirmMsg_EditFollowingPayment,
		[CYDETOR.Localization.DefaultString("Are you sure you want to view the following payment records?\n{0}")]
		ConfirmMsg_ViewFollowingPayment,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the following payment records?\n{0}")]
		ConfirmMsg_DeleteFollowingPayment,
		[CYDETOR.Localization.DefaultString("Are you sure you want to edit the following refund records?\n{0}")]
		ConfirmMsg_EditFollowingRefund,
		[CYDETOR.Localization.DefaultString("Are you sure you want to view the following refund records?\n{0}")]
		ConfirmMsg_ViewFollowingRefund,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the following refund records?\n{0}")]
		ConfirmMsg_DeleteFollowingRefund,
		[CYDETOR.Localization.DefaultString("Are you sure you want to edit the following contra records?\n{0}")]
		ConfirmMsg_EditFollowingContra,
		[CYDETOR.Localization.DefaultString("Are you sure you want to view the following contra records?\n{0}")]
		ConfirmMsg_ViewFollowingContra,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the following contra records?\n{0}")]
		ConfirmMsg_DeleteFollowingContra,
		[CYDETOR.Localization.DefaultString("Are you sure you want to edit the following A/R Deposit?\n{0}")]
		ConfirmMsg_EditFollowingARDeposit,
		[CYDETOR.Localization.DefaultString("Are you sure you want to view the following A/R Deposit?\n{0}")]
		ConfirmMsg_ViewFollowingARDeposit,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the following A/R Deposit?\n{0}")]
		ConfirmMsg_DeleteFollowingARDeposit,
		/// <summary>
		/// DeleteAPDeposit, UncanceledAPDeposit and CancelAPDeposit take one {0} inline. The A/R
		/// versions further down put a space between {0} and the question mark, and these do not.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Do you really want to delete A/P Deposit {0}?")]
		ConfirmMsg_DeleteAPDeposit,
		[CYDETOR.Localization.DefaultString("Do you really want to uncanceled A/P Deposit {0}?")]
		ConfirmMsg_UncanceledAPDeposit,
		[CYDETOR.Localization.DefaultString("Do you really want to cancel A/P Deposit {0}?")]
		ConfirmMsg_CancelAPDeposit,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the selected invoice record?")]
		ConfirmMsg_DeleteSelectedInvoice,
		[CYDETOR.Localization.DefaultString("Are you sure you want to {0} this invoice?")]
		ConfirmMsg_Cancel_UncancelDocument_Invoice,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete this invoice?")]
		ConfirmMsg_DeleteInvoice,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the selected payment record?")]
		ConfirmMsg_DeleteSelectedPaymentRecord,
		/// <summary>
		/// This A/P payment confirmation uses the same "{0} {1}?" pair as the net-total
		/// confirmation above, but compares against the payment amount.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Knockoff amount > Payment amount. Do you like to pay {0} {1}?")]
		ConfirmMsg_KnockoffAmountMoreThanPaymentAmount_PayConfirmation,
		[CYDETOR.Localization.DefaultString("Are you sure you want to {0} this payment?")]
		ConfirmMsg_Cancel_UncancelDocument_Payment,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete this payment?")]
		ConfirmMsg_DeletePayment,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the selected refund record?")]
		ConfirmMsg_DeleteSelectedRefundRecord,
		[CYDETOR.Localization.DefaultString("Are you sure you want to {0} this refund?")]
		ConfirmMsg_Cancel_UncancelDocument_Refund,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete this refund?")]
		ConfirmMsg_DeleteRefund,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the selected contra record?")]
		ConfirmMsg_DeleteSelectedContraRecord,
		/// <summary>
		/// KnockoffAmountMoreThanNetTotal_SetConfirmation asks to set NetTotal to "{0} {1}", while
		/// the _PayConfirmation version asks to pay. Same slots, different action.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Knockoff amount > NetTotal. Do you like to set NetTotal to {0} {1}?")]
		ConfirmMsg_KnockoffAmountMoreThanNetTotal_SetConfirmation,
		[CYDETOR.Localization.DefaultString("Are you sure you want to {0} this contra?")]
		ConfirmMsg_Cancel_UncancelDocument_Contra,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete this contra?")]
		ConfirmMsg_DeleteContra,
		[CYDETOR.Localization.DefaultString("Do you really want to delete A/R Deposit {0}?")]
		ConfirmMsg_DeleteARDeposit,
		/// <summary>
		/// The A/R Deposit uncancel and cancel texts have a space before "?", unlike the A/P
		/// versions. Anything formatted into {0} is therefore followed by a space and then the
		/// question mark.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Do you really want to uncanceled A/R Deposit {0} ?")]
		ConfirmMsg_UncanceledARDeposit,
		[CYDETOR.Localization.DefaultString("Do you really want to cancel A/R Deposit {0} ?")]
		ConfirmMsg_CancelARDeposit,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the selected creditor record?")]
		ConfirmMsg_DeleteSelectedCreditor,
		/// <summary>
		/// CreditorNameExist and CreditorNameExist_OpenRecord share the first clause with the name
		/// in {0} but ask different questions. The debtor pair below is built the same way.
		/// </summary>
		[CYDETOR.Localization.DefaultString("The creditor name ({0}) is already exists, do you want to save the changes?")]
		ConfirmMsg_CreditorNameExist,
		/// <summary>
		/// AgingChanged_ResetAgingDate names invoices and debit notes as the documents affected.
		/// The text itself carries no parameter for which aging option changed.
		/// </summary>
		[CYDETOR.Localization.DefaultString("You have changed the aging on option, do you want to reset the aging date of invoice and debit note?")]
		ConfirmMsg_AgingChanged_ResetAgingDate,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete this creditor record?")]
		ConfirmMsg_DeleteCreditor,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the selected branch record?")]
		ConfirmMsg_DeleteSelectedBranch,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the selected tax exemption record?")]
		ConfirmMsg_DeleteSelectedTaxExemption,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the selected contact record?")]
		ConfirmMsg_DeleteSelectedContact,
		[CYDETOR.Localization.DefaultString("The creditor name ({0}) is already exists, do you want to open the record?")]
		ConfirmMsg_CreditorNameExist_OpenRecord,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete the selected debtor record?")]
		ConfirmMsg_DeleteSelectedDebtor,
		[CYDETOR.Localization.DefaultString("The debtor name ({0}) is already exists, do you want to save the changes?")]
		ConfirmMsg_DebtorNameExist,
		[CYDETOR.Localization.DefaultString("Are you sure you want to delete this debtor record?")]
		ConfirmMsg_DeleteDebtor,
		[CYDETOR.Localization.DefaultString("The debtor name ({0}) is already exists, do you want to open the record?")]
		ConfirmMsg_DebtorNameExist_OpenRecord,
		/// <summary>
		/// ApplyDefaultTaxLogic takes no arguments. The two Capital Goods confirmations after it
		/// take two arguments each: {0} is a tax code and {1} an account, in that order in the
		/// sentence.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Do you want to apply default Tax Logic?")]
		ConfirmMsg_ApplyDefaultTaxLogic,
		[CYDETOR.Localization.DefaultString("Do you want to apply Normal Tax Code ({0}) for Capital Goods Account ({1})?")]
		ConfirmMsg_ApplyNormalTaxCodeForCapitalGoodsAccount,
		[CYDETOR.Localization.DefaultString("Do you want to apply Capital Goods Tax Code ({0}) for Normal Account ({1})?")]
		ConfirmMsg_ApplyCapitalGoodsTaxCodeForNormalAccount,
		/// <summary>
		/// ChangeTaxDocumentNo uses the ConfirmMessage_ prefix instead of ConfirmMsg_, another of
		/// the two parallel prefix styles in this enum.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Are you sure you want to make changes for tax document number?")]
		ConfirmMessage_ChangeTaxDocumentNo,
		/// <summary>
		/// The three rounding-method confirmations all take only {0}, the method name. Their notes
		/// are fixed parenthesized text on separate lines, split by "\n".
		/// </summary>
		[CYDETOR.Localization.DefaultString("Are you sure you want to change the rounding method of this document to {0}?\n(Note: The tax amount, local tax amount, and local amount of the detail records will be affected.)")]
		ConfirmMsg_ChangeRoundingMethod,
		/// <summary>
		/// This variant puts an extra "Note 1" before the shared note, so "Note 2" repeats the
		/// sentence that ConfirmMsg_ChangeRoundingMethod has as its only note. The two copies have
		/// to be kept in step by hand.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Are you sure you want to change the rounding method of this document to {0}?\n(Note 1: This rounding method is provided for backward compatible to version 1.8.13.114 or earlier. For details, please see http://support.vendor.example for explanation.)\n(Note 2: The tax amount, local tax amount, and local amount of the detail records will be affected.)")]
		ConfirmMsg_ChangeRoundingMethodToWholeDocumentVer1,
		/// <summary>
		/// This variant has the same layout as the previous one, differing only in the
		/// compatibility remark of Note 1. It still has a single placeholder, {0}, and no braces
		/// elsewhere.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Are you sure you want to change the rounding method of this document to {0}?\n(Note 1: This rounding method is provided for backward compatible to version 1.6 or earlier. For details, please see http://support.vendor.example for explanation.)\n(Note 2: The tax amount, local tax amount, and local amount of the detail records will be affected.)")]
		ConfirmMsg_ChangeRoundingMethodToOldARAPRoundingMethod,
		/// <summary>
		/// Code_uncancel and Code_cancel are all lowercase, so they read correctly inside a
		/// sentence such as "Are you sure you want to {0} this invoice?". Capitalizing them would
		/// put a capital letter in the middle of that sentence.
		/// </summary>
		[CYDETOR.Localization.DefaultString("uncancel")]
		Code_uncancel,
		[CYDETOR.Localization.DefaultString("cancel")]
		Code_cancel,
		/// <summary>
		/// Hide &amp;Options and Show &amp;Options mark O with "&amp;". Where the Windows mnemonic
		/// convention applies, the ampersand is hidden and the letter after it is underlined as the
		/// access key.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Hide &Options")]
		Code_HideOptions,
		[CYDETOR.Localization.DefaultString("Show &Options")]
		Code_ShowOptions,
		[CYDETOR.Localization.DefaultString("Close")]
		Code_Close,
		/// <summary>
		/// The Code_New/Edit/View triplets for each document type are window-title texts with no
		/// placeholders. Their order varies: the deposit triplets run View, Edit, New, which
		/// changes only their numeric values.
		/// </summary>
		[CYDETOR.Localization.DefaultString("New A/P Credit Note Entry")]
		Code_NewAPCreditNoteEntry,
		[CYDETOR.Localization.DefaultString("Edit A/P Credit Note Entry")]
		Code_EditAPCreditNoteEntry,
		[CYDETOR.Localization.DefaultString("View A/P Credit Note Entry")]
		Code_ViewAPCreditNoteEntry,
		[CYDETOR.Localization.DefaultString("New A/P Debit Note Entry")]
		Code_NewAPDebitNoteEntry,
		[CYDETOR.Localization.DefaultString("Edit A/P Debit Note Entry")]
		Code_EditAPDebitNoteEntry,
		[CYDETOR.Localization.DefaultString("View A/P Debit Note Entry")]
		Code_ViewAPDebitNoteEntry,
		[CYDETOR.Localization.DefaultString("View A/P Deposit")]
		Code_ViewAPDeposit,
		[CYDETOR.Localization.DefaultString("Edit A/P Deposit")]
		Code_EditAPDeposit,
		[CYDETOR.Localization.DefaultString("New A/P Deposit")]
		Code_NewAPDeposit,
		[CYDETOR.Localization.DefaultString("New A/P Invoice Entry")]
		Code_NewAPInvoiceEntry,
		[CYDETOR.Localization.DefaultString("Edit A/P Invoice Entry")]
		Code_EditAPInvoiceEntry,
		[CYDETOR.Localization.DefaultString("View A/P Invoice Entry")]
		Code_ViewAPInvoiceEntry,
		[CYDETOR.Localization.DefaultString("New A/P Payment")]
		Code_NewAPPayment,
		[CYDETOR.Localization.DefaultString("Edit A/P Payment")]
		Code_EditAPPayment,
		[CYDETOR.Localization.DefaultString("View A/P Payment")]
		Code_ViewAPPayment,
		[CYDETOR.Localization.DefaultString("New A/P Refund")]
		Code_NewAPRefund,
		[CYDETOR.Localization.DefaultString("Edit A/P Refund")]
		Code_EditAPRefund,
		[CYDETOR.Localization.DefaultString("View A/P Refund")]
		Code_ViewAPRefund,
		[CYDETOR.Localization.DefaultString("New Contra")]
		Code_NewContra,
		[CYDETOR.Localization.DefaultString("Edit Contra")]
		Code_EditContra,
		[CYDETOR.Localization.DefaultString("View Contra")]
		Code_ViewContra,
		[CYDETOR.Localization.DefaultString("New A/R Credit Note Entry")]
		Code_NewARCreditNoteEntry,
		[CYDETOR.Localization.DefaultString("Edit A/R Credit Note Entry")]
		Code_EditARCreditNoteEntry,
		[CYDETOR.Localization.DefaultString("View A/R Credit Note Entry")]
		Code_ViewARCreditNoteEntry,
		[CYDETOR.Localization.DefaultString("New A/R Debit Note Entry")]
		Code_NewARDebitNoteEntry,
		[CYDETOR.Localization.DefaultString("Edit A/R Debit Note Entry")]
		Code_EditARDebitNoteEntry,
		[CYDETOR.Localization.DefaultString("View A/R Debit Note Entry")]
		Code_ViewARDebitNoteEntry,
		[CYDETOR.Localization.DefaultString("View A/R Deposit")]
		Code_ViewARDeposit,
		[CYDETOR.Localization.DefaultString("Edit A/R Deposit")]
		Code_EditARDeposit,
		[CYDETOR.Localization.DefaultString("New A/R Deposit")]
		Code_NewARDeposit,
		[CYDETOR.Localization.DefaultString("New A/R Invoice Entry")]
		Code_NewARInvoiceEntry,
		[CYDETOR.Localization.DefaultString("Edit A/R Invoice Entry")]
		Code_EditARInvoiceEntry,
		[CYDETOR.Localization.DefaultString("View A/R Invoice Entry")]
		Code_ViewARInvoiceEntry,
		[CYDETOR.Localization.DefaultString("New A/R Receive Payment")]
		Code_NewARReceivePayment,
		[CYDETOR.Localization.DefaultString("Edit A/R Receive Payment")]
		Code_EditARReceivePayment,
		[CYDETOR.Localization.DefaultString("View A/R Receive Payment")]
		Code_ViewARReceivePayment,
		[CYDETOR.Localization.DefaultString("New A/R Refund")]
		Code_NewARRefund,
		[CYDETOR.Localization.DefaultString("Edit A/R Refund")]
		Code_EditARRefund,
		[CYDETOR.Localization.DefaultString("View A/R Refund")]
		Code_ViewARRefund,
		/// <summary>
		/// The branch, tax exemption and contact triplets follow the New, Edit, View order. Their
		/// texts are short nouns without the "Entry" suffix used for documents.
		/// </summary>
		[CYDETOR.Localization.DefaultString("New Branch")]
		Code_NewBranch,
		[CYDETOR.Localization.DefaultString("Edit Branch")]
		Code_EditBranch,
		[CYDETOR.Localization.DefaultString("View Branch")]
		Code_ViewBranch,
		[CYDETOR.Localization.DefaultString("New Tax Exemption")]
		Code_NewTaxExemption,
		[CYDETOR.Localization.DefaultString("Edit Tax Exemption")]
		Code_EditTaxExemption,
		[CYDETOR.Localization.DefaultString("View Tax Exemption")]
		Code_ViewTaxExemption,
		[CYDETOR.Localization.DefaultString("New Contact")]
		Code_NewContact,
		[CYDETOR.Localization.DefaultString("Edit Contact")]
		Code_EditContact,
		[CYDETOR.Localization.DefaultString("View Contact")]
		Code_ViewContact,
		[CYDETOR.Localization.DefaultString("New Creditor Account")]
		Code_NewCreditorAccount,
		[CYDETOR.Localization.DefaultString("Edit Creditor Account")]
		Code_EditCreditorAccount,
		[CYDETOR.Localization.DefaultString("View Creditor Account")]
		Code_ViewCreditorAccount,
		/// <summary>
		/// Code_NextPossibleNo takes two arguments: {0} comes first and {1} goes inside the literal
		/// "[Next Possible No: ...]" brackets. Square brackets need no escaping in composite
		/// formatting.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} - [Next Possible No: {1}]")]
		Code_NextPossibleNo,
		/// <summary>
		/// "Un&amp;cancel Document" puts the access-key marker on the c after "Un", and
		/// "&amp;Cancel Document" on the first letter.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Un&cancel Document")]
		Code_UncancelDocument,
		[CYDETOR.Localization.DefaultString("&Cancel Document")]
		Code_CancelDocument,
		/// <summary>
		/// Code_DocDate2Display and Code_TaxDateDisplay are display templates. The first prefixes
		/// one value, and the second builds "&lt;{0}&gt; Date: &lt;{1}&gt;" from two values in that
		/// order.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Original Document Date: {0}")]
		Code_DocDate2Display,
		[CYDETOR.Localization.DefaultString("{0} Date: {1}")]
		Code_TaxDateDisplay,
		/// <summary>
		/// The Past/YTD pairs (CN, DN, Invoice, Payment, Refund, Contra) run in that order, two
		/// keys per document type. Code_PastCN is 578 and Code_YTDContra is 589.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Past CN")]
		Code_PastCN,
		[CYDETOR.Localization.DefaultString("YTD CN")]
		Code_YTDCN,
		[CYDETOR.Localization.DefaultString("Past DN")]
		Code_PastDN,
		[CYDETOR.Localization.DefaultString("YTD DN")]
		Code_YTDDN,
		[CYDETOR.Localization.DefaultString("Past Invoice")]
		Code_PastInvoice,
		[CYDETOR.Localization.DefaultString("YTD Invoice")]
		Code_YTDInvoice,
		[CYDETOR.Localization.DefaultString("Past Payment")]
		Code_PastPayment,
		[CYDETOR.Localization.DefaultString("YTD Payment")]
		Code_YTDPayment,
		[CYDETOR.Localization.DefaultString("Past Refund")]
		Code_PastRefund,
		[CYDETOR.Localization.DefaultString("YTD Refund")]
		Code_YTDRefund,
		[CYDETOR.Localization.DefaultString("Past Contra")]
		Code_PastContra,
		[CYDETOR.Localization.DefaultString("YTD Contra")]
		Code_YTDContra,
		/// <summary>
		/// Code_Type, Code_Rate and Code_Local are one-slot templates. For example, "Tax" formatted
		/// into Code_Local prints "Local Tax", which matches the fixed LocalTax caption near the
		/// top but comes from a different key.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} Type")]
		Code_Type,
		[CYDETOR.Localization.DefaultString("{0} Rate")]
		Code_Rate,
		[CYDETOR.Localization.DefaultString("Local {0}")]
		Code_Local,
		[CYDETOR.Localization.DefaultString("Confirm")]
		Code_Confirm,
		[CYDETOR.Localization.DefaultString("A/P Credit Note {0}")]
		Code_APCreditNote,
		[CYDETOR.Localization.DefaultString("A/P Debit Note {0}")]
		Code_APDebitNote,
		[CYDETOR.Localization.DefaultString("A/P Payment {0}")]
		Code_APPayment,
		[CYDETOR.Localization.DefaultString("A/P Refund {0}")]
		Code_APRefund,
		[CYDETOR.Localization.DefaultString("Contra {0}")]
		Code_Contra,
		[CYDETOR.Localization.DefaultString("A/R Credit Note {0}")]
		Code_ARCreditNote,
		[CYDETOR.Localization.DefaultString("A/R Debit Note {0}")]
		Code_ARDebitNote,
		/// <summary>
		/// Code_OKButton shows "&amp;OK" with a mnemonic, but Code_CancelButton shows "Cancel" with
		/// none. Code_CancelDocument is a different key and does carry "&amp;".
		/// </summary>
		[CYDETOR.Localization.DefaultString("&OK")]
		Code_OKButton,
		[CYDETOR.Localization.DefaultString("Cancel")]
		Code_CancelButton,
		[CYDETOR.Localization.DefaultString("From Date: {0}")]
		Code_FromDate,
		[CYDETOR.Localization.DefaultString("To Date: {0}")]
		Code_ToDate,
		[CYDETOR.Localization.DefaultString("Refund from {0}")]
		Code_RefundFrom,
		[CYDETOR.Localization.DefaultString("A/P Deposit")]
		Code_APDeposit,
		[CYDETOR.Localization.DefaultString("A/P Deposit {0}")]
		Code_APDepositDocNo,
		/// <summary>
		/// Code_To prints "{0} to {1}:" with a trailing colon. Code_TotalAmount puts the colon
		/// right before {1} with a space before it, so "Tax" and "10.00" give "Total Tax Amount
		/// :10.00".
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} to {1}:")]
		Code_To,
		[CYDETOR.Localization.DefaultString("Total {0} Amount :{1}")]
		Code_TotalAmount,
		[CYDETOR.Localization.DefaultString("Print A/R Credit Note - [ {0} ]")]
		Code_PrintARCN,
		[CYDETOR.Localization.DefaultString("Print A/R Debit Note - [ {0} ]")]
		Code_PrintARDN,
		[CYDETOR.Localization.DefaultString("Refund to {0}")]
		Code_RefundTo,
		[CYDETOR.Localization.DefaultString("A/R Deposit")]
		Code_ARDeposit,
		[CYDETOR.Localization.DefaultString("A/R Deposit {0}")]
		Code_ARDepositDocNo,
		/// <summary>
		/// Code_CopyFromOtherARDeposit is the only "Copy from" text here. Code_PrintARDeposit
		/// writes "AR" without the slash used in the other print titles.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Copy from other A/R Deposit")]
		Code_CopyFromOtherARDeposit,
		[CYDETOR.Localization.DefaultString("Print AR Deposit - [ {0} ]")]
		Code_PrintARDeposit,
		[CYDETOR.Localization.DefaultString("A/R Invoice {0}")]
		Code_ARInvoice,
		[CYDETOR.Localization.DefaultString("A/R Payment {0}")]
		Code_ARPayment,
		/// <summary>
		/// The Credit Note and Journal Entry labels for bad debt, imported services, sales tax
		/// deduction, customer accounting and ATMS are fixed titles without placeholders.
		/// Code_JournalEntryForATMS keeps ATMS as the text stands.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Credit Note for Discount")]
		Code_CreditNoteForDiscount,
		[CYDETOR.Localization.DefaultString("Credit Note for Bad Debt")]
		Code_CreditNoteForBadDebt,
		[CYDETOR.Localization.DefaultString("Journal Entry for Bad Debt Relief")]
		Code_JournalEntryForBadDebtRelief,
		[CYDETOR.Localization.DefaultString("Journal Entry for Bad Debt Recovery")]
		Code_JournalEntryForBadDebtRecovery,
		[CYDETOR.Localization.DefaultString("Journal Entry for Imported Services")]
		Code_JournalEntryForImportedServices,
		[CYDETOR.Localization.DefaultString("Journal Entry for Sales Tax Deduction")]
		Code_JournalEntryForSalesTaxDeduction,
		[CYDETOR.Localization.DefaultString("Journal Entry for Customer Accounting")]
		Code_JournalEntryForCustomerAccounting,
		[CYDETOR.Localization.DefaultString("Journal Entry for ATMS")]
		Code_JournalEntryForATMS,
		[CYDETOR.Localization.DefaultString("A/R Refund {0}")]
		Code_ARRefund,
		/// <summary>
		/// Code_InvoiceDate and Code_DueDate show the same text as InvoiceDate and DueDate
		/// elsewhere in the enum. Being distinct members, they have distinct values and can be
		/// translated differently.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Invoice Date")]
		Code_InvoiceDate,
		[CYDETOR.Localization.DefaultString("Due Date")]
		Code_DueDate,
		/// <summary>
		/// Code_OpenItem, Code_BalanceForward and Code_NoStatement are the three statement-type
		/// names. Code_OpenItem repeats the "Open Item" wording used inside
		/// ShowMsg_KnockOffHaveOpenItemTypeOnly.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Open Item")]
		Code_OpenItem,
		[CYDETOR.Localization.DefaultString("Balance Forward")]
		Code_BalanceForward,
		[CYDETOR.Localization.DefaultString("No Statement")]
		Code_NoStatement,
		/// <summary>
		/// Code_AllDisabled through Code_NeedPassword are option names whose values (632 to 637)
		/// come only from their position. They are consecutive, so keeping them together preserves
		/// a contiguous range.
		/// </summary>
		[CYDETOR.Localization.DefaultString("All Disabled")]
		Code_AllDisabled,
		[CYDETOR.Localization.DefaultString("Controlled by credit term")]
		Code_ControlledByCreditTerm,
		[CYDETOR.Localization.DefaultString("Suspend")]
		Code_Suspend,
		[CYDETOR.Localization.DefaultString("Block")]
		Code_Block,
		[CYDETOR.Localization.DefaultString("No Block")]
		Code_NoBlock,
		[CYDETOR.Localization.DefaultString("Need Password")]
		Code_NeedPassword,
		/// <summary>
		/// The Code_Set...Password labels list one general option and nine per-document options.
		/// Adding a document type means adding a key, which shifts every member after it.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Set all document password")]
		Code_SetAllDocumentPassword,
		[CYDETOR.Localization.DefaultString("Set Purchase Order password")]
		Code_SetPurchaseOrderPassword,
		[CYDETOR.Localization.DefaultString("Set Goods Received Note password")]
		Code_SetGoodsReceivedNotePassword,
		[CYDETOR.Localization.DefaultString("Set Purchase Invoice password")]
		Code_SetPurchaseInvoicePassword,
		[CYDETOR.Localization.DefaultString("Set Cash Purchase password")]
		Code_SetCashPurchasePassword,
		[CYDETOR.Localization.DefaultString("Set Quotation password")]
		Code_SetQuotationPassword,
		[CYDETOR.Localization.DefaultString("Set Sales Order password")]
		Code_SetSalesOrderPassword,
		[CYDETOR.Localization.DefaultString("Set Delivery Order password")]
		Code_SetDeliveryOrderPassword,
		[CYDETOR.Localization.DefaultString("Set Invoice password")]
		Code_SetInvoicePassword,
		[CYDETOR.Localization.DefaultString("Set Cash Sale password")]
		Code_SetCashSalePassword,
		[CYDETOR.Localization.DefaultString("New Debtor Account")]
		Code_NewDebtorAccount,
		[CYDETOR.Localization.DefaultString("Edit Debtor Account")]
		Code_EditDebtorAccount,
		[CYDETOR.Localization.DefaultString("View Debtor Account")]
		Code_ViewDebtorAccount,
		/// <summary>
		/// Code_SwitchToBasicOptions and Code_SwitchToAdvancedOptions are a pair of toggle texts,
		/// like Code_HideOptions and Code_ShowOptions, but without a mnemonic marker.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Switch To Basic Options")]
		Code_SwitchToBasicOptions,
		[CYDETOR.Localization.DefaultString("Switch To Advanced Options")]
		Code_SwitchToAdvancedOptions,
		/// <summary>
		/// Code_Detail through Code_Aging are short section names. Code_AgingMaster and
		/// Code_AgingDetail are separate from Code_Aging, so renaming "Aging" means editing all
		/// three.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Detail")]
		Code_Detail,
		[CYDETOR.Localization.DefaultString("Payment PDC")]
		Code_PaymentPDC,
		[CYDETOR.Localization.DefaultString("Gain Loss")]
		Code_GainLoss,
		[CYDETOR.Localization.DefaultString("Aging Master")]
		Code_AgingMaster,
		[CYDETOR.Localization.DefaultString("Aging Detail")]
		Code_AgingDetail,
		[CYDETOR.Localization.DefaultString("Refund PDC")]
		Code_RefundPDC,
		[CYDETOR.Localization.DefaultString("Aging")]
		Code_Aging,
		/// <summary>
		/// TaxCurrency and TaxCurrencyRate are templates without the Code_ prefix. Given "Tax",
		/// they print "Tax Currency" and "Tax Currency Rate".
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} Currency")]
		TaxCurrency,
		[CYDETOR.Localization.DefaultString("{0} Currency Rate")]
		TaxCurrencyRate,
		/// <summary>
		/// The Status_ texts end with "..." typed as three periods rather than a single ellipsis
		/// character. The Updating ones list document types in an order that has no link to their
		/// values.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Checking records...")]
		Status_CheckingRecords,
		[CYDETOR.Localization.DefaultString("Updating A/P Debit Note...")]
		Status_UpdatingAPDebitNote,
		[CYDETOR.Localization.DefaultString("Updating A/R Refund...")]
		Status_UpdatingARRefund,
		[CYDETOR.Localization.DefaultString("Updating A/P Refund...")]
		Status_UpdatingAPRefund,
		[CYDETOR.Localization.DefaultString("Updating A/R Payment...")]
		Status_UpdatingARPayment,
		[CYDETOR.Localization.DefaultString("Updating A/P Payment...")]
		Status_UpdatingAPPayment,
		[CYDETOR.Localization.DefaultString("Updating A/R Credit Note...")]
		Status_UpdatingARCreditNote,
		[CYDETOR.Localization.DefaultString("Updating A/P Credit Note...")]
		Status_UpdatingAPCreditNote,
		[CYDETOR.Localization.DefaultString("Updating A/R A/P Contra...")]
		Status_UpdatingARAPContra,
		[CYDETOR.Localization.DefaultString("Updating A/R Invoice...")]
		Status_UpdatingARInvoice,
		[CYDETOR.Localization.DefaultString("Updating A/P Invoice...")]
		Status_UpdatingAPInvoice,
		[CYDETOR.Localization.DefaultString("Updating A/R Debit Note...")]
		Status_UpdatingARDebitNote,
		/// <summary>
		/// DetailSortBy takes one {0} after "Detail Sort By: ". It is a different key from the
		/// plain DetailSortID caption.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Detail Sort By: {0}")]
		DetailSortBy,
		[CYDETOR.Localization.DefaultString("Invoice Date")]
		InvoiceDate,
		/// <summary>
		/// Age and AmountDue are plain column captions. InvoiceDate just above matches the text of
		/// Code_InvoiceDate but is a separate key.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Age")]
		Age,
		[CYDETOR.Localization.DefaultString("Amount Due")]
		AmountDue,
		/// <summary>
		/// The report audit texts come in threes: "{0} opened ... window.", "{0} inquired on ...",
		/// then a report title without a slot. In the first two, {0} is the subject at the start of
		/// the sentence.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} opened A/P Analysis By Document window.")]
		OpenedAPAnalysisByDocumentWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on A/P Analysis By Document.")]
		InquiredAPAnalysisByDocument,
		[CYDETOR.Localization.DefaultString("A/P Analysis By Document Report")]
		APAnalysisByDocumentReport,
		[CYDETOR.Localization.DefaultString("{0} opened A/P Credit Note Analysis window.")]
		OpenedAPCNAnalysisWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on A/P Credit Note Analysis.")]
		InquiredAPCNAnalysis,
		[CYDETOR.Localization.DefaultString("A/P Credit Note Analysis Report")]
		APCNAnalysisReport,
		/// <summary>
		/// The A/P and A/R debit-note analysis triplets use the spelling "Dedit" in all six texts.
		/// The key names use DN, so searching for "Debit" in the text will not find them.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} opened A/P Dedit Note Analysis window.")]
		OpenedAPDNAnalysisWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on A/P Dedit Note Analysis.")]
		InquiredAPDNAnalysis,
		[CYDETOR.Localization.DefaultString("A/P Dedit Note Analysis Report")]
		APDNAnalysisReport,
		[CYDETOR.Localization.DefaultString("{0} opened A/R Analysis By Document window.")]
		OpenedARAnalysisByDocumentWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on A/R Analysis By Document.")]
		InquiredARAnalysisByDocument,
		[CYDETOR.Localization.DefaultString("A/R Analysis By Document Report")]
		ARAnalysisByDocumentReport,
		[CYDETOR.Localization.DefaultString("{0} opened A/R Credit Note Analysis window.")]
		OpenedARCNAnalysisWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on A/R Credit Note Analysis.")]
		InquiredARCNAnalysis,
		[CYDETOR.Localization.DefaultString("A/R Credit Note Analysis Report")]
		ARCNAnalysisReport,
		[CYDETOR.Localization.DefaultString("{0} opened A/R Dedit Note Analysis window.")]
		OpenedARDNAnalysisWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on A/R Dedit Note Analysis.")]
		InquiredARDNAnalysis,
		[CYDETOR.Localization.DefaultString("A/R Dedit Note Analysis Report")]
		ARDNAnalysisReport,
		[CYDETOR.Localization.DefaultString("{0} opened Commission By Collection window.")]
		OpenedCommissionByCollectionWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Commission By Collection.")]
		InquiredCommissionByCollection,
		[CYDETOR.Localization.DefaultString("Commission By Collection Report")]
		CommissionByCollectionReport,
		/// <summary>
		/// The creditor aging triplet has only the opened/inquired pair. The next title key,
		/// CreditorAgingByAgentReport, belongs to the by-agent pair that follows.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} opened Creditor Aging window.")]
		OpenedCreditorAgingWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Creditor Aging.")]
		InquiredCreditorAging,
		[CYDETOR.Localization.DefaultString("{0} opened Creditor Aging By Agent window.")]
		OpenedCreditorAgingByAgentWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Creditor Aging By Agent.")]
		InquiredCreditorAgingByAgent,
		[CYDETOR.Localization.DefaultString("Creditor Aging By Agent Report")]
		CreditorAgingByAgentReport,
		[CYDETOR.Localization.DefaultString("{0} opened Creditor Balance window.")]
		OpenedCreditorBalanceWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Creditor Balance.")]
		InquiredCreditorBalance,
		[CYDETOR.Localization.DefaultString("Creditor Balance Report")]
		CreditorBalanceReport,
		/// <summary>
		/// CreditorCollectionReport is a title key with no opened/inquired texts next to it, unlike
		/// the debtor collection keys further down.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Creditor Collection Report")]
		CreditorCollectionReport,
		[CYDETOR.Localization.DefaultString("{0} opened Creditor Statement window.")]
		OpenedCreditorStatementWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Creditor Statement.")]
		InquiredCreditorStatement,
		[CYDETOR.Localization.DefaultString("Creditor Statement Report")]
		CreditorStatementReport,
		[CYDETOR.Localization.DefaultString("{0} opened Debtor Aging window.")]
		OpenedDebtorAgingWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Debtor Aging.")]
		InquiredDebtorAging,
		[CYDETOR.Localization.DefaultString("{0} opened Debtor Aging By Agent window.")]
		OpenedDebtorAgingByAgentWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Debtor Aging By Agent.")]
		InquiredDebtorAgingByAgent,
		[CYDETOR.Localization.DefaultString("Debtor Aging By Agent Report")]
		DebtorAgingByAgentReport,
		[CYDETOR.Localization.DefaultString("{0} opened Debtor Balance window.")]
		OpenedDebtorBalanceWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Debtor Balance.")]
		InquiredDebtorBalance,
		[CYDETOR.Localization.DefaultString("Debtor Balance Report")]
		DebtorBalanceReport,
		[CYDETOR.Localization.DefaultString("{0} opened Debtor Collection window.")]
		OpenedDebtorCollectionWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Debtor Collection.")]
		InquiredDebtorCollection,
		[CYDETOR.Localization.DefaultString("Debtor Collection Report")]
		DebtorCollectionReport,
		[CYDETOR.Localization.DefaultString("{0} opened Debtor Collection By Agent window.")]
		OpenedDebtorCollectionByAgentWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Debtor Collection By Agent.")]
		InquiredDebtorCollectionByAgent,
		[CYDETOR.Localization.DefaultString("Debtor Collection By Agent Report")]
		DebtorCollectionByAgentReport,
		[CYDETOR.Localization.DefaultString("{0} opened Debtor Statement window.")]
		OpenedDebtorStatementWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Debtor Statement.")]
		InquiredDebtorStatement,
		[CYDETOR.Localization.DefaultString("Debtor Statement Report")]
		DebtorStatementReport,
		/// <summary>
		/// The monthly analysis texts write "&amp;&amp;". Where &amp; marks a mnemonic, this pair
		/// displays as a single ampersand; where text is printed without that handling, both
		/// characters appear.
		/// </summary>
		[CYDETOR.Localization.DefaultString("{0} opened A/P Monthly Purchase && Payment Analysis window.")]
		OpenedAPMonthlyPurchasePaymentAnalysisWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on A/P Monthly Purchase && Payment Analysis.")]
		InquiredAPMonthlyPurchasePaymentAnalysis,
		[CYDETOR.Localization.DefaultString("A/P Monthly Purchase && Payment Analysis Report")]
		APMonthlyPurchasePaymentAnalysisReport,
		[CYDETOR.Localization.DefaultString("{0} opened A/R Monthly Sales && Collection Analysis window.")]
		OpenedARMonthlySalesCollectionAnalysisWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on A/R Monthly Sales && Collection Analysis.")]
		InquiredARMonthlySalesCollectionAnalysis,
		[CYDETOR.Localization.DefaultString("A/R Monthly Sales && Collection Analysis Report")]
		ARMonthlySalesCollectionAnalysisReport,
		[CYDETOR.Localization.DefaultString("{0} opened Outstanding A/P Deposit window.")]
		OpenedOutstandingAPDepositWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Outstanding A/P Deposit.")]
		InquiredOutstandingAPDeposit,
		[CYDETOR.Localization.DefaultString("Outstanding A/P Deposit Report")]
		OutstandingAPDepositReport,
		[CYDETOR.Localization.DefaultString("{0} opened Outstanding A/P Invoice window.")]
		OpenedOutstandingAPInvoiceWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Outstanding A/P Invoice.")]
		InquiredOutstandingAPInvoice,
		[CYDETOR.Localization.DefaultString("Outstanding A/P Invoice Report")]
		OutstandingAPInvoiceReport,
		[CYDETOR.Localization.DefaultString("{0} opened Outstanding A/R Deposit window.")]
		OpenedOutstandingARDepositWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Outstanding A/R Deposit.")]
		InquiredOutstandingARDeposit,
		[CYDETOR.Localization.DefaultString("Outstanding A/R Deposit Report")]
		OutstandingARDepositReport,
		[CYDETOR.Localization.DefaultString("{0} opened Outstanding A/R Invoice window.")]
		OpenedOutstandingARInvoiceWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Outstanding A/R Invoice.")]
		InquiredOutstandingARInvoice,
		/// <summary>
		/// OutstandingARInvoiceReport is followed by a trailing comma and a space. Whitespace after
		/// the comma does not affect the member or its value.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Outstanding A/R Invoice Report")]
		OutstandingARInvoiceReport, 
		[CYDETOR.Localization.DefaultString("{0} opened Overdue Letter window.")]
		OpenedOverdueLetterWindow,
		[CYDETOR.Localization.DefaultString("{0} inquired on Overdue Letter.")]
		InquiredOverdueLetter,
		[CYDETOR.Localization.DefaultString("Overdue Letter Report")] 
		OverdueLetterReport,
		/// <summary>
		/// Invoice, CashSale, PurchaseInvoice and CashPurchase are document-type names without
		/// placeholders. "Invoice" is a shorter text than the InvoiceNo and InvoiceDate captions.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Invoice")]
		Invoice,
		[CYDETOR.Localization.DefaultString("Cash Sale")]
		CashSale,
		[CYDETOR.Localization.DefaultString("Purchase Invoice")]
		PurchaseInvoice,
		[CYDETOR.Localization.DefaultString("Cash Purchase")]
		CashPurchase,
		/// <summary>
		/// The print, preview and export permission messages share one sentence with a different
		/// verb and one {0} for the document number.
		/// </summary>
		[CYDETOR.Localization.DefaultString("You do not have the permission to print a printed Document No. {0}.")]
		NoPermissionToPrintPrintedDocument,
		[CYDETOR.Localization.DefaultString("You do not have the permission to preview a printed Document No. {0}.")]
		NoPermissionToPreviewPrintedDocument,
		[CYDETOR.Localization.DefaultString("You do not have the permission to export a printed Document No. {0}.")]
		NoPermissionToExportPrintedDocument,
		/// <summary>
		/// This message takes four arguments in order: {0} after "at", {1} as GLTrxID, {2} as the
		/// error message and {3} as the stack trace. "\r\n\r\n" separates its parts, so each part
		/// prints after a blank line.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Exception occurred while inserting a record into GLTrxIDTrash at {0}. (GLTrxID={1})\r\n\r\nError message is: {2}\r\n\r\nStack Trace:\r\n{3}")]
		ErrorMsg_ExceptionInsertingRecordInGLTrxIDTrash,
		/// <summary>
		/// ShowTotalWithTaxAmount is an option label without placeholders, placed after the error
		/// texts rather than with the other Show... options.
		/// </summary>
		[CYDETOR.Localization.DefaultString("Show Total with Tax Amount")]
		ShowTotalWithTaxAmount,
		/// <summary>
		/// The three bad-debt texts end the enum. ThisInvoiceHasAlreadyDoneBadDebt, on the next
		/// pair of lines, has the last value, 761. It has no trailing comma, so appending a member
		/// means adding one first.
		/// </summary>
		[CYDETOR.Localization.DefaultString("This invoice has already done bad debt relief.")]
		ThisInvoiceHasAlreadyDoneBadDebtRelief,
		[CYDETOR.Localization.DefaultString("This invoice has already done bad debt with bad debt relief.")]
		ThisInvoiceHasAlreadyDoneBadDebtWithBadDebtRelief,
		[CYDETOR.Localization.DefaultString("This invoice has already done bad debt.")]
		ThisInvoiceHasAlreadyDoneBadDebt
	}
}
