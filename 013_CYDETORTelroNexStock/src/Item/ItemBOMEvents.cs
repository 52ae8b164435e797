/*
 * Argument objects handed to ItemBOM script hooks. ItemBomEntity builds
 * MasterColumnChangedEventArgs, DetailColumnChangedEventArgs and ItemBomNewDetailEventArgs when
 * columns change or a detail is added. The before/on save and delete classes share
 * ItemBomEventArgs, and the before kinds let a script set an internal abort flag and an error
 * message. Every class reaches DBSetting through the entity it wraps.
 */
using System;
using System.Data;
using CYDETOR;
using CYDETOR.TelroNex;
using CYDETOR.Data;
using CYDETOR.TelroNex.Stock;
using CYDETOR.TelroNex.Stock.Item;

namespace CYDETOR.TelroNex.Stock.Item
{
	// ************************************************************************
	// To be raised by ItemBom class, used as Business Application Building blocks
	// ************************************************************************

	// Provide common event arg to all ItemBom event.
	// Even ArgsType = EntityType + EventArgs = ItemBomEventArgs
	[Serializable]
	public class ItemBomEventArgs
	{
		private ItemBomEntity myEntity ;

		internal ItemBomEventArgs ( ItemBomEntity entity ) 
		{
			myEntity = entity ;
		}
		public DBSetting DBSetting { get { return myEntity.DBSetting; } }
		public ItemBomEntity ItemBom { get { return myEntity; } }
	}

	[Serializable]
	public class ItemBomBeforeSaveEventArgs : ItemBomEventArgs
	{
		/// <summary>
		/// This field is internal, so only code in this assembly reads the flag that AbortSave
		/// sets; nothing here clears it once set.
		/// </summary>
		internal bool myAbort ;
		private string myErrorMessage = "";

		internal ItemBomBeforeSaveEventArgs(DBSetting dbSetting, ItemBomEntity entity ):  base(entity)  
		{
		}
		
		public string ErrorMessage { get { return myErrorMessage ; } set { myErrorMessage = value ; } } 
			 
		public void AbortSave() { myAbort = true ; } 
	} 

	[Serializable]
	public class ItemBomOnSaveEventArgs : ItemBomEventArgs
	{
		internal ItemBomOnSaveEventArgs( DBSetting dbSetting, ItemBomEntity entity ) : base(entity)
		{
		}
	}

	[Serializable]
	public class ItemBomBeforeDeleteEventArgs : ItemBomEventArgs
	{
		/// <summary>
		/// Set by AbortDelete and readable only within this assembly, as with the save variant.
		/// </summary>
		internal bool myAbort ;
		private string myErrorMessage = "";

		internal ItemBomBeforeDeleteEventArgs(DBSetting dbSetting, ItemBomEntity entity):  base(entity) {}
		
		public string ErrorMessage { get { return myErrorMessage ; } set { myErrorMessage = value ; } } 
		
	 	public void AbortDelete() { myAbort = true ; } 
	} 

	[Serializable]
	public class ItemBomOnDeleteEventArgs : ItemBomEventArgs
	{
		internal ItemBomOnDeleteEventArgs(DBSetting dbSetting, ItemBomEntity entity) :  base(entity) {}
	}

	[Serializable]
	public class MasterColumnChangedEventArgs
	{
		private ItemBomEntity myEntity ;
		private string myColumnName;
		internal MasterColumnChangedEventArgs( string columnName, ItemBomEntity entity)
		{
			myEntity = entity;
			myColumnName = columnName;
		}
		public DBSetting DBSetting { get { return myEntity.DBSetting; } }
		public string ChangedColumnName{get {return myColumnName;}}
		/// <summary>
		/// Each read constructs a new ItemBomEntity over the same DataSet. That constructor
		/// attaches its own ColumnChanged handlers to the shared tables and reads the registry, so
		/// repeated reads add further handlers; the ItemBomEntity property on
		/// DetailColumnChangedEventArgs returns the original instance instead.
		/// </summary>
		public ItemBomEntity MasterRecord{get {return new ItemBomEntity(myEntity.Data, myEntity.DBSetting);}}
	}

	[Serializable]
	public class DetailColumnChangedEventArgs
	{
		private ItemBomEntity myEntity;
		private string myColumnName;
		private DataRow myDetailRow;
		internal DetailColumnChangedEventArgs(string columnName, ItemBomEntity entity, DataRow detailRow)
		{
			myEntity = entity;
			myColumnName = columnName;
			myDetailRow = detailRow;
		}
		public DBSetting DBSetting { get { return myEntity.DBSetting; } }
		public string ChangedColumnName{get {return myColumnName;}}
		public ItemBomEntity MasterRecord{get {return new ItemBomEntity(myEntity.Data, myEntity.DBSetting);}}
		public ItemBomEntity ItemBomEntity {get{return myEntity;}}
		/// <summary>
		/// Wraps the changed row passed in by the detail ColumnChanged handler in a new
		/// SubItemBomEntity on each read.
		/// </summary>
		public SubItemBomEntity CurrentDetailRecord {get{return new SubItemBomEntity(myDetailRow, myEntity.Data, myEntity.DBSetting);}}
	}

	[Serializable]
	public class ItemBomNewDetailEventArgs
	{
		private ItemBomEntity myEntity;
		private DataRow myDetailRow;
		internal ItemBomNewDetailEventArgs(DataRow detailRow, ItemBomEntity entity)
		{
			myEntity = entity;
			myDetailRow = detailRow;
		}
		public DBSetting DBSetting { get { return myEntity.DBSetting; } }
		public ItemBomEntity MasterRecord{get {return new ItemBomEntity(myEntity.Data, myEntity.DBSetting);}}
		/// <summary>
		/// The row is already in SubItemBomTable when this argument is built, so the wrapped record
		/// is live.
		/// </summary>
		public SubItemBomEntity CurrentDetailRecord {get{return new SubItemBomEntity(myDetailRow, myEntity.Data, myEntity.DBSetting);}}
	}
	
}
