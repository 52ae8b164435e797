/*
 * Plain field holders with no behavior; the ArrayLists are untyped, and each LayoutItem pairs two
 * Windows Forms controls.
 */
using System.Collections;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.UDF
{
	public class Layout
	{
		public ArrayList Pages;

		public Layout()
		{
		}
	}

	public class LayoutPage
	{
		public string Title;
		public ArrayList Items;
	}

	public class LayoutItem
	{
		public Control Label;
		public Control Ctrl;
	}
}
