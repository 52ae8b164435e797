/*
 * Presents one row of the managed-database table as typed properties for server, login, backup
 * folders, company and version settings. Every property reads or writes the wrapped DataRow
 * directly, so an edit changes the row held by the owning manager and not a copy. The password is
 * stored encrypted and decrypted on read. The remark colour is stored as an ARGB integer. A
 * localized exception for an invalid management file is declared alongside.
 */
using System;
using System.Text;
using System.Configuration;
using CYDETOR.Data;
using CYDETOR.Application;
using System.Drawing;
using CYDETOR.Localization;
using System.Data;

namespace CYDETOR.Configuration
{
	#region DatabaseInfo class

	/// <summary>
	/// 定义数据库管理工具中每个受管理的数据库信息
	/// </summary>
	public class DatabaseInfo
	{
		private DatabaseManager myManager;
		/// <summary>
		/// The backing row. Every property below reads and writes its columns by name, so the row
		/// must carry each of these columns or the DataRow indexer throws.
		/// </summary>
		private DataRow myRow;

		internal DatabaseInfo(DatabaseManager manager, DataRow r)
		{
			myManager = manager;
			myRow = r;
		}

		#region Properties

		/// <summary>
		/// 获取当前数据库信息所属的DatabaseManager
		/// </summary>
		public DatabaseManager Manager
		{
			get{return myManager;}
		}

		/// <summary>
		/// 获取数据库信息对应的DataRow
		/// </summary>
		public DataRow Row
		{
			get{return myRow;}
		}

		/// <summary>
		/// 服务器名
		/// </summary>
		public string ServerName
		{
			// ToString on a DBNull column value gives an empty string, so an unset text column
			// reads as "" and not as null.
			get{return myRow["ServerName"].ToString();}
			set{myRow["ServerName"] = value;}
		}

		/// <summary>
		/// 系统管理员帐号
		/// </summary>
		public string SAName
		{
			get{return myRow["SAName"].ToString();}
			set{myRow["SAName"] = value;}
		}

		/// <summary>
		/// 系统管理员密码
		/// </summary>
		public string SAPassword
		{
			get
			{
				try
				{
					// Any exception from decryption is swallowed, so callers see an empty password
					// instead of an error.
					return DatabaseManager.DecryptPassword( myRow["SAPassword"].ToString() );
				}
				catch
				{
					return "";
				}
			}
			set{myRow["SAPassword"] = DatabaseManager.EncryptPassword( value );}
		}

		/// <summary>
		/// 数据库名
		/// </summary>
		public string DatabaseName
		{
			get{return myRow["DatabaseName"].ToString();}
			set{myRow["DatabaseName"] = value;}
		}

		/// <summary>
		/// 服务器端备份文件存储目录
		/// </summary>
		public string ServerBackupFolder
		{
			get{return myRow["ServerBackupFolder"].ToString();}
			set{myRow["ServerBackupFolder"] = value;}
		}

		/// <summary>
		/// 客户端备份文件存储目录
		/// </summary>
		public string ClientBackupFolder
		{
			get{return myRow["ClientBackupFolder"].ToString();}
			set{myRow["ClientBackupFolder"] = value;}
		}

		/// <summary>
		/// 公司名称
		/// </summary>
		public string CompanyName
		{
			get{return myRow["CompanyName"].ToString();}
			set{myRow["CompanyName"] = value;}
		}

		/// <summary>
		/// 用于显示在“公司名称”之后的备注信息
		/// </summary>
		public string Remark
		{
			get{return myRow["Remark"].ToString();}
			set{myRow["Remark"] = value;}
		}

		/// <summary>
		/// 带备注信息的完整公司名称
		/// </summary>
		public string FullCompanyName
		{
			get
			{
				// Example: CompanyName "North" with Remark "test" gives "North [test]"; an empty
				// Remark gives just "North".
				if (Remark.Length > 0)
				{
					return CompanyName + " [" + Remark + "]";
				}
				return CompanyName;
			}
		}

		/// <summary>
		/// 备注文字的颜色
		/// </summary>
		public Color RemarkColor
		{
			get
			{
				// A null column maps to ARGB 0, which is fully transparent black; otherwise the
				// stored integer written by the setter is turned back into a colour.
				return Color.FromArgb( myRow.IsNull( "RemarkColor" ) ? 0 : System.Convert.ToInt32( myRow["RemarkColor"] ) );
			}
			set
			{
				myRow["RemarkColor"] = value.ToArgb();
			}
		}

		/// <summary>
		/// 数据库正在使用的管理信息数据结构版本
		/// </summary>
		public string DatabaseVersion
		{
			get{return myRow["DatabaseVersion"].ToString();}
			set{myRow["DatabaseVersion"] = value;}
		}

		/// <summary>
		/// 指示数据库管理程序是否已注册到目标SQL Server服务器
		/// </summary>
		public bool IsRegistered
		{
			get{return CYDETOR.Data.Convert.ToBoolean( myRow["IsRegistered"] );}
			set{this.myRow["IsRegistered"] = value;}
		}

		#endregion
	}

	#endregion

	#region Exceptions 

	#region InvalidDatabaseManagementFileException

	public class InvalidDatabaseManagementFileException : AppException
	{
		public InvalidDatabaseManagementFileException(string applicationName) : base(Localizer.GetString(DatabaseManagerStringId.InvalidDatabaseManagementFile, applicationName))
		{
		}
	}

	#endregion

	#endregion
}
