/*
 * Grid counterpart of the chart base. CalculateGridData builds a DataTable and SetupGridControl
 * binds it to a GridControl, run either inline by LoadGridData or on a background thread by
 * AsyncLoadGridData. A null table means no setup, and both overridable methods default to that.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Threading;
using CYDETOR.Data;
using DevExpress.XtraGrid;
using CYDETOR.TelroNex.SearchFilter;

namespace CYDETOR.TelroNex.Widget
{
	public class BaseGrid : BaseWidget
	{
		public BaseGrid(DBSetting dbSetting, Type criteriaType, byte[] criteriaData)
			: base(dbSetting, criteriaType, criteriaData)
		{
		}

		/// <exclude />
		protected delegate void SetupGridControlDelegate (GridControl gridControl, DataTable table);

		public void AsyncLoadGridData(GridControl gridControl)
		{
			if (gridControl == null)
				throw new ArgumentNullException ("gridControl");

			// Only the ArgumentNullException above reaches the caller; everything after Start
			// happens on the new thread.
			Thread thread = new Thread(
				delegate()
				{
					// Errors from computing the data, from the checks or from direct setup are swallowed.
					// Setup queued by BeginInvoke runs later and is not covered here.
					try
					{
						DataTable table = CalculateGridData();
						if (table != null)
						{
							if (gridControl.IsHandleCreated && (!gridControl.IsDisposed))
							{
								// BeginInvoke queues the setup onto the thread that owns the
								// grid's handle and returns without waiting for it to run.
								if (gridControl.InvokeRequired)
								{
									gridControl.BeginInvoke(new SetupGridControlDelegate(SetupGridControl), gridControl, table);
								}
								else
								{
									SetupGridControl(gridControl, table);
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
		
		public void LoadGridData(GridControl gridControl)
		{
			if (gridControl == null)
				throw new ArgumentNullException ("gridControl");

			// Exceptions thrown while computing the table propagate to the caller; only the
			// control checks and the setup sit inside the swallowing try.
			DataTable table = CalculateGridData();
			if (table != null)
			{
				try
				{
					if (gridControl.IsHandleCreated && (!gridControl.IsDisposed))
					{
						if (gridControl.InvokeRequired)
						{
							gridControl.BeginInvoke(new SetupGridControlDelegate(SetupGridControl), gridControl, table);
						}
						else
						{
							SetupGridControl(gridControl, table);
						}
					}
				}
				catch
				{
				}
			}
		}

		protected virtual DataTable CalculateGridData()
		{
			return null;
		}

		protected virtual void SetupGridControl(GridControl gridControl, DataTable table)
		{
		}
	}
}
