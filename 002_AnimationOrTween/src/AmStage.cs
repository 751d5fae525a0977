using UnityEngine;

/// <summary>
/// The cursor moving back and forth over the 0..1000 bar in TrainingGame and Tutorial, and
/// what their OnGUI draws, chosen from the scene's state machine (arrTheState):
/// direction bar in GameDir/MidPaus, accuracy bar in GameSkl/AftPaus, the cursor moves and
/// takes a touch in GameDir/GameSkl.
/// </summary>
public class AmStage
{
	public StateArray arrTheState;
	public float mCursorPosition;	// cursor frozen at the touch
	public bool mIsTouched;			// touch taken; InitCursorMove clears it

	float mSpeed;			// bar lengths (1000) per second
	float mStartPos;		// where the cursor starts
	float mStartTime;

	public AmStage()
	{
		mSpeed = 0.8f;
		mStartPos = 0;
		mStartTime = Time.time;
	}

	/// <summary>
	/// Restarts the cursor and re-arms the touch. pSpeed is in bar lengths per second, pStart the
	/// start position on 0..1000; the cursor first moves towards 0, then bounces between the ends.
	/// </summary>
	public void InitCursorMove(float pSpeed, float pStart)
	{
		mSpeed = pSpeed;
		mStartPos = pStart;
		mStartTime = Time.time;
		mIsTouched = false;
		mCursorPosition = pStart;
	}

	public float GetCursorPosition()
	{
		if (mIsTouched) return mCursorPosition;

		float lDist = mSpeed * 1000f * (Time.time - mStartTime);
		// Unfold the ping-pong path onto one 2000-long lap.
		float lPos = (mStartPos - lDist) % 2000f;
		if (lPos < 0) lPos += 2000f;
		if (lPos > 1000f) lPos = 2000f - lPos;
		return lPos;
	}

	/// <summary>
	/// Takes a touch while the cursor moves and none is taken yet: freezes mCursorPosition.
	/// </summary>
	public bool TouchProcess()
	{
		if (mIsTouched || !IsCursorMoving()) return false;

		mCursorPosition = GetCursorPosition();
		mIsTouched = true;
		Ag.LogString("AmStage :: Touched at " + mCursorPosition + " in " + StateName());
		return true;
	}

	public bool WillDrawDirection()
	{
		string lName = StateName();
		return lName == "GameDir" || lName == "MidPaus";
	}

	public bool WillDrawSkill()
	{
		string lName = StateName();
		return lName == "GameSkl" || lName == "AftPaus";
	}

	public bool WillDrawCursor()
	{
		return IsCursorMoving();
	}

	bool IsCursorMoving()
	{
		if (arrTheState == null) return true;
		string lName = StateName();
		return lName == "GameDir" || lName == "GameSkl";
	}

	string StateName()
	{
		if (arrTheState == null) return "";
		return arrTheState.GetCurStateName();
	}
}
