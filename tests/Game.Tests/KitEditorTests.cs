using UnityEngine;
using Xunit;

/// <summary>Issue 7: the team kit editor (Menu_EditT) against the server stand-in.</summary>
public class KitEditorTests
{
    /// <summary>
    /// The trailing slash lets button names be appended directly.
    /// </summary>
    const string Panel = "UIRoot/Camera/Anchor/Panel/";

    // A new guest in the login menu's Start state, then in the kit editor with its kit read.
    static Run InKitEditor()
    {
        Run aRun = new Run("--speed", "4");
        aRun.Reach("menu").Do("tap Guest");
        // The touch is sent only once the login is done and no request is in flight.
        aRun.Until(() => Ag.mgServerLoggedIn && Ag.net.IsNetworkIdle()).Do("touch");
        // Waits until the game has started and the kicker list is filled, so the editor has a kit
        // to read.
        aRun.Until(() => Ag.mGameStartAlready && Ag.net.IsNetworkIdle() && Ag.mySelf.arrKicker.Count > 0);
        return OpenEditor(aRun);
    }

    static Run OpenEditor(Run pRun)
    {
        // Reach waits for the Menu_EditT scene. The idle wait that follows lets the stored kit
        // arrive before any assert.
        pRun.Do("wait 0.5", "tap Playeredit").Reach("Menu_EditT").Do("wait 0.2");
        return pRun.Until(() => Ag.net.IsNetworkIdle());
    }

    static Run Send(Run pRun, params string[] pMethods)
    {
        foreach (string aMethod in pMethods)
            pRun.Do("send Menu_Edit " + aMethod);
        return pRun;
    }

    // Texture names on the kicker preview's shirt005 (0 shirt, 1 pants, 2 socks) or on a keeper part.
    static string Kicker(int pSlot) { return Host.Lookup("Kicker_Rot(Clone)/shirt005").renderer.sharedMaterials[pSlot].mainTexture.name; }
    static string Keeper(string pPart) { return Host.Lookup("Keeper_Rot(Clone)/" + pPart).renderer.material.mainTexture.name; }
    /// <summary>
    /// For example, a kit with mR 3, mG 2 and mB 6 gives "3_2_6".
    /// </summary>
    static string Kit(AmTexture pTex) { return pTex.mR + "_" + pTex.mG + "_" + pTex.mB; }
    /// <summary>
    /// Reads the red channel of a button background. The selected button reads 1.
    /// </summary>
    static float Lit(string pButton) { return GameObject.Find(Panel + pButton + "/Background").GetComponent<UISprite>().color.r; }
    /// <summary>
    /// Returns the sprite name of the numbered colour button in a bar. The selected one ends in
    /// "_2".
    /// </summary>
    static string Colour(string pBar, int pButton) { return GameObject.Find(Panel + pBar + "/Image Button" + pButton + "/Background").GetComponent<UISprite>().spriteName; }

    [Fact]
    public void OpenShowsBothPreviewsInTheStoredKitAndItsSelection()
    {
        using (Run aRun = InKitEditor())
        {
            AmUser aMe = Ag.mySelf;
            // The editor opens on the kicker preview with the keeper preview hidden.
            Assert.True(Host.Lookup("Kicker_Rot(Clone)").active);
            Assert.False(Host.Lookup("Keeper_Rot(Clone)").active);
            Assert.Equal("UIsource/ClothTexture/Kicker/Shirt/Texture_Shirt " + Kit(aMe.mShirt), Kicker(0));
            Assert.Equal("UIsource/ClothTexture/Kicker/Pants/Texture_Pants_" + Kit(aMe.mPants), Kicker(1));
            Assert.Equal("UIsource/ClothTexture/Kicker/Socks/Texture_Socks_" + Kit(aMe.mSocks), Kicker(2));
            Assert.True(GameObject.Find(Panel + "ShirtsItem").active);
            Assert.False(GameObject.Find(Panel + "PantsItem").active);
            // The shirt style button numbered by mR is the lit one.
            Assert.Equal(1f, Lit("ShirtsItem/Shirt" + aMe.mShirt.mR));
            Assert.Equal("TeamEdit_colorbutton0" + aMe.mShirt.mG + "_2", Colour("SelectedBackColor", aMe.mShirt.mG));

            Send(aRun, "KeeperButton");
            Assert.True(Host.Lookup("Keeper_Rot(Clone)").active);
            // The keeper shirt uses the long-shirt texture, and keeper socks reuse the kicker sock
            // textures.
            Assert.Equal("UIsource/ClothTexture/Keeper/Shirts/Texture_LongShirt " + Kit(aMe.mGlShirt), Keeper("keeper_shirtpart"));
            Assert.Equal("UIsource/ClothTexture/Kicker/Socks/Texture_Socks_" + Kit(aMe.mGlSocks), Keeper("keepersockpart"));
            Assert.Equal("UIsource/ClothTexture/Glove/Glover_Normal", Keeper("keeper_groverpart"));
            Assert.Equal("KeeperButton0", GameObject.Find(Panel + "KeeperButton/Background").GetComponent<UISprite>().spriteName);
        }
    }

    [Fact]
    public void ChangingPartStyleAndColoursChangesTheKitAndThePreview()
    {
        using (Run aRun = InKitEditor())
        {
            // Shirt3 sets mR to 3, ColRed sets mG to 2 and LineBLu sets mB to 6, which gives
            // "3_2_6".
            Send(aRun, "Shirt3", "ColRed", "LineBLu");
            Assert.Equal("3_2_6", Kit(Ag.mySelf.mShirt));
            Assert.Equal("UIsource/ClothTexture/Kicker/Shirt/Texture_Shirt 3_2_6", Kicker(0));
            Assert.Equal(1f, Lit("ShirtsItem/Shirt3"));
            Assert.NotEqual(1f, Lit("ShirtsItem/Shirt1"));
            Assert.Equal("TeamEdit_colorbutton06_2", Colour("SelectedLineColor", 6));

            Send(aRun, "PantsChange", "Pant2", "ColYel");
            // Pant2 and ColYel set mR to 2 and mG to 4. mB keeps its starting 1.
            Assert.Equal("2_4_1", Kit(Ag.mySelf.mPants));
            Assert.Equal("UIsource/ClothTexture/Kicker/Pants/Texture_Pants_2_4_1", Kicker(1));
            Assert.True(GameObject.Find(Panel + "PantsItem").active);

            Send(aRun, "KeeperButton", "SocksChange", "Socks2", "ColGrn", "LineRed");
            // With the keeper chosen, the sock edits go to mGlSocks and the kicker socks stay
            // "1_1_1".
            Assert.Equal("2_5_2", Kit(Ag.mySelf.mGlSocks));
            Assert.Equal("1_1_1", Kit(Ag.mySelf.mSocks));
            Assert.Equal("UIsource/ClothTexture/Kicker/Socks/Texture_Socks_2_5_2", Keeper("keepersockpart"));
            Assert.True(GameObject.Find(Panel + "KpSocksItem").active);
        }
    }

    [Fact]
    public void SaveSendsTheKitAcceptStaysAndBackToSceneSendsNothing()
    {
        using (Run aRun = InKitEditor())
        {
            Send(aRun, "Shirt3", "ColRed", "LineBLu", "BackButton");
            // BackButton with unsaved changes opens this popup instead of leaving.
            GameObject aPopup = GameObject.Find(Panel + "ChangedButton");
            Assert.True(aPopup.active);
            Send(aRun, "Shirt1", "CloseWindow");   // ignored under the popup
            Assert.False(aPopup.active);
            Assert.Equal("3_2_6", Kit(Ag.mySelf.mShirt));

            // ChangeClothOk saves and leaves. Reopening shows the kit as stored.
            Send(aRun, "BackButton", "ChangeClothOk").Reach("menu");
            OpenEditor(aRun);
            Assert.Equal("3_2_6", Kit(Ag.mySelf.mShirt));
            Assert.Equal("UIsource/ClothTexture/Kicker/Shirt/Texture_Shirt 3_2_6", Kicker(0));
            Assert.Equal(1f, Lit("ShirtsItem/Shirt3"));

            // AccecptTex saves the blue colour (6) and stays in the editor.
            Send(aRun, "ColBlu", "AccecptTex").Do("wait 0.5");
            Assert.Equal("Menu_EditT", Application.loadedLevelName);
            Send(aRun, "ColYel", "BackToScene").Reach("menu");
            // Yellow (4) is kept only locally. Reopening reads the kit back as "3_6_6", so
            // BackToScene sent nothing.
            Assert.Equal(4, Ag.mySelf.mShirt.mG);
            OpenEditor(aRun);
            Assert.Equal("3_6_6", Kit(Ag.mySelf.mShirt));
        }
    }
}
