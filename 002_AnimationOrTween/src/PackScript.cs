/*
 * Builds the request packets the client sends to the game server and parses the replies. Each
 * class derives from AmPack: its constructor puts a request id into a new PackRequest, writes any
 * fields, then calls Rapping and ShowHeader. Its Parsing override calls ReadHeader and returns
 * early unless wPID equals the request id plus one (26 and 27, 200 and 201, and so on). It then
 * reads fields in strict wire order into shared static state on Ag, mainly Ag.mySelf and the
 * mgServerLoggedIn and mgIsThePacketSent2theServer flags. Classes that set mIsSendOnly expect no
 * reply, and their Parsing only logs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using UnityEngine;

public class PackUserInfo : AmPack
{
	/// <summary>
	/// The request for id 26 carries no body, so Rapping follows directly after the id is set.
	/// </summary>
	public PackUserInfo()
	{
		mSendPack = new PackRequest(26);		
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);		
	}

	/// <summary>
	/// The reply is a fixed sequence of 4-byte and 1-byte fields followed by two 50-character
	/// strings. Every Get call advances the read position, so reordering any line misaligns all the
	/// fields after it.
	/// </summary>
	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 27) return;

		// 회원번호
		Ag.LogString("idx >>> " + idx);
		// The UNO here is read as unsigned and overwrites the value already held on Ag.mySelf.
		Ag.mySelf.mUNO = GetUInt32();
		// 지역코드
		Ag.mySelf.mRankObj.mCountry = GetInt32();
		// 점수
		Ag.mySelf.mRankObj.mScore = GetInt32();
		// 코인
		Ag.mySelf.mGold = GetUInt32();
		// 별수
		Ag.mySelf.mPorsion = GetUInt32();
		// 경기 수
		Ag.mySelf.mGameCount = GetUInt32();
		// 승
		Ag.mySelf.mWin = GetInt32();
		// 패
		Ag.mySelf.mLose = GetInt32();
		// 훈련횟수
		Ag.mySelf.mTrainCnt = GetUInt32();
		// 나이
		Ag.mySelf.mAge = GetByte();
		// 이벤트 1 완료
		Ag.mySelf.mEventItem = GetByte();
		// 이벤트 2 완료
		Ag.mySelf.mEventGold = GetByte();
		// 이벤트 3 완료
		Ag.mySelf.mEventTutorial = GetByte();
		// 단계(레벨)
		Ag.mySelf.mLevel = GetByte();

		Ag.mySelf.mRankObj.ShowMySelf();
		Debug.Log("UserInfo:: EventItem:> " + Ag.mySelf.mEventItem + "   EventGold " + Ag.mySelf.mEventGold + "     EventTutorial " + Ag.mySelf.mEventTutorial + "\n");
		Debug.Log("UserInfo:: Gold:> " + Ag.mySelf.mGold + "   GameCount:> " + Ag.mySelf.mGameCount + "\n");
		Debug.Log("UserInfo:: Win:> " + Ag.mySelf.mWin + "   Lose:> " + Ag.mySelf.mLose + "   TrainCount:> " + Ag.mySelf.mTrainCnt + "\n");

		// The first fixed string goes to Ag.mgFBUserName, not to Ag.mySelf.
		Ag.mgFBUserName = GetFixedNumberOfString(50); // ID
		string lNick = GetFixedNumberOfString(50); // 본인이름; 
		// The literal "ERROR" works as a sentinel: when it arrives, the nick already stored on
		// Ag.mySelf is kept.
		if(lNick != "ERROR")
            Ag.mySelf.mNick = lNick;
		
		Ag.LogString("FBID>> ****");


		Ag.LogString("Nick>> " + Ag.mySelf.mNick.ToString());

        base.Parsing();
	}
}

public class PackRemoveUser : AmPack
{
	/// <summary>
	/// The user's UNO is written into the packet at construction time, so it must already be set.
	/// </summary>
	public PackRemoveUser()
	{
		mSendPack = new PackRequest(24);		
		mSendPack.WriteUint32( Ag.mySelf.mUNO );
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);		
		// Both flags are cleared as soon as the object is built, before anything is sent.
		Ag.mgServerLoggedIn = Ag.mgFBisValid = false;
		mIsSendOnly = true;
	}

	public override void Parsing() {
		Ag.LogNewLine(5); Ag.LogString("No Parsing Required.. PackRemoveUser Error !!! ...."); Ag.LogNewLine(5);
	}
}

public class PackRegister : AmPack
{
	/// <summary>
	/// Writes three 50-character fixed strings, then the country as an int and the age as a byte,
	/// all taken from Ag state.
	/// </summary>
	public PackRegister()
	{
		mSendPack = new PackRequest(22);		
		mSendPack.WriteConstantLengthOfString(50, Ag.mySelf.mNick); // 닉네임 ; 
		mSendPack.WriteConstantLengthOfString(50, Ag.mgFBUserName);	// 페이스북 이름
		mSendPack.WriteConstantLengthOfString(50, Ag.mgFBid);		// 페이스북 아이디
		mSendPack.WriteInt(Ag.mySelf.mRankObj.mCountry);		
		mSendPack.WriteByte(Ag.mySelf.mAge);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
		
		Ag.LogIntense(3, true);
		// The log prints the nick and user name but masks the third string.
		Debug.Log(" >>>>> Register :: Nick >> " + Ag.mySelf.mNick + "   ID >> " + Ag.mgFBUserName + "   PW >> ****\n");
		Ag.LogIntense(3, false);
	}
	/// <summary>
	/// Uses the same layout as the first constructor but takes the three strings from its
	/// arguments. It writes constants into the slots where that constructor puts the country and
	/// age.
	/// </summary>
	public PackRegister(string pNick, string pID, string pPW)
	{
		mSendPack = new PackRequest(22);		
		mSendPack.WriteConstantLengthOfString(50, pNick); // 닉네임  		
		mSendPack.WriteConstantLengthOfString(50, pID); // 페이스북 이름  
		mSendPack.WriteConstantLengthOfString(50, pPW);	// 페이스북 아이디
		// The constant is written with WriteUint32, while the other constructor uses WriteInt for
		// this slot.
		mSendPack.WriteUint32(82);
		mSendPack.WriteByte(45);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
		
		Ag.LogIntense(3, true);
		Debug.Log(" >>>>> Register :: Nick >> " + Ag.mySelf.mNick + "   ID >> " + Ag.mgFBUserName + "   PW >> ****\n");
		Ag.LogIntense(3, false);
	}

	public override void Parsing()
	{
		wPID = 21;		
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 23) return;

		// A result of 1 means success, and any other value takes the error log branch. Only
		// logging differs between the two branches; no Ag state is changed.
		uint lResult = GetUInt32();
		if (lResult != 1) //실패
		{
			Ag.LogNewLine(5); Ag.LogString("Parsing.. User Register Error !!! ...."); Ag.LogNewLine(5);
		}
		else //성공
		{
			Ag.LogString("User Register Succeded !!!");
		}

		base.Parsing();
	}
}

public class PackMyRank : AmPack
{
	public PackMyRank()
	{
		mSendPack = new PackRequest(200);		
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 201) return;

		Ag.mySelf.mRankObj.mRank = GetInt32();
		// The nick is read and discarded so that the score and country are read from the right
		// offsets.
		string lNick = GetFixedNumberOfString(50);
		Ag.mySelf.mRankObj.mScore = GetInt32();
		Ag.mySelf.mRankObj.mCountry = GetInt32();

		Ag.LogString("PackMyRank");
		base.Parsing();
	}
}

public class PackUserRank : AmPack
{
    /// <summary>
    /// pStart is the first rank requested and pCount is how many to return.
    /// </summary>
    public PackUserRank( int pStart, int pCount)
	{
		mSendPack = new PackRequest(202);
		mSendPack.WriteInt(pStart);
		// The count is cast to byte, so values above 255 wrap around; for example, 300 is sent as
		// 44.
		mSendPack.WriteByte((byte)pCount);

		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 203) return;

		// The leading byte gives how many entries follow, from 0 to 255.
		byte lTotalPlus_1 = GetByte();

		// The list is replaced rather than cleared, so any earlier reference to it keeps the old
		// entries.
		Ag.arrUserRank = new List<Rank>();
		// Each entry takes 4 + 50 + 4 + 4 bytes of fields, read in this order.
		for( int i=0; i<lTotalPlus_1; i++ )  
		{
			Rank lUserRank = new Rank();
			lUserRank.mRank = GetInt32();
			lUserRank.mNick = GetFixedNumberOfString(50);
			lUserRank.mScore = GetInt32();
			lUserRank.mCountry = GetInt32();
			
			Ag.arrUserRank.Add(lUserRank);
		}

		Ag.LogString("PackUserRank");
		base.Parsing();
	}
}

public class PackCountryRank : AmPack
{
	/// <summary>
	/// The reply to this request is checked and logged, but its body is not read.
	/// </summary>
	public PackCountryRank()
	{
		mSendPack = new PackRequest(204);		
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 205) return;
		
		Ag.LogString("PackCountryRank");
		base.Parsing();
	}
}

public class PackRankingList : AmPack
{
	public PackRankingList( int pRankStart, byte pCount)
	{
		mSendPack = new PackRequest(206);		
		mSendPack.WriteInt(pRankStart);
		mSendPack.WriteByte(pCount);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 207) return;

		// Each entry here holds three ints with no nick, unlike the entries in the PackUserRank
		// reply.
		byte lTotalPlus_1 = GetByte();
		
		// This list is a non-generic ArrayList, so readers must cast its items to Rank.
		Ag.arrRankList = new System.Collections.ArrayList();
		for( int i=0; i<lTotalPlus_1; i++ )  
		{
			int rank = GetInt32();
			int score = GetInt32();
			int tp = GetInt32();
			
			Rank ar = new Rank( rank, score, tp );
			Ag.arrRankList.Add(ar);
		}

		Ag.LogString("PackRankingList");
		base.Parsing();
	}
}

public class PackUserCheck : AmPack
{
	public PackUserCheck()
	{
		mSendPack = new PackRequest(20);		
		// Unlike the fixed-width strings in PackRegister, this string is written with a length
		// prefix.
		mSendPack.WriteLengthAndString(Ag.mgFBUserName); // NickName
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);		
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 21) return;

		int lResult = GetInt32();		
		// Only an exact 1 counts as OK.
		Ag.mUserCheckOK = lResult==1?true:false;

		Ag.LogString("PackUserCheck");
		base.Parsing();
	}
}

public class PackGuest : AmPack
{
	public PackGuest()
	{
		mSendPack = new PackRequest(32);
		Ag.LogString(" Guest Mode ");
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 33) return;

		// 결과값
		int lRes = GetInt32();
		// On failure both flags are cleared and parsing stops before the ID fields, which the
		// server may not send in that case.
		if(lRes == 1) { Ag.mgServerLoggedIn = Ag.mgIsThePacketSent2theServer = true; }
		else { Ag.mgServerLoggedIn = Ag.mgIsThePacketSent2theServer = false; base.Parsing(); return; }
		
		// 아이디
		byte lFbIDCnt = GetByte(); //fbid len
		string lFBId = GetFixedNumberOfString(50);
		// The length byte trims the 50-character fixed string; for example, a length of 7 keeps
		// its first 7 characters. String.Substring throws if the length byte is larger than the
		// string's length.
		Ag.mgFBUserName = lFBId.Substring(0, lFbIDCnt);
		
		Ag.LogString("Guest :: OK >>  " + Ag.mgFBUserName);
		base.Parsing();
	}
}


public class PackLogOut : AmPack
{
	public PackLogOut()
	{
		// The logged-in flag is cleared locally at construction, and no reply is awaited.
		mSendPack = new PackRequest(15);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
		Ag.mgServerLoggedIn = false;
		mIsSendOnly = true;
		
	}

	public override void Parsing() {

		Ag.LogNewLine(11); Ag.LogString("No Parsing Required.. ____ Server Log Out ____ Error !!! ...."); Ag.LogNewLine(11);
		
	}
}

public class PackLogin : AmPack
{
	public PackLogin()
	{
		mSendPack = new PackRequest(10);
		// Both strings are written with a length prefix, the user name first and then the ID.
		mSendPack.WriteLengthAndString(Ag.mgFBUserName); // NickName
		mSendPack.WriteLengthAndString(Ag.mgFBid); // PassWord
		
		Ag.LogIntense(5, true);
		Ag.LogString(">>>>>>>   FB Name: " + Ag.mgFBUserName + "    PW: ****<<<<<<<< ");
		
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
		
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 11) return;

		// 결과값		
		int lIsOK = GetInt32();
		// Both shared flags mirror the single result, where 1 means success.
		bool lResult = lIsOK==1?true:false;
		Ag.mgIsThePacketSent2theServer = lResult;
		Ag.mgServerLoggedIn = lResult;

		Ag.LogString("PackLogin :: OK >>  " + Ag.mgServerLoggedIn.ToString());

		base.Parsing();
	}
}

public class PackPayedItemApply : AmPack
{
	public PackPayedItemApply()
	{
		mSendPack = new PackRequest(167);		
		
		// Sends a count byte and then four fields per item, in list order. The cast to byte wraps
		// when there are more than 255 items.
		int lItemCount = Ag.mySelf.arrItem.Count;
		mSendPack.WriteByte((byte)lItemCount);

		for( int i=0; i<lItemCount; i++ )
		{
			AmItem lItem = Ag.mySelf.arrItem[i];
			
			mSendPack.WriteInt(lItem.mServerUNO);
			mSendPack.WriteInt(lItem.mItemUNO);
			mSendPack.WriteInt(lItem.mUserPlayerUNO);
			mSendPack.WriteUint32(lItem.mBuyTime);
			lItem.ShowMySelf();
		}

		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
		// The full byte dump is logged for this packet.
		mSendPack.ShowEachByteOfPacket(true);
		mIsSendOnly = true;
	}

	public override void Parsing()
	{
		Ag.LogNewLine(5); Ag.LogString("No Parsing Required.. Training Up Error !!! ...."); Ag.LogNewLine(5);
	}
}

public class PackPayedItem : AmPack
{
	public PackPayedItem()
	{
		mSendPack = new PackRequest(165);		
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		bool isOK = true;
		// The early return comes after isOK is declared, so a mismatched header leaves
		// mgIsThePacketSent2theServer unchanged.
		if (wPID != 166) return;

		byte lTotal = GetByte();

		// The item list on Ag.mySelf is replaced before the entries are applied.
		Ag.mySelf.arrItem = new List<AmItem>();

		for( int i=0; i<lTotal; i++ )  
		{
			// C# evaluates arguments left to right, so the four reads follow the wire order: three
			// ints and then one uint.
			bool lResult = Ag.mySelf.SetItemToPlayers(GetInt32(), GetInt32(), GetInt32(), GetUInt32());
			// A failed item does not stop the loop, so the remaining entries are still read. The
			// flag ends up false if any entry fails.
			if(!lResult) { isOK = false; }
		}
		if(isOK) { Ag.mgIsThePacketSent2theServer = true; }
		else { Ag.mgIsThePacketSent2theServer = false; }
		
		Ag.LogString("PackPayedItem");
		base.Parsing();
	}
}

public class PackPlayerLineupUpdate : AmPack
{
	public PackPlayerLineupUpdate()
	{
		mSendPack = new PackRequest(162);

		// The count byte is the number of kickers plus the number of keepers, and the loop writes
		// kickers first, then keepers, in that same order.
		mSendPack.WriteByte((byte)(Ag.mySelf.arrKicker.Count + Ag.mySelf.arrGlKper.Count));

		List<AmPlayer> arrAll = new List<AmPlayer>();
		arrAll.AddRange(Ag.mySelf.arrKicker);
		arrAll.AddRange(Ag.mySelf.arrGlKper);

		int lTotal = arrAll.Count;
		for( int i=0; i<lTotal; i++ )
		{
			AmPlayer lPlayer = arrAll[i];
			mSendPack.WriteInt(lPlayer.mSerialNo);
			mSendPack.WriteInt(lPlayer.mPlayerUNO);
			// The role is written as 1 for a kicker and 2 otherwise.
			mSendPack.WriteByte((byte)(lPlayer.mIsKicker?1:2));
			mSendPack.WriteByte(lPlayer.mOrder);
			mSendPack.WriteByte(lPlayer.mBackNo);
		}

		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 163) return;

		// 결과값				
		int lResult = GetInt32();
		
		Ag.mgIsThePacketSent2theServer = lResult==1?true:false;
		if (!Ag.mgIsThePacketSent2theServer)
		{
			Ag.LogNewLine(5); Ag.LogString("PackEventDone ... Error Error !!! ...."); Ag.LogNewLine(5);
		}

		Ag.LogString("PackPlayerLineupUpdate");
		base.Parsing();
	}
}


public class PackPlayerList : AmPack
{
	public PackPlayerList()
	{
		mSendPack = new PackRequest(150);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
        // This Parsing does not call base.Parsing at the end.
        Mark___Log(false, "PackPlayerList");
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 151) { Ag.LogString("PID is not 151: Player List"); return; }

		byte lTotalPlayer = GetByte();
		// Both lists are rebuilt from the reply, so players not in the reply are dropped.
		Ag.mySelf.arrKicker = new List<AmPlayer>();
		Ag.mySelf.arrGlKper = new List<AmPlayer>();
		
		Ag.LogString( "Player List : Num " + lTotalPlayer );
		
		for( int i=0; i<lTotalPlayer; i++ )
		{
			int lSerial = GetInt32();
			int lPlayerUNO = GetInt32();

			// GetPlayerUNOof supplies the object that is filled in below. Which list it goes into
			// depends only on the UNO: below 100 means kicker, otherwise keeper.
			AmPlayer now = Ag.mySelf.GetPlayerUNOof(lPlayerUNO);
			if(lPlayerUNO < 100) { Ag.mySelf.arrKicker.Add(now); }
			else { Ag.mySelf.arrGlKper.Add(now); }

			now.mSerialNo = lSerial;
			now.mPlayerUNO = lPlayerUNO;
			now.mBio = GetInt32();
			now.mBioPos = GetInt32();
			now.mBioPeriod = GetInt32();
			now.mTalent = GetInt32();

			byte lIsKicker = GetByte();

			// The kicker flag comes from its own byte, separate from the list choice made by UNO.
			now.mIsKicker = lIsKicker==1?true:false;
			now.mOrder = GetByte();
			now.mBackNo = GetByte();
			
			Debug.Log("Player " + now.mpName + "   UNO " + now.mPlayerUNO + "   Sv " + now.mSerialNo + "  Kick? " + now.mIsKicker + "   Order " + now.mOrder);

			// item
			now.mItemCount = GetByte();

			// Five ints are always read here, whatever the value of the item count byte just
			// before.
			now.arrItem5 = new int[] { GetInt32(), GetInt32(), GetInt32(), GetInt32(), GetInt32() };

			// A keeper with order 1 becomes mGoalUNO. If several qualify, the last one read wins.
			if ( (!now.mIsKicker) && (now.mOrder==1 ) )
			{
				Ag.mySelf.mGoalUNO = now.mPlayerUNO;
			}
		}

		// These four calls run after all players are loaded, in this order.
		Ag.mySelf.KeeperSetOrder(); // 지배구 순서 정리... ( 실제 있는 선수들로...)
		Ag.mySelf.SetOrder();
		Ag.mySelf.ShowKicker();
		Ag.mySelf.SetAvailable();
	}
}

public class PackEventDone : AmPack
{
	public PackEventDone()
	{
		mSendPack = new PackRequest(62);
		// The packet carries Ag.mEventType, so it must be set before construction.
		mSendPack.WriteInt(Ag.mEventType);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 63) return;

		// 결과값				
		int lResult = GetInt32();
		
		Ag.mgIsThePacketSent2theServer = lResult==1?true:false;
		if (!Ag.mgIsThePacketSent2theServer)
		{
			Ag.LogNewLine(5); Ag.LogString("PackEventDone ... Error Error !!! ...."); Ag.LogNewLine(5);
		}

		Ag.LogString("PackEventDone");
		base.Parsing();
	}
}

public class PackPlayerPurchase : AmPack
{
	public PackPlayerPurchase(int pPlayerNum)
	{
		mSendPack = new PackRequest(60);
		mSendPack.WriteInt(pPlayerNum);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 61) return;

		// 결과값
				
		int lResult = GetInt32();
		
		Ag.mgIsThePacketSent2theServer = lResult==1?true:false;
		if (!Ag.mgIsThePacketSent2theServer)
		{
			Ag.LogNewLine(5); Ag.LogString("PackPlayerPurchase ... Error Error !!! ...."); Ag.LogNewLine(5);
		}

		Ag.LogString("PackPlayerPurchase");
		base.Parsing();
	}
}

public class PackPlayerAvailable : AmPack
{
	public PackPlayerAvailable()
	{
		mSendPack = new PackRequest(58);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 59) return;
		// The list is rebuilt on every valid reply, and each market entry is a new AmPlayer with
		// six fields.
		Ag.arrPlayerAvailable = new List<AmPlayer>();
		Ag.LogIntense(3, true);

		// Player Total
		byte lTotalPlayer = GetByte();
		Ag.arrPlayersInMarket = new System.Collections.ArrayList();
		for( int i=0; i<lTotalPlayer; i++ )  
		{
			AmPlayer lPlayer = new AmPlayer();
			lPlayer.mPlayerUNO = GetInt32();
			lPlayer.mBioPos = GetInt32();
			lPlayer.mBioPeriod = GetInt32();
			lPlayer.mTalent = GetInt32();
			lPlayer.mPrice = GetInt32();

			byte lIsKicker = GetByte();
			lPlayer.mIsKicker = lIsKicker==1?true:false;

			Ag.arrPlayerAvailable.Add(lPlayer);
			Debug.Log(" UNO: " + lPlayer.mPlayerUNO + " BioPos: " + lPlayer.mBioPos + " BioPeriod: " + lPlayer.mBioPeriod + " mTalent: " + lPlayer.mTalent + " mPrice: " + lPlayer.mPrice + " mIsKicker: " + lPlayer.mIsKicker);
			
		}
		Ag.LogString("PackPlayerAvailable");
		base.Parsing();
	}
}

public class PackPorsionCount : AmPack
{
	public PackPorsionCount()
	{
		mSendPack = new PackRequest(54);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 55) return;

		// The reply body is just this one unsigned count.
		Ag.mySelf.mPorsion = GetUInt32();// 별수
		Ag.LogString("PackPorsionCount");
		base.Parsing();
	}
}

public class PackPorsionUse : AmPack
{
	public PackPorsionUse()
	{
		mSendPack = new PackRequest(52);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 53) return;

		// 결과값				
		uint lResult = GetUInt32();
		
		// A result of 1 sets the flag. The message on the lines after the if block is logged
		// whatever the result.
		Ag.mgIsThePacketSent2theServer = lResult==1?true:false;
		if (!Ag.mgIsThePacketSent2theServer)
		{
			Ag.LogNewLine(5);
		}
		Ag.LogString("PackPorsionUse ... Error Error !!! ...."); Ag.LogNewLine(5);
		Ag.LogString("PackPorsionUse");
		base.Parsing();
	}
}

public class PackPorsionPurchase : AmPack
{
	public PackPorsionPurchase(int pNum)
	{
		mSendPack = new PackRequest(50);
		mSendPack.WriteInt(pNum);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 51) return;

		// 결과값				
		uint lResult = GetUInt32();
		
		Ag.mgIsThePacketSent2theServer = lResult==1?true:false;
		if (!Ag.mgIsThePacketSent2theServer)
		{
			Ag.LogNewLine(5);
		}
		Ag.LogString("PackPorsion ... Error Error !!! ...."); Ag.LogNewLine(5);
		Ag.LogString("PackPorsionPurchase");
		base.Parsing();
	}
}

public class PackPurchaseItem : AmPack
{
	public PackPurchaseItem(uint pItemUNO)
	{
		mSendPack = new PackRequest(44);
		mSendPack.WriteUint32(pItemUNO);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 45) return;

		// 결과값				
		uint lResult = GetUInt32();
		
		Ag.mgIsThePacketSent2theServer = lResult==1?true:false;
		if (!Ag.mgIsThePacketSent2theServer)
		{
			Ag.LogNewLine(5);
		}
		Ag.LogString("PackPurchase ... Error Error !!! ...."); Ag.LogNewLine(5);

		// The stream is only checked and logged here; no further bytes are read.
		if (Ag.mNetworkStream.DataAvailable) { Ag.LogString("OK to read..."); }

		base.Parsing();
	}
}

public class PackMyPreciousItem : AmPack
{
	public PackMyPreciousItem()
	{
		mSendPack = new PackRequest(38);
		mSendPack.Rapping();
		mSendPack.ShowHeader(true);
	}

	public override void Parsing()
	{
		ReadHeader(); ShowHeader(false);  //읽은 UNO와 Pid를, 로그에 표시하고, 
		if (wPID != 39) return;

		// 확인용 명세서 
		byte lTotalItem = GetByte();
		// Each receipt has a purchase log id, an item id and a buy time as a Unix timestamp.
		Ag.mySelf.arrItemReceit = new System.Collections.ArrayList();
		for( int i=0; i<lTotalItem; i++ )  
		{
			AmItem lReceitItem = new AmItem();
			lReceitItem.mPurchaseLogUNO = GetInt32();
			lReceitItem.mItemUNO = GetInt32();
			lReceitItem.mBuyTime = GetUInt32();
			// The raw timestamp is kept, and a DateTime from Ag.UnixTimestampToDateTime is stored
			// next to it.
			lReceitItem.mBuyTimeObj = Ag.UnixTimestampToDateTime(lReceitItem.mBuyTime);
			Debug.Log("Item : Purchase >>" + lReceitItem.mPurchaseLogUNO + " Item: " + lReceitItem.mItemUNO + " Puchase :>> M/D " + lReceitItem.mBuyTimeObj.Month + "/" + lReceitItem.mBuyTimeObj.Day + " Puchase :>> T: " + lReceitItem.mBuyTimeObj.TimeOfDay + "\n");

			Ag.mySelf.arrItemReceit.Add(lReceitItem);
		}
		Ag.LogString("PackMyPreciousItem");
		base.Parsing();
	}
}

/// <summary>
/// Holds a name, one texture byte and three color component bytes. It has no behavior, and its
/// constructor leaves every field at its default.
/// </summary>
public class AmTexture
{
	public string mName;
	public byte mTexture;
	public byte mR;
	public byte mG;
	public byte mB;

	public AmTexture()
	{
	}
}
