/*
 * Drives the main menu's login screen through a named state machine. Each frame, Update runs the
 * current state's action, and FindOut picks a state from the shared login flags in Ag; each
 * state's entry action switches the Guest, Login, Start and PlayerEdit buttons and the
 * touch-to-enter label on or off. Clicks are resolved by raycasting from PlayerCam and comparing
 * the name of the object hit. Login and Guest only act once the intro text animation has stopped,
 * while Start and Playeredit load other scenes. Start must find the scene objects and build the
 * states before Update first uses them.
 */
using UnityEngine;
using System.Collections;

public class Menu : MonoBehaviour
{
    public Texture2D[] arrtexture;

    public Texture2D texture1;
    public Texture2D mServerLoginTest;    

    public GameObject[] arrButton;
    public GameObject Sound;
    public GameObject mRotBall;
    public GameObject mRotStadium;
    public GameObject mGuestBtn;
    public GameObject mLoginBtn;
    public GameObject mTouch2Enter;
    public GameObject mObjInputText;
    public GameObject mObjOK;
    public GameObject mCountryBackPnl;
    public GameObject mCountryList;
    public GameObject mFadeObject;
    public GameObject mObjectText;
    public GameObject mLodingBar;
    public GameObject mSball;
    public GameObject mSball2;
    public GameObject mAds;

    public RaycastHit hit;
    public Ray ray;
    public Camera PlayerCam;
    public Camera mUICamera;
    public Camera mScrollBarCam;

    Touch touch;

    public bool mLodingActive = false;
    bool mDebugLoginGuest = true;
    GameObject Upbar;
    GameObject BottomBar;
    AudioClip mAudioclip;
    AsyncOperation async;

    StateArray mUiState;
    

    AmUI myGUI;
    int mNum2 = 0;
    int mNum3 = 0;
    float mNum = 0.03f;
	
    void Start()
    {
        mNum = 0.03f;
        Resources.UnloadUnusedAssets();

        myGUI = new AmUI(2, 10);
        // The screen size is stored in Ag so that other scripts, such as DontDestory.Start, can
        // scale their GUI rectangles from it.
        Ag.mgScrX = Screen.width;
        Ag.mgScrY = Screen.height;

        InitLoadGameObjects();

        SetUiState();

        // mSball ends up as the same TEXT44 object that InitLoadGameObjects stores in mObjectText;
        // its animation gates the Login and Guest clicks in Update.
        mSball = GameObject.Find("stadium_last04/TEXT44").gameObject;
        mSball2 = GameObject.Find("stadium_last04/sball001").gameObject;
        mAds = GameObject.Find("stadium_last04/ADS").gameObject;
    }

    void FindOut()
    {
        string strOldStateName = mUiState.GetCurStateName();

        // && binds tighter than ||, so this is true when the phase is longer than six characters
        // and begins with "Regist", or when the Facebook state is "Register". For example,
        // "RegisterInit" (12 characters) matches and sends the menu to Empty.
        if (Ag.mLoginPhase.Length > 6 &&
                Ag.mLoginPhase.Substring(0, 6) == "Regist" ||
                Ag.mFBState == "Register")
        {
            // Each branch calls SetStateWithNameOf only when the state differs from the current
            // one, so the same state is not set again every frame.
            if ( strOldStateName != "Empty" )
                mUiState.SetStateWithNameOf( "Empty" );
            return;
        }

        // Logged in with the game already entered gives Start, logged in but not yet entered gives
        // Touch2Enter, and not logged in gives LoginGuest.
        if ( Ag.mgServerLoggedIn )
        {
            if ( Ag.mGameStartAlready )
            {
                if ( strOldStateName != "Start" )
                    mUiState.SetStateWithNameOf( "Start" );
            }
            else
            {
                if ( strOldStateName != "Touch2Enter" )
                    mUiState.SetStateWithNameOf( "Touch2Enter" );
            }
        }
        else
        {
            if ( strOldStateName != "LoginGuest" )
                mUiState.SetStateWithNameOf( "LoginGuest" );
        }
    }

    void AllButtonsOff()
    {
        AniPlayRewind(0, "Guest");
        AniPlayRewind(1, "Login");
        // Indices 2 and 3 carry the Start and PlayerEdit animations, while 0 and 1 carry the Guest
        // and Login ones.
        arrButton[2].active = false;
        arrButton[3].active = false;
        SetMenuLoginGuestTouch2Enter( false );
        mTouch2Enter.SetActiveRecursively( false );
    }

    void SetMenuLoginGuestTouch2Enter( bool pLogin )
    {
        // A single flag drives both sides: true shows Guest and Login and hides the touch label,
        // and false does the reverse.
        mGuestBtn.active = mLoginBtn.active = pLogin;
        mTouch2Enter.SetActiveRecursively( !pLogin );
    }

    void AniPlayStartEdit()
    {
        Ag.LogString(" AniPlayStartEdit ");
        arrButton[2].animation["Start"].speed = 1.0f;
        arrButton[3].animation["PlayerEdit"].speed = 1.0f;
        arrButton[2].animation.Play("Start");
        arrButton[3].animation.Play("PlayerEdit");
    }

    public void AniPlayRewind(int objectNUM, string name)
    {
        AnimationState state = arrButton[objectNUM].animation[name];

        
        // A speed of -1 plays the clip backwards, and moving time to the clip's length first makes
        // it start from the last frame, so the button slides back to its opening pose.
        state.speed = -1;
        state.time = state.length;
        arrButton[objectNUM].animation.Play(name);

    }


    void Awake()
    {
        // Sound is kept alive so it survives the scene loads triggered below in Update.
        DontDestroyOnLoad(Sound);
    }



    void Update()
    {
        mUiState.DoAction();
        // The state name is read before FindOut runs, so the Touch2Enter check below uses the
        // state the frame began with, even if FindOut changes it.
        string strCurStateName = mUiState.GetCurStateName();
        string strTouchButtonName = string.Empty;

        FindOut();

		if (Input.GetMouseButtonDown(0))
		{
			Ray ray = PlayerCam.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit))
			{
				if (hit.transform != null)
				{
                    strTouchButtonName = hit.transform.name;
				}
			}
		}

        // The click was already resolved above, but this return comes before any use of it, so
        // presses made while the wait sign shows are dropped.
        if ( Ag.mShowWaitSign ) return;
        
		if (strCurStateName == "Touch2Enter")
		{
			// Any mouse press or touch enters, not only a press on a button; mGameStartAlready
			// then makes FindOut choose Start.
			if (Input.GetMouseButtonDown(0) || Input.touchCount > 0 )
			{
                Ag.mGameStartAlready = true;
                Ac.MenuProcess();
			}
		}

        if (strTouchButtonName == "Login")
        {
            // A valid Facebook state requests a login, while not valid, failed or unregistered
            // states begin registration, which FindOut turns into the Empty state.
            if ( ! mSball.animation.isPlaying )
            {
                if ( Ag.mFBState == "Valid" )
                    Ag.mFBOrder = "Login";
                if ( Ag.mFBState == "NotValid" ||
					Ag.mFBState == "LogInFail" ||
                    Ag.mFBState == "SvrNoRegister" )
                    Ag.mLoginPhase = "RegisterInit";
            }
        }

        if (strTouchButtonName == "Guest" )
        {
            if ( ! mSball.animation.isPlaying )
            {
                Ag.LogIntenseWord( "Guest" );
                Ac.Guest();
                Ag.mFBState = "Guest";
            }
        }

        // Start and Playeredit are not gated by the intro animation; each plays a click sound and
        // loads its scene synchronously.
        if (strTouchButtonName == "Start")
        {
            Ag.LogIntenseWord( "Start" );
            SoundManager.Instance.Play_Effect_Sound("Click_New04");
            Application.LoadLevel("StartMenu");
        }
        if (strTouchButtonName == "Playeredit")
        {
            Ag.LogIntenseWord( "PlayerEdit" );
            SoundManager.Instance.Play_Effect_Sound("Click_New04");
            Application.LoadLevel("Menu_EditT");
        }
    }

    void OnGUI()
    {
        int mNum3 = 0;
        int mNum2 = 5;

    }

    void InitLoadGameObjects()
    {
        mLoginBtn        = GameObject.Find("stadium_last04/MenuCamera/LoginMenu/Login").gameObject;
        mGuestBtn        = GameObject.Find("stadium_last04/MenuCamera/LoginMenu/Guest").gameObject;
        mTouch2Enter     = GameObject.Find("stadium_last04/Label").gameObject;
        mObjInputText    = GameObject.Find("UI Root/Anchor/Panel/InputNick").gameObject;
        mCountryBackPnl  = GameObject.Find("UI Root/Anchor/Panel/ContryMenu").gameObject;
        mUICamera		 = GameObject.Find("UI Root/Camera").gameObject.camera;
        mFadeObject      = GameObject.Find("FadeInout").gameObject;

        mRotBall         = GameObject.Find("stadium_last04/sball001").gameObject;
        mObjectText      = GameObject.Find("stadium_last04/TEXT44").gameObject;


        // When returning after the game was already entered, the fade is hidden, and the ball and
        // text animations are stopped and placed at fixed positions so the intro does not play
        // again.
        if ( Ag.mGameStartAlready )
        {
            mFadeObject.active = false;
            mRotBall.animation.Stop();
            mObjectText.animation.Stop();

            mRotBall.transform.position = new Vector3( -25.42681f, 5.451233f, 0.07717036f );
            mObjectText.transform.position = new Vector3( -26.56923f, 5.522536f, 0.3178625f );
        }
    }


    void SetUiState()
    {
        mUiState = new StateArray();

        // LoginGuest and Touch2Enter set the buttons the same way and differ only in the flag
        // passed, which chooses between the login buttons and the touch label.
        mUiState.AddAMember("LoginGuest", 0.0f, "Normal" );
        mUiState.AddEntryAction( delegate()
            {
                arrButton[0].active = arrButton[1].active = true;
                arrButton[2].active = arrButton[3].active = false;
                SetMenuLoginGuestTouch2Enter( true );
            } );

        mUiState.AddAMember("Touch2Enter", 0.0f, "Normal" );
        mUiState.AddEntryAction( delegate()
            {
                arrButton[0].active = arrButton[1].active = true;
                arrButton[2].active = arrButton[3].active = false;
                SetMenuLoginGuestTouch2Enter( false );
            } );


        mUiState.AddAMember("Empty", 0.0f, "Normal" );
        mUiState.AddEntryAction( delegate()
            {
                AllButtonsOff();
            } );


        // Start shows and plays Start and PlayerEdit forward, rewinds Guest and Login out, and
        // hides the touch label.
        mUiState.AddAMember("Start", 0.0f, "Normal" );
        mUiState.AddEntryAction( delegate()
            {
                arrButton[2].active = arrButton[3].active = true;
                arrButton[2].animation.Play("Start");
                arrButton[3].animation.Play("PlayerEdit");
                AniPlayRewind(0, "Guest");
                AniPlayRewind(1, "Login");
                mTouch2Enter.SetActiveRecursively( false );
            } );
        mUiState.SetExitMemberNameOF( "FindOut" );

        // This opening state applies before any flags are checked; FindOut corrects it on the
        // first Update.
        mUiState.SetStateWithNameOf("LoginGuest");
    }

    // LodingBar
    IEnumerator Start1()
    {
        // Start1 and Start2 differ only in the scene they load asynchronously; both turn on the
        // loading bar and stop the stadium animations first, and each must run through
        // StartCoroutine for the yield to wait.
        GameObject.Find("LodingBar").GetComponent<LodingBar>().mLodingActive = true;
        mSball.animation.Stop();
        mSball2.animation.Stop();
        mAds.animation.Stop();

        async = Application.LoadLevelAsync("StartMenu");
        yield return async;
    }

    IEnumerator Start2()
    {
        GameObject.Find("LodingBar").GetComponent<LodingBar>().mLodingActive = true;
        mSball.animation.Stop();
        mSball2.animation.Stop();
        mAds.animation.Stop();

        async = Application.LoadLevelAsync("Menu_EditT");
        yield return async;
    }



}
