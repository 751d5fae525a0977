/*
 * Drives an in-game main menu scene: it collects scene objects once at start, refreshes the
 * player's rank, score, gold and nickname every frame, and turns mouse clicks into scene loads or
 * slide-in panel animations. The side panels (profile, items, ranking, help, options) share one
 * state machine in mSubmenu, mTopmenu and mPriObj, so opening one panel first retracts the mode
 * buttons or the panel already open. Item buying is a two-tap flow: a first tap shows an item's
 * details and arms ItemChecked with that item's index in mItemList, and a second tap on the same
 * item checks gold and opens either the confirm popup or the not-enough-coins popup. While any
 * popup is up, mItemBtn stays false and blocks menu clicks and item taps until a popup handler
 * sets it back.
 */
using UnityEngine;
using System.Collections;

public class Menu_M1 : MonoBehaviour
{
    private float secnd;
    public bool LogIN=false;
    public bool GameStart=false;
    public Ray ray;
		public Camera PlayerCam;
    private Touch touch;
    private GameObject Upbar ;
    private GameObject BottomBar ;
    private AudioClip mAudioclip;
    /// <summary>
    /// Index of the item armed for purchase: 0, 7 and 8 are the three drinks, 1 to 3 the gloves and
    /// 4 to 6 the shoes; BuyOk reads it.
    /// </summary>
    public int mItemList;
    /// <summary>
    /// Per-panel highlight renderers; Renderoff and allRenderoff touch indexes 0 to 4, so at least
    /// five entries are needed.
    /// </summary>
    public GameObject[] mBtn;
    /// <summary>
    /// The profile panel; MyMenuActionR also reads its clip length for every panel's reverse play.
    /// </summary>
    private GameObject mMyrps;
    private GameObject mRank;
    private GameObject mItem;
    private GameObject mHelp;
    private GameObject mOption;
    private GameObject mBackbtn;
    private GameObject mBuildL;
    private GameObject mQuickm;
    private GameObject mTraining;
    /// <summary>
    /// The panel open right now, kept so that the next panel button can retract it first.
    /// </summary>
    private GameObject mPriObj;
    private GameObject mMyPhoto;
    private GameObject mMenuBack;
    private GameObject mBuyBackGround;
    private GameObject mOKbutton;
    private GameObject mMenuInfo;
    private GameObject mBtnWorldRank;
    private GameObject mMainFlag;
    private GameObject mRankFlag;
    private GameObject mMyRpsFlag;
    private GameObject mFaceBookLogin;
    private GameObject mSoundObject;
    private GameObject mFreeCoin1;
    private GameObject mFreeCoin2;
    private GameObject mDidBuy;
    private GameObject mDidBuyOK;
    private GameObject mBuyCancel;
    public TextMesh mPoint;
    public TextMesh mRanking; 
    public TextMesh mGold;
    public TextMesh mNick;
    public TextMesh mMyRpsNick;
    public TextMesh mMyRpsPoint;
    public TextMesh mMyRpsRanking;
    private UILabel mItemMainName;
    private UILabel mItemAccuracy;
    private UILabel mItemCoin;
    private UILabel mItemTerm;
    public RaycastHit hit;    
    /// <summary>
    /// True while one of the side panels is slid in.
    /// </summary>
    private bool mTopmenu=false;
    private bool mWorldRank=false;
    private AmTexture mShirt;
    private AmTexture mPants;
    private AmTexture mSocks;
    private AmTexture mGkShirt;
    private AmTexture mGkPants;
    private AmTexture mGkSocks;
    private Texture2D mKickerPants;
    private Texture2D mKickerShirts;
    private Texture2D mKickerSocks;
    private Texture2D mKeeperPants;
    private Texture2D mKeeperShirts;
    private Texture2D mKeeperSocks;
    private Texture2D mItemTex;
    private GameObject mKicker;
    private GameObject mkBall;
    private GameObject mFailedBtn;
    private Transform KickerUniform;
    private float SoundValue;
    private float mFxSoundValue;
    private AmItem itmObj;
    /// <summary>
    /// Price of the item shown in the detail area, set by each item handler before the gold check.
    /// </summary>
    public int mGoodPrice;
 
 private System.Collections.Generic.List<ItemUI> arrItemObj = new System.Collections.Generic.List<ItemUI>();
 /// <summary>
 /// Indexes 0 to 3 hold the detail labels and 4 to 12 the nine item backgrounds, in the order
 /// GameInit adds them; ItemScaleChanged depends on that order.
 /// </summary>
 private System.Collections.Generic.List<GameObject> arrItem = new System.Collections.Generic.List<GameObject>();
 private System.Collections.Generic.List<GameObject> arrMenuList = new System.Collections.Generic.List<GameObject>();
 private System.Collections.Generic.List<GameObject> arrRankText = new System.Collections.Generic.List<GameObject>();
 private System.Collections.Generic.List<GameObject> arrRankNickText = new System.Collections.Generic.List<GameObject>();
 private System.Collections.Generic.List<GameObject> arrMYRankList = new System.Collections.Generic.List<GameObject>();
 private System.Collections.Generic.List<GameObject> arrWorldRankFlag = new System.Collections.Generic.List<GameObject>();
 private System.Collections.Generic.List<GameObject> HelpMenu = new System.Collections.Generic.List<GameObject>();
    /// <summary>
    /// Set once FaceBookURL runs, so later taps do nothing.
    /// </summary>
    private bool mDidPushLogin =false;
    /// <summary>
    /// True while the mode buttons (quick match, training, lineup) are out; panel buttons retract
    /// them only once.
    /// </summary>
    private bool mSubmenu=true; 
    private bool mDidPlay3anima=false;
    private bool mFBtouched =false;
    /// <summary>
    /// Input gate: false while the purchase, failed or done popup is open, which blocks both the
    /// raycast menu in Update and every item handler.
    /// </summary>
    private bool mItemBtn=true;
    /// <summary>
    /// Set by a first tap on an item; a second tap on the same item, with mItemList unchanged,
    /// starts the gold check.
    /// </summary>
    private bool ItemChecked=false;

    /// <summary>
    /// Index 0 is the BGM slider, 1 the effects slider and 2 the object whose audio source plays
    /// the music; OnGUI and SoundVolume use these indexes.
    /// </summary>
    private System.Collections.Generic.List<GameObject> arrSound = new System.Collections.Generic.List<GameObject>();

   
    void Start()
    {

				// Frees assets left unreferenced by the previous scene before this one loads its
				// own textures.
				Resources.UnloadUnusedAssets();
				Ac.MenuB_Process();
				// GameInit must run first: MenuBack, Drink1 and the Update loop all use the
				// objects and labels it looks up.
				GameInit();
				// Hides the purchase confirm popup, whose parts are active in the scene.
				MenuBack(false);
				Ag.mgScrX=Screen.width;
				Ag.mgScrY=Screen.height;
				// Preselects the first drink so the detail area is filled; this also leaves
				// ItemChecked true with mItemList 0, so the user's first tap on that drink goes
				// straight to the gold check.
				Drink1();
				ItemUI iUi = new ItemUI(); 

				// GameInit has already stored both bonus coin buttons, which matters because
				// GameObject.Find returns only active objects; Update keeps animating them even
				// when hidden here.
				if(Ag.mySelf.mEventTutorial == 1)
					GameObject.Find("Axis/Camera/BonusCoinButton2").active = false;
				if(Ag.mySelf.mEventGold == 1)
					GameObject.Find("Axis/Camera/BonusCoinButton1").active = false;
				
				// The eight help pages are added in a fixed order, and the texture assignments
				// below index this list by that order.
				HelpMenu.Add(GameObject.Find("Axis/Camera/Menu_Back_Help/UI Root/Help1"));
				HelpMenu.Add(GameObject.Find("Axis/Camera/Menu_Back_Help/UI Root/Help2"));
				HelpMenu.Add(GameObject.Find("Axis/Camera/Menu_Back_Help/UI Root/Help3-1"));
				HelpMenu.Add(GameObject.Find("Axis/Camera/Menu_Back_Help/UI Root/Help3-2"));
				HelpMenu.Add(GameObject.Find("Axis/Camera/Menu_Back_Help/UI Root/Help3-3"));
				HelpMenu.Add(GameObject.Find("Axis/Camera/Menu_Back_Help/UI Root/Help4"));
				HelpMenu.Add(GameObject.Find("Axis/Camera/Menu_Back_Help/UI Root/Help5"));
				HelpMenu.Add(GameObject.Find("Axis/Camera/Menu_Back_Help/UI Root/Help6"));
				// Each page gets its image from AgUtil.GetMessage under the "200_Start" group,
				// keyed by page name.
				HelpMenu[0].GetComponent<UITexture>().material.mainTexture=AgUtil.GetMessage("200_Start","help_1");
				HelpMenu[1].GetComponent<UITexture>().material.mainTexture=AgUtil.GetMessage("200_Start","help_2");
				HelpMenu[2].GetComponent<UITexture>().material.mainTexture=AgUtil.GetMessage("200_Start","help_3-1");
				HelpMenu[3].GetComponent<UITexture>().material.mainTexture=AgUtil.GetMessage("200_Start","help_3-2");
				HelpMenu[4].GetComponent<UITexture>().material.mainTexture=AgUtil.GetMessage("200_Start","help_3-3");
				HelpMenu[5].GetComponent<UITexture>().material.mainTexture=AgUtil.GetMessage("200_Start","help_4");
				HelpMenu[6].GetComponent<UITexture>().material.mainTexture=AgUtil.GetMessage("200_Start","help_5");
				HelpMenu[7].GetComponent<UITexture>().material.mainTexture=AgUtil.GetMessage("200_Start","help_6");
				mFailedBtn = GameObject.Find("Axis/Camera/Menu_Item_PopUP/Item_Buy_Failed").gameObject;
				// The not-enough-coins popup starts hidden and is shown by the item handlers when
				// gold falls short.
				mFailedBtn.SetActiveRecursively(false);
			
				allRenderoff();
				// Forces a collection after the heavy scene setup.
				System.GC.Collect();
    }

		/// <summary>
		/// Closes the purchase popup and reopens input for menu and item taps.
		/// </summary>
		private void ItemPopUP()
		{
				mItemBtn=true;
				MenuBack(false);
		}
		/// <summary>
		/// Same effect as ItemPopUP: hides the confirm popup parts and lifts the input gate;
		/// ItemChecked stays as it was.
		/// </summary>
		private void BuyCancel()
		{
				MenuBack(false);
				mItemBtn=true;
		}
		private void Example()
		{}
    void Awake()
    {
        

    }

    /// <summary>
    /// Records a state string in Ag.mFBState and reloads the "menu" scene.
    /// </summary>
    private void BackButton()
    {
        SoundManager.Instance.Play_Effect_Sound("Click01");
        Ag.mFBState ="GameStartAlready";
        Application.LoadLevel("menu");
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Copies the six uniform colour records from the player so SelectColor can build texture
    /// paths; GameInit calls it before SelectColor for that reason.
    /// </summary>
    void TextureReady()
    {
        mShirt=Ag.mySelf.mShirt;
        mPants=Ag.mySelf.mPants;
        mSocks=Ag.mySelf.mSocks;
        mGkShirt=Ag.mySelf.mGlShirt;
        mGkPants=Ag.mySelf.mGlPants;
        mGkSocks=Ag.mySelf.mGlSocks;
    }
    /// <summary>
    /// Opens the tutorial only while no popup is blocking input.
    /// </summary>
    private void HowToPlay()
    {
        if(mItemBtn)
            Application.LoadLevel("Tutorial");
    }



    void Update()
    {
      // Replays "freecoin02" whenever it stops, so both bonus coin buttons loop their animation
      // without a looping clip setting.
      if(mFreeCoin1.animation.isPlaying==false)
      {
          mFreeCoin1.animation.Play("freecoin02");
      }
      if(mFreeCoin2.animation.isPlaying==false)
      {
          mFreeCoin2.animation.Play("freecoin02");
      }
       
       
        // Text and photo are rewritten every frame, so changes to the player's rank, score, gold
        // or photo show up without any explicit refresh call.
        mRanking.text=Ag.mySelf.mRankObj.mRank.ToString();
        mPoint.text =Ag.mySelf.mRankObj.mScore.ToString();
        mGold.text=Ag.mySelf.mGold.ToString();
        mNick.text=Ag.mySelf.mNick.ToString().ToUpper();
        mMyPhoto.transform.renderer.material.mainTexture=Ag.mgFBphoto;    
        mMyRpsNick.text=Ag.mySelf.mNick.ToString();
        mMyRpsPoint.text=Ag.mySelf.mRankObj.mScore.ToString();
        mMyRpsRanking.text=Ag.mySelf.mRankObj.mRank.ToString();

        // Clicks are resolved by a raycast from PlayerCam; only colliders named as below react,
        // and everything is skipped while mItemBtn is false.
        if(Input.GetMouseButtonDown(0) ) 
        {
		        Ray ray = PlayerCam.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;  

             if(Physics.Raycast(ray,out hit))
              {   
                  if(mItemBtn)
                  {
                    if(hit.transform!=null&&hit.transform.name=="Quickmatch")
                    {
                        SoundManager.Instance.Play_Effect_Sound("Click_New04");
                        Application.LoadLevel("300PrepareGame");
                    }
                    if(hit.transform!=null&&hit.transform.name=="trainingmode")
                    {
                        Application.LoadLevel("Training");
                        SoundManager.Instance.Play_Effect_Sound("Click_New04");
                    }

                    if(hit.transform!=null&&hit.transform.name=="Build_LIneUP")
                    {
                        Application.LoadLevel("LineUp");
                        SoundManager.Instance.Play_Effect_Sound("Click_New04");
                    }

                     // Panel opening follows one pattern: highlight the matching button, retract
                     // the mode buttons if they are still out, retract the panel already open,
                     // play this panel in, then record it in mPriObj.
                     if(hit.transform!=null&&(hit.transform.name=="myrps"||hit.transform.name=="Button1"))
                     {   
                        Renderoff(0);

                        if(mSubmenu)
                        {
                            MySubMenuAniR();
                        }

                        if(mTopmenu)
                             MyMenuActionR(mPriObj);

                        MyMenuAction(mMyrps);
                        SoundManager.Instance.Play_Effect_Sound("Click01");
                        mSubmenu=false;
                        mTopmenu=true;
                        mPriObj=mMyrps;
                    }

                  // Closing a panel undoes the opening steps: the panel plays back out, the mode
                  // buttons return and every highlight is cleared.
                  if(hit.transform!=null&&hit.transform.name=="Menu_Myrps_Exit")
                        {
							mSubmenu=true;
							mTopmenu=false;                    
							MyMenuActionR(mMyrps);
							MySubMenuAni();
							allRenderoff();
                        }
                     if(hit.transform!=null&&(hit.transform.name=="item"||hit.transform.name=="Button2"))
                     {   
                        Renderoff(1);

                        if(mSubmenu)
                        {
                            MySubMenuAniR();
                        }

                        if(mTopmenu)
                             MyMenuActionR(mPriObj);
                        MyMenuAction(mItem);
                        SoundManager.Instance.Play_Effect_Sound("Click01");
                        mSubmenu=false;
                        mTopmenu=true;
                        mPriObj=mItem;
                   }
                    if(hit.transform!=null&&hit.transform.name=="Menu_Item_Exit")
                    {
                            mSubmenu=true;
                            mTopmenu=false;
                            MyMenuActionR(mItem);
                            MySubMenuAni();
                        // Clears the five highlights by hand, the same result as allRenderoff.
                        for(int i=0;i<5;i++)
                        {
                            mBtn[i].renderer.enabled=false;
                        }
                    }
                   if(hit.transform!=null&&(hit.transform.name=="rank"||hit.transform.name=="Button3"))
                     {   
                        Renderoff(2);

                        if(mSubmenu)
                        {
                            MySubMenuAniR();
                        }

                        if(mTopmenu)
                             MyMenuActionR(mPriObj);
                        MyMenuAction(mRank);
                        // The ranking rows are filled each time the panel opens, from whatever
                        // Ag.arrUserRank holds at that moment.
                        WorldRankingview();
                        SoundManager.Instance.Play_Effect_Sound("Click01");
                        mSubmenu=false;
                        mTopmenu=true;
                        mPriObj=mRank;
                   }
                    if(hit.transform!=null&&hit.transform.name=="Menu_Rank_Exit")
                    {
 							mSubmenu=true;
							mTopmenu=false;
							MyMenuActionR(mRank);
							MySubMenuAni();
							allRenderoff();
                    }
                   if(hit.transform!=null&&(hit.transform.name=="help"||hit.transform.name=="Button4"))
                     {   
                        Renderoff(3);

                        if(mSubmenu)
                        {
                            MySubMenuAniR();
                        }

                        if(mTopmenu)
                             MyMenuActionR(mPriObj);
                        MyMenuAction(mHelp);
                        SoundManager.Instance.Play_Effect_Sound("Click01");
                        mSubmenu=false;
                        mTopmenu=true;
                        mPriObj=mHelp;
                   }
                  if(hit.transform!=null&&hit.transform.name=="Menu_Help_Exit")
                        {
							mSubmenu=true;
							mTopmenu=false;                    
							MyMenuActionR(mHelp);
							MySubMenuAni();
							allRenderoff();
                        }

                    if(hit.transform!=null&&(hit.transform.name=="option"||hit.transform.name=="Button5"))
                     {   
                        Renderoff(4);

                        if(mSubmenu)
                        {
                            MySubMenuAniR();
                        }
                        if(mTopmenu)
                             MyMenuActionR(mPriObj);
                        

                        MyMenuAction(mOption);
                        SoundManager.Instance.Play_Effect_Sound("Click01");
                        mSubmenu=false;
                        mTopmenu=true;
                        mPriObj=mOption;
                     }
                  if(hit.transform!=null&&hit.transform.name=="Menu_Option_Exit")
                        {
                        mSubmenu=true;
                        mTopmenu=false;                    
                        MyMenuActionR(mOption);
                        MySubMenuAni();
                        allRenderoff();
                        }
                  }//if
                      
                   
              }//if
             
            
        
        
        }//if

	
    }

   /// <summary>
   /// Picks the equipment texture for an item number: 1 to 3 are glove textures and 4 to 6 shoe
   /// textures; any other value leaves mItemTex unchanged, so it stays at its last value or null.
   /// </summary>
   private void ItemEquitSlot(int pEquipItem)
   {
		if(pEquipItem==1)
		{
			mItemTex =(Texture2D)Resources.Load("UIsource/ClothTexture/Glove/athena01");
		}
		if(pEquipItem==2)
		{
			mItemTex =(Texture2D)Resources.Load("UIsource/ClothTexture/Glove/ares01");
		}
		if(pEquipItem==3)
		{
			mItemTex =(Texture2D)Resources.Load("UIsource/ClothTexture/Glove/Nike01");
		}
		if(pEquipItem==4)
		{
			mItemTex =(Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Minerva");
		}
		if(pEquipItem==5)
		{
			mItemTex =(Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Mars");
		}
		if(pEquipItem==6)
		{
			mItemTex =(Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Victoria");
		}
   }

    /// <summary>
    /// Plays the shared slide-in clip forward; every panel must carry a clip named
    /// "Menu_Back_Myrps". The back button is hidden while a panel is out.
    /// </summary>
    void MyMenuAction(GameObject pGObj)
    {
        pGObj.animation["Menu_Back_Myrps"].speed=1;
        pGObj.animation.Play("Menu_Back_Myrps");
        mBackbtn.active=false;
    
    
    
    }

    /// <summary>
    /// Plays the slide clip backward from its end with speed -1, so the panel slides out. The start
    /// time is taken from mMyrps's clip length, so panels whose clip differs in length start
    /// reverse play at that length instead. The back button comes back afterwards.
    /// </summary>
    void MyMenuActionR(GameObject pGObj)
    {    
                pGObj.animation["Menu_Back_Myrps"].speed=-1;
                pGObj.animation["Menu_Back_Myrps"].time=mMyrps.animation["Menu_Back_Myrps"].length;
                pGObj.animation.Play();
                mBackbtn.active=true;
       

    }


    /// <summary>
    /// Plays the three mode button clips forward to bring the buttons back in.
    /// </summary>
    void MySubMenuAni()
    {

        mQuickm.animation["Menu_Onlinemode"].speed=1;
        mTraining.animation["Menu_Training"].speed=1;
        mBuildL.animation["Menu_buildlineup"].speed=1;
        mQuickm.animation.Play();
        mTraining.animation.Play();
        mBuildL.animation.Play();
   
   }
    
    /// <summary>
    /// Runs each mode button clip backward from its last frame, so the buttons retract along the
    /// same path they came in.
    /// </summary>
    void MySubMenuAniR()
    {
        mQuickm.animation["Menu_Onlinemode"].speed=-1; 
        mQuickm.animation["Menu_Onlinemode"].time=mQuickm.animation["Menu_Onlinemode"].length;
        mQuickm.animation.Play();
        mTraining.animation["Menu_Training"].speed=-1;
        mTraining.animation["Menu_Training"].time=mTraining.animation["Menu_Training"].length;
        mTraining.animation.Play();
        mBuildL.animation["Menu_buildlineup"].speed=-1;
        mBuildL.animation["Menu_buildlineup"].time=mBuildL.animation["Menu_buildlineup"].length;
        mBuildL.animation.Play();
     
      
    }
    
 /// <summary>
 /// Runs on every GUI event, so slider changes apply at once: the BGM slider drives the music
 /// source's volume and the effects slider drives SoundManager's audio source.
 /// </summary>
 void OnGUI()
    {
        SoundValue=arrSound[0].GetComponent<UISlider>().sliderValue;       
        mFxSoundValue=arrSound[1].GetComponent<UISlider>().sliderValue;
        SoundVolume(2,SoundValue);
         SoundManager.Instance.audio.volume=mFxSoundValue;
    }
    
    /// <summary>
    /// Only the first tap counts; the URL opens one second later from WaitASecond.
    /// </summary>
    private void FaceBookURL()
    {
        if(mFBtouched)
            return;
        
        mFBtouched = true;
        Ac.EventDone(0);
        // Started by name, so the coroutine method name must match this string.
        StartCoroutine("WaitASecond");
		
    }
    
    private IEnumerator WaitASecond()
	{
        yield return new WaitForSeconds(1f);
		Application.OpenURL(AgUtil.mRpsFBURL);
	}
    
    /// <summary>
    /// Turns on only the highlight at BtnNum and turns off the other four; a BtnNum outside 0 to 4
    /// turns all five off.
    /// </summary>
    private void Renderoff(int BtnNum)
    {
        for(int i=0;i<5;i++)
        {
            if(BtnNum==i)
            {
                mBtn[i].renderer.enabled=true;
            } else {
                mBtn[i].renderer.enabled=false;
            }
        }
    }
    
    private void allRenderoff()
    {
        for (int i=0;i<5;i++)
        {
            mBtn[i].renderer.enabled=false;
        }
    }
    /// <summary>
    /// Same steps as closing the options panel with its exit button.
    /// </summary>
    private void SoundOptionOk()
    {
        mSubmenu=true;
        mTopmenu=false;                    
        MyMenuActionR(mOption);
        MySubMenuAni();
        allRenderoff();
    }

  /// <summary>
  /// Caches every scene object the menu needs, using full paths under "Axis/Camera" or "UI Root".
  /// GameObject.Find returns only active objects, so each target must be active when this runs, and
  /// a missing one makes the .gameObject access throw.
  /// </summary>
  private void GameInit() 
    {
        mFreeCoin1=GameObject.Find("Axis/Camera/BonusCoinButton1").gameObject;
        mFreeCoin2=GameObject.Find("Axis/Camera/BonusCoinButton2").gameObject;
        mMyrps=GameObject.Find("Menu_Back_Myrps").gameObject;
        mItem=GameObject.Find("Menu_Back_Item").gameObject;
        mRank=GameObject.Find("Menu_Back_Rank").gameObject;
        mHelp=GameObject.Find("Menu_Back_Help").gameObject;
        mOption=GameObject.Find("Menu_Back_Option").gameObject;
        mBackbtn=GameObject.Find("Axis/Camera/Match/BackButton").gameObject;        
        mBuildL=GameObject.Find("Axis/Camera/Build_LIneUP").gameObject;
        mQuickm=GameObject.Find("Axis/Camera/Quickmatch").gameObject;
        mTraining=GameObject.Find("Axis/Camera/trainingmode").gameObject;
        mMyPhoto=GameObject.Find("Axis/Camera/Menu_Back_Myrps/Menu_Myrps_face").gameObject;
        // These four label objects become indexes 0 to 3 of arrItem and are read back just below
        // as the detail labels.
        arrItem.Add (GameObject.Find("Axis/Camera/Menu_Back_Item/Menu_Item_InfoName"));
        arrItem.Add (GameObject.Find("Axis/Camera/Menu_Back_Item/Menu_Item_Accuracy_val"));
        arrItem.Add (GameObject.Find("Axis/Camera/Menu_Back_Item/Menu_Item_Coin_Val"));
        arrItem.Add (GameObject.Find("Axis/Camera/Menu_Back_Item/Menu_Item_Term of Val"));
        
        mBuyBackGround= GameObject.Find("Axis/Camera/Menu_Item_PopUP").gameObject;
        mOKbutton= GameObject.Find("Axis/Camera/Menu_Item_PopUP/Item_Buy_OkButton").gameObject;
        mMenuBack= GameObject.Find("Axis/Camera/Menu_Item_PopUP/Item_Buy_BackGround").gameObject;
        mBuyCancel = GameObject.Find("Axis/Camera/Menu_Item_PopUP/Item_Buy_BackGround/Item_Buy_CanCel").gameObject;
        mMenuBack.transform.renderer.material.mainTexture=AgUtil.GetMessage("200_Start","popup_purchase");
        
        mMenuInfo=GameObject.Find("Axis/Camera/Menu_Back_Item/Menu_Item_Info").gameObject;
        mBtnWorldRank=GameObject.Find("Axis/Camera/Menu_Back_Rank/Menu_rank_Button").gameObject;

        mItemMainName =arrItem[0].GetComponent<UILabel>();
        mItemAccuracy =arrItem[1].GetComponent<UILabel>();
        mItemCoin     =arrItem[2].GetComponent<UILabel>();
        mItemTerm     =arrItem[3].GetComponent<UILabel>();
        mMainFlag       =GameObject.Find("Axis/Camera/Menu_Back_info/Text_VALUE_Kukki").gameObject;
        mRankFlag       =GameObject.Find("Axis/Camera/Menu_Back_Rank/Text_VALUE_Kukki").gameObject;
        mMyRpsFlag      =GameObject.Find("Axis/Camera/Menu_Back_Myrps/Text_VALUE_Kukki").gameObject;
       
        // Spawns a copy of the first kicker's model as the menu showcase; the transform values
        // below place, scale and turn it in front of the camera.
        mKicker=(GameObject)Instantiate(Ag.mySelf.arrKicker[0].mPoly);
        
        mDidBuy= GameObject.Find("Axis/Camera/Menu_Item_PopUP/Item_Buy_BackGround2").gameObject;
        mDidBuy.transform.renderer.material.mainTexture=AgUtil.GetMessage("200_Start","popup_notipurchase");
        mDidBuy.SetActiveRecursively(false);
        mKicker.transform.position=new Vector3(-0.5923237f,0.00654161f,-1.02454f);
        mKicker.transform.localScale=new Vector3(0.4107453f,0.4107453f,0.4107453f);
        mKicker.transform.eulerAngles=new Vector3(0f,34.40542f,0f);
        // Removes the ball child from the copied model so only the player is shown.
        DestroyObject(mKicker.transform.FindChild("deleveryBall").gameObject);
        mKicker.animation.Play();
        mFaceBookLogin=GameObject.Find("Axis/Camera/Menu_Back_Myrps/Menu_Myrps_LogoutButton").gameObject;
        // Both PutOnTex and the item texture code below paint materials of this "shirt005" child.
        KickerUniform=mKicker.transform.FindChild("shirt005").transform;
        // The nine item backgrounds become arrItem indexes 4 to 12: drinks 4 to 6, gloves 7 to 9,
        // shoes 10 to 12, matching the switch cases in ItemScaleChanged.
        arrItem.Add (GameObject.Find("UI Root/Panel/Drink1/Background"));
        arrItem.Add (GameObject.Find("UI Root/Panel/Drink2/Background"));
        arrItem.Add (GameObject.Find("UI Root/Panel/Drink3/Background"));

        arrItem.Add (GameObject.Find("UI Root/Panel/Tlove1/Background"));
        arrItem.Add (GameObject.Find("UI Root/Panel/Tlove2/Background"));
        arrItem.Add (GameObject.Find("UI Root/Panel/Tlove3/Background"));

        arrItem.Add (GameObject.Find("UI Root/Panel/Shoes1/Background"));
        arrItem.Add (GameObject.Find("UI Root/Panel/Shoes2/Background"));
        arrItem.Add (GameObject.Find("UI Root/Panel/Shoes3/Background"));

        arrSound.Add(GameObject.Find ("Axis/Camera/Menu_Back_Option/Menu_BGMSlider").gameObject);
        arrSound.Add(GameObject.Find ("Axis/Camera/Menu_Back_Option/Menu_FxSlider").gameObject);
        arrSound.Add(GameObject.Find ("Sound").gameObject);

  
        arrMYRankList.Add (GameObject.Find("Axis/Camera/Menu_Back_Rank/Text_VALUE_NAME").gameObject);
        arrMYRankList.Add (GameObject.Find("Axis/Camera/Menu_Back_Rank/Text_VALUE_point").gameObject);
        arrMYRankList.Add (GameObject.Find("Axis/Camera/Menu_Back_Rank/Text_VALUE_ranking").gameObject);
        
        // The ten ranking rows share one layout, so each path is built from the row number; for i
        // = 3 the point label is ".../Menu_Rank3/Text_INT_point".
        for(int i = 0; i < 10; i++ )
        {
            arrRankText.Add(GameObject.Find ("Axis/Camera/Menu_Back_Rank/Menu_Rank/Menu_Rank"+i+"/Text_INT_point"));
            arrRankNickText.Add(GameObject.Find ("Axis/Camera/Menu_Back_Rank/Menu_Rank/Menu_Rank"+i+"/Text_NICKNAME"));
            arrWorldRankFlag.Add(GameObject.Find ("Axis/Camera/Menu_Back_Rank/Menu_Rank/Menu_Rank"+i+"/Text_INT_Flag"));
            
        }
        

        // Order matters: TextureReady copies the colour records, SelectColor loads textures from
        // them, and PutOnTex applies those textures.
        TextureReady();
        SelectColor();
        PutOnTex();   
       		GameCountryFlag();
		// When Ag.mFBState is "Ready", the login button shows the logout image instead.
		if(Ag.mFBState == "Ready")
			mFaceBookLogin.renderer.material.mainTexture= (Texture2D)Resources.Load("UIsource/LogIn/FacebookLogout");
		AmPlayer k = Ag.mySelf.arrKicker[0];
		// If the first kicker has an item, its texture goes on material slot 3 of the uniform;
		// without one, the plain shoe texture is used.
		itmObj=Ag.mySelf.GetAnyItemOfPlayer(k);
		if(itmObj!=null)
		{
		
			ItemEquitSlot(itmObj.mItemUNO);
			mKicker.transform.FindChild("shirt005").renderer.materials[3].mainTexture= mItemTex;
		
		} else {
			mKicker.transform.FindChild("shirt005").renderer.materials[3].mainTexture = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Nolmal");
		}
    }


   	/// <summary>
   	/// Sets the volume of the audio source on arrSound[num]; OnGUI passes 2, the music object.
   	/// </summary>
   	void SoundVolume(int num,float SoundVal)
   	{
   	    arrSound[num].audio.volume=SoundVal;
	}
	
	private void SoundCheck()
    {
        SoundManager.Instance.Play_Effect_Sound("Click01");           
    }

    private void ModifyMyinform()
    {
         // Guest accounts cannot edit their profile. The length check comes first so
         // Substring(0,5) never throws on a nickname shorter than five characters; "guest42"
         // uppercases to "GUEST" and returns here.
         if(Ag.mySelf.mNick.Length >= 5 && Ag.mySelf.mNick.Substring(0,5).ToUpper() == "GUEST")
            return;

        // The menu scene reads this phase string to open the user edit flow.
        Ag.mLoginPhase = "RegisterUserEdit";
        Application.LoadLevel("menu");
    }

   	private void FaceBookLogInOut()
   	{
        
        // Same guest check as ModifyMyinform: guest nicknames skip the logout entirely.
        if(Ag.mySelf.mNick.Length >= 5 && Ag.mySelf.mNick.Substring(0,5).ToUpper() == "GUEST")
            return;
        mFaceBookLogin.renderer.material.mainTexture= (Texture2D)Resources.Load("UIsource/LogIn/FacebookLogin");
        Ag.mFBobj.Logout();
        Ag.mgFBisValid = false;
        Ac.ServerLogOut();
        Ag.mFBOrder = "NotValid";
        
        // The scene change waits one second in FaceLogout, after the logout calls above have been
        // issued.
        StartCoroutine(FaceLogout(1.0f));

      
   	}
    
    private IEnumerator FaceLogout(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        Ag.SetWorldState("NetConnectTry");
        Application.LoadLevel("menu");

    }
    
    /// <summary>
    /// Walks indexes 4 to 12 of arrItem: the selected one gets its highlighted sprite and every
    /// other one its normal sprite. For BtnNum 7, glove 1 shows "Item_grove01_3" and the other
    /// eight revert; a BtnNum outside 4 to 12 resets all nine.
    /// </summary>
    private void ItemScaleChanged(int BtnNum)
    {
        for(int i=4;i<13;i++)
        {
            if(BtnNum==i)
            {

                switch(BtnNum)
                   {
                   case 4 : arrItem[4].GetComponent<UISprite>().spriteName="Item_Redbull01_2";break;
                   case 5 : arrItem[5].GetComponent<UISprite>().spriteName="Item_Redbull02_2";break;
                   case 6 : arrItem[6].GetComponent<UISprite>().spriteName="Item_Redbull03_2";break;
                   case 7 : arrItem[7].GetComponent<UISprite>().spriteName="Item_grove01_3";break;
                   case 8 : arrItem[8].GetComponent<UISprite>().spriteName="Item_grove02_3";break;
                   case 9 : arrItem[9].GetComponent<UISprite>().spriteName="Item_grove03_3";break;
                   case 10 : arrItem[10].GetComponent<UISprite>().spriteName="Item_shoose01_3";break;
                   case 11 : arrItem[11].GetComponent<UISprite>().spriteName="Item_shoose02_3";break;
                   case 12 : arrItem[12].GetComponent<UISprite>().spriteName="Item_shoose03_3";break;
                   }
               
            } else {
                   switch(i)
                   {
                   case 4 : arrItem[4].GetComponent<UISprite>().spriteName="Item_Redbull01";break;
                   case 5 : arrItem[5].GetComponent<UISprite>().spriteName="Item_Redbull02";break;
                   case 6 : arrItem[6].GetComponent<UISprite>().spriteName="Item_Redbull03";break;
                   case 7 : arrItem[7].GetComponent<UISprite>().spriteName="Item_grove01_2";break;
                   case 8 : arrItem[8].GetComponent<UISprite>().spriteName="Item_grove02_2";break;
                   case 9 : arrItem[9].GetComponent<UISprite>().spriteName="Item_grove03_2";break;
                   case 10 : arrItem[10].GetComponent<UISprite>().spriteName="Item_shoose01_2";break;
                   case 11 : arrItem[11].GetComponent<UISprite>().spriteName="Item_shoose02_2";break;
                   case 12 : arrItem[12].GetComponent<UISprite>().spriteName="Item_shoose03_2";break;
                    

                   
                   }
               
                }//if
        }//for
    }

    /// <summary>
    /// Hides the purchase-done notice and lifts the input gate.
    /// </summary>
    private void DidBuyOk()
    {
       mItemBtn=true;
       mDidBuy.SetActiveRecursively(false);
    }

     /// <summary>
     /// Writes to sharedMaterials, so the change reaches every renderer that uses these materials,
     /// not only this copy; slot 0 takes the shirt, 1 the pants, 2 the socks.
     /// </summary>
     private void PutOnTex()
    {
      KickerUniform.GetComponent<Renderer>().sharedMaterials[1].mainTexture=mKickerPants;
      KickerUniform.GetComponent<Renderer>().sharedMaterials[0].mainTexture=mKickerShirts;
      KickerUniform.GetComponent<Renderer>().sharedMaterials[2].mainTexture=mKickerSocks;         
    }
  
   /// <summary>
   /// Loads the player's country flag from "Kukki/" plus the country value and applies it to the
   /// three flag spots on the info, rank and profile panels.
   /// </summary>
   private void GameCountryFlag()
   {
        mMainFlag.transform.renderer.material.mainTexture=(Texture2D)Resources.Load("Kukki/"+Ag.mySelf.mRankObj.mCountry);
        mRankFlag.transform.renderer.material.mainTexture=(Texture2D)Resources.Load("Kukki/"+Ag.mySelf.mRankObj.mCountry);
        mMyRpsFlag.transform.renderer.material.mainTexture=(Texture2D)Resources.Load("Kukki/"+Ag.mySelf.mRankObj.mCountry);
   }
      //MenuListOnOff
        public void MenuBack(bool button)
        {
            mOKbutton.active=button;
            mMenuBack.active=button;
            mBuyCancel.active=button;
        }
    
        private void WorldRanking ()
        {
        }
        /// <summary>
        /// Fills ten ranking rows; each row sits in its own try block, so any exception in one row,
        /// such as an index past the end of the ranking list, is logged and the rest still run. The
        /// player's own row is filled last.
        /// </summary>
        private void WorldRankingview ()
        {
            for(int i = 0; i < 10; i++ )
            {
                try
                {
                    arrRankText[i].GetComponent<TextMesh>().text=Ag.arrUserRank[i].mScore.ToString();
                    arrRankNickText[i].GetComponent<TextMesh>().text=Ag.arrUserRank[i].mNick.ToString();
                    Debug.Log("WorldRankingScore>>>>>>>>>>>>"+Ag.arrUserRank[i].mScore.ToString()+"WorldRankingNick>>>>>>>>>>>>"+Ag.arrUserRank[i].mNick+"WorldRankingFlag>>>>>>>>>>>>"+Ag.arrUserRank[i].mCountry.ToString());
                    arrWorldRankFlag[i].transform.renderer.material.mainTexture=(Texture2D)Resources.Load("Kukki/"+Ag.arrUserRank[i].mCountry.ToString());          
                } catch (System.Exception) {
                    Debug.Log("error");
                }
            }
            arrMYRankList[0].GetComponent<TextMesh>().text=Ag.mySelf.mNick.ToString();
            arrMYRankList[1].GetComponent<TextMesh>().text=Ag.mySelf.mRankObj.mScore.ToString();
            arrMYRankList[2].GetComponent<TextMesh>().text=Ag.mySelf.mRankObj.mRank.ToString();
        }

        /// <summary>
        /// Drink item with index 0 and price 25: updates the detail area, highlights its
        /// background, then applies the two-tap rule described for this class.
        /// </summary>
        private void Drink1()  { 
            
           if(mItemBtn){ 
           ItemMenuList("UIsource/Menu_Item_DrinkInfo","Energy Drink","20 pts","25","ONCE","For All");
           mItemMainName.color=new Color(1.0f,0.14509805f,0f); 
           mGoodPrice=25;
           ItemScaleChanged(4);
            if(ItemChecked==true && mItemList==0)
            {

                 // Gold is cast to long for the comparison with the int price; with 20 gold and
                 // price 25 the failed popup shows and input locks until CloseWindowsmFailed.
                 if((long)Ag.mySelf.mGold < mGoodPrice)
                  {
                      mItemBtn=false;
                      mFailedBtn.SetActiveRecursively(true);
                      mFailedBtn.transform.renderer.material.mainTexture=AgUtil.GetMessage("200_Start","popup_coin");
                  } else   { 
                    // Enough gold: opens the confirm popup and disarms ItemChecked, so the next
                    // tap on an item starts over as a first tap.
                    MenuBack(true);
                    ItemChecked=false;  
                    mItemBtn=false;
                 }
            } else  {
                    // A first tap, or a tap after a different item was selected, only arms this
                    // item.
                    ItemChecked=true;
                    mItemList=0;
                 }
        }

        }

        /// <summary>
        /// Second drink, index 7 and price 125; same flow as Drink1.
        /// </summary>
        private  void Drink2() {
            if(mItemBtn){
              ItemMenuList("UIsource/Menu_Item_DrinkInfo","Energy Drink","20 pts","125","ONCE","For All");
              mItemMainName.color= new Color(1.0f,0.14509805f,0f); 
              ItemScaleChanged(5);
              mGoodPrice=125;
            if(ItemChecked==true && mItemList==7)
                   {
                if((long)Ag.mySelf.mGold < mGoodPrice)
                      {
                      mItemBtn=false;
                      mFailedBtn.SetActiveRecursively(true);
                      mFailedBtn.transform.renderer.material.mainTexture=AgUtil.GetMessage("200_Start","popup_coin");
                      } else {
                            MenuBack(true);
                            ItemChecked=false;
                            mItemBtn=false;
                            }
                   } else {
                            ItemChecked=true;
                            mItemList=7;
                            }
            }


        }

        /// <summary>
        /// Third drink, index 8 and price 250; same flow as Drink1.
        /// </summary>
        private  void Drink3() {
            if(mItemBtn){
            ItemMenuList("UIsource/Menu_Item_DrinkInfo","Energy Drink","20 pts","250","ONCE","For All");
            mItemMainName.color= new Color(1.0f,0.14509805f,0f); 
            ItemScaleChanged(6);
            mGoodPrice=250;
            if(ItemChecked==true && mItemList==8)
            {
                if((long)Ag.mySelf.mGold < mGoodPrice)
                      {
                     mItemBtn=false;
                     mFailedBtn.SetActiveRecursively(true);
                     mFailedBtn.transform.renderer.material.mainTexture=AgUtil.GetMessage("200_Start","popup_coin");
                      } else  {
                            MenuBack(true);
                            ItemChecked=false;
                            mItemBtn=false;
                               }
            } else   {
                            ItemChecked=true;
                            mItemList=8;
                     }
            }
        
        }

        /// <summary>
        /// Shoe item with index 4 and price 500; same two-tap flow, with the shoe background at
        /// arrItem 10 highlighted.
        /// </summary>
        private void ItemShoose1()  {
            if(mItemBtn){
            ItemMenuList("UIsource/Menu_Item_ShooseInfo","MARS","17 %","500","60 days","For Kicker");
            mItemMainName.color= new Color(1.0f,0.9098039f,0);   
            ItemScaleChanged(10);
            mGoodPrice=500;
            if(ItemChecked==true && mItemList==4)
            {
                if((long)Ag.mySelf.mGold <mGoodPrice)
                      {
                   mItemBtn=false;
                   mFailedBtn.SetActiveRecursively(true);
                   mFailedBtn.transform.renderer.material.mainTexture=AgUtil.GetMessage("200_Start","popup_coin");
                      } else {
                               MenuBack(true);
                               ItemChecked=false; 
                               mItemBtn=false;
                               }
           } else  {
                               ItemChecked=true;
                               mItemList=4;
                   }
            }

        }
        /// <summary>
        /// Shoe item with index 5 and price 1000.
        /// </summary>
        private void ItemShoose2() {
           if(mItemBtn){
            ItemMenuList("UIsource/Menu_Item_ShooseInfo","MINERVA","27 %","1000","60 days","For Kicker");
            mItemMainName.color= new Color(0,0.45490196f,0.88235295f);    
            ItemScaleChanged(11);
            mGoodPrice=1000;

            if(ItemChecked==true && mItemList==5)
            {
                if((long)Ag.mySelf.mGold<mGoodPrice)
                      {
                    mItemBtn=false;
                    mFailedBtn.SetActiveRecursively(true);
                    mFailedBtn.transform.renderer.material.mainTexture=AgUtil.GetMessage("200_Start","popup_coin");
                      } else  {
                           MenuBack(true);
                           ItemChecked=false;
                           mItemBtn=false;
                              }
                }  else  {
                            ItemChecked=true;
                            mItemList=5;
                }
           }
        }

        /// <summary>
        /// Shoe item with index 6 and price 1500.
        /// </summary>
        private void ItemShoose3()  {
            if(mItemBtn){
            ItemMenuList("UIsource/Menu_Item_ShooseInfo","VICTORIA","33 %","1500","60 days","For Kicker");
            mItemMainName.color= new Color(1.0f,0.4862745f,0.101960786f);
            ItemScaleChanged(12);
            mGoodPrice=1500;
            if(ItemChecked==true && mItemList==6)
            {
                  if((long)Ag.mySelf.mGold < mGoodPrice)
                      {
                   mItemBtn=false;
                   mFailedBtn.SetActiveRecursively(true);
                   mFailedBtn.transform.renderer.material.mainTexture=AgUtil.GetMessage("200_Start","popup_coin");
                      } else {
                         MenuBack(true);
                         ItemChecked=false;  
                         mItemBtn=false;
                    }

               } else {
                        ItemChecked=true;
                        mItemList=6;
                     }
            }
        }

        /// <summary>
        /// Glove item with index 1 and price 1500, highlighted at arrItem 7.
        /// </summary>
        private  void ItemGlove1()  {
           if(mItemBtn){
            ItemMenuList("UIsource/Menu_Item_GroveInfo","ARES","10 %","1500","60 days","For Keeper");
            mItemMainName.color=new Color(1.0f,0.9098039f,0f);    
            ItemScaleChanged(7);
            mGoodPrice=1500;
            if(ItemChecked==true && mItemList==1)
            {
                  if((long)Ag.mySelf.mGold <mGoodPrice)
                      {
                      mItemBtn=false;
                      mFailedBtn.SetActiveRecursively(true);
                      mFailedBtn.transform.renderer.material.mainTexture=AgUtil.GetMessage("200_Start","popup_coin");
                      } else  {
                        MenuBack(true);
                        ItemChecked=false;
                        mItemBtn=false;
                       }
            } else  {
                        ItemChecked=true;
                        mItemList=1;
                    }
                
            }

        }
        /// <summary>
        /// Glove item with index 2 and price 3000.
        /// </summary>
        private void ItemGlove2()  {
            if(mItemBtn){
            ItemMenuList("UIsource/Menu_Item_GroveInfo","ATHENA","17 %","3000","60 days","For Keeper");
            mItemMainName.color= new Color(0,0.45490196f,0.88235295f);    
            ItemScaleChanged(8);
            mGoodPrice=3000;
            if(ItemChecked==true && mItemList==2)
            {
                if((long)Ag.mySelf.mGold <mGoodPrice)
                      {
                    mItemBtn=false;
                    mFailedBtn.SetActiveRecursively(true);
                    mFailedBtn.transform.renderer.material.mainTexture=AgUtil.GetMessage("200_Start","popup_coin");
                      } else {
                    MenuBack(true); 
                    ItemChecked=false;
                    mItemBtn=false;
                    }
            } else  {
                    ItemChecked=true;
                    mItemList=2;
                }
            }
        }
        /// <summary>
        /// Glove item with index 3 and price 4500.
        /// </summary>
        private void ItemGlove3()  {
            if(mItemBtn){ 
            ItemMenuList("UIsource/Menu_Item_GroveInfo","NIKE","23 %","4500","60 days","For Keeper");
            mItemMainName.color= new Color(1.0f,0.4862745f,0.101960786f);    
            ItemScaleChanged(9);
            mGoodPrice=4500;
            if(ItemChecked==true && mItemList==3)
            {
                if((long)Ag.mySelf.mGold <mGoodPrice)
                      {
                    mItemBtn=false;
                    mFailedBtn.SetActiveRecursively(true);
                    mFailedBtn.transform.renderer.material.mainTexture=AgUtil.GetMessage("200_Start","popup_coin");
                      } else  {
                    MenuBack(true);
                    ItemChecked=false; 
                    mItemBtn=false;
                    }

            } else  {
                    ItemChecked=true;
                    mItemList=3;
                }
            }

        }

        /// <summary>
        /// Dismisses the not-enough-coins popup; ItemChecked stays set, so tapping the same item
        /// again rechecks gold at once.
        /// </summary>
        private void CloseWindowsmFailed()
        {
            mItemBtn=true;
            mFailedBtn.SetActiveRecursively(false);
        }
        
        
        private void GotoStore()
        {
            
        }
        
        /// <summary>
        /// Runs on confirm. The drink indexes 0, 7 and 8 first call Ac.DoPorsionPurchase with 1, 5
        /// or 10. Every index from 0 to 8 then calls Ac.PurchaseItem with mItemList and shows the
        /// done notice, so a drink goes through both calls; for example, index 7 sends
        /// DoPorsionPurchase(5) and then PurchaseItem(7).
        /// </summary>
        private void BuyOk()
        {
                        MenuBack(false);
                        SoundManager.Instance.Play_Effect_Sound("Click01");
                        if(mItemList==0){
                            Ac.DoPorsionPurchase(1);
                            mItemBtn=true;
                        } 

                        if(mItemList==7)
                        {
                            Ac.DoPorsionPurchase(5);
                            mItemBtn=true;
                        }

                        if(mItemList==8)
                        {
                            Ac.DoPorsionPurchase(10);
                            mItemBtn=true;
                        }
                        if(0 <= mItemList && 8 >= mItemList)
                        {
                            mItemBtn=true;
                            
                            Ac.PurchaseItem((uint)mItemList);
                            mDidBuy.SetActiveRecursively(true);
                           
                        }
                        
        }

        /// <summary>
        /// Writes name, accuracy, coin and term into the four cached labels; the info label is
        /// looked up again on each call, though GameInit also stores the same object as mMenuInfo.
        /// </summary>
        private void ItemMenuList(string pMainText
                                 ,string   pMainName
                                 ,string   pAccu
                                 ,string   pCoin
                                 ,string   pItem
                                 ,string   pIteminfo)
        {
            mItemMainName.text=pMainName;
            mItemAccuracy.text=pAccu;
            mItemCoin.text=pCoin;
            mItemTerm.text=pItem;
            GameObject.Find("Axis/Camera/Menu_Back_Item/Menu_Item_Info").gameObject.GetComponent<UILabel>().text= pIteminfo;
        }
       /// <summary>
       /// Builds each texture path from the colour record's three components, so a pants record of
       /// 10, 20, 30 loads ".../Kicker/Pants/Texture_Pants_10_20_30". The shirt name uses a space
       /// before the numbers, not an underscore. Resources.Load returns null when no asset matches
       /// that name.
       /// </summary>
       private void SelectColor()
            {
                string      mainpath     = "UIsource/ClothTexture/Kicker";
                string      mainpath2     = "UIsource/ClothTexture/Keeper";
                mKickerPants = (Texture2D)Resources.Load(mainpath+"/Pants/Texture_Pants_"+mPants.mR+"_"+mPants.mG+"_"+mPants.mB);
                mKickerShirts = (Texture2D)Resources.Load(mainpath+"/Shirt/Texture_Shirt "+mShirt.mR+"_"+mShirt.mG+"_"+mShirt.mB);
                mKickerSocks = (Texture2D)Resources.Load(mainpath+"/Socks/Texture_Socks_"+mSocks.mR+"_"+mSocks.mG+"_"+mSocks.mB);
                mKeeperPants = (Texture2D)Resources.Load(mainpath+"/Pants/Texture_Pants_"+mGkPants.mR+"_"+mGkPants.mG+"_"+mGkPants.mB);
                mKeeperShirts = (Texture2D)Resources.Load(mainpath2+"/Shirts/Texture_LongShirt "+mGkShirt.mR+"_"+mGkShirt.mG+"_"+mGkShirt.mB);
                mKeeperSocks = (Texture2D)Resources.Load(mainpath+"/Socks/Texture_Socks_"+mGkSocks.mR+"_"+mGkSocks.mG+"_"+mGkSocks.mB);
            
    }


}
