/*
 * Shows a looping loading animation while mLodingActive is set and hides the renderer otherwise.
 * The object is looked up by name in Start.
 */
using UnityEngine;

public class LodingBar2 : MonoBehaviour
{   
	int mNum2;
	int mNum3;
	float mNum;
		
	// Use this for initialization
	void Start ()
	{
		mLodingBar = GameObject.Find ("LodingBar2").gameObject;
		mLodingBar.transform.renderer.enabled = false;
		mNum = 0.1f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(mLodingActive)
		{
			mLodingBar.transform.renderer.enabled = true;
			// A frame lasts 0.1 seconds across 12 textures. For example, Time.time 2.35 gives 23,
			// and 23 mod 12 is frame 11, so arrtexture needs at least 12 entries.
			mNum3 = (int)( Time.time / mNum );					
			mNum2 = mNum3 % 12;
			mLodingBar.transform.renderer.material.mainTexture = arrtexture[mNum2];
		}
		else
		{
			mLodingBar.transform.renderer.enabled = false;
		}	
	}
	
	public Texture2D [] arrtexture;
	
	public bool mLodingActive;
	public GameObject mLodingBar;
	
		
	
}
