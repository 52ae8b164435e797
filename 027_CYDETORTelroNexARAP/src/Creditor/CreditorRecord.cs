/*
 * Wraps a creditor's DataRow, plus a separate GL master row, in typed properties. Getters convert
 * raw column values through CYDETOR.Data.Convert, and setters write straight back into those same
 * rows. Some setters also round or reshape the value first: currency and percent rounding,
 * date-only truncation, rich text for the note, and text-encoded booleans. The event-args classes
 * give handlers a fresh CreditorRecord over the first row of the entity's creditor and GL master
 * tables; the before-save and before-delete args also carry an abort flag and an error message. A
 * lookup builder supplies a fixed, in-memory list of document rounding methods.
 */
using System;
using System.Text;
using System.Data;

using CYDETOR.TelroNex.Common;
using CYDETOR.TelroNex.Settings;
using CYDETOR.TelroNex.Data;

using CYDETOR.Data;

namespace CYDETOR.TelroNex.ARAP.Creditor
{
    /// <summary>
    /// Holds references to the rows rather than copies, so every setter edits the DataRows passed
    /// to the constructor, and the owner of those rows sees each change at once.
    /// </summary>
    public class CreditorRecord : BaseRecord
    {
        /// <summary>
        /// Backs only ControlAccount; every other property reads and writes the creditor row held
        /// by the base class as myRow.
        /// </summary>
        private DataRow myGLMastRow;
        private DBSetting myDBSetting;
        /// <summary>
        /// Used by the CreditLimit, OverdueLimit and DiscountPercent setters to round amounts
        /// before they reach the row.
        /// </summary>
        private DecimalSetting myDecimalSetting;
        internal CreditorRecord(DBSetting dbSetting, DataRow row, DataRow glMastRow)
            : base(row)
        {
            myGLMastRow = glMastRow;
            myDBSetting = dbSetting;
            // Resolved once at construction so each rounding setter reuses it instead of looking
            // it up from the DBSetting on every assignment.
            myDecimalSetting = Settings.DecimalSetting.GetOrCreate(myDBSetting);
        }

		#region Property's Code
		/// <summary>
		/// Each property in this region follows one pattern: read the column through a
		/// Convert.ToDB* wrapper and write it back with ToDBObject. The wrapper types expose
		/// HasValue, which the Note, ExpiryDate and GSTStatusVerifiedDate setters use to handle
		/// null.
		/// </summary>
		public CYDETOR.Data.DBString AccNo
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["AccNo"]); }
			set { myRow["AccNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString CompanyName
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["CompanyName"]); }
			set { myRow["CompanyName"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString Desc2
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Desc2"]); }
			set { myRow["Desc2"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString RegisterNo
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["RegisterNo"]); }
			set { myRow["RegisterNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString Address1
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Address1"]); }
			set { myRow["Address1"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString Address2
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Address2"]); }
			set { myRow["Address2"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString Address3
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Address3"]); }
			set { myRow["Address3"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString Address4
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Address4"]); }
			set { myRow["Address4"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString PostCode
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["PostCode"]); }
			set { myRow["PostCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString Attention
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Attention"]); }
			set { myRow["Attention"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString Phone1
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Phone1"]); }
			set { myRow["Phone1"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString Phone2
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Phone2"]); }
			set { myRow["Phone2"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString Fax1
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Fax1"]); }
			set { myRow["Fax1"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString Fax2
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Fax2"]); }
			set { myRow["Fax2"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString PurchaseAgent
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["PurchaseAgent"]); }
			set { myRow["PurchaseAgent"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString CreditorType
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["CreditorType"]); }
			set { myRow["CreditorType"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString NatureOfBusiness
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["NatureOfBusiness"]); }
			set { myRow["NatureOfBusiness"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString WebURL
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["WebURL"]); }
			set { myRow["WebURL"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString EmailAddress
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["EmailAddress"]); }
			set { myRow["EmailAddress"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString DisplayTerm
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["DisplayTerm"]); }
			set { myRow["DisplayTerm"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBDecimal CreditLimit
		{	
			get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["CreditLimit"]); }
			// Rounded to the currency precision from DecimalSetting before it is stored, so with
			// two currency decimals a value such as 1000.1234 lands in the row as a two-decimal
			// amount.
			set { myRow["CreditLimit"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
		}

		public CYDETOR.Data.DBString AgingOn
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["AgingOn"]); }
			set { myRow["AgingOn"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString StatementType
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["StatementType"]); }
			set { myRow["StatementType"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString CurrencyCode
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["CurrencyCode"]); }
			set { myRow["CurrencyCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString Note
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["Note"]); }
			set 
			{
				// A non-null note is converted by ToArialRichText before it is stored, so the
				// getter returns that converted text, which can differ from the plain string that
				// was assigned.
				if (value.HasValue)
				{
					myRow["Note"] = CYDETOR.Misc.Rtf.ToArialRichText((string)value);
				}
				else
				{
					// The null branch skips the rich-text conversion and stores the value through
					// ToDBObject.
					myRow["Note"] = CYDETOR.Data.Convert.ToDBObject(value);
				}
			}
		}

		public CYDETOR.Data.DBString ExemptNo
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["ExemptNo"]); }
			set { myRow["ExemptNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBDateTime ExpiryDate
		{	
			get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["ExpiryDate"]); }
			set 
			{
				// Only the date part is kept, so a value at 15:30 on some day is stored as
				// midnight of that day.
				if (value.HasValue)
				{
					myRow["ExpiryDate"] = CYDETOR.Data.Convert.ToDBObject(((DateTime) value).Date);
				}
				else
				{
					// A missing value is written as DBNull directly rather than through
					// ToDBObject.
					myRow["ExpiryDate"] = DBNull.Value;
				}
			}
		}

		public CYDETOR.Data.DBString PriceCategory
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["PriceCategory"]); }
			set { myRow["PriceCategory"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString TaxType
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxType"]); }
			set { myRow["TaxType"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBDecimal DiscountPercent
		{	
			get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["DiscountPercent"]); }
			// Rounded to percent precision as a DBDecimal and then converted. This differs from
			// the currency setters, which get a ready DB object from RoundToCurrencyDBObject.
			set { myRow["DiscountPercent"] = CYDETOR.Data.Convert.ToDBObject(myDecimalSetting.RoundToPercentDBDecimal(value)); }
		}

		public CYDETOR.Data.DBString DetailDiscount
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["DetailDiscount"]); }
			set { myRow["DetailDiscount"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		/// <summary>
		/// This and the next three audit properties have no setter, so this class never changes
		/// them.
		/// </summary>
		public CYDETOR.Data.DBDateTime LastModified
		{	
			get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["LastModified"]); }
		}

		public CYDETOR.Data.DBString LastModifiedUserID
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["LastModifiedUserID"]); }
		}

		public CYDETOR.Data.DBDateTime CreatedTimeStamp
		{	
			get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["CreatedTimeStamp"]); }
		}

		public CYDETOR.Data.DBString CreatedUserID
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["CreatedUserID"]); }
		}

		public CYDETOR.Data.DBDecimal OverdueLimit
		{	
			get { return CYDETOR.Data.Convert.ToDBDecimal(myRow["OverdueLimit"]); }
			// Uses the same currency rounding as CreditLimit.
			set { myRow["OverdueLimit"] = myDecimalSetting.RoundToCurrencyDBObject(value); }
		}

		public CYDETOR.Data.DBInt32 POBlockStatus
		{	
			get { return CYDETOR.Data.Convert.ToDBInt32(myRow["POBlockStatus"]); }
			// The four block-status integers are stored as given; nothing here checks their range.
			set { myRow["POBlockStatus"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBInt32 GNBlockStatus
		{	
			get { return CYDETOR.Data.Convert.ToDBInt32(myRow["GNBlockStatus"]); }
			set { myRow["GNBlockStatus"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBInt32 PIBlockStatus
		{	
			get { return CYDETOR.Data.Convert.ToDBInt32(myRow["PIBlockStatus"]); }
			set { myRow["PIBlockStatus"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBInt32 CPBlockStatus
		{	
			get { return CYDETOR.Data.Convert.ToDBInt32(myRow["CPBlockStatus"]); }
			set { myRow["CPBlockStatus"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString POBlockMessage
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["POBlockMessage"]); }
			set { myRow["POBlockMessage"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString GNBlockMessage
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["GNBlockMessage"]); }
			set { myRow["GNBlockMessage"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString PIBlockMessage
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["PIBlockMessage"]); }
			set { myRow["PIBlockMessage"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString CPBlockMessage
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["CPBlockMessage"]); }
			set { myRow["CPBlockMessage"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString ExternalLinkText
		{	
			// Shares the "ExternalLink" column with the ExternalLink property below. This property
			// exposes the raw text, while the other wraps the same column.
			get { return CYDETOR.Data.Convert.ToDBString(myRow["ExternalLink"]); }
			set { myRow["ExternalLink"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

        public ExternalLink ExternalLink
        {
            get
            {
                // Each access builds a new ExternalLink bound to this row and column name, so two
                // reads give two separate wrapper objects over the same data.
                return new ExternalLink(myRow, "ExternalLink");
            }
        }

		public bool IsGroupCompany
		{	
			// Booleans are kept as text in the row, via BooleanToText and TextToBoolean, rather
			// than as a bit column. The same encoding is used by IsActive, CalcDiscountOnUnitPrice
			// and InclusiveTax.
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsGroupCompany"]); }
			set { myRow["IsGroupCompany"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

		public bool IsActive
		{	
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["IsActive"]); }
			set { myRow["IsActive"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

		public CYDETOR.Data.DBString ControlAccount
		{	
			// Reads and writes ParentAccNo on the GL master row, not the creditor row, so this is
			// the one property that needs a non-null glMastRow.
			get { return CYDETOR.Data.Convert.ToDBString(myGLMastRow["ParentAccNo"]); }
			set { myGLMastRow["ParentAccNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString ContactInfo
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["ContactInfo"]); }
			set { myRow["ContactInfo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString AccountGroup
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["AccountGroup"]); }
			set { myRow["AccountGroup"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString TaxRegisterNo
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["TaxRegisterNo"]); }
			set { myRow["TaxRegisterNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString SelfBilledApprovalNo
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["SelfBilledApprovalNo"]); }
			set { myRow["SelfBilledApprovalNo"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString ReceiptWithholdingTaxCode
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["ReceiptWithholdingTaxCode"]); }
			set { myRow["ReceiptWithholdingTaxCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public CYDETOR.Data.DBString PaymentWithholdingTaxCode
		{	
			get { return CYDETOR.Data.Convert.ToDBString(myRow["PaymentWithholdingTaxCode"]); }
			set { myRow["PaymentWithholdingTaxCode"] = CYDETOR.Data.Convert.ToDBObject(value); }
		}

		public bool CalcDiscountOnUnitPrice
		{	
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["CalcDiscountOnUnitPrice"]); }
			set { myRow["CalcDiscountOnUnitPrice"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

		public CYDETOR.Data.DBDateTime GSTStatusVerifiedDate
		{	
			get { return CYDETOR.Data.Convert.ToDBDateTime(myRow["GSTStatusVerifiedDate"]); }
			set 
			{
				if (value.HasValue)
				{
					// Truncated to the date part in the same way as ExpiryDate.
					myRow["GSTStatusVerifiedDate"] = CYDETOR.Data.Convert.ToDBObject(((DateTime) value).Date);
				}
				else
				{
					myRow["GSTStatusVerifiedDate"] = DBNull.Value;
				}
			}
		}

		public bool InclusiveTax
		{	
			get { return CYDETOR.Data.Convert.TextToBoolean(myRow["InclusiveTax"]); }
			set { myRow["InclusiveTax"] = CYDETOR.Data.Convert.BooleanToText(value); }
		}

		public DefaultDocumentRoundingMethod RoundingMethod
		{	
			// Casts the stored object straight to the enum. The column must therefore hold a
			// non-null value of the enum's underlying type; a DBNull value would fail the cast.
			get { return (DefaultDocumentRoundingMethod) myRow["RoundingMethod"]; }
			// Stored as an int. The rounding lookup below offers the integers -1, 0 and 1 as its
			// values.
			set { myRow["RoundingMethod"] = (int) value; }
		}
		#endregion
	}

    /// <summary>
    /// Keeps the entity and DBSetting so MasterRecord can be rebuilt on demand; handlers therefore
    /// work on the entity's live rows rather than on a snapshot.
    /// </summary>
    [Serializable]
   	public class CreditorEventArgs
	{
		private CreditorEntity myCreditor;
		private DBSetting myDBSetting;
        internal CreditorEventArgs(CreditorEntity creditor, DBSetting dbSetting)
		{
			myCreditor = creditor;
			myDBSetting = dbSetting;
		}
		
		public DBSetting DBSetting
		{
			get { return myDBSetting; }
		}
		
		public CreditorRecord MasterRecord
		{
			get 
			{
                // Creates a new CreditorRecord on every call over row 0 of each table, so both
                // CreditorTable and GLMastTable must hold at least one row.
                return new CreditorRecord(myDBSetting, myCreditor.CreditorTable.Rows[0], myCreditor.GLMastTable.Rows[0]); 
			}
		}
	}
	
	[Serializable]
   	public class CreditorBeforeSaveEventArgs : CreditorEventArgs
	{	
		/// <summary>
		/// Internal so code in this assembly can read it after raising the event. AbortSave only
		/// ever sets it to true, and this class never clears it.
		/// </summary>
		internal bool myAbort = false;
		/// <summary>
		/// Starts empty, not null, so a reader can use it without a null check even when no handler
		/// set a message.
		/// </summary>
		private string myErrorMessage = "";
        internal CreditorBeforeSaveEventArgs(CreditorEntity creditor, DBSetting dbSetting)
            : base(creditor, dbSetting)
		{
		}
		
		public string ErrorMessage
		{
			get { return myErrorMessage;}
			set { myErrorMessage = value;}
		}
		
		/// <summary>
		/// Only sets the flag; a handler that wants to explain the abort must also assign
		/// ErrorMessage.
		/// </summary>
		public void AbortSave()
		{
			myAbort = true;
		}
	}
	
	[Serializable]
   	public class CreditorBeforeDeleteEventArgs : CreditorEventArgs
	{
		/// <summary>
		/// Plays the same role for deletes as the flag in CreditorBeforeSaveEventArgs, and only
		/// AbortDelete sets it.
		/// </summary>
		internal bool myAbort = false;
		private string myErrorMessage = "";
        internal CreditorBeforeDeleteEventArgs(CreditorEntity creditor, DBSetting dbSetting)
            : base(creditor, dbSetting)
		{
		}
		
		public string ErrorMessage
		{
			get { return myErrorMessage;}
			set { myErrorMessage = value; }
		}
		
		/// <summary>
		/// Like AbortSave, this leaves ErrorMessage untouched.
		/// </summary>
		public void AbortDelete()
		{
			myAbort = true;
		}
	}
	
	/// <summary>
	/// Carries the name of the changed column, as given by the code that raises the event, together
	/// with the same on-demand master record as CreditorEventArgs.
	/// </summary>
	[Serializable]
   	public class CreditorMasterColumnChangedEventArgs
	{
		private string myColumnName;
		private CreditorEntity myCreditor;
		private DBSetting myDBSetting;
        internal CreditorMasterColumnChangedEventArgs(DBSetting dbSetting, string columnName, CreditorEntity creditor)
		{
			myColumnName = columnName;
			myCreditor = creditor;
			myDBSetting = dbSetting;
		}
		public string ChangedColumnName
		{
			get	{return myColumnName;}
		}
		
		public DBSetting DBSetting
		{
			get{return myDBSetting;}
		}
		
		public CreditorRecord MasterRecord
		{	
			// Needs at least one row in each table, for the same reason as
			// CreditorEventArgs.MasterRecord.
			get { return new CreditorRecord(myDBSetting, myCreditor.CreditorTable.Rows[0], myCreditor.GLMastTable.Rows[0]); }
		}
	}

    /// <summary>
    /// Builds a lookup editor for the rounding-method choice from a fixed in-memory table instead
    /// of a query.
    /// </summary>
    public class CreditorRoundingMethodLookupEditBuilder : CYDETOR.TelroNex.XtraUtils.LookupEditBuilder.LookupEditBuilderEx
    {
        /// <summary>
        /// The SQLSelect argument is ignored; the table is filled with three constant rows.
        /// </summary>
        protected override void FillDataTable(string SQLSelect)
        {
            //value column
            DataColumn dc;
            // The integer key column is non-nullable and becomes the editor's ValueMember in
            // SetupLookupEdit.
            dc = new DataColumn();
            dc.DataType = typeof(int); ;
            dc.AllowDBNull = false;
            dc.Caption = "Value";
            dc.ColumnName = "Value";
            myDataTable.Columns.Add(dc);

            //rounding method column
            dc = new DataColumn();
            dc.DataType = typeof(string); ;
            dc.AllowDBNull = false;
            dc.Caption = "Rounding Method";
            dc.ColumnName = "RoundingMethod";
            myDataTable.Columns.Add(dc);

            // Keys -1, 0 and 1 are paired with the localized text of the matching
            // DefaultDocumentRoundingMethod members. Choosing the second row, for example, yields
            // the value 0.
            myDataTable.Rows.Add(new object[] { -1, CYDETOR.Localization.Localizer.GetString(DefaultDocumentRoundingMethod.DefaultDocumentRoundingMethod) });
            myDataTable.Rows.Add(new object[] { 0, CYDETOR.Localization.Localizer.GetString(DefaultDocumentRoundingMethod.LatestWholeDocument) });
            myDataTable.Rows.Add(new object[] { 1, CYDETOR.Localization.Localizer.GetString(DefaultDocumentRoundingMethod.LatestLineByLine) });

        }

        protected override void SetupLookupEdit(DevExpress.XtraEditors.Repository.RepositoryItemLookUpEdit lookupEdit)
        {
            // The base setup runs first, so the display and value members set here override
            // whatever it configured.
            base.SetupLookupEdit(lookupEdit);

            lookupEdit.DisplayMember = "RoundingMethod";
            lookupEdit.ValueMember = ("Value");

            // Clearing the columns leaves only the caption visible in the popup, while the hidden
            // Value column still supplies the editor's value.
            lookupEdit.Columns.Clear();
            lookupEdit.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("RoundingMethod", "Rounding Method", 150));

            // Matches the single column's width of 150.
            lookupEdit.PopupWidth = 150;
        }

        /// <summary>
        /// Returns the constant 0 whatever the table holds.
        /// </summary>
        protected override int GetChangeCount()
        {
            return 0;
        }
    }
}
