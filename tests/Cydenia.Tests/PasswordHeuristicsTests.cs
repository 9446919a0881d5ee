/*
 * Checks that LooksLikePassword flags a short string of mixed letters, digits and symbols, and
 * passes plain words, a URL and a file path, though the last two mix such characters too.
 */
using Cydenia.Tools;
using Xunit;

namespace Cydenia.Tests;

public class PasswordHeuristicsTests
{
    [Fact]
    public void TypicalPasswordIsRecognisedAndOrdinaryTextPasses()
    {
        Assert.True(PasswordHeuristics.LooksLikePassword("Xk7#pQ2!vLm9"));
        Assert.False(PasswordHeuristics.LooksLikePassword("the quick brown fox"));
        Assert.False(PasswordHeuristics.LooksLikePassword("https://example.org/Page1?a=B2"));
        Assert.False(PasswordHeuristics.LooksLikePassword(@"C:\Users\Me\Doc1.txt"));
    }
}
