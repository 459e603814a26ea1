/*
 * Derives versioned cache file names and a DES decryptor from a version string.
 * ConvertStringVersionToInterger folds the version into an integer. GenerateKey and GenerateIV use
 * that integer to build the key and IV, and CryptoFileNamePostfix uses it to pick an offset. Both
 * file-name builders append the same postfix, so the data file and the package for one version
 * carry matching suffixes.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace AC
{
    public class EncryptTool
    {
        public static string GetCryptoFileName(string version)
        {
            return string.Format("cachedata_{0}{1}.dat", version, CryptoFileNamePostfix(version));
        }

        public static string GetCryptoPackageFileName(string version)
        {
            return string.Format("stc_{0}{1}.zip", version, CryptoFileNamePostfix(version));
        }

        /// <summary>
        /// Appends version mod 11, 10, 9 and 8, each followed by 'q'. For version 100 that gives
        /// "1q0q1q4q". The first 8 Base64 characters are ASCII, so they encode to exactly 8 bytes,
        /// the size DES requires.
        /// </summary>
        private static string GenerateKey(int version)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < 4; i++)
            {
                builder.Append(version % (11 - i));
                builder.Append('q');
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(builder.ToString())).Substring(0, 8);
        }

        /// <summary>
        /// Same scheme as GenerateKey, but uses moduli 7 to 10 and 'y'.
        /// </summary>
        private static string GenerateIV(int version)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < 4; i++)
            {
                builder.Append(version % (7 + i));
                builder.Append('y');
            }
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(builder.ToString())).Substring(0, 8);
        }

        public static int ConvertStringVersionToInterger(string version)
        {
            int result;
            // Numeric strings are used directly; any other string falls through to a rolling
            // product of its character codes.
            if (int.TryParse(version, out result))
            {
                return result;
            }
            result = 1;
            for (int i = 0; i < version.Length; i++)
            {
                // Starts at 1, so an empty string yields 1. The running value stays below 9999,
                // and a UTF-16 code is below 65536, so the product fits in an int.
                result = (version[i] * result) % 9999;
            }
            return result;
        }

        public static ICryptoTransform GetDecryptorServiceProvider(string version)
        {
            return GetDecryptorServiceProvider(ConvertStringVersionToInterger(version));
        }

        public static ICryptoTransform GetDecryptorServiceProvider(int version)
        {
            SymmetricAlgorithm symmetricAlgorithm = new DESCryptoServiceProvider();
            return symmetricAlgorithm.CreateDecryptor(Encoding.UTF8.GetBytes(GenerateKey(version)), Encoding.UTF8.GetBytes(GenerateIV(version)));
        }

        public static string CryptoFileNamePostfix(string version)
        {
            string salt = "cachedata";
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < 32; i++)
            {
                builder.Append(salt[i % salt.Length]);
                builder.Append(version[i % version.Length]);
            }
            byte[] bytes = Encoding.UTF8.GetBytes(builder.ToString());
            string base64 = Convert.ToBase64String(bytes);
            int versionNumber = ConvertStringVersionToInterger(version);
            // The 32 pairs of characters make at least 64 UTF-8 bytes, which gives at least 88
            // Base64 characters. An offset of 0 to 15 plus 16 therefore stays in range.
            string slice = base64.Substring(versionNumber % 16, 16);
            builder = new StringBuilder();
            for (int j = 0; j < slice.Length; j++)
            {
                // Shifts each character by a position-dependent amount. At j=0 the shift is
                // -11+21+0=10; at j=1 it is 0+28+0=28.
                builder.Append((char) (slice[j] + ((((j + 1) % 2) * -11) + (((j + 3) % 5) * 7) + (j / 4))));
            }
            bytes = Encoding.UTF8.GetBytes(builder.ToString());
            // Upper-casing, stripping the padding and swapping '+' and '/' make the token usable
            // in a file name.
            return Convert.ToBase64String(bytes).ToUpper().TrimEnd('=').Replace('+', '_').Replace('/', '-');
        }
    }
}
