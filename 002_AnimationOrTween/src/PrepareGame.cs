/*
 * Runs the pre-match lineup screen: on Start it spawns the local kicker model, finds scene objects
 * by path, fills nine lineup slots with photos, bio arrows and item icons, dresses the model, and
 * registers the states Init, MatchApply, MatchFound, Coin, Advant and SceneLoad. Every frame
 * Update runs the current state's actions, refreshes both players' nick, rank and score text,
 * replays idle clips, and turns clicks on named colliders into state changes. MatchApply and
 * MatchFound poll Ag.mgWorkState, and MatchQuit returns everything to Init. BioRythmStateBar and
 * ItemEquitSlot write their results into shared fields (mBioRythmStateBar, mItemSlot, mItemTex),
 * which the caller reads right after.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PrepareGame : MonoBehaviour
{
	/// <summary>
	/// Scene objects located by path in GameInit; mEnemyPlayer is instead created in EnemyStart and
	/// destroyed on quit.
	/// </summary>
	GameObject mRefree;
	GameObject mPlayer;
	GameObject mEnemyPlayer;
	GameObject mCoin;
	GameObject Sound;
	GameObject mReady;
	GameObject mQuit;
	GameObject mLineupBack;
	GameObject mMatchRequireBtn;
	GameObject mEnemyinfo;
	GameObject mMyInfo;
	GameObject mPlayerDir;
	GameObject mMyflag;
	GameObject mEnemyFlag;
	GameObject mBtnBack;
	GameObject mWaiting;
	GameObject mAdv3;

	public Ray ray;								
	public Camera PlayerCam;							
	private Touch touch;
	
	public Transform prefab;			
	public TextMesh mMynick;
	public TextMesh mMyRank;
	public TextMesh mMyWinpoint;
	public TextMesh mEnemyNick;
	public TextMesh mEnemyRank;
	public TextMesh mEnemyPoint;
	/// <summary>
	/// Number of lineup slots in use: the goalkeeper slot plus one per kicker, for example four
	/// kickers give 5.
	/// </summary>
	int mAllplayerCount;

	/// <summary>
	/// Shared result of BioRythmStateBar, read by the caller right after each call.
	/// </summary>
	public Texture2D mBioRythmStateBar;
	public Texture2D mItemSlot;

	AmItem itmObj;
	AmPlayer mCurEnem;
	AmPlayer mEnemyObject;
	/// <summary>
	/// Shared result of ItemEquitSlot: the texture shown on the model's fourth material, while
	/// mItemSlot holds the matching slot icon.
	/// </summary>
	public Texture2D mItemTex;

	/// <summary>
	/// Cleared by Start1 so Update stops restarting the ready clip while the menu scene loads.
	/// </summary>
	bool mMyPlayerAniFlag = true;

	AmTexture mShirt;
	AmTexture mPants;
	AmTexture mSocks;
	AmTexture mEmShirt;
	AmTexture mEmPants;
	AmTexture mEmSocks;
	Texture2D mEnemyPants;
	Texture2D mEnemyShirts;
	Texture2D mEnemySocks;
	
	
	/// <summary>
	/// Parallel per-slot lists, filled in GameInit: index 0 is the GOALKickPlayer panel and indices
	/// 1 to 8 are NameFolder plus the index, nine entries each.
	/// </summary>
	List<GameObject> arrPlayerMain = new List<GameObject>();
	List<GameObject> arrPlayerPhoto = new List<GameObject>();
	List<GameObject> arrPlayerDir = new List<GameObject>();
	List<GameObject> arrPlayerStat = new List<GameObject>();
	List<GameObject> arrPlayerItem = new List<GameObject>();
	List<GameObject> arrMplayer = new List<GameObject>();
	
	StateArray arrState;
	AmPlayer AmKP = new AmPlayer();
	/// <summary>
	/// Base path for kicker slots; GameInit appends the slot number, giving
	/// "...Panel/KickerPlayer3" for slot 3.
	/// </summary>
	public string NameFolder = "Menu_Camera2/Menu_Lineup/UI Root/Panel/KickerPlayer";
	
	void Start()
	{		
		// AmKP must be set before GameInit, because LineUpScrollViewSetting and PlayerMiniItem
		// read it for slot 0.
		AmKP = Ag.mySelf.GetGlkper(Ag.mySelf.mGoalUNO);
		Resources.UnloadUnusedAssets();
	
		GameInfoBar();		
		// GameInit finds mReady, mQuit and mPlayer, so it must run before the lines below use
		// them.
		GameInit();
		mReady.active = false;
		mQuit.active = false;						
		AgUtil.mAppleReviewShown = true;		
		Ag.SetWorldState("Match");
		
		// LineUpPlayerBarView then hides every slot panel from this count up to 8, e.g. count 5
		// hides slots 5 to 8.
		mAllplayerCount = Ag.mySelf.arrKicker.Count+1;			
		LineUpPlayerBarView(mAllplayerCount);
		PlayerMiniItem();
		
		mShirt = Ag.mySelf.mShirt;
		mPants = Ag.mySelf.mPants;
		mSocks = Ag.mySelf.mSocks;
		InitMYSelectColor();
		
		// Built last, after all scene lookups, and StateMachineSetup ends by entering Init.
		arrState = new StateArray();			
		StateMachineSetup();					
	}
	
	void Update ()	
	{
		arrState.DoAction();
		GameInfoBar();
		
		// The walk clip started in GameInit plays once; when it ends the ready clip is started,
		// and restarted each time it finishes.
		if(!mPlayer.animation.isPlaying && mMyPlayerAniFlag == true)
		{
			mPlayer.animation.Play("Match_Kicker_ready(1208)");			
		}
		
		// mEnemyPlayer exists only between the MatchFound entry action and MatchQuit.
		if(mEnemyPlayer != null)
		if(!mEnemyPlayer.animation.isPlaying)
		{
			mEnemyPlayer.animation.Play("Match_Kicker_ready(1208)");
		}
		
		
		//--------------튜토리얼 앞단에 숨기
		if((AgUtil.mAppleReviewShown == true)  && Ag.GetWorldState() == "Match" && Ag.mySelf.mEventItem == 0 ) return;		
		// 애플  리뷰 체크 떄문에 다음으로 넘어가지 않는다
				
		
		if(Input.GetMouseButtonDown(0))					
		{
			Ray ray = PlayerCam.ScreenPointToRay(Input.mousePosition);			
			RaycastHit hit;
			
			if(Physics.Raycast(ray, out hit))
			{					
				// Requesting a match plays the lineup panel and request button clips backwards:
				// speed -1 with time set to the clip length runs them from their last frame to the
				// first.
				if(hit.transform.name == "Menu_MatchRequire")
				{
					mWaiting.renderer.enabled = true;
					Ag.SetWorldState("Match");		
					mQuit.active = true;
					mBtnBack.active = false;
					Debug.Log("networkmatch");
					SoundManager.Instance.Play_Effect_Sound("Click_New04");						
					mLineupBack.animation["Build_Lineup"].speed = -1;
					mLineupBack.animation["Build_Lineup"].time = mLineupBack.animation["Build_Lineup"].length;	
					mLineupBack.animation.Play("Build_Lineup");
					mMatchRequireBtn.animation["Match_Require"].speed = -1;
					mMatchRequireBtn.animation["Match_Require"].time = mMatchRequireBtn.animation["Match_Require"].length;	
					mMatchRequireBtn.animation.Play("Match_Require");
					
					arrState.SetStateWithNameOf("MatchApply");					
				}
				
				// Ready and Quit only react while a found match waits for confirmation.
				if(arrState.GetCurStateName() == "MatchFound" )
				{
					if(hit.transform != null)
					if(hit.transform.name == "Menu_Ready")
					{
						mReady.active = false;
						SoundManager.Instance.Play_Effect_Sound("Click_New04");						
						//--------------- 보내기  매치 가능	
						Ac.MatchOkAndWait();  
						
						// WAIT matches none of the statuses MatchFound's during action checks, so
						// nothing happens until a new status such as SUCCESS106 arrives.
						Ag.mgWorkState = Ag.WorkState.WAIT;													
					}
					
					if(hit.transform != null)
					if(hit.transform.name == "Menu_Quit")
					{
						SoundManager.Instance.Play_Effect_Sound("Click_New04");						
						MatchQuit();
					}
				}	
				// The back button is checked in any state; Start1 leaves the scene for StartMenu.
				if(hit.transform != null)
				if(hit.transform.name == "BackButton")
				{ 
					Ag.SetWorldState("NetOn");					
					StartCoroutine(Start1());					
				}						
			}					
		}							
	}
	
	void OnGUI () 
	{
	}
	
	void GameInit()
	{
		Ag.LogNewScene("PrepareGame","Start");
		// The local model is a copy of the first kicker's model, placed at a fixed spot facing the
		// camera.
		mPlayer = (GameObject)Instantiate(Ag.mySelf.arrKicker[0].mPoly);		
		mPlayer.transform.position = new Vector3(0.5814677f, 0.01897132f, -0.6830354f);
		mPlayer.transform.localScale = new Vector3(0.4107453f, 0.4107453f, 0.4107453f);
		mPlayer.transform.eulerAngles = new Vector3(0f, 187.1722f, 0f);
		// Hides the ball child so only the player shows in this scene.
		mPlayer.transform.FindChild("deleveryBall").gameObject.active = false;
		
		mAdv3 = GameObject.Find("Stadium2/Stadium2/ADS").gameObject;
		mRefree = GameObject.Find("Referee").gameObject;
		mCoin = GameObject.Find("coin").gameObject;		
		Sound = GameObject.Find("Sound").gameObject;
		mPlayer.animation.Play("Match_Kicker_walk(131)");		
		mRefree.animation.Play("refree02");
		
		mLineupBack = GameObject.Find("Menu_Camera2/Menu_Lineup").gameObject;		
		mMatchRequireBtn = GameObject.Find("Menu_Camera2/Menu_MatchRequire").gameObject;
		mEnemyinfo = GameObject.Find("Menu_Camera2/Menu_Back_Enemyinfo").gameObject;		
		mReady = GameObject.Find("Menu_Camera2/Menu_Ready").gameObject;
		mQuit = GameObject.Find("Menu_Camera2/Menu_Quit").gameObject;
		mMyInfo = GameObject.Find("Menu_Camera2/Menu_Back_info").gameObject;
		mMyflag = GameObject.Find("Menu_Camera2/Menu_Back_info/Text_VALUE_Kukki").gameObject;
		mEnemyFlag = GameObject.Find("Menu_Camera2/Menu_Back_Enemyinfo/Text_VALUE_Kukki").gameObject;
		mBtnBack = GameObject.Find("Menu_Camera2/Bar_Onlinemode/BackButton").gameObject;
		mWaiting = GameObject.Find("Menu_Waiting").gameObject;
		// The waiting indicator stays hidden until a match is requested.
		mWaiting.renderer.enabled = false;
		
		arrPlayerPhoto.Add(GameObject.Find("Menu_Camera2/Menu_Lineup/UI Root/Panel/GOALKickPlayer/Menu_PlayerPic"));
		arrPlayerMain.Add(GameObject.Find("Menu_Camera2/Menu_Lineup/UI Root/Panel/GOALKickPlayer"));
		arrPlayerDir.Add(GameObject.Find("Menu_Camera2/Menu_Lineup/UI Root/Panel/GOALKickPlayer/Menu_DirectionBar"));
		arrPlayerStat.Add(GameObject.Find("Menu_Camera2/Menu_Lineup/UI Root/Panel/GOALKickPlayer/Menu_Stat"));
		arrPlayerItem.Add(GameObject.Find("Menu_Camera2/Menu_Lineup/UI Root/Panel/GOALKickPlayer/Menu_Item"));
		
		// Slots 1 to 8 use NameFolder plus the slot number; the list order must match the slot
		// numbering used everywhere else.
		for(int i =1;i<9;i++)
		{
			arrPlayerPhoto.Add(GameObject.Find( NameFolder +i+"/Menu_PlayerPic"));
			arrPlayerMain.Add(GameObject.Find( NameFolder +i));
			arrPlayerDir.Add(GameObject.Find( NameFolder +i+"/Menu_DirectionBar"));
			arrPlayerStat.Add(GameObject.Find( NameFolder +i+"/Menu_Stat"));
			arrPlayerItem.Add(GameObject.Find( NameFolder +i+"/Menu_Item"));
		}
		// Needs the lists above to be filled first.
		LineUpScrollViewSetting();
		
		mMyflag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load("Kukki/"+Ag.mySelf.mRankObj.mCountry);	
		Sound.audio.volume = 0;
		AmPlayer Ample = Ag.mySelf.arrKicker[0];
		// A player with an item wears that item's texture on material 3 of "shirt005"; otherwise
		// the normal shoe texture is used.
		itmObj = Ag.mySelf.GetAnyItemOfPlayer(Ample);
		if(itmObj != null)
		{
			ItemEquitSlot(itmObj.mItemUNO);
			mPlayer.transform.FindChild("shirt005").renderer.materials[3].mainTexture = mItemTex;
		}
		else
		{
			mPlayer.transform.FindChild("shirt005").renderer.materials[3].mainTexture = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Nolmal");
		}
	}
	
	/// <summary>
	/// Reverses a match request: the lineup and button clips play forward again, the enemy panel
	/// plays backwards and is deactivated, the enemy model is removed, and the machine returns to
	/// Init.
	/// </summary>
	void MatchQuit()
	{		
		Ac.CancelAll();		
		mBtnBack.active = true;
		mWaiting.renderer.enabled = false;
		LineUpAniPlay();
		EnemyInfoAniPlayR();
		mEnemyinfo.SetActiveRecursively(false);
		DestroyObject(mEnemyPlayer);
		mReady.active = false;	
		mQuit.active = false;
		arrState.SetStateWithNameOf("Init");	
		mCoin.animation.Stop();
		mRefree.animation.Play("refree02");
	}	
	
	/// <summary>
	/// Slot 0 shows the goalkeeper and slot i shows kicker i-1; with nine slots this needs at most
	/// eight kickers. BioRythmStateBar is called before each stat assignment because it replaces
	/// the shared texture.
	/// </summary>
	void LineUpScrollViewSetting()
	{
		arrPlayerPhoto[0].transform.renderer.material.mainTexture = AmKP.mPlayerPic;
		BioRythmStateBar(AmKP.mBio);
		arrPlayerStat[0].transform.renderer.material.mainTexture = mBioRythmStateBar;
		for(int i = 1; i< Ag.mySelf.arrKicker.Count+1; i++)
		{
			BioRythmStateBar(Ag.mySelf.arrKicker[i-1].mBio);
			arrPlayerPhoto[i].transform.renderer.material.mainTexture = Ag.mySelf.arrKicker[i-1].mPlayerPic;
			arrPlayerDir[i].transform.renderer.material.mainTexture = Ag.mySelf.arrKicker[i-1].mPlayerDirBar;
			arrPlayerStat[i].transform.renderer.material.mainTexture = mBioRythmStateBar;
		}
	}
	/// <summary>
	/// Maps a bio value from -3 to 3 to its arrow texture; any other value leaves the field as it
	/// was, so the previous slot's arrow is shown again.
	/// </summary>
	void BioRythmStateBar(int pBioNum)
	{		
		if(pBioNum == -3) mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_-3");
		if(pBioNum == -2)  mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_-2");			
		if(pBioNum == -1)  mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_-1");
		if(pBioNum == 0)   mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_0");
		if(pBioNum == 1)   mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_1");
		if(pBioNum == 2)   mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_2");
		if(pBioNum == 3)   mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_3");
	}
	
	/// <summary>
	/// Item numbers 1 to 3 are gloves and 4 to 6 are shoes; each sets both the slot icon and the
	/// model texture. Other numbers leave both fields unchanged.
	/// </summary>
	void ItemEquitSlot(int pEquipItem)
	{
		if(pEquipItem == 1)
		{
			mItemSlot = (Texture2D)Resources.Load("UIsource/Item_grove03");
			mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Glove/athena01");				
		}
		if(pEquipItem == 2)
		{
			mItemSlot = (Texture2D)Resources.Load("UIsource/Item_grove04");
			mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Glove/ares01");
		}
		if(pEquipItem == 3)
		{
			mItemSlot = (Texture2D)Resources.Load("UIsource/Item_grove05");
			mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Glove/Nike01");				
		}
		if(pEquipItem == 4)
		{
			mItemSlot = (Texture2D)Resources.Load("UIsource/Item_shoose03");
			mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Minerva");				
		}
		if(pEquipItem == 5)
		{
			mItemSlot = (Texture2D)Resources.Load("UIsource/Item_shoose04");
			mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Mars");				
		}
		if(pEquipItem == 6)
		{
			mItemSlot = (Texture2D)Resources.Load("UIsource/Item_shoose05");
			mItemTex = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Victoria");				
		}
	}
	
	/// <summary>
	/// Acts only when the status is NOBODY102: brings the lineup back, removes the enemy model and
	/// hides both buttons.
	/// </summary>
	void EnemyNobody()
	{
		if(Ag.mgWorkState == Ag.WorkState.NOBODY102)
		{
			LineUpAniPlay();      						
			                                      		
			DestroyObject(mEnemyPlayer);
			mReady.active = false;	
			mQuit.active = false;
		}
	}
	
	void LineUpPlayerBarView(int Count)
	{
		// With Count of 9 or more the loop does not run and every slot stays visible.
		for(int i = Count; i<9 ; i++)
		{
			arrPlayerMain[i].SetActiveRecursively(false);
		}
	}
	
	void LineUpAniPlay()
	{
		// Speed 1 plays the clips forward from their current time, undoing the reversed playback
		// started by a match request.
		mLineupBack.animation["Build_Lineup"].speed = 1;
		mLineupBack.animation.Play("Build_Lineup");		
		mMatchRequireBtn.animation["Match_Require"].speed = 1;
		mMatchRequireBtn.animation.Play("Match_Require");		
	}
	
	void MyinfoAniPlayR()
	{
		// Playing backwards from the clip's last frame hides the local info panel.
		mMyInfo.animation["Meny_Back_info"].speed = -1;
		mMyInfo.animation["Meny_Back_info"].time = mMyInfo.animation["Meny_Back_info"].length;	
		mMyInfo.animation.Play("Meny_Back_info");		
	}
	
	void EnemyInfoAniPlayR()
	{
		mEnemyinfo.animation["Menu_Back_Enemyinfo"].speed = -1;
		mEnemyinfo.animation["Menu_Back_Enemyinfo"].time = mEnemyinfo.animation["Menu_Back_Enemyinfo"].length;	
		mEnemyinfo.animation.Play("Menu_Back_Enemyinfo");		
	}
	void EnemyInfoAniPlay()
	{			
		mEnemyinfo.animation["Menu_Back_Enemyinfo"].speed = 1;
		mEnemyinfo.animation.Play("Menu_Back_Enemyinfo");		
	}
	
	/// <summary>
	/// Runs every frame and reads Ag.myEnem too, so Ag.myEnem and its rank data must be present
	/// before a match is found.
	/// </summary>
	void GameInfoBar()
	{
		mMynick.text = Ag.mySelf.mNick.ToString().ToUpper();
		mMyRank.text = Ag.mySelf.mRankObj.mRank.ToString();
		mMyWinpoint.text = Ag.mySelf.mRankObj.mScore.ToString();
		
		mEnemyNick.text = Ag.myEnem.mNick.ToString().ToUpper();
		mEnemyRank.text = Ag.myEnem.mRankObj.mRank.ToString();
		mEnemyPoint.text = Ag.myEnem.mRankObj.mScore.ToString();
	}
	
	void PlayerMiniItem()
	{		
		// This loop runs once, for slot 0, using the goalkeeper and the keeper's empty-slot icon.
		for(int i =0; i <1; i++)
		{
			itmObj = Ag.mySelf.GetAnyItemOfPlayer(AmKP);
			if(itmObj != null)
			{
				ItemEquitSlot(itmObj.mItemUNO);
				arrPlayerItem[i].transform.renderer.material.mainTexture = mItemSlot;
			}
			else
			{
				arrPlayerItem[i].transform.renderer.material.mainTexture = (Texture2D)Resources.Load("UIsource/Manage_ItemSlot_Keeper");
			}
		}
		
		// Kicker i goes to slot i+1, with the kicker's empty-slot icon when it has no item.
		for(int i = 0; i<Ag.mySelf.arrKicker.Count; i++)
		{
			AmPlayer Ample = Ag.mySelf.arrKicker[i];
			itmObj = Ag.mySelf.GetAnyItemOfPlayer(Ample);
			if(itmObj != null)
			{
				ItemEquitSlot(itmObj.mItemUNO);
				arrPlayerItem[i+1].transform.renderer.material.mainTexture = mItemSlot;
			}
			else
			{
				arrPlayerItem[i+1].transform.renderer.material.mainTexture = (Texture2D)Resources.Load("UIsource/Manage_ItemSlot_Kicker");
			}
		}
	}
	
	/// <summary>
	/// Texture paths are built from colour components, e.g. pants 255,0,0 load
	/// ".../Pants/Texture_Pants_255_0_0"; the shirt name uses a space before the numbers. Writing
	/// through sharedMaterials changes the material assets themselves, so other renderers using
	/// them show the same textures.
	/// </summary>
	void InitMYSelectColor()
	{
		string mdp = "UIsource/ClothTexture/Kicker";
		mPlayer.transform.FindChild("shirt005").renderer.sharedMaterials[1].mainTexture = (Texture2D)Resources.Load(mdp+"/Pants/Texture_Pants_"+mPants.mR+"_"+mPants.mG+"_"+mPants.mB);
		mPlayer.transform.FindChild("shirt005").renderer.sharedMaterials[0].mainTexture = (Texture2D)Resources.Load(mdp+"/Shirt/Texture_Shirt "+mShirt.mR+"_"+mShirt.mG+"_"+mShirt.mB);
		mPlayer.transform.FindChild("shirt005").renderer.sharedMaterials[2].mainTexture = (Texture2D)Resources.Load(mdp+"/Socks/Texture_Socks_"+mSocks.mR+"_"+mSocks.mG+"_"+mSocks.mB);
	}
	
	/// <summary>
	/// Requires mEnemyPlayer from EnemyStart. Materials 0, 1 and 2 take shirt, pants and socks,
	/// matching InitMYSelectColor; the materials property gives this renderer its own copies.
	/// </summary>
	void EnemyTexColorTexture()
	{
		mEmShirt = Ag.myEnem.mShirt;
		mEmPants = Ag.myEnem.mPants;
		mEmSocks = Ag.myEnem.mSocks;
		
		string mdp = "UIsource/ClothTexture/Kicker";
		mEnemyPants = (Texture2D)Resources.Load(mdp+"/Pants/Texture_Pants_"+mEmPants.mR+"_"+mEmPants.mG+"_"+mEmPants.mB);
		mEnemyShirts = (Texture2D)Resources.Load(mdp+"/Shirt/Texture_Shirt "+mEmShirt.mR+"_"+mEmShirt.mG+"_"+mEmShirt.mB);
		mEnemySocks = (Texture2D)Resources.Load(mdp+"/Socks/Texture_Socks_"+mEmSocks.mR+"_"+mEmSocks.mG+"_"+mEmSocks.mB);
		
		mEnemyPlayer.transform.FindChild("shirt005").renderer.materials[1].mainTexture = mEnemyPants;
		mEnemyPlayer.transform.FindChild("shirt005").renderer.materials[0].mainTexture = mEnemyShirts;
		mEnemyPlayer.transform.FindChild("shirt005").renderer.materials[2].mainTexture = mEnemySocks;
	}
	
	void EnemyStart()
	{				
		mCurEnem = Ag.myEnem.mCurPlayer;
		// The current player is looked up again by its number within the enemy's player list
		// before its model is copied.
		mCurEnem = Ag.myEnem.GetPlayerUNOof(mCurEnem.mPlayerUNO);
		mEnemyPlayer = (GameObject)Instantiate(mCurEnem.mPoly);		
		Debug.Log("mENemyPlayerUno       >>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+mCurEnem.mPlayerUNO+ "    EnemySkill Item  "+ mCurEnem.GetSkillItem()+"  mCurItemListCount  "+mCurEnem.mItemCount);
		int SKillItem = mCurEnem.GetSkillItem(); 

		// The skill item texture is used only when the enemy has at least one item; otherwise the
		// normal shoes are shown.
		if (mCurEnem.mItemCount > 0)
		{
			ItemEquitSlot(SKillItem);
			mEnemyPlayer.transform.FindChild("shirt005").renderer.materials[3].mainTexture = mItemTex;
		}
		else 
		{			
			mEnemyPlayer.transform.FindChild("shirt005").renderer.materials[3].mainTexture = (Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Nolmal");
		}
		mEnemyPlayer.transform.FindChild("deleveryBall").gameObject.active = false;
		// Placed opposite the local player and facing the other way, with the same scale.
		mEnemyPlayer.transform.position = new Vector3(-0.5883029f, 0.01897132f, -0.6541308f);
		mEnemyPlayer.transform.localScale = new Vector3(0.4107453f, 0.4107453f, 0.4107453f);
		mEnemyPlayer.transform.eulerAngles = new Vector3(0f, -1.047546f, 0f);
		mEnemyPlayer.animation.Play("Match_Kicker_walk(131)");
	}
	/// <summary>
	/// Each AddEntryAction, AddDuringAction or AddExitCondition call follows the AddAMember of the
	/// state it is written for.
	/// </summary>
	void StateMachineSetup()
	{
		arrState.AddAMember("Init",0.0f,"Normal");              		    
		arrState.AddAMember("MatchApply",0,"Normal");							
		// Entering MatchApply sends the match request once; the during action then polls the
		// status each frame until nobody is found or a match is found.
		arrState.AddEntryAction(new FunctionPointer(()=>{
			Ac.GameMatchApply(false);         				
		}));									
		arrState.AddDuringAction(new FunctionPointer(()=>{		
			if(Ag.mgWorkState == Ag.WorkState.NOBODY102)
			{
				MatchQuit();
			}
			if(Ag.mgWorkState == Ag.WorkState.FOUND101)
			{
				arrState.SetStateWithNameOf("MatchFound");
			}
		}));		
		
		arrState.AddAMember("MatchFound",0,"Normal");							
		// Entering MatchFound spawns and dresses the enemy, shows Ready, and slides in the enemy
		// panel with its country flag.
		arrState.AddEntryAction(new FunctionPointer(()=>{
								
			mWaiting.renderer.enabled = false;
			EnemyStart();
			EnemyTexColorTexture();
			mReady.active = true;
			mEnemyinfo.SetActiveRecursively(true);					
			mEnemyinfo.animation.Play("Menu_Back_Enemyinfo");		
			EnemyInfoAniPlay();									
			mEnemyFlag.transform.renderer.material.mainTexture = (Texture2D)Resources.Load("Kukki/"+Ag.myEnem.mRankObj.mCountry);											
			Debug.Log("MyEnemy Country>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+Ag.myEnem.mRankObj.mCountry);		
		}));
		// Leaving, away, no data or nobody statuses cancel through MatchQuit; SUCCESS106 moves on
		// to the coin toss.
		arrState.AddDuringAction(new FunctionPointer(()=>{		
			if(Ag.mgWorkState == Ag.WorkState.AWAY103)
			MatchQuit();
			if(Ag.mgWorkState == Ag.WorkState.NODATA100 || Ag.mgWorkState == Ag.WorkState.NOBODY102)
			MatchQuit();
			if(Ag.mgWorkState == Ag.WorkState.SUCCESS106)
			{
				arrState.SetStateWithNameOf("Coin");			
			}		
		}));

		arrState.AddAMember("Coin",0,"Normal");							
		// The coin toss hides Back and Quit so the match can no longer be left from here, and
		// slides both info panels out.
		arrState.AddEntryAction(new FunctionPointer(()=>{		
			mBtnBack.active = false;
			mQuit.active = false;
			Ag.LogString("<<< Delegate_CoinEntryAction >>>");			
			mRefree.animation.Play("ThrowCoin");											
			mCoin.animation.Play("CoinAnima2");				
			MyinfoAniPlayR();
			EnemyInfoAniPlayR();
		}));		
		// The state may exit only once the referee's throw clip has stopped.
		arrState.AddExitCondition(new FunctionPointerBool(()=>{		
			return !mRefree.animation.isPlaying;
		}));
		
		arrState.AddAMember("Advant",0,"Normal");		
		arrState.AddEntryAction(new FunctionPointer(()=>{							
			// Ag.mgIsKick selects which of the referee's win clips plays.
			if(Ag.mgIsKick)
			mRefree.animation.Play("PlayerWin");
			else
			mRefree.animation.Play("EnemyWin");
		}));														
		arrState.AddExitCondition(new FunctionPointerBool(()=>{
			return !mRefree.animation.isPlaying;			 				
		}));
		
		arrState.AddAMember("SceneLoad",0,"Normal");							
		arrState.AddEntryAction(new FunctionPointer(()=>{												
			// Sets the world state to "NetOn" before loading the game scene.
			Ag.SetWorldState("NetOn");
			Application.LoadLevel("310Game_2");			
		}));												
		
		arrState.SetSerialExitMember(false);
		// Every state is registered before this call, and Init starts with no actions.
		arrState.SetStateWithNameOf("Init");
	}
	
	/// <summary>
	/// Stops the idle loops and scene clips, starts loading StartMenu in the background, turns on
	/// the loading bar, and waits until the load finishes.
	/// </summary>
	IEnumerator Start1()
   	{   		
		mMyPlayerAniFlag = false;
		mPlayer.animation.Stop();
		mAdv3.animation.Stop();
		mRefree.animation.Stop();		
		AsyncOperation async =Application.LoadLevelAsync("StartMenu");
		GameObject.Find("LodingBar").GetComponent<LodingBar>().mLodingActive = true;
		yield return async;		
   	}
}
