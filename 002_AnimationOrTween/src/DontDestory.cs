/*
 * Waits five seconds, then loads the menu scene once the shared Facebook state in Ag holds one of
 * five settled values. While that state is "NetOff", it draws a reconnect popup; a click on the
 * popup sets the shared order to "ThreadStart". Awake keeps the FaceBookObj object alive across
 * scene loads.
 */
using UnityEngine;
using System.Collections;

public class DontDestory : MonoBehaviour {

	bool mReadyGo = false;
	Rect mAwayPopRect;
	Rect mOkRect;
	Texture2D mReconnect;
	Texture2D mOK;

	void Start()
	{
		float nScrX = Ag.mgScrX;
		float nScrY = Ag.mgScrY;
		// Both rectangles are fractions of the screen size stored in Ag, so on a 1920-pixel-wide
		// screen the popup starts about 346 pixels from the left.
		mAwayPopRect = new Rect( nScrX * 0.18021f, nScrY * 0.30781f, nScrX * 0.63958f, nScrY * 0.38438f );
		mOkRect = new Rect( nScrX * 0.45547f, nScrY * 0.53000f, nScrX * 0.10208f, nScrY * 0.08906f );
		mReconnect = AgUtil.GetMessage( "100Total", "Reconnect" );
		mOK        = (Texture2D)Resources.Load( "100Total/OkPopup" );
		Ag.mDebugStr = "Start DonDestroy";
		StartCoroutine(WaitAndPrint(5.0F));
	}

	void Update()
	{
		if (Ag.mFBState == "NotValid" ||
			Ag.mFBState == "Valid" ||
			Ag.mFBState == "SvrNoRegister" ||
			Ag.mFBState == "LogInFail" ||
			Ag.mFBState == "Ready" )
		{
			if ( mReadyGo )
			{
				Application.LoadLevel( "menu" );
				Debug.Log( "Go to menu");
			}
		}
	}
	IEnumerator WaitAndPrint(float waitTime)
	{
		yield return new WaitForSeconds(waitTime);
		mReadyGo = true;
		Debug.Log( "Before Go to menu");
	}

	void Awake()
	{
		DontDestroyOnLoad( GameObject.Find("FaceBookObj") );
	}

	void OnGUI()
	{
		if ( Ag.mFBState == "NetOff" )
		{
			Ag.mDebugStr = "DonDestroy NetOff";
			GUI.DrawTexture(mAwayPopRect, mReconnect);
			GUI.DrawTexture(mOkRect, mOK);
			// The empty button covers the whole popup, so a click anywhere on it counts, not only
			// on the OK image.
			if (GUI.Button(mAwayPopRect, string.Empty, string.Empty))
			{
				Ag.mFBOrder = "ThreadStart";
			}
		}
	}
}
