/*
 * Pins EncryptTool's outputs for fixed versions: file names built from the version and its
 * postfix, the version-to-integer conversion, and a decryptor that must invert DES-CBC encryption
 * done here with a known key and IV.
 */
using System.Security.Cryptography;
using System.Text;
using AC;
using Xunit;

public class EncryptToolTests
{
    [Fact]
    public void FileNamesCarryTheVersionAndItsPostfix()
    {
        Assert.Equal("V8KTVKO5WOJFBK-CIGVXLTPTXW", EncryptTool.CryptoFileNamePostfix("1.0.2"));
        // The data file name is a prefix, then the version, then the postfix, then .dat, and the
        // package name below follows the same pattern with a .zip extension.
        Assert.Equal("cachedata_1.0.2V8KTVKO5WOJFBK-CIGVXLTPTXW.dat", EncryptTool.GetCryptoFileName("1.0.2"));
        Assert.Equal("stc_1.0.2V8KTVKO5WOJFBK-CIGVXLTPTXW.zip", EncryptTool.GetCryptoPackageFileName("1.0.2"));
    }

    [Fact]
    public void NumericVersionIsItsNumberAndOtherVersionsFoldTheirChars()
    {
        Assert.Equal(12, EncryptTool.ConvertStringVersionToInterger("12"));
        Assert.Equal(1188, EncryptTool.ConvertStringVersionToInterger("abc"));
    }

    [Fact]
    public void DecryptorUndoesDesUnderTheVersionsKeyAndIV()
    {
        byte[] plain = Encoding.UTF8.GetBytes("cache data for version 12");
        byte[] cipher;
        using (DES des = DES.Create())
        {
            des.Key = Encoding.UTF8.GetBytes("MXEycTNx");
            des.IV = Encoding.UTF8.GetBytes("NXk0eTN5");
            // EncryptCbc applies PKCS7 padding by default, so the equality below holds only if the
            // decryptor strips that padding.
            cipher = des.EncryptCbc(plain, des.IV);
        }

        Assert.Equal(plain, EncryptTool.GetDecryptorServiceProvider("12").TransformFinalBlock(cipher, 0, cipher.Length));
        // The string "12" and the integer 12 must give decryptors with the same key and IV.
        Assert.Equal(plain, EncryptTool.GetDecryptorServiceProvider(12).TransformFinalBlock(cipher, 0, cipher.Length));
    }
}
