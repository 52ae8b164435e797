/*
 * Bundles a GST payment command, a date range, a DataSet and two document-number formats, and
 * passes itself to the command to generate or undo payments.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.GSTProcessor {
    public class GSTPaymentEntity {
        private GSTPaymentCommand myCommand;
        /// <summary>
        /// Internal, not private, so code in the same assembly can reach the DataSet directly.
        /// </summary>
        internal DataSet myDataSet;
        private DateTime myFromDate;
        private DateTime myToDate;
        /// <summary>
        /// Both formats start empty, not null, until a caller sets them.
        /// </summary>
        private string myPaymentDocNoFormat = string.Empty;
        private string myReversePaymentDocNoFormat = string.Empty;

        public GSTPaymentEntity(GSTPaymentCommand cmd, DateTime fromDate, DateTime toDate, DataSet ds) {
			myCommand = cmd;
			myDataSet = ds;
			myFromDate = fromDate;
			myToDate = toDate;
		}

		public GSTPaymentCommand Command {
			get {
				return myCommand;
			}
		}

        public DataSet DataSet {
			get {
				return myDataSet;
			}
		}

        public DateTime FromDate {
			get {
				return myFromDate;
			}
		}

        public DateTime ToDate {
			get {
				return myToDate;
			}
		}

        public bool IsModified {
			get {
				// GetChanges returns null when nothing was added, modified or deleted since the
				// last AcceptChanges, so any pending change makes this true.
				return myDataSet.GetChanges() != null;
			}
        }

        public string PaymentDocNoFormat {
            get { return myPaymentDocNoFormat; }
            set { myPaymentDocNoFormat = value; }
        }

        public string ReversePaymentDocNoFormat {
            get { return myReversePaymentDocNoFormat; }
            set { myReversePaymentDocNoFormat = value; }
        }

        public void GenerateGSTPayment() {
            // Passes this entity, so the command gets its current dates, DataSet and formats.
            myCommand.GenerateGSTPayment(this);
        }

        public void UndoGSTPayment() {
            myCommand.UndoGSTPayment(this);
        }
    }
}
