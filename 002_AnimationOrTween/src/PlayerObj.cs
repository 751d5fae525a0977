/*
 * Fills one player row of the line-up screen from the AmPlayer held in mAmPlayer. ReadCompo finds
 * the keeper or kicker row by index and sets its picture, bio arrow, item and background. It also
 * copies the player number, item image and price into the LineUp component on UI_camera/Menu_2.
 * Whether the player is purchased decides the background sprite, which buttons show, and whether
 * the price or the bio and item icons appear. mAmPlayer must be assigned before ReadCompo runs.
 */
using UnityEngine;

public class PlayerObj
{
	/// <summary>
	/// GameObject에 대한 처리
	/// </summary>
	public GameObject mPlayerGObj;
	public GameObject mPicture;
	public GameObject mDirBar;
	public GameObject mBioGObj;
	public GameObject mBioStatusBar;
	public GameObject mItemGObj;
	public GameObject mPriceGObj;
	public GameObject mPriceTextCoin;	
	public GameObject mAvailavle;
	public AmPlayer mAmPlayer;
	
	/// <summary>
	/// Item attached to the player, or null when there is none; null selects the empty slot
	/// texture.
	/// </summary>
	private AmItem ItmObj;
	private LineUp Line;
	
	/// <summary>
	/// pIskeeper picks the keeper or kicker row. pPlayerNum is used as is for keepers but plus one
	/// for kickers.
	/// </summary>
	public void ReadCompo (bool pIskeeper, int pPlayerNum)
	{		
		// Reads mAmPlayer before any branch, so a null mAmPlayer throws here.
		GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().ArrPlayerUno = mAmPlayer.mPlayerUNO;
		GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().AmObj = mAmPlayer;
		
		if(pIskeeper)
		{ 
			
			mPlayerGObj = GameObject.Find("BuildLineUPSubScroll" +
				"/PlayerPanel/KeeperPlayer"+pPlayerNum).gameObject;
			
			// The bio texture name ends in mAmPlayer.mBio. A value of 2 loads Manage_Stat_Arrow_2.
			mPlayerGObj.transform.FindChild ("PlayerPic").renderer.material.mainTexture = mAmPlayer.mPlayerPic;
			
			
			mPlayerGObj.transform.FindChild ("BioRithym").renderer.material.mainTexture = 
				(Texture2D) Resources.Load ("UIsource/LogIn/Manage_Stat_Arrow_"+ mAmPlayer.mBio);
			
			GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().ArrPlayerUno = mAmPlayer.mPlayerUNO;
			// For keepers the up and down buttons are hidden whether or not the player is
			// purchased. Only the background sprite depends on it.
			if(!Ag.mySelf.IsThisPurchased(mAmPlayer.mPlayerUNO))
			{
				mPlayerGObj.transform.FindChild("Background").gameObject.GetComponent<UISprite>().
					spriteName = "compete_Bar G_donbuy";
				GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mLineUPbtn.SetActiveRecursively(false);
				GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mLineDownbtn.SetActiveRecursively(false);
			}
			else
			{
				
				GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mLineUPbtn.SetActiveRecursively(false);
				GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mLineDownbtn.SetActiveRecursively(false);
				// An mOrder of 1 marks the selected keeper and gets the Select sprite. Any other
				// order gets NonSelect.
				if(mAmPlayer.mOrder==1)
				{
					mPlayerGObj.transform.FindChild("Background").gameObject.GetComponent<UISprite>().
						spriteName = "compete_Bar G_Select";
				}
				else
				{
					mPlayerGObj.transform.FindChild("Background").gameObject.GetComponent<UISprite>().
						spriteName = "compete_Bar G_NonSelect";
				}
			}
			ItmObj = Ag.mySelf.GetAnyItemOfPlayer (mAmPlayer);
			
			if(ItmObj!=null)
			{	

				// The same item image goes to the row and to the LineUp item slot. For example,
				// item number 3 loads Item_grove03_2.
				mPlayerGObj.transform.FindChild ("PlayerItem").renderer.material.mainTexture = 
				   (Texture2D) Resources.Load ("UIsource/ItemImageFolder/Item_grove0"+ItmObj.mItemUNO+"_2");
				
				GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mItemuseslot.renderer.material.mainTexture = 
				   (Texture2D) Resources.Load ("UIsource/ItemImageFolder/Item_grove0"+ItmObj.mItemUNO+"_2");
			}
			else
			{
				mPlayerGObj.transform.FindChild ("PlayerItem").renderer.material.mainTexture = 
				   (Texture2D) Resources.Load ("UIsource/Manage_ItemSlot_Keeper");	
				
				GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mItemuseslot.renderer.material.mainTexture = 
				   (Texture2D) Resources.Load ("UIsource/Manage_ItemSlot_Keeper");
			}
		}
		else
		{
			// Kicker rows are numbered from one. pPlayerNum 0 finds Kicker_Player1.
			mPlayerGObj = GameObject.Find("BuildLineUPSubScroll/PlayerPanel/Kicker_Player"+(pPlayerNum+1)).gameObject;
			
			mPlayerGObj.transform.FindChild ("PlayerPic").renderer.material.mainTexture = mAmPlayer.mPlayerPic;
			
			mPlayerGObj.transform.FindChild ("BioRithym").renderer.material.mainTexture = 
				(Texture2D) Resources.Load ("UIsource/LogIn/Manage_Stat_Arrow_"+ mAmPlayer.mBio);
			
			// Only kicker rows have a direction bar, taken straight from the player's texture.
			mPlayerGObj.transform.FindChild ("KickerDir").renderer.material.mainTexture = 
				mAmPlayer.mPlayerDirBar;
			 
			GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().ArrPlayerUno = mAmPlayer.mPlayerUNO;
			
			if(!Ag.mySelf.IsThisPurchased(mAmPlayer.mPlayerUNO))
			{	
				mPlayerGObj.transform.FindChild("Background").gameObject.GetComponent<UISprite>().
					spriteName = "compete_Bar donbuy";
				GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mLineUPbtn.SetActiveRecursively(false);
				GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mLineDownbtn.SetActiveRecursively(false);
			}
			else
			{
				 
				// A purchased kicker's background is numbered like its row. pPlayerNum 0 gives
				// "compete_Bar 1".
				mPlayerGObj.transform.FindChild("Background").gameObject.GetComponent<UISprite>().
					spriteName = "compete_Bar "+(pPlayerNum+1);
				// Purchased kickers can be moved in the line-up, so both move buttons are shown.
				GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mLineUPbtn.SetActiveRecursively(true);
				GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mLineDownbtn.SetActiveRecursively(true);
			}
				
			ItmObj = Ag.mySelf.GetAnyItemOfPlayer (mAmPlayer);
			if(ItmObj!=null)
			{
				// Kicker items use the shoe image set, where keepers use the glove set.
				mPlayerGObj.transform.FindChild ("PlayerItem").renderer.material.mainTexture = 
					(Texture2D) Resources.Load ("UIsource/ItemImageFolder/Item_shoose0"+ItmObj.mItemUNO+"_2");
				GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mItemuseslot.renderer.material.mainTexture = 
				   (Texture2D) Resources.Load ("UIsource/ItemImageFolder/Item_shoose0"+ItmObj.mItemUNO+"_2");

				Debug.Log(ItmObj.mItemUNO+2+"<<<<<<<<<<<<<<<<<<<<<<<ItemName");
			}
			else
			{
				mPlayerGObj.transform.FindChild ("PlayerItem").renderer.material.mainTexture = 
					(Texture2D) Resources.Load ("UIsource/Manage_ItemSlot_Kicker");
				GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mItemuseslot.renderer.material.mainTexture = 
				   (Texture2D) Resources.Load ("UIsource/Manage_ItemSlot_Kicker");
			}
			
		}
		
		
		// Runs after either branch on the row just found. It swaps the bio and item icons for the
		// coin and price labels when the player is not purchased.
		if(!Ag.mySelf.IsThisPurchased(mAmPlayer.mPlayerUNO))
		{
			mPlayerGObj.transform.FindChild ("BioRithym").gameObject.active = false;
			mPlayerGObj.transform.FindChild ("PlayerItem").gameObject.active = false;
			
			mPlayerGObj.transform.FindChild ("Text_Coin").GetComponent<UILabel>().enabled = true;
			mPlayerGObj.transform.FindChild ("PlayerPrice").GetComponent<UILabel>().enabled = true;
			
			
			mPlayerGObj.transform.FindChild ("PlayerPrice").GetComponent<UILabel>().text = (mAmPlayer.mPrice).ToString ();
			
			// Gives LineUp the price of the unpurchased player, alongside the price shown in the
			// row.
			GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mPlayerCoin = mAmPlayer.mPrice;
			// Scout 버튼도 바꾼다.
			mPlayerGObj.transform.FindChild("Scout").transform.renderer.enabled = true;
			GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mScoutBtn.SetActiveRecursively(true);
		}
		else
		{
			// A purchased player shows its bio and item icons again and hides the price and scout
			// controls. This undoes any earlier unpurchased state on the same row.
			mPlayerGObj.transform.FindChild ("BioRithym").gameObject.active = true;
			mPlayerGObj.transform.FindChild ("PlayerItem").gameObject.active = true;
			
			mPlayerGObj.transform.FindChild ("Text_Coin").GetComponent<UILabel>().enabled = false;
			mPlayerGObj.transform.FindChild ("PlayerPrice").GetComponent<UILabel>().enabled = false;
			
		
			mPlayerGObj.transform.FindChild("Scout").transform.renderer.enabled = false;
			GameObject.Find("UI_camera/Menu_2").GetComponent<LineUp>().mScoutBtn.SetActiveRecursively(false);
		}
		
	}
	

	
	
	/// <summary>
	/// Clears only mDirBar and mPicture. mPlayerGObj and the other references keep their values.
	/// </summary>
	public void Release()
	{
		mDirBar = mPicture = null;
	}
}
