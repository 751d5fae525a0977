/*
 * Covers boot and the network on the way to the login screen. Each test builds a Run with a game
 * speed, and some add a platform, a server address or Facebook flags. It then waits on
 * Ag.GetWorldState, Ag.mFBState and the loaded scene. Drawn GUI is checked through Host.GuiRecord,
 * and opened URLs and quit calls through the run's log. The version test runs its own
 * GameServer.Server with a raised MinorVersion and stops it after the run is disposed.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The start issue: boot, connect, reach the login screen; keep-alive, failures, quit.</summary>
public class StartTests
{
    // Login states DontDestory waits for, by platform and sign-in.
    [Theory]
    [InlineData("DRD", false, "NotValid")]
    [InlineData("DRD", true, "SvrNoRegister")]
    [InlineData("OSX", false, "Valid")]
    public void BootSettlesTheLoginStateAndLoadsTheLoginScreen(string pPlatform, bool pSignedIn, string pState)
    {
        string[] aArgs = { "--speed", "3", "--platform", pPlatform };
        // --fb-signed-in is appended only for the signed-in cases.
        using (Run aRun = new Run(pSignedIn ? aArgs.Concat(new[] { "--fb-signed-in" }).ToArray() : aArgs))
        {
            // The network reaches NetOn before the Title and menu scenes, and it is still NetOn
            // once the login state has settled.
            aRun.Until(() => Ag.GetWorldState() == "NetOn");
            aRun.Reach("Title").Reach("menu");
            Assert.Equal(pState, Ag.mFBState);
            Assert.Equal("NetOn", Ag.GetWorldState());
        }
    }

    [Fact]
    public void IdleClientSendsTheHeartbeatAndReadsTheAnswer()
    {
        using (Run aRun = new Run("--speed", "3"))
        {
            aRun.Until(() => Ag.GetWorldState() == "NetOn" && Ag.net.IsNetworkIdle());
            // Nothing else is sent while the client idles on the login screen.
            Ag.mgIsThePacketSent2theServer = false;
            aRun.Until(() => Ag.mgIsThePacketSent2theServer, 30);
            Assert.Equal("NetOn", Ag.GetWorldState());
        }
    }

    [Fact]
    public void DeadServerStillSettlesTheLoginAndTheRestartEndsInNetOff()
    {
        // The client is pointed at port 1 on the local host, where the test expects no reply.
        using (Run aRun = new Run("--speed", "3", "--server", "127.0.0.1:1"))
        {
            // Even with no reply the login screen loads, and the Facebook state then ends in
            // NetOff.
            aRun.Until(() => Ag.GetWorldState() == "NetNoReply").Reach("menu");
            aRun.Until(() => Ag.mFBState == "NetOff");
        }
    }

    [Fact]
    public void SignInOfflineShowsTheReconnectPopupWhoseClickReconnects()
    {
        using (Run aRun = new Run("--speed", "3", "--fb-signed-in", "--fb-offline"))
        {
            // Signed in but offline, the login state settles to NetOff while the Title scene is
            // still loaded.
            aRun.Until(() => Ag.mFBState == "NetOff");
            aRun.Do("wait 0.1");
            Assert.Equal("Title", Application.loadedLevelName);
            Assert.Contains(Host.GuiRecord, l => l.EndsWith("100Total/Reconnect"));
            // The click at (500, 400) on the reconnect popup reconnects, leads to the login screen
            // and makes the state Ready.
            aRun.Do("click 500 400").Reach("menu");
            Assert.Equal("Ready", Ag.mFBState);
        }
    }

    [Fact]
    public void KeyDEndsTheNetworkAndQuitSuspendsIt()
    {
        using (Run aRun = new Run("--speed", "2"))
        {
            // Key D ends the network at once: NetOff, and IsNetworkOK is false.
            aRun.Until(() => Ag.GetWorldState() == "NetOn").Do("key D");
            Assert.Equal("NetOff", Ag.GetWorldState());
            Assert.False(Ag.net.IsNetworkOK());
        }
        // The second run starts after the first is disposed, so the two games never overlap.
        using (Run aRun = new Run("--speed", "3"))
        {
            // The quit command goes through OnApplicationQuit and leaves the network NetOff.
            aRun.Reach("menu").Do("quit");
            Assert.Equal("NetOff", Ag.GetWorldState());
            Assert.Contains("OnApplicationQuit", aRun.Log);
        }
    }

    [Fact]
    public void TitleDrawsTheDebugLabel()
    {
        using (Run aRun = new Run("--speed", "3"))
        {
            aRun.Reach("Title").Do("wait 0.1");
            // The record line holds the label's rectangle and its quoted text exactly as drawn.
            Assert.Contains("Label (48,256,100,384) \"M:D asdlfksdf asf asdf saf as sd sd \"", Host.GuiRecord);
        }
    }

    [Fact]
    public void NewServerVersionShowsThePopupThatOpensTheStore()
    {
        GameServer.Server aServer = new GameServer.Server();
        // The server reports MinorVersion 2, and the client answers with the new-version popup.
        aServer.MinorVersion = 2;
        aServer.Start();
        using (Run aRun = new Run("--speed", "3", "--server", "127.0.0.1:" + aServer.Port))
        {
            aRun.Reach("Title").Do("wait 0.1");
            Assert.Contains(Host.GuiRecord, l => l.EndsWith("100Total/NewVersion"));
            // Clicking the popup opens the app store URL.
            aRun.Do("click 500 400", "wait 0.1");
            Assert.Contains("OpenURL " + AgUtil.mAppStoreURL, aRun.Log);
        }
        aServer.Stop();
    }
}
