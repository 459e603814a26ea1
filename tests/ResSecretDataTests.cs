using Xunit;

public class ResSecretDataTests
{
    [Fact]
    public void EncyptXorsEachByteWith0x3aInPlace()
    {
        byte[] data = { 0x00, 0x3a, 0xff };
        ResSecretData.Encypt(ref data);
        Assert.Equal(new byte[] { 0x3a, 0x00, 0xc5 }, data);
    }
}
