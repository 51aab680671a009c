using System.Security.Cryptography;
using System.Text;

namespace AccessControl
{
    /// <summary>
    /// Passwords are kept and sent only as their MD5 digest; an unset password is the digest of empty input.
    /// </summary>
    public static class MD5HashPassword
    {
        public static byte[] hashPassword(string password)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(Encoding.ASCII.GetBytes(password ?? string.Empty));
            }
        }

        public static byte[] EmptyPasswordHash
        {
            get { return hashPassword(string.Empty); }
        }

        public static bool IsEmpty(byte[] passwordHash)
        {
            return passwordHash == null || AreEqual(passwordHash, EmptyPasswordHash, passwordHash.Length);
        }

        /// <summary>
        /// True when the first <paramref name="length"/> bytes of both arrays are the same.
        /// </summary>
        public static bool AreEqual(byte[] first, byte[] second, int length)
        {
            if (first == null || second == null || first.Length < length || second.Length < length)
            {
                return false;
            }
            for (int i = 0; i < length; i++)
            {
                if (first[i] != second[i])
                {
                    return false;
                }
            }
            return true;
        }
    }
}
