/*
 * Serializable CustomSetting subclass recording whether a remote USB key server is used, plus its
 * host and port, with a default port of 9560.
 */
using System;
using CYDETOR.Data;
using CYDETOR.Localization;
using CYDETOR.TelroNex;

namespace CYDETOR.TelroNex.MainEntry
{
    [Serializable]
    public class RemoteUSBKeySetting : CustomSetting 
    { 
        public bool UseRemoteUSBKeySetting = false; 
        public string RemoteUSBKeyServer = ""; 
        public int RemoteUSBKeyPort = 9560; 
    } 

}
