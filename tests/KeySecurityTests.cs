/*
 * xUnit checks that Key_Security reads a non-empty processor ID, and that it refuses both a short
 * key and an empty key.
 */
using Key_Software;
using Xunit;

public class KeySecurityTests
{
    [Fact]
    public void ReadsThisMachinesProcessorId()
    {
        Assert.NotEmpty(new Key_Security().ID);
    }

    [Fact]
    public void RefusesKeysNotIssuedForThisMachine()
    {
        var security = new Key_Security();
        Assert.False(security.DecodeKey("ABC"));
        Assert.False(security.DecodeKey(""));
    }
}
