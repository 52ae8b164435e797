/*
 * Declares DataType, six data kinds ordered VarChar through Custom.
 */
namespace CYDETOR.TelroNex.UDF.Data {
	using System;
	using CYDETOR.Data;

	#region Enum DataType
	public enum DataType
	{
		VarChar, Decimal, Integer, DateTime, Text, Custom
	}
	#endregion
}
