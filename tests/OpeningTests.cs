/*
 * Checks that the intro holds scene 0 for 2.5 seconds, then reaches scene 1, and that skipIntro
 * jumps there directly.
 */
using Xunit;

public class OpeningTests : Game
{
    [Fact]
    public void TheIntroPlaysThenOpensTheMainMenu()
    {
        Assert.StartsWith("scene 0", Do("wait 2.5"));
        Assert.StartsWith("scene 1", Do("wait 1"));
    }

    [Fact]
    public void SkipIntroOpensTheMainMenuAtOnce()
    {
        Assert.StartsWith("scene 1", Do("click skipIntro"));
    }
}
