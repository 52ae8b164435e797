/*
 * Holds a serializable flag and an eight-digit numeric code, drawn afresh for each new instance
 * from a cryptographic random generator.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace CYDETOR.TelroNex.MainEntry
{
    [Serializable]
    public class ResetADMINPasswordSetting
    {
        public bool Generated = false;
        public string RandomCode = Generate8DigitsRandomNumber();

        private static string Generate8DigitsRandomNumber()
        {
            StringBuilder builder = new StringBuilder();

            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                byte[] buffer = new byte[1];

                // Generate 8 digits
                for (int i = 0; i < 8; i++)
                {
                    // 8 digits 0 to 9
                    do
                    {
                        random.GetBytes(buffer);
                    }
                    while (buffer[0] >= 250);
                    builder.Append((char)('0' + buffer[0] % 10));
                }
            }

            return builder.ToString();
        }
    }
}
