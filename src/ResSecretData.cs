/*
 * Holds a fixed DES key and IV for converting strings to Base64 ciphertext and back, plus a
 * single-byte XOR over byte arrays. EncryptString and DecryptString are inverses, and each
 * replaces the shared mCSP field before using it.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

public class ResSecretData
{
    private static SymmetricAlgorithm mCSP;
    public const string CIV = "a4d+jvlMkLA=";
    public const string CKEY = "nqGZCnHMDF8=";
    public const byte key = 0x3a;

    public static string EncryptString(string Value)
    {
        mCSP = new DESCryptoServiceProvider();
        ICryptoTransform transform = mCSP.CreateEncryptor(Convert.FromBase64String(CKEY), Convert.FromBase64String(CIV));
        byte[] bytes = Encoding.UTF8.GetBytes(Value);
        MemoryStream stream = new MemoryStream();
        CryptoStream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Write);
        cryptoStream.Write(bytes, 0, bytes.Length);
        // FlushFinalBlock writes the padded last block; without it the final bytes would be
        // missing from the stream.
        cryptoStream.FlushFinalBlock();
        cryptoStream.Close();
        return Convert.ToBase64String(stream.ToArray());
    }

    public static void Encypt(ref byte[] targetData)
    {
        // Works in place on the caller's array. XOR with the same byte undoes itself, so a second
        // call restores the original data.
        int length = targetData.Length;
        for (int i = 0; i < length; i++)
        {
            targetData[i] = (byte) (targetData[i] ^ key);
        }
    }

    public static string DecryptString(string Value)
    {
        mCSP = new DESCryptoServiceProvider();
        ICryptoTransform transform = mCSP.CreateDecryptor(Convert.FromBase64String(CKEY), Convert.FromBase64String(CIV));
        byte[] buffer = Convert.FromBase64String(Value);
        MemoryStream stream = new MemoryStream();
        CryptoStream cryptoStream = new CryptoStream(stream, transform, CryptoStreamMode.Write);
        cryptoStream.Write(buffer, 0, buffer.Length);
        cryptoStream.FlushFinalBlock();
        cryptoStream.Close();
        // Reads the decrypted bytes as UTF-8, the encoding EncryptString used for the plaintext.
        return Encoding.UTF8.GetString(stream.ToArray());
    }
}
