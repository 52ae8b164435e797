using System;
using System.Windows.Forms;
using CYDETOR.Data;

namespace CYDETOR.TelroNex.UDF
{
	/// <summary>
	/// Editor of a System custom field shown with its label: a lookup of codes and, beside it, the
	/// description of the chosen code read from TableName (IDColumn, DescriptionColumn). UDFUtil
	/// binds LookUpEdit to the field and fills TableName and the column names.
	/// </summary>
	public class UCSystemUDF : UserControl
	{
		private DevExpress.XtraEditors.LookUpEdit myLookUpEdit;
		private Label myLabelDescription;
		private DBSetting myDBSetting;
		private string myTableName;
		private string myIDColumn;
		private string myDescriptionColumn;

		public DevExpress.XtraEditors.LookUpEdit LookUpEdit
		{
			get { return myLookUpEdit; }
		}

		public DBSetting DBSetting
		{
			get { return myDBSetting; }
			set { myDBSetting = value; UpdateDescription(); }
		}

		public string TableName
		{
			get { return myTableName; }
			set { myTableName = value; UpdateDescription(); }
		}

		public string IDColumn
		{
			get { return myIDColumn; }
			set { myIDColumn = value; UpdateDescription(); }
		}

		public string DescriptionColumn
		{
			get { return myDescriptionColumn; }
			set { myDescriptionColumn = value; UpdateDescription(); }
		}


		public UCSystemUDF()
		{
			myLookUpEdit = new DevExpress.XtraEditors.LookUpEdit();
			myLabelDescription = new Label();
			SuspendLayout();
			myLookUpEdit.Location = new System.Drawing.Point(0, 0);
			myLookUpEdit.Size = new System.Drawing.Size(150, 20);
			myLookUpEdit.Name = "lookUpEdit";
			myLookUpEdit.EditValueChanged += new EventHandler(LookUpEdit_EditValueChanged);
			myLabelDescription.Location = new System.Drawing.Point(156, 3);
			myLabelDescription.Size = new System.Drawing.Size(150, 17);
			myLabelDescription.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right;
			myLabelDescription.AutoEllipsis = true;
			myLabelDescription.Name = "labelDescription";
			Controls.Add(myLookUpEdit);
			Controls.Add(myLabelDescription);
			Name = "UCSystemUDF";
			Size = new System.Drawing.Size(310, 21);
			ResumeLayout(false);
		}

		private void LookUpEdit_EditValueChanged(object sender, EventArgs e)
		{
			UpdateDescription();
		}

		/// <summary>
		/// Shows the description of the current code; empty when the code, the table or the
		/// database is not known, or the code has no row.
		/// </summary>
		private void UpdateDescription()
		{
			string text = string.Empty;
			object code = myLookUpEdit.EditValue;
			if (myDBSetting != null && !string.IsNullOrEmpty(myTableName) && !string.IsNullOrEmpty(myIDColumn)
				&& !string.IsNullOrEmpty(myDescriptionColumn) && code != null && !(code is DBNull) && code.ToString().Length > 0)
			{
				try
				{
					string sql = "SELECT " + Quote(myDescriptionColumn) + " FROM " + Quote(myTableName) + " WHERE " + Quote(myIDColumn) + "=?";
					object o = myDBSetting.ExecuteScalar(sql, code);
					if (o != null && !(o is DBNull))
						text = o.ToString();
				}
				catch (Exception)
				{
					// The description is only a hint beside the code; a failed read leaves it blank.
				}
			}
			myLabelDescription.Text = text;
		}

		private static string Quote(string name)
		{
			return "[" + name.Replace("]", "]]") + "]";
		}
	}
}
