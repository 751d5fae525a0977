/*
 * Handles game packets the server pushes without a matching request. It reads the header and
 * dispatches by packet id to the ready, opponent-result, finish or heartbeat handler, and ignores
 * any other id. Each handler reads body fields in a fixed order, so the read order must match the
 * packet layout. Ready2Go and GameResult write into shared Ag state and then set
 * mgGamePackReceived to flag the new data. Finished only sets the finish flag.
 */
using UnityEngine;

public class PackGameReceiveOnly: AmPack
{
	//------------------------------------

	byte nResult;			// 0:: lose,  1:: win ,  2:: give up or gameAway ,   3:: finish
	byte nWin;				// 승리게임 수
	byte nLost;				// 패배게임 수
	byte nEnd;
	
	public PackGameReceiveOnly() :
		base() 
	{
		// No request is built; this object only parses incoming packets.
		mSendPack = null;
	}

	public override void Parsing()
	{
		ReadHeader();
		ShowHeader ( false );

		Mark___Log ( false, "PackMatchReceive :: wPID >> " + wPID );
		// An unknown id returns without reading the body or calling the base parsing.
		switch ( wPID )
		{
			case ( ushort )PackID.GameReadyToGo:		Ready2Go ();		break;
			case ( ushort )PackID.RockPaperResultOther:	GameResult ();		break;
			case ( ushort )PackID.GameFinish:			Finished ();		break;

			case ( ushort )PackID.HeartBeat_Resp:		Ag.net.HeartBeatReceive (); break;
			default:																	return;
		}
	}
	
	/// <summary>
	/// Reads the step and the kick flag first: 1 means this client kicks and any other value means
	/// it defends. The flag decides which user receives each of the two player blocks that follow.
	/// </summary>
	public void Ready2Go()
	{
		Ag.mySelf.mStep = GetByte ();
		byte n = GetByte ();
		Ag.mgIsKick = ( n==1 )? true: false;

		Ag.LogNewLine ( 3 );
		Debug.Log ( "Parsing... Ag.mgIsKick.. Am I Kicker ?? .. " + Ag.mgIsKick.ToString () + " <<<<<<<<<<<<<<<<<<<<<<<< Kick or Defence  \n" );
		Ag.LogNewLine ( 1 );
		
		AmPlayer		wKickPlayer, wDefnPlayer;
		AmUser			wKickMan, wDefnMan;
		if ( Ag.mgIsKick )
		{
			wKickPlayer = Ag.mySelf.mCurPlayer;
			wDefnPlayer = Ag.myEnem.mCurPlayer;
			wKickMan 	= Ag.mySelf;
			wDefnMan	= Ag.myEnem;
		}
		else
		{
			wKickPlayer = Ag.myEnem.mCurPlayer;
			wDefnPlayer = Ag.mySelf.mCurPlayer;
			wKickMan 	= Ag.myEnem;
			wDefnMan 	= Ag.mySelf;
		}
		
		// Each player block is UNO, bio, talent, back number byte, item count byte, then five item
		// ints. The kicker's block always comes first and the defender's second, whichever side
		// this client is on. The looked-up player also replaces that user's current player.
		wKickMan.mCurPlayer = wKickPlayer = wKickMan.GetPlayerUNOof ( GetInt32 () );
		wKickPlayer.mBio  		= GetInt32 ();
		wKickPlayer.mTalent  	= GetInt32 ();
		wKickPlayer.mBackNo  	= GetByte ();
		wKickPlayer.mItemCount  = GetByte ();
		Debug.Log ( "Kicker's mModelUNO:: >> " + wKickPlayer.mPlayerUNO + " << Back Number :: >> " + wKickPlayer.mBackNo + " << ItemNum :: >> " + wKickPlayer.mItemCount + "  \n" );
		wKickPlayer.arrItem5 = new int[] { GetInt32 (), GetInt32 (), GetInt32 (), GetInt32 (), GetInt32 () };
		
		wDefnMan.mCurPlayer = wDefnPlayer = wDefnMan.GetPlayerUNOof ( GetInt32 () );
		wDefnPlayer.mBio  		= GetInt32 ();
		wDefnPlayer.mTalent  	= GetInt32 ();
		wDefnPlayer.mBackNo  	= GetByte ();
		wDefnPlayer.mItemCount  = GetByte ();
		Debug.Log ( "Defner's mModelUNO:: >> " + wDefnPlayer.mPlayerUNO + " << Back Number :: >> " + wDefnPlayer.mBackNo + " << ItemNum :: >> " + wDefnPlayer.mItemCount + "  \n" );
		wDefnPlayer.arrItem5 = new int[] { GetInt32 (), GetInt32 (), GetInt32 (), GetInt32 (), GetInt32 () };
		
		// Four width ints and then four position ints follow. They are attached only to the
		// kicker's direction object.
		wKickPlayer.mDirectObj.mWidth = new int[] { GetInt32 (), GetInt32 (), GetInt32 (), GetInt32 () };
		wKickPlayer.mDirectObj.mPosition = new int[] { GetInt32 (), GetInt32 (), GetInt32 (), GetInt32 () };
		wKickPlayer.ShowAdvantage ();

		Ag.mgGamePackReceived = true;

		Debug.Log ( "Myself curPlayer >>  " + Ag.mySelf.mCurPlayer.mPlayerUNO + "   MyEnem curPlayer >>  " + Ag.myEnem.mCurPlayer.mPlayerUNO );
		base.Parsing ();
	}

	/// <summary>
	/// Reads six bytes in order: result, both win counts, the opponent's direction, the opponent's
	/// skill, and the end flag.
	/// </summary>
	void GameResult()
	{
		nResult 	= GetByte ();		// 승패여부
		Ag.mgSelfWinNo	= GetByte ();		// 나의 승리 횟수
		Ag.mgEnemWinNo	= GetByte ();		// 상대 승리 횟수
		Ag.mgEnemDirec   = GetByte ();		//	Opponent's Direction
		Ag.mgEnemSkill   = GetByte ();		//	Opponent's Skill
		
		// Only value 3 changes, becoming 2; values 0 to 2 pass through unchanged.
		if (Ag.mgEnemSkill == 3) // skills in Protocol is mismatched with enum skills in PlayerSc :)
			Ag.mgEnemSkill--;
		
		nEnd        = GetByte ();		// 게임 종료 여부 1=:끝남 0:안끝남

		// Any result of 1, 2 or 3 counts as a win, and result 2 also sets the game-away and
		// enemy-give-up flags. For example, nResult 3 gives win true and away false, while 0
		// clears all three flags.
		Ag.mgDidWin 			= ( nResult >= 1 )? true: false;
		Ag.mgDidGameAway = ( nResult == 2 )? true: false;
		
		Ag.mgEnemGiveup = ( nResult == 2 )? true: false;
		
		Ag.mgDidGameFinish	= ( nEnd == 1 )? true: false;
		
		Ag.LogIntense ( 3, true );
		
		if ( Ag.mgDidWin )
		{
			string ww = ">>>>> Win <<<<< ";
			Ag.LogString ( ww );
			Ag.LogString ( ww );
			Ag.LogString ( ww );
		}
		
		Debug.Log ( "Did I Win? :>>" + Ag.mgDidWin.ToString () + 
		            "  MyWinNO:>>" + Ag.mgSelfWinNo + "  EnemyWin:>>" + Ag.mgEnemWinNo + 
		            "  EnemDirec:>>" + Ag.mgEnemDirec + "  EnemSkill:>>" + Ag.mgEnemSkill + 
		            "  Game End?:>>" + Ag.mgDidGameFinish.ToString () + "\n" );
		
		if ( Ag.mgDidGameFinish )
		{
			string ff = ">>>>> Finish <<<<< ";
			Ag.LogString ( ff );
			Ag.LogString ( ff );
			Ag.LogString ( ff );
			Ag.LogString ( ff );
			Ag.LogString ( ff );
			Ag.LogString ( ff );
		}
		
		Ag.LogNewLine ( 5 );
		
		Ag.mgGamePackReceived = true;
		
		base.Parsing ();
	}

	/// <summary>
	/// Reads no body; it only logs a banner and marks the game finished.
	/// </summary>
	void Finished()
	{
		Ag.LogNewLine ( 20 );
		Ag.LogString ( "  Game Finished >>>>>   Enemy Went Out !!!  " );
		Ag.LogNewLine ( 20 );
		
		Ag.mgDidGameFinish = true;
	}
}
