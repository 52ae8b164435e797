/*
 * Keeps the per-user login expiry in minutes and saves it to the user settings file
 * "UserSecurityPolicy.setting".
 */
using System;
using System.Windows.Forms;

namespace CYDETOR.TelroNex.Option {
	[Serializable]
	public class UserSecurityPolicy {
		public int LoginExpiredMinute = 3;

		public static UserSecurityPolicy LoadUserSecurityPolicy()
		{
			UserSecurityPolicy policy;
			// A failed load, a failed cast or a null result each yields a new instance with the
			// 3-minute default.
			try{
				policy = (UserSecurityPolicy)PersistenceUtil.LoadUserSetting("UserSecurityPolicy.setting");
			}catch{
				policy = new UserSecurityPolicy();
			}
			
			if(policy == null){
				policy = new UserSecurityPolicy();
			}
			return policy;
		}

		public void Save()
		{
			try{
				PersistenceUtil.SaveUserSetting(this, "UserSecurityPolicy.setting");
			}catch{}
		}
		
	}
}
