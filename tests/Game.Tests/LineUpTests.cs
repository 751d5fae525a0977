/*
 * Tests the lineup screen end to end, and the AmUser and Ac rules for items and orders beneath it.
 * InLineUp starts a guest in the start menu, buys the given shop products through Menu_M1 messages
 * and taps into LineUp. The tests then send button names to the LineUp object at Ui and read
 * labels, sprites and textures from the rows under Rows. Scout drives the purchase popup. The rule
 * tests at the end skip the scene: Squad builds an AmUser and makes it Ag.mySelf, so Ac's static
 * calls act on it directly.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Issue 6: the lineup screen (LineUp) against the server stand-in, and the AmUser rules it rests on.</summary>
public class LineUpTests
{
    /// <summary>
    /// The object that receives the button messages and holds the status fields.
    /// </summary>
    const string Ui = "UI_camera/Menu_2";
    /// <summary>
    /// The row list. Kicker rows are numbered from 1, keeper rows from 0.
    /// </summary>
    const string Rows = "BuildLineUPSubScroll/PlayerPanel/";

    // A new guest (3 kickers, 1 keeper, 2000 gold) in LineUp, after buying the given shop products.
    static Run InLineUp(params string[] pBuy)
    {
        Run aRun = Run.GuestInStartMenu("--speed", "4");
        foreach (string aItem in pBuy)
        {
            // The item count this purchase must reach before DidBuyOk closes the shop dialog.
            int aCount = Ag.mySelf.arrItem.Count + 1;
            // The product message goes twice before BuyOk, and the loop then waits for the item
            // list to grow by one.
            aRun.Do("send Menu_M1 " + aItem, "send Menu_M1 " + aItem, "send Menu_M1 BuyOk");
            aRun.Until(() => Ag.mySelf.arrItem.Count == aCount && Ag.net.IsNetworkIdle()).Do("send Menu_M1 DidBuyOk");
        }
        aRun.Do("tap Build_LIneUP").Reach("LineUp").Do("wait 0.2");
        return aRun;
    }

    static string Label(string pPath) { return GameObject.Find(pPath).GetComponent<UILabel>().text; }
    static string Sprite(string pPath) { return GameObject.Find(pPath).GetComponent<UISprite>().spriteName; }
    static string Tex(string pPath) { return GameObject.Find(pPath).renderer.material.mainTexture.name; }
    /// <summary>
    /// Reads a TextMesh counter under Ui, such as the number of free gold shoes.
    /// </summary>
    static string Count(string pField) { return GameObject.Find(Ui + "/" + pField).GetComponent<TextMesh>().text; }
    /// <summary>
    /// Looks the component up on every use, so it always reads the live screen.
    /// </summary>
    static LineUp Screen { get { return GameObject.Find(Ui).GetComponent<LineUp>(); } }

    // Goes through the scout popup for the selected row and waits for LineUp's redraw 3.5 s later.
    // The purchase runs on the network thread in real time, so that wait runs at normal speed.
    static void Scout(Run pRun, string pRow)
    {
        // Selecting the row first makes ScoutSubMenu act on it.
        pRun.Do("send " + Ui + " " + pRow, "send " + Ui + " ScoutSubMenu");
        Assert.True(GameObject.Find("BuildLineUPSubScroll/Camera/Menu_Sub_Scout").active);
        Time.timeScale = 1;
        pRun.Do("send " + Ui + " ScoutOk", "wait 4");
        pRun.Until(() => Ag.net.IsNetworkIdle());
        // Puts the scale back to 4 for the steps that follow.
        Time.timeScale = 4;
    }

    [Fact]
    public void ViewShowsOwnedRowsScoutableRowsAndTheFirstKicker()
    {
        using (Run aRun = InLineUp())
        {
            AmPlayer aFirst = Ag.mySelf.arrKicker[0];
            // Owned rows show a numbered bar.
            Assert.Equal("compete_Bar 1", Sprite(Rows + "Kicker_Player1/Background"));
            Assert.Equal("compete_Bar 3", Sprite(Rows + "Kicker_Player3/Background"));
            Assert.Equal("UIsource/LogIn/Manage_Stat_Arrow_" + aFirst.mBio, Tex(Rows + "Kicker_Player1/BioRithym"));
            Assert.Equal("UIsource/Manage_ItemSlot_Kicker", Tex(Rows + "Kicker_Player1/PlayerItem"));
            Assert.False(GameObject.Find(Rows + "Kicker_Player1/PlayerPrice").GetComponent<UILabel>().enabled);

            // Kicker 4 is not owned: price, scout, no condition arrow.
            Assert.Equal("compete_Bar donbuy", Sprite(Rows + "Kicker_Player4/Background"));
            // Kicker 4's price label reads 525.
            Assert.Equal("525", Label(Rows + "Kicker_Player4/PlayerPrice"));
            Assert.True(GameObject.Find(Rows + "Kicker_Player4/Scout").renderer.enabled);
            Assert.False(GameObject.Find(Rows + "Kicker_Player4/BioRithym").active);
            // Keeper row 0 starts selected, and the unowned keeper row 1 shows its price of 900.
            Assert.Equal("compete_Bar G_Select", Sprite(Rows + "KeeperPlayer0/Background"));
            Assert.Equal("compete_Bar G_donbuy", Sprite(Rows + "KeeperPlayer1/Background"));
            Assert.Equal("900", Label(Rows + "KeeperPlayer1/PlayerPrice"));

            // The first kicker is selected: its bar highlighted and its model in the team kit.
            Assert.Equal(0.67f, GameObject.Find(Rows + "Kicker_Player1/Background").GetComponent<UISprite>().color.g, 3);
            Assert.Equal(1f, GameObject.Find(Rows + "Kicker_Player2/Background").GetComponent<UISprite>().color.g, 3);
            GameObject aModel = Host.Lookup("Kicker(Clone)");
            Assert.Equal("UIsource/ClothTexture/Kicker/Shirt/Texture_Shirt 1_1_1",
                aModel.transform.FindChild("shirt005").renderer.sharedMaterials[0].mainTexture.name);
            Assert.False(aModel.transform.FindChild("deleveryBall").gameObject.active);
            // ArrPlayerUno follows the selected kicker.
            Assert.Equal(aFirst.mPlayerUNO, Screen.ArrPlayerUno);
        }
    }

    [Fact]
    public void SelectingAPlayerFillsItsStatus()
    {
        using (Run aRun = InLineUp())
        {
            aRun.Do("send " + Ui + " PlayerKicker2");
            AmPlayer aKicker = Ag.mySelf.arrKicker[1];
            // Current skill is mGood scaled by 5 % per mBio step. For example, mGood 100 and mBio
            // 2 give (int)(100 × 1.1) = 110, and the Bio label then shows (int)(100 × 2 × 0.05) =
            // 10.
            Assert.Equal(((int)(aKicker.mGood * (1.0f + aKicker.mBio * 0.05f))).ToString(), Label(Ui + "/Menu_KickerSkillGood_Cur"));
            // Perfect adds 2 per mBio step and prints in the "##.#" format.
            Assert.Equal((aKicker.mPerfect + aKicker.mBio * 2f).ToString("##.#"), Label(Ui + "/Menu_Skill_PerFect_Cur"));
            Assert.Equal(((int)(aKicker.mGood * aKicker.mBio * 0.05f)).ToString(), Label(Ui + "/Menu_KickerSkillGood_Bio"));
            Assert.Equal(aKicker.mGood.ToString(), Label(Ui + "/Menu_KickerSkillGood_Def"));
            Assert.Equal(aKicker.mBioPeriod.ToString(), Label(Ui + "/Menu_BioRythm_TermText"));
            // The day pin moves left by a fixed step for each mBioPos.
            Assert.Equal(0.01257177f - aKicker.mBioPos * 0.0020701434f,
                GameObject.Find(Ui + "/BioRythm_CurveLine/Manage_Stat_Daypin").transform.localPosition.x, 5);
            Assert.Equal("UIsource/LogIn/Manage_Stat_Arrow_" + aKicker.mBio, Tex(Ui + "/BioRythm_Stat_Arrow"));
            // The accuracy bar texture is the kicker one here and the keeper one after a keeper is
            // selected.
            Assert.Equal("UIsource/Kicker_GKBAR", Tex(Ui + "/Accuracy_Bar/Accuracy_BarSkill"));

            aRun.Do("send " + Ui + " PlayerKeeper1");
            AmPlayer aKeeper = Ag.mySelf.arrGlKper[0];
            Assert.Equal(((int)(aKeeper.mGood * (1.0f + aKeeper.mBio * 0.05f))).ToString(), Label(Ui + "/Menu_KickerSkillGood_Cur"));
            Assert.Equal(aKeeper.mBioPeriod.ToString(), Label(Ui + "/Menu_BioRythm_TermText"));
            Assert.Equal("UIsource/Keeper_GDBAR", Tex(Ui + "/Accuracy_Bar/Accuracy_BarSkill"));
        }
    }

    [Fact]
    public void ReorderMovesAnOwnedKickerButNotPastTheEnds()
    {
        using (Run aRun = InLineUp())
        {
            aRun.Do("send " + Ui + " PlayerKicker2");
            Assert.True(GameObject.Find("BuildlineUPMainScroll/Camera/Anchor/Panel/ButtonUP").active);
            // Moving kicker 2 up swaps it with kicker 1, and the highlight follows it to row 1.
            aRun.Do("send " + Ui + " LineChangeUp");
            Assert.Equal(new[] { 2, 1, 3 }, Ag.mySelf.arrKicker.Select(p => p.mPlayerUNO));
            Assert.Equal("Player/Pic_2", Tex(Rows + "Kicker_Player1/PlayerPic"));
            Assert.Equal("Player/Pic_1", Tex(Rows + "Kicker_Player2/PlayerPic"));
            Assert.Equal(0.67f, GameObject.Find(Rows + "Kicker_Player1/Background").GetComponent<UISprite>().color.g, 3);

            // Up on the top row and down on the bottom row leave the order as it is.
            aRun.Do("send " + Ui + " LineChangeUp", "send " + Ui + " PlayerKicker3", "send " + Ui + " LineChangeDown");
            Assert.Equal(new[] { 2, 1, 3 }, Ag.mySelf.arrKicker.Select(p => p.mPlayerUNO));
            // a keeper row moves no kicker
            aRun.Do("send " + Ui + " PlayerKeeper1", "send " + Ui + " LineChangeUp", "send " + Ui + " LineChangeDown");
            Assert.Equal(new[] { 2, 1, 3 }, Ag.mySelf.arrKicker.Select(p => p.mPlayerUNO));
            // No exception from LineChange reaches the log.
            Assert.DoesNotContain("in LineUp.LineChange", aRun.Log);
        }
    }

    [Fact]
    public void EquipAndRecallAShoeAndGlovesAndAKeeperRefusesTheShoe()
    {
        using (Run aRun = InLineUp("ItemShoose1", "ItemGlove1"))
        {
            Assert.Equal("1", Count("mGoldShose"));
            // A keeper refuses the shoe, so the free count stays 1.
            aRun.Do("send " + Ui + " PlayerKeeper1", "send " + Ui + " Shose1");
            Assert.Equal("1", Count("mGoldShose"));

            aRun.Do("send " + Ui + " PlayerKicker1", "send " + Ui + " Shose1", "wait 0.1");
            AmPlayer aKicker = Ag.mySelf.arrKicker[0];
            Assert.Equal("0", Count("mGoldShose"));
            // The item stores the kicker's serial, not its player number.
            Assert.Equal(aKicker.mSerialNo, Ag.mySelf.arrItem[0].mUserPlayerUNO);
            // The shoe multiplies on top of the bio factor: good by 1.05 and perfect by 1.17. With
            // mGood 100 and mBio 2: (int)(110.0 × 1.05) = 115.
            Assert.Equal(((int)(aKicker.mGood * (1.0f + aKicker.mBio * 0.05f) * 1.05f)).ToString(), Label(Ui + "/Menu_KickerSkillGood_Cur"));
            Assert.Equal(((aKicker.mPerfect + aKicker.mBio * 2) * 1.17f).ToString("##.#"), Label(Ui + "/Menu_Skill_PerFect_Cur"));
            Assert.Equal("UIsource/ItemImageFolder/Item_shoose04_2", Tex(Ui + "/Item_Use_Slot"));

            aRun.Do("send " + Ui + " ItemRecall", "wait 0.1");
            Assert.Equal("1", Count("mGoldShose"));
            // The recall clears the holder to 0 and frees the shoe.
            Assert.Equal(0, Ag.mySelf.arrItem[0].mUserPlayerUNO);
            Assert.Equal(((int)(aKicker.mGood * (1.0f + aKicker.mBio * 0.05f))).ToString(), Label(Ui + "/Menu_KickerSkillGood_Cur"));

            aRun.Do("send " + Ui + " PlayerKeeper1", "send " + Ui + " Glove1", "wait 0.1");
            AmPlayer aKeeper = Ag.mySelf.arrGlKper[0];
            // A glove fits the keeper and raises good by the same 1.05.
            Assert.Equal("0", Count("mGoldGlove"));
            Assert.Equal(((int)(aKeeper.mGood * (1.0f + aKeeper.mBio * 0.05f) * 1.05f)).ToString(), Label(Ui + "/Menu_KickerSkillGood_Cur"));
            Assert.Equal("UIsource/ItemImageFolder/Item_grove01_2", Tex(Ui + "/Item_Use_Slot"));
            aRun.Do("send " + Ui + " ItemRecall", "wait 0.1");
            Assert.Equal("1", Count("mGoldGlove"));
        }
    }

    [Fact]
    public void AnOwnedKeeperBecomesGoalkeeperAndStaysSoAfterTheServerReread()
    {
        using (Run aRun = InLineUp())
        {
            // Buys the second keeper, player number 102, shown in row KeeperPlayer1.
            Scout(aRun, "PlayerKeeper2");
            // Selecting an owned keeper makes it the goalkeeper.
            aRun.Do("send " + Ui + " PlayerKeeper2");
            Assert.Equal(102, Ag.mySelf.mGoalUNO);
            Assert.Equal("compete_Bar G_Select", Sprite(Rows + "KeeperPlayer1/Background"));
            Assert.Equal("compete_Bar G_NonSelect", Sprite(Rows + "KeeperPlayer0/Background"));

            // Saved, then read back as a new login reads the squad (Ac.MenuProcess). The kicker
            // model went with the keeper's selection; the save still raises the loading bar.
            aRun.Do("send " + Ui + " BackButton", "send " + Ui + " BuildSaveOk").Reach("StartMenu");
            // Leaving the screen does not log an error from a LineUp coroutine.
            Assert.DoesNotContain("LineUp coroutine", aRun.Log);
            aRun.Until(() => Ag.net.IsNetworkIdle());
            // MenuProcess rereads the squad as a login would, so the goalkeeper must come back
            // from the server.
            Ac.MenuProcess();
            aRun.Until(() => Ag.net.IsNetworkIdle()).Do("wait 0.5", "tap Build_LIneUP").Reach("LineUp").Do("wait 0.2");
            Assert.Equal(102, Ag.mySelf.mGoalUNO);
            Assert.Equal("compete_Bar G_Select", Sprite(Rows + "KeeperPlayer1/Background"));
            Assert.Equal("compete_Bar G_NonSelect", Sprite(Rows + "KeeperPlayer0/Background"));
        }
    }

    [Fact]
    public void ScoutBuysAnAffordablePlayerAndRefusesADearOne()
    {
        using (Run aRun = InLineUp())
        {
            // From 2000 gold, kicker 4's 525 leaves 1475. The asserted 650 is what remains after
            // the second scout as well.
            Scout(aRun, "PlayerKicker4");
            Scout(aRun, "PlayerKicker8");
            Assert.Equal(650u, Ag.mySelf.mGold);
            Assert.True(Ag.mySelf.IsThisPurchased(4));
            Assert.Equal("compete_Bar 4", Sprite(Rows + "Kicker_Player4/Background"));
            Assert.False(GameObject.Find(Rows + "Kicker_Player4/PlayerPrice").GetComponent<UILabel>().enabled);

            // Kicker 7 costs 750.
            aRun.Do("send " + Ui + " PlayerKicker7", "send " + Ui + " ScoutSubMenu");
            GameObject aFailed = GameObject.Find("BuildLineUPSubScroll/Camera/Menu_Scout_Failed");
            Assert.True(aFailed.active);
            Assert.False(GameObject.Find("BuildLineUPSubScroll/Camera/Menu_Sub_Scout").active);
            aRun.Do("send " + Ui + " CloseFailedWindow");
            Assert.False(aFailed.active);
            // Selecting rows still works after the popup closes, and no gold was spent.
            aRun.Do("send " + Ui + " PlayerKicker1");
            Assert.Equal(Ag.mySelf.arrKicker[0].mPlayerUNO, Screen.ArrPlayerUno);
            Assert.Equal(650u, Ag.mySelf.mGold);
        }
    }

    [Fact]
    public void SaveSendsOrderAndItemsAndTheServerGivesThemBack()
    {
        using (Run aRun = InLineUp("ItemShoose1"))
        {
            // Kicker 3 gets the shoe, and two moves up give the order 3, 1, 2.
            aRun.Do("send " + Ui + " PlayerKicker3", "send " + Ui + " Shose1", "send " + Ui + " LineChangeUp", "send " + Ui + " LineChangeUp");
            // With unsaved changes, BackButton opens the save popup.
            aRun.Do("send " + Ui + " BackButton");
            GameObject aPopup = GameObject.Find("BuildLineUPSubScroll/Camera/Menu_BuildLineupSave");
            Assert.True(aPopup.active);
            // Closing the popup keeps the screen and the changes.
            aRun.Do("send " + Ui + " CloseBuildSaveClose", "wait 0.5");
            Assert.False(aPopup.active);
            Assert.Equal("LineUp", Application.loadedLevelName);

            aRun.Do("send " + Ui + " BackButton", "send " + Ui + " BuildSaveOk").Reach("StartMenu");
            aRun.Until(() => Ag.net.IsNetworkIdle());
            // This flag shows that the save packet went out.
            Assert.True(Ag.mgIsThePacketSent2theServer);

            // Read back as a new login reads squad and items (Ac.MenuProcess), then the next visit.
            Ac.MenuProcess();
            aRun.Until(() => Ag.net.IsNetworkIdle()).Do("wait 0.5", "tap Build_LIneUP").Reach("LineUp").Do("wait 0.2");
            Assert.Equal(new[] { 3, 1, 2 }, Ag.mySelf.arrKicker.Select(p => p.mPlayerUNO));
            // The only item is back on the first kicker, matched by serial.
            Assert.Equal(Ag.mySelf.arrKicker[0].mSerialNo, Ag.mySelf.arrItem.Single().mUserPlayerUNO);
            Assert.Equal("Player/Pic_3", Tex(Rows + "Kicker_Player1/PlayerPic"));
            Assert.Equal("UIsource/ItemImageFolder/Item_shoose04_2", Tex(Rows + "Kicker_Player1/PlayerItem"));
            Assert.Equal("0", Count("mGoldShose"));
        }
    }

    // ------------------------------------------------------------------ rules

    // A user owning kickers 1, 2 (serials 11, 12) and keeper 101 (serial 21), with the given item codes free.
    static AmUser Squad(params int[] pItems)
    {
        // Ag.mySelf must point at this user, because Ac's static methods read it.
        AmUser aUser = new AmUser();
        Ag.mySelf = aUser;
        // Each pair is a player number and its serial. Numbers above 100 are keepers here, put in
        // arrGlKper by mIsKicker.
        int[][] aOwned = { new[] { 1, 11 }, new[] { 2, 12 }, new[] { 101, 21 } };
        foreach (int[] aPair in aOwned)
        {
            AmPlayer aPlayer = aUser.GetPlayerUNOof(aPair[0]);
            aPlayer.mSerialNo = aPair[1];
            (aPlayer.mIsKicker ? aUser.arrKicker : aUser.arrGlKper).Add(aPlayer);
        }
        for (int i = 0; i < pItems.Length; i++)
            Assert.True(aUser.SetItemToPlayers(i + 1, pItems[i], 0, 0));
        return aUser;
    }

    [Fact]
    public void AssignAndRecallRefuseWhatTheRulesForbid()
    {
        AmUser aUser = Squad((int)ItemType.GoldShose, (int)ItemType.SilverShose, (int)ItemType.GoldGlove);
        // No bronze shoe is free. A shoe cannot go on a keeper or a glove on a kicker, and a
        // recall needs an item the player actually holds.
        Assert.False(Ac.AssignItem2Player((int)ItemType.BronzeShose, 1));   // none free
        Assert.False(Ac.AssignItem2Player((int)ItemType.GoldShose, 101));    // shoe on a keeper
        Assert.False(Ac.AssignItem2Player((int)ItemType.GoldGlove, 1));      // glove on a kicker
        Assert.False(Ac.RecallItem2Player((int)ItemType.GoldShose, 1));      // not held

        // The player is addressed by number 1, but the item records serial 11.
        Assert.True(Ac.AssignItem2Player((int)ItemType.GoldShose, 1));
        Assert.Equal(11, aUser.arrItem[0].mUserPlayerUNO);
        // A second shoe on the same kicker frees the first one.
        Assert.True(Ac.AssignItem2Player((int)ItemType.SilverShose, 1));
        Assert.Equal(0, aUser.arrItem[0].mUserPlayerUNO);
        Assert.Equal(11, aUser.arrItem[1].mUserPlayerUNO);
        Assert.Same(aUser.arrItem[1], aUser.GetAnyItemOfPlayer(aUser.arrKicker[0]));

        Assert.True(Ac.AssignItem2Player((int)ItemType.GoldGlove, 101));
        Assert.True(Ac.RecallItem2Player((int)ItemType.GoldGlove, 101));
        Assert.Null(aUser.GetAnyItemOfPlayer(aUser.arrGlKper[0]));
    }

    [Fact]
    public void OrdersFollowTheKickerListAndTheGoalkeeperComesFirst()
    {
        AmUser aUser = Squad();
        // Keeper 102 is added after 101.
        AmPlayer aSecond = aUser.GetPlayerUNOof(102);
        aUser.arrGlKper.Add(aSecond);
        aUser.mGoalUNO = 102;
        // The goalkeeper takes order 1 and the others follow, so 101 gets 2 and 102 gets 1.
        aUser.KeeperSetOrder();
        Assert.Equal(new[] { 2, 1 }, aUser.arrGlKper.Select(p => (int)p.mOrder));

        // When no owned keeper matches mGoalUNO, KeeperSetOrder picks the first keeper and writes
        // its number back.
        aUser.mGoalUNO = 0;   // not owned: the first keeper is the goalkeeper
        aUser.KeeperSetOrder();
        Assert.Equal(101, aUser.mGoalUNO);
        Assert.Equal(new[] { 1, 2 }, aUser.arrGlKper.Select(p => (int)p.mOrder));

        // As read from the server: kicker 2 first. SetOrder sorts by it and numbers from 1.
        aUser.arrKicker[0].mOrder = 5;
        aUser.arrKicker[1].mOrder = 3;
        // SetOrder sorts by the orders 5 and 3, which puts kicker 2 first, and renumbers them 1
        // and 2.
        aUser.SetOrder();
        Assert.Equal(new[] { 2, 1 }, aUser.arrKicker.Select(p => p.mPlayerUNO));
        Assert.Equal(new[] { 1, 2 }, aUser.arrKicker.Select(p => (int)p.mOrder));
    }
}
