/*
 * Drives the network connection and login flow for every scene as a named-state machine
 * (StateArray). Start adds shared states, then FBwork for IOS and DRD or PCwork for OSX adds the
 * login chain and parks the machine in "Rest". Update runs the machine, watches the network
 * thread's progress counter, shows the wait indicator, restarts after network errors and applies
 * any state name posted in Ag.mFBOrder. OnGUI refreshes the cached current-state and world-state
 * names that Update and the exit conditions read, then draws popups. The pause and quit hooks
 * force the "Resume" state, which blocks watchdog and error restarts until its OK button runs
 * ExceptionProcess.
 */
using UnityEngine;

public class AgNet4EveryScene : MonoBehaviour {
	
	public GUIStyle	mGuiSty;
	private AmUI 	myGUI;

	private string 	mDebugMsg;
	
	/// <summary>
	/// Current state name, refreshed in OnGUI and ExceptionProcess; Update reads this cached copy,
	/// so it can lag the machine by a frame.
	/// </summary>
	private string  mCurStt;
	/// <summary>
	/// World state cached in OnGUI; the ThreadStart exit condition waits for it to read "NetOn".
	/// </summary>
	private string 	mWldStt;

	private StateArray 		mState;
	/// <summary>
	/// Profile-picture download started when FetchID exits; CheckServerID and Login copy its
	/// texture into Ag.mgFBphoto.
	/// </summary>
	private WWW 			mWWWobj;

	/// <summary>
	/// Frame counter that paces Update: watchdog every 60 frames, common checks every 5.
	/// </summary>
	private int 	mCount;
	/// <summary>
	/// Ag.net.mAccumCounter as seen by the previous ThreadWatch; an unchanged value means the
	/// network thread made no progress.
	/// </summary>
	private long 	mThreadCnt;
	private AgTime	mTimer;
	private float	mTimeChk;
	
	public GUISkin mNetworkSkin;
	
	private GameObject 	mLodingBar;
	private GameObject	mServerLoginBar;
	
	private Camera mLodingCam;
	private Texture2D	mLoading;
	private Texture2D	mNetError;
	private Texture2D	mAppleEvent;
	private Texture2D	mNewVersion;
	private Texture2D	mLogOut;
	private Texture2D	mOK;
	
	private Rect		mNetErrRect;
	private Rect		mAppleRect;
private Rect		mAppleYes;
private Rect		mAppleNo;
	private Rect		mNewVersionRect;
	private Rect		mOKRect;
	
	/// <summary>
	/// Arms error detection: IsNetworkError reports nothing until this is true. Settled states set
	/// it, while NetOff and ExceptionProcess clear it.
	/// </summary>
	private	bool		mNetOnOnce;

	// Use this for initialization
	void Start () {

		// Find Game Objects
		mLodingBar  = GameObject.Find ("FaceBookObj/LodingBar/Texture").gameObject;
		// The loading camera starts disabled; Update toggles it from Ag.mShowWaitSign.
		mLodingCam = GameObject.Find ("FaceBookObj/Camera").camera;
		mLodingCam.enabled = false;

		mServerLoginBar  = GameObject.Find ("FaceBookObj/FaceBookLogin").gameObject;
		mServerLoginBar.SetActiveRecursively (false);
		
		// Debug Display
		myGUI 		= new AmUI (4,17);
		
		// Initialize State ========================  START HERE !!!
		mState 		= new StateArray();
		// Keeps a Facebook object already held in Ag rather than creating another.
		if (Ag.mFBobj == null ) Ag.mFBobj = new AmFacebook ();
		Ag.mDebugStrB = Ag.mDebugStr 	= string.Empty;
		mNetOnOnce = Ag.mIsSuspendOnPurpose = false;
		Ag.mFBState				   		= "Nothing";
		mCount = 1;
		// Arms the review popup for this session; its No button clears the flag.
		AgUtil.mAppleReviewShown = true;

		// Load Textures
		mLoading = Resources.Load ("000Start/UI/Loading") as Texture2D;
		mNetError = AgUtil.GetMessage ("000Start", "NetError");
		mAppleEvent = AgUtil.GetMessage ("100Total", "AppleReview");
		mNewVersion = AgUtil.GetMessage ("100Total", "NewVersion");
		mLogOut = AgUtil.GetMessage ("100Total", "Logout");
		mOK = Resources.Load ("100Total/OkPopup") as Texture2D;
		
		float msgX = Ag.mgScrX, msgY = Ag.mgScrY;
		mNetErrRect = new Rect (msgX * 0.5f - msgY * 0.3f, msgY * 0.3f, msgY * 0.5f, msgY * 0.4f);
		mAppleRect = new Rect (msgX * 0.10547f ,msgY * 0.08229f ,msgX * 0.78906f ,msgY * 0.83542f);
		mAppleYes = new Rect (msgX * 0.45f ,msgY * 0.5f ,msgX * 0.2f ,msgY * 0.3f);
		mAppleNo = new Rect (msgX * 0.65f ,msgY * 0.5f ,msgX * 0.2f ,msgY * 0.3f);
		mNewVersionRect = new Rect (msgX * 0.18021f ,msgY * 0.30781f ,msgX * 0.63958f ,msgY * 0.38438f);
		// Popup rectangles are fractions of screen size: on 1024x768 the OK button lands near x
		// 466, y 407, 104 wide and 68 high.
		mOKRect = new Rect (msgX * 0.45547f ,msgY *0.53f ,msgX * 0.10208f ,msgY * 0.08906f);
		
		// ==================================================================
		// /// State Setting
		// ==================================================================

		mState.AddAMember("Guest", 0.000f, "Normal");
		// Guest is a settled state: it resumes networking, hides the wait sign and arms error
		// detection.
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "Guest";
			});

		mState.AddAMember("ThreadStart", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ 
						Ag.mFBState = "Nothing";
						// Opens the network connection; the exit condition below waits until the
						// world state reports "NetOn".
						Ag.net.ConnectNet();
			});
		mState.AddExitCondition(
			delegate {
				Ag.LogString("ThreadStart in Net4EveryScene >> " + mWldStt);	
				return (mWldStt =="NetOn");
				}
			);

		
		// If "NetOn" does not arrive within 5 seconds, error detection is armed and the machine
		// jumps to NetOff.
		mState.AddTimeOutProcess(5.0f, 
			delegate {
				mNetOnOnce = true;
				mState.SetStateWithNameOf("NetOff");
				});

		mState.AddAMember("ConNet", 0.100f, "Normal");
		// Only these three platforms get the login states and a start state; any other platform
		// keeps just Guest, ThreadStart and ConNet.
		switch (Ag.mPlatform) {
		case Ag.Platform.IOS:
				FBwork();
				break;
		case Ag.Platform.DRD:
				FBwork();
				break;
		case Ag.Platform.OSX:
				PCwork();
				break;
		}

	}
	
	void OnApplicationQuit () {
		Ag.LogString("OnApplicationQuit #####");
		// Quitting goes through the pause handling first; only OSX then tells the network layer to
		// quit.
		OnApplicationPause();
		switch (Ag.mPlatform) {
			case Ag.Platform.IOS:
				break;
			case Ag.Platform.DRD:
				break;
			case Ag.Platform.OSX:
				Ag.net.OnApplicationQuit();
				break;
		}
	}

	void OnApplicationPause () {
		// Skipped on OSX, and while Ag.mIsSuspendOnPurpose marks a deliberate suspend such as
		// Facebook validation or the opened review link.
		if (Ag.mIsSuspendOnPurpose || (Ag.mPlatform == Ag.Platform.OSX)) return ;
		Ag.LogString("Ag.mIsSuspendOnPurpose " + Ag.mIsSuspendOnPurpose);

		// Net Pause Everyscene exit or something critical
		string curWidlState = Ag.GetWorldState();
		// Work under way in "Game" or "Match" is cancelled before the suspend.
		if ( curWidlState == "Game" || curWidlState == "Match") 
			Ag.net.CancelRightNow();

		// Forcing Resume shows the logout popup and blocks automatic restarts until the player
		// taps it; the server login is treated as lost.
		mState.SetStateWithNameOf("Resume");
		Ag.mgServerLoggedIn = false;
		Ag.net.OnSuspend();
		
	}
	
	/// <summary>
	/// Chooses a recovery path and disarms error detection. With the network down or no server
	/// login, ThreadStart reconnects and then falls into LogInFail. An invalid Facebook session or
	/// a short name reruns the chain from ConNet; for example, the placeholder "---" has length 3.
	/// Otherwise it reconnects and logs in again.
	/// </summary>
	void ExceptionProcess () {
		mCurStt = mState.GetCurStateName();
		mNetOnOnce = false;
		Ag.mLoginPhase = "LP";
		Ag.LogNewLine(12);
		Debug.Log (">>>>>>>>>>> >>>>>>>>>>>>  ExceptionProcess >>>  " + mCurStt + "   , FB Valid >> " + Ag.mgFBisValid + " <<<<<<<<<<<<<<<<< \n");
		Debug.Log (">>>>>>>>>>> >>>>>>>>>>>>  ExceptionProcess >>>  Phase  1  <<<<<<<<<< \n");
		if ( !Ag.net.IsNetStateON() || !Ag.mgServerLoggedIn ) {
			mState.SetStateWithNameOf("ThreadStart");
			mState.SetNextStateOf("ThreadStart", "LogInFail");
		}
		else {
			Debug.Log (">>>>>>>>>>> >>>>>>>>>>>>  ExceptionProcess >>>  Phase  2  <<<<<<<<<< \n");
			if ( !Ag.mgFBisValid || Ag.mgFBUserName.Length < 8 ) {
				mState.SetStateWithNameOf("ConNet");
				
			} else {
				Debug.Log (">>>>>>>>>>> >>>>>>>>>>>>  ExceptionProcess >>>  Phase  3   else...  <<<<<<<<<< \n");
				mState.SetStateWithNameOf("ThreadStart");
				mState.SetNextStateOf("ThreadStart", "Login");
			}
		} 		
	}
	
	/// <summary>
	/// Shows the wait sign, reconnects through ThreadStart and then goes straight to Login.
	/// </summary>
	void AutoRestart () {
		Ag.mShowWaitSign = true;
		mState.SetStateWithNameOf("ThreadStart");
		mState.SetNextStateOf("ThreadStart", "Login");
	}
	
	/// <summary>
	/// Compares the network counter with its value 60 frames earlier. If it has not moved and the
	/// 4-second timer has run out, the timer is rearmed, the thread is flagged as stopped and the
	/// login restarts. Bumping the counter keeps the next check from seeing the same value at once.
	/// </summary>
	void ThreadWatch() {
		if ( mTimer == null ) mTimer = new AgTime();
		if ( mThreadCnt == Ag.net.mAccumCounter )  {
			Debug.Log ("time  " + mTimer.SecondsLeft() + "   " + "Counter " + Ag.net.mAccumCounter + "   >>>>>>>>>>>>>>>>  Thread Watch Error !!!!!!!!! \n");
			if ( mTimer.SecondsLeft() <= 0 ) {
				mTimer.WaitTimeFor (4.0f);
				Ag.mThreadStopped = true;
				AutoRestart();
				Ag.net.mAccumCounter++;
				Ag.mDebugStr = "Thread Watch :: Restart ";
			}
		} 
		mThreadCnt = Ag.net.mAccumCounter;
	}

	// Update is called once per frame
	void Update () {
		mCount++;
		// No need to check state in server registering process
		if ( Ag.mLoginPhase.Length > 6  &&  Ag.mLoginPhase.Substring(0,6) == "Regist" ) return;
		mState.DoAction();

		// Watchdog runs every 60 frames except in Resume, where the network is deliberately
		// suspended.
		if ( mCurStt != "Resume" && mCount % 60 == 0 ) ThreadWatch();

		// common event
		if ( mCount % 5 != 0 ) return;

		// Everything from here runs only on frames where mCount is a multiple of 5.
		if ( Ag.mShowWaitSign ) {
			mLodingCam.enabled = true; 
			mLodingBar.GetComponent<MnetWorkBar> ().mLodingActive = true;
		} else {
			mLodingCam.enabled = false;
			mLodingBar.GetComponent<MnetWorkBar> ().mLodingActive = false; 
		}
		
		// network problem -> state change
		if  ( mCurStt != "Resume" && IsNetworkError() ) {
			// A network error restarts the login only from settled states, so a login step in
			// progress is never cut off.
			if ( IsStableState() ) {
				Ag.LogString (">>>> Unwanted network problem !!!!! ");
				AutoRestart();
				
			}
		}		

		// Other code can request a state by name through Ag.mFBOrder; it is consumed once and
		// reset to "Nothing".
		if (Ag.mFBOrder != "Nothing") {
			Ag.LogString("Ag.mFBState >>>>>    " + Ag.mFBOrder);
			mState.SetStateWithNameOf(Ag.mFBOrder);
			Ag.mFBOrder = "Nothing";
		}

		
		// Check Q mode
		if ( mCount > 500 ) {
			// Reached first at mCount 505 (501 to 504 return early): the deliberate-suspend flag
			// is cleared and counting restarts at 1.
			Ag.mIsSuspendOnPurpose = false;
			mCount = 1;
		}
	}

	void OnGUI() {
		// State Setting
		mCurStt  = mState.GetCurStateName();
		// These cached names must be refreshed here because Update and the ThreadStart exit
		// condition read them.
		mWldStt  = Ag.GetWorldState();
		
		float scrX = Ag.mgScrX, scrY = Ag.mgScrY;
		
		// Resume additional OK button
		if ( mCurStt == "Resume" )  {
			// Resume popup: the logout image with an OK overlay.
			GUI.DrawTexture (mNewVersionRect,mLogOut, ScaleMode.StretchToFill);
			GUI.DrawTexture (mOKRect ,mOK, ScaleMode.StretchToFill);
			// The invisible button covers the whole popup; tapping it picks a recovery path and
			// reloads the "menu" scene.
			if ( GUI.Button ( mNewVersionRect, string.Empty , string.Empty) ) {
				Ag.mShowWaitSign = true;
				ExceptionProcess();
				Application.LoadLevel("menu");
			}
		}


		if ( Ag.net.IsNetStateON() ) {
		// Version prompt appears only while the network is on and the version is past 1.1, e.g.
		// 1.2 or 2.0, and opens the store link.
		if ( AgUtil.mMajorVer != 1 || AgUtil.mMinorVer > 1) {
			GUI.DrawTexture(mNewVersionRect, mNewVersion , ScaleMode.StretchToFill);
			if ( GUI.Button ( mNewVersionRect, string.Empty , string.Empty) ) {
				Application.OpenURL(AgUtil.mAppStoreURL);
			}
		}
		}			
		
		// Review offer appears during "Match" while the player's event item is 0.
		if (AgUtil.mAppleReviewShown && mWldStt  == "Match"  && Ag.mySelf.mEventItem == 0) {
			GUI.DrawTexture(mAppleRect, mAppleEvent, ScaleMode.StretchToFill);
			if ( GUI.Button ( mAppleYes, string.Empty , string.Empty) ) {
				mCount = 1;
				// Marks the coming app switch as deliberate so OnApplicationPause skips the Resume
				// path. Resetting mCount gives about 500 frames before Update clears the flag.
				Ag.mIsSuspendOnPurpose = true;
				Application.OpenURL(AgUtil.mAppleReviewURL);
				Ac.EventDone(1);
			}
			if ( GUI.Button ( mAppleNo, string.Empty , string.Empty) ) {
				AgUtil.mAppleReviewShown = false;
			}
		}		
		
		
		
//    Debug Part      Debug Part      Debug Part      Debug Part      Debug Part      Debug Part      Debug Part      Debug Part      

		if ( !Ag.mIsDebug ) return;
		
		// Debug controls and status labels below are drawn only when Ag.mIsDebug is set.
		if ( GUI.Button (myGUI.GetRect(0,13), "**** Un Register ****")) Ac.UserRemove();
		if ( GUI.Button (myGUI.GetRect(1,13), "**** FB Log Out **** "))  Ag.mFBobj.Logout ();
		if ( GUI.Button (myGUI.GetRect(3,13), "**** Kill ****"))  Ag.net.OnApplicationQuit ();
		
		

		GUI.Label (myGUI.GetRect(0,14), "LP_ " + Ag.mLoginPhase);
		GUI.Label (myGUI.GetRect(1,14), "FbS_ " + Ag.mFBState + ", __ " + Ag.GetWorldState () + " __ " +  Ag.net.mCounter  );
		GUI.Label (myGUI.GetRect(2,14), "FB_vld> " + Ag.mgFBisValid );
		string fbNM;
		if ( Ag.mgFBUserName.Length > 8 ) fbNM = Ag.mgFBUserName.Substring(0,8);
		else fbNM = Ag.mgFBUserName;
		GUI.Label (myGUI.GetRect(3,14), Ag.mDebugStr + "  " + Ag.mgWorkState);  

	}
	

	
	/// <summary>
	/// Reports an error once detection is armed and either the network is off or the machine sits
	/// in NetOff.
	/// </summary>
	private bool IsNetworkError() {
		if ( !mNetOnOnce ) return false;

		if ( !Ag.net.IsNetStateON() ) return true;
		if ( mCurStt == "NetOff" ) return true;
		return false;
	}
	
	/// <summary>
	/// Settled states are those that wait for input or a new order; restarting from them interrupts
	/// no request.
	/// </summary>
	private bool IsStableState() {
		if ( mCurStt == "Ready" || mCurStt == "NotValid" || mCurStt == "SvrNoRegister" ||
			 mCurStt == "LogInFail" || mCurStt == "Rest" ) {
			return true;
		} 
		return false;
		} 
	
	/// <summary>
	/// Desktop flow: ConNet leads to Valid, and the rest of the flow runs Login, then UserInfo, and
	/// ends in Ready or LogInFail.
	/// </summary>
	private void PCwork () {
		Ag.LogString("It's On Desktop... Not iPhone !!! ");
		
		mState.AddAMember("Login", 1.0f, "Normal");
		mState.AddEntryAction( delegate { Ac.ServerLogin(); } );
		mState.AddExitCondition ( delegate { return Ag.net.IsNetworkIdle();	} );
		// After the server reply (network idle), the login result picks the next state.
		mState.AddExitAction ( 
			delegate{ if (Ag.mgServerLoggedIn) mState.SetStateWithNameOf("UserInfo");
				else  mState.SetStateWithNameOf("LogInFail"); } );				
		
		
		mState.AddAMember("UserInfo", 1.0f, "Normal");
		mState.AddEntryAction( 
			delegate{ mServerLoginBar.SetActiveRecursively (true);
				mServerLoginBar.GetComponent<GUITexture>().pixelInset
						= new Rect (-Ag.mgScrX * 0.23f, - Ag.mgScrY * 0.08f, Ag.mgScrX * 0.8f, Ag.mgScrY * 0.15f);
				mServerLoginBar.animation.Play();
				Ac.ReadUserInfo();							
			} ); 
		mState.AddExitCondition( delegate { return Ag.net.IsNetworkIdle(); } );

		
		mState.AddAMember("Ready", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "Ready";
			});
		
		mState.AddAMember("Valid", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "Valid";
			});

		mState.AddAMember("LogInFail", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "LogInFail";
			});

		mState.AddAMember("Rest", 0.000f, "Normal");
		// Ready is registered as the exit member and the machine starts parked in Rest.
		mState.SetExitMemberNameOF("Ready");
		mState.SetNextStateOf("ConNet", "Valid");
		mState.SetStateWithNameOf("Rest");
	}

	/// <summary>
	/// Adds only the settled states plus Resume and NetOff, with no Facebook chain, and starts in
	/// LogInFail.
	/// </summary>
	private void DroidJob () {
		float timeGap = 1.5f;
	
		mState.AddAMember("Ready", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "Ready";
			});
		
		mState.AddAMember("NotValid", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "NotValid";
			});
		
		mState.AddAMember("Valid", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "Valid";
			});
		
		mState.AddAMember("SvrNoRegister", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "SvrNoRegister";
			});

		mState.AddAMember("LogInFail", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "LogInFail";
			});

		mState.AddAMember("Resume", 0.000f, "Normal");
			
		mState.AddAMember("NetOff", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = false;
						  Ag.mFBState = "NetOff";
			});

		mState.AddAMember("Rest", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); } );  
		
		mState.SetExitMemberNameOF("Ready");
		mState.SetStateWithNameOf("LogInFail");
	}

	/// <summary>
	/// Facebook flow: ConNet, Gen, InitFB, CheckValid, then FetchID directly or via CheckAgain and
	/// MidPause. FetchID leads to CheckServerID, which ends in Valid or SvrNoRegister. Login and
	/// UserInfo are separate entries that end in Ready or LogInFail.
	/// </summary>
	private void FBwork () {
		float timeGap = 1.5f;
		
		mState.AddAMember("Gen", 1.0f, "Normal");
		mState.AddEntryAction(
			delegate{ if (Ag.mFBobj == null) Ag.mFBobj = new AmFacebook ();  	});
	
		mState.AddAMember("InitFB", timeGap, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.Pause(); Ag.mFBobj.FBInit(); Ag.mFBState = "InitFB";  });
		mState.AddExitAction(	delegate { Ag.net.UnPause(); } );
		
		mState.AddAMember("CheckValid", timeGap, "Normal");
		mState.AddEntryAction(
				delegate{ Ag.net.Pause(); Ag.mIsSuspendOnPurpose = true;
						  Ag.mgFBisValid = Ag.mFBobj.CheckValidation();	} );
					  
		mState.AddExitAction (
				delegate { if (Ag.mgFBisValid) mState.SetStateWithNameOf("FetchID");
							   else mState.SetStateWithNameOf("CheckAgain"); });
	
		// Second check waits twice the gap, 3 seconds with timeGap 1.5; success reinitialises
		// Facebook before fetching the ID.
		mState.AddAMember("CheckAgain", timeGap * 2.0f, "Normal");
		mState.AddEntryAction(
				delegate{ Ag.net.Pause(); Ag.mgFBisValid = Ag.mFBobj.CheckValidation(); } );
		mState.AddExitAction (
				delegate { if (Ag.mgFBisValid) { Ag.mFBobj.FBInit(); mState.SetStateWithNameOf("MidPause"); 
									} else mState.SetStateWithNameOf("NotValid"); });
	
		mState.AddAMember("MidPause", 1.0f, "Normal");
		mState.AddExitAction (	delegate { mState.SetStateWithNameOf("FetchID"); } );
		
		
	
		mState.AddAMember("FetchID", timeGap, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.mIsSuspendOnPurpose = false;  Ag.net.Pause(); Ag.mgFBUserName = Ag.mgFBid = "---";
					  Ag.mFBobj.GetID();	} );
		// Exits only once the name is longer than 6 characters.
		mState.AddExitCondition ( delegate { return Ag.mgFBUserName.Length > 6; } );
		mState.AddExitAction ( 
					delegate { 
						// Builds the Graph API picture address from the user name and starts the
						// download.
						string photoURL = "https://graph.facebook.com/" + Ag.mgFBUserName + "/picture" ;
						mWWWobj = new WWW (photoURL);
						Ag.net.UnPause(); }
		 );
		 
		// A fetch that takes over 5 seconds sends the machine to NetOff.
		mState.AddTimeOutProcess(5.0f, 
			delegate {
				mNetOnOnce = true;
				mState.SetStateWithNameOf("NetOff");
				});
		 
		mState.AddAMember("CheckServerID", timeGap, "Normal");
		mState.AddEntryAction(
			delegate{ Ac.ServerUserCheck();  	}); 
		mState.AddExitCondition ( delegate { return Ag.net.IsNetworkIdle(); } );
		mState.AddExitAction ( 
			delegate{ Ag.mgFBphoto = mWWWobj.texture;  
					  if (Ag.mUserCheckOK) mState.SetStateWithNameOf("Valid");
					  else mState.SetStateWithNameOf("SvrNoRegister"); } );

		mState.AddAMember("Login", timeGap, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.mShowWaitSign = true;
					  mServerLoginBar.SetActiveRecursively (true);
				 	  mServerLoginBar.GetComponent<GUITexture>().pixelInset
						= new Rect (-Ag.mgScrX * 0.23f, - Ag.mgScrY * 0.08f, Ag.mgScrX * 0.8f, Ag.mgScrY * 0.15f);
					  mServerLoginBar.animation.Play();
					  Ac.ServerLogin();
			} ); 
		mState.AddExitCondition ( delegate { return Ag.net.IsNetworkIdle();	} );
		mState.AddExitAction (	
				delegate{ Ag.net.UnPause(); if (mWWWobj != null) Ag.mgFBphoto = mWWWobj.texture;  
						if (Ag.mgServerLoggedIn) mState.SetStateWithNameOf("UserInfo");
						else  mState.SetStateWithNameOf("LogInFail");
						});

		// A login with no reply within 5 seconds goes to NetOff.
		mState.AddTimeOutProcess(5.0f, 
			delegate {
				mNetOnOnce = true;
				mState.SetStateWithNameOf("NetOff");
				});

		mState.AddAMember("UserInfo", 1.0f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.mShowWaitSign = true; Ag.LogString(" >>>>>>>>>>> User Info <<<<<<<<< ############# ");
					  Ag.net.UnPause();  Ac.ReadUserInfo();		});
		mState.AddExitCondition ( delegate { return Ag.net.IsNetworkIdle();	} );
		mState.AddExitAction (
			delegate{ Ag.net.UnPause();
						      mState.SetStateWithNameOf("Ready");}  );

		mState.AddAMember("Ready", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "Ready";
			});
		
		mState.AddAMember("NotValid", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "NotValid";
			});
		
		mState.AddAMember("Valid", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "Valid";
			});

		mState.AddAMember("SvrNoRegister", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "SvrNoRegister";
			});

		mState.AddAMember("LogInFail", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = true;
						  Ag.mFBState = "LogInFail";
			});

		mState.AddAMember("Resume", 0.000f, "Normal");
			
		mState.AddAMember("NetOff", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); 
						  Ag.mIsSuspendOnPurpose = Ag.mShowWaitSign = false;
						  mNetOnOnce = false;
						  Ag.mFBState = "NetOff";
			});
		
		mState.AddAMember("Rest", 0.000f, "Normal");
		mState.AddEntryAction(
			delegate{ Ag.net.UnPause(); } );  
		
		mState.SetExitMemberNameOF("Ready");	
	
		// These links run the Facebook chain from ConNet; later links are set by the exit actions
		// above.
		mState.SetNextStateOf("ConNet", "Gen");
		mState.SetNextStateOf("Gen", "InitFB");
		mState.SetNextStateOf("InitFB", "CheckValid");
		mState.SetNextStateOf("FetchID", "CheckServerID");
		
		// The machine waits in Rest until ExceptionProcess, a restart or Ag.mFBOrder moves it.
		mState.SetStateWithNameOf("Rest");
		
	}




}
