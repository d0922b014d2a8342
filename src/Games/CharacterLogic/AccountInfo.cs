using System;
using System.Text;

namespace Games.CharacterLogic
{
    /// <summary>
    /// One account. Names and passwords are kept Base64-encoded (UTF-8) wherever they are stored.
    /// </summary>
    public class AccountInfo
    {
        public string account;
        public string password;
        public long accountId;
        public string rmid;

        public static string Base64Encode(string plain)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(plain));
        }

        public static string Base64Decode(string encoded)
        {
            return Encoding.UTF8.GetString(Convert.FromBase64String(encoded));
        }
    }
}
