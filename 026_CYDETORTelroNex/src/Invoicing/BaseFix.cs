/*
 * Base for one-shot database repair jobs: it keeps the database setting and a fixed step total,
 * forwards progress reports to an optional callback, and leaves the actual work to an overridden
 * StartFix.
 */
using CYDETOR.Data;

namespace CYDETOR.TelroNex.Invoicing
{
	public class BaseFix
	{
        public readonly int TotalDocCount;

        private UpdateProgressEventHandler myUpdateProgressEvent;
        protected DBSetting myDBSetting;

        public UpdateProgressEventHandler UpdateProgressEvent {
            get { return myUpdateProgressEvent; }
            set { myUpdateProgressEvent = value; }
        }

        protected void UpdateProgress(int val, string msg) {
            if (myUpdateProgressEvent != null) {
                // The total sent with each report is the constructor's count, so subclasses report
                // step numbers against that fixed denominator.
                myUpdateProgressEvent(val, TotalDocCount, msg);
            }
        }

        public BaseFix(DBSetting dbSetting, int totalCount)
		{
			myDBSetting = dbSetting;
            TotalDocCount = totalCount;
		}

		public virtual void StartFix() {
        }
	}
}
