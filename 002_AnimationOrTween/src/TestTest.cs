/*
 * Each GUI pass loads a skin and draws a fixed debug label placed against a 480x320 reference
 * size.
 */
using UnityEngine;

public class TestTest : MonoBehaviour {
	public GUIStyle mGuiFont;
	
	private string mDebugStr;
	
	// Update is called once per frame
	void Update () {
	    
	}
	
	void OnGUI(){
		GUI.skin = Resources.Load("Game/New GUISkin") as GUISkin;
		
		float _tScrWidth = Ag.mgScrX;
		float _tScrHeight = Ag.mgScrY;
		
		float _tTitX = _tScrWidth*0.1f;
		float _tTitY = _tScrHeight*0.1f;
		float _tFontSC = _tScrHeight*0.3f;
		   
		// Overrides the Ag size read above, putting the label at x 48, y 256.
		_tScrWidth = 480f;
		_tScrHeight = 320f;
		
		mDebugStr = "M:D asdlfksdf asf asdf saf as sd sd ";
		
		GUI.Label(new Rect(_tScrWidth*0.1f,_tScrHeight*0.8f,100,_tScrWidth*0.8f), mDebugStr, mGuiFont);
}
}
