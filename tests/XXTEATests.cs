/*
 * Checks decryption against fixed ciphertexts with known ASCII plaintexts, first with a 16-byte
 * key, then with keys of 15 and 8 bytes.
 */
using System;
using System.Text;
using Xunit;

namespace Tests
{
    public class XXTEATests
    {
        [Fact]
        public void DecryptsCiphertextWithKey()
        {
            byte[] plain = XXTEA.XXTEA.Decrypt(Convert.FromHexString("2b964a8d382c3b121f9e38452207f789"), Encoding.ASCII.GetBytes("0123456789abcdef"));
            // The whole decrypted array is compared without trimming, so each plaintext must come
            // back as exactly the 16 ciphertext bytes.
            Assert.Equal("Attack at dawn!!", Encoding.ASCII.GetString(plain));
        }

        [Fact]
        public void ZeroPadsShortKey()
        {
            // This key has 15 ASCII bytes, one short of the first test's key.
            byte[] plain = XXTEA.XXTEA.Decrypt(Convert.FromHexString("db044b024f25222120cec47b75652800"), Encoding.ASCII.GetBytes("0123456789abcde"));
            Assert.Equal("Short key works.", Encoding.ASCII.GetString(plain));
            plain = XXTEA.XXTEA.Decrypt(Convert.FromHexString("033475882c8f1ac5ff45d44a990d8e54"), Encoding.ASCII.GetBytes("01234567"));
            Assert.Equal("Eight byte key!!", Encoding.ASCII.GetString(plain));
        }
    }
}
