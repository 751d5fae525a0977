/*
 * Checks scripts that need only the engine by running the game through Run, which executes
 * commands such as "wait N", and then reading scene objects. Most checks read a value, wait, and
 * read it again to prove that something animates or toggles: a texture name, an Euler angle, a
 * renderer or UITexture enabled flag. Each Run is disposed by its using block. The extern alias
 * reaches the FPS class in its own assembly, whose private fps field is read by reflection.
 */
extern alias UnityScript;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The scripts that need only the engine (build issue), run through the Player's scene table.</summary>
public class EngineJobsTests
{
    /// <summary>
    /// Returns the main texture name of the object found at pPath. Two readings that differ show
    /// that the object swapped frames.
    /// </summary>
    static string Texture(string pPath)
    {
        return GameObject.Find(pPath).renderer.material.mainTexture.name;
    }

    [Fact]
    public void FadeInoutFadesTheLogoThenLoadsTitle()
    {
        using (Run aRun = new Run())
        {
            // Two seconds in, the boot scene is still fading. By six seconds Title has loaded.
            aRun.Do("wait 2");
            Assert.Equal(Scenes.Boot, Application.loadedLevelName);
            aRun.Do("wait 4");
            Assert.Equal("Title", Application.loadedLevelName);
        }
    }

    [Fact]
    public void LoginSceneTurnsTheBallAnimatesTheCrowdAndPlaysItsSoundLate()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            aRun.Reach("menu").Do("wait 0.2");
            // The ball Menu uses, under the stadium.
            Transform aBall = Host.Lookup("stadium_last04/sball001").transform;
            // The ball's x angle and the crowd frame are taken as a baseline for after the 0.5 s
            // wait.
            float aTurn = aBall.localEulerAngles.x;
            string aCrowd = Texture("Crowd");
            aRun.Do("wait 0.5");
            Assert.NotEqual(aTurn, aBall.localEulerAngles.x);
            // The ball exists only as a child under the stadium, never as a root object.
            Assert.DoesNotContain(Host.Roots, r => r.name == "sball001");
            Assert.NotEqual(aCrowd, Texture("Crowd"));
            // WaitAndPrint is logged only after the extra 3 s wait.
            Assert.DoesNotContain("WaitAndPrint", aRun.Log);
            aRun.Do("wait 3");
            Assert.Contains("WaitAndPrint", aRun.Log);
            Assert.Contains(Host.GuiRecord, l => l.StartsWith("Label") && l.Contains("\"00:0"));
            // The private fps value is positive only once the FPS component has counted frames.
            Assert.True((float)typeof(UnityScript::FPS).GetField("fps", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(GameObject.Find("FPS").GetComponent<UnityScript::FPS>()) > 0);
        }
    }

    [Fact]
    public void BarsAnimateWhileTheirFlagIsOnAndHideWhenOff()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            aRun.Reach("menu");
            LodingBar2 aBar = GameObject.Find("LodingBar2").GetComponent<LodingBar2>();
            aRun.Do("wait 0.2");
            // The loading bar stays hidden while mLodingActive is false.
            Assert.False(aBar.renderer.enabled);
            aBar.mLodingActive = true;
            aRun.Do("wait 0.2");
            // The frame is read after the bar has run for 0.2 s, so the next reading can differ.
            string aFrame = Texture("LodingBar2");
            aRun.Do("wait 0.3");
            Assert.True(aBar.renderer.enabled);
            Assert.NotEqual(aFrame, Texture("LodingBar2"));

            // The network bar on the kept FaceBookObj follows the wait sign.
            UITexture aNetBar = GameObject.Find("FaceBookObj/LodingBar/Texture").GetComponent<UITexture>();
            Ag.mShowWaitSign = true;
            // Until polls frames until the condition holds, so the net bar must follow
            // Ag.mShowWaitSign both ways.
            aRun.Until(() => aNetBar.enabled);
            Ag.mShowWaitSign = false;
            aRun.Until(() => !aNetBar.enabled);
        }
    }

    [Fact]
    public void GuestKeepsTheMenuObjectsAndSeesTheHelpAnimation()
    {
        using (Run aRun = Run.GuestInStartMenu("--speed", "3"))
        {
            // For a guest these root objects survive into the start menu.
            Assert.Contains(Host.Roots, r => r.name == "zz");
            Assert.Contains(Host.Roots, r => r.name == "Sound");
            UITexture aAni = GameObject.Find("Axis/Camera/Menu_Back_Help/UI Root/ani1").GetComponent<UITexture>();
            aRun.Do("wait 0.1");
            string aFrame = aAni.material.mainTexture.name;
            aRun.Do("wait 0.3");
            Assert.NotEqual(aFrame, aAni.material.mainTexture.name);
        }
    }

    [Fact]
    public void MatchCrowdCyclesUntilItsFlagIsOff()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            aRun.Do("wait 0.1");
            // Loads the match scene directly, skipping the menus.
            Host.LoadSceneNow("310Game_2");
            Crowd aCrowd = GameObject.Find("Crowd").GetComponent<Crowd>();
            aRun.Do("wait 0.2");
            string aFrame = Texture("Crowd");
            aRun.Do("wait 0.2");
            Assert.NotEqual(aFrame, Texture("Crowd"));
            aCrowd.mFlag = false;
            // The 0.1 s wait lets a frame swap already under way finish before the baseline is
            // read, so the equality after 0.3 s proves the cycling stopped.
            aRun.Do("wait 0.1");
            aFrame = Texture("Crowd");
            aRun.Do("wait 0.3");
            Assert.Equal(aFrame, Texture("Crowd"));
        }
    }
}
