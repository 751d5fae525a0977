using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The scripts that need only the engine (build issue), run through the Player's scene table.</summary>
public class EngineJobsTests
{
    [Fact]
    public void FadeInoutFadesTheLogoThenLoadsTitle()
    {
        using (Run aRun = new Run())
        {
            aRun.Do("wait 2");
            Assert.Equal(Scenes.Boot, Application.loadedLevelName);
            aRun.Do("wait 4");
            Assert.Equal("Title", Application.loadedLevelName);
        }
    }

    [Fact]
    public void GuestReachesTheStartMenu()
    {
        using (Run aRun = Run.GuestInStartMenu("--speed", "3"))
            Assert.StartsWith("GUEST", Ag.mySelf.mNick);
    }
}
