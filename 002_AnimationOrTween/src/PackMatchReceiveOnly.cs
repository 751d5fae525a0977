/*
 * Parses matching packets the server pushes. The header id selects found, nobody, away or
 * room-ready handling, and each handler sets the shared work state to its own value. Found fills
 * the opponent's player, record, rank and nickname. MatchSuccess stores the room number and
 * whether this client kicks.
 */
using UnityEngine;

public class PackMatchReceiveOnly : AmPack
{
	/// <summary>
	/// Byte length read from the body and then used to read the nick string.
	/// </summary>
	public byte nNick;    		// nick length
	public string szNick;       // nick name
	public int   nWin;   		// Win Num
	public int   nLost;			// Lost Num
	//------------------------------------

	public PackMatchReceiveOnly() :
		base() 
	{
		mSendPack = null;
	}

	public override void Parsing()
	{
		ReadHeader();
		ShowHeader ( false );

		Mark___Log ( false, "PackMatchReceive :: wPID >> " + wPID );
		switch ( wPID )
		{
			case ( ushort )PackID.MatchSuccessOn:		Found ();			break;
			case ( ushort )PackID.MatchSuccessNobody:	Nobody ();			break;
			case ( ushort )PackID.MatchSuccessOff:		Away ();			break;

			case ( ushort )PackID.PossibleToWait:		MatchSuccess ();	break;

			default:																return;
		}
	}

	public void Found()
	{
		Ag.mgWorkState = Ag.WorkState.FOUND101;

		// The read order is fixed: the opponent's player block, then the match number, nick
		// length, win and lose counts, rank, score, country, and finally the nick of nNick bytes.
		Ag.myEnem.mCurPlayer = Ag.myEnem.GetPlayerUNOof ( GetInt32 () );
		Ag.myEnem.mCurPlayer.mBio = GetInt32 ();
		Ag.myEnem.mCurPlayer.mTalent = GetInt32 ();
		Ag.myEnem.mCurPlayer.mBackNo = GetByte ();
		Ag.myEnem.mCurPlayer.mItemCount = GetByte ();
		Ag.myEnem.mCurPlayer.arrItem5 = new int[] { GetInt32 (), GetInt32 (), GetInt32 (), GetInt32 (), GetInt32 () };

		Ag.mgMatchUNO = GetUInt32 ();
		nNick = GetByte ();
		Ag.myEnem.mWin = nWin = GetInt32 (); 
		Ag.myEnem.mLose = nLost = GetInt32 (); 
		Ag.myEnem.mRankObj.mRank = GetInt32 ();
		Ag.myEnem.mRankObj.mScore = GetInt32 ();
		Ag.myEnem.mRankObj.mCountry = GetInt32 ();
		Ag.myEnem.mNick = szNick = GetString ( nNick );

		SetUserTexture ( true );
		SetUserTexture ( false );

		Debug.Log ( "<Enemy> " + szNick );
		Debug.Log ( " <Win> " + nWin + " <Lost> " + nLost + " MatchState: " + Ag.WorkState.FOUND101 + "\n" );
		base.Parsing ();
	}

	public void Nobody()
	{
		Ag.mgWorkState = Ag.WorkState.NOBODY102;
		
		Ag.LogString ( "Nobody is waiting .... PID :: 102" );	
		base.Parsing ();
	}

	public void Away()
	{
		Ag.mgWorkState = Ag.WorkState.AWAY103;

		base.Parsing ();
	}

	/// <summary>
	/// Sets the kick flag only when the byte is 1. Unlike the other handlers, it does not call the
	/// base parsing.
	/// </summary>
	public void MatchSuccess()
	{
		Ag.mgWorkState = Ag.WorkState.SUCCESS106;

		Ag.mgRoomUNO = GetUInt32 ();
		byte n = GetByte ();
		Ag.mgIsKick = ( n==1 )? true: false;

		Mark___Log ( false, "PackRespon_MatchingSuccess_106 :: Finished  !!! " );
	}
}
