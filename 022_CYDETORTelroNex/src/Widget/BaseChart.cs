/*
 * Base for chart widgets that compute a DataTable and hand it to a chart control, either inline or
 * on a background thread. Subclasses override CalculateChartData and SetupChartControl; the
 * defaults return null and do nothing, so the base class draws nothing.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using CYDETOR.Data;
using DevExpress.XtraCharts;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Widget
{
	public class BaseChart : BaseWidget
	{
		public BaseChart(DBSetting dbSetting, Type criteriaType, byte[] criteriaData)
			: base(dbSetting, criteriaType, criteriaData)
		{
		}

		/// <exclude />
		protected delegate void SetupChartControlDelegate (ChartControl chartControl, DataTable table);

		public void AsyncLoadChartData(ChartControl chartControl)
		{
			if (chartControl == null)
				throw new ArgumentNullException ("chartControl");

			// A background thread does not keep the process alive while a calculation is pending;
			// the thread is named after the runtime widget type.
			Thread thread = new Thread(
				delegate()
				{
					// Errors from computing the data, from the checks or from direct setup are swallowed.
					// Setup queued by BeginInvoke runs later and is not covered by this catch.
					try
					{
						DataTable table = CalculateChartData();
						if (table != null)
						{
							// If the control has no handle yet, or was disposed before the data
							// arrived, the table is dropped and nothing is drawn.
							if (chartControl.IsHandleCreated && (!chartControl.IsDisposed))
							{
								if (chartControl.InvokeRequired)
								{
									chartControl.BeginInvoke(new SetupChartControlDelegate(SetupChartControl), chartControl, table);
								}
								else
								{
									SetupChartControl(chartControl, table);
								}
							}
						}
					}
					catch
					{
					}
				}
				);
			thread.Name = this.GetType().Name;
			thread.IsBackground = true;
			thread.Start();
		}
		
		public void LoadChartData(ChartControl chartControl)
		{
			if (chartControl == null)
				throw new ArgumentNullException ("chartControl");

			// Runs on the caller's thread outside the try block, so exceptions from
			// CalculateChartData reach the caller here, unlike on the async path.
			DataTable table = CalculateChartData();
			if (table != null)
			{
				try
				{
					if (chartControl.IsHandleCreated && (!chartControl.IsDisposed))
					{
						if (chartControl.InvokeRequired)
						{
							chartControl.BeginInvoke(new SetupChartControlDelegate(SetupChartControl), chartControl, table);
						}
						else
						{
							SetupChartControl(chartControl, table);
						}
					}
				}
				catch
				{
				}
			}
		}

		protected virtual DataTable CalculateChartData()
		{
			return null;
		}

		protected virtual void SetupChartControl(ChartControl chartControl, DataTable table)
		{
		}
	}
}
