/*
 * Accepts a key only when the SHA-256 digest of the ASCII bytes of a fixed prefix followed by the
 * key equals a stored 32-byte digest.
 */
using System.Security.Cryptography;
using System.Text;

namespace NekoDoc
{
    class Lisense
    {
        static readonly string BASE = "iG7D";
        static readonly byte[] HASH = {
	        0x07, 0x31, 0x45, 0xFD, 0x34, 0x4E, 0x08, 0xB5, 0x0F, 0x3C, 0x7B, 0xB4, 0xD4, 0x5C, 0x7B, 0x17,
	        0xA8, 0x2A, 0x5B, 0xAD, 0x9B, 0x67, 0x0C, 0x86, 0xC0, 0xF4, 0xF4, 0x47, 0xAC, 0x06, 0xD8, 0x3B
        };

        public static bool CheckKey(string key)
        {
            // Encoding.ASCII turns every non-ASCII character into '?', so such characters all hash
            // alike.
            byte[] buf = Encoding.ASCII.GetBytes(BASE + key);
            SHA256CryptoServiceProvider cps = new SHA256CryptoServiceProvider();
            byte[] hash = cps.ComputeHash(buf);
            // A SHA-256 digest is 32 bytes, so the byte loop decides the result; it stops at the
            // first mismatch.
            if (hash.Length != HASH.Length) return false;
            for (int i = 0; i < hash.Length; i++)
            {
                if (hash[i] != HASH[i]) return false;
            }
            return true;
        }
    }
}
