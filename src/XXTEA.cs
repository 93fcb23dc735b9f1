/*
 * Decrypts bytes with XXTEA: data and key are packed into little-endian 32-bit words, each round
 * unmixes the words in place, and the result is unpacked back to bytes.
 */
using System;

namespace XXTEA
{
    public class XXTEA
    {
        public static byte[] Decrypt(byte[] Data, byte[] Key)
        {
            uint[] v = toIntArray(Data);
            uint[] k = toIntArray(Key);
            // Zero-pads a short key, or cuts a long one, to the four words the rounds index.
            Array.Resize(ref k, 4);

            uint n = (uint)v.Length;
            // Rounds are 6 + 52/n, e.g. 32 for two words; sum starts at rounds times DELTA and
            // drops by DELTA each round.
            uint z = v[n-1], y = v[0], DELTA = 0x9e3779b9, sum = (6 + 52 / n) * DELTA;
            uint e = 0;

            for (uint q = 6 + 52 / n, p; q > 0; --q, sum -= DELTA)
            {
                e = ( sum >> 2) & 3;
                for (p = n-1; p > 0; --p)
                {
                    z = v[p - 1];
                    y = v[p] -= ((z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (k[(p & 3) ^ e] ^ z));
                }
                // Here p is 0, so word 0 takes the last word as its neighbour, closing the ring.
                z = v[n - 1];
                y = v[0] -= ((z >> 5 ^ y << 2) + (y >> 3 ^ z << 4) ^ (sum ^ y) + (k[(p & 3) ^ e] ^ z));
            }

            return toByteArray(v);
        }

        private static uint[] toIntArray(byte[] bytes)
        {
            uint[] result = new uint[(int)Math.Ceiling((decimal)bytes.Length / 4)];
            int i = 0;
            while (i < result.Length)
            {
                // Missing trailing bytes count as zero, so decrypted output length rounds up to a
                // multiple of four.
                result[i] = (uint)((bytes[i * 4] + (i * 4 + 1 >= bytes.Length ? 0 : bytes[i * 4 + 1] << 8)) + (i * 4 + 2 >= bytes.Length ? 0 : bytes[i * 4 + 2] << 16) + (i * 4 + 3 >= bytes.Length ? 0 : bytes[i * 4 + 3] << 24));
                i++;
            }
            return result;
        }

        private static byte[] toByteArray(uint[] words)
        {
            byte[] result = new byte[words.Length * 4];

            int i = 0;
            while (i < words.Length)
            {
                result[i * 4] = (byte)(words[i] & 0xff);
                result[i * 4 + 1] = (byte)(words[i] >> 8);
                result[i * 4 + 2] = (byte)(words[i] >> 16);
                result[i * 4 + 3] = (byte)(words[i] >> 24);
                i++;
            }
            return result;
        }

    }
}
