/*
 * Tests drive the game through a Run, scripting taps, typed text and sent messages, and wait with
 * Until on login flags and debug strings before asserting which login-menu objects are shown and
 * what the player's profile holds. Tests that need a known account set start their own server with
 * Serve and point each Run at it with On. They make a guest account with GuestName first and stop
 * the server in finally, even when an assertion fails. MenuState and Shown turn the visible
 * objects into the names of the menu's states.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The login screen's account jobs (issue 4), run through the Player against the server stand-in.</summary>
public class AccountTests
{
    const string InputNick = "UI Root/Anchor/Panel/InputNick";
    const string NickPopup = "UI Root/Anchor/Panel/Menu_NickName_chk";
    /// <summary>
    /// Ends with '/' so that a button name can be appended directly, as in Buttons + "Login".
    /// </summary>
    const string Buttons = "stadium_last04/MenuCamera/LoginMenu/";

    [Fact]
    public void GuestGetsAnAccountAndTouch2Enter()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            aRun.Reach("menu").Do("tap Guest");
            aRun.Until(() => Ag.mgServerLoggedIn && Ag.net.IsNetworkIdle()).Do("wait 0.1");
            // Label shown with Login and Guest hidden is the combination MenuState reports as
            // Touch2Enter.
            Assert.True(Shown("stadium_last04/Label"));
            Assert.False(Shown(Buttons + "Login") || Shown(Buttons + "Guest"));
            Assert.StartsWith("GUEST", Ag.mySelf.mNick);
        }
    }

    [Fact]
    public void RegisterMakesTheAccountAndLogsIn()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            aRun.Reach("menu").Do("tap Login");
            // Age30 is checked as the age group and Female as the gender. The test expects
            // SouthKorea to come back as country 410, with the flag texture "Kukki/410", and Age30
            // as age 3.
            SignUp(aRun, "Striker9", "SouthKorea", "Age30");
            Assert.True(Shown("stadium_last04/Label"));
            Assert.Equal("Kukki/410", GameObject.Find("CountryFlag").renderer.material.mainTexture.name);
            // Read back from the server's user info after the login.
            Assert.Equal("STRIKER9", Ag.mySelf.mNick);
            Assert.Equal(410, Ag.mySelf.mRankObj.mCountry);
            Assert.Equal(3, Ag.mySelf.mAge);
            Assert.False(Ag.mySelf.mIsMale);
        }
    }

    [Fact]
    public void RejectedNicksShowTheirPopupAndGoBackToNickInput()
    {
        GameServer.Server aServer = Serve();
        try
        {
            GuestName(aServer);     // GUEST1 is taken
            using (Run aRun = new Run(On(aServer, "--speed", "4")))
            {
                aRun.Reach("menu").Do("tap Login").Until(() => Ag.mDebugStr == "Rgst_ NickInput");
                // The first check sends the field without a new nick and expects the
                // forbidden-nick popup, after which the flow returns to NickInput.
                aRun.Do("text " + InputNick, "send Register NicknameCheck");
                aRun.Until(() => Shown(NickPopup));
                Assert.Equal("000Start/popup_nickforbidden", GameObject.Find(NickPopup).renderer.material.mainTexture.name);
                aRun.Until(() => Ag.mDebugStr == "Rgst_ NickInput");

                // NickNameChkFalse closes the popup. Then guest1, which differs from the taken
                // GUEST1 only in case, is expected to give the duplicate popup rather than the
                // forbidden one.
                aRun.Do("send Register NickNameChkFalse", "text " + InputNick + " guest1", "send Register NicknameCheck");
                aRun.Until(() => Shown(NickPopup));
                Assert.Equal("000Start/popup_nickduplic", GameObject.Find(NickPopup).renderer.material.mainTexture.name);

                aRun.Do("send Register NickNameChkFalse");
                Assert.False(Shown(NickPopup));
                // A free nick moves registration on to Country, and it is stored upper-cased as
                // KEEPER2.
                aRun.Do("text " + InputNick + " Keeper2", "send Register NicknameCheck");
                aRun.Until(() => Ag.mDebugStr == "Rgst_ Country");
                Assert.Equal("KEEPER2", Ag.mySelf.mNick);
            }
        }
        finally { aServer.Stop(); }
    }

    [Fact]
    public void SignedInUserLogsInToTheAccount()
    {
        GameServer.Server aServer = Serve();
        try
        {
            string aName = GuestName(aServer);
            // Signs in under the name of the guest account that was just made, so the server
            // already knows this user.
            using (Run aRun = new Run(On(aServer, "--speed", "3", "--fb-signed-in", "--fb-id", aName)))
            {
                aRun.Reach("menu");
                // Before any tap, a signed-in user is in state Valid.
                Assert.Equal("Valid", Ag.mFBState);
                aRun.Do("tap Login").Until(() => Ag.mFBState == "Ready" && Ag.net.IsNetworkIdle()).Do("wait 0.1");
                Assert.True(Shown("stadium_last04/Label"));
                Assert.Equal("GUEST1", Ag.mySelf.mNick);
            }
        }
        finally { aServer.Stop(); }
    }

    [Fact]
    public void LoginWithoutAccountFailsAndLoginThenStartsRegistration()
    {
        // No existing account is given for this run, so the first Login tap is expected to end in
        // LogInFail with the Login button still shown. The second tap then starts registration at
        // the nick field.
        using (Run aRun = new Run("--speed", "3", "--platform", "OSX"))
        {
            aRun.Reach("menu");
            Assert.Equal("Valid", Ag.mFBState);
            aRun.Do("tap Login").Until(() => Ag.mFBState == "LogInFail");
            Assert.True(Shown(Buttons + "Login"));
            aRun.Do("tap Login").Until(() => Ag.mDebugStr == "Rgst_ NickInput");
            Assert.True(Shown(InputNick));
        }
    }

    // Register's CheckUser: a known sign-in name goes to Login, not to NickInput.
    [Fact]
    public void KnownUserAtRegistrationLogsInWithoutNickInput()
    {
        GameServer.Server aServer = Serve();
        try
        {
            string aName = GuestName(aServer);
            using (Run aRun = new Run(On(aServer, "--speed", "4", "--fb-id", aName)))
            {
                // Until evaluates the lambda repeatedly, so aSeen gathers every debug string seen
                // along the way. Checking only the final state would not show whether the Login
                // phase was passed through.
                HashSet<string> aSeen = new HashSet<string>();
                aRun.Reach("menu").Do("tap Login");
                aRun.Until(() => { aSeen.Add(Ag.mDebugStr); return Ag.mFBState == "Ready" && Ag.net.IsNetworkIdle(); });
                Assert.Contains("Rgst_ Login", aSeen);
                Assert.DoesNotContain("Rgst_ NickInput", aSeen);
                Assert.Equal("GUEST1", Ag.mySelf.mNick);
            }
        }
        finally { aServer.Stop(); }
    }

    [Fact]
    public void EnterRunsMenuProcessThenPlayereditLoadsTheKitEditor()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            aRun.Reach("menu").Do("tap Guest").Until(() => Ag.mgServerLoggedIn && Ag.net.IsNetworkIdle());
            // Touch is expected to play the Start and PlayerEdit clips on the buttons and hide the
            // Touch2Enter label.
            aRun.Do("touch").Until(() => Shown(Buttons + "Start"));
            Assert.Equal("Start", GameObject.Find(Buttons + "Start").animation.playingClip);
            Assert.Equal("PlayerEdit", GameObject.Find(Buttons + "Playeredit").animation.playingClip);
            Assert.False(Shown("stadium_last04/Label"));
            // The kicker list is read only once the network is idle, and three kickers are
            // expected.
            aRun.Until(() => Ag.net.IsNetworkIdle());
            Assert.Equal(3, Ag.mySelf.arrKicker.Count);
            aRun.Do("tap Playeredit").Reach("Menu_EditT");
        }
    }

    [Fact]
    public void UnRegisterRemovesTheAccount()
    {
        GameServer.Server aServer = Serve();
        try
        {
            string aName;
            using (Run aRun = new Run(On(aServer, "--speed", "4", "--debug")))
            {
                aRun.Reach("menu").Do("tap Guest").Until(() => Ag.mgServerLoggedIn && Ag.net.IsNetworkIdle());
                aName = Ag.mgFBUserName;
                // In a --debug run, the click at 100,600 is expected to remove the account. After
                // it the player is logged out, and a later run signed in under the same name gets
                // state SvrNoRegister.
                aRun.Do("click 100 600").Until(() => Ag.net.IsNetworkIdle()).Do("wait 1");
                Assert.False(Ag.mgServerLoggedIn);
            }
            using (Run aRun = new Run(On(aServer, "--speed", "4", "--fb-signed-in", "--fb-id", aName)))
            {
                aRun.Reach("menu");
                Assert.Equal("SvrNoRegister", Ag.mFBState);
            }
        }
        finally { aServer.Stop(); }
    }

    [Fact]
    public void CheckNickValidKeepsToLettersAndDigitsOfTheFieldAndNoGuestPrefix()
    {
        // Worked cases: 51 letters is too long, an underscore is refused, and a guest prefix is
        // refused in any case.
        Assert.True(AgUtil.CheckNickValid("Striker9"));
        Assert.False(AgUtil.CheckNickValid(""));
        Assert.False(AgUtil.CheckNickValid(new string('A', 51)));
        Assert.False(AgUtil.CheckNickValid("nick_1"));
        Assert.False(AgUtil.CheckNickValid("guesthouse"));
    }

    // Menu.FindOut: a register phase or state hides all; else logged in gives Touch2Enter, or
    // Start once the game was entered; else LoginGuest.
    [Fact]
    public void FindOutChoosesTheMenuStateFromTheLoginFlags()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            // The test then sets the flags directly, and each wait 0.1 gives the menu frames to
            // read them again before MenuState is checked.
            aRun.Reach("menu").Do("wait 0.1");
            Assert.Equal("LoginGuest", MenuState());
            Ag.mgServerLoggedIn = true;
            aRun.Do("wait 0.1");
            Assert.Equal("Touch2Enter", MenuState());
            Ag.mFBState = "Register";
            aRun.Do("wait 0.1");
            Assert.Equal("Empty", MenuState());
            // NotValid leaves the register state, so together with mGameStartAlready the menu is
            // expected to show Start.
            Ag.mFBState = "NotValid";
            Ag.mGameStartAlready = true;
            aRun.Do("wait 0.1");
            Assert.Equal("Start", MenuState());
        }
    }

    // What the login menu shows, named as Menu's UI states.
    static string MenuState()
    {
        bool aLogin = Shown(Buttons + "Login"), aLabel = Shown("stadium_last04/Label"), aStart = Shown(Buttons + "Start");
        // Checked in order. Any combination the four cases don't cover is returned as a readable
        // string, so a failing Assert.Equal shows all three flags.
        if (aStart && !aLabel) return "Start";
        if (aLogin && !aLabel && !aStart) return "LoginGuest";
        if (!aLogin && aLabel && !aStart) return "Touch2Enter";
        if (!aLogin && !aLabel && !aStart) return "Empty";
        return "login " + aLogin + " label " + aLabel + " start " + aStart;
    }

    internal static bool Shown(string pPath)
    {
        GameObject aObj = Host.Lookup(pPath);
        // The != goes through Object's overloaded ==, so a destroyed object counts as not shown,
        // just like a missing one.
        return aObj != null && aObj.active;
    }

    /// <summary>From the tap on Login: the nick, a country, an age group and Female, until logged in and the menu data is read.</summary>
    internal static void SignUp(Run pRun, string pNick, string pCountry, string pAge)
    {
        // Each step waits for the debug string of the registration phase it acts on before sending
        // that phase's input.
        pRun.Until(() => Ag.mDebugStr == "Rgst_ NickInput");
        pRun.Do("text " + InputNick + " " + pNick, "send Register NicknameCheck");
        pRun.Until(() => Ag.mDebugStr == "Rgst_ Country");
        pRun.Do("send CountryDataBase " + pCountry, "send Register CountryOk");
        pRun.Until(() => Ag.mDebugStr == "Rgst_ AgeGender");
        pRun.Do("check UI Root/Anchor/Panel/Menu_Addition_Info/Gender/" + pAge, "check UI Root/Anchor/Panel/Menu_Addition_Info/Age/Female");
        pRun.Do("send Register OnActivate", "send Register Menu_Addition_Ok");
        // Uses a longer Until limit, 30, for the login and the menu data that follow registration,
        // then adds a short wait.
        pRun.Until(() => Ag.mFBState == "Ready" && Ag.net.IsNetworkIdle(), 30).Do("wait 0.1");
    }

    internal static GameServer.Server Serve()
    {
        // Constructed with 0 and then started. On later reads the port back from Port to build the
        // --server address.
        GameServer.Server aServer = new GameServer.Server(0);
        aServer.Start();
        return aServer;
    }

    internal static string[] On(GameServer.Server pServer, params string[] pArgs)
    {
        return new[] { "--server", "127.0.0.1:" + pServer.Port }.Concat(pArgs).ToArray();
    }

    /// <summary>A first run makes a guest account on the server; its sign-in name.</summary>
    internal static string GuestName(GameServer.Server pServer)
    {
        using (Run aRun = new Run(On(pServer, "--speed", "4")))
        {
            aRun.Reach("menu").Do("tap Guest").Until(() => Ag.mgServerLoggedIn && Ag.net.IsNetworkIdle());
            // Read inside the using block, before the Run is disposed.
            return Ag.mgFBUserName;
        }
    }
}
