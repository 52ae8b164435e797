/*
 * Bundles a DataSet with a whole-document flag. Both are fixed at construction and exposed
 * read-only, and the Serializable attribute lets the object be binary-serialized together with its
 * DataSet.
 */
using System;
using System.Data;

namespace CYDETOR.TelroNex.DragDrop
{
    [Serializable]
    public class DocumentCarrier
    {
        #region Private Members

        private DataSet myDataSet;
        private bool myWholeDocument;

        #endregion

        #region Constructor

        public DocumentCarrier(DataSet aDataSet, bool wholeDocument)
        {
            myDataSet = aDataSet;
            myWholeDocument = wholeDocument;
        }

        #endregion

        #region Public Properties

        public bool AcceptWholeDocument
        {
            get { return myWholeDocument; }
        }

        public DataSet CarriedDataSet
        {
            get { return myDataSet; }
        }

        #endregion
    }
}
