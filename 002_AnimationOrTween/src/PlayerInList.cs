/*
 * Binds one lineup menu slot to its scene objects. The constructor turns a zero-based index into
 * the slot's path suffix and looks up the slot's child objects by full path. It then takes the
 * matching kicker's poly object.
 */
using UnityEngine;

public class PlayerInList {
	public GameObject mPhoto;
	public GameObject mMainBar;
	public GameObject mDirect;
	public GameObject mBio;
	public GameObject mItem;
	public GameObject mBGimg;
	public GameObject mKickPolyobject;
	public int mGetItem = 0;
	public AmPlayer mPlayerObj;
	public AmPlayer mPlayerNum;
	public PlayerInList(int pIdx){
		// Scene names are one-based, so index 0 finds KickerPlayer1.
		pIdx++;
		mPhoto = GameObject.Find("MenuCamera/Menu_Lineup/UI Root/Panel/KickerPlayer" + pIdx + "/Menu_PlayerPic").gameObject;
		mMainBar = GameObject.Find("MenuCamera/Menu_Lineup/UI Root/Panel/KickerPlayer" + pIdx).gameObject;
		mDirect = GameObject.Find("MenuCamera/Menu_Lineup/UI Root/Panel/KickerPlayer" + pIdx + "/Menu_DirectionBar").gameObject;
		mBio = GameObject.Find("MenuCamera/Menu_Lineup/UI Root/Panel/KickerPlayer" + pIdx + "/Menu_Stat").gameObject;
		mItem = GameObject.Find("MenuCamera/Menu_Lineup/UI Root/Panel/KickerPlayer" + pIdx + "/Menu_Item").gameObject;
		mBGimg = GameObject.Find("MenuCamera/Menu_Lineup/UI Root/Panel/KickerPlayer" + pIdx + "/Background").gameObject;
		// Restores the zero-based index for the kicker list.
		pIdx-=1;
		// With fewer kickers than this index, mKickPolyobject stays unset.
		if(Ag.mySelf.arrKicker.Count>pIdx)mKickPolyobject = Ag.mySelf.arrKicker[pIdx].mPoly;
	}
}
