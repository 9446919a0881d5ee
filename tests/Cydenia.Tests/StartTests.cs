using Xunit;

namespace Cydenia.Tests;

public class StartTests
{
    [Fact]
    public void CommandLineSwitchesAreReadWithoutRegardToCase()
    {
        // The first entry is the program's path.
        var args = new CommandLineArgs(["Cydenia.exe", "/startup", "/RESETLAYOUTS"]);

        Assert.True(args.StartUp);
        Assert.True(args.ResetLayouts);
        Assert.False(args.ShowApp);
    }
}
