/*
 * Carries a progress position and its maximum to event handlers, plus a Cancel flag that stays
 * false until a handler sets it.
 */
using System;

namespace CYDETOR.TelroNex.ConsolidateFR {
	public class ProgressEventArgs : EventArgs {
		private int myValue;
		private int myMaximum;
		private bool myCancel;

		public ProgressEventArgs(int value, int maximum) {
			myValue = value;
			myMaximum = maximum;
		}

		public int Value {
			get { return myValue; }
		}

		public int Maximum {
			get { return myMaximum; }
		}

		public bool Cancel {
			get { return myCancel; }
			set { myCancel = value; }
		}
	}
}
