/*
 * Reports a per-table change counter from the database so that callers can tell whether data they
 * cached is out of date. Create returns the SQL subclass with the DBSetting attached, and any
 * other server type throws ArgumentException. Every named Get...ChangeCount method forwards a
 * fixed key string to the virtual GetChangeCount. The SQL subclass answers that by reading Counter
 * from the ChangeCount table for the key. CompanyProfile, for example, compares the Profile
 * counter with the one saved in its cache and reloads when they differ.
 */
using System;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Common {
	public class ChangeCount {
		/// <summary>
		/// Set by Create after construction and read by the SQL subclass for each query.
		/// </summary>
		protected DBSetting myDBSetting;
		
		internal ChangeCount() {
			
		}

		/// <summary>
		/// No database access happens here; each count is queried again on every call, and nothing
		/// is kept between calls.
		/// </summary>
		public static ChangeCount Create(DBSetting dbSetting) {
			ChangeCount changeCount;
			if (dbSetting.ServerType == DBServerType.SQL)
				changeCount = new ChangeCountSQL();
			else
				throw new ArgumentException("Server type: " + dbSetting.ServerType + " not supported.");
			changeCount.myDBSetting = dbSetting;
			return changeCount;
		}
	
		/// <summary>
		/// The base answers -1 for every key, while the SQL subclass returns the stored counter, or
		/// 0 when none is found.
		/// </summary>
		public virtual int GetChangeCount(string TableName) {
			return -1;
		}

    /// <summary>
    /// Each wrapper below hard-codes the TableName key it looks up, so renaming a method changes
    /// nothing in the database, but changing the string points it at a different counter row.
    /// </summary>
    public int GetAccountChangeCount() {
      return GetChangeCount("Account");
    }

    public int GetAccTypeChangeCount() {
      return GetChangeCount("AccType");
    }

    public int GetAddressChangeCount() {
      return GetChangeCount("Address");
    }

    public int GetSalesAgentChangeCount() {
      return GetChangeCount("SalesAgent");
    }

    public int GetPurchaseAgentChangeCount() {
      return GetChangeCount("PurchaseAgent");
    }

    public int GetDebtorTypeChangeCount() {
      return GetChangeCount("DebtorType");
    }

    public int GetCreditorTypeChangeCount() {
      return GetChangeCount("CreditorType");
    }

    public int GetCNTypeChangeCount() {
      return GetChangeCount("CNType");
    }

    public int GetDNTypeChangeCount() {
      return GetChangeCount("DNType");
    }

    public int GetDocNoFormatChangeCount() {
      return GetChangeCount("DocNoFormat");
    }

    public int GetAreaChangeCount() {
      return GetChangeCount("Area");
    }

    public int GetBranchChangeCount() {
      return GetChangeCount("Branch");
    }

    public int GetMyBranchChangeCount() {
      return GetChangeCount("MyBranch");
    }

    public int GetCreditorChangeCount() {
      return GetChangeCount("Creditor");
    }

    public int GetCurrencyChangeCount() {
      return GetChangeCount("Currency");
    }

    public int GetDebtorChangeCount() {
      return GetChangeCount("Debtor");
    }

    public int GetDepartmentChangeCount() {
      return GetChangeCount("Department");
    }

    public int GetItemTypeChangeCount() {
      return GetChangeCount("ItemType");
    }

    public int GetPriceCategoryChangeCount() {
      return GetChangeCount("PriceCategory");
    }

    public int GetItemChangeCount() {
      return GetChangeCount("Item");
    }

    public int GetItemBOMChangeCount() {
      return GetChangeCount("ItemBOM");
    }

    public int GetItemBatchChangeCount() {
      return GetChangeCount("ItemBatch");
    }

    public int GetItemUOMChangeCount() {
      return GetChangeCount("ItemUOM");
    }

    public int GetItemGroupChangeCount() {
      return GetChangeCount("ItemGroup");
    }

    public int GetItemPackageChangeCount() {
      return GetChangeCount("ItemPackage");
    }

    public int GetJournalTypeChangeCount() {
      return GetChangeCount("JournalType");
    }

    public int GetLocationChangeCount() {
      return GetChangeCount("Location");
    }

    public int GetMemberChangeCount() {
      return GetChangeCount("Member");
    }

    public int GetMemberTypeChangeCount() {
      return GetChangeCount("MemberType");
    }

    public int GetRaceChangeCount() {
      return GetChangeCount("Race");
    }

    public int GetPaymentMethodChangeCount() {
      return GetChangeCount("PaymentMethod");
    }

    public int GetPostingAccountGroupChangeCount() {
      return GetChangeCount("PostingAccountGroup");
    }

    public int GetProjectChangeCount() {
      return GetChangeCount("Project");
    }

    public int GetShippingMethodChangeCount() {
      return GetChangeCount("ShippingMethod");
    }

    public int GetTaxTypeChangeCount() {
      return GetChangeCount("TaxType");
    }

    public int GetTermsChangeCount() {
      return GetChangeCount("Terms");
    }

    public int GetUsersChangeCount() {
      return GetChangeCount("Users");
    }

    /// <summary>
    /// From here on the keys are short codes such as CB, JE and QT; they are passed verbatim, so
    /// the ChangeCount row must hold exactly this text.
    /// </summary>
    public int GetCBChangeCount() {
      return GetChangeCount("CB");
    }

    public int GetJEChangeCount() {
      return GetChangeCount("JE");
    }

    public int GetQTChangeCount() {
      return GetChangeCount("QT");
    }

    public int GetSOChangeCount() {
      return GetChangeCount("SO");
    }

    public int GetDOChangeCount() {
      return GetChangeCount("DO");
    }

    public int GetIVChangeCount() {
      return GetChangeCount("IV");
    }

    public int GetCSChangeCount() {
      return GetChangeCount("CS");
    }

    public int GetDNChangeCount() {
      return GetChangeCount("DN");
    }

    public int GetCNChangeCount() {
      return GetChangeCount("CN");
    }

		public int GetXSChangeCount() {
			return GetChangeCount("XS");
		}

    public int GetDRChangeCount() {
      return GetChangeCount("DR");
    }

    public int GetBonusPointRedemptionChangeCount() {
      return GetChangeCount("BonusPointRedemption");
    }

    public int GetBonusPointAdjustmentChangeCount() {
      return GetChangeCount("BonusPointAdjustment");
    }

    public int GetRQChangeCount() {
      return GetChangeCount("RQ");
    }

    public int GetPOChangeCount() {
      return GetChangeCount("PO");
    }

    public int GetGRChangeCount() {
      return GetChangeCount("GR");
    }

    public int GetPIChangeCount() {
      return GetChangeCount("PI");
    }

    public int GetCPChangeCount() {
      return GetChangeCount("CP");
    }

		public int GetPRChangeCount() {
			return GetChangeCount("PR");
		}

		public int GetXPChangeCount() {
			return GetChangeCount("XP");
		}

		public int GetGTChangeCount() {
			return GetChangeCount("GT");
		}

		public int GetXFERChangeCount() {
			return GetChangeCount("XFER");
		}

		public int GetADJChangeCount() {
			return GetChangeCount("ADJ");
		}

		public int GetISSChangeCount() {
			return GetChangeCount("ISS");
		}

		public int GetRCVChangeCount() {
			return GetChangeCount("RCV");
		}

		public int GetWOFFChangeCount() {
			return GetChangeCount("WOFF");
		}

		/// <summary>
		/// UOMConv and the stock movement keys around it (XFER, ADJ, ISS, RCV, WOFF) each name
		/// their own counter row, so a change recorded under one does not show up in another.
		/// </summary>
		public int GetUOMConvChangeCount() {
			return GetChangeCount("UOMConv");
		}

		/// <summary>
		/// The key here is UpdateCost, not the method's UpdateStockCost wording; a counter row
		/// keyed UpdateStockCost would not be read by this method.
		/// </summary>
		public int GetUpdateStockCostChangeCount() {
			return GetChangeCount("UpdateCost");
		}

    public int GetASMChangeCount() {
      return GetChangeCount("ASM");
    }

    public int GetASMOrderChangeCount() {
      return GetChangeCount("ASMOrder");
    }

    public int GetCSGNChangeCount() {
      return GetChangeCount("CSGN");
    }

    public int GetSupplierCSGNChangeCount() {
      return GetChangeCount("SupplierCSGN");
    }

    /// <summary>
    /// The AR and AP keys are different strings from the IV, CN, DN, PI and similar codes above, so
    /// each is tracked by its own counter row.
    /// </summary>
    public int GetARInvoiceChangeCount() {
      return GetChangeCount("ARInvoice");
    }

    public int GetARDNChangeCount() {
      return GetChangeCount("ARDN");
    }

    public int GetARCNChangeCount() {
      return GetChangeCount("ARCN");
    }

    public int GetARPaymentChangeCount() {
      return GetChangeCount("ARPayment");
    }

    public int GetARRefundChangeCount() {
      return GetChangeCount("ARRefund");
    }

    public int GetARDepositChangeCount() {
      return GetChangeCount("ARDeposit");
    }

    public int GetARAPContraChangeCount() {
      return GetChangeCount("ARAPContra");
    }

    public int GetAPInvoiceChangeCount() {
      return GetChangeCount("APInvoice");
    }

    public int GetAPDNChangeCount() {
      return GetChangeCount("APDN");
    }

    public int GetAPCNChangeCount() {
      return GetChangeCount("APCN");
    }

    public int GetAPPaymentChangeCount() {
      return GetChangeCount("APPayment");
    }

    public int GetAPRefundChangeCount() {
      return GetChangeCount("APRefund");
    }

    public int GetAPDepositChangeCount() {
      return GetChangeCount("APDeposit");
    }

    /// <summary>
    /// The company profile counter is stored under the key Profile, which is also the name of the
    /// table BasicCompanyProfile reads, not under CompanyProfile.
    /// </summary>
    public int GetCompanyProfileChangeCount() {
      return GetChangeCount("Profile");
    }

    public int GetGSTCapitalGoodsChangeCount() {
      return GetChangeCount("GSTCapitalGoods");
    }

		public int GetWithholdingTaxChangeCount() {
			return GetChangeCount("WithholdingTax");
		}

		
		
		/// <summary>
		/// Nested SQL implementation; its internal constructor keeps creation inside this assembly,
		/// so outside code obtains it through Create.
		/// </summary>
		public class ChangeCountSQL : ChangeCount {
			
			internal ChangeCountSQL() {}
			
			public override int GetChangeCount(string tableName) {
				// The table name goes in as a parameter value for the ? placeholder rather than
				// being concatenated into the SQL text.
				object counter = myDBSetting.ExecuteScalar("SELECT Counter FROM ChangeCount WHERE TableName=?", tableName);
				
				// A null result is reported as 0; a non-null value is unboxed straight to int, so
				// the Counter column must come back as an int.
				if (counter != null)
					return (int)counter;
				else
					return 0;
			}
		}
	}
}
