using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// A user's profile (Ag.mySelf, Ag.myEnem): account values, kit, owned players and items.
/// Every player model is in the static catalogue; owned players are copies of their entry,
/// filled from the player list reply.
/// </summary>
public class AmUser
{
	public uint mUNO;
	public string mNick;
	public Rank mRankObj;
	public uint mGold;
	public uint mPorsion;
	public uint mGameCount;
	public uint mTrainCnt;
	public int mWin;
	public int mLose;
	public byte mAge;
	public bool mIsMale;
	public byte mEventItem;
	public byte mEventGold;
	public byte mEventTutorial;
	public byte mLevel;
	public byte mStep;
	public int mGoalUNO;			// UNO of the active keeper
	public AmPlayer mCurPlayer;		// player of the current round

	// Kit: mR style, mG base colour, mB stripe colour, each from 1.
	public AmTexture mShirt;
	public AmTexture mPants;
	public AmTexture mSocks;
	public AmTexture mGlShirt;
	public AmTexture mGlPants;
	public AmTexture mGlSocks;

	public List<AmPlayer> arrKicker;	// owned kickers in lineup order
	public List<AmPlayer> arrGlKper;	// owned keepers
	public List<AmPlayer> arrGoalFA;	// keepers not owned
	public List<AmPlayer> arrKickFA;	// kickers not owned
	public List<AmItem> arrItem;
	public ArrayList arrItemReceit;

	static List<AmPlayer> arrCatalogue;

	public AmUser()
	{
		mNick = "";
		mRankObj = new Rank(0, 0, 0);
		mRankObj.mNick = "";

		mShirt = NewTexture("Shirt");
		mPants = NewTexture("Pants");
		mSocks = NewTexture("Socks");
		mGlShirt = NewTexture("GlShirt");
		mGlPants = NewTexture("GlPants");
		mGlSocks = NewTexture("GlSocks");

		arrKicker = new List<AmPlayer>();
		arrGlKper = new List<AmPlayer>();
		arrGoalFA = new List<AmPlayer>();
		arrKickFA = new List<AmPlayer>();
		arrItem = new List<AmItem>();
		arrItemReceit = new ArrayList();

		// Built here, on the main thread, before the network thread asks for players.
		MakeCatalogue();
		SetAvailable();
	}

	#region Catalogue

	/// <summary>
	/// Every player model: kickers 1..8, keepers 101..102. Good/Perfect are band widths on the
	/// 0..1000 bar; price as the server's market.
	/// </summary>
	static void MakeCatalogue()
	{
		if (arrCatalogue != null) return;
		List<AmPlayer> arrNew = new List<AmPlayer>();

		for (int i = 1; i <= 8; i++)
		{
			// Dearer kickers have wider bands: Good 160..230, Perfect 30..51.
			arrNew.Add(NewModel(i, 300 + (i - 1) * 75, 150 + i * 10, 27 + i * 3));
		}
		arrNew.Add(NewModel(101, 600, 180, 36));
		arrNew.Add(NewModel(102, 900, 220, 48));

		arrCatalogue = arrNew;
	}

	static AmPlayer NewModel(int pUNO, int pPrice, int pGood, int pPerfect)
	{
		AmPlayer lPlayer = new AmPlayer();
		lPlayer.mPlayerUNO = pUNO;
		lPlayer.mIsKicker = pUNO < 100;
		lPlayer.mPrice = pPrice;
		lPlayer.mGood = pGood;
		lPlayer.mPerfect = pPerfect;
		lPlayer.mPlayerPic = (Texture2D)Resources.Load("Player/Pic_" + pUNO);
		lPlayer.mPlayerDirBar = (Texture2D)Resources.Load("Player/DirBar_" + pUNO);
		// One model (and one team-edit preview) for all kickers, one for all keepers.
		string lModel = lPlayer.mIsKicker ? "Kicker" : "Keeper";
		lPlayer.mPoly = Resources.Load("prefeb_Polygon/" + lModel) as GameObject;
		lPlayer.mRotPoly = Resources.Load("prefeb_Polygon/" + lModel + "_Rot") as GameObject;
		return lPlayer;
	}

	static AmPlayer CatalogueOf(int pUNO)
	{
		foreach (AmPlayer lPlayer in arrCatalogue)
		{
			if (lPlayer.mPlayerUNO == pUNO) return lPlayer;
		}
		return null;
	}

	// A fresh copy of a catalogue entry, so the copy can be filled without touching the entry.
	static AmPlayer CopyOf(AmPlayer pFrom)
	{
		AmPlayer lPlayer = new AmPlayer();
		lPlayer.mPlayerUNO = pFrom.mPlayerUNO;
		lPlayer.mSerialNo = pFrom.mSerialNo;
		lPlayer.mBio = pFrom.mBio;
		lPlayer.mBioPos = pFrom.mBioPos;
		lPlayer.mBioPeriod = pFrom.mBioPeriod;
		lPlayer.mTalent = pFrom.mTalent;
		lPlayer.mPrice = pFrom.mPrice;
		lPlayer.mGood = pFrom.mGood;
		lPlayer.mPerfect = pFrom.mPerfect;
		lPlayer.mBackNo = pFrom.mBackNo;
		lPlayer.mOrder = pFrom.mOrder;
		lPlayer.mItemCount = pFrom.mItemCount;
		lPlayer.mIsKicker = pFrom.mIsKicker;
		lPlayer.arrItem5 = (int[])pFrom.arrItem5.Clone();
		lPlayer.mpName = pFrom.mpName;
		lPlayer.mPoly = pFrom.mPoly;
		lPlayer.mRotPoly = pFrom.mRotPoly;
		lPlayer.mPlayerPic = pFrom.mPlayerPic;
		lPlayer.mPlayerDirBar = pFrom.mPlayerDirBar;
		lPlayer.mBioRythmStateBar = pFrom.mBioRythmStateBar;
		return lPlayer;
	}

	static AmTexture NewTexture(string pName)
	{
		AmTexture lTex = new AmTexture();
		lTex.mName = pName;
		lTex.mR = 1;
		lTex.mG = 1;
		lTex.mB = 1;
		return lTex;
	}

	#endregion

	#region Players

	/// <summary>
	/// The owned player of that model, else a new copy of its catalogue entry (for the player
	/// list reply and the opponent). An unknown UNO (0 when no kicker is owned) gives the first
	/// kicker, or the first keeper for 100 and above.
	/// </summary>
	public AmPlayer GetPlayerUNOof(int pUNO)
	{
		AmPlayer lOwned = FindOwned(p => p.mPlayerUNO == pUNO);
		if (lOwned != null) return lOwned;

		AmPlayer lModel = CatalogueOf(pUNO);
		if (lModel == null)
		{
			Ag.LogString("AmUser :: GetPlayerUNOof - no player " + pUNO + ", the first of the catalogue instead");
			lModel = CatalogueOf(pUNO < 100 ? 1 : 101);
		}
		return CopyOf(lModel);
	}

	/// <summary>
	/// The owned keeper of that UNO, else the first owned keeper, else a catalogue keeper.
	/// </summary>
	public AmPlayer GetGlkper(int pUNO)
	{
		foreach (AmPlayer lPlayer in arrGlKper)
		{
			if (lPlayer.mPlayerUNO == pUNO) return lPlayer;
		}
		if (arrGlKper.Count > 0) return arrGlKper[0];
		return GetPlayerUNOof(pUNO < 100 ? 101 : pUNO);
	}

	public bool IsThisPurchased(int pUNO)
	{
		return FindOwned(p => p.mPlayerUNO == pUNO) != null;
	}

	/// <summary>
	/// False when the player is not in the catalogue, already owned, or dearer than the gold.
	/// </summary>
	public bool IsPossibleToBuyPlayer(int pUNO)
	{
		AmPlayer lModel = CatalogueOf(pUNO);
		if (lModel == null) { Ag.LogString("AmUser :: No such player " + pUNO); return false; }
		if (IsThisPurchased(pUNO)) { Ag.LogString("AmUser :: Already owned " + pUNO); return false; }
		if (mGold < lModel.mPrice) { Ag.LogString("AmUser :: Not enough gold for " + pUNO + " : " + mGold + " < " + lModel.mPrice); return false; }
		return true;
	}

	/// <summary>
	/// Keeper order from the owned keepers: mGoalUNO gets 1, the others follow in list order.
	/// If mGoalUNO is not owned, the first owned keeper becomes the goal keeper.
	/// </summary>
	public void KeeperSetOrder()
	{
		if (arrGlKper.Count == 0) return;

		AmPlayer lGoal = null;
		foreach (AmPlayer lPlayer in arrGlKper)
		{
			if (lPlayer.mPlayerUNO == mGoalUNO) { lGoal = lPlayer; break; }
		}
		if (lGoal == null)
		{
			lGoal = arrGlKper[0];
			mGoalUNO = lGoal.mPlayerUNO;
		}

		byte lOrder = 2;
		foreach (AmPlayer lPlayer in arrGlKper)
		{
			lPlayer.mOrder = (lPlayer == lGoal) ? (byte)1 : lOrder++;
		}
	}

	/// <summary>
	/// After the player list reply: kickers sorted by the order read (stable), then numbered
	/// 1..n by position.
	/// </summary>
	public void SetOrder()
	{
		arrKicker = arrKicker.OrderBy(lPlayer => lPlayer.mOrder).ToList();
		ReArrangeOrder();
	}

	/// <summary>
	/// The lineup as arranged (LineUp moves kickers in arrKicker): mOrder = position, from 1.
	/// </summary>
	public void ReArrangeOrder()
	{
		for (int i = 0; i < arrKicker.Count; i++)
		{
			arrKicker[i].mOrder = (byte)(i + 1);
		}
	}

	public void ShowKicker()
	{
		Ag.LogString("AmUser :: Kickers " + arrKicker.Count + "   Keepers " + arrGlKper.Count + "   GoalUNO " + mGoalUNO);
		foreach (AmPlayer lPlayer in arrKicker)
		{
			Debug.Log("  Kicker " + lPlayer.mOrder + " : " + lPlayer.mpName + "   UNO " + lPlayer.mPlayerUNO + "   Sv " + lPlayer.mSerialNo + "   Bio " + lPlayer.mBio + "   Items " + lPlayer.mItemCount);
		}
		foreach (AmPlayer lPlayer in arrGlKper)
		{
			Debug.Log("  Keeper " + lPlayer.mOrder + " : " + lPlayer.mpName + "   UNO " + lPlayer.mPlayerUNO + "   Sv " + lPlayer.mSerialNo + "   Bio " + lPlayer.mBio + "   Items " + lPlayer.mItemCount);
		}
	}

	/// <summary>
	/// Free agents: the catalogue players not owned, so that owned and free keepers (2) and
	/// kickers (8) fill LineUp's rows.
	/// </summary>
	public void SetAvailable()
	{
		List<AmPlayer> arrKick = new List<AmPlayer>();
		List<AmPlayer> arrGoal = new List<AmPlayer>();
		foreach (AmPlayer lModel in arrCatalogue)
		{
			if (IsThisPurchased(lModel.mPlayerUNO)) continue;
			if (lModel.mIsKicker) arrKick.Add(CopyOf(lModel));
			else arrGoal.Add(CopyOf(lModel));
		}
		arrKickFA = arrKick;
		arrGoalFA = arrGoal;
	}

	/// <summary>
	/// True when the kicker about to kick (mCurPlayer if owned, else the first kicker) wears
	/// shoes; that widens his Perfect band.
	/// </summary>
	public bool IsPerfectOn()
	{
		AmPlayer lKicker = null;
		if (mCurPlayer != null && arrKicker.Contains(mCurPlayer)) lKicker = mCurPlayer;
		else if (arrKicker.Count > 0) lKicker = arrKicker[0];
		if (lKicker == null) return false;

		foreach (AmItem lItem in arrItem)
		{
			if (IsItemOf(lItem, lKicker) && lItem.mItemUNO >= (int)ItemType.GoldShose) return true;
		}
		return false;
	}

	// The owned kicker or keeper that matches, or null.
	AmPlayer FindOwned(Predicate<AmPlayer> pMatch)
	{
		return arrKicker.Find(pMatch) ?? arrGlKper.Find(pMatch);
	}

	#endregion

	#region Items

	/// <summary>
	/// An item from the item reply: added to arrItem and bound to the owned player whose serial
	/// is pUserPlayerUNO (0 = free). False for an unknown item code or player.
	/// </summary>
	public bool SetItemToPlayers(int pServerUNO, int pItemUNO, int pUserPlayerUNO, uint pBuyTime)
	{
		if (pItemUNO < (int)ItemType.GoldGlove || pItemUNO > (int)ItemType.BronzeShose)
		{
			Ag.LogString("AmUser :: SetItemToPlayers - unknown item " + pItemUNO + " (server " + pServerUNO + ")");
			return false;
		}

		AmItem lItem = new AmItem();
		lItem.mServerUNO = pServerUNO;
		lItem.mItemUNO = pItemUNO;
		lItem.mUserPlayerUNO = pUserPlayerUNO;
		lItem.mBuyTime = pBuyTime;
		lItem.mBuyTimeObj = Ag.UnixTimestampToDateTime(pBuyTime);
		arrItem.Add(lItem);

		if (pUserPlayerUNO == 0) return true;

		AmPlayer lPlayer = FindOwned(p => p.mSerialNo == pUserPlayerUNO);
		if (lPlayer == null)
		{
			// Kept with its holder's serial, so the next apply sends it back unchanged.
			Ag.LogString("AmUser :: SetItemToPlayers - no player of serial " + pUserPlayerUNO);
			return false;
		}
		lItem.mPlayerUNO = lPlayer.mPlayerUNO;
		return true;
	}

	public AmItem GetAnyItemOfPlayer(AmPlayer pPlayer)
	{
		if (pPlayer == null) return null;
		foreach (AmItem lItem in arrItem)
		{
			if (IsItemOf(lItem, pPlayer)) return lItem;
		}
		return null;
	}

	/// <summary>
	/// An unassigned item of that code.
	/// </summary>
	public AmItem GetFreeItemNoOf(int pItemNo)
	{
		foreach (AmItem lItem in arrItem)
		{
			if (lItem.mItemUNO == pItemNo && IsFree(lItem)) return lItem;
		}
		return null;
	}

	/// <summary>
	/// The item of that code held by the owned player of that model UNO.
	/// </summary>
	public AmItem GetItemOfNumNPler(int pPlayerUNO, int pItemNo)
	{
		AmPlayer lPlayer = FindOwned(p => p.mPlayerUNO == pPlayerUNO);
		if (lPlayer == null) return null;
		foreach (AmItem lItem in arrItem)
		{
			if (lItem.mItemUNO == pItemNo && IsItemOf(lItem, lPlayer)) return lItem;
		}
		return null;
	}

	public int NumberOfFreeItem(int pItemType)
	{
		int lCount = 0;
		foreach (AmItem lItem in arrItem)
		{
			if (lItem.mItemUNO == pItemType && IsFree(lItem)) lCount++;
		}
		return lCount;
	}

	/// <summary>
	/// Unassigns the player's items of that kind (glove or shoe).
	/// </summary>
	public void RemoveItem(ItemType pKind, AmPlayer pPlayer)
	{
		if (pPlayer == null) return;
		foreach (AmItem lItem in arrItem)
		{
			if (IsItemOf(lItem, pPlayer) && AgUtil.WhatKindOfItem(lItem.mItemUNO) == pKind)
			{
				lItem.RemoveItem();
			}
		}
	}

	// Free: held by nobody (AmItem.RemoveItem clears both numbers).
	static bool IsFree(AmItem pItem)
	{
		return pItem.mUserPlayerUNO == 0 && pItem.mPlayerUNO == 0;
	}

	// Held by the player: by serial (what the server keeps), else by model UNO.
	static bool IsItemOf(AmItem pItem, AmPlayer pPlayer)
	{
		if (pItem.mUserPlayerUNO != 0) return pItem.mUserPlayerUNO == pPlayer.mSerialNo;
		return pItem.mPlayerUNO != 0 && pItem.mPlayerUNO == pPlayer.mPlayerUNO;
	}

	#endregion
}
