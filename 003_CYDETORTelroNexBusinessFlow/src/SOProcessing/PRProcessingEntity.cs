/*
 * Wraps one purchase-request processing row as typed properties and manages its purchase-order
 * child rows in the same DataSet. Every getter and setter reads or writes the wrapped DataRow
 * directly, so edits show up at once in the shared table. Children sit in the
 * PurchaseRequestProcessingPO table and point back to this row through PRPKey, which NewDetail
 * fills with this row's DocKey.
 */
using System;
using System.Data;

using CYDETOR.TelroNex.Authentication;
using CYDETOR.TelroNex.RegistryID.PrimaryKeyID;
using CYDETOR.Data;
using Convert = CYDETOR.Data.Convert;

namespace CYDETOR.TelroNex.BusinessFlow.SOProcessing
{
	#region PRProcessingEntity
	public class PRProcessingEntity
	{
		/// <summary>
		/// The wrapped row. Data and PRProcessingPOTable are reached through its table, so the row
		/// must belong to a table that sits in a DataSet.
		/// </summary>
		private DataRow myRow;
		private DBSetting myDBSetting;

		public DataTable PRProcessingTable
		{
			get { return myRow.Table; }
		}

		public DataSet Data
		{
			get { return PRProcessingTable.DataSet; }
		}

		public DataTable PRProcessingPOTable
		{
			get { return this.Data.Tables["PurchaseRequestProcessingPO"]; }
		}

		public PRProcessingEntity(DataRow row, DBSetting dbSetting)
		{
			myRow = row;
			myDBSetting = dbSetting;
		}

		public long DocKey
		{
			get { return Convert.ToInt64(myRow["DocKey"]); }
		}

		public string FromDocType
		{
			get { return myRow["FromDocType"].ToString(); }
		}

		public long FromDtlKey
		{
			get { return Convert.ToInt64(myRow["FromDtlKey"]); }
		}

		public long FromDocKey
		{
			get { return Convert.ToInt64(myRow["FromDocKey"]); }
		}

		public string ItemCode
		{
			get { return myRow["ItemCode"].ToString(); }
			set { myRow["ItemCode"] = value; }
		}

		public string Description
		{
			get { return myRow["Description"].ToString(); }
			set { myRow["Description"] = value; }
		}

		public string SODescription
		{
			// Read-only here; nothing in this class writes SODescription.
			get { return myRow["SODescription"].ToString(); }
		}

        public string Remark
        {
            get { return myRow["Remark"].ToString(); }
            set { myRow["Remark"] = value; }
        }

		public string FurtherDescription
		{
			get { return myRow["FurtherDescription"].ToString(); }
			set { myRow["FurtherDescription"] = value; }
		}

		public string DeliveryDate
		{
			get { return myRow["DeliveryDate"].ToString(); }
			set { myRow["DeliveryDate"] = value; }
		}

		public string Location
		{
			get { return myRow["Location"].ToString(); }
			set { myRow["Location"] = value; }
		}

		public string ProjNo
		{
			get { return myRow["ProjNo"].ToString(); }
			set { myRow["ProjNo"] = value; }
		}

		public string DeptNo
		{
			get { return myRow["DeptNo"].ToString(); }
			set { myRow["DeptNo"] = value; }
		}

		public string CreditorCode
		{
			get { return myRow["CreditorCode"].ToString(); }
			set { myRow["CreditorCode"] = value; }
		}

		public decimal RequestQty
		{
            get { return Convert.ToDecimal(myRow["RequestQty"]); }
            set { myRow["RequestQty"] = value; }
		}

		public string RequestUOM
		{
            get { return myRow["RequestUOM"].ToString(); }
			set { myRow["RequestUOM"] = value; }
		}

		public string Summary
		{
            get { return myRow["Summary"].ToString(); }
            set { myRow["Summary"] = value; }
        }

		#region Purchase Request Processing PO Items
		/// <summary>
		/// Builds one PO child from the current header values. Creditor, item, quantity and UOM are
		/// copied as they stand now, so later edits to the header do not reach children already
		/// made. DocKey comes from the registry's global key counter, OrderRate starts at 1 and KIV
		/// at false.
		/// </summary>
		public PRProcessingPOEntity NewDetail()
		{
			DataRow row = PRProcessingPOTable.NewRow();

			row.BeginEdit();
			row["DocKey"] = DBRegistry.Create(myDBSetting).IncOne(new GlobalUniqueKey());
			row["PRPKey"] = myRow["DocKey"];
			row["FromDocType"] = myRow["FromDocType"];
			row["FromDtlKey"] = myRow["FromDtlKey"];
			row["FromDocKey"] = myRow["FromDocKey"];
			row["CreditorCode"] = myRow["CreditorCode"];
			row["ItemCode"] = myRow["ItemCode"];
			row["OrderQty"] = myRow["RequestQty"];
			row["OrderUOM"] = myRow["RequestUOM"];
			row["OrderRate"] = 1.0m;
			row["KIV"] = CYDETOR.Data.Convert.BooleanToText(false);
			// The login user is looked up for both the created and the last-modified user IDs, and
			// LastUpdate starts at 1.
			row["CreatedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
			row["CreatedTimeStamp"] = DateTime.Now;
			row["LastModified"] = DateTime.Now;
			row["LastModifiedUserID"] = UserAuthentication.GetOrCreate(myDBSetting).LoginUserID;
			row["LastUpdate"] = 1;
			row.EndEdit();

			// The row is added only after EndEdit, so it enters the table with all fields already
			// set.
			PRProcessingPOTable.Rows.Add(row);

			return new PRProcessingPOEntity(row);
		}

		public PRProcessingPOEntity GetDetail(long docKey)
		{
			// Find searches by the table's primary key and gives null when nothing matches, so an
			// unknown key returns null instead of throwing.
			DataRow row = PRProcessingPOTable.Rows.Find(docKey);
			if (row == null)
				return null;
			else
				return new PRProcessingPOEntity(row);
		}

		public void DeleteDetail(long docKey)
		{
			// An unknown key does nothing. A row in Added state is removed from the table outright
			// by Delete; any other row is only marked Deleted and stays in the table until changes
			// are accepted.
			DataRow row = PRProcessingPOTable.Rows.Find(docKey);
			if (row != null)
			{
				row.Delete();
			}
		}

        #endregion
    }
    #endregion
}
