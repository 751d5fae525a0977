using System.Collections;
using UnityEngine;

/// <summary>
/// One kicker (model UNO 1..8) or keeper (101..102). Model values come from AmUser's catalogue;
/// the owned values (serial, bio, order, items) from the player list reply.
/// arrArea holds the bar under the cursor as int[3] {textureIndex, start, end} on 0..1000:
/// on the direction bar texture index = direction 1..4 and 0 = miss (grey);
/// on the accuracy bar 0 = miss, 10 = Good, 11 = Perfect (13/14 for a keeper), the indices
/// TrainingGame/Tutorial draw those bands with.
/// </summary>
public class AmPlayer
{
	public int mPlayerUNO;
	public int mSerialNo;
	public int mBio;			// -3..3
	public int mBioPos;
	public int mBioPeriod;
	public int mTalent;
	public int mPrice;
	public int mGood;			// width of the Good band on the 0..1000 bar
	public int mPerfect;		// width of the Perfect band
	public byte mBackNo;
	public byte mOrder;
	public byte mItemCount;
	public bool mIsKicker;
	public int[] arrItem5;		// item codes held (always 5 entries)
	public string mpName;

	public GameObject mPoly;
	public GameObject mRotPoly;
	public Texture2D mPlayerPic;
	public Texture2D mPlayerDirBar;
	public Texture2D mBioRythmStateBar;

	public ArrayList arrArea;
	public AmDirectObj mDirectObj;

	const int BarEnd = 1000;
	const int SkillCenter = 300;

	public AmPlayer()
	{
		mpName = "";
		arrItem5 = new int[5];
		arrArea = new ArrayList();
		mDirectObj = new AmDirectObj();
	}

	/// <summary>
	/// Rolls a new layout of the four direction areas (random order, widths 120..200, random
	/// gaps) into mDirectObj and rebuilds arrArea from it; the gaps are misses (0).
	/// </summary>
	public void SetRandomlyDirectionObj()
	{
		int[] lOrder = new int[] { 1, 2, 3, 4 };
		for (int i = 3; i > 0; i--)
		{
			int j = UnityEngine.Random.Range(0, i + 1);
			int t = lOrder[i]; lOrder[i] = lOrder[j]; lOrder[j] = t;
		}

		int lTotal = 0;
		for (int i = 0; i < 4; i++)
		{
			mDirectObj.mWidth[i] = UnityEngine.Random.Range(120, 201);
			lTotal += mDirectObj.mWidth[i];
		}

		// Five gaps (before, between and after the areas) share the free length.
		int lFree = BarEnd - lTotal;
		int[] lCut = new int[] { 0, UnityEngine.Random.Range(0, lFree + 1), UnityEngine.Random.Range(0, lFree + 1),
			UnityEngine.Random.Range(0, lFree + 1), UnityEngine.Random.Range(0, lFree + 1), lFree };
		System.Array.Sort(lCut);

		int lPos = 0;
		for (int i = 0; i < 4; i++)
		{
			int lDir = lOrder[i];
			lPos += lCut[i + 1] - lCut[i];
			mDirectObj.mPosition[lDir - 1] = lPos;
			lPos += mDirectObj.mWidth[lDir - 1];
		}
		SetDirectionAreas();
	}

	/// <summary>
	/// Rebuilds arrArea as the accuracy bar: a Good band of mGood and, inside it, a Perfect band
	/// of mPerfect, both centred on 300. pPerfectOn widens the Perfect band by the item bonus.
	/// pIsKeeper picks the keeper's band textures.
	/// </summary>
	public void SetSkillPositions(bool pIsKeeper, bool pPerfectOn)
	{
		int lGood = System.Math.Max(0, mGood);
		float lPerfect = System.Math.Max(0, mPerfect);
		if (pPerfectOn) lPerfect *= PerfectBonus();
		int lPerfectW = System.Math.Min(lGood, (int)lPerfect);

		// Same rounding as the drawing: (int)(300 -/+ width*0.5).
		int lGoodSta = System.Math.Max(0, (int)(SkillCenter - lGood * 0.5));
		int lGoodEnd = System.Math.Min(BarEnd, (int)(SkillCenter + lGood * 0.5));
		int lPerfSta = System.Math.Max(lGoodSta, (int)(SkillCenter - lPerfectW * 0.5));
		int lPerfEnd = System.Math.Min(lGoodEnd, (int)(SkillCenter + lPerfectW * 0.5));

		int lGoodTex = pIsKeeper ? 13 : 10;
		int lPerfTex = pIsKeeper ? 14 : 11;

		arrArea = new ArrayList();
		AddArea(0, 0, lGoodSta);
		AddArea(lGoodTex, lGoodSta, lPerfSta);
		AddArea(lPerfTex, lPerfSta, lPerfEnd);
		AddArea(lGoodTex, lPerfEnd, lGoodEnd);
		AddArea(0, lGoodEnd, BarEnd);
		Ag.LogString("SetSkillPositions " + mpName + " Good " + lGoodSta + "~" + lGoodEnd + " Perfect " + lPerfSta + "~" + lPerfEnd + " PerfectOn " + pPerfectOn);
	}

	/// <summary>
	/// What lies under the cursor in arrArea: on the direction bar the direction 0..4, on the
	/// accuracy bar 0 miss, 1 good, 2 perfect.
	/// </summary>
	public byte GetPosition(float pCursor)
	{
		if (arrArea == null) return 0;
		int lCount = arrArea.Count;
		for (int i = 0; i < lCount; i++)
		{
			int[] lArea = (int[])arrArea[i];
			bool lLast = (i == lCount - 1);
			if (lArea[1] <= pCursor && (pCursor < lArea[2] || (lLast && pCursor <= lArea[2])))
			{
				switch (lArea[0])
				{
					case 10: case 13: return 1;
					case 11: case 14: return 2;
					case 1: case 2: case 3: case 4: return (byte)lArea[0];
					default: return 0;
				}
			}
		}
		return 0;
	}

	public void SetBioRythmStateBar()
	{
		mBioRythmStateBar = (Texture2D)Resources.Load("UIsource/LogIn/Manage_Stat_Arrow_" + mBio);
	}

	/// <summary>
	/// Logs the direction layout the Ready2Go push brought and puts it on the direction bar.
	/// </summary>
	public void ShowAdvantage()
	{
		Ag.LogString("AmPlayer :: Advantage of " + mPlayerUNO + " " + mpName);
		for (int i = 0; i < 4; i++)
		{
			Debug.Log("  Direction " + (i + 1) + "   Position " + mDirectObj.mPosition[i] + "   Width " + mDirectObj.mWidth[i]);
		}
		SetDirectionAreas();
	}

	/// <summary>
	/// Item code 1..6 of the equipped gear (shoes for a kicker, gloves for a keeper, else any),
	/// read from arrItem5's first mItemCount entries; 0 if none.
	/// </summary>
	public int GetSkillItem()
	{
		if (arrItem5 == null) return 0;
		int lCount = System.Math.Min(mItemCount, arrItem5.Length);
		int lAny = 0;
		for (int i = 0; i < lCount; i++)
		{
			int lCode = arrItem5[i];
			if (lCode < 1 || lCode > 6) continue;
			if (mIsKicker == (lCode >= 4)) return lCode;
			if (lAny == 0) lAny = lCode;
		}
		return lAny;
	}

	// Perfect bonus of the equipped item, as LineUp shows it; 1.17 when the item is not known.
	float PerfectBonus()
	{
		switch (GetSkillItem())
		{
			case (int)ItemType.GoldGlove: return 1.1f;
			case (int)ItemType.SilverGlove: return 1.17f;
			case (int)ItemType.BronzeGlove: return 1.23f;
			case (int)ItemType.GoldShose: return 1.17f;
			case (int)ItemType.SilverShose: return 1.27f;
			case (int)ItemType.BronzeShose: return 1.33f;
			default: return 1.17f;
		}
	}

	// Direction areas from mDirectObj, sorted by start, with miss gaps between them.
	void SetDirectionAreas()
	{
		int[] lDir = new int[] { 1, 2, 3, 4 };
		int[] lSta = new int[4];
		for (int i = 0; i < 4; i++) lSta[i] = mDirectObj.mPosition[i];
		System.Array.Sort(lSta, lDir);

		arrArea = new ArrayList();
		int lPos = 0;
		for (int i = 0; i < 4; i++)
		{
			int lStart = System.Math.Max(lPos, System.Math.Min(BarEnd, lSta[i]));
			int lEnd = System.Math.Min(BarEnd, lStart + mDirectObj.mWidth[lDir[i] - 1]);
			AddArea(0, lPos, lStart);
			AddArea(lDir[i], lStart, lEnd);
			lPos = lEnd;
		}
		AddArea(0, lPos, BarEnd);
	}

	void AddArea(int pTexture, int pStart, int pEnd)
	{
		if (pEnd > pStart) arrArea.Add(new int[] { pTexture, pStart, pEnd });
	}
}
