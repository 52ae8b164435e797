using System.Collections.Generic;
using System.Windows.Forms;

namespace CYDETOR.TelroNex
{
	/// <summary>
	/// Keeps the listeners that want to hear when the options have changed. The option objects of
	/// SystemOptionPolicy add themselves here and re-read their settings when NotifyListener runs
	/// (the main form calls it after the user saves the options).
	/// </summary>
	public class OptionsChangedTracker
	{
		private readonly List<MethodInvoker> myListeners = new List<MethodInvoker>();

		/// <summary>
		/// A null listener is ignored; adding the same listener twice makes it run twice.
		/// </summary>
		public void AddListener(MethodInvoker listener)
		{
			if (listener == null)
				return;
			lock (myListeners)
			{
				myListeners.Add(listener);
			}
		}

		/// <summary>
		/// Removes one registration of the listener; a listener never added is ignored.
		/// </summary>
		public void RemoveListener(MethodInvoker listener)
		{
			if (listener == null)
				return;
			lock (myListeners)
			{
				myListeners.Remove(listener);
			}
		}

		/// <summary>
		/// Calls every listener in the order they were added. The list is copied first, so a
		/// listener may add or remove listeners while it runs.
		/// </summary>
		public void NotifyListener()
		{
			MethodInvoker[] listeners;
			lock (myListeners)
			{
				listeners = myListeners.ToArray();
			}
			foreach (MethodInvoker listener in listeners)
				listener();
		}
	}
}
