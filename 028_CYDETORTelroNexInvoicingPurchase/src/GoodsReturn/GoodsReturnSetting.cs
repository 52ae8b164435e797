/*
 * Groups three public fields of goods-return preferences in a class marked Serializable.
 */
using System;
using CYDETOR.Data;
using CYDETOR.Application;
using System.Xml.Serialization;

namespace CYDETOR.TelroNex.Invoicing.Purchase.GoodsReturn
{
	[Serializable()]
	public class GoodsReturnSetting
	{
		public bool CheckKeepAfterSave;
		public bool MaximizeWindow;
		public int InstantInfoHeight;
	}
}
