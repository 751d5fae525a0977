/*
 * Drives the sign-up and login flow with a StateArray built once in Start. The flow goes through
 * Facebook login, a server user check, then either a login or a nickname, country and age/gender
 * sequence followed by registration. Each state is declared with AddAMember and set up by the
 * entry actions, exit conditions and exit actions added right after it. Button handlers and the
 * Facebook event only set flags or jump to a named state, and Update advances the machine each
 * frame. The global Ag.mLoginPhase string decides whether the machine runs at all.
 */
using UnityEngine;

public class Register : MonoBehaviour {

	 //Game Object definitions
	
	public GameObject mObjInputText;
	public GameObject mLoginButton;
	public GameObject mGuestButton;
	public GameObject mObjectOK;
	public GameObject mCountryBackPanel;
	public GameObject mCountryListItem;
	public GameObject mGetNickNameObj;
	public GameObject mGameNichk;
	public GameObject mInputGenderAge;
	public GameObject mCountryOk;
	public GameObject mCountryFlag;
	public GameObject mGameLabel;
	
	StateArray mState;
	UILabel mGetNIcknameLabel;
	UIInput mGetInputText;
	Menu mMenu;
	
	UICheckbox mFemale;
	UICheckbox mMale;
	
	UICheckbox mAge10;
	UICheckbox mAge20;
	UICheckbox mAge30;
	UICheckbox mAge40;
	UICheckbox mAge50;
	UICheckbox mAge60;
	
	string mPrevNick;
	public bool mIsNickChked;
	public bool mGenAgeSelected;
	public bool mCountrySelected;
	public bool mUserCheck;
	AgBool mUserEdit;
	
	void OnEnable()
	{
		//Subscribe To Event
		FacebookManager.loginSucceededEvent += facebookLogin;
	}
	void OnDisable()
	{
		//UnSubscribe From Event
		FacebookManager.loginSucceededEvent -= facebookLogin;

	}

	// Subscribe from  Event Handler
	void facebookLogin()
	{
		// The FBLogin state waits on this flag as its exit condition.
		Ag.mgFBisValid = true;
	}
	
	void Start ()
	{
		
		// GameInit must run before LogInMenuInit, which hides the objects that GameInit looks up.
		GameInit();
		LogInMenuInit( );
		mState =  new StateArray ();
		mState.AddAMember("Off", 0.0f, "Normal");
		
		mState.AddAMember("FBInit", 0.5f, "Normal");
		// The entry action chooses the next state itself: if Facebook is already valid it skips
		// FBLogin.
		mState.AddEntryAction( () => {
			Ag.mShowWaitSign = true;
			
			if ( Ag.mgFBisValid )
			{
				mState.SetStateWithNameOf( "FetchFBID" );
			}
			else 
				mState.SetStateWithNameOf( "FBLogin" );
		});

		mState.AddAMember("FBLogin", 2.0f, "Normal");
		mState.AddEntryAction( () => {
			// The network is paused while the Facebook login runs and is resumed by the CheckUser
			// entry action.
			Ag.net.Pause();
			Ag.mShowWaitSign = true;
			Ag.mIsSuspendOnPurpose = true;
			Ag.mFBobj.Login();
		});
		mState.AddExitCondition( () => {
			return Ag.mgFBisValid;
		});
		
		mState.AddAMember("FetchFBID", 0.5f, "Normal");
		mState.AddEntryAction( () => {
			Ag.mShowWaitSign = true;
			// Both fields are reset to "---", which is 3 characters. The exit condition below,
			// Length > 6, then holds only once GetID has stored a longer user name.
			Ag.mgFBUserName = Ag.mgFBid = "---";
			Ag.mIsSuspendOnPurpose = false;
			Ag.mFBobj.GetID();
			Ag.LogString("FetchFBID");
		});
		mState.AddExitCondition( () => {
			return (Ag.mgFBUserName.Length > 6 );
		});
		mState.AddAMember("CheckUser", 0.5f, "Normal");
		mState.AddEntryAction( () => {
			Ag.net.UnPause();
			Ac.ServerUserCheck();
		});
		mState.AddExitCondition( () => {
			return Ag.net.IsNetworkIdle();
		});
		// If the user check fails, no next state is set here. Instead mUserEdit is created as
		// false, so that RegisterNickServerCheck later registers a new user rather than updating
		// an existing one.
		mState.AddExitAction( () => {
			Ag.mShowWaitSign = false;
			
			if ( Ag.mUserCheckOK )
 			mState.SetStateWithNameOf( "Login" );  
			else
			{
				mUserEdit = new AgBool("UserEdit", false);
				mUserEdit.SetTrueFalseState ("None", "None", "Rest");
				mState.AddStateVar( mUserEdit );
			}
		});
		mState.AddAMember("NickInput", 0.0f, "Normal");
 		mState.AddEntryAction( () => {
			Debug.Log("Nick Input Entry ");
			Ag.mLoginPhase = "RegisterUserEdit";
			Ag.mShowWaitSign = false;
			GameObject.Find( "stadium_last04/MenuCamera/LoginMenu" ).GetComponent<Menu>().mLoginBtn.active = false;
			GameObject.Find( "stadium_last04/MenuCamera/LoginMenu" ).GetComponent<Menu>().mGuestBtn.active = false;
			( GameObject.Find( "UI Root/Camera" ).camera).enabled = true;

			mObjInputText.SetActiveRecursively( true );
			mGetInputText = mObjInputText.GetComponent<UIInput>();

			// This copies the stored nick into the input field, then writes the field's text back
			// in upper case.
			mGetInputText.text = Ag.mySelf.mNick;
			
			Ag.mySelf.mNick= mGetInputText.text.ToUpper();
		});
		mState.AddExitCondition( () => {
 			// This state never exits on its own. It is left only when NicknameCheck or
 			// NickNameChkFalse set a state directly.
 			return false;
		});
		mState.AddAMember("NickSvrChk", 1.0f, "Normal");
		mState.AddEntryAction( () => {
			Ag.mShowWaitSign = true;
 			Ac.NickNameCheck( Ag.mySelf.mNick );
		});

		mState.AddExitCondition( () => {
			return Ag.net.IsNetworkIdle();
		});
		mState.AddExitAction( () => {
			Ag.mShowWaitSign = false;
			
			// The local validity check is run again so that the result matches the nick the server
			// just checked.
			mIsNickChked = AgUtil.CheckNickValid(Ag.mySelf.mNick);
			Ag.LogString( "NickSvrChk :::  Nick Name Valid  " + mIsNickChked + "     In Server  " + Ag.mNickCheckOK);
			if ( Ag.mLoginPhase == "RegisterUserEdit" )
			{
				// In the user-edit phase, an unchanged nick skips both checks. mPrevNick is
				// recorded in Update when that phase starts.
				if ( mPrevNick == Ag.mySelf.mNick || (mIsNickChked && Ag.mNickCheckOK ) )  ////>! If the user do not change the nick he can get in.. no need to check again.
					mState.SetStateWithNameOf("Country");
				else
				{
					if ( mIsNickChked == false )
					{
						mGameNichk.transform.renderer.material.mainTexture = AgUtil.GetMessage( "000Start","popup_nickforbidden" ); 
						
					}	
					
					if ( Ag.mNickCheckOK == false ) // if we find the same nick,  Display the check again screen.
					{
						// If the nick is both invalid and duplicated, this assignment runs last,
						// so the duplicate popup is the one shown.
						mGameNichk.transform.renderer.material.mainTexture = AgUtil.GetMessage( "000Start","popup_nickduplic" );
						
					}	
					mGameNichk.SetActiveRecursively( true );
					mState.SetStateWithNameOf( "NickInput" );
				}
				return;
			}
			if ( Ag.mNickCheckOK  && mIsNickChked )
				mState.SetStateWithNameOf("Country");
			else
			{
				mGameNichk.SetActiveRecursively( true );
				mState.SetStateWithNameOf( "NickInput" );
			}
		});
		
		mState.AddAMember("Country", 3.0f, "Normal");
		mState.AddEntryAction( () => {
			// The flag is cleared on entry so that an earlier CountryOk click cannot skip the
			// selection.
			mCountrySelected = false;
			mObjInputText.SetActiveRecursively( false );
			mCountryListItem.SetActiveRecursively( true );
			mCountryBackPanel.SetActiveRecursively( true);
			mCountryFlag.transform.renderer.enabled = true;
			Ag.LogString("Country State ");

		});
		mState.AddExitCondition( () => {
			return mCountrySelected;
		});
		
		mState.AddAMember("AgeGender", 0.0f, "Normal");
		mState.AddEntryAction( () => {
			mGenAgeSelected = false;
			mCountryFlag.transform.renderer.enabled = false;
			mInputGenderAge.SetActiveRecursively(  true );
			mCountryListItem.SetActiveRecursively( false );
			mCountryBackPanel.SetActiveRecursively( false);
			Ag.LogString("AgeGender State ");

		});
		mState.AddExitCondition( () => {

			return mGenAgeSelected;
		});
			
		mState.AddAMember("RegisterNickServerCheck", 0.3f, "Normal");
		
		mState.AddEntryAction( () => {
			// mUserEdit must already exist at this point; it is created either in the CheckUser
			// exit action or in Update. Even when the state switches to UserUpdate, the rest of
			// this action still runs.
			if ( mUserEdit.GetValue() )
    			mState.SetStateWithNameOf("UserUpdate");
			Ac.NickNameCheck( Ag.mySelf.mNick );
			mInputGenderAge.SetActiveRecursively(  false);
		});
		mState.AddExitCondition( () => {
			return Ag.net.IsNetworkIdle();
		});
		mState.AddExitAction( () => {
			if ( Ag.mNickCheckOK )
  				mState.SetStateWithNameOf("Register");  
			
			else{
				// Both flags are cleared so that the country and age/gender steps must be
				// confirmed again after a new nick is entered.
				mGenAgeSelected = false;
				mCountrySelected = false;

				mState.SetStateWithNameOf( "NickInput" );
			}
		});
		
		mState.AddAMember("Register", 1.0f, "Normal");
		mState.AddEntryAction( () => {
			Ag.mLoginPhase = "Register";
 			Ac.UserRegister();
		});
		mState.AddExitCondition( () => {
			return Ag.net.IsNetworkIdle();
		});

		
		mState.AddAMember("Login", 1.0f, "Normal");
		mState.AddEntryAction( () => {
			Ag.mShowWaitSign = true;

			Ac.ServerLogin();
		});
		mState.AddExitCondition( () => {
			return Ag.net.IsNetworkIdle();
		});
		mState.AddExitAction( () => {
			Ag.mShowWaitSign = false;
			if ( Ag.mgServerLoggedIn )
			{
				// On a failed login the user is sent back to nickname input instead of being shown
				// the menu.
				Ac.MenuProcess();
			}
			else
			{
				
				mState.SetStateWithNameOf( "NickInput" );
			}
		});
		mState.AddAMember("Next", 0.0f, "Normal");
		mState.AddEntryAction( () => {
			///<! Initialize the Login Sequence
			string order = "Ready";
			Ag.mFBState = order ;
			Ag.mFBOrder = order ;
			Ag.mLoginPhase = order ;
		});                 
		// The starting state is set here, before UserUpdate is added below.
		mState.SetSerialExitMember( false );
		mState.SetStateWithNameOf( "Off" );
				
		mState.AddAMember("UserUpdate", 1.0f, "Normal");
		mState.AddEntryAction( () => {
			Ac.UpdateUserInfo();
		});
		mState.AddExitCondition( () => {
			return Ag.net.IsNetworkIdle();
		});
		mState.AddExitAction( () => {
			// Resetting the phase to "Ready" (5 characters) still lets Update run the machine,
			// because only phases longer than 6 characters are filtered.
			string order = "Ready";
			Ag.mFBState = order ;
			Ag.mFBOrder = order ;
			Ag.mLoginPhase = order ;
			mState.SetStateWithNameOf("Next" );
		});
	

	}



	/// <summary>
	/// Nicknames the check.
	/// </summary>
	/// 
	void NicknameCheck()
	{

		// mGetInputText is assigned only by the NickInput entry action, so this handler depends on
		// that state having been entered first.
		Ag.mySelf.mNick = mGetInputText.text.ToUpper();
		Debug.Log( "Nichk Clicked");
		mIsNickChked = AgUtil.CheckNickValid(Ag.mySelf.mNick);
		SoundManager.Instance.Play_Effect_Sound("Click01");
		mState.SetStateWithNameOf("NickSvrChk");

		Ag.LogString("INputText" + mGetInputText.text);

	}
	
	

	/// <summary>
	/// Nicknames the chk false.
	/// </summary>
	/// 
	void NickNameChkFalse()
	{

		// Hides the nickname popup and re-enters NickInput, which reloads the input field from the
		// stored nick.
		mGameNichk.SetActiveRecursively( false );
		mState.SetStateWithNameOf( "NickInput" );
	}

	
	void OnActivate()
	{
		Debug.Log(  "AgeGender");
		
		// The checkbox components are looked up fresh each time this runs.
		mFemale = GameObject.Find( "UI Root/Anchor/Panel/Menu_Addition_Info/Age/Female" ).GetComponent<UICheckbox>();
		mMale   = GameObject.Find( "UI Root/Anchor/Panel/Menu_Addition_Info/Age/Male" ).GetComponent<UICheckbox>();
		
		mAge10  =  GameObject.Find( "UI Root/Anchor/Panel/Menu_Addition_Info/Gender/Age10" ).GetComponent<UICheckbox>();
		mAge20  =  GameObject.Find( "UI Root/Anchor/Panel/Menu_Addition_Info/Gender/Age20" ).GetComponent<UICheckbox>();
		mAge30  =  GameObject.Find( "UI Root/Anchor/Panel/Menu_Addition_Info/Gender/Age30" ).GetComponent<UICheckbox>();
		mAge40  =  GameObject.Find( "UI Root/Anchor/Panel/Menu_Addition_Info/Gender/Age40" ).GetComponent<UICheckbox>();
		mAge50  =  GameObject.Find( "UI Root/Anchor/Panel/Menu_Addition_Info/Gender/Age50" ).GetComponent<UICheckbox>();
		mAge60  =  GameObject.Find( "UI Root/Anchor/Panel/Menu_Addition_Info/Gender/Age60" ).GetComponent<UICheckbox>();
	
		// If both boxes are checked, Female takes priority. If neither is checked, mIsMale keeps
		// its previous value.
		if( mFemale.isChecked || mMale.isChecked )
		{
			if ( mFemale.isChecked )
				Ag.mySelf.mIsMale = false;
			else
				Ag.mySelf.mIsMale = true;
		}	
		
		// Later checks override earlier ones: with Age20 and Age40 both checked, mAge ends as 4.
		// With none checked, mAge is left unchanged.
		if ( mAge10.isChecked || mAge20.isChecked || mAge30.isChecked || mAge40.isChecked || mAge50.isChecked ||mAge60.isChecked )
		{
			if( mAge10.isChecked )
				Ag.mySelf.mAge = 1;
			if ( mAge20.isChecked )
				Ag.mySelf.mAge = 2;
			if ( mAge30.isChecked )
				Ag.mySelf.mAge = 3;
			if ( mAge40.isChecked )
				Ag.mySelf.mAge = 4;
			if ( mAge50.isChecked )
				Ag.mySelf.mAge = 5;
			if ( mAge60.isChecked )
				Ag.mySelf.mAge = 6;
		}
			
	}
	
	/// <summary>
	/// Hides the register menu objects.
	/// </summary>
	void LogInMenuInit()
	{
		mObjInputText.SetActiveRecursively( false );
		mCountryListItem.SetActiveRecursively( false );
		mCountryBackPanel.SetActiveRecursively( false );
		mGameNichk.SetActiveRecursively( false );
		mInputGenderAge.SetActiveRecursively( false );
		mCountryFlag.transform.renderer.enabled = false;
	}
	
	/// <summary>
	/// Buttons intialize .
	/// </summary>
	void GameInit()
	{
		mCountryListItem = GameObject.Find( "CountryListItem/Panel" ).gameObject;
		mCountryBackPanel = GameObject.Find( "UI Root/Anchor/Panel/ContryMenu" ).gameObject;
		mObjInputText = GameObject.Find( "UI Root/Anchor/Panel/InputNick" ).gameObject;
		mGameNichk =GameObject.Find( "UI Root/Anchor/Panel/Menu_NickName_chk" ).gameObject;
		// The popup starts out with the duplicate-nick texture, which NickSvrChk may replace with
		// the forbidden-nick one.
		mGameNichk.transform.renderer.material.mainTexture = AgUtil.GetMessage( "000Start","popup_nickduplic" );
		mInputGenderAge = GameObject.Find( "UI Root/Anchor/Panel/Menu_Addition_Info" ).gameObject;
		mCountryFlag = GameObject.Find( "CountryFlag" ).gameObject;
	}

	
	void Menu_Addition_Ok()
	{
		Debug.Log( "GenderOK" );
		SoundManager.Instance.Play_Effect_Sound("Click01");
		// The AgeGender state reads this flag as its exit condition.
		mGenAgeSelected = true;
	}
	
	void CountryOk()
	{
		Debug.Log( "CountryOK" );
		SoundManager.Instance.Play_Effect_Sound("Click01");
		// The Country state reads this flag as its exit condition.
		mCountrySelected = true;
	}

	
	// Update is called once per frame
	void Update ()
	{
		Ag.mDebugStr = "Rgst_ " + mState.GetCurStateName();
		
		string now = mState.GetCurStateName();
		// An edit request that arrives while the machine is idle starts at nick input, with
		// mUserEdit set to true so that RegisterNickServerCheck routes to UserUpdate.
		if( now == "Next" || now == "Off" ) {
			if (Ag.mLoginPhase == "RegisterUserEdit") {
				
				mUserEdit = new AgBool("UserEdit", true);
				mUserEdit.SetTrueFalseState("None", "None", "Rest");
				mState.AddStateVar(mUserEdit);
				mPrevNick = Ag.mySelf.mNick;
				mState.SetStateWithNameOf("NickInput");

				return ;
			}
		}

		// "RegisterInit" starts the whole flow once. Changing the phase to "Register" keeps this
		// branch from restarting FBInit on the next frame.
		if ( Ag.mLoginPhase == "RegisterInit" )
		{

			mState.SetStateWithNameOf("FBInit");
			Ag.mLoginPhase = "Register";
		}
		
		// The machine runs only for phases of 6 characters or fewer, or for phases that start with
		// "Regist". For example, "Ready" passes because its length is 5, and "RegisterUserEdit"
		// passes because of its prefix.
		if ( Ag.mLoginPhase.Length> 6 && Ag.mLoginPhase.Substring( 0,6) != "Regist" )
			return;
		
		mState.DoAction();
	}
	void OnGUI()
	{
	}
	

}
