/*
 * Shows the scene object "LodingBar" only while mLodingActive is set, swapping its texture from
 * arrtexture on a fixed per-frame time so it loops through twelve images.
 */
using UnityEngine;

public class LodingBar : MonoBehaviour {
	
	private int mNum2;
	private int mNum3;
	private float mNum;
	public Texture2D[] arrtexture;
	public bool mLodingActive;
	public GameObject mLodingBar;
	
	void Start () {
		mLodingBar = GameObject.Find("LodingBar").gameObject;
		mLodingBar.transform.renderer.enabled = false;
		mNum = 0.1f;  // seconds per frame; the lower this value is the faster the rotation
	}
	
	void Update () {
		
		if(mLodingActive == true){
			mLodingBar.transform.renderer.enabled = true;
			mNum3 = (int)(Time.time/ mNum);
			// With mNum at 0.1, Time.time 2.35 gives frame 23, and 23 % 12 picks index 11, so
			// arrtexture needs at least twelve entries.
			mNum2 = mNum3 % 12;
			mLodingBar.transform.renderer.material.mainTexture = arrtexture[mNum2];
		}else{
			mLodingBar.transform.renderer.enabled = false;
		}
	}
}
