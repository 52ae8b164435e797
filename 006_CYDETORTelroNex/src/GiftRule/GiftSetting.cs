/*
 * Holds four serializable on/off preferences; ShowDebtor and ShowCreditor default to true, SaveNew
 * and MaximizeWindow default to false, and each property just reads or writes its own field.
 */
using System;
using CYDETOR.Data;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.GiftRule
{
    [Serializable]
    public class GiftSetting
    {
        private bool myShowDebtor = true;
        private bool myShowCreditor = true;
        private bool mySaveNew = false;
        private bool myMaximizeWindow = false;

        public bool ShowDebtor
        {
            get { return myShowDebtor; }
            set { myShowDebtor = value; }
        }

        public bool ShowCreditor
        {
            get { return myShowCreditor; }
            set { myShowCreditor = value; }
        }

        public bool SaveNew
        {
            get { return mySaveNew; }
            set { mySaveNew = value; }
        }

        public bool MaximizeWindow
        {
            get { return myMaximizeWindow; }
            set { myMaximizeWindow = value; }
        }
    }
}
