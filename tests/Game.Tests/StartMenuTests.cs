/*
 * Drives the start menu end to end through Run. Each test boots a game and reaches StartMenu,
 * either as a new guest or as an account signed up through AccountTests. It then sends command
 * lines (tap, send, slider, check, wait) and reads back scene objects and the static Ag state. The
 * helpers at the bottom cover the common routes. InStartMenu waits until the scene is loaded and
 * the network is idle, so the assertions read answered data. Text, TextureOf and UITextureOf read
 * labels and texture names by scene path; a missing object makes GameObject.Find return null and
 * fails the test with an exception.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The main menu's jobs (issue 5), run through the Player against the server stand-in.</summary>
public class StartMenuTests
{
    /// <summary>
    /// Path prefix shared by the shop's buy, bought and failed popups.
    /// </summary>
    const string Popup = "Axis/Camera/Menu_Item_PopUP/";
    /// <summary>
    /// Path prefix of the world ranking panel, whose rows are Menu_Rank0, Menu_Rank1 and so on.
    /// </summary>
    const string Rank = "Axis/Camera/Menu_Back_Rank/";

    [Fact]
    public void ProfileShowsTheAccountAndTheKit()
    {
        // A fresh guest shows rank 1, 0 points, 2000 gold, the upper-cased nick and flag texture
        // 0.
        using (Run aRun = Guest())
        {
            Assert.Equal("1", Text("Menu_M1/mRanking"));
            Assert.Equal("0", Text("Menu_M1/mPoint"));
            Assert.Equal("2000", Text("Menu_M1/mGold"));
            Assert.Equal(Ag.mySelf.mNick.ToUpper(), Text("Menu_M1/mNick"));
            Assert.Equal("Kukki/0", TextureOf("Axis/Camera/Menu_Back_info/Text_VALUE_Kukki"));
            // Only material slots 0, 2 and 3 of the kicker's shirt mesh are checked: shirt, socks
            // and shoes.
            Material[] aKit = GameObject.Find("Kicker(Clone)/shirt005").renderer.materials;
            Assert.Equal("UIsource/ClothTexture/Kicker/Shirt/Texture_Shirt 1_1_1", aKit[0].mainTexture.name);
            Assert.Equal("UIsource/ClothTexture/Kicker/Socks/Texture_Socks_1_1_1", aKit[2].mainTexture.name);
            Assert.Equal("UIsource/ClothTexture/Shoes/Shoes_Nolmal", aKit[3].mainTexture.name);
        }
    }

    [Fact]
    public void PanelsOpenWithTheirTabAndCloseBringsTheModesBack()
    {
        using (Run aRun = Guest())
        {
            // Opening a panel lights its tab (mBtn0 for myrps), plays the panel's clip and hides
            // the match BackButton.
            aRun.Do("tap myrps");
            Assert.True(Highlit(0));
            Assert.Equal("Menu_Back_Myrps", GameObject.Find("Menu_Back_Myrps").animation.playingClip);
            Assert.False(AccountTests.Shown("Axis/Camera/Match/BackButton"));
            // Tapping another tab moves the highlight from tab 0 to tab 1.
            aRun.Do("wait 1", "tap Button2");
            Assert.True(Highlit(1) && !Highlit(0));
            // Exit clears the highlight and brings back the BackButton and the Quickmatch
            // animation.
            aRun.Do("wait 1", "tap Menu_Item_Exit");
            Assert.False(Highlit(1));
            Assert.True(AccountTests.Shown("Axis/Camera/Match/BackButton"));
            Assert.True(GameObject.Find("Axis/Camera/Quickmatch").animation.isPlaying);
        }
    }

    [Fact]
    public void WorldRankingListsTheAccountsWithTheirFlags()
    {
        // This test needs its own server, so it is stopped in the finally block even when an
        // assertion fails.
        GameServer.Server aServer = AccountTests.Serve();
        try
        {
            AccountTests.GuestName(aServer);
            // AccountTests.On builds the argument list that points the run at aServer, followed by
            // the extra speed arguments.
            using (Run aRun = new Run(AccountTests.On(aServer, "--speed", "4")))
            {
                RegisteredInStartMenu(aRun, "Striker9", "SouthKorea");
                aRun.Do("tap rank");
                // Row 0 is the guest with flag 0, and row 1 is the new account with 0 points and
                // the flag of the country it chose. The right-hand side shows the player's own
                // name and ranking.
                Assert.Equal("GUEST1", Text(Rank + "Menu_Rank/Menu_Rank0/Text_NICKNAME"));
                Assert.Equal("Kukki/0", TextureOf(Rank + "Menu_Rank/Menu_Rank0/Text_INT_Flag"));
                Assert.Equal("STRIKER9", Text(Rank + "Menu_Rank/Menu_Rank1/Text_NICKNAME"));
                Assert.Equal("0", Text(Rank + "Menu_Rank/Menu_Rank1/Text_INT_point"));
                Assert.Equal("Kukki/410", TextureOf(Rank + "Menu_Rank/Menu_Rank1/Text_INT_Flag"));
                Assert.Equal("STRIKER9", Text(Rank + "Text_VALUE_NAME"));
                Assert.Equal("1", Text(Rank + "Text_VALUE_ranking"));
            }
        }
        finally { aServer.Stop(); }
    }

    [Fact]
    public void HelpLoadsItsPagesAndHelpAniCyclesThreePictures()
    {
        using (Run aRun = Guest())
        {
            aRun.Do("tap help");
            // Help1 to Help6 are plain page textures, so the first and the last are enough to show
            // that the pages loaded.
            Assert.Equal("200_Start/help_1", UITextureOf("Axis/Camera/Menu_Back_Help/UI Root/Help1"));
            Assert.Equal("200_Start/help_6", UITextureOf("Axis/Camera/Menu_Back_Help/UI Root/Help6"));
            HashSet<string> aSeen = new HashSet<string>();
            // Add returns false for a picture already seen, so the condition holds only on the
            // frame that brings the third distinct picture.
            aRun.Until(() => aSeen.Add(UITextureOf("Axis/Camera/Menu_Back_Help/UI Root/ani1")) && aSeen.Count == 3);
            Assert.Equal(new[] { "textrue0", "textrue1", "textrue2" }, new SortedSet<string>(aSeen));
        }
    }

    [Fact]
    public void SoundSlidersSetBothVolumes()
    {
        using (Run aRun = Guest())
        {
            // The BGM slider sets the Sound object's volume and the effects slider sets
            // SoundManager's volume; the short wait lets the change land.
            aRun.Do("tap option", "slider Axis/Camera/Menu_Back_Option/Menu_BGMSlider 0.3",
                "slider Axis/Camera/Menu_Back_Option/Menu_FxSlider 0.6", "wait 0.1");
            Assert.Equal(0.3f, GameObject.Find("Sound").audio.volume);
            Assert.Equal(0.6f, SoundManager.Instance.audio.volume);
            // SoundOptionOk closes the option panel: tab 4 loses its highlight and the BackButton
            // returns.
            aRun.Do("send Menu_M1 SoundOptionOk");
            Assert.False(Highlit(4));
            Assert.True(AccountTests.Shown("Axis/Camera/Match/BackButton"));
        }
    }

    [Fact]
    public void ShopBuysShoesThenDrinks()
    {
        using (Run aRun = Guest())
        {
            // The first ItemShoose1 only selects the shoes and fills the info labels for them.
            aRun.Do("tap item", "send Menu_M1 ItemShoose1");
            Assert.Equal(new[] { "MARS", "17 %", "500", "60 days" }, new[] { "InfoName", "Accuracy_val", "Coin_Val", "Term of Val" }
                .Select(n => GameObject.Find("Axis/Camera/Menu_Back_Item/Menu_Item_" + n).GetComponent<UILabel>().text));
            Assert.Equal("For Kicker", GameObject.Find("Axis/Camera/Menu_Back_Item/Menu_Item_Info").GetComponent<UILabel>().text);
            // A second tap on the same product opens the buy popup.
            aRun.Do("send Menu_M1 ItemShoose1");
            Assert.True(AccountTests.Shown(Popup + "Item_Buy_BackGround"));
            aRun.Do("send Menu_M1 BuyOk");
            Assert.True(AccountTests.Shown(Popup + "Item_Buy_BackGround2"));
            // 2000 gold minus the shoes' 500 gives 1500, and the bought item is number 4.
            aRun.Until(() => Ag.mySelf.mGold == 1500 && Ag.net.IsNetworkIdle());
            Assert.Equal(new[] { 4 }, Ag.mySelf.arrItem.Select(i => i.mItemUNO));
            aRun.Do("send Menu_M1 DidBuyOk");
            Assert.False(AccountTests.Shown(Popup + "Item_Buy_BackGround2"));

            // A drink buys potions and is charged as the item of its slot, without a gear item.
            aRun.Do("send Menu_M1 Drink2", "send Menu_M1 Drink2", "send Menu_M1 BuyOk");
            // Two Drink2 taps and BuyOk charge 1500 - 1375 = 125 gold. They give 5 potions and add
            // nothing to arrItem.
            aRun.Until(() => Ag.mySelf.mGold == 1375 && Ag.net.IsNetworkIdle());
            Assert.Equal(5u, Ag.mySelf.mPorsion);
            Assert.Single(Ag.mySelf.arrItem);
            Assert.Equal("1375", Text("Menu_M1/mGold"));
        }
    }

    // Menu_M1's product buttons: the second tap on the same product opens the popup, if the gold
    // is enough; while a popup is open the products ignore taps.
    [Fact]
    public void ShopNeedsTwoTapsOnOneProductAndEnoughGold()
    {
        using (Run aRun = Guest())
        {
            // Choosing another product in between resets the count, so the third tap is again a
            // first tap and opens nothing.
            aRun.Do("send Menu_M1 ItemShoose1", "send Menu_M1 ItemGlove1", "send Menu_M1 ItemShoose1");
            Assert.False(AccountTests.Shown(Popup + "Item_Buy_BackGround"));
            // This is the second tap in a row on the same product, so the popup opens.
            aRun.Do("send Menu_M1 ItemShoose1");
            Assert.True(AccountTests.Shown(Popup + "Item_Buy_BackGround"));
            aRun.Do("send Menu_M1 BuyCancel");
            Assert.False(AccountTests.Shown(Popup + "Item_Buy_BackGround"));

            aRun.Do("send Menu_M1 ItemGlove2", "send Menu_M1 ItemGlove2");     // 3000 > 2000 gold
            Assert.False(AccountTests.Shown(Popup + "Item_Buy_BackGround"));
            // With too little gold the failed popup opens instead, showing the coin texture.
            Assert.True(AccountTests.Shown(Popup + "Item_Buy_Failed"));
            Assert.Equal("200_Start/popup_coin", TextureOf(Popup + "Item_Buy_Failed"));
            // The info labels still follow a product tap while the failed popup is open.
            aRun.Do("send Menu_M1 ItemShoose2");
            Assert.Equal("ATHENA", GameObject.Find("Axis/Camera/Menu_Back_Item/Menu_Item_InfoName").GetComponent<UILabel>().text);
            // Closing the failed popup leaves the gold and the item list as they were.
            aRun.Do("send Menu_M1 CloseWindowsmFailed", "wait 2");
            Assert.False(AccountTests.Shown(Popup + "Item_Buy_Failed"));
            Assert.Equal(2000u, Ag.mySelf.mGold);
            Assert.Empty(Ag.mySelf.arrItem);
        }
    }

    [Fact]
    public void FanPageBonusOpensThePageAndHidesItsButton()
    {
        using (Run aRun = Guest())
        {
            string aOpened = "OpenURL " + AgUtil.mRpsFBURL;
            // The URL is not opened in the same step as the send; it appears in the log on a later
            // frame.
            aRun.Do("send Menu_M1 FaceBookURL");
            Assert.DoesNotContain(aOpened, aRun.Log);
            // The bonus sets mEventGold to 1 once the server has answered.
            aRun.Until(() => aRun.Log.Contains(aOpened) && Ag.mySelf.mEventGold == 1 && Ag.net.IsNetworkIdle());
            // Re-entering StartMenu through the login screen rebuilds the menu: the used bonus
            // button is hidden and the gold reads 2000 + 100.
            aRun.Do("send Menu_M1 BackButton").Reach("menu").Do("wait 0.5", "tap Start").Reach("StartMenu").Do("wait 0.1");
            Assert.False(AccountTests.Shown("Axis/Camera/BonusCoinButton1"));
            Assert.True(AccountTests.Shown("Axis/Camera/BonusCoinButton2"));
            Assert.Equal("2100", Text("Menu_M1/mGold"));
        }
    }

    [Fact]
    public void EditProfileKeepsTheNickAndUpdatesCountryAndAge()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            // The account is signed up with SouthKorea, so the change to Japan below is visible in
            // the rank list.
            RegisteredInStartMenu(aRun, "Striker9", "SouthKorea");
            // ModifyMyinform sends the player back to the login scene at the register flow's
            // nickname step, which mDebugStr names.
            aRun.Do("send Menu_M1 ModifyMyinform").Reach("menu").Until(() => Ag.mDebugStr == "Rgst_ NickInput");
            // The nick field is filled with the current nick, and NicknameCheck accepts it
            // unchanged.
            Assert.Equal("STRIKER9", GameObject.Find("UI Root/Anchor/Panel/InputNick").GetComponent<UIInput>().text);
            aRun.Do("send Register NicknameCheck").Until(() => Ag.mDebugStr == "Rgst_ Country");
            aRun.Do("send CountryDataBase Japan", "send Register CountryOk").Until(() => Ag.mDebugStr == "Rgst_ AgeGender");
            aRun.Do("check UI Root/Anchor/Panel/Menu_Addition_Info/Gender/Age50", "send Register OnActivate", "send Register Menu_Addition_Ok");
            aRun.Until(() => Ag.mDebugStr == "Rgst_ Next" && Ag.net.IsNetworkIdle()).Do("wait 0.1");
            // mUpdateSuccess is 1 once the server has accepted the update.
            Assert.Equal(1u, Ag.mUpdateSuccess);
            Assert.True(AccountTests.Shown("stadium_last04/MenuCamera/LoginMenu/Start"));
            aRun.Do("tap Start");
            InStartMenu(aRun);
            // The rank list is the server's view.
            Assert.Equal(392, Ag.arrUserRank[0].mCountry);
            Assert.Equal("Kukki/392", TextureOf("Axis/Camera/Menu_Back_info/Text_VALUE_Kukki"));
        }
    }

    [Fact]
    public void LogOutSignsOutAndTheMenuOffersLoginAgain()
    {
        using (Run aRun = new Run("--speed", "4"))
        {
            RegisteredInStartMenu(aRun, "Striker9", "SouthKorea");
            // Logging out clears the Facebook sign-in and the server login at once, before any
            // frame runs.
            aRun.Do("send Menu_M1 FaceBookLogInOut");
            Assert.False(Prime31.FacebookAndroid.SignedIn);
            Assert.False(Ag.mgServerLoggedIn);
            aRun.Reach("menu").Do("wait 0.1");
            Assert.True(AccountTests.Shown("stadium_last04/MenuCamera/LoginMenu/Login"));
            Assert.True(AccountTests.Shown("stadium_last04/MenuCamera/LoginMenu/Guest"));
            Assert.False(AccountTests.Shown("stadium_last04/MenuCamera/LoginMenu/Start"));
            // After the logout the network settles back to NetOn.
            aRun.Until(() => Ag.GetWorldState() == "NetOn");
        }
    }

    [Fact]
    public void GuestCannotEditTheProfileOrLogOut()
    {
        using (Run aRun = Guest())
        {
            // A guest's profile and logout buttons do nothing: the scene, the login and the empty
            // login phase stay as they were.
            aRun.Do("send Menu_M1 ModifyMyinform", "send Menu_M1 FaceBookLogInOut", "wait 2");
            Assert.Equal("StartMenu", Application.loadedLevelName);
            Assert.True(Ag.mgServerLoggedIn);
            Assert.Equal("", Ag.mLoginPhase);
        }
    }

    [Fact]
    public void BackReturnsToStartAndModeButtonsLoadTheirScenes()
    {
        using (Run aRun = Guest())
        {
            // Back returns to the login scene with Start shown and no fade overlay.
            aRun.Do("send Menu_M1 BackButton").Reach("menu").Do("wait 0.1");
            Assert.True(AccountTests.Shown("stadium_last04/MenuCamera/LoginMenu/Start"));
            Assert.False(AccountTests.Shown("FadeInout"));
            aRun.Do("tap Start");
            // Each entry is a "command|scene" pair, split on the bar.
            foreach (string aStep in new[] { "tap trainingmode|Training", "tap Build_LIneUP|LineUp", "send Menu_M1 HowToPlay|Tutorial", "tap Quickmatch|300PrepareGame" })
            {
                aRun.Reach("StartMenu").Do(aStep.Split('|')[0]).Reach(aStep.Split('|')[1]);
                // Loading StartMenu directly goes back for the next mode without passing through
                // the login screen.
                Application.LoadLevel("StartMenu");
            }
        }
    }

    static Run Guest()
    {
        // Guests are made at speed 4, like the registered route.
        Run aRun = Run.GuestInStartMenu("--speed", "4");
        InStartMenu(aRun);
        return aRun;
    }

    static void RegisteredInStartMenu(Run pRun, string pNick, string pCountry)
    {
        // The account is signed up through the Login button with the given nick and country and
        // age band Age30.
        pRun.Reach("menu").Do("tap Login");
        AccountTests.SignUp(pRun, pNick, pCountry, "Age30");
        // After sign-up a touch leads to the Start button, and the test waits for it and for
        // pending requests.
        pRun.Do("touch").Until(() => AccountTests.Shown("stadium_last04/MenuCamera/LoginMenu/Start") && Ag.net.IsNetworkIdle());
        pRun.Do("tap Start");
        InStartMenu(pRun);
    }

    // StartMenu loaded, its Start run and its requests answered.
    static void InStartMenu(Run pRun)
    {
        pRun.Reach("StartMenu").Do("wait 0.1").Until(() => Ag.net.IsNetworkIdle());
    }

    static bool Highlit(int pTab)
    {
        // A tab is lit when the renderer of Menu_M1/mBtn<n> is enabled.
        return GameObject.Find("Menu_M1/mBtn" + pTab).renderer.enabled;
    }

    static string Text(string pPath)
    {
        // Reads a 3D text label.
        return GameObject.Find(pPath).GetComponent<TextMesh>().text;
    }

    static string TextureOf(string pPath)
    {
        // Returns the name of the main texture on the object's renderer material.
        return GameObject.Find(pPath).renderer.material.mainTexture.name;
    }

    static string UITextureOf(string pPath)
    {
        // UI textures keep their texture on the UITexture component's material, not on a renderer.
        return GameObject.Find(pPath).GetComponent<UITexture>().material.mainTexture.name;
    }
}
