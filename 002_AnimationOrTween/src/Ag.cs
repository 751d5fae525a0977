using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;

/// <summary>
/// Global state of the game: the network, the world state machine, both profiles, the sign-in and
/// match values, and the log helpers. Not static, since Menu_Edit declares a field of this type;
/// every member is static.
/// </summary>
public class Ag
{
	public enum Platform { IOS, DRD, OSX }

	/// <summary>
	/// Match-making progress. The numbered ones carry the reply PID that sets them.
	/// </summary>
	public enum WorkState
	{
		INIT = 0, WAIT = 1,
		NODATA100 = 100, FOUND101 = 101, NOBODY102 = 102, AWAY103 = 103, SUCCESS106 = 106
	}

	//------------------------------------------------------------------------ Settings (set by the host before Init)
	public static string	mgIPAddr = "127.0.0.1";
	public static int		mgPort = 7700;
	public static bool		mIsDebug = false;

	//------------------------------------------------------------------------ Network
	public static AmNetwork		net;
	public static StateArray	mgWorldStateArray;
	public static NetworkStream	mNetworkStream;
	public static byte[]		recvBuffer;
	public static bool		mThreadStopped;
	public static bool		mNetPackWaiting;
	public static bool		mgServerLoggedIn;
	public static bool		mgIsThePacketSent2theServer;
	public static ulong		mgSocket;

	//------------------------------------------------------------------------ Sign-in
	public static bool		mgFBisValid;
	public static string	mgFBUserName;
	public static string	mgFBid;
	public static Texture2D	mgFBphoto;
	public static AmFacebook	mFBobj;
	public static string	mFBState;
	public static string	mFBOrder;
	public static string	mLoginPhase;
	public static bool		mShowWaitSign;
	public static bool		mIsSuspendOnPurpose;
	public static bool		mGameStartAlready;
	public static bool		mNickCheckOK;
	public static bool		mUserCheckOK;
	public static uint		mUpdateSuccess;
	public static int		mEventType;
	public static string	mDebugStr;
	public static string	mDebugStrB;
	public static Platform	mPlatform;

	//------------------------------------------------------------------------ Screen
	public static float		mgScrX;
	public static float		mgScrY;

	//------------------------------------------------------------------------ Match & game
	public static bool		mgIsKick;
	public static byte		mgDirection;
	public static byte		mgSkill;
	public static byte		mgEnemSkill;
	public static byte		mgEnemDirec;
	public static byte		mgSelfWinNo;
	public static byte		mgEnemWinNo;
	public static byte		mgStepSend;
	public static uint		mgRoomUNO;
	public static uint		mgMatchUNO;
	public static int		mgUserNum;
	public static int		mgGameRoomNum;
	public static bool		mgDidWin;
	public static bool		mgDidGameAway;
	public static bool		mgEnemGiveup;
	public static bool		mgDidGameFinish;
	public static bool		mgGamePackReceived;
	public static WorkState	mgWorkState;

	//------------------------------------------------------------------------ Profiles & lists
	public static AmUser	mySelf;
	public static AmUser	myEnem;
	public static List<Rank>	arrUserRank;
	public static ArrayList	arrRankList;
	public static List<AmPlayer>	arrPlayerAvailable;
	public static ArrayList	arrPlayersInMarket;


	//------------------------------------------------------------------------ Init()
	/// <summary>
	/// Resets every global except the host settings (mgIPAddr, mgPort, mIsDebug) and builds a fresh
	/// network. The host ends a previous run's network before calling it again (Player/Game.cs).
	/// </summary>
	public static void Init()
	{
		mNetworkStream = null;
		recvBuffer = new byte[1024];
		mThreadStopped = mNetPackWaiting = false;
		mgServerLoggedIn = mgIsThePacketSent2theServer = false;
		mgSocket = 0;

		mgFBisValid = false;
		mgFBUserName = mgFBid = string.Empty;
		mgFBphoto = null;
		mFBobj = null;
		mFBState = mFBOrder = "Nothing";
		mLoginPhase = string.Empty;
		mShowWaitSign = mIsSuspendOnPurpose = mGameStartAlready = false;
		mNickCheckOK = mUserCheckOK = false;
		mUpdateSuccess = 0;
		mEventType = 0;
		mDebugStr = mDebugStrB = string.Empty;

		switch (Application.platform)
		{
			case RuntimePlatform.Android:		mPlatform = Platform.DRD; break;
			case RuntimePlatform.IPhonePlayer:	mPlatform = Platform.IOS; break;
			default:							mPlatform = Platform.OSX; break;
		}
		mgScrX = Screen.width;
		mgScrY = Screen.height;

		mgIsKick = false;
		mgDirection = mgSkill = mgEnemSkill = mgEnemDirec = 0;
		mgSelfWinNo = mgEnemWinNo = mgStepSend = 0;
		mgRoomUNO = mgMatchUNO = 0;
		mgUserNum = mgGameRoomNum = 0;
		mgDidWin = mgDidGameAway = mgEnemGiveup = mgDidGameFinish = mgGamePackReceived = false;
		mgWorkState = WorkState.INIT;

		mySelf = new AmUser();
		myEnem = new AmUser();
		arrUserRank = new List<Rank>();
		arrRankList = new ArrayList();
		arrPlayerAvailable = new List<AmPlayer>();
		arrPlayersInMarket = new ArrayList();

		// PCwork has no sign-in step, so the desktop gets its name and id here.
		if (mPlatform == Platform.OSX)
			AgNoShare.GenTempID();

		// The machine must exist first: the AmNetwork ctor adds the world states to it.
		mgWorldStateArray = new StateArray();
		net = new AmNetwork();

		LogString("Ag.Init :: " + mPlatform + "  " + mgScrX + "x" + mgScrY + "  server " + mgIPAddr + ":" + mgPort);
	}


	//------------------------------------------------------------------------ World state
	/// <summary>
	/// Ticks the world machine; called from Unity's Update and from the network thread.
	/// </summary>
	public static void UpdateAction()
	{
		StateArray aWorld = mgWorldStateArray;
		if (aWorld != null)
			aWorld.DoAction();
	}

	public static string GetWorldState()
	{
		StateArray aWorld = mgWorldStateArray;
		return (aWorld == null) ? string.Empty : aWorld.GetCurStateName();
	}

	public static void SetWorldState(string pStateName)
	{
		mgWorldStateArray.SetStateWithNameOf(pStateName);
	}


	//------------------------------------------------------------------------ Log
	public static void LogString(string pStr)
	{
		Debug.Log(pStr);
	}

	/// <summary>
	/// Spacer: one blank line, whatever n asks for, to keep the output short.
	/// </summary>
	public static void LogNewLine(int pNum)
	{
		if (pNum > 0)
			Debug.Log(string.Empty);
	}

	/// <summary>
	/// Opens (pStart) or closes an emphasised block with one marker line; n sets its width.
	/// </summary>
	public static void LogIntense(int pNum, bool pStart)
	{
		if (pNum <= 0) return;
		string aBar = new string('=', 4 * Math.Min(pNum, 5));
		Debug.Log(pStart ? (aBar + "[ ") : (" ]" + aBar));
	}

	public static void LogIntenseWord(string pWord)
	{
		Debug.Log("***** " + pWord + " *****");
	}

	public static void LogNewScene(string pScene, string pWhere)
	{
		Debug.Log("########## Scene :: " + pScene + " :: " + pWhere + " ##########");
	}


	//------------------------------------------------------------------------ UnixTimestampToDateTime()
	public static DateTime UnixTimestampToDateTime(uint pUnixSeconds)
	{
		DateTime aEpoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
		return aEpoch.AddSeconds(pUnixSeconds).ToLocalTime();
	}
}
