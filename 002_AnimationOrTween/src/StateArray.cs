using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Named-state machine. AddAMember appends a member; the other Add* attach to the member added
/// last. DoAction, once a tick: the entry action once on entering (state vars first), the during
/// action each tick, then the exit test. A timer t > 0 is a minimum stay; with an exit condition the
/// member leaves when the timer is done and the condition is true; without one a "Packet" member
/// leaves once its mPackOfState is received, any other only when its timer ran out (t = 0 and no
/// condition: it stays). On exit: the exit action, then a SetStateWithNameOf made in it, else the
/// exit member (SetNextStateOf, SetSerialExitMember, SetExitMemberNameOF); none leaves no current
/// member, and the next DoAction throws.
/// SetStateWithNameOf switches at once and re-runs the entry even for the current member; outside
/// DoAction the entry runs at the next DoAction. The world machine is ticked from the main thread
/// and the network thread, so DoAction and the setters lock the instance (re-entrant for actions).
/// </summary>
public class StateArray
{
	public volatile AgStateMember	mCurState;

	List<AgStateMember>		arrMember = new List<AgStateMember>();
	List<AgVariable>		arrStateVar = new List<AgVariable>();
	AgStateMember			mLastMember;			// Add* attach here

	bool					mEntryPending;			// the current member's entry has not run yet
	float					mEntryTime;
	bool					mTimeOutDone;
	int						mSwitchCount;			// counts SetStateWithNameOf, to see one made inside an action
	string					mExitedNowhere;			// member that left with no exit member

	readonly object			mLock = new object();


	//------------------------------------------------------------------------ ctor
	public StateArray()
	{
	}


	//------------------------------------------------------------------------ Building
	public void AddAMember(string pName, float pSeconds, string pType)
	{
		lock (mLock)
		{
			mLastMember = new AgStateMember(pName, pSeconds, pType);
			arrMember.Add(mLastMember);
		}
	}

	public void AddEntryAction(FunctionPointer pAction)
	{
		LastMember("AddEntryAction").mEntryAction += pAction;
	}

	public void AddDuringAction(FunctionPointer pAction)
	{
		LastMember("AddDuringAction").mDuringAction += pAction;
	}

	public void AddExitAction(FunctionPointer pAction)
	{
		LastMember("AddExitAction").mExitAction += pAction;
	}

	public void AddExitCondition(FunctionPointerBool pCondition)
	{
		LastMember("AddExitCondition").mExitCondition = pCondition;
	}

	/// <summary>
	/// Runs pAction once if the member has not exited pSeconds after its entry.
	/// </summary>
	public void AddTimeOutProcess(float pSeconds, FunctionPointer pAction)
	{
		AgStateMember aMember = LastMember("AddTimeOutProcess");
		aMember.mTimeOutSeconds = pSeconds;
		aMember.mTimeOutAction += pAction;
	}

	/// <summary>
	/// A variable told of every state change (before the entry); dropped at its clear stage.
	/// </summary>
	public void AddStateVar(AgVariable pVar)
	{
		lock (mLock)
		{
			arrStateVar.Add(pVar);
		}
	}


	//------------------------------------------------------------------------ Exit members
	public void SetNextStateOf(string pFrom, string pTo)
	{
		lock (mLock)
		{
			FindOrThrow(pFrom).mExitMember = FindOrThrow(pTo);
		}
	}

	/// <summary>
	/// Links each member added so far to the next added one; the last gets nothing more (every
	/// caller passes pLoop false).
	/// </summary>
	public void SetSerialExitMember(bool pLoop)
	{
		lock (mLock)
		{
			for (int i = 0; i + 1 < arrMember.Count; i++)
				arrMember[i].mExitMember = arrMember[i + 1];
		}
	}

	/// <summary>
	/// Every member added so far exits to pName; to nowhere when pName is no member.
	/// </summary>
	public void SetExitMemberNameOF(string pName)
	{
		lock (mLock)
		{
			AgStateMember aTarget = Find(pName);
			foreach (AgStateMember aMember in arrMember)
				aMember.mExitMember = aTarget;
		}
	}


	//------------------------------------------------------------------------ Current state
	public string GetCurStateName()
	{
		AgStateMember aCur = mCurState;
		return (aCur == null) ? string.Empty : aCur.mName;
	}

	/// <summary>
	/// Switches to pName now; its entry runs again even if it is current. Inside an action the
	/// rest of that action still runs and this wins over the normal exit.
	/// </summary>
	public void SetStateWithNameOf(string pName)
	{
		lock (mLock)
		{
			AgStateMember aMember = FindOrThrow(pName);
			mCurState = aMember;
			mEntryPending = true;
			mExitedNowhere = null;
			mSwitchCount++;
		}
	}


	//------------------------------------------------------------------------ DoAction()
	public void DoAction()
	{
		lock (mLock)
		{
			if (mCurState == null)
			{
				if (mExitedNowhere != null)
					throw new InvalidOperationException("StateArray: member '" + mExitedNowhere + "' exited with no exit member");
				throw new InvalidOperationException("StateArray: no current member (SetStateWithNameOf was never called)");
			}

			// The entry runs alone: the exit test starts at the next DoAction, once the scene has
			// seen what the entry did (AgNet4EveryScene's ThreadStart reads the world state in OnGUI).
			if (mEntryPending)
			{
				Enter();
				return;
			}

			AgStateMember aCur = mCurState;
			int aSwitch = mSwitchCount;

			if (aCur.mDuringAction != null) aCur.mDuringAction();
			if (mSwitchCount != aSwitch) return;

			bool aExit = IsExitReady(aCur);
			if (mSwitchCount != aSwitch) return;

			if (!aExit)
			{
				if (aCur.mTimeOutAction != null && !mTimeOutDone && Time.time - mEntryTime >= aCur.mTimeOutSeconds)
				{
					mTimeOutDone = true;
					aCur.mTimeOutAction();
				}
				return;
			}

			if (aCur.mExitAction != null) aCur.mExitAction();

			// A SetStateWithNameOf in the exit action wins; otherwise the exit member.
			if (mSwitchCount == aSwitch)
			{
				if (aCur.mExitMember == null)
				{
					mCurState = null;
					mExitedNowhere = aCur.mName;
					Ag.LogString("StateArray :: '" + aCur.mName + "' exited with no exit member");
					return;
				}
				mCurState = aCur.mExitMember;
				mEntryPending = true;
			}

			Enter();
		}
	}


	//------------------------------------------------------------------------ private
	void Enter()
	{
		mEntryPending = false;
		AgStateMember aCur = mCurState;

		for (int i = 0; i < arrStateVar.Count; )
		{
			AgVariable aVar = arrStateVar[i];
			aVar.SetValueBy(aCur.mName);
			if (aVar.IsItClearStage(aCur.mName))
				arrStateVar.RemoveAt(i);
			else
				i++;
		}

		mEntryTime = Time.time;
		mTimeOutDone = false;
		aCur.mPackOfState = null;

		if (aCur.mEntryAction != null) aCur.mEntryAction();
	}

	bool IsExitReady(AgStateMember pMember)
	{
		bool aTimeDone = (pMember.mSeconds <= 0) || (Time.time - mEntryTime >= pMember.mSeconds);
		if (!aTimeDone) return false;

		if (pMember.mExitCondition != null)
			return pMember.mExitCondition();

		if (pMember.IsPacketType())
			return (pMember.mPackOfState != null) && pMember.mPackOfState.mIsReceived;

		return pMember.mSeconds > 0;
	}

	AgStateMember LastMember(string pWhat)
	{
		if (mLastMember == null)
			throw new InvalidOperationException("StateArray: " + pWhat + " before any AddAMember");
		return mLastMember;
	}

	AgStateMember Find(string pName)
	{
		foreach (AgStateMember aMember in arrMember)
		{
			if (aMember.mName == pName) return aMember;
		}
		return null;
	}

	AgStateMember FindOrThrow(string pName)
	{
		AgStateMember aMember = Find(pName);
		if (aMember == null)
			throw new ArgumentException("StateArray: no member named '" + pName + "'");
		return aMember;
	}
}
