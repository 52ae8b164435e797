using System;
using System.Security.Cryptography;
using System.Text;
using CYDETOR.Localization ;

namespace CYDETOR.Misc
{
	/// <summary>
	/// Password Helper.
	/// </summary>
	public class PasswordHelper
	{
		/// <summary>
		/// Password strength.
		/// </summary>
		[LocalizableString]
		public enum PasswordStrength
		{
			/// <summary>
			/// Weak.
			/// </summary>
			[DefaultString("Weak")]
			Weak,

			/// <summary>
			/// Medium.
			/// </summary>
			[DefaultString ("Medium")]
			Medium,

			/// <summary>
			/// Strong.
			/// </summary>
			[DefaultString ("Strong")]
			Strong,

			/// <summary>
			/// The lowest level under the name the password policy reads it by (policy 0: no
			/// strength required): the same value as Weak.
			/// </summary>
			NotSpecified = Weak,
		}

		/// <summary>
		/// Returns a random 16 bytes prefix.
		/// </summary>
		/// <remarks>
		/// The returned value is limited to printable ascii characters [32-127].
		/// And the returned value is encoded to Base64.  
		/// This encoding is needed to make sure that Base64 value does not contain 0.
		/// To make something stop being a string, replace null with \0.
		/// http://www.codeproject.com/csharp/cryptonotes1.asp
		/// </remarks>
		/// <returns>A Base64 encoded random prefix.</returns>
		private static string GetRandomPrefix ()
		{
			// Sixteen bytes always encode to 24 Base64 characters. VerifyPassword relies on that
			// fixed prefix length.
			byte[] randomBytes = new byte[16] ;
			System.Threading.Thread.Sleep (1) ;
			byte[] buffer = new byte[1] ;

			using (RandomNumberGenerator random = RandomNumberGenerator.Create())
			{
				for (int i=0; i<16; i++)
				{
					do
					{
						// Values of 190 and above are rejected, so 0..189, exactly two runs of 95,
						// stays uniform under % 95. The result 32..126 is always printable ASCII.
						random.GetBytes (buffer) ;
					} while (buffer[0] >= 190) ;
					randomBytes[i] = System.Convert.ToByte (32 + buffer[0] % 95) ;
				}
			}

			return System.Convert.ToBase64String (randomBytes) ;
		}

		/// <summary>
		/// Measure password strength.
		/// </summary>
		/// <param name="password">The password string.</param>
		/// <returns>password strength.</returns>
		public static PasswordStrength GetPasswordStrength (string password)
		{
			// A password shorter than 8 characters is Weak whatever it contains.
			if (password.Length<8)
				return PasswordStrength.Weak;

			bool hasNumeric = false ;
			bool hasUpperCase = false ;
			bool hasLowerCase = false ;
			bool hasOthers = false ;
			
			foreach (char c in password)
			{
				// Each character counts only in the first class it matches. Anything that is not a
				// digit or a cased letter, such as spaces, symbols or uncased letters, counts as
				// "others".
				if (char.IsDigit(c))
					hasNumeric = true;
				else if (char.IsUpper (c))
					hasUpperCase = true;
				else if (char.IsLower (c))
					hasLowerCase = true;
				else
					hasOthers = true;
			}

			if (hasNumeric && hasUpperCase && hasLowerCase && hasOthers)
				return PasswordStrength.Strong ;
			if (hasNumeric && hasUpperCase && hasLowerCase)
				return PasswordStrength.Medium ;
			return PasswordStrength.Weak ;
		}
			
		/// <summary>
		/// Computes a hash value for password.
		/// </summary>
		/// <param name="password">Password string to be hashed.</param>
		/// <returns>Return a hashed password string.</returns>
		/// <remarks>
		/// Hashed password stores in this format: {random-prefix}{hash-password}
		/// </remarks>
		public static string ComputePasswordHash(string password)
		{
			ASCIIEncoding encoder = new ASCIIEncoding() ;
			SHA512 sha512 = new SHA512Managed() ;

			// A new prefix is drawn on every call, so the same password hashes differently each
			// time. The result is the 24-character prefix plus 88 Base64 characters for the
			// 64-byte SHA-512, 112 characters in all.
			string randomPrefix = GetRandomPrefix() ;
			password = randomPrefix + password ;
			// The same ASCII encoding must be used in VerifyPassword, or stored hashes will no
			// longer match.
			byte[] passwordBytes = encoder.GetBytes(password);

			byte[] hashedBytes = sha512.ComputeHash(passwordBytes);

			string hashedPassword = randomPrefix + System.Convert.ToBase64String (hashedBytes);

			return hashedPassword ;
		}
			

		/// <summary>
		/// Verifies a password against hashed password.
		/// </summary>
		/// <param name="hashPassword">Hash password previously computed.</param>
		/// <param name="password">The plain text password.</param>
		/// <returns>True if the password matches the hashed password.</returns>
		public static bool VerifyPassword (string hashPassword, string password)
		{
			if (hashPassword.Length<24)
				return false ;
			// The salt is exactly the first 24 characters, the fixed Base64 length written by
			// GetRandomPrefix.
			string randomPrefix = hashPassword.Substring(0, 24) ;

			string password1 = randomPrefix + password ;

			ASCIIEncoding encoder = new ASCIIEncoding() ;
			SHA512 sha512 = new SHA512Managed() ;

			byte[] passwordBytes = encoder.GetBytes(password1);

			byte[] hashedBytes = sha512.ComputeHash(passwordBytes);

			return FixedTimeEquals (hashPassword, randomPrefix + System.Convert.ToBase64String (hashedBytes)) ;
		}

		/// <summary>
		/// Compares two strings in a time that does not depend on where they differ.
		/// </summary>
		/// <param name="a">The first string.</param>
		/// <param name="b">The second string.</param>
		/// <returns>True if both strings are equal.</returns>
		private static bool FixedTimeEquals (string a, string b)
		{
			// A length difference is folded into diff, so strings of unequal length never match.
			// The loop never exits early.
			int diff = a.Length ^ b.Length ;
			for (int i=0; i<a.Length && i<b.Length; i++)
				diff |= a[i] ^ b[i] ;
			return diff==0 ;
		}



	}
}
