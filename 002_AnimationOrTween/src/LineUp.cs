/*
 * Drives a line-up screen where the local player's kickers and goalkeepers are shown, reordered,
 * given items and bought. Start finds the scene objects, builds arrPlayerObj from Ag.mySelf's
 * keeper and kicker lists, loads the team colours and selects the first kicker. From then on,
 * button handlers call ReadCompo on a row's wrapper and pass AmObj on to rebuild the 3D model,
 * bio-rhythm panel and skill bars. mTouchN holds the selected row (0–7 kickers, 8–9 keepers) and
 * is shared by the move, item and refresh methods, while mBtnFlag blocks row selection, item and
 * back handlers while a popup is open. Saving reorders the lists, sends the items to the server
 * and loads the start menu asynchronously.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


public class LineUp : MonoBehaviour
{
    public Texture2D mBioRythmStateBar;
    public Texture2D mItemSlot;
    public Texture2D mItemTex;
	/// <summary>
	/// ArrPlayerUno is the UNO that the item, recall and scout handlers act on; nothing in this
	/// class assigns it.
	/// </summary>
	public int    ArrPlayerUno, ArrItemNum;
    public int    mitemNum;
    /// <summary>
    /// Selected row: 0–7 are kicker slots, matching arrPlayerBar and arrKicker indices, and 8 and 9
    /// are the two keeper rows. LineChangeUp and LineChangeDown move it along with the player, and
    /// MiniItem maps it back to a wrapper.
    /// </summary>
    public int    mTouchN;
    public int    mPeriod;
    public int    mKickerPlayerNum;
    public int    mKeeperPlayerNum;
    public int    mKickerEquitItemNum;
    public int    mKeeperEquitItemNum;
    /// <summary>
    /// Price compared with Ag.mySelf.mGold in ScoutSubMenu; nothing in this class assigns it.
    /// </summary>
    public int    mPlayerCoin;
    /// <summary>
    /// Base X of the day pin, set in GameInit; KickerBioRythm and KeeperBioRythm shift the pin left
    /// from it by the player's bio position.
    /// </summary>
    private float     mDaypinPosX;
   
    /// <summary>
    /// Item counters shown on screen; Update rewrites all seven every frame.
    /// </summary>
    public TextMesh mRedbull;
    public TextMesh mBronzeShose;
    public TextMesh mSilverShose;
    public TextMesh mGoldShose;
    public TextMesh mBronzeGlove;
    public TextMesh mSilverGlove;
    public TextMesh mGoldGlove;

    private int       mRedbullNum;
    private int       mBronzeShoseNum;
    private int       mSilverShoseNum;
    private int       mGoldShoseNum;
    private int       mBronzeGloveNum;
    private int       mSilverGloveNum;
    private int       mGoldGloveNum;
    private int       mBioRhytmPos;

    /*******************Image view*******************/
    public GameObject mMenu_DirBar;
    public GameObject mAccuracyBar;
    public GameObject mBioRythLabel;
    public GameObject mBioRythmStatArrow;
    public GameObject mItemuseslot;
    public GameObject mLineUPbtn;
    public GameObject mLineDownbtn;

     /*******************Biorythm*******************/
    public GameObject mBioRythm_term;
	public GameObject mBioRythm_DayPin;

    /*********************Scout********************/
    public GameObject mScoutBtn;
    public GameObject mMenu_Sub_Scout;


    public GameObject mKeeperDirBar;
    public GameObject mAccuraCyBar;
    public GameObject mMiracleBar;
    public GameObject mBtnBuildSave;
    public GameObject mBtnBuildOk;
    /*******************Get GameObject*******************/

    //CharacterObj
    private GameObject mKicker;
    private GameObject mkBall;
    private GameObject mKeeper;
    private GameObject mCoinObj;
    private GameObject mAdv3;
    //ColorTexture
    private AmTexture mShirt;
    private AmTexture mPants;
    private AmTexture mSocks;
    private AmTexture mGkShirt;
    private AmTexture mGkPants;
    private AmTexture mGkSocks;
    //KickerColorClothTexture
    private Texture2D mKickerPants;
    private Texture2D mKickerShirts;
    private Texture2D mKickerSocks;

    //KeeperColorClothTexture
    private Texture2D mKeeperPants;
    private Texture2D mKeeperShirts;
    private Texture2D mKeeperSocks;

    /// <summary>
    /// True while a keeper model is shown; KickerProcess clears it, KeeperProcess sets it, and the
    /// line move methods do nothing while it is set.
    /// </summary>
    private bool      KeeperMode;



    //Skillbar
    private GameObject mGoodBarDef;
    /// <summary>
    /// Skill labels: the Def objects show the base value, the Bio objects the bio-rhythm bonus and
    /// the Cur objects the total after bio and item multipliers.
    /// </summary>
    private GameObject mGoodBarBio;
    private GameObject mGoodBarCur;
    private GameObject mPerfecBarDef;
    private GameObject mPerfecBarCur;
    private GameObject mPerfecBarBio;
    /*****************************Window System**********************************/
    //messageWindow
    private GameObject mBtnScoutFailed;

    /********************************Label Component*********************************/
    //component
    private UILabel mBioRythm;
    /// <summary>
    /// Label showing the selected player's bio period, taken from mBioRythm_term in GameInit.
    /// </summary>
    private UILabel mBioRythm_Term;

    private UISprite mUisprite;
    private ArrayList arrCell;
    /// <summary>
    /// Holds the item last returned by GetAnyItemOfPlayer; the skill-bar and process methods each
    /// overwrite it.
    /// </summary>
    private AmItem itmObj;
    /// <summary>
    /// Read by every row handler right after its ReadCompo call and passed on to the model,
    /// bio-rhythm and skill-bar methods.
    /// </summary>
    public AmPlayer AmObj;
	private bool    SelectScrolling = true;
    private bool    KPNonselect;
    /// <summary>
    /// True while no popup is open. BackButton and ScoutSubMenu clear it, and the close and confirm
    /// handlers of their popups set it again.
    /// </summary>
    private bool    mBtnFlag = true;
    private int     mAvailKickNum;
	private int     mAvailGlkpNum;

    //***********************Playerlist*************************
    private List<PlayerObj> arrPlayerObj = new List<PlayerObj>();
	/// <summary>
	/// Background sprites of rows Kicker_Player1..8, filled by PlayerList in that order so that
	/// index i is the row for mTouchN i; both highlight loops need all eight entries.
	/// </summary>
	private List<GameObject> arrPlayerBar = new List<GameObject>();

    /// <summary>
    /// Order matters here. GameInit must find the scene objects before anything uses them.
    /// PlayerList fills arrPlayerBar before SelectedBarRender reads it. TextureReady stores the
    /// colours that SelectColor reads inside PlayerKicker1's call to KickerProcess. PlayerSetting
    /// needs at least ten wrappers in arrPlayerObj.
    /// </summary>
    void Start()
    {
        // Frees assets that are no longer referenced before this screen loads its own textures.
        Resources.UnloadUnusedAssets();
        GameInit();
		Ag.LogNewScene("LineUp", "Start");
		PlayerList();
        SetPlayerList(); //**Player LIst** 리스트 설정
        PlayerSetting(); //**Plyer Setting**
        // Calls ShowMySelf on each of the player's items; i holds the count and j is the index.
        for (int i = Ag.mySelf.arrItem.Count, j=0; j<i; j++)
        {
            AmItem item = Ag.mySelf.arrItem[j];
            item.ShowMySelf();
        }
        Debug.Log("ItemNum>>>>>>>>>>>>>>>>>>>>" + Ag.mySelf.arrItem.Count);
        TextureReady();
        PlayerKicker1();
        Debug.Log("GoalKeeperNUM" + Ag.mySelf.arrGlKper.Count);

    }
	
	
	/**
	 * 선수류가 변경될때마다 리스트를 리프레시한다.
	 */
	void SetPlayerList()
	{
		// A new list replaces the old wrappers. The add order fixes the indices the rest of the
		// class uses: keepers come first (indices 0 and 1 in PlayerSetting and MiniItem), then
		// kickers. With two keepers and no arrGoalFA entries, kicker k lands at index k + 2.
		arrPlayerObj = new List<PlayerObj>();
		
		AddListToPlayerList( Ag.mySelf.arrGlKper );
		AddListToPlayerList( Ag.mySelf.arrGoalFA );
		AddListToPlayerList( Ag.mySelf.arrKicker );
		AddListToPlayerList( Ag.mySelf.arrKickFA );
		
	}
	
	void AddListToPlayerList( List<AmPlayer> pArr )
	{
		// Wraps each player in a new PlayerObj and appends it; an empty list adds nothing.
		int siz = pArr.Count;
		for( int i=0; i<siz; i++ )
		{
			PlayerObj playerObj = new PlayerObj();
			playerObj.mAmPlayer = pArr[i];
			arrPlayerObj.Add( playerObj );
		}
		
	}

    void Update()
    {
        // mPorsion is truncated to an int for display.
        mRedbullNum = (int)Ag.mySelf.mPorsion;
        mRedbull.text = mRedbullNum.ToString();
        mBronzeShose.text = Ag.mySelf.NumberOfFreeItem((int)ItemType.BronzeShose).ToString();
        mSilverShose.text = Ag.mySelf.NumberOfFreeItem((int)ItemType.SilverShose).ToString();
        mGoldShose.text = Ag.mySelf.NumberOfFreeItem((int)ItemType.GoldShose).ToString();
        mBronzeGlove.text = Ag.mySelf.NumberOfFreeItem((int)ItemType.BronzeGlove).ToString();
        mSilverGlove.text = Ag.mySelf.NumberOfFreeItem((int)ItemType.SilverGlove).ToString();
        mGoldGlove.text = Ag.mySelf.NumberOfFreeItem((int)ItemType.GoldGlove).ToString();

        // Ag.UpdateAction runs once per frame from this screen.
        Ag.UpdateAction();
    }

    /// <summary>
    /// Shows the kicker's total skill: good = (int)(mGood × (1 + mBio × 0.05) × m) and perfect =
    /// (mPerfect + mBio × 2) × p, where m and p come from the equipped shoe. Example: mGood 80,
    /// mBio 2 and gold shoes give 80 × 1.1 × 1.05 = 92.4, shown as 92. mPerfect 20 gives 24 × 1.17
    /// = 28.08, shown as 28.1 through the "##.#" format.
    /// </summary>
    void KickerSkillBar(AmPlayer pPlayer)
    {
        mAccuraCyBar.transform.renderer.material.mainTexture = (Texture2D)Resources.Load("UIsource/Kicker_GKBAR");
        // Colour components are written in 0–255 and divided by 255 to get the 0–1 range that
        // Color uses.
        mGoodBarCur.GetComponent<UILabel>().color = new Color(253, 123, 123, 255) / 255.0f;
        mPerfecBarCur.GetComponent<UILabel>().color = new Color(253, 123, 123, 255) / 255.0f;

        // An unpurchased player gets the plain values, and the miracle bar keeps whatever scale
        // the previous selection left.
        if (Ag.mySelf.IsThisPurchased(pPlayer.mPlayerUNO))
        {
            Debug.Log("PlayerUNO>>>>>>>>>>>>" + pPlayer.mPlayerUNO);
            itmObj = Ag.mySelf.GetAnyItemOfPlayer(pPlayer);

            if (itmObj != null)
            {
                Debug.Log("ITeNUM>>>>>>>>>>>>" + itmObj.mItemUNO);

                // The three checks are independent. Multipliers for good and perfect are gold 1.05
                // and 1.17, silver 1.1 and 1.27, bronze 1.15 and 1.33. An item of any other type
                // leaves the labels and bar as they were.
                if (itmObj.mItemUNO == (int)ItemType.GoldShose)
                {
                    mGoodBarCur.GetComponent<UILabel>().text = ((int)((pPlayer.mGood * (1.0f + pPlayer.mBio * 0.05f)) * 1.05f)).ToString();
                    mPerfecBarCur.GetComponent<UILabel>().text = ((pPlayer.mPerfect + pPlayer.mBio * 2) * 1.17f).ToString("##.#");
                    // The miracle bar's X scale grows linearly with mPerfect times the same
                    // perfect multiplier; Y and Z stay 1.
                    mMiracleBar.transform.localScale = new Vector3(0.2434131f * pPlayer.mPerfect / 30.0f * 1.17f, 1.0f, 1.0f);
                }
                if (itmObj.mItemUNO == (int)ItemType.SilverShose)
                {
                    mGoodBarCur.GetComponent<UILabel>().text = ((int)((pPlayer.mGood * (1.0f + pPlayer.mBio * 0.05f)) * 1.1f)).ToString();
                    mPerfecBarCur.GetComponent<UILabel>().text = ((pPlayer.mPerfect + pPlayer.mBio * 2) * 1.27f).ToString("##.#");
                    mMiracleBar.transform.localScale = new Vector3(0.2434131f * pPlayer.mPerfect / 30.0f * 1.27f, 1.0f, 1.0f);
                }
                if (itmObj.mItemUNO == (int)ItemType.BronzeShose)
                {
                    mGoodBarCur.GetComponent<UILabel>().text = ((int)((pPlayer.mGood * (1.0f + pPlayer.mBio * 0.05f)) * 1.15f)).ToString();
                    mPerfecBarCur.GetComponent<UILabel>().text = ((pPlayer.mPerfect + pPlayer.mBio * 2) * 1.33f).ToString("##.#");
                    mMiracleBar.transform.localScale = new Vector3(0.2434131f * pPlayer.mPerfect / 30.0f * 1.33f, 1.0f, 1.0f);
                }
            }
            else
            {
                // With no item, both multipliers are 1, so mGood 80 and mBio 2 show 88.
                mGoodBarCur.GetComponent<UILabel>().text = ((int)((pPlayer.mGood * (1.0f + pPlayer.mBio * 0.05f)) * 1.0f)).ToString();
                mPerfecBarCur.GetComponent<UILabel>().text = ((pPlayer.mPerfect + pPlayer.mBio * 2) * 1.0f).ToString("##.#");
                mMiracleBar.transform.localScale = new Vector3(0.2434131f * pPlayer.mPerfect / 30.0f, 1.0f, 1.0f);

            }
        }
        else
        {
            mGoodBarCur.GetComponent<UILabel>().text = ((int)((pPlayer.mGood * (1.0f + pPlayer.mBio * 0.05f)) * 1.0f)).ToString();
            mPerfecBarCur.GetComponent<UILabel>().text = ((pPlayer.mPerfect + pPlayer.mBio * 2) * 1.0f).ToString("##.#");
        }
    }

    /// <summary>
    /// Uses the same formulas as KickerSkillBar with glove multipliers: gold 1.05 and 1.1, silver
    /// 1.1 and 1.17, bronze 1.15 and 1.23 for good and perfect. The label colours are set only for
    /// purchased keepers, so an unpurchased keeper keeps the colours of the last selection.
    /// </summary>
    void KeeperSkillBar(AmPlayer pPlayer)
    {
        mAccuraCyBar.transform.renderer.material.mainTexture = (Texture2D)Resources.Load("UIsource/Keeper_GDBAR");

        if (Ag.mySelf.IsThisPurchased(pPlayer.mPlayerUNO))
        {
            mGoodBarCur.GetComponent<UILabel>().color = new Color(116, 156, 255, 255) / 255.0f;
            mPerfecBarCur.GetComponent<UILabel>().color = new Color(116, 156, 255, 255) / 255.0f;

            itmObj = Ag.mySelf.GetAnyItemOfPlayer(pPlayer);

            if (itmObj != null)
            {
                if (itmObj.mItemUNO == (int)ItemType.GoldGlove)
                {
                    mGoodBarCur.GetComponent<UILabel>().text = ((int)((pPlayer.mGood * (1.0f + pPlayer.mBio * 0.05f)) * 1.05f)).ToString();
                    mPerfecBarCur.GetComponent<UILabel>().text = ((pPlayer.mPerfect + pPlayer.mBio * 2) * 1.1f).ToString("##.#");
                    mMiracleBar.transform.localScale = new Vector3(0.2434131f * pPlayer.mPerfect / 30.0f * 1.1f, 1.0f, 1.0f);
                }
                if (itmObj.mItemUNO == (int)ItemType.SilverGlove)
                {
                    mGoodBarCur.GetComponent<UILabel>().text = ((int)((pPlayer.mGood * (1.0f + pPlayer.mBio * 0.05f)) * 1.1f)).ToString();
                    mPerfecBarCur.GetComponent<UILabel>().text = ((pPlayer.mPerfect + pPlayer.mBio * 2) * 1.17f).ToString("##.#");
                    mMiracleBar.transform.localScale = new Vector3(0.2434131f * pPlayer.mPerfect / 30.0f * 1.17f, 1.0f, 1.0f);
                }
                if (itmObj.mItemUNO == (int)ItemType.BronzeGlove)
                {
                    mGoodBarCur.GetComponent<UILabel>().text = ((int)((pPlayer.mGood * (1.0f + pPlayer.mBio * 0.05f)) * 1.15f)).ToString();
                    mPerfecBarCur.GetComponent<UILabel>().text = ((pPlayer.mPerfect + pPlayer.mBio * 2) * 1.23f).ToString("##.#");
                    mMiracleBar.transform.localScale = new Vector3(0.2434131f * pPlayer.mPerfect / 30.0f * 1.23f, 1.0f, 1.0f);
                }
            }
            else
            {
                mGoodBarCur.GetComponent<UILabel>().text = ((int)((pPlayer.mGood * (1.0f + pPlayer.mBio * 0.05f)) * 1.0f)).ToString();
                mPerfecBarCur.GetComponent<UILabel>().text = ((pPlayer.mPerfect + pPlayer.mBio * 2) * 1.0f).ToString("##.#");
                mMiracleBar.transform.localScale = new Vector3(0.2434131f * pPlayer.mPerfect / 30.0f * 1f, 1.0f, 1.0f);
            }
        }
        else
        {
            mGoodBarCur.GetComponent<UILabel>().text = ((int)((pPlayer.mGood * (1.0f + pPlayer.mBio * 0.05f)) * 1.0f)).ToString();
            mPerfecBarCur.GetComponent<UILabel>().text = ((pPlayer.mPerfect + pPlayer.mBio * 2) * 1.0f).ToString("##.#");
        }
    }

    void OnGUI()
    {
    }

    /// <summary>
    /// Builds a Resources path from each AmTexture's mR, mG and mB; pants with 255, 0, 0 load
    /// "UIsource/ClothTexture/Kicker/Pants/Texture_Pants_255_0_0". Shirt names put a space, not an
    /// underscore, before the colour. Keeper pants and socks load from the kicker folders using the
    /// goalkeeper colours. Resources.Load returns null for a missing path, leaving that texture
    /// null. TextureReady must run first.
    /// </summary>
    void SelectColor()
    {
        string pathKicker = "UIsource/ClothTexture/Kicker";
        string pathKeeper = "UIsource/ClothTexture/Keeper";

        mKickerPants = (Texture2D)Resources.Load(pathKicker + "/Pants/Texture_Pants_" + mPants.mR + "_" + mPants.mG + "_" + mPants.mB);
        mKickerShirts = (Texture2D)Resources.Load(pathKicker + "/Shirt/Texture_Shirt " + mShirt.mR + "_" + mShirt.mG + "_" + mShirt.mB);
        mKickerSocks = (Texture2D)Resources.Load(pathKicker + "/Socks/Texture_Socks_" + mSocks.mR + "_" + mSocks.mG + "_" + mSocks.mB);
        mKeeperPants = (Texture2D)Resources.Load(pathKicker + "/Pants/Texture_Pants_" + mGkPants.mR + "_" + mGkPants.mG + "_" + mGkPants.mB);
        mKeeperShirts = (Texture2D)Resources.Load(pathKeeper + "/Shirts/Texture_LongShirt " + mGkShirt.mR + "_" + mGkShirt.mG + "_" + mGkShirt.mB);
        mKeeperSocks = (Texture2D)Resources.Load(pathKicker + "/Socks/Texture_Socks_" + mGkSocks.mR + "_" + mGkSocks.mG + "_" + mGkSocks.mB);
    }

    /// <summary>
    /// Writes to sharedMaterials, so every renderer using those materials changes too; slots 0, 1
    /// and 2 of shirt005 take the shirt, pants and socks.
    /// </summary>
    void CharaacterColorChange()
    {
        mKicker.transform.FindChild("shirt005").renderer.sharedMaterials[1].mainTexture = mKickerPants;
        mKicker.transform.FindChild("shirt005").renderer.sharedMaterials[0].mainTexture = mKickerShirts;
        mKicker.transform.FindChild("shirt005").renderer.sharedMaterials[2].mainTexture = mKickerSocks;
    }

    /// <summary>
    /// Uses renderer.material, which gives each keeper part its own material instance.
    /// </summary>
    void KpCharacterColorChange()
    {
        mKeeper.transform.FindChild("keeper_pantpart").renderer.material.mainTexture = mKeeperPants;
        mKeeper.transform.FindChild("keeper_shirtpart").renderer.material.mainTexture = mKeeperShirts;
        mKeeper.transform.FindChild("keepersockpart").renderer.material.mainTexture = mKeeperSocks;
    }

    /// <summary>
    /// Takes the kicker and goalkeeper colour records from Ag.mySelf for SelectColor.
    /// </summary>
    void TextureReady()
    {
        mShirt = Ag.mySelf.mShirt;
        mPants = Ag.mySelf.mPants;
        mSocks = Ag.mySelf.mSocks;

        mGkShirt = Ag.mySelf.mGlShirt;
        mGkPants = Ag.mySelf.mGlPants;
        mGkSocks = Ag.mySelf.mGlSocks;
    }
    /// <summary>
    /// Each path must name an active object, because GameObject.Find skips inactive ones. For the
    /// same reason, every popup is found first and hidden afterwards, since Find could not reach it
    /// once hidden.
    /// </summary>
    void GameInit()
    {
        mBtnScoutFailed = GameObject.Find("BuildLineUPSubScroll/Camera/Menu_Scout_Failed").gameObject;
        mBtnScoutFailed.SetActiveRecursively(false);
        mAccuracyBar = GameObject.Find("UI_camera/Menu_2/Accuracy_Bar").gameObject;
        mBioRythmStatArrow = GameObject.Find("UI_camera/Menu_2/BioRythm_Stat_Arrow").gameObject;
        mItemuseslot = GameObject.Find("UI_camera/Menu_2/Item_Use_Slot").gameObject;
        mLineUPbtn = GameObject.Find("BuildlineUPMainScroll/Camera/Anchor/Panel/ButtonUP").gameObject;
        mLineDownbtn = GameObject.Find("BuildlineUPMainScroll/Camera/Anchor/Panel/ButtonDown").gameObject;
        mBioRythm_term = GameObject.Find("UI_camera/Menu_2/Menu_BioRythm_TermText").gameObject;
        mLineUPbtn.SetActiveRecursively(false);
        mLineDownbtn.SetActiveRecursively(false);
        mBioRythm_DayPin = GameObject.Find("UI_camera/Menu_2/BioRythm_CurveLine/Manage_Stat_Daypin").gameObject;
        mScoutBtn = GameObject.Find("BuildlineUPMainScroll/ScoutBtn").gameObject;

        mMenu_Sub_Scout = GameObject.Find("BuildLineUPSubScroll/Camera/Menu_Sub_Scout").gameObject;
        // Popup textures come from AgUtil.GetMessage with a section and a key.
        mMenu_Sub_Scout.transform.renderer.material.mainTexture = AgUtil.GetMessage("230_LineUP", "popup_scout");
        mAccuraCyBar = GameObject.Find("UI_camera/Menu_2/Accuracy_Bar/Accuracy_BarSkill").gameObject;
        mScoutBtn.SetActiveRecursively(false);
        mMenu_Sub_Scout.SetActiveRecursively(false);

        // Day pin X origin used by the bio-rhythm methods.
        mDaypinPosX = 0.01257177f;
        mMiracleBar = GameObject.Find("UI_camera/Menu_2/Accuracy_Bar/Accuracy_BarSkill_Best").gameObject;
        mBioRythm_Term = mBioRythm_term.GetComponent<UILabel>();
        mBtnBuildSave = GameObject.Find("BuildLineUPSubScroll/Camera/Menu_BuildLineupSave").gameObject;
        mBtnBuildSave.transform.renderer.material.mainTexture = AgUtil.GetMessage("230_LineUP", "popup_savechanges");
        mBtnBuildSave.SetActiveRecursively(false);

        mCoinObj = GameObject.Find("BuildLineUPSubScroll/Camera/CoIn_PopUP").gameObject;
        mCoinObj.transform.renderer.material.mainTexture = AgUtil.GetMessage("230_LineUP", "popup_coin");
        mCoinObj.SetActiveRecursively(false);

      
        mGoodBarBio = GameObject.Find("UI_camera/Menu_2/Menu_KickerSkillGood_Bio").gameObject;
        mGoodBarCur = GameObject.Find("UI_camera/Menu_2/Menu_KickerSkillGood_Cur").gameObject;
        mGoodBarDef = GameObject.Find("UI_camera/Menu_2/Menu_KickerSkillGood_Def").gameObject;
        mPerfecBarDef = GameObject.Find("UI_camera/Menu_2/Menu_Skill_PerFect_Def").gameObject;
        mPerfecBarCur = GameObject.Find("UI_camera/Menu_2/Menu_Skill_PerFect_Cur").gameObject;
        mPerfecBarBio = GameObject.Find("UI_camera/Menu_2/Menu_Skill_PerFect_Bio").gameObject;
        
        mAdv3 = GameObject.Find("ADS").gameObject;
    }

    /// <summary>
    /// Opens the save-changes popup. Clearing mBtnFlag makes a second tap, and the other gated
    /// handlers, do nothing until the popup is closed.
    /// </summary>
    void BackButton()
    {
		if(mBtnFlag)
		{
            Resources.UnloadUnusedAssets();
            SoundManager.Instance.Play_Effect_Sound("Click01");
			mBtnBuildSave.SetActiveRecursively(true);
			mBtnFlag= false;
		}
    }

	void CloseCoinWindow()
	{
		// Closing the coin popup re-enables the gated handlers.
		mBtnFlag = true;
		mCoinObj.SetActiveRecursively(false);
    }
    //Playerlist
    void PlayerList()
    {

        // Hides the price, coin and scout widgets on KeeperPlayer1 and on kicker rows 6 to 8, then
        // collects the row backgrounds.
        string listPath = "BuildLineUPSubScroll/PlayerPanel/";

        GameObject.Find(listPath + "KeeperPlayer1/Text_Coin").GetComponent<UILabel>().enabled = false;
        GameObject.Find(listPath + "KeeperPlayer1/PlayerPrice").GetComponent<UILabel>().enabled = false;
        GameObject.Find(listPath + "KeeperPlayer1/Scout").renderer.enabled = false;


        for (int i = 6; i < 9; i++)
        {
            GameObject.Find(listPath + "Kicker_Player" + i + "/PlayerPrice").GetComponent<UILabel>().enabled = false;
            GameObject.Find(listPath + "Kicker_Player" + i + "/Text_Coin").GetComponent<UILabel>().enabled = false;
            GameObject.Find(listPath + "Kicker_Player" + i + "/Scout").renderer.enabled = false;
        }
        // Row i is stored at index i − 1, matching mTouchN.
        for (int i = 1; i < 9; i++)
        {
            arrPlayerBar.Add(GameObject.Find(listPath + "Kicker_Player" + i + "/Background"));
        }
    }
    //BioRythmStateBed
    void BioRythmStateBar(int pBioNum)
    {
        // Picks the arrow texture for mBio values −3 to 3; any other value leaves
        // mBioRythmStateBar as it was.
        if (pBioNum == -3)
        {
            mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_-3");
        }
        if (pBioNum == -2)
        {
            mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_-2");
        }
        if (pBioNum == -1)
        {
            mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_-1");
        }
        if (pBioNum == 0)
        {
            mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_0");
        }
        if (pBioNum == 1)
        {
            mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_1");
        }
        if (pBioNum == 2)
        {
            mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_2");
        }
        if (pBioNum == 3)
        {
            mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_3");
        }
    }

    void ItemEquitSlot(int pEquipItem)
    {
        // Values 1–3 select glove textures and 4–6 select shoe textures, each setting both the
        // slot icon and the model texture; other values leave both fields unchanged.
        if (pEquipItem == 1)
        {
            mItemSlot = (Texture2D)Resources.Load("UIsource/ItemImageFolder/Item_grove01_2");
            mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Glove/athena01");
        }
        if (pEquipItem == 2)
        {
            mItemSlot = (Texture2D)Resources.Load("UIsource/ItemImageFolder/Item_grove02_2");
            mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Glove/ares01");
        }
        if (pEquipItem == 3)
        {
            mItemSlot = (Texture2D)Resources.Load("UIsource/ItemImageFolder/Item_grove03_2");
            mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Glove/Nike01");
        }
        if (pEquipItem == 4)
        {
            mItemSlot = (Texture2D)Resources.Load("UIsource/ItemImageFolder/Item_shoose04_2");
            mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Minerva");
        }
        if (pEquipItem == 5)
        {
            mItemSlot = (Texture2D)Resources.Load("UIsource/ItemImageFolder/Item_shoose05_2");
            mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Mars");
        }
        if (pEquipItem == 6)
        {
            mItemSlot = (Texture2D)Resources.Load("UIsource/ItemImageFolder/Item_shoose06_2");
            mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Victoria");
        }
    }

    /// <summary>
    /// Fills the base and bio labels and moves the day pin. The bio good bonus is (int)(mGood ×
    /// mBio × 0.05), so mGood 80 and mBio 2 give 8; the bio perfect bonus is mBio × 2.
    /// </summary>
    void KickerBioRythm(AmPlayer pPlayerNo)
    {
        mPeriod = pPlayerNo.mBioPeriod;
        mGoodBarBio.GetComponent<UILabel>().text = ((int)(pPlayerNo.mGood * (pPlayerNo.mBio * 0.05f))).ToString();
        mPerfecBarBio.GetComponent<UILabel>().text = ((pPlayerNo.mBio * 2)).ToString();
        mGoodBarDef.GetComponent<UILabel>().text = (pPlayerNo.mGood).ToString();
        mPerfecBarDef.GetComponent<UILabel>().text = (pPlayerNo.mPerfect).ToString();
        // The pin's X is mDaypinPosX − mBioPos × 0.0020701434, so mBioPos 3 gives 0.01257177 −
        // 0.00621043 = 0.00636134, while Y and Z stay fixed.
        mBioRhytmPos = pPlayerNo.mBioPos;

        //Daypin
        mBioRythm_DayPin.transform.localPosition = new Vector3(mDaypinPosX - mBioRhytmPos * 0.0020701434f, 0.000062358975f, 0.0003132028f);
    }

    /// <summary>
    /// Same as KickerBioRythm for a keeper; the labels and pin position come out the same way.
    /// </summary>
    void KeeperBioRythm(AmPlayer pPlayerNo)
    {
        mGoodBarBio.GetComponent<UILabel>().text = ((int)(pPlayerNo.mGood * (pPlayerNo.mBio * 0.05f))).ToString();
        mPerfecBarBio.GetComponent<UILabel>().text = ((pPlayerNo.mBio * 2)).ToString();
        mGoodBarDef.GetComponent<UILabel>().text = (pPlayerNo.mGood).ToString();
        mPerfecBarDef.GetComponent<UILabel>().text = (pPlayerNo.mPerfect).ToString();
        mPeriod = pPlayerNo.mBioPeriod;
        mBioRhytmPos = pPlayerNo.mBioPos;
        //Daypin
        mBioRythm_DayPin.transform.localPosition = new Vector3(mDaypinPosX - mBioRhytmPos * 0.0020701434f, 0.000062358975f, 0.0003132028f);
    }

    /// <summary>
    /// Replaces the shown model with the kicker's. Both old models are destroyed; Destroy takes
    /// effect at the end of the frame, but the fields are reassigned at once. KeeperMode is
    /// cleared, the model is cloned, its delivery ball is hidden and the team colours are applied.
    /// For a purchased kicker, an equipped item's icon and texture go on the slot and on
    /// materials[3]. With no item, the plain shoe texture is used and the slot icon stays as
    /// before.
    /// </summary>
    void KickerProcess(AmPlayer pPlerNo)
    {
        Destroy(mKicker);
        Destroy(mKeeper);
        SoundManager.Instance.Play_Effect_Sound("Click01");
        KeeperMode = false;
        InstantiatePlayer(pPlerNo.mPlayerUNO);
        // The deleveryBall child must exist on every kicker model for this lookup to succeed.
        mkBall = mKicker.transform.FindChild("deleveryBall").gameObject;
        mkBall.active = false;
        mBioRythm_Term.text = pPlerNo.mBioPeriod.ToString();
        SelectColor();
        CharaacterColorChange();
        if (Ag.mySelf.IsThisPurchased(pPlerNo.mPlayerUNO))
        {
            itmObj = Ag.mySelf.GetAnyItemOfPlayer(pPlerNo);

            if (itmObj != null)
            {
                ItemEquitSlot(itmObj.mItemUNO);
                mItemuseslot.transform.renderer.material.mainTexture = mItemSlot;
                // renderer.materials gives this model its own material copies, so the shoe texture
                // affects only this clone.
                mKicker.transform.FindChild("shirt005").renderer.materials[3].mainTexture = mItemTex;
            }
            else
            {
                mKicker.transform.FindChild("shirt005").renderer.materials[3].mainTexture = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Nolmal");               
            }
        }
    }

    /// <summary>
    /// Keeper version of KickerProcess: it sets KeeperMode and shows the keeper model and its glove
    /// texture, using Glover_Normal when a purchased keeper has no item.
    /// </summary>
    void KeeperProcess(AmPlayer pPlerNo)
    {
        Destroy(mKicker);
        Destroy(mKeeper);
        SoundManager.Instance.Play_Effect_Sound("Click01");
        KeeperMode = true;
        mBioRythm_Term.text = pPlerNo.mBioPeriod.ToString();
        InstantiateKpPlayer(pPlerNo.mPlayerUNO);
        SelectColor();
        KpCharacterColorChange();
        if (Ag.mySelf.IsThisPurchased(pPlerNo.mPlayerUNO))
        {
            itmObj = Ag.mySelf.GetAnyItemOfPlayer(pPlerNo);
            
            if (itmObj != null)
            {
                ItemEquitSlot(itmObj.mItemUNO);
                mItemuseslot.transform.renderer.material.mainTexture = mItemSlot;
                mKeeper.transform.FindChild("keeper_groverpart").renderer.material.mainTexture = mItemTex;
            }
            else
            {
                mKeeper.transform.FindChild("keeper_groverpart").renderer.material.mainTexture = (Texture2D)Resources.Load("UIsource/ClothTexture/Glove/Glover_Normal");
            }
        }
    }

    /// <summary>
    /// Tints row BtnNum blue and resets the other seven to white, since (255,255,255,255)/255 is
    /// 1,1,1,1. A BtnNum of 8 or more leaves all eight white.
    /// </summary>
    void SelectedBarRender(int BtnNum)
    {
        for (int i = 0; i < 8;i++)
        {
            mUisprite = arrPlayerBar[i].GetComponent<UISprite>();
            if(BtnNum == i)
            {
                mUisprite.color = new Color(0.14f, 0.67f, 1f);
            }
            else
            {
                mUisprite.color = new Color(255, 255, 255, 255) / 255;
            }
        }
    }
    /// <summary>
    /// Resets all eight kicker rows to white when a keeper row is selected.
    /// </summary>
    void SelectedAllrenderOff()
    {
        for (int i = 0; i < 8; i++)
        {
            mUisprite = arrPlayerBar[i].GetComponent<UISprite>();
            mUisprite.color = new Color(255, 255, 255, 255) / 255;
        }
    }

    void LineChangeUp()
    {
        // Index 0 is already first; moving it would insert at -1. A keeper row has no kicker place.
        if(mTouchN == 0 || KeeperMode)
        {
            return;
        }
        // Moves the selected kicker one place up, and mTouchN follows it. With mTouchN 3, the
        // player is removed from 3 and inserted at 2, and mTouchN becomes 2. The rows are then
        // rebuilt and reread so they show the new order, and the highlight and skill bar follow.
        AmPlayer temp = Ag.mySelf.arrKicker[mTouchN];
        Ag.mySelf.arrKicker.RemoveAt(mTouchN);
        Ag.mySelf.arrKicker.Insert(--mTouchN, temp);
		// SetPlayerList runs before LineChange so that ReadCompo sees wrappers built from the
		// reordered arrKicker.
		SetPlayerList();
        LineChange();
        UpAndDownSubProcess();
        MiniItem(mTouchN);
    }
    void LineChangeDown()
    {
        int kickerCount = Ag.mySelf.arrKicker.Count;
        // Stops at the last kicker, since ++mTouchN would go past the end of the list after
        // RemoveAt. A keeper row has no kicker place.
        if (mTouchN == kickerCount - 1 || KeeperMode)
        {
            return;
        }
        // Mirror of LineChangeUp: with mTouchN 2, the player moves to index 3 and mTouchN becomes
        // 3.
        AmPlayer temp = Ag.mySelf.arrKicker[mTouchN];
        Ag.mySelf.arrKicker.RemoveAt(mTouchN);
        Ag.mySelf.arrKicker.Insert(++mTouchN, temp);
		SetPlayerList();
        LineChange();
        UpAndDownSubProcess();
        MiniItem(mTouchN);
    }
    void UpAndDownSubProcess()
    {
        SelectedBarRender(mTouchN);
    }

    /// <summary>
    /// Row handler for kicker slot 0 through wrapper 2. ReadCompo runs first, since every later
    /// call uses AmObj. KickerProcess clears KeeperMode so the move buttons work, and mTouchN and
    /// the highlight record the row for later moves and item refreshes. PlayerKicker2 to 8 repeat
    /// this for slots 1–7 through wrappers 3–9.
    /// </summary>
    void PlayerKicker1()
    {
		if( mBtnFlag )
		{
        	arrPlayerObj[2].ReadCompo(false, 0);
			Menu_KickerStatusBar(AmObj, false);
			KickerBioRythm(AmObj);
			KickerProcess(AmObj);
            mTouchN = 0;
			SelectedBarRender(0);
			KickerSkillBar(AmObj);
		}
		
    }
    /// <summary>
    /// Slot 1 through wrapper 3.
    /// </summary>
    void PlayerKicker2()
    {
       if( mBtnFlag )
		{
        	arrPlayerObj[3].ReadCompo(false, 1);
			Menu_KickerStatusBar(AmObj, false);
			KickerBioRythm(AmObj);
			KickerProcess(AmObj);
            mTouchN = 1;
			SelectedBarRender(1);
			KickerSkillBar(AmObj);
		}
    }
    void PlayerKicker3()
    {
        	if( mBtnFlag )
		{
      	  arrPlayerObj[4].ReadCompo(false, 2);
			Menu_KickerStatusBar(AmObj, false);
			KickerBioRythm(AmObj);
			KickerProcess(AmObj);
            mTouchN = 2;
			SelectedBarRender(2);
			KickerSkillBar(AmObj);
		}
    }
    void PlayerKicker4()
    {
        	if( mBtnFlag )
		{
       		 arrPlayerObj[5].ReadCompo(false, 3);
			Menu_KickerStatusBar(AmObj, false);
			KickerBioRythm(AmObj);
			KickerProcess(AmObj);
            mTouchN = 3;
			SelectedBarRender(3);
			KickerSkillBar(AmObj);
		}
    }
    void PlayerKicker5()
    {
		if( mBtnFlag )
		{
       		 arrPlayerObj[6].ReadCompo(false, 4);
			Menu_KickerStatusBar(AmObj, false);
			KickerBioRythm(AmObj);
			KickerProcess(AmObj);
            mTouchN = 4;
			SelectedBarRender(4);
			KickerSkillBar(AmObj);
		}
    }
    void PlayerKicker6()
    {
		if( mBtnFlag )
		{
        	arrPlayerObj[7].ReadCompo(false, 5);
			Menu_KickerStatusBar(AmObj, false);
			KickerBioRythm(AmObj);
			KickerProcess(AmObj);
            mTouchN = 5;
			SelectedBarRender(5);
			KickerSkillBar(AmObj);
		}
    }
    void PlayerKicker7()
    {
        	if( mBtnFlag )
		{
       	 arrPlayerObj[8].ReadCompo(false, 6);
			Menu_KickerStatusBar(AmObj, false);
			KickerBioRythm(AmObj);
			KickerProcess(AmObj);
            mTouchN = 6;
			SelectedBarRender(6);
			KickerSkillBar(AmObj);
		}
    }
    void PlayerKicker8()
    {
        if( mBtnFlag )
		{
        	arrPlayerObj[9].ReadCompo(false, 7);
			Menu_KickerStatusBar(AmObj, false);
			KickerBioRythm(AmObj);
			KickerProcess(AmObj);
            mTouchN = 7;
			SelectedBarRender(7);
			KickerSkillBar(AmObj);
		}
    }
    /// <summary>
    /// Keeper row 0 through wrapper 0. It sets the model, bio-rhythm panel and skill bar as for
    /// kickers, then SelectKeeperOrder marks this keeper as the goalkeeper, and all kicker
    /// highlights are cleared.
    /// </summary>
    void PlayerKeeper1()
    {
        if( mBtnFlag )
		{
        	arrPlayerObj[0].ReadCompo(true, 0);
			Menu_KeeperStatusBar(AmObj, true);
			KeeperProcess(AmObj);
			KeeperBioRythm(AmObj);
			KeeperSkillBar(AmObj);
			SelectKeeperOrder(AmObj, 0);
			SelectedAllrenderOff();
            // Keeper selections use mTouchN 8 and 9, which MiniItem maps back to arrPlayerObj[0]
            // and [1]. LineChangeUp and LineChangeDown leave them, as KeeperMode is set.
            mTouchN = 8;
		}
    }
    /// <summary>
    /// Keeper row 1 through wrapper 1.
    /// </summary>
    void PlayerKeeper2()
    {
		if( mBtnFlag )
		{
        	arrPlayerObj[1].ReadCompo(true, 1);
			Menu_KeeperStatusBar(AmObj, true);
			KeeperProcess(AmObj);
			KeeperBioRythm(AmObj);
			KeeperSkillBar(AmObj);
			SelectKeeperOrder(AmObj, 1);
			SelectedAllrenderOff();
            mTouchN = 9;
		}
    }

    /// <summary>
    /// Rereads all ten rows: wrappers 0–1 as keeper slots 0–1 and wrappers 2–9 as kicker slots 0–7.
    /// arrPlayerObj must hold at least ten entries.
    /// </summary>
    void PlayerSetting()
    {
        for (int i = 0; i < 2; i++)
        {
            arrPlayerObj[i].ReadCompo(true, i);
        }
        
        for (int i = 2; i < 10; i++)
        {
            arrPlayerObj[i].ReadCompo(false, i-2);
        }
    }
    /// <summary>
    /// Rereads only the kicker rows, since line moves change arrKicker alone.
    /// </summary>
    void LineChange()
    {
        for (int i = 2; i < 10; i++)
        {
            arrPlayerObj[i].ReadCompo(false, i - 2);
        }
    }

    /// <summary>
    /// Refreshes the skill bar for the selected row after an item or list change by mapping mTouchN
    /// to its wrapper. Values 0–7 go to wrapper mTouchN + 2 as kicker slots, so 3 reads wrapper 5.
    /// Values 8 and 9 go to keeper wrappers 0 and 1 and also redo SelectKeeperOrder. Other values
    /// do nothing. The model and bio labels are not touched.
    /// </summary>
    void MiniItem(int ItemN)
    {
        if (ItemN == 0)
        {
            arrPlayerObj[2].ReadCompo(false, 0);
            KickerSkillBar(AmObj);
        }
        if (ItemN == 1)
        {
            arrPlayerObj[3].ReadCompo(false, 1);
            KickerSkillBar(AmObj);
        }
        if (ItemN == 2)
        {
            arrPlayerObj[4].ReadCompo(false, 2);
            KickerSkillBar(AmObj);
        }
        if (ItemN == 3)
        {
            arrPlayerObj[5].ReadCompo(false, 3);
            KickerSkillBar(AmObj);
        }
        if (ItemN == 4)
        {
            arrPlayerObj[6].ReadCompo(false, 4);
            KickerSkillBar(AmObj);
        }
        if (ItemN == 5)
        {
            arrPlayerObj[7].ReadCompo(false, 5);
            KickerSkillBar(AmObj);
        }
        if (ItemN == 6)
        {
            arrPlayerObj[8].ReadCompo(false, 6);
            KickerSkillBar(AmObj);
        }
        if (ItemN == 7)
        {
            arrPlayerObj[9].ReadCompo(false, 7);
            KickerSkillBar(AmObj);
        }
        if (ItemN == 8)
        {
            arrPlayerObj[0].ReadCompo(true, 0);
            KeeperSkillBar(AmObj);
            SelectKeeperOrder(AmObj, 0);
        }
        if (ItemN == 9)
        {
            arrPlayerObj[1].ReadCompo(true, 1);
            KeeperSkillBar(AmObj);
            SelectKeeperOrder(AmObj, 1);
        }
    }
    /*************Glove***********/
    void Glove1()
    {
        // Gold glove for ArrPlayerUno. KeeperEquipItem changes the slot and model only if a free
        // glove is left and the UNO is in the keeper range. Ac.AssignItem2Player is called
        // whenever the player is purchased, and MiniItem recomputes the skill bar.
        if (mBtnFlag && Ag.mySelf.IsThisPurchased(ArrPlayerUno))
        {
            KeeperEquipItem((int)ItemType.GoldGlove, ArrPlayerUno);
            Ac.AssignItem2Player((int)ItemType.GoldGlove, ArrPlayerUno);
            MiniItem(mTouchN);
        }
    }
    void Glove2()
    {
		// Same as Glove1 with the silver glove.
		if( mBtnFlag && Ag.mySelf.IsThisPurchased(ArrPlayerUno))
		{
        	KeeperEquipItem((int)ItemType.SilverGlove, ArrPlayerUno);
        	Ac.AssignItem2Player((int)ItemType.SilverGlove, ArrPlayerUno);
        	MiniItem(mTouchN);
		}
    }
    void Glove3()
    {
		if( mBtnFlag && Ag.mySelf.IsThisPurchased(ArrPlayerUno))
		{
        	KeeperEquipItem((int)ItemType.BronzeGlove, ArrPlayerUno);
        	Ac.AssignItem2Player((int)ItemType.BronzeGlove, ArrPlayerUno);
        	MiniItem(mTouchN);
		}
    }
    /**************************************************************************/
    void Shose1()
    {
		// Kicker counterpart of Glove1 with gold shoes; KickerEquipItem accepts UNOs 1 to 8 only.
		if( mBtnFlag && Ag.mySelf.IsThisPurchased(ArrPlayerUno))
		{
        	KickerEquipItem((int)ItemType.GoldShose, ArrPlayerUno);
        	Ac.AssignItem2Player((int)ItemType.GoldShose, ArrPlayerUno);
        	MiniItem(mTouchN);
		}
    }
    void Shose2()
    {
		if( mBtnFlag && Ag.mySelf.IsThisPurchased(ArrPlayerUno))
		{
        	KickerEquipItem((int)ItemType.SilverShose, ArrPlayerUno);
        	Ac.AssignItem2Player((int)ItemType.SilverShose, ArrPlayerUno);
        	MiniItem(mTouchN);
		}
    }
    void Shose3()
    {
		if( mBtnFlag && Ag.mySelf.IsThisPurchased(ArrPlayerUno))
		{
        	KickerEquipItem((int)ItemType.BronzeShose, ArrPlayerUno);
        	Ac.AssignItem2Player((int)ItemType.BronzeShose, ArrPlayerUno);
        	MiniItem(mTouchN);
		}
    }

    /// <summary>
    /// Clones the player's mPoly prefab at a fixed position, scale and yaw and starts its
    /// "Kick_Ready" clip. mKicker owns the clone until the next selection destroys it.
    /// </summary>
    void InstantiatePlayer(int pPlayerUNO)
    {
        mKicker = (GameObject)Instantiate(Ag.mySelf.GetPlayerUNOof(pPlayerUNO).mPoly);
        mKicker.transform.position = new Vector3(-1.191757f, 0.00654161f, -0.2226557f);
        mKicker.transform.localScale = new Vector3(0.4107453f, 0.4107453f, 0.4107453f);
        mKicker.transform.eulerAngles = new Vector3(0, 67.20712f, 0);
        mKicker.animation.Play("Kick_Ready");
    }
    /// <summary>
    /// Uses the same placement for the keeper model, which also plays "Kick_Ready".
    /// </summary>
    void InstantiateKpPlayer(int pPlayerUNO)
    {
        mKeeper = (GameObject)Instantiate(Ag.mySelf.GetPlayerUNOof(pPlayerUNO).mPoly);
        mKeeper.transform.position = new Vector3(-1.191757f, 0.00654161f, -0.2226557f);
        mKeeper.transform.localScale = new Vector3(0.4107453f, 0.4107453f, 0.4107453f);
        mKeeper.transform.eulerAngles = new Vector3(0f, 67.20712f, 0f);
        mKeeper.animation.Play("Kick_Ready");
    }
    /// <summary>
    /// Hides both move buttons and plays a click; it is not gated by mBtnFlag.
    /// </summary>
    void ScoutBtn()
    {
        mLineUPbtn.SetActiveRecursively(false);
        mLineDownbtn.SetActiveRecursively(false);
        SoundManager.Instance.Play_Effect_Sound("Click01");
    }

    /// <summary>
    /// For a purchased keeper, stores its UNO as mGoalUNO and swaps the keeper rows' sprites. UNO
    /// 101 selects row KeeperPlayer0 and deselects KeeperPlayer1 only if UNO 102 is purchased. Any
    /// other UNO selects KeeperPlayer1 and deselects KeeperPlayer0. An unpurchased keeper changes
    /// nothing.
    /// </summary>
    void SelectKeeperOrder(AmPlayer mplayer, int pNum)
    {
        if(Ag.mySelf.IsThisPurchased(mplayer.mPlayerUNO))
        {
            Ag.mySelf.mGoalUNO = mplayer.mPlayerUNO;
            if (mplayer.mPlayerUNO == 101)
            {
                GameObject mObj0 = GameObject.Find("BuildLineUPSubScroll/PlayerPanel/KeeperPlayer0").gameObject;
                mObj0.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "compete_Bar G_Select";
                if (Ag.mySelf.IsThisPurchased(102))
                {
                    GameObject mObj1 = GameObject.Find("BuildLineUPSubScroll/PlayerPanel/KeeperPlayer1").gameObject;
                    mObj1.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "compete_Bar G_NonSelect";
                }
            }
            else
            {
                GameObject mObj0 = GameObject.Find("BuildLineUPSubScroll/PlayerPanel/KeeperPlayer1").gameObject;
                mObj0.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "compete_Bar G_Select";
                GameObject mObj1 = GameObject.Find("BuildLineUPSubScroll/PlayerPanel/KeeperPlayer0").gameObject;
                mObj1.transform.FindChild("Background").gameObject.GetComponent<UISprite>().spriteName = "compete_Bar G_NonSelect";
            }
        }
    }


    /// <summary>
    /// Shows an item on the kicker only if the player is purchased, at least one free item of that
    /// type is left and KickerUno is 1 to 8; otherwise nothing visible changes. The click plays for
    /// any purchased player.
    /// </summary>
    void KickerEquipItem(int EquipNum, int KickerUno)
    {
        if (Ag.mySelf.IsThisPurchased(KickerUno))
        {
            SoundManager.Instance.Play_Effect_Sound("Click01");
            if (Ag.mySelf.NumberOfFreeItem(EquipNum) > 0 && 0 < KickerUno && KickerUno < 9)
            {
                ItemEquitSlot(EquipNum);
                mItemuseslot.transform.renderer.material.mainTexture = mItemSlot;
                mKicker.transform.FindChild("shirt005").renderer.sharedMaterials[3].mainTexture = mItemTex;
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Keeper version: accepted UNOs are 101 to 103, and the glove goes on keeper_groverpart.
    /// </summary>
    void KeeperEquipItem(int EquipNum, int KeeperUno)
    {
        if (Ag.mySelf.IsThisPurchased(KeeperUno))
        {
            SoundManager.Instance.Play_Effect_Sound("Click01");
            if (Ag.mySelf.NumberOfFreeItem(EquipNum) > 0 && 100 < KeeperUno && KeeperUno < 104)
            {
                ItemEquitSlot(EquipNum);
                mItemuseslot.transform.renderer.material.mainTexture = mItemSlot;
                mKeeper.transform.FindChild("keeper_groverpart").renderer.material.mainTexture = mItemTex;
            }
            else
            {
            }
        }
    }

    /// <summary>
    /// Takes items off ArrPlayerUno through Ac.RecallItem2Player. UNOs 1–8 recall item numbers 4, 5
    /// and 6 and restore the plain shoe and kicker slot. Any other UNO recalls 1, 2 and 3 and
    /// restores the plain glove and keeper slot. MiniItem then refreshes the skill bar.
    /// </summary>
    void ItemRecall()
    {
		if( mBtnFlag && Ag.mySelf.IsThisPurchased(ArrPlayerUno))
		{
        	SoundManager.Instance.Play_Effect_Sound("Click_New02");
       	 	if (0 < ArrPlayerUno && ArrPlayerUno < 9)
        	{
            	for (int i = 4; i < 7; i++)
            	{
                	Ac.RecallItem2Player(i, ArrPlayerUno);
            	}
           	 mItemuseslot.transform.renderer.material.mainTexture = (Texture2D)Resources.Load("UIsource/Manage_ItemSlot_Kicker");
            	mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Nolmal"); 
           	 mKicker.transform.FindChild("shirt005").renderer.sharedMaterials[3].mainTexture = mItemTex;
          	  MiniItem(mTouchN);
        	}
        	else
        	{
            	for (int i = 1; i < 4; i++)
            	{
                	Ac.RecallItem2Player(i, ArrPlayerUno);
            	}
            	mItemuseslot.transform.renderer.material.mainTexture = (Texture2D)Resources.Load("UIsource/Manage_ItemSlot_Keeper");
            	mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Glove/Glover_Normal");
            	mKeeper.transform.FindChild("keeper_groverpart").renderer.material.mainTexture = mItemTex;    
           	 MiniItem(mTouchN);
        	}
		}
    }

	/// <summary>
	/// Closes the save popup without any server call; reorders already made to Ag.mySelf.arrKicker
	/// stay in memory.
	/// </summary>
	void CloseBuildSaveClose()
	{
		mBtnFlag = true;
		mBtnBuildSave.SetActiveRecursively(false);
        Debug.Log("Close Window");        
	}

    /// <summary>
    /// Confirms the save: KeeperSetOrder and ReArrangeOrder run on Ag.mySelf, the popup closes,
    /// Ac.ApplyLineupItem2Svr is called, and then Start1 switches to the start menu.
    /// </summary>
    void BuildSaveOk()
    {
        mBtnFlag = true;
        Ag.mySelf.KeeperSetOrder();
        Ag.mySelf.ReArrangeOrder();
        mBtnBuildSave.SetActiveRecursively(false);
        Ac.ApplyLineupItem2Svr();
        Debug.Log("gotoBackMenu");
        StartCoroutine(Start1());
    }

    /// <summary>
    /// Only re-enables the gated handlers.
    /// </summary>
    void GoTostore()
    {
        mBtnFlag = true;
    }

    /// <summary>
    /// Closes the scout failure popup and re-enables input.
    /// </summary>
    void CloseFailedWindow()
    {
        mBtnFlag = true;
        mBtnScoutFailed.SetActiveRecursively(false);
    }

    /// <summary>
    /// Blocks input, then shows the failure popup when mPlayerCoin exceeds mGold, or the scout
    /// confirmation otherwise. Equal amounts pass, so a price of 100 with 100 gold opens the
    /// confirmation.
    /// </summary>
    void ScoutSubMenu()
    {
        mBtnFlag = false;
        if (mPlayerCoin > Ag.mySelf.mGold)
        {
            mBtnScoutFailed.SetActiveRecursively(true);
            mBtnScoutFailed.transform.renderer.material.mainTexture = AgUtil.GetMessage("230_LineUP", "popup_coin");
        }
        else
        {
            mMenu_Sub_Scout.SetActiveRecursively(true);
        }
    }
    /// <summary>
    /// Buys ArrPlayerUno through Ac.PurchasePlayer and closes the popup; input is re-enabled before
    /// the refresh finishes.
    /// </summary>
    void ScoutOk()
    {
        mBtnFlag = true;
        Ac.PurchasePlayer(ArrPlayerUno);
        mMenu_Sub_Scout.SetActiveRecursively(false);
		// The lists are rebuilt after 3.5 s, once the purchase chain has been answered.
		StartCoroutine(WaitAndPrint(3.5f));
    }
    void CloseScoutWindow()
    {
        mBtnFlag = true;
        mMenu_Sub_Scout.SetActiveRecursively(false);
    }

    /// <summary>
    /// Waits waitTime seconds, then yields each frame until Ag.net reports idle. It then rebuilds
    /// the wrappers, rereads every row and refreshes the current skill bar, whatever the purchase
    /// result.
    /// </summary>
    IEnumerator WaitAndPrint(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        while (!Ag.net.IsNetworkIdle()) yield return null;
        	SetPlayerList();
        	PlayerSetting();
        	MiniItem(mTouchN);
    }
    
    void TakeOffItem()
    {
    }

    /// <summary>
    /// Shows or hides both move buttons together.
    /// </summary>
    void BtnImageview(bool Switch)
    {
        mLineUPbtn.SetActiveRecursively(Switch);
        mLineDownbtn.SetActiveRecursively(Switch);
    }

    /// <summary>
    /// Sets the bio arrow and chooses the keeper (g) or kicker (k) accuracy line by the flag;
    /// keeper handlers pass true. The body matches Menu_KickerStatusBar.
    /// </summary>
    void Menu_KeeperStatusBar(AmPlayer pAmPlayer, bool pKeeperSkillbar)
    {
        BioRythmStateBar(pAmPlayer.mBio);
        mBioRythmStatArrow.transform.renderer.material.mainTexture = mBioRythmStateBar;

        if (pKeeperSkillbar)
        {
            mAccuracyBar.transform.renderer.material.mainTexture = (Texture2D)Resources.Load("UIsource/Login/line_Accurucy_g");
        }
        else
        {
            mAccuracyBar.transform.renderer.material.mainTexture = (Texture2D)Resources.Load("UIsource/Login/line_Accurucy_k");
        }
    }

    /// <summary>
    /// Kicker handlers pass false, which gives the k texture.
    /// </summary>
    void Menu_KickerStatusBar(AmPlayer pAmPlayer, bool pKickerSkillbar)
    {
        BioRythmStateBar(pAmPlayer.mBio);
        mBioRythmStatArrow.transform.renderer.material.mainTexture = mBioRythmStateBar;
        if (pKickerSkillbar)
        {
            mAccuracyBar.transform.renderer.material.mainTexture = (Texture2D)Resources.Load("UIsource/Login/line_Accurucy_g");
        }
        else
        {
            mAccuracyBar.transform.renderer.material.mainTexture = (Texture2D)Resources.Load("UIsource/Login/line_Accurucy_k");
        }
    }

    /// <summary>
    /// Starts loading "Startmenu" asynchronously, stops the ad and kicker animations, turns on the
    /// LodingBar and yields until the load completes. An active object named LodingBar must exist
    /// in the scene.
    /// </summary>
    IEnumerator Start1()
    {
        AsyncOperation async = Application.LoadLevelAsync("Startmenu");
        mAdv3.animation.Stop();
        // KeeperProcess destroys the kicker model when a keeper row was selected last.
        if (mKicker != null) mKicker.animation.Stop();
        GameObject.Find("LodingBar").GetComponent<LodingBar>().mLodingActive = true;
        yield return async;
    }
}
