/*
 * Checks two small helpers in isolation: FormatChange's number text and SDKBase's platform id.
 * Numbers up to the millions keep thousands separators, and larger ones are cut, not rounded, to
 * two decimals with M, B or T, so 1234567890123 gives 1.23T. The platform id keeps its last
 * digit-only value. Parallel runs are turned off for the whole assembly because the tests share
 * the game singletons and the thread culture.
 */
using System.Globalization;
using System.Threading;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FormatAndPlatformTests
{
    [Theory]
    [InlineData("99", "99")]
    [InlineData("1234567", "1,234,567")]
    [InlineData("12345678", "12.34M")]
    [InlineData("12345678901", "12.34B")]
    [InlineData("1234567890123", "1.23T")]
    public void NumberFormatChangeShortensBigNumbers(string n, string shown)
    {
        // Invariant culture fixes ',' and '.' as the separators the expected strings use.
        Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
        FormatChange format = new GameObject("format").AddComponent<FormatChange>();
        Assert.Equal(shown, format.NumberFormatChange(n));
    }

    [Fact]
    public void PlatformIdTakesOnlyDigits()
    {
        SDKBase sdk = new SDKBase();
        sdk.SetPlatformId(sdk.PLAYFORM_IOS);
        Assert.Equal(2, sdk.GetPlatformId());
        // Neither a word nor an empty string replaces the stored id, so it stays 2.
        sdk.SetPlatformId("ios");
        sdk.SetPlatformId("");
        Assert.Equal(2, sdk.GetPlatformId());
    }
}
