/*
 * Runs a two-part penalty-kick tutorial scene: the player first plays as kicker, then the scene
 * switches to keeper mode and repeats the round. Start wires up scene objects and textures, and
 * StateMachineSetup registers named states on a StateArray that Update advances each frame through
 * DoAction. States and input handlers talk through shared flags. The main ones are mDidGameStart,
 * which most exit conditions wait on and which clicks, drags and timers set, and mPageNum, which
 * picks the "tutorial_speech_N" bubble texture. OnGUI feeds touches into AmStage and draws the
 * accuracy bar and hit effects, while Ag.mgDirection and Ag.mgSkill carry the player's choices
 * into the kick animations.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
public class Tutorial : MonoBehaviour
{
		
		public Texture2D mItemSlot;
		public Texture2D mItemTex;
		AmItem itmObj = null;
		AmTexture mShirt;
		AmTexture mPants;
		AmTexture mSocks;
		/// <summary>
		/// Number of the current speech page. Update and several state actions append it to
		/// "tutorial_speech_" to pick the bubble texture, so it must stay in step with the states
		/// that read it.
		/// </summary>
		public int mPageNum;
		public bool mResultPoint = false;
	
		public GameObject mPlayer;
		public GameObject mKball;
		public GameObject mDeleveryBall;
		

		public GameObject mMenuLineUP;
		public GameObject mSkillMenuCam;
		
		public GameObject mKickerTrail;
		public GameObject mTrailBall;
		public GameObject mDirBar;
		
		//UI
		public GameObject mMyNIck;
		public GameObject mMyFlag;
		public GameObject mResultCam;
		public GameObject mResultText;

		Camera mIntroCam;
		Camera mUICam;
		public GameObject mDirLight;
		public GameObject mMainCamera;
		public GameObject mAdv3;
		public GameObject mGoalFence1;
		public GameObject mGoalFence2;
		public GameObject mPlayerKeeper;
		public GameObject KickerDirbar;
		public GameObject mToturFinished;
		public GameObject mKickerInfo;
		public GameObject mArrow;


		Camera mKickViewCam;
		Camera mDefViewCam;
		Camera mKeeperUICam;
		UISprite mUisprite;
		public int mAnimaRand;
		public int mPoint;
		public int mNextTrun;
		public int mPerfect;
		public int mMiss;
		public int mGood;
		public int mCombo;
		public int mPlayerUNO;
		public bool mDidDragStarted = false;
		/// <summary>
		/// Screen width and height, copied from Ag.mgScrX and Ag.mgScrY in Start. Every GUI rect
		/// below multiplies fractions by these, so drawing before Start would give zero-sized
		/// rects.
		/// </summary>
		float mSX;
		float mSY;
		float	mRotSpeed;
		
		public int ArrPlayerUno;
		/// <summary>
		/// Time.timeSinceLevelLoad of the last touch taken in OnGUI. DrawGameSkill subtracts it
		/// from the current time to animate the hit effect for 0.2 s.
		/// </summary>
		float mStartTime;
		Texture2D mRedDot;
		Texture2D mGreenDot;
		
		Texture2D mEffect;
		Texture2D mEffect2;
		Texture2D mMissTxr;
		Texture2D mGoodTxr;
		Texture2D mPrftTxr;
		Texture2D mKickerDirbar1;
		Texture2D mKickerDirbar2;
		
		/// <summary>
		/// Left edge and width of the accuracy bar as fractions of screen width, then its top and
		/// height as fractions of screen height. Positions on the 0–1000 bar scale are mapped into
		/// this span.
		/// </summary>
		float DrawXStart = 0.38f;
		float DrawXWidth = 0.479167f;
		float DrawYStart = 0.867188f;
		float DrawYWidth = 0.09375f;
		
		
		
		public GameObject mBtnRetry;
		public GameObject mTutFinished;
		public GameObject mBallomText;
		public GameObject mKpTrailL;
		public GameObject mKpTrailR;

		
		List<PlayerInList> arrPlayerList = new List<PlayerInList>( );	// will be loaded from Array Glabol..
		List<GameObject> arrStatusBar = new List<GameObject>( ); 		// UI bar..
		/// <summary>
		/// Read by index, so the Add order in SetArrTexture fixes which texture each draw call
		/// gets.
		/// </summary>
		List<Texture2D> arrTextureDirbar = new List<Texture2D> ();		// save a texture of DirecttionBar
		List<GameObject> arrResultBar = new List<GameObject> ();		// has a list of GameObject
		List<GameObject> arrGameDirBAr = new List<GameObject>();		// has a list of GameObject
		/// <summary>
		/// Keeper bars in the order RightUP, LeftUP, RightDown, LeftDown, so index d-1 matches the
		/// quadrant code d that DirectionDrag writes to Ag.mgDirection. The F list holds the
		/// highlighted bars and the B list the dimmed ones.
		/// </summary>
		List<GameObject> arrKeeperBarF = new List<GameObject>();		// has a list of GameObject
		List<GameObject> arrKeeperBarB = new List<GameObject>();		// has a list of GameObject
		/// <summary>
		/// Bone paths down to the keeper model's left and right hands. Start looks them up with
		/// FindChild to get the objects whose TrailRenderer statusSkill turns on for a perfect
		/// grade.
		/// </summary>
		string mFoldNameL = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand";
		string mFoldNameR = "Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Spine2/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand001";
		/// <summary>
		/// Exit gate shared by Init, PreGame, GameDir, MidPaus and AftPaus. It starts true so Init
		/// leaves on its first check; entry actions clear it, and clicks, drags or skill results
		/// set it again.
		/// </summary>
		bool mDidGameStart = true;
		bool mBallFlag = true;
		bool mDidGameFinished;
		/// <summary>
		/// When true, a completed drag in DirectionDrag calls SetPlayerDir2 to light the keeper
		/// bars for the chosen corner.
		/// </summary>
		bool mstatusBar = false;
		bool mStatusSillBar = false;
		bool mStatusSkillSound = false;
		bool mShowResultGame;
		/// <summary>
		/// Marks that the kicker half has already been played. KeeperChanged uses it to send the
		/// second pass to ShowRetryAgain instead of switching sides again.
		/// </summary>
		bool mTutorStartAlready = false;
		/// <summary>
		/// Set at keeper page 11 and cleared on entering MidPaus. While set, SetPlayerDir2 lets a
		/// drag finish GameDir. It is separate from mDidDragStarted, which only tracks a press that
		/// has not been released yet.
		/// </summary>
		bool mDidDragStart = false;
		/// <summary>
		/// True only until the keeper first enters GameDir, so the 5 second WaitAndPrint hint
		/// starts once even when MidPaus sends the player back.
		/// </summary>
		bool mKPDirFlag = true;
		/// <summary>
		/// While false, keeper clicks in GameDir do not turn pages. WaitDir clears it and
		/// WaitAndPrint sets it again.
		/// </summary>
		bool mGameDir = true;
		StateArray arrState;
		AmStage mStage;
		float curPosi;
		Vector2 mEffPosi;
		Vector2 mEffPosiGood;
		Vector2 mEffSize;
		Vector2 mVecInit;
		Vector2 mVecFin;
		
		void Start( )
		{
			// The stage gets the StateArray before anything calls into it, and the StateArray must
			// exist before StateMachineSetup registers states on it.
			arrState = new StateArray();
			mStage = new AmStage();
			mStage.arrTheState = arrState;
			
			
			Debug.Log("KickerMode>>>>>>>>>>>>>>>>>>>>>>>>>"+Ag.mgIsKick);
			// Forces kicker mode whatever value the previous scene left in Ag.mgIsKick;
			// KeeperChanged flips it later for the second half.
			Ag.mgIsKick = true;
				GameObject.Find("Sound").audio.volume= 0f;
				mPoint = 0;
				mNextTrun = 0;
				mMiss = 0;
				mPerfect = 0;
				mGood = 0;
				mResultPoint = false;	
				mSX = Ag.mgScrX;
				mSY = Ag.mgScrY;
				Ag.mgIsKick = true;
				mPageNum = 1;
				mKickerDirbar1 = (Texture2D)Resources.Load("UIsource/direction copy1");
				mKickerDirbar2= (Texture2D)Resources.Load("UIsource/direction copy2");
				// Kicker and keeper views use separate cameras, and KeeperChanged swaps which one
				// is enabled. The keeper UI camera starts disabled until WaitDir turns it on in
				// keeper mode.
				mKickViewCam = GameObject.Find ("MainControllView/CameraMain").gameObject.camera;
				mDefViewCam = GameObject.Find ("MainControllView/CameraDefn").gameObject.camera;
				mKeeperUICam = GameObject.Find ("UIRoot/Camera").gameObject.camera;
				
				mEffect = (Texture2D)Resources.Load ("UISource/LogIn/EFFECT_perfect");
				mEffect2 = (Texture2D)Resources.Load ("UISource/EFFECT_buildup");
				mMissTxr = (Texture2D)Resources.Load ("Effect/Text_Miss");
				mGoodTxr = (Texture2D)Resources.Load("Effect/Text_Good");
				mPrftTxr = (Texture2D)Resources.Load("Effect/Text_Perfect");
				mDirLight = GameObject.Find("DirLight").gameObject;
				mPlayer = GameObject.Find("backam").gameObject;
				mDeleveryBall = mPlayer.transform.FindChild("deleveryBall").gameObject;
				mPlayerKeeper = GameObject.Find("Keeper").gameObject;
				mAdv3 = GameObject.Find("Stadium/ADS").gameObject;
				
				mKeeperUICam.enabled = false;
				GameObject.Find("Sound").audio.volume= 0f;
				
				// Kick direction bars in the order LeftUp, RightUp, LeftDown, RightDown. MidPaus
				// and GameSkl refer to them by index, where index 1 is RightUp.
				arrGameDirBAr.Add(GameObject.Find("KickDirBar/LeftUp").gameObject);
				arrGameDirBAr.Add(GameObject.Find("KickDirBar/RightUp").gameObject);
				arrGameDirBAr.Add(GameObject.Find("KickDirBar/LeftDown").gameObject);
				arrGameDirBAr.Add(GameObject.Find("KickDirBar/RightDown").gameObject);
				KickerDirbar = GameObject.Find("TutUICam/GamdDirBar").gameObject;
				mBtnRetry = GameObject.Find("TutUICam/ReadyBtn").gameObject;
				mTutFinished = GameObject.Find("TutUICam/KeeperRetry").gameObject;
				mBallomText = GameObject.Find("TutUICam/malpungsung").gameObject;
				mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_1");
				mKickerInfo = GameObject.Find("TutUICam/KickerInfo").gameObject;
				mArrow = GameObject.Find("TutUICam/malpungsung/next_alam").gameObject;
				// Must run before any OnGUI draw, because the draw methods index arrTextureDirbar
				// directly.
				SetArrTexture();
				
				int arrKickerNum = Ag.mySelf.arrKicker.Count; 
				Ag.LogString("Num how much ??? many ??? "+arrKickerNum);
				// Should see a mySelf...
				StateMachineSetup();
				//Keeper..
				arrKeeperBarF.Add(GameObject.Find("KickerDirbarF/RightUP").gameObject);
				arrKeeperBarF.Add(GameObject.Find("KickerDirbarF/LeftUP").gameObject);
				arrKeeperBarF.Add(GameObject.Find("KickerDirbarF/RightDown").gameObject);
				arrKeeperBarF.Add(GameObject.Find("KickerDirbarF/LeftDown").gameObject);
				
				arrKeeperBarB.Add(GameObject.Find("KickerDirbarB/RightUP").gameObject);
				arrKeeperBarB.Add(GameObject.Find("KickerDirbarB/LeftUP").gameObject);
				arrKeeperBarB.Add(GameObject.Find("KickerDirbarB/RightDown").gameObject);
				arrKeeperBarB.Add(GameObject.Find("KickerDirbarB/LeftDown").gameObject);
				
				// Hides the kicker bar, the retry buttons and the info panel until the states that
				// use them show them again.
				KickerDirbar.SetActiveRecursively(false);
				mBtnRetry.SetActiveRecursively(false);
				mTutFinished.SetActiveRecursively(false);
				mKickerInfo.transform.renderer.enabled = false;
				
				//KeepTrail...
				mKpTrailL = mPlayerKeeper.transform.FindChild(mFoldNameL).gameObject;
				mKpTrailR = mPlayerKeeper.transform.FindChild(mFoldNameR).gameObject;
				// Reads the second kicker entry, so Ag.mySelf.arrKicker needs at least two items
				// or the indexer throws. This player's areas and zone widths drive the bars drawn
				// in OnGUI.
				mCurplayerObj = Ag.mySelf.GetPlayerUNOof( Ag.mySelf.arrKicker[1].mPlayerUNO);
				
		}
		
		
		public AmPlayer mCurplayerObj;
		
		void Update( )
		{
			// Runs the state machine first each frame, so the click handling below sees the state
			// it has just entered.
			arrState.DoAction();
			if(Ag.mgIsKick == true)
			{
				if(Input.GetMouseButtonDown(0))
				{
					Debug.Log(mPageNum);
					// In kicker mode a click turns the bubble page for the current state. In
					// PreGame, pages run up to 4, and reaching 4 hides the arrow and sets
					// mDidGameStart so PreGame can exit; from page 1, three clicks give 2, 3 and
					// 4.
					if(arrState.GetCurStateName() == "PreGame" && mPageNum < 5)
					{
						mPageNum++;
						mBallomText.animation.Play("malpung_ani");
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_"+
																mPageNum);
						if(mPageNum == 4){mArrow.transform.renderer.enabled = false; mDidGameStart = true;}										
					}
						
					// In these states the page stops rising at 5. The check against 6 still lets a
					// click at page 5 replay the bubble animation and set mDidGameStart.
					if(arrState.GetCurStateName() == "GamdDir" && mPageNum < 6)
					{
						mBallomText.animation.Play("malpung_ani");
						if(mPageNum < 5)
							mPageNum++;
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_"+
														mPageNum);
						mDidGameStart = true;										
					}		
						
					if(arrState.GetCurStateName() == "MidPaus" && mPageNum < 6)
					{
						mBallomText.animation.Play("malpung_ani");
						if(mPageNum < 5)
							mPageNum++;
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_"+
																	mPageNum);
						mDidGameStart = true;										
					}
					
					if(arrState.GetCurStateName() == "AnimaPlay" && mPageNum < 6)
					{
						mBallomText.animation.Play("malpung_ani");
						if(mPageNum < 5)
							mPageNum++;
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_"+
																	mPageNum);
						mDidGameStart = true;										
					}
						
					if(arrState.GetCurStateName() == "BeforChanged" && mPageNum < 6)
					{
						mBallomText.animation.Play("malpung_ani");
						if(mPageNum < 5)
							mPageNum++;
						mDidGameStart = true;										
					}
				}//if click
			
			}else{
				// The keeper's drag in GameDir: press and release positions feed DirectionDrag.
				if(Input.GetMouseButtonDown(0) && arrState.GetCurStateName() == "GameDir")
				{	mVecInit = Input.mousePosition; mDidDragStarted = true; }
				// A release after a press that began in GameDir closes the drag, and DirectionDrag
				// turns the press and release points into a quadrant.
				if(Input.GetMouseButtonUp(0) && mDidDragStarted)
				{	mVecFin = Input.mousePosition; DirectionDrag(); }
				if(Input.GetMouseButtonDown(0))
				{

					// Keeper mode: KeeperChanged set page 7, so one click reaches 8, which hides
					// the arrow and, with mDidGameStart set, lets PreGame exit.
					if(arrState.GetCurStateName() == "PreGame" && mPageNum < 8)
					{
						mBallomText.animation.Play("malpung_ani");
						if(mPageNum < 8)
						 	mPageNum++;
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_"+mPageNum);
						if(mPageNum == 8){mArrow.transform.renderer.enabled = false; }
						mDidGameStart = true;										
					}
						// Runs only while mGameDir is true, that is after the WaitAndPrint hint.
						// Page 10 switches on the kicker info hint. Page 11 resets the direction
						// to 0, arms mDidDragStart and shows all dimmed bars so the next drag can
						// end GameDir. Clicks at page 11 rerun that block, which re-arms dragging
						// after MidPaus sends the player back.
						if (arrState.GetCurStateName() == "GameDir" && mPageNum < 12 && mGameDir == true)
					{
						Debug.Log(mPageNum);
						if(mPageNum < 11)
						{
							mPageNum++;
							mBallomText.animation.Play("malpung_ani");
						}
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_"+
																mPageNum);
						if(mPageNum == 10){mKickerInfo.GetComponent<KickerInfo>().mFlag = true;}
						if(mPageNum == 11)
						{
							
							mstatusBar = true;
							Ag.mgDirection = 0;
							mKickerInfo.GetComponent<KickerInfo>().mFlag = false;
							mDidDragStart = true;
							mArrow.transform.renderer.enabled = false;
							DragPosition(true);								
							
						 			
						}
											
					}
						
					// 내가 직접 찬다구..
					if (arrState.GetCurStateName() == "WaitSkill" && mPageNum < 14)
					{
						mBallomText.animation.Play("malpung_ani");
						if(mPageNum < 14)
						 	mPageNum++;
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_"+
															mPageNum);
						if(mPageNum == 14 ){mDidGameStart = true;}										
					}
					// Starting from page 16, set by ShowRetryAgain, three clicks reach 19. There
					// the retry and finish buttons appear and the bubble gets a plain background.
					if (arrState.GetCurStateName() == "ShowRetryAgain" && mPageNum < 19)
					{
				
						mBallomText.animation.Play("malpung_ani");
						if(mPageNum < 19)
						 	mPageNum++;
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_"+
																	mPageNum);
						mDidGameStart = true;	
						if(mPageNum == 19)
						{	mBtnRetry.SetActiveRecursively (true); 
							mTutFinished.SetActiveRecursively (true);
							mBallomText.renderer.material.mainTexture = (Texture2D)Resources.Load("260_Tutorial/UI/malpung");
							mArrow.transform.renderer.enabled = false;
						}				
					}
					// Both returns end Update right after click handling; no code follows them.
					return;
				}// if button
				return;
			}//(Ag.mgIsKick == true)
		}
		
		void OnGUI()
		{

			if(mStatusSillBar == true)
				statusSkill();
			if(mStatusSkillSound == true)
				SkillSound();
			// Only one touch is taken until something clears mStage.mIsTouched, which AftPaus
			// does. The time is stored before TouchProcess so the hit effect in DrawGameSkill is
			// timed from this touch.
			if(mStage.mIsTouched == false && Input.touchCount > 0)
			{
				mStartTime = Time.timeSinceLevelLoad;
				if(mStage.TouchProcess() == true) {    // UI is updated on TouchProcess
					// In GameSkl the cursor position on the bar becomes the grade in Ag.mgSkill;
					// SkillSound and DrawGameSkill treat 0, 1 and 2 as miss, good and perfect.
					// Setting the sound flag makes the next OnGUI pass play it.
					if(arrState.GetCurStateName() == "GameSkl")
					{
						Ag.mgSkill = mCurplayerObj.GetPosition( mStage.mCursorPosition );
						mStatusSkillSound = true;
					}
					mCurplayerObj.GetPosition( mStage.mCursorPosition );
					// Returning skips the skill-bar draw for the frame that took the touch.
					return;
				}
			}
			
			if(mStage.WillDrawSkill() == true) {
				DrawGameSkill();
			}
			
			
		}
		
		/// <summary>
		/// Turns the keeper's drag into a quadrant code in Ag.mgDirection. Drags shorter than a
		/// tenth of the screen width are ignored and leave mDidDragStarted set, so a later release
		/// can still finish the drag; with Ag.mgScrX 1280 the drag must reach 128 pixels.
		/// </summary>
		void DirectionDrag()
		{
			
			float distance = Mathf.Sqrt (Mathf.Pow(mVecInit.y-mVecFin.y,2) + Mathf.Pow(mVecInit.x-mVecFin.x,2));
			if(distance < 0.1*Ag.mgScrX)
				return;

			Vector2 mVecSub = mVecFin-mVecInit;

			// Input.mousePosition has y growing upward, so 1 is up-right, 2 up-left, 3 down-right
			// and 4 down-left. A zero x or y component counts as left or down.
			int direction;
			if (mVecSub.x > 0)
			{
				if(mVecSub.y > 0)
					direction = 1;
				else direction = 3;
			}
			else
			{	if(mVecSub.y > 0)
					direction = 2;
				else direction = 4;	

			}
			Ag.mgDirection = (byte)direction;
			mDidDragStarted = false;
			mStage.TouchProcess();
			if(mstatusBar == true)
				SetPlayerDir2();
			
		}

		
		/// <summary>
		/// Tints the background sprite of the list entry at BtnNum blue and every other entry
		/// white; a BtnNum outside the list leaves them all white.
		/// </summary>
		void SelectedBarRender (int BtnNum)
		{
			int listCount;
			listCount = arrPlayerList.Count;
		
			
			for (int i = 0; i < listCount; i++)
			{	
				mUisprite = arrPlayerList[i].mBGimg.GetComponent<UISprite> ();
				if(BtnNum == i)
				{
					mUisprite.color = new Color(0.14f,0.67f,1);
				
				}
				else
				{
					mUisprite.color = new Color(1,1,1);
				}
			}
		}
		
		void BackBtn()
		{
			Application.LoadLevel ("StartMenu");
		}
		
		
		void IntroAni()
		{
			mIntroCam.animation.Play ("KickIntro2");
			
			Debug.Log("KickerAnimation");
			
			mPlayer.animation.Play("ballmove");
		}
		
		/// <summary>
		/// Reports event 2 through Ac.EventDone and frees unused assets before starting the
		/// asynchronous load of StartMenu.
		/// </summary>
		void ResultQuit()
		{
				Ac.EventDone(2);
				Resources.UnloadUnusedAssets (); 
				StartCoroutine (Start1());
		}
		IEnumerator Start1()
		{
				// The loading bar is switched on after the load has started, and the coroutine
				// then waits on the operation until the scene has loaded.
				AsyncOperation async = Application.LoadLevelAsync("StartMenu");
				Debug.Log ("Loading complete");
				GameObject.Find ("LodingBar").GetComponent<LodingBar>().mLodingActive = true;	
				yield return async;
				Debug.Log ("Loading complete");

		}
	
	
		/// <summary>
		/// Reloading the scene resets every field, so the tutorial restarts from Init in kicker
		/// mode.
		/// </summary>
		void ResultRetry()
		{
			Application.LoadLevel("Tutorial");
		}
		/// <summary>
		/// Places ball, camera and kicker at fixed starting poses for the current mode. The ball
		/// becomes a trigger without gravity so it stays on the spot until an animation moves it.
		/// PreGame calls this right after creating a new ball, which mKball must already refer to.
		/// </summary>
		void PreAni()
		{
			if(Ag.mgIsKick == true)
			{
				mKball.collider.isTrigger = true;
				mKball.rigidbody.useGravity = false;
				mKball.transform.position = new Vector3(0.4018516f,0.1229186f,-34.67670f);
				mKickViewCam.transform.localPosition = new Vector3(1.747605f,-1.808734f,-29.25965f);
				mKickViewCam.transform.eulerAngles = new Vector3(-7.490753f,182.9599f,0);
				mKickViewCam.fieldOfView = 37;
				mPlayer.transform.eulerAngles = new Vector3(0,180,0);
				mPlayer.transform.position = new Vector3(0.5916449f,0.04181996f,-34.25025f);
			}
			else
			{
				mKball.rigidbody.useGravity = false;
				mKball.collider.isTrigger = true;
				mKball.transform.position =  new Vector3(0.4018516f,0.1229186f,-34.67670f);
				mDefViewCam.transform.localPosition =new Vector3(0.8045616f,-1.196656f,-48.14809f);
				mDefViewCam.transform.eulerAngles = new Vector3(-3.844543f ,-11.05716f,0.8071289f);
				mDefViewCam.fieldOfView = 29;
				mPlayer.transform.eulerAngles = new Vector3(0,180,0);
				mPlayer.transform.position = new Vector3(0.5916449f,0.04181996f,-34.25025f);
			}
			
			mDeleveryBall.transform.position = new Vector3(1.350924f,1.283536f,-34.30703f);
			mPlayer.animation.Play("ballset01");
			mKball.animation.Play("PutBall");
			mPlayerKeeper.animation.Play("goalready_1");
		}
		
		/// <summary>
		/// Moves the kicker to the run-up end pose, facing the goal, and starts the kick camera
		/// animation.
		/// </summary>
		void AnimaPlay()
		{
			mKickViewCam.animation.Play("KickAni");
			mPlayer.transform.position = new Vector3(2.972845f,0.04181999f,-31.94141f);
			mPlayer.transform.eulerAngles = new Vector3(0,180,0);
		}
		
		/// <summary>
		/// Draws texture arrTextureDirbar[curCol2] over the stretch of the bar from sta to end,
		/// both on a 0–1000 scale. With mSX 1000, sta 250 and end 350: barX = 1000 × (0.38 +
		/// 0.479167 × 0.25) ≈ 499.8 and barW ≈ 47.9 pixels. Values outside 0–1000 draw past the bar
		/// ends.
		/// </summary>
		void DrawOneBar( int curCol2, int sta, int end)
		{
			float YStart = mSY * 0.873438f;
			float dy = mSY * 0.076563f;
		
			float scale = 1;
			float barX = scale * mSX * (DrawXStart + DrawXWidth * sta/1000.0f);
			float barW = scale * mSX * (DrawXWidth * (end-sta) /1000.0f);
			
			GUI.DrawTexture (new Rect(barX,YStart,barW,dy), arrTextureDirbar[curCol2], ScaleMode.StretchToFill,true);
			
		}
		
		/// <summary>
		/// Draws the pin texture at index 7 at the stage cursor position. Shifting left by half the
		/// 2.5 % pin width centres it on that position, and the pin reaches 2 % of screen height
		/// above the bar and 3 % below it.
		/// </summary>
		void DrawCursor()
		{

			float barSY = mSY * 0.873438f;
			float barHeight = mSY * 0.076563f;

			curPosi = mStage.GetCursorPosition();						
			
			var DrawCol = 7;
			var BigW = mSX * ( DrawXStart + DrawXWidth * curPosi/1000.0f);
			float DrawW2;
			float DrawH2;
			var DrawCorX= 0.025f;
			DrawW2 = mSX * DrawCorX;
			
			
			BigW = mSX * ( DrawXStart-0.5f*DrawCorX + DrawXWidth * curPosi/1000.0f);
			DrawH2 = 0.1f;
			GUI.DrawTexture(new Rect(BigW, barSY-mSY*0.02f, DrawW2 , barHeight+mSY*0.05f), arrTextureDirbar[DrawCol], ScaleMode.StretchToFill, true);
		}
		
		/// <summary>
		/// While touched, the cursor position picks Ag.mgDirection through the current player. It
		/// draws the frame (5) slightly larger than the bar, then the direction label (9), then
		/// each area of mCurplayerObj.arrArea, and finally the pin on top.
		/// </summary>
		void DrawGameDirection()
		{
			if(mStage.mIsTouched == true) // By User
				Ag.mgDirection = mCurplayerObj.GetPosition(mStage.mCursorPosition);

			
				float barSY = mSY * 0.873438f;
				float barHeight = mSY * 0.076563f;
				float DrawX = 1;
				GUI.DrawTexture(new Rect(mSX *(DrawXStart) - mSX*0.0067f, barSY-mSY*0.01f, mSX*DrawXWidth+mSX*0.0134f, barHeight+mSY*0.02f), 
						arrTextureDirbar[5], ScaleMode.StretchToFill, true);
			
			GUI.DrawTexture(new Rect(mSX *(DrawXStart), mSY*(DrawYStart)-mSY*0.045f,mSX*(0.125f), mSY*0.032774f), 
						arrTextureDirbar[9], ScaleMode.StretchToFill, true);
			
			// Each area entry is cast to int[] holding texture index, start and end. It needs at
			// least three values, or the cast or the indexing throws.
			int cnt = mCurplayerObj.arrArea.Count;
		
			for (int i = 0; i < cnt; i++)
			{
				int[] pk;
				pk = (int[])mCurplayerObj.arrArea[i];
				
				int curCol2;
				int sta;
				int end;
				
				curCol2 = pk[0];
				sta = pk[1];
				end = pk[2];
				
				DrawOneBar(curCol2, sta, end);					
			}// Draw Many Bar
			
			
			DrawCursor();
		}
		
		/// <summary>
		/// Draws the accuracy bar with good and perfect zones centred at 300 on the 0–1000 scale,
		/// then the pin and, after a touch, the grade effect and word. A null or empty area list
		/// skips all drawing.
		/// </summary>
		void DrawGameSkill()
		{
			if(mCurplayerObj.arrArea == null || mCurplayerObj.arrArea.Count == 0)
				return;
			
			float accRatio = 1f;
			float dx;
			float dy;
			dx = mSX * DrawXWidth;
			float barSY = mSY * 0.873438f;
			float barHeight = mSY * 0.076563f;
			float curPosi =  mStage.GetCursorPosition();
			float BigW = mSX * ( DrawXStart + DrawXWidth * curPosi/1000.0f);
			float cursorCenterY = mSY * 0.9f;
			
			float dt = Time.timeSinceLevelLoad - mStartTime;		// count the number of times
			float BigW2 = mSX * 0.1f;
			float DrawH2 = mSY * 0.2f;
			float EffCornerX = BigW - (BigW2 * 0.5f);
			float EffCornerY = cursorCenterY - (DrawH2 * 0.5f);
			float xC = mSX * 3;
			float yC = mSY * 3;
			GUI.DrawTexture(new Rect(mSX *(DrawXStart), mSY*(DrawYStart)-mSY*0.045f,mSX*(0.125f), mSY*0.032774f), 
						arrTextureDirbar[8], ScaleMode.StretchToFill, true);
			
			var x = mSX * 0.04375f;
			if(Ag.mgIsKick==true)
			{
				GUI.DrawTexture(new Rect(mSX *(DrawXStart) -  mSX*0.0067f, barSY-mSY*0.01f, dx+mSX*0.0134f, barHeight+mSY*0.02f), 
						arrTextureDirbar[5], ScaleMode.StretchToFill, true);
				GUI.DrawTexture (new Rect(mSX *(DrawXStart), barSY,dx, barHeight), arrTextureDirbar[6], ScaleMode.StretchToFill,true);// 은색바..
				
				// Zone width equals the player's value. With mGood 200 the good zone spans
				// 200–400, and with mPerfect 60 the perfect zone spans 270–330. The perfect zone
				// is drawn second so it sits on top.
				DrawOneBar(10,(int)(300.0f-mCurplayerObj.mGood*0.5), (int)(300.0f+mCurplayerObj.mGood*0.5) );
				DrawOneBar(11,(int)(300.0f-mCurplayerObj.mPerfect*0.5*accRatio), (int)(300.0f+mCurplayerObj.mPerfect*0.5*accRatio) );
			}else{
				// Keeper mode uses the keeper textures at indices 12–14 for the same layout.
				GUI.DrawTexture(new Rect(mSX *(DrawXStart) - mSX*0.0067f, barSY-mSY*0.01f, dx+mSX*0.0134f, barHeight+mSY*0.02f), 
						arrTextureDirbar[5], ScaleMode.StretchToFill, true);
				GUI.DrawTexture (new Rect(mSX *(DrawXStart), barSY,dx, barHeight), arrTextureDirbar[12], ScaleMode.StretchToFill,true);// 은색바..

				DrawOneBar(13,(int)(300.0f-mCurplayerObj.mGood*0.5), (int)(300.0f+mCurplayerObj.mGood*0.5) );
				DrawOneBar(14,(int)(300.0f-mCurplayerObj.mPerfect*0.5), (int)(300.0f+mCurplayerObj.mPerfect*0.5) );
			}
					
			if(mStage.WillDrawCursor() == true) 
			{
				
				DrawCursor();
			}

			// mStatusSillBar stays set, so OnGUI keeps calling statusSkill until AftPaus clears
			// it.
			if(mStage.mIsTouched == true)
			{
				mStatusSillBar = true;
				// The perfect effect grows by 2·dt·xC while its corner moves back by dt·xC, so it
				// stays centred on the cursor; with mSX 1000 and dt 0.1 it is 100 + 600 = 700
				// pixels wide. The good effect is half that size and grows around a fixed point a
				// quarter of BigW2 left of the cursor. Both draw only during the first 0.2 s.
				mEffPosi.Set( EffCornerX - (dt*xC), EffCornerY - (dt*yC));
				mEffPosiGood.Set( EffCornerX - (dt*xC*0.5f), EffCornerY - (dt*yC*0.5f));
				mEffSize.Set(BigW2+(dt*xC*2), DrawH2+(dt*yC*2));
				if(dt < 0.2 && Ag.mgSkill == 2)	
				{GUI.DrawTexture(new Rect(mEffPosi.x, mEffPosi.y, mEffSize.x , mEffSize.y),
					 mEffect, ScaleMode.StretchToFill, true);
				}
				
				if(dt < 0.2 && Ag.mgSkill == 1)	
				{GUI.DrawTexture(new Rect(mEffPosiGood.x, mEffPosiGood.y, mEffSize.x*0.5f , mEffSize.y*0.5f), 
					mEffect2, ScaleMode.StretchToFill, true);
				}
					// Any grade other than 1 or 2 shows the miss word.
					Texture2D mChosenTex = mMissTxr;
				if(Ag.mgSkill == 1)
				{
					mChosenTex = mGoodTxr;
				}
				if(Ag.mgSkill == 2)
				{
					mChosenTex = mPrftTxr;
				}
					
				GUI.DrawTexture(new Rect(mSX*0.52f,mSY*0.75f,mSX*0.2f,mSY * 0.067f), 
						mChosenTex, ScaleMode.StretchToFill, true);
			}// is touched
	
		}
		
		
		/// <summary>
		/// Picks a prefix by mode and a colour suffix by Ag.mgDirection; 0 and unknown values fall
		/// to "_Yellow".
		/// </summary>
		void SetStatusBar ()
		{
		
			string tType = "";

			if(Ag.mgIsKick == true)
				tType = "Arrow";
			else
				tType = "Jum";
			
			string dType = "";
			switch(Ag.mgDirection)
			{
				case 1: 	dType="_Blue";				break;
				case 2: 	dType="_Red";				break;
				case 3:	dType="_Sky";				break;
				case 4:	dType="_Yellow";			break;
				default:					dType="_Yellow";			break;
			}
			
			if(Ag.mgDirection == 0)
				return;
		}
		/// <summary>
		/// Maps Ag.mgSkill 0, 1 and 2 to effect sound names, and any other value passes an empty
		/// name. Clearing the flag afterwards makes the sound play once per touch.
		/// </summary>
		void SkillSound()
		{
			string skillTs = string.Empty;
			switch (Ag.mgSkill)
			{
				case 0: skillTs = "Bad" ; break;
				case 1: skillTs = "Good"; break;
				case 2: skillTs = "Perfect"; break;
			}
#region ssdk
			SoundManager.Instance.Play_Effect_Sound( skillTs );
#endregion
			mStatusSkillSound = false;
		}
		
		/// <summary>
		/// Shows or hides all four kick direction bars together.
		/// </summary>
		void SetKickerDir(bool dir)		//Draging....관련 메서드...
		{
			arrGameDirBAr[0].transform.renderer.enabled = dir;
			arrGameDirBAr[1].transform.renderer.enabled = dir;
			arrGameDirBAr[2].transform.renderer.enabled = dir;
			arrGameDirBAr[3].transform.renderer.enabled = dir;
		}
		
		
		/// <summary>
		/// Applies to keeper mode only. Direction d turns on front bar d-1 and the back bars at
		/// every other index, so the chosen corner stands out; direction 0 shows all back bars and
		/// no front bar. When mDidDragStart is armed, directions 1–4 also set mDidGameStart so
		/// GameDir can exit.
		/// </summary>
		void SetPlayerDir2()			// You need to see it...
		{
			if(Ag.mgIsKick == true)
			{
			}else {
				if(Ag.mgDirection == 0)
					DragPosition(true);
				DragPositionF(false);
				if(Ag.mgDirection == 1)
				{
					arrKeeperBarF[0].transform.renderer.enabled = true;
					arrKeeperBarF[1].transform.renderer.enabled = false;
					arrKeeperBarF[2].transform.renderer.enabled = false;
					arrKeeperBarF[3].transform.renderer.enabled = false;
					arrKeeperBarB[0].transform.renderer.enabled = false;
					arrKeeperBarB[1].transform.renderer.enabled = true;
					arrKeeperBarB[2].transform.renderer.enabled = true;
					arrKeeperBarB[3].transform.renderer.enabled = true;
					if(mDidDragStart == true)
						mDidGameStart = true;
				}
				if(Ag.mgDirection == 2)
				{
					arrKeeperBarF[0].transform.renderer.enabled = false;
					arrKeeperBarF[1].transform.renderer.enabled = true;
					arrKeeperBarF[2].transform.renderer.enabled = false;
					arrKeeperBarF[3].transform.renderer.enabled = false;
					arrKeeperBarB[0].transform.renderer.enabled = true;
					arrKeeperBarB[1].transform.renderer.enabled = false;
					arrKeeperBarB[2].transform.renderer.enabled = true;
					arrKeeperBarB[3].transform.renderer.enabled = true;
					if(mDidDragStart == true)
						mDidGameStart = true;	
				}
				if(Ag.mgDirection == 3)
				{
					arrKeeperBarF[0].transform.renderer.enabled = false;
					arrKeeperBarF[1].transform.renderer.enabled = false;
					arrKeeperBarF[2].transform.renderer.enabled = true;
					arrKeeperBarF[3].transform.renderer.enabled = false;
					arrKeeperBarB[0].transform.renderer.enabled = true;
					arrKeeperBarB[1].transform.renderer.enabled = true;
					arrKeeperBarB[2].transform.renderer.enabled = false;
					arrKeeperBarB[3].transform.renderer.enabled = true;
					if(mDidDragStart == true)
						mDidGameStart = true;
				}
				if(Ag.mgDirection == 4)
				{
					arrKeeperBarF[0].transform.renderer.enabled = false;
					arrKeeperBarF[1].transform.renderer.enabled = false;
					arrKeeperBarF[2].transform.renderer.enabled = false;
					arrKeeperBarF[3].transform.renderer.enabled = true;
					arrKeeperBarB[0].transform.renderer.enabled = true;
					arrKeeperBarB[1].transform.renderer.enabled = true;
					arrKeeperBarB[2].transform.renderer.enabled = true;
					arrKeeperBarB[3].transform.renderer.enabled = false;
					if(mDidDragStart == true)
						mDidGameStart = true;
				}
				
			}
		}
			
		void GotoMenu()
		{
			Application.LoadLevel("Tutorial");
				
		}
		
		/// <summary>
		/// Shows or hides the four back keeper bars. Start must have filled the list, because the
		/// loop always reads four entries.
		/// </summary>
		void DragPosition(bool flag)		//You need to be checked
		{
			for (int i = 0; i<4; i++)
			{
				arrKeeperBarB[i].transform.renderer.enabled = flag;	
			}
			
		}
			
		/// <summary>
		/// Shows or hides the four front keeper bars, with the same four-entry requirement.
		/// </summary>
		void DragPositionF(bool Flag1)
		{
			for (int i = 0; i<4; i++)
			{
				arrKeeperBarF[i].transform.renderer.enabled = Flag1;
			}
		}
		
		/// <summary>
		/// Only a perfect grade changes anything here: it turns on the ball trail in kicker mode or
		/// both keeper hand trails in keeper mode. PosInit and KeeperChanged turn the ball trail
		/// off again.
		/// </summary>
		void statusSkill()
		{
			if(Ag.mgIsKick==true)
			{
				if(Ag.mgSkill == 0)
				{
				
				}
				if(Ag.mgSkill == 1)
				{
				}
				if(Ag.mgSkill == 2)
				{
					mKball.GetComponent<TrailRenderer>().enabled = true;
				}
			}else{
				if(Ag.mgSkill == 0)
				{
				
				}
				if(Ag.mgSkill == 1)
				{
				}
				if(Ag.mgSkill == 2)
				{
				
					mKpTrailL.GetComponent<TrailRenderer>().enabled = true;
					mKpTrailR.GetComponent<TrailRenderer>().enabled = true;
				
				}
			}
		}
			
		
		/// <summary>
		/// The Add order sets the indices the draw methods use: 5 bar frame, 6 kicker bar, 7 pin, 8
		/// accuracy label, 9 direction label, 10 and 11 kicker good and perfect zones, 12 keeper
		/// bar, 13 and 14 keeper good and perfect zones. Inserting or reordering entries shifts all
		/// of them.
		/// </summary>
		void SetArrTexture()
		{
				
				arrTextureDirbar.Add (Resources.Load ("UIsource/Accurucy_Bar_KEEPER_ballPoint") as Texture2D);		// 회색
				arrTextureDirbar.Add (Resources.Load ("UIsource/DirectBarLU") as Texture2D);  				// KickUpLeft
				arrTextureDirbar.Add (Resources.Load ("UIsource/DirectBarRU") as Texture2D);  				// KickUpRight
				arrTextureDirbar.Add (Resources.Load ("UIsource/DirectBarLD") as Texture2D);  				// KickLowerLeft
				arrTextureDirbar.Add (Resources.Load ("UIsource/DirectBarRD") as Texture2D);  				// KickLowerRight
				arrTextureDirbar.Add (Resources.Load ("UIsource/GamePlayUI/Accurucy_Bar_Back") as Texture2D);  		// Kicker GameBar Background				
				arrTextureDirbar.Add (Resources.Load ("UIsource/GamePlayUI/Accurucy_Bar_KICKER2") as Texture2D);  	// Kicker GameBar	Cursor
				arrTextureDirbar.Add (Resources.Load ("UIsource/GamePlayUI/Pin") as Texture2D);						// Kicker GameBar Pin				
				arrTextureDirbar.Add (Resources.Load ("UIsource/Word_Accuracy") as Texture2D);				// Kicker 정확도...
				arrTextureDirbar.Add (Resources.Load ("UIsource/Word_Direction") as Texture2D);				// Kicker Game Direction
				arrTextureDirbar.Add (Resources.Load ("UIsource/Kicker_GKBAR") as Texture2D);				// Kicker_GKBAR
				arrTextureDirbar.Add (Resources.Load ("UIsource/Super_MiracleBar") as Texture2D);			// Super_MiracleBar
			
				arrTextureDirbar.Add (Resources.Load ("UIsource/GamePlayUI/Accurucy_Bar_Keeper2") as Texture2D);		// Keeper Cursor	
				arrTextureDirbar.Add (Resources.Load ("UIsource/Keeper_GDBAR") as Texture2D);// 키퍼 방향 바
				arrTextureDirbar.Add (Resources.Load ("UIsource/Super_MiracleBar") as Texture2D);			// A1 Keeper GameBar Background
		}// end of arrTexture;
		
		/// <summary>
		/// Starts the camera, ball, kicker and keeper animations chosen by mode and Ag.mgSkill. In
		/// kicker mode grades 0 and 1 share the kick and keeper animations and differ only in ball
		/// path. In keeper mode, grade 0 starts only the camera animation.
		/// </summary>
		void GamePlayAni()
		{
			mPlayer.transform.position = new Vector3(2.972845f,0.04181999f,-31.94141f);
				if(Ag.mgIsKick == true )
				{
					mKickViewCam.animation.Play("KickAni");

					if(Ag.mgSkill == 0)	//마구찬다정도 
					{
						mKball.animation.Play("B_BUL_DD");
						mPlayer.animation.Play("Kick01");
						mPlayerKeeper.animation.Play ("GKRM01");
					}
					if(Ag.mgSkill == 1)	// 완전강하지는 않음
					{
						mKball.animation.Play("B_BUOHL_G");
						mPlayer.animation.Play("Kick01");
						mPlayerKeeper.animation.Play ("GKRM01");
					}
					if(Ag.mgSkill == 2)	// 킥스킬
					{
						mKball.animation.Play("B_BUOHL_G_K2");
						mPlayer.animation.Play("Kick02");
						mPlayerKeeper.animation.Play ("GKRM02");
					}
				}
				else
				{
					mDefViewCam.animation.Play("KeeperAni");
					//targetObj DeffenceCam Ai 키퍼 카메라
					if(Ag.mgSkill == 1)	// 키퍼세이브,...
					{
											
						mKball.animation.Play("B_BUTHL_S");
						mPlayer.animation.Play("Kick01");
						mPlayerKeeper.animation.Play ("BUTHL");
					}
					if(Ag.mgSkill == 2)	// 키퍼세이브 실패한 Play Perfect  
					{
						mKball.animation.Play("B_BUTHLM_S_K2");
						mPlayer.animation.Play("Kick02");		// Fail_Player in the Keeper..Attack
						mPlayerKeeper.animation.Play ("BUTHLM_K2");
					}
					// Ball move,FailPlayer Move..
				}
		}
		
		
		void ReadyToNext()
		{
		}
		void BtnQuit()
		{
			
			
		}
		
		/// <summary>
		/// Registers the named states; the entry actions, exit conditions and exit actions after
		/// each AddAMember are written for the member just added. Besides exit conditions, states
		/// jump with SetStateWithNameOf: MidPaus back to GameDir, AftPaus back to GameSkl on a
		/// miss, and KeeperChanged to PreGame for the keeper half or to ShowRetryAgain on the
		/// second pass.
		/// </summary>
		void StateMachineSetup ()
		{
			arrState.AddAMember("Init", 0.0f, "Normal");
			// mDidGameStart starts true, so Init leaves on its first check.
			arrState.AddExitCondition(() => {return mDidGameStart;});

			
			arrState.AddAMember("PreGame", 0.0f, "Normal");
			// Each round creates a new ball from the prefab, and PreAni must run after Instantiate
			// because it positions mKball. Clearing mDidGameStart holds PreGame until clicks reach
			// its last page.
			arrState.AddEntryAction(() =>{
				mStage.InitCursorMove( 0.8f, 800.0f );
				Destroy(mKball);
				mKball = (GameObject) Instantiate(Resources.Load ("prefeb_Polygon/Ball"));
				PreAni(); 
				mDidGameStart = false;
			});
			arrState.AddExitCondition(() => {return mDidGameStart;});
		
			
			
			
			arrState.AddAMember("PosInit", 2.0f, "Normal");
			// Resets the ball that PreGame created: trail off, back on the spot, trigger without
			// gravity, and visible.
			arrState.AddEntryAction(()=>{
				mKball.GetComponent<TrailRenderer>().enabled = false;
				mStage.InitCursorMove( 0.8f, 800.0f );
				mKball.collider.isTrigger = true;
				mKball.rigidbody.useGravity = false;
				mKball.transform.localPosition = new Vector3(0.4018516f,0.1229186f,-34.67670f);
				mKball.transform.renderer.enabled = true;
			});
			arrState.AddExitAction(()=>{});
			
			
			arrState.AddAMember("WaitDir",0.1f,"Normal");
			// In keeper mode GameDir page clicks stay blocked (mGameDir false) until the hint
			// coroutine, and the keeper UI camera and info panel come on.
			arrState.AddEntryAction(()=>{
				if(Ag.mgIsKick == true)
				{
					mBallomText.transform.renderer.enabled = false;
				}else{	
					mBallomText.transform.renderer.enabled = false;
					mGameDir = false;				
					mArrow.transform.renderer.enabled = false;
					DragPositionF(false);
					
					DragPosition(false);
					 mKeeperUICam.enabled = true;
					 mKickerInfo.transform.renderer.enabled = true;
				}
				
				
			});
			// Shows the dimmed keeper bars on leaving, in either mode.
			arrState.AddExitAction(()=>{
					DragPosition(true);
			});
						
			
			arrState.AddAMember("GameDir",2.0f,"Normal");
			arrState.AddEntryAction(()=>{
				mDidGameStart = false;
				Debug.Log("GameDir>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>!!!!!!!");
				if(Ag.mgIsKick == true)
				{
					KickerDirbar.SetActiveRecursively(true);
					KickerDirbar.transform.FindChild("Pin").animation.Play("BarAnimation");
					SoundManager.Instance.Play_Effect_Sound("BarMoving_01");
					GameObject.Find("TutUICam/finger").animation.Play();
				}else{
					// The hint coroutine starts only on the first keeper entry, and mstatusBar
					// lets drags light the bars from here on.
					if(mKPDirFlag == true)
						StartCoroutine(WaitAndPrint(5f));
					mKPDirFlag = false;
					mstatusBar = true;
				}

			});
			// The kicker passes straight through. The keeper stays until a drag with mDidDragStart
			// armed sets mDidGameStart.
			arrState.AddExitCondition(()=>{
				 if(Ag.mgIsKick == true)
				{
					
					return true;
				}
				else
			{		return  mDidGameStart;}
			});
			
			arrState.AddAMember("BeforMidPaus",0.0f,"Normal");
			arrState.AddEntryAction(()=>{
			});
			arrState.AddExitCondition(()=>{
				 if(Ag.mgIsKick == true)
				{
					return true;
				}else{
					
					return true;
				}
			});
			
			
			
			arrState.AddAMember("MidPaus",2.0f,"Normal");
			arrState.AddEntryAction(()=>
			{
				mDidDragStart = false;
					if(Ag.mgIsKick == true)
					{
						
						// Kicker: only the RightUp bar (index 1) stays, with the second direction
						// texture and its animation.
						arrGameDirBAr[0].active = false;
						arrGameDirBAr[2].active = false;
						arrGameDirBAr[3].active = false;
						arrGameDirBAr[1].transform.renderer.material.mainTexture = mKickerDirbar2;
						arrGameDirBAr[1].animation.Play("kickdirec2");
						
					}else	// if keeper...
					{
					
					// Keeper: only direction 2, an up-left drag, is accepted; it shows page 13 and
					// sets mDidGameStart. Any other direction shows page 12, resets to the dimmed
					// bars and sends the state back to GameDir. There a click at page 11 re-arms
					// dragging, since mDidDragStart was just cleared.
					if(Ag.mgDirection == 2)
					{
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_13");
						mBallomText.animation.Play();
						mDidGameStart = true;
						mstatusBar = false;
					}else{
						
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_12");
						mBallomText.animation.Play();
						DragPositionF(false);
						DragPosition(false);
						DragPosition(true);
						arrState.SetStateWithNameOf("GameDir");
					}
					}
				
			});
			arrState.AddExitCondition(()=>{
					if(Ag.mgIsKick == true)
				{
					return true;
				}else{					
					return mDidGameStart;
				}
			});
			arrState.AddExitAction(()=>{
				if(Ag.mgIsKick == true)
				{
					GameObject.Find("TutUICam/finger").active = false;
				}
			});
			
			arrState.AddAMember("BeforGameskl",3.0f,"Normal");
			// Sets the page to 5 for the kicker or 14 for the keeper, so later clicks continue
			// from there.
			arrState.AddEntryAction(()=>{
				mKickerInfo.transform.renderer.enabled = false;
					if(Ag.mgIsKick == true)
					{
						KickerDirbar.SetActiveRecursively(false);
						mBallomText.transform.renderer.enabled = true;
						mBallomText.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_5");
						mBallomText.animation.Play();
						mPageNum = 5;
					}else{
							DragPosition(false);
						mBallomText.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_14");
						mBallomText.animation.Play();
						mPageNum = 14;
					}
			});
			arrState.AddExitAction (()=>{
				if(Ag.mgIsKick == true)
				{
					mBallomText.transform.renderer.enabled = false;
				}
				else
				{	
				
					mBallomText.transform.renderer.enabled = false;		
									
				}
			});
			
			arrState.AddAMember("WaitTime",2.0f,"Normal");
			arrState.AddEntryAction (()=>{
			});
			arrState.AddAMember("GameSkl",2.0f,"Normal");
			// Kicker: hides the last direction bar and calls SetSkillPositions with the perfect
			// setting from Ag.mySelf before the accuracy round. In both modes the cursor then
			// restarts with 300 as the second argument instead of 800.
			arrState.AddEntryAction(()=>{
				if(Ag.mgIsKick == true)
				{
					arrGameDirBAr[1].active = false;
					mCurplayerObj.SetSkillPositions(false, Ag.mySelf.IsPerfectOn());
				
					KickerDirbar.SetActiveRecursively(false);
				}else{
				}

					mStage.InitCursorMove( 0.8f, 300.0f );
					SoundManager.Instance.Play_Effect_Sound("BarMoving_01");			
			});
			arrState.AddAMember("AftPaus", 0.0f, "Normal");
			// A miss (grade 0) shows the miss page and jumps back to GameSkl for another try; good
			// or perfect shows its page and sets mDidGameStart to move on. Clearing mIsTouched at
			// the end lets OnGUI take a new touch, and clearing mStatusSillBar stops statusSkill.
			arrState.AddEntryAction(()=>{
				mBallomText.renderer.enabled = true;
				mDidGameStart = false;	
				if(Ag.mgIsKick == true)
				{
					if(Ag.mgSkill == 0)	//마구찬다정도 
					{
						
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_6_miss");
						mBallomText.animation.Play();
						arrState.SetStateWithNameOf("GameSkl");
					}
					if(Ag.mgSkill == 1)	// 완전강하지는 않음
					{
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_6_good");
						mBallomText.animation.Play();
						mDidGameStart = true;
					}
					if(Ag.mgSkill == 2)	// 킥스킬
					{
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_6_Perfect");
						mBallomText.animation.Play();
						mDidGameStart = true;
					}
				}else{		//1티어 
						DragPosition(false);
					if(Ag.mgSkill == 0)	//마구찬다정도 
					{
						
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_15_miss");
						mBallomText.animation.Play();
						arrState.SetStateWithNameOf("GameSkl");
					}
					if(Ag.mgSkill == 1)	// 완전강하지는 않음
					{
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_15_good");
						mBallomText.animation.Play();
						mDidGameStart = true;
					}
					if(Ag.mgSkill == 2)	// 킥스킬
					{
						mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_15_Perfect");
						mBallomText.animation.Play();
						mDidGameStart = true;
					}
				
				}
				
				mstatusBar = false;
				mStage.mIsTouched = mStatusSillBar = false;
			});
			arrState.AddExitCondition(()=>{return mDidGameStart;});
			arrState.AddAMember("Whisltle",2.0f,"Normal");
			arrState.AddEntryAction(()=>{
				SoundManager.Instance.Play_Effect_Sound("whistle");	
			});
			
			
			arrState.AddAMember("AnimaPlay",7.0f,"Normal");	//별게 다 들어 있음. 
			// Hides the bubble, sets keeper page 16 and plays the kick through GamePlayAni using
			// Ag.mgSkill.
			arrState.AddEntryAction(()=>{
				if(Ag.mgIsKick == true)
				mBallomText.renderer.enabled = false;
				else	{	
					mPageNum = 16;
					DragPositionF(false);
					mBallomText.renderer.enabled = false;
					}
				mDidGameStart = false;
				GamePlayAni();
				Debug.Log("Ag.skill>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+Ag.mgSkill+"Ag.skill>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>>"+Ag.mgDirection);
			});
			
			arrState.AddAMember("KeeperChanged",3.0f,"Normal");
			// First pass: switches to the keeper half by turning the kick camera off and the
			// defence camera on, setting Ag.mgIsKick to false and page 7, then returning to
			// PreGame. Second pass: goes straight to ShowRetryAgain.
			arrState.AddEntryAction(()=>{
			if(mTutorStartAlready == true)
			{
				arrState.SetStateWithNameOf("ShowRetryAgain");
				return;
			}
				mKball.GetComponent<TrailRenderer>().enabled = false;
				mBallomText.renderer.enabled = true;
				mBallomText.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_7");
				mBallomText.animation.Play();
				mArrow.transform.renderer.enabled = true;
				mTutorStartAlready = true;

							
					mKickViewCam.enabled = false;
					mDefViewCam.enabled = true;
					
					Ag.mgIsKick = false;
						if(Ag.mgIsKick == true)
							mPageNum = 7;
						else mPageNum  =7;
					arrState.SetStateWithNameOf ("PreGame");
				
			});
			arrState.AddAMember("ShowRetryAgain", 0f,"Normal");
			// Shows page 16 with the arrow. Update's ShowRetryAgain clicks then take it to 19 and
			// the retry buttons.
			arrState.AddEntryAction(()=>{
			mBallomText.renderer.enabled = true;
			mArrow.transform.renderer.enabled = true;
			mBallomText.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_16");
			mBallomText.animation.Play();
			mPageNum = 16;
			});
			
			
			arrState.SetSerialExitMember( false );
			// Starts at Init, whose exit passes at once because mDidGameStart is true.
			arrState.SetStateWithNameOf ("Init");

		}// Start

		/// <summary>
		/// After waitTime seconds, shows hint page 9 and hides both keeper bar sets. It re-enables
		/// GameDir page clicks through mGameDir and clears mstatusBar, so drags light no bars until
		/// page 11 sets it again.
		/// </summary>
		IEnumerator WaitAndPrint(float waitTime) {
		    yield return new WaitForSeconds(waitTime);   
			mBallomText.renderer.enabled = true;
			mArrow.transform.renderer.enabled = true;
			mBallomText.transform.renderer.material.mainTexture = AgUtil.GetMessage("260_Tutorial/UI","tutorial_speech_9");
			mBallomText.animation.Play();
			mPageNum = 9;
			DragPosition(false);
			DragPositionF(false);
			mGameDir = true;
			mstatusBar = false;
		}
}
