/*
 * Runs a kicker training mini-game with a five-shot limit. Start finds the scene objects, fills an
 * eight-row lineup from the player's kickers, spawns the first kicker and registers a named state
 * sequence in arrState. Update advances that sequence every frame. Mouse clicks in Update and
 * touches in OnGUI sample the moving cursor of mStage: in "GameDir" the sample sets
 * Ag.mgDirection, and in "GameSkl" it sets Ag.mgSkill. OnGUI draws the direction and accuracy
 * bars. The shared Ag.mgDirection and Ag.mgSkill values later pick the kick and ball animations in
 * GamePlayAni and the scoring in GameResult. After five turns, the scores are shown on the result
 * camera objects.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TrainingGame: MonoBehaviour 
{
	#region VARIABLE	
	//Game Objcet
	public GameObject mPlayer;
	public GameObject mKball;
	public GameObject mDeleveryBall;
	public GameObject mMenuLineUP;
	public GameObject mSkillMenuCam;
	public GameObject mKickerTrail;
	public GameObject mTrailBall;
	public GameObject mDirBar;
	public GameObject mMyNIck;
	public GameObject mMyFlag;
	//Result Value
	public GameObject mResultCam;
	public GameObject mResultText;
	public GameObject mDirLight;	
	public GameObject mMainCamera;
	public GameObject mAdv3;
	public GameObject mGoalFence1;
	public GameObject mGoalFence2;
	public GameObject mField1;
	public GameObject mField2;
	public GameObject mBackBtn;
	//item
	public Texture2D mItemSlot;
	public Texture2D mItemTex;
	private AmItem itmObj;
	//Color
	private AmTexture mShirt;
	private AmTexture mPants;
	private AmTexture mSocks;
	
	private Camera mIntroCam;
	private Camera mUICam;
	private Camera mKickViewCam;
	//Kicker List
	private List<PlayerInList> arrPlayerList=new List<PlayerInList>();
	public PlayerInList mCurPlayInList;
	
	private List<GameObject> arrStatusBar=new List<GameObject>();
	/// <summary>
	/// Textures in a fixed index order set by SetArrTexture. The draw methods use these indices
	/// directly: 5 is the frame, 6 the kicker bar, 7 the pin, 8 and 9 the labels, 10 and 11 the
	/// good and perfect zones.
	/// </summary>
	private List<Texture2D> arrTextureDirbar=new List<Texture2D>();
	private List<GameObject> arrResultBar=new List<GameObject>();
	/// <summary>
	/// Four direction markers in the order LeftUp, RightUp, LeftDown, RightDown. Ag.mgDirection
	/// values 1 to 4 select index 0 to 3.
	/// </summary>
	private List<GameObject> arrGameDirBAr=new List<GameObject>();	
	/// <summary>
	/// One dot per turn, RedDot1 to RedDot5. GameResult reveals the dot at mNextTrun and colours it
	/// red or green.
	/// </summary>
	private List<GameObject> arrGameStatusBar=new List<GameObject>();
	
	// Value
	private UISprite mUisprite;
	/// <summary>
	/// The horizontal bar starts at 38% of screen width and spans about 47.9% of it. Bar positions
	/// from 0 to 1000 are mapped onto that span.
	/// </summary>
	private float DrawXStart = 0.38f;
	private float DrawXWidth = 0.479167f;
	public int mAnimaRand=0;
		
	/// <summary>
	/// DrawYStart only places the "Direction"/"Accuracy" label above the bar. The bar's own
	/// vertical position is hard-coded inside the draw methods.
	/// </summary>
	private float DrawYStart= 0.867188f;
	private float DrawYWidth= 0.09375f;
	public int mPoint=0;
	/// <summary>
	/// Zero-based index of the shot in progress, from 0 to 4. PosInit ends the session when it
	/// reaches 5.
	/// </summary>
	public int mNextTrun=0;
	public bool mResultPoint=false;
	public int mPerfect=0;
	public int mMiss=0;
	public int mGood=0;
	public int mCombo=0;
	/// <summary>
	/// Set by InstantiateKicker to a row index of arrPlayerList, not a player UNO. The state
	/// actions use it to re-fetch the same row.
	/// </summary>
	public int mPlayerUNO;
	

	private float mSX,mSY,mRotSpeed;
	
	
	
	public int ArrPlayerUno=0;
	/// <summary>
	/// Time of the last accepted touch. DrawGameSkill measures the growth of the hit effect from
	/// this moment.
	/// </summary>
	private float mStartTime;
	
	Texture2D mRedDot;
	Texture2D mGreenDot;
	Texture2D mEffect;
	Texture2D mEffect2;
	
	Texture2D mMissTxr;
	Texture2D mGoodTxr;
	Texture2D mPrftTxr;
	
	private StateArray arrState;
	private bool mDidGameStart=false;
	private bool mDidGameFinished=false;
	
	Texture2D mKickerDirbar1;
	Texture2D mKickerDirbar2;	
	bool mstatusBar=false;
	bool mStatusSillBar=false;
	bool mStatusSkillSound=false;
	bool mShowResultGame=false;
	
	/// <summary>
	/// True when the previous shot was a Perfect. A second consecutive Perfect adds to mCombo.
	/// </summary>
	bool mComboFlag;
	
	AmStage mStage;
	float curPosi;
	
		
	Vector2 mEffPosi;
	Vector2 mEffPosiGood;
	Vector2 mEffSize;
    #endregion
 
	// Use this for initialization
	void Start () 
	{
		// Resets every counter so a reloaded "Training" scene starts from zero. It also links the
		// stage to the state array so both work on the same sequence.
		Resources.UnloadUnusedAssets();
		// Mutes the audio source on the "Sound" object for the whole training scene.
		GameObject.Find("Sound").audio.volume=0;
		mPoint=0;
		mNextTrun=0;
		mMiss=0;
		mPerfect=0;
		mGood=0;
		mCombo=0;
		mResultPoint=false;
		
		arrState=new StateArray();
		
		mStage=new AmStage();
		mStage.arrTheState=arrState;
		
		// Cached screen width and height. Every GUI rectangle below is a fraction of these two
		// values.
		mSX=Ag.mgScrX; 
		mSY=Ag.mgScrY; 
		
		// Direction input in Update/OnGUI and the marker display in SetPlayerDir2 all require this
		// flag to be true.
		Ag.mgIsKick=true;
		
		mResultCam=GameObject.Find("ResultCam").gameObject;
		mIntroCam=GameObject.Find("IntroCam").gameObject.camera;
		mKball=GameObject.Find("Ball").gameObject;
		mUICam=GameObject.Find("MenuCamera").gameObject.camera;
		mKickViewCam=GameObject.Find("KickViewCam/CameraMain").gameObject.camera;
		mMenuLineUP=GameObject.Find("MenuCamera/Menu_Lineup").gameObject;
		
		mSkillMenuCam=GameObject.Find("UICamera").gameObject;
		mMyNIck=GameObject.Find("UICamera/MyNick").gameObject;
		mMyFlag=GameObject.Find("UICamera/FlagPrefab").gameObject;
		mMyNIck.GetComponent<TextMesh>().text=Ag.mySelf.mNick;
		mMyFlag.renderer.material.mainTexture=(Texture2D)Resources.Load("Kukki/"+Ag.mySelf.mRankObj.mCountry);
		
		mRedDot=(Texture2D)Resources.Load("UIsource/PointRed");
		mGreenDot=(Texture2D)Resources.Load("UIsource/PointGreen");
		mResultText=GameObject.Find("UICamera/ResultPoint").gameObject;
		mResultText.GetComponent<TextMesh>().text=mPoint.ToString();
		
		
		mEffect=(Texture2D)Resources.Load("UISource/LogIn/EFFECT_perfect");
		mEffect2=(Texture2D)Resources.Load("UISource/EFFECT_buildup");
		
		mMissTxr=(Texture2D)Resources.Load("Effect/Text_Miss");
		mGoodTxr=(Texture2D)Resources.Load("Effect/Text_Good");
		mPrftTxr=(Texture2D)Resources.Load("Effect/Text_Perfect");
				
		mDirLight=GameObject.Find("Direction").gameObject;
		mMainCamera=GameObject.Find("MainControll").gameObject;
		mAdv3=GameObject.Find("Stadium2/ADS").gameObject;
		mGoalFence1=GameObject.Find("Stadium2/goal_data/GoalFence").gameObject;
		mGoalFence2=GameObject.Find("Stadium2/goal_data/GoalFence2").gameObject;
		mField1=GameObject.Find("Stadium2/sfield").gameObject;
		mField2=GameObject.Find("Stadium2/sField2").gameObject;
		mBackBtn=GameObject.Find("UICamera/BackButton").gameObject;
		
		// Finds the five turn dots and hides them. GameResult enables them one at a time.
		for(int i=1;i<6;i++)
		{
		arrGameStatusBar.Add(GameObject.Find("UICamera/VsBarPlane/RedDot/RedDot"+i));
		
		arrGameStatusBar[i-1].transform.renderer.enabled=false;
		
		}
		arrResultBar.Add(GameObject.Find("ResultCam/ScoreGoalTex"));
		arrResultBar.Add(GameObject.Find("ResultCam/GoodTex"));
		arrResultBar.Add(GameObject.Find("ResultCam/PerFectTex"));
		arrResultBar.Add(GameObject.Find("ResultCam/MissTex"));
		arrResultBar.Add(GameObject.Find("ResultCam/ComBoTex"));
		
		arrGameDirBAr.Add(GameObject.Find("KIckerDirectionBar/LeftUp").gameObject);
		arrGameDirBAr.Add(GameObject.Find("KIckerDirectionBar/RightUp").gameObject);
		arrGameDirBAr.Add(GameObject.Find("KIckerDirectionBar/LeftDown").gameObject);
		arrGameDirBAr.Add(GameObject.Find("KIckerDirectionBar/RightDown").gameObject);
		
		mKickerDirbar1=(Texture2D)Resources.Load("UIsource/direction copy1");
		mKickerDirbar2=(Texture2D)Resources.Load("UIsource/direction copy2");
		
		// The result camera stays inactive until the ShowResult state enables it at the end of the
		// session.
		mResultCam.SetActiveRecursively(false);
		
		SetArrTexture();
		mDirLight.transform.eulerAngles=new Vector3(20.31f,45.72f,291.99f);		
		int myplayercount=Ag.mySelf.arrKicker.Count;
			Ag.LogString("Num how much ??? many ??? "+ myplayercount);	
		// Rows beyond the owned kicker count reuse the last assigned ArrPlayerUno, so every row
		// still gets a player object. For example, with 3 kickers, rows 3 to 7 all copy kicker 2's
		// UNO. With no kickers, they all use 0.
		for(int i=0;i<8;i++)
		{
			PlayerInList pl=new PlayerInList(i);	
		
			if(myplayercount > i)
			{
				ArrPlayerUno=Ag.mySelf.arrKicker[i].mPlayerUNO;				 
			}
			
			pl.mPlayerObj=Ag.mySelf.GetPlayerUNOof(ArrPlayerUno);
			pl.mPlayerObj.SetRandomlyDirectionObj();
						arrPlayerList.Add(pl);
		
		}
				
		// Outfit colours must be cached before KIckerNum1, because InitMYSelectColor builds
		// texture paths from them.
		mShirt=Ag.mySelf.mShirt;
		mPants=Ag.mySelf.mPants;		
		mSocks=Ag.mySelf.mSocks;
		
    	// Order matters here: the lineup rows must already exist, item icons come next, unused
    	// rows are hidden, and only then is kicker 0 spawned and highlighted.
    	LineUpScrollViewSetting();
		PlayerMiniItem();
		LineUpPlayerBarView(Ag.mySelf.arrKicker.Count);
		KIckerNum1();
		
		// The state machine is built after the kicker exists, because later entry actions read
		// mPlayer and mCurPlayInList.
		StateMachineSetup();
		
		mSkillMenuCam.SetActiveRecursively(false);
			
		
		KickerScenePlay(false);
		
    
	}
		
	void Update ()
	{
		// The state name is read before DoAction runs, so a click in the same frame as a state
		// change is judged against the previous state.
		string statename=arrState.GetCurStateName();		
		
		arrState.DoAction();
		// The time is stored before branching so the hit effect in DrawGameSkill starts at the
		// click. The early return stops the ShowResult check from also acting on the same click.
		if(Input.GetMouseButtonDown(0) && mStage.TouchProcess())
		{
			mStartTime=Time.timeSinceLevelLoad;
			if(statename=="GameSkl")
			{					Ag.mgSkill=mCurPlayInList.mPlayerObj.GetPosition(mStage.mCursorPosition);
					mStatusSkillSound=true;			
			}
				if(Ag.mgIsKick && statename=="GameDir")
				Ag.mgDirection=mCurPlayInList.mPlayerObj.GetPosition(mStage.mCursorPosition);
				
				Ag.LogIntenseWord("Touched Direction is >> "+Ag.mgDirection);
				return;
		}
		// On the result screen, any click restarts the whole training scene.
		if (arrState.GetCurStateName()== "ShowResult" && Input.GetMouseButtonDown(0))
		{		
				Application.LoadLevel("Training");
		}
		
	}
		void OnGUI ()
	{
		
		
		// The three flags below are raised by DrawGameDirection, DrawGameSkill and the input code.
		// They are then acted on here on every GUI pass.
		string statename=arrState.GetCurStateName();	
		
		if(mstatusBar)
		{
		SetPlayerDir2();
		}
		if(mStatusSillBar)
		{
		statusSkill();
		}	
		if(mStatusSkillSound)
		{
		SkillSound();
		}	
        // Touch input follows the same path as the mouse in Update. It is accepted only while
        // mStage.mIsTouched is false, and the PreGame and AftPaus states set and clear that flag.
        if(!mStage.mIsTouched && 0 < Input.touchCount)
		{
				mStartTime=Time.timeSinceLevelLoad;
			
			
			if(mStage.TouchProcess())
			{
			
				if(statename=="GameSkl")
				{					Ag.mgSkill=mCurPlayInList.mPlayerObj.GetPosition(mStage.mCursorPosition);
					mStatusSkillSound=true;			
				}
				if(Ag.mgIsKick && statename=="GameDir")
					Ag.mgDirection=mCurPlayInList.mPlayerObj.GetPosition(mStage.mCursorPosition);
				
				return ;
			}
		}
        // The stage decides which bar is visible, so only the bar for the current phase is drawn.
        if(mStage.WillDrawDirection())
		{
			DrawGameDirection(); 
		}
		
		if(mStage.WillDrawSkill())
		{
			DrawGameSkill();
		}
		
	}
	

#region Direction For Bar


/// <summary>
/// Called on every GUI pass while mstatusBar is set. It lights and animates the marker for the
/// chosen direction and hides the other three. A direction of 0 (no choice yet) changes nothing.
/// </summary>
void SetPlayerDir2()
{	
		if(Ag.mgIsKick)
	{
		
		if(Ag.mgDirection==1)
		{
		arrGameDirBAr[0].transform.renderer.enabled=true;
		arrGameDirBAr[0].animation.Play("kickdirec2");
		arrGameDirBAr[0].transform.renderer.transform.renderer.material.mainTexture=mKickerDirbar2;
		
		arrGameDirBAr[1].transform.renderer.enabled=false;
		arrGameDirBAr[2].transform.renderer.enabled=false;
		arrGameDirBAr[3].transform.renderer.enabled=false;
		
		
		}
		
		if(Ag.mgDirection==2)
		{	
		arrGameDirBAr[1].transform.renderer.enabled=true;
		arrGameDirBAr[1].animation.Play("kickdirec2");
		arrGameDirBAr[1].transform.renderer.transform.renderer.material.mainTexture=mKickerDirbar2;
		
		arrGameDirBAr[0].transform.renderer.enabled=false;
		arrGameDirBAr[2].transform.renderer.enabled=false;
		arrGameDirBAr[3].transform.renderer.enabled=false;
		}
		
		if(Ag.mgDirection==3)
		{	
		arrGameDirBAr[2].transform.renderer.enabled=true;
		arrGameDirBAr[2].animation.Play("kickdirec2");
		arrGameDirBAr[2].transform.renderer.transform.renderer.material.mainTexture=mKickerDirbar2;
		
		
		arrGameDirBAr[0].transform.renderer.enabled=false;
		arrGameDirBAr[1].transform.renderer.enabled=false;
		arrGameDirBAr[3].transform.renderer.enabled=false;
		}
		
		if(Ag.mgDirection==4)
		{	
		arrGameDirBAr[3].transform.renderer.enabled=true;
		arrGameDirBAr[3].animation.Play("kickdirec2");
		arrGameDirBAr[3].transform.renderer.transform.renderer.material.mainTexture=mKickerDirbar2;
		
		
		arrGameDirBAr[0].transform.renderer.enabled=false;
		arrGameDirBAr[1].transform.renderer.enabled=false;
		arrGameDirBAr[2].transform.renderer.enabled=false;
		}
		
	}	
}
/// <summary>
/// Re-activates all four markers and resets them to the idle texture and animation. The dir
/// argument only controls whether they render.
/// </summary>
void SetKickerDir(bool dir)
{
	for(int i=0;i<4;i++)
	{
		arrGameDirBAr[i].active=true;
		
		arrGameDirBAr[i].transform.renderer.enabled=dir;
		
		arrGameDirBAr[i].animation.Play("UiANI_DirectionBar");
		arrGameDirBAr[i].transform.renderer.transform.renderer.material.mainTexture=mKickerDirbar1;
		
	}
}

#endregion
/// <summary>
/// Tints the background of the chosen lineup row blue and resets every other row to white.
/// </summary>
void SelectedBarRender(int BtnNum)
{	
  int totalCour=arrPlayerList.Count;
	
	for(int i=0;i<totalCour;i++)
	{
	
	 mUisprite=		arrPlayerList[i].mBGimg.GetComponent<UISprite>();
		if(BtnNum==i)
		{
		mUisprite.color=new Color(0.14f,0.67f,1.000f);
		}else{
		
		mUisprite.color=new Color(1.0f,1.0f,1.0f);
		}
	}				
}


#region Item Setting
	// Item Setting

	void ItemEquitSlot(int pEquipItem)
	{
	// Codes 1 to 3 are gloves and 4 to 6 are shoes. Any other code leaves mItemSlot and mItemTex
	// as they were before the call.
	if(pEquipItem==1)
	{
	mItemSlot=(Texture2D)Resources.Load("UIsource/Item_grove03");
	mItemTex=(Texture2D)Resources.Load("UIsource/ClothTexture/Glove/athena01");
	}
	if(pEquipItem==2)
	{
	mItemSlot=(Texture2D)Resources.Load("UIsource/Item_grove04");
	mItemTex=(Texture2D)Resources.Load("UIsource/ClothTexture/Glove/ares01");

	}
	if(pEquipItem==3)
	{
	mItemSlot=(Texture2D)Resources.Load("UIsource/Item_grove05");
	mItemTex=(Texture2D)Resources.Load("UIsource/ClothTexture/Glove/Nike01");
	}
	if(pEquipItem==4)
	{
	mItemSlot=(Texture2D)Resources.Load("UIsource/Item_shoose03");
	mItemTex=(Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Minerva");
	}
	if(pEquipItem==5)
	{
	mItemSlot=(Texture2D)Resources.Load("UIsource/Item_shoose04");
	mItemTex=(Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Mars");

	}
	if(pEquipItem==6)
	{
	mItemSlot=(Texture2D)Resources.Load("UIsource/Item_shoose05");
	mItemTex=(Texture2D)Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Victoria");
	}
	}
	
#endregion
	// Callback
	void KIckerNum1()
	{
		// Each KIckerNum callback replaces the displayed kicker with the matching lineup row, from
		// row 0 to row 7.
		DestroyObject(mPlayer);
		
		InstantiateKicker(0);
		
	}
	
	void KIckerNum2()
	{
	
	DestroyObject(mPlayer);
	InstantiateKicker(1);
	
	}
	
	void KIckerNum3()
	{
		DestroyObject(mPlayer);
	InstantiateKicker(2);
	
	}
	
	void KIckerNum4()
	{
	DestroyObject(mPlayer);
		InstantiateKicker(3);
		
	}
	
	void KIckerNum5()
	{
		DestroyObject(mPlayer);
		InstantiateKicker(4);
		
		
	}
	
	
	void KIckerNum6()
	{
	DestroyObject(mPlayer);
		
		InstantiateKicker(5);
	}
	
	void KIckerNum7()
	{
	DestroyObject(mPlayer);
	InstantiateKicker(6);
		
	}
	
	void KIckerNum8()
	{
	DestroyObject(mPlayer);
	InstantiateKicker(7);
		
	}
#region LineUP
	
	// LinuUp Creator

	
	void LineUpScrollViewSetting()
	{
	 
	// Loops only over owned kickers. Each kicker fills the photo, direction-bar and biorhythm
	// textures of the row with the same index.
	int totalCour=Ag.mySelf.arrKicker.Count;	
	for (int i = 0;i<totalCour;i++)
	{
		AmPlayer pAm=Ag.mySelf.arrKicker[i];
		Ag.mySelf.arrKicker[i].SetBioRythmStateBar();
			Ag.LogString(" Player error *** "+i +" and Num "+totalCour);		
		arrPlayerList[i].mPhoto.transform.renderer.material.mainTexture=Ag.mySelf.arrKicker[i].mPlayerPic;
		arrPlayerList[i].mDirect.renderer.material.mainTexture=Ag.mySelf.arrKicker[i].mPlayerDirBar;
		arrPlayerList[i].mBio.renderer.material.mainTexture=Ag.mySelf.arrKicker[i].mBioRythmStateBar;
	}
	
}


void LineUpPlayerBarView(int Count)
	{
	int totalCour=arrPlayerList.Count;
		// Hides every lineup row from the owned count up to row 7. For example, Count 5 hides rows
		// 5, 6 and 7.
		for(int i=Count;i<totalCour;i++)
		{
			arrPlayerList[i].mMainBar.SetActiveRecursively(false);
		}
		
	}




void PlayerMiniItem()
{
	int totalCour=Ag.mySelf.arrKicker.Count;
	

	for (int i = 0;i<totalCour;i++)
	{
	AmPlayer pPlayer=Ag.mySelf.arrKicker[i];
		
		// Shows the equipped item's slot icon, or the empty kicker slot texture when the player
		// has no item.
		itmObj=Ag.mySelf.GetAnyItemOfPlayer(pPlayer);
		
			
		 
		if(itmObj != null)
	 	{					
			ItemEquitSlot(itmObj.mItemUNO);
			 arrPlayerList[i].mItem.transform.renderer.material.mainTexture=mItemSlot;		
			
		}else
        {
			 arrPlayerList[i].mItem.transform.renderer.material.mainTexture=Resources.Load("UIsource/Manage_ItemSlot_Kicker") as Texture2D;
			
		}
	}
}
#endregion

	 
	
	// Game Result To To Main 
	
	void BackBtn()
	{	
		// Unloads unused assets, then loads StartMenu asynchronously through Start1, which also
		// shows the loading bar.
		Resources.UnloadUnusedAssets();
		StartCoroutine(Start1());
	}
	
	
	void KickerScenePlay(bool pflag)
	{
	// false hides the goal fences and stops the advertising board animation, as used during
	// aiming. true restores them for the kick and result views.
	if(!pflag)
	{
		mAdv3.animation.Stop();
		mGoalFence1.transform.renderer.enabled=false;
		mGoalFence2.GetComponent<SkinnedMeshRenderer>().enabled=false;
	}else{
		mAdv3.animation.Play();
		mGoalFence1.transform.renderer.enabled=true;
		mGoalFence2.GetComponent<SkinnedMeshRenderer>().enabled=true;}
	}

	
	
	void FieldChanged(bool flag)
	{
	 // Exactly one of the two field meshes is visible at any time.
	 mField1.transform.renderer.enabled=flag;
	 mField2.transform.renderer.enabled=!flag;
	}	
	
	void InstantiateKicker(int pPlayer)
	{
		// The stored value is the row index. PreGame and PosInit use it to re-spawn the same
		// kicker.
		mPlayerUNO=pPlayer;
		
		mPlayer=(GameObject)Instantiate(arrPlayerList[pPlayer].mKickPolyobject);
		
		mPlayer.transform.position=new Vector3(0.5630159f,0.04181999f,-29.08377f);
		
		mPlayer.transform.localScale=new Vector3(2.679768f,2.679768f,2.6797683f);
		
		mPlayer.transform.eulerAngles=new Vector3(0f,64.59584f,0f);
		
		// The delivery ball child is hidden in the lineup view. PreGame shows it again.
		mDeleveryBall=mPlayer.transform.FindChild("deleveryBall").gameObject;
		mDeleveryBall.transform.renderer.enabled=false;
		
	

		mPlayer.animation.Play("Main_loaf");
		
		
		// The outfit is applied before the highlight and item texture so the spawned model shows
		// the player's colours immediately.
		InitMYSelectColor();
		SelectedBarRender(pPlayer);
		
		PlayerInList cur=arrPlayerList[pPlayer];
		AmPlayer curPlayer=cur.mPlayerObj;
    	mCurPlayInList=arrPlayerList[pPlayer];
		itmObj=Ag.mySelf.GetAnyItemOfPlayer(curPlayer);
		
		
		if(itmObj != null)
	 	{	
			 ItemEquitSlot(itmObj.mItemUNO);	
			 // Material slot 3 of "shirt005" carries the item texture. Without an item, it falls
			 // back to the normal shoe texture.
			 mPlayer.transform.FindChild("shirt005").renderer.materials[3].mainTexture=mItemTex;		
			
		}else
        {
			
			 mPlayer.transform.FindChild("shirt005").renderer.materials[3].mainTexture=Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Nolmal") as Texture2D;
			
		}

			
	}
	
	void InitMYSelectColor()
	{
		// Texture names are built from the RGB fields. For example, pants 255,0,0 load
		// "UIsource/ClothTexture/Kicker/Pants/Texture_Pants_255_0_0". The shirt name uses a space
		// before the numbers, so the asset names must match that form.
		string foldepolder1="UIsource/ClothTexture/Kicker";
		
		mPlayer.transform.FindChild("shirt005").renderer.sharedMaterials[1].mainTexture=Resources.Load(foldepolder1+"/Pants/Texture_Pants_"+mPants.mR+"_"+mPants.mG+"_"+mPants.mB) as Texture2D;
		mPlayer.transform.FindChild("shirt005").renderer.sharedMaterials[0].mainTexture=Resources.Load(foldepolder1+"/Shirt/Texture_Shirt "+mShirt.mR+"_"+mShirt.mG+"_"+mShirt.mB) as Texture2D;	

		mPlayer.transform.FindChild("shirt005").renderer.sharedMaterials[2].mainTexture=Resources.Load(foldepolder1+"/Socks/Texture_Socks_"+mSocks.mR+"_"+mSocks.mG+"_"+mSocks.mB) as Texture2D;	
	}
	



#region Intro Ani

	#region Intro Ani CallBack
 	 	void StartTraining()
	{	
	
		// Setting this flag satisfies the exit condition of the "Init" state and starts the
		// session.
		mDidGameStart=true;
	
	}

	void IntroAni()
	{
	mIntroCam.animation.Play("KickIntro2");
	Debug.Log("KickerAnimation");
	mPlayer.animation.Play("ballmove");
	}

	#endregion
#endregion

	
#region Result
		
	
	void ResultQuit()
	{
	Application.LoadLevel("StartMenu");
	
	}
	
	
	void ResultRetry()
	{
	Application.LoadLevel("Training");	
	
	}
	
#endregion

	
	
#region Initialize If you need
	void PreAni()
	{	mKball.collider.isTrigger=true;				
		mKball.rigidbody.useGravity=false;
		mKball.transform.position=new Vector3(0.4018516f,0.1229186f,-34.6767f);
		
		mKickViewCam.transform.localPosition=new Vector3(1.747605f,-1.808734f,-29.25965f);
		mKickViewCam.transform.eulerAngles=new Vector3(-7.490753f,182.9599f,0f);
		mKickViewCam.fieldOfView=37f;
    
		
		mPlayer.transform.eulerAngles=new Vector3(0,180,0);
		
		// The integer overload of Random.Range excludes its upper bound, so this yields 0 to 4.
		// Each value has its own kicker and delivery ball position.
		mAnimaRand=UnityEngine.Random.Range(0,5);
		
		switch(mAnimaRand)
		{
		case 0:
		mPlayer.transform.position=new Vector3(0.5916449f,0.04181996f,-34.25025f);	
		mDeleveryBall.transform.position=new Vector3(1.350924f,1.283536f,-34.30703f);	
		;break;
		case 1:
		mPlayer.transform.position=new Vector3(0.782496f,0.04181996f,-33.99356f);	
		mDeleveryBall.transform.position=new Vector3(1.541775f,1.283536f,-34.05035f);	
		break;
		case 2:
		mPlayer.transform.position=new Vector3(0.6011075f,0.04181996f,-34.11449f);
		mDeleveryBall.transform.position=new Vector3(1.360387f,1.283536f,-34.17127f);	
		break;
		case 3:
		mPlayer.transform.position=new Vector3(0.5774047f,0.04181996f,-34.21926f);	
		mDeleveryBall.transform.position=new Vector3(1.336684f,1.283536f,-34.27605f);	
		break;
		case 4:
		mPlayer.transform.position=new Vector3(0.6541872f,0.04181996f,-34.13402f);	
		mDeleveryBall.transform.position=new Vector3(1.413466f,1.283536f,-34.1908f);
		break;		
		case 5:
		mPlayer.transform.position=new Vector3(0.5704616f,0.04181996f,-34.34101f);	
		mDeleveryBall.transform.position=new Vector3(1.329741f,1.283536f,-34.39779f);
		break;		
		}
		
		// The set-up clip name follows the random pick. For example, mAnimaRand 2 plays
		// "ballset03".
		mPlayer.animation.Play("ballset0"+(mAnimaRand+1).ToString());
		mKball.animation.Play("PutBall");
		
	}
#endregion
#region Ani
	void AnimaPlay()
	{
	mKickViewCam.animation.Play("KickAni");
	mPlayer.transform.position=new Vector3(2.972845f,0.04181999f,-31.94141f);
	mPlayer.transform.eulerAngles=new Vector3(0f,180f,0f);
	}
	
	
#endregion

#region Game Status Bar

	/// <summary>
	/// sta and end are bar positions from 0 to 1000. With mSX 1024, sta 200 and end 400: sx = 1024
	/// × (0.38 + 0.479167 × 0.2) ≈ 487.3 and wx ≈ 98.1 pixels. curCol2 indexes arrTextureDirbar.
	/// </summary>
	void DrawOneBar(int curCol2, int sta, int end)
	{
		float sy=mSY*0.873438f;
		float wy=mSY*0.076563f;
							
		float rat=1f;	
					
		float sx=rat*mSX*(DrawXStart+DrawXWidth*sta/1000);
		float wx=rat*mSX*(DrawXWidth*(end-sta)/1000);
						
		GUI.DrawTexture(new Rect(sx,sy, wx, wy),arrTextureDirbar[curCol2],ScaleMode.StretchToFill,true);
	}
	
	void DrawCursor()
	{
		
		float sy=mSY*0.873438f;
		float wy=mSY*0.076563f;
				
		curPosi=mStage.GetCursorPosition();
		
		 float sx, wx;
 			
        // This first value is replaced two lines later. The later form moves the pin left by half
        // its width so that it is centred on the cursor.
        float pinX =mSX*(DrawXStart+DrawXWidth*curPosi/1000f);	
		float size=0.025f;
		
		
		wx=mSX*(size);
		// For example, curPosi 500 gives pinX = mSX × (0.38 − 0.0125 + 0.2395835) ≈ 0.607 × mSX.
		pinX=mSX*(DrawXStart-0.5f*size+DrawXWidth*curPosi/1000f);
		float wy2=0.1f;
					
		GUI.DrawTexture(new Rect(pinX,sy-mSY*0.02f,wx,wy+mSY*0.05f),arrTextureDirbar[7],ScaleMode.StretchToFill,true);
	}
	void DrawGameDirection()
	{
		
		// Once a touch lands, mstatusBar stays on, so OnGUI keeps showing the chosen direction
		// marker.
		if(mStage.mIsTouched)
		{
		mstatusBar=true;
		}
		float sy=mSY*0.873438f;
		float wy=mSY*0.076563f;
		float sx=0f; 
		float rat=1f;	
		
		// The frame is drawn about 0.67% of the screen width wider on each side and 1% of the
		// height taller than the bar, so it shows as a border.
		GUI.DrawTexture(new Rect(mSX*DrawXStart-mSX*(0.0067f),sy-mSY*0.01f,mSX*DrawXWidth+mSX*0.0134f, wy+mSY*0.02f),arrTextureDirbar[5]
			,ScaleMode.StretchToFill,true);
		
			 
		GUI.DrawTexture(new Rect(mSX*DrawXStart,mSY*DrawYStart-mSY*0.045f,mSX*0.125f, mSY*0.032774f),arrTextureDirbar[9]
			,ScaleMode.StretchToFill,true);
		
		 		 
		
		int curCol2=0;		
		
		// Each arrArea entry is an int array holding a texture index, a start position and an end
		// position on the 0 to 1000 scale. The segments are drawn in list order, so later ones
		// cover earlier ones.
		int curMaxCol2=mCurPlayInList.mPlayerObj.arrArea.Count;
		for(int i=0;i<curMaxCol2;i++)
		{
			int[] arrArea=(int[])mCurPlayInList.mPlayerObj.arrArea[i];
			curCol2=arrArea[0];
			int sta=arrArea[1];
			int end=arrArea[2];
					
			DrawOneBar(curCol2,sta,end);	
		}
		   		
			DrawCursor();
	}
	
	void DrawGameSkill()
	{
		
		
		// Nothing is drawn until the player object has accuracy areas.
		if(null == mCurPlayInList.mPlayerObj.arrArea || mCurPlayInList.mPlayerObj.arrArea.Count == 0 ) return;
		
		
		
		float rat=1f;
		
		float curPosi2=mStage.GetCursorPosition();
		
 		
        float sx =mSX*(DrawXStart+DrawXWidth*curPosi2/1000f);	
		float sy= mSY*(0.9f); //기본으로 ...

		// Seconds since the accepted touch. It drives the size of the burst effect below.
		float t=Time.timeSinceLevelLoad-mStartTime;
		
		float wx=mSX*(0.1f);
		float wy=mSY*(0.2f);
		
		float ex=sx-wx*0.5f;
		float ey=sy-wy*0.5f;
		
		float ew =mSX*(3.0f);
		float eh=mSY*(3.0f);	
		
 		float wy2=mSY*0.076563f;
				float sy2=mSY*0.873438f;
				float sx2=mSX*0.04375f;

		
		GUI.DrawTexture(new Rect(mSX*(DrawXStart),mSY*DrawYStart-mSY*0.045f,mSX*0.125f, mSY*0.032774f),arrTextureDirbar[8]
			,ScaleMode.StretchToFill,true);
		
		
		float wy3=mSY*0.873438f;
		float wx3=mSX*0.04375f;
		
 		float rat2=1f;
		
		int curMaxCol2=mCurPlayInList.mPlayerObj.arrArea.Count;
		GUI.DrawTexture(new Rect(mSX*DrawXStart-mSX*(0.0067f),wy3-mSY*0.01f,mSX*DrawXWidth+mSX*0.0134f, wy2+mSY*0.02f),arrTextureDirbar[5]
			,ScaleMode.StretchToFill,true);
		GUI.DrawTexture(new Rect(mSX*DrawXStart,wy3,mSX*DrawXWidth, wy2),arrTextureDirbar[6]
			,ScaleMode.StretchToFill,true);
		// The good and perfect zones are centred on position 300, with widths mGood and mPerfect.
		// For example, mGood 100 gives 250 to 350. The perfect zone is drawn second, so it sits on
		// top.
		DrawOneBar(10,(int)(300-mCurPlayInList.mPlayerObj.mGood*0.5),(int)(300+mCurPlayInList.mPlayerObj.mGood*0.5));
		DrawOneBar(11,(int)(300-mCurPlayInList.mPlayerObj.mPerfect*0.5*rat2),(int)(300+mCurPlayInList.mPlayerObj.mPerfect*0.5*rat2));
		
		if(mStage.WillDrawCursor())
		DrawCursor();
		
		if(mStage.mIsTouched)
		{
			// Keeps statusSkill running from OnGUI until AftPaus clears the flag.
			mStatusSillBar=true;
			
			
			
			// The effect grows by 3 screen widths and 3 screen heights per second and stays
			// centred on the cursor. At t = 0.1, the width is 0.1 + 0.6 = 0.7 × mSX, and x starts
			// 0.3 × mSX left of the centred start.
			mEffPosi.Set(ex-t*ew,ey-t*eh);
			mEffPosiGood.Set(ex-t*ew*0.5f,ey-t*eh*0.5f);
			mEffSize.Set(wx+t*ew*2,wy+t*eh*2);
			
		
			// The burst is shown only for the first 0.2 seconds: the perfect effect for skill 2
			// and the build-up effect at half size for skill 1.
			if(t<0.2 && Ag.mgSkill==2)
			{
				GUI.DrawTexture(new Rect(mEffPosi.x,mEffPosi.y,mEffSize.x,mEffSize.y),
					mEffect,ScaleMode.StretchToFill,true);
			}	
			
			if(t<0.2 && Ag.mgSkill==1)
			{
				GUI.DrawTexture(new Rect(mEffPosiGood.x,mEffPosiGood.y,mEffSize.x*0.5f,mEffSize.y*0.5f),
					mEffect2,ScaleMode.StretchToFill,true);
			}	
			
			// The result word defaults to Miss and is replaced for Good (1) or Perfect (2).
			Texture2D curTexText=mMissTxr;
			if(Ag.mgSkill==1)
			{
			curTexText=mGoodTxr;
			}
			if(Ag.mgSkill==2)
			{
			curTexText=mPrftTxr;
			}
		
			GUI.DrawTexture(new Rect(mSX*0.52f,mSY*0.75f,mSX*0.2f,mSY*0.067f),
					curTexText,ScaleMode.StretchToFill,true);
		}	
	}
	   #endregion
#region Status UI
	void SetStatusBar()
	{
	
	string brank=Ag.mgIsKick?"Arrow":"Jum";
	

	string colorDir="";
	
	switch(Ag.mgDirection)
	{
	case 1 : colorDir="_Blue"; break;
	case 2 : colorDir="_Red"; break;
	case 3 : colorDir="_Sky";break;
	case 4 : colorDir="_Yellow";break;
	default : colorDir="_Yellow";break;
		
			
		
	}
	
	}

	
	
#endregion
#region Sound
	
	
	
	void SkillSound()
	{
	
	// The sound plays once, and clearing the flag stops OnGUI from repeating it on the next pass.
	string SkillSound=string.Empty;
	
		switch(Ag.mgSkill)
		{
		
		case 0: SkillSound="Bad"; break;
		case 1: SkillSound="Good"; break;
		case 2: SkillSound="Perfect"; break;
		default : break;
			
		
		}
	 SoundManager.Instance.Play_Effect_Sound(SkillSound);
	mStatusSkillSound=false;
	}
	
#endregion
#region Game Exit
 	
	void GameExit()
	{
	
		Application.LoadLevel("training");
	
	}
	

#endregion	
	
#region Skill Status Bar

	
	void statusSkill()
	{
		
	 
	// Only a Perfect (skill 2) changes anything here: it turns on the trail of the current ball.
	// PosInit turns it off again for the next turn.
	if(Ag.mgSkill==0 )
	{
	}
	if(Ag.mgSkill==1 )
	{
	}
	
	 if(Ag.mgSkill==2)
	{
	mKball.GetComponent<TrailRenderer>().enabled=true;
	}
	}
	
#endregion
 #region Texture Set
	void SetArrTexture()
	{
  
		
	// The insertion order fixes each texture's index. Moving or adding an entry shifts the indices
	// that the draw methods and the arrArea colour values depend on.
	arrTextureDirbar.Add(Resources.Load("UIsource/Accurucy_Bar_KEEPER_ballPoint") as Texture2D);		
	arrTextureDirbar.Add(Resources.Load("UIsource/DirectBarLU") as Texture2D);		
	arrTextureDirbar.Add(Resources.Load("UIsource/DirectBarRU") as Texture2D);		
	arrTextureDirbar.Add(Resources.Load("UIsource/DirectBarLD") as Texture2D);		
	arrTextureDirbar.Add(Resources.Load("UIsource/DirectBarRD") as Texture2D);	
	arrTextureDirbar.Add(Resources.Load("UIsource/GamePlayUI/Accurucy_Bar_Back") as Texture2D);		
	arrTextureDirbar.Add(Resources.Load("UIsource/GamePlayUI/Accurucy_Bar_KICKER2") as Texture2D);		
	arrTextureDirbar.Add(Resources.Load("UIsource/GamePlayUI/Pin") as Texture2D);		
	arrTextureDirbar.Add(Resources.Load("UIsource/Word_Accuracy") as Texture2D);		
	arrTextureDirbar.Add(Resources.Load("UIsource/Word_Direction") as Texture2D);	
			
	arrTextureDirbar.Add(Resources.Load("UIsource/Kicker_GKBAR") as Texture2D);	
	arrTextureDirbar.Add(Resources.Load("UIsource/Super_MiracleBar") as Texture2D);	
			
	}
	#endregion

#region AnimationPlay

	void GamePlayAni()
	{
	
	
	mKickViewCam.animation.Play("KickAni");
	mPlayer.transform.position=new Vector3(2.972845f,0.04181999f,-31.94141f);
	
	
	// Both arrays are indexed by Ag.mgDirection, so it must be between 0 and 4.
	string[] keepAnim=new string[5]{"B_CEN_DD","B_BUOHR_G","B_BUOHL_G","B_BDOHR_G","B_BDOHL_G"};
	string[] jumAnim=new string[5]{"B_CENM_DD_K2","B_BUTHR_G_K2","B_BUTHL_G_K2","B_BDTHR_G_K2","B_BDTHL_G_K2"};
	
	
	// A Miss (skill 0) uses the direction-specific "_DD" ball clips. A Good uses keepAnim with
	// "Kick01". Every other skill value uses jumAnim with "Kick02".
	if(Ag.mgSkill==0)
	{
		mPlayer.animation.Play("Kick01");
		if(Ag.mgDirection==0)
		mKball.animation.Play("B_CEN_DD");
		if(Ag.mgDirection==1)
		mKball.animation.Play("B_BUR_DD");
		if(Ag.mgDirection==2)
		mKball.animation.Play("B_BUL_DD");
		if(Ag.mgDirection==3)
		mKball.animation.Play("B_BDR_DD");
		if(Ag.mgDirection==4)
		mKball.animation.Play("B_BDL_DD");
		
    }else if(Ag.mgSkill==1)
	{
	mPlayer.animation.Play("Kick01");
	mKball.animation.Play(keepAnim[Ag.mgDirection]);
	}else{
	mPlayer.animation.Play("Kick02");
	mKball.animation.Play(jumAnim[Ag.mgDirection]);	
	}
		
		
}
	#endregion
	#region 	
	void GameResult()
	{

		
	// mNextTrun selects the dot and must be below 5. PosInit ends the session before a sixth
	// GameResult can run.
	arrGameStatusBar[mNextTrun].transform.renderer.enabled=true;
	
	if(Ag.mgSkill==0)
	{
	mMiss++;	
	arrGameStatusBar[mNextTrun].transform.renderer.material.mainTexture=mRedDot;	
	mComboFlag=false;
	}else if(Ag.mgSkill==1)
	{
	mGood++;
	
		// A Good or Perfect scores a point only when a direction was chosen. Direction 0 still
		// counts as Good or Perfect but gets a red dot.
		if(Ag.mgDirection==0)
		{ 
		arrGameStatusBar[mNextTrun].transform.renderer.material.mainTexture=mRedDot;
		mComboFlag=false;
		}else
		{ 
		mPoint++;
		mComboFlag=false;
		arrGameStatusBar[mNextTrun].transform.renderer.material.mainTexture=mGreenDot;
		}
		
	}else
	{
	mPerfect++;
	// Combo counts consecutive Perfect pairs. For example, Perfect, Perfect, Perfect gives mCombo
	// 2. A Miss or Good resets the chain.
	if(mComboFlag){mCombo++;} mComboFlag=true;
		if(Ag.mgDirection==0)
		{
		arrGameStatusBar[mNextTrun].transform.renderer.material.mainTexture=mRedDot;
	
		}else
		{ 
		mPoint++;
		arrGameStatusBar[mNextTrun].transform.renderer.material.mainTexture=mGreenDot;
		}
	}
	
	mNextTrun++;
	mResultText.GetComponent<TextMesh>().text=mPoint.ToString();

	}


#endregion



	IEnumerator Start1()
	{
		// The load starts first. Animations are then stopped and the loading bar is shown while
		// the coroutine waits for the load to finish.
		AsyncOperation async=Application.LoadLevelAsync("StartMenu") ;
		mAdv3.animation.Stop();
		mPlayer.animation.Stop();
		GameObject.Find("LodingBar").GetComponent<LodingBar>().mLodingActive=true;
		yield return async;
	}


	void StateMachineSetup()
	{
		 				// States are registered in play order. Each AddEntryAction, AddExitAction
		 				// or AddExitCondition call follows the AddAMember call of the state it
		 				// belongs to.
		 				arrState.AddAMember("Init",0,"Normal");
						arrState.AddExitCondition(delegate(){
							return mDidGameStart;
						});
		 
		 				arrState.AddAMember("PreGame",6,"Normal");
						arrState.AddEntryAction(delegate(){			
							             			
				Ag.mgDirection=0;
				KickerScenePlay(false);
				mDirLight.transform.eulerAngles=new Vector3(20.31f,210.45f,291.99f);				
				mUICam.enabled=false;
				mMenuLineUP.SetActiveRecursively(false);
				
				// Starts the cursor with 800 as the second argument. GameSkl later restarts it
				// with 300.
				mStage.InitCursorMove(0.8f,800);
				// Marking the stage as touched blocks OnGUI touch input until AftPaus clears it.
				mStage.mIsTouched=true;
				
				mMainCamera.SetActiveRecursively(false);
									
				mPlayer.transform.FindChild("deleveryBall").gameObject.transform.renderer.enabled=true;
				
				mSkillMenuCam.SetActiveRecursively(true);
				
				mIntroCam.enabled=false;
				
				// The scene ball is replaced with a new prefab instance, and PreAni then places
				// and animates that new ball.
				DestroyObject(mKball);
				
				mKball=(GameObject)Instantiate(Resources.Load("prefeb_Polygon/Ball"));
				PreAni();							
				mSkillMenuCam.SetActiveRecursively(true);

				// Re-fetches the current row and reapplies the item texture, because the kicker
				// model may have been re-instantiated.
				PlayerInList cur=arrPlayerList[mPlayerUNO];
		AmPlayer curPlayer=cur.mPlayerObj;
    	mCurPlayInList=arrPlayerList[mPlayerUNO];
		itmObj=Ag.mySelf.GetAnyItemOfPlayer(curPlayer);
		
		
		if(itmObj != null)
	 	{	
				   										
			 ItemEquitSlot(itmObj.mItemUNO);	
			 mPlayer.transform.FindChild("shirt005").renderer.materials[3].mainTexture=mItemTex;		
			
		}else
        {
 			 mPlayer.transform.FindChild("shirt005").renderer.materials[3].mainTexture=Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Nolmal") as Texture2D;
			
		}
				
				FieldChanged(true);								
						});
						
						arrState.AddExitAction(delegate(){		
							
						});
		
		 				arrState.AddAMember("PosInit",2,"Normal");
						arrState.AddEntryAction(delegate(){
				
				Ag.mgSkill=0;
				Ag.mgDirection=0;
				FieldChanged(true);
				SetKickerDir(true);
				
				KickerScenePlay(false);
									
				// After five shots, this switches to ShowResult and marks the session finished.
				// The rest of this entry action still runs in the same call.
				if(mNextTrun==5)
				{
				arrState.SetStateWithNameOf("ShowResult");
				 mDidGameFinished=true;
				}
				
				DestroyObject(mPlayer);
				mPlayer=(GameObject)Instantiate(arrPlayerList[mPlayerUNO].mKickPolyobject);
				
				// The new kicker's delivery ball is destroyed, because only PreGame uses it.
				DestroyObject(mPlayer.transform.FindChild("deleveryBall").gameObject);
				
				// The trail is switched off on the outgoing ball before it is replaced, so a
				// Perfect trail does not carry over.
				mKball.GetComponent<TrailRenderer>().enabled=false;
				
				// New random direction areas are generated for each turn, so the bar layout
				// changes from shot to shot.
				mCurPlayInList.mPlayerObj.SetRandomlyDirectionObj();
			
				mStage.InitCursorMove(0.8f,800);

				DestroyObject(mKball);
				mKball=(GameObject)Instantiate(Resources.Load("prefeb_Polygon/Ball"));
				
		 		mKball.collider.isTrigger=true;				
				mKball.rigidbody.useGravity=false;				
				mKball.transform.localPosition=new Vector3(0.4018516f,0.1229186f,-34.6767f);
				mKball.transform.renderer.enabled=true;
				
				mKickViewCam.transform.localPosition=new Vector3(2.53522f,-1.694671f,-31.80283f);
				
				mKickViewCam.transform.eulerAngles=new Vector3(7.753433f,175.3553f,-0.4101715f);
				mKickViewCam.fieldOfView=50f;
    
				mPlayer.transform.position=new Vector3(2.972845f,0.04181999f,-31.94141f);
				
				mPlayer.transform.eulerAngles=new Vector3(0,180,0);
				
  				mPlayer.animation.Play("kickPos");
				
				mKickViewCam.animation.Play("training camera");
				
				
				
				PlayerInList cur=arrPlayerList[mPlayerUNO];
		AmPlayer curPlayer=cur.mPlayerObj;
    	mCurPlayInList=arrPlayerList[mPlayerUNO];
		itmObj=Ag.mySelf.GetAnyItemOfPlayer(curPlayer);
		
		
		if(itmObj != null)
	 	{	
			 ItemEquitSlot(itmObj.mItemUNO);	
			 mPlayer.transform.FindChild("shirt005").renderer.materials[3].mainTexture=mItemTex;		
			
		}else
        {
			
			 mPlayer.transform.FindChild("shirt005").renderer.materials[3].mainTexture=Resources.Load("UIsource/ClothTexture/Shoes/Shoes_Nolmal") as Texture2D;
			
		}

			
			
				
						});
						
						arrState.AddExitAction(delegate(){		
							
						});
		 
		 				arrState.AddAMember("GameDir",2,"Normal");
						arrState.AddEntryAction(delegate(){							
					
				Debug.Log("GameDir>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>!!!!!!!");
				SoundManager.Instance.Play_Effect_Sound("BarMoving_01");					
						});
		 
		 				arrState.AddAMember("MidPaus",2,"Normal");
						arrState.AddEntryAction(delegate(){							
				
						});
		 
		 				arrState.AddAMember("GameSkl",2,"Normal");
						arrState.AddEntryAction(delegate(){							
				// The skill zone widths are set for this turn. The second argument depends on
				// whether the player has the perfect option on.
				mCurPlayInList.mPlayerObj.SetSkillPositions(false,Ag.mySelf.IsPerfectOn());
				mStage.InitCursorMove(0.8f,300);
				SoundManager.Instance.Play_Effect_Sound("BarMoving_01");
				// Clearing this flag stops SetPlayerDir2 from running during the accuracy phase.
				mstatusBar=false;						
						});
		 
		 				arrState.AddAMember("AftPaus",2,"Normal");
						arrState.AddEntryAction(delegate(){							
				// Clears both flags so the next turn accepts touch input again and stops the ball
				// trail handling.
				mStage.mIsTouched=mStatusSillBar=false;
					});
		 
		 				arrState.AddAMember("Whisltle",2,"Normal");
						arrState.AddEntryAction(delegate(){							
				SoundManager.Instance.Play_Effect_Sound("whistle");						
						});
		 
		 				arrState.AddAMember("AnimaPlay",3.7f,"Normal");
						arrState.AddEntryAction(delegate(){							
				// The direction markers are deactivated during the kick. SetKickerDir turns them
				// back on in PosInit.
				for(int i=0;i<4;i++)
				{
					arrGameDirBAr[i].active=false;
					
				}
				
				
				KickerScenePlay(true);
				FieldChanged(false);
				GamePlayAni();
						
				Debug.Log("Ag.skill>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+Ag.mgSkill+
							"Ag.skill>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+Ag.mgDirection);
				
						});
		 
		 				arrState.AddAMember("GameResult",0.5f,"Normal");
						arrState.AddEntryAction(delegate(){							
				GameResult();
				Debug.Log("Ag.skill>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+Ag.mgSkill+
							"Ag.skill>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+Ag.mgDirection);
						});
		 				
		 				arrState.AddAMember("ShowResult",0,"Normal");
				arrState.AddEntryAction(delegate(){					
					
					// ShowResult is entered either from PosInit after the fifth shot or by the
					// state sequence itself. Only the first path shows the scores; otherwise the
					// game goes back to PosInit for the next turn.
					if(mDidGameFinished)
				   {
				   mBackBtn.active=false;
				   KickerScenePlay(true);
				   FieldChanged(false);
				   mMainCamera.SetActiveRecursively(true);//점수판 준비					
				   mDirLight.transform.eulerAngles=new Vector3(20.31f,45.72f,291.99f);
				   GameObject.Find("SoundWin").gameObject.audio.Play();
					mResultCam.SetActiveRecursively(true);
				   mKickViewCam.enabled=false;
					mPlayer.transform.position=new Vector3(0.1637961f,0.04416978f,-28.69333f);
					mPlayer.transform.localScale=new Vector3(2.679768f,2.679768f,2.6797683f);

					mPlayer.transform.eulerAngles=new Vector3(0f,350.0932f,0f);
					mPlayer.animation.Play("Reday");
					
				// The five result text meshes follow the order set in Start: goals, good, perfect,
				// miss, combo.
				arrResultBar[0].GetComponent<TextMesh>().text=mPoint.ToString();
				arrResultBar[1].GetComponent<TextMesh>().text=mGood.ToString();
				arrResultBar[2].GetComponent<TextMesh>().text=mPerfect.ToString();
				arrResultBar[3].GetComponent<TextMesh>().text=mMiss.ToString();
				arrResultBar[4].GetComponent<TextMesh>().text=mCombo.ToString();
  	
				   }else
				   {
				   		arrState.SetStateWithNameOf("PosInit");
				   }
						});
	
	arrState.SetSerialExitMember(false);
	// The machine starts in Init and stays there until StartTraining sets mDidGameStart.
	arrState.SetStateWithNameOf("Init");
	}
 


}
