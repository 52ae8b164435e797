/*
 * Renames master-data codes through a database-specific subclass that a factory picks from the
 * DBSetting's server type and then hands that setting. In this base class every existence check
 * returns false, every lookup returns an empty DataTable and every change returns false, so real
 * work happens only in an override. Each change has a short form that seeds an id of -1 and
 * forwards to a virtual overload taking that id by reference. Two static helpers probe the same
 * fixed list of locations for DBSync.dll: one reports whether the file exists and the other
 * returns its path. A protected helper records change events in the audit trail.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

using CYDETOR.Data;
using CYDETOR.TelroNex;
using CYDETOR.TelroNex.Common;

namespace CYDETOR.TelroNex.Tools.ChangeCode
{
    /// <summary>
    /// Base type for code-change back ends; get instances through Create so that myDBSetting is
    /// set.
    /// </summary>
    public class ChangeCode
    {
        /// <summary>
        /// Connection settings for the chosen server. Create assigns this only after the subclass
        /// is constructed, so it is still unset inside any subclass constructor and stays null on
        /// an instance made with new.
        /// </summary>
        protected DBSetting myDBSetting;

        /// <summary>
        /// Only DBServerType.SQL2000 maps to an implementation (ChangeCodeSql); any other server
        /// type is passed to ThrowServerTypeNotSupportedException before the setting is stored.
        /// </summary>
        public static ChangeCode Create(DBSetting aDBSetting)
        {
            ChangeCode aChangeCode = null;
            if (aDBSetting.ServerType == DBServerType.SQL2000)
            {
                aChangeCode = new ChangeCodeSql();
            }
            else
            {
                aDBSetting.ThrowServerTypeNotSupportedException();
            }

            // Stored on the instance so that overrides can reach the database through the
            // protected field.
            aChangeCode.myDBSetting = aDBSetting;
            return aChangeCode;
        }

        /// <summary>
        /// Lets subclasses record a change under AuditTrail.EventType.ChangeCode, keyed by docType
        /// and docKey, with a description and a free-text message.
        /// </summary>
        protected static void PostToAuditTrail(DBSetting dbSetting, string docType, long docKey, string description, string message)
        {
            AuditTrail.Log(dbSetting, docType, docKey, AuditTrail.EventType.ChangeCode, description, message);
        }

        /// <summary>
        /// Looks for DBSync.dll in a fixed order and stops at the first path that exists: Program
        /// Files\TelroNex\POS first, then the two x86 fallbacks. The search must stay identical to
        /// GetPosSyncPath so that a true result here matches the path returned there.
        /// </summary>
        public static bool IsPosSyncInstalled()
        {
            // The first candidate comes from the runtime's Program Files folder; the fallbacks
            // below are fixed paths on drive C.
            string refFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            refFilePath = Path.Combine(refFilePath, @"TelroNex\POS\DBSync.dll");

            if (File.Exists(@refFilePath) == false)
            {
                refFilePath = @"C:\Program Files (x86)\TelroNex\POS\DBSync.dll";
            }

            // Each later assignment happens only while the current candidate is missing, so a path
            // that exists is never replaced.
            if (File.Exists(@refFilePath) == false)
            {
                refFilePath = @"C:\Program Files (x86)\TelroNex\POS2\DBSync.dll";
            }

            if (File.Exists(@refFilePath) == false)
            {
                refFilePath = @"C:\Program Files (x86)\TelroNex\POS2\DBSync.dll";
            }

            // True only if the candidate left after the checks above exists on disk.
            return File.Exists(@refFilePath);
        }

        /// <summary>
        /// Walks the same candidates as IsPosSyncInstalled but returns the path instead of a flag.
        /// When none exists it still returns the POS2 path under Program Files (x86), so check
        /// IsPosSyncInstalled first to know the file is really there.
        /// </summary>
        public static string GetPosSyncPath()
        {
            string refFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.ProgramFiles);
            refFilePath = Path.Combine(refFilePath, @"TelroNex\POS\DBSync.dll");

            if (File.Exists(@refFilePath) == false)
            {
                refFilePath = @"C:\Program Files (x86)\TelroNex\POS\DBSync.dll";
            }

            if (File.Exists(@refFilePath) == false)
            {
                refFilePath = @"C:\Program Files (x86)\TelroNex\POS2\DBSync.dll";
            }

            if (File.Exists(@refFilePath) == false)
            {
                refFilePath = @"C:\Program Files (x86)\TelroNex\POS2\DBSync.dll";
            }

            return refFilePath;
        }

        /// <summary>
        /// The base answer is false; an override decides whether POS sync applies.
        /// </summary>
        public virtual bool IsPosSyncEnable()
        {
            return false;
        }

        /// <summary>
        /// This table has no columns and no rows in the base class.
        /// </summary>
        public virtual DataTable GetSyncTable()
        {
            return new DataTable();
        }

        /// <summary>
        /// Returns false for any pair of codes, including identical or null ones, without touching
        /// the database.
        /// </summary>
        public virtual bool IsOldItemUOMInNewItem(string oldItemCode, string newItemCode)
        {
            return false;
        }

        public virtual bool IsSameAccountSection(string oldAccNo, string newAccNo)
        {
            return false;
        }

        /// <summary>
        /// GetItemUOM, GetItemBatch and GetBranch all return an empty table here, so a loop over
        /// the rows does nothing.
        /// </summary>
        public virtual DataTable GetItemUOM(string itemCode)
        {
            return new DataTable();
        }

        public virtual DataTable GetItemBatch(string itemCode)
        {
            return new DataTable();
        }

        public virtual DataTable GetBranch(string accNo)
        {
            return new DataTable();
        }

        /// <summary>
        /// Every Query...Exist check below returns false in the base class whatever the argument,
        /// so without an override every code reads as absent.
        /// </summary>
        public virtual bool QueryItemCodeExist(string itemCode)
        {
            return false;
        }

        public virtual bool QueryItemUOMExist(string itemCode, string uom)
        {
            return false;
        }

        public virtual bool QueryItemBatchExist(string itemCode, string batchNo)
        {
            return false;
        }

        public virtual bool QueryMemberNoExist(string memberNo)
        {
            return false;
        }

        public virtual bool QueryBranchExist(string accNo, string branchCode)
        {
            return false;
        }

        public virtual bool QueryAccNoExist(string accNo)
        {
            return false;
        }

        public virtual bool QueryParentAccNoExist(string accNo)
        {
            return false;
        }

        public virtual bool QueryTaxTypeExist(string taxType)
        {
            return false;
        }

        public virtual bool QueryWithholdingTaxCodeExist(string withholdingTaxCode)
        {
            return false;
        }

        public virtual bool QueryTariffCodeExist(string tariffCode)
        {
            return false;
        }

        public virtual bool QueryCurrencyExist(string currency)
        {
            return false;
        }

        public virtual bool QueryProjNoExist(string projNo)
        {
            return false;
        }

        public virtual bool QueryDeptNoExist(string deptNo)
        {
            return false;
        }

        public virtual bool QueryUserIDExist(string userID)
        {
            return false;
        }

        public virtual bool QueryLocationExist(string locationID)
        {
            return false;
        }

        public virtual bool QuerySalesAgentExist(string agent)
        {
            return false;
        }

        public virtual bool QueryPurchaseAgentExist(string agent)
        {
            return false;
        }

        public virtual bool QueryPaymentMethodExist(string paymentMethod)
        {
            return false;
        }

        public virtual bool QueryGSTTaxCodeExist(string taxCode)
        {
            return false;
        }

        /// <summary>
        /// Seeds id with -1 and drops whatever the virtual overload writes back. Example:
        /// ChangeItemCode("A", "B") calls the ref overload with id = -1; in the base class that
        /// call returns false and id stays -1.
        /// </summary>
        public bool ChangeItemCode(string oldItemCode, string newItemCode)
        {
            long id = -1;
            return this.ChangeItemCode(oldItemCode, newItemCode, ref id);
        }

        /// <summary>
        /// Override point for the actual rename. Because id is passed by reference, an
        /// implementation can hand a value back; the base leaves id unchanged and returns false.
        /// </summary>
        public virtual bool ChangeItemCode(string oldItemCode, string newItemCode, ref long id)
        {
            return false;
        }

        /// <summary>
        /// Same pattern as ChangeItemCode: -1 goes in and the returned id is discarded.
        /// </summary>
        public bool ChangeItemUOM(string itemCode, string oldUOM, string newUOM)
        {
            long id = -1;
            return this.ChangeItemUOM(itemCode, oldUOM, newUOM, ref id);
        }

        public virtual bool ChangeItemUOM(string itemCode, string oldUOM, string newUOM, ref long id)
        {
            return false;
        }

        /// <summary>
        /// The batch number travels with its item code, matching the pair taken by
        /// QueryItemBatchExist and GetItemBatch.
        /// </summary>
        public bool ChangeItemBatch(string itemCode, string oldBatchNo, string newBatchNo)
        {
            long id = -1;
            return this.ChangeItemBatch(itemCode, oldBatchNo, newBatchNo, ref id);
        }

        public virtual bool ChangeItemBatch(string itemCode, string oldBatchNo, string newBatchNo, ref long id)
        {
            return false;
        }

        /// <summary>
        /// The short form gives the caller only the success flag, not the id.
        /// </summary>
        public bool ChangeMemberNo(string oldMemberNo, string newMemberNo)
        {
            long id = -1;
            return this.ChangeMemberNo(oldMemberNo, newMemberNo, ref id);
        }

        public virtual bool ChangeMemberNo(string oldMemberNo, string newMemberNo, ref long id)
        {
            return false;
        }

        /// <summary>
        /// The account number is passed through unchanged next to the old and new branch codes, the
        /// same pairing used by GetBranch and QueryBranchExist.
        /// </summary>
        public bool ChangeBranch(string accNo, string oldBranchCode, string newBranchCode)
        {
            long id = -1;
            return this.ChangeBranch(accNo, oldBranchCode, newBranchCode, ref id);
        }

        public virtual bool ChangeBranch(string accNo, string oldBranchCode, string newBranchCode, ref long id)
        {
            return false;
        }

        public bool ChangeAccNo(string oldAccNo, string newAccNo)
        {
            long id = -1;
            return this.ChangeAccNo(oldAccNo, newAccNo, ref id);
        }

        /// <summary>
        /// The base returns false; IsSameAccountSection is the related check that an override can
        /// answer for the same pair of account numbers.
        /// </summary>
        public virtual bool ChangeAccNo(string oldAccNo, string newAccNo, ref long id)
        {
            return false;
        }

        public bool ChangeTaxType(string oldTaxType, string newTaxType)
        {
            long id = -1;
            return this.ChangeTaxType(oldTaxType, newTaxType, ref id);
        }

        public virtual bool ChangeTaxType(string oldTaxType, string newTaxType, ref long id)
        {
            return false;
        }

        public bool ChangeWithholdingTaxCode(string oldWithholdingTaxCode, string newWithholdingTaxCode)
        {
            long id = -1;
            return this.ChangeWithholdingTaxCode(oldWithholdingTaxCode, newWithholdingTaxCode, ref id);
        }

        public virtual bool ChangeWithholdingTaxCode(string oldWithholdingTaxCode, string newWithholdingTaxCode, ref long id)
        {
            return false;
        }

        public bool ChangeTariffCode(string oldTariffCode, string newTariffCode)
        {
            long id = -1;
            return this.ChangeTariffCode(oldTariffCode, newTariffCode, ref id);
        }

        public virtual bool ChangeTariffCode(string oldTariffCode, string newTariffCode, ref long id)
        {
            return false;
        }

        public bool ChangeCurrency(string oldCurrency, string newCurrency)
        {
            long id = -1;
            return this.ChangeCurrency(oldCurrency, newCurrency, ref id);
        }

        public virtual bool ChangeCurrency(string oldCurrency, string newCurrency, ref long id)
        {
            return false;
        }

        public bool ChangeProjNo(string oldProjNo, string newProjNo)
        {
            long id = -1;
            return this.ChangeProjNo(oldProjNo, newProjNo, ref id);
        }

        public virtual bool ChangeProjNo(string oldProjNo, string newProjNo, ref long id)
        {
            return false;
        }

        public bool ChangeDeptNo(string oldDeptNo, string newDeptNo)
        {
            long id = -1;
            return this.ChangeDeptNo(oldDeptNo, newDeptNo, ref id);
        }

        public virtual bool ChangeDeptNo(string oldDeptNo, string newDeptNo, ref long id)
        {
            return false;
        }

        /// <summary>
        /// Seeds id with -1 and discards it, like the other short forms.
        /// </summary>
        public bool ChangeUserID(string oldUserID, string newUserID)
        {
            long id = -1;
            return this.ChangeUserID(oldUserID, newUserID, ref id);
        }

        public virtual bool ChangeUserID(string oldUserID, string newUserID, ref long id)
        {
            return false;
        }

        public bool ChangeLocation(string oldLocationID, string newLocationID)
        {
            long id = -1;
            return this.ChangeLocation(oldLocationID, newLocationID, ref id);
        }

        public virtual bool ChangeLocation(string oldLocationID, string newLocationID, ref long id)
        {
            return false;
        }

        /// <summary>
        /// The agent codes are plain strings; sales and purchase agents have separate change and
        /// existence methods.
        /// </summary>
        public bool ChangeSalesAgent(string oldAgent, string newAgent)
        {
            long id = -1;
            return this.ChangeSalesAgent(oldAgent, newAgent, ref id);
        }

        public virtual bool ChangeSalesAgent(string oldAgent, string newAgent, ref long id)
        {
            return false;
        }

        public bool ChangePurchaseAgent(string oldAgent, string newAgent)
        {
            long id = -1;
            return this.ChangePurchaseAgent(oldAgent, newAgent, ref id);
        }

        public virtual bool ChangePurchaseAgent(string oldAgent, string newAgent, ref long id)
        {
            return false;
        }

        public bool ChangePaymentMethod(string oldPaymentMethod, string newPaymentMethod)
        {
            long id = -1;
            return this.ChangePaymentMethod(oldPaymentMethod, newPaymentMethod, ref id);
        }

        /// <summary>
        /// Like every other ref overload in this class, the base version returns false and leaves
        /// id as it was passed in.
        /// </summary>
        public virtual bool ChangePaymentMethod(string oldPaymentMethod, string newPaymentMethod, ref long id)
        {
            return false;
        }
    }
}
