/*
 * Keeps one SystemOptionPolicy per database connection string in a static Hashtable, handed out
 * through GetOrCreate, which is the only shown path that fills the cache. Each instance builds its
 * child option policies on first read: one general policy, and seventeen invoicing policies that
 * each get their own two-letter document code. Every child receives the instance's DBSetting at
 * the moment it is built, plus the instance itself. The cached DBSetting can be replaced later, so
 * children built before the swap keep the older setting and only children built afterwards see the
 * new one.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex
{
	public class SystemOptionPolicy : OptionsChangedTracker
	{
		/// <summary>
		/// Returns the cached instance for the connection string, or creates and registers a new
		/// one. For example, two calls with the same connection string return the same object, even
		/// if the two DBSetting objects differ.
		/// </summary>
		public static SystemOptionPolicy GetOrCreate(DBSetting dbSetting)
		{
			// The contains-check and the Add must run as one step under this lock. Without it, two
			// threads could both miss the key, and the second Hashtable.Add would throw on the
			// duplicate key.
			lock (myHashTable.SyncRoot)
			{
				if (myHashTable.ContainsKey(dbSetting.ConnectionString))
				{
					SystemOptionPolicy existingSystemOptionPolicy = (SystemOptionPolicy) myHashTable[dbSetting.ConnectionString];
					// Swaps in a setting with TransactionLevel 0 for one with a higher level. For
					// example, stored level 1 with incoming 0 replaces the stored setting. Stored
					// 0 with incoming 2, or stored 1 with incoming 1, keeps the stored one.
					if (existingSystemOptionPolicy.myDBSetting.TransactionLevel > 0
						&& dbSetting.TransactionLevel == 0)
					{
						existingSystemOptionPolicy.myDBSetting = dbSetting;
					}
					return existingSystemOptionPolicy;
				}
				else
				{
					// The DBSetting from the first caller for this connection string becomes the
					// one used by this instance and its children, unless the check above swaps it
					// later.
					SystemOptionPolicy newSystemOptionPolicy = new SystemOptionPolicy(dbSetting);
					myHashTable.Add(dbSetting.ConnectionString, newSystemOptionPolicy);
					return newSystemOptionPolicy;
				}
			}
		}

		/// <summary>
		/// Keyed by ConnectionString and shared by all threads in the process; entries are never
		/// removed here. A null connection string makes ContainsKey throw ArgumentNullException.
		/// </summary>
		private static System.Collections.Hashtable myHashTable = new System.Collections.Hashtable();
		
		/// <summary>
		/// Passed into every child policy when that child is constructed. Reassigning it does not
		/// reach children that already exist.
		/// </summary>
		private DBSetting myDBSetting;
		
		/// <summary>
		/// Calling this directly skips the static cache, so the new instance is not returned by
		/// GetOrCreate.
		/// </summary>
		internal SystemOptionPolicy(CYDETOR.Data.DBSetting dbSetting)
		{
			this.myDBSetting = dbSetting;
		}		

		/// <summary>
		/// Null until GeneralSystemOptionPolicy is first read, then reused. Unlike the invoicing
		/// children, it takes no document code.
		/// </summary>
		SystemOptionPolicyGeneral myGeneralSystemOptionPolicy;
		public SystemOptionPolicyGeneral GeneralSystemOptionPolicy
		{
			get
			{
				if (myGeneralSystemOptionPolicy == null)
				{
					myGeneralSystemOptionPolicy = new SystemOptionPolicyGeneral(myDBSetting, this);
				}
				return myGeneralSystemOptionPolicy;
			}
		}


		/// <summary>
		/// Each invoicing property below follows the same pattern. It builds a
		/// SystemOptionPolicyInvoicing on first read, passing the shared DBSetting, its own fixed
		/// code, and this instance, then returns that same object on later reads.
		/// </summary>
		SystemOptionPolicyInvoicing myQuotationSystemOptionPolicy;
		public SystemOptionPolicyInvoicing QuotationSystemOptionPolicy
		{
			get
			{
				if (myQuotationSystemOptionPolicy == null)
				{
					myQuotationSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "QT", this);
				}
				return myQuotationSystemOptionPolicy;
			}
		}

		SystemOptionPolicyInvoicing mySalesOrderSystemOptionPolicy;
		public SystemOptionPolicyInvoicing SalesOrderSystemOptionPolicy
		{
			get
			{
				if (mySalesOrderSystemOptionPolicy == null)
				{
					mySalesOrderSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "SO", this);
				}
				return mySalesOrderSystemOptionPolicy;
			}
		}

		


		SystemOptionPolicyInvoicing myDeliveryOrderSystemOptionPolicy;
		public SystemOptionPolicyInvoicing DeliveryOrderSystemOptionPolicy
		{
			get
			{
				if (myDeliveryOrderSystemOptionPolicy == null)
				{
					myDeliveryOrderSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "DO", this);
				}
				return myDeliveryOrderSystemOptionPolicy;
			}
		}

		SystemOptionPolicyInvoicing myInvoiceSystemOptionPolicy;
		public SystemOptionPolicyInvoicing InvoiceSystemOptionPolicy
		{
			get
			{
				if (myInvoiceSystemOptionPolicy == null)
				{
					myInvoiceSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "IV", this);
				}
				return myInvoiceSystemOptionPolicy;
			}
		}

		SystemOptionPolicyInvoicing myCashSaleSystemOptionPolicy;
		public SystemOptionPolicyInvoicing CashSaleSystemOptionPolicy
		{
			get
			{
				if (myCashSaleSystemOptionPolicy == null)
				{
					myCashSaleSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "CS", this);
				}
				return myCashSaleSystemOptionPolicy;
			}
		}

		SystemOptionPolicyInvoicing myCreditNoteSystemOptionPolicy;
		public SystemOptionPolicyInvoicing CreditNoteSystemOptionPolicy
		{
			get
			{
				if (myCreditNoteSystemOptionPolicy == null)
				{
					myCreditNoteSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "CN", this);
				}
				return myCreditNoteSystemOptionPolicy;
			}
		}

		SystemOptionPolicyInvoicing myDebitNoteSystemOptionPolicy;
		public SystemOptionPolicyInvoicing DebitNoteSystemOptionPolicy
		{
			get
			{
				if (myDebitNoteSystemOptionPolicy == null)
				{
					myDebitNoteSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "DN", this);
				}
				return myDebitNoteSystemOptionPolicy;
			}
		}

		/// <summary>
		/// Built with the code "XS". As with its siblings, each instance keeps at most one such
		/// object.
		/// </summary>
		SystemOptionPolicyInvoicing myCancelSOSystemOptionPolicy;
		public SystemOptionPolicyInvoicing CancelSOSystemOptionPolicy
		{
			get
			{
				if (myCancelSOSystemOptionPolicy == null)
				{
					myCancelSOSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "XS", this);
				}
				return myCancelSOSystemOptionPolicy;
			}
		}

		

		SystemOptionPolicyInvoicing myDeliveryReturnSystemOptionPolicy;
		public SystemOptionPolicyInvoicing DeliveryReturnSystemOptionPolicy
		{
			get
			{
				if (myDeliveryReturnSystemOptionPolicy == null)
				{
					myDeliveryReturnSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "DR", this);
				}
				return myDeliveryReturnSystemOptionPolicy;
			}
		}

		SystemOptionPolicyInvoicing myRequestQuotationSystemOptionPolicy;
		public SystemOptionPolicyInvoicing RequestQuotationSystemOptionPolicy
		{
			get
			{
				if (myRequestQuotationSystemOptionPolicy == null)
				{
					myRequestQuotationSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "RQ", this);
				}
				return myRequestQuotationSystemOptionPolicy;
			}
		}

		SystemOptionPolicyInvoicing myPurchaseOrderSystemOptionPolicy;
		public SystemOptionPolicyInvoicing PurchaseOrderSystemOptionPolicy
		{
			get
			{
				if (myPurchaseOrderSystemOptionPolicy == null)
				{
					myPurchaseOrderSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "PO", this);
				}
				return myPurchaseOrderSystemOptionPolicy;
			}
		}

		SystemOptionPolicyInvoicing myGoodsReceivedNoteSystemOptionPolicy;
		public SystemOptionPolicyInvoicing GoodsReceivedNoteSystemOptionPolicy
		{
			get
			{
				if (myGoodsReceivedNoteSystemOptionPolicy == null)
				{
					myGoodsReceivedNoteSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "GR", this);
				}
				return myGoodsReceivedNoteSystemOptionPolicy;
			}
		}

		SystemOptionPolicyInvoicing myPurchaseInvoiceSystemOptionPolicy;
		public SystemOptionPolicyInvoicing PurchaseInvoiceSystemOptionPolicy
		{
			get
			{
				if (myPurchaseInvoiceSystemOptionPolicy == null)
				{
					myPurchaseInvoiceSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "PI", this);
				}
				return myPurchaseInvoiceSystemOptionPolicy;
			}
		}

		SystemOptionPolicyInvoicing myCashPurchaseSystemOptionPolicy;
		public SystemOptionPolicyInvoicing CashPurchaseSystemOptionPolicy
		{
			get
			{
				if (myCashPurchaseSystemOptionPolicy == null)
				{
					myCashPurchaseSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "CP", this);
				}
				return myCashPurchaseSystemOptionPolicy;
			}
		}

		SystemOptionPolicyInvoicing myPurchaseReturnSystemOptionPolicy;
		public SystemOptionPolicyInvoicing PurchaseReturnSystemOptionPolicy
		{
			get
			{
				if (myPurchaseReturnSystemOptionPolicy == null)
				{
					myPurchaseReturnSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "PR", this);
				}
				return myPurchaseReturnSystemOptionPolicy;
			}
		}

		/// <summary>
		/// The "XP" code is distinct from every other code used in this class, so no two properties
		/// share a code.
		/// </summary>
		SystemOptionPolicyInvoicing myCancelPOSystemOptionPolicy;
		public SystemOptionPolicyInvoicing CancelPOSystemOptionPolicy
		{
			get
			{
				if (myCancelPOSystemOptionPolicy == null)
				{
					myCancelPOSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "XP", this);
				}
				return myCancelPOSystemOptionPolicy;
			}
		}

		

		/// <summary>
		/// The last of the seventeen invoicing properties, using code "GT". A new document type
		/// would need its own field, code and getter in this same pattern.
		/// </summary>
		SystemOptionPolicyInvoicing myGoodsReturnSystemOptionPolicy;
		public SystemOptionPolicyInvoicing GoodsReturnSystemOptionPolicy
		{
			get
			{
				if (myGoodsReturnSystemOptionPolicy == null)
				{
					myGoodsReturnSystemOptionPolicy = new SystemOptionPolicyInvoicing(myDBSetting, "GT", this);
				}
				return myGoodsReturnSystemOptionPolicy;
			}
		}			
		
	}
}
