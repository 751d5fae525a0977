/*
 * Flips a UITexture through four frames while mLodingActive is set and disables it otherwise.
 */
using UnityEngine;

public class MnetWorkBar : MonoBehaviour
{   
	int mNum2;
	int mNum3;
	float mNum;
		
	// Use this for initialization
	void Start ()
	{
		mLodingBar = GameObject.Find ("FaceBookObj/LodingBar/Texture").gameObject;
		mLodingBar.GetComponent<UITexture>().enabled = false;
		mNum = 1f;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(mLodingActive)
		{
			mLodingBar.GetComponent<UITexture>().enabled = true;
			// A frame lasts one second. For example, Time.time 6.5 gives 6, and 6 mod 4 is frame
			// 2, so arrTexture needs at least 4 entries.
			mNum3 = (int)( Time.time / mNum );					
			mNum2 = mNum3 % 4;
			mLodingBar.GetComponent<UITexture>().material.mainTexture = arrTexture[mNum2];
		}
		else
		{
			mLodingBar.GetComponent<UITexture>().enabled = false;
		}	
	}
	
	public Texture2D [] arrTexture;
	
	public bool mLodingActive;
	public GameObject mLodingBar;
	
		
	
}
