/*
 * Wraps one disposal record held in row 0 of the first table of a DataSet from FADisposal. Its
 * properties read and write that row directly, and Save hands the entity back to
 * FADisposal.SaveEntity, which checks the account and writes the table.
 */
using System;
using System.Data;

using CYDETOR.Localization;
using System.ComponentModel;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.GL.FADisposal {
    public class FADisposalEntity {
        #region Private Variables
        private FADisposal myFADisposal;

        internal DataSet myDs;
        private DataRow myRow;
        #endregion

        public FADisposalEntity(FADisposal aFADisposal, DataSet aDs) {
            myFADisposal = aFADisposal;
            myDs = aDs;

            // The row is fixed at construction. Tables[0] must already hold at least one row, or
            // this indexer throws.
            myRow = myDs.Tables[0].Rows[0];
        }

        public void Save() {
            myFADisposal.SaveEntity(this);
        }

        #region Public Properties
        public DataTable dtblFADisposal {
            get {
                return myDs.Tables[0];
            }
        }

        public FADisposal FADisposal {
            get {
                return myFADisposal;
            }
        }

        public bool IsModified {
            get {
                // GetChanges returns null only when no row has pending changes. A row added by
                // NewEntity counts as a change, so a new entity reports true until its changes are
                // accepted.
                return (myDs.GetChanges() != null);
            }
        }

        public string GetCurrencyCode(String FAAcc) {
            return myFADisposal.FACurrencyCode(FAAcc);
        }
   
        #endregion

        #region Data Column Access Methods
        /// <summary>
        /// This property is read-only. NewEntity sets it to -1, and the key assigned on save goes
        /// to the browse cache, not to this row.
        /// </summary>
        public object disposalKey {
            get {
                return myRow["disposalKey"];
            }
        }
        
        public object FAAccNo {
            get {
                return myRow["FixedAssetAccNo"];
            }
            set {
                myRow["FixedAssetAccNo"] = value;
            }
        }

        public object Description {
            get {
                return myRow["Description"];
            }
            set {
                myRow["Description"] = value;
            }
        }

        public object DisposalValue {
            get {
                return myRow["DisposalValue"];
            }
            set {
                myRow["DisposalValue"]  = value;
            }
        }
        #endregion
    }
}
