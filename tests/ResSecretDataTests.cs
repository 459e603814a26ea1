/*
 * Checks ResSecretData's in-place byte XOR, and that its Base64 string encryption round-trips text
 * with non-ASCII characters.
 */
using System;
using Xunit;

public class ResSecretDataTests
{
    [Fact]
    public void EncyptXorsEachByteWith0x3aInPlace()
    {
        byte[] data = { 0x00, 0x3a, 0xff };
        ResSecretData.Encypt(ref data);
        // Each byte is XORed with 0x3a, so 0x00 becomes 0x3a, 0x3a becomes 0x00 and 0xff becomes
        // 0xc5.
        Assert.Equal(new byte[] { 0x3a, 0x00, 0xc5 }, data);
    }

    [Fact]
    public void EncryptStringRoundTripsThroughDecryptString()
    {
        string text = "Grüße, 秘密 data";
        string secret = ResSecretData.EncryptString(text);
        Assert.NotEqual(text, secret);
        Assert.NotEmpty(Convert.FromBase64String(secret));
        Assert.Equal(text, ResSecretData.DecryptString(secret));
    }

    [Fact]
    public void DecryptStringOfNonBase64Throws()
    {
        Assert.Throws<FormatException>(() => ResSecretData.DecryptString("not base64!"));
    }
}
