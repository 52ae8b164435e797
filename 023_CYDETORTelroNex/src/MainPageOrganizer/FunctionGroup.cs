/*
 * Keeps the functions and reports of one main-page group and turns them into comma-separated name
 * lists. FunctionInfo and ReportInfo pair a name with an optional DelegateFunctionVisible
 * callback, and a null callback counts as visible. FunctionGroup stores both kinds in ArrayLists
 * in the order they were added. Its properties and filter methods walk those lists, ask each item
 * IsVisible, join the names with commas and cut the final comma. FilteredFunctions and
 * FilteredReports take a saved comma list and drop names whose items are now hidden.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using CYDETOR.TelroNex.HomePage;

namespace CYDETOR.TelroNex.MainPageOrganizer
{
    /// <summary>
    /// Result of FilteredFunctions: the cleaned saved list, and that same list followed by the
    /// other visible functions.
    /// </summary>
    public struct FunctionTypeString
    {
        public string strLinkFunc;
        public string strFilteredFunc;
        public FunctionTypeString(string linkFunc,string filteredFunc)
        {
            strLinkFunc=linkFunc;
            strFilteredFunc=filteredFunc;
        }
    }
	// 功能表
	public struct FunctionInfo
	{
		#region 私有字段

		private string myFunctionName;
		private System.Drawing.Image myImage;
		private bool myDefaultVisible;
		private DelegateFunctionVisible myVisibleFunction;

		#endregion

		#region 构造函数

		public FunctionInfo(string aFunctionName, System.Drawing.Image aImage, bool aDefaultVisible, DelegateFunctionVisible aVisibleFunction)
		{
			if (aFunctionName == null) throw new NullReferenceException("aFunctionName");
			// A null image is replaced by the home page's default icon, so callers get an image
			// for the item instead of null.
			if (aImage == null) myImage = FormHome.DefaultIcon;
			else myImage = aImage;

			myFunctionName = aFunctionName;
			myDefaultVisible = aDefaultVisible;
			myVisibleFunction = aVisibleFunction;
		}

		#endregion

		#region 属性

		/// <summary>
		/// 功能名称
		/// </summary>
		public string FunctionName
		{
			get { return myFunctionName; }
		}

		/// <summary>
		/// 功能图标
		/// </summary>
		public System.Drawing.Image Image
		{
			get { return myImage; }
		}

		/// <summary>
		/// 是否缺省显示
		/// </summary>
		public bool DefaultVisible
		{
			get { return myDefaultVisible; }
		}

		/// <summary>
		/// 传回此项目是否显示的Function
		/// </summary>
		public DelegateFunctionVisible VisibleFunction
		{
			get { return myVisibleFunction; }
			set { myVisibleFunction = value; }
		}

		#endregion

		/// <summary>
		/// The callback runs on every call, so an item can change between shown and hidden over
		/// time.
		/// </summary>
		public bool IsVisible()
		{
			if (myVisibleFunction == null) return true;
			return myVisibleFunction.Invoke();
		}
	}

	// 报告表
	public struct ReportInfo
	{
		#region 私有字段

		private string myReportName;
		private DelegateFunctionVisible myVisibleFunction;

		#endregion

		#region 构造函数

		public ReportInfo(string aReportName, DelegateFunctionVisible aVisibleFunction)
		{
			myReportName = aReportName;
			myVisibleFunction = aVisibleFunction;
		}

		#endregion

		public bool IsVisible()
		{
			if (myVisibleFunction == null) return true;
			return myVisibleFunction.Invoke();
		}

		#region 属性

		/// <summary>
		/// 报告名称
		/// </summary>
		public string ReportName
		{
			get { return myReportName; }
		}		

		#endregion
	}

	public class FunctionGroup
	{
		#region 私有字段

		private ArrayList myArrFunction;
		private ArrayList myArrReport;
		private string myGroupName;

		#endregion

		#region 构造函数

		public FunctionGroup(string gName)
		{
			myArrFunction = new ArrayList();
			myArrReport = new ArrayList();

			myGroupName = gName;
		}

		#endregion

		#region 属性

		public string GroupName
		{
			get { return myGroupName; }
		}

		/// <summary>
		/// Returns the live list rather than a copy, so changes made through it affect every later
		/// list and filter.
		/// </summary>
		public ArrayList ArrFunction
		{
			get { return myArrFunction; }
		}

		public ArrayList ArrReport
		{
			get { return myArrReport; }
		}

		/// <summary>
		/// 缺省显示的功能
		/// </summary>
		public string DefaultFunctions
		{
			get { return GetDefaultFunctions(); }
		}

		/// <summary>
		/// 所有功能列表
		/// </summary>
		public string AllFunctions
		{
			get { return GetAllFunctions(); }
		}

		/// <summary>
		/// 所有报告列表
		/// </summary>
		public string AllReports
		{
			get { return GetAllReports(); }
		}
        /// <summary>
        /// 所有可见报告列表
        /// </summary>
        public string AllVisibleReports
        {
            get { return GetAllVisibleReports(); }
        }
		
		/// <summary>
		/// 图片列表
		/// </summary>
		public System.Drawing.Image[] FunctionImage
		{
			get { return GetFunctionImage(); }
		}

		#endregion

		#region method

		/// <summary>
		/// 增加功能项目
		/// </summary>
		public void AddFunction(string functionName, System.Drawing.Image image, bool defaultVisible, DelegateFunctionVisible VisibleFunction)
		{
			FunctionInfo fi = new FunctionInfo(functionName, image, defaultVisible, VisibleFunction);
			myArrFunction.Add(fi);
		}

		/// <summary>
		/// 将某项功能移除
		/// </summary>
		public void RemoveFunction(string functionName)
		{
			// Blank names return at once. Looping over a copy lets matches be removed from
			// myArrFunction without breaking the loop. Every entry with that name is removed,
			// because each copied struct equals its stored original field by field.
			if (functionName.Trim().Length == 0) return;
			FunctionInfo[] arr = new FunctionInfo[myArrFunction.Count];
			myArrFunction.CopyTo(arr);
			foreach (FunctionInfo fi in arr)
			{
				if (fi.FunctionName == functionName)
				{
					myArrFunction.Remove(fi);
				}
			}
		}

		/// <summary>
		/// 增加报告项目
		/// </summary>
		public void AddReport(string reportName, DelegateFunctionVisible VisibleFunction)
		{
			ReportInfo ri = new ReportInfo(reportName, VisibleFunction);
			myArrReport.Add(ri);
		}

		#endregion
	
		/// <summary>
		/// An item needs both the default flag and current visibility. For example, A (default,
		/// visible), B (default, hidden) and C (not default) give "A".
		/// </summary>
		private string GetDefaultFunctions()
		{
			string strFunctionList = string.Empty;
			foreach (FunctionInfo fi in myArrFunction)
			{
				if (fi.DefaultVisible && fi.IsVisible()) strFunctionList += fi.FunctionName + ",";
			}
			if (strFunctionList.Length > 0) strFunctionList = strFunctionList.Substring(0, strFunctionList.Length - 1);
			return strFunctionList;
		}

		private string GetAllFunctions()
		{
			string strFunctionList = string.Empty;
			foreach (FunctionInfo fi in myArrFunction)
			{
				strFunctionList += fi.FunctionName + ",";
			}
			if (strFunctionList.Length > 0) strFunctionList = strFunctionList.Substring(0, strFunctionList.Length - 1);
			return strFunctionList;
		}

        /// <summary>
        /// Trace: for "B,,A" with functions A visible, B hidden and C visible, the saved list
        /// becomes [B,A] and then [A], and the visible list is [A,C]. The first result is "A". The
        /// second starts "A," and appends C, giving "A,C". Saved order is kept, and the remaining
        /// visible names follow in the order they were added.
        /// </summary>
        public FunctionTypeString FilteredFunctions(string myLinkFunc)
        {
            string strLinkFunction = string.Empty;
            string strFilteredFunction = string.Empty;
            string[] arrLinkFunction = myLinkFunc.Split(',');
            ArrayList lstLink = new ArrayList();
            ArrayList lstFilteredFunction = new ArrayList();
            foreach (string str in arrLinkFunction){            
                // This drops empty pieces left by doubled or trailing commas.
                if (str != "" && str !=null){                
                    lstLink.Add(str);                
                }                
            }
            foreach (FunctionInfo fi in myArrFunction)
            {
                int index = lstLink.IndexOf(fi.FunctionName);
                if (fi.IsVisible())
                {
                    lstFilteredFunction.Add(fi.FunctionName);   
                }                
                // Only names that match a hidden function are removed, so names matching no
                // function stay in the link list.
                if (!fi.IsVisible() && index != -1){
                    lstLink.Remove(fi.FunctionName);
                }
            }
            strLinkFunction = string.Empty;
            foreach (string str in lstLink){
                strLinkFunction += str + ",";
            }
            if (strLinkFunction.Length > 0) strLinkFunction = strLinkFunction.Substring(0, strLinkFunction.Length - 1);
            strFilteredFunction = strLinkFunction + ",";
            foreach (string str in lstFilteredFunction)
            {
                if (lstLink.IndexOf(str) == -1)
                { 
                    strFilteredFunction += str + ",";
                }
            }
            if (strFilteredFunction.Length > 0) strFilteredFunction = strFilteredFunction.Substring(0, strFilteredFunction.Length - 1);
            return new FunctionTypeString(strLinkFunction,strFilteredFunction);
        }

		/// <summary>
		/// Images come out in the same order as the AllFunctions names, so index i of one matches
		/// index i of the other.
		/// </summary>
		private System.Drawing.Image[] GetFunctionImage()
		{
			System.Drawing.Image[] arrImg = new System.Drawing.Image[myArrFunction.Count];
			int index = -1;
			foreach (FunctionInfo fi in myArrFunction)
			{
				arrImg[++index] = fi.Image;
			}
			return arrImg;
		}

		private string GetAllReports()
		{
			string strReportList = string.Empty;
			foreach (ReportInfo ri in myArrReport)
			{
				strReportList += ri.ReportName + ",";
			}
			if (strReportList.Length > 0) strReportList = strReportList.Substring(0, strReportList.Length - 1);
			return strReportList;
		}

        /// <summary>
        /// Works like GetAllReports but skips reports whose callback currently returns false.
        /// </summary>
        private string GetAllVisibleReports()
        {
            string strReportList = string.Empty;
            foreach (ReportInfo ri in myArrReport)
            {
                if (ri.IsVisible()) strReportList += ri.ReportName + ",";                
            }
            if (strReportList.Length > 0) strReportList = strReportList.Substring(0, strReportList.Length - 1);
            return strReportList;
        }

		/// <summary>
		/// Unlike FilteredFunctions, this keeps empty pieces and appends nothing; it only removes
		/// names of hidden reports. For example, "R1,R2" with R2 hidden returns "R1".
		/// </summary>
		public string FilteredReports(string myReportLink)
		{
			#region 1. 刨去所有不显示的项目
			string [] arrReportLinks = myReportLink.Split(',');
			ArrayList lstLinks = new ArrayList();
			foreach (string str in arrReportLinks)
			{				
				lstLinks.Add(str);				
			}
               
			foreach (ReportInfo ri in myArrReport)
			{
				int index = lstLinks.IndexOf(ri.ReportName);
				if (!ri.IsVisible() && index != -1)
				{
					// ArrayList.Remove drops only the first occurrence, so a name that appears
					// twice in the input keeps one copy.
					lstLinks.Remove(ri.ReportName);
				}
			}
			myReportLink = string.Empty;
			foreach (string str in lstLinks)
			{				
				myReportLink += str + ",";				
			}
			if (myReportLink.Length > 0) myReportLink = myReportLink.Substring(0, myReportLink.Length - 1);
			#endregion
									
			return myReportLink;
		}
	}
}
